namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 供货商供货汇总及明细表 (FormMain.供货商供货汇总及明细表ToolStripMenuItem_Click, 根据供货商查看ToolStripMenuItem_Click): the purchase lines, by supplier of a date range,
    /// the current month at first, shown through ReportGHSGHHZJMXB.
    /// </summary>
    public class FormGHSGHHZJMXB : FormDateRangeCrystalReport
    {
        public FormGHSGHHZJMXB()
            : base("供货商供货汇总及明细表", "0611021101", "装载供货商供货汇总及明细报表失败", "", "供货商, 进货日期, 进货单编号, 单内序号")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            return FormMain.StockReport.LoadGHSGHHZJMXB(from, to, ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportGHSGHHZJMXB();
        }
    }
}
