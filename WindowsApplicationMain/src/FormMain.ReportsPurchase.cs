/*
 * Purchase-report handlers, one per report, each opening its BELDATIXReport form as a single MDI
 * child through OpenChildWindow and recording its own method name in the back/forward history.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 进货报表菜单（供货商、员工、商品、商品类别进货表，进货年报表，进货单据列表）
    public partial class FormMain
    {
        /// <summary>
        /// Every window name in this file is distinct, so each purchase report keeps its own
        /// reusable window; reusing one name across handlers would make them share a window.
        /// </summary>
        private void 供货商供货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormStockPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockPrint(), "供货商供货汇总表ToolStripMenuItem_Click");
        }

        private void 供货商供货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormStockDetailPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockDetailPrint(), "供货商供货明细表ToolStripMenuItem_Click");
        }

        private void 员工进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormStockStaffPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockStaffPrint(), "员工进货汇总表ToolStripMenuItem_Click");
        }

        private void 员工进货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormStockStaffDetailPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockStaffDetailPrint(), "员工进货明细表ToolStripMenuItem_Click");
        }

        private void 商品进货汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The factory passes no arguments, so each new window is built from its parameterless
            // constructor with no settings handed over from this form.
            OpenChildWindow("FormGoodsPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsPrint(), "商品进货汇总表ToolStripMenuItem_Click");
        }

        private void 商品进货明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormGoodsDetailPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsDetailPrint(), "商品进货明细表ToolStripMenuItem_Click");
        }

        private void 商品类别进货表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormGoodsTypePrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormGoodsTypePrint(), "商品类别进货表ToolStripMenuItem_Click");
        }

        private void 进货年报表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormStockYearReportPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStockYearReportPrint(), "进货年报表ToolStripMenuItem_Click");
        }

        /// <summary>
        /// InitializeComponent reaches this method through MovedHandlers, which maps
        /// 进货未付单据列表ToolStripMenuItem to it; ItemTexts gives that item the text 进货未付单据列表, which is
        /// the 功能名称 SetMenuPermission looks up for the logged-in staff.
        /// </summary>
        private void Report进货单据列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormNoPayStockPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormNoPayStockPrint(), "Report进货单据列表ToolStripMenuItem_Click");
        }
    }
}
