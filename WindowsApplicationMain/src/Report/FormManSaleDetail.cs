/*
 * Shows a Crystal Reports sales-detail report for a date range picked on the form. Clicking
 * buttonPrint shows a wait notice and loads data through FormMain.StockReport for that range. On
 * success, a copy of the first table of its DataSet is bound to a ReportManSaleDetail in the
 * viewer. On failure, an error code is appended to the returned message, which is then shown in a
 * message box.
 */
namespace WindowsApplicationMain.Report
{
    using ClassLibraryCommon;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;

    public class FormManSaleDetail : Form
    {
        private Button button2;
        private Button buttonPrint;
        private CrystalReportViewer crystalReportViewer1;
        private IContainer components;
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private Label label2;

        public FormManSaleDetail()
        {
            this.InitializeComponent();
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FormManSaleDetail_Load(object sender, EventArgs e)
        {
            base.WindowState = FormWindowState.Maximized;
        }

        private void InitializeComponent()
        {
            this.label2 = new Label();
            this.label1 = new Label();
            this.buttonPrint = new Button();
            this.crystalReportViewer1 = new CrystalReportViewer();
            this.button2 = new Button();
            this.dateTimePickerTo = new DateTimePicker();
            this.dateTimePickerFrom = new DateTimePicker();
            base.SuspendLayout();
            this.label2.Location = new Point(0xa4, 0x10);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x17, 0x17);
            this.label2.TabIndex = 0x1d0;
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.label1.Location = new Point(0x13, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x17, 0x17);
            this.label1.TabIndex = 0x1cf;
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.buttonPrint.Location = new Point(0x14f, 0x11);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(0x4b, 0x17);
            this.buttonPrint.TabIndex = 0x1ce;
            this.buttonPrint.Text = "刷新";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new Point(0x10, 0x3e);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(0x379, 0x1b4);
            this.crystalReportViewer1.TabIndex = 0x1cd;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            this.button2.Location = new Point(0x306, 15);
            this.button2.Name = "button2";
            this.button2.Size = new Size(0x6b, 0x17);
            this.button2.TabIndex = 460;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            this.dateTimePickerTo.Location = new Point(0xbf, 0x11);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 0x15);
            this.dateTimePickerTo.TabIndex = 0x1cb;
            this.dateTimePickerFrom.Location = new Point(0x2f, 0x11);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 0x15);
            this.dateTimePickerFrom.TabIndex = 0x1ca;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x395, 0x217);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.crystalReportViewer1);
            base.Controls.Add(this.button2);
            base.Controls.Add(this.dateTimePickerTo);
            base.Controls.Add(this.dateTimePickerFrom);
            base.Name = "FormManSaleDetail";
            this.Text = "经手人销售明细";
            base.Load += new EventHandler(this.FormManSaleDetail_Load);
            base.ResumeLayout(false);
        }

        private void LoadReportData()
        {
            Calendar calendar = CultureInfo.InvariantCulture.Calendar;
            DateTime fpBeginTime = this.dateTimePickerFrom.Value.Date;
            // The end bound is midnight after the To date, so the whole To day is included; for
            // example, To = 5 March 14:30 gives 6 March 00:00.
            DateTime fpEndTime = calendar.AddDays(this.dateTimePickerTo.Value.Date, 1);
            string fpMessage = "";
            if (FormMain.StockReport.LoadManSaleDetailReport(fpBeginTime, fpEndTime, ref fpMessage))
            {
                DataSet ds = new DataSet();
                ds.Clear();
                // Copy gives the report its own DataSet with the loaded structure and data,
                // replacing the empty one created above.
                ds = FormMain.StockReport.DS.Copy();
                ReportManSaleDetail report = new ReportManSaleDetail();
                report.SetDataSource(ds.Tables[0]);
                this.crystalReportViewer1.ReportSource = report;
            }
            else
            {
                // fpMessage may already hold text set by the load call, so the code goes after it.
                fpMessage = fpMessage + "错误代码：0503121745。装载经手人进货明细失败。\n";
                MessageBox.Show(this, fpMessage, "装载经手人进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // The load runs on the UI thread, so this notice stays up until it returns.
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            this.LoadReportData();
            message.Hide();
        }
    }
}
