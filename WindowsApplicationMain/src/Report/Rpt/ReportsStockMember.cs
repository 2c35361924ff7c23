// The Crystal report classes of the gain/loss and stock-by-goods screens (their .rpt files are not in the code base):
// each names its report; the data table and parameters are set by the screen.
using CrystalDecisions.CrystalReports.Engine;

namespace WindowsApplicationMain.Report.Rpt
{
    public class ReportPALDetailByWarehouse : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPALDetailByWarehouse.rpt"; }
            set { }
        }
    }

    public class ReportPALDetailByMerchandise : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPALDetailByMerchandise.rpt"; }
            set { }
        }
    }

    public class ReportStorageByMerchandise : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportStorageByMerchandise.rpt"; }
            set { }
        }
    }
}
