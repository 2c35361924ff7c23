// Proxy for the ServiceBorrowMoney.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.BorrowMoney {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// SOAP client proxy in wrapped document/literal style. Invoke serializes the arguments array
    /// in the order of each method's parameters, so reordering either one breaks the call.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceBorrowMoneySoap", Namespace="http://tempuri.org/")]
    public class ServiceBorrowMoney : SoapHttpClientProtocol {
        /// <summary>
        /// Default address only; ClassMoneyBill.Service passes it through ClassData.SetUrl with the
        /// configured server address before any call.
        /// </summary>
        public ServiceBorrowMoney() { this.Url = "http://localhost/SCBE00V2007Service/ServiceBorrowMoney.asmx"; }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetBorrowMoneyList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetBorrowMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // The outgoing ErrorMessage is sent as an in/out argument. Invoke returns the return
            // value at r[0] and the ref values after it, so r[1] is the server's message.
            object[] r = this.Invoke("GetBorrowMoneyList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // The server's value replaces the caller's ErrorMessage rather than adding to it, and
            // ClassMoneyBill.Load needs it to be empty to count the call as a success.
            ErrorMessage = (string)r[1];
            // This may be null if the service returns no data set, which ClassMoneyBill.Load
            // treats as a failure.
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewBorrowMoneyID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewBorrowMoneyID(string UserInfoString, ref string ErrorMessage) {
            object[] r = this.Invoke("NewBorrowMoneyID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            // ClassMoneyBill.NewID treats an empty string here as a failure.
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/BorrowMoneyIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool BorrowMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("BorrowMoneyIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            // True means the number is already in use, and ClassMoneyBill.Exist counts it only
            // when the returned message is empty.
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteBorrowMoney", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteBorrowMoney(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteBorrowMoney", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertBorrowMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // The argument order matches the parameter list and the order in which
            // ClassBorrowMoney passes values to Save for the local row.
            object[] r = this.Invoke("InsertBorrowMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateBorrowMoneyBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Uses the same argument layout as the insert call, so both share one local-row value
            // list in ClassBorrowMoney.
            object[] r = this.Invoke("UpdateBorrowMoneyBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
