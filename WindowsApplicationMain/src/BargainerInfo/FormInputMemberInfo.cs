using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ClassLibraryCommon;

namespace WindowsApplicationMain.BargainerInfo
{
	/// <summary>
	/// 会员基本信息录入窗口
	/// </summary>
	public class FormInputMemberInfo : System.Windows.Forms.Form
	{
		/// <summary>
		/// Dispose checks this container for null before disposing it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label label23;
		private System.Windows.Forms.Button buttonSaveQuit;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox textBoxPostCode;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.TextBox textBoxEmail;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.TextBox textBoxTel;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox textBoxAddress;
		private System.Windows.Forms.TextBox textBoxID;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox comboBoxSex;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxName;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBoxMemberID;
		private System.Windows.Forms.Button buttonCheckBargainerNameDup;
		private System.Windows.Forms.Button buttonCancelQuit;
		private System.Windows.Forms.Button buttonSaveNew;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker dateTimePickerBirthday;
		private System.Windows.Forms.DateTimePicker dateTimePickerJoinDate;
		private System.Windows.Forms.Button buttonAutoID;
		private System.Windows.Forms.TextBox textBoxMSN;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox textBoxQQ;
		private System.Windows.Forms.Label label4;

		// 父窗口对象
		private FormBargainer ParentWindow;
		/// <summary>
		/// Set by every field change handler and cleared after the first-activation setup and after
		/// a successful save; FormClosing reads it to decide whether to ask about unsaved data.
		/// </summary>
		private bool DataModified;
		
