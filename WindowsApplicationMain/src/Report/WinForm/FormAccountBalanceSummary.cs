/*
 * Shows an account fund balance summary in an embedded Crystal Reports viewer, loaded only when
 * the user clicks the view button. LoadReportData asks the shared FormMain.StockReport object to
 * fill its DS data set, copies the first table into a ReportAccountBalanceSummary and binds it to
 * the viewer. The form shows a message box when the table is empty or the load fails. The three
 * buttons share one tip label: their MouseMove handlers record a pointer position in
 * MouseX/MouseY, the MouseHover handlers place the label from it and show the button's Alt
 * shortcut, and MouseLeave hides it.
 */
namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Resources;
    using System.Windows.Forms;
    using WindowsApplicationMain.Properties;
    using WindowsApplicationMain.Report.Rpt;

    public class FormAccountBalanceSummary : Form
    {
        /// <summary>
        /// Last pointer position, written by the buttons' MouseMove handlers and read by their
        /// MouseHover handlers; X is shifted by the button's Left, while Y stays as the offset
        /// within the button.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private IContainer components;
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;
        private Button buttonPrint;
        private CrystalReportViewer crystalReportViewer1;

        public FormAccountBalanceSummary()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// KeyPreview lets the form's KeyDown handler see keys before the focused control does,
        /// which the Enter-to-Tab handling below depends on.
        /// </summary>
        private void FormAccountBalanceSummary_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
        }

        private void FormAccountBalanceSummary_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control, as Tab would.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        /// <summary>
        /// Nothing is loaded when the form opens, so the viewer stays empty until this button is
        /// clicked.
        /// </summary>
        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.LoadReportData();
        }

        private void LoadReportData()
        {
            string sErrorInfo = "";
            ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            // The loader fills the shared FormMain.StockReport.DS and returns false on failure,
            // leaving any explanation in sErrorInfo.
            if (FormMain.StockReport.LoadAccountBalanceSummary(ref sErrorInfo))
            {
                DataSet dSReport = new DataSet();
                dSReport.Clear();
                // Copy gives this form its own data set, so a later load into the shared DS does
                // not change the data bound here.
                dSReport = FormMain.StockReport.DS.Copy();
                message.Hide();
                // An empty result clears the viewer so that an earlier report is not left on
                // screen.
                if (dSReport.Tables[0].Rows.Count <= 0)
                {
                    this.crystalReportViewer1.ReportSource = null;
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                else
                {
                    ReportAccountBalanceSummary report = new ReportAccountBalanceSummary();
                    report.SetDataSource(dSReport.Tables[0]);
                    this.crystalReportViewer1.ReportSource = report;
                }
            }
            else
            {
                message.Hide();
                // The fixed error code is appended after whatever text the loader supplied.
                sErrorInfo = sErrorInfo + "错误代码：0610220522。装载各账户资金汇总信息失败。\n";
                MessageBox.Show(this, sErrorInfo, "装载各账户资金汇总信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            // The tip appears 20 pixels right of and below the recorded point.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void buttonPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonPrint.Left;
            this.MouseY = e.Y;
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.buttonHelp.Left;
            this.MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 0x40 (64) shift means the tip, placed at MouseX + 20, lands 44 pixels left
            // of the pointer's form X.
            this.MouseX = e.X + this.buttonClose.Left - 0x40;
            this.MouseY = e.Y;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls and wires their events; CancelButton makes Esc close
        /// the form, and the &amp; in each button text gives the Alt+Q, Alt+H and Alt+R mnemonics
        /// shown in the tip.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormAccountBalanceSummary));
            this.labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            this.buttonPrint = new Button();
            this.crystalReportViewer1 = new CrystalReportViewer();
            base.SuspendLayout();
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(0x21e, 0x12);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x37, 14);
            this.labelKeyTip.TabIndex = 510;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(0x344, 14);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x58, 0x17);
            this.buttonClose.TabIndex = 0x1fa;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(0x2e6, 14);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 0x1f9;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            this.buttonPrint.Location = new System.Drawing.Point(12, 14);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x58, 0x17);
            this.buttonPrint.TabIndex = 0x1f8;
            this.buttonPrint.Tag = "30";
            this.buttonPrint.Text = "查看&R";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 0x2d);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(0x390, 0x1d3);
            this.crystalReportViewer1.TabIndex = 0x1fb;
            this.crystalReportViewer1.Tag = "50";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x3a8, 0x20c);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.crystalReportViewer1);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FormAccountBalanceSummary";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "各账户资金汇总";
            base.WindowState = FormWindowState.Maximized;
            base.KeyDown += new KeyEventHandler(this.FormAccountBalanceSummary_KeyDown);
            base.Load += new EventHandler(this.FormAccountBalanceSummary_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
