/*
 * Reads the promoNetClient config section and builds SOAP proxies whose address comes from it.
 * LoadFromConfig returns the section, whose domain, version and SSL flag feed WebServiceCreator,
 * while the service wrappers read AuthToken from it for each proxy's authentication header. The
 * creator can also take any explicit domain, version and SSL flag, and per-service override
 * elements hold their own such values.
 */
using System.Configuration;
using System.Web.Services.Protocols;

namespace PromoNet.Services.Client
{
    /// <summary>
    /// The promoNetClient section of the config file: where the services are and the token sent
    /// to them.
    /// </summary>
    public class PromoNetClientSection : ConfigurationSection
    {
        /// <summary>
        /// A required attribute that is missing makes reading the section throw a
        /// ConfigurationErrorsException.
        /// </summary>
        [ConfigurationProperty("domain", IsRequired = true)]
        public string Domain
        {
            get { return (string)this["domain"]; }
        }

        /// <summary>
        /// With no version attribute the value is 1, so addresses contain "/v1/".
        /// </summary>
        [ConfigurationProperty("version", DefaultValue = 1)]
        public int Version
        {
            get { return (int)this["version"]; }
        }

        /// <summary>
        /// Left out, this is false and addresses start with "http".
        /// </summary>
        [ConfigurationProperty("requireSSL", DefaultValue = false)]
        public bool RequireSSL
        {
            get { return (bool)this["requireSSL"]; }
        }

        /// <summary>
        /// Neither required nor defaulted, so a config without it yields null here.
        /// </summary>
        [ConfigurationProperty("authToken")]
        public string AuthToken
        {
            get { return (string)this["authToken"]; }
        }

        [ConfigurationProperty("overrides")]
        public OverrideElementCollection Overrides
        {
            get { return (OverrideElementCollection)this["overrides"]; }
        }

        /// <summary>
        /// Reads the promoNetClient section of the application's config file.
        /// </summary>
        public static PromoNetClientSection LoadFromConfig()
        {
            // When the config file declares no promoNetClient section, GetSection returns null and
            // so does this method.
            return (PromoNetClientSection)ConfigurationManager.GetSection("promoNetClient");
        }
    }

    /// <summary>
    /// Sends one service, named by the wrapper class, to another address.
    /// </summary>
    public class OverrideElement : ConfigurationElement
    {
        /// <summary>
        /// IsKey makes serviceName the identity of each override within the collection.
        /// </summary>
        [ConfigurationProperty("serviceName", IsRequired = true, IsKey = true)]
        public string ServiceName
        {
            get { return (string)this["serviceName"]; }
        }

        [ConfigurationProperty("domain", IsRequired = true)]
        public string Domain
        {
            get { return (string)this["domain"]; }
        }

        [ConfigurationProperty("version", DefaultValue = 1)]
        public int Version
        {
            get { return (int)this["version"]; }
        }

        [ConfigurationProperty("requireSSL", DefaultValue = false)]
        public bool RequireSSL
        {
            get { return (bool)this["requireSSL"]; }
        }
    }

    /// <summary>
    /// Makes a web service proxy whose address is {http|https}://{domain}/v{version}/{proxy type name}.asmx.
    /// </summary>
    internal class WebServiceCreator<T> where T : SoapHttpClientProtocol, new()
    {
        private readonly string domain;
        /// <summary>
        /// Stored as text because it is only ever formatted into the address.
        /// </summary>
        private readonly string version;
        private readonly bool requireSSL;

        public WebServiceCreator(string domain, string version, bool requireSSL)
        {
            this.domain = domain;
            this.version = version;
            this.requireSSL = requireSSL;
        }

        /// <summary>
        /// The integer version is turned into text, for example 2 becomes "2".
        /// </summary>
        public WebServiceCreator(PromoNetClientSection config)
            : this(config.Domain, config.Version.ToString(), config.RequireSSL)
        {
        }

        public T CreateService()
        {
            T service = new T();
            service.Url = string.Format("{0}://{1}/v{2}/{3}.asmx", requireSSL ? "https" : "http", domain, version, typeof(T).Name);
            return service;
        }
    }
}
