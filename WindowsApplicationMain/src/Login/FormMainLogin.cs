/*
 * Runs the sign-in dialog: it finds a server, checks for a newer client version, signs in a
 * merchant and staff member through the ServiceUser web service, and passes the results to the
 * rest of the program through static FormMain fields such as SystemParameter.UserInfoString,
 * ServerAddress, ApplicationName and the permission flags. The Activated handler loads the
 * remembered staff list from the application XML config. buttonLogin_Click checks the input, calls
 * GetServerAddressAndCheckNewVersion, and from there goes to UpdateSoftware, Login or the offline
 * localLogin. Remembered names and passwords are held in userInfoArray, kept in the same order as
 * the comboBoxStaffName items, and written back as numbered UserName/UserPass keys by
 * processUserSave. Closing the form ends the dialog; the quit and cancel paths blank the UserID in
 * the info string and set ForceQuit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using ClassLibraryCommon;
using WindowsApplicationMain.ServiceUser;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.Login
{
    /// <summary>
    /// Fixed-size dialog with no control box. Its only exits are the Quit button (also the Cancel
    /// button, so Esc reaches it), a completed login, an update, the offline choice and the test
    /// shortcuts, and each of these calls Close.
    /// </summary>
    public class FormMainLogin : Form
    {
        #region 道具
        /// <summary>
        /// Designer component container; Dispose releases it only when disposing is true and it was
        /// created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button buttonTestServerAddress;
        private System.Windows.Forms.TextBox textBoxServer;
        private System.Windows.Forms.Button buttonSetup;
        private System.Windows.Forms.Button buttonSetUserID;
        private System.Windows.Forms.Button buttonQuit;
        private System.Windows.Forms.Button buttonLogin;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxAutoDial;
        private System.Windows.Forms.CheckBox checkBoxSavePassword;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBoxPassword;
        private System.Windows.Forms.Label labelWelcome;
        private System.Windows.Forms.TextBox textBoxUserID;
        private System.Windows.Forms.GroupBox groupBox3;
        private PictureBox pictureBox1;
        /// <summary>
        /// Set to true only by the F4 test shortcut. When true, GetServerAddressAndCheckNewVersion
        /// skips server discovery and the version check and uses a fixed LAN address, and F6 picks
        /// that same address.
        /// </summary>
        private bool LocalMode;
        /// <summary>
        /// Gates every function-key shortcut in FormMainLogin_KeyDown; while false, those keys do
        /// nothing here.
        /// </summary>
        private bool TestMode;
        private Button buttonNewUser;
        private Label label1;
        private ComboBox comboBoxLink;
        private Label label2;
        private ComboBox comboBoxStaffName;
        private CheckBox checkBoxSaveStaff;
        private LinkLabel linkLabel1;
        public static string RegistedUserID = "";
        /// <summary>
        /// P/Invoke wrappers over the kernel32 time functions. SetSystemTime reads the struct as
        /// UTC and returns false on failure, for example when the process lacks the privilege to
        /// change the clock.
        /// </summary>
        public class Win32
        {
            [DllImport("Kernel32.dll", EntryPoint = "SetSystemTime")]
            public static extern bool SetSystemTime(ref SystemTime sysTime);
            [DllImport("Kernel32.dll", EntryPoint = "GetSystemTime")]
            public static extern void GetSystemTime(ref SystemTime sysTime);
        }
        /// <summary>
        /// Sequential layout must match the native SYSTEMTIME: eight 16-bit fields in exactly this
        /// order. Reordering them or changing their type would scramble the date and time that is
        /// marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            /// <summary>
            /// Filled from System.DayOfWeek, so 0 is Sunday, which is the same numbering SYSTEMTIME
            /// uses.
            /// </summary>
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            /// <summary>
            /// Range 0 to 999, taken from DateTime.Millisecond.
            /// </summary>
            public ushort wMiliseconds;
        }
        /// <summary>
        /// Makes the Activated handler do its loading once; later activations, for example after a
        /// message box closes or after Hide/Show, skip it.
        /// </summary>
        private bool FirstActive = true;
        /// <summary>
        /// Merchant name used for login and for the server test. It comes from the LastUserID
        /// config key, the set button or the new-user dialog. An empty value makes
        /// buttonLogin_Click refuse to go on.
        /// </summary>
        public string UserID = "";

        #endregion 道具

        #region 构造函数
        /// <summary>
        /// Only builds the controls; all data loading is deferred to Load and the first Activated
        /// event.
        /// </summary>
        public FormMainLogin()
        {
            InitializeComponent();
        }

        #endregion 构造函数

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// Disposes the designer container before the base form so its components are released with
        /// the form.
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
        /// Designer layout. The lower groups sit at y 310 and 364, so they are hidden while the
        /// form is 330 high and shown at 466. comboBoxLink's two items are used by index 0 and 1
        /// elsewhere, so their order matters. comboBoxStaffName's SelectedValueChanged is wired to
        /// the Leave handler, so picking a saved name also fills its password.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMainLogin));
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonTestServerAddress = new System.Windows.Forms.Button();
            this.textBoxServer = new System.Windows.Forms.TextBox();
            this.buttonSetup = new System.Windows.Forms.Button();
            this.buttonSetUserID = new System.Windows.Forms.Button();
            this.buttonQuit = new System.Windows.Forms.Button();
            this.buttonLogin = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.checkBoxSaveStaff = new System.Windows.Forms.CheckBox();
            this.comboBoxStaffName = new System.Windows.Forms.ComboBox();
            this.comboBoxLink = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonNewUser = new System.Windows.Forms.Button();
            this.checkBoxAutoDial = new System.Windows.Forms.CheckBox();
            this.checkBoxSavePassword = new System.Windows.Forms.CheckBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.textBoxPassword = new System.Windows.Forms.TextBox();
            this.labelWelcome = new System.Windows.Forms.Label();
            this.textBoxUserID = new System.Windows.Forms.TextBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Controls.Add(this.buttonTestServerAddress);
            this.groupBox2.Controls.Add(this.textBoxServer);
            this.groupBox2.Location = new System.Drawing.Point(8, 364);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(258, 68);
            this.groupBox2.TabIndex = 22;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "网络设置";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 44);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 12);
            this.label1.TabIndex = 24;
            this.label1.Text = "未得到浩莲公司通知时，请勿使用本功能。";
            // 
            // buttonTestServerAddress
            // 
            this.buttonTestServerAddress.Location = new System.Drawing.Point(209, 15);
            this.buttonTestServerAddress.Name = "buttonTestServerAddress";
            this.buttonTestServerAddress.Size = new System.Drawing.Size(41, 23);
            this.buttonTestServerAddress.TabIndex = 24;
            this.buttonTestServerAddress.Text = "测试";
            this.buttonTestServerAddress.Click += new System.EventHandler(this.buttonTestServerAddress_Click);
            // 
            // textBoxServer
            // 
            this.textBoxServer.Location = new System.Drawing.Point(9, 16);
            this.textBoxServer.Name = "textBoxServer";
            this.textBoxServer.Size = new System.Drawing.Size(194, 21);
            this.textBoxServer.TabIndex = 23;
            this.textBoxServer.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxServer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxServer_KeyDown);
            // 
            // buttonSetup
            // 
            this.buttonSetup.Location = new System.Drawing.Point(8, 269);
            this.buttonSetup.Name = "buttonSetup";
            this.buttonSetup.Size = new System.Drawing.Size(98, 23);
            this.buttonSetup.TabIndex = 13;
            this.buttonSetup.Text = "打开高级设置";
            this.buttonSetup.Click += new System.EventHandler(this.buttonSetup_Click);
            // 
            // buttonSetUserID
            // 
            this.buttonSetUserID.Location = new System.Drawing.Point(209, 15);
            this.buttonSetUserID.Name = "buttonSetUserID";
            this.buttonSetUserID.Size = new System.Drawing.Size(41, 23);
            this.buttonSetUserID.TabIndex = 21;
            this.buttonSetUserID.Text = "设置";
            this.buttonSetUserID.Click += new System.EventHandler(this.buttonSetUserID_Click);
            // 
            // buttonQuit
            // 
            this.buttonQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonQuit.Location = new System.Drawing.Point(191, 269);
            this.buttonQuit.Name = "buttonQuit";
            this.buttonQuit.Size = new System.Drawing.Size(75, 23);
            this.buttonQuit.TabIndex = 17;
            this.buttonQuit.Text = "退出";
            this.buttonQuit.Click += new System.EventHandler(this.buttonQuit_Click);
            // 
            // buttonLogin
            // 
            this.buttonLogin.Location = new System.Drawing.Point(112, 269);
            this.buttonLogin.Name = "buttonLogin";
            this.buttonLogin.Size = new System.Drawing.Size(75, 23);
            this.buttonLogin.TabIndex = 15;
            this.buttonLogin.Text = "登录";
            this.buttonLogin.Click += new System.EventHandler(this.buttonLogin_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.checkBoxSaveStaff);
            this.groupBox1.Controls.Add(this.comboBoxStaffName);
            this.groupBox1.Controls.Add(this.comboBoxLink);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.buttonNewUser);
            this.groupBox1.Controls.Add(this.checkBoxAutoDial);
            this.groupBox1.Controls.Add(this.checkBoxSavePassword);
            this.groupBox1.Controls.Add(this.label7);
            this.groupBox1.Controls.Add(this.label8);
            this.groupBox1.Controls.Add(this.textBoxPassword);
            this.groupBox1.Controls.Add(this.labelWelcome);
            this.groupBox1.Location = new System.Drawing.Point(8, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(258, 150);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(197, 53);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(53, 12);
            this.linkLabel1.TabIndex = 74;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "清除信息";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // checkBoxSaveStaff
            // 
            this.checkBoxSaveStaff.Location = new System.Drawing.Point(22, 124);
            this.checkBoxSaveStaff.Name = "checkBoxSaveStaff";
            this.checkBoxSaveStaff.Size = new System.Drawing.Size(73, 18);
            this.checkBoxSaveStaff.TabIndex = 9;
            this.checkBoxSaveStaff.Text = "记住员工";
            this.checkBoxSaveStaff.UseVisualStyleBackColor = true;
            this.checkBoxSaveStaff.CheckedChanged += new System.EventHandler(this.checkBoxSaveStaff_CheckedChanged);
            this.checkBoxSaveStaff.CheckStateChanged += new System.EventHandler(this.checkBoxSaveStaff_CheckStateChanged);
            // 
            // comboBoxStaffName
            // 
            this.comboBoxStaffName.FormattingEnabled = true;
            this.comboBoxStaffName.Location = new System.Drawing.Point(67, 51);
            this.comboBoxStaffName.Name = "comboBoxStaffName";
            this.comboBoxStaffName.Size = new System.Drawing.Size(125, 20);
            this.comboBoxStaffName.TabIndex = 4;
            this.comboBoxStaffName.Leave += new System.EventHandler(this.comboBoxStaffName_Leave);
            this.comboBoxStaffName.Enter += new System.EventHandler(this.comboBoxStaffName_Enter);
            this.comboBoxStaffName.SelectedValueChanged += new System.EventHandler(this.comboBoxStaffName_Leave);
            this.comboBoxStaffName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.comboBoxStaffName_KeyDown);
            // 
            // comboBoxLink
            // 
            this.comboBoxLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLink.FormattingEnabled = true;
            this.comboBoxLink.Items.AddRange(new object[] {
            "网通线路",
            "电信线路"});
            this.comboBoxLink.Location = new System.Drawing.Point(67, 98);
            this.comboBoxLink.Name = "comboBoxLink";
            this.comboBoxLink.Size = new System.Drawing.Size(183, 20);
            this.comboBoxLink.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(7, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(54, 23);
            this.label2.TabIndex = 72;
            this.label2.Text = "线路：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // buttonNewUser
            // 
            this.buttonNewUser.Location = new System.Drawing.Point(174, 16);
            this.buttonNewUser.Name = "buttonNewUser";
            this.buttonNewUser.Size = new System.Drawing.Size(76, 23);
            this.buttonNewUser.TabIndex = 3;
            this.buttonNewUser.Text = "申请新用户";
            this.buttonNewUser.Click += new System.EventHandler(this.buttonNewUser_Click);
            // 
            // checkBoxAutoDial
            // 
            this.checkBoxAutoDial.Location = new System.Drawing.Point(183, 124);
            this.checkBoxAutoDial.Name = "checkBoxAutoDial";
            this.checkBoxAutoDial.Size = new System.Drawing.Size(73, 18);
            this.checkBoxAutoDial.TabIndex = 11;
            this.checkBoxAutoDial.Text = "自动拨号";
            this.checkBoxAutoDial.CheckedChanged += new System.EventHandler(this.checkBoxAutoDial_CheckedChanged);
            // 
            // checkBoxSavePassword
            // 
            this.checkBoxSavePassword.Location = new System.Drawing.Point(106, 124);
            this.checkBoxSavePassword.Name = "checkBoxSavePassword";
            this.checkBoxSavePassword.Size = new System.Drawing.Size(73, 18);
            this.checkBoxSavePassword.TabIndex = 10;
            this.checkBoxSavePassword.Text = "记住密码";
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(7, 73);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(54, 23);
            this.label7.TabIndex = 70;
            this.label7.Text = "密码：";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label8
            // 
            this.label8.Location = new System.Drawing.Point(7, 48);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(54, 23);
            this.label8.TabIndex = 71;
            this.label8.Text = "员工：";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxPassword
            // 
            this.textBoxPassword.Location = new System.Drawing.Point(67, 73);
            this.textBoxPassword.Name = "textBoxPassword";
            this.textBoxPassword.PasswordChar = '*';
            this.textBoxPassword.Size = new System.Drawing.Size(183, 21);
            this.textBoxPassword.TabIndex = 7;
            this.textBoxPassword.Enter += new System.EventHandler(this.textBoxPassword_Enter);
            this.textBoxPassword.DoubleClick += new System.EventHandler(this.textBoxPassword_DoubleClick);
            this.textBoxPassword.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxPassword_KeyDown);
            // 
            // labelWelcome
            // 
            this.labelWelcome.Location = new System.Drawing.Point(7, 13);
            this.labelWelcome.Name = "labelWelcome";
            this.labelWelcome.Size = new System.Drawing.Size(164, 32);
            this.labelWelcome.TabIndex = 65;
            this.labelWelcome.Text = "欢迎，向日葵向日葵向日葵向日葵向日葵向日葵";
            this.labelWelcome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBoxUserID
            // 
            this.textBoxUserID.Location = new System.Drawing.Point(9, 16);
            this.textBoxUserID.Name = "textBoxUserID";
            this.textBoxUserID.Size = new System.Drawing.Size(194, 21);
            this.textBoxUserID.TabIndex = 20;
            this.textBoxUserID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxUserID.Leave += new System.EventHandler(this.textBoxUserID_Leave);
            this.textBoxUserID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxUserID_KeyDown);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.buttonSetUserID);
            this.groupBox3.Controls.Add(this.textBoxUserID);
            this.groupBox3.Location = new System.Drawing.Point(8, 310);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(258, 48);
            this.groupBox3.TabIndex = 19;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "商户名称";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(274, 110);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 73;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // FormMainLogin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonQuit;
            this.ClientSize = new System.Drawing.Size(273, 441);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonSetup);
            this.Controls.Add(this.buttonQuit);
            this.Controls.Add(this.buttonLogin);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FormMainLogin";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "生财宝登录";
            this.Activated += new System.EventHandler(this.FormMainLogin_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMainLogin_KeyDown);
            this.Load += new System.EventHandler(this.FormMainLogin_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Windows 窗体设计器生成的代码

        #region 窗口打开-关闭操作

        /// <summary>
        /// Sets the collapsed start state before the first Activated event fills in the saved data.
        /// </summary>
        private void FormMainLogin_Load(object sender, EventArgs e)
        {
            // 330 cuts off the merchant and network groups; OpenAdvenceSetup grows the form to 466
            // to show them.
            this.Height = 330;

            // Applies ClassInterface.SetImeToHangul to the top-level control collection before any
            // input is typed.
            ClassInterface.SetImeToHangul(this.Controls);

            // Lets FormMainLogin_KeyDown see function keys before the focused control does; the
            // test shortcuts depend on this.
            KeyPreview = true;

            // Cleared so that server discovery in GetServerAddressAndCheckNewVersion starts with
            // no address left over from an earlier run.
            FormMain.SystemParameter.ServerAddress = "";

            // 设置文件中有服务器地址时，登录使用该地址
            string ServerAddress = "", ErrorString = "";
            // A saved ServerAddress is only placed in textBoxServer; at login, a non-empty box
            // makes GetServerAddressAndCheckNewVersion use it directly instead of discovering a
            // server.
            if (ClassXML.Read(FormMain.AppConfigFileName, "ServerAddress", ref ServerAddress, ref ErrorString)) textBoxServer.Text = ServerAddress;

            // Both save boxes start off and the advanced controls start disabled; Activated
            // re-checks the boxes from the saved data, and OpenAdvenceSetup re-enables the
            // controls.
            checkBoxSaveStaff.Checked = false;
            checkBoxSavePassword.Checked = false;
            checkBoxSavePassword.Enabled = false;
            textBoxServer.Enabled = false;
            textBoxUserID.Enabled = false;
            buttonTestServerAddress.Enabled = false;
            buttonSetUserID.Enabled = false;
        }

        /// <summary>
        /// Restores the last merchant, staff name, password, line and auto-dial choice from the
        /// config, or runs the first-use path when no merchant is stored.
        /// </summary>
        private void FormMainLogin_Activated(object sender, EventArgs e)
        {
            if (FirstActive == true)
            {
                // Cleared first so that activations caused by the message box and setup below do
                // not run the loading again.
                FirstActive = false;
        
                string link = "";

                //读取上次登录用户ID
                UserID = GetLastUserID();

                labelWelcome.Text = "欢迎您：" + UserID;

                // An empty merchant name is treated as a first run: the network notice is shown
                // and advanced setup is opened so a merchant name can be entered.
                if (UserID == "" || UserID == null)
                {
                    MessageBox.Show(this, "如果您的电脑中安装了网络防火墙，则本系统访问网络时您的防火墙可能会弹出提示信息。\n\n如果提示信息中包含“生财宝.exe试图访问网络”的类似内容，则请设置您的防火墙允许“生财宝.exe”访问网络。否则本系统将无法运行。\n\n本系统访问网络不会给您的电脑带来安全隐患。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Reuses the toggle handler; the button still shows its open caption here, so
                    // this always opens the setup and grows the form.
                    buttonSetup_Click(sender, e);
                }
                else
                {
                    // userInfoArray is loaded only on this branch; code that needs it later
                    // reloads it when it is still null.
                    userInfoArray = getAllLoginInfo();

                    comboBoxStaffName.Items.Clear();

                    int count = userInfoArray.Count;
                    // Items are added in array order, because comboBoxStaffName_Leave uses the
                    // same index i to read both the item list and userInfoArray.
                    for (int i = 0; i < count; i++)
                    {
                        comboBoxStaffName.Items.Add(((UserInfo)userInfoArray[i]).userName);
                    }

                    // Reads UserName0, the first saved entry; processUserSave moves the staff
                    // member who last logged in to index 0, so this shows the most recent one.
                    comboBoxStaffName.Text = GetLastLoginName();
                    textBoxPassword.Text = GetLastPassword();
                    link = GetLastNetworkLink();
                    string s = GetLastAutoDialInternet();

                    // Only the exact stored yes value turns auto-dial on; a missing or other value
                    // leaves it off.
                    if (s == "是")
                    {
                        checkBoxAutoDial.Checked = true;
                        FormMain.AutoDialInternet = true;
                    }
                }

                if (comboBoxStaffName.Text != "")
                {
                    // Any name restored above counts as a remembered staff member.
                    checkBoxSaveStaff.Checked = true;
                }

                // The check boxes are set in the order SaveStaff, then SavePassword, because
                // checkBoxSaveStaff_CheckedChanged always clears SavePassword; the reverse order
                // would leave the password box unchecked.
                if (textBoxPassword.Text == "")
                {
                    checkBoxSavePassword.Checked = false;
                    textBoxPassword.Focus();
                }
                else
                {
                    checkBoxSaveStaff.Checked = true;
                    checkBoxSavePassword.Checked = true;
                    buttonLogin.Focus();
                }

                // Only the stored first-line text selects index 0; a missing or any other value
                // selects index 1.
                if (link == "网通")
                {
                    comboBoxLink.SelectedIndex = 0;
                }
                else
                {
                    comboBoxLink.SelectedIndex = 1;
                }

                // With no merchant, focus goes to the merchant box, which the setup opened above
                // has enabled.
                if (UserID == "" || UserID == null)
                {
                    textBoxUserID.Focus();
                }
            }
        }

        // 升级软件
        private void UpdateSoftware(string VersionID)
        {
            // The login form is hidden while the update dialog is open. A Yes answer ends the
            // program path, and any other answer shows the form again.
            FormUpdateSoftware MyUpdateDlg = new FormUpdateSoftware(VersionID);
            this.Hide();

            // On Yes, the copy helper is started, the info string is rewritten with an empty
            // UserID, ForceQuit is set and the form closes, so the caller does not go on to a
            // signed-in session.
            if (MyUpdateDlg.ShowDialog() == DialogResult.Yes)
            {
                StartCopy();

                ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                MyClassUserInfo.UserID = "";
                FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                FormMain.ForceQuit = true;
            
                Close();
            }
            else
            {
                this.Show();
            }
        }

        /// <summary>
        /// 执行文件覆盖复制
        /// </summary>
        private void StartCopy()
        {
            // Starts CopyFiles.exe from the application folder without waiting for it, so it runs
            // while this process closes.
            System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CopyFiles.exe"));
        }

       // 判断是否有新版本
        private bool ExistNewVersion(ref string VersionID, ref string ForceUpdate, ref string Abstract)
        {
            // Returns true only when the service reports a newer version. Any exception is turned
            // into the fixed connection-failure text in Abstract, and callers compare Abstract
            // with that text to tell "unreachable" from "no update".
            bool ExistNewVersion = false;

            try
            {
                ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();

                // The generated proxy's URL is rewritten with
                // FormMain.SystemParameter.ServerAddress, so that address must be set before this
                // call. Every service call in this form repeats this pattern.
                string MyUrl = MyServiceUser.Url;
                ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                MyServiceUser.Url = MyUrl;

                // Sends FormMain.SoftwareVersion; VersionID, ForceUpdate and Abstract come back
                // through the ref parameters.
                if (MyServiceUser.ExistNewVersion(FormMain.SoftwareVersion, ref VersionID, ref ForceUpdate, ref Abstract))
                {
                    ExistNewVersion = true;
                }
            }
            catch
            {
                Abstract = "服务器连接失败";
            }


            return ExistNewVersion;
        }

        #endregion 窗口打开-关闭操作

        #region 控件操作

        // 员工姓名输入框回车时转到密码输入框
        private void comboBoxStaffName_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves to the password field, so Enter in the password field can start login.
            if(e.KeyCode == Keys.Enter)
            {
                textBoxPassword.Focus();
            }
        }
 
        // 密码输入框回车时执行登录操作
        private void textBoxPassword_KeyDown(object sender, KeyEventArgs e)
        {
            // Runs the same path as the Login button, including all its checks.
            if(e.KeyCode == Keys.Enter)
            {
                buttonLogin_Click(sender, e);
            }
        }

        private void comboBoxStaffName_Enter(object sender, EventArgs e)
        {
            // Selects the text on entry so that typing replaces the previous name.
            comboBoxStaffName.SelectAll();
        }

        private void textBoxPassword_Enter(object sender, EventArgs e)
        {
            textBoxPassword.SelectAll();
        }

        // 点击“登录”按钮，进行登录操作
        private void buttonLogin_Click(object sender, EventArgs e)
        {
            // Login button flow: check the merchant, settle an unapplied merchant name, check the
            // staff name and password (at most 50 characters each), then find a server and check
            // the version. Depending on the result, update, log in normally or offer offline POS.
            if (UserID == "")
            {
                MessageBox.Show(this, "您没有输入商户名称。您可以使用“申请新用户”功能注册一个新的商户名称；或者使用高级设置中的“更换商户”功能输入您的商户名称。", "商户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Becomes false only when the user cancels the merchant-name question, which stops the
            // rest of the login.
            bool state = true;
            // The box holds a different name that was never applied with the set button; an empty
            // box or the same name skips the question.
            if (textBoxUserID.Text.Trim() != "" && UserID != textBoxUserID.Text.Trim())
            {
                DialogResult result = MessageBox.Show(this, "您输入了新的商户名称，但是您还没有按“设置”按钮，您是否想使用新的商户登录？", "请确认商户名称", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                
                if (result == DialogResult.Yes)
                {
                    // Yes applies the typed name through the set handler, which replaces UserID;
                    // No clears the box and keeps the current UserID.
                    buttonSetUserID_Click(sender, e);
                }
                else if (result == DialogResult.No)
                {
                    textBoxUserID.Text = "";
                }
                else
                {
                    state = false;
                }
            }

            if (state)
            {
                string InputStr = comboBoxStaffName.Text.Trim();
                if (InputStr == "")
                {
                    MessageBox.Show(this, "您没有输入“员工”，请您输入“员工”。", "登录员工无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    comboBoxStaffName.Focus();
                }
                else
                {

                    string ErrorString = "";

                    // CheckStringLength with limit 50 fills ErrorString on failure; the message is
                    // shown in the else branch further down.
                    if (ClassData.CheckStringLength(InputStr, 50, "登录员工", ref ErrorString))
                    {
                        string InputStr2 = textBoxPassword.Text.Trim();
                        if (InputStr2 == "")
                        {
                            MessageBox.Show(this, "您没有输入“密码”，请您输入“密码”。", "登录密码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            textBoxPassword.Focus();
                        }
                        else
                        {
                            if (ClassData.CheckStringLength(InputStr2, 50, "登录密码", ref ErrorString))
                            {
                                string version = "";
                                string forceUpdate = "";
                                string updateAbstract = "";

                                // The wait message covers discovery, which can contact up to four
                                // servers in turn before it returns.
                                ClassWaitMessage wait = new ClassWaitMessage("正在检查您使用的软件版本信息，请稍候......");
                                wait.Show();

                                // 获取服务器地址，（如果发现新版本）设置升级标记
                                if (GetServerAddressAndCheckNewVersion(ref version, ref forceUpdate, ref updateAbstract))
                                {
                                    wait.Hide();
                                    // A forced update can only be acknowledged. The remembered
                                    // staff list is saved first, because UpdateSoftware closes the
                                    // form.
                                    if (forceUpdate == "是")
                                    {
                                        MessageBox.Show(this, updateAbstract, "软件升级信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        // Still null when Activated took the no-merchant path;
                                        // processUserSave reads userInfoArray without a null
                                        // check.
                                        if (userInfoArray == null)
                                        {
                                            userInfoArray = getAllLoginInfo();
                                        }
                                        
                                        processUserSave(ref ErrorString);
                                        UpdateSoftware(version);
                                    }
                                    else
                                    {
                                        DialogResult result = MessageBox.Show(this, updateAbstract, "是否升级至新版本", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == DialogResult.Yes)
                                        {
                                            if (userInfoArray == null)
                                            {
                                                userInfoArray = getAllLoginInfo();
                                            }
                                            processUserSave(ref ErrorString);
                                            UpdateSoftware(version);
                                        }
                                        else
                                        {
                                            // If the update is declined, the normal login runs;
                                            // StartRecord is called only when Login returns false.
                                            if (!Login())
                                            {
                                                StartRecord();
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    wait.Hide();
                                    // Anything other than the connection-failure text means a
                                    // server answered and there was no update, so the normal login
                                    // runs.
                                    if (updateAbstract != "服务器连接失败")
                                    {
                                        if (!Login())
                                        {
                                            StartRecord();
                                        }
                                    }
                                    else
                                    {
                                        // No server answered on any discovery path. The user may
                                        // choose the offline POS mode, which skips server
                                        // authentication.
                                        DialogResult result = MessageBox.Show(this, "由于无法自动找到服务器，登录失败。\n\n请确认您已经连通Internet。如果您已经连通Internet但是依然无法自动找到服务器，请与浩莲公司客户服务门联系（QQ：10000001 或 MSN：support@calnetra.example。）。\n\n\n现在您可以临时使用收款机（POS）进行销售。\n\n如果您要临时使用收款机（POS）进行销售，收款机（POS）只能以离线模式工作，您需要在连通Internet之后及时上传销售数据。\n\n如果您要临时使用收款机（POS）进行销售，您必须确保现在输入的员工姓名正确，以便在连线上传销售数据时能够正确的认证您的身份\n\n您是否要临时使用收款机（POS）进行销售？", "登录失败，是否要临时使用POS销售？", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                                        if (result == DialogResult.Yes)
                                        {
                                            localLogin();
                                        }
                                    }
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorString, "登录密码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                textBoxPassword.Focus();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorString, "登录员工无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        comboBoxStaffName.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Maps the three permission strings from the login service to FormMain flags. Only the
        /// exact negative value clears a flag; an empty or any other value grants it. Login may
        /// later override all three for the administrator name.
        /// </summary>
        private void SetStaffPermission(string modifyPermission, string selectStaffPermission, string modifyDatePermission)
        {
            if (modifyPermission == "否")
            {
                FormMain.currentStaffModifyPermission = false;
            }
            else
            {
                FormMain.currentStaffModifyPermission = true;
            }

            if (selectStaffPermission == "否")
            {
                FormMain.currentSelectStaffPermission = false;
            }
            else
            {
                FormMain.currentSelectStaffPermission = true;
            }

            if (modifyDatePermission == "否")
            {
                FormMain.currentStaffModifyDatePermission = false;
            }
            else
            {
                FormMain.currentStaffModifyDatePermission = true;
            }
        }

        // 执行登录操作
        private bool Login()
        {
            // Returns false when the service rejects the login, when an exception occurs, or when
            // the staff position check fails. A failed permission load and a staff member with no
            // rights both still return true while leaving the form open.
            bool blLogin = true;
            if (checkBoxAutoDial.Checked)
            {
                // Dials the RAS connection before any network call when auto-dial is ticked.
                ClassRAS.Connect("");
            }

            // Refresh after Hide makes the form disappear on screen before the blocking service
            // calls start.
            this.Hide();
            this.Refresh();

            ClassWaitMessage wait = new ClassWaitMessage("正在登录，请稍候......");
            wait.Show();
            
            ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
            MyClassUserInfo.UserID = UserID;
            MyClassUserInfo.StaffName = comboBoxStaffName.Text.Trim();
            MyClassUserInfo.Password = textBoxPassword.Text.Trim();

            // The info string is stored globally because the login call below reads it and
            // rewrites it through its ref parameter.
            FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

            string ErrorString = "";

            // The staff position of this freshly built object is compared with the
            // not-yet-assigned position text; if they match, no server call is made and the staff
            // name is rejected.
            if (MyClassUserInfo.StaffPosition != "尚未设置岗位")
            {
                try
                {
                    ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();

                    string MyUrl = MyServiceUser.Url;
                    ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                    MyServiceUser.Url = MyUrl;

                    string loaclHostIPAdress = ClassRAS.GetLocalHostIPAddress();
                    // The local IP is stored in FormMain.LocalHostIP and also sent to the login
                    // service.
                    FormMain.LocalHostIP = loaclHostIPAdress;

                    string modifyPermission = "";
                    string selectStaffPermission = "";
                    string modifyDatePermission = "";

                    if (MyServiceUser.UserLogin2008_2(ref FormMain.SystemParameter.UserInfoString, FormMain.SoftwareVersion, loaclHostIPAdress, ref modifyPermission, ref selectStaffPermission, ref modifyDatePermission, ref ErrorString))
                    {
                        SetStaffPermission(modifyPermission, selectStaffPermission, modifyDatePermission);
                        // The server's copy of the info string is loaded back into
                        // MyClassUserInfo, so later StaffName reads and the saved string match
                        // what the server returned.
                        MyClassUserInfo.SetUserInfo(FormMain.SystemParameter.UserInfoString); // 重置用户款机子号

                        //装载员工功能权限定义
                        if (LoadStaffPermission(MyClassUserInfo.StaffName, ref FormMain.UserPermissionDS, ref ErrorString))
                        {
                            bool blXianshi = true;
                            bool splitStatistics = FunctionNameExist(MyClassUserInfo.StaffName, "生财宝 - 管理功能");
                            bool blPOS = FunctionNameExist(MyClassUserInfo.StaffName, "生财宝 - 收款机(POS)功能");

                            // The administrator staff name receives both applications and all
                            // three permission flags, whatever the permission table says.
                            if (MyClassUserInfo.StaffName.Trim() == "管理员")
                            {
                                splitStatistics = true;
                                blPOS = true;
                                FormMain.currentStaffModifyPermission = true;
                                FormMain.currentSelectStaffPermission = true;
                                FormMain.currentStaffModifyDatePermission = true;
                            }

                            // The two rights choose the application: management only gives
                            // Management, POS only gives POS, both open a chooser, and neither
                            // refuses the login.
                            if (splitStatistics && !blPOS)
                            {
                                FormMain.ApplicationName = "Management";
                            }
                            else if (!splitStatistics && blPOS)
                            {
                                FormMain.ApplicationName = "POS";
                            }
                            else if (splitStatistics && blPOS)
                            {
                                wait.Hide();
                                // Reset so that closing the chooser without a pick leaves it
                                // empty, which takes the cancel branch below.
                                FormMain.ChoosedAppliction = "";

                                FormChooseApplication MyFormChooseApplication = new FormChooseApplication();

                                MyFormChooseApplication.ShowDialog(this);

                                if (FormMain.ChoosedAppliction == "管理")
                                {
                                    FormMain.ApplicationName = "Management";
                                }
                                else if (FormMain.ChoosedAppliction == "")
                                {
                                    // The chooser was cancelled: the info string is rewritten with
                                    // an empty UserID and ForceQuit is set, just as the Quit
                                    // button does.
                                    MyClassUserInfo.UserID = ""; // 取消登录操作，设置用户信息字符串
                                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                                    FormMain.ForceQuit = true;

                                    Close();
                                }
                                else
                                {
                                    FormMain.ApplicationName = "POS";
                                }

                                // Shown again because the time sync and the saves below run after
                                // the chooser.
                                wait.Show();
                            }
                            else
                            {
                                wait.Hide();
                                MessageBox.Show(this, "该员工没有任何使用权限，管理员为该员工授权之后才能登录系统。\n\n授权方式提示：\n1.使用管理员账户登录并进入“管理功能”；\n2.在菜单中依次选择“基本信息管理”，“员工基本信息”；\n3.在打开的窗口中给员工设置适当的权限即可。", "该员工没有任何权限", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                this.Show();
                                // Cleared so the time sync and saves below are skipped and the
                                // user can pick another staff member.
                                blXianshi = false;

                                comboBoxStaffName.SelectAll();
                                comboBoxStaffName.Focus();
                            }

                            if (blXianshi)
                            {
                                //同步服务器时间
                                DateTime updateTime = MyServiceUser.GetServerDatetime();
                                // The server time is fetched and applied to the local clock
                                // through SetSystemDataTime before the login choices are saved.
                                SetSystemDataTime(updateTime);

                                if (userInfoArray == null)
                                {
                                    userInfoArray = getAllLoginInfo();
                                }

                                // Saves LastUserID and the remembered staff list before the
                                // auto-dial and line choices; any error it reports is ignored
                                // here.
                                processUserSave(ref ErrorString);

                                SaveAutoDialInternet(checkBoxAutoDial.Checked);
                                // The line is stored as the first option's short text unless index
                                // 1 is selected; Activated reads it back to choose the index.
                                string netWorkLink = "网通";
                                if (comboBoxLink.SelectedIndex == 1)
                                {
                                    netWorkLink = "电信";
                                }
                                SaveLastNetworkLink(netWorkLink);
                                wait.Hide();

                                // The caller reads loginState to tell a completed login from the
                                // other ways the form closes.
                                FormMain.loginState = "已登录";
                                Close();
                            } 
                        }
                        else
                        {
                            wait.Hide();
                            this.Show();
                            // The permission load failed: the info string is rewritten with an
                            // empty UserID, so the server session is not kept, and the message
                            // includes the error code.
                            MyClassUserInfo.UserID = ""; // 设置用户信息字符串
                            FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                            ErrorString = ErrorString + "错误代码：0606101600。装载该用户权限列表失败。\n";

                            MessageBox.Show(this, ErrorString, "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                            buttonLogin.Focus();
                        }
                    }
                    else
                    {
                        // The login was rejected: the form is shown again and the info string is
                        // cleared the same way.
                        blLogin = false;

                        wait.Hide();
                        this.Show();
                        MyClassUserInfo.UserID = ""; // 设置用户信息字符串
                        FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                        MessageBox.Show(this, ErrorString, "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        // The error text chooses where focus goes. IndexOf with count 4 matches
                        // only when the merchant word starts the message; the 6-character window
                        // allows the login-name word to start at positions 0 to 2. Any other error
                        // goes to the password.
                        if (ErrorString.IndexOf("商户名称", 0, 4) > -1)
                        {
                            OpenAdvenceSetup();
                            textBoxUserID.Focus();
                        }
                        else if (ErrorString.IndexOf("登录名称", 0, 6) > -1)
                        {
                            comboBoxStaffName.SelectAll();
                            comboBoxStaffName.Focus();
                        }
                        else
                        {
                            textBoxPassword.SelectAll();
                            textBoxPassword.Focus();
                        }
                    }
                }
                catch (Exception error)
                {
                    // Any exception from the service calls, including the time sync, ends here
                    // with error code 0503131131, and the form is shown again.
                    wait.Hide();
                    this.Show();

                    MessageBox.Show(this, error.Message + "\n错误代码：0503131131。登录失败。\n", "登录失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    blLogin = false;
                    buttonLogin.Focus();
                }
            }
            else
            {
                // The staff position check failed: the wait message is closed and the user is
                // asked for another staff name.
                wait.Hide();
                InvalidStaffNameMessage();
                blLogin = false;
            }

            return blLogin;
        }

        /// <summary>
        /// Shows the form again, explains the refusal, and clears the staff name so a different one
        /// must be entered.
        /// </summary>
        private void InvalidStaffNameMessage()
        {
            this.Show();
            MessageBox.Show(this, "系统禁止该员工登录，请重新输入员工姓名。", "员工无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            comboBoxStaffName.Text = "";
            comboBoxStaffName.SelectAll();
            comboBoxStaffName.Focus();

        }

        /// <summary>
        /// Offline login: builds the info string from the entered values without contacting any
        /// server and forces the POS application. It sets no permission flags, saves nothing to the
        /// config and does not set loginState.
        /// </summary>
        private void localLogin()
        {
            ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
            MyClassUserInfo.UserID = UserID;
            MyClassUserInfo.StaffName = comboBoxStaffName.Text.Trim();
            MyClassUserInfo.Password = textBoxPassword.Text.Trim();

            FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

            FormMain.ApplicationName = "POS";

            Close();
        }

        /// <summary>
        /// 同步服务器时间
        /// </summary>
        /// <param name="ServerDateTime">服务器时间</param>
        private void SetSystemDataTime(DateTime ServerDateTime)
        {
            // Converts the server time to UTC and sets the system clock; any exception is
            // swallowed, so a failed sync never blocks login.
            try
            {
                SystemTime MySystemTime = new SystemTime();
                MySystemTime.wYear = Convert.ToUInt16(ServerDateTime.Year);
                MySystemTime.wMonth = Convert.ToUInt16(ServerDateTime.Month);

                // The server time is taken as 8 hours ahead of UTC, which SetSystemTime expects.
                // For example, server 05:30 gives 5 - 8 = -3, so the hour becomes 21 on the
                // previous day, with year, month and day all taken from AddDays(-1).
                int TargetHours = ServerDateTime.Hour - 8;
                if(TargetHours < 0)
                {
                    TargetHours = TargetHours + 24;
                    DateTime PreviousDay = ServerDateTime.AddDays(-1);
                    MySystemTime.wYear = Convert.ToUInt16(PreviousDay.Year);
                    MySystemTime.wMonth = Convert.ToUInt16(PreviousDay.Month);
                    MySystemTime.wDay = Convert.ToUInt16(PreviousDay.Day);
                    // Day of week is taken from the same shifted date, so it stays consistent with
                    // wDay.
                    MySystemTime.wDayOfWeek = Convert.ToUInt16(PreviousDay.DayOfWeek);
                }
                else
                {
                    MySystemTime.wDay = Convert.ToUInt16(ServerDateTime.Day);
                    MySystemTime.wDayOfWeek = Convert.ToUInt16(ServerDateTime.DayOfWeek);
                }

                MySystemTime.wHour = Convert.ToUInt16(TargetHours);
                MySystemTime.wMinute = Convert.ToUInt16(ServerDateTime.Minute);
                MySystemTime.wSecond = Convert.ToUInt16(ServerDateTime.Second);
                MySystemTime.wMiliseconds = Convert.ToUInt16(ServerDateTime.Millisecond);

                // The bool result is not checked, so a refused clock change leaves the clock as it
                // was without any message.
                Win32.SetSystemTime(ref MySystemTime);
            }
            catch
            {
            }
        }

        #region AppXML操作

        // 读取上次的登录用户ID
        private string GetLastUserID()
        {
            string login_id = "";

            string out1 = "";

            // Read's result is ignored; the initial empty string is what remains if Read does not
            // fill the ref, which Activated treats as a first run.
            ClassXML.Read(FormMain.AppConfigFileName, "LastUserID", ref login_id, ref out1);

            return login_id;
        }

        // 读取上次的登录名
        private string GetLastLoginName()
        {
            string login_name = "";

            string out1 = "";

            // Index 0 is the most recently used staff member in the list that processUserSave
            // keeps.
            ClassXML.Read(FormMain.AppConfigFileName, "UserName0", ref login_name, ref out1);

            return login_name;
        }

        // 读取上次的登录密码
        private string GetLastPassword()
        {
            string login_pasw = "";

            string out1 = "";

            ClassXML.Read(FormMain.AppConfigFileName, "UserPass0", ref login_pasw, ref out1);

            // DataDecode reverses the DataEncode applied in saveUserInfoArray, so the stored value
            // is turned back into the typed password.
            login_pasw = ClassData.DataDecode(login_pasw);
            return login_pasw;
        }

        // 读取上次连接方式
        private string GetLastNetworkLink()
        {
            string login_name = "";
            string out1 = "";
            ClassXML.Read(FormMain.AppConfigFileName, "LastNetworkLink", ref login_name, ref out1);
            return login_name;
        }

        // 读取自动拨号状态
        private string GetLastAutoDialInternet()
        {
            string login_name = "";
            string out1 = "";

            ClassXML.Read(FormMain.AppConfigFileName, "LastAutoDialInternet", ref login_name, ref out1);

            return login_name;
        }

        // 退出系统，系统属性参数设置为退出系统状态
        private void buttonQuit_Click(object sender, EventArgs e)
        {
            // Writing an info string with an empty UserID and setting ForceQuit marks a quit for
            // the caller.
            ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
            MyClassUserInfo.UserID = "";
            FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

            FormMain.ForceQuit = true;
            this.Close();
        }

        // 保存本次的登录用户名到AppConfig.xml配置文件
        private void SaveLastUserID(string LastLoginName)
        {
            string errorInfo = "";

            // Called by processUserSave on every successful save path; Activated reads this key on
            // the next start.
            ClassXML.Write(FormMain.AppConfigFileName, "LastUserID", LastLoginName, ref errorInfo);
        }

        // 保存自动拨号状态到AppConfig.xml配置文件
        private void SaveAutoDialInternet(bool AutoState)
        {
            string errorInfo = "";

            // Stored as the yes/no text that Activated compares with; only the exact yes value is
            // read back as on.
            string StateString = "是";
            if (!AutoState)
            {
                StateString = "否";
            }

            ClassXML.Write(FormMain.AppConfigFileName, "LastAutoDialInternet", StateString, ref errorInfo);
        }

        // 保存本次登录的连接方式
        private void SaveLastNetworkLink(string LastNetworkLink)
        {
            string errorInfo = "";

            ClassXML.Write(FormMain.AppConfigFileName, "LastNetworkLink", LastNetworkLink, ref errorInfo);
        }

        #endregion AppXML操作

        // 改变“自动连接外网”状态
        private void checkBoxAutoDial_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps FormMain.AutoDialInternet in step with the box, including when Activated sets
            // the box from the config.
            FormMain.AutoDialInternet = checkBoxAutoDial.Checked;
        }

        // 装载当前员工的功能权限
        public bool LoadStaffPermission(string StaffName, ref DataSet UserPermissionDS, ref string ErrorMessage)
        {
            // Replaces the contents of the passed DataSet with the staff member's permission rows.
            // It returns true only when the service leaves ErrorMessage empty; otherwise a coded
            // message is appended.
            bool blLoad = false;

            try
            {
                ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();

                string MyUrl = MyServiceUser.Url;
                ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                MyServiceUser.Url = MyUrl;

                // Sends the current Windows credentials with the web request.
                MyServiceUser.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // The set is cleared before the call, so if the call throws, the caller is left
                // with an empty permission set.
                UserPermissionDS.Clear();
                UserPermissionDS.Merge(MyServiceUser.GetStaffPermissionList(FormMain.SystemParameter.UserInfoString, StaffName, ref ErrorMessage));

                if (ErrorMessage == "")
                {
                    blLoad = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0606101608。装载员工基本信息列表失败。\n";
                }
            }
            catch (Exception e1)
            {
                ErrorMessage = ErrorMessage + e1.Message;
                // A connection exception is reported with its own code, 0606101609, separate from
                // a service-side error, which gets 0606101608.
                ErrorMessage = ErrorMessage + "错误代码：0606101609。连接服务器失败。\n";
            }

            return blLoad;
        }

        // 高级设置打开关闭操作
        private void buttonSetup_Click(object sender, EventArgs e)
        {
            // The toggle state is read from the button caption, so the caption literals here and
            // in the Open/Close methods must stay identical.
            if (buttonSetup.Text == "打开高级设置")
            {
                OpenAdvenceSetup();
            }
            else
            {
                CloseAdvenceSetup();
            }
        }

        private void OpenAdvenceSetup()
        {
            buttonSetup.Text = "关闭高级设置";
            // 466 shows the merchant and network groups; the controls are enabled here because
            // Load disabled them.
            this.Height = 466;

            textBoxServer.Enabled = true;
            textBoxUserID.Enabled = true;
            buttonTestServerAddress.Enabled = true;
            buttonSetUserID.Enabled = true;

            textBoxUserID.Focus();
        }

        private void CloseAdvenceSetup()
        {
            buttonSetup.Text = "打开高级设置";
            // Returns to the 330-high layout and disables the same four controls that the open
            // path enabled.
            this.Height = 330;

            textBoxServer.Enabled = false;
            textBoxUserID.Enabled = false;
            buttonTestServerAddress.Enabled = false;
            buttonSetUserID.Enabled = false;
        }

        /// <summary>
        /// 测试服务器地址
        /// </summary>
        private void buttonTestServerAddress_Click(object sender, EventArgs e)
        {
            // Tests a typed server address by asking it whether the current merchant exists; an
            // empty box is refused without any network call.
            string IPAddress = textBoxServer.Text.Trim();

            if (IPAddress != "")
            {
                // The global server address is changed before the test and keeps this value even
                // if the test fails, until GetServerAddressAndCheckNewVersion sets it again at
                // login.
                FormMain.SystemParameter.ServerAddress = IPAddress;

                ClassWaitMessage wait = new ClassWaitMessage("正在连接该服务器，测试其是否可用，请稍候......");
                wait.Show();

                try
                {
                    ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();

                    string MyUrl = MyServiceUser.Url;
                    ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                    MyServiceUser.Url = MyUrl;

                    string ErrorString = "";
                    // Checks the applied UserID, not text still sitting in the merchant box.
                    bool userExist = MyServiceUser.UserIDExist(UserID, ref ErrorString);

                    // An empty error means the server answered; userExist then separates a known
                    // merchant from an unknown one.
                    if (ErrorString == "")
                    {
                        wait.Hide();

                        if (userExist)
                        {
                            MessageBox.Show(this, "测试成功，您可以使用该服务器设置。", "测试成功", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        else
                        {
                            MessageBox.Show(this, "可以连通该服务器，但是该服务器上没有当前商户的信息。请您确认输入了正确的商户名称。", "商户信息不存在", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
               
                     }
                    else
                    {
                        wait.Hide();

                        MessageBox.Show(this, "不能连通该服务器，请向浩莲公司客户服务部门咨询正确的服务器名称配置（QQ：10000001 或 MSN：support@calnetra.example。），重新输入。", "服务器设置无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        textBoxServer.SelectAll();
                        textBoxServer.Focus();
                    }
                }
                catch
                {
                    wait.Hide();

                    MessageBox.Show(this, "不能连通该服务器，请向浩莲公司咨询正确的服务器名称配置，重新输入。\n", "服务器设置无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxServer.SelectAll();
                    textBoxServer.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "服务器地址不能为空，请按照浩莲公司要求设置服务器地址。", "服务器设置无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServer.Focus();
            }
        }

        // 设置登录账户，“商户名称”
        private void buttonSetUserID_Click(object sender, EventArgs e)
        {
            // Applies the typed merchant name: UserID takes the trimmed text and the welcome label
            // is updated only if the name passes the 50-character check.
            if (textBoxUserID.Text.Trim() != "")
            {
                UserID = textBoxUserID.Text.Trim();

                string ErrorStr = "";

                if (ClassData.CheckStringLength(textBoxUserID.Text, 50, "商户名称", ref ErrorStr))
                {
                    labelWelcome.Text = "欢迎您：" + UserID;
                }
                else
                {
                    MessageBox.Show(this, ErrorStr, "商户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    textBoxUserID.SelectAll();
                    textBoxUserID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, "请您输入“商户名称”。", "商户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxUserID.Focus();
            }
        }

        #endregion 控件操作

        #region 测试
        /// <summary>
        /// 功能快捷键
        /// </summary> 
        private void FormMainLogin_KeyDown(object sender, KeyEventArgs e)
        {
            // Test shortcuts. Each of F1, F2 and F6 to F9 writes a fixed server address and fixed
            // user info, picks an application, sets permission flags and closes the form without
            // contacting the login service. F4 only switches on LocalMode.
            if (TestMode == true)
            {
                // 测试局域网内管理机 F1
                if (e.KeyCode == Keys.F1)
                {
                    // F1 goes to Management with DebugMode on and all three permission flags set.
                    FormMain.SystemParameter.ServerAddress = "192.168.1.98";

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "cysalin";
                    MyClassUserInfo.UserName = "belbelia";
                    MyClassUserInfo.LoginName = "管理员";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "管理员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "Management";
                    FormMain.DebugMode = true;
                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    FormMain.currentStaffModifyDatePermission = true;
                    Close();
                }

                if (e.KeyCode == Keys.F2)
                {
                    // F2 goes to POS; it sets two permission flags and leaves the date-change flag
                    // as it was.
                    FormMain.SystemParameter.ServerAddress = "192.168.1.98";

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "cysalin";
                    MyClassUserInfo.UserName = "belbelia";
                    MyClassUserInfo.LoginName = "管理员";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "收款员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "POS";
                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    Close();
                }

                if (e.KeyCode == Keys.F4)
                {
                    // Affects F6 and GetServerAddressAndCheckNewVersion, which then use the fixed
                    // LAN address.
                    LocalMode = true;
                }

                if (e.KeyCode == Keys.F6)
                {
                    // F6 uses the LAN address when LocalMode is on, and otherwise the address read
                    // from the primary remote config for the selected line.
                    if (LocalMode)
                    {
                        FormMain.SystemParameter.ServerAddress = "192.168.1.98";
                    }
                    else
                    {
                        FormMain.SystemParameter.ServerAddress = GetServerAddress("https://www.calnetra.example/ServerAddress.CFG.XML");
                    }

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "示例商户";
                    MyClassUserInfo.UserName = "示例商户";
                    MyClassUserInfo.LoginName = "demo_user";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "收款员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "POS";
                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    Close();
                }

                if (e.KeyCode == Keys.F7)
                {
                    // F7 uses the remote config address and Management with DebugMode on.
                    FormMain.SystemParameter.ServerAddress = GetServerAddress("https://www.calnetra.example/ServerAddress.CFG.XML");

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "示例商户";
                    MyClassUserInfo.UserName = "示例商户";
                    MyClassUserInfo.LoginName = "demo_user";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "管理员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "Management";
                    FormMain.DebugMode = true;
                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    Close();
                }

                if (e.KeyCode == Keys.F8)
                {
                    // F8 and F9 use the LAN address with DebugMode off; F8 opens Management and F9
                    // opens POS.
                    FormMain.SystemParameter.ServerAddress = "192.168.1.98";

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "sample_shop";
                    MyClassUserInfo.UserName = "sample_shop";
                    MyClassUserInfo.LoginName = "管理员";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "管理员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "Management";
                    FormMain.DebugMode = false;

                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    Close();
                }

                if (e.KeyCode == Keys.F9)
                {
                    FormMain.SystemParameter.ServerAddress = "192.168.1.98";

                    ClassUserInfo MyClassUserInfo = new ClassUserInfo(); // 设置用户信息字符串
                    MyClassUserInfo.UserID = "sample_shop";
                    MyClassUserInfo.UserName = "sample_shop";
                    MyClassUserInfo.LoginName = "测试员";
                    MyClassUserInfo.Password = "<password>";
                    MyClassUserInfo.StaffName = "管理员";
                    MyClassUserInfo.StaffPosition = "管理员";
                    FormMain.SystemParameter.UserInfoString = MyClassUserInfo.GetUserInfoString();

                    FormMain.ApplicationName = "POS";
                    FormMain.DebugMode = false;
                    FormMain.currentStaffModifyPermission = true;
                    FormMain.currentSelectStaffPermission = true;
                    Close();
                }
            }
        }

        // 判断功能名称是否员工可用
        private bool FunctionNameExist(string StaffName, string FunctionName)
        {
            // True when the loaded permission table has at least one row pairing this staff name
            // with this function name.
            bool Exist = false;

            // Single quotes in the staff name are doubled for DataTable.Select, so A'B becomes
            // A''B; the function name is not escaped, so it must not contain a quote.
            string MyFilterString = "员工姓名='" + (StaffName ?? "").Replace("'", "''") + "' AND 功能名称='" + FunctionName + "'";
            // Assumes LoadStaffPermission has already put at least one table in
            // FormMain.UserPermissionDS.
            DataRow[] MyDataRow = FormMain.UserPermissionDS.Tables[0].Select(MyFilterString);
            if (MyDataRow.Length > 0)
            {
                Exist = true;
            }

            return Exist;
        }

        /// <summary>
        /// 申请新用户
        /// </summary>
        private void buttonNewUser_Click(object sender, EventArgs e)
        {
            // Cleared so a non-empty value after the dialog closes means a new merchant was
            // created.
            FormMain.NewUserID = ""; // 初始化申请的新用户
            FormNewUser MyFormNewUser = new FormNewUser(this);
            MyFormNewUser.ShowDialog(this);

            if (FormMain.NewUserID != "")
            {
                // After a successful sign-up the administrator staff name and the new password are
                // filled in. Both save boxes are checked in the order that CheckedChanged needs,
                // and the login runs at once.
                UserID = FormMain.NewUserID;
                labelWelcome.Text = "欢迎您：" + UserID;
                comboBoxStaffName.Text = "管理员";
                textBoxPassword.Text = FormMain.NewUserPass;

                checkBoxSaveStaff.Checked = true;
                checkBoxSavePassword.Checked = true;

                buttonLogin.Focus();
                buttonLogin_Click(sender, e);
            }
        }

        #endregion 测试

        #region 快捷键
        /// <summary>
        /// 商户名称输入框按键处理
        /// </summary>
        private void textBoxUserID_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter applies the merchant name just as the set button does.
                buttonSetUserID_Click(sender, e);
            }
        }

         /// <summary>
        /// 服务器地址输入框按键处理
        /// </summary>
        private void textBoxServer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Enter runs the server test just as the test button does.
                buttonTestServerAddress_Click(sender, e);
            }
        }
       
        #endregion 快捷键
        
        #region 图片、图标操作

        /// <summary>
        /// 打开公司网站
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            // Opens the product web page in Internet Explorer; if the executable cannot be found,
            // Start throws.
            System.Diagnostics.Process IE = new System.Diagnostics.Process();
            IE.StartInfo.FileName = "iexplore.exe";
            IE.StartInfo.Arguments = "http://www.calnetra.example";
            IE.Start();
        }
        #endregion 图片、图标操作

        #region 登录历史记录
        /// <summary>
        /// Upper limit of remembered staff entries, read from the MaxUserCount key in
        /// getAllLoginInfo; it stays 0 until that key has been read.
        /// </summary>
        private int maxUserCount;
        /// <summary>
        /// Remembered staff entries, most recent first. It stays null until getAllLoginInfo runs,
        /// and it must match comboBoxStaffName's items index for index.
        /// </summary>
        private ArrayList userInfoArray;
        /// <summary>
        /// A value type, so an element cast out of the ArrayList is a copy; processUserSave
        /// therefore removes and re-inserts the entry to change its password.
        /// </summary>
        public struct UserInfo
        {
            public string userName;
            public string userPass;
        }

        /// <summary>
        /// Returns an empty list when MaxUserCount cannot be read; otherwise it reads TotalUser
        /// pairs of UserName{i}/UserPass{i} and decodes each password.
        /// </summary>
        private ArrayList getAllLoginInfo()
        {
            string errorInfo = "";
            string totalUserStr = "";
            int totalUser = 0;

            ArrayList tempArray = new ArrayList();

            if (ClassXML.Read(FormMain.AppConfigFileName, "MaxUserCount", ref totalUserStr, ref errorInfo))
            {
                // int.Parse throws when the stored value is not a number, and that exception
                // leaves this method.
                maxUserCount = int.Parse(totalUserStr);

                if (ClassXML.Read(FormMain.AppConfigFileName, "TotalUser", ref totalUserStr, ref errorInfo))
                {	
                    // A missing TotalUser key leaves the count at 0, so no entries are read.
                    totalUser = int.Parse(totalUserStr);
                }
            
                for (int i = 0; i < totalUser; i++)
                {
                    string tempName = "";
                    string tempPass = "";
                    UserInfo tempUser=new UserInfo();

                    ClassXML.Read(FormMain.AppConfigFileName, "UserName" + i.ToString(), ref tempName, ref errorInfo);
                    ClassXML.Read(FormMain.AppConfigFileName, "UserPass" + i.ToString(), ref tempPass, ref errorInfo);

                    tempUser.userName = tempName;
                    tempUser.userPass = ClassData.DataDecode(tempPass);

                    tempArray.Add(tempUser);
                }
            }

            return tempArray;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with each saved name; userInfoArray must already be
        /// loaded.
        /// </summary>
        private bool checkIsUserInConfig(string loginName)
        {
            int totalUser = userInfoArray.Count;
            for (int i = 0; i < totalUser ;i++ )
            {
                if (loginName == ((UserInfo)userInfoArray[i]).userName)
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Not wired in InitializeComponent and empty.
        /// </summary>
        private void comboBoxStaffName_SelectionChangeCommitted(object sender, EventArgs e)
        {
        }

        private void comboBoxStaffName_SelectedValueChanged(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Wired to CheckStateChanged but empty; the real work is in
        /// checkBoxSaveStaff_CheckedChanged.
        /// </summary>
        private void checkBoxSaveStaff_CheckStateChanged(object sender, EventArgs e)
        {
        }
        
        /// <summary>
        /// Updates the remembered list from the two save boxes and writes it to the config. The
        /// list is kept with the current staff member first and capped at maxUserCount, and false
        /// is returned when a write throws.
        /// </summary>
        private bool processUserSave(ref string errorStr)
        {
            bool rstSave = true;
            // The merchant name is saved whatever the box settings are.
            SaveLastUserID(UserID);
            if (checkIsUserInConfig(comboBoxStaffName.Text))
            {   //用户已经存在
                if (checkBoxSavePassword.Checked)
                {   //用户存在，密码保存
                    // Moves the current name to index 0, so the record to update is always
                    // userInfoArray[0].
                    changeToFirst(comboBoxStaffName.Text);
                    UserInfo tempStruct = (UserInfo)userInfoArray[0];
                    tempStruct.userPass = textBoxPassword.Text;

                    userInfoArray.RemoveAt(0);
                    userInfoArray.Insert(0, tempStruct);

                    if (!saveUserInfoArray(ref errorStr))
                    {
                        rstSave = false;
                    }
                }
                else if (checkBoxSaveStaff.Checked)
                {   //用户存在，密码不保存
                    changeToFirst(comboBoxStaffName.Text);
                    UserInfo tempStruct = (UserInfo)userInfoArray[0];
                    tempStruct.userPass = "";
                    userInfoArray.RemoveAt(0);
                    userInfoArray.Insert(0, tempStruct);

                    if (!saveUserInfoArray(ref errorStr))
                    {
                        rstSave = false;
                    }
                }
                else
                {   //用户存在，都不保存，删除用户记录
                    // The list shrinks by one and saveUserInfoArray rewrites only indexes 0 to
                    // n-2, so the last numbered slot is deleted first. For example, with 3 entries
                    // the UserName2/UserPass2 nodes go, and TotalUser becomes 2.
                    int totalUser = userInfoArray.Count -1;
                    bool delState = ClassXML.DelNode(FormMain.AppConfigFileName, "UserName" + totalUser.ToString(), ref errorStr);
                    bool delState2 = ClassXML.DelNode(FormMain.AppConfigFileName, "UserPass" + totalUser.ToString(), ref errorStr);
                    if (!delState || !delState2)
                    {
                        MessageBox.Show("删除用户信息失败", "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    deleteUser(comboBoxStaffName.Text);

                    if (!saveUserInfoArray(ref errorStr))
                    {
                        rstSave = false;
                    }
                }
            }
            else
            {   //用户不存在
                // A name that is not in the list is added only when remember-staff is ticked;
                // otherwise nothing changes except LastUserID.
                if (checkBoxSaveStaff.Checked)
                {   //用户不存在，要求保存
                    if (checkBoxSavePassword.Checked)
                    {   //用户不存在，要求保存，同时保存密码
                        UserInfo tempStruct;

                        tempStruct.userName = comboBoxStaffName.Text;
                        tempStruct.userPass = textBoxPassword.Text;

                        userInfoArray.Insert(0, tempStruct);

                        // The new entry goes in front and the oldest drops off. With maxUserCount
                        // 3, [A,B,C] plus D becomes [D,A,B,C] and then [D,A,B]. With maxUserCount
                        // still 0, the new entry is removed at once.
                        if (userInfoArray.Count > maxUserCount)
                        {
                            userInfoArray.RemoveAt(userInfoArray.Count - 1);
                        }
                        if (!saveUserInfoArray(ref errorStr))
                        {
                            rstSave = false;
                        }
                    }
                    else
                    {   //用户不存在，要求保存，不保存密码
                        UserInfo tempStruct;
                        tempStruct.userName = comboBoxStaffName.Text;
                        tempStruct.userPass = "";

                        userInfoArray.Insert(0, tempStruct);

                        if (userInfoArray.Count > maxUserCount)
                        {
                            userInfoArray.RemoveAt(userInfoArray.Count - 1);
                        }
                        if (!saveUserInfoArray(ref errorStr))
                        {
                            rstSave = false;
                        }
                    }
                }
            }
            return rstSave;
        }
        #endregion
        /// <summary>
        /// Moves each entry matching userName to index 0 and keeps the order of the others: [A,B,C]
        /// with C becomes [C,A,B]. The count does not change, so the fixed loop bound stays valid.
        /// </summary>
        private void changeToFirst(string userName)
        {
            UserInfo tempUserInfo;
            int totalUser = userInfoArray.Count;
            for (int i = 0; i < totalUser; i++)
            {
                if (userName == ((UserInfo)userInfoArray[i]).userName)
                {
                    tempUserInfo.userName = ((UserInfo)userInfoArray[i]).userName;
                    tempUserInfo.userPass = ((UserInfo)userInfoArray[i]).userPass;

                    userInfoArray.RemoveAt(i);
                    userInfoArray.Insert(0, tempUserInfo);
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with this exact name and stops.
        /// </summary>
        private void deleteUser(string userName)
        {
            int totalUser = userInfoArray.Count;
            for (int i = 0; i < totalUser; i++)
            {
                if (userName == ((UserInfo)userInfoArray[i]).userName)
                {
                    userInfoArray.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Writes every entry as UserName{i}/encoded UserPass{i} and then TotalUser. Keys numbered
        /// above the new count are left as they are, which is why the delete path removes the last
        /// slot first.
        /// </summary>
        private bool saveUserInfoArray(ref string errorStr)
        {
            int totalUser = userInfoArray.Count;
            try
            {
                for (int i = 0; i < totalUser; i++)
                {
                    ClassXML.Write(FormMain.AppConfigFileName, "UserName" + i.ToString(), ((UserInfo)userInfoArray[i]).userName, ref errorStr);
                    ClassXML.Write(FormMain.AppConfigFileName, "UserPass" + i.ToString(), ClassData.DataEncode(((UserInfo)userInfoArray[i]).userPass), ref errorStr);
                }
                ClassXML.Write(FormMain.AppConfigFileName, "TotalUser", totalUser.ToString(), ref errorStr);
                return true;
            }
            catch (Exception err)
            {
                errorStr += "\n 保存用户信息时出错!" + err.ToString();
                return false;
            }

        }

        /// <summary>
        /// Remember-password is only available while remember-staff is ticked. Any change here
        /// clears it, so callers must set remember-staff before remember-password.
        /// </summary>
        private void checkBoxSaveStaff_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxSaveStaff.Checked)
            {
                checkBoxSavePassword.Enabled = true;
                checkBoxSavePassword.Checked = false;
            }
            else
            {
                checkBoxSavePassword.Enabled = false;
                checkBoxSavePassword.Checked = false;
            }
        }

        /// <summary>
        /// When the typed or picked name matches a saved entry, its stored password is filled in
        /// and the boxes follow it. An unknown name clears the password and both boxes.
        /// </summary>
        private void comboBoxStaffName_Leave(object sender, EventArgs e)
        {
            // The loop runs over the item count but indexes userInfoArray, relying on the two
            // holding the same entries in the same order.
            int totalUser = comboBoxStaffName.Items.Count;
            for (int i = 0; i < totalUser; i++)
            {
                // The early return stops at the first match, so the boxes set above are not reset
                // below.
                if (comboBoxStaffName.Text == ((UserInfo)userInfoArray[i]).userName)
                {
                    textBoxPassword.Text = ((UserInfo)userInfoArray[i]).userPass;
                    checkBoxSaveStaff.Checked = true;
                    if (textBoxPassword.Text != "")
                    {
                        checkBoxSavePassword.Checked = true;
                    }
                    else
                    {
                        checkBoxSavePassword.Checked = false;
                    }
                    return;
                }
            }
            checkBoxSaveStaff.Checked = false;
            checkBoxSavePassword.Checked = false;
            textBoxPassword.Text = "";
        }

        /// <summary>
        /// Deletes every numbered UserName/UserPass node, sets TotalUser to 0 and clears the form.
        /// With an empty list it only clears the inputs and boxes.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (comboBoxStaffName.Items.Count > 0)
            {
                string errorMsg = "";
                // Only reached when the combo has items, which happens only after getAllLoginInfo
                // has filled userInfoArray.
                int totalUser = userInfoArray.Count;
                try
                {
                    for (int i = 0; i < totalUser; i++)
                    {
                        ClassXML.DelNode(FormMain.AppConfigFileName, "UserName" + i.ToString(), ref errorMsg);
                        ClassXML.DelNode(FormMain.AppConfigFileName, "UserPass" + i.ToString(), ref errorMsg);
                    }
                    ClassXML.Write(FormMain.AppConfigFileName, "TotalUser", "0", ref errorMsg);

                    comboBoxStaffName.Items.Clear();
                    comboBoxStaffName.Text = "";
                    textBoxPassword.Text = "";
                }
                catch (Exception error)
                {
                    MessageBox.Show("删除用户信息失败" + error.ToString(), "错误提示", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
                // Cleared after the try as well, so the boxes are reset even when deleting fails.
                checkBoxSaveStaff.Checked = false;
                checkBoxSavePassword.Checked = false;
            }
            else
            {
                comboBoxStaffName.Text = "";
                textBoxPassword.Text = "";
                checkBoxSaveStaff.Checked = false;
                checkBoxSavePassword.Checked = false;
            }
        }

        private void textBoxUserID_Leave(object sender, EventArgs e)
        {
            // Leaving a non-empty merchant box with no staff name fills in the administrator name
            // as a default.
            if (textBoxUserID.Text.Trim() != "" && comboBoxStaffName.Text.Trim() == "")
            {
                comboBoxStaffName.Text = "管理员";
            }
        }

        /// <summary>
        /// When the TotalKinescope config value is above 0, starts the recording program from the
        /// application folder with the argument start and sets FormMain.Recording.
        /// </summary>
        private void StartRecord()
        {
            int totalRecord = 0;
            string totalRecordStr = "";
            string errorMsg = "";
            if (ClassXML.Read(FormMain.AppConfigFileName, "TotalKinescope", ref totalRecordStr, ref errorMsg))
            {
                // int.Parse throws when the stored value is not a number.
                totalRecord = int.Parse(totalRecordStr);
                if (totalRecord > 0)
                {
                    System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CalneTraKinescope.exe"), "start");
                    FormMain.Recording = true;
                }
            }
            else
            {
                // A missing key is treated as recording not being set up and is ignored; only
                // other read errors show the warning.
                if (errorMsg.IndexOf("关键字不存在") <0)
                {
                    MessageBox.Show(this, "启动摄像机自动录像功能时发生错误。请参考以下信息：\n\n" + errorMsg + "\n\n如果您设置了本机自动录像，本机现在不能进行录像。这个错误不会影响您正常使用生财宝系统的其他功能。\n\n请检查网络和摄像机设置，并重新启动生财宝。", "启动自动录像功能失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Runs the same discovery as login, without asking about updates; when every server fails,
        /// it falls back to a fixed local address.
        /// </summary>
        public void SetServerAddress()
        {
            string version = "";
            string forceUpdate = "";
            string updateAbstract = "";

            GetServerAddressAndCheckNewVersion(ref version, ref forceUpdate, ref updateAbstract);

            if (updateAbstract == "服务器连接失败")
            {
                FormMain.SystemParameter.ServerAddress = "127.0.0.1";
            }
        }

        /// <summary>
        /// Sets FormMain.SystemParameter.ServerAddress and returns whether a newer version exists.
        /// A typed server is used as it is; otherwise the code tries the built-in address for the
        /// selected line, then the primary and backup remote config files, then the saved
        /// ServerAddress key. It stops at the first try whose Abstract is not the failure text.
        /// </summary>
        private bool GetServerAddressAndCheckNewVersion(ref string versionID, ref string forceUpdate, ref string updateAbstract)
        {
            bool newVersion = false;
            string ErrorStirng = "";

            if (!LocalMode)
            {
                // With an empty box and line index 0, the first built-in address is tried. If it
                // fails, GetServerAddress reads the primary remote file, and so on down the chain.
                if (textBoxServer.Text.Trim() == "")
                {
                    if (comboBoxLink.SelectedIndex == 0)
                    {
                        FormMain.SystemParameter.ServerAddress = "203.0.113.10";
                    }
                    else
                    {
                        FormMain.SystemParameter.ServerAddress = "203.0.113.11";
                    }

                    newVersion = ExistNewVersion(ref versionID, ref forceUpdate, ref updateAbstract);

                    if (updateAbstract == "服务器连接失败")
                    {
                        FormMain.SystemParameter.ServerAddress = GetServerAddress("https://www.calnetra.example/ServerAddress.CFG.XML");
                        newVersion = ExistNewVersion(ref versionID, ref forceUpdate, ref updateAbstract);

                        if (updateAbstract == "服务器连接失败")
                        {
                            FormMain.SystemParameter.ServerAddress = GetServerAddress("https://backup.calnetra.example/ServerAddress.CFG.XML");
                            newVersion = ExistNewVersion(ref versionID, ref forceUpdate, ref updateAbstract);

                            if (updateAbstract == "服务器连接失败")
                            {
                                // The saved ServerAddress is read straight into the global field;
                                // if that read fails, the global keeps the last address tried and
                                // Abstract keeps the failure text.
                                if (ClassXML.Read(FormMain.AppConfigFileName, "ServerAddress", ref FormMain.SystemParameter.ServerAddress, ref ErrorStirng))
                                {
                                    newVersion = ExistNewVersion(ref versionID, ref forceUpdate, ref updateAbstract);
                                }
                            }
                        }
                    }
                }
                else
                {
                    FormMain.SystemParameter.ServerAddress = textBoxServer.Text.Trim();
                    newVersion = ExistNewVersion(ref versionID, ref forceUpdate, ref updateAbstract);
                }
            }
            else
            {
                // LocalMode sets the LAN address without any version check, so the method returns
                // false and leaves updateAbstract as it was.
                FormMain.SystemParameter.ServerAddress = "192.168.1.98";
            }

            return newVersion;
        }

        // 得到服务器地址
        private string GetServerAddress(string fileURL)
        {
            // Reads the address for the selected line from a remote XML file: ServerAddress1 for
            // index 0 and ServerAddress2 for index 1. A failed read returns a fixed local address,
            // which makes the next ExistNewVersion call fail and moves the caller on to its next
            // fallback.
            string errorMsg = "";
            string serverAddress = "";
            string tagName = "ServerAddress1";
            if (comboBoxLink.SelectedIndex == 1)
            {
                tagName = "ServerAddress2";
            }

            if (!ClassXML.GetAppConfigSetting(fileURL, tagName, ref serverAddress, ref errorMsg))
            {
                serverAddress = "127.0.0.1";
            }
            return serverAddress;
        }

        #region 控件
        /// <summary>
        /// Wired to the password box's DoubleClick event and left empty.
        /// </summary>
        private void textBoxPassword_DoubleClick(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
