// Empty placeholders: types that FormMain's and FormPOSMain's fields are declared with but that nothing creates
// or calls (the advert window and its operation class, the survey), and the handlers that OpenWindow names for
// items with no screen in the code base (Chat, toolStripMenuItem4, 收款机POS免收汇总及明细, 短信费用对账单).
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
