/*
 * Runs an entry dialog for one amortized payment. On first activation it loads the staff, payee,
 * account and payout-category lists, then fills the fields from the shared list row for an edit or
 * fetches a new ID for a new entry. Each field change marks the form modified and unsaved. The
 * save buttons and the plan actions validate with CheckData and then call SaveAmortizeBaseInfo,
 * which inserts or updates depending on whether the ID is already stored. Plan rows are written
 * through the ClassAmortizeDetail at OperatingAmortizeRow and shown from a copied DataSet, and the
 * grid rows give the plan total that must equal the payment before a save completes. On close, a
 * discarded new entry is deleted from storage and a discarded edit is written back from the
 * snapshot, while print and preview build report parameters from the current controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Amortize;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Amortize
{
	/// <summary>
	/// Entry and edit form for one amortized payment and its plan rows. It works on the shared
	/// lists in FormMain.Amortize through OperatingAmortizeRow. The base record is saved before any
	/// plan row is added, changed or generated, because plan rows are created through the detail
	/// item at that row.
	/// </summary>
	public class FormInputAmortize : System.Windows.Forms.Form
	{
        #region //属性区
        /// <summary>
        /// Public flag set by any base-field change and by any grid row being added or removed.
        /// FormClosing reads it to decide whether to ask before discarding. A successful base save,
        /// save-and-new and save-and-close clear it.
        /// </summary>
        public bool DataModified;
		/// <summary>
		/// Binding source of the grid. RefreshDetail, UpdateDS and DeleteDS replace it with a fresh
		/// Copy of the detail item's tables, and AddDS imports single rows into its Tables[0].
		/// AddDS therefore needs one of those reloads to have run first, because the initial empty
		/// DataSet holds no table.
		/// </summary>
		private DataSet DS = new DataSet();
        /// <summary>
        /// Activated fires every time the form regains focus. This flag limits the loading block to
        /// the first time.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Empty means new-entry mode. InsertAmortizeBaseInfo sets it after the first save.
        /// </summary>
        public string OperatingAmortizeID = "";
        /// <summary>
        /// Stays -1 until a lookup succeeds. The same value indexes both
        /// FormMain.Amortize.AmortizeListDS.Tables[0].Rows and FormMain.Amortize.AmortizeDetail, so
        /// every use assumes both lists hold this entry at the same position.
        /// </summary>
        public int OperatingAmortizeRow = -1;
        /// <summary>
        /// Pay ID of the current row, captured when a column header is clicked so that the row can
        /// be found again after sorting.
        /// </summary>
        string CurrentKeyValue = "";
        /// <summary>
        /// False whenever a base field changes. The save and plan buttons save the base info first
        /// only while it is false.
        /// </summary>
        private bool AmortizeBaseInfoSaved = true;
        /// <summary>
        /// Snapshot of the stored base record. BackupAmortize fills it in edit mode only, and
        /// RestoreAmortizeBaseInfo writes it back when the user discards changes. The ID is kept so
        /// that the restore can refuse any other record.
        /// </summary>
        private string BackupAmortizeID = "";
        private string BackupBargainer = "";
        private string BackupPayoutCategory = "";
        private string BackupSummaryCategory = "";
        private string BackupAbstract = "";
        /// <summary>
        /// Stays at the DateTime default until BackupAmortize runs.
        /// </summary>
        private DateTime BackupAmortizeDate;
        /// <summary>
        /// Holds the stored amount with its sign, while the money box shows the absolute value.
        /// </summary>
        private decimal BackupMoney = 0;
        private string BackupAccount = "";
        private string BackupStaff = "";
        private string BackupMemo = "";
        /// <summary>
        /// Used only as a holder for RowCount and a copied detail DataSet. DetailModified compares
        /// against it and RestoreAmortizePlan re-adds its rows, so in edit mode it must be filled
        /// before any plan row changes.
        /// </summary>
        private ClassAmortizeDetail BackupAmortizeDetailItem = new ClassAmortizeDetail();
        /// <summary>
        /// Set only by save-and-close, just before Close, so that FormClosing skips the discard
        /// prompt.
        /// </summary>
        private bool AllDataSaved;
        /// <summary>
        /// "修改" for editing and "新增" for a new entry, set on first activation. FormClosing branches
        /// on it.
        /// </summary>
        private string RunningMode = "";
        /// <summary>
        /// Holds the ID of the record this form has written to storage during a new entry.
        /// FormClosing deletes that record when the user discards. Save-and-new clears it so that a
        /// later discard does not remove an entry that was already finished.
        /// </summary>
        private string SavedAmortizeID = "";
        /// <summary>
        /// The list window that opened this form. Its AddDS, UpdateDS, SelectRow and DeleteAmortize
        /// are called after each successful insert, update, restore or discard, so that its list
        /// follows storage.
        /// </summary>
        private FormAmortize ParentWindow;
        /// <summary>
        /// Set around ResizeDataGridView so the width changes it makes do not re-enter
        /// ColumnWidthChanged.
        /// </summary>
        private bool Layoutting = false;
        /// <summary>
        /// Report form that generateTXFKD rebuilds before every print or preview. It stays null
        /// until the first of these.
        /// </summary>
        private FrmTXFKDPrint frmTXFKD;
        #endregion

        #region //控件区
        /// <summary>
        /// Owns the context menu strip, which Dispose releases together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ComboBox comboBoxAccount;
        private System.Windows.Forms.Label labelMoneyAccount;
        private System.Windows.Forms.Button buttonCheckAmortizeIDDup;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Label labelTitle;
        private System.Windows.Forms.ComboBox comboBoxBargainer;
        private System.Windows.Forms.GroupBox groupBoxBaseInfo;
        private System.Windows.Forms.DateTimePicker dateTimePickerAmortizeDate;
        private System.Windows.Forms.Label labelAmortizeID;
        private System.Windows.Forms.Label labelAmortizeDate;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBoxStaff;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textBoxAmortizeID;
        private System.Windows.Forms.Button buttonNewAmortizeID;
        private System.Windows.Forms.Button buttonSaveClose;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Button buttonNewDetail;
        private System.Windows.Forms.Button buttonDeleteDetail;
        private System.Windows.Forms.GroupBox groupBoxDetailInfo;
        private System.Windows.Forms.Button buttonModifyDetail;
        private System.Windows.Forms.DataGridView dataGridView;
        /// <summary>
        /// MouseDown addresses its items by index, so the order in which they are added must stay
        /// as it is.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem 新增摊销计划ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 修改摊销计划ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 删除摊销计划ToolStripMenuItem;
        private System.Windows.Forms.Button buttonManagmentAccount;
        private System.Windows.Forms.Button buttonManagementBargainer;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Label labelPayMoney;
        private System.Windows.Forms.TextBox textBoxMoney;
        private System.Windows.Forms.TextBox textBoxMemo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button buttonManagmentCategory;
        private System.Windows.Forms.ComboBox comboBoxPayoutCategory;
        private System.Windows.Forms.TextBox textBoxAbstract;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonAutoNewPlan;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxPlanedMoney;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.Button buttonPrintPreview;
        private System.Windows.Forms.Button buttonPrint;
        /// <summary>
        /// Grid column whose Name equals the table column name. The grid is indexed by this name
        /// everywhere the pay ID is read, so renaming it breaks SelectRow, UpdateDS, SetListFoucs,
        /// DeleteAllDetail and the modify and delete handlers.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款单编号;
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款日期;
        /// <summary>
        /// GetPlanedMoney reads this column by name to total the plan.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn 付款金额;
        private System.Windows.Forms.DataGridViewTextBoxColumn 摘要;
        #endregion

		/// <summary>
		/// Only stores the parent window and the ID. An empty ID selects new-entry mode. The row
		/// lookup waits for Load, and the list loading waits for the first Activated event.
		/// </summary>
		public FormInputAmortize(FormAmortize SW, string AmortizeID)
		{
			// Must run first, because the later assignments and every handler use the controls it
			// creates.
			InitializeComponent();

            ParentWindow = SW;
            this.OperatingAmortizeID = AmortizeID;
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Resolves the list row for an edited entry and sizes the grid columns. Filling the fields
        /// is left to the first activation.
        /// </summary>
        private void FormInputAmortize_Load(object sender, System.EventArgs e)
        {
            //InitializeComponent调用完毕后，所有窗体控件都已实例化完毕，可以在这里对控件进行动态扩充控制
            //添加输入法控制
            ClassInterface.SetImeToHangul(this.Controls);
            // The form sees key presses before the focused control, which lets Enter be turned
            // into Tab for the whole form.
            this.KeyPreview = true;
            // New entries skip the lookup, so OperatingAmortizeRow stays -1 until
            // InsertAmortizeBaseInfo finds the inserted row.
            if (this.OperatingAmortizeID != "")
            {
                // GetRowNumber shows a message and returns -1 when the ID is missing. Later reads
                // index rows with this value.
                this.OperatingAmortizeRow = this.GetRowNumber(this.OperatingAmortizeID);
            }
            // Resizing here would otherwise raise ColumnWidthChanged, which would resize a second
            // time.
            Layoutting = true;
            ClassInterface.ResizeDataGridView(ref this.dataGridView);
            Layoutting = false;
        }



        /// <summary>
        /// Does all loading on the first activation, in this order: permissions, the four lookup
        /// lists, then either the stored entry or a fresh one. Later activations do nothing.
        /// </summary>
        private void FormInputAmortize_Activated(object sender, System.EventArgs e)
        {
            if (this.FirstActive)
            {
                // Without staff-selection permission, both the staff box and its management button
                // are off. The staff name then stays as filled below: the current user for a new
                // entry, or the stored name for an edit.
                if (FormMain.currentSelectStaffPermission == false)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }
                // Repaints the form before the wait message and the slow list loads begin.
                this.Refresh();
                // Cleared before the lists load. The wait message and any error box can deactivate
                // and reactivate the form, and Activated must not start this block a second time.
                this.FirstActive = false;
                ClassWaitMessage f = new ClassWaitMessage("正在装载数据，请稍候......");
                f.Show();
                // Without date permission the picker is disabled, and SaveAmortizeBaseInfo later
                // overwrites the date with server time in any case.
                if (FormMain.currentStaffModifyDatePermission == false)
                {//不允许修改时间
                    this.dateTimePickerAmortizeDate.Enabled = false;
                }
                // The action buttons stay off while the lists load, including while a load-failure
                // message box is open. They come back on once the wait message is hidden.
                this.EnableButtons(false);
                this.LoadStaffList();
                this.LoadBargainerList();
                this.LoadAccountList();
                this.LoadPayoutCategoryList();
                f.Hide();
                this.EnableButtons(true);
                if (this.OperatingAmortizeID != "")
                {
                    RunningMode = "修改";
                    this.Text = "修改摊销付款单";
                    // The fields are filled from the shared list row at OperatingAmortizeRow. Then
                    // the snapshot used by a discard is taken, and the plan rows are loaded into
                    // the grid.
                    this.ShowAmortizeBaseInfo();
                    this.BackupAmortize();
                    this.RefreshDetail();
                    // In edit mode the ID cannot be typed, checked or regenerated, and
                    // save-and-new is off, so the form ends through save-and-close or Cancel.
                    this.textBoxAmortizeID.Enabled = false;
                    this.buttonCheckAmortizeIDDup.Enabled = false;
                    this.buttonNewAmortizeID.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    // Showing the stored values fires the change handlers, which set DataModified
                    // and clear AmortizeBaseInfoSaved. The flags are reset here so that an
                    // untouched entry closes without a prompt. The grid's RowsAdded from
                    // RefreshDetail is covered too, because this runs after it.
                    this.AmortizeBaseInfoSaved = true;
                    this.DataModified = false;
                    this.comboBoxBargainer.SelectAll();
                    this.comboBoxBargainer.Focus();
                }
                else
                {
                    RunningMode = "新增";
                    // The logged-in user's staff name, read from UserInfoString, is the default
                    // handler of a new entry.
                    ClassUserInfo wcUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    this.comboBoxStaff.Text = wcUserInfo.StaffName;
                    // Index 0 requires each list to hold at least one item. LoadBargainerList
                    // guards this, but the other lists are not checked.
                    if (this.comboBoxBargainer.Items.Count > 0) this.comboBoxBargainer.SelectedIndex = 0;
                    this.comboBoxAccount.SelectedIndex = 0;
                    if (this.comboBoxPayoutCategory.Items.Count > 0) this.comboBoxPayoutCategory.SelectedIndex = 0;
                    // Fetches a new ID into the ID box and moves focus to the payee, running the
                    // same code as the button.
                    this.buttonNewAmortizeID_Click(sender, e);
                    this.DataModified = false;
                    // A new entry starts unsaved, so the first plan action or save inserts the
                    // base record.
                    this.AmortizeBaseInfoSaved = false;
                }
            }
        }

        /// <summary>
        /// Loads the shared payout-category list and fills the combo from it. GetSummaryCategory
        /// reads the same shared list, so after a failed load both the combo and the summary lookup
        /// keep whatever they held before.
        /// </summary>
        private void LoadPayoutCategoryList()
        {
            string ErrorMessage = "";
            if (FormMain.PayoutCategory.Load(ref ErrorMessage))
            {
                FormMain.PayoutCategory.FillComboBox(ref this.comboBoxPayoutCategory);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251408。装载支出分类信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载支出分类信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Called from the button, from the first activation of a new entry and from save-and-new.
        /// Writing the ID box fires its TextChanged handler, which marks the form modified and
        /// unsaved. The two callers in code reset those flags afterwards.
        /// </summary>
        private void buttonNewAmortizeID_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            ClassWaitMessage f = new ClassWaitMessage("正在生成数据，请稍候......");
            f.Show();
            // The wait message is hidden whether or not an ID came back.
            string NewAmortizeID = FormMain.Amortize.GetNewAmortizeID(ref ErrorMessage);
            f.Hide();
            this.textBoxAmortizeID.Text = NewAmortizeID;
            // An empty ID from GetNewAmortizeID counts as failure, and its ErrorMessage is shown.
            if (this.textBoxAmortizeID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成付款单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxAmortizeID.Focus();
            }
            else
            {
                this.comboBoxBargainer.Focus();
                this.comboBoxBargainer.SelectAll();
            }
        }

        /// <summary>
        /// Because Load sets KeyPreview, this runs when Enter is pressed in any control on the
        /// form.
        /// </summary>
        private void FormInputAmortize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // SendKeys queues a Tab keystroke, so focus moves to the next control in tab
                // order.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Close goes through FormClosing, which can restore, delete or cancel the close.
        /// </summary>
        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Esc arrives here as well, because this button is the form's CancelButton.
            this.Close();
        }

        /// <summary>
        /// Finishes the current entry and starts another on the same form. Only new-entry mode
        /// reaches it, because edit mode disables the button.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            // Despite its name, true here means "stop". It is set on every failure path, and the
            // next step runs only while it is still false.
            bool IsSaveSuccess = false;
            // The base info is written only when a field has changed since the last save. An entry
            // saved earlier by a plan action and not touched since goes straight to the total
            // check.
            if (this.AmortizeBaseInfoSaved == false)
            {
                string ErrorMessage = "";
                // CheckData collects every problem into one message. When it fails, nothing is
                // saved and the total is not checked.
                if (this.CheckData(ref ErrorMessage) == true)
                {
                    ClassWaitMessage f = new ClassWaitMessage("正在保存数据，请稍候......");
                    f.Show();
                    // On failure the wait message is hidden and the error is shown with this
                    // handler's own error code.
                    if (this.SaveAmortizeBaseInfo(ref ErrorMessage) == true)
                    {
                        f.Hide();
                    }
                    else
                    {
                        f.Hide();
                        IsSaveSuccess = true;
                        MessageBox.Show(this, ErrorMessage + "错误代码：0608251409。保存摊销付款单基本信息失败！\n", "保存摊销付款单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    IsSaveSuccess = true;
                    MessageBox.Show(this, ErrorMessage, "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // Reached when the base info was already saved or has just been saved.
            if (IsSaveSuccess == false)
            {
                // The exact decimal sums must match. A payment of 1200.00 with plan rows 400 + 400
                // + 400 passes, while 399.99 + 400 + 400 is refused. The plan total is summed from
                // the grid, not from storage.
                decimal PlanedMoney = GetPlanedMoney();
                // The box held a valid positive number when CheckData last ran. Decimal equality
                // ignores trailing zeros, so "1200.00" against a plan total of 1200 counts as
                // equal.
                decimal AmortizeMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
                if (PlanedMoney != AmortizeMoney)
                {
                    IsSaveSuccess = true;
                    MessageBox.Show(this, "您现在还不能处理下一张摊销付款单，因为这张摊销付款单的摊销计划总金额与付款金额不符，请调整。\n", "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // Clearing unbinds the grid, so the next entry starts with no plan rows and an
                // empty plan-total box.
                this.ClearInfo();
                // Re-enabled because a plan action on the finished entry may have disabled the ID
                // controls.
                this.textBoxAmortizeID.Enabled = true;
                this.buttonNewAmortizeID_Click(sender, e);
                // Cleared so that discarding the next entry does not delete the one just
                // completed, and so that the next entry is not treated as that one.
                SavedAmortizeID = "";
                this.OperatingAmortizeID = "";
                // ClearInfo and the new ID fire the change handlers, so the flags are reset after
                // them.
                this.DataModified = false;
                this.AmortizeBaseInfoSaved = false;
            }
        }

        /// <summary>
        /// Resets the base fields for the next entry. The date, abstract and memo keep their
        /// values, and the index-0 assignments assume that each list holds at least one item.
        /// </summary>
        private void ClearInfo()
        {
            this.textBoxAmortizeID.Text = "";
            this.textBoxMoney.Text = "";
            this.textBoxPlanedMoney.Text = "";
            // Unbinding removes every grid row. This fires RowsRemoved and marks the form
            // modified, and save-and-new resets the flag afterwards.
            this.dataGridView.DataSource = null;
            // Setting the index can fire SelectedIndexChanged, which runs CheckBargainer on the
            // first payee.
            this.comboBoxBargainer.SelectedIndex = 0;
            ClassUserInfo wcUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            this.comboBoxStaff.Text = wcUserInfo.StaffName;
            this.comboBoxAccount.SelectedIndex = 0;
            this.comboBoxPayoutCategory.SelectedIndex = 0;
        }

        /// <summary>
        /// On a lookup error it shows the message and returns false. A non-empty ErrorMessage is
        /// the real failure signal.
        /// </summary>
        private bool AmortizeIDDuplicate(string AmortizeID)
        {
            string ErrorMessage = "";

            // The lookup reports errors through ErrorMessage, and that is checked before the
            // returned bool is used.
            bool FindTheSame = FormMain.Amortize.AmortizeIDExist(AmortizeID, ref ErrorMessage);
            if(ErrorMessage != "")
            {
                FindTheSame = false;
                // The error code is added to the lookup's own message before it is shown.
                ErrorMessage = ErrorMessage + "错误代码：0608251410。检查付款单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查付款单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return FindTheSame;
        }

        /// <summary>
        /// The staff list is maintained before saving, because UpdateList can add a typed staff
        /// name. Then, without date permission, the date is forced to server time. Then the code
        /// looks the ID up and inserts or updates. The flags change only on success.
        /// </summary>
        private bool SaveAmortizeBaseInfo(ref string ErrorMessage)
        {
            // SaveSuccess stays false unless the insert or update itself succeeds. Only a
            // staff-list failure clears NeedSave.
            bool SaveSuccess = false;
            bool NeedSave = true;

            //自动处理经手人，增加一个经手人
            if (FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage) == false)
            {
                // Matched by substring on the returned message text. A message containing this
                // text is not treated as an error and is cleared, so the save goes on.
                if (ErrorMessage.IndexOf("用户取消恢复操作") == -1)
                {
                    // Any other failure skips the save. ErrorMessage keeps the list error plus
                    // this code so that the caller can show it.
                    ErrorMessage = ErrorMessage + "错误代码：0608251411。自动维护员工信息列表失败。\n";
                    NeedSave = false;
                }
                else
                {
                    ErrorMessage = "";
                }
            }

            // The trimmed ID is read once and used for the lookup, for the insert or update, and
            // for SavedAmortizeID.
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            if (FormMain.currentStaffModifyDatePermission == false)
            {
                // Setting the picker fires ValueChanged, which clears AmortizeBaseInfoSaved. The
                // success block below sets it back.
                this.dateTimePickerAmortizeDate.Value = FormMain.GetServerDateTime();
            }
            if (NeedSave)
            {
                ClassWaitMessage f = new ClassWaitMessage("正在保存数据，请稍候......");
                f.Show();
                // The existence of the ID in storage decides between insert and update, not
                // RunningMode. For example, a new entry saved once by a plan action is found on
                // the next save and goes through Update.
                bool IsExist = this.AmortizeBaseInfoExist(TemAmortizeID, ref ErrorMessage);
                // Insert or update is chosen only when the existence lookup reported no error. A
                // lookup error leaves SaveSuccess false.
                if (ErrorMessage == "")
                {
                    if (IsExist == false)
                    {
                        if (this.InsertAmortizeBaseInfo(ref ErrorMessage) == true)
                        {
                            SaveSuccess = true;
                        }
                    }
                    else
                    {
                        if (this.UpdateAmortizeBaseInfo(ref ErrorMessage) == true)
                        {
                            SaveSuccess = true;
                        }
                    }
                }
                // The wait message is hidden on every path through the save, including a failed
                // lookup.
                f.Hide();
            }
            if (SaveSuccess == true)
            {
                // BalanceListLoaded on the shared account object is cleared after every successful
                // save.
                FormMain.Account.BalanceListLoaded = false;
                this.DataModified = false;
                this.AmortizeBaseInfoSaved = true;
                // Remembered so that FormClosing can remove this record if a new entry is later
                // discarded.
                SavedAmortizeID = TemAmortizeID;
            }
            return SaveSuccess;
        }

        /// <summary>
        /// Thin wrapper over the shared existence lookup, used by the save and by the discard path
        /// in FormClosing. A lookup error comes back through ErrorMessage.
        /// </summary>
        private bool AmortizeBaseInfoExist(string AmortizeID, ref string ErrorMessage)
        {
            return FormMain.Amortize.AmortizeIDExist(AmortizeID, ref ErrorMessage);
        }

        /// <summary>
        /// Uses an exact, case-sensitive match after trimming, unlike the Show*InList helpers,
        /// which ignore case.
        /// </summary>
        private bool AccountExist()
        {
            bool IsExist = false;
            string c = this.comboBoxAccount.Text.Trim();
            // Stops at the first equal item. An empty list gives false.
            for (int i = 0; i < this.comboBoxAccount.Items.Count; i++)
            {
                if (this.comboBoxAccount.Items[i].ToString().Trim() == c)
                {
                    IsExist = true;
                    break;
                }
            }
            return IsExist;
        }

        /// <summary>
        /// Maps the controls to stored values and inserts the base record. Prompt texts are stored
        /// as empty strings, and the summary category is looked up from the payout category instead
        /// of being taken from a control.
        /// </summary>
        private bool InsertAmortizeBaseInfo(ref string ErrorMessage)
        {
            bool IsSuccess = false;
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            DateTime TemAmortizeDate = this.dateTimePickerAmortizeDate.Value;
            string TemSummaryCategory = "";
            string TemPayoutCategory = "";
            // "- 请选择 -" is the prompt item of the category combo, so a prompt selection is stored
            // as an empty category.
            if (this.comboBoxPayoutCategory.Text.Trim() != "- 请选择 -")
            {
                TemPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            }
            TemSummaryCategory = GetSummaryCategory(TemPayoutCategory);
            string TemBargainer = "";
            // "- 请输入或选择 -" is the payee prompt, and a payee left on it is stored as empty.
            if (this.comboBoxBargainer.Text.Trim() != "- 请输入或选择 -")
            {
                TemBargainer = this.comboBoxBargainer.Text.Trim();
            }
            decimal TemMoney = 0;
            // An empty amount is stored as 0. Otherwise the raw text, without Trim, is parsed.
            if (this.textBoxMoney.Text != "")
            {
                TemMoney = decimal.Parse(this.textBoxMoney.Text);
            }
            string TemMoneyAccount = "";
            if (this.comboBoxAccount.Text.Trim() != "- 请选择 -")
            {
                TemMoneyAccount = this.comboBoxAccount.Text.Trim();
            }
            string TemStaff = this.comboBoxStaff.Text.Trim();
            // A blank name and both prompt texts are treated the same way.
            if (TemStaff == "" || TemStaff == "- 请选择 -" || TemStaff == "- 请输入或选择 -")
            {
                // A blank staff name or the prompt text is stored as " 未知经手人", including the
                // leading space.
                TemStaff = " 未知经手人";
            }
            string TemAbstract = this.textBoxAbstract.Text;
            string TemMemo = this.textBoxMemo.Text;
            // The arguments go in this order: ID, date, payee, payout category, summary category,
            // amount, abstract, account, staff, memo.
            if (FormMain.Amortize.Add(TemAmortizeID, TemAmortizeDate, TemBargainer, TemPayoutCategory, TemSummaryCategory, TemMoney,
TemAbstract, TemMoneyAccount, TemStaff, TemMemo, ref ErrorMessage) == true)
            {
                // The list window is updated and the new row selected only after storage has
                // accepted the record.
                this.ParentWindow.AddDS(TemAmortizeID);
                this.ParentWindow.SelectRow(TemAmortizeID);
                // From here on, CheckData treats this ID as the entry's own and skips its
                // duplicate check.
                this.OperatingAmortizeID = TemAmortizeID;
                // Looked up again after the parent window has added the row, because every later
                // plan action indexes AmortizeDetail with this value.
                this.OperatingAmortizeRow = this.GetRowNumber(TemAmortizeID);
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Uses the same field mapping as InsertAmortizeBaseInfo, but writes over the stored record
        /// with this ID. The ID is the key and an update does not change it.
        /// </summary>
        private bool UpdateAmortizeBaseInfo(ref string ErrorMessage)
        {
            bool IsSuccess = false;
            //备注：
            //摊销付款单编号不可修改
            //如果该摊销付款单已经生成摊销计划或实际付款记录，“收款单位”通过替换方式可以修改，直接点击可修改框无法修改
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            DateTime TemAmortizeDate = this.dateTimePickerAmortizeDate.Value;
            string TemSummaryCategory = "";
            string TemPayoutCategory = "";
            if(this.comboBoxPayoutCategory.Text.Trim() != "- 请选择 -")
            {
                TemPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            }
            TemSummaryCategory = GetSummaryCategory(TemPayoutCategory);
            string TemBargainer = "";
            if (this.comboBoxBargainer.Text.Trim() != "- 请输入或选择 -")
            {
                TemBargainer = this.comboBoxBargainer.Text.Trim();
            }
            decimal TemMoney = 0;
            if (this.textBoxMoney.Text != "")
            {
                TemMoney = decimal.Parse(this.textBoxMoney.Text);
            }
            string TemMoneyAccount = "";
            if (this.comboBoxAccount.Text.Trim() != "- 请选择 -")
            {
                TemMoneyAccount = this.comboBoxAccount.Text.Trim();
            }
            string TemStaff = this.comboBoxStaff.Text.Trim();
            if (TemStaff == "" || TemStaff == "- 请选择 -" || TemStaff == "- 请输入或选择 -")
            {
                TemStaff = " 未知经手人";
            }
            string TemAbstract = this.textBoxAbstract.Text;
            string TemMemo = this.textBoxMemo.Text;
            if (FormMain.Amortize.Update(TemAmortizeID, TemAmortizeDate, TemBargainer, TemPayoutCategory, TemSummaryCategory, TemMoney,
TemAbstract, TemMoneyAccount, TemStaff, TemMemo, ref ErrorMessage) == true)
            {
                // The same ID is passed twice: once as the key to find and once as the value to
                // write.
                this.ParentWindow.UpdateDS(TemAmortizeID, TemAmortizeID, TemAmortizeDate, TemBargainer, TemPayoutCategory, TemSummaryCategory, TemMoney,
TemAbstract, TemMoneyAccount, TemStaff, TemMemo);
                this.ParentWindow.SelectRow(TemAmortizeID);
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Saves if needed, checks the plan total and then closes. Any failure leaves the form open
        /// and shows a message.
        /// </summary>
        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            bool IsSaveSuccess = false;
            if (this.AmortizeBaseInfoSaved == false)
            {
                string ErrorMessage = "";
                if (this.CheckData(ref ErrorMessage) == true)
                {
                    ClassWaitMessage f = new ClassWaitMessage("正在保存数据，请稍候......");
                    f.Show();
                    if (this.SaveAmortizeBaseInfo(ref ErrorMessage) == true)
                    {
                        f.Hide();
                    }
                    else
                    {
                        f.Hide();
                        IsSaveSuccess = true;
                        MessageBox.Show(this, ErrorMessage + "错误代码：0503081507。保存摊销付款单基本信息失败！\n", "保存摊销付款单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    IsSaveSuccess = true;
                    MessageBox.Show(this, ErrorMessage, "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            // The same total rule as save-and-new applies: the plan total must equal the payment
            // amount before the form closes.
            if (IsSaveSuccess == false)
            {
                decimal PlanedMoney = GetPlanedMoney();
                // Same parse and decimal comparison as save-and-new. For example, a payment of
                // 1000.00 with an empty plan gives a total of 0, which differs, so the form stays
                // open.
                decimal AmortizeMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
                if (PlanedMoney != AmortizeMoney)
                {
                    IsSaveSuccess = true;
                    MessageBox.Show(this, "您现在还不能处理下一张摊销付款单，因为这张摊销付款单的摊销计划总金额与付款金额不符，请调整。\n", "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                this.DataModified = false;
                this.AmortizeBaseInfoSaved = true;
                // Set before Close so that FormClosing lets the form go without a prompt.
                AllDataSaved = true;
                this.Close();
            }
        }

        /// <summary>
        /// Reads the stored values from the list row at OperatingAmortizeRow, which must already be
        /// a valid index. Each assignment fires that field's change handler, and Activated resets
        /// the flags afterwards.
        /// </summary>
        private void ShowAmortizeBaseInfo()
        {
            this.textBoxAmortizeID.Text = this.OperatingAmortizeID;
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxBargainer, FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["收款单位"].ToString());
            // The stored date is parsed from its text form, so the cell text must parse as a date
            // under the current culture.
            this.dateTimePickerAmortizeDate.Value = DateTime.Parse(FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["付款日期"].ToString());
            string temMoneyAccount = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["支出账户"].ToString();
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxAccount, temMoneyAccount);
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxStaff, FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["经手人"].ToString());
            // The stored amount is shown as an absolute value with two decimals, so a stored -1500
            // appears as "1500.00". BackupAmortize keeps the signed value.
            decimal temMoney = System.Math.Abs(decimal.Parse(FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["付款金额"].ToString()));
            this.textBoxMoney.Text = temMoney.ToString("0.00");
            // The category is put into the combo by its text. GetSummaryCategory derives the
            // summary category from this text at the next save.
            string temPayoutCategory = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["支出分类"].ToString();
            ClassLibraryCommon.ClassData.SetText(ref this.comboBoxPayoutCategory, temPayoutCategory);
            this.textBoxAbstract.Text = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["摘要"].ToString();
            this.textBoxMemo.Text = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["备注"].ToString();
        }

        /// <summary>
        /// Reloads the current entry's plan rows into the grid and refreshes the total. When the
        /// load fails it shows a message and returns false, and the plan actions then stop.
        /// </summary>
        private bool RefreshDetail()
        {
            bool IsSuccess = true;
            string ErrorMessage = "";
            // The detail item at the same index as the list row holds this entry's plan.
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            if (DetailItem.Load(ref ErrorMessage))
            {
                this.DS.Clear();
                // The grid is bound to a copy of the loaded table, so the shared detail table
                // never changes through the grid. Each reload replaces DS instead of merging into
                // it.
                this.DS = DetailItem.AmortizeDetailListDS.Copy() ;
                // Only the four designer columns are shown. Their DataPropertyName values must
                // match the table's column names.
                this.dataGridView.AutoGenerateColumns = false;
                this.dataGridView.DataSource = this.DS;
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;
                // Must run after binding, because the total is summed over the grid rows.
                this.SetPlanedMoney();
            }
            else
            {
                // The load's own message comes first, then this code.
                ErrorMessage = ErrorMessage + "错误代码：0608251413。装载摊销付款单详细列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载摊销付款单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Opens the plan-row dialog for the selected row. If base fields changed, it first
        /// validates and saves the base info and reloads the plan, and it stops with a message if
        /// any of these steps fails.
        /// </summary>
        private void buttonModifyDetail_Click(object sender, System.EventArgs e)
        {
            bool IsSuccess = false;
            if (this.dataGridView.CurrentRow != null)
            {
                // A base field changed since the last save, so the base record must be written
                // before the dialog works with this entry's detail item.
                if (this.AmortizeBaseInfoSaved == false)
                {
                    string ErrorMessage = "";
                    if (this.CheckData(ref ErrorMessage) == true)
                    {
                        ClassWaitMessage f = new ClassWaitMessage("正在生成数据，请稍候......");
                        f.Show();
                        if (this.SaveAmortizeBaseInfo(ref ErrorMessage) == true)
                        {
                            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                            if (this.RefreshDetail() == true)
                            {
                                f.Hide();
                                this.AmortizeBaseInfoSaved = true;
                                // The ID now exists in storage, so the ID box and its check and
                                // generate buttons stay disabled for the rest of this entry.
                                this.textBoxAmortizeID.Enabled = false;
                                this.buttonCheckAmortizeIDDup.Enabled = false;
                                this.buttonNewAmortizeID.Enabled = false;
                            }
                            else
                            {
                                f.Hide();
                                IsSuccess = true;
                            }
                        }
                        else
                        {
                            f.Hide();
                            IsSuccess = true;
                            ErrorMessage = ErrorMessage + "错误代码：0608251414。自动保存摊销付款单基本信息失败。\n";
                            ErrorMessage = ErrorMessage + "在修改摊销计划之前，系统需要自动保存摊销付款单的基本信息。自动保存摊销付款单基本信息失败。\n";
                            MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "输入的数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        IsSuccess = true;
                    }
                }
                // IsSuccess means stop when true, like the flags in the other handlers.
                if (IsSuccess == false)
                {
                    string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
                    string TemOperatingAmortizeID = TemAmortizeID;
                    // Both lookups go by ID rather than by grid index. The grid can be sorted, so
                    // its row number need not match the row's position in the detail table.
                    int TemOperatingAmortizeRow = this.GetRowNumber(TemAmortizeID);
                    // CurrentCellAddress.Y is the display row in the possibly sorted grid.
                    string TemPayID = this.dataGridView["付款单编号", this.dataGridView.CurrentCellAddress.Y].Value.ToString();
                    // GetDetailRowNumber returns -1 when the pay ID is not in the table, and that
                    // value goes to the dialog unchanged.
                    ClassAmortizeDetail TemAmortizeDetail = (ClassAmortizeDetail)(FormMain.Amortize.AmortizeDetail[TemOperatingAmortizeRow]);
                    int TemOperatingPlanRow = GetDetailRowNumber(TemAmortizeDetail, TemPayID);
                    // The dialog receives this form plus the entry and plan-row positions. It
                    // works back through this form's public AddDetail and UpdateDetail, which
                    // store the row and refresh the grid and the total.
                    FormInputAmortizeDetail f = new FormInputAmortizeDetail(this, TemOperatingAmortizeID, TemOperatingAmortizeRow, TemPayID, TemOperatingPlanRow);
                    f.ShowDialog(this);
                    // Focus returns to the grid after the modal dialog closes.
                    this.dataGridView.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要修改的摊销计划行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Same save-first step as modify. It passes an empty pay ID and plan row -1, where modify
        /// passes the found ones.
        /// </summary>
        private void buttonNewDetail_Click(object sender, System.EventArgs e)
        {
            bool IsSuccess = false;
            // A new entry always starts here unsaved, so its first new plan row inserts the base
            // record and sets OperatingAmortizeRow before the dialog opens.
            if (this.AmortizeBaseInfoSaved == false)
            {
                string ErrorMessage = "";
                if (this.CheckData(ref ErrorMessage) == true)
                {
                    ClassWaitMessage f = new ClassWaitMessage("正在生成数据，请稍候......");
                    f.Show();
                    if (this.SaveAmortizeBaseInfo(ref ErrorMessage) == true)
                    {
                        ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                        if (this.RefreshDetail() == true)
                        {
                            f.Hide();
                            this.AmortizeBaseInfoSaved = true;
                            this.textBoxAmortizeID.Enabled = false;
                            this.buttonCheckAmortizeIDDup.Enabled = false;
                            this.buttonNewAmortizeID.Enabled = false;
                        }
                        else
                        {
                            f.Hide();
                            IsSuccess = true;
                        }
                    }
                    else
                    {
                        f.Hide();
                        IsSuccess = true;
                        ErrorMessage = ErrorMessage + "错误代码：0608251415。自动保存摊销付款单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增摊销计划之前，系统需要自动保存摊销付款单的基本信息。自动保存摊销付款单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "输入的数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    IsSuccess = true;
                }
            }
            if (IsSuccess == false)
            {
                ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                string PayID = "";
                // NewPlanDetail fills the empty pay ID by reference when the row is stored.
                FormInputAmortizeDetail f = new FormInputAmortizeDetail(this, this.OperatingAmortizeID, this.OperatingAmortizeRow, PayID, -1);
                f.ShowDialog(this);
                this.dataGridView.Focus();
            }
        }

        /// <summary>
        /// Print and preview are not included and stay enabled during loading.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonCheckAmortizeIDDup.Enabled = State;
            this.buttonNewAmortizeID.Enabled = State;
            this.buttonAutoNewPlan.Enabled = State;
            this.buttonNewDetail.Enabled = State;
            this.buttonModifyDetail.Enabled = State;
            this.buttonDeleteDetail.Enabled = State;
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
        }

        /// <summary>
        /// Loads the shared staff list and fills the staff combo. A failure only shows a message,
        /// so the combo keeps any earlier items.
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            if (FormMain.Staff.Load(ref ErrorMessage) == true)
            {
                FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251416。装载员工信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the shared list of other payees and fills the payee combo. It runs on the first
        /// activation and again after the payee management dialog.
        /// </summary>
        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            if (FormMain.Bargainer.LoadOther(ref ErrorMessage) == true)
            {
                FormMain.Bargainer.FillOtherComboBox(ref this.comboBoxBargainer, 0);
                // Guards index 0 against an empty payee list.
                if (this.comboBoxBargainer.Items.Count > 0)
                {
                    // Setting index 0 can fire SelectedIndexChanged, which runs CheckBargainer on
                    // that first payee.
                    this.comboBoxBargainer.SelectedIndex = 0;
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251417。装载往来单位信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Loads the shared account list and fills the account combo. The combo is a drop-down
        /// list, so only listed accounts can be chosen.
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load(ref ErrorMessage) == true)
            {
                FormMain.Account.FillComboBox(ref this.comboBoxAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251418。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 用传入的PayID在数据网格里定位
        /// </summary>
        /// <param name="PayID"></param>
        public void SelectRow(string PayID)
        {
            // Matches trimmed text, ignoring case. The first match becomes current at column 0,
            // and no match leaves the selection as it is.
            for (int i = 0; i < this.dataGridView.RowCount; i++)
            {
                // The pay ID is read through the named column on each row until one matches.
                string SPayID = this.dataGridView["付款单编号", i].Value.ToString();
                if (PayID.Trim().ToUpper() == SPayID.Trim().ToUpper())
                {
                    // Column index 0 is the first column in the collection, whatever its displayed
                    // position after the user reorders columns.
                    this.dataGridView.CurrentCell = this.dataGridView[0, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Asks for confirmation and then deletes the row in storage at once. Cancel on the form
        /// can restore it only in edit mode, through the backup.
        /// </summary>
        private void buttonDeleteDetail_Click(object sender, System.EventArgs e)
        {
            if (this.dataGridView.CurrentRow != null)
            {
                ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                // The pay ID is read from the grid's current display row, so a sorted grid still
                // deletes the row the user sees selected.
                string TemPayID = this.dataGridView["付款单编号", this.dataGridView.CurrentCellAddress.Y].Value.ToString();
                string ErrorMessage = "";
                DialogResult rsp = MessageBox.Show(this, "是否删除摊销编号为 “" + TemPayID + "” 的摊销计划？",
                    "请确认删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                // Only "Yes" deletes. "No" leaves storage and the grid unchanged.
                if (rsp == DialogResult.Yes)
                {
                    ClassWaitMessage f = new ClassWaitMessage("正在删除数据，请稍候......");
                    f.Show();
                    // The wait message is hidden in both outcomes, and a failure shows the message
                    // that DeleteDetail built.
                    if (this.DeleteDetail(TemPayID, ref ErrorMessage) == true)
                    {
                        f.Hide();
                    }
                    else
                    {
                        f.Hide();
                        MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                MessageBox.Show(this, "请先选择需要删除的摊销计划行。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// The row is deleted in storage first. The grid is then reloaded from storage, and the
        /// total is recomputed last because it reads the grid.
        /// </summary>
        private bool DeleteDetail(string PayID, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // Delete removes the row from storage through this entry's detail item. Only then does
            // DeleteDS reload the grid.
            if (DetailItem.Delete(PayID, ref ErrorMessage) == true)
            {
                IsSuccess = true;
                DeleteDS();
                SetPlanedMoney();
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251419。删除摊销计划失败。\n";
            }
            return IsSuccess;
        }

        /// <summary>
        /// Checks the typed ID in three steps: not empty, at most 20 characters, not already
        /// stored. Unlike CheckData it does not skip the entry's own ID, but the button is disabled
        /// once that ID is stored.
        /// </summary>
        private void buttonCheckAmortizeIDDup_Click(object sender, System.EventArgs e)
        {
            string TemErrorMessage = "";
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            if (TemAmortizeID != "")
            {
                // CheckStringLength fills TemErrorMessage when the limit is exceeded, so an empty
                // message means the length passed.
                ClassLibraryCommon.ClassData.CheckStringLength(TemAmortizeID, 20, "付款单编号", ref TemErrorMessage);
                if (TemErrorMessage == "")
                {
                    // A lookup error is reported as its own failure, not as a duplicate.
                    bool IsExist = FormMain.Amortize.AmortizeIDExist(TemAmortizeID, ref TemErrorMessage);
                    if (TemErrorMessage == "")
                    {
                        if (IsExist)
                        {
                            MessageBox.Show(this, "付款单编号 “" + TemAmortizeID + "” 已经存在，请重新输入一个付款单编号，或让系统自动生成一个付款单编号。", "付款单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.textBoxAmortizeID.SelectAll();
                            this.textBoxAmortizeID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "付款单编号 “" + TemAmortizeID + "” 有效，您可以输入摊销付款单的其它信息了。", "付款单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, TemErrorMessage, "检查付款单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxAmortizeID.SelectAll();
                        this.textBoxAmortizeID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, TemErrorMessage, "检查付款单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxAmortizeID.SelectAll();
                    this.textBoxAmortizeID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“付款单编号”不能为空，请输入一个付款单编号或自动生成付款单编号。", "付款单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxAmortizeID.SelectAll();
                this.textBoxAmortizeID.Focus();
            }
        }

        /// <summary>
        /// Ignores case but does not trim. Shows a message and returns -1 when nothing matches.
        /// </summary>
        private int GetRowNumber(string AmortizeID)
        {
            bool FindTheWanted = false;
            int RowNumber = -1;
            for (int i = 0; i < FormMain.Amortize.AmortizeListDS.Tables[0].Rows.Count; i++)
            {
                // Both sides go through ToUpper, so "am001" finds "AM001", while " AM001" with a
                // leading space does not.
                if (AmortizeID.ToUpper() == FormMain.Amortize.AmortizeListDS.Tables[0].Rows[i]["摊销付款单编号"].ToString().ToUpper())
                {
                    RowNumber = i;
                    FindTheWanted = true;
                    break;
                }
            }
            if (FindTheWanted == false)
            {
                // The message is shown here, so callers get -1 with the user already informed.
                MessageBox.Show(this, "准备摊销付款单基本信息失败，请将此问题向管理员汇报。", "准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return RowNumber;
        }

        /// <summary>
        /// Copies the first row with this pay ID from the shared detail table into the grid's copy.
        /// The shared table must already hold the row when this is called. The import fires
        /// RowsAdded, which sets DataModified.
        /// </summary>
        public void AddDS(string PayID)
        {
            DataRow[] drs;
            // The pay ID is placed between quotes in a DataTable Select expression.
            string FilterCondition = "付款单编号='" + PayID + "'";
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            drs = DetailItem.AmortizeDetailListDS.Tables[0].Select(FilterCondition);
            // When no stored row has this pay ID, the grid is left unchanged.
            if (drs.Length > 0)
            {
                DataRow dr = drs[0];
                // ImportRow copies the row's values into the grid's table, so the shared table and
                // the grid copy remain separate objects.
                DS.Tables[0].ImportRow(dr);
            }
        }

        /// <summary>
        /// Reloads the whole table from the detail item instead of patching one row, then selects
        /// the edited row by ID.
        /// </summary>
        public void UpdateDS(string PayID)
        {
            string ErrorMessage = "";
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // A failed load leaves the grid as it was and shows no message here.
            if (DetailItem.Load(ref ErrorMessage) == true)
            {
                this.DS.Clear();
                this.DS = DetailItem.AmortizeDetailListDS.Copy();
                this.dataGridView.DataSource = this.DS;
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;
                // Matches the same way as SelectRow: trimmed, ignoring case, first match wins.
                for (int i = 0; i < this.dataGridView.RowCount; i++)
                {
                    string SPayID = this.dataGridView["付款单编号", i].Value.ToString();
                    if (PayID.Trim().ToUpper() == SPayID.Trim().ToUpper())
                    {
                        this.dataGridView.CurrentCell = this.dataGridView[0, i];
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the cursor at the same position after a reload. If fewer rows remain, it moves to
        /// the last row. For example, with 5 rows where row 4 is deleted, TemRow 4 is not below 4,
        /// so row 3 becomes current. An empty grid is left with no current cell.
        /// </summary>
        public void DeleteDS()
        {
            string ErrorMessage = "";
            // Without a current cell, the cursor returns to row 0 after the reload.
            int TemRow = 0;
            if (this.dataGridView.CurrentCell != null)
            {
                TemRow = this.dataGridView.CurrentCellAddress.Y;
            }
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // After a failed load the grid keeps its previous rows, so the total that DeleteDetail
            // computes next still sums what the grid shows.
            if (DetailItem.Load(ref ErrorMessage) == true)
            {
                this.DS.Clear();
                this.DS = DetailItem.AmortizeDetailListDS.Copy();
                this.dataGridView.DataSource = this.DS;
                this.dataGridView.DataMember = this.DS.Tables[0].TableName;
                if (TemRow >= this.dataGridView.RowCount)
                {
                    if (this.dataGridView.RowCount > 0)
                    {
                        this.dataGridView.CurrentCell = this.dataGridView[0, this.dataGridView.RowCount - 1];
                    }
                }
                else
                {
                    this.dataGridView.CurrentCell = this.dataGridView[0, TemRow];
                }
            }
        }

        /// <summary>
        /// Header double-clicks arrive with RowIndex -1 and are ignored.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            if(e.RowIndex >= 0)
            {
                this.buttonModifyDetail_Click(sender, e);
            }
        }

        /// <summary>
        /// Keys arrive here only while the grid has focus. Insert adds a plan row, Delete removes
        /// one, and Enter opens the selected row.
        /// </summary>
        private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Insert and Delete go into the same handlers as the buttons, so they also run the
            // save-first step and the delete confirmation.
            if (e.KeyCode == Keys.Insert)
            {
                this.buttonNewDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Delete)
            {
                this.buttonDeleteDetail_Click(sender, e);
            }
            else if (e.KeyCode == Keys.Enter)
            {
                // Handled keeps the grid from moving to the next row on Enter.
                e.Handled = true;
                this.buttonModifyDetail_Click(sender, e);
            }
        }

        /// <summary>
        /// Each context-menu item calls the matching button handler, so the menu, the keys and the
        /// buttons share one path.
        /// </summary>
        private void 新增摊销计划ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonNewDetail_Click(sender, e);
        }

        private void 修改摊销计划ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonModifyDetail_Click(sender, e);
        }

        private void 删除摊销计划ToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            buttonDeleteDetail_Click(sender, e);
        }

        /// <summary>
        /// A right click on a row shows items 2 and 3 (modify and delete, by the designer's
        /// AddRange order) and moves the current cell to that row, so the menu acts on it. A right
        /// click elsewhere hides them. A left click on a header saves the current pay ID before the
        /// sort.
        /// </summary>
        private void dataGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                this.dataGridView.Focus();
                DataGridView.HitTestInfo info = this.dataGridView.HitTest(e.X, e.Y);
                if (info.RowIndex >= 0)
                {
                    this.contextMenuStrip.Items[2].Visible = true;
                    this.contextMenuStrip.Items[3].Visible = true;
                    // A row that is already selected keeps its current cell. Any other row becomes
                    // current at column 0, so the menu acts on it.
                    if (!this.dataGridView.Rows[info.RowIndex].Selected)
                    {
                        this.dataGridView.CurrentCell = this.dataGridView[0, info.RowIndex];
                    }
                }
                else
                {
                    this.contextMenuStrip.Items[2].Visible = false;
                    this.contextMenuStrip.Items[3].Visible = false;
                }
            }
            else if (e.Button == MouseButtons.Left)
            {
                DataGridView.HitTestInfo info = this.dataGridView.HitTest(e.X, e.Y);
                // Only header clicks store the key. Clicks on cells leave CurrentKeyValue
                // unchanged, and Sorted uses whatever was stored last.
                if (info.Type == DataGridViewHitTestType.ColumnHeader)
                {
                    if (this.dataGridView.CurrentRow != null)
                    {
                        //得到摊销付款单编号
                        CurrentKeyValue = this.dataGridView["付款单编号", this.dataGridView.CurrentCellAddress.Y].Value.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Opens the account management dialog in its choose mode, then selects the account it
        /// leaves in FormMain.ChoosedAccountName.
        /// </summary>
        private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
        {
            // The enabled state of the main menu item is used as the permission check.
            if (FormMain.MenuAccountInfo.Enabled == true)
            {
                WindowsApplicationMain.AccountInfo.FormAccountInfo FormTemp = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                FormTemp.MinimizeBox = false;
                FormTemp.WindowState = FormWindowState.Normal;
                FormTemp.StartPosition = FormStartPosition.CenterScreen;
                FormTemp.ShowDialog(this);
                // The list is reloaded before selecting, because the dialog may have added or
                // changed accounts.
                this.LoadAccountList();
                // The chosen name is read from the shared FormMain field after the list has been
                // reloaded.
                this.ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Matches by trimmed text, ignoring case. Unlike ShowPayoutCategoryInList, a name that
        /// matches nothing leaves the selection unchanged and shows no message.
        /// </summary>
        private void ShowAccountInList(string AccountName)
        {
            for (int i = 0; i < this.comboBoxAccount.Items.Count; i++)
            {
                if (this.comboBoxAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.comboBoxAccount.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same pattern as the account button, for payees. The reload resets the selection to the
        /// first payee before the chosen one is selected.
        /// </summary>
        private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
        {
            if (FormMain.MenuOtherBargainer.Enabled == true)
            {
                WindowsApplicationMain.BargainerInfo.FormOtherBargainer FormTemp = new WindowsApplicationMain.BargainerInfo.FormOtherBargainer("选择");
                FormTemp.MinimizeBox = false;
                FormTemp.WindowState = FormWindowState.Normal;
                FormTemp.StartPosition = FormStartPosition.CenterScreen;
                FormTemp.ShowDialog(this);
                this.LoadBargainerList();
                this.ShowBargainerInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用其他往来单位基本信息管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Trimmed, case-insensitive match on the combo items. The first match becomes the
        /// selection, which can fire SelectedIndexChanged and so run CheckBargainer.
        /// </summary>
        private void ShowBargainerInList(string BargainerName)
        {
            for (int i = 0; i < this.comboBoxBargainer.Items.Count; i++)
            {
                if (this.comboBoxBargainer.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    this.comboBoxBargainer.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// Same pattern for staff. Selecting the returned name in ShowStaffInList can fire
        /// SelectedIndexChanged and so run CheckStaff.
        /// </summary>
        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            if (FormMain.MenuStaffInfo.Enabled == true)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo FormTemp = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                FormTemp.MinimizeBox = false;
                FormTemp.WindowState = FormWindowState.Normal;
                FormTemp.StartPosition = FormStartPosition.CenterScreen;
                FormTemp.ShowDialog(this);
                this.LoadStaffList();
                this.ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Trimmed, case-insensitive match. When nothing matches, the staff text stays as it is.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        /// <summary>
        /// The snapshot is taken from the stored list row, not from the controls. The plan table is
        /// kept as a Copy, so later edits to the live table do not reach it.
        /// </summary>
        private void BackupAmortize()
        {
            this.BackupAmortizeID = this.OperatingAmortizeID;
            this.BackupBargainer = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["收款单位"].ToString();
            this.BackupAmortizeDate = DateTime.Parse(FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["付款日期"].ToString());
            this.BackupPayoutCategory = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["支出分类"].ToString();
            // The summary category is kept exactly as stored, and RestoreAmortizeBaseInfo writes
            // it back unchanged instead of deriving it again from the category.
            this.BackupSummaryCategory = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["核算类别"].ToString();
            // Parsed from the cell text, so the sign is kept.
            this.BackupMoney = decimal.Parse(FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["付款金额"].ToString());
            this.BackupAbstract = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["摘要"].ToString();
            this.BackupAccount = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["支出账户"].ToString();
            this.BackupStaff = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["经手人"].ToString();
            this.BackupMemo = FormMain.Amortize.AmortizeListDS.Tables[0].Rows[this.OperatingAmortizeRow]["备注"].ToString();
            // The detail item at the same index holds this entry's plan, and its table is copied
            // at the moment this line runs.
            ClassAmortizeDetail TemAmortizeDetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // RowCount is copied separately because DetailModified compares it before looking at
            // any cells.
            BackupAmortizeDetailItem.RowCount = TemAmortizeDetailItem.RowCount;
            BackupAmortizeDetailItem.AmortizeDetailListDS = TemAmortizeDetailItem.AmortizeDetailListDS.Copy();
        }

        /// <summary>
        /// Compares the backup with the live detail table of the shared list, not with the grid's
        /// copy. Equal row counts are checked first, then every cell as text, row by row in table
        /// order. The same rows in a different order therefore count as modified. For example,
        /// backup rows A,B against live rows B,A returns true.
        /// </summary>
        private bool DetailModified()
        {
            bool IsModified = false;
            ClassAmortizeDetail TemAmortizeDetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // Different counts give the answer at once. For example, 3 backed-up rows against 4
            // live rows counts as modified without any cell comparison.
            if (BackupAmortizeDetailItem.RowCount == TemAmortizeDetailItem.RowCount)
            {
                for (int i = 0; i < BackupAmortizeDetailItem.RowCount; i++)
                {
                    // The column count comes from the backup table, and the live table is read at
                    // the same indexes.
                    for (int j = 0; j < BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Columns.Count; j++)
                    {
                        if (BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i][j].ToString() != TemAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i][j].ToString())
                        {
                            IsModified = true;
                            break;
                        }
                    }
                    if (IsModified)
                    {
                        break;
                    }
                }
            }
            else
            {
                IsModified = true;
            }
            return IsModified;
        }

        /// <summary>
        /// Decides whether the form may close. Save-and-close bypasses this through AllDataSaved.
        /// Otherwise a new entry closes quietly, is removed from storage after confirmation, or
        /// stays open, and an edited entry closes quietly, is restored after confirmation, or stays
        /// open. The title bar has no close box, so a close starts from Cancel, Esc or
        /// save-and-close.
        /// </summary>
        private void FormInputAmortize_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.AllDataSaved == false)
            {
                string ErrorMessage = "";
                // The box holds the record ID. In edit mode the box is disabled, so it still holds
                // the edited entry's ID.
                string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
                if (RunningMode == "新增")
                {
                    // A new entry that was never saved, never edited and has no plan rows closes
                    // without asking.
                    if (this.DataModified == false && this.dataGridView.RowCount == 0 && AmortizeBaseInfoSaved == false)
                    {

                    }
                    else
                    {
                        // A new entry reaches this prompt once it has been saved by a plan action,
                        // edited, or given plan rows.
                        DialogResult rsp = MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rsp == DialogResult.Yes)
                        {
                            // Only a record written during this session is deleted, found through
                            // SavedAmortizeID. If the lookup or the delete fails, the method
                            // returns without setting e.Cancel, so the form still closes and the
                            // message tells the user to delete the entry by hand.
                            bool IsExist = this.AmortizeBaseInfoExist(SavedAmortizeID, ref ErrorMessage);
                            if (ErrorMessage == "")
                            {
                                // A record the lookup does not find is skipped, and the form
                                // closes.
                                if (IsExist == true)
                                {
                                    // DeleteAmortize on the list window removes the record found
                                    // through SavedAmortizeID.
                                    if (ParentWindow.DeleteAmortize(SavedAmortizeID, ref ErrorMessage) == false)
                                    {
                                        ErrorMessage = ErrorMessage + "\n\n" + "自动清除作废摊销付款单失败，建议您使用删除摊销付款单功能将该作废摊销付款单手动删除。";
                                        MessageBox.Show(this, ErrorMessage, "自动清理作废摊销付款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                ErrorMessage = ErrorMessage + "\n\n" + "自动清除作废摊销付款单失败，建议您使用删除摊销付款单功能将该作废摊销付款单手动删除。";
                                MessageBox.Show(this, ErrorMessage, "自动清理作废摊销付款单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                        }
                        else
                        {
                            // Cancelling the close keeps the form open with all entered data.
                            e.Cancel = true;
                            return;
                        }
                    }
                }
                else
                {
                    // DataModified covers base fields and grid changes, and DetailModified
                    // compares the stored plan rows with the snapshot. Both must be clean for the
                    // form to close without asking.
                    if (this.DataModified == false && this.DetailModified() == false)
                    {

                    }
                    else
                    {
                        DialogResult rsp = MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (rsp == DialogResult.Yes)
                        {
                            // In edit mode a "Yes" writes the backed-up base info and plan back.
                            // If that fails, the close is cancelled so the user stays on the form.
                            if (this.RestoreAmortize(TemAmortizeID, ref ErrorMessage) == true)
                            {
                                // The list window selects the restored entry again.
                                ParentWindow.SelectRow(TemAmortizeID);
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                e.Cancel = true;
                            }
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Restores only the entry that was backed up. Any other ID fails with an internal-error
        /// message.
        /// </summary>
        private bool RestoreAmortizeBaseInfo(string AmortizeID, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            // The comparison is exact and case-sensitive. In edit mode the ID box is disabled, so
            // the trimmed box text matches the backed-up ID.
            if (AmortizeID == this.BackupAmortizeID)
            {
                string TemBargainer = this.BackupBargainer;
                DateTime TemAmortizeDate = this.BackupAmortizeDate ;
                string TemPayoutCategory = this.BackupPayoutCategory;
                string TemSummaryCategory = this.BackupSummaryCategory;
                decimal TemMoney = this.BackupMoney;
                string TemAbstract = this.BackupAbstract ;
                string TemAccount = this.BackupAccount;
                string TemStaff = this.BackupStaff;
                string TemMemo = this.BackupMemo ;
                // The snapshot goes back through the same Update as a normal save, and the list
                // window receives the same values.
                if (FormMain.Amortize.Update(AmortizeID, TemAmortizeDate, TemBargainer, TemPayoutCategory, TemSummaryCategory, TemMoney,
TemAbstract, TemAccount, TemStaff, TemMemo, ref ErrorMessage) == true)
                {
                    this.ParentWindow.UpdateDS(AmortizeID, AmortizeID, TemAmortizeDate, TemBargainer, TemPayoutCategory, TemSummaryCategory, TemMoney,
TemAbstract, TemAccount, TemStaff, TemMemo);
                    this.ParentWindow.SelectRow(AmortizeID);
                    IsSuccess = true;
                }
                else
                {
                    // A failed update keeps the storage message and adds this code.
                    ErrorMessage = ErrorMessage + "错误代码：0608251420。恢复摊销付款单失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251421。程序内部错误。\n";
            }
            return IsSuccess;
        }

        /// <summary>
        /// Re-adds each backed-up plan row, in table order. The pay ID is passed by reference
        /// starting empty, so the backup's own pay IDs are never passed on. It stops at the first
        /// failed Add, and rows added before that remain. An empty backup table counts as success.
        /// </summary>
        private bool RestoreAmortizePlan(ref string ErrorMessage)
        {
            bool IsSuccess = true;
            ClassAmortizeDetail TemAmortizeDetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // A snapshot copied from an item with no tables holds no table, and in that case
            // nothing is re-added.
            if (this.BackupAmortizeDetailItem.AmortizeDetailListDS.Tables.Count > 0)
            {
                for (int i = 0; i < this.BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows.Count; i++)
                {
                    string TemPayID = "";
                    DateTime TemAmortizeDate = DateTime.Parse(BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["付款日期"].ToString());
                    // Go by the column each local reads. The values reach Add as payee, type,
                    // payout category and summary category, in the same positions NewPlanDetail
                    // uses.
                    string TemBargainer = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["业务分类"].ToString();
                    string TemPaytype = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["收款单位"].ToString();
                    string TemSummaryCategory = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["支出分类"].ToString();
                    string TemPayoutCategory = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["核算类别"].ToString();
                    // The amount is parsed back from its text form in the copy.
                    decimal TemMoney = decimal.Parse(BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["付款金额"].ToString());
                    string TemAbstract = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["摘要"].ToString();
                    string TemAccount = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["支出账户"].ToString();
                    string TemStaff = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["经手人"].ToString();
                    string TemMemo = BackupAmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[i]["备注"].ToString();
                    if (TemAmortizeDetailItem.Add(ref TemPayID, TemAmortizeDate, TemPaytype, TemBargainer, TemSummaryCategory, TemPayoutCategory,
                        TemMoney, TemAbstract, TemAccount, TemStaff, TemMemo, ref ErrorMessage) == false)
                    {
                        IsSuccess = false;
                        break;
                    }
                }
            }
            return IsSuccess;
        }

        /// <summary>
        /// The order is base info, then delete every current plan row, then re-add the backup rows.
        /// After DeleteAllDetail succeeds, the old plan exists only in BackupAmortizeDetailItem
        /// until RestoreAmortizePlan has added it back.
        /// </summary>
        private bool RestoreAmortize(string AmortizeID, ref string ErrorMessage)
        {
            bool IsSuccess = true;
            //恢复备份数据之前，需要删除当前数据
            ClassAmortizeDetail TemAmortizeDetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // The base info comes first. If it cannot be restored, the current plan rows are left
            // untouched.
            if (this.RestoreAmortizeBaseInfo(AmortizeID, ref ErrorMessage) == true)
            {
                // DeleteAllDetail walks the grid rows, so when the restore runs the grid must show
                // every current plan row of this entry.
                if (this.DeleteAllDetail(ref ErrorMessage) == true)
                {
                    if (this.RestoreAmortizePlan(ref ErrorMessage) == false)
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0608251422。恢复摊销付款单摊销计划失败。\n";
                        IsSuccess = false;
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0608252317。恢复摊销付款单摊销计划失败。\n";
                    IsSuccess = false;
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608251423。恢复摊销付款单原始信息失败。\n";
                IsSuccess = false;
            }
            return IsSuccess;
        }

        /// <summary>
        /// ResizeDataGridView changes column widths, which raises this event again. The flag stops
        /// the recursion.
        /// </summary>
        private void dataGridView_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
        {
            if (!this.Layoutting)
            {
                this.Layoutting = true;
                ClassInterface.ResizeDataGridView(ref this.dataGridView);
                this.Layoutting = false;
            }
        }

        /// <summary>
        /// Moves the cursor back to the row saved in MouseDown, in the same column, after a sort.
        /// </summary>
        private void dataGridView_Sorted(object sender, System.EventArgs e)
        {
            this.SetListFoucs();
        }

        //设置列表焦点
        private void SetListFoucs()
        {
            // An exact match is used here, unlike SelectRow, which ignores case and spaces.
            for (int i = 0; i < this.dataGridView.RowCount; i++)
            {
                string TemKeyValue = this.dataGridView["付款单编号", i].Value.ToString();
                if (TemKeyValue == CurrentKeyValue)
                {
                    // The column of the current cell is kept, so only the row changes. If no row
                    // matches CurrentKeyValue, the cursor stays where the sort left it.
                    this.dataGridView.CurrentCell = this.dataGridView[this.dataGridView.CurrentCellAddress.X, i];
                    break;
                }
            }
        }

        /// <summary>
        /// Starts the system calculator. A failure to start it is caught and reported in a message
        /// box.
        /// </summary>
        private void buttonCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// This also fires when the grid is rebound by a reload, so every refresh marks the form
        /// modified.
        /// </summary>
        private void dataGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// Deleting a plan row, or a reload that drops rows, marks the form modified just as an
        /// added row does.
        /// </summary>
        private void dataGridView_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// An empty payee falls back to the first list item. Typed text that matches no item is
        /// resolved through OtherDecode, and "POS零售客户" is shown as " 一般往来单位". If the text cannot be
        /// resolved and focus is going to Cancel or the payee management button, the field is reset
        /// quietly so those actions are not blocked. Otherwise a warning is shown and focus is kept
        /// here.
        /// </summary>
        private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
        {
            if(comboBoxBargainer.Text.Trim() == "")
            {
                // Index 0 is the first payee in the list, which assumes the list is not empty.
                this.comboBoxBargainer.SelectedIndex = 0;
            }
            // A negative index means the text matches no list item, so it is resolved as a name or
            // code through OtherDecode.
            if (this.comboBoxBargainer.SelectedIndex < 0)
            {
                string TemBargainer = this.comboBoxBargainer.Text.Trim();
                // OtherDecode's result replaces the new row at once, and that result is null when
                // nothing matches.
                DataRow dr = FormMain.Bargainer.OtherBargainerListDS.Tables[0].NewRow();
                dr = FormMain.Bargainer.OtherDecode(TemBargainer);
                if (dr != null)
                {
                    string tembar = dr["往来单位名称"].ToString();
                    if (tembar.Trim() == "POS零售客户")
                    {
                        tembar = " 一般往来单位";
                    }
                    // Setting the text shows the decoded name, which fires TextChanged and marks
                    // the form modified.
                    this.comboBoxBargainer.Text = tembar;
                }
                else
                {
                    // ActiveControl already names the control receiving focus when Leave runs,
                    // which is what lets these two buttons bypass the warning.
                    if (this.ActiveControl == this.buttonCancel || this.ActiveControl == this.buttonManagementBargainer)
                    {
                        this.comboBoxBargainer.SelectedIndex = 0;
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的收款单位名称或编码无效，请您重新选择或输入。" + "\n\n"
                            + "您可以在列表中选择一个已有的收款单位，也可以输入该收款单位的名称或助记码（或其中的一部分）输入一个已有的收款单位。" + "\n\n"
                            + "如果您现在想要新增一个收款单位，您可以点击收款单位下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。",
                            "收款单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// The payee limit is 100 characters. UpdateOtherBargainerList can add the typed name to
        /// the list. A message containing "用户取消恢复操作" gets a rename prompt instead of the raw error,
        /// and either way focus returns to the payee box.
        /// </summary>
        private void CheckBargainer()
        {
            //增加往来单位名称到下拉列表中
            string ErrorMessage = "";
            string TemBargainer = this.comboBoxBargainer.Text.Trim();
            // The length check runs on the trimmed name, and only a name that passes it is offered
            // to the list update.
            if (ClassLibraryCommon.ClassData.CheckStringLength(TemBargainer, 100, "收款单位", ref ErrorMessage) == true)
            {
                // UpdateOtherBargainerList receives the combo by reference and may change its
                // items.
                if (FormMain.Bargainer.UpdateOtherBargainerList(ref this.comboBoxBargainer, ref ErrorMessage) == false)
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        // These two message boxes are shown without an owner window, unlike most
                        // in this form.
                        MessageBox.Show("请您给这个收款单位重新起名，以避免与以前的那个收款单位重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护收款单位列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    this.comboBoxBargainer.SelectAll();
                    this.comboBoxBargainer.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "收款单位无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxBargainer.SelectAll();
                this.comboBoxBargainer.Focus();
            }
        }

        /// <summary>
        /// Same pattern as CheckBargainer, with a limit of 20 characters for the staff name.
        /// </summary>
        private void CheckStaff()
        {
            //增加员工名称到下拉列表中
            string ErrorMessage = "";
            string TemStaff = this.comboBoxStaff.Text.Trim();
            if (ClassLibraryCommon.ClassData.CheckStringLength(TemStaff, 20, "经手人", ref ErrorMessage) == true)
            {
                if (FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage) == false)
                {
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }
        }

        /// <summary>
        /// A blank name or the prompt text becomes " 未知经手人" before the check. The check is skipped
        /// when leaving toward Cancel.
        /// </summary>
        private void comboBoxStaff_Leave(object sender, System.EventArgs e)
        {
            string TemStaff = this.comboBoxStaff.Text.Trim();
            if (TemStaff == "" || TemStaff == "- 请选择 -" || TemStaff == "- 请输入或选择 -")
            {
                this.comboBoxStaff.Text = " 未知经手人";
            }
            // Leaving toward Cancel skips the check, so an invalid name does not block cancelling.
            if (this.ActiveControl != this.buttonCancel)
            {
                this.CheckStaff();
            }
        }

        /// <summary>
        /// The memo limit is 200 characters. It is not checked when leaving toward Cancel, so
        /// cancelling is never blocked by the memo.
        /// </summary>
        private void textBoxMemo_Leave(object sender, System.EventArgs e)
        {
            if (this.ActiveControl != this.buttonCancel)
            {
                string ErrorMessage = "";
                // The memo is measured untrimmed, so surrounding spaces count toward the 200.
                if (ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxMemo.Text, 200, "备注", ref ErrorMessage) == false)
                {
                    MessageBox.Show(this, ErrorMessage, "备注无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.textBoxMemo.SelectAll();
                    this.textBoxMemo.Focus();
                }
            }
        }

        /// <summary>
        /// Same choose-dialog pattern as the other management buttons, applied to payout
        /// categories.
        /// </summary>
        private void buttonManagmentCategory_Click(object sender, System.EventArgs e)
        {
            if (FormMain.MenuPayoutCategory.Enabled == true)
            {
                // Cleared before the dialog so that a choice left over from an earlier dialog is
                // not selected again.
                FormMain.ChoosedPayOutCatagory = "";
                WindowsApplicationMain.AccountInfo.FormPayoutCategory FormTemp = new WindowsApplicationMain.AccountInfo.FormPayoutCategory("选择");
                FormTemp.MinimizeBox = false;
                FormTemp.WindowState = FormWindowState.Normal;
                FormTemp.StartPosition = FormStartPosition.CenterScreen;
                FormTemp.ShowDialog(this);
                this.LoadPayoutCategoryList();
                this.ShowPayoutCategoryInList(FormMain.ChoosedPayOutCatagory);
            }
            else
            {
                MessageBox.Show(this, "您没有使用支出分类管理功能的权限。", "拒绝访问",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Matches by trimmed text, ignoring case. If nothing matches, a warning is shown and the
        /// current selection is left as it was.
        /// </summary>
        private void ShowPayoutCategoryInList(string PayOutCatagory)
        {
            bool FindTheWanted = false;
            for (int i = 0; i < this.comboBoxPayoutCategory.Items.Count; i++)
            {
                if (this.comboBoxPayoutCategory.Items[i].ToString().Trim().ToUpper() == PayOutCatagory.Trim().ToUpper())
                {
                    this.comboBoxPayoutCategory.SelectedIndex = i;
                    FindTheWanted = true;
                    break;
                }
            }
            if (FindTheWanted == false)
            {
                MessageBox.Show(this, "您选择的支出分类无效，您只能选择状态为“有效”的支出分类。", "选择无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.comboBoxPayoutCategory.Focus();
            }
        }

        /// <summary>
        /// Same save-first step as the other plan actions. Here PreparedAmortizeDetail true means
        /// "stop". Existing plan rows must be deleted, with confirmation, before generation. Those
        /// deletes go straight to storage and are not undone by this method.
        /// </summary>
        private void buttonAutoNewPlan_Click(object sender, System.EventArgs e)
        {
            bool PreparedAmortizeDetail = false;
            if (this.AmortizeBaseInfoSaved == false)
            {
                string ErrorMessage = "";
                if (this.CheckData(ref ErrorMessage) == true)
                {
                    ClassWaitMessage f = new ClassWaitMessage("正在生成数据，请稍候......");
                    f.Show();
                    if (this.SaveAmortizeBaseInfo(ref ErrorMessage) == true)
                    {
                        ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                        if (this.RefreshDetail() == true)
                        {
                            f.Hide();
                            this.AmortizeBaseInfoSaved = true;
                            this.textBoxAmortizeID.Enabled = false;
                            this.buttonCheckAmortizeIDDup.Enabled = false;
                            this.buttonNewAmortizeID.Enabled = false;
                        }
                        else
                        {
                            f.Hide();
                            PreparedAmortizeDetail = true;
                        }
                    }
                    else
                    {
                        f.Hide();
                        PreparedAmortizeDetail = true;
                        ErrorMessage = ErrorMessage + "错误代码：0608251425。自动保存摊销付款单基本信息失败。\n";
                        ErrorMessage = ErrorMessage + "在新增摊销计划之前，系统需要自动保存摊销付款单的基本信息。自动保存摊销付款单基本信息失败。\n";
                        MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "输入的数据无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    PreparedAmortizeDetail = true;
                }
            }

            if (PreparedAmortizeDetail == false)
            {
                bool ContinueRun = true;
                // When rows exist the user must confirm. "No" or a failed delete stops before the
                // generator dialog opens.
                if (dataGridView.RowCount > 0)
                {
                    DialogResult rsp = MessageBox.Show(this, "注意：\n\n"
                        + "目前摊销计划列表中已经存在部分数据，使用自动生成摊销计划的功能需要清除这些数据，并且清除操作是不能撤销的。" + "\n\n"
                        + "您是否想要删除这些数据，开始自动生成摊销计划的操作？", "请确认删除",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if(rsp == DialogResult.Yes)
                    {
                        string ErrorMessage = "";
                        // A failed delete shows DeleteDetail's message and skips generation.
                        if(this.DeleteAllDetail(ref ErrorMessage) == false)
                        {
                            MessageBox.Show(this, ErrorMessage, "删除数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ContinueRun = false;
                        }
                    }
                    else
                    {
                        ContinueRun = false;
                    }
                }
                if (ContinueRun == true)
                {
                    // Generation starts on an empty plan, either because there were no rows or
                    // because they have just been deleted.
                    this.AutoNewPlan();
                }
            }
        }

        /// <summary>
        /// Passes the current control values to the generator dialog. Afterwards the detail item's
        /// Loaded flag is cleared before RefreshDetail calls Load on the same item, so the rows the
        /// dialog created appear in the grid.
        /// </summary>
        private void AutoNewPlan()
        {
            string TemAmortizeID = textBoxAmortizeID.Text.Trim();
            string TemBargainer = comboBoxBargainer.Text.Trim();
            // The payee prompt is passed as an empty name, and the staff prompt below is handled
            // the same way.
            if (TemBargainer == "- 请输入或选择 -")
            {
                TemBargainer = "";
            }
            DateTime TemAmortizeDate = this.dateTimePickerAmortizeDate.Value;
            string TemStaff = comboBoxStaff.Text.Trim();
            if (TemStaff == "- 请输入或选择 -")
            {
                TemStaff = "";
            }
            string TemMoneyAccount = comboBoxAccount.Text.Trim();
            string TemPayoutCategory = comboBoxPayoutCategory.Text.Trim();
            // The summary category is derived here in the same way as in the base save.
            string TemSummaryCategory = GetSummaryCategory(TemPayoutCategory);
            string TemMoney = textBoxMoney.Text.Trim();
            // The money text is parsed again here. When the base save ran, it required this text
            // to be a number above zero.
            decimal TemAmortizeMoney = decimal.Parse(TemMoney);
            string TemAbstract = this.textBoxAbstract.Text;
            FormAutoInputAmortizeDetail f = new FormAutoInputAmortizeDetail(TemAmortizeID, TemAmortizeDate, TemBargainer, TemMoneyAccount,
                TemPayoutCategory, TemSummaryCategory, TemAmortizeMoney, TemStaff, TemAbstract);
            f.ShowDialog(this);
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            DetailItem.Loaded = false;
            // RefreshDetail also recomputes the total from the reloaded grid.
            this.RefreshDetail();
        }

        /// <summary>
        /// The rules checked are: ID not empty and at most 20 characters, and not already stored
        /// unless it is this entry's own ID. Payee at most 100 and staff at most 20 characters,
        /// unless blank or the prompt text. Account and category must not be left on the prompt.
        /// The amount must pass IsValidNumber and be above zero. The abstract is at most 200
        /// characters. The memo is checked only on Leave.
        /// </summary>
        private bool CheckData(ref string ErrorMessage)
        {
            bool IsSuccess = true;
            ///摊销付款单编号
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            // Each failed rule adds its line to ErrorMessage and clears IsSuccess, so the user
            // sees every problem at once rather than only the first.
            if (TemAmortizeID == "")
            {
                ErrorMessage = ErrorMessage + "“付款单编号”不能为空。" + "\n";
                IsSuccess = false;
            }
            else
            {
                if (ClassLibraryCommon.ClassData.CheckStringLength(TemAmortizeID, 20, "付款单编号", ref ErrorMessage) == true)
                {
                    // The entry's own ID is skipped, so re-saving an existing or already inserted
                    // record is not reported as a duplicate of itself.
                    if (TemAmortizeID != this.OperatingAmortizeID)
                    {
                        // The ID rules run first, while ErrorMessage is still empty, and that is
                        // what makes the emptiness test after this lookup a valid error signal.
                        // Moving them after the other rules would break it.
                        bool FindTheSame = FormMain.Amortize.AmortizeIDExist(TemAmortizeID, ref ErrorMessage);
                        // A non-empty ErrorMessage after the lookup is the failure signal, not the
                        // returned bool.
                        if (ErrorMessage == "")
                        {
                            if (FindTheSame == true)
                            {
                                ErrorMessage = ErrorMessage + "付款单编号 “" + TemAmortizeID + "” 已经存在，请重新输入一个付款单编号，或让系统自动生成一个付款单编号。" + "\n";
                                IsSuccess = false;
                                // Focus goes to the ID box for a duplicate, and the later rules
                                // can still add their own lines.
                                this.textBoxAmortizeID.SelectAll();
                                this.textBoxAmortizeID.Focus();
                            }
                        }
                        else
                        {
                            IsSuccess = false;
                        }
                    }
                }
                else
                {
                    IsSuccess = false;
                }
            }
            string TemBargainer = this.comboBoxBargainer.Text.Trim();
            // A blank payee or the prompt text skips the length check, and the save stores it as
            // empty.
            if (TemBargainer != "" && TemBargainer != "- 请输入或选择 -")
            {
                if (ClassLibraryCommon.ClassData.CheckStringLength(TemBargainer, 100, "收款单位", ref ErrorMessage) == false)
                {
                    IsSuccess = false;
                }
            }
            string TemStaff = comboBoxStaff.Text.Trim();
            // A blank staff name or the prompt text skips the check here and becomes " 未知经手人" when
            // saved.
            if (TemStaff != "" && TemStaff != "- 请输入或选择 -")
            {
                if (ClassLibraryCommon.ClassData.CheckStringLength(TemStaff, 20, "经手人", ref ErrorMessage) == false)
                {
                    IsSuccess = false;
                }
            }
            ///资金账户
            string TemMoneyAccount = this.comboBoxAccount.Text.Trim();
            // Only the prompt text is refused for the account.
            if (TemMoneyAccount == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“支出账户”不能为空。" + "\n";
                IsSuccess = false;
            }
            /////支出分类
            string TemPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            if (TemPayoutCategory == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“支出分类”不能为空。" + "\n";
                IsSuccess = false;
            }
            ///付款金额
            string TemMoney = this.textBoxMoney.Text.Trim();
            // IsValidNumber gates the parse, so decimal.Parse below sees only text that check
            // accepted. The message in the else branch states the accepted form: at most 14
            // digits, with up to 6 after the point.
            if (ClassLibraryCommon.ClassData.IsValidNumber(TemMoney) == true)
            {
                decimal TemMoney2 = decimal.Parse(TemMoney);
                // Zero and negative amounts are refused, so "0.00" and "-5" both fail.
                if (TemMoney2 <= 0)
                {
                    ErrorMessage = ErrorMessage + "“付款金额”必须大于零。" + "\n";
                    IsSuccess = false;
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "“付款金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。" + "\n";
                IsSuccess = false;
            }
            /////摘要
            string TemAbstract = this.textBoxAbstract.Text;
            // The abstract is measured untrimmed.
            if (ClassLibraryCommon.ClassData.CheckStringLength(TemAbstract, 200, "摘要", ref ErrorMessage) == false)
            {
                IsSuccess = false;
            }
            // Messages from every check are gathered, and the header is added only once, in front,
            // when there is any text.
            if (ErrorMessage != "")
            {
                ErrorMessage = "您现在还不能保存这张摊消付款单，请检查以下项目："  + "\n\n" + ErrorMessage;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Matches by trimmed text, ignoring case. An empty or unknown category returns an empty
        /// summary category.
        /// </summary>
        private string GetSummaryCategory(string PayoutCategory)
        {
            string TemSummaryCatagory = "";
            for (int i = 0; i < FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows.Count; i++)
            {
                // The category rows are compared in order, and the summary category of the first
                // match is returned.
                string TemCategory = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[i]["支出分类"].ToString();
                if (PayoutCategory.Trim().ToUpper() == TemCategory.Trim().ToUpper())
                {
                    TemSummaryCatagory = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[i]["核算类别"].ToString();
                    break;
                }
            }
            return TemSummaryCatagory;
        }

        /// <summary>
        /// Called from the plan-row dialog. After the row is stored, the new row is selected and
        /// the total is recomputed, in that order.
        /// </summary>
        public bool AddDetail(ref string PayID, DateTime AmortizeDate, decimal Money, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            // NewPlanDetail fills PayID by reference, and SelectRow then uses it.
            if (this.NewPlanDetail(ref PayID, AmortizeDate, Money, ref ErrorMessage) == true)
            {
                this.SelectRow(PayID);
                SetPlanedMoney();
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Each plan row copies payee, staff, account and category from the current controls. It
        /// gets the fixed type "摊销", an abstract naming this entry's ID and an empty memo. The new
        /// pay ID comes back through PayID.
        /// </summary>
        private bool NewPlanDetail(ref string PayID, DateTime AmortizeDate, decimal Money, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            string TemBargainer = this.comboBoxBargainer.Text.Trim();
            if (TemBargainer == "- 请输入或选择 -")
            {
                TemBargainer = "";
            }
            string TemStaff = this.comboBoxStaff.Text.Trim();
            if (TemStaff == "- 请输入或选择 -")
            {
                TemStaff = "";
            }
            string TemMoneyAccount = this.comboBoxAccount.Text.Trim();
            string TemPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            string TemSummaryCategory = GetSummaryCategory(TemPayoutCategory);
            // The abstract text names this entry's ID, so each plan row refers back to its
            // payment.
            string TemAbstract = "由 “" + TemAmortizeID + "” 摊销付款单自动生成";
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            // RestoreAmortizePlan follows this same argument order when it re-adds rows.
            if (DetailItem.Add(ref PayID, AmortizeDate, TemBargainer, "摊销", TemPayoutCategory, TemSummaryCategory, Money,
                TemAbstract, TemMoneyAccount, TemStaff, "", ref ErrorMessage) == true)
            {
                // The grid receives the row only after storage has accepted it.
                AddDS(PayID);
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Called from the plan-row dialog for an existing pay ID. UpdateDS reloads the grid before
        /// the row is selected and the total recomputed.
        /// </summary>
        public bool UpdateDetail(string PayID, DateTime AmortizeDate, decimal Money, ref string ErrorMessage)
        {
            bool IsSuccess = false;
            if (this.UpdatePlanDetail(PayID, AmortizeDate, Money, ref ErrorMessage) == true)
            {
                this.SelectRow(PayID);
                SetPlanedMoney();
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// Rewrites the plan row from the current base fields plus the new date and amount. As in
        /// NewPlanDetail, each update regenerates the abstract and sets the memo to empty.
        /// </summary>
        private bool UpdatePlanDetail(string PayID, DateTime AmortizeDate, decimal Money, ref string ErrorMessage)
        {
            bool IsSuccess = false;

            string TemAmortizeID = this.textBoxAmortizeID.Text.Trim();
            string TemBargainer = this.comboBoxBargainer.Text.Trim();
            if (TemBargainer == "- 请输入或选择 -")
            {
                TemBargainer = "";
            }
            string TemStaff = this.comboBoxStaff.Text.Trim();
            if (TemStaff == "- 请输入或选择 -")
            {
                TemStaff = "";
            }
            string TemMoneyAccount = this.comboBoxAccount.Text.Trim();
            string TemPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            string TemSummaryCategory = GetSummaryCategory(TemPayoutCategory);
            string TemAbstract = "由 “" + TemAmortizeID + "” 摊销付款单自动生成";
            ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
            if (DetailItem.Update(PayID, AmortizeDate, TemBargainer, "摊销", TemPayoutCategory, TemSummaryCategory, Money,
                TemAbstract, TemMoneyAccount, TemStaff, "", ref ErrorMessage) == true)
            {
                // UpdateDS reloads the whole grid and selects the row. UpdateDetail then selects
                // it again and recomputes the total.
                UpdateDS(PayID);
                IsSuccess = true;
            }
            return IsSuccess;
        }

        /// <summary>
        /// The total is shown with two decimals, so 1200 becomes "1200.00". generateTXFKD reads
        /// this text back.
        /// </summary>
        private void SetPlanedMoney()
        {
            decimal TemMoney = GetPlanedMoney();
            textBoxPlanedMoney.Text = TemMoney.ToString("0.00");
        }

        /// <summary>
        /// Sums the raw Value of every grid row. The C2 cell format does not affect it. An empty
        /// grid gives 0.
        /// </summary>
        private decimal GetPlanedMoney()
        {
            decimal TemMoney = 0;
            for (int i = 0; i < dataGridView.RowCount; i++)
            {
                // For example, three rows with values 400, 400 and 400 give 1200. The grid does
                // not allow user-added rows, so there is no blank new row at the end to read.
                decimal TemMoney2 = decimal.Parse(dataGridView["付款金额", i].Value.ToString());
                TemMoney = TemMoney + TemMoney2;
            }
            return TemMoney;
        }


        /// <summary>
        /// Always reads row 0. Each DeleteDetail reloads the grid, so the remaining rows move up
        /// and row 0 is the next one. The count is taken before the loop because RowCount drops as
        /// rows go. With 3 rows, row 0 is deleted three times. It stops at the first failure, and
        /// rows already deleted stay deleted in storage.
        /// </summary>
        private bool DeleteAllDetail(ref string ErrorMessage)
        {
            bool IsSuccess = true;
            int TemRowCount = this.dataGridView.RowCount ;
            for (int i = 0; i < TemRowCount; i++)
            {
                // Row 0 is taken by display position, so in a sorted grid the deletes follow the
                // sorted order.
                string TemPayID = this.dataGridView["付款单编号", 0].Value.ToString();
                if (DeleteDetail(TemPayID, ref ErrorMessage) == false)
                {
                    IsSuccess = false;
                    break;
                }
            }
            return IsSuccess;
        }


        /// <summary>
        /// 获取详细计划在详细列表中的行号
        /// </summary>
        /// <param name="AmortizeDetailItem"></param>
        /// <param name="PayID"></param>
        /// <returns></returns>
        private int GetDetailRowNumber(ClassAmortizeDetail AmortizeDetailItem, string PayID)
        {
            int TemPlanRow = -1;
            for (int j = 0; j < AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows.Count; j++)
            {
                string TemPayID = AmortizeDetailItem.AmortizeDetailListDS.Tables[0].Rows[j]["付款单编号"].ToString();
                if (TemPayID.Trim().ToUpper() == PayID.Trim().ToUpper())
                {
                    TemPlanRow = j;
                    break;
                }
            }
            return TemPlanRow;
        }

        /// <summary>
        /// This is context-menu item 0, which MouseDown never hides, so auto-generation is offered
        /// even on a right click outside the rows.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, System.EventArgs e)
        {
            this.buttonAutoNewPlan_Click(sender, e);
        }


        #region DataModified = true if textbox's textchanged event or combox's selectedvaluechanged event
        /// <summary>
        /// Every base-field change marks the form modified and the base info unsaved, so the next
        /// save or plan action writes the base info again.
        /// </summary>
        private void textBoxAmortizeID_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// Runs CheckBargainer on every index change, including ones set in code such as
        /// SelectedIndex = 0.
        /// </summary>
        private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
            this.CheckBargainer();
        }

        /// <summary>
        /// Typing in the payee box counts as a change just like a selection, but only a selection
        /// runs CheckBargainer. Typed text is checked on Leave.
        /// </summary>
        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// Also fires when SaveAmortizeBaseInfo sets server time and when ShowAmortizeBaseInfo
        /// fills in the stored date.
        /// </summary>
        private void dateTimePickerAmortizeDate_ValueChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// The account combo is a drop-down list, so this fires for every selection, including ones
        /// made in code.
        /// </summary>
        private void comboBoxAccount_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// Runs CheckStaff on every index change, including ones set in code.
        /// </summary>
        private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
            this.CheckStaff();
        }

        /// <summary>
        /// Typing a staff name marks the form unsaved. The name is checked only on a selection or
        /// on Leave.
        /// </summary>
        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        private void checkBoxPaied_CheckedChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// This handler runs for the payment amount box, so an amount change makes the next save or
        /// plan action write the base info and check the total again.
        /// </summary>
        private void textBoxPaiedMoney_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// A category change also changes the summary category that the next save derives.
        /// </summary>
        private void comboBoxPayoutCategory_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        private void textBoxAbstract_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }

        /// <summary>
        /// Memo edits also make the base info unsaved, although the memo's length is checked only
        /// on Leave.
        /// </summary>
        private void textBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            this.DataModified = true;
            this.AmortizeBaseInfoSaved = false;
        }
        #endregion DataModified = true if textbox's textchanged event or combo2box's selectedvaluechanged event

        /// <summary>
        /// The report form is rebuilt on every print so it shows the current control values.
        /// </summary>
        private void buttonPrint_Click(object sender, System.EventArgs e)
        {
            this.generateTXFKD();
            // PrintReport prints the rebuilt report's LocalReport using the bill mode from the
            // system parameters.
            PrintReport pr = new PrintReport();
            pr.printReport(this.frmTXFKD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        /// <summary>
        /// Preview and print both go through generateTXFKD, so they show the same parameters.
        /// </summary>
        private void buttonPrintPreview_Click(object sender, System.EventArgs e)
        {
            // Rebuilt before preview for the same reason. It is shown modally.
            this.generateTXFKD();  
            this.frmTXFKD.ShowDialog();
        }

        /// <summary>
        /// All 17 parameters, indices 0 to 16, are set on every path. Prompt texts are printed as
        /// "尚未指定", "一般往来单位" or "未知经手人". The printed amount is the plan total, not the payment
        /// amount. Plan rows are passed to the report only when that total is a valid number above
        /// zero.
        /// </summary>
        private void generateTXFKD()
        {
            ReportParameter[] arrPar = new ReportParameter[17];
            // The company name, phone and address come from the system parameters, not from this
            // entry.
            arrPar[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            arrPar[1] = new ReportParameter("单号",this.textBoxAmortizeID.Text.Trim());
            // ToShortDateString formats the date with the current culture.
            arrPar[2] = new ReportParameter("开单日期",this.dateTimePickerAmortizeDate.Value.ToShortDateString());
            if(this.comboBoxAccount.Text.Trim() == "- 请选择 -")
                arrPar[3] = new ReportParameter("账户","尚未指定");
            else
                arrPar[3] = new ReportParameter("账户",this.comboBoxAccount.Text.Trim());
            // The print date comes from the local clock, while a saved entry's date can come from
            // the server.
            arrPar[4] = new ReportParameter("打印日期",System.DateTime.Now.ToShortDateString());
            if(this.comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
                arrPar[5] = new ReportParameter("单位名称","一般往来单位");
            else
                arrPar[5] = new ReportParameter("单位名称",this.comboBoxBargainer.Text.Trim());
           
            // A blank payee gives an empty phone and address without a search.
            if (this.comboBoxBargainer.Text.Trim() != "")
            {
                // Apostrophes in the name are doubled so the name is read as one quoted literal in
                // the Select filter.
                DataRow[] drs = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                // Only the first matching payee row is used. A typed name that is not in the list
                // gives an empty phone and address.
                if (drs.Length > 0)
                {
                    // A DBNull phone or address prints as an empty string.
                    if(drs[0]["联系电话"] == System.DBNull.Value)
                         arrPar[6] = new ReportParameter("单位电话","");
                    else
                         arrPar[6] = new ReportParameter("单位电话",(string)drs[0]["联系电话"]);
                    if(drs[0]["邮政地址"] == System.DBNull.Value)
                         arrPar[7] = new ReportParameter("单位地址","");
                    else
                         arrPar[7] = new ReportParameter("单位地址",(string)drs[0]["邮政地址"]);
                }
                else
                {
                    arrPar[6] = new ReportParameter("单位电话","");
                    arrPar[7] = new ReportParameter("单位地址","");
                }
            }
            else
            {
                arrPar[6] = new ReportParameter("单位电话", "");
                arrPar[7] = new ReportParameter("单位地址", "");
            }
            
            if(this.comboBoxPayoutCategory.Text.Trim() == "- 请选择 -")
                arrPar[8] = new ReportParameter("支出分类","尚未指定");
            else
                arrPar[8] = new ReportParameter("支出分类",this.comboBoxPayoutCategory.Text.Trim());
                   
            // The amount and the 金额大写 text from Money.GetCnString both come from the plan-total
            // box, which SetPlanedMoney fills. Text that fails IsValidNumber prints as "0" with an
            // empty 金额大写.
            if(ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxPlanedMoney.Text.Trim()) == true)
            {
                arrPar[9] = new ReportParameter("金额大写",ClassLibraryCommon.Money.GetCnString(this.textBoxPlanedMoney.Text.Trim()));
                arrPar[10] = new ReportParameter("金额",this.textBoxPlanedMoney.Text.Trim());
            }
            else
            {
                arrPar[9] = new ReportParameter("金额大写","");
                arrPar[10] = new ReportParameter("金额", "0");
            }
            arrPar[11] = new ReportParameter("摘要",this.textBoxAbstract.Text.Trim());
            arrPar[12] = new ReportParameter("备注",this.textBoxMemo.Text.Trim());
            arrPar[13] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            arrPar[14] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            // The 制单人 parameter is the logged-in user, while the 经手人 parameter below is the staff
            // combo text.
            ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            arrPar[15] = new ReportParameter("制单人",UserInfo.StaffName);
            // This prompt comparison uses the untrimmed text, unlike the others in this method.
            if(this.comboBoxStaff.Text == "- 请输入或选择 -")
            {
                arrPar[16] = new ReportParameter("经手人", "未知经手人");
            }
            else
            {
                arrPar[16] = new ReportParameter("经手人",this.comboBoxStaff.Text);
            }

            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxPlanedMoney.Text.Trim()) == true)
            {
                if (decimal.Parse(this.textBoxPlanedMoney.Text.Trim()) > 0)
                {
                    // The rows come from this entry's shared detail table, not from the grid's
                    // copy, so they show storage as last loaded.
                    ClassAmortizeDetail DetailItem = (ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[this.OperatingAmortizeRow];
                    this.frmTXFKD = new FrmTXFKDPrint(arrPar, DetailItem.AmortizeDetailListDS);
                }
                else
                {
                    // A total of zero or less prints the header fields only, without plan rows.
                    this.frmTXFKD = new FrmTXFKDPrint(arrPar);
                }
            }
            else
            {
                this.frmTXFKD = new FrmTXFKDPrint(arrPar);
            }
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// The designer order of contextMenuStrip items is what MouseDown relies on for Items[2]
        /// and Items[3]. textBoxMoney's TextChanged is wired to textBoxPaiedMoney_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputAmortize));
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.labelMoneyAccount = new System.Windows.Forms.Label();
            this.buttonCheckAmortizeIDDup = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.textBoxPlanedMoney = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxAbstract = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonManagmentCategory = new System.Windows.Forms.Button();
            this.comboBoxPayoutCategory = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.labelPayMoney = new System.Windows.Forms.Label();
            this.buttonManagementBargainer = new System.Windows.Forms.Button();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.dateTimePickerAmortizeDate = new System.Windows.Forms.DateTimePicker();
            this.labelAmortizeID = new System.Windows.Forms.Label();
            this.buttonManagmentAccount = new System.Windows.Forms.Button();
            this.labelAmortizeDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxAmortizeID = new System.Windows.Forms.TextBox();
            this.buttonNewAmortizeID = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.buttonAutoNewPlan = new System.Windows.Forms.Button();
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.新增摊销计划ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改摊销计划ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除摊销计划ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.付款单编号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.付款日期 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.付款金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.摘要 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBoxBaseInfo.SuspendLayout();
            this.groupBoxDetailInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.contextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // comboBoxAccount
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.FormattingEnabled = true;
            this.comboBoxAccount.Location = new System.Drawing.Point(75, 75);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(132, 20);
            this.comboBoxAccount.TabIndex = 100;
            this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
            // labelMoneyAccount
            this.labelMoneyAccount.Location = new System.Drawing.Point(11, 74);
            this.labelMoneyAccount.Name = "labelMoneyAccount";
            this.labelMoneyAccount.Size = new System.Drawing.Size(61, 23);
            this.labelMoneyAccount.TabIndex = 21;
            this.labelMoneyAccount.Text = "支出账户";
            this.labelMoneyAccount.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // buttonCheckAmortizeIDDup
            this.buttonCheckAmortizeIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckAmortizeIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckAmortizeIDDup.Location = new System.Drawing.Point(213, 21);
            this.buttonCheckAmortizeIDDup.Name = "buttonCheckAmortizeIDDup";
            this.buttonCheckAmortizeIDDup.Size = new System.Drawing.Size(189, 23);
            this.buttonCheckAmortizeIDDup.TabIndex = 30;
            this.buttonCheckAmortizeIDDup.Text = "检查摊销付款单编号是否重复";
            this.buttonCheckAmortizeIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckAmortizeIDDup.Click += new System.EventHandler(this.buttonCheckAmortizeIDDup_Click);
            // buttonCancel
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(518, 430);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(104, 23);
            this.buttonCancel.TabIndex = 250;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // labelTitle
            this.labelTitle.Location = new System.Drawing.Point(251, 3);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(131, 23);
            this.labelTitle.TabIndex = 37;
            this.labelTitle.Text = "摊销付款单";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // comboBoxBargainer
            this.comboBoxBargainer.FormattingEnabled = true;
            this.comboBoxBargainer.Location = new System.Drawing.Point(75, 49);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(132, 20);
            this.comboBoxBargainer.TabIndex = 50;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
            this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
            // groupBoxBaseInfo
            this.groupBoxBaseInfo.Controls.Add(this.textBoxPlanedMoney);
            this.groupBoxBaseInfo.Controls.Add(this.label5);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxAbstract);
            this.groupBoxBaseInfo.Controls.Add(this.label2);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagmentCategory);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxPayoutCategory);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.labelPayMoney);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementBargainer);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckAmortizeIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxBargainer);
            this.groupBoxBaseInfo.Controls.Add(this.labelMoneyAccount);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerAmortizeDate);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxAccount);
            this.groupBoxBaseInfo.Controls.Add(this.labelAmortizeID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagmentAccount);
            this.groupBoxBaseInfo.Controls.Add(this.labelAmortizeDate);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxAmortizeID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewAmortizeID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(11, 26);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(611, 128);
            this.groupBoxBaseInfo.TabIndex = 10;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "摊销付款单基本信息";
            // textBoxPlanedMoney
            this.textBoxPlanedMoney.Enabled = false;
            this.textBoxPlanedMoney.Location = new System.Drawing.Point(505, 100);
            this.textBoxPlanedMoney.Name = "textBoxPlanedMoney";
            this.textBoxPlanedMoney.Size = new System.Drawing.Size(96, 21);
            this.textBoxPlanedMoney.TabIndex = 150;
            // label5
            this.label5.Location = new System.Drawing.Point(409, 99);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 23);
            this.label5.TabIndex = 28;
            this.label5.Text = "摊销计划总金额";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // textBoxAbstract
            this.textBoxAbstract.Location = new System.Drawing.Point(75, 100);
            this.textBoxAbstract.Name = "textBoxAbstract";
            this.textBoxAbstract.Size = new System.Drawing.Size(330, 21);
            this.textBoxAbstract.TabIndex = 140;
            this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
            // label2
            this.label2.Location = new System.Drawing.Point(11, 99);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 23);
            this.label2.TabIndex = 26;
            this.label2.Text = "摘要";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // buttonManagmentCategory
            this.buttonManagmentCategory.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentCategory.Location = new System.Drawing.Point(411, 75);
            this.buttonManagmentCategory.Name = "buttonManagmentCategory";
            this.buttonManagmentCategory.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentCategory.TabIndex = 120;
            this.buttonManagmentCategory.Text = "...";
            this.buttonManagmentCategory.Click += new System.EventHandler(this.buttonManagmentCategory_Click);
            // comboBoxPayoutCategory
            this.comboBoxPayoutCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayoutCategory.Location = new System.Drawing.Point(298, 75);
            this.comboBoxPayoutCategory.Name = "comboBoxPayoutCategory";
            this.comboBoxPayoutCategory.Size = new System.Drawing.Size(107, 20);
            this.comboBoxPayoutCategory.TabIndex = 110;
            this.comboBoxPayoutCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxPayoutCategory_SelectedIndexChanged);
            // label4
            this.label4.Location = new System.Drawing.Point(239, 74);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 23);
            this.label4.TabIndex = 23;
            this.label4.Text = "支出分类";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // buttonManagementStaff
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(580, 50);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 90;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // labelPayMoney
            this.labelPayMoney.Location = new System.Drawing.Point(438, 74);
            this.labelPayMoney.Name = "labelPayMoney";
            this.labelPayMoney.Size = new System.Drawing.Size(61, 23);
            this.labelPayMoney.TabIndex = 22;
            this.labelPayMoney.Text = "付款金额";
            this.labelPayMoney.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // buttonManagementBargainer
            this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementBargainer.Location = new System.Drawing.Point(213, 49);
            this.buttonManagementBargainer.Name = "buttonManagementBargainer";
            this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBargainer.TabIndex = 60;
            this.buttonManagementBargainer.Text = "...";
            this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
            // textBoxMoney
            this.textBoxMoney.Location = new System.Drawing.Point(505, 75);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(96, 21);
            this.textBoxMoney.TabIndex = 130;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxPaiedMoney_TextChanged);
            // dateTimePickerAmortizeDate
            this.dateTimePickerAmortizeDate.Location = new System.Drawing.Point(298, 49);
            this.dateTimePickerAmortizeDate.Name = "dateTimePickerAmortizeDate";
            this.dateTimePickerAmortizeDate.Size = new System.Drawing.Size(107, 21);
            this.dateTimePickerAmortizeDate.TabIndex = 70;
            this.dateTimePickerAmortizeDate.ValueChanged += new System.EventHandler(this.dateTimePickerAmortizeDate_ValueChanged);
            // labelAmortizeID
            this.labelAmortizeID.Location = new System.Drawing.Point(5, 21);
            this.labelAmortizeID.Name = "labelAmortizeID";
            this.labelAmortizeID.Size = new System.Drawing.Size(67, 23);
            this.labelAmortizeID.TabIndex = 0;
            this.labelAmortizeID.Text = "付款单编号";
            this.labelAmortizeID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // buttonManagmentAccount
            this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentAccount.Location = new System.Drawing.Point(213, 75);
            this.buttonManagmentAccount.Name = "buttonManagmentAccount";
            this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentAccount.TabIndex = 105;
            this.buttonManagmentAccount.Text = "...";
            this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
            // labelAmortizeDate
            this.labelAmortizeDate.Location = new System.Drawing.Point(239, 48);
            this.labelAmortizeDate.Name = "labelAmortizeDate";
            this.labelAmortizeDate.Size = new System.Drawing.Size(57, 23);
            this.labelAmortizeDate.TabIndex = 1;
            this.labelAmortizeDate.Text = "付款日期";
            this.labelAmortizeDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // label6
            this.label6.Location = new System.Drawing.Point(408, 48);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(45, 23);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // comboBoxStaff
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(455, 50);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(119, 20);
            this.comboBoxStaff.TabIndex = 80;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // label3
            this.label3.Location = new System.Drawing.Point(11, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "收款单位";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // textBoxAmortizeID
            this.textBoxAmortizeID.Location = new System.Drawing.Point(75, 22);
            this.textBoxAmortizeID.Name = "textBoxAmortizeID";
            this.textBoxAmortizeID.Size = new System.Drawing.Size(132, 21);
            this.textBoxAmortizeID.TabIndex = 20;
            this.textBoxAmortizeID.TextChanged += new System.EventHandler(this.textBoxAmortizeID_TextChanged);
            // buttonNewAmortizeID
            this.buttonNewAmortizeID.Location = new System.Drawing.Point(408, 21);
            this.buttonNewAmortizeID.Name = "buttonNewAmortizeID";
            this.buttonNewAmortizeID.Size = new System.Drawing.Size(193, 23);
            this.buttonNewAmortizeID.TabIndex = 40;
            this.buttonNewAmortizeID.Text = "自动生成一个摊销付款单编号";
            this.buttonNewAmortizeID.Click += new System.EventHandler(this.buttonNewAmortizeID_Click);
            // buttonSaveClose
            this.buttonSaveClose.Location = new System.Drawing.Point(391, 430);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(104, 23);
            this.buttonSaveClose.TabIndex = 240;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // buttonSaveNew
            this.buttonSaveNew.Location = new System.Drawing.Point(264, 430);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(104, 23);
            this.buttonSaveNew.TabIndex = 230;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // buttonNewDetail
            this.buttonNewDetail.Location = new System.Drawing.Point(197, 226);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonNewDetail.TabIndex = 200;
            this.buttonNewDetail.Text = "手动生成摊消计划";
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            // buttonDeleteDetail
            this.buttonDeleteDetail.Location = new System.Drawing.Point(443, 226);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonDeleteDetail.TabIndex = 220;
            this.buttonDeleteDetail.Text = "删除摊销计划";
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            // groupBoxDetailInfo
            this.groupBoxDetailInfo.Controls.Add(this.buttonAutoNewPlan);
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label1);
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(11, 160);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(611, 259);
            this.groupBoxDetailInfo.TabIndex = 160;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "摊销计划";
            // buttonAutoNewPlan
            this.buttonAutoNewPlan.Location = new System.Drawing.Point(74, 226);
            this.buttonAutoNewPlan.Name = "buttonAutoNewPlan";
            this.buttonAutoNewPlan.Size = new System.Drawing.Size(112, 23);
            this.buttonAutoNewPlan.TabIndex = 190;
            this.buttonAutoNewPlan.Text = "自动生成摊销计划";
            this.buttonAutoNewPlan.Click += new System.EventHandler(this.buttonAutoNewPlan_Click);
            // textBoxMemo
            this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new System.Drawing.Point(51, 199);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(550, 21);
            this.textBoxMemo.TabIndex = 180;
            this.textBoxMemo.Leave += new System.EventHandler(this.textBoxMemo_Leave);
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // label1
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(9, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "备注";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // dataGridView
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.付款单编号,
            this.付款日期,
            this.付款金额,
            this.摘要});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(9, 18);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(592, 182);
            this.dataGridView.TabIndex = 170;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView_RowsAdded);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            this.dataGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridView_RowsRemoved);
            // contextMenuStrip
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.新增摊销计划ToolStripMenuItem,
            this.修改摊销计划ToolStripMenuItem,
            this.删除摊销计划ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(167, 92);
            // toolStripMenuItem1
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(166, 22);
            this.toolStripMenuItem1.Text = "自动生成摊销计划";
            this.toolStripMenuItem1.Click += new System.EventHandler(this.toolStripMenuItem1_Click);
            // 新增摊销计划ToolStripMenuItem
            this.新增摊销计划ToolStripMenuItem.Name = "新增摊销计划ToolStripMenuItem";
            this.新增摊销计划ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.新增摊销计划ToolStripMenuItem.Text = "手动生成摊消计划";
            this.新增摊销计划ToolStripMenuItem.Click += new System.EventHandler(this.新增摊销计划ToolStripMenuItem_Click);
            // 修改摊销计划ToolStripMenuItem
            this.修改摊销计划ToolStripMenuItem.Name = "修改摊销计划ToolStripMenuItem";
            this.修改摊销计划ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.修改摊销计划ToolStripMenuItem.Text = "修改摊销计划";
            this.修改摊销计划ToolStripMenuItem.Click += new System.EventHandler(this.修改摊销计划ToolStripMenuItem_Click);
            // 删除摊销计划ToolStripMenuItem
            this.删除摊销计划ToolStripMenuItem.Name = "删除摊销计划ToolStripMenuItem";
            this.删除摊销计划ToolStripMenuItem.Size = new System.Drawing.Size(166, 22);
            this.删除摊销计划ToolStripMenuItem.Text = "删除摊销计划";
            this.删除摊销计划ToolStripMenuItem.Click += new System.EventHandler(this.删除摊销计划ToolStripMenuItem_Click);
            // buttonModifyDetail
            this.buttonModifyDetail.Location = new System.Drawing.Point(320, 226);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(112, 23);
            this.buttonModifyDetail.TabIndex = 210;
            this.buttonModifyDetail.Text = "修改摊销计划";
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            // buttonPrintPreview
            this.buttonPrintPreview.Location = new System.Drawing.Point(137, 430);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(104, 23);
            this.buttonPrintPreview.TabIndex = 225;
            this.buttonPrintPreview.Text = "打印预览";
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            // buttonPrint
            this.buttonPrint.Location = new System.Drawing.Point(10, 430);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(104, 23);
            this.buttonPrint.TabIndex = 223;
            this.buttonPrint.Text = "打印";
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 付款单编号
            this.付款单编号.DataPropertyName = "付款单编号";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.付款单编号.DefaultCellStyle = dataGridViewCellStyle2;
            this.付款单编号.HeaderText = "摊销编号";
            this.付款单编号.Name = "付款单编号";
            this.付款单编号.ReadOnly = true;
            // 付款日期
            this.付款日期.DataPropertyName = "付款日期";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.Format = "D";
            dataGridViewCellStyle3.NullValue = null;
            this.付款日期.DefaultCellStyle = dataGridViewCellStyle3;
            this.付款日期.HeaderText = "摊销日期";
            this.付款日期.Name = "付款日期";
            this.付款日期.ReadOnly = true;
            // 付款金额
            this.付款金额.DataPropertyName = "付款金额";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.Format = "C2";
            dataGridViewCellStyle4.NullValue = null;
            this.付款金额.DefaultCellStyle = dataGridViewCellStyle4;
            this.付款金额.HeaderText = "金额";
            this.付款金额.Name = "付款金额";
            this.付款金额.ReadOnly = true;
            // 摘要
            this.摘要.DataPropertyName = "摘要";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.摘要.DefaultCellStyle = dataGridViewCellStyle5;
            this.摘要.HeaderText = "摘要";
            this.摘要.Name = "摘要";
            this.摘要.ReadOnly = true;
            this.摘要.Width = 200;
            // FormInputAmortize
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(634, 465);
            this.ControlBox = false;
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputAmortize";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增摊销付款单";
            this.Activated += new System.EventHandler(this.FormInputAmortize_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputAmortize_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputAmortize_KeyDown);
            this.Load += new System.EventHandler(this.FormInputAmortize_Load);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.contextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
	}
}
