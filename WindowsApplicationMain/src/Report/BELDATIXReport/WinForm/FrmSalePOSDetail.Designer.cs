namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    partial class FrmSalePOSDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSalePOSDetail));
            this.报表收款机POS营业明细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetPOSSaleDetail = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPOSSaleDetail();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.报表收款机POS营业明细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSSaleDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // 报表收款机POS营业明细信息BindingSource
            // 
            this.报表收款机POS营业明细信息BindingSource.DataMember = "POS销售详细信息";
            this.报表收款机POS营业明细信息BindingSource.DataSource = this.dataSetPOSSaleDetail;
            // 
            // dataSetPOSSaleDetail
            // 
            this.dataSetPOSSaleDetail.DataSetName = "DataSetPOSSaleDetail";
            this.dataSetPOSSaleDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(646, 11);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 67;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(907, 5);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 69;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btHelp.Location = new System.Drawing.Point(813, 5);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 68;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new System.EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new System.EventHandler(this.btHelp_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.Location = new System.Drawing.Point(719, 5);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 66;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(314, 5);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 64;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(174, 5);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 63;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(151, 9);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 65;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(33, 5);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 62;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 61;
            this.label1.Text = "从";
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetPOSSaleDetail_报表_收款机POS营业明细信息";
            reportDataSource1.Value = this.报表收款机POS营业明细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSalePOSDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(5, 32);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new System.Drawing.Size(1010, 364);
            this.reportViewer.TabIndex = 70;
            // 
            // FrmSalePOSDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(1002, 400);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1010, 0);
            this.Name = "FrmSalePOSDetail";
            this.ShowInTaskbar = false;
            this.Text = "收款机(POS)营业明细表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FrmSalePOSDetail_Resize);
            this.Activated += new System.EventHandler(this.FrmSalePOSDetail_Activated);
            this.Load += new System.EventHandler(this.FrmSalePOSDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.报表收款机POS营业明细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetPOSSaleDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label label1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPOSSaleDetail dataSetPOSSaleDetail;
        private System.Windows.Forms.BindingSource 报表收款机POS营业明细信息BindingSource;
    }
}
