/*
 * Shows a list of loan-out records as a read-only grid and lets the user add, change, delete,
 * filter and total them. The grid is bound to DS, a copy of FormMain.LoanMoney.LoanMoneyListDS.
 * RefreshLoanMoneyList replaces that copy for the main date range, and FillDSByFilter refills it
 * from the master table when the find panel is used. AddDS, UpdateDS and DeleteDS patch single
 * rows of DS after edits elsewhere, and every change ends in ShowSummary, which rewrites the range
 * text and the money total. Before a record is modified or deleted, BargainerExist and then
 * AccountExist check the referenced party and account and can reactivate them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Globalization;

using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryCommon;

namespace WindowsApplicationMain.LoanMoney
{
    public partial class FormLoanMoney : Form
    {
        /// <summary>
        /// Form size captured in the constructor and refreshed on every Resize.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;

        /// <summary>
        /// The grid's Left before the find panel opened; closing the panel moves the grid back to
        /// this value.
        /// </summary>
        private int DX;

        /// <summary>
        /// Makes the one-time data load in FormLoanMoney_Activated run only on the first
        /// activation, not on every return to the form.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// The staff, party and account combo lists are filled only on the first opening of the
        /// find panel; later openings reuse them.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;
        /// <summary>
        /// Re-entrancy guard for column fitting: set while ResizeDataGridView runs, so that the
        /// ColumnWidthChanged it raises is not fitted a second time.
        /// </summary>
        private bool Layoutting = false;

        /// <summary>
        /// The grid's data source. It is a copy, so adding, changing or removing its rows changes
        /// only what is shown, not the master list in FormMain.LoanMoney.
        /// </summary>
        DataSet DS = new DataSet();
        /// <summary>
        /// Record number of the current row, saved when a column header is clicked, so the same
        /// record can be focused again after sorting.
        /// </summary>
        private string CurrentKeyValue = "";

        private DataSet DSAll = new DataSet();

        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
 
        /// <summary>
        /// Last pointer position in form coordinates, written by the buttons' MouseMove handlers
        /// and read by their MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// Controls and grid columns built in InitializeComponent. Each column's DataPropertyName
        /// matches a column of DS's first table, so the table must keep those column names.
        /// </summary>
        private Label label10;
        private ComboBox comboBoxStaff;
        private Label label9;
        private Label label11;
        private TextBox textBoxMoneyFrom;
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private Label labelKeyTip;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip;
        private Label label12;
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private Button buttonOpenFind;
        private Button buttonModify;
        private Button buttonDelete;
        private Button buttonNew;
        private Label label6;
        private ComboBox comboBoxBargainer;
        private Label label7;
        private TextBox textBoxMoneyTo;
        private ComboBox comboBoxAccount;
        private Label label2;
        private Label label8;
        private DateTimePicker dateTimePickerFrom;
        private Button buttonClose;
        private Button buttonRefreshLoanMoneyList;
        private Button buttonHelp;
        private Panel panelFind;
        private DataGridView dataGridViewList;
        private Button buttonClear;
        private Label label22;
        private Button buttonFind;
        private Label label21;
        private DateTimePicker dateTimePickerFindTo;
        private DateTimePicker dateTimePickerFindFrom;
        private Label label20;
        private Label labelWhereTip;
        private Label labelTotalMoney;
        private DataGridViewTextBoxColumn 借出资金单编号;
        private DataGridViewTextBoxColumn 借款日期;
        private DataGridViewTextBoxColumn 债务人;
        private DataGridViewTextBoxColumn 借款金额;
        private DataGridViewTextBoxColumn 摘要;
        private DataGridViewTextBoxColumn 支出账户;
        private DataGridViewTextBoxColumn 经手人;

        /// <summary>
        /// The form's starting size is recorded after InitializeComponent has applied the designed
        /// ClientSize.
        /// </summary>
        public FormLoanMoney()
        {
            InitializeComponent();

            WindowWidth = Width;
            WindowHeight = Height;
        }

        /// <summary>
        /// Sets up input mode, key handling, the default date range and permission limits before
        /// the form is first shown. The list itself is loaded later, on first activation.
        /// </summary>
        private void FormLoanMoney_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(Controls);

            // Lets FormLoanMoney_KeyDown see keys before the focused control does, which
            // Enter-to-Tab and Alt+Enter depend on.
            KeyPreview = true;

            Refresh();

            //----------------------------------------------------
            //时间选择设定

            int CurrentYear;
            int CurrentMonth;

            DateTime InputDate = DateTime.Now;
            CurrentYear = InputDate.Year;
            CurrentMonth = System.DateTime.Now.Month;

            // Builds the first day of the current month as text and parses it. For month 7 the
            // text ends in "/07/01".
            string ds = CurrentYear.ToString("0000") + "/" +
                CurrentMonth.ToString("00") + "/" +
                "01";
            DateTime FirstDayThisMonth = DateTime.Parse(ds);

            dateTimePickerFrom.Value = FirstDayThisMonth;
            
            // The year is carried over for December: NextMonth 13 becomes 1 and CurrentYear goes
            // up by one. The last-day calculation below then handles month lengths and leap years
            // without a table.
            int NextMonth = CurrentMonth + 1;
            if (NextMonth > 12)
            {
                NextMonth = 1;
                CurrentYear += 1;
            }

            string ds1 = CurrentYear.ToString("0000") + "/" +
                NextMonth.ToString("00") + "/" +
                "01";

            DateTime FirstDayNextMonth = DateTime.Parse(ds1);
            Calendar cal = CultureInfo.InvariantCulture.Calendar;
            // The first day of the next month minus one day is the last day of this month. For
            // month 2 this gives the 28th or 29th, and for month 12 it gives the 31st.
            DateTime LastDayThisMonth = cal.AddDays(FirstDayNextMonth, -1);

            dateTimePickerTo.Value = LastDayThisMonth;

            // Without modify permission, editing and deleting are turned off on both the buttons
            // and the context menu. EnableButtons(true) never turns the buttons back on for such
            // users.
            if (FormMain.currentStaffModifyPermission == false)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// The first activation maximizes the form and loads the list behind a wait message, with
        /// the buttons disabled so no action starts while loading.
        /// </summary>
        private void FormLoanMoney_Activated(object sender, EventArgs e)
        {
            if (FirstActive == true)
            {
                WindowState = FormWindowState.Maximized;

                Refresh();

                FirstActive = false;

                EnableButtons(false);

                ClassLibraryCommon.ClassWaitMessage WaitMessage =
                    new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

                WaitMessage.Show();

                    RefreshLoanMoneyList();

                WaitMessage.Hide();

                EnableButtons(true);

                // The summary labels are hidden in the designer and shown only after the first
                // load, when ShowSummary has filled them.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;

                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Reloads the master list for the main date range and rebinds the grid to a fresh copy. On
        /// failure a message is shown and DS and the grid keep their old contents.
        /// </summary>
        private void RefreshLoanMoneyList()
        {
            Calendar cal = CultureInfo.InvariantCulture.Calendar;

            DateTime DateFrom = dateTimePickerFrom.Value.Date;
            // The end is the midnight that starts the day after the chosen end date, and both
            // dates drop their time of day. Picking days 1 to 31 gives a range from day 1 00:00 to
            // the next month's day 1 00:00.
            DateTime DateTo = cal.AddDays(dateTimePickerTo.Value.Date, 1);

            string ErrorMessage = "";

            FormMain.LoanMoney.Loaded = false; // 强制装载
            if (FormMain.LoanMoney.Load(DateFrom, DateTo, ref ErrorMessage))
            {
                DS.Clear();
                // DS is replaced by a new copy rather than filled, so the grid is rebound below to
                // the new object; DataMember needs the copy to have at least one table.
                DS = FormMain.LoanMoney.LoanMoneyListDS.Copy();

                // Columns come only from the designer; without this, binding would add a column
                // for every field, including ones not meant to be shown.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;

                ShowSummary();
            }
            else
            {
                // 错误信息的标记号是：0503121745

                ErrorMessage += "错误代码：0503121745。装载借款单失败。\n";

                MessageBox.Show(this, ErrorMessage, "装载借款单列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Turns the toolbar buttons and main date pickers on or off together around long loads.
        /// Modify and Delete follow the user's permission when turned on.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonNew.Enabled = State;
            if (State == false)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission == true)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            buttonOpenFind.Enabled = State;
            buttonRefreshLoanMoneyList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;

            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// An empty record number and row -1 open FormInputLoanMoney for a new record; any row it
        /// adds to this list happens through the form's public methods.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputLoanMoney Form = new FormInputLoanMoney(this, "", -1);
            Form.ShowDialog(this);

            dataGridViewList.Focus();
        }

        /// <summary>
        /// Opens the current row's record for editing. The ID in column 0 is looked up in the
        /// master table, not in DS, because FormInputLoanMoney is given a row index into
        /// FormMain.LoanMoney.LoanMoneyListDS.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";

            if (dataGridViewList.CurrentRow != null)
            {
                string CurrentValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                CurrentValue = CurrentValue.Trim();

                int RowNumber = -1;
                string BargainerName = "";
                string AccountName = "";
                // GetRowNumber also returns the record's party and account names, which are
                // checked next. If the ID is not found it shows its own message and leaves
                // RowNumber at -1 and both names empty.
                GetRowNumber(CurrentValue, ref RowNumber, ref BargainerName, ref AccountName);

                bool Flag = true;

                // The account is checked only if the party check passed, so the user is never
                // asked about the account after refusing to restore the party.
                if (BargainerExist(BargainerName, ref ErrorMessage) == false)
                    Flag = false;
                else if (AccountExist(AccountName, ref ErrorMessage) == false)
                    Flag = false;

                if (Flag == true)
                {
                    FormInputLoanMoney Form = new FormInputLoanMoney(this, CurrentValue, RowNumber);
                    Form.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的借款单。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            dataGridViewList.Focus();
        }

        /// <summary>
        /// Moves the current cell to the first row whose record number matches LoanMoneyID,
        /// ignoring case. With no match the selection stays where it was.
        /// </summary>
        public void SelectRow(string LoanMoneyID)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (LoanMoneyID.ToUpper()==dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Deletes the current row's record after a Yes/No confirmation. The same party and account
        /// checks used for modifying must pass first, since either may need restoring before the
        /// record can be touched.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string CurrentValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                CurrentValue = CurrentValue.Trim();

                if (MessageBox.Show(this, "是否删除借款单编号为 “" + CurrentValue + "” 的借款单？" +
                    "\n删除借款单时，系统会自动退回和该借款单有关的所有账目。" +
                    "\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    string ErrorMessage = "";

                    int RowNumber = -1;
                    string BargainerName = "";
                    string AccountName = "";
                    GetRowNumber(CurrentValue, ref RowNumber, ref BargainerName, ref AccountName);

                    bool Flag = true;

                    if (BargainerExist(BargainerName, ref ErrorMessage) == false)
                        Flag = false;
                    else if (AccountExist(AccountName, ref ErrorMessage) == false)
                        Flag = false;

                    if (Flag == true)
                    {
                        if (DeleteLoanMoney(CurrentValue, ref ErrorMessage) == true)
                        {
                            dataGridViewList.Focus();

                            // After DeleteDS removes the row, the grid's current cell has moved to
                            // a neighbouring row; selecting that row keeps a visible highlight.
                            // When the grid is empty, Y is -1 and nothing is selected.
                            int Row = dataGridViewList.CurrentCellAddress.Y;
                            if (Row >= 0)
                                dataGridViewList.Rows[Row].Selected = true;
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "删除借款单失败",
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            dataGridViewList.Focus();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的借款单。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            dataGridViewList.Focus();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // 删除借款单记录
        public bool DeleteLoanMoney(string LoanMoneyID, ref string ErrorMessage)
        {
            bool Result = false;

            if (FormMain.LoanMoney.Delete(LoanMoneyID, ref ErrorMessage)==true)
            {
                DeleteDS(LoanMoneyID);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Shows a record already present in the master list by copying its fields into a new DS
        /// row. If the ID is not in the master table, nothing is added.
        /// </summary>
        public void AddDS(string LoanMoneyID)
        {
            // 新加的数据，要看看是否在 UI DataGrid 里表现出来
            string filter1 = "借出资金单编号='" + LoanMoneyID + "'";

            DataRow[] NewRow1 =
                FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Select(filter1);
            if (NewRow1.Length > 0)
            {
                DataRow NewRow;
                NewRow = DS.Tables[0].NewRow();
                
                NewRow["用户编号"] = NewRow1[0]["用户编号"];
                NewRow["借出资金单编号"] = NewRow1[0]["借出资金单编号"];
                NewRow["借款日期"] = NewRow1[0]["借款日期"];
                NewRow["债务人"] = NewRow1[0]["债务人"];
                NewRow["借款金额"] = NewRow1[0]["借款金额"];
                NewRow["摘要"] = NewRow1[0]["摘要"];
                NewRow["支出账户"] = NewRow1[0]["支出账户"];
                NewRow["经手人"] = NewRow1[0]["经手人"];

                // Finds the first row whose record number sorts after the new one and inserts
                // before it, so a list sorted by ID stays sorted. With IDs "A1" and "A3", new "A2"
                // gets RowNumber 1 and lands between them; if none sorts after it, RowNumber stays
                // -1 and the row is appended.
                int RowNumber = -1;

                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string TempValue = DS.Tables[0].Rows[i]["借出资金单编号"].ToString();
                    if (TempValue.CompareTo(LoanMoneyID) > 0)
                    {
                        RowNumber = i;
                        break;
                    }
                }

                if (RowNumber >= 0)
                    DS.Tables[0].Rows.InsertAt(NewRow, RowNumber);
                else
                    DS.Tables[0].Rows.Add(NewRow);

                ShowSummary();
            }
        }

        /// <summary>
        /// Rewrites the first DS row whose record number equals OldLoanMoneyID, trimmed and
        /// ignoring case, with the new values, including a possibly new ID. The row keeps its
        /// position even if the new ID would sort elsewhere; with no match nothing changes.
        /// </summary>
        public void UpdateDS(string OldLoanMoneyID, string LoanMoneyID, 
            DateTime LoanMoneyDate, string Bargainer, Decimal Money, string Abstract,
            string Account, string Staff)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["借出资金单编号"].ToString().Trim().ToUpper() ==
                    OldLoanMoneyID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["借出资金单编号"] = LoanMoneyID;
                    DS.Tables[0].Rows[i]["借款日期"] = LoanMoneyDate;
                    DS.Tables[0].Rows[i]["债务人"] = Bargainer;
                    DS.Tables[0].Rows[i]["借款金额"] = Money;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["支出账户"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    ShowSummary();
                    break;
                }
            }
        }

        /// <summary>
        /// Removes only the first row whose record number matches, trimmed and ignoring case, and
        /// refreshes the totals. With no match DS and the labels stay as they were.
        /// </summary>
        public void DeleteDS(string LoanMoneyID)
        {
            for (int i=0; i<DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["借出资金单编号"].ToString().Trim().ToUpper() ==
                    LoanMoneyID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    ShowSummary();
                    break;
                }
            }
        }

        /// <summary>
        /// Rewrites labelWhereTip to describe the current range and labelTotalMoney to show the sum
        /// of the grid's amount column. The button caption tells which mode is active: "打开查找&amp;F"
        /// means the panel is closed and the main dates apply.
        /// </summary>
        private void ShowSummary()
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                labelWhereTip.Text = "汇总范围：" + "自" +
                    dateTimePickerFrom.Value.ToLongDateString() +
                    "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                labelWhereTip.Text = "汇总范围：" + "自" +
                    dateTimePickerFindFrom.Value.ToLongDateString() +
                    "到" + dateTimePickerFindTo.Value.ToLongDateString();

                // Each combo adds a clause only when its text is not empty and not one of the two
                // placeholder captions, so an unset criterion is left out of the description.
                if (comboBoxBargainer.Text.Trim() != "- 请选择 -" &&
                    comboBoxBargainer.Text.Trim() != "- 请输入或选择 -" &&
                    comboBoxBargainer.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，债务人为" + comboBoxBargainer.Text.Trim();
                }

                if (comboBoxAccount.Text.Trim() != "- 请选择 -" &&
                    comboBoxAccount.Text.Trim() != "- 请输入或选择 -" &&
                    comboBoxAccount.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，支出账户为" + comboBoxAccount.Text.Trim();
                }

                if (comboBoxStaff.Text.Trim() != "- 请选择 -" &&
                    comboBoxStaff.Text.Trim() != "- 请输入或选择 -" &&
                    comboBoxStaff.Text.Trim() != "")
                {
                    labelWhereTip.Text += "，经手人为" + comboBoxStaff.Text.Trim();
                }

                // Both amount boxes filled are shown as a range; only one filled is shown as a
                // single amount, which matches FillDSByFilter using equality when only one bound
                // is given.
                if (textBoxMoneyFrom.Text.Trim()!="" && textBoxMoneyTo.Text.Trim()!="")
                {
                    labelWhereTip.Text += "，借款金额范围从" + textBoxMoneyFrom.Text.Trim()
                        + "到" + textBoxMoneyTo.Text.Trim();
                }
                else
                {
                    if (textBoxMoneyFrom.Text.Trim() != "")
                    {
                        labelWhereTip.Text += "，借款金额为" + textBoxMoneyFrom.Text.Trim();
                    }
                    else if (textBoxMoneyTo.Text.Trim() != "")
                    {
                        labelWhereTip.Text += "，借款金额为" + textBoxMoneyTo.Text.Trim();
                    }
                }
            }

            // Sums over the grid's rows, so it follows what is displayed, including after
            // filtering. Each cell is parsed from its text: amounts 12.5 and 7.25 give "合计：19.75",
            // and an empty grid gives "合计：0.00".
            Decimal TotalMoney = 0;

            for (int Row = 0; Row < dataGridViewList.RowCount; Row++)
            {
                Decimal OrderMoney = Decimal.Parse(
                    dataGridViewList["借款金额", Row].Value.ToString());
 
                TotalMoney += OrderMoney;
            }

            labelTotalMoney.Text = "合计：" + TotalMoney.ToString("0.00");
        }

        /// <summary>
        /// Header double-clicks have RowIndex -1 and are ignored. The Enabled check makes
        /// double-click respect the modify permission just as the button does.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, 
            DataGridViewCellEventArgs e)
        {
            if ((e.RowIndex >= 0) && (buttonModify.Enabled == true))
                buttonModify_Click(sender, e);
        }

        /// <summary>
        /// Runs before the focused control's KeyDown because KeyPreview is on. Alt+Enter runs a
        /// search only while the find panel is open; plain Enter is turned into Tab so Enter moves
        /// between fields.
        /// </summary>
        private void FormLoanMoney_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (e.Alt == true)
                {
                    if (buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    e.Handled = true;
                }
                else
                    SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Same guarded reload as the first activation: buttons off, wait message, reload from the
        /// main date pickers, buttons back on.
        /// </summary>
        private void buttonRefreshLoanMoneyList_Click(object sender, EventArgs e)
        {
            EnableButtons(false);

                ClassLibraryCommon.ClassWaitMessage WaitMessage =
                    new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

                WaitMessage.Show();

                    RefreshLoanMoneyList();

                WaitMessage.Hide();

                EnableButtons(true);
        }

        /// <summary>
        /// The context-menu items forward to the button handlers, so permission and selection
        /// checks stay in one place.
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
        /// The Hover handlers place the shortcut hint 20 pixels right of and below the pointer
        /// position recorded by the matching MouseMove. For buttonNew, e.X 30 gives MouseX 38,
        /// since Left is 8, and a hint Left of 58.
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// e.X is relative to the button, so adding its Left gives form coordinates. The top-row
        /// buttons sit near the top of the form, so e.Y is used as is.
        /// </summary>
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // buttonClose is anchored at the right edge; shifting the hint 64 pixels left keeps it
            // from running past the window edge.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshLoanMoneyList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshLoanMoneyList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshLoanMoneyList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshLoanMoneyList.Left;
            // This button sits on the second row at Top 39, so about 32 pixels are added to e.Y to
            // place the hint below it rather than over the top row.
            MouseY = e.Y + 32;
        }

        /// <summary>
        /// Insert adds, Delete removes only when deleting is enabled, and Return opens the current
        /// row for editing. Return is always marked handled so the grid does not move to the next
        /// row.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
                return;
            }
            if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled == true)
                {
                    buttonDelete_Click(sender, e);
                    return;
                }
            }
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (buttonModify.Enabled == true)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// A right click over a row shows Modify and Delete in the context menu and makes that row
        /// current unless it is already selected. Elsewhere only New is shown; indexes 1 and 2 are
        /// the second and third items added in the designer.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo MyHitTestInfo = dataGridViewList.HitTest(e.X, e.Y);
                if (MyHitTestInfo.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;

                    if (dataGridViewList.Rows[MyHitTestInfo.RowIndex].Selected == false)
                    {
                        dataGridViewList.CurrentCell =
                            dataGridViewList[0, MyHitTestInfo.RowIndex];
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
                DataGridView.HitTestInfo MyHitTestInfo = dataGridViewList.HitTest(e.X, e.Y);
                // A left click on a header will sort; the current record number is saved first so
                // dataGridViewList_Sorted can move the cursor back to that record.
                if (MyHitTestInfo.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentRow != null)
                    {
                        CurrentKeyValue = dataGridViewList[0,
                            dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// Makes the row whose record number exactly equals CurrentKeyValue current. Unlike
        /// SelectRow the match is case-sensitive; with no match the current cell is left where the
        /// sort put it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i=0; i< dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString()==CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Re-fits the columns when the user drags a column width. Callers that already hold
        /// Layoutting skip this, which stops the fitting from triggering itself.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender,
            DataGridViewColumnEventArgs e)
        {
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(
                    ref dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// Opens or closes the find panel, using the button caption as the only record of which
        /// state the form is in. ShowSummary reads the same caption, so the two texts must stay in
        /// step.
        /// </summary>
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // The combo lists are fetched once, on the first opening; FinderBaseInfoLoaded
                // stays true for the life of the form.
                if (FinderBaseInfoLoaded == false)
                {
                    // 在客户端装载数据量可能比较大的几个表单的基础信息到本地
                    ClassLibraryCommon.ClassWaitMessage WaitMessage =
                        new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

                    WaitMessage.Show();
                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    WaitMessage.Hide();
                }

                buttonOpenFind.Text = "关闭查找&F";

                panelFind.Show();

                // The panel takes the space at the grid's left. With both at Left 6 and the panel
                // 165 wide, the grid moves to Left 171 and its width goes from 768 to 603.
                DX = dataGridViewList.Left;
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;

                dataGridViewList.Width -= panelFind.Size.Width;

                panelFind.Top = dataGridViewList.Top;
                panelFind.Height = dataGridViewList.Height;

                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(
                    ref dataGridViewList);
                Layoutting = false;

                // The search starts from the main range, and the main pickers and refresh button
                // are disabled while the panel is open, because searches use the panel's own
                // dates.
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value = dateTimePickerTo.Value;

                dateTimePickerFrom.Enabled = false;
                dateTimePickerTo.Enabled = false;

                buttonRefreshLoanMoneyList.Enabled = false;

                // Every opening resets party, account, staff and amount criteria, but not the
                // copied dates.
                buttonClear_Click(sender, e);

                dateTimePickerFindFrom.Focus();

            }
            else
            {
                // Closing restores the grid's Left and width and re-enables the main range
                // controls. DS is not reloaded, so the grid keeps the last search's rows until the
                // list is refreshed.
                buttonOpenFind.Text = "打开查找&F";

                panelFind.Hide();

                dataGridViewList.Left = DX;
                dataGridViewList.Width += panelFind.Size.Width;
                
                panelFind.Top = dataGridViewList.Top;

                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(
                    ref dataGridViewList);
                Layoutting = false;

                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled = true;

                buttonRefreshLoanMoneyList.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the three find combos and puts each on its first entry, which requires each list
        /// to hold at least one item after filling.
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            LoadStaffList();
            comboBoxStaff.SelectedIndex = 0;

            LoadBargainerList();
            comboBoxBargainer.SelectedIndex = 0;

            LoadAccountList();
            comboBoxAccount.SelectedIndex = 0;
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";

            if (FormMain.Staff.Load(ref ErrorMessage) == true)
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            else
            {
                ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";

                MessageBox.Show(this, ErrorMessage,
                    "装载员工信息列表失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        private void LoadBargainerList()
        {
            string ErrorMessage = "";

            // Uses the same arguments as the reload in BargainerExist, so both fill
            // FormMain.Bargainer the same way.
            if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage) == true)
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            else
            {
                ErrorMessage += "错误代码：0503142040。装载供货商信息列表失败。\n";

                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadAccountList()
        {
            string ErrorMessage = "";

            if (FormMain.Account.Load(ref ErrorMessage) == true)
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            else
            {
                ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";

                MessageBox.Show(this, ErrorMessage,
                    "装载资金账户信息列表失败", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Column widths are re-fitted to the new size with Layoutting held, so the width changes
        /// this causes do not re-run the fitting.
        /// </summary>
        private void FormLoanMoney_Resize(object sender, EventArgs e)
        {
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(
                ref dataGridViewList);
            Layoutting = false;

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// On Enter, a non-empty minimum amount is checked with IsValidNumber; an empty box is
        /// accepted and means no minimum. When invalid, focus returns to the box with its text
        /// selected for retyping.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(
                        textBoxMoneyFrom.Text.Trim()) == false)
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字" +
                            "（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same Enter check as for the minimum, applied to the maximum amount.
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(
                        textBoxMoneyTo.Text.Trim()) == false)
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字" +
                            "（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "金额无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();

                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Runs a search: validates the criteria, reloads the master list for the panel's date
        /// range, then copies the matching rows into DS. The end date is widened to the next day's
        /// midnight, just as in RefreshLoanMoneyList.
        /// </summary>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";

            Calendar cal = CultureInfo.InvariantCulture.Calendar;

            DateTime DateFrom = dateTimePickerFindFrom.Value.Date;
            DateTime DateTo = cal.AddDays(dateTimePickerFindTo.Value.Date, 1);

            if (WhereDataValid(ref ErrorMessage) == true)
            {
                if (FormMain.LoanMoney.Load(DateFrom, DateTo, ref ErrorMessage) == true)
                {
                    FillDSByFilter();
                    ShowSummary();

                    // A search with no matches leaves the grid empty and says so, rather than
                    // keeping the old rows.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。",
                            "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0608100900。查找借款单失败。\n";

                    MessageBox.Show(this, ErrorMessage, "查找借款单失败", MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Collects every problem before reporting, so the user sees all invalid criteria at once.
        /// The result depends only on whether ErrorMessage is non-empty after all checks, which is
        /// why it is cleared first.
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool Result = true;

            ErrorMessage = "";

            // Party names may be up to 100 characters and staff names up to 20; the account combo
            // is a drop-down list, so its text is not length-checked.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(),
                100, "资金往来单位", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(),
                20, "经手人", ref ErrorMessage);

            if (textBoxMoneyFrom.Text.Trim()!="")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim())
                    == false)
                {
                    ErrorMessage += "借款金额范围的最小范围必须为不大于14位的数字" +
                        "（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()) == false)
                {
                    ErrorMessage += "借款金额范围的最大范围必须为不大于14位的数字" +
                        "（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                Result = false;
            }

            return Result;
        }

        /// <summary>
        /// Builds a DataTable.Select expression from the find criteria and refills DS with the
        /// master rows that match. Single quotes are doubled so names stay inside their literals:
        /// O'Neil becomes 'O''Neil'.
        /// </summary>
        private void FillDSByFilter()
        {
            string filter = "";

            // 经手人
            string StaffName = comboBoxStaff.Text.Trim();
            if (StaffName != "- 请选择 -" && StaffName != "- 请输入或选择 -" && StaffName != "")
            {
                filter += "经手人='" + StaffName.Replace("'", "''") + "' AND ";
            }

            // 往来单位
            string BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -" && BargainerName != "")
            {
                filter += "债务人='" + BargainerName.Replace("'", "''") + "' AND ";
            }

            // 资金账户
            string AccountName = comboBoxAccount.Text.Trim();
            if (AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -" && AccountName != "")
            {
                filter += "支出账户='" + AccountName.Replace("'", "''") + "' AND ";
            }

            // 借出资金金额
            string FromMoney = textBoxMoneyFrom.Text.Trim();
            string ToMoney = textBoxMoneyTo.Text.Trim();
            // One amount alone means an exact match, and two amounts mean an inclusive range. With
            // only 100 in the minimum box the clause is 借款金额=100; with 100 and 500 it is 借款金额>=100
            // AND 借款金额<=500.
            if (FromMoney != "" && ToMoney == "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(FromMoney) == true)
                {
                    filter += "借款金额=" + decimal.Parse(FromMoney).ToString() + " AND ";
                }
            }
            else if (FromMoney == "" && ToMoney != "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(ToMoney) == true)
                {
                    filter += "借款金额=" + decimal.Parse(ToMoney).ToString() + " AND ";
                }
            }
            else if (FromMoney != "" && ToMoney != "")
            {
                if ((ClassLibraryCommon.ClassData.IsValidNumber(FromMoney) == true) &&
                    (ClassLibraryCommon.ClassData.IsValidNumber(ToMoney) == true))
                {
                    filter += "借款金额>=" + decimal.Parse(FromMoney).ToString() +
                        " AND 借款金额<=" + decimal.Parse(ToMoney).ToString() + " AND ";
                }
            }

            // Each clause ends with " AND ", five characters, so the trailing one is cut. For
            // staff X with no other criteria the result is 经手人='X'. An empty filter makes Select
            // return every row.
            if (filter.Length > 0)
                filter = filter.Substring(0, filter.Length - 5);  // 删除最后的 AND

            DataRow[] MeetRows;

            MeetRows = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Select(filter);

            // Clear keeps the table's columns, so the grid's bound columns stay valid while the
            // rows are replaced.
            DS.Clear();

            for (int i = 0; i < MeetRows.Length; i++)
            {
                DataRow NewRow1 = DS.Tables[0].NewRow();
                NewRow1["借出资金单编号"] = MeetRows[i]["借出资金单编号"];
                NewRow1["借款日期"] = MeetRows[i]["借款日期"];
                NewRow1["债务人"] = MeetRows[i]["债务人"];
                NewRow1["借款金额"] = MeetRows[i]["借款金额"];
                NewRow1["摘要"] = MeetRows[i]["摘要"];
                NewRow1["支出账户"] = MeetRows[i]["支出账户"];
                NewRow1["经手人"] = MeetRows[i]["经手人"];
                DS.Tables[0].Rows.Add(NewRow1);
            }
        }

        /// <summary>
        /// Finds the master-table row for LoanMoneyID, ignoring case, and returns its index, party
        /// and account. The index refers to FormMain.LoanMoney.LoanMoneyListDS, which may differ
        /// from the grid row after sorting or filtering.
        /// </summary>
        private void GetRowNumber(string LoanMoneyID, ref int RowNumber,
            ref string BargainerName, ref string AccountName)
        {
            bool Found = false;
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";

            for (int i = 0; i < FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows.Count; i++)
            {
                if (LoanMoneyID.ToUpper() == FormMain.LoanMoney.LoanMoneyListDS.Tables[0].
                    Rows[i]["借出资金单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    BargainerName = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[i]["债务人"].ToString();
                    AccountName = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[i]["支出账户"].ToString();
                    Found = true;
                    break;
                }
            }

            if (Found == false)
            {
                MessageBox.Show(this, "准备借款单基本信息失败，请将此问题向管理员汇报。",
                    "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 检查往来单位是否存在
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool Result = true;

            if (BargainerName != "" && BargainerName != "- 请选择 -" &&
                BargainerName != "- 请输入或选择 -")
            {
                if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage) == true)
                {
                    // 记住：BargainerName 这里有可能是 " 一般往来单位“，得先改回来
                    if (BargainerName.Trim() == "一般往来单位")
                    {
                        BargainerName = " 一般往来单位";
                    }

                    // The state text is searched for two markers. It must contain "资金往来单位" for the
                    // party to be a funds party, and "失效" means that party has been deleted; each
                    // case asks the user before changing anything.
                    string CompanyState = FormMain.Bargainer.BargainerNameState(
                        BargainerName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (CompanyState.IndexOf("资金往来单位") >= 0)
                        {
                            if (CompanyState.IndexOf("失效") >= 0)
                            {
                                DialogResult YesOrNo = MessageBox.Show(this,
                                    "这张借款单中的资金往来单位 “" + BargainerName + "” 已被您删除。\n\n" +
                                    "若要修改或删除这张借款单，则系统首先会在往来单位管理中自动恢复" +
                                    "此资金往来单位及其与您的历史往来信息。" +
                                    "\n\n您是否仍要修改或删除这张借款单并同时恢复资金往来单位 “" +
                                    BargainerName + "” 吗？",
                                    "请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question);
                                if (YesOrNo == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.ActiveBargainer(BargainerName,
                                        ref ErrorMessage) == false)
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        Result = false;
                                    }
                                    else
                                    {
                                        // After restoring a party the cached list is marked stale,
                                        // so the next Load reads it again with the restored entry.
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                }
                                else
                                    Result = false;
                            }
                        }
                        else
                        {
                            if (MessageBox.Show(this,
                                "该借款单涉及的资金往来单位 “" + BargainerName + "” 的往来属性已经不是资金往来单位，如果您仍然坚持修改或删除这张借款单，则系统会自动恢复 “" +
                                BargainerName + "” 的往来属性为资金往来单位。" +
                                "\n您现在是否仍想修改或删除这张借款单，并同时恢复 “" +
                                BargainerName + "” 为资金往来单位？",
                                "请确认", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // A party whose type no longer includes funds is switched back
                                // through SystemAutoAdd; choosing No, or a failed update, stops
                                // the edit or delete.
                                if (FormMain.Bargainer.SystemAutoAdd(BargainerName, false,
                                    ref ErrorMessage) == false)
                                {
                                    MessageBox.Show(this, ErrorMessage, "更新往来单位失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Result = false;
                                }
                            }
                            else
                                Result = false;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return Result;
        }

        // 检查资金账户是否存在
        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            bool Result = true;

            if (AccountName != "" && AccountName != "- 请选择 -" &&
                AccountName != "- 请输入或选择 -")
            {
                if (FormMain.Account.Load(ref ErrorMessage) == true)
                {
                    string State = FormMain.Account.AccountNameState(AccountName,
                        ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (State != "有效")
                        {
                            DialogResult YesOrNo = MessageBox.Show(this,
                                "该借款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张借款单。" +
                                "如果您需要修改或删除这张借款单，您需要先恢复 “" +
                                AccountName + "” 的基本信息。\n您现在是否想要恢复 “" +
                                AccountName + "” 的基本信息？",
                                "请确认是否恢复已删除数据",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (YesOrNo == DialogResult.Yes)
                            {
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage)
                                    == false)
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    Result = false;
                                }
                                else
                                {
                                    // The account cache is marked stale after a restore, so later
                                    // loads include the restored account.
                                    FormMain.Account.Loaded = false;
                                }
                            }
                            else
                                Result = false;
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

            return Result;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Resets the find criteria to each combo's first entry and empties both amount boxes. It
        /// is also called on every opening of the find panel.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            comboBoxBargainer.SelectedIndex = 0;
            comboBoxAccount.SelectedIndex = 0;
            comboBoxStaff.SelectedIndex = 0;

            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            // buttonClear is inside panelFind, so the panel's offset is added to turn the
            // button-relative position into form coordinates. The hint is then placed 10 pixels
            // down instead of 20.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same panel-offset conversion as for buttonClear, for the Find button's hint.
        /// </summary>
        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        /// <summary>
        /// Re-fits the columns whenever the grid changes size, including when the find panel opens
        /// or closes.
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(
                ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// Checks the party typed into the find panel when focus leaves it. Moving to Clear or
        /// Close skips the check, so the user can always reset or leave without fixing the entry
        /// first.
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            if ((this.ActiveControl != this.buttonClear) &&
                (this.ActiveControl != this.buttonClose))
            {
                string TempValue = comboBoxBargainer.Text.Trim();

                // Empty text or a placeholder is turned back into the first entry, so no error is
                // raised for an unset criterion.
                if (TempValue == "" || TempValue == "- 请选择 -" || TempValue == "- 请收入或选择 -")
                {
                    comboBoxBargainer.SelectedIndex = 0;
                }

                // SelectedIndex below 0 means the text matches no list item. Decode then tries to
                // resolve the typed text to a known party; on success the text is replaced with
                // that party's full name, and on failure focus returns to the combo with the text
                // selected.
                if (comboBoxBargainer.SelectedIndex < 0)
                {
                    string InputValue = comboBoxBargainer.Text.Trim();

                    DataRow ReturnRow =
                        FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();

                    ReturnRow =
                        FormMain.Bargainer.Decode(InputValue);

                    if (ReturnRow != null)
                    {
                        string ReturnValue = ReturnRow["往来单位名称"].ToString();
                        comboBoxBargainer.Text = ReturnValue;
                    }
                    else
                    {
                        MessageBox.Show(this,
                            "您输入的资金往来单位或编码无效，" +
                            "请您重新选择或输入。\n\n" +
                            "您可以在列表中选择一个已有的资金往来单位，也可以输入该" +
                            "资金往来单位的名称或助记码（或其中的一部分）输入一个已有的" +
                            "资金往来单位。\n\n",
                            "资金往来单位或编码无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        comboBoxBargainer.SelectAll();
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }
    }
}
