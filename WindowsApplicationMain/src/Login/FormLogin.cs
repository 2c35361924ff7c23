using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net;
using System.Net.Sockets;
using CrystalDecisions.Shared;
using CrystalDecisions.ReportSource;
using ClassLibraryOperation;

namespace WindowsApplicationMain.Login
{
	/// <summary>
	/// FormLogin 的摘要说明。
	/// </summary>
	public class FormLogin : System.Windows.Forms.Form
    {
        public static string RegistedUserID = "";

        private System.ComponentModel.IContainer components;
        private Button buttonChangeUser;
        private Label labelWelcome;
        private CheckBox checkBoxSavePassword;
        private Button buttonQuit;
        private Button buttonLogin;
        private GroupBox groupBox1;
        private PictureBox pictureBox1;
        private Label label7;
        private Label label8;
        private TextBox textBoxStaffName;
        private TextBox textBoxPassword;
        private Button buttonAppNewUser;
        private Button buttonGetSuperPassword;
        private Button buttonNetworkSetup;
        private CheckBox checkBoxAutoDial;

        public FormLogin()
        {
            InitializeComponent();
        }

        private bool FirstActive = true;
        public string UserID = "";
        private bool LocalMode = false;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLogin));
            this.buttonChangeUser = new System.Windows.Forms.Button();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxStaffName = new System.Windows.Forms.TextBox();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.buttonAppNewUser = new System.Windows.Forms.Button();
            this.buttonGetSuperPassword = new System.Windows.Forms.Button();
            this.buttonNetworkSetup = new System.Windows.Forms.Button();
            this.checkBoxAutoDial = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonChangeUser
            // 
            this.buttonChangeUser.Location = new System.Drawing.Point(128, 138);
            this.buttonChangeUser.Name = "buttonChangeUser";
            this.buttonChangeUser.Size = new System.Drawing.Size(112, 23);
            this.buttonChangeUser.TabIndex = 59;
            this.buttonChangeUser.Text = "更换商户";
            this.buttonChangeUser.Click += new System.EventHandler(this.buttonChangeUser_Click);
            // 
            // labelWelcome
            // 
            this.labelWelcome.Location = new System.Drawing.Point(272, 7);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(220, 32);
            this.labelWelcome.TabIndex = 64;
            this.labelWelcome.Text = "欢迎，向日葵向日葵向日葵向日葵向日葵向日葵";
            this.labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.Location = new System.Drawing.Point(360, 95);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new System.Drawing.Size(104, 18);
            this.checkBoxSavePassword.TabIndex = 53;
            this.checkBoxSavePassword.Text = "记住密码";
            // 
            // buttonQuit
            // 
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.Location = new System.Drawing.Point(392, 138);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(96, 23);
            this.buttonQuit.TabIndex = 56;
            this.buttonQuit.Text = "退出";
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(280, 138);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(96, 23);
            this.buttonLogin.TabIndex = 55;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Location = new System.Drawing.Point(256, 18);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(8, 152);
            this.groupBox1.TabIndex = 63;
            this.groupBox1.TabStop = false;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 2);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(240, 96);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 62;
            this.pictureBox1.TabStop = false;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(280, 70);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(72, 23);
            this.label7.TabIndex = 60;
            this.label7.Text = "登录密码：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label7.Click += new System.EventHandler(this.label7_Click);
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(280, 45);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(72, 23);
            this.label8.TabIndex = 61;
            this.label8.Text = "登录名称：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // textBoxStaffName
            // 
            this.textBoxStaffName.Location = new System.Drawing.Point(360, 45);
            this.textBoxStaffName.Name = "textBoxStaffName";
            this.textBoxStaffName.Size = new System.Drawing.Size(130, 21);
            this.textBoxStaffName.TabIndex = 51;
            this.textBoxStaffName.Text = "管理员";
            this.textBoxStaffName.Enter += new System.EventHandler(this.textBoxStaffName_Enter);
            this.textBoxStaffName.TextChanged += new System.EventHandler(this.textBoxStaffName_TextChanged);
            this.textBoxStaffName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxStaffName_KeyDown);
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(360, 70);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(130, 21);
            this.textBoxPassword.TabIndex = 52;
            this.textBoxPassword.Enter += new System.EventHandler(this.textBoxPassword_Enter);
            this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            // 
            // buttonAppNewUser
            // 
            this.buttonAppNewUser.Location = new System.Drawing.Point(8, 106);
            this.buttonAppNewUser.Name = "buttonAppNewUser";
            this.buttonAppNewUser.Size = new System.Drawing.Size(112, 23);
            this.buttonAppNewUser.TabIndex = 56;
            this.buttonAppNewUser.Text = "申请新用户";
            this.buttonAppNewUser.Click += new System.EventHandler(this.buttonAppNewUser_Click);
            // 
            // buttonGetSuperPassword
            // 
            this.buttonGetSuperPassword.Location = new System.Drawing.Point(8, 138);
            this.buttonGetSuperPassword.Name = "buttonGetSuperPassword";
            this.buttonGetSuperPassword.Size = new System.Drawing.Size(112, 23);
            this.buttonGetSuperPassword.TabIndex = 58;
            this.buttonGetSuperPassword.Text = "找回超级密码";
            this.buttonGetSuperPassword.Click += new System.EventHandler(this.buttonGetSuperPassword_Click);
            // 
            // buttonNetworkSetup
            // 
            this.buttonNetworkSetup.Location = new System.Drawing.Point(128, 106);
            this.buttonNetworkSetup.Name = "buttonNetworkSetup";
            this.buttonNetworkSetup.Size = new System.Drawing.Size(112, 23);
            this.buttonNetworkSetup.TabIndex = 57;
            this.buttonNetworkSetup.Text = "网络设置";
            this.buttonNetworkSetup.Click += new System.EventHandler(this.buttonNetworkSetup_Click);
            // 
            // checkBoxAutoDial
            // 
            this.checkBoxAutoDial.Location = new System.Drawing.Point(360, 115);
            this.checkBoxAutoDial.Name = "checkBoxAutoDial";
            this.checkBoxAutoDial.Size = new System.Drawing.Size(104, 18);
            this.checkBoxAutoDial.TabIndex = 54;
            this.checkBoxAutoDial.Text = "自动拨号";
            this.checkBoxAutoDial.CheckedChanged += new System.EventHandler(this.checkBoxAutoDial_CheckedChanged);
            // 
            // FormLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonQuit;
            this.ClientSize = new System.Drawing.Size(504, 173);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxAutoDial);
            this.Controls.Add(this.buttonChangeUser);
            this.Controls.Add(this.labelWelcome);
            this.Controls.Add(this.checkBoxSavePassword);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.textBoxStaffName);
            this.Controls.Add(this.textBoxPassword);
            this.Controls.Add(this.buttonAppNewUser);
            this.Controls.Add(this.buttonGetSuperPassword);
            this.Controls.Add(this.buttonNetworkSetup);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "浩莲生财宝 - 登录";
            this.Activated += new System.EventHandler(this.FormLogin_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormLogin_KeyDown);
            this.Load += new System.EventHandler(this.FormLogin_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

        private void FormLogin_Load(object sender, System.EventArgs e)
        {
            ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
            this.KeyPreview = true;
            FormMain.SystemParameter.ServerAddress = "";
        }

        private void FormLogin_Activated(object sender, System.EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                UserID = this.GetLastUserID();
                this.labelWelcome.Text = "欢迎您：" + UserID;
                if (UserID == "" || UserID == null)
                {
                    this.Visible = false;
                    System.Windows.Forms.MessageBox.Show(this, "如果您的电脑中安装了网络放火墙，则本系统访问网络时您的防火墙可能会弹出提示信息。" + "\n\n" +
                        "如果提示信息中包含“WindowsApplicationMain.exe试图访问网络”的类似内容，则请设置您的防火墙允许WindowsApplicationMain.exe访问网络。否则本系统将无法运行。" + "\n\n" +
                        "本系统访问网络不会给您的电脑带来安全隐患。", "系统提示信息",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                    this.buttonChangeUser_Click(sender, e);
                    this.Visible = true;
                }
                else
                {
                    this.textBoxStaffName.Text = this.GetLastLoginName();
                    this.textBoxPassword.Text = this.GetLastPassword();

                    string LastAutoDialInternet = this.GetLastAutoDialInternet();
                    if (LastAutoDialInternet == "是")
                    {
                        this.checkBoxAutoDial.Checked = true;

                        FormMain.AutoDialInternet = true;
                    }
                }
                if (textBoxPassword.Text == "")
                {
                    checkBoxSavePassword.Checked = false;
                    this.textBoxPassword.Focus();
                }
                else
                {
                    checkBoxSavePassword.Checked = true;
                    this.buttonLogin.Focus();
                }
            }
        }

        private void textBoxStaffName_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.textBoxPassword.Focus();
            }
        }

        private void textBoxPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Enter)
            {
                this.buttonLogin_Click(sender, e);
            }
        }

        private void textBoxStaffName_Enter(object sender, System.EventArgs e)
        {
            this.textBoxStaffName.SelectAll();
        }

        private void textBoxPassword_Enter(object sender, System.EventArgs e)
        {
            this.textBoxPassword.SelectAll();
        }

        private void buttonLogin_Click(object sender, System.EventArgs e)
        {
            if (this.UserID == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有输入商户名称。"+
                    "您可以使用“申请新用户”功能注册一个新的商户名称；或者使用“更换商户”功能输入您的商户名称。", "商户名称无效",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.buttonChangeUser.Focus();
                return;
            }
            if (textBoxStaffName.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有输入员工登录名称，请您输入员工登录名称。", "员工登录名称无效",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxStaffName.Focus();
                return;
            }
            if (textBoxPassword.Text.Trim() == "")
            {
                System.Windows.Forms.MessageBox.Show(this, "您没有输入员工登录密码，请您输入员工登录密码。", "员工登录密码无效",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxPassword.Focus();
                return;
            }
            this.Login();
        }

        private void Login()
        {
            if (this.checkBoxAutoDial.Checked)
            {
                ClassLibraryCommon.ClassRAS.Connect("");
            }
            this.Hide();
            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在登录，请稍候......");
            WaitMessage.Show();

            FormMain.SystemParameter.ServerAddress = this.GetServerAddress();

            ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
            UserInfoClass.UserID = UserID;
            UserInfoClass.LoginName = this.textBoxStaffName.Text;
            UserInfoClass.Password = this.textBoxPassword.Text;
            FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();
            string ErrorMessage = "";
            if (UserInfoClass.LoginName != "禁止登录")
            {
                try
                {
                    WindowsApplicationMain.ServiceUser.ServiceUser ServiceObject = new WindowsApplicationMain.ServiceUser.ServiceUser();
                    string URL = ServiceObject.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref URL, FormMain.SystemParameter.ServerAddress);
                    ServiceObject.Url = URL;

                    if (ServiceObject.UserLogin(ref FormMain.SystemParameter.UserInfoString, ref ErrorMessage))
                    {
                        UserInfoClass.SetUserInfo(FormMain.SystemParameter.UserInfoString);

                        if (LoadStaffPermission(UserInfoClass.StaffName, ref FormMain.UserPermissionDS, ref ErrorMessage))
                        {
                            if (UserInfoClass.StaffPosition == "管理员")
                            {
                                FormMain.ApplicationName = "Management";
                            }
                            else
                            {
                                FormMain.ApplicationName = "POS";
                            }

                            System.DateTime ServerDateTime = ServiceObject.GetServerDatetime();
                            this.SetSystemDataTime(ServerDateTime);

                            this.SaveLastUserID(UserInfoClass.UserID);
                            this.SaveLastLoginName(this.textBoxStaffName.Text);
                            if (checkBoxSavePassword.Checked)
                            {
                                this.SaveLastPassword(this.textBoxPassword.Text);
                            }
                            else
                            {
                                this.SaveLastPassword("");
                            }
                            this.SaveAutoDialInternet(this.checkBoxAutoDial.Checked);

                            WaitMessage.Hide();
                            this.Close();
                        }
                        else
                        {
                            WaitMessage.Hide();
                            this.Show();
                            UserInfoClass.UserID = "";
                            FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();
                            ErrorMessage = ErrorMessage + "错误代码：0606101600。装载该用户权限列表失败。\n";
                            System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "登录失败",
                                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                            this.buttonLogin.Focus();
                        }
                    }
                    else
                    {
                        WaitMessage.Hide();
                        this.Show();
                        UserInfoClass.UserID = "";
                        FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();
                        ErrorMessage = ErrorMessage + "错误代码：0503131130。登录失败。\n";
                        System.Windows.Forms.MessageBox.Show(this, ErrorMessage, "登录失败",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        if (ErrorMessage.IndexOf("用户昵称", 0, 4) > -1)
                        {
                            this.buttonChangeUser.Focus();
                        }
                        else if (ErrorMessage.IndexOf("员工登录名称", 0, 6) > -1)
                        {
                            this.textBoxStaffName.SelectAll();
                            this.textBoxStaffName.Focus();
                        }
                        else
                        {
                            this.textBoxPassword.SelectAll();
                            this.textBoxPassword.Focus();
                        }
                    }
                }
                catch (Exception Err)
                {
                    WaitMessage.Hide();
                    this.Show();
                    System.Windows.Forms.MessageBox.Show(this, Err.Message + "\n错误代码：0503131131。登录失败。\n", "登录失败",
                        System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    this.buttonLogin.Focus();
                }
            }
            else
            {
                WaitMessage.Hide();
                this.Show();
                System.Windows.Forms.MessageBox.Show(this, "系统禁止该员工登录，请重新输入员工登录名称。", "员工登录名称无效",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                this.textBoxStaffName.Text = "";
                this.textBoxStaffName.SelectAll();
                this.textBoxStaffName.Focus();
            }
        }

        #region 设置客户端计算机的系统时钟

        private void SetSystemDataTime(DateTime ServerDateTime)
        {
            try
            {
                SystemTime LocalSystemTime;
                LocalSystemTime = new SystemTime();
                DateTime UtcDateTime = ServerDateTime.AddHours(-8);
                LocalSystemTime.wYear = Convert.ToUInt16(UtcDateTime.Year);
                LocalSystemTime.wMonth = Convert.ToUInt16(UtcDateTime.Month);
                LocalSystemTime.wDay = Convert.ToUInt16(UtcDateTime.Day);
                LocalSystemTime.wDayOfWeek = Convert.ToUInt16(UtcDateTime.DayOfWeek);
                LocalSystemTime.wHour = Convert.ToUInt16(UtcDateTime.Hour);
                LocalSystemTime.wMinute = Convert.ToUInt16(ServerDateTime.Minute);
                LocalSystemTime.wSecond = Convert.ToUInt16(ServerDateTime.Second);
                LocalSystemTime.wMiliseconds = Convert.ToUInt16(ServerDateTime.Millisecond);
                Win32.SetSystemTime(ref LocalSystemTime);
            }
            catch
            {
            }
        }

        #endregion

        #region 获取服务器的IP

        public string GetServerAddress()
        {
            string AppConfigFile = "https://www.serverconfig.example/ServerAddress.CFG.XML";
            string ErrorMessage = "";
            string Value = FormMain.SystemParameter.ServerAddress;
            if (Value == "")
            {
                if (!this.LocalMode)
                {
                    if (!ClassLibraryCommon.ClassXML.Read(FormMain.AppConfigFileName, "ServerAddress", ref Value, ref ErrorMessage))
                    {
                        ClassLibraryCommon.ClassXML.GetAppConfigSetting(AppConfigFile, "ServerAddress", ref Value, ref ErrorMessage);
                    }
                }
                else
                {
                    Value = "192.168.0.1";
                }
            }
            return Value;
        }

        #endregion

        private void FormLogin_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
#if DEBUG
            if (e.KeyCode == System.Windows.Forms.Keys.F1)
            {
                FormMain.SystemParameter.ServerAddress = "127.0.0.1";

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "cysalin";
                UserInfoClass.UserName = "belbelia";
                UserInfoClass.LoginName = "管理员";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "管理员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "Management";
                FormMain.DebugMode = true;
                this.Close();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F2)
            {
                FormMain.SystemParameter.ServerAddress = "127.0.0.1";

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "cysalin";
                UserInfoClass.UserName = "belbelia";
                UserInfoClass.LoginName = "管理员";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "收款员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "POS";
                this.Close();
            }
#endif
            if (e.KeyCode == System.Windows.Forms.Keys.F4)
            {
                this.LocalMode = true;
            }
#if DEBUG
            if (e.KeyCode == System.Windows.Forms.Keys.F6)
            {
                if (this.LocalMode)
                {
                    FormMain.SystemParameter.ServerAddress = "192.168.0.1";
                }
                else
                {
                    FormMain.SystemParameter.ServerAddress = this.GetServerAddress();
                }

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "示例商户";
                UserInfoClass.UserName = "示例商户";
                UserInfoClass.LoginName = "demouser";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "收款员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "POS";
                this.Close();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F7)
            {
                FormMain.SystemParameter.ServerAddress = this.GetServerAddress();

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "示例商户";
                UserInfoClass.UserName = "示例商户";
                UserInfoClass.LoginName = "demouser";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "管理员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "Management";
                FormMain.DebugMode = true;
                this.Close();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F8)
            {
                FormMain.SystemParameter.ServerAddress = "127.0.0.1";

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "sampleuser";
                UserInfoClass.UserName = "sampleuser";
                UserInfoClass.LoginName = "管理员";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "管理员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "Management";
                FormMain.DebugMode = false;
                this.Close();
            }
            if (e.KeyCode == System.Windows.Forms.Keys.F9)
            {
                FormMain.SystemParameter.ServerAddress = "127.0.0.1";

                ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
                UserInfoClass.UserID = "sampleuser";
                UserInfoClass.UserName = "sampleuser";
                UserInfoClass.LoginName = "演示员工";
                UserInfoClass.Password = "PASSWORD_PLACEHOLDER";
                UserInfoClass.StaffName = "管理员";
                UserInfoClass.StaffPosition = "管理员";
                FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

                FormMain.ApplicationName = "POS";
                FormMain.DebugMode = false;
                this.Close();
            }
#endif
        }

        #region 设置网络参数

        private void buttonNetworkSetup_Click(object sender, System.EventArgs e)
        {
            FormNetworkSetup NetworkSetup = new FormNetworkSetup(UserID, false);
            NetworkSetup.ShowDialog(this);
        }

        #endregion

        #region 申请新用户

        private void buttonAppNewUser_Click(object sender, System.EventArgs e)
        {
            FormRegister Register = new FormRegister(this);
            Register.ShowDialog(this);

            this.UserID = FormLogin.RegistedUserID;
            this.labelWelcome.Text = "欢迎您：" + UserID;
            this.textBoxPassword.Text = "";
            this.textBoxPassword.Focus();
        }
        #endregion

        #region 找回超级密码

        private void buttonGetSuperPassword_Click(object sender, System.EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show(this, "本功能尚未完成，完成后的效果应该是：" + "\n" + "系统将通过您注册的邮箱给您发送您的超级密码，请您稍后检查您的邮箱。", "系统提示",
                System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }
        #endregion

        #region 更改用户名

        private void buttonChangeUser_Click(object sender, System.EventArgs e)
        {
            FormInputUserID InputUserID = new FormInputUserID(this);
            if (InputUserID.ShowDialog(this) == System.Windows.Forms.DialogResult.Yes)
            {
                this.labelWelcome.Text = "欢迎您：" + UserID;
                this.textBoxPassword.Text = "";
                this.textBoxPassword.Focus();
            }
        }
        #endregion

        #region 读取最后登录信息

        private string GetLastUserID()
        {
            string LastUserID = "";
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Read(
                FormMain.AppConfigFileName, "LastUserID", ref LastUserID, ref ErrorMessage);
            return LastUserID;
        }

        private string GetLastLoginName()
        {
            string LastLoginName = "";
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Read(
                FormMain.AppConfigFileName, "LastLoginName", ref LastLoginName, ref ErrorMessage);
            return LastLoginName;
        }

        private string GetLastPassword()
        {
            string LastPassword = "";
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Read(
                FormMain.AppConfigFileName, "LastPassword", ref LastPassword, ref ErrorMessage);
            LastPassword = ClassLibraryCommon.ClassData.DataDecode(LastPassword);
            return LastPassword;
        }
        private string GetLastAutoDialInternet()
        {
            string LastAutoDialInternet = "";
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Read(
                FormMain.AppConfigFileName, "LastAutoDialInternet", ref LastAutoDialInternet, ref ErrorMessage);
            return LastAutoDialInternet;
        }
        #endregion
        #region 退出系统

        private void buttonQuit_Click(object sender, System.EventArgs e)
        {
            ClassLibraryUserInfo.ClassUserInfo UserInfoClass = new ClassLibraryUserInfo.ClassUserInfo();
            UserInfoClass.UserID = "";
            FormMain.SystemParameter.UserInfoString = UserInfoClass.GetUserInfoString();

            FormMain.ForceQuit = true;
            this.Close();
        }
        #endregion
        #region 写入最后登录信息

        private void SaveLastUserID(string LastUserID)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Write(
                FormMain.AppConfigFileName, "LastUserID", LastUserID, ref ErrorMessage);
        }

        private void SaveLastLoginName(string LastLoginName)
        {
            string ErrorMessage = "";
            ClassLibraryCommon.ClassXML.Write(
                FormMain.AppConfigFileName, "LastLoginName", LastLoginName, ref ErrorMessage);
        }

        private void SaveLastPassword(string LastPassword)
        {
            string ErrorMessage = "";
            LastPassword = ClassLibraryCommon.ClassData.DataEncode(LastPassword);
            ClassLibraryCommon.ClassXML.Write(
                FormMain.AppConfigFileName, "LastPassword", LastPassword, ref ErrorMessage);
        }
        private void SaveAutoDialInternet(bool AutoState)
        {
            string ErrorMessage = "";
            string LastAutoDialInternet = "是";
            if (AutoState == false)
            {
                LastAutoDialInternet = "否";
            }
            ClassLibraryCommon.ClassXML.Write(
                FormMain.AppConfigFileName, "LastAutoDialInternet", LastAutoDialInternet, ref ErrorMessage);
        }
        #endregion


        private void textBoxStaffName_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void label7_Click(object sender, System.EventArgs e)
        {

        }

        private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void label8_Click(object sender, System.EventArgs e)
        {

        }
        private void checkBoxAutoDial_CheckedChanged(object sender, EventArgs e)
        {
            FormMain.AutoDialInternet = this.checkBoxAutoDial.Checked;
        }
        public bool LoadStaffPermission(string StaffName, ref System.Data.DataSet UserPermissionDS, ref string ErrorMessage)
        {
            bool ReturnResult = false;
            try
            {
                WindowsApplicationMain.ServiceUser.ServiceUser ServiceObject = new WindowsApplicationMain.ServiceUser.ServiceUser();
                string URL = ServiceObject.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref URL, FormMain.SystemParameter.ServerAddress);
                ServiceObject.Url = URL;
                ServiceObject.Credentials = System.Net.CredentialCache.DefaultCredentials;
                UserPermissionDS.Clear();
                UserPermissionDS.Merge(ServiceObject.GetStaffPermissionList(FormMain.SystemParameter.UserInfoString, StaffName, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    ReturnResult = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0606101608。装载员工基本信息列表失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
                ErrorMessage = ErrorMessage + "错误代码：0606101609。连接服务器失败。\n";
            }
            return ReturnResult;
        }
    }

    #region Windows API

    public class Win32
    {
        [DllImport("Kernel32.dll")]
        public static extern bool SetSystemTime(ref SystemTime sysTime);

        [DllImport("Kernel32.dll")]
        public static extern void GetSystemTime(ref SystemTime sysTime);
    }

    #endregion
}
