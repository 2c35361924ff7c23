/*
 * Gathers the shared single-instance opener and the handlers built on it: each handler passes a
 * window name, a factory and its own method name, and some first check that the member function is
 * switched on.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // Handlers of the member, video, SMS and import menu items that the other FormMain parts dispatch to.
    public partial class FormMain
    {
        // Activates the open MDI child of that name, or shows the new one from Create; registers the window.
        private void OpenChildWindow(string FormName, Func<Form> Create, string Handler)
        {
            // Unlike the goods and staff handlers, a found window is only activated here; its
            // WindowState is left as it is.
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
                // Create runs only when no child matches, so an open screen is never constructed a
                // second time by this path.
                Form Child = Create();
                Child.MdiParent = this;
                Child.Show();
            }
            // RegistWindow drops any forward entries past CurrentWindowID before appending: with
            // history [A, B, C] at position 0, registering D leaves [A, D] at position 1, enabling
            // Back and disabling Forward.
            if (BrowsingWindow == false)
            {
                RegistWindow(Handler);
            }
        }

        private bool MemberFunctionOpened(string Job)
        {
            // Only the exact value 开启 counts as on; any other value, empty included, shows the
            // message with Job inserted twice and returns false.
            if (SystemParameter.MemberFunctionState == "开启")
                return true;
            MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能" + Job + "。\n\n如果您需要" + Job + "，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return false;
        }

        private void 会员基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // When the function is off, nothing opens and the history is not touched.
            if (MemberFunctionOpened("管理会员基本信息"))
                OpenChildWindow("FormMemberBaseInfo", () => new Member.FormMemberBaseInfo("管理"), "会员基本信息ToolStripMenuItem_Click");
        }

        private void 视频监控参数设置ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormVidiconInfo", () => new Video.FormVidiconInfo(), "视频监控参数设置ToolStripMenuItem_Click");
        }

        private void 历史视频录像查阅ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormHistory", () => new video.FormHistory(), "历史视频录像查阅ToolStripMenuItem_Click");
        }

        private void 赠送积分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MemberFunctionOpened("赠送积分"))
                OpenChildWindow("FormPresentIntegral", () => new Member.FormPresentIntegral(), "赠送积分ToolStripMenuItem_Click");
        }

        // The menu item's field is 赠送积分ToolStripMenuItem1; the window history names the handler above.
        private void 赠送积分ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            赠送积分ToolStripMenuItem_Click(sender, e);
        }

        private void 扣除积分ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MemberFunctionOpened("扣除积分"))
                OpenChildWindow("FormDeductIntegral", () => new Member.FormDeductIntegral(), "扣除积分ToolStripMenuItem_Click");
        }

        private void 从Excel文件导入业务往来单位基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The import screen is modal and owned by this form: a new instance on every click,
            // not an MDI child, and never added to the history.
            new File.FormImportBargainerInfo().ShowDialog(this);
        }

        private void 考勤短信ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FrmKaoQin", () => new MobileMessage.FrmKaoQin(), "考勤短信ToolStripMenuItem_Click");
        }
    }
}
