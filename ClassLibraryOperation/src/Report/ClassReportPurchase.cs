/*
 * Fetches the purchase report DataSets through static wrappers that all follow one path. Each gets
 * the service object for ServerAddress through Service, calls one remote report method with the
 * caller's user string, filters and date range, and hands that result, DS and ErrorMessage to
 * Done, whose bool it returns. Nothing in this part keeps state between calls, so the methods can
 * be called in any order. Any exception from Service, the remote call or Done is caught, its
 * message is written to ErrorMessage, and false is returned.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 进货报表
    public static partial class ClassReport
    {
        /// <summary>
        /// ErrorMessage passes by ref through two calls in turn. The remote call can write it while
        /// Done's first argument is being evaluated, and Done then gets that same variable, so it
        /// sees whatever the service wrote. StartDate and EndDate go out unchanged, and nothing
        /// checks that StartDate is not later than EndDate.
        /// </summary>
        public static bool LoadStockDetailt(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailList(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockgoodsDetailt(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockgoodsDetailList(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// VenodrName is sent as the vendor filter exactly as given, with no trimming or empty
        /// check here, so any matching rule for it lies with GetStockDetailListByVendor.
        /// </summary>
        public static bool LoadStockDetailtByVendor(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string VenodrName, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailListByVendor(UserInfoString, StartDate, EndDate, VenodrName, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockDetailtByGoodsName(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string GoodsName, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailListByGoodsName(UserInfoString, StartDate, EndDate, GoodsName, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockDetailtByType(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string TypeID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailListByType(UserInfoString, StartDate, EndDate, TypeID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockDetailByStaffName(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string StaffName, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailByStaffName(UserInfoString, StartDate, EndDate, StaffName, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Grade is an int passed straight through, ahead of the dates. Nothing here limits its
        /// range, so a zero or negative value reaches the service unchanged.
        /// </summary>
        public static bool LoadStockTypeList(string ServerAddress, string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockTypeList(UserInfoString, Grade, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockStaffList(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockStaffList(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStockYearReport(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockYearReport(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
