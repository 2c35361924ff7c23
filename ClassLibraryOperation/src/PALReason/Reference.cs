namespace ClassLibraryOperation.PALReason {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServicePALReasonSoap", Namespace="http://tempuri.org/")]
    public class ServicePALReason : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetPALReasonOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertPALReasonOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePALReasonInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePALReasonOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public ServicePALReason() {
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_PALReason_ServicePALReason;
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
        public event GetPALReasonCompletedEventHandler GetPALReasonCompleted;
        
        /// <remarks/>
        public event InsertPALReasonCompletedEventHandler InsertPALReasonCompleted;
        
        /// <remarks/>
        public event UpdatePALReasonInfoCompletedEventHandler UpdatePALReasonInfoCompleted;
        
        /// <remarks/>
        public event DeletePALReasonCompletedEventHandler DeletePALReasonCompleted;

	/// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPALReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPALReason(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetPALReason", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPALReasonAsync(string UserInfoString, string ErrorMessage) {
            this.GetPALReasonAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetPALReasonAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetPALReasonOperationCompleted == null)) {
                this.GetPALReasonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPALReasonOperationCompleted);
            }
            this.InvokeAsync("GetPALReason", new object[] {
                        UserInfoString,ErrorMessage}, this.GetPALReasonOperationCompleted, userState);
        }
        
        private void OnGetPALReasonOperationCompleted(object arg) {
            if ((this.GetPALReasonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPALReasonCompleted(this, new GetPALReasonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPALReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPALReason(string UserInfoString, string Unit, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertPALReason", new object[] {
                        UserInfoString,
                        Unit,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPALReasonAsync(string UserInfoString, string Unit, string Memo, string ErrorMessage) {
            this.InsertPALReasonAsync(UserInfoString, Unit, Memo, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void InsertPALReasonAsync(string UserInfoString, string Unit, string Memo, string ErrorMessage, object userState) {
            if ((this.InsertPALReasonOperationCompleted == null)) {
                this.InsertPALReasonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPALReasonOperationCompleted);
            }
            this.InvokeAsync("InsertPALReason", new object[] {
                        UserInfoString,
                        Unit,
                        Memo,ErrorMessage}, this.InsertPALReasonOperationCompleted, userState);
        }
        
        private void OnInsertPALReasonOperationCompleted(object arg) {
            if ((this.InsertPALReasonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPALReasonCompleted(this, new InsertPALReasonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePALReasonInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePALReasonInfo(string UserInfoString, string OldPALReason, string PALReason, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdatePALReasonInfo", new object[] {
                        UserInfoString,
                        OldPALReason,
                        PALReason,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

	/// <remarks/>
        public void UpdatePALReasonInfoAsync(string UserInfoString, string OldPALReason, string PALReason, string Memo, string ErrorMessage) {
            this.UpdatePALReasonInfoAsync(UserInfoString, OldPALReason, PALReason, Memo, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void UpdatePALReasonInfoAsync(string UserInfoString, string OldPALReason, string PALReason, string Memo, string ErrorMessage, object userState) {
            if ((this.UpdatePALReasonInfoOperationCompleted == null)) {
                this.UpdatePALReasonInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePALReasonInfoOperationCompleted);
            }
            this.InvokeAsync("UpdatePALReasonInfo", new object[] {
                        UserInfoString,
                        OldPALReason,
                        PALReason,
                        Memo,ErrorMessage}, this.UpdatePALReasonInfoOperationCompleted, userState);
        }
        
        private void OnUpdatePALReasonInfoOperationCompleted(object arg) {
            if ((this.UpdatePALReasonInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePALReasonInfoCompleted(this, new UpdatePALReasonInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePALReason", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePALReason(string UserInfoString, string Reason, ref string ErrorMessage) {
            object[] results = this.Invoke("DeletePALReason", new object[] {
                        UserInfoString,
                        Reason,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePALReasonAsync(string UserInfoString, string Reason, string ErrorMessage) {
            this.DeletePALReasonAsync(UserInfoString, Reason, ErrorMessage, null);
        }

	/// <remarks/>
        public void DeletePALReasonAsync(string UserInfoString, string Reason, string ErrorMessage, object userState) {
            if ((this.DeletePALReasonOperationCompleted == null)) {
                this.DeletePALReasonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePALReasonOperationCompleted);
            }
            this.InvokeAsync("DeletePALReason", new object[] {
                        UserInfoString,
                        Reason,ErrorMessage}, this.DeletePALReasonOperationCompleted, userState);
        }
        
        private void OnDeletePALReasonOperationCompleted(object arg) {
            if ((this.DeletePALReasonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePALReasonCompleted(this, new DeletePALReasonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetPALReasonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetPALReasonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InsertPALReasonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertPALReasonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdatePALReasonInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdatePALReasonInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeletePALReasonCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeletePALReasonCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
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
