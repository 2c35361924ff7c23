/*
 * Client proxy for a SOAP web service that lists, adds, renames and deletes merchandise size
 * entries. Each method packs its arguments in signature order for the inherited Invoke. It then
 * reads the return value from reply index 0 and the server's error text from index 1. The methods
 * are independent blocking calls that share only inherited settings such as Url.
 */
namespace ClassLibraryOperation.MerchandiseSize {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;


    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceMerchandiseSizeSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseSize : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Fixed default endpoint. Assign Url afterwards to reach another server.
        /// </summary>
        public ServiceMerchandiseSize() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceMerchandiseSize.asmx";
        }

        /// <summary>
        /// Document/literal wrapped: parameter and method names become XML element names. Renaming
        /// either breaks the match with the server.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMerchandiseSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMerchandiseSize(string UserInfoString, ref string ErrorMessage) {
            // Only UserInfoString and ErrorMessage are sent. The size list comes back as a DataSet
            // at index 0.
            object[] results = this.Invoke("GetMerchandiseSize", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMerchandiseSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMerchandiseSize(string UserInfoString, string Size, string Memo, ref string ErrorMessage) {
            // Size and Memo go in that order. ErrorMessage is last, so it is the ref value
            // returned at index 1.
            object[] results = this.Invoke("InsertMerchandiseSize", new object[] {
                        UserInfoString,
                        Size,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseSizeInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseSizeInfo(string UserInfoString, string OldSizeName, string SizeName, string Memo, ref string ErrorMessage) {
            // OldSizeName is sent ahead of SizeName and Memo. Invoke maps them by position, so the
            // array must keep the signature's order.
            object[] results = this.Invoke("UpdateMerchandiseSizeInfo", new object[] {
                        UserInfoString,
                        OldSizeName,
                        SizeName,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMerchandiseSize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMerchandiseSize(string UserInfoString, string ShortName, ref string ErrorMessage) {
            // The entry to delete is named by ShortName. The bool result and ErrorMessage report
            // the outcome.
            object[] results = this.Invoke("DeleteMerchandiseSize", new object[] {
                        UserInfoString,
                        ShortName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
