// WebServiceReport: the web methods of the sales and purchase reports.
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// The DataSet is whatever the first result of the reply holds, cast directly inside Call.
        /// A reply value of another type would throw InvalidCastException there.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSaleList")]
        public DataSet GetSaleList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleList", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// This is a single-bill lookup that sends only UserInfoString and SaleID, with no dates.
        /// SaleID goes as given, so an empty or null id is left to the web method to handle.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSaleBillBYID")]
        public DataSet GetSaleBillBYID(string UserInfoString, string SaleID, ref string ErrorMessage) {
            return Call("GetSaleBillBYID", ref ErrorMessage, UserInfoString, SaleID);
        }

        /// <summary>
        /// This has the same argument shape as GetSaleBillBYID and GetPOSSaleBillBYID in
        /// WebServiceReport.Staff.cs. Only the Name differs, and the Name selects which web method
        /// runs.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPOSSaleDetailByID")]
        public DataSet GetPOSSaleDetailByID(string UserInfoString, string SaleID, ref string ErrorMessage) {
            return Call("GetPOSSaleDetailByID", ref ErrorMessage, UserInfoString, SaleID);
        }

        /// <summary>
        /// Grade precedes the dates, the same as in GetStockTypeList.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSaleTypeList")]
        public DataSet GetSaleTypeList(string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleTypeList", ref ErrorMessage, UserInfoString, Grade, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSaleProfit")]
        public DataSet GetSaleProfit(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleProfit", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// SumType trails the dates, and its allowed values are not checked here.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetSaleProfitSum")]
        public DataSet GetSaleProfitSum(string UserInfoString, DateTime StartDate, DateTime EndDate, string SumType, ref string ErrorMessage) {
            return Call("GetSaleProfitSum", ref ErrorMessage, UserInfoString, StartDate, EndDate, SumType);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSaleYearReport")]
        public DataSet GetSaleYearReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleYearReport", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSaleDiscount")]
        public DataSet GetSaleDiscount(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSaleDiscount", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// There is no date range, so Call gets only UserInfoString and its array has two elements:
        /// [UserInfoString, ErrorMessage].
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCustomerList")]
        public DataSet GetCustomerList(string UserInfoString, ref string ErrorMessage) {
            return Call("GetCustomerList", ref ErrorMessage, UserInfoString);
        }

        [SoapDocumentMethod("http://tempuri.org/GetGoodsList")]
        public DataSet GetGoodsList(string UserInfoString, ref string ErrorMessage) {
            return Call("GetGoodsList", ref ErrorMessage, UserInfoString);
        }

        /// <summary>
        /// Customer comes before the dates, matching the signature. Swapping them in the Call list
        /// would still compile because Args is object[], so this order has to be kept by hand.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetCustomerSaleAnalysis")]
        public DataSet GetCustomerSaleAnalysis(string UserInfoString, string Customer, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetCustomerSaleAnalysis", ref ErrorMessage, UserInfoString, Customer, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetMerchandiseSaleAnalysis")]
        public DataSet GetMerchandiseSaleAnalysis(string UserInfoString, string Merchandise, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetMerchandiseSaleAnalysis", ref ErrorMessage, UserInfoString, Merchandise, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetSalePOSOrder")]
        public DataSet GetSalePOSOrder(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetSalePOSOrder", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
