// Proxy for WebServiceMobileMessage.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.MobileMessage {
    using System.Data;

    /// <summary>
    /// The binding name and namespace, together with each method's SOAP action, identify the
    /// service operations these methods call.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMobileMessageSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMobileMessage : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public WebServiceMobileMessage() {
            // MobileMessage.Service replaces this default with the URL built from the server
            // address before any call it makes.
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMobileMessage.asmx";
        }

        /// <summary>
        /// With wrapped literal style, the request is one element named after the operation,
        /// holding the parameters as child elements, and the reply lists the return value followed
        /// by the ref parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SendMessage", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SendMessage(string UserInfoString, string PhoneID, string Receiver, string Content, ref string ErrorMessage) {
            // The array must follow the parameter order, because Invoke matches values to the
            // signature by position; ErrorMessage is sent too because it is ref.
            object[] results = this.Invoke("SendMessage", new object[] {UserInfoString, PhoneID, Receiver, Content, ErrorMessage});
            // Slot 0 holds the return value and slot 1 the server's ErrorMessage, which replaces
            // the caller's text.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMessageParameter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMessageParameter(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMessageParameter", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveMessageParameter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveMessageParameter(string UserInfoString, string ParameterName, string ParameterValue, ref string ErrorMessage) {
            // Parameter names and values are plain strings; MobileMessageParameter writes the 考勤短信
            // names that GetMessageParameter later returns.
            object[] results = this.Invoke("SaveMessageParameter", new object[] {UserInfoString, ParameterName, ParameterValue, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetKQStaff", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetKQStaff(string UserInfoString, ref string ErrorMessage) {
            // MobileMessageParameter.loadKQStaff merges the DataSet returned here into KQStaffDS.
            object[] results = this.Invoke("GetKQStaff", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveKQStaff", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveKQStaff(string UserInfoString, System.Data.DataSet KQStaffDS, ref string ErrorMessage) {
            // The DataSet is serialized together with its schema, so the server receives the table
            // layout along with the rows.
            object[] results = this.Invoke("SaveKQStaff", new object[] {UserInfoString, KQStaffDS, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
