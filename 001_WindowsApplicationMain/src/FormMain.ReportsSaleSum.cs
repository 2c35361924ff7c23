using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 销售报表菜单（销售单列表、客户销售明细表）
    public partial class FormMain
    {
        private void Report销售单列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormNoPaySellPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormNoPaySellPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("Report销售单列表ToolStripMenuItem_Click");
        }

        // The menu item 销售单列表 is wired by its field name; its handler is the one above.
        private void 销售单列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Report销售单列表ToolStripMenuItem_Click(sender, e);
        }

        private void 客户销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormSaleCustomerDetailPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerDetailPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("客户销售明细表ToolStripMenuItem_Click");
        }
    }
}
