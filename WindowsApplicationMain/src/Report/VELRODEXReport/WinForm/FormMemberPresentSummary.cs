/*
 * Shows a member-gift summary report for a chosen date range in a ReportViewer, with drill-through
 * to a per-product detail and then to a single gift bill, plus printing. Load presets the pickers
 * to the current month and gives the empty report its header parameters. Preview checks the range,
 * rebinds the embedded summary report and calls loadData, which fetches rows into DS0 and swaps in
 * a fresh typed dataset. Drillthrough events pick a loader by the target report's parameter name,
 * and those loaders fill the target LocalReport. drillTo and drillDeep record the current level,
 * and setposition, Resize, Back and printing all read them.
 */
namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
    using ClassLibraryCommon;
    using ClassLibraryMonitor;
    using ClassLibraryOperation.Report;
    using ClassLibraryUserInfo;
    using Microsoft.Reporting.WinForms;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using WindowsApplicationMain.Report.TALREFENReport.DS;

    public class FormMemberPresentSummary : Form
    {
        private Button btClose;
        private Button btHelp;
        private Button btPreview;
        private Button btPrint;
        private IContainer components = null;
        /// <summary>
        /// Holds the rows last returned by ClassReport.LoadMemberPresentDetail; both loadData and
        /// drillToMemberPresentDetail overwrite it through a ref argument.
        /// </summary>
        private DataSet DS0 = new DataSet();
        private DateTimePicker DTFrom;
        private DateTimePicker DTTo;
        /// <summary>
        /// Layout and print mode: setposition sizes the viewer from it, Resize pins the width in
        /// "横版级", and btPrint_Click maps it to an orientation argument; a value other than the two
        /// known strings skips viewer sizing and printing.
        /// </summary>
        private string drillTo = "竖版级";
        /// <summary>
        /// Drill level: +1 on each Drillthrough, -1 on Back, 0 after Preview. Summary is 0, product
        /// detail 1, bill 2, so Back from a bill lands on 1 and restores "横版级".
        /// </summary>
        private int drillDeep;
        /// <summary>
        /// Lets Activated run setposition only on the first activation.
        /// </summary>
        private bool isFirstActived = true;
        private WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresentReport dataSetMemberPresentReport;
        private System.Windows.Forms.BindingSource 商品赠送明细LQPReportBindingSource;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;

        /// <summary>
        /// Pointer position written by each button's MouseMove (X shifted by the button's Left, Y
        /// left relative to the button) and read by MouseHover to place labelKeyTip.
        /// </summary>
        private int MouseX;
        private int MouseY;

        private Label label1;
        private Label labelKeyTip;
        private Label labelTo;
        public FormMemberPresentSummary()
        {
            this.InitializeComponent();
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // This button alone subtracts an extra 0x40 from the stored X before the hover tip
            // uses it.
            this.MouseX = e.X + this.btClose.Left - 0x40;
            this.MouseY = e.Y;
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            // Only shows a fixed message; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注星禾网站。");
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            // The tip sits 20 px right of and below the stored point; with btHelp.Left 580 and e.X
            // 10, MouseX is 590 and the tip's Left becomes 610.
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btHelp.Left;
            this.MouseY = e.Y;
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            // 校验日期范围，若起始日期大于终止日期则提示并终止后续查询操作，保障数据筛选的合理性与准确性
            if (this.DTFrom.Value > this.DTTo.Value)
            {
                // Only a strictly later start date is rejected, so a one-day range with equal
                // dates is accepted.
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // 清空报表查看器内原有内容，重置报表状态，为新数据的加载与展示做准备
            this.reportViewer.Reset();

            // 创建报表数据源实例，用于绑定报表所需的数据结构及具体数据
            ReportDataSource reportDataSource = new ReportDataSource();

            // 在初始化数据集和绑定源前暂停布局和数据绑定操作
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresentReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品赠送明细LQPReportBindingSource)).BeginInit();
            this.SuspendLayout();

            // 配置相关组件及数据属性，明确数据来源路径、数据集名称以及模式等关键信息
            this.商品赠送明细LQPReportBindingSource.DataMember = "商品赠送明细LQPReport";
            // The binding source points at the current dataset instance; loadData later replaces
            // that instance and re-points DataSource, so the report reads the new rows through
            // this same binding source.
            this.商品赠送明细LQPReportBindingSource.DataSource = this.dataSetMemberPresentReport;

            this.dataSetMemberPresentReport.DataSetName = "DataSetMemberPresentReport";
            this.dataSetMemberPresentReport.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // 设置报表查看器控件的锚定位方式
            this.reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Left;

            // 构建报表数据源的名称及对应数据值，将数据准备好以便后续绑定到报表中
            reportDataSource.Name = "DataSetMemberPresentReport_商品赠送明细LQPReport";
            // The value is the binding source, not a table, so reassigning its DataSource in
            // loadData changes what the report reads without re-adding the data source.
            reportDataSource.Value = this.商品赠送明细LQPReportBindingSource;

            // 将配置好的数据源添加到报表查看器的本地报表实例中，建立起报表与数据之间的关联关系
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource);

            // 指定报表模板文件路径，确保报表按照预设的布局样式进行展示
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.VELRODEXReport.Report.ReportMemberPresentSummary.rdlc";

            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresentReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.商品赠送明细LQPReportBindingSource)).EndInit();
            this.ResumeLayout(false);

            // 启用报表查看器控件
            this.reportViewer.Enabled = true;
            // After Reset the viewer shows the top-level summary again, so depth and mode go back
            // to their starting values before layout.
            drillDeep = 0;
            this.drillTo = "竖版级";

            // 调用方法设置窗体或控件位置，确保整体界面布局的合理性与一致性
            this.setposition();

            // 调用方法加载数据，触发实际数据的获取与报表内容的填充
            this.loadData();
        }

        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btPreview.Left;
            this.MouseY = e.Y;
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            // 创建报表打印工具实例，用于处理报表打印相关的具体操作
            PrintReport printReport = new PrintReport();
            // 根据当前报表的显示模式进行不同类型的打印操作
            switch (this.drillTo)
            {
                // The 0/1 argument is passed unchanged to PrintReport.printReport, which
                // interprets it.
                case "横版级":
                    // 使用横版布局样式来打印报表
                    printReport.printReport(this.reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    // 使用竖版布局样式来打印报表
                    printReport.printReport(this.reportViewer.LocalReport, 1);
                    break;
                default:
                    // 未知的显示模式不打印
                    return;
            }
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
            this.MouseX = e.X + this.btPrint.Left;
            this.MouseY = e.Y;
        }

        protected override void Dispose(bool disposing)
        {
            // components holds the designer-created binding source, so disposing it here releases
            // that along with the form.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Fills a drilled-into bill report for bill number paraValue: 14 header parameters from
        /// the first row, and line items copied into a DataSetMemberPresent table under the data
        /// source name the bill report uses. An empty result still sets blank parameters and an
        /// empty table before telling the user. On a failed load nothing is added to localReport.
        /// </summary>
        private void drillToMemberPresentBill(LocalReport localReport, string paraValue)
        {
            // 定义字符串用于存储错误信息，便于后续统一处理和向用户展示
            string msgErr = "";
            // 创建用于存储会员赠品单数据的数据集，初始化为空数据集用于后续数据填充
            DataSet memberPresentBillBYIDDS = new DataSet();
            // 调用方法加载会员赠品单数据，依据会员赠品单号从数据源获取相应信息
            if (ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref memberPresentBillBYIDDS, ref msgErr))
            {
                // 如果加载数据成功，继续后续的数据处理和展示操作

                // 当查询到的会员赠品单数据行数大于 0 时，表示找到有效数据，准备进行详细展示
                if (memberPresentBillBYIDDS.Tables[0].Rows.Count > 0)
                {
                    // 创建报表参数数组，长度根据后续报表所需参数个数设定，用于传递报表展示所需的各类数据信息
                    ReportParameter[] reportParameter = new ReportParameter[14];
                    // Header fields all come from row 0; every row is read as a line item of the
                    // same bill.
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportParameter[1] = new ReportParameter("开单日期", memberPresentBillBYIDDS.Tables[0].Rows[0]["赠送日期"].ToString());
                    reportParameter[2] = new ReportParameter("会员ID", memberPresentBillBYIDDS.Tables[0].Rows[0]["会员编号"].ToString());
                    reportParameter[3] = new ReportParameter("会员姓名", memberPresentBillBYIDDS.Tables[0].Rows[0]["会员姓名"].ToString());
                    reportParameter[4] = new ReportParameter("会员等级", memberPresentBillBYIDDS.Tables[0].Rows[0]["当前等级"].ToString());
                    reportParameter[5] = new ReportParameter("仓库", memberPresentBillBYIDDS.Tables[0].Rows[0]["仓库"].ToString());
                    reportParameter[6] = new ReportParameter("可用积分", memberPresentBillBYIDDS.Tables[0].Rows[0]["当前可用积分"].ToString());
                    reportParameter[7] = new ReportParameter("抵扣积分", memberPresentBillBYIDDS.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                    reportParameter[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameter[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    // 制单人 is the logged-in staff member from UserInfoString, while 经手人 comes from
                    // the bill row.
                    ClassUserInfo userInfoString = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportParameter[10] = new ReportParameter("制单人", userInfoString.StaffName);
                    reportParameter[11] = new ReportParameter("经手人", memberPresentBillBYIDDS.Tables[0].Rows[0]["经手人"].ToString());
                    reportParameter[12] = new ReportParameter("单号", paraValue);
                    reportParameter[13] = new ReportParameter("备注", memberPresentBillBYIDDS.Tables[0].Rows[0]["备注"].ToString());
                    localReport.SetParameters(reportParameter);
                    DataSetMemberPresent dataSetMemberPresent = new DataSetMemberPresent();
                    // Copies only these eight columns by name; a name missing from either table
                    // makes the DataRow indexer throw ArgumentException.
                    for (int index = 0; index < memberPresentBillBYIDDS.Tables[0].Rows.Count; index++)
                    {
                        DataRow row = dataSetMemberPresent.Tables[0].NewRow();
                        row["用户编号"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["用户编号"];
                        row["赠品单编号"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["赠品单编号"];
                        row["单内序号"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["单内序号"];
                        row["商品名称"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["商品名称"];
                        row["计量单位"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["计量单位"];
                        row["单品抵扣积分"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["单品抵扣积分"];
                        row["数量"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["数量"];
                        row["抵扣积分小计"] = memberPresentBillBYIDDS.Tables[0].Rows[index]["抵扣积分小计"];
                        dataSetMemberPresent.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", dataSetMemberPresent.Tables[0]));
                    // The Drillthrough handler already set this mode; setting it again here is
                    // followed by setposition, so the layout matches.
                    this.drillTo = "竖版级";
                    this.setposition();
                }
                else
                {
                    ReportParameter[] reportParameter = new ReportParameter[14];
                    reportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // With no bill row, the date shown is the current time formatted by the
                    // current culture.
                    reportParameter[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                    reportParameter[2] = new ReportParameter("会员ID", "");
                    reportParameter[3] = new ReportParameter("会员姓名", "");
                    reportParameter[4] = new ReportParameter("会员等级", "");
                    reportParameter[5] = new ReportParameter("仓库", "");
                    reportParameter[6] = new ReportParameter("可用积分", "");
                    reportParameter[7] = new ReportParameter("抵扣积分", "");
                    reportParameter[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportParameter[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    reportParameter[10] = new ReportParameter("制单人", "");
                    reportParameter[11] = new ReportParameter("经手人", "");
                    reportParameter[12] = new ReportParameter("单号", paraValue);
                    reportParameter[13] = new ReportParameter("备注", "");
                    localReport.SetParameters(reportParameter);
                    DataSetMemberPresent dataSetMemberPresent = new DataSetMemberPresent();
                    // An empty table is still registered under the expected name so the bill
                    // report has a supplied data source to render against.
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", dataSetMemberPresent.Tables[0]));
                    MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704281447。获取赠品单单失败！\n" + msgErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Re-fetches rows for the pickers' current range into DS0, then keeps only those whose
        /// 商品名称 equals paraValue exactly. Sets 4 parameters, including 商品名, on the drilled-into
        /// report. Because the pickers are read again here, a range edited after Preview is used
        /// without pressing Preview.
        /// </summary>
        private void drillToMemberPresentDetail(LocalReport localReport, ReportParameterInfoCollection reportParameters, string paraValue)
        {
            // 定义字符串用于存储错误信息，以便后续统一处理并向用户反馈
            string msgErr = "";
            // 创建等待界面实例，用于在加载数据过程中向用户提供操作进度反馈
            ClassWaitMessage classWaitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            // The wait message is hidden after the if/else, so it is dismissed on both success and
            // failure.
            classWaitMessage.Show();
            // 创建用于存储会员赠品明细数据的数据集
            DataSet memberPresentDetailDS = new DataSet();
            // 调用方法加载会员赠品明细数据，传入服务器地址、用户信息、日期范围等参数以获取相关数据
            if (ClassReport.LoadMemberPresentDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, this.DTFrom.Value, this.DTTo.Value, ref this.DS0, ref msgErr))
            {
                // 如果加载数据成功，继续后续的数据处理和展示操作

                // 创建报表参数数组，长度根据后续报表所需参数个数设定，用于传递报表展示所需的各类数据信息
                ReportParameter[] reportParameter = new ReportParameter[4];
                reportParameter[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
                reportParameter[1] = new ReportParameter("时间段", "起始日期：" + this.DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + this.DTTo.Value.ToString("yyyy-MM-dd"));
                // 根据用户信息字符串创建用户信息对象，用于获取操作员姓名等信息
                ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[2] = new ReportParameter("操作员", userInfo.StaffName);
                reportParameter[3] = new ReportParameter("商品名", paraValue);
                localReport.SetParameters(reportParameter);
                // 以会员赠品报表数据集的结构为模板，只保留所选商品的明细行
                DataSetMemberPresentReport presentReport = new DataSetMemberPresentReport();
                // Clone copies only the typed schema, giving an empty table whose columns decide
                // what is copied below.
                memberPresentDetailDS = presentReport.Clone();
                int index1;
                for (index1 = 0; index1 < DS0.Tables[0].Rows.Count; index1++)
                {
                    DataRow row = memberPresentDetailDS.Tables[0].NewRow();
                    if (this.DS0.Tables[0].Rows[index1]["商品名称"].ToString().Equals(paraValue))
                    {
                        // Copies by ordinal, so DS0's first N columns must line up with the typed
                        // schema; with a 5-column schema, DS0 columns 0 to 4 are taken.
                        for (int index2 = 0; index2 < memberPresentDetailDS.Tables[0].Columns.Count; ++index2)
                            row[index2] = this.DS0.Tables[0].Rows[index1][index2];
                        memberPresentDetailDS.Tables[0].Rows.Add(row);
                    }
                }
                // Uses the same data source name as the summary, so the detail report is bound to
                // the same dataset shape.
                localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresentReport_商品赠送明细LQPReport", memberPresentDetailDS.Tables[0]));
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704281210。获取会员赠品明细失败！\n" + msgErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            classWaitMessage.Hide();
            // Runs after loading so the viewer picks up the "横版级" width set by the caller.
            this.setposition();
        }

        private void FormMemberPresentSummary_Activated(object sender, EventArgs e)
        {
            // Later activations only repaint; the one-time layout runs after Load has set up the
            // form.
            this.Refresh();
            if (this.isFirstActived)
            {
                this.isFirstActived = false;
                this.setposition();
            }
        }

        /// <summary>
        /// Presets DTFrom to the 1st of this month and DTTo to the day before the 1st of next
        /// month. In month 12, num3 becomes 13, rolls to 1 and the year is incremented, giving the
        /// previous day, the 31st of December. In February the result is the 28th or 29th, as the
        /// calendar gives.
        /// </summary>
        private void FormMemberPresentSummary_Load(object sender, EventArgs e)
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // The "yyyy/MM/01" string is parsed by DateTime.Parse with the current culture.
            string str = year.ToString("0000") + @"/" + month.ToString("00") + @"/01";
            DateTime time = DateTime.Parse(str);
            this.DTFrom.Value = time;
            int num3 = month + 1;
            if (num3 > 12L)
            {
                num3 = 1;
                year++;
            }
            string datetime = year.ToString("0000") + @"/" + num3.ToString("00") + @"/01";
            DateTime time2 = DateTime.Parse(datetime);
            DateTime time3 = System.Globalization.CultureInfo.InvariantCulture.Calendar.AddDays(time2, -1);
            this.DTTo.Value = time3;
            // Only the three header parameters are set; the bound dataset is still empty, so the
            // first render shows headers with no rows until Preview.
            ReportParameter[] reportParameter = new ReportParameter[3];
            reportParameter[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
            reportParameter[1] = new ReportParameter("时间段", "起始日期：" + this.DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + this.DTTo.Value.ToString("yyyy-MM-dd"));
            ClassUserInfo userInfoString = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameter[2] = new ReportParameter("操作员", userInfoString.StaffName);
     
            this.reportViewer.LocalReport.SetParameters(reportParameter);
            this.reportViewer.RefreshReport();
        }

        private void FormMemberPresentSummary_Resize(object sender, EventArgs e)
        {
            // 当显示模式为横版时，强制设置窗体宽度为特定值
            if (this.drillTo.Equals("横版级"))
            {
                // Only a Normal window is pinned to 1020 wide; maximized or minimized windows keep
                // their size.
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            // 无论在何种显示模式下，均调用用于调整控件位置的方法，确保控件始终处于合适的布局位置
            this.setposition();
        }

        /// <summary>
        /// Designer layout: hex values are pixel sizes and tab indexes. The viewer's own print
        /// button is hidden, so printing goes through btPrint. Back and Drillthrough are wired
        /// here, and CancelButton makes Esc trigger btClose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(FormMemberPresentSummary));
            this.商品赠送明细LQPReportBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.labelKeyTip = new Label();
            this.dataSetMemberPresentReport = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetMemberPresentReport();
            this.btClose = new Button();
            this.btHelp = new Button();
            this.btPrint = new Button();
            this.btPreview = new Button();
            this.DTTo = new DateTimePicker();
            this.labelTo = new Label();
            this.DTFrom = new DateTimePicker();
            this.label1 = new Label();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            ((System.ComponentModel.ISupportInitialize)(this.商品赠送明细LQPReportBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresentReport)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品赠送明细LQPReportBindingSource
            // 
            this.商品赠送明细LQPReportBindingSource.DataMember = "商品赠送明细LQPReport";
            this.商品赠送明细LQPReportBindingSource.DataSource = this.dataSetMemberPresentReport;
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(407, 18);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(62, 16);
            this.labelKeyTip.TabIndex = 0x4d;
            this.labelKeyTip.Text = "Alt+Enter";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelKeyTip.Visible = false;
            // 
            // dataSetMemberPresentReport
            // 
            this.dataSetMemberPresentReport.DataSetName = "DataSetMemberPresentReport";
            this.dataSetMemberPresentReport.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btClose
            // 
            this.btClose.Anchor = AnchorStyles.None;
            this.btClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btClose.Location = new System.Drawing.Point(674, 13);
            this.btClose.Name = "btClose";
            this.btClose.Size = new System.Drawing.Size(0x58, 0x16);
            this.btClose.TabIndex = 0x4f;
            this.btClose.Tag = "60";
            this.btClose.Text = "关闭&Q";
            this.btClose.MouseLeave += new EventHandler(this.btClose_MouseLeave);
            this.btClose.Click += new EventHandler(this.btClose_Click);
            this.btClose.MouseMove += new MouseEventHandler(this.btClose_MouseMove);
            this.btClose.MouseHover += new EventHandler(this.btClose_MouseHover);
            // 
            // btHelp
            // 
            this.btHelp.Anchor = AnchorStyles.None;
            this.btHelp.Location = new System.Drawing.Point(580, 13);
            this.btHelp.Name = "btHelp";
            this.btHelp.Size = new System.Drawing.Size(0x58, 0x16);
            this.btHelp.TabIndex = 0x4e;
            this.btHelp.Text = "帮助&H";
            this.btHelp.UseVisualStyleBackColor = true;
            this.btHelp.MouseLeave += new EventHandler(this.btHelp_MouseLeave);
            this.btHelp.Click += new EventHandler(this.btHelp_Click);
            this.btHelp.MouseMove += new MouseEventHandler(this.btHelp_MouseMove);
            this.btHelp.MouseHover += new EventHandler(this.btHelp_MouseHover);
            // 
            // btPrint
            // 
            this.btPrint.Anchor = AnchorStyles.None;
            this.btPrint.Location = new System.Drawing.Point(0x1e6, 13);
            this.btPrint.Name = "btPrint";
            this.btPrint.Size = new System.Drawing.Size(0x58, 0x16);
            this.btPrint.TabIndex = 0x4c;
            this.btPrint.Text = "打印&P";
            this.btPrint.UseVisualStyleBackColor = true;
            this.btPrint.MouseLeave += new EventHandler(this.btPrint_MouseLeave);
            this.btPrint.Click += new EventHandler(this.btPrint_Click);
            this.btPrint.MouseMove += new MouseEventHandler(this.btPrint_MouseMove);
            this.btPrint.MouseHover += new EventHandler(this.btPrint_MouseHover);
            // 
            // btPreview
            // 
            this.btPreview.Location = new System.Drawing.Point(0x13b, 12);
            this.btPreview.Name = "btPreview";
            this.btPreview.Size = new System.Drawing.Size(0x58, 0x16);
            this.btPreview.TabIndex = 0x4a;
            this.btPreview.Text = "查看&R";
            this.btPreview.UseVisualStyleBackColor = true;
            this.btPreview.MouseLeave += new EventHandler(this.btPreview_MouseLeave);
            this.btPreview.Click += new EventHandler(this.btPreview_Click);
            this.btPreview.MouseMove += new MouseEventHandler(this.btPreview_MouseMove);
            this.btPreview.MouseHover += new EventHandler(this.btPreview_MouseHover);
            // 
            // DTTo
            // 
            this.DTTo.Location = new System.Drawing.Point(0xaf, 12);
            this.DTTo.Name = "DTTo";
            this.DTTo.Size = new System.Drawing.Size(0x86, 0x15);
            this.DTTo.TabIndex = 0x49;
            // 
            // labelTo
            // 
            this.labelTo.AutoSize = true;
            this.labelTo.Location = new System.Drawing.Point(0x98, 0x10);
            this.labelTo.Name = "labelTo";
            this.labelTo.Size = new System.Drawing.Size(0x11, 12);
            this.labelTo.TabIndex = 0x4b;
            this.labelTo.Text = "到";
            // 
            // DTFrom
            // 
            this.DTFrom.Location = new System.Drawing.Point(0x22, 12);
            this.DTFrom.Name = "DTFrom";
            this.DTFrom.Size = new System.Drawing.Size(0x70, 0x15);
            this.DTFrom.TabIndex = 0x48;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(11, 0x10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(0x11, 12);
            this.label1.TabIndex = 0x47;
            this.label1.Text = "从";
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetMemberPresentReport_商品赠送明细LQPReport";
            reportDataSource1.Value = this.商品赠送明细LQPReportBindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.VELRODEXReport.Report.ReportMemberPresentSummary.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(5, 0x2b);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(0x2f0, 0x180);
            this.reportViewer.TabIndex = 80;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer1_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer1_Drillthrough);
            // 
            // FormMemberPresentSummary
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.btClose;
            this.ClientSize = new System.Drawing.Size(0x311, 0x1b6);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.btClose);
            this.Controls.Add(this.btHelp);
            this.Controls.Add(this.btPrint);
            this.Controls.Add(this.btPreview);
            this.Controls.Add(this.DTTo);
            this.Controls.Add(this.labelTo);
            this.Controls.Add(this.DTFrom);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormMemberPresentSummary";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "会员赠品汇总表";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new EventHandler(this.FormMemberPresentSummary_Resize);
            this.Activated += new EventHandler(this.FormMemberPresentSummary_Activated);
            this.Load += new EventHandler(this.FormMemberPresentSummary_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品赠送明细LQPReportBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetMemberPresentReport)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Fetches the range into DS0, sets the three header parameters, and copies each row column
        /// by column into a clone of the typed schema. It then swaps that copy in as
        /// dataSetMemberPresentReport and re-renders. On failure only a message is shown and the
        /// previously bound rows stay.
        /// </summary>
        private void loadData()
        {
            string msgErr = "";
            // Replaced below by a clone of the typed schema; this initial instance is never
            // filled.
            DataSet detailDS = new DataSet();
            ClassWaitMessage classWaitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            classWaitMessage.Show();
            if (ClassReport.LoadMemberPresentDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, this.DTFrom.Value, this.DTTo.Value, ref this.DS0, ref msgErr))
            {
                ReportParameter[] reportParameter = new ReportParameter[3];
                reportParameter[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
                reportParameter[1] = new ReportParameter("时间段", "起始日期：" + this.DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + this.DTTo.Value.ToString("yyyy-MM-dd"));
                ClassUserInfo userInfoString = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameter[2] = new ReportParameter("操作员", userInfoString.StaffName);
                this.reportViewer.LocalReport.SetParameters(reportParameter);
                DataSetMemberPresentReport presentReport = new DataSetMemberPresentReport();
                detailDS = presentReport.Clone();
                for (int index = 0; index < this.DS0.Tables[0].Rows.Count; index++)
                {
                    DataRow row = detailDS.Tables[0].NewRow();
                    for (int index2 = 0; index2 < detailDS.Tables[0].Columns.Count; index2++)
                    {
                        row[index2] = this.DS0.Tables[0].Rows[index][index2];
                    }
                    detailDS.Tables[0].Rows.Add(row);
                }
                // Copy of a typed DataSet yields the same typed class, which the cast relies on;
                // the binding source's DataMember must still name a table in it.
                this.dataSetMemberPresentReport = (DataSetMemberPresentReport)detailDS.Copy();
                this.商品赠送明细LQPReportBindingSource.DataSource = this.dataSetMemberPresentReport;
                // Needed because the viewer does not re-render on its own when the bound object
                // changes.
                this.reportViewer.RefreshReport();
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704271704。获取会员赠品汇总失败！\n" + msgErr, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            classWaitMessage.Hide();
        }

        private void reportViewer1_Back(object sender, BackEventArgs e)
        {
            // Depth 1 is the product-detail level, so going back to it restores "横版级" and its 1020
            // width. Depth 0, the summary, uses "竖版级".
            drillDeep--;
            if (drillDeep == 1)
            {
                this.drillTo = "横版级";
                // Unlike Resize, this sets the width whatever the window state.
                this.Width = 1020;
            }
            else
            {
                this.drillTo = "竖版级";
            }

            this.setposition();
        }

        /// <summary>
        /// e.Report is the target report, already holding the values passed by the clicked link.
        /// Its parameter names choose the loader: 商品名 opens the product detail, 单号 opens a bill.
        /// Only the first value of a parameter is used. drillDeep is raised even if neither
        /// parameter exists.
        /// </summary>
        private void reportViewer1_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            drillDeep++;
            // 定义字符串用于存储特定的参数值，初始化为空字符，后续依据具体参数设定进行赋值
            string paraValue = "";
            // 将事件传递的报告对象转换为本地报告类型，以便后续对报表进行特定操作
            LocalReport localReport = (LocalReport)e.Report;
            // 获取报表的参数信息集合，用于读取报表中所定义的各个参数详情
            ReportParameterInfoCollection reportParameters = localReport.GetParameters();
            // 创建等待界面实例
            ClassWaitMessage classWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo parameterInfo in reportParameters)
            {
                // 检查当前参数的名称是否为"商品名"，若是则进行相应处理
                if (parameterInfo.Name == "商品名")
                {
                    // 将当前参数的值赋给 paraValue 变量，用于后续相关操作
                    paraValue = parameterInfo.Values[0];
                    // 设置 drillTo 变量为"横版级"
                    this.drillTo = "横版级";
                    // 设置窗体宽度为固定的 1020 像素
                    this.Width = 1020;
                    // 调用方法向更深层次钻取会员赠品详情，传入报告对象、参数集合以及参数值
                    drillToMemberPresentDetail(localReport, reportParameters, paraValue);
                }
                // 检查当前参数的名称是否为"单号"
                else if (parameterInfo.Name == "单号")
                {
                    // 将当前参数的值赋给 paraValue 变量
                    paraValue = parameterInfo.Values[0];
                    // 设置 drillTo 变量为"竖版级"
                    this.drillTo = "竖版级";

                    // 调用方法向更深层次钻取会员赠品单信息，传入报告对象和参数值
                    drillToMemberPresentBill(localReport, paraValue);
                }
            }
        }

        /// <summary>
        /// Sizes and centres the viewer for the current mode, then places the other controls
        /// relative to it. In "竖版级" with a form width of 1020, Left is (1020-750)/2 = 135. With a
        /// button width of 88, btClose lands at 135+750-88 = 797, btHelp at 703 and btPrint at 609.
        /// The 770 minimum form width keeps the "竖版级" Left at 10 or more.
        /// </summary>
        private void setposition()
        {
            // 根据显示模式（横版级或竖版级）进行不同的布局处理
            switch (this.drillTo)
            {
                case "横版级":
                    // 设置报表查看器宽度为特定值
                    this.reportViewer.Width = 1010;
                    // 使报表查看器在窗体宽度范围内水平居中显示
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    // 设置报表查看器高度，预留一定空间用于其他控件展示
                    this.reportViewer.Height = this.Height - 80;
                    break;
                case "竖版级":
                    // 设置报表查看器宽度为另一特定值
                    this.reportViewer.Width = 750;
                    // 使报表查看器在窗体宽度范围内水平居中显示
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    // 设置报表查看器高度，预留一定空间用于其他控件展示
                    this.reportViewer.Height = this.Height - 80;
                    break;
                default:
                    // 未知的显示模式不调整报表查看器
                    break;
            }

            // 以下对其他控件的位置进行设置，确保它们与报表查看区域协调布局
            this.btClose.Left = this.reportViewer.Left + this.reportViewer.Width - this.btClose.Width;
            this.btClose.Top = 12;
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;
            this.label1.Left = this.reportViewer.Left;
            this.label1.Top = 16;
            // Date controls and Preview use fixed offsets from the viewer's left edge, keeping the
            // left-hand group aligned with the report.
            this.DTFrom.Left = this.reportViewer.Left + 30;
            this.DTFrom.Top = 12;
            this.labelTo.Left = this.reportViewer.Left + 147;
            this.labelTo.Top = 16;
            this.DTTo.Left = this.reportViewer.Left + 170;
            this.DTTo.Top = 12;
            this.btPreview.Left = this.reportViewer.Left + 310;
            this.btPreview.Top = 12;
        }
    }
}
