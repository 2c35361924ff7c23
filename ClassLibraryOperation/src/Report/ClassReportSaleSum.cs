/*
 * Loads one sale report DataSet through Service(ServerAddress), the remote method and Done,
 * returning Done's result, or false with the exception's message in ErrorMessage on any throw.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 销售单列表
    public static partial class ClassReport
    {
        public static bool LoadSaleNoPay(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleNoPay(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
