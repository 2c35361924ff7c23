/*
 * Shows a dialog that adds a new member record or edits an existing one. The constructor's member
 * number picks the mode: an empty string means add, anything else means edit. The first Activated
 * event loads the level list and, in edit mode, fills the controls from FormMain.MemberBaseInfo's
 * data set. The save buttons and the close prompt all go through CheckData and then
 * SaveMemberBaseInfoBaseInfo, which calls Add or Update on FormMain.MemberBaseInfo and then
 * refreshes the parent window's rows. A shared DataModified flag records unsaved edits: change
 * handlers set it, a successful save or the initial load clears it, and
 * FormInputMemberBaseInfo_FormClosing reads it to decide whether to ask the user to save.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
	/// <summary>
	/// 新增会员基本信息
	/// </summary>
	public class FormInputMemberBaseInfo : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox textBoxMemberName;
		private System.Windows.Forms.Button buttonCheckMIDValid;
		private System.Windows.Forms.TextBox textBoxMID;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxMSN;
		private System.Windows.Forms.TextBox textBoxPostCode;
		/// <summary>
		/// Join date and birthday are read straight from these pickers on every save; in edit mode
		/// GetMemberBaseInfo overwrites them with the stored values, in add mode they keep whatever
		/// the control starts with.
		/// </summary>
		private System.Windows.Forms.DateTimePicker dateTimePickerBirthday;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.DateTimePicker dateTimePickerJoinDate;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox textBoxQQ;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.ComboBox comboBoxSex;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxPassword2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPassword;
        private Label label9;
        private TextBox textBoxMobTel;
        private ComboBox comboBoxTitle;
        private Label label8;
        private TextBox textBoxIntegral;
        private Label label10;
        /// <summary>
        /// LoadMemberLevel refills this list at activation and selects index 1 when it has more
        /// than one item; CheckData treats index 0 as no level chosen.
        /// </summary>
        private ComboBox comboBoxMemberLevel;
        private Label label4;
        private Label label13;
        private Label label15;
        private RichTextBox richTextBoxMemo;
        private Label label16;
        private TextBox textBoxUsageIntegral;
        private Label label17;
        /// <summary>
        /// Kept hidden and disabled by the designer; it is only set to the current time in add mode
        /// and its value is not passed to Add or Update.
        /// </summary>
        private DateTimePicker dateTimePickerFirstDate;
        private Label label18;
        /// <summary>
        /// Compared case-insensitively with textBoxMID in several handlers, so in edit mode a
        /// retyped number that differs only in letter case counts as unchanged.
        /// </summary>
        private string OperatingMemberID = "";		// 正在操作的会员基本信息
		/// <summary>
		/// Receives AddDS, UpdateDS and SelectRow after a successful save, so its row list matches
		/// what was written.
		/// </summary>
		private FormMemberBaseInfo ParentWindow;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// True while the controls hold edits that were not saved; nearly every change handler sets
		/// it, and FormInputMemberBaseInfo_FormClosing asks the user to save when it is set.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Activated fires every time the dialog regains focus, so this flag limits the load and
		/// reset logic to the first activation; without it, switching windows would reload the
		/// record and discard edits.
		/// </summary>
		private bool FirstActive = true;

		/// <summary>
		/// 会员基本信息新增或修改界面
		/// </summary>
		/// <param name="parentWindow">包含本窗口的上级窗口</param>
		/// <param name="operatingMemberID">==""表示发此窗体的父窗体要求新增会员基本信息，非空则表示父窗体要求修改相应的会员基本信息</param>
		public FormInputMemberBaseInfo( FormMemberBaseInfo parentWindow, string operatingMemberID )
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			// These values are only stored here; the mode they select takes effect in the first
			// Activated event, once InitializeComponent has built every control.
			this.ParentWindow = parentWindow;
			this.OperatingMemberID = operatingMemberID;
        }

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components holds designer-created components and is disposed only on the managed
			// path, following the usual Dispose(bool) pattern before the base form releases its
			// own handles.
			if ( disposing )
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMemberBaseInfo));
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxMemberName = new System.Windows.Forms.TextBox();
			this.buttonCheckMIDValid = new System.Windows.Forms.Button();
			this.textBoxMID = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.textBoxMSN = new System.Windows.Forms.TextBox();
			this.textBoxPostCode = new System.Windows.Forms.TextBox();
			this.dateTimePickerBirthday = new System.Windows.Forms.DateTimePicker();
			this.label19 = new System.Windows.Forms.Label();
			this.dateTimePickerJoinDate = new System.Windows.Forms.DateTimePicker();
			this.label25 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.textBoxQQ = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.comboBoxSex = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.dateTimePickerFirstDate = new System.Windows.Forms.DateTimePicker();
			this.label18 = new System.Windows.Forms.Label();
			this.comboBoxMemberLevel = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBoxUsageIntegral = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxIntegral = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxMobTel = new System.Windows.Forms.TextBox();
			this.comboBoxTitle = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPassword2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(9, 17);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(57, 22);
			this.label26.TabIndex = 8;
			this.label26.Text = "会员姓名";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMemberName
			// 
			this.textBoxMemberName.Location = new System.Drawing.Point(71, 18);
			this.textBoxMemberName.Name = "textBoxMemberName";
			this.textBoxMemberName.Size = new System.Drawing.Size(142, 21);
			this.textBoxMemberName.TabIndex = 50;
			this.textBoxMemberName.TextChanged += new System.EventHandler(this.textBoxMemberName_TextChanged);
			// 
			// buttonCheckMIDValid
			// 
			this.buttonCheckMIDValid.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckMIDValid.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckMIDValid.Location = new System.Drawing.Point(331, 18);
			this.buttonCheckMIDValid.Name = "buttonCheckMIDValid";
			this.buttonCheckMIDValid.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckMIDValid.TabIndex = 30;
			this.buttonCheckMIDValid.Text = "检查是否有效";
			this.buttonCheckMIDValid.UseVisualStyleBackColor = false;
			this.buttonCheckMIDValid.Click += new System.EventHandler(this.buttonCheckMIDValid_Click);
			// 
			// textBoxMID
			// 
			this.textBoxMID.Location = new System.Drawing.Point(71, 20);
			this.textBoxMID.Name = "textBoxMID";
			this.textBoxMID.Size = new System.Drawing.Size(254, 21);
			this.textBoxMID.TabIndex = 20;
			this.textBoxMID.TextChanged += new System.EventHandler(this.textBoxMID_TextChanged);
			this.textBoxMID.Leave += new System.EventHandler(this.textBoxMID_Leave);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(9, 141);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(57, 23);
			this.label24.TabIndex = 124;
			this.label24.Text = "入会日期";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 19);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(58, 23);
			this.label27.TabIndex = 110;
			this.label27.Text = "会员编号";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(220, 188);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(58, 23);
			this.label14.TabIndex = 106;
			this.label14.Text = "座机电话";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(71, 291);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(353, 21);
			this.textBoxAddress.TabIndex = 190;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
			// 
			// textBoxMSN
			// 
			this.textBoxMSN.Location = new System.Drawing.Point(71, 189);
			this.textBoxMSN.Name = "textBoxMSN";
			this.textBoxMSN.Size = new System.Drawing.Size(142, 21);
			this.textBoxMSN.TabIndex = 160;
			this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN_TextChanged);
			// 
			// textBoxPostCode
			// 
			this.textBoxPostCode.Location = new System.Drawing.Point(71, 314);
			this.textBoxPostCode.Name = "textBoxPostCode";
			this.textBoxPostCode.Size = new System.Drawing.Size(142, 21);
			this.textBoxPostCode.TabIndex = 200;
			this.textBoxPostCode.TextChanged += new System.EventHandler(this.textBoxPostCode_TextChanged);
			// 
			// dateTimePickerBirthday
			// 
			this.dateTimePickerBirthday.Location = new System.Drawing.Point(282, 143);
			this.dateTimePickerBirthday.Name = "dateTimePickerBirthday";
			this.dateTimePickerBirthday.Size = new System.Drawing.Size(142, 21);
			this.dateTimePickerBirthday.TabIndex = 120;
			this.dateTimePickerBirthday.ValueChanged += new System.EventHandler(this.dateTimePickerBirthday_ValueChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(9, 164);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(57, 23);
			this.label19.TabIndex = 34;
			this.label19.Text = "Email";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerJoinDate
			// 
			this.dateTimePickerJoinDate.Location = new System.Drawing.Point(71, 143);
			this.dateTimePickerJoinDate.Name = "dateTimePickerJoinDate";
			this.dateTimePickerJoinDate.Size = new System.Drawing.Size(142, 21);
			this.dateTimePickerJoinDate.TabIndex = 110;
			this.dateTimePickerJoinDate.ValueChanged += new System.EventHandler(this.dateTimePickerJoinDate_ValueChanged);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(9, 313);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(57, 23);
			this.label25.TabIndex = 48;
			this.label25.Text = "邮政编码";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 187);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 23);
			this.label5.TabIndex = 131;
			this.label5.Text = "MSN";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(225, 165);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(47, 23);
			this.label6.TabIndex = 130;
			this.label6.Text = "QQ号";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxQQ
			// 
			this.textBoxQQ.Location = new System.Drawing.Point(282, 166);
			this.textBoxQQ.Name = "textBoxQQ";
			this.textBoxQQ.Size = new System.Drawing.Size(142, 21);
			this.textBoxQQ.TabIndex = 150;
			this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ_TextChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(223, 142);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(49, 23);
			this.label12.TabIndex = 127;
			this.label12.Text = "生日";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(9, 289);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(57, 23);
			this.label11.TabIndex = 107;
			this.label11.Text = "邮政地址";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxTel
			// 
			this.textBoxTel.Location = new System.Drawing.Point(282, 189);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(142, 21);
			this.textBoxTel.TabIndex = 170;
			this.textBoxTel.TextChanged += new System.EventHandler(this.textBoxTel_TextChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(9, 118);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 23);
			this.label7.TabIndex = 129;
			this.label7.Text = "性别";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxID
			// 
			this.textBoxID.Location = new System.Drawing.Point(282, 18);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new System.Drawing.Size(142, 21);
			this.textBoxID.TabIndex = 60;
			this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(71, 166);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(142, 21);
			this.textBoxEmail.TabIndex = 140;
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(219, 17);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(58, 23);
			this.label22.TabIndex = 125;
			this.label22.Text = "身份证号";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxSex
			// 
			this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSex.FormattingEnabled = true;
			this.comboBoxSex.Items.AddRange(new object[] {
            "尚未选择",
            "男",
            "女"});
			this.comboBoxSex.Location = new System.Drawing.Point(71, 121);
			this.comboBoxSex.Name = "comboBoxSex";
			this.comboBoxSex.Size = new System.Drawing.Size(142, 20);
			this.comboBoxSex.TabIndex = 90;
			this.comboBoxSex.SelectedIndexChanged += new System.EventHandler(this.comboBoxSex_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(157, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 23);
			this.label1.TabIndex = 185;
			this.label1.Text = "会员基本信息";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.dateTimePickerFirstDate);
			this.groupBox1.Controls.Add(this.label18);
			this.groupBox1.Controls.Add(this.textBoxMID);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.buttonCheckMIDValid);
			this.groupBox1.Controls.Add(this.comboBoxMemberLevel);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(12, 32);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(435, 77);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// dateTimePickerFirstDate
			// 
			this.dateTimePickerFirstDate.Enabled = false;
			this.dateTimePickerFirstDate.Location = new System.Drawing.Point(308, 47);
			this.dateTimePickerFirstDate.Name = "dateTimePickerFirstDate";
			this.dateTimePickerFirstDate.Size = new System.Drawing.Size(116, 21);
			this.dateTimePickerFirstDate.TabIndex = 217;
			this.dateTimePickerFirstDate.Visible = false;
			// 
			// label18
			// 
			this.label18.Enabled = false;
			this.label18.Location = new System.Drawing.Point(223, 46);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(79, 23);
			this.label18.TabIndex = 218;
			this.label18.Text = "初次领卡日期";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.label18.Visible = false;
			// 
			// comboBoxMemberLevel
			// 
			this.comboBoxMemberLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemberLevel.FormattingEnabled = true;
			this.comboBoxMemberLevel.Items.AddRange(new object[] {
            "尚未选择",
            "男",
            "女"});
			this.comboBoxMemberLevel.Location = new System.Drawing.Point(71, 47);
			this.comboBoxMemberLevel.Name = "comboBoxMemberLevel";
			this.comboBoxMemberLevel.Size = new System.Drawing.Size(142, 20);
			this.comboBoxMemberLevel.TabIndex = 35;
			this.comboBoxMemberLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemberLevel_SelectedIndexChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 46);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 23);
			this.label4.TabIndex = 162;
			this.label4.Text = "当前等级";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBoxUsageIntegral);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.richTextBoxMemo);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.label15);
			this.groupBox2.Controls.Add(this.label13);
			this.groupBox2.Controls.Add(this.textBoxIntegral);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label9);
			this.groupBox2.Controls.Add(this.textBoxMobTel);
			this.groupBox2.Controls.Add(this.comboBoxTitle);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.textBoxPassword2);
			this.groupBox2.Controls.Add(this.label2);
			this.groupBox2.Controls.Add(this.textBoxPassword);
			this.groupBox2.Controls.Add(this.label26);
			this.groupBox2.Controls.Add(this.textBoxMemberName);
			this.groupBox2.Controls.Add(this.label24);
			this.groupBox2.Controls.Add(this.textBoxAddress);
			this.groupBox2.Controls.Add(this.textBoxMSN);
			this.groupBox2.Controls.Add(this.comboBoxSex);
			this.groupBox2.Controls.Add(this.textBoxPostCode);
			this.groupBox2.Controls.Add(this.label22);
			this.groupBox2.Controls.Add(this.dateTimePickerBirthday);
			this.groupBox2.Controls.Add(this.textBoxEmail);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.textBoxID);
			this.groupBox2.Controls.Add(this.dateTimePickerJoinDate);
			this.groupBox2.Controls.Add(this.label7);
			this.groupBox2.Controls.Add(this.label14);
			this.groupBox2.Controls.Add(this.textBoxTel);
			this.groupBox2.Controls.Add(this.label25);
			this.groupBox2.Controls.Add(this.label11);
			this.groupBox2.Controls.Add(this.label12);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.textBoxQQ);
			this.groupBox2.Controls.Add(this.label6);
			this.groupBox2.Location = new System.Drawing.Point(12, 115);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(435, 403);
			this.groupBox2.TabIndex = 40;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// textBoxUsageIntegral
			// 
			this.textBoxUsageIntegral.Enabled = false;
			this.textBoxUsageIntegral.Location = new System.Drawing.Point(282, 337);
			this.textBoxUsageIntegral.Name = "textBoxUsageIntegral";
			this.textBoxUsageIntegral.Size = new System.Drawing.Size(142, 21);
			this.textBoxUsageIntegral.TabIndex = 212;
			this.textBoxUsageIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(220, 339);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(58, 17);
			this.label17.TabIndex = 216;
			this.label17.Text = "可用积分";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(71, 360);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(353, 37);
			this.richTextBoxMemo.TabIndex = 215;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(9, 362);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(57, 23);
			this.label16.TabIndex = 211;
			this.label16.Text = "备注";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.Color.Blue;
			this.label15.Location = new System.Drawing.Point(71, 236);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(353, 52);
			this.label15.TabIndex = 197;
			this.label15.Text = "手机号码是非常重要的会员信息，您可以向指定会员手机发送自己编写的短信。如果会员使用的是小灵通，请您按照给小灵通发送短信的号码格式输入会员小灵通号码（106+区号+小灵通号，例如北京的小灵通88888888应输入10601088888888）。";
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.Blue;
			this.label13.Location = new System.Drawing.Point(71, 65);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(353, 52);
			this.label13.TabIndex = 196;
			this.label13.Text = "消费密码是会员利益的一种保护措施。如果您使用了会员卡的储值功能，用户在使用储值卡消费的时候，系统会要求用户提供正确的密码，以防止冒名消费。如果会员的消费密码丢失，您可以通过手机短信将密码发送给会员。";
			// 
			// textBoxIntegral
			// 
			this.textBoxIntegral.Enabled = false;
			this.textBoxIntegral.Location = new System.Drawing.Point(71, 337);
			this.textBoxIntegral.Name = "textBoxIntegral";
			this.textBoxIntegral.Size = new System.Drawing.Size(142, 21);
			this.textBoxIntegral.TabIndex = 210;
			this.textBoxIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxIntegral.TextChanged += new System.EventHandler(this.textBoxIntegral_TextChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(9, 339);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(58, 17);
			this.label10.TabIndex = 163;
			this.label10.Text = "当前积分";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(9, 210);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(57, 23);
			this.label9.TabIndex = 159;
			this.label9.Text = "手机电话";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMobTel
			// 
			this.textBoxMobTel.Location = new System.Drawing.Point(71, 212);
			this.textBoxMobTel.Name = "textBoxMobTel";
			this.textBoxMobTel.Size = new System.Drawing.Size(142, 21);
			this.textBoxMobTel.TabIndex = 180;
			this.textBoxMobTel.TextChanged += new System.EventHandler(this.textBoxMobTel_TextChanged);
			// 
			// comboBoxTitle
			// 
			this.comboBoxTitle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTitle.FormattingEnabled = true;
			this.comboBoxTitle.Items.AddRange(new object[] {
            "尚未选择",
            "先生",
            "女士",
            "小姐",
            "夫人",
            "哥哥",
            "大哥",
            "兄弟",
            "小弟",
            "大姐",
            "妹妹",
            "老师"});
			this.comboBoxTitle.Location = new System.Drawing.Point(282, 121);
			this.comboBoxTitle.Name = "comboBoxTitle";
			this.comboBoxTitle.Size = new System.Drawing.Size(142, 20);
			this.comboBoxTitle.TabIndex = 100;
			this.comboBoxTitle.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(223, 120);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(49, 23);
			this.label8.TabIndex = 158;
			this.label8.Text = "称谓";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(219, 40);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 22);
			this.label3.TabIndex = 155;
			this.label3.Text = "确认密码";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPassword2
			// 
			this.textBoxPassword2.Enabled = false;
			this.textBoxPassword2.Location = new System.Drawing.Point(282, 41);
			this.textBoxPassword2.Name = "textBoxPassword2";
			this.textBoxPassword2.PasswordChar = '*';
			this.textBoxPassword2.Size = new System.Drawing.Size(142, 21);
			this.textBoxPassword2.TabIndex = 80;
			this.textBoxPassword2.TextChanged += new System.EventHandler(this.textBoxPassword2_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 22);
			this.label2.TabIndex = 153;
			this.label2.Text = "消费密码";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Enabled = false;
			this.textBoxPassword.Location = new System.Drawing.Point(71, 41);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(142, 21);
			this.textBoxPassword.TabIndex = 70;
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSaveNew.Location = new System.Drawing.Point(72, 527);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 220;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.UseVisualStyleBackColor = false;
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(296, 527);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 240;
			this.buttonCancelQuit.Text = "放弃并退出";
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(183, 527);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 230;
			this.buttonSaveQuit.Text = "保存并退出";
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			// 
			// FormInputMemberBaseInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(460, 560);
			this.ControlBox = false;
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.buttonCancelQuit);
			this.Controls.Add(this.buttonSaveQuit);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputMemberBaseInfo";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新增会员基本信息";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMemberBaseInfo_FormClosing);
			this.Load += new System.EventHandler(this.FormInputMemberBaseInfo_Load);
			this.Activated += new System.EventHandler(this.FormInputMemberBaseInfo_Activated);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMemberBaseInfo_KeyDown);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

        #region 窗体事件
        private void FormInputMemberBaseInfo_Load(object sender, System.EventArgs e)
        {
            // 设置所有文本编辑框的输入法模式
            ClassInterface.SetImeToHangul(this.Controls);
            // KeyPreview lets FormInputMemberBaseInfo_KeyDown see each keystroke before the
            // focused control does, which the Enter-to-Tab mapping depends on.
            this.KeyPreview = true;
        }

        /// <summary>
        /// 窗体显示完毕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormInputMemberBaseInfo_Activated(object sender, System.EventArgs e)
        {
            // Clearing the flag first means that a re-entrant activation, for example after a
            // message box shown below closes, skips this block.
            if (this.FirstActive)
            {
                this.FirstActive = false;

                // Must run before the mode setup, because it may close the dialog when no member
                // level exists; it also selects index 1, which fires
                // comboBoxMemberLevel_SelectedIndexChanged.
                this.LoadMemberLevel();

                // 设置初始显示的“性别”值
                this.comboBoxSex.SelectedIndex = 0;
                // 设置初始显示的“称谓”值
                this.comboBoxTitle.SelectedIndex = 0;

                // In edit mode the number box is disabled so the key used by Update cannot be
                // changed, and the stored record is copied into the controls.
                if (this.OperatingMemberID != "")    // 非空表示要求修改对应的会员基本信息
                {
                    this.Text = "修改会员基本信息";
                    this.textBoxMID.Enabled = false;
                    this.GetMemberBaseInfo(); 
                }
                else                                // 空表示新增会员基本信息
                {
                    // Only the add path stamps the hidden first-date picker; edit mode leaves it
                    // untouched.
                    this.dateTimePickerFirstDate.Value = System.DateTime.Now;
                }

                // Every assignment above (level, sex, title and the loaded record) fires a change
                // handler that sets DataModified and enables buttons, so this reset has to come
                // last; otherwise the form would open as already dirty and prompt on close.
                this.DataModified = false;
                this.buttonCheckMIDValid.Enabled = false;
                this.buttonSaveNew.Enabled = false;
                this.buttonSaveQuit.Enabled = false;
                // Selecting the number text lets a typed or card-swiped number replace it at once.
                this.textBoxMID.SelectAll();
                this.textBoxMID.Focus();
            }
        }
        #endregion
        #region 按钮点击事件
        /// <summary>
        /// Validates first and saves only when CheckData returns an empty string; on success the
        /// form is cleared for the next member and stays open.
        /// </summary>
        private void buttonSaveNew_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                // SaveMemberBaseInfoBaseInfo fills ErrorMessage through its ref parameter when Add
                // or Update fails; ErrorMessage was empty here because CheckData passed.
                if (this.SaveMemberBaseInfoBaseInfo(ref ErrorMessage))
                {
                    ClassWaitMessage.Hide();
                    // ClearInfo fires the change handlers, which enable the buttons and set
                    // DataModified, so the button and flag resets below must follow it.
                    this.ClearInfo();
                    this.buttonSaveQuit.Enabled = false;
                    this.buttonSaveNew.Enabled = false;
                    this.textBoxMID.Focus();
                    this.DataModified = false;
                }
                else
                {
                    ClassWaitMessage.Hide();
                    // The fixed code tells this failure apart from the same failure raised by the
                    // save-and-quit button and the close prompt.
                    ErrorMessage = ErrorMessage + "错误代码：0701181737。保存会员基本信息失败。\n";
                    MessageBox.Show(this, ErrorMessage, "保存会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxMID.SelectAll();
                this.textBoxMID.Focus();
            }
        }

        /// <summary>
        /// 保存或修改会员基本信息的公共基本信息
        /// </summary>
        /// <param name="ErrorMessage"></param>
        private bool SaveMemberBaseInfoBaseInfo(ref string ErrorMessage)
        {
            // Picks Add or Update by mode and ties DataModified to the outcome, so a failed save
            // keeps the form dirty and closing it will still prompt.
            bool Result = false;
            
            if (this.OperatingMemberID == "")       // 新增会员基本信息
            {
                if (this.InsertMemberBaseInfo(ref ErrorMessage)) Result = true;
            }
            else                                    // 修改会员基本信息
            {
                if (this.UpdateMemberBaseInfo(ref ErrorMessage)) Result = true;
            }

            // Success gives false (nothing left to save); failure gives true.
            this.DataModified = !Result;

            return Result;
        }

        /// <summary>
        /// 插入会员基本信息
        /// </summary>
        private bool InsertMemberBaseInfo(ref string ErrorMessage)
        {
            bool Result = false;

            // Every text field is trimmed before it is stored; CheckData measures the same trimmed
            // strings.
            string MID = this.textBoxMID.Text.Trim();
            string MemberName = this.textBoxMemberName.Text.Trim();
            string Password = this.textBoxPassword.Text.Trim();
            string ID = this.textBoxID.Text.Trim();
            string Sex = this.comboBoxSex.Text.Trim();
            // The placeholder item at index 0 is stored as an empty string rather than as its
            // label.
            if (Sex == "尚未选择") Sex = "";
            string Title = this.comboBoxTitle.Text.Trim();
            if (Title == "尚未选择") Title = "";
            DateTime JoinDate = this.dateTimePickerJoinDate.Value;
            DateTime Birthday = this.dateTimePickerBirthday.Value;

            string Email = this.textBoxEmail.Text.Trim();
            string QQ = this.textBoxQQ.Text.Trim();
            string MSN = this.textBoxMSN.Text.Trim();
            string Tel = this.textBoxTel.Text.Trim();
            string MobTel = this.textBoxMobTel.Text.Trim();
            string PostCode = this.textBoxPostCode.Text.Trim();
            string Address = this.textBoxAddress.Text.Trim();
            // New members always start with zero total and usable points; the disabled point boxes
            // are not read.
            int TotalIntegral = 0;
            int UsageIntegral = 0;
            string MemberLevelName = this.comboBoxMemberLevel.Text.Trim();
            // Both placeholder labels are mapped to an empty level name; CheckData has already
            // rejected index 0.
            if ((MemberLevelName == "- 请输入或选择-") || (MemberLevelName == "- 请选择 -"))
                MemberLevelName = "";
            string SpellName = ClassLibraryCommon.ClassData.MakeSpellCode(this.textBoxMemberName.Text.Trim(), false, false, true);
            // The spell code is cut to 20 characters, so a 26-character code keeps only its first
            // 20.
            if (SpellName.Length > 20) SpellName = SpellName.Substring(0, 20);

            string Memo = this.richTextBoxMemo.Text.Trim();

            // Add returns false and fills ErrorMessage on failure; the parent window is touched
            // only after a successful insert.
            if (FormMain.MemberBaseInfo.Add(MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday,
                Email, QQ, MSN, Tel, MobTel, PostCode, Address, TotalIntegral, UsageIntegral, MemberLevelName, Memo,
                SpellName, ref ErrorMessage))
            {
                // AddDS adds the new number to the parent's rows, and SelectRow then selects it so
                // the user sees the saved record.
                this.ParentWindow.AddDS(MID);
                this.ParentWindow.SelectRow(MID);
                Result = true;
            }

            return Result;
        }

        /// <summary>
        /// 修改会员基本信息
        /// </summary>
        private bool UpdateMemberBaseInfo(ref string ErrorMessage)
        {
            bool Result = false;

            // In edit mode textBoxMID is disabled, so MID equals the number loaded by
            // GetMemberBaseInfo; Update itself is keyed by OperatingMemberID.
            string MID = this.textBoxMID.Text.Trim();
            string MemberName = this.textBoxMemberName.Text.Trim();
            string Password = this.textBoxPassword.Text.Trim();
            string ID = this.textBoxID.Text.Trim();
            string Sex = this.comboBoxSex.Text.Trim();
            if (Sex == "尚未选择") Sex = "";
            string Title = this.comboBoxTitle.Text.Trim();
            if (Title == "尚未选择") Title = "";
            DateTime JoinDate = this.dateTimePickerJoinDate.Value;
            DateTime Birthday = this.dateTimePickerBirthday.Value;

            string Email = this.textBoxEmail.Text.Trim();
            string QQ = this.textBoxQQ.Text.Trim();
            string MSN = this.textBoxMSN.Text.Trim();
            string Tel = this.textBoxTel.Text.Trim();
            string MobTel = this.textBoxMobTel.Text.Trim();
            string PostCode = this.textBoxPostCode.Text.Trim();
            string Address = this.textBoxAddress.Text.Trim();
            string MemberLevelName = this.comboBoxMemberLevel.Text.Trim();
            string SpellName = ClassLibraryCommon.ClassData.MakeSpellCode(this.textBoxMemberName.Text.Trim(), false, false, true);
            if (SpellName.Length > 20) SpellName = SpellName.Substring(0, 20);

            string Memo = this.richTextBoxMemo.Text.Trim();

            // Unlike Add, Update gets no point values and no new number, so points are never
            // changed from this dialog.
            if (FormMain.MemberBaseInfo.Update(this.OperatingMemberID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday,
                Email, QQ, MSN, Tel, MobTel, PostCode, Address, MemberLevelName, Memo, SpellName, ref ErrorMessage))
            {
                // The old number (OperatingMemberID) lets UpdateDS find the row, and MID, together
                // with the other fields, supplies its new contents.
                this.ParentWindow.UpdateDS(this.OperatingMemberID, MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday,
                    Email, QQ, MSN, Tel, MobTel, PostCode, Address, MemberLevelName, Memo);
                this.ParentWindow.SelectRow(MID);
                Result = true;
            }
            
            return Result;
        }

        /// <summary>
        /// 清除窗口中所有显示的输入信息
        /// </summary>
        private void ClearInfo()
        {
            // Each assignment fires that control's change handler. The date pickers, the level
            // combo and the usable-points box keep their current values, so the next member starts
            // with the same level and dates.
            this.textBoxMID.Text = "";
            this.textBoxMemberName.Text = "";
            this.textBoxID.Text = "";
            this.textBoxPassword.Text = "";
            this.textBoxPassword2.Text = "";
            this.comboBoxSex.SelectedIndex = 0;
            this.comboBoxTitle.SelectedIndex = 0;

            this.textBoxEmail.Text = "";
            this.textBoxQQ.Text = "";
            this.textBoxMSN.Text = "";
            this.textBoxTel.Text = "";
            this.textBoxMobTel.Text = "";
            this.textBoxPostCode.Text = "";
            this.textBoxAddress.Text = "";
            this.textBoxIntegral.Text = "";
            this.richTextBoxMemo.Text = "";
        }

        /// <summary>
        /// 检查是否有必须输入但却没有输入的内容和其它不正确的输入内容
        /// </summary>
        /// <returns></returns>
        private string CheckData()
        {
            // Builds one message from a fixed heading plus a line for each problem; if nothing was
            // added, the heading is dropped and an empty string means the data is valid.
            string Result = "请检查以下项目：\n";
            string ErrorMessage = "";

            string MID = this.textBoxMID.Text.Trim();
			if ( MID != "" )
			{
				if ( ClassData.CheckStringLength(MID,50,"会员编号",ref ErrorMessage) )
				{
					// When the number equals the one being edited (ignoring case), the validity
					// and duplicate checks are skipped so a record is not reported as a duplicate
					// of itself.
					if ( this.OperatingMemberID.Trim().ToUpper() != MID.ToUpper() )
					{
						if ( FormMain.MemberBaseInfo.IsValidMID(MID, ref ErrorMessage) )
						{
                            // A true result means the number is taken. A false result with text in
                            // ErrorMessage means the lookup failed, and that text is moved into
                            // Result and cleared so the append at the end does not add it a second
                            // time.
                            if (this.MemberIDDuplicate(MID, ref ErrorMessage))
								Result = Result + "会员编号 “" + MID + "” 已经存在，请重新输入。\n";							
							else if ( ErrorMessage != "" )
							{
								Result = Result + "检查会员编号失败，请参考以下信息：\n" + ErrorMessage + "\n";
								ErrorMessage = "";
							}
						}
						else if ( ErrorMessage == "" )
							Result += "您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。或者您输入编号时输入法中打开了全角模式请改为半角模式输入。\n\n如果您要试用一下会员功能，您可以使用试用号段（00000000到00000049）。\n\n若要正式开始使用会员功能请先向浩莲公司申请一组会员卡号（即会员编号）。目前每个商户可免费获赠200个会员编号，申请方式为在生财宝的“客服在线聊”功能中留言即可。";
						else
							Result = Result + "检查“会员编号”有效性时发生错误，请参考以下错误信息：\n" + ErrorMessage + "\n";
					}
				}			
			}
			else
				Result += "“会员编号”不能为空。\n";

            // Index 0 is the unselected state; LoadMemberLevel normally selects index 1, so this
            // fires only when the user goes back to the first item.
            if (this.comboBoxMemberLevel.SelectedIndex == 0)
            {
                Result += "您必须选择一个会员等级。\n";
            }

			// These length checks add no heading line themselves; whatever they leave in
			// ErrorMessage is appended at the end.
			ClassData.CheckStringLength(this.textBoxMemberName.Text.Trim(),10,"会员姓名",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxID.Text.Trim(),25,"身份证号",ref ErrorMessage);

			string Password = this.textBoxPassword.Text.Trim();
			// A mismatch is reported instead of a length check; two empty boxes match, so an empty
			// password passes.
			if ( Password != this.textBoxPassword2.Text.Trim() )
				Result += "您输入的“消费密码”和“确认密码”不一致。\n";
			else
				ClassData.CheckStringLength(Password,50,"消费密码",ref ErrorMessage);
			
			ClassData.CheckStringLength(this.textBoxEmail.Text.Trim(),50,"Email",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxQQ.Text.Trim(),25,"QQ",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxMSN.Text.Trim(),50,"MSN",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxTel.Text.Trim(),50,"座机电话",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxMobTel.Text.Trim(),50,"手机电话",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxAddress.Text.Trim(),200,"邮政地址",ref ErrorMessage);
			ClassData.CheckStringLength(this.textBoxPostCode.Text.Trim(),10,"邮政编码",ref ErrorMessage);

			string Memo = this.richTextBoxMemo.Text.Trim();
			ClassData.CheckStringLength(Memo,200,"备注",ref ErrorMessage);
				
			// Collected length messages go after the number, level and password lines.
			if ( ErrorMessage != "" )
				Result += ErrorMessage;

			// Example: an empty number with level index 0 returns the heading followed by two
			// lines, while valid input leaves Result equal to the bare heading, which becomes "".
			if ( Result == "请检查以下项目：\n" )
				Result = "";

			return Result;
        }
        
        /// <summary>
        /// 保存并退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonSaveQuit_Click(object sender, System.EventArgs e)
        {
            // Same flow as buttonSaveNew_Click, but on success the dialog closes; DataModified is
            // already false by then, so FormInputMemberBaseInfo_FormClosing does not prompt.
            string ErrorMessage = this.CheckData();
            if (ErrorMessage == "")
            {
                ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                // The wait message is shown for the length of the save and hidden on both outcomes
                // before any message box appears.
                ClassWaitMessage.Show();
                if (this.SaveMemberBaseInfoBaseInfo(ref ErrorMessage))
                {
                    ClassWaitMessage.Hide();
                    this.Close();
                }
                else
                {
                    ClassWaitMessage.Hide();
                    ErrorMessage = ErrorMessage + "错误代码：0701181738。保存会员基本信息失败\n";
                    MessageBox.Show(this, ErrorMessage, "保存会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxMID.SelectAll();
                this.textBoxMID.Focus();
            }
        }

        /// <summary>
        /// 放弃并退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCancelQuit_Click(object sender, System.EventArgs e)
        {
            // Closing goes through FormInputMemberBaseInfo_FormClosing, so unsaved edits still
            // prompt the user to save, discard or stay.
            this.Close();
		}

		/// <summary>
		/// 判断指定的会员基本信息是否存在
		/// </summary>
        /// <param name="MemberID"></param>
		/// <param name="ErrorMessage"></param>
		/// <returns></returns>
        private bool MemberIDDuplicate(string MemberID, ref string ErrorMessage)
		{
            // True means the number already exists. A false result can also mean the lookup
            // failed, which callers detect from a non-empty ErrorMessage.
            return FormMain.MemberBaseInfo.MemberIDExist(MemberID, ref ErrorMessage);
        }

        /// <summary>
        /// 取会员基本信息
        /// </summary>
        private void GetMemberBaseInfo()
        {
            bool Result = false;
            // Scans the cached list row by row, matching the trimmed, upper-cased key column
            // against OperatingMemberID, and copies the first match into the controls.
            for (int I = 0; I < FormMain.MemberBaseInfo.RowCount; I++)
            {
                if (FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["往来单位名称"].ToString().Trim().ToUpper() == this.OperatingMemberID.Trim().ToUpper())
                {
                    Result = true;
                    this.textBoxMID.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["往来单位名称"].ToString();
                    this.textBoxMemberName.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["姓名"].ToString();
                    this.textBoxPassword.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["密码"].ToString();
                    // The confirm box gets the stored password as well, so an unchanged record
                    // passes CheckData's match test.
                    this.textBoxPassword2.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["密码"].ToString();
                    this.textBoxID.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["身份证号"].ToString();
                    string strSex = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["性别"].ToString();
                    // An empty stored value selects the placeholder item; any other value is
                    // assigned as Text, which selects the list item with that text.
                    if (strSex == "")
                        this.comboBoxSex.SelectedIndex = 0;
                    else
                        this.comboBoxSex.Text = strSex;
                    string strTitle = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["称谓"].ToString();
                    if (strTitle == "")
                        this.comboBoxTitle.SelectedIndex = 0;
                    else
                        this.comboBoxTitle.Text = strTitle;
                    // Dates are stored in the row as values whose string form is parsed back into
                    // the pickers.
                    this.dateTimePickerJoinDate.Value = DateTime.Parse(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["入会日期"].ToString());
                    this.dateTimePickerBirthday.Value = DateTime.Parse(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["生日"].ToString());

                    this.textBoxEmail.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["email"].ToString();
                    this.textBoxQQ.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["QQ"].ToString();
                    this.textBoxMSN.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["MSN"].ToString();
                    this.textBoxTel.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["联系电话"].ToString();
                    this.textBoxMobTel.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["手机电话"].ToString();
                    this.textBoxPostCode.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["邮政编码"].ToString();
                    this.textBoxAddress.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["邮政地址"].ToString();
                    decimal DecTotalIntegral = 0;
                    string StrTotalIntegral = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["当前总积分"].ToString();
                    // Point values that are not valid numbers are shown as 0 instead of raising a
                    // parse error.
                    if (ClassData.IsValidNumber(StrTotalIntegral))
                    {
                        DecTotalIntegral = decimal.Parse(StrTotalIntegral);
                    }
                    // The format drops trailing zeros, so 120.5000 shows as 120.5 and 100 shows as
                    // 100.
                    this.textBoxIntegral.Text = DecTotalIntegral.ToString("0.#######");
                    decimal DecUsageIntegral = 0;
                    string StrUsageIntegral = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["当前可用积分"].ToString();
                    if (ClassData.IsValidNumber(StrUsageIntegral))
                    {
                        DecUsageIntegral = decimal.Parse(StrUsageIntegral);
                    }
                    this.textBoxUsageIntegral.Text = DecUsageIntegral.ToString("0.#######");
                    this.comboBoxMemberLevel.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["当前等级"].ToString();
                    this.richTextBoxMemo.Text = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[I]["说明"].ToString();
                    break;
                }
            }
            // Result stays false when no row matches; the controls then keep their cleared
            // defaults and only this message reports it.
            if (!Result)
            {
                MessageBox.Show(this, "装载会员基本信息失败，请向管理员汇报此错误。", "装载会员基本信息失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
        #region 其它操控代码
        /// <summary>
        /// 在编辑和新增模式下，当文本编辑框中的文本发生变化是激活保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void textBoxShortName_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingMemberID == "") this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            if ( this.textBoxMID.Text.Trim().ToUpper() != this.OperatingMemberID.ToUpper() )
                this.buttonCheckMIDValid.Enabled = true;
            else
                this.buttonCheckMIDValid.Enabled = false;
            this.DataModified = true;
        }

        /// <summary>
        /// 在编辑和新增模式下，当文本编辑框中的文本发生变化是激活保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
        {
            if (this.OperatingMemberID == "") this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// 检查会员基本信息是否重复
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonCheckShortNameDup_Click(object sender, System.EventArgs e)
        {
            string ErrorMessage = "";
            string SName = this.textBoxMID.Text.Trim();
            ClassData.CheckStringLength(SName,20,"会员基本信息",ref ErrorMessage);
			
            if ( ErrorMessage == "" )
            {
                if (SName != "")
                {
                    ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在检查数据，请稍候......");
                    if ( this.MemberIDDuplicate(SName, ref ErrorMessage) )
                    {
                        ClassWaitMessage.Hide();
                        MessageBox.Show(this, "您输入的会员基本信息 “" + SName + "” 已经存在，请重新输入。",
                            "会员基本信息重复", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMID.SelectAll();
                        this.textBoxMID.Focus();
                        return;
                    }
                    else
                    {
                        ClassWaitMessage.Hide();
                        if ( ErrorMessage == "" )
							MessageBox.Show(this,"您输入的会员基本信息 “" + SName + "” 有效，您可以继续输入其它信息了。","会员基本信息有效",MessageBoxButtons.OK,MessageBoxIcon.Information);
						else
                            MessageBox.Show(this, ErrorMessage, "检查会员编号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show(this,"会员基本信息不能为空，请您输入会员基本信息。","会员基本信息无效",MessageBoxButtons.OK);
					this.textBoxMID.Focus();
                }
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxMID.SelectAll();
                this.textBoxMID.Focus();
            }
        }
        
        /// <summary>
        /// With KeyPreview on, Enter anywhere on the form sends a Tab, moving focus to the next
        /// control in tab order.
        /// </summary>
        private void FormInputMemberBaseInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)  System.Windows.Forms.SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Prompts only when DataModified is set; setting e.Cancel keeps the dialog open.
        /// </summary>
        private void FormInputMemberBaseInfo_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DataModified)
            {
                switch (MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    // Yes validates and saves; a validation or save failure cancels the close so
                    // the user can correct the data.
                    case DialogResult.Yes:
                        string ErrorMessage = this.CheckData();
                        if (ErrorMessage == "")
                        {
                            ClassWaitMessage ClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
                            // The wait message is hidden after the error box, so it stays up while
                            // the failure is shown.
                            if (!this.SaveMemberBaseInfoBaseInfo(ref ErrorMessage))
                            {
                                ErrorMessage = ErrorMessage + "错误代码：0701181739。保存会员基本信息失败。\n";
                                MessageBox.Show(this, ErrorMessage, "保存会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                e.Cancel = true;
                            }
                            ClassWaitMessage.Hide();
                        }
                        else
                        {
                            MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            e.Cancel = true;
                        }
                        break;
                    // No closes without saving.
                    case DialogResult.No:
                        break;
                    // Cancel keeps the dialog open with its edits intact.
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// Checks the typed number in three steps, each stopping at the first failure: length (20
        /// characters), IsValidMID, then MemberIDExist; it reports the outcome and moves focus.
        /// </summary>
        private void buttonCheckMIDValid_Click(object sender, System.EventArgs e)
		{
			string ErrorMessage = "";
			string MID = this.textBoxMID.Text.Trim();
            if (MID != "")
            {
                // This button allows 20 characters, while CheckData allows 50 and textBoxMID_Leave
                // allows 25.
                ClassData.CheckStringLength(MID, 20, "会员编号", ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    if (FormMain.MemberBaseInfo.IsValidMID(MID, ref ErrorMessage))
                    {
                        bool DuplicateResult = FormMain.MemberBaseInfo.MemberIDExist(MID, ref ErrorMessage);
                        // Not existing counts as valid only if ErrorMessage stayed empty;
                        // otherwise the existence lookup itself failed.
                        if (!DuplicateResult)
                        {
                            if (ErrorMessage == "")
                            {
                                MessageBox.Show(this, "您输入的会员编号  “" + MID + "” 有效，您可以继续输入其它信息了。", "会员编号有效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.comboBoxMemberLevel.Focus();
                            }
                            else
                                MessageBox.Show(this, ErrorMessage, "检查会员编号有效性失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        else
                        {
                            MessageBox.Show(this, "您输入的会员编号 “" + MID + "” 已经存在，请您重新输入一个会员编号。\n", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            this.textBoxMID.SelectAll();
                            this.textBoxMID.Focus();
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, "您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。或者您输入编号时输入法中打开了全角模式请改为半角模式输入。\n\n如果您要试用一下会员功能，您可以使用试用号段（00000000到00000049）。\n\n若要正式开始使用会员功能请先向浩莲公司申请一组会员卡号（即会员编号）。目前每个商户可免费获赠200个会员编号，申请方式为在生财宝的“客服在线聊”功能中留言即可。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMID.SelectAll();
                        this.textBoxMID.Focus();
                    }
                }
                else
                {
                    MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "会员编号不能为空，请您输入会员编号（您可以刷卡输入）。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                this.textBoxMID.Focus();
                return;
            }
		}

        /// <summary>
        /// 装载会员等级到下拉列表框
        /// </summary>
        private void LoadMemberLevel()
        {
            string ErrorMessage = "";
            // Clearing Loaded makes Load read the levels again instead of reusing an earlier list.
            FormMain.MemberLevel.Loaded = false; //强迫重新刷新会员等级列表
            if (FormMain.MemberLevel.Load(ref ErrorMessage))
            {
                FormMain.MemberLevel.FillComboBox(ref this.comboBoxMemberLevel, 1);
                // More than one item is required because FillComboBox is called with 1 and index 1
                // is the first real level; a list with only the first item means no level is
                // configured.
                if (this.comboBoxMemberLevel.Items.Count > 1)
                {
                    this.comboBoxMemberLevel.SelectedIndex = 1;
                }            
                else
                {
                    MessageBox.Show(this, "您现在尚未设置任何会员等级，您还不能新增会员基本信息。\n\n请您先设置会员等级信息。", "会员等级信息无效",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Clearing the flag first keeps FormInputMemberBaseInfo_FormClosing from
                    // asking to save an empty form while it closes.
                    this.DataModified = false;
                    this.Close();
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0701221038。装载会员等级列表失败。\n";
                MessageBox.Show(this, ErrorMessage, "装载会员等级列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Only a number edit enables save-and-new as well; the other field handlers enable
        /// save-and-quit only.
        /// </summary>
        private void textBoxMID_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveNew.Enabled = true;
            this.buttonSaveQuit.Enabled = true;
            // The check button is enabled only when the number differs from the one being edited,
            // ignoring case and surrounding spaces.
            if (this.OperatingMemberID.Trim().ToUpper() != this.textBoxMID.Text.Trim().ToUpper())
                this.buttonCheckMIDValid.Enabled = true;
            else
                this.buttonCheckMIDValid.Enabled = false;
            this.DataModified = true;
        }

        private void textBoxMID_Leave(object sender, EventArgs e)
        {
            // When the active control is the cancel button, validation is skipped so the user can
            // leave without a message box.
            if (this.ActiveControl != this.buttonCancelQuit)
            {
                string strMID = this.textBoxMID.Text.Trim();
                if (strMID != "")
                {
                    string ErrorMessage = "";
                    // This check allows 25 characters; a longer number is reported and focus
                    // returns to the box.
                    if (ClassData.CheckStringLength(strMID, 25, "会员编号", ref ErrorMessage))
                    {
                        // Only validity is checked on leaving; duplicates are found by the check
                        // button or by CheckData.
                        if (!FormMain.MemberBaseInfo.IsValidMID(strMID, ref ErrorMessage))
                        {

                            if (ErrorMessage == "")
                            {
                                MessageBox.Show(this, "您输入的会员编号尚未开通或不是浩莲公司分配给您的会员编号。或者您输入编号时输入法中打开了全角模式请改为半角模式输入。\n\n如果您要试用一下会员功能，您可以使用试用号段（00000000到00000049）。\n\n若要正式开始使用会员功能请先向浩莲公司申请一组会员卡号（即会员编号）。目前每个商户可免费获赠200个会员编号，申请方式为在生财宝的“客服在线聊”功能中留言即可。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.textBoxMID.SelectAll();
                                this.textBoxMID.Focus();
                                return;
                            }
                            else
                            {
                                MessageBox.Show(this, ErrorMessage, "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.textBoxMID.SelectAll();
                                this.textBoxMID.Focus();
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(this, ErrorMessage, "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        this.textBoxMID.SelectAll();
                        this.textBoxMID.Focus();
                    }
                }
            }
        }

        /// <summary>
        /// Each handler from here on enables save-and-quit and marks the form dirty; save-and-new
        /// is left as it is, so in add mode only a number or memo edit enables it.
        /// </summary>
        private void textBoxMemberName_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxID_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxPassword_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxPassword2_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void comboBoxSex_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void comboBoxTitle_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void dateTimePickerJoinDate_ValueChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void dateTimePickerBirthday_ValueChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxEmail_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxQQ_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxMSN_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxTel_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxMobTel_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxAddress_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        private void textBoxPostCode_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// The integral box is disabled, so only programmatic changes from GetMemberBaseInfo or
        /// ClearInfo fire this handler.
        /// </summary>
        private void textBoxIntegral_TextChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }

        /// <summary>
        /// Also fires when LoadMemberLevel or GetMemberBaseInfo sets the level; the reset at the
        /// end of the first activation undoes that.
        /// </summary>
        private void comboBoxMemberLevel_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.buttonSaveQuit.Enabled = true;
            this.DataModified = true;
        }
	}
}
