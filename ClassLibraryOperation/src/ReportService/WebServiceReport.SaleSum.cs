// WebServiceReport: the web method of the sales bill list (销售单列表).
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        [SoapDocumentMethod("http://tempuri.org/GetSaleNoPay")]
        public DataSet GetSaleNoPay(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleNoPay", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
