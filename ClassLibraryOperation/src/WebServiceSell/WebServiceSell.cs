// Proxy for WebServiceSell.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.WebServiceSell {

    /// <summary>
    /// The debugger steps over these proxy methods, and the binding attribute supplies the binding
    /// name and the XML namespace shared with every method attribute in the class.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSellSoap", Namespace="http://tempuri.org/")]
    public class WebServiceSell : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Each new instance points at the endpoint below until a caller sets Url, and timeout and
        /// credentials keep the base class defaults unless they are set too.
        /// </summary>
        public WebServiceSell() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceSell.asmx";
        }

        /// <summary>
        /// The SOAPAction names the operation on the wire, and document-literal wrapped encoding
        /// places the parameters as child elements of one element named GetSellList.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSellList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSellList(string UserInfoString, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // DateFrom and DateTo go out as XML dateTime values; the service, not the proxy,
            // decides how the range bounds are applied.
            object[] results = this.Invoke("GetSellList", new object[] {UserInfoString, DateFrom, DateTo, ErrorMessage});
            // Index 0 of the reply is the return value and index 1 is the ref ErrorMessage, whose
            // incoming value is also sent, so any old message left in the caller's variable
            // travels with the request.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSellAllDataList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSellAllDataList(string UserInfoString, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // The parameters are the same as GetSellList's and only the operation name differs, so
            // the name string alone picks which server method runs; exchanging the two strings
            // would exchange the results with no error.
            object[] results = this.Invoke("GetSellAllDataList", new object[] {UserInfoString, DateFrom, DateTo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSellDetailList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSellDetailList(string UserInfoString, string SellID, ref string ErrorMessage) {
            object[] results = this.Invoke("GetSellDetailList", new object[] {UserInfoString, SellID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SellIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SellIDExist(string UserInfoString, string SellID, ref string ErrorMessage) {
            // The cast unboxes a bool from index 0; Invoke throws on a SOAP fault before this
            // point, so a failed call never reaches the cast.
            object[] results = this.Invoke("SellIDExist", new object[] {UserInfoString, SellID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewSellID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewSellID(string UserInfoString, ref string ErrorMessage) {
            // The identifier comes back as a string, and the proxy stores nothing between calls,
            // so each call is independent and the caller carries any SellID from one call to the
            // next.
            object[] results = this.Invoke("GetNewSellID", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertSell", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertSell(string UserInfoString, string SellID, System.DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Thirteen values go out in signature order, with Money and ReceivedMoney serialized
            // as decimals without rounding; the array position, not the variable name, decides
            // which server parameter receives each value.
            object[] results = this.Invoke("InsertSell", new object[] {UserInfoString, SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSell", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSell(string UserInfoString, string SellID, System.DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // UpdateSell sends the same thirteen values in the same order as InsertSell, so the
            // two arrays stay aligned only if both signatures are edited together.
            object[] results = this.Invoke("UpdateSell", new object[] {UserInfoString, SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSell", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteSell(string UserInfoString, string SellID, ref string ErrorMessage) {
            // Only the user string and the identifier are sent; whatever happens to related detail
            // rows is decided by the service.
            object[] results = this.Invoke("DeleteSell", new object[] {UserInfoString, SellID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertSellDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertSellDetail(string UserInfoString, string SellID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage) {
            // Number goes out as an int beside SellID, the same pair DeleteSellDetail takes, and
            // the four decimals are sent as given, with no check here that Price and Amount agree
            // with Money.
            object[] results = this.Invoke("InsertSellDetail", new object[] {UserInfoString, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateSellDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateSellDetail(string UserInfoString, string SellID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage) {
            // The twelve values and their order match InsertSellDetail exactly, and only the
            // operation name that Invoke uses to find this method differs.
            object[] results = this.Invoke("UpdateSellDetail", new object[] {UserInfoString, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteSellDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteSellDetail(string UserInfoString, string SellID, int Number, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteSellDetail", new object[] {UserInfoString, SellID, Number, ErrorMessage});
            // Index 1 is copied back whether the result is true or false, so after a false result
            // ErrorMessage holds whatever text the service put there.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
