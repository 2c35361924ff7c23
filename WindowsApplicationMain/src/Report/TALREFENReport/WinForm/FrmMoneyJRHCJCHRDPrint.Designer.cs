namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmMoneyJRHCJCHRDPrint
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMoneyJRHCJCHRDPrint));
            this.进货单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetJHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btPrint = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.进货单详细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetJHD)).BeginInit();
            this.SuspendLayout();
            // 
            // 进货单详细信息BindingSource
            // 
            this.进货单详细信息BindingSource.DataMember = "进货单详细信息";
            this.进货单详细信息BindingSource.DataSource = this.dataSetJHD;
            // 
            // dataSetJHD
            // 
            this.dataSetJHD.DataSetName = "DataSetJHD";
            this.dataSetJHD.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            reportDataSource1.Name = "DataSetJHD_进货单详细信息";
            reportDataSource1.Value = this.进货单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMoneyJRHCJCHRDPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(4, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 364);
            this.reportViewer.TabIndex = 0;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(676, 3);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(77, 23);
            this.btPrint.TabIndex = 2;
            this.btPrint.Text = "打印借入单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // FrmMoneyJRHCJCHRDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 398);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(763, 34);
            this.Name = "FrmMoneyJRHCJCHRDPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "资金借入单";
            this.Resize += new System.EventHandler(this.FrmMoneyJRHCJCHRDPrint_Resize);
            this.Load += new System.EventHandler(this.FrmMoneyJRHCJCHRDPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.进货单详细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetJHD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD dataSetJHD;
        private System.Windows.Forms.BindingSource 进货单详细信息BindingSource;


    }
}
