/*
 * Shows a local RDLC report whose single data source is a binding source over the first table of a
 * typed dataset, and lets the user print it. Each constructor builds the controls, passes the
 * report parameters and points the binding source at that table. The second constructor first
 * fills a fresh copy of the typed dataset from a caller's DataSet. On load the viewer is
 * refreshed, and the print button hands the local report to a shared print helper and closes the
 * form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FormSPHCDPrint : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button btPrint;
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Label labelKeyTip;
        private DataSetSPHCD dataSetSPHCD;
        private System.Windows.Forms.BindingSource 商品还出单详细信息BindingSource;

        /// <summary>
        /// Pointer position in form coordinates, written by the MouseMove handlers and read by the
        /// hover handlers to place the shortcut tip 20 pixels right of and below the pointer.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Holds the filled clone from the second constructor and stays null when the first
        /// constructor is used.
        /// </summary>
        private DataSetSPHCD SPHCDDS;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSPHCDPrint));
            this.商品还出单详细信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSPHCD = new DataSetSPHCD();
            this.buttonClose = new System.Windows.Forms.Button();
            this.btPrint = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.商品还出单详细信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSPHCD)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品还出单详细信息BindingSource
            // 
            this.商品还出单详细信息BindingSource.DataMember = "商品还出单详细信息";
            this.商品还出单详细信息BindingSource.DataSource = this.dataSetSPHCD;
            // 
            // dataSetSPHCD
            // 
            this.dataSetSPHCD.DataSetName = "DataSetSPHCD";
            this.dataSetSPHCD.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(650, 9);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(103, 23);
            this.buttonClose.TabIndex = 89;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(538, 9);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(106, 23);
            this.btPrint.TabIndex = 88;
            this.btPrint.Text = "打印商品借出单&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new System.EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new System.EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new System.EventHandler(this.btPrint_MouseHover);
            // 
            // reportViewer
            // 
            this.reportViewer.Anchor = System.Windows.Forms.AnchorStyles.None;
            reportDataSource1.Name = "DataSetSPHCD_商品还出单详细信息";
            reportDataSource1.Value = this.商品还出单详细信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportSPHCDPrint.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(3, 38);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(750, 395);
            this.reportViewer.TabIndex = 87;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(306, 12);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(68, 16);
            this.labelKeyTip.TabIndex = 90;
            this.labelKeyTip.Text = "Ctrl+Z";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // FormSPHCDPrint
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(757, 442);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "FormSPHCDPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "商品还出单";
            this.Resize += new System.EventHandler(this.FormSPHCDPrint_Resize);
            this.Load += new System.EventHandler(this.FormSPHCDPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品还出单详细信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSPHCD)).EndInit();
            this.ResumeLayout(false);
        }

        public FormSPHCDPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            Text = "商品还出单";

            // This runs after InitializeComponent has set ReportEmbeddedResource, so the
            // parameters are checked against that report's definitions.
            this.reportViewer.LocalReport.SetParameters(parameters);

            this.商品还出单详细信息BindingSource.DataSource = dataSetSPHCD.Tables[0];
        }

        public FormSPHCDPrint(ReportParameter[] parameters, System.Data.DataSet paraDS)
        {
            InitializeComponent();
            Text = "商品还出单";

            this.reportViewer.LocalReport.SetParameters(parameters);
            // Clone copies only the schema, so the rows added below are the only rows in the new
            // dataset.
            SPHCDDS = (DataSetSPHCD)dataSetSPHCD.Clone();

            //组装主表
            int l_intRow = paraDS.Tables[0].Rows.Count;
            int l_intData = paraDS.Tables[0].Columns.Count;
            for (int iRowCounter = 0; iRowCounter < l_intRow; iRowCounter++)
            {
                System.Data.DataRow l_drTemp = SPHCDDS.Tables[0].NewRow();
                for (int iColumnCounter = 0; iColumnCounter < l_intData; iColumnCounter++)
                {
                    // Values are copied by position: source column i goes to target column i, so
                    // the source's first table must list its columns in the typed table's order
                    // and have no more of them.
                    l_drTemp[iColumnCounter] = paraDS.Tables[0].Rows[iRowCounter][iColumnCounter];
                }
                SPHCDDS.Tables[0].Rows.Add(l_drTemp);
            }

            dataSetSPHCD = SPHCDDS;
            // The binding source is pointed at the new table, because the designer bound it to the
            // empty original.
            this.商品还出单详细信息BindingSource.DataSource = dataSetSPHCD.Tables[0];
        }

        //加载
        private void FormSPHCDPrint_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }

        //打印
        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport l_objPrint = new ClassLibraryCommon.PrintReport();
            // The bill mode comes from the shared system settings in FormMain.
            l_objPrint.printReport(reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FormSPHCDPrint_Resize(object sender, EventArgs e)
        {
            // Example: a form 773 wide with the 750-wide viewer gives Left 11. Close then sits at
            // 11 + 750 - 106 - 2 = 653, and print 112 to its left at 541.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            reportViewer.Height = this.Height - 60;
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - 112;
            btPrint.Top = 12;
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            buttonClose.Top = 12;
        }
        #region 放置到按钮上的提示
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X and e.Y are relative to the button, so adding its Left and Top converts them to
            // form coordinates.
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y + btPrint.Top;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left;
            MouseY = e.Y + buttonClose.Top;
        }


        #endregion

        private void reportViewer_Load(object sender, EventArgs e)
        {

        }

    }
}
