// Proxy for the ServiceLoanMoney.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.LoanMoney {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Parameters travel as wrapped literal elements named after the C# parameters, for example ID
    /// and Bargainer, so renaming a parameter changes the request.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceLoanMoneySoap", Namespace="http://tempuri.org/")]
    public class ServiceLoanMoney : SoapHttpClientProtocol {
        /// <summary>
        /// This sets only the default Url; Invoke posts to the Url that is current at call time.
        /// </summary>
        public ServiceLoanMoney() { this.Url = "http://localhost/SCBE00V2007Service/ServiceLoanMoney.asmx"; }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetLoanMoneyList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetLoanMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // The argument array follows the parameter order, and the reply array holds the
            // DataSet at index 0 and the ref ErrorMessage at index 1.
            object[] r = this.Invoke("GetLoanMoneyList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // The server's text overwrites the caller's, so an empty string after the call means
            // no error was reported.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewLoanMoneyID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewLoanMoneyID(string UserInfoString, ref string ErrorMessage) {
            // Returns the number issued by the server, as a string.
            object[] r = this.Invoke("NewLoanMoneyID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/LoanMoneyIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool LoanMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            // This argument is sent as the element ID, not LoanMoneyID.
            object[] r = this.Invoke("LoanMoneyIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteLoanMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteLoanMoney(string UserInfoString, string ID, ref string ErrorMessage) {
            // The delete result is unboxed from r[0].
            object[] r = this.Invoke("DeleteLoanMoney", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertLoanMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Ten arguments go out in order, with Memo just before ErrorMessage, under the
            // InsertLoanMoneyBaseInfo action that ClassLoanMoney.Add calls.
            object[] r = this.Invoke("InsertLoanMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateLoanMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // The arguments are the same as the insert's, sent under the update action.
            object[] r = this.Invoke("UpdateLoanMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
