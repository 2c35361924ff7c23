// WebServiceReport: the web methods of the money books and summaries.
namespace ClassLibraryOperation.ReportService {
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// Each method here passes Call the operation name, ErrorMessage by ref, and the other
        /// parameters in declared order. The name string is separate from the method name, so
        /// renaming the method does not change the operation called. Kind is sent as a plain
        /// string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetIncomePayoutList")]
        public DataSet GetIncomePayoutList(string UserInfoString, string Kind, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetIncomePayoutList", ref ErrorMessage, UserInfoString, Kind, StartDate, EndDate);
        }

        /// <summary>
        /// Unlike GetIncomePayoutList, no Kind is sent, only the user string and the dates.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetIncomePayoutSummary")]
        public DataSet GetIncomePayoutSummary(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetIncomePayoutSummary", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// Only UserInfoString goes out; this method sends no date range.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetAccountBalanceSummary")]
        public DataSet GetAccountBalanceSummary(string UserInfoString, ref string ErrorMessage) {
            return Call("GetAccountBalanceSummary", ref ErrorMessage, UserInfoString);
        }

        [SoapDocumentMethod("http://tempuri.org/GetDebtSummary")]
        public DataSet GetDebtSummary(string UserInfoString, ref string ErrorMessage) {
            return Call("GetDebtSummary", ref ErrorMessage, UserInfoString);
        }

        /// <summary>
        /// Account comes before the dates in both the signature and the Call arguments.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMoneyAccountBook")]
        public DataSet GetMoneyAccountBook(string UserInfoString, string Account, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMoneyAccountBook", ref ErrorMessage, UserInfoString, Account, StartDate, EndDate);
        }

        /// <summary>
        /// Bargainer takes the slot that Account has in GetMoneyAccountBook, second after the user
        /// string.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMoneyBLBook")]
        public DataSet GetMoneyBLBook(string UserInfoString, string Bargainer, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMoneyBLBook", ref ErrorMessage, UserInfoString, Bargainer, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetIncomeDetailList")]
        public DataSet GetIncomeDetailList(string UserInfoString, string Account, System.DateTime StartDate, System.DateTime EndDate, ref string ErrorMessage) {
            return Call("GetIncomeDetailList", ref ErrorMessage, UserInfoString, Account, StartDate, EndDate);
        }

        /// <summary>
        /// Kind and Bargainer are both strings, so swapping them in the Call arguments would still
        /// compile and send each value in the other's place.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseBLBalanceList")]
        public DataSet GetMerchandiseBLBalanceList(string UserInfoString, string Kind, string Bargainer, ref string ErrorMessage) {
            return Call("GetMerchandiseBLBalanceList", ref ErrorMessage, UserInfoString, Kind, Bargainer);
        }
    }
}
