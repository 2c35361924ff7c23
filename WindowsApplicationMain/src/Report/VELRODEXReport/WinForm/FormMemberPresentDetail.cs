/*
 * Shows member-gift lines for a date range and drills into a single bill. InitializeComponent
 * binds the report's data source to a BindingSource over a DataSetMemberPresentReport, and Load
 * sets the current month and the header parameters. Preview loads rows into DS0, copies them by
 * position into a new DataSetMemberPresentReport and swaps that into the BindingSource before
 * refreshing. The Drillthrough handler reads the 单号 parameter, loads that bill and fills the
 * target report from a DataSetMemberPresent.
 */
namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
    using ClassLibraryCommon;
    using ClassLibraryOperation.Report;
    using ClassLibraryUserInfo;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain.Report.TALREFENReport.DS;

    /// <summary>
    /// 会员赠品明细表：起止日期内每张会员赠品单的商品行，可钻取到赠品单。
    /// </summary>
    public class FormMemberPresentDetail : Form
    {
        private DateTimePicker DTFrom;
        private DateTimePicker DTTo;
        private Label label1;
        private Label label2;
        private Button btPreview;
        private Button btPrint;
        private Button btClose;
        private ReportViewer reportViewer;
        /// <summary>
        /// Its DataMember names the table 商品赠送明细LQPReport. The viewer's data source wraps this
        /// BindingSource rather than a table, so replacing its DataSource swaps the data the report
        /// sees.
        /// </summary>
        private BindingSource 商品赠送明细LQPReportBindingSource;
        private DataSetMemberPresentReport dataSetMemberPresentReport;
        /// <summary>
        /// Holds the last server result; each successful preview overwrites it through ref.
        /// </summary>
        private DataSet DS0 = new DataSet();

        public FormMemberPresentDetail()
        {
            InitializeComponent();
        }

        private void FormMemberPresentDetail_Load(object sender, EventArgs e)
        {
            // 本月一日到月底
            DTFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            DTTo.Value = DTFrom.Value.AddMonths(1).AddDays(-1);
            // Header parameters are set before the first refresh, so the empty report renders with
            // the company name and the default date range.
            reportViewer.LocalReport.SetParameters(Header());
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Rebuilt from the pickers on each call, so 时间段 follows the range last previewed.
        /// </summary>
        private ReportParameter[] Header()
        {
            return new ReportParameter[] {
                new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName),
                new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd")),
                new ReportParameter("操作员", new ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName) };
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            // Compares dates only; an equal start and end is allowed.
            if (DTFrom.Value.Date > DTTo.Value.Date)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string msgErr = "";
            // The wait message is hidden on both the success and the failure path.
            ClassWaitMessage wait = new ClassWaitMessage("正在加载数据，请稍候........");
            wait.Show();
            // Passes the picker values as they are, including their time of day, unlike the .Date
            // values checked above.
            if (ClassReport.LoadMemberPresentDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DTFrom.Value, DTTo.Value, ref DS0, ref msgErr))
            {
                reportViewer.LocalReport.SetParameters(Header());
                DataSetMemberPresentReport detail = new DataSetMemberPresentReport();
                // Copies by position: column i of each server row goes to column i of the report
                // table. The server result therefore needs at least as many columns, in the same
                // order; extra trailing columns are ignored.
                foreach (DataRow source in DS0.Tables[0].Rows)
                {
                    DataRow row = detail.Tables[0].NewRow();
                    for (int i = 0; i < detail.Tables[0].Columns.Count; i++)
                        row[i] = source[i];
                    detail.Tables[0].Rows.Add(row);
                }
                // Assigning the new instance to the BindingSource rebinds the report, while
                // DataMember keeps naming the same table.
                dataSetMemberPresentReport = detail;
                商品赠送明细LQPReportBindingSource.DataSource = dataSetMemberPresentReport;
                reportViewer.RefreshReport();
                wait.Hide();
                // The empty-result message comes after the wait window is hidden and the empty
                // report is already shown.
                if (detail.Tables[0].Rows.Count == 0)
                    MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                wait.Hide();
                MessageBox.Show(this, "错误代码：0704281210。获取会员赠品明细失败！\n" + msgErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            new PrintReport().printReport(reportViewer.LocalReport, 0);
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // 钻取到赠品单（参数“单号”）
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // e.Report is the drill-through target, and its parameters carry the clicked bill
            // number.
            LocalReport localReport = (LocalReport)e.Report;
            foreach (ReportParameterInfo parameter in localReport.GetParameters())
            {
                // Only a parameter named 单号 is acted on; if the target has none, nothing is loaded
                // and the report gets no data source.
                if (parameter.Name != "单号")
                    continue;
                string msgErr = "";
                DataSet bill = new DataSet();
                // Uses the parameter's first value as the bill number; on failure the handler
                // returns without adding a data source.
                if (!ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, parameter.Values[0], ref bill, ref msgErr))
                {
                    MessageBox.Show(this, "错误代码：0704281447。获取赠品单单失败！\n" + msgErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DataSetMemberPresent lines = new DataSetMemberPresent();
                // An unknown or deleted bill still gets an empty data source before the message is
                // shown.
                if (bill.Tables[0].Rows.Count == 0)
                {
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", lines.Tables[0]));
                    MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The first row supplies the header fields, and every row, including the first,
                // becomes a line.
                DataRow head = bill.Tables[0].Rows[0];
                localReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("商户名", FormMain.SystemParameter.CompanyName),
                    new ReportParameter("开单日期", head["赠送日期"].ToString()),
                    new ReportParameter("会员ID", head["会员编号"].ToString()),
                    new ReportParameter("会员姓名", head["会员姓名"].ToString()),
                    new ReportParameter("会员等级", head["当前等级"].ToString()),
                    new ReportParameter("仓库", head["仓库"].ToString()),
                    new ReportParameter("可用积分", head["当前可用积分"].ToString()),
                    new ReportParameter("抵扣积分", head["抵扣积分总数"].ToString()),
                    new ReportParameter("经手人", head["经手人"].ToString()),
                    new ReportParameter("单号", parameter.Values[0]),
                    new ReportParameter("备注", head["备注"].ToString()) });
                foreach (DataRow source in bill.Tables[0].Rows)
                {
                    DataRow row = lines.Tables[0].NewRow();
                    // Copies by name, so every DataSetMemberPresent column must exist in the
                    // server table, or the indexer throws.
                    foreach (DataColumn column in lines.Tables[0].Columns)
                        row[column.ColumnName] = source[column.ColumnName];
                    lines.Tables[0].Rows.Add(row);
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", lines.Tables[0]));
                // Stops after the first 单号 parameter.
                return;
            }
        }

        /// <summary>
        /// Lays out the controls and points the viewer at ReportMemberPresentDetail.rdlc, with its
        /// data source backed by the BindingSource. It also wires the button, Load and Drillthrough
        /// handlers. The form opens maximized, and Esc clicks btClose, which closes it.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.DTFrom = new DateTimePicker();
            this.label2 = new Label();
            this.DTTo = new DateTimePicker();
            this.btPreview = new Button();
            this.btPrint = new Button();
            this.btClose = new Button();
            this.reportViewer = new ReportViewer();
            this.商品赠送明细LQPReportBindingSource = new BindingSource();
            this.dataSetMemberPresentReport = new DataSetMemberPresentReport();
            this.SuspendLayout();
            this.label1.Location = new Point(12, 13);
            this.label1.Size = new Size(23, 23);
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.DTFrom.Location = new Point(41, 14);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new Size(110, 21);
            this.label2.Location = new Point(157, 13);
            this.label2.Size = new Size(23, 23);
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.DTTo.Location = new Point(186, 14);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new Size(110, 21);
            this.btPreview.Location = new Point(302, 13);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new Size(88, 23);
            this.btPreview.Text = "查看&R";
            this.btPreview.Click += new EventHandler(this.btPreview_Click);
            this.btPrint.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btPrint.Location = new Point(742, 13);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new Size(88, 23);
            this.btPrint.Text = "打印&P";
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            this.btClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btClose.DialogResult = DialogResult.Cancel;
            this.btClose.Location = new Point(836, 13);
            this.btClose.Name = "btClose";
            this.btClose.Size = new Size(88, 23);
            this.btClose.Text = "关闭&Q";
            this.btClose.Click += new EventHandler(this.btClose_Click);
            this.商品赠送明细LQPReportBindingSource.DataMember = "商品赠送明细LQPReport";
            this.商品赠送明细LQPReportBindingSource.DataSource = this.dataSetMemberPresentReport;
            this.reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetMemberPresentReport_商品赠送明细LQPReport", this.商品赠送明细LQPReportBindingSource));
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.VELRODEXReport.Report.ReportMemberPresentDetail.rdlc";
            this.reportViewer.Location = new Point(12, 45);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.Size = new Size(912, 467);
            this.reportViewer.Drillthrough += new DrillthroughEventHandler(this.reportViewer_Drillthrough);
            this.CancelButton = this.btClose;
            this.ClientSize = new Size(936, 524);
            this.Controls.AddRange(new Control[] { this.label1, this.DTFrom, this.label2, this.DTTo, this.btPreview, this.btPrint, this.btClose, this.reportViewer });
            this.Name = "FormMemberPresentDetail";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "会员赠品明细表";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.FormMemberPresentDetail_Load);
            this.ResumeLayout(false);
        }
    }
}