		/// <summary>
		/// Clean up any resources being used.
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
			// Called whether or not disposing is true, so the base Form always runs its own
			// cleanup.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputMemberInfo));
			this.label23 = new System.Windows.Forms.Label();
			this.buttonSaveQuit = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.textBoxMSN = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.textBoxQQ = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.dateTimePickerBirthday = new System.Windows.Forms.DateTimePicker();
			this.dateTimePickerJoinDate = new System.Windows.Forms.DateTimePicker();
			this.textBoxPostCode = new System.Windows.Forms.TextBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.textBoxEmail = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.textBoxTel = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.textBoxAddress = new System.Windows.Forms.TextBox();
			this.textBoxID = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.comboBoxSex = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxName = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonAutoID = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.textBoxMemberID = new System.Windows.Forms.TextBox();
			this.buttonCheckBargainerNameDup = new System.Windows.Forms.Button();
			this.buttonCancelQuit = new System.Windows.Forms.Button();
			this.buttonSaveNew = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(223, 12);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(37, 23);
			this.label23.TabIndex = 105;
			this.label23.Text = "性别";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// buttonSaveQuit
			// 
			this.buttonSaveQuit.Location = new System.Drawing.Point(181, 268);
			this.buttonSaveQuit.Name = "buttonSaveQuit";
			this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveQuit.TabIndex = 34;
			this.buttonSaveQuit.Text = "保存并退出";
			this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.textBoxMSN);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.textBoxQQ);
			this.groupBox2.Controls.Add(this.label4);
			this.groupBox2.Controls.Add(this.dateTimePickerBirthday);
			this.groupBox2.Controls.Add(this.dateTimePickerJoinDate);
			this.groupBox2.Controls.Add(this.label23);
			this.groupBox2.Controls.Add(this.textBoxPostCode);
			this.groupBox2.Controls.Add(this.label21);
			this.groupBox2.Controls.Add(this.label20);
			this.groupBox2.Controls.Add(this.textBoxEmail);
			this.groupBox2.Controls.Add(this.label19);
			this.groupBox2.Controls.Add(this.textBoxTel);
			this.groupBox2.Controls.Add(this.label17);
			this.groupBox2.Controls.Add(this.label16);
			this.groupBox2.Controls.Add(this.textBoxAddress);
			this.groupBox2.Controls.Add(this.textBoxID);
			this.groupBox2.Controls.Add(this.label10);
			this.groupBox2.Controls.Add(this.label8);
			this.groupBox2.Controls.Add(this.comboBoxSex);
			this.groupBox2.Controls.Add(this.label3);
			this.groupBox2.Controls.Add(this.textBoxName);
			this.groupBox2.Location = new System.Drawing.Point(14, 91);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(427, 171);
			this.groupBox2.TabIndex = 38;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "选填信息";
			// 
			// textBoxMSN
			// 
			this.textBoxMSN.Location = new System.Drawing.Point(72, 112);
			this.textBoxMSN.Name = "textBoxMSN";
			this.textBoxMSN.Size = new System.Drawing.Size(197, 21);
			this.textBoxMSN.TabIndex = 17;
			this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(6, 111);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(58, 23);
			this.label5.TabIndex = 109;
			this.label5.Text = "MSN";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxQQ
			// 
			this.textBoxQQ.Location = new System.Drawing.Point(269, 87);
			this.textBoxQQ.Name = "textBoxQQ";
			this.textBoxQQ.Size = new System.Drawing.Size(145, 21);
			this.textBoxQQ.TabIndex = 16;
			this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(222, 86);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(40, 23);
			this.label4.TabIndex = 107;
			this.label4.Text = "QQ号";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// dateTimePickerBirthday
			// 
			this.dateTimePickerBirthday.Location = new System.Drawing.Point(269, 61);
			this.dateTimePickerBirthday.Name = "dateTimePickerBirthday";
			this.dateTimePickerBirthday.Size = new System.Drawing.Size(145, 21);
			this.dateTimePickerBirthday.TabIndex = 13;
			this.dateTimePickerBirthday.ValueChanged += new System.EventHandler(this.dateTimePickerBirthday_ValueChanged);
			// 
			// dateTimePickerJoinDate
			// 
			this.dateTimePickerJoinDate.Location = new System.Drawing.Point(72, 37);
			this.dateTimePickerJoinDate.Name = "dateTimePickerJoinDate";
			this.dateTimePickerJoinDate.Size = new System.Drawing.Size(145, 21);
			this.dateTimePickerJoinDate.TabIndex = 7;
			this.dateTimePickerJoinDate.ValueChanged += new System.EventHandler(this.dateTimePickerJoinDate_ValueChanged);
			// 
			// textBoxPostCode
			// 
			this.textBoxPostCode.Location = new System.Drawing.Point(321, 112);
			this.textBoxPostCode.Name = "textBoxPostCode";
			this.textBoxPostCode.Size = new System.Drawing.Size(93, 21);
			this.textBoxPostCode.TabIndex = 18;
			this.textBoxPostCode.TextChanged += new System.EventHandler(this.textBoxPostCode_TextChanged);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(275, 112);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(40, 23);
			this.label21.TabIndex = 38;
			this.label21.Text = "邮编";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(223, 60);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(40, 23);
			this.label20.TabIndex = 36;
			this.label20.Text = "生日";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxEmail
			// 
			this.textBoxEmail.Location = new System.Drawing.Point(72, 87);
			this.textBoxEmail.Name = "textBoxEmail";
			this.textBoxEmail.Size = new System.Drawing.Size(145, 21);
			this.textBoxEmail.TabIndex = 15;
			this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
			// 
			// label19
			// 
			this.label19.Location = new System.Drawing.Point(6, 86);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(58, 23);
			this.label19.TabIndex = 34;
			this.label19.Text = "Email";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxTel
			// 
			this.textBoxTel.Location = new System.Drawing.Point(269, 37);
			this.textBoxTel.Name = "textBoxTel";
			this.textBoxTel.Size = new System.Drawing.Size(145, 21);
			this.textBoxTel.TabIndex = 9;
			this.textBoxTel.TextChanged += new System.EventHandler(this.textBoxTel_TextChanged);
			// 
			// label17
			// 
			this.label17.Location = new System.Drawing.Point(6, 60);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(58, 23);
			this.label17.TabIndex = 30;
			this.label17.Text = "身份证号";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(6, 36);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(58, 23);
			this.label16.TabIndex = 28;
			this.label16.Text = "入会日期";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxAddress
			// 
			this.textBoxAddress.Location = new System.Drawing.Point(72, 138);
			this.textBoxAddress.Name = "textBoxAddress";
			this.textBoxAddress.Size = new System.Drawing.Size(342, 21);
			this.textBoxAddress.TabIndex = 20;
			this.textBoxAddress.TextChanged += new System.EventHandler(this.textBoxAddress_TextChanged);
			// 
			// textBoxID
			// 
			this.textBoxID.Location = new System.Drawing.Point(72, 61);
			this.textBoxID.Name = "textBoxID";
			this.textBoxID.Size = new System.Drawing.Size(145, 21);
			this.textBoxID.TabIndex = 11;
			this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(6, 137);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(58, 23);
			this.label10.TabIndex = 11;
			this.label10.Text = "地址";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(223, 36);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(37, 23);
			this.label8.TabIndex = 9;
			this.label8.Text = "电话";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// comboBoxSex
			// 
			this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxSex.FormattingEnabled = true;
			this.comboBoxSex.Items.AddRange(new object[] {
            "尚未选择",
            "男",
            "女"});
			this.comboBoxSex.Location = new System.Drawing.Point(269, 13);
			this.comboBoxSex.Name = "comboBoxSex";
			this.comboBoxSex.Size = new System.Drawing.Size(145, 20);
			this.comboBoxSex.TabIndex = 5;
			this.comboBoxSex.SelectedIndexChanged += new System.EventHandler(this.comboBoxSex_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(6, 12);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(58, 23);
			this.label3.TabIndex = 4;
			this.label3.Text = "姓名";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxName
			// 
			this.textBoxName.Location = new System.Drawing.Point(72, 13);
			this.textBoxName.Name = "textBoxName";
			this.textBoxName.Size = new System.Drawing.Size(145, 21);
			this.textBoxName.TabIndex = 4;
			this.textBoxName.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.buttonAutoID);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.textBoxMemberID);
			this.groupBox1.Controls.Add(this.buttonCheckBargainerNameDup);
			this.groupBox1.Location = new System.Drawing.Point(14, 27);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(427, 56);
			this.groupBox1.TabIndex = 37;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "必填信息";
			// 
			// buttonAutoID
			// 
			this.buttonAutoID.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAutoID.ForeColor = System.Drawing.SystemColors.ControlText;
			this.buttonAutoID.Location = new System.Drawing.Point(223, 25);
			this.buttonAutoID.Name = "buttonAutoID";
			this.buttonAutoID.Size = new System.Drawing.Size(93, 23);
			this.buttonAutoID.TabIndex = 2;
			this.buttonAutoID.Text = "自动编号";
			this.buttonAutoID.UseVisualStyleBackColor = false;
			this.buttonAutoID.Click += new System.EventHandler(this.buttonAutoID_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(6, 24);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(58, 23);
			this.label2.TabIndex = 3;
			this.label2.Text = "会员编号";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// textBoxMemberID
			// 
			this.textBoxMemberID.Location = new System.Drawing.Point(72, 25);
			this.textBoxMemberID.Name = "textBoxMemberID";
			this.textBoxMemberID.Size = new System.Drawing.Size(145, 21);
			this.textBoxMemberID.TabIndex = 1;
			this.textBoxMemberID.TextChanged += new System.EventHandler(this.textBoxMemberID_TextChanged);
			// 
			// buttonCheckBargainerNameDup
			// 
			this.buttonCheckBargainerNameDup.BackColor = System.Drawing.SystemColors.Control;
			this.buttonCheckBargainerNameDup.ForeColor = System.Drawing.Color.Blue;
			this.buttonCheckBargainerNameDup.Location = new System.Drawing.Point(321, 25);
			this.buttonCheckBargainerNameDup.Name = "buttonCheckBargainerNameDup";
			this.buttonCheckBargainerNameDup.Size = new System.Drawing.Size(93, 23);
			this.buttonCheckBargainerNameDup.TabIndex = 3;
			this.buttonCheckBargainerNameDup.Text = "检查是否重复";
			this.buttonCheckBargainerNameDup.UseVisualStyleBackColor = false;
			this.buttonCheckBargainerNameDup.Click += new System.EventHandler(this.buttonCheckBargainerNameDup_Click);
			// 
			// buttonCancelQuit
			// 
			this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancelQuit.Location = new System.Drawing.Point(294, 268);
			this.buttonCancelQuit.Name = "buttonCancelQuit";
			this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
			this.buttonCancelQuit.TabIndex = 35;
			this.buttonCancelQuit.Text = "放弃并退出";
			this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
			// 
			// buttonSaveNew
			// 
			this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
			this.buttonSaveNew.Location = new System.Drawing.Point(70, 268);
			this.buttonSaveNew.Name = "buttonSaveNew";
			this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
			this.buttonSaveNew.TabIndex = 33;
			this.buttonSaveNew.Text = "保存并新增";
			this.buttonSaveNew.UseVisualStyleBackColor = false;
			this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
			// 
			// label1
			// 
			this.label1.BackColor = System.Drawing.SystemColors.Control;
			this.label1.Location = new System.Drawing.Point(155, 3);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(144, 23);
			this.label1.TabIndex = 36;
			this.label1.Text = "会员基本信息";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FormInputMemberInfo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancelQuit;
			this.ClientSize = new System.Drawing.Size(454, 297);
			this.Controls.Add(this.buttonSaveQuit);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.buttonCancelQuit);
			this.Controls.Add(this.buttonSaveNew);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormInputMemberInfo";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "新增会员基本信息";
			this.Activated += new System.EventHandler(this.FormInputMemberInfo_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputMemberInfo_FormClosing);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputMemberInfo_KeyDown);
			this.Load += new System.EventHandler(this.FormInputMemberInfo_Load);
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Activated fires each time the dialog regains focus, so this flag limits the load or
		/// auto-ID setup to the first activation.
		/// </summary>
		private bool FirstActive = true;
		/// <summary>
		/// Empty in add mode; in edit mode it holds the ID of the row being edited, and several
		/// methods compare it case-insensitively through ToUpper.
		/// </summary>
		private string OperatingBargainerName = "";

		public FormInputMemberInfo( FormBargainer FB , string BargainerName )
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// 
			ParentWindow = FB;
			// The mode stays fixed until the dialog closes, since no shown method that runs
			// reassigns this field.
			OperatingBargainerName = BargainerName;
		}

		private void FormInputMemberInfo_Load(object sender, System.EventArgs e)
		{
			ClassInterface.SetImeToHangul(this.Controls);
			// With KeyPreview on, the form's KeyDown handler sees keys before the focused control
			// does, and the Enter-to-Tab mapping depends on that.
			KeyPreview = true;
		}

		private void FormInputMemberInfo_Activated(object sender, System.EventArgs e)
		{
			if( FirstActive )
			{
				FirstActive = false;
				// Stays disabled until textBoxMemberID_TextChanged finds an ID that differs from
				// the one being edited.
				this.buttonCheckBargainerNameDup.Enabled = false;
				if( OperatingBargainerName != "" )
				{//装载会员基本信息
					this.Text = "修改会员基本信息";
					// Filling the controls fires their change handlers, which set DataModified and
					// enable the save buttons; the resets after this branch undo that.
					this.GetBargainerInfo();
					this.textBoxMemberID.Focus();
				}
				else
				{//自动产生一个会员编号
					// Index 0 is the "尚未选择" entry, so a new member starts with no sex chosen.
					this.comboBoxSex.SelectedIndex = 0;
					// The generated ID goes into textBoxMemberID, whose TextChanged also marks the
					// data modified until the reset below.
					this.buttonAutoID_Click( sender , e );
					this.textBoxName.Focus();
				}
				// These resets must come after loading or auto-ID, or the dialog would open
				// looking modified and prompt on an untouched close.
				this.DataModified = false;
				this.buttonSaveNew.Enabled = false;
				this.buttonSaveQuit.Enabled = false;
			}
		}

		/// <summary>
		/// 获取会员基本信息
		/// </summary>
		private void GetBargainerInfo()
		{
			//1.找数据集中对应的记录
			//1.1.寻找记录
			bool Found = false;
			// i is declared outside the loop so it still holds the matching row index after the
			// break.
			int i = 0;
			for( i = 0 ; i < FormMain.Bargainer.RowCount ; i++ )
			{
				// The match ignores letter case, so a name of "abc" finds a row stored as "ABC".
				if( this.OperatingBargainerName.ToUpper()
					== FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString().ToUpper() )
				{
					Found = true;
					break;
				}
			}
			if( Found == true )
			{
				//2.装载数据
				this.textBoxMemberID.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位名称"].ToString();
				this.textBoxName.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["往来单位简称"].ToString();
				// Sex is read from the "负责人" column: "男" selects index 1, "女" selects index 2, and
				// any other text, including empty, selects index 0. These indexes follow the order
				// of the list's items.
				string BargainerSex = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["负责人"].ToString();
				if( BargainerSex == "男")
				{
					comboBoxSex.SelectedIndex = 1;
				}
				else if( BargainerSex == "女" )
				{//也可以通过comboBoxSex.Text设置下拉框列表的值，会比较直观。
					comboBoxSex.SelectedIndex = 2;
				}
				else
				{
					comboBoxSex.SelectedIndex = 0;	//未定义
				}
				// The join date is stored as text in "账号"; empty text leaves the picker unchanged,
				// and other text goes through DateTime.Parse, which throws on text it cannot read.
				string JoinDate = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["账号"].ToString();
				if( JoinDate.Length > 0 )
				{
					dateTimePickerJoinDate.Value = DateTime.Parse( JoinDate );
				}
				this.textBoxID.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["税号"].ToString();
				this.textBoxTel.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["联系电话"].ToString();
				// The birthday is stored as text in "开户行" and handled the same way as the join
				// date.
				string Birthday = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["开户行"].ToString();
				if( Birthday.Length > 0 )
				{
					dateTimePickerBirthday.Value = DateTime.Parse( Birthday );
				}
				this.textBoxEmail.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["Email"].ToString();
				this.textBoxAddress.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["邮政地址"].ToString();
				this.textBoxPostCode.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["邮政编码"].ToString();
				this.textBoxQQ.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["传真"].ToString();
				this.textBoxMSN.Text = FormMain.Bargainer.BargainerListDS.Tables[0].Rows[i]["网址"].ToString();
			}
			else
			{
				// With no matching row, the dialog reports the failure and closes itself from
				// inside the Activated handler.
				MessageBox.Show( this , "装载会员基本信息失败，请向管理员汇报此问题。" , "装载会员基本信息失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
				this.Close();
			}
		}

		private void FormInputMemberInfo_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return) 
			{
				// Turns Enter into Tab, so Enter moves focus to the next control in tab order.
				SendKeys.Send("{TAB}"); //按下TAB键
			}
		}

		private void buttonCheckBargainerNameDup_Click(object sender, System.EventArgs e)
		{
			// 检查是否重复 按钮
			string ErrorString = "";
			string NewBargainerName = this.textBoxMemberID.Text.Trim();
			if( NewBargainerName != "" )
			{
				// The length limit here is 100, the same limit CheckData applies to the ID; the
				// code treats an ErrorString that is still empty as a pass.
				ClassData.CheckStringLength( NewBargainerName , 100 , "会员编号" , ref ErrorString );
				if( ErrorString == "" )
				{
					// The reserved word is compared exactly after trimming, so extra spaces around
					// it do not get past this check.
					if( NewBargainerName != "一般往来单位" )
					{
						// States "往来单位", "会员", "往来单位失效" and "会员失效" each reject the ID; any other
						// returned state is reported as valid.
						string BargainerNameState = FormMain.Bargainer.BargainerNameState( NewBargainerName , ref ErrorString );
						if( ErrorString == "" )
						{
							if (BargainerNameState == "往来单位"  )
							{
								MessageBox.Show(this, "您输入的会员编号 “" + NewBargainerName + "” 是一个正在使用的往来单位名称。系统不允许会员编号和往来单位名称重复（包括曾经使用的往来单位名称），请您重新输入一个会员编号。\n", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.textBoxID.SelectAll();
								this.textBoxID.Focus();
							}
							else if( BargainerNameState == "会员" )
							{
								MessageBox.Show(this, "您输入的会员编号 “" + NewBargainerName + "” 正在使用，请您重新输入一个会员编号。\n", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.textBoxID.SelectAll();
								this.textBoxID.Focus();
							}
							else if( BargainerNameState == "往来单位失效" )
							{
								MessageBox.Show(this, "您输入的会员编号 “" + NewBargainerName + "” 是一个曾经使用过的往来单位名称。系统不允许会员编号和往来单位名称重复（包括曾经使用的往来单位名称），请您重新输入一个会员编号。\n", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
								this.textBoxID.SelectAll();
								this.textBoxID.Focus();
							}
							else if( BargainerNameState == "会员失效" )
							{
								MessageBox.Show( this , "您输入的会员编号 “" + NewBargainerName + "” 是一个曾经使用过的会员编号，请您重新输入一个会员编号。\n" , "会员编号无效" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk);
								this.textBoxID.SelectAll();
								this.textBoxID.Focus();
							}
							else
							{
								MessageBox.Show( this , "您输入的会员编号 “" + NewBargainerName + "” 有效，您可以继续输入其它信息了。" , "会员编号有效" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
								this.textBoxID.Focus();
							}
						}
						else
						{
							MessageBox.Show( this , ErrorString , "往来单位名称检查失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
							this.textBoxID.SelectAll();
							this.textBoxID.Focus();
						}
					}
					else
					{
						MessageBox.Show(this, "您输入的会员编号 “一般往来单位” 为系统敏感词汇，禁止使用。请更换其他会员编号。\n", "往来单位名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						this.textBoxID.SelectAll();
						this.textBoxID.Focus();
					}
				}
				else
				{
					MessageBox.Show( this , ErrorString , "提示" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
				}
			}
			else
			{
				MessageBox.Show(this, "会员编号不能为空，请您输入会员编号。", "会员编号无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				this.textBoxMemberID.Focus();
			}
		}

		private bool DuplicateBargainerName( string BargainerName )
		{//检查在现有的往来单位列表中是否存在重复的往来单位名称
			return FormMain.Bargainer.BargainerNameExist( BargainerName );
		}

		private void buttonSaveNew_Click(object sender, System.EventArgs e)
		{// 保存并新增 按钮
			// CheckData returns an empty string only when every check passes; otherwise it returns
			// the whole message to show.
			string ErrorString = this.CheckData();
			if( ErrorString =="" )
			{
				//等待显示
				ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
				aClassWaitMessage.Show();
				if( this.SaveBargainerBaseInfo( ref ErrorString ) )
				{//保存成功
					aClassWaitMessage.Hide();
					// The order matters: clearing and auto-ID both fire change handlers, so the
					// buttons and DataModified must be reset after them.
					this.ClearInfo();
					this.buttonAutoID_Click( sender , e );//产生一个编号
					this.buttonSaveNew.Enabled = false;
					this.buttonSaveQuit.Enabled = false;
					this.textBoxName.Focus();
					this.DataModified = false;
				}
				else
				{//数据保存失败
					aClassWaitMessage.Hide();
					ErrorString = ErrorString + "错误代码：0504010238。保存会员基本信息失败。\n";
					MessageBox.Show( this , ErrorString , "保存会员基本信息失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
				}
			}
			else
			{
				MessageBox.Show( this , ErrorString , "提示" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
			}
		}

		private string CheckData()
		{//检查填写的信息是否符合要求
			// Collects both a failed state lookup and any length errors, which are then appended
			// to MsgAll.
			string ErrorString = "";

			string MsgAll = "请检查以下项目：\n";
			string BargainerName = this.textBoxMemberID.Text.Trim();
			if( BargainerName != "" )
			{
				if( BargainerName != "一般往来单位" )
				{
					// The state lookup runs only for a new or changed ID; in edit mode an ID
					// exactly equal to the original skips it.
					if( OperatingBargainerName != BargainerName )
					{
						string BargainerNameState = FormMain.Bargainer.BargainerNameState( BargainerName , ref ErrorString );
						if( ErrorString == "" )
						{
							if( BargainerNameState == "会员" )
							{
								MsgAll = MsgAll + "您输入的会员编号 “" + BargainerName + "” 已经存在，请您重新输入一个会员编号。\n";
							}
							else if( BargainerNameState == "往来单位" )
							{
								MsgAll = MsgAll + "您输入的会员编号 “" + BargainerName + "” 已经被系统中的一个往来单位使用。系统不允许会员和往来单位使用同样的编号，请您重新输入一个会员编号。\n";
							}
							else if( BargainerNameState == "会员失效" )
							{
								MsgAll = MsgAll + "您输入的会员编号 “" + BargainerName + "” 是一个曾经使用过的会员，请您重新输入一个会员编号。\n";
							}
							else if( BargainerNameState == "往来单位失效" )
							{
								MsgAll = MsgAll + "您输入的会员编号 “" + BargainerName + "” 是一个曾使用过的往来单位名称。系统不允许会员和往来单位使用同样的编号（包括曾经使用的往来单位名称），请您重新输入一个会员编号。\n";
							}
						}
						else
						{
							// The lookup error is moved into MsgAll and ErrorString is cleared, so
							// the length checks start empty and the error is not appended twice.
							MsgAll = MsgAll + ErrorString;
							ErrorString = "";
						}
					}
				}
				else
				{
					MsgAll = MsgAll + "您输入的会员编号 “一般往来单位” 为系统敏感词汇，禁止使用。请更换其他会员编号。\n";
				}
			}
			else
			{
				MsgAll = MsgAll + "会员编号不能为空。\n";
			}

			// The length checks run even when an earlier ID check already failed, so one message
			// can list several problems; for example, a 21-character name exceeds its limit of 20.
			ClassData.CheckStringLength( BargainerName , 100 , "会员编号" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxName.Text , 20 , "姓名" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxTel.Text , 20 , "电话" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxID.Text , 20 , "身份证号" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxEmail.Text , 100 , "Email" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxPostCode.Text , 10 , "邮政编码" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxQQ.Text , 20 , "QQ号" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxMSN.Text , 100 , "MSN账号" , ref ErrorString );
			ClassData.CheckStringLength( this.textBoxAddress.Text , 100 , "地址" , ref ErrorString );
			if( ErrorString != "" )
			{
				MsgAll = MsgAll + ErrorString;
			}
			// When nothing was appended, MsgAll still equals the header, and the method returns ""
			// to signal success.
			if( MsgAll == "请检查以下项目：\n" )
			{
				MsgAll = "";
			}
			return MsgAll;
		}

		private bool SaveBargainerBaseInfo( ref string ErrorMessage )
		{//保存会员基本信息
			bool bRet = false;
			// The mode comes from OperatingBargainerName: empty inserts a new row and anything
			// else updates the existing one.
			if( OperatingBargainerName == "" )
			{//新增
				if( InsertBargainerInfo( ref ErrorMessage ) == true )
				{//保存成功
					bRet = true;
				}
			}
			else
			{//修改
				if( UpdateBargainerInfo( ref ErrorMessage ) == true )
				{//保存成功
					bRet = true;
				}
			}
			// After a failure the flag stays true so closing still asks about saving; after a
			// success closing passes without a prompt.
			this.DataModified = !bRet;//如果保存成功则不需要再保存，否则等下一次保存
			return bRet;
		}

		private bool InsertBargainerInfo( ref string ErrorMessage )
		{//新增会员
			bool bRet = false;

			return bRet;
		}

		private void ClearInfo()
		{
			//清除
			this.textBoxMemberID.Text = "";
			this.textBoxName.Text = "";
			// Each reset fires a change handler and marks the data modified; the caller resets the
			// flag afterwards. Neither date picker is reset here.
			this.comboBoxSex.SelectedIndex = 0;
			this.textBoxTel.Text = "";
			this.textBoxID.Text = "";
			this.textBoxEmail.Text = "";
			this.textBoxPostCode.Text = "";
			this.textBoxAddress.Text = "";
			this.textBoxQQ.Text = "";
			this.textBoxMSN.Text = "";
		}

		private bool UpdateBargainerInfo( ref string ErrorMessage )
		{//更新会员基本信息
			bool bRet = false;

			return bRet;
		}

		private void buttonCancelQuit_Click(object sender, System.EventArgs e)
		{// 放弃并退出 按钮
			// Closing goes through FormInputMemberInfo_FormClosing, which asks about unsaved data
			// first.
			this.Close();
		}

		private void FormInputMemberInfo_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			if( this.DataModified )
			{
				// Yes validates and saves and keeps the dialog open if either step fails; No
				// closes without saving; Cancel keeps the dialog open.
				switch( MessageBox.Show( this , "数据尚未保存，是否保存对数据的修改？" , "确认" , MessageBoxButtons.YesNoCancel , MessageBoxIcon.Question ) )
				{
					case DialogResult.Yes:
						//数据检查
						string ErrorString = this.CheckData();
						if( ErrorString =="" )
						{//OK
							//等待显示
							ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
							aClassWaitMessage.Show();
							if( this.SaveBargainerBaseInfo( ref ErrorString ) == false )
							{//数据保存失败
								ErrorString = ErrorString + "错误代码：0504031024。保存会员基本信息失败。\n";
								MessageBox.Show( this , ErrorString , "保存会员基本信息失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
								e.Cancel = true; // 阻止窗口关闭
							}
							// The wait message is hidden on both outcomes, after any failure
							// message has been shown.
							aClassWaitMessage.Hide();	//关闭等待提示
						}
						else
						{
							MessageBox.Show( this , ErrorString , "提示" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
							e.Cancel = true; // 阻止窗口关闭
						}
						break;
					case DialogResult.No:
						break;
					case DialogResult.Cancel:
						e.Cancel = true; // 阻止窗口关闭
						break;
				}
			}
		}

		private void buttonSaveQuit_Click(object sender, System.EventArgs e)
		{// 保存并退出 按钮
			//数据检查
			string ErrorString = this.CheckData();
			if( ErrorString =="" )
			{//OK
				//等待显示
				ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在保存数据，请稍候......");
				aClassWaitMessage.Show();
				if( this.SaveBargainerBaseInfo( ref ErrorString ) == true )
				{
					//保存成功
					aClassWaitMessage.Hide();
					// SaveBargainerBaseInfo has already cleared DataModified, so this Close does
					// not trigger the unsaved-data prompt.
					this.Close();
				}
				else
				{//数据保存失败
					aClassWaitMessage.Hide();
					ErrorString = ErrorString + "错误代码：0504031025。保存会员基本信息失败。\n";
					MessageBox.Show( this , ErrorString , "保存会员基本信息失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
				}
			}
			else
			{
				MessageBox.Show( this , ErrorString , "提示" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
			}
		}

		private void textBoxMemberID_TextChanged(object sender, System.EventArgs e)
		{
			this.DataModified = true;
			string NewBargainerName = this.textBoxMemberID.Text.Trim();
			// In add mode the operating name is empty, so any non-empty ID enables the check; in
			// edit mode, typing the original ID back in any case disables it again.
			if( NewBargainerName.ToUpper() == this.OperatingBargainerName.ToUpper() )
			{
				this.buttonCheckBargainerNameDup.Enabled = false;
			}
			else
			{
				this.buttonCheckBargainerNameDup.Enabled = true;
			}

			// "保存并新增" is enabled only in add mode, while "保存并退出" is enabled in both modes.
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
		}

		private void textBoxName_TextChanged(object sender, System.EventArgs e)
		{
			// This handler and the other field change handlers below share one pattern: enable
			// "保存并新增" in add mode only, enable "保存并退出" always, and mark the data modified.
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void comboBoxSex_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void dateTimePickerJoinDate_ValueChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxTel_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxID_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void dateTimePickerBirthday_ValueChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxEmail_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxPostCode_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxAddress_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxQQ_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private void textBoxMSN_TextChanged(object sender, System.EventArgs e)
		{
			if( this.OperatingBargainerName ==  "" )
			{
				this.buttonSaveNew.Enabled = true;
			}
			this.buttonSaveQuit.Enabled = true;
			this.DataModified = true;
		}

		private bool UpdateBargainerName( string NewBargainerName , ref string ErrorMessage )
		{//更新会员名称
			bool bRet = false;
			//等待显示
			ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在更新数据，请稍候......");
			aClassWaitMessage.Show();
			if( FormMain.Bargainer.UpdateBargainerName( this.OperatingBargainerName , NewBargainerName , ref ErrorMessage ) == true )
			{//数据保存成功
				this.DisableBill();
				bool OriginalDataModified = this.DataModified;
				this.OperatingBargainerName = NewBargainerName;
				this.ParentWindow.SelectRow( OperatingBargainerName );
				this.DataModified = OriginalDataModified;
				aClassWaitMessage.Hide();
				bRet = true;
			}
			else
			{
				aClassWaitMessage.Hide();
				ErrorMessage = ErrorMessage + "错误代码：0510101024。更新会员名称失败。\n";
			}
			return bRet;
		}
		private void DisableBill()
		{
		}

		private void buttonAutoID_Click(object sender, System.EventArgs e)
		{
			string NewMemberID = GetNewMemberID();
			if( NewMemberID != "" )
			{
				// Assigning the ID fires textBoxMemberID_TextChanged, which enables the save
				// buttons and sets DataModified.
				this.textBoxMemberID.Text = NewMemberID;
			}
			else
			{
				// When no ID was produced, the current text is selected so the user can type an ID
				// by hand; any error has already been shown by GetNewMemberID.
				this.textBoxMemberID.SelectAll();
				this.textBoxMemberID.Focus();
			}
		}

		private string GetNewMemberID()
		{
			string NewMemberID = "";
			string ErrorString = "";
			//等待显示
			ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
			aClassWaitMessage.Show();
			// The wait message covers only this lookup and is hidden before any error box appears.
			NewMemberID = FormMain.Bargainer.GetNewMemberID( ref ErrorString );
			aClassWaitMessage.Hide();//关闭等待
			if( ErrorString != "" )
			{//装载会员编号时出错
				MessageBox.Show( this , ErrorString , "自动生成会员编号失败" , MessageBoxButtons.OK , MessageBoxIcon.Asterisk );
			}
			// Callers treat an empty result as no ID produced.
			return NewMemberID;
		}
	}
}
