// Proxy for the ServiceReturnLoanMoney.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.ReturnLoanMoney {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Binds the methods of this proxy to the ServiceReturnLoanMoneySoap binding in the namespace
    /// that also prefixes each SOAPAction below.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceReturnLoanMoneySoap", Namespace="http://tempuri.org/")]
    public class ServiceReturnLoanMoney : SoapHttpClientProtocol {
        /// <summary>
        /// The constructor only stores a default endpoint; assigning Url afterwards redirects all
        /// later calls.
        /// </summary>
        public ServiceReturnLoanMoney() { this.Url = "http://localhost/SCBE00V2007Service/ServiceReturnLoanMoney.asmx"; }

        /// <summary>
        /// Each attribute like this one fixes the SOAPAction URI. It also makes the request a
        /// single wrapper element named after the method, with the parameters as literal children.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetReturnLoanMoneyList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetReturnLoanMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // Arguments are packed in the same order as the method's parameters because Invoke
            // maps them by position. The current ErrorMessage travels out as the ref value.
            object[] r = this.Invoke("GetReturnLoanMoneyList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // In the result array, slot 0 is the return value and slot 1 is the ref ErrorMessage
            // returned by the server. The caller's string is replaced, not appended to.
            ErrorMessage = (string)r[1];
            // The cast only retypes the object the SOAP serializer produced for the response's
            // return element.
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewReturnLoanMoneyID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewReturnLoanMoneyID(string UserInfoString, ref string ErrorMessage) {
            object[] r = this.Invoke("NewReturnLoanMoneyID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ReturnLoanMoneyIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool ReturnLoanMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("ReturnLoanMoneyIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteReturnLoanMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteReturnLoanMoney(string UserInfoString, string ID, decimal Money, string Account, ref string ErrorMessage) {
            // Money and Account sit between the ID and ErrorMessage here exactly as in the
            // signature; swapping them would misalign the positional mapping.
            object[] r = this.Invoke("DeleteReturnLoanMoney", new object[] { UserInfoString, ID, Money, Account, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertReturnLoanMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertReturnLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // The order is UserInfoString, then ID, then the seven bill fields, then ErrorMessage,
            // mirroring the signature.
            object[] r = this.Invoke("InsertReturnLoanMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateReturnLoanMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateReturnLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Same packing as the insert, so the two server methods must share one parameter
            // order.
            object[] r = this.Invoke("UpdateReturnLoanMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
