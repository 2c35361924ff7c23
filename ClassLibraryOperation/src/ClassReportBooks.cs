/*
 * Fills the report's shared DS with each funds account's summary by handing the web-service call,
 * wrapped in a lambda, to the class's Call helper.
 */
using System;
using System.Data;
using ClassLibraryOperation.ReportService;

namespace ClassLibraryOperation
{
    // 报表数据（FormMain.StockReport）：资金报表
    public partial class ClassReport
    {
        // 各账户资金汇总：每个资金账户的开户余额、收入合计、支出合计和当前余额，放进 DS
        public bool LoadAccountBalanceSummary(ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetAccountBalanceSummary(SystemParameter.UserInfoString, ref Error), ref DS, "0610220521。装载各账户资金汇总失败", ref ErrorMessage);
        }
    }
}
