namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    partial class FormSaleCustomerDetailPrint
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleCustomerDetailPrint));
            this.商品销售信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSell = new DataSetSell();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(465, 15);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new System.EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new System.EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(55, 15);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 19);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(196, 15);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(340, 15);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleCustomerDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(700, 352);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(418, 40);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 486;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 485;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 19);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 484;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleCustomerDetailPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormSaleCustomerDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSaleCustomerDetailPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private DataSetSell dataSetSell;
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
    }
}
