namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmDBDPrint
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDBDPrint));
            this.调拨单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetDBD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetDBD();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btPrint = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.调拨单详细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetDBD)).BeginInit();
            this.SuspendLayout();
            // 
            // 调拨单详细信息BindingSource
            // 
            this.调拨单详细信息BindingSource.DataMember = "调拨单详细信息";
            this.调拨单详细信息BindingSource.DataSource = this.dataSetDBD;
            // 
            // dataSetDBD
            // 
            this.dataSetDBD.DataSetName = "DataSetDBD";
            this.dataSetDBD.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            reportDataSource1.Name = "DataSetDBD_调拨单详细信息";
            reportDataSource1.Value = this.调拨单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportDBDPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(3, 42);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 395);
            this.reportViewer.TabIndex = 5;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(575, 13);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(86, 23);
            this.btPrint.TabIndex = 1;
            this.btPrint.Text = "打印调拨单&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(390, 15);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 78;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(667, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(86, 23);
            this.buttonClose.TabIndex = 3;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // FrmDBDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(755, 442);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(763, 200);
            this.Name = "FrmDBDPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "调拨单";
            this.Resize += new System.EventHandler(this.FrmDBDPrint_Resize);
            this.Load += new System.EventHandler(this.FrmDBDReportPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.调拨单详细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetDBD)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button btPrint;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetDBD dataSetDBD;
        private System.Windows.Forms.BindingSource 调拨单详细信息BindingSource;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
    }
}
