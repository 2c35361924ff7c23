/*
 * Edits one borrowed-money voucher in a modal dialog, in add mode when the constructor's ID is
 * empty and in edit mode otherwise. The first Activated event applies the user's permission flags
 * from FormMain, fills the staff, counterparty and account combo boxes from FormMain's shared list
 * objects, and then either copies the edited row from FormMain.BorrowMoney.BorrowMoneyListDS or
 * sets defaults and fetches a new ID. The save buttons and the closing prompt all run CheckData,
 * then SaveBorrowMoneyBaseInfo. That method maintains the staff and counterparty lists, inserts or
 * updates through FormMain.BorrowMoney, and reflects the result in the parent FormBorrowMoney. A
 * DataModified flag, set by every change handler and cleared after loading or saving, decides
 * whether closing asks to save. Print and preview build report parameters from the fields as
 * currently typed, not from the stored record.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Data;
using ClassLibraryCommon;
using WindowsApplicationMain.BargainerInfo;
using WindowsApplicationMain.AccountInfo;
using WindowsApplicationMain.StaffInfo;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;

namespace WindowsApplicationMain.BorrowMoney
{
	/// <summary>
	/// The dialog reads shared lists, the current user and the permission flags through FormMain
	/// members, and it writes records through FormMain.BorrowMoney.
	/// </summary>
	public class FormInputBorrowMoney : System.Windows.Forms.Form 
	{
		System.ComponentModel.IContainer components;
		private System.Windows.Forms.TextBox textBoxBorrowMoneyID;
		private System.Windows.Forms.Button buttonCheckBorrowMoneyIDDup;
		private System.Windows.Forms.Button buttonNewBorrowMoneyID;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Public, unlike most controls here, so code outside the class can read or set the amount
		/// text.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label10;
		public System.Windows.Forms.TextBox textBoxAbstract;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxStaff;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.DateTimePicker dateTimePickerBorrowMoneyDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxAccount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxBargainer;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonManagementBargainer;
		private System.Windows.Forms.Button buttonCalc;
		private System.Windows.Forms.Button buttonManagmentAccount;
		private System.Windows.Forms.Button buttonManagementStaff;
        private Button btPrint;
        private Button btPrintPreview;

		/// <summary>
		/// Guards the one-time setup in the Activated handler, which would otherwise reload every
		/// list each time the dialog regains focus.
		/// </summary>
		bool FirstActive = true;

		/// <summary>
		/// Empty means add mode; any other value means edit mode for that voucher, which locks the
		/// ID controls and save-and-new.
		/// </summary>
		string OperatingBorrowMoneyID = "";
		/// <summary>
		/// Index into BorrowMoneyListDS.Tables[0].Rows. It is read only by ShowBorrowMoneyBaseInfo,
		/// which runs only in edit mode, so the default -1 is never used as an index.
		/// </summary>
		int OperatingBorrowMoneyRow = -1;
		/// <summary>
		/// Set by every change handler. Reset after the initial fill and after a successful save,
		/// because setting fields from code also fires those handlers.
		/// </summary>
		bool DataModified;
		/// <summary>
		/// Receives AddDS or UpdateDS and then SelectRow after each successful insert or update.
		/// </summary>
		FormBorrowMoney ParentWindow;

		/// <summary>
		/// No data is loaded here; loading waits for the first Activated event. In edit mode
		/// BorrowMoneyRow must point at the row whose ID is BorrowMoneyID.
		/// </summary>
		public FormInputBorrowMoney(FormBorrowMoney FOI, string BorrowMoneyID, int BorrowMoneyRow)
		{
			InitializeComponent();
			ParentWindow = FOI;
			OperatingBorrowMoneyID = BorrowMoneyID;
			OperatingBorrowMoneyRow = BorrowMoneyRow;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: a required-fields group, an optional-fields group and a row of action
		/// buttons, with each field's change event wired to a DataModified handler. buttonCancel is
		/// also the form's CancelButton, so Esc runs its Click handler. ControlBox is off, so the
		/// user closes the form only through its buttons or Esc.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputBorrowMoney));
			this.textBoxBorrowMoneyID = new System.Windows.Forms.TextBox();
			this.buttonCheckBorrowMoneyIDDup = new System.Windows.Forms.Button();
			this.buttonNewBorrowMoneyID = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxAbstract = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonManagmentAccount = new System.Windows.Forms.Button();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagementBargainer = new System.Windows.Forms.Button();
			this.dateTimePickerBorrowMoneyDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.btPrint = new System.Windows.Forms.Button();
			this.btPrintPreview = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxBorrowMoneyID
			// 
			this.textBoxBorrowMoneyID.Location = new System.Drawing.Point(112, 17);
			this.textBoxBorrowMoneyID.Name = "textBoxBorrowMoneyID";
			this.textBoxBorrowMoneyID.Size = new System.Drawing.Size(112, 21);
			this.textBoxBorrowMoneyID.TabIndex = 3;
			this.textBoxBorrowMoneyID.TextChanged += new System.EventHandler(this.textBoxBorrowMoneyID_TextChanged);
			// 
			// buttonCheckBorrowMoneyIDDup
			// 
			this.buttonCheckBorrowMoneyIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckBorrowMoneyIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckBorrowMoneyIDDup.Location = new System.Drawing.Point(232, 16);
			this.buttonCheckBorrowMoneyIDDup.Name = "buttonCheckBorrowMoneyIDDup";
			this.buttonCheckBorrowMoneyIDDup.Size = new System.Drawing.Size(96, 23);
			this.buttonCheckBorrowMoneyIDDup.TabIndex = 5;
			this.buttonCheckBorrowMoneyIDDup.Text = "检查是否重复";
			this.buttonCheckBorrowMoneyIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckBorrowMoneyIDDup.Click += new System.EventHandler(this.buttonCheckBorrowMoneyIDDup_Click);
			// 
			// buttonNewBorrowMoneyID
			// 
			this.buttonNewBorrowMoneyID.Location = new System.Drawing.Point(336, 16);
			this.buttonNewBorrowMoneyID.Name = "buttonNewBorrowMoneyID";
			this.buttonNewBorrowMoneyID.Size = new System.Drawing.Size(208, 23);
			this.buttonNewBorrowMoneyID.TabIndex = 7;
			this.buttonNewBorrowMoneyID.Text = "自动生成一个借入资金单编号";
			this.buttonNewBorrowMoneyID.Click += new System.EventHandler(this.buttonNewBorrowMoneyID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "借入资金日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(112, 80);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(85, 21);
			this.textBoxMoney.TabIndex = 15;
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "借入资金金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.textBoxAbstract);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.comboBoxStaff);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(8, 152);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(553, 168);
			this.groupBox2.TabIndex = 22;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(203, 57);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 27;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(88, 88);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(456, 64);
			this.richTextBoxMemo.TabIndex = 29;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(70, 23);
			this.label10.TabIndex = 43;
			this.label10.Text = "备注";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAbstract
			// 
			this.textBoxAbstract.Location = new System.Drawing.Point(88, 25);
			this.textBoxAbstract.Name = "textBoxAbstract";
			this.textBoxAbstract.Size = new System.Drawing.Size(456, 21);
			this.textBoxAbstract.TabIndex = 23;
			this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 23);
			this.label9.TabIndex = 41;
			this.label9.Text = "摘要";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(88, 57);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(110, 20);
			this.comboBoxStaff.TabIndex = 25;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.buttonManagementBargainer);
			this.groupBox1.Controls.Add(this.dateTimePickerBorrowMoneyDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxBorrowMoneyID);
			this.groupBox1.Controls.Add(this.buttonCheckBorrowMoneyIDDup);
			this.groupBox1.Controls.Add(this.buttonNewBorrowMoneyID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxMoney);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.comboBoxBargainer);
			this.groupBox1.Location = new System.Drawing.Point(8, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(553, 112);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// buttonManagmentAccount
			// 
			this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagmentAccount.Location = new System.Drawing.Point(523, 80);
			this.buttonManagmentAccount.Name = "buttonManagmentAccount";
			this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentAccount.TabIndex = 21;
			this.buttonManagmentAccount.Text = "...";
			this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
			// 
			// buttonCalc
			// 
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(203, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagementBargainer
			// 
			this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementBargainer.Location = new System.Drawing.Point(523, 49);
			this.buttonManagementBargainer.Name = "buttonManagementBargainer";
			this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementBargainer.TabIndex = 13;
			this.buttonManagementBargainer.Text = "...";
			this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
			// 
			// dateTimePickerBorrowMoneyDate
			// 
			this.dateTimePickerBorrowMoneyDate.Location = new System.Drawing.Point(112, 49);
			this.dateTimePickerBorrowMoneyDate.Name = "dateTimePickerBorrowMoneyDate";
			this.dateTimePickerBorrowMoneyDate.Size = new System.Drawing.Size(112, 21);
			this.dateTimePickerBorrowMoneyDate.TabIndex = 9;
			this.dateTimePickerBorrowMoneyDate.ValueChanged += new System.EventHandler(this.dateTimePickerBorrowMoneyDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "借入资金单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(232, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "资金收入账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.Location = new System.Drawing.Point(336, 80);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(181, 20);
			this.comboBoxAccount.TabIndex = 19;
			this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(232, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "资金往来单位";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBargainer
			// 
			this.comboBoxBargainer.Location = new System.Drawing.Point(336, 49);
			this.comboBoxBargainer.Name = "comboBoxBargainer";
			this.comboBoxBargainer.Size = new System.Drawing.Size(181, 20);
			this.comboBoxBargainer.TabIndex = 11;
			this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
			this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
			this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(356, 326);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveClose.TabIndex = 43;
			this.buttonSaveClose.Text = "保存并退出";
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(241, 326);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveNew.TabIndex = 41;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(471, 326);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 45;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(219, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 49;
			this.label5.Text = "借入资金单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(11, 326);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(90, 23);
			this.btPrint.TabIndex = 31;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// btPrintPreview
			// 
			this.btPrintPreview.Location = new System.Drawing.Point(126, 326);
			this.btPrintPreview.Name = "btPrintPreview";
			this.btPrintPreview.Size = new System.Drawing.Size(90, 23);
			this.btPrintPreview.TabIndex = 32;
			this.btPrintPreview.Text = "打印预览";
			this.btPrintPreview.UseVisualStyleBackColor = true;
			this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
			// 
			// FormInputBorrowMoney
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(568, 357);
			this.ControlBox = false;
			this.Controls.Add(this.btPrintPreview);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputBorrowMoney";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增借入资金单";
			this.Activated += new System.EventHandler(this.FormInputBorrowMoney_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputBorrowMoney_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputBorrowMoney_KeyDown);
			this.Load += new System.EventHandler(this.FormInputBorrowMoney_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// KeyPreview lets FormInputBorrowMoney_KeyDown see keys before the focused control does,
		/// which is what turns Enter into Tab form-wide.
		/// </summary>
		private void FormInputBorrowMoney_Load(object sender, System.EventArgs e)
		{
			ClassInterface.SetImeToHangul(this.Controls);
            this.KeyPreview = true;
		}

		/// <summary>
		/// Runs its body only on the first activation. It applies permissions, loads the three
		/// lists behind a wait message, and then branches on OperatingBorrowMoneyID into edit or
		/// add setup.
		/// </summary>
		private void FormInputBorrowMoney_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				// Cleared first, so a message box shown during loading that reactivates the form
				// does not start the setup again.
				FirstActive = false;
				if (!FormMain.currentSelectStaffPermission)
				{//如果没有经手人选择权限
					this.buttonManagementStaff.Enabled = false;
					this.comboBoxStaff.Enabled = false;
				}
				// Paints the dialog before the synchronous list loads below block the UI thread.
				this.Refresh();
				ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessageForm.Show();
				// Only the picker is locked here. SaveBorrowMoneyBaseInfo also overwrites the date
				// with server time for the same permission.
				if (!FormMain.currentStaffModifyDatePermission)//如果没有日期修改权限
				{
					this.dateTimePickerBorrowMoneyDate.Enabled = false;
				}
				// Keeps the action buttons disabled while lists load, including while a
				// load-failure message box is open.
				EnableButtons(false);
				LoadStaffList();
				LoadBargainerList();
				LoadAccountList();
				WaitMessageForm.Hide();
				EnableButtons(true);
				if (OperatingBorrowMoneyID != "")
				{//修改借入资金单状态
					this.Text = "修改借入资金单";
					ShowBorrowMoneyBaseInfo();
					// The ID is the record key in edit mode. UpdateBorrowMoneyBaseInfo relies on
					// it staying unchanged.
					this.textBoxBorrowMoneyID.Enabled = false;
					this.buttonCheckBorrowMoneyIDDup.Enabled = false;
					this.buttonNewBorrowMoneyID.Enabled = false;
					// Must come after EnableButtons(true) above, which would otherwise leave
					// save-and-new enabled in edit mode.
					this.buttonSaveNew.Enabled = false;
					// ShowBorrowMoneyBaseInfo set every field from code and tripped the change
					// handlers, so the flag is reset to reflect an untouched record.
					DataModified = false;
				}
				else
				{//新增借入资金单状态
					ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					this.comboBoxStaff.Text = UserInfo.StaffName;
					// The leading space is part of the default counterparty name. Insert, update
					// and the Leave handler substitute the same spaced text.
					this.comboBoxBargainer.Text = " 一般往来单位";
                    // Assumes LoadAccountList put at least one item in the list; index 0 on an
                    // empty list throws ArgumentOutOfRangeException.
                    this.comboBoxAccount.SelectedIndex = 0;
					// Reuses the button handler to fetch an ID. That handler focuses the amount
					// box, but the Focus call below then moves focus to the counterparty.
					buttonNewBorrowMoneyID_Click(sender, e);
					DataModified = false;
				}
				this.comboBoxBargainer.Focus();
			}
		}

		/// <summary>
		/// The ID buttons are touched only in add mode, so edit mode keeps them disabled whatever
		/// State is passed.
		/// </summary>
		private void EnableButtons(bool State)
		{
			if (OperatingBorrowMoneyID == "")
			{
				this.buttonCheckBorrowMoneyIDDup.Enabled = State;
				this.buttonNewBorrowMoneyID.Enabled = State;
			}
			this.buttonSaveNew.Enabled = State;
			this.buttonSaveClose.Enabled = State;
			this.buttonCancel.Enabled = State;
            this.btPrint.Enabled = State;
            this.btPrintPreview.Enabled = State;
		}

		/// <summary>
		/// Fills the combo only after FormMain.Staff loads successfully. On failure it appends an
		/// error code to the loader's message and shows it, leaving the combo's previous items in
		/// place.
		/// </summary>
		private void LoadStaffList()
		{
			string MessageString = "";
			if (FormMain.Staff.Load(ref MessageString) == true)
			{
				FormMain.Staff.FillComboBox(ref this.comboBoxStaff, 1);	//装载员工信息表格
			}
			else
			{
				MessageString = MessageString + "错误代码：0507122030。"+"装载员工信息列表失败。\n";
				MessageBox.Show(this, MessageString, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Same load-then-fill pattern for counterparties. The filter arguments are passed to
		/// FormMain.Bargainer.Load as given.
		/// </summary>
		private void LoadBargainerList()
		{
			string MessageString = "";
			if (FormMain.Bargainer.Load("%", "%", "是", "%", ref MessageString) == true)
			{
				FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
			}
			else
			{
				MessageString = MessageString + "错误代码：0507122031。装载往来单位信息列表失败。\n";
				MessageBox.Show(this, MessageString, "装载往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Same pattern for fund accounts. The account combo is a DropDownList, so users can pick
		/// only from what this fills.
		/// </summary>
		private void LoadAccountList()
		{
			string MessageString = "";
			if (FormMain.Account.Load(ref MessageString) == true)
			{
				FormMain.Account.FillComboBox(ref this.comboBoxAccount);
			}
			else
			{
				MessageString = MessageString + "错误代码：0507122032。装载资金账户信息列表失败。\n";
				MessageBox.Show(this, MessageString, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Validates the typed ID in order: non-empty after Trim, then at most 20 characters, then
		/// a database existence lookup. Every failure selects the text and returns focus to the ID
		/// box.
		/// </summary>
		private void buttonCheckBorrowMoneyIDDup_Click(object sender, System.EventArgs e)
		{
			string MessageString = "";
			string BorrowMoneyID = this.textBoxBorrowMoneyID.Text.Trim();

			if (BorrowMoneyID != "")
			{
				if (ClassLibraryCommon.ClassData.CheckStringLength(BorrowMoneyID, 20, "借入资金单编号", ref MessageString) == true)
				{
					bool IDExist = FormMain.BorrowMoney.BorrowMoneyIDExist(BorrowMoneyID, ref MessageString);
					// The lookup reports failure through MessageString, so an empty message is
					// required before IDExist is trusted.
					if (MessageString == "")
					{
						if (IDExist)
						{
							MessageBox.Show(this, "借入资金单编号 “" + BorrowMoneyID + "” 已经存在，请重新输入一个借入资金单编号，或让系统自动生成一个借入资金单编号。", "借入资金单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							this.textBoxBorrowMoneyID.SelectAll();
							this.textBoxBorrowMoneyID.Focus();
						}
						else
						{
							MessageBox.Show(this, "借入资金单编号 “" + BorrowMoneyID + "” 有效，您可以输入借入资金单的其它信息了。", "借入资金单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						MessageBox.Show(this, MessageString, "检查借入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.textBoxBorrowMoneyID.SelectAll();
						this.textBoxBorrowMoneyID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, MessageString, "借入资金单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.textBoxBorrowMoneyID.SelectAll();
					this.textBoxBorrowMoneyID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "“借入资金单编号”不能为空，请输入借入资金单编号。", "检查借入资金单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxBorrowMoneyID.Focus();
			}
		}

		/// <summary>
		/// A wait message covers the server call. An empty result counts as failure and shows the
		/// generator's MessageString; success moves focus to the amount with its text selected.
		/// </summary>
		private void buttonNewBorrowMoneyID_Click(object sender, System.EventArgs e)
		{
			string MessageString = "";
			ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
			WaitMessageForm.Show();
			string NewBorrowMoneyID = FormMain.BorrowMoney.GetNewBorrowMoneyID(ref MessageString);
			WaitMessageForm.Hide();
			this.textBoxBorrowMoneyID.Text = NewBorrowMoneyID;
			if (this.textBoxBorrowMoneyID.Text == "")
			{
				MessageBox.Show(this, MessageString, "自动生成借入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxBorrowMoneyID.Focus();
			}
			else
			{
				this.textBoxMoney.Focus();
				this.textBoxMoney.SelectAll();
			}
		}

		/// <summary>
		/// Used only in add mode. After a valid save it clears the fields, fetches the next ID and
		/// keeps the dialog open for another entry.
		/// </summary>
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string MessageString = CheckData();
			if (MessageString == "")
			{
				ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
				if (SaveBorrowMoneyBaseInfo(ref MessageString))
				{
					WaitMessageForm.Hide();
					ClearInfo();
					buttonNewBorrowMoneyID_Click(sender, e);
					this.comboBoxBargainer.Focus();
					// ClearInfo and the new ID fired change handlers, so the flag is reset last to
					// leave the fresh form counted as unmodified.
					DataModified = false;
				}
				else
				{
					WaitMessageForm.Hide();
					MessageString = MessageString + "错误代码：0507122033。保存借入资金单失败。\n";
					MessageBox.Show(this, MessageString, "保存借入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, MessageString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			string MessageString = CheckData();
			if (MessageString == "")
			{
				ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessageForm.Show();
				if (SaveBorrowMoneyBaseInfo(ref MessageString))
				{
					WaitMessageForm.Hide();
					// SaveBorrowMoneyBaseInfo already cleared DataModified, so FormClosing does
					// not prompt again.
					this.Close();
				}
				else
				{
					WaitMessageForm.Hide();
					MessageString = MessageString + "错误代码：0505311129。保存借入资金单失败。\n";
					MessageBox.Show(this, MessageString, "保存借入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, MessageString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Resets the fields for the next voucher. Both SelectedIndex = 0 calls need non-empty
		/// lists, and the staff goes back to the logged-in user's name.
		/// </summary>
		private void ClearInfo()
		{
			this.textBoxBorrowMoneyID.Text = "";
			this.comboBoxAccount.SelectedIndex = 0;
            this.comboBoxBargainer.SelectedIndex = 0;
			ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			this.comboBoxStaff.Text = UserInfo.StaffName;
			this.textBoxMoney.Text = "";
			this.richTextBoxMemo.Text = "";
			this.textBoxAbstract.Text = "";
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormInputBorrowMoney_FormClosing, which asks to save when
			// DataModified is set.
			this.Close();
		}

		/// <summary>
		/// Appends one line per problem to a header string and returns "" when nothing was
		/// appended. For example, an empty counterparty and an amount of "abc" return the header
		/// plus two lines.
		/// </summary>
		private string CheckData()
		{//检查前台输入数据范围
			string MessageString = "请检查以下项目：\n";

			// The duplicate test runs only when the length check returns true, and only in add
			// mode; in edit mode the ID box is disabled.
			if (ClassData.CheckStringLength(this.textBoxBorrowMoneyID.Text, 20, "借入资金单编号", ref MessageString) )
			{
				if (OperatingBorrowMoneyID == "")
				{//检查借入借出资金单编号是否重复
					if (this.textBoxBorrowMoneyID.Text != "")
					{
						// BorrowMoneyIDDuplicate shows its own box and returns false when the
						// lookup fails, so a failed lookup adds no line here.
						bool IDDuplicate = BorrowMoneyIDDuplicate(this.textBoxBorrowMoneyID.Text);
						if (IDDuplicate == true)
						{//if1
							MessageString = MessageString + "借入资金单编号 “" + this.textBoxBorrowMoneyID.Text + "” 已经存在。\n";
						}//if1
					}
					else
					{
						MessageString += "“借入资金单编号”不能为空。\n";
					}
				}
			}
			
			string BargainerName = this.comboBoxBargainer.Text.Trim();
			// The combo's prompt text counts the same as an empty entry.
			if (BargainerName == "" || BargainerName == "- 请输入或选择 -")
			{
				MessageString += "“资金往来单位”不能为空。\n";
			}
			else
			{
				string ErrorString = "";
				// The name passes only when the returned state text contains 资金往来单位. Any other
				// state, including one for an unknown name, adds a "does not exist" line, and a
				// lookup error is appended instead.
				string BargainerNameState = FormMain.Bargainer.BargainerNameState(BargainerName, ref ErrorString);
				if (ErrorString == "")
				{
                    if (BargainerNameState.IndexOf("资金往来单位") < 0)
                    {
                        MessageString = MessageString + "资金往来单位“" + this.comboBoxBargainer.Text.Trim() + "”不存在。\n";
                    }
				}
				else
				{
					MessageString += ErrorString;
					ErrorString = "";
				}
			}

			if (this.textBoxMoney.Text.Trim() == "")
			{
				// An empty amount becomes "0.00", which then fails the greater-than-zero test.
				// Writing the box also fires textBoxMoney_TextChanged, which sets DataModified.
				this.textBoxMoney.Text = "0.00";
			}
			if (ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
			{//if
				// IsValidNumber runs first so that decimal.Parse is reached only with text it
				// accepted. For example, "0.00" parses to 0 and adds the must-be-positive line.
				decimal Money = decimal.Parse(this.textBoxMoney.Text.Trim());
				if (Money <= 0)
				{
					MessageString += "“借入资金金额”必须大于零。\n";
				}
			}//if
			else
			{
				MessageString += "“借入资金金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

            if (this.comboBoxAccount.Text.Trim() == "" || this.comboBoxAccount.Text == "- 请选择 -")
            {
                MessageString += "“资金收入账户”不能为空。\n";
            }

            // Length limits: counterparty 100, account 20, abstract 200, handler 20, memo 200.
            // Each failing check adds its own line through the ref argument.
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxBargainer.Text, 100, "资金往来单位", ref MessageString);
			ClassData.CheckStringLength(this.comboBoxAccount.Text, 20, "资金收入账户", ref MessageString);
			ClassData.CheckStringLength(this.textBoxAbstract.Text, 200, "摘要", ref MessageString);
			
			ClassData.CheckStringLength(this.comboBoxStaff.Text, 20, "经手人", ref MessageString);
			
			ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref MessageString);

			// Only the header left means every check passed.
			if (MessageString == "请检查以下项目：\n")
			{
				MessageString = "";
			}
			return MessageString;
		}

		/// <summary>
		/// Returns true only when the lookup succeeds and finds the ID. A lookup error shows a
		/// message with its error code and returns false.
		/// </summary>
		bool BorrowMoneyIDDuplicate(string BorrowMoneyID)
		{//检查借入借出资金单编号是否重复
			string MessageString = "";
			bool 重复 = FormMain.BorrowMoney.BorrowMoneyIDExist(BorrowMoneyID, ref MessageString);
			if (MessageString != "")
			{
				重复 = false;
				MessageString = MessageString + "错误代码：0507122034。"+"检查借入资金单编号失败。\n";
				MessageBox.Show(this, MessageString, "检查借入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			return 重复;
		}

		/// <summary>
		/// Steps in order: maintain the staff list from the combo text, update the counterparty
		/// list, force the date to server time without date permission, then insert or update by
		/// mode. A false return from Bargainer.UpdateList counts as failure only when it also set
		/// ErrorMessage.
		/// </summary>
		bool SaveBorrowMoneyBaseInfo(ref string ErrorMessage)
		{
			bool 成功 = false;

			bool StaffListMaintenanceSucceed = FormMain.Staff.CheckAndMaintenanceList(ref this.comboBoxStaff, ref ErrorMessage);
			if (StaffListMaintenanceSucceed)
			{
				if (FormMain.Bargainer.UpdateList(ref this.comboBoxBargainer, ref ErrorMessage) == false && ErrorMessage != "")
				{
					ErrorMessage = ErrorMessage + "错误代码：0606271200。自动维护资金往来单位列表失败。\n";
					StaffListMaintenanceSucceed = false;
				}
			}
			if (StaffListMaintenanceSucceed)
			{
				if (!FormMain.currentStaffModifyDatePermission)//如果没有日期修改权限
				{
					// Setting Value fires the ValueChanged handler. The flag this sets is cleared
					// below only if the save succeeds.
					this.dateTimePickerBorrowMoneyDate.Value = FormMain.GetServerDateTime();
				}
				if (OperatingBorrowMoneyID == "")
				{
					if (InsertBorrowMoneyBaseInfo(ref ErrorMessage))
					{
						成功 = true;
					}
				}
				else
				{
					if (UpdateBorrowMoneyBaseInfo(ref ErrorMessage))
					{
						成功 = true;
					}
				}
			}
			if (成功)
			{
				DataModified = false;
			}
			return 成功;
		}

		/// <summary>
		/// Reads the fields for a new record. The abstract and memo are passed untrimmed; other
		/// text is trimmed, and empty or prompt entries are replaced with the spaced default
		/// counterparty and handler names. After Add succeeds the parent gets the ID and selects
		/// its row.
		/// </summary>
		bool InsertBorrowMoneyBaseInfo(ref string ErrorMessage)
		{
			bool 成功 = false;

			string BorrowMoneyID = this.textBoxBorrowMoneyID.Text.Trim();
			DateTime BorrowMoneyDate = this.dateTimePickerBorrowMoneyDate.Value;
			string BargainerName = this.comboBoxBargainer.Text.Trim();
			if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
			{
				BargainerName = " 一般往来单位";
			}
			string StaffName = this.comboBoxStaff.Text.Trim();
			if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
			{
				StaffName = " 未知经手人";
			}

			// CheckData has already rejected empty or non-positive amounts, so Parse normally
			// receives validated text.
			decimal BorrowMoney = 0M;
			if (this.textBoxMoney.Text.Trim() != "")
			{
				BorrowMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
			}

			string Abstract = this.textBoxAbstract.Text;
			string AccountName = this.comboBoxAccount.Text.Trim();
			string Memo = this.richTextBoxMemo.Text;

			if (FormMain.BorrowMoney.Add(BorrowMoneyID, BorrowMoneyDate, BargainerName, BorrowMoney, Abstract, AccountName, StaffName, Memo, ref ErrorMessage))
			{
				// The parent gets only the ID here, whereas UpdateDS receives each displayed
				// value.
				ParentWindow.AddDS(BorrowMoneyID);

				ParentWindow.SelectRow(BorrowMoneyID);

				成功 = true;
			}

			return 成功;
		}

		/// <summary>
		/// Same field mapping as the insert path, but calls Update. The ID fills both of UpdateDS's
		/// first two slots because the disabled ID box cannot change it. The memo is saved but not
		/// passed to the parent.
		/// </summary>
		bool UpdateBorrowMoneyBaseInfo(ref string ErrorMessage)
		{
			bool 成功 = false;
			string BorrowMoneyID = this.textBoxBorrowMoneyID.Text.Trim();
			DateTime BorrowMoneyDate = this.dateTimePickerBorrowMoneyDate.Value;
			string BargainerName = this.comboBoxBargainer.Text.Trim();
			if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
			{
				BargainerName = " 一般往来单位";
			}
			string StaffName = this.comboBoxStaff.Text.Trim();
			if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
			{
				StaffName = " 未知经手人";
			}

			decimal BorrowMoney = 0M;
			if (this.textBoxMoney.Text.Trim() != "")
			{
				BorrowMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
			}

			string Abstract = this.textBoxAbstract.Text;
			string AccountName = this.comboBoxAccount.Text.Trim();
			string Memo = this.richTextBoxMemo.Text;

			if (FormMain.BorrowMoney.Update(BorrowMoneyID, BorrowMoneyDate, BargainerName, BorrowMoney, Abstract, AccountName, StaffName, Memo, ref ErrorMessage))
			{
				ParentWindow.UpdateDS(BorrowMoneyID, BorrowMoneyID, BorrowMoneyDate, BargainerName, BorrowMoney, Abstract, AccountName, StaffName);

				ParentWindow.SelectRow(BorrowMoneyID);

				成功 = true;
			}
			return 成功;
		}

		/// <summary>
		/// Copies one row of BorrowMoneyListDS.Tables[0], picked by OperatingBorrowMoneyRow, into
		/// the fields. The date goes through DateTime.Parse of the column text, and the amount is
		/// re-rendered with MoneyFormat. Combo values go through ClassData.SetText.
		/// </summary>
		void ShowBorrowMoneyBaseInfo()
		{//显示借入资金单基本信息
			int SelectedRowIndex = OperatingBorrowMoneyRow;
			this.textBoxBorrowMoneyID.Text = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["借入资金单编号"].ToString();
			this.dateTimePickerBorrowMoneyDate.Value = DateTime.Parse(FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["借款日期"].ToString());
			ClassData.SetText(ref this.comboBoxBargainer, FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["债权人"].ToString());
			this.textBoxMoney.Text = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["借款金额"].ToString();
			this.textBoxMoney.Text = ClassLibraryCommon.ClassData.MoneyFormat(this.textBoxMoney.Text);
			this.textBoxAbstract.Text = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["摘要"].ToString();
			ClassData.SetText(ref this.comboBoxAccount, FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["收款账户"].ToString());
			ClassData.SetText(ref this.comboBoxStaff, FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["经手人"].ToString());
			this.richTextBoxMemo.Text = FormMain.BorrowMoney.BorrowMoneyListDS.Tables[0].Rows[
				SelectedRowIndex]["备注"].ToString();
		}

		/// <summary>
		/// Queues a Tab for Enter. e.Handled is not set, so the focused control still receives the
		/// Enter key itself.
		/// </summary>
		private void FormInputBorrowMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// Each change handler only sets DataModified. Changes made from code fire them too, which
		/// is why the load and save paths reset the flag afterwards.
		/// </summary>
		private void textBoxBorrowMoneyID_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void dateTimePickerBorrowMoneyDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxBorrowMoneyCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void textBoxAbstract_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		/// <summary>
		/// Prompts only when DataModified is set. Yes validates and saves, and keeps the form open
		/// on any failure; No closes without saving; Cancel keeps the form open.
		/// </summary>
		private void FormInputBorrowMoney_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DataModified == true)
			{
				DialogResult dr = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认",
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (dr)
				{
					case DialogResult.Yes:
						string MessageString = CheckData();
						if (MessageString == "")
						{
							ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
							if (!SaveBorrowMoneyBaseInfo(ref MessageString))
							{
								MessageString = MessageString + "错误代码：0507122037。保存借入资金单失败。\n";
								MessageBox.Show(this, MessageString, "保存借入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								// Keeps the form open so the user can correct the data that failed
								// to save.
								e.Cancel = true;
							}
							WaitMessageForm.Hide();
						}
						else
						{
							MessageBox.Show(this, MessageString, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		/// <summary>
		/// Permission follows whether the main counterparty menu item is enabled. After the modal
		/// picker closes, the list is reloaded to include any additions, and the name the picker
		/// stored in FormMain.ChoosedBargainerName is selected.
		/// </summary>
		private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuBargainer.Enabled)
			{
				FormBargainer FBargainer = new FormBargainer("往来单位模式", "选择", "资金往来单位");
				FBargainer.MinimizeBox = false;
				FBargainer.WindowState = FormWindowState.Normal;
				FBargainer.StartPosition = FormStartPosition.CenterScreen;
				FBargainer.ShowDialog(this);
				LoadBargainerList();
				ShowBargainerInList(FormMain.ChoosedBargainerName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Compares trimmed, upper-cased text and selects the first match. For example, " 一般往来单位"
		/// matches an item "一般往来单位". With no match the current selection is left as it is.
		/// </summary>
		void ShowBargainerInList(string BargainerName)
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
		/// A failure to start the calculator is caught and reported; nothing is copied back into
		/// the amount.
		/// </summary>
		private void buttonCalc_Click(object sender, System.EventArgs e)
		{
			try
			{
                System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Same permission, picker, reload and reselect sequence for fund accounts, using
		/// FormMain.ChoosedAccountName.
		/// </summary>
		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuAccountInfo.Enabled)
			{
				AccountInfo.FormAccountInfo FAccountInfo = new AccountInfo.FormAccountInfo("选择");
				FAccountInfo.MinimizeBox = false;
				FAccountInfo.WindowState = FormWindowState.Normal;
				FAccountInfo.StartPosition = FormStartPosition.CenterScreen;
				FAccountInfo.ShowDialog(this);
				LoadAccountList();
				ShowAccountInList(FormMain.ChoosedAccountName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		void ShowAccountInList(string AccountName)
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
		/// Same sequence for staff, using FormMain.ChoosedStaffName after the list is reloaded.
		/// </summary>
		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuStaffInfo.Enabled)
			{
				FormStaffInfo StaffInfoForm = new FormStaffInfo("选择");
				StaffInfoForm.MinimizeBox = false;
				StaffInfoForm.WindowState = FormWindowState.Normal;
				StaffInfoForm.StartPosition = FormStartPosition.CenterScreen;
				StaffInfoForm.ShowDialog(this);
				LoadStaffList();
				ShowStaffInList(FormMain.ChoosedStaffName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		void ShowStaffInList(string StaffName)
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
		/// Empty or prompt text first selects index 1. Typed text that matches no item
		/// (SelectedIndex &lt; 0) is resolved through FormMain.Bargainer.Decode as a name or code
		/// and replaced with the row's stored name. An unresolved entry is either reverted quietly
		/// or reported with focus returned.
		/// </summary>
		private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
		{
            string BargainerName = this.comboBoxBargainer.Text.Trim();
            if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
            {
                BargainerName = " 一般往来单位";
                this.comboBoxBargainer.SelectedIndex = 1;
            }

			if (this.comboBoxBargainer.SelectedIndex < 0)
			{
				string InputBargainerNameOrCode = this.comboBoxBargainer.Text.Trim();
				DataRow BargainerRow = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
				BargainerRow = FormMain.Bargainer.Decode(InputBargainerNameOrCode);
				if (BargainerRow != null)
				{
					string 资金往来单位名 = BargainerRow["往来单位名称"].ToString();
					this.comboBoxBargainer.Text = 资金往来单位名;
				}
				else
				{
					// ActiveControl shows where focus is heading. Leaving for Cancel or the
					// management button reverts silently instead of trapping focus behind a
					// message.
					if (this.ActiveControl == this.buttonCancel
						|| this.ActiveControl == this.buttonManagementBargainer)
					{
						this.comboBoxBargainer.SelectedIndex = 1;
					}
					else
					{
						MessageBox.Show(this, "您输入的资金往来单位名称或编码无效，请您重新选择或输入。\n\n" +
							"您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n" +
							"如果您现在想要新增一个资金往来单位，您可以点击资金往来单位下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。",
							"资金往来单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.comboBoxBargainer.SelectAll();
						this.comboBoxBargainer.Focus();
					}
				}
			}
		}	

		/// <summary>
		/// Empty or prompt text becomes the spaced unknown-handler name before CheckStaff runs. The
		/// check is skipped when focus is moving to Cancel.
		/// </summary>
		private void comboBoxStaff_Leave(object sender, System.EventArgs e)
		{
			string StaffName = this.comboBoxStaff.Text.Trim();
			if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
			{
				this.comboBoxStaff.Text = " 未知经手人";
			}

			if (this.ActiveControl != this.buttonCancel)
			{
				CheckStaff();
			}
		}

		/// <summary>
		/// Checks the handler name's length (at most 20), then lets FormMain.Staff.UpdateList
		/// maintain the list. A failure message containing 用户取消恢复操作 gets a rename hint instead of
		/// the raw error, and either way focus returns to the combo.
		/// </summary>
		void CheckStaff()
		{
			string MessageString = "";
			string 经手人 = this.comboBoxStaff.Text.Trim();
			if (ClassData.CheckStringLength(经手人, 20, "经手人", ref MessageString) == true)
			{
				if (FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref MessageString) == false)
				{
					if (MessageString.IndexOf("用户取消恢复操作") > -1)
					{
						MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(MessageString, "自动维护经手人列表失败", MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					}
					this.comboBoxStaff.SelectAll();
					this.comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, MessageString, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.comboBoxStaff.SelectAll();
				this.comboBoxStaff.Focus();
			}
		}

        /// <summary>
        /// Rebuilt by generateFrmMoneyJRD before every print or preview, so it always reflects the
        /// fields at click time.
        /// </summary>
        private FrmMoneyJRHCJCHRDPrint frmMoneyJRD;
        private void btPrint_Click(object sender, EventArgs e)
        {
            generateFrmMoneyJRD();
            ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
            // Prints the report held by the preview form without showing that form, using the
            // configured bill mode.
            pr.printReport(frmMoneyJRD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmMoneyJRD();
            frmMoneyJRD.ShowDialog();
        }

        /// <summary>
        /// Fills all 19 report parameters, 0 to 18, on every branch from the current unsaved field
        /// values, with prompt texts swapped for printable defaults. The counterparty's phone and
        /// address come from BargainerListDS by exact name.
        /// </summary>
        private void generateFrmMoneyJRD()
        {
            Microsoft.Reporting.WinForms.ReportParameter[] paramList = new Microsoft.Reporting.WinForms.ReportParameter[19];
            paramList[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            paramList[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "借入");
            paramList[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxBorrowMoneyID.Text.Trim());
            paramList[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerBorrowMoneyDate.Value.ToShortDateString());
            paramList[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收入");
            if (this.comboBoxAccount.Text.Trim() == "- 请选择 -")
            {
                paramList[5] = new Microsoft.Reporting.WinForms.ReportParameter("账户名称", "尚未指定");
            }
            else
            {
                paramList[5] = new Microsoft.Reporting.WinForms.ReportParameter("账户名称", this.comboBoxAccount.Text.Trim());
            }
            paramList[6] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
            paramList[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "借出");
            if (this.comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
            {
                paramList[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "一般往来单位");
                paramList[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paramList[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }
            else if (this.comboBoxBargainer.Text.Trim() != "")
            {
                paramList[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", this.comboBoxBargainer.Text.Trim());
                // Doubling single quotes escapes the name for the DataTable.Select filter, so a
                // name A'B becomes 'A''B' instead of breaking the expression.
                DataRow[] pur = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                if (pur.Length > 0)
                {
                    // Missing phone or address values print as empty strings.
                    if (pur[0]["联系电话"] == DBNull.Value)
                    {
                        paramList[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    }
                    else
                    {
                        paramList[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", (string)pur[0]["联系电话"]);
                    }
                    if (pur[0]["邮政地址"] == DBNull.Value)
                    {
                        paramList[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    else
                    {
                        paramList[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", (string)pur[0]["邮政地址"]);
                    }
                }
                else
                {
                    paramList[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    paramList[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                }
            }
            else
            {
                paramList[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "");
                paramList[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paramList[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }
            // An invalid amount prints an empty text-form amount and "0" rather than calling the
            // converter.
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
            {
                paramList[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                paramList[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", this.textBoxMoney.Text.Trim());
            }
            else
            {
                paramList[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                paramList[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
            }
            paramList[13] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());
            paramList[14] = new Microsoft.Reporting.WinForms.ReportParameter("备注", this.richTextBoxMemo.Text);
            paramList[15] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            paramList[16] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            // The bill's maker is the logged-in user, which can differ from the handler chosen in
            // comboBoxStaff.
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paramList[17] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
            if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                paramList[18] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                paramList[18] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());
            }
            // Each call replaces the previous report form instance with a new one.
            frmMoneyJRD = new FrmMoneyJRHCJCHRDPrint(paramList);
        }
	}
}
