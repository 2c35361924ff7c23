// Proxy for the ServiceOtherPayout.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.OtherPayout {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The binding attribute, together with each method's SOAP action, names the payment operations
    /// the service exposes.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceOtherPayoutSoap", Namespace="http://tempuri.org/")]
    public class ServiceOtherPayout : SoapHttpClientProtocol {
        /// <summary>
        /// The endpoint set here is only a default, and Url can be reassigned before a call.
        /// </summary>
        public ServiceOtherPayout() { this.Url = "http://localhost/SCBE00V2007Service/ServiceOtherPayout.asmx"; }

        /// <summary>
        /// Both dates are serialized as xs:dateTime, and the meaning of the range is left to the
        /// service.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetPayoutList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetPayoutList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // The operation name must equal this method's name, and the array must follow its
            // parameters by position, because Invoke serializes against the method it finds by
            // that name.
            object[] r = this.Invoke("GetPayoutList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // Slot 0 carries the return value and slot 1 the server's ErrorMessage, which
            // overwrites the caller's text.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewPayoutID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewPayoutID(string UserInfoString, ref string ErrorMessage) {
            object[] r = this.Invoke("NewPayoutID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            // A null reply casts to a null string and is returned as null.
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/PayoutIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool PayoutIDExist(string UserInfoString, string PayoutID, ref string ErrorMessage) {
            object[] r = this.Invoke("PayoutIDExist", new object[] { UserInfoString, PayoutID, ErrorMessage });
            ErrorMessage = (string)r[1];
            // Unboxing requires slot 0 to hold a boolean value.
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeletePayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeletePayout(string UserInfoString, string PayoutID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeletePayout", new object[] { UserInfoString, PayoutID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertPayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertPayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Thirteen values in signature order, with Money sent as xs:decimal so the amount
            // keeps its exact digits.
            object[] r = this.Invoke("InsertPayout", new object[] { UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdatePayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdatePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            // Same values and order as InsertPayout; only the operation name changes.
            object[] r = this.Invoke("UpdatePayout", new object[] { UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
