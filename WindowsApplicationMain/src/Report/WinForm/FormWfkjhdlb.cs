namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using System;
    using System.Data;
    using WindowsApplicationMain.Report.Rpt;

    /// <summary>
    /// 未付款进货单列表 (FormMain.未付款进货单列表ToolStripMenuItem_Click, 未付款进货单列表ToolStripMenuItem1_Click): the purchase bills not fully paid (总金额 other than 付款金额) of a date range,
    /// the current month at first, shown through ReportWfkjhdlb.
    /// </summary>
    public class FormWfkjhdlb : FormDateRangeCrystalReport
    {
        public FormWfkjhdlb()
            : base("未付款进货单列表", "0611021103", "装载未付款进货单列表失败", "总金额<>付款金额", "进货日期, 进货单编号")
        {
        }

        protected override bool LoadData(DateTime from, DateTime to, ref string errInfo)
        {
            // The purchase list takes the day after the last day, as FormStock passes it.
            return FormMain.Stock.Load(from, to.Date.AddDays(1), ref errInfo);
        }

        protected override ReportDocument NewReport()
        {
            return new ReportWfkjhdlb();
        }

        protected override DataSet Data
        {
            get { return FormMain.Stock.StockListDS; }
        }
    }
}
