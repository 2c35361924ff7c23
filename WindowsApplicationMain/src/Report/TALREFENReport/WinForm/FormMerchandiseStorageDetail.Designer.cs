namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FormMerchandiseStorageDetail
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource9 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseStorageDetail));
            this.商品库存明细账均价BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetMerchandiseStorageDetail = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMerchandiseStorageDetail();
            this.商品库存明细账汇总信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetMerchandiseStorageSummary = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMerchandiseStorageSummary();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelFrom = new System.Windows.Forms.Label();
            this.btHelp = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.comboBoxWarehouse = new System.Windows.Forms.ComboBox();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btClose = new System.Windows.Forms.Button();
            this.labelWarehouse = new System.Windows.Forms.Label();
            this.textBoxMerchandiseShortName = new System.Windows.Forms.TextBox();
            this.buttonSelectMerchandise = new System.Windows.Forms.Button();
            this.labelMerchandise = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存明细账均价BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseStorageDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存明细账汇总信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseStorageSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品库存明细账均价BindingSource
            // 
            this.商品库存明细账均价BindingSource.DataMember = "商品库存明细账均价";
            this.商品库存明细账均价BindingSource.DataSource = this.dataSetMerchandiseStorageDetail;
            // 
            // dataSetMerchandiseStorageDetail
            // 
            this.dataSetMerchandiseStorageDetail.DataSetName = "DataSetMerchandiseStorageDetail";
            this.dataSetMerchandiseStorageDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // 商品库存明细账汇总信息BindingSource
            // 
            this.商品库存明细账汇总信息BindingSource.DataMember = "商品库存明细账汇总信息";
            this.商品库存明细账汇总信息BindingSource.DataSource = this.dataSetMerchandiseStorageSummary;
            // 
            // dataSetMerchandiseStorageSummary
            // 
            this.dataSetMerchandiseStorageSummary.DataSetName = "DataSetMerchandiseStorageSummary";
            this.dataSetMerchandiseStorageSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(523, 12);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 616;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(440, 38);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 615;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(172, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(112, 21);
            this.DTTo.TabIndex = 614;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(149, 17);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 620;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(31, 13);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 613;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(11, 17);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(17, 12);
            this.labelFrom.TabIndex = 619;
            this.labelFrom.Text = "从";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(617, 12);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 617;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new System.EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new System.EventHandler(this.btHelp_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(688, 31);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 621;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // comboBoxWarehouse
            // 
            this.comboBoxWarehouse.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWarehouse.FormattingEnabled = true;
            this.comboBoxWarehouse.Location = new System.Drawing.Point(38, 39);
            this.comboBoxWarehouse.Name = "comboBoxWarehouse";
            this.comboBoxWarehouse.Size = new System.Drawing.Size(128, 20);
            this.comboBoxWarehouse.TabIndex = 623;
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            reportDataSource9.Name = "DataSetMerchandiseStorageDetail_商品库存明细账均价";
            reportDataSource9.Value = this.商品库存明细账均价BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource9);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMerchandiseStorageDetail.rdl" +
                "c";
            this.reportViewer.Location = new System.Drawing.Point(31, 68);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 359);
            this.reportViewer.TabIndex = 622;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(712, 12);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 618;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // labelWarehouse
            // 
            this.labelWarehouse.AutoSize = true;
            this.labelWarehouse.Location = new System.Drawing.Point(3, 43);
            this.labelWarehouse.Name = "labelWarehouse";
            this.labelWarehouse.Size = new System.Drawing.Size(29, 12);
            this.labelWarehouse.TabIndex = 624;
            this.labelWarehouse.Text = "仓库";
            // 
            // textBoxMerchandiseShortName
            // 
            this.textBoxMerchandiseShortName.Location = new System.Drawing.Point(207, 39);
            this.textBoxMerchandiseShortName.Multiline = true;
            this.textBoxMerchandiseShortName.Name = "textBoxMerchandiseShortName";
            this.textBoxMerchandiseShortName.Size = new System.Drawing.Size(188, 21);
            this.textBoxMerchandiseShortName.TabIndex = 625;
            this.textBoxMerchandiseShortName.Leave += new System.EventHandler(this.textMerchandise_Leave);
            this.textBoxMerchandiseShortName.TextChanged += new System.EventHandler(this.textMerchandise_TextChanged);
            this.textBoxMerchandiseShortName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textMerchandise_KeyDown);
            // 
            // buttonSelectMerchandise
            // 
            this.buttonSelectMerchandise.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonSelectMerchandise.Location = new System.Drawing.Point(397, 39);
            this.buttonSelectMerchandise.Name = "buttonSelectMerchandise";
            this.buttonSelectMerchandise.Size = new System.Drawing.Size(21, 20);
            this.buttonSelectMerchandise.TabIndex = 626;
            this.buttonSelectMerchandise.Text = "...";
            this.buttonSelectMerchandise.Click += new System.EventHandler(this.buttonSelectMerchandise_Click);
            // 
            // labelMerchandise
            // 
            this.labelMerchandise.AutoSize = true;
            this.labelMerchandise.Location = new System.Drawing.Point(172, 43);
            this.labelMerchandise.Name = "labelMerchandise";
            this.labelMerchandise.Size = new System.Drawing.Size(29, 12);
            this.labelMerchandise.TabIndex = 627;
            this.labelMerchandise.Text = "商品";
            // 
            // FormMerchandiseStorageDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(811, 438);
            this.Controls.Add(this.labelMerchandise);
            this.Controls.Add(this.textBoxMerchandiseShortName);
            this.Controls.Add(this.buttonSelectMerchandise);
            this.Controls.Add(this.labelWarehouse);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.comboBoxWarehouse);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.btClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormMerchandiseStorageDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "库存账明细表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormMerchandiseStorageDetail_Resize);
            this.Activated += new System.EventHandler(this.FormMerchandiseStorageDetail_Activated);
            this.Load += new System.EventHandler(this.FormMerchandiseStorageDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品库存明细账均价BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseStorageDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存明细账汇总信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseStorageSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.ComboBox comboBoxWarehouse;
        private System.Windows.Forms.BindingSource 商品库存明细账汇总信息BindingSource;
        private DS.DataSetMerchandiseStorageSummary dataSetMerchandiseStorageSummary;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Label labelWarehouse;
        private System.Windows.Forms.TextBox textBoxMerchandiseShortName;
        private System.Windows.Forms.Button buttonSelectMerchandise;
        private System.Windows.Forms.Label labelMerchandise;
        private DS.DataSetMerchandiseStorageDetail dataSetMerchandiseStorageDetail;
        private System.Windows.Forms.BindingSource 商品库存明细账均价BindingSource;
    }
}
