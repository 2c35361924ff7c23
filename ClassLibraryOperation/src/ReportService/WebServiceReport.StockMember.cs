// WebServiceReport: the web methods of the stock summary, member and POS-day reports and the bills they drill to.
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// Warehouse is a string appended after the dates. Call sends four values and ErrorMessage,
        /// five in all.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStorageChangeSum")]
        public DataSet GetStorageChangeSum(string UserInfoString, DateTime StartDate, DateTime EndDate, string Warehouse, ref string ErrorMessage) {
            return Call("GetStorageChangeSum", ref ErrorMessage, UserInfoString, StartDate, EndDate, Warehouse);
        }

        /// <summary>
        /// This shares GetStorageChangeSum's parameter list exactly and only the Name differs. The
        /// arguments can therefore stay as they are if one web method is switched for the other.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStorageChangeList")]
        public DataSet GetStorageChangeList(string UserInfoString, DateTime StartDate, DateTime EndDate, string Warehouse, ref string ErrorMessage) {
            return Call("GetStorageChangeList", ref ErrorMessage, UserInfoString, StartDate, EndDate, Warehouse);
        }

        /// <summary>
        /// Type is a string filter placed after the dates; no set of allowed values is enforced
        /// here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetOtherStorageList")]
        public DataSet GetOtherStorageList(string UserInfoString, DateTime StartDate, DateTime EndDate, string Type, ref string ErrorMessage) {
            return Call("GetOtherStorageList", ref ErrorMessage, UserInfoString, StartDate, EndDate, Type);
        }

        /// <summary>
        /// The ID lookups in this file (GetDiaoboByID, GetPALByID, the two integral bills,
        /// GetCFByID and GetZHByID) each pass just UserInfoString and ID to Call.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetDiaoboByID")]
        public DataSet GetDiaoboByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetDiaoboByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPALByID")]
        public DataSet GetPALByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetPALByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPresentIntegralBillBYID")]
        public DataSet GetPresentIntegralBillBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetPresentIntegralBillBYID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetDeductIntegralBillBYID")]
        public DataSet GetDeductIntegralBillBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetDeductIntegralBillBYID", ref ErrorMessage, UserInfoString, ID);
        }

        /// <summary>
        /// This has the same three-value date-range shape as most reports; with ErrorMessage, Call
        /// sends four values.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMemberIntegralSum")]
        public DataSet GetMemberIntegralSum(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMemberIntegralSum", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// MemberID precedes the dates and is sent as a string, as given.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMemberIntegralDetail")]
        public DataSet GetMemberIntegralDetail(string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMemberIntegralDetail", ref ErrorMessage, UserInfoString, MemberID, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetMemberPresentDetail")]
        public DataSet GetMemberPresentDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMemberPresentDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// The summary and the detail below take identical arguments and differ only in the Name
        /// passed to Call.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPOSDayBusinessSummary")]
        public DataSet GetPOSDayBusinessSummary(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetPOSDayBusinessSummary", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPOSDayBusinessDetail")]
        public DataSet GetPOSDayBusinessDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetPOSDayBusinessDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// POSID precedes the dates, both in the signature and in the argument list.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPOSSaleDetailInfo")]
        public DataSet GetPOSSaleDetailInfo(string UserInfoString, string POSID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetPOSSaleDetailInfo", ref ErrorMessage, UserInfoString, POSID, StartDate, EndDate);
        }

        /// <summary>
        /// This takes the same two-value lookup shape as GetZHByID below, with only the Name
        /// differing.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCFByID")]
        public DataSet GetCFByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetCFByID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetZHByID")]
        public DataSet GetZHByID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetZHByID", ref ErrorMessage, UserInfoString, ID);
        }
        /// <summary>
        /// GetPALDetail takes a date range, while GetPALByID above takes a single ID. Each names a
        /// different web method.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPALDetail")]
        public DataSet GetPALDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetPALDetail", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
