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
}
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
}
namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
}
namespace WindowsApplicationMain.Report.WinForm
{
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
        private void 收款机POS免收汇总及明细ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 短信费用对账单ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
    }
}
