using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 进货报表菜单（供货商、员工、商品、商品类别进货表，进货年报表，进货单据列表）
    public partial class FormMain
    {
        private void 供货商供货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormStockPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("供货商供货汇总表ToolStripMenuItem_Click");
        }

        private void 供货商供货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormStockDetailPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockDetailPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("供货商供货明细表ToolStripMenuItem_Click");
        }

        private void 员工进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormStockStaffPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockStaffPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("员工进货汇总表ToolStripMenuItem_Click");
        }

        private void 员工进货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormStockStaffDetailPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockStaffDetailPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("员工进货明细表ToolStripMenuItem_Click");
        }

        private void 商品进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormGoodsPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("商品进货汇总表ToolStripMenuItem_Click");
        }

        private void 商品进货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormGoodsDetailPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsDetailPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("商品进货明细表ToolStripMenuItem_Click");
        }

        private void 商品类别进货表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormGoodsTypePrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsTypePrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("商品类别进货表ToolStripMenuItem_Click");
        }

        private void 进货年报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormStockYearReportPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockYearReportPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("进货年报表ToolStripMenuItem_Click");
        }

        private void Report进货单据列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == "FormNoPayStockPrint");
            if (form != null)
                form.Activate();
            else
            {
                form = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormNoPayStockPrint();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow("Report进货单据列表ToolStripMenuItem_Click");
        }
    }
}
