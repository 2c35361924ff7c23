/*
 * Lists the "other bargainer" records in a read-only grid and runs new, modify and delete actions
 * on them through buttons, a context menu, keys and double-clicks. On first activation the form
 * loads the list through FormMain.Bargainer and binds the grid to a private copy of it in DS. Edit
 * dialogs and the delete path then patch that copy through AddDS, UpdateDS and DeleteDS instead of
 * reloading. The row named "其他往来单位" is reserved: it is shown in gray and refused for modify and
 * delete. In "选择" mode the current row's name is passed on through FormMain.ChoosedBargainerName.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.BargainerInfo
{
    public partial class FormOtherBargainer : Form
    {
        /// <summary>
        /// Makes the first Activated event do the loading and layout; later activations only bring
        /// the window forward.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// Last known form size, used by the Resize handler to work out how far the window changed
        /// since the previous event.
        /// </summary>
        private int WindowWidth;
        private int WindowHeight;
        private string RunningMode = "";
        private string CurrentKeyValue = "";
        /// <summary>
        /// True while ResizeDataGridView runs, so the ColumnWidthChanged handler does not start a
        /// second resize from the width changes the first one makes.
        /// </summary>
        private bool Layoutting = false;

        /// <summary>
        /// Last mouse position over a button, with X in form coordinates and Y relative to the
        /// button, used to place the shortcut tip label.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Grid data source; a copy of FormMain.Bargainer.OtherBargainerListDS, so editing it does
        /// not touch the shared list.
        /// </summary>
        private DataSet DS = new DataSet();

        public FormOtherBargainer(string RMode)
        {
            InitializeComponent();

            // The starting size is the baseline for the first Resize delta; without it the first
            // resize would be measured from zero.
            WindowWidth = this.Width;
            WindowHeight = this.Height;

            RunningMode = RMode;
        }

        private void FormOtherBargainer_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown handler see Insert and Delete even while the grid has focus.
            this.KeyPreview = true;

            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
            Layoutting = false;

            // Users without modify permission lose modify and delete here; EnableButtons keeps the
            // same rule when it re-enables buttons.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;

                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }


            this.Refresh();
        }

        private void FormOtherBargainer_Activated(object sender, EventArgs e)
        {
            // The data is loaded here, once, and not in Load.
            if (FirstActive)
            {
                // Selection mode keeps the window at its set size; every other mode opens
                // maximized.
                if (RunningMode != "选择")
                {
                    this.WindowState = FormWindowState.Maximized;
                }

                this.Refresh();

                FirstActive = false;

                // Buttons stay disabled while the list loads, so no action can run against an
                // empty or half-bound grid.
                EnableButtons(false);

                ClassLibraryCommon.ClassWaitMessage CWM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                CWM.Show();

                RefreshOtherBargainerList();
                setDefaultColor();

                CWM.Hide();

                EnableButtons(true);

                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Grays every cell of the first row whose trimmed first-column value is the reserved name,
        /// then stops; the loop never finds a second reserved row.
        /// </summary>
        private void setDefaultColor()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString().Trim() == "其他往来单位")
                {
                    for (int j = 0; j < dataGridViewList.ColumnCount; j++)
                    {
                        dataGridViewList[j, i].Style.ForeColor = Color.Gray;
                    }
                    break;
                }
            }

        }

        private void buttonNew_Click(object sender, EventArgs e)//新建客户基本信息
        {
            // An empty name makes the input dialog start a new record; it gets this form, so it
            // can call back into the DS methods.
            FormInputOtherBargainer FormAddBargainer = new FormInputOtherBargainer(this, "");
            FormAddBargainer.ShowDialog(this);
        }

        /// <summary>
        /// Reads the name from column 0 of the current row and opens the input dialog with it,
        /// unless it is the reserved name.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)//修改客户基本信息
        {
            if (dataGridViewList.CurrentRow != null)
            {
                // CurrentCellAddress.Y is the current row's index; column 0 holds the bargainer
                // name.
                string OtherBargainerName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                OtherBargainerName = OtherBargainerName.Trim();

                if (OtherBargainerName != "其他往来单位")
                {

                    FormInputOtherBargainer FormModifyBargainer = new FormInputOtherBargainer(this, OtherBargainerName);
                    FormModifyBargainer.ShowDialog(this);
                }
                else
                {
                    MessageBox.Show(this, "“" + OtherBargainerName + "”是系统保留项目，不能修改。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的其他往来单位。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string OtherBargainerName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                OtherBargainerName = OtherBargainerName.Trim();
                
                // The reserved check comes before the confirmation, so the user is never asked to
                // confirm a delete that would be refused.
                if (OtherBargainerName.Equals("其他往来单位"))
                {
                    MessageBox.Show(this, "“" + OtherBargainerName + "”是系统保留项目，不能删除。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                
                if (MessageBox.Show(this, "是否删除往来单位名称为 “" + OtherBargainerName + "” 的其他往来单位基本信息？", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    DeleteOtherBargainerInfo(OtherBargainerName);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的其他往来单位。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The store is changed first; the grid's copy loses its row only when
        /// FormMain.Bargainer.OtherBargainerDelete returns true.
        /// </summary>
        private void DeleteOtherBargainerInfo(string OtherBargainerName)
        {
            string ErrorString = "";

            ClassLibraryCommon.ClassWaitMessage CWM = new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
            CWM.Show();

            if (FormMain.Bargainer.OtherBargainerDelete(OtherBargainerName, ref ErrorString))
            {
                DeleteDS(OtherBargainerName);

                // After RemoveAt the current cell moves to a neighbouring row, if one is left, and
                // that row is selected so the highlight follows the removal.
                int curRow = dataGridViewList.CurrentCellAddress.Y;

                if (curRow >= 0)
                {
                    dataGridViewList.Rows[curRow].Selected = true;
                }

                // The wait message is hidden on both paths, before any message box appears.
                CWM.Hide();
            }
            else
            {
                CWM.Hide();

                // The store's own error text comes first, followed by this fixed code line.
                ErrorString = ErrorString + "错误代码：0503150052。删除其他往来单位基本信息失败。\n";
                MessageBox.Show(this, ErrorString, "删除其他往来单位基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// The deltas are old minus new, so they are negative when the window grows. Example: width
        /// 800 to 900 gives nWidthGrow = -100, so Close and Help move 100 pixels right and stay on
        /// the right edge, and the grid widens by the same amount.
        /// </summary>
        private void FormOtherBargainer_Resize(object sender, EventArgs e)
        {
            int nWidthGrow = WindowWidth - this.Width;
            int nHeightGrow = WindowHeight - this.Height;

            Layoutting = true;
            ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList, nWidthGrow, nHeightGrow);
            Layoutting = false;

            buttonClose.Left -= nWidthGrow;
            buttonHelp.Left -= nWidthGrow;

            // The new size becomes the baseline for the next Resize event.
            WindowWidth = this.Width;
            WindowHeight = this.Height;
        }

        /// <summary>
        /// On success the grid is re-bound to a fresh copy of the shared list; on failure the
        /// previous binding stays and an error box is shown.
        /// </summary>
        public void RefreshOtherBargainerList()
        {
            string ErrorString = "";

            if (FormMain.Bargainer.LoadOther(ref ErrorString))
            {
                DS.Clear();
                DS = FormMain.Bargainer.OtherBargainerListDS.Copy();

                // With automatic columns off, only the five designer columns appear, matched by
                // DataPropertyName, even though the table also holds bank, tax and address fields.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource = DS;
                dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                ErrorString = ErrorString + "错误代码：0503111857。装载其他往来单位基本信息列表失败。\n";

                MessageBox.Show(this, ErrorString, "装载其他往来单位基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Disabling turns off all five buttons. Enabling turns Modify and Delete back on only with
        /// modify permission, so the rule set in Load still holds.
        /// </summary>
        private void EnableButtons(bool State)
        {
            buttonNew.Enabled = State;

            if (!State)
            {
                buttonModify.Enabled = State;
                buttonDelete.Enabled = State;
            }
            else
            {
                if (FormMain.currentStaffModifyPermission)
                {
                    buttonModify.Enabled = State;
                    buttonDelete.Enabled = State;
                }
            }

            buttonClose.Enabled = State;
            buttonHelp.Enabled = State;

        }

        /// <summary>
        /// Moves the current cell to the first row whose name matches case-insensitively, without
        /// trimming; no row changes if none match.
        /// </summary>
        public void SelectRow(string OtherBargainerName)//使列表回到刚才当前的行数
        {
            for (int Row = 0; Row < dataGridViewList.RowCount; Row++)
            {
                if (OtherBargainerName.ToUpper() == dataGridViewList[0, Row].Value.ToString().ToUpper())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, Row];
                    break;
                }
            }
        }

        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            // A right click decides which context menu items show and which row the menu acts on.
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hitTest = dataGridViewList.HitTest(e.X, e.Y);

                if (hitTest.RowIndex >= 0)
                {
                    // Items 1 and 2 are 修改 and 删除 in the designer's order; they are hidden for the
                    // reserved row and for clicks outside any row, while 新增 always shows.
                    if (dataGridViewList[0, hitTest.RowIndex].Value.ToString().Trim()!= "其他往来单位")
                    {
                        contextMenuStrip.Items[1].Visible = true;
                        contextMenuStrip.Items[2].Visible = true;
                    }
                    else
                    {
                        contextMenuStrip.Items[1].Visible = false;
                        contextMenuStrip.Items[2].Visible = false;
                    }
                    

                    // A clicked row that is not already selected becomes current, so the menu
                    // works on the row under the pointer and not on the old selection.
                    if (!dataGridViewList.Rows[hitTest.RowIndex].Selected)
                    {
                        dataGridViewList.CurrentCell = dataGridViewList[0, hitTest.RowIndex];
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
                DataGridView.HitTestInfo hitTest = dataGridViewList.HitTest(e.X, e.Y);

                // A left click on a column header stores the current name before the grid sorts,
                // so dataGridViewList_Sorted can find the same row again.
                if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                {
                   if (dataGridViewList.CurrentCell != null)
                   { 
                        CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                   }
                }
            }
        }

        private void FormOtherBargainer_KeyDown(object sender, KeyEventArgs e)
        {
            // Insert opens the new dialog without checking buttonNew.Enabled; Delete only acts
            // while the delete button is enabled.
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click(sender, e);
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Enter edits the current row, but only while the modify button is enabled, which also
        /// covers the permission rule.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // In selection mode a double-click closes the form; the chosen name was already
                // published by the CurrentCellChanged handler.
                if (RunningMode == "选择")
                {
                    buttonClose_Click(sender, e);
                    return;
                }

                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// The menu items forward to the button handlers, so the same reserved-name checks and
        /// delete confirmation apply.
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
        /// Puts the tip 20 pixels right of and below the last recorded mouse point and shows the
        /// Alt key that matches the button's accelerator.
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
            // e.X is relative to the button, so adding its Left gives a form X; Y is not shifted,
            // and since the buttons sit near the form's top the tip lands just below the pointer.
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
            // Close sits near the right edge, so its tip is shifted 64 pixels left. Example: e.X =
            // 10 and Left = 686 give MouseX = 632, so the 56-pixel label spans 652 to 708.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Copies the first matching row from the shared list into DS; a name that is not yet in
        /// the shared list adds nothing.
        /// </summary>
        public void AddDS(string OtherBargainerName)
        {
            string Express;

            // Single quotes are doubled for the DataTable.Select syntax, and null becomes empty.
            // Example: O'Neil gives 往来单位名称='O''Neil'.
            Express = "往来单位名称='" + (OtherBargainerName ?? "").Replace("'", "''") + "'";

            DataRow[] DRs = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Select(Express);

            if (DRs.Length > 0)
            {
                DataRow DR = DRs[0];
                DS.Tables[0].ImportRow(DR);
            }
        }

        /// <summary>
        /// Finds the first row whose name matches OldOtherBargainerName after trimming and
        /// upper-casing on both sides, and overwrites all thirteen fields; no row changes if none
        /// match.
        /// </summary>
        public void UpdateDS(string OldOtherBargainerName, string OtherBargainerName, string Leader, string Bank, string AccountNo, string TexNo,
                                      string Phone, string Fax, string QQ, string MSN, string Email, string HTTP, string Postcode, string Address)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == OldOtherBargainerName.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["往来单位名称"] = OtherBargainerName;
                    DS.Tables[0].Rows[i]["负责人"] = Leader;
                    DS.Tables[0].Rows[i]["开户行"] = Bank;
                    DS.Tables[0].Rows[i]["账号"] = AccountNo;
                    DS.Tables[0].Rows[i]["税号"] = TexNo;
                    DS.Tables[0].Rows[i]["联系电话"] = Phone;
                    DS.Tables[0].Rows[i]["传真"] = Fax;
                    DS.Tables[0].Rows[i]["QQ"] = QQ;
                    DS.Tables[0].Rows[i]["MSN"] = MSN;
                    DS.Tables[0].Rows[i]["Email"] = Email;
                    DS.Tables[0].Rows[i]["网址"] = HTTP;
                    DS.Tables[0].Rows[i]["邮政编码"] = Postcode;
                    DS.Tables[0].Rows[i]["邮政地址"] = Address;
                    break;
                }
            }
        }

        /// <summary>
        /// Matches the same way as UpdateDS and removes only the first match, from the grid's copy
        /// alone.
        /// </summary>
        public void DeleteDS(string OtherBargainerName)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == OtherBargainerName.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Restores the current row by the name stored before the sort, comparing exactly and
        /// without trimming, then grays the reserved row again.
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

            setDefaultColor();
        }

        /// <summary>
        /// Column width changes made during a resize are ignored; a width change by the user fits
        /// the grid again.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridViewList);
                Layoutting = false;
            }
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Every change of current row publishes its trimmed name; a null name cell leaves the last
        /// published value as it was.
        /// </summary>
        private void dataGridViewList_CurrentCellChanged(object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentCell != null)
            { 
                if (dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value!=null)
                {
                    FormMain.ChoosedBargainerName = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value.ToString().Trim();
                }
            }
        }

        /// <summary>
        /// Shows a fixed notice only; no help content is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

    }
}
