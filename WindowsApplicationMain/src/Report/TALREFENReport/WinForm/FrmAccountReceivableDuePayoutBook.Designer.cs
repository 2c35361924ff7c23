namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmAccountReceivableDuePayoutBook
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
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource2 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmAccountReceivableDuePayoutBook));
            this.应收应付对账单信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetAccountReceivableDuePayoutBook = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetAccountReceivableDuePayoutBook();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelFrom = new System.Windows.Forms.Label();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.checkBoxNoneZJCJ = new System.Windows.Forms.CheckBox();
            this.checkBoxNoneYSYF = new System.Windows.Forms.CheckBox();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.comboBoxCustomer = new System.Windows.Forms.ComboBox();
            this.buttonManagementBuyer = new System.Windows.Forms.Button();
            this.reportViewerPrint = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付对账单信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutBook)).BeginInit();
            this.SuspendLayout();
            // 
            // 应收应付对账单信息BindingSource
            // 
            this.应收应付对账单信息BindingSource.DataMember = "应收应付对账单信息";
            this.应收应付对账单信息BindingSource.DataSource = this.dataSetAccountReceivableDuePayoutBook;
            // 
            // dataSetAccountReceivableDuePayoutBook
            // 
            this.dataSetAccountReceivableDuePayoutBook.DataSetName = "DataSetAccountReceivableDuePayoutBook";
            this.dataSetAccountReceivableDuePayoutBook.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(216, 16);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 66;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(98, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 0;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(69, 16);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(17, 12);
            this.labelFrom.TabIndex = 65;
            this.labelFrom.Text = "从";
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(761, 11);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 20;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new System.EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new System.EventHandler(this.btHelp_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(667, 11);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 15;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(379, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 10;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(855, 11);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 21;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // checkBoxNoneZJCJ
            // 
            this.checkBoxNoneZJCJ.AutoSize = true;
            this.checkBoxNoneZJCJ.Location = new System.Drawing.Point(218, 39);
            this.checkBoxNoneZJCJ.Name = "checkBoxNoneZJCJ";
            this.checkBoxNoneZJCJ.Size = new System.Drawing.Size(132, 16);
            this.checkBoxNoneZJCJ.TabIndex = 30;
            this.checkBoxNoneZJCJ.Text = "不显示资金拆借金额";
            this.checkBoxNoneZJCJ.UseVisualStyleBackColor = true;
            this.checkBoxNoneZJCJ.CheckedChanged += new System.EventHandler(this.checkBoxNoneZJCJ_CheckedChanged);
            // 
            // checkBoxNoneYSYF
            // 
            this.checkBoxNoneYSYF.AutoSize = true;
            this.checkBoxNoneYSYF.Location = new System.Drawing.Point(71, 39);
            this.checkBoxNoneYSYF.Name = "checkBoxNoneYSYF";
            this.checkBoxNoneYSYF.Size = new System.Drawing.Size(132, 16);
            this.checkBoxNoneYSYF.TabIndex = 25;
            this.checkBoxNoneYSYF.Text = "不显示应收应付货款";
            this.checkBoxNoneYSYF.UseVisualStyleBackColor = true;
            this.checkBoxNoneYSYF.CheckedChanged += new System.EventHandler(this.checkBoxNoneYSYF_CheckedChanged);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(485, 15);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 71;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(239, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 5;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetAccountReceivableDuePayoutBook_应收应付对账单信息";
            reportDataSource1.Value = this.应收应付对账单信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutBook.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(69, 59);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowContextMenu = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(760, 396);
            this.reportViewer.TabIndex = 50;
            this.reportViewer.Load += new System.EventHandler(this.reportViewer_Load);
            // 
            // comboBoxCustomer
            // 
            this.comboBoxCustomer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCustomer.FormattingEnabled = true;
            this.comboBoxCustomer.ItemHeight = 12;
            this.comboBoxCustomer.Location = new System.Drawing.Point(379, 37);
            this.comboBoxCustomer.Name = "comboBoxCustomer";
            this.comboBoxCustomer.Size = new System.Drawing.Size(193, 20);
            this.comboBoxCustomer.TabIndex = 35;
            this.comboBoxCustomer.TextChanged += new System.EventHandler(this.comboBoxCustomer_TextChanged);
            // 
            // buttonManagementBuyer
            // 
            this.buttonManagementBuyer.Font = new System.Drawing.Font("宋体", 3.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.buttonManagementBuyer.Location = new System.Drawing.Point(578, 37);
            this.buttonManagementBuyer.Name = "buttonManagementBuyer";
            this.buttonManagementBuyer.Size = new System.Drawing.Size(21, 20);
            this.buttonManagementBuyer.TabIndex = 40;
            this.buttonManagementBuyer.Text = "...";
            this.buttonManagementBuyer.Click += new System.EventHandler(this.buttonManagementBuyer_Click);
            // 
            // reportViewerPrint
            // 
            reportDataSource2.Name = "DataSetAccountReceivableDuePayoutBook_应收应付对账单信息";
            reportDataSource2.Value = this.应收应付对账单信息BindingSource;
            this.reportViewerPrint.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewerPrint.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutBook.rdlc";
            this.reportViewerPrint.Location = new System.Drawing.Point(145, 78);
            this.reportViewerPrint.Name = "reportViewerPrint";
            this.reportViewerPrint.Size = new System.Drawing.Size(760, 396);
            this.reportViewerPrint.TabIndex = 100;
            this.reportViewerPrint.Visible = false;
            this.reportViewerPrint.Load += new System.EventHandler(this.reportViewerPrint_Load);
            // 
            // FrmAccountReceivableDuePayoutBook
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(1012, 467);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.reportViewerPrint);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonManagementBuyer);
            this.Controls.Add(this.comboBoxCustomer);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.checkBoxNoneZJCJ);
            this.Controls.Add(this.checkBoxNoneYSYF);
            this.Controls.Add(this.DTTo);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(1020, 501);
            this.Name = "FrmAccountReceivableDuePayoutBook";
            this.ShowInTaskbar = false;
            this.Text = "应收应付对账单";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FrmAccountReceivableBook_Resize);
            this.Activated += new System.EventHandler(this.FrmAccountReceivableDuePayoutBook_Activated);
            this.Load += new System.EventHandler(this.FrmAccountReceivableDuePayoutBook_Load);
            ((System.ComponentModel.ISupportInitialize)(this.应收应付对账单信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutBook)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelFrom;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.CheckBox checkBoxNoneZJCJ;
        private System.Windows.Forms.CheckBox checkBoxNoneYSYF;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DateTimePicker DTTo;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetAccountReceivableDuePayoutBook dataSetAccountReceivableDuePayoutBook;
        private System.Windows.Forms.BindingSource 应收应付对账单信息BindingSource;
        private System.Windows.Forms.ComboBox comboBoxCustomer;
        private System.Windows.Forms.Button buttonManagementBuyer;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewerPrint;
    }
}
