/*
 * Runs the window that lists amortized payment slips in a grid. On first activation it loads the
 * slips for the chosen date range through the shared FormMain.Amortize object, copies its list
 * into DS and binds the grid to that copy. New, modify and delete open FormInputAmortize or call
 * the shared delete; modify and delete first offer to restore a deleted expense account, and the
 * public AddDS, UpdateDS, DeleteDS and SelectRow patch DS in place. A toggled find panel loads
 * DSAll for its own date range, caches it by range and the Loaded flag, and filters it into DS.
 * Hover handlers place shortcut and detail tips using stored mouse coordinates.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryOperation.Amortize;

namespace WindowsApplicationMain.Amortize
{
    /// <summary>
    /// 摊销付款单
    /// </summary>
    public partial class FormAmortize : System.Windows.Forms.Form
    {
        #region 成员变量

        /// <summary>
        /// 第一次激活
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// 窗口宽度
        /// </summary>
        private int WindowWidth;

        /// <summary>
        /// 窗口高度
        /// </summary>
        private int WindowHeight;

        /// <summary>
        /// 打开“查找条件”面板之前表格的左边距
        /// </summary>
        private int DX;

        /// <summary>
        /// 查找中“下拉列表”的数据已经装载
        /// </summary>
        private bool FinderBaseInfoLoaded;

        /// <summary>
        /// 正在调整表格布局
        /// </summary>
        private bool Layoutting;

        /// <summary>
        /// 摊销付款单信息数据集
        /// </summary>
        private System.Data.DataSet DS = new DataSet();

        /// <summary>
        /// 鼠标位置横坐标
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 鼠标位置纵坐标
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 摊销付款单编号
        /// </summary>
        private string CurrentKeyValue = "";

        /// <summary>
        /// 存储全部数据
        /// </summary>
        private System.Data.DataSet DSAll = new DataSet();

        /// <summary>
        /// 已经装载的数据的起始时间
        /// </summary>
        private DateTime DataDateFrom = DateTime.Now;

        /// <summary>
        /// 已经装载的数据的结束时间
        /// </summary>
        private DateTime DataDateTo = DateTime.Now;

        /// <summary>
        /// 数据已经装载
        /// </summary>
        private bool Loaded;

        #endregion

        #region 标准过程

        /// <summary>
        /// 构造类 FormAmortize 的新实例
        /// </summary>
        public FormAmortize()
        {
            // InitializeComponent must run first so the controls exist; the size recorded next is
            // the baseline that FormAmortize_Resize measures each change against.
            InitializeComponent();
            // WindowWidth and WindowHeight always hold the size from the previous resize, so the
            // difference from the new size gives the shift to apply to the right-hand buttons.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// 打开本窗口时的工作
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void FormAmortize_Load(object sender, System.EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormAmortize_KeyDown see keys before the focused control, which is
            // how plain Enter becomes Tab and Alt+Enter runs a find from anywhere on the form.
            this.KeyPreview = true;
            // Layoutting is raised around every ResizeDataGridView call so that column-width
            // changes made during the resize do not re-enter dataGridViewList_ColumnWidthChanged.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
            // The form is repainted after the grid is fitted and before the date pickers are set.
            this.Refresh();
            // 设置日期
            int year, month;
            string startTime;
            DateTime tempDateFrom;
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // The year is padded to four digits, the month to two and the day is fixed at 01, so
            // the start picker shows the first day of the current month.
            startTime = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            tempDateFrom = DateTime.Parse(startTime);
            this.dateTimePickerFrom.Value = tempDateFrom;

            int tempMonth;
            string endDate;
            DateTime endTime;
            // The end is found as the first of next month minus one day, which avoids knowing
            // month lengths; for month 12, tempMonth becomes 13, so it wraps to 1 and the year
            // advances before the string is built.
            tempMonth = month + 1;
            if (tempMonth > 12)
            {
                tempMonth = 1;
                year++;
            }
            endDate = year.ToString("0000") + "/" + tempMonth.ToString("00") + "/01";
            endTime = DateTime.Parse(endDate);
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Subtracting one day from the first of the next month gives the last day of the
            // current month, for example the 30th for April, or the 28th or 29th for February
            // depending on the year.
            DateTime tempDateTo = cal.AddDays(endTime, -1);
            this.dateTimePickerTo.Value = tempDateTo;

            // Without modify permission, Modify, Delete and their menu items are disabled here,
            // and EnableButtons never re-enables the buttons; the double-click and the Delete and
            // Enter keys check those buttons' Enabled state, so they are blocked as well.
            if (!FormMain.currentStaffModifyPermission)
            {
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// 激活本窗口时的动作
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void FormAmortize_Activated(object sender, System.EventArgs e)
        {
            // Activated fires every time the window regains focus, so FirstActive limits the
            // maximize and the initial data load to the first activation only.
            if (this.FirstActive)
            {
                // Maximizing raises FormAmortize_Resize, and the grid is then fitted once more
                // under the Layoutting guard.
                this.WindowState = FormWindowState.Maximized;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
                this.Refresh();
                FirstActive = false;
                // 装载数据
                this.EnableButtons(false);
                ClassWaitMessage fc = new ClassWaitMessage("正在装载数据，请稍候......");
                fc.Show();
                RefreshAmortizeList();
                fc.Hide();
                this.EnableButtons(true);
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// 装载摊销付款单列表
        /// </summary>
        /// <remarks>数据来源于 FormMain.Amortize.AmortizeListDS</remarks>
        private void RefreshAmortizeList()
        {
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime DateFrom = this.dateTimePickerFrom.Value.Date;
            // The end picker's date plus one day is the upper bound, so the range is half-open and
            // includes the whole last day: an end date of the 31st gives a bound at the following
            // midnight.
            DateTime DateTo = cal.AddDays(this.dateTimePickerTo.Value.Date, 1);
            string ErrorMessage = "";
            // Clearing Loaded makes the next LoadData call fetch again even if the find dates
            // match the cached range.
            this.Loaded = false;
            if (FormMain.Amortize.Load(DateFrom, DateTo, ref ErrorMessage))
            {
                DS.Clear();
                // DS becomes a copy of the shared AmortizeListDS, so AddDS, UpdateDS and DeleteDS
                // change only the grid's rows; AddDS and GetRowNumber still read the shared table.
                DS = FormMain.Amortize.AmortizeListDS.Copy();
                // Only the ten designer columns are shown, each bound through its
                // DataPropertyName, so extra table columns such as 用户编号 stay hidden.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                // Binding through the first table's name makes the grid show DS.Tables[0]; every
                // other method here likewise works only on table 0.
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                // On failure the grid keeps its previous binding, and the error text from Load is
                // shown with a fixed error code appended.
                ErrorMessage = ErrorMessage + "错误代码：" + "0608251402" + "。" +
                    "装载摊销付款单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载摊销付款单列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 窗口尺寸发生变化。
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void FormAmortize_Resize(object sender, System.EventArgs e)
        {
            // dx and dy are the old size minus the new size, so growing the window makes them
            // negative: going from width 780 to 1000 gives dx = -220.
            int dx = WindowWidth - this.Width;
            int dy = WindowHeight - this.Height;
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList, dx, dy);
            Layoutting = false;
            // The find panel sits beside the grid and is kept at the grid's height whether or not
            // it is visible.
            panelFind.Height = dataGridViewList.Height;
            // Subtracting dx keeps Help and Close at the same distance from the right edge; with
            // dx = -220, buttonHelp.Left moves from 592 to 812.
            buttonHelp.Left = buttonHelp.Left - dx;
            buttonClose.Left = buttonClose.Left - dx;
            // The baseline is updated last, so the next resize measures only its own change.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        #endregion

        #region 自定义过程

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="State">是否启用</param>
        private void EnableButtons(bool State)
        {
            // 所有基本按钮
            this.buttonNew.Enabled = State;
            // Disabling always covers Modify and Delete, but enabling them again requires
            // FormMain.currentStaffModifyPermission, so a user without that permission never gets
            // them back.
            if (!State)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
            // The remaining controls simply follow State, including Close, so the window cannot be
            // closed by its button while a load is running.
            this.buttonOpenFind.Enabled = State;
            this.buttonRefreshAmortizeList.Enabled = State;
            this.buttonHelp.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// 响应【新增】按钮上的鼠标单击事件，进入新增摊销付款单窗口
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonNew_Click(object sender, System.EventArgs e)
        {
            // An empty ID opens FormInputAmortize for a new slip and passes this form in; AddDS
            // and SelectRow are public, so code outside this form can update the list.
            FormInputAmortize FA = new FormInputAmortize(this, "");
            FA.ShowDialog(this);
            // Loaded is cleared once the dialog closes, so the next find reloads DSAll instead of
            // reusing the cached range.
            this.Loaded = false;
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 响应【修改】按钮上的鼠标单击事件，进入修改摊销付款单窗口
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // The ID is read from column 0 of the current row, which the designer binds to
                // 摊销付款单编号, and it is trimmed before the lookup.
                string AmortizeID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                AmortizeID = AmortizeID.Trim();
                // 检查本条记录涉及的资金账户是否已被删除，若是，则先转入资金信息管理以恢复该资金账户
                int rowNumber = -1;
                string AmortizeAccount = "";
                // GetRowNumber searches the shared list only to obtain this slip's expense
                // account; the row number it also returns is not used here.
                GetRowNumber(AmortizeID, ref rowNumber, ref AmortizeAccount);
                bool AccountExisted = true;
                // AccountExist returns false only when the account is deleted and the user
                // declines the restore, or when the restore fails; in those cases the edit dialog
                // is not opened.
                if (!AccountExist(AmortizeAccount, ref ErrorMessage))
                {
                    AccountExisted = false;
                }
                if (AccountExisted)
                {
                    FormInputAmortize FA = new FormInputAmortize(this, AmortizeID);
                    FA.ShowDialog(this);
                    // As with new slips, the find cache is marked stale after the dialog closes,
                    // whatever the dialog did.
                    this.Loaded = false;
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的摊销付款单。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Focus returns to the grid on every path, including after the no-row message.
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 修改摊销付款单之后，重新定位焦点
        /// </summary>
        /// <param name="AmortizeID">摊销付款单编号</param>
        public void SelectRow(string AmortizeID)
        {
            // IDs are compared case-insensitively, and the current cell moves to the first match;
            // if nothing matches, the selection is left as it is.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if ((AmortizeID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper()))
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 响应【删除】按钮上的鼠标单击事件，删除选定记录
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // CurrentRow is null when the grid is empty or nothing is selected, which leads to the
            // prompt in the else branch.
            if (dataGridViewList.CurrentRow != null)
            {
                string AmortizeID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                AmortizeID = AmortizeID.Trim();
                // Confirmation comes before the account check, so a user who declines the deletion
                // is never asked to restore a deleted account.
                if (MessageBox.Show(this, "是否删除摊销付款单编号为 “" + AmortizeID + "” 的摊销付款单？\n" +
                    "删除摊销付款单时，系统会自动退回和该摊销付款单有关的所有账目。\n" +
                    "删除操作是不可恢复的，请确认是否删除。", "请确认删除",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // 检查本条记录涉及的资金账户是否已被删除，若是，则先转入资金信息管理以恢复该资金账户
                    int rowNumber = -1;
                    string AmortizeAccount = "";
                    GetRowNumber(AmortizeID, ref rowNumber, ref AmortizeAccount);
                    bool AccountExisted = true;
                    if (!AccountExist(AmortizeAccount, ref ErrorMessage))
                    {
                        AccountExisted = false;
                    }
                    if (AccountExisted)
                    {
                        // DeleteAmortize removes the slip through the shared object and then from
                        // DS; on failure its error text is shown and DS is left unchanged.
                        if (DeleteAmortize(AmortizeID, ref ErrorMessage))
                        {
                            dataGridViewList.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "删除摊销付款单失败",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // Loaded is cleared whether or not the delete succeeded, so the next find
                        // fetches fresh data.
                        this.Loaded = false;
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的摊销付款单。", "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// 响应【关闭】按钮上的鼠标单击事件，关闭本窗口
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so pressing Escape reaches this same
            // handler.
            this.Close();
        }

        /// <summary>
        /// 删除数据
        /// </summary>
        /// <param name="AmortizeID">摊销付款单编号</param>
        /// <param name="ErrorMessage">错误提示信息</param>
        /// <returns> 删除正确完成则返回 true</returns>
        public bool DeleteAmortize(string AmortizeID, ref string ErrorMessage)
        {
            bool AllRight = false;
            // The wait message is hidden on both outcomes; AllRight becomes true only after the
            // shared delete succeeds.
            ClassWaitMessage fc = new ClassWaitMessage("正在删除数据，请稍候......");
            fc.Show();
            if (FormMain.Amortize.Delete(AmortizeID, ref ErrorMessage))
            {
                // After DeleteDS, the row at the grid's current cell index, if there is one, is
                // selected so that a row stays highlighted.
                DeleteDS(AmortizeID);
                AllRight = true;
                int rowNumber = dataGridViewList.CurrentCellAddress.Y;
                if (rowNumber >= 0)
                {
                    dataGridViewList.Rows[rowNumber].Selected = true;
                }
            }
            fc.Hide();
            return AllRight;
        }

        /// <summary>
        /// 在本表中新增数据
        /// </summary>
        /// <param name="AmortizeID">摊销付款单编号</param>
        public void AddDS(string AmortizeID)
        {
            System.Data.DataRow[] DR;
            string FindString = "(摊销付款单编号 = '" + AmortizeID + "')";
            // The new slip is looked up in the shared AmortizeListDS, so that table must already
            // hold it; if Select finds nothing, DS is unchanged.
            DR = FormMain.Amortize.AmortizeListDS.Tables[0].Select(FindString);
            if (DR.Length > 0)
            {
                // A new row of DS's own table is filled field by field from the first match,
                // including 用户编号, which has no grid column.
                System.Data.DataRow DRchange = DS.Tables[0].NewRow();
                DRchange["用户编号"] = DR[0]["用户编号"];
                DRchange["摊销付款单编号"] = DR[0]["摊销付款单编号"];
                DRchange["付款日期"] = DR[0]["付款日期"];
                DRchange["收款单位"] = DR[0]["收款单位"];
                DRchange["支出分类"] = DR[0]["支出分类"];
                DRchange["核算类别"] = DR[0]["核算类别"];
                DRchange["摘要"] = DR[0]["摘要"];
                DRchange["付款金额"] = DR[0]["付款金额"];
                DRchange["支出账户"] = DR[0]["支出账户"];
                DRchange["经手人"] = DR[0]["经手人"];
                DRchange["备注"] = DR[0]["备注"];
                // 按编号顺序插入
                int RowNumberChange = -1;
                // The row is inserted before the first existing ID that String.CompareTo ranks
                // greater, which keeps DS ordered as long as it already was; for example, with
                // A001 and A003 present, A002 goes to index 1.
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string ItemNumberCompared = DS.Tables[0].Rows[i]["摊销付款单编号"].ToString();
                    if (ItemNumberCompared.CompareTo(AmortizeID) > 0)
                    {
                        RowNumberChange = i;
                        break;
                    }
                }
                if (RowNumberChange >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(DRchange, RowNumberChange);
                }
                else
                {
                    // An ID that ranks after every existing one, or a DS with no rows, ends up
                    // appended at the end.
                    DS.Tables[0].Rows.Add(DRchange);
                }
            }
        }

        /// <summary>
        /// 在本表中修改数据
        /// </summary>
        /// <param name="OldAmortizeID">发生变动之前摊销付款单编号</param>
        /// <param name="AmortizeID">发生变动之后摊销付款单编号</param>
        /// <param name="Bargainer">收款单位</param>
        /// <param name="PayoutCategory">支出分类</param>
        /// <param name="SummaryCategory">核算类别</param>
        /// <param name="Abstract">摘要说明</param>
        /// <param name="Money">付款金额</param>
        /// <param name="Account">支出账户</param>
        /// <param name="Staff">经手人</param>
        /// <param name="Memo">备注</param>
        /// <param name="AmortizeDate">付款日期</param>
        public void UpdateDS(string OldAmortizeID, string AmortizeID, DateTime AmortizeDate,
            string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money,
            string Abstract, string Account, string Staff, string Memo)
        {
            // The row is found by the old ID, trimmed and compared case-insensitively, so an ID
            // that was changed is still matched; only the first match is updated, nothing happens
            // when none matches, and 用户编号 is left as it was.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (((DS.Tables[0].Rows[i]["摊销付款单编号"].ToString().Trim().ToUpper()) == OldAmortizeID.Trim().ToUpper()))
                {
                    DS.Tables[0].Rows[i]["摊销付款单编号"] = AmortizeID;
                    DS.Tables[0].Rows[i]["付款日期"] = AmortizeDate;
                    DS.Tables[0].Rows[i]["收款单位"] = Bargainer;
                    DS.Tables[0].Rows[i]["支出分类"] = PayoutCategory;
                    DS.Tables[0].Rows[i]["核算类别"] = SummaryCategory;
                    DS.Tables[0].Rows[i]["摘要"] = Abstract;
                    DS.Tables[0].Rows[i]["付款金额"] = Money;
                    DS.Tables[0].Rows[i]["支出账户"] = Account;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["备注"] = Memo;
                    break;
                }
            }
        }

        /// <summary>
        /// 在本表中删除数据
        /// </summary>
        /// <param name="AmortizeID">摊销付款单编号</param>
        public void DeleteDS(string AmortizeID)
        {
            // This uses the same trimmed, case-insensitive match as UpdateDS; the loop stops after
            // the first removal, so the shifted indices after RemoveAt are never read.
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (((DS.Tables[0].Rows[i]["摊销付款单编号"].ToString().Trim().ToUpper()) == AmortizeID.Trim().ToUpper()))
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 双击打开修改摊销付款单窗口
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, and checking buttonModify.Enabled applies
            // the same permission rule as the button.
            if (e.RowIndex >= 0 && this.buttonModify.Enabled)
            {
                buttonModify_Click(sender, e);
            }
        }

        /// <summary>
        /// 响应按键事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void FormAmortize_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, this runs before the focused control: Alt+Enter starts a find
            // from anywhere, and plain Enter is sent on as Tab to move to the next control in tab
            // order.
            if (e.KeyCode == Keys.Return)
            {
                if (e.Alt)
                {
                    buttonFind_Click(sender, e);
                    // Only the Alt+Enter case is marked handled; the plain Enter key still reaches
                    // the focused control.
                    e.Handled = true;
                }
                else
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// 响应【刷新摊销付款单列表】按钮上的鼠标单击事件
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonRefreshAmortizeList_Click(object sender, System.EventArgs e)
        {
            this.EnableButtons(false);
            ClassWaitMessage fc = new ClassWaitMessage("正在装载数据，请稍候......");
            fc.Show();
            // Unlike the first load in FormAmortize_Activated, this path clears the Loaded flag of
            // the shared FormMain.Amortize object before RefreshAmortizeList calls its Load.
            FormMain.Amortize.Loaded = false;
            RefreshAmortizeList();
            fc.Hide();
            this.EnableButtons(true);
        }

        /// <summary>
        /// 右键菜单中[新增]菜单项的响应
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The context menu items call the button handlers directly, so they share their
            // checks; 修改 and 删除 are also disabled at load when modify permission is missing.
            buttonNew_Click(sender, e);
        }

        /// <summary>
        /// 右键菜单中[修改]菜单项的响应
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonModify_Click(sender, e);
        }

        /// <summary>
        /// 右键菜单中[删除]菜单项的响应
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// 鼠标悬停在【新增】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // Every hover handler puts labelKeyTip 20 pixels right of and below the position
            // stored by the matching MouseMove handler: a move at e.X = 10 on buttonNew (Left 6)
            // stores MouseX 16, so the tip goes to Left 36.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【新增】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            // labelKeyTip is shared by all buttons, and each MouseLeave handler just hides it.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【新增】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left turns it into form
            // coordinates; MouseY uses e.Y alone because the top-row buttons sit only 6 pixels
            // down.
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【修改】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【修改】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【修改】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            // This uses the same conversion as for buttonNew, with buttonModify.Left (94 in the
            // designer layout).
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【删除】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【删除】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【删除】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【打开查找】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【打开查找】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【打开查找】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【帮助】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【帮助】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【帮助】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【关闭】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【关闭】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【关闭】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The 64 pixels subtracted equal labelKeyTip's designer width, so the tip for this
            // right-most button is moved leftwards by that amount.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// 鼠标悬停在【刷新摊销付款单列表】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonRefreshAmortizeList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【刷新摊销付款单列表】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonRefreshAmortizeList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【刷新摊销付款单列表】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonRefreshAmortizeList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshAmortizeList.Left;
            // buttonRefreshAmortizeList sits on the second row at Top 35, so 32 is added to e.Y to
            // bring its tip down below that button instead of level with the top row.
            MouseY = e.Y + 32;
        }

        /// <summary>
        /// 鼠标悬停在【清除条件】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            // Tips for the two panel buttons are offset only 10 pixels down, because MouseY
            // already includes the panel's and the button's Top.
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【清除条件】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【清除条件】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            // buttonClear lives inside panelFind, so both the panel's and the button's offsets are
            // added to reach form coordinates: e.X 5 with panel Left 6 and button Left 9 gives
            // MouseX 20.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        /// <summary>
        /// 鼠标悬停在【查找】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开【查找】按钮上
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标在【查找】按钮上移动
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            // This is the same two-level conversion as for buttonClear, using buttonFind's
            // position inside the panel.
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        /// <summary>
        /// 列表中按键的响应
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert always opens a new slip, while Delete and Enter go through the same Enabled
            // checks as their buttons.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (this.buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Handled is set even without permission, so the grid does not also move to the
                // next row on Enter.
                e.Handled = true;
                if (this.buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 在列表中按右键的效应
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest gives RowIndex -1 over headers and empty space; there the Modify and
                // Delete items (indices 1 and 2 in the designer's order) are hidden, leaving only
                // 新增.
                DataGridView.HitTestInfo position = dataGridViewList.HitTest(e.X, e.Y);
                if (position.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;

                    if (!dataGridViewList.Rows[position.RowIndex].Selected)
                    {
                        // A right click on an unselected row first makes it current, because
                        // buttonModify_Click and buttonDelete_Click read the slip from the current
                        // cell, so the menu then acts on the row under the mouse.
                        dataGridViewList.CurrentCell = dataGridViewList[0, position.RowIndex];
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
                DataGridView.HitTestInfo position = dataGridViewList.HitTest(e.X, e.Y);
                if (position.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    // 在表头上, 记录焦点所在的行的键值
                    if (dataGridViewList.CurrentRow != null)
                    {
                        // A left click on a column header records the current row's ID before the
                        // grid sorts, so dataGridViewList_Sorted can find the same slip again
                        // afterwards.
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// 摊销付款单编号标识列排序之后, 重新定位焦点
        /// </summary>
        private void SetListFoucs()
        {
            // Unlike SelectRow, this match is exact and case-sensitive; if CurrentKeyValue is
            // still empty or the ID is gone, nothing matches and the current cell stays where
            // sorting put it.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// 列表排序之后, 重新定位焦点
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// 表格列宽发生变化，重新调整
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The guard stops recursion: ResizeDataGridView can change column widths, which would
            // raise this event again.
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            // The button's caption serves as the mode flag, so the text compared here must match
            // the caption set in the designer and in both branches.
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // The four drop-down lists are filled only on the first opening; later openings
                // reuse their contents.
                if (!FinderBaseInfoLoaded)
                {
                    ClassWaitMessage fc = new ClassWaitMessage("正在装载数据，请稍候......");
                    fc.Show();
                    LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    fc.Hide();
                }
                // 转到查找状态
                this.buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();
                // DX keeps the grid's left edge for the restore; with the designer layout, a panel
                // at X 6 with width 171 moves the grid from Left 6 to 177 and narrows it by 171.
                this.DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + this.panelFind.Size.Width;
                this.dataGridViewList.Width -= this.panelFind.Size.Width;
                // The panel's top and height follow the grid so it fills the space beside it.
                this.panelFind.Top = this.dataGridViewList.Top;
                this.panelFind.Height = this.dataGridViewList.Height;
                // 将查找日期设置为当前浏览数据的日期范围
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
                // 在查找状态装载数据期间禁用装载数据按钮
                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshAmortizeList.Enabled = false;
                // 清空查找条件
                buttonClear_Click(sender, e);
                this.dateTimePickerFindFrom.Focus();
            }
            else
            {
                // 转到浏览状态
                this.buttonOpenFind.Text = "打开查找&F";
                // Closing restores DX and gives the panel's width back to the grid; the panel
                // keeps its size for the next opening.
                this.panelFind.Hide();
                this.dataGridViewList.Left = DX;
                this.dataGridViewList.Width += this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
                // 回到浏览状态后恢复装载数据按钮
                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshAmortizeList.Enabled = true;
            }
        }

        /// <summary>
        /// 装载查找中的下拉列表框的信息
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            // Each list is filled and then set to index 0; a failed load only shows a message, and
            // setting SelectedIndex 0 still needs at least one entry in that box.
            LoadStaffList();
            comboBoxStaff.SelectedIndex = 0;

            LoadBargainerList();
            comboBoxBargainer.SelectedIndex = 0;

            LoadAccountList();
            comboBoxAccount.SelectedIndex = 0;

            LoadPayoutCategoryList();
            comboBoxPayoutCategory.SelectedIndex = 0;
        }

        /// <summary>
        /// 填充支出分类选择框
        /// </summary>
        private void LoadPayoutCategoryList()
        {
            string ErrorMessage = "";
            // Each loader shows its own error message with a fixed code and leaves its combo box
            // unfilled when the shared load fails.
            if (FormMain.PayoutCategory.Load(ref ErrorMessage))
            {
                FormMain.PayoutCategory.FillComboBox(ref this.comboBoxPayoutCategory);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：" + "0602151700" + "。" +
                                             "装载收入分类列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载收入分类列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 填充经手人选择框
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：" + "0608251403" + "。" +
                    "装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 填充收款单位选择框
        /// </summary>
        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // Payees come from LoadOther and FillOtherComboBox, the same list of other payees that
            // comboBoxBargainer_Leave resolves typed text against through OtherDecode.
            if (FormMain.Bargainer.LoadOther(ref ErrorMessage))
            {
                FormMain.Bargainer.FillOtherComboBox(ref this.comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：" + "0608251404" + "。" +
                    "装载收款单位信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载收款单位信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 填充支出账户选择框
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref this.comboBoxAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：" + "0608251405" + "。" +
                    "装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 在金额范围起始值中按回车时检查输入
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Enter triggers the check, and empty text is accepted as no bound; invalid text
            // is selected for retyping and the key is marked handled.
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "“付款金额”必须是不大于14位的数字" +
                            "（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "付款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 在金额范围结束值中按回车时检查输入
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            // This mirrors the check on the lower bound, applied to the upper-bound box.
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "“付款金额”必须是不大于14位的数字" +
                            "（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "付款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// 查找
        /// </summary>
        /// <param name="sender">引发事件的对象</param>
        /// <param name="e">与事件关联的参数</param>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The raw picker values are passed on; LoadData adds the extra day to the end itself.
            DateTime DateFrom = dateTimePickerFindFrom.Value;
            DateTime DateTo = dateTimePickerFindTo.Value;
            // The order is load or reuse the data first, then validate the criteria, and filter
            // only when both pass; an empty result is still shown as an empty grid after the
            // message.
            if (LoadData(DateFrom, DateTo, ref ErrorMessage))
            {
                if (WhereDataValid(ref ErrorMessage))
                {
                    FillDSByFilter();
                    // RowCount reflects the rows FillDSByFilter just imported into DS.
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // 数据无效
                    MessageBox.Show(this, ErrorMessage, "指定的条件无效",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：" + "0608251406" + "。" +
                    "装载摊销付款单详细信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "查找失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// 获取数据 
        /// </summary>
        /// <param name="DateFrom">日期范围起始时间</param>
        /// <param name="DateTo">日期范围结束时间</param>
        /// <param name="ErrorMessage">错误提示</param>
        /// <returns> 装载正确完成则返回 true</returns>
        private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            bool AllRight = false;
            // A find with the same dates as the last successful load reuses DSAll; Loaded is
            // cleared by a list refresh and after the new, modify and delete actions, so changed
            // data is fetched again.
            if (DataDateFrom == DateFrom && DataDateTo == DateTo && Loaded)
            {
                AllRight = true;
            }
            else
            {
                // 日期范围为左闭右开区间
                System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
                DateTime timeFrom = DateFrom;
                // As in RefreshAmortizeList, the end date plus one day makes the range half-open.
                DateTime timeTo = cal.AddDays(DateTo, 1);
                // 加载数据
                ClassWaitMessage fc = new ClassWaitMessage("正在查找数据，请稍候......");
                fc.Show();
                // Load is the same call RefreshAmortizeList uses before copying the shared
                // AmortizeListDS, and LoadAllData fills DSAll for filtering; && skips LoadAllData
                // when Load fails, and the cached dates change only when both succeed.
                if (FormMain.Amortize.Load(timeFrom, timeTo, ref ErrorMessage) &&
                    FormMain.Amortize.LoadAllData(timeFrom, timeTo, ref DSAll, ref ErrorMessage))
                {
                    DataDateFrom = DateFrom;
                    DataDateTo = DateTo;
                    Loaded = true;
                    AllRight = true;
                }
                fc.Hide();
            }
            return AllRight;
        }

        /// <summary>
        /// 在查找装载的数据中进一步过滤 
        /// </summary>
        private void FillDSByFilter()
        {
            DataRow[] DR;
            string FindString = "";
            // Each criterion that is set adds a clause ending in " AND ", while placeholder texts
            // and empty text mean no criterion; single quotes are doubled so the value stays one
            // string literal in the DataTable expression.
            string Bargainer = this.comboBoxBargainer.Text.Trim();
            if (Bargainer != "- 请选择 -" &&
                Bargainer != "- 请输入或选择 -" &&
                Bargainer != "")
            {
                FindString = @"收款单位='" + Bargainer.Replace("'", "''") + @"' AND ";
            }
            string PayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            if (PayoutCategory != "- 请选择 -" &&
                PayoutCategory != "- 请输入或选择 -" &&
                PayoutCategory != "")
            {
                FindString = FindString + @"支出分类='" + PayoutCategory.Replace("'", "''") + @"' AND ";
            }
            string Account = this.comboBoxAccount.Text.Trim();
            if (Account != "- 请选择 -" &&
                Account != "")
            {
                FindString = FindString + @"支出账户='" + Account.Replace("'", "''") + @"' AND ";
            }
            string Staff = this.comboBoxStaff.Text.Trim();
            if (Staff != "- 请选择 -" &&
                Staff != "- 请输入或选择 -" &&
                Staff != "")
            {
                FindString = FindString + @"经手人='" + Staff.Replace("'", "''") + @"' AND ";
            }
            string MoneyFrom = textBoxMoneyFrom.Text.Trim();
            string MoneyTo = textBoxMoneyTo.Text.Trim();
            // One amount alone means an exact match, and both mean an inclusive range swapped if
            // given backwards, so from 500 to 100 becomes 付款金额>=100 AND 付款金额<=500; WhereDataValid
            // has already rejected invalid numbers before this runs.
            if (MoneyFrom != "" && MoneyTo == "")
            {
                if (ClassData.IsValidNumber(MoneyFrom))
                {
                    FindString = FindString + @"付款金额=" + System.Convert.ToDecimal(MoneyFrom).ToString() + @" AND ";
                }
            }
            else if (MoneyFrom == "" && MoneyTo != "")
            {
                if (ClassData.IsValidNumber(MoneyTo))
                {
                    FindString = FindString + @"付款金额=" + System.Convert.ToDecimal(MoneyTo).ToString() + @" AND ";
                }
            }
            else if (MoneyFrom != "" && MoneyTo != "")
            {
                if (ClassData.IsValidNumber(MoneyFrom) && ClassData.IsValidNumber(MoneyTo))
                {
                    decimal Money1 = Convert.ToDecimal(MoneyFrom);
                    decimal Money2 = Convert.ToDecimal(MoneyTo);
                    if (Money1 > Money2)
                    {
                        decimal MoneyTemp;
                        MoneyTemp = Money1;
                        Money1 = Money2;
                        Money2 = MoneyTemp;
                    }
                    FindString = FindString + @"付款金额>=" + Money1.ToString() + @" AND " +
                        @"付款金额<=" + Money2.ToString() + @" AND ";
                }
            }
            if (FindString.Length > 0)
            {
                // Cutting the last five characters removes the trailing " AND ", so 经手人='x' AND
                // becomes 经手人='x'; with no criteria the string stays empty and Select returns
                // every row of DSAll.
                FindString = FindString.Substring(0, FindString.Length - 5);
            }
            DR = DSAll.Tables[0].Select(FindString);
            // Clear keeps DS's columns, so the grid binding survives and ImportRow copies values
            // into the columns with matching names.
            DS.Clear();
            for (int i = 0; i < DR.Length; i++)
            {
                string AmortizeID = DR[i]["摊销付款单编号"].ToString();
                // ExistInDS keeps only the first row per ID, so an ID that appears in several
                // DSAll rows is listed once.
                if (!ExistInDS(AmortizeID, DS))
                {
                    // Each row is checked against the rows already imported, so the work grows
                    // with the square of the result size.
                    DS.Tables[0].ImportRow(DR[i]);
                }
            }
        }

        /// <summary>
        /// 检查选中的摊销付款单是否已经在列表中存在
        /// </summary>
        /// <param name="amortizeID">摊销付款单编号</param>
        /// <param name="DS">当前列表的数据集</param>
        /// <returns> 已存在则返回 true</returns>
        private bool ExistInDS(string amortizeID, System.Data.DataSet DS)
        {
            // This is a linear, case-sensitive scan of table 0; the DS parameter hides the field
            // of the same name, and the only caller passes that field.
            bool existed = false;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string amortizeIDDS = DS.Tables[0].Rows[i]["摊销付款单编号"].ToString();
                if (amortizeID == amortizeIDDS)
                {
                    existed = true;
                    break;
                }
            }
            return existed;
        }

        /// <summary>
        /// 鼠标进入摊销付款单列表时显示详细信息
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 over headers, where no detail tip is produced.
            if (e.RowIndex >= 0)
            {
                string ErrorMessage = "";
                string AmortizeID = dataGridViewList[0, e.RowIndex].Value as string;
                int rowNumber = -1;
                string AmortizeAccount = "";
                // The row index in the shared AmortizeListDS is used as the index into
                // FormMain.Amortize.AmortizeDetail, so the two must stay in the same order; for a
                // missing ID, GetRowNumber shows its message and no tip appears.
                GetRowNumber(AmortizeID, ref rowNumber, ref AmortizeAccount);
                if (rowNumber >= 0)
                {
                    ClassAmortizeDetail AmortizeItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[rowNumber];
                    // The details are loaded again on every cell entry, and the tip is shown only
                    // when CreatDetailTip produced text.
                    if (AmortizeItem.Load(ref ErrorMessage))
                    {
                        labelDetailTip.Text = CreatDetailTip(AmortizeItem);
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：" + "0608251407" + "。" +
                            "装载摊销付款单详细列表失败。\n";
                        MessageBox.Show(this, ErrorMessage, "装载摊销付款单详细列表失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (labelDetailTip.Text != "")
                    {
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
        /// 鼠标离开摊销付款单列表时取消显示详细信息
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any cell hides the tip, and entering the next cell rebuilds it.
            labelDetailTip.Hide();
        }

        /// <summary>
        /// 鼠标悬停在摊销付款单记录上移动，不同位置时实时修改标识的坐标
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
        {
            int panelwidth = 0;
            // While the find panel is open the grid is shifted right by the panel's width, so that
            // width is added to turn grid coordinates into form coordinates for the tip.
            if (this.panelFind.Visible)
            {
                panelwidth = this.panelFind.Width;
            }
            labelDetailTip.Left = e.X + panelwidth + 20;
            // Within 20 pixels of the grid's bottom the tip goes 40 pixels above the pointer
            // instead of 20 below; with height 435 and Top 62, e.Y 420 puts it at Top 442 rather
            // than 502.
            if (e.Y > dataGridViewList.Height - 20)
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
            }
            else
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
            }
        }

        /// <summary>
        /// 查找摊销付款单在全局列表中的行号及其支出账户
        /// </summary>
        /// <param name="AmortizeID">摊销付款单编号</param>
        /// <param name="RowNumber">行号</param>
        /// <param name="AccountName">账户名称</param>
        private void GetRowNumber(string AmortizeID, ref int RowNumber, ref string AccountName)
        {
            bool found = false;
            // The outputs are reset first, so callers get -1 and an empty account when the ID is
            // missing; the match ignores case but not surrounding spaces.
            RowNumber = -1;
            AccountName = "";
            for (int i = 0; i < FormMain.Amortize.AmortizeListDS.Tables[0].Rows.Count; i++)
            {
                if (AmortizeID.ToUpper() ==
                    FormMain.Amortize.AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    // The account name is taken from the same shared row, so it reflects the last
                    // shared load, not later local edits made through UpdateDS.
                    AccountName = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[i]["支出账户"].ToString();
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                // The message is shown inside the lookup itself, so every caller, including the
                // hover tip, reports a missing ID this way.
                MessageBox.Show(this, "准备摊销付款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 生成摊销付款单摘要信息
        /// </summary>
        /// <param name="AmortizeDetailItem">摊销付款单明细</param>
        /// <returns> 摊销付款单摘要信息</returns>
        private string CreatDetailTip(ClassAmortizeDetail AmortizeDetailItem)
        {
            string Result = "";
            // Each detail row becomes one line of the form "ID - long date / amount", so an amount
            // of 1234.5 shows as 1234.50; an empty detail table yields an empty string, which
            // hides the tip.
            for (int i = 0; i < AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows.Count; i++)
            {
                string AmortizationReceiptID = AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["付款单编号"].ToString();
                string AmortizationReceiptDate = AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["付款日期"].ToString();
                // The date and amount go through strings and are parsed back with the current
                // culture before being formatted.
                DateTime tempDate = DateTime.Parse(AmortizationReceiptDate);
                AmortizationReceiptDate = tempDate.ToLongDateString();
                decimal Money = decimal.Parse(AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["付款金额"].ToString());
                string MoneyString = Money.ToString("0.00");
                Result = Result + AmortizationReceiptID + @" - ";
                Result = Result + AmortizationReceiptDate + @" / ";
                Result = Result + MoneyString + "\n";
            }
            return Result;
        }

        /// <summary>
        /// 检查资金账户就否存在。如果不存在，则恢复相应的账户
        /// </summary>
        /// <param name="AccountName">资金账户名称</param>
        /// <param name="ErrorMessagee">错误提示</param>
        /// <returns>资金账户是否存在。true已存在，false不存在</returns>
        private bool AccountExist(string AccountName, ref string ErrorMessagee)
        {
            bool AccountExisted = true;
            // Empty text and the placeholder texts count as an existing account, so no restore is
            // offered for them.
            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                if (FormMain.Account.Load(ref ErrorMessagee))
                {
                    string AccountState = FormMain.Account.AccountNameState(AccountName, ref ErrorMessagee);
                    // An empty ErrorMessagee after AccountNameState is taken as success, and any
                    // state other than “有效” is treated as a deleted account.
                    if (ErrorMessagee == "")
                    {
                        if (AccountState != "有效")
                        {
                            if (MessageBox.Show(this, "这张摊销付款单中的支出账户 “" + AccountName + "” 已被您删除。\n\n" +
                                "若要修改或删除这张摊销付款单，则系统首先会在资金账户管理中自动恢复此资金账户及其相关信息。\n\n" +
                                "您是否仍要修改或删除这张摊销付款单并同时恢复资金账户 “" + AccountName + "” 吗？",
                                "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // 激活资金账户
                                if (FormMain.Account.ActiveAccount(AccountName, ref ErrorMessagee))
                                {
                                    // After a successful restore, the shared account list is
                                    // marked as not loaded.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    // AccountExisted becomes false only here and when the user
                                    // declines; the two error branches below show a message but
                                    // leave it true.
                                    MessageBox.Show(this, ErrorMessagee, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    AccountExisted = false;
                                }
                            }
                            else
                            {
                                AccountExisted = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessagee, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessagee, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return AccountExisted;
        }

        /// <summary>
        /// 鼠标单击【帮助】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed message box with no owner window.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 检查查找条件是否有效
        /// </summary>
        /// <param name="ErrorMessage">错误提示</param>
        /// <returns>检查通过返回 true</returns>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool AllRight = true;
            // ErrorMessage is cleared first and passed by ref to each check so that all problems
            // are collected into one message; the result is false whenever any text was added.
            ErrorMessage = "";
            // 检查字段是否完整，查看数据宽度是否符合要求
            ClassData.CheckStringLength(this.comboBoxBargainer.Text.Trim(), 100, "收款单位", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxAccount.Text.Trim(), 20, "支出账户", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            if (textBoxMoneyFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            if (textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
            }
            // 检查错误
            if (ErrorMessage != "")
            {
                // The header line is prepended only when at least one check added text.
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                AllRight = false;
            }
            return AllRight;
        }

        /// <summary>
        /// 鼠标单击【清除条件】按钮
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            // Only the four lists and the two amounts are reset; the find dates keep their values.
            this.comboBoxAccount.SelectedIndex = 0;
            this.comboBoxStaff.SelectedIndex = 0;
            this.comboBoxBargainer.SelectedIndex = 0;
            this.comboBoxPayoutCategory.SelectedIndex = 0;
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
        }

        /// <summary>
        /// 离开收款单位选择框时校验输入
        /// </summary>
        /// <param name="sender">引发事件的对象。</param>
        /// <param name="e">与事件关联的参数。</param>
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            // Validation is skipped when focus moves to Clear or Close, so those buttons can be
            // used while an invalid payee is still typed in.
            if (this.ActiveControl != buttonClear && this.ActiveControl != buttonClose)
            {
                string strBargainerName = this.comboBoxBargainer.Text.Trim();
                // Empty or placeholder text resets the box to its first entry.
                if (strBargainerName == "" ||
                    strBargainerName == "- 请选择 -" ||
                    strBargainerName == "- 请收入或选择 -")
                {
                    this.comboBoxBargainer.SelectedIndex = 0;
                }
                // SelectedIndex below 0 means the typed text matches no list item; OtherDecode
                // then tries to resolve it, and on success the box shows that payee's 往来单位名称.
                if (this.comboBoxBargainer.SelectedIndex < 0)
                {
                    string strBargainer = this.comboBoxBargainer.Text.Trim();
                    System.Data.DataRow DR = FormMain.Bargainer.OtherBargainerListDS.Tables[0].NewRow();
                    DR = FormMain.Bargainer.OtherDecode(strBargainer);
                    if (DR != null)
                    {
                        strBargainer = DR["往来单位名称"].ToString();
                        this.comboBoxBargainer.Text = strBargainer;
                    }
                    else
                    {
                        // When the text cannot be resolved, it is selected and focus is put back
                        // into the box so the user must correct it.
                        MessageBox.Show(this, "您输入的收款单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的收款单位，也可以输入该收款单位的名称或助记码（或其中的一部分）输入一个已有的收款单位。\n\n",
                            @"收款单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                    }
                }
            }
        }
        #endregion

        #region 属性
        #endregion
    }
}
