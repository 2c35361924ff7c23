/*
 * Runs the dialog that enters or edits one merchandise loan slip. The slip's header is stored
 * through FormMain.MerchandiseLoan, and its item rows live in FormMain.MerchandiseLoan.LoanDetail
 * at index OperatingLoanRow, the same index as the slip's row in LoanListDS. On first activation
 * it loads the staff and vendor lists, then either shows an existing slip and snapshots it through
 * BackupLoan, or prepares a new slip with a generated ID. Header edits raise DataModified and
 * clear LoanBaseInfoSaved, and each detail add or modify first auto-saves the header, so item
 * dialogs open only once the header is stored. The grid shows DS, a copy of the detail table that
 * is rebuilt after changes and coloured by return state. On close, a discarded new slip is deleted
 * by SavedLoanID and a discarded edit is rebuilt from the snapshot; a second constructor instead
 * makes the dialog a picker that hands one item to a return window.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;

namespace WindowsApplicationMain.MerchandiseLoan
{
	/// <summary>
	/// Entry and edit dialog for one loan slip: a header plus a list of loaned items with their
	/// return status. It can also open in a mode that only picks an item for return.
	/// </summary>
	public class FormInputMerchandiseLoan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBoxMemo;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonModifyDetail;
		private System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.DateTimePicker dateTimePickerLoanDate;
		private System.Windows.Forms.ContextMenuStrip contextMenuStrip;
		/// <summary>
		/// The order of these items in contextMenuStrip.Items matters, because
		/// dataGridView_MouseDown addresses them by index rather than through these fields.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 新增借出商品ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 修改借出商品ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem 删除借出商品ToolStripMenuItem;
		private System.Windows.Forms.Button buttonCalc;
		private System.Windows.Forms.Button buttonManagementStaff;
		private System.Windows.Forms.Label labelKeyTip;
		private System.Windows.Forms.Button buttonPrintPreview;
		private System.Windows.Forms.CheckBox checkBoxKeepInfo;
		private System.Windows.Forms.Button buttonManagementVendor;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Button buttonPrint;
		private System.Windows.Forms.ComboBox comboBoxVendor;
		private System.Windows.Forms.Label labelLoanID;
		private System.Windows.Forms.GroupBox groupBoxBaseInfo;
		private System.Windows.Forms.Label labelLoanDate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ComboBox comboBoxStaff;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxLoanID;
		private System.Windows.Forms.Button buttonNewLoanID;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.DataGridView dataGridView;
		private System.Windows.Forms.Button buttonDeleteDetail;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.GroupBox groupBoxDetailInfo;
		private System.Windows.Forms.Button buttonNewDetail;
		/// <summary>
		/// Hidden by the designer and wired to BtReturn_Click. Only dataGridView_MouseDown in
		/// return-selection mode makes it visible.
		/// </summary>
		private System.Windows.Forms.ToolStripMenuItem 还入该商品ToolStripMenuItem;
		/// <summary>
		/// Also hidden by the designer. It shares BtReturn_Click with the context menu item and
		/// with the return-mode double-click.
		/// </summary>
		private System.Windows.Forms.Button BtReturn;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Public. Every header field's change handler raises it, and it is cleared after a
        /// successful save and after the controls are filled at load. FormClosing reads it to
        /// decide whether to prompt.
        /// </summary>
        public bool DataModified = false;   //数据修改状态
		private bool AllDataSaved = false;  //数据保存状态
		private bool FirstActive = true;    //第一次激活标志
		/// <summary>
		/// Starts true, but the first activation of a new slip sets it false. While it is false,
		/// the next save or detail action writes the header first. SaveLoanBaseInfo sets it true
		/// again on success.
		/// </summary>
		private bool LoanBaseInfoSaved = true;	//借出单基本信息保存状态

		/// <summary>
		/// An empty value marks a slip that is not yet stored. InsertLoanBaseInfo fills it after
		/// the first save, and CheckData runs its duplicate test only while it is empty.
		/// </summary>
		public string OperatingLoanID;      //当前操作借出单
		/// <summary>
		/// Stays -1 until the slip is found in LoanListDS. Printing attaches detail rows only when
		/// it is 0 or above.
		/// </summary>
		public int OperatingLoanRow = -1;    //当前的借出单在数据集中的位置

		/// <summary>
		/// Holds a copy of the slip's detail table and is the grid's data source. RefreshDetail,
		/// UpdateDS and DeleteDS replace it with a fresh copy and rebind the grid each time, while
		/// AddDS imports one row into it.
		/// </summary>
		DataSet DS = new DataSet();            //数据集

		/// <summary>
		/// Rebuilt by generateFrmSPJCD before every preview or print, so it reflects the controls
		/// at that moment.
		/// </summary>
		private WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPJCDPrint frmSPJCDReportPreview;
		private ClassLibraryCommon.PrintReport printJRD;//报表打印类，调用相关打印机及打印设置
		
		/// <summary>
		/// The list window that holds the slip list. Saves, discards and restores keep its rows in
		/// step through AddDS, UpdateDS, DeleteLoan and SelectRow.
		/// </summary>
		private FormMerchandiseLoan ParentWindow;	//主窗体
		/// <summary>
		/// True while ResizeDataGridView runs, so the ColumnWidthChanged handler does not start a
		/// second resize.
		/// </summary>
		private bool Layoutting = false;

		/// <summary>
		/// The 单内序号 of the current row. It is captured when a column header is pressed and read
		/// back by SetListFoucs after the sort.
		/// </summary>
		int CurrentKeyValue;   //当前数据单内序号
		/// <summary>
		/// Pointer position in form coordinates. Each MouseMove handler writes it, and the
		/// MouseHover handlers use it to place labelKeyTip.
		/// </summary>
		int MouseX;
		int MouseY;

		/// <summary>
		/// Snapshot of the slip as loaded. BackupLoan fills it in edit mode, and RestoreLoan writes
		/// it back when edits are discarded. BackupLoanID is also moved along by ID generation and
		/// by the first insert.
		/// </summary>
		string BackupLoanID = "";
		string BackupVendor = "";
		DateTime BackupLoanDate;
		string BackupStaff = "";
		string BackupMemo = "";
		Decimal BackupMoney = 0;
		string BackupReturnState = "";
		/// <summary>
		/// Holds a copy of the detail table and its RowCount, not a live link, so DetailModified
		/// can compare against it and RestoreLoan can re-add its rows.
		/// </summary>
		ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail BackupLoanDetailItem
			= new ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail();

		/// <summary>
		/// Empty until the first activation picks a mode. FormClosing takes its new-slip branch
		/// only for 新增.
		/// </summary>
		private string RunningMode = "";        // “新增”或“修改”
		/// <summary>
		/// Set on every successful save. Discarding a new slip on close deletes the slip saved
		/// under this ID.
		/// </summary>
		private string SavedLoanID = "";		//已经保存的借出单编号

		/// <summary>
		/// Null unless the return-selection constructor ran. BtReturn_Click passes the chosen item
		/// to it.
		/// </summary>
		private WindowsApplicationMain.MerchandiseLoanReturn.FormInputMerchandiseLoanReturnDetail frmLoanReturnDetail;	//还入商品窗口
		
		/// <summary>
		/// Locks the form into picking. setSelectForReturn disables editing, and the grid's
		/// double-click, keys and context menu switch to the return action.
		/// </summary>
		bool isSelectForReturn = false;	//标记为选择还入商品状态

		/// <summary>
		/// An empty LoanID opens a new slip; otherwise the named slip opens for editing.
		/// </summary>
		public FormInputMerchandiseLoan(FormMerchandiseLoan SW, string LoanID)
		{
			InitializeComponent();
			ParentWindow = SW;
			// No data is read here. The slip is located in Load and shown on the first Activated
			// event.
			OperatingLoanID = LoanID;
		}

		/// <summary>
		/// Opens in return-selection mode, which passes the chosen item back to SW.
		/// </summary>
		public FormInputMerchandiseLoan(FormMerchandiseLoan SWLoan, WindowsApplicationMain.MerchandiseLoanReturn.FormInputMerchandiseLoanReturnDetail SW, string LoanID, bool isReturn)
		{
			InitializeComponent();
			OperatingLoanID = LoanID;
			isSelectForReturn = isReturn;
			// ParentWindow is still set in this mode because BtReturn_Click closes the list window
			// after it hands over the item.
			ParentWindow = SWLoan;
			frmLoanReturnDetail = SW;
		}
		//自动生成借出单编号
		private void buttonNewLoanID_Click(object sender, System.EventArgs e)
		{
			// Receives the reason when GetNewLoanID cannot produce an ID.
			string ErrorMessage = "";

			ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
				new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
			WaitMessageForm.Show();
			//借出单编号
			string NewID = FormMain.MerchandiseLoan.GetNewLoanID(ref ErrorMessage);
			WaitMessageForm.Hide();
			// Writing the ID fires textBoxLoanID_TextChanged, which marks the header as changed
			// and unsaved.
			textBoxLoanID.Text = NewID;
			// BackupLoanID also tracks a generated ID, which UpdateLoanBaseInfo uses to find the
			// parent row.
			BackupLoanID = NewID;
			// An empty result means generation failed, and ErrorMessage holds the reason.
			if (textBoxLoanID.Text == "")
			{
				MessageBox.Show(this, ErrorMessage, "自动生成借出单编号失败",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxLoanID.Focus();
			}
			else
			{
				comboBoxVendor.Focus();
				comboBoxVendor.SelectAll();
			}
		}

		private void FormInputMerchandiseLoan_Load(object sender, System.EventArgs e)
		{
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);	//设定 汉字输入模式
			// Lets the form see Enter before its controls do, so FormInputLoan_KeyDown can turn it
			// into Tab.
			this.KeyPreview = true;
			// Finds the slip's index in LoanListDS. If the slip is missing, GetRowNumber shows a
			// message and returns -1. The index has to be set here, before the Activated handler
			// reads the row.
			if (OperatingLoanID != "") OperatingLoanRow = GetRowNumber(OperatingLoanID);

			// Layoutting is set so the resize below does not re-enter through ColumnWidthChanged.
			Layoutting = true;
			ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
			Layoutting = false;
		}

		private void FormInputMerchandiseLoan_Activated(object sender, System.EventArgs e)
		{
			// Activated also fires whenever the form regains focus, for example after a child
			// dialog closes. The flag limits loading and mode setup to the first activation.
			if (FirstActive == true)
			{
				// Without staff-selection permission, both the staff combo and its management
				// button stay disabled, so the staff value shown cannot be changed.
				if (FormMain.currentSelectStaffPermission == false)
				{
					buttonManagementStaff.Enabled = false;
					comboBoxStaff.Enabled = false;
				}
				// Repaints the form so it is drawn before the wait window appears.
				this.Refresh();

				ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
					new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessageForm.Show();
				FirstActive = false;

                //检查权限。检查用户是否有修改日期的权限
                if (FormMain.currentStaffModifyDatePermission == false)
                {
                    dateTimePickerLoanDate.Enabled = false;
                }
                // Buttons stay disabled while the lists load and are then all enabled again. Edit
                // mode and return mode turn some of them back off below.
                EnableButtons(false);
                LoadStaffList();	//装载员工资料信息列表
				LoadVendorList();	//装载供货商资料信息列表
				WaitMessageForm.Hide();
				EnableButtons(true);
				// Runs after EnableButtons(true) so the return-selection lockdown is not undone.
				if(isSelectForReturn)setSelectForReturn();
                if (OperatingLoanID != "")
                {
                    RunningMode = "修改";
                    this.Text = "修改借出单";
                    ShowLoanBaseInfo();
                    RefreshDetail();

                    // The snapshot must be taken after the slip and its detail are loaded and
                    // before any edit. Closing without saving restores from it.
                    BackupLoan();

                    // An existing slip keeps its ID, so ID entry, the ID tools and Save and New
                    // are turned off.
                    textBoxLoanID.Enabled = false;
                    buttonCheckLoanIDDup.Enabled = false;
                    buttonNewLoanID.Enabled = false;
                    buttonSaveNew.Enabled = false;
                    LoanBaseInfoSaved = true;
                    // Filling the controls above fires their TextChanged handlers, which set both
                    // flags. They are reset here so a freshly loaded slip does not count as
                    // modified.
                    DataModified = false;
                    // The keep-info box affects only Save and New, which is disabled in edit mode.
                    checkBoxKeepInfo.Enabled = false;
                    dataGridView.Focus();
                }
                else	//新建借出单
                {
                    // A new slip defaults its staff to the logged-in user and its vendor to the
                    // general vendor, whose stored name begins with a space.
                    RunningMode = "新增";
                    ClassLibraryUserInfo.ClassUserInfo UserInfo =
                        new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = UserInfo.StaffName;
                    comboBoxVendor.Text = " 一般往来单位";
                    buttonNewLoanID_Click(sender, e);
                    // Generating the ID fires textBoxLoanID_TextChanged. DataModified is cleared
                    // afterwards so an untouched new slip can still close without a prompt.
                    DataModified = false;
                    // Forces the first save or detail action to insert the header.
                    LoanBaseInfoSaved = false;
                    comboBoxVendor.SelectAll();
                    comboBoxVendor.Focus();
                }
            }
		}
        //选择还入商品时的控件状态
        private void setSelectForReturn()
		{
			// The ten buttons in EnableButtons are turned off first, and then only Cancel is
			// turned back on, so the user can only pick an item or leave.
			EnableButtons(false);
			this.groupBoxBaseInfo.Enabled=false;
			buttonCancel.Enabled=true;
			this.textBoxMemo.Enabled=false;
		}

		private void FormInputLoan_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// KeyPreview routes keys to the form first, so Enter in a text or combo field moves
			// focus to the next control in tab order.
			if (e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void textBoxLoanID_TextChanged(object sender, System.EventArgs e)
		{
			// Every header change handler does the same thing: it marks the data changed and the
			// header unsaved, so the next save or detail action writes the header again.
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void comboBoxVendor_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void comboBoxVendor_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void dateTimePickerLoanDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
			// A choice from the list is validated, and the staff list maintained, right away
			// rather than only when the field is left.
			CheckStaff();
		}

		private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormInputLoan_FormClosing, which decides whether to prompt,
			// delete a discarded new slip or restore an edit.
			this.Close();
		}

		//保存并新增
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// Result true means saving failed or validation failed, and the form is not cleared.
			bool Result = false;
			// When the header is already stored and unchanged, nothing is saved and the form goes
			// straight to a fresh slip.
			if (LoanBaseInfoSaved == false)
			{
				// The vendor is required here, unlike in the auto-save before detail actions,
				// which passes false.
				string ErrorMessage = CheckData(true);
				if (ErrorMessage == "")
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
						new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
					WaitMessageForm.Show();
					if (SaveLoanBaseInfo(ref ErrorMessage) == false)
					{
						WaitMessageForm.Hide();
						Result = true;
						MessageBox.Show(this, ErrorMessage +
							"错误代码：0710152301。保存借出单基本信息失败！\n",
							"保存借出单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					WaitMessageForm.Hide();
				}
				else
				{
					Result = true;
					MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK,
						MessageBoxIcon.Information);
				}
			}
			// Resets the form for a new slip. SavedLoanID is cleared so closing later does not
			// delete the slip just saved.
			if (Result == false)
			{
				ClearInfo();
				buttonNewLoanID_Click(sender, e);
				SavedLoanID = "";
				OperatingLoanID = "";
				OperatingLoanRow = -1;
				DataModified = false;
				LoanBaseInfoSaved = false;
				// The ID controls are re-enabled because a detail action on the previous slip may
				// have locked them.
				textBoxLoanID.Enabled = true;
				buttonCheckLoanIDDup.Enabled = true;
				buttonNewLoanID.Enabled = true;
				comboBoxStaff.SelectAll();
				comboBoxStaff.Focus();
			}
		}

		//检查各项基本信息是否有效
		private string CheckData(bool CheckVendor)
		{
			// Length problems collect in TempErrorMessage. Other problems go straight into
			// ErrorMessage under its heading.
			string TempErrorMessage = "";
			string ErrorMessage = "请检查以下项目：\n";

			string LoanID = textBoxLoanID.Text.Trim();
			// An ID longer than 20 characters is reported here, and the duplicate test is then
			// skipped.
			ClassLibraryCommon.ClassData.CheckStringLength(LoanID, 20, "借出单编号", ref TempErrorMessage);
			// The duplicate test runs only for a new slip. After the first auto-save,
			// InsertLoanBaseInfo sets OperatingLoanID, so later checks do not find the slip's own
			// saved row as a duplicate.
			if (TempErrorMessage == "")
			{
				if (OperatingLoanID == "")	//如果是新建借出编号
				{
					if (textBoxLoanID.Text != "")
					{
						if (LoanIDDuplicate(textBoxLoanID.Text))
						{
							ErrorMessage += "借出单编号 “" + textBoxLoanID.Text + "” 已经存在。\n";
						}
					}
					else
					{
						ErrorMessage += "“借出单编号”不能为空。\n";
					}
				}
			}
			else
			{
				// TempErrorMessage is emptied so the later length checks start clean and this
				// message is not appended twice.
				ErrorMessage += TempErrorMessage;
				TempErrorMessage = "";
			}

			// Decimal.Parse is called only for its exception. Text that is not a number throws
			// FormatException instead of adding to the message. The result is discarded.
			if (textBoxMoney.Text != "")
			{
				Decimal.Parse(textBoxMoney.Text);
			}

			// CheckVendor is false for the auto-save before detail actions, so a slip can be
			// stored without a vendor. InsertLoanBaseInfo then stores the general vendor instead.
			if (CheckVendor == true)
			{
				if (comboBoxVendor.Text.Trim() == ""
					|| comboBoxVendor.Text.Trim() == "- 请输入或选择 -")
				{
					ErrorMessage += "“借出单位”不能为空。\n";
				}
			}
			// The limits are 100 characters for the vendor, 20 for staff and 200 for the memo. All
			// their messages land in TempErrorMessage and are appended together below.
			ClassLibraryCommon.ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100,
				"借出单位", ref TempErrorMessage);

			//经手人
			ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20,
				"经手人", ref TempErrorMessage);

			//备注
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemo.Text.Trim(), 200, "备注", ref TempErrorMessage);

			if (TempErrorMessage != "")
			{
				ErrorMessage += TempErrorMessage;
			}

			// Only the heading is present, so no check failed.
			if (ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}
			// Example: an empty ID on a new slip returns the heading followed by the “借出单编号”不能为空
			// line, and a valid form returns an empty string.
			return ErrorMessage;
		}

		//如果未选择“保留当前基本信息”则清掉基本信息中的借出单基本信息
		//借出单编号、借出单位、总金额、备注，此外还要清空借出单详细列表
		private void ClearInfo()
		{
			// ID, amount, memo and the item grid are always cleared. Vendor and staff are reset to
			// their defaults only when the keep-info box is unchecked.
			textBoxLoanID.Text = "";
			// Clearing the amount fires its TextChanged handler, so buttonSaveNew_Click resets the
			// flags afterwards.
			textBoxMoney.Text = "";
			// Unbinding empties the grid without touching the stored detail rows of the slip just
			// saved.
			dataGridView.DataSource = null;
			textBoxMemo.Text = "";
			if (checkBoxKeepInfo.Checked == false)
			{
				// The vendor goes back to list item 0 and the staff to the logged-in user.
				comboBoxVendor.SelectedIndex = 0;
				ClassLibraryUserInfo.ClassUserInfo UserInfo =
					new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
				comboBoxStaff.Text = UserInfo.StaffName;
			}
		}

		//判断操作员输入的借出单编号是否重复
		private bool LoanIDDuplicate(string LoanID)
		{
			string ErrorMessage = "";
			bool Result = FormMain.MerchandiseLoan.LoanIDExist(LoanID, ref ErrorMessage);
			// A lookup error is shown and reported as not a duplicate, so CheckData adds no
			// duplicate message for that ID.
			if (ErrorMessage != "")
			{
				Result = false;
				ErrorMessage += "错误代码：0710152300。检查借出单编号失败。\n";
				MessageBox.Show(this, ErrorMessage, "检查借出单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return Result;
		}

		//保存借出单
		private bool SaveLoanBaseInfo(ref string ErrorMessage)
		{
			bool Result = false;
			bool IsValidStaff = true;

			//自动维护员工资料信息列表
			if (FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage) == false)
			{
				// The user declining to restore a deleted staff record is not treated as a
				// failure, so the save continues.
				if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
				{
					ErrorMessage = "";
				}
				else
				{
					ErrorMessage += "错误代码：0710152302。自动维护员工信息列表失败。\n";
					IsValidStaff = false;
				}
			}

			string LoanID = textBoxLoanID.Text;
			if (IsValidStaff == true)
			{
				//“保存借出单基本信息”的代码
				ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
					new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessageForm.Show();
				// Without date permission the stored date is always the server time at save,
				// whatever the picker shows.
				if (FormMain.currentStaffModifyDatePermission == false)
				{
					// Setting the picker fires its ValueChanged handler. The flags are cleared
					// again after a successful save.
					dateTimePickerLoanDate.Value = FormMain.GetServerDateTime();
				}

				// The existence test picks insert or update, so saving the same slip repeatedly
				// updates it.
				bool StaffExist = LoanBaseInfoExist(LoanID, ref ErrorMessage);

				// A lookup error skips both the insert and the update, leaving Result false with
				// the lookup's message.
				if (ErrorMessage == "")
				{
					if (StaffExist == false)
					{
						if (InsertLoanBaseInfo(ref ErrorMessage) == true)
						{
							Result = true;
						}
					}
					else
					{
						if (UpdateLoanBaseInfo(ref ErrorMessage) == true)
						{
							Result = true;
						}
					}
				}
				WaitMessageForm.Hide();
			}
			if (Result == true)
			{
				DataModified = false;
				LoanBaseInfoSaved = true;
				SavedLoanID = LoanID;
			}
			return Result;
		}

		//检查操作员要保存的借出单基本信息是否已经存在（根据借出单编号）
		private bool LoanBaseInfoExist(string LoanID, ref string ErrorMessage)
		{
			// ErrorMessage comes back non-empty when the lookup itself failed. Callers check it
			// before trusting the result.
			return FormMain.MerchandiseLoan.LoanIDExist(LoanID, ref ErrorMessage);
		}

		//插入借出单基本信息
		private bool InsertLoanBaseInfo(ref string ErrorMessage)
		{
			bool Result = false;
			// Values are normalised the same way as in UpdateLoanBaseInfo. An empty or placeholder
			// vendor or staff becomes the stored default, and an empty amount becomes 0.
			string LoanID = textBoxLoanID.Text.Trim();
			DateTime LoanDate = dateTimePickerLoanDate.Value;
			string Vendor = "";
			if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
			{
				Vendor = " 一般往来单位";
			}
			else
			{
				Vendor = comboBoxVendor.Text.Trim();
			}
			Decimal Money = 0;
			if (textBoxMoney.Text != "")
			{
				// Every caller of SaveLoanBaseInfo runs CheckData first, and CheckData parses the
				// same text.
				Money = Decimal.Parse(textBoxMoney.Text);
			}
			// The return state is derived from the grid rows at save time, so a slip with no rows
			// yet stores 尚未归还.
			string State = getReturnState();
			string Staff = comboBoxStaff.Text.Trim();
			if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
			{
				Staff = " 未知经手人";
			}
			string Memo = textBoxMemo.Text;
			
			
			if (FormMain.MerchandiseLoan.Add(LoanID, LoanDate, Vendor, Money,
				State, Staff, Memo, ref ErrorMessage))
			{
				// OperatingLoanRow is looked up only after ParentWindow.AddDS. This index selects
				// both the LoanListDS row and the LoanDetail entry used by every detail operation
				// in this form.
				ParentWindow.AddDS(LoanID);
				ParentWindow.SelectRow(LoanID);
				this.OperatingLoanID = LoanID;
				// BackupLoanID now names the stored slip. UpdateLoanBaseInfo later uses it to find
				// the parent row.
				BackupLoanID = LoanID;
				this.OperatingLoanRow = GetRowNumber(LoanID);
				Result = true;
			}
			return Result;
		}
		//判断列表中所有商品的归还状态来确定单据中的归还状态
		private string getReturnState()
		{
			// Worked cases: rows 全部归还 and 尚未归还 give 部分归还, two 全部归还 rows give 全部归还, and any 部分归还
			// row ends the scan with 部分归还.
			string state = "全部归还";
			bool Back = false,AllBack = false,NotBack = false;
			for (int i = 0; i < dataGridView.Rows.Count; i++)
			{
				//有一条部分归还则整单是部分归还状态
				if (dataGridView["归还状态",i].Value.ToString().Equals("部分归还"))
				{
					Back = true;
					break;
				}
				else if (dataGridView["归还状态", i].Value.ToString().Equals("全部归还"))
				{
					AllBack = true;
				}
				else if (dataGridView["归还状态", i].Value.ToString().Equals("尚未归还"))
				{
					NotBack = true;
				}
			}
			// A row with any other text sets no flag. If every row is like that, the initial 全部归还
			// stays.
			if (Back)
			{
				state = "部分归还";
			}
			else if(NotBack&&AllBack)
			{
				state = "部分归还";
			}
			else if (AllBack)
			{
				state = "全部归还";
			}
			else if (NotBack)
			{
				state = "尚未归还";
			}
			// With no rows, none of the flags is set and state would keep its initial 全部归还. This
			// override makes an empty slip 尚未归还.
			if (dataGridView.Rows.Count < 1)
			{
				state="尚未归还";
			}
			return state;
		}
		//修改借出单基本信息
		private bool UpdateLoanBaseInfo(ref string ErrorMessage)
		{
			// Builds the header values exactly as InsertLoanBaseInfo does, then updates the stored
			// slip and the parent's row.
			bool Result = false;
			string LoanID = textBoxLoanID.Text.Trim();
			DateTime LoanDate = dateTimePickerLoanDate.Value;
			string Vendor = "";
			if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
			{
				Vendor = " 一般往来单位";
			}
			else
			{
				Vendor = comboBoxVendor.Text.Trim();
			}
			Decimal Money = 0;
			if (textBoxMoney.Text != "")
			{
				Money = Decimal.Parse(textBoxMoney.Text);
			}
			// The state is recomputed from the grid. Example: rows 全部归还 and 尚未归还 store 部分归还, and
			// after the 尚未归还 row is deleted the next save stores 全部归还.
			string State = getReturnState();
			string Staff = comboBoxStaff.Text.Trim();
			if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
			{
				Staff = " 未知经手人";
			}
			string Memo = textBoxMemo.Text;
			
			if (FormMain.MerchandiseLoan.Update(LoanID, LoanDate, Vendor, Money,
				State, Staff, Memo, ref ErrorMessage))
			{
				// The parent row is located by BackupLoanID, the ID the form started with, last
				// generated or last inserted.
				ParentWindow.UpdateDS(BackupLoanID, LoanID, LoanDate, Vendor, Money,
				State, Staff, Memo);
				ParentWindow.SelectRow(LoanID);
				Result = true;
			}
			return Result;
		}

		//保存并退出
		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			// Unlike Save and New, this always saves the header, even when LoanBaseInfoSaved is
			// already true.
			string ErrorMessage = CheckData(true);
			if (ErrorMessage == "")
			{
				if (SaveLoanBaseInfo(ref ErrorMessage) == true)
				{
					// Set before Close so FormClosing skips its prompts, deletion and restore.
					AllDataSaved = true;
					this.Close();
				}
				else
				{
					MessageBox.Show(this, ErrorMessage + "错误代码：0710181027。保存借出单信息失败。\n",
						"保存借出单信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		//显示借出单基本信息
		private void ShowLoanBaseInfo()
		{
			// OperatingLoanRow must index the slip's row in LoanListDS. Each field is read from
			// that row and written to its control, which fires the change handlers that Activated
			// later resets.
			this.textBoxLoanID.Text=OperatingLoanID;
			// Shown as an absolute value. The format keeps 2 to 6 decimals, for example -1234.5
			// shows as 1,234.50.
			Decimal DecimalValue= Math.Abs(Decimal.Parse(FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["总金额"].ToString()));
			this.textBoxMoney.Text =	DecimalValue.ToString("#,##0.00####");
			//显示供货商
			ClassLibraryCommon.ClassData.SetText(ref comboBoxVendor, FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["债务人"].ToString());
			// The stored date is parsed from its string form using the current culture.
			this.dateTimePickerLoanDate.Value =	DateTime.Parse(FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["借出日期"].ToString());
			//显示经手人
			ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff, FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["经手人"].ToString());
			this.textBoxMemo.Text =	FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["备注"].ToString();
		}

		//更改列表颜色（全部归还的为黑色，否则为红色）
		public void SetListColor()
		{
			// Called after reloads, imports, confirmed deletions and sorts, so the colours match
			// the rows now shown.
			for (int i = 0; i < dataGridView.Rows.Count; i++)
			{
				SetLineColor(i);
			}
		}
		/// <summary>
		/// Any state other than 全部归还 turns the whole row red.
		/// </summary>
		private void SetLineColor(int Row)
		{
			string state = dataGridView["归还状态", Row].Value.ToString();
			if (!state.Equals("全部归还"))
			{
				for (int i = 0; i < dataGridView.ColumnCount; i++)
				{
					// The colour is set cell by cell across every column of the row.
					dataGridView[i, Row].Style.ForeColor = Color.Red;
				}
			}
			else
			{
				for (int i = 0; i < dataGridView.ColumnCount; i++)
				{
					dataGridView[i, Row].Style.ForeColor = Color.Black;
				}
			}
		}
		//装载借出单详细列表
		private bool RefreshDetail()
		{
			bool Result = true;
			string ErrorMessage = "";
			// The detail object sits in LoanDetail at the same index as the slip's row in
			// LoanListDS.
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// Load refreshes the detail object's own table first, and the grid then gets a copy of
			// that table.
			if (LoanDetail.Load(ref ErrorMessage) == true)
			{
				DS.Clear();
				DS = LoanDetail.LoanDetailListDS.Copy();
				// With column generation off, only the nine designer columns appear, each bound by
				// its DataPropertyName. Other columns, such as 商品内码, stay in DS unseen.
				dataGridView.AutoGenerateColumns = false;
				dataGridView.DataSource = DS;
				dataGridView.DataMember = DS.Tables[0].TableName;
				//已经归还过则不能修改供货商
				DataRow[] SelectedRows = DS.Tables[0].Select("归还状态='部分归还' or 归还状态='全部归还'");
				if (SelectedRows.Length > 0)
				{
					comboBoxVendor.Enabled = false;
					buttonManagementVendor.Enabled = false;
				}
				else
				{
					comboBoxVendor.Enabled = true;
					buttonManagementVendor.Enabled = true;
				}
			}
			else
			{
				ErrorMessage += "错误代码：0710152230。装载借出单详细列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载借出单详细列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				Result = false;
			}
			// Colours are applied even when loading failed, to whatever rows the grid still holds.
			SetListColor();//改变列表颜色
			return Result;
		}

		//修改借出商品，如果借出基本信息未保存则先保存
		private void buttonModifyDetail_Click(object sender, System.EventArgs e)
		{
			// Result true marks a failed step, which stops the detail dialog from opening.
			bool Result = false;
			if (dataGridView.CurrentRow != null)
			{
				// A new or changed header has to be stored before an item can be edited. The
				// vendor is not required for this save.
				if (LoanBaseInfoSaved == false)
				{
					string ErrorMessage = CheckData(false);
					if (ErrorMessage == "")
					{
						ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
							new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
						WaitMessageForm.Show();
						if (SaveLoanBaseInfo(ref ErrorMessage) == true)
						{
							WaitMessageForm.Hide();
							LoanBaseInfoSaved = true;
						}
						else
						{
							WaitMessageForm.Hide();
							Result = true;
							MessageBox.Show(this, ErrorMessage + "错误代码：0710181028。在修改借出商品之前，系统需要自动保存借出单的基本信息。自动保存借出单基本信息失败。\n",
								"自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						Result = true;
						MessageBox.Show(this, ErrorMessage + "错误代码：0710181029。在修改借出商品之前，系统需要自动保存借出单的基本信息。自动保存借出单基本信息失败。\n",
							"自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
				
				if (Result == false)
				{
					string ErrorMessage = "";
					// The value in grid column 0 is 单内序号. Number - 1 indexes the cached detail
					// table, which assumes the serials run from 1 in table order. Sorting the grid
					// does not change this index.
					int Number = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
					//检查相关店铺信息，店铺信息若被删除则不能允许修改
					ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
						(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
						FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
					DataTable Table = LoanDetail.LoanDetailListDS.Tables[0];
					// Example: serial 3 reads Table.Rows[2].
					string WarehouseOrShopName = Table.Rows[Number - 1]["仓库"].ToString();
					//检查仓库信息列表
					if (FormMain.Warehouse.Load(ref ErrorMessage) == true)
					{
						string State = FormMain.Warehouse.WarehouseNameState(WarehouseOrShopName, ref ErrorMessage);
						if (ErrorMessage == "")
						{
							// Only a warehouse or shop state allows editing. Any other state is
							// treated as deleted, and the user is offered reactivation first.
							if (State == "仓库" ||State=="店铺")
							{
								//正常显示数据并可修改
								FormInputMerchandiseLoanDetail NewDetailForm = new FormInputMerchandiseLoanDetail(this,
									OperatingLoanID, OperatingLoanRow, Number, Number - 1);
								NewDetailForm.ShowDialog(this);
								dataGridView.Focus();
							}
							else
							{
								//已经被删除（优先判断此种情况）
								if (MessageBox.Show(this, "这笔借出信息涉及的 “" + WarehouseOrShopName
									+ "” 已经被删除，您不能再修改这笔借出信息。如果您需要修改这笔借出信息，您需要先恢复 “"
									+ WarehouseOrShopName + "” 的基本信息。\n" + "您现在是否想要恢复 “" + WarehouseOrShopName + "” 的基本信息？",
									"请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
									MessageBoxIcon.Question) == DialogResult.Yes)
								{
									// ActiveWarehouse reactivates the record by name. On success
									// the edit continues without asking again; on failure the
									// error is shown and nothing opens.
									if (FormMain.Warehouse.ActiveWarehouse(WarehouseOrShopName, ref ErrorMessage))
									{
										//恢复数据
										FormMain.Warehouse.Loaded = false;
										FormInputMerchandiseLoanDetail NewDetailForm = new FormInputMerchandiseLoanDetail(this,
											OperatingLoanID, OperatingLoanRow, Number, Number - 1);
										NewDetailForm.ShowDialog(this);
									}
									else
									{
										MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
										dataGridView.Focus();
									}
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
						MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择需要修改的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		
		//新建借出商品,如果借出基本信息未保存则先保存
		private void buttonNewDetail_Click(object sender, System.EventArgs e)
		{
			bool Result = false;
			// This is the same auto-save as the modify path, but here the grid is also rebound to
			// the newly saved slip's details.
			if (LoanBaseInfoSaved == false)
			{
				string ErrorMessage = CheckData(false);
				if (ErrorMessage == "")
				{
					ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
						new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
					WaitMessageForm.Show();
					if (SaveLoanBaseInfo(ref ErrorMessage) == true)
					{
						ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
							(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
							FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
						// Binds the grid to the newly saved slip. The ID fields are then locked
						// because the ID is now stored.
						if (RefreshDetail() == true)
						{
							WaitMessageForm.Hide();
							LoanBaseInfoSaved = true;
							textBoxLoanID.Enabled = false;
							buttonCheckLoanIDDup.Enabled = false;
							buttonNewLoanID.Enabled = false;
						}
						else
						{
							WaitMessageForm.Hide();
							Result = true;
						}
					}
					else
					{
						WaitMessageForm.Hide();
						Result = true;
						ErrorMessage += "错误代码：0710181910。自动保存借出单基本信息失败。\n";
						ErrorMessage += "在新增借出商品之前，系统需要自动保存借出单的基本信息。自动保存借出单基本信息失败。\n";
						MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK,
							MessageBoxIcon.Information);
					}
				}
				else
				{
					Result = true;
					ErrorMessage += "在新增借出商品之前，系统需要自动保存借出单的基本信息。自动保存借出单基本信息失败。\n";
					MessageBox.Show(this, ErrorMessage, "自动保存失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			// Result true here means a step failed, and no detail dialog opens.
			if (Result == false)
			{
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
					(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
				// A new item passes -1 for both the serial and the table index, where the modify
				// path passes Number and Number - 1.
				FormInputMerchandiseLoanDetail NewDetailForm = new FormInputMerchandiseLoanDetail(this,
					OperatingLoanID, OperatingLoanRow, -1, -1);
				NewDetailForm.ShowDialog(this);
				dataGridView.Focus();
			}
		}

		//设置按钮状态
		private void EnableButtons(bool State)
		{
			// Covers ten buttons. The management buttons, the calculator button and BtReturn are
			// not touched.
			buttonCheckLoanIDDup.Enabled = State;
			buttonNewLoanID.Enabled = State;
			buttonNewDetail.Enabled = State;
			buttonModifyDetail.Enabled = State;
			buttonDeleteDetail.Enabled = State;
			buttonSaveNew.Enabled = State;
			buttonSaveClose.Enabled = State;
			buttonCancel.Enabled = State;
			buttonPrint.Enabled = State;
			buttonPrintPreview.Enabled = State;
		}

		//装载经手人
		private void LoadStaffList()
		{
			string ErrorMessage = "";
			// A failed load leaves the staff combo as it was and only shows the error.
			if (FormMain.Staff.Load(ref ErrorMessage) == true)
			{
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
			}
			else
			{
				ErrorMessage += "错误代码：0710152220。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		//装载借出单位
		private void LoadVendorList()
		{
			string ErrorMessage = "";
			// A failed vendor load is reported the same way and leaves the combo unchanged.
			if (FormMain.Bargainer.Load("%", "%", "%", "是", ref ErrorMessage))
			{
				FormMain.Bargainer.FillComboBox(ref comboBoxVendor, 1);
			}
			else
			{
				ErrorMessage += "错误代码：0503142040。装载供货商信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载供货商信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		//激活当前单据再选择某一行
		//修改借出商品：Number
		//新增借出商品：自动修改list
		//删除借出商品：Number
		public void SelectRow(int Number)
		{
			// Number is a 1-based serial, and values of 0 or below leave the selection alone.
			// Example: 4 selects grid row 3.
			if (Number > 0)
			{
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
					(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
				// The grid row is taken as serial minus one, so it matches only while the rows are
				// in serial order.
				dataGridView.CurrentCell = dataGridView[0, Number - 1];
			}
		}

		//删除借出商品
		private void buttonDeleteDetail_Click(object sender, System.EventArgs e)
		{
			if (dataGridView.CurrentRow != null)	//用CurrentRow判断而不用SelectedRows，是因为不排序时不起作用
			{
				//只有未归还的才可以删除
				if (dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString().Equals("尚未归还"))
				{
					ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
						(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
						FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
					// Columns 0 and 1 are 单内序号 and 商品名称 in the designer's column collection. The
					// name is shown in the confirmation.
					int Number = int.Parse(dataGridView[0, dataGridView.CurrentCellAddress.Y].Value.ToString());
					string MerchandiseName = dataGridView[1, dataGridView.CurrentCellAddress.Y].Value.ToString();

					if (MessageBox.Show(this, "是否删除第" + Number.ToString() + "行（商品： “"
						+ MerchandiseName + "” ）借出信息？", "请确认删除",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question)
						== DialogResult.Yes)
					{
						string ErrorMessage = "";
						//检查相关店铺信息，店铺信息若被删除则不能允许删除
						DataTable Table = LoanDetail.LoanDetailListDS.Tables[0];
						// The warehouse is read from LoanDetail's table at serial minus one, the
						// same lookup the modify path uses.
						string WarehouseOrShopName = Table.Rows[Number - 1]["仓库"].ToString();

						//检查仓库信息列表
						if (FormMain.Warehouse.Load(ref ErrorMessage) == true)
						{
							string State = FormMain.Warehouse.WarehouseNameState(WarehouseOrShopName, ref ErrorMessage);
							if (ErrorMessage == "")
							{
								if (State == "仓库" || State=="店铺")
								{
									ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
										new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
									WaitMessageForm.Show();
									// DeleteDetail also writes the new total into textBoxMoney and
									// rebuilds the grid.
									if (DeleteDetail(Number, ref ErrorMessage) == true)
									{
										//设置借出总金额
										string MoneyText = textBoxMoney.Text;
										SetMoneyText(MoneyText);
										WaitMessageForm.Hide();
									}
									else
									{
										WaitMessageForm.Hide();
										MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
									}
									dataGridView.Focus();
								}
								else
								{
									//已经被删除（优先判断此种情况）
									if (MessageBox.Show(this, "这笔借出信息涉及的 “" + WarehouseOrShopName
										+ "” 已经被删除，您不能再删除这笔借出信息。如果您需要删除这笔借出信息，您需要先恢复 “"
										+ WarehouseOrShopName + "” 的基本信息。\n" + "您现在是否想要恢复 “" + WarehouseOrShopName + "” 的基本信息？",
										"请确认是否恢复已删除数据", MessageBoxButtons.YesNo,
										MessageBoxIcon.Question) == DialogResult.Yes)
									{
										if (FormMain.Warehouse.ActiveWarehouse(WarehouseOrShopName, ref ErrorMessage))
										{
											//恢复数据
											FormMain.Warehouse.Loaded = false;
											ClassLibraryCommon.ClassWaitMessage WaitMessageForm =
												new ClassLibraryCommon.ClassWaitMessage("正在删除数据，请稍候......");
											WaitMessageForm.Show();
											// In the reactivation path the total is still updated,
											// inside DeleteDetail.
											if (DeleteDetail(Number, ref ErrorMessage) == false)
											{
												WaitMessageForm.Hide();
												MessageBox.Show(this, ErrorMessage, "删除失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
											}
											else
											{
												WaitMessageForm.Hide();
											}
											dataGridView.Focus();
										}
										else
										{
											MessageBox.Show(this, ErrorMessage, "恢复数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
											dataGridView.Focus();
										}
									}
								}
							}
							else
							{
								MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
							}
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, "检查仓库信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						// Runs after every outcome of a confirmed deletion, failures included.
						SetListColor();//改变列表颜色
					}
				}
				else
				{
					MessageBox.Show(this, "您要删除的商品已经"+dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString() +"，当前不允许删除。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择需要删除的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		//删除借出商品
		private bool DeleteDetail(int Number, ref string ErrorMessage)
		{
			bool Result = false;
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// Removes the item by serial from the stored detail. On failure nothing in the form
			// changes and an error code is appended.
			if (LoanDetail.Delete(Number, ref ErrorMessage) == true)
			{
				Result = true;
				//用系统自动计算总金额（必须重新显示，因为有可能最后一笔记录被删除，如果不更新总金额会与实际不符）
				textBoxMoney.Text = Math.Abs(LoanDetail.TotalMoney()).ToString("0.00");
				// DeleteDS reloads and rebinds, keeping the selection at or near the deleted
				// position.
				DeleteDS(Number);
			}
			else
			{
				ErrorMessage += "错误代码：0503292314。删除借出单详细信息失败。\n";
			}
			return Result;
		}

		//检查借出单编号是否重复
		private void buttonCheckLoanIDDup_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";
			// Each failing case returns focus to the ID box: an empty ID, one that is too long, a
			// failed lookup or a taken ID. Only a free ID leaves focus where it is.
			string LoanID = textBoxLoanID.Text.Trim();
			if (LoanID != "")
			{
				// Uses the same 20-character limit as CheckData.
				ClassLibraryCommon.ClassData.CheckStringLength(LoanID, 20, "借出单编号", ref ErrorMessage);
				if (ErrorMessage == "")
				{
					bool IDDup = FormMain.MerchandiseLoan.LoanIDExist(LoanID, ref ErrorMessage);
					if (ErrorMessage == "")
					{
						if (IDDup == true)
						{
							MessageBox.Show(this, "借出单编号 “" + LoanID + "” 已经存在，请重新输入一个借出单编号，或让系统自动生成一个借出单编号。",
								"借出单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
							textBoxLoanID.SelectAll();
							textBoxLoanID.Focus();
						}
						else
						{
							MessageBox.Show(this, "借出单编号 “" + LoanID + "” 有效，您可以输入借出单的其它信息了。",
								"借出单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "检查借出单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						textBoxLoanID.SelectAll();
						textBoxLoanID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "检查借出单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxLoanID.SelectAll();
					textBoxLoanID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "“借出单编号”不能为空，请输入一个借出单编号或自动生成借出单编号。",
					"借出单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				textBoxLoanID.SelectAll();
				textBoxLoanID.Focus();
			}
		}

		//取得记录行数
		private int GetRowNumber(string LoanID)
		{
			bool Find = false;
			int Result = -1;
			// Compares IDs case-insensitively and stops at the first match. Example: jc001 finds
			// the row for JC001.
			for (int i = 0; i < FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows.Count; i++)
			{
				if (LoanID.ToUpper()
					== FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[i]["借出单编号"].ToString().ToUpper())
				{
					Result = i;
					Find = true;
					break;
				}
			}

			if (Find == false)
			{
				// The message and the -1 result both mean the slip is not in the list window's
				// data.
				MessageBox.Show(this, "准备借出单基本信息失败，请将此问题向管理员汇报。",
					"准备数据失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			return Result;
		}

		//在主窗口数据集中添加相应数据（新建借出商品后调用）
		public void AddDS(int Number)
		{
			DataRow[] SelectedRows;
			// Example: Number 5 gives the filter 单内序号=5.
			string Expression = "单内序号=" + Number.ToString();
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			SelectedRows = LoanDetail.LoanDetailListDS.Tables[0].Select(Expression);
			if (SelectedRows.Length > 0)
			{
				DataRow DR = SelectedRows[0];
				// ImportRow copies the matching row into DS, and a missing serial imports nothing.
				// The imported values skip the absolute-value step that DeleteDS applies.
				DS.Tables[0].ImportRow(DR);	//导入数据行
			}
			SetListColor();//改变列表颜色
		}

		public void UpdateDS(int Number)
		{
			string ErrorMessage = "";
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// Reloads the stored detail and rebinds the grid to a fresh copy. A failed load leaves
			// the grid as it was and is not reported.
			if (LoanDetail.Load(ref ErrorMessage) == true)
			{
				this.DS.Clear();
				this.DS = LoanDetail.LoanDetailListDS.Copy();
				dataGridView.DataSource = DS;
				dataGridView.DataMember = DS.Tables[0].TableName;
				// Same selection rule as DeleteDS: row Number if it still exists, else the last
				// row, else none.
				if (Number <= dataGridView.RowCount)
				{
					dataGridView.CurrentCell = dataGridView[0, Number - 1];
				}
				else
				{
					if (dataGridView.RowCount > 0)
					{
						dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
					}
				}
			}
			SetListColor();//改变列表颜色
		}

		public void DeleteDS(int Number)
		{
			string ErrorMessage = "";
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// A failed reload is silent and leaves the grid unchanged.
			if (LoanDetail.Load(ref ErrorMessage) == true)
			{
				DS.Clear();
				DS = LoanDetail.LoanDetailListDS.Copy();
				this.dataGridView.DataSource = this.DS;
				this.dataGridView.DataMember = DS.Tables[0].TableName;
				
				// Quantity and amount are shown as absolute values, whatever sign they are stored
				// with.
				for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
				{
					// These writes change only DS, the grid's copy, and not the detail table held
					// in LoanDetail.
					DS.Tables[0].Rows[i]["借出数量"] = Math.Abs(Decimal.Parse(DS.Tables[0].Rows[i]["借出数量"].ToString()));
					DS.Tables[0].Rows[i]["金额"] = Math.Abs(Decimal.Parse(DS.Tables[0].Rows[i]["金额"].ToString()));
				}
				// Keeps the selection at the same position. If it is past the end it moves to the
				// last row, and an empty grid selects nothing.
				if (Number <= dataGridView.RowCount)
				{
					dataGridView.CurrentCell = dataGridView[0, Number - 1];
				}
				else
				{
					if (dataGridView.RowCount > 0)
					{
						dataGridView.CurrentCell = dataGridView[0, dataGridView.RowCount - 1];
					}
				}
			}
		}

		//双击列表项修改借出商品
		private void dataGridView_CellDoubleClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Header double-clicks have row index -1 and do nothing.
			if (e.RowIndex >= 0)
			{
				// In return-selection mode a double-click picks the item for return instead of
				// editing it.
				if (isSelectForReturn == true)
				{
					BtReturn_Click(sender, e);
				}
				else buttonModifyDetail_Click(sender, e);
			}
		}

		private void dataGridView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Insert, Delete and Enter act as shortcuts only outside return-selection mode.
			if (isSelectForReturn == false)
			{
				if (e.KeyCode == Keys.Insert)
				{
					buttonNewDetail_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Delete)
				{
					buttonDeleteDetail_Click(sender, e);
				}
				else if (e.KeyCode == Keys.Return)
				{
					e.Handled = true;//禁止事件向下扩散以避免 dataGridView_CellDoubleClick 事件被三次触发
					buttonModifyDetail_Click(sender, e);
				}
			}
		}

		private void 新增借出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			// Each menu item runs its button's handler, so the same checks and auto-save apply.
			buttonNewDetail_Click(sender, e);
		}

		private void 修改借出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonModifyDetail_Click(sender, e);
		}

		private void 删除借出商品ToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			buttonDeleteDetail_Click(sender, e);
		}

		private void dataGridView_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Focus moves to the grid before the menu opens.
				dataGridView.Focus();
				// Context menu items by index are 0 new, 1 modify, 2 delete and 3 return. In
				// return-selection mode only item 3 is shown.
				if (isSelectForReturn == false)
				{
					DataGridView.HitTestInfo HitTest = dataGridView.HitTest(e.X, e.Y);
					if (HitTest.RowIndex >= 0)
					{
						// Over a row, modify and delete are offered. Over empty grid area only the
						// new item stays, and item 3 keeps its hidden designer state.
						contextMenuStrip.Items[1].Visible = true;
						contextMenuStrip.Items[2].Visible = true;
						// Right-clicking an unselected row moves the current cell there, so menu
						// actions apply to the row that was clicked.
						if (dataGridView.Rows[HitTest.RowIndex].Selected == false)
						{
							dataGridView.CurrentCell = dataGridView[0, HitTest.RowIndex];
						}
					}
					else
					{
						contextMenuStrip.Items[1].Visible = false;
						contextMenuStrip.Items[2].Visible = false;
					}
				}
				else   //isSelectForReturn == true
				{
					// In return mode the menu looks the same whether or not a row was hit. Over a
					// row, the current cell also moves to it.
					DataGridView.HitTestInfo HitTest = dataGridView.HitTest(e.X, e.Y);
					if (HitTest.RowIndex >= 0)
					{
						contextMenuStrip.Items[0].Visible = false;
						contextMenuStrip.Items[1].Visible = false;
						contextMenuStrip.Items[2].Visible = false;
						contextMenuStrip.Items[3].Visible = true;
						if (dataGridView.Rows[HitTest.RowIndex].Selected == false)
						{
							dataGridView.CurrentCell = dataGridView[0, HitTest.RowIndex];
						}
					}
					else
					{
						contextMenuStrip.Items[0].Visible = false;
						contextMenuStrip.Items[1].Visible = false;
						contextMenuStrip.Items[2].Visible = false;
						contextMenuStrip.Items[3].Visible = true;
					}
				}
			}
			else if (e.Button == MouseButtons.Left)
			{
				DataGridView.HitTestInfo HitTest = dataGridView.HitTest(e.X, e.Y);
				//按下鼠标时保存鼠标所选行，以便重新排序之后选中原选中行
				if (HitTest.Type == DataGridViewHitTestType.ColumnHeader && dataGridView.CurrentRow != null)
				{
					// The serial is read by column name, so it still works after the user reorders
					// the columns.
					CurrentKeyValue = int.Parse(dataGridView["单内序号", dataGridView.CurrentCellAddress.Y].Value.ToString());
				}
			}
		}

		//资金账户管理按钮事件
		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			// Access follows the Enabled state of the main window's menu item.
			if (FormMain.MenuAccountInfo.Enabled == true)
			{
				WindowsApplicationMain.AccountInfo.FormAccountInfo NewForm = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
				NewForm.MinimizeBox = false;
				NewForm.WindowState = FormWindowState.Normal;
				NewForm.StartPosition = FormStartPosition.CenterScreen;
				NewForm.ShowDialog(this);
			}
			else
			{
				MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		//往来单位管理按钮事件
		private void buttonManagementVendor_Click(object sender, System.EventArgs e)
		{
			// Access follows the main window's vendor menu item. After the dialog closes, the list
			// is reloaded and the chosen name is selected.
			if (FormMain.MenuBargainer.Enabled)
			{
				WindowsApplicationMain.BargainerInfo.FormBargainer NewForm= 
					new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "商品往来单位");
				NewForm.MinimizeBox = false;
				NewForm.WindowState = FormWindowState.Normal;
				NewForm.StartPosition = FormStartPosition.CenterScreen;
				NewForm.ShowDialog(this);
				//更新供应商列表
				LoadVendorList();
				//定位到刚才操作的那个单位
				ShowVendorInList(FormMain.ChoosedBargainerName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		//往来单位下拉列表中定位到选中的那一项
		private void ShowVendorInList(string BargainerName)
		{
			for (int i = 0; i < comboBoxVendor.Items.Count; i++)
			{
				// Trims and ignores case, and the first match wins. No match leaves the selection
				// unchanged. Example: " abc " matches "ABC".
				if (comboBoxVendor.Items[i].ToString().Trim().ToUpper()==BargainerName.Trim().ToUpper())
				{
					comboBoxVendor.SelectedIndex=i;
					break;
				}
			}
		}
		//员工资料管理按钮事件
		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			// Same pattern as the vendor button, using the staff menu item's Enabled state.
			if (FormMain.MenuStaffInfo.Enabled)
			{
				WindowsApplicationMain.StaffInfo.FormStaffInfo NewForm= 
					new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
				NewForm.MinimizeBox = false;
				NewForm.WindowState = FormWindowState.Normal;
				NewForm.StartPosition = FormStartPosition.CenterScreen;
				NewForm.ShowDialog(this);
				//更新员工信息
				LoadStaffList();
				//定位到刚才操作的那个员工
				ShowStaffInList(FormMain.ChoosedStaffName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		//员工资料管理下拉列表中定位到选中的那一项
		private void ShowStaffInList(string StaffName)
		{
			for (int i = 0; i < comboBoxStaff.Items.Count; i++)
			{
				// Matches staff names the way ShowVendorInList matches vendors.
				if (comboBoxStaff.Items[i].ToString().Trim().ToUpper()==StaffName.Trim().ToUpper())
				{
					comboBoxStaff.SelectedIndex=i;
					break;
				}
			}
		}
		//备份借出单信息
		private void BackupLoan()
		{
			// Copies each header field from the slip's LoanListDS row as stored, including the
			// signed 总金额 that ShowLoanBaseInfo shows as an absolute value.
			BackupLoanID = OperatingLoanID;
			BackupVendor = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["债务人"].ToString();
			BackupLoanDate = DateTime.Parse(FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["借出日期"].ToString());
			BackupStaff = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["经手人"].ToString();
			BackupMemo = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["备注"].ToString();
			BackupMoney = decimal.Parse(FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["总金额"].ToString());
			BackupReturnState = FormMain.MerchandiseLoan.LoanListDS.Tables[0].Rows[OperatingLoanRow]["归还状态"].ToString();
             
			ClassLibraryOperation. MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
            
			BackupLoanDetailItem.RowCount = LoanDetail.RowCount;
			// DataSet.Copy copies both structure and rows, so later edits to LoanDetail leave the
			// snapshot intact.
			BackupLoanDetailItem.LoanDetailListDS = LoanDetail.LoanDetailListDS.Copy();
		}
		//检查借出单详细信息是否被修改
		private bool DetailModified()
		{
			bool Result = false;
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// A different row count counts as modified. Otherwise every cell is compared as text
			// in table order, using the snapshot's columns.
			if (BackupLoanDetailItem.RowCount == LoanDetail.RowCount)
			{
				for (int i = 0; i < BackupLoanDetailItem.RowCount; i++)
				{
					for (int j = 0; j < BackupLoanDetailItem.LoanDetailListDS.Tables[0].Columns.Count; j++)
					{
						if (BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i][j].ToString()
							!= LoanDetail.LoanDetailListDS.Tables[0].Rows[i][j].ToString())
						{
							Result = true;
							break;
						}
					}

					if (Result == true)
					{
						break;
					}
				}
			}
			else
			{
				Result = true;
			}
			return Result;
		}

		/// <summary>
		/// AllDataSaved is set only by Save and Close, which skips every prompt. A new slip that is
		/// untouched, empty and unsaved closes silently. Otherwise the user must confirm
		/// discarding, and choosing No cancels the close.
		/// </summary>
		private void FormInputLoan_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if (AllDataSaved == false)
			{
				string ErrorMessage = "";
				// The ID in the box is the one deleted and rebuilt when an edit is discarded.
				string LoanID = textBoxLoanID.Text.Trim();

				if (RunningMode == "新增")
				{
					if (DataModified == false && dataGridView.RowCount == 0 && LoanBaseInfoSaved == false)
					{
						return;
					}

					if (MessageBox.Show(this, "是否真的放弃您刚才录入的所有数据？", "确认",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// Detail edits auto-save the header, so a discarded new slip may already
						// exist under SavedLoanID. It is deleted here. If the existence check
						// fails, the user is told to delete it by hand.
						bool LoanExist = LoanBaseInfoExist(SavedLoanID, ref ErrorMessage);
						// Deletion happens only after a successful lookup that finds the slip. A
						// lookup that finds nothing lets the dialog close quietly.
						if (ErrorMessage == "")
						{
							if (LoanExist == true)
							{
								if (ParentWindow.DeleteLoan(SavedLoanID, ref ErrorMessage) == false)
								{
									ErrorMessage += "\n\n自动清除作废借出单失败，建议您使用删除借出单功能将该作废借出单手动删除。";
									MessageBox.Show(this, ErrorMessage, "自动清理作废借出单失败", MessageBoxButtons.OK,
										MessageBoxIcon.Information);
								}
							}
						}
						else
						{
							ErrorMessage += "\n\n自动清除作废借出单失败，建议您使用删除借出单功能将该作废借出单手动删除。";
							MessageBox.Show(this, ErrorMessage, "自动清理作废借出单失败", MessageBoxButtons.OK,
								MessageBoxIcon.Information);
						}
					}
					else
					{
						// Answering No keeps the dialog open with its data.
						e.Cancel = true;
					}
				}
				else
				{
					// In edit mode the close is silent only if neither the header flag nor the
					// detail snapshot shows a change.
					if (DataModified == false && DetailModified() == false)
					{
						return;
					}

					if (MessageBox.Show(this, "是否真的放弃您刚才修改的所有数据？", "确认",
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						// If restoring fails, the close is cancelled so the user can retry rather
						// than leave the slip half restored.
						if (RestoreLoan(LoanID, ref ErrorMessage) == true)
						{
							ParentWindow.SelectRow(LoanID);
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

		//在改变借出商品、新增借出商品或修改借出商品后取消操作时恢复数据
		private bool RestoreLoan(string LoanID, ref string ErrorMessage)
		{
			bool Result = true;
			// The detail object is fetched before the slip is deleted and is then used to re-add
			// each snapshot row.
			ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
				(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
				FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
			// Nothing is re-added unless the delete succeeds; a failed delete returns false with
			// its error code appended.
			if (ParentWindow.DeleteLoan(LoanID, ref ErrorMessage) == true)
			{
				for (int i = 0; i < BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows.Count; i++)
				{
					// Each row is re-added with its original serial, values, return state and
					// returned quantity. The first failed Add stops the loop and returns false.
					int Number = int.Parse(BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["单内序号"].ToString());
					string MerchandiseID = BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["商品内码"].ToString();
					string MerchandiseName = BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["商品名称"].ToString();
					string Unit = BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["计量单位"].ToString();
					Decimal Price = Decimal.Parse(BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["借出单价"].ToString());
					Decimal Quantity = Decimal.Parse(BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["借出数量"].ToString());
					Decimal Money = Decimal.Parse(BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["金额"].ToString());
					string WarehouseOrShopName = BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["仓库"].ToString();
					string Return_state = BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["归还状态"].ToString();
					Decimal Back_num =  Decimal.Parse(BackupLoanDetailItem.LoanDetailListDS.Tables[0].Rows[i]["已还数量"].ToString());
					if (LoanDetail.Add(Number, MerchandiseID, MerchandiseName,
						Unit, Price, Quantity, Money, WarehouseOrShopName,Return_state,Back_num, ref ErrorMessage) == false)
					{
						Result = false;
						break;
					}
				}
				// The header goes back only after all detail rows, using the snapshot values,
				// including the original ID and return state.
				if (Result == true)
				{
					LoanID = BackupLoanID;
					string State = BackupReturnState;
					string Vendor = BackupVendor;
					DateTime LoanDate = BackupLoanDate;
					string Staff = BackupStaff;
					Decimal Money = BackupMoney;
					string Memo = BackupMemo;
					// The header is added as a new slip from the snapshot values, and the parent
					// window gets a fresh row for it.
					if (FormMain.MerchandiseLoan.Add(LoanID, LoanDate, Vendor, Money,
						State, Staff, Memo, ref ErrorMessage) == true)
					{
						ParentWindow.AddDS(LoanID);
						ParentWindow.SelectRow(LoanID);
					}
					else
					{
						Result = false;
					}
				}
			}
			else
			{
				// This code is appended only when the delete step fails. Failures while re-adding
				// return the error text as given.
				ErrorMessage += "错误代码：0511281054。清除临时数据失败。\n";
				Result = false;
			}
			return Result;
		}

		private void dataGridView_ColumnWidthChanged(object sender, System.Windows.Forms.DataGridViewColumnEventArgs e)
		{
			// ResizeDataGridView changes column widths and so raises this event again. The flag
			// stops that from recursing.
			if (Layoutting == false)
			{
				Layoutting = true;
				ClassLibraryCommon.ClassInterface.ResizeDataGridView(ref dataGridView);
				Layoutting = false;
			}
		}

		private void comboBoxVendor_Enter(object sender, System.EventArgs e)
		{
		}

		private void comboBoxStaff_Enter(object sender, System.EventArgs e)
		{
		}

		private void dataGridView_Sorted(object sender, EventArgs e)
		{
			// Reselection runs before recolouring, and both act on the rows in their new order.
			SetListFoucs();
			SetListColor();//改变列表颜色
		}

		/// <summary>
		/// After a sort, reselects the row whose 单内序号 was saved when the header was clicked. It
		/// keeps the current column.
		/// </summary>
		private void SetListFoucs()
		{
			for (int i = 0; i < dataGridView.RowCount; i++)
			{
				// If no serial matches, the current cell stays wherever the sort put it.
				int SerialNumber = int.Parse(dataGridView["单内序号", i].Value.ToString());
				if (SerialNumber == CurrentKeyValue)
				{
					dataGridView.CurrentCell = dataGridView[dataGridView.CurrentCellAddress.X, i];
					break;
				}
			}
		}

		//计算器
		private void buttonCalc_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Any failure to start the calculator, of any exception type, shows the message
				// instead.
				Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// An empty or placeholder vendor falls back to list item 1. A typed name that matches no
		/// item, so SelectedIndex is below 0, is resolved through Bargainer.Decode as a name or
		/// code.
		/// </summary>
		private void comboBoxVendor_Leave(object sender, System.EventArgs e)
		{
			if (comboBoxVendor.Text == "" || comboBoxVendor.Text == "- 请输入或选择 -")
			{
				// Setting SelectedIndex fires the change handlers, which mark the header unsaved.
				comboBoxVendor.SelectedIndex = 1;
			}
				string Vendor = comboBoxVendor.Text.Trim();
				string ErrorMessage = "";
				ClassLibraryCommon.ClassData.CheckStringLength(comboBoxVendor.Text.Trim(), 100,
				"借入单位", ref ErrorMessage);
			// Only text within the length limit is resolved. An over-long entry is reported and
			// left in place.
			if(ErrorMessage.Equals(""))
			{
				// Text that matches a list item needs no lookup.
				if(comboBoxVendor.SelectedIndex<0)
					{
						DataRow DR = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
						// Decode resolves the typed text to a vendor row, or returns null when
						// nothing matches.
						DR = FormMain.Bargainer.Decode(Vendor);
						if (DR != null)
						{
							string RealName = DR["往来单位名称"].ToString();
							// The retail customer record is shown as the general vendor. The
							// leading space is part of the stored default name.
							if (RealName.Trim() == "POS零售客户")
							{
								RealName = " 一般往来单位";
							}
							comboBoxVendor.Text = RealName;
						}
						else
						{
							// When focus is moving to the vendor management button, a bad entry
							// falls back to item 1 instead of prompting, so the management dialog
							// can still open.
							if(this.ActiveControl==buttonManagementVendor)
							{
								comboBoxVendor.SelectedIndex = 1;
							}
							else{
							MessageBox.Show(this, "您输入的借入单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的借入单位，也可以" +
									"输入该借入单位的名称或助记码（或其中的一部分）输入一个已有的借入单位。\n\n如果您现在想要新增一个借入单位，您可以点击借入单位下拉列表框右侧的三点按钮，" +
									"打开商品往来单位管理窗口进行新增操作。", "借入单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
							comboBoxVendor.SelectAll();

							comboBoxVendor.Focus();
							}
						}
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

		}
		//检查并维护经手人
		private void CheckStaff()
		{
			string ErrorMessage = "";
			string Staff = comboBoxStaff.Text.Trim();

			// A name over 20 characters is rejected before the staff list is touched.
			if (ClassLibraryCommon.ClassData.CheckStringLength(Staff, 20, "经手人", ref ErrorMessage))
			{
				// When list maintenance fails, focus returns to the staff field. A declined
				// restore asks for a different name, and any other error is shown as it is.
				if (FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage) == false)
				{
					if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
					{
						MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						MessageBox.Show(ErrorMessage, "自动维护经手人列表失败",
							MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					comboBoxStaff.SelectAll();
					comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
				comboBoxStaff.SelectAll();
				comboBoxStaff.Focus();
			}
		}

		private void comboBoxStaff_Leave(object sender, System.EventArgs e)
		{
			string Staff = comboBoxStaff.Text.Trim();
			// Empty or placeholder entries become the default unknown-staff name, the same value
			// that Insert and Update store.
			if (Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
			{
				comboBoxStaff.Text = " 未知经手人";
			}

			// Validation is skipped when focus moves to Cancel, so a prompt that refocuses the
			// field cannot block cancelling.
			if (this.ActiveControl != buttonCancel)
			{
				CheckStaff();
			}
		}

		private void textBoxMemo_Leave(object sender, System.EventArgs e)
		{
			// Same rule as the staff field: leaving toward Cancel skips the length check.
			if (this.ActiveControl != buttonCancel)
			{
				string ErrorMessage = "";
				// The 200-character limit matches CheckData's memo limit.
				if (ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemo.Text, 200, "备注", ref ErrorMessage) == false)
				{
					MessageBox.Show(this, ErrorMessage, "备注无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
					textBoxMemo.SelectAll();
					textBoxMemo.Focus();
				}
			}
		}
		/// <summary>
		/// Like the other header fields, a memo edit clears LoanBaseInfoSaved, so the header is
		/// saved again.
		/// </summary>
		private void textBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
			LoanBaseInfoSaved = false;
		}
		//设置借出单据金额
		public void SetMoneyText(string MoneyText)
		{
			// Writing the box fires textBoxMoney_TextChanged, so the header is marked changed and
			// unsaved.
			textBoxMoney.Text = MoneyText;
		}

		private void buttonCheckLoanIDDup_MouseHover(object sender, System.EventArgs e)
		{
			// Tips for buttons inside the group boxes appear below and right of the pointer. The
			// bottom-row buttons place theirs above and left.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			// Each tip shows the Alt key that matches the & mnemonic in the control's text, here
			// 检查是否重复&V.
			labelKeyTip.Text = "Alt+V";
			labelKeyTip.Show();
		}

		private void buttonCheckLoanIDDup_MouseLeave(object sender, System.EventArgs e)
		{
			// All tips share labelKeyTip, so leaving any control hides it.
			labelKeyTip.Hide();
		}

		private void buttonCheckLoanIDDup_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonCheckLoanIDDup.Left;	//假定控件在主窗口中的直接从属关系
			// Only the group's Top is added. Example: a pointer at (10, 5) over this button at
			// (204, 21), in the group at top 24, gives MouseX 214 and MouseY 50.
			MouseY = e.Y + buttonCheckLoanIDDup.Top + groupBoxBaseInfo.Top;
		}

		private void buttonNewLoanID_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+A";
			labelKeyTip.Show();
		}

		private void buttonNewLoanID_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonNewLoanID_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonNewLoanID.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonNewLoanID.Top + groupBoxBaseInfo.Top;
		}

		private void buttonNewDetail_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+N";
			labelKeyTip.Show();
		}

		private void buttonNewDetail_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonNewDetail_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonNewDetail.Left;	//假定控件在主窗口中的直接从属关系
			// Buttons in the detail group add groupBoxDetailInfo.Top, which is 112 in the
			// designer.
			MouseY = e.Y + buttonNewDetail.Top + groupBoxDetailInfo.Top;
		}

		private void buttonModifyDetail_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+M";
			labelKeyTip.Show();
		}

		private void buttonModifyDetail_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonModifyDetail_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonModifyDetail.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonModifyDetail.Top + groupBoxDetailInfo.Top;
		}

		private void buttonDeleteDetail_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+D";
			labelKeyTip.Show();
		}

		private void buttonDeleteDetail_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonDeleteDetail_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonDeleteDetail.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonDeleteDetail.Top + groupBoxDetailInfo.Top;
		}

		private void BtReturn_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+R";
			labelKeyTip.Show();
		}

		private void BtReturn_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void BtReturn_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + BtReturn.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + BtReturn.Top + groupBoxDetailInfo.Top;
		}

		private void buttonPrint_MouseHover(object sender, System.EventArgs e)
		{
			// Example: a pointer at (30, 10) over Print at (11, 400) gives MouseX 41 and MouseY
			// 410, so the tip is placed at (21, 385).
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+P";
			labelKeyTip.Show();
		}

		private void buttonPrint_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonPrint.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonPrint.Top;
		}

		private void buttonPrintPreview_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+W";
			labelKeyTip.Show();
		}

		private void buttonPrintPreview_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonPrintPreview_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonPrintPreview.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonPrintPreview.Top;
		}

		private void buttonSaveNew_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+S";
			labelKeyTip.Show();

		}

		private void buttonSaveNew_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonSaveNew_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonSaveNew.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonSaveNew.Top;
		}

		private void buttonSaveClose_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+Q";
			labelKeyTip.Show();
		}

		private void buttonSaveClose_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonSaveClose_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonSaveClose.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonSaveClose.Top;
		}

		private void buttonCancel_MouseHover(object sender, System.EventArgs e)
		{
			labelKeyTip.Left = MouseX - 20;
			labelKeyTip.Top = MouseY - 25;
			labelKeyTip.Text = "Alt+C";
			labelKeyTip.Show();
		}

		private void buttonCancel_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonCancel_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonCancel.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + buttonCancel.Top;
		}

		private void checkBoxKeepInfo_MouseHover(object sender, System.EventArgs e)
		{
			// The check box sits on the form itself, so no group offset is added, yet its tip goes
			// below and right like those of the group buttons.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = "Alt+K";
			labelKeyTip.Show();
		}

		private void checkBoxKeepInfo_MouseLeave(object sender, System.EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void checkBoxKeepInfo_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + checkBoxKeepInfo.Left;	//假定控件在主窗口中的直接从属关系
			MouseY = e.Y + checkBoxKeepInfo.Top;
		}

		/// <summary>
		/// Hands the chosen row to the return-detail window. Only rows not fully returned qualify.
		/// The outstanding quantity is 借出数量 - 已还数量, for example 10 loaned and 4 returned gives 6.
		/// frmLoanReturnDetail is set only by the return-selection constructor.
		/// </summary>
		private void BtReturn_Click(object sender, System.EventArgs e)
		{
			if (dataGridView.CurrentRow != null)
			{
				// Rows already fully returned are refused. Partly returned and unreturned rows can
				// be handed over.
				if (!(dataGridView["归还状态", dataGridView.CurrentRow.Index].Value.ToString().Equals("全部归还")))
				{
					//获取商品名称
					string merchandisename = dataGridView["商品名称", dataGridView.CurrentRow.Index].Value.ToString();
					//获取单内序号
					int number = int.Parse(dataGridView["单内序号", dataGridView.CurrentRow.Index].Value.ToString());
					//获取商品内码
					string merchandisecode="";
					// 商品内码 has no grid column, so it is looked up in DS by 单内序号.
					for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
					{
						// Serials are matched as integers against DS, the grid's own copy.
						if (int.Parse(DS.Tables[0].Rows[i]["单内序号"].ToString()) == number)
						{
							merchandisecode = DS.Tables[0].Rows[i]["商品内码"].ToString();
							break;
						}
					}
					//获取未还数量（借出数量 - 已还数量）
					Decimal merchandisenumber = Decimal.Parse(dataGridView["借出数量", dataGridView.CurrentRow.Index].Value.ToString()) - Decimal.Parse(dataGridView["已还数量", dataGridView.CurrentRow.Index].Value.ToString());
					//获取单位
					string unit = dataGridView["计量单位", dataGridView.CurrentRow.Index].Value.ToString();
					//获取单价
					Decimal price = Decimal.Parse(dataGridView["借出单价", dataGridView.CurrentRow.Index].Value.ToString());
					//获取金额
					Decimal money = Decimal.Parse(dataGridView["金额", dataGridView.CurrentRow.Index].Value.ToString());
					//获取仓库
					string warehouse = dataGridView["仓库", dataGridView.CurrentRow.Index].Value.ToString();

					// The outstanding quantity, not the loaned one, is passed as the quantity.
					// Price, amount and warehouse come straight from the grid cells.
					frmLoanReturnDetail.setMerchandiseInfo(OperatingLoanID, number, merchandisecode, merchandisename, merchandisenumber, unit, price, money, warehouse);
					
					// Both the loan list window and this dialog close once the item is passed on.
					this.Close();
					ParentWindow.Close();
				}
				else
				{
					MessageBox.Show(this, "您选择的商品已全部归还，请重新选择。" , "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, "请先选择要归还的商品。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Moving focus here first fires Leave validation on the field being left (vendor, staff or
		/// memo). If that validation shows a prompt and pulls focus back, Focused is false and the
		/// preview is skipped until the field is corrected.
		/// </summary>
		private void buttonPrintPreview_Click(object sender, System.EventArgs e)
		{
			buttonPrintPreview.Focus();
			if (buttonPrintPreview.Focused == true)
			{
				// The same checks as a save must pass before a preview is built.
				string MyErrorMessage = CheckData(true);
				if (MyErrorMessage == "")
				{
					//打印预览功能
					generateFrmSPJCD();
					frmSPJCDReportPreview.ShowDialog();
				}
				else
				{
					MessageBox.Show(this, MyErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void generateFrmSPJCD()
		{
			// Fifteen parameters are filled in index order 0 to 14, and all are set before the
			// report form is created.
			Microsoft.Reporting.WinForms.ReportParameter[] rp = new Microsoft.Reporting.WinForms.ReportParameter[15];
			//商户名
			rp[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
			//开单日期
			rp[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dateTimePickerLoanDate.Value.ToShortDateString());
			//打印日期
			rp[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
			//往来单位名称
			string vendorName = comboBoxVendor.Text.Trim();
			// The placeholder prints as the general vendor name, without its leading space.
			if (vendorName == "- 请输入或选择 -")
			{
				rp[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", "一般往来单位");
			}
			else
			{
				rp[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", vendorName);
			}
			//往来单位电话及地址	//下拉框应该为可填写的部分
			DataRow[] BargainerFoundRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select(
				"往来单位名称='" + vendorName.Replace("'", "''") + "'");
			// The vendor is looked up by exact name, with single quotes doubled for the Select
			// filter (for example A'B becomes A''B). No match, or a null field, prints blank
			// contact details.
			if (BargainerFoundRows.Length > 0)
			{
				if (BargainerFoundRows[0]["联系电话"] == DBNull.Value)
				{
					rp[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
				}
				else
				{
					rp[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", BargainerFoundRows[0]["联系电话"].ToString());
				}
				if (BargainerFoundRows[0]["邮政地址"] == DBNull.Value)
				{
					rp[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
				}
				else
				{
					rp[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", (string)BargainerFoundRows[0]["邮政地址"]);
				}
			}
			else
			{
				rp[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
				rp[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
			}
			//金额
			string Money = textBoxMoney.Text.Trim();
			// Money text that is not a number prints as 0.00 with an empty amount in words.
			if (ClassLibraryCommon.ClassData.IsValidNumber(Money) == true)
			{
				// The amount goes out twice: once in words and once formatted as money.
				rp[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(Money));
				rp[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(Money));
			}
			else
			{
				rp[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
				rp[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
			}
			//备注
			rp[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注", textBoxMemo.Text);
			//电话
			rp[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
			//地址
			rp[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
			//制单人
			ClassLibraryUserInfo.ClassUserInfo NewUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			// The preparer is the logged-in user, while 经手人 comes from the staff field.
			rp[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", NewUserInfo.StaffName);
			//经手人
			if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
			{
				// The placeholder staff prints as 未知经手人, and any other text prints as typed.
				rp[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
			}
			else
			{
				rp[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", comboBoxStaff.Text.Trim());
			}
			//单号
			rp[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", textBoxLoanID.Text);
			//单类型
			rp[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
			// A slip not yet found in LoanListDS prints without item rows.
			if (this.OperatingLoanRow >= 0)
			{
				ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail LoanDetail =
					(ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)
					FormMain.MerchandiseLoan.LoanDetail[OperatingLoanRow];
				// Item rows come from LoanDetail's own table, not from the grid's copy.
				frmSPJCDReportPreview = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPJCDPrint(rp, LoanDetail.LoanDetailListDS);

			}
			else
			{
				frmSPJCDReportPreview = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPJCDPrint(rp);
			}
		}

		private void buttonPrint_Click(object sender, System.EventArgs e)
		{
			// Same focus step as the preview: a Leave validator that keeps focus on its field
			// stops printing.
			buttonPrint.Focus();
			if (buttonPrint.Focused == true)
			{
				string MyErrorMessage = CheckData(true);
				if (MyErrorMessage == "")
				{
					generateFrmSPJCD();
						
					// The report built for preview is printed through its LocalReport without the
					// preview being shown, using the configured bill mode.
					ClassLibraryCommon.PrintReport printJRD = new ClassLibraryCommon.PrintReport();
					printJRD.printReport(frmSPJCDReportPreview.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
				}
				else
				{
					MessageBox.Show(this, MyErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}
		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMerchandiseLoan));
            this.textBoxMemo = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonModifyDetail = new System.Windows.Forms.Button();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.dateTimePickerLoanDate = new System.Windows.Forms.DateTimePicker();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.新增借出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.修改借出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.删除借出商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.还入该商品ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonPrintPreview = new System.Windows.Forms.Button();
            this.checkBoxKeepInfo = new System.Windows.Forms.CheckBox();
            this.buttonManagementVendor = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.comboBoxVendor = new System.Windows.Forms.ComboBox();
            this.labelLoanID = new System.Windows.Forms.Label();
            this.groupBoxBaseInfo = new System.Windows.Forms.GroupBox();
            this.buttonCheckLoanIDDup = new System.Windows.Forms.Button();
            this.labelLoanDate = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxLoanID = new System.Windows.Forms.TextBox();
            this.buttonNewLoanID = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.labelTitle = new System.Windows.Forms.Label();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.单内序号 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.商品名称 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.计量单位 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借出单价 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.借出数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.金额 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.仓库 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.已还数量 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.归还状态 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.buttonDeleteDetail = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.groupBoxDetailInfo = new System.Windows.Forms.GroupBox();
            this.BtReturn = new System.Windows.Forms.Button();
            this.buttonNewDetail = new System.Windows.Forms.Button();
            this.contextMenuStrip.SuspendLayout();
            this.groupBoxBaseInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.groupBoxDetailInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxMemo
            // 
            this.textBoxMemo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.textBoxMemo.Location = new System.Drawing.Point(51, 199);
            this.textBoxMemo.Name = "textBoxMemo";
            this.textBoxMemo.Size = new System.Drawing.Size(603, 21);
            this.textBoxMemo.TabIndex = 140;
            this.textBoxMemo.Leave += new System.EventHandler(this.textBoxMemo_Leave);
            this.textBoxMemo.TextChanged += new System.EventHandler(this.textBoxMemo_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.label1.Location = new System.Drawing.Point(9, 199);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(45, 21);
            this.label1.TabIndex = 23;
            this.label1.Text = "备注";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonModifyDetail
            // 
            this.buttonModifyDetail.Location = new System.Drawing.Point(273, 225);
            this.buttonModifyDetail.Name = "buttonModifyDetail";
            this.buttonModifyDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonModifyDetail.TabIndex = 160;
            this.buttonModifyDetail.Text = "修改借出商品&M";
            this.buttonModifyDetail.MouseLeave += new System.EventHandler(this.buttonModifyDetail_MouseLeave);
            this.buttonModifyDetail.Click += new System.EventHandler(this.buttonModifyDetail_Click);
            this.buttonModifyDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonModifyDetail_MouseMove);
            this.buttonModifyDetail.MouseHover += new System.EventHandler(this.buttonModifyDetail_MouseHover);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Enabled = false;
            this.textBoxMoney.Location = new System.Drawing.Point(524, 50);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(103, 21);
            this.textBoxMoney.TabIndex = 100;
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // dateTimePickerLoanDate
            // 
            this.dateTimePickerLoanDate.Location = new System.Drawing.Point(363, 50);
            this.dateTimePickerLoanDate.Name = "dateTimePickerLoanDate";
            this.dateTimePickerLoanDate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerLoanDate.TabIndex = 90;
            this.dateTimePickerLoanDate.ValueChanged += new System.EventHandler(this.dateTimePickerLoanDate_ValueChanged);
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新增借出商品ToolStripMenuItem,
            this.修改借出商品ToolStripMenuItem,
            this.删除借出商品ToolStripMenuItem,
            this.还入该商品ToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip";
            this.contextMenuStrip.Size = new System.Drawing.Size(143, 92);
            // 
            // 新增借出商品ToolStripMenuItem
            // 
            this.新增借出商品ToolStripMenuItem.Name = "新增借出商品ToolStripMenuItem";
            this.新增借出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.新增借出商品ToolStripMenuItem.Text = "新增借出商品";
            this.新增借出商品ToolStripMenuItem.Click += new System.EventHandler(this.新增借出商品ToolStripMenuItem_Click);
            // 
            // 修改借出商品ToolStripMenuItem
            // 
            this.修改借出商品ToolStripMenuItem.Name = "修改借出商品ToolStripMenuItem";
            this.修改借出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.修改借出商品ToolStripMenuItem.Text = "修改借出商品";
            this.修改借出商品ToolStripMenuItem.Click += new System.EventHandler(this.修改借出商品ToolStripMenuItem_Click);
            // 
            // 删除借出商品ToolStripMenuItem
            // 
            this.删除借出商品ToolStripMenuItem.Name = "删除借出商品ToolStripMenuItem";
            this.删除借出商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.删除借出商品ToolStripMenuItem.Text = "删除借出商品";
            this.删除借出商品ToolStripMenuItem.Click += new System.EventHandler(this.删除借出商品ToolStripMenuItem_Click);
            // 
            // 还入该商品ToolStripMenuItem
            // 
            this.还入该商品ToolStripMenuItem.Name = "还入该商品ToolStripMenuItem";
            this.还入该商品ToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.还入该商品ToolStripMenuItem.Text = "还入借出商品";
            this.还入该商品ToolStripMenuItem.Visible = false;
            this.还入该商品ToolStripMenuItem.Click += new System.EventHandler(this.BtReturn_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalc.Location = new System.Drawing.Point(633, 50);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(21, 20);
            this.buttonCalc.TabIndex = 110;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(633, 22);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 60;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(11, 4);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 537;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonPrintPreview
            // 
            this.buttonPrintPreview.Location = new System.Drawing.Point(147, 400);
            this.buttonPrintPreview.Name = "buttonPrintPreview";
            this.buttonPrintPreview.Size = new System.Drawing.Size(119, 23);
            this.buttonPrintPreview.TabIndex = 210;
            this.buttonPrintPreview.Text = "打印预览&W";
            this.buttonPrintPreview.MouseLeave += new System.EventHandler(this.buttonPrintPreview_MouseLeave);
            this.buttonPrintPreview.Click += new System.EventHandler(this.buttonPrintPreview_Click);
            this.buttonPrintPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrintPreview_MouseMove);
            this.buttonPrintPreview.MouseHover += new System.EventHandler(this.buttonPrintPreview_MouseHover);
            // 
            // checkBoxKeepInfo
            // 
            this.checkBoxKeepInfo.Location = new System.Drawing.Point(11, 377);
            this.checkBoxKeepInfo.Name = "checkBoxKeepInfo";
            this.checkBoxKeepInfo.Size = new System.Drawing.Size(377, 20);
            this.checkBoxKeepInfo.TabIndex = 190;
            this.checkBoxKeepInfo.Text = "新增借出单时保留当前基本信息，以方便新增类似借出单&K";
            this.checkBoxKeepInfo.MouseLeave += new System.EventHandler(this.checkBoxKeepInfo_MouseLeave);
            this.checkBoxKeepInfo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.checkBoxKeepInfo_MouseMove);
            this.checkBoxKeepInfo.MouseHover += new System.EventHandler(this.checkBoxKeepInfo_MouseHover);
            // 
            // buttonManagementVendor
            // 
            this.buttonManagementVendor.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementVendor.Location = new System.Drawing.Point(276, 50);
            this.buttonManagementVendor.Name = "buttonManagementVendor";
            this.buttonManagementVendor.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementVendor.TabIndex = 80;
            this.buttonManagementVendor.Text = "...";
            this.buttonManagementVendor.Click += new System.EventHandler(this.buttonManagementVendor_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(481, 54);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 3;
            this.label4.Text = "总金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new System.Drawing.Point(11, 400);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(119, 23);
            this.buttonPrint.TabIndex = 200;
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // comboBoxVendor
            // 
            this.comboBoxVendor.FormattingEnabled = true;
            this.comboBoxVendor.Location = new System.Drawing.Point(88, 50);
            this.comboBoxVendor.Name = "comboBoxVendor";
            this.comboBoxVendor.Size = new System.Drawing.Size(182, 20);
            this.comboBoxVendor.TabIndex = 70;
            this.comboBoxVendor.Leave += new System.EventHandler(this.comboBoxVendor_Leave);
            this.comboBoxVendor.Enter += new System.EventHandler(this.comboBoxVendor_Enter);
            this.comboBoxVendor.SelectedIndexChanged += new System.EventHandler(this.comboBoxVendor_SelectedIndexChanged);
            this.comboBoxVendor.TextChanged += new System.EventHandler(this.comboBoxVendor_TextChanged);
            // 
            // labelLoanID
            // 
            this.labelLoanID.Location = new System.Drawing.Point(11, 21);
            this.labelLoanID.Name = "labelLoanID";
            this.labelLoanID.Size = new System.Drawing.Size(70, 23);
            this.labelLoanID.TabIndex = 0;
            this.labelLoanID.Text = "借出单编号";
            this.labelLoanID.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBoxBaseInfo
            // 
            this.groupBoxBaseInfo.Controls.Add(this.buttonCalc);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementStaff);
            this.groupBoxBaseInfo.Controls.Add(this.buttonManagementVendor);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxMoney);
            this.groupBoxBaseInfo.Controls.Add(this.buttonCheckLoanIDDup);
            this.groupBoxBaseInfo.Controls.Add(this.label4);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxVendor);
            this.groupBoxBaseInfo.Controls.Add(this.dateTimePickerLoanDate);
            this.groupBoxBaseInfo.Controls.Add(this.labelLoanID);
            this.groupBoxBaseInfo.Controls.Add(this.labelLoanDate);
            this.groupBoxBaseInfo.Controls.Add(this.label6);
            this.groupBoxBaseInfo.Controls.Add(this.comboBoxStaff);
            this.groupBoxBaseInfo.Controls.Add(this.label3);
            this.groupBoxBaseInfo.Controls.Add(this.textBoxLoanID);
            this.groupBoxBaseInfo.Controls.Add(this.buttonNewLoanID);
            this.groupBoxBaseInfo.Location = new System.Drawing.Point(10, 24);
            this.groupBoxBaseInfo.Name = "groupBoxBaseInfo";
            this.groupBoxBaseInfo.Size = new System.Drawing.Size(663, 82);
            this.groupBoxBaseInfo.TabIndex = 10;
            this.groupBoxBaseInfo.TabStop = false;
            this.groupBoxBaseInfo.Text = "借出单基本信息";
            // 
            // buttonCheckLoanIDDup
            // 
            this.buttonCheckLoanIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckLoanIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckLoanIDDup.Location = new System.Drawing.Point(204, 21);
            this.buttonCheckLoanIDDup.Name = "buttonCheckLoanIDDup";
            this.buttonCheckLoanIDDup.Size = new System.Drawing.Size(131, 23);
            this.buttonCheckLoanIDDup.TabIndex = 30;
            this.buttonCheckLoanIDDup.Text = "检查是否重复&V";
            this.buttonCheckLoanIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckLoanIDDup.MouseLeave += new System.EventHandler(this.buttonCheckLoanIDDup_MouseLeave);
            this.buttonCheckLoanIDDup.Click += new System.EventHandler(this.buttonCheckLoanIDDup_Click);
            this.buttonCheckLoanIDDup.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCheckLoanIDDup_MouseMove);
            this.buttonCheckLoanIDDup.MouseHover += new System.EventHandler(this.buttonCheckLoanIDDup_MouseHover);
            // 
            // labelLoanDate
            // 
            this.labelLoanDate.AutoSize = true;
            this.labelLoanDate.Location = new System.Drawing.Point(303, 54);
            this.labelLoanDate.Name = "labelLoanDate";
            this.labelLoanDate.Size = new System.Drawing.Size(53, 12);
            this.labelLoanDate.TabIndex = 1;
            this.labelLoanDate.Text = "借出日期";
            this.labelLoanDate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(481, 26);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(41, 12);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.FormattingEnabled = true;
            this.comboBoxStaff.Location = new System.Drawing.Point(524, 22);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(103, 20);
            this.comboBoxStaff.TabIndex = 50;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.Enter += new System.EventHandler(this.comboBoxStaff_Enter);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(11, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(70, 23);
            this.label3.TabIndex = 2;
            this.label3.Text = "借入单位";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLoanID
            // 
            this.textBoxLoanID.Location = new System.Drawing.Point(88, 22);
            this.textBoxLoanID.Name = "textBoxLoanID";
            this.textBoxLoanID.Size = new System.Drawing.Size(110, 21);
            this.textBoxLoanID.TabIndex = 20;
            this.textBoxLoanID.TextChanged += new System.EventHandler(this.textBoxLoanID_TextChanged);
            // 
            // buttonNewLoanID
            // 
            this.buttonNewLoanID.Location = new System.Drawing.Point(341, 21);
            this.buttonNewLoanID.Name = "buttonNewLoanID";
            this.buttonNewLoanID.Size = new System.Drawing.Size(131, 23);
            this.buttonNewLoanID.TabIndex = 40;
            this.buttonNewLoanID.Text = "自动生成借出单编号&A";
            this.buttonNewLoanID.MouseLeave += new System.EventHandler(this.buttonNewLoanID_MouseLeave);
            this.buttonNewLoanID.Click += new System.EventHandler(this.buttonNewLoanID_Click);
            this.buttonNewLoanID.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewLoanID_MouseMove);
            this.buttonNewLoanID.MouseHover += new System.EventHandler(this.buttonNewLoanID_MouseHover);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(555, 400);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(119, 23);
            this.buttonCancel.TabIndex = 240;
            this.buttonCancel.Text = "取消&C";
            this.buttonCancel.MouseLeave += new System.EventHandler(this.buttonCancel_MouseLeave);
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            this.buttonCancel.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancel_MouseMove);
            this.buttonCancel.MouseHover += new System.EventHandler(this.buttonCancel_MouseHover);
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(276, 1);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(131, 23);
            this.labelTitle.TabIndex = 520;
            this.labelTitle.Text = "借出单";
            this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dataGridView
            // 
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
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.单内序号,
            this.商品名称,
            this.计量单位,
            this.借出单价,
            this.借出数量,
            this.金额,
            this.仓库,
            this.已还数量,
            this.归还状态});
            this.dataGridView.ContextMenuStrip = this.contextMenuStrip;
            this.dataGridView.Location = new System.Drawing.Point(9, 18);
            this.dataGridView.MultiSelect = false;
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.RowTemplate.Height = 23;
            this.dataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.Size = new System.Drawing.Size(645, 182);
            this.dataGridView.TabIndex = 130;
            this.dataGridView.Text = "dataGridView1";
            this.dataGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView_MouseDown);
            this.dataGridView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView_KeyDown);
            this.dataGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.dataGridView.Sorted += new System.EventHandler(this.dataGridView_Sorted);
            this.dataGridView.ColumnWidthChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.dataGridView_ColumnWidthChanged);
            // 
            // 单内序号
            // 
            this.单内序号.DataPropertyName = "单内序号";
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.单内序号.DefaultCellStyle = dataGridViewCellStyle2;
            this.单内序号.HeaderText = "序号";
            this.单内序号.Name = "单内序号";
            this.单内序号.ReadOnly = true;
            this.单内序号.Width = 45;
            // 
            // 商品名称
            // 
            this.商品名称.DataPropertyName = "商品名称";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.商品名称.DefaultCellStyle = dataGridViewCellStyle3;
            this.商品名称.HeaderText = "商品";
            this.商品名称.Name = "商品名称";
            this.商品名称.ReadOnly = true;
            this.商品名称.Width = 120;
            // 
            // 计量单位
            // 
            this.计量单位.DataPropertyName = "计量单位";
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.计量单位.DefaultCellStyle = dataGridViewCellStyle4;
            this.计量单位.HeaderText = "单位";
            this.计量单位.Name = "计量单位";
            this.计量单位.ReadOnly = true;
            this.计量单位.Width = 60;
            // 
            // 借出单价
            // 
            this.借出单价.DataPropertyName = "借出单价";
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle5.Format = "#,##0.00####";
            dataGridViewCellStyle5.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle5.NullValue = null;
            this.借出单价.DefaultCellStyle = dataGridViewCellStyle5;
            this.借出单价.HeaderText = "借出单价";
            this.借出单价.Name = "借出单价";
            this.借出单价.ReadOnly = true;
            // 
            // 借出数量
            // 
            this.借出数量.DataPropertyName = "借出数量";
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle6.Format = "#,##0.######";
            dataGridViewCellStyle6.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle6.NullValue = null;
            this.借出数量.DefaultCellStyle = dataGridViewCellStyle6;
            this.借出数量.HeaderText = "借出数量";
            this.借出数量.Name = "借出数量";
            this.借出数量.ReadOnly = true;
            // 
            // 金额
            // 
            this.金额.DataPropertyName = "金额";
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle7.Format = "#,##0.00####";
            dataGridViewCellStyle7.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            dataGridViewCellStyle7.NullValue = null;
            this.金额.DefaultCellStyle = dataGridViewCellStyle7;
            this.金额.HeaderText = "金额";
            this.金额.Name = "金额";
            this.金额.ReadOnly = true;
            // 
            // 仓库
            // 
            this.仓库.DataPropertyName = "仓库";
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle8.FormatProvider = new System.Globalization.CultureInfo("zh-CN");
            this.仓库.DefaultCellStyle = dataGridViewCellStyle8;
            this.仓库.HeaderText = "店铺/仓库";
            this.仓库.Name = "仓库";
            this.仓库.ReadOnly = true;
            this.仓库.Width = 120;
            // 
            // 已还数量
            // 
            this.已还数量.DataPropertyName = "已还数量";
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle9.Format = "#,##0.######";
            this.已还数量.DefaultCellStyle = dataGridViewCellStyle9;
            this.已还数量.HeaderText = "已还数量";
            this.已还数量.Name = "已还数量";
            this.已还数量.ReadOnly = true;
            // 
            // 归还状态
            // 
            this.归还状态.DataPropertyName = "归还状态";
            this.归还状态.HeaderText = "归还状态";
            this.归还状态.Name = "归还状态";
            this.归还状态.ReadOnly = true;
            // 
            // buttonDeleteDetail
            // 
            this.buttonDeleteDetail.Location = new System.Drawing.Point(407, 225);
            this.buttonDeleteDetail.Name = "buttonDeleteDetail";
            this.buttonDeleteDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonDeleteDetail.TabIndex = 170;
            this.buttonDeleteDetail.Text = "删除借出商品&D";
            this.buttonDeleteDetail.MouseLeave += new System.EventHandler(this.buttonDeleteDetail_MouseLeave);
            this.buttonDeleteDetail.Click += new System.EventHandler(this.buttonDeleteDetail_Click);
            this.buttonDeleteDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonDeleteDetail_MouseMove);
            this.buttonDeleteDetail.MouseHover += new System.EventHandler(this.buttonDeleteDetail_MouseHover);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(419, 400);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveClose.TabIndex = 230;
            this.buttonSaveClose.Text = "保存并退出&Q";
            this.buttonSaveClose.MouseLeave += new System.EventHandler(this.buttonSaveClose_MouseLeave);
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            this.buttonSaveClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveClose_MouseMove);
            this.buttonSaveClose.MouseHover += new System.EventHandler(this.buttonSaveClose_MouseHover);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(283, 400);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(119, 23);
            this.buttonSaveNew.TabIndex = 220;
            this.buttonSaveNew.Text = "保存并新增借出单&S";
            this.buttonSaveNew.MouseLeave += new System.EventHandler(this.buttonSaveNew_MouseLeave);
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            this.buttonSaveNew.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveNew_MouseMove);
            this.buttonSaveNew.MouseHover += new System.EventHandler(this.buttonSaveNew_MouseHover);
            // 
            // groupBoxDetailInfo
            // 
            this.groupBoxDetailInfo.Controls.Add(this.BtReturn);
            this.groupBoxDetailInfo.Controls.Add(this.dataGridView);
            this.groupBoxDetailInfo.Controls.Add(this.textBoxMemo);
            this.groupBoxDetailInfo.Controls.Add(this.label1);
            this.groupBoxDetailInfo.Controls.Add(this.buttonDeleteDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonModifyDetail);
            this.groupBoxDetailInfo.Controls.Add(this.buttonNewDetail);
            this.groupBoxDetailInfo.Location = new System.Drawing.Point(9, 112);
            this.groupBoxDetailInfo.Name = "groupBoxDetailInfo";
            this.groupBoxDetailInfo.Size = new System.Drawing.Size(663, 259);
            this.groupBoxDetailInfo.TabIndex = 120;
            this.groupBoxDetailInfo.TabStop = false;
            this.groupBoxDetailInfo.Text = "借出单详细信息";
            // 
            // BtReturn
            // 
            this.BtReturn.Location = new System.Drawing.Point(541, 225);
            this.BtReturn.Name = "BtReturn";
            this.BtReturn.Size = new System.Drawing.Size(113, 23);
            this.BtReturn.TabIndex = 180;
            this.BtReturn.Text = "还入借出商品&R";
            this.BtReturn.Visible = false;
            this.BtReturn.MouseLeave += new System.EventHandler(this.BtReturn_MouseLeave);
            this.BtReturn.Click += new System.EventHandler(this.BtReturn_Click);
            this.BtReturn.MouseMove += new System.Windows.Forms.MouseEventHandler(this.BtReturn_MouseMove);
            this.BtReturn.MouseHover += new System.EventHandler(this.BtReturn_MouseHover);
            // 
            // buttonNewDetail
            // 
            this.buttonNewDetail.Location = new System.Drawing.Point(139, 225);
            this.buttonNewDetail.Name = "buttonNewDetail";
            this.buttonNewDetail.Size = new System.Drawing.Size(113, 23);
            this.buttonNewDetail.TabIndex = 150;
            this.buttonNewDetail.Text = "新增借出商品&N";
            this.buttonNewDetail.MouseLeave += new System.EventHandler(this.buttonNewDetail_MouseLeave);
            this.buttonNewDetail.Click += new System.EventHandler(this.buttonNewDetail_Click);
            this.buttonNewDetail.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonNewDetail_MouseMove);
            this.buttonNewDetail.MouseHover += new System.EventHandler(this.buttonNewDetail_MouseHover);
            // 
            // FormInputMerchandiseLoan
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(684, 428);
            this.ControlBox = false;
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrintPreview);
            this.Controls.Add(this.checkBoxKeepInfo);
            this.Controls.Add(this.groupBoxBaseInfo);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.groupBoxDetailInfo);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonSaveNew);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputMerchandiseLoan";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增借出单";
            this.Activated += new System.EventHandler(this.FormInputMerchandiseLoan_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputLoan_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputLoan_KeyDown);
            this.Load += new System.EventHandler(this.FormInputMerchandiseLoan_Load);
            this.contextMenuStrip.ResumeLayout(false);
            this.groupBoxBaseInfo.ResumeLayout(false);
            this.groupBoxBaseInfo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.groupBoxDetailInfo.ResumeLayout(false);
            this.groupBoxDetailInfo.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// Each column's Name equals its DataPropertyName, which lets the code index cells by
        /// strings such as 归还状态.
        /// </summary>
        private DataGridViewTextBoxColumn 单内序号;
        private DataGridViewTextBoxColumn 商品名称;
        private DataGridViewTextBoxColumn 计量单位;
        private DataGridViewTextBoxColumn 借出单价;
        private DataGridViewTextBoxColumn 借出数量;
        private DataGridViewTextBoxColumn 金额;
        private DataGridViewTextBoxColumn 仓库;
        private DataGridViewTextBoxColumn 已还数量;
        private DataGridViewTextBoxColumn 归还状态;
        /// <summary>
        /// Declared here but created in InitializeComponent. It is toggled by EnableButtons and by
        /// the edit and auto-save steps.
        /// </summary>
        private Button buttonCheckLoanIDDup;
	}
}
