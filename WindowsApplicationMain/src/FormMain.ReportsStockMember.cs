using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // Handlers that OpenWindow (the window history) dispatches to and that have no menu item of their own:
    // 会员赠品明细表 is the name 会员赠品明细表ToolStripMenuItem1_Click registers; the others open the screens doing the job.
    public partial class FormMain
    {
        // 会员消费明细表: a member's purchases at the POS, listed by customer
        private void 会员消费明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormPOSSellDetailByBuyer", () => new Report.WinForm.FormPOSSellDetailByBuyer(), "会员消费明细表ToolStripMenuItem_Click");
        }

        // 会员消费汇总表: the POS sales summed by customer
        private void 会员消费汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormPOSSellDetailByBuyerSummary", () => new Report.WinForm.FormPOSSellDetailByBuyerSummary(), "会员消费汇总表ToolStripMenuItem_Click");
        }

        private void 会员赠品明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormMemberPresentDetail", () => new Report.VELRODEXReport.WinForm.FormMemberPresentDetail(), "会员赠品明细表ToolStripMenuItem_Click");
        }

        // 会员等级: the screen 设置会员等级 opens, under the same condition
        private void 会员等级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (MemberFunctionOpened("设置会员等级"))
                OpenChildWindow("FormMemberLevel", () => new Member.FormMemberLevel(), "会员等级ToolStripMenuItem_Click");
        }

        // 商品盈亏原因: the gain/loss screen, which lists the gains and losses with their reasons
        private void 商品盈亏原因ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenChildWindow("FormPAL", () => new PAL.FormPAL("", null, null), "商品盈亏原因ToolStripMenuItem_Click");
        }
    }
}
