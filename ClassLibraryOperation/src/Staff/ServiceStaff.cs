/*
 * SOAP client proxy for the staff service, covering lists, inserts, edits, renames, password
 * change, deletion, activation, name checks and permissions. Every method follows one pattern:
 * arguments go into an object array in signature order, and Invoke sends a document/literal
 * wrapped call. The reply array then gives the return value at index 0 and the server's
 * ErrorMessage at index 1. Calls share only Url and the inherited protocol settings, so they can
 * run in any order. Network failures and SOAP faults come out of Invoke as exceptions, not through
 * ErrorMessage.
 */
namespace ClassLibraryOperation.Staff {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceStaffSoap", Namespace="http://tempuri.org/")]
    public class ServiceStaff : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// This sets the default endpoint only. Url is settable, so the caller picks the real
        /// server before the first call.
        /// </summary>
        public ServiceStaff() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceStaff.asmx";
        }
        
        /// <summary>
        /// The attribute fixes the SOAPAction, the request and response namespaces and literal
        /// wrapped encoding. These must agree with the service's WSDL or the server will not match
        /// the call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStaffList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStaffList(string UserInfoString, ref string ErrorMessage) {
            // The DataSet is deserialized from the response. The cast lets a null result pass
            // straight through to the caller.
            object[] results = this.Invoke("GetStaffList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertStaffInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertStaffInfo(string UserInfoString, string StaffName, string LoginName, string Pwd, string modifyPermission, string selectStaffPermission, string modifyDatePermission, string Post, string Id, string Sex, System.DateTime Birthday, string Address, string Tel, string IsPost, string Memo, ref string ErrorMessage) {
            // Sixteen values in the same order as the parameters, with ErrorMessage last. The
            // three permission strings and IsPost go as plain strings, and Birthday is serialized
            // as an XML dateTime, so it is always sent.
            object[] results = this.Invoke("InsertStaffInfo", new object[] {
                        UserInfoString,
                        StaffName,
                        LoginName,
                        Pwd,
                        modifyPermission,
                        selectStaffPermission,
                        modifyDatePermission,
                        Post,
                        Id,
                        Sex,
                        Birthday,
                        Address,
                        Tel,
                        IsPost,
                        Memo,
                        ErrorMessage});
            // The reply holds only the return value and the ref parameter. The in-only values such
            // as Pwd or Memo are not echoed back.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertSystemAutoStaff", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertSystemAutoStaff(string UserInfoString, string StaffName, ref string ErrorMessage) {
            // Only UserInfoString and StaffName go out with the ref ErrorMessage, unlike the full
            // field list of InsertStaffInfo.
            object[] results = this.Invoke("InsertSystemAutoStaff", new object[] {
                        UserInfoString,
                        StaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStaffInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateStaffInfo(string UserInfoString, string OldStaffName, string StaffName, string LoginName, string TelNo, string Pwd, string modifyPermission, string selectStaffPermission, string modifyDatePermission, string ID, string Sex, System.DateTime Birthday, string Position, string Address, string Memo, ref string ErrorMessage) {
            // OldStaffName and StaffName are both sent in one call. This order differs from
            // InsertStaffInfo: TelNo comes right after LoginName, Position after Birthday, and
            // there is no IsPost. Values cannot be copied across between the two calls by
            // position.
            object[] results = this.Invoke("UpdateStaffInfo", new object[] {
                        UserInfoString,
                        OldStaffName,
                        StaffName,
                        LoginName,
                        TelNo,
                        Pwd,
                        modifyPermission,
                        selectStaffPermission,
                        modifyDatePermission,
                        ID,
                        Sex,
                        Birthday,
                        Position,
                        Address,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStaffName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateStaffName(string UserInfoString, string StaffName, string NewStaffName, ref string ErrorMessage) {
            // The first name value fills StaffName and the second fills NewStaffName in the
            // wrapped request, so swapping the arguments sends the names reversed.
            object[] results = this.Invoke("UpdateStaffName", new object[] {
                        UserInfoString,
                        StaffName,
                        NewStaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateLoginName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateLoginName(string UserInfoString, string StaffName, string NewLoginName, ref string ErrorMessage) {
            // StaffName goes out with NewLoginName; no old login name is sent.
            object[] results = this.Invoke("UpdateLoginName", new object[] {
                        UserInfoString,
                        StaffName,
                        NewLoginName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangeStaffPassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeStaffPassword(string UserInfoString, string NewPassword, ref string ErrorMessage) {
            // No staff or login name is sent. Besides NewPassword, the server receives only
            // UserInfoString.
            object[] results = this.Invoke("ChangeStaffPassword", new object[] {
                        UserInfoString,
                        NewPassword,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteStaffInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteStaffInfo(string UserInfoString, string StaffName, ref string ErrorMessage) {
            // Delete, activate and both existence checks share one shape: UserInfoString, one name
            // and the ref ErrorMessage, returning a bool.
            object[] results = this.Invoke("DeleteStaffInfo", new object[] {
                        UserInfoString,
                        StaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActiveStaff", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActiveStaff(string UserInfoString, string StaffName, ref string ErrorMessage) {
            // The bool and ErrorMessage are read from the reply exactly as in DeleteStaffInfo.
            object[] results = this.Invoke("ActiveStaff", new object[] {
                        UserInfoString,
                        StaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/StaffNameExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool StaffNameExist(string UserInfoString, string StaffName, ref string ErrorMessage) {
            // The answer and ErrorMessage come back separately, so a false result has to be read
            // together with ErrorMessage.
            object[] results = this.Invoke("StaffNameExist", new object[] {
                        UserInfoString,
                        StaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/LoginNameExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool LoginNameExist(string UserInfoString, string LoginName, ref string ErrorMessage) {
            // This sends LoginName where StaffNameExist sends StaffName; the rest of the call is
            // the same.
            object[] results = this.Invoke("LoginNameExist", new object[] {
                        UserInfoString,
                        LoginName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStaffsPermissionList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStaffsPermissionList(string UserInfoString, ref string ErrorMessage) {
            // It takes the same two parameters as GetStaffList and also returns a DataSet,
            // possibly null.
            object[] results = this.Invoke("GetStaffsPermissionList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateStaffPermissionList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateStaffPermissionList(string UserInfoString, string StaffName, string LoginName, string FunctionNameList, ref string ErrorMessage) {
            // FunctionNameList is a single string, so any list of function names must be packed
            // into it by the caller. The proxy does no splitting or joining.
            object[] results = this.Invoke("UpdateStaffPermissionList", new object[] {
                        UserInfoString,
                        StaffName,
                        LoginName,
                        FunctionNameList,
                        ErrorMessage});
            // As in every method here, slot 1 is the server's ErrorMessage and slot 0 the bool.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
