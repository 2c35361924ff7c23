/*
 * Lists general payout slips for a chosen date range in a grid and lets the operator add, edit,
 * delete and search them. Loading goes through FormMain.OtherPayout, which fills the shared
 * PayoutListDS. The grid is bound to DS, a private copy that is rebuilt on each reload or search
 * and changed one row at a time by AddDS, UpdateDS and DeleteDS. Load sets the default month range
 * before the first Activated starts the initial load; while the find panel is open, its own range
 * replaces that one. Edit and delete pass the category check, GetRowNumber and AccountExist before
 * the input form or the database delete is reached, and ShowSummary redraws the range text and
 * money total after each load, search and row change.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.OtherPayout
{
    /// <summary>
    /// The form works with two data sets that have different roles.
    /// FormMain.OtherPayout.PayoutListDS is the shared source filled by each load and used for ID
    /// lookups: GetRowNumber, AddDS and the memo tip. DS is what the grid shows and what totals and
    /// row edits work on. A change made to one set leaves the other as it was.
    /// </summary>
    public class FormOtherPayout : Form
    {
        private bool FirstActive = true;        // 一般付款主窗体第一次被激活标志
        private int WindowWidth;                // 一般付款主窗体初始化宽度
        private int WindowHeight;               // 一般付款主窗体初始化高度

        /// <summary>
        /// DS is replaced by a copy of the shared list on each successful reload, emptied and
        /// refilled on each successful search, and changed row by row by AddDS, UpdateDS and
        /// DeleteDS.
        /// </summary>
        private DataSet DS = new DataSet();         // 存放列表数据
        /// <summary>
        /// DX is written only when the find panel opens and read back when it closes, so the grid
        /// returns to the left edge it had before the panel pushed it right.
        /// </summary>
        private int DX;                         // 数据列表的左边坐标
        /// <summary>
        /// CurrentKeyValue holds the slip ID captured on a header mouse-down. It stays "" until the
        /// first such click, and SetListFoucs uses it to find the slip again after sorting.
        /// </summary>
        private string CurrentKeyValue = "";    // 读取当前行主键
        /// <summary>
        /// This flag keeps the four lookup lists behind the find panel from being loaded again each
        /// time the panel opens.
        /// </summary>
        private bool FinderBaseInfoLoaded;      // 查找条件中需要的基本信息已装载
        private DataSet DSAll = new DataSet();  // 存放所有付款单记录
        /// <summary>
        /// Layoutting is true while ResizeDataGridView runs, so ColumnWidthChanged can tell its own
        /// resizes from the user's.
        /// </summary>
        private bool Layoutting;                // 标识布局按钮正在执行

        private DateTime DataDateFrom = DateTime.Now;     // 数据装载起始日期
        private DateTime DataDateTo = DateTime.Now;       // 数据装载结束日期
        /// <summary>
        /// MouseX and MouseY hold the cursor in form coordinates. Each button's MouseMove handler
        /// writes them, and its MouseHover handler reads them to place labelKeyTip.
        /// </summary>
        private int MouseX;                     // 鼠标当前横坐标位置
        private int MouseY;                     // 鼠标当前纵坐标位置

        public FormOtherPayout()
        {
            InitializeComponent();
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// Load runs before the first Activated, so the pickers already hold the default range when
        /// Activated calls RefreshOtherPayoutList.
        /// </summary>
        private void FormOtherPayout_Load(object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            this.KeyPreview = true;
            this.Refresh();

            // 设置默认起始日期
            int ThisYear = DateTime.Now.Year;
            int ThisMonth = DateTime.Now.Month;
            // The year and month are zero-padded into "yyyy/MM/dd" text. For month 3 the text ends
            // in "/03/01", and DateTime.Parse turns it into midnight on the first of the month.
            string StartDate = ThisYear.ToString("0000") + "/" + ThisMonth.ToString("00") + "/01";
            DateTime Start = DateTime.Parse(StartDate);
            this.dateTimePickerFrom.Value = Start;
            // The range defaults to the current month: the first day through the day before the
            // 1st of next month. In December NextMonth rolls to 1 and the year advances, so the
            // end is the day before January 1 of the next year, which is December 31. Stepping
            // back one day also gives the right last day of February in leap years.
            int NextMonth = ThisMonth + 1;
            if (NextMonth > 12)
            {
                NextMonth = 1;
                ThisYear++;
            }
            string EndDate = ThisYear.ToString("0000") + "/" + NextMonth.ToString("00") + "/01";
            DateTime End = DateTime.Parse(EndDate);
            Calendar Calendar = CultureInfo.InvariantCulture.Calendar;
            DateTime EndMonthDay = Calendar.AddDays(End, -1);
            this.dateTimePickerTo.Value = EndMonthDay;

            // 判断当前操作员是否允许修改、删除操作
            if (!FormMain.currentStaffModifyPermission)
            {
                // Only Load disables the two context-menu items. EnableButtons switches buttons
                // and pickers but not menu items, so for an operator without permission the menu
                // items stay disabled for the life of the form.
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
            }
        }

        private void FormOtherPayout_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus. The flag limits the maximize and
            // first load to the first activation, and Refresh paints the window before the slow
            // load starts.
            if (FirstActive)
            {
                WindowState = FormWindowState.Maximized;
                this.Refresh();
                FirstActive = false;

                // 装载付款单列表
                EnableButtons(false);
                // The list loads on the UI thread, so the buttons are turned off and a wait window
                // is shown before RefreshOtherPayoutList. Both are undone only after it returns.
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                RefreshOtherPayoutList();
                WaitMessageForm.Hide();
                EnableButtons(true);
                // Both labels start hidden and become visible only after this first load, by which
                // time ShowSummary has filled them. After a failed load they keep the texts set in
                // InitializeComponent.
                this.labelWhereTip.Visible = true;
                this.labelTotalMoney.Visible = true;
                this.dataGridViewList.Focus();
            }
        }

        // 装载记录列表
        private void RefreshOtherPayoutList()
        {
            // On success the grid shows a fresh copy of the shared list for the main date range
            // and the summary is redrawn. On failure a message is shown, and DS, the grid and the
            // labels keep what they had.
            Calendar Calendar = CultureInfo.InvariantCulture.Calendar;
            // .Date drops the picker's time of day, so the lower bound is midnight of the chosen
            // start day.
            DateTime DateFrom = this.dateTimePickerFrom.Value.Date;
            // The upper bound is the day after the chosen end date at midnight, so payments at any
            // time on the last chosen day fall before it.
            DateTime DateTo = Calendar.AddDays( this.dateTimePickerTo.Value.Date, 1 );
            string ErrorMessage = "";
            FormMain.OtherPayout.Loaded = false;
            if (FormMain.OtherPayout.Load(DateFrom, DateTo, ref ErrorMessage))
            {
                // Clearing the old DS first empties the grid, which stays bound to it until the
                // new copy is bound just below.
                DS.Clear();
                // The grid binds to a copy, so row edits and search filtering here never change
                // the shared PayoutListDS. AddDS, GetRowNumber and the memo tip still read from
                // the shared set.
                DS = FormMain.OtherPayout.PayoutListDS.Copy();
                // Only the designer columns are shown, matched through DataPropertyName. 用户编号 and
                // 备注 stay in the table but are not shown as columns.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                // A DataSet source needs DataMember to name the table. The form only ever uses
                // Tables[0] of DS and of the shared list.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                ShowSummary();  // 显示汇总信息
            }
            else
            {
                // The message returned by Load comes first, and this form's error-code line is
                // appended after it.
                ErrorMessage += "错误代码：0503121745。装载付款单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载付款单列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 允许或禁止按钮
        private void EnableButtons(bool State)
        {
            // buttonNew and the other plain buttons follow State directly. Only modify and delete
            // also depend on the operator's permission.
            buttonNew.Enabled = State;

            // Disabling always turns off modify and delete. Enabling turns them back on only when
            // the operator has modify permission.
            if(!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else if (FormMain.currentStaffModifyPermission)
            {
                // 判断当前操作员是否允许修改、删除操作
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            buttonOpenFind.Enabled = State;
            buttonRefreshOtherPayoutList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // An empty ID and row -1 open the input form for a new slip. The form receives this
            // window, and the public AddDS, UpdateDS and SelectRow members let it update the list
            // in place.
            FormInputOtherPayout FormPopup = new FormInputOtherPayout(this, "", -1);
            FormPopup.ShowDialog(this);
            // Focus returns to the grid after the modal input form closes, so the grid's Insert,
            // Delete and Enter keys work again without a click.
            dataGridViewList.Focus();
        }

        // 打开修改付款单界面，修改付款单
        private void buttonModify_Click(object sender, EventArgs e)
        {
            // The flow is: current row, category check, ID lookup in the shared list, account
            // check, then the modal input form. Each step that fails stops the flow before the
            // input form opens.
            string ErrorMessage = "";
            // CurrentRow is null when the grid has no rows, for example after a search with no
            // matches.
            if (dataGridViewList.CurrentRow != null)
            {
                // 如果不是一般付款，则不能修改
                string Operation = dataGridViewList["业务分类", dataGridViewList.CurrentCellAddress.Y].Value as string;
                // CurrentCellAddress.Y is the current row's index in the grid as sorted on screen,
                // and the category cell is read by column name. Only rows whose category is
                // exactly 付款 can be edited. Other categories offered in the find list, such as 付货款
                // or 摊销, are refused with a message.
                if (Operation == "付款")
                {
                    // 读取当前选定的付款单编号
                    string OtherPayoutID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    // Column 0 is 付款单编号, the first grid column; this read, like every other
                    // index-0 read in the form, depends on that column staying first.
                    OtherPayoutID = OtherPayoutID.Trim();

                    // 取得选定记录
                    int RowNumber = -1;
                    string BargainerName = "";
                    string AccountName = "";
                    // RowNumber is an index into FormMain.OtherPayout.PayoutListDS, not into the
                    // grid. It stays -1, and a message is shown, when the ID is not found there.
                    GetRowNumber(OtherPayoutID, ref RowNumber, ref BargainerName, ref AccountName);

                    // 检查资金账户是否删除
                    bool AccountState = true;
                    // A slip whose account has been deleted can be edited only after the account
                    // is restored. AccountExist returns false when the user declines or the
                    // restore fails.
                    if (!AccountExist(AccountName, ref ErrorMessage))
                        AccountState = false;
                    if (AccountState)
                    {
                        // 打开付款单录入界面
                        FormInputOtherPayout FormPopup = new FormInputOtherPayout(this, OtherPayoutID, RowNumber);
                        // Unlike buttonNew_Click, this call passes the slip ID and the shared-list
                        // index that GetRowNumber found.
                        FormPopup.ShowDialog(this);
                    }
                }
                else
                { 
                    MessageBox.Show(this, "业务分类为 “" + Operation + "” 的付款单是系统在其他操作中自动生成的付款单，"
                        + "您不能在这里修改这张付款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的付款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        // 修改或保存之后将当前光标定位到这张付款单上
        public void SelectRow(string OtherPayoutID)
        {
            // The ID match is case-insensitive on column 0. If no row matches, the current cell
            // stays where it was.
            for (int RowNumber = 0; RowNumber < dataGridViewList.RowCount; RowNumber++)
            {
                // ToUpper on both sides makes "ab1" match "AB1". The loop reads grid cells, so it
                // walks rows in on-screen order, not DS order.
                if (OtherPayoutID.ToUpper() == dataGridViewList[0, RowNumber].Value.ToString().ToUpper())
                {
                    // Full-row selection with MultiSelect off means that setting the current cell
                    // also selects just that row.
                    dataGridViewList.CurrentCell = dataGridViewList[0, RowNumber];
                    break;
                }
            }
        }

        // 删除付款单
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Delete runs the same category check as Modify, asks for confirmation next, and only
            // then runs the account check and the database delete.
            if (dataGridViewList.CurrentRow != null)
            {
                // 如果不是一般付款，则不能删除
                string Operation = dataGridViewList["业务分类", dataGridViewList.CurrentCellAddress.Y].Value as string;
                if (Operation == "付款")
                {
                    // 读取当前选定的付款单编号
                    string OtherPayoutID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    OtherPayoutID = OtherPayoutID.Trim();

                    // 询问是否真要删除这张付款单
                    if (MessageBox.Show(this, "是否删除付款单编号为 “" + OtherPayoutID + "” 的付款单？" 
                        + "\n删除付款单时，系统会自动退回和该付款单有关的所有账目。" 
                        + "\n删除操作是不可恢复的，请确认是否删除。", 
                        "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // 删除指定的付款单
                        string ErrorMessage = "";

                        // 取得选定记录
                        int RowNumber = -1;
                        string BargainerName = "";
                        string AccountName = "";
                        // Here GetRowNumber supplies the account name for the account check below.
                        GetRowNumber(OtherPayoutID, ref RowNumber, ref BargainerName, ref AccountName);

                        // 检查资金账户是否删除
                        bool AccountState = true;
                        // Declining the restore question cancels the delete with no further
                        // message. A failed restore shows its own error first.
                        if (!AccountExist(AccountName, ref ErrorMessage))
                            AccountState = false;
                        if (AccountState)
                        {
                            // 删除付款单
                            if (DeleteOtherPayout(OtherPayoutID, ref ErrorMessage))
                            {
                                dataGridViewList.Focus();
                                // After the row is removed, the grid moves its current cell to a
                                // neighbouring row, and that row is reselected. An emptied grid
                                // reports -1 and is skipped.
                                int CurrentCellRowIndex = dataGridViewList.CurrentCellAddress.Y;
                                if(CurrentCellRowIndex>=0)
                                    dataGridViewList.Rows[CurrentCellRowIndex].Selected = true;
                            }
                            else
                            {
                                // ErrorMessage here carries whatever the database delete reported.
                                MessageBox.Show(this, ErrorMessage, "删除付款单失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                dataGridViewList.Focus();
                            }

                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "业务分类为 “" + Operation + "” 的付款单是系统在其他操作中自动生成的付款单，"
                        + "您不能在这里删除这张付款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的付款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// buttonClose is also the form's CancelButton, so pressing Esc reaches this handler too.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // 删除指定的付款单
        public bool DeleteOtherPayout(string OtherPayoutID, ref string ErrorMessage)
        {
            bool IsSuccessful = false;
            // The database delete comes first, and the in-memory row is removed only if it
            // succeeds. A failed delete leaves the list unchanged.
            if (FormMain.OtherPayout.Delete(OtherPayoutID, ref ErrorMessage))
            {
                // DeleteDS changes only DS; the shared PayoutListDS is not edited here.
                DeleteDS(OtherPayoutID);    // 从DS中删除付款单
                IsSuccessful = true;
            }
            return IsSuccessful;
        }

        // 在内存数据中添加记录
        public void AddDS(string OtherPayoutID)
        {
            // 从数据库中查找记录
            DataRow[] FindRows;
            // Single quotes are doubled so the ID is a valid string literal in a DataTable.Select
            // expression. The slip must already be in the shared list; otherwise nothing is added.
            string SelectString = "付款单编号='" + OtherPayoutID.Replace("'", "''") + "'";
            // The shared list is searched because the new slip is not in DS yet. The first match
            // supplies every column value copied below.
            FindRows = FormMain.OtherPayout.PayoutListDS.Tables[0].Select(SelectString);
            if (FindRows.Length > 0)
            {
                // 添加新行
                DataRow NewRow = DS.Tables[0].NewRow();
                // NewRow comes from DS's own table, so it has DS's column set, and each value is
                // copied by column name. 用户编号 and 备注 are copied even though the grid shows
                // neither, so the row has the same columns filled as one copied by
                // RefreshOtherPayoutList.
                NewRow["用户编号"] = FindRows[0]["用户编号"];
                NewRow["付款单编号"] = FindRows[0]["付款单编号"];
                NewRow["付款日期"] = FindRows[0]["付款日期"];
                NewRow["业务分类"] = FindRows[0]["业务分类"];
                NewRow["收款单位"] = FindRows[0]["收款单位"];
                NewRow["支出分类"] = FindRows[0]["支出分类"];
                NewRow["付款金额"] = FindRows[0]["付款金额"];
                NewRow["摘要"] = FindRows[0]["摘要"];
                NewRow["支出账户"] = FindRows[0]["支出账户"];
                NewRow["经手人"] = FindRows[0]["经手人"];
                NewRow["备注"] = FindRows[0]["备注"];

                // 将新行插入到合适的位置
                int InsertPos = -1;
                for (int x = 0; x < DS.Tables[0].Rows.Count; x++)
                {
                    // String.CompareTo compares using the current culture, so the order can differ
                    // from an ordinal order for mixed-case or non-ASCII IDs.
                    string CurrentID = DS.Tables[0].Rows[x]["付款单编号"].ToString();
                    // This keeps DS in ascending ID order. The new row goes before the first row
                    // whose ID sorts after it, or at the end if there is none. For example, with
                    // A1 and A3 present, A2 is inserted at index 1.
                    if (CurrentID.CompareTo(OtherPayoutID) > 0)
                    {
                        InsertPos = x;
                        break;
                    }
                }
                if (InsertPos >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(NewRow, InsertPos);
                }
                else
                {
                    DS.Tables[0].Rows.Add(NewRow);
                }
                // The summary is redrawn only when a row was added. With no match in the shared
                // list, DS and the labels stay as they were.
                ShowSummary();  // 显示汇总信息
            }
        }

        // 在内存数据中修改记录
        public void UpdateDS(string OldOtherPayoutID, string OtherPayoutID, DateTime OtherPayoutDate, string Category,
            string Bargainer, string PayoutCategory, decimal Money, string Abstract,
            string Account, string Staff, string Memo)
        {
            // The values go into DS as given, without checks, so they must suit the DS column
            // types. The shared list is not changed by this method.
            for (int x = 0; x < DS.Tables[0].Rows.Count; x++)
            {
                // The match uses the old ID, trimmed and case-insensitive, because the ID itself
                // may have changed. Only the first match is updated, 用户编号 is left as it was, and
                // no match changes nothing.
                if (DS.Tables[0].Rows[x]["付款单编号"].ToString().Trim().ToUpper() == OldOtherPayoutID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[x]["付款单编号"] = OtherPayoutID;
                    DS.Tables[0].Rows[x]["付款日期"] = OtherPayoutDate;
                    DS.Tables[0].Rows[x]["业务分类"] = Category;
                    DS.Tables[0].Rows[x]["收款单位"] = Bargainer;
                    DS.Tables[0].Rows[x]["支出分类"] = PayoutCategory;
                    DS.Tables[0].Rows[x]["付款金额"] = Money;
                    DS.Tables[0].Rows[x]["摘要"] = Abstract;
                    DS.Tables[0].Rows[x]["支出账户"] = Account;
                    DS.Tables[0].Rows[x]["经手人"] = Staff;
                    DS.Tables[0].Rows[x]["备注"] = Memo;
                    ShowSummary();  // 显示汇总信息
                    break;
                }
            }
        }

        // 在内存数据中删除记录
        public void DeleteDS(string OtherPayoutID)
        {
            // Only the first matching row is removed, and the summary is refreshed only when a row
            // was removed.
            for (int x = 0; x < DS.Tables[0].Rows.Count; x++)
            {
                // The stored ID is trimmed before comparing, unlike in GetRowNumber, so IDs padded
                // in DS still match.
                if (DS.Tables[0].Rows[x]["付款单编号"].ToString().Trim().ToUpper() == OtherPayoutID.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the table at once, so nothing is left in a
                    // deleted state for the grid to show.
                    DS.Tables[0].Rows.RemoveAt(x);
                    ShowSummary();  // 显示汇总信息
                    break;
                }
            }
        }

        // 双击记录时执行“修改”
        private void dataGridViewList_CellDoubleClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A row index of -1 is the header row, so only data rows open the slip, and only while
            // modifying is allowed.
            if (e.RowIndex >= 0 && (this.buttonModify.Enabled == true))
            {
                // The same handler runs as for the button, so the category and account rules apply
                // equally to a double-click.
                buttonModify_Click(sender, e);
            }
        }

        // 当按Enter时，将Enter关键字发送到下一个控件
        private void FormOtherPayout_KeyDown(object sender, KeyEventArgs e)
        {
            // The form sees keys before its controls because KeyPreview is set in Load. Alt+Enter
            // runs a search with the find panel's current conditions while the panel is open, and
            // a plain Enter moves focus on as Tab would.
            if (e.KeyCode == Keys.Enter)
            {
                if (e.Alt)
                {
                    // 查找
                    if (buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    // Handled is set even when the panel is closed, so Alt+Enter never reaches the
                    // focused control.
                    e.Handled = true;
                }
                else
                {
                    // e.Handled stays false for a plain Enter, so the focused control's own
                    // KeyDown handler still runs after the Tab is queued.
                    SendKeys.Send("{TAB}");
                }
            }
        }

        // 重新装载记录列表
        private void buttonRefreshOtherPayoutList_Click(object sender, EventArgs e)
        {
            // Buttons stay disabled during the reload so no other action starts while the list is
            // loading.
            EnableButtons(false);
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            RefreshOtherPayoutList();
            WaitMessageForm.Hide();
            EnableButtons(true);
        }

        /// <summary>
        /// The menu items call the button handlers directly, so they share the same checks and the
        /// same focus handling.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// MouseHover carries no position, so the tip is placed from the form coordinates that the
        /// button's MouseMove stored just before.
        /// </summary>
        private void buttonNew_MouseHover(object sender, System.EventArgs e)
        {
            // For buttonNew at left 8, a cursor at (30, 12) on the button stores MouseX 38 and
            // MouseY 12, which places the tip at (58, 32).
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Leaving the button hides the tip. The other buttons follow the same hover, leave and
        /// move pattern with their own key text.
        /// </summary>
        private void buttonNew_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The cursor is stored in form coordinates by adding the button's left edge. Y needs
            // no offset because these buttons sit on the top row, and the hover handler places the
            // key tip 20 pixels right of and below it.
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
            // This is the same conversion as for buttonNew; only the button's left edge changes.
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
            // Close sits at the right edge, so the tip is moved 64 pixels left to keep the
            // 69-pixel-wide label inside the window.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshOtherPayoutList_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshOtherPayoutList_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshOtherPayoutList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshOtherPayoutList.Left;
            // This button sits on the second row, so 32 is added to bring its Y near its place on
            // the form.
            MouseY = e.Y+32;
        }

        /// <summary>
        /// Inside the find panel the tip sits only 10 pixels below the cursor, half the gap used
        /// for the top-row buttons.
        /// </summary>
        private void buttonClear_MouseHover(object sender, System.EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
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
            // Buttons inside panelFind need both the panel's and the button's offsets to get form
            // coordinates.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            // With the panel at (7, 67) and buttonClear at (8, 316) inside it, a cursor at (5, 5)
            // stores (20, 388), so the tip appears at (40, 398).
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        /// <summary>
        /// buttonFind's tip reads Alt+Enter because that key runs the search through the form's
        /// KeyDown handler while the panel is open.
        /// </summary>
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
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        // 当按Insert、Enter或Delete时，操作付款信息列表
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Enter act only while their buttons are enabled, which follows both the
            // permission and the loading state. Enter is marked handled so the grid does not also
            // move down a row.
            if (e.KeyCode == Keys.Insert)
            {
                // 新增
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // 删除记录
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if(e.KeyCode== Keys.Enter)
            {
                // 修改记录
                e.Handled = true;
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        // 当鼠标单击右键时，显示右键菜单；当鼠标单击列标题行时记下当前行主键
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // Items 1 and 2 are 修改 and 删除, in the order they were added to the menu. Over an empty
            // area only 新增 is shown. A right-click on an unselected row makes it current so the
            // menu acts on that row.
            if (e.Button == MouseButtons.Right)
            {
                // HitTest takes the mouse position in grid coordinates. RowIndex is -1 over the
                // headers and over the empty area below the last row.
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                if (Info.RowIndex >= 0)
                {
                    // 显示右键菜单
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (!dataGridViewList.Rows[Info.RowIndex].Selected)
                    {
                        // Column 0 is used only to pick the row. With full-row selection the whole
                        // row becomes current and selected.
                        dataGridViewList.CurrentCell = dataGridViewList[0, Info.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo Info = dataGridViewList.HitTest(e.X, e.Y);
                // The current row's key is saved on the header mouse-down, before the sort runs.
                // The Sorted handler then moves the cursor back to that same slip.
                if (Info.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    // 记下被单击记录的主键
                    if (dataGridViewList.CurrentRow != null)
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        // 排序之后将当前光标定位到被选择的行
        private void SetListFoucs()
        {
            // Rows are walked in their new sorted order, and the current cell moves to the first
            // row whose ID equals the saved key.
            for (int RowNumber = 0; RowNumber < dataGridViewList.RowCount; RowNumber++)
            {
                // This match is exact and case-sensitive, unlike SelectRow. An empty
                // CurrentKeyValue matches no slip ID.
                if (dataGridViewList[0, RowNumber].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, RowNumber];
                    break;
                }
            }
        }

        // 当排序执行完之后将当前行调整到合适的位置
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Sorted is raised after the rows are reordered, when the old current-row index may
            // point at a different slip.
            SetListFoucs();
        }

        // 调整记录列表的列宽
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag blocks re-entry in case resizing the columns raises this event again. The
            // same flag is set wherever ResizeDataGridView is called directly.
            if (this.Layoutting == false)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
            }
        }

        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            // The open/closed state of the find panel is held only in this button's text.
            // ShowSummary compares the same string, so both must change together.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // 装载查找条件数据
                if (!FinderBaseInfoLoaded)
                {
                    // The wait window covers the four lookup loads, which run on the UI thread the
                    // first time the panel opens.
                    ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    WaitMessageForm.Show();
                    LoadFinderBaseInfo();
                    // Base lists load only once per form. The flag is set even if one of the lists
                    // failed to load.
                    FinderBaseInfoLoaded = true;
                    WaitMessageForm.Hide();
                }

                buttonOpenFind.Text = "关闭查找&F";
                panelFind.Show();
                // DX keeps the grid's original left edge. The grid is moved right and narrowed by
                // the panel width, and closing the panel reverses both steps.
                DX = dataGridViewList.Left;
                // With the panel at X 7 and 165 wide, a grid at left 7 moves to 172, and a
                // 768-wide grid shrinks to 603.
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width = dataGridViewList.Width - panelFind.Size.Width;
                // The panel takes the grid's top and current height, so it lines up with the grid
                // beside it at whatever size the window has.
                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                // 锁定装载记录日期限制
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                // The find range starts as a copy of the main range each time the panel opens, and
                // only the find pickers can change while it is open. The buttonClear_Click call
                // below then resets every other condition, so an opening never starts from
                // conditions left by an earlier one.
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;
                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;
                buttonRefreshOtherPayoutList.Enabled = false;

                // 清除查找条件
                buttonClear_Click(sender, e);
                dateTimePickerFindFrom.Focus();

            }
            else
            {
                // Closing does not reload, so the grid keeps the last search result until the
                // refresh button is pressed.
                buttonOpenFind.Text = "打开查找&F";
                panelFind.Hide();
                dataGridViewList.Left = DX;
                // The width change mirrors the opening step and adds back the same panel width
                // that was taken away.
                dataGridViewList.Width = dataGridViewList.Width + panelFind.Size.Width;
                panelFind.Top = dataGridViewList.Top;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;

                // 解除装载记录日期限制
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;
                buttonRefreshOtherPayoutList.Enabled = true;
            }
        }

        // 装载查找条件数据
        private void LoadFinderBaseInfo()
        {
            LoadStaffList();    // 装载经手人信息列表
            // A list that failed to load stays empty, so SelectedIndex is set only when the combo
            // box has items, because setting it to 0 on an empty list throws.
            if (comboBoxStaff.Items.Count > 0) comboBoxStaff.SelectedIndex = 0;
            LoadBargainerList();    // 装载收款单位信息列表
            if (comboBoxBargainer.Items.Count > 0) comboBoxBargainer.SelectedIndex = 0;
            LoadAccountList();  // 装载资金账户信息列表
            if (comboBoxAccount.Items.Count > 0) comboBoxAccount.SelectedIndex = 0;

            LoadPayoutCategoryList();   // 装载支出分类列表
            if (comboBoxPayoutCategory.Items.Count > 0) comboBoxPayoutCategory.SelectedIndex = 0;
            // The business-category combo has a fixed item list set in the layout, so index 0, "-
            // 所有业务 -", always exists and needs no count check.
            comboBoxOperationCategory.SelectedIndex = 0;
        }

        // 装载支出分类列表
        private void LoadPayoutCategoryList()
        {
            string ErrorMessage = "";
            // The combo box is filled only when its list loads; a load failure shows the error and
            // leaves the box as it was.
            if (FormMain.PayoutCategory.Load(ref ErrorMessage))
            {
                // 将支出分类装载到组合框中
                FormMain.PayoutCategory.FillComboBox(ref comboBoxPayoutCategory);
            }
            else
            {
                ErrorMessage += "错误代码：0602151700。装载收入分类列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载收入分类列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        // 装载经手人信息列表
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                // 将经手人装载到组合框中
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 将其他往来单位装载到收款单位组合框中
        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // The payee combo is filled from FormMain.Bargainer, the same object that
            // comboBoxBargainer_Leave later uses to decode typed codes or names.
            if (FormMain.Bargainer.LoadOther(ref ErrorMessage))
            {
                FormMain.Bargainer.FillOtherComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0608111730。装载其他往来单位信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载其他往来单位信息列表失败",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        // 装载资金账户信息列表
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            // The account list loaded here is loaded again by AccountExist before each edit or
            // delete check.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                // 将资金账户装载到组合框中
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void FormOtherPayout_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Checks the amount as soon as Enter is pressed, so a bad value is caught before the
        /// search. An empty box passes, because it means no bound.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // 检查付款金额是否有效
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "付款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），" +  "请重新输入。", "金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Selecting the text and keeping focus lets the user retype at once, and
                        // Handled stops further handling of this Enter.
                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check as for the lower bound, applied to the upper bound of the amount range.
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // 检查付款金额是否有效
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "付款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），" +
                            "请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        // 查找付款记录
        private void buttonFind_Click(object sender, EventArgs e)
        {
            // Conditions are validated before anything is loaded, so invalid input never triggers
            // a database load. A failed load afterwards leaves DS, the grid and the labels as they
            // were.
            string ErrorMessage = "";

            // 设置查找条件
            Calendar Calendar = CultureInfo.InvariantCulture.Calendar;
            // A search reloads the shared list for the find date range, using the same next-day
            // bound, and then filters it locally into DS.
            DateTime DateFrom = this.dateTimePickerFindFrom.Value.Date;
            DateTime DateTo = Calendar.AddDays(this.dateTimePickerFindTo.Value.Date, 1);

            // 验证查找数据有效性
            if (WhereDataValid(ref ErrorMessage))
            {
                // 从数据库中查找符合条件的记录
                if (FormMain.OtherPayout.Load(DateFrom, DateTo, ref ErrorMessage))
                {
                    // FillDSByFilter must run after the load, because it filters the freshly
                    // loaded shared list, not DS.
                    FillDSByFilter();
                    ShowSummary();  // 显示汇总信息
                    // The empty-result message comes after ShowSummary, so the total already reads
                    // 0.00 when the message appears.
                    if (dataGridViewList.RowCount == 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0608100900。查找付款单失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "查找付款单失败",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "指定的条件无效",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        // 形成付款单查找表达式：
        private void FillDSByFilter()
        {
            // 设置条件查找表达式
            string SelectString = "";

            // 经手人
            string StaffName = comboBoxStaff.Text.Trim();
            // Each condition adds a clause ending in " AND " only when its text is neither empty
            // nor a placeholder, so unset conditions filter nothing. Doubling single quotes keeps
            // a name like A'B inside the literal, and the clause becomes 经手人='A''B' AND .
            if (StaffName != "- 请选择 -" && StaffName != "- 请输入或选择 -" && StaffName != "")
                SelectString += "经手人='" + StaffName.Replace("'", "''") + "' AND ";

            // 收款单位
            string BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -" && BargainerName != "")
                SelectString += "收款单位='" + BargainerName.Replace("'", "''") + "' AND ";

            // 业务分类
            string Operation = comboBoxOperationCategory.Text.Trim();
            // Only "- 所有业务 -" is excluded here, because the category combo has a fixed list with
            // no other placeholder.
            if (Operation != "- 所有业务 -" && Operation != "")
                SelectString += "业务分类='" + Operation.Replace("'", "''") + "' AND ";

            // 支出分类
            string PayoutCategory = comboBoxPayoutCategory.Text.Trim();
            if (PayoutCategory != "- 请选择 -" && PayoutCategory != "- 请输入或选择 -" && PayoutCategory != "")
                SelectString += "支出分类='" + PayoutCategory.Replace("'", "''") + "' AND ";

            // 付款账户
            string AccountName = comboBoxAccount.Text.Trim();
            if (AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -" && AccountName != "")
                SelectString += "支出账户='" + AccountName.Replace("'", "''") + "' AND ";

            // 付款金额数额范围
            string BeginNumber = this.textBoxMoneyFrom.Text.Trim();
            string EndNumber = this.textBoxMoneyTo.Text.Trim();
            // A single amount bound matches that exact amount, whichever box it is typed in. Both
            // bounds give an inclusive range: 100 and 200 give "付款金额>=100 AND 付款金额<=200".
            if (BeginNumber != "" && EndNumber == "")
            {
                // Reparsing normalises the typed text, so 0100.50 goes into the expression as
                // 100.50.
                if (ClassData.IsValidNumber(BeginNumber))
                    SelectString += "付款金额=" + decimal.Parse(BeginNumber).ToString() + " AND ";
            }
            else if (BeginNumber == "" && EndNumber != "")
            {
                if (ClassData.IsValidNumber(EndNumber))
                    SelectString += "付款金额=" + decimal.Parse(EndNumber).ToString() + " AND ";
            }
            else if (BeginNumber != "" && EndNumber != "")
            {
                // Invalid amounts add no clause. buttonFind has already rejected them through
                // WhereDataValid before this runs.
                if (ClassData.IsValidNumber(BeginNumber) && ClassData.IsValidNumber(EndNumber))
                    SelectString += "付款金额>=" + decimal.Parse(BeginNumber).ToString() + " AND 付款金额<=" + decimal.Parse(EndNumber).ToString() + " AND ";
            }

            // 去掉多余的“ AND”后缀
            if (SelectString.Length > 0)
                SelectString = SelectString.Substring(0, SelectString.Length - 5);

            // 从记录集中过滤数据
            DataRow[] FindRows;
            // The trailing " AND " is cut by removing the last five characters, so 经手人='A' AND
            // becomes 经手人='A'. With no conditions the expression stays empty and Select returns
            // every row. The date limit is already applied, because the shared list was just
            // loaded for the find range.
            FindRows = FormMain.OtherPayout.PayoutListDS.Tables[0].Select(SelectString);

            // 读取指定记录
            DS.Clear();
            // Clear keeps the table's columns and removes only its rows. DS is then rebuilt from
            // the matching rows of the shared list.
            for (int x = 0; x < FindRows.Length; x++)
            {
                DataRow NewRow = DS.Tables[0].NewRow();
                NewRow["付款单编号"] = FindRows[x]["付款单编号"];
                NewRow["付款日期"] = FindRows[x]["付款日期"];
                NewRow["收款单位"] = FindRows[x]["收款单位"];
                NewRow["业务分类"] = FindRows[x]["业务分类"];
                NewRow["支出分类"] = FindRows[x]["支出分类"];
                NewRow["付款金额"] = FindRows[x]["付款金额"];
                NewRow["摘要"] = FindRows[x]["摘要"];
                NewRow["支出账户"] = FindRows[x]["支出账户"];
                NewRow["经手人"] = FindRows[x]["经手人"];
                NewRow["备注"] = FindRows[x]["备注"];
                DS.Tables[0].Rows.Add(NewRow);
            }
        }

        // 读取指定付款单的行序号
        private void GetRowNumber(string OtherPayoutID, ref int RowNumber,
            ref string BargainerName, ref string AccountName)
        {
            // 查找记录位置
            bool IsSuccessful = false;
            // The outputs are cleared first, so a failed lookup never returns values left from an
            // earlier call.
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";
            for (int x = 0; x < FormMain.OtherPayout.PayoutListDS.Tables[0].Rows.Count; x++)
            {
                // Unlike DeleteDS and UpdateDS, this does not trim the stored ID, and the first
                // case-insensitive match wins.
                if (OtherPayoutID.ToUpper()
                    == FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[x]["付款单编号"].ToString().ToUpper())
                {
                    // RowNumber indexes the shared table's Rows, which is how the memo tip reads
                    // 备注 for a grid row.
                    RowNumber = x;
                    BargainerName = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[x]["收款单位"].ToString();
                    AccountName = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[x]["支出账户"].ToString();
                    IsSuccessful = true;
                    break;
                }
            }
            if (!IsSuccessful)
            {
                MessageBox.Show(this, "准备付款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        // 检查收款单位是否存在
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool IsSuccessful = true;

            // 检查收款单位是否存在
            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                if (FormMain.Bargainer.Load("%", "%", "%", "%", ref ErrorMessage))
                {
                    // 检查收款单位信息状态
                    string BargainerState = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // 该收款单位已被删除
                        if (BargainerState != "往来单位" && BargainerState != "会员")
                        {
                            if (MessageBox.Show(this, "该付款单涉及的“" + BargainerName + "”已经被删除，如果您仍然坚持修改或删除这张付款单，"
                                + "则系统会自动恢复“" + BargainerName + "”的基本信息。"
                                + "\n您现在是否仍想修改或删除这张付款单，并同时恢复“" + BargainerName + "”的基本信息？",
                                "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                == DialogResult.Yes)
                            {
                                // 恢复该收款单位状态
                                if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                {
                                    FormMain.Bargainer.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    IsSuccessful = false;
                                }
                            }
                            else
                            {
                                IsSuccessful = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查供货商信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查供货商信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return IsSuccessful;
        }

        // 查找资金账户
        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            bool IsSuccessful = true;
            // An empty or placeholder name skips the check and counts as existing. A failed load
            // or state lookup shows its message but leaves the result true.
            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                // The account list is loaded again before each check, not taken from the list
                // loaded for the find panel.
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    // 检查账户是否已经被删除
                    string AccountState = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    // Success is judged by ErrorMessage staying empty, which works because both
                    // callers pass it in as "".
                    if (ErrorMessage == "")
                    {
                        // 账户已被删除
                        if (AccountState != "有效")
                        {
                            // Any state other than 有效 is treated as deleted and leads to this
                            // restore question.
                            if (MessageBox.Show(this, "该付款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张付款单。"
                                + "如果您需要修改或删除这张付款单，您需要先恢复 “" + AccountName + "” 的基本信息。"
                                + "\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？",
                                "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                                == DialogResult.Yes)
                            {
                                // 恢复账户状态
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    // Loaded is cleared after a restore so the cached account list
                                    // is not treated as current.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // A failed restore returns false, so the caller neither opens
                                    // the input form nor deletes.
                                    IsSuccessful = false;
                                }
                            }
                            else
                            {
                                // Declining returns false without another message, since the
                                // question itself gave the reason.
                                IsSuccessful = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return IsSuccessful;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Resets each condition to its first item and empties both amount boxes. The find date
        /// pickers are not touched.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            if (comboBoxBargainer.Items.Count > 0) comboBoxBargainer.SelectedIndex = 0;
            comboBoxOperationCategory.SelectedIndex = 0;
            if (comboBoxPayoutCategory.Items.Count > 0) comboBoxPayoutCategory.SelectedIndex = 0;
            if (comboBoxStaff.Items.Count > 0) comboBoxStaff.SelectedIndex = 0;
            if (comboBoxAccount.Items.Count > 0) comboBoxAccount.SelectedIndex = 0;
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        // 验证查找数据的有效性
        private bool WhereDataValid(ref string ErrorMessage)
        {
            // Errors from every field are collected into one message. Payee names are limited to
            // 100 characters and handler names to 20.
            bool IsSuccessful = true;
            // ErrorMessage is cleared first, so only this check's findings are reported.
            ErrorMessage = "";

            // 收款单位
            ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(),
                100, "收款单位", ref ErrorMessage);

            // 经手人
            ClassData.CheckStringLength(comboBoxStaff.Text.Trim(),
                20, "经手人", ref ErrorMessage);

            // 检查付款金额是否有效
            if (textBoxMoneyFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()))
            {
                ErrorMessage += "付款金额范围的最小范围"
                    + "必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (textBoxMoneyTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()))
            {
                ErrorMessage += "付款金额范围的最大范围"
                    + "必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            // CheckStringLength gets the message by ref and its return value is not used, so
            // validity is decided here by whether anything was added.
            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                IsSuccessful = false;
            }
            return IsSuccessful;
        }

        // 显示汇总数据
        private void ShowSummary()
        {
            // The shown range follows whichever pickers are in use, depending on whether the find
            // panel is open. Empty and placeholder conditions are left out of the text.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // 没有打开查找窗口时，只显示日期范围
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                // 已经打开查找窗口时，显示所有查询条件
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerFindTo.Value.ToLongDateString();
                if (comboBoxBargainer.Text.Trim() != "- 请选择 -"
                    && comboBoxBargainer.Text.Trim() != "- 请输入或选择 -" && comboBoxBargainer.Text.Trim() != "")
                    labelWhereTip.Text += "，收款单位为" + comboBoxBargainer.Text.Trim();
                if (comboBoxOperationCategory.Text.Trim() != "- 所有业务 -")
                    labelWhereTip.Text += "，业务分类为" + comboBoxOperationCategory.Text.Trim();
                if (comboBoxPayoutCategory.Text.Trim() != "- 请选择 -"
                    && comboBoxPayoutCategory.Text.Trim() != "- 请输入或选择 -" && comboBoxPayoutCategory.Text.Trim() != "")
                    labelWhereTip.Text += "，支出分类为" + comboBoxPayoutCategory.Text.Trim();
                if (comboBoxStaff.Text.Trim() != "- 请选择 -"
                    && comboBoxStaff.Text.Trim() != "- 请输入或选择 -" && comboBoxStaff.Text.Trim() != "")
                    labelWhereTip.Text += "，经手人为" + comboBoxStaff.Text.Trim();
                if (comboBoxAccount.Text.Trim() != "- 请选择 -"
                    && comboBoxAccount.Text.Trim() != "- 请输入或选择 -" && comboBoxAccount.Text.Trim() != "")
                    labelWhereTip.Text += "，支出账户为" + comboBoxAccount.Text.Trim();
                // The amount text follows the filter rule: both boxes give a range, and one box
                // alone is shown as an exact amount.
                if (this.textBoxMoneyFrom.Text.Trim() != "" && this.textBoxMoneyTo.Text.Trim() != "")
                    labelWhereTip.Text += "，付款金额范围从" + this.textBoxMoneyFrom.Text.Trim()
                        + "到" + this.textBoxMoneyTo.Text.Trim();
                else
                {
                    if (this.textBoxMoneyFrom.Text.Trim() != "")
                        labelWhereTip.Text += "，付款金额为" + this.textBoxMoneyFrom.Text.Trim();
                    else if (textBoxMoneyTo.Text.Trim() != "")
                        labelWhereTip.Text += "，付款金额为" + this.textBoxMoneyTo.Text.Trim();
                }
            }

            // 合计金额
            decimal TotalMoney = 0;
            // The total sums the rows the grid currently shows, so after a search it covers only
            // the matches. It reads the cell's Value, not the "C2" currency text on screen, which
            // is what lets decimal.Parse read it. For example, 12.5 and 7.25 give "合计：19.75", and
            // an empty grid gives "合计：0.00".
            for (int x = 0; x < this.dataGridViewList.RowCount; x++)
            {
                decimal CurrentMoney = decimal.Parse(dataGridViewList["付款金额", x].Value.ToString());
                TotalMoney += CurrentMoney;
            }
            labelTotalMoney.Text = "合计：" + TotalMoney.ToString("0.00");
        }

        // 鼠标进入单元格时显示详细信息（备注）
        private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // 备注 is not a grid column, so the memo is read from the shared list through
            // GetRowNumber. An empty memo hides the tip.
            if (e.RowIndex >= 0)
            {
                // 读取当前选定的付款单编号
                string OtherPayoutID = dataGridViewList[0, e.RowIndex].Value as string;

                // 取得选定记录
                int RowNumber = -1;
                string BargainerName = "";
                string AccountName = "";
                // Each cell the mouse enters starts a scan of the shared list for that row's ID.
                GetRowNumber(OtherPayoutID, ref RowNumber, ref BargainerName, ref AccountName);

                // 从付款单记录中取得备注
                if (RowNumber >= 0)
                {
                    string Memo = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[RowNumber]["备注"].ToString();
                    // The memo goes into the label first and the label's text is then tested, so
                    // an empty memo hides the label, and a memo "x" shows as "备注：x".
                    labelDetailTip.Text = Memo;
                    if (labelDetailTip.Text != "")
                    {
                        labelDetailTip.Text = "备注：" + labelDetailTip.Text;
                        labelDetailTip.Show();
                    }
                    else
                    {
                        labelDetailTip.Hide();
                    }
                }
            }
        }

        // 鼠标离开单元格时隐藏详细信息
        private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
                // Leaving any cell hides the tip, and entering the next cell decides again whether
                // to show it.
                labelDetailTip.Hide();
        }

        // 鼠标移动时显示详细信息标签
        private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
        {
            // The tip is positioned in form coordinates. The panel width is added while the grid
            // is shifted right by the open find panel. Within 20 pixels of the grid's bottom, the
            // tip goes above the cursor so it stays visible.
            int PanelOffset = 0;
            // With the panel open (width 165) and the cursor at (100, 50) in a grid whose top is
            // 67, the tip goes to (285, 137). At y 400 in a 415-high grid it goes to (285, 427)
            // instead.
            if (panelFind.Visible == true)
                PanelOffset = panelFind.Width;
            labelDetailTip.Left = e.X + PanelOffset + 20;
            if (e.Y > dataGridViewList.Height - 20)
                labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
            else
                labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // Layoutting is set so that column-width changes made during this resize don't start a
            // second resize.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        // 显示收款单位名称
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            // 如果焦点转移到了清除按钮或关闭按钮，则不运行此段代码
            if (this.ActiveControl != this.buttonClear && this.ActiveControl != this.buttonClose)
            {
                string SearchInput = comboBoxBargainer.Text.Trim();
                // Empty or placeholder text falls back to the first item before the decode check
                // below.
                if (SearchInput == "" || SearchInput == "- 请选择 -" || SearchInput == "- 请收入或选择 -")
                {
                    comboBoxBargainer.SelectedIndex = 0;
                }
                // Text that matches no list item is treated as a payee code or name and resolved
                // through OtherDecode. A match replaces the text; no match keeps focus in the box.
                if (comboBoxBargainer.SelectedIndex < 0)
                {
                    // 根据编码设置往来单位名称
                    string OtherCode = comboBoxBargainer.Text.Trim();
                    DataRow FindedRow = FormMain.Bargainer.OtherBargainerListDS.Tables[0].NewRow();
                    // OtherDecode is given the typed text as a code or name, and a null result
                    // means no payee matched.
                    FindedRow = FormMain.Bargainer.OtherDecode(OtherCode);
                    if (FindedRow != null)
                    {
                        // 设置往来单位名称
                        string BargainerName = FindedRow["往来单位名称"].ToString();
                        // The decoded name replaces the typed text, so FillDSByFilter later
                        // compares 收款单位 against the full name.
                        comboBoxBargainer.Text = BargainerName;
                    }
                    else
                    {
                        // 如果没有找到匹配的往来单位，则显示此提示信息
                        System.Windows.Forms.MessageBox.Show(this, "您输入的收款单位名称或编码无效，请您重新选择或输入。" + "\n\n"
                            + "您可以在列表中选择一个已有的收款单位，" + "也可以输入该收款单位的名称或助记码（或其中的一部分）输入一个已有的收款单位。" + "\n\n", "收款单位名称或编码无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Selecting the text and refocusing keeps the user in the box until the
                        // entry decodes or is cleared.
                        comboBoxBargainer.SelectAll();
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }

        #region 窗体设计器生成的代码

        /// <summary>
        /// components is the container the context menu is created in, so Dispose below releases
        /// the menu with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // Only components needs releasing here; base.Dispose releases the controls through the
            // form's Controls collection.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, sets their layout and styles, and wires the handlers in this file.
        /// Each grid column binds by DataPropertyName to the DS column of the same name, and the
        /// column order makes index 0 the 付款单编号 column.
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOtherPayout));
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.comboBoxPayoutCategory = new System.Windows.Forms.ComboBox();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshOtherPayoutList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.comboBoxOperationCategory = new System.Windows.Forms.ComboBox();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelDetailTip = new System.Windows.Forms.Label();
            this.付款单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.付款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.业务分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支出分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.付款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.支出账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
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
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // comboBoxPayoutCategory
            // 
            this.comboBoxPayoutCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayoutCategory.FormattingEnabled = true;
            this.comboBoxPayoutCategory.Location = new System.Drawing.Point(33, 148);
            this.comboBoxPayoutCategory.Name = "comboBoxPayoutCategory";
            this.comboBoxPayoutCategory.Size = new System.Drawing.Size(122, 20);
            this.comboBoxPayoutCategory.TabIndex = 25;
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
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(519, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(69, 16);
            this.labelKeyTip.TabIndex = 82;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(7, 134);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 12);
            this.label3.TabIndex = 53;
            this.label3.Text = "支出分类";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 81;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.label1.TabIndex = 80;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            // buttonRefreshOtherPayoutList
            // 
            this.buttonRefreshOtherPayoutList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshOtherPayoutList.Name = "buttonRefreshOtherPayoutList";
            this.buttonRefreshOtherPayoutList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshOtherPayoutList.TabIndex = 17;
            this.buttonRefreshOtherPayoutList.Text = "按照此日期范围刷新付款单列表&R";
            this.buttonRefreshOtherPayoutList.MouseLeave += new System.EventHandler(this.buttonRefreshOtherPayoutList_MouseLeave);
            this.buttonRefreshOtherPayoutList.Click += new System.EventHandler(this.buttonRefreshOtherPayoutList_Click);
            this.buttonRefreshOtherPayoutList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshOtherPayoutList_MouseMove);
            this.buttonRefreshOtherPayoutList.MouseHover += new System.EventHandler(this.buttonRefreshOtherPayoutList_MouseHover);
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
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.label4);
            this.panelFind.Controls.Add(this.comboBoxOperationCategory);
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.comboBoxPayoutCategory);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.label3);
            this.panelFind.Controls.Add(this.comboBoxBargainer);
            this.panelFind.Controls.Add(this.label7);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.comboBoxAccount);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            this.panelFind.Location = new System.Drawing.Point(7, 67);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 415);
            this.panelFind.TabIndex = 19;
            this.panelFind.Visible = false;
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
            this.dateTimePickerFindTo.TabIndex = 21;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(33, 45);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 20;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(7, 26);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "付款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(7, 349);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(88, 12);
            this.label4.TabIndex = 58;
            this.label4.Text = "业务分类";
            this.label4.Visible = false;
            // 
            // comboBoxOperationCategory
            // 
            this.comboBoxOperationCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOperationCategory.FormattingEnabled = true;
            this.comboBoxOperationCategory.Items.AddRange(new object[] {
            "- 所有业务 -",
            "付款",
            "付货款",
            "付借出资金",
            "付应付货款",
            "摊销"});
            this.comboBoxOperationCategory.Location = new System.Drawing.Point(32, 363);
            this.comboBoxOperationCategory.Name = "comboBoxOperationCategory";
            this.comboBoxOperationCategory.Size = new System.Drawing.Size(122, 20);
            this.comboBoxOperationCategory.TabIndex = 23;
            this.comboBoxOperationCategory.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClear.Location = new System.Drawing.Point(8, 316);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 35;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 316);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 37;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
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
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(7, 97);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "收款单位";
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(33, 111);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBargainer.TabIndex = 23;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 273);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "付款账户";
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(33, 246);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 31;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(33, 287);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 33;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 173);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(7, 245);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(33, 188);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 27;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(7, 210);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "付款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(7, 223);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(33, 224);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 29;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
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
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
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
            this.付款单编号,
            this.付款日期,
            this.业务分类,
            this.收款单位,
            this.支出分类,
            this.付款金额,
            this.摘要,
            this.支出账户,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(7, 67);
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
            this.dataGridViewList.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseLeave);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseMove);
            this.dataGridViewList.CellMouseEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellMouseEnter);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(630, 488);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 85;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(4, 488);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 86;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelDetailTip
            // 
            this.labelDetailTip.AutoSize = true;
            this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDetailTip.Location = new System.Drawing.Point(591, 47);
            this.labelDetailTip.Name = "labelDetailTip";
            this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
            this.labelDetailTip.TabIndex = 87;
            this.labelDetailTip.Text = "销售单详细信息";
            this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDetailTip.Visible = false;
            // 
            // 付款单编号
            // 
            this.付款单编号.DataPropertyName = "付款单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.付款单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.付款单编号.HeaderText = "付款单编号";
            this.付款单编号.Name = "付款单编号";
            this.付款单编号.ReadOnly = true;
            // 
            // 付款日期
            // 
            this.付款日期.DataPropertyName = "付款日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.付款日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.付款日期.HeaderText = "付款日期";
            this.付款日期.Name = "付款日期";
            this.付款日期.ReadOnly = true;
            // 
            // 业务分类
            // 
            this.业务分类.DataPropertyName = "业务分类";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.业务分类.DefaultCellStyle = dataGridViewCellStyle5;
            this.业务分类.HeaderText = "业务分类";
            this.业务分类.Name = "业务分类";
            this.业务分类.ReadOnly = true;
            // 
            // 收款单位
            // 
            this.收款单位.DataPropertyName = "收款单位";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.收款单位.DefaultCellStyle = dataGridViewCellStyle6;
            this.收款单位.HeaderText = "收款单位";
            this.收款单位.Name = "收款单位";
            this.收款单位.ReadOnly = true;
            // 
            // 支出分类
            // 
            this.支出分类.DataPropertyName = "支出分类";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.支出分类.DefaultCellStyle = dataGridViewCellStyle7;
            this.支出分类.HeaderText = "支出分类";
            this.支出分类.Name = "支出分类";
            this.支出分类.ReadOnly = true;
            // 
            // 付款金额
            // 
            this.付款金额.DataPropertyName = "付款金额";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle8.Format = "C2";
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle8.NullValue = null;
            this.付款金额.DefaultCellStyle = dataGridViewCellStyle8;
            this.付款金额.HeaderText = "付款金额";
            this.付款金额.Name = "付款金额";
            this.付款金额.ReadOnly = true;
            // 
            // 摘要
            // 
            this.摘要.DataPropertyName = "摘要";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle9.NullValue = null;
            this.摘要.DefaultCellStyle = dataGridViewCellStyle9;
            this.摘要.HeaderText = "摘要";
            this.摘要.Name = "摘要";
            this.摘要.ReadOnly = true;
            // 
            // 支出账户
            // 
            this.支出账户.DataPropertyName = "支出账户";
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.支出账户.DefaultCellStyle = dataGridViewCellStyle10;
            this.支出账户.HeaderText = "支出账户";
            this.支出账户.Name = "支出账户";
            this.支出账户.ReadOnly = true;
            // 
            // 经手人
            // 
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle11.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.经手人.DefaultCellStyle = dataGridViewCellStyle11;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            // 
            // FormOtherPayout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelDetailTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshOtherPayoutList);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(553, 220);
            this.Name = "FormOtherPayout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "付 一般付款";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormOtherPayout_Resize);
            this.Activated += new System.EventHandler(this.FormOtherPayout_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOtherPayout_KeyDown);
            this.Load += new System.EventHandler(this.FormOtherPayout_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ComboBox comboBoxPayoutCategory;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshOtherPayoutList;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// panelFind starts hidden at the grid's own location with width 165; buttonOpenFind_Click
        /// shows it and moves the grid aside.
        /// </summary>
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxBargainer;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.Button buttonOpenFind;
        /// <summary>
        /// The grid is read-only, with single full-row selection and no user adding or deleting, so
        /// its rows change only through DS.
        /// </summary>
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// The business-category combo and its label are hidden in the layout, so searches keep its
        /// first item, "- 所有业务 -".
        /// </summary>
        private System.Windows.Forms.ComboBox comboBoxOperationCategory;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// labelTotalMoney and labelWhereTip start hidden and are shown after the first load in
        /// Activated.
        /// </summary>
        private System.Windows.Forms.Label labelTotalMoney;
        private System.Windows.Forms.Label labelWhereTip;
        /// <summary>
        /// labelDetailTip sizes itself to the memo text and is moved with the mouse by the grid's
        /// MouseMove handler.
        /// </summary>
        private System.Windows.Forms.Label labelDetailTip;
        /// <summary>
        /// This column must stay first, because the ID is read from column index 0 throughout the
        /// form.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款单编号;
        /// <summary>
        /// 付款日期 is displayed in the long date format "D" with zh-CN formatting.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 业务分类;
        private System.Windows.Forms.DataGridViewTextBoxColumn 收款单位;
        private System.Windows.Forms.DataGridViewTextBoxColumn 支出分类;
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摘要;
        private System.Windows.Forms.DataGridViewTextBoxColumn 支出账户;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;
    }
}
