/*
 * Shows a receivable/payable statement for a date range and one or all trading units, in an
 * on-screen ReportViewer plus a hidden second viewer used only for printing. Clicking preview
 * resets both viewers and re-attaches the shared BindingSource, with a different embedded report
 * definition for print. It then fetches three server datasets and rebuilds each with running
 * balances. fillData chooses among the three copies according to the two mutually exclusive
 * checkboxes, filters it by the selected customer and rebinds it. Filter changes only refill after
 * a successful load (isLoad), and only while drillDeep is zero.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Collections;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using WindowsApplicationMain.Report.TALREFENReport.DS;
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmAccountReceivableDuePayoutBook : Form
    {
        #region 变量
        private ArrayList arrayListCustomerAll = new ArrayList();
        private ArrayList arrayListCustomerOnlyYSYF = new ArrayList();
        private ArrayList arrayListCustomerOnlyZJCJ = new ArrayList();

        private DataSetAccountReceivableDuePayoutBook accountReceivableDuePayoutAllDS;//包含应收应付货款和资金拆借金额
        private DataSetAccountReceivableDuePayoutBook accountReceivableDuePayoutOnlyYSYFDS;//仅包含应收应付货款
        private DataSetAccountReceivableDuePayoutBook accountReceivableDuePayoutOnlyZJCJDS;//仅包含资金拆借金额
        /// <summary>
        /// The table currently bound to the report; fillData also assigns it to
        /// dataSetAccountReceivableDuePayoutBook, so later Clone calls take their schema from it.
        /// </summary>
        private DataSetAccountReceivableDuePayoutBook showDS;

        private int MouseX = 0;
        private int MouseY = 0;

        /// <summary>
        /// Set true as soon as the server load succeeds and false if any of the three rebuilds
        /// fails. It gates every refill triggered by the checkboxes and the customer combo box, so
        /// those do nothing before the first preview.
        /// </summary>
        private bool isLoad = false;
        /// <summary>
        /// Any nonzero value makes the filter handlers revert the user's change and show a warning;
        /// btPreview_Click sets it back to 0.
        /// </summary>
        private int drillDeep = 0;
        /// <summary>
        /// Chooses the report width in setposition, the orientation argument in btPrint_Click and
        /// the width lock in the Resize handler; a value matching neither case string leaves all of
        /// these untouched.
        /// </summary>
        private string drillTo = "横版级";

        /// <summary>
        /// Cleared while a handler flips a checkbox back in code, so the CheckedChanged event that
        /// flip raises is ignored instead of running the same logic again.
        /// </summary>
        private bool isUser = true;//是否是用户手工操作产生的事件
        /// <summary>
        /// Lets the Activated handler run its setup once and stops the Resize handler from locking
        /// the width during startup.
        /// </summary>
        private bool isFirstActived = true;//是否是第一次被激活

        /// <summary>
        /// After a preview these hold the query range actually sent to the server. stopDate is the
        /// day after the picked end date, so the range ends at an exclusive midnight.
        /// </summary>
        private DateTime startDate;//起始日期
        private DateTime stopDate;//终止日期
        #endregion

        #region 构造方法
        public FrmAccountReceivableDuePayoutBook()
        {
            InitializeComponent();
        }
        /// <summary>
        /// A non-empty value means the form was opened for a specific unit, so Load uses
        /// paraStartDate and paraStopDate instead of the current month.
        /// </summary>
        string currentCustomer = "";//当前往来单位
        private DateTime paraStartDate;//起始日期
        private DateTime paraStopDate;//终止日期
        /// <summary>
        /// CheckedChanged handlers are already wired by InitializeComponent, so these assignments
        /// run them; isLoad is still false, so nothing is refilled. Passing both flags true leaves
        /// only checkBoxNoneZJCJ checked, because its handler clears checkBoxNoneYSYF.
        /// </summary>
        public FrmAccountReceivableDuePayoutBook(string paraCustomer, DateTime paraStart, DateTime paraStop, bool isYSYF, bool isZJCJ)
        {
            InitializeComponent();
            currentCustomer = paraCustomer;
            paraStartDate = paraStart;
            paraStopDate = paraStop;

            checkBoxNoneYSYF.Checked = isYSYF;
            checkBoxNoneZJCJ.Checked = isZJCJ;
        }
        #endregion

        #region FrmAccountReceivableDuePayoutBook_Load(object sender, EventArgs e)
        private void FrmAccountReceivableDuePayoutBook_Load(object sender, EventArgs e)
        {
            // Truncates to the first of the current month; adding one month and subtracting one
            // day gives that month's last day, for example day 30 in a 30-day month.
            startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            stopDate = startDate.AddMonths(1).AddDays(-1);
            if (currentCustomer != "")
            {
                startDate = paraStartDate;
                stopDate = paraStopDate;
            }
            DTFrom.Value = startDate;
            DTTo.Value = stopDate;
            // Parameters are set before RefreshReport, so the initial render has values for the
            // report parameters.
            setParameters();
            reportViewer.RefreshReport();
            reportViewerPrint.RefreshReport();
        }
        #endregion

        #region FrmAccountReceivableDuePayoutBook_Activated(object sender, EventArgs e)
        private void FrmAccountReceivableDuePayoutBook_Activated(object sender, EventArgs e)
        {
            this.Refresh();
            // Activated fires every time the form gains focus. Only the first activation lays out
            // the controls and fills the customer list, which is slow and has a server round trip.
            if (isFirstActived == true)
            {
                isFirstActived = false;
                setParameters();
                reportViewer.RefreshReport();
                reportViewerPrint.RefreshReport();
                setposition();
                // Ends by selecting "全部往来单位". Its TextChanged refills nothing here because isLoad
                // is still false.
                LoadBuyerList();
            }
        }
        #endregion

        #region btPrint_Click(object sender, EventArgs e)
        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport printReport = new PrintReport();
            // Prints from the hidden viewer, which uses the print report definition. 1 is passed
            // for the "竖版级" mode and 0 for "横版级"; any other mode prints nothing.
            switch (drillTo)
            {
                case "竖版级":
                    {
                        printReport.printReport(reportViewerPrint.LocalReport, 1);
                        break;
                    }
                case "横版级":
                    {
                        printReport.printReport(reportViewerPrint.LocalReport, 0);
                        break;
                    }
                default: { break; }
            }
        }
        #endregion

        #region checkBoxNoneYSYF_CheckedChanged(object sender, EventArgs e)
        private void checkBoxNoneYSYF_CheckedChanged(object sender, EventArgs e)
        {
            if (isUser == true)
            {
                if (drillDeep == 0)
                {
                    // The two "hide" options exclude each other: checking this one while the other
                    // is checked unchecks the other. That nested change re-enters the other
                    // handler with at most one box checked, which may refill once more.
                    if (checkBoxNoneYSYF.Checked == true && checkBoxNoneZJCJ.Checked == true)
                    {
                        checkBoxNoneZJCJ.Checked = false;
                    }
                    // Before the first successful load there is no data to filter, so only the
                    // checkbox state changes.
                    if (isLoad)
                    {
                        setParameters();
                        fillData();
                    }
                }
                else
                {
                    // Restores the previous state with isUser false, so the CheckedChanged raised
                    // by this flip is ignored.
                    isUser = false;
                    checkBoxNoneYSYF.Checked = !checkBoxNoneYSYF.Checked;
                    isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region checkBoxNoneZJCJ_CheckedChanged(object sender, EventArgs e)
        private void checkBoxNoneZJCJ_CheckedChanged(object sender, EventArgs e)
        {
            if (isUser == true)
            {
                if (drillDeep == 0)
                {
                    // Mirror of the YSYF handler: checking this box clears checkBoxNoneYSYF.
                    if (checkBoxNoneYSYF.Checked == true && checkBoxNoneZJCJ.Checked == true)
                    {
                        checkBoxNoneYSYF.Checked = false;
                    }
                    if (isLoad)
                    {
                        setParameters();
                        fillData();
                    }
                }
                else
                {
                    isUser = false;
                    checkBoxNoneZJCJ.Checked = !checkBoxNoneZJCJ.Checked;
                    isUser = true;

                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region btClose_Click(object sender, EventArgs e)
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion

        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        #region 按钮热键提示MouseHover,MouseMove,MouseLeave
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // X is turned into form coordinates by adding the button's Left. Y stays relative to
            // the button, which works because the buttons sit near the top of the form.
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }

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
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }
        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves the tip 64 pixels further left than for the other buttons, whose tips sit 20
            // pixels right of the pointer.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region 窗体大小变化处理
        private void FrmAccountReceivableBook_Resize(object sender, EventArgs e)
        {
            // Only after the first activation: in "竖版级" mode a normal-state window is held at 1020
            // pixels wide. setposition still runs on every resize, including those during startup.
            if (!isFirstActived)
            {
                switch (drillTo)
                {
                    case "竖版级":
                        {
                            if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                            break;
                        }
                    default: { break; }
                }
            }
            setposition();
        }
        #endregion

        /// <summary>
        /// Centres the report viewer in the form and places every button and filter control at
        /// fixed offsets from its left edge. Example: form width 1020 in "横版级" gives a viewer Left
        /// of (1020-1010)/2 = 5, and btClose.Left = 5+1010-88 = 927.
        /// </summary>
        private void setposition()//设置按钮和报表的位置
        {
            switch (drillTo)
            {
                case "竖版级":
                    {
                        reportViewer.Width = 750;
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        // The viewer fills the form height except 100 pixels, which leaves room
                        // for the two rows of filter controls above it.
                        reportViewer.Height = this.Height - 100;
                        break;
                    }
                case "横版级":
                    {
                        reportViewer.Width = 1010;
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Height = this.Height - 100;
                        break;
                    }
                default: { break; }
            }
            btClose.Left = reportViewer.Left + (reportViewer.Width - btClose.Width);
            btClose.Top = 12;
            // Help and Print sit to the left of Close with 6-pixel gaps, so with btClose at 927
            // they land at 833 and 739.
            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;
            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;
            labelFrom.Left = reportViewer.Left;
            labelFrom.Top = 16;
            DTFrom.Left = reportViewer.Left + 30;
            DTFrom.Top = 12;
            labelTo.Left = reportViewer.Left + 147;
            labelTo.Top = 16;
            DTTo.Left = reportViewer.Left + 170;
            DTTo.Top = 12;
            btPreview.Left = reportViewer.Left + 310;
            btPreview.Top = 12;
            checkBoxNoneYSYF.Left = labelFrom.Left;
            checkBoxNoneYSYF.Top = 38;
            checkBoxNoneZJCJ.Left = DTTo.Left;
            checkBoxNoneZJCJ.Top = 38;

            comboBoxCustomer.Top = 36;
            comboBoxCustomer.Left = btPreview.Left;
            buttonManagementBuyer.Top = 36;
            buttonManagementBuyer.Left = comboBoxCustomer.Left + comboBoxCustomer.Width + 6;
        }

        #region 公共方法
        /// <summary>
        /// 外部跳转
        /// </summary>
        /// <param name="paraCustomer"></param>
        /// <param name="paraStart"></param>
        /// <param name="paraStop"></param>
        /// <param name="isYSYF"></param>
        /// <param name="isZJCJ"></param>
        public void btPreviewMyClick(string paraCustomer, DateTime paraStart, DateTime paraStop, bool isYSYF, bool isZJCJ)
        {
            // Sets the target unit, dates and filter flags without loading. The checkbox
            // assignments run their handlers, which refill only if data was already loaded. The
            // stored dates are read only by Load, not by a later preview, which uses DTFrom and
            // DTTo.
            currentCustomer = paraCustomer;
            paraStartDate = paraStart;
            paraStopDate = paraStop;
            checkBoxNoneYSYF.Checked= isYSYF ;
            checkBoxNoneZJCJ.Checked = isZJCJ;
            ShowBuyerInList(currentCustomer);
        }
        /// <summary>
        /// Selects the stored unit and then runs a full preview, reloading from the server with the
        /// current picker dates.
        /// </summary>
        public void btPreviewMyClick()
        {
            ShowBuyerInList(currentCustomer);            
            btPreview_Click(null,null);
        }
        #endregion

        #region btPreview_Click(object sender, EventArgs e)
        /// <summary>
        /// 单击查看按钮/重新加载数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_Click(object sender, EventArgs e)
        {
            // Equal dates are accepted; only a start after the end is refused.
            if (DTFrom.Value > DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else
            {
                // The round trip through a "yyyy-MM-dd" string drops the time of day, so the start
                // is midnight of the picked day.
                startDate = DateTime.Parse(DTFrom.Value.ToString("yyyy-MM-dd")); ;
                // Adding a day before truncating makes the end exclusive: an end pick of day 10 at
                // 15:30 becomes midnight of day 11, which covers all of day 10.
                stopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));
            }

            // Reset clears each viewer's report definition, data sources and parameters, so all of
            // them are attached again below before any refresh.
            reportViewer.Reset();
            reportViewerPrint.Reset();
            ReportDataSource source = new ReportDataSource();
            ReportDataSource sourcePrint = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutBook)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付对账单信息BindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // source
            // 
            source.Name = "DataSetAccountReceivableDuePayoutBook_应收应付对账单信息";
            source.Value = this.应收应付对账单信息BindingSource;
            sourcePrint.Name = "DataSetAccountReceivableDuePayoutBook_应收应付对账单信息";
            sourcePrint.Value = this.应收应付对账单信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(source);
            reportViewer.LocalReport.ReportEmbeddedResource =
                "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutBook.rdlc";
            this.reportViewerPrint.LocalReport.DataSources.Add(sourcePrint);
            // The print viewer uses a separate print definition, while the on-screen viewer keeps
            // the standard one; both read the same BindingSource.
            reportViewerPrint.LocalReport.ReportEmbeddedResource =
                "WindowsApplicationMain.Report.TALREFENReport.Report.ReportAccountReceivableDuePayoutBookPrint.rdlc";

            dataSetAccountReceivableDuePayoutBook.DataSetName = "DataSetAccountReceivableDuePayoutBook";
            dataSetAccountReceivableDuePayoutBook.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // 应收应付对账单信息BindingSource
            // 
            this.应收应付对账单信息BindingSource.DataMember = "应收应付对账单信息";
            this.应收应付对账单信息BindingSource.DataSource = this.dataSetAccountReceivableDuePayoutBook;

            ((System.ComponentModel.ISupportInitialize)(this.dataSetAccountReceivableDuePayoutBook)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.应收应付对账单信息BindingSource)).EndInit();
            this.ResumeLayout(false);

            this.reportViewer.Enabled = true;
            this.reportViewerPrint.Enabled = true;
            // Returns to the top level, which again allows the filter handlers to refill.
            drillDeep = 0;
            // Parameters go onto the freshly loaded definitions, then the server data is loaded.
            // fillData rebinds and refreshes, and setposition runs last to lay out for the current
            // mode.
            setParameters();
            loadData();
            fillData();
            setposition();
        }
        #endregion

        #region setParameters()
        /// <summary>
        /// 设置查询参数
        /// </summary>
        private void setParameters()
        {
            // Both viewers get the same four parameters: company name, date range, operator name
            // and today's date.
            ReportParameter[] reportParameter = new ReportParameter[]
            {   new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName),
                new ReportParameter("日期段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") +"  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd")),
                new ReportParameter("操作员", new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString).StaffName),
                new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"))
            };
            this.reportViewer.LocalReport.SetParameters(reportParameter);
            this.reportViewerPrint.LocalReport.SetParameters(reportParameter);
        }
        #endregion

        #region loadData()
        /// <summary>
        /// 加载数据
        /// </summary>
        private void loadData()
        {
            string errors = "";
            // DataSet.Clone copies schema only, so each of the three holders starts as an empty
            // table with the report's columns.
            accountReceivableDuePayoutAllDS = (DataSetAccountReceivableDuePayoutBook)dataSetAccountReceivableDuePayoutBook.Clone();
            accountReceivableDuePayoutOnlyYSYFDS = (DataSetAccountReceivableDuePayoutBook)dataSetAccountReceivableDuePayoutBook.Clone();
            accountReceivableDuePayoutOnlyZJCJDS = (DataSetAccountReceivableDuePayoutBook)dataSetAccountReceivableDuePayoutBook.Clone();
            DataSet allDS = new DataSet();
            DataSet yqyfDS = new DataSet();
            DataSet zjcjDS = new DataSet();
            ClassWaitMessage waitForm = new ClassWaitMessage("正在加载数据，请稍候........");
            waitForm.Show();

            // One server call returns three raw datasets: combined, goods receivables/payables
            // only, and funds lending only. They are passed by ref and filled by the call.
            if (ClassLibraryOperation.Report.ClassReport.LoadAccountReceivableDuePayoutBook
                (FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, startDate, stopDate, ref allDS, ref yqyfDS, ref zjcjDS, ref errors))
            {
                // Set before the rebuilds so that a failed rebuild below can set it back to false.
                isLoad = true;
                waitForm.Hide();

                arrayListCustomerAll.Clear();
                accountReceivableDuePayoutAllDS.Tables[0].Rows.Clear();
                // The error text accumulates, so a later failure's message also repeats the codes
                // of any earlier failure in the same load.
                if (!generateDS(ref accountReceivableDuePayoutAllDS, allDS, "All"))
                {
                    isLoad = false;
                    errors += "\n错误代码：0707201621。加载应收应付对账单失败！";
                    MessageBox.Show(this, errors, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                arrayListCustomerOnlyYSYF.Clear();
                accountReceivableDuePayoutOnlyYSYFDS.Tables[0].Rows.Clear();
                if (!generateDS(ref accountReceivableDuePayoutOnlyYSYFDS, yqyfDS, "YSYF"))
                {
                    isLoad = false;
                    errors += "\n错误代码：0707201622。加载应收应付对账单失败！";
                    MessageBox.Show(this, errors, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                arrayListCustomerOnlyZJCJ.Clear();
                accountReceivableDuePayoutOnlyZJCJDS.Tables[0].Rows.Clear();
                if (!generateDS(ref accountReceivableDuePayoutOnlyZJCJDS, zjcjDS, "ZJCJ"))
                {
                    isLoad = false;
                    errors += "\n错误代码：0707201623。加载应收应付对账单失败！";
                    MessageBox.Show(this, errors, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // On a server failure isLoad is not changed, so data from an earlier load stays
                // usable for filtering.
                waitForm.Hide();
                errors += "\n错误代码：0707201620。加载应收应付对账单失败！";
                MessageBox.Show(this, errors, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region fillData()
        /// <summary>
        /// 填充显示数据
        /// </summary>
        private void fillData()
        {
            // Starts from an empty table with the current schema; the single-unit branches import
            // matching rows into it.
            showDS = (DataSetAccountReceivableDuePayoutBook)dataSetAccountReceivableDuePayoutBook.Clone();
            #region
            string currentCustomer = "";
            // Mirrors ShowBuyerInList: when the first 8 characters pass ClassData.IsValidNumber,
            // only that 8-character prefix is used as the filter value. Otherwise the whole text
            // is used, trimmed only when it is shorter than 8 characters.
            if (comboBoxCustomer.Text.Length >= 8)
            {
                if (ClassData.IsValidNumber(comboBoxCustomer.Text.Substring(0, 8)) == true)
                {
                    currentCustomer = comboBoxCustomer.Text.Substring(0, 8);
                }
                else
                {
                    currentCustomer = comboBoxCustomer.Text;
                }
            }
            else
            {
                currentCustomer = comboBoxCustomer.Text.Trim();
            }

            // checkBoxNoneYSYF hides goods receivables/payables, so only the lending copy is
            // shown; checkBoxNoneZJCJ hides lending, so only the goods copy is shown. With neither
            // checked the combined copy is shown.
            if (checkBoxNoneYSYF.Checked == true)//往来金额，包含资金拆借金额
            {
                // The "all units" entry copies the whole prepared dataset, so the source copy
                // itself is never bound to the report.
                if (currentCustomer.Equals("全部往来单位") == true)
                {
                    showDS = (DataSetAccountReceivableDuePayoutBook)accountReceivableDuePayoutOnlyZJCJDS.Copy();
                }
                else
                {
                    // Single quotes are doubled because the value sits inside a quoted
                    // DataTable.Select string; the match on 往来单位名称 is exact.
                    DataRow[] datarow = accountReceivableDuePayoutOnlyZJCJDS.Tables[0].Select("往来单位名称='" + currentCustomer.Replace("'", "''") + "'");
                    for (int i = 0; i < datarow.Length; i++)
                    {
                        showDS.Tables[0].ImportRow(datarow[i]);
                    }
                }
            }
            else if (checkBoxNoneZJCJ.Checked == true)//应收应付货款
            {
                if (currentCustomer.Equals("全部往来单位") == true)
                {
                    showDS = (DataSetAccountReceivableDuePayoutBook)accountReceivableDuePayoutOnlyYSYFDS.Copy();
                }
                else
                {
                    DataRow[] datarow = accountReceivableDuePayoutOnlyYSYFDS.Tables[0].Select("往来单位名称='" + currentCustomer.Replace("'", "''") + "'");
                    for (int i = 0; i < datarow.Length; i++)
                    {
                        showDS.Tables[0].ImportRow(datarow[i]);
                    }
                }
            }
            else//包含应收应付货款和资金拆借
            {
                if (currentCustomer.Equals("全部往来单位") == true)
                {
                    showDS = (DataSetAccountReceivableDuePayoutBook)accountReceivableDuePayoutAllDS.Copy();
                }
                else
                {
                    DataRow[] datarow = accountReceivableDuePayoutAllDS.Tables[0].Select("往来单位名称='" + currentCustomer.Replace("'", "''") + "'");
                    for (int i = 0; i < datarow.Length; i++)
                    {
                        showDS.Tables[0].ImportRow(datarow[i]);
                    }
                }
            }
            // Replaces the designer-created dataset field and repoints the BindingSource, so both
            // viewers, which bind through it, render the new rows on refresh.
            dataSetAccountReceivableDuePayoutBook = showDS;
            应收应付对账单信息BindingSource.DataSource = dataSetAccountReceivableDuePayoutBook;
            this.reportViewer.RefreshReport();
            this.reportViewerPrint.RefreshReport();
            #endregion
        }
        #endregion

        /// <summary>
        /// Copies tempDS's first table into localDS one unit at a time, recomputing running
        /// balances on the way. It returns false only when tempDS has no tables; a table with no
        /// rows gives an empty result and true.
        /// </summary>
        private bool generateDS(ref DataSetAccountReceivableDuePayoutBook localDS, DataSet tempDS, string filterType)
        {
            bool isRight = true;
            if (tempDS.Tables.Count > 0)
            {
                string strCustomer = "";
                decimal receMoney = 0.0M;
                decimal duePaidMoney = 0.0M;

                for (int i = 0; i < tempDS.Tables[0].Rows.Count; i++)
                {
                    #region
                    strCustomer = tempDS.Tables[0].Rows[i]["往来单位名称"].ToString();
                    // Selects every row of the current unit ordered by sequence, date, document
                    // number and line number. The opening-balance row comes first and the closing
                    // row last.
                    DataRow[] datarow = tempDS.Tables[0].Select("往来单位名称='" + strCustomer.Replace("'", "''") + "'", "序号 asc,开单日期 asc ,单号 asc, 单内序号 asc");
                    // With exactly two rows, opening and closing, nothing is recomputed; rows i
                    // and i+1 are copied as they sit in the source table.
                    if (datarow.Length == 2)
                    {
                        //期初余额在DataRow集合的第一个位置
                        localDS.Tables[0].ImportRow(tempDS.Tables[0].Rows[i]);
                        localDS.Tables[0].ImportRow(tempDS.Tables[0].Rows[i + 1]);
                    }
                    else
                    {
                        //期初余额在DataRow集合的第一个位置
                        localDS.Tables[0].ImportRow(datarow[0]);
                        // The opening row's balances seed the running totals.
                        receMoney = decimal.Parse(datarow[0]["应收款余额"].ToString());
                        duePaidMoney = decimal.Parse(datarow[0]["应付款余额"].ToString());

                        for (int j = 1; j < datarow.Length - 1; j++)
                        {
                            // Only rows with a null 商品名称 move the balance; rows that carry a goods
                            // name are copied as they are. Example: opening receivable 1000 and
                            // payable 200, then a row with 应收金额 500, 收款金额 300, 应付金额 0 and 付款金额 100
                            // gives 1200, 100 and 余额 1100.
                            if (datarow[j]["商品名称"] == DBNull.Value)
                            {
                                // The new balances are written into the tempDS rows themselves
                                // before import, so the source table is changed as well.
                                datarow[j]["应收款余额"] = receMoney + (decimal.Parse(datarow[j]["应收金额"].ToString()) - decimal.Parse(datarow[j]["收款金额"].ToString()));
                                datarow[j]["应付款余额"] = duePaidMoney + (decimal.Parse(datarow[j]["应付金额"].ToString()) - decimal.Parse(datarow[j]["付款金额"].ToString()));
                                datarow[j]["余额"] = decimal.Parse(datarow[j]["应收款余额"].ToString()) - decimal.Parse(datarow[j]["应付款余额"].ToString());

                                receMoney = decimal.Parse(datarow[j]["应收款余额"].ToString());
                                duePaidMoney = decimal.Parse(datarow[j]["应付款余额"].ToString());
                            }
                            localDS.Tables[0].ImportRow(datarow[j]);
                        }

                        //期末余额在DataRow集合的最后一个位置
                        if (datarow.Length > 1)
                            localDS.Tables[0].ImportRow(datarow[datarow.Length - 1]);
                    }
                    // Skips over the unit's remaining rows, so the loop's increment lands on the
                    // next unit. This only works when each unit's rows are contiguous in the
                    // source table.
                    i = i + datarow.Length - 1;
                    #endregion
                }
            }
            else
            {
                // No table at all counts as a failure and makes loadData report an error code.
                isRight = false;
            }
            return isRight;
        }

        #region 选择、录入、变更会员信息
        #region buttonManagementBuyer_Click(object sender, EventArgs e)
        private void buttonManagementBuyer_Click(object sender, EventArgs e)
        {
            // Cleared first so that closing the mode dialog without choosing matches neither
            // branch and selects nothing.
            FormMain.ChoosedBargainerMode = "";
            // With the member feature on, the user first picks between trading units and members;
            // otherwise the unit picker opens directly, filtered to "客户".
            if (FormMain.SystemParameter.MemberFunctionState == "开启")
            {
                WindowsApplicationMain.BargainerInfo.FormChooseBargainerMode formChooseBargainerMode = new WindowsApplicationMain.BargainerInfo.FormChooseBargainerMode(true);
                formChooseBargainerMode.ShowDialog(this);
                #region
                if (FormMain.ChoosedBargainerMode == "客户")
                {
                    // Opening a picker requires the corresponding main-menu item to be enabled,
                    // which serves as the permission check.
                    if (FormMain.MenuBargainer.Enabled)
                    {
                        WindowsApplicationMain.BargainerInfo.FormBargainer formBargainer = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "全部");
                        formBargainer.MinimizeBox = false;
                        formBargainer.WindowState = FormWindowState.Normal;
                        formBargainer.StartPosition = FormStartPosition.CenterScreen;
                        formBargainer.ShowDialog(this);
                        // The picker leaves its choice in FormMain.ChoosedBargainerName, and that
                        // name is then selected in the combo box.
                        ShowBuyerInList(FormMain.ChoosedBargainerName);
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else if (FormMain.ChoosedBargainerMode == "会员")
                {
                    if (FormMain.MenuMemberInfo.Enabled)
                    {
                        // Cleared before the dialog, so cancelling selects nothing new.
                        FormMain.ChoosedMemberID = "";
                        WindowsApplicationMain.Member.FormMemberBaseInfo formMemberBaseInfo = new WindowsApplicationMain.Member.FormMemberBaseInfo("选择", true);
                        formMemberBaseInfo.MinimizeBox = false;
                        formMemberBaseInfo.WindowState = FormWindowState.Normal;
                        formMemberBaseInfo.StartPosition = FormStartPosition.CenterScreen;
                        formMemberBaseInfo.ShowDialog(this);
                        // A member ID goes through the numeric-prefix branch of ShowBuyerInList.
                        ShowBuyerInList(FormMain.ChoosedMemberID);
                    }
                    else
                    {
                        MessageBox.Show(this, "您没有使用会员基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                #endregion
            }
            else
            {
                if (FormMain.MenuBargainer.Enabled)
                {
                    WindowsApplicationMain.BargainerInfo.FormBargainer formBargainer = new WindowsApplicationMain.BargainerInfo.FormBargainer("往来单位模式", "选择", "客户");
                    formBargainer.MinimizeBox = false;
                    formBargainer.WindowState = FormWindowState.Normal;
                    formBargainer.StartPosition = FormStartPosition.CenterScreen;
                    formBargainer.ShowDialog(this);
                    ShowBuyerInList(FormMain.ChoosedBargainerName);
                }
                else
                {
                    MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion
        #region LoadBuyerList()
        /// <summary>
        /// 加载往来单位信息列表
        /// </summary>
        private void LoadBuyerList()
        {
            #region
            // Rebuilds the list from scratch: trading units, then members, then the "all units"
            // entry at the top.
            comboBoxCustomer.Items.Clear();
            string errorString = "";
            ClassWaitMessage classWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            classWaitMessage.Show();
            // Wildcards in all four arguments load every trading unit.
            if (FormMain.Bargainer.Load("%", "%", "%", "%", ref errorString))
            {
                FormMain.Bargainer.FillComboBox(ref comboBoxCustomer, 0);
                // Replaces the first item whose text is one of the two space-prefixed group names
                // with the unprefixed text. It stops after one replacement, so at most one item is
                // changed.
                for (int i = 0; i < comboBoxCustomer.Items.Count; i++)
                {
                    if (comboBoxCustomer.Items[i].ToString() == " 一般往来单位")
                    {
                        comboBoxCustomer.Items.RemoveAt(i);
                        comboBoxCustomer.Items.Insert(i, "一般往来单位");
                        break;
                    }
                    if (comboBoxCustomer.Items[i].ToString() == " POS零售客户")
                    {
                        comboBoxCustomer.Items.RemoveAt(i);
                        comboBoxCustomer.Items.Insert(i, "POS零售客户");
                        break;
                    }
                }
                classWaitMessage.Hide();
            }
            else
            {
                classWaitMessage.Hide();
                errorString += "错误代码：07201741。装载客户信息列表失败。\n";
                MessageBox.Show(this, errorString, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Member entries are appended as the 往来单位名称 value, a space and the 姓名 value, so the
            // 8-character prefix parse in fillData can extract the ID.
            classWaitMessage.Show();
            if (FormMain.MemberBaseInfo.Load(ref errorString))
            {
                for (int i = 0; i < FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows.Count; i++)
                {
                    comboBoxCustomer.Items.Add(FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["往来单位名称"].ToString()
                        + " " + FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Rows[i]["姓名"].ToString());
                }
                classWaitMessage.Hide();
            }
            else
            {
                classWaitMessage.Hide();
                // errorString is shared by both loads, so this message also includes any
                // trading-unit error from above.
                errorString += "错误代码：0701161816。装载会员基本信息列表失败。\n";
                MessageBox.Show(this, errorString, "装载会员基本信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // Inserted and selected last, so it is always the first item and the default
            // selection.
            comboBoxCustomer.Items.Insert(0, "全部往来单位");
            comboBoxCustomer.SelectedItem = "全部往来单位";
            #endregion
        }
        #endregion
        #region ShowBuyerInList()
        /// <summary>
        /// 显示往来单位信息列表
        /// </summary>
        /// <param name="BargainerName"></param>
        private void ShowBuyerInList(string BargainerName)
        {
            #region
            // Numeric names of at least 8 characters use FindString, which selects the first item
            // that starts with the name and ignores case.
            if (BargainerName.Length >= 8 && ClassData.IsValidNumber(BargainerName) == true)
            {
                int index = comboBoxCustomer.FindString(BargainerName);
                if (index >= 0)
                {
                    comboBoxCustomer.SelectedIndex = index;
                    comboBoxCustomer.SelectedText = comboBoxCustomer.SelectedItem.ToString();
                }
            }
            else
            {
                // Other names need an exact match, ignoring case and surrounding spaces. When
                // nothing matches, the current selection stays as it is.
                for (int i = 0; i < comboBoxCustomer.Items.Count; i++)
                {
                    if (comboBoxCustomer.Items[i].ToString().Trim().ToUpper() == BargainerName.Trim().ToUpper())
                    {
                        comboBoxCustomer.SelectedIndex = i;
                        if (comboBoxCustomer.Items.IndexOf(comboBoxCustomer.SelectedText) >= 0) comboBoxCustomer.SelectedItem = comboBoxCustomer.SelectedText;
                        break;
                    }
                }
            }
            #endregion
        }
        #endregion
        #endregion

        private void comboBoxCustomer_TextChanged(object sender, EventArgs e)
        {
            // Programmatic changes made while isUser is false, and changes before the first load,
            // do not refill; selecting a unit otherwise re-filters the already loaded data without
            // a server call.
            if (isUser == true)
            {
                if (drillDeep == 0)
                {
                    if (isLoad)
                    {
                        setParameters();
                        fillData();
                    }
                }
            }
        }

        private void reportViewer_Load(object sender, EventArgs e)
        {

        }

        private void reportViewerPrint_Load(object sender, EventArgs e)
        {

        }
    }
}
