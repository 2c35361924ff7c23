// Proxy for WebServiceMemberLevel.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.MemberLevel {
    using System.Data;

    /// <summary>
    /// SOAP client for the member level service; each method maps one web method and returns the
    /// server's result together with its ErrorMessage.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberLevelSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberLevel : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// ClassMemberLevel.Service replaces this default with an address built by
        /// ClassData.SetUrl.
        /// </summary>
        public WebServiceMemberLevel() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberLevel.asmx";
        }

        /// <summary>
        /// Returns the DataSet that ClassMemberLevel merges into MemberLevelListDS; results[1]
        /// carries the server's ErrorMessage back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberLevelList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberLevelList(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMemberLevelList", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMemberLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMemberLevel(string UserInfoString, string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage) {
            // Arguments go in parameter order with ErrorMessage last, matching the array the
            // server reply is read from.
            object[] results = this.Invoke("InsertMemberLevel", new object[] {UserInfoString, MemberLevelName, Integral, IntegralRate, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// The level is sent under both its old and its new name, exactly as
        /// ClassMemberLevel.Update receives them.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMemberLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMemberLevel(string UserInfoString, string OldMemberLevelName, string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateMemberLevel", new object[] {UserInfoString, OldMemberLevelName, MemberLevelName, Integral, IntegralRate, Memo, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMemberLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMemberLevel(string UserInfoString, string MemberLevelName, ref string ErrorMessage) {
            // The level is named by 等级名称 alone; no position is sent.
            object[] results = this.Invoke("DeleteMemberLevel", new object[] {UserInfoString, MemberLevelName, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Step arrives as -1 or 1 from ClassMemberLevel.Move, after the bounds check there.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveMemberLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MoveMemberLevel(string UserInfoString, string MemberLevelName, int Step, ref string ErrorMessage) {
            // On success ClassMemberLevel reloads the whole list, so the new order is read back
            // from the server rather than applied locally.
            object[] results = this.Invoke("MoveMemberLevel", new object[] {UserInfoString, MemberLevelName, Step, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
