using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;
using ClassLibraryOperation.MerchandiseLoan;
using System.Globalization;

namespace WindowsApplicationMain.MerchandiseLoanReturn
{
    public partial class FormMerchandiseLoanReturn : Form
    {
        /// <summary>
        /// Last known form size; FormMerchandiseLoanReturn_Resize subtracts the new size from these
        /// to get the change, then stores the new size for the next call.
        /// </summary>
        private int WindowWidth;       
        private int WindowHeight;
        /// <summary>
        /// Grid Left saved when the find panel opens, so closing the panel can put the grid back
        /// exactly where it was.
        /// </summary>
        private int DX;
        /// <summary>
        /// Lets the first Activated event do the one-time maximize and initial list load; later
        /// activations skip it.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Set after the staff, vendor and warehouse combo boxes of the find panel are filled, so
        /// reopening the panel does not load them again.
        /// </summary>
        private bool FinderBaseInfoLoaded = false;
        /// <summary>
        /// True while this form itself is resizing the grid, so dataGridViewList_ColumnWidthChanged
        /// does not start a second, nested resize from the width changes that causes.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Form-relative pointer position written by each button's MouseMove handler and read by
        /// the matching MouseHover handler to place labelKeyTip next to the pointer.
        /// </summary>
        private int MouseX;
        private int MouseY;        
        /// <summary>
        /// The dataset bound to the grid; table 0 holds one row per bill with the columns the
        /// grid's DataPropertyName values refer to, such as 债务人 for the 商品往来单位 column.
        /// </summary>
        DataSet DS = new DataSet();
        /// <summary>
        /// Bill ID of the current row, captured when the user presses on a column header so that
        /// after sorting SetListFoucs can put the cursor back on the same bill.
        /// </summary>
        private string CurrentKeyValue = "";
        /// <summary>
        /// Detail-level rows used only by the find panel; a bill can appear in several rows here,
        /// which is why FillDSByFilter removes duplicates by bill ID.
        /// </summary>
        private DataSet DSAll = new DataSet();
        /// <summary>
        /// Date range DSAll was last loaded for; LoadData reuses DSAll only while these match the
        /// requested range and Loaded is true.
        /// </summary>
        private DateTime DataDateFrom = DateTime.Now;
        private DateTime DataDateTo = DateTime.Now;
        /// <summary>
        /// Cache flag for DSAll; new, modify, delete and refresh all clear it so that the next find
        /// queries again.
        /// </summary>
        private bool Loaded = false;
        /// <summary>
        /// Whether textBoxMerchandiseName has been resolved to operatingMerchandiseID; only the
        /// value "有效" counts as resolved, and any edit of the text resets it.
        /// </summary>
        string merchandiseNameState = "空";
        /// <summary>
        /// Category code of the last merchandise picked in the tree, passed back to the tree
        /// chooser so it opens on the same category next time.
        /// </summary>
        string DefaultCategory = "";
        /// <summary>
        /// Internal merchandise code the find filter matches on whenever the merchandise text box
        /// is not empty; the text itself is never used in the filter.
        /// </summary>
        string operatingMerchandiseID = "";

        public FormMerchandiseLoanReturn()
        {
            InitializeComponent();

            // Taken after InitializeComponent so the first Resize measures its change from the
            // size set up there.
            WindowWidth = this.Width;
            WindowHeight = this.Height;            
        }

        private void FormMerchandiseLoanReturn_Load(object sender, EventArgs e)
        {
            // Runs on every control of the form before it is shown; KeyPreview is then turned on
            // so FormMerchandiseLoanReturn_KeyDown sees keys before the focused control does.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            this.Refresh();
            this.KeyPreview = true;
            // Both pickers span the current month: From is day 1 of this month, and To is day 1 of
            // next month minus one day, which gives the last day of this month whether it has 28,
            // 29, 30 or 31 days.
            dateTimePickerFrom.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            dateTimePickerTo.Value = DateTime.Parse(DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);

            // The find pickers get the same month range; opening the find panel later overwrites
            // them with the main pickers' values.
            dateTimePickerFindFrom.Value = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            dateTimePickerFindTo.Value = DateTime.Parse(DateTime.Now.AddMonths(1).ToString("yyyy-MM") + "-01").AddDays(-1);

            // Marks the shared merchandise and category lists as not loaded, so the next use of
            // them in this form loads them again.
            FormMain.MerchandiseInfo.MerchandiseListLoaded = false;
            FormMain.MerchandiseInfo.CategoryListLoaded = false;
            // Without modify permission the modify and delete buttons and their context menu items
            // stay disabled; EnableButtons checks the same flag so re-enabling never turns them
            // back on for such a user.
            if (!FormMain.currentStaffModifyPermission)
            {
                buttonModify.Enabled = false;
                buttonDelete.Enabled = false;
                this.删除ToolStripMenuItem.Enabled = false;
                this.修改ToolStripMenuItem.Enabled = false;
            }
        
        }

        private void FormMerchandiseLoanReturn_Activated(object sender, EventArgs e)
        {
            // Cleared first so the maximize and load run only once, even though Activated fires
            // every time the form regains focus.
            if (FirstActive)
            {
                FirstActive = false;
                this.WindowState = FormWindowState.Maximized;
                this.Refresh();

                // Buttons stay disabled while the wait message is up, so no click can act on a
                // half-loaded grid.
                EnableButtons(false);
                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                ClassWaitMessage.Show();
                this.RefreshLoanReturnList();
                ClassWaitMessage.Hide();
                EnableButtons(true);
                this.dataGridViewList.Focus();
            }
        }

        private void FormMerchandiseLoanReturn_Resize(object sender, EventArgs e)
        {
            // DW and DH are old minus new, so they are negative when the form grows. Example:
            // widening from 780 to 1000 gives DW = -220, and Left -= DW then moves the help and
            // close buttons 220 to the right, keeping them at the right edge.
            int DW = WindowWidth - this.Width;
            int DH = WindowHeight - this.Height;

            // Layoutting is set around the resize so the ColumnWidthChanged events it raises do
            // not trigger another resize.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList, DW, DH);
            Layoutting = false;

            // The find panel sits beside the grid and is kept at the grid's height.
            this.panelFind.Height = this.dataGridViewList.Height;

            this.buttonHelp.Left -= DW;
            this.buttonClose.Left -= DW;

            WindowWidth = this.Width;
            WindowHeight = this.Height;            
        }

        /// <summary>
        /// The three context menu items only forward to the matching buttons, so permission checks
        /// and behavior stay in one place.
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
        /// Each hover handler places labelKeyTip 20 pixels right of and below the position the
        /// MouseMove handler last recorded and shows the button's keyboard shortcut; the leave
        /// handler hides it again.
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
            // e.X is relative to the button, so adding the button's Left turns it into a form X;
            // e.Y is used as it is, which fits buttons placed near the top of the form.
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
            // The extra 64 moves the tip left by the width labelKeyTip has in InitializeComponent,
            // since this button sits at the right edge of the form.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void buttonRefreshLoanReturnList_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonRefreshLoanReturnList_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonRefreshLoanReturnList_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonRefreshLoanReturnList.Left;
            // This button sits lower than the top-row buttons (its Top is 36), so 32 is added to
            // the button-relative Y.
            MouseY = e.Y + 32;
        }

