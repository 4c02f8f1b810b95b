namespace PromoNet.Services.Client.EntryWebService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.contest.example/v1/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://services.contest.example/v1/", IsNullable=false)]
    public partial class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string authenticationTokenField;
        
        public string AuthenticationToken {
            get {
                return this.authenticationTokenField;
            }
            set {
                this.authenticationTokenField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="PromoEntryServiceSoap", Namespace="http://services.contest.example/v1/")]
    public partial class PromoEntryService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private AuthenticationHeader authenticationHeaderValueField;
        
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/CreateEntry", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string CreateEntry(int promoId, string firstName, string lastName, int provinceId, string postalCode, string telephone, int age, string email, string ipAddress, string serverName, string[] extraFieldNames, string[] extraFieldValues) {
            object[] results = this.Invoke("CreateEntry", new object[] {
                        promoId,
                        firstName,
                        lastName,
                        provinceId,
                        postalCode,
                        telephone,
                        age,
                        email,
                        ipAddress,
                        serverName,
                        extraFieldNames,
                        extraFieldValues});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/CreateBonusEntry", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string CreateBonusEntry(int entryId) {
            object[] results = this.Invoke("CreateBonusEntry", new object[] {
                        entryId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetProvinces", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string GetProvinces(string excludeFilter) {
            object[] results = this.Invoke("GetProvinces", new object[] {
                        excludeFilter});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetPromoName", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string GetPromoName(int promoId) {
            object[] results = this.Invoke("GetPromoName", new object[] {
                        promoId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/LookupEntry", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string LookupEntry(int entryId) {
            object[] results = this.Invoke("LookupEntry", new object[] {
                        entryId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/LogMetric", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string LogMetric(int promoId, string metricName, string referenceValue) {
            object[] results = this.Invoke("LogMetric", new object[] {
                        promoId,
                        metricName,
                        referenceValue});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetWinnersList", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string GetWinnersList(int promoId) {
            object[] results = this.Invoke("GetWinnersList", new object[] {
                        promoId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetPromoListForWinners", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string[] GetPromoListForWinners() {
            object[] results = this.Invoke("GetPromoListForWinners", new object[0]);
            return ((string[])(results[0]));
        }
    }
}
