// Proxy for WebServiceMemberPrice.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.WebServiceMemberPrice {
    using System.Data;

    /// <summary>
    /// The debugger steps over these methods instead of into them, the designer category makes the
    /// IDE open the class as code, and the binding attribute names the SOAP binding and the XML
    /// namespace that every method attribute below also uses.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberPriceSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberPrice : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// A new instance targets the endpoint below, but Url is a settable property of
        /// SoapHttpClientProtocol, so a caller can aim the same instance at another server before
        /// the first call.
        /// </summary>
        public WebServiceMemberPrice() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberPrice.asmx";
        }

        /// <summary>
        /// The first argument is the SOAPAction header value; Literal with Wrapped makes the
        /// request body a single element named after the method, holding each parameter as a child
        /// element in the given namespace.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberPrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberPrice(string UserInfoString, string merchandiseID, ref string ErrorMessage) {
            // Invoke finds this method by the name string and maps the array to its parameters by
            // position, so the string must equal the C# method name and the array must follow the
            // signature order; the call blocks until the reply arrives and throws on a SOAP fault
            // or a transport failure.
            object[] results = this.Invoke("GetMemberPrice", new object[] {UserInfoString, merchandiseID, ErrorMessage});
            // The reply array holds the return value first and then each ref parameter in order,
            // so index 1 is ErrorMessage; the caller's value goes out in the request and is
            // replaced by whatever text the service sends back.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMemberPrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMemberPrice(string UserInfoString, string merchandiseID, string merchandiseName, string MemberLevel, decimal Price, ref string ErrorMessage) {
            // Price is serialized as an XML decimal, so its scale survives the call; MemberLevel
            // and merchandiseName go out as plain strings with no check here.
            object[] results = this.Invoke("UpdateMemberPrice", new object[] {UserInfoString, merchandiseID, merchandiseName, MemberLevel, Price, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMemberPrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMemberPrice(string UserInfoString, string merchandiseID, string MemberLevel, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteMemberPrice", new object[] {UserInfoString, merchandiseID, MemberLevel, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMemberGradePrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMemberGradePrice(string UserInfoString, string merchandiseID, string merchandiseName, System.Data.DataSet MerchandiseMemberPriceDS, ref string ErrorMessage) {
            // The DataSet is written into the request as XML with its schema, so the service
            // receives the tables and rows as they stand at this moment; later edits to the
            // caller's DataSet are not sent.
            object[] results = this.Invoke("UpdateMemberGradePrice", new object[] {UserInfoString, merchandiseID, merchandiseName, MerchandiseMemberPriceDS, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetAllMemberPrice", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetAllMemberPrice(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetAllMemberPrice", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MemberPriceExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MemberPriceExist(string UserInfoString, string MemberLevelName, ref string ErrorMessage) {
            object[] results = this.Invoke("MemberPriceExist", new object[] {UserInfoString, MemberLevelName, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
