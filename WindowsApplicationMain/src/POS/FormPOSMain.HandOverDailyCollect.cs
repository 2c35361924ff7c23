/*
 * Handles the cashier actions of a POS sale form: putting the current bill on credit, printing,
 * resuming a held bill, handing over a shift and starting the daily close, plus the local-database
 * reads and writes behind them. Button handlers check preconditions on the form's text boxes and
 * state labels, then call helpers that query or update tables through
 * FormMain.LocalConnectionString. Helpers report failure by returning false and appending OleDb
 * error details plus a numbered error code to an ErrorMessage string passed by ref, and the
 * handlers show that text in a message box. Visible labels such as labelOnCer, labelReturn and
 * labelGather carry bill state from one handler to another. Shift hand-over must summarise the
 * not-yet-handed-over sales before it flags them as handed over.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;

namespace WindowsApplicationMain.POS
{
    public partial class FormPOSMain : System.Windows.Forms.Form
    {
        // POS收银机主窗体。 //
        private void buttonOnCredit_Click(object sender, System.EventArgs e)
        {
            // Nothing happens unless the credit button itself has focus and the detail grid holds
            // at least one row, so an empty bill never reaches the credit steps.
            if (buttonOnCredit.Focused == true && dataGridViewDetail.RowCount > 0)
            {
                // 赊账之前，先检查当前销售单是否已经设置了客户，如果没有不允许赊账。//
                string CustomInfo = this.textBoxCustom.Text.Trim();
                // The trimmed customer text must be non-empty; on failure focus goes back to the
                // customer box and neither the member prompt nor the credit dialog opens.
                if (CustomInfo == "")
                {
                    string Message = "客户/会员信息不能为空。\n赊账处理的销售单必须填写客户/会员信息，否则不能进行赊账处理。\n" + "请填写客户/会员信息。\n";
                    System.Windows.Forms.MessageBox.Show(this, Message, "客户/会员信息不能为空", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxCustom.Focus();
                    return;
                }

                // 客户/会员信息存在时，检查客户/会员信息是不是系统预设的POS零售客户。//
                if (CustomInfo == "POS零售客户")
                {
                    // The preset retail customer name is rejected the same way as an empty field,
                    // since the message asks the operator to fill in a real customer or member
                    // before crediting.
                    string Message = "客户/会员不能为“POS零售客户”。\n赊账处理的销售单必须填写客户/会员信息，否则不能进行赊账处理。\n请填写客户/会员信息。\n";
                    System.Windows.Forms.MessageBox.Show(this, Message, "客户/会员信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxCustom.Focus();
                    return;
                }


                // 如果正在购买商品的是会员，赊账时需要提示会员赊账的总额不可以用于兑换积分而且在未还完欠款之前不可以使用积分。 //
                if (this.IsMemberBuying == true)
                {
                    string Message = "现在正在购买商品的顾客是一位会员，系统规定会员赊账消费正常计入积分。" +
                        "但是，该会员在还清所有欠款之前，不可以使用所得积分换取任何赠品。" + "\n\n" + "请向该会员说明此情况。\n\n" + "您是否继续赊账操作？";

                    // For a member the operator must answer Yes to go on; No moves focus to the
                    // checkout button and leaves the bill as it is, with no credit started.
                    DialogResult Del = System.Windows.Forms.MessageBox.Show(this, Message, "提示：会员欠账时不可以换取赠品", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                    if (Del == DialogResult.No)
                    {
                        // 用户不同意继续赊账，则停止赊账操作。//
                        this.buttonCheckOut.Focus();
                        // 停止赊账操作。//
                        return;
                    }
                }
                
                
                // 赊账。//
                string ErrorMessage = "";
                // The credit label is shown before the dialog opens. buttonPrint_Click reads it to
                // pick the credit receipt title, and it is hidden again once the credit ends.
                labelOnCer.Visible = true;
                // OnCredit returns true only when its dialog closes with Yes; on that path the
                // form is cleared for the next customer through buttonNewCustom_Click.
                if (this.OnCredit(ref ErrorMessage) == true)
                {
                    // The label is hidden before the form is reset so later prints through
                    // buttonPrint_Click are not titled as credit bills.
                    labelOnCer.Visible = false;

                    // 赊账成功，则清空，准备销售下一位顾客的商品。//
                    buttonNewCustom.Focus();                                // 清空，准备销售下一位顾客的商品。//
                    buttonNewCustom_Click(sender, e);
                }
                else
                {
                    // 赊账失败或取消赊账//
                    labelOnCer.Visible = false;
                    // OnCredit itself never writes ErrorMessage, so a cancelled dialog leaves it
                    // empty and only hides the credit label, without an error box.
                    if (ErrorMessage != "" && ErrorMessage != "")
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0504241057。赊账处理失败。\n";
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "赊账处理失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        /// <summary>
        /// Prints according to POSBillMode and the visible state labels, then starts a new
        /// customer, so printing also ends the bill shown on screen.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            // 打印...//
            if (buttonPrint.Focused == true)
            {
                // An empty POSBillMode counts the same as "POS", the standard mode printing
                // through PrintSKD or PrintList; any other value uses the report-based
                // PrintSKDReportBill or printReportBill.
                if (this.POSParameters.POSBillMode.Equals("") || this.POSParameters.POSBillMode.Equals("POS"))
                {
                    // 标准收银模式下使用此打印方式打印销售单、退货单、赊账单、收款单。 //
                    if (this.labelGather.Visible == true)
                    {
                        // 打印收款单，当标志为收款时需要按照不同的业务单据设置打印收款单。//
                        this.PrintSKD();
                    }
                    else
                    {
                        // The gather label is tested before the rest; credit plus return is tested
                        // ahead of the single-label branches, which would otherwise catch it.
                        // Example: labelOnCer and labelReturn both visible give the title
                        // 销售单(退货赊账), labelOnCer alone gives 销售单(赊账), neither gives 销售单.
                        if (this.labelOnCer.Visible == true && this.labelReturn.Visible == true)
                        {
                            this.PrintList("销售单(退货赊账)", "", "", this.textBoxCustom.Text.Trim());
                        }
                        else if (this.labelOnCer.Visible == true)
                        {
                            this.PrintList("销售单(赊账)", "", "", this.textBoxCustom.Text.Trim());
                        }
                        else if (this.labelReturn.Visible == true)
                        {
                            this.PrintList("销售单(退货)", "", "", this.textBoxCustom.Text.Trim());
                        }
                        else
                        {
                            this.PrintList("销售单", "", "", this.textBoxCustom.Text.Trim());
                        }
                    }
                }
                else
                {
                    // 超市收银模式下使用水晶报表作为打印控件打印，默认情况下使用80毫米小收据打字机进行打印．。//
                    // 系统中应该默认开或添加通用的指令代码改变键盘左下角的钱箱为自动开启状态。//
                    if (this.labelGather.Visible == true)
                    {
                        // 打印收款单，当标志为收款时需要按照不同的业务单据设置打印收款单。//
                        this.PrintSKDReportBill();
                    }
                    else
                    {
                        this.printReportBill();
                    }
                }

                // 准备仓库下一位顾客的销售。//
                buttonNewCustom.Focus();
                // Runs once the print branch finishes, whichever print method was used.
                buttonNewCustom_Click(sender, e);
            }
        }
        /// <summary>
        /// Fills the caller's POSSellDS with the detail rows of one bill for one user and returns
        /// true; on an OleDbException it returns false with error details and a code appended to
        /// ErrorMessage.
        /// </summary>
        private bool LoadPOSSell(string UserID, string SellID, ref DataSet POSSellDS, ref string ErrorMessage)
        {
            // 从销售子表中把当前销售单的销售数据集填充到DataSet中。//
            bool flag = false;

            // 打开/连接数据库及相关表//
            OleDbConnection local_connect = new OleDbConnection(FormMain.LocalConnectionString);
            // Ordering by 单内序号 keeps the detail rows in their in-bill sequence.
            OleDbDataAdapter oleDataAdapter = new OleDbDataAdapter("SELECT * FROM POS销售信息 WHERE 用户编号=? AND 销售单编号=? ORDER BY 单内序号", local_connect);
            // OleDb binds "?" placeholders by position, not by name, so UserID must be added
            // before SellID to match 用户编号=? AND 销售单编号=?.
            oleDataAdapter.SelectCommand.Parameters.AddWithValue("@UserID", UserID);
            oleDataAdapter.SelectCommand.Parameters.AddWithValue("@SellID", SellID);
            // The form's DS is cleared inside the try, while the rows go into the POSSellDS
            // argument; the adapter opens and closes the closed connection itself during Fill.
            try
            {
                // 清除原DS数据。//
                this.DS.Clear();

                // 从数据库表"POS销售信息"中取字段原内容到DataSet内。//
                oleDataAdapter.Fill(POSSellDS);
                flag = true;
            }
            catch (OleDbException exp)
            {
                // 异常
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    // Each OleDb error entry adds its index, message and source in order, and the
                    // method's own error code follows them; the other helpers below build their
                    // messages the same way.
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0604301725。本地数据库操作失败。\n";
            }
            return flag;
        }
        private void buttonResume_Click(object sender, System.EventArgs e)
        {
            // 恢复被挂起的销售单继续操作。//
            if (buttonResume.Focused == true)
            {
                this.ResumeHungUpBill();
            }
        }
        /// <summary>
        /// Lets the operator pick a held bill in FormChooseHungUpSellID, which receives the user
        /// ID, this form and the cashier name; the bill detail is refreshed only when the dialog
        /// returns Yes.
        /// </summary>
        private void ResumeHungUpBill()
        {
            // 恢复被挂起的销售单继续操作。//
            FormChooseHungUpSellID fm = new FormChooseHungUpSellID(this.POSRunningState.UserID, this, this.POSRunningState.StaffName);
            System.Windows.Forms.DialogResult dr = fm.ShowDialog(this);
            if (dr == DialogResult.Yes)
            {
                // 刷新本次销售详细信息中的商品明细。//
                this.RefreshBillDetail();
            }

            // 提醒操作员准备录入下一个商品编码或点击条码枪。//
            textBoxMerchandiseCode.SelectAll();
            // Focus returns to the merchandise code box whether or not a bill was resumed, with
            // its text selected so the next scan replaces it.
            textBoxMerchandiseCode.Focus();
        }
        /// <summary>
        /// Hand-over runs in a fixed order: confirm, make sure no held bill exists, write the shift
        /// summary record, then flag the cashier's bills as handed over. SaveHandOverInfo must come
        /// before SetHandOverState because the summary only sums bills whose 是否已交班 is still 否;
        /// flagging first would record zero totals.
        /// </summary>
        private void buttonHandOver_Click(object sender, System.EventArgs e)
        {
            // Answering No to the confirmation ends the handler with nothing changed.
            if (System.Windows.Forms.MessageBox.Show(this, "您确实是要交班吗？", "请确认交班操作", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string ErrorMessage = "";
                // 检查是否有被挂起的销售单。//
                Boolean H = this.ExistHungUp(ref ErrorMessage);
                // The held-bill check counts as failed when ErrorMessage is non-empty rather than
                // by its return value, since false already means no held bill exists.
                if (ErrorMessage == "")
                {
                    // 开始汇总售货员负责收款的销售信息，完成交班。
                    if (H == false)
                    {
                        if (this.SaveHandOverInfo(ref ErrorMessage) == true)
                        {
                            if (this.SetHandOverState(ref ErrorMessage) == true)
                            {
                                // 修改已交班标志。//
                                this.labelHandOver.Text = "已交班";

                                // 询问用户：交班成功，您是否需要退出系统。//
                                DialogResult Del = System.Windows.Forms.MessageBox.Show(this, "交班成功。如果您不再使用本系统的其它功能，请您退出系统。下一班次售货员需要重新登录。\n" + "是否退出系统？", "交班成功", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // On No the form stays open with focus on the daily-close button;
                                // the shift amounts are not cleared.
                                if (Del == DialogResult.Yes)
                                {
                                    // 关闭POS销售窗口，退出系统。//
                                    this.Close();
                                }
                                else
                                {
                                    // 交班金额不需要清空，日结账该时段的销售记录将属于本班次。//
                                    this.buttonDailyCollect.Focus();
                                }

                                // 交班成功。//
                                return;
                            }
                            else
                            {
                                // Reaching this branch means the hand-over record has already been
                                // inserted while the bills are still unflagged.
                                ErrorMessage += "错误代码：0504270856。设置交班状态失败。\n";
                                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "设置交班状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            ErrorMessage += "错误代码：0504270855。保存交班记录失败。\n";
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "保存交班记录失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    else    // if(H == false) 如果有被挂起的销售单不能交班。//
                    {
                        // Held bills block hand-over; focus moves to the resume button so the
                        // operator can settle, credit or delete them first.
                        System.Windows.Forms.MessageBox.Show(this, "系统中还有被挂单的销售单，现在不能交班，请先处理所有被挂单的销售单（将其结账、赊账或删除）。", "有未完成工作不能交班", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.buttonResume.Focus();
                        return;
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0504270853。检查销售单结账状态失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查销售单结账状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }
        /// <summary>
        /// Passes the bill header table with the user, POS, 结账状态 = 未结账 and cashier values to
        /// LocalDataExist; an unsettled bill of this cashier on this POS is how a held bill is
        /// recognised here.
        /// </summary>
        private Boolean ExistHungUp(ref string ErrorMessage)
        {
            // 是否存在被挂起的销售单。//
            Boolean H = ClassLibraryCommon.ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", this.POSRunningState.UserID, "POS机编号", this.POSParameters.POSID, "结账状态", "未结账", "收款员", this.POSRunningState.StaffName, ref ErrorMessage);
            return H;
        }
        /// <summary>
        /// Inserts one row into POS交班记录 from the ten values given, with 是否已记账 fixed to 否, and
        /// returns true once the insert has run; an OleDbException returns false with details and a
        /// code in ErrorMessage.
        /// </summary>
        private Boolean AddHandOverInfo(string UserID, string HandOverID, string POSID, System.DateTime HandOverDate, string HandOverStaff, string Manager, Decimal TotalMoney, Decimal GatherMoney, Decimal DueMoney, string Memo, ref string ErrorMessage)
        {
            //  向交班记录表中添加新的交班信息。//
            Boolean flag = false;

            // 向交班记录表中添加新的交班信息。//
            OleDbConnection oleDbConn;
            OleDbCommand oleDbCmd;
            try
            {
                // 连接数据库，准备插入数据。//
                oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);

                // 插入数据。//
                oleDbCmd = new OleDbCommand("INSERT INTO POS交班记录 ( " + "用户编号, POS交班单编号, POS机编号, 交班日期, 交班收款员, 接班员工, " + "总销售额, 结账销售额, 赊账销售额, " + "备注, 是否已记账" + " ) VALUES ( " + "?, ?, ?, ?, ?, ?, ?, ?, ?, ?, '否' )", oleDbConn);
                // The ten "?" placeholders are matched by position, so the parameters must be
                // added in the same order as the column list.
                oleDbCmd.Parameters.AddWithValue("@UserID", UserID);
                oleDbCmd.Parameters.AddWithValue("@HandOverID", HandOverID);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSID);
                // The date is bound as DateTime.ToString() text, so its format follows the current
                // culture.
                oleDbCmd.Parameters.AddWithValue("@HandOverDate", HandOverDate.ToString());
                oleDbCmd.Parameters.AddWithValue("@HandOverStaff", HandOverStaff);
                oleDbCmd.Parameters.AddWithValue("@Manager", Manager);
                oleDbCmd.Parameters.AddWithValue("@TotalMoney", TotalMoney);
                oleDbCmd.Parameters.AddWithValue("@GatherMoney", GatherMoney);
                oleDbCmd.Parameters.AddWithValue("@DueMoney", DueMoney);
                oleDbCmd.Parameters.AddWithValue("@Memo", Memo);
                oleDbCmd.Connection.Open();
                oleDbCmd.ExecuteNonQuery();
                oleDbCmd.Connection.Close();
                flag = true;
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0504271021。新增交班记录失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Builds and stores the hand-over record: summarise the shift, read the highest hand-over
        /// number, add one and insert. Each failing step appends its own error code to ErrorMessage
        /// and the method returns false; manager and memo are written as 未设置.
        /// </summary>
        private Boolean SaveHandOverInfo(ref string ErrorMessage)
        {
            // 汇总售货员负责收款的销售信息，完成交班。
            Boolean flag = false;

            // 最后一次销售收入总额。//
            Decimal LastTotalMoney = 0;
            // 最后一次结账收入总额。//
            Decimal LastGatherMoney = 0;
            // 最后一次赊账销售金额。//
            Decimal LastDueMoney = 0;
            // 汇总售货员负责收款的销售信息。//
            if (this.GetHandOverSummary(ref LastTotalMoney, ref LastGatherMoney, ref LastDueMoney, ref ErrorMessage) == true)
            {
                // 获得最大交班单编号。//
                string MaxHandOverID = this.GetMaxHandOverID(ref ErrorMessage);
                string NewHandOverID = "";
                // GetMaxHandOverID signals failure only through ErrorMessage, so a non-empty value
                // here stops the numbering and the insert.
                if (ErrorMessage == "")
                {
                    // 生成新的交班单编号。//
                    long ln = long.Parse(MaxHandOverID.Substring(POSParameters.POSID.Length, 6));
                    ln++;
                    NewHandOverID = POSParameters.POSID + ln.ToString("000000");

                    // 计算交班信息并保存。//
                    string UserID = POSRunningState.UserID;
                    // The hand-over time is the local clock at the moment of saving.
                    System.DateTime HandOverDate = System.DateTime.Now;
                    string HandOverStaff = this.POSRunningState.StaffName;
                    string Manager = "未设置";
                    string Memo = "未设置";
                    if (this.AddHandOverInfo(UserID, NewHandOverID, POSParameters.POSID, HandOverDate, HandOverStaff, Manager, LastTotalMoney, LastGatherMoney, LastDueMoney, Memo, ref ErrorMessage) == true)
                    {
                        // 保存成功//
                        flag = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0504271134。新增交班信息失败。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0504271114。获得交班单编号失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0504271104。获得本班次的销售信息汇总失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Passes 是否已交班 = 是 with the user, POS and cashier values to LocalUpdate and returns its
        /// result; the summary query in GetHandOverSummary no longer counts rows that read 是.
        /// </summary>
        private bool SetHandOverState(ref string ErrorMessage)
        {
            // 设置交班标识。//
            Boolean flag = ClassLibraryCommon.ClassDatabase.LocalUpdate(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "POS机编号", POSParameters.POSID, "收款员", this.POSRunningState.StaffName, "是否已交班", "是", ref ErrorMessage);
            return flag;
        }
        /// <summary>
        /// Sums 销售收入 for this POS and cashier over bills not yet handed over, first for all of them
        /// and then for settled ones only, and takes the credit amount as the difference. Example:
        /// 500.00 total and 320.00 settled give DueMoney 180.00.
        /// </summary>
        private bool GetHandOverSummary(ref decimal TotalMoney, ref decimal GatherMoney, ref decimal DueMoney, ref string ErrorMessage)
        {
            // 汇总本班次的销售信息。//
            Boolean flag = false;

            OleDbConnection oleDbConn;
            OleDbCommand oleDbCmd;
            object t1;
            object t2;
            try
            {
                // 连接数据库，准备读取数据。//
                oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);

                // 读取销售信息// 
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE POS机编号=? AND 是否已交班='否' AND 收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID);
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                t1 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                // SUM over no matching rows returns DBNull, which becomes 0, so a shift without
                // sales still yields zero totals and a successful result.
                if (t1 != null && !System.Convert.IsDBNull(t1))
                {
                    TotalMoney = decimal.Parse(t1.ToString());
                }
                else
                {
                    TotalMoney = 0;
                }

                // 读取已结账的销售信息// 
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE POS机编号=? AND 是否已交班='否' AND 结账状态='已结账' AND 收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID);
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                t2 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t2 != null && !System.Convert.IsDBNull(t2))
                {
                    GatherMoney = decimal.Parse(t2.ToString());
                }
                else
                {
                    GatherMoney = 0;
                }
                // Anything counted in the total but not 已结账, whatever its other state, ends up in
                // DueMoney.
                DueMoney = TotalMoney - GatherMoney;
                flag = true;
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0504281210。汇总本班次销售信息失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Reads the highest POS交班记录 number for this user; with none it returns the POS ID plus
        /// "000000", so the next number ends in 000001. On an OleDbException it returns an empty
        /// string and fills ErrorMessage.
        /// </summary>
        private string GetMaxHandOverID(ref string ErrorMessage)
        {
            // 获得最大交班单编号。//
            string MaxHandOverID = "";
            try
            {
                // 连接数据库，准备读取数据。//
                OleDbConnection oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);
                // The query filters by user only, not by POS machine; MAX compares the numbers as
                // text, and the fixed six-digit width keeps text order equal to numeric order
                // under one prefix.
                OleDbCommand oleDbCmd = new OleDbCommand("SELECT MAX(POS交班单编号) FROM POS交班记录 WHERE 用户编号=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@UserID", POSRunningState.UserID);
                oleDbCmd.Connection.Open();
                object t = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t != null && !System.Convert.IsDBNull(t))
                {
                    MaxHandOverID = t.ToString();
                }
                else
                {
                    MaxHandOverID = POSParameters.POSID + "000000";
                }
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0504281226。获得最大交班单编号失败。\n";
            }
            return MaxHandOverID;
        }
        /// <summary>
        /// Loads the three totals of one hand-over record matching user, number and the current
        /// cashier. A missing record still returns true but sets all three outputs to -1; a null
        /// column leaves the caller's value unchanged.
        /// </summary>
        private bool GetHandOverInfo(string HandOverID, ref decimal LastTotalMoney, ref decimal LastGatherMoney, ref decimal LastDueMoney, ref string ErrorMessage)
        {
            // 获得交班单详细信息。//
            Boolean flag = false;
            OleDbConnection oleDbConn;
            OleDbCommand oleDbCmd;
            OleDbDataReader oleDbRead;
            try
            {
                // 连接数据库，准备读取数据。//
                oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);

                // 查询//
                oleDbCmd = new OleDbCommand("SELECT 总销售额, 结账销售额, 赊账销售额 FROM POS交班记录 WHERE 用户编号=? AND POS交班单编号=? AND 交班收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@UserID", this.POSRunningState.UserID);
                oleDbCmd.Parameters.AddWithValue("@HandOverID", HandOverID);
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                oleDbRead = oleDbCmd.ExecuteReader();
                // Only the first matching row is read.
                if (oleDbRead.Read() == true)
                {
                    if (oleDbRead.IsDBNull(0) == false)
                    {
                        LastTotalMoney = oleDbRead.GetDecimal(0);
                    }
                    if (oleDbRead.IsDBNull(1) == false)
                    {
                        LastGatherMoney = oleDbRead.GetDecimal(1);
                    }
                    if (oleDbRead.IsDBNull(2) == false)
                    {
                        LastDueMoney = oleDbRead.GetDecimal(2);
                    }
                }
                else
                {
                    LastTotalMoney = -1;
                    LastGatherMoney = -1;
                    LastDueMoney = -1;
                }

                // 记录读取完成。//
                oleDbCmd.Connection.Close();
                flag = true;
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0504281230。获得交班单详细信息失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Computes the bill total with GetTotalMoney and hands it, with the price-edit and
        /// below-minimum-price settings and the member flag, to FormPOSOnCredit; the result is true
        /// only for DialogResult.Yes, and ErrorMessage is not written here.
        /// </summary>
        private bool OnCredit(ref string ErrorMessage)
        {
            // 已经赊帐（让一切在内存中完成，写入数据库前不影响数据）。//
            Boolean flag = false;        // 是否赊账成功标志。//

            // 计算客户总共欠款金额//
            decimal TotalMoney = GetTotalMoney();

            // 启动赊账窗体，让用户填写赊账信息。//
            FormPOSOnCredit fm = new FormPOSOnCredit(this, TotalMoney, this.POSParameters.AllowModifyPrice, FormMain.SystemParameter.AllowLowThanMinPrice, this.IsMemberBuying);
            System.Windows.Forms.DialogResult dr = fm.ShowDialog(this);

            // 赊账确认按钮//
            if (dr == DialogResult.Yes)
            {
                // 赊账成功。//
                flag = true;
            }

            // 返回值取消//
            return flag;
        }
        /// <summary>
        /// Writes TotalMoney into 总金额 of the bill header for this user whose number is the trimmed
        /// text of textBoxSellID, returning LocalUpdate's result.
        /// </summary>
        private Boolean UpdateTotalMoney(decimal TotalMoney, ref string ErrorMessage)
        {
            // 修改销售单的总金额。//
            string SellID = this.textBoxSellID.Text.Trim();
            Boolean flag = ClassLibraryCommon.ClassDatabase.LocalUpdate(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", POSRunningState.UserID, "销售单编号", SellID, "总金额", TotalMoney, ref ErrorMessage);
            return flag;
        }
        /// <summary>
        /// Daily close uses the same held-bill gate as hand-over, then relies on UploadSellInfo;
        /// only a true result changes labelCheckOut, and a false result shows no message in this
        /// handler.
        /// </summary>
        private void buttonDailyCollect_Click(object sender, System.EventArgs e)
        {
            // 日结账。//
            if (System.Windows.Forms.MessageBox.Show(this, "日结账操作会将自上一次日结账之后的所有销售数据上传到网上并记账。\n\n您要开始做日结账吗？", "请确认日结账操作", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                string ErrorMessage = "";
                // 检查是否有被挂起的销售单。//
                Boolean H = this.ExistHungUp(ref ErrorMessage);
                // As in hand-over, a non-empty ErrorMessage marks the held-bill check as failed,
                // and the same error code and title are reused.
                if (ErrorMessage == "")
                {
                    // 检查是否有被挂起的销售单。//
                    if (H == false)
                    {
                        // The label only changes to 已日结账 after UploadSellInfo reports success.
                        if (this.UploadSellInfo() == true)
                        {
                            // 修改已日结账标志。//
                            this.labelCheckOut.Text = "已日结账";
                            return;
                        }
                    }
                    else    // if(H == false) 如果有被挂起的销售单不能日结账。//
                    {
                        System.Windows.Forms.MessageBox.Show(this, "系统中还有被挂单的销售单，现在不能日结账，请先处理所有被挂单的销售单（将其结账、赊账或删除）。", "有未完成工作不能日结账", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.buttonResume.Focus();
                        return;
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0504270853。检查销售单结账状态失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "检查销售单结账状态失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
        }
        /// <summary>
        /// Passes the user, POS, cashier and 是否已交班 = 否 values to LocalDataExist to ask whether this
        /// cashier still has bills not handed over, with lookup errors in ErrorMessage.
        /// </summary>
        private Boolean ExistUnHandOver(ref string ErrorMessage)
        {
            // 是否存在未交班的销售单。//
            Boolean H = ClassLibraryCommon.ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", this.POSRunningState.UserID, "POS机编号", this.POSParameters.POSID, "收款员", this.POSRunningState.StaffName, "是否已交班", "否", ref ErrorMessage);
            return H;
        }
        /// <summary>
        /// Runs five SUM(销售收入) queries over today's bills of this cashier whose number starts with
        /// the POS ID, split by business type or settlement state, and derives net sales and total
        /// received from them. Any sum with no rows becomes 0; an OleDbException returns false with
        /// details in ErrorMessage.
        /// </summary>
        private bool GetDailyCollectSummary(ref decimal XiaoShouJinE, ref decimal TuiHuoJinE, ref decimal XiaoShouJingE, ref decimal WeiShouShouHuoKuan, ref decimal ShiShouShouHuoKuan, ref decimal ShouSheZhangKuan, ref decimal ShiShouJinE, ref string ErrorMessage)
        {
            // 汇总当天的销售信息。//
            Boolean flag = false;

            try
            {
                // 获得系统时间。//
                System.DateTime dtn = System.DateTime.Now;
                // Today's window is built from the local date text plus " 0:0" and " 23:59:59", so
                // it runs from midnight to the last whole second of the day.
                string today = dtn.ToString("yyyy-MM-dd");
                System.DateTime fromDT = System.DateTime.Parse(today + " 0:0");
                System.DateTime toDT = System.DateTime.Parse(today + " 23:59:59");

                // 连接数据库，准备读取数据。//
                OleDbConnection oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);

                // 读取编号＝POS机编号＋当天的销售单信息//
                OleDbCommand oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 销售日期>=? AND 销售日期<=? AND 业务类型='销售' AND 收款员=?", oleDbConn);
                // Appending % makes LIKE match every bill number that starts with the POS ID, so
                // bills are tied to this POS by number prefix rather than by a POS column.
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
                // The two bounds are bound as OleDbType.Date so the range compares as dates; each
                // new command re-adds all four parameters in this same order.
                oleDbCmd.Parameters.Add("@FromDate", OleDbType.Date).Value = fromDT;
                oleDbCmd.Parameters.Add("@ToDate", OleDbType.Date).Value = toDT;
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                object t1 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t1 != null && !System.Convert.IsDBNull(t1))
                {
                    XiaoShouJinE = decimal.Parse(t1.ToString());
                }
                else
                {
                    XiaoShouJinE = 0;
                }

                // 读取编号＝POS机编号＋当天的退货单信息//
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 销售日期>=? AND 销售日期<=? AND 业务类型='退货' AND 收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
                oleDbCmd.Parameters.Add("@FromDate", OleDbType.Date).Value = fromDT;
                oleDbCmd.Parameters.Add("@ToDate", OleDbType.Date).Value = toDT;
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                object t2 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t2 != null && !System.Convert.IsDBNull(t2))
                {
                    TuiHuoJinE = decimal.Parse(t2.ToString());
                }
                else
                {
                    TuiHuoJinE = 0;
                }

                // Net sales add the return sum, so returns lower the net only when their 销售收入
                // values are negative. Example: 1000.00 sales and -150.00 returns give 850.00.
                XiaoShouJingE = XiaoShouJinE + TuiHuoJinE;

                // 未收收货款//
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 销售日期>=? AND 销售日期<=? AND 结账状态='已赊账' AND 收款员=?", oleDbConn);
                // The unpaid amount sums bills whose 结账状态 is 已赊账, without any business-type
                // filter.
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
                oleDbCmd.Parameters.Add("@FromDate", OleDbType.Date).Value = fromDT;
                oleDbCmd.Parameters.Add("@ToDate", OleDbType.Date).Value = toDT;
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                object t3 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t3 != null && !System.Convert.IsDBNull(t3))
                {
                    WeiShouShouHuoKuan = decimal.Parse(t3.ToString());
                }
                else
                {
                    WeiShouShouHuoKuan = 0;
                }

                // 实收收货款//
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 销售日期>=? AND 销售日期<=? AND 结账状态='已结账' AND 收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
                oleDbCmd.Parameters.Add("@FromDate", OleDbType.Date).Value = fromDT;
                oleDbCmd.Parameters.Add("@ToDate", OleDbType.Date).Value = toDT;
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                object t4 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t4 != null && !System.Convert.IsDBNull(t4))
                {
                    ShiShouShouHuoKuan = decimal.Parse(t4.ToString());
                }
                else
                {
                    ShiShouShouHuoKuan = 0;
                }

                // 收应收收款//
                oleDbCmd = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 销售日期>=? AND 销售日期<=? AND 结账状态='收应收款' AND 收款员=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@POSID", POSParameters.POSID + "%");
                oleDbCmd.Parameters.Add("@FromDate", OleDbType.Date).Value = fromDT;
                oleDbCmd.Parameters.Add("@ToDate", OleDbType.Date).Value = toDT;
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                object t5 = oleDbCmd.ExecuteScalar();
                oleDbCmd.Connection.Close();
                if (t5 != null && !System.Convert.IsDBNull(t5))
                {
                    ShouSheZhangKuan = decimal.Parse(t5.ToString());
                }
                else
                {
                    ShouSheZhangKuan = 0;
                }

                // The received total adds settled bills and collected receivables. Example: 700.00
                // settled plus 80.00 collected gives 780.00; bills still on credit are left out.
                ShiShouJinE = ShiShouShouHuoKuan + ShouSheZhangKuan;

                // 记录正常读取完成。//
                flag = true;
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0505021846。汇总当天销售信息失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Loads one daily-close record for this user, number and cashier. Output names differ from
        /// column names: 结账销售额 goes to LastCheckOutMoney, 免收金额 to LastDiscountMoney, 退款额 to
        /// LastReturnMoney and 实收总额 to LastGatherMoney. A missing record returns true with only
        /// total, gather and due set to -1; the other four outputs keep the caller's values.
        /// </summary>
        private bool GetDailyCollectInfo(string DailyCollectID, ref decimal LastTotalMoney, ref decimal LastDiscountMoney, ref decimal LastCheckOutMoney, ref decimal LastReturnMoney, ref decimal LastDueMoney, ref decimal LastGatherMoney, ref decimal LastReceivableIncomeMoney, ref string ErrorMessage)
        {
            // 获得日结账单详细信息。//
            Boolean flag = false;
            OleDbConnection oleDbConn;
            OleDbCommand oleDbCmd;
            OleDbDataReader oleDbRead;
            try
            {
                // 连接数据库，准备读取数据。//
                oleDbConn = new OleDbConnection(FormMain.LocalConnectionString);

                // 查询//
                oleDbCmd = new OleDbCommand("SELECT 总销售额, 结账销售额, 免收金额, 赊账销售额, 收应收款, 退款额, 实收总额 FROM POS日结账记录 WHERE 用户编号=? AND POS日结账单编号=? AND 日结账员工=?", oleDbConn);
                oleDbCmd.Parameters.AddWithValue("@UserID", this.POSRunningState.UserID);
                oleDbCmd.Parameters.AddWithValue("@DailyCollectID", DailyCollectID);
                oleDbCmd.Parameters.AddWithValue("@StaffName", POSRunningState.StaffName);
                oleDbCmd.Connection.Open();
                oleDbRead = oleDbCmd.ExecuteReader();
                if (oleDbRead.Read() == true)
                {
                    if (oleDbRead.IsDBNull(0) == false)
                    {
                        LastTotalMoney = oleDbRead.GetDecimal(0);
                    }
                    if (oleDbRead.IsDBNull(1) == false)
                    {
                        LastCheckOutMoney = oleDbRead.GetDecimal(1);
                    }
                    if (oleDbRead.IsDBNull(2) == false)
                    {
                        LastDiscountMoney = oleDbRead.GetDecimal(2);
                    }
                    if (oleDbRead.IsDBNull(3) == false)
                    {
                        LastDueMoney = oleDbRead.GetDecimal(3);
                    }
                    if (oleDbRead.IsDBNull(4) == false)
                    {
                        LastReceivableIncomeMoney = oleDbRead.GetDecimal(4);
                    }
                    if (oleDbRead.IsDBNull(5) == false)
                    {
                        LastReturnMoney = oleDbRead.GetDecimal(5);
                    }
                    if (oleDbRead.IsDBNull(6) == false)
                    {
                        LastGatherMoney = oleDbRead.GetDecimal(6);
                    }
                }
                else
                {
                    LastTotalMoney = -1;
                    LastGatherMoney = -1;
                    LastDueMoney = -1;
                }

                // 记录读取完成。//
                oleDbCmd.Connection.Close();
                flag = true;
            }
            catch (OleDbException exp)
            {
                for (int i = 0; i < exp.Errors.Count; ++i)
                {
                    ErrorMessage = ErrorMessage + "Index #" + i + "\n" + "Message: " + exp.Errors[i].Message + "\n" + "Source: " + exp.Errors[i].Source + "\n";
                }
                ErrorMessage = ErrorMessage + "错误代码：0505021851。获得日结账单详细信息失败。\n";
            }
            return flag;
        }
        /// <summary>
        /// Passes the user, POS, cashier and 是否已日结账 = 否 values to LocalDataExist to ask whether
        /// this cashier has sales not yet in a daily close, with lookup errors in ErrorMessage.
        /// </summary>
        private bool ExistUnDailyCollect(ref string ErrorMessage)
        {
            // 是否存在没有日结账的销售记录。//
            Boolean H = ClassLibraryCommon.ClassDatabase.LocalDataExist(FormMain.LocalConnectionString, "POS销售单基本信息", "用户编号", this.POSRunningState.UserID, "POS机编号", this.POSParameters.POSID, "收款员", this.POSRunningState.StaffName, "是否已日结账", "否", ref ErrorMessage);
            return H;
        }
    }
}
