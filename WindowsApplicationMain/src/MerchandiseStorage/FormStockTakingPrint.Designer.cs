namespace WindowsApplicationMain.MerchandiseStorage
{
    partial class FormStockTakingPrint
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockTakingPrint));
            this.商品盘点表信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStockTaking = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStockTaking();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonShowBalance = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)this.商品盘点表信息BindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSetStockTaking).BeginInit();
            this.SuspendLayout();
            // 
            // 商品盘点表信息BindingSource
            // 
            this.商品盘点表信息BindingSource.DataMember = "商品盘点表信息";
            this.商品盘点表信息BindingSource.DataSource = this.dataSetStockTaking;
            // 
            // dataSetStockTaking
            // 
            this.dataSetStockTaking.DataSetName = "DataSetStockTaking";
            this.dataSetStockTaking.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(668, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(86, 23);
            this.buttonClose.TabIndex = 5;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(576, 6);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(86, 23);
            this.btPrint.TabIndex = 4;
            this.btPrint.Text = "打印盘点表&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.reportViewer.AutoScroll = true;
            reportDataSource1.Name = "DataSetStockTaking_商品盘点表信息";
            reportDataSource1.Value = this.商品盘点表信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportStockTaking.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(4, 35);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 397);
            this.reportViewer.TabIndex = 10;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(341, 6);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 77;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonShowBalance
            // 
            this.buttonShowBalance.Location = new System.Drawing.Point(4, 6);
            this.buttonShowBalance.Name = "buttonShowBalance";
            this.buttonShowBalance.Size = new System.Drawing.Size(106, 23);
            this.buttonShowBalance.TabIndex = 78;
            this.buttonShowBalance.Text = "显示账面数量&S";
            this.buttonShowBalance.UseVisualStyleBackColor = true;
            this.buttonShowBalance.MouseLeave += new System.EventHandler(this.buttonShowBalance_MouseLeave);
            this.buttonShowBalance.Click += new System.EventHandler(this.buttonShowBalance_Click);
            this.buttonShowBalance.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonShowBalance_MouseMove);
            this.buttonShowBalance.MouseHover += new System.EventHandler(this.buttonShowBalance_MouseHover);
            // 
            // FormStockTakingPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(759, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonShowBalance);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(765, 34);
            this.Name = "FormStockTakingPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品库存盘点";
            this.Resize += new System.EventHandler(this.FrmJHDReportPrint_Resize);
            this.Load += new System.EventHandler(this.FormStockTakingPrint_Load);
            ((System.ComponentModel.ISupportInitialize)this.商品盘点表信息BindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dataSetStockTaking).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStockTaking dataSetStockTaking;
        private System.Windows.Forms.BindingSource 商品盘点表信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonShowBalance;
    }
}
