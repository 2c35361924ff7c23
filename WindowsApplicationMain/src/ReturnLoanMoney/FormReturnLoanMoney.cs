/*
 * Shows loan repayment entries for a chosen date range in a read-only grid, with a total below it,
 * and lets staff add, edit, delete and search them. RefreshReturnLoanMoneyList and
 * buttonFind_Click reload the shared FormMain.ReturnLoanMoney list and then fill DS, the form's
 * own table that the grid is bound to. AddDS, UpdateDS and DeleteDS change DS in place so the grid
 * can follow an edit without a reload. Before an edit or delete, GetRowNumber finds the entry in
 * the shared list, then BargainerExist and AccountExist may restore a deleted bargainer or
 * account. The find panel's open state lives in buttonOpenFind's caption, which ShowSummary and
 * the Alt+Enter handler also read, and the Layoutting flag guards each column resize against
 * re-entry.
 */
using System;
using System.Data;          //用于操作数据库
using System.Windows.Forms; //用于具备Windows界面的动作
using System.Globalization;
using System.ComponentModel;
using System.Drawing;


namespace WindowsApplicationMain.ReturnLoanMoney
{
    /// <summary>
    /// Lists loan repayment entries for a date range, with a side panel for searching. The grid
    /// shows DS, a copy of FormMain.ReturnLoanMoney's list, and edits keep DS in step through
    /// AddDS, UpdateDS and DeleteDS.
    /// </summary>
    public class FormReturnLoanMoney : Form
    {
        //--------------------------------------------
        private bool FirstActive = true;       //LoadForm后第一次Active?
        /// <summary>
        /// The grid shows this table. RefreshReturnLoanMoneyList replaces it with a fresh copy of
        /// the shared list, FillDSByFilter clears and refills its first table, and ShowSummary
        /// totals whatever rows the grid shows from it. Every method here reads or writes only
        /// Tables[0].
        /// </summary>
        private DataSet DS = new DataSet();      //保存从remoting中返回的当前还款单列表中的数据
        //--------------------------------------------
        private int WindowWidth;            //设计时，当前窗体的宽度
        private int WindowHeight;           //设计时，当前窗体的高度
        //--------------------------------------------
        private int DX;                     //用于存储左右布局前DateGridView1的值
        /// <summary>
        /// Set the first time the find panel opens, after the staff, bargainer and account combos
        /// have been filled. Later openings reuse those lists without loading them again.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;       //用于检测查找窗口的基本信息是否已经装载
        //--------------------------------------------
        private bool Layoutting = false;        //用于检测DataGridView的大小改变是否是由代码引起的
        /// <summary>
        /// Written by dataGridViewList_MouseDown when a column header is clicked and read by
        /// SetListFoucs once the sort has finished. It keeps its last value until the next header
        /// click.
        /// </summary>
        private string CurrentKeyValue = "";    //用于存放列表框当前行的键值，进行刷新列表时，如果重定义了order by不刷新当前行勾选状态的bug
        //--------------------------------------------
        private DataSet DSAll = new DataSet();   //用于存放从remoting中返回的全部数据
        //--------------------------------------------
        private DateTime DataDateFrom = System.DateTime.Now;   //查找窗口查找数据的起始日期
        /// <summary>
        /// RefreshReturnLoanMoneyList and buttonFind_Click declare locals with the same names as
        /// these two fields. Those methods therefore neither read nor change the fields.
        /// </summary>
        private DateTime DataDateTo = System.DateTime.Now;     //查找窗口查找数据的截止日期

        /// <summary>
        /// Form-relative pointer position written by each button's MouseMove handler and read by
        /// the matching MouseHover handler to place labelKeyTip. Each MouseMove handler adds its
        /// own offsets, so the hover handlers only add a fixed gap.
        /// </summary>
        private int MouseX = 0;     //保存最近一次MouseMove时鼠标的位置，为KeyTip显示服务
        private int MouseY = 0;     //保存最近一次MouseMove时鼠标的位置，为KeyTip显示服务

        /// <summary>
        /// Holds the context menu strip, which InitializeComponent creates with this container.
        /// Dispose releases the container together with its components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.ComboBox comboBoxBargainer;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonRefreshReturnLoanMoneyList;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label labelWhereTip;
        private System.Windows.Forms.Label labelTotalMoney;
        private System.Windows.Forms.DataGridViewTextBoxColumn 借出资金归还单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 归还日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 债务人;
        private System.Windows.Forms.DataGridViewTextBoxColumn 归还金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摘要;
        private System.Windows.Forms.DataGridViewTextBoxColumn 收款账户;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;


