/*
 * Fetches the ranking and goods summary DataSets, each through Service(ServerAddress), one remote
 * report method and Done, and turns any exception into false with its message in ErrorMessage.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 商品、员工排行榜，商品利润汇总，商品进销存汇总
    public static partial class ClassReport
    {
        // GroupBy 商品/员工; OrderBy 毛利/销售金额/销售数量 (largest first) or "" (by name); Source 销售单 or %; Warehouse % for all; Top 0 for all
        public static bool LoadSaleRank(string ServerAddress, string UserInfoString, string GroupBy, string OrderBy, string Source, string Warehouse, int Top, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            // All nine filters go to GetSaleRank in their declared order with no check or
            // translation here, so the special values described above reach the service exactly as
            // given.
            try { return Done(Service(ServerAddress).GetSaleRank(UserInfoString, GroupBy, OrderBy, Source, Warehouse, Top, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadMerchandiseSSS(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMerchandiseSSS(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
