// Proxy for the WebServiceAmortize.asmx web service (SOAP, document/literal).
namespace ClassLibraryOperation.Amortize {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    /// <summary>
    /// Each method packs its arguments, in declared order, into the object array for Invoke. It
    /// then reads the return value from index 0 and each ref parameter, in signature order, from
    /// the indices that follow.
    /// </summary>
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceAmortizeSoap", Namespace="http://tempuri.org/")]
    public class WebServiceAmortize : SoapHttpClientProtocol {
        /// <summary>
        /// Fixed default endpoint; ClassAmortizeDetail.Service replaces Url through
        /// ClassData.SetUrl before each call.
        /// </summary>
        public WebServiceAmortize() { this.Url = "http://localhost/SCBE00V2007Service/WebServiceAmortize.asmx"; }

        /// <summary>
        /// FromDate and BeforeDate are sent as given; how the bounds of the range apply is decided
        /// by the service.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetAmortizeList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetAmortizeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            object[] r = this.Invoke("GetAmortizeList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        /// <summary>
        /// The string cast passes a null result through as null instead of throwing.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/NewAmortizeID", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public string NewAmortizeID(string UserInfoString, ref string ErrorMessage) {
            object[] r = this.Invoke("NewAmortizeID", new object[] { UserInfoString, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (string)r[0];
        }

        /// <summary>
        /// Unboxing r[0] into bool throws NullReferenceException if the service returns no value;
        /// the same holds for every bool method in this class.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/AmortizeIDExist", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool AmortizeIDExist(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("AmortizeIDExist", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// Only the ID is sent to select the amortization.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteAmortize", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteAmortize(string UserInfoString, string ID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteAmortize", new object[] { UserInfoString, ID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// The insert and the update of the base record take the same twelve parameters, including
        /// ID, so the caller supplies the ID in both cases.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/InsertAmortizeBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertAmortizeBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            object[] r = this.Invoke("InsertAmortizeBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateAmortizeBaseInfo", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateAmortizeBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            object[] r = this.Invoke("UpdateAmortizeBaseInfo", new object[] { UserInfoString, ID, Date, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// Same arguments and result layout as GetAmortizeList; only the operation name sent to the
        /// service differs.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetAmortizeAllDataList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetAmortizeAllDataList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) {
            object[] r = this.Invoke("GetAmortizeAllDataList", new object[] { UserInfoString, FromDate, BeforeDate, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        /// <summary>
        /// ClassAmortizeDetail.Load copies the first table of this result into its cache and takes
        /// RowCount from it.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/GetAmortizeDetailList", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public DataSet GetAmortizeDetailList(string UserInfoString, string AmortizeID, ref string ErrorMessage) {
            object[] r = this.Invoke("GetAmortizeDetailList", new object[] { UserInfoString, AmortizeID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (DataSet)r[0];
        }

        /// <summary>
        /// ClassAmortizeDetail fills the Date parameter from its PayDate argument; the element sent
        /// is named Date, after this parameter.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/InsertAmortizeDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool InsertAmortizeDetail(string UserInfoString, string AmortizeID, ref string PayID, DateTime Date, string Bargainer, string BusinessType, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            object[] r = this.Invoke("InsertAmortizeDetail", new object[] { UserInfoString, AmortizeID, PayID, Date, Bargainer, BusinessType, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            // With two ref parameters the result indices shift: r[1] is PayID and r[2] is
            // ErrorMessage, following their order in the signature. Adding or reordering ref
            // parameters changes these indices.
            PayID = (string)r[1]; ErrorMessage = (string)r[2];
            return (bool)r[0];
        }

        /// <summary>
        /// There is no AmortizeID parameter, so PayID alone identifies the row to update.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/UpdateAmortizeDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool UpdateAmortizeDetail(string UserInfoString, string PayID, DateTime Date, string Bargainer, string BusinessType, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage) {
            object[] r = this.Invoke("UpdateAmortizeDetail", new object[] { UserInfoString, PayID, Date, Bargainer, BusinessType, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// As with the update, PayID alone identifies the row to delete.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/DeleteAmortizeDetail", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool DeleteAmortizeDetail(string UserInfoString, string PayID, ref string ErrorMessage) {
            object[] r = this.Invoke("DeleteAmortizeDetail", new object[] { UserInfoString, PayID, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }

        /// <summary>
        /// Sends AmortizeID, BeginDate and Monthes (declared decimal) together with the shared
        /// payment fields in one request. The lower-case staff parameter name is also the element
        /// name sent, so renaming it changes what the service receives.
        /// </summary>
        [SoapDocumentMethodAttribute("http://tempuri.org/AutoInsertPlan", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=SoapParameterStyle.Wrapped)]
        public bool AutoInsertPlan(string UserInfoString, string AmortizeID, DateTime BeginDate, decimal Monthes, string Bargainer, string Account, string PayoutCategory, string SummaryCategory, decimal Money, string staff, ref string ErrorMessage) {
            object[] r = this.Invoke("AutoInsertPlan", new object[] { UserInfoString, AmortizeID, BeginDate, Monthes, Bargainer, Account, PayoutCategory, SummaryCategory, Money, staff, ErrorMessage });
            ErrorMessage = (string)r[1];
            return (bool)r[0];
        }
    }
}
