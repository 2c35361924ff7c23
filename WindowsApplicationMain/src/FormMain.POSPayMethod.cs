/*
 * Opens the POS customer settlement-method screen as a reusable MDI child via OpenChildWindow and
 * records it in the history.
 */
using System;

namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        private void 收款机POS顾客结算方式ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormPOSCustomPayMethod", () => new WarehouseInfo.FormPOSCustomPayMethod(), "收款机POS顾客结算方式ToolStripMenuItem_Click");
        }
    }
}
