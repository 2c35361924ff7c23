namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmTXFKDPrint
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmTXFKDPrint));
            this.付款单信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetTXFKD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD();
            this.btPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.付款单信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetTXFKD)).BeginInit();
            this.SuspendLayout();
            // 
            // 付款单信息BindingSource
            // 
            this.付款单信息BindingSource.DataMember = "付款单信息";
            this.付款单信息BindingSource.DataSource = this.dataSetTXFKD;
            // 
            // dataSetTXFKD
            // 
            this.dataSetTXFKD.DataSetName = "DataSetTXFKD";
            this.dataSetTXFKD.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(647, 1);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(107, 23);
            this.btPrint.TabIndex = 3;
            this.btPrint.Text = "打印摊销付款单";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.reportViewer.AutoScroll = true;
            reportDataSource1.Name = "DataSetTXFKD_付款单信息";
            reportDataSource1.Value = this.付款单信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportTXFKDPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(4, 30);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 389);
            this.reportViewer.TabIndex = 2;
            // 
            // FrmTXFKDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(757, 419);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(763, 34);
            this.Name = "FrmTXFKDPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "摊销付款单";
            this.Resize += new System.EventHandler(this.FrmTXFKDPrint_Resize_1);
            this.Load += new System.EventHandler(this.FrmTXFKDPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.付款单信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetTXFKD)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD dataSetTXFKD;
        private System.Windows.Forms.BindingSource 付款单信息BindingSource;
        private DS.DataSetTXFKD DSTXFKD;




    }
}
