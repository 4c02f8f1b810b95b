namespace PromoNet.Services.Client.PollWebService {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="PollServiceSoap", Namespace="http://services.contest.example/v1/")]
    public partial class PollService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private AuthenticationHeader authenticationHeaderValueField;
        
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/CastVote", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string CastVote(int optionId, string referenceValue) {
            object[] results = this.Invoke("CastVote", new object[] {
                        optionId,
                        referenceValue});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetPoll", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string GetPoll(int pollId) {
            object[] results = this.Invoke("GetPoll", new object[] {
                        pollId});
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.contest.example/v1/GetPollReport", RequestNamespace="http://services.contest.example/v1/", ResponseNamespace="http://services.contest.example/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string GetPollReport(int pollId) {
            object[] results = this.Invoke("GetPollReport", new object[] {
                        pollId});
            return ((string)(results[0]));
        }
    }
}
