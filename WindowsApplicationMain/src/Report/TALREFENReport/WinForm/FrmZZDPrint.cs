/*
 * Displays a transfer-slip RDLC report in a ReportViewer and prints it on demand. The caller
 * passes the report parameters to the constructor, which applies them after InitializeComponent
 * has bound the BindingSource and chosen the embedded report; Load then renders it. The bound
 * DataSetTXFKD is not filled anywhere here, so the slip shows what the parameters supply. Printing
 * uses the system bill mode and then closes the window.
 */
using Microsoft.Reporting.WinForms;
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain;
    using ClassLibraryCommon;
    using WindowsApplicationMain.Report.TALREFENReport.DS;

    public class FrmZZDPrint : Form
    {
        private BindingSource 付款单信息BindingSource;
        private DataSetTXFKD dataSetTXFKD;
        private IContainer components = null;
        /// <summary>
        /// Public, so the calling code can reach the LocalReport directly.
        /// </summary>
        public ReportViewer reportViewer;
        private Button btPrint;


        /// <summary>
        /// Shows a transfer slip from the parameters passed in. They must be set after
        /// InitializeComponent, which assigns ReportZZDPrint.rdlc, and their names must match that
        /// report.
        /// </summary>
        public FrmZZDPrint(ReportParameter[] paras)
        {
            this.InitializeComponent();
            this.reportViewer.LocalReport.SetParameters(paras);
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport ReportPrint = new PrintReport();
            // Prints in the system BillMode, then closes the form, so each slip is printed once
            // per opening.
            ReportPrint.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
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

        private void FrmZZDPrint_Load(object sender, EventArgs e)
        {
            // Rendering waits until Load, after the constructor has set the parameters.
            reportViewer.RefreshReport();
        }

        private void reportViewer_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the viewer centred and the print button aligned to its right edge with a 2-pixel
        /// gap.
        /// </summary>
        private void FrmZZDPrint_Resize(object sender, EventArgs e)
        {
            // MinimumSize keeps the width at 763 or more, so Left is at least (763 - 750) / 2 = 6.
            this.reportViewer.Left = (base.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 33;
            this.reportViewer.Height = base.Height - 60;
            // Example: with viewer Left 6, the button Left is 6 + 750 - (77 + 2) = 677.
            this.btPrint.Left = (this.reportViewer.Left + this.reportViewer.Width) -( this.btPrint.Width+2);
            this.btPrint.Top = 4;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource DS = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmZZDPrint));
            this.付款单信息BindingSource = new BindingSource(this.components);
            this.dataSetTXFKD = new DataSetTXFKD();
            this.reportViewer = new ReportViewer();
            this.btPrint = new System.Windows.Forms.Button();
            ((ISupportInitialize)this.付款单信息BindingSource).BeginInit();
            this.dataSetTXFKD.BeginInit();
            base.SuspendLayout();
            this.付款单信息BindingSource.DataMember = "付款单信息";
            this.付款单信息BindingSource.DataSource = this.dataSetTXFKD;
            this.dataSetTXFKD.DataSetName = "DataSetTXFKD";
            this.dataSetTXFKD.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            DS.Name = "DataSetTXFKD_付款单信息";
            DS.Value = this.付款单信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(DS);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportZZDPrint.rdlc";
            this.reportViewer.Location = new Point(3, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(750, 384);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Load += new EventHandler(this.reportViewer_Load);
            // btPrint
            this.btPrint.Location = new System.Drawing.Point(675, 3);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(77, 23);
            this.btPrint.TabIndex = 1;
            this.btPrint.Text = "打印转账单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(757, 416);
            base.Controls.Add(this.btPrint);
            base.Controls.Add(this.reportViewer);
            base.Icon = (Icon) manager.GetObject("$this.Icon");
            base.MinimumSize = new Size(763, 34);
            base.Name = "FrmZZDPrint";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "转账单";
            base.Resize += new EventHandler(this.FrmZZDPrint_Resize);
            base.Load += new EventHandler(this.FrmZZDPrint_Load);
            ((ISupportInitialize)this.付款单信息BindingSource).EndInit();
            this.dataSetTXFKD.EndInit();
            base.ResumeLayout(false);
        }
    }
}
