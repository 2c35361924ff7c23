/*
 * Handles the window menu and exit of the main MDI form: arranging child windows, toggling the
 * toolbar, and stepping through window history by moving CurrentWindowID inside OpenedWindowsList
 * and then calling OpenWindow. The toolbar forward button reuses the menu handler, so both keep
 * the same bounds.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 窗口菜单：排列子窗口、显示工具栏、按浏览历史后退和前进；文件菜单的退出
    public partial class FormMain
    {
        private void 层叠ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.Cascade);
        }

        private void 水平平铺ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileHorizontal);
        }

        private void 垂直平铺ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.LayoutMdi(MdiLayout.TileVertical);
        }

        private void 显示工具栏ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.toolStrip.Visible = !this.toolStrip.Visible;
            // The check mark is read back from the toolbar after the flip, so the menu and the
            // toolbar stay in step.
            this.显示工具栏ToolStripMenuItem.Checked = this.toolStrip.Visible;
        }

        private void 后退ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // CurrentWindowID indexes OpenedWindowsList, and at 0 there is no older entry, so the
            // click does nothing.
            if (CurrentWindowID > 0)
            {
                CurrentWindowID--;
                OpenWindow(sender, e);
            }
        }

        private void 前进ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The upper bound is Count - 1. With three entries, forward is ignored at index 2 and
            // moves from 1 to 2.
            if (CurrentWindowID < OpenedWindowsList.Count - 1)
            {
                CurrentWindowID++;
                OpenWindow(sender, e);
            }
        }

        private void toolStripButtonBack_Click(object sender, EventArgs e)
        {
            toolStripButton1_Click(sender, e);
        }

        private void toolStripButtonForward_Click(object sender, EventArgs e)
        {
            前进ToolStripMenuItem_Click(sender, e);
        }

        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
