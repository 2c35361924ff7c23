/*
 * Shows a local report with the caller's parameters, and takes the form title and button text from
 * the second parameter's first value. It refreshes the report on load, prints it in the system
 * bill mode on click and then closes, and keeps the layout centered when resized.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmMoneyJRHCJCHRDPrint : Form
    {
        public FrmMoneyJRHCJCHRDPrint(ReportParameter[] paras)
        {
            InitializeComponent();
            // Needs at least two parameters, with the second holding a value, or the indexing
            // throws.
            string ys_value = paras[1].Values[0];
            this.reportViewer.LocalReport.SetParameters(paras);
            this.Text = "资金"+ys_value+"单";
            btPrint.Text = "打印"+ys_value+"单";
        }
        private void FrmMoneyJRHCJCHRDPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport measures = new PrintReport();
            measures.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FrmMoneyJRHCJCHRDPrint_Resize(object sender, EventArgs e)
        {
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 60;
            // Right-aligns the button two pixels inside the viewer's right edge.
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            btPrint.Top = 4;
        }

    }
}
