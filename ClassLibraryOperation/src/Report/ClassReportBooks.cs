/*
 * Each loader builds a fresh report proxy, calls the Get method of the same name with the caller's
 * filters, and passes the reply to Done, which assigns DS only when a table came back. An
 * exception replaces ErrorMessage with its own message, whereas a rejected reply keeps the
 * server's text. In both failure cases DS keeps its previous value.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 资金账簿与收支汇总
    public static partial class ClassReport
    {
        // Kind 收入 or 支出: the income (payout) bills of the range, one row a bill
        public static bool LoadIncomePayoutList(string ServerAddress, string UserInfoString, string Kind, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            // Example: if the service returns null and ErrorMessage is empty, Done sets the
            // default no-data message, and this returns false with DS as before.
            try { return Done(Service(ServerAddress).GetIncomePayoutList(UserInfoString, Kind, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadIncomePayoutSummary(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetIncomePayoutSummary(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadDebtSummary(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            // No date range here: the debt summary is requested with the user string alone.
            try { return Done(Service(ServerAddress).GetDebtSummary(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadMoneyAccountBook(string ServerAddress, string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMoneyAccountBook(UserInfoString, Account, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadMoneyBLBook(string ServerAddress, string UserInfoString, string Bargainer, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            // Bargainer and the dates go to the service unchecked, so an end date before the start
            // date is not caught here.
            try { return Done(Service(ServerAddress).GetMoneyBLBook(UserInfoString, Bargainer, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadIncomeDetailList(string ServerAddress, string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetIncomeDetailList(UserInfoString, Account, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        // Kind 借入 or 借出: the goods still out with one bargainer
        public static bool LoadMerchandiseBLBalanceList(string ServerAddress, string UserInfoString, string Kind, string Bargainer, ref DataSet DS, ref string ErrorMessage)
        {
            // Kind and Bargainer are the only filters; no dates are sent.
            try { return Done(Service(ServerAddress).GetMerchandiseBLBalanceList(UserInfoString, Kind, Bargainer, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
