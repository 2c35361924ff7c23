namespace WindowsApplicationMain.MobileMessage
{
    partial class FrmKaoQin
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmKaoQin));
            this.btSave = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.radioButtonStop = new System.Windows.Forms.RadioButton();
            this.radioButtonStart = new System.Windows.Forms.RadioButton();
            this.label4 = new System.Windows.Forms.Label();
            this.checkBoxBind = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.btAddKQall = new System.Windows.Forms.Button();
            this.btMinusKQall = new System.Windows.Forms.Button();
            this.btAddKQone = new System.Windows.Forms.Button();
            this.btMinusKQone = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.listBoxAllStaff = new System.Windows.Forms.ListBox();
            this.listBoxKQStaff = new System.Windows.Forms.ListBox();
            this.btDelPhone = new System.Windows.Forms.Button();
            this.btEditPhone = new System.Windows.Forms.Button();
            this.listBoxPhone = new System.Windows.Forms.ListBox();
            this.btAddPhone = new System.Windows.Forms.Button();
            this.textBoxPhoneID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonBindNo = new System.Windows.Forms.RadioButton();
            this.radioButtonBindYes = new System.Windows.Forms.RadioButton();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // btSave
            // 
            this.btSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btSave.Location = new System.Drawing.Point(481, 421);
            this.btSave.Name = "btSave";
            this.btSave.Size = new System.Drawing.Size(88, 23);
            this.btSave.TabIndex = 90;
            this.btSave.Text = "保存并退出";
            this.btSave.UseVisualStyleBackColor = true;
            this.btSave.Click += new System.EventHandler(this.btSave_Click);
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(603, 421);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 23);
            this.btClose.TabIndex = 101;
            this.btClose.Text = "取消";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Location = new System.Drawing.Point(46, 435);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(75, 23);
            this.btHelp.TabIndex = 100;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.Visible = false;
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.radioButtonStop);
            this.groupBox1.Controls.Add(this.radioButtonStart);
            this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox1.Location = new System.Drawing.Point(8, 11);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(299, 50);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "是否开通本服务";
            // 
            // radioButtonStop
            // 
            this.radioButtonStop.AutoSize = true;
            this.radioButtonStop.Checked = true;
            this.radioButtonStop.Location = new System.Drawing.Point(117, 21);
            this.radioButtonStop.Name = "radioButtonStop";
            this.radioButtonStop.Size = new System.Drawing.Size(47, 16);
            this.radioButtonStop.TabIndex = 17;
            this.radioButtonStop.TabStop = true;
            this.radioButtonStop.Text = "停用";
            this.radioButtonStop.UseVisualStyleBackColor = true;
            this.radioButtonStop.CheckedChanged += new System.EventHandler(this.radioButtonStop_CheckedChanged);
            // 
            // radioButtonStart
            // 
            this.radioButtonStart.AutoSize = true;
            this.radioButtonStart.Location = new System.Drawing.Point(14, 22);
            this.radioButtonStart.Name = "radioButtonStart";
            this.radioButtonStart.Size = new System.Drawing.Size(47, 16);
            this.radioButtonStart.TabIndex = 16;
            this.radioButtonStart.Text = "开通";
            this.radioButtonStart.UseVisualStyleBackColor = true;
            this.radioButtonStart.CheckedChanged += new System.EventHandler(this.radioButtonStart_CheckedChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(273, 420);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 12);
            this.label4.TabIndex = 39;
            this.label4.Text = "是否开通本服务";
            this.label4.Visible = false;
            // 
            // checkBoxBind
            // 
            this.checkBoxBind.AutoSize = true;
            this.checkBoxBind.Location = new System.Drawing.Point(12, 416);
            this.checkBoxBind.Name = "checkBoxBind";
            this.checkBoxBind.Size = new System.Drawing.Size(240, 16);
            this.checkBoxBind.TabIndex = 15;
            this.checkBoxBind.Text = "指定本机为考勤机(即是否在本机上考勤)";
            this.checkBoxBind.UseVisualStyleBackColor = true;
            this.checkBoxBind.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.pictureBox1);
            this.groupBox2.Controls.Add(this.btAddKQall);
            this.groupBox2.Controls.Add(this.btMinusKQall);
            this.groupBox2.Controls.Add(this.btAddKQone);
            this.groupBox2.Controls.Add(this.btMinusKQone);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Controls.Add(this.listBoxAllStaff);
            this.groupBox2.Controls.Add(this.listBoxKQStaff);
            this.groupBox2.Controls.Add(this.btDelPhone);
            this.groupBox2.Controls.Add(this.btEditPhone);
            this.groupBox2.Controls.Add(this.listBoxPhone);
            this.groupBox2.Controls.Add(this.btAddPhone);
            this.groupBox2.Controls.Add(this.textBoxPhoneID);
            this.groupBox2.Controls.Add(this.label1);
            this.groupBox2.Location = new System.Drawing.Point(8, 67);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(695, 343);
            this.groupBox2.TabIndex = 38;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "考勤手机设置";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(180, 113);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(93, 20);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 52;
            this.pictureBox1.TabStop = false;
            // 
            // btAddKQall
            // 
            this.btAddKQall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btAddKQall.Enabled = false;
            this.btAddKQall.Location = new System.Drawing.Point(473, 276);
            this.btAddKQall.Name = "btAddKQall";
            this.btAddKQall.Size = new System.Drawing.Size(48, 23);
            this.btAddKQall.TabIndex = 75;
            this.btAddKQall.Text = "<<";
            this.btAddKQall.UseVisualStyleBackColor = true;
            this.btAddKQall.Click += new System.EventHandler(this.btAddKQall_Click);
            // 
            // btMinusKQall
            // 
            this.btMinusKQall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btMinusKQall.Enabled = false;
            this.btMinusKQall.Location = new System.Drawing.Point(473, 238);
            this.btMinusKQall.Name = "btMinusKQall";
            this.btMinusKQall.Size = new System.Drawing.Size(48, 23);
            this.btMinusKQall.TabIndex = 70;
            this.btMinusKQall.Text = ">>";
            this.btMinusKQall.UseVisualStyleBackColor = true;
            this.btMinusKQall.Click += new System.EventHandler(this.btMinusKQall_Click);
            // 
            // btAddKQone
            // 
            this.btAddKQone.Enabled = false;
            this.btAddKQone.Location = new System.Drawing.Point(473, 151);
            this.btAddKQone.Name = "btAddKQone";
            this.btAddKQone.Size = new System.Drawing.Size(48, 23);
            this.btAddKQone.TabIndex = 65;
            this.btAddKQone.Text = "<";
            this.btAddKQone.UseVisualStyleBackColor = true;
            this.btAddKQone.Click += new System.EventHandler(this.btAddKQone_Click);
            // 
            // btMinusKQone
            // 
            this.btMinusKQone.Enabled = false;
            this.btMinusKQone.Location = new System.Drawing.Point(473, 113);
            this.btMinusKQone.Name = "btMinusKQone";
            this.btMinusKQone.Size = new System.Drawing.Size(48, 23);
            this.btMinusKQone.TabIndex = 60;
            this.btMinusKQone.Text = ">";
            this.btMinusKQone.UseVisualStyleBackColor = true;
            this.btMinusKQone.Click += new System.EventHandler(this.btMinusKQone_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(551, 47);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 12);
            this.label3.TabIndex = 47;
            this.label3.Text = "全体员工";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(297, 49);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(77, 12);
            this.label2.TabIndex = 46;
            this.label2.Text = "指定被考员工";
            // 
            // listBoxAllStaff
            // 
            this.listBoxAllStaff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxAllStaff.FormattingEnabled = true;
            this.listBoxAllStaff.ItemHeight = 12;
            this.listBoxAllStaff.Location = new System.Drawing.Point(553, 72);
            this.listBoxAllStaff.Name = "listBoxAllStaff";
            this.listBoxAllStaff.Size = new System.Drawing.Size(130, 256);
            this.listBoxAllStaff.TabIndex = 80;
            // 
            // listBoxKQStaff
            // 
            this.listBoxKQStaff.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxKQStaff.FormattingEnabled = true;
            this.listBoxKQStaff.ItemHeight = 12;
            this.listBoxKQStaff.Location = new System.Drawing.Point(299, 72);
            this.listBoxKQStaff.Name = "listBoxKQStaff";
            this.listBoxKQStaff.Size = new System.Drawing.Size(130, 256);
            this.listBoxKQStaff.TabIndex = 55;
            // 
            // btDelPhone
            // 
            this.btDelPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btDelPhone.Location = new System.Drawing.Point(180, 305);
            this.btDelPhone.Name = "btDelPhone";
            this.btDelPhone.Size = new System.Drawing.Size(48, 23);
            this.btDelPhone.TabIndex = 50;
            this.btDelPhone.Text = "删除";
            this.btDelPhone.UseVisualStyleBackColor = true;
            this.btDelPhone.Click += new System.EventHandler(this.btDelPhone_Click);
            // 
            // btEditPhone
            // 
            this.btEditPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btEditPhone.Location = new System.Drawing.Point(180, 267);
            this.btEditPhone.Name = "btEditPhone";
            this.btEditPhone.Size = new System.Drawing.Size(48, 23);
            this.btEditPhone.TabIndex = 45;
            this.btEditPhone.Text = "修改";
            this.btEditPhone.UseVisualStyleBackColor = true;
            this.btEditPhone.Click += new System.EventHandler(this.btEditPhone_Click);
            // 
            // listBoxPhone
            // 
            this.listBoxPhone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.listBoxPhone.FormattingEnabled = true;
            this.listBoxPhone.ItemHeight = 12;
            this.listBoxPhone.Location = new System.Drawing.Point(14, 72);
            this.listBoxPhone.Name = "listBoxPhone";
            this.listBoxPhone.Size = new System.Drawing.Size(150, 256);
            this.listBoxPhone.TabIndex = 30;
            this.listBoxPhone.SelectedIndexChanged += new System.EventHandler(this.listBoxPhone_SelectedIndexChanged);
            // 
            // btAddPhone
            // 
            this.btAddPhone.Location = new System.Drawing.Point(180, 44);
            this.btAddPhone.Name = "btAddPhone";
            this.btAddPhone.Size = new System.Drawing.Size(48, 23);
            this.btAddPhone.TabIndex = 40;
            this.btAddPhone.Text = "添加";
            this.btAddPhone.UseVisualStyleBackColor = true;
            this.btAddPhone.Click += new System.EventHandler(this.btAddPhone_Click);
            // 
            // textBoxPhoneID
            // 
            this.textBoxPhoneID.Location = new System.Drawing.Point(14, 44);
            this.textBoxPhoneID.Name = "textBoxPhoneID";
            this.textBoxPhoneID.Size = new System.Drawing.Size(150, 21);
            this.textBoxPhoneID.TabIndex = 25;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 29);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 38;
            this.label1.Text = "指定接收手机";
            // 
            // groupBox3
            // 
            this.groupBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox3.Controls.Add(this.radioButtonBindNo);
            this.groupBox3.Controls.Add(this.radioButtonBindYes);
            this.groupBox3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox3.Location = new System.Drawing.Point(329, 12);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(374, 50);
            this.groupBox3.TabIndex = 102;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "是否在本机上考勤";
            // 
            // radioButtonBindNo
            // 
            this.radioButtonBindNo.AutoSize = true;
            this.radioButtonBindNo.Checked = true;
            this.radioButtonBindNo.Location = new System.Drawing.Point(115, 20);
            this.radioButtonBindNo.Name = "radioButtonBindNo";
            this.radioButtonBindNo.Size = new System.Drawing.Size(35, 16);
            this.radioButtonBindNo.TabIndex = 17;
            this.radioButtonBindNo.TabStop = true;
            this.radioButtonBindNo.Text = "否";
            this.radioButtonBindNo.UseVisualStyleBackColor = true;
            this.radioButtonBindNo.CheckedChanged += new System.EventHandler(this.radioButtonBindNo_CheckedChanged);
            // 
            // radioButtonBindYes
            // 
            this.radioButtonBindYes.AutoSize = true;
            this.radioButtonBindYes.Location = new System.Drawing.Point(20, 20);
            this.radioButtonBindYes.Name = "radioButtonBindYes";
            this.radioButtonBindYes.Size = new System.Drawing.Size(35, 16);
            this.radioButtonBindYes.TabIndex = 16;
            this.radioButtonBindYes.Text = "是";
            this.radioButtonBindYes.UseVisualStyleBackColor = true;
            this.radioButtonBindYes.CheckedChanged += new System.EventHandler(this.radioButtonBindYes_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(248, 435);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(101, 12);
            this.label5.TabIndex = 39;
            this.label5.Text = "是否在本机上考勤";
            this.label5.Visible = false;
            // 
            // FrmKaoQin
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(715, 455);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.checkBoxBind);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btSave);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmKaoQin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "考勤短信";
            this.Activated += new System.EventHandler(this.FrmKaoQin_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmKaoQin_FormClosing);
            this.Load += new System.EventHandler(this.FrmKaoQin_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btSave;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBoxBind;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Button btAddKQall;
        private System.Windows.Forms.Button btMinusKQall;
        private System.Windows.Forms.Button btAddKQone;
        private System.Windows.Forms.Button btMinusKQone;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ListBox listBoxAllStaff;
        private System.Windows.Forms.ListBox listBoxKQStaff;
        private System.Windows.Forms.Button btDelPhone;
        private System.Windows.Forms.Button btEditPhone;
        private System.Windows.Forms.ListBox listBoxPhone;
        private System.Windows.Forms.Button btAddPhone;
        private System.Windows.Forms.TextBox textBoxPhoneID;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.RadioButton radioButtonStop;
        private System.Windows.Forms.RadioButton radioButtonStart;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton radioButtonBindNo;
        private System.Windows.Forms.RadioButton radioButtonBindYes;
    }
}
