/*
 * Fills FormMoneyReport's 债务汇总 window with one load that takes no dates, so no date pickers are
 * shown.
 */
using System;
using System.Data;

namespace WindowsApplicationMain.Report.WinForm
{
    // 债务汇总：各往来单位现在欠我们的（应收余额）和我们欠它的（应付余额）
    public class FormDebtSummary : FormMoneyReport
    {
        public FormDebtSummary() : base("FormDebtSummary", "债务汇总", false) { }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            // Start and End are not passed on, so the balances do not depend on the pickers.
            return ClassLibraryOperation.Report.ClassReport.LoadDebtSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, ref Result, ref ErrorMessage);
        }
    }
}
