using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 库存、资金报表
    public static partial class ClassReport
    {
        public static bool LoadMerchandiseStorageAlert(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMerchandiseStorageAlert(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
