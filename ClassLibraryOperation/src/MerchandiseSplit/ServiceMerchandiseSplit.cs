/*
 * Client proxy for a SOAP web service that lists, creates, updates and queries split records.
 * Every public method funnels through the private Call helper. Call appends ErrorMessage to the
 * argument list, invokes the operation, copies the returned error text back, and hands the raw
 * return value to the method to cast. Calls are independent and blocking, and share only inherited
 * settings such as Url.
 */
namespace ClassLibraryOperation.MerchandiseSplit {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The binding name and namespace belong to the message contract with the service.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="ServiceMerchandiseSplitSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseSplit : SoapHttpClientProtocol {

        /// <summary>
        /// Fixed default endpoint. Callers can reassign Url before any call.
        /// </summary>
        public ServiceMerchandiseSplit() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceMerchandiseSplit.asmx";
        }

        /// <summary>
        /// Invoke finds the message layout by method name, so Method must equal the name of the
        /// attributed public method calling it. Reading results[1] as the error text works because
        /// each caller has exactly one ref parameter.
        /// </summary>
        object Call(string Method, ref string ErrorMessage, params object[] Args) {
            // One extra slot so that ErrorMessage always travels last. For example, DeleteSplit
            // with two arguments builds a three-element array: UserInfoString, SplitID,
            // ErrorMessage.
            object[] a = new object[Args.Length + 1];
            Args.CopyTo(a, 0);
            a[Args.Length] = ErrorMessage;
            object[] results = this.Invoke(Method, a);
            // The server's error text replaces the caller's value instead of being appended to it.
            ErrorMessage = (string)results[1];
            // Returned as object. Each caller casts it, and a mismatch throws InvalidCastException
            // there.
            return results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetSplitList")]
        public DataSet GetSplitList(string UserInfoString, string Warehouse, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return (DataSet)Call("GetSplitList", ref ErrorMessage, UserInfoString, Warehouse, FromDate, BeforeDate); }
        [SoapDocumentMethod("http://tempuri.org/DeleteSplit")]
        public bool DeleteSplit(string UserInfoString, string SplitID, ref string ErrorMessage) { return (bool)Call("DeleteSplit", ref ErrorMessage, UserInfoString, SplitID); }
        [SoapDocumentMethod("http://tempuri.org/NewSplitID")]
        public string NewSplitID(string UserInfoString, ref string ErrorMessage) { return (string)Call("NewSplitID", ref ErrorMessage, UserInfoString); }
        [SoapDocumentMethod("http://tempuri.org/SplitIDExist")]
        public bool SplitIDExist(string UserInfoString, string SplitID, ref string ErrorMessage) { return (bool)Call("SplitIDExist", ref ErrorMessage, UserInfoString, SplitID); }
        [SoapDocumentMethod("http://tempuri.org/InsertSplitInfo")]
        public bool InsertSplitInfo(string UserInfoString, string SplitID, DateTime SplitDate, string Warehouse, string MerchandiseName, decimal Amount, string Staff, ref string ErrorMessage) { return (bool)Call("InsertSplitInfo", ref ErrorMessage, UserInfoString, SplitID, SplitDate, Warehouse, MerchandiseName, Amount, Staff); }
        [SoapDocumentMethod("http://tempuri.org/UpdateSplitBaseInfo")]
        public bool UpdateSplitBaseInfo(string UserInfoString, string SplitID, DateTime SplitDate, string Warehouse, string MerchandiseName, decimal Amount, string Staff, ref string ErrorMessage) { return (bool)Call("UpdateSplitBaseInfo", ref ErrorMessage, UserInfoString, SplitID, SplitDate, Warehouse, MerchandiseName, Amount, Staff); }
        [SoapDocumentMethod("http://tempuri.org/GetSplit")]
        public DataSet GetSplit(string UserInfoString, string SplitID, ref string ErrorMessage) { return (DataSet)Call("GetSplit", ref ErrorMessage, UserInfoString, SplitID); }
        [SoapDocumentMethod("http://tempuri.org/GetSplitIDListByStock")]
        public DataSet GetSplitIDListByStock(string UserInfoString, string StockID, int Number, ref string ErrorMessage) { return (DataSet)Call("GetSplitIDListByStock", ref ErrorMessage, UserInfoString, StockID, Number); }
        [SoapDocumentMethod("http://tempuri.org/GetSplitIDListByStockID")]
        public DataSet GetSplitIDListByStockID(string UserInfoString, string StockID, ref string ErrorMessage) { return (DataSet)Call("GetSplitIDListByStockID", ref ErrorMessage, UserInfoString, StockID); }
        [SoapDocumentMethod("http://tempuri.org/GetSplitIDListByCombin")]
        public DataSet GetSplitIDListByCombin(string UserInfoString, string CombinID, ref string ErrorMessage) { return (DataSet)Call("GetSplitIDListByCombin", ref ErrorMessage, UserInfoString, CombinID); }
        [SoapDocumentMethod("http://tempuri.org/GetSplitIDListByInitStorageBalance")]
        public DataSet GetSplitIDListByInitStorageBalance(string UserInfoString, string WarehouseName, string MerchandiseID, ref string ErrorMessage) { return (DataSet)Call("GetSplitIDListByInitStorageBalance", ref ErrorMessage, UserInfoString, WarehouseName, MerchandiseID); }
    }
}
