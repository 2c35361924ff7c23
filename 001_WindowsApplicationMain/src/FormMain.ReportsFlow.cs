using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 资金报表、库存报表菜单：经营状况流水账，资金账户汇总表/明细表（现金流汇总表一屏，按账户钻取到两表），
    // 库存账汇总表/明细表（库存账明细表一屏）
    public partial class FormMain
    {
        // Opens (or activates) the report window named Name, made by Create, and records the menu item for 后退/前进.
        private void OpenFlowReport(string Name, Func<Form> Create, string Handler)
        {
            Form form = Array.Find(this.MdiChildren, f => f.Name == Name);
            if (form != null)
            {
                form.Activate();
                form.WindowState = FormWindowState.Maximized;
            }
            else
            {
                form = Create();
                form.MdiParent = this;
                form.Show();
            }
            if (!this.BrowsingWindow)
                RegistWindow(Handler);
        }

        private void 经营状况流水账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFlowReport("FormBusinessFlow", () => new Report.TALREFENReport.WinForm.FormBusinessFlow(), "经营状况流水账ToolStripMenuItem_Click");
        }

        private void 资金账户汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFlowReport("FormCapitalFlowSummary", () => new Report.TALREFENReport.WinForm.FormCapitalFlowSummary(), "资金账户汇总表ToolStripMenuItem_Click");
        }

        private void 资金账户明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFlowReport("FormCapitalFlowSummary", () => new Report.TALREFENReport.WinForm.FormCapitalFlowSummary(), "资金账户明细表ToolStripMenuItem_Click");
        }

        private void 库存账汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFlowReport("FormMerchandiseStorageDetail", () => new Report.TALREFENReport.WinForm.FormMerchandiseStorageDetail(), "库存账汇总表ToolStripMenuItem_Click");
        }

        private void Report库存账明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFlowReport("FormMerchandiseStorageDetail", () => new Report.TALREFENReport.WinForm.FormMerchandiseStorageDetail(), "Report库存账明细表ToolStripMenuItem_Click");
        }
    }
}
