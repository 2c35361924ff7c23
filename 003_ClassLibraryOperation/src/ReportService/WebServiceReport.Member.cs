// WebServiceReport: the web methods of the member reports.
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        [SoapDocumentMethod("http://tempuri.org/GetMemberIntegralDetail")]
        public DataSet GetMemberIntegralDetail(string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMemberIntegralDetail", ref ErrorMessage, UserInfoString, MemberID, StartDate, EndDate);
        }
    }
}
