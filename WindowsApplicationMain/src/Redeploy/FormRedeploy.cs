/*
 * Shows orders that move goods from one warehouse to another for a chosen date range in a
 * read-only grid, and routes add, modify and delete through the FormInputRedeploy dialog and the
 * shared FormMain.Redeploy object. RefreshRedeployList has FormMain.Redeploy load the range and
 * binds a copy of its RedeployListDS as DS. The public AddDS, UpdateDS, DeleteDS and SelectRow let
 * callers patch that copy and the grid selection without reloading. A side find panel loads
 * detail-level rows for its own date range into DSAll, cached by range, and FillDSByFilter turns
 * the panel's fields into a DataTable.Select filter that rebuilds DS with one row per order ID.
 * Before a modify or delete, WarehouseExist checks both warehouses of the row and can restore a
 * deleted one if the user agrees.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ClassLibraryCommon;
using ClassLibraryOperation.Redeploy;
using System.Globalization;

namespace WindowsApplicationMain.Redeploy
{
    /// <summary>
    /// The form keeps two data sets. DS is what the grid is bound to, and DSAll is the cached
    /// search source for the find panel. Most handlers read the current order ID from grid column
    /// 0, so that column must stay first.
    /// </summary>
    public class FormRedeploy : Form
    {
        /// <summary>
        /// Set the first time the find panel opens, so the staff and warehouse combo boxes are
        /// filled only once for each instance of the form.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;
        /// <summary>
        /// Holds the grid's Left from before the find panel pushed it right; closing the panel
        /// moves the grid back to this value.
        /// </summary>
        private int DX = 0;
        /// <summary>
        /// Together with DataDateFrom and DataDateTo, this marks DSAll as holding the data for
        /// exactly that range, so LoadData can skip a reload when the range has not changed.
        /// </summary>
        private bool Loaded = false;
        /// <summary>
        /// Lets FormRedeploy_Activated maximize the form and load the list on the first activation
        /// only; later activations do nothing.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Filled by FormMain.Redeploy.LoadAllData. Its filter can test columns such as 商品内码, 调拨单价
        /// and 调拨数量 next to order columns, and one order ID may match on several rows, which is why
        /// FillDSByFilter drops repeats.
        /// </summary>
        private System.Data.DataSet DSAll = new System.Data.DataSet();
        /// <summary>
        /// The grid's data source. RefreshRedeployList replaces it with a fresh copy, and
        /// FillDSByFilter clears it and fills it again. The grid columns bind to its first table by
        /// column name.
        /// </summary>
        private System.Data.DataSet DS = new System.Data.DataSet();
        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
        /// <summary>
        /// The column-0 value of the current row, captured on a left click on a column header, so
        /// that after sorting SetListFoucs can put the current cell back on the same order.
        /// </summary>
        private string CurrentKeyValue = "";
        private int WindowWidth = 0;
        private int WindowHeight = 0;
        /// <summary>
        /// Form-relative pointer position, worked out by each button's MouseMove handler and read
        /// by the matching MouseHover handler to place labelKeyTip next to the pointer.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;
        /// <summary>
        /// True while ClassInterface.ResizeDataGridView is running, so
        /// dataGridViewList_ColumnWidthChanged does not start another resize from the width changes
        /// that call makes.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// The merchandise ID that FillDSByFilter puts in the filter whenever the merchandise box
        /// is not empty. Only buttonSelectMerchandise_Click and the Enter path of
        /// textBoxMerchandiseName_KeyPress set it; the text of the box itself is never used in the
        /// filter.
        /// </summary>
        private string operatingMerchandiseID = "";
        /// <summary>
        /// The category code of the last merchandise picked in the tree, passed back to the tree
        /// dialog so it opens on that category next time.
        /// </summary>
        private string DefaultCategory = "";

        /// <summary>
        /// Owns contextMenuStrip, which is created with this container, and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox textBoxAmountTo;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox textBoxMerchandiseName;
        private System.Windows.Forms.TextBox textBoxAmountFrom;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxFromWarehouse;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxPriceTo;
        private System.Windows.Forms.TextBox textBoxPriceFrom;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.ComboBox comboBoxToWarehouse;
        private System.Windows.Forms.TextBox textBoxMoneyTo;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox textBoxMoneyFrom;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Its items are, in order, 新增, 修改 and 删除. dataGridViewList_MouseDown shows or hides them
        /// by index 1 and 2, so reordering the items changes which ones that handler toggles.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除ToolStripMenuItem;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panelFind;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label labelDetailTip;
        private System.Windows.Forms.Button buttonOpenFind;
        private System.Windows.Forms.DateTimePicker dateTimePickerTo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dateTimePickerFrom;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonDelete;
        private System.Windows.Forms.Button buttonModify;
        private System.Windows.Forms.Button buttonNew;
        private System.Windows.Forms.Button buttonRefreshRedeployList;
        private System.Windows.Forms.DataGridView dataGridViewList;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.Button buttonClear;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindTo;
        private System.Windows.Forms.DateTimePicker dateTimePickerFindFrom;
        private System.Windows.Forms.Label label20;
        /// <summary>
        /// Each column binds to the DS column of the same name through DataPropertyName.
        /// buttonModify_Click and buttonDelete_Click look up the 调出仓库 and 调入仓库 cells by these
        /// column names.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 调拨单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调拨日期;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调出仓库;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调入仓库;
        private System.Windows.Forms.DataGridViewTextBoxColumn 调拨总金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 经手人;

        /// <summary>
        /// Sets up the controls and records the starting size of the form.
        /// </summary>
        public FormRedeploy()
        {
            // Windows 窗体设计器支持所必需的
            InitializeComponent();

            // InitializeComponent must run first so that Width and Height reflect the ClientSize
            // set there.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// Runs before the first activation. It prepares input settings and the default date range
        /// and applies the staff permission. The list itself is not loaded here;
        /// FormRedeploy_Activated loads it once the form is shown.
        /// </summary>
        private void FormRedeploy_Load(object sender, EventArgs e)
        {
            //强制商品基本信息重新装载
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;

            //装载有关输入法的设置
            ClassInterface.SetImeToHangul(this.Controls);

            //更新画面
            this.Refresh();
            //设定因为有此菜单而取消了主菜单栏后，还能在整个窗体上拦截快捷键的设置
            this.KeyPreview = true;

            // The next block sets From to day 1 of the current month and To to the last day of
            // that month.
            DateTime DTime;
            int IntYear;
            int IntMonth;

            //设定查询时间范围的开始/结束时间均为当前月份
            IntYear = DateTime.Now.Year;
            IntMonth = DateTime.Now.Month;
            // The text is built as four-digit year, two-digit month and day 01, separated by
            // slashes, and parsed with the current culture.
            DTime = DateTime.Parse(IntYear.ToString("0000") + "/" + IntMonth.ToString("00") + "/" + "01");
            this.dateTimePickerFrom.Value = DTime;
            // To find the month's last day, the code moves to day 1 of the next month and steps
            // back one day. For month 12 the month becomes 13, so it wraps to 1 and the year goes
            // up by one; stepping back from that first of January gives 31 December of the
            // original year.
            IntMonth = IntMonth + 1;
            if (IntMonth > 12)
            {
                IntMonth = 1;
                IntYear = IntYear + 1;
            }
            DTime = DateTime.Parse(IntYear.ToString("0000") + "/" + IntMonth.ToString("00") + "/" + "01");
            CultureInfo myCI = CultureInfo.InvariantCulture;
            Calendar myCal = myCI.Calendar;
            // AddDays on the invariant Gregorian calendar also handles month lengths and leap
            // years. For example, day 1 of March minus one day gives 28 or 29 February.
            DateTime EndDate = myCal.AddDays(DTime, -1);
            dateTimePickerTo.Value = EndDate;

            //设定本次停留期间职员修改基础信息的权限
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Does the one-time start-up work: maximizes the form and loads the order list for the
        /// range set in FormRedeploy_Load.
        /// </summary>
        private void FormRedeploy_Activated(object sender, EventArgs e)
        {
            if (this.FirstActive)
            {
                //第一次激活时，自动全屏显示
                this.FirstActive = false;
                // Maximizing raises Resize, and FormRedeploy_Resize fits the grid columns to the
                // new width.
                WindowState = FormWindowState.Maximized;

                //刷新调拨单列表
                this.Refresh();
                // The buttons stay off while the wait message is up, so no second load or dialog
                // can start during the load. They come back through EnableButtons(true), which
                // again leaves modify and delete off for staff without permission.
                this.EnableButtons(false);
                ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                MyWaitMessage.Show();
                this.RefreshRedeployList();
                MyWaitMessage.Hide();
                this.EnableButtons(true);
            }
        }

        /// <summary>
        /// Reloads the orders for the main date range and rebinds the grid. On failure the previous
        /// DS and its binding are kept and only a message is shown.
        /// </summary>
        private void RefreshRedeployList()
        {
            //获得开始和结束日期
            CultureInfo myCI = CultureInfo.InvariantCulture;
            Calendar myCal = myCI.Calendar;
            DateTime FromDate = this.dateTimePickerFrom.Value.Date;
            // The end is moved to midnight of the day after the To date. With the start cut to its
            // date, the range spans whole days; for example From the 1st and To the 30th is sent
            // as the 1st at 00:00 through the 31st at 00:00.
            DateTime ToDate = myCal.AddDays(dateTimePickerTo.Value.Date, 1);

            //装载期间内的调拨单
            string ErrorInfo = "";
            // Clearing Loaded before the call makes FormMain.Redeploy read the range again instead
            // of treating it as already loaded.
            FormMain.Redeploy.Loaded = false;
            if (FormMain.Redeploy.Load(FromDate, ToDate, ref ErrorInfo))
            {
                //装载调拨单成功时刷新DS数据表
                DS.Clear();
                // DataSet.Copy copies both the structure and the rows. Later AddDS, UpdateDS,
                // DeleteDS and FillDSByFilter therefore change only this form's DS, while
                // RedeployListDS keeps the rows as loaded.
                DS = FormMain.Redeploy.RedeployListDS.Copy();
                // With automatic columns off, only the six columns defined in InitializeComponent
                // are shown, each matched to DS by its DataPropertyName.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                // The text returned by Load comes first, followed by this form's own error code
                // line.
                ErrorInfo = ErrorInfo + "错误代码：0602091700。装载调拨单失败。" + "\n";
                MessageBox.Show(this, ErrorInfo, "装载调拨单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Switches the toolbar buttons and the main date pickers together. Passing false turns
        /// every one of them off. Passing true turns modify and delete on only when the staff
        /// member has modify permission, so it never re-enables what FormRedeploy_Load turned off.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonNew.Enabled = State;
            if (State == false)
            {
                this.buttonModify.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else
            {
                //如果职员没有修改权限时，自动取消“修改”和“删除”功能的可用性
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
            this.buttonOpenFind.Enabled = State;
            this.buttonHelp.Enabled = State;
            this.buttonRefreshRedeployList.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;
        }

        /// <summary>
        /// An empty order ID tells FormInputRedeploy to create a new order. The dialog is given
        /// this form as its owner, and ShowDialog blocks until it closes; focus then returns to the
        /// grid.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            //运行新增调拨单窗体
            FormInputRedeploy MyDialog = new FormInputRedeploy(this, "");
            MyDialog.ShowDialog(this);

            //设定焦点到DataGridView上
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// Opens FormInputRedeploy for the selected order, but only after both of its warehouses
        /// pass WarehouseExist. If either check fails or the user declines to restore, nothing
        /// opens.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string ErrorInfo = "";
                // Column 0 holds 调拨单编号. The value is trimmed before it is passed to the dialog.
                string RedeployID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                RedeployID = RedeployID.Trim();

                bool WarehouseConfirmed = true;
                string FromWarehouse = dataGridViewList["调出仓库", dataGridViewList.CurrentCellAddress.Y].Value as string;
                string ToWarehouse = dataGridViewList["调入仓库", dataGridViewList.CurrentCellAddress.Y].Value as string;
                // The To warehouse is checked only if the From warehouse passed, so the user sees
                // at most one restore prompt that ends in refusal, and a refused first prompt
                // skips the second check entirely.
                if (!WarehouseExist(FromWarehouse, ref ErrorInfo))
                {
                    WarehouseConfirmed = false;
                }
                else
                {
                    if (!WarehouseExist(ToWarehouse, ref ErrorInfo))
                    {
                        WarehouseConfirmed = false;
                    }
                }
                if (WarehouseConfirmed)
                {
                    //运行新增调拨单窗体
                    FormInputRedeploy MyDialog = new FormInputRedeploy(this, RedeployID);
                    MyDialog.ShowDialog(this);

                    //设定焦点到DataGridView上
                    this.dataGridViewList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的调拨单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Public so a caller can move the current cell to a given order after changing the list.
        /// The match on column 0 is case-insensitive, only the first match is used, and if no row
        /// matches the selection stays as it is.
        /// </summary>
        public void SelectRow(string RedeployID)
        {
            //搜索并选定此RedeployID所在的行
            int i;
            for (i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (RedeployID.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation first, then checks both warehouses in the same order as
        /// buttonModify_Click, and only then deletes. A No answer or a failed warehouse check
        /// leaves the order untouched and shows nothing more.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                string ErrorInfo = "";
                string RedeployID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                string FromWarehouse = dataGridViewList["调出仓库", dataGridViewList.CurrentCellAddress.Y].Value as string;
                string ToWarehouse = dataGridViewList["调入仓库", dataGridViewList.CurrentCellAddress.Y].Value as string;
                RedeployID = RedeployID.Trim();

                if (MessageBox.Show(this, "是否删除调拨单编号为 “" + RedeployID + "” 的调拨单？\n删除调拨单时，系统会自动退回和该调拨单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    bool WarehouseConfirmed = true;
                    if (!WarehouseExist(FromWarehouse, ref ErrorInfo))
                    {
                        WarehouseConfirmed = false;
                    }
                    else
                    {
                        if (!WarehouseExist(ToWarehouse, ref ErrorInfo))
                        {
                            WarehouseConfirmed = false;
                        }
                    }
                    if (WarehouseConfirmed)
                    {
                        if (this.DeleteRedeploy(RedeployID, ref ErrorInfo))
                        {
                            //删除成功直接设置焦点到DataGridView上
                            dataGridViewList.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorInfo, "删除调拨单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的调拨单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Deletes in two steps. FormMain.Redeploy.Delete changes the stored data; only if it
        /// succeeds is the row removed from DS. On failure ErrorMessage carries the reason and DS
        /// is unchanged.
        /// </summary>
        public bool DeleteRedeploy(string RedeployID, ref string ErrorMessage)
        {
            bool Suc = false;
            if (FormMain.Redeploy.Delete(RedeployID, ref ErrorMessage))
            {
                //删除调拨单成功后，同步本地“调拨单基本信息”和DS数据表
                DeleteDS(RedeployID);
                Suc = true;
                //设定读者在调拨单列表上看到的焦点
                int CurrentRow = dataGridViewList.CurrentCellAddress.Y;
                if (CurrentRow >= 0)
                {
                    dataGridViewList.Rows[CurrentRow].Selected = true;
                }
            }
            return Suc;
        }

        /// <summary>
        /// Reloads for the dates in the main pickers. The find panel disables this button while it
        /// is open, so the reload always uses the main range.
        /// </summary>
        private void buttonRefreshRedeployList_Click(object sender, EventArgs e)
        {
            this.EnableButtons(false);
            ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            MyWaitMessage.Show();
            this.RefreshRedeployList();
            MyWaitMessage.Hide();
            this.EnableButtons(true);
        }

        /// <summary>
        /// The Layoutting flag keeps dataGridViewList_ColumnWidthChanged from starting a second
        /// resize while the column widths are being set.
        /// </summary>
        private void FormRedeploy_Resize(object sender, EventArgs e)
        {
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;

            //重新设定窗口大小变化之前的大小
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// The three context menu items forward to the toolbar handlers, so they follow the same
        /// selection, warehouse and confirmation rules.
        /// </summary>
        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonModify_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonDelete_Click(sender, e);
        }

        /// <summary>
        /// Public so a caller can add one new order to the grid without a reload. The order must
        /// already be in FormMain.Redeploy.RedeployListDS; the method copies the first matching row
        /// from there into DS, and adds nothing if no row matches.
        /// </summary>
        public void AddDS(string RedeployID)
        {
            //获得FormMain.Redeploy.RedeployListDS中的“调拨单基本信息”数据表
            string Filter = "调拨单编号='" + RedeployID.Replace("'", "''") + "'";
            System.Data.DataRow[] FoundedRows = FormMain.Redeploy.RedeployListDS.Tables[0].Select(Filter);
            if (FoundedRows.Length > 0)
            {
                //添加FormMain.Redeploy.RedeployListDS中的新记录到本地DS中
                System.Data.DataRow row = FoundedRows[0];
                DS.Tables[0].ImportRow(row);
            }
        }

        /// <summary>
        /// Rewrites the first DS row whose 调拨单编号 matches OldRedeployID, ignoring case and
        /// surrounding spaces. Matching on the old ID lets a caller change the ID itself. If no row
        /// matches, DS is left unchanged.
        /// </summary>
        public void UpdateDS(string OldRedeployID, string RedeployID, DateTime RedeployIDDate, string FromWarehouse, string ToWarehouse, decimal Money, string Staff)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)  //遍历所有行
            {
                if (DS.Tables[0].Rows[i]["调拨单编号"].ToString().Trim().ToUpper() == OldRedeployID.Trim().ToUpper())
                {
                    //重新给该行赋值）
                    DS.Tables[0].Rows[i]["调拨单编号"] = RedeployID;
                    DS.Tables[0].Rows[i]["调拨日期"] = RedeployIDDate;
                    DS.Tables[0].Rows[i]["调出仓库"] = FromWarehouse;
                    DS.Tables[0].Rows[i]["调入仓库"] = ToWarehouse;
                    DS.Tables[0].Rows[i]["调拨总金额"] = Money;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    break;  //结束遍历
                }
            }
        }

        /// <summary>
        /// Removes the first DS row whose 调拨单编号 matches, ignoring case and spaces. Rows.RemoveAt
        /// takes the row out of the table completely rather than marking it deleted, and the break
        /// stops the loop before the shifted indexes matter.
        /// </summary>
        public void DeleteDS(string RedeployID)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)  //遍历所有行
            {
                if (DS.Tables[0].Rows[i]["调拨单编号"].ToString().Trim().ToUpper() == RedeployID.Trim().ToUpper())
                {
                    //删除本地DS中的该记录
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;  //结束遍历
                }
            }
        }

        /// <summary>
        /// A row index of -1 means the header was clicked, which is ignored. Checking Enabled keeps
        /// the permission rule and the disabled state during loading in force for double-clicks.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && this.buttonModify.Enabled) this.buttonModify_Click(sender, e);
        }

        /// <summary>
        /// Insert opens a new order. Delete and Return act only while the matching button is
        /// enabled.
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
                // Marking Return as handled keeps the grid from moving the current cell down a row
                // before the dialog opens.
                e.Handled = true;
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Sorting moves the current cell away from the order the user had, so it is moved back
        /// using the key saved in dataGridViewList_MouseDown.
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Compares column 0 with CurrentKeyValue exactly, including case. If no row matches, the
        /// current cell stays wherever the sort left it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// A right click on a row makes that row current and shows 修改 and 删除. A right click on
        /// empty space or a header hides those two items, leaving only 新增 in the menu. A left click
        /// on a column header saves the current order ID before the grid sorts.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    this.contextMenuStrip.Items[1].Visible = true;    //修改
                    this.contextMenuStrip.Items[2].Visible = true;    //删除
                    // A row that is already selected is left alone, so the current cell does not
                    // jump to column 0 of that row.
                    if (!dataGridViewList.Rows[hit.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, hit.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible = false;    //修改
                    this.contextMenuStrip.Items[2].Visible = false;    //删除
                    return;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = dataGridViewList.HitTest(e.X, e.Y);
                if (hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentRow != null)
                    {
                        //排序之前记下排序关键字的当前值
                        this.CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the detail label near the pointer. e.X is relative to the grid, so the find
        /// panel's width is added when the panel has pushed the grid right. Within 20 pixels of the
        /// grid's bottom the label goes above the pointer. For example, with a grid 435 high at Top
        /// 64, e.Y = 420 is past 415, so Top = 420 + 64 - 40 = 444.
        /// </summary>
        private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
        {
            int PanelFindWidth = 0;     //窗体查找面板的宽度
            if (this.panelFind.Visible)
            {
                PanelFindWidth = this.panelFind.Width;
            }
            labelDetailTip.Left = e.X + PanelFindWidth + 20;
            if (e.Y > (dataGridViewList.Height - 20))
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top - 40;
            }
            else
            {
                labelDetailTip.Top = e.Y + dataGridViewList.Top + 20;
            }
        }

        /// <summary>
        /// Column width changes made by ResizeDataGridView arrive here while Layoutting is true and
        /// are ignored. A user dragging a column edge triggers one refit.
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

        private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            //隐藏鼠标所在行的详细信息
            labelDetailTip.Hide();
        }

        /// <summary>
        /// Each time the pointer enters a cell of a row, the detail lines of that order are loaded
        /// and written into labelDetailTip. The label is shown only if the text is not empty, so an
        /// order with no detail lines shows no tip.
        /// </summary>
        private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            //显示鼠标所在处的调拨单详细信息
            if (e.RowIndex >= 0)
            {
                string ErrorInfo = "";
                string RedeployID = this.dataGridViewList[0, e.RowIndex].Value as string;

                //获得在当前数据集中该行的行数
                int RowNumber = -1;
                // The row number found here is an index into FormMain.Redeploy.RedeployListDS. It
                // is used as the index into FormMain.Redeploy.RedeployDetail below, so the two
                // collections are expected to stay in the same order.
                this.GetRowNumber(RedeployID, ref RowNumber);

                if (RowNumber >= 0)
                {
                    //获得指定调拨单的详细信息
                    ClassRedeployDetail TmpRedeployDetailItem = (ClassRedeployDetail)FormMain.Redeploy.RedeployDetail[RowNumber];
                    if (TmpRedeployDetailItem.Load(ref ErrorInfo))
                    {
                        this.labelDetailTip.Text = CreatDetailTip(TmpRedeployDetailItem);
                        if (this.labelDetailTip.Text != "")
                        {
                            this.labelDetailTip.Show();
                        }
                    }
                    else
                    {
                        ErrorInfo = ErrorInfo + "错误代码：0512091053。装载调拨单详细列表失败。" + "\n";
                        MessageBox.Show(this, ErrorInfo, "装载调拨单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the case-insensitive match of RedeployID in RedeployListDS and returns its index
        /// through RowNumber. If there is no match, RowNumber stays -1 and a message box is shown.
        /// </summary>
        private void GetRowNumber(string RedeployID, ref int RowNumber)
        {
            bool Find = false;
            RowNumber = -1;
            for (int i = 0; i < FormMain.Redeploy.RedeployListDS.Tables[0].Rows.Count; i++)
            {
                if (RedeployID.ToUpper() == FormMain.Redeploy.RedeployListDS.Tables[0].Rows[i]["调拨单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    Find = true;
                    break;
                }
            }
            if (!Find)
            {
                MessageBox.Show(this, "准备调拨单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds one line per detail row: 单内序号 - name / unit / price / amount / money, with no
        /// newline after the last line. Price and money always show at least 2 and at most 6
        /// decimals, while amount drops trailing zeros. For example 12.5, 3.000 and 37.5 are shown
        /// as 12.50, 3 and 37.50.
        /// </summary>
        private string CreatDetailTip(ClassRedeployDetail RedeployDetailItem)
        {
            //生成指定调拨单编号的详细信息
            string TipContent = "";
            for (int j = 0; j < RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows.Count; j++)
            {
                string RedeployDetailID = RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["单内序号"].ToString();
                string MerchandiseName = RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["商品名称"].ToString();
                string Unit = RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["计量单位"].ToString();
                // The values are turned into text and parsed back as decimal with the current
                // culture, so a cell that cannot be parsed throws here.
                decimal Price = decimal.Parse(RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["调拨单价"].ToString());
                string PriceText = Price.ToString("0.00####");
                decimal Amount = decimal.Parse(RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["调拨数量"].ToString());
                string AmountText = Amount.ToString("0.######");
                decimal Money = decimal.Parse(RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows[j]["调拨金额"].ToString());
                string MoneyText = Money.ToString("0.00####");
                TipContent = TipContent + RedeployDetailID + " - ";
                TipContent = TipContent + MerchandiseName + " / ";
                TipContent = TipContent + Unit + " / ";
                TipContent = TipContent + PriceText + " / ";
                TipContent = TipContent + AmountText + " / ";
                TipContent = TipContent + MoneyText;
                if (j != RedeployDetailItem.RedeployDetailListDS.Tables[0].Rows.Count - 1)
                {
                    TipContent = TipContent + "\n";
                }
            }
            return TipContent;
        }

        /// <summary>
        /// Toggles the find panel. Which way it goes depends on the button's exact caption, so the
        /// captions in both branches must match the one set in InitializeComponent. Opening narrows
        /// the grid by the panel's width and disables the main date controls and the refresh
        /// button; closing undoes both.
        /// </summary>
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            //打开查找窗格
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                if (!FinderBaseInfoLoaded)
                {
                    ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                    MyWaitMessage.Show();
                    this.LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    MyWaitMessage.Hide();
                }
                this.buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();
                //屏蔽日期选择
                DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + this.panelFind.Size.Width;
                this.dataGridViewList.Width = this.dataGridViewList.Width - this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                this.panelFind.Height = this.dataGridViewList.Height;
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
                // The find dates start from the main range, but LoadData loads them on their own
                // and they can be changed freely while the panel is open.
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;
                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshRedeployList.Enabled = false;
                //清除上次查找条件
                this.buttonClear_Click(sender, e);
                this.dateTimePickerFindFrom.Focus();
            }
            else
            {
                this.buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();
                //恢复日期选择
                this.dataGridViewList.Left = DX;
                // The grid is widened by the same panel width it was narrowed by, so opening and
                // then closing leaves its size unchanged.
                this.dataGridViewList.Width = this.dataGridViewList.Width + this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                this.Layoutting = false;
                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshRedeployList.Enabled = true;
            }
        }

        /// <summary>
        /// Fills the three combo boxes used by the find panel and selects their first entry.
        /// FillDSByFilter skips a condition when its text is the placeholder entry.
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            //装载“查找”面板中需要的基础信息
            LoadStaffList();
            this.comboBoxStaff.SelectedIndex = 0;
            LoadWarehouseList();
            this.comboBoxToWarehouse.SelectedIndex = 0;
            this.comboBoxFromWarehouse.SelectedIndex = 0;
            this.comboBoxToWarehouse.SelectedIndex = 0;
        }

        private void LoadStaffList()
        {
            //装载员工基本信息
            string ErrorInfo = "";
            // FormMain.Staff is shared with the rest of the program. After a successful Load,
            // FillComboBox writes its entries into comboBoxStaff, which is passed by ref.
            if (FormMain.Staff.Load(ref ErrorInfo))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0512131634。装载员工信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorInfo, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadWarehouseList()
        {
            //装载店铺/仓库基本信息
            string ErrorInfo = "";
            // Both warehouse combo boxes are filled from the same loaded list, so they offer the
            // same entries.
            if (FormMain.Warehouse.Load(ref ErrorInfo))
            {
                FormMain.Warehouse.FillComboBox(ref comboBoxFromWarehouse);
                FormMain.Warehouse.FillComboBox(ref comboBoxToWarehouse);
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0512131637。装载店铺/仓库信息列表失败。" + "\n";
                MessageBox.Show(this, ErrorInfo, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Validates only when Return is pressed on a non-empty box. Because KeyPreview is on,
        /// FormRedeploy_KeyDown sees the same key first and queues a Tab. On invalid input this
        /// handler selects the text and puts focus back on the box.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxMoneyFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMoneyFrom.SelectAll();
                        textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check as textBoxMoneyFrom_KeyDown, applied to the upper end of the total money
        /// range.
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxMoneyTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxMoneyTo.SelectAll();
                        textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check for the lower price bound. The message text differs only in the field named.
        /// </summary>
        private void textBoxPriceFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxPriceFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxPriceFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxPriceFrom.SelectAll();
                        textBoxPriceFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check for the upper price bound.
        /// </summary>
        private void textBoxPriceTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxPriceTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxPriceTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxPriceTo.SelectAll();
                        textBoxPriceTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same check for the lower amount bound.
        /// </summary>
        private void textBoxAmountFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxAmountFrom.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxAmountFrom.Text.Trim()))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxAmountFrom.SelectAll();
                        textBoxAmountFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// The last field in the panel. Return first moves focus to the Find button; if the value
        /// is invalid, focus is taken back to this box.
        /// </summary>
        private void textBoxAmountTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.buttonFind.Focus();
                if (textBoxAmountTo.Text.Trim() != "")
                {
                    if (!ClassData.IsValidNumber(textBoxAmountTo.Text.Trim()))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。", "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxAmountTo.SelectAll();
                        textBoxAmountTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Forwards to buttonFind_Click, so a search started this way runs the same load,
        /// validation and filter steps.
        /// </summary>
        private void buttonFind2_Click(object sender, EventArgs e)
        {
            this.buttonFind_Click(sender, e);
        }

        /// <summary>
        /// Runs the search in a fixed order. First it loads or reuses DSAll for the find dates,
        /// then it validates every condition, and only then does it rebuild DS. A load failure or
        /// an invalid condition leaves DS unchanged.
        /// </summary>
        private void buttonFind_Click(object sender, EventArgs e)
        {
            string ErrorInfo = "";
            DateTime DateFrom = this.dateTimePickerFindFrom.Value;
            DateTime DateTo = this.dateTimePickerFindTo.Value;
            if (this.LoadData(DateFrom, DateTo, ref ErrorInfo))
            {
                if (this.WhereDataValid(ref ErrorInfo))
                {
                    FillDSByFilter();
                    if (this.dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorInfo, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0512052155。装载调拨单详细信息失败。" + "\n";
                MessageBox.Show(this, ErrorInfo, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Reuses DSAll when the requested dates equal the cached ones exactly, DateTime times
        /// included, and a load has succeeded before. Otherwise it reloads. On failure, DSAll and
        /// the cache fields keep their earlier state.
        /// </summary>
        private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            bool Suc = false;

            if ((this.DataDateFrom == DateFrom) && (this.DataDateTo == DateTo) && (this.Loaded == true))
            {
                Suc = true;
            }
            else
            {
                CultureInfo myCI = CultureInfo.InvariantCulture;
                Calendar myCal = myCI.Calendar;
                DateTime FromDate = DateFrom;
                // As in RefreshRedeployList, the end is moved one day later. The cache keys keep
                // the dates as the user picked them, not the widened end.
                DateTime ToDate = myCal.AddDays(DateTo, 1);
                ClassWaitMessage MyWaitMessage = new ClassWaitMessage("正在查找数据，请稍候......");
                MyWaitMessage.Show();
                if (FormMain.Redeploy.LoadAllData(FromDate, ToDate, ref DSAll, ref ErrorMessage))
                {
                    this.DataDateFrom = DateFrom;
                    this.DataDateTo = DateTo;
                    this.Loaded = true;
                    Suc = true;
                }
                MyWaitMessage.Hide();
            }
            return Suc;
        }

        /// <summary>
        /// Turns every filled condition into one DataTable.Select expression on DSAll and copies
        /// the matches into DS. Empty fields and placeholder combo entries add nothing. A range
        /// with only one bound filled becomes an equality test; with both filled it becomes an
        /// inclusive range. For example, money 100 alone gives 调拨总金额=100, and 100 with 200 gives
        /// 调拨总金额&gt;=100 AND 调拨总金额&lt;=200.
        /// </summary>
        private void FillDSByFilter()
        {
            //初始化筛选要求
            string Filter = "";
            string CMP = comboBoxFromWarehouse.Text.Trim();
            if ((CMP != "- 请选择 -") && (CMP != ""))
            {
                // Each clause ends with " AND ", which is removed from the last clause once the
                // whole filter is built.
                Filter = Filter + "调出仓库='" + CMP.Replace("'", "''") + "' AND ";
            }
            CMP = comboBoxToWarehouse.Text.Trim();
            if ((CMP != "- 请选择 -") && (CMP != ""))
            {
                Filter = Filter + "调入仓库='" + CMP.Replace("'", "''") + "' AND ";
            }
            CMP = this.comboBoxStaff.Text.Trim();
            // The staff combo box can also be typed into, so it has a second placeholder text,
            // which is also treated as no condition.
            if ((CMP != "- 请选择 -") && (CMP != "- 请输入或选择 -") && (CMP != ""))
            {
                Filter = Filter + "经手人='" + CMP.Replace("'", "''") + "' AND ";
            }
            string CMP1 = textBoxMoneyFrom.Text.Trim();
            string CMP2 = textBoxMoneyTo.Text.Trim();
            if ((CMP1 != "") && (CMP2 == ""))
            {
                // Numbers that fail the check are left out without a message. buttonFind_Click
                // runs WhereDataValid first, so an invalid number does not get this far through
                // that route.
                if (ClassData.IsValidNumber(CMP1))
                {
                    Filter = Filter + "调拨总金额=" + decimal.Parse(CMP1).ToString() + " AND ";
                }
            }
            else if ((CMP1 == "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨总金额=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }
            else if ((CMP1 != "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP1) && ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨总金额>=" + decimal.Parse(CMP1).ToString() + " AND 调拨总金额<=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }
            CMP = this.textBoxMerchandiseName.Text.Trim();
            if (CMP != "")
            {
                // The filter tests the stored merchandise ID, not the name in the box; the box
                // only decides whether the condition is applied.
                Filter = Filter + "商品内码='" + this.operatingMerchandiseID + "' AND ";
            }
            CMP1 = textBoxPriceFrom.Text.Trim();
            CMP2 = textBoxPriceTo.Text.Trim();
            if ((CMP1 != "") && (CMP2 == ""))
            {
                if (ClassData.IsValidNumber(CMP1))
                {
                    Filter = Filter + "调拨单价=" + decimal.Parse(CMP1).ToString() + " AND ";
                }
            }
            else if ((CMP1 == "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨单价=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }
            else if ((CMP1 != "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP1) && ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨单价>=" + decimal.Parse(CMP1).ToString() + " AND 调拨单价<=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }
            CMP1 = textBoxAmountFrom.Text.Trim();
            CMP2 = textBoxAmountTo.Text.Trim();
            if ((CMP1 != "") && (CMP2 == ""))
            {
                if (ClassData.IsValidNumber(CMP1))
                {
                    Filter = Filter + "调拨数量=" + decimal.Parse(CMP1).ToString() + " AND ";
                }
            }
            else if ((CMP1 == "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨数量=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }
            else if ((CMP1 != "") && (CMP2 != ""))
            {
                if (ClassData.IsValidNumber(CMP1) && ClassData.IsValidNumber(CMP2))
                {
                    Filter = Filter + "调拨数量>=" + decimal.Parse(CMP1).ToString() + " AND 调拨数量<=" + decimal.Parse(CMP2).ToString() + " AND ";
                }
            }

            //去掉右侧多余的AND号
            if (Filter.Length > 0)
            {
                // Five characters is the length of " AND ". For example, 调出仓库='A' AND  becomes
                // 调出仓库='A'. If no condition was set, the filter stays empty and Select returns
                // every row of DSAll.
                Filter = Filter.Substring(0, Filter.Length - 5);
            }

            //筛选记录到DS中
            System.Data.DataRow[] FoundRows = DSAll.Tables[0].Select(Filter);
            // Clear removes the rows but keeps the tables and columns, so the grid binding and the
            // ImportRow calls below keep the same table.
            this.DS.Clear();
            for (int i = 0; i < FoundRows.Length; i++)
            {
                string TmpPurchaseID = FoundRows[i]["调拨单编号"].ToString();
                // The same order can appear on several matching DSAll rows; only the first of them
                // is added, so DS holds each order ID once.
                if (!this.ExistInDS(TmpPurchaseID, this.DS))
                {
                    this.DS.Tables[0].ImportRow(FoundRows[i]);
                }
            }
        }

        /// <summary>
        /// Checks whether any row of the given set's first table has this 调拨单编号, comparing exactly
        /// and with case, unlike the other ID searches in this form. The loop runs once for each
        /// imported row, so rebuilding DS takes time quadratic in the number of matches.
        /// </summary>
        private bool ExistInDS(string redeployID, System.Data.DataSet DS)
        {
            bool YesNo = false;

            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string CMP = DS.Tables[0].Rows[i]["调拨单编号"].ToString();
                if (redeployID == CMP)
                {
                    YesNo = true;
                    break;
                }
            }
            return YesNo;
        }

        /// <summary>
        /// ChooseMerchandiseInTree reports failure only through ErrorInfo. An empty ErrorInfo is
        /// taken as success, and the chosen ID sets both the next default category and the text
        /// shown in the box.
        /// </summary>
        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {
            string ErrorInfo = "";
            //选择需要的商品
            operatingMerchandiseID = ChooseMerchandiseInTree(DefaultCategory, ref ErrorInfo);
            if (ErrorInfo == "")
            {
                DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(operatingMerchandiseID);
                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
            }
            else
            {
                MessageBox.Show(this, ErrorInfo, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Makes sure the merchandise list is loaded, shows the tree dialog modally, then reads the
        /// choice from FormMain.ChoosedMerchandiseID. If the list cannot be loaded, it returns ""
        /// and appends an error line to ErrorMessage.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            //选择指定类别的商品，返回商品内码
            string MerchandiseID = "";
            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree MyDialog = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                MyDialog.ShowDialog(this);
                MerchandiseID = FormMain.ChoosedMerchandiseID;
                // The dialog is disposed here after ShowDialog returns, since a form shown with
                // ShowDialog is not disposed when it closes.
                MyDialog.Dispose();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0512131826。装载商品基本信息列表失败。" + "\n";
            }
            return MerchandiseID;
        }

        /// <summary>
        /// Also called while the find panel is open, so the panel's height keeps following the grid
        /// whenever the grid is anchored to a new size.
        /// </summary>
        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            //重新调整列表的列宽，并使查找面板与列表等高
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList);
            this.Layoutting = false;
            this.panelFind.Height = this.dataGridViewList.Height;
        }

        /// <summary>
        /// Each hover handler below places labelKeyTip 20 pixels right of and below the position
        /// its button's MouseMove stored, and shows that button's shortcut. The matching MouseLeave
        /// handler hides the label again.
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so the button's Left converts it to form coordinates.
            // Y is used as it is, which puts the tip near the top row of buttons.
            MouseX = e.X + this.buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra -64 puts the tip for this right-anchored button 64 pixels further left
            // than for the other buttons.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshRedeployList_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonRefreshRedeployList_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonRefreshRedeployList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonRefreshRedeployList.Left;
            // This button sits in the second row, at Top 36, so 32 is added to bring the tip down
            // near it.
            MouseY = e.Y + 32;
        }

        private void buttonOpenFind_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+F";
            this.labelKeyTip.Show();
        }

        private void buttonOpenFind_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonOpenFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonOpenFind.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Resets every find condition to empty, and each combo box to its first entry, which is
        /// the placeholder that FillDSByFilter ignores. The find dates are left as they are.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            this.comboBoxFromWarehouse.SelectedIndex = 0;
            this.comboBoxToWarehouse.SelectedIndex = 0;
            this.comboBoxStaff.SelectedIndex = 0;
            textBoxAmountFrom.Text = "";
            textBoxAmountTo.Text = "";
            this.textBoxMerchandiseName.Text = "";
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
            textBoxPriceFrom.Text = "";
            textBoxPriceTo.Text = "";
        }

        /// <summary>
        /// Collects every problem before returning, not just the first, so one message can list
        /// them all. The length checks receive ErrorMessage by ref, and whatever they leave in it
        /// makes the method return false together with the number checks.
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            //看看指定的条件在语法上是否都合法
            bool Suc = true;
            // Cleared first, so text left from a caller's earlier use cannot make a valid set of
            // conditions fail.
            ErrorMessage = "";

            //仓库一
            ClassData.CheckStringLength(comboBoxFromWarehouse.Text.Trim(), 100, "调出仓库", ref ErrorMessage);
            ClassData.CheckStringLength(comboBoxToWarehouse.Text.Trim(), 100, "调入仓库", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);

            //总金额范围
            if (this.textBoxMoneyFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }
            if (this.textBoxMoneyTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }

            //商品名称
            ClassData.CheckStringLength(this.textBoxMerchandiseName.Text.Trim(), 200, "商品名称", ref ErrorMessage);

            //单价范围
            if (this.textBoxPriceFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxPriceFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "调拨单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }
            if (this.textBoxPriceTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxPriceTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "调拨单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }

            //数量范围
            if (this.textBoxAmountFrom.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxAmountFrom.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "调拨数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }
            if (this.textBoxAmountTo.Text.Trim() != "")
            {
                if (!ClassData.IsValidNumber(this.textBoxAmountTo.Text.Trim()))
                {
                    ErrorMessage = ErrorMessage + "调拨数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                }
            }

            if (ErrorMessage != "")
            {
                // The heading is added only when at least one problem was found, so a valid set
                // returns true with ErrorMessage empty.
                ErrorMessage = "请检查以下项目：" + "\n" + ErrorMessage;
                Suc = false;
            }

            return Suc;
        }

        private void textBoxMerchandiseName_Leave(object sender, EventArgs e)
        {

        }

        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 10;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void buttonClear_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClear_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + this.buttonClear.Top;
        }

        private void buttonFind_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 10;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.Show();
        }

        private void buttonFind_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonFind_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + this.buttonFind.Top;
        }

        /// <summary>
        /// Returns false only when the warehouse is marked deleted and the user either declines to
        /// restore it or the restore fails. When the load or the state lookup fails, a message is
        /// shown but the result stays true, and the caller goes on.
        /// </summary>
        private bool WarehouseExist(string WarehouseName, ref string ErrorMessage)
        {
            //判断该店铺/仓库是否为已经被删除的仓库名。
            //如果是，则询问是否恢复被删除的仓库名和数据。如果选择恢复，则法恢复。如果选择不恢复，则返回false。
            //如果不是，则直接返回true。
            bool Suc = true;

            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                string WarehouseNameState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    // Any state other than the two literal kinds counts as deleted.
                    if ((WarehouseNameState != "仓库") && (WarehouseNameState != "店铺"))
                    {
                        DialogResult Answer = MessageBox.Show(this, "该调拨单涉及的“" + WarehouseName + "”已经被删除。\n\n" + "如果您仍然坚持修改或删除这张调拨单，则系统会自动恢复“" + WarehouseName + "”的基本信息。\n\n" + "您现在是否仍想修改或删除这张调拨单，并同时恢复“" + WarehouseName + "”的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (Answer == DialogResult.Yes)
                        {
                            if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                            {
                                // Clearing Loaded makes the next FormMain.Warehouse.Load read the
                                // list again, so the restored warehouse appears in later lookups.
                                FormMain.Warehouse.Loaded = false;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                Suc = false;
                            }
                        }
                        else
                        {
                            Suc = false;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            return Suc;
        }

        /// <summary>
        /// With KeyPreview on, this handler sees keys before the focused control. Alt+Return runs
        /// the search from anywhere on the form. Plain Return queues a Tab so focus moves to the
        /// next control, and other controls' own Return handlers still run afterwards.
        /// </summary>
        private void FormRedeploy_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (e.Alt)
                {
                    this.buttonFind_Click(sender, e);
                    e.Handled = true;
                }
                else
                {
                    SendKeys.Send("{TAB}");
                }
            }
        }

        /// <summary>
        /// Shows only a fixed message box with no owner window.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注青禾网站。");
        }

        /// <summary>
        /// Return resolves the typed text to a merchandise ID. A match stores the ID and replaces
        /// the text with the display name. No match, a failed list load or text that is too long
        /// shows a message and selects the text again. Any other key is typed into the box as
        /// usual.
        /// </summary>
        private void textBoxMerchandiseName_KeyPress(object sender, KeyPressEventArgs e)
        {
            //接收字符需要进行查找定位可见信息的处理
            string ErrorInfo = "";
            if (e.KeyChar == 13)
            {
                // The box is multiline, so without this Return would insert a line break.
                e.Handled = true;
                string MerchandiseString = this.textBoxMerchandiseName.Text.Trim();
                if (MerchandiseString != "")
                {
                    if (ClassData.CheckStringLength(MerchandiseString, 200, "商品名称或编码", ref ErrorInfo))
                    {
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorInfo))
                        {
                            //构成一行新记录
                            System.Data.DataRow row = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            // MerchandiseListDecode returns null when the text matches no
                            // merchandise. That null result is the branch that shows the 无此商品
                            // message below.
                            row = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseString, false);

                            if (row != null)
                            {
                                operatingMerchandiseID = row["商品内码"].ToString();
                                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(operatingMerchandiseID);
                            }
                            else
                            {
                                MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.textBoxMerchandiseName.SelectAll();
                                this.textBoxMerchandiseName.Focus();
                            }
                        }
                        else
                        {
                            ErrorInfo = ErrorInfo + "错误代码：0504090900。装载商品基本信息列表失败。" + "\n";
                            MessageBox.Show(this, ErrorInfo, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.textBoxMerchandiseName.SelectAll();
                            this.textBoxMerchandiseName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorInfo, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxMerchandiseName.SelectAll();
                        this.textBoxMerchandiseName.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Disposes components, and with it contextMenuStrip, before the base class disposes the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control and sets its layout, tab order and captions, then wires each event
        /// handler used above. panelFind starts hidden at the grid's own location, so opening it
        /// has to shift the grid. CancelButton is buttonClose, so Esc closes the form. The grid is
        /// read-only, selects whole rows, and allows one selected row at a time.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRedeploy));
            this.textBoxAmountTo = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxMerchandiseName = new System.Windows.Forms.TextBox();
            this.textBoxAmountFrom = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxFromWarehouse = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxPriceTo = new System.Windows.Forms.TextBox();
            this.textBoxPriceFrom = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.comboBoxToWarehouse = new System.Windows.Forms.ComboBox();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.labelDetailTip = new System.Windows.Forms.Label();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonRefreshRedeployList = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.调拨单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.调拨日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.调出仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.调入仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.调拨总金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            this.panelFind.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.SuspendLayout();
            //
            // textBoxAmountTo
            //
            this.textBoxAmountTo.Location = new System.Drawing.Point(32, 182);
            this.textBoxAmountTo.Name = "textBoxAmountTo";
            this.textBoxAmountTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxAmountTo.TabIndex = 250;
            this.textBoxAmountTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmountTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountTo_KeyDown);
            //
            // label15
            //
            this.label15.Location = new System.Drawing.Point(6, 181);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(23, 23);
            this.label15.TabIndex = 66;
            this.label15.Text = "到";
            this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label3
            //
            this.label3.Location = new System.Drawing.Point(6, 17);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(87, 12);
            this.label3.TabIndex = 55;
            this.label3.Text = "商品";
            //
            // label16
            //
            this.label16.Location = new System.Drawing.Point(6, 159);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(23, 23);
            this.label16.TabIndex = 65;
            this.label16.Text = "从";
            this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // textBoxMerchandiseName
            //
            this.textBoxMerchandiseName.Location = new System.Drawing.Point(32, 35);
            this.textBoxMerchandiseName.Multiline = true;
            this.textBoxMerchandiseName.Name = "textBoxMerchandiseName";
            this.textBoxMerchandiseName.Size = new System.Drawing.Size(110, 44);
            this.textBoxMerchandiseName.TabIndex = 200;
            this.textBoxMerchandiseName.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMerchandiseName.Leave += new System.EventHandler(this.textBoxMerchandiseName_Leave);
            this.textBoxMerchandiseName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxMerchandiseName_KeyPress);
            //
            // textBoxAmountFrom
            //
            this.textBoxAmountFrom.Location = new System.Drawing.Point(32, 160);
            this.textBoxAmountFrom.Name = "textBoxAmountFrom";
            this.textBoxAmountFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxAmountFrom.TabIndex = 240;
            this.textBoxAmountFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxAmountFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxAmountFrom_KeyDown);
            //
            // label6
            //
            this.label6.Location = new System.Drawing.Point(6, 87);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(87, 11);
            this.label6.TabIndex = 42;
            this.label6.Text = "调出店铺/仓库";
            //
            // comboBoxFromWarehouse
            //
            this.comboBoxFromWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFromWarehouse.FormattingEnabled = true;
            this.comboBoxFromWarehouse.Location = new System.Drawing.Point(32, 101);
            this.comboBoxFromWarehouse.Name = "comboBoxFromWarehouse";
            this.comboBoxFromWarehouse.Size = new System.Drawing.Size(110, 20);
            this.comboBoxFromWarehouse.TabIndex = 140;
            //
            // label7
            //
            this.label7.Location = new System.Drawing.Point(6, 123);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(87, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "调入店铺/仓库";
            //
            // buttonSelectMerchandise
            //
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F);
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(121, 13);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 210;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            //
            // label14
            //
            this.label14.Location = new System.Drawing.Point(6, 145);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(87, 12);
            this.label14.TabIndex = 63;
            this.label14.Text = "调拨数量范围";
            //
            // label4
            //
            this.label4.Location = new System.Drawing.Point(8, 82);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(87, 12);
            this.label4.TabIndex = 58;
            this.label4.Text = "调拨单价范围";
            //
            // textBoxPriceTo
            //
            this.textBoxPriceTo.Location = new System.Drawing.Point(32, 118);
            this.textBoxPriceTo.Name = "textBoxPriceTo";
            this.textBoxPriceTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxPriceTo.TabIndex = 230;
            this.textBoxPriceTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPriceTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceTo_KeyDown);
            //
            // textBoxPriceFrom
            //
            this.textBoxPriceFrom.Location = new System.Drawing.Point(32, 96);
            this.textBoxPriceFrom.Name = "textBoxPriceFrom";
            this.textBoxPriceFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxPriceFrom.TabIndex = 220;
            this.textBoxPriceFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxPriceFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPriceFrom_KeyDown);
            //
            // label5
            //
            this.label5.Location = new System.Drawing.Point(6, 117);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(23, 23);
            this.label5.TabIndex = 61;
            this.label5.Text = "到";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label13
            //
            this.label13.Location = new System.Drawing.Point(6, 95);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(23, 23);
            this.label13.TabIndex = 60;
            this.label13.Text = "从";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // comboBoxToWarehouse
            //
            this.comboBoxToWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxToWarehouse.FormattingEnabled = true;
            this.comboBoxToWarehouse.Location = new System.Drawing.Point(32, 137);
            this.comboBoxToWarehouse.Name = "comboBoxToWarehouse";
            this.comboBoxToWarehouse.Size = new System.Drawing.Size(110, 20);
            this.comboBoxToWarehouse.TabIndex = 150;
            //
            // textBoxMoneyTo
            //
            this.textBoxMoneyTo.Location = new System.Drawing.Point(32, 232);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(110, 21);
            this.textBoxMoneyTo.TabIndex = 180;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            //
            // label8
            //
            this.label8.Location = new System.Drawing.Point(6, 161);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(87, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            //
            // label10
            //
            this.label10.Location = new System.Drawing.Point(6, 231);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // comboBoxStaff
            //
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(32, 174);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
            this.comboBoxStaff.TabIndex = 160;
            //
            // label11
            //
            this.label11.Location = new System.Drawing.Point(6, 209);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label9
            //
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(6, 196);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(65, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "总金额范围";
            //
            // textBoxMoneyFrom
            //
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(32, 210);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(110, 21);
            this.textBoxMoneyFrom.TabIndex = 170;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 7);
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
            this.labelKeyTip.Location = new System.Drawing.Point(489, 14);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 67;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            //
            // label2
            //
            this.label2.Location = new System.Drawing.Point(150, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 66;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // panelFind
            //
            this.panelFind.AutoScroll = true;
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.groupBox2);
            this.panelFind.Controls.Add(this.groupBox1);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Location = new System.Drawing.Point(8, 64);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(169, 435);
            this.panelFind.TabIndex = 100;
            this.panelFind.Visible = false;
            //
            // buttonClear
            //
            this.buttonClear.Location = new System.Drawing.Point(3, 502);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 260;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            //
            // buttonFind
            //
            this.buttonFind.Location = new System.Drawing.Point(79, 502);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 270;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            //
            // groupBox2
            //
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.textBoxAmountTo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label15);
            this.groupBox2.Controls.Add(this.textBoxPriceFrom);
            this.groupBox2.Controls.Add(this.textBoxPriceTo);
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label16);
            this.groupBox2.Controls.Add(this.label14);
            this.groupBox2.Controls.Add(this.textBoxMerchandiseName);
            this.groupBox2.Controls.Add(this.buttonSelectMerchandise);
            this.groupBox2.Controls.Add(this.textBoxAmountFrom);
            this.groupBox2.Location = new System.Drawing.Point(3, 288);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(146, 209);
            this.groupBox2.TabIndex = 190;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "调拨单详细信息";
            //
            // groupBox1
            //
            this.groupBox1.Controls.Add(this.label22);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.label21);
            this.groupBox1.Controls.Add(this.textBoxMoneyFrom);
            this.groupBox1.Controls.Add(this.dateTimePickerFindTo);
            this.groupBox1.Controls.Add(this.label9);
            this.groupBox1.Controls.Add(this.dateTimePickerFindFrom);
            this.groupBox1.Controls.Add(this.comboBoxFromWarehouse);
            this.groupBox1.Controls.Add(this.label20);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.comboBoxStaff);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label10);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxToWarehouse);
            this.groupBox1.Controls.Add(this.textBoxMoneyTo);
            this.groupBox1.Location = new System.Drawing.Point(3, 26);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(146, 257);
            this.groupBox1.TabIndex = 110;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "调拨单基本信息";
            //
            // label22
            //
            this.label22.Location = new System.Drawing.Point(6, 62);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 62;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // label21
            //
            this.label21.Location = new System.Drawing.Point(6, 34);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 61;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // dateTimePickerFindTo
            //
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(32, 63);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFindTo.TabIndex = 130;
            //
            // dateTimePickerFindFrom
            //
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(32, 36);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFindFrom.TabIndex = 120;
            //
            // label20
            //
            this.label20.Location = new System.Drawing.Point(6, 17);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 63;
            this.label20.Text = "调拨日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            //
            // label12
            //
            this.label12.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.label12.Dock = System.Windows.Forms.DockStyle.Top;
            this.label12.Location = new System.Drawing.Point(0, 0);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(150, 23);
            this.label12.TabIndex = 54;
            this.label12.Text = "查找条件";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // labelDetailTip
            //
            this.labelDetailTip.AutoSize = true;
            this.labelDetailTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelDetailTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelDetailTip.Location = new System.Drawing.Point(530, 37);
            this.labelDetailTip.Name = "labelDetailTip";
            this.labelDetailTip.Size = new System.Drawing.Size(91, 14);
            this.labelDetailTip.TabIndex = 70;
            this.labelDetailTip.Text = "调拨单详细信息";
            this.labelDetailTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelDetailTip.Visible = false;
            //
            // buttonOpenFind
            //
            this.buttonOpenFind.Location = new System.Drawing.Point(269, 7);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 40;
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            //
            // dateTimePickerTo
            //
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 37);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 80;
            //
            // label1
            //
            this.label1.Location = new System.Drawing.Point(5, 36);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 65;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            // dateTimePickerFrom
            //
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 37);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 70;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 7);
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
            this.buttonDelete.Location = new System.Drawing.Point(181, 7);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 30;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            //
            // buttonModify
            //
            this.buttonModify.Location = new System.Drawing.Point(93, 7);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 20;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            //
            // buttonNew
            //
            this.buttonNew.Location = new System.Drawing.Point(5, 7);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 10;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            //
            // buttonRefreshRedeployList
            //
            this.buttonRefreshRedeployList.Location = new System.Drawing.Point(300, 36);
            this.buttonRefreshRedeployList.Name = "buttonRefreshRedeployList";
            this.buttonRefreshRedeployList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshRedeployList.TabIndex = 90;
            this.buttonRefreshRedeployList.Text = "按照此日期范围刷新调拨单列表&R";
            this.buttonRefreshRedeployList.MouseLeave += new System.EventHandler(this.buttonRefreshRedeployList_MouseLeave);
            this.buttonRefreshRedeployList.Click += new System.EventHandler(this.buttonRefreshRedeployList_Click);
            this.buttonRefreshRedeployList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshRedeployList_MouseMove);
            this.buttonRefreshRedeployList.MouseHover += new System.EventHandler(this.buttonRefreshRedeployList_MouseHover);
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
            this.调拨单编号,
            this.调拨日期,
            this.调出仓库,
            this.调入仓库,
            this.调拨总金额,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(8, 64);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 435);
            this.dataGridViewList.TabIndex = 280;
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
            // 调拨单编号
            //
            this.调拨单编号.DataPropertyName = "调拨单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.调拨单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.调拨单编号.HeaderText = "调拨单编号";
            this.调拨单编号.Name = "调拨单编号";
            this.调拨单编号.ReadOnly = true;
            //
            // 调拨日期
            //
            this.调拨日期.DataPropertyName = "调拨日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.NullValue = null;
            this.调拨日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.调拨日期.HeaderText = "调拨日期";
            this.调拨日期.Name = "调拨日期";
            this.调拨日期.ReadOnly = true;
            //
            // 调出仓库
            //
            this.调出仓库.DataPropertyName = "调出仓库";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.调出仓库.DefaultCellStyle = dataGridViewCellStyle5;
            this.调出仓库.HeaderText = "调出店铺/仓库";
            this.调出仓库.Name = "调出仓库";
            this.调出仓库.ReadOnly = true;
            //
            // 调入仓库
            //
            this.调入仓库.DataPropertyName = "调入仓库";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.调入仓库.DefaultCellStyle = dataGridViewCellStyle6;
            this.调入仓库.HeaderText = "调入店铺/仓库";
            this.调入仓库.Name = "调入仓库";
            this.调入仓库.ReadOnly = true;
            //
            // 调拨总金额
            //
            this.调拨总金额.DataPropertyName = "调拨总金额";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "C2";
            dataGridViewCellStyle7.NullValue = null;
            this.调拨总金额.DefaultCellStyle = dataGridViewCellStyle7;
            this.调拨总金额.HeaderText = "调拨总金额";
            this.调拨总金额.Name = "调拨总金额";
            this.调拨总金额.ReadOnly = true;
            //
            // 经手人
            //
            this.经手人.DataPropertyName = "经手人";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.经手人.DefaultCellStyle = dataGridViewCellStyle8;
            this.经手人.HeaderText = "经手人";
            this.经手人.Name = "经手人";
            this.经手人.ReadOnly = true;
            //
            // FormRedeploy
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.labelDetailTip);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonRefreshRedeployList);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(555, 200);
            this.Name = "FormRedeploy";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品调拨管理";
            this.Resize += new System.EventHandler(this.FormRedeploy_Resize);
            this.Activated += new System.EventHandler(this.FormRedeploy_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormRedeploy_KeyDown);
            this.Load += new System.EventHandler(this.FormRedeploy_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.panelFind.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
