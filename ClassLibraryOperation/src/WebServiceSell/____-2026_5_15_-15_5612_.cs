/*
 * Wraps the outcomes of remote SOAP calls into typed objects for callers. The first three
 * event-argument types carry the outcomes of asynchronous sell-list queries: each stores the raw
 * result array and exposes slot 0 as a DataSet and slot 1 as the returned error text.
 * WebServiceBuyerLevel is a client for a buyer-level service with read, insert, update, reorder
 * and delete operations, each offered as a blocking call and as a start-now, event-later call.
 * Asynchronous completions go through one cached callback per operation, which wraps the base
 * class's InvokeCompletedEventArgs in a typed event argument and raises the matching event. The
 * client also keeps default credentials in step with whether its URL points to a local development
 * server.
 */
namespace ClassLibraryOperation.WebServiceSell
{
    /// <summary>
    /// Completion data for an asynchronous sell-list query; the layout is fixed, with index 0
    /// holding the DataSet and index 1 holding the error text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSellListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        /// <summary>
        /// Raw values handed over by the asynchronous call, in response order, and kept as given.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly builds it; exception, cancelled and userState go
        /// to the base class, which decides whether reading results later throws.
        /// </summary>
        internal GetSellListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public global::System.Data.DataSet Result
        {
            get
            {
                // Throws if the call failed or was cancelled, so a caller never reads slot 0 of a
                // results array that may not be valid.
                this.RaiseExceptionIfNecessary();
                // A plain cast: a null slot gives null, while a value of another type throws
                // InvalidCastException.
                return ((global::System.Data.DataSet)(this.results[0]));
            }
        }
        
        public string ErrorMessage
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // Slot 1 is the server's returned copy of the error-text parameter, not the
                // exception text; it is read only after the same failure check.
                return ((string)(this.results[1]));
            }
        }
    }

    /// <summary>
    /// Same shape as the list variant above, for the detail-list query: slot 0 is the DataSet and
    /// slot 1 is the error text.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSellDetailListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetSellDetailListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public global::System.Data.DataSet Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // As with the other result types, reading Result on a failed or cancelled call
                // throws instead of returning data.
                return ((global::System.Data.DataSet)(this.results[0]));
            }
        }
        
        public string ErrorMessage
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
    }

    /// <summary>
    /// Same shape again, for the all-data query; the three sell types differ only in name.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetSellAllDataListCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs
    {
        
        private object[] results;
        
        internal GetSellAllDataListCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState)
        {
            this.results = results;
        }
        
        public global::System.Data.DataSet Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return ((global::System.Data.DataSet)(this.results[0]));
            }
        }
        
        public string ErrorMessage
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                // Error text returned by the service, which may be null or empty when the call
                // succeeded.
                return ((string)(this.results[1]));
            }
        }
    }
}

namespace ClassLibraryOperation.WebServiceBuyerLevel
{
    /// <summary>
    /// SOAP client for the buyer-level service. Every remote operation returns its primary value in
    /// results[0] and the updated error text in results[1]. The binding name and namespace in the
    /// attribute must match the service description, or requests will not line up with it.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="WebServiceBuyerLevelSoap", Namespace="http://tempuri.org/")]
    public class WebServiceBuyerLevel : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// One completion callback per operation; each is created on the first asynchronous call
        /// and then reused for all later calls of that operation.
        /// </summary>
        private System.Threading.SendOrPostCallback GetBuyerLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertBuyerLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdateBuyerLevelOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveUpOperationCompleted;
        
        private System.Threading.SendOrPostCallback MoveDownOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeleteBuyerLevelOperationCompleted;

        /// <summary>
        /// True once the caller has set UseDefaultCredentials, or when the starting URL is not
        /// local. While it stays false, moving from a local URL to a remote one turns default
        /// credentials off automatically.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <summary>
        /// Reads the endpoint from application settings. Local endpoints, on localhost with a port
        /// of 1024 or above, get default credentials without counting as an explicit choice.
        /// </summary>
        public WebServiceBuyerLevel() {
            // This goes through the Url setter below; base.Url is still unset at this point, so
            // that setter leaves credentials unchanged.
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_WebServiceBuyerLevel_WebServiceBuyerLevel;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // The public setter sets the flag to true, so the next line must run after it to
                // mark the choice as automatic again.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // For a remote starting URL the flag is fixed to true, so later URL changes never
                // alter credentials on their own.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Hides the base property so that switching from a local server to a remote one can drop
        /// automatically chosen default credentials.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes to base directly so the flag stays false; this keeps the change
                    // automatic and not a caller's choice.
                    base.UseDefaultCredentials = false;
                }
                // The new URL is stored whether or not credentials changed.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hides the base property so that any caller assignment is recorded as explicit and is
        /// then kept across URL changes.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Completion events, one per operation. They are raised only for asynchronous calls, and
        /// only when a handler is attached; with no handler the result is dropped.
        /// </summary>
        public event GetBuyerLevelCompletedEventHandler GetBuyerLevelCompleted;
        
