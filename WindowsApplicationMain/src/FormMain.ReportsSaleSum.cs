/*
 * Sale-list and customer sales-detail handlers built on OpenChildWindow.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 销售报表菜单（销售单列表、客户销售明细表）
    public partial class FormMain
    {
        /// <summary>
        /// The history records this Report-prefixed name even when the click came through the 销售单列表
        /// menu item, since that handler only forwards here.
        /// </summary>
        private void Report销售单列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormNoPaySellPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormNoPaySellPrint(), "Report销售单列表ToolStripMenuItem_Click");
        }

        // The menu item 销售单列表 is wired by its field name; its handler is the one above.
        private void 销售单列表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Report销售单列表ToolStripMenuItem_Click(sender, e);
        }

        private void 客户销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormSaleCustomerDetailPrint", () => new WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleCustomerDetailPrint(), "客户销售明细表ToolStripMenuItem_Click");
        }
    }
}
