// Proxy for WebServiceMemberIntegral.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.Member {
    using System.Data;

    /// <summary>
    /// SOAP client for the member integral bill service; each method sends its arguments as one
    /// document-literal request and reads back the return value and the ref ErrorMessage.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberIntegralSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberIntegral : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Default address on localhost; nothing in this class changes it, so Url has to be set to
        /// reach another host.
        /// </summary>
        public WebServiceMemberIntegral() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberIntegral.asmx";
        }

        /// <summary>
        /// Invoke returns an array in which index 0 holds the web method's return value and index 1
        /// holds the value of ErrorMessage coming back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetIntegralBillList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetIntegralBillList(string UserInfoString, string Kind, System.DateTime DateFrom, System.DateTime DateTo, ref string ErrorMessage) {
            // The caller's ErrorMessage is sent as well, and whatever the server returns in its
            // place overwrites it.
            object[] results = this.Invoke("GetIntegralBillList", new object[] {UserInfoString, Kind, DateFrom, DateTo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IntegralBillIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IntegralBillIDExist(string UserInfoString, string Kind, string BillID, ref string ErrorMessage) {
            // The object array has to list the arguments in the same order as this method's
            // parameters, with the ref one last.
            object[] results = this.Invoke("IntegralBillIDExist", new object[] {UserInfoString, Kind, BillID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewIntegralBillID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewIntegralBillID(string UserInfoString, string Kind, ref string ErrorMessage) {
            // The returned ID string is passed back unchanged.
            object[] results = this.Invoke("GetNewIntegralBillID", new object[] {UserInfoString, Kind, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveIntegralBill", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveIntegralBill(string UserInfoString, string Kind, string OldBillID, string BillID, System.DateTime BillDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage) {
            // All eleven values go in parameter order; adding a parameter means changing both the
            // signature and this array.
            object[] results = this.Invoke("SaveIntegralBill", new object[] {UserInfoString, Kind, OldBillID, BillID, BillDate, MemberID, Integral, Staff, Memo, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// As in the other methods, false together with ErrorMessage is the server's failure
        /// report, while network and SOAP faults surface as exceptions from Invoke.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteIntegralBill", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteIntegralBill(string UserInfoString, string Kind, string BillID, string AutoGrade, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteIntegralBill", new object[] {UserInfoString, Kind, BillID, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
