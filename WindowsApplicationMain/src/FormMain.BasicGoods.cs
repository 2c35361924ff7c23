/*
 * Two menu handlers for the goods basic-data screens, both following one pattern: scan the MDI
 * children for a window whose Name matches, bring it forward maximized if present, otherwise build
 * the screen as a new MDI child. InitializeComponent attaches each one by looking up a method
 * named after the menu item's field plus _Click, so renaming a method silently unhooks its menu
 * item. Each then records its own method name in the back/forward history unless BrowsingWindow is
 * set.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        private void 商品基本信息ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blExist = false;
            // The comparison relies on the child form's Name being exactly this string; if it
            // differs, no match is ever found and each click opens another copy.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (blExist == false)
            {
                ClassLibraryMerchandiseInfo.FormMerchandiseInfo formMerchandiseInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseInfo("FormMain", SystemParameter, MerchandiseInfo, currentStaffModifyPermission);
                formMerchandiseInfo.MdiParent = this;
                formMerchandiseInfo.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("商品基本信息ToolStripMenuItem_Click");
            }
        }

        private void 商品计量单位ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseUnitInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            if (blExist == false)
            {
                ClassLibraryMerchandiseInfo.FormMerchandiseUnitInfo formMerchandiseUnitInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseUnitInfo(SystemParameter, currentStaffModifyPermission);
                formMerchandiseUnitInfo.MdiParent = this;
                formMerchandiseUnitInfo.Show();
            }
            if (BrowsingWindow == false)
            {
                RegistWindow("商品计量单位ToolStripMenuItem_Click");
            }
        }
    }
}
