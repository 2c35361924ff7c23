/*
 * Provides the dialog for adding or editing one general income receipt, with a form opened by the
 * receipt list window. On first activation it loads the staff, payer, account and income category
 * lists, then either fills the fields from the selected row of FormMain.OtherIncome.IncomeListDS
 * (edit) or picks defaults and requests a new receipt number (add). Every field's change event
 * sets DataModified, and closing while it is set offers to save. Saving runs CheckData, keeps the
 * staff and payer lists up to date, then inserts or updates through FormMain.OtherIncome and
 * refreshes the parent window's grid. Print and preview build twenty report parameters from the
 * current, possibly unsaved, field values.
 */
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;

namespace WindowsApplicationMain.OtherIncome
{
	/// <summary>
	/// 新增/修改收款单窗口
	/// </summary>
	public class FormInputOtherIncome : System.Windows.Forms.Form
	{
		//操作过程：
		//
		//正常新增过程：
		//1.窗口加载时如果OperatingNumber参数为空，则设置为新增状态
		//2.按窗口激活时候的流程
		//3.点击自动生成单号按钮自动生成一个新单号
		//4.输入收款单其它信息
		//5.检查是否重复
		//6.保存并新增或者保存并退出
		//
		//新增后修改过程：
		//1.窗口激活时，因为OperatingNumber参数不为空，所以直接加载收款单信息
		//2.输入收款单其它信息
		//3.修改
		//
		//修改方式：
		//1.选中要修改的收款单，点击界面上部的修改按钮打开修改窗口
		//2.按2中的修改过程修改

