// WebServiceReport: the web methods of the money-flow reports (经营状况流水账, 现金流/净利润汇总表, 资金账户, 库存账明细, 应收应付) and of the bills they drill to.
namespace ClassLibraryOperation.ReportService {
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// The operation string passed to Call repeats the method name and the last segment of the
        /// SOAP action. Nothing here derives one from another, so renaming the method alone changes
        /// neither the action nor the string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetBusinessFlow")]
        public DataSet GetBusinessFlow(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetBusinessFlow", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetIncomeExpendFlowSummary")]
        public DataSet GetIncomeExpendFlowSummary(string UserInfoString, string Account, System.DateTime StartDate, System.DateTime EndDate, string Category, string FirstCategory, string SecondCategory, ref string ErrorMessage) {
            // Account, Category, FirstCategory and SecondCategory are all strings sent by
            // position: Account, StartDate, EndDate, Category, FirstCategory, SecondCategory. A
            // swap among them compiles and sends the wrong value with no error here.
            return Call("GetIncomeExpendFlowSummary", ref ErrorMessage, UserInfoString, Account, StartDate, EndDate, Category, FirstCategory, SecondCategory);
        }

        [SoapDocumentMethod("http://tempuri.org/GetCapitalAccountSummary")]
        public DataSet GetCapitalAccountSummary(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetCapitalAccountSummary", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetCapitalAccountDetail")]
        public DataSet GetCapitalAccountDetail(string UserInfoString, string Account, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // Takes the Account that GetCapitalAccountSummary lacks, placed before the dates, so
            // the summary and a per-account detail can share one date pair.
            return Call("GetCapitalAccountDetail", ref ErrorMessage, UserInfoString, Account, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetCapitalProfitSummary")]
        public DataSet GetCapitalProfitSummary(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // Takes the same inputs as GetCapitalAccountSummary; only the operation name differs.
            return Call("GetCapitalProfitSummary", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageDetail")]
        public DataSet GetMerchandiseStorageDetail(string UserInfoString, string Warehouse, string MerchandiseID, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // Warehouse and then MerchandiseID, both strings, come before the dates. Their order
            // in the Call arguments is the only thing that ties each value to its meaning.
            return Call("GetMerchandiseStorageDetail", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseID, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutAllBook")]
        public DataSet GetAccountReceivableDuePayoutAllBook(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // Nine receivable and payable operations follow, All, OnlyYSYF and OnlyZJCJ, each in
            // Book, Detail and Summay form, and all take the same user string and date pair. Only
            // the operation string tells them apart, so a wrong string calls another of them with
            // no compile-time sign.
            return Call("GetAccountReceivableDuePayoutAllBook", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutAllDetail")]
        public DataSet GetAccountReceivableDuePayoutAllDetail(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // The dates are sent without any check that StartDate comes before EndDate.
            return Call("GetAccountReceivableDuePayoutAllDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutAllSummay")]
        public DataSet GetAccountReceivableDuePayoutAllSummay(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // Summay is spelled the same way in the method, the action and the string, so the
            // three agree.
            return Call("GetAccountReceivableDuePayoutAllSummay", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyYSYFBook")]
        public DataSet GetAccountReceivableDuePayoutOnlyYSYFBook(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            // The OnlyYSYF versions repeat the inputs of the All trio exactly.
            return Call("GetAccountReceivableDuePayoutOnlyYSYFBook", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyYSYFDetail")]
        public DataSet GetAccountReceivableDuePayoutOnlyYSYFDetail(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetAccountReceivableDuePayoutOnlyYSYFDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyYSYFSummay")]
        public DataSet GetAccountReceivableDuePayoutOnlyYSYFSummay(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetAccountReceivableDuePayoutOnlyYSYFSummay", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// The OnlyZJCJ versions keep the same three forms and inputs; Book, Detail and Summay
        /// differ only in the string's suffix.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyZJCJBook")]
        public DataSet GetAccountReceivableDuePayoutOnlyZJCJBook(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetAccountReceivableDuePayoutOnlyZJCJBook", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyZJCJDetail")]
        public DataSet GetAccountReceivableDuePayoutOnlyZJCJDetail(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetAccountReceivableDuePayoutOnlyZJCJDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetAccountReceivableDuePayoutOnlyZJCJSummay")]
        public DataSet GetAccountReceivableDuePayoutOnlyZJCJSummay(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetAccountReceivableDuePayoutOnlyZJCJSummay", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// The parameter is named StockID here while the other ID lookups use ID. Either way it is
        /// sent in the same second position.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetJHDBYID")]
        public DataSet GetJHDBYID(string UserInfoString, string StockID, ref string ErrorMessage) {
            return Call("GetJHDBYID", ref ErrorMessage, UserInfoString, StockID);
        }

        /// <summary>
        /// The ID lookups from here on each send the user string and one ID string, in that order,
        /// and return whatever DataSet Call gives back.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetFKDBYID")]
        public DataSet GetFKDBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetFKDBYID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetYBSKDByID")]
        public DataSet GetYBSKDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetYBSKDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetYBFKDByID")]
        public DataSet GetYBFKDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetYBFKDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetTXFKDByID")]
        public DataSet GetTXFKDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetTXFKDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetZZDByID")]
        public DataSet GetZZDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetZZDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetDBDByID")]
        public DataSet GetDBDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetDBDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetBHDByID")]
        public DataSet GetBHDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetBHDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPALByIDLQP")]
        public DataSet GetPALByIDLQP(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetPALByIDLQP", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPDDByID")]
        public DataSet GetPDDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetPDDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSPJRDByID")]
        public DataSet GetSPJRDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetSPJRDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSPHCDByID")]
        public DataSet GetSPHCDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetSPHCDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSPJCDByID")]
        public DataSet GetSPJCDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetSPJCDByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSPHRDByID")]
        public DataSet GetSPHRDByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetSPHRDByID", ref ErrorMessage, UserInfoString, ID);
        }

        /// <summary>
        /// BYID is in capitals here, in the method, the action and the string alike, while
        /// GetYBSKDByID and others use ByID.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPresentBillBYID")]
        public DataSet GetPresentBillBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetPresentBillBYID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetMoneyJRHUJCHRD")]
        public DataSet GetMoneyJRHUJCHRD(string UserInfoString, string ID, string BusinessType, ref string ErrorMessage) {
            // BusinessType is a third string after ID, and as with the other lookups nothing
            // checks its value before sending.
            return Call("GetMoneyJRHUJCHRD", ref ErrorMessage, UserInfoString, ID, BusinessType);
        }

        // Returns the opening and closing money of the account besides the rows.
        [SoapDocumentMethod("http://tempuri.org/GetCapitalFlowSummary")]
        public DataSet GetCapitalFlowSummary(string UserInfoString, string Account, System.DateTime StartDate, System.DateTime EndDate, ref decimal BeginMoney, ref decimal EndMoney, ref string ErrorMessage) {
            // Unlike the other methods, this one calls Invoke itself and unpacks the result array,
            // so two decimal ref values can come back as well as ErrorMessage. All seven values
            // are sent in parameter order, including the incoming BeginMoney, EndMoney and
            // ErrorMessage.
            object[] results = this.Invoke("GetCapitalFlowSummary", new object[] { UserInfoString, Account, StartDate, EndDate, BeginMoney, EndMoney, ErrorMessage });
            // The array is read with the return value first, then the ref values in declared
            // order: index 0 is the DataSet, 1 BeginMoney, 2 EndMoney, 3 ErrorMessage. Unboxing
            // needs an actual boxed decimal, so a null or another numeric type at that index
            // throws.
            BeginMoney = (decimal)results[1];
            // The ref values are written one at a time. If results[2] fails to unbox, BeginMoney
            // already holds the new value while EndMoney and ErrorMessage keep the values passed
            // in.
            EndMoney = (decimal)results[2];
            // The string cast accepts null, unlike the decimal unboxing above.
            ErrorMessage = (string)results[3];
            // The cast to DataSet is a hard cast: a result of another type throws, and a null
            // result is returned as null.
            return (DataSet)results[0];
        }
    }
}
