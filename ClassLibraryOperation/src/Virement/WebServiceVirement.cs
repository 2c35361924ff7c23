// Proxy for the WebServiceVirement.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.Virement {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Unlike the other proxies it carries no debugger or designer attributes, but it talks to the
    /// service the same way: Invoke takes the parameters in signature order and returns the web
    /// method's result at index 0 and the updated ErrorMessage at index 1.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceVirementSoap", Namespace="http://tempuri.org/")]
    public class WebServiceVirement : SoapHttpClientProtocol {
        /// <summary>
        /// Default address of the service; a caller that needs another server must assign Url after
        /// construction.
        /// </summary>
        public WebServiceVirement() { this.Url = "http://localhost/SCBE00V2007Service/WebServiceVirement.asmx"; }

        /// <summary>
        /// Literal, wrapped style: each C# parameter name becomes an XML element name in the
        /// request, so renaming FromDate or BeforeDate changes the message the server receives.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetVirementList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetVirementList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // The two dates are sent as DateTime values exactly as given; which records fall in
            // the range is decided by the service.
            object[] r = this.Invoke("GetVirementList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewVirementID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewVirementID(string UserInfoString, ref string ErrorMessage) {
            // The new ID is the string the server returns at index 0; nothing on this side checks
            // it.
            object[] r = this.Invoke("NewVirementID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/VirementIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool VirementIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            // A fault or transport error throws from Invoke rather than yielding false, so a false
            // here is the server's own answer.
            object[] r = this.Invoke("VirementIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteVirement", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteVirement(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteVirement", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// Insert and Update send the same ten values in the same order and differ only in the SOAP
        /// action; Money is a decimal, so the amount travels without binary floating-point
        /// rounding.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/InsertVirementBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertVirementBaseInfo(string UserInfoString, string ID, DateTime Date, string OutAccount, string InAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage) {
            // The array must list the values in the exact order of the method's parameters, since
            // Invoke pairs them with the signature by position; a swapped OutAccount and InAccount
            // would still compile.
            object[] r = this.Invoke("InsertVirementBaseInfo", new object[] { UserInfoString, ID, Date, OutAccount, InAccount, Money, Abstract, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateVirementBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateVirementBaseInfo(string UserInfoString, string ID, DateTime Date, string OutAccount, string InAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage) {
            object[] r = this.Invoke("UpdateVirementBaseInfo", new object[] { UserInfoString, ID, Date, OutAccount, InAccount, Money, Abstract, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
