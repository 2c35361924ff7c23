// Placeholders for classes that FormMain's files need and that are not in the build yet;
// each part takes its entries out as the real class comes in.
namespace ClassLibraryOperation.AD
{
    public class ClassAD { public ClassAD(params object[] args) { } }
}
namespace WindowsApplicationMain
{
    public class SurveyStruct { public SurveyStruct(params object[] args) { } }
}
namespace WindowsApplicationMain.AD
{
    public class FormADMain : System.Windows.Forms.Form { public FormADMain(params object[] args) { } }
}
namespace WindowsApplicationMain.MobileMessage { }
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormOtherStorageDetailPrint : System.Windows.Forms.Form { public FormOtherStorageDetailPrint(params object[] args) { } }
    public class FormOtherStoragePrint : System.Windows.Forms.Form { public FormOtherStoragePrint(params object[] args) { } }
    public class FormStorageNumPrint : System.Windows.Forms.Form { public FormStorageNumPrint(params object[] args) { } }
    public class FormStorageNumberDetailPrint : System.Windows.Forms.Form { public FormStorageNumberDetailPrint(params object[] args) { } }
    public class FormStorageNumberPrint : System.Windows.Forms.Form { public FormStorageNumberPrint(params object[] args) { } }
    public class FormStoragePrint : System.Windows.Forms.Form { public FormStoragePrint(params object[] args) { } }
    public class FrmSalePOSDetail : System.Windows.Forms.Form { public FrmSalePOSDetail(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FrmMemberIntegralSumary : System.Windows.Forms.Form { public FrmMemberIntegralSumary(params object[] args) { } }
    public class FrmMemberIntegralSumaryDetail : System.Windows.Forms.Form { public FrmMemberIntegralSumaryDetail(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
    public class FormMemberPresentDetail : System.Windows.Forms.Form { public FormMemberPresentDetail(params object[] args) { } }
    public class FormMemberPresentSummary : System.Windows.Forms.Form { public FormMemberPresentSummary(params object[] args) { } }
    public class FormPOSDayBusinessSummary : System.Windows.Forms.Form { public FormPOSDayBusinessSummary(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.WinForm
{
    public class FormPALDetailByMerchandise : System.Windows.Forms.Form { public FormPALDetailByMerchandise(params object[] args) { } }
    public class FormPALDetailByWarehouse : System.Windows.Forms.Form { public FormPALDetailByWarehouse(params object[] args) { } }
    public class FormStorageByMerchandise : System.Windows.Forms.Form { public FormStorageByMerchandise(params object[] args) { } }
}
namespace WindowsApplicationMain.Video { }
namespace WindowsApplicationMain.Sell { }
namespace WindowsApplicationMain.Stock { }
namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        private void Chat_Click(object sender, System.EventArgs e) { }
        private void toolStripMenuItem4_Click(object sender, System.EventArgs e) { }
        private void 会员消费明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员消费汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员等级ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员赠品明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 商品盈亏原因ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 收款机POS免收汇总及明细ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 短信费用对账单ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
    }
}
