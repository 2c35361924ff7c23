// Proxy for WebServiceMerchandiseBorrow.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.MerchandiseBorrow {

    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these wrappers, and the designer category
    /// opens the class as code.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMerchandiseBorrowSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMerchandiseBorrow : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Sets only a default Url; ClassGoodsBill.Call rewrites it with the configured server
        /// address before each use.
        /// </summary>
        public WebServiceMerchandiseBorrow() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMerchandiseBorrow.asmx";
        }

        /// <summary>
        /// Every method here is a document/literal, wrapped SOAP call. The action string, argument
        /// names and argument order must match the web method on the server, since Invoke sends the
        /// array in parameter order.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBillList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBillList(string UserInfoString, string Kind, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // The ref ErrorMessage is sent as an input value and comes back among the results:
            // results[0] is the return value and the rest are the ref values in signature order.
            object[] results = this.Invoke("GetBillList", new object[] {UserInfoString, Kind, DateFrom, DateTo, ErrorMessage});
            // ErrorMessage is overwritten with the server's value, not appended, which is why
            // callers pass a fresh local string.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBillAllDataList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBillAllDataList(string UserInfoString, string Kind, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // Same request shape as GetBillList, sent to a different web method.
            object[] results = this.Invoke("GetBillAllDataList", new object[] {UserInfoString, Kind, DateFrom, DateTo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBillDetailList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBillDetailList(string UserInfoString, string Kind, string BillID, ref string ErrorMessage) {
            // BillID narrows the result to the lines of one bill of the given Kind.
            object[] results = this.Invoke("GetBillDetailList", new object[] {UserInfoString, Kind, BillID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/BillIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool BillIDExist(string UserInfoString, string Kind, string BillID, ref string ErrorMessage) {
            // The bool answer is unboxed from results[0], and the server's message still comes
            // back in results[1].
            object[] results = this.Invoke("BillIDExist", new object[] {UserInfoString, Kind, BillID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewBillID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewBillID(string UserInfoString, string Kind, ref string ErrorMessage) {
            // No bill number is sent; the server returns the new ID as results[0].
            object[] results = this.Invoke("GetNewBillID", new object[] {UserInfoString, Kind, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveBill", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveBill(string UserInfoString, string Kind, bool IsNew, string BillID, System.DateTime BillDate, string Bargainer, decimal Money, string Staff, string Memo, ref string ErrorMessage) {
            // Ten values in the exact order of the server's SaveBill; callers pass IsNew true for
            // Add and false for Update.
            object[] results = this.Invoke("SaveBill", new object[] {UserInfoString, Kind, IsNew, BillID, BillDate, Bargainer, Money, Staff, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteBill", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteBill(string UserInfoString, string Kind, string BillID, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteBill", new object[] {UserInfoString, Kind, BillID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveBillDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveBillDetail(string UserInfoString, string Kind, string BillID, int Number, string SourceID, int SourceNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage) {
            // Fourteen values, with Number, SourceID and SourceNumber between BillID and
            // MerchandiseID; that order must be kept.
            object[] results = this.Invoke("SaveBillDetail", new object[] {UserInfoString, Kind, BillID, Number, SourceID, SourceNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteBillDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteBillDetail(string UserInfoString, string Kind, string BillID, int Number, ref string ErrorMessage) {
            // The line is identified by bill number plus its Number.
            object[] results = this.Invoke("DeleteBillDetail", new object[] {UserInfoString, Kind, BillID, Number, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNotReturnAmount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetNotReturnAmount(string UserInfoString, string Kind, string BillID, int Number, ref decimal Amount, ref string ErrorMessage) {
            // Two ref parameters: Amount and ErrorMessage are both sent and both returned, as
            // results[1] and results[2] in signature order.
            object[] results = this.Invoke("GetNotReturnAmount", new object[] {UserInfoString, Kind, BillID, Number, Amount, ErrorMessage});
            // Amount is read from index 1 before ErrorMessage from index 2; swapping the indexes
            // would try to unbox a string as a decimal and throw.
            Amount = ((decimal)(results[1]));
            ErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBalanceListByMerchandiseID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBalanceListByMerchandiseID(string UserInfoString, string Kind, string MerchandiseID, ref string ErrorMessage) {
            // Returns the balance list for one merchandise ID within the given Kind.
            object[] results = this.Invoke("GetBalanceListByMerchandiseID", new object[] {UserInfoString, Kind, MerchandiseID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ReturnMerchandise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ReturnMerchandise(string UserInfoString, string Kind, string BillID, ref string ReturnID, ref string ErrorMessage) {
            // ReturnID is sent with its incoming value and replaced by results[1], the return
            // bill's number; ErrorMessage comes from results[2].
            object[] results = this.Invoke("ReturnMerchandise", new object[] {UserInfoString, Kind, BillID, ReturnID, ErrorMessage});
            ReturnID = ((string)(results[1]));
            ErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
    }
}