        public event InsertBuyerLevelCompletedEventHandler InsertBuyerLevelCompleted;
        
        public event UpdateBuyerLevelCompletedEventHandler UpdateBuyerLevelCompleted;
        
        public event MoveUpCompletedEventHandler MoveUpCompleted;
        
        public event MoveDownCompletedEventHandler MoveDownCompleted;
        
        public event DeleteBuyerLevelCompletedEventHandler DeleteBuyerLevelCompleted;
        
        /// <summary>
        /// Blocking call. The ErrorMessage value is sent to the service and replaced with the value
        /// it returns. SOAP faults and transport errors come out as exceptions from Invoke, not
        /// through ErrorMessage.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuyerLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public global::System.Data.DataSet GetBuyerLevel(string UserInfoString, ref string ErrorMessage) {
            // The string passed to Invoke must match this method's name, because the base class
            // looks up the method's SOAP attribute by that name; arguments are listed in parameter
            // order.
            object[] results = this.Invoke("GetBuyerLevel", new object[] {
                        UserInfoString,
                        ErrorMessage});
            // The ref parameter's new value is in slot 1, after the return value in slot 0.
            ErrorMessage = ((string)(results[1]));
            return ((global::System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Convenience overload that passes a null userState.
        /// </summary>
        public void GetBuyerLevelAsync(string UserInfoString, string ErrorMessage) {
            this.GetBuyerLevelAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <summary>
        /// Starts the call and returns at once. ErrorMessage is passed by value here; the returned
        /// text arrives later in GetBuyerLevelCompletedEventArgs.ErrorMessage.
        /// </summary>
        public void GetBuyerLevelAsync(string UserInfoString, string ErrorMessage, object userState) {
            // Creates the callback lazily, so the delegate is allocated only once per client
            // instance for this operation.
            if ((this.GetBuyerLevelOperationCompleted == null)) {
                this.GetBuyerLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBuyerLevelOperationCompleted);
            }
            this.InvokeAsync("GetBuyerLevel", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetBuyerLevelOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the base class finishes the call; arg is the base class's
        /// InvokeCompletedEventArgs, which this method casts and rewraps.
        /// </summary>
        private void OnGetBuyerLevelOperationCompleted(object arg) {
            // With no subscriber the outcome, including any error, is dropped silently.
            if ((this.GetBuyerLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBuyerLevelCompleted(this, new GetBuyerLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a level; the bool result comes from slot 0 and the service's error text is copied
        /// back into ErrorMessage from slot 1.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertBuyerLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertBuyerLevel(string UserInfoString, int BuyerLevel, string BuyerLevelName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertBuyerLevel", new object[] {
                        UserInfoString,
                        BuyerLevel,
                        BuyerLevelName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Asynchronous insert with a null userState; the outcome is raised through
        /// InsertBuyerLevelCompleted.
        /// </summary>
        public void InsertBuyerLevelAsync(string UserInfoString, int BuyerLevel, string BuyerLevelName, string Memo, string ErrorMessage) {
            this.InsertBuyerLevelAsync(UserInfoString, BuyerLevel, BuyerLevelName, Memo, ErrorMessage, null);
        }
        
        public void InsertBuyerLevelAsync(string UserInfoString, int BuyerLevel, string BuyerLevelName, string Memo, string ErrorMessage, object userState) {
            if ((this.InsertBuyerLevelOperationCompleted == null)) {
                this.InsertBuyerLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertBuyerLevelOperationCompleted);
            }
            this.InvokeAsync("InsertBuyerLevel", new object[] {
                        UserInfoString,
                        BuyerLevel,
                        BuyerLevelName,
                        Memo,
                        ErrorMessage}, this.InsertBuyerLevelOperationCompleted, userState);
        }
        
        private void OnInsertBuyerLevelOperationCompleted(object arg) {
            if ((this.InsertBuyerLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertBuyerLevelCompleted(this, new InsertBuyerLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Renames or edits the level found by OldBuyerLevelName, setting its name to
        /// BuyerLevelName and its memo to Memo; it follows the same result layout as insert.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBuyerLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBuyerLevel(string UserInfoString, string OldBuyerLevelName, string BuyerLevelName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateBuyerLevel", new object[] {
                        UserInfoString,
                        OldBuyerLevelName,
                        BuyerLevelName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateBuyerLevelAsync(string UserInfoString, string OldBuyerLevelName, string BuyerLevelName, string Memo, string ErrorMessage) {
            this.UpdateBuyerLevelAsync(UserInfoString, OldBuyerLevelName, BuyerLevelName, Memo, ErrorMessage, null);
        }
        
        public void UpdateBuyerLevelAsync(string UserInfoString, string OldBuyerLevelName, string BuyerLevelName, string Memo, string ErrorMessage, object userState) {
            if ((this.UpdateBuyerLevelOperationCompleted == null)) {
                this.UpdateBuyerLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBuyerLevelOperationCompleted);
            }
            this.InvokeAsync("UpdateBuyerLevel", new object[] {
                        UserInfoString,
                        OldBuyerLevelName,
                        BuyerLevelName,
                        Memo,
                        ErrorMessage}, this.UpdateBuyerLevelOperationCompleted, userState);
        }
        
        private void OnUpdateBuyerLevelOperationCompleted(object arg) {
            if ((this.UpdateBuyerLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBuyerLevelCompleted(this, new UpdateBuyerLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the level number to the service's MoveUp operation; the bool outcome is in slot 0
        /// and the error text in slot 1.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveUp", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MoveUp(string UserInfoString, int Level, ref string ErrorMessage) {
            object[] results = this.Invoke("MoveUp", new object[] {
                        UserInfoString,
                        Level,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void MoveUpAsync(string UserInfoString, int Level, string ErrorMessage) {
            this.MoveUpAsync(UserInfoString, Level, ErrorMessage, null);
        }
        
        public void MoveUpAsync(string UserInfoString, int Level, string ErrorMessage, object userState) {
            if ((this.MoveUpOperationCompleted == null)) {
                this.MoveUpOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveUpOperationCompleted);
            }
            this.InvokeAsync("MoveUp", new object[] {
                        UserInfoString,
                        Level,
                        ErrorMessage}, this.MoveUpOperationCompleted, userState);
        }
        
        private void OnMoveUpOperationCompleted(object arg) {
            if ((this.MoveUpCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveUpCompleted(this, new MoveUpCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Mirror of MoveUp against the MoveDown operation, with the same argument order and result
        /// layout.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveDown", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MoveDown(string UserInfoString, int Level, ref string ErrorMessage) {
            object[] results = this.Invoke("MoveDown", new object[] {
                        UserInfoString,
                        Level,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void MoveDownAsync(string UserInfoString, int Level, string ErrorMessage) {
            this.MoveDownAsync(UserInfoString, Level, ErrorMessage, null);
        }
        
        public void MoveDownAsync(string UserInfoString, int Level, string ErrorMessage, object userState) {
            if ((this.MoveDownOperationCompleted == null)) {
                this.MoveDownOperationCompleted = new System.Threading.SendOrPostCallback(this.OnMoveDownOperationCompleted);
            }
            this.InvokeAsync("MoveDown", new object[] {
                        UserInfoString,
                        Level,
                        ErrorMessage}, this.MoveDownOperationCompleted, userState);
        }
        
        private void OnMoveDownOperationCompleted(object arg) {
            if ((this.MoveDownCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.MoveDownCompleted(this, new MoveDownCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Identifies the level to delete by ShortName. The outcome is in slot 0 and the error text
        /// in slot 1.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteBuyerLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=global::System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=global::System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteBuyerLevel(string UserInfoString, string ShortName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteBuyerLevel", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DeleteBuyerLevelAsync(string UserInfoString, string ShortName, string ErrorMessage) {
            this.DeleteBuyerLevelAsync(UserInfoString, ShortName, ErrorMessage, null);
        }
        
        public void DeleteBuyerLevelAsync(string UserInfoString, string ShortName, string ErrorMessage, object userState) {
            if ((this.DeleteBuyerLevelOperationCompleted == null)) {
                this.DeleteBuyerLevelOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteBuyerLevelOperationCompleted);
            }
            this.InvokeAsync("DeleteBuyerLevel", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage}, this.DeleteBuyerLevelOperationCompleted, userState);
        }
        
        private void OnDeleteBuyerLevelOperationCompleted(object arg) {
            if ((this.DeleteBuyerLevelCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteBuyerLevelCompleted(this, new DeleteBuyerLevelCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Forwards to the base class to cancel the pending asynchronous call started with this
        /// userState; the completion event then reports it as cancelled.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Treats a URL as local only when its host is localhost, compared without regard to case,
        /// and its port is 1024 or above.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Null or empty means no endpoint, which counts as not local; this is the state of
            // base.Url during the constructor's first assignment.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // Throws UriFormatException for a non-empty string that is not an absolute URI, so a
            // bad setting fails in the constructor or in the Url setter.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", global::System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    /// <summary>
    /// Completion data for GetBuyerLevelAsync, built by OnGetBuyerLevelOperationCompleted from the
    /// base class's results array.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetBuyerLevelCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetBuyerLevelCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public global::System.Data.DataSet Result {
            get {
                // Reading either property after a failed or cancelled call throws here instead of
                // returning a value.
                this.RaiseExceptionIfNecessary();
                return ((global::System.Data.DataSet)(this.results[0]));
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
