/*
 * Provides the dialog for entering a new receivable-income receipt or editing an existing one. On
 * the first activation it loads the shared staff, customer and account lists. It then either
 * copies one row of FormMain.ReceivableIncome.ReceivableIncomeListDS into the fields (edit) or
 * fills defaults and a freshly generated receipt ID (new). Saving runs CheckData first, then
 * ReceivableIncome.Add or Update, and then tells ParentWindow to add or refresh and select the
 * row. Every field's change handler sets DataModified, which FormClosing uses to offer saving.
 * Print and print preview build 15 report parameters from whatever is currently on screen.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;

namespace WindowsApplicationMain.ReceivableIncome
{
	public class FormInputReceivableIncome : Form
	{
        /// <summary>
        /// Report form that generateFrmYSKSKD builds anew on each print or preview click; it stays
        /// null until the first such click.
        /// </summary>
        private WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmYSKSKDPrint frmYSKSKDPrint;
        /// <summary>
        /// Set by every change handler, including changes made by code, so loading and saving reset
        /// it explicitly afterwards; FormClosing asks to save only while it is true.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// List window that receives AddDS or UpdateDS and then SelectRow after each successful
        /// insert or update.
        /// </summary>
        private FormReceivableIncome ParentWindow;
        /// <summary>
        /// Activated fires each time the dialog regains focus, so this flag limits the list loading
        /// and field filling to the first activation.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Empty string means "new receipt" mode; any other value means edit mode. Activated,
        /// CheckData and SaveReceivableIncomeBaseInfo all branch on this.
        /// </summary>
        private string OperatingReceivableIncomeID = "";
        /// <summary>
        /// Row index into ReceivableIncomeListDS.Tables[0] that ShowReceivableIncomeBaseInfo reads
        /// in edit mode; -1 for a new receipt.
        /// </summary>
        private int OperatingReceivableIncomeRow = -1;
        /// <summary>
        /// Only the second constructor sets these three values, and Activated applies them only in
        /// new-receipt mode, after the defaults are filled.
        /// </summary>
        private bool AutoSelectMode = false;
        private string AutoSelectBargainerName = "";
        private decimal AutoSelectMoney = 0;
        private Button btPrint;
        private Button btPrintPreview;
        private Label label1;
        private TextBox textBoxIncomeID;
        private Button buttonCheckIncomeIDDup;
        private Button buttonNewIncomeID;
        private Label label2;
        public TextBox textBoxMoney;
        private Label label4;
        private Label label7;
        private ComboBox comboBoxAccount;
        private GroupBox groupBox2;
        public TextBox textBoxAbstract;
        private Label label9;
        private ComboBox comboBoxStaff;
        private Label label6;
        private Button buttonSaveNew;
        private Button buttonSaveClose;
        private Button buttonCancel;
        private Label label5;
        private GroupBox groupBox1;
        private DateTimePicker dateTimePickerIncomeDate;
        private Label labelCustomTip;
        private ComboBox comboBoxBargainer;
        private Button buttonManagementBuyer;
        private Button buttonCalc;
        private Button buttonManagmentAccount;
        private Button buttonManagementStaff;
        /// <summary>
        /// 必须的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;


		/// <summary>
		/// Pass an empty ReceivableIncomeID with row -1 to create a receipt, or an existing ID with
		/// its row index in the list dataset to edit it.
		/// </summary>
		public FormInputReceivableIncome(FormReceivableIncome FOI, string ReceivableIncomeID, int ReceivableIncomeRow)
		{
			InitializeComponent();
            ParentWindow = FOI;
            OperatingReceivableIncomeID = ReceivableIncomeID;
            OperatingReceivableIncomeRow = ReceivableIncomeRow;
        }

        /// <summary>
        /// Same as the first constructor, but also prefills the customer name and amount. These
        /// values take effect only when ReceivableIncomeID is empty, because Activated reads them
        /// only in that branch.
        /// </summary>
        public FormInputReceivableIncome(FormReceivableIncome FOI, string ReceivableIncomeID, int ReceivableIncomeRow,string bargainerName,decimal money)
        {
            InitializeComponent();
            ParentWindow = FOI;
            OperatingReceivableIncomeID = ReceivableIncomeID;
            OperatingReceivableIncomeRow = ReceivableIncomeRow;
            AutoSelectBargainerName = bargainerName;
            AutoSelectMoney = money;
            AutoSelectMode = true;
        }

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the two group boxes (required and optional fields) and the bottom buttons. It
        /// wires each input's change event to a DataModified handler and the customer and staff
        /// combo boxes' Leave events to validation. CancelButton is buttonCancel, so Esc closes the
        /// form through FormClosing.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputReceivableIncome));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxIncomeID = new System.Windows.Forms.TextBox();
            this.buttonCheckIncomeIDDup = new System.Windows.Forms.Button();
            this.buttonNewIncomeID = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxAccount = new System.Windows.Forms.ComboBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.textBoxAbstract = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonManagmentAccount = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.buttonManagementBuyer = new System.Windows.Forms.Button();
            this.dateTimePickerIncomeDate = new System.Windows.Forms.DateTimePicker();
            this.labelCustomTip = new System.Windows.Forms.Label();
            this.comboBoxBargainer = new System.Windows.Forms.ComboBox();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPrintPreview = new System.Windows.Forms.Button();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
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
            // textBoxIncomeID
            // 
            this.textBoxIncomeID.Location = new System.Drawing.Point(88, 17);
            this.textBoxIncomeID.Name = "textBoxIncomeID";
            this.textBoxIncomeID.Size = new System.Drawing.Size(135, 21);
            this.textBoxIncomeID.TabIndex = 3;
            this.textBoxIncomeID.TextChanged += new System.EventHandler(this.textBoxIncomeID_TextChanged);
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
            // buttonNewIncomeID
            // 
            this.buttonNewIncomeID.Location = new System.Drawing.Point(336, 16);
            this.buttonNewIncomeID.Name = "buttonNewIncomeID";
            this.buttonNewIncomeID.Size = new System.Drawing.Size(170, 23);
            this.buttonNewIncomeID.TabIndex = 7;
            this.buttonNewIncomeID.Text = "自动生成一个收款单编号";
            this.buttonNewIncomeID.Click += new System.EventHandler(this.buttonNewIncomeID_Click);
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
            this.label7.Size = new System.Drawing.Size(67, 23);
            this.label7.TabIndex = 21;
            this.label7.Text = "收款账户";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxAccount
            // 
            this.comboBoxAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAccount.Location = new System.Drawing.Point(306, 80);
            this.comboBoxAccount.Name = "comboBoxAccount";
            this.comboBoxAccount.Size = new System.Drawing.Size(173, 20);
            this.comboBoxAccount.TabIndex = 19;
            this.comboBoxAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonManagementStaff);
            this.groupBox2.Controls.Add(this.textBoxAbstract);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.comboBoxStaff);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Location = new System.Drawing.Point(6, 152);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(520, 86);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(202, 57);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 29;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // textBoxAbstract
            // 
            this.textBoxAbstract.Location = new System.Drawing.Point(88, 25);
            this.textBoxAbstract.Name = "textBoxAbstract";
            this.textBoxAbstract.Size = new System.Drawing.Size(416, 21);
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
            this.comboBoxStaff.Size = new System.Drawing.Size(108, 20);
            this.comboBoxStaff.TabIndex = 27;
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
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(224, 246);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(84, 23);
            this.buttonSaveNew.TabIndex = 41;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(333, 246);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(84, 23);
            this.buttonSaveClose.TabIndex = 43;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(442, 246);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(84, 23);
            this.buttonCancel.TabIndex = 45;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(201, 8);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 23);
            this.label5.TabIndex = 49;
            this.label5.Text = "应收款收款单";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonManagmentAccount);
            this.groupBox1.Controls.Add(this.buttonCalc);
            this.groupBox1.Controls.Add(this.buttonManagementBuyer);
            this.groupBox1.Controls.Add(this.dateTimePickerIncomeDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxIncomeID);
            this.groupBox1.Controls.Add(this.buttonCheckIncomeIDDup);
            this.groupBox1.Controls.Add(this.buttonNewIncomeID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxMoney);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxAccount);
            this.groupBox1.Controls.Add(this.labelCustomTip);
            this.groupBox1.Controls.Add(this.comboBoxBargainer);
            this.groupBox1.Location = new System.Drawing.Point(6, 32);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(520, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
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
            // buttonManagementBuyer
            // 
            this.buttonManagementBuyer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementBuyer.Location = new System.Drawing.Point(485, 48);
            this.buttonManagementBuyer.Name = "buttonManagementBuyer";
            this.buttonManagementBuyer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBuyer.TabIndex = 13;
            this.buttonManagementBuyer.Text = "...";
            this.buttonManagementBuyer.Click += new System.EventHandler(this.buttonManagementBuyer_Click);
            // 
            // dateTimePickerIncomeDate
            // 
            this.dateTimePickerIncomeDate.Location = new System.Drawing.Point(88, 49);
            this.dateTimePickerIncomeDate.Name = "dateTimePickerIncomeDate";
            this.dateTimePickerIncomeDate.Size = new System.Drawing.Size(136, 21);
            this.dateTimePickerIncomeDate.TabIndex = 9;
            this.dateTimePickerIncomeDate.ValueChanged += new System.EventHandler(this.dateTimePickerIncomeDate_ValueChanged);
            // 
            // labelCustomTip
            // 
            this.labelCustomTip.Location = new System.Drawing.Point(233, 48);
            this.labelCustomTip.Name = "labelCustomTip";
            this.labelCustomTip.Size = new System.Drawing.Size(67, 23);
            this.labelCustomTip.TabIndex = 2;
            this.labelCustomTip.Text = "客户/会员";
            this.labelCustomTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBargainer
            // 
            this.comboBoxBargainer.Location = new System.Drawing.Point(306, 48);
            this.comboBoxBargainer.Name = "comboBoxBargainer";
            this.comboBoxBargainer.Size = new System.Drawing.Size(173, 20);
            this.comboBoxBargainer.TabIndex = 11;
            this.comboBoxBargainer.Leave += new System.EventHandler(this.comboBoxBargainer_Leave);
            this.comboBoxBargainer.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainer_SelectedIndexChanged);
            this.comboBoxBargainer.TextChanged += new System.EventHandler(this.comboBoxBargainer_TextChanged);
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(6, 246);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(84, 23);
            this.btPrint.TabIndex = 31;
            this.btPrint.Text = "打印";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btPrintPreview
            // 
            this.btPrintPreview.Location = new System.Drawing.Point(115, 246);
            this.btPrintPreview.Name = "btPrintPreview";
            this.btPrintPreview.Size = new System.Drawing.Size(84, 23);
            this.btPrintPreview.TabIndex = 33;
            this.btPrintPreview.Text = "打印预览";
            this.btPrintPreview.UseVisualStyleBackColor = true;
            this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
            // 
            // FormInputReceivableIncome
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(532, 277);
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
            this.Name = "FormInputReceivableIncome";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增应收款收款单";
            this.Activated += new System.EventHandler(this.FormInputReceivableIncome_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputReceivableIncome_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputReceivableIncome_KeyDown);
            this.Load += new System.EventHandler(this.FormInputReceivableIncome_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        private void FormInputReceivableIncome_Load(object sender, System.EventArgs e)
        {
            // Applies the shared input-method setting to every control on the form.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormInputReceivableIncome_KeyDown see Enter before the focused
            // control does, so Enter can be turned into Tab.
            this.KeyPreview = true;
            // With the member function switched off ("关闭"), the label shows only customers;
            // CheckBuyer restores the combined label if members get enabled later.
            if (FormMain.SystemParameter.MemberFunctionState == "关闭")
            {
                labelCustomTip.Text = "客户";
            }
            this.Refresh();
        }

		private void FormInputReceivableIncome_Activated(object sender, System.EventArgs e)
		{
			if (FirstActive)
			{
				FirstActive = false;
				// Without the staff-selection permission, the handler cannot be changed here, and
				// it stays at the current user's name that is filled below for new receipts.
				if (! FormMain.currentSelectStaffPermission)
				{
					buttonManagementStaff.Enabled = false;
					comboBoxStaff.Enabled = false;
				}
				Refresh();
                ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在装载数据，请稍候......");
				ClassWaitMessage1.Show();
                // Without the date permission the picker is locked, and
                // SaveReceivableIncomeBaseInfo also overwrites its value with server time before
                // saving.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    dateTimePickerIncomeDate.Enabled = false;
                }
                // Buttons stay disabled while the lists load, so no save or ID check can run
                // against half-filled combo boxes.
                EnableButtons(false);
                LoadStaffList();
                LoadBuyerList();
                LoadAccountList();
				ClassWaitMessage1.Hide();
				EnableButtons(true);
				// Edit mode: the ID and the controls that create or check IDs are locked, and
				// save-and-new is disabled because this dialog edits only this one receipt.
				if (OperatingReceivableIncomeID != "")
				{
					this.Text = "修改应收款收款单";
					ShowReceivableIncomeBaseInfo();
					textBoxIncomeID.Enabled = false;
					buttonCheckIncomeIDDup.Enabled = false;
					buttonNewIncomeID.Enabled = false;
					buttonSaveNew.Enabled = false;
					// Filling the fields fired the change handlers, so the flag is cleared to keep
					// closing without edits from prompting.
					DataModified = false;
					comboBoxBargainer.Focus();
                }
                else
                {
                    // New mode defaults are the current user as handler, the general trading unit
                    // (with its leading space, as used everywhere here) and the first account.
                    // SelectedIndex = 0 requires the account list to hold at least one item.
                    ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    comboBoxStaff.Text = CurrentUserInfo.StaffName;
                    comboBoxBargainer.Text = " 一般往来单位";
                    comboBoxAccount.SelectedIndex = 0;
                    // The click handler is reused to fetch a new receipt ID into textBoxIncomeID.
                    buttonNewIncomeID_Click(sender, e);
                    DataModified = false;
                    // The prefilled customer and amount are set after DataModified was cleared, so
                    // the flag becomes true again and closing without saving will prompt.
                    if (AutoSelectMode)
                    {
                        comboBoxBargainer.Text=AutoSelectBargainerName;
                        textBoxMoney.Text=AutoSelectMoney.ToString("0.00");
                        comboBoxAccount.Focus();
                    }
                    else
                    {
                        comboBoxBargainer.Focus();
                    }
                }
			}
		}

		/// <summary>
		/// Toggles only the action buttons; the input controls stay as they are.
		/// </summary>
		private void EnableButtons(bool State)
		{
			buttonCheckIncomeIDDup.Enabled = State;
			buttonNewIncomeID.Enabled = State;
			buttonSaveNew.Enabled = State;
			buttonSaveClose.Enabled = State;
			buttonCancel.Enabled = State;
		}

		private void LoadStaffList()
		{
			string ErrorMessage = "";
			// Reloads the shared FormMain.Staff list each time. On failure the combo box keeps its
			// current items and only a message is shown.
			if (! FormMain.Staff.Load(ref ErrorMessage))
			{
				ErrorMessage = ErrorMessage + "错误代码：0505311102。装载员工信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载员工信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                FormMain.Staff.FillComboBox(ref comboBoxStaff, 1);
            }
		}

        /// <summary>
        /// 装载客户列表
        /// </summary>
        private void LoadBuyerList()
        {
            string ErrorMessage = "";
            // Reloads the shared FormMain.Bargainer list; the same object's BargainerListDS is
            // later used by CheckCustom and the print parameters.
            if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage))
            {
                ErrorMessage = ErrorMessage + "错误代码：0506261233。装载客户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载客户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
            else
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxBargainer, 1);
                // Removes the first item whose trimmed text is "POS零售客户" so it cannot be picked on
                // this form; the break stops after one removal.
                for (int i = 0; i < comboBoxBargainer.Items.Count; i++)
                {
                    if (comboBoxBargainer.Items[i].ToString().Trim() == "POS零售客户")
                    {
                        comboBoxBargainer.Items.RemoveAt(i);
                        break;
                    }
                }
            }
        }

		private void LoadAccountList()
		{
			string ErrorMessage = "";
			// Reloads the shared account list and refills comboBoxAccount; a failure is shown and
			// leaves the combo box as it was.
			if (! FormMain.Account.Load(ref ErrorMessage))
			{
				ErrorMessage = ErrorMessage + "错误代码：0506261234。装载资金账户信息列表失败。\n";
				MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			else
			{
				FormMain.Account.FillComboBox(ref comboBoxAccount);
			}
		}

		private void buttonCheckIncomeIDDup_Click(object sender, System.EventArgs e) 
		{
			string ErrorMessage = "";
			string InputReceivableIncomeID = textBoxIncomeID.Text.Trim();
			// The trimmed ID is checked in three steps: it must not be empty, its length must be
			// within 20 (CheckStringLength writes its own text into ErrorMessage when it fails),
			// and then the database is queried.
			if (InputReceivableIncomeID != "")
			{
				if (ClassLibraryCommon.ClassData.CheckStringLength(InputReceivableIncomeID, 20, "收款单编号", ref ErrorMessage))
				{
					bool DuplicateState = FormMain.ReceivableIncome.ReceivableIncomeIDExist(InputReceivableIncomeID, ref ErrorMessage);
					// A non-empty ErrorMessage after ReceivableIncomeIDExist means the query
					// itself failed, so DuplicateState is ignored in that case.
					if (ErrorMessage == "")
					{
						if (DuplicateState)
						{
                            MessageBox.Show(this, "收款单编号 “" + InputReceivableIncomeID + "” 已经存在，请重新输入一个收款单编号，或让系统自动生成一个收款单编号。", "收款单编号重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							// Selecting the whole ID lets the user overwrite it with one
							// keystroke.
							textBoxIncomeID.SelectAll();
							textBoxIncomeID.Focus();
						}
						else
						{
                            MessageBox.Show(this, "收款单编号 “" + InputReceivableIncomeID + "” 有效，您可以输入应收款收款单的其它信息了。", "收款单编号有效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						}
					}
					else
					{
                        MessageBox.Show(this, ErrorMessage, "检查收款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						textBoxIncomeID.SelectAll();
						textBoxIncomeID.Focus();
					}
				}
				else
				{
					MessageBox.Show(this, ErrorMessage, "收款单编号无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					textBoxIncomeID.SelectAll();
					textBoxIncomeID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this, "“收款单编号”不能为空，请输入收款单编号。", "检查收款单编号是否重复失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				textBoxIncomeID.Focus();
			}
		}

        private void buttonNewIncomeID_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在生成数据，请稍候......");
            ClassWaitMessage1.Show();
            // GetNewReceivableIncomeID returns an empty string on failure and explains the reason
            // in ErrorMessage.
            string NewReceivableIncomeID = FormMain.ReceivableIncome.GetNewReceivableIncomeID(ref ErrorMessage);
            ClassWaitMessage1.Hide();
            textBoxIncomeID.Text = NewReceivableIncomeID;
            // An empty result is treated as failure; focus stays on the ID box so the user can
            // type an ID by hand.
            if (textBoxIncomeID.Text == "")
            {
                MessageBox.Show(this, ErrorMessage, "自动生成收款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                textBoxIncomeID.Focus();
            }
            else
            {
                // On success focus moves to the date, the next field to fill.
                dateTimePickerIncomeDate.Focus();
            }
        }

		private void buttonSaveNew_Click(object sender, System.EventArgs e) 
		{
			// CheckData returns an empty string when every check passes, otherwise the full list
			// of problems.
			string ErrorMessage = CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在保存数据，请稍候......");
                if (SaveReceivableIncomeBaseInfo(ref ErrorMessage))
                {
                    ClassWaitMessage1.Hide();
                    // ClearInfo empties the ID box, so a new ID is fetched right after it.
                    ClearInfo();
                    buttonNewIncomeID_Click(sender, e);
                    dateTimePickerIncomeDate.Focus();
                    // Cleared last, because ClearInfo and the new ID both fired change handlers.
                    DataModified = false;
                }
                else
                {
                    ClassWaitMessage1.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0506261239。保存应收款收款单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存应收款收款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
			}
			else
			{
                MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void buttonSaveClose_Click(object sender, System.EventArgs e) 
		{
			string ErrorMessage = CheckData();
			if (ErrorMessage == "")
			{
				ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在保存数据，请稍候......");
				ClassWaitMessage1.Show();
                // On success SaveReceivableIncomeBaseInfo has already cleared DataModified, so the
                // Close below does not trigger the save prompt.
                if (SaveReceivableIncomeBaseInfo(ref ErrorMessage))
                {
                    ClassWaitMessage1.Hide();
                    this.Close();
                }
                else
                {
                    ClassWaitMessage1.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0506261240。保存应收款收款单失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存应收款收款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
			}
			else
			{
                MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
		}

		private void ClearInfo()
		{
			// Resets the fields for the next receipt. Setting SelectedIndex = 0 on both lists
			// requires each of them to hold at least one item.
			textBoxIncomeID.Text = "";
			comboBoxAccount.SelectedIndex = 0;
			comboBoxBargainer.SelectedIndex = 0;
            ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			comboBoxStaff.Text = CurrentUserInfo.StaffName;
			textBoxMoney.Text = "";
            textBoxAbstract.Text = "";
		}

		private void buttonCancel_Click(object sender, System.EventArgs e) 
		{
			// The close goes through FormInputReceivableIncome_FormClosing, which offers to save
			// any unsaved edits.
			this.Close();
		}

		private string CheckData()
		{
			string ErrorMessage = "";
			// Each failing check appends one line to this header. If nothing was appended, the
			// header is swapped for "" at the end, so the caller treats "" as valid. Example: an
			// empty ID in new mode yields the header plus "“收款单编号”不能为空。\n".
			ErrorMessage = "请检查以下项目：\n";
			// Too long an ID appends its own line and skips the emptiness and duplicate checks.
			if (ClassLibraryCommon.ClassData.CheckStringLength(textBoxIncomeID.Text, 20, "收款单编号", ref ErrorMessage))
			{
				// Only new receipts are checked for duplicates; in edit mode the ID is locked and
				// would match its own record.
				if (OperatingReceivableIncomeID == "")
				{
					if (textBoxIncomeID.Text != "")
					{
						if (ReceivableIncomeIDDuplicate(textBoxIncomeID.Text))
						{
							ErrorMessage = ErrorMessage + "收款单编号 “" + textBoxIncomeID.Text + "” 已经存在。\n";
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "“收款单编号”不能为空。\n";
					}
				}
			}

            string InputbargainerName = comboBoxBargainer.Text.Trim(); ;
            // The placeholder texts count as empty.
            if (InputbargainerName != "" && InputbargainerName != "- 请选择 -" && InputbargainerName != "- 请输入或选择 -")
            {
                string MySqlText = "";
                // Text of at least 8 characters that is a valid integer is treated as a member ID.
                // For example, "12345678" takes the member path, while "1234567" or "ABC12345" is
                // checked as a customer name.
                if (InputbargainerName.Length>=8 && ClassData.IsValidInteger(InputbargainerName))
                {
                    if (FormMain.SystemParameter.MemberFunctionState=="关闭")
                    {
                        ErrorMessage += "您在客户/会员中输入了会员编号，但尚未启用会员管理功能。\n";
                    }
                    else
                    {
                        string MemberID="";
                        string MemberName="";
                        decimal FrozenIntegral=0;
                        decimal CanUseIntegral=0;
                        // When GetMemberIntegralInfo fails, an empty MySqlText means the member
                        // does not exist, and a non-empty MySqlText means the lookup itself
                        // failed.
                        if (!FormMain.MemberBaseInfo.GetMemberIntegralInfo(InputbargainerName, ref MemberID, ref MemberName, ref FrozenIntegral, ref CanUseIntegral, ref MySqlText))
                        {
                            if (MySqlText=="")
                            {
                                ErrorMessage += "您输入的会员编号不存在，请您重新输入或选择。\n";
                            }
                            else
                            {
                                ErrorMessage += "检查会员信息失败。\n";
                            }
                        }
                    }
                }
                else
                {
                    // The name counts as an existing customer only if the returned state string
                    // contains "客户"; query errors come back in MySqlText and are appended as they
                    // are.
                    string myBargainerState = FormMain.Bargainer.BargainerNameState(InputbargainerName,ref MySqlText);

                    if (MySqlText != "")
                    {
                        ErrorMessage += MySqlText ;
                    }
                    else
                    {
                        if (myBargainerState.IndexOf("客户") < 0)
                        {
                            ErrorMessage = ErrorMessage + "客户“" + InputbargainerName + "”不存在。\n";
                        }
                    }
                }

            }
            else
            {
                ErrorMessage = ErrorMessage + "“客户”不能为空。\n";
            }

            // A blank amount is written back as "0.00". This fires textBoxMoney_TextChanged, and
            // the amount then always fails the zero check below.
            if (textBoxMoney.Text.Trim() == "")
            {
                textBoxMoney.Text = "0.00";
            }

			if (ClassLibraryCommon.ClassData.IsValidNumber(textBoxMoney.Text.Trim()))
			{
                // The parse runs only on text that IsValidNumber accepted; negative amounts pass,
                // and only zero is rejected.
                decimal moneyValue = decimal.Parse(textBoxMoney.Text.Trim());
                if (moneyValue == 0)
                {
                    ErrorMessage = ErrorMessage + "“收款金额”不能为零。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "“收款金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }

            if (comboBoxAccount.Text.Trim() == "" || comboBoxAccount.Text == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“收款账户”不能为空。\n";
            }

            // Length limits: account 20, summary 200 (untrimmed), customer 100 and handler 20
            // characters; each check appends its own line when it fails.
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxAccount.Text.Trim(), 20, "收款账户", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(textBoxAbstract.Text, 200, "摘要", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxBargainer.Text.Trim(), 100, "客户", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
			if (ErrorMessage == "请检查以下项目：\n")
			{
				ErrorMessage = "";
			}
			return ErrorMessage;
		}

		private bool ReceivableIncomeIDDuplicate(string IncomeID)
		{
			string ErrorMessage = "";
			// As in the check button, a non-empty ErrorMessage means the query failed and the
			// return value is ignored.
			bool ExistState = FormMain.ReceivableIncome.ReceivableIncomeIDExist(IncomeID, ref ErrorMessage);
			if (ErrorMessage != "")
			{
				// On a query error the ID is reported as not duplicate after the message, so
				// CheckData adds no duplicate line for it.
				ExistState = false;
				ErrorMessage = ErrorMessage + "错误代码：0506261244。检查收款单编号失败。\n";
				MessageBox.Show(this, ErrorMessage, "检查收款单编号失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
			}
			return ExistState;
		}

		private bool SaveReceivableIncomeBaseInfo(ref string ErrorMessage)
		{
			bool SaveSuccessful = false;
			// The staff combo box text is reconciled with the staff list first; if this returns
			// false, nothing is saved and ErrorMessage holds the reason.
			bool StaffListUpdated = FormMain.Staff.CheckAndMaintenanceList(ref comboBoxStaff, ref ErrorMessage);
			if (StaffListUpdated)
			{
				string InputReceivableIncomeID = textBoxIncomeID.Text;
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    // Replaces the picker value with server time just before saving. This fires
                    // ValueChanged, so if the save then fails DataModified stays true.
                    dateTimePickerIncomeDate.Value = FormMain.GetServerDateTime();
                }
				if (OperatingReceivableIncomeID == "")
				{
					if (InsertReceivableIncomeBaseInfo(ref ErrorMessage))
					{
						SaveSuccessful = true;
					}
				}
				else
				{
					if (UpdateReceivableIncomeBaseInfo(ref ErrorMessage))
					{
						SaveSuccessful = true;
					}
				}
			}
			// DataModified is cleared only on success, so after a failed save closing still
			// prompts.
			if (SaveSuccessful)
			{
				DataModified = false;
			}
			return SaveSuccessful;
		}

		private bool InsertReceivableIncomeBaseInfo(ref string ErrorMessage)
		{
			bool Insert = false;
			string InputReceivableIncomeID = textBoxIncomeID.Text;
			DateTime InputDate = dateTimePickerIncomeDate.Value;
			string InputbargainerName = comboBoxBargainer.Text.Trim();
            // Placeholders fall back to the default customer and handler names, with leading
            // spaces matching the defaults used elsewhere on the form.
            if (InputbargainerName == "" || InputbargainerName == "- 请选择 -" || InputbargainerName == "- 请输入或选择 -")
            {
                InputbargainerName = " 一般往来单位";
			}
			string InputStaffName = comboBoxStaff.Text.Trim();
			if (InputStaffName == "" || InputStaffName == "- 请选择 -" || InputStaffName == "- 请输入或选择 -")
			{
				InputStaffName = " 未知经手人";
			}
			decimal InputMoney = 0;
			// After CheckData the amount box is never empty, since blanks become "0.00"; this
			// guard covers callers that skip CheckData.
			if (textBoxMoney.Text != "")
			{
				InputMoney = decimal.Parse(textBoxMoney.Text);
			}
			string InputAbstract = textBoxAbstract.Text;
			string InputAccountName = comboBoxAccount.Text.Trim();
			if (FormMain.ReceivableIncome.Add(InputReceivableIncomeID, InputDate, InputbargainerName, InputMoney, InputAbstract, InputAccountName, InputStaffName, ref ErrorMessage))
            {
                // After the database insert succeeds, the parent adds the new ID to its dataset
                // and selects that row.
                ParentWindow.AddDS(InputReceivableIncomeID);
                ParentWindow.SelectRow(InputReceivableIncomeID);
                Insert = true;
			}
			return Insert;
		}

		private bool UpdateReceivableIncomeBaseInfo(ref string ErrorMessage)
		{
			bool Update = false;
			string InputReceivableIncomeID = textBoxIncomeID.Text;
			DateTime InputDate = dateTimePickerIncomeDate.Value;
			string InputbargainerName = comboBoxBargainer.Text.Trim();
            if (InputbargainerName == "" || InputbargainerName == "- 请选择 -" || InputbargainerName == "- 请输入或选择 -")
            {
                InputbargainerName = " 一般往来单位";
            }
			string InputStaffName = comboBoxStaff.Text.Trim();
			if (InputStaffName == "" || InputStaffName == "- 请选择 -" || InputStaffName == "- 请输入或选择 -")
			{
				InputStaffName = " 未知经手人";
			}
			decimal InputMoney = 0;
			if (textBoxMoney.Text != "")
			{
				InputMoney = decimal.Parse(textBoxMoney.Text);
			}
			string InputAbstract = textBoxAbstract.Text;
			string InputAccountName = comboBoxAccount.Text.Trim();
			if (FormMain.ReceivableIncome.Update(InputReceivableIncomeID, InputDate, InputbargainerName, InputMoney, InputAbstract, InputAccountName, InputStaffName, ref ErrorMessage))
			{
				// The same ID goes into both of the first two arguments; in edit mode the ID box
				// is disabled, so it matches the edited row.
				ParentWindow.UpdateDS(InputReceivableIncomeID, InputReceivableIncomeID, InputDate, InputbargainerName, InputMoney, InputAbstract, InputAccountName, InputStaffName);
				ParentWindow.SelectRow(InputReceivableIncomeID);
				Update = true;
			}
			return Update;
		}

		private void ShowReceivableIncomeBaseInfo()
		{
			// Reads by row index rather than by ID, so OperatingReceivableIncomeRow must still
			// point at the receipt being edited in the shared list dataset.
			int RowNo = OperatingReceivableIncomeRow;
			textBoxIncomeID.Text = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["应收账款收款单编号"].ToString();
			// The stored date is converted to text and parsed back, so it must be readable by
			// DateTime.Parse under the current culture.
			dateTimePickerIncomeDate.Value = DateTime.Parse(FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["收款日期"].ToString());
            // ClassData.SetText puts a stored value into a combo box; it is used for all three
            // list fields.
            ClassData.SetText(ref comboBoxBargainer, FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["顾客"].ToString());
			textBoxMoney.Text = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["收款金额"].ToString();
			// The raw amount is reformatted through MoneyFormat before it is displayed.
			textBoxMoney.Text = ClassLibraryCommon.ClassData.MoneyFormat(textBoxMoney.Text);
			textBoxAbstract.Text = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["摘要"].ToString();
            ClassData.SetText(ref comboBoxAccount, FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["收款账户名称"].ToString());
            ClassData.SetText(ref comboBoxStaff, FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[RowNo]["经手人"].ToString());
			
		}

		private void FormInputReceivableIncome_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) 
		{
			// Turns Enter into Tab so the user can move field to field with Enter; this works only
			// because Load set KeyPreview.
			if (e.KeyCode == Keys.Enter)
			{
				SendKeys.Send("{TAB}");
			}
		}

		private void FormInputReceivableIncome_FormClosing(object sender, System.ComponentModel.CancelEventArgs e) 
		{
			// Reached from the Cancel button, from Esc, from the window's close box and from
			// save-and-close (where the flag is already false).
			if (DataModified)
			{
				switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question))
				{
					// Yes validates and saves; a failed check or a failed save cancels the close
					// so the user can correct the input. No falls through and closes without
					// saving.
					case System.Windows.Forms.DialogResult.Yes:
						string ErrorMessage = CheckData();
						if (ErrorMessage == "")
						{
							ClassLibraryCommon.ClassWaitMessage ClassWaitMessage1 = new ClassWaitMessage("正在保存数据，请稍候......");
                            if (!SaveReceivableIncomeBaseInfo(ref ErrorMessage))
                            {
                                ErrorMessage = ErrorMessage + "错误代码：0506261252。保存应收款收款单失败。\n";
                                MessageBox.Show(this, ErrorMessage, "保存应收款收款单失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                                e.Cancel = true;
                            }
							ClassWaitMessage1.Hide();
						}
						else
						{
                            MessageBox.Show(this, ErrorMessage, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
							e.Cancel = true;
						}
						break;
					case System.Windows.Forms.DialogResult.Cancel:
						e.Cancel = true;
						break;
				}
			}
		}

        private void buttonManagementBuyer_Click(object sender, System.EventArgs e)
        {
            // With members switched off, only the customer picker is offered, and only if the user
            // may use the trading-unit menu.
            if (FormMain.SystemParameter.MemberFunctionState == "关闭")
            {
                //会员未启用
                //客户可用
                if (FormMain.MenuBargainer.Enabled)
                {
                    WindowsApplicationMain.BargainerInfo.FormBargainer frm = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "客户");
                    frm.MinimizeBox = false;
                    frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                    frm.StartPosition = FormStartPosition.CenterScreen;
                    frm.ShowDialog(this);
                    // After the picker closes, the list is reloaded so newly added customers
                    // appear, and the entry named in FormMain.ChoosedBargainerName is selected.
                    LoadBuyerList();
                    ShowBuyerInList(FormMain.ChoosedBargainerName);
                }
                else
                {
                    MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
            {
                // Cleared first so that closing the mode chooser without a choice matches neither
                // branch, and nothing happens.
                FormMain.ChoosedBargainerMode = "";
                WindowsApplicationMain.BargainerInfo.FormChooseBargainerMode ChooseBargainerModeFoemInstance = new WindowsApplicationMain.BargainerInfo.FormChooseBargainerMode();
                ChooseBargainerModeFoemInstance.ShowDialog(this);
                if (FormMain.ChoosedBargainerMode == "客户")
                {
                    if (FormMain.MenuBargainer.Enabled)
                    {
                        WindowsApplicationMain.BargainerInfo.FormBargainer frm = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "客户");
                        frm.MinimizeBox = false;
                        frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog(this);
                        LoadBuyerList();
                        ShowBuyerInList(FormMain.ChoosedBargainerName);
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
                else if (FormMain.ChoosedBargainerMode == "会员")
                {
                    if (FormMain.MenuMemberInfo.Enabled)
                    {
                        // Cleared before the picker opens, so closing it without a choice leaves
                        // the customer box empty rather than showing an older ID.
                        FormMain.ChoosedMemberID = "";
                        WindowsApplicationMain.Member.FormMemberBaseInfo frm = new WindowsApplicationMain.Member.FormMemberBaseInfo("选择");
                        frm.MinimizeBox = false;
                        frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                        frm.StartPosition = FormStartPosition.CenterScreen;
                        frm.ShowDialog(this);
                        comboBoxBargainer.Text = FormMain.ChoosedMemberID;
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用会员基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                }
            }
        }

        //列表控件中选取指定的客户
        private void ShowBuyerInList(string BargainerName)
        {
            // Selects the first item that matches after trimming, ignoring case; without a match
            // the current selection stays unchanged.
            for (int i = 0; i < comboBoxBargainer.Items.Count; i++)
            {
                string StrItem = comboBoxBargainer.Items[i].ToString().Trim();
                if (StrItem.ToUpper() == BargainerName.Trim().ToUpper())
                {
                    comboBoxBargainer.SelectedIndex = i;
                    break;
                }
            }
        }

        private void buttonCalc_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Any failure to start the calculator, such as a missing program, ends in the
                // catch and shows a message instead of throwing.
                System.Diagnostics.Process P = System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
        {
            // After the account picker closes, the list is reloaded and the account named in
            // FormMain.ChoosedAccountName is selected, as for customers.
            if (FormMain.MenuAccountInfo.Enabled)
            {
                WindowsApplicationMain.AccountInfo.FormAccountInfo frm = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                frm.MinimizeBox = false;
                frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                LoadAccountList();
                ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }
        //列表控件中选取指定的资金账户
        private void ShowAccountInList(string AccountName)
        {
            // Same trimmed, case-insensitive first-match rule as ShowBuyerInList.
            for (int i = 0; i < comboBoxAccount.Items.Count; i++)
            {
                string StrItem = comboBoxAccount.Items[i].ToString().Trim();
                if (StrItem.ToUpper() == AccountName.Trim().ToUpper())
                {
                    comboBoxAccount.SelectedIndex = i;
                    break;
                }
            }
        }

        private void comboBoxBargainer_Leave(object sender, System.EventArgs e)
        {
            string BargainerName = comboBoxBargainer.Text.Trim();
            // Empty or placeholder text is replaced by selecting item 1, which requires the list
            // to hold at least two items.
            if (BargainerName == "" || BargainerName == "- 请选择 -" || BargainerName == "- 请输入或选择 -")
            {
                BargainerName = " 一般往来单位";
                comboBoxBargainer.SelectedIndex = 1;
            }

            // While focus is leaving, ActiveControl is already the control gaining focus. Skipping
            // the check for the Cancel button lets the user close without validation prompts.
            if (this.ActiveControl != this.buttonCancel)
            {
                CheckBuyer();
            }
        }

        private void CheckBuyer()
        {
            string BargainerName = comboBoxBargainer.Text.Trim();
            // Uses the same member-ID rule as CheckData: 8 or more characters forming a valid
            // integer.
            if (BargainerName.Length >= 8 && ClassData.IsValidInteger(BargainerName))
            {
                if (FormMain.SystemParameter.MemberFunctionState == "关闭")
                {
                    if (MessageBox.Show(this, "您现在尚未开启会员功能，需要现在开启吗？", "是否开启会员功能", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        WindowsApplicationMain.Member.FormEnableMemberFunction frm = new WindowsApplicationMain.Member.FormEnableMemberFunction();
                        frm.ShowDialog();
                        // After the enabling dialog the state is read again. If members are still
                        // off, the user is sent back to the box; if they are now on, only the
                        // label is updated and this entry is not checked against the member data.
                        if (FormMain.SystemParameter.MemberFunctionState == "关闭")
                        {
                            comboBoxBargainer.SelectAll();
                            comboBoxBargainer.Focus();
                            return;
                        }
                        else
                        {
                            labelCustomTip.Text = "客户/会员";
                            return;
                        }
                    }
                    else
                    {
                        comboBoxBargainer.SelectAll();
                        comboBoxBargainer.Focus();
                        return;
                    }
                }
                // Members are enabled at this point, so the text is looked up as a member ID.
                CheckMember(BargainerName);
                return;
            }
            else
            {
                CheckCustom();
                return;
            }
        }

        private void CheckMember(string BargainerName)
        {
            string MySqlText = "";
            ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装在信息，请稍候......");
            classWaitMessage.Show();
            string MemberID = "";
            string MemberName = "";
            decimal FrozenIntegral = 0;
            decimal CanUseIntegral = 0;
            // A found member needs no action. Not found (MySqlText empty) and lookup errors both
            // show a message and return focus to the box.
            if (FormMain.MemberBaseInfo.GetMemberIntegralInfo(BargainerName, ref MemberID, ref MemberName, ref FrozenIntegral, ref CanUseIntegral, ref MySqlText))
            {
                classWaitMessage.Hide();
                return;
            }
            else if (MySqlText == "")
            {
                classWaitMessage.Hide();
                MessageBox.Show(this, "您输入的会员编号不存在，请您重新输入或选择。", "是否需要新增会员信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Question);
                comboBoxBargainer.SelectAll();
                comboBoxBargainer.Focus();
                return;
            }
            else
            {
                classWaitMessage.Hide();
                MySqlText = MySqlText + "错误代码：0704102128。获得会员信息失败。\n";
                MessageBox.Show(this, MySqlText, "获得会员信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                comboBoxBargainer.SelectAll();
                comboBoxBargainer.Focus();
                return;
            }
        }

        //检查下拉列表框的内容是否为客户名称
        private void CheckCustom()
        {
            // Runs only when the text does not match a selected list item, that is, when it was
            // typed in.
            if (comboBoxBargainer.SelectedIndex < 0)
            {
                string BargainerNameOrKeyWord = comboBoxBargainer.Text.Trim();
                DataRow dr = FormMain.Bargainer.BargainerListDS.Tables[0].NewRow();
                // Decode resolves a full or partial name or keyword to a trading-unit row, or
                // returns null if it finds none.
                dr = FormMain.Bargainer.Decode(BargainerNameOrKeyWord);
                if (dr != null)
                {
                    string BargainerName = dr["往来单位名称"].ToString();
                    // The POS retail customer that LoadBuyerList removed from the list is mapped
                    // to the default unit instead of being accepted.
                    if (BargainerName.Trim() == "POS零售客户")
                    {
                        BargainerName = " 一般往来单位";
                    }
                    comboBoxBargainer.Text = BargainerName;
                }
                else
                {
                    // When focus is moving to Cancel or to the customer management button, an
                    // unknown entry is silently replaced by item 1 instead of showing a message.
                    if (this.ActiveControl == this.buttonCancel || this.ActiveControl == this.buttonManagementBuyer)
                    {
                        comboBoxBargainer.SelectedIndex = 1;
                        return;
                    }
                    MessageBox.Show(this, "您输入的客户名称或编码无效，请您重新选择或输入。\n\n您可以在列表中选择一个已有的客户，也可以输入该客户的名称或助记码（或其中的一部分）输入一个已有的客户。\n\n如果您现在想要新增一个客户，您可以点击客户下拉列表框右侧的三点按钮，打开业务往来单位管理窗口进行新增操作。", "客户名称或编码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    comboBoxBargainer.SelectAll();
                    comboBoxBargainer.Focus();
                }
            }
        }

        private void comboBoxStaff_Leave(object sender, System.EventArgs e)
        {
            string StaffName = comboBoxStaff.Text.Trim();
            // An empty or placeholder handler becomes the default unknown handler, which also
            // fires comboBoxStaff_TextChanged.
            if (StaffName == "" || StaffName == "- 请选择 -" || StaffName == "- 请输入或选择 -")
            {
                comboBoxStaff.Text = " 未知经手人";
            }

            if (this.ActiveControl != this.buttonCancel)
            {
                CheckStaff();
            }
        }

        private void CheckStaff()
        {
            string ErrorInfo = "";
            string InputStaffName = comboBoxStaff.Text.Trim();
            // The 20-character limit is checked first; only names within it are passed to
            // UpdateList, which maintains the staff list.
            if (ClassLibraryCommon.ClassData.CheckStringLength(InputStaffName, 20, "经手人", ref ErrorInfo))
            {
                if (!FormMain.Staff.UpdateList(ref comboBoxStaff, ref ErrorInfo))
                {
                    // This text in the error means the user declined to restore an earlier handler
                    // of the same name, so they are asked for a different name.
                    if (ErrorInfo.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show(ErrorInfo, "自动维护经手人列表失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    comboBoxStaff.SelectAll();
                    comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorInfo, "经手人无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                comboBoxStaff.SelectAll();
                comboBoxStaff.Focus();
            }
        }

        private void buttonManagementStaff_Click(object sender, System.EventArgs e)
        {
            // After the staff picker closes, the staff list is reloaded and
            // FormMain.ChoosedStaffName is selected, as for customers and accounts.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo frm = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                frm.MinimizeBox = false;
                frm.WindowState = System.Windows.Forms.FormWindowState.Normal;
                frm.StartPosition = FormStartPosition.CenterScreen;
                frm.ShowDialog(this);
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
            }
        }

        private void ShowStaffInList(string StaffName)
        {
            // Same trimmed, case-insensitive first-match rule as ShowBuyerInList.
            for (int i = 0; i < comboBoxStaff.Items.Count; i++)
            {
                string StrItem = comboBoxStaff.Items[i].ToString().Trim();
                if (StrItem.ToUpper() == StaffName.Trim().ToUpper())
                {
                    comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        private void textBoxIncomeID_TextChanged(object sender, System.EventArgs e)
        {
            // This and the handlers below only set DataModified. Changes made by code fire them
            // too, which is why loading, clearing and saving reset the flag afterwards.
            DataModified = true;
        }

        private void dateTimePickerIncomeDate_ValueChanged(object sender, System.EventArgs e)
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

        private void comboBoxBargainer_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, System.EventArgs e)
        {
            DataModified = true;
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // The report form is rebuilt from the current fields and printed through its
            // LocalReport in FormMain.SystemParameter.BillMode, without being shown.
            generateFrmYSKSKD();
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            printReport.printReport(this.frmYSKSKDPrint.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            // The preview shows values that are on screen but may not be saved yet.
            generateFrmYSKSKD();
            this.frmYSKSKDPrint.ShowDialog();
        }

        private void generateFrmYSKSKD()
        {
            // Exactly 15 parameters, indexes 0 to 14, are built from the screen values, company
            // settings and the current user.
            Microsoft.Reporting.WinForms.ReportParameter[] parameters = new Microsoft.Reporting.WinForms.ReportParameter[15];
            if (this.OperatingReceivableIncomeRow >= 0)
            {
                // Company name, receipt ID and bill date come first; the print date is today's
                // local date, not the saved receipt date.
                parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxIncomeID.Text);
                parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerIncomeDate.Value.ToShortDateString());
                // The account placeholder prints as "尚未指定", and the customer placeholder prints as
                // "一般往来单位" without the leading space.
                if (this.comboBoxAccount.Text.Trim() == "- 请选择 -")
                    parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "尚未指定");
                else
                    parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", this.comboBoxAccount.Text.Trim());
                parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                if (this.comboBoxBargainer.Text.Trim() == "- 请选择 -")
                    parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", "一般往来单位");
                else
                    parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", this.comboBoxBargainer.Text.Trim());

                // Looks up the customer's phone and address by exact name; single quotes are
                // doubled for the DataTable filter syntax, so O'Neil becomes 'O''Neil'. No match,
                // or a DBNull field, prints an empty string.
                System.Data.DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    if (drs[0]["联系电话"] == System.DBNull.Value)
                        parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
                    else
                        parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", (string)drs[0]["联系电话"]);

                    if (drs[0]["邮政地址"] == System.DBNull.Value)
                        parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
                    else
                        parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", (string)drs[0]["邮政地址"]);
                }
                else
                {
                    parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
                    parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
                }

                // A valid amount prints both in Chinese capital form and as formatted money;
                // invalid text prints "" and "0".
                if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
                {
                    parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                    parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassLibraryCommon.Money.getMoneyFormatString(this.textBoxMoney.Text.Trim()));
                }
                else
                {
                    parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                }
                parameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());

                parameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                parameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                // The preparer is the logged-in user, while the handler comes from the combo box,
                // with its placeholder printed as "未知经手人".
                ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                parameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", CurrentUserInfo.StaffName);
                if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
                    parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
                else
                    parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());

                // The new report form replaces any earlier one, and the print and preview handlers
                // then use it.
                this.frmYSKSKDPrint = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmYSKSKDPrint(parameters);
            }
            else
            {
                // The parameters here are built with the same sources, placeholder rules and
                // customer lookup as in the branch above.
                parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxIncomeID.Text);
                parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerIncomeDate.Value.ToShortDateString());
                if (this.comboBoxAccount.Text.Trim() == "- 请选择 -")
                    parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "尚未指定");
                else
                    parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", this.comboBoxAccount.Text.Trim());
                parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                if (this.comboBoxBargainer.Text.Trim() == "- 请选择 -")
                    parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", "一般往来单位");
                else
                    parameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", this.comboBoxBargainer.Text.Trim());

                System.Data.DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + this.comboBoxBargainer.Text.Replace("'", "''") + "'");
                if (drs.Length > 0)
                {
                    if (drs[0]["联系电话"] == System.DBNull.Value)
                        parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
                    else
                        parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", (string)drs[0]["联系电话"]);

                    if (drs[0]["邮政地址"] == System.DBNull.Value)
                        parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
                    else
                        parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", (string)drs[0]["邮政地址"]);
                }
                else
                {
                    parameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", "");
                    parameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", "");
                }

                if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
                {
                    parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                    parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassLibraryCommon.Money.getMoneyFormatString(this.textBoxMoney.Text.Trim()));
                }
                else
                {
                    parameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    parameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                }
                parameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());

                parameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                parameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                ClassLibraryUserInfo.ClassUserInfo CurrentUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                parameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", CurrentUserInfo.StaffName);
                if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
                    parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
                else
                    parameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());

                this.frmYSKSKDPrint = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmYSKSKDPrint(parameters);
            }
           
        }
	}
}
