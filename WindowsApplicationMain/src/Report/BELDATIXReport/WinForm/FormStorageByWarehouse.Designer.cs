namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    partial class FormStorageByWarehouse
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageByWarehouse));
            this.商品库存汇总表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageType = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetStorageType();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.CB1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.商品库存汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageType)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品库存汇总表BindingSource
            // 
            this.商品库存汇总表BindingSource.DataMember = "商品库存汇总表";
            this.商品库存汇总表BindingSource.DataSource = this.dataSetStorageType;
            // 
            // dataSetStorageType
            // 
            this.dataSetStorageType.DataSetName = "DataSetStorageType";
            this.dataSetStorageType.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(542, 18);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 492;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(836, 14);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 10;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(742, 14);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 8;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // buttonFind
            // 
            this.buttonFind.Location = new System.Drawing.Point(12, 14);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(88, 23);
            this.buttonFind.TabIndex = 1;
            this.buttonFind.Tag = "30";
            this.buttonFind.Text = "查看&R";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStorageType_商品库存汇总表";
            reportDataSource1.Value = this.商品库存汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSockBalanceByWareHouse.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(190, 122);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(646, 321);
            this.reportViewer.TabIndex = 100;
            this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPrint.Location = new System.Drawing.Point(622, 18);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(88, 23);
            this.buttonPrint.TabIndex = 5;
            this.buttonPrint.Tag = "40";
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave_1);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click_1);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove_1);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover_1);
            // 
            // CB1
            // 
            this.CB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new System.Drawing.Point(202, 45);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(150, 20);
            this.CB1.TabIndex = 0;
            // 
            // FormStorageByWarehouse
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(936, 524);
            this.Controls.Add(this.CB1);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonFind);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormStorageByWarehouse";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "分仓库存报表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStorageByWarehouse_Resize);
            this.Activated += new System.EventHandler(this.FormStorageByWarehouse_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStorageByWarehouse_KeyDown);
            this.Load += new System.EventHandler(this.FormStorageByWarehouse_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品库存汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageType)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Data.DataSet DS = new System.Data.DataSet();
        private System.Data.DataSet DS0 = new System.Data.DataSet();
        private System.Data.DataSet DS1 = new System.Data.DataSet();

        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonFind;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonPrint;
        private System.Windows.Forms.ComboBox CB1;
        private DataSetStorageType dataSetStorageType;
        private System.Windows.Forms.BindingSource 商品库存汇总表BindingSource;
        private bool FirstActive = true;
    }
}
