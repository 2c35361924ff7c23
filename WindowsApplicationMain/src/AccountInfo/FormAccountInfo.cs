/*
 * Shows the money accounts held by FormMain.Account in a read-only grid and lets the user add,
 * edit, delete and change the initial amount of accounts through dialogs, with the grid bound to a
 * private copy of the account list. The grid loads on first activation and on Refresh:
 * RefreshAccountList copies the shared DataSet, binds it, then SetAccountBalance fills the 当前余额
 * column from a separate balance list. The public AddDS, UpdateDS, UpdateDSBalance and DeleteDS
 * methods patch that copy row by row, matching 账户名称 with case and surrounding spaces ignored. The
 * row named "现金" is shown in gray and cannot be deleted. The current row's name is written to
 * FormMain.ChoosedAccountName; in "选择" mode, Enter or a double-click closes the form instead of
 * editing.
 */
namespace WindowsApplicationMain.AccountInfo
{
    using ClassLibraryCommon;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class FormAccountInfo : Form
    {
        /// <summary>
        /// Last known form width and height, the baseline FormAccountInfo_Resize subtracts from to
        /// get how far the form changed; both are reset after each resize.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// True while this code resizes the grid itself, so dataGridViewList_ColumnWidthChanged
        /// does not start a second resize from inside the first.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Mouse position from the latest MouseMove on a button: X in form coordinates, Y in the
        /// button's own coordinates. The MouseHover handlers place labelKeyTip from these values.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private IContainer components;
        private Button buttonClose;
        private Button buttonDelete;
        private Button buttonModify;
        private Button buttonNew;
        private Button buttonHelp;
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private Label labelKeyTip;
        private DataGridView dataGridViewList;
        /// <summary>
        /// Makes the data load in FormAccountInfo_Activated run only on the first activation; later
        /// activations leave the grid as it is.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Grid data source. It is replaced by a copy of FormMain.Account.AccountListDS in
        /// RefreshAccountList, so edits made here through the *DS methods do not touch the shared
        /// DataSet. Until that first load it has no tables.
        /// </summary>
        private DataSet DS = new DataSet();
        private Button buttonModifyInitMoney;
        /// <summary>
        /// 账户名称 of the current row, saved when the user left-clicks a column header, so
        /// SetListFoucs can find the same account again after the sort.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Mode passed to the constructor; "选择" keeps the form from maximizing and makes Enter or a
        /// double-click close it instead of opening the edit dialog.
        /// </summary>
        private string RunningMode = "";
        private ToolStripMenuItem 修改开户金额ToolStripMenuItem;
        private ToolStripMenuItem 查看已删除资金账户ToolStripMenuItem;
        private Button buttonRefresh;
        private DataGridViewTextBoxColumn 账户名称;
        private DataGridViewTextBoxColumn 资金账户全称;
        private DataGridViewTextBoxColumn 开户余额;
        private DataGridViewTextBoxColumn 开户行;
        private DataGridViewTextBoxColumn 当前余额;
        private DataGridViewTextBoxColumn 账号;
        private DataGridViewTextBoxColumn 联系人;
        private DataGridViewTextBoxColumn 联系电话;
        private DataGridViewTextBoxColumn 说明;

        /// <summary>
        /// Size is read after InitializeComponent, so the first resize is measured against the
        /// designed client size.
        /// </summary>
        public FormAccountInfo(string Mode)
        {
            this.InitializeComponent();
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
            this.RunningMode = Mode;
        }

        /// <summary>
        /// Context-menu items forward to the matching button handlers, so the menu and the buttons
        /// share one code path, including the selection and "现金" checks.
        /// </summary>
        private void 查看已删除资金账户ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ViewDeletedAccountInfo();
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonModify_Click(sender, e);
        }

