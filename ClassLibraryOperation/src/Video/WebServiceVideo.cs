// Proxy for WebServiceVideo.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.Video {
    using System.Data;

    /// <summary>
    /// Each method hands Invoke its parameters in signature order, ErrorMessage included, and
    /// Invoke returns the web method's result at index 0 followed by the ref parameter at index 1.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceVideoSoap", Namespace="http://tempuri.org/")]
    public class WebServiceVideo : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public WebServiceVideo() {
            // Only the default; ClassVideo.Service replaces it with an address built from the
            // configured server before any call.
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceVideo.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetVideoList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetVideoList(string UserInfoString, ref string ErrorMessage) {
            // The ErrorMessage passed in is sent to the server and then overwritten with the
            // server's reply, so earlier text in the caller's string is lost at this point.
            object[] results = this.Invoke("GetVideoList", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveVidicon", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveVidicon(string UserInfoString, string OldVidiconID, System.Data.DataSet VidiconDS, ref string ErrorMessage) {
            // VidiconDS is serialized into the request as a whole DataSet; the bool at index 0 is
            // the server's success flag.
            object[] results = this.Invoke("SaveVidicon", new object[] {UserInfoString, OldVidiconID, VidiconDS, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteVidicon", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteVidicon(string UserInfoString, string VidiconID, ref string ErrorMessage) {
            // A SOAP fault or network error throws from Invoke instead of setting ErrorMessage;
            // ClassVideo.Delete catches it and appends the exception text.
            object[] results = this.Invoke("DeleteVidicon", new object[] {UserInfoString, VidiconID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
