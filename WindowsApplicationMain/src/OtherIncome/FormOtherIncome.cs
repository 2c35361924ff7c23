/*
 * Lists receipt records for a date range in a read-only grid bound to DS, which is a separate copy
 * of FormMain.OtherIncome.IncomeListDS, not the shared table itself. Load sets the main range to
 * the current month, and the first Activated event loads that range through
 * RefreshOtherIncomeList; the refresh button reloads any chosen range the same way. Edits open
 * FormInputOtherIncome, while the public AddDS, UpdateDS, DeleteDS and SelectRow let other code
 * change DS without a reload. The find panel reloads FormMain's table for its own dates, and
 * FillDSByFilter then copies the matching rows into DS. ShowSummary rebuilds the caption and total
 * after each change to DS.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace WindowsApplicationMain.OtherIncome
{
    /// <summary>
    /// Lists general income receipts for a date range, with add, edit, delete and a side panel for
    /// searching by payer, category, handler, account and amount.
    /// </summary>
    public class FormOtherIncome : System.Windows.Forms.Form
    {
        #region 窗体全局变量

        /// <summary>
        /// Cleared by the first Activated event, so the list loads itself only once; every later
        /// load comes from the refresh or find buttons.
        /// </summary>
        private bool FirstActive = true;                    //标记窗体是否是第一次激活
        /// <summary>
        /// Captured in the constructor right after InitializeComponent, so it holds the designer
        /// size, not the maximized size the form opens with.
        /// </summary>
        private int WindowWidth;                            //当前窗体的宽度
        private int WindowHeight;                           //当前窗体的长度
        /// <summary>
        /// Holds the grid's Left from before the find panel opened, so closing the panel can
        /// restore it.
        /// </summary>
        private int DX;                                     //用于设置窗体收款单列表及查找面版的宽度，保持窗体的高度和收款单列表的宽度一致

        /// <summary>
        /// Bound to the grid. RefreshOtherIncomeList swaps in a new copy, while FillDSByFilter,
        /// AddDS, UpdateDS and DeleteDS change the rows of its first table in place, and
        /// ShowSummary totals whatever the grid shows from it.
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();     //用于存储单据列表的数据集
        /// <summary>
        /// Written only by a left click on a column header and read only by SetListFoucs after the
        /// sort, so it holds the receipt ID the cursor should return to.
        /// </summary>
        private string CurrentKeyValue = "";                //用于标记当前记录的单据编号

        private System.Data.DataSet DSAll = new System.Data.DataSet();  //用于从FormMain源数据集筛选数据使用的数据集

        private DateTime DataDateFrom = DateTime.Now;           // 源数据固定期间（始）
        private DateTime DataDateTo = DateTime.Now;             // 源数据固定期间（终）

        /// <summary>
        /// Once set, it stays true for this form instance, so reopening the find panel reuses the
        /// filled combo boxes. A list whose load failed stays empty from then on.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;              //标记查找面版下拉框是否已经被装载

        /// <summary>
        /// Set while code resizes grid columns, so ColumnWidthChanged does not resize again.
        /// </summary>
        private bool Layoutting = false;                        //标记单据列表是否正处于布局阶段，避免发生死循环

        /// <summary>
        /// Form coordinates built by each button's MouseMove handler. The matching MouseHover
        /// handler places labelKeyTip at an offset from them, so a hover tip always follows the
        /// latest move over that button.
        /// </summary>
        private int MouseX;                                     //记录鼠标目前的 X 坐标
        private int MouseY;                                     //记录鼠标目前的 Y 坐标
        #endregion
        /// <summary>
        /// Holds the components created with this container, such as contextMenuStrip, so Dispose
        /// can release them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TextBox textBoxMoneyTo;
        private Label label10;
        private Label label11;
        private TextBox textBoxMoneyFrom;
        private Label label9;
        private ComboBox comboBoxStaff;
        private Label label8;
        private ComboBox comboBoxAccount;
        private Label label7;
        private ComboBox comboBoxBargainer;
        private Label label6;
        private Label label12;
        private Button buttonOpenFind;
        /// <summary>
        /// The designer column order matters here: code reads column 0 as the receipt ID, while the
        /// 业务分类 and 收款金额 columns are read by name.
        /// </summary>
        private DataGridView dataGridViewList;
        /// <summary>
        /// Item order is 新增, 修改, 删除, and dataGridViewList_MouseDown shows or hides items 1 and 2 by
        /// that index.
        /// </summary>
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private Button buttonModify;
        private Button buttonNew;
        private Button buttonDelete;
        private Label label2;
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private DateTimePicker dateTimePickerFrom;
        private Button buttonClose;
        private Button buttonRefreshOtherIncomeList;
        private Label labelKeyTip;
        private Button buttonHelp;
        /// <summary>
        /// Hidden at start. buttonOpenFind_Click shows it at the grid's old left edge and narrows
        /// the grid by the panel's width.
        /// </summary>
        private Panel panelFind;
        private ComboBox comboBoxIncomeCategory;
        private Label label3;
        private Label label22;
        private Label label21;
        private DateTimePicker dateTimePickerFindTo;
        private DateTimePicker dateTimePickerFindFrom;
        private Label label20;
        private Button buttonClear;
        private Button buttonFind;
        private Label labelWhereTip;
        private Label labelTotalMoney;
        private Label labelDetailTip;
        /// <summary>
        /// Hidden in the designer, but it always holds its designer items, so buttonClear_Click can
        /// set index 0 without a count check, and FillDSByFilter and ShowSummary still read its
        /// text.
        /// </summary>
        private ComboBox comboBoxOperationCategory;
        private Label label4;
        private DataGridViewTextBoxColumn 收款单编号;
        private DataGridViewTextBoxColumn 收款日期;
        private DataGridViewTextBoxColumn 业务分类;
        private DataGridViewTextBoxColumn 交款单位;
        private DataGridViewTextBoxColumn 收入分类;
        private DataGridViewTextBoxColumn 收款金额;
        private DataGridViewTextBoxColumn 摘要;
        private DataGridViewTextBoxColumn 收款账户;
        private DataGridViewTextBoxColumn 经手人;

        #region 窗体初始化
        /// <summary>
        /// The designer layout must exist before the size fields are read, which is why
        /// InitializeComponent runs first.
        /// </summary>
        public FormOtherIncome()
        {
            InitializeComponent();

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// Sets the main range to the whole current month and applies the modify permission. The
        /// list itself is loaded later, by the first Activated event.
        /// </summary>
        private void FormOtherIncome_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);

            //将窗体按键预览属性设置为 True，使父窗体可以优先处理键盘输入
            this.KeyPreview = true;

            int Year;
            string DateString;
            DateTime DateValue;
            int CurrentMonth;

            //设置起始日期，本月第一天
            Year = DateTime.Now.Year;
            CurrentMonth = DateTime.Now.Month;
            // Builds "yyyy/MM/01" for the first day of the current month. DateTime.Parse reads it
            // with the current culture.
            DateString = Year.ToString("0000") + "/" + CurrentMonth.ToString("00") + "/01";
            DateValue = DateTime.Parse(DateString);
            // The From picker starts at midnight on the 1st of the month. RefreshOtherIncomeList
            // uses only its Date part anyway.
            this.dateTimePickerFrom.Value = DateValue;

            //设置截至日期，本月最后一天
            int NextMonth = CurrentMonth + 1;
            // December rolls over: NextMonth 13 becomes 1 and Year moves on by one, so the string
            // below names January of the following year.
            if (NextMonth > 12)
            {
                NextMonth = 1;
                Year++;
            }
            // Year was already advanced in the December case, so this is always the first day of
            // the month after the current one.
            DateString = Year.ToString("0000") + "/" + NextMonth.ToString("00") + "/01";
            DateValue = DateTime.Parse(DateString);
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Stepping back one day from next month's first day gives this month's last day
            // without month lengths or leap-year rules. For example, the 1st of March minus one
            // day is the 28th or 29th of February.
            DateTime DateLastDate = cal.AddDays(DateValue, -1);
            // With both pickers set, the first load covers the 1st through the last day of the
            // month, because RefreshOtherIncomeList adds one day to To.
            this.dateTimePickerTo.Value = DateLastDate;

            // Without modify permission these start disabled. EnableButtons(true) re-enables
            // Modify and Delete only for permitted staff, so this state survives later
            // enable/disable cycles.
            if (!FormMain.currentStaffModifyPermission)
            {
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Runs on every activation, including each return from the modal input form and message
        /// boxes. Only the first pass does any work.
        /// </summary>
        private void FormOtherIncome_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the form regains focus. FirstActive limits the initial
            // load to the first activation.
            if (this.FirstActive == true)
            {
                // Paints the form before the blocking load, so it is not left half-drawn behind
                // the wait message.
                this.Refresh();

                this.FirstActive = false;

                // Buttons stay disabled for the whole load so no action can start against a
                // half-loaded list.
                this.EnableButtons(false);
                // The wait message is shown and hidden by hand around the load. The load runs on
                // the UI thread, so the form does not respond in between.
                ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();

                // Binds DS and computes both summary labels before they are made visible below.
                this.RefreshOtherIncomeList();

                waitMessage.Hide();
                this.EnableButtons(true);

                // Hidden in the designer until the first load has filled them, so an empty caption
                // and total are never shown.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;

                // Focus on the grid lets Enter, Insert and Delete act at once through
                // dataGridViewList_KeyDown.
                this.dataGridViewList.Focus();
            }
        }

        // 重新装载收款单列表
        private void RefreshOtherIncomeList()
        {
            // The invariant culture uses the Gregorian calendar, so AddDays here is plain day
            // arithmetic whatever the user's culture is.
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime TheDateFrom = this.dateTimePickerFrom.Value.Date;
            // The upper bound handed to Load is midnight after the last chosen day, so a receipt
            // stamped at any time on that day still falls before it. For example, a To value of
            // the 31st at 15:20 becomes the 1st of the next month at 00:00.
            DateTime TheDateTo = cal.AddDays(this.dateTimePickerTo.Value.Date, 1);
            // On failure, Load writes its own text into this string, and the error code line is
            // added after it.
            string ErrorMessage = "";

            // Cleared before every refresh from the main date range; buttonFind_Click calls Load
            // without clearing it.
            FormMain.OtherIncome.Loaded = false;
            // The range runs from From's midnight up to the midnight after To. On success
            // FormMain.OtherIncome.IncomeListDS holds that range and is copied below.
            if (FormMain.OtherIncome.Load(TheDateFrom, TheDateTo, ref ErrorMessage))
            {
                DS.Clear();
                // DS is a full copy of FormMain's table, so later edits to DS never reach the
                // source list. That is why AddDS, UpdateDS and DeleteDS keep this copy in step by
                // hand.
                DS = FormMain.OtherIncome.IncomeListDS.Copy();
                // With column generation off, only the nine designer columns bound by
                // DataPropertyName are shown. Fields such as 用户编号, 备注 and 核算类别 stay in DS but are
                // hidden.
                dataGridViewList.AutoGenerateColumns = false;
                // DS is a DataSet, so the grid also needs DataMember to know which table to show;
                // it gets the first table's own name.
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;

                // Recomputes labelWhereTip and labelTotalMoney from the new rows. On failure both
                // labels keep their previous text.
                this.ShowSummary();
            }
            else
            {
                // The message box shows Load's reason first, then this fixed code line.
                ErrorMessage = ErrorMessage + "错误代码：0503121745。装载收款单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载收款单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //允许或禁止常用按钮
        private void EnableButtons(bool State)
        {
            // New, Open Find, Refresh, Help, Close and both main date pickers simply follow State.
            this.buttonNew.Enabled = State;

            //如果设置为可用，那么只有具备修改权限的员工才可以让这里的按钮也可选
            if (State == false)
            {
                // Disabling reaches Modify and Delete for every user.
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission == true)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }

            // The context menu items are not touched here. Their permission state is set once, in
            // FormOtherIncome_Load.
            this.buttonOpenFind.Enabled = State;
            this.buttonRefreshOtherIncomeList.Enabled = State;
            this.buttonHelp.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;

        }
        #endregion

        #region 窗体常用操作的处理函数

        // 新增一般收款
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // A new receipt is opened with an empty ID and row number -1.
            FormInputOtherIncome frmINP = new FormInputOtherIncome(this, "", -1);
            // The dialog is modal, so this handler waits until the input form closes. It reloads
            // nothing afterwards, so a new receipt reaches the grid only through AddDS or a later
            // reload.
            frmINP.ShowDialog(this);
            dataGridViewList.Focus();
        }

        // 修改一般收款
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            // Filled by AccountExist only when the account load or check fails.
            string ErrorMessage = "";
            string TheOtherIncomeID;

            // CurrentRow is null when the grid has no rows, for example after a search that found
            // nothing.
            if (dataGridViewList.CurrentRow != null)
            {
                // 从单据列表中收集相关信息
                string OperationCategory = dataGridViewList["业务分类", dataGridViewList.CurrentCellAddress.Y].Value as string;
                int TheRowNumber;
                string TheBargainerName;
                string TheAccountName;

                // Only receipts of category "收款" can be edited here; every other category is
                // refused with a message.
                if (OperationCategory == "收款")
                {
                    // Column 0 is 收款单编号, per the designer column order; the IDs here and in later
                    // lookups depend on that order.
                    TheOtherIncomeID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    // Trimmed so the ID passed to GetRowNumber and to the input form carries no
                    // surrounding spaces.
                    TheOtherIncomeID = TheOtherIncomeID.Trim();

                    //判断用户是否有权限进行下一步的处理
                    TheRowNumber = -1;
                    TheBargainerName = "";
                    TheAccountName = "";

                    // TheRowNumber is an index into FormMain.OtherIncome.IncomeListDS, not into
                    // the grid. It is -1 when the ID is absent.
                    GetRowNumber(TheOtherIncomeID, ref TheRowNumber, ref TheBargainerName, ref TheAccountName);

                    bool ReturnState;

                    //判断是否需要恢复相关信息

                    ReturnState = true;
                    // AccountExist may restore a deleted account after asking the user. It returns
                    // false when the user declines or the restore fails, and the edit is then
                    // skipped.
                    if (AccountExist(TheAccountName, ref ErrorMessage) == false)
                        ReturnState = false;

                    // By this point, only a failed account check can have set ReturnState to
                    // false.
                    if (ReturnState == true)
                    {
                        // The input form receives this form, the trimmed ID and the row number in
                        // FormMain's table, so it can address the same receipt in that table.
                        FormInputOtherIncome frmINP = new FormInputOtherIncome(this, TheOtherIncomeID, TheRowNumber);
                        frmINP.ShowDialog(this);
                    }

                }
                else
                {
                    // The message names the row's category and refuses the edit. Nothing else
                    // changes.
                    MessageBox.Show(this, "业务分类为 “" + OperationCategory + "” 的收款单是系统在其他操作中自动生成的收款单，您不能在这里修改这张收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Focus goes back to the grid on every path, including after any of the message boxes.
            dataGridViewList.Focus();
        }

        //在收款单列表中选择指定的行
        public void SelectRow(string OtherIncomeID)
        {
            // Scans the displayed rows in their current sort order, comparing case-insensitively
            // but without trimming. The first match becomes the current cell; with no match the
            // cursor stays where it was.
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (OtherIncomeID.ToUpper() == this.dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    // With FullRowSelect on and MultiSelect off, setting CurrentCell selects that
                    // one row and scrolls it into view.
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        // 删除指定的一般收款信息
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            // The same guard as buttonModify_Click: an empty grid gives a prompt and nothing else.
            if (this.dataGridViewList.CurrentRow != null)
            {
                // 从单据列表中收集相关信息
                string OperationCategory = this.dataGridViewList["业务分类", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                string TheOtherIncomeID;
                string ErrorMessage;
                int TheRowNumber;
                string TheBargainerName;
                string TheAccountName;

                // The category rule matches buttonModify_Click, so only 收款 rows can be deleted
                // here.
                if (OperationCategory == "收款")
                {
                    TheOtherIncomeID = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                    TheOtherIncomeID = TheOtherIncomeID.Trim();
                    // The user confirms before the account check, which may itself ask to restore
                    // an account.
                    if (MessageBox.Show(this, "是否删除收款单编号为 “" + TheOtherIncomeID + "” 的收款单？\n删除收款单时，系统会自动退回和该收款单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        //判断用户是否有权限进行下一步的处理
                        ErrorMessage = "";
                        TheRowNumber = -1;
                        TheBargainerName = "";
                        TheAccountName = "";

                        // Row lookup and the account check run the same way as in
                        // buttonModify_Click.
                        GetRowNumber(TheOtherIncomeID, ref TheRowNumber, ref TheBargainerName, ref TheAccountName);

                        bool ReturnState;

                        //判断是否需要恢复相关信息
                        ReturnState = true;
                        if (AccountExist(TheAccountName, ref ErrorMessage) == false)
                            ReturnState = false;

                        if (ReturnState == true)
                        {
                            // On failure, ErrorMessage carries the reason back from
                            // FormMain.OtherIncome.Delete for the message box below.
                            if (this.DeleteOtherIncome(TheOtherIncomeID, ref ErrorMessage))
                            {
                                this.dataGridViewList.Focus();
                                // After the row is removed, the current cell is on a neighbouring
                                // row, which is highlighted again. RowIndex is -1 when the list is
                                // now empty.
                                int RowIndex = this.dataGridViewList.CurrentCellAddress.Y;
                                if (RowIndex >= 0)
                                {
                                    this.dataGridViewList.Rows[RowIndex].Selected = true;
                                }
                            }
                            else
                            {
                                // The grid is left as it was, because DS is changed only after a
                                // successful delete.
                                MessageBox.Show(this, ErrorMessage, "删除收款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.dataGridViewList.Focus();
                            }
                        }
                    }
                }
                else
                {
                    // Mirrors the refusal in buttonModify_Click, worded for delete.
                    MessageBox.Show(this, "业务分类为 “" + OperationCategory + "” 的收款单是系统在其他操作中自动生成的收款单，您不能在这里删除这张收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        //退出
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so Esc reaches this same handler and
            // closes the form.
            this.Close();
        }

        //删除指定 OtherIncomeID 的 OtherIncomeList
        public bool DeleteOtherIncome(string OtherIncomeID, ref string ErrorMessage)
        {
            // Starts false, so a failed store delete is reported as false together with its
            // ErrorMessage.
            bool ReturnFlag = false;

            // DS loses the row only after the store delete has succeeded, so a failed delete
            // leaves the grid unchanged.
            if (FormMain.OtherIncome.Delete(OtherIncomeID, ref ErrorMessage))
            {
                // DeleteDS also refreshes the total through ShowSummary.
                this.DeleteDS(OtherIncomeID);
                ReturnFlag = true;
            }

            return ReturnFlag;
        }

        // 向当前单据列表中增加单据
        public void AddDS(string OtherIncomeID)
        {
            string Expression;
            DataRow[] Rows;
            // The ID is matched as an exact quoted literal in a DataTable filter expression.
            Expression = "收款单编号='" + OtherIncomeID + "'";
            // The source is FormMain's table, not DS, so the receipt must already be in
            // FormMain.OtherIncome.IncomeListDS when AddDS is called.
            Rows = FormMain.OtherIncome.IncomeListDS.Tables[0].Select(Expression);
            // Nothing is added when the ID is not found in FormMain's source table.
            if (Rows.Length > 0)
            {
                DataRow NewRow;
                // NewRow takes DS's schema, so every column name used below must exist in that
                // copy.
                NewRow = DS.Tables[0].NewRow();
                // Only the first matching source row is copied, field by field.
                NewRow["用户编号"] = Rows[0]["用户编号"];
                NewRow["收款单编号"] = Rows[0]["收款单编号"];
                NewRow["收款日期"] = Rows[0]["收款日期"];
                NewRow["业务分类"] = Rows[0]["业务分类"];
                NewRow["交款单位"] = Rows[0]["交款单位"];
                NewRow["收入分类"] = Rows[0]["收入分类"];
                NewRow["收款金额"] = Rows[0]["收款金额"];
                NewRow["摘要"] = Rows[0]["摘要"];
                NewRow["收款账户"] = Rows[0]["收款账户"];
                NewRow["经手人"] = Rows[0]["经手人"];
                NewRow["备注"] = Rows[0]["备注"];

                // The new row goes in front of the first row whose ID compares greater, or is
                // appended when none does. This keeps DS in ascending ID order if it already was.
                // For example, inserting A002 into A001, A003 places it at index 1.
                // string.CompareTo uses the current culture's ordering.
                int LocationInterver = -1;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string TheOtherIncomeID;

                    TheOtherIncomeID = DS.Tables[0].Rows[i]["收款单编号"].ToString();
                    if (TheOtherIncomeID.CompareTo(OtherIncomeID) > 0)
                    {
                        LocationInterver = i;
                        break;
                    }
                }
                // LocationInterver stays -1 when DS is empty or every existing ID sorts before the
                // new one, and the row then goes at the end.
                if (LocationInterver >= 0)
                    DS.Tables[0].Rows.InsertAt(NewRow, LocationInterver);
                else
                    DS.Tables[0].Rows.Add(NewRow);

                // The caption and total now include the new row.
                this.ShowSummary();
            }
        }

        //在单据表中更新指定 OtherIncomeID 的 OtherIncomeList
        public void UpdateDS(string OldOtherIncomeID, string OtherIncomeID, DateTime OtherIncomeDate, string OperationCategory, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            // Each parameter overwrites one DS column of the matching row. The row keeps its
            // place, so a changed ID is not moved to a new sorted position.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // The match uses the old ID, trimmed and case-insensitive, so an edit that changes
                // the receipt number still finds its row. Only the first match is updated.
                if (DS.Tables[0].Rows[i]["收款单编号"].ToString().Trim().ToUpper() == OldOtherIncomeID.Trim().ToUpper())
                {
                    // The ID column itself is overwritten, so later lookups must use
                    // OtherIncomeID, not OldOtherIncomeID.
                    DS.Tables[0].Rows[i]["收款单编号"] = OtherIncomeID;
                    DS.Tables[0].Rows[i]["收款日期"] = OtherIncomeDate;
                    DS.Tables[0].Rows[i]["业务分类"] = OperationCategory;
                    DS.Tables[0].Rows[i]["交款单位"] = Bargainer;
                    DS.Tables[0].Rows[i]["收入分类"] = IncomeCategory;
                    // 核算类别 lives only in DS; no grid column shows it.
                    DS.Tables[0].Rows[i]["核算类别"] = SummaryCategory;
                    // Money is stored as a decimal, and ShowSummary later parses that value back
                    // from the grid.
                    DS.Tables[0].Rows[i]["收款金额"] = Money;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["收款账户"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["备注"] = Memo;

                    // Runs before the break so the total reflects a changed amount. When no row
                    // matches, nothing changes and no summary runs.
                    this.ShowSummary();

                    break;
                }
            }
        }

        //在单据表中删除指定 OtherIncomeID 的 OtherIncomeList
        public void DeleteDS(string OtherIncomeID)
        {
            // Scans DS from the top. With no match the loop ends, and DS and the summary stay as
            // they were.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Same trimmed, case-insensitive match as UpdateDS. Only the first matching row is
                // removed.
                if (DS.Tables[0].Rows[i]["收款单编号"].ToString().Trim().ToUpper() == OtherIncomeID.Trim().ToUpper())
                {
                    // RemoveAt takes the row out of the table at once instead of marking it
                    // deleted, so the bound grid drops it immediately.
                    DS.Tables[0].Rows.RemoveAt(i);

                    this.ShowSummary();

                    break;
                }
            }
        }
        #endregion

        #region 与右键菜单相关的处理函数
        /// <summary>
        /// A double-click on any cell of a data row opens the same edit path as the Modify button.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // A header double-click has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                // Going through Enabled means double-click obeys the same permission as the
                // button.
                if (buttonModify.Enabled == true)
                    buttonModify_Click(sender, e);
            }
        }

        //响应窗体的键盘事件
        private void FormOtherIncome_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyPreview is set in Load, so this handler sees the key before the focused control
            // does.
            if (e.KeyCode == Keys.Enter)
            {
                // Alt+Enter is the search shortcut. It acts only while the panel is open, which
                // the caption 关闭查找&F shows.
                if (e.Alt)
                {
                    // Handled keeps the focused control from also acting on Alt+Enter, whether or
                    // not the search runs.
                    e.Handled = true;
                    if (this.buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    return;
                }
                // Plain Enter queues a Tab keystroke to move focus to the next control. Handled
                // stays false, so the focused control still receives the Enter too.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Unlike the first activation, this leaves label visibility and focus unchanged;
        /// ShowSummary still updates the label text.
        /// </summary>
        private void buttonRefreshOtherIncomeList_Click(object sender, EventArgs e)
        {
            // Same disable, load, re-enable sequence as the first activation.
            this.EnableButtons(false);
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();

            this.RefreshOtherIncomeList();

            waitMessage.Hide();
            this.EnableButtons(true);
        }

        /// <summary>
        /// The menu item shares buttonNew's handler, so both paths do exactly the same thing.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// Goes through buttonModify_Click, so the category check, row lookup and account check all
        /// apply. The item itself is disabled in Load for staff without modify permission.
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// Routed the same way for delete, under the same permission rule as 修改.
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// The tip uses the position stored by the last MouseMove, offset 20 pixels right and down,
        /// so it appears beside the pointer instead of covering the button.
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }
        /// <summary>
        /// Hiding on leave lets one shared labelKeyTip serve every button.
        /// </summary>
        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left gives a form X for the
            // key tip. MouseY uses e.Y alone because these buttons sit on the top row.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The same placement as buttonNew_MouseHover, with Modify's shortcut text.
        /// </summary>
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
        /// <summary>
        /// Adding the button's Left turns the button-relative X into a form X.
        /// </summary>
        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The same placement again, with Delete's shortcut text.
        /// </summary>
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

        /// <summary>
        /// The same placement, with Help's shortcut text.
        /// </summary>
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

        /// <summary>
        /// Close's tip uses the X already shifted left by buttonClose_MouseMove.
        /// </summary>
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
            // The extra -64 shifts the tip left, since this button is right-anchored at the form
            // edge.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshOtherIncomeList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }
        private void buttonRefreshOtherIncomeList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonRefreshOtherIncomeList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshOtherIncomeList.Left;
            // +32 allows for this button sitting on the second row, at Y 37 instead of 8.
            MouseY = e.Y + 32;
        }

        /// <summary>
        /// Tips inside the find panel sit only 10 pixels below the pointer instead of 20.
        /// </summary>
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
            // These buttons are inside panelFind, so both the panel and button offsets are added
            // to get form coordinates.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        /// <summary>
        /// The tip names Alt+Enter, which FormOtherIncome_KeyDown handles while the panel is open.
        /// </summary>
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
        /// The same sum of panel and button offsets as buttonClear_MouseMove.
        /// </summary>
        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        //响应收款单列表的键盘事件
        private void dataGridViewList_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert always opens a new receipt. The Delete and Enter paths below test their
            // button's Enabled state, which carries the modify permission.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
                return;
            }

            // When Delete is disabled, the key is left to the grid, which has user row deletion
            // turned off.
            if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled == true)
                {
                    buttonDelete_Click(sender, e);
                    return;
                }
            }

            // Handled stops the grid's own Enter handling, so the cursor does not jump to the next
            // row before the edit form opens.
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                if (buttonModify.Enabled == true)
                    buttonModify_Click(sender, e);
            }

        }

        //捕捉鼠标在单据列表中右击的事件，然后根据判定在弹出菜单中显示出来
        private void dataGridViewList_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Only the right and left buttons are handled; other buttons do nothing here.
            if (e.Button == MouseButtons.Right)
            {
                // HitTest takes grid-relative coordinates, which MouseEventArgs already supplies.
                DataGridView.HitTestInfo hit = this.dataGridViewList.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    // Items 1 and 2 are 修改 and 删除, by their AddRange order. Over blank space only
                    // 新增 stays visible.
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;

                    // Moving the current cell to the clicked row makes the menu act on the row
                    // under the mouse, not the previous selection.
                    if (this.dataGridViewList.Rows[hit.RowIndex].Selected == false)
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, hit.RowIndex];
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                    // Over blank space the menu still opens, with only 新增 visible.
                    return;
                }
            }
            else
                if (e.Button == MouseButtons.Left)
                {
                    DataGridView.HitTestInfo hit;
                    hit = dataGridViewList.HitTest(e.X, e.Y);

                    // Clicks on cells are left to the grid. Only a header click, which starts a
                    // sort, matters here.
                    if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (dataGridViewList.CurrentRow != null)
                        {
                            // A left click on a header arrives before the sort runs, so the
                            // current receipt ID is saved here. dataGridViewList_Sorted then moves
                            // the cursor back to that receipt.
                            CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                        }
                    }
                }
        }

        //将收款单列表重新排序之后又跳转到原来排序之前的位置
        private void SetListFoucs()
        {
            // Compares exactly and case-sensitively. If CurrentKeyValue is empty or no longer
            // present, the cursor stays where the sort left it.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
        }

        //对收款单列表中单据进行排序的处理函数
        private void dataGridViewList_Sorted(object sender, System.EventArgs e)
        {
            // Sorted fires after the grid has reordered its rows, so the saved ID can be found at
            // its new position.
            SetListFoucs();
        }
        #endregion

        #region 当改变单据列表中某个字段的宽度时，调整表格列宽度使其充满单据列表(Layout)，并设置好滚动条

        /// <summary>
        /// Any width change, including the user dragging a column border, sends the grid through
        /// ClassInterface.ResizeDataGridView.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView itself changes column widths, which raises this event again. The
            // flag stops that re-entry from looping.
            if (this.Layoutting == false)
            {
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
            }
        }
        #endregion

        #region 与查找相关的处理函数

        //打开或关闭查找面板
        private void buttonOpenFind_Click(object sender, System.EventArgs e)
        {
            // The button caption doubles as the open/closed state of the find panel. ShowSummary
            // tests the same text, so a change to the caption must be made in every comparison.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // The four lookup lists are loaded on the first opening only, behind a wait
                // message.
                if (this.FinderBaseInfoLoaded == false)
                {
                    ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    waitMessage.Show();

                    // Also sets each filled combo to index 0.
                    this.LoadFinderBaseInfo();
                    this.FinderBaseInfoLoaded = true;

                    waitMessage.Hide();
                }

                // The caption now shows the open state, which ShowSummary and
                // FormOtherIncome_KeyDown both test.
                this.buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();

                // The grid's original Left is saved so that closing the panel can restore it. With
                // the designer layout, the grid moves from 8 to 8 + 165 = 173 and loses 165 pixels
                // of width.
                this.DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + this.panelFind.Size.Width;
                this.dataGridViewList.Width = this.dataGridViewList.Width - this.panelFind.Size.Width;
                // The panel takes the grid's top and height, so it fills the strip freed on the
                // left.
                this.panelFind.Top = this.dataGridViewList.Top;
                this.panelFind.Height = this.dataGridViewList.Height;

                // The same guard as in dataGridViewList_Resize, so the ColumnWidthChanged events
                // raised here do nothing.
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                // The search starts from the range currently shown in the list.
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;

                // While the panel is open, only the panel's own dates drive loading, so the main
                // range and its refresh button are locked.
                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshOtherIncomeList.Enabled = false;

                // Clearing sets SelectedIndex to 0 on every filled combo box. It must run after
                // LoadFinderBaseInfo has filled them, because setting index 0 on an empty ComboBox
                // throws.
                this.buttonClear_Click(sender, e);

                // Focus starts on the first search field.
                dateTimePickerFindFrom.Focus();
            }
            else
            {
                // Restoring this caption switches ShowSummary back to the main range text.
                this.buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();

                // DX was saved when the panel opened, so the grid returns to its old Left and gets
                // back the panel's width.
                this.dataGridViewList.Left = this.DX;
                this.dataGridViewList.Width = this.dataGridViewList.Width + this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;

                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                // Closing neither reloads nor recomputes the summary, so DS and labelWhereTip keep
                // the last search until the refresh button is used.
                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshOtherIncomeList.Enabled = true;
            }
        }

        // 装载查找面版部分的下拉列表
        private void LoadFinderBaseInfo()
        {
            // Loads staff, payer, account and income category in turn. Each combo gets index 0
            // only when its load put items in it.
            this.LoadStaffList();
            // Index 0 is the placeholder the fill puts at the top. A list left empty by a failed
            // load keeps no selection.
            if (this.comboBoxStaff.Items.Count > 0)
                this.comboBoxStaff.SelectedIndex = 0;

            this.LoadBargainerList();
            if (this.comboBoxBargainer.Items.Count > 0)
                this.comboBoxBargainer.SelectedIndex = 0;

            this.LoadAccountList();
            if (this.comboBoxAccount.Items.Count > 0)
                this.comboBoxAccount.SelectedIndex = 0;

            this.LoadIncomeCategoryList();
            if (this.comboBoxIncomeCategory.Items.Count > 0)
                this.comboBoxIncomeCategory.SelectedIndex = 0;
        }

        
        // 装载收入分类列表到下拉框显示
        private void LoadIncomeCategoryList()
        {
            string ErrorMessage = "";
            // The combo is filled only after a successful load. On failure it keeps its old
            // contents and a message with the error code line appears.
            if (FormMain.IncomeCategory.Load(ref ErrorMessage))
            {
                FormMain.IncomeCategory.FillComboBox(ref comboBoxIncomeCategory);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0602151700。装载收入分类列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载收入分类列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        // 装载员工信息列表并显示
        private void LoadStaffList()
        {
            string ErrorMessage = "";

            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                // The fill happens only when FormMain.Staff has loaded.
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 装载往来单位信息列表并显示
        private void LoadBargainerList()
        {
            string ErrorMessage = "";

            // Uses the Other variants of Bargainer's load and fill, the same family as the
            // OtherDecode lookup in comboBoxBargainer_Leave.
            if (FormMain.Bargainer.LoadOther(ref ErrorMessage))
            {
                FormMain.Bargainer.FillOtherComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608111731。装载其他往来单位信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载其他往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        // 装载资金账户信息列表并显示
        private void LoadAccountList()
        {
            string ErrorMessage = "";

            // comboBoxAccount is a DropDownList, so after this fill only listed accounts can be
            // chosen.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Empty. The grid and labels follow the form through their Anchor settings, and
        /// dataGridViewList_Resize refits the columns.
        /// </summary>
        private void FormOtherIncome_Resize(object sender, EventArgs e)
        {
        }

        // 相关验证
        private void textBoxMoneyFrom_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Only Enter triggers this check; leaving the box by Tab or mouse does not.
            // WhereDataValid checks both amounts again before any search.
            if (e.KeyCode == Keys.Enter)
            {
                // An empty box is allowed and means no bound on this side of the amount range.
                if (this.textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()) == false)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        // Selecting the text and refocusing keeps the user in the box to retype.
                        this.textBoxMoneyFrom.SelectAll();
                        this.textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        // 相关验证
        private void textBoxMoneyTo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // The same rule as textBoxMoneyFrom_KeyDown, applied to the upper amount.
            if (e.KeyCode == Keys.Enter)
            {
                if (this.textBoxMoneyTo.Text.Trim() != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()) == false)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        this.textBoxMoneyTo.SelectAll();
                        this.textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        // 点击「查找」按钮时，检查选定的条件，重新读取相关数据后，筛选并显示数据
        private void buttonFind_Click(object sender, System.EventArgs e)
        {
            // 根据查找面板的查询条件，重新加载记录并显示

            string ErrorMessage = "";

            // The same Gregorian day arithmetic as RefreshOtherIncomeList.
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime TheDateFrom = this.dateTimePickerFindFrom.Value.Date;
            // The find range uses the same rule as RefreshOtherIncomeList: the chosen To day plus
            // one, at midnight.
            DateTime TheDateTo = cal.AddDays(this.dateTimePickerFindTo.Value.Date, 1);

            // Validation runs before the reload, so invalid input never replaces FormMain's table.
            if (WhereDataValid(ref ErrorMessage))
            {
                // On success FormMain's table holds the whole find range, and FillDSByFilter then
                // narrows it into DS.
                if (FormMain.OtherIncome.Load(TheDateFrom, TheDateTo, ref ErrorMessage))
                {
                    FillDSByFilter();

                    // The panel is open, so the summary lists the search conditions instead of the
                    // main range.
                    this.ShowSummary();

                    // RowCount counts the grid's rows after the refill, so a search with no
                    // matches is reported.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0608111738。查找收款单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "查找收款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // ErrorMessage here is the list built by WhereDataValid, including its header
                // line.
                MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 根据查找面板的条件，筛选 FormMain收款单列表 的数据来装载
        private void FillDSByFilter()
        {
            // Each accepted condition adds a clause ending in " AND ", and the last one is cut off
            // below.
            string Expression;
            DataRow[] Rows;
            Expression = "";

            // comboBoxStaff is editable, so its text may be typed rather than chosen. Only the
            // trimmed text is used.
            string TheStaff = comboBoxStaff.Text.Trim();
            // Empty text and the two placeholder captions mean no filter on this field.
            if (TheStaff != "- 请选择 -" && TheStaff != "- 请输入或选择 -" && TheStaff != "")
            {
                // Single quotes are doubled because that is how a quote is escaped inside a
                // DataTable filter string literal.
                Expression = Expression + "经手人='" + TheStaff.Replace("'", "''") + "' AND ";
            }

            // The payer text has usually passed through comboBoxBargainer_Leave, which replaces a
            // typed code with the full name.
            string TheBargainer = comboBoxBargainer.Text.Trim();
            if (TheBargainer != "- 请选择 -" && TheBargainer != "- 请输入或选择 -" && TheBargainer != "")
            {
                Expression = Expression + "交款单位='" + TheBargainer.Replace("'", "''") + "' AND ";
            }

            string TheOperationCategory = comboBoxOperationCategory.Text.Trim();
            // "- 所有业务 -" is the first designer item of this combo and means no filter on operation
            // category.
            if (TheOperationCategory != "- 所有业务 -" && TheOperationCategory != "")
            {
                Expression = Expression + "业务分类='" + TheOperationCategory.Replace("'", "''") + "' AND ";
            }
            
            // This is a DropDownList, so its text is always one of its items, either the
            // placeholder or a category.
            string TheIncomeCategory = comboBoxIncomeCategory.Text.Trim();
            if (TheIncomeCategory != "- 请选择 -" && TheIncomeCategory != "- 请输入或选择 -" && TheIncomeCategory != "")
            {
                Expression = Expression + "收入分类='" + TheIncomeCategory.Replace("'", "''") + "' AND ";
            }
            
            // The account text also comes from a DropDownList.
            string TheAccount = comboBoxAccount.Text.Trim();
            if (TheAccount != "- 请选择 -" && TheAccount != "- 请输入或选择 -" && TheAccount != "")
            {
                Expression = Expression + "收款账户='" + TheAccount.Replace("'", "''") + "' AND ";
            }

            string TheMoneyFrom = this.textBoxMoneyFrom.Text.Trim();
            string TheMoneyTo = this.textBoxMoneyTo.Text.Trim();
            // Amount rules: From alone or To alone means an exact match, and both together give an
            // inclusive range. For example, From 100 with To blank gives "收款金额=100", and 100 with
            // 200 gives "收款金额>=100 AND 收款金额<=200".
            if (TheMoneyFrom != "" && TheMoneyTo == "")
            {
                // WhereDataValid has already rejected invalid text before this runs, so the clause
                // is added in the normal flow.
                if (ClassLibraryCommon.ClassData.IsValidNumber(TheMoneyFrom) == true)
                {
                    // Parsing and re-printing normalises the typed text before it goes into the
                    // expression, e.g. "0100.50" becomes "100.50".
                    Expression = Expression + "收款金额=" + decimal.Parse(TheMoneyFrom).ToString() + " AND ";
                }
            }
            else
            {
                if (TheMoneyFrom == "" && TheMoneyTo != "")
                {
                    if (ClassLibraryCommon.ClassData.IsValidNumber(TheMoneyTo) == true)
                    {
                        Expression = Expression + "收款金额=" + decimal.Parse(TheMoneyTo).ToString() + " AND ";
                    }
                }
                else
                {
                    if (TheMoneyFrom != "" && TheMoneyTo != "")
                    {
                        if (ClassLibraryCommon.ClassData.IsValidNumber(TheMoneyFrom) == true && ClassLibraryCommon.ClassData.IsValidNumber(TheMoneyTo) == true)
                        {
                            // Both ends are inclusive. When From is larger than To, no row can
                            // match.
                            Expression = Expression + "收款金额>=" + decimal.Parse(TheMoneyFrom).ToString() + " AND 收款金额<=" + decimal.Parse(TheMoneyTo).ToString() + " AND ";
                        }
                    }
                }
            }

            if (Expression.Length > 0)
            {
                // Removes the trailing " AND " (five characters). When no condition was added the
                // expression stays empty, and Select("") returns every row.
                Expression = Expression.Substring(0, Expression.Length - 5);
            }

            // The filter runs on FormMain's table, which buttonFind_Click has just reloaded for
            // the find dates.
            Rows = FormMain.OtherIncome.IncomeListDS.Tables[0].Select(Expression);

            // 接下来的操作等同于装载数据的过程
            this.DS.Clear();
            // Clearing DS keeps its columns and its binding, so rows added here appear in the grid
            // directly.
            for (int i = 0; i < Rows.Length; i++)
            {
                DataRow NewRow;
                NewRow = DS.Tables[0].NewRow();
                NewRow["收款单编号"] = Rows[i]["收款单编号"];
                NewRow["收款日期"] = Rows[i]["收款日期"];
                NewRow["业务分类"] = Rows[i]["业务分类"];
                NewRow["交款单位"] = Rows[i]["交款单位"];
                NewRow["收入分类"] = Rows[i]["收入分类"];
                NewRow["收款金额"] = Rows[i]["收款金额"];
                NewRow["摘要"] = Rows[i]["摘要"];
                NewRow["收款账户"] = Rows[i]["收款账户"];
                NewRow["经手人"] = Rows[i]["经手人"];
                NewRow["备注"] = Rows[i]["备注"];
                DS.Tables[0].Rows.Add(NewRow);
            }
        }

        // 根据传入的 OtherIncomeID 参数得到对应的各个数值

        private void GetRowNumber(string OtherIncomeID, ref int RowNumber, ref string BargainerName, ref string AccountName)
        {
            // State records whether any row matched, and it decides whether the message below
            // appears.
            bool State;

            //准备发生往来关系的往来单位的信息以及相关账户的期初余额等相关数据
            State = false;
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";

            // A case-insensitive search of FormMain's table. The outputs are reset first, so a
            // missed ID leaves -1 and empty names.
            for (int i = 0; i < FormMain.OtherIncome.IncomeListDS.Tables[0].Rows.Count; i++)
            {
                // Both IDs are upper-cased but not trimmed, so surrounding spaces on either side
                // prevent a match.
                if (OtherIncomeID.ToUpper() == FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[i]["收款单编号"].ToString().ToUpper())
                {
                    // RowNumber is a position in FormMain's table at the moment of the call, so it
                    // holds only until that table is reloaded.
                    RowNumber = i;
                    BargainerName = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[i]["交款单位"].ToString();
                    AccountName = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[i]["收款账户"].ToString();
                    State = true;
                    break;
                }
            }

            // The message is shown on a miss, and callers receive RowNumber -1.
            if (State == false)
            {
                // CellMouseEnter also calls this method, so a grid row whose ID is not in
                // FormMain's table shows this message when the pointer enters it.
                MessageBox.Show(this, "准备收款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        // 检查一般收款录入窗体中涉及的代码是否有效

        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            // Starts true, so an empty or placeholder name, or a valid account, gives true.
            bool State;
            State = true;
            // An empty name or a placeholder means the receipt has no account to check, and the
            // result is true.
            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                // The account list is loaded before AccountNameState is asked about the name.
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    string CheckResult;
                    CheckResult = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    // A non-empty ErrorMessage, not CheckResult, signals that the check itself
                    // failed.
                    if (ErrorMessage == "")
                    {
                        // Any state other than "有效" is treated as a deleted account.
                        if (CheckResult != "有效")
                        {
                            // Declining leaves the account deleted and returns false, and the
                            // caller cancels.
                            if (MessageBox.Show(this, "该收款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张收款单。如果您需要修改或删除这张收款单，您需要先恢复 “" + AccountName + "” 的基本信息。\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // A successful restore leaves State true, so the caller goes on
                                // with the edit or delete.
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    // Loaded is cleared after the restore; RefreshOtherIncomeList
                                    // clears the same flag on FormMain.OtherIncome before
                                    // reloading.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    State = false;
                                }
                            }
                            else
                            {
                                State = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // State is false only when the user declines the restore or the restore fails. A
            // failed load or check shows its message and leaves State true.
            return State;
        }
        #endregion

        #region 一般事件处理过程
        /// <summary>
        /// Shows a fixed notice with no owner window. No help file is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }



        // 清除查询条件
        private void buttonClear_Click(object sender, System.EventArgs e)
        {
            // The Count tests cover combos whose load failed. comboBoxOperationCategory always has
            // its designer items, so it needs no test.
            if (this.comboBoxBargainer.Items.Count > 0)
                this.comboBoxBargainer.SelectedIndex = 0;
            comboBoxOperationCategory.SelectedIndex = 0;
            if (comboBoxIncomeCategory.Items.Count > 0)
                comboBoxIncomeCategory.SelectedIndex = 0;
            if (this.comboBoxStaff.Items.Count > 0)
                this.comboBoxStaff.SelectedIndex = 0;
            if (this.comboBoxAccount.Items.Count > 0)
                this.comboBoxAccount.SelectedIndex = 0;

            // Empty amount boxes mean no amount condition in FillDSByFilter.
            this.textBoxMoneyFrom.Text = "";
            this.textBoxMoneyTo.Text = "";
        }
        #endregion

        /// <summary>
        /// Collects every problem into one message instead of stopping at the first. The date
        /// pickers and the DropDownList combos are not checked.
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool ReturnFlag = true;
            // Cleared first, so the result depends only on this call's checks.
            ErrorMessage = "";

            // CheckStringLength appends its own message to ErrorMessage. The limits are 100
            // characters for the payer and 20 for the handler.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(), 100, "交款单位", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            // An empty box passes. Only non-empty text must be a valid number.
            if (this.textBoxMoneyFrom.Text.Trim() != "")
                if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()) == false)
                    ErrorMessage = ErrorMessage + "收款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            if (this.textBoxMoneyTo.Text.Trim() != "")
                if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()) == false)
                    ErrorMessage = ErrorMessage + "收款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";

            if (ErrorMessage != "")
            {
                // The header is prepended only when at least one item failed. That is also what
                // makes the result false.
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                ReturnFlag = false;
            }
            return ReturnFlag;
        }
        #region 与单据详细信息相关的处理函数

        //计算并显示统计信息
        private void ShowSummary()
        {
            // The caption test tells whether the summary describes the main date range or the find
            // panel's conditions.
            if (buttonOpenFind.Text == "打开查找&F")
            {
                // ToLongDateString formats with the current culture, and the pickers' times are
                // not shown.
                this.labelWhereTip.Text = "汇总范围：自" + this.dateTimePickerFrom.Value.ToLongDateString() + "到" + this.dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                this.labelWhereTip.Text = "汇总范围：自" + this.dateTimePickerFindFrom.Value.ToLongDateString() + "到" + this.dateTimePickerFindTo.Value.ToLongDateString();
                // Each condition other than a placeholder adds one "，…为…" clause, in the order
                // payer, operation category, income category, handler, account, amount.
                if (comboBoxBargainer.Text.Trim() != "- 请选择 -" && comboBoxBargainer.Text.Trim() != "- 请输入或选择 -" && comboBoxBargainer.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，交款单位为" + comboBoxBargainer.Text.Trim();
                }
                
                // This combo is hidden, but after buttonClear_Click it holds "- 所有业务 -" and adds
                // nothing here.
                if (comboBoxOperationCategory.Text.Trim() != "- 所有业务 -")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，业务分类为" + comboBoxOperationCategory.Text.Trim();
                }
                
                if (comboBoxIncomeCategory.Text.Trim() != "- 请选择 -" && comboBoxIncomeCategory.Text.Trim() != "- 请输入或选择 -" && comboBoxIncomeCategory.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，收入分类为" + comboBoxIncomeCategory.Text.Trim();
                }

                if (comboBoxStaff.Text.Trim() != "- 请选择 -" && comboBoxStaff.Text.Trim() != "- 请输入或选择 -" && comboBoxStaff.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，经手人为" + comboBoxStaff.Text.Trim();
                }
                
                if (comboBoxAccount.Text.Trim() != "- 请选择 -" && comboBoxAccount.Text.Trim() != "- 请输入或选择 -" && comboBoxAccount.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，收款账户为" + comboBoxAccount.Text.Trim();
                }
                
                // The amount wording follows FillDSByFilter: two boxes give a range, and one box
                // gives a single amount.
                if (textBoxMoneyFrom.Text.Trim() != "" && textBoxMoneyTo.Text.Trim() != "")
                {
                    labelWhereTip.Text = labelWhereTip.Text + "，收款金额范围从" + textBoxMoneyFrom.Text.Trim() + "到" + textBoxMoneyTo.Text.Trim();
                }
                else
                {
                    if (textBoxMoneyFrom.Text.Trim() != "")
                    {
                        labelWhereTip.Text = labelWhereTip.Text + "，收款金额为" + textBoxMoneyFrom.Text.Trim();
                    }
                    else
                    {
                        if (textBoxMoneyTo.Text.Trim() != "")
                        {
                            labelWhereTip.Text = labelWhereTip.Text + "，收付款金额为" + textBoxMoneyTo.Text.Trim();
                        }
                    }
                }

            }

            // The total starts at zero, so an empty grid shows "合计：0.00".
            decimal Total = new decimal(0);
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                // The total sums the rows the grid shows, so after a search it covers only the
                // filtered rows. For example, 100.5 and 20.25 display as "合计：120.75".
                decimal temp = decimal.Parse(this.dataGridViewList["收款金额", i].Value.ToString());
                Total = Total + temp;
            }
            // "0.00" rounds to two places, so a total of 120.755 shows as 120.76.
            this.labelTotalMoney.Text = "合计：" + Total.ToString("0.00");
        }



        #endregion

        #region 与单据详细信息相关的处理函数

        /// <summary>
        /// Runs each time the pointer enters a cell, so GetRowNumber scans FormMain's table for
        /// every cell crossed, not once per row.
        /// </summary>
        private void dataGridViewList_CellMouseEnter(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string TheOtherIncomeID;
                // Column 0 holds the receipt ID in the designer order.
                TheOtherIncomeID = dataGridViewList[0, e.RowIndex].Value as string;

                // 根据编号获取行数
                int TheRowNumber;
                string TheBargainerName;
                string TheAccountName;
                TheRowNumber = -1;
                TheBargainerName = "";
                TheAccountName = "";
                GetRowNumber(TheOtherIncomeID, ref TheRowNumber, ref TheBargainerName, ref TheAccountName);
                // The memo is read from FormMain's source table by row number. An empty memo hides
                // the tip.
                if (TheRowNumber >= 0)
                {
                    string Memo;
                    // A row missing from FormMain's table skips this block, leaving the tip's text
                    // and visibility as they were.
                    Memo = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[TheRowNumber]["备注"].ToString();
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

        /// <summary>
        /// Leaving any cell hides the tip, and entering the next cell shows it again if that row
        /// has a memo.
        /// </summary>
        private void dataGridViewList_CellMouseLeave(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            labelDetailTip.Hide();
        }

        /// <summary>
        /// Keeps the tip next to the pointer as it moves over the grid.
        /// </summary>
        private void dataGridViewList_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // labelDetailTip sits on the form, while e is relative to the grid. The panel width is
            // added when the find panel has pushed the grid right.
            int dx = 0;
            if (panelFind.Visible == true)
                dx = panelFind.Width;
            // The tip sits 20 pixels to the right of the pointer.
            labelDetailTip.Left = e.X + dx + 20;
            // Within 20 pixels of the grid bottom, the tip is placed above the cursor so it stays
            // inside the grid area.
            if (e.Y > this.dataGridViewList.Height - 20)
                labelDetailTip.Top = e.Y + this.dataGridViewList.Top - 40;
            else
                labelDetailTip.Top = e.Y + this.dataGridViewList.Top + 20;
        }
        #endregion

        /// <summary>
        /// Raised when the form's anchoring resizes the grid and when the find panel changes its
        /// width.
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The flag is set first so that the ColumnWidthChanged calls raised by
            // ResizeDataGridView do nothing.
            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        // 往来单位名称的验证
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            // Leaving for Clear or Close skips validation, so the user can reset or exit without
            // an error box.
            if (this.ActiveControl != buttonClear && this.ActiveControl != buttonClose)
            {
                string tempBargainerName;

                // The trimmed text is compared with empty text and the placeholder captions.
                tempBargainerName = this.comboBoxBargainer.Text.Trim();
                // Blank or placeholder text resets to the first item.
                if (tempBargainerName == "" || tempBargainerName == "- 请选择 -" || tempBargainerName == "- 请收入或选择 -")
                {
                    // Index 0 is the placeholder that the fill puts first, so blank input goes
                    // back to no condition.
                    comboBoxBargainer.SelectedIndex = 0;
                }

                // SelectedIndex below 0 means the typed text matches no list item. OtherDecode
                // resolves a name or code, and the full name then replaces the typed text.
                if (comboBoxBargainer.SelectedIndex < 0)
                {
                    string TheBargainerName = comboBoxBargainer.Text.Trim();

                    DataRow row = FormMain.Bargainer.OtherBargainerListDS.Tables[0].NewRow();
                    // OtherDecode returns null when nothing matches, which leads to the message
                    // below.
                    row = FormMain.Bargainer.OtherDecode(TheBargainerName);
                    if (row != null)
                    {
                        string getBargainerName = row["往来单位名称"].ToString();
                        // Putting the full name in Text makes FillDSByFilter and ShowSummary use
                        // the name, not the typed code.
                        comboBoxBargainer.Text = getBargainerName;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "您输入的交款单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的交款单位，也可以输入该交款单位的名称或助记码（或其中的一部分）输入一个已有的交款单位。\n\n", "交款单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        comboBoxBargainer.SelectAll();
                        // Focus goes back to the combo so the user corrects the entry before
                        // moving on.
                        comboBoxBargainer.Focus();
                    }
                }
            }
        }
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Components are released only on an explicit dispose, and then the base class frees the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Several values set here are matched in the code above: the 打开查找&amp;F caption, the
        /// column order with the ID first, the menu item order, the "- 所有业务 -" first item, and
        /// panelFind's 165-pixel width used when the grid shifts.
        /// </summary>
        private void InitializeComponent()
            {
                var resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsApplicationMain.OtherIncome.FormOtherIncome));
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
                System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
                this.components = new System.ComponentModel.Container();
                this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
                this.label10 = new System.Windows.Forms.Label();
                this.label11 = new System.Windows.Forms.Label();
                this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
                this.label9 = new System.Windows.Forms.Label();
                this.comboBoxStaff = new System.Windows.Forms.ComboBox();
                this.label8 = new System.Windows.Forms.Label();
                this.comboBoxAccount = new System.Windows.Forms.ComboBox();
                this.label7 = new System.Windows.Forms.Label();
                this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
                this.label6 = new System.Windows.Forms.Label();
                this.label12 = new System.Windows.Forms.Label();
                this.buttonOpenFind = new System.Windows.Forms.Button();
                this.dataGridViewList = new System.Windows.Forms.DataGridView();
                this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
                this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.buttonModify = new System.Windows.Forms.Button();
                this.buttonNew = new System.Windows.Forms.Button();
                this.buttonDelete = new System.Windows.Forms.Button();
                this.label2 = new System.Windows.Forms.Label();
                this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
                this.label1 = new System.Windows.Forms.Label();
                this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
                this.buttonClose = new System.Windows.Forms.Button();
                this.buttonRefreshOtherIncomeList = new System.Windows.Forms.Button();
                this.labelKeyTip = new System.Windows.Forms.Label();
                this.buttonHelp = new System.Windows.Forms.Button();
                this.panelFind = new System.Windows.Forms.Panel();
                this.comboBoxOperationCategory = new System.Windows.Forms.ComboBox();
                this.label4 = new System.Windows.Forms.Label();
                this.buttonClear = new System.Windows.Forms.Button();
                this.buttonFind = new System.Windows.Forms.Button();
                this.label22 = new System.Windows.Forms.Label();
                this.comboBoxIncomeCategory = new System.Windows.Forms.ComboBox();
                this.label21 = new System.Windows.Forms.Label();
                this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
                this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
                this.label20 = new System.Windows.Forms.Label();
                this.label3 = new System.Windows.Forms.Label();
                this.labelWhereTip = new System.Windows.Forms.Label();
                this.labelTotalMoney = new System.Windows.Forms.Label();
                this.labelDetailTip = new System.Windows.Forms.Label();
                this.收款单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.业务分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.交款单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收入分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.收款账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
                this.contextMenuStrip.SuspendLayout();
                this.panelFind.SuspendLayout();
                this.SuspendLayout();
                // 
                // textBoxMoneyTo
                // 
                this.textBoxMoneyTo.Location = new System.Drawing.Point(29, 252);
                this.textBoxMoneyTo.Name = "textBoxMoneyTo";
                this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
                this.textBoxMoneyTo.TabIndex = 32;
                this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
                // 
                // label10
                // 
                this.label10.Location = new System.Drawing.Point(3, 251);
                this.label10.Name = "label10";
                this.label10.Size = new System.Drawing.Size(23, 23);
                this.label10.TabIndex = 51;
                this.label10.Text = "到";
                this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // label11
                // 
                this.label11.Location = new System.Drawing.Point(3, 229);
                this.label11.Name = "label11";
                this.label11.Size = new System.Drawing.Size(23, 23);
                this.label11.TabIndex = 50;
                this.label11.Text = "从";
                this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // textBoxMoneyFrom
                // 
                this.textBoxMoneyFrom.Location = new System.Drawing.Point(29, 230);
                this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
                this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
                this.textBoxMoneyFrom.TabIndex = 31;
                this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
                // 
                // label9
                // 
                this.label9.Location = new System.Drawing.Point(3, 216);
                this.label9.Name = "label9";
                this.label9.Size = new System.Drawing.Size(130, 12);
                this.label9.TabIndex = 48;
                this.label9.Text = "收款金额范围";
                // 
                // comboBoxStaff
                // 
                this.comboBoxStaff.FormattingEnabled = true;
                this.comboBoxStaff.Location = new System.Drawing.Point(29, 194);
                this.comboBoxStaff.Name = "comboBoxStaff";
                this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
                this.comboBoxStaff.TabIndex = 29;
                // 
                // label8
                // 
                this.label8.Location = new System.Drawing.Point(3, 179);
                this.label8.Name = "label8";
                this.label8.Size = new System.Drawing.Size(130, 12);
                this.label8.TabIndex = 46;
                this.label8.Text = "经手人";
                // 
                // comboBoxAccount
                // 
                this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBoxAccount.FormattingEnabled = true;
                this.comboBoxAccount.Location = new System.Drawing.Point(29, 293);
                this.comboBoxAccount.Name = "comboBoxAccount";
                this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
                this.comboBoxAccount.TabIndex = 33;
                // 
                // label7
                // 
                this.label7.Location = new System.Drawing.Point(3, 279);
                this.label7.Name = "label7";
                this.label7.Size = new System.Drawing.Size(130, 12);
                this.label7.TabIndex = 44;
                this.label7.Text = "收款账户";
                // 
                // comboBoxBargainer
                // 
                this.comboBoxBargainer.FormattingEnabled = true;
                this.comboBoxBargainer.Location = new System.Drawing.Point(29, 118);
                this.comboBoxBargainer.Name = "comboBoxBargainer";
                this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
                this.comboBoxBargainer.TabIndex = 25;
                this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
                // 
                // label6
                // 
                this.label6.Location = new System.Drawing.Point(3, 104);
                this.label6.Name = "label6";
                this.label6.Size = new System.Drawing.Size(130, 12);
                this.label6.TabIndex = 42;
                this.label6.Text = "交款单位";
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
                // buttonOpenFind
                // 
                this.buttonOpenFind.Location = new System.Drawing.Point(272, 8);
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
                dataGridViewCellStyle16.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                dataGridViewCellStyle16.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle16;
                this.dataGridViewList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
                dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
                dataGridViewCellStyle17.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
                dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
                dataGridViewCellStyle17.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
                dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
                dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
                this.dataGridViewList.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
                this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.收款单编号,
            this.收款日期,
            this.业务分类,
            this.交款单位,
            this.收入分类,
            this.收款金额,
            this.摘要,
            this.收款账户,
            this.经手人});
                this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
                this.dataGridViewList.Location = new System.Drawing.Point(8, 64);
                this.dataGridViewList.MultiSelect = false;
                this.dataGridViewList.Name = "dataGridViewList";
                this.dataGridViewList.ReadOnly = true;
                this.dataGridViewList.RowTemplate.Height = 23;
                this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
                this.dataGridViewList.Size = new System.Drawing.Size(768, 417);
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
                // buttonModify
                // 
                this.buttonModify.Location = new System.Drawing.Point(96, 8);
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
                this.buttonNew.Location = new System.Drawing.Point(8, 8);
                this.buttonNew.Name = "buttonNew";
                this.buttonNew.Size = new System.Drawing.Size(88, 23);
                this.buttonNew.TabIndex = 1;
                this.buttonNew.Text = "新增&N";
                this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
                this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
                this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
                this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
                // 
                // buttonDelete
                // 
                this.buttonDelete.Location = new System.Drawing.Point(184, 8);
                this.buttonDelete.Name = "buttonDelete";
                this.buttonDelete.Size = new System.Drawing.Size(88, 23);
                this.buttonDelete.TabIndex = 5;
                this.buttonDelete.Text = "删除&D";
                this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
                this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
                this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
                this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
                // 
                // label2
                // 
                this.label2.Location = new System.Drawing.Point(150, 37);
                this.label2.Name = "label2";
                this.label2.Size = new System.Drawing.Size(23, 23);
                this.label2.TabIndex = 65;
                this.label2.Text = "到";
                this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerTo
                // 
                this.dateTimePickerTo.Location = new System.Drawing.Point(179, 38);
                this.dateTimePickerTo.Name = "dateTimePickerTo";
                this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
                this.dateTimePickerTo.TabIndex = 15;
                // 
                // label1
                // 
                this.label1.Location = new System.Drawing.Point(5, 37);
                this.label1.Name = "label1";
                this.label1.Size = new System.Drawing.Size(23, 23);
                this.label1.TabIndex = 64;
                this.label1.Text = "从";
                this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerFrom
                // 
                this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 38);
                this.dateTimePickerFrom.Name = "dateTimePickerFrom";
                this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
                this.dateTimePickerFrom.TabIndex = 13;
                // 
                // buttonClose
                // 
                this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                this.buttonClose.Location = new System.Drawing.Point(688, 8);
                this.buttonClose.Name = "buttonClose";
                this.buttonClose.Size = new System.Drawing.Size(88, 23);
                this.buttonClose.TabIndex = 11;
                this.buttonClose.Text = "关闭&Q";
                this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
                this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
                this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
                this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
                // 
                // buttonRefreshOtherIncomeList
                // 
                this.buttonRefreshOtherIncomeList.Location = new System.Drawing.Point(300, 37);
                this.buttonRefreshOtherIncomeList.Name = "buttonRefreshOtherIncomeList";
                this.buttonRefreshOtherIncomeList.Size = new System.Drawing.Size(194, 23);
                this.buttonRefreshOtherIncomeList.TabIndex = 17;
                this.buttonRefreshOtherIncomeList.Text = "按照此日期范围刷新收款单列表&R";
                this.buttonRefreshOtherIncomeList.MouseLeave += new System.EventHandler(this.buttonRefreshOtherIncomeList_MouseLeave);
                this.buttonRefreshOtherIncomeList.Click += new System.EventHandler(this.buttonRefreshOtherIncomeList_Click);
                this.buttonRefreshOtherIncomeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshOtherIncomeList_MouseMove);
                this.buttonRefreshOtherIncomeList.MouseHover += new System.EventHandler(this.buttonRefreshOtherIncomeList_MouseHover);
                // 
                // labelKeyTip
                // 
                this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
                this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.labelKeyTip.Location = new System.Drawing.Point(519, 15);
                this.labelKeyTip.Name = "labelKeyTip";
                this.labelKeyTip.Size = new System.Drawing.Size(69, 16);
                this.labelKeyTip.TabIndex = 66;
                this.labelKeyTip.Text = "Ctrl+Z";
                this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.labelKeyTip.Visible = false;
                // 
                // buttonHelp
                // 
                this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
                this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
                this.buttonHelp.Location = new System.Drawing.Point(594, 8);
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
                this.panelFind.Controls.Add(this.comboBoxOperationCategory);
                this.panelFind.Controls.Add(this.label4);
                this.panelFind.Controls.Add(this.buttonClear);
                this.panelFind.Controls.Add(this.buttonFind);
                this.panelFind.Controls.Add(this.label22);
                this.panelFind.Controls.Add(this.comboBoxIncomeCategory);
                this.panelFind.Controls.Add(this.label21);
                this.panelFind.Controls.Add(this.label12);
                this.panelFind.Controls.Add(this.dateTimePickerFindTo);
                this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
                this.panelFind.Controls.Add(this.label6);
                this.panelFind.Controls.Add(this.label20);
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
                this.panelFind.Location = new System.Drawing.Point(8, 64);
                this.panelFind.Name = "panelFind";
                this.panelFind.Size = new System.Drawing.Size(165, 417);
                this.panelFind.TabIndex = 19;
                this.panelFind.Visible = false;
                // 
                // comboBoxOperationCategory
                // 
                this.comboBoxOperationCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBoxOperationCategory.FormattingEnabled = true;
                this.comboBoxOperationCategory.Items.AddRange(new object[] {
            "- 所有业务 -",
            "收款",
            "收货款",
            "收货款(POS)",
            "收借入资金",
            "还借出资金"});
                this.comboBoxOperationCategory.Location = new System.Drawing.Point(29, 372);
                this.comboBoxOperationCategory.Name = "comboBoxOperationCategory";
                this.comboBoxOperationCategory.Size = new System.Drawing.Size(122, 20);
                this.comboBoxOperationCategory.TabIndex = 26;
                this.comboBoxOperationCategory.Visible = false;
                // 
                // label4
                // 
                this.label4.Location = new System.Drawing.Point(3, 358);
                this.label4.Name = "label4";
                this.label4.Size = new System.Drawing.Size(130, 12);
                this.label4.TabIndex = 76;
                this.label4.Text = "业务分类";
                this.label4.Visible = false;
                // 
                // buttonClear
                // 
                this.buttonClear.DialogResult = System.Windows.Forms.DialogResult.OK;
                this.buttonClear.Location = new System.Drawing.Point(8, 329);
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
                this.buttonFind.Location = new System.Drawing.Point(87, 329);
                this.buttonFind.Name = "buttonFind";
                this.buttonFind.Size = new System.Drawing.Size(68, 23);
                this.buttonFind.TabIndex = 37;
                this.buttonFind.Text = "查找&Enter";
                this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
                this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
                this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
                this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
                // 
                // label22
                // 
                this.label22.Location = new System.Drawing.Point(3, 78);
                this.label22.Name = "label22";
                this.label22.Size = new System.Drawing.Size(23, 23);
                this.label22.TabIndex = 73;
                this.label22.Text = "到";
                this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // comboBoxIncomeCategory
                // 
                this.comboBoxIncomeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.comboBoxIncomeCategory.FormattingEnabled = true;
                this.comboBoxIncomeCategory.Location = new System.Drawing.Point(29, 154);
                this.comboBoxIncomeCategory.Name = "comboBoxIncomeCategory";
                this.comboBoxIncomeCategory.Size = new System.Drawing.Size(122, 20);
                this.comboBoxIncomeCategory.TabIndex = 27;
                // 
                // label21
                // 
                this.label21.Location = new System.Drawing.Point(3, 50);
                this.label21.Name = "label21";
                this.label21.Size = new System.Drawing.Size(23, 23);
                this.label21.TabIndex = 72;
                this.label21.Text = "从";
                this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // 
                // dateTimePickerFindTo
                // 
                this.dateTimePickerFindTo.Location = new System.Drawing.Point(29, 79);
                this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
                this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
                this.dateTimePickerFindTo.TabIndex = 23;
                // 
                // dateTimePickerFindFrom
                // 
                this.dateTimePickerFindFrom.Location = new System.Drawing.Point(29, 52);
                this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
                this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
                this.dateTimePickerFindFrom.TabIndex = 21;
                // 
                // label20
                // 
                this.label20.Location = new System.Drawing.Point(3, 33);
                this.label20.Name = "label20";
                this.label20.Size = new System.Drawing.Size(130, 16);
                this.label20.TabIndex = 74;
                this.label20.Text = "收款日期";
                this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                // 
                // label3
                // 
                this.label3.Location = new System.Drawing.Point(3, 140);
                this.label3.Name = "label3";
                this.label3.Size = new System.Drawing.Size(130, 12);
                this.label3.TabIndex = 53;
                this.label3.Text = "收入分类";
                // 
                // labelWhereTip
                // 
                this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                                | System.Windows.Forms.AnchorStyles.Right)));
                this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.labelWhereTip.Location = new System.Drawing.Point(3, 489);
                this.labelWhereTip.Name = "labelWhereTip";
                this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
                this.labelWhereTip.TabIndex = 88;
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
                this.labelTotalMoney.TabIndex = 87;
                this.labelTotalMoney.Text = "合计：";
                this.labelTotalMoney.Visible = false;
                // 
                // labelDetailTip
                // 
                this.labelDetailTip.AutoSize = true;
                this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
                this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.labelDetailTip.Location = new System.Drawing.Point(562, 45);
                this.labelDetailTip.Name = "labelDetailTip";
                this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
                this.labelDetailTip.TabIndex = 89;
                this.labelDetailTip.Text = "销售单详细信息";
                this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.labelDetailTip.Visible = false;
                // 
                // 收款单编号
                // 
                this.收款单编号.DataPropertyName = "收款单编号";
                dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle18.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.收款单编号.DefaultCellStyle = dataGridViewCellStyle18;
                this.收款单编号.HeaderText = "收款单编号";
                this.收款单编号.Name = "收款单编号";
                this.收款单编号.ReadOnly = true;
                // 
                // 收款日期
                // 
                this.收款日期.DataPropertyName = "收款日期";
                dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle19.Format = "D";
                dataGridViewCellStyle19.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle19.NullValue = null;
                this.收款日期.DefaultCellStyle = dataGridViewCellStyle19;
                this.收款日期.HeaderText = "收款日期";
                this.收款日期.Name = "收款日期";
                this.收款日期.ReadOnly = true;
                // 
                // 业务分类
                // 
                this.业务分类.DataPropertyName = "业务分类";
                dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                this.业务分类.DefaultCellStyle = dataGridViewCellStyle20;
                this.业务分类.HeaderText = "业务分类";
                this.业务分类.Name = "业务分类";
                this.业务分类.ReadOnly = true;
                // 
                // 交款单位
                // 
                this.交款单位.DataPropertyName = "交款单位";
                dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle21.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.交款单位.DefaultCellStyle = dataGridViewCellStyle21;
                this.交款单位.HeaderText = "交款单位";
                this.交款单位.Name = "交款单位";
                this.交款单位.ReadOnly = true;
                // 
                // 收入分类
                // 
                this.收入分类.DataPropertyName = "收入分类";
                dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle22.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.收入分类.DefaultCellStyle = dataGridViewCellStyle22;
                this.收入分类.HeaderText = "收入分类";
                this.收入分类.Name = "收入分类";
                this.收入分类.ReadOnly = true;
                // 
                // 收款金额
                // 
                this.收款金额.DataPropertyName = "收款金额";
                dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                dataGridViewCellStyle23.Format = "C2";
                dataGridViewCellStyle23.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle23.NullValue = null;
                this.收款金额.DefaultCellStyle = dataGridViewCellStyle23;
                this.收款金额.HeaderText = "收款金额";
                this.收款金额.Name = "收款金额";
                this.收款金额.ReadOnly = true;
                // 
                // 摘要
                // 
                this.摘要.DataPropertyName = "摘要";
                dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle24.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                dataGridViewCellStyle24.NullValue = null;
                this.摘要.DefaultCellStyle = dataGridViewCellStyle24;
                this.摘要.HeaderText = "摘要";
                this.摘要.Name = "摘要";
                this.摘要.ReadOnly = true;
                // 
                // 收款账户
                // 
                this.收款账户.DataPropertyName = "收款账户";
                dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle25.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.收款账户.DefaultCellStyle = dataGridViewCellStyle25;
                this.收款账户.HeaderText = "收款账户";
                this.收款账户.Name = "收款账户";
                this.收款账户.ReadOnly = true;
                // 
                // 经手人
                // 
                this.经手人.DataPropertyName = "经手人";
                dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
                dataGridViewCellStyle26.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
                this.经手人.DefaultCellStyle = dataGridViewCellStyle26;
                this.经手人.HeaderText = "经手人";
                this.经手人.Name = "经手人";
                this.经手人.ReadOnly = true;
                // 
                // FormOtherIncome
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
                this.CancelButton = this.buttonClose;
                this.ClientSize = new System.Drawing.Size(780, 506);
                this.Controls.Add(this.labelDetailTip);
                this.Controls.Add(this.labelWhereTip);
                this.Controls.Add(this.labelTotalMoney);
                this.Controls.Add(this.labelKeyTip);
                this.Controls.Add(this.buttonOpenFind);
                this.Controls.Add(this.buttonModify);
                this.Controls.Add(this.buttonNew);
                this.Controls.Add(this.buttonDelete);
                this.Controls.Add(this.label2);
                this.Controls.Add(this.dateTimePickerTo);
                this.Controls.Add(this.label1);
                this.Controls.Add(this.dateTimePickerFrom);
                this.Controls.Add(this.buttonClose);
                this.Controls.Add(this.buttonRefreshOtherIncomeList);
                this.Controls.Add(this.buttonHelp);
                this.Controls.Add(this.panelFind);
                this.Controls.Add(this.dataGridViewList);
                this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
                this.MinimumSize = new System.Drawing.Size(533, 240);
                this.Name = "FormOtherIncome";
                this.ShowInTaskbar = false;
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Text = "收 一般收款";
                this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
                this.Resize += new System.EventHandler(this.FormOtherIncome_Resize);
                this.Activated += new System.EventHandler(this.FormOtherIncome_Activated);
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormOtherIncome_KeyDown);
                this.Load += new System.EventHandler(this.FormOtherIncome_Load);
                ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
                this.contextMenuStrip.ResumeLayout(false);
                this.panelFind.ResumeLayout(false);
                this.panelFind.PerformLayout();
                this.ResumeLayout(false);
                this.PerformLayout();

            }

        #endregion
    }
}
