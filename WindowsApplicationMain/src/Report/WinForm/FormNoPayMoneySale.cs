/*
 * Shows a Crystal Reports list of unpaid sales orders within a date range chosen with two date
 * pickers. On load the pickers default to the first and last day of the current month. Clicking
 * the view button runs LoadReportData: it widens the range to whole days and rejects an end before
 * the start. It then asks the shared FormMain.StockReport object to fill its DS data set and binds
 * a copy of the first table to a ReportNoPayMoneySale, with the range passed in the DateScope
 * parameter. The buttons share one tip label positioned from the pointer point recorded in
 * MouseX/MouseY.
 */
namespace WindowsApplicationMain.Report.WinForm
{
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Windows.Forms;
    using WindowsApplicationMain.Properties;
    using WindowsApplicationMain.Report.Rpt;

    public class FormNoPayMoneySale : Form
    {
        private IContainer components;
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;
        private Label label2;
        private Label label1;
        private CrystalReportViewer crystalReportViewer1;
        private DateTimePicker dateTimePickerTo;
        private DateTimePicker dateTimePickerFrom;
        private Button buttonPrint;
        /// <summary>
        /// Written by the buttons' MouseMove handlers and read by the MouseHover handlers to place
        /// labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FormNoPayMoneySale));
            this.labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.crystalReportViewer1 = new CrystalReportViewer();
            this.dateTimePickerTo = new DateTimePicker();
            this.dateTimePickerFrom = new DateTimePicker();
            this.buttonPrint = new Button();
            base.SuspendLayout();
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(0x20c, 0x10);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new Size(0x5b, 14);
            this.labelKeyTip.TabIndex = 0x1d0;
            this.labelKeyTip.Text = "进货单详细信息";
            this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(0x344, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(0x58, 0x17);
            this.buttonClose.TabIndex = 50;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(0x2e6, 12);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new Size(0x58, 0x17);
            this.buttonHelp.TabIndex = 40;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            this.label2.Location = new System.Drawing.Point(0x9d, 12);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x17, 0x17);
            this.label2.TabIndex = 0x1cd;
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x17, 0x17);
            this.label1.TabIndex = 460;
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Bottom;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new System.Drawing.Point(12, 0x2d);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(0x390, 0x1d3);
            this.crystalReportViewer1.TabIndex = 60;
            this.crystalReportViewer1.Tag = "50";
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.dateTimePickerTo.Location = new System.Drawing.Point(0xba, 13);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 0x15);
            this.dateTimePickerTo.TabIndex = 20;
            this.dateTimePickerTo.Tag = "20";
            this.dateTimePickerFrom.Location = new System.Drawing.Point(0x29, 13);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 0x15);
            this.dateTimePickerFrom.TabIndex = 10;
            this.dateTimePickerFrom.Tag = "10";
            this.buttonPrint.Location = new System.Drawing.Point(0x12e, 12);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x58, 0x17);
            this.buttonPrint.TabIndex = 0x1e;
            this.buttonPrint.Tag = "30";
            this.buttonPrint.Text = "查看&R";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(0x3a8, 0x20c);
            base.Controls.Add(this.labelKeyTip);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.buttonHelp);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.crystalReportViewer1);
            base.Controls.Add(this.dateTimePickerTo);
            base.Controls.Add(this.dateTimePickerFrom);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.Name = "FormNoPayMoneySale";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.Manual;
            this.Text = "销售未收款历史";
            base.WindowState = FormWindowState.Maximized;
            base.Activated += new EventHandler(this.FormNoPayMoneySale_Activated);
            base.KeyDown += new KeyEventHandler(this.FormNoPayMoneySale_KeyDown);
            base.Load += new EventHandler(this.FormNoPayMoneySale_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public FormNoPayMoneySale()
        {
            this.InitializeComponent();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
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
            // Subtracting 0x40 (64) puts the Close tip, at MouseX + 20, 44 pixels left of the
            // pointer's form X.
            this.MouseX = e.X + this.buttonClose.Left - 0x40;
            this.MouseY = e.Y;
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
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

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.LoadReportData();
        }

        private void FormNoPayMoneySale_Activated(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads both pickers, validates the range, loads and binds the report. It shows a message
        /// box instead when the range is reversed, no rows match or the load fails.
        /// </summary>
        private void LoadReportData()
        {
            DateTime time = this.dateTimePickerFrom.Value;
            // The start is cut to midnight, so a From value of day D at 10:30 becomes D 00:00.
            DateTime date = time.Date;
            time = this.dateTimePickerTo.Value;
            // The end is rebuilt from its short date text plus " 23:59", so any time on day D
            // becomes D 23:59 and the whole last day is included.
            DateTime time3 = Convert.ToDateTime(time.Date.ToShortDateString() + " 23:59");
            string sErrorInfo = "";
            // A same-day range passes this check (D 23:59 is not before D 00:00); a reversed one
            // clears the viewer before any wait message or query.
            if (time3 < date)
            {
                this.crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                ClassLibraryCommon.ClassWaitMessage message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                message.Show();
                // The loader fills the shared FormMain.StockReport.DS for the range and returns
                // false on failure, with details in sErrorInfo.
                if (FormMain.StockReport.LoadNoPayMoneySale(date, time3, ref sErrorInfo))
                {
                    DataSet dSReport = new DataSet();
                    dSReport.Clear();
                    // Copying keeps the bound data independent of later loads into the shared DS.
                    dSReport = FormMain.StockReport.DS.Copy();
                    message.Hide();
                    // An empty result clears the viewer so that a previous report does not stay
                    // visible.
                    if (dSReport.Tables[0].Rows.Count <= 0)
                    {
                        this.crystalReportViewer1.ReportSource = null;
                        MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        ReportNoPayMoneySale sale = new ReportNoPayMoneySale();
                        sale.SetDataSource(dSReport.Tables[0]);
                        this.crystalReportViewer1.ReportSource = sale;
                        // The range text uses the long date format, so its wording follows the
                        // current culture.
                        string str = "从 " + date.ToLongDateString() + " 到 " + time3.ToLongDateString();
                        sale.SetParameterValue("DateScope", str);
                    }
                }
                else
                {
                    message.Hide();
                    // The fixed error code is appended to the loader's own text.
                    sErrorInfo = sErrorInfo + "错误代码：0503121745。装载未收款销售单列表失败。\n";
                    MessageBox.Show(this, sErrorInfo, "装载未收款销售单列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        private void FormNoPayMoneySale_KeyDown(object sender, KeyEventArgs e)
        {
            // With KeyPreview on, Enter in any control moves focus on as Tab would.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void FormNoPayMoneySale_Load(object sender, EventArgs e)
        {
            // KeyPreview routes keys to the form's KeyDown handler before the focused control.
            base.KeyPreview = true;
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // The default start is the first day of the current month.
            DateTime time = DateTime.Parse(year.ToString("0000") + "/" + month.ToString("00") + "/01");
            this.dateTimePickerFrom.Value = time;
            // The month after December wraps to January of the next year.
            int num3 = month + 1;
            if (num3 > 12)
            {
                num3 = 1;
                year++;
            }
            time = DateTime.Parse(year.ToString("0000") + "/" + num3.ToString("00") + "/01");
            // One day before the next month's first day is the last day of this month; in
            // December, 01/01 of the next year minus one day gives December 31.
            this.dateTimePickerTo.Value = CultureInfo.InvariantCulture.Calendar.AddDays(time, -1);
        }

        private void FormGHSGHHZJMXB_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void buttonPrint_MouseHover(object sender, EventArgs e)
        {
            // The tip sits 20 pixels right of and below the recorded point and names the button's
            // Alt+R mnemonic.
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
            // The X is converted to form coordinates by adding the button's Left; the Y is kept
            // relative to the button.
            this.MouseX = e.X + this.buttonPrint.Left;
            this.MouseY = e.Y;
        }
    }
}
