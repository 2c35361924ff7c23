/*
 * Shows a slip rendered from an embedded RDLC report in a ReportViewer, fed by a binding source
 * over a typed DataSet table, with report parameters supplied by the caller. The constructor reads
 * the slip kind from the second parameter to set the window title and button caption, then hands
 * all parameters to the report. Loading renders the report, resizing keeps the viewer centred with
 * the print button at its right edge, and the button prints through PrintReport using the system
 * bill mode and then closes the form.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    using ClassLibraryCommon;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain.Report.TALREFENReport.DS;

    public class FrmFKSKDPrint : Form
    {
        private IContainer components=null;
        public ReportViewer reportViewer;
        private Button btPrint;
        private DataSetYFKFKD dataSetYFKFKD;
        private BindingSource 应付账款付款信息BindingSource;

        public FrmFKSKDPrint(ReportParameter[] paras)
        {
            // Needs at least two parameters, the second with at least one value, or indexing
            // throws; the title and caption set after InitializeComponent replace its defaults.
            string str = paras[1].Values[0];
            this.InitializeComponent();
            this.Text = str + "单";
            this.btPrint.Text = "打印" + str + "单";
            // Must run after InitializeComponent, which assigns the embedded report these
            // parameters apply to.
            this.reportViewer.LocalReport.SetParameters(paras);
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport report = new PrintReport();
            report.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            base.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void FrmFKSKDPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void FrmFKSKDPrint_Resize(object sender, EventArgs e)
        {
            // With Width 800 and the viewer 750 wide, Left is 25 and the 77-wide button lands at
            // 25 + 750 - 77 - 2 = 696.
            this.reportViewer.Left = (base.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 0x21;
            this.reportViewer.Height = base.Height - 60;
            this.btPrint.Left = this.reportViewer.Left + ((this.reportViewer.Width - this.btPrint.Width) - 2);
            this.btPrint.Top = 4;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource source = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmFKSKDPrint));
            this.应付账款付款信息BindingSource = new BindingSource(this.components);
            this.dataSetYFKFKD = new DataSetYFKFKD();
            this.reportViewer = new ReportViewer();
            this.btPrint = new Button();
            ((ISupportInitialize) this.应付账款付款信息BindingSource).BeginInit();
            ((ISupportInitialize) this.dataSetYFKFKD).BeginInit();
            base.SuspendLayout();
            this.应付账款付款信息BindingSource.DataMember = "应付账款付款信息";
            this.应付账款付款信息BindingSource.DataSource = this.dataSetYFKFKD;
            this.dataSetYFKFKD.DataSetName = "DataSetYFKFKD";
            this.dataSetYFKFKD.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.reportViewer.Anchor = AnchorStyles.None;
            source.Name = "DataSetYFKFKD_应付账款付款信息";
            source.Value = this.应付账款付款信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(source);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportFKSKDPrint.rdlc";
            this.reportViewer.Location = new Point(4, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(750, 0x16e);
            this.reportViewer.TabIndex = 1;
            this.btPrint.Anchor = AnchorStyles.None;
            this.btPrint.Location = new Point(0x2a4, 5);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(0x4d, 0x17);
            this.btPrint.TabIndex = 2;
            this.btPrint.Text = "打印付款单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f5, 0x18e);
            base.Controls.Add(this.btPrint);
            base.Controls.Add(this.reportViewer);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x2fb, 0x22);
            base.Name = "FrmFKSKDPrint";
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "付款单/收款单";
            base.Resize += new EventHandler(this.FrmFKSKDPrint_Resize);
            base.Load += new EventHandler(this.FrmFKSKDPrint_Load);
            ((ISupportInitialize) this.应付账款付款信息BindingSource).EndInit();
            ((ISupportInitialize) this.dataSetYFKFKD).EndInit();
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
        }
    }
}
