namespace WindowsApplicationMain.POS
{
    partial class FormPOSAddCustom
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPOSAddCustom));
            this.comboBoxSex = new System.Windows.Forms.ComboBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.dateTimePickerJoinDate = new System.Windows.Forms.DateTimePicker();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.textBoxMSN = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxQQ = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.dateTimePickerBirthday = new System.Windows.Forms.DateTimePicker();
            this.textBoxPostCode1 = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.label25 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxEmail = new System.Windows.Forms.TextBox();
            this.textBoxTel1 = new System.Windows.Forms.TextBox();
            this.textBoxAddress1 = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.serialPortCard = new System.IO.Ports.SerialPort(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.textBoxBargainerName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxAidCode = new System.Windows.Forms.TextBox();
            this.tabPageUpdate = new System.Windows.Forms.TabPage();
            this.buttonLoadAllBargainerName = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxBargainerName = new System.Windows.Forms.ComboBox();
            this.tabPageNew = new System.Windows.Forms.TabPage();
            this.buttonCheckBargainerNameDup = new System.Windows.Forms.Button();
            this.tabControlRequid = new System.Windows.Forms.TabControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.label27 = new System.Windows.Forms.Label();
            this.textBoxMID = new System.Windows.Forms.TextBox();
            this.tabControlOption = new System.Windows.Forms.TabControl();
            this.tabPageUpdate.SuspendLayout();
            this.tabPageNew.SuspendLayout();
            this.tabControlRequid.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.tabControlOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // comboBoxSex
            // 
            this.comboBoxSex.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSex.FormattingEnabled = true;
            this.comboBoxSex.Items.AddRange(new object[] {
            "尚未选择",
            "男",
            "女"});
            this.comboBoxSex.Location = new System.Drawing.Point(268, 6);
            this.comboBoxSex.Name = "comboBoxSex";
            this.comboBoxSex.Size = new System.Drawing.Size(145, 20);
            this.comboBoxSex.TabIndex = 60;
            this.comboBoxSex.SelectedIndexChanged += new System.EventHandler(this.comboBoxSex_SelectedIndexChanged);
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(219, 29);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(44, 23);
            this.label12.TabIndex = 127;
            this.label12.Text = "生日";
            this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(8, 53);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(58, 23);
            this.label22.TabIndex = 125;
            this.label22.Text = "身份证号";
            this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(219, 5);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(44, 23);
            this.label7.TabIndex = 129;
            this.label7.Text = "性别";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(8, 29);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(58, 23);
            this.label24.TabIndex = 124;
            this.label24.Text = "入会日期";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerJoinDate
            // 
            this.dateTimePickerJoinDate.Location = new System.Drawing.Point(71, 30);
            this.dateTimePickerJoinDate.Name = "dateTimePickerJoinDate";
            this.dateTimePickerJoinDate.Size = new System.Drawing.Size(145, 21);
            this.dateTimePickerJoinDate.TabIndex = 70;
            this.dateTimePickerJoinDate.ValueChanged += new System.EventHandler(this.dateTimePickerJoinDate_ValueChanged);
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(71, 54);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(342, 21);
            this.textBoxID.TabIndex = 90;
            this.textBoxID.TextChanged += new System.EventHandler(this.textBoxID_TextChanged);
            // 
            // textBoxMSN
            // 
            this.textBoxMSN.Location = new System.Drawing.Point(71, 102);
            this.textBoxMSN.Name = "textBoxMSN";
            this.textBoxMSN.Size = new System.Drawing.Size(145, 21);
            this.textBoxMSN.TabIndex = 120;
            this.textBoxMSN.TextChanged += new System.EventHandler(this.textBoxMSN_TextChanged);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(12, 101);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 23);
            this.label5.TabIndex = 131;
            this.label5.Text = "MSN";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxQQ
            // 
            this.textBoxQQ.Location = new System.Drawing.Point(268, 102);
            this.textBoxQQ.Name = "textBoxQQ";
            this.textBoxQQ.Size = new System.Drawing.Size(145, 21);
            this.textBoxQQ.TabIndex = 130;
            this.textBoxQQ.TextChanged += new System.EventHandler(this.textBoxQQ_TextChanged);
            // 
            // label6
            // 
            this.label6.Location = new System.Drawing.Point(221, 101);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(42, 23);
            this.label6.TabIndex = 130;
            this.label6.Text = "QQ号";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // dateTimePickerBirthday
            // 
            this.dateTimePickerBirthday.Location = new System.Drawing.Point(268, 30);
            this.dateTimePickerBirthday.Name = "dateTimePickerBirthday";
            this.dateTimePickerBirthday.Size = new System.Drawing.Size(145, 21);
            this.dateTimePickerBirthday.TabIndex = 80;
            this.dateTimePickerBirthday.ValueChanged += new System.EventHandler(this.dateTimePickerBirthday_ValueChanged);
            // 
            // textBoxPostCode1
            // 
            this.textBoxPostCode1.Location = new System.Drawing.Point(71, 151);
            this.textBoxPostCode1.Name = "textBoxPostCode1";
            this.textBoxPostCode1.Size = new System.Drawing.Size(145, 21);
            this.textBoxPostCode1.TabIndex = 150;
            this.textBoxPostCode1.TextChanged += new System.EventHandler(this.textBoxPostCode1_TextChanged);
            // 
            // label19
            // 
            this.label19.Location = new System.Drawing.Point(12, 77);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(52, 23);
            this.label19.TabIndex = 34;
            this.label19.Text = "Email";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(12, 150);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(52, 23);
            this.label25.TabIndex = 48;
            this.label25.Text = "邮编";
            this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(12, 126);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(52, 23);
            this.label11.TabIndex = 107;
            this.label11.Text = "地址";
            this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxEmail
            // 
            this.textBoxEmail.Location = new System.Drawing.Point(71, 78);
            this.textBoxEmail.Name = "textBoxEmail";
            this.textBoxEmail.Size = new System.Drawing.Size(145, 21);
            this.textBoxEmail.TabIndex = 100;
            this.textBoxEmail.TextChanged += new System.EventHandler(this.textBoxEmail_TextChanged);
            // 
            // textBoxTel1
            // 
            this.textBoxTel1.Location = new System.Drawing.Point(268, 78);
            this.textBoxTel1.Name = "textBoxTel1";
            this.textBoxTel1.Size = new System.Drawing.Size(145, 21);
            this.textBoxTel1.TabIndex = 110;
            this.textBoxTel1.TextChanged += new System.EventHandler(this.textBoxTel1_TextChanged);
            // 
            // textBoxAddress1
            // 
            this.textBoxAddress1.Location = new System.Drawing.Point(71, 127);
            this.textBoxAddress1.Name = "textBoxAddress1";
            this.textBoxAddress1.Size = new System.Drawing.Size(342, 21);
            this.textBoxAddress1.TabIndex = 140;
            this.textBoxAddress1.TextChanged += new System.EventHandler(this.textBoxAddress1_TextChanged);
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(221, 77);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(42, 23);
            this.label14.TabIndex = 106;
            this.label14.Text = "电话";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // serialPortCard
            // 
            this.serialPortCard.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.serialPortCard_DataReceived);
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(8, 7);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(58, 22);
            this.label26.TabIndex = 8;
            this.label26.Text = "客户姓名";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxBargainerName
            // 
            this.textBoxBargainerName.Location = new System.Drawing.Point(71, 8);
            this.textBoxBargainerName.Name = "textBoxBargainerName";
            this.textBoxBargainerName.Size = new System.Drawing.Size(243, 21);
            this.textBoxBargainerName.TabIndex = 20;
            this.textBoxBargainerName.TextChanged += new System.EventHandler(this.textBoxBargainerName_TextChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(153, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 23);
            this.label1.TabIndex = 111;
            this.label1.Text = "业务往来单位基本信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(273, 338);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 180;
            this.buttonCancelQuit.Text = "放弃并退出";
            this.buttonCancelQuit.Click += new System.EventHandler(this.buttonCancelQuit_Click);
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(93, 338);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 170;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 317);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(197, 12);
            this.label2.TabIndex = 115;
            this.label2.Text = "注：使用本功能时必须连通互联网。";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(221, 150);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 23);
            this.label4.TabIndex = 151;
            this.label4.Text = "助记码";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label4.Visible = false;
            // 
            // textBoxAidCode
            // 
            this.textBoxAidCode.Enabled = false;
            this.textBoxAidCode.Location = new System.Drawing.Point(268, 151);
            this.textBoxAidCode.Name = "textBoxAidCode";
            this.textBoxAidCode.Size = new System.Drawing.Size(145, 21);
            this.textBoxAidCode.TabIndex = 152;
            this.textBoxAidCode.Visible = false;
            // 
            // tabPageUpdate
            // 
            this.tabPageUpdate.Controls.Add(this.comboBoxBargainerName);
            this.tabPageUpdate.Controls.Add(this.label3);
            this.tabPageUpdate.Controls.Add(this.buttonLoadAllBargainerName);
            this.tabPageUpdate.Location = new System.Drawing.Point(4, 21);
            this.tabPageUpdate.Name = "tabPageUpdate";
            this.tabPageUpdate.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageUpdate.Size = new System.Drawing.Size(419, 36);
            this.tabPageUpdate.TabIndex = 1;
            this.tabPageUpdate.Text = "更新会员卡号";
            this.tabPageUpdate.UseVisualStyleBackColor = true;
            // 
            // buttonLoadAllBargainerName
            // 
            this.buttonLoadAllBargainerName.BackColor = System.Drawing.SystemColors.Control;
            this.buttonLoadAllBargainerName.ForeColor = System.Drawing.Color.Black;
            this.buttonLoadAllBargainerName.Location = new System.Drawing.Point(298, 7);
            this.buttonLoadAllBargainerName.Name = "buttonLoadAllBargainerName";
            this.buttonLoadAllBargainerName.Size = new System.Drawing.Size(115, 23);
            this.buttonLoadAllBargainerName.TabIndex = 30;
            this.buttonLoadAllBargainerName.Text = "装载所有客户姓名";
            this.buttonLoadAllBargainerName.UseVisualStyleBackColor = false;
            this.buttonLoadAllBargainerName.Click += new System.EventHandler(this.buttonLoadAllBargainerName_Click);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 22);
            this.label3.TabIndex = 8;
            this.label3.Text = "客户姓名";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxBargainerName
            // 
            this.comboBoxBargainerName.FormattingEnabled = true;
            this.comboBoxBargainerName.Location = new System.Drawing.Point(71, 8);
            this.comboBoxBargainerName.Name = "comboBoxBargainerName";
            this.comboBoxBargainerName.Size = new System.Drawing.Size(221, 20);
            this.comboBoxBargainerName.TabIndex = 28;
            this.comboBoxBargainerName.Leave += new System.EventHandler(this.comboBoxBargainerName_Leave);
            this.comboBoxBargainerName.SelectedIndexChanged += new System.EventHandler(this.comboBoxBargainerName_SelectedIndexChanged);
            // 
            // tabPageNew
            // 
            this.tabPageNew.Controls.Add(this.label26);
            this.tabPageNew.Controls.Add(this.textBoxBargainerName);
            this.tabPageNew.Controls.Add(this.buttonCheckBargainerNameDup);
            this.tabPageNew.Location = new System.Drawing.Point(4, 21);
            this.tabPageNew.Name = "tabPageNew";
            this.tabPageNew.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNew.Size = new System.Drawing.Size(419, 36);
            this.tabPageNew.TabIndex = 0;
            this.tabPageNew.Text = "新增会员";
            this.tabPageNew.UseVisualStyleBackColor = true;
            // 
            // buttonCheckBargainerNameDup
            // 
            this.buttonCheckBargainerNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckBargainerNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckBargainerNameDup.Location = new System.Drawing.Point(320, 7);
            this.buttonCheckBargainerNameDup.Name = "buttonCheckBargainerNameDup";
            this.buttonCheckBargainerNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckBargainerNameDup.TabIndex = 30;
            this.buttonCheckBargainerNameDup.Text = "检查是否重复";
            this.buttonCheckBargainerNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckBargainerNameDup.Click += new System.EventHandler(this.buttonCheckBargainerNameDup_Click);
            // 
            // tabControlRequid
            // 
            this.tabControlRequid.Controls.Add(this.tabPageNew);
            this.tabControlRequid.Controls.Add(this.tabPageUpdate);
            this.tabControlRequid.Location = new System.Drawing.Point(12, 33);
            this.tabControlRequid.Name = "tabControlRequid";
            this.tabControlRequid.SelectedIndex = 0;
            this.tabControlRequid.Size = new System.Drawing.Size(427, 61);
            this.tabControlRequid.TabIndex = 183;
            this.tabControlRequid.SelectedIndexChanged += new System.EventHandler(this.tabControlRequid_SelectedIndexChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.label4);
            this.tabPage3.Controls.Add(this.textBoxAidCode);
            this.tabPage3.Controls.Add(this.textBoxMID);
            this.tabPage3.Controls.Add(this.label24);
            this.tabPage3.Controls.Add(this.textBoxMSN);
            this.tabPage3.Controls.Add(this.textBoxPostCode1);
            this.tabPage3.Controls.Add(this.dateTimePickerBirthday);
            this.tabPage3.Controls.Add(this.label19);
            this.tabPage3.Controls.Add(this.label27);
            this.tabPage3.Controls.Add(this.dateTimePickerJoinDate);
            this.tabPage3.Controls.Add(this.label14);
            this.tabPage3.Controls.Add(this.label25);
            this.tabPage3.Controls.Add(this.textBoxAddress1);
            this.tabPage3.Controls.Add(this.label5);
            this.tabPage3.Controls.Add(this.label6);
            this.tabPage3.Controls.Add(this.textBoxQQ);
            this.tabPage3.Controls.Add(this.label12);
            this.tabPage3.Controls.Add(this.label11);
            this.tabPage3.Controls.Add(this.textBoxTel1);
            this.tabPage3.Controls.Add(this.label7);
            this.tabPage3.Controls.Add(this.textBoxID);
            this.tabPage3.Controls.Add(this.textBoxEmail);
            this.tabPage3.Controls.Add(this.label22);
            this.tabPage3.Controls.Add(this.comboBoxSex);
            this.tabPage3.Location = new System.Drawing.Point(4, 21);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(419, 186);
            this.tabPage3.TabIndex = 0;
            this.tabPage3.Text = "详细信息";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(8, 5);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(58, 23);
            this.label27.TabIndex = 110;
            this.label27.Text = "会员编号";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // textBoxMID
            // 
            this.textBoxMID.Location = new System.Drawing.Point(71, 6);
            this.textBoxMID.Name = "textBoxMID";
            this.textBoxMID.Size = new System.Drawing.Size(145, 21);
            this.textBoxMID.TabIndex = 50;
            this.textBoxMID.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBoxMID.Leave += new System.EventHandler(this.textBoxName_Leave);
            this.textBoxMID.TextChanged += new System.EventHandler(this.textBoxName_TextChanged);
            // 
            // tabControlOption
            // 
            this.tabControlOption.Controls.Add(this.tabPage3);
            this.tabControlOption.Location = new System.Drawing.Point(12, 100);
            this.tabControlOption.Name = "tabControlOption";
            this.tabControlOption.SelectedIndex = 0;
            this.tabControlOption.Size = new System.Drawing.Size(427, 211);
            this.tabControlOption.TabIndex = 184;
            // 
            // FormPOSAddCustom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(454, 372);
            this.ControlBox = false;
            this.Controls.Add(this.tabControlOption);
            this.Controls.Add(this.tabControlRequid);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonCancelQuit);
            this.Controls.Add(this.buttonSaveQuit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "FormPOSAddCustom";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "新增客户";
            this.Activated += new System.EventHandler(this.FormPOSAddCustom_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormPOSAddCustom_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPOSAddCustom_KeyDown);
            this.Load += new System.EventHandler(this.FormPOSAddCustom_Load);
            this.tabPageUpdate.ResumeLayout(false);
            this.tabPageNew.ResumeLayout(false);
            this.tabPageNew.PerformLayout();
            this.tabControlRequid.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.tabControlOption.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBoxSex;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.DateTimePicker dateTimePickerJoinDate;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.TextBox textBoxMSN;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox textBoxQQ;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.DateTimePicker dateTimePickerBirthday;
        private System.Windows.Forms.TextBox textBoxPostCode1;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox textBoxTel1;
        private System.Windows.Forms.TextBox textBoxAddress1;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox textBoxEmail;
        private System.IO.Ports.SerialPort serialPortCard;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.TextBox textBoxBargainerName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCancelQuit;
        private System.Windows.Forms.Button buttonSaveQuit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textBoxAidCode;
        private System.Windows.Forms.TabPage tabPageUpdate;
        private System.Windows.Forms.ComboBox comboBoxBargainerName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonLoadAllBargainerName;
        private System.Windows.Forms.TabPage tabPageNew;
        private System.Windows.Forms.Button buttonCheckBargainerNameDup;
        private System.Windows.Forms.TabControl tabControlRequid;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TextBox textBoxMID;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.TabControl tabControlOption;
    }
}
