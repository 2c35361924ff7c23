/*
 * Shows the report named by the embedded ReportPALPrint definition, optionally filled from the
 * caller's first table, and prints it with an extra setting taken from FormMain.SystemParameter.
 * The constructor copies rows by position into an empty typed table and binds it to the
 * BindingSource the report reads; Load renders it. Resize keeps the viewer centred with both
 * buttons at its right edge, and the mouse handlers share MouseX/MouseY to place a shortcut tip.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using ClassLibraryOperation;
using ClassLibraryCommon;
using ClassLibraryMonitor;
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmPALPrint : Form
    {
        int MouseX;
        int MouseY;

        public FrmPALPrint(ReportParameter[] paras)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(paras);
        }
        public FrmPALPrint(ReportParameter[] paras, DataSet paraDS)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(paras);

            // Clone copies only the schema, so myds starts empty.
            DS.DataSetPAL myds = (DS.DataSetPAL)dataSetPAL.Clone();
            int rowsCount = paraDS.Tables[0].Rows.Count;
            // The column count comes from the source and copying is by position: the source must
            // have no more columns than myds's first table and must list them in the same order.
            int columnsCount = paraDS.Tables[0].Columns.Count;
            for (int index = 0; index < rowsCount; index++)
            {
                DataRow row = myds.Tables[0].NewRow();
                for (int i = 0; i < columnsCount; i++)
                {
                    row[i] = paraDS.Tables[0].Rows[index][i];
                }
                myds.Tables[0].Rows.Add(row);

            }
            // Only the BindingSource gets the filled dataset; the dataSetPAL field keeps the empty
            // designer instance.
            商品盈亏单详细信息BindingSource.DataSource = myds;
        }

        private void FrmPALPrint_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport myPrintReport = new PrintReport();
            // Hands FormMain.SystemParameter.BillMode to printReport together with the report.
            myPrintReport.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FrmPALPrint_Resize(object sender, EventArgs e)
        {
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            reportViewer.Height = this.Height - 60;

            // 92 is the designer gap between the buttons (668-576). At the minimum width 763 the
            // viewer Left is 6, buttonClose is 6+750-86-2 = 668 and btPrint is 576, which matches
            // the designer layout.
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - 92;
            btPrint.Top = 12;
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            buttonClose.Top = 12;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // Tip goes 20 pixels right of and below the last cursor position; the text matches the
            // & mnemonic on the button.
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
            // e is relative to the button, so adding its offset gives form coordinates for the
            // label.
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
    }
}
