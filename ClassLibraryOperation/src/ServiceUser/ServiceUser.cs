/*
 * SOAP client proxy for the user service, built on SoapHttpClientProtocol. Each method packs its
 * arguments into an object array in parameter order and sends them through Invoke as a
 * document/literal wrapped call. It then reads the reply array, with the return value at index 0
 * and the server's ErrorMessage at index 1. The methods share only the Url set in the constructor.
 */
namespace ClassLibraryOperation.ServiceUser {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceUserSoap", Namespace="http://tempuri.org/")]
    public class ServiceUser : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// This only sets the default endpoint. Url is a public property, so a caller can point the
        /// proxy at another server before calling.
        /// </summary>
        public ServiceUser() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceUser.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetSystemParametersList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetSystemParametersList(string UserInfoString, ref string ErrorMessage) {
            // Invoke looks up this method's SOAP attributes by the name passed, so the string must
            // equal the C# method name, and the array must follow the parameter order.
            object[] results = this.Invoke("GetSystemParametersList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            // ErrorMessage is ref, so it travels both ways. The server's reply overwrites the
            // caller's string, and a missing element makes it null.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveSystemParameter", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveSystemParameter(string UserInfoString, string ParameterName, string ParameterValue, ref string ErrorMessage) {
            object[] results = this.Invoke("SaveSystemParameter", new object[] {
                        UserInfoString,
                        ParameterName,
                        ParameterValue,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
    
    // Data type of the service, named by ClassSystemParameter.StaffAuthority; no member is used.
    public class Authority {
    }
}
