/*
 * Typed SOAP client for the merchandise-stock query service. DataSet-returning calls share one
 * helper, which appends ErrorMessage as the last argument and copies the service's message back.
 * The two calls that return numbers by reference unpack the result array by position themselves.
 * The endpoint is fixed at construction and can be replaced through Url afterwards.
 */
namespace ClassLibraryOperation.WebServiceMerchandiseStorage {
    using System;
    using System.Data;
    using System.Web.Services;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The "code" designer category makes Visual Studio open this class as code rather than in a
    /// designer.
    /// </summary>
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [WebServiceBinding(Name="WebServiceMerchandiseStorageSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMerchandiseStorage : SoapHttpClientProtocol {

        public WebServiceMerchandiseStorage() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMerchandiseStorage.asmx";
        }

        /// <summary>
        /// For example, GetMerchandiseStorageBalanceList(u, w, ref e) sends (u, w, e). The reply
        /// carries the DataSet at index 0 and the updated message at index 1.
        /// </summary>
        DataSet Get(string Method, ref string ErrorMessage, params object[] Args) {
            // The message must be the final argument because the service declares it last; the
            // array is one longer than Args to hold it.
            object[] a = new object[Args.Length + 1];
            Args.CopyTo(a, 0);
            a[Args.Length] = ErrorMessage;
            object[] results = this.Invoke(Method, a);
            ErrorMessage = (string)results[1];
            return (DataSet)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorage")]
        public DataSet GetMerchandiseStorage(string UserInfoString, string Warehouse, string MerchandiseID, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage) { return Get("GetMerchandiseStorage", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseID, DateFrom, DateTo); }
        [SoapDocumentMethod("http://tempuri.org/GetAllMerchandiseStorage")]
        public DataSet GetAllMerchandiseStorage(string UserInfoString, string Warehouse, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage) { return Get("GetAllMerchandiseStorage", ref ErrorMessage, UserInfoString, Warehouse, DateFrom, DateTo); }
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageBalanceList")]
        public DataSet GetMerchandiseStorageBalanceList(string UserInfoString, string Warehouse, ref string ErrorMessage) { return Get("GetMerchandiseStorageBalanceList", ref ErrorMessage, UserInfoString, Warehouse); }
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageBalanceDetailList")]
        public DataSet GetMerchandiseStorageBalanceDetailList(string UserInfoString, string Warehouse, string MerchandiseID, ref string ErrorMessage) { return Get("GetMerchandiseStorageBalanceDetailList", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseID); }
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageBook")]
        public DataSet GetMerchandiseStorageBook(string UserInfoString, string Warehouse, string MerchandiseName, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage) { return Get("GetMerchandiseStorageBook", ref ErrorMessage, UserInfoString, Warehouse, MerchandiseName, BeginDate, EndDate); }
        [SoapDocumentMethod("http://tempuri.org/GetSubMerchandiseStorageBalanceList")]
        public DataSet GetSubMerchandiseStorageBalanceList(string UserInfoString, string Warehouse, ref string ErrorMessage) { return Get("GetSubMerchandiseStorageBalanceList", ref ErrorMessage, UserInfoString, Warehouse); }
        [SoapDocumentMethod("http://tempuri.org/GetSubMerchandiseBatchStorageBalanceList")]
        public DataSet GetSubMerchandiseBatchStorageBalanceList(string UserInfoString, string Warehouse, ref string ErrorMessage) { return Get("GetSubMerchandiseBatchStorageBalanceList", ref ErrorMessage, UserInfoString, Warehouse); }
        [SoapDocumentMethod("http://tempuri.org/LoadMerchandiseStorageBalanceList")]
        public DataSet LoadMerchandiseStorageBalanceList(string UserInfoString, string MerchandiseID, ref string ErrorMessage) { return Get("LoadMerchandiseStorageBalanceList", ref ErrorMessage, UserInfoString, MerchandiseID); }

        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseInitAmount")]
        public bool GetMerchandiseInitAmount(string UserInfoString, string WarehouseName, string MerchandiseID, ref decimal InitAmount, ref string ErrorMessage) {
            // The current InitAmount is sent along with the other inputs. The results come back as
            // the return value, InitAmount, then ErrorMessage, mirroring the ref parameters in
            // declaration order.
            object[] results = this.Invoke("GetMerchandiseInitAmount", new object[] { UserInfoString, WarehouseName, MerchandiseID, InitAmount, ErrorMessage });
            InitAmount = (decimal)results[1];
            ErrorMessage = (string)results[2];
            return (bool)results[0];
        }

        [SoapDocumentMethod("http://tempuri.org/GetOneMerchandiseStorageBalance")]
        public bool GetOneMerchandiseStorageBalance(string UserInfoString, string Warehouse, string MerchandiseID, DateTime CostDate, ref decimal CostPrice, ref decimal Amount, ref string ErrorMessage) {
            // Same layout with two numbers: slot 1 fills CostPrice, slot 2 fills Amount, and slot
            // 3 fills ErrorMessage.
            object[] results = this.Invoke("GetOneMerchandiseStorageBalance", new object[] { UserInfoString, Warehouse, MerchandiseID, CostDate, CostPrice, Amount, ErrorMessage });
            CostPrice = (decimal)results[1];
            Amount = (decimal)results[2];
            ErrorMessage = (string)results[3];
            return (bool)results[0];
        }
    }
}
