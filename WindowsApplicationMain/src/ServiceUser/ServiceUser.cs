/*
 * Client proxy that calls a SOAP web service for update checks, user registration, login, user ID
 * and password changes, staff permission lists and the server time. Each public method packs its
 * arguments into an object array and sends it synchronously through the inherited Invoke. It then
 * unpacks the returned array: the method's return value comes first, followed by the ref
 * parameters' new values in declaration order, while by-value parameters are never echoed back.
 * UserLogin and UserLogin2008_2 hand back a UserInfoString through a ref parameter, and several
 * other calls take that string as input.
 */
namespace WindowsApplicationMain.ServiceUser {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <summary>
    /// The debugger steps over these methods, and the designer category makes the class open as
    /// code rather than in a visual designer; the binding attribute names the SOAP binding whose
    /// operations the methods below call.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceUserSoap", Namespace="http://tempuri.org/")]
    public class ServiceUser : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Url is the only state set here; callers can overwrite it before a call to target another
        /// server, since Invoke reads it on every request.
        /// </summary>
        public ServiceUser() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceUser.asmx";
        }
        
        /// <summary>
        /// Document/literal wrapped: the arguments travel as child elements of one element named
        /// after the operation, and the response comes back the same way.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ExistNewVersion", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ExistNewVersion(string SoftwareVersion, ref string VersionID, ref string ForceUpdate, ref string Abstract) {
            // Invoke blocks until the reply arrives; a SOAP fault from the server surfaces as an
            // exception here, and then none of the ref parameters are assigned.
            object[] results = this.Invoke("ExistNewVersion", new object[] {
                        SoftwareVersion,
                        VersionID,
                        ForceUpdate,
                        Abstract});
            // results[0] is the bool return; indexes 1 to 3 hold VersionID, ForceUpdate and
            // Abstract in declaration order, so reordering these parameters means renumbering the
            // indexes.
            VersionID = ((string)(results[1]));
            ForceUpdate = ((string)(results[2]));
            Abstract = ((string)(results[3]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// VersionID is an input only; ErrorMessage is sent with the caller's value and replaced by
        /// the server's.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetUpdateFileList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetUpdateFileList(string VersionID, ref string ErrorMessage) {
            object[] results = this.Invoke("GetUpdateFileList", new object[] {
                        VersionID,
                        ErrorMessage});
            // ErrorMessage is the only ref parameter, so it sits at index 1 right after the
            // DataSet.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetServerDatetime", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.DateTime GetServerDatetime() {
            // An empty array is sent because the operation takes no arguments; the single result
            // is the server's DateTime.
            object[] results = this.Invoke("GetServerDatetime", new object[0]);
            // The value is cast straight to DateTime with no time zone conversion here.
            return ((System.DateTime)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UserIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserIDExist(string UserID, ref string ErrorMessage) {
            object[] results = this.Invoke("UserIDExist", new object[] {
                        UserID,
                        ErrorMessage});
            // As in the other calls, the caller's ErrorMessage is overwritten by whatever the
            // server returned, even when the result is true.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Fifteen values are sent; the fourteen by-value user fields are not returned, so the
        /// reply holds only the bool and ErrorMessage.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/NewUser", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool NewUser(string UserID, string UserName, string LoginName, string Password, string Contact, string Address, string PostCode, string Province, string City, string Phone, string Mobile, string Email, string QQ, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("NewUser", new object[] {
                        UserID,
                        UserName,
                        LoginName,
                        Password,
                        Contact,
                        Address,
                        PostCode,
                        Province,
                        City,
                        Phone,
                        Mobile,
                        Email,
                        QQ,
                        Memo,
                        ErrorMessage});
            // Index 1 is ErrorMessage, not UserID: by-value arguments take no slot in the result
            // array.
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UserLogin", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserLogin(ref string UserInfoString, ref string ErrorMessage) {
            object[] results = this.Invoke("UserLogin", new object[] {
                        UserInfoString,
                        ErrorMessage});
            // UserInfoString goes out with the caller's value and is replaced by the server's at
            // index 1, ahead of ErrorMessage at index 2.
            UserInfoString = ((string)(results[1]));
            ErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Two by-value inputs sit between ref parameters, which shifts the result indexes away
        /// from the argument positions.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UserLogin2008_2", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UserLogin2008_2(ref string UserInfoString, string SoftwareVersion, string IPAddress, ref string ModifyPermission, ref string SelectStaffPermission, ref string ModifyDatePermission, ref string ErrorMessage) {
            object[] results = this.Invoke("UserLogin2008_2", new object[] {
                        UserInfoString,
                        SoftwareVersion,
                        IPAddress,
                        ModifyPermission,
                        SelectStaffPermission,
                        ModifyDatePermission,
                        ErrorMessage});
            // Arguments 0 to 6 are UserInfoString, SoftwareVersion, IPAddress, ModifyPermission,
            // SelectStaffPermission, ModifyDatePermission and ErrorMessage; SoftwareVersion and
            // IPAddress drop out, so results[1] to results[5] are UserInfoString, the three
            // permission strings and ErrorMessage.
            UserInfoString = ((string)(results[1]));
            ModifyPermission = ((string)(results[2]));
            SelectStaffPermission = ((string)(results[3]));
            ModifyDatePermission = ((string)(results[4]));
            ErrorMessage = ((string)(results[5]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// UserInfoString and StaffName are inputs only; the DataSet and ErrorMessage are the two
        /// values read back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStaffPermissionList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStaffPermissionList(string UserInfoString, string StaffName, ref string ErrorMessage) {
            object[] results = this.Invoke("GetStaffPermissionList", new object[] {
                        UserInfoString,
                        StaffName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <summary>
        /// UserInfoString is passed by value here, so this call never updates the caller's copy of
        /// it.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangeUserID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangeUserID(string UserInfoString, string NewUserID, ref string ErrorMessage) {
            object[] results = this.Invoke("ChangeUserID", new object[] {
                        UserInfoString,
                        NewUserID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// OldPassword and NewPassword are by-value inputs, so only the bool and ErrorMessage come
        /// back.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ChangePassword", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ChangePassword(string UserInfoString, string OldPassword, string NewPassword, ref string ErrorMessage) {
            object[] results = this.Invoke("ChangePassword", new object[] {
                        UserInfoString,
                        OldPassword,
                        NewPassword,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
    
    // Event argument types named by the delegates in Reference.cs; no asynchronous call is made.
    public class ChangeUserIDCompletedEventArgs : System.EventArgs { }
    public class ExistNewVersionCompletedEventArgs : System.EventArgs { }
    public class FeedBackupErrorMessageCompletedEventArgs : System.EventArgs { }
    public class GetBoolSystemParameterCompletedEventArgs : System.EventArgs { }
    public class GetIntSystemParameterCompletedEventArgs : System.EventArgs { }
    public class GetServerDatetimeCompletedEventArgs : System.EventArgs { }
    public class GetStaffPermissionListCompletedEventArgs : System.EventArgs { }
    public class GetStringSystemParameterCompletedEventArgs : System.EventArgs { }
    public class GetSystemParametersListCompletedEventArgs : System.EventArgs { }
    public class GetUpdateFileListCompletedEventArgs : System.EventArgs { }
    public class NewUserCompletedEventArgs : System.EventArgs { }
    public class SaveSystemParameterCompletedEventArgs : System.EventArgs { }
    public class UserIDExistCompletedEventArgs : System.EventArgs { }
    public class UserLogin2006CompletedEventArgs : System.EventArgs { }
    public class UserLogin2007CompletedEventArgs : System.EventArgs { }
    public class UserLogin2008CompletedEventArgs : System.EventArgs { }
    public class UserLogin2008_2CompletedEventArgs : System.EventArgs { }
    public class UserLoginCompletedEventArgs : System.EventArgs { }
    public class UserLogoutCompletedEventArgs : System.EventArgs { }
}

namespace WindowsApplicationMain.Temp {
    /// <summary>
    /// Like the argument types above, these derive from EventArgs without adding members, so they
    /// carry no data.
    /// </summary>
    public class HelloWorldCompletedEventArgs : System.EventArgs { }
    public class CreateStructureCompletedEventArgs : System.EventArgs { }
}
