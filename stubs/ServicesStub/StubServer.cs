// Stand-in for the four remote SOAP services: the listening code, started by Program or by the
// tests in their own process. It reads the operation and its arguments from each SOAP 1.1 request
// and answers in the request's namespace with a serialized response of the library's own types.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using PromoNet.Services.Client;

namespace ServicesStub
{
    public class StubServer : IDisposable
    {
        private static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";

        private static readonly Dictionary<string, string[]> Operations = new Dictionary<string, string[]>
        {
            { "/v1/PromoEntryService.asmx", new[] { "CreateEntry", "CreateBonusEntry", "LookupEntry", "GetProvinces", "GetPromoName", "LogMetric", "GetWinnersList", "GetPromoListForWinners" } },
            { "/v1/FileService.asmx", new[] { "Create", "Delete" } },
            { "/v1/EmailService.asmx", new[] { "QueueEmail" } },
            { "/v1/PollService.asmx", new[] { "CastVote", "GetPoll", "GetPollReport" } }
        };

        private readonly HttpListener listener = new HttpListener();
        private readonly string token;
        private readonly string filesFolder;
        private readonly List<ProvinceDTO> provinces = new List<ProvinceDTO>();
        private readonly Dictionary<int, string> promos = new Dictionary<int, string>();
        private readonly List<EntryDto> winners = new List<EntryDto>();
        private readonly List<PollResponse> polls = new List<PollResponse>();
        private readonly Dictionary<int, int> votes = new Dictionary<int, int>();
        private readonly List<EntryDto> entries = new List<EntryDto>();
        private readonly List<PromoMetricResponse> metrics = new List<PromoMetricResponse>();
        private readonly List<EmailResponse> emails = new List<EmailResponse>();
        private Thread worker;

