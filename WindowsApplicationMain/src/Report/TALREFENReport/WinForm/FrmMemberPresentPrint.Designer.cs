namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    partial class FrmMemberPresentPrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMemberPresentPrint));
            this.会员赠品单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetMemberPresent = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btPrint = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.会员赠品单详细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresent)).BeginInit();
            this.SuspendLayout();
            // 
            // 会员赠品单详细信息BindingSource
            // 
            this.会员赠品单详细信息BindingSource.DataMember = "会员赠品单详细信息";
            this.会员赠品单详细信息BindingSource.DataSource = this.dataSetMemberPresent;
            // 
            // dataSetMemberPresent
            // 
            this.dataSetMemberPresent.DataSetName = "DataSetMemberPresent";
            this.dataSetMemberPresent.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetMemberPresent_会员赠品单详细信息";
            reportDataSource1.Value = this.会员赠品单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportMemberPresentPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(4, 34);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 406);
            this.reportViewer.TabIndex = 30;
            // 
            // btPrint
            // 
            this.btPrint.Location = new System.Drawing.Point(542, 6);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(103, 23);
            this.btPrint.TabIndex = 10;
            this.btPrint.Text = "打印赠品单&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(401, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 77;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(651, 6);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(103, 23);
            this.buttonClose.TabIndex = 20;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // FrmMemberPresentPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(759, 443);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(767, 477);
            this.Name = "FrmMemberPresentPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "会员赠品单";
            this.Resize += new System.EventHandler(this.FrmMemberPresentPrint_Resize);
            this.Load += new System.EventHandler(this.FrmMemberPresentPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.会员赠品单详细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresent)).EndInit();
            this.ResumeLayout(false);

        }

        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresent dataSetMemberPresent;
        private System.Windows.Forms.BindingSource 会员赠品单详细信息BindingSource;
        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
    }
}
