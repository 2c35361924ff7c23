namespace ClassLibraryOperation.Bargainer {
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Web.Services.WebServiceBindingAttribute(Name="ServiceBargainerSoap", Namespace="http://tempuri.org/")]
    public partial class ServiceBargainer : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Completion callback for GetBargainerList. It stays null until the first
        /// GetBargainerListAsync call creates it, and every later asynchronous call on this proxy
        /// reuses that one instance instead of allocating a new delegate per request.
        /// </summary>
        private System.Threading.SendOrPostCallback GetBargainerListOperationCompleted;
        
        /// <summary>
        /// Completion callback for BargainerExist, created on first use by BargainerExistAsync and
        /// then shared by every later BargainerExist request on this instance.
        /// </summary>
        private System.Threading.SendOrPostCallback BargainerExistOperationCompleted;
        
        /// <summary>
        /// Completion callback for OtherBargainerExist. It is kept apart from the BargainerExist
        /// callback so each result reaches its own event even though the two calls have the same
        /// shape.
        /// </summary>
        private System.Threading.SendOrPostCallback OtherBargainerExistOperationCompleted;
        
        /// <summary>
        /// Completion callback for SetVendor, built lazily by the first SetVendorAsync call and
        /// routed to OnSetVendorOperationCompleted.
        /// </summary>
        private System.Threading.SendOrPostCallback SetVendorOperationCompleted;
        
        /// <summary>
        /// Completion callback for SetBuyer, built lazily by the first SetBuyerAsync call.
        /// </summary>
        private System.Threading.SendOrPostCallback SetBuyerOperationCompleted;
        
        /// <summary>
        /// Completion callback for SetDebtMoney, created on the first asynchronous request and
        /// reused after that.
        /// </summary>
        private System.Threading.SendOrPostCallback SetDebtMoneyOperationCompleted;
        
        /// <summary>
        /// Completion callback for SetDebtMerchandise, created on the first asynchronous request
        /// and reused after that.
        /// </summary>
        private System.Threading.SendOrPostCallback SetDebtMerchandiseOperationCompleted;
        
        /// <summary>
        /// Completion callback for SystemAutoInsertBargainer, null until
        /// SystemAutoInsertBargainerAsync first runs.
        /// </summary>
        private System.Threading.SendOrPostCallback SystemAutoInsertBargainerOperationCompleted;
        
        /// <summary>
        /// Completion callback for SystemAutoInsertOtherBargainer, null until its Async method
        /// first runs.
        /// </summary>
        private System.Threading.SendOrPostCallback SystemAutoInsertOtherBargainerOperationCompleted;
        
        /// <summary>
        /// Completion callback for DeleteBargainerInfo, shared by all pending delete requests on
        /// this proxy.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for DeleteOtherBargainerInfo, shared by all pending requests of that
        /// operation.
        /// </summary>
        private System.Threading.SendOrPostCallback DeleteOtherBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for InsertBargainerInfo, which is the operation with the longest
        /// argument list; the first InsertBargainerInfoAsync call creates it.
        /// </summary>
        private System.Threading.SendOrPostCallback InsertBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for UpdateBargainerInfo, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for UpdateBargainerName, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateBargainerNameOperationCompleted;
        
        /// <summary>
        /// Completion callback for BargainerCanBeDeleted, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback BargainerCanBeDeletedOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetNewMemberID, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetNewMemberIDOperationCompleted;
        
        /// <summary>
        /// Completion callback for ActiveBargainer, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback ActiveBargainerOperationCompleted;
        
        /// <summary>
        /// Completion callback for BargainerNameState, whose result is a string rather than a
        /// boolean.
        /// </summary>
        private System.Threading.SendOrPostCallback BargainerNameStateOperationCompleted;
        
        /// <summary>
        /// Completion callback for BargainerState, whose result is a boolean.
        /// </summary>
        private System.Threading.SendOrPostCallback BargainerStateOperationCompleted;
        
        /// <summary>
        /// Completion callback for InitDueMoney, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback InitDueMoneyOperationCompleted;
        
        /// <summary>
        /// Completion callback for InitReceivableMoney, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback InitReceivableMoneyOperationCompleted;
        
        /// <summary>
        /// Completion callback for InitBLMoney, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback InitBLMoneyOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetOtherBargainerList, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetOtherBargainerListOperationCompleted;
        
        /// <summary>
        /// Completion callback for InsertOtherBargainerInfo, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback InsertOtherBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for UpdateOtherBargainerInfo, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateOtherBargainerInfoOperationCompleted;
        
        /// <summary>
        /// Completion callback for UpdateOtherBargainerName, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateOtherBargainerNameOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetCustomTotalMoney, whose result slot holds a decimal.
        /// </summary>
        private System.Threading.SendOrPostCallback GetCustomTotalMoneyOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetCustomLargess, whose result slot holds a DataSet.
        /// </summary>
        private System.Threading.SendOrPostCallback GetCustomLargessOperationCompleted;
        
        /// <summary>
        /// Completion callback for LoadCustomPriceList, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback LoadCustomPriceListOperationCompleted;
        
        /// <summary>
        /// Completion callback for IsValidMID, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback IsValidMIDOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetBuyerNameList, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback GetBuyerNameListOperationCompleted;
        
        /// <summary>
        /// Completion callback for UpdateBargainerInfoPart, created on first use.
        /// </summary>
        private System.Threading.SendOrPostCallback UpdateBargainerInfoPartOperationCompleted;
        
        /// <summary>
        /// Completion callback for GetBargainerBalance, the only operation here that returns two
        /// ref values.
        /// </summary>
        private System.Threading.SendOrPostCallback GetBargainerBalanceOperationCompleted;
        
        /// <summary>
        /// False only while the default-credential setting is the automatic one made by the
        /// constructor for a local endpoint. Any assignment through UseDefaultCredentials sets it
        /// true, and so does a non-local starting address; once it is true, the Url setter never
        /// touches credentials. It starts false by language default before the constructor body
        /// runs.
        /// </summary>
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <summary>
        /// Reads the endpoint address from the project's Settings entry and sets the credential
        /// policy from it. Example: if the stored address is a localhost URL on port 8080,
        /// IsLocalFileSystemWebService returns true, default credentials are switched on, and the
        /// flag is left false, so a later change of Url to another host can undo that.
        /// </summary>
        public ServiceBargainer() {
            // Goes through the hiding Url setter below. Unless base.Url already points at a local
            // endpoint, the setter's credential reset cannot fire and the value is simply stored.
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_Bargainer_ServiceBargainer;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                // This assignment goes through the hiding UseDefaultCredentials setter, which sets
                // the flag true as a side effect. The next statement must run after it to put the
                // flag back to false, marking the choice as automatic. Swapping the two would
                // leave the flag true and turn off the reset in the Url setter.
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                // A remote or empty starting address counts as a settled choice. Default
                // credentials keep the base class value, and no later Url change will alter them.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Hides the base Url so that moving the endpoint can undo the constructor's automatic
        /// credential choice. The member is hidden with new, not overridden, so only code holding a
        /// ServiceBargainer-typed reference reaches this setter; an assignment through a base-class
        /// reference skips the check.
        /// </summary>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                // Credentials are dropped only when all three conditions hold: the current address
                // is local, the credential setting is still automatic, and the new address is not
                // local. Example: moving from a localhost URL on port 5000 to a URL on another
                // host turns default credentials off, while moving between two local ports leaves
                // them on.
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    // Writes base.UseDefaultCredentials directly rather than through this class's
                    // property, so the flag stays false and the setting still counts as automatic.
                    // Moving back to a local address later does not switch credentials on again,
                    // because only the constructor does that.
                    base.UseDefaultCredentials = false;
                }
                // The new address is stored only after the check, because the check has to look at
                // the old base.Url.
                base.Url = value;
            }
        }
        
        /// <summary>
        /// Hides the base property so that any assignment by a caller, true or false, is recorded
        /// as explicit and stops the Url setter from ever changing it again.
        /// </summary>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                // Set after the base assignment. Nothing else in this class clears it; only the
                // constructor's two-step sequence leaves it false.
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <summary>
        /// Raised by OnGetBargainerListOperationCompleted when a GetBargainerListAsync call
        /// finishes, fails or is cancelled. If no handler is attached at that moment, the outcome
        /// is discarded.
        /// </summary>
        public event GetBargainerListCompletedEventHandler GetBargainerListCompleted;
        
        /// <summary>
        /// Raised when a BargainerExistAsync request completes; the error, cancellation flag and
        /// user state all arrive through its arguments.
        /// </summary>
        public event BargainerExistCompletedEventHandler BargainerExistCompleted;
        
        /// <summary>
        /// Raised when an OtherBargainerExistAsync request completes.
        /// </summary>
        public event OtherBargainerExistCompletedEventHandler OtherBargainerExistCompleted;
        
        /// <summary>
        /// Raised when a SetVendorAsync request completes.
        /// </summary>
        public event SetVendorCompletedEventHandler SetVendorCompleted;
        
        /// <summary>
        /// Raised when a SetBuyerAsync request completes.
        /// </summary>
        public event SetBuyerCompletedEventHandler SetBuyerCompleted;
        
        /// <summary>
        /// Raised when a SetDebtMoneyAsync request completes.
        /// </summary>
        public event SetDebtMoneyCompletedEventHandler SetDebtMoneyCompleted;
        
        /// <summary>
        /// Raised when a SetDebtMerchandiseAsync request completes.
        /// </summary>
        public event SetDebtMerchandiseCompletedEventHandler SetDebtMerchandiseCompleted;
        
        /// <summary>
        /// Raised when a SystemAutoInsertBargainerAsync request completes.
        /// </summary>
        public event SystemAutoInsertBargainerCompletedEventHandler SystemAutoInsertBargainerCompleted;
        
        /// <summary>
        /// Raised when a SystemAutoInsertOtherBargainerAsync request completes.
        /// </summary>
        public event SystemAutoInsertOtherBargainerCompletedEventHandler SystemAutoInsertOtherBargainerCompleted;
        
        /// <summary>
        /// Raised when a DeleteBargainerInfoAsync request completes.
        /// </summary>
        public event DeleteBargainerInfoCompletedEventHandler DeleteBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when a DeleteOtherBargainerInfoAsync request completes.
        /// </summary>
        public event DeleteOtherBargainerInfoCompletedEventHandler DeleteOtherBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when an InsertBargainerInfoAsync request completes.
        /// </summary>
        public event InsertBargainerInfoCompletedEventHandler InsertBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when an UpdateBargainerInfoAsync request completes.
        /// </summary>
        public event UpdateBargainerInfoCompletedEventHandler UpdateBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when an UpdateBargainerNameAsync request completes.
        /// </summary>
        public event UpdateBargainerNameCompletedEventHandler UpdateBargainerNameCompleted;
        
        /// <summary>
        /// Raised when a BargainerCanBeDeletedAsync request completes.
        /// </summary>
        public event BargainerCanBeDeletedCompletedEventHandler BargainerCanBeDeletedCompleted;
        
        /// <summary>
        /// Raised when a GetNewMemberIDAsync request completes.
        /// </summary>
        public event GetNewMemberIDCompletedEventHandler GetNewMemberIDCompleted;
        
        /// <summary>
        /// Raised when an ActiveBargainerAsync request completes.
        /// </summary>
        public event ActiveBargainerCompletedEventHandler ActiveBargainerCompleted;
        
        /// <summary>
        /// Raised when a BargainerNameStateAsync request completes.
        /// </summary>
        public event BargainerNameStateCompletedEventHandler BargainerNameStateCompleted;
        
        /// <summary>
        /// Raised when a BargainerStateAsync request completes.
        /// </summary>
        public event BargainerStateCompletedEventHandler BargainerStateCompleted;
        
        /// <summary>
        /// Raised when an InitDueMoneyAsync request completes.
        /// </summary>
        public event InitDueMoneyCompletedEventHandler InitDueMoneyCompleted;
        
        /// <summary>
        /// Raised when an InitReceivableMoneyAsync request completes.
        /// </summary>
        public event InitReceivableMoneyCompletedEventHandler InitReceivableMoneyCompleted;
        
        /// <summary>
        /// Raised when an InitBLMoneyAsync request completes.
        /// </summary>
        public event InitBLMoneyCompletedEventHandler InitBLMoneyCompleted;
        
        /// <summary>
        /// Raised when a GetOtherBargainerListAsync request completes.
        /// </summary>
        public event GetOtherBargainerListCompletedEventHandler GetOtherBargainerListCompleted;
        
        /// <summary>
        /// Raised when an InsertOtherBargainerInfoAsync request completes.
        /// </summary>
        public event InsertOtherBargainerInfoCompletedEventHandler InsertOtherBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when an UpdateOtherBargainerInfoAsync request completes.
        /// </summary>
        public event UpdateOtherBargainerInfoCompletedEventHandler UpdateOtherBargainerInfoCompleted;
        
        /// <summary>
        /// Raised when an UpdateOtherBargainerNameAsync request completes.
        /// </summary>
        public event UpdateOtherBargainerNameCompletedEventHandler UpdateOtherBargainerNameCompleted;
        
        /// <summary>
        /// Raised when a GetCustomTotalMoneyAsync request completes.
        /// </summary>
        public event GetCustomTotalMoneyCompletedEventHandler GetCustomTotalMoneyCompleted;
        
        /// <summary>
        /// Raised when a GetCustomLargessAsync request completes.
        /// </summary>
        public event GetCustomLargessCompletedEventHandler GetCustomLargessCompleted;
        
        /// <summary>
        /// Raised when a LoadCustomPriceListAsync request completes.
        /// </summary>
        public event LoadCustomPriceListCompletedEventHandler LoadCustomPriceListCompleted;
        
        /// <summary>
        /// Raised when an IsValidMIDAsync request completes.
        /// </summary>
        public event IsValidMIDCompletedEventHandler IsValidMIDCompleted;
        
        /// <summary>
        /// Raised when a GetBuyerNameListAsync request completes.
        /// </summary>
        public event GetBuyerNameListCompletedEventHandler GetBuyerNameListCompleted;
        
        /// <summary>
        /// Raised when an UpdateBargainerInfoPartAsync request completes.
        /// </summary>
        public event UpdateBargainerInfoPartCompletedEventHandler UpdateBargainerInfoPartCompleted;
        
        /// <summary>
        /// Raised when a GetBargainerBalanceAsync request completes.
        /// </summary>
        public event GetBargainerBalanceCompletedEventHandler GetBargainerBalanceCompleted;
        
        /// <summary>
        /// Blocking call that sends the six filter strings plus the current ErrorMessage and
        /// returns the server's DataSet. The attribute fixes the SOAP action and a wrapped, literal
        /// body, in which parameter names become XML element names, so renaming a parameter here
        /// changes the request the service receives.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBargainerList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBargainerList(string UserInfoString, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string State, ref string ErrorMessage) {
            // The array must follow this method's parameter order, because the base Invoke matches
            // values to parameters by position. A SOAP fault or transport failure throws here,
            // before ErrorMessage is assigned, so the caller's variable keeps its old value in
            // that case.
            object[] results = this.Invoke("GetBargainerList", new object[] {
                        UserInfoString,
                        IsVendor,
                        IsBuyer,
                        IsDebtMoney,
                        IsDebtMerchandise,
                        State,
                        ErrorMessage});
            // The response array holds the return value in slot 0 and the ref ErrorMessage in slot
            // 1. ErrorMessage is written back before the return, so the caller sees the server's
            // message even when the DataSet is null.
            ErrorMessage = ((string)(results[1]));
            // A null DataSet from the server passes through this cast unchanged.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Starts the same request without blocking and with no user state. ErrorMessage is taken
        /// by value here, so the caller's variable is never updated; any message the server returns
        /// comes only through GetBargainerListCompleted.
        /// </summary>
        public void GetBargainerListAsync(string UserInfoString, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string State, string ErrorMessage) {
            this.GetBargainerListAsync(UserInfoString, IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, State, ErrorMessage, null);
        }
        
        /// <summary>
        /// userState travels with the call into the completion arguments, and it is the key
        /// CancelAsync uses to find this pending request.
        /// </summary>
        public void GetBargainerListAsync(string UserInfoString, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string State, string ErrorMessage, object userState) {
            // Creates the completion delegate once per proxy instance. Later calls reuse it, so
            // all outstanding GetBargainerList requests report through the same handler and can be
            // told apart only by their userState.
            if ((this.GetBargainerListOperationCompleted == null)) {
                this.GetBargainerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBargainerListOperationCompleted);
            }
            // Returns at once. The base class later calls the callback through the synchronization
            // context captured when the call began, so in a UI application the event is raised on
            // the UI thread.
            this.InvokeAsync("GetBargainerList", new object[] {
                        UserInfoString,
                        IsVendor,
                        IsBuyer,
                        IsDebtMoney,
                        IsDebtMerchandise,
                        State,
                        ErrorMessage}, this.GetBargainerListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the base class's completion arguments as a plain object and rewraps their
        /// results, error, cancellation flag and user state into GetBargainerListCompletedEventArgs
        /// before raising the event. With no subscriber, the results, including any error, are
        /// dropped without notice.
        /// </summary>
        private void OnGetBargainerListOperationCompleted(object arg) {
            if ((this.GetBargainerListCompleted != null)) {
                // The cast is safe because InvokeAsync always hands an InvokeCompletedEventArgs to
                // the callback registered above.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBargainerListCompleted(this, new GetBargainerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Blocking check that sends the user info string and a bargainer name and gets a boolean
        /// answer in slot 0. ErrorMessage makes the same round trip as in the other calls: its
        /// current value is sent, then replaced with the server's.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BargainerExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BargainerExist(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("BargainerExist", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Assigned before the return statement, so a caller that tests only the boolean still
            // has the server's message available afterwards.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void BargainerExistAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.BargainerExistAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// Same three-argument shape as the blocking call, minus the ref; userState is optional
        /// through the shorter overload, which passes null.
        /// </summary>
        public void BargainerExistAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.BargainerExistOperationCompleted == null)) {
                this.BargainerExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBargainerExistOperationCompleted);
            }
            this.InvokeAsync("BargainerExist", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.BargainerExistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Turns the raw completion object into BargainerExistCompletedEventArgs; the boolean
        /// answer stays inside the results array until the event arguments unpack it.
        /// </summary>
        private void OnBargainerExistOperationCompleted(object arg) {
            if ((this.BargainerExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BargainerExistCompleted(this, new BargainerExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same argument shape as BargainerExist but addressed to the OtherBargainerExist action,
        /// so on the wire the two differ only by the action and the wrapper element name.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/OtherBargainerExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool OtherBargainerExist(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("OtherBargainerExist", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Slot 1 carries the echoed ErrorMessage and slot 0 the boolean, the same layout as
            // BargainerExist.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void OtherBargainerExistAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.OtherBargainerExistAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// Uses its own callback field rather than the one for BargainerExist, so completions of
        /// the two operations never reach each other's events.
        /// </summary>
        public void OtherBargainerExistAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.OtherBargainerExistOperationCompleted == null)) {
                this.OtherBargainerExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnOtherBargainerExistOperationCompleted);
            }
            this.InvokeAsync("OtherBargainerExist", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.OtherBargainerExistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises OtherBargainerExistCompleted only when someone has subscribed; otherwise the
        /// completion is ignored.
        /// </summary>
        private void OnOtherBargainerExistOperationCompleted(object arg) {
            if ((this.OtherBargainerExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.OtherBargainerExistCompleted(this, new OtherBargainerExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a bargainer name to the SetVendor action and returns the server's boolean.
        /// SetVendor, SetBuyer, SetDebtMoney and SetDebtMerchandise have identical signatures, so
        /// only the action string chooses which one runs on the server.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetVendor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetVendor(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            // The action name passed to Invoke must match this method's name, because the base
            // class finds the SOAP settings for the call through that name.
            object[] results = this.Invoke("SetVendor", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetVendorAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.SetVendorAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// Queues the request and returns at once; the boolean and ErrorMessage arrive later
        /// through SetVendorCompleted.
        /// </summary>
        public void SetVendorAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.SetVendorOperationCompleted == null)) {
                this.SetVendorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetVendorOperationCompleted);
            }
            this.InvokeAsync("SetVendor", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.SetVendorOperationCompleted, userState);
        }
        
        /// <summary>
        /// Packages the completion for SetVendorCompleted subscribers; with none attached, the
        /// server's result is lost.
        /// </summary>
        private void OnSetVendorOperationCompleted(object arg) {
            if ((this.SetVendorCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetVendorCompleted(this, new SetVendorCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape as SetVendor, addressed to the SetBuyer action; the boolean result comes from
        /// slot 0.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetBuyer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetBuyer(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("SetBuyer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // ErrorMessage is replaced by the server's value even when the call returns false.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetBuyerAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.SetBuyerAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// Registers or reuses the SetBuyer callback, then starts the request with the caller's
        /// userState.
        /// </summary>
        public void SetBuyerAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.SetBuyerOperationCompleted == null)) {
                this.SetBuyerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetBuyerOperationCompleted);
            }
            this.InvokeAsync("SetBuyer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.SetBuyerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers SetBuyer results to subscribers of SetBuyerCompleted.
        /// </summary>
        private void OnSetBuyerOperationCompleted(object arg) {
            if ((this.SetBuyerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetBuyerCompleted(this, new SetBuyerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape again, addressed to the SetDebtMoney action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetDebtMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetDebtMoney(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("SetDebtMoney", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Unpacking follows the fixed layout: return value first, ref ErrorMessage second.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetDebtMoneyAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.SetDebtMoneyAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for SetDebtMoney; its callback field is filled on the first call
        /// only.
        /// </summary>
        public void SetDebtMoneyAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.SetDebtMoneyOperationCompleted == null)) {
                this.SetDebtMoneyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDebtMoneyOperationCompleted);
            }
            this.InvokeAsync("SetDebtMoney", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.SetDebtMoneyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers SetDebtMoney results to subscribers of SetDebtMoneyCompleted.
        /// </summary>
        private void OnSetDebtMoneyOperationCompleted(object arg) {
            if ((this.SetDebtMoneyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDebtMoneyCompleted(this, new SetDebtMoneyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same shape, addressed to the SetDebtMerchandise action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SetDebtMerchandise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SetDebtMerchandise(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("SetDebtMerchandise", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Writes the server's ErrorMessage back into the caller's ref variable.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SetDebtMerchandiseAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.SetDebtMerchandiseAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for SetDebtMerchandise, reporting through
        /// SetDebtMerchandiseCompleted.
        /// </summary>
        public void SetDebtMerchandiseAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.SetDebtMerchandiseOperationCompleted == null)) {
                this.SetDebtMerchandiseOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSetDebtMerchandiseOperationCompleted);
            }
            this.InvokeAsync("SetDebtMerchandise", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.SetDebtMerchandiseOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers SetDebtMerchandise results to subscribers of SetDebtMerchandiseCompleted.
        /// </summary>
        private void OnSetDebtMerchandiseOperationCompleted(object arg) {
            if ((this.SetDebtMerchandiseCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SetDebtMerchandiseCompleted(this, new SetDebtMerchandiseCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a bargainer name with four flag strings, in the same order as the filters of
        /// GetBargainerList. The flags are plain strings, so their accepted values are decided by
        /// the server, not checked here.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SystemAutoInsertBargainer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SystemAutoInsertBargainer(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, ref string ErrorMessage) {
            // Seven values, with ErrorMessage last at index 6. The response still has it in slot
            // 1, because the response array holds only the return value and the ref parameters.
            object[] results = this.Invoke("SystemAutoInsertBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDebtMoney,
                        IsDebtMerchandise,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SystemAutoInsertBargainerAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string ErrorMessage) {
            this.SystemAutoInsertBargainerAsync(UserInfoString, BargainerName, IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, ErrorMessage, null);
        }
        
        /// <summary>
        /// Passes the seven values plus the shared SystemAutoInsertBargainer callback; the caller's
        /// ErrorMessage is sent but never updated on this path.
        /// </summary>
        public void SystemAutoInsertBargainerAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string ErrorMessage, object userState) {
            if ((this.SystemAutoInsertBargainerOperationCompleted == null)) {
                this.SystemAutoInsertBargainerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSystemAutoInsertBargainerOperationCompleted);
            }
            this.InvokeAsync("SystemAutoInsertBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDebtMoney,
                        IsDebtMerchandise,
                        ErrorMessage}, this.SystemAutoInsertBargainerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers SystemAutoInsertBargainer results to subscribers of
        /// SystemAutoInsertBargainerCompleted.
        /// </summary>
        private void OnSystemAutoInsertBargainerOperationCompleted(object arg) {
            if ((this.SystemAutoInsertBargainerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SystemAutoInsertBargainerCompleted(this, new SystemAutoInsertBargainerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Lighter form of the auto-insert for the other-bargainer operation: only the user info
        /// and name are sent, with no flags.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SystemAutoInsertOtherBargainer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SystemAutoInsertOtherBargainer(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("SystemAutoInsertOtherBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Same response layout: slot 1 is ErrorMessage, slot 0 the boolean.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void SystemAutoInsertOtherBargainerAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.SystemAutoInsertOtherBargainerAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for SystemAutoInsertOtherBargainer.
        /// </summary>
        public void SystemAutoInsertOtherBargainerAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.SystemAutoInsertOtherBargainerOperationCompleted == null)) {
                this.SystemAutoInsertOtherBargainerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSystemAutoInsertOtherBargainerOperationCompleted);
            }
            this.InvokeAsync("SystemAutoInsertOtherBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.SystemAutoInsertOtherBargainerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers SystemAutoInsertOtherBargainer results to its event's subscribers.
        /// </summary>
        private void OnSystemAutoInsertOtherBargainerOperationCompleted(object arg) {
            if ((this.SystemAutoInsertOtherBargainerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SystemAutoInsertOtherBargainerCompleted(this, new SystemAutoInsertOtherBargainerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a bargainer name to the DeleteBargainerInfo action and returns the server's
        /// boolean. No check is made here first; BargainerCanBeDeleted is a separate call that a
        /// caller can make beforehand.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteBargainerInfo(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // On a thrown exception this assignment never runs, so ErrorMessage keeps whatever the
            // caller passed in.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DeleteBargainerInfoAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.DeleteBargainerInfoAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous delete; several deletes may be in flight at once, told apart only by
        /// userState in the completion arguments.
        /// </summary>
        public void DeleteBargainerInfoAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.DeleteBargainerInfoOperationCompleted == null)) {
                this.DeleteBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteBargainerInfoOperationCompleted);
            }
            this.InvokeAsync("DeleteBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.DeleteBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers DeleteBargainerInfo results to subscribers of DeleteBargainerInfoCompleted.
        /// </summary>
        private void OnDeleteBargainerInfoOperationCompleted(object arg) {
            if ((this.DeleteBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteBargainerInfoCompleted(this, new DeleteBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The delete operation for the other-bargainer records, with the same arguments as
        /// DeleteBargainerInfo.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteOtherBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteOtherBargainerInfo(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Standard unpacking of the echoed ErrorMessage and the boolean result.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void DeleteOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.DeleteOtherBargainerInfoAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for DeleteOtherBargainerInfo.
        /// </summary>
        public void DeleteOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.DeleteOtherBargainerInfoOperationCompleted == null)) {
                this.DeleteOtherBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeleteOtherBargainerInfoOperationCompleted);
            }
            this.InvokeAsync("DeleteOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.DeleteOtherBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers DeleteOtherBargainerInfo results to their event's subscribers.
        /// </summary>
        private void OnDeleteOtherBargainerInfoOperationCompleted(object arg) {
            if ((this.DeleteOtherBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeleteOtherBargainerInfoCompleted(this, new DeleteOtherBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a full bargainer record of twenty-five values plus ErrorMessage. JoinDate and
        /// Birthday are non-nullable DateTime values, so a date is always sent even when the caller
        /// has none, and every other field travels as a string, where a null element may be left
        /// out of the request.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertBargainerInfo(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage) {
            // Twenty-six values in exact signature order, with ErrorMessage at index 25. Inserting
            // a field anywhere but at the matching place in the signature would shift every later
            // value onto the wrong parameter.
            object[] results = this.Invoke("InsertBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDueMoney,
                        IsDueMerchandise,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        Memo,
                        ErrorMessage});
            // Although twenty-six values were sent, only one is a ref parameter, so the response
            // array still has just two slots.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Shorter overload that adds a null userState and forwards all twenty-six values
        /// unchanged.
        /// </summary>
        public void InsertBargainerInfoAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, string ErrorMessage) {
            this.InsertBargainerInfoAsync(UserInfoString, BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous insert, with the same field list as the blocking call followed by
        /// userState.
        /// </summary>
        public void InsertBargainerInfoAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, string ErrorMessage, object userState) {
            if ((this.InsertBargainerInfoOperationCompleted == null)) {
                this.InsertBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertBargainerInfoOperationCompleted);
            }
            // This list must stay in step with the one in InsertBargainerInfo and with the method
            // signature.
            this.InvokeAsync("InsertBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDueMoney,
                        IsDueMerchandise,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        Memo,
                        ErrorMessage}, this.InsertBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers InsertBargainerInfo results to subscribers of InsertBargainerInfoCompleted.
        /// </summary>
        private void OnInsertBargainerInfoOperationCompleted(object arg) {
            if ((this.InsertBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertBargainerInfoCompleted(this, new InsertBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same field list and order as InsertBargainerInfo, addressed to the UpdateBargainerInfo
        /// action; a change to one field list usually needs the same change in the other.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBargainerInfo(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage) {
            // Twenty-six values, with ErrorMessage last, matched to parameters by position as in
            // the insert.
            object[] results = this.Invoke("UpdateBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDueMoney,
                        IsDueMerchandise,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        Memo,
                        ErrorMessage});
            // The echoed ErrorMessage sits in slot 1, because ErrorMessage is the only ref
            // parameter.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateBargainerInfoAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, string ErrorMessage) {
            this.UpdateBargainerInfoAsync(UserInfoString, BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous update, forwarding the full record with the cached UpdateBargainerInfo
        /// callback.
        /// </summary>
        public void UpdateBargainerInfoAsync(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, string ErrorMessage, object userState) {
            if ((this.UpdateBargainerInfoOperationCompleted == null)) {
                this.UpdateBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBargainerInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        IsVendor,
                        IsBuyer,
                        IsDueMoney,
                        IsDueMerchandise,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        Memo,
                        ErrorMessage}, this.UpdateBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers UpdateBargainerInfo results to subscribers of UpdateBargainerInfoCompleted.
        /// </summary>
        private void OnUpdateBargainerInfoOperationCompleted(object arg) {
            if ((this.UpdateBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBargainerInfoCompleted(this, new UpdateBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the current name first and the replacement second; swapping the two arguments
        /// would ask for the opposite rename.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBargainerName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBargainerName(string UserInfoString, string OperatingBargainerName, string NewBargainerName, ref string ErrorMessage) {
            // Four values: user info, old name, new name, then ErrorMessage.
            object[] results = this.Invoke("UpdateBargainerName", new object[] {
                        UserInfoString,
                        OperatingBargainerName,
                        NewBargainerName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateBargainerNameAsync(string UserInfoString, string OperatingBargainerName, string NewBargainerName, string ErrorMessage) {
            this.UpdateBargainerNameAsync(UserInfoString, OperatingBargainerName, NewBargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous rename; its result arrives through UpdateBargainerNameCompleted.
        /// </summary>
        public void UpdateBargainerNameAsync(string UserInfoString, string OperatingBargainerName, string NewBargainerName, string ErrorMessage, object userState) {
            if ((this.UpdateBargainerNameOperationCompleted == null)) {
                this.UpdateBargainerNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBargainerNameOperationCompleted);
            }
            this.InvokeAsync("UpdateBargainerName", new object[] {
                        UserInfoString,
                        OperatingBargainerName,
                        NewBargainerName,
                        ErrorMessage}, this.UpdateBargainerNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers UpdateBargainerName results to subscribers of UpdateBargainerNameCompleted.
        /// </summary>
        private void OnUpdateBargainerNameOperationCompleted(object arg) {
            if ((this.UpdateBargainerNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBargainerNameCompleted(this, new UpdateBargainerNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Asks the server whether a bargainer can be deleted and returns its boolean; nothing is
        /// deleted by this call.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BargainerCanBeDeleted", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BargainerCanBeDeleted(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("BargainerCanBeDeleted", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // The server's explanation, if any, comes back in ErrorMessage even when the answer is
            // true.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void BargainerCanBeDeletedAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.BargainerCanBeDeletedAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous deletion check.
        /// </summary>
        public void BargainerCanBeDeletedAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.BargainerCanBeDeletedOperationCompleted == null)) {
                this.BargainerCanBeDeletedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBargainerCanBeDeletedOperationCompleted);
            }
            this.InvokeAsync("BargainerCanBeDeleted", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.BargainerCanBeDeletedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers BargainerCanBeDeleted results to subscribers of BargainerCanBeDeletedCompleted.
        /// </summary>
        private void OnBargainerCanBeDeletedOperationCompleted(object arg) {
            if ((this.BargainerCanBeDeletedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BargainerCanBeDeletedCompleted(this, new BargainerCanBeDeletedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends only the user info and ErrorMessage and returns a string from the server; a null
        /// in slot 0 comes through as null.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewMemberID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewMemberID(string UserInfoString, ref string ErrorMessage) {
            // A two-element request array: user info first, ErrorMessage second.
            object[] results = this.Invoke("GetNewMemberID", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void GetNewMemberIDAsync(string UserInfoString, string ErrorMessage) {
            this.GetNewMemberIDAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for GetNewMemberID, the only operation here whose request carries
        /// no name or filter.
        /// </summary>
        public void GetNewMemberIDAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetNewMemberIDOperationCompleted == null)) {
                this.GetNewMemberIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetNewMemberIDOperationCompleted);
            }
            this.InvokeAsync("GetNewMemberID", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetNewMemberIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetNewMemberID results to subscribers of GetNewMemberIDCompleted.
        /// </summary>
        private void OnGetNewMemberIDOperationCompleted(object arg) {
            if ((this.GetNewMemberIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetNewMemberIDCompleted(this, new GetNewMemberIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a bargainer name to the ActiveBargainer action and returns the server's boolean.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActiveBargainer", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActiveBargainer(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("ActiveBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Standard two-slot unpacking.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void ActiveBargainerAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.ActiveBargainerAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for ActiveBargainer.
        /// </summary>
        public void ActiveBargainerAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.ActiveBargainerOperationCompleted == null)) {
                this.ActiveBargainerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActiveBargainerOperationCompleted);
            }
            this.InvokeAsync("ActiveBargainer", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.ActiveBargainerOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers ActiveBargainer results to subscribers of ActiveBargainerCompleted.
        /// </summary>
        private void OnActiveBargainerOperationCompleted(object arg) {
            if ((this.ActiveBargainerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActiveBargainerCompleted(this, new ActiveBargainerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a string rather than a boolean, unlike BargainerState, which takes the same
        /// arguments; callers must not mix up the two return types.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BargainerNameState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string BargainerNameState(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("BargainerNameState", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // The string result is taken from slot 0 after ErrorMessage has been restored from
            // slot 1.
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        public void BargainerNameStateAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.BargainerNameStateAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for BargainerNameState.
        /// </summary>
        public void BargainerNameStateAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.BargainerNameStateOperationCompleted == null)) {
                this.BargainerNameStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBargainerNameStateOperationCompleted);
            }
            this.InvokeAsync("BargainerNameState", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.BargainerNameStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers BargainerNameState results to subscribers of BargainerNameStateCompleted.
        /// </summary>
        private void OnBargainerNameStateOperationCompleted(object arg) {
            if ((this.BargainerNameStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BargainerNameStateCompleted(this, new BargainerNameStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same arguments as BargainerNameState but returns a boolean from a different action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BargainerState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BargainerState(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("BargainerState", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Standard two-slot unpacking.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void BargainerStateAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.BargainerStateAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for BargainerState.
        /// </summary>
        public void BargainerStateAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.BargainerStateOperationCompleted == null)) {
                this.BargainerStateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBargainerStateOperationCompleted);
            }
            this.InvokeAsync("BargainerState", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.BargainerStateOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers BargainerState results to subscribers of BargainerStateCompleted.
        /// </summary>
        private void OnBargainerStateOperationCompleted(object arg) {
            if ((this.BargainerStateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BargainerStateCompleted(this, new BargainerStateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a vendor name and a decimal amount; the parameter name VendorName becomes the
        /// request's element name, so it differs on the wire from the BuyerName and
        /// MoneyBargainerName used by the two related calls below.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InitDueMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InitDueMoney(string UserInfoString, string VendorName, decimal InitMoney, ref string ErrorMessage) {
            // The decimal is boxed into the array and serialized as an XML decimal; no rounding or
            // range check happens on this side.
            object[] results = this.Invoke("InitDueMoney", new object[] {
                        UserInfoString,
                        VendorName,
                        InitMoney,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InitDueMoneyAsync(string UserInfoString, string VendorName, decimal InitMoney, string ErrorMessage) {
            this.InitDueMoneyAsync(UserInfoString, VendorName, InitMoney, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for InitDueMoney.
        /// </summary>
        public void InitDueMoneyAsync(string UserInfoString, string VendorName, decimal InitMoney, string ErrorMessage, object userState) {
            if ((this.InitDueMoneyOperationCompleted == null)) {
                this.InitDueMoneyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitDueMoneyOperationCompleted);
            }
            this.InvokeAsync("InitDueMoney", new object[] {
                        UserInfoString,
                        VendorName,
                        InitMoney,
                        ErrorMessage}, this.InitDueMoneyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers InitDueMoney results to subscribers of InitDueMoneyCompleted.
        /// </summary>
        private void OnInitDueMoneyOperationCompleted(object arg) {
            if ((this.InitDueMoneyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitDueMoneyCompleted(this, new InitDueMoneyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The same pattern as InitDueMoney, addressed to InitReceivableMoney and keyed by a buyer
        /// name.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InitReceivableMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InitReceivableMoney(string UserInfoString, string BuyerName, decimal InitMoney, ref string ErrorMessage) {
            // Four values in order: user info, buyer name, amount, ErrorMessage.
            object[] results = this.Invoke("InitReceivableMoney", new object[] {
                        UserInfoString,
                        BuyerName,
                        InitMoney,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InitReceivableMoneyAsync(string UserInfoString, string BuyerName, decimal InitMoney, string ErrorMessage) {
            this.InitReceivableMoneyAsync(UserInfoString, BuyerName, InitMoney, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for InitReceivableMoney.
        /// </summary>
        public void InitReceivableMoneyAsync(string UserInfoString, string BuyerName, decimal InitMoney, string ErrorMessage, object userState) {
            if ((this.InitReceivableMoneyOperationCompleted == null)) {
                this.InitReceivableMoneyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitReceivableMoneyOperationCompleted);
            }
            this.InvokeAsync("InitReceivableMoney", new object[] {
                        UserInfoString,
                        BuyerName,
                        InitMoney,
                        ErrorMessage}, this.InitReceivableMoneyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers InitReceivableMoney results to subscribers of InitReceivableMoneyCompleted.
        /// </summary>
        private void OnInitReceivableMoneyOperationCompleted(object arg) {
            if ((this.InitReceivableMoneyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitReceivableMoneyCompleted(this, new InitReceivableMoneyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The third amount-setting call, keyed by MoneyBargainerName and addressed to the
        /// InitBLMoney action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InitBLMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InitBLMoney(string UserInfoString, string MoneyBargainerName, decimal InitMoney, ref string ErrorMessage) {
            object[] results = this.Invoke("InitBLMoney", new object[] {
                        UserInfoString,
                        MoneyBargainerName,
                        InitMoney,
                        ErrorMessage});
            // Standard two-slot unpacking.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InitBLMoneyAsync(string UserInfoString, string MoneyBargainerName, decimal InitMoney, string ErrorMessage) {
            this.InitBLMoneyAsync(UserInfoString, MoneyBargainerName, InitMoney, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for InitBLMoney.
        /// </summary>
        public void InitBLMoneyAsync(string UserInfoString, string MoneyBargainerName, decimal InitMoney, string ErrorMessage, object userState) {
            if ((this.InitBLMoneyOperationCompleted == null)) {
                this.InitBLMoneyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInitBLMoneyOperationCompleted);
            }
            this.InvokeAsync("InitBLMoney", new object[] {
                        UserInfoString,
                        MoneyBargainerName,
                        InitMoney,
                        ErrorMessage}, this.InitBLMoneyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers InitBLMoney results to subscribers of InitBLMoneyCompleted.
        /// </summary>
        private void OnInitBLMoneyOperationCompleted(object arg) {
            if ((this.InitBLMoneyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InitBLMoneyCompleted(this, new InitBLMoneyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a DataSet for the other-bargainer records with no filter arguments, unlike
        /// GetBargainerList, which sends five filter strings.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetOtherBargainerList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetOtherBargainerList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetOtherBargainerList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            // The ErrorMessage echo in slot 1; slot 0 may hold a null DataSet.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetOtherBargainerListAsync(string UserInfoString, string ErrorMessage) {
            this.GetOtherBargainerListAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for GetOtherBargainerList.
        /// </summary>
        public void GetOtherBargainerListAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetOtherBargainerListOperationCompleted == null)) {
                this.GetOtherBargainerListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetOtherBargainerListOperationCompleted);
            }
            this.InvokeAsync("GetOtherBargainerList", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetOtherBargainerListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetOtherBargainerList results to subscribers of GetOtherBargainerListCompleted.
        /// </summary>
        private void OnGetOtherBargainerListOperationCompleted(object arg) {
            if ((this.GetOtherBargainerListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetOtherBargainerListCompleted(this, new GetOtherBargainerListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends sixteen values for an other-bargainer record. Their order (Leader, Bank,
        /// AccountID, TaxID, then the contact fields, with AidCode last) differs from
        /// InsertBargainerInfo, so the two field lists cannot be copied into each other unchanged.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertOtherBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertOtherBargainerInfo(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage) {
            // ErrorMessage is at index 15, the last position, matching the signature.
            object[] results = this.Invoke("InsertOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Email,
                        MSN,
                        QQ,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        AidCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void InsertOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, string ErrorMessage) {
            this.InsertOtherBargainerInfoAsync(UserInfoString, BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous insert for other-bargainer records.
        /// </summary>
        public void InsertOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, string ErrorMessage, object userState) {
            if ((this.InsertOtherBargainerInfoOperationCompleted == null)) {
                this.InsertOtherBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertOtherBargainerInfoOperationCompleted);
            }
            this.InvokeAsync("InsertOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Email,
                        MSN,
                        QQ,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        AidCode,
                        ErrorMessage}, this.InsertOtherBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers InsertOtherBargainerInfo results to subscribers of
        /// InsertOtherBargainerInfoCompleted.
        /// </summary>
        private void OnInsertOtherBargainerInfoOperationCompleted(object arg) {
            if ((this.InsertOtherBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertOtherBargainerInfoCompleted(this, new InsertOtherBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same field list and order as InsertOtherBargainerInfo, addressed to the
        /// UpdateOtherBargainerInfo action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOtherBargainerInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateOtherBargainerInfo(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage) {
            // Sixteen values matched to parameters by position.
            object[] results = this.Invoke("UpdateOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Email,
                        MSN,
                        QQ,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        AidCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, string ErrorMessage) {
            this.UpdateOtherBargainerInfoAsync(UserInfoString, BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous update for other-bargainer records.
        /// </summary>
        public void UpdateOtherBargainerInfoAsync(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, string ErrorMessage, object userState) {
            if ((this.UpdateOtherBargainerInfoOperationCompleted == null)) {
                this.UpdateOtherBargainerInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOtherBargainerInfoOperationCompleted);
            }
            this.InvokeAsync("UpdateOtherBargainerInfo", new object[] {
                        UserInfoString,
                        BargainerName,
                        Leader,
                        Bank,
                        AccountID,
                        TaxID,
                        Email,
                        MSN,
                        QQ,
                        Phone,
                        Fax,
                        Address,
                        PostCode,
                        HTTP,
                        AidCode,
                        ErrorMessage}, this.UpdateOtherBargainerInfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers UpdateOtherBargainerInfo results to subscribers of
        /// UpdateOtherBargainerInfoCompleted.
        /// </summary>
        private void OnUpdateOtherBargainerInfoOperationCompleted(object arg) {
            if ((this.UpdateOtherBargainerInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOtherBargainerInfoCompleted(this, new UpdateOtherBargainerInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Rename for other-bargainer records; as in UpdateBargainerName, the current name comes
        /// before the new one.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateOtherBargainerName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateOtherBargainerName(string UserInfoString, string OperatingBargainerName, string NewBargainerName, ref string ErrorMessage) {
            // Four values: user info, old name, new name, ErrorMessage.
            object[] results = this.Invoke("UpdateOtherBargainerName", new object[] {
                        UserInfoString,
                        OperatingBargainerName,
                        NewBargainerName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateOtherBargainerNameAsync(string UserInfoString, string OperatingBargainerName, string NewBargainerName, string ErrorMessage) {
            this.UpdateOtherBargainerNameAsync(UserInfoString, OperatingBargainerName, NewBargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous rename for other-bargainer records.
        /// </summary>
        public void UpdateOtherBargainerNameAsync(string UserInfoString, string OperatingBargainerName, string NewBargainerName, string ErrorMessage, object userState) {
            if ((this.UpdateOtherBargainerNameOperationCompleted == null)) {
                this.UpdateOtherBargainerNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateOtherBargainerNameOperationCompleted);
            }
            this.InvokeAsync("UpdateOtherBargainerName", new object[] {
                        UserInfoString,
                        OperatingBargainerName,
                        NewBargainerName,
                        ErrorMessage}, this.UpdateOtherBargainerNameOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers UpdateOtherBargainerName results to subscribers of
        /// UpdateOtherBargainerNameCompleted.
        /// </summary>
        private void OnUpdateOtherBargainerNameOperationCompleted(object arg) {
            if ((this.UpdateOtherBargainerNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateOtherBargainerNameCompleted(this, new UpdateOtherBargainerNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a customer name and two DateTime bounds and returns a decimal total. The bounds go
        /// out as given; how the server treats their ends is not decided here.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomTotalMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public decimal GetCustomTotalMoney(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // Five values: user info, customer name, DateFrom, DateTo, ErrorMessage.
            object[] results = this.Invoke("GetCustomTotalMoney", new object[] {
                        UserInfoString,
                        CustomName,
                        DateFrom,
                        DateTo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            // Slot 0 holds the decimal total, unboxed here.
            return ((decimal)(results[0]));
        }
        
        public void GetCustomTotalMoneyAsync(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage) {
            this.GetCustomTotalMoneyAsync(UserInfoString, CustomName, DateFrom, DateTo, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for GetCustomTotalMoney.
        /// </summary>
        public void GetCustomTotalMoneyAsync(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage, object userState) {
            if ((this.GetCustomTotalMoneyOperationCompleted == null)) {
                this.GetCustomTotalMoneyOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomTotalMoneyOperationCompleted);
            }
            this.InvokeAsync("GetCustomTotalMoney", new object[] {
                        UserInfoString,
                        CustomName,
                        DateFrom,
                        DateTo,
                        ErrorMessage}, this.GetCustomTotalMoneyOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetCustomTotalMoney results to subscribers of GetCustomTotalMoneyCompleted.
        /// </summary>
        private void OnGetCustomTotalMoneyOperationCompleted(object arg) {
            if ((this.GetCustomTotalMoneyCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomTotalMoneyCompleted(this, new GetCustomTotalMoneyCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same arguments as GetCustomTotalMoney, but returns a DataSet from the GetCustomLargess
        /// action.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCustomLargess", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCustomLargess(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            object[] results = this.Invoke("GetCustomLargess", new object[] {
                        UserInfoString,
                        CustomName,
                        DateFrom,
                        DateTo,
                        ErrorMessage});
            // Standard unpacking; a null DataSet passes through.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetCustomLargessAsync(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage) {
            this.GetCustomLargessAsync(UserInfoString, CustomName, DateFrom, DateTo, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for GetCustomLargess.
        /// </summary>
        public void GetCustomLargessAsync(string UserInfoString, string CustomName, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage, object userState) {
            if ((this.GetCustomLargessOperationCompleted == null)) {
                this.GetCustomLargessOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCustomLargessOperationCompleted);
            }
            this.InvokeAsync("GetCustomLargess", new object[] {
                        UserInfoString,
                        CustomName,
                        DateFrom,
                        DateTo,
                        ErrorMessage}, this.GetCustomLargessOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetCustomLargess results to subscribers of GetCustomLargessCompleted.
        /// </summary>
        private void OnGetCustomLargessOperationCompleted(object arg) {
            if ((this.GetCustomLargessCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCustomLargessCompleted(this, new GetCustomLargessCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Adds a merchandiseID between the customer name and the dates. Its lower-case first
        /// letter is also the XML element name, so changing it to match the other parameters would
        /// change the request.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LoadCustomPriceList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet LoadCustomPriceList(string UserInfoString, string CustomName, string merchandiseID, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // Six values in signature order, with ErrorMessage at index 5.
            object[] results = this.Invoke("LoadCustomPriceList", new object[] {
                        UserInfoString,
                        CustomName,
                        merchandiseID,
                        DateFrom,
                        DateTo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void LoadCustomPriceListAsync(string UserInfoString, string CustomName, string merchandiseID, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage) {
            this.LoadCustomPriceListAsync(UserInfoString, CustomName, merchandiseID, DateFrom, DateTo, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for LoadCustomPriceList.
        /// </summary>
        public void LoadCustomPriceListAsync(string UserInfoString, string CustomName, string merchandiseID, System.DateTime DateFrom, System.DateTime DateTo, string ErrorMessage, object userState) {
            if ((this.LoadCustomPriceListOperationCompleted == null)) {
                this.LoadCustomPriceListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnLoadCustomPriceListOperationCompleted);
            }
            this.InvokeAsync("LoadCustomPriceList", new object[] {
                        UserInfoString,
                        CustomName,
                        merchandiseID,
                        DateFrom,
                        DateTo,
                        ErrorMessage}, this.LoadCustomPriceListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers LoadCustomPriceList results to subscribers of LoadCustomPriceListCompleted.
        /// </summary>
        private void OnLoadCustomPriceListOperationCompleted(object arg) {
            if ((this.LoadCustomPriceListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.LoadCustomPriceListCompleted(this, new LoadCustomPriceListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a bargainer name to the IsValidMID action and returns the server's boolean.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsValidMID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsValidMID(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            object[] results = this.Invoke("IsValidMID", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage});
            // Standard two-slot unpacking.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void IsValidMIDAsync(string UserInfoString, string BargainerName, string ErrorMessage) {
            this.IsValidMIDAsync(UserInfoString, BargainerName, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for IsValidMID.
        /// </summary>
        public void IsValidMIDAsync(string UserInfoString, string BargainerName, string ErrorMessage, object userState) {
            if ((this.IsValidMIDOperationCompleted == null)) {
                this.IsValidMIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIsValidMIDOperationCompleted);
            }
            this.InvokeAsync("IsValidMID", new object[] {
                        UserInfoString,
                        BargainerName,
                        ErrorMessage}, this.IsValidMIDOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers IsValidMID results to subscribers of IsValidMIDCompleted.
        /// </summary>
        private void OnIsValidMIDOperationCompleted(object arg) {
            if ((this.IsValidMIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IsValidMIDCompleted(this, new IsValidMIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Returns a DataSet chosen by a LoadMode string; the values LoadMode accepts are defined
        /// by the server.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBuyerNameList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBuyerNameList(string UserInfoString, string LoadMode, ref string ErrorMessage) {
            object[] results = this.Invoke("GetBuyerNameList", new object[] {
                        UserInfoString,
                        LoadMode,
                        ErrorMessage});
            // Standard unpacking; a null DataSet passes through.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        public void GetBuyerNameListAsync(string UserInfoString, string LoadMode, string ErrorMessage) {
            this.GetBuyerNameListAsync(UserInfoString, LoadMode, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous path for GetBuyerNameList.
        /// </summary>
        public void GetBuyerNameListAsync(string UserInfoString, string LoadMode, string ErrorMessage, object userState) {
            if ((this.GetBuyerNameListOperationCompleted == null)) {
                this.GetBuyerNameListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBuyerNameListOperationCompleted);
            }
            this.InvokeAsync("GetBuyerNameList", new object[] {
                        UserInfoString,
                        LoadMode,
                        ErrorMessage}, this.GetBuyerNameListOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetBuyerNameList results to subscribers of GetBuyerNameListCompleted.
        /// </summary>
        private void OnGetBuyerNameListOperationCompleted(object arg) {
            if ((this.GetBuyerNameListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBuyerNameListCompleted(this, new GetBuyerNameListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a subset of the UpdateBargainerInfo fields, with no flags, bank, tax, fax or web
        /// fields, through a separate action, so those fields are not sent at all rather than sent
        /// empty.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBargainerInfoPart", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBargainerInfoPart(string UserInfoString, string BargainerName, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Phone, string Address, string PostCode, ref string ErrorMessage) {
            // Fifteen values, with ErrorMessage last at index 14.
            object[] results = this.Invoke("UpdateBargainerInfoPart", new object[] {
                        UserInfoString,
                        BargainerName,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Phone,
                        Address,
                        PostCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        public void UpdateBargainerInfoPartAsync(string UserInfoString, string BargainerName, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Phone, string Address, string PostCode, string ErrorMessage) {
            this.UpdateBargainerInfoPartAsync(UserInfoString, BargainerName, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Phone, Address, PostCode, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous partial update.
        /// </summary>
        public void UpdateBargainerInfoPartAsync(string UserInfoString, string BargainerName, string Name, string Sex, System.DateTime JoinDate, System.DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Phone, string Address, string PostCode, string ErrorMessage, object userState) {
            if ((this.UpdateBargainerInfoPartOperationCompleted == null)) {
                this.UpdateBargainerInfoPartOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateBargainerInfoPartOperationCompleted);
            }
            this.InvokeAsync("UpdateBargainerInfoPart", new object[] {
                        UserInfoString,
                        BargainerName,
                        Name,
                        Sex,
                        JoinDate,
                        Birthday,
                        ID,
                        Email,
                        MSN,
                        QQ,
                        AidCode,
                        Phone,
                        Address,
                        PostCode,
                        ErrorMessage}, this.UpdateBargainerInfoPartOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers UpdateBargainerInfoPart results to subscribers of
        /// UpdateBargainerInfoPartCompleted.
        /// </summary>
        private void OnUpdateBargainerInfoPartOperationCompleted(object arg) {
            if ((this.UpdateBargainerInfoPartCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateBargainerInfoPartCompleted(this, new UpdateBargainerInfoPartCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// The only call with two ref parameters: the caller's current balance is sent along and
        /// then replaced by the server's figure, and the boolean return tells whether the lookup
        /// succeeded.
        /// </summary>
        [global::System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBargainerBalance", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetBargainerBalance(string UserInfoString, string BargainerName, ref decimal balance, ref string ErrorMessage) {
            // The request carries the balance before ErrorMessage, matching the signature; the
            // response keeps that order after the return value.
            object[] results = this.Invoke("GetBargainerBalance", new object[] {
                        UserInfoString,
                        BargainerName,
                        balance,
                        ErrorMessage});
            // With two ref parameters the layout shifts: slot 1 is balance and slot 2 is
            // ErrorMessage. Example: a response of true, 120.50 and an empty message sets balance
            // to 120.50, sets ErrorMessage to the empty string and returns true.
            balance = ((decimal)(results[1]));
            ErrorMessage = ((string)(results[2]));
            // Both ref values are assigned before the boolean is returned, so they are updated
            // even when the result is false.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// balance is taken by value here, so the caller's variable never receives the server's
        /// balance; it is available only through GetBargainerBalanceCompleted.
        /// </summary>
        public void GetBargainerBalanceAsync(string UserInfoString, string BargainerName, decimal balance, string ErrorMessage) {
            this.GetBargainerBalanceAsync(UserInfoString, BargainerName, balance, ErrorMessage, null);
        }
        
        /// <summary>
        /// The asynchronous balance request, which sends the given balance and ErrorMessage along
        /// with the name.
        /// </summary>
        public void GetBargainerBalanceAsync(string UserInfoString, string BargainerName, decimal balance, string ErrorMessage, object userState) {
            if ((this.GetBargainerBalanceOperationCompleted == null)) {
                this.GetBargainerBalanceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetBargainerBalanceOperationCompleted);
            }
            this.InvokeAsync("GetBargainerBalance", new object[] {
                        UserInfoString,
                        BargainerName,
                        balance,
                        ErrorMessage}, this.GetBargainerBalanceOperationCompleted, userState);
        }
        
        /// <summary>
        /// Delivers GetBargainerBalance results to subscribers of GetBargainerBalanceCompleted; the
        /// three-slot results array is handed over whole.
        /// </summary>
        private void OnGetBargainerBalanceOperationCompleted(object arg) {
            if ((this.GetBargainerBalanceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetBargainerBalanceCompleted(this, new GetBargainerBalanceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Cancels the pending asynchronous call started with the same userState; its Completed
        /// event is still raised, with the cancellation flag set. Hiding the base method with new
        /// only makes it part of this class's own surface, because the body just forwards.
        /// </summary>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        /// <summary>
        /// Decides whether an address counts as a local endpoint for the credential logic in the
        /// constructor and in the Url setter. Null or empty gives false; otherwise the address must
        /// parse as an absolute URI, or the Uri constructor throws.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // Checked before parsing because the Uri constructor rejects null and empty strings,
            // and the Url setter calls this method on the old base.Url, which may not have been
            // set yet.
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            // A relative or malformed address throws UriFormatException here, and the exception
            // reaches whoever assigned Url or built the proxy.
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            // Any other host or a port below 1024 is treated as remote.
            return false;
        }
    }
}
