/*
 * Loads the staff achievement reports and the bills reached from them, each through
 * Service(ServerAddress), one remote method and Done. The summary method takes out parameters, so
 * callers need not initialise DS or ErrorMessage. The other methods keep ref parameters, like the
 * other report parts.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 员工业绩报表，及其钻取的收款单、POS 销售单
    public static partial class ClassReport
    {
        public static bool LoadStaffAchievementSummay(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime StopDate, out DataSet DS, out string ErrorMessage)
        {
            // Out parameters must be definitely assigned before they are passed by ref to the
            // remote call and Done, and before any return. So DS starts as null and ErrorMessage
            // as empty, and an exception thrown before Done runs leaves DS null.
            DS = null; ErrorMessage = "";
            try { return Done(Service(ServerAddress).GetStaffAchievementSummay(UserInfoString, StartDate, StopDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// StopDate marks the end of the range. StaffName goes ahead of the dates and is passed
        /// unchanged.
        /// </summary>
        public static bool LoadStaffAchievementDetail(string ServerAddress, string UserInfoString, string StaffName, DateTime StartDate, DateTime StopDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStaffAchievementDetail(UserInfoString, StaffName, StartDate, StopDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadYSKSKDInfoBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetYSKSKDInfoBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadManageYSKSKDInfoBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetManageYSKSKDInfoBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadPOSSaleBillBYID(string ServerAddress, string UserInfoString, string SaleID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPOSSaleBillBYID(UserInfoString, SaleID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
