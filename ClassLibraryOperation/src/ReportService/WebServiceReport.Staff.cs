// WebServiceReport: the web methods of the staff achievement reports and the bills they drill to.
namespace ClassLibraryOperation.ReportService {
    using System;
    using System.Data;
    using System.Web.Services.Protocols;

    public partial class WebServiceReport {
        /// <summary>
        /// The end of the range is named StopDate here rather than EndDate. To Call, only its
        /// position matters: it is third in Args.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStaffAchievementSummay")]
        public DataSet GetStaffAchievementSummay(string UserInfoString, DateTime StartDate, DateTime StopDate, ref string ErrorMessage) {
            return Call("GetStaffAchievementSummay", ref ErrorMessage, UserInfoString, StartDate, StopDate);
        }

        /// <summary>
        /// StaffName precedes StartDate and StopDate, both in the signature and in the Call list.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetStaffAchievementDetail")]
        public DataSet GetStaffAchievementDetail(string UserInfoString, string StaffName, DateTime StartDate, DateTime StopDate, ref string ErrorMessage) {
            return Call("GetStaffAchievementDetail", ref ErrorMessage, UserInfoString, StaffName, StartDate, StopDate);
        }

        /// <summary>
        /// This ID lookup sends only UserInfoString and ID, so Call's array holds two values plus
        /// ErrorMessage.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetYSKSKDInfoBYID")]
        public DataSet GetYSKSKDInfoBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetYSKSKDInfoBYID", ref ErrorMessage, UserInfoString, ID);
        }

        [SoapDocumentMethod("http://tempuri.org/GetManageYSKSKDInfoBYID")]
        public DataSet GetManageYSKSKDInfoBYID(string UserInfoString, string ID, ref string ErrorMessage) {
            return Call("GetManageYSKSKDInfoBYID", ref ErrorMessage, UserInfoString, ID);
        }

        /// <summary>
        /// GetPOSSaleBillBYID has the same shape as GetSaleBillBYID; only the Name passed to Call
        /// tells them apart.
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetPOSSaleBillBYID")]
        public DataSet GetPOSSaleBillBYID(string UserInfoString, string SaleID, ref string ErrorMessage) {
            return Call("GetPOSSaleBillBYID", ref ErrorMessage, UserInfoString, SaleID);
        }
    }
}
