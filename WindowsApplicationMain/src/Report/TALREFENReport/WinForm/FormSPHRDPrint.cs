/*
 * Shows a 商品还入单 in a ReportViewer built in code. The first constructor lays out the viewer and two
 * buttons, binds the report to an empty DataSetSPHRD table and sets the given parameters. The
 * second constructor then copies the caller's rows into that same table. Rendering waits for Load,
 * so the copied rows appear.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    // 商品还入单 print preview: the bill's lines (DataSetSPHRD, copied by position) and its parameters.
    public class FormSPHRDPrint : Form
    {
        public ReportViewer reportViewer = new ReportViewer();
        /// <summary>
        /// The data source wraps this table object, so rows added after binding still reach the
        /// report.
        /// </summary>
        DataSetSPHRD dataSetSPHRD = new DataSetSPHRD();

        public FormSPHRDPrint(ReportParameter[] parameters)
        {
            Button btPrint = new Button { Text = "打印商品还入单&P", Left = 538, Top = 9, Width = 106 };
            Button buttonClose = new Button { Text = "关闭&Q", Left = 650, Top = 9, Width = 103, DialogResult = DialogResult.Cancel };
            // Prints with the system bill mode, then closes the form.
            btPrint.Click += delegate { new ClassLibraryCommon.PrintReport().printReport(reportViewer.LocalReport, FormMain.SystemParameter.BillMode); Close(); };
            reportViewer.SetBounds(3, 38, 750, 395);
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportSPHRDPrint.rdlc";
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dataSetSPHRD.Tables[0]));
            reportViewer.LocalReport.SetParameters(parameters);
            Controls.AddRange(new Control[] { btPrint, buttonClose, reportViewer });
            Name = "FormSPHRDPrint";
            Text = "商品还入单";
            CancelButton = buttonClose;
            ClientSize = new System.Drawing.Size(757, 442);
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += delegate { reportViewer.RefreshReport(); };
        }

        public FormSPHRDPrint(ReportParameter[] parameters, DataSet paraDS) : this(parameters)
        {
            // ItemArray copies values by position into the twelve columns, so the first table of
            // paraDS must list its columns in DataSetSPHRD's order.
            foreach (DataRow Row in paraDS.Tables[0].Rows)
                dataSetSPHRD.Tables[0].Rows.Add(Row.ItemArray);
        }
    }
}
