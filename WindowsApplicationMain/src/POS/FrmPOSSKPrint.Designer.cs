using System;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.POS
{
    public class FrmPOSSKPrint : System.Windows.Forms.Form
    {
        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Form 重写 Dispose，以清理组件列表。

        private System.ComponentModel.IContainer components = null;
        // 注意: 以下过程是 Windows 窗体设计器所必需的
        // 可以使用 Windows 窗体设计器修改它。
        // 不要使用代码编辑器修改它。

        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSDWithPrice dataSetXSDWithPrice;
        private System.Windows.Forms.BindingSource 销售单详细信息BindingSource;
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            var ReportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.dataSetXSDWithPrice = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSDWithPrice();
            this.销售单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)this.dataSetXSDWithPrice).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.销售单详细信息BindingSource).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer
            // 
            ReportDataSource1.Name = "DataSetXSDWithPrice_销售单详细信息";
            ReportDataSource1.Value = this.销售单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ReportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.POS.ReportPOSSKPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(3, 12);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(426, 325);
            this.reportViewer.TabIndex = 1;
            // 
            // dataSetXSDWithPrice
            // 
            this.dataSetXSDWithPrice.DataSetName = "DataSetXSDWithPrice";
            this.dataSetXSDWithPrice.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // 销售单详细信息BindingSource
            // 
            this.销售单详细信息BindingSource.DataMember = "销售单详细信息";
            this.销售单详细信息BindingSource.DataSource = this.dataSetXSDWithPrice;
            // 
            // FrmPOSSKPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 349);
            this.Controls.Add(this.reportViewer);
            this.Name = "FrmPOSSKPrint";
            this.Text = "FrmPOSSKPrint";
            this.Load += new System.EventHandler(this.FrmPOSSKPrint_Load);
            ((System.ComponentModel.ISupportInitialize)this.dataSetXSDWithPrice).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.销售单详细信息BindingSource).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public FrmPOSSKPrint(ReportParameter[] paras)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(paras); 
        }

        private void FrmPOSSKPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }
    }
}
