/*
 * Loads the stock, member points and POS daily reports plus single bills by ID, and every method
 * takes the same route. Service(ServerAddress) gives the service object, one remote method
 * produces a DataSet, and Done receives it with DS and ErrorMessage and decides the bool returned.
 * Two of the ID lookups are named Get although they follow the same Load pattern. LoadCFZHByID is
 * the only method here that picks between two remote methods. Any exception is caught and returned
 * as false with its message.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 库存汇总/数量/其他库存、钻取到的库存单据、会员积分与赠品、收款机营业日报的报表
    public static partial class ClassReport
    {
        /// <summary>
        /// DS comes before Warehouse in this signature, unlike most methods, where DS sits next to
        /// ErrorMessage, so callers pass (..., ref ds, warehouse, ref err). The remote call is
        /// GetStorageChangeSum, whose name differs from this method's.
        /// </summary>
        public static bool LoadStorageSum(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, string Warehouse, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageChangeSum(UserInfoString, StartDate, EndDate, Warehouse, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Has the same parameter layout as LoadStorageSum, with DS before Warehouse. Warehouse is
        /// sent after the dates as given.
        /// </summary>
        public static bool LoadStorageChangeList(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, string Warehouse, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStorageChangeList(UserInfoString, StartDate, EndDate, Warehouse, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Type is a free string placed after the dates, and no allowed values are checked here.
        /// </summary>
        public static bool LoadOtherStorageList(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string Type, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetOtherStorageList(UserInfoString, StartDate, EndDate, Type, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// The ID lookups in this part take a string ID with no date range and send it unparsed.
        /// </summary>
        public static bool LoadDiaoboByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetDiaoboByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadPALByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPALByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Named Get, but it behaves like the Load methods: it returns Done's bool, not the
        /// DataSet, which reaches the caller only through DS.
        /// </summary>
        public static bool GetPresentIntegralBillBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPresentIntegralBillBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Follows the same pattern as GetPresentIntegralBillBYID but goes to the deduct bill
        /// method.
        /// </summary>
        public static bool GetDeductIntegralBillBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetDeductIntegralBillBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// The wrapper's name ends in Summay while the remote call is GetMemberIntegralSum, so a
        /// search for one name will not find the other.
        /// </summary>
        public static bool LoadMemberIntegralSummay(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMemberIntegralSum(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// MemberID goes before the dates and is passed unchanged as a string.
        /// </summary>
        public static bool LoadMemberIntegralDetail(string ServerAddress, string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMemberIntegralDetail(UserInfoString, MemberID, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadMemberPresentDetail(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMemberPresentDetail(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadPOSDayBusinessSummary(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPOSDayBusinessSummary(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Takes exactly the inputs of LoadPOSDayBusinessSummary; only the remote method differs.
        /// </summary>
        public static bool LoadPOSDayBusinessDetail(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPOSDayBusinessDetail(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// POSID comes before the dates, and the remote call is GetPOSSaleDetailInfo.
        /// </summary>
        public static bool LoadPOSSaleDetail(string ServerAddress, string UserInfoString, string POSID, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPOSSaleDetailInfo(UserInfoString, POSID, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // 拆分单或组合单（Type 为“拆分”或“组合”）
        public static bool LoadCFZHByID(string ServerAddress, string UserInfoString, string ID, string Type, ref DataSet DS, ref string ErrorMessage)
        {
            // The == comparison is an exact ordinal match: "拆分" calls GetCFByID, and every other
            // value, including "组合", null or text with extra spaces, calls GetZHByID.
            // Service(ServerAddress) runs only inside the chosen branch.
            try { return Done(Type == "拆分" ? Service(ServerAddress).GetCFByID(UserInfoString, ID, ref ErrorMessage) : Service(ServerAddress).GetZHByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
