/*
 * Shows the shared staff list in a read-only grid. Outside mode 选择, it also lets the user edit
 * each employee's function rights in a checkbox tree built from the main window's menu bar. On
 * first activation RefreshAll builds the tree, copies the stored permission rows into DSPermission
 * and the staff list into DS, then binds the grid; binding and every later row change run
 * dataGridViewList_CurrentCellChanged, which redraws the tree for the current employee. User ticks
 * go through treeView_AfterCheck into DSPermission and set PermissionModified, while
 * PermissionTreeRefreshing marks ticks the code makes itself so they are not recorded.
 * SavePermission and CopyPermission send one employee's full list to FormMain.Staff and mark its
 * shared permission cache unloaded, and in mode 选择 the current row's name is left in
 * FormMain.ChoosedStaffName.
 */
namespace WindowsApplicationMain.StaffInfo
{
    using ClassLibraryCommon;
    using ClassLibraryOperation;
    using ClassLibraryUserInfo;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using WindowsApplicationMain;
    using WindowsApplicationMain.Login;

    /// <summary>
    /// The grid and the permission tree share one selection: whichever row is current decides whose
    /// rights the tree shows and whose rows InsertFunction and DeleteFunction change.
    /// </summary>
    public class FormStaffInfo : Form
    {
        /// <summary>
        /// Activated fires every time the form regains focus, so this flag keeps the one-time
        /// layout and data load from running again.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Set only by user ticks in treeView_AfterCheck. It is cleared by saving, copying,
        /// redrawing the tree and refused edits, and it drives the save prompts on row change and
        /// on closing.
        /// </summary>
        private bool PermissionModified;
        /// <summary>
        /// While true, treeView_AfterCheck ignores Checked changes, so tree redraws and ancestor
        /// ticks are not recorded as user edits.
        /// </summary>
        private bool PermissionTreeRefreshing;
        /// <summary>
        /// treeView_AfterCheck records ticks only while this is true, otherwise it undoes them. It
        /// is set through SetTreeNodesEnableState.
        /// </summary>
        private bool AllowLogin;
        /// <summary>
        /// This local copy of the staff list is bound to the grid. Each load replaces the whole
        /// object rather than refilling it, so the grid is rebound every time.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Holds every employee's permission rows as 员工姓名 and 功能名称 pairs. The tree is drawn from it
        /// and user ticks edit it.
        /// </summary>
        private DataSet DSPermission = new DataSet();
        /// <summary>
        /// Name of the employee whose tree was last drawn. The save prompts use it to name whose
        /// pending edits would be lost.
        /// </summary>
        private string LastStaffName = "";
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// Last pointer position recorded by a button's MouseMove, in form X and button-relative Y.
        /// The matching MouseHover reads it to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// True while ResizeDataGridView runs, so the column width changes it makes do not start
        /// another resize.
        /// </summary>
        private bool Layoutting;
        public string ReturnLoginName = "";
        public string ReturnStaffName = "";
        /// <summary>
        /// The first-column text of the current row, captured just before a header click sorts the
        /// grid.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// The value 选择 turns the form into a picker with no permission pane. Any other value gives
        /// the full editing screen.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// The menu bar of this window is the source for the permission tree.
        /// </summary>
        private FormMain MainWindow;
        private IContainer components;
        /// <summary>
        /// One label serves as the shortcut tip for every button. Each hover moves it and changes
        /// its text.
        /// </summary>
        private Label labelKeyTip;
        private Button buttonHelp;
        private Button buttonClose;
        private Button buttonDelete;
        private Button buttonModify;
        private Button buttonNew;
        private DataGridView dataGridViewList;
        private DataGridViewTextBoxColumn 员工姓名;
        private ToolStripMenuItem 新增ToolStripMenuItem;
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip;
        private DataGridViewTextBoxColumn 岗位;
        private DataGridViewTextBoxColumn 性别;
        private DataGridViewTextBoxColumn 身份证号;
        private DataGridViewTextBoxColumn 电话;
        private SplitContainer splitContainerMain;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabControl tabControl2;
        private TabPage tabPage2;
        private TreeView treeView;
        private Button buttonRestore;
        private Button buttonSave;
        private Button buttonCopyTo;
        private Button buttonRefresh;

        /// <summary>
        /// MainWindow stays null with this constructor. LoadPermissionTree reads it, so this form
        /// suits only mode 选择, where the tree is never built.
        /// </summary>
        public FormStaffInfo(string Mode)
        {
            this.InitializeComponent();
            // The size set by InitializeComponent is recorded here before any resize happens.
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
            this.RunningMode = Mode;
        }

        /// <summary>
        /// Use this constructor for any mode other than 选择, because LoadPermissionTree reads
        /// MainWindow.menuStrip1.
        /// </summary>
        public FormStaffInfo(string Mode, FormMain mainWindow)
        {
            this.InitializeComponent();
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
            this.RunningMode = Mode;
            this.MainWindow = mainWindow;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// buttonClose is also the form's CancelButton, so Escape runs this too. In mode 选择,
        /// closing leaves the last current row in FormMain.ChoosedStaffName.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // The dialog gets an empty name here, where Modify passes the selected name. It also
            // gets this form, so it can reach the public list methods below.
            FormInputStaffInfo info = new FormInputStaffInfo(this, "");
            info.ShowDialog(this);
            // Focus goes back to the grid, so arrow keys, Enter, Insert and Delete keep working
            // after the dialog closes.
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// The tip appears 20 pixels right of and below the last pointer point. Its text names the
        /// Alt mnemonic that the &amp; in the caption 新增&amp;N gives.
        /// </summary>
        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+N";
            this.labelKeyTip.Show();
        }

