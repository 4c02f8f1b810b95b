namespace PromoNet.Services.Client {
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Serialization;
	using System.Web.Services.Protocols;
	using System.Configuration;

    /// <summary>
    /// A serializable simple NameValueCollection that can be used for return messages if needed.
    /// </summary>
    [Serializable]
    public class SerializableNameValueCollection : IXmlSerializable {

        /// <summary>
        /// Gets/Sets the inner collection.
        /// </summary>
        /// <value>The collection.</value>
        private System.Collections.Specialized.NameValueCollection Collection { get; set; }

        /// <summary>
        /// Gets the keys/names of the pairs in the collection.
        /// </summary>
        /// <value>The keys.</value>
        public IEnumerable<string> Keys {
            get {
                // The keys are yielded lazily. Changing the collection, including through the
                // string indexer's setter, while this sequence is being enumerated makes the
                // enumerator throw.
                foreach (string key in Collection.Keys) yield return key;
            }
        }

        /// <summary>
        /// Gets the value at the specified index,.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public string this[int index] {
            get {
                // A negative index is treated as 0, so -5 returns the first value. Only an index
                // at or past Count throws, and an empty collection throws for every index,
                // including negative ones.
                if (index < 0) index = 0;
                if (index >= Count) throw new ArgumentOutOfRangeException("index");
                return Collection[index];
            }
        }

        /// <summary>
        /// Gets the value at the specified key.
        /// </summary>
        /// <value></value>
        public string this[string key] {
            get { return Collection[key]; }
            set {
                // An existing key is overwritten rather than passed to Add, because Add on an
                // existing key appends, and the getter would then return "old,new". The membership
                // test walks Keys ignoring case, as the inner collection does.
                if (Keys.Contains(key, StringComparer.InvariantCultureIgnoreCase))
                    Collection[key] = value;
                else Collection.Add(key, value);
            }
        }

        /// <summary>
        /// Gets the count of pairs in the collection.
        /// </summary>
        /// <value>The count.</value>
        public int Count {
            // Counts distinct keys, not values. Two values added under one key count once.
            get { return Collection.Count; }
        }

        /// <summary>
        /// Default constructor to initialize the inner collection.
        /// </summary>
        public SerializableNameValueCollection() {
            // NameValueCollection created this way compares keys case-insensitively, so "Email"
            // and "email" address the same entry.
            this.Collection = new System.Collections.Specialized.NameValueCollection();
        }

        /// <summary>
        /// Clears all contents.
        /// </summary>
        public void Clear() {
            this.Collection.Clear();
        }

        #region IXmlSerializable Members

        /// <summary>
        /// This method is reserved and should not be used.
        /// </summary>
        /// <returns>An <see cref="T:System.Xml.Schema.XmlSchema"></see> that describes the XML representation of the object that is produced by the <see cref="M:System.Xml.Serialization.IXmlSerializable.WriteXml(System.Xml.XmlWriter)"></see> method and consumed by the <see cref="M:System.Xml.Serialization.IXmlSerializable.ReadXml(System.Xml.XmlReader)"></see> method.</returns>
        public System.Xml.Schema.XmlSchema GetSchema() {
            // IXmlSerializable implementations return null here. The XML shape is defined only by
            // ReadXml and WriteXml.
            return null;
        }

        /// <summary>
        /// Reads the contents of the XmlReader and populates the inner collection.
        /// </summary>
        /// <param name="reader">The reader.</param>
        public void ReadXml(System.Xml.XmlReader reader) {
            // Clearing first keeps a reused instance from merging old pairs with the ones being
            // read.
            this.Collection.Clear();
            // A self-closing wrapper carries no pairs, so the collection stays empty; reading past
            // it lets the enclosing serializer resume at the next sibling element.
            if (reader.IsEmptyElement) { reader.Read(); return; }
            string key = string.Empty;
            // The first Read steps past the wrapper's start tag. The loop stops at the first end
            // tag or at the end of input. This only works because WriteXml emits each pair as a
            // self-closing element with no end tag, so the first end tag seen is the wrapper's
            // own. A pair written with an explicit end tag would stop the loop early.
            while (reader.Read() &&
                    reader.NodeType != System.Xml.XmlNodeType.EndElement
                    && reader.NodeType != System.Xml.XmlNodeType.None) {
                if (reader.NodeType == System.Xml.XmlNodeType.Element
                && reader.LocalName == "key-value-pair") {
                    // Attributes are looked up by name, so their order in the element does not
                    // matter. Add is used rather than the indexer, so a name that repeats in the
                    // XML gives a key whose getter returns both values joined by a comma.
                    reader.MoveToAttribute("name");
                    key = reader.Value;
                    reader.MoveToAttribute("value");
                    this.Collection.Add(key, reader.Value);
                }
            }
            // Consumes the wrapper's end tag so the enclosing serializer resumes at the next
            // sibling element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Loops over the inner collection and adds each pair as a key/value pair element.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public void WriteXml(System.Xml.XmlWriter writer) {
            string value;
            // Only the pair elements are written. The enclosing serializer writes the wrapper
            // element around them.
            foreach (string key in this.Collection.Keys) {
                writer.WriteStartElement("key-value-pair");
                value = this.Collection[key];
                writer.WriteAttributeString("name", key);
                // A null value is written as an empty attribute, so it reads back as an empty
                // string, not null. A key holding several values is written as one comma-joined
                // value and reads back as a single value.
                writer.WriteAttributeString("value", value);
                writer.WriteEndElement();
            }
        }

        #endregion
    }

    /// <summary>
    /// A configurable collection of override web services.
    /// </summary>
    public class OverrideElementCollection : ConfigurationElementCollection {

        /// <summary>
        /// This is the element that gets added to the collection in the client config
        /// </summary>
        public OverrideElement this[int index] {
            get { return (OverrideElement)BaseGet(index); }
            set {
                // Removing before inserting at the same index replaces the element while keeping
                // its position in the collection.
                if (BaseGet(index) != null) BaseRemoveAt(index);
                BaseAdd(index, value);
            }
        }
        /// <summary>
        /// Gets the type of the <see cref="T:System.Configuration.ConfigurationElementCollection"></see>. Add/Remove/Clear/Map
        /// </summary>
        /// <value></value>
        /// <returns>The <see cref="T:System.Configuration.ConfigurationElementCollectionType"></see> of this collection.</returns>
        public override ConfigurationElementCollectionType CollectionType {
            // Lets the config file use add, remove and clear elements for overrides.
            get { return ConfigurationElementCollectionType.AddRemoveClearMap; }
        }

        /// <summary>
        /// Creates a new, empty <see cref="T:System.Configuration.ConfigurationElement"></see>.
        /// </summary>
        /// <returns>A new, empty <see cref="T:System.Configuration.ConfigurationElement"></see>.</returns>
        protected override ConfigurationElement CreateNewElement() {
            return new OverrideElement();
        }

        /// <summary>
        /// Gets the element key for a specified configuration element when overridden in a derived class.
        /// </summary>
        /// <param name="element">The <see cref="T:System.Configuration.ConfigurationElement"></see> to return the key for.</param>
        /// <returns>
        /// An <see cref="T:System.Object"></see> that acts as the key for the specified <see cref="T:System.Configuration.ConfigurationElement"></see>.
        /// </returns>
        protected override object GetElementKey(ConfigurationElement element) {
            // ServiceName is the collection key, so remove elements in config and Remove(string)
            // match on it.
            return (element as OverrideElement).ServiceName;
        }

        /// <summary>
        /// Add an element.
        /// </summary>
        /// <param name="element"></param>
        public void Add(OverrideElement element) {
            this.BaseAdd(element);
        }
        public void Clear() {
            this.BaseClear();
        }
        public void Remove(OverrideElement element) {
            this.BaseRemove(element.ServiceName);
        }
        public void Remove(string name) {
            this.BaseRemove(name);
        }
        public void RemoveAt(int index) {
            this.BaseRemoveAt(index);
        }
    }

    /// <summary>
    /// Common extension methods for DateTime
    /// </summary>
    public static class DateTimeExtensions {

        /// <summary>
        /// The minimum date value supported natively in SqlServer when using the datetime type. 
        /// Used to represent a null date when SQL doesn't support it. Although
        /// this value is much earlier than is needed, it is 
        /// the lowest safe value for SqlServer 2000.
        /// </summary>
        /// <param name="date">An undefined value.</param> 
        /// <returns>January 1, 1753 with the time set to 00:00:00 (midnight)</returns>
        public static DateTime SqlMinValue(this DateTime date) {
            // The date it is called on is ignored; the result is always midnight at the start of
            // 1753-01-01, with kind Unspecified.
            return new DateTime(1753, 1, 1);
        }


        /// <summary>
        /// The maximum date value supported natively in SqlServer when using the datetime type. 
        /// Used to represent a null date when SQL doesn't support it.
        /// </summary>
        /// <param name="date">An undefined value.</param> 
        /// <returns>December 31st, 9999 with the time set to 23:59:59</returns>
        public static DateTime SqlMaxValue(this DateTime date) {
            // The date it is called on is ignored; the result has no fractional seconds.
            return new DateTime(9999, 12, 31, 23, 59, 59);
        }
    }

    /// <summary>
    /// Base class that exposes a virtual method for decorating an instance of the 
    /// WebService reference. The reason this has to be virtual is because different WebService
    /// references have authentication mechanisms and header requirements that are different.
    /// </summary>
    /// <typeparam name="T">The web proxy type that this service represents.</typeparam>
    public abstract class BaseService<T> where T : SoapHttpClientProtocol, new() {

        /// <summary>
        /// The section returned at construction is kept for the life of the instance. For the
        /// PromoService singleton, CreateService and GetDomainName therefore use that one object
        /// for every call.
        /// </summary>
        private PromoNetClientSection Config { get; set; }

        /// <summary>
        /// The base default constructor.
        /// </summary>
        internal BaseService() {
            this.Config = PromoNetClientSection.LoadFromConfig();
        }

        /// <summary>
        /// Creates the instance of the web service using the properties defined on the concrete derivation of this class.
        /// </summary>
        /// <returns>
        /// A web service instance of type &lt;T&gt;.
        /// </returns>
        protected T CreateService() {
            WebServiceCreator<T> creator = null;
            if (this.Config.Overrides.Count > 0) {
                foreach (OverrideElement oride in this.Config.Overrides) {
                    // An override applies when its ServiceName equals the runtime class name,
                    // ignoring case, e.g. "promoservice" matches PromoService. The first match
                    // wins. A subclass is matched by its own name, not its base's. An override
                    // whose ServiceName is null throws here.
                    if (oride.ServiceName.ToLower() == GetType().Name.ToLower()) {
                        creator = new WebServiceCreator<T>(oride.Domain, oride.Version.ToString(), oride.RequireSSL);
                        break;
                    }
                }
            }
            // Without a matching override, the proxy address comes from the section-wide settings.
            if(creator == null) creator = new WebServiceCreator<T>(this.Config);
            var service = creator.CreateService();
            // Decoration runs after the address is set and before the proxy is returned, so every
            // proxy from CreateService carries what the derived class adds, such as the
            // authentication header.
            DecorateService(service);
            return service;
        }


        /// <summary>
        /// Hook for services to assign a header before calling a method.
        /// </summary>
        /// <param name="instance"></param>
        protected virtual void DecorateService(T instance) {
            //no-op by default
        }


        /// <summary>
        /// Gets the domain name configured as an override for this service.
        /// </summary>
        /// <returns>The domain of the matching override, or an empty string if there is none.</returns>
        protected virtual string GetDomainName() {
            // Uses the same case-insensitive, first-match rule as CreateService. An empty string
            // means no override names this service.
            if (this.Config.Overrides.Count == 0) return string.Empty;
            string domain = string.Empty;
            foreach (OverrideElement oride in this.Config.Overrides) {
                if (oride.ServiceName.ToLower() == GetType().Name.ToLower()) {
                    domain = oride.Domain;
                    break;
                }
            }
            return domain;
        }
    }

    /// <summary>
    /// Wrapper for calls to the Promo Entry Web Service.
    /// </summary>
    public class PromoService : BaseService<EntryWebService.PromoEntryService>, IPublicEntryService {
        public static PromoService Instance { get; private set; }

        private PromoService() { }
        /// <summary>
        /// The single instance is built in the static constructor, which also runs BaseService's
        /// constructor and loads the configuration section. If that load throws, the failure
        /// surfaces as a TypeInitializationException on first use of PromoService, and the type
        /// stays unusable for the rest of the AppDomain.
        /// </summary>
        static PromoService() {
            Instance = new PromoService();
        }

        /// <summary>
        /// Creates the entry data from the parameters of a request.
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public IPromoEntry CreateEntryData(System.Web.HttpRequest request) {
            EntryDto entry = new EntryDto();
            int id, age, prov;
            int.TryParse(request.Params["PromoId"], out id);
            int.TryParse(request.Params["Age"], out age);
            int.TryParse(request.Params["Province"], out prov);
            // A "ServerName" parameter takes precedence. Otherwise the request's Authority is
            // used, which includes the port when it is not the default, e.g. "host:8080".
            string host = request.Params["ServerName"];
            if (string.IsNullOrEmpty(host)) host = request.Url.Authority;
            entry.PromoId = id;
            // The cast keeps only the low 8 bits in the default unchecked context, so an Age of
            // 300 is stored as 44 and -1 as 255. An Age that is missing or not a number was
            // already left at 0 by TryParse.
            entry.Age = (byte)age;
            entry.ProvinceId = prov;
            entry.FirstName = request.Params["FirstName"];
            entry.LastName = request.Params["LastName"];
            entry.Email = request.Params["Email"];
            entry.Telephone = request.Params["Telephone"];
            entry.PostalCode = request.Params["PostalCode"];
            entry.ServerName = host;
            entry.IPAddress = request.UserHostAddress;
            // ExtraFields is a comma-separated list of other request parameter names whose values
            // travel with the entry. For " Store, ,City" the names are "Store" and "City"; the
            // blank entry is dropped. An absent ExtraFields parameter splits into one empty name,
            // which the filter removes.
            string[] efieldNames = (request.Params["ExtraFields"] ?? string.Empty).Split(',');
            var efieldList = efieldNames.Select(s => s.Trim());
            foreach (string efieldName in efieldList.Where(s => s.Length > 0)) {
                // Params searches the query string, form, cookies and server variables in that
                // order. A listed name that is absent everywhere stores null, and a name sent
                // twice comes back comma-joined.
                entry.ExtraFields[efieldName] = request.Params[efieldName];
            }
            return entry;
        }

        /// <summary>
        /// Creates an instance of the response class
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns></returns>
        public EntryResponse CreateEntryResponse(System.Web.HttpRequest request) {
            var entry = CreateEntryData(request);
            return CreateEntryResponse(entry);
        }

        /// <summary>
        /// Creates the entry response from instanceof IPromoEntry
        /// </summary>
        /// <param name="entry">The entry.</param>
        /// <returns></returns>
        public EntryResponse CreateEntryResponse(IPromoEntry entry) {
            // Names and values go into parallel arrays, and index i of one must pair with index i
            // of the other. Both come from the same key enumeration, in the same order. With no
            // extra fields, empty arrays are sent rather than null.
            List<string> efieldNames = new List<string>();
            List<string> efieldValues = new List<string>();
            if (entry.ExtraFields.Count > 0) {
                efieldNames.AddRange(entry.ExtraFields.Keys);
                foreach (string key in entry.ExtraFields.Keys)
                    efieldValues.Add(entry.ExtraFields[key]);
            }
            return CreateEntryResponse(entry.PromoId,
            entry.FirstName, entry.LastName, entry.ProvinceId, entry.PostalCode, entry.Telephone, entry.Age,
            entry.Email, entry.IPAddress, entry.ServerName, efieldNames.ToArray(), efieldValues.ToArray());
        }

        /// <summary>
        /// Creates an entry from the parameters.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <param name="firstName">The first name.</param>
        /// <param name="lastName">The last name.</param>
        /// <param name="provinceId">The province id.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="telephone">The telephone number.</param>
        /// <param name="age">The age.</param>
        /// <param name="email">The email.</param>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="extraFieldNames">The extra field names.</param>
        /// <param name="extraFieldValues">The extra field values.</param>
        /// <returns></returns>
        public EntryResponse CreateEntryResponse(int promoId, string firstName, string lastName, int provinceId, string postalCode, string telephone, int age, string email, string ipAddress, string serverName, string[] extraFieldNames, string[] extraFieldValues) {
            // The service replies with a serialized message string, and CreateFromMessage turns it
            // into the typed response.
            return EntryResponse.CreateFromMessage(CreateEntry(promoId, firstName, lastName, provinceId, postalCode, telephone, age, email, ipAddress, serverName, extraFieldNames, extraFieldValues));
        }

        /// <summary>
        /// Creates the bonus entry response.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        /// <returns></returns>
        public EntryResponse CreateBonusEntryResponse(int entryId) {
            return EntryResponse.CreateFromMessage(CreateBonusEntry(entryId));
        }

        /// <summary>
        /// Gets the provinces response.
        /// </summary>
        /// <param name="excludeFilter">The exclude filter.</param>
        /// <returns></returns>
        public ProvinceListResponse GetProvincesResponse(string excludeFilter) {
            return ProvinceListResponse.CreateFromMessage(GetProvinces(excludeFilter));

        }

        /// <summary>
        /// Looks up an entry response by the id.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        /// <returns></returns>
        public EntryResponse LookupEntryResponse(int entryId) {
            return EntryResponse.CreateFromMessage(LookupEntry(entryId));
        }

        /// <summary>
        /// Create a PromoMetric via a response to the web service.
        /// </summary>
        /// <param name="promoId"></param>
        /// <param name="metricName"></param>
        /// <param name="referenceValue"></param>
        /// <returns></returns>
        public PromoMetricResponse LogMetricResponse(int promoId, string metricName, string referenceValue) {
            return PromoMetricResponse.CreateFromMessage(LogMetric(promoId, metricName, referenceValue));
        }

        /// <summary>
        /// Gets the winners response for the specified promo.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <returns></returns>
        public WinnersListResponse GetWinnersListResponse(int promoId) {
            return WinnersListResponse.CreateFromMessage(GetWinnersList(promoId));
        }

        /// <summary>
        /// Creates the entry.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <param name="firstName">The first name.</param>
        /// <param name="lastName">The last name.</param>
        /// <param name="provinceId">The province id.</param>
        /// <param name="postalCode">The postal code.</param>
        /// <param name="telephone">The telephone number.</param>
        /// <param name="age">The age.</param>
        /// <param name="email">The email.</param>
        /// <param name="ipAddress">The ip address.</param>
        /// <param name="serverName">Name of the server.</param>
        /// <param name="extraFieldNames">The extra field names.</param>
        /// <param name="extraFieldValues">The extra field values.</param>
        /// <returns></returns>
        public string CreateEntry(int promoId, string firstName, string lastName, int provinceId, string postalCode, string telephone, int age, string email, string ipAddress, string serverName, string[] extraFieldNames, string[] extraFieldValues) {
            // Each call builds, decorates and disposes its own proxy, so no proxy state carries
            // over from one call to the next.
            using (EntryWebService.PromoEntryService service = CreateService()) {
                return service.CreateEntry(promoId, firstName, lastName, provinceId, postalCode, telephone, age, email, ipAddress, serverName, extraFieldNames, extraFieldValues);
            }
        }

        /// <summary>
        /// Lists all provinces
        /// </summary>
        /// <param name="excludeFilter">A filter that lets the calling app exclude certain provinces (i.e. USA only).</param>
        /// <returns></returns>
        public string GetProvinces(string excludeFilter) {
            using (EntryWebService.PromoEntryService service = CreateService()) {
                return service.GetProvinces(excludeFilter);
            }
        }

        /// <summary>
        /// Creates a bonus entry given an initial id.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        /// <returns></returns>
        public string CreateBonusEntry(int entryId) {
            using (EntryWebService.PromoEntryService service = CreateService()) {
                return service.CreateBonusEntry(entryId);
            }
        }

        /// <summary>
        /// Looks up the name of a promo by the id.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <returns></returns>
        public string GetPromoName(int promoId) {
            using(EntryWebService.PromoEntryService service = CreateService()) {
                return service.GetPromoName(promoId);
            }
        }

        /// <summary>
        /// Looks up an entry.
        /// </summary>
        /// <param name="entryId">The entry id.</param>
        /// <returns></returns>
        public string LookupEntry(int entryId) {
            using(EntryWebService.PromoEntryService service = CreateService()) {
                return service.LookupEntry(entryId);
            }
        }

        /// <summary>
        /// Creates a PromoMetric.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <param name="metricName">Name of the metric.</param>
        /// <param name="referenceValue">The reference value.</param>
        /// <returns></returns>
        public string LogMetric(int promoId, string metricName, string referenceValue) {
            using(EntryWebService.PromoEntryService service = CreateService()) {
                return service.LogMetric(promoId, metricName, referenceValue);
            }
        }

        /// <summary>
        /// Gets the winners list for a promo.
        /// </summary>
        /// <param name="promoId">The promo id.</param>
        /// <returns></returns>
        public string GetWinnersList(int promoId) {
            using(EntryWebService.PromoEntryService service = CreateService()) {
                return service.GetWinnersList(promoId);
            }
        }

        /// <summary>
        /// Gets the promo list for winners.
        /// </summary>
        /// <returns></returns>
        public string[] GetPromoListForWinners() {
            using (EntryWebService.PromoEntryService service = CreateService()) {
                return service.GetPromoListForWinners();
            }
        }

        /// <summary>
        /// Sets the authentication header prior to calling a web method.
        /// </summary>
        /// <param name="instance"></param>
        protected override void DecorateService(EntryWebService.PromoEntryService instance) {
            // Runs for every proxy created, so each web method call is sent with an
            // AuthenticationHeader.
            instance.AuthenticationHeaderValue = GetAuthHeader();
        }

        /// <summary>
        /// Returns the proxy for the web services authentication mechanism.
        /// </summary>
        /// <returns></returns>
        private EntryWebService.AuthenticationHeader GetAuthHeader() {
            // The token is fetched through LoadFromConfig on each proxy creation, not from the
            // section the base class kept at construction.
            return new EntryWebService.AuthenticationHeader() {
                AuthenticationToken = PromoNetClientSection.LoadFromConfig().AuthToken
            };
        }
    }

    /// <summary>
    /// Base implementation of the Paged response from a web method.
    /// </summary>
    public class PagedServiceMessage : ServiceMessage {
        ///<summary>Gets/Sets the page index (when paging results).</summary>
        public int PageIndex { get; set; }
        ///<summary>Gets/sets the page size (when paging results).</summary>
        public int PageSize { get; set; }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public PagedServiceMessage() : this(0, 0) { }
        /// <summary>
        /// The main constructor.
        /// </summary>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">Size of the page.</param>
        public PagedServiceMessage(int pageIndex, int pageSize) {
            this.PageIndex = pageIndex;
            this.PageSize = pageSize;
        }
    }

    /// <summary>
    /// A response that describes a poll from the service.
    /// </summary>
    public class PollResponse : ServiceMessage, IPoll {

        ///<summary>Gets/Sets the poll id.</summary>
        ///<value>The poll id.</value>
        public int PollId { get; set; }

        ///<summary>Gets/Sets the name of the poll.</summary>
        ///<value>The name.</value>
        public string Name { get; set; }

        ///<summary>Gets/Sets the time at which the poll is set to 'live'.</summary>
        ///<value>The date live.</value>
        public DateTime DateLive { get; set; }

        ///<summary>Gets/Sets the time at which the poll is set to expire.</summary>
        ///<value>The date expired.</value>
        public DateTime DateExpired { get; set; }

        ///<summary>Gets/Sets the time at which the poll was created.</summary>
        ///<value>The date created.</value>
        public DateTime DateCreated { get; set; }

        ///<summary>Gets/Sets the options defined for this poll.</summary>
        ///<value>The options.</value>
        public List<PollOptionDTO> Options { get; set; }


        /// <summary>
        /// Protected default constructor.
        /// </summary>
        protected PollResponse() { }
        /// <summary>
        /// Protected constructor for internal use - initializes from an IPoll interface.
        /// </summary>
        /// <param name="item">The item.</param>
        protected PollResponse(IPoll item) {
            // Options starts as an empty list so a null item still yields a usable, empty
            // response. A non-null item replaces it with the item's own list, which may itself be
            // null.
            Options = new List<PollOptionDTO>();
            if (item != null) {
                PollId = item.PollId;
                Name = item.Name;
                DateCreated = item.DateCreated;
                DateExpired = item.DateExpired;
                DateLive = item.DateLive;
                // The item's list is shared, not copied, so later changes to it show through this
                // response.
                Options = item.Options;
            }
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PollResponse"/> class.
        /// </summary>
        /// <param name="response">The response to copy from.</param>
        public PollResponse(PollResponse response) {
            // A null response throws here. Options is shared with the source, not duplicated.
            CopyFrom(response);
            PollId = response.PollId;
            Name = response.Name;
            DateCreated = response.DateCreated;
            DateExpired = response.DateExpired;
            DateLive = response.DateLive;
            Options = response.Options;
        }

        /// <summary>
        /// Creates an instance of the <see cref="PollResponse"/> class from the serialized response.
        /// </summary>
        /// <param name="serializedMessage">The serialized message.</param>
        /// <returns></returns>
        internal static PollResponse CreateFromMessage(string serializedMessage) {
            return ServiceMessageSerializer.Instance.Deserialize<PollResponse>(serializedMessage);
        }
    }

    /// <summary>
    /// A response class that serves as a breakdown of poll results
    /// </summary>
    public class PollReportResponse : PollResponse {

        /// <summary>
        /// Gets/Sets the poll results.
        /// </summary>
        public List<PollOptionData> Results { get; set; }

        /// <summary>
        /// Protected default constructor.
        /// </summary>
        protected PollReportResponse() : base() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PollReportResponse"/> class.
        /// </summary>
        /// <param name="response">The response.</param>
        public PollReportResponse(PollReportResponse response)
            : base(response) {
            // Results refers to the same list as the source.
            Results = response.Results;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PollReportResponse"/> class.
        /// </summary>
        /// <param name="poll">The poll.</param>
        /// <param name="results">The results.</param>
        public PollReportResponse(IPoll poll, IEnumerable<PollOptionData> results)
            : base(poll) {
            Results = new List<PollOptionData>();
            // ToList takes a snapshot, so later changes to the source sequence do not reach
            // Results. Null results leave the empty list.
            if (results != null) Results = results.ToList();
        }

        /// <summary>
        /// Creates an instance of the <see cref="PollReportResponse"/> class from the serialized response.
        /// </summary>
        /// <param name="serializedMessage">The serialized message.</param>
        /// <returns></returns>
        internal static new PollReportResponse CreateFromMessage(string serializedMessage) {
            // Declared with new so that each response type deserializes as itself. Calling through
            // PollResponse would produce the base type and drop Results.
            return ServiceMessageSerializer.Instance.Deserialize<PollReportResponse>(serializedMessage);
        }
    }


    /// <summary>
    /// Preconfigured response that has common properties used by responses that contain lists with
    /// sorting and paging being an option.
    /// </summary>
    public class SortedServiceMessage : PagedServiceMessage {

        ///<summary>Gets/Sets the expression on which to sort the list being returned.</summary>
        ///<value>The sort field.</value>
        public string SortField { get; set; }

        ///<summary>Gets/Sets the sort direction (asc/desc).</summary>
        ///<value>The sort direction.</value>
        public int SortDirection { get; set; }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SortedServiceMessage() : this (0, 0, "", 0) { }

        /// <summary>
        /// The primary constructor.
        /// </summary>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="sortField">The sort field.</param>
        /// <param name="sortDirection">The sort direction.</param>
        public SortedServiceMessage(int pageIndex, int pageSize, string sortField, int sortDirection): base(pageIndex,pageSize) {
            this.SortField = sortField;
            this.SortDirection = sortDirection;
        }
    }

    /// <summary>
    /// Preconfigured response that has common properties used by responses that contain lists with
    /// sorting and paging being an option.
    /// </summary>
    /// <typeparam name="T">The type for the list items being collected.</typeparam>
    public abstract class SortedServiceResponse<T> : PagedServiceResponse<T> where T : class {

        ///<summary>Gets/Sets the expression on which to sort the list being returned.</summary>
        ///<value>The sort field.</value>
        public string SortField { get; set; }

        ///<summary>Gets/Sets the sort direction (asc/desc).</summary>
        ///<value>The sort direction.</value>
        public int SortDirection { get; set; }

        /// <summary>
        /// The default constructor.
        /// </summary>
        public SortedServiceResponse() : base() { }

        /// <summary>
        /// The primary constructor.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="pageIndex">The page index.</param>
        /// <param name="pageSize">Size of the page.</param>
        /// <param name="sortField">The sort field.</param>
        /// <param name="sortDirection">The sort direction.</param>
        public SortedServiceResponse(IEnumerable<T> items, int pageIndex, int pageSize, string sortField, int sortDirection)
            : base(items, pageIndex, pageSize) {
            this.SortField = sortField;
            this.SortDirection = sortDirection;
        }
    }

    /// <summary>
    /// A message that describes the list of provinces.
    /// </summary>
    public class ProvinceListResponse : PagedServiceResponse<ProvinceDTO> {

        /// <summary>
        /// Protected ProvinceListResponse constructor
        /// </summary>
        protected ProvinceListResponse() { }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="source">The source.</param>
        public ProvinceListResponse(ProvinceListResponse source) {
            // Items and the other reference members are shared with the source, not duplicated.
            base.CopyFrom(source);
            this.Items = source.Items;
            this.PageIndex = source.PageIndex;
            this.PageSize = source.PageSize;
            this.TotalRecords = source.TotalRecords;
            this.TotalPages = source.TotalPages;
            this.StatusCode = source.StatusCode;
            this.StatusText = source.StatusText;
            this.ErrorMessage = source.ErrorMessage;
            this.ValidationErrors = source.ValidationErrors;
            this.Properties = source.Properties;
        }

        /// <summary>
        /// Protected ProvinceListResponse constructor
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="pageIndex">Index of the page.</param>
        /// <param name="pageSize">Size of the page.</param>
        protected ProvinceListResponse(IEnumerable<ProvinceDTO> items, int pageIndex, int pageSize)
            : base(items, pageIndex, pageSize) {
        }

        /// <summary>
        /// Create a ProvinceListReponse from a serialized message returned from a service method.
        /// </summary>
        /// <param name="serializedMessage">The serialized message.</param>
        /// <returns></returns>
        internal static ProvinceListResponse CreateFromMessage(string serializedMessage) {
            return ServiceMessageSerializer.Instance.Deserialize<ProvinceListResponse>(serializedMessage);
        }
    }

    /// <summary>
    /// A data-transfer object (DTO) for the IPollOption interface
    /// </summary>
    public class PollOptionDTO : IPollOption {
        ///<summary>Gets/Sets the option id.</summary>
        ///<value>The option id.</value>
        public int OptionId { get; set; }

        ///<summary>Gets/Sets the poll id.</summary>
        ///<value>The poll id.</value>
        public int PollId { get; set; }

        ///<summary>Gets/Sets the display text.</summary>
        ///<value>The option text.</value>
        public string OptionText { get; set; }

        ///<summary>Gets/Sets the order in which the option should appear.</summary>
        ///<value>The display order.</value>
        public int DisplayOrder { get; set; }
    }

    /// <summary>
    /// Simple key/value pair class that contains a descriptive property name
    /// for the property that experienced a validation error.
    /// </summary>
    public class ErrorMessage {

        ///<summary>Gets the domain the error came from.</summary>
        ///<value>The name.</value>
        public string Name { get; private set; }

        ///<summary>Gets the message that describes the error.</summary>
        ///<value>The message.</value>
        public string Message { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorMessage"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="message">The message.</param>
        public ErrorMessage(string name, string message) {
            Name = name;
            Message = message;
        }
    }
}
