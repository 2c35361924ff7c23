namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 收款机(POS)销售汇总及明细 - 根据客户查看 (FormMain.根据客户查看ToolStripMenuItem1_Click): the lines of the till receipts, by customer of a date range,
    /// the current month at first, shown through ReportPOSSellDetailByBuyer.
    /// </summary>
    public class FormPOSSellDetailByBuyer : FormDateRangeCrystalReport
    {
        public FormPOSSellDetailByBuyer()
            : base("收款机(POS)销售汇总及明细 - 根据客户查看", "0611021107", "装载收款机(POS)销售单汇总及明细失败", "", "顾客, 销售单编号, 单内序号")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            return FormMain.StockReport.LoadPOSSellDetailAll(from, to, ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportPOSSellDetailByBuyer();
        }
    }
}
