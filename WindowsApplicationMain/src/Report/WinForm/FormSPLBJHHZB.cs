namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 商品类别进货汇总表 (FormMain.商品类别进货汇总表ToolStripMenuItem_Click, 根据商品类别查看ToolStripMenuItem_Click): the purchase lines, by goods category of a date range,
    /// the current month at first, shown through ReportSPLBJHHZB.
    /// </summary>
    public class FormSPLBJHHZB : FormDateRangeCrystalReport
    {
        public FormSPLBJHHZB()
            : base("商品类别进货汇总表", "0611021102", "装载商品类别进货汇总表失败", "", "商品类别编号, 品名规格, 进货日期")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            return FormMain.StockReport.LoadGHSGHHZJMXB(from, to, ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportSPLBJHHZB();
        }
    }
}
