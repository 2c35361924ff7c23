// Proxy for WebServiceMemberPresent.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.Member {
    using System.Data;

    /// <summary>
    /// SOAP client for the member present service, covering both slips and their lines; each method
    /// maps one web method and copies the returned ErrorMessage back into the caller's ref string.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberPresentSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberPresent : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// ClassMemberPresent.Service reads this default and rewrites it with ClassData.SetUrl
        /// before any call.
        /// </summary>
        public WebServiceMemberPresent() {
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberPresent.asmx";
        }

        /// <summary>
        /// ClassMemberPresent sends WithDetail 0 to get the slip list alone and 1 to get slips
        /// together with their lines.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberPresentList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberPresentList(string UserInfoString, System.DateTime DateFrom, System.DateTime DateTo, int WithDetail, ref string ErrorMessage) {
            // results[0] is the DataSet and results[1] the server's ErrorMessage; an empty message
            // is what the callers treat as success.
            object[] results = this.Invoke("GetMemberPresentList", new object[] {UserInfoString, DateFrom, DateTo, WithDetail, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MemberPresentIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MemberPresentIDExist(string UserInfoString, string MemberPresentID, ref string ErrorMessage) {
            // Returns the server's answer as a bool; the callers add their own error text only
            // when Invoke throws.
            object[] results = this.Invoke("MemberPresentIDExist", new object[] {UserInfoString, MemberPresentID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewMemberPresentID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewMemberPresentID(string UserInfoString, ref string ErrorMessage) {
            // The new ID comes from the server, so two clients asking at once get whatever the
            // service hands out.
            object[] results = this.Invoke("GetNewMemberPresentID", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        /// <summary>
        /// ClassMemberPresent passes an empty OldMemberPresentID when adding a slip and the slip's
        /// own ID when updating it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveMemberPresent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveMemberPresent(string UserInfoString, string OldMemberPresentID, string MemberPresentID, string MemberID, System.DateTime PresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage) {
            object[] results = this.Invoke("SaveMemberPresent", new object[] {UserInfoString, OldMemberPresentID, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMemberPresent", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMemberPresent(string UserInfoString, string MemberPresentID, string AutoGrade, ref string ErrorMessage) {
            // AutoGrade is forwarded unchanged, exactly as it is for SaveMemberPresent.
            object[] results = this.Invoke("DeleteMemberPresent", new object[] {UserInfoString, MemberPresentID, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Called once per slip when ClassMemberPresent.Load builds its detail objects, and again
        /// whenever ClassMemberPresentDetail.Load runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberPresentDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberPresentDetail(string UserInfoString, string MemberPresentID, ref string ErrorMessage) {
            object[] results = this.Invoke("GetMemberPresentDetail", new object[] {UserInfoString, MemberPresentID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        /// <summary>
        /// Serves both adding and updating a line; Number picks the line within the slip given by
        /// MemberPresentID.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/SaveMemberPresentDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool SaveMemberPresentDetail(string UserInfoString, string MemberPresentID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Integral, decimal Amount, decimal SubTotal, ref string ErrorMessage) {
            object[] results = this.Invoke("SaveMemberPresentDetail", new object[] {UserInfoString, MemberPresentID, Number, MerchandiseID, MerchandiseName, Unit, Integral, Amount, SubTotal, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// The line is identified by slip ID plus Number, the same pair
        /// ClassMemberPresentDetail.Find uses locally.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMemberPresentDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMemberPresentDetail(string UserInfoString, string MemberPresentID, int Number, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteMemberPresentDetail", new object[] {UserInfoString, MemberPresentID, Number, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
