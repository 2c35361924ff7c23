/*
 * SOAP client for the merchandise combining web service; every public method forwards through the
 * private Call helper. Each method passes its arguments in signature order. Call appends the
 * current ErrorMessage as the last argument, invokes the web method, writes results[1] back into
 * ErrorMessage, and returns results[0] for the method to cast to its declared type.
 */
namespace ClassLibraryOperation.ServiceMerchandiseCombin {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="ServiceMerchandiseCombinSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseCombin : SoapHttpClientProtocol {

        /// <summary>
        /// Sets only a default Url; callers may replace it before invoking.
        /// </summary>
        public ServiceMerchandiseCombin() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceMerchandiseCombin.asmx";
        }

        /// <summary>
        /// Method must equal the name of the public method calling it, because Invoke looks up that
        /// method's SOAP attribute by name. DeleteCombin(u, id, ref e) sends the array {u, id, e}.
        /// Only one ref value, ErrorMessage, can come back this way.
        /// </summary>
        object Call(string Method, ref string ErrorMessage, params object[] Args) {
            object[] a = new object[Args.Length + 1];
            Args.CopyTo(a, 0);
            a[Args.Length] = ErrorMessage;
            object[] results = this.Invoke(Method, a);
            ErrorMessage = (string)results[1];
            return results[0];
        }

        /// <summary>
        /// These attributes give only the action, leaving request namespace, use and parameter
        /// style at their defaults.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCombinList")]
        public DataSet GetCombinList(string UserInfoString, string Warehouse, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return (DataSet)Call("GetCombinList", ref ErrorMessage, UserInfoString, Warehouse, FromDate, BeforeDate); }
        [SoapDocumentMethod("http://tempuri.org/DeleteCombin")]
        public bool DeleteCombin(string UserInfoString, string CombinID, ref string ErrorMessage) { return (bool)Call("DeleteCombin", ref ErrorMessage, UserInfoString, CombinID); }
        [SoapDocumentMethod("http://tempuri.org/NewCombinID")]
        public string NewCombinID(string UserInfoString, ref string ErrorMessage) { return (string)Call("NewCombinID", ref ErrorMessage, UserInfoString); }
        [SoapDocumentMethod("http://tempuri.org/CombinIDExist")]
        public bool CombinIDExist(string UserInfoString, string CombinID, ref string ErrorMessage) { return (bool)Call("CombinIDExist", ref ErrorMessage, UserInfoString, CombinID); }
        [SoapDocumentMethod("http://tempuri.org/InsertCombinInfo")]
        public bool InsertCombinInfo(string UserInfoString, string CombinID, DateTime CombinDate, string Warehouse, string MerchandiseName, decimal Amount, decimal InPrice, string Staff, ref string ErrorMessage) { return (bool)Call("InsertCombinInfo", ref ErrorMessage, UserInfoString, CombinID, CombinDate, Warehouse, MerchandiseName, Amount, InPrice, Staff); }
        [SoapDocumentMethod("http://tempuri.org/UpdateCombinBaseInfo")]
        public bool UpdateCombinBaseInfo(string UserInfoString, string CombinID, DateTime CombinDate, string Warehouse, string MerchandiseName, decimal Amount, decimal InPrice, string Staff, ref string ErrorMessage) { return (bool)Call("UpdateCombinBaseInfo", ref ErrorMessage, UserInfoString, CombinID, CombinDate, Warehouse, MerchandiseName, Amount, InPrice, Staff); }
        /// <summary>
        /// The casts unbox results[0] to the exact declared type, so the server must return that
        /// type.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMaxCombinAmount")]
        public decimal GetMaxCombinAmount(string UserInfoString, string Warehouse, string MerchandiseName, ref string ErrorMessage) { return (decimal)Call("GetMaxCombinAmount", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseName); }
        [SoapDocumentMethod("http://tempuri.org/GetCombinMerchandiseInPrice")]
        public decimal GetCombinMerchandiseInPrice(string UserInfoString, string Warehouse, string MerchandiseName, ref string ErrorMessage) { return (decimal)Call("GetCombinMerchandiseInPrice", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseName); }
        [SoapDocumentMethod("http://tempuri.org/GetCombin")]
        public DataSet GetCombin(string UserInfoString, string CombinID, ref string ErrorMessage) { return (DataSet)Call("GetCombin", ref ErrorMessage, UserInfoString, CombinID); }
        [SoapDocumentMethod("http://tempuri.org/GetCombinIDListBySplit")]
        public DataSet GetCombinIDListBySplit(string UserInfoString, string SplitID, ref string ErrorMessage) { return (DataSet)Call("GetCombinIDListBySplit", ref ErrorMessage, UserInfoString, SplitID); }
    }
}
