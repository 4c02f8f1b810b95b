namespace PromoNet.Services.Client.EmailWebService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "2.0.50727.3082")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://services.coruspromonet.com/v1/")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://services.coruspromonet.com/v1/", IsNullable=false)]
    public partial class AuthenticationHeader : System.Web.Services.Protocols.SoapHeader {
        
        private string authenticationTokenField;
        
        private System.Xml.XmlAttribute[] anyAttrField;
        
        public string AuthenticationToken {
            get {
                return this.authenticationTokenField;
            }
            set {
                this.authenticationTokenField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EmailServiceSoap", Namespace="http://services.coruspromonet.com/v1/")]
    public partial class EmailService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private AuthenticationHeader authenticationHeaderValueField;
        
        private System.Threading.SendOrPostCallback QueueEmailOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EmailService() {
            this.Url = global::PromoNet.Services.Client.Properties.Settings.Default.PromoNet_Services_Client_EmailWebService_EmailService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public AuthenticationHeader AuthenticationHeaderValue {
            get {
                return this.authenticationHeaderValueField;
            }
            set {
                this.authenticationHeaderValueField = value;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event QueueEmailCompletedEventHandler QueueEmailCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://services.coruspromonet.com/v1/QueueEmail", RequestNamespace="http://services.coruspromonet.com/v1/", ResponseNamespace="http://services.coruspromonet.com/v1/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [System.Web.Services.Protocols.SoapHeaderAttribute("AuthenticationHeaderValue")]
        public string QueueEmail(string campaign, string to, string from, string subject, string body) {
            object[] results = this.Invoke("QueueEmail", new object[] {
                        campaign,
                        to,
                        from,
                        subject,
                        body});
            return ((string)(results[0]));
        }
        
        public void QueueEmailAsync(string campaign, string to, string from, string subject, string body) {
            this.QueueEmailAsync(campaign, to, from, subject, body, null);
        }
        
        public void QueueEmailAsync(string campaign, string to, string from, string subject, string body, object userState) {
            if ((this.QueueEmailOperationCompleted == null)) {
                this.QueueEmailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueueEmailOperationCompleted);
            }
            this.InvokeAsync("QueueEmail", new object[] {
                        campaign,
                        to,
                        from,
                        subject,
                        body}, this.QueueEmailOperationCompleted, userState);
        }
        
        private void OnQueueEmailOperationCompleted(object arg) {
            if ((this.QueueEmailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueueEmailCompleted(this, new QueueEmailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    public delegate void QueueEmailCompletedEventHandler(object sender, QueueEmailCompletedEventArgs e);
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.3053")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueueEmailCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal QueueEmailCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
}
