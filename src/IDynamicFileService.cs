using System.ServiceModel;

namespace PromoNet.Services.Client
{
    /// <summary>
    /// Stores and deletes files on a site. Both operations return a serialized FileServiceResponse.
    /// </summary>
    [XmlSerializerFormat]
    [ServiceContract(Namespace = "http://services.contest.example/v1")]
    public interface IDynamicFileService
    {
        [OperationContract]
        string Create(string site, string application, string subdir, string filename, string base64File, bool overwrite);

        [OperationContract]
        string Delete(string site, string application, string subdir, string filename);
    }
}
