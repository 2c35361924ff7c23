// Proxy for the ServiceReceivableIncome.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.ReceivableIncome {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// The binding name and namespace declared here must match the server's description. Every
    /// method below sends its SOAP action in that same namespace, wrapped and literal.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="ServiceReceivableIncomeSoap", Namespace="http://tempuri.org/")]
    public class ServiceReceivableIncome : SoapHttpClientProtocol {
        /// <summary>
        /// Url starts as a fixed local default, so a caller has to assign Url before use to reach
        /// any other server.
        /// </summary>
        public ServiceReceivableIncome() { this.Url = "http://localhost/SCBE00V2007Service/ServiceReceivableIncome.asmx"; }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetReceivableIncomeList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetReceivableIncomeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            // Invoke sends the array in order, so its elements must follow the web method's
            // parameters exactly. ErrorMessage goes out as input because it is a ref parameter.
            object[] r = this.Invoke("GetReceivableIncomeList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            // The reply holds the return value at index 0 and the ref parameter after it. Whatever
            // the caller placed in ErrorMessage is therefore replaced by the server's text.
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/NewReceivableIncomeID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewReceivableIncomeID(string UserInfoString, ref string ErrorMessage) {
            // Returns whatever string the server sends back; no ID is generated locally.
            object[] r = this.Invoke("NewReceivableIncomeID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/ReceivableIncomeIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool ReceivableIncomeIDExist(string UserInfoString, string IncomeID, ref string ErrorMessage) {
            // (bool)r[0] unboxes the reply, so a reply of another type throws InvalidCastException
            // rather than returning false.
            object[] r = this.Invoke("ReceivableIncomeIDExist", new object[] { UserInfoString, IncomeID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteReceivableIncome", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteReceivableIncome(string UserInfoString, string IncomeID, string Buyer, decimal Money, string Account, ref string ErrorMessage) {
            // Buyer, Money and Account are sent with the ID exactly as given; the proxy does no
            // lookup of the stored bill.
            object[] r = this.Invoke("DeleteReceivableIncome", new object[] { UserInfoString, IncomeID, Buyer, Money, Account, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/InsertReceivableIncomeBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertReceivableIncomeBaseInfo(string UserInfoString, string IncomeID, DateTime IncomeDate, string Buyer, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage) {
            // Insert and Update send the same nine values in the same order and differ only in the
            // action name, so both arrays must change together.
            object[] r = this.Invoke("InsertReceivableIncomeBaseInfo", new object[] { UserInfoString, IncomeID, IncomeDate, Buyer, Money, Abstract, Account, Staff, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateReceivableIncomeBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateReceivableIncomeBaseInfo(string UserInfoString, string IncomeID, DateTime IncomeDate, string Buyer, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage) {
            object[] r = this.Invoke("UpdateReceivableIncomeBaseInfo", new object[] { UserInfoString, IncomeID, IncomeDate, Buyer, Money, Abstract, Account, Staff, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetReceivableIncomeBalance", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public decimal GetReceivableIncomeBalance(string UserInfoString, string BargainerName, ref string ErrorMessage) {
            // The balance comes back as a decimal, and no rounding or conversion happens here.
            object[] r = this.Invoke("GetReceivableIncomeBalance", new object[] { UserInfoString, BargainerName, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (decimal)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetReceivableIncomeBalanceList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetReceivableIncomeBalanceList(string UserInfoString, ref string ErrorMessage) {
            // The user string is the only input; no other filter is sent.
            object[] r = this.Invoke("GetReceivableIncomeBalanceList", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/GetReceivableIncomeBook", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetReceivableIncomeBook(string UserInfoString, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage) {
            // BeginDate and EndDate go out in that order, and the proxy does not check that
            // BeginDate comes first.
            object[] r = this.Invoke("GetReceivableIncomeBook", new object[] { UserInfoString, BeginDate, EndDate, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }
    }
}
