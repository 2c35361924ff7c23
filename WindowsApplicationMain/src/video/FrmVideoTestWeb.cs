/*
 * Hosts a remote-video ActiveX control in a fixed dialog that tests a connection to one monitoring
 * device. The parameterized constructor maps the device type to a mode, registers the device, sets
 * display flags and connects. Toggling the inversion checkbox flips the image and copies the state
 * to the calling form, and closing stops any recording before disconnecting.
 */
namespace WindowsApplicationMain.Video
{
    using AxAxRemoteProj1;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class FrmVideoTestWeb : Form
    {
        private IContainer components;
        private Button btClose;
        private Label label3;
        private CheckBox checkBoxInv;
        private Label label1;
        private GroupBox groupBox1;
        private Timer timerCheckCon;
        public AxAxRemote AxRemoteWeb;
        private FormInputVidiconInfo tempFrm;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ActiveX control's saved state and the form icon are read from the form's resources,
        /// and BeginInit/EndInit bracket the control's setup.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmVideoTestWeb));
            this.btClose = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.checkBoxInv = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.AxRemoteWeb = new AxAxRemoteProj1.AxAxRemote();
            this.timerCheckCon = new System.Windows.Forms.Timer(this.components);
            this.groupBox1.SuspendLayout();
            this.AxRemoteWeb.BeginInit();
            base.SuspendLayout();
            this.btClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(0x162, 379);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(0x4b, 0x17);
            this.btClose.TabIndex = 0x201;
            this.btClose.Text = "关闭";
            this.btClose.UseVisualStyleBackColor = true;
            this.label3.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label3.Location = new System.Drawing.Point(0x27, 0x171);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(0x132, 0x21);
            this.label3.TabIndex = 0x205;
            this.label3.Text = "说明：如果长时间无法连接请您返回设置界面修改设置\r\n      并检查检查您的计算机是否可以访问网络\r\n";
            this.checkBoxInv.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.checkBoxInv.AutoSize = true;
            this.checkBoxInv.Location = new System.Drawing.Point(0x29, 0x157);
            this.checkBoxInv.Name = "checkBoxInv";
            this.checkBoxInv.Size = new System.Drawing.Size(0x48, 0x10);
            this.checkBoxInv.TabIndex = 0x204;
            this.checkBoxInv.Text = "翻转图像";
            this.checkBoxInv.UseVisualStyleBackColor = true;
            this.checkBoxInv.CheckedChanged += new EventHandler(this.checkBoxInv_CheckedChanged);
            this.label1.Anchor = (AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right;
            this.label1.Location = new System.Drawing.Point(0x98, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0xa7, 0x15);
            this.label1.TabIndex = 0x203;
            this.label1.Text = "监控测试";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.groupBox1.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.groupBox1.Controls.Add(this.AxRemoteWeb);
            this.groupBox1.Location = new System.Drawing.Point(0x29, 0x1b);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(0x184, 300);
            this.groupBox1.TabIndex = 0x202;
            this.groupBox1.TabStop = false;
            this.AxRemoteWeb.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right);
            this.AxRemoteWeb.Location = new System.Drawing.Point(6, 10);
            this.AxRemoteWeb.Name = "AxRemoteWeb";
            this.AxRemoteWeb.OcxState = (AxHost.State)manager.GetObject("AxRemoteWeb.OcxState");
            this.AxRemoteWeb.Size = new System.Drawing.Size(374, 0x117);
            this.AxRemoteWeb.TabIndex = 6;
            this.timerCheckCon.Interval = 0x3e8;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new System.Drawing.Size(0x1d4, 0x19d);
            base.Controls.Add(this.label3);
            base.Controls.Add(this.checkBoxInv);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.groupBox1);
            base.Controls.Add(this.btClose);
            base.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FrmVideoTestWeb";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "监控设备测试";
            base.FormClosing += new FormClosingEventHandler(this.FrmVideoTestWeb_FormClosing);
            base.Load += new EventHandler(this.FrmVideoTestWeb_Load);
            this.groupBox1.ResumeLayout(false);
            this.AxRemoteWeb.EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        /// <summary>
        /// A sample device is added and then cleared, so this constructor leaves the control with
        /// no devices and starts no connection.
        /// </summary>
        public FrmVideoTestWeb()
        {
            this.InitializeComponent();
            this.AxRemoteWeb.AddDev4(8, 0, "zetd", -1, "示例演示店铺", "admin", "admin", 1);
            this.AxRemoteWeb.ClearDevs();
        }

        /// <summary>
        /// paraFrm must be non-null, because the inversion handler writes to its checkBoxInv.
        /// </summary>
        public FrmVideoTestWeb(string DevType, string DevID, string devName, string loginName, string loginPass, FormInputVidiconInfo paraFrm)
        {
            this.InitializeComponent();
            this.tempFrm = paraFrm;
            // The mode stays 8 for a null or unlisted type; "A966", "A968" and "ES系列" select 6,
            // and "MS系列" keeps 8.
            int navMode = 8;
            string str = DevType;
            if (str != null)
            {
                if (str == "A966")
                {
                    navMode = 6;
                }
                else if (str == "A968")
                {
                    navMode = 6;
                }
                else if (str == "ES系列")
                {
                    navMode = 6;
                }
                else if (str == "MS系列")
                {
                    navMode = 8;
                }
            }
            this.AxRemoteWeb.AddDev4(navMode, 0, DevID, 0, devName, loginName, loginPass, 1);
            this.AxRemoteWeb.ShowOSDName = 1;
            this.AxRemoteWeb.ShowOSDTime = 1;
            this.AxRemoteWeb.ShowRate = 1;
            this.AxRemoteWeb.ShowStatus = 1;
            this.AxRemoteWeb.ShowTitle = 0;
            this.AxRemoteWeb.ShowToolBar = 0;
            this.AxRemoteWeb.CanPopupMenu = 0;
            // This is the only place in the form that starts a connection.
            this.AxRemoteWeb.ConnectAll();
        }

        private void checkBoxInv_CheckedChanged(object sender, EventArgs e)
        {
            this.tempFrm.checkBoxInv.Checked = this.checkBoxInv.Checked;
            // TurnImg alternates between 0 and 1 on each change, so 0 becomes 1 and 1 becomes 0.
            this.AxRemoteWeb.TurnImg = (this.AxRemoteWeb.TurnImg + 1) % 2;
            // After the first toggle, the caller's checkbox stays disabled.
            this.tempFrm.checkBoxInv.Enabled = false;
        }

        private void FrmVideoTestWeb_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Recording is stopped only when IsRecing reports 1, and before the disconnect.
            if (this.AxRemoteWeb.IsRecing == 1)
            {
                this.AxRemoteWeb.StopRec();
            }
            this.AxRemoteWeb.DisConnectAll();
        }

        private void FrmVideoTestWeb_Load(object sender, EventArgs e)
        {
        }
    }
}
