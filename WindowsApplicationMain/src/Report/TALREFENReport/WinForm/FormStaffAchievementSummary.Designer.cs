namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FormStaffAchievementSummary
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStaffAchievementSummary));
            this.员工业绩汇总表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStaffAchievementSummary = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStaffAchievementSummary();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.btClose = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btPreview = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementSummary)).BeginInit();
            this.SuspendLayout();
            // 
            // 员工业绩汇总表BindingSource
            // 
            this.员工业绩汇总表BindingSource.DataMember = "员工业绩汇总表";
            this.员工业绩汇总表BindingSource.DataSource = this.dataSetStaffAchievementSummary;
            // 
            // dataSetStaffAchievementSummary
            // 
            this.dataSetStaffAchievementSummary.DataSetName = "DataSetStaffAchievementSummary";
            this.dataSetStaffAchievementSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStaffAchievementSummary_员工业绩汇总表";
            reportDataSource1.Value = this.员工业绩汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportStaffAchievementSummay.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(21, 50);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(721, 377);
            this.reportViewer.TabIndex = 513;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(410, 18);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 520;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(666, 13);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 522;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(572, 13);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 521;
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
            this.btPrint.Location = new System.Drawing.Point(478, 13);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 519;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(318, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 517;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(178, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 516;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(155, 16);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 518;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(37, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 515;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(14, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 514;
            this.label1.Text = "从";
            // 
            // FormStaffAchievementSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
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
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormStaffAchievementSummary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "员工业绩汇总表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStaffPerformance_Resize);
            this.Activated += new System.EventHandler(this.FormStaffPerformance_Activated);
            this.Load += new System.EventHandler(this.FormStaffPerformance_Load);
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementSummary)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label label1;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetStaffAchievementSummary dataSetStaffAchievementSummary;
        private System.Windows.Forms.BindingSource 员工业绩汇总表BindingSource;
    }
}
