/*
 * Opens the staff basic-information screen as a single MDI child, reusing and maximizing an open
 * one, and records the handler in the window history.
 */
using System;
using System.Windows.Forms;
using WindowsApplicationMain.StaffInfo;

namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        #region 员工基本信息
        private void 员工基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (MdiChildren[i].Name == "FormStaffInfo")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                // The new screen receives the mode string 管理 and a reference to this main form
                // itself, unlike the goods screens, which receive SystemParameter.
                FormStaffInfo open = new FormStaffInfo("管理", this);
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("员工基本信息ToolStripMenuItem_Click");
            }
        }
        #endregion
    }
}
