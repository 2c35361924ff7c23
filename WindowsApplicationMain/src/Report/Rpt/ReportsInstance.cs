// The Crystal report classes of FormMain.StockReport's screens (generated from their .rpt files, which are not in
// the code base): each names its report; the data table and parameters are set by the screen.
using CrystalDecisions.CrystalReports.Engine;

namespace WindowsApplicationMain.Report.Rpt
{
    /// <summary>
    /// Carries only the name of its .rpt resource; everything else comes from ReportClass.
    /// </summary>
    public class ReportCkjhhzb : ReportClass
    {
        public override string ResourceName
        {
            // The literal must match the report file's name.
            get { return "ReportCkjhhzb.rpt"; }
            // The empty setter drops any assigned value, so the name cannot be changed at run
            // time.
            set { }
        }
    }

    /// <summary>
    /// Follows ReportCkjhhzb's pattern; only the returned file name differs.
    /// </summary>
    public class ReportSpjhhzjmxb : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportSpjhhzjmxb.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// A separate resource from ReportNoPayMoneySalePOS.rpt, which the class further down names.
    /// </summary>
    public class ReportNoPayMoneySale : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportNoPayMoneySale.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Pairs by name with ReportPOSSellDetailByBuyer further down; each has its own file.
    /// </summary>
    public class ReportPOSSellDetailByBuyerSummary : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByBuyerSummary.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Another fixed name; assigning ResourceName is silently ignored.
    /// </summary>
    public class ReportPOSSellDetailByMerchandiseCategory : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByMerchandiseCategory.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Read-only in effect, like every class here.
    /// </summary>
    public class ReportSalerSaleSumDetail : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportSalerSaleSumDetail.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Distinct from ReportGHSGHMX and CrystalReportGHSGH, which name their own files.
    /// </summary>
    public class ReportGHSGHHZJMXB : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportGHSGHHZJMXB.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Fixed to its .rpt name; the setter does nothing.
    /// </summary>
    public class ReportSPLBJHHZB : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportSPLBJHHZB.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Same shape: a constant name and an ignoring setter.
    /// </summary>
    public class ReportWfkjhdlb : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportWfkjhdlb.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Differs from ReportNoPayMoneySale only in the returned file name.
    /// </summary>
    public class ReportNoPayMoneySalePOS : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportNoPayMoneySalePOS.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// ReportPOSSellDetailByBillSummary below uses a different file.
    /// </summary>
    public class ReportPOSSellDetailByBill : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByBill.rpt"; }
            set { }
        }
    }

    public class ReportPOSSellDetailByBillSummary : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByBillSummary.rpt"; }
            set { }
        }
    }

    public class ReportPOSSellDetailByBuyer : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByBuyer.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Completes the ByBuyer, ByBill, ByMerchandise and ByMerchandiseCategory set in this
    /// namespace, each with its own file.
    /// </summary>
    public class ReportPOSSellDetailByMerchandise : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportPOSSellDetailByMerchandise.rpt"; }
            set { }
        }
    }
}

namespace WindowsApplicationMain.Report
{
    /// <summary>
    /// These five sit in WindowsApplicationMain.Report rather than .Report.Rpt but follow the same
    /// constant-name, ignored-setter pattern.
    /// </summary>
    public class CrystalReportGHSGH : ReportClass
    {
        public override string ResourceName
        {
            get { return "CrystalReportGHSGH.rpt"; }
            set { }
        }
    }

    public class ReportGHSGHMX : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportGHSGHMX.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// A separate resource from ReportManSaleSum below.
    /// </summary>
    public class ReportManSaleDetail : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportManSaleDetail.rpt"; }
            set { }
        }
    }

    public class ReportManSaleSum : ReportClass
    {
        public override string ResourceName
        {
            get { return "ReportManSaleSum.rpt"; }
            set { }
        }
    }

    /// <summary>
    /// Same pattern as the others in this namespace.
    /// </summary>
    public class RStockDetail : ReportClass
    {
        public override string ResourceName
        {
            get { return "RStockDetail.rpt"; }
            set { }
        }
    }
}
