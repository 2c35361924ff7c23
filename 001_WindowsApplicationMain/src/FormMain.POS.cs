using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        #region 收款机POS顾客结算方式
        /// <summary>
        /// 收款机POS顾客结算方式菜单：POS收款时可选的结算方式及其收款账户
        /// </summary>
        private void 收款机POS顾客结算方式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool bFindWindow = false;
            //先判断窗口是否已经打开，如果已打开则不再重新打开
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (MdiChildren[i].Name == "FormPOSCustomPayMethod")
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                POS.FormPOSCustomPayMethod open = new POS.FormPOSCustomPayMethod();
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow("收款机POS顾客结算方式ToolStripMenuItem_Click");
            }
        }
        #endregion
    }
}
