namespace ClassLibraryOperation.WebServicePOS {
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
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServicePOSSoap", Namespace="http://tempuri.org/")]
    public class WebServicePOS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetPOSListOperationCompleted;
        
        private System.Threading.SendOrPostCallback POSIDExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertPOSInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePOSInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DeletePOSInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback DataExistOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailyCollectListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDailyCollectDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback POSUsedOperationCompleted;
        
        private System.Threading.SendOrPostCallback UpdatePOSIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback ActivePOSOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUnaccountingDailyCollectIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSellAllDataListOperationCompleted;
        
        private System.Threading.SendOrPostCallback BindingPOSIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSComputerSNOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSPrinterListOperationCompleted;
        
        private System.Threading.SendOrPostCallback InsertOpenMoneyBoxCommandOperationCompleted;
        
        private System.Threading.SendOrPostCallback POSSellAccountingOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebServicePOS() {
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_WebServicePOS_WebServicePOS;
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
        public event GetPOSListCompletedEventHandler GetPOSListCompleted;
        
        /// <remarks/>
        public event POSIDExistCompletedEventHandler POSIDExistCompleted;
        
        /// <remarks/>
        public event InsertPOSInfoCompletedEventHandler InsertPOSInfoCompleted;
        
        /// <remarks/>
        public event UpdatePOSInfoCompletedEventHandler UpdatePOSInfoCompleted;
        
        /// <remarks/>
        public event DeletePOSInfoCompletedEventHandler DeletePOSInfoCompleted;
        
        /// <remarks/>
        public event DataExistCompletedEventHandler DataExistCompleted;
        
        /// <remarks/>
        public event GetDailyCollectListCompletedEventHandler GetDailyCollectListCompleted;
        
        /// <remarks/>
        public event GetDailyCollectDetailCompletedEventHandler GetDailyCollectDetailCompleted;
        
        /// <remarks/>
        public event POSUsedCompletedEventHandler POSUsedCompleted;
        
        /// <remarks/>
        public event UpdatePOSIDCompletedEventHandler UpdatePOSIDCompleted;
        
        /// <remarks/>
        public event ActivePOSCompletedEventHandler ActivePOSCompleted;
        
        /// <remarks/>
        public event GetUnaccountingDailyCollectIDCompletedEventHandler GetUnaccountingDailyCollectIDCompleted;
        
        /// <remarks/>
        public event GetPOSSellAllDataListCompletedEventHandler GetPOSSellAllDataListCompleted;
        
        /// <remarks/>
        public event BindingPOSIDCompletedEventHandler BindingPOSIDCompleted;
        
        /// <remarks/>
        public event GetPOSIDCompletedEventHandler GetPOSIDCompleted;
        
        /// <remarks/>
        public event GetPOSComputerSNCompletedEventHandler GetPOSComputerSNCompleted;
        
        /// <remarks/>
        public event GetPOSPrinterListCompletedEventHandler GetPOSPrinterListCompleted;
        
        /// <remarks/>
        public event InsertOpenMoneyBoxCommandCompletedEventHandler InsertOpenMoneyBoxCommandCompleted;
        
        /// <remarks/>
        public event POSSellAccountingCompletedEventHandler POSSellAccountingCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPOSList(string UserInfoString, string State, ref string ErrorMessage) {
            object[] results = this.Invoke("GetPOSList", new object[] {
                        UserInfoString,
                        State,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSListAsync(string UserInfoString, string State, string ErrorMessage) {
            this.GetPOSListAsync(UserInfoString, State, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSListAsync(string UserInfoString, string State, string ErrorMessage, object userState) {
            if ((this.GetPOSListOperationCompleted == null)) {
                this.GetPOSListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSListOperationCompleted);
            }
            this.InvokeAsync("GetPOSList", new object[] {
                        UserInfoString,
                        State,
                        ErrorMessage}, this.GetPOSListOperationCompleted, userState);
        }
        
        private void OnGetPOSListOperationCompleted(object arg) {
            if ((this.GetPOSListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSListCompleted(this, new GetPOSListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/POSIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool POSIDExist(string UserInfoString, string POSID, ref string ErrorMessage) {
            object[] results = this.Invoke("POSIDExist", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void POSIDExistAsync(string UserInfoString, string POSID, string ErrorMessage) {
            this.POSIDExistAsync(UserInfoString, POSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void POSIDExistAsync(string UserInfoString, string POSID, string ErrorMessage, object userState) {
            if ((this.POSIDExistOperationCompleted == null)) {
                this.POSIDExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPOSIDExistOperationCompleted);
            }
            this.InvokeAsync("POSIDExist", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage}, this.POSIDExistOperationCompleted, userState);
        }
        
        private void OnPOSIDExistOperationCompleted(object arg) {
            if ((this.POSIDExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.POSIDExistCompleted(this, new POSIDExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertPOSInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertPOSInfo(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertPOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        Warehouse,
                        allowOnCredit,
                        allowModiyPrice,
                        autoPrint,
                        onlinePOS,
                        showSummary,
                        accountName,
                        changeFocus,
                        sumAmount,
                        Staff,
                        printer,
                        printerPort,
                        customMonitorPort,
                        Memo,
                        h1,
                        h2,
                        h3,
                        h4,
                        t1,
                        t2,
                        lowPricePassword,
                        POSBillMode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertPOSInfoAsync(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, string ErrorMessage) {
            this.InsertPOSInfoAsync(UserInfoString, POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort, customMonitorPort, Memo, h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void InsertPOSInfoAsync(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, string ErrorMessage, object userState) {
            if ((this.InsertPOSInfoOperationCompleted == null)) {
                this.InsertPOSInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertPOSInfoOperationCompleted);
            }
            this.InvokeAsync("InsertPOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        Warehouse,
                        allowOnCredit,
                        allowModiyPrice,
                        autoPrint,
                        onlinePOS,
                        showSummary,
                        accountName,
                        changeFocus,
                        sumAmount,
                        Staff,
                        printer,
                        printerPort,
                        customMonitorPort,
                        Memo,
                        h1,
                        h2,
                        h3,
                        h4,
                        t1,
                        t2,
                        lowPricePassword,
                        POSBillMode,
                        ErrorMessage}, this.InsertPOSInfoOperationCompleted, userState);
        }
        
        private void OnInsertPOSInfoOperationCompleted(object arg) {
            if ((this.InsertPOSInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertPOSInfoCompleted(this, new InsertPOSInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePOSInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePOSInfo(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdatePOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        Warehouse,
                        allowOnCredit,
                        allowModiyPrice,
                        autoPrint,
                        onlinePOS,
                        showSummary,
                        accountName,
                        changeFocus,
                        sumAmount,
                        Staff,
                        printer,
                        printerPort,
                        customMonitorPort,
                        Memo,
                        h1,
                        h2,
                        h3,
                        h4,
                        t1,
                        t2,
                        lowPricePassword,
                        POSBillMode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePOSInfoAsync(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, string ErrorMessage) {
            this.UpdatePOSInfoAsync(UserInfoString, POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort, customMonitorPort, Memo, h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void UpdatePOSInfoAsync(string UserInfoString, string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, string ErrorMessage, object userState) {
            if ((this.UpdatePOSInfoOperationCompleted == null)) {
                this.UpdatePOSInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePOSInfoOperationCompleted);
            }
            this.InvokeAsync("UpdatePOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        Warehouse,
                        allowOnCredit,
                        allowModiyPrice,
                        autoPrint,
                        onlinePOS,
                        showSummary,
                        accountName,
                        changeFocus,
                        sumAmount,
                        Staff,
                        printer,
                        printerPort,
                        customMonitorPort,
                        Memo,
                        h1,
                        h2,
                        h3,
                        h4,
                        t1,
                        t2,
                        lowPricePassword,
                        POSBillMode,
                        ErrorMessage}, this.UpdatePOSInfoOperationCompleted, userState);
        }
        
        private void OnUpdatePOSInfoOperationCompleted(object arg) {
            if ((this.UpdatePOSInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePOSInfoCompleted(this, new UpdatePOSInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeletePOSInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeletePOSInfo(string UserInfoString, string POSID, ref string ErrorMessage) {
            object[] results = this.Invoke("DeletePOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DeletePOSInfoAsync(string UserInfoString, string POSID, string ErrorMessage) {
            this.DeletePOSInfoAsync(UserInfoString, POSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void DeletePOSInfoAsync(string UserInfoString, string POSID, string ErrorMessage, object userState) {
            if ((this.DeletePOSInfoOperationCompleted == null)) {
                this.DeletePOSInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDeletePOSInfoOperationCompleted);
            }
            this.InvokeAsync("DeletePOSInfo", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage}, this.DeletePOSInfoOperationCompleted, userState);
        }
        
        private void OnDeletePOSInfoOperationCompleted(object arg) {
            if ((this.DeletePOSInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DeletePOSInfoCompleted(this, new DeletePOSInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DataExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DataExist(string UserInfoString, string TableName, string ColumnName, string Value, ref string ErrorMessage) {
            object[] results = this.Invoke("DataExist", new object[] {
                        UserInfoString,
                        TableName,
                        ColumnName,
                        Value,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void DataExistAsync(string UserInfoString, string TableName, string ColumnName, string Value, string ErrorMessage) {
            this.DataExistAsync(UserInfoString, TableName, ColumnName, Value, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void DataExistAsync(string UserInfoString, string TableName, string ColumnName, string Value, string ErrorMessage, object userState) {
            if ((this.DataExistOperationCompleted == null)) {
                this.DataExistOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDataExistOperationCompleted);
            }
            this.InvokeAsync("DataExist", new object[] {
                        UserInfoString,
                        TableName,
                        ColumnName,
                        Value,
                        ErrorMessage}, this.DataExistOperationCompleted, userState);
        }
        
        private void OnDataExistOperationCompleted(object arg) {
            if ((this.DataExistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DataExistCompleted(this, new DataExistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDailyCollectList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetDailyCollectList(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            object[] results = this.Invoke("GetDailyCollectList", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetDailyCollectListAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string ErrorMessage) {
            this.GetDailyCollectListAsync(UserInfoString, StartDate, EndDate, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetDailyCollectListAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string ErrorMessage, object userState) {
            if ((this.GetDailyCollectListOperationCompleted == null)) {
                this.GetDailyCollectListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailyCollectListOperationCompleted);
            }
            this.InvokeAsync("GetDailyCollectList", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        ErrorMessage}, this.GetDailyCollectListOperationCompleted, userState);
        }
        
        private void OnGetDailyCollectListOperationCompleted(object arg) {
            if ((this.GetDailyCollectListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDailyCollectListCompleted(this, new GetDailyCollectListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetDailyCollectDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetDailyCollectDetail(string UserInfoString, string DailyCollectID, ref System.DateTime DailyCollectDate, ref string POSID, ref string Warehouse, ref string Staff, ref decimal TotalMoney, ref decimal DiscountMoney, ref decimal CheckOutMoney, ref decimal ReturnMoney, ref decimal DueMoney, ref decimal GatherMoney, ref decimal ReceivableIncomeMoney, ref string ErrorMessage) {
            object[] results = this.Invoke("GetDailyCollectDetail", new object[] {
                        UserInfoString,
                        DailyCollectID,
                        DailyCollectDate,
                        POSID,
                        Warehouse,
                        Staff,
                        TotalMoney,
                        DiscountMoney,
                        CheckOutMoney,
                        ReturnMoney,
                        DueMoney,
                        GatherMoney,
                        ReceivableIncomeMoney,
                        ErrorMessage});
            DailyCollectDate = ((System.DateTime)(results[1]));
            POSID = ((string)(results[2]));
            Warehouse = ((string)(results[3]));
            Staff = ((string)(results[4]));
            TotalMoney = ((decimal)(results[5]));
            DiscountMoney = ((decimal)(results[6]));
            CheckOutMoney = ((decimal)(results[7]));
            ReturnMoney = ((decimal)(results[8]));
            DueMoney = ((decimal)(results[9]));
            GatherMoney = ((decimal)(results[10]));
            ReceivableIncomeMoney = ((decimal)(results[11]));
            ErrorMessage = ((string)(results[12]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetDailyCollectDetailAsync(string UserInfoString, string DailyCollectID, System.DateTime DailyCollectDate, string POSID, string Warehouse, string Staff, decimal TotalMoney, decimal DiscountMoney, decimal CheckOutMoney, decimal ReturnMoney, decimal DueMoney, decimal GatherMoney, decimal ReceivableIncomeMoney, string ErrorMessage) {
            this.GetDailyCollectDetailAsync(UserInfoString, DailyCollectID, DailyCollectDate, POSID, Warehouse, Staff, TotalMoney, DiscountMoney, CheckOutMoney, ReturnMoney, DueMoney, GatherMoney, ReceivableIncomeMoney, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetDailyCollectDetailAsync(string UserInfoString, string DailyCollectID, System.DateTime DailyCollectDate, string POSID, string Warehouse, string Staff, decimal TotalMoney, decimal DiscountMoney, decimal CheckOutMoney, decimal ReturnMoney, decimal DueMoney, decimal GatherMoney, decimal ReceivableIncomeMoney, string ErrorMessage, object userState) {
            if ((this.GetDailyCollectDetailOperationCompleted == null)) {
                this.GetDailyCollectDetailOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDailyCollectDetailOperationCompleted);
            }
            this.InvokeAsync("GetDailyCollectDetail", new object[] {
                        UserInfoString,
                        DailyCollectID,
                        DailyCollectDate,
                        POSID,
                        Warehouse,
                        Staff,
                        TotalMoney,
                        DiscountMoney,
                        CheckOutMoney,
                        ReturnMoney,
                        DueMoney,
                        GatherMoney,
                        ReceivableIncomeMoney,
                        ErrorMessage}, this.GetDailyCollectDetailOperationCompleted, userState);
        }
        
        private void OnGetDailyCollectDetailOperationCompleted(object arg) {
            if ((this.GetDailyCollectDetailCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDailyCollectDetailCompleted(this, new GetDailyCollectDetailCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/POSUsed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool POSUsed(string UserInfoString, string POSID, ref string ErrorMessage) {
            object[] results = this.Invoke("POSUsed", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void POSUsedAsync(string UserInfoString, string POSID, string ErrorMessage) {
            this.POSUsedAsync(UserInfoString, POSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void POSUsedAsync(string UserInfoString, string POSID, string ErrorMessage, object userState) {
            if ((this.POSUsedOperationCompleted == null)) {
                this.POSUsedOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPOSUsedOperationCompleted);
            }
            this.InvokeAsync("POSUsed", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage}, this.POSUsedOperationCompleted, userState);
        }
        
        private void OnPOSUsedOperationCompleted(object arg) {
            if ((this.POSUsedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.POSUsedCompleted(this, new POSUsedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdatePOSID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdatePOSID(string UserInfoString, string OperatingPOSID, string NewPOSID, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdatePOSID", new object[] {
                        UserInfoString,
                        OperatingPOSID,
                        NewPOSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void UpdatePOSIDAsync(string UserInfoString, string OperatingPOSID, string NewPOSID, string ErrorMessage) {
            this.UpdatePOSIDAsync(UserInfoString, OperatingPOSID, NewPOSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void UpdatePOSIDAsync(string UserInfoString, string OperatingPOSID, string NewPOSID, string ErrorMessage, object userState) {
            if ((this.UpdatePOSIDOperationCompleted == null)) {
                this.UpdatePOSIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdatePOSIDOperationCompleted);
            }
            this.InvokeAsync("UpdatePOSID", new object[] {
                        UserInfoString,
                        OperatingPOSID,
                        NewPOSID,
                        ErrorMessage}, this.UpdatePOSIDOperationCompleted, userState);
        }
        
        private void OnUpdatePOSIDOperationCompleted(object arg) {
            if ((this.UpdatePOSIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdatePOSIDCompleted(this, new UpdatePOSIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActivePOS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActivePOS(string UserInfoString, string POSID, ref string ErrorMessage) {
            object[] results = this.Invoke("ActivePOS", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void ActivePOSAsync(string UserInfoString, string POSID, string ErrorMessage) {
            this.ActivePOSAsync(UserInfoString, POSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void ActivePOSAsync(string UserInfoString, string POSID, string ErrorMessage, object userState) {
            if ((this.ActivePOSOperationCompleted == null)) {
                this.ActivePOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnActivePOSOperationCompleted);
            }
            this.InvokeAsync("ActivePOS", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage}, this.ActivePOSOperationCompleted, userState);
        }
        
        private void OnActivePOSOperationCompleted(object arg) {
            if ((this.ActivePOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ActivePOSCompleted(this, new ActivePOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUnaccountingDailyCollectID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUnaccountingDailyCollectID(string UserInfoString, string POSID, ref string ErrorMessage) {
            object[] results = this.Invoke("GetUnaccountingDailyCollectID", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetUnaccountingDailyCollectIDAsync(string UserInfoString, string POSID, string ErrorMessage) {
            this.GetUnaccountingDailyCollectIDAsync(UserInfoString, POSID, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetUnaccountingDailyCollectIDAsync(string UserInfoString, string POSID, string ErrorMessage, object userState) {
            if ((this.GetUnaccountingDailyCollectIDOperationCompleted == null)) {
                this.GetUnaccountingDailyCollectIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUnaccountingDailyCollectIDOperationCompleted);
            }
            this.InvokeAsync("GetUnaccountingDailyCollectID", new object[] {
                        UserInfoString,
                        POSID,
                        ErrorMessage}, this.GetUnaccountingDailyCollectIDOperationCompleted, userState);
        }
        
        private void OnGetUnaccountingDailyCollectIDOperationCompleted(object arg) {
            if ((this.GetUnaccountingDailyCollectIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUnaccountingDailyCollectIDCompleted(this, new GetUnaccountingDailyCollectIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSSellAllDataList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPOSSellAllDataList(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            object[] results = this.Invoke("GetPOSSellAllDataList", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSSellAllDataListAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string ErrorMessage) {
            this.GetPOSSellAllDataListAsync(UserInfoString, StartDate, EndDate, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSSellAllDataListAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string ErrorMessage, object userState) {
            if ((this.GetPOSSellAllDataListOperationCompleted == null)) {
                this.GetPOSSellAllDataListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSSellAllDataListOperationCompleted);
            }
            this.InvokeAsync("GetPOSSellAllDataList", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        ErrorMessage}, this.GetPOSSellAllDataListOperationCompleted, userState);
        }
        
        private void OnGetPOSSellAllDataListOperationCompleted(object arg) {
            if ((this.GetPOSSellAllDataListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSSellAllDataListCompleted(this, new GetPOSSellAllDataListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BindingPOSID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BindingPOSID(string userInfoString, string POSID, string computerID, ref string errorMessage) {
            object[] results = this.Invoke("BindingPOSID", new object[] {
                        userInfoString,
                        POSID,
                        computerID,
                        errorMessage});
            errorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void BindingPOSIDAsync(string userInfoString, string POSID, string computerID, string errorMessage) {
            this.BindingPOSIDAsync(userInfoString, POSID, computerID, errorMessage, null);
        }
        
        /// <remarks/>
        public void BindingPOSIDAsync(string userInfoString, string POSID, string computerID, string errorMessage, object userState) {
            if ((this.BindingPOSIDOperationCompleted == null)) {
                this.BindingPOSIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnBindingPOSIDOperationCompleted);
            }
            this.InvokeAsync("BindingPOSID", new object[] {
                        userInfoString,
                        POSID,
                        computerID,
                        errorMessage}, this.BindingPOSIDOperationCompleted, userState);
        }
        
        private void OnBindingPOSIDOperationCompleted(object arg) {
            if ((this.BindingPOSIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.BindingPOSIDCompleted(this, new BindingPOSIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetPOSID(string userInfoString, string computerID, ref string POSID, ref string warehouseName, ref string printerMode, ref string printerPort, ref string customMonitorPort, ref string openBoxCommandString, ref string POSBillHeader1, ref string POSBillHeader2, ref string POSBillHeader3, ref string POSBillHeader4, ref string POSBillTail1, ref string POSBillTail2, ref bool AllowOnCredit, ref bool AllowModifyPrice, ref bool AutoPrintList, ref bool POSOnline, ref bool POSShowSummary, ref string POSSellToAccount, ref bool POSNotChangeFocus, ref bool SumAmount, ref string lowPricePassword, ref string POSBillMode, ref string errorMessage) {
            object[] results = this.Invoke("GetPOSID", new object[] {
                        userInfoString,
                        computerID,
                        POSID,
                        warehouseName,
                        printerMode,
                        printerPort,
                        customMonitorPort,
                        openBoxCommandString,
                        POSBillHeader1,
                        POSBillHeader2,
                        POSBillHeader3,
                        POSBillHeader4,
                        POSBillTail1,
                        POSBillTail2,
                        AllowOnCredit,
                        AllowModifyPrice,
                        AutoPrintList,
                        POSOnline,
                        POSShowSummary,
                        POSSellToAccount,
                        POSNotChangeFocus,
                        SumAmount,
                        lowPricePassword,
                        POSBillMode,
                        errorMessage});
            POSID = ((string)(results[1]));
            warehouseName = ((string)(results[2]));
            printerMode = ((string)(results[3]));
            printerPort = ((string)(results[4]));
            customMonitorPort = ((string)(results[5]));
            openBoxCommandString = ((string)(results[6]));
            POSBillHeader1 = ((string)(results[7]));
            POSBillHeader2 = ((string)(results[8]));
            POSBillHeader3 = ((string)(results[9]));
            POSBillHeader4 = ((string)(results[10]));
            POSBillTail1 = ((string)(results[11]));
            POSBillTail2 = ((string)(results[12]));
            AllowOnCredit = ((bool)(results[13]));
            AllowModifyPrice = ((bool)(results[14]));
            AutoPrintList = ((bool)(results[15]));
            POSOnline = ((bool)(results[16]));
            POSShowSummary = ((bool)(results[17]));
            POSSellToAccount = ((string)(results[18]));
            POSNotChangeFocus = ((bool)(results[19]));
            SumAmount = ((bool)(results[20]));
            lowPricePassword = ((string)(results[21]));
            POSBillMode = ((string)(results[22]));
            errorMessage = ((string)(results[23]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSIDAsync(string userInfoString, string computerID, string POSID, string warehouseName, string printerMode, string printerPort, string customMonitorPort, string openBoxCommandString, string POSBillHeader1, string POSBillHeader2, string POSBillHeader3, string POSBillHeader4, string POSBillTail1, string POSBillTail2, bool AllowOnCredit, bool AllowModifyPrice, bool AutoPrintList, bool POSOnline, bool POSShowSummary, string POSSellToAccount, bool POSNotChangeFocus, bool SumAmount, string lowPricePassword, string POSBillMode, string errorMessage) {
            this.GetPOSIDAsync(userInfoString, computerID, POSID, warehouseName, printerMode, printerPort, customMonitorPort, openBoxCommandString, POSBillHeader1, POSBillHeader2, POSBillHeader3, POSBillHeader4, POSBillTail1, POSBillTail2, AllowOnCredit, AllowModifyPrice, AutoPrintList, POSOnline, POSShowSummary, POSSellToAccount, POSNotChangeFocus, SumAmount, lowPricePassword, POSBillMode, errorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSIDAsync(string userInfoString, string computerID, string POSID, string warehouseName, string printerMode, string printerPort, string customMonitorPort, string openBoxCommandString, string POSBillHeader1, string POSBillHeader2, string POSBillHeader3, string POSBillHeader4, string POSBillTail1, string POSBillTail2, bool AllowOnCredit, bool AllowModifyPrice, bool AutoPrintList, bool POSOnline, bool POSShowSummary, string POSSellToAccount, bool POSNotChangeFocus, bool SumAmount, string lowPricePassword, string POSBillMode, string errorMessage, object userState) {
            if ((this.GetPOSIDOperationCompleted == null)) {
                this.GetPOSIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSIDOperationCompleted);
            }
            this.InvokeAsync("GetPOSID", new object[] {
                        userInfoString,
                        computerID,
                        POSID,
                        warehouseName,
                        printerMode,
                        printerPort,
                        customMonitorPort,
                        openBoxCommandString,
                        POSBillHeader1,
                        POSBillHeader2,
                        POSBillHeader3,
                        POSBillHeader4,
                        POSBillTail1,
                        POSBillTail2,
                        AllowOnCredit,
                        AllowModifyPrice,
                        AutoPrintList,
                        POSOnline,
                        POSShowSummary,
                        POSSellToAccount,
                        POSNotChangeFocus,
                        SumAmount,
                        lowPricePassword,
                        POSBillMode,
                        errorMessage}, this.GetPOSIDOperationCompleted, userState);
        }
        
        private void OnGetPOSIDOperationCompleted(object arg) {
            if ((this.GetPOSIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSIDCompleted(this, new GetPOSIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSComputerSN", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetPOSComputerSN(string userInfoString, string POSID, ref string errorMessage) {
            object[] results = this.Invoke("GetPOSComputerSN", new object[] {
                        userInfoString,
                        POSID,
                        errorMessage});
            errorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSComputerSNAsync(string userInfoString, string POSID, string errorMessage) {
            this.GetPOSComputerSNAsync(userInfoString, POSID, errorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSComputerSNAsync(string userInfoString, string POSID, string errorMessage, object userState) {
            if ((this.GetPOSComputerSNOperationCompleted == null)) {
                this.GetPOSComputerSNOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSComputerSNOperationCompleted);
            }
            this.InvokeAsync("GetPOSComputerSN", new object[] {
                        userInfoString,
                        POSID,
                        errorMessage}, this.GetPOSComputerSNOperationCompleted, userState);
        }
        
        private void OnGetPOSComputerSNOperationCompleted(object arg) {
            if ((this.GetPOSComputerSNCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSComputerSNCompleted(this, new GetPOSComputerSNCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetPOSPrinterList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetPOSPrinterList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetPOSPrinterList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetPOSPrinterListAsync(string UserInfoString, string ErrorMessage) {
            this.GetPOSPrinterListAsync(UserInfoString, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetPOSPrinterListAsync(string UserInfoString, string ErrorMessage, object userState) {
            if ((this.GetPOSPrinterListOperationCompleted == null)) {
                this.GetPOSPrinterListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPOSPrinterListOperationCompleted);
            }
            this.InvokeAsync("GetPOSPrinterList", new object[] {
                        UserInfoString,
                        ErrorMessage}, this.GetPOSPrinterListOperationCompleted, userState);
        }
        
        private void OnGetPOSPrinterListOperationCompleted(object arg) {
            if ((this.GetPOSPrinterListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPOSPrinterListCompleted(this, new GetPOSPrinterListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertOpenMoneyBoxCommand", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertOpenMoneyBoxCommand(string UserInfoString, string POSPrinterType, string CommandStr, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertOpenMoneyBoxCommand", new object[] {
                        UserInfoString,
                        POSPrinterType,
                        CommandStr,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void InsertOpenMoneyBoxCommandAsync(string UserInfoString, string POSPrinterType, string CommandStr, string ErrorMessage) {
            this.InsertOpenMoneyBoxCommandAsync(UserInfoString, POSPrinterType, CommandStr, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void InsertOpenMoneyBoxCommandAsync(string UserInfoString, string POSPrinterType, string CommandStr, string ErrorMessage, object userState) {
            if ((this.InsertOpenMoneyBoxCommandOperationCompleted == null)) {
                this.InsertOpenMoneyBoxCommandOperationCompleted = new System.Threading.SendOrPostCallback(this.OnInsertOpenMoneyBoxCommandOperationCompleted);
            }
            this.InvokeAsync("InsertOpenMoneyBoxCommand", new object[] {
                        UserInfoString,
                        POSPrinterType,
                        CommandStr,
                        ErrorMessage}, this.InsertOpenMoneyBoxCommandOperationCompleted, userState);
        }
        
        private void OnInsertOpenMoneyBoxCommandOperationCompleted(object arg) {
            if ((this.InsertOpenMoneyBoxCommandCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.InsertOpenMoneyBoxCommandCompleted(this, new InsertOpenMoneyBoxCommandCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/POSSellAccounting", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool POSSellAccounting(string userInfoString, string POSID, string warehouse, ref string errorMessage) {
            object[] results = this.Invoke("POSSellAccounting", new object[] {
                        userInfoString,
                        POSID,
                        warehouse,
                        errorMessage});
            errorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void POSSellAccountingAsync(string userInfoString, string POSID, string warehouse, string errorMessage) {
            this.POSSellAccountingAsync(userInfoString, POSID, warehouse, errorMessage, null);
        }
        
        /// <remarks/>
        public void POSSellAccountingAsync(string userInfoString, string POSID, string warehouse, string errorMessage, object userState) {
            if ((this.POSSellAccountingOperationCompleted == null)) {
                this.POSSellAccountingOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPOSSellAccountingOperationCompleted);
            }
            this.InvokeAsync("POSSellAccounting", new object[] {
                        userInfoString,
                        POSID,
                        warehouse,
                        errorMessage}, this.POSSellAccountingOperationCompleted, userState);
        }
        
        private void OnPOSSellAccountingOperationCompleted(object arg) {
            if ((this.POSSellAccountingCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.POSSellAccountingCompleted(this, new POSSellAccountingCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}
