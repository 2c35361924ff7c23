namespace ClassLibraryOperation.MerchandiseSpecification {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    using System.Data;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceMerchandiseSpecificationSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseSpecification : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetMerchandiseSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertMerchandiseSpecificationOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateMerchandiseSpecificationInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteMerchandiseSpecificationOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public ServiceMerchandiseSpecification() {
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_MerchandiseSpecification_ServiceMerchandiseSpecification;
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
        
        public event GetMerchandiseSpecificationCompletedEventHandler GetMerchandiseSpecificationCompleted;
        
        public event InsertMerchandiseSpecificationCompletedEventHandler InsertMerchandiseSpecificationCompleted;
        
        public event UpdateMerchandiseSpecificationInfoCompletedEventHandler UpdateMerchandiseSpecificationInfoCompleted;

        public event DeleteMerchandiseSpecificationCompletedEventHandler DeleteMerchandiseSpecificationCompleted;

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMerchandiseSpecification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMerchandiseSpecification(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMerchandiseSpecification", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetMerchandiseSpecificationAsync(string UserInfoString, string ErrorMessage) {
            this.GetMerchandiseSpecificationAsync(UserInfoString, ErrorMessage, null);
        }
        
        public void GetMerchandiseSpecificationAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetMerchandiseSpecificationOperationCompleted == null)) {
                this.GetMerchandiseSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetMerchandiseSpecificationOperationCompleted);
            }
            this.InvokeAsync("GetMerchandiseSpecification", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetMerchandiseSpecificationOperationCompleted, userState);
        }
        
        private void OnGetMerchandiseSpecificationOperationCompleted(object arg) {
            if ((this.GetMerchandiseSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetMerchandiseSpecificationCompleted(this, new GetMerchandiseSpecificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMerchandiseSpecification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMerchandiseSpecification(string UserInfoString, string Specification, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertMerchandiseSpecification", new object[] {
                        UserInfoString,
                        Specification,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsertMerchandiseSpecificationAsync(string UserInfoString, string Specification, string Memo, string ErrorMessage) {
            this.InsertMerchandiseSpecificationAsync(UserInfoString, Specification, Memo, ErrorMessage, null);
        }
        
        public void InsertMerchandiseSpecificationAsync(string UserInfoString, string Specification, string Memo, string ErrorMessage, object userState) {
            if ((this.InsertMerchandiseSpecificationOperationCompleted == null)) {
                this.InsertMerchandiseSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertMerchandiseSpecificationOperationCompleted);
            }
            this.InvokeAsync("InsertMerchandiseSpecification", new object[] {
                        UserInfoString,
                        Specification,
                        Memo,
                        ErrorMessage}, this.InsertMerchandiseSpecificationOperationCompleted, userState);
        }
        
        private void OnInsertMerchandiseSpecificationOperationCompleted(object arg) {
            if ((this.InsertMerchandiseSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertMerchandiseSpecificationCompleted(this, new InsertMerchandiseSpecificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseSpecificationInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseSpecificationInfo(string UserInfoString, string OldSpecificationName, string SpecificationName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateMerchandiseSpecificationInfo", new object[] {
                        UserInfoString,
                        OldSpecificationName,
                        SpecificationName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateMerchandiseSpecificationInfoAsync(string UserInfoString, string OldSpecificationName, string SpecificationName, string Memo, string ErrorMessage) {
            this.UpdateMerchandiseSpecificationInfoAsync(UserInfoString, OldSpecificationName, SpecificationName, Memo, ErrorMessage, null);
        }
        
        public void UpdateMerchandiseSpecificationInfoAsync(string UserInfoString, string OldSpecificationName, string SpecificationName, string Memo, string ErrorMessage, object userState) {
            if ((this.UpdateMerchandiseSpecificationInfoOperationCompleted == null)) {
                this.UpdateMerchandiseSpecificationInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateMerchandiseSpecificationInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateMerchandiseSpecificationInfo", new object[] {
                        UserInfoString,
                        OldSpecificationName,
                        SpecificationName,
                        Memo,
                        ErrorMessage}, this.UpdateMerchandiseSpecificationInfoOperationCompleted, userState);
        }
        
        private void OnUpdateMerchandiseSpecificationInfoOperationCompleted(object arg) {
            if ((this.UpdateMerchandiseSpecificationInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateMerchandiseSpecificationInfoCompleted(this, new UpdateMerchandiseSpecificationInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMerchandiseSpecification", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMerchandiseSpecification(string UserInfoString, string ShortName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteMerchandiseSpecification", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DeleteMerchandiseSpecificationAsync(string UserInfoString, string ShortName, string ErrorMessage) {
            this.DeleteMerchandiseSpecificationAsync(UserInfoString, ShortName, ErrorMessage, null);
        }
        
        public void DeleteMerchandiseSpecificationAsync(string UserInfoString, string ShortName, string ErrorMessage, object userState) {
            if ((this.DeleteMerchandiseSpecificationOperationCompleted == null)) {
                this.DeleteMerchandiseSpecificationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteMerchandiseSpecificationOperationCompleted);
            }
            this.InvokeAsync("DeleteMerchandiseSpecification", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage}, this.DeleteMerchandiseSpecificationOperationCompleted, userState);
        }
        
        private void OnDeleteMerchandiseSpecificationOperationCompleted(object arg) {
            if ((this.DeleteMerchandiseSpecificationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteMerchandiseSpecificationCompleted(this, new DeleteMerchandiseSpecificationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetMerchandiseSpecificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetMerchandiseSpecificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public System.Data.DataSet Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((System.Data.DataSet)(this.results[0]));
            }
        }
        
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class InsertMerchandiseSpecificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal InsertMerchandiseSpecificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }

        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class UpdateMerchandiseSpecificationInfoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal UpdateMerchandiseSpecificationInfoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class DeleteMerchandiseSpecificationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal DeleteMerchandiseSpecificationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string ErrorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }
}

namespace ClassLibraryOperation.MerchandiseSpecification {
    public delegate void GetMerchandiseSpecificationCompletedEventHandler(object sender, GetMerchandiseSpecificationCompletedEventArgs e);
    public delegate void InsertMerchandiseSpecificationCompletedEventHandler(object sender, InsertMerchandiseSpecificationCompletedEventArgs e);
    public delegate void UpdateMerchandiseSpecificationInfoCompletedEventHandler(object sender, UpdateMerchandiseSpecificationInfoCompletedEventArgs e);
    public delegate void DeleteMerchandiseSpecificationCompletedEventHandler(object sender, DeleteMerchandiseSpecificationCompletedEventArgs e);
}
