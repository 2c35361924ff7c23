namespace WindowsApplicationMain.AccountInfo
{
    #region "界面设计器生成的代码"
    partial class FormInputPayoutCategory
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 设计器生成的代码

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInputPayoutCategory));
            this.textBoxPayoutName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonSaveQuit = new System.Windows.Forms.Button();
            this.buttonCancelQuit = new System.Windows.Forms.Button();
            this.buttonSaveNew = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonCheckShortNameDup = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labelSummaryCategoryTip = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBoxSummaryCategory = new System.Windows.Forms.ComboBox();
            this.labelNameTip = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.richTextBoxMemo = new System.Windows.Forms.RichTextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.checkBoxEnable = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // textBoxPayoutName
            // 
            this.textBoxPayoutName.Location = new System.Drawing.Point(75, 128);
            this.textBoxPayoutName.Name = "textBoxPayoutName";
            this.textBoxPayoutName.Size = new System.Drawing.Size(142, 21);
            this.textBoxPayoutName.TabIndex = 30;
            this.textBoxPayoutName.TextChanged += new System.EventHandler(this.textBoxPayoutName_TextChanged);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 127);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 23);
            this.label2.TabIndex = 3;
            this.label2.Text = "二级分类";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonSaveQuit
            // 
            this.buttonSaveQuit.Location = new System.Drawing.Point(251, 370);
            this.buttonSaveQuit.Name = "buttonSaveQuit";
            this.buttonSaveQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveQuit.TabIndex = 80;
            this.buttonSaveQuit.Text = "保存并退出";
            this.buttonSaveQuit.Click += new System.EventHandler(this.buttonSaveQuit_Click);
            // 
            // buttonCancelQuit
            // 
            this.buttonCancelQuit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancelQuit.Location = new System.Drawing.Point(373, 370);
            this.buttonCancelQuit.Name = "buttonCancelQuit";
            this.buttonCancelQuit.Size = new System.Drawing.Size(93, 23);
            this.buttonCancelQuit.TabIndex = 90;
            this.buttonCancelQuit.Text = "放弃并退出";
            // 
            // buttonSaveNew
            // 
            this.buttonSaveNew.BackColor = System.Drawing.SystemColors.Control;
            this.buttonSaveNew.Location = new System.Drawing.Point(129, 370);
            this.buttonSaveNew.Name = "buttonSaveNew";
            this.buttonSaveNew.Size = new System.Drawing.Size(93, 23);
            this.buttonSaveNew.TabIndex = 70;
            this.buttonSaveNew.Text = "保存并新增";
            this.buttonSaveNew.UseVisualStyleBackColor = false;
            this.buttonSaveNew.Click += new System.EventHandler(this.buttonSaveNew_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Control;
            this.label1.Location = new System.Drawing.Point(232, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(128, 23);
            this.label1.TabIndex = 47;
            this.label1.Text = "支出分类信息";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // buttonCheckShortNameDup
            // 
            this.buttonCheckShortNameDup.BackColor = System.Drawing.SystemColors.Control;
            this.buttonCheckShortNameDup.ForeColor = System.Drawing.Color.Blue;
            this.buttonCheckShortNameDup.Location = new System.Drawing.Point(223, 127);
            this.buttonCheckShortNameDup.Name = "buttonCheckShortNameDup";
            this.buttonCheckShortNameDup.Size = new System.Drawing.Size(93, 23);
            this.buttonCheckShortNameDup.TabIndex = 40;
            this.buttonCheckShortNameDup.Text = "检查是否重复";
            this.buttonCheckShortNameDup.UseVisualStyleBackColor = false;
            this.buttonCheckShortNameDup.Click += new System.EventHandler(this.buttonCheckShortNameDup_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.labelSummaryCategoryTip);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.comboBoxSummaryCategory);
            this.groupBox1.Controls.Add(this.labelNameTip);
            this.groupBox1.Controls.Add(this.textBoxPayoutName);
            this.groupBox1.Controls.Add(this.buttonCheckShortNameDup);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(10, 27);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(572, 179);
            this.groupBox1.TabIndex = 10;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "必填信息";
            // 
            // labelSummaryCategoryTip
            // 
            this.labelSummaryCategoryTip.Location = new System.Drawing.Point(75, 42);
            this.labelSummaryCategoryTip.Name = "labelSummaryCategoryTip";
            this.labelSummaryCategoryTip.Size = new System.Drawing.Size(491, 81);
            this.labelSummaryCategoryTip.TabIndex = 56;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 16);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(61, 23);
            this.label3.TabIndex = 55;
            this.label3.Text = "一级分类";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // comboBoxSummaryCategory
            // 
            this.comboBoxSummaryCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSummaryCategory.FormattingEnabled = true;
            this.comboBoxSummaryCategory.Location = new System.Drawing.Point(75, 17);
            this.comboBoxSummaryCategory.Name = "comboBoxSummaryCategory";
            this.comboBoxSummaryCategory.Size = new System.Drawing.Size(142, 20);
            this.comboBoxSummaryCategory.TabIndex = 20;
            this.comboBoxSummaryCategory.SelectedIndexChanged += new System.EventHandler(this.comboBoxSummaryCategory_SelectedIndexChanged);
            // 
            // labelNameTip
            // 
            this.labelNameTip.AutoSize = true;
            this.labelNameTip.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.labelNameTip.Location = new System.Drawing.Point(73, 155);
            this.labelNameTip.Name = "labelNameTip";
            this.labelNameTip.Size = new System.Drawing.Size(269, 12);
            this.labelNameTip.TabIndex = 53;
            this.labelNameTip.Text = "注意：“二级分类名称”一旦保存后便不可修改。";
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(8, 24);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(61, 23);
            this.label13.TabIndex = 14;
            this.label13.Text = "说明";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // richTextBoxMemo
            // 
            this.richTextBoxMemo.Location = new System.Drawing.Point(75, 24);
            this.richTextBoxMemo.Name = "richTextBoxMemo";
            this.richTextBoxMemo.Size = new System.Drawing.Size(485, 111);
            this.richTextBoxMemo.TabIndex = 60;
            this.richTextBoxMemo.Text = "";
            this.richTextBoxMemo.TextChanged += new System.EventHandler(this.richTextBoxMemo_TextChanged);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.richTextBoxMemo);
            this.groupBox2.Controls.Add(this.label13);
            this.groupBox2.Location = new System.Drawing.Point(10, 211);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(572, 145);
            this.groupBox2.TabIndex = 50;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "选填信息";
            // 
            // checkBoxEnable
            // 
            this.checkBoxEnable.AutoSize = true;
            this.checkBoxEnable.Location = new System.Drawing.Point(534, 7);
            this.checkBoxEnable.Name = "checkBoxEnable";
            this.checkBoxEnable.Size = new System.Drawing.Size(48, 16);
            this.checkBoxEnable.TabIndex = 1;
            this.checkBoxEnable.Text = "有效";
            this.checkBoxEnable.UseVisualStyleBackColor = true;
            this.checkBoxEnable.CheckedChanged += new System.EventHandler(this.checkBoxEnable_CheckedChanged);
            // 
            // FormInputPayoutCategory
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancelQuit;
            this.ClientSize = new System.Drawing.Size(594, 403);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxEnable);
            this.Controls.Add(this.buttonSaveQuit);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.buttonCancelQuit);
            this.Controls.Add(this.buttonSaveNew);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInputPayoutCategory";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "新增支出分类";
            this.Activated += new System.EventHandler(this.FormInputPayoutCategory_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInputPayoutCategory_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormInputPayoutCategory_KeyDown);
            this.Load += new System.EventHandler(this.FormInputPayoutCategory_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox textBoxPayoutName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button buttonSaveQuit;
        private System.Windows.Forms.Button buttonCancelQuit;
        private System.Windows.Forms.Button buttonSaveNew;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonCheckShortNameDup;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labelNameTip;
        private System.Windows.Forms.Label labelSummaryCategoryTip;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox comboBoxSummaryCategory;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.RichTextBox richTextBoxMemo;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBoxEnable;
    }
    #endregion
}
