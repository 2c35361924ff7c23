// WebServiceReport: the web methods of the stock and money reports.
namespace ClassLibraryOperation.ReportService {
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// The first four methods here take no date range. Call sends UserInfoString and
        /// ErrorMessage only, except in GetStorageBalanceByWareHouse, which adds Warehouse.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageAlert")]
        public DataSet GetMerchandiseStorageAlert(string UserInfoString, ref string ErrorMessage) {
            return Call("GetMerchandiseStorageAlert", ref ErrorMessage, UserInfoString);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStorageBalance")]
        public DataSet GetStorageBalance(string UserInfoString, ref string ErrorMessage) {
            return Call("GetStorageBalance", ref ErrorMessage, UserInfoString);
        }

        /// <summary>
        /// Warehouse is the only filter and goes second, so Call's array is [UserInfoString,
        /// Warehouse, ErrorMessage].
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStorageBalanceByWareHouse")]
        public DataSet GetStorageBalanceByWareHouse(string UserInfoString, string Warehouse, ref string ErrorMessage) {
            return Call("GetStorageBalanceByWareHouse", ref ErrorMessage, UserInfoString, Warehouse);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStorageTypeList")]
        public DataSet GetStorageTypeList(string UserInfoString, ref string ErrorMessage) {
            return Call("GetStorageTypeList", ref ErrorMessage, UserInfoString);
        }

        /// <summary>
        /// The dates are written as System.DateTime because this file imports no System namespace.
        /// The argument order matches GetStorageChangeList.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStorageChangeWithNameList")]
        public DataSet GetStorageChangeWithNameList(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string Warehouse, ref string ErrorMessage) {
            return Call("GetStorageChangeWithNameList", ref ErrorMessage, UserInfoString, StartDate, EndDate, Warehouse);
        }
    }
}
