/*
 * Shows a registration dialog that collects a merchant name, administrator password, phone and
 * email, and registers them through the ServiceUser web service. Every server call follows the
 * same sequence. First the parent login form's SetServerAddress runs, then a ServiceUser proxy is
 * created and its Url is rewritten by SetUrl against FormMain.SystemParameter.ServerAddress. The
 * check button only asks the service whether the name exists. The OK button runs CheckData, which
 * repeats that lookup along with the local field rules, and calls NewUser only if all of them
 * pass. A successful registration hands the name and password to the main form through static
 * FormMain fields, while cancelling clears FormMain.NewUserID.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WindowsApplicationMain.Login
{
	/// <summary>
	/// FormNewUser 的摘要说明。
	/// </summary>
    public class FormNewUser : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button buttonCheckDup;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.Windows.Forms.TextBox textBoxPhone;
        private System.Windows.Forms.TextBox textBoxAdminPasswordVer;
        private System.Windows.Forms.TextBox textBoxAdminPassword;
        private System.Windows.Forms.TextBox textBoxAdminLoginName;
        private System.Windows.Forms.TextBox textBoxUserID;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Login form that opened this dialog. Each server call invokes its SetServerAddress before
        /// FormMain.SystemParameter.ServerAddress is read, so it has to be a live form for any
        /// button that contacts the server.
        /// </summary>
        private FormMainLogin ParentWindow;
        private System.Windows.Forms.LinkLabel linkLabelLicence;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label8;

		/// <summary>
		/// The parent is stored after the controls are built. No server work happens here; it waits
		/// for the check or OK button.
		/// </summary>
		public FormNewUser(FormMainLogin parentWindow)
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();
            ParentWindow = parentWindow;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only when disposing is true; the base form's cleanup
			// runs in both cases.
			if( disposing )
			{
				if (components != null) 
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewUser));
			this.buttonCheckDup = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.textBoxPhone = new System.Windows.Forms.TextBox();
			this.textBoxAdminPasswordVer = new System.Windows.Forms.TextBox();
			this.textBoxAdminPassword = new System.Windows.Forms.TextBox();
			this.textBoxAdminLoginName = new System.Windows.Forms.TextBox();
			this.textBoxUserID = new System.Windows.Forms.TextBox();
			this.label20 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.linkLabelLicence = new System.Windows.Forms.LinkLabel();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// buttonCheckDup
			// 
			this.buttonCheckDup.Location = new System.Drawing.Point(112, 92);
			this.buttonCheckDup.Name = "buttonCheckDup";
			this.buttonCheckDup.Size = new System.Drawing.Size(146, 23);
			this.buttonCheckDup.TabIndex = 88;
			this.buttonCheckDup.Text = "检查商户名称是否有效";
			this.buttonCheckDup.UseVisualStyleBackColor = true;
			this.buttonCheckDup.Click += new System.EventHandler(this.buttonCheckDup_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(217, 263);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(159, 23);
			this.buttonCancel.TabIndex = 104;
			this.buttonCancel.Text = "拒绝许可协议，退出";
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(32, 263);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(159, 23);
			this.buttonOK.TabIndex = 103;
			this.buttonOK.Text = "接受许可协议，注册";
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(112, 224);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(174, 21);
			this.textBoxEmail.TabIndex = 101;
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
			// 
			// textBoxPhone
			// 
			this.textBoxPhone.Location = new System.Drawing.Point(112, 197);
			this.textBoxPhone.Name = "textBoxPhone";
			this.textBoxPhone.Size = new System.Drawing.Size(174, 21);
			this.textBoxPhone.TabIndex = 99;
			this.textBoxPhone.TextChanged += new System.EventHandler(this.textBoxPhone_TextChanged);
			// 
			// textBoxAdminPasswordVer
			// 
			this.textBoxAdminPasswordVer.Location = new System.Drawing.Point(112, 170);
			this.textBoxAdminPasswordVer.Name = "textBoxAdminPasswordVer";
			this.textBoxAdminPasswordVer.PasswordChar = '*';
			this.textBoxAdminPasswordVer.Size = new System.Drawing.Size(174, 21);
			this.textBoxAdminPasswordVer.TabIndex = 93;
			this.textBoxAdminPasswordVer.TextChanged += new System.EventHandler(this.textBoxAdminPasswordVer_TextChanged);
			// 
			// textBoxAdminPassword
			// 
			this.textBoxAdminPassword.Location = new System.Drawing.Point(112, 143);
			this.textBoxAdminPassword.Name = "textBoxAdminPassword";
			this.textBoxAdminPassword.PasswordChar = '*';
			this.textBoxAdminPassword.Size = new System.Drawing.Size(174, 21);
			this.textBoxAdminPassword.TabIndex = 92;
			this.textBoxAdminPassword.TextChanged += new System.EventHandler(this.textBoxAdminPassword_TextChanged);
			// 
			// textBoxAdminLoginName
			// 
			this.textBoxAdminLoginName.Enabled = false;
			this.textBoxAdminLoginName.Location = new System.Drawing.Point(112, 118);
			this.textBoxAdminLoginName.Name = "textBoxAdminLoginName";
			this.textBoxAdminLoginName.Size = new System.Drawing.Size(55, 21);
			this.textBoxAdminLoginName.TabIndex = 91;
			this.textBoxAdminLoginName.Text = "管理员";
			this.textBoxAdminLoginName.TextChanged += new System.EventHandler(this.textBoxAdminLoginName_TextChanged);
			// 
			// textBoxUserID
			// 
			this.textBoxUserID.Location = new System.Drawing.Point(112, 47);
			this.textBoxUserID.Name = "textBoxUserID";
			this.textBoxUserID.Size = new System.Drawing.Size(174, 21);
			this.textBoxUserID.TabIndex = 87;
			this.textBoxUserID.TextChanged += new System.EventHandler(this.textBoxUserID_TextChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(6, 223);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(100, 23);
			this.label20.TabIndex = 124;
			this.label20.Text = "Email*";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label18
			// 
			this.label18.Location = new System.Drawing.Point(292, 46);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(84, 23);
			this.label18.TabIndex = 122;
			this.label18.Text = "（用于登录）";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(292, 196);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(94, 23);
			this.label17.TabIndex = 121;
			this.label17.Text = "（可以写多个）";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 196);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(100, 23);
			this.label16.TabIndex = 120;
			this.label16.Text = "联系电话";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(6, 171);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(100, 23);
			this.label7.TabIndex = 111;
			this.label7.Text = "确认登录密码*";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(6, 142);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(100, 23);
			this.label6.TabIndex = 110;
			this.label6.Text = "管理员登录密码*";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 117);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(100, 23);
			this.label5.TabIndex = 109;
			this.label5.Text = "管理员登录名称*";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(6, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 23);
			this.label4.TabIndex = 108;
			this.label4.Text = "商户名称*";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(1, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(299, 34);
			this.label1.TabIndex = 105;
			this.label1.Text = "重要提示：申请注册成为浩莲生财宝用户之前，请";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// linkLabelLicence
			// 
			this.linkLabelLicence.Location = new System.Drawing.Point(298, 15);
			this.linkLabelLicence.Name = "linkLabelLicence";
			this.linkLabelLicence.Size = new System.Drawing.Size(96, 23);
			this.linkLabelLicence.TabIndex = 85;
			this.linkLabelLicence.TabStop = true;
			this.linkLabelLicence.Text = "查看许可协议。";
			this.linkLabelLicence.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.linkLabelLicence.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLicence_LinkClicked);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(292, 223);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(113, 23);
			this.label2.TabIndex = 125;
			this.label2.Text = "（用于找回密码）";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label3
			// 
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(110, 72);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(250, 16);
			this.label3.TabIndex = 126;
			this.label3.Text = "注意：商户名称一旦注册便不可更改！";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(173, 116);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(232, 26);
			this.label8.TabIndex = 127;
			this.label8.Text = "首次登录时“员工”必须填写“管理员”";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FormNewUser
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(407, 300);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.buttonCheckDup);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxEmail);
			this.Controls.Add(this.textBoxPhone);
			this.Controls.Add(this.textBoxAdminPasswordVer);
			this.Controls.Add(this.textBoxAdminPassword);
			this.Controls.Add(this.textBoxAdminLoginName);
			this.Controls.Add(this.textBoxUserID);
			this.Controls.Add(this.label20);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.label17);
			this.Controls.Add(this.label16);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.linkLabelLicence);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormNewUser";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "注册新用户";
			this.Activated += new System.EventHandler(this.FormNewUser_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNewUser_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormNewUser_KeyDown);
			this.Load += new System.EventHandler(this.FormNewUser_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		private void FormNewUser_Load(object sender, System.EventArgs e)
		{
            // Applies SetImeToHangul to the whole control collection once, when the form loads.
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
			// KeyPreview lets FormNewUser_KeyDown see keys before the focused control does, which
			// the Enter-to-Tab behaviour below depends on.
			this.KeyPreview = true;
		}

		private void FormNewUser_Activated(object sender, System.EventArgs e)
		{
			// Runs on each activation, not just the first show, so the merchant name box takes
			// focus whenever the dialog becomes the active window.
			this.textBoxUserID.Focus();
		}

		/// <summary>
		/// Validates the trimmed merchant name locally, then asks the server whether it is
		/// registered. Focus goes back to the name box on every outcome except a free name, which
		/// moves focus to the password box.
		/// </summary>
		private void buttonCheckDup_Click(object sender, System.EventArgs e)
		{
			string	strMessage = "";
			bool	blnResult;
			string	strUserIDInput;

			// Trimmed before every test, so "  abc " is checked as "abc".
			strUserIDInput = this.textBoxUserID.Text.Trim();
			if (strUserIDInput != "" )
			{
				// When CheckStringLength returns false, the text it writes into strMessage is what
				// the else branch below displays.
				if (ClassLibraryCommon.ClassData.CheckStringLength(strUserIDInput,50,"商户名称",ref strMessage))
				{
                    // Square brackets and the vertical bar are refused in the name. CheckData
                    // repeats this exact test, so the two places must change together.
                    if (strUserIDInput.IndexOf("[") >= 0 || strUserIDInput.IndexOf("]") >= 0
                     || strUserIDInput.IndexOf("|") >= 0)
                    {
                        System.Windows.Forms.MessageBox.Show(this, "“商户名称”中不能包含中括号（“[”或“]”）、竖线（“|”），请重新输入。",
                                        "商户名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        this.textBoxUserID.SelectAll();
                        this.textBoxUserID.Focus();
                        return;
                    }

					// The wait window is shown before the network call, and every branch of the
					// try and the catch hides it again.
					ClassLibraryCommon.ClassWaitMessage  formWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查商户名称，请稍候......");
					formWaitMessage.Show();

                    try
                    {
                        // SetServerAddress runs before ServerAddress is read. The proxy's default
                        // Url is passed by ref to SetUrl and the rewritten value is copied back
                        // onto the proxy.
                        ParentWindow.SetServerAddress();
                        WindowsApplicationMain.ServiceUser.ServiceUser myServiceUser = new WindowsApplicationMain.ServiceUser.ServiceUser();
                        string ServiceURL = myServiceUser.Url;
                        ClassLibraryCommon.ClassData.SetUrl(ref ServiceURL, FormMain.SystemParameter.ServerAddress);	//设置访问云服务器的地址
                        myServiceUser.Url = ServiceURL;

                        // True means the name was not cleared. An empty strMessage is reported as
                        // a duplicate name, and a non-empty one is shown as the failure text.
                        // False is reported as a free name.
                        blnResult = myServiceUser.UserIDExist(strUserIDInput,ref strMessage);
                        if (blnResult)
                        {
                            formWaitMessage.Hide();
                            if (strMessage == "")
                            {
                                System.Windows.Forms.MessageBox.Show(this, "您输入的商户名称 “" + strUserIDInput + "” 已经存在，请您重新输入一个。",
                                    "商户名称重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(this, strMessage, "检查商户名称失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            }

                            this.textBoxUserID.SelectAll();
                            this.textBoxUserID.Focus();
                        }
                        else
                        {
                            formWaitMessage.Hide();
                            System.Windows.Forms.MessageBox.Show(this, "您输入的商户名称 “" + strUserIDInput + "” 有效，您可以输入其它信息了。",
                                "商户名称有效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.textBoxAdminPassword.Focus();
                        }
                    }
                    catch (Exception Err)
                    {
                        // Exceptions from building or calling the proxy land here. The wait window
                        // is hidden before the message box, as on the other paths.
                        formWaitMessage.Hide();
                        System.Windows.Forms.MessageBox.Show(this, Err.Message + "\n错误代码：0503040928。检查商户名称失败，请稍候再试。\n",
                            "检查商户名称失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        this.textBoxUserID.SelectAll();
                        this.textBoxUserID.Focus();
                    }
				}
				else
				{
                    System.Windows.Forms.MessageBox.Show(this, strMessage,
                        "商户名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxUserID.SelectAll();
                    this.textBoxUserID.Focus();
					return;
				}
            }
            else
            {
                // Reached when the box holds nothing or only spaces.
                System.Windows.Forms.MessageBox.Show(this, "“商户名称”不能为空。",
                    "商户名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxUserID.SelectAll();
                this.textBoxUserID.Focus();
            }
		}

		/// <summary>
		/// Runs the registration checks in a fixed order and stops at the first failure, showing a
		/// message and focusing the box involved; blnResult stays false on every early return. The
		/// order is: merchant name (non-empty, limit 50, no brackets or bar), email format, server
		/// uniqueness of the name, admin login name (limit 20), password (non-empty, limit 50, at
		/// least 4 characters, equal to the confirmation), phone (limit 200), then email again
		/// (non-empty, limit 200).
		/// </summary>
		private bool CheckData()
		{
            bool	blnResult = false;
            string	strMessage = "";

            //------------------------------
            //验证商户信息
            string strUserIDInput = this.textBoxUserID.Text.Trim();
            if (strUserIDInput == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "“商户名称”不能为空，请您输入。",
                    "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxUserID.Focus();
                return blnResult;
            }
            if (ClassLibraryCommon.ClassData.CheckStringLength(strUserIDInput, 50, "商户名称", ref strMessage))
            {
                if (strUserIDInput.IndexOf("[") >= 0 || strUserIDInput.IndexOf("]") >= 0
                 || strUserIDInput.IndexOf("|") >= 0)
                {
                    System.Windows.Forms.MessageBox.Show(this, "“商户名称”中不能包含中括号（“[”或“]”）、竖线（“|”），请重新输入。",
                                    "商户名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.textBoxUserID.SelectAll();
                    this.textBoxUserID.Focus();
                    return blnResult;
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(this, strMessage,
                    "商户名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxUserID.SelectAll();
                this.textBoxUserID.Focus();
                return blnResult;
            }

            //验证邮箱地址合法性
            string strUserEmailInput = this.textBoxEmail.Text.Trim();
            if (!System.Text.RegularExpressions.Regex.IsMatch(strUserEmailInput,
                @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$"))
            {
                System.Windows.Forms.MessageBox.Show(this, "非法电子邮箱，请重新输入。",
                    "电子邮箱无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxEmail.SelectAll();
                this.textBoxEmail.Focus();
                return blnResult;
            }

            //------------------------------
            ClassLibraryCommon.ClassWaitMessage formWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在检查商户名称，请稍候......");
            formWaitMessage.Show();
            WindowsApplicationMain.ServiceUser.ServiceUser myServiceUser;
            string ServiceURL;

            try
            {
                ParentWindow.SetServerAddress();
                myServiceUser = new WindowsApplicationMain.ServiceUser.ServiceUser();
                ServiceURL = myServiceUser.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceURL, FormMain.SystemParameter.ServerAddress);	//设置访问云服务器的地址
                myServiceUser.Url = ServiceURL;

                // Same convention as the check button: true with an empty message means a
                // duplicate, true with a message means a failed check, and false lets validation
                // continue.
                if (myServiceUser.UserIDExist(strUserIDInput,ref strMessage))
                {
                    formWaitMessage.Hide();
                    if (strMessage == "")
                    {
                        System.Windows.Forms.MessageBox.Show(this, "您输入的商户名称 “" + strUserIDInput + "” 已经存在，请您重新输入一个。",
                            "商户名称重复", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, strMessage, "检查商户名称失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    }
                    this.textBoxUserID.SelectAll();
                    this.textBoxUserID.Focus();
                    return blnResult;
                }
                // Hidden here only on the free-name path; the duplicate path hid the window above.
                formWaitMessage.Hide();
            }
            catch (Exception Err)
            {
                formWaitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, Err.Message + "\n错误代码：0503040928。检查商户名称失败，请稍候再试。\n",
                    "检查商户名称失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxUserID.SelectAll();
                this.textBoxUserID.Focus();
                return blnResult;
            }

            //------------------------------
            //验证管理员信息
            string strAdminLoginNameInput = this.textBoxAdminLoginName.Text.Trim();
            if (strAdminLoginNameInput == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "“管理员登录名称”不能为空，请您输入。",
                    "管理员登录名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminLoginName.Focus();
            }
            if (!ClassLibraryCommon.ClassData.CheckStringLength(strAdminLoginNameInput, 20, "管理员登录名称", ref strMessage))
            {
                System.Windows.Forms.MessageBox.Show(this, strMessage,
                    "管理员登录名称无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminLoginName.SelectAll();
                this.textBoxAdminLoginName.Focus();
                return false;
            }

            // Both passwords are trimmed before comparison, so "abcd " and "abcd" count as equal.
            // NewUser also sends and stores the trimmed value.
            string strAdminPasswordInput = this.textBoxAdminPassword.Text.Trim();
            string strAdminPasswordVerInput = this.textBoxAdminPasswordVer.Text.Trim();
            if (strAdminPasswordInput == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "“管理员登录密码”不能为空。",
                    "管理员登录密码", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminPassword.Focus();
                return blnResult;
            }
            if (!ClassLibraryCommon.ClassData.CheckStringLength(strAdminPasswordInput, 50, "管理员登录密码", ref strMessage))
            {
                System.Windows.Forms.MessageBox.Show(this, strMessage,
                    "管理员登录密码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminPassword.SelectAll();
                this.textBoxAdminPassword.Focus();
                return blnResult;
            }
            // The minimum length is checked after the 50 limit, so "abc" fails here while "abcd"
            // passes.
            if (strAdminPasswordInput.Length < 4)
            {
                System.Windows.Forms.MessageBox.Show(this, "“管理员登录密码”不得少于4位。”",
                    "管理员登录密码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminPassword.SelectAll();
                this.textBoxAdminPassword.Focus();
                return blnResult;
            }
            // On a mismatch both boxes are cleared, so the user retypes the password and its
            // confirmation together.
            if (strAdminPasswordInput != strAdminPasswordVerInput)
            {
         	    System.Windows.Forms.MessageBox.Show(this, "您输入的管理员登录密码不符，请您重新输入。",
                    "管理员登录密码无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxAdminPassword.Text = "";
                this.textBoxAdminPasswordVer.Text = "";
                this.textBoxAdminPassword.Focus();
                return blnResult;
            }

            // Phone may be empty; only its untrimmed length is checked, against 200.
            if( ! ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxPhone.Text,200,"联系电话",ref strMessage) )
            {
                System.Windows.Forms.MessageBox.Show(this, strMessage,
                    "联系电话无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxPhone.SelectAll();
                this.textBoxPhone.Focus();
                return blnResult;
            }

            if (this.textBoxEmail.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "请您输入您的Email地址，这个地址可以用来找回管理员密码。",
                    "Email地址不能为空", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxEmail.Focus();
                return blnResult;
            }

            // The untrimmed email text is length-checked here because that untrimmed text is what
            // NewUser sends.
            if (!ClassLibraryCommon.ClassData.CheckStringLength(this.textBoxEmail.Text, 200, "Email", ref strMessage))
            {
                System.Windows.Forms.MessageBox.Show(this, strMessage,
                    "Email无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxEmail.SelectAll();
                this.textBoxEmail.Focus();
                return blnResult;
            }

            blnResult = true;
            return blnResult;
		}

        /// <summary>
        /// Sends the registration to the server. On success it publishes the name and trimmed
        /// password through FormMain.NewUserID and FormMain.NewUserPass and closes the dialog. On
        /// failure the dialog stays open showing the server's message or a fixed fallback.
        /// </summary>
        private void NewUser()
        {
            // Starts as null so the catch can tell whether the wait window was ever created, since
            // its construction is inside the try.
            ClassLibraryCommon.ClassWaitMessage formWaitMessage = null;
            try
            {
                formWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在注册新用户，请稍候......");
                formWaitMessage.Show();

                ParentWindow.SetServerAddress();
                WindowsApplicationMain.ServiceUser.ServiceUser myServiceUser = new WindowsApplicationMain.ServiceUser.ServiceUser();
                string ServiceURL = myServiceUser.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceURL, FormMain.SystemParameter.ServerAddress);	//设置访问云服务器的地址
                myServiceUser.Url = ServiceURL;

                string strMessage = "";
                // The arguments are positional and must follow the proxy's NewUser parameter
                // order. Only the name, admin login name, password, phone and email are filled,
                // and the rest are empty strings. Name, login name and password are trimmed; phone
                // and email are sent as typed.
                if (myServiceUser.NewUser(
                    this.textBoxUserID.Text.Trim(),
                    "",
                    this.textBoxAdminLoginName.Text.Trim(),
                    this.textBoxAdminPassword.Text.Trim(),
                    "",
                    "",
                    "",
                    "",
                    "",
                    this.textBoxPhone.Text,
                    "",
                    this.textBoxEmail.Text,
                    "",
                    "",
                    ref strMessage))
                {
                    // These statics are set before Close, so they are in place once the dialog has
                    // gone. The message that follows says the new name is used to log in
                    // automatically.
                    FormMain.NewUserID = this.textBoxUserID.Text.Trim();
                    FormMain.NewUserPass= this.textBoxAdminPassword.Text.Trim();
                    formWaitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "恭喜您，您的商户注册成功！\n\n请将您的商户名称和管理员密码妥善保管，以便下次登录时使用。\n\n" +
                            "现在系统将使用“" + this.textBoxUserID.Text + "”自动登录。",
                        "用户注册成功", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    // Closing here is the only success exit; every failure path leaves the form
                    // open for correction.
                    this.Close();
                }
                else
                {
                    formWaitMessage.Hide();
                    // An empty message from a failed call falls back to a fixed text carrying an
                    // error code.
                    if (strMessage != "")
                    {
                        System.Windows.Forms.MessageBox.Show(this, strMessage, "用户注册失败", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0503031735。无法获得错误信息。",
                            "用户注册失败", System.Windows.Forms.MessageBoxButtons.OK);
                    }
                }
            }
            catch (Exception Err)
            {
                // The null check covers an exception thrown while creating or showing the wait
                // window itself.
                if (formWaitMessage != null)
                {
                    formWaitMessage.Hide();
                }
                System.Windows.Forms.MessageBox.Show(this, Err.Message + "\n错误代码：0503040928。用户注册失败，请稍候再试。\n",
                    "用户注册失败", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// NewUser is reached only when every CheckData rule passes; otherwise no registration
			// call is made.
			if (CheckData())
			{
                NewUser();
			}
		}

		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
            // Cancel empties FormMain.NewUserID before closing but leaves FormMain.NewUserPass
            // untouched. Because this button is the form's CancelButton, pressing Esc runs the
            // same handler.
            FormMain.NewUserID = "";
			this.Close();
		}

		private void linkLabelLicence_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Opens the licence page by launching iexplore with a fixed address, rather than going
			// through the default browser.
			System.Diagnostics.Process.Start("iexplore","http://www.vendor-site.example/2menu_3.htm#main6");
		}

        private void FormNewUser_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {

        }

        private void textBoxUserID_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxAdminLoginName_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxAdminPassword_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxAdminPasswordVer_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxPhone_TextChanged(object sender, EventArgs e)
        {

        }

        private void textBoxEmail_TextChanged(object sender, EventArgs e)
        {

        }

        private void FormNewUser_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview routes every key here first, so Enter anywhere on the form becomes a Tab
            // and moves focus along the tab order. For example, Enter in the password box (tab
            // index 92) moves to the confirmation box (93); the disabled login name box (91) is
            // skipped.
            if (e.KeyCode == Keys.Return)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}"); 
            }
        }
    }
}
