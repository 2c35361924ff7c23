using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // Handlers of the member, video, SMS and import menu items that the other FormMain parts dispatch to.
    public partial class FormMain
    {
        // Activates the open MDI child of that name, or shows the new one from Create; registers the window.
        private void OpenMemberWindow(string FormName, Func<Form> Create, string Handler)
        {
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == FormName)
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            if (blExist == false)
            {
                Form Child = Create();
                Child.MdiParent = this;
                Child.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow(Handler);
            }
        }

        private bool MemberFunctionOpened(string Job)
        {
            if (SystemParameter.MemberFunctionState == "开启")
                return true;
            MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能" + Job + "。\n\n如果您需要" + Job + "，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        private void 会员基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MemberFunctionOpened("管理会员基本信息"))
                OpenMemberWindow("FormMemberBaseInfo", () => new Member.FormMemberBaseInfo("管理"), "会员基本信息ToolStripMenuItem_Click");
        }
    }
}
