/*
 * Shows the cash registers (POS records) in a read-only grid and lets the user add, modify and
 * delete them, or open the list of deleted ones. The grid is bound to a private copy, DS, of
 * FormMain.POS.POSListDS. That copy is loaded once, on first activation, by RefreshPOSList, and is
 * then patched in place through the public AddDS, UpdateDS, DeleteDS and SelectRow. Modify and
 * delete are gated by FormMain.currentStaffModifyPermission, both in Load and in EnableButtons. In
 * "选择" mode, double-click or Enter closes the form rather than opening the editor, and the chosen
 * ID is left in FormMain.ChoosedPOSID, which CurrentCellChanged keeps current.
 */
using System;
using System.Data;
using System.Windows.Forms;

using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;
using WindowsApplicationMain;



namespace WindowsApplicationMain.WarehouseInfo
{
    public partial class FormPOSInfo : Form
    {
        #region 变量定义
        /// <summary>
        /// Previous form size; Resize subtracts the new size from these to get the delta, then
        /// stores the new size.
        /// </summary>
        int WindowWidth;
        int WindowHeight;
        /// <summary>
        /// Mouse position recorded by each button's MouseMove, with X shifted into form
        /// coordinates; MouseHover places the shortcut tip 20 pixels right of and below it.
        /// </summary>
        int MouseX;
        int MouseY;

        /// <summary>
        /// Activated fires every time the form regains focus; this flag limits the
        /// maximize-and-load step to the first activation.
        /// </summary>
        bool FirstActive = true;
        /// <summary>
        /// Set while column widths are being changed in code, so
        /// dataGridViewList_ColumnWidthChanged does not call ResizeDataGridView again from inside a
        /// resize.
        /// </summary>
        bool Layoutting;
        /// <summary>
        /// Holds the first-column value of the current row, captured on a header click before
        /// sorting; the Sorted handler uses it to reselect that row.
        /// </summary>
        string CurrentKeyValue = "";  //焦点的关键字段

        //Ctrl+Z撤消数据集合
        DataSet DS = new DataSet();

        /// <summary>
        /// "选择" means selection mode: the window is not maximized, and double-click or Enter closes
        /// it instead of editing.
        /// </summary>
        string RunningMode = "";
        #endregion

        #region 初始化
        public FormPOSInfo(string Mode)
        {
            InitializeComponent();

            // Read after InitializeComponent, so the first Resize delta is measured from the
            // designer size.
            WindowWidth = this.Width;
            WindowHeight = this.Height;

            RunningMode = Mode;
        }

        private void FormPOSInfo_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown see Insert and Delete even while the grid has focus.
            this.KeyPreview = true;

            //权限控制
            if (!FormMain.currentStaffModifyPermission)
            {
                // Without modify permission, the modify and delete buttons and menu items start
                // disabled; EnableButtons(true) later leaves the buttons off as well.
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;

                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }

            this.Refresh();
        }

        private void FormPOSInfo_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                // Maximizing raises Resize, which re-fits the grid and moves the Help and Close
                // buttons.
                if (RunningMode != "选择")
                {
                    this.WindowState = FormWindowState.Maximized;
                }
                this.Refresh();

                FirstActive = false;

                // Buttons stay disabled while the list loads under the wait message.
                EnableButtons(false);

                ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在装载数据，请稍候......");
                ClassWaitMessage1.Show();

                RefreshPOSList();

                ClassWaitMessage1.Hide();

                EnableButtons(true);

