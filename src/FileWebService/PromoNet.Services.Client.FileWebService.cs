namespace PromoNet.Services.Client.FileWebService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="FileServiceSoap", Namespace="http://services.contest.example/v1/")]
    public partial class FileService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private AuthenticationHeader authenticationHeaderValueField;
        
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/Create", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string Create(string site, string application, string subdir, string filename, string base64File, bool overwrite) {
            object[] results = this.Invoke("Create", new object[] {
                        site,
                        application,
                        subdir,
                        filename,
                        base64File,
                        overwrite});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/Delete", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string Delete(string site, string application, string subdir, string filename) {
            object[] results = this.Invoke("Delete", new object[] {
                        site,
                        application,
                        subdir,
                        filename});
            return ((string)(results[0]));
        }
    }
}
