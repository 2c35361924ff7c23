/*
 * A modal dialog that enters a new general payout voucher or edits an existing one. The
 * constructor only records the parent window, the voucher ID and its row. The first Activated
 * event loads the staff, payee, account and category lists from shared FormMain objects, then
 * either fills the inputs from the parent's cached row or sets defaults and generates a new ID.
 * Every input change sets one DataModified flag. The two save buttons and FormClosing all run
 * CheckData and then SavePayoutBaseInfo, which maintains the handler list, inserts or updates the
 * voucher, and then passes the result to the parent window. Print and preview build report
 * parameters from whatever the inputs currently show.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Drawing;
using ClassLibraryCommon;

namespace WindowsApplicationMain.OtherPayout
{
	/// <summary>
	/// FormInputOtherPayout 的摘要说明。
	/// </summary>
	public class FormInputOtherPayout : System.Windows.Forms.Form
	{
		/// <summary>
		/// 必需的设计器变量。
		/// </summary>
		private System.ComponentModel.IContainer components;
        private DateTimePicker dateTimePickerPayoutDate;
        private Label label1;
        private TextBox textBoxPayoutID;
        private Button buttonCheckPayoutIDDup;
        private Button buttonNewPayoutID;
        private Label label2;
        private Label label8;
        private ComboBox comboBoxPayoutCategory;
        /// <summary>
        /// Public, as is textBoxAbstract, so code outside the form can reach it. The other inputs
        /// are private.
        /// </summary>
        public TextBox textBoxMoney;
        private Label label4;
        private Label label7;
        private ComboBox comboBoxAccount;
        private Label label9;
        private ComboBox comboBoxBargainer;
        private Label label3;
        public TextBox textBoxAbstract;
        private RichTextBox richTextBoxMemo;
        private GroupBox groupBox2;
        private Label label10;
        private ComboBox comboBoxStaff;
        private Label label6;
        private Button buttonSaveNew;
        private Label label5;
        private GroupBox groupBox1;
        private Button buttonCancel;
        private Button buttonSaveClose;
        private Button buttonManagementBargainer;
        private Button buttonManagmentAccount;
        private Button buttonManagementStaff;
        private Button buttonManagmentCategory;
        private Button buttonCalc;
        /// <summary>
        /// True once any input has changed since the last load or save. FormClosing asks whether to
        /// save only when it is set.
        /// </summary>
        private bool DataModified;
        private Button btPrint;
        private Button btPrintPreview;
        /// <summary>
        /// Set once in the constructor. After each successful write it receives the added or
        /// changed voucher through AddDS or UpdateDS, followed by SelectRow.
        /// </summary>
        private FormOtherPayout ParentWindow;
		
        /// <summary>
        /// Activated fires every time the form regains focus, including after each child dialog or
        /// message box closes. This flag makes the loading below run only on the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Empty for a new voucher. It picks insert or update in SavePayoutBaseInfo, picks the
        /// setup branch on first activation, and decides whether CheckData runs the duplicate-ID
        /// check. Nothing changes it after construction, so after a save-and-new the next save
        /// still inserts.
        /// </summary>
        private string OperatingPayoutID = "";
        /// <summary>
        /// Read only by ShowPayoutBaseInfo. It is -1 for a new voucher, where that method is not
        /// called.
        /// </summary>
        private int OperatingPayoutRow = -1;
        /// <summary>
        /// Rebuilt from the current inputs on every print or preview.
        /// </summary>
        private WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmFKSKDPrint frmFKD;


		/// <summary>
		/// An empty PayoutID opens the form for a new voucher. A non-empty PayoutID opens an
		/// existing one. In that case PayoutRow must index the matching row of
		/// FormMain.OtherPayout.PayoutListDS.Tables[0].
		/// </summary>
		public FormInputOtherPayout(FormOtherPayout FOP,string PayoutID, int PayoutRow)
		{
			// Only creates the controls and wires their handlers. Loading waits for the first
			// Activated event.
			InitializeComponent();

            this.ParentWindow = FOP;
			this.OperatingPayoutID = PayoutID;
            this.OperatingPayoutRow = PayoutRow;

		}

		/// <summary>
		/// 清理所有正在使用的资源。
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputOtherPayout));
            this.dateTimePickerPayoutDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxPayoutID = new System.Windows.Forms.TextBox();
            this.buttonCheckPayoutIDDup = new System.Windows.Forms.Button();
            this.buttonNewPayoutID = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxPayoutCategory = new System.Windows.Forms.ComboBox();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxAbstract = new System.Windows.Forms.TextBox();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.buttonManagementBargainer = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.buttonManagmentCategory = new System.Windows.Forms.Button();
            this.buttonManagmentAccount = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPrintPreview = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dateTimePickerPayoutDate
            // 
            this.dateTimePickerPayoutDate.Location = new System.Drawing.Point(88, 49);
            this.dateTimePickerPayoutDate.Name = "dateTimePickerPayoutDate";
            this.dateTimePickerPayoutDate.Size = new System.Drawing.Size(136, 21);
            this.dateTimePickerPayoutDate.TabIndex = 7;
            this.dateTimePickerPayoutDate.ValueChanged += new System.EventHandler(this.dateTimePickerPayoutDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "付款单编号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxPayoutID
            // 
            this.textBoxPayoutID.Location = new System.Drawing.Point(88, 17);
            this.textBoxPayoutID.Name = "textBoxPayoutID";
            this.textBoxPayoutID.Size = new System.Drawing.Size(135, 21);
            this.textBoxPayoutID.TabIndex = 2;
            this.textBoxPayoutID.TextChanged += new System.EventHandler(this.textBoxPayoutID_TextChanged);
            // 
            // buttonCheckPayoutIDDup
            // 
            this.buttonCheckPayoutIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckPayoutIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckPayoutIDDup.Location = new System.Drawing.Point(233, 16);
            this.buttonCheckPayoutIDDup.Name = "buttonCheckPayoutIDDup";
            this.buttonCheckPayoutIDDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckPayoutIDDup.TabIndex = 3;
            this.buttonCheckPayoutIDDup.Text = "检查是否重复";
            this.buttonCheckPayoutIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckPayoutIDDup.Click += new System.EventHandler(this.buttonCheckPayoutIDDup_Click);
            // 
            // buttonNewPayoutID
            // 
            this.buttonNewPayoutID.Location = new System.Drawing.Point(336, 16);
            this.buttonNewPayoutID.Name = "buttonNewPayoutID";
            this.buttonNewPayoutID.Size = new System.Drawing.Size(170, 23);
            this.buttonNewPayoutID.TabIndex = 5;
            this.buttonNewPayoutID.Text = "自动生成一个付款单编号";
            this.buttonNewPayoutID.Click += new System.EventHandler(this.buttonNewPayoutID_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(15, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "付款日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(233, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 23);
            this.label8.TabIndex = 40;
            this.label8.Text = "支出分类";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxPayoutCategory
            // 
            this.comboBoxPayoutCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPayoutCategory.Location = new System.Drawing.Point(290, 49);
            this.comboBoxPayoutCategory.Name = "comboBoxPayoutCategory";
            this.comboBoxPayoutCategory.Size = new System.Drawing.Size(189, 20);
            this.comboBoxPayoutCategory.TabIndex = 9;
            this.comboBoxPayoutCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxPayoutCategory_SelectedIndexChanged);
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(88, 80);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(109, 21);
            this.textBoxMoney.TabIndex = 13;
            this.textBoxMoney.Leave += new System.EventHandler(this.textBoxMoney_Leave);
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 79);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(70, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "付款金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(233, 79);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 23);
            this.label7.TabIndex = 21;
            this.label7.Text = "付款账户";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.Location = new System.Drawing.Point(290, 80);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(189, 20);
            this.comboBoxAccount.TabIndex = 17;
            this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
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
            this.comboBoxBargainer.Size = new System.Drawing.Size(200, 20);
            this.comboBoxBargainer.TabIndex = 25;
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
            this.label3.Text = "收款单位";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxAbstract
            // 
            this.textBoxAbstract.Location = new System.Drawing.Point(88, 25);
            this.textBoxAbstract.Name = "textBoxAbstract";
            this.textBoxAbstract.Size = new System.Drawing.Size(418, 21);
            this.textBoxAbstract.TabIndex = 23;
            this.textBoxAbstract.TextChanged += new System.EventHandler(this.textBoxAbstract_TextChanged);
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(88, 88);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(418, 64);
            this.richTextBoxMemo.TabIndex = 33;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonManagementStaff);
            this.groupBox2.Controls.Add(this.buttonManagementBargainer);
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.label10);
            this.groupBox2.Controls.Add(this.textBoxAbstract);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.comboBoxBargainer);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.comboBoxStaff);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(6, 153);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 168);
            this.groupBox2.TabIndex = 21;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(485, 57);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 31;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // buttonManagementBargainer
            // 
            this.buttonManagementBargainer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementBargainer.Location = new System.Drawing.Point(294, 57);
            this.buttonManagementBargainer.Name = "buttonManagementBargainer";
            this.buttonManagementBargainer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBargainer.TabIndex = 27;
            this.buttonManagementBargainer.Text = "...";
            this.buttonManagementBargainer.Click += new System.EventHandler(this.buttonManagementBargainer_Click);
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
            // comboBoxStaff
            // 
            this.comboBoxStaff.Location = new System.Drawing.Point(375, 57);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(104, 20);
            this.comboBoxStaff.TabIndex = 29;
            this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
            this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
            this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(321, 56);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 23);
            this.label6.TabIndex = 5;
            this.label6.Text = "经手人";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(221, 344);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 45;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(201, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 23);
            this.label5.TabIndex = 49;
            this.label5.Text = "付款单";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCalc);
            this.groupBox1.Controls.Add(this.buttonManagmentCategory);
            this.groupBox1.Controls.Add(this.buttonManagmentAccount);
            this.groupBox1.Controls.Add(this.dateTimePickerPayoutDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxPayoutID);
            this.groupBox1.Controls.Add(this.buttonCheckPayoutIDDup);
            this.groupBox1.Controls.Add(this.buttonNewPayoutID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.comboBoxPayoutCategory);
            this.groupBox1.Controls.Add(this.textBoxMoney);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxAccount);
            this.groupBox1.Location = new System.Drawing.Point(6, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalc.Location = new System.Drawing.Point(203, 80);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(21, 20);
            this.buttonCalc.TabIndex = 15;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // buttonManagmentCategory
            // 
            this.buttonManagmentCategory.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentCategory.Location = new System.Drawing.Point(485, 49);
            this.buttonManagmentCategory.Name = "buttonManagmentCategory";
            this.buttonManagmentCategory.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentCategory.TabIndex = 11;
            this.buttonManagmentCategory.Text = "...";
            this.buttonManagmentCategory.Click += new System.EventHandler(this.buttonManagmentCategory_Click);
            // 
            // buttonManagmentAccount
            // 
            this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentAccount.Location = new System.Drawing.Point(485, 80);
            this.buttonManagmentAccount.Name = "buttonManagmentAccount";
            this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentAccount.TabIndex = 19;
            this.buttonManagmentAccount.Text = "...";
            this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(433, 344);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(93, 23);
            this.buttonCancel.TabIndex = 49;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(327, 344);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveClose.TabIndex = 47;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(9, 344);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(93, 23);
            this.btPrint.TabIndex = 35;
            this.btPrint.Text = "打印";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btPrintPreview
            // 
            this.btPrintPreview.Location = new System.Drawing.Point(115, 344);
            this.btPrintPreview.Name = "btPrintPreview";
            this.btPrintPreview.Size = new System.Drawing.Size(93, 23);
            this.btPrintPreview.TabIndex = 37;
            this.btPrintPreview.Text = "打印预览";
            this.btPrintPreview.UseVisualStyleBackColor = true;
            this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
            // 
            // FormInputOtherPayout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(532, 379);
            this.Controls.Add(this.btPrintPreview);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonSaveClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputOtherPayout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增付款单（一般付款）";
            this.Activated += new System.EventHandler(this.FormInputOtherPayout_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputOtherPayout_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputOtherPayout_KeyDown);
            this.Load += new System.EventHandler(this.FormInputOtherPayout_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private void FormInputOtherPayout_Load(object sender, System.EventArgs e)
		{

            ClassInterface.SetImeToHangul(this.Controls);
            // Without KeyPreview, the form's KeyDown handler would not see keys pressed inside
            // child controls, and Enter would not move focus.
            this.KeyPreview = true;
		}

		private void FormInputOtherPayout_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				// Cleared before any loading. Message boxes and dialogs raised below reactivate
				// the form when they close, and this stops them from entering the block again.
				FirstActive=false;
                


                //用户权限检查
                if (FormMain.currentSelectStaffPermission == false)
                {
                    // Without permission to pick staff, the handler box and its management button
                    // are both locked. A new voucher then keeps the logged-in user's name set
                    // further down, and an edited one keeps its stored handler.
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;

                }

                // Repaints the form before the lists load and block the UI thread.
                this.Refresh();

                // Shown before the four list loads and hidden after the branch below. If a load
                // fails, its error box appears while this message is still up.
                ClassWaitMessage WM = new ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();

				// Without date permission the picker is locked. SavePayoutBaseInfo later
				// overwrites the date with the server time.
				if (FormMain.currentStaffModifyDatePermission==false)
					this.dateTimePickerPayoutDate.Enabled=false;

                // The buttons stay off while the lists load. One of the branches below turns them
                // back on.
                EnableButtons(false);

				//Load StaffList
				LoadStaffList();

				//Load BargainerList;
				LoadBargainerList();

				//Load AccountList;
				LoadAccountList();

				//Load PayoutCategoryList;
				LoadPayoutCategoryList();
				

				// A non-empty ID means an existing voucher. It is shown from the cached row, and
				// its ID controls are then locked.
				if (this.OperatingPayoutID != "")
				{
					this.Text="修改付款单（一般付款）";
                    ShowPayoutBaseInfo();
					// EnableButtons also turns the ID buttons and save-and-new back on. That is
					// why the lines that follow switch them off again.
					EnableButtons(true);
					// The ID cannot change while editing, because the update and the parent list
					// both look the record up by the text in this box.
					this.textBoxPayoutID.Enabled = false;
					this.buttonCheckPayoutIDDup.Enabled = false;
					this.buttonNewPayoutID.Enabled = false;
					

                    // Save-and-new only makes sense for new vouchers.
                    this.buttonSaveNew.Enabled = false;
					// Filling the controls in ShowPayoutBaseInfo fires their change handlers and
					// sets DataModified. It is cleared here so that opening a voucher and closing
					// it at once does not ask to save.
					DataModified = false;
				}
				else
				{
					// The default handler is the logged-in user's staff name, read from the
					// session's user info string.
					ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
					comboBoxStaff.Text = UserInfo.StaffName;

					// Setting index 0 assumes each list holds at least one item. On an empty list
					// this assignment throws ArgumentOutOfRangeException.
					if (comboBoxBargainer.Items.Count > 0) comboBoxBargainer.SelectedIndex = 0;
					comboBoxAccount.SelectedIndex = 0;
					if (comboBoxPayoutCategory.Items.Count > 0) comboBoxPayoutCategory.SelectedIndex = 0;

                    // This is the same routine as the button. It fills in the ID and moves focus
                    // to the category box.
                    this.buttonNewPayoutID_Click(sender, e);

                    // Setting the new ID and the default selections above fires change handlers.
                    // The flag is reset after them so a fresh, untouched form closes without a
                    // prompt.
                    DataModified = false;
                    // The command buttons come on only after the new ID has been put in place.
                    EnableButtons(true);
                }

                WM.Hide();

                // Both branches end with focus on the category box. In the new branch this also
                // moves focus away from the ID box when ID generation failed and had focused it.
                this.comboBoxPayoutCategory.Focus();
			}
		}


        /// <summary>
        /// Only the ID and command buttons change here. Input boxes and management buttons are left
        /// as they are.
        /// </summary>
        private void EnableButtons(bool State)
        {

            this.buttonCheckPayoutIDDup.Enabled = State;

            this.buttonNewPayoutID.Enabled = State;

            // This button is re-enabled here in edit mode too, so the edit branch must switch it
            // off after this call.
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
            this.btPrint.Enabled = State;
            this.btPrintPreview.Enabled = State;
        }


        /// <summary>
        /// Load StaffList
        /// </summary>
        private void LoadStaffList()
        {
            // All four loaders follow the same pattern. Load refreshes the shared FormMain object,
            // and only on success is the combo box refilled. On failure the box keeps its previous
            // items, and the error text is shown with a fixed code appended.
            string ErrorInfo = "";
            if (FormMain.Staff.Load(ref ErrorInfo) == true)
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0506021540。装载员工信息列表失败。\n";

                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "装载员工信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Load BargainerList
        /// </summary>
        private void LoadBargainerList()
        {
            string ErrorInfo = "";
            if (FormMain.Bargainer.LoadOther(ref ErrorInfo) == true)
            {
                // The payee box is reset to its first entry after every reload. Reopening the
                // payee dialog therefore resets the box before ShowBargainerInList applies the
                // chosen name.
                FormMain.Bargainer.FillOtherComboBox(ref comboBoxBargainer, 0);
               
                if (comboBoxBargainer.Items.Count > 0)
                {
                    comboBoxBargainer.SelectedIndex = 0;
                }
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0506021541。装载往来单位信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "装载往来单位信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Load AccountList
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorInfo = "";
            if (FormMain.Account.Load(ref ErrorInfo) == true)
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0506021542。装载资金账户信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "装载资金账户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }
        
        /// <summary>
        /// Load PayOutCategoryList
        /// </summary>
        private void LoadPayoutCategoryList()
        {
            string ErrorInfo = "";
            if (FormMain.PayoutCategory.Load(ref ErrorInfo) == true)
            {
                FormMain.PayoutCategory.FillComboBox(ref comboBoxPayoutCategory);
            }
            else
            {
                ErrorInfo = ErrorInfo + "错误代码：0506021543。装载支出分类信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "装载支出分类信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void buttonCheckPayoutIDDup_Click(object sender, System.EventArgs e)
        {
            string ErrorInfo = "";

            // The ID is trimmed before every check here, and the trimmed text is also the value
            // that gets saved.
            string PayoutID = textBoxPayoutID.Text.Trim();

            if (PayoutID != "")
            {
                // The length check runs before the database lookup, so an ID over 20 characters
                // never reaches PayoutIDExist. CheckStringLength puts the reason into ErrorInfo.
                if (ClassLibraryCommon.ClassData.CheckStringLength(PayoutID, 20, "付款单编号", ref ErrorInfo) == true)
                {
                    
                    bool Exist = FormMain.OtherPayout.PayoutIDExist(PayoutID, ref ErrorInfo);
                    // Success is judged by ErrorInfo staying empty. Exist is only meaningful in
                    // that case.
                    if (ErrorInfo == "")
                    {
                        if (Exist == true)
                        {
                            System.Windows.Forms.MessageBox.Show(this, "付款单编号 “" + PayoutID + "” 已经存在，请重新输入一个付款单编号，或让系统自动生成一个付款单编号。", "付款单编号重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            // Selecting the text lets the user type straight over the duplicate.
                            textBoxPayoutID.SelectAll();
                            textBoxPayoutID.Focus();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, "付款单编号 “" + PayoutID + "” 有效，您可以输入付款单的其它信息了。", "付款单编号有效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "检查付款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        textBoxPayoutID.SelectAll();
                        textBoxPayoutID.Focus();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "付款单编号无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    textBoxPayoutID.SelectAll();
                    textBoxPayoutID.Focus();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "“付款单编号”不能为空，请输入付款单编号。", "检查付款单编号是否重复失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                textBoxPayoutID.Focus();
            }
        }

        private void buttonNewPayoutID_Click(object sender, System.EventArgs e)
        {
            string ErrorInfo = "";

            // The wait message covers only the database call and is hidden before any message box
            // appears.
            ClassLibraryCommon.ClassWaitMessage WM = new ClassWaitMessage("正在生成数据，请稍候......");
            WM.Show();
            // An empty result means generation failed, and the reason is in ErrorInfo.
            string PayoutID = FormMain.OtherPayout.GetNewPayoutID(ref ErrorInfo);
            WM.Hide();

            // The result is written even when it is empty, which clears any ID typed earlier. The
            // empty box is then the sign that generation failed.
            textBoxPayoutID.Text=PayoutID;
            if (textBoxPayoutID.Text == "")
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "自动生成付款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                textBoxPayoutID.Focus();
            }
            else
            {
                comboBoxPayoutCategory.Focus();
                comboBoxPayoutCategory.SelectAll();
            }
          
        }

        /// <summary>
        /// After a successful save the form is cleared and given a new ID. It stays in new-voucher
        /// mode, so the next save inserts again. The flag is reset last, because clearing and ID
        /// generation both fire change handlers.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            // Validation comes first. While CheckData returns any text, nothing is saved and no
            // new ID is generated.
            string ErrorInfo = CheckData();
            if (ErrorInfo == "")
            {
                ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");
                
                if (SavePayoutBaseInfo(ref ErrorInfo) == true)
                {
                    WM.Hide();
                    // ClearInfo empties the ID before a new one is generated. A failed generation
                    // therefore leaves the box empty rather than still holding the ID just saved.
                    ClearInfo();
                    // Calls the ID button's handler directly, so the wait message and any failure
                    // box come from that handler.
                    buttonNewPayoutID_Click(sender, e);
                    this.comboBoxPayoutCategory.Focus();
                    DataModified = false;
                }
                else
                {
                    WM.Hide();
                    ErrorInfo = ErrorInfo + "错误代码：0506021544。保存付款单失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "保存付款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void buttonSaveClose_Click(object sender, System.EventArgs e)
        {
            // Same validate-then-save order as save-and-new. Here a successful save closes the
            // form instead of clearing it.
            string ErrorInfo = CheckData();
            if (ErrorInfo == "")
            {
                ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");
                WM.Show();
                if (SavePayoutBaseInfo(ref ErrorInfo) == true)
                {
                    WM.Hide();
                    // SavePayoutBaseInfo cleared DataModified, so the FormClosing handler closes
                    // without asking again.
                    this.Close();
                }
                else
                {
                    WM.Hide();
                    ErrorInfo = ErrorInfo + "错误代码：0506021545。保存付款单失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "保存付款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }

                
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Resets every input to the state a new voucher starts in: the first entry of each list,
        /// the logged-in user as handler, and empty text boxes. The date is left as it was. As with
        /// the defaults in the Activated handler, each list must hold at least one item.
        /// </summary>
        private void ClearInfo()
        {
            textBoxPayoutID.Text = "";
            comboBoxPayoutCategory.SelectedIndex = 0;
            comboBoxAccount.SelectedIndex = 0;
            comboBoxBargainer.SelectedIndex = 0;
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            comboBoxStaff.Text = UserInfo.StaffName;
            textBoxMoney.Text = "";
            richTextBoxMemo.Text = "";
            textBoxAbstract.Text = "";
        }

        private void buttonCancel_Click(object sender, System.EventArgs e)
        {
            // Close goes through FormClosing, so unsaved changes still bring up the save prompt.
            this.Close();
        }

        /// <summary>
        /// Returns "" when the form is valid; otherwise it returns the list of problems found. The
        /// duplicate and empty-ID checks run only for a new voucher. A length failure on the ID
        /// skips them, because its message is already added.
        /// </summary>
        private string CheckData()
        {
            // CheckStringLength appends its own line to this text when a value is too long, so it
            // shares one accumulator with the rules below.
            string ErrorInfo = "请检查以下项目：\n";

            // The ID is measured untrimmed here but saved trimmed, so trailing spaces count toward
            // the 20-character limit.
            if (ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPayoutID.Text.ToString(), 20, "付款单编号", ref ErrorInfo))//判断字符串长度
            {
                // Editing skips both checks. The ID box is locked and the ID already belongs to
                // the voucher being updated.
                if (OperatingPayoutID == "")
                {
                    if (this.textBoxPayoutID.Text.Trim() != "")
                    {
                        // Only an ID that already exists adds a line. This is the same lookup that
                        // buttonCheckPayoutIDDup_Click uses.
                        if (this.PayoutIDDuplicate(this.textBoxPayoutID.Text.Trim()) == true)
                        {
                            ErrorInfo = ErrorInfo + "付款单编号 “" + this.textBoxPayoutID.Text.Trim() + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        ErrorInfo = ErrorInfo + "“付款单编号”不能为空。\n";
                    }
                }
            }

          

            // The placeholder entry counts as empty, the same as blank text.
            if (this.comboBoxPayoutCategory.Text.Trim() == "" || this.comboBoxPayoutCategory.Text == "- 请选择 -")
            {
                ErrorInfo = ErrorInfo + "“支出分类”不能为空。\n";
            }
            
            // A blank amount is written back into the box as "0.00". It then fails the
            // greater-than-zero rule with that message rather than the format message. This also
            // marks the form as modified.
            if (this.textBoxMoney.Text.Trim() == "")
            {
                this.textBoxMoney.Text = "0.00";
            }
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()) == true)
            {
                // IsValidNumber has already accepted the text, so the parse is expected to
                // succeed. For example, "12.50" passes, while "0" and "-3" fail the rule below.
                Decimal tempdec = Decimal.Parse(this.textBoxMoney.Text.Trim());
                if (tempdec <= 0)
                {
                    ErrorInfo = ErrorInfo + "“付款金额”必须是大于0的数字。\n";
                }
            }
            else
            {
                ErrorInfo = ErrorInfo + "“付款金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
           
            if (this.comboBoxAccount.Text.Trim() == "" || this.comboBoxAccount.Text == "- 请选择 -")
            {
                ErrorInfo = ErrorInfo + "“付款账户”不能为空。\n";
            }
           
            

            // Length limits: category 20, account 20, summary 200, payee 100, handler 20, memo
            // 200. Summary and memo are measured untrimmed because they are saved untrimmed.
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxPayoutCategory.Text.Trim(), 20, "支出分类", ref ErrorInfo);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxAccount.Text.Trim(), 20, "付款账户", ref ErrorInfo);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAbstract.Text, 200, "摘要", ref ErrorInfo);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxBargainer.Text.Trim(), 100, "收款单位", ref ErrorInfo);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorInfo);
            ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref ErrorInfo);

            // The header alone means every check passed, so the caller gets an empty string. The
            // callers treat only "" as valid. Any non-empty result is the header followed by one
            // line per problem.
            if (ErrorInfo == "请检查以下项目：\n")
            {
                ErrorInfo = "";
            }

            return ErrorInfo;
        }

        /// <summary>
        /// 检查PayoutID重复
        /// </summary>
        /// <param name="PayoutID">付款单编号</param>
        /// <returns>true 如果已经存在该付款单编号；否则为false</returns>
        private bool PayoutIDDuplicate(string PayoutID)
        {
            string ErrorInfo = "";
            bool Result = FormMain.OtherPayout.PayoutIDExist(PayoutID, ref ErrorInfo);
            if (ErrorInfo != "")
            {
                // A failed lookup is reported to the user here and returned as false. Callers
                // cannot tell it apart from an ID that is free, so the insert itself becomes the
                // final check.
                Result = false;
                ErrorInfo = ErrorInfo + "错误代码：0506021550。检查付款单编号失败。\n";
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "检查付款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

            return Result;
        }

        /// <summary>
        /// The handler's name goes through UpdateList before the voucher is written, so a newly
        /// typed handler is maintained first. A real failure there stops the save. Returns true
        /// only when the insert or update succeeded.
        /// </summary>
        private bool SavePayoutBaseInfo(ref string ErrorMessage)
        {
            // Result stays false unless the insert or update reports success. CanSave records
            // whether handler maintenance allows that write to be attempted at all.
            bool Result = false;
            bool CanSave = true;

            // UpdateList gets the combo box by reference and reports failure through its return
            // value and ErrorMessage.
            if (FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage) == false)
            {
                // A cancelled restore is recognised only by this exact text inside the message
                // from UpdateList. The save then goes on with the error cleared. If that wording
                // changes, this branch and the one in CheckStaff stop matching.
                if (ErrorMessage.IndexOf("用户取消恢复操作") >= 0)
                {
                    ErrorMessage = "";
                }
                else
                {
                    // Clearing CanSave stops both writes. ErrorMessage carries the reason back to
                    // the caller, which appends its own code and shows it.
                    ErrorMessage = ErrorMessage + "错误代码：0610080940。自动维护员工信息列表失败。\n";
                    CanSave = false;
                }
            }

            string PayoutID = this.textBoxPayoutID.Text.Trim();
            // Without permission to change the date, the voucher is stamped with the server's time
            // on every save. This replaces whatever the picker showed. The change also sets
            // DataModified again, which only a successful save clears.
            if (FormMain.currentStaffModifyDatePermission == false)
            {
                dateTimePickerPayoutDate.Value = FormMain.GetServerDateTime();
            }

            if (CanSave == true)
            {
                // OperatingPayoutID, not the text in the ID box, decides between insert and
                // update.
                if (OperatingPayoutID == "")
                {
                    if (this.InsertPayoutBaseInfo(ref ErrorMessage) == true)
                    {
                        Result = true;
                    }
                }
                else
                {
                    if (this.UpdatePayoutBaseInfo(ref ErrorMessage) == true)
                    {
                        Result = true;
                    }
                }
            }

            if (Result == true)
            {
                // Apart from the load paths and save-and-new's reset, this is the only place the
                // flag is cleared. A failed save leaves it set, so closing still prompts.
                DataModified = false;
            }

            return Result;
        }

        private bool InsertPayoutBaseInfo(ref string ErrorMessage)
        {
            bool Result = false;

            string pPayoutID = this.textBoxPayoutID.Text.Trim();
            // The picker's value is read after SavePayoutBaseInfo may have replaced it with the
            // server time.
            DateTime pPayoutDate = this.dateTimePickerPayoutDate.Value;
            string pBargainerName = this.comboBoxBargainer.Text.Trim();
            // The placeholder entries mean no payee, so they are stored as an empty name.
            if (pBargainerName == "- 请选择 -" || pBargainerName == "- 请输入或选择 -")
            {
                pBargainerName = "";
            }
            string pPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            // Empty when the category is not in the loaded category list.
            string pSummaryCategory = GetSummaryCategory(pPayoutCategory);
            decimal pPayoutMoney = 0;
            // CheckData runs before every save and rewrites a blank amount. The zero default only
            // applies if this is reached without it.
            if (this.textBoxMoney.Text.Trim() != "")
            {
                // Decimal.Parse uses the current culture, as the parse in CheckData does, so a
                // value that passed validation reads the same here.
                pPayoutMoney = Decimal.Parse(this.textBoxMoney.Text.Trim());
            }
            string pAbstract = this.textBoxAbstract.Text;
            string pPayInAccountName = this.comboBoxAccount.Text.Trim();
            string pStaffName = this.comboBoxStaff.Text.Trim();
            if (pStaffName == "" || pStaffName == "- 请选择 -" || pStaffName == "- 请输入或选择 -")
            {
                // The leading space matches the value written by comboBoxStaff_Leave. Keep the two
                // literals identical.
                pStaffName = " 未知经手人";
            }
            string pMemo = this.richTextBoxMemo.Text;

            // Arguments are passed by position and must follow the order of OtherPayout.Add's
            // parameters. The type is fixed to 付款.
            if (FormMain.OtherPayout.Add(pPayoutID, pPayoutDate, "付款", pBargainerName, pPayoutCategory, pSummaryCategory, pPayoutMoney, pAbstract, pPayInAccountName, pStaffName, pMemo, ref ErrorMessage) == true)
            {
                // The parent list is changed only after the database add has succeeded. On failure
                // neither the list nor the selection moves.
                ParentWindow.AddDS(pPayoutID);
                // Moves the parent's selection to the new voucher by its ID.
                ParentWindow.SelectRow(pPayoutID);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Maps the inputs the same way InsertPayoutBaseInfo does. A placeholder or default changed
        /// in one of the two methods has to be changed in the other as well.
        /// </summary>
        private bool UpdatePayoutBaseInfo(ref string ErrorMessage)
        {
            bool Result = false;

            string pPayoutID = this.textBoxPayoutID.Text.Trim();
            DateTime pPayoutDate = this.dateTimePickerPayoutDate.Value;
            string pBargainerName = this.comboBoxBargainer.Text.Trim();
            if (pBargainerName == "- 请选择 -" || pBargainerName == "- 请输入或选择 -")
            {
                pBargainerName = "";
            }
            string pPayoutCategory = this.comboBoxPayoutCategory.Text.Trim();
            // Looked up again on every save from the category list loaded at activation. An edited
            // voucher is therefore saved with the accounting class that list currently gives its
            // category.
            string pSummaryCategory = GetSummaryCategory(pPayoutCategory);
            decimal pPayoutMoney = 0;
            if (this.textBoxMoney.Text.Trim() != "")
            {
                pPayoutMoney = Decimal.Parse(this.textBoxMoney.Text.Trim());
            }
            string pAbstract = this.textBoxAbstract.Text;
            string pPayInAccountName = this.comboBoxAccount.Text.Trim();
            string pStaffName = this.comboBoxStaff.Text.Trim();
            if (pStaffName == "" || pStaffName == "- 请选择 -" || pStaffName == "- 请输入或选择 -")
            {
                pStaffName = " 未知经手人";
            }
            string pMemo = this.richTextBoxMemo.Text;

            // The update is keyed by the text in the locked ID box, which ShowPayoutBaseInfo
            // filled from the cached row.
            if (FormMain.OtherPayout.Update(pPayoutID, pPayoutDate, "付款", pBargainerName, pPayoutCategory, pSummaryCategory, pPayoutMoney, pAbstract, pPayInAccountName, pStaffName, pMemo, ref ErrorMessage) == true)
            {
                // The ID is passed twice with the same value, since the ID box is locked while
                // editing.
                ParentWindow.UpdateDS(pPayoutID, pPayoutID, pPayoutDate, "付款", pBargainerName, pPayoutCategory, pPayoutMoney, pAbstract, pPayInAccountName, pStaffName, pMemo);
                ParentWindow.SelectRow(pPayoutID);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// Fills the form from the parent's cached list at OperatingPayoutRow, not from the
        /// database. The row must still be the one the voucher ID belongs to. The column names must
        /// match that dataset. The date is parsed from its string form using the current culture.
        /// </summary>
        private void ShowPayoutBaseInfo()
        {
            // Every field reads the same row. If OperatingPayoutRow is out of range, the first
            // Rows lookup throws before any control has been set.
            this.textBoxPayoutID.Text = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["付款单编号"].ToString();
            this.dateTimePickerPayoutDate.Value = DateTime.Parse(FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["付款日期"].ToString());

            ClassLibraryCommon.ClassData.SetText(ref comboBoxBargainer, FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["收款单位"].ToString());
            ClassLibraryCommon.ClassData.SetText(ref comboBoxPayoutCategory, FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["支出分类"].ToString());
            // The amount is written raw and then rewritten through MoneyFormat, so TextChanged
            // fires twice here. The caller clears DataModified afterwards.
            this.textBoxMoney.Text = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["付款金额"].ToString();
            this.textBoxMoney.Text = ClassLibraryCommon.ClassData.MoneyFormat(this.textBoxMoney.Text);
            this.textBoxAbstract.Text = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["摘要"].ToString();
            ClassLibraryCommon.ClassData.SetText(ref comboBoxAccount, FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["支出账户"].ToString());
            ClassLibraryCommon.ClassData.SetText(ref comboBoxStaff, FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["经手人"].ToString());
            this.richTextBoxMemo.Text = FormMain.OtherPayout.PayoutListDS.Tables[0].Rows[OperatingPayoutRow]["备注"].ToString();
        }


        /// <summary>
        /// KeyPreview, set in Load, routes keys to the form first. Enter therefore becomes a Tab
        /// and moves focus to the next control.
        /// </summary>
        private void FormInputOtherPayout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The key is not marked handled, so the focused control can still receive Enter as
                // well.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Yes validates and saves. Invalid data or a failed save cancels the close and keeps the
        /// form open. No discards the changes. Cancel keeps the form open. Escape reaches here too,
        /// through CancelButton.
        /// </summary>
        private void FormInputOtherPayout_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Acts only when the flag is set. Closing after a save-and-close or after an untouched
            // load goes straight through.
            if (DataModified == true)
            {
                System.Windows.Forms.DialogResult dr = MessageBox.Show(this,"数据尚未保存，是否保存对数据的修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

                switch (dr)
                {
                    case System.Windows.Forms.DialogResult.Yes:
                        string ErrorInfo = CheckData();
                        if (ErrorInfo == "")
                        {
                            ClassLibraryCommon.ClassWaitMessage WM = new ClassWaitMessage("正在保存数据，请稍候......");
                            if (SavePayoutBaseInfo(ref ErrorInfo) == false)
                            {
                                ErrorInfo = ErrorInfo + "错误代码：0506021555。保存付款单失败。\n";
                                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "保存付款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                                // Cancelling the close keeps the form open with DataModified still
                                // set, so a later close asks again.
                                e.Cancel = true;
                            }

                            WM.Hide();
                        }
                        else
                        {
                            System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                            e.Cancel = true;
                        }
                        break;
                    case System.Windows.Forms.DialogResult.No:
                        // No closes without saving. The flag is left as it is because the form is
                        // going away.
                        break;
                    // Closing the question box with its own close button also returns Cancel, so
                    // that keeps the form open too.
                    case System.Windows.Forms.DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                    default:
                        break;
                }
            }
        }

        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            // The enabled state of the main menu item serves as the permission check.
            if (FormMain.MenuStaffInfo.Enabled == true)
            {

                // After this modal dialog closes, the chosen name is read from
                // FormMain.ChoosedStaffName.
                WindowsApplicationMain.StaffInfo.FormStaffInfo FormStaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                FormStaffInfo.MinimizeBox = false;
                FormStaffInfo.WindowState = FormWindowState.Normal;
                FormStaffInfo.StartPosition = FormStartPosition.CenterScreen;
                FormStaffInfo.ShowDialog(this);

                // The dialog may add, rename or remove entries, so the list is reloaded before the
                // chosen name is selected.
                LoadStaffList();
                // ChoosedStaffName is not reset before the dialog opens, so whatever it holds when
                // the dialog closes is applied. A name that matches no item leaves the selection
                // as it was.
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Matches by trimmed, case-insensitive text. If no item matches, the current selection is
        /// left as it is.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                // For example, a chosen name " abc " matches the item "ABC", because both sides
                // are trimmed and upper-cased.
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    // Selecting the item fires the change handlers and marks the form modified.
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        private void buttonCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Starts the calculator as a separate process. Nothing is read back from it into
                // the form.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                // Any exception from Process.Start is caught and reported with the same fixed
                // message.
                System.Windows.Forms.MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
        {
            // As with staff, the enabled state of the main menu item serves as the permission
            // check.
            if (FormMain.MenuAccountInfo.Enabled == true)
            {
                WindowsApplicationMain.AccountInfo.FormAccountInfo FormAccountInfo = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                FormAccountInfo.MinimizeBox = false;
                FormAccountInfo.WindowState = FormWindowState.Normal;
                FormAccountInfo.StartPosition = FormStartPosition.CenterScreen;
                FormAccountInfo.ShowDialog(this);

                // Reloaded before selecting, for the same reason as the staff list.
                // ChoosedAccountName is not cleared beforehand either.
                LoadAccountList();
                ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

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

        private void buttonManagmentCategory_Click(object sender, System.EventArgs e)
        {
            if (FormMain.MenuPayoutCategory.Enabled == true)
            {
                // Cleared so that a category chosen on an earlier visit to the dialog is not
                // applied again.
                FormMain.ChoosedPayOutCatagory = "";
                WindowsApplicationMain.AccountInfo.FormPayoutCategory FormPayoutCategory = new WindowsApplicationMain.AccountInfo.FormPayoutCategory("选择");
                FormPayoutCategory.MinimizeBox = false;
                FormPayoutCategory.WindowState = FormWindowState.Normal;
                FormPayoutCategory.StartPosition = FormStartPosition.CenterScreen;
                FormPayoutCategory.ShowDialog(this);

                LoadPayoutCategoryList();
                // A choice the reloaded list does not hold triggers the message below.
                ShowPayoutCategoryInList(FormMain.ChoosedPayOutCatagory);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有使用支出分类管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }

        }

        private void ShowPayoutCategoryInList(string PayOutCatagory)
        {
            // If the dialog closed without a choice, the cleared empty name matches no item unless
            // an item's trimmed text is empty, and the invalid-choice message appears.
            bool Exist = false;
            for (int i = 0; i < this.comboBoxPayoutCategory.Items.Count; i++)
            {
                // Matching is trimmed and case-insensitive, as in the other methods that select a
                // chosen name.
                if (this.comboBoxPayoutCategory.Items[i].ToString().Trim().ToUpper() == PayOutCatagory.Trim().ToUpper())
                {
                    this.comboBoxPayoutCategory.SelectedIndex = i;
                    Exist = true;
                    break;
                }
            }
            // The message says only categories marked valid can be chosen. It assumes the reloaded
            // list holds only those.
            if (Exist == false)
            {
                System.Windows.Forms.MessageBox.Show(this, "您选择的支出分类无效，您只能选择状态为“有效”的支出分类。", "选择无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                this.comboBoxPayoutCategory.Focus();
            }
        }

        private void buttonManagementBargainer_Click(object sender, System.EventArgs e)
        {
            // The menu item's enabled state gates the payee dialog in the same way.
            if (FormMain.MenuOtherBargainer.Enabled == true)
            {
                WindowsApplicationMain.BargainerInfo.FormOtherBargainer FormOtherBargainer = new WindowsApplicationMain.BargainerInfo.FormOtherBargainer("选择");
                FormOtherBargainer.MinimizeBox = false;
                FormOtherBargainer.WindowState = FormWindowState.Normal;
                FormOtherBargainer.StartPosition = FormStartPosition.CenterScreen;
                FormOtherBargainer.ShowDialog(this);

                LoadBargainerList();
                ShowBargainerInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有使用其他往来单位基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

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

        private void textBoxMoney_Leave(object sender, System.EventArgs e)
        {
        }

        private void comboBoxStaff_Leave(object sender, System.EventArgs e)
        {
            // Blank or placeholder text becomes the unknown-handler value before the check, so
            // CheckStaff and a later save both see a concrete name.
            string pStaffName = comboBoxStaff.Text.Trim();
            if (pStaffName == "" || pStaffName == "- 请选择 -" || pStaffName == "- 请输入或选择 -")
            {
                // Setting Text fires TextChanged and marks the form modified even if the user
                // typed nothing.
                comboBoxStaff.Text = " 未知经手人";
            }
            // The staff check is skipped when focus is moving to Cancel, so cancelling is not
            // blocked by a validation message. This relies on ActiveControl already naming the
            // control that receives focus while Leave runs.
            if (this.ActiveControl != this.buttonCancel)
            {
                CheckStaff();
            }
        }

        /// <summary>
        /// Validates the handler name when focus leaves the box. A name over 20 characters or a
        /// failed list update shows a message and sends focus back into the box.
        /// </summary>
        private void CheckStaff()
        {
            string ErrorInfo = "";
            string StaffName = comboBoxStaff.Text.Trim();

            if (ClassLibraryCommon.ClassData.CheckStringLength(StaffName,20, "经手人", ref ErrorInfo) == true)
            {
                // UpdateList runs here as well as in SavePayoutBaseInfo, so a newly typed name is
                // maintained when the box is left and again on save.
                if (FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorInfo) == false)
                {
                    // The user declined to restore an earlier handler with this name, so a
                    // different name is needed.
                    if (ErrorInfo.IndexOf("用户取消恢复操作") > -1)
                    {
                        System.Windows.Forms.MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(ErrorInfo, "自动维护经手人列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                    comboBoxStaff.SelectAll();
                    // Taking focus back from inside the Leave chain keeps the user in the box
                    // until the name is accepted.
                    comboBoxStaff.Focus();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, ErrorInfo, "经手人无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
        {
            // A blank payee falls back to the first list item before the lookup below.
            if (this.comboBoxBargainer.Text.Trim() == "")
            {
                comboBoxBargainer.SelectedIndex = 0;
            }
            // A negative index means the typed text matches no list item. OtherDecode then tries
            // to resolve it as a payee name or code. A hit replaces the text with the payee's full
            // name.
            if (this.comboBoxBargainer.SelectedIndex < 0)   //新输入的往来单位
            {
                //检查输入的收款单位名称或编码是否有效
                string Search = comboBoxBargainer.Text.Trim();
                DataRow Result = FormMain.Bargainer.OtherDecode(Search);
                if (Result != null)
                {
                    // Only the name column is taken from the row. The phone and address for
                    // printing are looked up again by name in generateFrmFKDPrint.
                    string BargainerName = Result["往来单位名称"].ToString();
                    // The typed code or fragment is replaced by the canonical name, which is the
                    // value that gets saved.
                    this.comboBoxBargainer.Text = BargainerName;
                }
                else
                {
                    // Leaving for Cancel or for the management button resets the payee to the
                    // first item without a message. The user can then close the form or open the
                    // payee dialog instead of being held in the box.
                    if (this.ActiveControl == this.buttonCancel || this.ActiveControl == this.buttonManagementBargainer)
                    {
                        this.comboBoxBargainer.SelectedIndex = 0;
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "您输入的收款单位名称或编码无效，请您重新选择或输入。"
                            + "\n\n" + "您可以在列表中选择一个已有的收款单位，也可以输入该收款单位的名称或助记码（或其中的一部分）输入一个已有的收款单位。"
                            + "\n\n" + "如果您现在想要新增一个收款单位，您可以点击收款单位下拉列表框右侧的三点按钮，打开其他往来单位管理窗口进行新增操作。",
                            "收款单位名称或编码无效" , System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);

                        this.comboBoxBargainer.SelectAll();
                        this.comboBoxBargainer.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// 获得支出类别对应的核算类别
        /// </summary>
        /// <param name="PayoutCategory">支出分类</param>
        /// <returns>核算类别的名称</returns>
        private string GetSummaryCategory(string PayoutCategory)
        {
            // Takes the first trimmed, case-insensitive match. It returns "" if no category
            // matches.
            string Result = "";

            for (int i = 0; i < FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows.Count; i++)
            {
                string PayoutCategoryName = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[i]["支出分类"].ToString();
                // For example, "Fuel " matches a row holding "FUEL" and returns that row's 核算类别.
                // If several rows differ only in case, the first one wins.
                if (PayoutCategory.Trim().ToUpper() == PayoutCategoryName.Trim().ToUpper())
                {
                    Result = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Rows[i]["核算类别"].ToString();
                    break;
                }
            }

            return Result;
        }

        /// <summary>
        /// Every input's change handler sets this flag, including for changes made by code. Each
        /// load path clears it afterwards.
        /// </summary>
        private void textBoxPayoutID_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void dateTimePickerPayoutDate_ValueChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxPayoutCategory_SelectedIndexChanged(object sender, System.EventArgs e)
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

        private void comboBoxStaff_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            // Typing into the editable payee box fires TextChanged without SelectedIndexChanged,
            // which is why both events are wired to set the flag.
            DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        /// <summary>
        /// The slip is built from what is on screen, so unsaved edits are printed as shown.
        /// </summary>
        private void btPrint_Click(object sender, System.EventArgs e)
        {
            generateFrmFKDPrint();
            ClassLibraryCommon.PrintReport prtReport = new ClassLibraryCommon.PrintReport();
            // Prints from the LocalReport of the newly built form without showing it. BillMode is
            // passed through to printReport unchanged.
            prtReport.printReport(frmFKD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void btPrintPreview_Click(object sender, System.EventArgs e)
        {
            generateFrmFKDPrint();
            // The preview is modal and shows the form just built.
            frmFKD.ShowDialog();
        }

        /// <summary>
        /// Builds all 20 report parameters, indices 0 to 19, each set exactly once. Their names
        /// must match the report definition. Each call makes a new print form and replaces the
        /// previous reference.
        /// </summary>
        private void generateFrmFKDPrint()
        {
            Microsoft.Reporting.WinForms.ReportParameter[] parameter = new Microsoft.Reporting.WinForms.ReportParameter[20];
            parameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            parameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "付款");
            parameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxPayoutID.Text.Trim());
            // The short date uses the current culture's format.
            parameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerPayoutDate.Value.ToShortDateString());
            // Placeholder selections print as "尚未指定" rather than the prompt text.
            if (this.comboBoxAccount.Text == "- 请选择 -")
            {
                parameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", "尚未指定");
            }
            else
            {
                parameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", this.comboBoxAccount.Text.Trim());
            }
            // The print date comes from the local clock. The voucher date may have come from the
            // server.
            parameter[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
            parameter[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "收款");
            if (this.comboBoxBargainer.Text == "- 请输入或选择 -")
            {
                parameter[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "一般往来单位");
            }
            else
            {
                parameter[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", this.comboBoxBargainer.Text.Trim());
            }
            // An empty payee skips the lookup and prints an empty phone and address.
            if (this.comboBoxBargainer.Text.Trim() != "")
            {
                // Single quotes are doubled because the name goes inside a quoted DataTable.Select
                // literal. For example, O'Neil becomes 往来单位名称='O''Neil'. Without this, a name with
                // a quote would break the filter expression.
                DataRow[] dr = FormMain.Bargainer.OtherBargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                // A name with no row in OtherBargainerListDS also prints both fields empty.
                if (dr.Length > 0)
                {
                    // A DBNull is checked before the cast, because casting DBNull to string
                    // throws.
                    if (dr[0]["联系电话"] == System.DBNull.Value)
                    {
                        parameter[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    }
                    else
                    {
                        // dr[0] is the first of any rows that share this name.
                        parameter[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", (string)dr[0]["联系电话"]);
                    }
                    if (dr[0]["邮政地址"] == System.DBNull.Value)
                    {
                        parameter[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    else
                    {
                        parameter[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", (string)dr[0]["邮政地址"]);
                    }
                }
                else
                {
                    parameter[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    parameter[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                }
            }
            else
            {
                parameter[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                parameter[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
            }

            parameter[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "支出");
            if (comboBoxPayoutCategory.Text.Trim() == "- 请选择 -")
            {
                parameter[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", "尚未指定");
            }
            else
            {
                parameter[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", comboBoxPayoutCategory.Text.Trim());
            }
            // Text that is not a valid number prints as "0", with the amount-in-words field left
            // empty.
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
            {
                // GetCnString gets the same trimmed text as the 金额 field, so the amount in words
                // and the figure come from one value.
                parameter[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                parameter[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", this.textBoxMoney.Text.Trim());
            }
            else
            {
                parameter[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                parameter[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
            }
            // The summary is trimmed for printing, though it is saved untrimmed. The memo below
            // prints as typed.
            parameter[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());
            parameter[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", richTextBoxMemo.Text);
            parameter[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            parameter[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The person who made the slip is the logged-in user. This can differ from the handler
            // chosen on the form.
            parameter[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", UserInfo.StaffName);
            // The slip shows "未知经手人" without the leading space used when saving.
            if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                parameter[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                // Any other text, including a blank, prints exactly as it stands after trimming.
                parameter[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());
            }

            // Print and preview both read frmFKD right after this call, so neither uses it before
            // it has been set.
            frmFKD = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmFKSKDPrint(parameter);
        }
	}
}
