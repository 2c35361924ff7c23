/*
 * Shows the member point deductions for a date range in a read-only grid, with add, edit and
 * delete, a side search panel, and a summary line with the total. Each refresh or search reloads
 * the shared list in FormMain.MemberIntegralDeduct. The grid is bound to DS, which holds either a
 * full copy of that list or rows filtered from it with DataTable.Select. AddDS, UpdateDS and
 * DeleteDS change DS in place, and each calls ShowSummary. Load sets the default dates and the
 * permission state first, and the first data load waits for the first Activated event.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.Member
{
    /// <summary>
    /// Lists member point deductions for a date range, with add, edit, delete, a side search panel
    /// and a running total. DS is the grid's local copy of the shared list held in FormMain.
    /// </summary>
    public class FormDeductIntegral : System.Windows.Forms.Form
    {
        private int WindowWidth;  //程序运行时窗体的宽度
        private int WindowHeight;  //程序运行时窗体的高度

        /// <summary>
        /// Set to false on the first pass through FormDeductIntegral_Activated and never set back
        /// to true, so later activations of the form do nothing there.
        /// </summary>
        private bool FirstActive = true;   //第一次被激活，主要目的是为了在代码中能够实现WindowState=Maximized
        /// <summary>
        /// The grid's data source. RefreshDeductIntegralList replaces this reference with a new
        /// copy and rebinds the grid. FillDSByFilter, AddDS, UpdateDS and DeleteDS edit Tables[0]
        /// in place and rely on the grid still being bound to that table.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Written only by a left click on a column header and read only by SetListFoucs after the
        /// sort. While it is still empty, only a row whose key is the empty string could match.
        /// </summary>
        private string CurrentKeyValue = "";   //保存当前光标选中的那一行的KeyValue
        private DataSet DSAll = new DataSet();  //保存所有的数据的数据集
        /// <summary>
        /// Holds the grid's Left as it was before the search panel opened. The close branch of
        /// buttonOpenFind_Click puts the grid back at this value, so the value only has meaning
        /// after an open.
        /// </summary>
        private int DX;  //工作区的DataGridView的左边位置
        /// <summary>
        /// Set once the open branch of buttonOpenFind_Click has run LoadFinderBaseInfo, so the
        /// staff list is loaded on the first open only and later opens reuse the filled combo box.
        /// </summary>
        private bool FinderBaseInfoLoaded;  //是否已经装载了与查找条件有关的信息
        /// <summary>
        /// True while this form itself is calling ResizeDataGridView, from buttonOpenFind_Click,
        /// dataGridViewList_Resize or the column width handler. Only a width change made while it
        /// is false starts a new resize.
        /// </summary>
        private bool Layoutting;  //是否正在调整布局
        private DateTime DataDateFrom = DateTime.Now;  //刷新扣除积分单列表时的开始日期
        private DateTime DataDateTo = DateTime.Now;  //刷新扣除积分单列表时的结束日期
        /// <summary>
        /// Last pointer position in form coordinates, written by whichever button's MouseMove ran
        /// most recently. The MouseHover handlers place labelKeyTip relative to it.
        /// </summary>
        private int MouseX;  //鼠标的横坐标
        private int MouseY;  //鼠标的纵坐标

        #region 自动产生的代码

        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Label labelWhereTip;
        private System.Windows.Forms.Label labelTotalMoney;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// Context menu items at positions 0, 1 and 2. Their Enabled state is cleared in Load when
		/// the user has no modify permission, and items 1 and 2 are shown or hidden on each right
		/// click in dataGridViewList_MouseDown.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
		private System.Windows.Forms.Label label8;
    	private System.Windows.Forms.Label label10;
    	private System.Windows.Forms.ComboBox comboBoxStaff;
    	/// <summary>
    	/// One hint label shared by every button. Each hover moves it and replaces its text, so
    	/// only one shortcut hint can show at a time.
    	/// </summary>
    	private System.Windows.Forms.Label labelKeyTip;
    	/// <summary>
    	/// Grid column bound to the deduction ID. It is added first, so it is column 0, and every
    	/// lookup written as dataGridViewList[0, row] depends on that position.
    	/// </summary>
    	private System.Windows.Forms.DataGridViewTextBoxColumn 扣除积分单编号;
    	private System.Windows.Forms.Label label9;
    	private System.Windows.Forms.Label label6;
    	private System.Windows.Forms.Label label12;
    	private System.Windows.Forms.Button buttonModify;
    	private System.Windows.Forms.Button buttonNew;
    	private System.Windows.Forms.DataGridViewTextBoxColumn 扣除日期;
    	private System.Windows.Forms.TextBox textBoxMoneyTo;
    	private System.Windows.Forms.Button buttonDelete;
    	private System.Windows.Forms.Label label11;
    	private System.Windows.Forms.TextBox textBoxMoneyFrom;
    	private System.Windows.Forms.Label label2;
    	private System.Windows.Forms.DateTimePicker dateTimePickerTo;
    	private System.Windows.Forms.Label label1;
    	private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
    	private System.Windows.Forms.Button buttonClose;
    	private System.Windows.Forms.Button buttonRefreshDeductIntegralList;
    	private System.Windows.Forms.Button buttonHelp;
    	private System.Windows.Forms.DataGridViewTextBoxColumn 会员编号;
    	/// <summary>
    	/// Hidden in the designer and placed at the same location as the grid. Opening the search
    	/// moves the grid right by the panel's width instead of covering it.
    	/// </summary>
    	private System.Windows.Forms.Panel panelFind;
    	private System.Windows.Forms.TextBox textBoxMemberID;
    	private System.Windows.Forms.Button buttonManagementMember;
        /// <summary>
        /// Also read by name in ShowSummary, where the value in each row must parse as a decimal
        /// for the total.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 扣除积分;
    	private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
    	private System.Windows.Forms.DataGridViewTextBoxColumn 说明;

        #endregion Windows 窗体设计器生成的代码

        /// <summary>
        /// The designer size is captured before the form is maximized on first activation.
        /// </summary>
        public FormDeductIntegral()
        {
            // Must run before Width and Height are read, because the designer code sets the form's
            // size.
            InitializeComponent();

            //程序运行时窗体的宽度和高度
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        private void FormDeductIntegral_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            //必须要将KeyPreview设置为True，否则当窗口中的各个控件响应回车键后，就不会触发窗体的KeyDown事件
            KeyPreview = true;
            Refresh();

            //查询时的开始日期设置为当月的第一天，结束日期设置为当月的最后一天
            int CurrentYear = DateTime.Now.Year;
            int CurrentMonth = DateTime.Now.Month;
            // The first of the current month is built as text in year/month/day form and parsed
            // back.
            string S1 = CurrentYear.ToString("0000") + "/" + CurrentMonth.ToString("00") + "/01";
            DateTime BeginDate = DateTime.Parse(S1);
            dateTimePickerFrom.Value = BeginDate;

            //获得下个月的第一天
            int NextMonth = CurrentMonth + 1;
            // Month 12 wraps to month 1 and the year goes up by one, so in December the next
            // month's first day falls in the following year.
            if (NextMonth > 12)
            {
                NextMonth = 1;
                CurrentYear = CurrentYear + 1;
            }
            string S2 = CurrentYear.ToString("0000") + "/" + NextMonth.ToString("00") + "/01";
            // Taking the first day of the next month and stepping back one day gives the last day
            // of the current month, whatever its length, including a leap February.
            DateTime DateTime1 = DateTime.Parse(S2);
            Calendar MyCalendar1 = CultureInfo.InvariantCulture.Calendar;
            //获得当前月的最后一天
            DateTime EndDate = MyCalendar1.AddDays(DateTime1, -1);
            dateTimePickerTo.Value = EndDate;

            // Without modify permission, the edit and delete paths are closed from the start, for
            // the buttons and for the context menu alike.
            if (!FormMain.currentStaffModifyPermission)  //如果当前员工没有修改的权限
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
            }
        }

        private void FormDeductIntegral_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the form regains focus, so the flag limits maximizing and
            // the first data load to one time. Loading here rather than in Load lets the form
            // appear before the wait message.
            if (FirstActive)
            {
                WindowState = FormWindowState.Maximized;  //窗口最大化
                Refresh();

                // Cleared before the load starts, so an Activated event raised while the wait
                // message is showing finds the flag false and does not start a second load.
                FirstActive = false;

                // Buttons stay disabled while loading so no action can start against a half-filled
                // list.
                EnableButtons(false);
                // The load runs on the UI thread and returns only when it is done, so the wait
                // message is the only feedback the user sees meanwhile.
                ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                ClassWaitMessage1.Show();
                RefreshDeductIntegralList();
                ClassWaitMessage1.Hide();
                EnableButtons(true);

                // Both labels are hidden in the designer until the first load has filled them.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;

                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Reloads the shared list for the main date pickers and binds the grid to a new copy of
        /// it. If the load fails, DS and the grid keep what they showed before, and only the error
        /// message is shown.
        /// </summary>
        private void RefreshDeductIntegralList()  //显示会员扣除积分单列表
        {
            //获得查询的日期范围
            Calendar MyCalendar = CultureInfo.InvariantCulture.Calendar;
            DateTime DateTimeFrom = dateTimePickerFrom.Value.Date;
            // The upper bound passed to Load is midnight after the chosen end day. .Date drops the
            // pickers' time of day on both ends, so the time the user happened to open the form
            // does not shift the range.
            DateTime DateTimeTo = MyCalendar.AddDays(dateTimePickerTo.Value.Date, 1);

            //装载符合日期范围的所有的会员扣除积分单
            string ErrorMessage = "";
            // Load is called with a new date range each time, and this flag makes it reload
            // instead of reusing what an earlier call left.
            FormMain.MemberIntegralDeduct.Loaded = false;  //强制刷新会员扣除积分单
            if (FormMain.MemberIntegralDeduct.Load(DateTimeFrom, DateTimeTo, ref ErrorMessage))
            {
                // Empties the table the grid is still bound to. The next line then swaps in the
                // new copy.
                DS.Clear();

                //数据源
                DS = FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Copy();
                // Only the six designer columns bound by DataPropertyName are shown. A column in
                // the table that no designer column binds to, such as 用户编号, stays hidden.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                // DataMember has to name the table, because DataSource is the whole DataSet.
                dataGridViewList.DataMember = DS.Tables[0].TableName;

                ShowSummary();  //显示汇总信息
            }
            else
            {
                // The error code is appended after any text that Load has already written to
                // ErrorMessage.
                ErrorMessage = ErrorMessage + "错误代码：0704201536。装载会员扣除积分单列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载会员扣除积分单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Turns the top button row and the main date pickers on or off together. The search
        /// panel's own controls are left unchanged.
        /// </summary>
        private void EnableButtons(bool State)  //启用或禁用工作区的按钮
        {
            buttonNew.Enabled = State;

            if (!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                // Re-enabling never overrides the permission check. Without modify permission,
                // Modify and Delete stay disabled even after a load.
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }

            buttonOpenFind.Enabled = State;
            buttonRefreshDeductIntegralList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;

            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// Passes this form as the first constructor argument, so the input form is given a
        /// reference to this list form.
        /// </summary>
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            //显示新增会员扣除积分单模式的窗口
            FormInputDeductIntegral FormInputDeductIntegral1 = new FormInputDeductIntegral(this, "", -1);
            // An empty ID and row -1 open the input form in new-record mode.
            FormInputDeductIntegral1.ShowDialog(this);
            // Focus goes back to the grid once the modal dialog has closed, so the grid's keyboard
            // shortcuts work again at once.
            dataGridViewList.Focus();
        }

        /// <summary>
        /// Double-click on a row, Enter in the grid, and the 修改 context menu item all lead to this
        /// handler.
        /// </summary>
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            //如果当前没有选中任何记录，则不能修改
            if (dataGridViewList.CurrentRow != null)
            {
                //获得当前记录的扣除积分单编号
                string DeductIntegralID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                // The ID read from column 0 is trimmed, so padding stored with it does not reach
                // GetRowNumber or the input form.
                DeductIntegralID = DeductIntegralID.Trim();

                //获得该记录的行号
                int RowNumber = -1;
                // RowNumber indexes the shared MemberIntegralDeductListDS table, not the grid. It
                // stays -1 and a message is shown if the ID is not found there.
                GetRowNumber(DeductIntegralID, ref RowNumber);

                //显示修改会员扣除积分单模式的窗口
                FormInputDeductIntegral FormInputDeductIntegral1 = new FormInputDeductIntegral(this, DeductIntegralID, RowNumber);
                FormInputDeductIntegral1.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的会员扣除积分单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// Because SelectionMode is FullRowSelect, setting CurrentCell also highlights the whole
        /// matching row.
        /// </summary>
        public void SelectRow(string DeductIntegralID)  //定位到指定的行
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Case-insensitive match, and the first match wins. If the ID is absent, the
                // current cell is left unchanged.
                if (DeductIntegralID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// The Delete key in the grid and the 删除 context menu item also lead here. Nothing is
        /// removed until the user answers Yes in the confirmation box.
        /// </summary>
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            //如果当前没有选中任何记录，则不能删除
            if (dataGridViewList.CurrentRow != null)
            {
                //获得当前记录的扣除积分单编号
                string DeductIntegralID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                DeductIntegralID = DeductIntegralID.Trim();

                if (MessageBox.Show(this, "是否删除扣除积分单编号为 “" + DeductIntegralID + "” 的会员扣除积分单？\n删除会员扣除积分单时，系统会自动退回和该会员扣除积分单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string ErrorMessage = "";

                    //获得该记录的行号
                    int RowNumber = -1;
                    GetRowNumber(DeductIntegralID, ref RowNumber);

                    // DS is changed only after the delete in the shared list succeeds. On failure
                    // the grid is left as it was, and the message written by Delete is shown.
                    if (DeleteDeductIntegral(DeductIntegralID, ref ErrorMessage))  //成功地删除会员扣除积分单
                    {
                        //重新定位光标
                        dataGridViewList.Focus();
                        //如果存在要定位的行，则定位到该行
                        int CurrentRowNumber = dataGridViewList.CurrentCellAddress.Y;  //当前行的行号
                        // After DeleteDS removes the row, the grid moves its current cell to a
                        // neighbour, and that row is highlighted again. Y is -1 when the list has
                        // become empty, so nothing is selected then.
                        if (CurrentRowNumber >= 0)
                        {
                            dataGridViewList.Rows[CurrentRowNumber].Selected = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "删除会员扣除积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        dataGridViewList.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的会员扣除积分单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();
        }

        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Deletes from the shared list first and only then from DS, so a record that Delete
        /// refused stays in the grid. FormMain.SystemParameter.MemberAutoGrade is passed to Delete
        /// unchanged.
        /// </summary>
        public bool DeleteDeductIntegral(string DeductIntegralID, ref string ErrorMessage)  //删除会员扣除积分单
        {
            bool FunctionReturnValue = false;

            //删除会员扣除积分单列表中的记录，同时需要同步删除该会员扣除积分单的所有明细
            if (FormMain.MemberIntegralDeduct.Delete(DeductIntegralID, FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage))
            {
                DeleteDS(DeductIntegralID);
                FunctionReturnValue = true;
            }

            return FunctionReturnValue;
        }

        /// <summary>
        /// Copies the record with the given ID from the shared list into DS at its sorted position
        /// and then recomputes the total. If the ID is not in the shared list, nothing changes.
        /// </summary>
        public void AddDS(string DeductIntegralID)  //往数据集中添加要新建的那一行
        {
            DataRow[] FoundRows;

            // Single quotes are doubled so an ID containing one still forms a valid
            // DataTable.Select string literal.
            string Expression = "扣除积分单编号='" + DeductIntegralID.Replace("'", "''") + "'";
            FoundRows = FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Select(Expression);

            if (FoundRows.Length > 0)  //有符合的记录
            {
                // NewRow only builds a row with DS's schema. The row joins the table when InsertAt
                // or Add runs below.
                DataRow NewRow = DS.Tables[0].NewRow();
                NewRow["用户编号"] = FoundRows[0]["用户编号"];
                NewRow["扣除积分单编号"] = FoundRows[0]["扣除积分单编号"];
                NewRow["扣除日期"] = FoundRows[0]["扣除日期"];
                NewRow["会员编号"] = FoundRows[0]["会员编号"];
                NewRow["扣除积分"] = FoundRows[0]["扣除积分"];
                NewRow["经手人"] = FoundRows[0]["经手人"];
                NewRow["说明"] = FoundRows[0]["说明"];

                //将行插入到数据集的正确位置，DS.Tables[0]中的内容要和dataGridViewList中的内容保持一致
                //先要在DS.Tables[0]中找到正确的插入点
                int CurrentRow = -1;
                // Looks for the first row whose ID sorts after the new one, using string
                // CompareTo. With IDs A1, A3, A5 and the new ID A4, the loop stops at i = 2 and
                // the row goes before A5. With the new ID A9, CurrentRow stays -1 and the row is
                // appended. The order is kept only if DS is already sorted by ID.
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string DataValue = DS.Tables[0].Rows[i]["扣除积分单编号"].ToString();
                    if (DataValue.CompareTo(DeductIntegralID) > 0)
                    {
                        CurrentRow = i;
                        break;
                    }
                }

                if (CurrentRow >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(NewRow, CurrentRow);
                }
                else
                {
                    DS.Tables[0].Rows.Add(NewRow);
                }

                ShowSummary();  //显示汇总信息
            }
        }

        /// <summary>
        /// Overwrites the six shown columns of the row whose ID matches OldDeductIntegralID, then
        /// recomputes the total. The Bargainer parameter goes into 会员编号, Money into 扣除积分 and Staff
        /// into 经手人. If no row matches, nothing changes and the summary is not refreshed.
        /// </summary>
        public void UpdateDS(string OldDeductIntegralID, string DeductIntegralID, DateTime DeductIntegralDate, string Bargainer,
            decimal Money, string Staff, string Memo)  //更新数据集中对应的某一行的内容
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Matches on trimmed, case-insensitive ID, and only the first matching row is
                // changed. The old ID is passed separately so the ID itself can be edited.
                if (DS.Tables[0].Rows[i]["扣除积分单编号"].ToString().Trim().ToUpper() == OldDeductIntegralID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["扣除积分单编号"] = DeductIntegralID;
                    DS.Tables[0].Rows[i]["扣除日期"] = DeductIntegralDate;
                    DS.Tables[0].Rows[i]["会员编号"] = Bargainer;
                    DS.Tables[0].Rows[i]["扣除积分"] = Money;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["说明"] = Memo;

                    ShowSummary();  //显示汇总信息
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the row from DS only. Changing the shared list is up to the caller, as
        /// DeleteDeductIntegral does before it calls this method.
        /// </summary>
        public void DeleteDS(string DeductIntegralID)  //删除数据集中对应的内容
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Same trimmed, case-insensitive match as UpdateDS. Only the first matching row is
                // removed.
                if (DS.Tables[0].Rows[i]["扣除积分单编号"].ToString().Trim().ToUpper() == DeductIntegralID.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the collection at once, so the bound grid
                    // drops it right away. The break ends the loop, so the shifted indexes are
                    // never read.
                    DS.Tables[0].Rows.RemoveAt(i);

                    ShowSummary();  //显示汇总信息
                    break;
                }
            }
        }

		private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// RowIndex is -1 for a double-click on the column header, which must not open an edit.
			if (e.RowIndex >= 0 && buttonModify.Enabled == true)  //如果在当前行双击（有可能在当前表头上双击），并且修改按钮可用
			{
				// Checking buttonModify.Enabled first applies the same permission and busy state
				// that govern the button itself.
				buttonModify_Click(sender, e);
			}
		}

        private void FormDeductIntegral_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            //如果return键没有被相应，则模拟TAB键的按键效果
            if (e.KeyCode == Keys.Return)
            {
                // With KeyPreview on, Alt+Enter runs the search from any control on the form. A
                // plain Enter moves focus as Tab would.
                if (e.Alt)  //如果是ALT+回车
                {
                    buttonFind_Click(sender, e);
                    e.Handled = true;  //因为要模拟TAB键的按键效果，所以必须禁止在此处继续处理return键的相应
                }
                else
                {
                    // Sends a Tab keystroke to the focused control, so a plain Enter moves on
                    // through the controls in TabIndex order.
                    SendKeys.Send("{TAB}");
                }
            }
        }
        
        /// <summary>
        /// Repeats the sequence used for the first load in FormDeductIntegral_Activated, with the
        /// buttons disabled while the main date range reloads.
        /// </summary>
        private void buttonRefreshDeductIntegralList_Click(object sender, System.EventArgs e)
        {
            EnableButtons(false);
            ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessage1.Show();
            RefreshDeductIntegralList();
            ClassWaitMessage1.Hide();
            EnableButtons(true);
        }

		/// <summary>
		/// Each context menu item calls the matching button handler, so the menu goes through the
		/// same row check and confirmation as the buttons.
		/// </summary>
		private void 新增ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonNew_Click(sender, e);
		}

		private void 修改ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonModify_Click(sender, e);
		}

		private void 删除ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonDelete_Click(sender, e);
		}

        /// <summary>
        /// Each MouseHover handler puts the shared hint label near the position saved by that
        /// button's MouseMove and shows the Alt shortcut, which matches the &amp; letter in the
        /// button caption. The MouseLeave handler hides the label again.
        /// </summary>
        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            // Example: a saved pointer position of (40, 12) puts the label's top-left corner at
            // (60, 32).
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // MouseX is turned into form coordinates by adding the button's Left. MouseY uses e.Y
            // alone because these buttons sit on the top row of the form.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFind_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Example: with e.X = 10 and the designer Left of 687, MouseX is 633 and the hover
            // handler sets the label's Left to 653. The label is 69 pixels wide, so it ends at 722
            // in a client area 780 pixels wide.
            MouseX = e.X + buttonClose.Left - 64;  //buttonClose位于窗体右侧，提示向左偏移显示
            MouseY = e.Y;
        }

        private void buttonRefreshDeductIntegralList_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshDeductIntegralList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshDeductIntegralList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshDeductIntegralList.Left;
            MouseY = e.Y + 32;  //buttonRefreshDeductIntegralList是第二行的第一个按钮
        }

        private void buttonClear_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            // The search panel buttons drop the label 10 pixels below the pointer instead of 20.
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Adds the offsets of both the button and the panel. With the designer values, e.X =
            // 5, a button Left of 8 and a panel Left of 6 give MouseX = 19. With e.Y = 5, a button
            // Top of 238 and a panel Top of 64 give MouseY = 307.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;  //buttonClear在panelFind中
        }

        private void buttonFind_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;  //buttonFind在panelFind中
        }

        /// <summary>
        /// Insert calls buttonNew_Click directly. Delete and Enter first check whether the matching
        /// button is enabled, so they follow the same permission and busy state as the buttons.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)  //Insert新增
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)  //Delete删除
            {
                if (buttonDelete.Enabled == true)  //如果删除按钮可用
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)  //Return修改
            {
                // Marks Enter as handled before opening the edit.
                e.Handled = true;
                if (buttonModify.Enabled == true)  //如果修改按钮可用
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

		private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)  //点击的右键
			{
				//如果右击的行已经选中了，则不改变当前选中的行；如果右击的行不是当前选中的行，则改变当前选中的行为右击的行
				DataGridView.HitTestInfo MyHitTestInfo = dataGridViewList.HitTest(e.X, e.Y);
				//如果点击的是行
				if (MyHitTestInfo.RowIndex >= 0)
				{
					// Items are addressed by position: 0 新增, 1 修改, 2 删除, as added in
					// InitializeComponent. Reordering the menu items changes which ones are hidden
					// here.
					contextMenuStrip.Items[1].Visible = true;  //修改
					contextMenuStrip.Items[2].Visible = true;  //删除
					// Right-clicking the row that is already selected keeps the selection; any
					// other row becomes current first, so the menu acts on the clicked row.
					if (dataGridViewList.Rows[MyHitTestInfo.RowIndex].Selected == false)
					{
						dataGridViewList.CurrentCell = dataGridViewList[0, MyHitTestInfo.RowIndex];
					}
				}
				//如果没有点击到行
				else
				{
					// A right click on the header or on empty grid space leaves only 新增 visible.
					// The next right click on a row shows 修改 and 删除 again.
					contextMenuStrip.Items[1].Visible = false;  //修改
					contextMenuStrip.Items[2].Visible = false;  //删除
				}
			}
            else if (e.Button == MouseButtons.Left)  //按鼠标左键
            {
                //如果点击的是表头，则保存当前光标选中的那一行
                DataGridView.HitTestInfo MyHitTestInfo = dataGridViewList.HitTest(e.X, e.Y);
                if (MyHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    // Saves the key of the current row before a header click sorts the grid, so
                    // dataGridViewList_Sorted can put the cursor back on the same record.
                    if (dataGridViewList.CurrentRow != null)
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
		}

        /// <summary>
        /// Puts the cursor back on the row saved in CurrentKeyValue once the grid has sorted.
        /// Unlike the lookups in UpdateDS and DeleteDS, the values are compared without trimming.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Exact, case-sensitive match against the key saved at the header click. If no row
                // matches, the current cell stays where sorting left it.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            //重新聚焦光标
            SetListFoucs();
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView itself changes column widths, which raises ColumnWidthChanged
            // again. The flag stops that from recursing.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void buttonOpenFind_Click(object sender, System.EventArgs e)
        {
            // The button caption doubles as the open/closed state of the search panel. ShowSummary
            // reads the same literal, so a caption change must be made in all three places.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                //装载与查找会员扣除积分单有关的基本信息
                if (!FinderBaseInfoLoaded)
                {
                    //显示等待信息
                    ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    ClassWaitMessage1.Show();

                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;

                    //关闭等待信息
                    ClassWaitMessage1.Hide();
                }

                buttonOpenFind.Text = "关闭查找&F";

                //显示打开查找
                panelFind.Show();

                //调整布局
                DX = dataGridViewList.Left;
                // With the designer sizes (grid Left 6 and width 768, panel Left 6 and width 165),
                // the grid moves to Left 171 and narrows to 603. Closing the panel adds the 165
                // back and restores Left from DX.
                dataGridViewList.Left = (int)panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;
                // The panel takes the grid's Top and Height, so the two fill the same band of the
                // form.
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                //查找条件中的日期的初始化
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;

                //为防止在打开查找的情况下，在外面“刷新列表”，设计时禁止用户在打开查找的情况下“刷新列表”
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshDeductIntegralList.Enabled = false;

                //查找条件中的内容的初始化
                buttonClear_Click(sender, e);

                dateTimePickerFindFrom.Focus();
            }
            else
            {
                // The close branch only restores the layout and the main controls. DS keeps the
                // rows of the last search until the list is refreshed.
                buttonOpenFind.Text = "打开查找&F";

                //关闭打开查找
                panelFind.Hide();

                //调整布局
                dataGridViewList.Left = DX;
                dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                //在关闭查找的情况下，使“日期范围”和“刷新列表”恢复可用
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshDeductIntegralList.Enabled = true;
            }
        }

        /// <summary>
        /// Setting SelectedIndex to 0 requires LoadStaffList to have left at least one item in the
        /// combo box.
        /// </summary>
        private void LoadFinderBaseInfo()  //装载与查找会员扣除积分单有关的基本信息
        {
			//经手人下拉框控件中的内容
			LoadStaffList();
			comboBoxStaff.SelectedIndex = 0;

            textBoxMemberID.Text = "";
        }

        private void LoadStaffList()  //装载经手人列表
        {
            string ErrorMessage = "";

            // Reloads staff from FormMain.Staff on every call. FillComboBox receives the combo box
            // by ref, and 1 is the value passed to filter the list.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);  //1表示正常工作的员工
            }
            else
            {
                // The error code is appended after any text that Load has already written.
                ErrorMessage = ErrorMessage + "错误代码：0704232057。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // An empty box is allowed. Only non-empty text that fails IsValidNumber is
                // rejected, and the text is then selected for re-entry.
                if (textBoxMoneyFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))  //扣除积分超出了范围
                {
                    MessageBox.Show(this, "扣除积分必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxMoneyFrom.SelectAll();
                    textBoxMoneyFrom.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// The same check as in textBoxMoneyFrom_KeyDown, applied to the upper bound.
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))  //扣除积分超出了范围
                {
                    MessageBox.Show(this, "扣除积分必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    textBoxMoneyTo.SelectAll();
                    textBoxMoneyTo.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Validates the conditions, reloads the shared list for the search dates, and then filters
        /// it into DS. The Find button and Alt+Enter anywhere on the form both lead here, even
        /// while the panel is closed.
        /// </summary>
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";

            //获得查询的日期范围
            Calendar MyCalendar = CultureInfo.InvariantCulture.Calendar;
            DateTime DateTimeFrom = dateTimePickerFindFrom.Value.Date;
            // The same whole-day range as in RefreshDeductIntegralList, but taken from the search
            // panel's pickers.
            DateTime DateTimeTo = MyCalendar.AddDays(dateTimePickerFindTo.Value.Date, 1);

            // Nothing is loaded unless the conditions pass validation, and the error text then
            // lists every failing item at once.
            if (WhereDataValid(ref ErrorMessage))
            {
                //装载符合日期范围的所有的会员扣除积分单
                FormMain.MemberIntegralDeduct.Loaded = false;  //强制刷新会员扣除积分单
                if (FormMain.MemberIntegralDeduct.Load(DateTimeFrom, DateTimeTo, ref ErrorMessage))
                {
                    //填充数据源
                    FillDSByFilter();

                    // If Find runs through Alt+Enter while the panel is closed, buttonOpenFind
                    // still shows the open caption, so this summary describes the main date
                    // pickers.
                    ShowSummary();  //显示汇总信息

                    // A successful search with no matches still shows a message, so an empty grid
                    // is not taken for a failed load.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0608100900。查找会员扣除积分单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "查找会员扣除积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FillDSByFilter()  //根据过滤条件设置数据集
        {
            DataRow[] FoundRows;

            //Select函数的方法要比在For循环中通过判断记录的值是否符合条件要快的多
            string Expression = "";

            //经手人
            string Bargainer = comboBoxStaff.Text.Trim();
            // The two placeholder captions mean no handler was chosen, so they add no condition.
            if (Bargainer != "- 请选择 -" && Bargainer != "- 请输入或选择 -" && Bargainer != "")
            {
                Expression = Expression + "经手人='" + Bargainer.Replace("'", "''") + "' AND ";
            }

            //会员编号
            string CustomerID = textBoxMemberID.Text.Trim();
            if (CustomerID != "")
            {
                Expression = Expression + "会员编号='" + CustomerID.Replace("'", "''") + "' AND ";
            }

            //积分扣除金额范围
            string StringMoneyFrom = textBoxMoneyFrom.Text.Trim();
            string StringMoneyTo = textBoxMoneyTo.Text.Trim();
            // A single filled bound filters by equality, not as an open range. Both bounds give an
            // inclusive range. From 10 alone yields "扣除积分=10"; From 10 and To 50 yield "扣除积分>=10
            // AND 扣除积分<=50". A value that fails IsValidNumber adds no condition here, since
            // WhereDataValid has already rejected it before this runs.
            if (StringMoneyFrom != "" && StringMoneyTo == "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(StringMoneyFrom))  //为了安全起见，先调用函数ISValidNumber判断StringMoneyFrom是否为有效的数字，然后判断范围
                {
                    Expression = Expression + "扣除积分=" + Decimal.Parse(StringMoneyFrom).ToString() + " AND ";
                }
            }
            else
            {
                if (StringMoneyFrom == "" && StringMoneyTo != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(StringMoneyTo))  //为了安全起见，先调用函数ISValidNumber判断StringMoneyTo是否为有效的数字，然后判断范围
                    {
                        Expression = Expression + "扣除积分=" + Decimal.Parse(StringMoneyTo).ToString() + " AND ";
                    }
                }
                else
                {
                    if (StringMoneyFrom != "" && StringMoneyTo != "")
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(StringMoneyFrom) && ClassLibraryCommon.ClassData.IsValidNumber(StringMoneyTo))  //为了安全起见，先调用函数ISValidNumber判断StringMoneyFrom和StringMoneyTo是否为有效的数字，然后判断范围
                        {
                            Expression = Expression + "扣除积分>=" + Decimal.Parse(StringMoneyFrom).ToString()
                                + " AND 扣除积分<=" + Decimal.Parse(StringMoneyTo).ToString() + " AND ";
                        }
                    }
                }
            }

            if (Expression.Length > 0)
            {
                // Strips the trailing " AND " (5 characters) left by each condition. For example,
                // "会员编号='M1' AND " becomes "会员编号='M1'". If no condition was given, Expression
                // stays empty and Select returns every row of the loaded list.
                Expression = Expression.Substring(0, Expression.Length - 5);  //截取最后的一个“ AND ”
            }

            FoundRows = FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Select(Expression);

            // Clear keeps the table's columns, so the grid stays bound to the same table while
            // rows are copied in.
            DS.Clear();
            // Only the six shown columns are copied into each new row. Any other column in DS
            // keeps its default value.
            for (int i = 0; i < FoundRows.Length; i++)
            {
                DataRow NewRow = DS.Tables[0].NewRow();

                NewRow["扣除积分单编号"] = FoundRows[i]["扣除积分单编号"];
                NewRow["扣除日期"] = FoundRows[i]["扣除日期"];
                NewRow["会员编号"] = FoundRows[i]["会员编号"];
                NewRow["扣除积分"] = FoundRows[i]["扣除积分"];
                NewRow["经手人"] = FoundRows[i]["经手人"];
                NewRow["说明"] = FoundRows[i]["说明"];

                //添加行
                DS.Tables[0].Rows.Add(NewRow);
            }
        }

        /// <summary>
        /// The ID is compared without trimming, so callers pass an ID that has already been
        /// trimmed, as the modify and delete handlers do.
        /// </summary>
        private void GetRowNumber(string DeductIntegralID, ref int RowNumber)  //获得记录的行号
        {
            bool BaseInfoDataIsOK = false;
            RowNumber = -1;
            // Searches the shared list, case-insensitively, and reports to the user when the ID is
            // missing.
            for (int i = 0; i < FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Rows.Count; i++)
            {
                if (DeductIntegralID.ToUpper() == FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Rows[i]["扣除积分单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    BaseInfoDataIsOK = true;
                    break;
                }
            }

            if (!BaseInfoDataIsOK)
            {
                MessageBox.Show(this, "准备会员扣除积分单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注星河软件网站。");
        }

        /// <summary>
        /// Resets the member, handler and amount conditions but leaves the search dates as they
        /// are. Opening the panel also runs this handler.
        /// </summary>
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            textBoxMemberID.Text = "";
            comboBoxStaff.SelectedIndex = 0;
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        private bool WhereDataValid(ref string ErrorMessage)  //检验查找条件中的数据是否有效
        {
            // Each check adds its message to ErrorMessage. Any text at the end marks the
            // conditions as invalid.
            bool FunctionReturnValue = true;  //假设指定的条件初始是有效的
            ErrorMessage = "";

            //会员编码
            ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemberID.Text.Trim(), 100, "会员编号", ref ErrorMessage);

            //经手人
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            //积分扣除金额范围
            if (textBoxMoneyFrom.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))  //扣除积分范围的最小范围必须为有效的数字
            {
                ErrorMessage = ErrorMessage + "扣除积分范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (textBoxMoneyTo.Text.Trim() != "" && !ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))  //扣除积分范围的最大范围必须为有效的数字
            {
                ErrorMessage = ErrorMessage + "扣除积分范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            if (ErrorMessage != "")
            {
                // Example: if only the lower amount is invalid, the message is this header line
                // followed by that single item line.
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                FunctionReturnValue = false;
            }

            return FunctionReturnValue;
        }

        /// <summary>
        /// Builds the range text from whichever set of conditions is active, then adds up 扣除积分 over
        /// the grid rows. Every path that changes DS calls this method afterwards.
        /// </summary>
        private void ShowSummary()  //显示汇总信息
        {
            decimal TotalMoney;  //合计金额

            //汇总范围
            if (buttonOpenFind.Text == "打开查找&F")
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString() + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString() + "到" + dateTimePickerFindTo.Value.ToLongDateString();

                //会员编号
                if (textBoxMemberID.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，会员编号为" + textBoxMemberID.Text.Trim();
                }

                //经手人
                if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -" && comboBoxStaff.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，经手人为" + comboBoxStaff.Text.Trim();
                }

                //会员积分扣除金额范围
                if (textBoxMoneyFrom.Text.Trim() != "" && textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，扣除积分范围从" + textBoxMoneyFrom.Text.Trim() + "到" + textBoxMoneyTo.Text.Trim();
                }
                else
                {
                    if (textBoxMoneyFrom.Text.Trim() != "")
                    {
                        labelWhereTip.Text = labelWhereTip.Text + "，扣除积分为" + textBoxMoneyFrom.Text.Trim();
                    }
                    else
                    {
                        if (textBoxMoneyTo.Text.Trim() != "")
                        {
                            labelWhereTip.Text = labelWhereTip.Text + "，扣除积分为" + textBoxMoneyTo.Text.Trim();
                        }
                    }
                }
            }

            //合计金额
            TotalMoney = 0;
            // The total covers only rows currently in the grid, so it follows the active filter.
            // 12.5 and 7.25 show as "合计：19.75"; an empty grid shows "合计：0.00".
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                decimal Money;
                // The sum is kept as a decimal, so fractional points add up without binary
                // rounding.
                Money = Decimal.Parse(dataGridViewList["扣除积分", i].Value.ToString());
                TotalMoney = TotalMoney + Money;
            }
            // The total is rounded to two decimal places for display, while the grid column format
            // shows up to seven.
            labelTotalMoney.Text = "合计：" + TotalMoney.ToString("0.00");
        }

        private void dataGridViewList_Resize(object sender, System.EventArgs e)
        {
            // Set so the ColumnWidthChanged handler does not start a second resize while this one
            // runs.
            Layoutting = true;
            // Resize fires when the anchored grid grows with the maximized form, and also when
            // buttonOpenFind_Click changes the grid's Width.
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        private void buttonManagementMember_Click(object sender, System.EventArgs e)
        {
            // The member picker opens only when the main form's member-info menu is enabled for
            // this user.
            if (FormMain.MenuMemberInfo.Enabled == true)
            {
                //显示会员编号基本信息
                FormMemberBaseInfo FormMemberBaseInfo1 = new FormMemberBaseInfo("选择");
                // A normal window state and a centered position keep the picker a small modal
                // window over this maximized form.
                FormMemberBaseInfo1.MinimizeBox = false;
                FormMemberBaseInfo1.WindowState = FormWindowState.Normal;
                FormMemberBaseInfo1.StartPosition = FormStartPosition.CenterScreen;
                FormMemberBaseInfo1.ShowDialog(this);
                // Whatever FormMain.ChoosedMemberID holds after the dialog closes is copied into
                // the search box.
                textBoxMemberID.Text = FormMain.ChoosedMemberID;
            }
            else
            {
                MessageBox.Show(this, "您没有使用会员编号基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        #region 自动产生的代码

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes contextMenuStrip, the only control created with
            // this.components as its container.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }


        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDeductIntegral));
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.扣除积分单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.扣除日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.会员编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.扣除积分 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshDeductIntegralList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.textBoxMemberID = new System.Windows.Forms.TextBox();
            this.buttonManagementMember = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(7, 71);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 62;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(7, 43);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 61;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(33, 72);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 130;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(33, 45);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 120;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(7, 26);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "扣除日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(8, 238);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 190;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 238);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 200;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 485);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 103;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 485);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 102;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(271, 7);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 40;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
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
            this.扣除积分单编号,
            this.扣除日期,
            this.会员编号,
            this.扣除积分,
            this.经手人,
            this.说明});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 64);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 415);
            this.dataGridViewList.TabIndex = 100;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            // 
            // 扣除积分单编号
            // 
            this.扣除积分单编号.DataPropertyName = "扣除积分单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.扣除积分单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.扣除积分单编号.HeaderText = "扣除积分单编号";
            this.扣除积分单编号.Name = "扣除积分单编号";
            this.扣除积分单编号.ReadOnly = true;
            // 
            // 扣除日期
            // 
            this.扣除日期.DataPropertyName = "扣除日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.扣除日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.扣除日期.HeaderText = "扣除日期";
            this.扣除日期.Name = "扣除日期";
            this.扣除日期.ReadOnly = true;
            // 
            // 会员编号
            // 
            this.会员编号.DataPropertyName = "会员编号";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.会员编号.DefaultCellStyle = dataGridViewCellStyle5;
            this.会员编号.HeaderText = "会员编号";
            this.会员编号.Name = "会员编号";
            this.会员编号.ReadOnly = true;
            // 
            // 扣除积分
            // 
            this.扣除积分.DataPropertyName = "扣除积分";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "0.#######";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.扣除积分.DefaultCellStyle = dataGridViewCellStyle6;
            this.扣除积分.HeaderText = "扣除积分";
            this.扣除积分.Name = "扣除积分";
            this.扣除积分.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle7;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // 说明
            // 
            this.说明.DataPropertyName = "说明";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = dataGridViewCellStyle8;
            this.说明.HeaderText = "备注";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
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
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 208);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(33, 151);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 160;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(518, 14);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(69, 16);
            this.labelKeyTip.TabIndex = 101;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 173);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "扣除积分范围";
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "会员编号";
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
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(95, 7);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            // 
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(7, 7);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(33, 209);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 180;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(183, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(7, 186);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(33, 187);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 170;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(149, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 100;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(178, 37);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 80;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(4, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 99;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(33, 37);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 70;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(687, 7);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 60;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            // 
            // buttonRefreshDeductIntegralList
            // 
            this.buttonRefreshDeductIntegralList.Location = new System.Drawing.Point(299, 36);
            this.buttonRefreshDeductIntegralList.Name = "buttonRefreshDeductIntegralList";
            this.buttonRefreshDeductIntegralList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshDeductIntegralList.TabIndex = 90;
            this.buttonRefreshDeductIntegralList.Text = "按照此日期范围刷新扣除单列表&R";
            this.buttonRefreshDeductIntegralList.Click += new System.EventHandler(this.buttonRefreshDeductIntegralList_Click);
            this.buttonRefreshDeductIntegralList.MouseHover += new System.EventHandler(this.buttonRefreshDeductIntegralList_MouseHover);
            this.buttonRefreshDeductIntegralList.MouseLeave += new System.EventHandler(this.buttonRefreshDeductIntegralList_MouseLeave);
            this.buttonRefreshDeductIntegralList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshDeductIntegralList_MouseMove);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(593, 7);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 50;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            // 
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.textBoxMemberID);
            this.panelFind.Controls.Add(this.buttonManagementMember);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(6, 64);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 415);
            this.panelFind.TabIndex = 110;
            this.panelFind.Visible = false;
            // 
            // textBoxMemberID
            // 
            this.textBoxMemberID.Location = new System.Drawing.Point(33, 112);
            this.textBoxMemberID.Name = "textBoxMemberID";
            this.textBoxMemberID.Size = new System.Drawing.Size(95, 21);
            this.textBoxMemberID.TabIndex = 140;
            // 
            // buttonManagementMember
            // 
            this.buttonManagementMember.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementMember.Location = new System.Drawing.Point(134, 112);
            this.buttonManagementMember.Name = "buttonManagementMember";
            this.buttonManagementMember.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementMember.TabIndex = 150;
            this.buttonManagementMember.Text = "...";
            this.buttonManagementMember.Click += new System.EventHandler(this.buttonManagementMember_Click);
            // 
            // FormDeductIntegral
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshDeductIntegralList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormDeductIntegral";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "扣除积分";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Activated += new System.EventHandler(this.FormDeductIntegral_Activated);
            this.Load += new System.EventHandler(this.FormDeductIntegral_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormDeductIntegral_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
