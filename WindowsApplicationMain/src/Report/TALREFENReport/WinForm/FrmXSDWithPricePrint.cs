/*
 * Previews a priced sales slip from an embedded RDLC report and prints it. The report reads the
 * typed DataSetXSDWithPrice through a binding source. One constructor only sets report parameters;
 * the other also copies a caller's rows into a fresh copy of the typed set and rebinds. Print
 * sends the report with the system BillMode to PrintReport and closes, and Resize centers the
 * viewer with both buttons at its top right. Mouse handlers record the pointer in form coordinates
 * and show one shared label with each button's Alt shortcut while that button is hovered.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;

using ClassLibraryOperation;



using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    /// <summary>
    /// 销售单打印窗体
    /// </summary>
    public class FrmXSDWithPricePrint : Form
    {
        private System.ComponentModel.IContainer components;
        private Button btPrint;
        /// <summary>
        /// 报表查看窗体
        /// </summary>
        public ReportViewer reportViewer;
        private DataSetXSDWithPrice dataSetXSDWithPrice;
        private BindingSource 销售单详细信息BindingSource;
        /// <summary>
        /// Has no Click handler: DialogResult.Cancel closes the form when it is shown with
        /// ShowDialog, and as the CancelButton it also answers Esc.
        /// </summary>
        private Button buttonClose;
        private Label labelKeyTip;
        /// <summary>
        /// Written only by the MouseMove handlers and read only by the hover handlers.
        /// </summary>
        private int MouseX;//提示快捷键鼠标坐标
        private int MouseY;
        /// <summary>
        /// Set only by the two-argument constructor; it stays null otherwise.
        /// </summary>
        private DataSetXSDWithPrice XSDDS;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmXSDWithPricePrint));
            销售单详细信息BindingSource = new BindingSource(components);
            dataSetXSDWithPrice = new DataSetXSDWithPrice();
            reportViewer = new ReportViewer();
            btPrint = new Button();
            buttonClose = new Button();
            labelKeyTip = new Label();
            ((System.ComponentModel.ISupportInitialize)销售单详细信息BindingSource).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataSetXSDWithPrice).BeginInit();
            SuspendLayout();
            // 
            // 销售单详细信息BindingSource
            // 
            销售单详细信息BindingSource.DataMember = "销售单详细信息";
            销售单详细信息BindingSource.DataSource = dataSetXSDWithPrice;
            // 
            // dataSetXSDWithPrice
            // 
            dataSetXSDWithPrice.DataSetName = "DataSetXSDWithPrice";
            dataSetXSDWithPrice.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportViewer.Anchor = AnchorStyles.None;
            reportDataSource1.Name = "DataSetXSDWithPrice_销售单详细信息";
            reportDataSource1.Value = 销售单详细信息BindingSource;
            reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportXSDWithPricePrint.rdlc";
            reportViewer.Location = new System.Drawing.Point(4, 41);
            reportViewer.Name = "reportViewer";
            reportViewer.ShowPrintButton = false;
            reportViewer.Size = new System.Drawing.Size(750, 395);
            reportViewer.TabIndex = 0;
            // 
            // btPrint
            // 
            btPrint.Anchor = AnchorStyles.None;
            btPrint.Location = new System.Drawing.Point(576, 12);
            btPrint.Name = "btPrint";
            btPrint.Size = new System.Drawing.Size(86, 23);
            btPrint.TabIndex = 1;
            btPrint.Text = "打印销售单&P";
            btPrint.UseVisualStyleBackColor = true;
            btPrint.MouseLeave += new EventHandler(btPrint_MouseLeave);
            btPrint.Click += new EventHandler(this.btPrint_Click);
            btPrint.MouseMove += new MouseEventHandler(btPrint_MouseMove);
            btPrint.MouseHover += new EventHandler(btPrint_MouseHover);
            // 
            // buttonClose
            // 
            buttonClose.Anchor = AnchorStyles.None;
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Location = new System.Drawing.Point(668, 12);
            buttonClose.Name = "buttonClose";
            buttonClose.Size = new System.Drawing.Size(86, 23);
            buttonClose.TabIndex = 3;
            buttonClose.Text = "关闭&Q";
            buttonClose.UseVisualStyleBackColor = true;
            buttonClose.MouseLeave += new EventHandler(buttonClose_MouseLeave);
            buttonClose.MouseMove += new MouseEventHandler(buttonClose_MouseMove);
            buttonClose.MouseHover += new EventHandler(buttonClose_MouseHover);
            // 
            // labelKeyTip
            // 
            labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            labelKeyTip.Location = new System.Drawing.Point(329, 9);
            labelKeyTip.Name = "labelKeyTip";
            labelKeyTip.Size = new System.Drawing.Size(68, 16);
            labelKeyTip.TabIndex = 77;
            labelKeyTip.Text = "Ctrl+Z";
            labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            labelKeyTip.Visible = false;
            // 
            // FrmXSDWithPricePrint
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new System.Drawing.Size(757, 442);
            Controls.Add(labelKeyTip);
            Controls.Add(buttonClose);
            Controls.Add(btPrint);
            Controls.Add(reportViewer);
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(763, 34);
            Name = "FrmXSDWithPricePrint";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "商品销售单";
            Resize += new EventHandler(this.FrmXSDPrint_Resize);
            Load += new EventHandler(this.FrmXSDReportPrint_Load);
            ((System.ComponentModel.ISupportInitialize)销售单详细信息BindingSource).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataSetXSDWithPrice).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// parameters[16] supplies the title suffix, so the array needs at least 17 entries and
        /// that entry must have a value.
        /// </summary>
        public FrmXSDWithPricePrint(ReportParameter[] parameters)
        {
            InitializeComponent();

            //更改窗体标题
            this.Text = "商品销售单"+ parameters[16].Values[0];
            // Without a DataSet argument the bound table stays empty, as InitializeComponent
            // created it.
            reportViewer.LocalReport.SetParameters(parameters);
        }

        /// <summary>
        /// Copies paraDS.Tables[0] into an empty clone of the typed set by column position, so the
        /// source columns must come in the same order and be no more than the target has. An empty
        /// source table gives an empty report.
        /// </summary>
        public FrmXSDWithPricePrint(ReportParameter[] parameters, DataSet paraDS)
        {
            InitializeComponent();

            //更改窗体标题
            this.Text = "商品销售单" + parameters[16].Values[0];
            reportViewer.LocalReport.SetParameters(parameters);

            // The cast holds because a DataSet's Clone creates an instance of the set's own
            // derived type.
            this.XSDDS = (DataSetXSDWithPrice)dataSetXSDWithPrice.Clone();
            int rowCount = paraDS.Tables[0].Rows.Count;
            int colCount = paraDS.Tables[0].Columns.Count;
            for (int i = 0; i < rowCount; i++)
            {
                DataRow dr = this.XSDDS.Tables[0].NewRow();
                for (int j = 0; j < colCount; j++)
                {
                    // Columns match by index: a five-column source row fills target columns 0 to
                    // 4, and any later target columns keep their defaults.
                    dr[j] = paraDS.Tables[0].Rows[i][j];
                }
                this.XSDDS.Tables[0].Rows.Add(dr);
            }

            // The report reads through the binding source, so rebinding it is what makes the
            // copied rows show; replacing the field alone would not.
            this.dataSetXSDWithPrice = this.XSDDS;

            this.销售单详细信息BindingSource.DataSource = this.dataSetXSDWithPrice;
        
        }

        private void FrmXSDReportPrint_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport pr = new PrintReport();
            // BillMode from FormMain.SystemParameter goes along with the report; Close then ends
            // the preview once printing is requested.
            pr.printReport(reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            Close();
        }

        private void FrmXSDPrint_Resize(object sender, EventArgs e)
        {
            reportViewer.Left = (Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            // At the minimum width of 763 the viewer Left is (763-750)/2 = 6, which puts Close at
            // 6+750-86-2 = 668 and Print at 576, matching the designer positions; the viewer stays
            // 60 shorter than the form.
            reportViewer.Height = Height - 60;
            // Print sits 92 left of Close, which is its 86 width plus a 6 gap. Close reuses
            // btPrint.Width, which only holds while both buttons are 86 wide.
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - 92;
            btPrint.Top = 12;
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            buttonClose.Top = 12;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // Hover fires only after the pointer rests on this button, so MouseX and MouseY hold
            // its last move there.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Kept in form coordinates so the hover tip, placed 20 below and right of the last move,
        /// lands beside the pointer.
        /// </summary>
        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            //鼠标坐标改变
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
            //鼠标坐标改变
            MouseX = e.X + buttonClose.Left;
            // A move at (10,5) on the button at (668,12) stores (678,17), so the tip appears at
            // (698,37).
            MouseY = e.Y + buttonClose.Top;
        }
    }
}
