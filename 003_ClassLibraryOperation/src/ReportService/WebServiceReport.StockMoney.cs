// WebServiceReport: the web methods of the stock and money reports.
namespace ClassLibraryOperation.ReportService {
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseStorageAlert")]
        public DataSet GetMerchandiseStorageAlert(string UserInfoString, ref string ErrorMessage) {
            return Call("GetMerchandiseStorageAlert", ref ErrorMessage, UserInfoString);
        }
    }
}
