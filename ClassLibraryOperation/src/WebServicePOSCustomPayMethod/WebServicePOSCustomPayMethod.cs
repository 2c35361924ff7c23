namespace ClassLibraryOperation.WebServicePOSCustomPayMethod {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServicePOSCustomPayMethodSoap", Namespace="http://tempuri.org/")]
    public partial class WebServicePOSCustomPayMethod : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetPOSPayMethodListOperationCompleted;
        
        private System.Threading.SendOrPostCallback POSPayMethodExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertPOSPayMethodInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePOSPayMethodInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePOSPayMethodInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback AllowDeletePOSPayMethodCategoryOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebServicePOSCustomPayMethod() {
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_WebServicePOSCustomPayMethod_WebServicePOSCustomPayMethod;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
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
        
        /// <remarks/>
        public event GetPOSPayMethodListCompletedEventHandler GetPOSPayMethodListCompleted;
        
        /// <remarks/>
        public event POSPayMethodExistCompletedEventHandler POSPayMethodExistCompleted;
        
        /// <remarks/>
        public event InsertPOSPayMethodInfoCompletedEventHandler InsertPOSPayMethodInfoCompleted;
        
        /// <remarks/>
        public event UpdatePOSPayMethodInfoCompletedEventHandler UpdatePOSPayMethodInfoCompleted;
        
        /// <remarks/>
        public event DeletePOSPayMethodInfoCompletedEventHandler DeletePOSPayMethodInfoCompleted;
        
        /// <remarks/>
        public event AllowDeletePOSPayMethodCategoryCompletedEventHandler AllowDeletePOSPayMethodCategoryCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSPayMethodList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPOSPayMethodList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetPOSPayMethodList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSPayMethodListAsync(string UserInfoString, string ErrorMessage) {
            this.GetPOSPayMethodListAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSPayMethodListAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetPOSPayMethodListOperationCompleted == null)) {
                this.GetPOSPayMethodListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSPayMethodListOperationCompleted);
            }
            this.InvokeAsync("GetPOSPayMethodList", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetPOSPayMethodListOperationCompleted, userState);
        }
        
        private void OnGetPOSPayMethodListOperationCompleted(object arg) {
            if ((this.GetPOSPayMethodListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSPayMethodListCompleted(this, new GetPOSPayMethodListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/POSPayMethodExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool POSPayMethodExist(string UserInfoString, string POSPayMethod, ref string ErrorMessage) {
            object[] results = this.Invoke("POSPayMethodExist", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void POSPayMethodExistAsync(string UserInfoString, string POSPayMethod, string ErrorMessage) {
            this.POSPayMethodExistAsync(UserInfoString, POSPayMethod, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void POSPayMethodExistAsync(string UserInfoString, string POSPayMethod, string ErrorMessage, object userState) {
            if ((this.POSPayMethodExistOperationCompleted == null)) {
                this.POSPayMethodExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPOSPayMethodExistOperationCompleted);
            }
            this.InvokeAsync("POSPayMethodExist", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage}, this.POSPayMethodExistOperationCompleted, userState);
        }
        
        private void OnPOSPayMethodExistOperationCompleted(object arg) {
            if ((this.POSPayMethodExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.POSPayMethodExistCompleted(this, new POSPayMethodExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPOSPayMethodInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertPOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        AccountName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string AccountName, string Memo, string ErrorMessage) {
            this.InsertPOSPayMethodInfoAsync(UserInfoString, POSPayMethod, AccountName, Memo, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void InsertPOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string AccountName, string Memo, string ErrorMessage, object userState) {
            if ((this.InsertPOSPayMethodInfoOperationCompleted == null)) {
                this.InsertPOSPayMethodInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPOSPayMethodInfoOperationCompleted);
            }
            this.InvokeAsync("InsertPOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        AccountName,
                        Memo,
                        ErrorMessage}, this.InsertPOSPayMethodInfoOperationCompleted, userState);
        }
        
        private void OnInsertPOSPayMethodInfoOperationCompleted(object arg) {
            if ((this.InsertPOSPayMethodInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPOSPayMethodInfoCompleted(this, new InsertPOSPayMethodInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePOSPayMethodInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdatePOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        AccountName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string AccountName, string Memo, string ErrorMessage) {
            this.UpdatePOSPayMethodInfoAsync(UserInfoString, POSPayMethod, AccountName, Memo, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void UpdatePOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string AccountName, string Memo, string ErrorMessage, object userState) {
            if ((this.UpdatePOSPayMethodInfoOperationCompleted == null)) {
                this.UpdatePOSPayMethodInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePOSPayMethodInfoOperationCompleted);
            }
            this.InvokeAsync("UpdatePOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        AccountName,
                        Memo,
                        ErrorMessage}, this.UpdatePOSPayMethodInfoOperationCompleted, userState);
        }
        
        private void OnUpdatePOSPayMethodInfoOperationCompleted(object arg) {
            if ((this.UpdatePOSPayMethodInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePOSPayMethodInfoCompleted(this, new UpdatePOSPayMethodInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePOSPayMethodInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePOSPayMethodInfo(string UserInfoString, string POSPayMethod, ref string ErrorMessage) {
            object[] results = this.Invoke("DeletePOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string ErrorMessage) {
            this.DeletePOSPayMethodInfoAsync(UserInfoString, POSPayMethod, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void DeletePOSPayMethodInfoAsync(string UserInfoString, string POSPayMethod, string ErrorMessage, object userState) {
            if ((this.DeletePOSPayMethodInfoOperationCompleted == null)) {
                this.DeletePOSPayMethodInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePOSPayMethodInfoOperationCompleted);
            }
            this.InvokeAsync("DeletePOSPayMethodInfo", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage}, this.DeletePOSPayMethodInfoOperationCompleted, userState);
        }
        
        private void OnDeletePOSPayMethodInfoOperationCompleted(object arg) {
            if ((this.DeletePOSPayMethodInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePOSPayMethodInfoCompleted(this, new DeletePOSPayMethodInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AllowDeletePOSPayMethodCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AllowDeletePOSPayMethodCategory(string UserInfoString, string POSPayMethod, ref string ErrorMessage) {
            object[] results = this.Invoke("AllowDeletePOSPayMethodCategory", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void AllowDeletePOSPayMethodCategoryAsync(string UserInfoString, string POSPayMethod, string ErrorMessage) {
            this.AllowDeletePOSPayMethodCategoryAsync(UserInfoString, POSPayMethod, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void AllowDeletePOSPayMethodCategoryAsync(string UserInfoString, string POSPayMethod, string ErrorMessage, object userState) {
            if ((this.AllowDeletePOSPayMethodCategoryOperationCompleted == null)) {
                this.AllowDeletePOSPayMethodCategoryOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAllowDeletePOSPayMethodCategoryOperationCompleted);
            }
            this.InvokeAsync("AllowDeletePOSPayMethodCategory", new object[] {
                        UserInfoString,
                        POSPayMethod,
                        ErrorMessage}, this.AllowDeletePOSPayMethodCategoryOperationCompleted, userState);
        }
        
        private void OnAllowDeletePOSPayMethodCategoryOperationCompleted(object arg) {
            if ((this.AllowDeletePOSPayMethodCategoryCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.AllowDeletePOSPayMethodCategoryCompleted(this, new AllowDeletePOSPayMethodCategoryCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void GetPOSPayMethodListCompletedEventHandler(object sender, GetPOSPayMethodListCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetPOSPayMethodListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetPOSPayMethodListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}
