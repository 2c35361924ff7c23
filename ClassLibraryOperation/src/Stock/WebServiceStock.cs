// Proxy for WebServiceStock.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.Stock {

    /// <summary>
    /// Same attributes as the other proxies: the debugger steps through it and the designer treats
    /// it as code. The binding name and namespace must match the service's WSDL.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceStockSoap", Namespace="http://tempuri.org/")]
    public class WebServiceStock : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// This is the default endpoint. ClassStock.Service passes it through ClassData.SetUrl and
        /// replaces it before each use.
        /// </summary>
        public WebServiceStock() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceStock.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStockList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStockList(string UserInfoString, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // Every method here uses a one-line array, still in parameter order with ErrorMessage
            // last. ClassStock.Load treats a null DataSet here, or any server text in
            // ErrorMessage, as failure.
            object[] results = this.Invoke("GetStockList", new object[] {UserInfoString, DateFrom, DateTo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStockAllDataList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStockAllDataList(string UserInfoString, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // Same parameters as GetStockList. ClassStock.LoadAllData hands this DataSet to its
            // caller without caching it.
            object[] results = this.Invoke("GetStockAllDataList", new object[] {UserInfoString, DateFrom, DateTo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStockDetailList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStockDetailList(string UserInfoString, string StockID, ref string ErrorMessage) {
            // Called by ClassStockDetail.Load and again after every line insert, update and
            // delete, so one change costs two round trips.
            object[] results = this.Invoke("GetStockDetailList", new object[] {UserInfoString, StockID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StockIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool StockIDExist(string UserInfoString, string StockID, ref string ErrorMessage) {
            // The bool is the answer and ErrorMessage the failure signal. ClassStock.StockIDExist
            // judges success on ErrorMessage alone.
            object[] results = this.Invoke("StockIDExist", new object[] {UserInfoString, StockID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewStockID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewStockID(string UserInfoString, ref string ErrorMessage) {
            // Returns a string. ClassStock.GetNewStockID treats an empty string as failure even
            // when no server text comes back.
            object[] results = this.Invoke("GetNewStockID", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertStock", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertStock(string UserInfoString, string StockID, System.DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage) {
            // Twelve values: UserInfoString, ten bill fields and ErrorMessage. Money and
            // PaiedMoney are decimal, so they travel as XML decimals without binary floating-point
            // rounding.
            object[] results = this.Invoke("InsertStock", new object[] {UserInfoString, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStock", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateStock(string UserInfoString, string StockID, System.DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage) {
            // Same field order as InsertStock. ClassStock.Add and ClassStock.Update take identical
            // argument lists, so the two web methods must stay in step.
            object[] results = this.Invoke("UpdateStock", new object[] {UserInfoString, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteStock", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteStock(string UserInfoString, string StockID, ref string ErrorMessage) {
            // On success, ClassStock.Delete drops the cached row and its detail object at the same
            // index.
            object[] results = this.Invoke("DeleteStock", new object[] {UserInfoString, StockID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertStockDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertStockDetail(string UserInfoString, string StockID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage) {
            // Number is the line's 单内序号 within the bill; ClassStockDetail.GetNewNumber computes
            // the next free one from its cache.
            object[] results = this.Invoke("InsertStockDetail", new object[] {UserInfoString, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStockDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateStockDetail(string UserInfoString, string StockID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage) {
            // The argument order is the same as InsertStockDetail, with Number third after
            // StockID.
            object[] results = this.Invoke("UpdateStockDetail", new object[] {UserInfoString, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteStockDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteStockDetail(string UserInfoString, string StockID, int Number, ref string ErrorMessage) {
            // Besides UserInfoString and the ref ErrorMessage, only StockID and Number are sent.
            object[] results = this.Invoke("DeleteStockDetail", new object[] {UserInfoString, StockID, Number, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateREFCost", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateREFCost(string UserInfoString, string StockID, ref string ErrorMessage) {
            // Takes a bill ID. The one-argument ClassStock.UpdateREFCost calls it and ignores the
            // result.
            object[] results = this.Invoke("UpdateREFCost", new object[] {UserInfoString, StockID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseREFCost", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseREFCost(string UserInfoString, string MerchandiseID, decimal REFPrice, ref string ErrorMessage) {
            // Takes a merchandise ID and a price instead of a bill. It backs the
            // ClassStock.UpdateREFCost overload that reports failures through ErrorMessage.
            object[] results = this.Invoke("UpdateMerchandiseREFCost", new object[] {UserInfoString, MerchandiseID, REFPrice, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