                dataGridViewList.Focus();
            }
        }

        //使能相应按钮
        private void EnableButtons(bool State)
        {
            buttonNew.Enabled = State;
            // Enabling re-checks the permission, so modify and delete turn on only for permitted
            // staff; disabling always turns them off.
            if (State)
            {
                //权限控制
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }
            else
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }

            buttonClose.Enabled = State;
            buttonHelp.Enabled = State;
        }

        #endregion

        #region 装载刷新
        /// <summary>
        /// FormMain.POS.Load fills POSListDS. On success a copy is bound to the grid; on failure
        /// the message gets an error code appended and is shown, and the grid keeps whatever it had
        /// before.
        /// </summary>
        public void RefreshPOSList()
        {
            string Message = "";

            if (FormMain.POS.Load(ref Message))
            {
                // Only the seven designer columns are shown, matched to table columns by
                // DataPropertyName.
                dataGridViewList.AutoGenerateColumns = false;

                DS.Clear();
                // The grid shows a copy, so later changes to POSListDS appear only after another
                // load or through AddDS, UpdateDS or DeleteDS.
                DS = FormMain.POS.POSListDS.Copy();
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                Message += "错误代码：0504061035。装载收款机基本信息列表失败。\x000A";
                MessageBox.Show(this, Message, "装载收款机基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 按键
        #region 业务功能点击事件
        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 holds the register ID.
                string POSID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                POSID = POSID.Trim();

                // Opens the editor with this form and the selected ID; buttonNew passes an empty
                // ID instead.
                FormInputPOSInfo FormInputPOSInfo = new FormInputPOSInfo(this, POSID);
                FormInputPOSInfo.ShowDialog(this);
                dataGridViewList.Focus();
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的收款机。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            FormInputPOSInfo FormInputPOSInfo = new FormInputPOSInfo(this, "");
            FormInputPOSInfo.ShowDialog(this);
            dataGridViewList.Focus();
        }

        //选择
        public void SelectRow(string POSID)
        {
            // Matching is trimmed and case-insensitive. The first match becomes the current cell,
            // which also updates ChoosedPOSID through CurrentCellChanged; if nothing matches, the
            // selection is unchanged.
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (POSID.Trim().ToUpper() == dataGridViewList[0, i].Value.ToString().Trim().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string POSID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                POSID = POSID.Trim();

                if (MessageBox.Show(this, "是否删除收款机编号为 “" + POSID + "” 的收款机基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在删除数据，请稍候......");
                    ClassWaitMessage1.Show();
                    DeletePOSInfo(POSID);
                    ClassWaitMessage1.Hide();

                    dataGridViewList.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的收款机。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 数据处理
        private void DeletePOSInfo(string POSID)
        {
            string Message = "";

            // The row is removed from the local copy only after FormMain.POS.Delete succeeds.
            if (FormMain.POS.Delete(POSID, ref Message))
            {
                DeleteDS(POSID);

                //不带滚动条只有带有焦点才能选定单行；焦点只能通过Cell才能设定；设定了Cell默认就寻定了Cell对应的行
                int DeleteRowIndex = dataGridViewList.CurrentCellAddress.Y;

                // The index is -1 when the grid is now empty, so nothing is selected.
                if (DeleteRowIndex >= 0)
                {
                    dataGridViewList.Rows[DeleteRowIndex].Selected = true;
                }
            }
            else
            {
                Message += "错误代码：0504061436。删除收款机基本信息失败。\x000A";
                MessageBox.Show(this, Message, "删除收款机基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #endregion

        #region 窗体大小自适应
        private void FormPOSInfo_Resize(object sender, EventArgs e)
        {
            // Delta is old minus new, so growing the form gives a negative value. For example,
            // widening from 800 to 1000 gives -200, and the Help and Close buttons move right by
            // 200.
            int WidthDelta = WindowWidth - this.Width;
            int HightDelta = WindowHeight - this.Height;

            // The resize changes column widths, which would otherwise re-enter the
            // ColumnWidthChanged handler.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref dataGridViewList, WidthDelta, HightDelta);
            Layoutting = false;

            //Button Shortcut
            buttonHelp.Left = buttonHelp.Left - WidthDelta;
            buttonClose.Left = buttonClose.Left - WidthDelta;

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }
        #endregion

        #region 菜单响应
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo _selectedCellInfo = dataGridViewList.HitTest(e.X, e.Y);

                // A right-click on a row shows Modify and Delete (items 1 and 2) and makes that
                // row current, so the menu acts on the row under the pointer; on the header or
                // empty space only New and the deleted-list item remain.
                if (_selectedCellInfo.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;

                    if (!dataGridViewList.Rows[_selectedCellInfo.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, _selectedCellInfo.RowIndex];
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
                DataGridView.HitTestInfo _selectedCellInfo = dataGridViewList.HitTest(e.X, e.Y);

                // The header click starts a sort; the current key is saved first so SetListFoucs
                // can restore the row afterwards.
                if (_selectedCellInfo.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (dataGridViewList.CurrentCell != null)
                    {
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                    }
                }
            }
        }

        /// <summary>
        /// The context menu items reuse the button handlers, so the same selection checks apply.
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
        #endregion

        #region 菜单响应
        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for a header double-click, which is ignored.
            if (e.RowIndex >= 0)
            {
                // ChoosedPOSID already holds this row's ID, set by CurrentCellChanged, so closing
                // is enough to return the choice.
                if (RunningMode == "选择")
                {
                    buttonClose_Click(sender, e);
                }
                else
                {
                    // The Enabled check keeps the editor from opening without permission or while
                    // loading.
                    if (this.buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }
        #endregion

        #region 快捷键提示
        /// <summary>
        /// Each hover tip shows the Alt shortcut from the button's &amp;-mnemonic text, at the
        /// position last recorded by MouseMove.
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

        private void buttonNew_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding its Left gives a form X; Y is left
            // button-relative.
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
            // The Close button is at the right edge. Shifting left by 64 keeps the 56-wide tip
            // inside the 780-wide client: e.X = 80 gives Left = 80+686-64+20 = 722, right edge
            // 778.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region Hot Key
        private void FormPOSInfo_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert always opens the new-record dialog; Delete acts only when the delete button
            // is enabled.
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
        }
        #endregion

        #region 数据集更新
        public void AddDS(string POSID)
        {
            //取入新增的数据
            string Filter = "POS机编号='" + (POSID ?? "").Replace("'", "''") + "'";
            // Single quotes are doubled so the ID stays a literal in the Select expression, and
            // null is treated as empty. The row is read from FormMain.POS.POSListDS, so it must
            // already be there; only the first match is imported.
            DataRow[] Rows = FormMain.POS.POSListDS.Tables[0].Select(Filter);

            if (Rows.Length > 0)
            {
                DataRow NewRow = Rows[0];
                DS.Tables[0].ImportRow(NewRow);
            }
        }

        /// <summary>
        /// Finds the first row whose ID matches OldPOSID (trimmed, case-insensitive) and overwrites
        /// six columns; 对应资金账户 is left as it was. No match changes nothing.
        /// </summary>
        public void UpdateDS(string OldPOSID, string POSID, string Warehouse, string Staff, string printer, string printerPort, string Memo)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["POS机编号"].ToString().Trim().ToUpper() == OldPOSID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["POS机编号"] = POSID;
                    DS.Tables[0].Rows[i]["仓库"] = Warehouse;
                    DS.Tables[0].Rows[i]["负责人"] = Staff;

                    DS.Tables[0].Rows[i]["打印机型号"] = printer;
                    DS.Tables[0].Rows[i]["打印机端口"] = printerPort;

                    DS.Tables[0].Rows[i]["说明"] = Memo;

                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first row with a matching ID, trimmed and case-insensitive; the row leaves
        /// the collection at once instead of being marked deleted.
        /// </summary>
        public void DeleteDS(string POSID)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["POS机编号"].ToString().Trim().ToUpper() == POSID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }
        #endregion

        #region 调整列宽自适应
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A user dragging a column width triggers a re-fit of the grid; the flag stops the
            // widths set by ResizeDataGridView from re-entering here.
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }
        #endregion

        #region 排序后设置Focus
        /// <summary>
        /// Unlike SelectRow, this compares exactly and case-sensitively. If CurrentKeyValue is
        /// empty or not found, the current cell stays where the sort left it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == CurrentKeyValue)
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
        #endregion

        #region 已删除收银机查看
        private void 查看已删除收款机ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewDeletedPOSInfo();
        }

        private void ViewDeletedPOSInfo()
        {
            // After the dialog closes, the whole list is reloaded from FormMain.POS, so changes
            // made there show in the grid.
            FormActivePOSID FormActivePOSID = new FormActivePOSID();
            FormActivePOSID.ShowDialog(this);

            //刷新
            RefreshPOSList();
            dataGridViewList.Focus();
        }
        #endregion

        #region 窗体帮助
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // A message box is the only help shown.
            MessageBox.Show("帮助文档正在制作中，请随时关注示例软件网站。");
        }
        #endregion

        #region 焦点管理
        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentCell != null)
            {
                // ChoosedPOSID is shared on FormMain and follows every move of the current cell; a
                // null ID cell leaves it unchanged.
                if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    FormMain.ChoosedPOSID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }
        #endregion

        #region 选择
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Marking Enter handled stops the grid from moving down a row, so the current row
                // stays the one acted on.
                e.Handled = true;

                if (RunningMode == "选择")
                {
                    buttonClose_Click(sender, e);
                }
                else
                {
                    if (this.buttonModify.Enabled)
                    {
                        buttonModify_Click(sender, e);
                    }
                }
            }
        }
        #endregion
        
    }
}
