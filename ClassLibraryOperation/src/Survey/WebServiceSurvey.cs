namespace ClassLibraryOperation.Survey {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    
    
    // The update window holds one of these; none of its web methods is called.
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceSurveySoap", Namespace="http://tempuri.org/")]
    public class WebServiceSurvey : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public WebServiceSurvey() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceSurvey.asmx";
        }
    }
}
