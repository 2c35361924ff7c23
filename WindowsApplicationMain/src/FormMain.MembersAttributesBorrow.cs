/*
 * Menu and toolbar handlers of the main MDI window that open report, member, merchandise-data and
 * stock-operation child forms, plus the handlers for the status-bar notice. Most handlers follow
 * one path: scan MdiChildren for a form whose Name equals a fixed literal, activate it if found
 * (some also maximize it), otherwise construct the form, set this window as MdiParent and Show it,
 * and finally pass a handler name string to RegistWindow unless BrowsingWindow is true. Six member
 * handlers first require SystemParameter.MemberFunctionState to equal "开启" and otherwise only show
 * a message box. Four handlers open a modal dialog instead of an MDI child and never call
 * RegistWindow. ShowAD and HideAD set the notice label's text and color and the CurrentLink that
 * the label's click handler later opens in a browser process.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryOperation;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using System.Data.SqlClient;
using System.Diagnostics;
using ClassLibraryMerchandiseInfo;
using WindowsApplicationMain.MerchandiseTransform;
using WindowsApplicationMain.MerchandiseBorrow;
using WindowsApplicationMain.MerchandiseBorrowReturn;
using WindowsApplicationMain.MerchandiseLoan;
using WindowsApplicationMain.MerchandiseLoanReturn;
using ClassLibraryCommon.ReconciliationAS;

#region 类【FormMain】声明：项目主窗体

namespace WindowsApplicationMain
{
    public partial class FormMain : Form
    {
        #region 窗体【project】事件处理器声明

        #region 菜单【报表】【销售】

        #region 销售货品折扣明细表实现代码

        /// <summary>
        /// Opens the sale discount detail report as a single MDI child. An existing instance is
        /// only brought forward; otherwise one is created. Either way the handler name is then
        /// handed to RegistWindow unless BrowsingWindow is set.
        /// </summary>
        private void 销售货品折扣明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 销售货品折扣明细表窗体
            WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormSaleDiscountDetailPrint FormSaleDiscountDetailPrint;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            // Linear scan of the open MDI children. The first child whose Name matches wins and
            // the break ends the scan, so if two children shared the name only the first would be
            // activated.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // Matching is by the Form.Name string, not by type. This literal must equal the
                // Name the report form carries at runtime, or every click creates a further copy
                // instead of reusing the open one.
                if (this.MdiChildren[i].Name == "FormSaleDiscountDetailPrint")
                {
                    blExist = true;
                    // Activate only brings the existing child to the front. Unlike the data and
                    // operation handlers further down, this one leaves the child's window state as
                    // it was.
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Reached only when the scan found no match. On the other path the local variable
                // stays unassigned and nothing after this block reads it.
                FormSaleDiscountDetailPrint = new Report.BELDATIXReport.WinForm.FormSaleDiscountDetailPrint();
                // MdiParent is set before Show, so the form opens inside this window's client area
                // and is listed in MdiChildren. That listing is what the scan above finds on the
                // next click.
                FormSaleDiscountDetailPrint.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormSaleDiscountDetailPrint.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // The handler passes its own method name as a string. This runs whether the form
                // was just created or only reactivated, so every click registers again.
                RegistWindow("销售货品折扣明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion

        #region 菜单【会员管理】

        #region 开通/停用会员管理功能实现代码

        /// <summary>
        /// Opens the dialog that turns member management on or off. It has no MemberFunctionState
        /// check, and the refusal messages of the gated handlers below point the user to this menu
        /// item. It calls no RegistWindow.
        /// </summary>
        private void 开通停用会员管理功能ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 开通/停用会员管理功能窗体
            WindowsApplicationMain.Member.FormEnableMemberFunction FormEnableMemberFunction;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            // The scan still runs, but this handler never sets MdiParent on the dialog, so it does
            // not add the dialog to MdiChildren itself.
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormEnableMemberFunction")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // A new dialog instance is built on every call that reaches here.
                FormEnableMemberFunction = new Member.FormEnableMemberFunction();
                // ShowDialog is modal. The handler blocks on this line until the dialog closes. A
                // form with an MdiParent cannot be shown modally, so the dialog stays top-level.
                FormEnableMemberFunction.ShowDialog();                                          // 显示窗体
            }

            #endregion
        }

        #endregion

        #region 设置积分率实现代码

        /// <summary>
        /// Opens the integral-rate dialog, but only while member management is switched on.
        /// </summary>
        private void 设置积分率ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exact ordinal string equality. Any other value, including null or an empty string,
            // goes to the else branch, so no dialog opens.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 设置积分率窗体
                WindowsApplicationMain.Member.FormSetIntegralRate FormSetIntegralRate;

                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                // Same name scan as the MDI handlers. This handler's dialog is opened modally
                // below, so it does not enter MdiChildren through this handler.
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormSetIntegralRate")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    // Constructed with no arguments. Any settings the dialog needs come from its
                    // own code, not from this handler.
                    FormSetIntegralRate = new Member.FormSetIntegralRate();
                    // Blocks until the dialog closes. No RegistWindow call follows for this modal
                    // path.
                    FormSetIntegralRate.ShowDialog();                                          // 显示窗体
                }

                #endregion
            }
            else
            {
                // The box is owned by this window, so it stays above the main form. Nothing else
                // happens on this path: no form opens and nothing is registered.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能设置积分率。\n\n如果您需要设置积分率，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 设置会员等级实现代码

        /// <summary>
        /// Member-level maintenance opens as an MDI child, not a dialog, so unlike the neighbouring
        /// member handlers it is registered afterwards.
        /// </summary>
        private void 设置会员等级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Same gate as the other member handlers: only the exact value "开启" lets the form
            // open.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 设置会员等级窗体
                WindowsApplicationMain.Member.FormMemberLevel FormMemberLevel;

                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormMemberLevel")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        // After Activate, the existing child is forced to Maximized, so a child
                        // the user had restored or minimized comes back full size. A newly created
                        // instance is not maximized by this handler.
                        this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    FormMemberLevel = new Member.FormMemberLevel();
                    // Becoming an MDI child puts the form in MdiChildren, so the scan above finds
                    // it on the next click.
                    FormMemberLevel.MdiParent = this;                                            // 指定当前窗体为父窗体
                    FormMemberLevel.Show();
                }

                #endregion

                #region 注册窗口实现代码

                // 为子窗体注册窗口状态
                if (BrowsingWindow == false)
                {
                    // Registration sits inside the gate, so a refused request leaves no
                    // registration.
                    RegistWindow("设置会员等级ToolStripMenuItem_Click");
                }

                #endregion
            }
            else
            {
                // Shown instead of opening the form when MemberFunctionState is anything other
                // than "开启". The text differs per handler, but the caption and icon are the same.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能设置会员等级。\n\n如果您需要设置会员等级，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 设置自动晋级实现代码

        /// <summary>
        /// Opens the automatic level-promotion dialog when member management is on. It is modal and
        /// never registered.
        /// </summary>
        private void 设置自动晋级ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gate check. With any other state the user only sees the message in the else branch.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 设置自动晋级窗体
                WindowsApplicationMain.Member.FormSetMemberLevelAutoGrade FormSetMemberLevelAutoGrade;

                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormSetMemberLevelAutoGrade")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    // Fresh instance per accepted click. The preceding scan cannot match it,
                    // because the dialog never gets an MdiParent.
                    FormSetMemberLevelAutoGrade = new Member.FormSetMemberLevelAutoGrade();
                    // The main window cannot be used until this dialog closes, and this handler
                    // does nothing after it returns.
                    FormSetMemberLevelAutoGrade.ShowDialog();                                          // 显示窗体
                }

                #endregion
            }
            else
            {
                // The refusal path is the only output when the feature is off.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能设置自动晋级规则。\n\n如果您需要设置自动晋级规则，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 设置赠品实现代码

        /// <summary>
        /// The gift-rule form opens as a non-modal MDI child and is registered, unlike the modal
        /// member dialogs around it.
        /// </summary>
        private void 设置赠品ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Exact comparison. The form is unavailable while the stored state differs from "开启"
            // in any way.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 设置赠品窗体
                WindowsApplicationMain.Member.FormSetPresent FormSetPresent;

                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormSetPresent")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    // The type is written with its full namespace here, while the other member
                    // handlers use a namespace-relative name. Both name the same type.
                    FormSetPresent = new WindowsApplicationMain.Member.FormSetPresent();
                    FormSetPresent.MdiParent = this;                                            // 指定当前窗体为父窗体
                    FormSetPresent.Show();
                }

                #endregion

                #region 注册窗口实现代码

                // 为子窗体注册窗口状态
                if (BrowsingWindow == false)
                {
                    // Registration happens inside the gate after the form is shown or reactivated.
                    RegistWindow("设置赠品ToolStripMenuItem_Click");
                }

                #endregion
            }
            else
            {
                // Only message output on the off path. No form is created.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能设置赠品规则。\n\n如果您需要设置赠品规则，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 设置商品会员价实现代码

        /// <summary>
        /// Opens the member-price dialog when member management is on. It is modal and never
        /// registered.
        /// </summary>
        private void 设置商品会员价ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Gate on the shared system parameter, read fresh on every click. Switching the
            // feature off later blocks the next click.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 商品会员价窗体
                WindowsApplicationMain.Member.FormSetMerchandiseMemberPrice FormSetMerchandiseMemberPrice;

                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FormSetMerchandiseMemberPrice")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    // A new dialog instance is created each time the gate passes.
                    FormSetMerchandiseMemberPrice = new Member.FormSetMerchandiseMemberPrice();
                    FormSetMerchandiseMemberPrice.ShowDialog();                                          // 显示窗体
                }

                #endregion
            }
            else
            {
                // Shown when the gate fails. The handler then returns with no other effect.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能设置商品会员价。\n\n如果您需要设置商品会员价，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #region 会员积分汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Opens the member points summary report as an MDI child. Unlike the points detail handler
        /// below, it opens without checking MemberFunctionState.
        /// </summary>
        private void 会员积分汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 会员积分汇总窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberIntegralSumary FrmMemberIntegralSumary;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FrmMemberIntegralSumary")
                {
                    blExist = true;
                    // An existing report is only activated. Its window state is not changed.
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FrmMemberIntegralSumary = new Report.TALREFENReport.WinForm.FrmMemberIntegralSumary();
                FrmMemberIntegralSumary.MdiParent = this;                                            // 指定当前窗体为父窗体
                FrmMemberIntegralSumary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Called after the open or activate step, unless BrowsingWindow is true.
                RegistWindow("会员积分汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 会员积分明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Points detail report. It opens only when MemberFunctionState equals "开启", and only then
        /// is it registered.
        /// </summary>
        private void 会员积分明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The gate wraps both the form opening and the registration.
            if (SystemParameter.MemberFunctionState == "开启")
            {
                #region 子窗体实现代码

                // 会员积分明细表窗体
                WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMemberIntegralSumaryDetail FrmMemberIntegralSumaryDetail;


                // 检查子窗体集合中的指定窗体是否已经存在
                bool blExist = false;
                for (int i = 0; i < this.MdiChildren.Length; i++)
                {
                    if (this.MdiChildren[i].Name == "FrmMemberIntegralSumaryDetail")
                    {
                        blExist = true;
                        this.MdiChildren[i].Activate();
                        break;
                    }
                }
                // 如果指定窗体不存在，则创建一新的实例
                // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
                if (blExist == false)
                {
                    FrmMemberIntegralSumaryDetail = new Report.TALREFENReport.WinForm.FrmMemberIntegralSumaryDetail();
                    FrmMemberIntegralSumaryDetail.MdiParent = this;                                            // 指定当前窗体为父窗体
                    FrmMemberIntegralSumaryDetail.Show();
                }

                #endregion

                #region 注册窗口实现代码

                // 为子窗体注册窗口状态
                if (BrowsingWindow == false)
                {
                    // Inside the gate, so a refused request never reaches RegistWindow.
                    RegistWindow("会员积分明细表ToolStripMenuItem_Click");
                }

                #endregion
            }
            else
            {
                // Owned message box shown when member management is off. Nothing else happens.
                MessageBox.Show(this, "您现在尚未开通会员管理功能，您不能查看会员积分明细表。\n\n如果您需要设置会员规则，请您先使用“会员管理”菜单中的“开通/停用会员管理功能”命令开通会员管理功能。", "尚未开通会员管理功能", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

        #endregion

        #region 菜单【商务智能】

        #region 员工绩效汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Staff performance summary report opened as a single MDI child and registered. The name
        /// string passed to RegistWindow matches this method's name.
        /// </summary>
        private void 员工业绩汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 员工绩效汇总表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FormStaffAchievementSummary FormStaffAchievementSummary;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // The literal uses the "Form" prefix of this report's type name. Matching is
                // exact, so a prefix mismatch would stop reuse of the open instance.
                if (this.MdiChildren[i].Name == "FormStaffAchievementSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormStaffAchievementSummary = new Report.TALREFENReport.WinForm.FormStaffAchievementSummary();
                FormStaffAchievementSummary.MdiParent = this;                                       // 指定当前窗体为父窗体
                FormStaffAchievementSummary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Runs after every click, even one that only reactivated an open report.
                RegistWindow("员工业绩汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion
       
        #region 员工绩效明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Staff performance detail report. Same open-or-activate path as the summary above, with
        /// its own Name literal, so both reports can be open at once.
        /// </summary>
        private void 员工业绩明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 员工绩效明细表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FormStaffAchievementDetail FormStaffAchievementDetail;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // Distinct Name literal, so this detail form and the summary form are tracked
                // independently.
                if (this.MdiChildren[i].Name == "FormStaffAchievementDetail")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormStaffAchievementDetail = new Report.TALREFENReport.WinForm.FormStaffAchievementDetail();
                FormStaffAchievementDetail.MdiParent = this;                                        // 指定当前窗体为父窗体
                FormStaffAchievementDetail.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Registered under this handler's method name after showing or activating.
                RegistWindow("员工业绩明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 应收应付汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Receivables and payables summary report, opened once per session and reactivated on
        /// later clicks.
        /// </summary>
        private void 应收应付汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 应收应付汇总表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutSummary FrmAccountReceivableDuePayoutSummary;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // This literal uses the "Frm" prefix, matching the type name declared above. The
                // scan needs that exact spelling.
                if (this.MdiChildren[i].Name == "FrmAccountReceivableDuePayoutSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FrmAccountReceivableDuePayoutSummary = new Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutSummary();
                FrmAccountReceivableDuePayoutSummary.MdiParent = this;                                            // 指定当前窗体为父窗体
                FrmAccountReceivableDuePayoutSummary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // BrowsingWindow true skips registration. The form itself is opened either way.
                RegistWindow("应收应付汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 应收应付明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Receivables and payables detail report, opened as an MDI child with the same
        /// single-instance scan.
        /// </summary>
        private void 应收应付明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 应收应付明细表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutDetail FrmAccountReceivableDuePayoutDetail;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // Independent of the summary's literal, so summary and detail can both stay open.
                if (this.MdiChildren[i].Name == "FrmAccountReceivableDuePayoutDetail")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FrmAccountReceivableDuePayoutDetail = new Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutDetail();
                FrmAccountReceivableDuePayoutDetail.MdiParent = this;                                            // 指定当前窗体为父窗体
                FrmAccountReceivableDuePayoutDetail.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Registration follows the open step regardless of which branch ran.
                RegistWindow("应收应付明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 应收应付对账单ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Receivables and payables statement report opened as a single MDI child and then
        /// registered.
        /// </summary>
        private void 应收应付对账单ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 应收应付对账单窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutBook FrmAccountReceivableDuePayoutBook;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                // Exact Name match. Only the first matching child is activated because of the
                // break.
                if (this.MdiChildren[i].Name == "FrmAccountReceivableDuePayoutBook")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FrmAccountReceivableDuePayoutBook = new Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutBook();
                FrmAccountReceivableDuePayoutBook.MdiParent = this;                                            // 指定当前窗体为父窗体
                FrmAccountReceivableDuePayoutBook.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Registers under this handler's name after the form step.
                RegistWindow("应收应付对账单ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion

        #region 菜单【资料】
       
        #region 商品尺码ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise size data form, built from the merchandise info library with the system
        /// parameters and the current staff's modify permission.
        /// </summary>
        private void 商品尺码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品尺码窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseSizeInfo FormMerchandiseSizeInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseSizeInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    // The existing data form is brought forward and maximized. Every handler in
                    // the data and operation menus does the same.
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // SystemParameter and currentStaffModifyPermission are passed only when a new
                // instance is built. An already open instance keeps what it received at creation,
                // even if the permission changes later.
                FormMerchandiseSizeInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseSizeInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseSizeInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseSizeInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Registered after opening or reactivating, unless BrowsingWindow is true.
                RegistWindow("商品尺码ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品颜色ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise color data form. Same creation arguments and maximize-on-reactivate behavior
        /// as the size form.
        /// </summary>
        private void 商品颜色ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品颜色窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseColorInfo FormMerchandiseColorInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseColorInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Gets the same two arguments as the other data forms, captured at creation time
                // only.
                FormMerchandiseColorInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseColorInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseColorInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseColorInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品颜色ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品规格ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise specification data form, opened or reactivated and then registered.
        /// </summary>
        private void 商品规格ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品规格窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseSpecificationInfo FormMerchandiseSpecificationInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseSpecificationInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Constructor arguments as for the other data forms. Reactivation does not pass
                // them again.
                FormMerchandiseSpecificationInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseSpecificationInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseSpecificationInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseSpecificationInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品规格ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品型号ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise model data form, a single MDI child maximized when reactivated.
        /// </summary>
        private void 商品型号ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品型号窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseModelInfo FormMerchandiseModelInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseModelInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // New instance with the shared system parameters and the current modify
                // permission.
                FormMerchandiseModelInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseModelInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseModelInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseModelInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品型号ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 生产厂商ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Vendor data form. It follows the same open, maximize and register path as the other data
        /// forms.
        /// </summary>
        private void 生产厂商ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 生产厂商窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseVendorInfo FormMerchandiseVendorInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseVendorInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Permission and parameters are bound once here, at construction.
                FormMerchandiseVendorInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseVendorInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseVendorInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseVendorInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("生产厂商ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 品牌ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Brand data form; its type and Name literal are spelled FormMerchandiseBandInfo.
        /// </summary>
        private void 品牌ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 品牌窗体
            ClassLibraryMerchandiseInfo.FormMerchandiseBandInfo FormMerchandiseBandInfo;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseBandInfo")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Receives the same two arguments as its sibling data forms.
                FormMerchandiseBandInfo = new ClassLibraryMerchandiseInfo.FormMerchandiseBandInfo(SystemParameter, currentStaffModifyPermission);
                FormMerchandiseBandInfo.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseBandInfo.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("品牌ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion
        #region 菜单【操作】

        #region 商品变幻ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise transform operation form, opened as a single MDI child and maximized when
        /// reactivated.
        /// </summary>
        private void 商品变幻ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品变幻窗体
            WindowsApplicationMain.MerchandiseTransform.FormMerchandiseTransform FormMerchandiseTransform;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseTransform")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    // Maximizing after Activate restores a minimized or resized operation form to
                    // full size.
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Built with no arguments, unlike the data forms, so nothing about the current
                // staff is passed from here.
                FormMerchandiseTransform = new WindowsApplicationMain.MerchandiseTransform.FormMerchandiseTransform();
                FormMerchandiseTransform.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseTransform.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品变幻ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品借入ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise borrow-in form, using the same single-instance, maximize and register
        /// pattern.
        /// </summary>
        private void 商品借入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品借入窗体
            WindowsApplicationMain.MerchandiseBorrow.FormMerchandiseBorrow FormMerchandiseBorrow;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseBorrow")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // New parameterless instance created only when no child named
                // FormMerchandiseBorrow is open.
                FormMerchandiseBorrow = new WindowsApplicationMain.MerchandiseBorrow.FormMerchandiseBorrow();
                FormMerchandiseBorrow.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseBorrow.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品借入ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品还出ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Return of borrowed merchandise, with its own Name literal so it can be open beside the
        /// borrow form.
        /// </summary>
        private void 商品还出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品还出窗体
            WindowsApplicationMain.MerchandiseBorrowReturn.FormMerchandiseBorrowReturn FormMerchandiseBorrowReturn;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseBorrowReturn")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // New instance when no matching child exists; otherwise the open one was maximized
                // above.
                FormMerchandiseBorrowReturn = new WindowsApplicationMain.MerchandiseBorrowReturn.FormMerchandiseBorrowReturn();
                FormMerchandiseBorrowReturn.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseBorrowReturn.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品还出ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品借出ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Merchandise lend-out form opened or reactivated, then registered.
        /// </summary>
        private void 商品借出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品借出窗体
            WindowsApplicationMain.MerchandiseLoan.FormMerchandiseLoan FormMerchandiseLoan;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseLoan")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Parameterless construction, as for the other operation forms.
                FormMerchandiseLoan = new WindowsApplicationMain.MerchandiseLoan.FormMerchandiseLoan();
                FormMerchandiseLoan.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseLoan.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品借出ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 商品还入ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Return of lent merchandise. It is the fourth of the borrow and loan forms, each tracked
        /// by a separate Name literal.
        /// </summary>
        private void 商品还入ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 商品还入窗体
            WindowsApplicationMain.MerchandiseLoanReturn.FormMerchandiseLoanReturn FormMerchandiseLoanReturn;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMerchandiseLoanReturn")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // Created only when the scan found no open instance.
                FormMerchandiseLoanReturn = new WindowsApplicationMain.MerchandiseLoanReturn.FormMerchandiseLoanReturn();
                FormMerchandiseLoanReturn.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMerchandiseLoanReturn.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("商品还入ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion

        #endregion
        
        #region 窗体【FormMain】实现代码

        #region 菜单【报表】【POS分析】

        #region POS销售明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// POS sale detail report opened as a single MDI child. An existing one is only activated
        /// and keeps its window state.
        /// </summary>
        private void POS销售明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // POS销售明细表窗体
            WindowsApplicationMain.Report.BELDATIXReport.WinForm.FrmSalePOSDetail FrmSalePOSDetail;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FrmSalePOSDetail")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                // The report type is built with no arguments.
                FrmSalePOSDetail = new Report.BELDATIXReport.WinForm.FrmSalePOSDetail();
                FrmSalePOSDetail.MdiParent = this;                                            // 指定当前窗体为父窗体
                FrmSalePOSDetail.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("POS销售明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region POS营业日报表汇总ToolStripMenuItem_Click实现代码

        /// <summary>
        /// POS daily business summary report. Besides its menu item, the toolbar button below calls
        /// it as well.
        /// </summary>
        private void pOS营业日报表汇总ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // POS营业日报表汇总窗体
            WindowsApplicationMain.Report.VELRODEXReport.WinForm.FormPOSDayBusinessSummary FormPOSDayBusinessSummary;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormPOSDayBusinessSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormPOSDayBusinessSummary = new Report.VELRODEXReport.WinForm.FormPOSDayBusinessSummary();
                FormPOSDayBusinessSummary.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormPOSDayBusinessSummary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // The registered string keeps the lower-case "p" of this method's name.
                RegistWindow("pOS营业日报表汇总ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 工具栏【POS营业日报表汇总】实现代码

        // 点击工具栏按钮，打开POS营业日报表汇总
        private void toolStripButton8_Click(object sender, EventArgs e)
        {
            // Delegates to the menu handler with the same sender and event arguments, so the
            // toolbar and the menu take one code path, including registration.
            pOS营业日报表汇总ToolStripMenuItem_Click(sender, e);
        }

        // 工具栏按钮可用状态与菜单项保持一致
        private void toolStripButton8_Paint(object sender, PaintEventArgs e)
        {
            // Runs on every repaint and copies the menu item's Enabled flag, so the button follows
            // whatever enables or disables the menu item without separate bookkeeping.
            toolStripButton8.Enabled = pOS营业日报表汇总ToolStripMenuItem.Enabled;
        }

        #endregion

        #endregion
        
        #region 菜单【报表】【会员赠品统计】

        #region 会员赠品汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Member gift summary report opened as a single MDI child and then registered. No
        /// MemberFunctionState check is made.
        /// </summary>
        private void 会员赠品汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 会员赠品汇总窗体
            WindowsApplicationMain.Report.VELRODEXReport.WinForm.FormMemberPresentSummary FormMemberPresentSummary;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMemberPresentSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormMemberPresentSummary = new Report.VELRODEXReport.WinForm.FormMemberPresentSummary();
                FormMemberPresentSummary.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMemberPresentSummary.Show();
            }

            #endregion

            #region 注册窗口实現代碼

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                // Registration runs after the form step unless BrowsingWindow is true.
                RegistWindow("会员赠品汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 会员赠品明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Member gift detail report. Its Name literal differs from the summary's, so both can be
        /// open at once.
        /// </summary>
        private void 会员赠品明细表ToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 会员赠品明细窗体
            WindowsApplicationMain.Report.VELRODEXReport.WinForm.FormMemberPresentDetail FormMemberPresentDetail;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormMemberPresentDetail")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormMemberPresentDetail = new Report.VELRODEXReport.WinForm.FormMemberPresentDetail();
                FormMemberPresentDetail.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormMemberPresentDetail.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("会员赠品明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion

        #region 菜单【报表】【其他】

        #region 新功能调试ToolStripMenuItem_Click实现代码

        private void 新功能调试ToolStripMenuItem_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region 库存数量明细表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Stock quantity detail report opened once and activated on later clicks without changing
        /// its window state.
        /// </summary>
        private void 库存数量明细表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 库存数量明细表窗体
            WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageNumberDetailPrint FormStorageNumberDetailPrint;


            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageNumberDetailPrint")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormStorageNumberDetailPrint = new Report.BELDATIXReport.WinForm.FormStorageNumberDetailPrint();
                FormStorageNumberDetailPrint.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormStorageNumberDetailPrint.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("库存数量明细表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 库存数量汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Stock quantity summary report, using the same single-instance pattern with its own Name
        /// literal.
        /// </summary>
        private void 库存数量汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 库存数量汇总窗体
            WindowsApplicationMain.Report.BELDATIXReport.WinForm.FormStorageNumberPrint FormStorageNumberPrint;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormStorageNumberPrint")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormStorageNumberPrint = new Report.BELDATIXReport.WinForm.FormStorageNumberPrint();
                FormStorageNumberPrint.MdiParent = this;                                            // 指定当前窗体为父窗体
                FormStorageNumberPrint.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("库存数量汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 现金流汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Cash-flow summary report. Unlike the other reports, it is maximized when an open
        /// instance is reactivated.
        /// </summary>
        private void 现金流汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 现金流汇总表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FormCapitalFlowSummary FormCapitalFlowSummary;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormCapitalFlowSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    // Forcing Maximized after Activate. The net profit report below does the same.
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormCapitalFlowSummary = new Report.TALREFENReport.WinForm.FormCapitalFlowSummary();
                FormCapitalFlowSummary.MdiParent = this;                          // 指定当前窗体为父窗体
                FormCapitalFlowSummary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("现金流汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #region 净利润汇总表ToolStripMenuItem_Click实现代码

        /// <summary>
        /// Net profit summary report, opened as a single MDI child, maximized on reactivation and
        /// then registered.
        /// </summary>
        private void 净利润汇总表ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            #region 子窗体实现代码

            // 净利润汇总表窗体
            WindowsApplicationMain.Report.TALREFENReport.WinForm.FormCapitalProfitSummary FormCapitalProfitSummary;

            // 检查子窗体集合中的指定窗体是否已经存在
            bool blExist = false;
            for (int i = 0; i < this.MdiChildren.Length; i++)
            {
                if (this.MdiChildren[i].Name == "FormCapitalProfitSummary")
                {
                    blExist = true;
                    this.MdiChildren[i].Activate();
                    this.MdiChildren[i].WindowState = FormWindowState.Maximized;
                    break;
                }
            }
            // 如果指定窗体不存在，则创建一新的实例
            // 如果指定窗体已经存在，则在前文执行指定窗体的激活操作
            if (blExist == false)
            {
                FormCapitalProfitSummary = new Report.TALREFENReport.WinForm.FormCapitalProfitSummary();
                FormCapitalProfitSummary.MdiParent = this;                          // 指定当前窗体为父窗体
                FormCapitalProfitSummary.Show();
            }

            #endregion

            #region 注册窗口实现代码

            // 为子窗体注册窗口状态
            if (BrowsingWindow == false)
            {
                RegistWindow("净利润汇总表ToolStripMenuItem_Click");
            }

            #endregion
        }

        #endregion

        #endregion

        #region 底部注意通知
        // 显示通知
        public void ShowAD(string Text,string TextColor,string Link)
        {
            // Replaces the notice text directly. Callers decide the wording; an empty string
            // leaves the label blank.
            toolStripStatusLabelAD.Text = Text;             // 文本内容

            // Only the exact string "红" selects red. Any other value, including null, falls back
            // to black. For example, passing "蓝" gives black text.
            if (TextColor == "红")
            {
                toolStripStatusLabelAD.ForeColor = Color.Red;       // 文本前景色
            }
            else
            {
                // Black is the fallback for every color value other than "红".
                toolStripStatusLabelAD.ForeColor = Color.Black;  
            }
            // Stored for the click handler. It reads CurrentLink when the user clicks the label,
            // not when ShowAD is called.
            CurrentLink = Link;                                     // 点击转向
        }

        // 隐藏通知
        public void HideAD()
        {
            // Resets the label to a fixed text in red, overwriting whatever ShowAD set.
            toolStripStatusLabelAD.Text = "浩莲生财宝  全心全意为小商户服务";
            toolStripStatusLabelAD.ForeColor = Color.Red;

            // Sets CurrentLink to NonLinkPage, so a click after hiding opens that value instead of
            // the last notice's link.
            CurrentLink = NonLinkPage;
        }
        #endregion

        #region 通知点击及尺寸调整
        // 点击通知，打开链接网页
        private void toolStripStatusLabelAD_Click(object sender, EventArgs e)
        {
            // Starts a separate browser process each time the notice label is clicked. Nothing
            // waits for the process or keeps a handle to it.
            System.Diagnostics.Process p = new System.Diagnostics.Process();
            // A fixed executable is launched with the link as its command-line argument, rather
            // than letting the shell pick the default handler.
            p.StartInfo.FileName = "iexplore.exe";

            if (CurrentLink.ToUpper().IndexOf("HTTP://") >= 0 || CurrentLink.ToUpper().IndexOf("HTTPS://") >= 0)              // 已包含协议头
            {
                p.StartInfo.Arguments = CurrentLink;            // 完整链接地址
            }
            else
            {
                // With no scheme found, plain http is prepended.
                p.StartInfo.Arguments = "http://" + CurrentLink;// 完整链接地址
            }

            // Process.Start throws if the executable cannot be started, and this handler has no
            // exception handling around it.
            p.Start();                                          // 打开网页
        }

        // 通知文本宽度随状态栏调整
        private void statusStripAD_Resize(object sender, EventArgs e)
        {
            // Keeps the notice label 20 pixels narrower than the status strip on every resize. For
            // example, an 800-pixel strip gives a 780-pixel label.
            toolStripStatusLabelAD.Width = statusStripAD.Width - 20;
        }
        #endregion
        #endregion
    }
}

#endregion
