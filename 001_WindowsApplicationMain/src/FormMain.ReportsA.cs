using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 销售报表菜单（仓库销售汇总及明细、客户销售汇总）
    public partial class FormMain
    {
        private void 仓库销售汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormSaleWareHousePrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleWareHousePrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("仓库销售汇总表ToolStripMenuItem_Click");
        }

        private void 仓库销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormSaleWareHouseDetailPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleWareHouseDetailPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("仓库销售明细表ToolStripMenuItem_Click");
        }

        private void 客户销售汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormSaleCustomerPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("客户销售汇总表ToolStripMenuItem_Click");
        }
    }
}
