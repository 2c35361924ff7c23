namespace WindowsApplicationMain.Login
{
    partial class FormUpdateSoftware
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormUpdateSoftware));
            this.richTextBoxMessage = new System.Windows.Forms.RichTextBox();
            this.labelProcessTip = new System.Windows.Forms.Label();
            this.buttonCanel = new System.Windows.Forms.Button();
            this.buttonStart = new System.Windows.Forms.Button();
            this.timerQuit = new System.Windows.Forms.Timer(this.components);
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.webServiceSurvey1 = new ClassLibraryOperation.Survey.WebServiceSurvey();
            this.SuspendLayout();
            // 
            // richTextBoxMessage
            // 
            this.richTextBoxMessage.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.richTextBoxMessage.Location = new System.Drawing.Point(12, 12);
            this.richTextBoxMessage.Name = "richTextBoxMessage";
            this.richTextBoxMessage.ReadOnly = true;
            this.richTextBoxMessage.Size = new System.Drawing.Size(422, 297);
            this.richTextBoxMessage.TabIndex = 0;
            this.richTextBoxMessage.Text = "";
            // 
            // labelProcessTip
            // 
            this.labelProcessTip.AutoSize = true;
            this.labelProcessTip.Location = new System.Drawing.Point(12, 319);
            this.labelProcessTip.Name = "labelProcessTip";
            this.labelProcessTip.Size = new System.Drawing.Size(89, 12);
            this.labelProcessTip.TabIndex = 2;
            this.labelProcessTip.Text = "当前下载进度：";
            // 
            // buttonCanel
            // 
            this.buttonCanel.Location = new System.Drawing.Point(359, 373);
            this.buttonCanel.Name = "buttonCanel";
            this.buttonCanel.Size = new System.Drawing.Size(75, 23);
            this.buttonCanel.TabIndex = 3;
            this.buttonCanel.Text = "取消";
            this.buttonCanel.UseVisualStyleBackColor = true;
            this.buttonCanel.Click += new System.EventHandler(this.buttonCanel_Click);
            // 
            // buttonStart
            // 
            this.buttonStart.Location = new System.Drawing.Point(278, 373);
            this.buttonStart.Name = "buttonStart";
            this.buttonStart.Size = new System.Drawing.Size(75, 23);
            this.buttonStart.TabIndex = 4;
            this.buttonStart.Text = "重试";
            this.buttonStart.UseVisualStyleBackColor = true;
            this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
            // 
            // timerQuit
            // 
            this.timerQuit.Enabled = true;
            this.timerQuit.Tick += new System.EventHandler(this.timerQuit_Tick);
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(14, 342);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(420, 23);
            this.progressBar.Step = 1;
            this.progressBar.TabIndex = 5;
            // 
            // webServiceSurvey1
            // 
            this.webServiceSurvey1.Credentials = null;
            this.webServiceSurvey1.Url = "http://203.0.113.88/SCBE00V2007Service/WebServiceSurvey.asmx";
            this.webServiceSurvey1.UseDefaultCredentials = false;
            // 
            // FormUpdateSoftware
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(446, 408);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.buttonStart);
            this.Controls.Add(this.buttonCanel);
            this.Controls.Add(this.labelProcessTip);
            this.Controls.Add(this.richTextBoxMessage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUpdateSoftware";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "浩莲生财宝 软件版本控制中心";
            this.Activated += new System.EventHandler(this.FormUpdateSoftware_Activated);
            this.Load += new System.EventHandler(this.FormUpdateSoftware_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.RichTextBox richTextBoxMessage;
        private System.Windows.Forms.Label labelProcessTip;
        private System.Windows.Forms.Button buttonCanel;
        private System.Windows.Forms.Button buttonStart;
        private System.Windows.Forms.Timer timerQuit;
        private System.Windows.Forms.ProgressBar progressBar;
        private ClassLibraryOperation.Survey.WebServiceSurvey webServiceSurvey1;
    }
}
