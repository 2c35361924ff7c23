/*
 * Enters a new return-of-loaned-money voucher, or edits one picked in the parent
 * FormReturnLoanMoney list, through the shared data objects on FormMain. The constructor only
 * stores the parent, the voucher ID and its row. The first Activated event loads the staff,
 * bargainer and account lists, then either fills the fields from the parent dataset row (edit) or
 * sets defaults and fetches a new ID (new). Both save buttons run CheckData and then
 * SaveReturnLoanMoneyBaseInfo, which maintains the staff and bargainer lists, adds or updates the
 * voucher and refreshes the parent list. Every change handler sets DataModified, which loading and
 * saving clear and FormClosing reads to prompt for unsaved changes. Print and preview build a
 * report from whatever the fields hold at click time.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Windows.Forms;
using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport;
using WindowsApplicationMain.Report.TALREFENReport.WinForm;
using Microsoft;
using Microsoft.Reporting.WinForms;
using ClassLibraryUserInfo;


namespace WindowsApplicationMain.ReturnLoanMoney
{
	/// <summary>
	/// 功能：新增一个还入资金单
	/// </summary>
    public class FormInputReturnLoanMoney : Form
    {
        /// <summary>
        /// Designer component container, released by Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        # region  参数定义
        /// <summary>
        ///	FirstActive参数 为真代表第一次成为活动窗口
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// DataModified参数	是否更改参数
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// ParentWindow参数	父窗体
        /// </summary>
        private FormReturnLoanMoney ParentWindow;
        
        /// <summary>
        /// OperatingReturnLoanMoneyID系统操作的还入资金单编号
        /// </summary>
        private string OperatingReturnLoanMoneyID = "";
        /// <summary>
        /// OperatingReturnLoanMoneyRow 系统操作的还入资金单行
        /// </summary>
        private int OperatingReturnLoanMoneyRow = -1;
        #endregion
        private DateTimePicker dateTimePickerReturnLoanMoneyDate;
        private Label label1;
        private TextBox textBoxReturnLoanMoneyID;
        private Button buttonCheckReturnLoanMoneyIDDup;
        private Button buttonNewReturnLoanMoneyID;
        private Label label2;
        public TextBox textBoxMoney;
        private Label label4;
        private Label label7;
        private ComboBox comboBoxAccount;
        private Label label3;
        private ComboBox comboBoxBargainer;
        public TextBox textBoxAbstract;
        private Label label9;
        private ComboBox comboBoxStaff;
        private RichTextBox richTextBoxMemo;
        private GroupBox groupBox2;
        private Label label10;
        private Label label6;
        private Button buttonCancel;
        private Label label5;
        private GroupBox groupBox1;
        private Button buttonSaveNew;
        private Button buttonSaveClose;
        private Button buttonManagementStaff;
        private Button buttonCalc;
        private Button buttonManagmentAccount;
        private Button buttonManagementBargainer;
        private Button btPrintPreview;
        private Button btPrint;
        /// <summary>
        /// Print dialog rebuilt by generateFrmMoneyHRD before every print or preview, so it always
        /// reflects the current field values.
        /// </summary>
        private FrmMoneyJRHCJCHRDPrint frmMoneyHRD;

        /// <summary>
        /// Disposes the designer container before the base form cleanup.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		/// <summary>
		/// Designer layout. Every editable control's change event is wired to a handler that sets
		/// DataModified. buttonCancel is both the form's CancelButton and a DialogResult.Cancel
		/// button, so Esc triggers it. ControlBox is false, so the form has no title-bar close box
		/// and closes through the buttons. comboBoxAccount is a DropDownList that accepts only
		/// listed items, while the bargainer and staff combos accept free text that their Leave
		/// handlers check.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputReturnLoanMoney));
			this.dateTimePickerReturnLoanMoneyDate = new System.Windows.Forms.DateTimePicker();
			this.label1 = new System.Windows.Forms.Label();
			this.textBoxReturnLoanMoneyID = new System.Windows.Forms.TextBox();
			this.buttonCheckReturnLoanMoneyIDDup = new System.Windows.Forms.Button();
			this.buttonNewReturnLoanMoneyID = new System.Windows.Forms.Button();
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
			this.buttonManagementStaff = new System.Windows.Forms.Button();
			this.label10 = new System.Windows.Forms.Label();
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
			// dateTimePickerReturnLoanMoneyDate
			// 
			this.dateTimePickerReturnLoanMoneyDate.Location = new System.Drawing.Point(128, 49);
			this.dateTimePickerReturnLoanMoneyDate.Name = "dateTimePickerReturnLoanMoneyDate";
			this.dateTimePickerReturnLoanMoneyDate.Size = new System.Drawing.Size(112, 21);
			this.dateTimePickerReturnLoanMoneyDate.TabIndex = 9;
			this.dateTimePickerReturnLoanMoneyDate.ValueChanged += new System.EventHandler(this.dateTimePickerReturnLoanMoneyDate_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "还入资金单编号";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxReturnLoanMoneyID
			// 
			this.textBoxReturnLoanMoneyID.Location = new System.Drawing.Point(128, 17);
			this.textBoxReturnLoanMoneyID.Name = "textBoxReturnLoanMoneyID";
			this.textBoxReturnLoanMoneyID.Size = new System.Drawing.Size(112, 21);
			this.textBoxReturnLoanMoneyID.TabIndex = 3;
			this.textBoxReturnLoanMoneyID.TextChanged += new System.EventHandler(this.textBoxReturnLoanMoneyID_TextChanged);
			// 
			// buttonCheckReturnLoanMoneyIDDup
			// 
			this.buttonCheckReturnLoanMoneyIDDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckReturnLoanMoneyIDDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckReturnLoanMoneyIDDup.Location = new System.Drawing.Point(248, 16);
			this.buttonCheckReturnLoanMoneyIDDup.Name = "buttonCheckReturnLoanMoneyIDDup";
			this.buttonCheckReturnLoanMoneyIDDup.Size = new System.Drawing.Size(96, 23);
			this.buttonCheckReturnLoanMoneyIDDup.TabIndex = 5;
			this.buttonCheckReturnLoanMoneyIDDup.Text = "检查是否重复";
			this.buttonCheckReturnLoanMoneyIDDup.UseVisualStyleBackColor = false;
			this.buttonCheckReturnLoanMoneyIDDup.Click += new System.EventHandler(this.buttonCheckReturnLoanMoneyIDDup_Click);
			// 
			// buttonNewReturnLoanMoneyID
			// 
			this.buttonNewReturnLoanMoneyID.Location = new System.Drawing.Point(352, 16);
			this.buttonNewReturnLoanMoneyID.Name = "buttonNewReturnLoanMoneyID";
			this.buttonNewReturnLoanMoneyID.Size = new System.Drawing.Size(192, 23);
			this.buttonNewReturnLoanMoneyID.TabIndex = 7;
			this.buttonNewReturnLoanMoneyID.Text = "自动生成一个还入资金单编号";
			this.buttonNewReturnLoanMoneyID.Click += new System.EventHandler(this.buttonNewReturnLoanMoneyID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "还入资金日期";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMoney
			// 
			this.textBoxMoney.Location = new System.Drawing.Point(128, 80);
			this.textBoxMoney.Name = "textBoxMoney";
			this.textBoxMoney.Size = new System.Drawing.Size(87, 21);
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
			this.label4.Text = "还入资金金额";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(248, 79);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(96, 23);
			this.label7.TabIndex = 21;
			this.label7.Text = "资金收入账户";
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
			this.textBoxAbstract.Location = new System.Drawing.Point(88, 25);
			this.textBoxAbstract.Name = "textBoxAbstract";
			this.textBoxAbstract.Size = new System.Drawing.Size(456, 21);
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
			// comboBoxStaff
			// 
			this.comboBoxStaff.Location = new System.Drawing.Point(88, 57);
			this.comboBoxStaff.Name = "comboBoxStaff";
			this.comboBoxStaff.Size = new System.Drawing.Size(100, 20);
			this.comboBoxStaff.TabIndex = 27;
			this.comboBoxStaff.Leave += new System.EventHandler(this.comboBoxStaff_Leave);
			this.comboBoxStaff.SelectedIndexChanged += new System.EventHandler(this.comboBoxStaff_SelectedIndexChanged);
			this.comboBoxStaff.TextChanged += new System.EventHandler(this.comboBoxStaff_TextChanged);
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
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.buttonManagementStaff);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label10);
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
			// buttonManagementStaff
			// 
			this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonManagementStaff.Location = new System.Drawing.Point(194, 57);
			this.buttonManagementStaff.Name = "buttonManagementStaff";
			this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
			this.buttonManagementStaff.TabIndex = 29;
			this.buttonManagementStaff.Text = "...";
			this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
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
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(8, 56);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(70, 23);
			this.label6.TabIndex = 5;
			this.label6.Text = "经手人";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(467, 325);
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
			this.label5.Text = "还入资金单";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonCalc);
			this.groupBox1.Controls.Add(this.dateTimePickerReturnLoanMoneyDate);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.buttonManagmentAccount);
			this.groupBox1.Controls.Add(this.textBoxReturnLoanMoneyID);
			this.groupBox1.Controls.Add(this.buttonManagementBargainer);
			this.groupBox1.Controls.Add(this.buttonCheckReturnLoanMoneyIDDup);
			this.groupBox1.Controls.Add(this.buttonNewReturnLoanMoneyID);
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
			this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.buttonCalc.Location = new System.Drawing.Point(221, 80);
			this.buttonCalc.Name = "buttonCalc";
			this.buttonCalc.Size = new System.Drawing.Size(21, 20);
			this.buttonCalc.TabIndex = 17;
			this.buttonCalc.Text = "...";
			this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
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
			// buttonSaveNew
			// 
			this.buttonSaveNew.Location = new System.Drawing.Point(237, 325);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(90, 23);
			this.buttonSaveNew.TabIndex = 43;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonSaveClose
			// 
			this.buttonSaveClose.Location = new System.Drawing.Point(352, 325);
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
			this.btPrint.Location = new System.Drawing.Point(7, 325);
			this.btPrint.Name = "btPrint";
			this.btPrint.Size = new System.Drawing.Size(90, 23);
			this.btPrint.TabIndex = 33;
			this.btPrint.Text = "打印";
			this.btPrint.UseVisualStyleBackColor = true;
			this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
			// 
			// FormInputReturnLoanMoney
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
			this.Name = "FormInputReturnLoanMoney";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增还入资金单";
			this.Activated += new System.EventHandler(this.FormInputReturnLoanMoney_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputReturnLoanMoney_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputReturnLoanMoney_KeyDown);
			this.Load += new System.EventHandler(this.FormInputReturnLoanMoney_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}

        #region  构造函数
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="FOI"></param>
        /// <param name="ReturnLoanMoneyID"></param>
        /// <param name="ReturnLoanMoneyRow"></param>
        public FormInputReturnLoanMoney(FormReturnLoanMoney FOI, string ReturnLoanMoneyID, int ReturnLoanMoneyRow)
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            // Only the arguments are stored here. List loading and field filling wait for the
            // first Activated event, so the form is already visible behind a wait message while
            // data loads.
            this.ParentWindow = FOI;
            // Pass an empty ID for a new voucher, or a non-empty ID together with its row index in
            // ReturnLoanMoneyListDS to open it for editing.
            this.OperatingReturnLoanMoneyID = ReturnLoanMoneyID;
            this.OperatingReturnLoanMoneyRow = ReturnLoanMoneyRow;
        }
        #endregion

        #region  窗体加载时
        /// <summary>
        /// 窗体加载时
        /// </summary>
        /// <param name="sender">申明的一个　object 类型的变量 传过来　object　sender</param>
        /// <param name="e">申明的一个　EventArgs　类型的变量传过来　EventArgs　e</param>
        private void FormInputReturnLoanMoney_Load(object sender, System.EventArgs e)
        {
            ClassInterface.SetImeToHangul(this.Controls);
            // With KeyPreview on, the form's KeyDown sees Enter before the focused control does,
            // which lets FormInputReturnLoanMoney_KeyDown turn it into Tab.
            this.KeyPreview = true;
            this.Refresh();
        }
        #endregion
        #region 第一次成为活动窗体时
        /// <summary>
        /// 第一次成为活动窗体时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputReturnLoanMoney_Activated(object sender, System.EventArgs e)
        {
            // Runs the loading only on the first activation, not on later ones.
            if (FirstActive)
            {
                // The flag is cleared before any work, so an error message box shown during
                // loading, which reactivates the form when it closes, cannot start the loading a
                // second time.
                FirstActive = false;
                // Without staff-selection permission, the handler cannot be changed, so it keeps
                // the current user's name set below.
                if (!FormMain.currentSelectStaffPermission)
                {
                    buttonManagementStaff.Enabled = false;
                    comboBoxStaff.Enabled = false;
                }
                // Repaints the form before the wait message appears and the blocking list loads
                // begin.
                this.Refresh();
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                // Without date-change permission the picker is locked. SaveReturnLoanMoneyBaseInfo
                // also replaces the date with the server time before saving.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                   dateTimePickerReturnLoanMoneyDate.Enabled = false;
                }
                // Buttons stay disabled while lists load, so no save or print can run against
                // half-filled combos.
                EnableButtons(false);
                // The lists must load before the defaults or the stored row are applied below. For
                // example, comboBoxAccount.SelectedIndex = 0 needs at least one loaded account
                // item.
                LoadStaffList();
                LoadBargainerList();
                LoadAccountList();
                WaitMessageForm.Hide();
                EnableButtons(true);
                // Edit mode: fill the fields from the stored row and lock everything tied to the
                // ID.
                if (OperatingReturnLoanMoneyID != "")
                {
                    this.Text = "修改还入资金单";
                    ShowReturnLoanMoneyBaseInfo();
                    // The ID is locked because UpdateReturnLoanMoneyBaseInfo reads the key from
                    // this box.
                    textBoxReturnLoanMoneyID.Enabled = false;
                    buttonCheckReturnLoanMoneyIDDup.Enabled = false;
                    buttonNewReturnLoanMoneyID.Enabled = false;
                    // This must come after EnableButtons(true), which re-enables save-and-new
                    // regardless of mode.
                    buttonSaveNew.Enabled = false;
                    // Filling the fields fired the change handlers, so the flag is reset to make
                    // an untouched voucher close without a prompt.
                    DataModified = false;
                }
                else
                {
                    // New mode: the handler defaults to the logged-in user's staff name, taken
                    // from the user info string.
                    ClassUserInfo currentUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = currentUserInfo.StaffName;
                    // Uses the same leading-space name that InsertReturnLoanMoneyBaseInfo falls
                    // back to when no bargainer is given.
                    comboBoxBargainer.Text = " 一般往来单位";
                    comboBoxAccount.SelectedIndex = 0;
                    // Reuses the button handler to fetch a generated ID. On failure it shows the
                    // error and leaves the ID box empty for manual entry.
                    this.buttonNewReturnLoanMoneyID_Click(sender, e);
                    // The defaults and the generated ID fired the change handlers, so the flag is
                    // cleared.
                    DataModified = false;
                }
                comboBoxBargainer.Focus();
                
            }
        }
        #endregion
        #region 启用按钮方法
        /// <summary>
        /// 启用按钮方法
        /// </summary>
        /// <param name="State"></param>
        private void EnableButtons(bool State)
        {
            // The ID buttons are touched only in new mode, so in edit mode they stay disabled
            // after EnableButtons(true).
            if (OperatingReturnLoanMoneyID == "")
            {
                buttonCheckReturnLoanMoneyIDDup.Enabled = State;
                buttonNewReturnLoanMoneyID.Enabled = State;
            }
            // Save-and-new is enabled here in both modes. The edit branch of Activated disables it
            // again afterwards.
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
            btPrint.Enabled = State;
            btPrintPreview.Enabled = State;
        }
        #endregion

        #region 从数据库加载经手人列表
        /// <summary>
        /// 从数据库加载经手人列表
        /// </summary>
        private void LoadStaffList()
        {
            string ErrorMessage = "";
            // On failure Load leaves its reason in ErrorMessage and the combo keeps its previous
            // items. A fixed error code is appended before the reason is shown.
            if (FormMain.Staff.Load(ref ErrorMessage))
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0507131700。装载经手人信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载经手人信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region 从数据库加载往来单位基本信息列表
        /// <summary>
        /// 从数据库加载往来单位基本信息列表
        /// </summary>
        private void LoadBargainerList()
        {
            string ErrorMessage = "";
            // The filter arguments are passed as they stand. The loaded BargainerListDS is also
            // used by comboBoxBargainer_Leave and generateFrmMoneyHRD.
            if (FormMain.Bargainer.Load("%", "%", "是", "%", ref ErrorMessage))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0507131701。装载资金往来单位信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金往来单位信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        
        #region 从数据库加载账户列表
        /// <summary>
        /// 从数据库加载账户列表
        /// </summary>
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            // The account combo is a DropDownList, so only the items filled here can be chosen.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref comboBoxAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0507131702。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 单击“检查在单编号是否重复”按钮
        /// <summary>
        /// 单击“检查在单编号是否重复”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCheckReturnLoanMoneyIDDup_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // Three checks run in turn: the trimmed ID must be non-empty, at most 20 characters,
            // and not already stored.
            string ReturnLoanMoneyID = textBoxReturnLoanMoneyID.Text.Trim();
            if (ReturnLoanMoneyID != "")
            {
                // On failure CheckStringLength leaves its reason in ErrorMessage, which is shown
                // as it stands.
                if (ClassData.CheckStringLength(ReturnLoanMoneyID, 20, "还入资金单编号", ref ErrorMessage))
                {
                    bool IDExists = FormMain.ReturnLoanMoney.ReturnLoanMoneyIDExist(ReturnLoanMoneyID, ref ErrorMessage);
                    // The error text is tested before IDExists, because the boolean means
                    // something only when the query reported no error.
                    if (ErrorMessage == "")
                    {
                        if (IDExists)
                        {
                            MessageBox.Show(this, "还入资金单编号 “" + ReturnLoanMoneyID + "” 已经存在，请重新输入一个还入资金单编号，或让系统自动生成一个还入资金单编号。", "还入资金单编号重复", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // Selecting the whole text lets the user retype the ID at once.
                            textBoxReturnLoanMoneyID.SelectAll();
                            textBoxReturnLoanMoneyID.Focus();
                        }
                        else
                        {
                            MessageBox.Show(this, "还入资金单编号 “" + ReturnLoanMoneyID + "” 有效，您可以输入还入资金单的其它信息了。", "还入资金单编号有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "检查还入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxReturnLoanMoneyID.SelectAll();
                        textBoxReturnLoanMoneyID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "还入资金单编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxReturnLoanMoneyID.SelectAll();
                    textBoxReturnLoanMoneyID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "“还入资金单编号”不能为空，请输入还入资金单编号。", "检查还入资金单编号是否重复失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReturnLoanMoneyID.Focus();
            }
        }
        #endregion
        #region 单击“自动生成一个还入资金单编号”按钮
        /// <summary>
        /// 单击“自动生成一个还入资金单编号”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonNewReturnLoanMoneyID_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在生成数据，请稍候......");
            WaitMessageForm.Show();
            // An empty result signals failure, with the reason in ErrorMessage. Setting the box
            // fires TextChanged, so callers reset DataModified afterwards.
            string ReturnLoanMoneyID = FormMain.ReturnLoanMoney.GetNewReturnLoanMoneyID(ref ErrorMessage);
            WaitMessageForm.Hide();
            textBoxReturnLoanMoneyID.Text = ReturnLoanMoneyID;
            if (textBoxReturnLoanMoneyID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成还入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxReturnLoanMoneyID.Focus();
            }
            else
            {
                // On success the cursor moves to the bargainer, the next field to fill.
                this.comboBoxBargainer.Focus();
            }			
        }
        #endregion
        #region 单击“保存并新增”按钮
        /// <summary>
        /// 单击“保存并新增”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveNew_Click(object sender, EventArgs e)
        {
            // CheckData returns an empty string when every rule passes, or a header followed by
            // one line per problem.
            string ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                // On success the form is reset for the next voucher. ClearInfo empties the ID
                // before a new one is fetched.
                if (this.SaveReturnLoanMoneyBaseInfo(ref ErrorMessage))
                {
                    WaitMessageForm.Hide();
                    this.ClearInfo();
                    this.buttonNewReturnLoanMoneyID_Click(sender, e);
                    this.comboBoxBargainer.Focus();
                    // Cleared last, because ClearInfo and the new ID both fired the change
                    // handlers.
                    DataModified = false;
                }
                else
                {
                    WaitMessageForm.Hide();
                    // A fixed error code is appended to the save failure reason before it is
                    // shown.
                    ErrorMessage = ErrorMessage + "错误代码：0507131703。保存还入资金单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存还入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region 单击“保存并退出”按钮
        /// <summary>
        /// 单击“保存并退出”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveClose_Click(object sender, EventArgs e)
        {
            string ErrorMessage = CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                WaitMessageForm.Show();
                if (SaveReturnLoanMoneyBaseInfo(ref ErrorMessage))
                {						
                    WaitMessageForm.Hide();
                    // Close fires FormClosing. A successful save has already cleared DataModified,
                    // so no prompt appears.
                    this.Close();
                }
                else
                {
                    WaitMessageForm.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0507131704。保存还入资金单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存还入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region 清除文本框
        /// <summary>
        /// 清除文本框
        /// </summary>
        private void ClearInfo()
        {
            // Resets the fields for the next new voucher. The date is not reset, so the picker
            // keeps the previous voucher's date.
            textBoxReturnLoanMoneyID.Text = "";
            // SelectedIndex 0 needs at least one loaded item in each of these combos. The
            // bargainer combo gets its first list item here, not the default text set in
            // Activated.
            this.comboBoxAccount.SelectedIndex = 0;
            this.comboBoxBargainer.SelectedIndex = 0;
            ClassUserInfo currentUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The handler returns to the logged-in user's staff name, as in the new-mode defaults.
            comboBoxStaff.Text = currentUserInfo.StaffName;
            this.textBoxMoney.Text  = "";
            this.richTextBoxMemo.Text = "";	
            this.textBoxAbstract.Text = "";		
        }
        #endregion
        #region 单击“取消”按钮
        /// <summary>
        /// 单击“取消”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Closing goes through FormClosing, so unsaved changes still prompt.
            this.Close();
        }
        #endregion

        #region 检验数据
        /// <summary>
        /// 检验数据
        /// </summary>
        /// <returns></returns>
        private string CheckData()
        {
            // Problems are appended after a header line. If nothing was appended, the header is
            // turned back into "" at the end. Example: an empty bargainer and amount "0" give the
            // header plus the "cannot be empty" and "must be greater than zero" lines.
            string ErrorMessage = "请检查以下项目：\n";
            // The length check runs in both modes. The emptiness and duplicate checks run only in
            // new mode, because in edit mode the ID box is locked.
            if (ClassData.CheckStringLength(textBoxReturnLoanMoneyID.Text, 20, "还入资金单编号", ref ErrorMessage))
            {
                if (OperatingReturnLoanMoneyID == "")
                {
                    if (textBoxReturnLoanMoneyID.Text != "")
                    {
                        // ReturnLoanMoneyIDDuplicate returns false after showing its own message
                        // when the query fails, so a failed check does not add a line here.
                        if (ReturnLoanMoneyIDDuplicate(textBoxReturnLoanMoneyID.Text))
                        {
                            ErrorMessage = ErrorMessage + "还入资金单编号 “" + textBoxReturnLoanMoneyID.Text + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "“还入资金单编号”不能为空。\n";
                    }
                }
            }
            string BargainerName = comboBoxBargainer.Text.Trim();
            // The prompt text "- 请输入或选择 -" counts as empty.
            if (BargainerName == "" || BargainerName == "- 请输入或选择 -")
            {
                ErrorMessage = ErrorMessage + "“资金往来单位”不能为空。\n";
            }
            else
            {
                string TempErrMsg = "";
                // A name counts as existing only when the returned state contains "资金往来单位". A
                // lookup error is appended in place of the existence result.
                string TempBargainerNameState = FormMain.Bargainer.BargainerNameState(BargainerName, ref TempErrMsg);
                if (TempErrMsg == "")
                {
                    if (TempBargainerNameState.IndexOf("资金往来单位") < 0)
                    {
                        ErrorMessage = ErrorMessage + "资金往来单位“" + BargainerName + "”不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + TempErrMsg;
                    TempErrMsg = "";
                }
            }
            // An empty amount is written back as "0.00", which fires TextChanged, and then fails
            // the greater-than-zero rule below.
            if (textBoxMoney.Text.Trim() == "")
            {
                textBoxMoney.Text = "0.00";
            }
            // decimal.Parse runs only on text that IsValidNumber accepted. The else-if skips the
            // sign check for invalid text.
            if (!ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
            {
                //数量必须为不含正负号的长度不大于14位的数字型，目前库存最小表示单位为0.000001．所以小数点后最多支持６位．
                ErrorMessage = ErrorMessage + "“还入资金金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            else if (decimal.Parse(textBoxMoney.Text.Trim())<=0)
            {
                ErrorMessage = ErrorMessage + "“还入资金金额”必须大于零。\n";
            }
            // "- 请选择 -" is the account combo's prompt text and counts as no account.
            if (comboBoxAccount.Text.Trim() == "" || comboBoxAccount.Text == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“资金收入账户”不能为空。\n";
            }
            // These length checks run whatever happened above. Their return values are ignored and
            // only the messages they add to ErrorMessage count.
            ClassData.CheckStringLength(comboBoxAccount.Text, 20, "资金收入账户", ref ErrorMessage);
            ClassData.CheckStringLength(textBoxAbstract.Text, 200, "摘要", ref ErrorMessage);
            ClassData.CheckStringLength(comboBoxBargainer.Text, 100, "资金往来单位", ref ErrorMessage);
            ClassData.CheckStringLength(comboBoxStaff.Text, 20, "经手人", ref ErrorMessage);
            ClassData.CheckStringLength(richTextBoxMemo.Text, 200, "备注", ref ErrorMessage);
            // Only the header is left, so every rule passed.
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }
        #endregion

        #region 检查还入资金单编号是否存在
        /// <summary>
        /// 检查还入资金单编号是否存在
        /// </summary>
        /// <param name="ReturnLoanMoneyID"></param>
        /// <returns></returns>
        private bool ReturnLoanMoneyIDDuplicate(string ReturnLoanMoneyID)
        {
            string ErrorMessage = "";
            // When the query fails, the error is shown with a fixed code and false is returned, so
            // callers treat the ID as not duplicated.
            bool IDExists = FormMain.ReturnLoanMoney.ReturnLoanMoneyIDExist(ReturnLoanMoneyID, ref ErrorMessage);
            if (ErrorMessage != "")
            {
                IDExists = false;
                ErrorMessage = ErrorMessage + "错误代码：0507131705。检查还入资金单编号失败。\n";
                MessageBox.Show(this, ErrorMessage, "检查还入资金单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return IDExists;
        }
        #endregion

        #region 保存还入资金单基本信息
        /// <summary>
        /// 保存还入资金单基本信息
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool SaveReturnLoanMoneyBaseInfo(
            ref string ErrorMessage
            )
        {
            bool UpdateSucceed = false;
            // The staff list is checked and maintained first. A false result stops the save with
            // the reason in ErrorMessage.
            bool CanNext = FormMain.Staff.CheckAndMaintenanceList(ref comboBoxStaff, ref ErrorMessage);
            if (CanNext)
            {
                // UpdateList returning false stops the save only when it also left a message. A
                // false result with an empty message lets the save go on.
                if (!FormMain.Bargainer.UpdateList(ref comboBoxBargainer, ref ErrorMessage))
                {
                    if (ErrorMessage != "")
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0606271200。自动维护资金往来单位列表失败。\n";
                        CanNext = false;
                    }
                }
            }
            if (CanNext)
            {
				// Without date permission, the server time replaces the picker value just before
				// saving. This fires ValueChanged, but a successful save clears DataModified
				// again.
				if (!FormMain.currentStaffModifyDatePermission)
				{
					dateTimePickerReturnLoanMoneyDate.Value = FormMain.GetServerDateTime();
				}
                // The mode set in the constructor picks between insert and update.
                if (OperatingReturnLoanMoneyID == "")
                {
                    if (InsertReturnLoanMoneyBaseInfo(
                        ref ErrorMessage
                        ))
                    {
                        UpdateSucceed = true;
                    }
                }
                else
                {
                    if (UpdateReturnLoanMoneyBaseInfo(
                        ref ErrorMessage
                        ))
                    {
                        UpdateSucceed = true;
                    }
                }
            }
            // The flag is cleared only on success, so a failed save still prompts when the form
            // closes.
            if (UpdateSucceed)
            {
                DataModified = false;
            }
            return (UpdateSucceed);
        }
        #endregion
        #region 插入一条还入资金单数据
        /// <summary>
        /// 插入一条还入资金单数据
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool InsertReturnLoanMoneyBaseInfo(
            ref string ErrorMessage
            )
        {
            bool InsertSucceed = false;
            // The fields are read right after CheckData passed, so the amount text is a valid
            // positive number at this point.
            string ReturnLoanMoneyID = textBoxReturnLoanMoneyID.Text.Trim();
            DateTime ReturnLoanMoneyDate = dateTimePickerReturnLoanMoneyDate.Value;
            string BargainerName = comboBoxBargainer.Text.Trim();
            // Prompt texts or an empty box fall back to the same leading-space general bargainer
            // name used as the default in Activated.
            if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
            {
                BargainerName = " 一般往来单位";
            }
            string StaffName = comboBoxStaff.Text.Trim();
            // Falls back to the same leading-space unknown-handler name that comboBoxStaff_Leave
            // writes into the box.
            if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
            {
                StaffName = " 未知经手人";
            }
            decimal ReturnLoanMoney = 0;
            if (textBoxMoney.Text.Trim() != "")
            {
                ReturnLoanMoney = decimal.Parse(textBoxMoney.Text.Trim());
            }
            // The abstract and memo are stored untrimmed, unlike the names and the ID.
            string Abstract = textBoxAbstract.Text;
            string IncomeAccountName = comboBoxAccount.Text.Trim();
            string Memo = richTextBoxMemo.Text;
            // Only after the database add succeeds is the parent told to add the row and select
            // it. On failure ErrorMessage carries the reason and the parent list is untouched.
            if (FormMain.ReturnLoanMoney.Add(ReturnLoanMoneyID, ReturnLoanMoneyDate, BargainerName, ReturnLoanMoney, Abstract, IncomeAccountName, StaffName, Memo, ref ErrorMessage))
            {
                ParentWindow.AddDS(ReturnLoanMoneyID);
                ParentWindow.SelectRow(ReturnLoanMoneyID);
                InsertSucceed = true;
            }
            return (InsertSucceed);
        }
        #endregion
        #region 修改还入资金单数据
        /// <summary>
        /// 修改还入资金单数据
        /// </summary>
        /// <param name="ErrorMessage"></param>
        /// <returns></returns>
        private bool UpdateReturnLoanMoneyBaseInfo(
            ref string ErrorMessage
            )
        {
            bool UpdatedSucceed = false;
            // In edit mode this box is locked and holds the ID loaded by
            // ShowReturnLoanMoneyBaseInfo, so it identifies the stored voucher.
            string ReturnLoanMoneyID = textBoxReturnLoanMoneyID.Text.Trim();
            DateTime ReturnLoanMoneyDate = dateTimePickerReturnLoanMoneyDate.Value;
            string BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
            {
                BargainerName = " 一般往来单位";
            }
            string StaffName = comboBoxStaff.Text.Trim();
            if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
            {
                StaffName = " 未知经手人";
            }
            decimal ReturnLoanMoney = 0;
            if (textBoxMoney.Text.Trim() != "")
            {
                ReturnLoanMoney = decimal.Parse(textBoxMoney.Text.Trim());
            }
            string Abstract = textBoxAbstract.Text;
            string IncomeAccountName = comboBoxAccount.Text.Trim();
            string Memo = richTextBoxMemo.Text;
            if (FormMain.ReturnLoanMoney.Update(ReturnLoanMoneyID, ReturnLoanMoneyDate, BargainerName, ReturnLoanMoney, Abstract, IncomeAccountName, StaffName, Memo, ref ErrorMessage))
            {
                // The parent row is refreshed with the same values just written. The memo goes to
                // the database update but is not passed to UpdateDS.
                ParentWindow.UpdateDS(ReturnLoanMoneyID, ReturnLoanMoneyID, ReturnLoanMoneyDate, BargainerName, ReturnLoanMoney, Abstract, IncomeAccountName, StaffName);
                ParentWindow.SelectRow(ReturnLoanMoneyID);
                UpdatedSucceed = true;
            }
            return (UpdatedSucceed);
        }
        #endregion

        #region 显示有关还入资金单的基本信息
        /// <summary>
        /// 显示有关还入资金单的基本信息
        /// </summary>
        private void ShowReturnLoanMoneyBaseInfo()
        {
            // The row index comes from the constructor and indexes the first table of the shared
            // list dataset.
            int RowNo = OperatingReturnLoanMoneyRow;
            textBoxReturnLoanMoneyID.Text = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["借出资金归还单编号"].ToString();
            // The stored date text is parsed back with DateTime.Parse, so it follows the current
            // culture's date format.
            dateTimePickerReturnLoanMoneyDate.Value = DateTime.Parse(FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["归还日期"].ToString());
            // Combo values go through ClassData.SetText, not a direct Text assignment.
            ClassData.SetText(ref comboBoxBargainer, FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["债务人"].ToString());
            textBoxMoney.Text = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["归还金额"].ToString();
		    // The raw amount text is reformatted by ClassData.MoneyFormat for display.
		    textBoxMoney.Text = ClassData.MoneyFormat(textBoxMoney.Text);		
            textBoxAbstract.Text = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["摘要"].ToString();
            ClassData.SetText(ref comboBoxAccount, FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["收款账户"].ToString());
            ClassData.SetText(ref comboBoxStaff, FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["经手人"].ToString());
            richTextBoxMemo.Text = FormMain.ReturnLoanMoney.ReturnLoanMoneyListDS.Tables[0].Rows[RowNo]["备注"].ToString();
        }
        #endregion

        #region 回车转为TAB键
        /// <summary>
        /// 窗体内按键按下时, 回车转为TAB键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputReturnLoanMoney_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab, so it moves to the next control. KeyPreview, set in Load,
            // makes this handler run first.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        #endregion
        #region 窗体关闭时提醒操作者保存还入资金单基本信息数据
        /// <summary>
        /// 窗体关闭时提醒操作者保存还入资金单基本信息数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void FormInputReturnLoanMoney_FormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The prompt appears only when something changed since the last load or save. Yes
            // validates and saves, No closes without saving, and Cancel keeps the form open.
            if (DataModified)
            {
                DialogResult dlr = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", 
                    MessageBoxButtons.YesNoCancel, 
                    MessageBoxIcon.Question);
                if (dlr == DialogResult.Yes)
                {
                    // Validation runs here as it does for the save buttons, so invalid data cannot
                    // be saved on close.
                    string ErrorMessage = CheckData();
                    if (ErrorMessage == "")
                    {
                        ClassWaitMessage WaitMessageForm = new ClassWaitMessage("正在保存数据，请稍候......");
                        // The success branch is empty, so the close goes ahead.
                        if (this.SaveReturnLoanMoneyBaseInfo(ref ErrorMessage))
                        {
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0507131708。保存还入资金单失败。\n";
                            MessageBox.Show(this, ErrorMessage, "保存还入资金单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // A failed save cancels the close, so the entered data is not lost.
                            e.Cancel = true;
                        }
                        WaitMessageForm.Hide();
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        // Invalid data cancels the close after listing the problems.
                        e.Cancel = true;
                    }
                }
                if (dlr == DialogResult.Cancel)
                {
                    // Cancel keeps the form open with its data unchanged.
                    e.Cancel = true;
                }
            }
        }
        #endregion


        #region 单击“往来单位管理”按钮

        private void buttonManagementBargainer_Click(object sender, EventArgs e)
        {
            // Permission follows the Enabled state of the main menu's bargainer item.
            if (FormMain.MenuBargainer.Enabled)
            {				
                WindowsApplicationMain.BargainerInfo.FormBargainer FOI = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式","选择","资金往来单位");
                FOI.MinimizeBox=false;
                FOI.WindowState=FormWindowState.Normal;
                FOI.StartPosition=FormStartPosition.CenterScreen;
                // The bargainer manager opens modally, so the lines below run only after it
                // closes.
                FOI.ShowDialog(this);
                // The list is reloaded so any bargainer added in the manager can be selected, then
                // FormMain.ChoosedBargainerName is selected.
                LoadBargainerList();
                this.ShowBargainerInList(FormMain.ChoosedBargainerName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }			
        }
        /// <summary>
        /// Compares trimmed, upper-cased text and selects the first matching item. If nothing
        /// matches, the selection is left unchanged.
        /// </summary>
        private void ShowBargainerInList(string BargainerName)
        {
            for (int Count=0; Count<comboBoxBargainer.Items.Count; Count++)
            {
                if (comboBoxBargainer.Items[Count].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                {
                    comboBoxBargainer.SelectedIndex = Count;
                    break;
                }
            }
        }
        #endregion
        #region 单击“计算器”按钮
        /// <summary>
        /// 单击“计算器”按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
				// Starts the system calculator. Any failure to start it is caught and reported in
				// a message box.
				System.Diagnostics.Process.Start("calc.exe");
			}
			catch
			{
				MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
        }
        #endregion
        #region 单击“账户管理”按钮
        private void buttonManagmentAccount_Click(object sender, EventArgs e)
        {
            // Permission follows the Enabled state of the main menu's account item.
            if (FormMain.MenuAccountInfo.Enabled)
            {
                WindowsApplicationMain.AccountInfo.FormAccountInfo FormOI = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                FormOI.MinimizeBox=false;
                FormOI.WindowState=FormWindowState.Normal;
                FormOI.StartPosition=FormStartPosition.CenterScreen;
                FormOI.ShowDialog(this);
                // The accounts are reloaded after the modal dialog closes, so a newly added
                // account can be selected.
                LoadAccountList();
                this.ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Same trimmed, case-insensitive first-match selection as ShowBargainerInList, applied to
        /// accounts.
        /// </summary>
        private void ShowAccountInList(string AccountName)
        {
            for (int Count=0; Count<comboBoxAccount.Items.Count; Count++)
            {
                if (comboBoxAccount.Items[Count].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    comboBoxAccount.SelectedIndex = Count;
                    break;
                }
            }
        }
        #endregion
        #region 单击“员工管理”按钮
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // Permission follows the Enabled state of the main menu's staff item.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo FOI = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                FOI.MinimizeBox=false;
                FOI.WindowState=FormWindowState.Normal;
                FOI.StartPosition=FormStartPosition.CenterScreen;
                FOI.ShowDialog(this);
                // The staff list is reloaded after the modal dialog closes, so the name in
                // FormMain.ChoosedStaffName can be selected.
                LoadStaffList();
                this.ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        /// <summary>
        /// Same trimmed, case-insensitive first-match selection, applied to the staff combo.
        /// </summary>
        private void ShowStaffInList(string StaffName)
        {
            for (int Count=0; Count<comboBoxStaff.Items.Count; Count++)
            {
                if (comboBoxStaff.Items[Count].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = Count;
                    break;
                }
            }
        }
        #endregion

        #region 检测往来单位
        /// <summary>
        /// 检测往来单位
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxBargainer_Leave(object sender, EventArgs e)
        {
            // An empty box or a prompt text selects list item 1.
            string BargainerName = comboBoxBargainer.Text.Trim();
            if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请收入或选择 -")
            {
                BargainerName = " 一般往来单位";
                comboBoxBargainer.SelectedIndex = 1;
            }
            // A negative index means the typed text matches no list item exactly.
            // FormMain.Bargainer.Decode then tries to resolve it to a bargainer row.
            if (comboBoxBargainer.SelectedIndex < 0)
            {
                string key = comboBoxBargainer.Text.Trim();
                DataRow DR = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                DR = FormMain.Bargainer.Decode(key);
                if (DR != null)
                {
                    // A resolved row replaces the typed text with the stored bargainer name. If
                    // nothing resolved and focus is moving to Cancel or the manager button, item 1
                    // is selected silently so the user can still leave. Otherwise an error is
                    // shown and focus returns here.
                    string Name = DR["往来单位名称"].ToString();
                    comboBoxBargainer.Text = Name;
                }
                else if (this.ActiveControl == buttonCancel || this.ActiveControl == buttonManagementBargainer)
                {
                    comboBoxBargainer.SelectedIndex = 1;
                }
                else
                {
                    MessageBox.Show(this, "您输入的资金往来单位名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的资金往来单位，也可以输入该资金往来单位的名称或助记码（或其中的一部分）输入一个已有的资金往来单位。\n\n如果您现在想要新增一个资金往来单位，您可以点击资金往来单位下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。", "资金往来单位名称或编码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    comboBoxBargainer.SelectAll();
                    // Focus returns to the combo, so the user must pick a valid bargainer before
                    // moving on.
                    comboBoxBargainer.Focus();
                }

            }
        }
        #endregion
        #region 单击“经手人”
        /// <summary>
        /// 当焦点失去时检查经手人是否有误，如有则整理经手人列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            // An empty box or a prompt text is replaced by the leading-space unknown-handler name.
            string StaffName = comboBoxStaff.Text.Trim();
            if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }
            // The check is skipped when focus moves to Cancel, so an invalid name does not block
            // leaving the form.
            if (this.ActiveControl != buttonCancel)
            {
                this.CheckStaff();
            }
        }
        /// <summary>
        /// 检查经手人
        /// </summary>
        private void CheckStaff()
        {
            // The name must be at most 20 characters before FormMain.Staff.UpdateList maintains
            // the staff list with it.
            string ErrorMessage = "";
            string StaffName = comboBoxStaff.Text.Trim();
            if (ClassData.CheckStringLength(StaffName, 20, "经手人", ref ErrorMessage))
            {
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorMessage))
                {
                    // When the failure text says the user cancelled a restore, a rename hint is
                    // shown in place of the raw error. In both cases focus returns to the combo.
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    comboBoxStaff.SelectAll();
                    comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }

        }
        #endregion


        /// <summary>
        /// This and the handlers below all mark the data as changed. They also fire on changes made
        /// by code, which is why the loaders and save-and-new reset the flag afterwards.
        /// </summary>
        private void textBoxReturnLoanMoneyID_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void dateTimePickerReturnLoanMoneyDate_ValueChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxBargainer_SelectedIndexChanged(object sender, System.EventArgs e)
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

        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }
        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // The report is rebuilt from the current fields, so unsaved values are printed too.
            // The print mode comes from FormMain.SystemParameter.BillMode.
            this.generateFrmMoneyHRD();
            PrintReport pt = new PrintReport();
            pt.printReport(frmMoneyHRD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);

        }
        /// <summary>
        /// 预览
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            this.generateFrmMoneyHRD();
            // Preview opens modally on a freshly built report.
            frmMoneyHRD.ShowDialog();
        }
        /// <summary>
        /// 生成还款报表
        /// </summary>
        private void generateFrmMoneyHRD()
        {
            // Every one of the 19 slots, 0 to 18, is assigned on each branch below before the
            // array is handed to the print form.
            ReportParameter[] para = new ReportParameter[19];
            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            para[1] = new ReportParameter("单类型", "还入");
            para[2] = new ReportParameter("单号", textBoxReturnLoanMoneyID.Text.Trim());
            para[3] = new ReportParameter("开单日期", dateTimePickerReturnLoanMoneyDate.Value.ToShortDateString());
            para[4] = new ReportParameter("账户类型",   "收入");
            // The account prompt text prints as "尚未指定" (not yet specified).
            if (comboBoxAccount.Text.Trim() == "- 请选择 -")
            {
                para[5] = new ReportParameter("账户名称",   "尚未指定");
            }
            else
            {
                para[5] = new ReportParameter("账户名称",   comboBoxAccount.Text.Trim());
            }
            para[6] = new ReportParameter("打印日期",   System.DateTime.Now.ToShortDateString());
            para[7] = new ReportParameter("单位类型",   "还出");

            DataRow[] drBargainer;
            // The bargainer prompt text prints as the general bargainer name, without its leading
            // space, and with no phone or address.
            if (comboBoxBargainer.Text.Trim() == "- 请输入或选择 -")
            {
                para[8] = new ReportParameter("单位名称", "一般往来单位");
                para[9] = new ReportParameter("单位电话", "");
                para[10] = new ReportParameter("单位地址", "");
            }
            else
            {
                if (comboBoxBargainer.Text.Trim() != "")
                {
                    para[8] = new ReportParameter("单位名称", comboBoxBargainer.Text.Trim());
                    // Single quotes are doubled so a name containing an apostrophe stays a valid
                    // filter string. For example, O'Neil becomes 'O''Neil'. Phone and address come
                    // from the first matching row, and DBNull prints as empty.
                    drBargainer = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + comboBoxBargainer.Text.Trim().Replace("'", "''") + "'");
                    if (drBargainer.Length > 0)
                    {
                        if (drBargainer[0]["联系电话"] == System.DBNull.Value)
                        {
                            para[9] = new ReportParameter("单位电话", "");
                        }
                        else
                        {
                            para[9] = new ReportParameter("单位电话", (string)drBargainer[0]["联系电话"]);
                        }
                        if (drBargainer[0]["邮政地址"] == System.DBNull.Value)
                        {
                            para[10] = new ReportParameter("单位地址", "");
                        }
                        else
                        {
                            para[10] = new ReportParameter("单位地址",   (string)drBargainer[0]["邮政地址"]);
                        }
                    }
                    else
                    {
                        para[9] = new ReportParameter("单位电话", "");
                        para[10] = new ReportParameter("单位地址", "");
                    }
                }
                else
                {
                    para[8] = new ReportParameter("单位名称",   "");
                    para[9] = new ReportParameter("单位电话",   "");
                    para[10] = new ReportParameter("单位地址",   "");
                }
            }
            // A valid amount prints both as Chinese uppercase money text from Money.GetCnString
            // and as the raw text. Otherwise the uppercase text is empty and the amount prints as
            // "0".
            if (ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
            {
                para[11] = new ReportParameter("金额大写", Money.GetCnString(textBoxMoney.Text.Trim()));
                para[12] = new ReportParameter("金额",     textBoxMoney.Text.Trim());
            }
            else
            {
                para[11] = new ReportParameter("金额大写", "");
                para[12] = new ReportParameter("金额",   "0");
            }

            para[13] = new ReportParameter("摘要",   textBoxAbstract.Text.Trim());
            para[14] = new ReportParameter("备注", richTextBoxMemo.Text);
            para[15] = new ReportParameter("电话",   FormMain.SystemParameter.CompanyTel);
            para[16] = new ReportParameter("地址",   FormMain.SystemParameter.CompanyAddress);
            ClassUserInfo currentUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The maker is always the logged-in user. The handler printed below comes from the
            // combo.
            para[17] = new ReportParameter("制单人", currentUserInfo.StaffName);
            if (comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                para[18] = new ReportParameter("经手人", "未知经手人");
            }
            else
            {
                para[18] = new ReportParameter("经手人", comboBoxStaff.Text.Trim());
            }
            // A new print form is created on every call and kept in frmMoneyHRD for the print and
            // preview handlers.
            frmMoneyHRD = new FrmMoneyJRHCJCHRDPrint(para);

        }

    }
}
