namespace ClassLibraryOperation.WebServiceMemberBaseInfo {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberBaseInfoSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberBaseInfo : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WebServiceMemberBaseInfo() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberBaseInfo.asmx";
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberIntegralRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberIntegralRule(string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMemberIntegralRule", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
