using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // Handlers of the stock, money, staff, member and POS report menu items that OpenWindow dispatches to.
    public partial class FormMain
    {
        private void 库存预警表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormMerchandiseStorageAlert", () => new Report.TALREFENReport.WinForm.FormMerchandiseStorageAlert(), "库存预警表ToolStripMenuItem_Click");
        }
    }
}
