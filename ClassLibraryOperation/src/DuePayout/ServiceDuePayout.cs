// Proxy for the ServiceDuePayout.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.DuePayout {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Each method's SoapDocumentMethod attribute sends its parameters as wrapped literal elements
    /// named after the C# parameters, so renaming a parameter changes what the server receives.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceDuePayoutSoap", Namespace="http://tempuri.org/")]
    public class ServiceDuePayout : SoapHttpClientProtocol {
        /// <summary>
        /// This sets only the default Url; Invoke posts to whatever Url holds at call time, so a
        /// caller can point the proxy elsewhere after construction.
        /// </summary>
        public ServiceDuePayout() { this.Url = "http://localhost/SCBE00V2007Service/ServiceDuePayout.asmx"; }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetDuePayoutList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetDuePayoutList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // Invoke sends the arguments in declaration order, including ErrorMessage because it
            // is a ref parameter, and returns the result first followed by the ref values.
            object[] r = this.Invoke("GetDuePayoutList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // The server's error text replaces the caller's ErrorMessage; an empty string
            // afterwards is what GetDuePayoutBalanceList in ClassDuePayout treats as success.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewDuePayoutID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewDuePayoutID(string UserInfoString, ref string ErrorMessage) {
            // Same pattern: r[0] is the new number as a string, and r[1] is the error text.
            object[] r = this.Invoke("NewDuePayoutID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DuePayoutIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DuePayoutIDExist(string UserInfoString, string PayoutID, ref string ErrorMessage) {
            // The argument is named PayoutID here, so the request element is PayoutID even though
            // ClassDuePayout calls it DuePayoutID.
            object[] r = this.Invoke("DuePayoutIDExist", new object[] { UserInfoString, PayoutID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteDuePayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteDuePayout(string UserInfoString, string PayoutID, ref string ErrorMessage) {
            // r[0] is unboxed to the server's bool delete result.
            object[] r = this.Invoke("DeleteDuePayout", new object[] { UserInfoString, PayoutID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertDuePayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertDuePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage) {
            // Nine arguments go out in this order, with Money as a decimal; the server must expect
            // the same element names and order.
            object[] r = this.Invoke("InsertDuePayout", new object[] { UserInfoString, PayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateDuePayout", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateDuePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage) {
            // The argument list is the same as InsertDuePayout's, sent under the UpdateDuePayout
            // action.
            object[] r = this.Invoke("UpdateDuePayout", new object[] { UserInfoString, PayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetDuePayoutBalanceList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetDuePayoutBalanceList(string UserInfoString, ref string ErrorMessage) {
            // Only the user string goes out here, unlike GetDuePayoutList, which takes a date
            // range.
            object[] r = this.Invoke("GetDuePayoutBalanceList", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }
    }
}
