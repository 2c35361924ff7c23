/*
 * Calls four operations of a remote merchandise-vendor SOAP service: one reads the vendors as a
 * DataSet, and the others insert, update or delete a vendor. Each method packs its arguments into
 * an object array in signature order and passes it, with the operation name, to the inherited
 * Invoke. It then unpacks the reply array, where slot 0 is the return value and slot 1 is the
 * server's ErrorMessage. The only state the methods share is the Url set at construction, so they
 * can be called in any order.
 */
namespace ClassLibraryOperation.MerchandiseVendor {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;


    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, and DesignerCategory("code")
    /// opens the class as code in the designer; neither changes the request.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceMerchandiseVendorSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseVendor : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public ServiceMerchandiseVendor() {
            // Only the default endpoint is set here; a caller can assign Url before any call to
            // reach another server.
            this.Url = "http://localhost/SCBE00V2007Service/ServiceMerchandiseVendor.asmx";
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMerchandiseVendor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMerchandiseVendor(string UserInfoString, ref string ErrorMessage) {
            // Invoke looks up this method by its name and serializes the array by position against
            // its parameters, so the name string, the array order and the signature must change
            // together.
            object[] results = this.Invoke("GetMerchandiseVendor", new object[] {
                        UserInfoString,
                        ErrorMessage});
            // The caller's ErrorMessage is overwritten by the server's returned text, so earlier
            // text survives only if the server sends it back.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMerchandiseVendor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMerchandiseVendor(string UserInfoString, string Vendor, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("InsertMerchandiseVendor", new object[] {
                        UserInfoString,
                        Vendor,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Both the old and the new vendor name are sent, and the proxy does not compare them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseVendorInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseVendorInfo(string UserInfoString, string OldVendorName, string VendorName, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateMerchandiseVendorInfo", new object[] {
                        UserInfoString,
                        OldVendorName,
                        VendorName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMerchandiseVendor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMerchandiseVendor(string UserInfoString, string ShortName, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteMerchandiseVendor", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
