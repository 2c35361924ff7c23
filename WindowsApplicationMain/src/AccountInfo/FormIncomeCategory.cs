/*
 * Shows the income categories in a read-only grid bound to a local copy of
 * FormMain.IncomeCategory's data set, and sends add, modify and delete requests either to
 * FormInputIncomeCategory or to FormMain.IncomeCategory. On first activation the form disables its
 * buttons, loads the list and then re-enables them, with modify and delete also gated by
 * FormMain.currentStaffModifyPermission. AddDS, UpdateDS, DeleteDS and SelectRow change only that
 * local copy and the grid selection, so the display can follow an edit without reloading. In "选择"
 * running mode a double-click closes the form, and the current row's category name is left in
 * FormMain.ChoosedInComeCatagory.
 */
namespace WindowsApplicationMain.AccountInfo
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using ClassLibraryCommon;
    using WindowsApplicationMain;

    /// <summary>
    /// 收入分类的信息窗体。
    /// 可以增删改收入分类的名称和相关信息。
    /// </summary>
    public class FormIncomeCategory : Form
    {
        private IContainer components;
        /// <summary>
        /// Grid column bound by DataPropertyName to the table's 核算类别 field; it is grid column 0, so
        /// index 0 in SetListFoucs, SelectRow and the sort in RefreshIncomeList refers to it.
        /// </summary>
        private DataGridViewTextBoxColumn 核算类别;
        private ContextMenuStrip contextMenuStrip;
        /// <summary>
        /// Grid column 1, bound to 收入分类; it is the name that buttonModify_Click, buttonDelete_Click
        /// and dataGridViewList_CurrentCellChanged read from the current row.
        /// </summary>
        private DataGridViewTextBoxColumn 收入分类;
        private Button buttonClose;
        private Button buttonDelete;
        private Button buttonHelp;
        private Button buttonNew;
        private Button buttonRefresh;
        private Button buttonModify;
        private DataGridView dataGridViewList;
        /// <summary>
        /// Column 0 value of the current row, captured on a left click on a column header, before
        /// the grid sorts, so dataGridViewList_Sorted can put the current cell back on that row.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Local copy of the shared income category list; RefreshIncomeList replaces it, and the
        /// public *DS methods edit it so the grid updates without a reload.
        /// </summary>
        private DataSet DS = new DataSet();

        /// <summary>
        /// 是否是加载此窗体后第一次被激活。
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Items[2] of contextMenuStrip, the index that dataGridViewList_MouseDown shows or hides.
        /// </summary>
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private DataGridViewTextBoxColumn 说明;
        private Label labelKeyTip;
        /// <summary>
        /// Set while ResizeDataGridView runs; if that call changes a column width, the
        /// ColumnWidthChanged handler sees the flag and does not resize again.
        /// </summary>
        private bool Layoutting;

        /// <summary>
        /// 鼠标的横坐标，用于显示快捷键的提示信息。
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 鼠标的纵坐标，用于显示快捷键的提示信息。
        /// </summary>
        private int MouseY;
        /// <summary>
        /// Items[1] of contextMenuStrip; disabled in FormIncomeCategory_Load when the operator
        /// lacks modify permission.
        /// </summary>
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private DataGridViewTextBoxColumn 状态;

        /// <summary>
        /// 运行方式默认是单选，即可以通过单击或双击返回被选项的名称。
        /// </summary>
        private string RunningMode = "";

        /// <summary>
        /// 窗体的高度，用于窗体改变大小时自动调整DataGridView的高度和宽度，以及其他空间的位置。
        /// </summary>
        private int WindowHeight;

        /// <summary>
        /// 窗体的宽度，用于窗体改变大小时自动调整DataGridView的高度和宽度，以及其他空间的位置。
        /// </summary>
        private int WindowWidth;

        /// <summary>
        /// 构造函数。
        /// </summary>
        public FormIncomeCategory(string runningMode)
        {
            this.InitializeComponent();
            // The starting size is the baseline that FormIncomeCategory_Resize subtracts the new
            // size from to get its offsets.
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
            // Only the value "选择" is tested: it makes a double-click close the form and keeps the
            // form from being maximized on first activation.
            this.RunningMode = runningMode;
        }

        /// <summary>
        /// 删除一行数据源。
        /// </summary>
        public void DeleteDS(string IncomeCategoryName)
        {
            // Names are compared after Trim and ToUpper, so " Rent" matches "RENT"; only the first
            // matching row is removed because of the break.
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["收入分类"].ToString().Trim().ToUpper() == IncomeCategoryName.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// 删除指定收入分类。
        /// </summary>
        private void DeleteIncomeInfo(string IncomeCategoryName)
        {
            string ErrorMessage = "";
            // The wait message is hidden on both the success and failure paths below.
            ClassWaitMessage wm = new ClassWaitMessage("正在删除数据，请稍候......");
            wm.Show();
            if (FormMain.IncomeCategory.Delete(IncomeCategoryName, ref ErrorMessage))
            {
                // The shared list has already been updated by Delete; this removes the same row
                // from the local copy so no reload is needed.
                this.DeleteDS(IncomeCategoryName);
                // After the removal the current cell sits on whichever row took the deleted row's
                // place, and that row is selected; a Y of -1 means the grid is now empty.
                int RowIndex = this.dataGridViewList.CurrentCellAddress.Y;
                if (RowIndex >= 0)
                {
                    this.dataGridViewList.Rows[RowIndex].Selected = true;
                }
                wm.Hide();
            }
            else
            {
                wm.Hide();
                // The fixed code and text are appended after any message that Delete returned, so
                // both appear in one dialog.
                ErrorMessage = ErrorMessage + "错误代码：0503150052。删除收入分类基本信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "删除收入分类基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 删除收入分类基本信息。
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                // Both values come from the current row by column name, so the sort order of the
                // grid does not matter.
                string ChooseDeleteIncomeCategory = this.dataGridViewList["收入分类", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                string Category = this.dataGridViewList["状态", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                // Rows whose 状态 is "固定" are refused before any check; every other status,
                // including an empty one, goes on to the in-use check.
                if (Category != "固定")
                {
                    ChooseDeleteIncomeCategory = ChooseDeleteIncomeCategory.Trim();
                    string ErrorMessage = "";
                    ClassWaitMessage wm = new ClassWaitMessage("正在检查数据，请稍候......");
                    wm.Show();
                    // The user is asked to confirm only after the category has passed the in-use
                    // check.
                    if (this.AllowDeleteIncomeCategory(ChooseDeleteIncomeCategory, ref ErrorMessage))
                    {
                        wm.Hide();
                        if (MessageBox.Show(this, "是否删除名称为 “" + ChooseDeleteIncomeCategory + "” 的收入分类基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            this.DeleteIncomeInfo(ChooseDeleteIncomeCategory);
                        }
                    }
                    else
                    {
                        wm.Hide();
                        // A false result with no message means the check ran and found the
                        // category in use; a message means the check itself failed, and it is
                        // shown as is.
                        if (ErrorMessage == "")
                        {
                            MessageBox.Show(this, "收入分类 “" + ChooseDeleteIncomeCategory + "” 已经被使用，您现在不能删除该分类。\n\n您如果想要删除该分类，请先删除所有收入分类是 “" + ChooseDeleteIncomeCategory + "” 的收款单。", "不允许删除指定数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "检查收入分类状态失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "收入分类 “" + ChooseDeleteIncomeCategory + "” 是系统使用的固定分类，您不能删除该分类。", "不允许删除指定数据", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的收入分类。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 增加一行数据源。
        /// </summary>
        public void AddDS(string IncomeCategoryName)
        {
            // Single quotes are doubled for the DataTable filter syntax, so a name of O'K becomes
            // the filter 收入分类='O''K'; a null name becomes an empty string.
            string Filter = "收入分类='" + (IncomeCategoryName ?? "").Replace("'", "''") + "'";
            // The row is looked up in the shared list, so this must run after the new category has
            // been stored there; if nothing matches, nothing is added or selected.
            DataRow[] thisRow = FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Select(Filter);
            if (thisRow.Length > 0)
            {
                DataRow irow = thisRow[0];
                // ImportRow copies the row into the local table, leaving the shared list
                // unchanged.
                this.DS.Tables[0].ImportRow(irow);
                this.SelectRow(IncomeCategoryName);
            }
        }

        /// <summary>
        /// 判断是否可以删除指定的收入分类。
        /// </summary>
        private bool AllowDeleteIncomeCategory(string IncomeCategoryName, ref string ErrorMessage)
        {
            // Returns true when deletion is allowed; on false, ErrorMessage tells a failed check
            // (non-empty) from a category in use (empty).
            return FormMain.IncomeCategory.AllowDeleteIncomeCategory(IncomeCategoryName, ref ErrorMessage);
        }

        /// <summary>
        /// 显示所有的收入分类。
        /// </summary>
        public void RefreshIncomeList()
        {
            //读取所有的收入分类基本信息
            string errorMessage = "";
            if (FormMain.IncomeCategory.Load(ref errorMessage))
            {
                //刷新显示
                this.DS.Clear();
                // The grid is bound to a copy, so local edits through AddDS, UpdateDS and DeleteDS
                // never reach the shared list.
                this.DS = FormMain.IncomeCategory.IncomeCategoryListDS.Copy();
                // With auto-generation off, only the four designer columns are shown, matched to
                // table fields by DataPropertyName.
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.DS;
                this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                // Sorting by column 0 (核算类别) raises Sorted, which calls SetListFoucs.
                this.dataGridViewList.Sort(this.dataGridViewList.Columns[0], System.ComponentModel.ListSortDirection.Ascending);
            }
            else
            {
                errorMessage = errorMessage + "错误代码：0503111857。装载收入分类基本信息列表失败。\n";
                MessageBox.Show(this, errorMessage, "装载收入分类基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 使所有的按钮显示为等效使用中或等效屏蔽。
        /// </summary>
        private void EnableButtons(bool State)
        {
            // New, Refresh, Close and Help follow State directly; Modify and Delete are handled
            // apart from them.
            this.buttonNew.Enabled = State;
            if (!State)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                // Enabling turns Modify and Delete on only with modify permission; without it they
                // keep the disabled state set in FormIncomeCategory_Load.
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
            this.buttonRefresh.Enabled = State;
            this.buttonClose.Enabled = State;
            this.buttonHelp.Enabled = State;
        }

        /// <summary>
        /// 设置DataGridView的焦点。
        /// </summary>
        private void SetListFoucs()
        {
            // Finds the first row whose column 0 text equals CurrentKeyValue; if none matches, the
            // current cell stays where the sort left it.
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (this.dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    return;
                }
            }
        }

        /// <summary>
        /// 选中指定的行。
        /// </summary>
        public void SelectRow(string IncomeCategoryName)
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                // The comparison ignores case but not surrounding spaces, unlike DeleteDS and
                // UpdateDS, which also trim.
                if (IncomeCategoryName.ToUpper() == this.dataGridViewList["收入分类", i].Value.ToString().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    return;
                }
            }
        }

        /// <summary>
        /// 更改一行数据源。
        /// </summary>
        public void UpdateDS(string OldIncomeCategoryName, string IncomeCategoryName, string SummaryCategory, string Enable, string Memo)
        {
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                // The row is found by its old name, matched after Trim and ToUpper, so a rename
                // such as "rent" to "Rent" still finds the row; all four columns are then
                // overwritten.
                if (this.DS.Tables[0].Rows[i]["收入分类"].ToString().Trim().ToUpper() == OldIncomeCategoryName.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows[i]["收入分类"] = IncomeCategoryName;
                    this.DS.Tables[0].Rows[i]["核算类别"] = SummaryCategory;
                    this.DS.Tables[0].Rows[i]["状态"] = Enable;
                    this.DS.Tables[0].Rows[i]["说明"] = Memo;
                    break;
                }
            }
        }

        /// <summary>
        /// 数据源排序后重新设置焦点。
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            this.SetListFoucs();
        }

        /// <summary>
        /// 列宽改变后重新调整DataGridView。
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                // Passing the grid by ref with no offsets lets the common helper refit the grid
                // after the user drags a column border.
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                this.Layoutting = false;
            }
        }

        /// <summary>
        /// 双击行时返回选择或打开修改界面。
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row has RowIndex -1 and is ignored.
            if (e.RowIndex >= 0)
            {
                if (this.RunningMode == "选择")
                {
                    // In selection mode, closing is how the choice is returned:
                    // FormMain.ChoosedInComeCatagory already holds the name from the last
                    // CurrentCellChanged.
                    this.buttonClose_Click(sender, e);
                }
                else if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// 当前单元格改变时记录选中的收入分类。
        /// </summary>
        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentCell != null)
            {
                // The null test is on column 0, but the value recorded is column 1, the 收入分类 name,
                // trimmed.
                if (this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    FormMain.ChoosedInComeCatagory = this.dataGridViewList[1, this.dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// 按回车键打开修改界面。
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Return) && this.buttonModify.Enabled)
            {
                this.buttonModify_Click(sender, e);
            }
        }

        /// <summary>
        /// 响应设置右键单击，将数据源指针指向当前的行。
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // Hit-testing the click point lets a right-click move the current row before the
                // context menu opens.
                DataGridView.HitTestInfo CurrentCell = this.dataGridViewList.HitTest(e.X, e.Y);
                if (CurrentCell.RowIndex >= 0)
                {
                    // Modify and Delete are shown only over a data row; on empty space or headers
                    // only 新增 stays visible.
                    this.contextMenuStrip.Items[1].Visible = true;
                    this.contextMenuStrip.Items[2].Visible = true;
                    // An already selected row is left alone; any other row becomes the current
                    // one, so menu actions act on the row that was clicked.
                    if (!this.dataGridViewList.Rows[CurrentCell.RowIndex].Selected)
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, CurrentCell.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible = false;
                    this.contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo CurrentCell = this.dataGridViewList.HitTest(e.X, e.Y);
                if ((CurrentCell.Type == DataGridViewHitTestType.ColumnHeader) && (this.dataGridViewList.CurrentCell != null))
                {
                    // MouseDown comes before the header click sorts the grid, so the key of the
                    // current row is saved here and restored in dataGridViewList_Sorted.
                    this.CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        /// <summary>
        /// 响应键盘按下。
        /// </summary>
        private void FormIncomeCategory_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in FormIncomeCategory_Load, so these keys reach the form even
            // while the grid has focus.
            if (e.KeyCode == Keys.Insert)
            {
                this.buttonNew_Click(sender, e);
            }
            else if ((e.KeyCode == Keys.Delete) && this.buttonDelete.Enabled)
            {
                this.buttonDelete_Click(sender, e);
            }
        }

        /// <summary>
        /// 设置界面上各控件与加载此界面之前的大小的比例以及位置关系。
        /// </summary>
        private void FormIncomeCategory_Resize(object sender, EventArgs e)
        {
            // The offsets are old size minus new size: widening from 800 to 1000 gives XOffset =
            // -200, so subtracting it below moves Close and Help 200 pixels right.
            int XOffset = this.WindowWidth - base.Width;
            int YOffset = this.WindowHeight - base.Height;
            // Raised during the helper call so ColumnWidthChanged does not resize the grid a
            // second time.
            this.Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref this.dataGridViewList, XOffset, YOffset);
            this.Layoutting = false;
            this.buttonClose.Left -= XOffset;
            this.buttonHelp.Left -= XOffset;
            // The baseline is updated each time, so the next Resize works from this size and not
            // from the starting one.
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
        }

        /// <summary>
        /// 响应窗体加载事件。
        /// </summary>
        private void FormIncomeCategory_Load(object sender, EventArgs e)
        {
            // Lets FormIncomeCategory_KeyDown see Insert and Delete before the focused grid does.
            this.KeyPreview = true;
            //若当前操作员没有修改的权限，则需要屏蔽修改按键快捷菜单
            if (!FormMain.currentStaffModifyPermission)
            {
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
            // Repaints the form; loading the list happens in FormIncomeCategory_Activated, not
            // here.
            this.Refresh();
        }

        /// <summary>
        /// 刷新。
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Clearing Loaded before RefreshIncomeList is what separates this from the first load
            // in FormIncomeCategory_Activated, which leaves the flag as it is.
            FormMain.IncomeCategory.Loaded = false;
            this.RefreshIncomeList();
        }

        /// <summary>
        /// 显示帮助提示。
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 关闭窗体。
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 窗体激活。
        /// </summary>
        private void FormIncomeCategory_Activated(object sender, EventArgs e)
        {
            // Activated fires every time the form regains focus, so the flag limits the load to
            // the first time.
            if (this.FirstActive)
            {
                if (this.RunningMode != "选择")
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                // Repaints the maximized form before the wait message and the load begin.
                this.Refresh();
                this.FirstActive = false;
                // Buttons stay disabled while RefreshIncomeList runs; EnableButtons(true) then
                // reapplies the permission rule for Modify and Delete.
                this.EnableButtons(false);
                ClassWaitMessage wm = new ClassWaitMessage("正在装载数据，请稍候......");
                wm.Show();
                this.RefreshIncomeList();
                wm.Hide();
                this.EnableButtons(true);
                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// 实现由右键菜单打开修改窗体。
        /// </summary>
        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonModify_Click(sender, e);
        }

        /// <summary>
        /// 打开修改界面。
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                // The trimmed name is passed to the input form together with this form, which
                // gives it access to the public UpdateDS and SelectRow.
                string ChooseModifyIncomeCategory = this.dataGridViewList["收入分类", this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                ChooseModifyIncomeCategory = ChooseModifyIncomeCategory.Trim();
                FormInputIncomeCategory n = new FormInputIncomeCategory(this, ChooseModifyIncomeCategory);
                // ShowDialog is modal, so focus goes back to the grid only after the input form
                // closes.
                n.ShowDialog(this);
                this.dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的收入分类。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 实现由右键菜单打开增加窗体。
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonNew_Click(sender, e);
        }

        /// <summary>
        /// 打开增加界面。
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            // An empty name opens the input form for a new category.
            FormInputIncomeCategory n = new FormInputIncomeCategory(this, "");
            n.ShowDialog(this);
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// 实现由右键菜单删除指定收入分类。
        /// </summary>
        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // The tip is placed 20 pixels right of and below the last recorded mouse position.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding its Left gives a form X: on buttonNew (Left
            // 6) e.X = 10 gives 16 and a tip at Left 36; e.Y is stored unchanged.
            this.MouseX = e.X + this.buttonNew.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            // On buttonModify (Left 94), e.X = 10 gives MouseX 104 and a tip at Left 124.
            this.MouseX = e.X + this.buttonModify.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the other buttons, using buttonDelete's Left of 182.
            this.MouseX = e.X + this.buttonDelete.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // Uses buttonHelp's Left; after a resize that value includes the shift made by
            // FormIncomeCategory_Resize.
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // This button's X is moved 64 pixels further left than the others: with Left 686 and
            // e.X = 10 MouseX is 632, and the tip, 56 wide, is placed at 652.
            this.MouseX = (e.X + this.buttonClose.Left) - 0x40;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 显示快捷键提示。
        /// </summary>
        private void buttonRefresh_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// 隐藏快捷键提示。
        /// </summary>
        private void buttonRefresh_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// 记录鼠标位置。
        /// </summary>
        private void buttonRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the other buttons, using buttonRefresh's Left of 270.
            this.MouseX = e.X + this.buttonRefresh.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 释放为设计器生成的控件。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The components container owns contextMenuStrip, which is created with it in
            // InitializeComponent.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the context menu with 新增, 修改 and 删除 at indexes 0, 1 and 2, the read-only
        /// full-row single-select grid with its four bound columns, and the buttons with their Alt
        /// shortcuts; buttonClose is the CancelButton, so Esc closes the form.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WindowsApplicationMain.AccountInfo.FormIncomeCategory));
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.核算类别 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收入分类 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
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
            this.labelKeyTip.Location = new System.Drawing.Point(482, 16);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
            this.labelKeyTip.TabIndex = 35;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // dataGridViewList
            // 
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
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
            this.核算类别,
            this.收入分类,
            this.状态,
            this.说明});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 41);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 455);
            this.dataGridViewList.TabIndex = 70;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.CurrentCellChanged += new System.EventHandler(this.dataGridViewList_CurrentCellChanged);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(686, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 60;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonDelete
            // 
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(182, 11);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            // 
            // buttonNew
            // 
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(6, 11);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonHelp.Location = new System.Drawing.Point(590, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 50;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new System.Drawing.Point(270, 11);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(88, 23);
            this.buttonRefresh.TabIndex = 40;
            this.buttonRefresh.Text = "刷新&R";
            this.buttonRefresh.MouseLeave += new System.EventHandler(this.buttonRefresh_MouseLeave);
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            this.buttonRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefresh_MouseMove);
            this.buttonRefresh.MouseHover += new System.EventHandler(this.buttonRefresh_MouseHover);
            // 
            // buttonModify
            // 
            this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModify.Location = new System.Drawing.Point(94, 11);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            // 
            // 核算类别
            // 
            this.核算类别.DataPropertyName = "核算类别";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.核算类别.DefaultCellStyle = dataGridViewCellStyle3;
            this.核算类别.HeaderText = "收入一级分类";
            this.核算类别.Name = "核算类别";
            this.核算类别.ReadOnly = true;
            // 
            // 收入分类
            // 
            this.收入分类.DataPropertyName = "收入分类";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.收入分类.DefaultCellStyle = dataGridViewCellStyle4;
            this.收入分类.HeaderText = "收入二级分类";
            this.收入分类.Name = "收入分类";
            this.收入分类.ReadOnly = true;
            // 
            // 状态
            // 
            this.状态.DataPropertyName = "状态";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.状态.DefaultCellStyle = dataGridViewCellStyle5;
            this.状态.HeaderText = "状态";
            this.状态.Name = "状态";
            this.状态.ReadOnly = true;
            // 
            // 说明
            // 
            this.说明.DataPropertyName = "说明";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = dataGridViewCellStyle6;
            this.说明.FillWeight = 300F;
            this.说明.HeaderText = "说明";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
            this.说明.Width = 300;
            // 
            // FormIncomeCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.dataGridViewList);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonHelp);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(556, 200);
            this.Name = "FormIncomeCategory";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "收入分类信息";
            this.Resize += new System.EventHandler(this.FormIncomeCategory_Resize);
            this.Activated += new System.EventHandler(this.FormIncomeCategory_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormIncomeCategory_KeyDown);
            this.Load += new System.EventHandler(this.FormIncomeCategory_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);

        }
    }


}
