namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmMemberIntegralSumaryDetail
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMemberIntegralSumaryDetail));
            this.会员积分明细BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetMemberIntegralDetail = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberIntegralDetail();
            this.label1 = new System.Windows.Forms.Label();
            this.DTFrom = new System.Windows.Forms.DateTimePicker();
            this.labelTo = new System.Windows.Forms.Label();
            this.DTTo = new System.Windows.Forms.DateTimePicker();
            this.btPreview = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.btHelp = new System.Windows.Forms.Button();
            this.btClose = new System.Windows.Forms.Button();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.checkBoxZeroChange = new System.Windows.Forms.CheckBox();
            this.checkBoxZeroNow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.会员积分明细BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // 会员积分明细BindingSource
            // 
            this.会员积分明细BindingSource.DataMember = "会员积分明细";
            this.会员积分明细BindingSource.DataSource = this.dataSetMemberIntegralDetail;
            // 
            // dataSetMemberIntegralDetail
            // 
            this.dataSetMemberIntegralDetail.DataSetName = "DataSetMemberIntegralDetail";
            this.dataSetMemberIntegralDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(35, 11);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(112, 21);
            this.DTFrom.TabIndex = 10;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(153, 15);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(17, 12);
            this.labelTo.TabIndex = 32;
            this.labelTo.Text = "到";
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(176, 11);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(134, 21);
            this.DTTo.TabIndex = 20;
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(316, 11);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(88, 22);
            this.btPreview.TabIndex = 30;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new System.EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new System.EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new System.EventHandler(this.btPreview_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(491, 11);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(88, 22);
            this.btPrint.TabIndex = 40;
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
            this.btHelp.Location = new System.Drawing.Point(585, 11);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(88, 22);
            this.btHelp.TabIndex = 50;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new System.EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new System.EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new System.EventHandler(this.btHelp_MouseHover);
            // 
            // btClose
            // 
            this.btClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(679, 11);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(88, 22);
            this.btClose.TabIndex = 60;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new System.EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new System.EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new System.EventHandler(this.btClose_MouseHover);
            // 
            // reportViewer1
            // 
            this.reportViewer1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
            reportDataSource1.Name = "DataSetMemberIntegralDetail_会员积分明细";
            reportDataSource1.Value = this.会员积分明细BindingSource;
            this.reportViewer1.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberIntegralDetail.rdlc";
            this.reportViewer1.Location = new System.Drawing.Point(35, 61);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.ShowDocumentMapButton = false;
            this.reportViewer1.ShowPrintButton = false;
            this.reportViewer1.Size = new System.Drawing.Size(732, 360);
            this.reportViewer1.TabIndex = 70;
            this.reportViewer1.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer1_Back);
            this.reportViewer1.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer1_Drillthrough);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(376, -4);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 49;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // checkBoxZeroChange
            // 
            this.checkBoxZeroChange.AutoSize = true;
            this.checkBoxZeroChange.Location = new System.Drawing.Point(176, 39);
            this.checkBoxZeroChange.Name = "checkBoxZeroChange";
            this.checkBoxZeroChange.Size = new System.Drawing.Size(144, 16);
            this.checkBoxZeroChange.TabIndex = 72;
            this.checkBoxZeroChange.Text = "不显示无发生额的会员";
            this.checkBoxZeroChange.UseVisualStyleBackColor = true;
            this.checkBoxZeroChange.CheckedChanged += new System.EventHandler(this.checkBoxZeroChange_CheckedChanged);
            // 
            // checkBoxZeroNow
            // 
            this.checkBoxZeroNow.AutoSize = true;
            this.checkBoxZeroNow.Location = new System.Drawing.Point(35, 39);
            this.checkBoxZeroNow.Name = "checkBoxZeroNow";
            this.checkBoxZeroNow.Size = new System.Drawing.Size(132, 16);
            this.checkBoxZeroNow.TabIndex = 71;
            this.checkBoxZeroNow.Text = "不显示无积分的会员";
            this.checkBoxZeroNow.UseVisualStyleBackColor = true;
            this.checkBoxZeroNow.CheckedChanged += new System.EventHandler(this.checkBoxZeroNow_CheckedChanged);
            // 
            // FrmMemberIntegralSumaryDetail
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(946, 438);
            this.Controls.Add(this.checkBoxZeroChange);
            this.Controls.Add(this.checkBoxZeroNow);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.label1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FrmMemberIntegralSumaryDetail";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "会员积分明细";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FrmMemberIntegralSumaryDetail_Resize);
            this.Activated += new System.EventHandler(this.FrmMemberIntegralSumaryDetail_Activated);
            this.Load += new System.EventHandler(this.FrmMemberIntegralSumaryDetail_Load);
            ((System.ComponentModel.ISupportInitialize)(this.会员积分明细BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberIntegralDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DTFrom;
        private System.Windows.Forms.Label labelTo;
        private System.Windows.Forms.DateTimePicker DTTo;
        private System.Windows.Forms.Button btPreview;
        private System.Windows.Forms.Button btPrint;
        private System.Windows.Forms.Button btHelp;
        private System.Windows.Forms.Button btClose;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private System.Windows.Forms.Label labelKeyTip;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberIntegralDetail dataSetMemberIntegralDetail;
        private System.Windows.Forms.BindingSource 会员积分明细BindingSource;
        private System.Windows.Forms.CheckBox checkBoxZeroChange;
        private System.Windows.Forms.CheckBox checkBoxZeroNow;
    }
}
