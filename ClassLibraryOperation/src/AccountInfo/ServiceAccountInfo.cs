/*
 * Client proxy for the account-information SOAP service, covering accounts, banks, income and
 * expense categories, balances and summary lists. Every method follows one pattern. It packs its
 * arguments, in declared order, into an object array and calls SoapHttpClientProtocol.Invoke with
 * the operation name. It then reads the return value from results[0] and the server's ErrorMessage
 * from results[1]. Because ErrorMessage is passed by ref, the caller's current text is sent to the
 * server and then replaced by whatever comes back. ClassBank and ClassCategory reach these methods
 * through ClassAccount.Service(ServerAddress) and treat an empty returned ErrorMessage as success.
 */
namespace ClassLibraryOperation.AccountInfo {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, and DesignerCategory("code")
    /// makes design-time tools open the class as code; neither changes run-time calls. The binding
    /// attribute names the service binding, and its namespace matches the request and response
    /// namespaces that each method repeats.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceAccountInfoSoap", Namespace="http://tempuri.org/")]
    public class ServiceAccountInfo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sets a fixed default endpoint. A caller that needs another server must overwrite Url
        /// before calling, as ClassAmortizeDetail.Service does for its own proxy.
        /// </summary>
        public ServiceAccountInfo() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceAccountInfo.asmx";
        }
        
        /// <summary>
        /// In wrapped literal style each argument is sent as a child element named after its
        /// parameter, so renaming a parameter changes what the service receives. State is passed
        /// through unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAccountList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAccountList(string UserInfoString, string State, ref string ErrorMessage) {
            // The array must follow the parameter list, because Invoke matches values to the
            // method's parameters by position.
            object[] results = this.Invoke("GetAccountList", new object[] {
                        UserInfoString,
                        State,
                        ErrorMessage});
            // On return, index 1 holds the first ref parameter. A non-string value there throws
            // InvalidCastException, while null passes through as null.
            ErrorMessage = ((string)(results[1]));
            // A null DataSet from the server is returned as null without a check.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// The insert carries both OpenBalance and CurrentBalance. UpdateAccountInfo below has no
        /// CurrentBalance, so an update cannot send that value through this proxy.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertAccountInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertAccountInfo(string UserInfoString, string ShortName, string FullName, System.DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account, string LinkMan, string TelNo, string Memo, decimal CurrentBalance, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertAccountInfo", new object[] {
                        UserInfoString,
                        ShortName,
                        FullName,
                        OpenDate,
                        OpenBalance,
                        OpenBank,
                        Account,
                        LinkMan,
                        TelNo,
                        Memo,
                        CurrentBalance,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            // Unboxing a null result into bool throws NullReferenceException; this holds for every
            // bool method here. ClassBank and ClassCategory wrap their calls in try/catch and
            // append the exception message.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same field order as the insert without CurrentBalance, so ErrorMessage moves to the
        /// eleventh slot of the array. There is no old-name argument, so only the new field values
        /// are sent.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateAccountInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateAccountInfo(string UserInfoString, string ShortName, string FullName, System.DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account, string LinkMan, string TelNo, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateAccountInfo", new object[] {
                        UserInfoString,
                        ShortName,
                        FullName,
                        OpenDate,
                        OpenBalance,
                        OpenBank,
                        Account,
                        LinkMan,
                        TelNo,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// The account is identified only by AccountName; which row matches is decided on the
        /// server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteAccountInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteAccountInfo(string UserInfoString, string AccountName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteAccountInfo", new object[] {
                        UserInfoString,
                        AccountName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same shape as DeleteAccountInfo: AccountName goes in, and a bool result and the updated
        /// ErrorMessage come back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActiveAccount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActiveAccount(string UserInfoString, string AccountName, ref string ErrorMessage) {
            object[] results = this.Invoke("ActiveAccount", new object[] {
                        UserInfoString,
                        AccountName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Returns a string rather than a bool, so a null result comes back as null instead of
        /// throwing on unboxing.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AccountNameState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string AccountNameState(string UserInfoString, string AccountName, ref string ErrorMessage) {
            object[] results = this.Invoke("AccountNameState", new object[] {
                        UserInfoString,
                        AccountName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <summary>
        /// Same request shape as CategoryUsing, whose result ClassCategory.AllowDelete negates to
        /// decide whether deletion is allowed.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/AccountUsing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool AccountUsing(string UserInfoString, string AccountName, ref string ErrorMessage) {
            object[] results = this.Invoke("AccountUsing", new object[] {
                        UserInfoString,
                        AccountName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Takes only UserInfoString, so the Invoke array has two entries, and ErrorMessage is
        /// still read from index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMoneyAccountBalanceList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMoneyAccountBalanceList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMoneyAccountBalanceList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// Same two-entry request as GetMoneyAccountBalanceList, with the DataSet read from index
        /// 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSummaryCategoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSummaryCategoryList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetSummaryCategoryList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// ClassBank.Load merges this DataSet and reads the "金融机构名称" column of its first table, so
        /// that caller depends on the table order and column name the service returns.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBankList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBankList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetBankList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// ClassBank.UpdateList reaches this through Add, sending the fixed memo "系统自动增加项目" for
        /// names typed into a combo box.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertBank", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertBank(string UserInfoString, string BankName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertBank", new object[] {
                        UserInfoString,
                        BankName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// OldBankName comes before BankName in both the signature and the array; swapping them in
        /// the array would send the new name as the old one.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateBank", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateBank(string UserInfoString, string OldBankName, string BankName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateBank", new object[] {
                        UserInfoString,
                        OldBankName,
                        BankName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Called by ClassBank.Delete, which reloads the bank list only after a true result.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteBank", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteBank(string UserInfoString, string BankName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteBank", new object[] {
                        UserInfoString,
                        BankName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// When called from ClassCategory, Category is "收入" or "支出". The returned first table must
        /// carry the matching "收入分类" or "支出分类" column and a "状态" column for FillComboBox.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCategoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCategoryList(string UserInfoString, string Category, ref string ErrorMessage) {
            object[] results = this.Invoke("GetCategoryList", new object[] {
                        UserInfoString,
                        Category,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// InsertCategory and UpdateCategory share an identical parameter list; only the operation
        /// name sent to the server differs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertCategory(string UserInfoString, string Category, string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertCategory", new object[] {
                        UserInfoString,
                        Category,
                        Name,
                        SummaryCategory,
                        Status,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Category and Name are sent with no separate old name, so the service can only find the
        /// row by this pair.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateCategory(string UserInfoString, string Category, string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateCategory", new object[] {
                        UserInfoString,
                        Category,
                        Name,
                        SummaryCategory,
                        Status,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Category and Name select the row; ClassCategory supplies Category from its constructor.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCategory(string UserInfoString, string Category, string Name, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteCategory", new object[] {
                        UserInfoString,
                        Category,
                        Name,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// ClassCategory.AllowDelete returns the negation of this result and returns false when the
        /// call throws.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CategoryUsing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CategoryUsing(string UserInfoString, string Category, string Name, ref string ErrorMessage) {
            object[] results = this.Invoke("CategoryUsing", new object[] {
                        UserInfoString,
                        Category,
                        Name,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
