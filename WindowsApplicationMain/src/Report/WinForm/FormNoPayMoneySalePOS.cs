namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 收款机(POS)销售未收款明细 (FormMain.收款机POS销售未收款明细ToolStripMenuItem_Click): the till receipts sold on credit (结账状态 已赊账) of a date range,
    /// the current month at first, shown through ReportNoPayMoneySalePOS.
    /// </summary>
    public class FormNoPayMoneySalePOS : FormDateRangeCrystalReport
    {
        public FormNoPayMoneySalePOS()
            : base("收款机(POS)销售未收款明细", "0611021104", "装载收款机(POS)销售未收款明细失败", "结账状态='已赊账'", "销售日期, 销售单编号")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            return FormMain.StockReport.LoadPOSSellBaseInfo(from, to, ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportNoPayMoneySalePOS();
        }
    }
}
