// Proxy for WebServiceMemberBaseInfo.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.WebServiceMemberBaseInfo {
    using System.Data;

    /// <summary>
    /// Each method passes Invoke an object array holding its parameters in signature order, ref
    /// ones included with their current values. It then reads the reply array: the web method's
    /// result at index 0, then each ref parameter in declaration order, so ErrorMessage comes last.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceMemberBaseInfoSoap", Namespace="http://tempuri.org/")]
    public class WebServiceMemberBaseInfo : System.Web.Services.Protocols.SoapHttpClientProtocol {

        public WebServiceMemberBaseInfo() {
            // Set on construction with no credentials; a caller that needs another server or
            // Windows credentials must assign Url and Credentials afterwards, as ClassVideo and
            // ClassWarehouse do for their own proxies.
            this.Url = "http://localhost/SCBE00V2007Service/WebServiceMemberBaseInfo.asmx";
        }

        /// <summary>
        /// Literal, wrapped style: each C# parameter name becomes a child element name in the
        /// request, so renaming a parameter changes the message the server sees.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberBaseInfo(string UserInfoString, ref string ErrorMessage) {
            // The request carries the current ErrorMessage even though the reply overwrites it,
            // because ref parameters are sent in both directions.
            object[] results = this.Invoke("GetMemberBaseInfo", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            // The cast hands back the DataSet the service returned; nothing here checks it for
            // tables or rows.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <summary>
        /// Takes 23 parameters; TotalIntegral and UsageIntegral are int here while the integral
        /// methods below use decimal, and IsMember is sent only on insert.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMemberBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMemberBaseInfo(string UserInfoString, string MID, string MemberName, string Password, string ID, string Sex, string Title, System.DateTime JoinDate, System.DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, int TotalIntegral, int UsageIntegral, string MemberLevel, string Memo, string aidCode, string IsMember, ref string ErrorMessage) {
            // The array must follow the signature exactly; swapping two string values, such as Tel
            // and MobTel, still compiles and sends each under the other's element name.
            object[] results = this.Invoke("InsertMemberBaseInfo", new object[] {UserInfoString, MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, TotalIntegral, UsageIntegral, MemberLevel, Memo, aidCode, IsMember, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MemberIDExistInNetwork", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MemberIDExistInNetwork(string UserInfoString, string MemberID, ref string ErrorMessage) {
            object[] results = this.Invoke("MemberIDExistInNetwork", new object[] {UserInfoString, MemberID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMemberBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMemberBaseInfo(string UserInfoString, string MID, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteMemberBaseInfo", new object[] {UserInfoString, MID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Compared with InsertMemberBaseInfo it omits TotalIntegral, UsageIntegral and IsMember,
        /// so those values are not sent by this call; it takes 20 parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMemberBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMemberBaseInfo(string UserInfoString, string MID, string MemberName, string Password, string ID, string Sex, string Title, System.DateTime JoinDate, System.DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, string MemberLevel, string Memo, string aidCode, ref string ErrorMessage) {
            // Twenty values in signature order; MemberLevel comes right after Address here, while
            // in the insert TotalIntegral and UsageIntegral sit between them.
            object[] results = this.Invoke("UpdateMemberBaseInfo", new object[] {UserInfoString, MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, MemberLevel, Memo, aidCode, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// IsValidMID, MemberIDExistInNetwork and MemberIDUsed each take a single id and return a
        /// bool at index 0, with ErrorMessage at index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IsValidMID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IsValidMID(string UserInfoString, string MID, ref string ErrorMessage) {
            object[] results = this.Invoke("IsValidMID", new object[] {UserInfoString, MID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberIntegralRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberIntegralRule(string UserInfoString, ref string ErrorMessage) {
            // Returns the rule set as a DataSet; UpdateIntegralRule sends a rule back as separate
            // values.
            object[] results = this.Invoke("GetMemberIntegralRule", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        /// <summary>
        /// IntegralRate travels as a decimal; IntegralMode, AutoGrade and FunctionState go as
        /// strings exactly as given, with no checking on this side.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateIntegralRule", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateIntegralRule(string UserInfoString, string IntegralMode, System.DateTime StartDate, string AutoGrade, decimal IntegralRate, string FunctionState, ref string ErrorMessage) {
            // Seven values: user string, mode, start date, AutoGrade, rate, FunctionState and
            // ErrorMessage, in that order.
            object[] results = this.Invoke("UpdateIntegralRule", new object[] {UserInfoString, IntegralMode, StartDate, AutoGrade, IntegralRate, FunctionState, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Increases and decreases go as four separate decimals, in the order total up, total down,
        /// usage up, usage down.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertIntegral", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertIntegral(string UserInfoString, string MID, System.DateTime BillDate, string OperationCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage) {
            // Twelve values in signature order; AutoGrade is the last value before ErrorMessage
            // here and in UpdateIntegral and DeleteIntegral.
            object[] results = this.Invoke("InsertIntegral", new object[] {UserInfoString, MID, BillDate, OperationCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateIntegral", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateIntegral(string UserInfoString, string MID, string OldMID, System.DateTime BillDate, string OperationCategory, string OldCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage) {
            // OldMID follows MID and OldCategory follows OperationCategory in the array, matching
            // the signature; 14 values are sent.
            object[] results = this.Invoke("UpdateIntegral", new object[] {UserInfoString, MID, OldMID, BillDate, OperationCategory, OldCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            // Success is the bool at index 0 alone; ErrorMessage is set from the reply either way
            // and may carry text even then.
            return ((bool)(results[0]));
        }

        /// <summary>
        /// Sends MID, OperationCategory, BillID and AutoGrade but no amounts.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteIntegral", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteIntegral(string UserInfoString, string MID, string OperationCategory, string BillID, string AutoGrade, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteIntegral", new object[] {UserInfoString, MID, OperationCategory, BillID, AutoGrade, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        /// <summary>
        /// MID is ref: its current value is sent and replaced by the server's.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/IntegralItemExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool IntegralItemExist(string UserInfoString, string OperationCategory, string BillID, ref string MID, ref string ErrorMessage) {
            // Five values are sent: user string, OperationCategory, BillID, then the ref MID and
            // ErrorMessage.
            object[] results = this.Invoke("IntegralItemExist", new object[] {UserInfoString, OperationCategory, BillID, MID, ErrorMessage});
            MID = ((string)(results[1]));
            // With two ref parameters the reply is {result, MID, ErrorMessage}, so ErrorMessage
            // moves to index 2.
            ErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberIntegralBook", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMemberIntegralBook(string UserInfoString, string MemberID, System.DateTime BeginDate, System.DateTime EndDate, ref string ErrorMessage) {
            // BeginDate and EndDate go as DateTime values as given; which records fall inside is
            // decided by the service.
            object[] results = this.Invoke("GetMemberIntegralBook", new object[] {UserInfoString, MemberID, BeginDate, EndDate, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        /// <summary>
        /// Fills MemberName, MemberLevel, TotalIntegral and UsageIntegral from the reply, with the
        /// bool result at index 0.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMemberIntegralInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool GetMemberIntegralInfo(string UserInfoString, string MemberID, ref string MemberName, ref string MemberLevel, ref decimal TotalIntegral, ref decimal UsageIntegral, ref string ErrorMessage) {
            // Seven values are sent; the four ref outputs go with whatever the caller set, since
            // Invoke needs a value for every parameter.
            object[] results = this.Invoke("GetMemberIntegralInfo", new object[] {UserInfoString, MemberID, MemberName, MemberLevel, TotalIntegral, UsageIntegral, ErrorMessage});
            // The reply layout here is {result, name, level, total, usage, message}, indices 0 to
            // 5, so adding or removing a ref parameter shifts every later index.
            MemberName = ((string)(results[1]));
            MemberLevel = ((string)(results[2]));
            // Unboxing needs the exact type; Invoke deserializes these elements as decimal because
            // the parameters are declared decimal.
            TotalIntegral = ((decimal)(results[3]));
            UsageIntegral = ((decimal)(results[4]));
            ErrorMessage = ((string)(results[5]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ResetAllMemberLevel", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ResetAllMemberLevel(string UserInfoString, ref string ErrorMessage) {
            // Takes no member id, only the user string.
            object[] results = this.Invoke("ResetAllMemberLevel", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMemberID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMemberID(string UserInfoString, string OldMemberID, string NewMemberID, ref string ErrorMessage) {
            // Old id before new id, matching the signature order.
            object[] results = this.Invoke("UpdateMemberID", new object[] {UserInfoString, OldMemberID, NewMemberID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MemberIDUsed", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MemberIDUsed(string UserInfoString, string MemberID, ref string ErrorMessage) {
            // Same two-value request as IsValidMID, under the MemberIDUsed action.
            object[] results = this.Invoke("MemberIDUsed", new object[] {UserInfoString, MemberID, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/FindMember", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet FindMember(string UserInfoString, string keyword, ref string ErrorMessage) {
            // keyword is sent as given; the matching is done by the service.
            object[] results = this.Invoke("FindMember", new object[] {UserInfoString, keyword, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }
    }
}
