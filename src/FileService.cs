/*
 * Exposes file create and delete calls on a remote FileWebService.FileService through one shared
 * instance built in the static constructor. Create and Delete each obtain a proxy through
 * CreateService, make one call, dispose the proxy and return the raw reply string. CreateResponse
 * and DeleteResponse run the same calls and parse that string with
 * FileServiceResponse.CreateFromMessage. The DecorateService override stamps each proxy it is
 * given with an authentication header.
 */
using PromoNet.Services.Client.FileWebService;

namespace PromoNet.Services.Client
{
    public class FileService : BaseService<FileWebService.FileService>, IDynamicFileService
    {
        public static FileService Instance { get; private set; }

        private FileService()
        {
        }

        static FileService()
        {
            Instance = new FileService();
        }

        public FileServiceResponse CreateResponse(string site, string application, string subdir, string filename, string base64File, bool overwrite)
        {
            return FileServiceResponse.CreateFromMessage(Create(site, application, subdir, filename, base64File, overwrite));
        }

        public FileServiceResponse DeleteResponse(string site, string application, string subdir, string filename)
        {
            return FileServiceResponse.CreateFromMessage(Delete(site, application, subdir, filename));
        }

        public string Create(string site, string application, string subdir, string filename, string base64File, bool overwrite)
        {
            // The using block disposes each proxy after its one call, whether the call returns or
            // throws.
            using (var webService = CreateService())
            {
                return webService.Create(site, application, subdir, filename, base64File, overwrite);
            }
        }

        public string Delete(string site, string application, string subdir, string filename)
        {
            using (var webService = CreateService())
            {
                return webService.Delete(site, application, subdir, filename);
            }
        }

        protected override void DecorateService(FileWebService.FileService instance)
        {
            instance.AuthenticationHeaderValue = GetAuthHeader();
        }

        private AuthenticationHeader GetAuthHeader()
        {
            // The token is read through PromoNetClientSection.LoadFromConfig each time a header is
            // built, so every decorated proxy gets a header of its own.
            return new AuthenticationHeader
            {
                AuthenticationToken = PromoNetClientSection.LoadFromConfig().AuthToken
            };
        }

    }
}
