/*
 * Loads the stock alert, balance, type and change-detail DataSets. Each method gets the service
 * for ServerAddress, calls one remote method and hands its result to Done with DS and
 * ErrorMessage. Exceptions become false with the message in ErrorMessage.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 库存、资金报表
    public static partial class ClassReport
    {
        /// <summary>
        /// Takes only UserInfoString, so no date or warehouse filter is sent.
        /// </summary>
        public static bool LoadMerchandiseStorageAlert(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMerchandiseStorageAlert(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStorageBalance(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageBalance(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Warehouse is the only filter and is sent unchanged; LoadStorageBalance is the form
        /// without it.
        /// </summary>
        public static bool LoadStorageBalanceByWareHouse(string ServerAddress, string UserInfoString, string Warehouse, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageBalanceByWareHouse(UserInfoString, Warehouse, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadStorageTypeList(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageTypeList(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// As in LoadStorageSum, DS comes before Warehouse in the signature. The remote call is
        /// GetStorageChangeWithNameList, whose name differs from this method's.
        /// </summary>
        public static bool LoadStorageDetailList(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, string Warehouse, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageChangeWithNameList(UserInfoString, StartDate, EndDate, Warehouse, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
