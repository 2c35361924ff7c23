/*
 * Adds a new fund account or edits an existing one, then keeps the account list window in step
 * after each save. The name passed to the constructor sets the mode for the form's whole life: an
 * empty name means add, and any other name is the account being edited. On first activation the
 * form loads the bank list and, when editing, fills the fields from the loaded account list; it
 * then resets the save buttons and the modified flag. Every field's change handler enables the
 * save buttons and sets DataModified. The save paths run CheckData, then SaveAccountInfo, and
 * FormClosing asks the user to save while DataModified is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.AccountInfo
{
	public class FormInputAccountInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxLinkMan;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBoxShortName;
        private System.Windows.Forms.Button buttonCheckShortNameDup;
        private System.Windows.Forms.TextBox textBoxOpenBalance;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.ComboBox comboBoxBank;
        private System.Windows.Forms.DateTimePicker dateTimePickerOpenDate;
        private System.Windows.Forms.TextBox textBoxAccount;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button buttonCancelQuit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxTelNo;
        private System.Windows.Forms.TextBox textBoxFullName;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonSaveQuit;
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// The account list window passed to the constructor. After a successful save it gets AddDS
		/// or UpdateDS plus SelectRow, and UpdateInitBalance also writes straight into it.
		/// </summary>
		private FormAccountInfo ParentWindow;
        private System.Windows.Forms.Label labelAccountNameTip;
        /// <summary>
        /// Set by the field change handlers and cleared after a successful save and at the end of
        /// first activation. FormClosing reads it to decide whether to ask about saving.
        /// </summary>
        private bool DataModified;
        /// <summary>
        /// Enabled only in edit mode, because the opening balance box is disabled there. This
        /// button is the route for changing the opening balance through a separate dialog.
        /// </summary>
        private System.Windows.Forms.Button buttonModifyInitBalance;
        private System.Windows.Forms.Button buttonManagmentBank;

		/// <summary>
		/// WIW is the account list window, which is updated after each save. Pass "" as AccountName
		/// to add a new account.
		/// </summary>
		public FormInputAccountInfo(FormAccountInfo WIW, string AccountName)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
			// Every later call reaches the parent through this reference, so it must be set before
			// the form is shown.
			ParentWindow = WIW;
            // Only this line and the field initializer assign the mode. Add versus edit is
            // therefore fixed for the form's lifetime.
            this.OperatingAccountName = AccountName;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// InitializeComponent here never creates a container, so components stays null and
				// this branch has nothing to dispose.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call disposes the child controls that were added to the Controls
			// collection.
			base.Dispose( disposing );
		}

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputAccountInfo));
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxLinkMan = new System.Windows.Forms.TextBox();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelAccountNameTip = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxShortName = new System.Windows.Forms.TextBox();
            this.buttonCheckShortNameDup = new System.Windows.Forms.Button();
            this.textBoxOpenBalance = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.comboBoxBank = new System.Windows.Forms.ComboBox();
            this.dateTimePickerOpenDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxAccount = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxTelNo = new System.Windows.Forms.TextBox();
            this.textBoxFullName = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.buttonManagmentBank = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.buttonModifyInitBalance = new System.Windows.Forms.Button();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(160, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(120, 23);
            this.label1.TabIndex = 204;
            this.label1.Text = "资金账户基本信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxLinkMan
            // 
            this.textBoxLinkMan.Location = new System.Drawing.Point(240, 94);
            this.textBoxLinkMan.Name = "textBoxLinkMan";
            this.textBoxLinkMan.Size = new System.Drawing.Size(168, 21);
            this.textBoxLinkMan.TabIndex = 21;
            this.textBoxLinkMan.TextChanged += new System.EventHandler(this.textBoxLinkMan_TextChanged);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelAccountNameTip);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.textBoxShortName);
            this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
            this.groupBox1.Location = new System.Drawing.Point(8, 31);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(424, 65);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // labelAccountNameTip
            // 
            this.labelAccountNameTip.AutoSize = true;
            this.labelAccountNameTip.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelAccountNameTip.Location = new System.Drawing.Point(64, 43);
            this.labelAccountNameTip.Name = "labelAccountNameTip";
            this.labelAccountNameTip.Size = new System.Drawing.Size(245, 12);
            this.labelAccountNameTip.TabIndex = 4;
            this.labelAccountNameTip.Text = "注意：“账户名称”一旦保存后便不可修改。";
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(56, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "账户名称";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxShortName
            // 
            this.textBoxShortName.Location = new System.Drawing.Point(64, 19);
            this.textBoxShortName.Name = "textBoxShortName";
            this.textBoxShortName.Size = new System.Drawing.Size(246, 21);
            this.textBoxShortName.TabIndex = 3;
            this.textBoxShortName.Leave += new System.EventHandler(this.textBoxShortName_Leave);
            this.textBoxShortName.TextChanged += new System.EventHandler(this.textBoxShortName_TextChanged);
            // 
            // buttonCheckShortNameDup
            // 
            this.buttonCheckShortNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckShortNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckShortNameDup.Location = new System.Drawing.Point(315, 18);
            this.buttonCheckShortNameDup.Name = "buttonCheckShortNameDup";
            this.buttonCheckShortNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckShortNameDup.TabIndex = 5;
            this.buttonCheckShortNameDup.Text = "检查是否重复";
            this.buttonCheckShortNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckShortNameDup.Click += new System.EventHandler(this.buttonCheckShortNameDup_Click);
            // 
            // textBoxOpenBalance
            // 
            this.textBoxOpenBalance.Location = new System.Drawing.Point(64, 94);
            this.textBoxOpenBalance.Name = "textBoxOpenBalance";
            this.textBoxOpenBalance.Size = new System.Drawing.Size(112, 21);
            this.textBoxOpenBalance.TabIndex = 19;
            this.textBoxOpenBalance.Text = "0.00";
            this.textBoxOpenBalance.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxOpenBalance.TextChanged += new System.EventHandler(this.textBoxOpenBalance_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 94);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(56, 23);
            this.label5.TabIndex = 16;
            this.label5.Text = "初始金额";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(64, 327);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 27;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // comboBoxBank
            // 
            this.comboBoxBank.FormattingEnabled = true;
            this.comboBoxBank.Location = new System.Drawing.Point(64, 46);
            this.comboBoxBank.Name = "comboBoxBank";
            this.comboBoxBank.Size = new System.Drawing.Size(317, 20);
            this.comboBoxBank.TabIndex = 13;
            this.comboBoxBank.SelectedIndexChanged += new System.EventHandler(this.comboBoxBank_SelectedIndexChanged);
            this.comboBoxBank.TextChanged += new System.EventHandler(this.comboBoxBank_TextChanged);
            // 
            // dateTimePickerOpenDate
            // 
            this.dateTimePickerOpenDate.Enabled = false;
            this.dateTimePickerOpenDate.Location = new System.Drawing.Point(42, 4);
            this.dateTimePickerOpenDate.Name = "dateTimePickerOpenDate";
            this.dateTimePickerOpenDate.Size = new System.Drawing.Size(112, 21);
            this.dateTimePickerOpenDate.TabIndex = 11;
            this.dateTimePickerOpenDate.Visible = false;
            this.dateTimePickerOpenDate.ValueChanged += new System.EventHandler(this.dateTimePickerOpenDate_ValueChanged);
            // 
            // textBoxAccount
            // 
            this.textBoxAccount.Location = new System.Drawing.Point(64, 70);
            this.textBoxAccount.Name = "textBoxAccount";
            this.textBoxAccount.Size = new System.Drawing.Size(344, 21);
            this.textBoxAccount.TabIndex = 17;
            this.textBoxAccount.TextChanged += new System.EventHandler(this.textBoxAccount_TextChanged);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(8, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(56, 23);
            this.label7.TabIndex = 18;
            this.label7.Text = "账号";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(280, 327);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 31;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(12, 46);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(48, 23);
            this.label6.TabIndex = 17;
            this.label6.Text = "开户行";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            this.label4.Enabled = false;
            this.label4.Location = new System.Drawing.Point(-14, 4);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(56, 23);
            this.label4.TabIndex = 15;
            this.label4.Text = "开户日期";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(64, 142);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(344, 59);
            this.richTextBoxMemo.TabIndex = 25;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 142);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(56, 23);
            this.label13.TabIndex = 14;
            this.label13.Text = "说明";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label9
            // 
            this.label9.Location = new System.Drawing.Point(180, 94);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(56, 23);
            this.label9.TabIndex = 10;
            this.label9.Text = "联系人";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(8, 118);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(56, 23);
            this.label8.TabIndex = 9;
            this.label8.Text = "联系电话";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxTelNo
            // 
            this.textBoxTelNo.Location = new System.Drawing.Point(64, 118);
            this.textBoxTelNo.Name = "textBoxTelNo";
            this.textBoxTelNo.Size = new System.Drawing.Size(344, 21);
            this.textBoxTelNo.TabIndex = 23;
            this.textBoxTelNo.TextChanged += new System.EventHandler(this.textBoxTelNo_TextChanged);
            // 
            // textBoxFullName
            // 
            this.textBoxFullName.Location = new System.Drawing.Point(64, 22);
            this.textBoxFullName.Name = "textBoxFullName";
            this.textBoxFullName.Size = new System.Drawing.Size(344, 21);
            this.textBoxFullName.TabIndex = 9;
            this.textBoxFullName.TextChanged += new System.EventHandler(this.textBoxFullName_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.buttonManagmentBank);
            this.groupBox2.Controls.Add(this.textBoxLinkMan);
            this.groupBox2.Controls.Add(this.comboBoxBank);
            this.groupBox2.Controls.Add(this.textBoxOpenBalance);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.textBoxAccount);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Controls.Add(this.label9);
            this.groupBox2.Controls.Add(this.label8);
            this.groupBox2.Controls.Add(this.textBoxTelNo);
            this.groupBox2.Controls.Add(this.textBoxFullName);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(8, 100);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(424, 213);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // buttonManagmentBank
            // 
            this.buttonManagmentBank.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagmentBank.Location = new System.Drawing.Point(387, 46);
            this.buttonManagmentBank.Name = "buttonManagmentBank";
            this.buttonManagmentBank.Size = new System.Drawing.Size(21, 20);
            this.buttonManagmentBank.TabIndex = 15;
            this.buttonManagmentBank.Text = "...";
            this.buttonManagmentBank.Click += new System.EventHandler(this.buttonManagmentBank_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(56, 23);
            this.label3.TabIndex = 4;
            this.label3.Text = "账户全称";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonModifyInitBalance
            // 
            this.buttonModifyInitBalance.BackColor = System.Drawing.SystemColors.Control;
            this.buttonModifyInitBalance.ForeColor = System.Drawing.Color.Blue;
            this.buttonModifyInitBalance.Location = new System.Drawing.Point(335, 2);
            this.buttonModifyInitBalance.Name = "buttonModifyInitBalance";
            this.buttonModifyInitBalance.Size = new System.Drawing.Size(93, 23);
            this.buttonModifyInitBalance.TabIndex = 10;
            this.buttonModifyInitBalance.Text = "修改开户金额";
            this.buttonModifyInitBalance.UseVisualStyleBackColor = false;
            this.buttonModifyInitBalance.Visible = false;
            this.buttonModifyInitBalance.Click += new System.EventHandler(this.buttonModifyInitBalance_Click);
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(174, 327);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 29;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // FormInputAccountInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelQuit;
            this.ClientSize = new System.Drawing.Size(440, 364);
            this.Controls.Add(this.buttonModifyInitBalance);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.dateTimePickerOpenDate);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.buttonCancelQuit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSaveQuit);
            this.Controls.Add(this.label4);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputAccountInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增资金账户基本信息";
            this.Activated += new System.EventHandler(this.FormInputAccountInfo_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputAccountInfo_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputAccountInfo_KeyDown);
            this.Load += new System.EventHandler(this.FormInputAccountInfo_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

        private void FormInputAccountInfo_Load(object sender, System.EventArgs e)
        {
            // Without KeyPreview, the focused control would swallow Enter and
            // FormInputAccountInfo_KeyDown would never see it.
            this.KeyPreview = true;
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
        }

        /// <summary>
        /// Starts true and is turned off at the start of the first Activated call. Later
        /// activations, such as returning from a message box or a child dialog, skip loading.
        /// </summary>
        private bool FirstActive = true;

        /// <summary>
        /// Compared against the trimmed name text in textBoxShortName_TextChanged and matched
        /// case-insensitively in GetAccountInfo. It is also the key passed to UpdateDSBalance.
        /// </summary>
        private string OperatingAccountName = "";

        /// <summary>
        /// Loading waits for the first activation so the dialog is painted before the wait message
        /// appears. FirstActive makes it run once, not on every return to the window.
        /// </summary>
        private void FormInputAccountInfo_Activated(object sender, System.EventArgs e)
        {
            if (FirstActive)
            {
                // The flag is cleared before any loading. An error message box shown during
                // loading reactivates the form when it closes, and that reactivation must not
                // start the load a second time.
                this.FirstActive = false;

                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WM.Show();
                // The bank list must be filled first. GetAccountInfo looks up the stored bank
                // among the combo items, and add mode selects index 0 of this list.
                this.LoadBankList();
                // An empty OperatingAccountName means a new account is being added. Any other
                // value is the name of the account being edited.
                if (this.OperatingAccountName != "")
                {
                    this.Text = "修改资金账户基本信息";
                    this.GetAccountInfo();
                    // In edit mode the opening balance changes only through
                    // buttonModifyInitBalance and UpdateInitBalance. A disabled box also keeps
                    // textBoxOpenBalance_TextChanged from marking the form modified.
                    this.textBoxOpenBalance.Enabled = false;
                    // This runs after GetAccountInfo, so the name box ends disabled in edit mode
                    // whatever GetAccountInfo set. The name cannot change once saved.
                    this.textBoxShortName.Enabled = false;
                    this.buttonModifyInitBalance.Enabled = true;
                    // The dimmed tip matches the now disabled name box, since the warning about
                    // the name no longer applies.
                    this.labelAccountNameTip.ForeColor = SystemColors.InactiveCaption;
                    // The wait message is hidden only after GetAccountInfo finishes, so any
                    // failure message from it appears while the wait message is still up.
                    WM.Hide();
                    this.textBoxFullName.Focus();
                }
                else
                {
                    // Selects the first bank item. If that item is one of the placeholder texts,
                    // InsertAccountInfo stores it as an empty bank.
                    this.comboBoxBank.SelectedIndex = 0;
                    // The date picker is hidden and disabled, yet its value is saved as the
                    // opening date. A new account therefore records the moment this dialog was
                    // first activated.
                    this.dateTimePickerOpenDate.Value = System.DateTime.Now;
                    this.buttonModifyInitBalance.Enabled = false;
                    WM.Hide();
                    this.textBoxShortName.Focus();
                }
                // Filling the controls above fires their change handlers, which enable these
                // buttons and set DataModified. Resetting them here leaves a freshly opened dialog
                // clean, so closing it at once asks nothing.
                this.buttonCheckShortNameDup.Enabled = false;
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveQuit.Enabled = false;
                this.DataModified = false;
            }
        }

        /// <summary>
        /// Checks the name on request: its length limit is 20, and it must not belong to a current
        /// or deleted account.
        /// </summary>
        private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
        {
            // Surrounding spaces are ignored, matching how InsertAccountInfo trims the name before
            // saving.
            string ShortName = this.textBoxShortName.Text.Trim();
            if (ShortName != "")
            {
                string ErrorMessage = "";
                // The return value is ignored here. The check has passed only if ErrorMessage is
                // still empty afterwards.
                ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 20, "账户名称", ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在检查数据，请稍候......");
                    WM.Show();
                    // The lookup can fail and report through ErrorMessage. The returned state is
                    // read only when no message was set.
                    string t = FormMain.Account.AccountNameState(ShortName, ref ErrorMessage);
                    WM.Hide();
                    if (ErrorMessage == "")
                    {
                        if (t == "有效")
                        {
                            MessageBox.Show(this, "您输入的账户名称 “" + ShortName + "” 已经存在，请您重新输入一个账户名称。\n", "资金账户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.textBoxShortName.SelectAll();
                            this.textBoxShortName.Focus();
                        }
                        else if (t == "无效")
                        {
                            MessageBox.Show(this, "您输入的账户名称 “" + ShortName + "” 是一个曾经使用过的账户名称，请您重新输入一个账户名称。\n\n如果想要继续使用这个账户名称，您可以在资金账户列表中点击鼠标右键，选择“查看已删除资金账户”功能恢复原来的账户继续使用。", "资金账户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.textBoxShortName.SelectAll();
                            this.textBoxShortName.Focus();
                        }
                        else
                        {
                            // Any state other than the two known values counts as free. The same
                            // rule applies in CheckData.
                            MessageBox.Show(this, "您输入的账户名称  “" + ShortName + "” 有效，您可以继续输入其它信息了。", "资金账户名称有效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            this.textBoxFullName.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "资金账户名称检查失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxAccount.SelectAll();
                        this.textBoxAccount.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "账户名称无效", MessageBoxButtons.OK);
                    this.textBoxShortName.Focus();
                }                
            }
            else
            {
                MessageBox.Show(this, "账户名称不能为空，请您输入账户名称。", "账户名称无效", MessageBoxButtons.OK);
                this.textBoxShortName.Focus();
            }
        }

        /// <summary>
        /// The change handlers enable this button only when adding, so this path always inserts.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            // An empty string means every check passed. Otherwise the string holds a header line
            // followed by the list of problems.
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                WM.Show();
                if (this.SaveAccountInfo(ref ErrorMessage))
                {
                    WM.Hide();
                    // The mode stays add, so the cleared form is ready for the next new account.
                    // The date picker is not reset.
                    this.ClearInfo();
                    // ClearInfo fires the change handlers again, so the buttons and DataModified
                    // are reset after it, not before.
                    this.buttonCheckShortNameDup.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    this.buttonSaveQuit.Enabled = false;
                    this.textBoxShortName.Focus();
                    this.DataModified = false;
                }
                else
                {
                    WM.Hide();
                    // The fixed error code is appended after whatever text the failed save put
                    // into ErrorMessage.
                    ErrorMessage = ErrorMessage + "错误代码：0505210956。保存账户基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存账户基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Adds or updates depending on the mode. Returns true only when the account itself was
        /// saved.
        /// </summary>
        private bool SaveAccountInfo(ref string ErrorMessage)
        {
            bool rs = false;
            if (this.OperatingAccountName == "")
            {
                //新增记录
                if (this.InsertAccountInfo(ref ErrorMessage) == true)
                    rs = true;
            }
            else
            {
                //修改记录
                if (this.UpdateAccountInfo(ref ErrorMessage) == true)
                    rs = true;
            }
            // The bank list update runs only after the account is saved. Its failure is shown but
            // does not turn the save into a failure.
            if (rs == true)
            {
                string s = "";
                // The combo box is passed so the bank store can take the bank entered for this
                // account. The failure text refers to adding bank information automatically.
                if (FormMain.Bank.UpdateList(ref this.comboBoxBank, ref s) == false)
                {
                    s = s + "错误代码：0505210934。自动新增金融机构信息失败\n";
                    MessageBox.Show(this, s, "自动新增金融机构信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            // A successful save clears DataModified so the following Close does not ask again. A
            // failure leaves it set, so closing still prompts.
            this.DataModified = !rs;
            return rs;
        }

        private bool InsertAccountInfo(ref string ErrorMessage)
        {
            bool rsFlag = false;
            // Only the name and the account number are trimmed before saving. The full name,
            // contact, phone and memo are saved exactly as typed.
            string ShortName = this.textBoxShortName.Text.Trim();
            string FullName = this.textBoxFullName.Text;
            
            System.DateTime OpenDate = this.dateTimePickerOpenDate.Value;
            // Relies on CheckData having accepted or replaced the text. Parsing uses the current
            // culture.
            decimal OpenBalance = System.Decimal.Parse(this.textBoxOpenBalance.Text);
            // The combo placeholders are stored as an empty bank, not as text.
            string OpenBank = this.comboBoxBank.Text; if (OpenBank == "- 请选择 -" || OpenBank == "- 请输入或选择 -") OpenBank = "";
            string Account = this.textBoxAccount.Text.Trim();
            string LinkMan = this.textBoxLinkMan.Text;
            string TelNo = this.textBoxTelNo.Text;
            string Memo = this.richTextBoxMemo.Text;
            // A new account starts with its current balance equal to the opening balance.
            decimal CurrentBalance = OpenBalance;


            // On failure Add reports through ErrorMessage and the parent list is left untouched.
            if (FormMain.Account.Add(ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account,
                                            LinkMan, TelNo, Memo, CurrentBalance, ref ErrorMessage))
            {
                // Keeps the parent list in step without reloading it: the new row is added and
                // selected, and the balances are redone.
                this.ParentWindow.AddDS(ShortName);
                this.ParentWindow.SelectRow(ShortName);
                this.ParentWindow.SetAccountBalance();
                rsFlag = true;
            }

            return rsFlag;
        }

        /// <summary>
        /// Writes only the fields read here. No current balance is passed, and the opening balance
        /// comes from the box as it stands.
        /// </summary>
        private bool UpdateAccountInfo(ref string ErrorMessage)
        {
            bool rsFlag = false;

            // In edit mode this box is disabled and was filled by GetAccountInfo, so the name
            // still identifies the stored account.
            string ShortName = this.textBoxShortName.Text.Trim();
            string FullName = this.textBoxFullName.Text;
            
            System.DateTime OpenDate = this.dateTimePickerOpenDate.Value;
            // CheckData does not validate the balance in edit mode. This parse depends on the text
            // written either by GetAccountInfo through MoneyFormat or by UpdateInitBalance.
            decimal OpenBalance = System.Decimal.Parse(this.textBoxOpenBalance.Text);
            string OpenBank = this.comboBoxBank.Text; if (OpenBank == "- 请选择 -" || OpenBank == "- 请输入或选择 -") OpenBank = "";
            string Account = this.textBoxAccount.Text.Trim();
            string LinkMan = this.textBoxLinkMan.Text;
            string TelNo = this.textBoxTelNo.Text;
            string Memo = this.richTextBoxMemo.Text;
            
            
            
            if (FormMain.Account.Update(ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account,
                                            LinkMan, TelNo, Memo, ref ErrorMessage))
            {
                // The same values sent to the store are written into the parent's row, so the list
                // shows the edit without reloading.
                this.ParentWindow.UpdateDS(ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account,
                                            LinkMan, TelNo, Memo);
                this.ParentWindow.SelectRow(ShortName);
                rsFlag = true;
            }
                        
            return rsFlag;
        }

        private void ClearInfo()
        {
            // Each write below fires that control's change handler, which sets DataModified and
            // enables the buttons. This is why buttonSaveNew_Click resets them afterwards.
            this.textBoxShortName.Text = "";
            this.textBoxFullName.Text = "";
            this.textBoxOpenBalance.Text = "0.00";
            // Setting the index fires both SelectedIndexChanged and TextChanged on the combo.
            this.comboBoxBank.SelectedIndex = 0;
            this.textBoxAccount.Text = "";
            this.textBoxLinkMan.Text = "";
            this.textBoxTelNo.Text = "";
            this.richTextBoxMemo.Text = "";
        }

        /// <summary>
        /// Returns "" when all checks pass. Otherwise it returns a header line followed by the
        /// problems found. The name and opening balance are checked only when adding; in edit mode
        /// only the length limits apply.
        /// </summary>
        private string CheckData()
        {
            // The header serves as a marker. When no check adds text, the string still equals the
            // header, and it is emptied at the end.
            string ErrorMessage = "请检查以下项目：\n";
            // S collects the messages from the length checks, and its text is appended to
            // ErrorMessage once at the end.
            string S = "";
            if (this.OperatingAccountName == "")
            {
                //新增记录
                //检查账户名称
                string ShortName = this.textBoxShortName.Text.Trim();
                // This call uses the boolean result. An over-long name is reported through S, and
                // the name lookup is then skipped.
                if (ClassLibraryCommon.ClassData.CheckStringLength(ShortName, 20, "账户名称", ref S))
                {
                    if (ShortName != "")
                    {
                        // "现金" is reserved. It is rejected here as well as when leaving the name
                        // box.
                        if (ShortName != "现金")
                        {
                            // The name check is repeated at save time, so pressing the check
                            // button is never required. "有效" means a current account already has
                            // the name and "无效" means a deleted one does. Any other result leaves
                            // the name free.
                            string t = FormMain.Account.AccountNameState(ShortName, ref S);
                            if (S == "")
                            {
                                if (t == "有效")
                                {
                                    ErrorMessage = ErrorMessage + "您输入的账户名称 “" + ShortName + "” 已经存在，请您重新输入一个账户名称。\n";
                                }
                                else if (t == "无效")
                                {
                                    ErrorMessage = ErrorMessage + "您输入的账户名称 “" + ShortName + "” 是一个曾经使用过的账户名称，请您重新输入一个账户名称。（如果想要继续使用这个账户名称，您可以在资金账户列表中点击鼠标右键，选择“查看已删除资金账户”功能恢复原来的账户继续使用。）\n";
                                }
                            }
                            else
                            {
                                // S is cleared after being copied so the length checks below do
                                // not append the same text a second time.
                                ErrorMessage = ErrorMessage + S;
                                S = "";
                            }
                        }
                        else
                        {
                            ErrorMessage = ErrorMessage + "“账户名称”无效， “现金” 是系统保留的资金账户名称，您不能使用这个账户名称。\n";
                        }
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "“账户名称”不能为空。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + S;
                    S = "";
                }
            }
            // The opening balance is checked only when adding, because in edit mode its box is
            // disabled.
            if (this.OperatingAccountName == "")
            {
                //检查初始金额
                if (this.textBoxOpenBalance.Text.Trim() != "")
                {
                    // The input is trimmed, and the rules stated in the message are enforced by
                    // IsValidNumber.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(this.textBoxOpenBalance.Text.Trim()) == false)
                        ErrorMessage = ErrorMessage + "“初始金额”必须为不大于14位的数字（不含正负号和小数点，小数点后最多支持6位）。\n";
                }
                else
                {
                    // An empty balance becomes "0.00" here so that Decimal.Parse in
                    // InsertAccountInfo gets a number. This write also fires the box's change
                    // handler.
                    this.textBoxOpenBalance.Text = "0.00";
                }
            }
            //检查账户全称
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxFullName.Text, 100, "资金账户全称", ref S);
            //检查开户行
            ClassLibraryCommon.ClassData.CheckStringLength(this.comboBoxBank.Text, 50, "开户行", ref S);
            //检查账号
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxAccount.Text.Trim(), 50, "账号", ref S);
            //检查联系人
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxLinkMan.Text, 20, "联系人", ref S);
            //检查联系电话
            ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxTelNo.Text, 100, "联系电话", ref S);
            //检查说明
            ClassLibraryCommon.ClassData.CheckStringLength(this.richTextBoxMemo.Text, 200, "说明", ref S);
            // For example, a 120-character phone number and a 25-character contact each add their
            // own message to S, and both appear under the header.
            if (S != "")
            {
                ErrorMessage = ErrorMessage + S;
            }
            // If every check passes, the text is exactly the header line and an empty string is
            // returned. In add mode, the name "现金" alone yields the header plus the reserved-name
            // line.
            if (ErrorMessage == "请检查以下项目：\n")
            {
                ErrorMessage = "";
            }
            return ErrorMessage;
        }

        /// <summary>
        /// KeyPreview, set in Load, lets the form see Enter first. Enter then moves to the next
        /// control like Tab, except in the memo box, where it still starts a new line.
        /// </summary>
        private void FormInputAccountInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                // The Enter key is not marked handled, so the focused control still receives it
                // after the Tab is queued.
                if (this.ActiveControl != this.richTextBoxMemo)
                    System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void LoadBankList()
        {
            string ErrorMessage = "";
            // If loading fails, the combo is not refilled and keeps the items it had.
            if (FormMain.Bank.Load(ref ErrorMessage) == true)
            {
                // The second argument is passed as 1 to FillComboBox.
                FormMain.Bank.FillComboBox(ref this.comboBoxBank, 1);
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0505211001。装载开户行列表失败\n";
                MessageBox.Show(this, ErrorMessage, "装载开户行列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Finds the edited account in the loaded list by name, trimmed and case-insensitive; the
        /// first match wins. If nothing matches, a message is shown and the fields keep their
        /// defaults.
        /// </summary>
        private void GetAccountInfo()
        {
            //在资金账户列表中查找修改资金账户
            bool rsFlag = false;
            // Holds the index of the matched row and is used only when rsFlag is true.
            int ofst = 0;
            for (int i = 0; i < FormMain.Account.RowCount; i++)
            {
                // Only the row value is trimmed. For example, a row holding " ABC " matches "abc",
                // but an account name passed with surrounding spaces would not match.
                if (this.OperatingAccountName.ToUpper() == FormMain.Account.AccountListDS.Tables[0].Rows[i]["账户名称"].ToString().Trim().ToUpper())
                {
                    rsFlag = true;
                    ofst = i;
                    break;
                }
            }
            if (rsFlag == true)
            {
                this.textBoxShortName.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["账户名称"].ToString().Trim();
                // The reserved cash account keeps its name locked. Activated also disables the box
                // afterwards in edit mode.
                if (this.textBoxShortName.Text == "现金")
                    this.textBoxShortName.Enabled = false;
                else
                    this.textBoxShortName.Enabled = true;
                this.textBoxFullName.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["资金账户全称"].ToString();
                // The stored date is turned into text and then parsed with the current culture.
                this.dateTimePickerOpenDate.Value = System.DateTime.Parse(FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["开户日期"].ToString());
                // The box is still enabled at this point, so both writes fire
                // textBoxOpenBalance_TextChanged. Activated later clears DataModified and the
                // buttons.
                this.textBoxOpenBalance.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["开户余额"].ToString();
                this.textBoxOpenBalance.Text = ClassLibraryCommon.ClassData.MoneyFormat(this.textBoxOpenBalance.Text);
                this.textBoxAccount.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["账号"].ToString();
                this.textBoxLinkMan.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["联系人"].ToString();
                this.textBoxTelNo.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["联系电话"].ToString();
                this.richTextBoxMemo.Text = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["说明"].ToString();
                string OB = FormMain.Account.AccountListDS.Tables[0].Rows[ofst]["开户行"].ToString();
                // A negative result means the stored bank is not among the combo items.
                int n = ClassLibraryCommon.ClassData.GetItemIndex(this.comboBoxBank, OB);
                // A stored bank missing from the list is appended and selected, so the saved value
                // is shown and written back unchanged.
                if (n >= 0)
                {
                    comboBoxBank.SelectedIndex = n;
                }
                else
                {
                    comboBoxBank.Items.Add(OB);
                    int m = this.comboBoxBank.Items.Count;
                    // For example, with 5 items the stored bank is appended as the sixth, and m -
                    // 1 = 5 selects it.
                    this.comboBoxBank.SelectedIndex = m - 1;
                }
            }
            else
            {
                MessageBox.Show(this, "装载资金帐户基本信息失败,请向管理员报告此错误.", "装载资金帐户基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Yes validates and saves, and keeps the dialog open if either fails. No closes without
        /// saving, and Cancel keeps the dialog open. Closing through the cancel button passes
        /// through here too.
        /// </summary>
        private void FormInputAccountInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // After a successful save DataModified is false, so closing goes ahead without a
            // question. The No result is not handled in the switch, so the form closes.
            if (this.DataModified == true)
            {
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认",
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Yes:
                        // When adding with a blank balance, CheckData writes "0.00" to the box,
                        // which sets DataModified again. A successful save then clears it.
                        string ErrorMessage = this.CheckData();
                        if (ErrorMessage == "")
                        {
                            ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                            WM.Show();
                            if (this.SaveAccountInfo(ref ErrorMessage) == false)
                            {
                                WM.Hide();
                                ErrorMessage = ErrorMessage + "错误代码：0505211055。保存资金账户信息失败。\n";
                                MessageBox.Show(this, ErrorMessage, "保存资金账户信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                // Cancelling the close keeps the dialog open with the user's input
                                // intact, so the user can correct it.
                                e.Cancel = true;
                            }
                            else
                            {
                                WM.Hide();
                            }
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            e.Cancel = true;
                        }
                        break;

                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void buttonSaveQuit_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassLibraryCommon.ClassWaitMessage WM = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
                WM.Show();
                if (this.SaveAccountInfo(ref ErrorMessage) == true)
                {
                    WM.Hide();
                    // SaveAccountInfo has just cleared DataModified, so FormClosing lets this
                    // close through without asking.
                    this.Close();
                    return;
                }
                // On failure the dialog stays open and DataModified remains set.
                WM.Hide();
                ErrorMessage = ErrorMessage + "错误代码：0505211538。保存资金账户基本信息失败。\n";
                MessageBox.Show(this, ErrorMessage, "保存资金账户基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// This button is also the form's CancelButton, so Escape triggers it. Either way the close
        /// passes through FormClosing.
        /// </summary>
        private void buttonCancelQuit_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            // The check button turns on only when the name differs from the account being edited.
            // In add mode that means any text not blank after trimming.
            if (this.textBoxShortName.Text.Trim() != this.OperatingAccountName)
            {
                this.buttonCheckShortNameDup.Enabled = true;
            }
            // Save and New is offered only when adding. In edit mode only Save and Quit becomes
            // available.
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxOpenBalance_TextChanged(object sender, System.EventArgs e)
        {
            // In edit mode the box is disabled, so text set by UpdateInitBalance does not mark the
            // form as modified.
            if (this.textBoxOpenBalance.Enabled)
            {
                if (this.OperatingAccountName == "")
                {
                    this.buttonSaveNew.Enabled = true;
                }
                this.buttonSaveQuit.Enabled = true;
                this.DataModified = true;
            }
        }

        /// <summary>
        /// This handler and those below follow one rule: any change enables Save and Quit, enables
        /// Save and New when adding, and marks the form modified.
        /// </summary>
        private void textBoxFullName_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// The picker is hidden and disabled, so this handler fires only when code sets its value
        /// during activation or in GetAccountInfo.
        /// </summary>
        private void dateTimePickerOpenDate_ValueChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// Changing the selection also changes the text, so both combo handlers run and set the
        /// same state.
        /// </summary>
        private void comboBoxBank_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// Also fires when a bank name is typed rather than picked, so typed banks count as
        /// changes.
        /// </summary>
        private void comboBoxBank_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// Fires for any typed change to the account number, including spaces that are trimmed away
        /// at save time.
        /// </summary>
        private void textBoxAccount_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxLinkMan_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxTelNo_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// The memo box is the one place where Enter still inserts a line instead of moving focus.
        /// </summary>
        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingAccountName == "")
            {
                this.buttonSaveNew.Enabled = true;
            }
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// When focus is moving to the cancel button the checks are skipped, so the user can leave
        /// without the reserved-name prompt. Only when adding, a blank full name is filled from the
        /// trimmed short name, so " 工行 " gives the full name "工行".
        /// </summary>
        private void textBoxShortName_Leave(object sender, System.EventArgs e)
        {
            if (this.ActiveControl != this.buttonCancelQuit)
            {
                if (this.OperatingAccountName == "")
                {
                    if (this.textBoxShortName.Text.Trim() != "现金")
                    {
                        if (this.textBoxFullName.Text == "")
                        {
                            this.textBoxFullName.Text = this.textBoxShortName.Text.Trim();
                        }
                    }
                    else
                    {
                        // Focus is returned to the name box. The reserved-name check runs again
                        // the next time focus leaves it.
                        MessageBox.Show(this, "“现金” 是系统保留的资金账户名称，您不能使用这个账户名称，请您重新输入一个。", "资金账户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        this.textBoxShortName.SelectAll();
                        this.textBoxShortName.Focus();
                    }
                }
            }
        }

        private void buttonModifyInitBalance_Click(object sender, System.EventArgs e)
        {
            // In edit mode the name box is disabled and holds the stored name, so the dialog
            // receives the account's own name.
            string AccountName = this.textBoxShortName.Text.Trim();
            // This form is passed so the dialog can call UpdateInitBalance. The first argument is
            // passed as null.
            FormInputAccountInitBalance f = new FormInputAccountInitBalance(null, this, AccountName);
            f.ShowDialog(this);
        }

        /// <summary>
        /// Called back by the opening-balance dialog. The new balance goes into the box and
        /// straight into the parent's list, without making this form's data modified.
        /// </summary>
        public void UpdateInitBalance(decimal InitBalance)
        {
            // The balance is formatted with two decimals, so 1234.5 becomes "1234.50". The culture
            // matches the Decimal.Parse in UpdateAccountInfo.
            this.textBoxOpenBalance.Text = InitBalance.ToString("0.00");
            // The parent row is located by OperatingAccountName, not by the text in the name box.
            this.ParentWindow.UpdateDSBalance(this.OperatingAccountName, InitBalance);
        }

        private void buttonManagmentBank_Click(object sender, System.EventArgs e)
        {            
            // Cleared first so that closing the bank dialog without a choice does not reselect an
            // earlier pick.
            FormMain.ChoosedBank = "";
            // The dialog is created with the argument "选择" and shown modally. After it closes, the
            // choice is read back from FormMain.ChoosedBank.
            FormBank f = new FormBank("选择");
            f.MinimizeBox = false;
            f.WindowState = FormWindowState.Normal;
            f.StartPosition = FormStartPosition.CenterScreen;
            f.ShowDialog(this);
            
            //将选择的开户行加入到下拉框列表中
            LoadBankList();
            // The list is reloaded first because banks may have been added in the bank dialog. The
            // chosen bank is then matched trimmed and case-insensitive; if no item matches, this
            // call changes nothing.
            ShowBankInList(FormMain.ChoosedBank);
        }

        private void ShowBankInList(string Bank)
        {
            // For example, a chosen bank " icbc " selects the item "ICBC". When no item matches,
            // the current selection stays as it was.
            for (int i = 0; i < this.comboBoxBank.Items.Count; i++)
            {
                if (this.comboBoxBank.Items[i].ToString().Trim().ToUpper() == Bank.Trim().ToUpper())
                {
                    this.comboBoxBank.SelectedIndex = i;
                    break;
                }
            }
        }
	}
}
