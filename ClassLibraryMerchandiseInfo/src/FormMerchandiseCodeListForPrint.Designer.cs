namespace ClassLibraryMerchandiseInfo
{
    partial class FormMerchandiseCodeListForPrint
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMerchandiseCodeListForPrint));
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btClose = new System.Windows.Forms.Button();
            this.dataSetMerchandiseCodeList = new ClassLibraryMerchandiseInfo.DataSetMerchandiseCodeList();
            this.商品基本信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseCodeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品基本信息BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // comboBox
            // 
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.Enabled = false;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(63, 9);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(164, 20);
            this.comboBox.TabIndex = 100;
            this.comboBox.Visible = false;
            this.comboBox.SelectedValueChanged += new System.EventHandler(this.comboBox_SelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Enabled = false;
            this.label1.Location = new System.Drawing.Point(3, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 10;
            this.label1.Text = "商品类别";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label1.Visible = false;
            // 
            // btPrint
            // 
            this.btPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btPrint.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btPrint.Location = new System.Drawing.Point(854, 6);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(77, 23);
            this.btPrint.TabIndex = 5;
            this.btPrint.Text = "打印码表";
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            // 
            // reportViewer
            // 
            this.reportViewer.AutoScroll = true;
            reportDataSource1.Name = "DataSetMerchandiseCodeList_商品基本信息";
            reportDataSource1.Value = this.商品基本信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "ClassLibraryMerchandiseInfo.ReportMerchandiseCodeListPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(3, 35);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(797, 365);
            this.reportViewer.TabIndex = 100;
            // 
            // btClose
            // 
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(722, 6);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(75, 23);
            this.btClose.TabIndex = 7;
            this.btClose.Text = "关闭";
            this.btClose.UseVisualStyleBackColor = true;
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            // 
            // dataSetMerchandiseCodeList
            // 
            this.dataSetMerchandiseCodeList.DataSetName = "DataSetMerchandiseCodeList";
            this.dataSetMerchandiseCodeList.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // 商品基本信息BindingSource
            // 
            this.商品基本信息BindingSource.DataMember = "商品基本信息";
            this.商品基本信息BindingSource.DataSource = this.dataSetMerchandiseCodeList;
            // 
            // FormMerchandiseCodeListForPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(1016, 403);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(1022, 437);
            this.Name = "FormMerchandiseCodeListForPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品编码表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormMerchandiseCodeListForPrint_Resize);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMerchandiseCodeListForPrint_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormMerchandiseCodeListForPrint_KeyDown);
            this.Load += new System.EventHandler(this.FormMerchandiseCodeListForPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMerchandiseCodeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品基本信息BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btPrint;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btClose;
        private DataSetMerchandiseCodeList dataSetMerchandiseCodeList;
        private System.Windows.Forms.BindingSource 商品基本信息BindingSource;
    }
}
