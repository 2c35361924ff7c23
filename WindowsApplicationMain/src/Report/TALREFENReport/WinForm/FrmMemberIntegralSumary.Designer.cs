namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmMemberIntegralSumary
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMemberIntegralSumary));
            this.会员积分汇总BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetMemberIntegralSummay = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberIntegralSummay();
            this.btClose = new System.Windows.Forms.Button();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.btPreview = new System.Windows.Forms.Button();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelFrom = new System.Windows.Forms.Label();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btPrint = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.checkBoxZeroChange = new System.Windows.Forms.CheckBox();
            this.checkBoxZeroNow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.会员积分汇总BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralSummay)).BeginInit();
            this.SuspendLayout();
            // 
            // 会员积分汇总BindingSource
            // 
            this.会员积分汇总BindingSource.DataMember = "会员积分汇总";
            this.会员积分汇总BindingSource.DataSource = this.dataSetMemberIntegralSummay;
            // 
            // dataSetMemberIntegralSummay
            // 
            this.dataSetMemberIntegralSummay.DataSetName = "DataSetMemberIntegralSummay";
            this.dataSetMemberIntegralSummay.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(665, 11);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 20;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(176, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 31;
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(316, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 27;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(153, 16);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 29;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(35, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 30;
            // 
            // labelFrom
            // 
            this.labelFrom.AutoSize = true;
            this.labelFrom.Location = new System.Drawing.Point(6, 16);
            this.labelFrom.Name = "labelFrom";
            this.labelFrom.Size = new System.Drawing.Size(17, 12);
            this.labelFrom.TabIndex = 28;
            this.labelFrom.Text = "从";
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            reportDataSource1.Name = "DataSetMemberIntegralSummay_会员积分汇总";
            reportDataSource1.Value = this.会员积分汇总BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberIntegralSummary.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(5, 60);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(752, 372);
            this.reportViewer.TabIndex = 32;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(477, 11);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 33;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(571, 11);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 34;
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
            this.labelKeyTip.Location = new System.Drawing.Point(419, 17);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 48;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // checkBoxZeroChange
            // 
            this.checkBoxZeroChange.AutoSize = true;
            this.checkBoxZeroChange.Location = new System.Drawing.Point(176, 38);
            this.checkBoxZeroChange.Name = "checkBoxZeroChange";
            this.checkBoxZeroChange.Size = new System.Drawing.Size(144, 16);
            this.checkBoxZeroChange.TabIndex = 50;
            this.checkBoxZeroChange.Text = "不显示无发生额的会员";
            this.checkBoxZeroChange.UseVisualStyleBackColor = true;
            this.checkBoxZeroChange.CheckedChanged += new System.EventHandler(this.checkBoxZeroChange_CheckedChanged);
            // 
            // checkBoxZeroNow
            // 
            this.checkBoxZeroNow.AutoSize = true;
            this.checkBoxZeroNow.Location = new System.Drawing.Point(35, 38);
            this.checkBoxZeroNow.Name = "checkBoxZeroNow";
            this.checkBoxZeroNow.Size = new System.Drawing.Size(132, 16);
            this.checkBoxZeroNow.TabIndex = 49;
            this.checkBoxZeroNow.Text = "不显示无积分的会员";
            this.checkBoxZeroNow.UseVisualStyleBackColor = true;
            this.checkBoxZeroNow.CheckedChanged += new System.EventHandler(this.checkBoxZeroNow_CheckedChanged);
            // 
            // FrmMemberIntegralSumary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.checkBoxZeroChange);
            this.Controls.Add(this.checkBoxZeroNow);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.labelFrom);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.btClose);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 472);
            this.Name = "FrmMemberIntegralSumary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "会员积分汇总";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.frmReport_Resize);
            this.Activated += new System.EventHandler(this.frmReport_Activated);
            this.Load += new System.EventHandler(this.frmReport_Load);
            ((System.ComponentModel.ISupportInitialize)(this.会员积分汇总BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralSummay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btClose;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelFrom;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberIntegralSummay dataSetMemberIntegralSummay;
        private System.Windows.Forms.BindingSource 会员积分汇总BindingSource;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.CheckBox checkBoxZeroChange;
        private System.Windows.Forms.CheckBox checkBoxZeroNow;
    }
}
