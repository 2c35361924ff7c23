/*
 * Puts a navigation page in front of the parent window's functions: clickable buttons and pictures
 * forward to the parent's menu handlers, and each navigation group has a header panel that
 * collapses or expands the body panels under it. Nearly every forwarding handler uses the parent
 * menu item's Enabled flag as the permission check and shows an access-denied message when it is
 * off. The expand or collapse state of each group lives in a string field that the header click
 * handlers read and flip, and ReSetPosition restacks the panels after each change. On the first
 * activation the saved states are read from the system parameters and replayed through the click
 * handlers. On closing they are inverted back and saved per staff member.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using WinFormsUI.Docking;
using ClassLibraryBaseInfo.ReportCenter;
using ClassLibraryData.Sql;
using AxRemoteProj1;
using SplitButton;
using System.Data.SqlClient;
using System.Web.Services.Protocols;

namespace WindowsApplicationMain.Diagram
{
    public partial class FormMainDiagram : DockContent
    {
        #region 点击的方法
        /// <summary>
        /// Forwarding pattern shared by the buttons below: a disabled parent menu item means the
        /// user lacks that right, so the click is refused with a message instead of calling the
        /// parent handler.
        /// </summary>
        private void buttonSellIndent_Click(object sender, System.EventArgs e)
        {
            // The same sender and event args are passed on, so the parent handler runs exactly as
            // if its own menu item had been clicked.
            if (parentWindow.销售订货ToolStripMenuItem.Enabled)
            {
                parentWindow.销售订货ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用销售订货功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Same gate-then-forward pattern, aimed at the parent's 领用 menu item.
        /// </summary>
        private void buttonExpandable_Click(object sender, System.EventArgs e)
        {
            if (parentWindow.领用ToolStripMenuItem.Enabled)
            {
                parentWindow.领用ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用领用功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 下面是init窗口展开与叠起的方法
        #region Init窗口展开与叠起的方法

        #region 拖拉时使用的变量
        private bool firstActive = true;

        /// <summary>
        /// Each of these fields holds the action the next header click will perform: "叠起" means the
        /// group is shown expanded and will collapse next, and any other value means it is
        /// collapsed and will expand next. The firstActive flag above makes the loading in
        /// FormMainDiagram_Activated run once per form instance.
        /// </summary>
        private string DH_CSH_NextState = "";
        private string DH_CSH_ZBGZ1_NextState = "";
        private string DH_CSH_ZBGZ2_NextState = "";
        private string DH_JBYW_NextState = "";
        private string DH_KZT_NextState = "";
        private string DH_ZXZHCX_NextState = "";
        private string DH_HYGN_NextState = "";
        private string DH_RCGL_NextState = "";
        private string DH_ZZJF_NextState = "";
        private string DH_SJWH_NextState = "";

        /// <summary>
        /// Vertical gap in pixels that ReSetPosition leaves between the bottom of one group's body
        /// and the next group's header.
        /// </summary>
        private int DH_Margin = 15;
        /// <summary>
        /// Header width used while a group is expanded; a collapsed header takes its body panel's
        /// width instead.
        /// </summary>
        private int DH_DQ_With = 738;
        #endregion 

        #region 主窗口在前面的响应方法
        /// <summary>
        /// Runs on every activation, but firstActive limits the work to the first one, so later
        /// switches back to this window keep whatever the user has since collapsed or expanded.
        /// </summary>
        private void FormMainDiagram_Activated(object sender, EventArgs e)
        {
            if (firstActive)
            {
                firstActive = false;
                // needSaveCheckedChange is cleared around the programmatic uncheck so
                // checkBoxShowHowToStart_CheckedChanged does not write a setting the user never
                // chose; it is set back right after so later user clicks are saved.
                needSaveCheckedChange = false;

                checkBoxShowHowToStart.Checked = false;
                needSaveCheckedChange = true;
                // 从数据库中读取状态
                DH_CSH_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_CSH_State;
                // The loaded values name the state to display. Replaying them through the click
                // handlers below turns them into the opposite "next action" values. For example, a
                // saved "叠起" makes panel_DH_CSH_Click collapse the body and leave DH_CSH_NextState
                // at "展开".
                DH_JBYW_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_JBYW_State;
                DH_KZT_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_KZT_State;
                DH_ZXZHCX_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_ZXZHCX_State;
                DH_HYGN_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_HYGN_State;
                DH_RCGL_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_RCGL_State;
                DH_ZZJF_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_ZZJF_State;    
                DH_SJWH_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_SJWH_State;
                DH_CSH_ZBGZ1_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_CSH_ZBGZ1_State;
                DH_CSH_ZBGZ2_NextState = ClassLibraryData.ClassStaticData.SystemParameter.DH_CSH_ZBGZ2_State;

                // 根据NextState的状态设定图片及。。。
                panel_DH_JBYW_Click(sender, e);
                // Each expanding click calls ReSetPosition and scrolls the tab page to its own
                // header, so the order of these calls only affects the intermediate scroll, which
                // is reset below.
                panel_DH_CSH_Click(sender, e);
                panel_DH_KZT_Click(sender, e);
                panel_DH_ZXZHCX_Click(sender,e);
                panel_DH_HYGN_Click(sender, e);
                panel_DH_RCGL_Click(sender, e);
                panel_DH_ZZJF_Click(sender, e);
                panel_DH_SJWH_Click(sender, e);
                panel_CSH_ZBGZ1_Click(sender, e);
                panel_CSH_ZBGZ2_Click(sender, e);
                // Undoes the scrolling done by whichever expanding click ran last, so the page
                // opens at its top.
                tabControl.TabPages[0].AutoScrollPosition = new System.Drawing.Point(0, 0);
            }
        }
        #endregion

        #region 点击事件响应的方法
        /// <summary>
        /// Flips every state field between "展开" and "叠起" so the "next action" values become
        /// "current display" values before FormMainDiagram_FormClosing saves them. Any value other
        /// than "展开", including an empty string, becomes "展开". Calling it twice restores the
        /// original values, so it must run exactly once before saving.
        /// </summary>
        private void ChangeDHNextSTate()
        {
            // 下面的语句就是用展开替代叠起，用叠起替代展开
            //-------------------------------------------------------
            if (DH_CSH_NextState.Equals("展开"))
            {
                DH_CSH_NextState = "叠起";
            }
            else
            {
                DH_CSH_NextState = "展开";
            }
            if (DH_JBYW_NextState.Equals("展开"))
            {
                DH_JBYW_NextState = "叠起";
            }
            else
            {
                DH_JBYW_NextState = "展开";
            }

            if (DH_KZT_NextState.Equals("展开"))
            {
                DH_KZT_NextState = "叠起";
            }
            else
            {
                DH_KZT_NextState = "展开";
            }


            if (DH_ZXZHCX_NextState.Equals("展开"))
            {
                DH_ZXZHCX_NextState = "叠起";
            }
            else
            {
                DH_ZXZHCX_NextState = "展开";
            }


            if (DH_HYGN_NextState.Equals("展开"))
            {
                DH_HYGN_NextState = "叠起";
            }
            else
            {
                DH_HYGN_NextState = "展开";
            }
            //-------------------------------------------------------

            if (DH_RCGL_NextState.Equals("展开"))
            {
                DH_RCGL_NextState = "叠起";
            }
            else
            {
                DH_RCGL_NextState = "展开";
            }

            if (DH_ZZJF_NextState.Equals("展开"))
            {
                DH_ZZJF_NextState = "叠起";
            }
            else
            {
                DH_ZZJF_NextState = "展开";
            }
            //-------------------------------------------------------
            if (DH_SJWH_NextState.Equals("展开"))
            {
                DH_SJWH_NextState = "叠起";
            }
            else
            {
                DH_SJWH_NextState = "展开";
            }


            if (DH_CSH_ZBGZ1_NextState.Equals("展开"))
            {
                DH_CSH_ZBGZ1_NextState = "叠起";
            }
            else
            {
                DH_CSH_ZBGZ1_NextState = "展开";
            }

            if (DH_CSH_ZBGZ2_NextState.Equals("展开"))
            {
                DH_CSH_ZBGZ2_NextState = "叠起";
            }
            else
            {
                DH_CSH_ZBGZ2_NextState = "展开";
            }
        }

        /// <summary>
        /// The setting key is phrased as "do not show", so an unchecked box stores "是" and a
        /// checked box stores "否".
        /// </summary>
        private void checkBoxShowHowToStart_CheckedChanged(object sender, EventArgs e)
        {
            string info = "";

            // False only during the programmatic uncheck in FormMainDiagram_Activated; a change
            // while it is false is not persisted.
            if (needSaveCheckedChange)
            {
                if (!checkBoxShowHowToStart.Checked)
                {
                    ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter("不显示如何开始", "是", ref info);
                }
                else
                {
                    ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter("不显示如何开始", "否", ref info);
                }
            }
        }
        #endregion

        #endregion

        /// <summary>
        /// Same gate-then-forward pattern as the other buttons; only the target menu item and the
        /// refusal text differ.
        /// </summary>
        private void buttonStaff_Click(object sender, System.EventArgs e)
        {
            if (parentWindow.员工基本信息ToolStripMenuItem.Enabled)
            {
                parentWindow.员工基本信息ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用员工基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonStock_Click(object sender, EventArgs e)
        {
            if (parentWindow.进货ToolStripMenuItem.Enabled)
            {
                parentWindow.进货ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用进货功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Forwards to the parent's sales menu handler under the same permission gate.
        /// </summary>
        private void buttonSell_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品销售ToolStripMenuItem.Enabled)
            {
                parentWindow.商品销售ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用销售功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMerchandiseTrans_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品变幻ToolStripMenuItem.Enabled)
            {
                parentWindow.商品变幻ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品变幻功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonRedoly_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品调拨ToolStripMenuItem.Enabled)
            {
                parentWindow.商品调拨ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品调拨功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonPAL_Click(object sender, EventArgs e)
        {
            if (parentWindow.库存商品盈亏ToolStripMenuItem.Enabled)
            {
                parentWindow.库存商品盈亏ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品盈亏功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonCheckStorage_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品盘点开门盘点ToolStripMenuItem.Enabled)
            {
                parentWindow.商品盘点开门盘点ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品盘点功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonJiechu_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品借出ToolStripMenuItem.Enabled)
            {
                parentWindow.商品借出ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品借出功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonHuanru_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品还入ToolStripMenuItem.Enabled)
            {
                parentWindow.商品还入ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品还入功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonJieru_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品借入ToolStripMenuItem.Enabled)
            {
                parentWindow.商品借入ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品借入功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonHuanchu_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品还出ToolStripMenuItem.Enabled)
            {
                parentWindow.商品还出ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品还出功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Receivables collection uses the same gate; the message wording differs from the menu
        /// item name, but the check is on 应收款收款ToolStripMenuItem.
        /// </summary>
        private void buttonReceivableMoney_Click(object sender, EventArgs e)
        {
            if (parentWindow.应收款收款ToolStripMenuItem.Enabled)
            {
                parentWindow.应收款收款ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用收应收货款功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonIncome_Click(object sender, EventArgs e)
        {
            if (parentWindow.非经营性收入ToolStripMenuItem.Enabled)
            {
                parentWindow.非经营性收入ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用一般收款功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDuePay_Click(object sender, EventArgs e)
        {
            if (parentWindow.支付应付款ToolStripMenuItem.Enabled)
            {
                parentWindow.支付应付款ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用付应付货款功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonPayout_Click(object sender, EventArgs e)
        {
            if (parentWindow.一般付款ToolStripMenuItem.Enabled)
            {
                parentWindow.一般付款ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用一般付款功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonTaixiao_Click(object sender, EventArgs e)
        {
            if (parentWindow.摊销付款ToolStripMenuItem.Enabled)
            {
                parentWindow.摊销付款ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用摊销付款功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The fund lending and borrowing buttons target the parent menu items ending in 1, not the
        /// similarly named ones without the suffix.
        /// </summary>
        private void buttonMoneyJieru_Click(object sender, EventArgs e)
        {
            if (parentWindow.借入资金ToolStripMenuItem1.Enabled)
            {
                parentWindow.借入资金ToolStripMenuItem1_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用资金借入功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMoneyHuanchu_Click(object sender, EventArgs e)
        {
            if (parentWindow.还出资金ToolStripMenuItem1.Enabled)
            {
                parentWindow.还出资金ToolStripMenuItem1_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用资金还出功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMoneyJiechu_Click(object sender, EventArgs e)
        {
            if (parentWindow.借出资金ToolStripMenuItem1.Enabled)
            {
                parentWindow.借出资金ToolStripMenuItem1_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用资金借出功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMoneyHuanru_Click(object sender, EventArgs e)
        {
            if (parentWindow.还入资金ToolStripMenuItem1.Enabled)
            {
                parentWindow.还入资金ToolStripMenuItem1_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用资金还入功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Uses a different gate from the other buttons: the rights come from the user record built
        /// from SystemParameter.UserInfoString, not from a menu item's Enabled flag.
        /// </summary>
        private void buttonModifyUserInfo_Click(object sender, EventArgs e)
        {
            ClassLibraryUserInfo.ClassUserInfo user = new ClassLibraryUserInfo.ClassUserInfo();
            user.SetUserInfo(ClassLibraryData.ClassStaticData.SystemParameter.UserInfoString);
            // Only the staff name "管理员", after trimming surrounding spaces, passes; every other
            // user gets the second refusal message.
            if (user.StaffName.Trim() == "管理员")
            {
                // Even an administrator is refused when effectiveDays is zero or negative, with a
                // message asking them to pay first.
                if (ClassLibraryData.ClassStaticData.effectiveDays > 0)
                {
                    parentWindow.ModifyUserInfo_Click(sender, e);
                }
                else
                {
                    ClassLibraryData.ClassStaticData.ShowMessage(this,"您的账户已经过期，请先交费，然后才能修改注册信息。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用修改注册信息功能的权限，只有管理员才能修改注册信息。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonStorageBalance_Click(object sender, EventArgs e)
        {
            if (parentWindow.商品库存IToolStripMenuItem.Enabled)
            {
                parentWindow.商品库存IToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用商品库存功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMemberInfo_Click(object sender, EventArgs e)
        {
            if (parentWindow.会员基本信息ToolStripMenuItem.Enabled)
            {
                parentWindow.会员基本信息ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用会员信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonMoneyBookSummary_Click(object sender, EventArgs e)
        {
            if (parentWindow.资金账户汇总表ToolStripMenuItem.Enabled)
            {
                parentWindow.资金账户汇总表ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用资金账户汇总表功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The transfer function is reached through the parent's generically named
        /// toolStripMenuItem1, and its Enabled flag is the gate.
        /// </summary>
        private void buttonReply_Click(object sender, EventArgs e)
        {
            if (parentWindow.toolStripMenuItem1.Enabled)
            {
                parentWindow.toolStripMenuItem1_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用转账功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// F1 opens a help dialog keyed by this form's trimmed title text.
        /// </summary>
        private void FormMainDiagram_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                // Marking the key as handled before showing the dialog stops other handlers in the
                // key chain from acting on F1 too.
                e.Handled = true;
                ClassLibraryHelp.Help.FormHelp formHelp = new ClassLibraryHelp.Help.FormHelp(Text.Trim());
                formHelp.ShowDialog();
            }
        }

        private void button13_Click(object sender, EventArgs e)
        {

        }

        private void button56_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox15_Click(object sender, EventArgs e)
        {

        }

        private void pictureBox18_Click(object sender, EventArgs e)
        {

        }

        private void panel5_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Persists the ten navigation group states so the next first activation can restore them.
        /// </summary>
        private void FormMainDiagram_FormClosing(object sender, FormClosingEventArgs e)
        {
            string info = "";
            // 需要将DH_JBYW_State的值改为相反值，然后保存起来。
            ChangeDHNextSTate();
            // The user record is rebuilt from UserInfoString so each setting key can start with
            // the staff name, which keeps one user's layout separate from another's.
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(ClassLibraryData.ClassStaticData.SystemParameter.UserInfoString);
            // The same info string is passed by reference to all ten saves; its content is not
            // read in this method.
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面初始化状态", DH_CSH_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面基本业务状态", DH_JBYW_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面控制台状态", DH_KZT_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面在线综合查询状态", DH_ZXZHCX_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面会员功能状态", DH_HYGN_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面日常管理状态", DH_RCGL_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面自助缴费状态", DH_ZZJF_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面数据维护状态", DH_SJWH_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面初始化开始前的准备工作1状态", DH_CSH_ZBGZ1_NextState, ref info);
            ClassLibraryData.ClassStaticData.SystemParameter.SaveSystemParameter(userInfo.StaffName.Trim() + "导航页面初始化开始前的准备工作2状态", DH_CSH_ZBGZ2_NextState, ref info);
        }
        
        /// <summary>
        /// Toggles the 初始化 group. Collapsing sets the body height to 0 and narrows the header to
        /// the body width; expanding sets the body to 115 pixels high and the header to DH_DQ_With.
        /// In each branch the state field is set to the opposite action, so two clicks return to
        /// the starting layout.
        /// </summary>
        private void panel_DH_CSH_Click(object sender, EventArgs e)
        {
            // Any value other than "叠起", including an empty string loaded from settings, takes the
            // expand branch.
            if (DH_CSH_NextState.Equals("叠起"))
            {
                DH_CSH_NextState = "展开";
                // 将图片设为"展开"的图片
                this.panel_DH_CSH.BackgroundImage = global::WindowsApplicationMain.Properties.Resources.dh_csh_zk;
                
                // 界面宽度变小
                this.panel_DH_CSH.Width = this.panel_DH_CSH1.Width;
                
                // 界面叠起
                this.panel_DH_CSH1.Height = 0;
            }
            else
            {
                DH_CSH_NextState = "叠起";
                // 将图片设为“叠起”的图片
                this.panel_DH_CSH.BackgroundImage = global::WindowsApplicationMain.Properties.Resources.dh_csh_dq;
                
                // 界面宽度变大
                this.panel_DH_CSH.Width = DH_DQ_With;

                // 界面展开
                this.panel_DH_CSH1.Height = 115;
            }

            // Heights have just changed, so every panel below this group must be moved before the
            // scroll position is taken from panel_DH_CSH.Top.
            ReSetPosition();

            // Only an expanded group scrolls its header into view; collapsing leaves the scroll
            // position alone.
            if (this.panel_DH_CSH1.Height > 0)
            {
                this.tabControl.TabPages[0].AutoScrollPosition = new Point(0, this.panel_DH_CSH.Top);
            }
        }

        /// <summary>
        /// Same toggle as panel_DH_CSH_Click, but this group has two body panels, and both are
        /// collapsed to 0 or expanded to 136 together.
        /// </summary>
        private void panel_DH_JBYW_Click(object sender, EventArgs e)
        {
            if (DH_JBYW_NextState.Equals("叠起"))
            {
                DH_JBYW_NextState = "展开";
                // 将图片设为"展开"的图片
                this.panel_DH_JBYW.BackgroundImage = global::WindowsApplicationMain.Properties.Resources.dh_jbyw_zk;

                // 界面宽度变小
                this.panel_DH_JBYW.Width = this.panel_DH_JBYW1.Width;

                // 界面叠起
                this.panel_DH_JBYW1.Height = 0;
                this.panel_DH_JBYW2.Height = 0;
            }
            else
            {
                DH_JBYW_NextState = "叠起";
                // 将图片设为“叠起”的图片
                this.panel_DH_JBYW.BackgroundImage = global::WindowsApplicationMain.Properties.Resources.dh_jbyw_dq;

                // 界面宽度变大
                this.panel_DH_JBYW.Width = DH_DQ_With;

                // 界面展开
                this.panel_DH_JBYW1.Height = 136;
                this.panel_DH_JBYW2.Height = 136;
            }
            ReSetPosition();
            // Checks the second body panel; both are always set to the same height, so either
            // panel would give the same answer.
            if (this.panel_DH_JBYW2.Height > 0)
            {
                this.tabControl.TabPages[0].AutoScrollPosition = new Point(0, this.panel_DH_JBYW.Top);
            }
        }
        #endregion

        /// <summary>
        /// Stacks the panels vertically from panel_DH_CSH, whose own Top is left where it is. A
        /// body panel starts one pixel above the bottom of the panel before it, so the borders
        /// overlap, and a new group's header starts DH_Margin below the previous body. Example:
        /// header Top 10 and Height 40 put the body at 49; with the body collapsed to height 0, the
        /// next header lands at 49 + 0 + 15 = 64.
        /// </summary>
        private void ReSetPosition()
        {
            // Each line reads the Top just written by the line before it, so these assignments
            // have to stay in top-to-bottom order.
            this.panel_DH_CSH1.Top = this.panel_DH_CSH.Top + this.panel_DH_CSH.Height - 1;
            this.panel_DH_JBYW.Top = this.panel_DH_CSH1.Top + this.panel_DH_CSH1.Height + DH_Margin;
            this.panel_DH_JBYW1.Top = this.panel_DH_JBYW.Top + this.panel_DH_JBYW.Height - 1;
            // The second body panel of this group is chained under the first, so collapsing both
            // to 0 moves every later group up by the full expanded height.
            this.panel_DH_JBYW2.Top = this.panel_DH_JBYW1.Top + this.panel_DH_JBYW1.Height - 1;
            this.panel_DH_KZT.Top = this.panel_DH_JBYW2.Top + this.panel_DH_JBYW2.Height + DH_Margin;
            this.panel_DH_KZT1.Top = this.panel_DH_KZT.Top + this.panel_DH_KZT.Height - 1;
            this.panel_DH_ZXZHCX.Top = this.panel_DH_KZT1.Top + this.panel_DH_KZT1.Height + DH_Margin;
            this.panel_DH_ZXZHCX1.Top = this.panel_DH_ZXZHCX.Top + this.panel_DH_ZXZHCX.Height - 1;
            this.panel_DH_HYGN.Top = this.panel_DH_ZXZHCX1.Top + this.panel_DH_ZXZHCX1.Height + DH_Margin;
            this.panel_DH_HYGN1.Top = this.panel_DH_HYGN.Top + this.panel_DH_HYGN.Height - 1;
            this.panel_DH_RCGL.Top = this.panel_DH_HYGN1.Top + this.panel_DH_HYGN1.Height + DH_Margin;
            this.panel_DH_RCGL1.Top = this.panel_DH_RCGL.Top + this.panel_DH_RCGL.Height - 1;
            this.panel_DH_ZZJF.Top = this.panel_DH_RCGL1.Top + this.panel_DH_RCGL1.Height + DH_Margin;
            this.panel_DH_ZZJF1.Top = this.panel_DH_ZZJF.Top + this.panel_DH_ZZJF.Height - 1;
            this.panel_DH_SJWH.Top = this.panel_DH_ZZJF1.Top + this.panel_DH_ZZJF1.Height + DH_Margin;
            this.panel_DH_SJWH1.Top = this.panel_DH_SJWH.Top + this.panel_DH_SJWH.Height - 1;
        }

        /// <summary>
        /// Centres the column of navigation panels in the tab page whenever the page is resized.
        /// </summary>
        private void tabPageDH_Resize(object sender, EventArgs e)
        {
            #region 调整位置
            // Integer division centres panel_DH_CSH1; for example a 900-pixel page and a 700-pixel
            // panel give Left 100. A page narrower than the panel gives a negative Left.
            this.panel_DH_CSH1.Left = (tabPageDH.Width - this.panel_DH_CSH1.Width) / 2;
            // Every other panel is given the same Left as panel_DH_CSH1, so the headers and bodies
            // stay left-aligned as one column.
            this.panel_DH_CSH.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_JBYW1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_JBYW2.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_JBYW.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_KZT.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_KZT1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_ZXZHCX.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_ZXZHCX1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_HYGN.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_HYGN1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_RCGL.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_RCGL1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_ZZJF.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_ZZJF1.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_SJWH.Left = this.panel_DH_CSH1.Left;
            this.panel_DH_SJWH1.Left = this.panel_DH_CSH1.Left;
            // The dh_2_ panels are aligned to the same column; ReSetPosition does not set their
            // vertical position.
            this.dh_2_jbyw_xsqk_main.Left = this.panel_DH_CSH1.Left;
            this.dh_2_jbyw_jhqk_main.Left = this.panel_DH_CSH1.Left;
            this.dh_2_csh_ksqdzbgz_main.Left = this.panel_DH_CSH1.Left;
            this.dh_2_jbyw_rckg_main.Left = this.panel_DH_CSH1.Left;
                        this.dh_2_jbyw_kcfx_main.Left = this.panel_DH_CSH1.Left;	
                        this.dh_2_jbyw_qtzjyw_main.Left = this.panel_DH_CSH1.Left;	
                        this.dh_2_hygn_kqhygn_main.Left = this.panel_DH_CSH1.Left;
            this.dh_2_jbyw_skjpos_main.Left = this.panel_DH_CSH1.Left;
            #endregion
        }

        #region “导航”中的相应响应事件
        /// <summary>
        /// Opens the parent's purchasing function and asks it to go straight to creating a purchase
        /// order.
        /// </summary>
        private void pictureBoxDH_JH_Click(object sender, EventArgs e)
        {
            if (parentWindow.进货ToolStripMenuItem.Enabled)
            {
                // NextFunction is a shared static that the opened function can read during the
                // call. It is cleared right after, so later openings of the same menu see an empty
                // value and start normally.
                ClassLibraryData.ClassStaticData.NextFunction = "开进货单";
                parentWindow.进货ToolStripMenuItem_Click(sender, e);
                ClassLibraryData.ClassStaticData.NextFunction = "";
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用“进货”功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region “导航--基本业务”---“进货情况”中的相应响应事件
        /// <summary>
        /// SetPanelShow runs before and after the return-link handler, with the same panel and 530,
        /// so the panel ends in the state SetPanelShow gives it after that handler has changed the
        /// page.
        /// </summary>
        private void pictureBoxDH_JBYW_JH_JHQK_Click(object sender, EventArgs e)
        {
            SetPanelShow(dh_2_jbyw_jhqk_main, 530);
            linkLabel_jbyw_jhqkReturn_Click(sender, e);
            SetPanelShow(dh_2_jbyw_jhqk_main, 530);
        }

        /// <summary>
        /// Opens the payables summary report through the parent window under the usual menu-item
        /// permission gate.
        /// </summary>
        private void pictureBoxDH_JBYW_JH_QKQK_Click(object sender, EventArgs e)
        {
            if (parentWindow.应付款汇总表ToolStripMenuItem.Enabled)
            {
                parentWindow.应付款汇总表ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用“应付款汇总表”功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the parent's 全能进销存 function with NextFunction set to "建议进货商品过滤", cleared again
        /// once the call returns.
        /// </summary>
        private void pictureBoxDH_JBYW_JH_BHXQ_Click(object sender, EventArgs e)
        {
            if (parentWindow.全能进销存ToolStripMenuItem.Enabled)
            {
                ClassLibraryData.ClassStaticData.NextFunction = "建议进货商品过滤";
                parentWindow.全能进销存ToolStripMenuItem_Click(sender, e);
                ClassLibraryData.ClassStaticData.NextFunction = "";
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用“全能进销存”功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Opens the parent's 经营状况流水账 report under the usual menu-item permission gate.
        /// </summary>
        private void pictureBoxDH_JBYW_JH_WLLS_Click(object sender, EventArgs e)
        {
            if (parentWindow.经营状况流水账ToolStripMenuItem.Enabled)
            {
                parentWindow.经营状况流水账ToolStripMenuItem_Click(sender, e);
            }
            else
            {
                ClassLibraryData.ClassStaticData.ShowMessage(this,"您没有使用“经营状况流水账”功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
    }
}
