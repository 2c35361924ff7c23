// The Crystal report class of 各账户资金汇总 (FormAccountBalanceSummary), generated from its .rpt, which is not in the
// code base: it names its report; the data table is set by the screen.
using CrystalDecisions.CrystalReports.Engine;

namespace WindowsApplicationMain.Report.Rpt
{
    public class ReportAccountBalanceSummary : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportAccountBalanceSummary.rpt"; }
            set { }
        }
    }
}
