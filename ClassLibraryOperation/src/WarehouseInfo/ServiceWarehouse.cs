/*
 * Client proxy for the warehouse SOAP service, created afresh by ClassWarehouse for each call
 * after it replaces the default address. Every method packs its parameters into an object array in
 * signature order, including the caller's ErrorMessage, and calls Invoke with the web method's
 * name. It then unpacks the reply: the return value at index 0 and the server's ErrorMessage at
 * index 1. Faults and network errors come out as exceptions from Invoke, not through ErrorMessage,
 * which is why each ClassWarehouse wrapper has its own catch.
 */
namespace ClassLibraryOperation.WarehouseInfo {
    using System.ComponentModel;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Data;
    
    
    /// <summary>
    /// DebuggerStepThrough makes the debugger step over these methods, DesignerCategory("code")
    /// keeps Visual Studio from opening the class in a designer, and WebServiceBinding names the
    /// SOAP binding that the method attributes below belong to.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceWarehouseSoap", Namespace="http://tempuri.org/")]
    public class ServiceWarehouse : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public ServiceWarehouse() {
            // Default only; ClassWarehouse.Service rewrites it through ClassData.SetUrl for the
            // configured server on each call.
            this.Url = "http://localhost/SCBE00V2007Service/ServiceWarehouse.asmx";
        }
        
        /// <summary>
        /// Literal, wrapped style: the request is one element named after the method, with children
        /// named after the C# parameters, so renaming a parameter changes what the server receives.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetWarehouseList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetWarehouseList(string UserInfoString, string State, ref string ErrorMessage) {
            // State is sent unchanged; ClassWarehouse passes 是, 否 or %.
            object[] results = this.Invoke("GetWarehouseList", new object[] {
                        UserInfoString,
                        State,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            // ClassWarehouse.Load merges this DataSet and then reads its first table for the row
            // count, so the reply is expected to hold at least one table.
            return ((System.Data.DataSet)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/InsertWarehouseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool InsertWarehouseInfo(string UserInfoString, string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage) {
            // Nine values in the order of the method's parameters, which Invoke pairs by position;
            // UpdateWarehouseInfo uses the same order.
            object[] results = this.Invoke("InsertWarehouseInfo", new object[] {
                        UserInfoString,
                        WarehouseName,
                        WOS,
                        FullName,
                        TelNo,
                        Staff,
                        Address,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Same parameters and order as InsertWarehouseInfo; only the SOAP action and method name
        /// differ.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWarehouseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateWarehouseInfo(string UserInfoString, string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage) {
            object[] results = this.Invoke("UpdateWarehouseInfo", new object[] {
                        UserInfoString,
                        WarehouseName,
                        WOS,
                        FullName,
                        TelNo,
                        Staff,
                        Address,
                        Memo,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/UpdateWarehouseName", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool UpdateWarehouseName(string UserInfoString, string WarehouseName, string NewWarehouseName, ref string ErrorMessage) {
            // The current name comes before the new one in the array, matching the signature.
            object[] results = this.Invoke("UpdateWarehouseName", new object[] {
                        UserInfoString,
                        WarehouseName,
                        NewWarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/DeleteWarehouseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool DeleteWarehouseInfo(string UserInfoString, string WarehouseName, ref string ErrorMessage) {
            // Besides the user string only the name is sent.
            object[] results = this.Invoke("DeleteWarehouseInfo", new object[] {
                        UserInfoString,
                        WarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Sends the same two values as DeleteWarehouseInfo; ClassWarehouse reloads the last loaded
        /// state after a delete but the in-use state after this call.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ActiveWarehouse", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool ActiveWarehouse(string UserInfoString, string WarehouseName, ref string ErrorMessage) {
            object[] results = this.Invoke("ActiveWarehouse", new object[] {
                        UserInfoString,
                        WarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Returns a string rather than a bool; ClassWarehouse turns an exception here into an
        /// empty string.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WarehouseNameState", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string WarehouseNameState(string UserInfoString, string WarehouseName, ref string ErrorMessage) {
            object[] results = this.Invoke("WarehouseNameState", new object[] {
                        UserInfoString,
                        WarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WarehouseUsing", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool WarehouseUsing(string UserInfoString, string WarehouseName, ref string ErrorMessage) {
            // A fault or transport error throws from Invoke rather than yielding false here.
            object[] results = this.Invoke("WarehouseUsing", new object[] {
                        UserInfoString,
                        WarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/WarehouseExistPOS", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public bool WarehouseExistPOS(string UserInfoString, string WarehouseName, ref string ErrorMessage) {
            // Like WarehouseUsing, only the bool at index 0 and ErrorMessage at index 1 come back.
            object[] results = this.Invoke("WarehouseExistPOS", new object[] {
                        UserInfoString,
                        WarehouseName,
                        ErrorMessage});
            ErrorMessage = ((string)(results[1]));
            return ((bool)(results[0]));
        }
    }
}
