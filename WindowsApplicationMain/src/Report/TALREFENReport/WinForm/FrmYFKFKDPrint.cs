/*
 * Shows the same bound data as a fixed-title slip from a different embedded RDLC report, printed
 * with the system bill mode. The constructor builds the controls, then passes the caller's
 * parameters unchanged to the report. Loading renders it, resizing keeps the viewer centred under
 * the print button, and printing closes the form afterwards.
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

    public class FrmYFKFKDPrint : Form
    {
        private IContainer components=null;
        private DataSetYFKFKD dataSetYFKFKD;
        private BindingSource 应付账款付款信息BindingSource;
        private Button btPrint;
        public ReportViewer reportViewer;

        public FrmYFKFKDPrint(ReportParameter[] paras)
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so the embedded report is set; the parameter names
            // must match those the report defines.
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

        private void FrmYFKFKDPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void FrmYFKFKDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Left = (base.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 0x21;
            this.reportViewer.Height = base.Height - 60;
            // This button is 129 wide, so with Width 800 the viewer's Left is 25 and the button's
            // is 25 + 750 - 129 - 2 = 644.
            this.btPrint.Left = this.reportViewer.Left + ((this.reportViewer.Width - this.btPrint.Width) - 2);
            this.btPrint.Top = 4;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource source = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmYFKFKDPrint));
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
            source.Name = "DataSetYFKFKD_应付账款付款信息";
            source.Value = this.应付账款付款信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(source);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportYFKFKDPrint.rdlc";
            this.reportViewer.Location = new Point(3, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(750, 0x16e);
            this.reportViewer.TabIndex = 0;
            this.btPrint.Location = new Point(0x270, 3);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(0x81, 0x17);
            this.btPrint.TabIndex = 1;
            this.btPrint.Text = "打印应付款付款单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f5, 0x18e);
            base.Controls.Add(this.btPrint);
            base.Controls.Add(this.reportViewer);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x2fb, 0x22);
            base.Name = "FrmYFKFKDPrint";
            this.Text = "应付款付款单";
            base.Resize += new EventHandler(this.FrmYFKFKDPrint_Resize);
            base.Load += new EventHandler(this.FrmYFKFKDPrint_Load);
            ((ISupportInitialize) this.应付账款付款信息BindingSource).EndInit();
            ((ISupportInitialize) this.dataSetYFKFKD).EndInit();
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.ResumeLayout(false);
        }
    }
}
