/*
 * Shows receivable-income receipts for a date range in a grid with a running total, and lets the
 * user add, modify, delete and search them or start a receipt from an outstanding balance.
 * FormMain.ReceivableIncome.Load fills a shared dataset, and this form binds a copy of it (DS) to
 * the grid. The public AddDS, UpdateDS, DeleteDS and SelectRow methods change that copy in place
 * by receipt number, without a reload. Before a modify or delete, the row's buyer and account are
 * checked, and the user may restore them. The find panel narrows the shared rows into DS with a
 * DataTable.Select expression.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ClassLibraryCommon;

#endregion

namespace WindowsApplicationMain.ReceivableIncome
{
    public class FormReceivableIncome : Form
    {
        /// <summary>
        /// The grid's own data. RefreshReceivableIncomeList replaces it with a Copy of the shared
        /// dataset, and FillDSByFilter refills it, so later row edits here change only this form's
        /// copy. Every method assumes the rows are in Tables[0].
        /// </summary>
        private DataSet DS = new DataSet ();

        /// <summary>
        /// Set the first time the find panel opens, so the staff, buyer and account lists are
        /// loaded once per form instance rather than on every open.
        /// </summary>
        private bool FinderBaseInfoLoaded;
        /// <summary>
        /// Activated is raised each time the form regains focus. This flag limits the maximize,
        /// layout and first data load to the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// WindowHeight and WindowWidth hold the form size as recorded in the constructor and again
        /// at the end of every Resize.
        /// </summary>
        private int WindowHeight;


        private int WindowWidth;

        /// <summary>
        /// The size is read after InitializeComponent, so it reflects the designer's ClientSize of
        /// 780 by 506 plus the window frame.
        /// </summary>
        public FormReceivableIncome ()
        {
            InitializeComponent ();
            WindowWidth = Width;
            WindowHeight = Height;
        }

        /// <summary>
        /// Sets the default range to the current calendar month, with From on its first day and To
        /// on its last day. Then, for staff without modify permission, disables modify and delete
        /// on both the buttons and the context menu.
        /// </summary>
        private void FormReceivableIncome_Load (object sender, EventArgs e)
        {
            ClassInterface.SetImeToHangul (Controls);
            // With KeyPreview on, FormReceivableIncome_KeyDown sees every key before the focused
            // control does. The grid's and text boxes' KeyDown handlers therefore run after it.
            KeyPreview = true;
            Refresh ();
            DateTime CurrentDate = DateTime.Now;
            // DD holds the year and MM the month. Both are formatted with leading zeros to build a
            // text of the form year/month/01.
            int     DD = CurrentDate.Year;
            int     MM = DateTime.Now.Month;
            string DateFrom = DD.ToString ("0000") + "/" + MM.ToString ("00") + "/01";
            DateTime DT = DateTime.Parse (DateFrom);
            dateTimePickerFrom.Value = DT;
            // December rolls over to month 1 of the next year. For month 12 of year Y, NextMonth
            // becomes 1 and DD becomes Y+1, so DateTo is the first day of January of Y+1.
            int NextMonth = MM + 1;
            if (NextMonth > 12)
            {
                NextMonth = 1;
                DD = DD + 1;
            }

            string DateTo = DD.ToString ("0000") + "/" + NextMonth.ToString ("00") + "/01";
            DT = DateTime.Parse (DateTo);
            // Subtracting one day from the first of the next month gives the last day of this
            // month, whatever its length. For month 2 of a leap year, the To picker gets day 29.
            // For month 12 of year Y, it gets the last day of December of Y.
            Calendar D = CultureInfo.InvariantCulture.Calendar;
            var NEXT = D.AddDays (DT, -1);
            dateTimePickerTo.Value = NEXT;
            // EnableButtons(true) later re-enables modify and delete only when this same
            // permission is true. The two menu items are set only here, so they stay disabled for
            // the whole life of the form.
            if (FormMain.currentStaffModifyPermission == false)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                删除ToolStripMenuItem.Enabled = false;
                修改ToolStripMenuItem.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the first load on the first activation. By then the form is shown and maximized,
        /// and the grid columns are sized before rows arrive. Buttons are disabled while the wait
        /// message is up, so no click can start a second load or an edit on half-loaded data.
        /// </summary>
        private void FormReceivableIncome_Activated (object sender, EventArgs e)
        {
            if (FirstActive)
            {
                WindowState = FormWindowState.Maximized;
                // Layoutting is raised around ResizeDataGridView so that
                // dataGridViewList_ColumnWidthChanged, raised by any width change during the call,
                // does not call ResizeDataGridView again.
                Layoutting = true;
                ClassInterface.ResizeDataGridView (ref dataGridViewList);
                Layoutting = false;
                Refresh ();
                // The flag is cleared before the slow load. Any Activated event raised while the
                // wait message shows or hides therefore finds it false and does not start the load
                // again.
                FirstActive = false;
                EnableButtons (false);
                var W = new ClassWaitMessage ("正在装载数据，请稍候......");
                W.Show ();
                RefreshReceivableIncomeList ();
                W.Hide ();
                EnableButtons (true);
                // Both summary labels are hidden in the designer and become visible only after the
                // first load. ShowSummary has filled their text by then if the load succeeded.
                labelWhereTip.Visible = true;
                labelTotalMoney.Visible = true;
                dataGridViewList.Focus ();
            }
        }

        /// <summary>
        /// Reloads the shared list for the main From and To pickers, then rebinds the grid to a
        /// fresh copy. The upper bound passed is midnight at the start of the day after the To
        /// date. For From on day 1 and To on day 31, Load receives day 1 00:00 and the following
        /// day's 00:00, so receipts timed any hour on day 31 are below the bound.
        /// </summary>
        private void RefreshReceivableIncomeList ()
        {
            Calendar D = CultureInfo.InvariantCulture.Calendar;
            DateTime DataDateFrom = dateTimePickerFrom.Value.Date;
            var     DataDateTo = D.AddDays (dateTimePickerTo.Value.Date, 1);
            string ErrorMessage = "";
            FormMain.ReceivableIncome.Loaded = false;
            if (FormMain.ReceivableIncome.Load (DataDateFrom, DataDateTo, ref ErrorMessage))
            {
                // The shared dataset is copied rather than bound directly. AddDS, UpdateDS,
                // DeleteDS and FillDSByFilter then change only this form's rows, while
                // GetRowNumber and AddDS still read the shared rows.
                DS.Clear ();
                DS = FormMain.ReceivableIncome.ReceivableIncomeListDS.Copy ();
                // With auto-generation off, only the seven designer columns appear. Each binds by
                // its DataPropertyName, so any other column in the table, such as the 用户编号 that
                // AddDS copies, is not shown.
                dataGridViewList.AutoGenerateColumns = false;
                dataGridViewList.DataSource          = DS;
                dataGridViewList.DataMember          = DS.Tables[0].TableName;
                ShowSummary ();
            }
            else
            {
                // On failure, DS and the grid keep whatever they held before, and the summary
                // labels are not recomputed. The error text from Load gets this form's own code
                // line appended.
                ErrorMessage += "错误代码：0503121745。装载收款单失败。\n";
                MessageBox.Show (this, ErrorMessage, "装载收款单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Disabling turns off every listed control. Enabling turns modify and delete back on only
        /// for staff with modify permission, so a refresh never gives those buttons to staff
        /// without it. The context menu items are not touched here.
        /// </summary>
        private void EnableButtons (bool State)
        {
            buttonNew.Enabled = State;
            if (State == false)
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

            buttonOpenFind.Enabled               = State;
            buttonRefreshReceivableIncomeList.Enabled = State;
            buttonHelp.Enabled                   = State;
            buttonClose.Enabled                  = State;
            dateTimePickerFrom.Enabled           = State;
            dateTimePickerTo.Enabled             = State;
            buttonCheck.Enabled                  = State;
        }

        /// <summary>
        /// Opens the input form modally, with no receipt number and row -1, and this form as owner.
        /// No reload follows here, so the grid shows a new receipt only if some code updates it
        /// through the public methods.
        /// </summary>
        private void buttonNew_Click (object sender, EventArgs e)
        {
            var f = new FormInputReceivableIncome (this, "", -1);
            f.ShowDialog (this);
            dataGridViewList.Focus ();
        }

        /// <summary>
        /// Takes the receipt number from column 0 of the current row. By designer order that is
        /// 应收账款收款单编号. GetRowNumber then finds the same receipt in the shared dataset. The buyer is
        /// checked first, and the account only if the buyer passes, so the user sees at most one
        /// chain of restore prompts before the input form opens.
        /// </summary>
        private void buttonModify_Click (object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (dataGridViewList.CurrentRow != null)
            {
                string ReceivableIncomeID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                ReceivableIncomeID = ReceivableIncomeID.Trim ();
                int RowNumber    = -1;
                string    BuyerName    = "";
                string    AccountName  = "";
                // RowNumber is an index into the shared dataset's table, not into the grid. After
                // a sort or a find the two orders differ, and the input form receives the shared
                // index.
                GetRowNumber (ReceivableIncomeID, ref RowNumber, ref BuyerName, ref AccountName);
                var Valid = true;
                if (BuyerExist (BuyerName, ref ErrorMessage) == false)
                {
                    Valid = false;
                }
                else
                {
                    if (AccountExist (AccountName, ref ErrorMessage) == false)
                    {
                        Valid = false;
                    }
                }

                // Valid is true only when both checks returned true, so neither check lets the
                // input form open after a failure or a declined restore.
                if (Valid)
                {
                    var f = new FormInputReceivableIncome (this, ReceivableIncomeID, RowNumber);
                    f.ShowDialog (this);
                }
            }
            else
            {
                MessageBox.Show (this, "请先选择需要修改的收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            dataGridViewList.Focus ();
        }

        /// <summary>
        /// Makes the first grid row whose column 0 equals the given number, compared in upper case,
        /// the current row. If no row matches, the selection stays where it was. The text is not
        /// trimmed here, unlike the matching in UpdateDS and DeleteDS.
        /// </summary>
        public void SelectRow (string ReceivableIncomeID)
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (ReceivableIncomeID.ToUpper () == dataGridViewList[0, i].Value.ToString ().ToUpper ())
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation before any check runs. After a Yes, it runs the same buyer and
        /// account checks as modify, and only then deletes through DeleteReceivableIncome.
        /// Declining the confirmation skips every check and every restore prompt.
        /// </summary>
        private void buttonDelete_Click (object sender, EventArgs e)
        {
            if (dataGridViewList.CurrentRow != null)
            {
                string ReceivableIncomeID = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                ReceivableIncomeID = ReceivableIncomeID.Trim ();
                DialogResult DR = MessageBox.Show (this, "是否删除收款单编号为 “" + ReceivableIncomeID + "” 的收款单？\n" + "删除收款单时，系统会自动退回和该收款单有关的所有账目。\n" + "删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (DR == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    int RowNumber    = -1;
                    string    BuyerName    = "";
                    string    AccountName  = "";
                    GetRowNumber (ReceivableIncomeID, ref RowNumber, ref BuyerName, ref AccountName);
                    var Valid = true;
                    if (BuyerExist (BuyerName, ref ErrorMessage) == false)
                    {
                        Valid = false;
                    }
                    else
                    {
                        if (AccountExist (AccountName, ref ErrorMessage) == false)
                        {
                            Valid = false;
                        }
                    }

                    if (Valid)
                    {
                        // After a successful delete, DeleteDS has already removed the row from DS.
                        // The grid's current cell then points at whichever row now has that index,
                        // and that row is selected so the highlight stays visible. With no rows
                        // left, the index is -1 and nothing is selected.
                        if (DeleteReceivableIncome (ReceivableIncomeID, ref ErrorMessage))
                        {
                            dataGridViewList.Focus ();
                            int X = dataGridViewList.CurrentCellAddress.Y;
                            if (X >= 0)
                            {
                                dataGridViewList.Rows[X].Selected = true;
                            }
                        }
                        else
                        {
                            MessageBox.Show (this, ErrorMessage, "删除收款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            dataGridViewList.Focus ();
                        }
                    }
                }
            }
            else
            {
                MessageBox.Show (this, "请先选择需要删除的收款单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            dataGridViewList.Focus ();
        }

        private void buttonClose_Click (object sender, EventArgs e)
        {
            Close ();
        }

        /// <summary>
        /// Deletes through the shared object first and removes the local row only when that
        /// succeeds. A failed delete therefore leaves the grid unchanged and hands back the error
        /// text through ErrorMessage.
        /// </summary>
        public bool DeleteReceivableIncome (string ReceivableIncomeID, ref string ErrorMessage)
        {
            var Result = false;
            if (FormMain.ReceivableIncome.Delete (ReceivableIncomeID, ref ErrorMessage))
            {
                DeleteDS (ReceivableIncomeID);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Looks the receipt up in the shared dataset, since that is where a saved receipt appears,
        /// and copies eight columns into a new DS row. SortOrder holds a filter expression, not a
        /// sort. If no shared row matches, DS is left as it is and the summary is not recomputed.
        /// </summary>
        public void AddDS (string ReceivableIncomeID)
        {
            string SortOrder        = "应收账款收款单编号='" + ReceivableIncomeID + "'";
            DataRow[]      DataRowsFound = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Select (SortOrder);

            if (DataRowsFound.Length > 0)
            {
                DataRow DR = DS.Tables[0].NewRow ();
                DR["用户编号"]         = DataRowsFound[0]["用户编号"];
                DR["应收账款收款单编号"] = DataRowsFound[0]["应收账款收款单编号"];
                DR["收款日期"]         = DataRowsFound[0]["收款日期"];
                DR["顾客"]             = DataRowsFound[0]["顾客"];
                DR["收款金额"]         = DataRowsFound[0]["收款金额"];
                DR["摘要"]             = DataRowsFound[0]["摘要"];
                DR["收款账户名称"]       = DataRowsFound[0]["收款账户名称"];
                DR["经手人"]           = DataRowsFound[0]["经手人"];
                // Inserts before the first row whose number compares greater than the new one,
                // which keeps an ascending list ascending. With local numbers A001 and A003,
                // adding A002 finds A003 at index 1 and inserts there. Adding A009 finds nothing,
                // IT stays -1, and the row is appended.
                var IT = -1;
                for (var i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string RID = DS.Tables[0].Rows[i]["应收账款收款单编号"].ToString ();
                    if (RID.CompareTo (ReceivableIncomeID) > 0)
                    {
                        IT = i;
                        break;
                    }
                }

                if (IT >= 0)
                {
                    DS.Tables[0].Rows.InsertAt (DR, IT);
                }
                else
                {
                    DS.Tables[0].Rows.Add (DR);
                }

                ShowSummary ();
            }
        }

        /// <summary>
        /// Finds the row by its old number, trimmed and in upper case, then overwrites seven
        /// columns, including the number itself. A renamed receipt keeps its current position
        /// rather than moving to its sorted place. If no row matches, nothing changes.
        /// </summary>
        public void UpdateDS (string OldReceivableIncomeID, string ReceivableIncomeID, DateTime ReceivableIncomeDate, string Buyer, decimal Money, string Abstract, string Account, string Staff)
        {
            int Ndx = -1;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["应收账款收款单编号"].ToString ().Trim ().ToUpper () == OldReceivableIncomeID.Trim ().ToUpper ())
                {
                    Ndx = i;
                    break;
                }
            }

            if (Ndx >= 0)
            {
                DS.Tables[0].Rows[Ndx]["应收账款收款单编号"] = ReceivableIncomeID;
                DS.Tables[0].Rows[Ndx]["收款日期"]         = ReceivableIncomeDate;
                DS.Tables[0].Rows[Ndx]["顾客"]             = Buyer;
                DS.Tables[0].Rows[Ndx]["收款金额"]         = Money;
                DS.Tables[0].Rows[Ndx]["摘要"]             = Abstract;
                DS.Tables[0].Rows[Ndx]["收款账户名称"]       = Account;
                DS.Tables[0].Rows[Ndx]["经手人"]           = Staff;
                ShowSummary ();
            }
        }

        /// <summary>
        /// Removes only the first row whose trimmed, upper-cased number matches. ShowSummary is
        /// called only when a row was removed, so the total stays consistent with the grid.
        /// </summary>
        public void DeleteDS (string ReceivableIncomeID)
        {
            int Ndx = -1;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["应收账款收款单编号"].ToString ().Trim ().ToUpper () == ReceivableIncomeID.Trim ().ToUpper ())
                {
                    Ndx = i;
                    break;
                }
            }

            if (Ndx >= 0)
            {
                DS.Tables[0].Rows.RemoveAt (Ndx);
                ShowSummary ();
            }
        }

        /// <summary>
        /// RowIndex -1 is the header row, so double-clicking a header does not open an edit.
        /// Checking buttonModify.Enabled applies the same permission and busy-state rules as the
        /// button.
        /// </summary>
        private void dataGridViewList_CellDoubleClick (object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && buttonModify.Enabled)
            {
                buttonModify_Click (sender, e);
            }
        }

        /// <summary>
        /// Runs before the focused control's own handler because KeyPreview is on. Plain Enter is
        /// turned into Tab, which moves through fields the way Tab does. Alt+Enter runs the find
        /// with the current panel conditions, and Handled stops further processing of that key.
        /// </summary>
        private void FormReceivableIncome_KeyDown (object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Return)
            {
                return;
            }

            if (e.Alt)
            {
                buttonFind_Click (sender, e);
                e.Handled = true;
            }
            else
            {
                SendKeys.Send ("{TAB}");
            }
        }

        /// <summary>
        /// Same sequence as the first activation, without the maximize and layout steps. Buttons
        /// are disabled for the whole reload and re-enabled under the permission rule in
        /// EnableButtons.
        /// </summary>
        private void buttonRefreshReceivableIncomeList_Click (object sender, EventArgs e)
        {
            EnableButtons (false);
            var W = new ClassWaitMessage ("正在装载数据，请稍候......");
            W.Show ();
            RefreshReceivableIncomeList ();
            W.Hide ();
            EnableButtons (true);
        }


        /// <summary>
        /// Each context-menu item reuses its button's handler, so row checks, prompts and
        /// validation stay in one place. Items 1 and 2 were disabled in the Load handler for staff
        /// without modify permission.
        /// </summary>
        private void 新增ToolStripMenuItem_Click (object sender, EventArgs e)
        {
            buttonNew_Click (sender, e);
        }


        private void 修改ToolStripMenuItem_Click (object sender, EventArgs e)
        {
            buttonModify_Click (sender, e);
        }


        private void 删除ToolStripMenuItem_Click (object sender, EventArgs e)
        {
            buttonDelete_Click (sender, e);
        }

        /// <summary>
        /// Each button uses the same three hover handlers. MouseMove records the pointer,
        /// MouseHover places labelKeyTip 20 pixels right of and 20 below that point and writes the
        /// shortcut, and MouseLeave hides it. With buttonNew at Left 8 and the pointer at e.X 30,
        /// e.Y 5, the tip goes to Left 58, Top 25.
        /// </summary>
        private void buttonNew_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+N";
            labelKeyTip.Show ();
        }

        private void buttonNew_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        /// <summary>
        /// e.X is relative to the button, so adding the button's Left gives an x in form
        /// coordinates. MouseY takes e.Y unchanged.
        /// </summary>
        private void buttonNew_MouseMove (object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonNew.Left;
            MouseY = e.Y;
        }

        private void buttonModify_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+M";
            labelKeyTip.Show ();
        }

        private void buttonModify_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonModify_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonModify sits at Left 96 in the designer. A pointer at e.X 10 gives MouseX 106
            // and a tip at Left 126.
            MouseX = e.X + buttonModify.Left;
            MouseY = e.Y;
        }

        private void buttonDelete_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+D";
            labelKeyTip.Show ();
        }

        private void buttonDelete_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonDelete_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonDelete sits at Left 184 in the designer, so e.X 10 gives MouseX 194 and a tip
            // at Left 214.
            MouseX = e.X + buttonDelete.Left;
            MouseY = e.Y;
        }

        private void buttonOpenFind_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+F";
            labelKeyTip.Show ();
        }

        private void buttonOpenFind_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonOpenFind_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonOpenFind sits at Left 272 in the designer, so e.X 10 gives MouseX 282 and a
            // tip at Left 302.
            MouseX = e.X + buttonOpenFind.Left;
            MouseY = e.Y;
        }

        private void buttonCheck_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+B";
            labelKeyTip.Show ();
        }

        private void buttonCheck_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonCheck_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonCheck sits at Left 360 in the designer, so e.X 10 gives MouseX 370 and a tip
            // at Left 390.
            MouseX = e.X + buttonCheck.Left;
            MouseY = e.Y;
        }

        private void buttonHelp_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show ();
        }

        private void buttonHelp_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonHelp_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonHelp is anchored to the right edge, so its Left, 594 in the designer, changes
            // when the form is resized. MouseX follows the current Left.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show ();
        }

        private void buttonClose_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonClose_MouseMove (object sender, MouseEventArgs e)
        {
            // The extra -64 shifts the tip left for this button only. With the designer Left of
            // 688 and e.X 40, MouseX is 664 and the 69-pixel tip runs from 684 to 753, inside the
            // 780-pixel client width.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }


        private void buttonRefreshReceivableIncomeList_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show ();
        }

        private void buttonRefreshReceivableIncomeList_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonRefreshReceivableIncomeList_MouseMove (object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonRefreshReceivableIncomeList.Left;
            // The refresh button is on the second row of controls, so 32 is added to y. With e.Y
            // 10, MouseY is 42 and the tip's Top is 62.
            MouseY = e.Y + 32;
        }

        private void buttonClear_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 10;
            labelKeyTip.Text = "Alt+C";
            labelKeyTip.Show ();
        }

        private void buttonClear_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonClear_MouseMove (object sender, MouseEventArgs e)
        {
            // buttonClear lives inside panelFind, so both the button's and the panel's offsets are
            // added. With the panel at (7, 66), the button at (8, 296) and the pointer at (10, 5),
            // the point is (25, 367) and the tip is placed at (45, 377). The hover handler here
            // adds 10 to y, not 20.
            MouseX = e.X + buttonClear.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonClear.Top;
        }

        private void buttonFind_MouseHover (object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top  = MouseY + 10;
            labelKeyTip.Text = "Alt+Enter";
            labelKeyTip.Show ();
        }

        private void buttonFind_MouseLeave (object sender, EventArgs e)
        {
            labelKeyTip.Hide ();
        }

        private void buttonFind_MouseMove (object sender, MouseEventArgs e)
        {
            // Same panel offset rule as buttonClear. buttonFind sits at (87, 296) inside the
            // panel, so pointer (10, 5) gives (104, 367).
            MouseX = e.X + buttonFind.Left + panelFind.Left;
            MouseY = e.Y + panelFind.Top + buttonFind.Top;
        }

        /// <summary>
        /// Insert always opens a new receipt. Delete and Enter act only when their button is
        /// enabled, which respects permission and the busy state. Enter is marked handled so the
        /// grid does not move its current row down before the edit opens.
        /// </summary>
        private void dataGridViewList_KeyDown (object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Insert)
            {
                buttonNew_Click (sender, e);
                return;
            }

            if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click (sender, e);
                }
            }
            else
            {
                if (e.KeyCode == Keys.Return)
                {
                    e.Handled = true;
                    if (buttonModify.Enabled)
                    {
                        buttonModify_Click (sender, e);
                    }
                }
            }
        }

        /// <summary>
        /// Right-clicking a data row shows the modify and delete items, which are indices 1 and 2
        /// in the designer's item order, and moves the current cell to that row unless it is
        /// already selected, so the menu acts on the clicked row. Right-clicking empty space or a
        /// header hides them, leaving only item 0.
        /// </summary>
        private void dataGridViewList_MouseDown (object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo  hitTest = dataGridViewList.HitTest (e.X, e.Y);
                if (hitTest.RowIndex >= 0)
                {
                    contextMenuStrip.Items[1].Visible = true;
                    contextMenuStrip.Items[2].Visible = true;
                    if (dataGridViewList.Rows[hitTest.RowIndex].Selected == false)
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
            else
            {
                // A left click on a column header records the current row's receipt number before
                // the grid sorts. dataGridViewList_Sorted then uses it to put the cursor back on
                // the same receipt.
                if (e.Button == MouseButtons.Left)
                {
                    DataGridView.HitTestInfo  hitTest = dataGridViewList.HitTest (e.X, e.Y);
                    if (hitTest.Type == DataGridViewHitTestType.ColumnHeader)
                    {
                        if (dataGridViewList.CurrentRow != null)
                        {
                            CurrentKeyValue = dataGridViewList[0, dataGridViewList.CurrentCellAddress.Y].Value as string;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Makes the first row whose column 0 text equals CurrentKeyValue, case-sensitive and
        /// untrimmed, the current cell. If nothing was recorded or nothing matches, the current
        /// cell stays where the sort left it.
        /// </summary>
        private void SetListFoucs ()
        {
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                if (dataGridViewList[0, i].Value.ToString () == CurrentKeyValue)
                {
                    dataGridViewList.CurrentCell = dataGridViewList[0, i];
                    break;
                }
            }
        }

        private void dataGridViewList_Sorted (object sender, EventArgs e)
        {
            SetListFoucs ();
        }

        /// <summary>
        /// ResizeDataGridView may change column widths, which raises this event again. The flag
        /// turns that inner call into a no-op. A width change the user makes by dragging still
        /// triggers one relayout.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged (object sender, DataGridViewColumnEventArgs e)
        {
            if (!Layoutting)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView (ref dataGridViewList);
                Layoutting = false;
            }
        }


        /// <summary>
        /// The button's own Text is the open or closed state, and ShowSummary reads the same text.
        /// Changing the designer text "打开查找&amp;F" here or there breaks both. Opening saves the
        /// grid's Left in DX, then moves the grid right of the panel and narrows it by the panel
        /// width. With the grid at Left 7, Width 768 and a panel 165 wide at x 7, the grid becomes
        /// Left 172, Width 603.
        /// </summary>
        private void buttonOpenFind_Click (object sender, EventArgs e)
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                if (FinderBaseInfoLoaded == false)
                {
                    var W = new ClassWaitMessage ("正在装载数据，请稍候......");
                    W.Show ();
                    LoadFinderBaseInfo ();
                    FinderBaseInfoLoaded = true;
                    W.Hide ();
                }

                buttonOpenFind.Text = "关闭查找&F";
                panelFind.Show ();
                DX               = dataGridViewList.Left;
                dataGridViewList.Left = panelFind.Location.X + panelFind.Size.Width;
                dataGridViewList.Width  -= panelFind.Size.Width;
                panelFind.Top    =  dataGridViewList.Top;
                panelFind.Height =  dataGridViewList.Height;
                Layoutting       =  true;
                ClassInterface.ResizeDataGridView (ref dataGridViewList);
                Layoutting = false;
                // The find range starts as a copy of the main range. The main pickers and refresh
                // button are locked while the panel is open, so a refresh cannot replace the
                // filtered rows from under the panel.
                dateTimePickerFindFrom.Value = dateTimePickerFrom.Value;
                dateTimePickerFindTo.Value   = dateTimePickerTo.Value;
                dateTimePickerFrom.Enabled   = false;
                dateTimePickerTo.Enabled     = false;
                buttonRefreshReceivableIncomeList.Enabled = false;
                // buttonClear_Click resets the three lists and both amount boxes, so each opening
                // starts with no conditions, whatever was used last time.
                buttonClear_Click (sender, e);
                dateTimePickerFindFrom.Focus ();
            }
            else
            {
                // Closing restores the grid from DX and adds the panel width back, undoing the
                // opening steps. DS keeps the last filtered rows until the next refresh, while
                // ShowSummary will now describe the main date range.
                buttonOpenFind.Text = "打开查找&F";
                panelFind.Hide ();
                dataGridViewList.Left =  DX;
                dataGridViewList.Width  += panelFind.Size.Width;
                panelFind.Top    =  dataGridViewList.Top;
                Layoutting       =  true;
                ClassInterface.ResizeDataGridView (ref dataGridViewList);
                Layoutting = false;
                dateTimePickerFrom.Enabled = true;
                dateTimePickerTo.Enabled   = true;
                buttonRefreshReceivableIncomeList.Enabled = true;
            }
        }

        /// <summary>
        /// Fills each list from its shared source, then selects entry 0. buttonClear_Click relies
        /// on the same index to mean no condition.
        /// </summary>
        private void LoadFinderBaseInfo ()
        {
            LoadStaffList ();
            comboBoxStaff.SelectedIndex = 0;
            LoadBuyerList ();
            comboBoxBuyer.SelectedIndex = 0;
            LoadAccountList ();
            comboBoxAccount.SelectedIndex = 0;
        }

        private void LoadStaffList ()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load (ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox (ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0503142038。装载员工信息列表失败。\n";
                MessageBox.Show (this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadBuyerList ()
        {
            string ErrorMessage = "";
            // These arguments are the same as those in BuyerExist, so both places query the same
            // set of bargainers.
            if (FormMain.Bargainer.Load ("%", "是", "%", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox (ref comboBoxBuyer, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0503142040。装载客户信息列表失败。\n";
                MessageBox.Show (this, ErrorMessage, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void LoadAccountList ()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load (ref ErrorMessage))
            {
                FormMain.Account.FillComboBox (ref comboBoxAccount);
            }
            else
            {
                ErrorMessage += "错误代码：0503142042。装载资金账户信息列表失败。\n";
                MessageBox.Show (this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Re-lays the grid columns with the guard raised and records the new form size. Designer
        /// anchors already handle moving and stretching the controls.
        /// </summary>
        private void FormReceivableIncome_Resize (object sender, EventArgs e)
        {
            int W = Width;
            int H = Height;
            Layoutting = true;
            ClassInterface.ResizeDataGridView (ref dataGridViewList);
            Layoutting  = false;
            WindowWidth = Width;
            WindowHeight = Height;
        }

        /// <summary>
        /// Only Enter triggers the check. Empty text passes because it means no bound. On an
        /// invalid number the text is selected and focus returned so the user can retype, and
        /// WhereDataValid repeats the check before any search.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown (object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyFrom.Text.Trim () != "" && ClassData.IsValidNumber (textBoxMoneyFrom.Text.Trim ()) == false)
                {
                    MessageBox.Show (this, "收款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），" + "请重新输入。", "收款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMoneyFrom.SelectAll ();
                    textBoxMoneyFrom.Focus ();
                    e.Handled = true;
                }
            }
        }

        private void textBoxMoneyTo_KeyDown (object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                if (textBoxMoneyTo.Text.Trim () != "" && ClassData.IsValidNumber (textBoxMoneyTo.Text.Trim ()) == false)
                {
                    MessageBox.Show (this, "收款金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），" + "请重新输入。", "收款金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxMoneyTo.SelectAll ();
                    textBoxMoneyTo.Focus ();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Checks the conditions, reloads the shared list for the find pickers' dates, and then
        /// filters it into DS. The end date gets the same plus-one-day bound as
        /// RefreshReceivableIncomeList. The date range is applied by Load, and every other
        /// condition by the Select in FillDSByFilter.
        /// </summary>
        private void buttonFind_Click (object sender, EventArgs e)
        {
            string ErrorMessage = "";
            Calendar D = CultureInfo.InvariantCulture.Calendar;
            DateTime DataDateFrom = dateTimePickerFindFrom.Value.Date;
            var     DataDateTo = D.AddDays (dateTimePickerFindTo.Value.Date, 1);
            if (WhereDataValid (ref ErrorMessage))
            {
                if (FormMain.ReceivableIncome.Load (DataDateFrom, DataDateTo, ref ErrorMessage))
                {
                    FillDSByFilter ();
                    ShowSummary ();
                    if (dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show (this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0608121520。查找收款单失败。\n";
                    MessageBox.Show (this, ErrorMessage, "查找收款单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show (this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Clears ErrorMessage first so no text from an earlier run counts. Every check can add a
        /// line, so one message lists all problems. The result is false whenever any text was
        /// collected, and the text then gets a heading line in front.
        /// </summary>
        private bool WhereDataValid (ref string ErrorMessage)
        {
            var Result = true;
            ErrorMessage = "";
            string Buyer = comboBoxBuyer.Text.Trim ();
            string Staff = comboBoxStaff.Text.Trim ();
            ClassData.CheckStringLength (Buyer, 100, "客户", ref ErrorMessage);
            ClassData.CheckStringLength (Staff, 20, "经手人", ref ErrorMessage);
            if (textBoxMoneyFrom.Text.Trim () != "" && ClassData.IsValidNumber (textBoxMoneyFrom.Text.Trim ()) == false)
            {
                ErrorMessage += "收款金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            if (textBoxMoneyTo.Text.Trim () != "" && ClassData.IsValidNumber (textBoxMoneyTo.Text.Trim ()) == false)
            {
                ErrorMessage += "收款金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                Result       = false;
            }

            return Result;
        }

        /// <summary>
        /// Builds an AND-joined Select expression. Each part ends in " AND ", and those last five
        /// characters are cut off at the end. For staff X and only a From amount of 100, the text
        /// "经手人='X' AND 收款金额=100 AND " becomes "经手人='X' AND 收款金额=100". With no conditions the
        /// expression is empty and Select returns every row.
        /// </summary>
        private void FillDSByFilter ()
        {
            string SortOrder = "";

            string Staff = comboBoxStaff.Text.Trim ();
            // The empty string and the two literal prompt texts all mean no condition. The same
            // three-way test appears in ShowSummary, BuyerExist and AccountExist.
            if (Staff != "- 请选择 -" && Staff != "- 请输入或选择 -" && Staff != "")
            {
                // Single quotes inside a value are doubled, as the DataTable expression syntax
                // needs for a quoted literal, so a name a'b becomes 'a''b'.
                SortOrder += "经手人='" + Staff.Replace ("'", "''") + "' AND ";
            }

            string Buyer = comboBoxBuyer.Text.Trim ();
            if (Buyer != "- 请选择 -" && Buyer != "- 请输入或选择 -" && Buyer != "")
            {
                SortOrder += "顾客='" + Buyer.Replace ("'", "''") + "' AND ";
            }

            string Account = comboBoxAccount.Text.Trim ();
            if (Account != "- 请选择 -" && Account != "- 请输入或选择 -" && Account != "")
            {
                SortOrder += "收款账户名称='" + Account.Replace ("'", "''") + "' AND ";
            }

            string MoneyFrom = textBoxMoneyFrom.Text.Trim ();
            string MoneyTo   = textBoxMoneyTo.Text.Trim ();
            // A single amount bound filters for that exact amount rather than an open range. Only
            // From 100 selects amounts equal to 100. Both From 100 and To 200 select 100 through
            // 200 inclusive.
            if (MoneyFrom != "" && MoneyTo == "")
            {
                if (ClassData.IsValidNumber (MoneyFrom))
                {
                    SortOrder += "收款金额=" + decimal.Parse (MoneyFrom) + " AND ";
                }
            }
            else
            {
                if (MoneyFrom == "" && MoneyTo != "")
                {
                    if (ClassData.IsValidNumber (MoneyTo))
                    {
                        SortOrder += "收款金额=" + decimal.Parse (MoneyTo) + " AND ";
                    }
                }
                else
                {
                    if (MoneyFrom != "" && MoneyTo != "")
                    {
                        if (ClassData.IsValidNumber (MoneyFrom) && ClassData.IsValidNumber (MoneyTo))
                        {
                            SortOrder += "收款金额>=" + decimal.Parse (MoneyFrom) + " AND 收款金额<=" + decimal.Parse (MoneyTo) + " AND ";
                        }
                    }
                }
            }

            if (SortOrder.Length > 0)
            {
                SortOrder = SortOrder.Substring (0, SortOrder.Length - 5);
            }

            // Reads the shared table, which buttonFind_Click has just reloaded for the find dates.
            // DS is then cleared and rebuilt row by row from the matches, keeping the schema and
            // the grid binding.
            DataRow[] DataRowsFound = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Select (SortOrder);
            DS.Clear ();
            for (var i = 0; i < DataRowsFound.Length; i++)
            {
                DataRow DR = DS.Tables[0].NewRow ();
                DR["应收账款收款单编号"] = DataRowsFound[i]["应收账款收款单编号"];
                DR["收款日期"]         = DataRowsFound[i]["收款日期"];
                DR["顾客"]             = DataRowsFound[i]["顾客"];
                DR["收款金额"]         = DataRowsFound[i]["收款金额"];
                DR["摘要"]             = DataRowsFound[i]["摘要"];
                DR["收款账户名称"]       = DataRowsFound[i]["收款账户名称"];
                DR["经手人"]           = DataRowsFound[i]["经手人"];
                DS.Tables[0].Rows.Add (DR);
            }
        }

        /// <summary>
        /// Searches the shared dataset, not DS, comparing in upper case without trimming. The
        /// outputs are reset first, so on a miss callers get -1 and empty names. BuyerExist and
        /// AccountExist accept empty names, and the input form then receives row -1.
        /// </summary>
        private void GetRowNumber (string ReceivableIncomeID, ref int RowNumber, ref string BuyerName, ref string AccountName)
        {
            var Found = false;
            RowNumber   = -1;
            BuyerName   = "";
            AccountName = "";
            for (int i = 0; i < FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows.Count; i++)
            {
                if (ReceivableIncomeID.ToUpper () == FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[i]["应收账款收款单编号"].ToString ().ToUpper ())
                {
                    RowNumber   = i;
                    BuyerName   = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[i]["顾客"].ToString ();
                    AccountName = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[i]["收款账户名称"].ToString ();
                    Found       = true;
                    break;
                }
            }

            if (Found == false)
            {
                MessageBox.Show (this, "准备收款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Returns false only when the user declines a restore or a restore call fails. The empty
        /// string and the two prompt texts skip every check. Otherwise the bargainer list is
        /// reloaded and the name's state string decides the case: a state with "客户" and "失效" offers
        /// ActiveBargainer, and a state without "客户" offers SystemAutoAdd.
        /// </summary>
        private bool BuyerExist (string BargainerName, ref string ErrorMessage)
        {
            var Result = true;
            if (BargainerName != "" && BargainerName != "- 请选择 -" && BargainerName != "- 请输入或选择 -")
            {
                // A buyer name of 8 or more characters that passes IsValidInteger is handled as a
                // member number, not looked up as a customer. For example, "12345678" takes this
                // path. When the member function is "关闭", a notice is shown and Result becomes
                // false.
                if (BargainerName.Length >= 8 && ClassData.IsValidInteger (BargainerName))
                {
                    if (FormMain.SystemParameter.MemberFunctionState == "关闭")
                    {
                        MessageBox.Show (this, "这张收款单涉及的交款人是一位会员，但您现在尚未启用会员管理功能。\n\n" + "您如果想要修改或删除这张收款单，您需要使用会员管理菜单中的“开通/停用会员管理功能”开启" + "会员管理功能。", "操作无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        Result = false;
                    }
                }
                else
                {
                    if (FormMain.Bargainer.Load ("%", "是", "%", "%", ref ErrorMessage))
                    {
                        // BargainerNameState reports problems through ErrorMessage, so an empty
                        // ErrorMessage right after the call is what marks BState as usable.
                        string BState = FormMain.Bargainer.BargainerNameState (BargainerName, ref ErrorMessage);
                        if (ErrorMessage == "")
                        {
                            int Pos;
                            // A state containing "客户" without "失效" needs no prompt, and Result
                            // stays true.
                            if (BState.IndexOf ("客户") >= 0)
                            {
                                if ((Pos = BState.IndexOf ("失效")) >= 0)
                                {
                                    DialogResult QDR = MessageBox.Show (this, "该收款单涉及的客户“" + BargainerName + "”已经被删除。\n\n如果您仍然坚持修改或删除这张收款单，" + "则系统会自动恢复“" + BargainerName + "”的基本信息。\n\n您现在是否仍想修改或删除这张收款单，" + "并同时恢复“" + BargainerName + "”的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                    if (QDR == DialogResult.Yes)
                                    {
                                        if (FormMain.Bargainer.ActiveBargainer (BargainerName, ref ErrorMessage))
                                        {
                                            // After a successful restore the bargainer object's
                                            // Loaded flag is cleared, the same flag
                                            // RefreshReceivableIncomeList clears on the receipt
                                            // object before a Load.
                                            FormMain.Bargainer.Loaded = false;
                                        }
                                        else
                                        {
                                            MessageBox.Show (this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                                // A state without "客户" leads to this prompt. SystemAutoAdd is
                                // called with false, and only its failure or the user's No makes
                                // Result false.
                                DialogResult QDR = MessageBox.Show (this, "该收款单涉及的客户“" + BargainerName + "”的往来属性已经不是客户。\n\n如果您仍然坚持修改或删除这张收款单，" + "则系统会自动恢复“" + BargainerName + "”的往来属性为客户。\n\n您现在是否仍想修改或删除这张收款单，" + "并同时恢复“" + BargainerName + "”为客户？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                if (QDR == DialogResult.Yes)
                                {
                                    if (FormMain.Bargainer.SystemAutoAdd (BargainerName, false, ref ErrorMessage) == false)
                                    {
                                        MessageBox.Show (this, ErrorMessage, "更新客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                            MessageBox.Show (this, ErrorMessage, "检查客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show (this, ErrorMessage, "检查客户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }

            return Result;
        }

        /// <summary>
        /// Only the exact state "有效" passes without a prompt. Any other state offers ActiveAccount,
        /// and declining or a failed restore returns false. The empty string and the two prompt
        /// texts skip the check.
        /// </summary>
        private bool AccountExist (string AccountName, ref string ErrorMessage)
        {
            var Result = true;
            if (AccountName != "" && AccountName != "- 请选择 -" && AccountName != "- 请输入或选择 -")
            {
                if (FormMain.Account.Load (ref ErrorMessage))
                {
                    string AState = FormMain.Account.AccountNameState (AccountName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (AState != "有效")
                        {
                            DialogResult QDR = MessageBox.Show (this, "该收款单涉及的 “" + AccountName + "” 已经被删除，您不能再修改或删除这张收款单。" + "如果您需要修改或删除这张收款单，您需要先恢复 “" + AccountName + "” 的基本信息。" + "\n您现在是否想要恢复 “" + AccountName + "” 的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (QDR == DialogResult.Yes)
                            {
                                if (FormMain.Account.ActiveAccount (AccountName, ref ErrorMessage))
                                {
                                    // After a successful restore the account object's Loaded flag
                                    // is cleared, as BuyerExist does for bargainers.
                                    FormMain.Account.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show (this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
                        MessageBox.Show (this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    MessageBox.Show (this, ErrorMessage, "检查资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            return Result;
        }

        private void buttonHelp_Click (object sender, EventArgs e)
        {
            MessageBox.Show ("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Index 0 is whichever entry FillComboBox placed first, which LoadFinderBaseInfo also
        /// selects as the starting value. The find date pickers are not reset.
        /// </summary>
        private void buttonClear_Click (object sender, EventArgs e)
        {
            comboBoxBuyer.SelectedIndex  = 0;
            comboBoxAccount.SelectedIndex = 0;
            comboBoxStaff.SelectedIndex  = 0;
            textBoxMoneyFrom.Text        = "";
            textBoxMoneyTo.Text          = "";
        }

        /// <summary>
        /// Writes a description of the current range into labelWhereTip, then totals the amount
        /// column of the rows the grid shows. The open or closed state comes from
        /// buttonOpenFind.Text. Amount conditions are described the way FillDSByFilter applies
        /// them, so a single bound appears as one amount rather than a range.
        /// </summary>
        private void ShowSummary ()
        {
            if (buttonOpenFind.Text == "打开查找&F")
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFrom.Value.ToLongDateString () + "到" + dateTimePickerTo.Value.ToLongDateString ();
            }
            else
            {
                labelWhereTip.Text = "汇总范围：自" + dateTimePickerFindFrom.Value.ToLongDateString () + "到" + dateTimePickerFindTo.Value.ToLongDateString ();
                if (comboBoxBuyer.Text.Trim () != "- 请选择 -" && comboBoxBuyer.Text.Trim () != "- 请输入或选择 -" && comboBoxBuyer.Text.Trim () != "")
                {
                    labelWhereTip.Text += "，顾客为" + comboBoxBuyer.Text.Trim ();
                }

                if (comboBoxAccount.Text.Trim () != "- 请选择 -" && comboBoxAccount.Text.Trim () != "- 请输入或选择 -" && comboBoxAccount.Text.Trim () != "")
                {
                    labelWhereTip.Text += "，收款账户为" + comboBoxAccount.Text.Trim ();
                }

                if (comboBoxStaff.Text.Trim () != "- 请选择 -" && comboBoxStaff.Text.Trim () != "- 请输入或选择 -" && comboBoxStaff.Text.Trim () != "")
                {
                    labelWhereTip.Text += "，经手人为" + comboBoxStaff.Text.Trim ();
                }

                if (textBoxMoneyFrom.Text.Trim () != "" && textBoxMoneyTo.Text.Trim () != "")
                {
                    labelWhereTip.Text += "，收款金额范围从" + textBoxMoneyFrom.Text.Trim () + "到" + textBoxMoneyTo.Text.Trim ();
                }
                else
                {
                    if (textBoxMoneyFrom.Text.Trim () != "")
                    {
                        labelWhereTip.Text += "，收款金额为" + textBoxMoneyFrom.Text.Trim ();
                    }
                    else
                    {
                        if (textBoxMoneyTo.Text.Trim () != "")
                        {
                            labelWhereTip.Text += "，收款金额为" + textBoxMoneyTo.Text.Trim ();
                        }
                    }
                }
            }

            // The total is summed from the grid's bound cell values, not from DS, so it matches
            // whatever rows are showing. Rows of 10.5, 20 and 0.25 sum to 30.75, shown as
            // "合计：30.75". An empty grid shows "合计：0.00".
            var T = new decimal (0);
            for (int i = 0; i < dataGridViewList.RowCount; i++)
            {
                decimal D      = decimal.Parse (dataGridViewList["收款金额", i].Value.ToString ());
                T += D;
            }

            labelTotalMoney.Text = "合计：" + T.ToString ("0.00");
        }

        /// <summary>
        /// Opens the balance list modally and continues only when it returns Yes. The chosen
        /// bargainer name and balance are read from FormMain's static members, then passed to a new
        /// input form that has no receipt number and row -1.
        /// </summary>
        private void buttonCheck_Click (object sender, EventArgs e)
        {
            var f = new FormReceivableBalanceList ();
            if (f.ShowDialog () == DialogResult.Yes)
            {
                string CurrentBargainerName = FormMain.ChoosedBargainerName;
                decimal  CBalance           = FormMain.CurrentBalance;
                var g = new FormInputReceivableIncome (this, "", -1, CurrentBargainerName, CBalance);
                g.ShowDialog (this);
                dataGridViewList.Focus ();
            }
        }

        /// <summary>
        /// Raises the guard without checking it first, so the ColumnWidthChanged events raised by
        /// this relayout do nothing.
        /// </summary>
        private void dataGridViewList_Resize (object sender, EventArgs e)
        {
            Layoutting = true;
            ClassInterface.ResizeDataGridView (ref dataGridViewList);
            Layoutting = false;
        }

        /// <summary>
        /// Validates typed buyer text when focus leaves the list, unless focus is going to the
        /// clear or close button, so those buttons work without a prompt. Text that is empty or one
        /// of the compared prompt texts falls back to entry 0. Text matching no list item,
        /// SelectedIndex -1, is resolved through Bargainer.Decode.
        /// </summary>
        private void comboBoxBuyer_Leave (object sender, EventArgs e)
        {
            if (ActiveControl != buttonClear && ActiveControl != buttonClose)
            {
                string Bargainer = comboBoxBuyer.Text.Trim ();
                if (Bargainer == "" || Bargainer == "- 请选择 -" || Bargainer == "- 请收入或选择 -")
                {
                    comboBoxBuyer.SelectedIndex = 0;
                }

                if (comboBoxBuyer.SelectedIndex < 0)
                {
                    string RequestBuyer = comboBoxBuyer.Text.Trim ();
                    DataRow            DR           = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow ();
                    DR = FormMain.Bargainer.Decode (RequestBuyer);
                    if (DR != null)
                    {
                        string BargainerName = DR["往来单位名称"].ToString ();
                        // A decoded name of "POS零售客户" is shown as " 一般往来单位", with the leading
                        // space kept as written. Any other decoded name replaces the typed text as
                        // is.
                        if (BargainerName.Trim () == "POS零售客户")
                        {
                            BargainerName = " 一般往来单位";
                        }

                        comboBoxBuyer.Text = BargainerName;
                    }
                    else
                    {
                        // Decode returned null, so the text is kept selected and focus goes back
                        // to the list for another try. Leave fires again the next time focus moves
                        // away.
                        MessageBox.Show (this, "您输入的客户名称或编码无效，请您重新选择或输入。\n\n" + "您可以在列表中选择一个已有的客户，也可以输入该客户的名称或助记码（或其中的一部分）输入一个已有的客户。\n\n", "客户名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        comboBoxBuyer.SelectAll ();
                        comboBoxBuyer.Focus ();
                    }
                }
            }
        }


        #region Windows Form Designer generated code

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose (bool disposing)
        {
            // components holds the designer's non-control components, here the context menu.
            // Controls in the Controls collections are disposed by base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose ();
            }

            base.Dispose (disposing);
        }


        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent ()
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReceivableIncome));
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxBuyer = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.textBoxMoneyTo = new System.Windows.Forms.TextBox();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.textBoxMoneyFrom = new System.Windows.Forms.TextBox();
            this.新增ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonModify = new System.Windows.Forms.Button();
            // Created with the components container so that Dispose frees it along with the form.
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.修改ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonNew = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.buttonOpenFind = new System.Windows.Forms.Button();
            this.dataGridViewList = new System.Windows.Forms.DataGridView();
            this.应收账款收款单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.顾客 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.收款账户名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.经手人 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label12 = new System.Windows.Forms.Label();
            this.dateTimePickerTo = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.dateTimePickerFrom = new System.Windows.Forms.DateTimePicker();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonRefreshReceivableIncomeList = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.panelFind = new System.Windows.Forms.Panel();
            this.buttonClear = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.dateTimePickerFindTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerFindFrom = new System.Windows.Forms.DateTimePicker();
            this.label20 = new System.Windows.Forms.Label();
            this.labelWhereTip = new System.Windows.Forms.Label();
            this.labelTotalMoney = new System.Windows.Forms.Label();
            this.buttonCheck = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).BeginInit();
            this.panelFind.SuspendLayout();
            this.SuspendLayout();
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(5, 102);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(130, 12);
            this.label6.TabIndex = 42;
            this.label6.Text = "客户/会员";
            // 
            // comboBoxBuyer
            // 
            this.comboBoxBuyer.FormattingEnabled = true;
            this.comboBoxBuyer.Location = new System.Drawing.Point(31, 117);
            this.comboBoxBuyer.Name = "comboBoxBuyer";
            this.comboBoxBuyer.Size = new System.Drawing.Size(122, 20);
            this.comboBoxBuyer.TabIndex = 25;
            // Only the buyer list has a Leave handler. The staff list is also editable but gets no
            // check until WhereDataValid's length test.
            this.comboBoxBuyer.Leave += new System.EventHandler(this.comboBoxBuyer_Leave);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(5, 140);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(130, 12);
            this.label7.TabIndex = 44;
            this.label7.Text = "收款账户";
            // 
            // textBoxMoneyTo
            // 
            this.textBoxMoneyTo.Location = new System.Drawing.Point(31, 258);
            this.textBoxMoneyTo.Name = "textBoxMoneyTo";
            this.textBoxMoneyTo.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyTo.TabIndex = 33;
            this.textBoxMoneyTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyTo_KeyDown);
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(31, 155);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(122, 20);
            this.comboBoxAccount.TabIndex = 27;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(5, 178);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(130, 12);
            this.label8.TabIndex = 46;
            this.label8.Text = "经手人";
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(5, 257);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(23, 23);
            this.label10.TabIndex = 51;
            this.label10.Text = "到";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(31, 193);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(122, 20);
            this.comboBoxStaff.TabIndex = 29;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(5, 216);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(130, 12);
            this.label9.TabIndex = 48;
            this.label9.Text = "收款金额范围";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(5, 230);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(23, 23);
            this.label11.TabIndex = 50;
            this.label11.Text = "从";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(519, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(69, 16);
            this.labelKeyTip.TabIndex = 97;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // Hidden until a hover handler places it. The design text is always replaced with a
            // shortcut before it is shown.
            this.labelKeyTip.Visible = false;
            // 
            // textBoxMoneyFrom
            // 
            this.textBoxMoneyFrom.Location = new System.Drawing.Point(31, 231);
            this.textBoxMoneyFrom.Name = "textBoxMoneyFrom";
            this.textBoxMoneyFrom.Size = new System.Drawing.Size(122, 21);
            this.textBoxMoneyFrom.TabIndex = 31;
            this.textBoxMoneyFrom.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoneyFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxMoneyFrom_KeyDown);
            // 
            // 新增ToolStripMenuItem
            // 
            this.新增ToolStripMenuItem.Name = "新增ToolStripMenuItem";
            this.新增ToolStripMenuItem.Size = new System.Drawing.Size(94, 22);
            this.新增ToolStripMenuItem.Text = "新增";
            this.新增ToolStripMenuItem.Click += new System.EventHandler(this.新增ToolStripMenuItem_Click);
            // 
            // buttonModify
            // 
            this.buttonModify.Location = new System.Drawing.Point(96, 10);
            this.buttonModify.Name = "buttonModify";
            this.buttonModify.Size = new System.Drawing.Size(88, 23);
            this.buttonModify.TabIndex = 3;
            this.buttonModify.Text = "修改&M";
            this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
            this.buttonModify.MouseHover += new System.EventHandler(this.buttonModify_MouseHover);
            this.buttonModify.MouseLeave += new System.EventHandler(this.buttonModify_MouseLeave);
            this.buttonModify.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModify_MouseMove);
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
            // buttonNew
            // 
            this.buttonNew.Location = new System.Drawing.Point(8, 10);
            this.buttonNew.Name = "buttonNew";
            this.buttonNew.Size = new System.Drawing.Size(88, 23);
            this.buttonNew.TabIndex = 1;
            this.buttonNew.Text = "新增&N";
            this.buttonNew.Click += new System.EventHandler(this.buttonNew_Click);
            this.buttonNew.MouseHover += new System.EventHandler(this.buttonNew_MouseHover);
            this.buttonNew.MouseLeave += new System.EventHandler(this.buttonNew_MouseLeave);
            this.buttonNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNew_MouseMove);
            // 
            // buttonDelete
            // 
            this.buttonDelete.Location = new System.Drawing.Point(184, 10);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(88, 23);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "删除&D";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonDelete.MouseHover += new System.EventHandler(this.buttonDelete_MouseHover);
            this.buttonDelete.MouseLeave += new System.EventHandler(this.buttonDelete_MouseLeave);
            this.buttonDelete.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDelete_MouseMove);
            // 
            // buttonOpenFind
            // 
            this.buttonOpenFind.Location = new System.Drawing.Point(272, 10);
            this.buttonOpenFind.Name = "buttonOpenFind";
            this.buttonOpenFind.Size = new System.Drawing.Size(88, 23);
            this.buttonOpenFind.TabIndex = 7;
            // This exact text is the closed-panel state tested in buttonOpenFind_Click and
            // ShowSummary.
            this.buttonOpenFind.Text = "打开查找&F";
            this.buttonOpenFind.Click += new System.EventHandler(this.buttonOpenFind_Click);
            this.buttonOpenFind.MouseHover += new System.EventHandler(this.buttonOpenFind_MouseHover);
            this.buttonOpenFind.MouseLeave += new System.EventHandler(this.buttonOpenFind_MouseLeave);
            this.buttonOpenFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonOpenFind_MouseMove);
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
            // Column order makes 应收账款收款单编号 column 0, which every handler reading Value at column 0
            // depends on. ShowSummary instead finds 收款金额 by its Name.
            this.dataGridViewList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.应收账款收款单编号,
            this.收款日期,
            this.顾客,
            this.收款金额,
            this.摘要,
            this.收款账户名称,
            this.经手人});
            this.dataGridViewList.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridViewList.Location = new System.Drawing.Point(7, 66);
            // One full row at a time, so CurrentRow and the selected row are the same row that
            // modify and delete read.
            this.dataGridViewList.MultiSelect = false;
            this.dataGridViewList.Name = "dataGridViewList";
            this.dataGridViewList.ReadOnly = true;
            this.dataGridViewList.RowTemplate.Height = 23;
            this.dataGridViewList.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridViewList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewList.Size = new System.Drawing.Size(768, 411);
            this.dataGridViewList.TabIndex = 39;
            this.dataGridViewList.Text = "dataGridView1";
            this.dataGridViewList.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewList_CellDoubleClick);
            this.dataGridViewList.Sorted += new System.EventHandler(this.dataGridViewList_Sorted);
            this.dataGridViewList.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridViewList_ColumnWidthChanged);
            this.dataGridViewList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridViewList_KeyDown);
            this.dataGridViewList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridViewList_MouseDown);
            this.dataGridViewList.Resize += new System.EventHandler(this.dataGridViewList_Resize);
            // 
            // 应收账款收款单编号
            // 
            this.应收账款收款单编号.DataPropertyName = "应收账款收款单编号";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.应收账款收款单编号.DefaultCellStyle = dataGridViewCellStyle3;
            this.应收账款收款单编号.HeaderText = "应收账款收款单编号";
            this.应收账款收款单编号.Name = "应收账款收款单编号";
            this.应收账款收款单编号.ReadOnly = true;
            // 
            // 收款日期
            // 
            this.收款日期.DataPropertyName = "收款日期";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            // "D" with zh-CN shows the receipt date as a long date. ShowSummary uses
            // ToLongDateString for its range in the same spirit.
            dataGridViewCellStyle4.Format = "D";
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle4.NullValue = null;
            this.收款日期.DefaultCellStyle = dataGridViewCellStyle4;
            this.收款日期.HeaderText = "收款日期";
            this.收款日期.Name = "收款日期";
            this.收款日期.ReadOnly = true;
            // 
            // 顾客
            // 
            this.顾客.DataPropertyName = "顾客";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.顾客.DefaultCellStyle = dataGridViewCellStyle5;
            this.顾客.HeaderText = "会员/客户";
            this.顾客.Name = "顾客";
            this.顾客.ReadOnly = true;
            // 
            // 收款金额
            // 
            this.收款金额.DataPropertyName = "收款金额";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            // C2 shows amounts as currency with two decimals for zh-CN. ShowSummary formats its
            // total with "0.00", without a currency sign.
            dataGridViewCellStyle6.Format = "C2";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.收款金额.DefaultCellStyle = dataGridViewCellStyle6;
            this.收款金额.HeaderText = "收款金额";
            this.收款金额.Name = "收款金额";
            this.收款金额.ReadOnly = true;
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
            // 收款账户名称
            // 
            this.收款账户名称.DataPropertyName = "收款账户名称";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.收款账户名称.DefaultCellStyle = dataGridViewCellStyle8;
            this.收款账户名称.HeaderText = "收款账户";
            this.收款账户名称.Name = "收款账户名称";
            this.收款账户名称.ReadOnly = true;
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
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new System.Drawing.Point(179, 40);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerTo.TabIndex = 15;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(5, 39);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 23);
            this.label1.TabIndex = 95;
            this.label1.Text = "从";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(150, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(23, 23);
            this.label2.TabIndex = 96;
            this.label2.Text = "到";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new System.Drawing.Point(34, 40);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new System.Drawing.Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 13;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // Together with CancelButton, Escape closes the form through this button as well as by
            // clicking it.
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(688, 10);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            // 
            // buttonRefreshReceivableIncomeList
            // 
            this.buttonRefreshReceivableIncomeList.Location = new System.Drawing.Point(300, 39);
            this.buttonRefreshReceivableIncomeList.Name = "buttonRefreshReceivableIncomeList";
            this.buttonRefreshReceivableIncomeList.Size = new System.Drawing.Size(194, 23);
            this.buttonRefreshReceivableIncomeList.TabIndex = 17;
            this.buttonRefreshReceivableIncomeList.Text = "按照此日期范围刷新收款单列表&R";
            this.buttonRefreshReceivableIncomeList.Click += new System.EventHandler(this.buttonRefreshReceivableIncomeList_Click);
            this.buttonRefreshReceivableIncomeList.MouseHover += new System.EventHandler(this.buttonRefreshReceivableIncomeList_MouseHover);
            this.buttonRefreshReceivableIncomeList.MouseLeave += new System.EventHandler(this.buttonRefreshReceivableIncomeList_MouseLeave);
            this.buttonRefreshReceivableIncomeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonRefreshReceivableIncomeList_MouseMove);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(594, 10);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 9;
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            // 
            // panelFind
            // 
            this.panelFind.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.panelFind.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panelFind.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFind.Controls.Add(this.buttonClear);
            this.panelFind.Controls.Add(this.buttonFind);
            this.panelFind.Controls.Add(this.label22);
            this.panelFind.Controls.Add(this.label21);
            this.panelFind.Controls.Add(this.dateTimePickerFindTo);
            this.panelFind.Controls.Add(this.dateTimePickerFindFrom);
            this.panelFind.Controls.Add(this.label20);
            this.panelFind.Controls.Add(this.label12);
            this.panelFind.Controls.Add(this.label6);
            this.panelFind.Controls.Add(this.comboBoxBuyer);
            this.panelFind.Controls.Add(this.label7);
            this.panelFind.Controls.Add(this.textBoxMoneyTo);
            this.panelFind.Controls.Add(this.comboBoxAccount);
            this.panelFind.Controls.Add(this.label8);
            this.panelFind.Controls.Add(this.label10);
            this.panelFind.Controls.Add(this.comboBoxStaff);
            this.panelFind.Controls.Add(this.label9);
            this.panelFind.Controls.Add(this.label11);
            this.panelFind.Controls.Add(this.textBoxMoneyFrom);
            // The panel starts at the grid's own location (7, 66). Opening the find panel moves
            // the grid right by the panel width so the two sit side by side.
            this.panelFind.Location = new System.Drawing.Point(7, 66);
            this.panelFind.Name = "panelFind";
            this.panelFind.Size = new System.Drawing.Size(165, 411);
            this.panelFind.TabIndex = 19;
            // Hidden at start, and shown or hidden only by buttonOpenFind_Click.
            this.panelFind.Visible = false;
            // 
            // buttonClear
            // 
            this.buttonClear.Location = new System.Drawing.Point(8, 296);
            this.buttonClear.Name = "buttonClear";
            this.buttonClear.Size = new System.Drawing.Size(68, 23);
            this.buttonClear.TabIndex = 35;
            this.buttonClear.Text = "清除条件&C";
            this.buttonClear.Click += new System.EventHandler(this.buttonClear_Click);
            this.buttonClear.MouseHover += new System.EventHandler(this.buttonClear_MouseHover);
            this.buttonClear.MouseLeave += new System.EventHandler(this.buttonClear_MouseLeave);
            this.buttonClear.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClear_MouseMove);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(87, 296);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(68, 23);
            this.buttonFind.TabIndex = 37;
            this.buttonFind.Text = "查找&Enter";
            this.buttonFind.Click += new System.EventHandler(this.buttonFind_Click);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonFind_MouseHover);
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonFind_MouseLeave);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonFind_MouseMove);
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(5, 77);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(23, 23);
            this.label22.TabIndex = 67;
            this.label22.Text = "到";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(5, 49);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(23, 23);
            this.label21.TabIndex = 66;
            this.label21.Text = "从";
            this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerFindTo
            // 
            this.dateTimePickerFindTo.Location = new System.Drawing.Point(31, 78);
            this.dateTimePickerFindTo.Name = "dateTimePickerFindTo";
            this.dateTimePickerFindTo.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindTo.TabIndex = 23;
            // 
            // dateTimePickerFindFrom
            // 
            this.dateTimePickerFindFrom.Location = new System.Drawing.Point(31, 51);
            this.dateTimePickerFindFrom.Name = "dateTimePickerFindFrom";
            this.dateTimePickerFindFrom.Size = new System.Drawing.Size(122, 21);
            this.dateTimePickerFindFrom.TabIndex = 21;
            // 
            // label20
            // 
            this.label20.Location = new System.Drawing.Point(5, 32);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(130, 16);
            this.label20.TabIndex = 68;
            this.label20.Text = "收款日期";
            this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelWhereTip
            // 
            this.labelWhereTip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelWhereTip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelWhereTip.Location = new System.Drawing.Point(3, 487);
            this.labelWhereTip.Name = "labelWhereTip";
            this.labelWhereTip.Size = new System.Drawing.Size(624, 15);
            this.labelWhereTip.TabIndex = 101;
            this.labelWhereTip.Text = "汇总范围：";
            // labelWhereTip and labelTotalMoney stay hidden until the first load finishes in
            // FormReceivableIncome_Activated.
            this.labelWhereTip.Visible = false;
            // 
            // labelTotalMoney
            // 
            this.labelTotalMoney.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelTotalMoney.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelTotalMoney.Location = new System.Drawing.Point(629, 487);
            this.labelTotalMoney.Name = "labelTotalMoney";
            this.labelTotalMoney.Size = new System.Drawing.Size(148, 15);
            this.labelTotalMoney.TabIndex = 100;
            this.labelTotalMoney.Text = "合计：";
            this.labelTotalMoney.Visible = false;
            // 
            // buttonCheck
            // 
            this.buttonCheck.Location = new System.Drawing.Point(360, 10);
            this.buttonCheck.Name = "buttonCheck";
            this.buttonCheck.Size = new System.Drawing.Size(88, 23);
            this.buttonCheck.TabIndex = 8;
            this.buttonCheck.Text = "查欠款&B";
            this.buttonCheck.Click += new System.EventHandler(this.buttonCheck_Click);
            this.buttonCheck.MouseHover += new System.EventHandler(this.buttonCheck_MouseHover);
            this.buttonCheck.MouseLeave += new System.EventHandler(this.buttonCheck_MouseLeave);
            this.buttonCheck.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheck_MouseMove);
            // 
            // FormReceivableIncome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(780, 506);
            // Controls added first sit on top of the z-order, so the key tip is drawn above the
            // buttons and grid it hovers over.
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonCheck);
            this.Controls.Add(this.labelWhereTip);
            this.Controls.Add(this.labelTotalMoney);
            this.Controls.Add(this.buttonModify);
            this.Controls.Add(this.buttonNew);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonOpenFind);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonRefreshReceivableIncomeList);
            this.Controls.Add(this.buttonHelp);
            // panelFind is added before the grid, so where the two overlap the panel is drawn on
            // top.
            this.Controls.Add(this.panelFind);
            this.Controls.Add(this.dataGridViewList);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(642, 210);
            this.Name = "FormReceivableIncome";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "收 未收售货款";
            this.Activated += new System.EventHandler(this.FormReceivableIncome_Activated);
            this.Load += new System.EventHandler(this.FormReceivableIncome_Load);
            // Works with KeyPreview, set in the Load handler, to turn Enter into Tab across the
            // whole form.
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReceivableIncome_KeyDown);
            this.Resize += new System.EventHandler(this.FormReceivableIncome_Resize);
            this.contextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewList)).EndInit();
            this.panelFind.ResumeLayout(false);
            this.panelFind.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        ///     Required designer variable.
        /// </summary>
        private IContainer components;
        private Label label6;
        private ComboBox comboBoxBuyer;
        private Label label7;
        private TextBox textBoxMoneyTo;
        private ComboBox comboBoxAccount;
        private Label label8;
        private Label label10;
        private ComboBox comboBoxStaff;
        private Label label9;
        private Label label11;
        private Label labelKeyTip;
        private ToolStripMenuItem 新增ToolStripMenuItem;

        /// <summary>
        /// Holds the grid's Left from before the find panel opened, and is restored on close. It is
        /// meaningful only while the panel is open.
        /// </summary>
        private int  DX;
        /// <summary>
        /// Guard against re-entry into ResizeDataGridView. It is true only during a relayout, and
        /// all relayouts happen on the UI thread.
        /// </summary>
        private bool Layoutting;
        /// <summary>
        /// Last pointer position from a button's MouseMove, read by the matching MouseHover handler
        /// to place labelKeyTip.
        /// </summary>
        private int  MouseX;
        private int  MouseY;
        private Label label12;
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private Label label2;
        private DateTimePicker dateTimePickerFrom;
        private Button buttonClose;
        private Button buttonRefreshReceivableIncomeList;
        private Button buttonHelp;
        private Panel panelFind;
        private Label label22;
        private Label label21;
        private DateTimePicker dateTimePickerFindTo;
        private DateTimePicker dateTimePickerFindFrom;
        private Label label20;
        private Button buttonClear;
        private Button buttonFind;
        private Label labelWhereTip;
        private Label labelTotalMoney;
        private DataGridViewTextBoxColumn 应收账款收款单编号;
        private DataGridViewTextBoxColumn 收款日期;
        private DataGridViewTextBoxColumn 顾客;
        private DataGridViewTextBoxColumn 收款金额;
        private DataGridViewTextBoxColumn 摘要;
        private DataGridViewTextBoxColumn 收款账户名称;
        private DataGridViewTextBoxColumn 经手人;
        private TextBox textBoxMoneyFrom;
        private ContextMenuStrip contextMenuStrip;
        private ToolStripMenuItem 修改ToolStripMenuItem;
        private ToolStripMenuItem 删除ToolStripMenuItem;
        private Button buttonModify;
        private Button buttonNew;
        private Button buttonDelete;
        private Button buttonOpenFind;
        private DataGridView dataGridViewList;
        private Button buttonCheck;
        /// <summary>
        /// DataDateFrom and DataDateTo are initialised to the current time.
        /// RefreshReceivableIncomeList and buttonFind_Click declare locals with the same names, and
        /// those locals hide these fields inside their bodies.
        /// </summary>
        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
        private DataSet DSAll = new DataSet ();
        /// <summary>
        /// Receipt number captured on a header click and matched by SetListFoucs after the sort. It
        /// stays empty until the first header click.
        /// </summary>
        private string CurrentKeyValue = "";

        #endregion
    }
}
