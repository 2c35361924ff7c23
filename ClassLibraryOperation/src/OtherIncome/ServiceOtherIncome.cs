// Proxy for the ServiceOtherIncome.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.OtherIncome {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The binding name and namespace, together with each method's SOAP action, identify the
    /// receipt operations on the service.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceOtherIncomeSoap", Namespace="http://tempuri.org/")]
    public class ServiceOtherIncome : SoapHttpClientProtocol {
        /// <summary>
        /// Only the default endpoint is set; a caller can assign Url before calling to reach
        /// another server.
        /// </summary>
        public ServiceOtherIncome() { this.Url = "http://localhost/SCBE00V2007Service/ServiceOtherIncome.asmx"; }

        /// <summary>
        /// FromDate and BeforeDate are sent as xs:dateTime values, and how the range bounds are
        /// treated is left to the service.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetIncomeList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetIncomeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // Invoke finds this method by the name string and serializes the array by position
            // against its parameters, so renaming or reordering means changing the string, the
            // array and the signature together.
            object[] r = this.Invoke("GetIncomeList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // Slot 0 is the return value and slot 1 the server's ErrorMessage, which replaces
            // whatever the caller passed.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewIncomeID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewIncomeID(string UserInfoString, ref string ErrorMessage) {
            object[] r = this.Invoke("NewIncomeID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            // Casting null to string yields null, so a reply without an ID reaches the caller as
            // null.
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/IncomeIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool IncomeIDExist(string UserInfoString, string IncomeID, ref string ErrorMessage) {
            object[] r = this.Invoke("IncomeIDExist", new object[] { UserInfoString, IncomeID, ErrorMessage });
            ErrorMessage = (string)r[1];
            // The (bool) cast unboxes slot 0, so the reply must carry a boolean value here.
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteIncome", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteIncome(string UserInfoString, string IncomeID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteIncome", new object[] { UserInfoString, IncomeID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertIncome", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertIncome(string UserInfoString, string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Money is sent as xs:decimal, which keeps its exact digits. The thirteen values must
            // stay in signature order, ending with ErrorMessage.
            object[] r = this.Invoke("InsertIncome", new object[] { UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateIncome", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateIncome(string UserInfoString, string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Sends the same thirteen values as InsertIncome; only the operation name differs.
            object[] r = this.Invoke("UpdateIncome", new object[] { UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
