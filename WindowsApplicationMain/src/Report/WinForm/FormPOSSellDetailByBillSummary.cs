namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 收款机(POS)销售汇总及明细 - 根据小票查看销售汇总 (FormMain.根据小票查看销售汇总ToolStripMenuItem_Click): one row per till receipt of a date range,
    /// the current month at first, shown through ReportPOSSellDetailByBillSummary.
    /// </summary>
    public class FormPOSSellDetailByBillSummary : FormDateRangeCrystalReport
    {
        public FormPOSSellDetailByBillSummary()
            : base("收款机(POS)销售汇总及明细 - 根据小票查看销售汇总", "0611021106", "装载收款机(POS)销售单汇总及明细失败", "", "销售单编号")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            return FormMain.StockReport.LoadPOSSellBaseInfo(from, to, ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportPOSSellDetailByBillSummary();
        }
    }
}
