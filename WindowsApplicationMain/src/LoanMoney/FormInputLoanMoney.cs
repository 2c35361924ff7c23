/*
 * A dialog for entering a new loan-out money slip or editing an existing one, opened by a
 * FormLoanMoney window that it updates after each save. An empty OperatingLoanMoneyID selects new
 * mode, which generates an ID and fills in defaults; a non-empty one selects edit mode, which
 * loads the row at OperatingLoanMoneyRow from FormMain.LoanMoney.LoanMoneyListDS and locks the ID.
 * On first activation the staff, bargainer and account lists are loaded from the shared FormMain
 * objects, and every edit sets DataModified so that closing can offer to save. Saving runs
 * CheckData, then SaveLoanMoneyBaseInfo, which maintains the staff and bargainer lists before
 * inserting or updating the record and refreshing the parent. Printing builds report parameters
 * from the current control values, whether or not they have been saved.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Resources;
using ClassLibraryOperation;

namespace WindowsApplicationMain.LoanMoney
{
	/// <summary>
	/// FormInputLoanMoney 的摘要说明。
	/// </summary>
	public class FormInputLoanMoney : System.Windows.Forms.Form
	{
		private System.Windows.Forms.DateTimePicker dateTimePickerLoanMoneyDate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxLoanMoneyID;
		private System.Windows.Forms.Button buttonCheckLoanMoneyIDDup;
		private System.Windows.Forms.Button buttonNewLoanMoneyID;
		private System.Windows.Forms.Label label2;
		public System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxAccount;
		private System.Windows.Forms.ComboBox comboBoxStaff;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label9;
		public System.Windows.Forms.TextBox textBoxAbstract;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxBargainer;
		private System.Windows.Forms.Button buttonManagementStaff;
		private System.Windows.Forms.Button buttonManagmentAccount;
		private System.Windows.Forms.Button buttonCalc;
		private System.Windows.Forms.Button buttonManagementBargainer;
		private System.Windows.Forms.Button btPrintPreview;
		private System.Windows.Forms.Button btPrint;
		/// <summary>
		/// Print form rebuilt by generateFrmMoneyJCD before every print or preview, so its contents
		/// always match the controls at that moment.
		/// </summary>
		private WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmMoneyJRHCJCHRDPrint frmMoneyJCD;
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Guards the one-time initialisation in FormInputLoanMoney_Activated. Activated fires
		/// again whenever the form regains focus, for example after a child dialog closes, and
		/// without this flag the lists would reload and the fields would be reset.
		/// </summary>
		bool FirstActive = true ;

		/// <summary>
		/// Set by every change handler and cleared after a successful load or save; FormClosing
		/// prompts to save only while it is true. Changes made in code also set it, which is why
		/// initialisation and save-and-new clear it afterwards.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Owning list window; InsertLoanMoneyBaseInfo and UpdateLoanMoneyBaseInfo call it to add
		/// or refresh the row and select it.
		/// </summary>
		private FormLoanMoney ParentWindow = null;

		/// <summary>
		/// Empty means new mode, and any other value means edit mode; it decides which branch
		/// Activated, EnableButtons, CheckData and SaveLoanMoneyBaseInfo take.
		/// </summary>
		private string OperatingLoanMoneyID = "" ;
		/// <summary>
		/// Row index into FormMain.LoanMoney.LoanMoneyListDS.Tables[0]. Only ShowLoanMoneyBaseInfo
		/// reads it, and only in edit mode, so -1 is never used as an index in new mode.
		/// </summary>
		private int OperatingLoanMoneyRow = -1;

		/// <summary>
		/// Stores the caller's mode arguments only; data loading happens in the first Activated
		/// event, after the form is shown.
		/// </summary>
		public FormInputLoanMoney(FormLoanMoney FOI,string LoanMoneyID,int LoanMoneyRow)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			ParentWindow = FOI; 
			OperatingLoanMoneyID = LoanMoneyID ;
			OperatingLoanMoneyRow = LoanMoneyRow ;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// 设计器支持所需的方法
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputLoanMoney));
			this.dateTimePickerLoanMoneyDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxLoanMoneyID = new System.Windows.Forms.TextBox();
			this.buttonCheckLoanMoneyIDDup = new System.Windows.Forms.Button();
			this.buttonNewLoanMoneyID = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxAbstract = new System.Windows.Forms.TextBox();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonManagmentAccount = new System.Windows.Forms.Button();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagementBargainer = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
			this.btPrintPreview = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// dateTimePickerLoanMoneyDate
			// 
			this.dateTimePickerLoanMoneyDate.Location = new System.Drawing.Point(112, 49);
			this.dateTimePickerLoanMoneyDate.Name = "dateTimePickerLoanMoneyDate";
			this.dateTimePickerLoanMoneyDate.Size = new System.Drawing.Size(120, 21);
			this.dateTimePickerLoanMoneyDate.TabIndex = 9;
			this.dateTimePickerLoanMoneyDate.ValueChanged += new System.EventHandler(this.dateTimePickerLoanMoneyDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "借出资金单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxLoanMoneyID
			// 
			this.textBoxLoanMoneyID.Location = new System.Drawing.Point(112, 17);
			this.textBoxLoanMoneyID.Name = "textBoxLoanMoneyID";
			this.textBoxLoanMoneyID.Size = new System.Drawing.Size(120, 21);
			this.textBoxLoanMoneyID.TabIndex = 3;
			this.textBoxLoanMoneyID.TextChanged += new System.EventHandler(this.textBoxLoanMoneyID_TextChanged);
			// 
			// buttonCheckLoanMoneyIDDup
			// 
			this.buttonCheckLoanMoneyIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckLoanMoneyIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckLoanMoneyIDDup.Location = new System.Drawing.Point(240, 16);
			this.buttonCheckLoanMoneyIDDup.Name = "buttonCheckLoanMoneyIDDup";
			this.buttonCheckLoanMoneyIDDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckLoanMoneyIDDup.TabIndex = 5;
			this.buttonCheckLoanMoneyIDDup.Text = "检查是否重复";
			this.buttonCheckLoanMoneyIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckLoanMoneyIDDup.Click += new System.EventHandler(this.buttonCheckLoanMoneyIDDup_Click);
			// 
			// buttonNewLoanMoneyID
			// 
			this.buttonNewLoanMoneyID.Location = new System.Drawing.Point(344, 16);
			this.buttonNewLoanMoneyID.Name = "buttonNewLoanMoneyID";
			this.buttonNewLoanMoneyID.Size = new System.Drawing.Size(200, 23);
			this.buttonNewLoanMoneyID.TabIndex = 7;
			this.buttonNewLoanMoneyID.Text = "自动生成一个借出资金单编号";
			this.buttonNewLoanMoneyID.Click += new System.EventHandler(this.buttonNewLoanMoneyID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "借出资金日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(112, 80);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(93, 21);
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
			this.label4.Text = "借出资金金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(240, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(93, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "资金支出账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.Location = new System.Drawing.Point(344, 80);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(173, 20);
			this.comboBoxAccount.TabIndex = 19;
			this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(88, 56);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(117, 20);
			this.comboBoxStaff.TabIndex = 27;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(19, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.comboBoxStaff);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.textBoxAbstract);
			this.groupBox2.Location = new System.Drawing.Point(8, 152);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(553, 166);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(211, 56);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 29;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(88, 88);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(456, 64);
			this.richTextBoxMemo.TabIndex = 31;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 24);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(70, 23);
			this.label9.TabIndex = 47;
			this.label9.Text = "摘要";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAbstract
			// 
			this.textBoxAbstract.Location = new System.Drawing.Point(88, 24);
			this.textBoxAbstract.Name = "textBoxAbstract";
			this.textBoxAbstract.Size = new System.Drawing.Size(456, 21);
			this.textBoxAbstract.TabIndex = 25;
			this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(238, 324);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveNew.TabIndex = 43;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(353, 324);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveClose.TabIndex = 45;
			this.buttonSaveClose.Text = "保存并退出";
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(468, 324);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(90, 23);
			this.buttonCancel.TabIndex = 47;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(219, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 49;
			this.label5.Text = "借出资金单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.dateTimePickerLoanMoneyDate);
			this.groupBox1.Controls.Add(this.buttonManagementBargainer);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxLoanMoneyID);
			this.groupBox1.Controls.Add(this.buttonCheckLoanMoneyIDDup);
			this.groupBox1.Controls.Add(this.buttonNewLoanMoneyID);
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
			this.buttonCalc.Location = new System.Drawing.Point(211, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagementBargainer
			// 
			this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementBargainer.Location = new System.Drawing.Point(523, 48);
			this.buttonManagementBargainer.Name = "buttonManagementBargainer";
			this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementBargainer.TabIndex = 13;
			this.buttonManagementBargainer.Text = "...";
			this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(240, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(93, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "资金往来单位";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxBargainer
			// 
			this.comboBoxBargainer.Location = new System.Drawing.Point(344, 48);
			this.comboBoxBargainer.Name = "comboBoxBargainer";
			this.comboBoxBargainer.Size = new System.Drawing.Size(173, 20);
			this.comboBoxBargainer.TabIndex = 11;
			this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
			this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
			this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
			// 
			// btPrintPreview
			// 
			this.btPrintPreview.Location = new System.Drawing.Point(123, 324);
			this.btPrintPreview.Name = "btPrintPreview";
			this.btPrintPreview.Size = new System.Drawing.Size(90, 23);
			this.btPrintPreview.TabIndex = 35;
			this.btPrintPreview.Text = "打印预览";
			this.btPrintPreview.UseVisualStyleBackColor = true;
			this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(8, 324);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(90, 23);
			this.btPrint.TabIndex = 33;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// FormInputLoanMoney
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(568, 357);
			this.ControlBox = false;
			this.Controls.Add(this.btPrintPreview);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputLoanMoney";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增借出资金单";
			this.Activated += new System.EventHandler(this.FormInputLoanMoney_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputLoanMoney_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputLoanMoney_KeyDown);
			this.Load += new System.EventHandler(this.FormInputLoanMoney_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Runs before the first Activated. KeyPreview lets FormInputLoanMoney_KeyDown see keys
		/// before the focused control does, which the Enter-to-Tab conversion relies on.
		/// </summary>
		private void FormInputLoanMoney_Load(object sender, System.EventArgs e)
		{
			// 设置输入法
			ClassLibraryCommon.ClassInterface.SetImeToHangul( this.Controls ) ;

			// 加载键盘处理支持功能
			this.KeyPreview = true ;
		}

		/// <summary>
		/// 在 FormInputLoanMoney 激活时初始化数据
		/// </summary>

		private void FormInputLoanMoney_Activated(object sender, System.EventArgs e)
		{
			if ( FirstActive )
			{
				FirstActive = false ;

				// Without the select-staff permission, the handler stays fixed at whatever new
				// mode or the loaded record puts in the box.
				if ( !FormMain.currentSelectStaffPermission )
				{
					this.buttonManagementStaff.Enabled = false ;
					this.comboBoxStaff.Enabled = false ;
				}

				// Repaints the form before the list loads below, which run on the UI thread and
				// block it.
				this.Refresh();

				ClassLibraryCommon.ClassWaitMessage waitMessageForm
					= new ClassLibraryCommon.ClassWaitMessage( "正在装载数据，请稍候......" ) ;
				waitMessageForm.Show();

				// 如果没有修改员工日期的权限，则将“借出资金日期”控件屏蔽
				if ( !FormMain.currentStaffModifyDatePermission )
				{
					dateTimePickerLoanMoneyDate.Enabled = false;
				}

				// Buttons are disabled while the lists load, so no save, print or cancel can start
				// while the combo boxes are half filled.
				EnableButtons(false);
				LoadStaffList();
				LoadBargainerList();
				LoadAccountList();
				waitMessageForm.Hide();
				EnableButtons(true);

				// Edit mode: fill the controls from the stored row and lock every way of changing
				// the ID, since the record is updated under that same code.
				if (OperatingLoanMoneyID != "")
				{
					this.Text = "修改借出资金单";
					ShowLoanMoneyBaseInfo();

					this.textBoxLoanMoneyID.Enabled = false;

					this.buttonCheckLoanMoneyIDDup.Enabled = false;
					this.buttonNewLoanMoneyID.Enabled = false;
					this.buttonSaveNew.Enabled = false;

					// The assignments in ShowLoanMoneyBaseInfo fire the TextChanged and
					// ValueChanged handlers. The flag must be cleared afterwards, or closing an
					// untouched form would prompt to save.
					DataModified = false;
				}
				else
				{
					// New mode: the handler defaults to the logged-in user's staff name, and the
					// bargainer to the general entry, whose leading space matches the literal
					// InsertLoanMoneyBaseInfo uses as its default.
					ClassLibraryUserInfo.ClassUserInfo cfui
                        = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					comboBoxStaff.Text = cfui.StaffName ;

					this.comboBoxBargainer.Text = " 一般往来单位" ;
					this.comboBoxAccount.SelectedIndex=0;

					// Reuses the generate-ID handler, which also sets the ID text (raising
					// DataModified, cleared just below) and moves focus to the amount box; the
					// Focus call after this block then moves focus to the bargainer box.
					this.buttonNewLoanMoneyID_Click(sender,e);

					DataModified = false;
				}

				comboBoxBargainer.Focus();
			}
		}

		/// <summary>
		/// In edit mode the two ID buttons are never touched here, so they stay disabled once
		/// Activated has disabled them.
		/// </summary>
		private void EnableButtons(bool State)
		{
			if (OperatingLoanMoneyID == "")
			{
				this.buttonCheckLoanMoneyIDDup.Enabled = State;
				this.buttonNewLoanMoneyID.Enabled = State;
			}

			this.buttonSaveNew.Enabled = State;
			this.buttonSaveClose.Enabled = State;
			this.buttonCancel.Enabled = State;
			btPrint.Enabled = State;
			btPrintPreview.Enabled = State;
		}

		/// <summary>
		/// Reloads the shared staff list and refills the combo. On failure, the error text from
		/// Load is shown with a code appended, and FillComboBox is not called.
		/// </summary>
		private void LoadStaffList()
		{
			string StrTemp = "";

			if (FormMain.Staff.Load(ref StrTemp))
			{
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
			}
			else
			{
				StrTemp = StrTemp + "错误代码：0507121530。装载员工信息列表失败。\n";
				MessageBox.Show(this, StrTemp, "装载员工信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same load-then-fill pattern as LoadStaffList, passing fixed filter arguments to
		/// Bargainer.Load on every call.
		/// </summary>
		private void LoadBargainerList()
		{
			string StrTemp = "";

			if (FormMain.Bargainer.Load("%", "%", "是", "%", ref StrTemp))
			{
				FormMain.Bargainer.FillComboBox(ref comboBoxBargainer,1);
			}
			else
			{
				StrTemp = StrTemp + "错误代码：0507121531。装载资金往来单位信息列表失败。\n";
				MessageBox.Show(this, StrTemp, "装载资金往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void LoadAccountList()
		{
			string StrMessage = "";

			if (FormMain.Account.Load(ref StrMessage))
			{
				FormMain.Account.FillComboBox(ref comboBoxAccount);
			}
			else
			{
				StrMessage = StrMessage + "错误代码：0507121532。装载资金账户信息列表失败。\n" ;
				MessageBox.Show(this, StrMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Checks the typed ID in three stages: non-empty after trimming, at most 20 characters via
		/// CheckStringLength, then existence via LoanMoneyIDExist. A non-empty StrMessage after the
		/// lookup means the lookup itself failed, so the Boolean result is ignored in that case.
		/// </summary>
		private void buttonCheckLoanMoneyIDDup_Click(object sender, System.EventArgs e)
		{
			string StrMessage = "";
			string StrTemp = this.textBoxLoanMoneyID.Text.Trim();

			if (StrTemp != "")
			{
				// 记录长度越界检查
				if (ClassLibraryCommon.ClassData.CheckStringLength(StrTemp, 20, "借出资金单编号", ref StrMessage))
				{
					// 检查借出资金单编号是否已经存在
					bool BoolTemp = FormMain.LoanMoney.LoanMoneyIDExist(StrTemp, ref StrMessage);

					if (StrMessage == "")
					{
						if (BoolTemp)
						{
							MessageBox.Show(this, "借出资金单编号 " + "“" + StrTemp + "”" + " 已经存在，请重新输入一个借出资金单编号，或让系统自动生成一个借出资金单编号。",
								"借出资金单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
							// Selecting the text lets the user type over the rejected ID directly.
							this.textBoxLoanMoneyID.SelectAll();
							this.textBoxLoanMoneyID.Focus();
						}
						else
						{
							MessageBox.Show(this, "借出资金单编号 " + "“" + StrTemp + "”" + " 有效，您可以输入借出资金单的其它信息了。",
								"借出资金单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
					}
					else
					{
						MessageBox.Show(this, StrMessage, "检查借出资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
						this.textBoxLoanMoneyID.SelectAll();
						this.textBoxLoanMoneyID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, StrMessage, "借出资金单编号无效",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					this.textBoxLoanMoneyID.SelectAll();
					this.textBoxLoanMoneyID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "“借出资金单编号”不能为空，请输入借出资金单编号。",
					"检查借出资金单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBoxLoanMoneyID.Focus();
			}
		}

		/// <summary>
		/// Asks FormMain.LoanMoney for a new ID and shows it. An empty result counts as failure,
		/// and StrMessage holds the reason; on success, focus moves to the amount box with its text
		/// selected for typing.
		/// </summary>
		private void buttonNewLoanMoneyID_Click(object sender, System.EventArgs e)
		{
			/* 自动生成一个新的编码 */

			string StrMessage = "";

			ClassLibraryCommon.ClassWaitMessage waitMessageForm
				= new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
			waitMessageForm.Show();

			string StrTemp = FormMain.LoanMoney.GetNewLoanMoneyID(ref StrMessage);

			waitMessageForm.Hide();

			this.textBoxLoanMoneyID.Text = StrTemp;

			if (this.textBoxLoanMoneyID.Text == "")
			{
				MessageBox.Show(this, StrMessage, "自动生成借出资金单编号失败",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.textBoxLoanMoneyID.Focus();
			}
			else
			{
				this.textBoxMoney.Focus();
				this.textBoxMoney.SelectAll();
			}
		}

		/// <summary>
		/// Save-and-new: validate, save, then reset the form for the next slip in the same dialog.
		/// The button is enabled only in new mode, so the save here is always an insert.
		/// </summary>
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			string StrMessage = CheckData();

			if (StrMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage waitMessageForm
					= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

				if (SaveLoanMoneyBaseInfo(ref StrMessage))
				{
					waitMessageForm.Hide();

					// ClearInfo and the regenerated ID both set DataModified through the change
					// handlers, so the flag is cleared again at the end.
					ClearInfo();
                    this.buttonNewLoanMoneyID_Click(sender, e);
					comboBoxBargainer.Focus();
					DataModified = false;
				}
				else
				{
					waitMessageForm.Hide();

					StrMessage = StrMessage + "错误代码：0505311127。保存借出资金单失败。\n";
					MessageBox.Show(this, StrMessage, "保存借出资金单失败",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, StrMessage, "提示",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Save-and-close. Closing after a successful save passes through FormClosing with
		/// DataModified already false, so no second prompt appears.
		/// </summary>
		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			string StrMessage = CheckData();

			if (StrMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage waitMessageForm
					= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				waitMessageForm.Show();

				if (SaveLoanMoneyBaseInfo(ref StrMessage))
				{
					waitMessageForm.Hide();

					this.Close();
				}
				else
				{
					waitMessageForm.Hide();

					StrMessage = StrMessage + "错误代码：0507121729。保存借出资金单失败。\n";
					MessageBox.Show(this, StrMessage, "保存借出资金单失败",
						MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show(this, StrMessage, "提示",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Resets the fields for the next slip. The bargainer goes to index 0 rather than the
		/// general entry chosen in Activated, memo and abstract are emptied, and the ID is left
		/// blank for the caller to regenerate.
		/// </summary>
		private void ClearInfo()
		{
			// 清空数据
			this.textBoxLoanMoneyID.Text = "";

			this.comboBoxAccount.SelectedIndex = 0;

			this.comboBoxBargainer.SelectedIndex = 0;

			ClassLibraryUserInfo.ClassUserInfo cfui
                = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			this.comboBoxStaff.Text = cfui.StaffName;

            this.textBoxMoney.Text = "";

			this.richTextBoxMemo.Text = "";
			this.textBoxAbstract.Text = "";
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Collects every failed check into one message: each problem is appended to a header line.
		/// If nothing was appended, the header is replaced by an empty string, which callers treat
		/// as valid.
		/// </summary>
		private string CheckData()
		{
			// 检查数据的合法性，如果合法则返回空串，如果不合法则返回出错信息。
			string Message = "请检查以下项目：\n";



			// 检查并确保借出资金单编号有效并不重复
			if (ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxLoanMoneyID.Text, 20, "借出资金单编号", ref Message))
			{
				// Only new mode checks for an empty or duplicate ID; in edit mode the ID is the
				// existing record's own code and would always match itself.
				if (OperatingLoanMoneyID == "")
				{
					if (this.textBoxLoanMoneyID.Text.Trim() != "")
					{
						if (LoanMoneyIDDuplicate(this.textBoxLoanMoneyID.Text) == true)
						{
							Message = Message + "借出资金单编号 " + "“" + this.textBoxLoanMoneyID.Text + "”" + " 已经存在。\n";
						}
					}
					else
					{
						Message = Message + "“借出资金单编号”不能为空。\n";
					}
				}
			}

			// 检查资金往来单位的有效性。
			String StrTemp = this.comboBoxBargainer.Text.Trim();

			// The placeholder text counts as empty.
			if ((StrTemp == "") || (StrTemp == "- 请输入或选择 -"))
			{
				Message = Message + "“资金往来单位”" + "不能为空。\n";
			}
			else
			{
				String StrErrorMessage = "";
				// BargainerNameState returns a status text, and the name is accepted only if that
				// text contains 资金往来单位. A lookup error is appended instead of the not-found line.
				String BargainerNameState = FormMain.Bargainer.BargainerNameState(StrTemp, ref StrErrorMessage);

				if (StrErrorMessage == "")
				{
					if (BargainerNameState.IndexOf("资金往来单位") < 0)
					{
						Message = Message + "资金往来单位“" + StrTemp + "”不存在。\n";
					}
				}
				else
				{
					Message = Message + StrErrorMessage;
					StrErrorMessage = "";
				}
			}
			
			// An empty amount becomes 0.00, which then fails the greater-than-zero check below, so
			// it is reported as not positive rather than malformed. The write also fires
			// textBoxMoney_TextChanged and sets DataModified.
			if (this.textBoxMoney.Text.Trim() == "")
			{
				this.textBoxMoney.Text = "0.00";
			}


			// IsValidNumber gates Decimal.Parse so the parse runs only on text that passed the
			// format check. Example: 0.00 passes the format test but adds the
			// must-be-greater-than-zero line.
			if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
			{
				decimal TempMoney =  Decimal.Parse(this.textBoxMoney.Text.Trim());
				if (TempMoney <= 0)
				{
					Message = Message + "“借出资金金额”必须大于零。\n";
				}
			}
			else
			{
				Message = Message + "“借出资金金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if ((this.comboBoxAccount.Text.Trim() == "") || (this.comboBoxAccount.Text == "- 请选择 -"))
			{
				Message = Message + "“资金支出账户”不能为空。\n";
			}

			// Length limits: 100 for the bargainer, 200 for abstract and memo, 20 for account and
			// handler. Each call receives the accumulating message by reference to report its own
			// failure.
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxBargainer.Text, 100, "资金往来单位", ref Message);
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxAccount.Text, 20, "资金支出账户", ref Message);
			ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAbstract.Text, 200, "摘要", ref Message);
			ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text, 20, "经手人", ref Message);
			ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref Message);

			if (Message == "请检查以下项目：\n")
			{
				Message = "";
			}

			return Message;
		}

		/// <summary>
		/// A lookup error is shown here and reported as not a duplicate, so CheckData adds no
		/// duplicate line in that case.
		/// </summary>
		private bool LoanMoneyIDDuplicate(string LoanMoneyID)
		{
			// 检查借出资金单编号是否重复
			bool ReturnFlag = false;

			string StrMessage = "";
			ReturnFlag = FormMain.LoanMoney.LoanMoneyIDExist(LoanMoneyID, ref StrMessage);

			if (StrMessage != "")
			{
				ReturnFlag = false ;
				StrMessage = StrMessage + "错误代码：0505311436。检查借出资金单编号失败。\n" ;
				MessageBox.Show(this, StrMessage, "检查借出资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}

			return ReturnFlag ;
		}

		/// <summary>
		/// Staff list maintenance runs first, then bargainer list maintenance. The record is
		/// written only if both leave UpdateCheckFlag true, and ErrorMessage accumulates text from
		/// each step.
		/// </summary>
		private bool SaveLoanMoneyBaseInfo(ref string ErrorMessage)
		{
			// 保存借出资金单记录
			//
			// 输出参数：ErrorMessage 出错信息
			// 
			// 返回参数：true:成功；false:失败

			// 执行结果成功失败标志，true　执行成功，false　执行失败。
			bool success=false;

			// 检查并维护经手人列表
			bool UpdateCheckFlag = FormMain.Staff.CheckAndMaintenanceList(ref comboBoxStaff, ref ErrorMessage);

			// 自动维护资金往来单位列表
			if (UpdateCheckFlag)
			{
				// A failed UpdateList with an empty ErrorMessage does not stop the save; only a
				// failure that reports a message does.
				if (!FormMain.Bargainer.UpdateList(ref comboBoxBargainer, ref ErrorMessage))
				{
					if (!(ErrorMessage == ""))
					{
						ErrorMessage = ErrorMessage + "错误代码：0606271200。自动维护资金往来单位列表失败。\n";
						UpdateCheckFlag = false;
					}
				}
			}

			// 操作数据表
			if (UpdateCheckFlag)
			{
				// 如果没有修改员工日期的权限，则强制借出资金日期为当前的服务器日期
				if ( !FormMain.currentStaffModifyDatePermission )
				{
					// Without the date permission the picker is disabled, and the saved date is
					// forced to the server's date rather than the local clock.
					this.dateTimePickerLoanMoneyDate.Value = FormMain.GetServerDateTime();
				}

				if (OperatingLoanMoneyID == "")
				{
					// 插入借出资金单记录
					if (InsertLoanMoneyBaseInfo(ref ErrorMessage))
					{
						success = true;
					}
				}
				else
				{
					// 修改借出资金单记录
					if (UpdateLoanMoneyBaseInfo(ref ErrorMessage))
					{
						success = true;
					}
				}
			}

			// Clearing the flag here means a later close skips the unsaved-data prompt.
			if (success)
			{
				DataModified = false;
			}
            return success;
		}

		/// <summary>
		/// Reads the controls into the Add arguments, substituting defaults: an empty or
		/// placeholder bargainer becomes the general entry, and an empty handler becomes the
		/// unknown-handler name, both with a leading space. An empty amount becomes 0, although
		/// CheckData normally fills it with 0.00 first.
		/// </summary>
		private bool InsertLoanMoneyBaseInfo(ref string ErrorMessage)
		{
			// 插入借出资金单记录
			bool success = false;

			// 定义变量与赋值
			string LoanMoneyiCode = this.textBoxLoanMoneyID.Text.Trim();
			DateTime LoanMoneyDate = this.dateTimePickerLoanMoneyDate.Value;

			string Bargainer = this.comboBoxBargainer.Text.Trim();
			if ((Bargainer == "") || (Bargainer == "- 请选择 -") || (Bargainer == "- 请输入或选择 -"))
			{
				Bargainer = " 一般往来单位";
			}

			string StaffName = this.comboBoxStaff.Text.Trim();
			if ((StaffName == "") || (StaffName == "- 请选择 -") || (StaffName == "- 请输入或选择 -"))
			{
				StaffName = " 未知经手人";
			}
			
			decimal LoanMoneyTheMoney = 0;
			if (this.textBoxMoney.Text.Trim() != "")
			{
				LoanMoneyTheMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
			}
			
			string LoanMoneyAbstract = this.textBoxAbstract.Text;

			string Account = this.comboBoxAccount.Text.Trim();

			string Memo = this.richTextBoxMemo.Text;

			if (FormMain.LoanMoney.Add(LoanMoneyiCode, LoanMoneyDate, Bargainer, LoanMoneyTheMoney, LoanMoneyAbstract, 
				Account, StaffName, Memo, ref ErrorMessage))
			{
				// The parent's dataset gains the new code, and that row is selected, so the list
				// shows the insert.
				ParentWindow.AddDS(LoanMoneyiCode);
				ParentWindow.SelectRow(LoanMoneyiCode);

				success = true;
			}

			return success ;
		}

		private bool UpdateLoanMoneyBaseInfo(ref string ErrorMessage)
		{
			// 修改借出资金单记录
			bool success = false;

			// 定义变量与赋值
			string LoanMoneyiCode = this.textBoxLoanMoneyID.Text.Trim();
			DateTime LoanMoneyDate = this.dateTimePickerLoanMoneyDate.Value;

			string Bargainer = this.comboBoxBargainer.Text.Trim();
			if ((Bargainer == "") || (Bargainer == "- 请选择 -") || (Bargainer == "- 请输入或选择 -"))
			{
				Bargainer = " 一般往来单位";
			}

			string StaffName = this.comboBoxStaff.Text.Trim();
			if ((StaffName == "") || (StaffName == "- 请选择 -") || (StaffName == "- 请输入或选择 -"))
			{
				StaffName = " 未知经手人";
			}
			
			string LoanMoneyAbstract = this.textBoxAbstract.Text;

			decimal LoanMoneyTheMoney = 0;
			if (this.textBoxMoney.Text.Trim() != "")
			{
				LoanMoneyTheMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
			}
			
			string Account = this.comboBoxAccount.Text.Trim();

			string Memo = this.richTextBoxMemo.Text;

			// Same control-to-argument mapping as InsertLoanMoneyBaseInfo; the memo is saved but
			// not passed to UpdateDS.
			if (FormMain.LoanMoney.Update(LoanMoneyiCode, LoanMoneyDate, Bargainer, LoanMoneyTheMoney, 
				LoanMoneyAbstract, Account, StaffName, Memo, ref ErrorMessage))
			{
				// The code is passed as both of the first two arguments. The ID box is disabled in
				// edit mode, so the code cannot differ from the one loaded.
				ParentWindow.UpdateDS(LoanMoneyiCode, LoanMoneyiCode, LoanMoneyDate, Bargainer, 
					LoanMoneyTheMoney, LoanMoneyAbstract, Account, StaffName);
				ParentWindow.SelectRow(LoanMoneyiCode);

				success = true;
			}

			return success;
		}

		/// <summary>
		/// Fills the controls from the list row at OperatingLoanMoneyRow. Combo values go through
		/// SetText rather than direct assignment, and the amount is reformatted with MoneyFormat
		/// after being loaded as raw text.
		/// </summary>
		private void ShowLoanMoneyBaseInfo()
		{
			// 在界面上显示借出资金单基本信息

			int RowIndex = OperatingLoanMoneyRow;

			textBoxLoanMoneyID.Text = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["借出资金单编号"].ToString();
			// The date column is converted to a string and back through DateTime.Parse, so this
			// depends on the current culture's date format.
			dateTimePickerLoanMoneyDate.Value = DateTime.Parse(FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["借款日期"].ToString());

			ClassLibraryCommon.ClassData.SetText(ref this.comboBoxBargainer, FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["债务人"].ToString());
			textBoxMoney.Text = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["借款金额"].ToString();
			textBoxMoney.Text = ClassLibraryCommon.ClassData.MoneyFormat(textBoxMoney.Text);
			ClassLibraryCommon.ClassData.SetText(ref this.comboBoxAccount, FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["支出账户"].ToString());
			textBoxAbstract.Text = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["摘要"].ToString();
			ClassLibraryCommon.ClassData.SetText(ref this.comboBoxStaff, FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["经手人"].ToString());
			richTextBoxMemo.Text = FormMain.LoanMoney.LoanMoneyListDS.Tables[0].Rows[RowIndex]["备注"].ToString();
		}

		/// <summary>
		/// With KeyPreview on, Enter in any control also sends a Tab, moving focus to the next
		/// control.
		/// </summary>
		private void FormInputLoanMoney_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// 回车键转换为 Tab 键
			if (e.KeyCode == Keys.Enter)
			{
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// This handler and those below only raise DataModified; FormClosing is where the flag is
		/// read.
		/// </summary>
		private void textBoxLoanMoneyID_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void dateTimePickerLoanMoneyDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		private void comboBoxLoanMoneyCategory_SelectedIndexChanged(object sender, System.EventArgs e)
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
		/// Yes validates and saves, cancelling the close if either step fails so the user can
		/// correct the form. No closes without saving, and Cancel keeps the form open.
		/// </summary>
		private void FormInputLoanMoney_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (DataModified)
			{
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", 
					MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
				{
					case DialogResult.Yes:
					{
						/* 用户选择 是 */

						string StrMessage = CheckData();

						if (StrMessage == "")
						{
							ClassLibraryCommon.ClassWaitMessage waitMessageForm
								= new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

							if (!SaveLoanMoneyBaseInfo(ref StrMessage))
							{
								StrMessage = StrMessage + "错误代码：0506011338。保存借出资金单失败。\n" ;
								MessageBox.Show(this, StrMessage, "保存借出资金单失败",
									MessageBoxButtons.OK, MessageBoxIcon.Information);

								// Cancelling the close keeps the unsaved values on screen after a
								// failed save.
								e.Cancel = true;
							}

							waitMessageForm.Hide();
						}
						else
						{
							MessageBox.Show(this, StrMessage, "提示",
								MessageBoxButtons.OK, MessageBoxIcon.Information);

							e.Cancel = true;
						}

						break;
					}
					case DialogResult.Cancel:
					{
						// 用户选择 取消
						e.Cancel = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Starts the system calculator; any exception from the launch is caught and reported in a
		/// message box.
		/// </summary>
		private void buttonCalc_Click(object sender, System.EventArgs e)
		{
			try
			{
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Information) ;
			}
		}

		/// <summary>
		/// Opens the account manager in selection mode only if the main menu item is enabled.
		/// Afterwards it reloads the account list and selects the name held in
		/// FormMain.ChoosedAccountName.
		/// </summary>
		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuAccountInfo.Enabled)
			{
				WindowsApplicationMain.AccountInfo.FormAccountInfo AccountInfoForm
					= new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
				AccountInfoForm.MinimizeBox = false;
				AccountInfoForm.WindowState = FormWindowState.Normal;
				AccountInfoForm.StartPosition = FormStartPosition.CenterScreen;
				AccountInfoForm.ShowDialog(this);

				// Reloading picks up accounts added or renamed in the manager before the reselect
				// below.
				LoadAccountList();
                this.ShowAccountInList(FormMain.ChoosedAccountName) ;
			}
			else
			{
				MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

        /// <summary>
        /// Selects the first item whose trimmed, upper-cased text equals the given name trimmed and
        /// upper-cased; for example, " cash " matches "CASH". No match leaves the selection
        /// unchanged.
        /// </summary>
        private void ShowAccountInList(string AccountName)
        {
            // 当从其它窗口返回时，自动指定到刚才维护过的那条记录上
            int RecCount = this.comboBoxAccount.Items.Count;
            for (int RecNo = 0; RecNo < RecCount; RecNo ++)
            {
                if (this.comboBoxAccount.Items[RecNo].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.comboBoxAccount.SelectedIndex = RecNo;
                    return;
                }
            }
        }

		/// <summary>
		/// Same pattern as the account button, for the handler list and FormMain.ChoosedStaffName.
		/// </summary>
		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuStaffInfo.Enabled)
			{
				WindowsApplicationMain.StaffInfo.FormStaffInfo StaffInfoForm
					= new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
				StaffInfoForm.MinimizeBox = false;
				StaffInfoForm.WindowState = FormWindowState.Normal;
				StaffInfoForm.StartPosition = FormStartPosition.CenterScreen;
				StaffInfoForm.ShowDialog(this);

				this.LoadStaffList();
                this.ShowStaffInList(FormMain.ChoosedStaffName) ;
			}
			else
			{
				MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

        private void ShowStaffInList(string  StaffName)
        {
            // 当从其它窗口返回时，自动指定到刚才维护过的那条记录上
            int RecCount = this.comboBoxStaff.Items.Count;
            for (int RecNo = 0; RecNo < RecCount; RecNo++)
            {
                if (this.comboBoxStaff.Items[RecNo].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = RecNo;
                    return;
                }
            }
        }

		/// <summary>
		/// Normalises the bargainer entry when focus leaves: empty or placeholder text selects item
		/// 1. Free text that is not a list item goes to FormMain.Bargainer.Decode, and a found row
		/// replaces the text with its 往来单位名称 value.
		/// </summary>
		private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
		{
			String StrTemp = this.comboBoxBargainer.Text.Trim();

			if ((StrTemp == "") || (StrTemp == "- 请选择 -") || (StrTemp == "- 请输入或选择 -"))
			{
				this.comboBoxBargainer.SelectedIndex = 1;
			}

			if (this.comboBoxBargainer.SelectedIndex < 0)
			{
				string Temp=((ComboBox)sender).Text.Trim();

				DataRow rowFound=FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
				rowFound=FormMain.Bargainer.Decode(Temp);

				if (rowFound!=null)
				{
					string u = rowFound["往来单位名称"].ToString();
					((ComboBox)sender).Text = u;
				}
				else
				{
					// When focus left for Cancel or the manage button, an invalid entry is quietly
					// replaced by item 1 so those buttons still work. Anywhere else, the user is
					// warned and focus returns to the combo.
					if ((this.ActiveControl==this.buttonCancel) || (this.ActiveControl==this.buttonManagementBargainer))
					{
						this.comboBoxBargainer.SelectedIndex=1;
					}
					else
					{
						MessageBox.Show(this,"您输入的资金往来单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n如果您现在想要新增一个资金往来单位，您可以点击资金往来单位下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。","资金往来单位名称或编码无效",MessageBoxButtons.OK,MessageBoxIcon.Information);

						((ComboBox)sender).SelectAll();
						((ComboBox)sender).Focus();
					}
				}
			}		
		}

		/// <summary>
		/// An empty or placeholder handler becomes the unknown-handler name before CheckStaff runs.
		/// The check is skipped when focus moved to Cancel, so the dialog can still be dismissed.
		/// </summary>
		private void comboBoxStaff_Leave(object sender, System.EventArgs e)
		{
			string StrTemp = this.comboBoxStaff.Text.Trim();

			if ((StrTemp == "") || (StrTemp == "- 请选择 -") || (StrTemp == "- 请输入或选择 -"))
			{
				this.comboBoxStaff.Text = " 未知经手人";
			}

			if (this.ActiveControl != this.buttonCancel)
			{
				CheckStaff();
			}
		}

		/// <summary>
		/// Validates the length, then lets Staff.UpdateList maintain the list for the typed name,
		/// and returns focus to the handler box on any failure. A message containing 用户取消恢复操作 gets
		/// a rename prompt instead of the raw error.
		/// </summary>
		private void CheckStaff()
		{
			// 自动检测经手人控件中的经手人是否有效，如果无效则强制指定录入焦点返回到经手人控件内

			string CheckMessage = "";

			// 检查经手人的有效性
			string StrTemp = this.comboBoxStaff.Text.Trim();

			if (ClassLibraryCommon.ClassData.CheckStringLength(StrTemp, 20, "经手人", ref CheckMessage))
			{
				// 自动维护经手人列表
				if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref CheckMessage))
				{
					if (CheckMessage.IndexOf("用户取消恢复操作") > -1 )
					{
						MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					else
					{
						MessageBox.Show(CheckMessage, "自动维护经手人列表失败", 
							MessageBoxButtons.OK, MessageBoxIcon.Information);
					}

					this.comboBoxStaff.SelectAll();
					this.comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, CheckMessage, "经手人无效",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				this.comboBoxStaff.SelectAll();
				this.comboBoxStaff.Focus();
			}
		}

		/// <summary>
		/// Opens the bargainer manager in selection mode for 资金往来单位 if permitted, then reloads the
		/// list and selects FormMain.ChoosedBargainerName.
		/// </summary>
		private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
		{
			if (FormMain.MenuBargainer.Enabled)
			{
				WindowsApplicationMain.BargainerInfo.FormBargainer BargainerForm
					= new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式","选择","资金往来单位");
				BargainerForm.MinimizeBox = false;
				BargainerForm.WindowState = FormWindowState.Normal;
				BargainerForm.StartPosition = FormStartPosition.CenterScreen;
				BargainerForm.ShowDialog(this);

				this.LoadBargainerList();
				this.ShowBargainerInList(FormMain.ChoosedBargainerName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问",
					MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// Same case-insensitive, trimmed match as ShowAccountInList; it stops at the first match.
		/// </summary>
		private void ShowBargainerInList(string BargainerName)
		{
			// 当从其它窗口返回时，自动指定到刚才维护过的那条记录上

			int RecCount = this.comboBoxBargainer.Items.Count;

			for (int RecNo = 0; RecNo < RecCount; RecNo ++)
			{
				if (this.comboBoxBargainer.Items[RecNo].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
				{
					this.comboBoxBargainer.SelectedIndex = RecNo;
					
					break;
				}
			}
		}

        //打印
        private void btPrint_Click(object sender, EventArgs e)
        {
            // The print form is rebuilt from the current control values first, so unsaved edits
            // are printed as shown.
            generateFrmMoneyJCD();
            ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
            pr.printReport(frmMoneyJCD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        //打印预览
        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmMoneyJCD();

            frmMoneyJCD.ShowDialog();
        }
        //生成借出资金单打印窗体
        private void generateFrmMoneyJCD()
        {
            // Builds the 19 report parameters by fixed index. Each branch below assigns its
            // indices, so all 19 entries get a value on every path.
            Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[19];
            paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "借出");
            paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxLoanMoneyID.Text.Trim());
            paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerLoanMoneyDate.Value.ToShortDateString());
            paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "支出");
            if (this.comboBoxAccount.Text.Trim() == "- 请选择 -")
            {
                paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("账户名称", "尚未指定");
            }
            else
            {
                paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("账户名称", this.comboBoxAccount.Text.Trim());
            }
            paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
            paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "借入");
            // The placeholder prints as the general entry with empty phone and address. Other
            // non-empty names are looked up for contact details, and an empty name prints all
            // three as blanks.
            if (this.comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
            {
                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "一般往来单位");
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }
            else if (this.comboBoxBargainer.Text.Trim() != "")
            {
                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", this.comboBoxBargainer.Text.Trim());
                // Single quotes are doubled for the DataTable.Select filter; for example, A'B
                // becomes 往来单位名称='A''B'. Only the first matching row is used, and DBNull columns
                // print as empty strings.
                DataRow[] rowSel = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                if (rowSel.Length > 0)
                {
                    if (rowSel[0]["联系电话"] == DBNull.Value)
                    {
                        paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    }
                    else
                    {
                        paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", (string)rowSel[0]["联系电话"]);
                    }
                    if (rowSel[0]["邮政地址"] == DBNull.Value)
                    {
                        paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    else
                    {
                        paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", (string)rowSel[0]["邮政地址"]);
                    }
                }
                else
                {
                    paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                }
            }
            else
            {
                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "");
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
            {
                // A valid amount prints as entered, together with its Chinese capital form from
                // GetCnString; an invalid one prints 0 and no capital form.
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", this.textBoxMoney.Text.Trim());
            }
            else
            {
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
            }
            paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());
            paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("备注", this.richTextBoxMemo.Text);
            paras[15] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            paras[16] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            ClassLibraryUserInfo.ClassUserInfo cfui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The preparer is the logged-in user, while 经手人 is the handler typed in the form. The
            // placeholder prints as 未知经手人, without the leading space used when saving.
            paras[17] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cfui.StaffName);
            if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                paras[18] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                paras[18] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());
            }
            // Replaces any previous print form instance; btPrint_Click and btPrintPreview_Click
            // both read this field right after the call.
            frmMoneyJCD = new Report.TALREFENReport.WinForm.FrmMoneyJRHCJCHRDPrint(paras);
        }
		}
	}
