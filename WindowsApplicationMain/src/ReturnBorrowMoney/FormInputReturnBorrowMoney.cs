/*
 * Runs a modal dialog that either enters a new record of money paid back or edits an existing one
 * chosen by row in the parent list. It saves through FormMain.ReturnBorrowMoney and then mirrors
 * the change into the parent FormReturnBorrowMoney with AddDS or UpdateDS followed by SelectRow.
 * On first activation it loads the staff, bargainer and account lists into the combo boxes. It
 * then either copies the cached list row into the fields (edit) or seeds default values and
 * fetches a new ID (new). Each of the three save paths calls CheckData first and then
 * SaveReturnBorrowMoneyBaseInfo, which maintains the staff and bargainer lists before choosing
 * Insert or Update. The edit handlers set DataModified, which FormClosing reads to offer a save,
 * and the print buttons build a report form from the current field values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.ReturnBorrowMoney
{
	/// <summary>
	/// FormInputReturnBorrowMoney 的摘要说明。
	/// </summary>
	public class FormInputReturnBorrowMoney : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker dateTimePickerReturnBorrowMoneyDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxReturnBorrowMoneyID;
		private System.Windows.Forms.Button buttonCheckReturnBorrowMoneyIDDup;
		private System.Windows.Forms.Button buttonNewReturnBorrowMoneyID;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxAccount;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxBargainer;
		public System.Windows.Forms.TextBox textBoxAbstract;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxStaff;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonManagementStaff;
		private System.Windows.Forms.Button buttonCalc;
		private System.Windows.Forms.Button buttonManagmentAccount;
		private System.Windows.Forms.Button buttonManagementBargainer;
		private System.Windows.Forms.Button btPrintPreview;
		private System.Windows.Forms.Button btPrint;
		/// <summary> 
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// FOI receives AddDS, UpdateDS and SelectRow after each successful save. An empty
		/// ReturnBorrowMoneyID selects new-record mode; any other value selects edit mode, in which
		/// ReturnBorrowMoneyRow must index the row of
		/// FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0] that
		/// ShowReturnBorrowMoneyBaseInfo reads.
		/// </summary>
		public FormInputReturnBorrowMoney( FormReturnBorrowMoney FOI, string ReturnBorrowMoneyID, int ReturnBorrowMoneyRow )
		{
			// The controls must exist before anything else touches them; the three stored values
			// are only read later, in the Activated handler and the save paths.
			InitializeComponent();

			ParentWindow = FOI;
			OperatingReturnBorrowMoneyID = ReturnBorrowMoneyID;
			OperatingReturnBorrowMoneyRow = ReturnBorrowMoneyRow;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose releases the designer components; the finalizer path leaves
			// managed objects alone.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputReturnBorrowMoney));
			this.dateTimePickerReturnBorrowMoneyDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxReturnBorrowMoneyID = new System.Windows.Forms.TextBox();
			this.buttonCheckReturnBorrowMoneyIDDup = new System.Windows.Forms.Button();
			this.buttonNewReturnBorrowMoneyID = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
			this.textBoxAbstract = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.label6 = new System.Windows.Forms.Label();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagmentAccount = new System.Windows.Forms.Button();
			this.buttonManagementBargainer = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.btPrintPreview = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dateTimePickerReturnBorrowMoneyDate
			// 
			this.dateTimePickerReturnBorrowMoneyDate.Location = new System.Drawing.Point(128, 49);
			this.dateTimePickerReturnBorrowMoneyDate.Name = "dateTimePickerReturnBorrowMoneyDate";
			this.dateTimePickerReturnBorrowMoneyDate.Size = new System.Drawing.Size(112, 21);
			this.dateTimePickerReturnBorrowMoneyDate.TabIndex = 9;
			this.dateTimePickerReturnBorrowMoneyDate.ValueChanged += new System.EventHandler(this.dateTimePickerReturnBorrowMoneyDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "还出资金单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxReturnBorrowMoneyID
			// 
			this.textBoxReturnBorrowMoneyID.Location = new System.Drawing.Point(128, 17);
			this.textBoxReturnBorrowMoneyID.Name = "textBoxReturnBorrowMoneyID";
			this.textBoxReturnBorrowMoneyID.Size = new System.Drawing.Size(112, 21);
			this.textBoxReturnBorrowMoneyID.TabIndex = 3;
			this.textBoxReturnBorrowMoneyID.TextChanged += new System.EventHandler(this.textBoxReturnBorrowMoneyID_TextChanged);
			// 
			// buttonCheckReturnBorrowMoneyIDDup
			// 
			this.buttonCheckReturnBorrowMoneyIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckReturnBorrowMoneyIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckReturnBorrowMoneyIDDup.Location = new System.Drawing.Point(248, 16);
			this.buttonCheckReturnBorrowMoneyIDDup.Name = "buttonCheckReturnBorrowMoneyIDDup";
			this.buttonCheckReturnBorrowMoneyIDDup.Size = new System.Drawing.Size(96, 23);
			this.buttonCheckReturnBorrowMoneyIDDup.TabIndex = 5;
			this.buttonCheckReturnBorrowMoneyIDDup.Text = "检查是否重复";
			this.buttonCheckReturnBorrowMoneyIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckReturnBorrowMoneyIDDup.Click += new System.EventHandler(this.buttonCheckReturnBorrowMoneyIDDup_Click);
			// 
			// buttonNewReturnBorrowMoneyID
			// 
			this.buttonNewReturnBorrowMoneyID.Location = new System.Drawing.Point(352, 16);
			this.buttonNewReturnBorrowMoneyID.Name = "buttonNewReturnBorrowMoneyID";
			this.buttonNewReturnBorrowMoneyID.Size = new System.Drawing.Size(192, 23);
			this.buttonNewReturnBorrowMoneyID.TabIndex = 7;
			this.buttonNewReturnBorrowMoneyID.Text = "自动生成一个还出资金单编号";
			this.buttonNewReturnBorrowMoneyID.Click += new System.EventHandler(this.buttonNewReturnBorrowMoneyID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "还出资金日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(128, 80);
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
			this.label4.Size = new System.Drawing.Size(120, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "还出资金金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(248, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "资金支出账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.Location = new System.Drawing.Point(352, 80);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(165, 20);
			this.comboBoxAccount.TabIndex = 19;
			this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(248, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "资金往来单位";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBargainer
			// 
			this.comboBoxBargainer.Location = new System.Drawing.Point(352, 49);
			this.comboBoxBargainer.Name = "comboBoxBargainer";
			this.comboBoxBargainer.Size = new System.Drawing.Size(165, 20);
			this.comboBoxBargainer.TabIndex = 11;
			this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
			this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
			this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
			// 
			// textBoxAbstract
			// 
			this.textBoxAbstract.Location = new System.Drawing.Point(56, 25);
			this.textBoxAbstract.Name = "textBoxAbstract";
			this.textBoxAbstract.Size = new System.Drawing.Size(488, 21);
			this.textBoxAbstract.TabIndex = 25;
			this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(48, 23);
			this.label9.TabIndex = 41;
			this.label9.Text = "摘要";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(56, 57);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(136, 20);
			this.comboBoxStaff.TabIndex = 27;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(56, 88);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(488, 64);
			this.richTextBoxMemo.TabIndex = 31;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.textBoxAbstract);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.comboBoxStaff);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(7, 151);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(553, 168);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 88);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(48, 23);
			this.label10.TabIndex = 43;
			this.label10.Text = "备注";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(198, 57);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 29;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(470, 325);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 47;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(218, 7);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 55;
			this.label5.Text = "还出资金单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.buttonManagementBargainer);
			this.groupBox1.Controls.Add(this.dateTimePickerReturnBorrowMoneyDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxReturnBorrowMoneyID);
			this.groupBox1.Controls.Add(this.buttonCheckReturnBorrowMoneyIDDup);
			this.groupBox1.Controls.Add(this.buttonNewReturnBorrowMoneyID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxMoney);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.comboBoxBargainer);
			this.groupBox1.Location = new System.Drawing.Point(7, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(553, 112);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// buttonCalc
			// 
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(219, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagmentAccount
			// 
			this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonManagmentAccount.Location = new System.Drawing.Point(523, 80);
			this.buttonManagmentAccount.Name = "buttonManagmentAccount";
			this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentAccount.TabIndex = 21;
			this.buttonManagmentAccount.Text = "...";
			this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
			// 
			// buttonManagementBargainer
			// 
			this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(134)));
			this.buttonManagementBargainer.Location = new System.Drawing.Point(523, 49);
			this.buttonManagementBargainer.Name = "buttonManagementBargainer";
			this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementBargainer.TabIndex = 13;
			this.buttonManagementBargainer.Text = "...";
			this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(238, 325);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveNew.TabIndex = 43;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(354, 325);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveClose.TabIndex = 45;
			this.buttonSaveClose.Text = "保存并退出";
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			// 
			// btPrintPreview
			// 
			this.btPrintPreview.Location = new System.Drawing.Point(122, 325);
			this.btPrintPreview.Name = "btPrintPreview";
			this.btPrintPreview.Size = new System.Drawing.Size(90, 23);
			this.btPrintPreview.TabIndex = 35;
			this.btPrintPreview.Text = "打印预览";
			this.btPrintPreview.UseVisualStyleBackColor = true;
			this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(6, 325);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(90, 23);
			this.btPrint.TabIndex = 33;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// FormInputReturnBorrowMoney
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(566, 355);
			this.ControlBox = false;
			this.Controls.Add(this.btPrintPreview);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonSaveClose);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputReturnBorrowMoney";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增还出资金单";
			this.Activated += new System.EventHandler(this.FormInputReturnBorrowMoney_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputReturnBorrowMoney_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputReturnBorrowMoney_KeyDown);
			this.Load += new System.EventHandler(this.FormInputReturnBorrowMoney_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Activated fires every time the dialog regains focus, for example after a selection
		/// window opened from here closes, so this flag limits the loading and seeding to the first
		/// activation.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Empty means new-record mode. Any other value means edit mode, which disables the ID box,
		/// both ID buttons and save-and-new, and skips the duplicate check in CheckData.
		/// </summary>
		private string OperatingReturnBorrowMoneyID = "";
		/// <summary>
		/// Row index into the cached list DataSet, read only in edit mode; -1 is the default when
		/// none is given.
		/// </summary>
		private int OperatingReturnBorrowMoneyRow = -1;
		private FormReturnBorrowMoney ParentWindow;

		private void FormInputReturnBorrowMoney_Load(object sender, System.EventArgs e)
		{
			ClassInterface.SetImeToHangul( this.Controls );
			// With KeyPreview on, the form's KeyDown handler sees Enter before the focused control
			// does, which is what lets Enter act as Tab.
			this.KeyPreview = true;

			this.Refresh();
		}

		private void FormInputReturnBorrowMoney_Activated(object sender, System.EventArgs e)
		{
			// The flag is cleared first, so a reactivation while this block is still running does
			// not start a second load.
			if( FirstActive )
			{
				FirstActive = false;

				// Without the staff-selection permission, both the staff combo and its manage
				// button are disabled for the life of the dialog.
				if( FormMain.currentSelectStaffPermission == false )
				{
					buttonManagementStaff.Enabled = false;
					comboBoxStaff.Enabled = false;
				}

				this.Refresh();

				ClassWaitMessage WaitMessage = new ClassWaitMessage( "正在装载数据，请稍候......" );
				WaitMessage.Show();

				// Without the date permission the picker stays disabled, and
				// SaveReturnBorrowMoneyBaseInfo later overwrites its value with the server time.
				if( FormMain.currentStaffModifyDatePermission == false )
				{
					dateTimePickerReturnBorrowMoneyDate.Enabled = false;
				}

				// The ID, save, cancel and print buttons stay disabled while the three lists load,
				// so nothing can run against half-filled combo boxes.
				EnableButtons( false );
				LoadStaffList();
				LoadBargainerList();
				LoadAccountList();
				WaitMessage.Hide();

				EnableButtons( true );

				if( OperatingReturnBorrowMoneyID != "" )
				{
					this.Text = "修改还出资金单";

					// The fields must be filled after the lists load so that SetText can find the
					// stored names among the combo items.
					ShowReturnBorrowMoneyBaseInfo();

					// In edit mode the ID is the key given to Update, so the ID box and both ID
					// buttons are locked; save-and-new is disabled because it clears the form for
					// a new record.
					textBoxReturnBorrowMoneyID.Enabled 	  = false;
					buttonCheckReturnBorrowMoneyIDDup.Enabled = false;
					buttonNewReturnBorrowMoneyID.Enabled  = false;
					buttonSaveNew.Enabled  = false;

                    // Filling the fields raised the change handlers, which set DataModified.
                    // Clearing it here keeps an untouched dialog from asking to save when it
                    // closes.
                    DataModified = false;
				}
				else
				{
					ClassUserInfo ui = new ClassUserInfo( FormMain.SystemParameter.UserInfoString );
					comboBoxStaff.Text    = ui.StaffName;
					comboBoxBargainer.Text = " 一般往来单位";
					// Setting SelectedIndex to 0 throws ArgumentOutOfRangeException if the account
					// list loaded no items.
					comboBoxAccount.SelectedIndex = 0;

					// Reuses the button handler to fetch and show a new ID. That handler moves
					// focus to the amount box, and the Focus call below then moves it to the
					// bargainer combo.
					buttonNewReturnBorrowMoneyID_Click( sender, e );

                    DataModified = false;
				}

				comboBoxBargainer.Focus();
			}
		}

		/// <summary>
		/// Switches the ID, save, cancel and print buttons together; the three manage buttons and
		/// the calculator button are not touched.
		/// </summary>
		private void EnableButtons( bool State )
		{
			buttonCheckReturnBorrowMoneyIDDup.Enabled = State;
			buttonNewReturnBorrowMoneyID.Enabled 	  = State;

			buttonSaveNew.Enabled   = State;
			buttonSaveClose.Enabled = State;
			buttonCancel.Enabled    = State;
			btPrint.Enabled         = State;
			btPrintPreview.Enabled  = State;
		}

		private void LoadStaffList()
		{
			string ErrorString = "";
			// On failure FillComboBox is not called, so the combo keeps whatever items it had, and
			// the loader's error text is shown with a fixed error code appended.
			if( FormMain.Staff.Load( ref ErrorString ) )
				FormMain.Staff.FillComboBox( ref comboBoxStaff, 1 );
			else
			{
				ErrorString = ErrorString + "错误代码：0507131300。" + "装载员工信息列表失败。" + "\n";

				MessageBox.Show( this,
					ErrorString,
					"装载员工信息列表失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		private void LoadBargainerList()
		{
			string ErrorString = "";
			string XingHao = "%";
			string GuiGe   = "%";
			// Passes "%" for three of the four filter arguments and a fixed value for the third;
			// the list is filled from item index 1 the same way as the staff list.
			if( FormMain.Bargainer.Load( XingHao, GuiGe, "是", "%", ref ErrorString ) )
				FormMain.Bargainer.FillComboBox( ref comboBoxBargainer, 1 );
			else
			{
				ErrorString = ErrorString + "错误代码：0507131301。" +  "装载往来单位信息列表失败。" + "\n";

				MessageBox.Show( this,
					ErrorString,
					"装载往来单位信息列表失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		private void LoadAccountList()
		{
			string ErrorString = "";
			// The account combo is a DropDownList, so after this fill the user can only pick from
			// the loaded items.
			if( FormMain.Account.Load( ref ErrorString ) )
				FormMain.Account.FillComboBox( ref comboBoxAccount );
			else
			{
				ErrorString = ErrorString + "错误代码：0507131302。" +  "装载资金账户信息列表失败。" + "\n";

				MessageBox.Show( this,
					ErrorString,
					"装载资金账户信息列表失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		/// <summary>
		/// Checks the trimmed ID in order: not empty, at most 20 characters through
		/// ClassData.CheckStringLength, then not already stored. Each failure shows its own message
		/// and returns focus to the ID box.
		/// </summary>
		private void buttonCheckReturnBorrowMoneyIDDup_Click(object sender, System.EventArgs e)
		{
			string ErrorString = "";
			string ReturnBorrowMoneyID = textBoxReturnBorrowMoneyID.Text.Trim();

			if( ReturnBorrowMoneyID != "" )
			{
				if( ClassData.CheckStringLength( ReturnBorrowMoneyID, 20, "还出资金单编号", ref ErrorString ) )
				{
					bool WetherExist =  FormMain.ReturnBorrowMoney.ReturnBorrowMoneyIDExist( ReturnBorrowMoneyID, ref ErrorString );
					// ReturnBorrowMoneyIDExist reports a failed lookup through ErrorString, so a
					// non-empty ErrorString overrides the boolean and is shown instead of a
					// verdict.
					if( ErrorString == "" )
					{
						if( WetherExist )
						{
							MessageBox.Show( this,
								"还出资金单编号 “" + ReturnBorrowMoneyID + "” 已经存在，请重新输入一个还出资金单编号，或让系统自动生成一个还出资金单编号。",
								"还出资金单编号重复",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information );

							// Selecting the whole text lets the user type over the duplicate ID
							// directly.
							textBoxReturnBorrowMoneyID.SelectAll();
							textBoxReturnBorrowMoneyID.Focus();
						}
						else
						{
							MessageBox.Show( this,
								"还出资金单编号 “" + ReturnBorrowMoneyID + "” 有效，您可以输入还出资金单的其它信息了。",
								"还出资金单编号有效",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information );
						}
					}
					else
					{
						MessageBox.Show( this,
							ErrorString,
							"检查还出资金单编号失败",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information );

						textBoxReturnBorrowMoneyID.SelectAll();
						textBoxReturnBorrowMoneyID.Focus();
					}
				}
				else
				{
					MessageBox.Show( this,
						ErrorString,
						"还出资金单编号无效",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information );

					textBoxReturnBorrowMoneyID.SelectAll();
					textBoxReturnBorrowMoneyID.Focus();
				}
			}
			else
			{
				MessageBox.Show( this,
					"“还出资金单编号”不能为空，请输入还出资金单编号。",
					"检查还出资金单编号是否重复失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );

				textBoxReturnBorrowMoneyID.Focus();
			}
		}

		/// <summary>
		/// An empty returned ID is treated as failure, and ErrorString from
		/// GetNewReturnBorrowMoneyID is shown. On success, focus moves to the amount box with its
		/// text selected.
		/// </summary>
		private void buttonNewReturnBorrowMoneyID_Click(object sender, System.EventArgs e)
		{
			string ErrorString = "";

			ClassWaitMessage WaitMessage = new ClassWaitMessage( "正在生成数据，请稍候......" );
			WaitMessage.Show();

			string NewID = FormMain.ReturnBorrowMoney.GetNewReturnBorrowMoneyID( ref ErrorString );

			WaitMessage.Hide();

			// Setting Text fires TextChanged and so sets DataModified; the callers that seed a
			// fresh form clear the flag again afterwards.
			textBoxReturnBorrowMoneyID.Text = NewID;

			if( textBoxReturnBorrowMoneyID.Text == "" )
			{
				MessageBox.Show( this,
					ErrorString,
					"自动生成还出资金单编号失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );

				textBoxReturnBorrowMoneyID.Focus();
			}
			else
			{
				textBoxMoney.Focus();
				textBoxMoney.SelectAll();
			}
		}

		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// CheckData returns "" when every check passes; any other value is the full message
			// listing every problem found.
			string CheckResult = CheckData();
			if( CheckResult == "" )
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage( "正在保存数据，请稍候......" );

				if( SaveReturnBorrowMoneyBaseInfo( ref CheckResult ) )
				{
					WaitMessage.Hide();
					// The order matters: ClearInfo empties the ID box and the handler call then
					// fills it with a fresh ID for the next entry.
					ClearInfo();
					buttonNewReturnBorrowMoneyID_Click( sender, e );

					comboBoxBargainer.Focus();

					// ClearInfo and the new-ID call both raised change handlers, so the flag is
					// cleared last to treat the reset form as unmodified.
					DataModified = false;
				}
				else
				{
					WaitMessage.Hide();

					// The save error text is shown with a fixed error code appended; the form
					// keeps its values so the user can retry.
					CheckResult = CheckResult + "错误代码：0507131303。" + "保存归还借入资金单失败。" + "\n";

					MessageBox.Show( this,
						CheckResult,
						"保存归还借入资金单失败",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information );
				}
			}
			else
			{
				MessageBox.Show( this,
					CheckResult,
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			string CheckResult = CheckData();
			if( CheckResult == "" )
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage( "正在保存数据，请稍候......" );
				WaitMessage.Show();

				if( SaveReturnBorrowMoneyBaseInfo( ref CheckResult ) )
				{
					WaitMessage.Hide();
					// A successful save has already cleared DataModified, so the FormClosing
					// handler raised by Close closes the dialog without asking.
					Close();
				}
				else
				{
					WaitMessage.Hide();

					MessageBox.Show( this,
						CheckResult + "错误代码：0507131304。" + "保存归还借入资金单失败。" + "\n",
						"保存归还借入资金单失败",
						MessageBoxButtons.OK,
						MessageBoxIcon.Information );
				}
			}
			else
			{
				MessageBox.Show( this,
					CheckResult,
					"提示",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		/// <summary>
		/// Resets the form for another entry. Setting SelectedIndex to 0 on both lists requires
		/// each to hold at least one item, and the staff box falls back to the logged-in user's
		/// name, as in new-record setup.
		/// </summary>
		private void ClearInfo()
		{
			textBoxReturnBorrowMoneyID.Text = "";
			comboBoxAccount.SelectedIndex  = 0;

			comboBoxBargainer.SelectedIndex = 0;

			ClassUserInfo ui = new ClassUserInfo( FormMain.SystemParameter.UserInfoString );
			comboBoxStaff.Text = ui.StaffName;

			textBoxMoney.Text = "";

			richTextBoxMemo.Text = "";
			textBoxAbstract.Text = "";
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Close still raises FormClosing, which can keep the dialog open when there are
			// unsaved changes.
			this.Close();
		}

		private string CheckData()
		{
			// Messages are appended under this header line. If nothing was added, the header is
			// replaced with "" at the end, so callers only need to test for an empty string.
			string ErrorString = "请检查以下项目：\n";

			if( ClassData.CheckStringLength( textBoxReturnBorrowMoneyID.Text, 20, "还出资金单编号", ref ErrorString ) )
			{
				// The duplicate lookup runs only in new-record mode, because an edited record's ID
				// already exists and cannot change.
				if( OperatingReturnBorrowMoneyID == "" )
				{
					if( textBoxReturnBorrowMoneyID.Text != "" )
					{
                        // ReturnBorrowMoneyIDDuplicate returns false after showing its own message
                        // when the lookup fails, so a failed lookup adds nothing to this list.
                        if( ReturnBorrowMoneyIDDuplicate( textBoxReturnBorrowMoneyID.Text ) == true )
						{
							ErrorString = ErrorString + "还出资金单编号 “" + textBoxReturnBorrowMoneyID.Text + "” 已经存在。" + "\n";
						}
					}
					else
					{
						ErrorString = ErrorString + "“还出资金单编号”不能为空。" + "\n";
					}
				}
			}

			string BargainerName, OldBargainerName;
			BargainerName = comboBoxBargainer.Text.Trim();
			if( BargainerName == "" || BargainerName == "- 请输入或选择 -" )
			{
				ErrorString = ErrorString + "“资金往来单位”不能为空。" + "\n";
			}
			else
			{
				string ErrorMessage = "";
				// BargainerNameState describes the name's status as text. A result that does not
				// contain the marker phrase tested below is reported as an unknown bargainer, and
				// a lookup error is appended instead.
				OldBargainerName = FormMain.Bargainer.BargainerNameState( BargainerName, ref ErrorMessage );
				if( ErrorMessage == "" )
				{
					if( OldBargainerName.IndexOf( "资金往来单位" ) < 0 )
					{
						ErrorString = ErrorString + "资金往来单位“" + BargainerName + "”不存在。" + "\n";
					}
				}
				else
				{
					ErrorString = ErrorString + ErrorMessage;
					ErrorMessage = "";
				}
			}

			if( textBoxMoney.Text.Trim() == "" )
			{
				// Empty text becomes "0.00", which then fails either the number check or the
				// greater-than-zero check, so an empty amount is always reported rather than saved
				// as zero.
				textBoxMoney.Text = "0.00";
			}

			if( ClassData.IsValidNumber( textBoxMoney.Text.Trim() ) == false )
			{
				ErrorString = ErrorString + "“还出资金金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}
			else
			{
				// This branch is reached only when IsValidNumber accepted the trimmed text.
				// decimal.Parse tolerates surrounding whitespace by default, so the untrimmed text
				// gives the same value; for example, " 12.50 " parses to 12.50.
				if( decimal.Parse( textBoxMoney.Text ) <= 0 )
				{
					ErrorString = ErrorString + "“还出资金金额”必须大于零。" + "\n";
				}
			}

			// The placeholder item counts as empty, just like blank text.
			if( comboBoxAccount.Text.Trim() == ""
				||
				comboBoxAccount.Text == "- 请选择 -" )
			{
				ErrorString = ErrorString + "“资金支出账户”不能为空。" + "\n";
			}

			// These length checks only append messages and their return values are ignored. For
			// example, a 201-character memo adds one line and makes the result non-empty.
			ClassData.CheckStringLength( comboBoxBargainer.Text,     100, "资金往来单位", ref ErrorString );
			ClassData.CheckStringLength( comboBoxAccount.Text,       20,  "资金支出账户", ref ErrorString );
			ClassData.CheckStringLength( textBoxAbstract.Text,       200, "摘要",     	  ref ErrorString );
			ClassData.CheckStringLength( comboBoxStaff.Text,     	 20,  "经手人",   	  ref ErrorString );
			ClassData.CheckStringLength( richTextBoxMemo.Text,   	 200, "备注",     	  ref ErrorString );

			if( ErrorString == "请检查以下项目：\n" )
			{
				ErrorString = "";
			}

			return ErrorString;
		}

		// 检查归还借入资金单编号是否已经存在
		// "True"：Data中存在指定的归还借入资金单
		// "False"：Data中不存在指定的归还借入资金单
		private bool ReturnBorrowMoneyIDDuplicate( string ReturnBorrowMoneyID )
		{
			// 返回值：
			bool bResult;

			// 出错信息
			string ErrorString = "";

			// A lookup error is reported here and the method returns false, so callers cannot tell
			// a failed lookup from a free ID.
			bResult = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyIDExist( ReturnBorrowMoneyID, ref ErrorString );
			if( ErrorString != "" )
			{
				bResult =  false;

				ErrorString = ErrorString + "错误代码：0507131305。" + "检查还出资金单编号失败。" + "\n";

				MessageBox.Show( this,
					ErrorString,
					"检查还出资金单编号失败",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}

			return bResult;
		}

		/// <summary>
		/// Runs three stages in order: staff list maintenance, bargainer list maintenance, then
		/// Insert or Update. A failure in an earlier stage skips the later ones and leaves its text
		/// in ErrorMessage, and only full success clears DataModified.
		/// </summary>
		private bool SaveReturnBorrowMoneyBaseInfo( ref string ErrorMessage )
		{
			bool bResult = false;

			bool bOK = FormMain.Staff.CheckAndMaintenanceList( ref comboBoxStaff, ref ErrorMessage );
			if( bOK == true )
			{
				// UpdateList returning false with an empty ErrorMessage is not treated as a
				// failure here; only false together with a message stops the save.
				if( FormMain.Bargainer.UpdateList( ref comboBoxBargainer, ref ErrorMessage ) == false
					 && ErrorMessage != "" )
				{
					ErrorMessage = ErrorMessage + "错误代码：0606271200。" + "自动维护资金往来单位列表失败。" + "\n";

					bOK = false;
				}
			}

			if( bOK == true )
			{
				if( FormMain.currentStaffModifyDatePermission == false )
				{
					// Without the date permission, the stored date comes from the server clock
					// instead of the picker's initial value.
					dateTimePickerReturnBorrowMoneyDate.Value = FormMain.GetServerDateTime();
				}

				if( OperatingReturnBorrowMoneyID == "" )
				{
					if( InsertReturnBorrowMoneyBaseInfo( ref ErrorMessage ) )
						bResult = true;
				}
				else
				{
					if( UpdateReturnBorrowMoneyBaseInfo( ref ErrorMessage ) )
						bResult = true;
				}
			}

			if( bResult == true )
			{
				DataModified = false;
			}

			return bResult;
		}

		/// <summary>
		/// Reads the controls, replaces blank or placeholder bargainer and staff names with default
		/// names, and calls Add. On success the parent list gains the new row and selects it; on
		/// failure ErrorMessage carries the reason.
		/// </summary>
		private bool InsertReturnBorrowMoneyBaseInfo( ref string ErrorMessage )
		{
			bool bResult = false;

			string NewReturnBorrowMoneyID 		= textBoxReturnBorrowMoneyID.Text.Trim();
			DateTime NewReturnBorrowMoneyDate 	= dateTimePickerReturnBorrowMoneyDate.Value;

            string NewBargainerName = comboBoxBargainer.Text.Trim();
			// The defaults carry a leading space, matching the text set in Activated and
			// comboBoxStaff_Leave; they are assigned after Trim, so the space is kept.
			if( NewBargainerName == ""
				||
				NewBargainerName == "- 请选择 -"
				||
				NewBargainerName == "- 请输入或选择 -" )
				NewBargainerName = " 一般往来单位";

            string NewStaffName = comboBoxStaff.Text.Trim();
			if( NewStaffName == ""
				||
				NewStaffName == "- 请选择 -"
				||
				NewStaffName == "- 请输入或选择 -" )
				NewStaffName = " 未知经手人";

			decimal Money = 0;
			// CheckData has already replaced an empty amount and rejected non-positive values, so
			// the parse here sees a validated number; the 0 default covers empty text only.
			if( textBoxMoney.Text.Trim() != "" )
                Money = decimal.Parse( textBoxMoney.Text.Trim() );

			string Abstract 	= textBoxAbstract.Text;
			string AccountName 	= comboBoxAccount.Text.Trim();
			string Memo     	= richTextBoxMemo.Text;

			if( FormMain.ReturnBorrowMoney.Add( NewReturnBorrowMoneyID,
													    NewReturnBorrowMoneyDate,
													    NewBargainerName,
													    Money,
													    Abstract,
													    AccountName,
													    NewStaffName,
													    Memo,
													    ref ErrorMessage ) )
			{
				// The parent receives only the ID here, whereas UpdateDS below receives the field
				// values.
				ParentWindow.AddDS( NewReturnBorrowMoneyID );
				ParentWindow.SelectRow( NewReturnBorrowMoneyID );

				bResult = true;
			}

			return bResult;
		}

		/// <summary>
		/// Mirrors the insert path but calls Update. The ID comes from the ID box, which is
		/// disabled in edit mode, so it equals the record's original ID.
		/// </summary>
		private bool UpdateReturnBorrowMoneyBaseInfo( ref string ErrorMessage )
		{
			bool bResult = false;

			string NewReturnBorrowMoneyID 		= textBoxReturnBorrowMoneyID.Text.Trim();
			DateTime NewReturnBorrowMoneyDate 	= dateTimePickerReturnBorrowMoneyDate.Value;

			string NewBargainerName = comboBoxBargainer.Text.Trim();
			if( NewBargainerName == ""
				||
				NewBargainerName == "- 请选择 -"
				||
				NewBargainerName == "- 请输入或选择 -" )
				NewBargainerName = " 一般往来单位";

			string NewStaffName = comboBoxStaff.Text.Trim();
			if( NewStaffName == ""
				||
				NewStaffName == "- 请选择 -"
				||
				NewStaffName == "- 请输入或选择 -" )
				NewStaffName = " 未知经手人";

			decimal Money = 0;
			if( textBoxMoney.Text.Trim() != "" )
				Money = decimal.Parse( textBoxMoney.Text.Trim() );

			string Abstract 	= textBoxAbstract.Text;
			string AccountName 	= comboBoxAccount.Text.Trim();
			string Memo     	= richTextBoxMemo.Text;

			if( FormMain.ReturnBorrowMoney.Update( NewReturnBorrowMoneyID, NewReturnBorrowMoneyDate, NewBargainerName, Money, Abstract, AccountName, NewStaffName, Memo, ref ErrorMessage ) )
			{
				// The same ID fills the first two arguments. Memo is saved through Update but is
				// not passed to UpdateDS.
				ParentWindow.UpdateDS( NewReturnBorrowMoneyID,
										      NewReturnBorrowMoneyID,
										      NewReturnBorrowMoneyDate,
										      NewBargainerName,
										      Money,
										      Abstract,
										      AccountName,
										      NewStaffName );
				ParentWindow.SelectRow( NewReturnBorrowMoneyID );

				bResult = true;
			}

			return bResult;
		}

		/// <summary>
		/// Copies one row of the cached list DataSet into the controls by column name. Rows[i]
		/// throws if the stored row index is out of range, and the date goes through its string
		/// form before DateTime.Parse reads it back.
		/// </summary>
		private void ShowReturnBorrowMoneyBaseInfo()
		{
			int i = OperatingReturnBorrowMoneyRow;

			textBoxReturnBorrowMoneyID.Text = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["借入资金归还单编号"].ToString();

			dateTimePickerReturnBorrowMoneyDate.Value = DateTime.Parse( FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["归还日期"].ToString() );

			// The combo boxes are filled through ClassData.SetText and the text boxes by assigning
			// Text directly.
			ClassData.SetText( ref comboBoxBargainer, FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["债权人"].ToString() );

			textBoxMoney.Text = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["归还金额"].ToString();
			// The raw stored amount is read first and then replaced by its ClassData.MoneyFormat
			// form.
			textBoxMoney.Text = ClassData.MoneyFormat( textBoxMoney.Text );

			textBoxAbstract.Text = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["摘要"].ToString();

			ClassData.SetText( ref comboBoxAccount, FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["支出账户"].ToString() );

			ClassData.SetText( ref comboBoxStaff, FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["经手人"].ToString() );

			richTextBoxMemo.Text = FormMain.ReturnBorrowMoney.ReturnBorrowMoneyListDS.Tables[0].Rows[i]["备注"].ToString();
		}

		/// <summary>
		/// Enter moves focus as Tab does. e.Handled is not set, so the focused control still
		/// receives the Enter key as well.
		/// </summary>
		private void FormInputReturnBorrowMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if( e.KeyCode == Keys.Enter )
			{
				SendKeys.Send( "{TAB}" );
			}
		}

		/// <summary>
		/// Set by the change handlers of the input controls; comboBoxStaff sets it only on a
		/// selection change, not on typed text. It is cleared after loading, after a successful
		/// save, and after the reset for a new entry.
		/// </summary>
		private bool DataModified = false;

		private void textBoxReturnBorrowMoneyID_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;			
		}

		private void dateTimePickerReturnBorrowMoneyDate_ValueChanged(object sender, System.EventArgs e)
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

		private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;			
		}

		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;						
		}

		private void FormInputReturnBorrowMoney_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The flag is checked whether the close came from Cancel, save-and-close or the window
			// itself.
			if( DataModified )
			{
				switch( MessageBox.Show( this,
					"数据尚未保存，是否保存对数据的修改？",
					"确认",
					MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question ) )
				{
					// Yes validates and then saves. The close is cancelled if either step fails,
					// so the user can correct the data and try again.
					case DialogResult.Yes:
						string CheckResult = CheckData();
						if( CheckResult == "" )
						{
							ClassWaitMessage WaitMessage = new ClassWaitMessage( "正在保存数据，请稍候......" );

							if( SaveReturnBorrowMoneyBaseInfo( ref CheckResult ) == false )
							{
								CheckResult = CheckResult + "错误代码：0507131308。" + "保存归还借入资金单失败。" + "\n";

								MessageBox.Show( this,
									CheckResult,
									"保存归还借入资金单失败",
									MessageBoxButtons.OK,
									MessageBoxIcon.Information );

								e.Cancel = true;
							}

							WaitMessage.Hide();
						}
						else
						{
							MessageBox.Show( this,
								CheckResult,
								"提示",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information );

							e.Cancel = true;
						}
						break;
					// No closes the dialog and discards the edits.
					case DialogResult.No:
						break;
					// Cancel keeps the dialog open with its data intact.
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}			
		}

		/// <summary>
		/// Any exception from starting the calculator is caught and reported, so the dialog keeps
		/// running.
		/// </summary>
		private void buttonCalc_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start( "calc.exe" );
			}
			catch
			{
				MessageBox.Show( this,
								"当前环境不能启动计算器。",
								"启动计算器失败",
								MessageBoxButtons.OK,
								MessageBoxIcon.Information );
			}
		}

		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			// Access follows whether the main window's account menu item is enabled.
			if( FormMain.MenuAccountInfo.Enabled == true )
			{
				WindowsApplicationMain.AccountInfo.FormAccountInfo f
					= new WindowsApplicationMain.AccountInfo.FormAccountInfo( "选择" );
				f.MinimizeBox = false;
				f.WindowState = System.Windows.Forms.FormWindowState.Normal;
				f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				// The window opens in selection mode. After it closes, the list is reloaded first
				// so that an account added there can be matched, and then
				// FormMain.ChoosedAccountName is selected.
				f.ShowDialog( this );

				LoadAccountList();
				ShowAccountInList( FormMain.ChoosedAccountName );
			}
			else
			{
				MessageBox.Show( this,
					"您没有使用资金账户基本信息管理功能的权限。",
					"拒绝访问",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		/// <summary>
		/// Compares trimmed, upper-cased text and selects the first match; a name with no match
		/// leaves the selection unchanged. For example, " abc " matches the item "ABC".
		/// </summary>
		private void ShowAccountInList( string AccountName )
		{
			for( int i=0; i < comboBoxAccount.Items.Count; i++ )
			{
				if( comboBoxAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper() )
				{
					comboBoxAccount.SelectedIndex = i;
					break;
				}
			}
		}

		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			// Same flow as the account window: check the menu permission, open the window in
			// selection mode, reload the list, then select FormMain.ChoosedStaffName.
			if( FormMain.MenuStaffInfo.Enabled == true )
			{
				WindowsApplicationMain.StaffInfo.FormStaffInfo f
					= new WindowsApplicationMain.StaffInfo.FormStaffInfo( "选择" );
				f.MinimizeBox = false;
				f.WindowState = System.Windows.Forms.FormWindowState.Normal;
				f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				f.ShowDialog( this );

				LoadStaffList();
				ShowStaffInList( FormMain.ChoosedStaffName );
			}
			else
			{
				MessageBox.Show( this,
					"您没有使用员工基本信息管理功能的权限。",
					"权限不足",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		/// <summary>
		/// Uses the same trimmed, case-insensitive first-match rule as ShowAccountInList.
		/// </summary>
		private void ShowStaffInList( string StaffName )
		{
			for( int i=0; i < comboBoxStaff.Items.Count; i++ )
			{
				if( comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper() )
				{
					comboBoxStaff.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// Blank or placeholder text falls back to item 1. Text that matches no item is resolved
		/// through FormMain.Bargainer.Decode: a returned row replaces the typed text with its name,
		/// and null triggers a message and refocus.
		/// </summary>
		private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
		{
			string BargainerName = comboBoxBargainer.Text.Trim();
			if( BargainerName == ""
				||
				BargainerName == "- 请选择 -"
				||
				BargainerName == "- 请输入或选择 -" )
			{
				BargainerName = " 一般往来单位";
				// Setting SelectedIndex to 1 requires the list to hold at least two items.
				comboBoxBargainer.SelectedIndex = 1;
			}

			if( comboBoxBargainer.SelectedIndex < 0 )
			{
				string s = comboBoxBargainer.Text.Trim();
				DataRow row = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
				row= FormMain.Bargainer.Decode( s );
				if( row != null )
				{
					string NewBargainer = row["往来单位名称"].ToString();
					comboBoxBargainer.Text = NewBargainer;
				}
				else
				{
					// When focus is moving to Cancel or the manage button, the combo resets to
					// item 1 instead of showing the message, so those buttons can still act.
					if( this.ActiveControl == buttonCancel
						||
						this.ActiveControl == buttonManagementBargainer )
					{
						comboBoxBargainer.SelectedIndex = 1;
					}
					else
					{
						MessageBox.Show( this,
							"您输入的资金往来单位名称或编码无效，请您重新选择或输入。"
							+ "\n\n"
							+ "您可以在列表中选择一个已有的资金往来单位，"
							+ "也可以输入该资金往来单位的名称或助记码（或其中的一部分）"
							+ "输入一个已有的资金往来单位。"
							+ "\n\n"
							+ "如果您现在想要新增一个资金往来单位，"
							+ "您可以点击资金往来单位下拉列表框右侧的三点按钮，"
							+ "打开业务往来单位管理窗口进行新增操作。",
							"资金往来单位名称或编码无效",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information );

						comboBoxBargainer.SelectAll();
						comboBoxBargainer.Focus();
					}
				}
			}
		}

		/// <summary>
		/// Blank or placeholder text becomes the default staff name, and the name is then checked
		/// unless focus is moving to Cancel.
		/// </summary>
		private void comboBoxStaff_Leave(object sender, System.EventArgs e)
		{
			string StaffName = comboBoxStaff.Text.Trim(); 

			if( StaffName == ""
				||
				StaffName == "- 请选择 -"
				||
				StaffName == "- 请输入或选择 -" )
			{
				comboBoxStaff.Text = " 未知经手人";
			}

			if( this.ActiveControl != buttonCancel)
			{
				CheckStaff();
			}
		}

		/// <summary>
		/// Checks the length limit of 20 first, then lets FormMain.Staff.UpdateList maintain the
		/// list. An error containing the cancelled-restore phrase becomes a request to rename; any
		/// other error is shown as it is, and focus returns to the combo in both cases.
		/// </summary>
		private void CheckStaff()
		{
			string ErrorString = "";
			string StaffName  = comboBoxStaff.Text.Trim();

			if( ClassData.CheckStringLength( StaffName, 20, "经手人", ref ErrorString ) )
			{
				if( FormMain.Staff.UpdateList( ref comboBoxStaff, ref ErrorString ) == false )
				{
					if( ErrorString.IndexOf( "用户取消恢复操作" ) > -1 )
					{
						MessageBox.Show( "请您给这个经手人重新起名，以避免与以前的那个经手人重名。",
							"提示信息",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information );
					}
					else
					{
						MessageBox.Show( ErrorString,
							"自动维护经手人列表失败",
							MessageBoxButtons.OK,
							MessageBoxIcon.Information );
					}

					comboBoxStaff.SelectAll();
					comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show( this,
					ErrorString,
					"经手人无效",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );

				comboBoxStaff.SelectAll();
				comboBoxStaff.Focus();
			}
		}

		private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
		{
			// Opens the bargainer window in selection mode, limited to the money-bargainer kind,
			// then reloads the list and selects FormMain.ChoosedBargainerName.
			if( FormMain.MenuBargainer.Enabled == true )
			{
				WindowsApplicationMain.BargainerInfo.FormBargainer f
					= new WindowsApplicationMain.BargainerInfo.FormBargainer( "往来单位模式", "选择", "资金往来单位" );
				f.MinimizeBox = false;
				f.WindowState = System.Windows.Forms.FormWindowState.Normal;
				f.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
				f.ShowDialog( this );

				LoadBargainerList();
				ShowBargainerInList( FormMain.ChoosedBargainerName );
			}
			else
			{
				MessageBox.Show( this,
					"您没有使用业务往来单位基本信息管理功能的权限。",
					"拒绝访问",
					MessageBoxButtons.OK,
					MessageBoxIcon.Information );
			}
		}

		/// <summary>
		/// Uses the same trimmed, case-insensitive first-match rule as ShowAccountInList.
		/// </summary>
		private void ShowBargainerInList( string BargainerName )
		{
			for( int i=0; i < comboBoxBargainer.Items.Count; i++ )
			{
				if( comboBoxBargainer.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper() )
				{
					comboBoxBargainer.SelectedIndex = i;
					break;
				}
			}
		}
        /// <summary>
        /// Rebuilt by generateFrmMoneyHCD on each print or preview, so it always reflects the field
        /// values at that moment.
        /// </summary>
        private Report.TALREFENReport.WinForm.FrmMoneyJRHCJCHRDPrint frmMoneyHCD;
        private void btPrint_Click(object sender, EventArgs e)
        {
            //初始化frmMoneyHCD
            generateFrmMoneyHCD();
            //获取打印小票模式
            PrintReport pr = new PrintReport();
            // Prints the report form's LocalReport directly, without showing it, using the system
            // bill mode.
            pr.printReport(frmMoneyHCD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            //初始化frmMoneyHCD
            generateFrmMoneyHCD();
            // Shown modally without an owner, after being rebuilt from the current fields.
            frmMoneyHCD.ShowDialog();
        }
        /// <summary>
        /// 初始化frmMoneyHCD
        /// </summary>
        private void generateFrmMoneyHCD()
        {
            // The nineteen slots are filled in index order, and every branch below assigns each
            // index, so no null entry reaches the report form.
            ReportParameter[] paramarr = new ReportParameter[19];//输入、借出、收入、借入的模板的参数列表

            paramarr[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            paramarr[1] = new ReportParameter("单类型", "还出");
            paramarr[2] = new ReportParameter("单号", textBoxReturnBorrowMoneyID.Text.Trim());
            paramarr[3] = new ReportParameter("开单日期", dateTimePickerReturnBorrowMoneyDate.Value.ToShortDateString());
            paramarr[4] = new ReportParameter("账户类型", "支出");
            // The account placeholder item prints as a not-yet-specified text instead of the
            // placeholder.
            if (comboBoxAccount.Text.Trim() == "- 请选择 -")
            {
                paramarr[5] = new ReportParameter("账户名称", "尚未指定");
            }
            else
            {
                paramarr[5] = new ReportParameter("账户名称", comboBoxAccount.Text.Trim());
            }
            paramarr[6] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

            paramarr[7] = new ReportParameter("单位类型", "还入");
            // Three cases: placeholder text prints the default bargainer name with a blank phone
            // and address; other non-empty text looks up the phone and address in the cached list;
            // empty text prints all three fields blank.
            if (comboBoxBargainer.Text.Trim() == "- 请选择 -" || comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
            {
                paramarr[8] = new ReportParameter("单位名称", "一般往来单位");

                paramarr[9] = new ReportParameter("单位电话", "");
                paramarr[10] = new ReportParameter("单位地址", "");
            }
            else if (comboBoxBargainer.Text.Trim() != "")
            {
                paramarr[8] = new ReportParameter("单位名称", comboBoxBargainer.Text.Trim());

                // Single quotes are doubled so that a name containing ' does not break the
                // DataTable.Select filter expression.
                DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");

                if (drs.Length > 0)
                {
                    // A DBNull column prints as an empty string, and the cast requires the column
                    // to hold text; with no matching row, both fields print blank.
                    if (drs[0]["联系电话"] != System.DBNull.Value)
                    {
                        paramarr[9] = new ReportParameter("单位电话", (string)drs[0]["联系电话"]);
                    }
                    else
                    {
                        paramarr[9] = new ReportParameter("单位电话", "");
                    }

                    if (drs[0]["邮政地址"] != System.DBNull.Value)
                    {
                        paramarr[10] = new ReportParameter("单位地址", (string)drs[0]["邮政地址"]);
                    }
                    else
                    {
                        paramarr[10] = new ReportParameter("单位地址", "");
                    }
                }
                else
                {
                    paramarr[9] = new ReportParameter("单位电话", "");
                    paramarr[10] = new ReportParameter("单位地址", "");
                }
            }
            else
            {
                paramarr[8] = new ReportParameter("单位名称", "");

                paramarr[9] = new ReportParameter("单位电话", "");
                paramarr[10] = new ReportParameter("单位地址", "");
            }

            // Only text accepted by IsValidNumber fills the words form and the raw amount;
            // otherwise the amount prints as "0" and the words form stays blank.
            if (ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
            {
                paramarr[11] = new ReportParameter("金额大写", Money.GetCnString(textBoxMoney.Text.Trim()));
                paramarr[12] = new ReportParameter("金额", textBoxMoney.Text.Trim());
            }
            else
            {
                paramarr[11] = new ReportParameter("金额大写", "");
                paramarr[12] = new ReportParameter("金额", "0");
            }

            paramarr[13] = new ReportParameter("摘要", textBoxAbstract.Text.Trim());
            paramarr[14] = new ReportParameter("备注", richTextBoxMemo.Text);
            paramarr[15] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            paramarr[16] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The preparer is always the logged-in user, independent of the staff combo.
            paramarr[17] = new ReportParameter("制单人", ui.StaffName);

            // Only the placeholder is replaced; empty text prints as an empty string.
            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                paramarr[18] = new ReportParameter("经手人", "未知经手人");
            }
            else
            {
                paramarr[18] = new ReportParameter("经手人", comboBoxStaff.Text.Trim());
            }
            frmMoneyHCD = new Report.TALREFENReport.WinForm.FrmMoneyJRHCJCHRDPrint(paramarr);
        }
    }
}