        /// <param name="dataFile">The starting data; null for data.xml beside the program.</param>
        public StubServer(int port, string token, string filesFolder, string dataFile)
        {
            this.token = token;
            this.filesFolder = filesFolder;
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            Load(XDocument.Load(dataFile ?? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.xml")).Root);
        }

        public void Start()
        {
            listener.Start();
            worker = new Thread(Serve) { IsBackground = true };
            worker.Start();
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Load(XElement data)
        {
            foreach (XElement p in data.Elements("province"))
                provinces.Add(new ProvinceDTO { ProvinceId = (int)p.Attribute("id"), ProvinceName = (string)p.Attribute("name"), ProvinceAbbreviation = (string)p.Attribute("abbreviation") });
            foreach (XElement promo in data.Elements("promo"))
            {
                promos[(int)promo.Attribute("id")] = (string)promo.Attribute("name");
                foreach (XElement w in promo.Elements("winner"))
                    winners.Add(new EntryDto { EntryId = (int)w.Attribute("entryId"), PromoId = (int)promo.Attribute("id"), FirstName = (string)w.Attribute("firstName"), LastName = (string)w.Attribute("lastName"), Email = (string)w.Attribute("email"), ProvinceId = (int)w.Attribute("provinceId") });
            }
            foreach (XElement p in data.Elements("poll"))
            {
                var poll = New<PollResponse>();
                poll.PollId = (int)p.Attribute("id");
                poll.Name = (string)p.Attribute("name");
                poll.DateLive = (DateTime)p.Attribute("live");
                poll.DateExpired = (DateTime)p.Attribute("expires");
                poll.DateCreated = DateTime.Now;
                poll.Options = p.Elements("option")
                    .Select(o => new PollOptionDTO { OptionId = (int)o.Attribute("id"), PollId = poll.PollId, OptionText = (string)o.Attribute("text"), DisplayOrder = (int)o.Attribute("order") })
                    .OrderBy(o => o.DisplayOrder).ToList();
                polls.Add(Ok(poll));
                foreach (PollOptionDTO o in poll.Options) votes[o.OptionId] = 0;
            }
        }

        /// <summary>
        /// Answers one request at a time until the listener is closed.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                string reply;
                try
                {
                    XDocument request = XDocument.Load(context.Request.InputStream);
                    XElement call = request.Root.Element(Soap + "Body").Elements().First();
                    string[] operations;
                    if (!Operations.TryGetValue(context.Request.Url.AbsolutePath, out operations) || !operations.Contains(call.Name.LocalName))
                        throw new InvalidOperationException(string.Format("No operation {0} at {1}", call.Name.LocalName, context.Request.Url.AbsolutePath));
                    XElement token = request.Descendants().FirstOrDefault(e => e.Name.LocalName == "AuthenticationToken");
                    if (token == null || token.Value != this.token)
                        throw new UnauthorizedAccessException("The authentication token is not valid.");
                    object result = Invoke(call);
                    XNamespace ns = call.Name.Namespace;
                    var resultElement = new XElement(ns + (call.Name.LocalName + "Result"));
                    if (result is string[])
                        resultElement.Add(((string[])result).Select(s => new XElement(ns + "string", s)));
                    else
                        resultElement.Value = (string)result;
                    reply = Envelope(new XElement(ns + (call.Name.LocalName + "Response"), resultElement));
                    context.Response.StatusCode = 200;
                }
                catch (Exception ex)
                {
                    reply = Envelope(new XElement(Soap + "Fault",
                        new XElement("faultcode", ex is UnauthorizedAccessException ? "soap:Client" : "soap:Server"),
                        new XElement("faultstring", ex.Message)));
                    context.Response.StatusCode = 500;
                }
                byte[] body = new UTF8Encoding(false).GetBytes(reply);
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string Envelope(XElement content)
        {
            return new XElement(Soap + "Envelope", new XAttribute(XNamespace.Xmlns + "soap", Soap),
                new XElement(Soap + "Body", content)).ToString(SaveOptions.DisableFormatting);
        }

        private object Invoke(XElement call)
        {
            Func<string, string> arg = name => call.Elements().Where(e => e.Name.LocalName == name).Select(e => e.Value).FirstOrDefault();
            Func<string, int> intArg = name => XmlConvert.ToInt32(arg(name));
            Func<string, string[]> arrayArg = name => call.Elements().Where(e => e.Name.LocalName == name).SelectMany(e => e.Elements()).Select(e => e.Value).ToArray();
            switch (call.Name.LocalName)
            {
                case "CreateEntry":
                    return Serialize(CreateEntry(intArg("promoId"), arg("firstName"), arg("lastName"), intArg("provinceId"), arg("postalCode"), arg("telephone"), intArg("age"), arg("email"), arg("ipAddress"), arg("serverName"), arrayArg("extraFieldNames"), arrayArg("extraFieldValues")));
                case "CreateBonusEntry":
                    return Serialize(CreateBonusEntry(intArg("entryId")));
                case "LookupEntry":
                    EntryDto found = entries.FirstOrDefault(e => e.EntryId == intArg("entryId"));
                    return Serialize(found == null ? Fail<EntryResponse>(404, "No entry has that id.") : Ok(New<EntryResponse>(found)));
                case "GetProvinces":
                    string[] excluded = (arg("excludeFilter") ?? string.Empty).Split(',').Select(s => s.Trim()).ToArray();
                    return Serialize(Ok(New<ProvinceListResponse>(provinces.Where(p => !excluded.Contains(p.ProvinceAbbreviation, StringComparer.OrdinalIgnoreCase)), 0, 0)));
                case "GetPromoName":
                    string name;
                    return promos.TryGetValue(intArg("promoId"), out name) ? name : string.Empty;
                case "LogMetric":
                    var metric = New<PromoMetricResponse>();
                    metric.MetricId = metrics.Count + 1;
                    metric.PromoId = intArg("promoId");
                    metric.Metric = arg("metricName");
                    metric.ReferenceValue = arg("referenceValue");
                    metric.DateCreated = DateTime.Now;
                    metrics.Add(metric);
                    return Serialize(Ok(metric));
                case "GetWinnersList":
                    var list = New<WinnersListResponse>();
                    list.Items = winners.Where(w => w.PromoId == intArg("promoId")).ToList();
                    list.TotalRecords = list.Items.Count;
                    list.TotalPages = list.Items.Count > 0 ? 1 : 0;
                    return Serialize(Ok(list));
                case "GetPromoListForWinners":
                    return promos.Where(p => winners.Any(w => w.PromoId == p.Key)).Select(p => p.Value).ToArray();
                case "Create":
                    return Serialize(CreateFile(arg("site"), arg("application"), arg("subdir"), arg("filename"), arg("base64File"), XmlConvert.ToBoolean(arg("overwrite"))));
                case "Delete":
                    return Serialize(DeleteFile(arg("site"), arg("application"), arg("subdir"), arg("filename")));
                case "QueueEmail":
                    return Serialize(QueueEmail(arg("campaign"), arg("to"), arg("from"), arg("subject"), arg("body")));
                case "GetPoll":
                    PollResponse poll = polls.FirstOrDefault(p => p.PollId == intArg("pollId"));
                    return Serialize(poll ?? Fail<PollResponse>(404, "No poll has that id."));
                case "GetPollReport":
                    return Serialize(Report(polls.FirstOrDefault(p => p.PollId == intArg("pollId"))));
                case "CastVote":
                    int optionId = intArg("optionId");
                    PollResponse voted = polls.FirstOrDefault(p => p.Options.Any(o => o.OptionId == optionId));
                    if (voted != null) votes[optionId]++;
                    return Serialize(Report(voted));
                default:
                    throw new InvalidOperationException();
            }
        }

        private EntryResponse CreateEntry(int promoId, string firstName, string lastName, int provinceId, string postalCode, string telephone, int age, string email, string ipAddress, string serverName, string[] extraFieldNames, string[] extraFieldValues)
        {
            var invalid = Fail<EntryResponse>(400, "The entry is not valid.");
            if (string.IsNullOrEmpty(firstName)) invalid.ValidationErrors["firstName"] = "First name is required.";
            if (string.IsNullOrEmpty(lastName)) invalid.ValidationErrors["lastName"] = "Last name is required.";
            if (string.IsNullOrEmpty(email)) invalid.ValidationErrors["email"] = "Email is required.";
            if (!promos.ContainsKey(promoId)) invalid.ValidationErrors["promoId"] = "No promo has that id.";
            if (invalid.ValidationErrors.Count > 0) return invalid;
            var entry = new EntryDto
            {
                EntryId = entries.Count + 1,
                PromoId = promoId,
                FirstName = firstName,
                LastName = lastName,
                ProvinceId = provinceId,
                PostalCode = postalCode,
                Telephone = telephone,
                Age = (byte)age,
                Email = email,
                IPAddress = ipAddress,
                ServerName = serverName,
                DateCreated = DateTime.Now,
                IsUnique = !entries.Any(e => e.PromoId == promoId && string.Equals(e.Email, email, StringComparison.OrdinalIgnoreCase))
            };
            for (int i = 0; i < extraFieldNames.Length; i++) entry.ExtraFields[extraFieldNames[i]] = extraFieldValues[i];
            entries.Add(entry);
            return Ok(New<EntryResponse>(entry));
        }

        private EntryResponse CreateBonusEntry(int entryId)
        {
            EntryDto source = entries.FirstOrDefault(e => e.EntryId == entryId);
            if (source == null) return Fail<EntryResponse>(404, "No entry has that id.");
            var bonus = new EntryDto();
            foreach (PropertyInfo property in typeof(EntryDto).GetProperties()) property.SetValue(bonus, property.GetValue(source));
            bonus.EntryId = entries.Count + 1;
            bonus.IsBonus = true;
            bonus.DateCreated = DateTime.Now;
            entries.Add(bonus);
            return Ok(New<EntryResponse>(bonus));
        }

        private FileServiceResponse CreateFile(string site, string application, string subdir, string filename, string base64File, bool overwrite)
        {
            string path = Path.Combine(filesFolder, site, application, subdir, filename);
            if (File.Exists(path) && !overwrite) return Fail<FileServiceResponse>(409, "The file exists and overwrite is false.");
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllBytes(path, Convert.FromBase64String(base64File));
            var response = New<FileServiceResponse>();
            response.Url = string.Format("http://{0}/{1}/{2}/{3}", site, application, subdir, filename);
            return Ok(response);
        }

        private FileServiceResponse DeleteFile(string site, string application, string subdir, string filename)
        {
            string path = Path.Combine(filesFolder, site, application, subdir, filename);
            if (!File.Exists(path)) return Fail<FileServiceResponse>(404, "No such file.");
            File.Delete(path);
            return Ok(New<FileServiceResponse>());
        }

        private EmailResponse QueueEmail(string campaign, string to, string from, string subject, string body)
        {
            if (string.IsNullOrEmpty(to))
            {
                var invalid = Fail<EmailResponse>(400, "The email is not valid.");
                invalid.ValidationErrors["to"] = "A recipient is required.";
                return invalid;
            }
            var email = New<EmailResponse>();
            email.EmailId = Guid.NewGuid();
            email.Campaign = campaign;
            email.ToAddress = to;
            email.FromAddress = from;
            email.Subject = subject;
            email.Body = body;
            email.DateCreated = DateTime.Now;
            email.IsCompleted = false;
            email.Log = new List<EmailLogDto> { new EmailLogDto { LogId = 1, ActionName = "Queue", Message = "Queued for sending to " + to, Status = "Queued", DateCreated = email.DateCreated } };
            emails.Add(email);
            return Ok(email);
        }

        private PollReportResponse Report(PollResponse poll)
        {
            if (poll == null) return Fail<PollReportResponse>(404, "No poll or option has that id.");
            return Ok(new PollReportResponse(poll, poll.Options.Select(o => new PollOptionData { OptionId = o.OptionId, PollId = o.PollId, OptionText = o.OptionText, DisplayOrder = o.DisplayOrder, Votes = votes[o.OptionId] })));
        }

        /// <summary>
        /// Makes a library type through its constructors, the protected ones included.
        /// </summary>
        private static T New<T>(params object[] args)
        {
            return (T)Activator.CreateInstance(typeof(T), BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args, null);
        }

        private static T Ok<T>(T response) where T : ServiceMessage
        {
            response.StatusCode = 200;
            response.StatusText = "OK";
            return response;
        }

        private static T Fail<T>(int statusCode, string error) where T : ServiceMessage
        {
            T response = New<T>();
            response.StatusCode = statusCode;
            response.StatusText = statusCode == 400 ? "Validation failed" : statusCode == 404 ? "Not found" : "Conflict";
            response.ErrorMessage = error;
            return response;
        }

        private static string Serialize(object response)
        {
            var writer = new StringWriter();
            new XmlSerializer(response.GetType()).Serialize(writer, response);
            return writer.ToString();
        }
    }
}
