/*
 * Opens the stock-count window in open-door (mode 0) or closed-door (mode 1) form. It reuses an
 * existing MDI child for the same mode instead of opening a second one. It then passes the calling
 * handler's own name to RegistWindow, unless BrowsingWindow is set.
 */
using System;
using System.Windows.Forms;
using WindowsApplicationMain.MerchandiseStorage;

namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        private void 商品盘点开门盘点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenCheckStorage(0, "开门模式", "商品盘点开门盘点ToolStripMenuItem_Click");
        }

        private void 商品盘点关门盘点ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenCheckStorage(1, "关门模式", "商品盘点关门盘点ToolStripMenuItem_Click");
        }

        // 开门盘点和关门盘点各开一个盘点窗口，按窗体名和模式（Tag）查找
        private void OpenCheckStorage(int Mode, string ModeText, string Handler)
        {
            bool bFindWindow = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // A child matches only on its form name and a Tag equal to ModeText.
                // Convert.ToString gives "" for a null Tag, so untagged children never match, and
                // the loop stops at the first match.
                if (MdiChildren[i].Name == "FormCheckStorage" && Convert.ToString(MdiChildren[i].Tag) == ModeText)
                {
                    bFindWindow = true;
                    MdiChildren[i].Activate();
                    MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (!bFindWindow)
            {
                FormCheckStorage open = new FormCheckStorage(Mode);
                open.MdiParent = this;
                open.Show();
            }
            if (!BrowsingWindow)
            {
                this.RegistWindow(Handler);
            }
        }
    }
}
