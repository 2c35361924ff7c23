/*
 * Dialog for entering a new fund transfer between two accounts, or for editing an existing one,
 * with ID, date, amount, handler, abstract and memo. The constructor receives the parent list
 * window and an ID and row; an empty ID means a new bill. On first activation the form loads the
 * staff and account lists through FormMain's shared objects. It then either copies the chosen row
 * from FormMain.Virement.VirementListDS into the fields, or proposes a generated ID. Saving runs
 * CheckData, then SaveVirementBaseInfo, then the insert or update, which writes through
 * FormMain.Virement and refreshes the parent grid. The DataModified flag is set by the change
 * handlers and cleared after loads and saves; it drives the unsaved-changes prompt on close, while
 * print and preview build a report from the current field values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.Virement
{
	/// <summary>
	/// 新增转账单 的摘要说明。
	/// </summary>
	public class FormInputVirement : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private DateTimePicker dateTimePickerVirementDate;
        private Label label1;
        private TextBox textBoxVirementID;
        private Button buttonCheckVirementIDDup;
        private Button buttonNewVirementID;
        private Label label2;
        private Label label8;
        private ComboBox comboBoxOutAccount;
        public TextBox textBoxMoney;
        private Label label4;
        private Label label7;
        private ComboBox comboBoxInAccount;
        private Button buttonSaveNew;
        private Button buttonSaveClose;
        private ComboBox comboBoxStaff;
        private Label label6;
        private Button buttonCancel;
        private Label label5;
        private GroupBox groupBox2;
        private RichTextBox richTextBoxMemo;
        private Label label10;
        public TextBox textBoxAbstract;
        private Label label9;
        private Button buttonManagementStaff;
        private Button buttonCalc;
        /// <summary>
        /// Set by the TextChanged, ValueChanged and SelectedIndexChanged handlers and cleared after
        /// programmatic loads and successful saves; FormInputVirement_FormClosing reads it to
        /// decide whether to ask about saving.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// List window that opened this dialog; after a successful insert or update its dataset is
        /// updated and the saved row is selected.
        /// </summary>
        private FormVirement ParentWindow;
        private Button buttonManagmentAccount2;
        private Button buttonManagmentAccount;
        private Button btPrint;
        private Button btPrintPreview;
        /// <summary>
        /// Report form rebuilt by generateFrmZZD on every print or preview, so it always reflects
        /// the field values at the time of the click.
        /// </summary>
        private WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmZZDPrint frmZZD;
		
		/// <summary>
	        /// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; frmZZD is not added to it.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputVirement));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonManagmentAccount2 = new System.Windows.Forms.Button();
            this.buttonManagmentAccount = new System.Windows.Forms.Button();
            this.buttonCalc = new System.Windows.Forms.Button();
            this.dateTimePickerVirementDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxVirementID = new System.Windows.Forms.TextBox();
            this.buttonCheckVirementIDDup = new System.Windows.Forms.Button();
            this.buttonNewVirementID = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxMoney = new System.Windows.Forms.TextBox();
            this.comboBoxOutAccount = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.comboBoxInAccount = new System.Windows.Forms.ComboBox();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.buttonSaveClose = new System.Windows.Forms.Button();
            this.comboBoxStaff = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagementStaff = new System.Windows.Forms.Button();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.textBoxAbstract = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPrintPreview = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonManagmentAccount2);
            this.groupBox1.Controls.Add(this.buttonManagmentAccount);
            this.groupBox1.Controls.Add(this.buttonCalc);
            this.groupBox1.Controls.Add(this.dateTimePickerVirementDate);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.textBoxVirementID);
            this.groupBox1.Controls.Add(this.buttonCheckVirementIDDup);
            this.groupBox1.Controls.Add(this.buttonNewVirementID);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBoxMoney);
            this.groupBox1.Controls.Add(this.comboBoxOutAccount);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.comboBoxInAccount);
            this.groupBox1.Location = new System.Drawing.Point(6, 33);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(464, 112);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // buttonManagmentAccount2
            // 
            this.buttonManagmentAccount2.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentAccount2.Location = new System.Drawing.Point(428, 79);
            this.buttonManagmentAccount2.Name = "buttonManagmentAccount2";
            this.buttonManagmentAccount2.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentAccount2.TabIndex = 21;
            this.buttonManagmentAccount2.Text = "...";
            this.buttonManagmentAccount2.Click += new System.EventHandler(this.buttonManagmentAccount2_Click);
            // 
            // buttonManagmentAccount
            // 
            this.buttonManagmentAccount.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentAccount.Location = new System.Drawing.Point(211, 79);
            this.buttonManagmentAccount.Name = "buttonManagmentAccount";
            this.buttonManagmentAccount.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentAccount.TabIndex = 17;
            this.buttonManagmentAccount.Text = "...";
            this.buttonManagmentAccount.Click += new System.EventHandler(this.buttonManagmentAccount_Click);
            // 
            // buttonCalc
            // 
            this.buttonCalc.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonCalc.Location = new System.Drawing.Point(428, 48);
            this.buttonCalc.Name = "buttonCalc";
            this.buttonCalc.Size = new System.Drawing.Size(21, 20);
            this.buttonCalc.TabIndex = 13;
            this.buttonCalc.Text = "...";
            this.buttonCalc.Click += new System.EventHandler(this.buttonCalc_Click);
            // 
            // dateTimePickerVirementDate
            // 
            this.dateTimePickerVirementDate.Location = new System.Drawing.Point(82, 48);
            this.dateTimePickerVirementDate.Name = "dateTimePickerVirementDate";
            this.dateTimePickerVirementDate.Size = new System.Drawing.Size(150, 21);
            this.dateTimePickerVirementDate.TabIndex = 9;
            this.dateTimePickerVirementDate.ValueChanged += new System.EventHandler(this.dateTimePickerVirementDate_ValueChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(70, 23);
            this.label1.TabIndex = 0;
            this.label1.Text = "转账单编号";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxVirementID
            // 
            this.textBoxVirementID.Location = new System.Drawing.Point(82, 17);
            this.textBoxVirementID.Name = "textBoxVirementID";
            this.textBoxVirementID.Size = new System.Drawing.Size(106, 21);
            this.textBoxVirementID.TabIndex = 3;
            this.textBoxVirementID.TextChanged += new System.EventHandler(this.textBoxVirementID_TextChanged);
            // 
            // buttonCheckVirementIDDup
            // 
            this.buttonCheckVirementIDDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckVirementIDDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckVirementIDDup.Location = new System.Drawing.Point(192, 15);
            this.buttonCheckVirementIDDup.Name = "buttonCheckVirementIDDup";
            this.buttonCheckVirementIDDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckVirementIDDup.TabIndex = 5;
            this.buttonCheckVirementIDDup.Text = "检查是否重复";
            this.buttonCheckVirementIDDup.UseVisualStyleBackColor = false;
            this.buttonCheckVirementIDDup.Click += new System.EventHandler(this.buttonCheckVirementIDDup_Click);
            // 
            // buttonNewVirementID
            // 
            this.buttonNewVirementID.Location = new System.Drawing.Point(290, 15);
            this.buttonNewVirementID.Name = "buttonNewVirementID";
            this.buttonNewVirementID.Size = new System.Drawing.Size(159, 23);
            this.buttonNewVirementID.TabIndex = 7;
            this.buttonNewVirementID.Text = "自动生成一个转账单编号";
            this.buttonNewVirementID.Click += new System.EventHandler(this.buttonNewVirementID_Click);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(70, 23);
            this.label2.TabIndex = 1;
            this.label2.Text = "转账日期";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 78);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(70, 23);
            this.label8.TabIndex = 40;
            this.label8.Text = "转出账户";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMoney
            // 
            this.textBoxMoney.Location = new System.Drawing.Point(299, 48);
            this.textBoxMoney.Name = "textBoxMoney";
            this.textBoxMoney.Size = new System.Drawing.Size(123, 21);
            this.textBoxMoney.TabIndex = 11;
            this.textBoxMoney.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMoney.Leave += new System.EventHandler(this.textBoxMoney_Leave);
            this.textBoxMoney.TextChanged += new System.EventHandler(this.textBoxMoney_TextChanged);
            // 
            // comboBoxOutAccount
            // 
            this.comboBoxOutAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxOutAccount.Location = new System.Drawing.Point(82, 79);
            this.comboBoxOutAccount.Name = "comboBoxOutAccount";
            this.comboBoxOutAccount.Size = new System.Drawing.Size(123, 20);
            this.comboBoxOutAccount.TabIndex = 15;
            this.comboBoxOutAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxVirementCategory_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(232, 47);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 23);
            this.label4.TabIndex = 3;
            this.label4.Text = "转账金额";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(232, 78);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(65, 23);
            this.label7.TabIndex = 21;
            this.label7.Text = "转入账户";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxInAccount
            // 
            this.comboBoxInAccount.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxInAccount.Location = new System.Drawing.Point(299, 79);
            this.comboBoxInAccount.Name = "comboBoxInAccount";
            this.comboBoxInAccount.Size = new System.Drawing.Size(123, 20);
            this.comboBoxInAccount.TabIndex = 19;
            this.comboBoxInAccount.SelectedIndexChanged += new System.EventHandler(this.comboBoxAccount_SelectedIndexChanged);
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.Location = new System.Drawing.Point(197, 334);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(89, 23);
            this.buttonSaveNew.TabIndex = 34;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // buttonSaveClose
            // 
            this.buttonSaveClose.Location = new System.Drawing.Point(289, 334);
            this.buttonSaveClose.Name = "buttonSaveClose";
            this.buttonSaveClose.Size = new System.Drawing.Size(89, 23);
            this.buttonSaveClose.TabIndex = 35;
            this.buttonSaveClose.Text = "保存并退出";
            this.buttonSaveClose.Click += new System.EventHandler(this.buttonSaveClose_Click);
            // 
            // comboBoxStaff
            // 
            this.comboBoxStaff.Location = new System.Drawing.Point(82, 57);
            this.comboBoxStaff.Name = "comboBoxStaff";
            this.comboBoxStaff.Size = new System.Drawing.Size(123, 20);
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
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(381, 334);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(89, 23);
            this.buttonCancel.TabIndex = 37;
            this.buttonCancel.Text = "取消";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(173, 9);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(131, 23);
            this.label5.TabIndex = 49;
            this.label5.Text = "转账单";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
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
            this.groupBox2.Location = new System.Drawing.Point(6, 153);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(464, 168);
            this.groupBox2.TabIndex = 23;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagementStaff
            // 
            this.buttonManagementStaff.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementStaff.Location = new System.Drawing.Point(211, 57);
            this.buttonManagementStaff.Name = "buttonManagementStaff";
            this.buttonManagementStaff.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementStaff.TabIndex = 29;
            this.buttonManagementStaff.Text = "...";
            this.buttonManagementStaff.Click += new System.EventHandler(this.buttonManagementStaff_Click);
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(82, 88);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(367, 64);
            this.richTextBoxMemo.TabIndex = 31;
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
            this.textBoxAbstract.Location = new System.Drawing.Point(82, 25);
            this.textBoxAbstract.Name = "textBoxAbstract";
            this.textBoxAbstract.Size = new System.Drawing.Size(367, 21);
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
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(13, 334);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(89, 23);
            this.btPrint.TabIndex = 32;
            this.btPrint.Text = "打印";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // btPrintPreview
            // 
            this.btPrintPreview.Location = new System.Drawing.Point(105, 334);
            this.btPrintPreview.Name = "btPrintPreview";
            this.btPrintPreview.Size = new System.Drawing.Size(89, 23);
            this.btPrintPreview.TabIndex = 33;
            this.btPrintPreview.Text = "打印预览";
            this.btPrintPreview.UseVisualStyleBackColor = true;
            this.btPrintPreview.Click += new System.EventHandler(this.btPrintPreview_Click);
            // 
            // FormInputVirement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(479, 369);
            this.ControlBox = false;
            this.Controls.Add(this.btPrintPreview);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonSaveClose);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.groupBox2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputVirement";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增转账单";
            this.Activated += new System.EventHandler(this.FormInputVirement_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputVirement_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputVirement_KeyDown);
            this.Load += new System.EventHandler(this.FormInputVirement_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// Activated fires every time the dialog regains focus, for example after a child dialog or
        /// message box closes, so this flag limits the loading work in FormInputVirement_Activated
        /// to the first activation.
        /// </summary>
        bool FirstActive=true;
		/// <summary>
		/// An empty string means "create a new bill"; any other value puts the form in edit mode
		/// and is compared against "" in Activated, CheckData and SaveVirementBaseInfo.
		/// </summary>
		private string OperatingVirementID="";
        /// <summary>
        /// Row index into FormMain.Virement.VirementListDS.Tables[0] that ShowVirementBaseInfo
        /// reads in edit mode; with a new bill it is not used.
        /// </summary>
        private int OperatingVirementRow = -1;
		public FormInputVirement(WindowsApplicationMain.Virement.FormVirement FOI, string VirementID, int VirementRow)
		{
			InitializeComponent();
            // Only stores the arguments; no data is loaded until the first Activated event, after
            // the form is visible.
            this.ParentWindow=FOI;
			this.OperatingVirementID=VirementID;
			this.OperatingVirementRow=VirementRow;
        }
		private void FormInputVirement_Load(object sender, System.EventArgs e)
		{
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormInputVirement_KeyDown see Enter presses made in any child
            // control, so Enter moves to the next field.
            this.KeyPreview = true;
        }
		private void FormInputVirement_Activated(object sender, System.EventArgs e)
		{
            if (FirstActive)
            {
                FirstActive = false;
                // Without the staff-selection permission the handler combo and its "..." button
                // stay disabled, so a new bill keeps the current user's name filled in below.
                if (!FormMain.currentSelectStaffPermission)
                {
                    this.buttonManagementStaff.Enabled = false;
                    this.comboBoxStaff.Enabled = false;
                }
                // Repaints the dialog before the wait message appears, so the form is not left
                // half-drawn during the loading calls.
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage cwmCurrent=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                cwmCurrent.Show();
                // Without date-modify permission the date picker is locked; SaveVirementBaseInfo
                // also overwrites the date with the server time in that case.
                if (!FormMain.currentStaffModifyDatePermission)
                {
                    this.dateTimePickerVirementDate.Enabled = false;
                }
                // Buttons are disabled while the lists load so that no save, print or cancel can
                // run against half-filled combos.
                EnableButtons(false);
                LoadStaffList();
                LoadAccountList();
                LoadAccountList2();
                EnableButtons(true);
                cwmCurrent.Hide();

                // Edit mode. The field locks below must come after EnableButtons(true), or that
                // call would re-enable the ID and save-and-new buttons.
                if (this.OperatingVirementID != "")
                {
                    this.Text = "修改转账单";
                    // Filling the fields fires their change handlers and sets DataModified, so the
                    // flag is reset to false afterwards, leaving an untouched edit dialog able to
                    // close without a prompt.
                    ShowVirementBaseInfo();
                    this.textBoxVirementID.Enabled = false;
                    this.buttonCheckVirementIDDup.Enabled = false;
                    this.buttonNewVirementID.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    this.DataModified = false;
                }
                else
                {
                    ClassUserInfo cuiCurrent = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    this.comboBoxStaff.Text = cuiCurrent.StaffName;

                    // With exactly one account row, index 1 is selected in both lists; otherwise
                    // both start at index 0, and CheckData rejects the placeholder text until the
                    // user picks real accounts.
                    if (FormMain.Account.RowCount == 1)
                    {
                        this.comboBoxInAccount.SelectedIndex = 1;
                        this.comboBoxOutAccount.SelectedIndex = 1;
                    }
                    else
                    {
                        this.comboBoxInAccount.SelectedIndex = 0;
                        this.comboBoxOutAccount.SelectedIndex = 0;
                    }

                    // Requests a generated ID; writing it into the text box sets DataModified,
                    // which is why the flag is cleared right after.
                    this.buttonNewVirementID_Click(sender, e);
                    this.DataModified = false;
                }
                // Focus goes to the amount, which is usually the only field left to fill in after
                // the defaults.
                this.textBoxMoney.Focus();
            }
		}
        /// <summary>
        /// Switches every action button together, including Cancel and both print buttons; the
        /// edit-mode locks in Activated are applied after this.
        /// </summary>
        private void EnableButtons(bool State)
        {
            this.buttonCheckVirementIDDup.Enabled = State;
            this.buttonNewVirementID.Enabled = State;
            this.buttonSaveNew.Enabled = State;
            this.buttonSaveClose.Enabled = State;
            this.buttonCancel.Enabled = State;
            this.btPrint.Enabled = State;
            this.btPrintPreview.Enabled = State;
        }
		private void LoadStaffList()
		{
			string ErrorMessage="";
			// Load reports failure by returning false and filling ErrorMessage; on failure the
			// combo is left as it was and only a message is shown.
			if(FormMain.Staff.Load(ref ErrorMessage))
			{
				FormMain.Staff.FillComboBox(ref this.comboBoxStaff,1);
			}
			else
			{
				ErrorMessage=ErrorMessage+"错误代码：0606141030。装载员工信息列表失败。\n";
				MessageBox.Show(this,ErrorMessage,"装载员工信息列表失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
        private void LoadAccountList()
        {
            string ErrorMessage = "";
            // Refills only the out-account combo; LoadAccountList2 does the same for the
            // in-account combo, so the "..." buttons can refresh one side at a time.
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref this.comboBoxOutAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608121059。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void LoadAccountList2()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                FormMain.Account.FillComboBox(ref this.comboBoxInAccount);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0608121058。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #region 保存新增和退出
		private void buttonCheckVirementIDDup_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage="";
	
			// The ID is trimmed here, and the same trimmed value is checked for length and
			// existence.
			string VirementID=this.textBoxVirementID.Text.Trim();
			if(VirementID!="")
			{
				if(ClassLibraryCommon.ClassData.CheckStringLength(VirementID,20,"转账单编号",ref ErrorMessage))
				{
					bool IDExist=FormMain.Virement.VirementIDExist(VirementID,ref ErrorMessage);
					// A non-empty ErrorMessage means the lookup itself failed, so the IDExist
					// result is ignored and the failure is shown instead.
					if (ErrorMessage=="")
					{
						if(IDExist)
						{
							MessageBox.Show(this,"转账单编号 “"+VirementID+"” 已经存在，请重新输入一个转账单编号，或让系统自动生成一个转账单编号。","转账单编号重复",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
							this.textBoxVirementID.SelectAll();
							this.textBoxVirementID.Focus();
						}
						else
						{
							MessageBox.Show(this,"转账单编号 “"+VirementID+"” 有效，您可以输入转账单的其它信息了。","转账单编号有效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
						}
					}
					else
					{
                        MessageBox.Show(this, ErrorMessage, "检查转账单编号失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxVirementID.SelectAll();
                        this.textBoxVirementID.Focus();
                    }
                }
				else
				{
					MessageBox.Show(this,ErrorMessage,"转账单编号无效",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
					this.textBoxVirementID.SelectAll();
					this.textBoxVirementID.Focus();
				}
			}
			else
			{
				MessageBox.Show(this,"“转账单编号”不能为空，请输入转账单编号。","检查转账单编号是否重复失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				this.textBoxVirementID.Focus();
			}	
		}

		private void buttonNewVirementID_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage="";
			ClassLibraryCommon.ClassWaitMessage cwmCurrent=new ClassLibraryCommon.ClassWaitMessage("正在生成数据，请稍候......");
            cwmCurrent.Show();
            // An empty return is taken as failure: the text box becomes empty and the ErrorMessage
            // from GetNewVirementID is shown.
            string NewVirementID = FormMain.Virement.GetNewVirementID(ref ErrorMessage);
			cwmCurrent.Hide();
            this.textBoxVirementID.Text = NewVirementID;
			if(this.textBoxVirementID.Text=="")
			{
				MessageBox.Show(this,ErrorMessage,"自动生成转账单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				this.textBoxVirementID.Focus();
			}
			else
			{
				// On success the amount text is selected, so typing replaces it.
				this.textBoxMoney.SelectAll();
				this.textBoxMoney.Focus();
			}
		}
		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{
			// CheckData returns "" when every check passes; otherwise it returns the full list of
			// problems, shown in one message box.
			string ErrorMessage=CheckData();
			if(ErrorMessage=="")
			{
				ClassLibraryCommon.ClassWaitMessage cwmCurrent=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				if(SaveVirementBaseInfo(ref ErrorMessage))
				{
					cwmCurrent.Hide();
					// Clearing the fields and generating a fresh ID both fire change handlers, so
					// DataModified is reset only after them.
					ClearInfo();
					this.buttonNewVirementID_Click(sender,e);
					this.textBoxMoney.Focus();
					this.DataModified=false;
				}
				else
				{
					cwmCurrent.Hide();
					ErrorMessage=ErrorMessage+"错误代码：0606141032。保存转账单失败。\n";
					MessageBox.Show(this,ErrorMessage,"保存转账单失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		private void buttonSaveClose_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage=CheckData();
			if(ErrorMessage=="")
			{
				ClassLibraryCommon.ClassWaitMessage cwmCurrent=new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				cwmCurrent.Show();
				// Close is reached only after a successful save, and SaveVirementBaseInfo has
				// cleared DataModified by then, so FormClosing does not ask again.
				if(SaveVirementBaseInfo(ref ErrorMessage))
				{
					cwmCurrent.Hide();
					this.Close();
				}
				else
				{
					cwmCurrent.Hide();
					ErrorMessage=ErrorMessage+"错误代码：0606141033。保存转账单失败。\n";
					MessageBox.Show(this,ErrorMessage,"保存转账单失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
			else
			{
				MessageBox.Show(this,ErrorMessage,"提示",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
		}
		private void ClearInfo()
		{
			// Both account combos return to index 0; the handler is reset to the current user's
			// name, like a fresh new bill.
			this.textBoxVirementID.Text="";
			this.comboBoxOutAccount.SelectedIndex=0;
			this.comboBoxInAccount.SelectedIndex=0;
			ClassLibraryUserInfo.ClassUserInfo cuiCurrent=new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			this.comboBoxStaff.Text=cuiCurrent.StaffName;
			this.textBoxMoney.Text="";
			this.richTextBoxMemo.Text="";
			this.textBoxAbstract.Text="";
		}
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			// Close raises FormClosing, which asks about unsaved changes and may cancel the close;
			// the same path runs for Esc because this is the form's CancelButton.
			this.Close();
		}
        #endregion

		/// <summary>
		/// Each failed check appends a line to a header string; if nothing was appended the header
		/// is swapped for "", which callers treat as "valid".
		/// </summary>
		private string CheckData()
		{
			string ErrorMessage="请检查以下项目：\n\n";

            #region 检查转账单编号本身的有效性
            // If the ID is longer than 20 characters, CheckStringLength adds its own message and
            // the empty and duplicate checks are skipped.
            if (ClassData.CheckStringLength(this.textBoxVirementID.Text, 20, "转账单编号", ref ErrorMessage))
            {
                // Duplicate and empty checks apply only to new bills; in edit mode the ID box is
                // disabled and keeps the stored ID.
                if (OperatingVirementID == "")
                {
                    if (this.textBoxVirementID.Text != "")
                    {
                        if (VirementIDDuplicate(this.textBoxVirementID.Text))
                        {
                            ErrorMessage = ErrorMessage + "转账单编号 “" + this.textBoxVirementID.Text + "” 已经存在。\n";
                        }
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "“转账单编号”不能为空。\n";
                    }
                }
            }
            #endregion

            #region 检查资金账户
            // The literal text compared here is the combo's placeholder entry, so leaving it
            // selected counts as an empty account.
            if (this.comboBoxOutAccount.Text.Trim() == "" || this.comboBoxOutAccount.Text == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“转出账户”不能为空。\n";
            }
            if (this.comboBoxInAccount.Text.Trim() == "" || this.comboBoxInAccount.Text == "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "“转入账户”不能为空。\n";
            }
            // Same account on both sides is rejected only when a real account is chosen; two
            // placeholders are reported as empty, not as a same-account transfer.
            if (this.comboBoxOutAccount.Text.Trim() == this.comboBoxInAccount.Text.Trim() && this.comboBoxOutAccount.Text.Trim() != "" && this.comboBoxOutAccount.Text!= "- 请选择 -")
            {
                ErrorMessage = ErrorMessage + "不能在同一账户内转账。\n";
            }
            #endregion

            #region 检查金额
            if (this.textBoxMoney.Text.Trim() == "")
            {
                // An empty amount is written back as "0.00", which then fails the "greater than 0"
                // check below; for example "" becomes "0.00", parses to 0, and 0 <= 0 adds the
                // message.
                this.textBoxMoney.Text = "0.00";
            }

            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
            {
                // IsValidNumber has passed, so decimal.Parse is not reached for text that check
                // rejects.
                decimal dMoney = decimal.Parse(this.textBoxMoney.Text.Trim());
                if (dMoney <= 0)
                {
                    ErrorMessage = ErrorMessage + "“转账金额”必须是大于0的数字，请重新输入。";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "“转账金额”必须是不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
            }
            #endregion

            #region 检查录入是否有效
            // These length checks append their messages to ErrorMessage through ref; their return
            // values are not needed because the final header comparison decides validity.
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxOutAccount.Text.Trim(), 20, "转出账户", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxInAccount.Text.Trim(), 20, "转入账户", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAbstract.Text, 200, "摘要", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxStaff.Text.Trim(), 20, "经手人", ref ErrorMessage);
            ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "备注", ref ErrorMessage);
            #endregion

            if (ErrorMessage == "请检查以下项目：\n\n")
            {
                ErrorMessage = "";
            }    
			return ErrorMessage;
		}
		private bool VirementIDDuplicate(string VirementID)
		{
			string ErrorMessage="";
			// When the lookup fails, the error is shown and the ID is reported as not duplicate,
			// so CheckData does not add a duplicate message for it.
			bool IDDuplicate=FormMain.Virement.VirementIDExist(VirementID,ref ErrorMessage);
			if(ErrorMessage!="")
			{
				IDDuplicate=false;
				ErrorMessage=ErrorMessage+"错误代码：0606141034。检查转账单编号失败。\n";
				MessageBox.Show(this,ErrorMessage,"检查转账单编号失败",MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}
			return IDDuplicate;
		}
		private bool SaveVirementBaseInfo(ref string ErrorMessage)
		{
			bool SaveSucceed=false;
			bool CanContinue=true;
			// UpdateList works on the handler combo. A failure whose message contains the "user
			// cancelled restore" text is cleared and saving continues; any other failure stops the
			// save with CanContinue false.
			if(!FormMain.Staff.UpdateList(ref this.comboBoxStaff,ref ErrorMessage))
			{
				if(ErrorMessage.IndexOf("用户取消恢复操作")>=0)
				{
                    ErrorMessage = "";
				}
				else
				{
					ErrorMessage=ErrorMessage+"错误代码：0610091200。自动维护员工信息列表失败。\n";
					CanContinue=false;
				}
			}
			if(!FormMain.currentStaffModifyDatePermission)
			{
				// Without date permission the stored date is always the server's current time.
				// Setting Value fires ValueChanged and marks the form modified, and a successful
				// save clears the flag again below.
				this.dateTimePickerVirementDate.Value=FormMain.GetServerDateTime();
			}
			if(CanContinue)
			{
				// The mode chosen in the constructor picks the write: an empty OperatingVirementID
				// inserts, anything else updates the row with the ID in the text box.
				if(this.OperatingVirementID=="")
				{
					if(InsertVirementBaseInfo(ref ErrorMessage))
					{
						SaveSucceed=true;
					}
				}
				else
				{
					if(UpdateVirementBaseInfo(ref ErrorMessage))
					{
						SaveSucceed=true;
					}
				}
			}
			// DataModified is cleared only after a successful insert or update, so a failed save
			// keeps the unsaved-changes prompt active.
			if(SaveSucceed)
			{
				this.DataModified=false;
            }
			return SaveSucceed;
		}
        #region 新增和修改
		private bool InsertVirementBaseInfo(ref string ErrorMessage)
		{
			bool InsertSucceed=false;

			// Fields are read straight from the controls after CheckData, so the amount text is
			// already a valid number greater than zero.
			string VirementID=this.textBoxVirementID.Text.Trim();
			System.DateTime VirementDate=this.dateTimePickerVirementDate.Value;
            string OutAccount = this.comboBoxOutAccount.Text.Trim();
            string InAccount = this.comboBoxInAccount.Text.Trim();
            decimal VirementMoney = 0;
			if(this.textBoxMoney.Text.Trim()!="")
			{
				VirementMoney=decimal.Parse(this.textBoxMoney.Text.Trim());
			}
			string Abstract=this.textBoxAbstract.Text;
			string Staff=this.comboBoxStaff.Text.Trim();
			// A blank handler or either placeholder text is stored as " 未知经手人", with the leading
			// space kept as written.
			if(Staff==""||Staff=="- 请选择 -"||Staff=="- 请输入或选择 -")
			{
				Staff=" 未知经手人";
			}
			string Memo=this.richTextBoxMemo.Text;

            // Add takes the in-account before the out-account; only when it succeeds is the parent
            // grid given the new row and moved to it.
            if (FormMain.Virement.Add(VirementID, VirementDate, InAccount, OutAccount, VirementMoney, Abstract, Staff, Memo, ref ErrorMessage))
            {
                this.ParentWindow.AddDS(VirementID);
                this.ParentWindow.SelectRow(VirementID);
                InsertSucceed = true;
            }	
			return InsertSucceed;
		}
		private bool UpdateVirementBaseInfo(ref string ErrorMessage)
		{	
			bool UpdateSucceed=false;
			string VirementID=this.textBoxVirementID.Text.Trim();
			System.DateTime VirementDate=this.dateTimePickerVirementDate.Value;
            string OutAccount = this.comboBoxOutAccount.Text.Trim();
            string InAccount = this.comboBoxInAccount.Text.Trim();
            decimal VirementMoney = 0;
			if(this.textBoxMoney.Text.Trim()!="")
			{
				VirementMoney=decimal.Parse(this.textBoxMoney.Text.Trim());
			}
			string Abstract=this.textBoxAbstract.Text;
			string Staff=this.comboBoxStaff.Text.Trim();
			if(Staff==""||Staff=="- 请选择 -"||Staff=="- 请输入或选择 -")
			{
				Staff=" 未知经手人";
			}
			string Memo=this.richTextBoxMemo.Text;
            // Update uses the same argument order as Add; the ID is passed twice to UpdateDS, once
            // as the row to find and once as the stored value.
            if (FormMain.Virement.Update(VirementID, VirementDate, InAccount, OutAccount, VirementMoney, Abstract, Staff, Memo, ref ErrorMessage))
			{
                this.ParentWindow.UpdateDS(VirementID, VirementID, VirementDate, InAccount, OutAccount, VirementMoney, Abstract, Staff, Memo);
                this.ParentWindow.SelectRow(VirementID);
				UpdateSucceed=true;
			}	
			return UpdateSucceed;
		}
        #endregion
		private void ShowVirementBaseInfo()
		{
            // Each field is read from row OperatingVirementRow of the first table in
            // FormMain.Virement.VirementListDS, so the index must match that table's current
            // order.
            this.textBoxVirementID.Text = FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["转账单编号"].ToString();
            // The date goes through ToString and DateTime.Parse, so the stored value must format
            // as text that DateTime.Parse accepts.
            this.dateTimePickerVirementDate.Value = System.DateTime.Parse(FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["转账日期"].ToString());
            ClassData.SetText(ref this.comboBoxOutAccount, FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["转出账户"].ToString());
            ClassData.SetText(ref this.comboBoxInAccount, FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["转入账户"].ToString());
            this.textBoxMoney.Text = FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["转账金额"].ToString();
            // The raw stored amount is replaced by ClassData.MoneyFormat's rendering of it before
            // the user sees it.
            this.textBoxMoney.Text = ClassData.MoneyFormat(this.textBoxMoney.Text);
            this.textBoxAbstract.Text = FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["摘要"].ToString();
            ClassData.SetText(ref this.comboBoxStaff, FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["经手人"].ToString());
            this.richTextBoxMemo.Text = FormMain.Virement.VirementListDS.Tables[0].Rows[OperatingVirementRow]["备注"].ToString();
        }
        private void FormInputVirement_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if(e.KeyCode == Keys.Enter)
            {
                // Enter is turned into a Tab keystroke, so pressing Enter moves focus to the next
                // control in tab order.
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }
        private void FormInputVirement_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.DataModified)
            {
                // Yes validates and saves, and a failed check or failed save cancels the close; No
                // closes and discards changes; Cancel keeps the dialog open.
                DialogResult drResult = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                switch (drResult)
                {
                    case DialogResult.Yes:
                        string ErrorMessage = this.CheckData();
                        if (ErrorMessage == "")
                        {
                            ClassLibraryCommon.ClassWaitMessage cwmCurrent = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                            if (!SaveVirementBaseInfo(ref ErrorMessage))
                            {
                                ErrorMessage = ErrorMessage + "错误代码：0606141040。保存转账单失败。\n";
                                MessageBox.Show(this, ErrorMessage, "保存转账单失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Setting e.Cancel keeps the dialog open so the user can correct
                                // the data or try saving again.
                                e.Cancel = true;
                            }
                            cwmCurrent.Hide();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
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
        private void buttonManagementStaff_Click(object sender, EventArgs e)
        {
            // The staff picker opens only when the main window's staff menu item is enabled, so
            // this button follows the same permission as that menu.
            if (FormMain.MenuStaffInfo.Enabled)
            {
                WindowsApplicationMain.StaffInfo.FormStaffInfo fStaffInfo = new WindowsApplicationMain.StaffInfo.FormStaffInfo("选择");
                fStaffInfo.MinimizeBox = false;
                fStaffInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
                fStaffInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fStaffInfo.ShowDialog(this);
                // After the picker closes, the list is reloaded to include any staff added there,
                // then the name left in FormMain.ChoosedStaffName is selected.
                LoadStaffList();
                ShowStaffInList(FormMain.ChoosedStaffName);
            }
            else 
            {
                MessageBox.Show(this, "您没有使用员工基本信息管理功能的权限。", "权限不足", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void ShowStaffInList(string StaffName)
        {
            // Matching trims and upper-cases both sides, and the first match wins; if nothing
            // matches, the current selection stays unchanged.
            for (int i = 0; i < this.comboBoxStaff.Items.Count; i++)
            {
                if (this.comboBoxStaff.Items[i].ToString().Trim().ToUpper() == StaffName.Trim().ToUpper())
                {
                    this.comboBoxStaff.SelectedIndex = i;
                    break;
                }
            }
        }

        private void buttonCalc_Click(object sender, EventArgs e)
        {
            try
            {
                // Any failure to start the system calculator is caught and reported in a message
                // box instead of being raised.
                System.Diagnostics.Process.Start("calc.exe");
            }
            catch
            {
                MessageBox.Show(this, "当前环境不能启动计算器。", "启动计算器失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void comboBoxStaff_Leave(object sender, EventArgs e)
        {
            string CurrentStaffString = this.comboBoxStaff.Text.Trim();
            // Blank or placeholder text is replaced with the unknown-handler text as focus leaves,
            // matching what the save methods store.
            if (CurrentStaffString == "" || CurrentStaffString == "- 请选择 -" || CurrentStaffString == "- 请输入或选择 -")
            {
                this.comboBoxStaff.Text = " 未知经手人";
            }
            // The check is skipped when focus moves to Cancel, so closing the dialog is not held
            // up by handler-validation messages.
            if (this.ActiveControl != this.buttonCancel)
            {
                CheckStaff();
            }
        }
        private void CheckStaff()
        {
            string ErrorMessage = "";
            string Staff = this.comboBoxStaff.Text.Trim();
            if (ClassLibraryCommon.ClassData.CheckStringLength(Staff, 20, "经手人", ref ErrorMessage))
            {
                // UpdateList works on the typed handler name; on failure the combo text is
                // selected and focus is returned so the user can change the name.
                if (!FormMain.Staff.UpdateList(ref this.comboBoxStaff, ref ErrorMessage))
                {
                    // The cancelled-restore case gets its own prompt asking for a different name,
                    // because a matching earlier handler was not restored.
                    if (ErrorMessage.IndexOf("用户取消恢复操作") > -1)
                    {
                        MessageBox.Show("请您给这个经手人重新起名，以避免与以前的那个经手人重名。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        MessageBox.Show(ErrorMessage, "自动维护经手人列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    this.comboBoxStaff.SelectAll();
                    this.comboBoxStaff.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "经手人无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                this.comboBoxStaff.SelectAll();
                this.comboBoxStaff.Focus();
            }
        }

        private void textBoxMoney_Leave(object sender, EventArgs e)
        {
        }
        private void buttonManagmentAccount_Click(object sender, System.EventArgs e)
        {
            // Gated by the account menu item's Enabled state, like the staff picker above.
            if (FormMain.MenuAccountInfo.Enabled)
            {

                WindowsApplicationMain.AccountInfo.FormAccountInfo fSHInfo = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                fSHInfo.MinimizeBox = false;
                fSHInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
                fSHInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fSHInfo.ShowDialog(this);
                // Only the out-account combo is reloaded and set from FormMain.ChoosedAccountName;
                // the in-account side has its own button below.
                LoadAccountList();
                ShowAccountInList(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void ShowAccountInList(string AccountName)
        {
            // Same trimmed, case-insensitive, first-match search as ShowStaffInList, applied to
            // the out-account combo.
            for (int i = 0; i < this.comboBoxOutAccount.Items.Count; i++)
            {
                if (this.comboBoxOutAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.comboBoxOutAccount.SelectedIndex = i;
                    break;
                }
            }
        }

        private void buttonManagmentAccount2_Click(object sender, EventArgs e)
        {
            if (FormMain.MenuAccountInfo.Enabled)
            {

                WindowsApplicationMain.AccountInfo.FormAccountInfo fSHInfo = new WindowsApplicationMain.AccountInfo.FormAccountInfo("选择");
                fSHInfo.MinimizeBox = false;
                fSHInfo.WindowState = System.Windows.Forms.FormWindowState.Normal;
                fSHInfo.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                fSHInfo.ShowDialog(this);
                // Mirrors buttonManagmentAccount_Click but refreshes and selects in the in-account
                // combo.
                LoadAccountList2();
                ShowAccountInList2(FormMain.ChoosedAccountName);
            }
            else
            {
                MessageBox.Show(this, "您没有使用资金账户基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void ShowAccountInList2(string AccountName)
        {
            for (int i = 0; i < this.comboBoxInAccount.Items.Count; i++)
            {
                if (this.comboBoxInAccount.Items[i].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                {
                    this.comboBoxInAccount.SelectedIndex = i;
                    break;
                }
            }
        }
        private void textBoxVirementID_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void dateTimePickerVirementDate_ValueChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// Wired to the out-account combo's SelectedIndexChanged in InitializeComponent.
        /// </summary>
        private void comboBoxVirementCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void textBoxMoney_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        /// <summary>
        /// Wired to the in-account combo's SelectedIndexChanged.
        /// </summary>
        private void comboBoxAccount_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }
        private void textBoxAbstract_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }


        private void comboBoxBargainer_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void comboBoxStaff_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void richTextBoxMemo_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void comboBoxStaff_TextChanged(object sender, EventArgs e)
        {
            this.DataModified = true;
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // The report is built from the current, possibly unsaved field values rather than from
            // the stored record.
            generateFrmZZD();
            ClassLibraryCommon.PrintReport myPrintReport = new ClassLibraryCommon.PrintReport();

            // Prints the report viewer's LocalReport in the bill mode set in
            // FormMain.SystemParameter.BillMode, without showing the report form.
            myPrintReport.printReport(this.frmZZD.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
        }

        private void btPrintPreview_Click(object sender, EventArgs e)
        {
            generateFrmZZD();
            // Shown modally over the current window; it is a new instance each time because
            // generateFrmZZD replaces frmZZD.
            this.frmZZD.ShowDialog();
        }

        private void generateFrmZZD()
        {
            // The array size must match the 14 parameters assigned below, indexes 0 to 13, each
            // given by name to FrmZZDPrint.
            Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[14];
            reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", this.textBoxVirementID.Text.Trim());
            reportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", this.dateTimePickerVirementDate.Value.ToShortDateString());
            reportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
            // A placeholder selection prints as "尚未指定" instead of the placeholder text itself.
            if (this.comboBoxOutAccount.Text.Trim() == "- 请选择 -")
            {
                reportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("转出账户", "尚未指定");
            }
            else
            {
                reportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("转出账户", this.comboBoxOutAccount.Text.Trim());
            }
            if (this.comboBoxInAccount.Text.Trim() == "- 请选择 -")
            {
                reportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("转入账户", "尚未指定");
            }
            else
            {
                reportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("转入账户", this.comboBoxInAccount.Text.Trim());
            }
            // A valid amount is also passed to Money.GetCnString for the written-out Chinese form;
            // otherwise the written-out form is empty and the figure prints as "0".
            if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxMoney.Text.Trim()))
            {
                reportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(this.textBoxMoney.Text.Trim()));
                reportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", this.textBoxMoney.Text.Trim());
            }
            else
            {
                reportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                reportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
            }
            reportParameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", this.textBoxAbstract.Text.Trim());
            reportParameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("备注", this.richTextBoxMemo.Text);
            reportParameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
            reportParameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

            // The bill's maker is always the logged-in user, separate from the handler chosen in
            // the combo.
            ClassLibraryUserInfo.ClassUserInfo cuiCurrent = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cuiCurrent.StaffName);
            // Only the "- 请输入或选择 -" placeholder is replaced here, and without the leading space
            // used by the save methods; other text prints as typed.
            if (this.comboBoxStaff.Text.Trim() == "- 请输入或选择 -")
            {
                reportParameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "未知经手人");
            }
            else
            {
                reportParameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", this.comboBoxStaff.Text.Trim());
            }

            this.frmZZD = new WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmZZDPrint(reportParameters);
        }
	}
}