        private void buttonNew_MouseLeave(object sender, EventArgs e)
        {
            // Every button hides the shared tip on leave, so only one tip is visible at a time.
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// X is turned into form coordinates using the button's Left. Y stays relative to the
        /// button, which is placed near the top of the form.
        /// </summary>
        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // For example, a pointer at (10, 5) over New, whose Left is 6, gives MouseX 16 and
            // MouseY 5, so the tip is drawn at (36, 25).
            this.MouseX = e.X + this.buttonNew.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// 未知经手人 cannot be edited. After the dialog, the row-change handler runs again, so the tree
        /// and tab title follow any change to name or position.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            // CurrentRow is null when the grid is empty or nothing is current.
            if (this.dataGridViewList.CurrentRow != null)
            {
                // Column 0 is 员工姓名. The name goes to the dialog untrimmed, and is trimmed only for
                // the reserved-name check.
                string currentRowStaffName = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                if (currentRowStaffName.Trim() == "未知经手人")
                {
                    MessageBox.Show(this, "“未知经手人”是系统保留的员工信息，您不能修改这个员工的基本信息。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    FormInputStaffInfo info = new FormInputStaffInfo(this, currentRowStaffName);
                    info.ShowDialog(this);
                    // The handler is called directly because an edit in the dialog may not move
                    // the current cell, so no CurrentCellChanged event would fire.
                    this.dataGridViewList_CurrentCellChanged(sender, e);
                    this.dataGridViewList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改基本信息的员工。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonModify_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement as the other hover handlers. Only the Alt+M text differs.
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
            // With Modify's Left at 86, a pointer at X=40 gives MouseX 126 and a tip at 146.
            this.MouseX = e.X + this.buttonModify.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// There are three reserved cases: 管理员, 未知经手人, and the staff account of the current login,
        /// which is read from the user info string. Names are trimmed before comparing.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                // The logged-in user's staff name is parsed from the shared user info string. Only
                // the self-delete check below needs it.
                ClassUserInfo info = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // The name is trimmed once, so the reserved checks also match a stored " 管理员".
                // DeleteStaffInfo then receives this trimmed text.
                string str = (this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string).Trim();
                if (str == "管理员")
                {
                    MessageBox.Show(this, "“管理员”是系统保留的员工信息，系统需要管理员进行系统的维护与管理，不能删除管理员。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (str == "未知经手人")
                {
                    MessageBox.Show(this, "“未知经手人”是系统保留的员工信息，您不能删除这个员工的基本信息。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (str == info.StaffName)
                {
                    MessageBox.Show(this, "“" + str + "”是您正在使用的员工账户，您不能删除当前登录的员工账户。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else if (MessageBox.Show(this, "是否删除员工姓名为 “" + str + "” 的员工基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    this.DeleteStaffInfo(str);
                    this.dataGridViewList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的员工。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDelete_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+D.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+D";
            this.labelKeyTip.Show();
        }

        private void buttonDelete_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            // Delete's Left is 166, so X=10 inside it gives MouseX 176.
            this.MouseX = e.X + this.buttonDelete.Left;
            this.MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+H.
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
            // Help's Left is 689 and it is 88 wide. At the far edge MouseX is 777, so the 56-wide
            // tip spans 797 to 853 and stays inside the client area without the shift that Close
            // uses.
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+Q.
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
        /// The Close button sits at the right edge, so the tip is shifted 64 to the left. For
        /// example, Close's Left is 785 and it is 88 wide. At the far edge, the tip starts at
        /// 785+88-64+20=829 and ends at 885. Without the shift it would span 893 to 949, past the
        /// 879-wide client area.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = (e.X + this.buttonClose.Left) - 64;
            this.MouseY = e.Y;
        }

        private void buttonSave_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+S.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+S";
            this.labelKeyTip.Show();
        }

        private void buttonSave_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonSave_MouseMove(object sender, MouseEventArgs e)
        {
            // Save's Left is 246. In mode 选择 Refresh is moved to this spot while Save is hidden.
            this.MouseX = e.X + this.buttonSave.Left;
            this.MouseY = e.Y;
        }

        private void buttonRestore_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+U.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+U";
            this.labelKeyTip.Show();
        }

        private void buttonRestore_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonRestore_MouseMove(object sender, MouseEventArgs e)
        {
            // Restore's Left is 326, so X=0 gives MouseX 326 and a tip at 346.
            this.MouseX = e.X + this.buttonRestore.Left;
            this.MouseY = e.Y;
        }

        private void buttonCopyTo_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+C.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+C";
            this.labelKeyTip.Show();
        }

        private void buttonCopyTo_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonCopyTo_MouseMove(object sender, MouseEventArgs e)
        {
            // CopyTo's Left is 406.
            this.MouseX = e.X + this.buttonCopyTo.Left;
            this.MouseY = e.Y;
        }

        private void buttonRefresh_MouseHover(object sender, EventArgs e)
        {
            // This is the same placement rule, with text Alt+R.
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
            // Refresh's Left is 486, or 246 once mode 选择 has moved it.
            this.MouseX = e.X + this.buttonRefresh.Left;
            this.MouseY = e.Y;
        }

        /// <summary>
        /// The source rights come from the local DSPermission, so unsaved ticks for the source are
        /// copied too. The destination's stored rights are replaced by this list.
        /// </summary>
        private void CopyPermission(string SStaffName, string DStaffName)
        {
            string ErrorMessage = "";
            ClassWaitMessage message = new ClassWaitMessage("正在保存数据，请稍候......");
            message.Show();
            // The login name belongs to the destination, because the rights are stored under the
            // destination's name and login.
            string LoginName = this.GetLoginName(DStaffName);
            // The filter selects only the source employee's rows. Doubling single quotes keeps a
            // name such as a'b from breaking DataTable.Select syntax.
            string filterExpression = "员工姓名='" + SStaffName.Replace("'", "''") + "'";
            DataRow[] rowArray = this.DSPermission.Tables[0].Select(filterExpression);
            System.Collections.ArrayList PermissionList = new System.Collections.ArrayList();
            for (int i = 0; i < rowArray.Length; i++)
            {
                string fuctionName = rowArray[i]["功能名称"].ToString();
                PermissionList.Add(fuctionName);
            }
            // The call passes the destination name with the source's function list, so the
            // destination ends up with exactly the source's set.
            if (FormMain.Staff.UpdateStaffPermissionList(DStaffName, LoginName, PermissionList, ref ErrorMessage))
            {
                FormMain.Staff.StaffPermissionListLoaded = false;
                // This is cleared before the selection moves to the destination, so the row change
                // shows no save prompt for the source.
                this.PermissionModified = false;
                // Making the destination current raises CurrentCellChanged when the name is found
                // in the grid. Because the shared cache was just marked unloaded,
                // SetPermissionTree then reloads DSPermission and draws the destination's stored
                // rights.
                this.SelectStaffName(DStaffName);
                message.Hide();
            }
            else
            {
                this.PermissionModified = false;
                MessageBox.Show(this, ErrorMessage, "复制员工权限信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The first row whose untrimmed name matches case-insensitively is removed.
        /// </summary>
        private void DeleteDS(string StaffName)
        {
            // The grid is bound to this table, so removing the row also removes it from the
            // display.
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                // Upper-casing both sides makes the compare case-insensitive. Leading or trailing
                // spaces still count.
                if (this.DS.Tables[0].Rows[i]["员工姓名"].ToString().ToUpper() == StaffName.ToUpper())
                {
                    this.DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Only the first match is removed. InsertFunction keeps names unique, so one match is all
        /// there is. Names are compared after trimming and upper-casing.
        /// </summary>
        private void DeleteFunction(string FunctionName)
        {
            // The row to remove is looked up under the grid's current employee, so this must run
            // while the edited employee is still current.
            string currentStaffName = this.GetCurrentStaffName();
            if (currentStaffName != "")
            {
                for (int i = 0; i < this.DSPermission.Tables[0].Rows.Count; i++)
                {
                    string str2 = this.DSPermission.Tables[0].Rows[i]["员工姓名"].ToString();
                    string str3 = this.DSPermission.Tables[0].Rows[i]["功能名称"].ToString();
                    if ((currentStaffName.Trim().ToUpper() == str2.Trim().ToUpper()) && (FunctionName.Trim().ToUpper() == str3.Trim().ToUpper()))
                    {
                        // The loop breaks right after RemoveAt, so the index shift that removal
                        // causes never affects a later comparison.
                        this.DSPermission.Tables[0].Rows.RemoveAt(i);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// The local row is removed only after the delete succeeds in storage. The row that is
        /// current after the removal is then selected.
        /// </summary>
        private void DeleteStaffInfo(string StaffName)
        {
            ClassWaitMessage message = new ClassWaitMessage("正在删除数据，请稍候......");
            message.Show();
            string ErrorMessage = "";
            // Storage is changed first. On failure the local grid keeps the row, so display and
            // storage stay in step.
            if (FormMain.Staff.Delete(StaffName, ref ErrorMessage))
            {
                this.DeleteDS(StaffName);
                // After the bound row is removed, the grid moves its current cell to a
                // neighbouring row. The Y value is -1 when no rows are left.
                int currentRow = this.dataGridViewList.CurrentCellAddress.Y;
                if (currentRow >= 0)
                {
                    this.dataGridViewList.CurrentRow.Selected = true;
                }
                message.Hide();
            }
            else
            {
                message.Hide();
                // The message from storage comes first and this form's own code and text are
                // appended after it.
                ErrorMessage = ErrorMessage + "错误代码：0503150052。删除员工基本信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "删除员工基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// RefreshAll disables every button while loading, so a click cannot start another action
        /// against half-loaded data.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonNew.Enabled = State;
            this.buttonModify.Enabled = State;
            this.buttonDelete.Enabled = State;
            this.buttonSave.Enabled = State;
            this.buttonRestore.Enabled = State;
            this.buttonCopyTo.Enabled = State;
            this.buttonRefresh.Enabled = State;
            this.buttonClose.Enabled = State;
            this.buttonHelp.Enabled = State;
        }

        /// <summary>
        /// Single quotes are doubled to fit DataTable.Select filter syntax. Filter comparison
        /// follows the table's CaseSensitive setting.
        /// </summary>
        private bool FunctionNameExist(string StaffName, string FunctionName)
        {
            // For example, StaffName a'b and FunctionName X give the filter 员工姓名='a''b' AND
            // 功能名称='X'.
            bool flag = false;
            string filterExpression = "员工姓名='" + StaffName.Replace("'", "''") + "' AND 功能名称='" + FunctionName.Replace("'", "''") + "'";
            // Any number of matching rows above zero counts as present.
            if (this.DSPermission.Tables[0].Select(filterExpression).Length > 0)
            {
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// FirstActive makes this run once. Selection mode hides the permission pane and buttons
        /// and moves Refresh into Save's place. Other modes open maximized.
        /// </summary>
        private void FormStaffInfo_Activated(object sender, EventArgs e)
        {
            if (this.FirstActive)
            {
                this.FirstActive = false;
                if (this.RunningMode == "选择")
                {
                    // Collapsing Panel2 hides the permission tree and lets the grid take the whole
                    // split container.
                    this.splitContainerMain.Panel2Collapsed = true;
                    this.buttonSave.Visible = false;
                    this.buttonRestore.Visible = false;
                    this.buttonCopyTo.Visible = false;
                    // Refresh takes Save's x of 246, which closes the gap that the three hidden
                    // buttons leave.
                    this.buttonRefresh.Left= this.buttonSave.Left;
                }
                else
                {
                    // The window is maximized before loading, so the grid is sized for the final
                    // layout when data arrives.
                    base.WindowState = FormWindowState.Maximized;
                    base.Refresh();
                }
                // RefreshAll runs after the mode-specific layout, and it checks the same
                // RunningMode to skip the permission work in mode 选择.
                this.RefreshAll();
            }
        }

        /// <summary>
        /// Closing is never cancelled here. Answering No drops the unsaved edits.
        /// </summary>
        private void FormStaffInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // LastStaffName is empty until a row has been shown, so a form closed before any row
            // change never prompts.
            if (this.PermissionModified && (this.LastStaffName != ""))
            {
                DialogResult result = MessageBox.Show(this, "您修改的“" + this.LastStaffName + "”的权限设置尚未保存，是否保存？", "是否保存", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // The save goes under LastStaffName, the employee whose tree was last drawn
                    // and whose rows the user ticked.
                    this.SavePermission(this.LastStaffName);
                }
            }
        }

        /// <summary>
        /// KeyPreview is set in Load so these keys reach the form before its controls. Insert
        /// always opens a new entry, while Delete runs only when its button is enabled.
        /// </summary>
        private void FormStaffInfo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                // New runs in every mode, because mode 选择 keeps the New button visible.
                this.buttonNew_Click(sender, e);
            }
            else if ((e.KeyCode == Keys.Delete) && this.buttonDelete.Enabled)
            {
                this.buttonDelete_Click(sender, e);
            }
        }

        private void FormStaffInfo_Load(object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // The form gets key events before the focused control, so Insert and Delete work from
            // the grid.
            base.KeyPreview = true;
        }

        private void FormStaffInfo_Resize(object sender, EventArgs e)
        {
            int width = base.Width;
            int height = base.Height;
            // The flag keeps the column width changes made by the resize from running
            // ResizeDataGridView again through ColumnWidthChanged.
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            this.Layoutting = false;
            // The new size is recorded after every resize.
            this.WindowWidth = base.Width;
            this.WindowHeight = base.Height;
        }

        /// <summary>
        /// This returns the 岗位 text of the current row, or an empty string with no current cell.
        /// Restore and the row-change handler compare it with 尚未设置岗位 to lock the tree.
        /// </summary>
        private string GetCurrentPosition()
        {
            string str = "";
            if (this.dataGridViewList.CurrentCell != null)
            {
                int currentRow = this.dataGridViewList.CurrentCellAddress.Y;
                str = this.dataGridViewList["岗位", currentRow].Value.ToString();
            }
            return str;
        }

        /// <summary>
        /// This returns an empty string when no cell is current, and callers treat that as no
        /// selection.
        /// </summary>
        private string GetCurrentStaffName()
        {
            string str = "";
            if (this.dataGridViewList.CurrentCell != null)
            {
                int currentRow = this.dataGridViewList.CurrentCellAddress.Y;
                // The column is found by name, so this does not depend on column order.
                str = this.dataGridViewList["员工姓名", currentRow].Value.ToString();
            }
            return str;
        }

        /// <summary>
        /// This reads the shared staff list, not the local copy. It returns an empty string when no
        /// name matches after trimming and upper-casing.
        /// </summary>
        private string GetLoginName(string StaffName)
        {
            // The scan is linear and the first match wins, so if two names differ only in case or
            // spacing, the earlier row's login is used.
            string str = "";
            for (int i = 0; i < FormMain.Staff.StaffListDS.Tables[0].Rows.Count; i++)
            {
                string str2 = FormMain.Staff.StaffListDS.Tables[0].Rows[i]["员工姓名"].ToString();
                if (StaffName.Trim().ToUpper() == str2.Trim().ToUpper())
                {
                    // 登录名称 holds either a real login or the marker 禁止登录 that buttonCopyTo_Click
                    // checks for.
                    str = FormMain.Staff.StaffListDS.Tables[0].Rows[i]["登录名称"].ToString();
                    break;
                }
            }
            return str;
        }

        /// <summary>
        /// Creates and wires every control. The grid is read-only, full-row, single-select, and its
        /// five columns bind to DS by DataPropertyName. The context menu order New, Modify, Delete
        /// fixes the indexes that dataGridViewList_MouseDown uses. The tree shows checkboxes and
        /// raises AfterCheck and NodeMouseClick. Close is the CancelButton, and the form starts at
        /// a manual position. Each button shares one MouseMove, MouseHover and MouseLeave pattern
        /// with labelKeyTip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            DataGridViewCellStyle style = new DataGridViewCellStyle();
            DataGridViewCellStyle style2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormStaffInfo));
            this.labelKeyTip = new Label();
            this.buttonHelp = new Button();
            this.buttonClose = new Button();
            this.buttonDelete = new Button();
            this.buttonModify = new Button();
            this.buttonNew = new Button();
            this.dataGridViewList = new DataGridView();
            this.员工姓名 = new DataGridViewTextBoxColumn();
            this.岗位 = new DataGridViewTextBoxColumn();
            this.性别 = new DataGridViewTextBoxColumn();
            this.身份证号 = new DataGridViewTextBoxColumn();
            this.电话 = new DataGridViewTextBoxColumn();
            this.contextMenuStrip = new ContextMenuStrip(this.components);
            this.新增ToolStripMenuItem = new ToolStripMenuItem();
            this.修改ToolStripMenuItem = new ToolStripMenuItem();
            this.删除ToolStripMenuItem = new ToolStripMenuItem();
            this.splitContainerMain = new SplitContainer();
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabControl2 = new TabControl();
            this.tabPage2 = new TabPage();
            this.treeView = new TreeView();
            this.buttonRestore = new Button();
            this.buttonSave = new Button();
            this.buttonCopyTo = new Button();
            this.buttonRefresh = new Button();
            ((ISupportInitialize) this.dataGridViewList).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.splitContainerMain.Panel1.SuspendLayout();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            base.SuspendLayout();
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new Point(620, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x38, 0x10);
            this.labelKeyTip.TabIndex = 14;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new Point(0x2b1, 9);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 13;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(0x311, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x58, 0x17);
            this.buttonClose.TabIndex = 15;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonDelete.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonDelete.Location = new Point(0xa6, 9);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new Size(80, 0x17);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.MouseLeave += new EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseMove += new MouseEventHandler(this.buttonDelete_MouseMove);
            this.buttonDelete.MouseHover += new EventHandler(this.buttonDelete_MouseHover);
            this.buttonModify.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonModify.Location = new Point(0x56, 9);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new Size(80, 0x17);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.MouseLeave += new EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.Click += new EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseMove += new MouseEventHandler(this.buttonModify_MouseMove);
            this.buttonModify.MouseHover += new EventHandler(this.buttonModify_MouseHover);
            this.buttonNew.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonNew.Location = new Point(6, 9);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new Size(80, 0x17);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.MouseLeave += new EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseMove += new MouseEventHandler(this.buttonNew_MouseMove);
            this.buttonNew.MouseHover += new EventHandler(this.buttonNew_MouseHover);
            this.dataGridViewList.AllowUserToAddRows = false;
            this.dataGridViewList.AllowUserToDeleteRows = false;
            style.BackColor = Color.FromArgb(240, 240, 240);
            style.FormatProvider = new CultureInfo("zh-CN");
            this.dataGridViewList.AlternatingRowsDefaultCellStyle = style;
            this.dataGridViewList.BackgroundColor = SystemColors.ActiveCaptionText;
            style2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            style2.BackColor = SystemColors.Control;
            style2.Font = new Font("宋体", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            style2.ForeColor = SystemColors.WindowText;
            style2.FormatProvider = new CultureInfo("zh-CN");
            style2.SelectionBackColor = SystemColors.Highlight;
            style2.SelectionForeColor = SystemColors.HighlightText;
            style2.WrapMode = DataGridViewTriState.True;
            this.dataGridViewList.ColumnHeadersDefaultCellStyle = style2;
            this.dataGridViewList.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewList.Columns.AddRange(new DataGridViewColumn[] { this.员工姓名, this.岗位, this.性别, this.身份证号, this.电话 });
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Dock = DockStyle.Fill;
            this.dataGridViewList.Location = new Point(3, 3);
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 0x17;
            this.dataGridViewList.ScrollBars = ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new Size(650, 0x1af);
            this.dataGridViewList.TabIndex = 0x13;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.MouseDown += new MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.KeyDown += new KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.CurrentCellChanged += new EventHandler(this.dataGridViewList_CurrentCellChanged);
            this.dataGridViewList.ColumnWidthChanged += new DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.Resize += new EventHandler(this.dataGridViewList_Resize);
            this.员工姓名.DataPropertyName = "员工姓名";
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.FormatProvider = new CultureInfo("zh-CN");
            this.员工姓名.DefaultCellStyle = dataGridViewCellStyle5;
            this.员工姓名.HeaderText = "员工姓名";
            this.员工姓名.Name = "员工姓名";
            this.员工姓名.ReadOnly = true;
            this.岗位.DataPropertyName = "岗位";
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.FormatProvider = new CultureInfo("zh-CN");
            this.岗位.DefaultCellStyle = dataGridViewCellStyle6;
            this.岗位.HeaderText = "岗位";
            this.岗位.Name = "岗位";
            this.岗位.ReadOnly = true;
            this.性别.DataPropertyName = "性别";
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle7.FormatProvider = new CultureInfo("zh-CN");
            this.性别.DefaultCellStyle = dataGridViewCellStyle7;
            this.性别.HeaderText = "性别";
            this.性别.Name = "性别";
            this.性别.ReadOnly = true;
            this.性别.Width = 50;
            this.身份证号.DataPropertyName = "身份证号";
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle8.FormatProvider = new CultureInfo("zh-CN");
            this.身份证号.DefaultCellStyle = dataGridViewCellStyle8;
            this.身份证号.HeaderText = "身份证号";
            this.身份证号.Name = "身份证号";
            this.身份证号.ReadOnly = true;
            this.电话.DataPropertyName = "电话";
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle9.FormatProvider = new CultureInfo("zh-CN");
            this.电话.DefaultCellStyle = dataGridViewCellStyle9;
            this.电话.HeaderText = "电话";
            this.电话.Name = "电话";
            this.电话.ReadOnly = true;
            this.contextMenuStrip.Items.AddRange(new ToolStripItem[] { this.新增ToolStripMenuItem, this.修改ToolStripMenuItem, this.删除ToolStripMenuItem });
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new Size(0x5f, 70);
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new Size(0x5e, 0x16);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new EventHandler(this.新增ToolStripMenuItem_Click);
            this.修改ToolStripMenuItem.Name = "修改ToolStripMenuItem";
            this.修改ToolStripMenuItem.Size = new Size(0x5e, 0x16);
            this.修改ToolStripMenuItem.Text = "修改";
            this.修改ToolStripMenuItem.Click += new EventHandler(this.修改ToolStripMenuItem_Click);
            this.删除ToolStripMenuItem.Name = "删除ToolStripMenuItem";
            this.删除ToolStripMenuItem.Size = new Size(0x5e, 0x16);
            this.删除ToolStripMenuItem.Text = "删除";
            this.删除ToolStripMenuItem.Click += new EventHandler(this.删除ToolStripMenuItem_Click);
            this.splitContainerMain.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.splitContainerMain.Location = new Point(6, 0x26);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Panel1.Controls.Add(this.tabControl1);
            this.splitContainerMain.Panel2.Controls.Add(this.tabControl2);
            this.splitContainerMain.Size = new Size(0x363, 0x1ce);
            this.splitContainerMain.SplitterDistance = 0x298;
            this.splitContainerMain.TabIndex = 0x11;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabControl1.Location = new Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new Size(0x298, 0x1ce);
            this.tabControl1.TabIndex = 0x11;
            this.tabPage1.Controls.Add(this.dataGridViewList);
            this.tabPage1.Location = new Point(4, 0x15);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new Padding(3);
            this.tabPage1.Size = new Size(0x290, 0x1b5);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "员工基本信息";
            this.tabPage1.UseVisualStyleBackColor = true;
            this.tabControl2.Controls.Add(this.tabPage2);
            this.tabControl2.Dock = DockStyle.Fill;
            this.tabControl2.Location = new Point(0, 0);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new Size(0xc7, 0x1ce);
            this.tabControl2.TabIndex = 0x15;
            this.tabPage2.Controls.Add(this.treeView);
            this.tabPage2.Location = new Point(4, 0x15);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new Padding(3);
            this.tabPage2.Size = new Size(0xbf, 0x1b5);
            this.tabPage2.TabIndex = 0;
            this.tabPage2.Text = "员工权限";
            this.tabPage2.UseVisualStyleBackColor = true;
            this.treeView.CheckBoxes = true;
            this.treeView.Dock = DockStyle.Fill;
            this.treeView.Location = new Point(3, 3);
            this.treeView.Name = "treeView";
            this.treeView.Size = new Size(0xb9, 0x1af);
            this.treeView.TabIndex = 0x17;
            this.treeView.AfterCheck += new TreeViewEventHandler(this.treeView_AfterCheck);
            this.treeView.NodeMouseClick += new TreeNodeMouseClickEventHandler(this.treeView_NodeMouseClick);
            this.buttonRestore.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRestore.Location = new Point(0x146, 9);
            this.buttonRestore.Name = "buttonRestore";
            this.buttonRestore.Size = new Size(80, 0x17);
            this.buttonRestore.TabIndex = 9;
            this.buttonRestore.Text = "恢复权限&U";
            this.buttonRestore.MouseLeave += new EventHandler(this.buttonRestore_MouseLeave);
            this.buttonRestore.Click += new EventHandler(this.buttonRestore_Click);
            this.buttonRestore.MouseMove += new MouseEventHandler(this.buttonRestore_MouseMove);
            this.buttonRestore.MouseHover += new EventHandler(this.buttonRestore_MouseHover);
            this.buttonSave.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonSave.Location = new Point(0xf6, 9);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new Size(80, 0x17);
            this.buttonSave.TabIndex = 7;
            this.buttonSave.Text = "保存权限&S";
            this.buttonSave.MouseLeave += new EventHandler(this.buttonSave_MouseLeave);
            this.buttonSave.Click += new EventHandler(this.buttonSave_Click);
            this.buttonSave.MouseMove += new MouseEventHandler(this.buttonSave_MouseMove);
            this.buttonSave.MouseHover += new EventHandler(this.buttonSave_MouseHover);
            this.buttonCopyTo.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonCopyTo.Location = new Point(0x196, 9);
            this.buttonCopyTo.Name = "buttonCopyTo";
            this.buttonCopyTo.Size = new Size(80, 0x17);
            this.buttonCopyTo.TabIndex = 11;
            this.buttonCopyTo.Text = "复制权限&C";
            this.buttonCopyTo.MouseLeave += new EventHandler(this.buttonCopyTo_MouseLeave);
            this.buttonCopyTo.Click += new EventHandler(this.buttonCopyTo_Click);
            this.buttonCopyTo.MouseMove += new MouseEventHandler(this.buttonCopyTo_MouseMove);
            this.buttonCopyTo.MouseHover += new EventHandler(this.buttonCopyTo_MouseHover);
            this.buttonRefresh.ImageAlign = ContentAlignment.MiddleLeft;
            this.buttonRefresh.Location = new Point(0x1e6, 9);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new Size(80, 0x17);
            this.buttonRefresh.TabIndex = 12;
            this.buttonRefresh.Text = "刷新&R";
            this.buttonRefresh.MouseLeave += new EventHandler(this.buttonRefresh_MouseLeave);
            this.buttonRefresh.Click += new EventHandler(this.buttonRefresh_Click);
            this.buttonRefresh.MouseMove += new MouseEventHandler(this.buttonRefresh_MouseMove);
            this.buttonRefresh.MouseHover += new EventHandler(this.buttonRefresh_MouseHover);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x36f, 0x1fb);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonRefresh);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.buttonRestore);
            base.Controls.Add(this.buttonSave);
            base.Controls.Add(this.buttonCopyTo);
            base.Controls.Add(this.splitContainerMain);
            base.Controls.Add(this.buttonDelete);
            base.Controls.Add(this.buttonModify);
            base.Controls.Add(this.buttonNew);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x2fc, 200);
            base.Name = "FormStaffInfo";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "员工基本信息";
            base.Resize += new EventHandler(this.FormStaffInfo_Resize);
            base.Activated += new EventHandler(this.FormStaffInfo_Activated);
            base.FormClosing += new FormClosingEventHandler(this.FormStaffInfo_FormClosing);
            base.KeyDown += new KeyEventHandler(this.FormStaffInfo_KeyDown);
            base.Load += new EventHandler(this.FormStaffInfo_Load);
            ((ISupportInitialize) this.dataGridViewList).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.splitContainerMain.Panel1.ResumeLayout(false);
            this.splitContainerMain.Panel2.ResumeLayout(false);
            this.splitContainerMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// The permission-management grant is stored under 员工基本信息. Nothing is added when no row is
        /// current or the same row already exists, so each name appears at most once per employee.
        /// </summary>
        private void InsertFunction(string FunctionName)
        {
            if (FunctionName == "生财宝 - 员工权限管理功能")
            {
                // This name mapping matches the one in treeView_NodeMouseClick, so both ways of
                // ticking that grant store the same function name.
                FunctionName = "员工基本信息";
            }
            string currentStaffName = this.GetCurrentStaffName();
            // Without a current row nothing is inserted. Because of the existence check, ticking a
            // node twice adds only one row.
            if ((currentStaffName != "") && !this.FunctionNameExist(currentStaffName, FunctionName))
            {
                // The new row carries the untrimmed grid name, the same text that SavePermission
                // later filters on.
                DataRow row = this.DSPermission.Tables[0].NewRow();
                row["员工姓名"] = currentStaffName;
                row["功能名称"] = FunctionName;
                this.DSPermission.Tables[0].Rows.Add(row);
            }
        }

        /// <summary>
        /// This mirrors one menu and its drop-down entries recursively. Only entries of the same
        /// type as the first drop-down entry are walked. Window commands and the staff screen are
        /// skipped here as well.
        /// </summary>
        private void InsertNode(ToolStripMenuItem MenuItem, ref TreeNode ParentNode)
        {
            string text = MenuItem.Text;
            // The node is added to the parent before its children are walked, so the tree keeps
            // the menu's own order.
            TreeNode child = new TreeNode(text);
            ParentNode.Nodes.Add(child);
            for (int i = 0; i < MenuItem.DropDownItems.Count; i++)
            {
                // Entries whose type differs from entry 0 are skipped, and the cast below relies
                // on that check.
                if (MenuItem.DropDownItems[i].GetType() == MenuItem.DropDownItems[0].GetType())
                {
                    ToolStripMenuItem item = (ToolStripMenuItem) MenuItem.DropDownItems[i];
                    text = item.Text;
                    // Empty captions, the staff screen and window commands get no node, so those
                    // functions can never be granted or revoked here.
                    if (((text != "") && (text != "员工基本信息")) && ((((text != "关闭(&C)") && (text != "还原(&R)")) && ((text != "最小化(&N)") && (text != "客服在线聊")))))
                    {
                        // Passing the new child as the parent places nested drop-down entries
                        // under their own menu's node.
                        this.InsertNode(item, ref child);
                    }
                }
            }
        }

        /// <summary>
        /// DS is a copy, so UpdateDS, AddDS and DeleteDS change only what this grid shows. They
        /// never change FormMain.Staff.StaffListDS.
        /// </summary>
        private bool LoadStaffList(ref string ErrorMessage)
        {
            bool flag = false;
            // On failure DS and the grid keep their previous contents, and the error code is
            // appended for the caller to show.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                // The old data set is emptied before replacement, so the grid drops the old rows
                // even before it is rebound.
                this.DS.Clear();
                // Copy gives this form its own rows, so local edits stay out of the shared list.
                this.DS = FormMain.Staff.StaffListDS.Copy();
                // Turning off AutoGenerateColumns keeps only the five designer columns. The other
                // DS columns, such as 登录密码, stay hidden.
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.DS;
                // Rebinding to the new table makes the grid pick a current cell, which raises
                // CurrentCellChanged.
                this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                flag = true;
                return flag;
            }
            ErrorMessage = ErrorMessage + "错误代码：0606081400。装载员工基本信息列表失败。\n";
            return flag;
        }

        /// <summary>
        /// DSPermission is a copy. Ticks stay local until SavePermission or CopyPermission sends
        /// them.
        /// </summary>
        private bool LoadStaffPermissionList(ref string ErrorMessage)
        {
            bool flag = false;
            // On failure DSPermission keeps its previous rows and ErrorMessage holds the reason.
            if (FormMain.Staff.LoadStaffPermission(ref ErrorMessage))
            {
                this.DSPermission.Clear();
                // This replaces the whole object, so every employee's unsaved ticks are dropped,
                // not only the current one's.
                this.DSPermission = FormMain.Staff.StaffPermissionListDS.Copy();
                flag = true;
            }
            return flag;
        }

        /// <summary>
        /// The root order is relied on by index elsewhere: 0 is management and 1 is POS. Only
        /// top-level menus that grant something are walked. Window commands, the staff screen
        /// itself, 窗口 and 帮助 are left out.
        /// </summary>
        private void LoadPermissionTree()
        {
            // BeginUpdate suspends redrawing while the whole tree is rebuilt.
            this.treeView.BeginUpdate();
            this.treeView.Nodes.Clear();
            TreeNode node = new TreeNode("生财宝 - 管理功能");
            TreeNode node2 = new TreeNode("生财宝 - 收款机(POS)功能");
            // MainWindow must be set here, which only the two-argument constructor does.
            for (int i = 0; i < this.MainWindow.menuStrip1.Items.Count; i++)
            {
                // Appending an empty string turns a null Text into "", so the filter treats it as
                // empty.
                string text = this.MainWindow.menuStrip1.Items[i].Text + "";
                if (((((((text != "") && (text != "员工基本信息")) && ((text != "关闭(&C)") && (text != "还原(&R)"))) && ((text != "最小化(&N)") && (text != "客服在线聊"))) && (text != "窗口")) && (text != "帮助")))
                {
                    // Items left after the filter are cast to ToolStripMenuItem.
                    ToolStripMenuItem menuItem = (ToolStripMenuItem)this.MainWindow.menuStrip1.Items[i];
                    // Every allowed top-level menu becomes a child of the management root.
                    this.InsertNode(menuItem, ref node);
                }
            }
            this.treeView.Nodes.Add(node);
            // The POS root is added with no children, and SetPermissionTree ticks it from a single
            // row.
            this.treeView.Nodes.Add(node2);
            this.treeView.EndUpdate();
        }

        /// <summary>
        /// Order matters here. The tree and the permission rows must exist before the staff list is
        /// bound, because binding raises CurrentCellChanged, which draws the tree from
        /// DSPermission. In selection mode only the staff list is loaded. Buttons stay disabled
        /// until loading ends.
        /// </summary>
        private void RefreshAll()
        {
            this.EnableButtons(false);
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            string ErrorMessage = "";
            if (this.RunningMode != "选择")
            {
                this.LoadPermissionTree();
                // Each step runs only if the previous one succeeded. A failure shows its message
                // and leaves the tree and grid as they were.
                if (this.LoadStaffPermissionList(ref ErrorMessage))
                {
                    if (this.LoadStaffList(ref ErrorMessage))
                    {
                        // The tree is expanded after the first draw so that every function is
                        // visible.
                        this.treeView.ExpandAll();
                        TreeNode node = this.treeView.Nodes[0];
                        this.treeView.SelectedNode = node;
                        message.Hide();
                        // Cleared after binding, so the initial draw never leaves a pending edit
                        // that would prompt on the next row change.
                        this.PermissionModified = false;
                    }
                    else
                    {
                        message.Hide();
                        MessageBox.Show(this, ErrorMessage, "装载员工基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    message.Hide();
                    MessageBox.Show(this, ErrorMessage, "装载员工权限列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // This runs in every mode. In mode 选择 it is the only load, and otherwise it loads and
            // binds the list a second time and greys the reserved rows.
            message.Show();
            this.RefreshStaffList();
            message.Hide();
            // Focus goes to the grid and buttons are re-enabled even when a load failed, so the
            // user can retry with Refresh.
            this.dataGridViewList.Focus();
            this.EnableButtons(true);
        }

        /// <summary>
        /// This loads the shared list, replaces DS and rebinds the grid, then greys the reserved
        /// rows. If the load fails, the grid keeps its old binding.
        /// </summary>
        public void RefreshStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                this.DS.Clear();
                this.DS = FormMain.Staff.StaffListDS.Copy();
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = this.DS;
                this.dataGridViewList.DataMember = this.DS.Tables[0].TableName;
                // Rebinding builds new grid rows without the earlier cell styles, so the grey
                // colour is applied again.
                this.SetDefaultDataColor();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0503111857。装载员工基本信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The name and position are read before reloading. The same lock rule as row selection
        /// applies: the administrator, or anyone without a position, cannot be edited.
        /// </summary>
        private void Restore()
        {
            // The name and position are captured before reloading, because the reload must not
            // change which employee is redrawn.
            string currentStaffName = this.GetCurrentStaffName();
            string currentPosition = this.GetCurrentPosition();
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            string ErrorMessage = "";
            if (this.LoadStaffPermissionList(ref ErrorMessage))
            {
                // With no current row the reloaded data is kept, but no tree is drawn.
                if (currentStaffName != "")
                {
                    // The guard covers both the redraw and the lock change, so AfterCheck records
                    // none of it.
                    this.PermissionTreeRefreshing = true;
                    this.SetPermissionTree(currentStaffName);
                    if ((currentStaffName.Trim() == "管理员") || (currentPosition.Trim() == "尚未设置岗位"))
                    {
                        this.SetTreeNodesEnableState(false);
                    }
                    else
                    {
                        this.SetTreeNodesEnableState(true);
                    }
                    this.PermissionTreeRefreshing = false;
                }
                message.Hide();
            }
            else
            {
                message.Hide();
                MessageBox.Show(this, ErrorMessage, "装载员工权限列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This sends the complete list of function names for one employee, not a difference. The
        /// login name comes from the shared staff list and is empty if the name is not found.
        /// </summary>
        private void SavePermission(string StaffName)
        {
            string ErrorMessage = "";
            ClassWaitMessage message = new ClassWaitMessage("正在保存数据，请稍候......");
            message.Show();
            // An empty login is still sent when the name is missing from the shared list.
            string LoginName = this.GetLoginName(StaffName);
            string filterExpression = "员工姓名='" + StaffName.Replace("'", "''") + "'";
            // Only this employee's rows are collected. For example, three rows for the employee
            // send a list of three names in table order.
            DataRow[] rowArray = this.DSPermission.Tables[0].Select(filterExpression);
            System.Collections.ArrayList PermissionList = new System.Collections.ArrayList();
            for (int i = 0; i < rowArray.Length; i++)
            {
                string fuctionName = rowArray[i]["功能名称"].ToString();
                PermissionList.Add(fuctionName);
            }
            if (FormMain.Staff.UpdateStaffPermissionList(StaffName, LoginName, PermissionList, ref ErrorMessage))
            {
                // Marking the shared cache as unloaded makes the next SetPermissionTree reload it
                // from storage.
                FormMain.Staff.StaffPermissionListLoaded = false;
                this.PermissionModified = false;
                message.Hide();
            }
            else
            {
                // The flag is cleared even when saving fails, so closing or switching rows will
                // not ask again.
                this.PermissionModified = false;
                MessageBox.Show(this, ErrorMessage, "保存员工权限信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Ticking a node also ticks and records every ancestor up to the management root, so a
        /// granted function always has its parent menus granted. The guard keeps those ancestor
        /// ticks from cascading down to siblings through AfterCheck.
        /// </summary>
        private void treeView_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only ticks are handled here. Unticking is handled by treeView_AfterCheck alone,
            // which also clears the children.
            if (e.Node.Checked)
            {
                // The guard stays set until the whole ancestor walk has finished.
                this.PermissionTreeRefreshing = true;
                TreeNode node = e.Node;
                string fuctionName = node.Text;
                if (node.Text == "生财宝 - 收款机(POS)功能")
                {
                    // The POS root has no parents to tick, so only its own row is added.
                    this.InsertFunction("生财宝 - 收款机(POS)功能");
                }
                else if (node.Text == "生财宝 - 员工权限管理功能")
                {
                    // This branch stores the same name that InsertFunction maps to.
                    this.InsertFunction("员工基本信息");
                }
                else
                {
                    // This stops at the management root, so every node other than the POS root
                    // must descend from it. The clicked node is inserted again here, which has no
                    // effect because InsertFunction skips duplicates.
                    while (node.Text != "生财宝 - 管理功能")
                    {
                        // For example, ticking leaf X under menu M does this: X is ticked and
                        // inserted, node becomes M, M is ticked and inserted, then the walk stops
                        // at the management root.
                        node.Checked = true;
                        this.InsertFunction(fuctionName);
                        node = node.Parent;
                        fuctionName = node.Text;
                    }
                    if (!this.treeView.Nodes[0].Checked)
                    {
                        // The management root is ticked and recorded once if it is not yet ticked.
                        this.treeView.Nodes[0].Checked = true;
                        this.InsertFunction("生财宝 - 管理功能");
                    }
                }
                this.PermissionTreeRefreshing = false;
            }
        }

        /// <summary>
        /// A header double-click has RowIndex -1 and is ignored.
        /// </summary>
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // In mode 选择 a double-click picks the row. CurrentCellChanged has already put its
                // name in FormMain.ChoosedStaffName.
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
        /// ResizeDataGridView changes column widths, which raises this event again. Layoutting
        /// stops that loop.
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
        /// This publishes the chosen name to FormMain.ChoosedStaffName in every mode. Before the
        /// tree is redrawn for the new row, unsaved edits belonging to LastStaffName are saved or
        /// dropped. The administrator and employees still marked 尚未设置岗位 get a read-only tree.
        /// </summary>
        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentCell != null)
            {
                // A cell whose value is null leaves the previous choice in place.
                if (this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    // The published name is trimmed, unlike the name passed to SetPermissionTree
                    // below.
                    FormMain.ChoosedStaffName = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
                if (this.RunningMode != "选择")
                {
                    int currentRow = this.dataGridViewList.CurrentCellAddress.Y;
                    if (this.dataGridViewList["员工姓名", currentRow].Value != null)
                    {
                        string StaffName = this.dataGridViewList["员工姓名", currentRow].Value.ToString();
                        // The tab title names the employee whose rights the tree now shows.
                        this.tabControl2.TabPages[0].Text = "员工 “" + StaffName.Trim() + "” 的权限";
                        // The position is read for the new row, so the lock check below uses the
                        // employee being shown.
                        string position = this.GetCurrentPosition();
                        if (this.PermissionModified && (this.LastStaffName != ""))
                        {
                            DialogResult result = MessageBox.Show(this, "您修改的“" + this.LastStaffName + "”的权限设置尚未保存，是否保存？", "是否保存", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // SavePermission marks the shared cache unloaded, so
                                // SetPermissionTree below reloads DSPermission before drawing the
                                // new row.
                                this.SavePermission(this.LastStaffName);
                                this.PermissionTreeRefreshing = true;
                                this.SetPermissionTree(StaffName);
                                // For example, a row 管理员 or a row whose 岗位 is 尚未设置岗位 sets the
                                // lock, and any other row unlocks the tree.
                                if ((StaffName.Trim() == "管理员") || (position.Trim() == "尚未设置岗位"))
                                {
                                    this.SetTreeNodesEnableState(false);
                                }
                                else
                                {
                                    this.SetTreeNodesEnableState(true);
                                }
                                this.PermissionTreeRefreshing = false;
                            }
                            else
                            {
                                // Restore reloads all permission rows from storage, which drops
                                // the previous employee's unsaved edits. It already draws the tree
                                // for the new current row, and the tree is then drawn again below.
                                this.Restore();
                                this.PermissionTreeRefreshing = true;
                                this.SetPermissionTree(StaffName);
                                if ((StaffName.Trim() == "管理员") || (position.Trim() == "尚未设置岗位"))
                                {
                                    this.SetTreeNodesEnableState(false);
                                }
                                else
                                {
                                    this.SetTreeNodesEnableState(true);
                                }
                                this.PermissionTreeRefreshing = false;
                            }
                        }
                        else
                        {
                            // With no pending edits, the tree is simply redrawn for the new row
                            // under the guard.
                            this.PermissionTreeRefreshing = true;
                            this.SetPermissionTree(StaffName);
                            if ((StaffName.Trim() == "管理员") || (position.Trim() == "尚未设置岗位"))
                            {
                                this.SetTreeNodesEnableState(false);
                            }
                            else
                            {
                                this.SetTreeNodesEnableState(true);
                            }
                            this.PermissionTreeRefreshing = false;
                        }
                        // This is updated only after the prompt, so the prompt names the employee
                        // whose edits are still in DSPermission.
                        this.LastStaffName = StaffName;
                    }
                }
            }
        }

        /// <summary>
        /// Enter is marked handled, so the grid does not move to the next row. In selection mode it
        /// closes the form, and the choice is left in FormMain.ChoosedStaffName.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData must equal Return exactly, so Enter pressed with a modifier key is not
            // caught here.
            if (e.KeyData == Keys.Return)
            {
                e.Handled = true;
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
        /// Context menu index 1 is Modify and index 2 is Delete, in AddRange order. 未知经手人 gets
        /// neither, and 管理员 gets Modify only. A right-click also makes the clicked row current
        /// unless it is already selected.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                // HitTest turns the click point into a row index. The index is -1 for headers and
                // for empty space below the rows.
                DataGridView.HitTestInfo info = this.dataGridViewList.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0)
                {
                    // Visibility is decided per click, because the same menu is shared by every
                    // row.
                    if (this.dataGridViewList[0, info.RowIndex].Value.ToString().Trim() != "未知经手人")
                    {
                        this.contextMenuStrip.Items[1].Visible = true;
                        if (this.dataGridViewList[0, info.RowIndex].Value.ToString().Trim() != "管理员")
                        {
                            this.contextMenuStrip.Items[2].Visible = true;
                        }
                        else
                        {
                            this.contextMenuStrip.Items[2].Visible = false;
                        }
                    }
                    else
                    {
                        this.contextMenuStrip.Items[1].Visible = false;
                        this.contextMenuStrip.Items[2].Visible = false;
                    }
                    // Setting CurrentCell raises CurrentCellChanged, so a right-click on another
                    // row can trigger the unsaved-edit prompt before the menu appears.
                    if (!this.dataGridViewList.Rows[info.RowIndex].Selected)
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, info.RowIndex];
                    }
                }
                else
                {
                    // Below the rows or on a header only New stays visible.
                    this.contextMenuStrip.Items[1].Visible = false;
                    this.contextMenuStrip.Items[2].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo info2 = this.dataGridViewList.HitTest(e.X, e.Y);
                // The current key is saved before a header click sorts the grid, so SetListFoucs
                // can select that row again after Sorted.
                if ((info2.Type == DataGridViewHitTestType.ColumnHeader) && (this.dataGridViewList.CurrentCell != null))
                {
                    // This stays null if the cell holds a non-string value. SetListFoucs then
                    // finds no match.
                    this.CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // Like the form resize handler, this sets Layoutting so the column width changes do
            // not re-enter.
            this.Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            this.Layoutting = false;
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            // Colors are reapplied first and the saved row is reselected second. Both follow the
            // new row order.
            this.SetDefaultDataColor();
            this.SetListFoucs();
        }

        /// <summary>
        /// Cell styles are applied again after every load and sort. 管理员 is greyed in the first two
        /// columns and 未知经手人 across all columns. The scan stops once two reserved rows have been
        /// greyed.
        /// </summary>
        private void SetDefaultDataColor()
        {
            // This counts the reserved rows greyed so far. The loop ends once both have been
            // handled.
            int num = 0;
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if ((this.dataGridViewList[0, i].Value.ToString().Trim() == "管理员") || (this.dataGridViewList[0, i].Value.ToString().Trim() == "未知经手人"))
                {
                    if (this.dataGridViewList[0, i].Value.ToString().Trim() == "管理员")
                    {
                        this.dataGridViewList[0, i].Style.ForeColor = Color.Gray;
                        // Column 1 is 岗位, so the administrator's name and position are greyed
                        // while the other cells keep their colour.
                        this.dataGridViewList[1, i].Style.ForeColor = Color.Gray;
                        num++;
                        if (num == 2)
                        {
                            break;
                        }
                    }
                    else
                    {
                        // Every column is greyed for 未知经手人, which cannot be modified or deleted.
                        for (int j = 0; j < this.dataGridViewList.ColumnCount; j++)
                        {
                            this.dataGridViewList[j, i].Style.ForeColor = Color.Gray;
                        }
                        num++;
                        if (num == 2)
                        {
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The match is exact and untrimmed against the saved key. If nothing matches, the grid
        /// keeps whatever current cell the sort left.
        /// </summary>
        private void SetListFoucs()
        {
            // For example, if the current row was 张 before sorting, the loop finds that text at
            // its new index and makes it current again.
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (this.dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Callers set PermissionTreeRefreshing first, so the Checked changes below are not
        /// recorded as edits. Nodes[0] must be the management root and Nodes[1] the POS root.
        /// </summary>
        private void SetPermissionTree(string StaffName)
        {
            bool flag = true;
            // The shared cache is reloaded only when a save or copy has marked it unloaded.
            // Otherwise the local DSPermission, with its unsaved ticks, is drawn as it is.
            if (!FormMain.Staff.StaffPermissionListLoaded)
            {
                string ErrorMessage = "";
                if (FormMain.Staff.LoadStaffPermission(ref ErrorMessage))
                {
                    this.DSPermission.Clear();
                    // The new copy replaces DSPermission for all employees.
                    this.DSPermission = FormMain.Staff.StaffPermissionListDS.Copy();
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "装载权限基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    flag = false;
                }
            }
            if (flag)
            {
                // The walk starts at the management root, and the POS root is handled separately
                // below.
                TreeNode node = this.treeView.Nodes[0];
                this.SetTreeNode(StaffName, ref node);
                // Redrawing counts as a clean state, so any edits made before the redraw no longer
                // prompt.
                this.PermissionModified = false;
                // The POS root is a single grant with no children, so it is set from its own row.
                // The administrator always has it.
                if (this.FunctionNameExist(StaffName, "生财宝 - 收款机(POS)功能") || (StaffName.Trim() == "管理员"))
                {
                    this.treeView.Nodes[1].Checked = true;
                }
                else
                {
                    this.treeView.Nodes[1].Checked = false;
                }
            }
        }

        /// <summary>
        /// The administrator gets every node ticked whatever rows exist. For anyone else, each node
        /// is matched by its text against 功能名称, so a function's stored name is its menu caption.
        /// </summary>
        private void SetTreeNode(string StaffName, ref TreeNode Node)
        {
            // Trimming means a stored " 管理员" also gets the full tick set.
            if (StaffName.Trim() == "管理员")
            {
                this.SelectNode(ref Node);
            }
            else
            {
                string functionName = Node.Text;
                // Every node is looked up against the rows, so a child can show ticked under an
                // unticked parent if the rows say so.
                if (this.FunctionNameExist(StaffName, functionName))
                {
                    Node.Checked = true;
                }
                else
                {
                    Node.Checked = false;
                }
                // The recursion visits every descendant, so the whole subtree reflects the stored
                // rows.
                for (int i = 0; i < Node.Nodes.Count; i++)
                {
                    TreeNode node = Node.Nodes[i];
                    this.SetTreeNode(StaffName, ref node);
                }
            }
        }

        /// <summary>
        /// Ticks the node and every descendant. SetTreeNode uses it for the administrator, and
        /// callers hold the guard so nothing is recorded.
        /// </summary>
        private void SelectNode(ref TreeNode Node)
        {
            Node.Checked = true;
            for (int i = 0; i < Node.Nodes.Count; i++)
            {
                TreeNode node = Node.Nodes[i];
                this.SelectNode(ref node);
            }
        }

        /// <summary>
        /// The name is matched after trimming and ignoring case, and the first matching row becomes
        /// current.
        /// </summary>
        public void SelectRow(string StafftName)
        {
            // For example, "  ab " finds a row holding "AB". The first such row becomes current,
            // which raises CurrentCellChanged.
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (StafftName.Trim().ToUpper() == this.dataGridViewList[0, i].Value.ToString().Trim().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void SelectStaffName(string StaffName)
        {
            // This works like SelectRow but reads the column by name. CopyPermission uses it to
            // show the destination.
            for (int i = 0; i < this.dataGridViewList.Rows.Count; i++)
            {
                string str = this.dataGridViewList["员工姓名", i].Value.ToString();
                if (StaffName.Trim().ToUpper() == str.Trim().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// This only sets the flag AfterCheck reads. The tree stays clickable, and blocked edits
        /// are undone in that handler.
        /// </summary>
        private void SetTreeNodesEnableState(bool State)
        {
            // The value is read at the moment of each tick, so it must be set after every redraw
            // for the row being shown.
            this.AllowLogin = State;
        }

        /// <summary>
        /// Changes the code makes itself are ignored while PermissionTreeRefreshing is set. A user
        /// tick or untick adds or removes the function row, then sets every child to the same
        /// state. Each child raises this handler again, so the whole subtree is recorded.
        /// </summary>
        private void treeView_AfterCheck(object sender, TreeViewEventArgs e)
        {
            if (!this.PermissionTreeRefreshing)
            {
                if (this.AllowLogin)
                {
                    // The node's caption is the function name stored in the rows.
                    string functionName = e.Node.Text;
                    if (e.Node.Checked)
                    {
                        this.InsertFunction(functionName);
                    }
                    else
                    {
                        this.DeleteFunction(functionName);
                    }
                    this.PermissionModified = true;
                    // For example, unticking a menu with three leaf children gives four
                    // DeleteFunction calls: one for the menu and one for each child.
                    for (int i = 0; i < e.Node.Nodes.Count; i++)
                    {
                        e.Node.Nodes[i].Checked = e.Node.Checked;
                    }
                }
                else
                {
                    // Editing is locked, so the click is undone with the guard set, which keeps
                    // the undo from being recorded. The administrator is reset to ticked, and an
                    // employee without a position to unticked.
                    string currentStaffName = this.GetCurrentStaffName();
                    // The current row decides which refusal applies. Any locked row other than 管理员
                    // is treated as having no position.
                    if (currentStaffName.Trim() == "管理员")
                    {
                        MessageBox.Show(this, "您不能修改管理员的权限。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.PermissionTreeRefreshing = true;
                        e.Node.Checked = true;
                        this.PermissionTreeRefreshing = false;
                        // The undo leaves no edit pending, so no save prompt follows.
                        this.PermissionModified = false;
                    }
                    else
                    {
                        MessageBox.Show(this, "您不能给尚未设置岗位的员工设置任何权限。\n\n如果您想要设置该员工的权限，请先使用员工基本信息功能为该员工设置岗位。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.PermissionTreeRefreshing = true;
                        e.Node.Checked = false;
                        this.PermissionTreeRefreshing = false;
                        this.PermissionModified = false;
                    }
                }
            }
        }

        private void 删除ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The menu items forward to the buttons, so they go through the same reserved-name
            // checks and prompts.
            this.buttonDelete_Click(sender, e);
        }

        private void 新增ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonNew_Click(sender, e);
        }

        private void 修改ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.buttonModify_Click(sender, e);
        }

        /// <summary>
        /// Nothing happens without a pending change, and no message is shown.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            string currentStaffName = this.GetCurrentStaffName();
            if (currentStaffName != "")
            {
                // Save needs a pending edit. Without one, nothing is sent and no message is shown.
                if (this.PermissionModified)
                {
                    this.SavePermission(currentStaffName);
                }
            }
            else
            {
                MessageBox.Show(this, "请您先选择需要修改的员工，修改其权限之后再做保存。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This drops unsaved ticks for the current row by reloading the stored rows.
        /// </summary>
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            // Restore keeps the current row and only replaces the permission rows and redraws the
            // tree.
            this.Restore();
        }

        /// <summary>
        /// The copy dialog's choice is read back from FormMain.ChoosedStaffName. A login name of
        /// 禁止登录 marks an employee who may not log in, so that employee cannot receive rights.
        /// </summary>
        private void buttonCopyTo_Click(object sender, EventArgs e)
        {
            string currentStaffName = this.GetCurrentStaffName();
            if (currentStaffName != "")
            {
                // The dialog's choice is read back from FormMain.ChoosedStaffName after it closes.
                FormCopyPermissionTo to = new FormCopyPermissionTo();
                to.ShowDialog(this);
                // An empty choice skips the copy without a message.
                if (FormMain.ChoosedStaffName != "")
                {
                    if (currentStaffName != FormMain.ChoosedStaffName)
                    {
                        string loginName = this.GetLoginName(FormMain.ChoosedStaffName);
                        // The login marker is looked up in the shared list for the chosen
                        // employee. A name missing from that list gives an empty login, which
                        // passes this check.
                        if (loginName != "禁止登录")
                        {
                            // The prompt warns that the destination's old rights are replaced and
                            // that the copy takes effect at once.
                            DialogResult result = MessageBox.Show(this, "您要将" + currentStaffName + "所有权限设置复制到" + FormMain.ChoosedStaffName + "，这个操作的结果是让" + FormMain.ChoosedStaffName + "拥有与" + currentStaffName + "相同的权限。\n\n请注意：" + FormMain.ChoosedStaffName + "原来具有的权限将被清除。复制操作立即生效并且不能恢复。\n\n请确认是否进行复制？", "请确认复制", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                this.CopyPermission(currentStaffName, FormMain.ChoosedStaffName);
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, "您选择的员工没有登录系统的权限，不能对其授予使用任何功能的权限。\n\n如果您想要为该员工设置系统功能的使用权限，请先使用员工基本信息功能为该员工设置登录名称和密码允许其登录。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您选择的是同一个员工。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择作为复制源的员工。", "选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// A name that trims to 管理员 is stored with one leading space. The reserved-name checks trim
        /// before comparing, so they still match it. The old row is found by a trimmed,
        /// case-insensitive compare, and only the first match is updated.
        /// </summary>
        public void UpdateDS(string OldStaffName, string StaffName, string LoginName, string TelNo, string Pwd, string ID, string Sex, DateTime Birthday, string Position, string Address, string Memo)
        {
            // The leading space is added before the compare loop, so the row is stored under the
            // spaced name.
            if (StaffName.Trim() == "管理员")
            {
                StaffName = " 管理员";
            }
            // The old name is matched trimmed and case-insensitively, so " 管理员" matches an
            // OldStaffName of 管理员.
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["员工姓名"].ToString().Trim().ToUpper() == OldStaffName.Trim().ToUpper())
                {
                    // Every editable column is overwritten from the arguments. Columns not listed
                    // keep their values.
                    this.DS.Tables[0].Rows[i]["员工姓名"] = StaffName;
                    this.DS.Tables[0].Rows[i]["登录名称"] = LoginName;
                    this.DS.Tables[0].Rows[i]["电话"] = TelNo;
                    this.DS.Tables[0].Rows[i]["登录密码"] = Pwd;
                    this.DS.Tables[0].Rows[i]["身份证号"] = ID;
                    this.DS.Tables[0].Rows[i]["性别"] = Sex;
                    this.DS.Tables[0].Rows[i]["岗位"] = Position;
                    this.DS.Tables[0].Rows[i]["住址"] = Address;
                    this.DS.Tables[0].Rows[i]["备注"] = Memo;
                    // 生日 is set from the DateTime argument. The grid does not show it.
                    this.DS.Tables[0].Rows[i]["生日"] = Birthday;
                    break;
                }
            }
        }

        /// <summary>
        /// The old name is matched untrimmed and case-insensitively, and only the first match is
        /// renamed.
        /// </summary>
        public void UpdateDSStaffName(string OldStaffName, string NewStaffName)
        {
            // Only 员工姓名 changes, and the other columns are left as they are.
            for (int i = 0; i < this.DS.Tables[0].Rows.Count; i++)
            {
                if (this.DS.Tables[0].Rows[i]["员工姓名"].ToString().ToUpper() == OldStaffName.ToUpper())
                {
                    this.DS.Tables[0].Rows[i]["员工姓名"] = NewStaffName;
                    break;
                }
            }
        }

        /// <summary>
        /// The row is copied from the shared list into the local grid data. Nothing happens if the
        /// name is not found there.
        /// </summary>
        public void AddDS(string StaffName)
        {
            // The name is matched exactly, after quotes are doubled, against the shared list that
            // storage loads fill.
            string filterExpression = "员工姓名='" + StaffName.Replace("'", "''") + "'";
            DataRow[] rowArray = FormMain.Staff.StaffListDS.Tables[0].Select(filterExpression);
            if (rowArray.Length > 0)
            {
                DataRow dr = rowArray[0];
                // ImportRow copies the row and its values into DS, the table the grid is bound to,
                // so the new employee appears at once.
                this.DS.Tables[0].ImportRow(dr);
            }
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Refresh reruns the whole first-activation load: it rebuilds the tree, reloads both
            // lists and rebinds the grid.
            this.RefreshAll();
        }
    }
}