        public FormReturnLoanMoney()
        {
            // Must run before Width and Height are read below, because it is what gives the form
            // its designed size.
            InitializeComponent();
            // Records the size before any resize. FormReturnLoanMoney_Resize keeps these values
            // current.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// Runs once, before the first Activated. It sets the default date range to the current
        /// calendar month and applies the modify permission before any data is loaded.
        /// </summary>
        private void FormReturnLoanMoney_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // With KeyPreview, the form's KeyDown sees keys before the focused control. This is
            // how Enter becomes Tab and Alt+Enter runs a search from anywhere on the form.
            this.KeyPreview = true;
            this.Refresh();
            //默认显示本月明细
            int y;
            int m;
            string DateStr;
            DateTime DateTimeTmp;
    
            y = System.DateTime.Now.Year;
            m = System.DateTime.Now.Month;

            // Zero-padding gives a four-digit year and a two-digit month, so the string always has
            // the year/month/01 shape that DateTime.Parse reads as the first day of the current
            // month.
            DateStr = y.ToString("0000") + "/" + m.ToString("00") + "/01";
            DateTimeTmp = DateTime.Parse(DateStr);
            dateTimePickerFrom.Value = DateTimeTmp;

            // Month 12 rolls over to month 1 of the next year. The first of the following month
            // minus one day therefore always gives the last day of the current month, whether it
            // has 28, 29, 30 or 31 days.
            m++;
            if (m > 12)
            {
                m = 1;
                y++;
            }
            DateStr = y.ToString("0000") + "/" + m.ToString("00") + "/01";
            DateTimeTmp = DateTime.Parse(DateStr);
            Calendar aCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            dateTimePickerTo.Value = aCalendar.AddDays(DateTimeTmp, -1);

            //当前员工是否拥有修改数据的权限吗？
            if (!FormMain.currentStaffModifyPermission)
            {
                // The context menu items are disabled as well. dataGridViewList_CellDoubleClick
                // and the grid's Delete and Enter keys check whether buttonModify or buttonDelete
                // is Enabled, so the permission covers every path.
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

        private void FormReturnLoanMoney_Activated(object sender, System.EventArgs e)
        {
            // Data is loaded on the first activation instead of in Load, after the form has been
            // maximised and painted, so the wait message appears over a visible window. Later
            // activations do nothing.
            if (this.FirstActive)
            {
                // Maximising raises Resize, so the grid columns are laid out for the full window
                // before any rows arrive.
                this.WindowState = FormWindowState.Maximized;
                this.Refresh();
                this.FirstActive = false;

                //暂时把按钮设置为“无效”的
                EnableButtons(false);

                // The wait message is hidden only after RefreshReturnLoanMoneyList returns. When
                // the load fails, its error box appears while the wait message is still shown.
                ClassLibraryCommon.ClassWaitMessage aWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                aWaitMessage.Show();
                RefreshReturnLoanMoneyList();               //刷新列表
                aWaitMessage.Hide();
                EnableButtons(true);
                // Both summary labels start hidden in the designer. They are shown here after the
                // first load attempt, whether or not it succeeded.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;
                this.dataGridViewList.Focus();
            }      
        }

        //--------------------------------------------
        //刷新数据库并装载
        private void RefreshReturnLoanMoneyList()
        {
            // The invariant culture's calendar is used for the day arithmetic, so the bounds do
            // not depend on the user's culture settings.
            Calendar aCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime DataDateFrom = dateTimePickerFrom.Value.Date;
            // The upper bound is the day after the chosen end date, at midnight, while the lower
            // bound is the start date at midnight. An end date of the 31st becomes the 1st of the
            // next month at 00:00, so any time during the 31st falls before it.
            DateTime DataDateTo = aCalendar.AddDays(dateTimePickerTo.Value.Date, 1);
            string ErrorMessage = "";
            
            FormMain.ReturnLoanMoney.Loaded = false;
            if (FormMain.ReturnLoanMoney.Load(DataDateFrom, DataDateTo, ref ErrorMessage))
            {
                this.DS.Clear();
                // The grid binds to a copy. Clearing, filtering, inserting or removing rows in DS
                // leaves FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS untouched, and
                // GetRowNumber and AddDS read from that shared list, not from DS.
                this.DS = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Copy();
                // With automatic columns off, only the seven designer columns appear, each bound
                // by its DataPropertyName. Other columns in the table, such as 用户编号, stay hidden.
                this.dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                // DataMember names the first table, the only one this form reads or writes.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
                ShowSummary();
            }
            else
            {
                // The fixed error code is appended to whatever Load reported, so the message box
                // shows both.
                ErrorMessage += "错误代码：0503121745。装载还款单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载还款单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //--------------------------------------------
        //用于配置各种按钮的功能是否“有效”
        private void EnableButtons(bool State)
        {
            // EnableButtons(false) and EnableButtons(true) are paired around each list load, so no
            // second action can start while the wait message is up. buttonNew follows State for
            // every staff member.
            this.buttonNew.Enabled = State;
            if (!State)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                // Re-enabling never turns on 修改 and 删除 for a staff member without modify
                // permission, which keeps the restriction set in FormReturnLoanMoney_Load.
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
            this.buttonOpenFind.Enabled = State;
            this.buttonRefreshReturnLoanMoneyList.Enabled = State;
            this.buttonHelp.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;
        }

        //--------------------------------------------
        //新增借出资金归还单事件
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // An empty ID and row number -1 open the input form for a new entry. Existing entries
            // pass their ID and their index in the shared list.
            FormInputReturnLoanMoney aFormInputReturnLoanMoney = new FormInputReturnLoanMoney(this, "", -1);
            // ShowDialog blocks until the input form closes, so focus returns to the grid only
            // after the entry has been saved or cancelled.
            aFormInputReturnLoanMoney.ShowDialog(this);
            this.dataGridViewList.Focus();
        }

        //--------------------------------------------
        //修改借出资金归还单事件
        private void buttonModify_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            //保存选中行的序号，下面的方法需要用到该数据。
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 is the ID column, 借出资金归还单编号, because of the order given to
                // Columns.AddRange. The row is the one holding the current cell.
                string ReturnLoanMoneyID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                ReturnLoanMoneyID = ReturnLoanMoneyID.Trim();
                // RowNumber is an index into the shared list
                // FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS, not into the grid. After a sort
                // or a search the two orders differ, so a grid index would not do.
                int RowNumber = -1;
                string BargainerName = "";
                string AccountName = "";
                //因为往来单位或资金账号可能被删除，所以自动删除引用已经删除的基本信息
                GetRowNumber(ReturnLoanMoneyID, ref RowNumber, ref BargainerName, ref AccountName); //取得资金往来单位和资金账户名称
                bool BaseInfoExist = true;
                // The bargainer is checked before the account, and the account is checked only
                // when the bargainer check passes. Either check may restore deleted base data
                // after asking, and a refusal or a failed restore stops the edit.
                if (!BargainerExist(BargainerName, ref ErrorMessage)) //判断资金往来单位是否已经被删除，被删除则恢复
                {
                    BaseInfoExist = false;
                }
                else
                {
                    if (!AccountExist(AccountName, ref ErrorMessage)) //判断资金账户是否被删除，被删除则恢复
                    {
                        BaseInfoExist = false;
                    }
                }

                if (BaseInfoExist)
                {
                    FormInputReturnLoanMoney aFormInputReturnLoanMoney = new FormInputReturnLoanMoney(this, ReturnLoanMoneyID, RowNumber);
                    aFormInputReturnLoanMoney.ShowDialog(this);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的还款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Focus goes back to the grid on every path, including when the base-data checks stop
            // the edit and when nothing was selected.
            this.dataGridViewList.Focus();
        }

        //--------------------------------------------
        //将定位的焦点指示到指定的还入资金单编号项目
        public void SelectRow(string ReturnLoanMoneyID)
        {
            string InputMoneyID;

            // Walks the grid's rows in their current order. It therefore finds only entries that
            // are in DS now, and an ID hidden by a search filter is not found.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                InputMoneyID = dataGridViewList[0, i].Value.ToString();
                // Case-insensitive. The first match wins, and the current cell stays put when
                // nothing matches.
                if (ReturnLoanMoneyID.ToUpper() == InputMoneyID.ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }
        //--------------------------------------------
        //删除借出资金归还单事件
        private void buttonDelete_Click(object sender, System.EventArgs e)
        {
            //保存选中行的序号，下面的方法需要用到该数据。

            string ReturnLoanMoneyID = "";
            string ErrorMessage = "";

            if (dataGridViewList.CurrentRow != null)
            {
                ReturnLoanMoneyID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                ReturnLoanMoneyID = ReturnLoanMoneyID.Trim();

                // The user confirms the delete before any base-data check runs. The bargainer and
                // account restore prompts therefore appear only after this Yes.
                if (MessageBox.Show(this, "是否删除还款单编号为 “" + ReturnLoanMoneyID + "” 的还款单？\n删除还款单时，系统会自动退回和该还款单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。",
                    "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    int RowNumber = -1;
                    string BargainerName = "";
                    string AccountName = "";
                    // When the ID is not in the shared list, GetRowNumber shows its own message
                    // and returns empty names. Both base-data checks accept empty names without
                    // checking.
                    GetRowNumber(ReturnLoanMoneyID, ref RowNumber, ref BargainerName, ref AccountName);
                    bool BaseInfoExist = true;
                    // Uses the same base-data checks as editing, so deleting an entry may first
                    // restore its bargainer or account.
                    if (!BargainerExist(BargainerName, ref ErrorMessage))
                    {
                        BaseInfoExist = false;
                    }
                    else
                    {
                        if (!AccountExist(AccountName, ref ErrorMessage))
                        {
                            BaseInfoExist = false;
                        }
                    }

                    if (BaseInfoExist)
                    {
                        // The DS row is removed only after the delete succeeds on
                        // FormMain.ReturnLoanMoney. On failure the grid is left as it was.
                        if (DeleteReturnLoanMoney(ReturnLoanMoneyID, ref ErrorMessage))
                        {
                            dataGridViewList.Focus();
                            // Reads wherever the current cell sits after the removal and selects
                            // that row. The value is -1 when the list is now empty, and then
                            // nothing is selected.
                            int NextRowNumber = dataGridViewList.CurrentCellAddress.Y;
                            if (NextRowNumber >= 0)
                            {
                                dataGridViewList.Rows[NextRowNumber].Selected = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "删除还款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.dataGridViewList.Focus();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的还款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.dataGridViewList.Focus();
        }

        //--------------------------------------------
        //关闭窗口
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //--------------------------------------------
        //删除借出资金归还单
        public bool DeleteReturnLoanMoney(string ReturnLoanMoneyID, ref string ErrorMessage)
        {
            // When the shared-list delete fails, the method returns false and leaves DS unchanged.
            // ErrorMessage then carries whatever that call wrote.
            bool Result = false;

            if (FormMain.ReturnLoanMoney.Delete(ReturnLoanMoneyID, ref ErrorMessage))
            {
                DeleteDS(ReturnLoanMoneyID);
                Result = true;
            }
            return Result;
            
        }

        //--------------------------------------------
        //将还款单添加到Dataset
        public void AddDS(string ReturnLoanMoneyID)
        {
            DataRow[] FindRows;
            string SearchExpression = "借出资金归还单编号='" + ReturnLoanMoneyID + "'";

            // The entry is looked up in the shared list, so it must already be there when AddDS is
            // called. Only the first matching row is copied.
            FindRows = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Select(SearchExpression);
            // When the ID is not found in the shared list, nothing is added and the total is not
            // recalculated.
            if (FindRows.Length > 0)
            {
                DataRow RowTemp;
                //创建一条还款单信息
                RowTemp = DS.Tables[0].NewRow();
                RowTemp["用户编号"] = FindRows[0]["用户编号"];
                RowTemp["借出资金归还单编号"] = FindRows[0]["借出资金归还单编号"];
                RowTemp["归还日期"] = FindRows[0]["归还日期"];
                RowTemp["债务人"] = FindRows[0]["债务人"];
                RowTemp["归还金额"] = FindRows[0]["归还金额"];
                RowTemp["摘要"] = FindRows[0]["摘要"];
                RowTemp["收款账户"] = FindRows[0]["收款账户"];
                RowTemp["经手人"] = FindRows[0]["经手人"];

                //遍历DataSet，寻找应当插入到哪一行
                int InsertAt = -1;

                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string ReturnLoanMoneyIDThis = DS.Tables[0].Rows[i]["借出资金归还单编号"].ToString();
                    // Inserts before the first row whose ID sorts after the new one, so a list
                    // ordered by ID stays ordered. With A1 and A3 present, A2 goes to index 1. If
                    // no ID sorts after it, the row is appended. string.CompareTo is
                    // culture-sensitive, not ordinal.
                    if (ReturnLoanMoneyIDThis.CompareTo(ReturnLoanMoneyID) > 0)
                    {
                        InsertAt = i;
                        break;
                    }
                }
                if (InsertAt >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(RowTemp, InsertAt);
                }
                else
                {
                    DS.Tables[0].Rows.Add(RowTemp);
                }
                ShowSummary();
            }
        }

        //--------------------------------------------
        //修改还款单到DataSet
        public void UpdateDS(string OldReturnLoanMoneyID, string ReturnLoanMoneyID, System.DateTime ReturnLoanMoneyDate,
            string Bargainer, decimal Money, string Abstract, string Account, string Staff)
        {
            //遍历DataSet，寻找对应的行
            int i;
            for (i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Matches on the old ID, trimmed and case-insensitive, because the edit may have
                // changed the ID itself. Only the first match is changed, and the row keeps its
                // position even if the new ID would sort elsewhere.
                if (DS.Tables[0].Rows[i]["借出资金归还单编号"].ToString().Trim().ToUpper() == OldReturnLoanMoneyID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["借出资金归还单编号"] = ReturnLoanMoneyID;
                    DS.Tables[0].Rows[i]["归还日期"] = ReturnLoanMoneyDate;
                    DS.Tables[0].Rows[i]["债务人"] = Bargainer;
                    // The row is changed in place, so the grid repaints it at once. The amount
                    // shows through the column's C2 currency format, while ShowSummary below
                    // totals the raw value.
                    DS.Tables[0].Rows[i]["归还金额"] = Money;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["收款账户"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    ShowSummary();
                    break;
                }
            }
        }

        //--------------------------------------------
        //从DataSet中删除还款单列表
        public void DeleteDS(string ReturnLoanMoneyID)
        {
            //遍历DataSet，寻找对应的行
            int i;
            // When no row matches, for example because a search filter hid the entry, nothing is
            // removed and the total is not recalculated.
            for (i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["借出资金归还单编号"].ToString().Trim().ToUpper() == ReturnLoanMoneyID.Trim().ToUpper())
                {
                    // Only the first matching row is removed. The break is required because
                    // RemoveAt shifts the later rows down.
                    DS.Tables[0].Rows.RemoveAt(i);
                    ShowSummary();
                    break;
                }
            }
        }


        //--------------------------------------------
        //DataGridView的双击事件
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so double-clicking a header does not open the editor.
            if ((e.RowIndex >= 0) && (this.buttonModify.Enabled))
            {
                this.buttonModify_Click(sender, e);
            }
        }

        //--------------------------------------------
        //窗体的键盘事件
        private void FormReturnLoanMoney_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on, so this runs for Enter in any control, the grid included, before
            // that control's own KeyDown. Plain Enter is not marked handled, so the focused
            // control still receives it after Tab has been sent.
            if (e.KeyCode == Keys.Enter)
            {
                if (e.Alt)
                {
                    // Alt+Enter searches only while the find panel is open, which the button
                    // caption shows. In both cases it is marked handled so the focused control
                    // does not act on it.
                    if (this.buttonOpenFind.Text == "关闭查找&F")
                        buttonFind_Click(sender, e);
                    e.Handled = true;
                    return;
                }
                else
                {
                    // Enter moves to the next control, like Tab.
                    SendKeys.Send("{TAB}");
                }
            }
        }

        //--------------------------------------------
        //刷新“还款单一览表”
        private void buttonRefreshReturnLoanMoneyList_Click(object sender, EventArgs e)
        {
            // This button is disabled while the find panel is open, so a refresh always uses the
            // main date range. Unlike the first activation, focus is not moved here.
            EnableButtons(false);
            ClassLibraryCommon.ClassWaitMessage aWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            aWaitMessage.Show();

            RefreshReturnLoanMoneyList();               //刷新列表
            aWaitMessage.Hide();
            EnableButtons(true);
        }

        //--------------------------------------------
        //新增借出资金归还单快捷菜单事件
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonNew_Click(sender, e);
        }
        //--------------------------------------------
        //修改借出资金归还单快捷菜单事件
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items reuse the button handlers, so they go through the same selection,
            // confirmation and base-data checks.
            this.buttonModify_Click(sender, e);
        }
        //--------------------------------------------
        //删除借出资金归还单快捷菜单事件
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonDelete_Click(sender, e);
        }

        //--------------------------------------------
        //用于确定按钮的热键，防止鼠标光标覆盖按钮
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            // The tip sits 20 pixels right of and below the last pointer position so the cursor
            // does not cover it.
            labelKeyTip.Top = this.MouseY + 20;
            // labelKeyTip is a single shared label. Each button's hover handler moves it and sets
            // its own hotkey text, and the matching MouseLeave handler hides it.
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }
        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseMove gives coordinates relative to the button, so adding the button's Left
            // converts X to form coordinates. Y is used as it is, since the top-row buttons sit
            // near the form's top edge.
            MouseX = e.X + this.buttonNew.Left;
            MouseY = e.Y;
        }
        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as for buttonNew, using this button's Left, since all four left-hand
            // buttons share the top row at Y 10.
            MouseX = e.X + this.buttonModify.Left;
            MouseY = e.Y;
        }
        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonDelete.Left;
            MouseY = e.Y;
        }
        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonOpenFind.Left;
            MouseY = e.Y;
        }
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Close is anchored to the right edge. Shifting the tip 64 pixels left keeps the
            // 68-pixel-wide tip inside the form.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }
        private void buttonRefreshReturnLoanMoneyList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshReturnLoanMoneyList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshReturnLoanMoneyList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonRefreshReturnLoanMoneyList.Left;
            // This button sits on the second row, so 32 pixels are added to place the tip below it
            // rather than over the top-row buttons.
            MouseY = e.Y + 32;
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Insert:
                    // Insert is not gated on permission, matching buttonNew, which EnableButtons
                    // enables for every staff member.
                    this.buttonNew_Click(sender, e);
                    break;
                case Keys.Delete:
                    // Delete is gated on buttonDelete being enabled, so it follows the modify
                    // permission set in FormReturnLoanMoney_Load and EnableButtons.
                    if (this.buttonDelete.Enabled)
                    {
                        this.buttonDelete_Click(sender, e);
                    }
                    break;
                case Keys.Enter:
                    {
                        // Marks Enter handled so the grid does not treat it as its own navigation
                        // key while the edit form is opened.
                        e.Handled = true;
                        if (this.buttonModify.Enabled)
                        {
                            this.buttonModify_Click(sender, e);
                        }
                    }
                    break;
                default:
                    break;
            }
        }

        //--------------------------------------------
        //DataGridView的MouseDown事件
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // The right button moves the current row and sets which menu items are visible when it
            // is pressed. The context menu then opens on the row under the pointer.
            switch (e.Button)
            {
                case MouseButtons.Right:
                    {
                        DataGridView.HitTestInfo HitInfo;

                        HitInfo = dataGridViewList.HitTest(e.X, e.Y);
                        if (HitInfo.RowIndex >= 0)
                        {
                            // Items 1 and 2 are 修改 and 删除 because of the order given to AddRange,
                            // so reordering the menu changes which items get hidden here. A click
                            // on empty space leaves only 新增 visible.
                            this.contextMenuStrip.Items[1].Visible = true;
                            this.contextMenuStrip.Items[2].Visible = true;
                            if (!dataGridViewList.Rows[HitInfo.RowIndex].Selected)
                            {
                                // Moves the current cell to the clicked row so the menu commands
                                // act on the row under the pointer, not the previously current
                                // one.
                                dataGridViewList.CurrentCell = dataGridViewList[0, HitInfo.RowIndex];
                            }
                        }
                        else
                        {
                            this.contextMenuStrip.Items[1].Visible = false;
                            this.contextMenuStrip.Items[2].Visible = false;
                        }
                    }
                    break;
                case MouseButtons.Left:
                    DataGridView.HitTestInfo HitInfoA;
                    HitInfoA = dataGridViewList.HitTest(e.X, e.Y);
                    // Only header clicks store the key. Clicks on cells or empty space leave
                    // CurrentKeyValue as it was.
                    if (HitInfoA.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (dataGridViewList.CurrentRow != null)
                        {
                            // A click on a column header starts a sort. The current row's ID is
                            // stored first so dataGridViewList_Sorted can put the cursor back on
                            // the same entry after the rows move.
                            this.CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                        }
                    }
                    break;

                default:
                    break;
            }
        }

        //--------------------------------------------
        //在列表框重新刷新列表框的焦点后将焦点指向指定的条目
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // This is an exact, case-sensitive match on the stored ID. If no row matches, or
                // no key was stored, the current cell stays where the sort left it.
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        //--------------------------------------------
        //DataGridView中的排序事件
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Sorted is raised after the grid has reordered its rows, so SetListFoucs searches the
            // new order for the stored ID.
            this.SetListFoucs();
        }

        //--------------------------------------------
        //DataGridView中的改变列宽事件
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // ResizeDataGridView itself changes column widths, which raises this event again, and
            // Layoutting stops that re-entry. Every other caller sets the flag around its own
            // resize for the same reason.
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
            }
        }

        //--------------------------------------------
        //打开关闭查找界面
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            // The button caption doubles as the open/closed state of the find panel. ShowSummary
            // tests the same string, so both must change together.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // The three combo lists are filled only on the first opening. Staff, bargainers or
                // accounts added later do not appear in them while this form stays open.
                if (!FinderBaseInfoLoaded)
                {
                    ClassLibraryCommon.ClassWaitMessage aWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    aWaitMessage.Show();
                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    aWaitMessage.Hide();
                }
                this.buttonOpenFind.Text = "关闭查找&F";

                this.panelFind.Show();

                //将DataGridView左右调整
                DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + this.panelFind.Size.Width;
                // The width shrinks by the panel width, 165, and closing adds the same 165 back,
                // so the grid's right edge does not move.
                this.dataGridViewList.Width = this.dataGridViewList.Width - this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                // The panel takes the grid's top and height, so both fill the same vertical band
                // beside each other.
                this.panelFind.Height = this.dataGridViewList.Height;
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                //设置查找窗口的缺省值
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;
                // While the find panel is open, the main date range and the refresh button are
                // disabled, and the panel's own date pickers drive the search.
                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshReturnLoanMoneyList.Enabled = false;
                // The conditions are cleared each time the panel opens. A search therefore starts
                // with no staff, bargainer, account or amount condition, and only the dates are
                // carried over from the main range.
                this.buttonClear_Click(sender, e);
                this.dateTimePickerFindFrom.Focus();
            }
            else
            {
                // Closing does not reload the list or call ShowSummary. The grid keeps the last
                // search result, and the summary text still describes that search until the next
                // refresh.
                this.buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();

                //将DataGridView左右调整
                this.dataGridViewList.Left = this.DX;
                this.dataGridViewList.Width = this.dataGridViewList.Width + this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                this.Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;

                //还原查找窗口的缺省值
                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshReturnLoanMoneyList.Enabled = true;
            }
        }

        //--------------------------------------------
        //装载查询窗口的基础信息（经手人信息、资金往来单位信息和资金账户信息）
        private void LoadFinderBaseInfo()
        {
            LoadStaffList();
            // SelectedIndex 0 is the no-condition entry. Each combo must hold at least one item
            // after filling, since setting index 0 on an empty list throws.
            this.comboBoxStaff.SelectedIndex = 0;

            LoadBargainerList();
            this.comboBoxBargainer.SelectedIndex = 0;

            LoadAccountList();
            this.comboBoxAccount.SelectedIndex = 0;
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";

            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                // Each loader appends its own fixed error code to the text from the failed load,
                // as RefreshReturnLoanMoneyList does.
                ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void LoadBargainerList()
        {
            string ErrorMessage = "";

            // BargainerExist passes the same four arguments, so the search combo and the base-data
            // check work from the same set of bargainers.
            if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0503142040。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private void LoadAccountList()
        {
            string ErrorMessage = "";

            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //--------------------------------------------
        //用于在窗口Resize的时候，调整DataGridView的水平垂直尺寸
        private void FormReturnLoanMoney_Resize(object sender, EventArgs e)
        {
            int Width = this.Width;
            int Height = this.Height;

            // The flag stops dataGridViewList_ColumnWidthChanged from resizing a second time while
            // the columns are being adjusted here.
            this.Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        //--------------------------------------------
        //金额的输入验证
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && textBoxMoneyFrom.Text.Trim() != "")
            {
                // Checks only on Enter and only when text is present. Invalid text is selected and
                // focus is kept so it can be retyped.
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                        "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMoneyFrom.SelectAll();
                    this.textBoxMoneyFrom.Focus();
                    e.Handled = true;
                }
            }
        }

        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                        "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMoneyTo.SelectAll();
                    this.textBoxMoneyTo.Focus();
                    e.Handled = true;
                }
            }
        }

        //--------------------------------------------
        //查找数据（首先进行数据验证）
        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            Calendar aCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime DataDateFrom = dateTimePickerFindFrom.Value.Date;
            // Uses the same next-day upper bound as RefreshReturnLoanMoneyList.
            DateTime DataDateTo = aCalendar.AddDays(dateTimePickerFindTo.Value.Date, 1);

            // Conditions are validated before anything is loaded. Invalid input shows every
            // collected message and loads nothing.
            if (WhereDataValid(ref ErrorMessage))
            {
                // The shared list is reloaded with the find date range before filtering, so after
                // a search it holds that range rather than the main one.
                if (FormMain.ReturnLoanMoney.Load(DataDateFrom, DataDateTo, ref ErrorMessage))
                {
                    // FillDSByFilter filters the shared list just loaded for the find dates, so
                    // the other conditions apply only within that date range.
                    FillDSByFilter();
                    ShowSummary();
                    // RowCount comes from the grid, which follows DS through the binding, so it
                    // counts the rows FillDSByFilter has just added.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0608100900。查找还款单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "查找还款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        //--------------------------------------------
        //检查查找条件输入的合法性
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool Result = true;
            // ErrorMessage is reset first. Any text present after the checks makes the result
            // false, and a heading line is added in front of it.
            ErrorMessage = "";

            // Both names are length-checked on their trimmed text, the bargainer up to 100 and the
            // staff member up to 20. Every check writes into the same ErrorMessage, so all
            // problems are reported together.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(),100,"资金往来单位", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            // An empty amount box is not an error. It adds no amount condition in FillDSByFilter.
            if (textBoxMoneyFrom.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage += "还款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage += "还款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }

            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                Result = false;
            }

            return Result;
        }

        //--------------------------------------------
        //根据筛选条件过滤数据（从总的集合中查出符合要求的数据添加到DataSet）
        private void FillDSByFilter()
        {
            DataRow[] FindRows;
            string SearchExpression;

            SearchExpression = "";

            string StaffName;
            StaffName = comboBoxStaff.Text.Trim();
            // The placeholder texts and empty text mean no condition on that column.
            if (StaffName!="- 请选择 -" && StaffName != "- 请输入或选择 -" && StaffName!="")
            {
                // Doubling single quotes stops a name containing ' from ending the
                // DataTable.Select string literal early.
                SearchExpression = SearchExpression + "经手人='" + StaffName.Replace("'", "''") + "' AND ";
            }

            string BargainerName;
            BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -" && BargainerName != "")
            {
                SearchExpression = SearchExpression + "债务人='" + BargainerName.Replace("'", "''") + "' AND ";
            }

            string AccountName;
            AccountName = comboBoxAccount.Text.Trim();
            if (AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -" && AccountName != "")
            {
                SearchExpression = SearchExpression + "收款账户='" + AccountName.Replace("'", "''") + "' AND ";
            }

            string MoneyFrom = textBoxMoneyFrom.Text.Trim();
            string MoneyTo = textBoxMoneyTo.Text.Trim();
            // A single bound, whichever one is filled, matches that exact amount; only both bounds
            // together give an inclusive range. From 100 with To empty yields 归还金额=100, and 100
            // with 500 yields 归还金额>=100 AND 归还金额<=500.
            if (MoneyFrom != "" && MoneyTo == "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyFrom))
                {
                    // Parsing and printing again turns the text into a plain decimal for the
                    // expression. For example, 0100 becomes 100.
                    SearchExpression = SearchExpression + "归还金额=" + decimal.Parse(MoneyFrom).ToString() + " AND ";
                }
            }
            else if (MoneyFrom == "" && MoneyTo != "")
            {
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyTo))
                {
                    SearchExpression = SearchExpression + "归还金额=" + decimal.Parse(MoneyTo).ToString() + " AND ";
                }
            }
            else if (MoneyFrom != "" && MoneyTo != "")
            {
                // Both bounds must be valid numbers. If either one is not, no amount condition is
                // added at all.
                if (ClassLibraryCommon.ClassData.IsValidNumber(MoneyFrom) && ClassLibraryCommon.ClassData.IsValidNumber(MoneyTo))
                {
                    SearchExpression = SearchExpression + "归还金额>=" + decimal.Parse(MoneyFrom).ToString() 
                        + " AND 归还金额<=" + decimal.Parse(MoneyTo).ToString() + " AND ";
                }
            }

            //删除多余的 ” AND “
            if (SearchExpression.Length > 0)
            {
                // Removes the trailing " AND ", five characters, left by the last condition. When
                // no condition is set, the expression stays empty and Select returns every row.
                SearchExpression = SearchExpression.Substring(0, SearchExpression.Length - 5);
            }

            // An empty expression makes Select return every row of the shared list, which is why a
            // search with no conditions shows the whole find date range.
            FindRows = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Select(SearchExpression);
            // DS is emptied before copying, so a search with no hits leaves an empty grid and a
            // total of 0.00.
            this.DS.Clear();
            for (int i = 0; i < FindRows.Length; i++)
            {
                DataRow RowTemp;


                //创建一条还款单信息
                RowTemp = DS.Tables[0].NewRow();
                RowTemp["借出资金归还单编号"] = FindRows[i]["借出资金归还单编号"];
                RowTemp["归还日期"] = FindRows[i]["归还日期"];
                RowTemp["债务人"] = FindRows[i]["债务人"];
                RowTemp["归还金额"] = FindRows[i]["归还金额"];
                RowTemp["摘要"] = FindRows[i]["摘要"];
                RowTemp["收款账户"] = FindRows[i]["收款账户"];
                RowTemp["经手人"] = FindRows[i]["经手人"];

                // Rows are appended in the order Select returned them. The sorted insertion that
                // AddDS uses is not applied here.
                DS.Tables[0].Rows.Add(RowTemp);
            }
        }

        //--------------------------------------------
        //获取选中行的行序号
        private void GetRowNumber(string ReturnLoanMoneyID, ref int RowNumber, ref string BargainerName, ref string AccountName)
        {
            bool found = false;
            string TmpPID;
            // The outputs are reset first, so a miss yields RowNumber -1 and empty names rather
            // than whatever the caller passed in.
            RowNumber = -1;
            BargainerName = "";
            AccountName = "";

            //遍历还款单列表集合，提取出需要的还款单信息
            for (int Index = 0; Index < FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows.Count; Index++)
            {
                TmpPID = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[Index]["借出资金归还单编号"].ToString();
                // IDs are matched case-insensitively, the same rule that SelectRow, UpdateDS and
                // DeleteDS use.
                if (ReturnLoanMoneyID.ToUpper() == TmpPID.ToUpper())
                {
                    RowNumber = Index;
                    BargainerName = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[Index]["债务人"].ToString();
                    AccountName = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[Index]["收款账户"].ToString();
                    found = true;
                    break;
                }
            }

            // A miss shows a message but still returns normally. The callers then receive empty
            // names, which BargainerExist and AccountExist treat as nothing to check.
            if (!found)
            {
                MessageBox.Show(this, "准备还款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        //--------------------------------------------
        //验证选中行的资金往来单位的有效性，如果无效，询问是否恢复，如果回答是，则恢复；如果回答不是，返回false
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool Result = true;

            // For an empty or placeholder name no check is made and the result stays true.
            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                // Load runs on every call, before the state lookup.
                if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
                {
                    //此乃一特殊情况，如果往来单位是“一般往来单位”则添加到combox里时，其名称前面没有空格
                    //故此在查找时补上。不然的话，FormMain.Bargainer.BargainerNameState()会查询不到“一般往来单位”
                    if (BargainerName.Trim() == "一般往来单位")
                    {
                        BargainerName = " 一般往来单位";
                    }
                    //验证资金往来单位的状态
                    string State = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    // Success is judged by ErrorMessage staying empty. buttonModify_Click and
                    // buttonDelete_Click both start it empty, so any text here comes from the Load
                    // or from the lookup.
                    if (ErrorMessage == "")
                    {
                        // The state is tested by substring. Without "资金往来单位", the bargainer no
                        // longer has that role, and the user is offered to set it back. With it,
                        // "失效" marks a deleted bargainer that can be reactivated.
                        if (State.IndexOf("资金往来单位") >= 0) //是资金往来单位
                        {
                            if (State.IndexOf("失效") >= 0) //失效
                            {
                                DialogResult Answer;
                                Answer = MessageBox.Show(this, "这张还款单中的资金往来单位 “" + BargainerName + "” 已被您删除。\n\n若要修改或删除这张还款单，则系统首先会在往来单位管理中自动恢复此资金往来单位及其与您的历史往来信息。\n\n您是否仍要修改或删除这张还款单并同时恢复资金往来单位 “" + BargainerName + "” 吗？",
                                    "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (Answer == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                    {
                                        // After a successful restore, Loaded is cleared on the
                                        // shared bargainer list. AccountExist takes the same step
                                        // for accounts.
                                        FormMain.Bargainer.Loaded = false;
                                    }
                                    else
                                    {
                                        MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        Result = false;
                                    }
                                }
                                else
                                {
                                    // Declining the restore makes the result false, which stops
                                    // the edit or delete.
                                    Result = false;
                                }
                            }
                        }
                        else //该往来单位往来属性已经不是资金往来单位
                        {
                            if (MessageBox.Show(this, "该还款单涉及的资金往来单位 “" + BargainerName + "” 的往来属性已经不是资金往来单位，如果您仍然坚持修改或删除这张还款单，则系统会自动恢复 “" + BargainerName + "” 的往来属性为资金往来单位。\n您现在是否仍想修改或删除这张还款单，并同时恢复 “" + BargainerName + "” 为资金往来单位？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // SystemAutoAdd is called with false, and only its success or
                                // failure is used. A failure shows the error and stops the edit or
                                // delete.
                                if (!FormMain.Bargainer.SystemAutoAdd(BargainerName, false, ref ErrorMessage))
                                {
                                    MessageBox.Show(this, ErrorMessage, "更新往来单位失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Result = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金往来单位信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return (Result);
        }

        //--------------------------------------------
        //验证选中行的资金账户的有效性，如果无效，询问是否恢复，如果回答是，则恢复；如果回答不是，返回false
        private bool AccountExist(string AccountName, ref string ErrorMessage)
        {
            bool Result = true;

            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                // Follows the same steps as BargainerExist: reload the list, look up the state,
                // then offer a restore. The state test here is a single exact comparison.
                if (FormMain.Account.Load(ref ErrorMessage))
                {
                    //验证资金账户的状态
                    string State = FormMain.Account.AccountNameState(AccountName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // Any state other than exactly "有效" counts as deleted and the user is
                        // offered a restore. Declining makes the result false.
                        if (State != "有效")  //为无效状态
                        {
                            if (MessageBox.Show(this, "该还款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张还款单。如果您需要修改或删除这张还款单，您需要先恢复 “" + AccountName + "” 的基本信息。\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessage))
                                {
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    Result = false;
                                }
                            }
                            else
                            {
                                Result = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return (Result);
        }

        //--------------------------------------------
        //帮助功能
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        //--------------------------------------------
        //计算“还入资金”金额的总和
        private void ShowSummary()
        {
            decimal TotalMoney = 0;

            // This is the same caption test as in buttonOpenFind_Click. With the panel closed, the
            // summary names the main date range. With it open, it names the find range plus each
            // condition that is set.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                this.labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerTo.Value.ToLongDateString();
            }
            else
            {
                this.labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString()
                    + "到" + dateTimePickerFindTo.Value.ToLongDateString();

                //以下代码用于在“合计框”显示出查找条件
                if ((comboBoxBargainer.Text.Trim() != "- 请选择 -")
                    && (comboBoxBargainer.Text.Trim() != "- 请输入或选择 -") && (comboBoxBargainer.Text.Trim() != ""))
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，债务人为" + comboBoxBargainer.Text.Trim();
                }

                if ((comboBoxAccount.Text.Trim() != "- 请选择 -")
                    && (comboBoxAccount.Text.Trim() != "- 请输入或选择 -") && (comboBoxAccount.Text.Trim() != ""))
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，收款账户为" + comboBoxAccount.Text.Trim();
                }

                if ((comboBoxStaff.Text.Trim() != "- 请选择 -")
                    && (comboBoxStaff.Text.Trim() != "- 请输入或选择 -") && (comboBoxStaff.Text.Trim() != ""))
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，经手人为" + comboBoxStaff.Text.Trim();
                }

                // Amounts appear as typed. Both boxes give a from-to range and a single box gives
                // one amount, which matches how FillDSByFilter builds its condition.
                if (textBoxMoneyFrom.Text.Trim() != "" && textBoxMoneyTo.Text.Trim() != "")
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，还款金额范围从" 
                        + textBoxMoneyFrom.Text.Trim() + "到" + textBoxMoneyTo.Text.Trim();
                }
                else if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，还款金额为" + textBoxMoneyFrom.Text.Trim();
                }
                else if (textBoxMoneyTo.Text.Trim() != "")
                {
                    this.labelWhereTip.Text = this.labelWhereTip.Text + "，还款金额为" + textBoxMoneyTo.Text.Trim();
                }
            }

            // The total is summed from the rows currently in the grid, so it follows the filter.
            // Rows of 12.5 and 7.25 give "合计：19.75".
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                // Value is the raw cell value, not the C2-formatted text, so parsing it gives the
                // stored amount.
                decimal LineMoney = decimal.Parse(dataGridViewList["归还金额", i].Value.ToString());
                TotalMoney = TotalMoney + LineMoney;
            }
            // The 0.00 format keeps two decimal places. A total of 19.754 shows as 合计：19.75.
            this.labelTotalMoney.Text = "合计：" + TotalMoney.ToString("0.00");
        }

        //--------------------------------------------
        //清空所有条件
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Index 0 is the no-condition entry in each combo. The lists must already be filled,
            // which buttonOpenFind_Click does before calling here.
            this.comboBoxBargainer.SelectedIndex = 0;
            this.comboBoxAccount.SelectedIndex = 0;
            this.comboBoxStaff.SelectedIndex = 0;
            this.textBoxMoneyFrom.Text = "";
            this.textBoxMoneyTo.Text = "";
        }

        //--------------------------------------------------
        //用于确定以下按钮和功能热键Alt+C的Tip，防止鼠标光标覆盖功能
        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            // The tips for the panel buttons sit 10 pixels below the pointer instead of 20.
            labelKeyTip.Top = this.MouseY +10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            // These buttons are inside panelFind, so both the button's offset and the panel's
            // offset are added to reach form coordinates.
            MouseX = e.X + this.buttonClear.Left+this.panelFind.Left;
            MouseY = e.Y + this.panelFind.Top+this.buttonClear.Top;
        }
        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = this.MouseX + 20;
            labelKeyTip.Top = this.MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            // Same panel-relative conversion as for buttonClear.
            MouseX = e.X + this.buttonFind.Left+this.panelFind.Left;
            MouseY = e.Y + this.buttonFind.Top+this.panelFind.Top;
        }

        //---------------------------------------------
        //在DataGridView Resize的时候调整DataGridView的大小
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The grid is anchored on all four sides, so it resizes with the form and also when
            // the find panel moves it. This handler and FormReturnLoanMoney_Resize can both run
            // for one form resize.
            this.Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;
        }

        //--------------------------------------------
        //下拉框的验证
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            //按下清除条件和关闭窗口按键时无需进行检测。
            //按下清除条件按钮时，只需执行清除动作
            //按下关闭按钮时，直接关闭。
            if (!(this.ActiveControl == buttonClear || this.ActiveControl == buttonClose))
            {
                //combobox中没有被选中，有以下几种情况
                //1、空; 2、新输入; 
                string BargainerName = comboBoxBargainer.Text.Trim();
                // Empty or placeholder text is reset to index 0, the no-condition entry, so it
                // passes the typed-text check below.
                if (BargainerName == "" || BargainerName == "- 请选择 -"|| BargainerName == "- 请收入或选择 -")
                {
                    //此种情况时，系统自动给combobox选中一个空值。
                    comboBoxBargainer.SelectedIndex = 0;
                }

                //此种情况只在用户进行手工输入时才会出现。
                if (comboBoxBargainer.SelectedIndex < 0)
                {
                    // Typed text that matches no list item leaves SelectedIndex at -1. When Decode
                    // returns a row, that row's 往来单位名称 replaces the typed text.
                    string InputString = comboBoxBargainer.Text.Trim();
                    DataRow aDataRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                    aDataRow = FormMain.Bargainer.Decode(InputString);
                    if (aDataRow != null)
                    {
                        string aBargainerName = aDataRow["往来单位名称"].ToString();
                        comboBoxBargainer.Text = aBargainerName;   
                    }
                    else
                    {
                        // When the input cannot be matched, the text is selected and focus is
                        // pulled back to the combo so it can be retyped.
                        MessageBox.Show(this, "您输入的资金往来单位或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n", "资金往来单位或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                    }
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the components container is disposed here. base.Dispose handles the form and
            // its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, sets its position and size, and wires up the event handlers
        /// above. The grid columns' DataPropertyName values must match DS's column names, and the
        /// order of the context menu items fixes the indices used in dataGridViewList_MouseDown.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReturnLoanMoney));
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshReturnLoanMoneyList = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.借出资金归还单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.归还日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.债务人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.归还金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款账户 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFind.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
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
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(88, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "资金往来单位";
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 137;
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
            this.buttonOpenFind.TabIndex = 133;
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
            this.buttonModify.TabIndex = 131;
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
            this.buttonDelete.TabIndex = 132;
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
            this.buttonNew.TabIndex = 130;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(31, 118);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBargainer.TabIndex = 170;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 136;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 135;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonRefreshReturnLoanMoneyList
            // 
            this.buttonRefreshReturnLoanMoneyList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshReturnLoanMoneyList.Name = "buttonRefreshReturnLoanMoneyList";
            this.buttonRefreshReturnLoanMoneyList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshReturnLoanMoneyList.TabIndex = 138;
            this.buttonRefreshReturnLoanMoneyList.Text = "按照此日期范围刷新还款单列表&R";
            this.buttonRefreshReturnLoanMoneyList.MouseLeave += new System.EventHandler(this.buttonRefreshReturnLoanMoneyList_MouseLeave);
            this.buttonRefreshReturnLoanMoneyList.Click += new System.EventHandler(this.buttonRefreshReturnLoanMoneyList_Click);
            this.buttonRefreshReturnLoanMoneyList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshReturnLoanMoneyList_MouseMove);
            this.buttonRefreshReturnLoanMoneyList.MouseHover += new System.EventHandler(this.buttonRefreshReturnLoanMoneyList_MouseHover);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 141);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(88, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "收入账户";
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 254);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 210;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(31, 156);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 180;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 180);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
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
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 134;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // 修改ToolStripMenuItem
            // 
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            // 
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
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
            this.panelFind.Location = new System.Drawing.Point(6, 66);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 416);
            this.panelFind.TabIndex = 143;
            this.panelFind.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(8, 291);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 220;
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
            this.label22.TabIndex = 164;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 291);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 230;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 50);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 163;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 78);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 160;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 51);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 159;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 165;
            this.label20.Text = "还款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 253);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(31, 195);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 190;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 218);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(88, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "还款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 231);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 232);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 200;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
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
            this.dataGridViewList.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Raised;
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
            this.借出资金归还单编号,
            this.归还日期,
            this.债务人,
            this.归还金额,
            this.摘要,
            this.收款账户,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 66);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 416);
            this.dataGridViewList.TabIndex = 139;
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
            // 删除ToolStripMenuItem
            // 
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 490);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 163;
            this.labelWhereTip.Text = "汇总范围：";
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 490);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 162;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // 借出资金归还单编号
            // 
            this.借出资金归还单编号.DataPropertyName = "借出资金归还单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.借出资金归还单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.借出资金归还单编号.HeaderText = "还入资金单编号";
            this.借出资金归还单编号.Name = "借出资金归还单编号";
            this.借出资金归还单编号.ReadOnly = true;
            // 
            // 归还日期
            // 
            this.归还日期.DataPropertyName = "归还日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.归还日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.归还日期.HeaderText = "还入资金日期";
            this.归还日期.Name = "归还日期";
            this.归还日期.ReadOnly = true;
            // 
            // 债务人
            // 
            this.债务人.DataPropertyName = "债务人";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.债务人.DefaultCellStyle = dataGridViewCellStyle5;
            this.债务人.HeaderText = "资金往来单位";
            this.债务人.Name = "债务人";
            this.债务人.ReadOnly = true;
            // 
            // 归还金额
            // 
            this.归还金额.DataPropertyName = "归还金额";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.归还金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.归还金额.HeaderText = "还入资金金额";
            this.归还金额.Name = "归还金额";
            this.归还金额.ReadOnly = true;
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
            // FormReturnLoanMoney
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshReturnLoanMoneyList);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormReturnLoanMoney";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "还入资金";
            this.Resize += new System.EventHandler(this.FormReturnLoanMoney_Resize);
            this.Activated += new System.EventHandler(this.FormReturnLoanMoney_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReturnLoanMoney_KeyDown);
            this.Load += new System.EventHandler(this.FormReturnLoanMoney_Load);
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
