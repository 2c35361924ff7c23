/*
 * Dialog for adding a new member: it collects the member's details, validates them, and adds the
 * member through FormMain.MemberBaseInfo, optionally also inserting a row into the local OLE DB
 * database. On its first activation it fills in the member ID given to the constructor, loads the
 * member levels and sets the combo-box defaults. Every edit handler sets DataModified, so closing
 * with unsaved edits asks whether to save. The save button and the closing prompt both run
 * CheckData and then SaveMemberBaseInfoBaseInfo. On success they publish the ID, name and level
 * through the FormMain.ChoosedMember* fields, which Load and the cancel paths clear.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Runtime.InteropServices;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;

namespace WindowsApplicationMain.POS
{
	/// <summary>
	/// Fixed-size dialog whose Save and Cancel buttons both end in Close, so the FormClosing
	/// handler is the single place where unsaved edits are caught.
	/// </summary>
	public class FormPOSAddMember : System.Windows.Forms.Form
	{
		private System.Windows.Forms.RichTextBox richTextBoxMemo;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox textBoxIntegral;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.ComboBox comboBoxMemberLevel;
		private System.Windows.Forms.TextBox textBoxUsageIntegral;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label10;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox textBoxMobTel;
		private System.Windows.Forms.ComboBox comboBoxTitle;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxPassword2;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxPassword;
		private System.Windows.Forms.Label label26;
		private System.Windows.Forms.TextBox textBoxMemberName;
		private System.Windows.Forms.Label label24;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxMSN;
		private System.Windows.Forms.ComboBox comboBoxSex;
		private System.Windows.Forms.TextBox textBoxPostCode;
		private System.Windows.Forms.Label label22;
		private System.Windows.Forms.DateTimePicker dateTimePickerBirthday;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.DateTimePicker dateTimePickerJoinDate;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxQQ;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.TextBox textBoxMID;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label1;
		
		/// <summary>
		/// True after any edit. It is reset after the first-activation defaults and after a
		/// successful save; FormClosing prompts only while it is true.
		/// </summary>
		private bool DataModified;
		/// <summary>
		/// Last mouse position in form client coordinates, recorded by the buttons' MouseMove
		/// handlers and read by their MouseHover handlers to place labelKeyTip.
		/// </summary>
		private int MouseX ;
		private int MouseY ;
		private System.Windows.Forms.Label label18;
		
		/// <summary>
		/// Member ID supplied by the caller. It is copied into textBoxMID on first activation, and
		/// CheckData skips the duplicate lookup while the box still holds this ID, ignoring case
		/// and surrounding spaces.
		/// </summary>
		string OperatingMemberID = "";
		/// <summary>
		/// Activated fires each time the form regains focus; this flag limits the setup to the
		/// first time.
		/// </summary>
		bool FirstActiced = true;
		/// <summary>
		/// Only the two-argument constructor can set this to false, which skips the local insert
		/// after the remote Add.
		/// </summary>
		bool InsertLocal = true;		// 直接保存在本地数据库中
			
		private System.Windows.Forms.Label labelKeyTip;
		
		/// <summary>
		/// Disposes the designer's components container when disposing managed resources, then lets
		/// the base Form finish.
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

		#region Windows 窗体设计器生成的代码
		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources  = new System.ComponentModel.ComponentResourceManager(typeof( FormPOSAddMember ));
			this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.label15 = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.textBoxIntegral = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.comboBoxMemberLevel = new System.Windows.Forms.ComboBox();
			this.textBoxUsageIntegral = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.textBoxMobTel = new System.Windows.Forms.TextBox();
			this.comboBoxTitle = new System.Windows.Forms.ComboBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxPassword2 = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxPassword = new System.Windows.Forms.TextBox();
			this.label26 = new System.Windows.Forms.Label();
			this.textBoxMemberName = new System.Windows.Forms.TextBox();
			this.label24 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.textBoxMSN = new System.Windows.Forms.TextBox();
			this.comboBoxSex = new System.Windows.Forms.ComboBox();
			this.textBoxPostCode = new System.Windows.Forms.TextBox();
			this.label22 = new System.Windows.Forms.Label();
			this.dateTimePickerBirthday = new System.Windows.Forms.DateTimePicker();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.dateTimePickerJoinDate = new System.Windows.Forms.DateTimePicker();
			this.label7 = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.label25 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.label12 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxQQ = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.textBoxMID = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.labelKeyTip = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// richTextBoxMemo
			// 
			this.richTextBoxMemo.Location = new System.Drawing.Point(71, 359);
			this.richTextBoxMemo.Name = "richTextBoxMemo";
			this.richTextBoxMemo.Size = new System.Drawing.Size(353, 37);
			this.richTextBoxMemo.TabIndex = 215;
			this.richTextBoxMemo.Text = "";
			this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(9, 361);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(57, 23);
			this.label16.TabIndex = 211;
			this.label16.Text = "备注";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label15
			// 
			this.label15.ForeColor = System.Drawing.Color.Blue;
			this.label15.Location = new System.Drawing.Point(71, 235);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(353, 52);
			this.label15.TabIndex = 197;
			this.label15.Text = "手机号码是非常重要的会员信息，您可以向指定会员手机发送自己编写的短信。如果会员使用的是小灵通，请您按照给小灵通发送短信的号码格式输入会员手机号码（106+区号+手机号，例如北京的小灵通88888888应输入10601088888888）。";
			// 
			// label13
			// 
			this.label13.ForeColor = System.Drawing.Color.Blue;
			this.label13.Location = new System.Drawing.Point(71, 64);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(353, 52);
			this.label13.TabIndex = 196;
			this.label13.Text = "消费密码是会员利益的一种保护措施。如果您使用了会员卡的储值功能，用户在使用储值卡消费的时候，系统会要求用户提供正确的密码，以防止冒名消费。如果会员的消费密码丢失，您可以通过手机短信将密码发送给会员。";
			// 
			// textBoxIntegral
			// 
			this.textBoxIntegral.Enabled = false;
			this.textBoxIntegral.Location = new System.Drawing.Point(71, 336);
			this.textBoxIntegral.Name = "textBoxIntegral";
			this.textBoxIntegral.Size = new System.Drawing.Size(142, 21);
			this.textBoxIntegral.TabIndex = 210;
			this.textBoxIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxIntegral.TextChanged += new System.EventHandler(this.textBoxIntegral_TextChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(220, 338);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(58, 17);
			this.label17.TabIndex = 216;
			this.label17.Text = "可用积分";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(247, 515);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 246;
			this.buttonCancelQuit.Text = "放弃并退出&C";
			this.buttonCancelQuit.MouseLeave += new System.EventHandler(this.buttonCancelQuit_MouseLeave);
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			this.buttonCancelQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonCancelQuit_MouseMove);
			this.buttonCancelQuit.MouseHover += new System.EventHandler(this.buttonCancelQuit_MouseHover);
			// 
			// comboBoxMemberLevel
			// 
			this.comboBoxMemberLevel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxMemberLevel.FormattingEnabled = true;
			this.comboBoxMemberLevel.Items.AddRange(new object[] {
																	 "尚未选择",
																	 "男",
																	 "女"});
			this.comboBoxMemberLevel.Location = new System.Drawing.Point(282, 19);
			this.comboBoxMemberLevel.Name = "comboBoxMemberLevel";
			this.comboBoxMemberLevel.Size = new System.Drawing.Size(142, 20);
			this.comboBoxMemberLevel.TabIndex = 35;
			this.comboBoxMemberLevel.SelectedIndexChanged += new System.EventHandler(this.comboBoxMemberLevel_SelectedIndexChanged);
			// 
			// textBoxUsageIntegral
			// 
			this.textBoxUsageIntegral.Enabled = false;
			this.textBoxUsageIntegral.Location = new System.Drawing.Point(282, 336);
			this.textBoxUsageIntegral.Name = "textBoxUsageIntegral";
			this.textBoxUsageIntegral.Size = new System.Drawing.Size(142, 21);
			this.textBoxUsageIntegral.TabIndex = 212;
			this.textBoxUsageIntegral.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.textBoxUsageIntegral.TextChanged += new System.EventHandler(this.textBoxUsageIntegral_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(219, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(58, 23);
			this.label4.TabIndex = 162;
			this.label4.Text = "当前等级";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(9, 338);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(58, 17);
			this.label10.TabIndex = 163;
			this.label10.Text = "当前积分";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(134, 515);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 245;
			this.buttonSaveQuit.Text = "保存并退出&S";
			this.buttonSaveQuit.MouseLeave += new System.EventHandler(this.buttonSaveQuit_MouseLeave);
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			this.buttonSaveQuit.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonSaveQuit_MouseMove);
			this.buttonSaveQuit.MouseHover += new System.EventHandler(this.buttonSaveQuit_MouseHover);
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
			this.groupBox2.Location = new System.Drawing.Point(20, 87);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(435, 403);
			this.groupBox2.TabIndex = 242;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(9, 209);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(57, 23);
			this.label9.TabIndex = 159;
			this.label9.Text = "手机电话";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMobTel
			// 
			this.textBoxMobTel.Location = new System.Drawing.Point(71, 211);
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
			this.comboBoxTitle.Location = new System.Drawing.Point(282, 120);
			this.comboBoxTitle.Name = "comboBoxTitle";
			this.comboBoxTitle.Size = new System.Drawing.Size(142, 20);
			this.comboBoxTitle.TabIndex = 100;
			this.comboBoxTitle.SelectedIndexChanged += new System.EventHandler(this.comboBoxTitle_SelectedIndexChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(223, 119);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(49, 23);
			this.label8.TabIndex = 158;
			this.label8.Text = "称谓";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(219, 39);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 22);
			this.label3.TabIndex = 155;
			this.label3.Text = "确认密码";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPassword2
			// 
			this.textBoxPassword2.Enabled = false;
			this.textBoxPassword2.Location = new System.Drawing.Point(282, 40);
			this.textBoxPassword2.Name = "textBoxPassword2";
			this.textBoxPassword2.PasswordChar = '*';
			this.textBoxPassword2.Size = new System.Drawing.Size(142, 21);
			this.textBoxPassword2.TabIndex = 80;
			this.textBoxPassword2.TextChanged += new System.EventHandler(this.textBoxPassword2_TextChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(9, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 22);
			this.label2.TabIndex = 153;
			this.label2.Text = "消费密码";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxPassword
			// 
			this.textBoxPassword.Enabled = false;
			this.textBoxPassword.Location = new System.Drawing.Point(71, 40);
			this.textBoxPassword.Name = "textBoxPassword";
			this.textBoxPassword.PasswordChar = '*';
			this.textBoxPassword.Size = new System.Drawing.Size(142, 21);
			this.textBoxPassword.TabIndex = 70;
			this.textBoxPassword.TextChanged += new System.EventHandler(this.textBoxPassword_TextChanged);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(9, 16);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(57, 22);
			this.label26.TabIndex = 8;
			this.label26.Text = "会员姓名";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMemberName
			// 
			this.textBoxMemberName.Location = new System.Drawing.Point(71, 17);
			this.textBoxMemberName.Name = "textBoxMemberName";
			this.textBoxMemberName.Size = new System.Drawing.Size(142, 21);
			this.textBoxMemberName.TabIndex = 50;
			this.textBoxMemberName.TextChanged += new System.EventHandler(this.textBoxMemberName_TextChanged);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(9, 140);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(57, 23);
			this.label24.TabIndex = 124;
			this.label24.Text = "入会日期";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(71, 290);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(353, 21);
			this.textBoxAddress.TabIndex = 190;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
			// 
			// textBoxMSN
			// 
			this.textBoxMSN.Location = new System.Drawing.Point(71, 188);
			this.textBoxMSN.Name = "textBoxMSN";
			this.textBoxMSN.Size = new System.Drawing.Size(142, 21);
			this.textBoxMSN.TabIndex = 160;
			this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN_TextChanged);
			// 
			// comboBoxSex
			// 
			this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSex.FormattingEnabled = true;
			this.comboBoxSex.Items.AddRange(new object[] {
															 "尚未选择",
															 "男",
															 "女"});
			this.comboBoxSex.Location = new System.Drawing.Point(71, 120);
			this.comboBoxSex.Name = "comboBoxSex";
			this.comboBoxSex.Size = new System.Drawing.Size(142, 20);
			this.comboBoxSex.TabIndex = 90;
			this.comboBoxSex.SelectedIndexChanged += new System.EventHandler(this.comboBoxSex_SelectedIndexChanged);
			// 
			// textBoxPostCode
			// 
			this.textBoxPostCode.Location = new System.Drawing.Point(71, 313);
			this.textBoxPostCode.Name = "textBoxPostCode";
			this.textBoxPostCode.Size = new System.Drawing.Size(142, 21);
			this.textBoxPostCode.TabIndex = 200;
			this.textBoxPostCode.TextChanged += new System.EventHandler(this.textBoxPostCode_TextChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(219, 16);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(58, 23);
			this.label22.TabIndex = 125;
			this.label22.Text = "身份证号";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerBirthday
			// 
			this.dateTimePickerBirthday.Location = new System.Drawing.Point(282, 142);
			this.dateTimePickerBirthday.Name = "dateTimePickerBirthday";
			this.dateTimePickerBirthday.Size = new System.Drawing.Size(142, 21);
			this.dateTimePickerBirthday.TabIndex = 120;
			this.dateTimePickerBirthday.ValueChanged += new System.EventHandler(this.dateTimePickerBirthday_ValueChanged);
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(71, 165);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(142, 21);
			this.textBoxEmail.TabIndex = 140;
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(9, 163);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(57, 23);
			this.label19.TabIndex = 34;
			this.label19.Text = "Email";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxID
			// 
			this.textBoxID.Location = new System.Drawing.Point(282, 17);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new System.Drawing.Size(142, 21);
			this.textBoxID.TabIndex = 60;
			this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
			// 
			// dateTimePickerJoinDate
			// 
			this.dateTimePickerJoinDate.Location = new System.Drawing.Point(71, 142);
			this.dateTimePickerJoinDate.Name = "dateTimePickerJoinDate";
			this.dateTimePickerJoinDate.Size = new System.Drawing.Size(142, 21);
			this.dateTimePickerJoinDate.TabIndex = 110;
			this.dateTimePickerJoinDate.ValueChanged += new System.EventHandler(this.dateTimePickerJoinDate_ValueChanged);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(9, 117);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(57, 23);
			this.label7.TabIndex = 129;
			this.label7.Text = "性别";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(220, 187);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(58, 23);
			this.label14.TabIndex = 106;
			this.label14.Text = "座机电话";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxTel
			// 
			this.textBoxTel.Location = new System.Drawing.Point(282, 188);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(142, 21);
			this.textBoxTel.TabIndex = 170;
			this.textBoxTel.TextChanged += new System.EventHandler(this.textBoxTel_TextChanged);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(9, 312);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(57, 23);
			this.label25.TabIndex = 48;
			this.label25.Text = "邮政编码";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(9, 288);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(57, 23);
			this.label11.TabIndex = 107;
			this.label11.Text = "邮政地址";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(223, 141);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(49, 23);
			this.label12.TabIndex = 127;
			this.label12.Text = "生日";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(9, 186);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(57, 23);
			this.label5.TabIndex = 131;
			this.label5.Text = "MSN";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxQQ
			// 
			this.textBoxQQ.Location = new System.Drawing.Point(282, 165);
			this.textBoxQQ.Name = "textBoxQQ";
			this.textBoxQQ.Size = new System.Drawing.Size(142, 21);
			this.textBoxQQ.TabIndex = 150;
			this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(225, 164);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(47, 23);
			this.label6.TabIndex = 130;
			this.label6.Text = "QQ号";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.textBoxMID);
			this.groupBox1.Controls.Add(this.label27);
			this.groupBox1.Controls.Add(this.comboBoxMemberLevel);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Location = new System.Drawing.Point(20, 31);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(435, 48);
			this.groupBox1.TabIndex = 241;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// textBoxMID
			// 
			this.textBoxMID.Location = new System.Drawing.Point(71, 19);
			this.textBoxMID.Name = "textBoxMID";
			this.textBoxMID.Size = new System.Drawing.Size(142, 21);
			this.textBoxMID.TabIndex = 20;
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 18);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(58, 23);
			this.label27.TabIndex = 110;
			this.label27.Text = "会员编号";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(165, 4);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 23);
			this.label1.TabIndex = 243;
			this.label1.Text = "会员基本信息";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(18, 493);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(197, 12);
			this.label18.TabIndex = 247;
			this.label18.Text = "注：使用本功能时必须连通互联网。";
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(370, 515);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(56, 16);
			this.labelKeyTip.TabIndex = 248;
			this.labelKeyTip.Text = "Ctrl+Z";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.labelKeyTip.Visible = false;
			// 
			// FormPOSAddMember
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(474, 545);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.label18);
			this.Controls.Add(this.buttonCancelQuit);
			this.Controls.Add(this.buttonSaveQuit);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormPOSAddMember";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "新增会员";
			this.Activated += new System.EventHandler(this.FormPOSAddMember_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPOSAddMember_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPOSAddMember_KeyDown);
			this.Load += new System.EventHandler(this.FormPOSAddMember_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		
		#region 方法
		//==========================================================
		public FormPOSAddMember(string MID)
		{
			InitializeComponent();
			
			// Only stored here; the text box is filled later in the first Activated, after the
			// controls exist and are shown.
			OperatingMemberID = MID;
		}
		//==========================================================
		
		//==========================================================
		public FormPOSAddMember(string MID, bool insertLocal)
		{
			InitializeComponent();
			
			OperatingMemberID = MID;
			
			// When false, a successful FormMain.MemberBaseInfo.Add alone counts as a successful
			// save.
			InsertLocal = insertLocal;
		}
		//==========================================================

		#endregion

		//==========================================================
		private void FormPOSAddMember_Load(object sender, System.EventArgs e)
		{
			// Clears the selection published to FormMain, so a caller that reads it after the
			// dialog closes without saving sees empty strings rather than an earlier member.
			ClassLibraryCommon.ClassInterface.SetImeToHangul(this.Controls);
		    
		    FormMain.ChoosedMemberID = "";
			FormMain.ChoosedMemberName = "";
			FormMain.ChoosedMemberLevel = "";
		}
		//==========================================================
		
		//==========================================================
		private void FormPOSAddMember_Activated(object sender, System.EventArgs e)
		{
			// The first pass sets the defaults that the designer does not set, so later
			// activations leave the user's edits alone.
			if (FirstActiced)
			{
				FirstActiced = false;
				
				textBoxMID.Text = OperatingMemberID;
				
				// LoadMemberLevel may close the form when no levels exist; the lines after it
				// still run in that case.
				LoadMemberLevel();
				
				// Index 0 is rejected by CheckData, so index 1 is the first level that can be
				// saved.
				if (comboBoxMemberLevel.Items.Count > 1)
				{
					comboBoxMemberLevel.SelectedIndex = 1;
				}
				
				comboBoxSex.SelectedIndex = 0;

				comboBoxTitle.SelectedIndex = 0;
				
				// Setting SelectedIndex above raised the change handlers, which set DataModified.
				// Without this reset, closing an untouched form would ask to save.
				DataModified = false;
				
				textBoxMemberName.Focus();
			}
		}
		//==========================================================

		//==========================================================
		private void LoadMemberLevel()
		{			
			//----------------------------------------------------------
			string ErrorMessage = "";
			// Load reports failure by returning false and filling ErrorMessage; FillComboBox then
			// refills comboBoxMemberLevel from the loaded levels.
			if (FormMain.MemberLevel.Load(ref ErrorMessage))
			{
				FormMain.MemberLevel.FillComboBox(ref comboBoxMemberLevel, 1);
				
				// More than one item means at least one real level besides the entry at index 0.
				if (comboBoxMemberLevel.Items.Count > 1)
				{
					comboBoxMemberLevel.SelectedIndex = 1;
				}
				else
				{
					MessageBox.Show(this, "您现在尚未设置任何会员等级，您还不能新增会员基本信息。" + "\n\n" +
						"请您先设置会员等级信息。",
						"会员等级信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
						
					// Cleared before Close so that FormClosing does not ask to save a form that
					// cannot be saved.
					DataModified = false;
					
					this.Close();
				}
			}
			else
			{
				// On a load failure the form stays open; the level box then keeps whatever items
				// it already had.
				ErrorMessage += "错误代码：0702131606。装载会员等级列表失败。" + "\n";
				
				MessageBox.Show(this, ErrorMessage,
					"装载会员等级列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}
		//==========================================================

		//==========================================================
		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{
			// CheckData returns an empty string when every check passes, and otherwise a list of
			// problems.
			string ErrorMessage = CheckData();
			
			if (ErrorMessage == "")
			{
				// The wait message is shown only around the save and is hidden on both branches
				// before any message box or Close.
				ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");
				WaitMessage.Show();
				
				if (SaveMemberBaseInfoBaseInfo(ref ErrorMessage))
				{
					WaitMessage.Hide();
					
					// These FormMain fields are how the caller learns which member was just
					// created.
					FormMain.ChoosedMemberID = textBoxMID.Text.Trim();
					
					FormMain.ChoosedMemberName = textBoxMemberName.Text.Trim();
					
					FormMain.ChoosedMemberLevel = comboBoxMemberLevel.Text.Trim();
					
					// After a successful save DataModified is false, so the FormClosing this
					// triggers closes without a prompt.
					this.Close();
				}
				else
				{
					WaitMessage.Hide();
					
					ErrorMessage += "错误代码：0702131645。保存会员基本信息失败" + "\n";
			
					MessageBox.Show(this, ErrorMessage,
						"保存会员基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				// Focus goes back to the member ID box whichever check failed, because the ID is
				// the only required text field.
				MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);	
				textBoxMID.SelectAll();
				textBoxMID.Focus();
			}
		}
		//==========================================================	

		//==========================================================
		private bool SaveMemberBaseInfoBaseInfo(ref string ErrorMessage)
		{
			// Wraps InsertMemberBaseInfo; both the save button and the closing prompt go through
			// here.
			bool blSucceed = false;
			
			if (InsertMemberBaseInfo(ref ErrorMessage))
			{
				blSucceed = true;
			}
			
			// DataModified stays true after a failed save, so a later close still asks about the
			// unsaved data.
			DataModified = !(blSucceed);
			
			return blSucceed;
		}
		//==========================================================
		
		//==========================================================
		private bool InsertMemberBaseInfo(ref string ErrorMessage)
		{
			// Reads every field from the controls, trims text, maps placeholder choices to empty
			// strings, then adds the member remotely and, if InsertLocal, locally.
			bool blSucceed = false;
			
			string MID = textBoxMID.Text.Trim();
			string MemberName = textBoxMemberName.Text.Trim();
			string Password = textBoxPassword.Text.Trim();
			string ID = textBoxID.Text.Trim();
			string Sex = comboBoxSex.Text.Trim();
			
			// The placeholder entry at index 0 is stored as an empty string, not as its text.
			if (Sex == "尚未选择")
			{
				Sex = "";
			}
			
			string Title = comboBoxTitle.Text.Trim();
			
			if (Title == "尚未选择")
			{
				Title = "";
			}
			
			// The pickers' values include the time of day; the local insert keeps only the date,
			// while Add receives the full value.
			DateTime JoinDate = dateTimePickerJoinDate.Value;
			
			DateTime Birthday = dateTimePickerBirthday.Value;
			
			string Email = textBoxEmail.Text.Trim();
			string QQ = textBoxQQ.Text.Trim();
			string MSN = textBoxMSN.Text.Trim();
			string Tel = textBoxTel.Text.Trim();
			string MobTel = textBoxMobTel.Text.Trim();
			string PostCode = textBoxPostCode.Text.Trim();
			string Address = textBoxAddress.Text.Trim();
			// Both point totals always start at 0; the two disabled point boxes are never read.
			int CurrentIntegral = 0;
			int UsageIntegral = 0;
			string MemberLevel = comboBoxMemberLevel.Text.Trim();
			
			// Either placeholder text is saved as an empty level.
			if (MemberLevel == "- 请输入或选择-" ||
				MemberLevel == "- 请选择 -")
			{
				MemberLevel = "";
			}
			
			// The spelling code is built from the trimmed name and capped at 20 characters; for
			// example, a 26-character code keeps only its first 20.
			string MemberSpell = ClassLibraryCommon.ClassData.MakeSpellCode(textBoxMemberName.Text.Trim(), false, false, true);
			
            if (MemberSpell.Length > 20)
            {
            	MemberSpell = MemberSpell.Substring(0, 20);
            }
            
			string Memo = richTextBoxMemo.Text.Trim();
			
			
			// Add must succeed before the local insert is tried. A failed local insert makes this
			// method return false even though Add has already returned true.
			if (FormMain.MemberBaseInfo.Add(MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, 
							Email, QQ, MSN, Tel, MobTel, PostCode, Address, CurrentIntegral, UsageIntegral,
							MemberLevel, Memo, MemberSpell, ref ErrorMessage))
			{
				// 直接保存在本地数据库中
				if (InsertLocal)
				{
					// The user information string from SystemParameter is parsed by ClassUserInfo
					// to supply the UserID column of the local row.
					if (InsertMemberBaseInfoIntoLocalDatabase(FormMain.SystemParameter.UserInfoString, MID, MemberName, 
								Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel,
								PostCode, Address, MemberLevel, Memo, ref ErrorMessage))
					{
						blSucceed = true;
					}	
				}
				else
				{
					blSucceed = true;	
				}
			}
			
			return blSucceed;
		}
		//==========================================================
		
		//==========================================================
		public bool InsertMemberBaseInfoIntoLocalDatabase(string UserInfoString, string MID, string MemberName, 
					string Password, string ID, string Sex, string Title, DateTime JoinDate, DateTime Birthday, 
					string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, 
					string Address, string MemberLevel, string Memo, ref string ErrorMessage)
		{
			// Inserts one member row into the local database with a parameterized OLE DB INSERT.
			// It returns true only if ExecuteNonQuery completes; OLE DB errors are appended to
			// ErrorMessage.
			bool blSucceed = false;
			
			ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);
			
			try
			{
				OleDbConnection ObjectConnection = new OleDbConnection(FormMain.LocalConnectionString);

				// OLE DB binds "?" placeholders by position, not by name. The 18 parameters below
				// must stay in the same order as the columns, and the two point columns and the
				// member flag are written as literals.
				string QueryString = "INSERT INTO 往来单位基本信息 ( 用户编号, 往来单位名称, " +
										"姓名, 密码, 身份证号, 性别, " +
										"称谓, 入会日期, 生日, email, " +
										"QQ, MSN, 联系电话, 手机电话, " + 
										"邮政编码, 邮政地址, 当前总积分, 当前可用积分, " +
										"当前等级, 说明, 是否为会员) " +
										"VALUES ( ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, " +
										"?, ?, ?, ?, ?, ?, 0, 0, ?, ?, '是')";
										
				OleDbCommand ObjectCommand = new OleDbCommand(QueryString, ObjectConnection);
				// Null strings are replaced by empty strings so that every placeholder receives a
				// value.
				ObjectCommand.Parameters.AddWithValue("@UserID", UserInfo.UserID ?? "");
				ObjectCommand.Parameters.AddWithValue("@MID", MID ?? "");
				ObjectCommand.Parameters.AddWithValue("@MemberName", MemberName ?? "");
				ObjectCommand.Parameters.AddWithValue("@Password", Password ?? "");
				ObjectCommand.Parameters.AddWithValue("@ID", ID ?? "");
				ObjectCommand.Parameters.AddWithValue("@Sex", Sex ?? "");
				ObjectCommand.Parameters.AddWithValue("@Title", Title ?? "");
				// Both dates are typed explicitly as OleDbType.Date and reduced to midnight with
				// .Date.
				ObjectCommand.Parameters.Add("@JoinDate", OleDbType.Date).Value = JoinDate.Date;
				ObjectCommand.Parameters.Add("@Birthday", OleDbType.Date).Value = Birthday.Date;
				ObjectCommand.Parameters.AddWithValue("@Email", Email ?? "");
				ObjectCommand.Parameters.AddWithValue("@QQ", QQ ?? "");
				ObjectCommand.Parameters.AddWithValue("@MSN", MSN ?? "");
				ObjectCommand.Parameters.AddWithValue("@Tel", Tel ?? "");
				ObjectCommand.Parameters.AddWithValue("@MobTel", MobTel ?? "");
				ObjectCommand.Parameters.AddWithValue("@PostCode", PostCode ?? "");
				ObjectCommand.Parameters.AddWithValue("@Address", Address ?? "");
				ObjectCommand.Parameters.AddWithValue("@MemberLevel", MemberLevel ?? "");
				ObjectCommand.Parameters.AddWithValue("@Memo", Memo ?? "");
				// The connection is opened just before the single command and closed right after
				// it.
				ObjectCommand.Connection.Open();

				ObjectCommand.ExecuteNonQuery();

				ObjectCommand.Connection.Close();
				
				blSucceed = true;
			}
			catch (System.Data.OleDb.OleDbException OleDbError)
			{
				// Each entry in the exception's Errors collection adds an index, message and
				// source block; exceptions of other types are not caught here.
				for (int i = 0; i < OleDbError.Errors.Count; i++)
				{
					ErrorMessage = ErrorMessage + 
								"Index #" + i + "\n" +
				                "Message: " + OleDbError.Errors[i].Message + "\n" +
				                "Source: " + OleDbError.Errors[i].Source + "\n";
				}
				
				ErrorMessage += "错误代码：0702131709。在本地数据库新增会员基本信息失败。" + "\n";
			}
			
			return blSucceed;
		}
		//==========================================================
		
		//==========================================================
		private string CheckData()
		{
			// Problems are appended after a header line; if nothing was appended, the header alone
			// is cleared to "" so that callers can test for success.
			string ErrorString = "";
			string ReturnValue = "请检查以下项目：" + "\n";
				
			if (textBoxMID.Text.Trim() != "")
			{
				// The duplicate lookup runs only when the ID differs from the caller's ID; for
				// example, "m001" against a caller's "M001" is treated as the same ID and skipped.
				if (OperatingMemberID.Trim().ToUpper() != textBoxMID.Text.Trim().ToUpper())
				{
					if (MemberIDDuplicate(textBoxMID.Text.Trim(), ref ErrorString))
					{
						ReturnValue += "会员编号 “" + textBoxMID.Text.Trim() + "” 已经存在，请重新输入。" + "\n";
					}
					else
					{
						// The lookup returned false but produced text, which means the check
						// itself failed rather than finding a duplicate.
						if (ErrorString != "")
						{
							ReturnValue += "检查会员编号失败，请参考以下信息：" + "\n" + ErrorString + "\n";
						}
					}
				}
			}
			else
			{
				ReturnValue += "会员编号不能为空。" + "\n";
			}
			
			// Reset so that lookup errors are not reported again. From here ErrorString collects
			// the length checks, which are appended at the end.
			ErrorString = "";
			// Each length check receives ErrorString by reference, with the field's limit and its
			// display name.
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMID.Text.Trim(),
				50, "会员编号", ref ErrorString);
				
			// Index 0 is the placeholder entry, so an actual level must be chosen.
			if (comboBoxMemberLevel.SelectedIndex == 0)
			{
				ReturnValue += "您必须选择一个会员等级。" + "\n";
			}
			
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMemberName.Text.Trim(),
				10, "会员姓名", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxID.Text.Trim(),
				25, "身份证号", ref ErrorString);
				
				
			string Password = textBoxPassword.Text.Trim();
			
			// The two password boxes are compared after trimming; the length limit is checked only
			// when they match.
			if (Password != textBoxPassword2.Text.Trim())
			{
				ReturnValue += "您必须选择一个会员等级。" + "\n";
			}
			else
			{
				ClassLibraryCommon.ClassData.CheckStringLength(Password,
					50, "消费密码", ref ErrorString);	
			}
			
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxEmail.Text.Trim(),
				50, "Email", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxQQ.Text.Trim(),
				25, "QQ", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMSN.Text.Trim(),
				50, "MSN", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxTel.Text.Trim(),
				50, "座机电话", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxMobTel.Text.Trim(),
				50, "手机电话", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxAddress.Text.Trim(),
				200, "邮政地址", ref ErrorString);
				
			ClassLibraryCommon.ClassData.CheckStringLength(textBoxPostCode.Text.Trim(),
				10, "邮政编码", ref ErrorString);
				
			string Memo = richTextBoxMemo.Text.Trim();
				
			ClassLibraryCommon.ClassData.CheckStringLength(Memo,
					200, "说明", ref ErrorString);
			
			if (ErrorString != "")
			{
				ReturnValue += ErrorString;
			}

			// Example: when every check passes, ReturnValue is still just the header, so an empty
			// string is returned.
			if (ReturnValue == "请检查以下项目：" + "\n")
			{
				ReturnValue = "";
			}
			
			return ReturnValue;
		}
		//==========================================================
		
		//==========================================================
		bool MemberIDDuplicate(string MemberID, ref string ErrorMessage)
		{
			// Delegates the existence check to FormMain.MemberBaseInfo, which reports lookup
			// failures through ErrorMessage.
			return FormMain.MemberBaseInfo.MemberIDExist(MemberID, ref ErrorMessage);
		}
		//==========================================================
	
		//==========================================================
		private void comboBoxMemberLevel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Like each change handler below, this only marks the form as modified so that
			// FormClosing will prompt.
			DataModified = true;
		}
		//==========================================================

		//==========================================================
		private void textBoxMemberName_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxID_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxPassword_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxPassword2_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void comboBoxSex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void comboBoxTitle_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void dateTimePickerJoinDate_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void dateTimePickerBirthday_ValueChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxEmail_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxQQ_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxMSN_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxTel_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxMobTel_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxPostCode_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxIntegral_TextChanged(object sender, System.EventArgs e)
		{
			// This box is disabled, so only code can change its text and raise this handler.
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void textBoxUsageIntegral_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		
		//==========================================================
		private void richTextBoxMemo_TextChanged(object sender, System.EventArgs e)
		{
			DataModified = true;
		}
		//==========================================================
		//==========================================================
		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{
			// Clears the published selection before closing. FormClosing still asks to save if
			// edits were made, and choosing Yes there publishes the member again.
			FormMain.ChoosedMemberID = "";
			FormMain.ChoosedMemberName = "";
			FormMain.ChoosedMemberLevel = "";
			
			this.Close();
		}
		//==========================================================
		
		//==========================================================
		private void FormPOSAddMember_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Yes validates and saves, keeping the form open if either step fails. No discards the
			// edits and clears the selection. Cancel, or closing the prompt, keeps the form open.
			if (DataModified)
			{
				DialogResult ReturnValue = MessageBox.Show(this, "数据尚未保存，是否保存对数据的修改？", "确认", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				
				if (ReturnValue == DialogResult.Yes)
				{
					string ErrorMessage = CheckData();
				
					if (ErrorMessage == "")
					{
						ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在保存数据，请稍候......");

						if (SaveMemberBaseInfoBaseInfo(ref ErrorMessage))
						{
							FormMain.ChoosedMemberID = textBoxMID.Text.Trim();
					
							FormMain.ChoosedMemberName = textBoxMemberName.Text.Trim();
					
							FormMain.ChoosedMemberLevel = comboBoxMemberLevel.Text.Trim();
						}
						else
						{
							ErrorMessage += "错误代码：0702131642。保存会员基本信息信息失败。" + "\n";
			
							MessageBox.Show(this, ErrorMessage,
								"保存会员基本信息信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
								
							// Cancelling the close leaves the user's input in place so that it can
							// be corrected.
							e.Cancel = true;
						}
					
						WaitMessage.Hide();
					}
					else
					{
						MessageBox.Show(this, ErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);	
						// Invalid data also cancels the close, so the user can fix the fields
						// shown in the message.
						e.Cancel = true;
					}	
				}
				else if (ReturnValue == DialogResult.No)
				{
					FormMain.ChoosedMemberID = "";
					FormMain.ChoosedMemberName = "";
					FormMain.ChoosedMemberLevel = "";
				}
				else
				{
					// Any answer other than Yes or No keeps the form open.
					e.Cancel = true;
				}				
			}
		}
		//==========================================================

		//==========================================================
		private void FormPOSAddMember_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				// Enter is turned into Tab, moving the focus to the next control in tab order
				// instead of triggering a button.
				System.Windows.Forms.SendKeys.Send("{TAB}");
			}
		}
		//==========================================================

		//==========================================================
		private void buttonSaveQuit_MouseHover(object sender, System.EventArgs e)
		{
			// The hint appears 20 pixels to the right of the last recorded mouse point; for
			// example, MouseX 144 places it at Left 164.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY ;
			labelKeyTip.Text = "Alt+S";
			labelKeyTip.Show();	
		}
		//==========================================================

		//==========================================================
		private void buttonSaveQuit_MouseLeave(object sender, System.EventArgs e)
		{
			// Hiding on leave keeps the shared hint label from staying on screen after the pointer
			// moves away.
			labelKeyTip.Hide();
		}
		//==========================================================
		
		//==========================================================
		private void buttonSaveQuit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// e.X and e.Y are relative to the button, so adding its Left and Top converts them to
			// form coordinates. With Left 134, Top 515 and e at (10, 5), the result is (144, 520).
			MouseX = e.X + this.buttonSaveQuit.Left ;
			MouseY = e.Y + this.buttonSaveQuit.Top ;
		}
		//==========================================================

		//==========================================================
		private void buttonCancelQuit_MouseHover(object sender, System.EventArgs e)
		{
			// Uses the same shared label as the save button, with only its text changed.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY ;
			labelKeyTip.Text = "Alt+C";
			labelKeyTip.Show();			
		}
		//==========================================================
		//==========================================================
		private void buttonCancelQuit_MouseLeave(object sender, System.EventArgs e)
		{
			// Both buttons hide the same label on leave.
			labelKeyTip.Hide();
		}
		//==========================================================
		
		//==========================================================
		private void buttonCancelQuit_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// For this button, Left is 247: e.X 10 gives MouseX 257, and the hover places the hint
			// at 277.
			MouseX = e.X + this.buttonCancelQuit.Left ;
			MouseY = e.Y + this.buttonCancelQuit.Top ;
		}
		//==========================================================
	}
}
