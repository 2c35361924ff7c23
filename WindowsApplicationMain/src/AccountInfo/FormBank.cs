/*
 * Shows a grid of financial institutions, each with a name and a memo, and lets the user add,
 * modify and delete them. On first activation the list is loaded through FormMain.Bank and its
 * BankListDS is copied into the local DataSet DS, which the grid is bound to. After a change, the
 * public AddDS, UpdateDS, DeleteDS and SelectRow methods edit DS in place instead of reloading the
 * list. FormMain.currentStaffModifyPermission controls the modify and delete actions. Each change
 * of the current row writes the trimmed name into FormMain.ChoosedBank.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.AccountInfo
{
    public partial class FormBank : Form
    {
        /// <summary>
        /// Last known form size. FormBank_Resize compares it with the new size to move controls,
        /// then stores the new size.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        /// <summary>
        /// When this equals "选择", the form is not maximized on first activation, and a double-click
        /// closes the form instead of opening the modify dialog.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Activated fires every time the window regains focus, so this flag limits maximizing and
        /// loading to the first time.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Name in column 0 of the current row, captured when a column header is left-clicked, so
        /// dataGridViewList_Sorted can return to the same row after sorting.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Set while column widths are being adjusted by code, so
        /// dataGridViewList_ColumnWidthChanged does not start a second resize inside the first.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Pointer position saved by the buttons' MouseMove handlers. The MouseHover handlers use
        /// it to place labelKeyTip.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;

        /// <summary>
        /// Local copy of the bank list bound to the grid. RefreshBankList replaces it, and AddDS,
        /// UpdateDS and DeleteDS edit its first table.
        /// </summary>
        DataSet DS = new DataSet();

        public FormBank(string runningMode)
        {
            InitializeComponent();
            // The size is captured after InitializeComponent, so the first Resize measures its
            // change from the designed size.
            this.WindowWidth = this.Width;
            this.WindowHeight = this.Height;

            RunningMode = runningMode;
        }

        private void FormBank_Load(object sender, EventArgs e)
        {
            // KeyPreview lets FormBank_KeyDown see Insert and Delete even while the grid has
            // focus.
            this.KeyPreview = true;

            if (FormMain.currentStaffModifyPermission == false)
            {
                this.buttonModify.Enabled = false;
                this.buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }

            this.Refresh();
        }

        /// <summary>
        /// Loading happens here, not in Load, so the form is already shown and refreshed behind the
        /// wait message.
        /// </summary>
        private void FormBank_Activated(object sender, EventArgs e)
        {
            if (FirstActive == true)
            {
                if (RunningMode != "选择")
                {
                    this.WindowState = FormWindowState.Maximized;
                }

                this.Refresh();

                this.FirstActive = false;

                // Buttons stay disabled while loading. EnableButtons(true) checks the permission
                // again, so modify and delete stay off for staff without it.
                this.EnableButtons(false);

                ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();

                RefreshBankList();

                WM.Hide();

                this.EnableButtons(true);

                this.dataGridViewList.Focus();
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // Opens the input dialog modally with an empty name. The modify action passes the
            // selected name in this position.
            FormInputBank f = new FormInputBank(this, "");
            f.ShowDialog(this);
        }

        private void buttonModify_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // Column 0 holds the bank name. It is trimmed before being used as the key.
                string BankName = (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value) as string;

                BankName = BankName.Trim();

                FormInputBank f = new FormInputBank(this, BankName);
                f.ShowDialog(this);
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的金融机构。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string BankName = (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value) as string;

                BankName = BankName.Trim();

                // Nothing is deleted unless the user answers Yes.
                if (MessageBox.Show(this, "是否删除金融机构名称为 “" + BankName + "” 的金融机构基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteBankInfo(BankName);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的金融机构。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// On success only the local row is removed, not the whole list reloaded. Whatever row now
        /// sits at the current cell address is then selected; rowindex is -1 when the list is
        /// empty. On failure, the text returned by Delete gets the error code appended and is
        /// shown.
        /// </summary>
        private void DeleteBankInfo(string BankName)
        {
            string information = "";

            ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
            WM.Show();

            if (FormMain.Bank.Delete(BankName, ref information) == true)
            {

                DeleteDS(BankName);
                int rowindex = dataGridViewList.CurrentCellAddress.Y;
                if (rowindex >= 0)
                {
                    this.dataGridViewList.Rows[rowindex].Selected = true;
                }

                WM.Hide();

                return;
            }

            WM.Hide();

            information = information + "错误代码：0503150052。删除金融机构基本信息失败。\n";

            MessageBox.Show(this, information, "删除金融机构基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormBank_Resize(object sender, EventArgs e)
        {
            // The delta is old size minus new size. For example, widening from 800 to 1000 gives
            // -200, so subtracting it moves the Close and Help buttons 200 pixels right, keeping
            // them aligned to the right edge.
            int DeltaWidth = WindowWidth - this.Width;
            int DeltaHeight = WindowHeight - this.Height;

            // Guards against dataGridViewList_ColumnWidthChanged reacting to column changes made
            // by the resize call.
            this.Layoutting = true;

            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref this.dataGridViewList, DeltaWidth, DeltaHeight);

            this.Layoutting = false;

            buttonClose.Left = buttonClose.Left - DeltaWidth;
            this.buttonHelp.Left = this.buttonHelp.Left - DeltaWidth;

            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// FormMain.Bank.Load fills BankListDS. DataSet.Copy gives the grid its own copy, so AddDS,
        /// UpdateDS and DeleteDS do not touch the shared list. With AutoGenerateColumns off, only
        /// the designer columns are shown, bound by their DataPropertyName to the first table.
        /// </summary>
        public void RefreshBankList()
        {
            string information = "";

            if (FormMain.Bank.Load(ref information) == true)
            {
                DS.Clear();
                DS = FormMain.Bank.BankListDS.Copy();
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = DS;

                this.dataGridViewList.DataMember = DS.Tables[0].TableName;

                return;
            }

            information = information + "错误代码：0503111857。装载金融机构基本信息列表失败。\n";
            MessageBox.Show(this, information, "装载金融机构基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Turning on never enables modify or delete without permission, while turning off always
        /// disables them.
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
                if (FormMain.currentStaffModifyPermission == true)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }

            this.buttonClose.Enabled = State;

            this.buttonHelp.Enabled = State;
        }

        /// <summary>
        /// Compares case-insensitively, without trimming, against column 0. The first match becomes
        /// the current cell. With no match, the selection is left unchanged.
        /// </summary>
        public void SelectRow(string BankName)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (BankName.ToUpper() == dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = dataGridViewList[0, i];

                    return;
                }
            }
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // Context menu items 1 and 2 are modify and delete. They are shown only when the
            // right-click lands on a row, and the current cell moves to that row so the menu acts
            // on it. Elsewhere only item 0 (new) stays visible.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo Hit = dataGridViewList.HitTest(e.X, e.Y);

                if (Hit.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;

                    if (dataGridViewList.Rows[Hit.RowIndex].Selected == false)
                    {
                        this.dataGridViewList.CurrentCell = dataGridViewList[0, Hit.RowIndex];
                    }
                }
                else
                {
                    contextMenuStrip.Items[1].Visible = false;
                    contextMenuStrip.Items[2].Visible = false;

                    return;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo Hit = dataGridViewList.HitTest(e.X, e.Y);
                // Clicking a header starts a sort, so the current row's key is saved first for
                // SetListFoucs.
                if (Hit.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (this.dataGridViewList.CurrentCell != null)
                    {
                        this.CurrentKeyValue = (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value) as string;
                    }
                }
            }
        }

        private void FormBank_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                this.buttonNew_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the button's Enabled state, so the permission rule
                // applies to the keyboard too.
                if (this.buttonDelete.Enabled == true)
                {
                    this.buttonDelete_Click(sender, e);
                }
            }
        }

        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (this.buttonModify.Enabled == true)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the header row gives RowIndex -1 and is ignored. In "选择" mode,
            // closing leaves the chosen name in FormMain.ChoosedBank, which CurrentCellChanged has
            // already set.
            if (e.RowIndex >= 0)
            {
                if (this.RunningMode == "选择")
                {
                    this.buttonClose_Click(sender, e);
                }
                else
                {
                    if (this.buttonModify.Enabled == true)
                    {
                        this.buttonModify_Click(sender, e);
                    }
                }
            }
        }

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

        private void buttonNew_MouseHover(object sender, EventArgs e)
        {
            // The tip appears 20 pixels right of and below the saved pointer position. X is made
            // form-relative by adding the button's Left, but Y is the offset within the button.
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
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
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
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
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

        private void buttonDelete_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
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
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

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

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        //为了解决修改弹出对话框后关闭，列表定位不对的问题
        //对dataset进行操作
        public void AddDS(string BankName)
        {
            DataRow[] dr;
            // Single quotes are doubled to fit DataTable.Select expression syntax. For example,
            // A'B gives the filter 金融机构名称='A''B'.
            string filter = "金融机构名称='" + (BankName == null ? null : BankName.Replace("'", "''")) + "'";
            dr = FormMain.Bank.BankListDS.Tables[0].Select(filter);
            // Only the first match from the shared list is imported into DS. When there is no
            // match, DS is unchanged.
            if (dr.Length > 0)
            {
                DataRow dr1 = dr[0];
                DS.Tables[0].ImportRow(dr1);
            }
        }

        public void UpdateDS(string OldBankName, string BankName, string Memo)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Matches on the old name, trimmed and case-insensitive, and updates only the
                // first matching row. When there is no match, nothing changes.
                if (DS.Tables[0].Rows[i]["金融机构名称"].ToString().Trim().ToUpper() == OldBankName.Trim().ToUpper())   //主键是金融机构名称
                {
                    DS.Tables[0].Rows[i]["金融机构名称"] = BankName;
                    DS.Tables[0].Rows[i]["说明"] = Memo;
                    return;
                }
            }
        }

        public void DeleteDS(string BankName)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                // Uses the same trimmed, case-insensitive match as UpdateDS. Only the first
                // matching row is removed.
                if (DS.Tables[0].Rows[i]["金融机构名称"].ToString().Trim().ToUpper() == BankName.Trim().ToUpper()) //主键是金融机构名称
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            this.SetListFoucs();
        }

        /// <summary>
        /// Uses an exact comparison against CurrentKeyValue. If no row matches, for instance when
        /// the value is still "", the current cell stays where the sort left it.
        /// </summary>
        private void SetListFoucs()
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString() == this.CurrentKeyValue)
                {
                    this.dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // The flag is raised while adjusting, because ResizeDataGridView changes column widths
            // and would raise this event again.
            if (this.Layoutting == false)
            {
                this.Layoutting = true;

                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref this.dataGridViewList);

                this.Layoutting = false;
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
        }

        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            // Skips the update when there is no current cell or the name cell holds no value, so
            // ChoosedBank keeps its last value.
            if (dataGridViewList.CurrentCell != null)
            {
                if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value != null)
                {
                    FormMain.ChoosedBank = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed message; there is no help content behind this button.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
    }
}
