/*
 * Shows a staff achievement summary report for a chosen date range in a ReportViewer, with
 * drill-through from the summary to one staff member's detail and from there to single bills. Load
 * presets the pickers to the current month. 查看 checks the range, stores startDate and stopDate,
 * rebuilds the viewer's data source and calls loadData, which fetches rows through ClassReport and
 * copies them into the typed dataset behind the BindingSource. Drillthrough picks a loader by
 * parameter name or business type; the loader fills the target report's parameters and data
 * source, and drillTo and drillDeep track the level that Back unwinds. drillTo also drives
 * setposition's layout and the print orientation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using ClassLibraryOperation.Report;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryUserInfo;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormStaffAchievementSummary : Form
    {
        /// <summary>
        /// Builds the controls, the bound typed dataset and the embedded report definition through
        /// the designer code, and hooks up every event handler used below.
        /// </summary>
        public FormStaffAchievementSummary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Form-relative pointer position, written by the buttons' MouseMove handlers and read by
        /// their MouseHover handlers to place labelKeyTip about 20 px below and to the right of the
        /// pointer.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Counts drill-through steps from the summary. It is incremented in
        /// reportViewer_Drillthrough, decremented in reportViewer_Back and reset to 0 by each 查看
        /// click.
        /// </summary>
        private int drillDeep;

        /// <summary>
        /// Layout mode, either "横版级" (viewer 1010 wide, print mode 0) or "竖版级" (viewer 750 wide,
        /// print mode 1). setposition, the Resize handler and btPrint_Click all switch on this
        /// exact text, so any other value skips their layout or printing branch.
        /// </summary>
        private string drillTo = "横版级";

        /// <summary>
        /// Query range fixed at the last 查看 click. startDate is DTFrom's value and stopDate is one
        /// day after DTTo's. Both are reused by the staff detail drill-through even if the pickers
        /// change afterwards.
        /// </summary>
        private DateTime startDate;
        private DateTime stopDate;
        /// <summary>
        /// Stays true until the first Activated event. Until then the Resize handler does not force
        /// the 1020 px width.
        /// </summary>
        private bool isFirstActived = true;
        #region 窗体事件
        /// <summary>
        /// Presets the range to the whole current month and gives the empty report its header
        /// parameters, so the viewer shows a blank summary before any data is loaded.
        /// </summary>
        private void FormStaffPerformance_Load(object sender, EventArgs e)
        {
            int year;
            int month;
            string tmpdate;
            DateTime date1, date2;
            int iTmp1;
            string tmpdate2;
            DateTime date3;
            Calendar cal;
            DateTime tempTime;
            year = System.DateTime.Now.Year;
            month = System.DateTime.Now.Month;
            // Builds the first day of this month as text, for example "yyyy/MM/01" with a
            // zero-padded month, and parses it back into a midnight DateTime.
            tmpdate = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            date1 = DateTime.Parse(tmpdate);
            DTFrom.Value = date1;
            // Steps to the next month. A current month of 12 gives 13, which wraps to 1 and moves
            // the year forward, so the next line still names a valid first-of-month.
            iTmp1 = month + 1;
            if (iTmp1 > 12)
            {
                iTmp1 = 1;
                year++;
            }
            tmpdate2 = year.ToString("0000") + "/" + iTmp1.ToString("00") + "/01";
            date3 = DateTime.Parse(tmpdate2);
            cal = CultureInfo.InvariantCulture.Calendar;
            // One day before the first of next month is the last day of this month, so month 12
            // yields day 31 and month 2 yields 28 or 29 without a table of month lengths.
            tempTime = cal.AddDays(date3, -1);
            DTTo.Value = tempTime;

              // These three names must match parameters declared in the embedded RDLC;
              // SetParameters matches them by name, so their order in the array does not matter.
              ReportParameter[] paraList = new ReportParameter[3];
            paraList[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paraList[1] = new ReportParameter("操作员", OperatorUserInfo.StaffName);
            // The date text is unpadded here, so month 3 prints as "3". loadData later replaces it
            // with zero-padded yyyy-MM-dd text.
            string paraValue = "起始日期：" + DTFrom.Value.Year.ToString() + "-" + DTFrom.Value.Month.ToString() + "-" + DTFrom.Value.Day.ToString() + " 终止日期：" + DTTo.Value.Year.ToString() + "-" + DTTo.Value.Month.ToString() + "-" + DTTo.Value.Day.ToString();
            paraList[2] = new ReportParameter("时间段", paraValue);
            reportViewer.LocalReport.SetParameters(paraList);
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Repaints on every activation, but the report refresh and the first layout pass run only
        /// once, guarded by isFirstActived.
        /// </summary>
        private void FormStaffPerformance_Activated(object sender, EventArgs e)
        {
            this.Refresh();
            if (isFirstActived)
            {
                isFirstActived = false;
                this.reportViewer.RefreshReport();
                setposition();
            }
        }

        /// <summary>
        /// In landscape mode, once the form has been activated, a restored (Normal) window is set
        /// back to 1020 px wide so the 1010 px viewer fits. Every resize then reruns the layout.
        /// </summary>
        private void FormStaffPerformance_Resize(object sender, EventArgs e)
        {
            if (drillTo.Equals("横版级") && !isFirstActived)
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            setposition();
        }

        /// <summary>
        /// Places the viewer and the toolbar for the current drillTo mode. The viewer is centred: a
        /// 1020 px form gives (1020 - 1010) / 2 = 5 in landscape and (1020 - 750) / 2 = 135 in
        /// portrait. It sits 40 px down, with a height 80 px less than the form's.
        /// </summary>
        private void setposition()
        {
            switch (drillTo)
            {
                case "横版级":
                    this.reportViewer.Width = 1010;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Top = 40;
                    this.reportViewer.Height = this.Height - 80;
                    break;
                case "竖版级":
                    this.reportViewer.Width = 750;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Top = 40;
                    this.reportViewer.Height = this.Height - 80;
                    break;
            }
            // Right-aligns 关闭 with the viewer's right edge, then chains 帮助 and 打印 leftwards with 6
            // px gaps. With the viewer at Left 5 and width 1010, 88 px buttons land at 927, 833
            // and 739.
            this.btClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width);
            this.btClose.Top = 12;
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;
            // The date controls and 查看 use fixed offsets from the viewer's left edge, so the whole
            // toolbar moves with the viewer when the mode changes between the two widths.
            this.label1.Left = this.reportViewer.Left;
            this.label1.Top = 16;
            this.DTFrom.Left = this.reportViewer.Left + 30;
            this.DTFrom.Top = 12;
            this.labelTo.Left = this.reportViewer.Left + 147;
            this.labelTo.Top = 16;
            this.DTTo.Left = this.reportViewer.Left + 170;
            this.DTTo.Top = 12;
            this.btPreview.Left = this.reportViewer.Left + 310;
            this.btPreview.Top = 12;
        }
        #endregion
        #region 按键事件
        /// <summary>
        /// Rejects a start later than the end, stores the query range, then rebuilds the viewer
        /// from scratch before loading. DTTo plus one day means a range picked as one calendar day
        /// still spans a full day of records from midnight.
        /// </summary>
        private void btPreview_Click(object sender, EventArgs e)
        {
            if (DTFrom.Value > DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            startDate = DTFrom.Value;
            stopDate = DTTo.Value.AddDays(1);

            // ReportViewer.Reset puts the viewer back to its default state and drops the
            // drilled-into reports. That is why the data source and the embedded report name have
            // to be set again below, mirroring InitializeComponent.
            this.reportViewer.Reset();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementSummary)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩汇总表BindingSource)).BeginInit();
            this.SuspendLayout();

            this.员工业绩汇总表BindingSource.DataMember = "员工业绩汇总表";
            this.员工业绩汇总表BindingSource.DataSource = this.dataSetStaffAchievementSummary;
            this.dataSetStaffAchievementSummary.DataSetName = "DataSetStaffAchievementSummary";
            this.dataSetStaffAchievementSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // The name must match the dataset name inside the RDLC. The value is the
            // BindingSource, so loadData can later swap the dataset underneath it without
            // re-adding the data source.
            reportDataSource1.Name = "DataSetStaffAchievementSummary_员工业绩汇总表";
            reportDataSource1.Value = this.员工业绩汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportStaffAchievementSummay.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementSummary)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩汇总表BindingSource)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            // Back at the top level, so the drill counter restarts before the layout pass and the
            // load.
            drillDeep = 0;
            setposition();
            loadData();
        }

        /// <summary>
        /// Sends the displayed local report to ClassLibraryCommon.PrintReport with mode 0 for
        /// landscape or 1 for portrait. Any other drillTo value prints nothing.
        /// </summary>
        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            switch (drillTo)
            {
                case "横版级":
                    printReport.printReport(this.reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    printReport.printReport(this.reportViewer.LocalReport, 1);
                    break;
                default:
                    break;
            }
        }
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Esc lands here as well, because the designer makes btClose the form's CancelButton.
        /// </summary>
        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 键位提示事件
        /// <summary>
        /// Each key-tip group works the same way: MouseMove records the pointer, MouseHover shows
        /// the label near it with the Alt shortcut that matches the "&amp;" mnemonic in the button
        /// text, and MouseLeave hides it.
        /// </summary>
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
            // e.X is relative to the button, so adding the button's Left converts it to the form's
            // horizontal coordinate used by labelKeyTip.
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
            // Unlike the other buttons, this subtracts a further 64 px, so the tip for 关闭 opens
            // farther to the left of the pointer.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region 方法
        /// <summary>
        /// Fetches the summary for startDate and stopDate through ClassReport, then refreshes the
        /// header parameters. On success it copies the rows into a fresh typed
        /// DataSetStaffAchievementSummary and points the BindingSource at it. On failure it clears
        /// the data sources and shows the returned message.
        /// </summary>
        private void loadData()
        {
            string tmpstring = "";
            DataSet dataset = new DataSet();
            DataSet newDataSet = new DataSet();
            DataRow dr;
            // A wait message is shown during the server call, and each branch hides it before
            // showing any dialog.
            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            WaitMessage.Show();
            if (ClassReport.LoadStaffAchievementSummay(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, this.startDate, this.stopDate, out dataset, out tmpstring))
            {
                ReportParameter[] paraList = new ReportParameter[3];
                paraList[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                string paraValue = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
                paraList[1] = new ReportParameter("时间段", paraValue);
                ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraList[2] = new ReportParameter("操作员", OperatorUserInfo.StaffName);
                this.reportViewer.LocalReport.SetParameters(paraList);
                if (dataset.Tables[0].Rows.Count >= 0)
                {
                    dataSetStaffAchievementSummary = new DataSetStaffAchievementSummary();
                    newDataSet = dataSetStaffAchievementSummary.Clone();
                    // Copies row by row and column by column by name, so every column the server
                    // returns must also exist in the typed table's first table, or the DataRow
                    // name indexer throws. Typed columns the server omits keep their defaults.
                    for (int i = 0; i < dataset.Tables[0].Rows.Count; i++)
                    {
                        dr = newDataSet.Tables[0].NewRow();
                        for (int j = 0; j < dataset.Tables[0].Columns.Count; j++)
                        {
                            dr[dataset.Tables[0].Columns[j].ColumnName] = dataset.Tables[0].Rows[i][dataset.Tables[0].Columns[j].ColumnName];
                        }
                        newDataSet.Tables[0].Rows.Add(dr);
                    }

                    // A copy of the filled clone replaces the field, and the BindingSource is
                    // repointed at it. The report data source added in btPreview_Click reads
                    // through that BindingSource, so RefreshReport shows the new rows.
                    this.dataSetStaffAchievementSummary = (DataSetStaffAchievementSummary)newDataSet.Copy();
                    this.员工业绩汇总表BindingSource.DataSource = this.dataSetStaffAchievementSummary;

                    this.reportViewer.RefreshReport();
                    WaitMessage.Hide();
                }
                else
                {
                    WaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                WaitMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, tmpstring + "装载员工汇总信息失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            WaitMessage.Hide();
        }
        #endregion

        /// <summary>
        /// Runs when a link in the displayed report opens another report. e.Report is the target
        /// report, and its parameters carry the values passed from the clicked cell. The depth is
        /// counted before any loading.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            drillDeep++;
            string paraValue ="";
            Microsoft.Reporting.WinForms.LocalReport localReport = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            ReportParameterInfoCollection paras = (ReportParameterInfoCollection)localReport.GetParameters();
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo v in paras)
            {
                // A 员工姓名 parameter means the summary-to-detail step. The staff name is the first
                // value, and that level uses the landscape layout.
                if (v.Name == "员工姓名")
                {
                    paraValue = v.Values[0];
                    drillTo = "横版级";
                    drillToStaffAchievementDetail(localReport, paraValue);
                }
                else if (v.Name == "单号")
                {
                    // A 单号 parameter carries two values: the bill number first and the business
                    // type second. The type picks the loader, and all bill views use the portrait
                    // layout.
                    paraValue = v.Values[0];
                    string businessType = v.Values[1];
                    switch (businessType)
                    {
                        case "收应收款":
                        case "POS收应收款":
                            drillTo = "竖版级";
                            drillToSKD(localReport, paraValue, businessType);
                            break;
                        case "销售":
                        case "退货":
                            drillTo = "竖版级";
                            drillToManageSaleBill(localReport, paraValue);
                            break;
                        case "POS销售":
                        case "POS退货":
                            drillTo = "竖版级";
                            drillToPOSSaleBill(localReport, paraValue);
                            break;
                        // An unlisted business type loads nothing and leaves drillTo as it was,
                        // although drillDeep has already been incremented.
                        default:
                            break;
                    }
                }
            }
            // Re-lays the form for whichever mode the chosen branch set.
            setposition();
        }



        /// <summary>
        /// Fills the staff detail report: five header parameters set by name, then the staff's rows
        /// for the stored query range, copied into a DataSetStaffAchievementDetail clone and added
        /// under the dataset name the detail RDLC expects.
        /// </summary>
        private void drillToStaffAchievementDetail(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string tmpstring = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            ReportParameter[] paraList = new ReportParameter[5];
            paraList[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // This header text comes from the pickers' current values, while the query below uses
            // startDate and stopDate from the last 查看 click.
            string tmpValue = "起始日期：" + DTFrom.Value.Year.ToString() + "-" + DTFrom.Value.Month.ToString() + "-" + DTFrom.Value.Day.ToString() + " 终止日期：" + DTTo.Value.Year.ToString() + "-" + DTTo.Value.Month.ToString() + "-" + DTTo.Value.Day.ToString();
            paraList[1] = new ReportParameter("日期段", tmpValue);
            ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paraList[2] = new ReportParameter("操作员", OperatorUserInfo.StaffName);
            paraList[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            paraList[4] = new ReportParameter("员工姓名", paraValue);
            localReport.SetParameters(paraList);

            WaitMessage.Show();

            DataSet StaffAchievementDetailWithRow = new DataSet();
            DataSet newDataSet = new DataSet();
            // paraValue is the staff name taken from the drill-through parameter. It goes to the
            // server together with the same range used for the summary.
            if (ClassReport.LoadStaffAchievementDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, this.startDate, this.stopDate, ref StaffAchievementDetailWithRow, ref tmpstring))
            {
                if (StaffAchievementDetailWithRow.Tables[0].Rows.Count >= 0)
                {
                    DataSetStaffAchievementDetail StaffAchievementDetail = new DataSetStaffAchievementDetail();
                    newDataSet = StaffAchievementDetail.Clone();
                    for (int i = 0; i < StaffAchievementDetailWithRow.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr1;
                        dr1 = newDataSet.Tables[0].NewRow();
                        // Column-by-name copy, as in loadData: each returned column name must
                        // exist in the typed detail table.
                        for (int j = 0; j < StaffAchievementDetailWithRow.Tables[0].Columns.Count; j++)
                        {
                            dr1[StaffAchievementDetailWithRow.Tables[0].Columns[j].ColumnName] = StaffAchievementDetailWithRow.Tables[0].Rows[i][StaffAchievementDetailWithRow.Tables[0].Columns[j].ColumnName];
                        }
                        newDataSet.Tables[0].Rows.Add(dr1);
                    }
                    // The data source is added to the drilled-into report, not to
                    // reportViewer.LocalReport, so the summary's own data source is left as it is.
                    localReport.DataSources.Add(new ReportDataSource("DataSetStaffAchievementDetail_员工业绩明细表", newDataSet.Tables[0]));

                    WaitMessage.Hide();
                }
                else
                {
                    WaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                WaitMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, tmpstring, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

      /// <summary>
      /// Loads one receivable-collection bill and fills 15 header parameters from its first row.
      /// "收应收款" uses the management-side loader and "POS收应收款" the POS loader. Both fill dsTmp1 in
      /// place.
      /// </summary>
      private void drillToSKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue, string businessType)
        {
            DataSet dsTmp1 = new DataSet();
            DataSet dsNew = new DataSet();
            string tmpstring = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            if (businessType == "收应收款")
            {
                WaitMessage.Show();
                if (ClassReport.LoadManageYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dsTmp1, ref tmpstring))
                {
                    WaitMessage.Hide();
                }
                else
                {
                    WaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, tmpstring, "装载管理端收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (businessType == "POS收应收款")
            {
                WaitMessage.Show();
                if (ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dsTmp1, ref tmpstring))
                {
                    WaitMessage.Hide();
                }
                else
                {
                    WaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, tmpstring, "装载POS收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

            // Only the first row is read. Every value on this bill reaches the report as a
            // parameter.
            if (dsTmp1.Tables[0].Rows.Count > 0)
            {
                ReportParameter[] paraList = new ReportParameter[15];
                paraList[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paraList[1] = new ReportParameter("单号", paraValue);
                paraList[2] = new ReportParameter("开单日期", dsTmp1.Tables[0].Rows[0]["开单日期"].ToString());
                paraList[3] = new ReportParameter("收款账户", dsTmp1.Tables[0].Rows[0]["收款账户"].ToString());
                paraList[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                paraList[5] = new ReportParameter("客户名称", dsTmp1.Tables[0].Rows[0]["客户名称"].ToString());
                string strTmp1 = "";
                // Joins the two phone columns, skipping DBNull. Both present gives "联系电话/手机电话",
                // and only a mobile number gives just that number without a slash.
                if (dsTmp1.Tables[0].Rows[0]["联系电话"] != DBNull.Value)
                {
                    strTmp1 = dsTmp1.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (dsTmp1.Tables[0].Rows[0]["手机电话"] != DBNull.Value)
                {
                    if (strTmp1.Length > 0)
                    {
                        strTmp1 = strTmp1 + "/" + dsTmp1.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        strTmp1 = strTmp1 + dsTmp1.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                paraList[6] = new ReportParameter("客户电话", strTmp1);
                string strTmp2 = "";
                if (dsTmp1.Tables[0].Rows[0]["客户地址"] != DBNull.Value)
                {
                    strTmp2 = dsTmp1.Tables[0].Rows[0]["客户地址"].ToString();
                }
                paraList[7] = new ReportParameter("客户地址", strTmp2);
                // ClassData.IsValidNumber guards the call to Money.GetCnString. If the amount text
                // fails that check, 金额大写 is blank and 金额 is "0".
                if (ClassData.IsValidNumber(dsTmp1.Tables[0].Rows[0]["金额"].ToString()))
                {
                    paraList[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dsTmp1.Tables[0].Rows[0]["金额"].ToString()));
                    if (dsTmp1.Tables[0].Rows[0]["金额"] == DBNull.Value)
                    {
                        paraList[9] = new ReportParameter("金额", "0");
                    }
                    else
                    {
                        paraList[9] = new ReportParameter("金额", dsTmp1.Tables[0].Rows[0]["金额"].ToString());
                    }
                }
                else
                {
                    paraList[8] = new ReportParameter("金额大写", "");
                    paraList[9] = new ReportParameter("金额", "0");
                }
                // Only the management-side bill has its own 摘要 column. The POS variant uses fixed
                // text instead.
                if (businessType == "收应收款")
                {
                    paraList[10] = new ReportParameter("摘要", dsTmp1.Tables[0].Rows[0]["摘要"].ToString());
                }
                else
                {
                    paraList[10] = new ReportParameter("摘要", "POS收应收款");
                }
                paraList[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paraList[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paraList[13] = new ReportParameter("制单人", OperatorUserInfo.StaffName);
                paraList[14] = new ReportParameter("经手人", dsTmp1.Tables[0].Rows[0]["经手人"].ToString());

                localReport.SetParameters(paraList);

                // The dataset is a schema-only clone with no rows, so the receipt report gets a
                // bound dataset of the name it expects and shows only the parameter values.
                DataSetYSKSKD ds1 = new DataSetYSKSKD();
                dsNew = ds1.Clone();
                localReport.DataSources.Add(new ReportDataSource("DataSetYSKSKD_应收账款收款信息", dsNew.Tables[0]));

                WaitMessage.Hide();
            }
            else
            {
                WaitMessage.Hide();
                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Loads one management-side sale or return bill and fills 23 parameters: header fields, a
        /// customer phone and address lookup, the settlement status and, for sales, an overall
        /// discount. The line items are copied into DataSetXSD. A bill that is not found still gets
        /// a full set of blank parameters and an empty dataset.
        /// </summary>
        private void drillToManageSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string tmpstring = "";
            DataSet dsTmp1=new DataSet();
            bool bMemberSale = false;
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dsTmp1, ref tmpstring))
            {
                if (dsTmp1.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] paraList = new ReportParameter[23];
                    paraList[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraList[1] = new ReportParameter("开单日期", dsTmp1.Tables[0].Rows[0]["销售日期"].ToString());
                    paraList[2] = new ReportParameter("收款账户", dsTmp1.Tables[0].Rows[0]["货款收款账户"].ToString());
                    paraList[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    paraList[4] = new ReportParameter("出货仓库", dsTmp1.Tables[0].Rows[0]["仓库"].ToString());
                    paraList[5] = new ReportParameter("购货单位名称", dsTmp1.Tables[0].Rows[0]["顾客"].ToString());
                    string strTmp1="";
                    // Customer details come from FormMain's member and bargainer lists, which are
                    // reloaded here. If either load fails, the phone and address are left blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref tmpstring) && FormMain.MemberBaseInfo.Load(ref tmpstring))
                    {
                        DataRow[] drTmp=null;
                        // A customer name of at least 8 characters that passes
                        // ClassData.IsValidNumber counts as a member and is looked up in the
                        // member list. Any other name is looked up in the bargainer list.
                        if (dsTmp1.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassData.IsValidNumber(dsTmp1.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            bMemberSale = true;
                            // Single quotes are doubled because DataTable.Select parses the filter
                            // as an expression, where a quote inside a string literal must be
                            // written twice.
                            drTmp=FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='"+dsTmp1.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''")+"'");
                        }
                        if (!bMemberSale)
                        {
                            drTmp=FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='"+dsTmp1.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''")+"'");
                        }
                        if (drTmp.Length > 0)
                        {
                            // Members get the contact phone, a space, then the mobile number, with
                            // DBNull parts skipped. Bargainers get only the contact phone. Both
                            // take the address from 邮政地址.
                            if (bMemberSale)
                            {
                                strTmp1 = "";
                                if (drTmp[0]["联系电话"]!= DBNull.Value)
                                {
                                    strTmp1 =strTmp1+ drTmp[0]["联系电话"].ToString() + " ";
                                }
                                if (drTmp[0]["手机电话"] !=DBNull.Value)
                                {
                                    strTmp1 = strTmp1 + drTmp[0]["手机电话"].ToString();
                                }
                                paraList[6] = new ReportParameter("购货单位电话", strTmp1);
                            }
                            else
                            {
                            if(drTmp[0]["联系电话"]==DBNull.Value)
                            {
                                paraList[6] = new ReportParameter("购货单位电话", "");
                            }
                            else
                            {
                                paraList[6] = new ReportParameter("购货单位电话", drTmp[0]["联系电话"].ToString());
                            }
                            }
                            if(drTmp[0]["邮政地址"]==DBNull.Value)
                            {
                                paraList[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                paraList[7] = new ReportParameter("购货单位地址", drTmp[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            paraList[6] = new ReportParameter("购货单位电话", "");
                            paraList[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        paraList[6] = new ReportParameter("购货单位电话", "");
                        paraList[7] = new ReportParameter("购货单位地址", "");
                    }
                    // Same amount rule as the receipt: when 总金额 passes IsValidNumber, 金额大写 is
                    // built by Money.GetCnString, and 金额 falls back to "0" only for DBNull.
                    if (ClassData.IsValidNumber(dsTmp1.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        paraList[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dsTmp1.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dsTmp1.Tables[0].Rows[0]["总金额"]==DBNull.Value)
                        {
                            paraList[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            paraList[9] = new ReportParameter("金额", dsTmp1.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        paraList[8] = new ReportParameter("金额大写", "");
                        paraList[9] = new ReportParameter("金额", "0");
                    }
                    string strTmpError = "";
                    string sTmpSaleMoney="";
                    string sTmpPayMoney="";
                    // The sign check reads the first character of the text, so "-120.00" becomes
                    // "120.00" before Money.getMoneyFormatString formats it.
                    if(dsTmp1.Tables[0].Rows[0]["总金额"]!=DBNull.Value)
                    {
                        if(dsTmp1.Tables[0].Rows[0]["总金额"].ToString().Substring(0,1).Equals("-"))
                        {
                            sTmpSaleMoney=dsTmp1.Tables[0].Rows[0]["总金额"].ToString().Substring(1,dsTmp1.Tables[0].Rows[0]["总金额"].ToString().Length-1);
                        }
                        else
                        {
                            sTmpSaleMoney=dsTmp1.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        sTmpSaleMoney =ClassLibraryCommon.Money.getMoneyFormatString(sTmpSaleMoney);
                    }
                    if(dsTmp1.Tables[0].Rows[0]["收款金额"]!=DBNull.Value)
                    {
                        if(dsTmp1.Tables[0].Rows[0]["收款金额"].ToString().Substring(0,1).Equals("-"))
                        {
                            sTmpPayMoney=dsTmp1.Tables[0].Rows[0]["收款金额"].ToString().Substring(1,dsTmp1.Tables[0].Rows[0]["收款金额"].ToString().Length-1);
                        }
                        else
                        {
                            sTmpPayMoney=dsTmp1.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        sTmpPayMoney =ClassLibraryCommon.Money.getMoneyFormatString(sTmpPayMoney);
                    }
                    // Both amounts are first reduced to magnitudes by stripping a leading minus
                    // sign, so sales and returns are compared the same way. A total of -120 with
                    // -100 collected gives 120 - 100 = 20, which is reported as still owed. An
                    // empty 总金额 or 收款金额, left by a DBNull, counts as 0.
                    decimal iTmpPayOrSaleMoney =decimal.Parse(sTmpSaleMoney == "" ? "0" : sTmpSaleMoney)-decimal.Parse(sTmpPayMoney == "" ? "0" : sTmpPayMoney);
                    // The result says whether the bill is settled. Returns read as paid or unpaid,
                    // sales as collected or uncollected. For a sale with total 100 and 130
                    // collected, the difference is -30, which is negated to 30 and reported as
                    // 多收货款.
                    if (dsTmp1.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (iTmpPayOrSaleMoney == 0)
                        {
                            strTmpError = "已结清";
                        }
                        else if (iTmpPayOrSaleMoney > 0)
                        {
                            strTmpError = "实付货款: "+sTmpPayMoney+" "+"未付货款: "+ ClassLibraryCommon.Money.getMoneyFormatString(iTmpPayOrSaleMoney.ToString());
                        }
                        else
                        {
                            iTmpPayOrSaleMoney=iTmpPayOrSaleMoney*(-1);
                            strTmpError = "实付货款: "+sTmpPayMoney+" "+"多付货款: "+ ClassLibraryCommon.Money.getMoneyFormatString(iTmpPayOrSaleMoney.ToString());
                        }
                    }
                    else
                    {
                        if (iTmpPayOrSaleMoney == 0)
                        {
                            strTmpError = "已结清";
                        }
                        else if (iTmpPayOrSaleMoney > 0)
                        {
                            strTmpError = "实收货款: "+sTmpPayMoney+" "+"未收货款: "+ ClassLibraryCommon.Money.getMoneyFormatString(iTmpPayOrSaleMoney.ToString());
                        }
                        else
                        {
                            iTmpPayOrSaleMoney=iTmpPayOrSaleMoney*(-1);
                            strTmpError = "实收货款: "+sTmpPayMoney+" "+"多收货款: "+ ClassLibraryCommon.Money.getMoneyFormatString(iTmpPayOrSaleMoney.ToString());
                        }
                    }
                    paraList[10] = new ReportParameter("结算状态", strTmpError);
                    paraList[11] = new ReportParameter("备注", dsTmp1.Tables[0].Rows[0]["备注"].ToString());
                    paraList[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraList[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraList[14] = new ReportParameter("制单人", OperatorUserInfo.StaffName);
                    paraList[15] = new ReportParameter("经手人", dsTmp1.Tables[0].Rows[0]["收款员"].ToString());
                    if (dsTmp1.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        paraList[16] = new ReportParameter("单类型", "(退货)");
                        paraList[17] = new ReportParameter("单号类型", "退货");
                        paraList[18] = new ReportParameter("单号", paraValue);
                        paraList[19] = new ReportParameter("账户类型", "付款");
                        paraList[20] = new ReportParameter("仓库类型", "入库");
                        paraList[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        paraList[16] = new ReportParameter("单类型", "");
                        paraList[17] = new ReportParameter("单号类型", "销售");
                        paraList[18] = new ReportParameter("单号", paraValue);
                        paraList[19] = new ReportParameter("账户类型", "收款");
                        paraList[20] = new ReportParameter("仓库类型", "出库");
                        // The discount compares the bill's total with the sum of 零售价 × 销售数量 over
                        // all rows, treating DBNull as 0. Rows of 2 × 50 give an original 100, and
                        // a sale total of 80 gives 80 × 10 / 100 = 8, shown as "商品总折扣：8折".
                        decimal DecimalOriginalMoneySumForDiscount = 0;
                        decimal saleMoneyOrign = 0;
                        decimal countOrign = 0;
                        for (int i = 0; i < dsTmp1.Tables[0].Rows.Count; i++)
                        {
                            if (dsTmp1.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                saleMoneyOrign = decimal.Parse(dsTmp1.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                saleMoneyOrign = 0;
                            }
                            if (dsTmp1.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                countOrign = decimal.Parse(dsTmp1.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                countOrign = 0;
                            }
                            DecimalOriginalMoneySumForDiscount = DecimalOriginalMoneySumForDiscount + saleMoneyOrign * countOrign;
                        }
                        string disMessage = "";
                        // A zero original sum would divide by zero, so it is reported as an
                        // invalid original price instead.
                        if (DecimalOriginalMoneySumForDiscount == 0)
                        {
                            disMessage = "商品原价无效";
                        }
                        else
                        {
                            decimal tmpDecimalDisCount = 0;
                            tmpDecimalDisCount =decimal.Parse(sTmpSaleMoney == "" ? "0" : sTmpSaleMoney) * 10 / DecimalOriginalMoneySumForDiscount;
                            // The "#.#" format keeps at most one decimal and drops a trailing
                            // zero, so 8.0 shows as "8" and 8.5 as "8.5".
                            disMessage = "商品总折扣：" + tmpDecimalDisCount.ToString("#.#") + "折";
                        }

                        paraList[21] = new ReportParameter("折扣信息", disMessage);
                    }
                    paraList[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paraList);

                    DataSetXSD ds1 = new DataSetXSD();
                    // Copies the named columns into the typed table one row at a time. A missing
                    // 单内序号 becomes 0, and the other fields are copied as they are, DBNull
                    // included.
                    for (int i = 0; i < dsTmp1.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr1;
                        dr1 = ds1.Tables[0].NewRow();
                        dr1["用户编号"] = dsTmp1.Tables[0].Rows[i]["用户编号"];
                        dr1["销售单编号"] = dsTmp1.Tables[0].Rows[i]["销售单编号"];
                        if (dsTmp1.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            dr1["单内序号"] = dsTmp1.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            dr1["单内序号"] = 0;
                        }
                        dr1["商品名称"] = dsTmp1.Tables[0].Rows[i]["商品名称"];
                        dr1["计量单位"] = dsTmp1.Tables[0].Rows[i]["计量单位"];
                        dr1["销售单价"] = dsTmp1.Tables[0].Rows[i]["销售单价"];
                        dr1["销售数量"] = dsTmp1.Tables[0].Rows[i]["销售数量"];
                        dr1["金额"] = dsTmp1.Tables[0].Rows[i]["金额"];
                        dr1["备注"] = dsTmp1.Tables[0].Rows[i]["备注"];
                        ds1.Tables[0].Rows.Add(dr1);
                    }

                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds1.Tables[0]));
                }
                else
                {
                    // Bill not found: every parameter is still supplied, mostly blank, with the
                    // sale defaults for the type fields, plus an empty DataSetXSD table. The
                    // drilled report can therefore still be built before the message box explains
                    // why it is empty.
                    ReportParameter[] paraList = new ReportParameter[23];
                    paraList[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraList[1] = new ReportParameter("开单日期", "");
                    paraList[2] = new ReportParameter("收款账户", "");
                    paraList[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    paraList[4] = new ReportParameter("出货仓库", "");
                    paraList[5] = new ReportParameter("购货单位名称", "");
                    paraList[6] = new ReportParameter("购货单位电话", "");
                    paraList[7] = new ReportParameter("购货单位地址", "");
                    paraList[8] = new ReportParameter("金额大写", "");
                    paraList[9] = new ReportParameter("金额", "0");

                    paraList[10] = new ReportParameter("结算状态", "");
                    paraList[11] = new ReportParameter("备注", "");
                    paraList[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraList[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo OperatorUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraList[14] = new ReportParameter("制单人", OperatorUserInfo.StaffName);
                    paraList[15] = new ReportParameter("经手人", "");

                    paraList[16] = new ReportParameter("单类型", "");
                    paraList[17] = new ReportParameter("单号类型", "销售");
                    paraList[18] = new ReportParameter("单号", paraValue);
                    paraList[19] = new ReportParameter("账户类型", "收款");
                    paraList[20] = new ReportParameter("仓库类型", "出库");
                    paraList[21] = new ReportParameter("折扣信息", "");
                    paraList[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(paraList);

                    DataSetXSD ds1 = new DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds1.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + tmpstring, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
      /// <summary>
      /// Loads one POS sale or return bill: nine header parameters from the first row, the member
      /// name looked up from the card value in 顾客, and the line items copied into
      /// DataSetPOSSaleDetail.
      /// </summary>
      private void drillToPOSSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
      {
          string tmpstring = "";
          DataSet dsTmp1 = new DataSet();
          if (ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dsTmp1, ref tmpstring))
          {
              if (dsTmp1.Tables[0].Rows.Count > 0)
              {
                  ReportParameter[] paraList = new ReportParameter[9];
                  paraList[0] = new ReportParameter("收款机编号", dsTmp1.Tables[0].Rows[0]["POS机编号"].ToString());
                  paraList[1] = new ReportParameter("仓库名称", dsTmp1.Tables[0].Rows[0]["仓库"].ToString());
                  paraList[2] = new ReportParameter("结算状态", dsTmp1.Tables[0].Rows[0]["结账状态"].ToString());
                  paraList[3] = new ReportParameter("会员卡", dsTmp1.Tables[0].Rows[0]["顾客"].ToString());
                  // The card value is matched against 往来单位名称 in the reloaded member list. A failed
                  // load, no match or a DBNull 姓名 leaves 客户 blank.
                  if (FormMain.MemberBaseInfo.Load(ref tmpstring))
                  {
                      DataRow[] drTmp = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dsTmp1.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                      if (drTmp.Length > 0)
                      {
                          if (drTmp[0]["姓名"] == DBNull.Value)
                          {
                              paraList[4] = new ReportParameter("客户", "");
                          }
                          else
                          {
                              paraList[4] = new ReportParameter("客户", drTmp[0]["姓名"].ToString());
                          }
                      }
                      else
                      {
                          paraList[4] = new ReportParameter("客户", "");
                      }
                  }
                  else
                  {
                      paraList[4] = new ReportParameter("客户", "");
                  }
                  paraList[5] = new ReportParameter("售货员", dsTmp1.Tables[0].Rows[0]["收款员"].ToString());
                  paraList[6] = new ReportParameter("日期", dsTmp1.Tables[0].Rows[0]["销售日期"].ToString());
                  string sTmp1 = dsTmp1.Tables[0].Rows[0]["业务类型"].ToString();
                  // Only an exact "POS销售" gets an empty 单类型. Any other business type, 退货 included,
                  // is labelled "(退货)".
                  if (sTmp1.Equals("POS销售"))
                  {
                      sTmp1 = "";
                  }
                  else
                  {
                      sTmp1 = "(退货)";
                  }
                  paraList[7] = new ReportParameter("单类型", sTmp1);
                  paraList[8] = new ReportParameter("单号", paraValue);
                  localReport.SetParameters(paraList);

                  DataSetPOSSaleDetail ds1 = new DataSetPOSSaleDetail();
                  for (int i = 0; i < dsTmp1.Tables[0].Rows.Count; i++)
                  {
                      DataRow dr1;
                      dr1 = ds1.Tables[0].NewRow();
                      dr1["用户编号"] = dsTmp1.Tables[0].Rows[i]["用户编号"];
                      dr1["销售单编号"] = dsTmp1.Tables[0].Rows[i]["销售单编号"];
                      dr1["单内序号"] = dsTmp1.Tables[0].Rows[i]["单内序号"];
                      dr1["商品名称"] = dsTmp1.Tables[0].Rows[i]["商品名称"];
                      dr1["规格"] = dsTmp1.Tables[0].Rows[i]["规格"];
                      dr1["计量单位"] = dsTmp1.Tables[0].Rows[i]["计量单位"];
                      // The detail table's 原始单价 column takes the source 零售价. The other columns are
                      // copied under the same names.
                      dr1["原始单价"] = dsTmp1.Tables[0].Rows[i]["零售价"];
                      dr1["销售单价"] = dsTmp1.Tables[0].Rows[i]["销售单价"];
                      dr1["销售数量"] = dsTmp1.Tables[0].Rows[i]["销售数量"];
                      dr1["金额"] = dsTmp1.Tables[0].Rows[i]["金额"];
                      ds1.Tables[0].Rows.Add(dr1);
                  }

                  localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ds1.Tables[0]));
              }
              else
              {
                  // Bill not found: all nine parameters are set, blank apart from 单号, and an empty
                  // detail table is bound before the message is shown.
                  ReportParameter[] paraList = new ReportParameter[9];
                  paraList[0] = new ReportParameter("收款机编号", "");
                  paraList[1] = new ReportParameter("仓库名称", "");
                  paraList[2] = new ReportParameter("结算状态", "");
                  paraList[3] = new ReportParameter("会员卡", "");
                  paraList[4] = new ReportParameter("客户", "");
                  paraList[5] = new ReportParameter("售货员", "");
                  paraList[6] = new ReportParameter("日期", "");
                  paraList[7] = new ReportParameter("单类型", "");
                  paraList[8] = new ReportParameter("单号", paraValue);
                  localReport.SetParameters(paraList);

                  DataSetPOSSaleDetail ds1 = new DataSetPOSSaleDetail();
                  localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ds1.Tables[0]));

                  MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);


              }
          }
          else
          {
              MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + tmpstring, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
          }
      }

      /// <summary>
      /// Unwinds one drill level and picks the matching layout. From summary to staff detail (depth
      /// 1) to bill (depth 2), Back from the bill gives 1 and Back from the detail gives 0. Both
      /// are at most 1, so landscape is restored with a 1020 px width. Deeper levels stay portrait.
      /// </summary>
      private void reportViewer_Back(object sender, BackEventArgs e)
      {
          drillDeep--;
          if (drillDeep <= 1)
          {
              drillTo = "横版级";
              this.Width = 1020;
          }
          else
          {
              drillTo = "竖版级";
          }
          setposition();
      }

    }
}