		#region 自动生成的代码

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The receipt number box; it is disabled in edit mode so the number passed to
		/// UpdateIncomeBaseInfo always matches the stored record.
		/// </summary>
		private System.Windows.Forms.TextBox textBoxIncomeID;
		private System.Windows.Forms.Button buttonNewIncomeID;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label10;
		/// <summary>
		/// Public, so code outside this form can read or set the abstract text directly.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxAbstract;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.ComboBox comboBoxBargainer;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox comboBoxStaff;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.DateTimePicker dateTimePickerIncomeDate;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button buttonCheckIncomeIDDup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxIncomeCategory;
		/// <summary>
		/// Public like textBoxAbstract; CheckData may overwrite its text with "0.00" when it is
		/// blank.
		/// </summary>
		public System.Windows.Forms.TextBox textBoxMoney;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox comboBoxAccount;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonSaveClose;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button buttonManagmentCategory;
		private System.Windows.Forms.Button buttonManagmentAccount;
		private System.Windows.Forms.Button buttonCalc;
        private System.Windows.Forms.Button buttonManagementStaff;
        private System.Windows.Forms.Button buttonManagementBargainer;
        private Button btPrintPreview;
        private Button btPrint;

		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets the
		/// base form release its controls and handle.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputOtherIncome));
			this.textBoxIncomeID = new System.Windows.Forms.TextBox();
			this.buttonNewIncomeID = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.buttonManagementBargainer = new System.Windows.Forms.Button();
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.textBoxAbstract = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.comboBoxStaff = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.dateTimePickerIncomeDate = new System.Windows.Forms.DateTimePicker();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonCalc = new System.Windows.Forms.Button();
			this.buttonManagmentAccount = new System.Windows.Forms.Button();
			this.buttonManagmentCategory = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.buttonCheckIncomeIDDup = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxIncomeCategory = new System.Windows.Forms.ComboBox();
			this.textBoxMoney = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.comboBoxAccount = new System.Windows.Forms.ComboBox();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonSaveClose = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.btPrintPreview = new System.Windows.Forms.Button();
			this.btPrint = new System.Windows.Forms.Button();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxIncomeID
			// 
			this.textBoxIncomeID.Location = new System.Drawing.Point(88, 17);
			this.textBoxIncomeID.Name = "textBoxIncomeID";
			this.textBoxIncomeID.Size = new System.Drawing.Size(135, 21);
			this.textBoxIncomeID.TabIndex = 3;
			this.textBoxIncomeID.TextChanged += new System.EventHandler(this.textBoxIncomeID_TextChanged);
			// 
			// buttonNewIncomeID
			// 
			this.buttonNewIncomeID.Location = new System.Drawing.Point(336, 16);
			this.buttonNewIncomeID.Name = "buttonNewIncomeID";
			this.buttonNewIncomeID.Size = new System.Drawing.Size(170, 23);
			this.buttonNewIncomeID.TabIndex = 7;
			this.buttonNewIncomeID.Text = "自动生成一个收款单编号";
			this.buttonNewIncomeID.Click += new System.EventHandler(this.buttonNewIncomeID_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonManagementBargainer);
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.textBoxAbstract);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.comboBoxBargainer);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.comboBoxStaff);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(7, 154);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(520, 168);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// buttonManagementBargainer
			// 
			this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementBargainer.Location = new System.Drawing.Point(317, 57);
			this.buttonManagementBargainer.Name = "buttonManagementBargainer";
			this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementBargainer.TabIndex = 29;
			this.buttonManagementBargainer.Text = "...";
			this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
			// 
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(485, 57);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 33;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(88, 88);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(418, 64);
			this.richTextBoxMemo.TabIndex = 35;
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
			this.textBoxAbstract.Size = new System.Drawing.Size(418, 21);
			this.textBoxAbstract.TabIndex = 25;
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
			// comboBoxBargainer
			// 
			this.comboBoxBargainer.Location = new System.Drawing.Point(88, 57);
			this.comboBoxBargainer.Name = "comboBoxBargainer";
			this.comboBoxBargainer.Size = new System.Drawing.Size(223, 20);
			this.comboBoxBargainer.TabIndex = 27;
			this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
			this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
			this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 23);
			this.label3.TabIndex = 2;
			this.label3.Text = "交款单位";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(394, 57);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(85, 20);
			this.comboBoxStaff.TabIndex = 31;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(344, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerIncomeDate
			// 
			this.dateTimePickerIncomeDate.Location = new System.Drawing.Point(88, 49);
			this.dateTimePickerIncomeDate.Name = "dateTimePickerIncomeDate";
			this.dateTimePickerIncomeDate.Size = new System.Drawing.Size(136, 21);
			this.dateTimePickerIncomeDate.TabIndex = 9;
			this.dateTimePickerIncomeDate.ValueChanged += new System.EventHandler(this.dateTimePickerIncomeDate_ValueChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.buttonManagmentCategory);
			this.groupBox1.Controls.Add(this.dateTimePickerIncomeDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.textBoxIncomeID);
			this.groupBox1.Controls.Add(this.buttonCheckIncomeIDDup);
			this.groupBox1.Controls.Add(this.buttonNewIncomeID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.comboBoxIncomeCategory);
			this.groupBox1.Controls.Add(this.textBoxMoney);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.comboBoxAccount);
			this.groupBox1.Location = new System.Drawing.Point(7, 34);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(520, 112);
			this.groupBox1.TabIndex = 1;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// buttonCalc
			// 
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(202, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
			// 
			// buttonManagmentAccount
			// 
			this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagmentAccount.Location = new System.Drawing.Point(485, 80);
			this.buttonManagmentAccount.Name = "buttonManagmentAccount";
			this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentAccount.TabIndex = 21;
			this.buttonManagmentAccount.Text = "...";
			this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
			// 
			// buttonManagmentCategory
			// 
			this.buttonManagmentCategory.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagmentCategory.Location = new System.Drawing.Point(485, 49);
			this.buttonManagmentCategory.Name = "buttonManagmentCategory";
			this.buttonManagmentCategory.Size = new System.Drawing.Size(21, 20);
			this.buttonManagmentCategory.TabIndex = 13;
			this.buttonManagmentCategory.Text = "...";
			this.buttonManagmentCategory.Click += new System.EventHandler(this.buttonManagmentCategory_Click);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(70, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "收款单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCheckIncomeIDDup
			// 
			this.buttonCheckIncomeIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckIncomeIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckIncomeIDDup.Location = new System.Drawing.Point(233, 16);
			this.buttonCheckIncomeIDDup.Name = "buttonCheckIncomeIDDup";
			this.buttonCheckIncomeIDDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckIncomeIDDup.TabIndex = 5;
			this.buttonCheckIncomeIDDup.Text = "检查是否重复";
			this.buttonCheckIncomeIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckIncomeIDDup.Click += new System.EventHandler(this.buttonCheckIncomeIDDup_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(15, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "收款日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(233, 48);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(55, 23);
			this.label8.TabIndex = 40;
			this.label8.Text = "收入分类";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxIncomeCategory
			// 
			this.comboBoxIncomeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxIncomeCategory.Location = new System.Drawing.Point(290, 49);
			this.comboBoxIncomeCategory.Name = "comboBoxIncomeCategory";
			this.comboBoxIncomeCategory.Size = new System.Drawing.Size(189, 20);
			this.comboBoxIncomeCategory.TabIndex = 11;
			this.comboBoxIncomeCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxIncomeCategory_SelectedIndexChanged);
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(88, 80);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(108, 21);
			this.textBoxMoney.TabIndex = 15;
			this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(70, 23);
			this.label4.TabIndex = 3;
			this.label4.Text = "收款金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(233, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(55, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "收款账户";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxAccount
			// 
			this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxAccount.Location = new System.Drawing.Point(290, 80);
			this.comboBoxAccount.Name = "comboBoxAccount";
			this.comboBoxAccount.Size = new System.Drawing.Size(189, 20);
			this.comboBoxAccount.TabIndex = 19;
			this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(220, 336);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 47;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(326, 336);
			this.buttonSaveClose.Name = "buttonSaveClose";
			this.buttonSaveClose.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveClose.TabIndex = 49;
			this.buttonSaveClose.Text = "保存并退出";
			this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(432, 336);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(93, 23);
			this.buttonCancel.TabIndex = 51;
			this.buttonCancel.Text = "取消";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(202, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(131, 23);
			this.label5.TabIndex = 43;
			this.label5.Text = "收款单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// btPrintPreview
			// 
			this.btPrintPreview.Location = new System.Drawing.Point(114, 336);
			this.btPrintPreview.Name = "btPrintPreview";
			this.btPrintPreview.Size = new System.Drawing.Size(93, 23);
			this.btPrintPreview.TabIndex = 39;
			this.btPrintPreview.Text = "打印预览";
			this.btPrintPreview.UseVisualStyleBackColor = true;
			this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
			// 
			// btPrint
			// 
			this.btPrint.Location = new System.Drawing.Point(8, 336);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(93, 23);
			this.btPrint.TabIndex = 37;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// FormInputOtherIncome
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(534, 371);
			this.ControlBox = false;
			this.Controls.Add(this.btPrintPreview);
			this.Controls.Add(this.btPrint);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonSaveClose);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputOtherIncome";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增收款单（一般收款）";
			this.Activated += new System.EventHandler(this.FormInputOtherIncome_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputOtherIncome_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputOtherIncome_KeyDown);
			this.Load += new System.EventHandler(this.FormInputOtherIncome_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#region  变量、构造函数、加载、激活

		//指明首次激活窗口事件是否已经发生
		private bool FirstActive = true;
		//指明当前正在操作的收款单号，如果为""则表明是新增收款单
		private string OperatingIncomeID = "";
		//指明收款单列表中正在操作的行，如果为-1则是新增收款单
		private int OperatingIncomeRow = -1;
		//指明数据是否被修改
		private bool DataModified = false;
		//父窗口
		private FormOtherIncome ParentWindow;
        /// <summary>
        /// Holds the report window built by the most recent print or preview; each call to
        /// generateFrmSKDPrint replaces it with a new instance.
        /// </summary>
        private FrmFKSKDPrint frmSKD = null;

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="FOI">父窗口</param>
		/// <param name="IncomeID">要修改的收款单编号，空表示是新增收款单</param>
		/// <param name="IncomeRow">要修改的收款单在流水列表中所在的行号，-1表示是新增收款单</param>
		public FormInputOtherIncome(FormOtherIncome FOI, string IncomeID, int IncomeRow)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// Kept so the save methods can push the new or changed receipt into the list window's
			// dataset and select its row.
			ParentWindow = FOI;
			// An empty string selects add mode everywhere in this form; any other value means edit
			// mode and disables the number box.
			OperatingIncomeID = IncomeID;
			// Used only in edit mode, as a row index into
			// FormMain.OtherIncome.IncomeListDS.Tables[0] in ShowIncomeBaseInfo.
			OperatingIncomeRow = IncomeRow;
		}

		//加载窗口
		private void FormInputOtherIncome_Load(object sender, System.EventArgs e)
		{
			//设置缺省输入法为系统提供的中文输入法
			ClassInterface.SetImeToHangul(this.Controls);

			//设置允许处理键盘事件
			this.KeyPreview = true;
		}

		//激活窗口
		private void FormInputOtherIncome_Activated(object sender, System.EventArgs e)
		{
			// Activated fires again whenever the form regains focus, for example after a message
			// box or a management dialog closes, so the flag limits loading and field setup to the
			// first time.
			if(FirstActive)
			{
				//设置为首次激活窗口标志为false
				FirstActive = false;

				// Without the staff permission the handler box and its management button stay
				// disabled, so the default staff name set below cannot be changed.
				if(!(FormMain.currentSelectStaffPermission))
				{
					buttonManagementStaff.Enabled = false;
					comboBoxStaff.Enabled = false;
				}
				
				//刷新
				this.Refresh();
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
				WaitMessage.Show();

				// Without the date permission the picker is locked here, and SaveIncomeBaseInfo
				// also replaces its value with the server time before saving.
				if(!(FormMain.currentStaffModifyDatePermission))
				{
					dateTimePickerIncomeDate.Enabled = false;
				}

				//禁用界面上的按钮
				EnableButtons(false);

				//读取员工列表
				LoadStaffList();
				//读取交款单位信息列表
				LoadBargainerList();
				//载入账户列表
				LoadAccountList();

				//装载收入分类列表
				LoadIncomeCategoryList();

				//启用界面上的按钮
				EnableButtons(true);

				// The wait message is hidden before the fields are filled, so any error box raised
				// while filling is not hidden behind it.
				WaitMessage.Hide();

				//如果是修改收款单，则显示收款单基本信息
				if(OperatingIncomeID != "")
				{
					//修改窗口名称
					this.Text = "修改收款单（一般收款）";

					//显示收款单基本信息
					ShowIncomeBaseInfo();

					//修改时收款单编号应该只读
					textBoxIncomeID.Enabled = false;
					//并禁用“检查是否重复”按钮
					buttonCheckIncomeIDDup.Enabled = false;
					//禁用“生成收款单编号”按钮
					buttonNewIncomeID.Enabled = false;
					//禁用“保存并新增”按钮
					buttonSaveNew.Enabled = false;
					
					//重设数据修改标记
					DataModified = false;

					// By this point ShowIncomeBaseInfo has run after all four lists were loaded,
					// which is needed because it selects combo box entries by text.
					comboBoxIncomeCategory.Focus();
				}
				//否则新增收款单
				else
				{
					//显示操作员登录的时候输入的经手人姓名
					ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					// The logged-in user's staff name is the default handler for a new receipt.
					comboBoxStaff.Text = UserInfo.StaffName;

					//交款单位及账户缺省选择第一个
					if (comboBoxBargainer.Items.Count > 0) comboBoxBargainer.SelectedIndex = 0;
					comboBoxAccount.SelectedIndex = 0;

					//收入分类缺省选择第一个
					if(comboBoxIncomeCategory.Items.Count > 0)
					{
						// Guarded because FillComboBox may produce an empty list; SelectedIndex 0
						// on an empty combo box would throw.
						comboBoxIncomeCategory.SelectedIndex = 0;
					}

					//生成一个收款单编号
					buttonNewIncomeID_Click(sender, e);
					
					//重设数据修改标记
					DataModified = false;
				}
			}
		}

		//启用/禁用界面按钮
		private void EnableButtons(bool State)
		{
			// Covers the seven action buttons; the form disables them during list loading so a
			// save or print cannot start against half-filled combo boxes.
			buttonCheckIncomeIDDup.Enabled = State;
			buttonNewIncomeID.Enabled = State;
			buttonSaveNew.Enabled = State;
			buttonSaveClose.Enabled = State;
			buttonCancel.Enabled = State;
            btPrint.Enabled = State;
            btPrintPreview.Enabled = State;
		}

		/// <summary>
		/// 载入员工列表
		/// </summary>
		private void GetStaffList()
		{
			// Loads the staff list and fills the handler box with the one-argument FillComboBox
			// overload, unlike LoadStaffList, which passes an extra argument of 1.
			string ErrorMessage = "";
			if(FormMain.Staff.Load(ref ErrorMessage))
			{
				FormMain.Staff.FillComboBox(ref comboBoxStaff);
			}
			else
			{
				// The fixed error code is appended after whatever message the load call returned,
				// so the user sees both.
				ErrorMessage = ErrorMessage + "错误代码：0505311102。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		#endregion

		#region 收款单基本信息


		//检查收款单编号是否重复
		private void buttonCheckIncomeIDDup_Click(object sender, System.EventArgs e)
		{
			// Validates the typed number without saving: an empty value, a value over 20
			// characters, an existing number and a failed query each give their own message.
			string ErrorMessage = "";

			//检查新的收款单编号是否合法
			string IncomeID = textBoxIncomeID.Text.Trim();
			if(IncomeID != "")
			{
				if(ClassData.CheckStringLength(IncomeID, 20, "收款单编号", ref ErrorMessage))
				{
					// A non-empty ErrorMessage after this call means the lookup itself failed, so
					// it is checked before the returned flag is trusted.
					bool TempExist = FormMain.OtherIncome.IncomeIDExist(IncomeID, ref ErrorMessage);
					if(ErrorMessage == "")
					{
						if(TempExist)
						{
							// The text is selected and focused so the user can type over the
							// duplicate number at once.
							MessageBox.Show(this, 
								"收款单编号 “" + IncomeID + "” 已经存在，请重新输入一个" + 
								"收款单编号，或让系统自动生成一个收款单编号。", 
								"收款单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

							//选中收款单编号输入框内的文字
							textBoxIncomeID.SelectAll();
							//给收款单编号输入框设置焦点
							textBoxIncomeID.Focus();
						}
						else
						{
							MessageBox.Show(this, 
								"收款单编号 “" + IncomeID + "” 有效，您可以输入收款单的其它信息了。", 
								"收款单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, 
							"检查收款单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

						//选中收款单编号输入框内的文字
						textBoxIncomeID.SelectAll();
						//给收款单编号输入框设置焦点
						textBoxIncomeID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, 
						"收款单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					//选中收款单编号输入框内的文字
					textBoxIncomeID.SelectAll();
					//给收款单编号输入框设置焦点
					textBoxIncomeID.Focus();
				}
			}
			else
			{
				// The empty case only moves focus; there is no text to select.
				MessageBox.Show(this, "“收款单编号”不能为空，请输入收款单编号。", 
					"检查收款单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				//给收款单编号输入框设置焦点
				textBoxIncomeID.Focus();
			}
		}


		//自动生成一个收款单编号
		private void buttonNewIncomeID_Click(object sender, System.EventArgs e)
		{
			// Asks FormMain.OtherIncome for a fresh number and puts it in the number box; setting
			// the text fires textBoxIncomeID_TextChanged, so callers reset DataModified
			// afterwards.
			string ErrorMessage = "";
			ClassWaitMessage WaitMessage = new ClassWaitMessage("正在生成数据，请稍候......");
			WaitMessage.Show();
			string TempString = FormMain.OtherIncome.GetNewIncomeID(ref ErrorMessage);
			WaitMessage.Hide();

			//将返回结果填入单号文本框
			textBoxIncomeID.Text = TempString;
			// An empty result is treated as failure whatever ErrorMessage says, and the message
			// from GetNewIncomeID is shown.
			if(textBoxIncomeID.Text == "")
			{
				MessageBox.Show(this, ErrorMessage, 
					"自动生成收款单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				
				//给单号输入框设置焦点
				textBoxIncomeID.Focus();
			}
			else
			{
				//给收款分类输入框设置焦点
				comboBoxIncomeCategory.Focus();
				// On success focus moves to the category box so the next required field is ready
				// for input.
				comboBoxIncomeCategory.SelectAll();
			}
		}


		//保存并新增
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// CheckData returns "" when every check passes; any other string is the full list of
			// problems to show.
			string ErrorMessage = CheckData();
			if(ErrorMessage == "")
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");

				// Unlike buttonSaveClose_Click, this path creates the wait message without calling
				// Show before saving.
				if(SaveIncomeBaseInfo(ref ErrorMessage))
				{
					// After a successful save the form is reset for the next receipt instead of
					// closing.
					WaitMessage.Hide();

					//清空所有输入框
					ClearInfo();

					//重新生成一个收款单编号
					buttonNewIncomeID_Click(sender, e);

					//给收入分类输入框设置焦点
					comboBoxIncomeCategory.Focus();

					//重设数据修改标记
					DataModified = false;
				}
				else
				{
					WaitMessage.Hide();

					// The save path's own message comes first and the fixed error code is added
					// after it.
					ErrorMessage = ErrorMessage + "错误代码：0505311127。保存收款单失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存收款单失败", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, 
					"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}


		//保存并退出
		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			//检查输入是否合法
			string ErrorMessage = CheckData();
			// On success SaveIncomeBaseInfo has already cleared DataModified, so the Close below
			// does not trigger the unsaved-data prompt in FormInputOtherIncome_FormClosing.
			if(ErrorMessage == "")
			{
				ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessage.Show();
				//保存收款单
				if(SaveIncomeBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					this.Close();
				}
				else
				{
					WaitMessage.Hide();

					ErrorMessage = ErrorMessage + "错误代码：0505311129。保存收款单失败。\n";
					MessageBox.Show(this, ErrorMessage, "保存收款单失败", 
						MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, 
					"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		//清空所有输入框
		private void ClearInfo()
		{
			// Clears the number first; buttonSaveNew_Click then calls buttonNewIncomeID_Click to
			// fill in a fresh one.
			textBoxIncomeID.Text = "";
			// Each combo box returns to its first entry, so at least one entry must exist in each;
			// the staff box gets the logged-in user's name again.
			comboBoxIncomeCategory.SelectedIndex = 0;
			comboBoxAccount.SelectedIndex = 0;
			comboBoxBargainer.SelectedIndex = 0;
			ClassUserInfo UserInfo = 
				new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			comboBoxStaff.Text = UserInfo.StaffName;
			
			// These assignments fire the change handlers and set DataModified, which
			// buttonSaveNew_Click clears once the reset is done.
			textBoxMoney.Text = "";
			richTextBoxMemo.Text = "";
			textBoxAbstract.Text = "";
		}


		//取消
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Closing goes through FormInputOtherIncome_FormClosing, which prompts to save if
			// DataModified is set; the Escape key also reaches here because this button is the
			// form's CancelButton.
			this.Close();
		}


		//检查输入是否合法
		private string CheckData()
		{
			// Starts with a header line; each failed check appends a line, and if nothing was
			// added the method returns "" to mean valid.
			string ErrorMessage = "请检查以下项目：\n";

			//检查收款单编号是否合法
			if(ClassData.CheckStringLength(textBoxIncomeID.Text, 20, 
				"收款单编号", ref ErrorMessage))
			{
				// The duplicate and empty checks run only when adding; in edit mode the number box
				// is disabled and the number must already exist.
				if(OperatingIncomeID == "")
				{
					// Checked again at save time even after a generated number, because the user
					// may have edited the generated value.
					if(textBoxIncomeID.Text != "")
					{
						//重复检查即便是在“生成”收款单编号之后也要进行检查，因为
						//用户可能会修改自动生成的收款单编号。
						if(IncomeIDDuplicate(textBoxIncomeID.Text))
						{
							ErrorMessage = ErrorMessage + "收款单编号 “" + 
								textBoxIncomeID.Text + "” 已经存在。\n";
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "“收款单编号”不能为空。\n";
					}
				}
			}

			// "- 请选择 -" is the placeholder text of the list, so it counts as no selection.
			if(comboBoxIncomeCategory.Text.Trim() == "" ||
				comboBoxIncomeCategory.Text == "- 请选择 -")
			{
				ErrorMessage = ErrorMessage + "“收入分类”不能为空。\n";
			}

			// A blank amount becomes "0.00", which the next check then rejects as not greater than
			// 0, so blank and zero give the same message; the assignment also sets DataModified.
			if(textBoxMoney.Text.Trim() == "")
			{
				textBoxMoney.Text = "0.00";
			}

			// Only a string that passes IsValidNumber is parsed, so decimal.Parse here and in the
			// insert and update methods does not get arbitrary text; for example "-5" parses but
			// fails the greater-than-zero rule.
			if(ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
			{
				decimal TempDecimal = decimal.Parse(textBoxMoney.Text.Trim());
				if(TempDecimal <= 0)
				{
					ErrorMessage = ErrorMessage + "“收款金额”必须是大于0的数字。\n";
				}
			}
			else
			{
				ErrorMessage = ErrorMessage + 
					"“收款金额”必须是不大于14位的数字" +
					"（不含正负号和小数点，小数点后最多支持6位）。\n";
			}

			if(comboBoxAccount.Text.Trim() == "" ||
				comboBoxAccount.Text == "- 请选择 -")
			{
				ErrorMessage = ErrorMessage + "“收款账户”不能为空。\n";
			}


			// The boolean results of these length checks are ignored; a failure only counts
			// through the text the helper adds to ErrorMessage, which the header comparison below
			// then detects.
			ClassData.CheckStringLength(comboBoxIncomeCategory.Text.Trim(), 20, 
				"收入分类", ref ErrorMessage);
			ClassData.CheckStringLength(comboBoxAccount.Text.Trim(), 20, 
				"收款账户", ref ErrorMessage);
			ClassData.CheckStringLength(textBoxAbstract.Text, 200, 
				"摘要", ref ErrorMessage);
			ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(), 100, 
				"交款单位", ref ErrorMessage);
			ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, 
				"经手人", ref ErrorMessage);
			ClassData.CheckStringLength(richTextBoxMemo.Text, 200, 
				"备注", ref ErrorMessage);

			// If no check added any text, the message is still just the header and validation has
			// passed.
			if(ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}

			return ErrorMessage;
		}

		//检查收款单编号是否重复
		private bool IncomeIDDuplicate(string IncomeID)
		{
			// Returns whether the number already exists; if the lookup itself fails, it shows the
			// error and returns false, so CheckData does not report a duplicate in that case.
			bool TempIncomeIDExist;
			string TempErrorMessage = "";
			TempIncomeIDExist = FormMain.OtherIncome.IncomeIDExist(IncomeID, ref TempErrorMessage);
			if(TempErrorMessage != "")
			{
				TempIncomeIDExist = false;
				TempErrorMessage = TempErrorMessage + "错误代码：0505311436。检查收款单编号失败。\n";
				MessageBox.Show(this, TempErrorMessage, 
					"检查收款单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}

			return TempIncomeIDExist;
		}

		//保存收款单基本信息
		private bool SaveIncomeBaseInfo(ref string ErrorMessage)
		{
			// Saving happens in two stages: list upkeep for staff and payer, then the receipt
			// itself; a failure in the first stage sets CanSaveIncomeBaseInfo to false and skips
			// the second.
			bool Successful = false;
			bool CanSaveIncomeBaseInfo = true;


			//保存经手人列表
			if(!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
			{
				// The user declining to restore a staff entry is not treated as an error here; the
				// message is cleared and saving continues.
				if(ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
				{
					ErrorMessage = "";
				}
				else
				{
					ErrorMessage = ErrorMessage + 
						"错误代码：0610080940。自动维护员工信息列表失败。\n";
					CanSaveIncomeBaseInfo = false;
				}
			}

			//交款单位列表
			if(CanSaveIncomeBaseInfo)
			{
				if(!FormMain.Bargainer.UpdateOtherBargainerList(ref comboBoxBargainer, ref ErrorMessage))
				{
					// A false result with an empty message is not treated as an error; only a
					// returned message stops the save.
					if(ErrorMessage != "")
					{
						ErrorMessage = ErrorMessage + 
							"错误代码：0610080941。自动维护交款单位列表失败。\n";
						CanSaveIncomeBaseInfo = false;
					}
				}
			}

			//新增编码以及日期选择器中的时间以由系统自动生成或指定
			string IncomeID = textBoxIncomeID.Text.Trim();
			//如果不允许修改单据日期
			if(!(FormMain.currentStaffModifyDatePermission))
			{
				// Users without the date permission always save with the server's current time,
				// whatever the picker shows; this assignment fires ValueChanged, which Successful
				// then clears on success.
				dateTimePickerIncomeDate.Value = FormMain.GetServerDateTime();
			}

			if(CanSaveIncomeBaseInfo)
			{
				//保存收款单基本信息
				//新增收款单
				if(OperatingIncomeID == "")
				{
					//保存收款单基本信息
					if(InsertIncomeBaseInfo(ref ErrorMessage))
					{
						Successful = true;
					}
				}
				//修改收款单
				else
				{
					//保存收款单基本信息
					if(UpdateIncomeBaseInfo(ref ErrorMessage))
					{
						Successful = true;
					}
				}
			}

			//如果保存成功，则清除数据修改标记
			if(Successful)
			{
				// On failure DataModified is left as it was, so a later close still offers to
				// save.
				DataModified = false;
			}


			return Successful;
		}

		//新增收款单基本信息
		private bool InsertIncomeBaseInfo(ref string ErrorMessage)
		{
			// Reads every field, maps placeholder texts to stored values, adds the record with the
			// fixed type "收款", then adds and selects the matching row in the parent window.
			bool Successful = false;

			//收款单编号
			string IncomeID = textBoxIncomeID.Text.Trim();
			//收款日期
			DateTime IncomeDate = dateTimePickerIncomeDate.Value;
			//往来单位
			string Bargainer = this.comboBoxBargainer.Text.Trim();
			// Both placeholder texts of the payer box are stored as an empty payer.
			if(Bargainer == "- 请选择 -" || Bargainer == "- 请输入或选择 -")
			{
				Bargainer = "";
			}
			//收入分类
			string IncomeCategory = comboBoxIncomeCategory.Text.Trim();
			//核算类别
			string SummaryCategory = GetSummaryCategory(IncomeCategory);
			//收款金额
			decimal IncomeMoney = 0;
			// CheckData has already turned a blank amount into "0.00" and rejected non-numbers, so
			// this guard only covers a direct call.
			if(textBoxMoney.Text.Trim() != "")
			{
				IncomeMoney = decimal.Parse(textBoxMoney.Text.Trim());
			}
			//摘要
			string Abstract = textBoxAbstract.Text;
			//收款账户
			string Account = comboBoxAccount.Text.Trim();
			//经手人
			string Staff = comboBoxStaff.Text.Trim();
			// An empty or placeholder handler is saved as " 未知经手人", with the same leading space
			// that comboBoxStaff_Leave writes into the box.
			if(Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
			{
				Staff = " 未知经手人";
			}
			//备注
			string Memo = richTextBoxMemo.Text;

			//新增收款单基本信息
			if(FormMain.OtherIncome.Add(IncomeID, IncomeDate, "收款", Bargainer, 
				IncomeCategory, SummaryCategory, IncomeMoney, Abstract, Account, Staff, Memo, ref ErrorMessage))
			{
				//增加用于显示收款单信息的dataSet
				ParentWindow.AddDS(IncomeID);
				//定位新增的收款单的行
				ParentWindow.SelectRow(IncomeID);

				// The parent's dataset and selection are updated only after the database add
				// succeeds.
				Successful = true;
			}
			
			return Successful;
		}

		//修改收款单基本信息
		private bool UpdateIncomeBaseInfo(ref string ErrorMessage)
		{
			// Mirrors InsertIncomeBaseInfo but calls Update, and passes IncomeID as both the old
			// and new number to UpdateDS because the number cannot change in edit mode.
			bool Successful = false;

			//收款单编号
			string IncomeID = textBoxIncomeID.Text.Trim();
			//收款日期
			DateTime IncomeDate = dateTimePickerIncomeDate.Value;
			//往来单位
			string Bargainer = this.comboBoxBargainer.Text.Trim();
			if(Bargainer == "- 请选择 -" || Bargainer == "- 请输入或选择 -")
			{
				Bargainer = "";
			}
			//收入分类
			string IncomeCategory = comboBoxIncomeCategory.Text.Trim();
			//核算类别
			string SummaryCategory = GetSummaryCategory(IncomeCategory);
			//收款金额
			decimal IncomeMoney = 0;
			if(textBoxMoney.Text.Trim() != "")
			{
				IncomeMoney = decimal.Parse(textBoxMoney.Text.Trim());
			}
			//摘要
			string Abstract = textBoxAbstract.Text;
			//收款账户
			string Account = comboBoxAccount.Text.Trim();
			//经手人
			string Staff = comboBoxStaff.Text.Trim();
			if(Staff == "" || Staff == "- 请选择 -" || Staff == "- 请输入或选择 -")
			{
				Staff = " 未知经手人";
			}
			//备注
			string Memo = richTextBoxMemo.Text;

			//更新收款单
			if(FormMain.OtherIncome.Update(IncomeID, IncomeDate, "收款", Bargainer, 
				IncomeCategory, SummaryCategory, IncomeMoney, Abstract, Account, Staff, Memo, ref ErrorMessage))
			{
				//更新ParentWindow.ds下的显示收款单信息的dataSet
				ParentWindow.UpdateDS(IncomeID, IncomeID, IncomeDate, "收款", Bargainer, 
					IncomeCategory, SummaryCategory, IncomeMoney, Abstract, Account, Staff, Memo);
				//显示被更改的收款单
				ParentWindow.SelectRow(IncomeID);

				// The parent grid is refreshed in place rather than reloaded, so its row matches
				// the values just saved.
				Successful = true;
			}

			return Successful;
		}

		//实现“修改收款单”操作
		//显示收款单基本信息
		//收入分类在显示此基本信息之前就应该被装载正确
		//交款单位也应该在此之前就被装载正确
		private void ShowIncomeBaseInfo()
		{
			//编号以及日期选择器中的时间
			textBoxIncomeID.Text = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["收款单编号"].ToString();
			// The stored date goes through its string form and is parsed back, so it must be text
			// that DateTime.Parse accepts under the current culture.
			dateTimePickerIncomeDate.Value = DateTime.Parse(FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["收款日期"].ToString());
			//往来单位
			ClassData.SetText(ref comboBoxBargainer, FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["交款单位"].ToString());
			//收入分类
			ClassData.SetText(ref comboBoxIncomeCategory, FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["收入分类"].ToString());
			//收款金额
			textBoxMoney.Text = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["收款金额"].ToString();
			// The raw amount from the dataset is reformatted by ClassData.MoneyFormat before
			// display.
			textBoxMoney.Text = ClassData.MoneyFormat(textBoxMoney.Text);
			//摘要
			textBoxAbstract.Text = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["摘要"].ToString();
			//收款账户
			ClassData.SetText(ref comboBoxAccount, FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["收款账户"].ToString());
			//经手人
			ClassData.SetText(ref comboBoxStaff, FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["经手人"].ToString());
			//备注
			richTextBoxMemo.Text = FormMain.OtherIncome.IncomeListDS.Tables[0].Rows[OperatingIncomeRow]["备注"].ToString();
		}

		#endregion

		#region 窗口事件

		//处理窗口快捷键
		private void FormInputOtherIncome_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			//按回车键 表单跳转到下一个控件
			if (e.KeyCode == Keys.Enter) 
			{
				// KeyPreview, set in FormInputOtherIncome_Load, lets the form see Enter before the
				// focused control, so Enter moves to the next control like Tab, including inside
				// the memo box.
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// 关闭窗口时检查数据是否已经被修改过且没有保存，
		/// 并根据用户选择对数据进行保存。
		/// </summary>
		private void FormInputOtherIncome_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Only prompts when some field changed since the last load, reset or successful save;
			// otherwise the form closes silently.
			if(DataModified)
			{
				//提示用户
				DialogResult Result = MessageBox.Show(this, 
					"数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel,
					MessageBoxIcon.Question);
				switch(Result)
				{
						//如果用户选择保存对数据的修改，则首先检查输入是否合法，然后进行保存。
						//保存过程中出现错误则取消关闭窗口。
					case DialogResult.Yes:
						// Choosing Yes runs the same validation and save as the save buttons; any
						// failure sets e.Cancel so the user stays on the form with the data
						// intact.
						string ErrorMessage = CheckData();
						if(ErrorMessage == "")
						{
							ClassWaitMessage WaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
							if(!SaveIncomeBaseInfo(ref ErrorMessage))
							{
								ErrorMessage = ErrorMessage + "错误代码：0506011338。保存收款单失败。\n";
								MessageBox.Show(this, ErrorMessage, "保存收款单失败", 
									MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								e.Cancel = true;
							}
							WaitMessage.Hide();
						}
						else
						{
							MessageBox.Show(this, ErrorMessage, 
								"提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							e.Cancel = true;
						}
						break;
						//如果用户选择不保存对数据的修改，则直接关闭窗口。
					case DialogResult.No:
						// Choosing No closes without saving.
						break;
						//如果用户选择取消关闭窗口操作，则取消关闭窗口
					case DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

		//运行收入分类管理
		private void buttonManagmentCategory_Click(object sender, System.EventArgs e)
		{
			//如果用户具备使用收入分类管理菜单的权限
			if(FormMain.MenuIncomeCategory.Enabled)
			{
				//显示收入分类管理窗口
				FormMain.ChoosedInComeCatagory = "";
				// ChoosedInComeCatagory is cleared before the dialog opens so that a category
				// chosen earlier is not taken as the current choice.
				WindowsApplicationMain.AccountInfo.FormIncomeCategory TempFormIncomeCatagory 
					= new WindowsApplicationMain.AccountInfo.FormIncomeCategory("选择");
				TempFormIncomeCatagory.MinimizeBox = false;
				TempFormIncomeCatagory.WindowState = FormWindowState.Normal;
				TempFormIncomeCatagory.StartPosition = FormStartPosition.CenterScreen;
				// After the modal dialog closes the list is reloaded, since categories may have
				// been added or changed, and then the choice is looked up.
				TempFormIncomeCatagory.ShowDialog(this);

				
				//装载收入分类列表
				LoadIncomeCategoryList();

				//如果选择了一个有效的收入分类则将其显示出来。
				ShowIncomeCategoryInList(FormMain.ChoosedInComeCatagory);

			}
			else
			{
				MessageBox.Show(this, "您没有使用收入分类管理功能的权限。", 
					"拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}		
		}

		//如果选择了一个有效的收入分类则将其显示出来。
		private void ShowIncomeCategoryInList(string IncomeCatagory)
		{
			// Matches the chosen name against the list trimmed and case-insensitively and selects
			// the first hit; for example " Rent " matches "RENT".
			bool IsExist = false;
			for(int i=0; i<this.comboBoxIncomeCategory.Items.Count; i++)
			{
				if(comboBoxIncomeCategory.Items[i].ToString().Trim().ToUpper() == 
					IncomeCatagory.Trim().ToUpper())
				{
					comboBoxIncomeCategory.SelectedIndex = i;
					IsExist = true;
					break;
				}
			}

			// If nothing matches, including when the dialog was closed without a choice and the
			// name is still "", the user is told the category is invalid.
			if(!IsExist)
			{
				MessageBox.Show(this, "您选择的收入分类无效，您只能选择状态为“有效”的收入分类。", 
					"选择无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				comboBoxIncomeCategory.Focus();
			}

		}

		//打开往来单位信息设置窗口
		private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
		{
			//如果用户具备使用其他往来单位管理菜单的权限
			if(FormMain.MenuOtherBargainer.Enabled)
			{
				// Same pattern as the category button, except that ChoosedBargainerName is not
				// cleared first and a missing match is not reported.
				WindowsApplicationMain.BargainerInfo.FormOtherBargainer FOB
					= new WindowsApplicationMain.BargainerInfo.FormOtherBargainer("选择");
				FOB.MinimizeBox = false;
				FOB.WindowState = FormWindowState.Normal;
				FOB.StartPosition = FormStartPosition.CenterScreen;
				FOB.ShowDialog(this);

				//装载往来单位信息列表
				LoadBargainerList();
				//显示选择的往来单位
				ShowBargainerInList(FormMain.ChoosedBargainerName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用其他往来单位基本信息管理功能的权限。", 
					"拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		//在列表中如果找到一个名称匹配的往来单位，则显示这个往来单位。
		private void ShowBargainerInList(string BargainerName)
		{
			// Trimmed, case-insensitive match; the first matching entry is selected, and if none
			// matches the current selection stays as it is.
			for(int i=0; i<this.comboBoxBargainer.Items.Count; i++)
			{
				if(comboBoxBargainer.Items[i].ToString().Trim().ToUpper() == 
					BargainerName.Trim().ToUpper())
				{
					comboBoxBargainer.SelectedIndex = i;
					break;
				}
			}
		}

		//启动计算器
		private void buttonCalc_Click(object sender, System.EventArgs e)
		{
			//运行Windows系统提供的计算器
			try
			{
				// Starts the system calculator as a separate process; any failure to start it only
				// shows a message.
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		//运行资金账户管理
		private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
		{
			//如果用户具备使用资金账户管理菜单的权限
			if(FormMain.MenuAccountInfo.Enabled)
			{
				//显示资金账户管理窗口
				WindowsApplicationMain.AccountInfo.FormAccountInfo FAI
					= new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
				// Same modal open, reload and select pattern as the payer button, driven by
				// FormMain.ChoosedAccountName.
				FAI.MinimizeBox = false;
				FAI.WindowState = FormWindowState.Normal;
				FAI.StartPosition = FormStartPosition.CenterScreen;
				FAI.ShowDialog(this);

				//装载资金账户列表
				LoadAccountList();
				//显示已经选择的资金账户
				ShowAccountInList(FormMain.ChoosedAccountName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", 
					"拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		//选择一个特定账户
		private void ShowAccountInList(string AccountName)
		{
			// Trimmed, case-insensitive match; with no match the account selection is left
			// unchanged.
			for(int i=0; i<this.comboBoxAccount.Items.Count; i++)
			{
				if(comboBoxAccount.Items[i].ToString().Trim().ToUpper() == 
					AccountName.Trim().ToUpper())
				{
					comboBoxAccount.SelectedIndex = i;
					break;
				}
			}
		}

		#endregion

		#region 窗口通用函数

		/// <summary>
		/// 装载资金账户信息列表。
		/// </summary>
		private void LoadAccountList()
		{
			// Each Load* method fills its combo box only when the shared list loads; on failure
			// the box keeps whatever it held before and the user sees the error with its code.
			string ErrorMessage = "";
			if(FormMain.Account.Load(ref ErrorMessage))
			{
				FormMain.Account.FillComboBox(ref comboBoxAccount);
			}
			else
			{
				ErrorMessage += "错误代码：0608111800。装载资金账户信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Loads the staff list and refills the handler box through the two-argument FillComboBox
		/// overload.
		/// </summary>
		private void LoadStaffList()
		{
			string ErrorMessage = "";
			if(FormMain.Staff.Load(ref ErrorMessage))
			{
				FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
			}
			else
			{
				ErrorMessage += "错误代码：0608111801。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// 装载其他往来单位信息列表。
		/// </summary>
		private void LoadBargainerList()
		{
			string ErrorMessage = "";
			if(FormMain.Bargainer.LoadOther(ref ErrorMessage))
			{
				// After filling, the first payer is selected when the list is not empty, so
				// reloading after the management dialog resets the box before ShowBargainerInList
				// runs.
				FormMain.Bargainer.FillOtherComboBox(ref comboBoxBargainer, 0);

				if(comboBoxBargainer.Items.Count > 0)
				{
					comboBoxBargainer.SelectedIndex = 0;
				}
			}
			else
			{
				ErrorMessage += "错误代码：0608111802。装载往来单位信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载往来单位信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// 装载收入分类信息列表。
		/// </summary>
		private void LoadIncomeCategoryList()
		{
			string ErrorMessage = "";
			if(FormMain.IncomeCategory.Load(ref ErrorMessage))
			{
				FormMain.IncomeCategory.FillComboBox(ref comboBoxIncomeCategory);
			}
			else
			{
				ErrorMessage += "错误代码：0608111803。装载收入分类信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载收入分类信息列表失败", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		#endregion

		#region 从其他窗口移植过来的经手人、往来单位相关的方法

		//经手人输入框焦点丧失事件--检查输入是否合法
		private void comboBoxStaff_Leave(object sender, System.EventArgs e)
		{
			//如果经手人为空，则设置其为“未知经手人”
			string StaffName = comboBoxStaff.Text.Trim();
			// Blank or placeholder text becomes " 未知经手人" on leaving the box, so a handler name
			// always exists when saving.
			if(StaffName == "" || StaffName == "- 请选择 -" || 
				StaffName == "- 请输入或选择 -")
			{
				comboBoxStaff.Text = " 未知经手人";
			}

			//如果不是按了取消按钮，则检查经手人是否合法
			if(this.ActiveControl != this.buttonCancel)
			{
				// The check is skipped when focus moved to the Cancel button, so cancelling does
				// not raise staff messages first.
				CheckStaff();
			}
		}
		
		//输入经手人（新增或修改）后检查输入是否合法
		private void CheckStaff()
		{
			// Checks the name length (20 at most) and then adds the name to the staff list if
			// needed; on any failure focus returns to the box with its text selected.
			string ErrorMessage = "";
			string TempStaffName = comboBoxStaff.Text.Trim();
			if(ClassData.CheckStringLength(TempStaffName, 20, "经手人", ref ErrorMessage))
			{
				//自动维护员工列表
				if(!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
				{
					// A declined restore here asks the user to choose a different name instead of
					// showing the raw error, unlike SaveIncomeBaseInfo, which lets the save
					// continue.
					if(ErrorMessage.IndexOf("用户取消恢复操作") > -1)
					{
						MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", 
							"提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
					else
					{
						MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", 
							MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}

					//选择经手人输入框里的文字
					comboBoxStaff.SelectAll();
					//光标定位于经手人下拉列表框中
					comboBoxStaff.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, ErrorMessage, "经手人无效", 
					MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				//选择经手人输入框里的文字
				comboBoxStaff.SelectAll();
				//光标定位于经手人下拉列表框中
				comboBoxStaff.Focus();
			}
		}

		//交款单位收入框焦点丧失事件--检查输入是否合法
		private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
		{
			// A blank payer is reset to the first entry, which assumes the list is not empty.
			if(this.comboBoxBargainer.Text.Trim() == "")
			{
				this.comboBoxBargainer.SelectedIndex = 0;
			}

			// A negative index means the typed text does not match an entry exactly, so it is
			// resolved through OtherDecode, which may return the matching payer row or null.
			if(this.comboBoxBargainer.SelectedIndex < 0)
			{
				string TempBargainer = comboBoxBargainer.Text.Trim();

				DataRow Row = FormMain.Bargainer.OtherBargainerListDS.Tables[0].NewRow();

				Row = FormMain.Bargainer.OtherDecode(TempBargainer);
				if(Row != null)
				{
					string TempString = Row["往来单位名称"].ToString();
					// The payer "POS零售客户" is shown as " 一般往来单位" instead.
					if(TempString.Trim() == "POS零售客户")
					{
						TempString = " 一般往来单位";
					}
					this.comboBoxBargainer.Text = TempString;
				}
				else
				{
					//如果用户按了取消按钮或往来单位管理按钮，则恢复缺省选择，不提示用户。
					if(this.ActiveControl == this.buttonCancel || this.ActiveControl == this.buttonManagementBargainer)
					{
						this.comboBoxBargainer.SelectedIndex = 0;
						return;
					}

					// Otherwise the user is told the entry is invalid and kept in the box with its
					// text selected.
					MessageBox.Show(this, 
						"您输入的交款单位名称或编码无效，请您重新选择或输入。\n\n" + 
						"您可以在列表中选择一个已有的交款单位，" + 
						"也可以输入该交款单位的名称或助记码（或其中的一部分）输入一个已有的交款单位。\n\n" + 
						"如果您现在想要新增一个交款单位，您可以点击交款单位下拉列表框右侧的三点按钮，" + 
						"打开业务往来单位管理窗口进行新增操作。", 
						"交款单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					//选择交款单位输入框里的文字
					comboBoxBargainer.SelectAll();
					//光标定位于交款单位下拉列表框中
					comboBoxBargainer.Focus();
				}
			}
		}

		//打开员工信息设置窗口
		private void buttonManagementStaff_Click(object sender, System.EventArgs e)
		{
			//如果用户具备使用员工信息管理菜单的权限
			if(FormMain.MenuStaffInfo.Enabled)
			{
				//显示员工信息管理窗口
				WindowsApplicationMain.StaffInfo.FormStaffInfo FStI
					= new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
				// Same modal open, reload and select pattern as the other management buttons,
				// driven by FormMain.ChoosedStaffName.
				FStI.MinimizeBox = false;
				FStI.WindowState = FormWindowState.Normal;
				FStI.StartPosition = FormStartPosition.CenterScreen;
				FStI.ShowDialog(this);

				//装载员工信息列表
				LoadStaffList();
				//显示选择的员工
				ShowStaffInList(FormMain.ChoosedStaffName);
			}
			else
			{
				MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", 
					"权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		//在列表中如果找到一个名称匹配的员工，则显示这个员工。
		private void ShowStaffInList(string StaffName)
		{
			// Trimmed, case-insensitive match; with no match the typed or selected staff name is
			// left as it is.
			for(int i=0; i<this.comboBoxStaff.Items.Count; i++)
			{
				if(comboBoxStaff.Items[i].ToString().Trim().ToUpper() == 
					StaffName.Trim().ToUpper())
				{
					comboBoxStaff.SelectedIndex = i;
					break;
				}
			}
		}

		/// <summary>
		/// 根据收款分类获取此分类对应的核算类别
		/// </summary>
		/// <param name="IncomeCategory">收款分类</param>
		/// <returns>核算类别</returns>
		private string GetSummaryCategory(string IncomeCategory)
		{
			// Scans the loaded category table for a trimmed, case-insensitive match on the
			// category name and returns that row's accounting class; with no match it returns "".
			string SummaryCategory = "";

			for(int i=0; i<FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows.Count; i++)
			{
				string TempIncomeCategory = FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["收入分类"].ToString();
				if(IncomeCategory.Trim().ToUpper() == TempIncomeCategory.Trim().ToUpper())
				{
					SummaryCategory = FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Rows[i]["核算类别"].ToString();
					break;
				}
			}

			return SummaryCategory;
		}

		#endregion

		#region 用来控制数据修改的事件

		//收款单编号更改
		private void textBoxIncomeID_TextChanged(object sender, System.EventArgs e)
		{
			// Each handler below only sets DataModified; programmatic changes fire them too, which
			// is why the load, reset and save paths clear the flag after filling the fields.
			DataModified = true;
		}

		//收款日期更改
		private void dateTimePickerIncomeDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//收款分类更改
		private void comboBoxIncomeCategory_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//收款金额更改
		private void textBoxMoney_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//收款账户更改
		private void comboBoxAccount_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//摘要更改
		private void textBoxAbstract_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//往来单位更改
		private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//经手人更改
		private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//备注更改
		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//往来单位更改
		private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

		//经手人更改
		private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}

        /// <summary>
        /// Builds a fresh report from the current fields and sends it straight to the printer in
        /// the system's bill mode, without showing the report window.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            generateFrmSKDPrint();

            ClassLibraryCommon.PrintReport cPrintReport = new ClassLibraryCommon.PrintReport();

            cPrintReport.printReport(frmSKD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        /// <summary>
        /// Builds a fresh report and shows it modally; both print paths use the form's current
        /// values, so unsaved edits appear on paper.
        /// </summary>
        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmSKDPrint();

            frmSKD.ShowDialog();
        }

        /// <summary>
        /// Fills twenty report parameters, indexes 0 to 19, from the company settings and the form
        /// fields; every branch below assigns its slots, so no array entry is left null.
        /// </summary>
        private void generateFrmSKDPrint()
        {
            Microsoft.Reporting.WinForms.ReportParameter[] parameters1 = new Microsoft.Reporting.WinForms.ReportParameter[20];
            parameters1[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            parameters1[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "收款");
            parameters1[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", textBoxIncomeID.Text.Trim());
            parameters1[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dateTimePickerIncomeDate.Value.ToShortDateString());

            //显示账户
            if (comboBoxAccount.Text == "- 请选择 -")
            {
                // The account placeholder is printed as "尚未指定".
                parameters1[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", "尚未指定");
            }
            else
            {
                parameters1[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", comboBoxAccount.Text.Trim());
            }

            parameters1[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
            parameters1[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "交款");
            //显示交款单位
            if (comboBoxBargainer.Text == "- 请输入或选择 -")
            {
                // Unlike the save path, only the "- 请输入或选择 -" placeholder is replaced here, by
                // "一般往来单位".
                parameters1[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "一般往来单位");
            }
            else
            {
                parameters1[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", (comboBoxBargainer.Text.Trim()));
            }
            //显示交款单位的电话和地址
            System.Data.DataRow[] rows1;
            if (comboBoxBargainer.Text.Trim() != "")
            {
                // Looks up the payer's phone and address by exact name; single quotes are doubled
                // so a name containing a quote stays a valid DataTable filter, for example "A'B"
                // becomes 往来单位名称='A''B'.
                rows1 = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                if (rows1.Length > 0)
                {
                    // A DBNull phone or address is printed as an empty string instead of being
                    // cast to string.
                    if (rows1[0]["联系电话"] == System.DBNull.Value)
                    {
                        parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    }
                    else
                    {
                        parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", (string)rows1[0]["联系电话"]);
                    }
                    if (rows1[0]["邮政地址"] == System.DBNull.Value)
                    {
                        parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    else
                    {
                        parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", (string)rows1[0]["邮政地址"]);
                    }
                }
                else
                {
                    // No matching payer row, or an empty payer name below, gives empty phone and
                    // address.
                    parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                }

            }
            else
            {
                parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }
            parameters1[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "收入");
            //显示分类内容（收入分类）
            if (comboBoxIncomeCategory.Text.Trim() == "- 请选择 -")
            {
                // The category placeholder is printed as "尚未指定".
                parameters1[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", "尚未指定");
            }
            else
            {
                parameters1[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", comboBoxIncomeCategory.Text.Trim());
            }
            // A valid amount is printed both as entered and converted by Money.GetCnString; an
            // invalid one prints "0" with an empty converted amount.
            if (ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
            {
                parameters1[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(textBoxMoney.Text.Trim()));
                parameters1[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", textBoxMoney.Text.Trim());
            }
            else
            {
                parameters1[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                parameters1[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
            }
            parameters1[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", textBoxAbstract.Text.Trim());
            parameters1[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", richTextBoxMemo.Text);
            parameters1[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            parameters1[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            //显示制单人
            ClassLibraryUserInfo.ClassUserInfo cUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The bill's preparer is always the logged-in user, while the handler comes from the
            // staff box.
            parameters1[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cUser.StaffName);
            //显示经手人
            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                // The staff placeholder is printed as "未知经手人" without the leading space used when
                // saving.
                parameters1[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                parameters1[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", comboBoxStaff.Text.Trim());
            }

            // The new report window replaces any earlier one held in frmSKD.
            frmSKD = new FrmFKSKDPrint(parameters1);
        }
        #endregion
    }
}
