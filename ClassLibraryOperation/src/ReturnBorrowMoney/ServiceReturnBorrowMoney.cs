// Proxy for the ServiceReturnBorrowMoney.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.ReturnBorrowMoney {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Declares the SOAP binding that the methods below belong to; every SOAP action URI and
    /// request/response namespace in this class uses the same namespace given here.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceReturnBorrowMoneySoap", Namespace="http://tempuri.org/")]
    public class ServiceReturnBorrowMoney : SoapHttpClientProtocol {
        /// <summary>
        /// Sets the default endpoint. The Url property can be reassigned after construction, and
        /// every Invoke posts to whatever Url holds at call time.
        /// </summary>
        public ServiceReturnBorrowMoney() { this.Url = "http://localhost/SCBE00V2007Service/ServiceReturnBorrowMoney.asmx"; }

        /// <summary>
        /// Wrapped document/literal means the request body is one element named
        /// GetReturnBorrowMoneyList holding the parameters as child elements, and the SOAPAction
        /// header carries the first URI.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetReturnBorrowMoneyList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetReturnBorrowMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // Invoke matches the array entries to this method's parameters by position, so the
            // order here must stay identical to the signature. ErrorMessage is sent too because it
            // is a ref parameter.
            object[] r = this.Invoke("GetReturnBorrowMoneyList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // Invoke returns the method's return value at index 0, followed by each ref or out
            // parameter in order. Index 1 is therefore the ErrorMessage the server sent back, and
            // it replaces the caller's value rather than adding to it.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewReturnBorrowMoneyID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewReturnBorrowMoneyID(string UserInfoString, ref string ErrorMessage) {
            // With one ref parameter the response array holds two entries: the new ID and the
            // returned error text.
            object[] r = this.Invoke("NewReturnBorrowMoneyID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ReturnBorrowMoneyIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool ReturnBorrowMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("ReturnBorrowMoneyIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            // r[0] is a boxed bool, so the cast unboxes it; r[1] has already overwritten
            // ErrorMessage by this point.
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteReturnBorrowMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteReturnBorrowMoney(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteReturnBorrowMoney", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertReturnBorrowMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertReturnBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Nine inputs plus ErrorMessage go out in signature order, yet the response array
            // still holds only the bool result and the returned ErrorMessage.
            object[] r = this.Invoke("InsertReturnBorrowMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateReturnBorrowMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateReturnBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Packed exactly like the insert call, so both server methods must keep the same
            // parameter order.
            object[] r = this.Invoke("UpdateReturnBorrowMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
