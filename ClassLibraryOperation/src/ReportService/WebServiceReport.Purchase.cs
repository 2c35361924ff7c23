// WebServiceReport: the web methods of the purchase reports (GetStockDetailListByVendor is in WebServiceReport.Events.cs).
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// Like every wrapper here, this holds no state and checks nothing itself. The dates and
        /// user text reach Call unchanged, so an EndDate earlier than StartDate is sent as given.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockDetailList")]
        public DataSet GetStockDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockDetailList", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStockgoodsDetailList")]
        public DataSet GetStockgoodsDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockgoodsDetailList", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// GoodsName comes after the dates and just before ErrorMessage, unlike GetStockDetailOne,
        /// where the name comes first. The Call list mirrors this method's own parameter order.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockDetailListByGoodsName")]
        public DataSet GetStockDetailListByGoodsName(string UserInfoString, DateTime StartDate, DateTime EndDate, string GoodsName, ref string ErrorMessage) {
            return Call("GetStockDetailListByGoodsName", ref ErrorMessage, UserInfoString, StartDate, EndDate, GoodsName);
        }

        /// <summary>
        /// TypeID is sent as a string after the dates, and nothing here checks it against anything
        /// GetStockTypeList returns.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockDetailListByType")]
        public DataSet GetStockDetailListByType(string UserInfoString, DateTime StartDate, DateTime EndDate, string TypeID, ref string ErrorMessage) {
            return Call("GetStockDetailListByType", ref ErrorMessage, UserInfoString, StartDate, EndDate, TypeID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStockDetailByStaffName")]
        public DataSet GetStockDetailByStaffName(string UserInfoString, DateTime StartDate, DateTime EndDate, string StaffName, ref string ErrorMessage) {
            return Call("GetStockDetailByStaffName", ref ErrorMessage, UserInfoString, StartDate, EndDate, StaffName);
        }

        /// <summary>
        /// Grade is an int placed before the dates and is boxed into the params array. For example,
        /// (user, 2, StartDate, EndDate) gives Call four values, and with ErrorMessage a
        /// five-element array.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockTypeList")]
        public DataSet GetStockTypeList(string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockTypeList", ref ErrorMessage, UserInfoString, Grade, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStockStaffList")]
        public DataSet GetStockStaffList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockStaffList", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetStockYearReport")]
        public DataSet GetStockYearReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockYearReport", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
