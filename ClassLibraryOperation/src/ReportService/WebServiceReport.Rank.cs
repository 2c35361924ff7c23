// WebServiceReport: the web methods of the goods and staff rankings and of the purchase/sale/stock summary.
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// Eight values go to Call, which builds a nine-element array with ErrorMessage at index 8.
        /// GroupBy, OrderBy, Source and Warehouse pass through unchecked, and Top is boxed.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSaleRank")]
        public DataSet GetSaleRank(string UserInfoString, string GroupBy, string OrderBy, string Source, string Warehouse, int Top, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleRank", ref ErrorMessage, UserInfoString, GroupBy, OrderBy, Source, Warehouse, Top, StartDate, EndDate);
        }

        /// <summary>
        /// This has the same three-value shape as most date-range reports: the user string, the
        /// start date and the end date.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseSSS")]
        public DataSet GetMerchandiseSSS(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMerchandiseSSS", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
