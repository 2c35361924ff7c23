/*
 * Fund and stock-ledger report handlers share OpenChildWindow; two pairs of handlers open one form
 * each, so each pair shares a single open window.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 资金报表、库存报表菜单：经营状况流水账，资金账户汇总表/明细表（现金流汇总表一屏，按账户钻取到两表），
    // 库存账汇总表/明细表（库存账明细表一屏）
    public partial class FormMain
    {
        private void 经营状况流水账ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormBusinessFlow", () => new Report.TALREFENReport.WinForm.FormBusinessFlow(), "经营状况流水账ToolStripMenuItem_Click");
        }

        private void 资金账户汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormCapitalFlowSummary", () => new Report.TALREFENReport.WinForm.FormCapitalFlowSummary(), "资金账户汇总表ToolStripMenuItem_Click");
        }

        /// <summary>
        /// Same window name and form as the summary handler above: if either is open, this click
        /// activates that window rather than building another, yet the history records this
        /// handler's name.
        /// </summary>
        private void 资金账户明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormCapitalFlowSummary", () => new Report.TALREFENReport.WinForm.FormCapitalFlowSummary(), "资金账户明细表ToolStripMenuItem_Click");
        }

        private void 库存账汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormMerchandiseStorageDetail", () => new Report.TALREFENReport.WinForm.FormMerchandiseStorageDetail(), "库存账汇总表ToolStripMenuItem_Click");
        }

        /// <summary>
        /// InitializeComponent attaches this method to 库存账明细表ToolStripMenuItem1 through
        /// MovedHandlers, which maps that field to this handler name.
        /// </summary>
        private void Report库存账明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormMerchandiseStorageDetail", () => new Report.TALREFENReport.WinForm.FormMerchandiseStorageDetail(), "Report库存账明细表ToolStripMenuItem_Click");
        }
    }
}
