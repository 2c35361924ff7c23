/*
 * Previews a receivables collection slip from an embedded RDLC report and prints it. The report
 * reads the typed DataSetYSKSKD through a binding source. The constructor sets the report
 * parameters and Load renders the report. The print button sends it with the system BillMode to
 * PrintReport and closes the form, and Resize keeps the viewer centered with the button at its
 * right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Data;
using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FrmYSKSKDPrint : Form
    {
        private IContainer components;
        public ReportViewer reportViewer;
        private Button btPrint;
        private DataSetYSKSKD dataSetYSKSKD;
        private BindingSource 应收账款收款信息BindingSource;

        /// <summary>
        /// Parameters are set after InitializeComponent because the report definition is only
        /// chosen there; each name must match a parameter of that report.
        /// </summary>
        public FrmYSKSKDPrint(ReportParameter[] paras)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(paras);
        }

        private void FrmPrintPreview_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            PrintReport pr = new PrintReport();
            pr.printReport(reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            Close();
        }

        private void FrmPrintPreview_Resize(object sender, EventArgs e)
        {
            // Centers the viewer and pins the button to its right edge: a 763-wide form gives Left
            // (763-750)/2 = 6, and the button Left is 6+750-121-2 = 633.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 33;
            // The viewer stays 60 shorter than the form, so a form 440 high gives a viewer 380
            // high.
            reportViewer.Height = this.Height - 60;
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            btPrint.Top = 4;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ReportDataSource name must match the dataset name in the embedded report, or that
        /// dataset gets no data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource data = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmYSKSKDPrint));
            this.应收账款收款信息BindingSource = new BindingSource(this.components);
            this.dataSetYSKSKD = new DataSetYSKSKD();
            this.reportViewer = new ReportViewer();
            this.btPrint = new Button();
            ((ISupportInitialize)this.应收账款收款信息BindingSource).BeginInit();
            this.dataSetYSKSKD.BeginInit();
            base.SuspendLayout();
            this.应收账款收款信息BindingSource.DataMember = "应收账款收款信息";
            this.应收账款收款信息BindingSource.DataSource = this.dataSetYSKSKD;
            this.dataSetYSKSKD.DataSetName = "DataSetYSKSKD";
            this.dataSetYSKSKD.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.reportViewer.Anchor = AnchorStyles.None;
            data.Name = "DataSetYSKSKD_应收账款收款信息";
            data.Value = this.应收账款收款信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(data);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportYSKSKDPrint.rdlc";
            this.reportViewer.Location = new Point(4, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(750, 0x16e);
            this.reportViewer.TabIndex = 0;
            this.btPrint.Anchor = AnchorStyles.None;
            this.btPrint.Location = new Point(0x279, 3);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(0x79, 0x17);
            this.btPrint.TabIndex = 1;
            this.btPrint.Text = "打印应收款收款单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f5, 0x18e);
            base.Controls.Add(this.btPrint);
            base.Controls.Add(this.reportViewer);
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(0x2fb, 0x22);
            base.Name = "FrmYSKSKDPrint";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "应收款收款单";
            base.Resize += new EventHandler(this.FrmPrintPreview_Resize);
            base.Load += new EventHandler(this.FrmPrintPreview_Load);
            ((ISupportInitialize)this.应收账款收款信息BindingSource).EndInit();
            this.dataSetYSKSKD.EndInit();
            base.ResumeLayout(false);
        }
    }
}
