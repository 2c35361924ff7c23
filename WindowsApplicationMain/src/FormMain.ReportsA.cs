/*
 * Each sales-report handler gives OpenChildWindow a window name, a factory for the BELDATIXReport
 * form and its own method name for the history.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 销售报表菜单（仓库销售汇总及明细、客户销售汇总）
    public partial class FormMain
    {
        /// <summary>
        /// The window name must equal the report form's Name for an open copy to be reused; the
        /// three names here differ, so each report keeps its own window.
        /// </summary>
        private void 仓库销售汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormSaleWareHousePrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleWareHousePrint(), "仓库销售汇总表ToolStripMenuItem_Click");
        }

        private void 仓库销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormSaleWareHouseDetailPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleWareHouseDetailPrint(), "仓库销售明细表ToolStripMenuItem_Click");
        }

        private void 客户销售汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormSaleCustomerPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerPrint(), "客户销售汇总表ToolStripMenuItem_Click");
        }
    }
}
