/*
 * Fills FormMoneyReport's 资金收支汇总 window with a dated load; the library call builds the summary.
 */
using System;
using System.Data;

namespace WindowsApplicationMain.Report.WinForm
{
    // 资金收支汇总：期间内各类单据收入、支出资金账户的笔数和金额（账户间转账不算）
    public class FormIncomePayoutSummary : FormMoneyReport
    {
        public FormIncomePayoutSummary() : base("FormIncomePayoutSummary", "资金收支汇总", true) { }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            // End is the day after the last chosen day, as FormMoneyReport passes it.
            return ClassLibraryOperation.Report.ClassReport.LoadIncomePayoutSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, Start, End, ref Result, ref ErrorMessage);
        }
    }
}
