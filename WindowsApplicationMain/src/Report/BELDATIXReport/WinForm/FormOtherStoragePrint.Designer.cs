namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    partial class FormOtherStoragePrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOtherStoragePrint));
            this.其他仓库库存表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetDiaobo = new DataSetDiaobo();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.CB1 = new System.Windows.Forms.ComboBox();
            this.buttonPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonFind = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetDiaobo)).BeginInit();
            this.SuspendLayout();
            // 其他仓库库存表BindingSource
            this.其他仓库库存表BindingSource.DataMember = "其他仓库库存表";
            this.其他仓库库存表BindingSource.DataSource = this.dataSetDiaobo;
            // dataSetDiaobo
            this.dataSetDiaobo.DataSetName = "DataSetDiaobo";
            this.dataSetDiaobo.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // labelKeyTip
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(240, 97);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 518;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // DT2
            this.DT2.Location = new System.Drawing.Point(618, 53);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 525;
            // label2
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(595, 53);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 523;
            this.label2.Text = "到";
            // DT1
            this.DT1.Location = new System.Drawing.Point(463, 53);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 524;
            // label1
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(440, 53);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 522;
            this.label1.Text = "从";
            // CB1
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new System.Drawing.Point(241, 53);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(100, 20);
            this.CB1.TabIndex = 521;
            // buttonPrint
            this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonPrint.BackColor = System.Drawing.SystemColors.Control;
            this.buttonPrint.Location = new System.Drawing.Point(469, 102);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(88, 23);
            this.buttonPrint.TabIndex = 520;
            this.buttonPrint.Tag = "40";
            this.buttonPrint.Text = "打印&P";
            this.buttonPrint.UseVisualStyleBackColor = false;
            this.buttonPrint.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave_1);
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click_1);
            this.buttonPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove_1);
            this.buttonPrint.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover_1);
            // reportViewer
            reportDataSource1.Name = "DataSetDiaobo_其他仓库库存表";
            reportDataSource1.Value = this.其他仓库库存表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportOtherStorage.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(236, 141);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(597, 312);
            this.reportViewer.TabIndex = 519;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // buttonClose
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(618, 97);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 23);
            this.buttonClose.TabIndex = 517;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // buttonHelp
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(107, 102);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 23);
            this.buttonHelp.TabIndex = 516;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // buttonFind
            this.buttonFind.Location = new System.Drawing.Point(330, 102);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(88, 23);
            this.buttonFind.TabIndex = 515;
            this.buttonFind.Tag = "30";
            this.buttonFind.Text = "查看&R";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.MouseLeave += new System.EventHandler(this.buttonPrint_MouseLeave);
            this.buttonFind.Click += new System.EventHandler(this.buttonPrint_Click);
            this.buttonFind.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonPrint_MouseMove);
            this.buttonFind.MouseHover += new System.EventHandler(this.buttonPrint_MouseHover);
            // FormOtherStoragePrint
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(941, 506);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.CB1);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.reportViewer);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonFind);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormOtherStoragePrint";
            this.Text = "其它库存汇总表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStorageByGoods_Resize);
            this.Load += new System.EventHandler(this.FormOtherStoragePrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.其他仓库库存表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetDiaobo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox CB1;
        private System.Windows.Forms.Button buttonPrint;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.Button buttonFind;
        private DataSetDiaobo dataSetDiaobo;
        private System.Windows.Forms.BindingSource 其他仓库库存表BindingSource;
    }
}
