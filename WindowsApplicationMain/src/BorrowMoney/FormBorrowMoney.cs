/*
 * Lists borrowed-money loans for a date range in a grid and lets the user add, modify, delete and
 * search them. RefreshBorrowMoneyList asks the shared FormMain.BorrowMoney store to load the
 * range, copies its set into DS and binds the grid to DS. Single-row changes then keep DS in step
 * through AddDS, UpdateDS and DeleteDS, and each of them recomputes the total with ShowSummary.
 * The find panel reloads the store for its own date range and copies only the rows that pass a
 * DataTable filter into DS. Before a loan is modified or deleted, GetRowNumber reads its bargainer
 * and account from the store, and BargainerExist and AccountExist may restore either one after
 * asking the user. The load handler sets the default range to the current month, and the first
 * activation then loads the list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Globalization;


namespace WindowsApplicationMain.BorrowMoney
{
    /// <summary>
    /// 窗体类：借款操作
    /// </summary>
    public class FormBorrowMoney : System.Windows.Forms.Form
    {
        #region 窗体变量定义
        /// <summary>
        /// Both are set in the constructor and again on every resize, so they hold the latest size
        /// and not only the designer size.
        /// </summary>
        private int WindowWidth, WindowHeight;                  //窗体初始大小
        /// <summary>
        /// Written when the find panel opens and read when it closes, so the grid returns to the
        /// same left edge it had before.
        /// </summary>
        private int DX;                                         //借款单列表左侧位置
        /// <summary>
        /// Cleared by the first Activated event, so later activations, such as returning from a
        /// dialog, do not reload the list.
        /// </summary>
        private bool FirstActive = true;                        //指示窗体是否第一次激活
        /// <summary>
        /// Set after the find combo boxes are filled the first time the panel opens. Later openings
        /// reuse the lists already in the boxes.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;              //查找条件是否装载完毕
        /// <summary>
        /// Raised around each ResizeDataGridView call in this form and checked by the column-width
        /// handler, which skips its own layout pass while the flag is true.
        /// </summary>
        private bool Layoutting = false;                        //指示列表正在装载非数据属性

        /// <summary>
        /// Replaced by a new copy on each successful refresh. The grid is rebound to the new object
        /// each time, so nothing else should keep a reference to an older DS.
        /// </summary>
        private DataSet DS = new DataSet();                     //编辑列表数据集
        /// <summary>
        /// Filled when a column header is pressed and read by SetListFoucs after the grid has
        /// sorted.
        /// </summary>
        private string CurrentKeyValue = "";                    //保存列表选择行的关键数据，以便刷新后原位显示
        /// <summary>
        /// Written by each button's MouseMove handler in form coordinates and read by the matching
        /// MouseHover handler to place labelKeyTip.
        /// </summary>
        private int MouseX, MouseY;                             //鼠标在按键上的位置
        #endregion 窗体变量定义


        #region 自动产生的窗体变量定义
        /// <summary>
        /// Holds designer-created components, such as the context menu, and is released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshBorrowMoneyList;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// An editable combo box, so the user can type a bargainer; comboBoxBargainer_Leave
        /// resolves typed text to a full name.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxBargainer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        /// <summary>
        /// Set to DropDownList in the designer, so its text is always one of the items the fill put
        /// in it.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        /// <summary>
        /// Editable like the bargainer box. WhereDataValid passes its trimmed text to the length
        /// check before a search.
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        /// <summary>
        /// Read-only, single-select and full-row in the designer. Its rows come from DS, and column
        /// 0 holds the loan ID that every lookup reads.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        /// <summary>
        /// Its items are addressed by index in dataGridViewList_MouseDown, so the designer order
        /// New, Modify, Delete must be kept.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;    
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        /// <summary>
        /// One shared tip label that each button's hover handler moves next to the pointer and
        /// fills with that button's shortcut.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonFind;
        /// <summary>
        /// Rewritten by ShowSummary with the date range and conditions behind the rows shown.
        /// </summary>
        private System.Windows.Forms.Label labelWhereTip;
        private System.Windows.Forms.Label labelTotalMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借入资金单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借款日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 债权人;
        /// <summary>
        /// ShowSummary reads this column by its name when it totals the grid, so renaming it means
        /// changing that lookup too.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 借款金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摘要;
        private System.Windows.Forms.DataGridViewTextBoxColumn 收款账户;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;

        #endregion 自动产生的窗体变量定义


        #region 聚合数据集类定义
        private DataSet DSAll = new DataSet();
        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
        #endregion 聚合数据集类定义


        #region 初始化
        /// <summary>
        /// 初始化窗体
        /// </summary>
        public FormBorrowMoney()
        {
            // Creates the controls and wires every event handler before the size is read below.
            InitializeComponent();
            // Keeps the designer size, before the first activation maximizes the form.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }
        #endregion 初始化


        #region 方法
        /// <summary>
        /// 刷新借款单列表
        /// </summary>
        private void RefreshBorrowMoneyList()
        {
            //开始日期
            Calendar MyCalendar = CultureInfo.InvariantCulture.Calendar;
            // The time part of the picker is dropped, so the range starts at midnight of the
            // chosen day.
            DateTime DateFrom = dateTimePickerFrom.Value.Date;
            // The end bound is exclusive midnight of the day after the picked "to" date. Picking
            // day D gives an upper bound of D+1 at 00:00, so loans at any time on day D are still
            // loaded.
            DateTime DateTo = MyCalendar.AddDays(dateTimePickerTo.Value.Date, 1);

            // Collects any text that Load writes, so the failure message can show it together with
            // the local error code.
            string ErrorString = "";
            //重新装载借款单列表
            FormMain.BorrowMoney.Loaded = false;
            // The Loaded flag is cleared just before this call, so Load is asked to read the range
            // again instead of keeping an earlier result.
            if (FormMain.BorrowMoney.Load(DateFrom, DateTo, ref ErrorString))
            {
                // Clearing the old set first empties what the grid shows before DS is replaced by
                // the new copy.
                DS.Clear();
                // DS becomes a separate copy of the loaded set. Add, update and delete on the grid
                // then work through AddDS, UpdateDS and DeleteDS, without touching
                // FormMain.BorrowMoney.BorrowMoneyListDS directly.
                DS = FormMain.BorrowMoney.BorrowMoneyListDS.Copy();
                // Only the designer columns are shown. They bind to DS by DataPropertyName, so a
                // column added to the table does not appear unless a grid column is also added.
                dataGridViewList.AutoGenerateColumns = false;
                // DataSource and DataMember are both needed because DS is a DataSet. The member
                // names the table the rows come from.
                dataGridViewList.DataSource = DS;
                // The table is picked by index 0 and named through TableName, so the copy must
                // keep its first table in that position.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                // The total is computed from the rows just bound, with the list-mode description
                // when the find panel is closed.
                ShowSummary();

            }
            else
            {
                // The local error code is appended after whatever Load wrote, so both appear in
                // one message.
                ErrorString = ErrorString + "错误代码：0503121745。装载借款单失败。\n";
                MessageBox.Show(this, ErrorString, "装载借款单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 汇总单据金额和状态
        /// </summary>
        private void ShowSummary()
        {
            // Builds the description in labelWhereTip from the date pickers and find conditions,
            // then totals the amount column of the rows the grid shows.
            Decimal Summary = 0;
            int i;
            Decimal Money;

            // The caption of buttonOpenFind doubles as the find-mode flag: "打开查找&F" means the
            // panel is closed. buttonOpenFind_Click toggles the same literal, so a caption edit
            // must change both places together.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // With the find panel closed, the description uses the main date pickers, the same
                // range RefreshBorrowMoneyList loaded.
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString() + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                // With the find panel open, the find pickers are used, and each condition the user
                // set is appended after them.
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString() + "到" + dateTimePickerFindTo.Value.ToLongDateString();

                // Empty text and the two placeholder captions mean no condition. FillDSByFilter
                // uses the same test, so the description matches the filter.
                if ((comboBoxBargainer.Text.Trim() != "- 请选择 -") && (comboBoxBargainer.Text.Trim() != "- 请输入或选择 -") && (comboBoxBargainer.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，债权人为" + comboBoxBargainer.Text.Trim();
                }

                if ((comboBoxAccount.Text.Trim() != "- 请选择 -") && (comboBoxAccount.Text.Trim() != "- 请输入或选择 -") && (comboBoxAccount.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，收款账户为" + comboBoxAccount.Text.Trim();
                }

                if ((comboBoxStaff.Text.Trim() != "- 请选择 -") && (comboBoxStaff.Text.Trim() != "- 请输入或选择 -") && (comboBoxStaff.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，经手人为" + comboBoxStaff.Text.Trim();
                }

                // The amount wording follows FillDSByFilter: both bounds give a range, and a
                // single bound is described as one exact amount.
                if ((textBoxMoneyFrom.Text.Trim() != "") && (textBoxMoneyTo.Text.Trim() != ""))
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，借款金额范围从" + textBoxMoneyFrom.Text.Trim() + "到" + textBoxMoneyTo.Text.Trim();
                }
                else if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，借款金额为" + textBoxMoneyFrom.Text.Trim();
                }
                else if (textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，借款金额为" + textBoxMoneyTo.Text.Trim();
                }

            }

            Summary = 0;
            // Sums the rows the grid currently shows, so after a find it totals only the filtered
            // rows. Every amount cell must parse with Decimal.Parse; an empty cell would throw
            // here.
            for (i = 0; i < dataGridViewList.RowCount; i++)
            {
                // The cell value is turned into text and parsed back with the current culture, so
                // both steps use the same decimal separator.
                Money = Decimal.Parse(dataGridViewList["借款金额", i].Value.ToString());
                Summary = Summary + Money;

            }
            // For example, amounts 1000 and 234.5 show as "合计：1234.50".
            labelTotalMoney.Text = "合计：" + Summary.ToString("0.00");
        }

        /// <summary>
        /// 可用/停用按钮
        /// </summary>
        /// <param name="State">可用/停用标记</param>
        private void EnableButtons(bool State)
        {
            // New follows State with no permission check, so staff without modify permission can
            // still add loans.
            buttonNew.Enabled = State;
            // Turning the buttons off needs no permission check, because off is always allowed.
            if (!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                // Modify and Delete are only turned back on for staff with modify permission.
                // Disabling always switches them off.
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }

            // These controls follow State directly, so a caller that disables them must call again
            // with true to restore them.
            buttonOpenFind.Enabled = State;
            buttonRefreshBorrowMoneyList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;

            // The main date pickers are locked while a load runs, so the range cannot change under
            // the refresh.
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// 新增操作
        /// </summary>
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // An empty ID and row -1 tell the input form it is creating a new loan rather than
            // editing one.
            FormInputBorrowMoney f = new FormInputBorrowMoney(this, "", -1);
            // The input form is modal, so the grid gets focus back only after it closes.
            f.ShowDialog(this);
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 修改操作
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            // Receives error text from the existence checks. It must start empty, because
            // BargainerExist and AccountExist treat an empty message as success.
            string s = "";
            // CurrentRow is null when the grid has no rows or no current cell, which leads to the
            // prompt below.
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 of the current cell's row holds the loan ID; CurrentCellAddress.Y gives
                // that row's index in the grid.
                string SelectedBorrowMoneyID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                SelectedBorrowMoneyID = SelectedBorrowMoneyID.Trim();
                int RowNumber = -1; string BargainerName = ""; string AccountName = "";
                // The bargainer and account come from the shared store, not from the grid cells,
                // so the checks see the stored names.
                GetRowNumber(SelectedBorrowMoneyID, ref RowNumber, ref BargainerName, ref AccountName);       //获取行号
                // Starts true and is only cleared by a failed or declined check.
                bool CanModify = true;

                // The bargainer is checked before the account, and the account is only checked if
                // the bargainer passes. Either check may restore a deleted record after asking the
                // user, before the editor opens.
                if (!BargainerExist(BargainerName, ref s))
                {
                    // A declined or failed bargainer restore stops here, and the account is then
                    // not checked.
                    CanModify = false;
                }
                else if (!AccountExist(AccountName, ref s))
                {
                    // Reached only after the bargainer check passed.
                    CanModify = false;
                }

                // When either check fails, the form just returns focus to the grid; the checks
                // have already shown their own messages.
                if (CanModify)
                {
                    // RowNumber is the index in the shared loan set found by GetRowNumber, not the
                    // grid row index.
                    FormInputBorrowMoney f=new FormInputBorrowMoney(this, SelectedBorrowMoneyID, RowNumber);
                    // Modal; this form is passed to the input form's constructor along with the ID
                    // and the store row number.
                    f.ShowDialog(this);
                }
                
            }
            else
            {
                // Shown when the grid has no current row, for example when the list is empty.
                MessageBox.Show(this,"请先选择需要修改的借款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Focus returns to the grid on every path, including a declined restore.
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 刷新后选定刷新前的行
        /// </summary>
        /// <param name="BorrowMoneyID">要选定的借款单编号</param>
        public void SelectRow(string BorrowMoneyID)
        {
            // Walks the grid in display order, so after a sort or a find it finds the row where it
            // is now shown.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // 将字符串都转换成大写形式再比较
                if (BorrowMoneyID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    // Making the cell current also selects that row in full-row mode and brings it
                    // into view. When no ID matches, the current cell is left as it was.
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 删除操作
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // The ID is read the same way as in buttonModify_Click, from column 0 of the
                // current row.
                string SelectedBorrowMoneyID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                SelectedBorrowMoneyID = SelectedBorrowMoneyID.Trim();

                // Confirmation comes before the restore checks, so a restore prompt only appears
                // once the user has agreed to delete.
                if (MessageBox.Show(this, "是否删除借款单编号为 “" + SelectedBorrowMoneyID + "” 的借款单？" +
                    "\n删除借款单时，系统会自动退回和该借款单有关的所有账目。" +
                    "\n删除操作是不可恢复的，请确认是否删除。",
                        "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Starts empty because BargainerExist and AccountExist treat an empty message
                    // as success.
                    string ErrorString = "";
                    int RowNumber = -1; string BargainerName = ""; string AccountName = "";
                    // The store row number is not used for the delete itself. The call is made for
                    // the bargainer and account names it returns.
                    GetRowNumber(SelectedBorrowMoneyID, ref RowNumber, ref BargainerName, ref AccountName);       //获取行号
                    // Starts true and is only cleared when a check fails or the user declines a
                    // restore.
                    bool CanDelete = true;

                    // ErrorString is shared with DeleteBorrowMoney, so any text a check leaves in
                    // it comes before the delete error text.
                    if (!BargainerExist(BargainerName, ref ErrorString))
                    {
                        // A declined or failed bargainer restore stops the delete before the
                        // account is checked.
                        CanDelete = false;
                    }
                    else if (!AccountExist(AccountName, ref ErrorString))
                    {
                        CanDelete = false;
                    }

                    if (CanDelete)
                    {
                        // Only reached when both checks passed or the missing records were
                        // restored.
                        if (DeleteBorrowMoney(SelectedBorrowMoneyID, ref ErrorString))
                        {
                            // The grid gets focus before the current row is read, so the
                            // re-selection below is visible.
                            dataGridViewList.Focus();
                            // After the row is removed, the grid's current cell moves to a
                            // neighbouring row. Re-selecting it keeps a visible highlight. The
                            // index is -1 when the list is now empty.
                            int CurrentRowNumber = dataGridViewList.CurrentCellAddress.Y;
                            // Guards the empty list, where the current row index is -1 and
                            // Rows[-1] would be out of range.
                            if (CurrentRowNumber >= 0)
                            {
                                // Marks the row selected without changing the current cell, so the
                                // highlight follows the row the grid moved to.
                                dataGridViewList.Rows[CurrentRowNumber].Selected = true;
                            }

                        }
                        else
                        {
                            MessageBox.Show(this, ErrorString, "删除借款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            dataGridViewList.Focus();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的借款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Focus returns to the grid on every path, including a declined confirmation.
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so pressing Escape runs this handler
            // too.
            this.Close();
        }

        /// <summary>
        /// 删除借款单
        /// </summary>
        /// <param name="BorrowMoneyID">要删除的借款单编号</param>
        /// <param name="ErrorMessage">输出参数，返回操作过程中的错误信息</param>
        /// <returns>删除操作是否完成，完成为true，否则false</returns>
        public bool DeleteBorrowMoney(string BorrowMoneyID, ref string ErrorMessage)
        {
            // Stays false unless the store reports that the delete succeeded.
            bool Successful = false;

            // 删除借款单
            if (FormMain.BorrowMoney.Delete(BorrowMoneyID, ref ErrorMessage))
            {
                // The local grid copy is only changed after the store delete succeeds, so a failed
                // delete leaves the list unchanged.
                DeleteDS(BorrowMoneyID);                //在编辑集合中删除已经删除的借款单

                Successful = true;
            }

            // ErrorMessage holds whatever the store wrote when false is returned, and the caller
            // shows it.
            return Successful;
        }

        /// <summary>
        /// 将借款单信息添加在编辑集合
        /// </summary>
        /// <param name="BorrowMoneyID">借款单编号</param>
        public void AddDS(string BorrowMoneyID)
        {
            // Matches from the shared store. Only the first one is used, and nothing is added when
            // the store has no row with this ID.
            DataRow[] f;

            // Single quotes are doubled so an ID containing ' stays inside the DataTable filter
            // literal.
            string Filter = "借入资金单编号='" + BorrowMoneyID.Replace("'", "''") + "'";
            // Looks the loan up in the shared store, which must already contain it. When it is
            // missing, DS and the total are left unchanged.
            f = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Select(Filter);
            if (f.Length > 0)
            {
                // NewRow gives a row with DS's columns. Values are copied one by one, including
                // 用户编号, which the grid does not show.
                DataRow r = DS.Tables[0].NewRow();
                r["用户编号"] = f[0]["用户编号"];
                r["借入资金单编号"] = f[0]["借入资金单编号"];
                r["借款日期"] = f[0]["借款日期"];
                r["债权人"] = f[0]["债权人"];
                r["借款金额"] = f[0]["借款金额"];
                r["摘要"] = f[0]["摘要"];
                r["收款账户"] = f[0]["收款账户"];
                r["经手人"] = f[0]["经手人"];

                // Stays -1 when no row in DS sorts after the new ID, which leads to an append
                // below.
                int y = -1;
                // Walks DS in table order, not grid display order, so a grid sort does not change
                // where the row is inserted.
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    // ToString turns a DBNull ID into empty text, which sorts before any other ID.
                    string s = DS.Tables[0].Rows[i]["借入资金单编号"].ToString();
                    // Finds the first row whose ID sorts after the new one, using culture-aware
                    // CompareTo. If DS is in ascending ID order, the insert keeps that order. For
                    // example, with A1 and A3 present, A2 goes in at index 1. If no row sorts
                    // after it, the new row is appended at the end.
                    if (s.CompareTo(BorrowMoneyID) > 0)
                    {
                        y = i;
                        break;
                    }
                }
                if (y >= 0)
                {
                    // InsertAt places the row at index y of the table, pushing the later rows down
                    // by one.
                    DS.Tables[0].Rows.InsertAt(r, y);
                }
                else
                {
                    // Add appends the row after all others, the case for an ID larger than every
                    // present one or for an empty table.
                    DS.Tables[0].Rows.Add(r);
                }
                // The summary is recomputed after each single-row change as well as after a full
                // reload.
                ShowSummary();

            }

        }

        /// <summary>
        /// 将修改后的借款单信息更新到编辑集合
        /// </summary>
        /// <param name="OldBorrowMoneyID">单据修改前的编号</param>
        /// <param name="BorrowMoneyID">单据编号</param>
        /// <param name="BorrowMoneyDate">单据日期</param>
        /// <param name="Bargainer">往来单位</param>
        /// <param name="Money">金额</param>
        /// <param name="Abstract">摘要</param>
        /// <param name="Account">账户</param>
        /// <param name="Staff">经手人</param>
        public void UpdateDS(string OldBorrowMoneyID, string BorrowMoneyID, DateTime BorrowMoneyDate, string Bargainer, decimal Money, string Abstract, string Account, string Staff)
        {
            // Searches DS from the top and stops at the first match.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // The row is found by its old ID because the edit may have changed the ID itself.
                // Only the first match is updated.
                if (DS.Tables[0].Rows[i]["借入资金单编号"].ToString().Trim().ToUpper() == OldBorrowMoneyID.Trim().ToUpper())
                {
                    // Writing into the bound row lets the grid show the new values without
                    // rebinding.
                    DS.Tables[0].Rows[i]["借入资金单编号"] = BorrowMoneyID;
                    DS.Tables[0].Rows[i]["借款日期"] = BorrowMoneyDate;
                    DS.Tables[0].Rows[i]["债权人"] = Bargainer;
                    DS.Tables[0].Rows[i]["借款金额"] = Money;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["收款账户"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    // The total is recomputed only when a row was found; with no match DS and the
                    // total stay as they were.
                    ShowSummary();
                    break;
                }
            }
        }

        /// <summary>
        /// 在编辑集合中删除已经删除的借款单
        /// </summary>
        /// <param name="BorrowMoneyID">借款单编号</param>
        public void DeleteDS(string BorrowMoneyID)
        {
            // Uses the same trimmed, case-insensitive match as UpdateDS, so " a1" removes the row
            // stored as "A1".
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Both sides are trimmed and upper-cased before the comparison.
                if (DS.Tables[0].Rows[i]["借入资金单编号"].ToString().Trim().ToUpper() == BorrowMoneyID.Trim().ToUpper())
                {
                    // Only the first matching row is removed. The loop stops right after, so the
                    // shifted indices are never read.
                    DS.Tables[0].Rows.RemoveAt(i);
                    // After removal the total covers the remaining rows; with no match nothing is
                    // removed or recomputed.
                    ShowSummary();
                    break;
                }
            }
        }
        #endregion 方法


        #region 事件
        /// <summary>
        /// 双击列表行执行修改操作
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 when a header is double-clicked, and that is ignored. The Enabled
            // check applies the same permission as the Modify button.
            if (e.RowIndex >= 0 && buttonModify.Enabled)
            {
                buttonModify_Click(sender, e);
            }
        }

        /// <summary>
        /// 窗体装载操作
        /// </summary>
        private void FormBorrowMoney_Load(object sender, System.EventArgs e)
        {
            //将中文输入设置为输入法状态机的默认状态
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            // 在处理控件的按键操作之前处理窗体的按键操作
            this.KeyPreview = true;
            // Repaints the form before the date pickers and permissions below are set.
            this.Refresh();

            //装载日期的初始值
            int Y = DateTime.Now.Year;
            // The month and year come from the same clock reading, so they describe one moment.
            int M = DateTime.Now.Month;
            // The first day of the current month is built as text and parsed with the current
            // culture's date rules.
            string DateFrom = Y.ToString("0000") + "/" + M.ToString("00") + "/01";
            // For month M of year Y the parsed text is Y/MM/01, the first day of that month.
            DateTime s = DateTime.Parse(DateFrom);
            dateTimePickerFrom.Value = s;

            // December wraps to January of the next year. The day before that month's first day is
            // the last day of the current month, which is then used as the end date.
            int EndOfMonth = M + 1;
            // Month 13 is not valid, so December moves on to January and the year is increased.
            if (EndOfMonth > 12)
            {
                EndOfMonth = 1;
                Y = Y + 1;
            }

            // For December of year Y this gives (Y+1)/01/01. For other months it is the first day
            // of the next month.
            string DateTo = Y.ToString("0000") + "/" + EndOfMonth.ToString("00") + "/01";

            //获取本月结束时间
            DateTime Tmp = DateTime.Parse(DateTo);
            // The invariant calendar is used for the day arithmetic, independent of the user's
            // culture.
            Calendar TmpCalendar = CultureInfo.InvariantCulture.Calendar;
            // Subtracting one day gives the current month's last day, including 28 or 29 for
            // February.
            DateTime Tmp1 = TmpCalendar.AddDays(Tmp, -1);
            // The default range is the whole current month; the first activation then loads it.
            dateTimePickerTo.Value = Tmp1;

            // Without modify permission, Modify and Delete are switched off in both the buttons
            // and the context menu. EnableButtons later keeps the buttons off because it only
            // turns them back on with that permission.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// 窗体激活操作
        /// </summary>
        private void FormBorrowMoney_Activated(object sender, System.EventArgs e)
        {
            // The first activation only maximizes the form and loads the list. Buttons stay
            // disabled during the load so no action runs on a half-bound grid.
            if (FirstActive)
            {
                //将窗体最大化
                WindowState = FormWindowState.Maximized;
                // Repaints the maximized form before the wait message appears.
                this.Refresh();

                // Cleared before the load, so an Activated event raised while the wait message
                // shows does not start a second load.
                FirstActive = false;
                // All buttons stay off until the list is bound.
                EnableButtons(false);

                // The wait message is shown for the duration of the load.
                ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                w.Show();
                RefreshBorrowMoneyList();
                // Hidden once RefreshBorrowMoneyList returns, whether the load succeeded or showed
                // its error.
                w.Hide();

                EnableButtons(true);
                // The summary labels start hidden in the designer and are shown only after the
                // first load has filled them.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;
                dataGridViewList.Focus();
            }

        }

        /// <summary>
        /// 按键操作
        /// </summary>
        private void FormBorrowMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview, set in the load handler, makes this run before the focused control's own
            // KeyDown.
            if (e.KeyCode == Keys.Return)
            {
                // Alt+Enter runs the search from any control on the form. A plain Enter is turned
                // into Tab to move to the next field.
                if (e.Alt)                            // 执行查找
                {
                    // The search only runs while the find panel is open. With the panel closed,
                    // Alt+Enter is marked handled and does nothing.
                    if (buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    // Marks the key handled so the focused control does not also act on Alt+Enter.
                    e.Handled = true;
                }
                else                                    //执行向下跳格键的功能
                {
                    // Plain Enter is not marked handled, so the grid and the amount boxes still
                    // see it in their own KeyDown handlers.
                    System.Windows.Forms.SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// 刷新借款单列表
        /// </summary>
        private void buttonRefreshBorrowMoneyList_Click(object sender, EventArgs e)
        {
            // Same load sequence as the first activation: buttons off, wait message, refresh,
            // buttons back on.
            EnableButtons(false);

            ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            w.Show();
            RefreshBorrowMoneyList();
            w.Hide();

            // Re-enabling applies the modify permission again through EnableButtons.
            EnableButtons(true);
        }

        /// <summary>
        /// 上下文菜单调用新增操作
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Adding has no permission check, so this menu item is never disabled.
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// 上下文菜单调用修改操作
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Goes through the button handler, so the same current-row check and restore prompts
            // apply.
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// 上下文菜单调用删除操作
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Goes through the button handler, so the confirmation and restore checks apply as for
            // the button.
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            // Places the tip 20 pixels to the right of and below the position last recorded by
            // MouseMove.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left gives the form x for the
            // tip label. Y uses e.Y alone, relative to the top of the button.
            MouseX = e.X + buttonNew.Left;
            // Only MouseX carries the button's offset, so the tip's Top follows the pointer within
            // the button's own height.
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonModify_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonModify_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same offset rule as buttonNew_MouseMove, using this button's Left.
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonDelete_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same offset rule, using the Delete button's Left.
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same offset rule, using the find toggle's Left.
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same offset rule, using the Help button's Left.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The x position is moved 64 pixels further left than for the other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonRefreshBorrowMoneyList_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonRefreshBorrowMoneyList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonRefreshBorrowMoneyList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same x rule as the other toolbar buttons.
            MouseX = e.X + buttonRefreshBorrowMoneyList.Left;
            // This button adds 32 to y, which places its tip lower than the tips of the first-row
            // buttons.
            MouseY = e.Y + 32;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonClear_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            // Tips for the find panel buttons sit 10 pixels below the pointer rather than 20.
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonClear_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // These buttons sit inside panelFind, so the panel's offset is added to reach form
            // coordinates.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            // The button's Top is added as well, because these buttons sit well below the top of
            // the panel.
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        /// <summary>
        /// 显示按钮快捷键提示
        /// </summary>
        private void buttonFind_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏按钮提示
        /// </summary>
        private void buttonFind_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 获得鼠标在按键上的位置
        /// </summary>
        private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Same panel offset as buttonClear_MouseMove, using the Find button's Left.
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            // Adds the panel's Top and the button's Top to the pointer y to reach form
            // coordinates.
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        /// <summary>
        /// 处理列表的按键操作
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert adds without a permission check. Delete and Enter only act when their buttons
            // are enabled.
            if (e.KeyCode == Keys.Insert)                    // 执行新增操作
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)         // 执行删除操作
            {
                // The Enabled check applies the same modify permission as the Delete button.
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)          // 执行修改操作
            {
                // Enter is marked handled whether or not Modify is enabled.
                e.Handled = true;

                // Enter in the grid opens the editor for the current row, the same as a double
                // click.
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 显示上下文菜单
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            //判断鼠标按键
            if (e.Button == MouseButtons.Right)
            {
                //鼠标右键则弹出菜单
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                // RowIndex is -1 for the header and for the empty area below the rows, where only
                // New makes sense.
                if (Info.RowIndex >= 0)
                {
                    // Items 1 and 2 are Modify and Delete, by their order in the designer. They
                    // are hidden when the click is not on a data row, leaving only New.
                    contextMenuStrip.Items[1].Visible = true;
                    // Both are shown again here, because a click outside the rows may have hidden
                    // them earlier.
                    contextMenuStrip.Items[2].Visible = true;
                    // A row that is already selected is left as it is, so the current cell does
                    // not jump to column 0.
                    if (!dataGridViewList.Rows[Info.RowIndex].Selected)
                    {
                        // Makes the right-clicked row current, so the menu's Modify or Delete acts
                        // on that row and not on a previously selected one.
                        dataGridViewList.CurrentCell = dataGridViewList[0, Info.RowIndex];
                    }
                }
                else
                {
                    // Hiding Modify and Delete leaves only New in the menu for clicks outside the
                    // rows.
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                //鼠标左键时
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                // Only a header press is handled for the left button; a click on a data row is
                // left to the grid.
                if (Info.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    //指针在表头时，保存关键数据的值
                    if (dataGridViewList.CurrentRow != null)
                    {
                        // The key is captured when the header is pressed, before the sort reorders
                        // rows, so the Sorted handler can put the cursor back on the same loan.
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }

        }

        /// <summary>
        /// 排序之后将光标重新定位到刚才的行上
        /// </summary>
        private void SetListFoucs()
        {
            // Walks the reordered rows and stops at the first match.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Unlike SelectRow, this comparison is exact and case-sensitive. CurrentKeyValue
                // holds the raw cell text captured before the sort.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    // When no row matches, the current cell stays where the sort left it.
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 排序之后将光标重新定位到刚才的行上
        /// </summary>
        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            // Sorted is raised after the rows are reordered, so the search sees the new order.
            SetListFoucs();
        }

        /// <summary>
        /// 在调整列宽度时，可能由于调整了非数据属性而导致列表组件产生横向移动，此过程禁止摆放控件
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView changes column widths, which raises this event again. The flag
            // stops that re-entry.
            if (!Layoutting)
            {
                // Set before the resize call so the width changes it makes come back here with the
                // flag already raised.
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// 打开或关闭查找
        /// </summary>
        private void buttonOpenFind_Click(object sender, System.EventArgs e)
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                //打开查找
                if (!FinderBaseInfoLoaded)
                {
                    // The wait message covers the three list loads, which only happen on the first
                    // opening.
                    ClassLibraryCommon.ClassWaitMessage w = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    w.Show();
                    LoadFinderBaseInfo();
                    // Set after LoadFinderBaseInfo returns, so later openings skip the loads and
                    // keep the filled lists.
                    FinderBaseInfoLoaded=true;
                    w.Hide();
                }
                
                // Changing the caption also switches ShowSummary and the Alt+Enter handler into
                // find mode.
                buttonOpenFind.Text = "关闭查找&F";
                // The panel is shown before the grid is moved beside it.
                panelFind.Show();

                //调整列表
                DX = dataGridViewList.Left;
                // The grid moves to the right of the panel and loses the panel's width, so its
                // right edge stays put. With the designer values, a panel at x 8 and 165 wide puts
                // the grid at x 173.
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;

                // The panel takes the grid's top and height, so both fill the same band of the
                // form.
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;

                // The flag is set around the resize so the column-width handler does not start a
                // second layout pass.
                Layoutting = true;
                // The columns are fitted again to the grid's reduced width.
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                // The search starts from the main date range, which is locked while the panel is
                // open. Only the find pickers then drive loading.
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                // Both find pickers start from the main range, so a search with no other condition
                // reloads the same dates.
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;

                // The main range and the refresh button are locked while the panel is open, so
                // only the find pickers drive loading.
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshBorrowMoneyList.Enabled = false;
                // Opening the panel always resets the bargainer, account, staff and amount
                // conditions.
                buttonClear_Click(sender, e);
                // Focus starts on the first find condition.
                dateTimePickerFindFrom.Focus();
            }
            else
            {
                //关闭查找
                buttonOpenFind.Text = "打开查找&F";
                // Hiding the panel first frees its space before the grid is widened back.
                panelFind.Hide();

                //调整列表
                dataGridViewList.Left = DX;
                // The grid returns to the left edge saved in DX and gets the panel width back.
                dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;

                // The panel's top is kept in line with the grid for the next opening.
                panelFind.Top = dataGridViewList.Top;


                Layoutting = true;
                // The columns are fitted again to the restored width.
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                // The find result stays in the grid, and the summary text is not rewritten on
                // close, until the user refreshes.
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshBorrowMoneyList.Enabled = true;
            }
        }

        /// <summary>
        /// 装载查找条件
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            //装载经手人
            LoadStaffList();
            // SelectedIndex 0 needs at least one item after the fill. An empty list would throw
            // here.
            comboBoxStaff.SelectedIndex = 0;

            //装载债权人
            LoadBargainerList();
            // Like the staff box, this relies on the fill having added at least one item.
            comboBoxBargainer.SelectedIndex = 0;

            //装载账户
            LoadAccountList();
            // The account box is a DropDownList, so index 0 also sets its text to that first item.
            comboBoxAccount.SelectedIndex = 0;
        }

        /// <summary>
        /// 装载经手人列表
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorString = "";
            // On success FillComboBox copies the loaded staff into the combo box. On failure the
            // box keeps whatever items it had.
            if (FormMain.Staff.Load(ref ErrorString))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                // The error code is appended after the text Load wrote.
                ErrorString = ErrorString + "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载往来单位列表
        /// </summary>
        private void LoadBargainerList()
        {
            string ErrorString = "";
            // Uses the same Load arguments as BargainerExist, so the combo box and the existence
            // check see the same list.
            if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorString))
            {
                // The combo box's items are replaced with the loaded bargainers.
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorString = ErrorString + "错误代码：0503142040。装载资金往来单位列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载资金往来单位列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 装载账户列表
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorString = "";
            // On failure the account box keeps its earlier items, and the error is shown.
            if (FormMain.Account.Load(ref ErrorString))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorString = ErrorString + "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 在对窗体尺寸进行调整以后重新设置所有控件布局
        /// </summary>
        private void FormBorrowMoney_Resize(object sender, System.EventArgs e)
        {
            // The flag keeps the column-width handler from running a second layout while the grid
            // is resized.
            Layoutting = true;
            // Column widths are fitted to the grid's new size after every form resize, including
            // the maximize done on first activation.
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;

            //更新窗体的初始尺寸
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// 借款金额范围打头输入框中输入确认后检查输入的有效性
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            // Only Enter triggers the check, so other keys are typed without interruption.
            if (e.KeyCode == Keys.Return)
            {
                // An empty box is allowed and means no bound. Only non-empty text is checked for a
                // valid amount.
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    // Invalid text shows the message and keeps focus in the box; valid text passes
                    // without a message.
                    if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // The invalid text is selected so that typing replaces it at once.
                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();
                        // Marks Enter handled after the error, so the box does not act on it
                        // further.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 借款金额范围结尾输入框中输入确认后检查输入的有效性
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Return)
            {
                // Same rule as the lower bound: an empty box means no upper bound and is not
                // checked.
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    // Uses the same number check as WhereDataValid, so a value accepted here also
                    // passes there.
                    if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();
                        // Enter is marked handled only on the error path.
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 按照指定的条件在已有的借款单基本信息集合中进行查找，结果将会加载到列表中以便浏览
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            // Collects validation or load errors for the message box shown on failure.
            string ErrorString = "";

            //开始日期
            Calendar MyCalendar = CultureInfo.InvariantCulture.Calendar;
            // The time part is dropped, so the find range starts at midnight of the first picked
            // day.
            DateTime DateFrom = dateTimePickerFindFrom.Value.Date;
            // Same exclusive upper bound as RefreshBorrowMoneyList: the day after the picked end
            // date at 00:00, so the whole end day is included.
            DateTime DateTo = MyCalendar.AddDays(dateTimePickerFindTo.Value.Date, 1);


            // Conditions are validated before loading. The chosen date range is then loaded again,
            // and the other conditions are applied locally in FillDSByFilter.
            if (WhereDataValid(ref ErrorString))
            {
                //重新装载借款单
                if (FormMain.BorrowMoney.Load(DateFrom, DateTo, ref ErrorString))
                {
                    // Load has just replaced the store's set with the find range, so the filter
                    // runs over that new set.
                    FillDSByFilter();
                    // Runs in find mode, so the description lists the find range and the
                    // conditions in use.
                    ShowSummary();

                    // RowCount counts the grid rows, which after FillDSByFilter are exactly the
                    // matches.
                    if (dataGridViewList.RowCount == 0)
                    {
                        // An empty result is still bound and totalled; the message only reports
                        // it.
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ErrorString = ErrorString + "错误代码：0608100900。查找借款单失败。\n";
                    MessageBox.Show(this, ErrorString, "查找借款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Shows the joined list of problems that WhereDataValid built; nothing is loaded.
                MessageBox.Show(this, ErrorString, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 检查查找条件的有效性
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            // Starts true and is turned false only when some check left text in ErrorMessage.
            bool YN = true;
            // Cleared first, so text from an earlier call never counts as a failure. The checks
            // below report only by adding text to it.
            ErrorMessage = "";

            //往来单位
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(), 100, "资金往来单位", ref ErrorMessage);

            //经手人
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            //借款金额范围的最小范围
            if (textBoxMoneyFrom.Text.Trim() != "")
            {
                // Each bound is checked on its own, so both can add a line to the message.
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            //借款金额范围的最大范围
            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "借款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            // Any text left by a check marks the conditions invalid.
            if (ErrorMessage != "")
            {
                // The header is added only once at least one problem was found. An empty message
                // means valid.
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                YN = false;
            }

            // False always comes with a non-empty message that starts with the header.
            return YN;
        }

        /// <summary>
        /// 查找符合条件的信息并聚合在编辑集合中
        /// </summary>
        private void FillDSByFilter()
        {
            //条件
            DataRow[] r;
            // Built from clauses that each end in AND. A condition that is not set adds nothing.
            string Filter = "";

            //经手人
            string Staff = comboBoxStaff.Text.Trim();
            // Empty text and the two placeholder captions mean no staff condition.
            if ((Staff != "- 请选择 -") && (Staff != "- 请输入或选择 -") && (Staff != ""))
            {
                // Names are quoted with ' doubled, as in AddDS. Each clause keeps the trailing "
                // AND " that is stripped further down.
                Filter = Filter + "经手人='" + Staff.Replace("'", "''") + "' AND ";
            }

            //往来单位
            string Bargainer = comboBoxBargainer.Text.Trim();
            if ((Bargainer != "- 请选择 -") && (Bargainer != "- 请输入或选择 -") && (Bargainer != ""))
            {
                // The bargainer text is matched exactly against the stored name.
                // comboBoxBargainer_Leave replaces a resolved fragment with the full name before
                // this runs.
                Filter = Filter + "债权人='" + Bargainer.Replace("'", "''") + "' AND ";
            }

            //账户
            string Account = comboBoxAccount.Text.Trim();
            if ((Account != "- 请选择 -") && (Account != "- 请输入或选择 -") && (Account != ""))
            {
                // The account box is a DropDownList, so its text is always one of the loaded names
                // or the first item.
                Filter = Filter + "收款账户='" + Account.Replace("'", "''") + "' AND ";
            }

            // Both bounds are read as typed, and the branches below decide between an exact amount
            // and a range.
            string MoneyFrom = textBoxMoneyFrom.Text.Trim();
            string MoneyTo = textBoxMoneyTo.Text.Trim();
            // A single filled bound is matched as an exact amount, not as an open range.
            // ShowSummary describes it the same way, as "借款金额为…".
            if (MoneyFrom != "" && MoneyTo == "")    //最大值为空时
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyFrom))
                {
                    // Parsing and printing the amount again writes it in decimal's own form; for
                    // example "0100" becomes 100 in the filter.
                    Filter = Filter + "借款金额=" + Decimal.Parse(MoneyFrom).ToString() + " AND ";
                }
            }
            else if (MoneyFrom == "" && MoneyTo != "")   //最小值为空时
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyTo))
                {
                    // With only the upper box filled, it too is matched as one exact amount.
                    Filter = Filter + "借款金额=" + Decimal.Parse(MoneyTo).ToString() + " AND ";
                }
            }
            else if (MoneyFrom != "" && MoneyTo != "")   //两者都有值
            {
                // When From is greater than To, the two clauses can never both hold, and no row is
                // returned.
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyFrom) && ClassLibraryCommon.ClassData.IsValidNumber(MoneyTo))
                {
                    // For example, 100 and 500 give 借款金额>=100 AND 借款金额<=500 AND, and the last AND
                    // is then cut off below.
                    Filter = Filter + "借款金额>=" + Decimal.Parse(MoneyFrom).ToString() + " AND " + "借款金额<=" + Decimal.Parse(MoneyTo).ToString() + " AND ";
                }
            }


            //删除最后一个AND
            if (Filter.Length > 0)
            {
                // Every clause above ends with " AND ", which is five characters, so this cuts the
                // last one. For example "经手人='X' AND " becomes "经手人='X'". With no clauses the
                // filter stays empty, and Select then returns every row in the set.
                Filter = Filter.Substring(0, Filter.Length - 5);
            }

            //查找
            r = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Select(Filter);

            // Clear removes the old rows but keeps the table and the grid binding, so the grid
            // shows only the matches added below.
            DS.Clear();
            // Rows are added in the order Select returns them.
            for (int i = 0; i < r.Length; i++)
            {
                //新增借款单记录
                DataRow r1 = DS.Tables[0].NewRow();
                r1["借入资金单编号"] = r[i]["借入资金单编号"];
                r1["借款日期"] = r[i]["借款日期"];
                r1["债权人"] = r[i]["债权人"];
                r1["借款金额"] = r[i]["借款金额"];
                r1["摘要"] = r[i]["摘要"];
                r1["收款账户"] = r[i]["收款账户"];
                r1["经手人"] = r[i]["经手人"];

                // Adding to the bound table updates the grid row by row; ShowSummary is called by
                // the caller afterwards.
                DS.Tables[0].Rows.Add(r1);
            }

        }

        /// <summary>
        /// 获取借款单所在集合中的位置和关键基本信息
        /// </summary>
        /// <param name="BorrowMoneyID">借款单编号</param>
        /// <param name="RowNumber">借款单在集合中的位置</param>
        /// <param name="BargainerName">往来单位</param>
        /// <param name="AccountName">账户名</param>
        private void GetRowNumber(string BorrowMoneyID, ref int RowNumber, ref string BargainerName, ref string AccountName)
        {
            // Records whether any row matched, so the failure message is shown only on a miss.
            bool found = false;

            // The outputs are reset first, so a miss never leaves values from the caller's earlier
            // use.
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";

            // Walks the store's table in its own order and stops at the first match.
            for (int i = 0; i < FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows.Count; i++)
            {
                // Returns the index in FormMain.BorrowMoney.BorrowMoneyListDS, not in DS or the
                // grid, so the number can differ from the grid row after a find or a sort. IDs are
                // compared case-insensitively.
                if (BorrowMoneyID.ToUpper() == FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[i]["借入资金单编号"].ToString().ToUpper())
                {
                    // This store index is what buttonModify_Click passes to the input form.
                    RowNumber = i;
                    BargainerName = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[i]["债权人"].ToString();
                    AccountName = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[i]["收款账户"].ToString();
                    found = true;
                    break;
                }
            }

            // On a miss, RowNumber stays -1 and both names stay empty. The callers then skip the
            // existence checks, because those only act on non-empty names.
            if (!found)
            {
                // The message only reports the miss; the callers still go on with the reset
                // outputs.
                MessageBox.Show(this, "准备借款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 处理往来单位被删除、往来属性被变更问题
        /// </summary>
        /// <param name="BargainerName">往来单位</param>
        /// <param name="ErrorMessage">返回操作过程中的错误信息</param>
        /// <returns>操作是否完成</returns>
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            // Stays true unless the user declines a restore or a restore call fails.
            bool YN = true;

            // Empty and placeholder names skip every check, and the method returns true.
            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                //是否已经被删除
                if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
                {
                    //检查往来单位当前状态
                    if (BargainerName.Trim() == "一般往来单位")
                    {
                        // When the name is 一般往来单位, a leading space is added before the state
                        // lookup.
                        BargainerName = " 一般往来单位";
                    }
                    // The returned state text is searched for two markers below. ErrorMessage is
                    // filled on failure.
                    string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    // ErrorMessage is used as the success signal, so callers must pass it in
                    // empty. If Load or the state lookup fails, the message is shown but YN stays
                    // true.
                    if (ErrorMessage == "")
                    {
                        //如果属性为资金往来单位
                        if (State.IndexOf("资金往来单位") >= 0)
                        {
                            // A fund bargainer whose state contains 失效 counts as deleted. Any
                            // other fund bargainer state passes without a prompt.
                            if (State.IndexOf("失效") >= 0)
                            {
                                // The prompt explains that the bargainer will be restored; only
                                // Yes leads to ActiveBargainer.
                                DialogResult TmpDialogResult = MessageBox.Show(this, "这张借款单中的资金往来单位 “" + BargainerName + "” 已被您删除。" + "\n\n若要修改或删除这张借款单，则系统首先会在往来单位管理中自动恢复此资金往来单位及其与您的历史往来信息。" + "\n\n您是否仍要修改或删除这张借款单并同时恢复资金往来单位 “" + BargainerName + "” 吗？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                // Answering No leaves the record as it is and returns false.
                                if (TmpDialogResult == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                    {
                                        // Clearing Loaded makes the next Bargainer.Load fetch the
                                        // restored record instead of the cached list.
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        // The restore error is shown, and the modify or delete
                                        // stops.
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        YN = false;
                                    }
                                }
                                else
                                {
                                    // Declining the restore stops the caller's modify or delete.
                                    YN = false;
                                }
                            }
                        }
                        else   //往来属性不是资金往来单位
                        {
                            // A bargainer that is no longer a fund bargainer needs the user's
                            // consent before its attribute is set back.
                            if (MessageBox.Show(this, "该借款单涉及的资金往来单位 “" + BargainerName + "” 的往来属性已经不是资金往来单位，如果您仍然坚持修改或删除这张借款单，" +
                                    "则系统会自动恢复 “" + BargainerName + "” 的往来属性为资金往来单位。\n您现在是否仍想修改或删除这张借款单，并同时恢复 “" +
                                    BargainerName + "” 为资金往来单位？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Per the prompt above, this call sets the bargainer's attribute
                                // back to fund bargainer before the loan can be changed.
                                if (!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
                                {
                                    // A failed update is shown and stops the caller.
                                    MessageBox.Show(this, ErrorMessage, "更新往来单位失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    YN = false;
                                }
                            }
                            else
                            {
                                // Declining the change stops the caller's modify or delete.
                                YN = false;
                            }
                        }
                    }
                    else
                    {
                        // The lookup error is shown, yet YN stays true, so the caller goes on.
                        MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // A failed list load is shown the same way and also leaves YN true.
                    MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // True also covers the cases where a lookup failed and its error was shown.
            return YN;
        }

        /// <summary>
        /// 处理账户被删除问题
        /// </summary>
        /// <param name="AccountName">资金账户名</param>
        /// <param name="ErrorMessage">返回操作过程中的错误信息</param>
        /// <returns>操作是否完成</returns>
        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            // Stays true unless the user declines the restore or the restore call fails.
            bool YN = true;

            // Uses the same placeholder test as BargainerExist, so an empty name skips every check
            // and returns true.
            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                //是否已经被删除
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    //检查资金账户当前状态
                    string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    // As in BargainerExist, an empty message after the lookup means the state can
                    // be used, so the caller must pass it in empty.
                    if (ErrorMessage == "")
                    {
                        // Any account state other than "有效" is treated as deleted and must be
                        // restored before the loan can be modified or deleted.
                        if (State != "有效")
                        {
                            if (MessageBox.Show(this, "该借款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张借款单。" + "如果您需要修改或删除这张借款单，您需要先恢复 “" + AccountName + "” 的基本信息。" +
                                 "\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Only reached after the user agreed to restore the account.
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    // Clearing Loaded makes the next Account.Load pick up the
                                    // restored account.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    // The restore error is shown, and the modify or delete stops.
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    YN = false;
                                }
                            }
                            else
                            {
                                // Declining the restore stops the caller's modify or delete.
                                YN = false;
                            }
                        }
                    }
                    else
                    {
                        // A lookup error is shown, but YN stays true, so the caller goes on.
                        MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    // A failed account load is shown the same way and also leaves YN true.
                    MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // True also covers the cases where a lookup failed and its error was shown.
            return YN;
        }

        /// <summary>
        /// 提示帮助
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            // Shows a fixed notice with no owner window, so it is not centred on this form.
            MessageBox.Show("帮助文档正在制作中，请随时关注明远网站。");
        }

        /// <summary>
        /// 清除查找条件
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Index 0 is the first item that the fill left in each list. Clearing the text boxes
            // removes both amount bounds.
            comboBoxBargainer.SelectedIndex = 0;
            // The account box is a DropDownList, so index 0 also resets its text to the first
            // item.
            comboBoxAccount.SelectedIndex = 0;
            // Like the other combo boxes, this needs at least one item, which LoadFinderBaseInfo
            // has already put there.
            comboBoxStaff.SelectedIndex = 0;
            // Emptying both boxes removes the amount condition from FillDSByFilter and from the
            // summary text.
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        /// <summary>
        /// 在对列表组件尺寸进行调整以后重新设置所有控件布局
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The same guarded layout pass as the form's resize handler, so the width changes do
            // not trigger the column-width handler again.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// 检查输入的资金往来单位是否存在
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
        {
            // Validation is skipped when focus moves to Clear or Close, so those buttons still
            // work while the text is invalid.
            if (this.ActiveControl != buttonClear && this.ActiveControl != buttonClose)
            {
                // Trimmed text is used for the placeholder test below.
                string ComboText = comboBoxBargainer.Text.Trim();
                // Empty or placeholder text is reset to the first list item instead of being
                // looked up.
                if (ComboText == "" || ComboText == "- 请选择 -" || ComboText == "- 请收入或选择 -")
                {
                    // After this, SelectedIndex is no longer negative, so the lookup below is
                    // skipped.
                    comboBoxBargainer.SelectedIndex = 0;
                }

                // A negative index means the typed text matches no list item. Decode then tries to
                // resolve it as a name or mnemonic fragment, and on success the full name replaces
                // the typed text.
                if (comboBoxBargainer.SelectedIndex < 0)            // 输入了不存在的往来单位
                {
                    // The trimmed text is passed on as a name or a fragment of one.
                    string Input = comboBoxBargainer.Text.Trim();
                    DataRow r = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    // A null result is treated as no match.
                    r = FormMain.Bargainer.Decode(Input);

                    if (r != null)
                    {
                        string FullName = r["往来单位名称"].ToString();
                        // Setting Text to the full name makes the find filter and the summary use
                        // the exact stored name.
                        comboBoxBargainer.Text = FullName;
                    }
                    else
                    {
                        // After the message, the text is selected so the next input replaces it.
                        MessageBox.Show(this, "您输入的资金往来单位或编码无效，请您重新选择或输入。" + "\n\n您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n", "资金往来单位或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        comboBoxBargainer.SelectAll();
                        // Focus is returned to the combo box, so the user cannot leave it until
                        // the text resolves or is cleared.
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }
        #endregion 事件

        #region 自动生成的函数
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
		{
			// Components are released only when disposing is true, so a finalizer call skips them.
			if(disposing && components != null)
			{
				components.Dispose();
			}
			// The base call runs on both paths, so the form's own resources are released either
			// way.
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBorrowMoney));
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshBorrowMoneyList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.借入资金单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.债权人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 140;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(272, 10);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 7;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(96, 10);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(184, 10);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(8, 10);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // label12
            // 
            this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(163, 23);
            this.label12.TabIndex = 54;
            this.label12.Text = "查找条件";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 141;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 13;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshBorrowMoneyList
            // 
            this.buttonRefreshBorrowMoneyList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshBorrowMoneyList.Name = "buttonRefreshBorrowMoneyList";
            this.buttonRefreshBorrowMoneyList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshBorrowMoneyList.TabIndex = 17;
            this.buttonRefreshBorrowMoneyList.Text = "按照此日期范围刷新借款单列表&R";
            this.buttonRefreshBorrowMoneyList.MouseLeave += new System.EventHandler(this.buttonRefreshBorrowMoneyList_MouseLeave);
            this.buttonRefreshBorrowMoneyList.Click += new System.EventHandler(this.buttonRefreshBorrowMoneyList_Click);
            this.buttonRefreshBorrowMoneyList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshBorrowMoneyList_MouseMove);
            this.buttonRefreshBorrowMoneyList.MouseHover += new System.EventHandler(this.buttonRefreshBorrowMoneyList_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.comboBoxBargainer);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label7);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.comboBoxAccount);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(8, 66);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 415);
            this.panelFind.TabIndex = 19;
            this.panelFind.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(8, 291);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 35;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(5, 77);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 150;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 291);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 37;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "资金往来单位";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 49);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 149;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 78);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 23;
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(31, 116);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBargainer.TabIndex = 25;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 51);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 21;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "收入账户";
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 151;
            this.label20.Text = "借款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 252);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 33;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(31, 154);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 178);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 251);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(31, 193);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 216);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "借款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 229);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 230);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 31;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240))))); dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.借入资金单编号,
            this.借款日期,
            this.债权人,
            this.借款金额,
            this.摘要,
            this.收款账户,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(8, 66);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 415);
            this.dataGridViewList.TabIndex = 39;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增ToolStripMenuItem,
            this.修改ToolStripMenuItem,
            this.删除ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(95, 70);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(519, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 142;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 489);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 146;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 489);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 145;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // 借入资金单编号
            // 
            this.借入资金单编号.DataPropertyName = "借入资金单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.借入资金单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.借入资金单编号.HeaderText = "借入资金单编号";
            this.借入资金单编号.Name = "借入资金单编号";
            this.借入资金单编号.ReadOnly = true;
            // 
            // 借款日期
            // 
            this.借款日期.DataPropertyName = "借款日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.借款日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.借款日期.HeaderText = "借入资金日期";
            this.借款日期.Name = "借款日期";
            this.借款日期.ReadOnly = true;
            // 
            // 债权人
            // 
            this.债权人.DataPropertyName = "债权人";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.债权人.DefaultCellStyle = dataGridViewCellStyle5;
            this.债权人.HeaderText = "资金往来单位";
            this.债权人.Name = "债权人";
            this.债权人.ReadOnly = true;
            // 
            // 借款金额
            // 
            this.借款金额.DataPropertyName = "借款金额";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.借款金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.借款金额.HeaderText = "借入资金金额";
            this.借款金额.Name = "借款金额";
            this.借款金额.ReadOnly = true;
            // 
            // 摘要
            // 
            this.摘要.DataPropertyName = "摘要";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.摘要.DefaultCellStyle = dataGridViewCellStyle7;
            this.摘要.HeaderText = "摘要";
            this.摘要.Name = "摘要";
            this.摘要.ReadOnly = true;
            // 
            // 收款账户
            // 
            this.收款账户.DataPropertyName = "收款账户";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.收款账户.DefaultCellStyle = dataGridViewCellStyle8;
            this.收款账户.HeaderText = "资金收入账户";
            this.收款账户.Name = "收款账户";
            this.收款账户.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle9;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // FormBorrowMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshBorrowMoneyList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(554, 200);
            this.Name = "FormBorrowMoney";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "借入资金";
            this.Resize += new System.EventHandler(this.FormBorrowMoney_Resize);
            this.Activated += new System.EventHandler(this.FormBorrowMoney_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBorrowMoney_KeyDown);
            this.Load += new System.EventHandler(this.FormBorrowMoney_Load);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion

		#endregion
    }
}
