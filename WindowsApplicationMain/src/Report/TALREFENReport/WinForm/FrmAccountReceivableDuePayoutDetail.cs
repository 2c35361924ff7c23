/*
 * Builds the receivable/payable detail screen in code: two date pickers, three buttons and a
 * ReportViewer. Preview checks the date range and asks ClassReport for the detail rows. It then
 * imports them into a fresh, typed DataSetAccountReceivableDuePayoutDetail, resets the viewer and
 * rebinds the parameters and data. Print sends whatever the viewer currently holds.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    // 应收应付明细表：每个往来单位在日期段内的期初余额、每张单据的应收/收款/应付/付款和余额、期末余额
    public class FrmAccountReceivableDuePayoutDetail : Form
    {
        private DateTimePicker DTFrom = new DateTimePicker(), DTTo = new DateTimePicker();
        private Button btPreview = new Button(), btPrint = new Button(), btClose = new Button();
        private ReportViewer reportViewer = new ReportViewer();
        /// <summary>
        /// Replaced on every successful preview, so rows never build up across queries.
        /// </summary>
        private DataSetAccountReceivableDuePayoutDetail showDS = new DataSetAccountReceivableDuePayoutDetail();

        public FrmAccountReceivableDuePayoutDetail()
        {
            Name = "FrmAccountReceivableDuePayoutDetail";
            Text = "应收应付明细表";
            Size = new Size(1000, 600);
            Label labelFrom = new Label { Text = "起始日期", Location = new Point(10, 14), AutoSize = true };
            Label labelTo = new Label { Text = "终止日期", Location = new Point(190, 14), AutoSize = true };
            DTFrom.SetBounds(70, 10, 110, 21);
            DTTo.SetBounds(250, 10, 110, 21);
            // Defaults to the current month: the first day, and one month later minus a day, for
            // example the 30th for a 30-day month.
            DTFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DTTo.Value = DTFrom.Value.AddMonths(1).AddDays(-1);
            btPreview.Text = "查看(&R)"; btPreview.SetBounds(380, 8, 75, 25);
            btPrint.Text = "打印(&P)"; btPrint.SetBounds(460, 8, 75, 25);
            btClose.Text = "关闭(&Q)"; btClose.SetBounds(540, 8, 75, 25);
            reportViewer.SetBounds(10, 40, 965, 510);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutDetail.rdlc";
            btPreview.Click += btPreview_Click;
            // Prints the current report with print mode 0.
            btPrint.Click += (s, e) => new PrintReport().printReport(reportViewer.LocalReport, 0);
            btClose.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { labelFrom, DTFrom, labelTo, DTTo, btPreview, btPrint, btClose, reportViewer });
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            // Compares dates only, so equal days pass and give a one-day range.
            if (DTFrom.Value.Date > DTTo.Value.Date)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DataSet allDS = new DataSet(), ysyfDS = new DataSet(), zjcjDS = new DataSet();
            string errors = "";
            // The end is sent as midnight of the day after DTTo: a range ending on the 30th sends
            // the 31st at 00:00, so any time on the 30th still falls before that bound.
            if (!ClassLibraryOperation.Report.ClassReport.LoadAccountReceivableDuePayoutDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                DTFrom.Value.Date, DTTo.Value.Date.AddDays(1), ref allDS, ref ysyfDS, ref zjcjDS, ref errors))
            {
                MessageBox.Show(this, errors + "\n错误代码：0707041623。加载应收款明细失败！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            showDS = new DataSetAccountReceivableDuePayoutDetail();
            // ImportRow matches columns by name: server columns not in the schema are dropped, and
            // values land in the typed int, decimal and DateTime columns.
            foreach (DataRow row in allDS.Tables[0].Rows)
                showDS.Tables[0].ImportRow(row);
            // Reset clears the report definition along with the old data sources and parameters.
            // The resource must therefore be set again before SetParameters, and the Add below
            // does not stack a second data source.
            reportViewer.Reset();
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutDetail.rdlc";
            reportViewer.LocalReport.SetParameters(new ReportParameter[] {
                new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                new ReportParameter("日期段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd")),
                new ReportParameter("操作员", new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName),
                new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd")) });
            // This name must match the data set name in the .rdlc.
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetAccountReceivableDuePayoutDetail_应收应付款明细信息", showDS.Tables[0]));
            reportViewer.RefreshReport();
        }
    }
}
