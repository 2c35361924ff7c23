/*
 * Previews and prints a local RDLC report titled 商品变幻单; InitializeComponent in this same class
 * builds the controls. The two-argument constructor copies selected rows of the caller's table
 * into a fresh copy of the typed data set and rebinds the report to it. The Load handler then
 * renders the report, and the print button sends the same LocalReport to PrintReport before
 * closing the form. Resize re-centers the viewer and pins the buttons to its right edge, and the
 * mouse handlers share MouseX and MouseY to place a shortcut hint.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FrmBHDPrint : System.Windows.Forms.Form
    {
        #region   声明成员       
        //记录鼠标移动的位置，并作为标签出现的位置
        private Int32 MouseX;
        private Int32 MouseY;
        //报表数据集
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD BHDDS;
        #endregion

        private System.ComponentModel.IContainer components = null;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btPrint;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD dataSetBHD;
        /// <summary>
        /// The report data source reads its rows through this binding source, so whichever data set
        /// it points to is what the report shows.
        /// </summary>
        private System.Windows.Forms.BindingSource 商品变幻单详细信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        
        /// <summary>
        /// Parameters are set after InitializeComponent because that is where LocalReport gets its
        /// embedded report definition.
        /// </summary>
        public FrmBHDPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            this.reportViewer.LocalReport.SetParameters(parameters);
        }

        public FrmBHDPrint(ReportParameter[] parameters,DataSet paraDS)
        {
            InitializeComponent();
            this.reportViewer.LocalReport.SetParameters(parameters);

            #region v1.3
            BHDDS = (DataSetBHD)this.dataSetBHD.Clone();
            // Keeps only rows whose 变幻类型 is not an empty string, sorted ascending on that column;
            // ImportRow then copies each one into the cloned, empty schema.
            DataRow[] dr = paraDS.Tables[0].Select("变幻类型<>''", "变幻类型 asc");
            for (int j = 0; j < dr.Length; j++)
            {
                BHDDS.Tables[0].ImportRow(dr[j]);
            }
            this.dataSetBHD = BHDDS;
            this.商品变幻单详细信息BindingSource.DataSource = dataSetBHD; 
            #endregion
        }

        private void FrmBHDPrint_Load(object sender, System.EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport PReport = new ClassLibraryCommon.PrintReport();
            PReport.printReport(this.reportViewer.LocalReport,FormMain.SystemParameter.BillMode);

            this.Close();
        }

        private void FrmBHDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Left = ((this.Width - this.reportViewer.Width) / 2);
            this.reportViewer.Top = 41;
            this.reportViewer.Height = this.Height - 60;

            // At a form Width of 773 the viewer sits at Left 11, buttonClose at 11+750-86-2 = 673
            // and btPrint at 673-6-86 = 581; the minimum form height of 200 keeps the viewer at
            // least 140 tall.
            this.buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            this.buttonClose.Top = 12;
            this.btPrint.Left = buttonClose.Left - 6 - btPrint.Width;
            this.btPrint.Top = 12;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the button's offset so the stored point is in form coordinates, the space that
            // labelKeyTip is placed in.
            this.MouseX = e.X + btPrint.Left;
            this.MouseY = e.Y + btPrint.Top;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + buttonClose.Left;
            this.MouseY = e.Y + buttonClose.Top;
        }

        protected override void Dispose(bool disposing)
        {
            // The components container holds the binding source created with it, so disposing the
            // container releases that binding source too.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmBHDPrint));
            this.商品变幻单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetBHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.商品变幻单详细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBHD)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品变幻单详细信息BindingSource
            // 
            this.商品变幻单详细信息BindingSource.DataMember = "商品变幻单详细信息";
            this.商品变幻单详细信息BindingSource.DataSource = this.dataSetBHD;
            // 
            // dataSetBHD
            // 
            this.dataSetBHD.DataSetName = "DataSetBHD";
            this.dataSetBHD.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.reportViewer.AutoScroll = true;
            reportDataSource1.Name = "DataSetBHD_商品变幻单详细信息";
            reportDataSource1.Value = this.商品变幻单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportBHDPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(4, 41);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowDocumentMapButton = false;
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 397);
            this.reportViewer.TabIndex = 1;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(668, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(86, 23);
            this.buttonClose.TabIndex = 4;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(576, 12);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(86, 23);
            this.btPrint.TabIndex = 3;
            this.btPrint.Text = "打印变幻单&P";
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
            this.labelKeyTip.Location = new System.Drawing.Point(425, 9);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 77;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FrmBHDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(757, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(763, 200);
            this.Name = "FrmBHDPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "商品变幻单";
            this.Resize += new System.EventHandler(this.FrmBHDPrint_Resize);
            this.Load += new System.EventHandler(this.FrmBHDPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品变幻单详细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetBHD)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
