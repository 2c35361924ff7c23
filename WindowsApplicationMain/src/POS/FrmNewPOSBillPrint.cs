/*
 * Shows a POS receipt in a report viewer. It uses the given report parameters and the first table
 * of the given data set as the sale lines.
 */
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.POS
{
    /// <summary>
    /// POS小票：报表参数与销售商品（打印时用reportViewer.LocalReport）
    /// </summary>
    public class FrmNewPOSBillPrint : Form
    {
        /// <summary>
        /// The viewer is public so the caller can set the report definition and print through
        /// LocalReport.
        /// </summary>
        public ReportViewer reportViewer = new ReportViewer();

        public FrmNewPOSBillPrint(ReportParameter[] parameters, DataSet paraDS)
        {
            Text = "POS小票";
            ClientSize = new System.Drawing.Size(400, 500);
            reportViewer.Dock = DockStyle.Fill;
            Controls.Add(reportViewer);
            reportViewer.LocalReport.SetParameters(parameters);
            // The data source name must match the data set name in the report definition. With no
            // table, only the parameters are set.
            if (paraDS != null && paraDS.Tables.Count > 0)
                reportViewer.LocalReport.DataSources.Add(new ReportDataSource("POS销售信息", paraDS.Tables[0]));
        }
    }

    /// <summary>
    /// POS小票（带零售价）
    /// </summary>
    public class FrmNewPOSBillWithPricePrint : FrmNewPOSBillPrint
    {
        /// <summary>
        /// Adds nothing to the base form and differs only in its type.
        /// </summary>
        public FrmNewPOSBillWithPricePrint(ReportParameter[] parameters, DataSet paraDS) : base(parameters, paraDS)
        {
        }
    }
}
