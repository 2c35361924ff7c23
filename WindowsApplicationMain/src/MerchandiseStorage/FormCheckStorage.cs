/*
 * Shows, in a grid, the records that FormMain.CheckStorage loads for a chosen date range, filtered
 * by mode: mode 1 keeps only rows whose 业务类型 is "关门盘点", and any other mode drops those rows. Load
 * sets the date pickers to the current month and writes the mode texts, then the first Activated
 * maximizes the form and fills the list through RefreshCheckStorageList. The form binds its own
 * copy, DS, and public helpers such as AddDS, DeleteDS, UpdateCheckStorageAccountState and
 * SelectRow change that copy in place, so the grid can change without a reload. Modify, lock,
 * delete and report act on the grid's current row, whose ID GetRowNumber looks up again in the
 * unfiltered shared list. Rows whose 记账状态 is "是" are drawn in accountedColor and count as locked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;

namespace WindowsApplicationMain.MerchandiseStorage
{
    public partial class FormCheckStorage : Form
    {
        /// <summary>
        /// Guards the one-time work in FormCheckStorage_Activated; it is cleared there, so later
        /// activations do nothing.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// This form's filtered copy of FormMain.CheckStorage.CheckStorageListDS, bound to
        /// dataGridViewList. Tables[0] is what the lookup and edit helpers below read and change,
        /// and RefreshCheckStorageList replaces the whole object.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// The first-column ID of the current row, captured on a left click on a column header so
        /// that SetListFoucs can select the same record again once the sort finishes.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Foreground colour of locked rows. buttonLock_Click compares a cell's ForeColor with this
        /// value to decide whether a row is already locked, so the colouring code and that test
        /// must use the same field.
        /// </summary>
        private Color accountedColor = Color.Green;
        private DataSet DSAll = new DataSet();
        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
        /// <summary>
        /// True while ResizeDataGridView runs, so that dataGridViewList_ColumnWidthChanged does not
        /// start another resize from inside one.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// The last pointer position in form coordinates, recorded by the button MouseMove handlers
        /// and read by the MouseHover handlers to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// Only the value 0 is tested; any other value takes the else branches in Load and
        /// buttonOpenLarge_Click.
        /// </summary>
        private int checkMode; //0 for open up check
        //1 for close down check;
        public FormCheckStorage(int mode)
        {
            // The mode is only stored here and read later in Load, which runs after construction,
            // so the constructor is the only place it can be set.
            InitializeComponent();
            checkMode = mode;
        }

        private void FormCheckStorage_Load(object sender, EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormCheckStorage_KeyDown see each key before the focused control
            // does.
            this.KeyPreview = true;
            this.Refresh();
            //设置起始时间到终止时间等于本月每天，其中起始时间为本月第一天，终止时间为本月最后一天
            int year, month;
            string sDate;
            DateTime dt;
            int nextMonth;
            string eDate;
            DateTime edt;
            System.Globalization.Calendar cal;
            DateTime dteMonthEnd;
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // Builds the first day of the current month as "yyyy/MM/01" and parses it with the
            // current culture; for example, year Y and month 3 give "Y/03/01".
            sDate = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            dt = DateTime.Parse(sDate);
            dateTimePickerFrom.Value = dt;
            // The month end is found as the first day of the next month minus one day, so month
            // lengths and leap years need no table. For month 12, nextMonth becomes 13, wraps to 1
            // with year+1, and one day before that is the 31st.
            nextMonth = month + 1;
            if (nextMonth > 12)
            {
                nextMonth = 1;
                year++;
            }
            eDate = year.ToString("0000") + "/" + nextMonth.ToString("00") + "/01";
            edt = DateTime.Parse(eDate);
            // The invariant culture's Gregorian calendar is used only for AddDays, so the local
            // calendar setting does not affect the subtraction.
            cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            dteMonthEnd = cal.AddDays(edt, -1);
            dateTimePickerTo.Value = dteMonthEnd;
            //==设置起始时间到终止时间
            //刷新商品列表、商品类别列表和商品库存起始余额对象
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            FormMain.MerchandiseInfo.CategoryListLoaded = false;
            FormMain.CheckStorage.Loaded = false;
            //装载信息
            if (checkMode == 0)
            {
                // Tag carries the mode as text. RefreshCheckStorageList and the new and modify
                // handlers compare it with "关门模式", so these exact strings must stay in step with
                // those comparisons.
                this.Tag = "开门模式";
                this.Text = "商品盘点 - 开门盘点";
                labelSmall.Text = "本商品盘点功能设计的新颖而智能，可以边营业边进行盘点。关闭重要提示信息请点击";
                richTextBoxTip.Text = richTextBoxTip.Text =
@"重要提示：

一、如果您计划或者正在使用“收款机(POS)功能”售货的话，在开始盘点之前请务必确认所有收款机(POS)均处于“在线销售”状态，且务必一直保持此状态直至盘点完成。若不遵守本提示，则盘点数量可能不准确，除非在整个盘点期间不使用“收款机(POS)功能”（保持收款机(POS)处于“在线销售”状态的方法为：在管理功能中的“文件”菜单下的“系统参数”功能里将“POS销售之后立即上传数据（POS在线销售模式）”一项挑勾）。

二、输入一个商品的盘点数量时，系统会打开一个名为“输入商品盘点数量”的小窗口。其中的“账面库存”是这个小窗口被打开的那一霎那该商品的账面数量，所以在这个小窗口被关闭前务必暂停此商品的营业。开门盘点其实就是一个时刻盘点一个商品，除了当前正在盘点的这个商品外，其他商品均可照常销售。

三、遇到商品的库存数量为零时，一定要按零进行盘点，不可不盘。

四、遇到不再经营的商品时，可以直接删除该商品的商品基本信息。前提是该商品的库存余额和借入借出余额均为零。方法为使用鼠标右键点击该商品后选择“删除商品基本信息”。";
            }
            else
            {
                this.Tag = "关门模式";
                this.Text = "商品盘点 - 关门盘点";
                labelSmall.Text = "本商品盘点功能设计的简洁而方便，是典型的传统盘点方式。关闭重要提示信息请点击";
                richTextBoxTip.Text =
@"重要提示：

一、盘点期间请务必停止一切经营业务，否则请使用开门盘点功能。

二、遇到商品的库存数量为零时，一定要按零进行盘点，不可不盘。

三、遇到不再经营的商品时，可以直接删除该商品的商品基本信息。前提是该商品的库存余额和借入借出余额均为零。方法为使用鼠标右键点击该商品后选择“删除商品基本信息”。";
            }
            // Places the toggle button 10 pixels to the right of labelSmall after its text has
            // been set, because the AutoSize label's width follows its text.
            buttonOpenLarge.Left = labelSmall.Left + labelSmall.Width + 10;
            // Without modify permission, the modify, delete and lock buttons and their menu items
            // start disabled. EnableButtons checks the permission again, so reloads do not
            // re-enable them.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                buttonLock.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
                锁定盘点结果ToolStripMenuItem.Enabled = false;
            }
            this.Refresh();
        }

        private void FormCheckStorage_Activated(object sender, EventArgs e)
        {
            // The window is maximized here and not in Load, as the existing note says, so the grid
            // columns are sized for the final window before any data arrives.
            if (FirstActive)
            {
                //由于在FormCheckStorage_Load(sender, e)被执行时，WindowState还是为normal值，所以无法知道最大化时的窗口大小，因此在FormCheckStorage_Activated(sender, e)时来做
                this.WindowState = FormWindowState.Maximized;
                // Layoutting is raised around the resize so the ColumnWidthChanged handler does
                // not run a second resize.
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
                this.Refresh();
                this.FirstActive = false;
                // All buttons stay disabled and a wait message stays up while the list loads, and
                // both are undone in reverse order afterwards.
                this.EnableButtons(false);
                ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
                wait.Show();
                this.RefreshCheckStorageList();//装载盘点列表
                wait.Hide();
                this.EnableButtons(true);
                dataGridViewList.Focus();
            }
        }

        private void RefreshCheckStorageList()
        {
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime dteFrom, dteTo;
            string ErrorMessage = "";
            int count;
            string busType;
            string busType2;
            // .Date drops the time part from both pickers. The upper bound passed on is midnight
            // of the day after the To date, so a To of the 31st sends midnight of the following
            // 1st.
            dteFrom = dateTimePickerFrom.Value.Date;
            dteTo = cal.AddDays(dateTimePickerTo.Value.Date, 1);
            ErrorMessage = "";
            // Load returns false and adds text to ErrorMessage on failure; in that case DS and the
            // grid keep their previous contents.
            if (FormMain.CheckStorage.Load(dteFrom, dteTo, ref ErrorMessage))
            {
                // DS becomes a copy, so the filtering below removes rows only from this form's
                // list and not from CheckStorageListDS, which GetRowNumber searches later.
                this.DS.Clear();
                this.DS = FormMain.CheckStorage.CheckStorageListDS.Copy();
                //根据开门关门盘点模式将不符合本模式的盘点表过滤掉
                count = 0;
                if (this.Tag.ToString() == "关门模式")
                {//关门模式只显示关门盘点的记录
                    while (count < DS.Tables[0].Rows.Count)
                    {
                        busType = DS.Tables[0].Rows[count]["业务类型"].ToString();
                        if (busType != "关门盘点")
                        {
                            this.DS.Tables[0].Rows.RemoveAt(count);
                            continue;
                        }
                        count++;
                    }
                }
                else
                {//开门模式，过滤掉关门盘点记录
                    // Open mode removes only rows whose 业务类型 is exactly "关门盘点"; rows with any
                    // other value, including an empty one, stay.
                    while (count < DS.Tables[0].Rows.Count)
                    {
                        busType2 = DS.Tables[0].Rows[count]["业务类型"].ToString();
                        if (busType2 == "关门盘点")
                        {
                            this.DS.Tables[0].Rows.RemoveAt(count);
                            continue;
                        }
                        count++;
                    }
                }
                //显示记录
                dataGridViewList.AutoGenerateColumns = false;
                // DataMember must name the table, because DataSource is the whole DataSet.
                this.dataGridViewList.DataSource = this.DS;
                this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                // The colouring reads grid rows, so it can only run after the binding above has
                // created them.
                this.SetAccounttedColor();  //将已经记账盘点的记录以指定的颜色突显出来
            }
            else
            {
                // Appends a fixed error code to whatever text Load supplied before the message is
                // shown.
                ErrorMessage += "错误代码：0503121745。装载盘点表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载盘点表列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Passing false disables every action control. Passing true re-enables modify, lock and
        /// delete only when currentStaffModifyPermission is set, so a load cycle cannot give those
        /// actions to a user without permission. Context menu items are not changed here.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonNew.Enabled = State;
            if (!State)
            {
                buttonModify.Enabled = State;
                buttonLock.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {//编辑盘点单按钮只有在登录员工拥有记录修改权限时才可用
                    buttonModify.Enabled = State;
                    buttonLock.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            buttonShowReport.Enabled = State;
            buttonRefreshCheckStorageList.Enabled = State;
            buttonHelp.Enabled = State;
            buttonClose.Enabled = State;
            dateTimePickerFrom.Enabled = State;
            dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// Opens FormInputCheckStorage modally with this form and an empty ID; buttonModify_Click
        /// opens the same form with the selected row's ID instead.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            int mode = 0;
            if (this.Tag.ToString() == "关门模式")
            {
                mode = 1;
            }
            FormInputCheckStorage form = new FormInputCheckStorage(this, "");
            form.ShowDialog(this);
            dataGridViewList.Focus();
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            string warehouseName = "";
            if (dataGridViewList.CurrentRow != null)
            {
                // Reads the first column of the current row. The as cast yields null when the cell
                // does not hold a string.
                string CheckStorageID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                CheckStorageID = CheckStorageID.Trim();
                int RowNumber = -1;
                // CheckStorageAccountted compares the trimmed ID with DS case-sensitively. If the
                // ID is not in DS, the result is false and the sheet is treated as unlocked.
                if (!CheckStorageAccountted(CheckStorageID))
                {//未记账的单据才可以被修改
                    string warehouse = "";
                    // Takes the warehouse name from the shared unfiltered list, not from DS,
                    // because the grid does not bind the 仓库 value back.
                    GetRowNumber(CheckStorageID, ref RowNumber, ref warehouse);
                    bool fit = true;
                    // WarehouseExist may offer to restore a deleted warehouse, and the edit form
                    // opens only when it returns true. The ref string it fills holds its error
                    // text.
                    if (!WarehouseExist(warehouse, ref warehouseName))
                    {
                        fit = false;
                    }
                    if (fit)
                    {
                        int mode = 0;
                        if (this.Tag.ToString() == "关门模式")
                        {
                            mode = 1;
                        }
                        FormInputCheckStorage form = new FormInputCheckStorage(this, CheckStorageID);
                        form.ShowDialog(this);
                        dataGridViewList.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "该盘点表已经被锁定，您不能再修改这张盘点表了。您可以使用“查看盘点结果”功能查看该盘点表的盘点结果。", "盘点表被锁定", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的盘点表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        /// <summary>
        /// Compares the first column of each row with the ID, ignoring case. The first match
        /// becomes the current cell; if nothing matches, the selection is left as it was.
        /// </summary>
        public void SelectRow(string CheckStorageID)
        {
            for (int row = 0; row < this.dataGridViewList.RowCount; row++)
            {
                if (CheckStorageID.ToUpper() == this.dataGridViewList[0, row].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, row];
                    break;
                }
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string CheckStorageID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                CheckStorageID = CheckStorageID.Trim();
                string ErrorMessage;
                int RowNumber; string warehouse;
                int rowCount;
                // Deleting happens only after an explicit Yes; No simply returns focus to the
                // grid.
                if (MessageBox.Show(this, "删除盘点表会将此盘点表中的所有商品盘点信息删除，同时会从所有账中撤销该盘点表的账目。" + "\n\n" + "是否删除盘点表编号为 “" + CheckStorageID + "” 的盘点表？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ErrorMessage = "";
                    RowNumber = -1;
                    warehouse = "";
                    GetRowNumber(CheckStorageID, ref RowNumber, ref warehouse);
                    // On success, DeleteCheckStorage has already removed the row from DS and moved
                    // the current cell through DeleteDS.
                    if (DeleteCheckStorage(CheckStorageID, ref ErrorMessage))
                    {
                        dataGridViewList.Focus();
                        // Re-selects whatever row is current after the removal, so the highlight
                        // matches the current cell.
                        rowCount = dataGridViewList.CurrentCellAddress.Y;
                        if (rowCount >= 0)
                        {
                            dataGridViewList.Rows[rowCount].Selected = true;
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "删除盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        dataGridViewList.Focus();
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的盘点表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes through FormMain.CheckStorage.Delete and removes the row from DS only when that
        /// succeeds. On failure it returns false with ErrorMessage filled and leaves DS unchanged.
        /// </summary>
        public bool DeleteCheckStorage(string CheckStorageID, ref string ErrorMessage)
        {
            bool isSuccess = false;
            if (FormMain.CheckStorage.Delete(CheckStorageID, ref ErrorMessage))
            {
                DeleteDS(CheckStorageID);
                isSuccess = true;
            }
            return isSuccess;
        }

        /// <summary>
        /// Copies one record from the shared list into DS, without applying the mode filter. It
        /// inserts before the first DS row whose ID compares greater; for example, with DS IDs [A1,
        /// A3], adding A2 finds A3 at index 1 and inserts there. With no greater ID the row is
        /// appended, and if the ID is not found nothing is added.
        /// </summary>
        public void AddDS(string CheckStorageID)
        {
            //根据盘点表编号在 FormMain.CheckStorage.CheckStorageListDS 数据集中查找该盘点表
            //将找到的这条记录插入本窗口的DS对象中
            DataRow[] findRows; string queryCondition;
            // Single quotes are doubled so the ID cannot end the literal in the DataTable.Select
            // filter expression.
            queryCondition = "盘点表编号='" + CheckStorageID.Replace("'", "''") + "'";
            findRows = FormMain.CheckStorage.CheckStorageListDS.Tables[0].Select(queryCondition);
            if (findRows.Length > 0)
            {
                DataRow row = DS.Tables[0].NewRow();
                row["用户编号"] = findRows[0]["用户编号"];
                row["盘点表编号"] = findRows[0]["盘点表编号"];
                row["盘点日期"] = findRows[0]["盘点日期"];
                row["业务类型"] = findRows[0]["业务类型"];
                row["仓库"] = findRows[0]["仓库"];
                row["经手人"] = findRows[0]["经手人"];
                int positionIndex = -1;
                for (int count = 0; count < DS.Tables[0].Rows.Count; count++)
                {
                    string tempCheckStorageID;
                    tempCheckStorageID = DS.Tables[0].Rows[count]["盘点表编号"].ToString();
                    if (tempCheckStorageID.CompareTo(CheckStorageID) > 0)
                    {
                        positionIndex = count;
                        break;
                    }
                }
                if (positionIndex >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(row, positionIndex);
                }
                else
                {
                    DS.Tables[0].Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Finds the first DS row whose trimmed ID matches OldCheckStorageID, ignoring case, and
        /// overwrites the listed columns; with no match nothing changes. Each column named below
        /// must exist in DS.Tables[0], or the DataRow indexer throws.
        /// </summary>
        public void UpdateDS(string OldCheckStorageID,
            string CheckStorageID,
            DateTime CheckStorageDate,
            string Type,
            string Vendor,
            decimal Money,
            string State,
            decimal PaiedMoney,
            string Account,
            string Staff)
        {
            for (int rowCount = 0; rowCount < this.DS.Tables[0].Rows.Count; rowCount++)
            {
                if (this.DS.Tables[0].Rows[rowCount]["盘点表编号"].ToString().Trim().ToUpper() == OldCheckStorageID.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows[rowCount]["盘点表编号"] = CheckStorageID;
                    this.DS.Tables[0].Rows[rowCount]["盘点日期"] = CheckStorageDate;
                    this.DS.Tables[0].Rows[rowCount]["业务类型"] = Type;
                    this.DS.Tables[0].Rows[rowCount]["供货商"] = Vendor;
                    this.DS.Tables[0].Rows[rowCount]["总金额"] = Money;
                    this.DS.Tables[0].Rows[rowCount]["结算状态"] = State;
                    this.DS.Tables[0].Rows[rowCount]["付款金额"] = PaiedMoney;
                    this.DS.Tables[0].Rows[rowCount]["货款支出账户"] = Account;
                    this.DS.Tables[0].Rows[rowCount]["经手人"] = Staff;
                    break;
                }
            }
        }

        /// <summary>
        /// Saves the current row index before the removal and then selects the same index again, or
        /// the last row if that index is now past the end. For example, with 5 rows and the current
        /// row at 4, the delete leaves 4 rows; 4 is not less than 4, so SelectLastRow picks index
        /// 3.
        /// </summary>
        public void DeleteDS(string CheckStorageID)
        {
            int saveCurrentRow = dataGridViewList.CurrentCellAddress.Y;
            int count;
            for (count = 0; count < this.DS.Tables[0].Rows.Count; count++)
            {
                if (this.DS.Tables[0].Rows[count]["盘点表编号"].ToString().Trim().ToUpper() == CheckStorageID.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows.RemoveAt(count);
                    break;
                }
            }
            if (saveCurrentRow < dataGridViewList.RowCount)
            {
                SelectRow(saveCurrentRow);
            }
            else
            {
                SelectLastRow();
            }
        }

        /// <summary>
        /// RowIndex is -1 for a header double click, so only data rows act. They open the editor
        /// only when buttonModify is enabled, which follows the permission.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Because KeyPreview is on, Return anywhere on the form is turned into Tab, which moves
        /// focus to the next control.
        /// </summary>
        private void FormCheckStorage_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Clears CheckStorage.Loaded before reloading, so the date range now in the pickers is
        /// applied.
        /// </summary>
        private void buttonRefreshCheckStorageList_Click(object sender, EventArgs e)
        {
            this.EnableButtons(false);
            ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
            wait.Show();
            FormMain.CheckStorage.Loaded = false;
            this.RefreshCheckStorageList();//装载盘点列表
            wait.Hide();
            this.EnableButtons(true);
        }

        /// <summary>
        /// The new, modify and delete menu items call the button handlers directly and rely on
        /// their own Enabled state, set in Load, for permission.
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
        /// Insert starts a new sheet; Delete runs only when the delete button is enabled; Return is
        /// marked handled and opens the editor when modify is enabled.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Items are addressed by index, in the designer's AddRange order: 0 new, 1 modify, 2
        /// report, 3 lock, 4 delete. A right click on a data row shows items 1 to 4 and makes that
        /// row current, so the menu acts on it; a right click elsewhere leaves only item 0.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = dataGridViewList.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    contextMenuStrip.Items[3].Visible = true;
                    contextMenuStrip.Items[4].Visible = true;
                    if (!dataGridViewList.Rows[info.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, info.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;
                    contextMenuStrip.Items[3].Visible = false;
                    contextMenuStrip.Items[4].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click on a column header saves the current record's ID before the grid
                // sorts, so dataGridViewList_Sorted can find it again.
                DataGridView.HitTestInfo info = dataGridViewList.HitTest(e.X, e.Y);
                if (info.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentRow != null)
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// Selects the first row whose first column equals CurrentKeyValue exactly; if nothing
        /// matches, the current cell is left unchanged.
        /// </summary>
        private void SetListFoucs()
        {
            for (int count = 0; count < dataGridViewList.RowCount; count++)
            {
                if (dataGridViewList[0, count].Value.ToString() == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, count];
                    break;
                }
            }
        }

        /// <summary>
        /// Runs the colouring and the re-selection again after every sort, since both depend on
        /// grid row positions that the sort changes.
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            this.SetAccounttedColor();
            this.SetListFoucs();
        }

        /// <summary>
        /// The guard keeps ResizeDataGridView from starting again through width changes that it may
        /// raise itself.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void FormCheckStorage_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Searches the shared unfiltered CheckStorageListDS, not DS, ignoring case. RowNumber is
        /// therefore an index into that table, and buttonShowReport_Click uses it to index
        /// CheckStorageDetail. If the ID is not found, RowNumber stays -1, Warehouse is unchanged
        /// and a message is shown.
        /// </summary>
        private void GetRowNumber(string CheckStorageID, ref int RowNumber, ref string Warehouse)
        {
            bool found = false;
            RowNumber = -1;
            for (int count = 0; count < FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows.Count; count++)
            {
                if (CheckStorageID.ToUpper() == FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[count]["盘点表编号"].ToString().ToUpper())
                {
                    RowNumber = count;
                    Warehouse = FormMain.CheckStorage.CheckStorageListDS.Tables[0].Rows[count]["仓库"].ToString();
                    found = true;
                    break;
                }
            }
            if (!found)
            {
                MessageBox.Show(this, "准备盘点表基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns false only when the name's type is neither "仓库" nor "店铺" and the user declines
        /// the restore or the restore fails. If Warehouse.Load fails, or the type lookup reports an
        /// error, the result stays true.
        /// </summary>
        private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
        {
            bool result = true;
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                //返回该名称是仓库还是商店
                string warehouseType = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                // An empty ErrorMessage after the lookup is the success signal, so callers must
                // pass it in empty.
                if (ErrorMessage == "")
                {
                    if (!(warehouseType == "仓库" || warehouseType == "店铺"))
                    {
                        if (MessageBox.Show(this, "该盘点表涉及的“" + WarehouseName + "”已经被删除，如果您仍然坚持修改或删除这张盘点表，则系统会自动恢复“" + WarehouseName + "”的基本信息。" + "\n" + "您现在是否仍想修改或删除这张盘点表，并同时恢复“" + WarehouseName + "”的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        {
                            if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                            {
                                // After a restore, clearing Loaded means later warehouse reads no
                                // longer rely on the list loaded above.
                                FormMain.Warehouse.Loaded = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                result = false;
                            }
                        }
                        else
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            return result;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Keeps the current column and moves to the given row index.
        /// </summary>
        private void SelectRow(int Row)
        {
            dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, Row];
        }

        /// <summary>
        /// Does nothing when the grid is empty, because RowCount - 1 would be -1.
        /// </summary>
        private void SelectLastRow()
        {
            if (dataGridViewList.RowCount > 0)
            {
                dataGridViewList.CurrentCell = dataGridViewList[dataGridViewList.CurrentCellAddress.X, dataGridViewList.RowCount - 1];
            }
        }

        /// <summary>
        /// Looks for an exact, case-sensitive ID match in DS, and the first match decides. It
        /// returns true only when that row's 记账状态 is "是", so a missing ID gives false.
        /// </summary>
        public bool CheckStorageAccountted(string CheckStorageID)
        {
            bool result = false;
            for (int count = 0; count < this.DS.Tables[0].Rows.Count; count++)
            {
                string TempCheckStorage;
                TempCheckStorage = this.DS.Tables[0].Rows[count]["盘点表编号"].ToString();
                string CheckStorageState;
                CheckStorageState = this.DS.Tables[0].Rows[count]["记账状态"].ToString();
                if (TempCheckStorage == CheckStorageID)
                {
                    if (CheckStorageState == "是")
                    {
                        result = true;
                    }
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// For each DS row whose 记账状态 is "是", colours the matching grid row. This only sets the
        /// colour and never resets it, so it is re-run after binding, sorting and locking.
        /// </summary>
        private void SetAccounttedColor()
        {
            for (int count = 0; count < this.DS.Tables[0].Rows.Count; count++)
            {
                string isAccountted;
                isAccountted = this.DS.Tables[0].Rows[count]["记账状态"].ToString();
                if (isAccountted == "是")
                {
                    string TempCheckStorageID;
                    TempCheckStorageID = this.DS.Tables[0].Rows[count]["盘点表编号"].ToString();
                    this.SetAccounttedColor(TempCheckStorageID);
                }
            }
        }

        /// <summary>
        /// Matches by the column named "盘点表编号", trimmed and ignoring case, and colours every cell
        /// of the first matching row. Called from the loop above, the cost grows with the square of
        /// the row count.
        /// </summary>
        public void SetAccounttedColor(string CheckStorageID)
        {
            for (int count = 0; count < this.dataGridViewList.RowCount; count++)
            {
                string TempCheckStorageID = this.dataGridViewList["盘点表编号", count].Value as string;
                if (CheckStorageID.Trim().ToUpper() == TempCheckStorageID.Trim().ToUpper())
                {
                    for (int columnCount = 0; columnCount < this.dataGridViewList.ColumnCount; columnCount++)
                    {
                        this.dataGridViewList[columnCount, count].Style.ForeColor = accountedColor;
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Raises Layoutting for the whole resize, so the width changes it causes do not trigger
        /// the ColumnWidthChanged handler.
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// Changes only DS. The backend must be updated first, as buttonLock_Click does, and the
        /// caller must recolour afterwards.
        /// </summary>
        public void UpdateCheckStorageAccountState(string CurrentCheckStorageID, string state)
        {
            for (int count = 0; count < this.DS.Tables[0].Rows.Count; count++)
            {
                string TempCheckStorageID = this.DS.Tables[0].Rows[count]["盘点表编号"].ToString();
                if (CurrentCheckStorageID.Trim().ToUpper() == TempCheckStorageID.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows[count]["记账状态"] = state;
                    break;
                }
            }
        }

        /// <summary>
        /// Places the shortcut tip 20 pixels right of and below the last position recorded by
        /// MouseMove. The text matches the &amp; mnemonic in the button's designer Text.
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
        /// e.X is relative to the button, so adding Left gives form x. e.Y is used unchanged
        /// because the top-row buttons sit near the top of the form, at y 12.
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

        private void buttonRefreshCheckStorageList_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void buttonRefreshCheckStorageList_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonRefreshCheckStorageList_MouseMove(object sender, MouseEventArgs e)
        {
            // The refresh button sits at y 40, lower than the top row, so 32 is added. For
            // example, e.Y 5 gives MouseY 37, and the tip's Top becomes 57.
            MouseX = e.X + buttonRefreshCheckStorageList.Left;
            MouseY = e.Y + 32;
        }

        private void buttonShowReport_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+W";
            labelKeyTip.Show();
        }

        private void buttonShowReport_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonShowReport_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonShowReport.Left;
            MouseY = e.Y;
        }

        private void buttonLock_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+L";
            labelKeyTip.Show();
        }

        private void buttonLock_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonLock_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonLock.Left;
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
            // Subtracts 64, labelKeyTip's width, so the tip stays left of the right-anchored Close
            // button. For example, Left 680 and e.X 10 give MouseX 626, a tip Left of 646 and a
            // right edge at 710.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Whether the sheet is already locked is decided by the first cell's ForeColor matching
        /// accountedColor, not by DS, so it depends on the colouring having run.
        /// </summary>
        private void buttonLock_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                int RowNumber = dataGridViewList.CurrentCellAddress.Y;
                if (dataGridViewList[0, RowNumber].Style.ForeColor != accountedColor)
                {
                    string CheckStorageID = dataGridViewList[0, RowNumber].Value as string;
                    CheckStorageID = CheckStorageID.Trim();
                    if (MessageBox.Show(this, "锁定盘点结果会将此盘点表锁定，锁定以后不能再对这张盘点表进行修改（但是可以删除）。" + "\n\n" + "是否锁定盘点表编号为 “" + CheckStorageID + "” 的盘点表？", "请确认锁定", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        string ErrorMessage = "";
                        int row = -1;
                        string warehouse = "";
                        GetRowNumber(CheckStorageID, ref row, ref warehouse);
                        // The backend is updated first; DS and the row colour change only when
                        // that succeeds, so a failure leaves the row shown as unlocked.
                        if (FormMain.CheckStorage.UpdateCheckStorageAccountState(CheckStorageID, "是", ref ErrorMessage))
                        {
                            UpdateCheckStorageAccountState(CheckStorageID, "是");
                            this.SetAccounttedColor();
                            dataGridViewList.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "锁定盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            dataGridViewList.Focus();
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, "您选择的盘点表已经锁定。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要锁定的盘点表。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            dataGridViewList.Focus();
        }

        private void buttonShowReport_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentCell != null)
            {
                // Reads the ID, the staff and the date from the current row by column name. The
                // date is parsed again from the cell's text with the current culture, and
                // ToLongDateString formats it for the report.
                string checkStorageID = dataGridViewList["盘点表编号", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                string staffName = dataGridViewList["经手人", dataGridViewList.CurrentCellAddress.Y].Value.ToString();
                DateTime checkStorageDate = DateTime.Parse(dataGridViewList["盘点日期", dataGridViewList.CurrentCellAddress.Y].Value.ToString());
                string wareHouseName = "";
                int rowNumber = 0;
                GetRowNumber(checkStorageID, ref rowNumber, ref wareHouseName);
                ClassLibraryOperation.MerchandiseStorage.ClassCheckStorageDetail checkDetail;
                // The index from GetRowNumber selects the detail object, so CheckStorageDetail
                // must run parallel to the rows of CheckStorageListDS.
                checkDetail = (ClassLibraryOperation.MerchandiseStorage.ClassCheckStorageDetail)FormMain.CheckStorage.CheckStorageDetail[rowNumber];
                string ErrorMessage = "";
                ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
                wait.Show();
                // The wait message is hidden on both branches before any dialog opens, so it never
                // stays over the report or the error.
                if (checkDetail.Load(ref ErrorMessage))
                {
                    DataSet ds = checkDetail.CheckStorageDetailListDS.Copy();
                    wait.Hide();
                    this.ShowReport(checkStorageID, wareHouseName, checkStorageDate.ToLongDateString(), staffName, ds);
                }
                else
                {
                    wait.Hide();
                    MessageBox.Show(this, ErrorMessage, "装载盘点表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要查看盘点结果的盘点表。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds nine report parameters, with the company data from SystemParameter and the
        /// operator from a ClassUserInfo built from UserInfoString, then shows FormStockTakingPrint
        /// modally. It runs only when GetCheckListDS leaves the error text empty.
        /// </summary>
        public void ShowReport(string checkStorageID, string warehouseName, string checkStorageDate, string staffName, DataSet checkStorageDetailDS)
        {
            string ErrorMessage = "";
            DataSet dataDS = GetCheckListDS(checkStorageDetailDS, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                // The array size must equal the number of parameters filled below, or an unfilled
                // null entry would be passed on.
                Microsoft.Reporting.WinForms.ReportParameter[] reportPara = new Microsoft.Reporting.WinForms.ReportParameter[9];
                reportPara[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassLibraryUserInfo.ClassUserInfo ui;
                ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportPara[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", ui.StaffName);
                reportPara[2] = new Microsoft.Reporting.WinForms.ReportParameter("盘点类型", "查看");
                reportPara[3] = new Microsoft.Reporting.WinForms.ReportParameter("单号", checkStorageID);
                reportPara[4] = new Microsoft.Reporting.WinForms.ReportParameter("仓库", warehouseName);
                reportPara[5] = new Microsoft.Reporting.WinForms.ReportParameter("盘点日期", checkStorageDate);
                reportPara[6] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", staffName);
                reportPara[7] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                reportPara[8] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                FormStockTakingPrint form = new FormStockTakingPrint(reportPara, dataDS, "", false);
                form.ShowDialog();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "生成报表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds a seven-column table with one row per detail row, adding the category code,
        /// category full name and display name looked up from the merchandise data. It then returns
        /// a copy sorted by 分类全称. If either load fails, or checkedDS has no tables, it returns a
        /// DataSet with no tables.
        /// </summary>
        private DataSet GetCheckListDS(DataSet checkedDS, ref string errorMessage)
        {
            DataSet dataDS = new DataSet();
            DataSet resultDS = new DataSet();
            // && skips the category load when the merchandise load fails, and both write into the
            // same errorMessage.
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref errorMessage) &&
                FormMain.MerchandiseInfo.CategoryListLoad(ref errorMessage))
            {
                dataDS.Tables.Add();
                DataColumn column1 = new DataColumn("类别编号", Type.GetType("System.String"));
                DataColumn column2 = new DataColumn("分类全称", Type.GetType("System.String"));
                DataColumn column3 = new DataColumn("商品内码", Type.GetType("System.String"));
                DataColumn column4 = new DataColumn("商品名称", Type.GetType("System.String"));
                DataColumn column5 = new DataColumn("账面数量", Type.GetType("System.Decimal"));
                DataColumn column6 = new DataColumn("盘点数量", Type.GetType("System.Decimal"));
                DataColumn column7 = new DataColumn("盈亏数量", Type.GetType("System.Decimal"));
                dataDS.Tables[0].Columns.Add(column1);
                dataDS.Tables[0].Columns.Add(column2);
                dataDS.Tables[0].Columns.Add(column3);
                dataDS.Tables[0].Columns.Add(column4);
                dataDS.Tables[0].Columns.Add(column5);
                dataDS.Tables[0].Columns.Add(column6);
                dataDS.Tables[0].Columns.Add(column7);
                if (checkedDS.Tables.Count > 0)
                {
                    int count;
                    string merchandiseID;
                    string categoryCode;
                    DataRow row;
                    for (count = 0; count < checkedDS.Tables[0].Rows.Count; count++)
                    {
                        merchandiseID = checkedDS.Tables[0].Rows[count]["商品内码"].ToString();
                        categoryCode = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(merchandiseID);
                        row = dataDS.Tables[0].NewRow();
                        row["类别编号"] = categoryCode;
                        row["分类全称"] = FormMain.MerchandiseInfo.GetCategoryFullName(categoryCode);
                        row["商品内码"] = merchandiseID;
                        row["商品名称"] = FormMain.MerchandiseInfo.GetMerchandiseShowName(merchandiseID);
                        row["账面数量"] = checkedDS.Tables[0].Rows[count]["账面数量"];
                        row["盘点数量"] = checkedDS.Tables[0].Rows[count]["盘点数量"];
                        row["盈亏数量"] = checkedDS.Tables[0].Rows[count]["盈亏数量"];
                        dataDS.Tables[0].Rows.Add(row);
                    }
                    // The "1=1" filter selects every row, and the sort string orders them by 分类全称.
                    // Select returns a sorted array but does not reorder the table itself, hence
                    // the copy below.
                    DataRow[] rowList = dataDS.Tables[0].Select("1=1", "分类全称 ASC");
                    // Clone copies only the schema, so resultDS starts empty with the same seven
                    // columns, and the rows go in by column index in sorted order.
                    resultDS = dataDS.Clone();
                    for (int i = 0; i < rowList.Length; i++)
                    {
                        DataRow newRow;
                        newRow = resultDS.Tables[0].NewRow();
                        for (int j = 0; j < dataDS.Tables[0].Columns.Count; j++)
                        {
                            newRow[j] = rowList[i][j];
                        }
                        resultDS.Tables[0].Rows.Add(newRow);
                    }
                }
            }
            return resultDS;
        }

        /// <summary>
        /// Shows or hides the tip panel and switches labelSmall between its "打开" and "关闭" wording
        /// for the current mode.
        /// </summary>
        private void buttonOpenLarge_Click(object sender, EventArgs e)
        {
            splitContainer1.Panel1Collapsed = !splitContainer1.Panel1Collapsed;
            if (checkMode == 0)
            {
                if (splitContainer1.Panel1Collapsed)
                {
                    labelSmall.Text = "本商品盘点功能设计的新颖而智能，可以边营业边进行盘点。打开重要提示信息请点击";
                }
                else
                {
                    labelSmall.Text = "本商品盘点功能设计的新颖而智能，可以边营业边进行盘点。关闭重要提示信息请点击";
                }
            }
            else
            {
                if (splitContainer1.Panel1Collapsed)
                {
                    labelSmall.Text = "本商品盘点功能设计的简洁而方便，是典型的传统盘点方式。打开重要提示信息请点击";
                }
                else
                {
                    labelSmall.Text = "本商品盘点功能设计的简洁而方便，是典型的传统盘点方式。关闭重要提示信息请点击";
                }
            }
        }

        /// <summary>
        /// The report and lock menu items act only when their buttons are enabled, so they follow
        /// the same permission and busy state.
        /// </summary>
        private void 查看盘点结果ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (buttonShowReport.Enabled)
            {
                buttonShowReport_Click(sender, e);
            }
        }

        private void 锁定盘点结果ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (buttonLock.Enabled)
            {
                buttonLock_Click(sender, e);
            }
        }
    }
}