        private void buttonClear_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            // Tips for the find panel's buttons are placed 10 rather than 20 pixels below the
            // pointer.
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
            // buttonClear is a child of panelFind, so both the panel's and the button's offsets
            // are added to reach form coordinates.
            MouseX = e.X + this.buttonClear.Left + this.panelFind.Left;
            MouseY = e.Y + this.panelFind.Top + this.buttonClear.Top;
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
            // Same conversion as for buttonClear, since buttonFind is also a direct child of
            // panelFind.
            MouseX = e.X + this.buttonFind.Left + this.panelFind.Left;
            MouseY = e.Y + this.panelFind.Top + this.buttonFind.Top;
        }

        /// <summary>
        /// Checks a money bound when Enter is pressed; an empty box is accepted as no bound, and
        /// any other text must pass ClassData.IsValidNumber. On failure the text is selected so the
        /// user can retype it, and the key is marked handled.
        /// </summary>
        private void textBoxMoneyFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string s = this.textBoxMoneyFrom.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoneyFrom.SelectAll();
                        this.textBoxMoneyFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same Enter check as the lower money bound, for the upper bound.
        /// </summary>
        private void textBoxMoneyTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string s = this.textBoxMoneyTo.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "总金额必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "金额无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMoneyTo.SelectAll();
                        this.textBoxMoneyTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same Enter check, for the lower price bound, with the price wording in the message.
        /// </summary>
        private void textBoxPriceFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string s = this.textBoxPriceFrom.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxPriceFrom.SelectAll();
                        this.textBoxPriceFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same Enter check, for the upper price bound.
        /// </summary>
        private void textBoxPriceTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string s = this.textBoxPriceTo.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "单价必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "单价无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxPriceTo.SelectAll();
                        this.textBoxPriceTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same Enter check, for the lower quantity bound.
        /// </summary>
        private void textBoxAmountFrom_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                string s = this.textBoxAmountFrom.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxAmountFrom.SelectAll();
                        this.textBoxAmountFrom.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        private void textBoxAmountTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Focus moves to the find button first, so a valid value lets the next Enter run
                // the search; an invalid value pulls focus back to this box below.
                this.buttonFind.Focus();
                string s = this.textBoxAmountTo.Text.Trim();
                if (s != "")
                {
                    if (!ClassData.IsValidNumber(s))
                    {
                        MessageBox.Show(this, "数量必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位），请重新输入。",
                            "数量无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxAmountTo.SelectAll();
                        this.textBoxAmountTo.Focus();
                        e.Handled = true;
                    }
                }
            }
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            // An empty bill ID opens the input dialog for a new bill; the dialog is modal and
            // receives this form.
            FormInputMerchandiseLoanReturn FormInputMerchandiseLoanReturn = new FormInputMerchandiseLoanReturn(this, "");
            FormInputMerchandiseLoanReturn.ShowDialog(this);
            // Cleared after the dialog closes so a later find does not reuse a DSAll loaded before
            // the change.
            Loaded = false;
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// Copies one bill from the shared LoanReturnListDS into the grid's DS and keeps DS in
        /// ascending bill ID order. The row goes before the first existing row whose ID compares
        /// greater; with IDs A01 and A03 present, adding A02 stops at A03 (index 1) and inserts
        /// there. With no greater ID it is appended. If the ID is not in the shared list nothing
        /// happens.
        /// </summary>
        public void AddDS(string LoanReturnID)
        {
            //Update current display
            DataRow[] DRList;
            // Single quotes are doubled so the ID stays one string literal in the Select
            // expression; an ID O'K becomes 'O''K'.
            string Filter = "还入单编号='" + EscapeFilterValue(LoanReturnID) + "'";
            DRList = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Select(Filter);
            if (DRList.Length > 0)
            {
                DataRow NewDataRow = DS.Tables[0].NewRow();
                NewDataRow["用户编号"] = DRList[0]["用户编号"];
                NewDataRow["还入单编号"] = DRList[0]["还入单编号"];
                NewDataRow["还入日期"] = DRList[0]["还入日期"];
                NewDataRow["债务人"] = DRList[0]["债务人"];
                NewDataRow["总金额"] = DRList[0]["总金额"];
                NewDataRow["经手人"] = DRList[0]["经手人"];
                NewDataRow["备注"] = DRList[0]["备注"];

                int NewRowPosition = -1;
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string tempStockID = DS.Tables[0].Rows[i]["还入单编号"].ToString();
                    // CompareTo is the culture-aware string comparison, so the order is the same
                    // as the default string sort order rather than a numeric one.
                    if (tempStockID.CompareTo(LoanReturnID) > 0)
                    {
                        NewRowPosition = i;
                        break;
                    }
                }
                if (NewRowPosition >= 0)
                {
                    DS.Tables[0].Rows.InsertAt(NewDataRow, NewRowPosition);
                }
                else
                {
                    DS.Tables[0].Rows.Add(NewDataRow);
                }
            }
        }

        /// <summary>
        /// Overwrites the first DS row whose bill ID matches OldLoanReturnID, ignoring case and
        /// surrounding spaces, so a bill whose ID was changed is still found under its old ID. If
        /// no row matches, DS is left as it was.
        /// </summary>
        public void UpdateDS(string OldLoanReturnID, string LoanReturnID, DateTime LoanReturnDate, string Vendor, decimal Money, 
            string Staff, string Memo)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["还入单编号"].ToString().Trim().ToUpper() == OldLoanReturnID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows[i]["还入单编号"] = LoanReturnID;   
                    DS.Tables[0].Rows[i]["还入日期"] = LoanReturnDate;                    
                    DS.Tables[0].Rows[i]["债务人"] = Vendor;
                    DS.Tables[0].Rows[i]["总金额"] = Money;
                    DS.Tables[0].Rows[i]["经手人"] = Staff;
                    DS.Tables[0].Rows[i]["备注"] = Memo;
                    break;
                }
            }
        }

        /// <summary>
        /// Modify path: read the bill ID from the first grid column, find the bill's position in
        /// the shared list, load its detail lines, then require the warehouse check and the
        /// bargainer check to pass before opening the input dialog with that ID.
        /// </summary>
        private void buttonModify_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (this.dataGridViewList.CurrentRow != null)
            {
                string LoanReturnID = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                LoanReturnID = LoanReturnID.Trim();

                int RowNumber = -1;
                string VendorName = "";
                // The grid may be sorted or filtered, so its row index cannot be used;
                // GetRowNumber finds the bill's index in LoanReturnListDS, and that index selects
                // the matching entry in LoanReturnDetail.
                GetRowNumber(LoanReturnID, ref RowNumber, ref VendorName);
                if (RowNumber < 0)
                {
                    this.dataGridViewList.Focus();
                    return;
                }
                ClassMerchandiseLoanReturnDetail LoanReturnDetailItem = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[RowNumber];                   
                // The detail lines must be loaded first because WarehouseExist reads the warehouse
                // of each line.
                if (LoanReturnDetailItem.Load(ref ErrorMessage))
                {
                    bool Continue = true;
                    if (!WarehouseExist(LoanReturnDetailItem, ref ErrorMessage))
                    {
                        Continue = false;
                    }
                    else if (!BargainerExist(VendorName, ref ErrorMessage))
                    {
                        Continue = false;
                    }

                    if (Continue)
                    {
                        FormInputMerchandiseLoanReturn FormInputMerchandiseLoanReturn = new FormInputMerchandiseLoanReturn(this, LoanReturnID);
                        FormInputMerchandiseLoanReturn.ShowDialog(this);
                        Loaded = false;
                    }
                }
                else
                {
                    ErrorMessage += "错误代码：0710151910。装载还入单详细列表失败。\n";
                    MessageBox.Show(this, ErrorMessage, "装载还入单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的还入单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// Case-insensitive linear search of the shared list by bill ID. On a match it returns the
        /// row index and the trimmed 债务人 value; otherwise RowNumber stays -1 and VendorName stays
        /// empty, and an error message is shown here, so callers only need to check RowNumber &lt;
        /// 0.
        /// </summary>
        private void GetRowNumber(string LoanReturnID, ref int RowNumber, ref string VendorName)
        {
            bool t = false;
            RowNumber = -1;
            VendorName = "";
            for (int i = 0; i < FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows.Count; i++)
            {
                if (LoanReturnID.ToUpper() == FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[i]["还入单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    VendorName = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Tables[0].Rows[i]["债务人"].ToString().Trim();
                    t = true;
                    break;
                }
            }
            if (!t)
            {
                MessageBox.Show(this, "错误代码：0710151830。准备还入单基本信息失败，请将此问题向管理员汇报。",
                    "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns false if any warehouse used by the bill's detail lines has been deleted and the
        /// user refuses to restore it, or the restore fails; the loop stops at that point. A
        /// restored warehouse makes the next warehouse load fetch again. If loading warehouses or
        /// reading a name's state reports an error, a message is shown, pass stays true and the
        /// loop goes on.
        /// </summary>
        private bool WarehouseExist(ClassMerchandiseLoanReturnDetail LoanReturnDetailItem, 
            ref string ErrorMessage)
        {
            bool pass = true;
            ArrayList WarehouseNameList = new ArrayList();
            GetWarehouseNameList(LoanReturnDetailItem, ref WarehouseNameList);
            for (int i = 0; i < WarehouseNameList.Count; i++)
            {
                string WarehouseName = WarehouseNameList[i].ToString();
                if (FormMain.Warehouse.Load(ref ErrorMessage))
                {
                    // Only the states 仓库 and 店铺 count as existing; any other state is treated as
                    // deleted.
                    string NameState = FormMain.Warehouse.WarehouseNameState(WarehouseName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        if (NameState == "仓库" || NameState == "店铺")
                        {
                            continue;
                        }
                        else
                        {
                            DialogResult Rsp;
                            Rsp = MessageBox.Show(this, "这张还入单中涉及的店铺或仓库 “" + WarehouseName + "” 已被您删除。\n\n若要修改或删除这张还入单，则系统首先会在店铺或仓库的基本信息管理中自动恢复此店铺或仓库的相关信息。\n\n您是否仍要修改或删除这张还入单并同时恢复店铺或仓库 “" + WarehouseName + "” 吗？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Rsp == DialogResult.Yes)
                            {
                               
                                if (FormMain.Warehouse.ActiveWarehouse(WarehouseName, ref ErrorMessage))
                                {
                                    FormMain.Warehouse.Loaded = false;
                                    
                                    continue;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    pass = false;
                                    break;
                                }
                            }
                            else
                            {
                                pass = false;
                                break;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查入库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return pass;
        }

        /// <summary>
        /// Fills WarehouseNameList with the distinct warehouse names of the detail lines, compared
        /// without case and keeping the first spelling seen. Rows Main, MAIN, Shop give the list
        /// Main, Shop.
        /// </summary>
        private void GetWarehouseNameList(ClassMerchandiseLoanReturnDetail LoanReturnDetailItem, 
            ref ArrayList WarehouseNameList)
        {
            for (int j = 0; j < LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows.Count; j++)
            {
                string tWarehouseName = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["仓库"].ToString();
                bool tWarehouseNameExist = false;
                for (int k = 0; k < WarehouseNameList.Count; k++)
                {
                    string tsWarehouseName = WarehouseNameList[k].ToString();
                    if (tWarehouseName.ToUpper() == tsWarehouseName.ToUpper())
                    {
                        tWarehouseNameExist = true;
                        break;
                    }
                }
                if (!tWarehouseNameExist)
                {
                    WarehouseNameList.Add(tWarehouseName);
                }
            }
        }

        /// <summary>
        /// Empty names and the two placeholder texts of the combo boxes are treated as no bargainer
        /// and pass. Otherwise the name passes only if its state contains 商品往来单位 and does not
        /// contain 失效; if not, the user is asked once to restore it, and a refusal or a failed
        /// restore returns false. Load or lookup errors are shown but leave pass true.
        /// </summary>
        private bool BargainerExist(string BargainerName, ref string ErrorMessage)
        {
            bool pass = true;
            if ((BargainerName != "") && (BargainerName != "- 请选择 -") && (BargainerName != "- 请输入或选择 -"))
            {
                if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
                {
                    string NameState = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // IndexOf returns -1 when the text is absent, so the first test is true
                        // when the state lacks 商品往来单位.
                        if ((NameState.IndexOf("商品往来单位") <= -1) || (NameState.IndexOf("失效") != -1))
                        {
                            DialogResult Rsp;
                            Rsp = MessageBox.Show(this, "该商品还入单涉及的“" + BargainerName + "”已经被删除，如果您仍然坚持修改或删除这张商品还入单，则系统会自动恢复“" + BargainerName + "”的基本信息。\n您现在是否仍想修改或删除这张商品还入单，并同时恢复“" + BargainerName + "”的基本信息？", "请确认是否恢复已删除数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (Rsp == DialogResult.Yes)
                            {
                                if (FormMain.Bargainer.ActiveBargainer(BargainerName, ref ErrorMessage))
                                {
                                    FormMain.Bargainer.Loaded = false;
                                }
                                else
                                {
                                    MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    pass = false;
                                }
                            }
                            else
                            {
                                pass = false;
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查供货商信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "检查债权人信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            return pass;
        }

        /// <summary>
        /// Makes the first row whose first-column bill ID matches, ignoring case, the current cell;
        /// if none matches the selection is left as it was.
        /// </summary>
        public void SelectRow(string LoanReturnID)
        {
            for (int i = 0; i < this.dataGridViewList.RowCount; i++)
            {
                if (LoanReturnID.ToUpper() == this.dataGridViewList[0, i].Value.ToString().ToUpper())
                {
                    this.dataGridViewList.CurrentCell = this.dataGridViewList[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Called after a sort; unlike SelectRow this compares exactly, with case, against the ID
        /// captured on the header click.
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

        /// <summary>
        /// A right click on a row shows the modify and delete menu items (items 1 and 2) and moves
        /// the current cell to that row unless it is already selected, so the menu acts on the row
        /// under the pointer. Off the rows those items are hidden. Item 0, new, is always hidden,
        /// matching buttonNew, which starts invisible.
        /// </summary>
        private void dataGridViewList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                DataGridView.HitTestInfo hit = this.dataGridViewList.HitTest(e.X, e.Y);
                if (hit.RowIndex >= 0)
                {
                    this.contextMenuStrip.Items[1].Visible = true;
                    this.contextMenuStrip.Items[2].Visible = true;
                    if (!this.dataGridViewList.Rows[hit.RowIndex].Selected)
                    {
                        this.dataGridViewList.CurrentCell = this.dataGridViewList[0, hit.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[1].Visible = false;
                    this.contextMenuStrip.Items[2].Visible = false;
                }
                this.contextMenuStrip.Items[0].Visible = false;
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo hit = this.dataGridViewList.HitTest(e.X, e.Y);

                // A left press on a column header comes before the sort, so the current bill ID is
                // stored here for dataGridViewList_Sorted to restore.
                if ((hit.Type == DataGridViewHitTestType.ColumnHeader) && (this.dataGridViewList.CurrentRow != null))
                {
                    CurrentKeyValue = this.dataGridViewList[0, this.dataGridViewList.CurrentCellAddress.Y].Value as string;
                }
            }
        }
 
        /// <summary>
        /// Delete removes the current bill and Enter opens it for modification, each only while its
        /// button is enabled, so disabled permissions hold for the keyboard too.
        /// </summary>
        private void dataGridViewList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (buttonDelete.Enabled)
                {
                    buttonDelete_Click(sender, e);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                // Handled is set so the grid does not also move the current row down on Enter.
                e.Handled = true;
                if (buttonModify.Enabled)
                {
                    buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation first, then follows the same checks as modify: find the bill in
        /// the shared list, load its details, check warehouses and then the bargainer, and only
        /// then delete.
        /// </summary>
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (this.dataGridViewList.CurrentRow != null)
            {
                // Here the bill ID is read through the column name 还入单编号 rather than through
                // column index 0.
                string LoanReturnID = this.dataGridViewList["还入单编号", dataGridViewList.CurrentCellAddress.Y].Value as string;
                LoanReturnID = LoanReturnID.Trim();

                DialogResult Rsp;
                Rsp = MessageBox.Show(this, "是否删除还入单编号为 “" + LoanReturnID + "” 的还入单？\n删除还入单时，系统会自动退回和该还入单有关的所有账目。\n删除操作是不可恢复的，请确认是否删除。", "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (Rsp == DialogResult.Yes)
                {
                    string ErrorMessage = "";
                    int RowNumber = -1;
                    string VendorName = "";
                    GetRowNumber(LoanReturnID, ref RowNumber, ref VendorName);
                    if (RowNumber < 0)
                    {
                        this.dataGridViewList.Focus();
                        return;
                    }
                    ClassMerchandiseLoanReturnDetail LoanReturnDetailItem = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[RowNumber];
                    if (LoanReturnDetailItem.Load(ref ErrorMessage))
                    {
                        bool Continue = true;
                        if (!WarehouseExist(LoanReturnDetailItem, ref ErrorMessage))
                        {
                            Continue = false;
                        }
                        else if (!BargainerExist(VendorName, ref ErrorMessage))
                        {
                            Continue = false;
                        }

                        if (Continue)
                        {
                            if (DeleteLoanReturn(LoanReturnID, ref ErrorMessage))
                            {
                                Loaded = false;
                                this.dataGridViewList.Focus();
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "删除还入单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.dataGridViewList.Focus();
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0710151920。装载还入单详细列表失败。\n";
                        MessageBox.Show(this, ErrorMessage, "装载还入单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }                   
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的还入单。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            this.dataGridViewList.Focus();
        }

        /// <summary>
        /// Deletes the bill through the shared object and, only on success, removes it from DS.
        /// After the removal the row at the same grid index, now the next bill, is selected; an
        /// index of -1 (no current cell) skips this. The wait message is hidden on both outcomes.
        /// </summary>
        public bool DeleteLoanReturn(string LoanReturnID, ref string ErrorMessage)
        {
            bool success = false;
            ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在删除数据，请稍候......");
            ClassWaitMessage.Show();           
            if (FormMain.MerchandiseLoanReturn.Delete(LoanReturnID,ref ErrorMessage))
            {
                DeleteDS(LoanReturnID);
                success = true;
                int i = this.dataGridViewList.CurrentCellAddress.Y;
                if (i >= 0)
                {
                    this.dataGridViewList.Rows[i].Selected = true;
                }
            }           
            ClassWaitMessage.Hide();
            return success;
        }

        /// <summary>
        /// Removes the first row whose bill ID matches, ignoring case and surrounding spaces; the
        /// loop stops at once because RemoveAt shifts the later rows down.
        /// </summary>
        public void DeleteDS(string LoanReturnID)
        {
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                if (DS.Tables[0].Rows[i]["还入单编号"].ToString().Trim().ToUpper() == LoanReturnID.Trim().ToUpper())
                {
                    DS.Tables[0].Rows.RemoveAt(i);
                    break;
                }
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Clears the shared object's Loaded flag as well as this form's, then reloads the list for
        /// the range in the main date pickers, with the buttons disabled meanwhile.
        /// </summary>
        private void buttonRefreshLoanReturnList_Click(object sender, EventArgs e)
        {
            EnableButtons(false);
            ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            ClassWaitMessage.Show();
            FormMain.MerchandiseLoanReturn.Loaded = false;
            Loaded = false;
            this.RefreshLoanReturnList();
            ClassWaitMessage.Hide();
            EnableButtons(true);
        }

        /// <summary>
        /// Passing false disables every listed control. Passing true re-enables modify and delete
        /// only for users with modify permission, so a load never unlocks them for others.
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
                if (FormMain.currentStaffModifyPermission)
                {
                    this.buttonModify.Enabled = State;
                    this.buttonDelete.Enabled = State;
                }
            }
            this.buttonOpenFind.Enabled = State;
            this.buttonRefreshLoanReturnList.Enabled = State;
            
            this.buttonHelp.Enabled = State;
            this.buttonClose.Enabled = State;
            this.dateTimePickerFrom.Enabled = State;
            this.dateTimePickerTo.Enabled = State;
        }

        private void RefreshLoanReturnList()
        {
            // DateTo is moved to the start of the day after the To picker's date, so a bill
            // stamped at any time of day on the last day still lies before the bound. Example: To
            // showing day D at 15:30 gives D 00:00, then D+1 00:00.
            System.Globalization.Calendar calendar = CultureInfo.InvariantCulture.Calendar;
            DateTime DateFrom = this.dateTimePickerFrom.Value.Date;
            DateTime DateTo = calendar.AddDays(this.dateTimePickerTo.Value.Date, 1);
            string ErrorMessage = "";

            if (FormMain.MerchandiseLoanReturn.Load(DateFrom, DateTo, ref ErrorMessage))
            {
                // DS is replaced by a copy of the shared list, so later filtering and row removal
                // in DS never touch LoanReturnListDS, which GetRowNumber searches.
                DS.Clear();
                DS = FormMain.MerchandiseLoanReturn.LoanReturnListDS.Copy();
                // Automatic column generation is off so the grid shows only the columns defined in
                // InitializeComponent, bound through their DataPropertyName values.
                this.dataGridViewList.AutoGenerateColumns = false;
                this.dataGridViewList.DataSource = DS;
                this.dataGridViewList.DataMember = DS.Tables[0].TableName;
            }
            else
            {
                ErrorMessage += "错误代码：0710151740。装载还入单失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载还入单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Toggles the find panel by comparing the button text, so the text set at both ends of
        /// this method must stay in step with the caption in InitializeComponent. Opening shifts
        /// the grid right by the panel's width and narrows it by the same amount; with the panel at
        /// X 6 and 171 wide, the grid moves from Left 6 to 177. Closing puts back the saved Left
        /// and width.
        /// </summary>
        private void buttonOpenFind_Click(object sender, EventArgs e)
        {
            if (this.buttonOpenFind.Text == "打开查找&F")
            {
                // The combo boxes of the find panel are filled only once per form, on the first
                // opening.
                if (!FinderBaseInfoLoaded)
                {
                    ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                    ClassWaitMessage.Show();
                    this.LoadFinderBaseInfo();
                    FinderBaseInfoLoaded = true;
                    ClassWaitMessage.Hide();
                }

                this.buttonOpenFind.Text = "关闭查找&F";
                this.panelFind.Show();
                DX = this.dataGridViewList.Left;
                this.dataGridViewList.Left = this.panelFind.Location.X + this.panelFind.Size.Width;
                this.dataGridViewList.Width -= this.panelFind.Size.Width;

                this.panelFind.Top = this.dataGridViewList.Top;
                this.panelFind.Height = this.dataGridViewList.Height;

                // The find range starts as the main range, and the main pickers and refresh button
                // are disabled while the panel is open so only one range is being edited.
                this.dateTimePickerFindFrom.Value = this.dateTimePickerFrom.Value;
                this.dateTimePickerFindTo.Value = this.dateTimePickerTo.Value;

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;

                this.dateTimePickerFrom.Enabled = false;
                this.dateTimePickerTo.Enabled = false;
                this.buttonRefreshLoanReturnList.Enabled = false;

                // Conditions are reset on every opening; the combo boxes are already filled at
                // this point, so SelectedIndex 0 has an entry to select.
                this.buttonClear_Click(sender, e);

                this.dateTimePickerFindFrom.Focus();
            }
            else
            {
                this.buttonOpenFind.Text = "打开查找&F";
                this.panelFind.Hide();                
                this.dataGridViewList.Left = DX;
                this.dataGridViewList.Width += this.panelFind.Size.Width;
                this.panelFind.Top = this.dataGridViewList.Top;

                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;

                this.dateTimePickerFrom.Enabled = true;
                this.dateTimePickerTo.Enabled = true;
                this.buttonRefreshLoanReturnList.Enabled = true;
            }

        }

        /// <summary>
        /// Fills the staff, vendor and warehouse combo boxes from the shared objects and selects
        /// the first entry of each, which is the state buttonClear_Click later resets to.
        /// </summary>
        private void LoadFinderBaseInfo()
        {
            this.LoadStaffList();
            this.comboBoxStaff.SelectedIndex = 0;
            this.LoadBargainerList();
            this.comboBoxVendor.SelectedIndex = 0;
            this.LoadWarehouseList();
            this.comboBoxWarehouse.SelectedIndex = 0;
        }

        /// <summary>
        /// On a failed load the message is shown and the combo box is left unfilled.
        /// </summary>
        private void LoadWarehouseList()
        {
            string ErrorMessage = "";
            if (FormMain.Warehouse.Load(ref ErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref this.comboBoxWarehouse);
            }
            else
            {
                ErrorMessage += "错误代码：0710151900。装载店铺/仓库信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0710151901。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // Uses the same load arguments as BargainerExist, so the vendor list and the existence
            // check read the same set of bargainers.
            if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref this.comboBoxVendor, 1);
            }
            else
            {
                ErrorMessage += "错误代码：0710151902。装载供货商信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Empties every find condition and puts each combo box back on its first entry; the find
        /// date pickers are not reset.
        /// </summary>
        private void buttonClear_Click(object sender, EventArgs e)
        {
            textBoxBillID.Text = "";
            textBoxMemoKeyword.Text = "";
            comboBoxStaff.SelectedIndex = 0;
            comboBoxVendor.SelectedIndex = 0;
            comboBoxWarehouse.SelectedIndex = 0;
            textBoxAmountFrom.Text = "";
            textBoxAmountTo.Text = "";
            textBoxMerchandiseName.Text = "";
            textBoxMoneyFrom.Text = "";
            textBoxMoneyTo.Text = "";
            textBoxPriceFrom.Text = "";
            textBoxPriceTo.Text = "";
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            // Simulates Enter in the merchandise box so any typed but unresolved name is turned
            // into operatingMerchandiseID before the filter uses it.
            this.textBoxMerchandiseName_KeyPress(this.textBoxMerchandiseName, new KeyPressEventArgs('\r'));
            string ErrorMessage = "";
            // The find pickers' values are passed with their time of day, and LoadData compares
            // them exactly against the cached range.
            DateTime DateFrom = this.dateTimePickerFindFrom.Value;
            DateTime DateTo = this.dateTimePickerFindTo.Value;

            if (LoadData(DateFrom, DateTo, ref ErrorMessage))
            {
                if (WhereDataValid(ref ErrorMessage))
                {
                    this.FillDSByFilter();
                    // RowCount is read after FillDSByFilter has refilled the bound DS, so zero
                    // means no bill matched.
                    if (this.dataGridViewList.RowCount == 0)
                    {
                        MessageBox.Show(this, "没有找到符合条件的任何信息。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "指定的条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                ErrorMessage += "错误代码：0710151741。装载还入单详细信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "查找失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.dataGridViewList.Focus();
            }
        }

        /// <summary>
        /// Returns at once with success when DSAll already holds the requested range and Loaded is
        /// true. Otherwise it loads the shared bill list and the detail-level DSAll for the range,
        /// with the upper bound moved one day later as in RefreshLoanReturnList. The cached range
        /// and Loaded are updated only when both loads succeed, so a failure leaves the next call
        /// to try again.
        /// </summary>
        private bool LoadData(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            bool success = false;
            if ((DataDateFrom == DateFrom) && (DataDateTo == DateTo) && (Loaded == true))
            {
                success = true;
            }
            else
            {
                System.Globalization.Calendar calendar = CultureInfo.InvariantCulture.Calendar;
                DateTime tempDateFrom = DateFrom;
                DateTime tempDateTo = calendar.AddDays(DateTo, 1);

                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在查找数据，请稍候......");
                ClassWaitMessage.Show();
                // Reloading the shared list as well keeps GetRowNumber, and so modify, delete and
                // the hover tip, able to find every bill the filter can show.
                if (FormMain.MerchandiseLoanReturn.Load(tempDateFrom, tempDateTo, ref ErrorMessage))
                {
                    if (FormMain.MerchandiseLoanReturn.LoadAllData(tempDateFrom, tempDateTo, ref DSAll, ref ErrorMessage))
                    {
                        DataDateFrom = DateFrom;
                        DataDateTo = DateTo;
                        Loaded = true;
                        success = true;
                    }
                }
                ClassWaitMessage.Hide();
            }
            return success;
        }

        /// <summary>
        /// Prepares a value for an = comparison inside a DataTable.Select string literal: null
        /// becomes empty and each single quote is doubled.
        /// </summary>
        private static string EscapeFilterValue(string Value)
        {
            if (Value == null)
            {
                return "";
            }
            return Value.Replace("'", "''");
        }

        /// <summary>
        /// Prepares a value for a LIKE pattern: *, %, [ and ] are wrapped in brackets so they match
        /// literally, and single quotes are doubled. Example: 50%off becomes 50[%]off, and O'K
        /// becomes O''K.
        /// </summary>
        private static string EscapeLikeValue(string Value)
        {
            StringBuilder Result = new StringBuilder();
            if (Value == null)
            {
                return "";
            }
            foreach (char c in Value)
            {
                if (c == '*' || c == '%' || c == '[' || c == ']')
                {
                    Result.Append('[').Append(c).Append(']');
                }
                else if (c == '\'')
                {
                    Result.Append("''");
                }
                else
                {
                    Result.Append(c);
                }
            }
            return Result.ToString();
        }

        /// <summary>
        /// Builds one DataTable.Select expression from all filled conditions, each followed by "
        /// AND ", and copies the matching bills from DSAll into DS. Bill ID, vendor and memo match
        /// as substrings with LIKE; staff and warehouse must be equal; placeholder texts and empty
        /// boxes add nothing.
        /// </summary>
        private void FillDSByFilter()
        {
            DataRow[] DRList;

            string Filter = "";
            string BillID = this.textBoxBillID.Text.Trim();
            if (BillID != "")
            {
                Filter = "还入单编号 like '%" + EscapeLikeValue(BillID) + "%' AND ";
            }

            string Vendor = this.comboBoxVendor.Text.Trim();
            if ((Vendor != "- 请选择 -") && (Vendor != "- 请输入或选择 -") && (Vendor != ""))
            {
                Filter = Filter + "债务人 like '%" + EscapeLikeValue(Vendor) + "%' AND ";
            }

            string Staff = this.comboBoxStaff.Text.Trim();
            if ((Staff != "- 请选择 -") && (Staff != "- 请输入或选择 -") && (Staff != ""))
            {
                Filter = Filter + "经手人='" + EscapeFilterValue(Staff) + "' AND ";
            }

            string MemoKeyword = this.textBoxMemoKeyword.Text.Trim();
            if (MemoKeyword != "")
            {
                Filter = Filter + "备注 like '%" + EscapeLikeValue(MemoKeyword) + "%' AND ";
            }

            string Warehouse = this.comboBoxWarehouse.Text.Trim();
            if ((Warehouse != "- 请选择 -") && (Warehouse != "- 请输入或选择 -") && (Warehouse != ""))
            {
                Filter = Filter + "仓库='" + EscapeFilterValue(Warehouse) + "' AND ";
            }

            string tMoneyMin = this.textBoxMoneyFrom.Text.Trim();
            string tMoneyMax = this.textBoxMoneyTo.Text.Trim();
            // For each numeric pair, a single filled bound means equality, and two bounds give an
            // inclusive range, swapped when entered the wrong way round. Min 200 and max 100 give
            // 总金额>=100 AND 总金额<=200. Invalid numbers add nothing here, since WhereDataValid has
            // already rejected them.
            if (tMoneyMin != "" && tMoneyMax == "")
            {
                if (ClassData.IsValidNumber(tMoneyMin))
                {
                    // Parsing and printing the number again normalizes the text before it enters
                    // the expression; 007.50 becomes 7.50.
                    tMoneyMin = decimal.Parse(tMoneyMin).ToString();
                    Filter = Filter + "总金额=" + tMoneyMin + " AND ";
                }
            }
            else if (tMoneyMin == "" && tMoneyMax != "")
            {
                if (ClassData.IsValidNumber(tMoneyMax))
                {
                    tMoneyMax = decimal.Parse(tMoneyMax).ToString();
                    Filter = Filter + "总金额=" + tMoneyMax + " AND ";
                }
            }
            else if (tMoneyMin != "" && tMoneyMax != "")
            {
                if (ClassData.IsValidNumber(tMoneyMin) && ClassData.IsValidNumber(tMoneyMax))
                {
                    decimal Temp = 0;
                    decimal DMoneyMin = decimal.Parse(tMoneyMin);
                    decimal DMoneyMax = decimal.Parse(tMoneyMax);
                    if (DMoneyMin > DMoneyMax)
                    {
                        Temp = DMoneyMin;
                        DMoneyMin = DMoneyMax;
                        DMoneyMax = Temp;
                    }
                    Filter = Filter + "总金额>=" + DMoneyMin.ToString() + " AND 总金额<=" + DMoneyMax.ToString() + " AND ";
                }
            }

            string MerchandiseName = this.textBoxMerchandiseName.Text.Trim();
            if (MerchandiseName != "")
            {
                // Matches on the resolved internal code, so the filter only works once the name
                // has been resolved by the Enter handling or the tree chooser.
                Filter = Filter + "商品内码='" + EscapeFilterValue(this.operatingMerchandiseID) + "' AND ";
            }

            string tPriceMin = this.textBoxPriceFrom.Text.Trim();
            string tPriceMax = this.textBoxPriceTo.Text.Trim();
            if (tPriceMin != "" && tPriceMax == "")
            {
                if (ClassData.IsValidNumber(tPriceMin))
                {
                    tPriceMin = decimal.Parse(tPriceMin).ToString();
                    Filter = Filter + "还入单价=" + tPriceMin + " AND ";
                }
            }
            else if (tPriceMin == "" && tPriceMax != "")
            {
                if (ClassData.IsValidNumber(tPriceMax))
                {
                    tPriceMax = decimal.Parse(tPriceMax).ToString();
                    Filter = Filter + "还入单价=" + tPriceMax + " AND ";
                }
            }
            else if (tPriceMin != "" && tPriceMax != "")
            {
                if (ClassData.IsValidNumber(tPriceMin) && ClassData.IsValidNumber(tPriceMax))
                {
                    decimal Temp = 0;
                    decimal DPriceMin = decimal.Parse(tPriceMin);
                    decimal DPriceMax = decimal.Parse(tPriceMax);
                    if (DPriceMin > DPriceMax)
                    {
                        Temp = DPriceMin;
                        DPriceMin = DPriceMax;
                        DPriceMax = Temp;
                    }
                    Filter = Filter + "还入单价>=" + DPriceMin.ToString() + " AND 还入单价<=" + DPriceMax.ToString() + " AND ";
                }
            }

            string tAmountMin = this.textBoxAmountFrom.Text.Trim();
            string tAmountMax = this.textBoxAmountTo.Text.Trim();
            if (tAmountMin != "" && tAmountMax == "")
            {
                if (ClassData.IsValidNumber(tAmountMin))
                {
                    tAmountMin = decimal.Parse(tAmountMin).ToString();
                    Filter = Filter + "还入数量=" + tAmountMin + " AND ";
                }
            }
            else if (tAmountMin == "" && tAmountMax != "")
            {
                if (ClassData.IsValidNumber(tAmountMax))
                {
                    tAmountMax = decimal.Parse(tAmountMax).ToString();
                    Filter = Filter + "还入数量=" + tAmountMax + " AND ";
                }
            }
            else if (tAmountMin != "" && tAmountMax != "")
            {
                if (ClassData.IsValidNumber(tAmountMin) && ClassData.IsValidNumber(tAmountMax))
                {
                    decimal Temp = 0;
                    decimal DAmountMin = decimal.Parse(tAmountMin);
                    decimal DAmountMax = decimal.Parse(tAmountMax);
                    if (DAmountMin > DAmountMax)
                    {
                        Temp = DAmountMin;
                        DAmountMin = DAmountMax;
                        DAmountMax = Temp;
                    }
                    Filter = Filter + "还入数量>=" + DAmountMin.ToString() + " AND 还入数量<=" + DAmountMax.ToString() + " AND ";
                }
            }

            // Removes the last " AND ", which is five characters; an empty filter makes Select
            // return every row of DSAll.
            if (Filter.Length > 0)
            {
                Filter = Filter.Substring(0, Filter.Length - 5);
            }

            DRList = DSAll.Tables[0].Select(Filter);
            // DS is cleared in place, so the grid stays bound to the same dataset and shows the
            // new rows.
            this.DS.Clear();
            for (int i = 0; i < DRList.Length; i++)
            {
                string tLoanReturnID = DRList[i]["还入单编号"].ToString();
                // DSAll can hold several matching detail rows for one bill; only the first row of
                // each bill is imported, giving one grid row per bill.
                if (ExistInDS(tLoanReturnID, this.DS) == false)
                {
                    this.DS.Tables[0].ImportRow(DRList[i]);
                }
            }
        }

        /// <summary>
        /// Linear scan for a bill ID in table 0 of the given dataset, compared exactly with case;
        /// the parameter name hides the DS field.
        /// </summary>
        private bool ExistInDS(string LoanReturnID, DataSet DS)
        {
            bool Exist = false;
            for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
            {
                string tLoanReturnID = DS.Tables[0].Rows[i]["还入单编号"].ToString();
                if (LoanReturnID == tLoanReturnID)
                {
                    Exist = true;
                    break;
                }
            }
            return Exist;
        }

        /// <summary>
        /// Collects every problem instead of stopping at the first: text lengths of bill ID (20),
        /// vendor (100), staff (20), memo (200) and merchandise (200), plus each filled numeric
        /// bound. The result depends only on whether ErrorMessage ends up non-empty, in which case
        /// a heading is put in front of the list.
        /// </summary>
        private bool WhereDataValid(ref string ErrorMessage)
        {
            bool success = true;
            ErrorMessage = "";
            ClassData.CheckStringLength(this.textBoxBillID.Text.Trim(), 20, "还入单编号", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxVendor.Text.Trim(), 100, "商品往来单位", ref ErrorMessage);
            ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            ClassData.CheckStringLength(this.textBoxMemoKeyword.Text.Trim(), 200, "备注", ref ErrorMessage);
            if (this.textBoxMoneyFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyFrom.Text.Trim()))
            {
                ErrorMessage += "总金额范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (this.textBoxMoneyTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxMoneyTo.Text.Trim()))
            {
                ErrorMessage += "总金额范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            ClassData.CheckStringLength(this.textBoxMerchandiseName.Text.Trim(), 200, "商品", ref ErrorMessage);
            if (this.textBoxPriceFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxPriceFrom.Text.Trim()))
            {
                ErrorMessage += "还入单价范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (this.textBoxPriceTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxPriceTo.Text.Trim()))
            {
                ErrorMessage += "还入单价范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (this.textBoxAmountFrom.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxAmountFrom.Text.Trim()))
            {
                ErrorMessage += "还入数量范围的最小范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            if (this.textBoxAmountTo.Text.Trim() != "" && !ClassData.IsValidNumber(this.textBoxAmountTo.Text.Trim()))
            {
                ErrorMessage += "还入数量范围的最大范围必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            if (ErrorMessage != "")
            {
                ErrorMessage = "请检查以下项目：\n" + ErrorMessage;
                success = false;
            }

            return success;
        }

        /// <summary>
        /// With KeyPreview on, this runs before the focused control: Alt+Enter starts a find from
        /// anywhere and is marked handled, while a plain Enter sends Tab so focus moves to the next
        /// control.
        /// </summary>
        private void FormMerchandiseLoanReturn_KeyDown(object sender, KeyEventArgs e)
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

        private void dataGridViewList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the header row; double-clicking there does not open a bill.
            if (e.RowIndex >= 0)
            {
                if (this.buttonModify.Enabled)
                {
                    this.buttonModify_Click(sender, e);
                }
            }
        }

        /// <summary>
        /// Builds the detail tip for the bill under the pointer, loading that bill's detail lines
        /// each time the pointer enters a cell. The tip is shown only when it has text, so a bill
        /// without detail lines shows nothing. If the load fails an error is shown and the label
        /// keeps its previous text.
        /// </summary>
        private void dataGridViewList_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                string ErrorMessage = "";
                string LoanReturnID = this.dataGridViewList[0, e.RowIndex].Value as string;
                int RowNumber = -1;
                string VendorName = "";
                GetRowNumber(LoanReturnID, ref RowNumber, ref VendorName);
                if (RowNumber >= 0)
                {
                    ClassMerchandiseLoanReturnDetail LoanReturnDetailItem = (ClassMerchandiseLoanReturnDetail)FormMain.MerchandiseLoanReturn.LoanReturnDetail[RowNumber];
                    if (LoanReturnDetailItem.Load(ref ErrorMessage))
                    {
                        this.labelDetailTip.Text = CreatDetailTip(LoanReturnDetailItem);
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0710152140。装载还入单详细列表失败。\n";
                        MessageBox.Show(this, ErrorMessage, "装载还入单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    if (this.labelDetailTip.Text != "")
                    {
                        this.labelDetailTip.Show();
                    }
                    else
                    {
                        this.labelDetailTip.Hide();
                    }
                }
            }
        }

        private void dataGridViewList_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.labelDetailTip.Hide();
        }

        private void dataGridViewList_Sorted(object sender, EventArgs e)
        {
            SetListFoucs();
        }

        /// <summary>
        /// Width changes made by this form's own resizing come in with Layoutting true and are
        /// ignored; a user dragging a column triggers one resize, guarded the same way.
        /// </summary>
        private void dataGridViewList_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (Layoutting == false)
            {
                Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
                Layoutting = false;
            }
        }

        /// <summary>
        /// e is relative to the grid, so the panel width is added while the find panel pushes the
        /// grid right. Within 20 pixels of the grid's bottom the tip goes 40 pixels above the
        /// pointer instead of 20 below it.
        /// </summary>
        private void dataGridViewList_MouseMove(object sender, MouseEventArgs e)
        {
            int tempX = 0;
            if (this.panelFind.Visible)
            {
                tempX = this.panelFind.Width;
            }
            this.labelDetailTip.Left = e.X + tempX + 20;
            if (e.Y > this.dataGridViewList.Height - 20)
            {
                this.labelDetailTip.Top = e.Y + this.dataGridViewList.Top - 40;
            }
            else
            {
                this.labelDetailTip.Top = e.Y + this.dataGridViewList.Top + 20;
            }
        }

        /// <summary>
        /// Returns one line per detail row in the order sequence - name / unit / price / quantity /
        /// amount / warehouse / loan bill ID / loan line number, or an empty string when there are
        /// no rows. The format #,##0.00#### shows 2 to 6 decimals with grouping: 1234.5 gives
        /// 1,234.50 and 0.1234567 gives 0.123457.
        /// </summary>
        private string CreatDetailTip(ClassMerchandiseLoanReturnDetail LoanReturnDetailItem)
        {
            string DetailTip = "";
            for (int j = 0; j < LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows.Count; j++)
            {
                string tSerialNumber = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["单内序号"].ToString();
                string tMerchandiseName = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["商品名称"].ToString();
                string tAccountingUnit = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["计量单位"].ToString();
                decimal tPrice = decimal.Parse(LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["还入单价"].ToString());
                string Price = tPrice.ToString("#,##0.00####");
                // The quantity is parsed as float and printed in its default format, so it shows
                // without padded decimals.
                float tAmount = float.Parse(LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["还入数量"].ToString());
                string Amount = tAmount.ToString();
                decimal tMoney = decimal.Parse(LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["金额"].ToString());
                string Money = tMoney.ToString("#,##0.00####");
                string tWarehouse = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["仓库"].ToString();
                string tLoanID = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["借出单编号"].ToString();
                string tLoanSerialNumber = LoanReturnDetailItem.LoanReturnDetailListDS.Tables[0].Rows[j]["借出单单内序号"].ToString();

                DetailTip += tSerialNumber + " - ";
                DetailTip += tMerchandiseName + " / ";
                DetailTip += tAccountingUnit + " / ";
                DetailTip += Price + " / ";
                DetailTip += Amount + " / ";
                DetailTip += Money + " / ";
                DetailTip += tWarehouse + " / ";
                DetailTip += tLoanID + " / ";
                DetailTip += tLoanSerialNumber + "\n";
            }

            return DetailTip;
        }

        private void dataGridViewList_Resize(object sender, EventArgs e)
        {
            // The grid is resized after any size change, with Layoutting guarding against the
            // column width events this raises.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridViewList);
            Layoutting = false;
        }


        private void textBoxMerchandiseName_TextChanged(object sender, EventArgs e)
        {

            // Any change, including one made in code, marks the name as not yet checked, so the
            // next Enter or find resolves it again.
            this.merchandiseNameState = "尚未检查";

        }

        private void buttonSelectMerchandise_Click(object sender, EventArgs e)
        {

            string ErrorMessage = "";
            // On success the chosen item's category becomes the default for the next choice and
            // its display name fills the box.
            this.operatingMerchandiseID = ChooseMerchandiseInTree(this.DefaultCategory, ref ErrorMessage);
            if (ErrorMessage == "")
            {
                this.DefaultCategory = FormMain.MerchandiseInfo.GetMerchandiseCategoryCode(this.operatingMerchandiseID);
                this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                // The state must be set after the text, because setting Text raises TextChanged,
                // which would otherwise overwrite the valid state.
                this.merchandiseNameState = "有效";
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.merchandiseNameState = "无效";
            }
        }

        /// <summary>
        /// Loads the merchandise list, shows the tree chooser modally and then reads the chosen ID
        /// from FormMain.ChoosedMerchandiseID, which is read only after the dialog closes. If the
        /// list fails to load, an error is appended and an empty ID is returned without showing the
        /// dialog.
        /// </summary>
        private string ChooseMerchandiseInTree(string DefaultCategoryName, ref string ErrorMessage)
        {
            string ChoosedMerchandise = "";

            if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                FormChooseMerchandiseInTree FormChooseMerchandiseInTree = new FormChooseMerchandiseInTree(DefaultCategoryName, "");
                FormChooseMerchandiseInTree.ShowDialog(this);
                ChoosedMerchandise = FormMain.ChoosedMerchandiseID;
                FormChooseMerchandiseInTree.Dispose();
            }
            else
            {
                ErrorMessage += "错误代码：0710290954。装载商品基本信息列表失败。\n";
            }

            return ChoosedMerchandise;
        }

        private void textBoxMerchandiseName_KeyPress(object sender, KeyPressEventArgs e)
        {

            if (e.KeyChar == '\r')
            {
                // The box is multiline, so Enter is marked handled to keep it from inserting a
                // line break.
                e.Handled = true;
                string ErrorMessage = "";
                string MerchandiseName = this.textBoxMerchandiseName.Text.Trim();
                // Empty text, or text already resolved, needs no lookup; otherwise the typed name
                // or code is decoded into a merchandise row.
                if ((MerchandiseName != "") && (this.merchandiseNameState != "有效"))
                {
                    if (ClassData.CheckStringLength(MerchandiseName, 200, "商品", ref ErrorMessage))
                    {
                        if (FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
                        {

                            DataRow Rowmerchandise = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
                            Rowmerchandise = FormMain.MerchandiseInfo.MerchandiseListDecode(MerchandiseName, false);
                            if (Rowmerchandise != null)
                            {
                                try
                                {
                                    this.operatingMerchandiseID = Rowmerchandise["商品内码"].ToString();
                                    this.textBoxMerchandiseName.Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(this.operatingMerchandiseID);
                                    // As in buttonSelectMerchandise_Click, the valid state is set
                                    // after the text change so TextChanged does not undo it.
                                    this.merchandiseNameState = "有效";
                                }
                                catch
                                {
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "无此商品，请核对后重新输入。", "商品名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.operatingMerchandiseID = "";
                                this.merchandiseNameState = "无效";
                                this.textBoxMerchandiseName.SelectAll();
                                this.textBoxMerchandiseName.Focus();
                            }
                        }
                        else
                        {
                            ErrorMessage += "错误代码：0504090900。装载商品基本信息列表失败。\n";
                            MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.operatingMerchandiseID = "";
                            this.merchandiseNameState = "无效";
                            this.textBoxMerchandiseName.SelectAll();
                            this.textBoxMerchandiseName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "装载商品基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.operatingMerchandiseID = "";
                        this.merchandiseNameState = "无效";
                        this.textBoxMerchandiseName.SelectAll();
                        this.textBoxMerchandiseName.Focus();
                    }
                }
            }



        }

        /// <summary>
        /// Skipped when focus is moving to Clear or Close, so the user can leave the box without
        /// being held by validation. Empty or placeholder text resets the box to its first entry. A
        /// negative SelectedIndex means the text matches no list entry, so it is decoded as a
        /// bargainer name or code; a match replaces the text with the bargainer's name, and no
        /// match keeps focus here with a message.
        /// </summary>
        private void comboBoxVendor_Leave(object sender, EventArgs e)
        {
            if ((this.ActiveControl != this.buttonClear) && (this.ActiveControl != this.buttonClose))
            {
                if (this.comboBoxVendor.Text == "" || this.comboBoxVendor.Text == "- 请输入或选择 -")
                {
                    this.comboBoxVendor.SelectedIndex = 0;
                }

                string V = this.comboBoxVendor.Text.Trim();

                if (this.comboBoxVendor.SelectedIndex < 0)
                {
                    string ErrorMessage = "";
                    if (ClassData.CheckStringLength(V, 200, "供货商", ref ErrorMessage))
                    {
                        DataRow Rowsupplier = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                        Rowsupplier = FormMain.Bargainer.Decode(V);
                        if (Rowsupplier != null)
                        {
                            string name = Rowsupplier["往来单位名称"].ToString();
                            // This one bargainer name is displayed as 一般往来单位, with a leading
                            // space, instead of its stored name.
                            if (name.Trim() == "POS零售客户")
                            {
                                name = " 一般往来单位";
                            }
                            this.comboBoxVendor.Text = name;
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的供货商名称或编码无效，请您重新选择或输入。",
                                "供货商名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.comboBoxVendor.SelectAll();
                            this.comboBoxVendor.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "供货商无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxVendor.SelectAll();
                        this.comboBoxVendor.Focus();
                    }
                }                
            }
        }
    }
}
