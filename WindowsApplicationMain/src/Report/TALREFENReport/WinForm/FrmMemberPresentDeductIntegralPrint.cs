/*
 * Previews a member points slip from an embedded RDLC report and prints it. The constructor names
 * the slip from its second parameter and hands all parameters to the local report. Load renders
 * the report, the print button passes it to PrintReport and closes the dialog, and Resize keeps
 * the viewer centered with the button at its right edge.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryCommon;
using System.Data;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FrmMemberPresentDeductIntegralPrint : Form
    {
        private IContainer components;
        private Button btPrint;
        public ReportViewer reportViewer;
        /// <summary>
        /// Created empty in InitializeComponent, and the shown code adds no rows to it, so the
        /// bound table the report reads stays empty.
        /// </summary>
        private DataSetYFKFKD dataSetYFKFKD;
        private BindingSource 应付账款付款信息BindingSource;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components!=null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The ReportDataSource reads through the binding source, and its name must match the
        /// dataset name inside the embedded report definition, or that dataset gets no data.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ReportDataSource data = new ReportDataSource();
            ComponentResourceManager manager = new ComponentResourceManager(typeof(FrmMemberPresentDeductIntegralPrint));
            this.应付账款付款信息BindingSource = new BindingSource(this.components);
            this.dataSetYFKFKD = new DataSetYFKFKD();
            this.btPrint = new Button();
            this.reportViewer = new ReportViewer();
            ((ISupportInitialize) this.应付账款付款信息BindingSource).BeginInit();
            this.dataSetYFKFKD.BeginInit();
            base.SuspendLayout();
            this.应付账款付款信息BindingSource.DataMember = "应付账款付款信息";
            this.应付账款付款信息BindingSource.DataSource = this.dataSetYFKFKD;
            this.dataSetYFKFKD.DataSetName = "DataSetYFKFKD";
            this.dataSetYFKFKD.SchemaSerializationMode = SchemaSerializationMode.IncludeSchema;
            this.btPrint.Location = new Point(0x27d, 4);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(0x75, 0x17);
            this.btPrint.TabIndex = 3;
            this.btPrint.Text = "打印积分单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            data.Name = "DataSetYFKFKD_应付账款付款信息";
            data.Value = this.应付账款付款信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(data);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberPresentDeductIntegralPrint.rdlc";
            this.reportViewer.Location = new Point(4, 0x21);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new Size(0x2ee, 0x196);
            this.reportViewer.TabIndex = 2;
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x2f7, 0x1bb);
            base.Controls.Add(this.btPrint);
            base.Controls.Add(this.reportViewer);
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (Icon)manager.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.MinimumSize = new Size(0x2ff, 0x1dd);
            base.Name = "FrmMemberPresentDeductIntegralPrint";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "会员积分单打印";
            base.Resize += new EventHandler(this.FrmMemberPresentDeductIntegralPrint_Resize);
            base.Load += new EventHandler(this.FrmMemberPresentDeductIntegralPrint_Load);
            ((ISupportInitialize) this.应付账款付款信息BindingSource).EndInit();
            this.dataSetYFKFKD.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// paras[1] names the slip in the title and the button, so at least two parameters are
        /// needed and the second must have a value.
        /// </summary>
        public FrmMemberPresentDeductIntegralPrint(ReportParameter[] paras)
        {
            InitializeComponent();
            this.Text = "会员" + paras[1].Values[0].ToString() + "积分单";
            btPrint.Text = "打印" + paras[1].Values[0].ToString() + "积分单";
            reportViewer.LocalReport.SetParameters(paras);
        }

        private void FrmMemberPresentDeductIntegralPrint_Load(object sender, EventArgs e)
        {
            // Rendering waits for Load so the parameters set in the constructor are already in
            // place.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Uses the one-argument print call, without the SystemParameter.BillMode that the other
        /// slip forms pass.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport pr = new PrintReport();
            pr.printReport(reportViewer.LocalReport);
            Close();
        }

        private void FrmMemberPresentDeductIntegralPrint_Resize(object sender, EventArgs e)
        {
            // Same centering as the other slips: a 767-wide form gives Left (767-750)/2 = 8, and
            // the button Left is 8+750-117-2 = 639.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 33;
            // The viewer stays 60 shorter than the form: at the minimum height of 477 it is 417
            // high.
            reportViewer.Height = this.Height - 60;
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            btPrint.Top = 4;
        }
    }
}