        private void 修改开户金额ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonModifyInitMoney_Click(sender, e);
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonDelete_Click(sender, e);
        }

        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonNew_Click(sender, e);
        }

        /// <summary>
        /// Builds a DataTable.Select filter with single quotes doubled, so a name such as O'Neil
        /// becomes 账户名称='O''Neil' and still parses; a null name becomes an empty match. Only the
        /// first matching row of the shared list is imported into the grid's copy, and nothing is
        /// added when no row matches.
        /// </summary>
        public void AddDS(string AccountName)
        {
            DataRow[] rowArray;
            string filterExpression = "账户名称='" + (AccountName ?? "").Replace("'", "''") + "'";
            rowArray = FormMain.Account.AccountListDS.Tables[0].Select(filterExpression);
            if (rowArray.Length > 0)
            {
                DataRow row = rowArray[0];
                this.DS.Tables[0].ImportRow(row);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// The tooltip for Alt+Q appears 20 pixels right of and below the last mouse point recorded
        /// by buttonClose_MouseMove; the other buttons' hover handlers follow the same pattern with
        /// their own key.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Unlike the other buttons, 0x40 is subtracted here. With the designed Left of 0x2ae (686)
        /// and e.X of 10, MouseX is 10 + 686 - 64 = 632.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + (this.buttonClose.Left - 0x40);
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Reads the account name from column 0 of the current row and trims it before comparing
        /// with "现金", so a padded "现金 " is also refused. Deletion goes ahead only after the Yes/No
        /// prompt.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                string str = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                str = str.Trim();
                if (str != "现金")
                {
                    if (MessageBox.Show(this, "是否删除账户名称为 “" + str + "” 的资金账户基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.DeleteAccountInfo(str);
                        this.dataGridViewList.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, "“现金”是系统保留项目，不能删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的资金账户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Adding the button's Left turns the X from button coordinates into form coordinates; Y is
        /// left unchanged.
        /// </summary>
        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonDelete.Left;
            this.MouseY = e.Y;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Opens the edit dialog for the trimmed name in column 0 of the current row;
        /// buttonNew_Click uses the same dialog with an empty name. Focus goes back to the grid
        /// once the modal dialog closes.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                string accountName = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                accountName = accountName.Trim();
                FormInputAccountInfo info = new FormInputAccountInfo(this, accountName);
                info.ShowDialog(this);
                this.dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的资金账户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+M";
            this.labelKeyTip.Show();
        }

        private void buttonModify_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonModify_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonModify.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// The warning box is always shown before the dialog opens. After the dialog closes,
        /// SetAccountBalance re-reads balances so 当前余额 is refreshed in the grid copy even if the
        /// initial amount did not change.
        /// </summary>
        private void buttonModifyInitMoney_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                MessageBox.Show(this, "在正常的财务制度中初始金额是不允许更改的，但鉴于小商户业务的灵活性我们提供了此项的更改功能。建议只有当您发现某账户的初始金额由于失误而输入错误时才使用此功能修改初始金额。", "重要提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                string accountName = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                accountName = accountName.Trim();
                FormInputAccountInitBalance info = new FormInputAccountInitBalance(this, null, accountName);
                info.ShowDialog(this);
                this.SetAccountBalance();
                this.dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的资金账户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonModifyInitMoney_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+I";
            this.labelKeyTip.Show();
        }

        private void buttonModifyInitMoney_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonModifyInitMoney_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonModifyInitMoney.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// An empty name opens FormInputAccountInfo for a new account rather than an existing one.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputAccountInfo info = new FormInputAccountInfo(this, "");
            info.ShowDialog(this);
            this.dataGridViewList.Focus();
        }

        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonNew.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Disables the buttons and shows a wait message around the reload so no action can run
        /// against a grid that is being rebound. This is the same sequence
        /// FormAccountInfo_Activated runs on first activation.
        /// </summary>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            this.EnableButtons(false);
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            this.RefreshAccountList();
            message.Hide();
            this.EnableButtons(true);
            this.dataGridViewList.Focus();
        }

        private void buttonRefresh_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonRefresh_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonRefresh_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonRefresh.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// Removes only the first row whose trimmed, upper-cased 账户名称 equals the argument; with no
        /// match the table is unchanged. RemoveAt takes the row out of the collection, so it is not
        /// kept as a Deleted row.
        /// </summary>
        public void DeleteDS(string AccountName)
        {
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["账户名称"].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Runs two steps on FormMain.Account in order: AccountUsing, then Delete. A non-empty
        /// ErrorString after AccountUsing means the check itself failed, and it is shown as is. A
        /// true result blocks deletion with the balance message. Only a successful Delete removes
        /// the row from the grid copy and reselects the row now at the current index.
        /// </summary>
        private void DeleteAccountInfo(string AccountName)
        {
            string ErrorString = "";
            ClassWaitMessage message = new ClassWaitMessage("正在检查数据，请稍候......");
            message.Show();
            bool flag = FormMain.Account.AccountUsing(AccountName, ref ErrorString);
            message.Hide();
            if (ErrorString == "")
            {
                if (!flag)
                {
                    ClassWaitMessage message2 = new ClassWaitMessage("正在删除数据，请稍候......");
                    message2.Show();
                    if (FormMain.Account.Delete(AccountName, ref ErrorString))
                    {
                        message2.Hide();
                        this.DeleteDS(AccountName);
                        // After the removal the current cell may sit on a neighbouring row; it is
                        // re-selected when the grid still has one, and -1 means it is empty.
                        int currentCellAddressY = this.dataGridViewList.CurrentCellAddress.Y;
                        if (currentCellAddressY >= 0)
                        {
                            this.dataGridViewList.Rows[currentCellAddressY].Selected = true;
                        }
                    }
                    else
                    {
                        message2.Hide();
                        ErrorString += "错误代码：0505211557。删除资金账户基本信息失败\n";
                        MessageBox.Show(this, ErrorString, "删除资金账户基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show(this, "资金账户 “" + AccountName + "” 的余额不为零，您不能删除该资金账户的基本信息。想要删除该资金账户的基本信息，您需要先将该资金账户的余额清空。您可以使用收款功能、付款功能或修改初始金额等功能清空资金余额。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void dataGridViewList_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// RowIndex of -1 is a header double-click and is ignored. Outside "选择" mode, editing also
        /// needs buttonModify to be enabled, so staff without modify permission get nothing.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                if (this.RunningMode == "选择")
                {
                    this.buttonClose_Click(sender, e);
                }
                else if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Rescales columns after the user drags a column edge. The Layoutting guard stops the
        /// width changes made by ResizeDataGridView from calling this handler again.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                this.Layoutting = false;
            }
        }

        /// <summary>
        /// Keeps FormMain.ChoosedAccountName in step with the current row. A null column-0 value
        /// leaves the previous name in place.
        /// </summary>
        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentCell != null)
            {
                if (this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    FormMain.ChoosedAccountName = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Marking Enter as handled stops the grid from moving to the next row, so the same row is
        /// the one edited or chosen.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (this.RunningMode == "选择")
                {
                    this.buttonClose_Click(sender, EventArgs.Empty);
                }
                else if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Context menu items are indexed by their order in InitializeComponent: 1 is 修改, 2 is 删除,
        /// 3 is 修改开户金额. Right-clicking a row shows all three except 删除 on the "现金" row, and moves
        /// the current cell there if the row is not already selected. Right-clicking empty space
        /// hides those three, leaving 新增 and 查看已删除资金账户.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo info = this.dataGridViewList.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0)
                {
                    if (this.dataGridViewList[0, info.RowIndex].Value.ToString().Trim() != "现金")
                    {
                        this.contextMenuStrip.Items[2].Visible = true;
                    }
                    else
                    {
                        this.contextMenuStrip.Items[2].Visible = false;
                    }
                    this.contextMenuStrip.Items[1].Visible = true;
                    this.contextMenuStrip.Items[3].Visible = true;
                    if (!this.dataGridViewList.Rows[info.RowIndex].Selected)
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, info.RowIndex];
                    }
                    return;
                }
                this.contextMenuStrip.Items[1].Visible = false;
                this.contextMenuStrip.Items[2].Visible = false;
                this.contextMenuStrip.Items[3].Visible = false;
            }
            else if (e.Button == MouseButtons.Left)
            {
                // A left click on a header comes before the sort, so the current account name is
                // saved here and restored in dataGridViewList_Sorted.
                DataGridView.HitTestInfo info2 = this.dataGridViewList.HitTest(e.X, e.Y);
                if (info2.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (this.dataGridViewList.CurrentCell != null)
                    {
                        this.CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// After each sort the "现金" gray is applied again and the current cell moves back to the
        /// account saved in CurrentKeyValue.
        /// </summary>
        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            this.SetDefaultDataColor();
            this.SetListFoucs();
        }

        /// <summary>
        /// Disabling turns off every button. Enabling always turns on New, Refresh, Close and Help,
        /// but Modify, ModifyInitMoney and Delete only when FormMain.currentStaffModifyPermission
        /// is set. Without it those three stay disabled, as FormAccountInfo_Load leaves them.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonNew.Enabled = State;
            if (!State)
            {
                this.buttonModify.Enabled = State;
                this.buttonModifyInitMoney.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            else if (FormMain.currentStaffModifyPermission)
            {
                this.buttonModify.Enabled = State;
                this.buttonModifyInitMoney.Enabled = State;
                this.buttonDelete.Enabled = State;
            }
            this.buttonRefresh.Enabled = State;
            this.buttonClose.Enabled = State;
            this.buttonHelp.Enabled = State;
        }

        /// <summary>
        /// FirstActive is cleared before the load starts, so the one-time load does not run again
        /// when the wait message or a dialog hands activation back to this form. Outside "选择" mode
        /// the form is maximized first, which triggers FormAccountInfo_Resize before the data
        /// arrives.
        /// </summary>
        private void FormAccountInfo_Activated(object sender, EventArgs e)
        {
            if (this.FirstActive)
            {
                if (this.RunningMode != "选择")
                {
                    base.WindowState = FormWindowState.Maximized;
                }
                base.Refresh();
                this.FirstActive = false;
                this.EnableButtons(false);
                ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
                message.Show();
                this.RefreshAccountList();
                message.Hide();
                this.EnableButtons(true);
                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// KeyPreview, set in FormAccountInfo_Load, lets this handler see Insert and Delete even
        /// while the grid has focus. Delete acts only while buttonDelete is enabled.
        /// </summary>
        private void FormAccountInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                this.buttonNew_Click(sender, EventArgs.Empty);
            }
            else if ((e.KeyCode == Keys.Delete) && this.buttonDelete.Enabled)
            {
                this.buttonDelete_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Without modify permission, the three editing buttons and their context-menu items are
        /// disabled. Enabled is not touched by the visibility changes in
        /// dataGridViewList_MouseDown, so those items stay disabled.
        /// </summary>
        private void FormAccountInfo_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
            if (!FormMain.currentStaffModifyPermission)
            {
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.buttonModifyInitMoney.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
                this.修改开户金额ToolStripMenuItem.Enabled = false;
            }
            base.Refresh();
        }

        /// <summary>
        /// Delta is old minus new, so growing the form by 100 pixels gives deltaWidth = -100 and
        /// moves Help and Close 100 pixels right. Layoutting is set around the grid resize so the
        /// column-width handler does not resize again.
        /// </summary>
        private void FormAccountInfo_Resize(object sender, EventArgs e)
        {
            int deltaWidth = this.WindowWidth - base.Width;
            int deltaHeigth = this.WindowHeight - base.Height;
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList, deltaWidth, deltaHeigth);
            this.Layoutting = false;
            this.buttonHelp.Left -= deltaWidth;
            this.buttonClose.Left -= deltaWidth;
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
        }

        /// <summary>
        /// Builds the controls. The context menu's item order fixes the indexes used in
        /// dataGridViewList_MouseDown. Each grid column's DataPropertyName must match a column name
        /// in the bound DataSet. buttonClose is the CancelButton, so Esc closes the form. The grid
        /// is read-only, single-select and row-selecting.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle style3 = new DataGridViewCellStyle();
            DataGridViewCellStyle style4 = new DataGridViewCellStyle();
            DataGridViewCellStyle style5 = new DataGridViewCellStyle();
            DataGridViewCellStyle style6 = new DataGridViewCellStyle();
            DataGridViewCellStyle style7 = new DataGridViewCellStyle();
            DataGridViewCellStyle style8 = new DataGridViewCellStyle();
            DataGridViewCellStyle style9 = new DataGridViewCellStyle();
            DataGridViewCellStyle style10 = new DataGridViewCellStyle();
            DataGridViewCellStyle style11 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormAccountInfo));
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonModify = new System.Windows.Forms.Button();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改开户金额ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.查看已删除资金账户ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.buttonModifyInitMoney = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.账户名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.资金账户全称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.开户余额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.开户行 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.当前余额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.账号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.联系人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.联系电话 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.说明 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            base.SuspendLayout();
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(0x2ae, 11);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(0x58, 0x17);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            this.buttonDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new System.Drawing.Point(0xcc, 11);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(0x63, 0x17);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            this.buttonModify.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonModify.Location = new System.Drawing.Point(0x69, 11);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(0x63, 0x17);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            this.buttonNew.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new System.Drawing.Point(6, 11);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(0x63, 0x17);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(0x24e, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new System.Drawing.Size(0xb2, 0x16);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new System.EventHandler(this.修改ToolStripMenuItem_Click);
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new System.Drawing.Size(0xb2, 0x16);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new System.EventHandler(this.删除ToolStripMenuItem_Click);
            System.Windows.Forms.ToolStripItemCollection items = this.contextMenuStrip.Items;
            System.Windows.Forms.ToolStripItem[] toolStripItems = new System.Windows.Forms.ToolStripItem[] { this.新增ToolStripMenuItem, this.修改ToolStripMenuItem, this.删除ToolStripMenuItem, this.修改开户金额ToolStripMenuItem, this.查看已删除资金账户ToolStripMenuItem };
            items.AddRange(toolStripItems);
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(0xb3, 0x72);
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(0xb2, 0x16);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            this.修改开户金额ToolStripMenuItem.Name = "修改开户金额ToolStripMenuItem";
            this.修改开户金额ToolStripMenuItem.Size = new System.Drawing.Size(0xb2, 0x16);
            this.修改开户金额ToolStripMenuItem.Text = "修改初始金额";
            this.修改开户金额ToolStripMenuItem.Click += new System.EventHandler(this.修改开户金额ToolStripMenuItem_Click);
            this.查看已删除资金账户ToolStripMenuItem.Name = "查看已删除资金账户ToolStripMenuItem";
            this.查看已删除资金账户ToolStripMenuItem.Size = new System.Drawing.Size(0xb2, 0x16);
            this.查看已删除资金账户ToolStripMenuItem.Text = "查看已删除资金账户";
            this.查看已删除资金账户ToolStripMenuItem.Click += new System.EventHandler(this.查看已删除资金账户ToolStripMenuItem_Click);
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(0x1f9, 11);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(0x38, 0x10);
            this.labelKeyTip.TabIndex = 0x2a;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            style.BackColor = Color.FromArgb(240, 240, 240);
            style.FormatProvider = new CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = style;
            this.dataGridViewList.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            style2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = System.Drawing.SystemColors.Control;
            style2.Font = new System.Drawing.Font("宋体", 9f, System.Drawing.FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = System.Drawing.SystemColors.WindowText;
            style2.FormatProvider = new CultureInfo("zh-CN");
            style2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            style2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            style2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = style2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            System.Windows.Forms.DataGridViewColumnCollection columns = this.dataGridViewList.Columns;
            System.Windows.Forms.DataGridViewColumn[] dataGridViewColumns = new System.Windows.Forms.DataGridViewColumn[] { this.账户名称, this.资金账户全称, this.开户余额, this.开户行, this.当前余额, this.账号, this.联系人, this.联系电话, this.说明 };
            columns.AddRange(dataGridViewColumns);
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(6, 0x29);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 0x17;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(0x300, 0x1c7);
            this.dataGridViewList.TabIndex = 13;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.CurrentCellChanged += new System.EventHandler(this.dataGridViewList_CurrentCellChanged);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellContentClick);
            this.buttonModifyInitMoney.Location = new System.Drawing.Point(0x12f, 11);
            this.buttonModifyInitMoney.Name = "buttonModifyInitMoney";
            this.buttonModifyInitMoney.Size = new System.Drawing.Size(0x63, 0x17);
            this.buttonModifyInitMoney.TabIndex = 7;
            this.buttonModifyInitMoney.Text = "修改初始金额&I";
            this.buttonModifyInitMoney.MouseLeave += new System.EventHandler(this.buttonModifyInitMoney_MouseLeave);
            this.buttonModifyInitMoney.Click += new System.EventHandler(this.buttonModifyInitMoney_Click);
            this.buttonModifyInitMoney.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyInitMoney_MouseMove);
            this.buttonModifyInitMoney.MouseHover += new System.EventHandler(this.buttonModifyInitMoney_MouseHover);
            this.buttonRefresh.Location = new System.Drawing.Point(0x192, 11);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(0x63, 0x17);
            this.buttonRefresh.TabIndex = 8;
            this.buttonRefresh.Text = "刷新&R";
            this.buttonRefresh.MouseLeave += new System.EventHandler(this.buttonRefresh_MouseLeave);
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            this.buttonRefresh.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefresh_MouseMove);
            this.buttonRefresh.MouseHover += new System.EventHandler(this.buttonRefresh_MouseHover);
            this.账户名称.DataPropertyName = "账户名称";
            style3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style3.FormatProvider = new CultureInfo("zh-CN");
            this.账户名称.DefaultCellStyle = style3;
            this.账户名称.HeaderText = "账户名称";
            this.账户名称.Name = "账户名称";
            this.账户名称.ReadOnly = true;
            this.资金账户全称.DataPropertyName = "资金账户全称";
            style4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style4.FormatProvider = new CultureInfo("zh-CN");
            this.资金账户全称.DefaultCellStyle = style4;
            this.资金账户全称.HeaderText = "资金账户全称";
            this.资金账户全称.Name = "资金账户全称";
            this.资金账户全称.ReadOnly = true;
            this.开户余额.DataPropertyName = "开户余额";
            style5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            style5.Format = "C2";
            style5.FormatProvider = new CultureInfo("zh-CN");
            style5.NullValue = null;
            this.开户余额.DefaultCellStyle = style5;
            this.开户余额.HeaderText = "初始金额";
            this.开户余额.Name = "开户余额";
            this.开户余额.ReadOnly = true;
            this.开户行.DataPropertyName = "开户行";
            style6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style6.FormatProvider = new CultureInfo("zh-CN");
            this.开户行.DefaultCellStyle = style6;
            this.开户行.HeaderText = "开户行";
            this.开户行.Name = "开户行";
            this.开户行.ReadOnly = true;
            this.当前余额.DataPropertyName = "当前余额";
            style7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            style7.Format = "C2";
            style7.NullValue = null;
            this.当前余额.DefaultCellStyle = style7;
            this.当前余额.HeaderText = "当前余额";
            this.当前余额.Name = "当前余额";
            this.当前余额.ReadOnly = true;
            this.账号.DataPropertyName = "账号";
            style8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style8.FormatProvider = new CultureInfo("zh-CN");
            this.账号.DefaultCellStyle = style8;
            this.账号.HeaderText = "账号";
            this.账号.Name = "账号";
            this.账号.ReadOnly = true;
            this.联系人.DataPropertyName = "联系人";
            style9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            style9.FormatProvider = new CultureInfo("zh-CN");
            this.联系人.DefaultCellStyle = style9;
            this.联系人.HeaderText = "联系人";
            this.联系人.Name = "联系人";
            this.联系人.ReadOnly = true;
            this.联系电话.DataPropertyName = "联系电话";
            style10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            style10.FormatProvider = new CultureInfo("zh-CN");
            this.联系电话.DefaultCellStyle = style10;
            this.联系电话.HeaderText = "联系电话";
            this.联系电话.Name = "联系电话";
            this.联系电话.ReadOnly = true;
            this.说明.DataPropertyName = "说明";
            style11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.说明.DefaultCellStyle = style11;
            this.说明.HeaderText = "说明";
            this.说明.Name = "说明";
            this.说明.ReadOnly = true;
            this.说明.Width = 200;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            base.ClientSize = new System.Drawing.Size(0x309, 0x1fa);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonRefresh);
            base.Controls.Add(this.buttonModifyInitMoney);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonDelete);
            base.Controls.Add(this.buttonModify);
            base.Controls.Add(this.buttonNew);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.dataGridViewList);
            base.Icon = (System.Drawing.Icon)manager.GetObject("$this.Icon");
            this.MinimumSize = new System.Drawing.Size(0x2b8, 200);
            base.Name = "FormAccountInfo";
            base.ShowInTaskbar = false;
            base.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "资金账户基本信息管理";
            base.Resize += new System.EventHandler(this.FormAccountInfo_Resize);
            base.Activated += new System.EventHandler(this.FormAccountInfo_Activated);
            base.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAccountInfo_KeyDown);
            base.Load += new System.EventHandler(this.FormAccountInfo_Load);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Disposes the designer container, which owns contextMenuStrip, before the base form
        /// releases its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The copy detaches the grid from FormMain.Account.AccountListDS, so later changes to 当前余额
        /// and the *DS edits stay local. AutoGenerateColumns is turned off before binding so only
        /// the designer's columns are shown. Balances and the "现金" color are applied after binding,
        /// because they work on the bound rows. On failure DS and the grid keep their previous
        /// contents.
        /// </summary>
        public void RefreshAccountList()
        {
            string ErrorString = "";
            if (FormMain.Account.Load(ref ErrorString))
            {
                this.DS = FormMain.Account.AccountListDS.Copy();
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.DS;
                this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                this.SetAccountBalance();
                this.SetDefaultDataColor();
            }
            else
            {
                ErrorString += "错误代码：0503111857。装载资金账户基本信息列表失败。\n";
                MessageBox.Show(this, ErrorString, "装载资金账户基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Compares case-insensitively but without trimming, unlike the *DS methods. Only the first
        /// match becomes current; when there is no match the current cell is unchanged.
        /// </summary>
        public void SelectRow(string AccountName)
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                string str = this.dataGridViewList[0, i].Value.ToString();
                if (AccountName.ToUpper() == str.ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Reloads the balance list, then for each row in DS scans it for the same 账户名称, ignoring
        /// case and surrounding spaces, and writes its 余额 into 当前余额. With 5 accounts and 5 balance
        /// rows that is at most 25 comparisons. Accounts with no balance row keep their old 当前余额
        /// value.
        /// </summary>
        public void SetAccountBalance()
        {
            string sRecordSetID = "";
            string ErrorString = "";
            // The BalanceListLoaded flag is cleared before GetMoneyAccountBalanceList is called.
            FormMain.Account.BalanceListLoaded = false;
            if (FormMain.Account.GetMoneyAccountBalanceList(ref ErrorString))
            {
                for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
                {
                    sRecordSetID = this.DS.Tables[0].Rows[i]["账户名称"].ToString();
                    for (int j = 0; j < FormMain.Account.AccountBalanceListDS.Tables[0].Rows.Count; j++)
                    {
                        string str3 = FormMain.Account.AccountBalanceListDS.Tables[0].Rows[j]["账户名称"].ToString();
                        if (sRecordSetID.Trim().ToUpper() == str3.Trim().ToUpper())
                        {
                            decimal num3 = decimal.Parse(FormMain.Account.AccountBalanceListDS.Tables[0].Rows[j]["余额"].ToString());
                            this.DS.Tables[0].Rows[i]["当前余额"] = num3;
                            break;
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show(this, ErrorString, "装载资金账户当前余额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Only the first "现金" row found is grayed; the loop stops there.
        /// </summary>
        private void SetDefaultDataColor()
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (this.dataGridViewList[0, i].Value.ToString().Trim() == "现金")
                {
                    this.dataGridViewList[0, i].Style.ForeColor = Color.Gray;
                    break;
                }
            }
        }

        /// <summary>
        /// Matches column 0 exactly against CurrentKeyValue, with case and spaces counted. When
        /// nothing matches, the grid's own current cell after the sort stays.
        /// </summary>
        private void SetListFoucs()
        {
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
        /// Updates the first row with the same 账户名称, ignoring case and surrounding spaces. 开户日期 is
        /// kept in DS even though no grid column shows it. 当前余额 is not touched here; when no row
        /// matches, nothing changes.
        /// </summary>
        public void UpdateDS(string AccountName, string FullName, DateTime OpenDate, decimal OpenBalance, string OpenBank, string AccountID, string LinkMan, string PhoneNo, string Memo)
        {
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["账户名称"].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows[i]["资金账户全称"] = FullName;
                    this.DS.Tables[0].Rows[i]["开户日期"] = OpenDate;
                    this.DS.Tables[0].Rows[i]["开户余额"] = OpenBalance;
                    this.DS.Tables[0].Rows[i]["开户行"] = OpenBank;
                    this.DS.Tables[0].Rows[i]["账号"] = AccountID;
                    this.DS.Tables[0].Rows[i]["联系人"] = LinkMan;
                    this.DS.Tables[0].Rows[i]["联系电话"] = PhoneNo;
                    this.DS.Tables[0].Rows[i]["说明"] = Memo;
                    return;
                }
            }
        }

        /// <summary>
        /// Only 开户余额 is changed. buttonModifyInitMoney_Click calls SetAccountBalance after its
        /// dialog, which re-reads the 当前余额 values.
        /// </summary>
        public void UpdateDSBalance(string AccountName, decimal NewInitBalance)
        {
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["账户名称"].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.DS.Tables[0].Rows[i]["开户余额"] = NewInitBalance;
                    return;
                }
            }
        }

        /// <summary>
        /// ChoosedAccountName is read before RefreshAccountList, because rebinding the grid can
        /// move the current cell, and dataGridViewList_CurrentCellChanged would overwrite that
        /// field. The saved name is then selected in the reloaded list.
        /// </summary>
        private void ViewDeletedAccountInfo()
        {
            FormActiveAccount account = new FormActiveAccount();
            account.ShowDialog(this);
            string accountName = FormMain.ChoosedAccountName;
            this.RefreshAccountList();
            this.SelectRow(accountName);
            this.dataGridViewList.Focus();
        }
    }
}
