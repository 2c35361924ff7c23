// Proxy for ServiceBackup.asmx (the called web methods only), in the style of the other proxies.
namespace ClassLibraryOperation.Backup {
    using System.Data;

    /// <summary>
    /// The attributes make the debugger step over these methods, keep the designer from opening the
    /// class as a component, and name the SOAP binding that every method below is sent through.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceBackupSoap", Namespace="http://tempuri.org/")]
    public class ServiceBackup : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Sets the default endpoint. A caller can assign Url again after construction and before
        /// the first call to reach a different server.
        /// </summary>
        public ServiceBackup() {
            this.Url = "http://localhost/SCBE00V2007Service/ServiceBackup.asmx";
        }

        /// <summary>
        /// Each method here is sent as a document-literal, wrapped SOAP call. Its action and its
        /// request and response elements are named after the web method.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetBackupTableList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetBackupTableList(string UserInfoString, int BackupMode, ref string ErrorMessage) {
            // Invoke sends the values in the order of the web method's parameters. ErrorMessage
            // goes out with the caller's current text because it is a ref parameter. On a SOAP
            // fault or a network failure Invoke throws, so the lines after it run only when a
            // response arrives.
            object[] results = this.Invoke("GetBackupTableList", new object[] {UserInfoString, BackupMode, ErrorMessage});
            // The response array holds the return value at index 0 and the returned ErrorMessage
            // at index 1. A caller should therefore check ErrorMessage as well as the result.
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTableRowCount", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int GetTableRowCount(string UserInfoString, string TableName, ref string ErrorMessage) {
            // This follows the same pattern with a table name in place of the mode. Only the row
            // count and the error text come back.
            object[] results = this.Invoke("GetTableRowCount", new object[] {UserInfoString, TableName, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((int)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetTableData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetTableData(string UserInfoString, string TableName, ref string ErrorMessage) {
            object[] results = this.Invoke("GetTableData", new object[] {UserInfoString, TableName, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetMaxRow", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetMaxRow(string UserInfoString, string TableName, string KeyColumnName, string KeyPattern, ref string ErrorMessage) {
            // All four strings go to the server as given. How KeyColumnName and KeyPattern select
            // the row is decided by the service.
            object[] results = this.Invoke("GetMaxRow", new object[] {UserInfoString, TableName, KeyColumnName, KeyPattern, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((System.Data.DataSet)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UploadLocalData", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UploadLocalData(string UserInfoString, string TableName, System.Data.DataSet LocalDS, ref string ErrorMessage) {
            // LocalDS is serialized into the request body. On return only the bool and the error
            // text are read, and the DataSet passed in is not replaced.
            object[] results = this.Invoke("UploadLocalData", new object[] {UserInfoString, TableName, LocalDS, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/RestoreTable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool RestoreTable(string UserInfoString, string TableName, System.Data.DataSet BackupDS, ref string ErrorMessage) {
            object[] results = this.Invoke("RestoreTable", new object[] {UserInfoString, TableName, BackupDS, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }

        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ClearBook", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ClearBook(string UserInfoString, ref string ErrorMessage) {
            // With only two parameters, the request carries the user string and the error text.
            // The reply is read the same way as in the other methods.
            object[] results = this.Invoke("ClearBook", new object[] {UserInfoString, ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
