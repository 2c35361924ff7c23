/*
 * Loads the flow, capital, stock-ledger and receivable/payable reports, plus the single bills a
 * report row can open. Each goes through a fresh report proxy and the shared Done check. Most
 * methods are one call and one Done. The three AccountReceivableDuePayout loaders chain three
 * calls on one proxy, and LoadTXFKDByID splits a multi-table reply into bill and plan. An
 * exception anywhere replaces ErrorMessage with its message and returns false. A rejected reply
 * keeps the server's message and leaves its own target DataSet as it was.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 资金、经营状况、库存账、应收应付报表，以及它们钻取的单据
    public static partial class ClassReport
    {
        /// <summary>
        /// The date range is the only filter. The proxy is built per call, so ServerAddress may
        /// differ between calls with no state to reset.
        /// </summary>
        public static bool LoadBusinessFlow(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetBusinessFlow(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// BeginMoney and EndMoney are passed by ref straight to GetCapitalFlowSummary and are
        /// never touched by Done, so whatever that call leaves in them stays even when this returns
        /// false. The Captical spelling is this method's own.
        /// </summary>
        public static bool LoadCapticalFlowSummary(string ServerAddress, string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref decimal BeginMoney, ref decimal EndMoney, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCapitalFlowSummary(UserInfoString, Account, StartDate, EndDate, ref BeginMoney, ref EndMoney, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Despite the Captical spelling, this calls GetCapitalProfitSummary with just the date
        /// range.
        /// </summary>
        public static bool LoadCapticalProfitSummary(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCapitalProfitSummary(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Here DS comes before Category, FirstCategory and SecondCategory, while the service call
        /// takes the three categories right after the dates. Keep both orders in step when editing
        /// either side.
        /// </summary>
        public static bool LoadIncomeExpendFlowSummary(string ServerAddress, string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref DataSet DS, string Category, string FirstCategory, string SecondCategory, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetIncomeExpendFlowSummary(UserInfoString, Account, StartDate, EndDate, Category, FirstCategory, SecondCategory, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadCapitalAccountSummary(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCapitalAccountSummary(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Account is the extra filter that LoadCapitalAccountSummary does not take.
        /// </summary>
        public static bool LoadCapitalAccountDetail(string ServerAddress, string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCapitalAccountDetail(UserInfoString, Account, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Warehouse and MerchandiseID narrow the storage detail to one item in one warehouse,
        /// within the date range.
        /// </summary>
        public static bool LoadMerchandiseStorageDetail(string ServerAddress, string UserInfoString, string Warehouse, string MerchandiseID, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMerchandiseStorageDetail(UserInfoString, Warehouse, MerchandiseID, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // 全部往来、仅应收应付货款、仅资金拆借三个数据集
        public static bool LoadAccountReceivableDuePayoutBook(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet AllDS, ref DataSet YSYFDS, ref DataSet ZJCJDS, ref string ErrorMessage)
        {
            try
            {
                // One proxy serves all three calls, so the URL is rebased only once.
                ClassLibraryOperation.ReportService.WebServiceReport ws = Service(ServerAddress);
                // The && chain stops at the first Done that fails. If the all-dealings reply has
                // no table, the other two requests are never sent, and YSYFDS and ZJCJDS keep
                // their old values. If only the third fails, AllDS and YSYFDS have already been
                // replaced when false comes back. ErrorMessage passes by ref through each call, so
                // a later call starts from the earlier one's text.
                return Done(ws.GetAccountReceivableDuePayoutAllBook(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref AllDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyYSYFBook(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref YSYFDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyZJCJBook(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref ZJCJDS, ref ErrorMessage);
            }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // 全部往来、仅应收应付货款、仅资金拆借三个数据集
        public static bool LoadAccountReceivableDuePayoutDetail(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet AllDS, ref DataSet YSYFDS, ref DataSet ZJCJDS, ref string ErrorMessage)
        {
            try
            {
                // Same three-step chain as the book loader, over the Detail service methods.
                ClassLibraryOperation.ReportService.WebServiceReport ws = Service(ServerAddress);
                return Done(ws.GetAccountReceivableDuePayoutAllDetail(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref AllDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyYSYFDetail(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref YSYFDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyZJCJDetail(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref ZJCJDS, ref ErrorMessage);
            }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // 全部往来、仅应收应付货款、仅资金拆借三个数据集
        public static bool LoadAccountReceivableDuePayoutSummary(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet AllDS, ref DataSet YSYFDS, ref DataSet ZJCJDS, ref string ErrorMessage)
        {
            try
            {
                ClassLibraryOperation.ReportService.WebServiceReport ws = Service(ServerAddress);
                // The service methods here are spelled Summay, and the chain again stops at the
                // first failure.
                return Done(ws.GetAccountReceivableDuePayoutAllSummay(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref AllDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyYSYFSummay(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref YSYFDS, ref ErrorMessage)
                    && Done(ws.GetAccountReceivableDuePayoutOnlyZJCJSummay(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref ZJCJDS, ref ErrorMessage);
            }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// From here on each loader opens one bill by its ID string, passed unchanged. Loader and
        /// service names do not always match in case or wording; this one, for example, calls
        /// GetJHDBYID.
        /// </summary>
        public static bool LoadJHDInfoBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetJHDBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadFKDInfoBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetFKDBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadYBSKDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetYBSKDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadYBFKDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetYBFKDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// LoadZZDBYID calls GetZZDByID, so search by the service name when tracing.
        /// </summary>
        public static bool LoadZZDBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetZZDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadDBDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetDBDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadBHDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetBHDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// LoadPALByIDLQP forwards to GetPALByIDLQP with the single ID.
        /// </summary>
        public static bool LoadPALByIDLQP(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPALByIDLQP(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadPDDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPDDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSPJRDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSPJRDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSPHCDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSPHCDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSPJCDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSPJCDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSPHRDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSPHRDByID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// The bill is fetched through GetPresentBillBYID, whose name lacks the Member prefix.
        /// </summary>
        public static bool LoadMemberPresentBillBYID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPresentBillBYID(UserInfoString, ID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadMoneyJRHUJCHRD(string ServerAddress, string UserInfoString, string ID, string BusinessType, ref DataSet DS, ref string ErrorMessage)
        {
            // BusinessType is the only extra filter among the single-bill loaders and is passed
            // after the ID.
            try { return Done(Service(ServerAddress).GetMoneyJRHUJCHRD(UserInfoString, ID, BusinessType, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // 摊销付款单和它的付款计划
        public static bool LoadTXFKDByID(string ServerAddress, string UserInfoString, string ID, ref DataSet DS, ref DataSet PlanDS, ref string ErrorMessage)
        {
            try
            {
                // The reply goes into a local first, so DS stays untouched if Done rejects it.
                DataSet result = null;
                if (!Done(Service(ServerAddress).GetTXFKDByID(UserInfoString, ID, ref ErrorMessage), ref result, ref ErrorMessage))
                    return false;
                // After a successful fetch PlanDS is always a new DataSet, empty when the reply
                // had only one table.
                PlanDS = new DataSet();
                if (result.Tables.Count > 1)
                {
                    DataTable plan = result.Tables[1];
                    // A DataTable can belong to only one DataSet, so it is removed from result
                    // before being added to PlanDS. Adding it first would throw.
                    result.Tables.Remove(plan);
                    // Example: a reply with tables [bill, plan] leaves DS with [bill] and PlanDS
                    // with [plan]. If a third table came back, it moves up to index 1 in DS.
                    PlanDS.Tables.Add(plan);
                }
                // DS is assigned only after the split, so when the reply has two tables, callers
                // never see the plan table at index 1 of DS.
                DS = result;
                return true;
            }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
