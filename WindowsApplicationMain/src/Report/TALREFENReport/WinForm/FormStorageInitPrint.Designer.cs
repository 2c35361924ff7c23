namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FormStorageInitPrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageInitPrint));
            this.商品库存初始化信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageInit = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStorageInit();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.btPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存初始化信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageInit)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品库存初始化信息BindingSource
            // 
            this.商品库存初始化信息BindingSource.DataMember = "商品库存初始化信息";
            this.商品库存初始化信息BindingSource.DataSource = this.dataSetStorageInit;
            // 
            // dataSetStorageInit
            // 
            this.dataSetStorageInit.DataSetName = "DataSetStorageInit";
            this.dataSetStorageInit.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(424, 5);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 80;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(511, 8);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(118, 23);
            this.btPrint.TabIndex = 79;
            this.btPrint.Text = "打印初始化单据&P";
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
            reportDataSource1.Name = "DataSetStorageInit_商品库存初始化信息";
            reportDataSource1.Value = this.商品库存初始化信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportStorageInitPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(3, 37);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 397);
            this.reportViewer.TabIndex = 78;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(635, 8);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(118, 23);
            this.buttonClose.TabIndex = 81;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // FormStorageInitPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(757, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FormStorageInitPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品库存初始化";
            this.Resize += new System.EventHandler(this.FormStorageInitPrint_Resize);
            this.Load += new System.EventHandler(this.FormStorageInitPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品库存初始化信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageInit)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonClose;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStorageInit dataSetStorageInit;
        private System.Windows.Forms.BindingSource 商品库存初始化信息BindingSource;
    }
}
