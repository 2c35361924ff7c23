/*
 * Previews a purchase bill by rendering the embedded RDLC report ReportJHDPrint with the caller's
 * parameters. The second constructor also binds the first table of a DataSet as the report's
 * 进货单详细信息 data source. 打印 prints the local report using the system BillMode, then closes the
 * preview.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.WinForm
{
    /// <summary>
    /// 进货单打印预览：报表参数与进货单详细信息
    /// </summary>
    public class FrmJHDReportPrint : Form
    {
        /// <summary>
        /// Public, so callers can reach the viewer after construction.
        /// </summary>
        public ReportViewer reportViewer = new ReportViewer();
        private Button buttonPrint = new Button();
        private Button buttonClose = new Button();

        public FrmJHDReportPrint(ReportParameter[] parameters)
        {
            Text = "商品进货单";
            ClientSize = new System.Drawing.Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            reportViewer.SetBounds(4, 41, 750, 430);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            buttonPrint.SetBounds(4, 8, 80, 26);
            buttonPrint.Text = "打印(&P)";
            buttonPrint.Click += buttonPrint_Click;
            buttonClose.SetBounds(90, 8, 80, 26);
            buttonClose.Text = "关闭(&C)";
            buttonClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { reportViewer, buttonPrint, buttonClose });
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.Report.ReportJHDPrint.rdlc";
            // Parameters are applied after the embedded report definition has been chosen.
            reportViewer.LocalReport.SetParameters(parameters);
            // Rendering waits for the Load event so that the chained constructor below can add its
            // data source before the first refresh.
            Load += (s, e) => reportViewer.RefreshReport();
        }

        public FrmJHDReportPrint(ReportParameter[] parameters, DataSet paraDS) : this(parameters)
        {
            // The name must match the dataset name used inside the RDLC definition; only the first
            // table is passed.
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("进货单详细信息", paraDS.Tables[0]));
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            new ClassLibraryCommon.PrintReport().printReport(reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            // The preview closes right after printing is handed to PrintReport.
            Close();
        }
    }
}
