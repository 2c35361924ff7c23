/*
 * Client proxy that sends merchandise, category and attribute maintenance requests to a SOAP web
 * service over HTTP. Every public method packs its arguments into an object array in signature
 * order and hands it, with the operation name, to the inherited Invoke. It then unpacks the reply:
 * index 0 is the return value and the following indexes are the ref parameters in signature order.
 * Each call sends UserInfoString first and a ref ErrorMessage last, so the server can both read
 * and overwrite the caller's error text. The methods share no state beyond inherited connection
 * settings such as Url, and each call is a separate, blocking round trip.
 */
namespace ClassLibraryOperation.MerchandiseInfo {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;


    /// <summary>
    /// The debugger steps over this generated plumbing. The binding name and namespace in the
    /// attribute are part of the message contract, so they must stay as the service describes them.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceMerchandiseInfoSoap", Namespace="http://tempuri.org/")]
    public class ServiceMerchandiseInfo : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Sets a fixed default endpoint. To reach another server, assign Url after construction
        /// and before the first call, because every method reads it when it invokes.
        /// </summary>
        public ServiceMerchandiseInfo() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceMerchandiseInfo.asmx";
        }

        /// <summary>
        /// Document/literal wrapped style: the request element is named after the method and its
        /// children after the parameters. Renaming either one changes the wire message, and the
        /// server will no longer match it. The same holds for every attributed method below.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMerchandiseList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMerchandiseList(string UserInfoString, string Display, ref string ErrorMessage) {
            // Invoke blocks until the reply arrives. A SOAP fault from the server is raised as an
            // exception here, so ErrorMessage is only reassigned when a normal reply comes back.
            object[] results = this.Invoke("GetMerchandiseList", new object[] {
                        UserInfoString,
                        Display,
                        ErrorMessage});
            // ErrorMessage is the only ref parameter, so it comes back at index 1. The server's
            // value replaces whatever the caller passed in, rather than being appended to it.
            ErrorMessage = ((string)(results[1]));
            // The return value at index 0 is cast to DataSet. The cast throws if the reply's
            // return element does not deserialize to that type.
            return ((System.Data.DataSet)(results[0]));
        }

        /// <summary>
        /// Unlike the other write operations, this one returns a string, read from index 0. The
        /// error text still comes back at index 1.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMerchandiseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string InsertMerchandiseInfo(string UserInfoString, System.Data.DataSet DS, ref string ErrorMessage) {
            // The whole DataSet DS is serialized into the request body, so request size grows with
            // the number of rows it holds.
            object[] results = this.Invoke("InsertMerchandiseInfo", new object[] {
                        UserInfoString,
                        DS,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseInfo(string UserInfoString, System.Data.DataSet DS, ref string ErrorMessage) {
            // Same three-slot layout as InsertMerchandiseInfo. Only the operation name and the
            // bool return type differ.
            object[] results = this.Invoke("UpdateMerchandiseInfo", new object[] {
                        UserInfoString,
                        DS,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMerchandise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMerchandise(string UserInfoString, string MerchandiseID, ref string ErrorMessage) {
            // Nothing in this class calls MerchandiseCanBeDeleted before DeleteMerchandise. Any
            // check-then-delete order is up to the caller.
            object[] results = this.Invoke("DeleteMerchandise", new object[] {
                        UserInfoString,
                        MerchandiseID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MerchandiseCanBeDeleted", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MerchandiseCanBeDeleted(string UserInfoString, string MerchandiseID, ref string ErrorMessage) {
            // A separate round trip that returns only a bool answer. The server fills ErrorMessage
            // in the same way as for the other operations.
            object[] results = this.Invoke("MerchandiseCanBeDeleted", new object[] {
                        UserInfoString,
                        MerchandiseID,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActiveMerchandise", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActiveMerchandise(string UserInfoString, string MerchandiseID, string CategoryCode, ref string ErrorMessage) {
            // Invoke maps array elements to parameters by position. This array must therefore list
            // MerchandiseID before CategoryCode, exactly as the signature does.
            object[] results = this.Invoke("ActiveMerchandise", new object[] {
                        UserInfoString,
                        MerchandiseID,
                        CategoryCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseField", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseField(string UserInfoString, string MerchandiseID, string Column, string Value, ref string ErrorMessage) {
            // Column and Value both travel as strings. Any typed value must be converted to text
            // by the caller before the server interprets it.
            object[] results = this.Invoke("UpdateMerchandiseField", new object[] {
                        UserInfoString,
                        MerchandiseID,
                        Column,
                        Value,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetCategoryList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetCategoryList(string UserInfoString, ref string ErrorMessage) {
            // This is the only call here that carries just UserInfoString and ErrorMessage, so its
            // array has two elements.
            object[] results = this.Invoke("GetCategoryList", new object[] {
                        UserInfoString,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertCategory(string UserInfoString, string CategoryName, string CategoryCode, string Memo, string FullName, ref string ErrorMessage) {
            // Six elements in signature order. ErrorMessage is the only ref parameter, so the
            // reply still has just two slots.
            object[] results = this.Invoke("InsertCategory", new object[] {
                        UserInfoString,
                        CategoryName,
                        CategoryCode,
                        Memo,
                        FullName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RenameCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RenameCategory(string UserInfoString, string CategoryCode, string NewName, ref string ErrorMessage) {
            // CategoryCode and NewName are sent in that order. The returned bool is the only
            // success signal apart from ErrorMessage.
            object[] results = this.Invoke("RenameCategory", new object[] {
                        UserInfoString,
                        CategoryCode,
                        NewName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteCategory(string UserInfoString, string CategoryCode, ref string ErrorMessage) {
            object[] results = this.Invoke("DeleteCategory", new object[] {
                        UserInfoString,
                        CategoryCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/MoveCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool MoveCategory(string UserInfoString, string SourceCode, string TargetCode, ref string NewCode, ref string ErrorMessage) {
            // With two ref parameters, the reply holds the return value at 0, then the ref values
            // in signature order: NewCode at 1 and ErrorMessage at 2. Reordering the signature
            // would require changing these indexes.
            object[] results = this.Invoke("MoveCategory", new object[] {
                        UserInfoString,
                        SourceCode,
                        TargetCode,
                        NewCode,
                        ErrorMessage});
            // NewCode is overwritten with whatever the server sends back, including on a false
            // result.
            NewCode = ((string)(results[1]));
            ErrorMessage = ((string)(results[2]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/CombinationCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool CombinationCategory(string UserInfoString, string SourceCode, string TargetCode, ref string ErrorMessage) {
            // SourceCode and TargetCode are sent in that order. Swapping them at the call site
            // sends the opposite request, and nothing here detects it.
            object[] results = this.Invoke("CombinationCategory", new object[] {
                        UserInfoString,
                        SourceCode,
                        TargetCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseCategory", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseCategory(string UserInfoString, string MerchandiseNames, string CategoryCode, ref string ErrorMessage) {
            // MerchandiseNames travels as one string. Any list format inside it is defined by the
            // server, not by this proxy.
            object[] results = this.Invoke("UpdateMerchandiseCategory", new object[] {
                        UserInfoString,
                        MerchandiseNames,
                        CategoryCode,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMerchandiseAttribute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMerchandiseAttribute(string UserInfoString, string Attribute, ref string ErrorMessage) {
            // The same Attribute string is passed to the insert, update and delete attribute calls
            // below. It tells the server which attribute list to act on.
            object[] results = this.Invoke("GetMerchandiseAttribute", new object[] {
                        UserInfoString,
                        Attribute,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertMerchandiseAttribute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertMerchandiseAttribute(string UserInfoString, string Attribute, string Name, string Memo, ref string ErrorMessage) {
            // Five elements in signature order, with ErrorMessage last so that it is the ref value
            // returned at index 1.
            object[] results = this.Invoke("InsertMerchandiseAttribute", new object[] {
                        UserInfoString,
                        Attribute,
                        Name,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateMerchandiseAttribute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateMerchandiseAttribute(string UserInfoString, string Attribute, string OldName, string Name, string Memo, ref string ErrorMessage) {
            // OldName is sent before Name and Memo. Invoke matches these by position, so the array
            // order must follow the signature.
            object[] results = this.Invoke("UpdateMerchandiseAttribute", new object[] {
                        UserInfoString,
                        Attribute,
                        OldName,
                        Name,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteMerchandiseAttribute", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteMerchandiseAttribute(string UserInfoString, string Attribute, string Name, ref string ErrorMessage) {
            // Attribute and Name are sent in that order. The bool result reports success, and
            // ErrorMessage carries any explanation.
            object[] results = this.Invoke("DeleteMerchandiseAttribute", new object[] {
                        UserInfoString,
                        Attribute,
                        Name,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
