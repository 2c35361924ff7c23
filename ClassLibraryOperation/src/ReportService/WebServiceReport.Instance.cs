// WebServiceReport: the web methods of FormMain.StockReport (ClassLibraryOperation.ClassReport).
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// The SOAP action suffix, the method name and the Name string handed to Call are the same
        /// text here and in every wrapper of this class; keep all three in step when renaming one.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetGHSGH")]
        public DataSet GetGHSGH(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            // Call receives (UserInfoString, StartDate, EndDate) and appends ErrorMessage as a
            // fourth value. It then writes the message from the reply back into ErrorMessage
            // before the DataSet is returned.
            return Call("GetGHSGH", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetGHSGHMXReport")]
        public DataSet GetGHSGHMXReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetGHSGHMXReport", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetGHSGHHZJMXB")]
        public DataSet GetGHSGHHZJMXB(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetGHSGHHZJMXB", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        /// <summary>
        /// MerchandiseName sits between UserInfoString and the dates, both in the signature and in
        /// the argument list. Call forwards the values by position, so the two orders must stay the
        /// same.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStockDetailOne")]
        public DataSet GetStockDetailOne(string UserInfoString, string MerchandiseName, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetStockDetailOne", ref ErrorMessage, UserInfoString, MerchandiseName, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetNoPayMoneySale")]
        public DataSet GetNoPayMoneySale(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetNoPayMoneySale", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPOSSellBaseInfo")]
        public DataSet GetPOSSellBaseInfo(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            // ErrorMessage is both input and output. Whatever the caller passed is sent as the
            // last value, and on return it holds the second result of the reply.
            return Call("GetPOSSellBaseInfo", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }

        [SoapDocumentMethod("http://tempuri.org/GetPOSSellDetailAll")]
        public DataSet GetPOSSellDetailAll(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) {
            return Call("GetPOSSellDetailAll", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
