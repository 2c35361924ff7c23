/*
 * Shows a staff achievement detail report for a chosen date range in a local ReportViewer and lets
 * the user drill through its rows into single receipts or sale bills. Load fills the pickers with
 * the current month and renders an empty report; btPreview_Click checks the range, rebuilds the
 * viewer's data source and calls loadData, which fetches rows through ClassReport and copies them
 * into the typed dataset that the BindingSource feeds to the report. Drillthrough reads the target
 * report's "单号" parameter and hands off to one of three loaders that fill that report's parameters
 * and data sources. Two fields carry state across handlers: drillTo picks both the layout in
 * setposition and the print mode in btPrint_Click, and drillDeep counts open drill levels so that
 * Back can return to the "横版级" layout at the top.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation;
using ClassLibraryCommon;
using FormMain = WindowsApplicationMain.FormMain;
using ClassLibraryUserInfo;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormStaffAchievementDetail : Form
    {
        public FormStaffAchievementDetail()
        {
            InitializeComponent();
        }

        /// <summary>
        /// MouseX and MouseY hold the pointer position recorded by each button's MouseMove handler.
        /// The matching MouseHover handler reads them to place labelKeyTip. MouseX is shifted into
        /// form coordinates by adding the button's Left, but MouseY stays relative to the button's
        /// own top edge.
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// Counts the drillthrough levels currently open. Drillthrough raises it, Back lowers it,
        /// and btPreview_Click sets it to 0 after Reset has thrown the old report away.
        /// </summary>
        private int drillDeep;
        /// <summary>
        /// startDate and stopDate are the range sent to LoadStaffAchievementDetail, and only
        /// btPreview_Click sets them, right before it calls loadData. stopDate is DTTo's value plus
        /// one day: a To value on the 30th gives a stopDate on the 31st.
        /// </summary>
        private DateTime startDate;
        private DateTime stopDate;

        /// <summary>
        /// Sets the default range to the whole current month and renders the report once, with no
        /// data yet, so the viewer shows its header parameters before the first preview.
        /// </summary>
        private void FormFormStaffAchievementDetail_Load(object sender, System.EventArgs e)
        {
            int FirstDayYear = DateTime.Now.Year;
            int FirstDayMonth = DateTime.Now.Month;
            // Builds the text "yyyy/MM/01" from today's year and month, then parses it with the
            // current culture. For month 7 of a year the text ends in "/07/01", and the parsed
            // value is midnight on the first day.
            string strFirstDay = FirstDayYear.ToString("0000") + "/" + FirstDayMonth.ToString("00") + "/01";
            DateTime dtFirstDay = DateTime.Parse(strFirstDay);
            this.DTFrom.Value = dtFirstDay;

            int LastDayYear;
            // Computes the first day of the next month. For December, 12 + 1 = 13 wraps to month 1
            // of the following year, so the later one-day subtraction lands on December 31.
            int LastDayMonth = FirstDayMonth + 1;
            if (LastDayMonth > 12)
            {
                LastDayMonth = 01;
                LastDayYear = FirstDayYear + 1;
            }
            else
            {
                LastDayYear = FirstDayYear;
            }
            string strLastDay = LastDayYear.ToString("0000") + "/" + LastDayMonth.ToString("00") + "/01";
            DateTime dtLastDay = DateTime.Parse(strLastDay);
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Going back one day from the first of the next month gives the last day of the
            // current month whatever its length. For February this yields the 28th, or the 29th in
            // a leap year.
            DateTime dayDay = cal.AddDays(dtLastDay, -1);
            this.DTTo.Value = dayDay;

            // These are the same five parameter names that loadData sets again after fetching
            // data. Here the date-range text uses unpadded numbers, for example "2024-3-5", while
            // loadData formats it as yyyy-MM-dd.
            Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[5];
            paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo objUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", objUserInfo.StaffName);
            paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段","起始日期：" + 
                                                                                DTFrom.Value.Year + "-" + DTFrom.Value.Month + "-" + DTFrom.Value.Day + 
                                                                                " 终止日期：" + 
                                                                                DTTo.Value.Year + "-" + DTTo.Value.Month + "-" + DTTo.Value.Day);
            // The print date is built from the parts of Today with no padding, so month 3 and day
            // 5 appear as "-3-5".
            paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            // The employee-name parameter is left empty both here and in loadData, so the report
            // is never filtered or titled by one employee from this form.
            paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("员工姓名", "");
            this.reportViewer.LocalReport.SetParameters(paras);
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Layout and print mode for the report currently shown. "横版级" is the top-level report: the
        /// viewer is 1010 pixels wide and printing uses byte 0. "竖版级" is set on every recognised
        /// drillthrough: the viewer is 750 pixels wide and printing uses byte 1. Drillthrough and
        /// Back are what change it.
        /// </summary>
        private string drillTo = "横版级";
        /// <summary>
        /// Hands the viewer's LocalReport to PrintReport.printReport along with a mode byte chosen
        /// by drillTo. If drillTo holds any other value, the switch falls to default and nothing is
        /// printed. The viewer's own print button is hidden, so this button is the print path on
        /// this form.
        /// </summary>
        private void btPrint_Click(object sender, System.EventArgs e)
        {

            ClassLibraryCommon.PrintReport objPrint = new ClassLibraryCommon.PrintReport();
            switch (this.drillTo)
            {
                case "横版级":
                    objPrint.printReport(this.reportViewer.LocalReport, Convert.ToByte(0));
                    break;
                case "竖版级":
                    objPrint.printReport(this.reportViewer.LocalReport, Convert.ToByte(1));
                    break;
                default:
                    break;
            }
        }

        private void btHelp_Click(object sender, System.EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// The designer also makes btClose the form's CancelButton, so pressing Esc closes the form
        /// through the same button.
        /// </summary>
        private void btClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Places the key tip 20 pixels right of and below the last position recorded by MouseMove,
        /// and sets its text to the Alt shortcut that matches the &amp; mnemonic in the button's
        /// caption. Hover normally fires after at least one MouseMove over this button; if it did
        /// not, the position left over from another button is used.
        /// </summary>
        private void btPreview_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// Each MouseLeave hides the single shared tip label, so only one tip is visible at a time.
        /// </summary>
        private void btPreview_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // For example, with btPreview at Left 315, a pointer at e.X 10 gives MouseX 325, and
            // the hover handler then puts the tip's left edge at 345.
            MouseX = e.X + this.btPreview.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The same placement as the preview tip, using the position recorded by btPrint_MouseMove.
        /// </summary>
        private void btPrint_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + this.btPrint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The same placement as the preview tip, using the position recorded by btHelp_MouseMove.
        /// </summary>
        private void btHelp_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            MouseX = e.X + this.btHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The same placement again. Because btClose_MouseMove already pulls MouseX left by 64,
        /// this tip opens toward the left of the pointer.
        /// </summary>
        private void btClose_MouseHover(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, System.EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // The extra -64 roughly matches the tip label's 62-pixel width. For a pointer at form
            // x P, the tip's Left becomes P - 64 + 20 = P - 44, so it spans from about P - 44 to P
            // + 18 and sits mostly left of the pointer.
            MouseX = e.X + this.btClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Starts a new query. It checks the range, rebuilds the top-level report, resets the drill
        /// depth, lays out the form and loads data for the chosen dates.
        /// </summary>
        private void btPreview_Click(object sender, System.EventArgs e)
        {

            // This compares the full DateTime values, so the time of day each picker holds is part
            // of the check, not only the calendar day.
            if (this.DTFrom.Value > this.DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            startDate = DTFrom.Value;
            stopDate = DTTo.Value.AddDays(1);

            // Reset gives the viewer a fresh local report, which discards any drillthrough levels
            // along with the data source and embedded report path the designer had set. That is
            // why the next lines add the data source and set ReportEmbeddedResource again; without
            // them the viewer would have no report definition to render.
            reportViewer.Reset();
            ReportDataSource reportDataSourceTemp = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩明细表BindingSource)).BeginInit();
            this.SuspendLayout();
            // This name has to match the dataset name the embedded rdlc expects, which is the same
            // name the designer uses.
            reportDataSourceTemp.Name = "DataSetStaffAchievementDetail_员工业绩明细表";
            reportDataSourceTemp.Value = this.员工业绩明细表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSourceTemp);

            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportStaffAchievementDetail.rdlc";
            // Points the BindingSource at the dataset field once more. loadData later replaces
            // that field with a new object and rebinds it.
            this.员工业绩明细表BindingSource.DataMember = "员工业绩明细表";
            this.员工业绩明细表BindingSource.DataSource = this.dataSetStaffAchievementDetail;
            this.dataSetStaffAchievementDetail.DataSetName = "DataSetStaffAchievementDetail";
            this.dataSetStaffAchievementDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            ((System.ComponentModel.ISupportInitialize)(this.dataSetStaffAchievementDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.员工业绩明细表BindingSource)).EndInit();
            this.ResumeLayout(false);

            reportViewer.Enabled = true;

            // The depth goes back to 0 because Reset has dropped every drill level. setposition
            // then uses whatever value drillTo currently holds.
            drillDeep = 0;
            setposition();
            loadData();
        }

        /// <summary>
        /// True until the first Activated event. Until then, Activated still has its one-time
        /// report refresh to do, and Resize will not force the form's width to 1020.
        /// </summary>
        private bool isFirstActived = true;
        /// <summary>
        /// Fetches the rows for the date range and shows them in the report. It calls
        /// LoadStaffAchievementDetail with the server address, the user info string, an empty third
        /// argument, startDate and stopDate. On success it sets the five report parameters, copies
        /// every returned row into a typed DataSetStaffAchievementDetail, swaps that copy into the
        /// bound field and refreshes the viewer. On failure it clears the report's data sources and
        /// shows strError.
        /// </summary>
        private void loadData()
        {
            String strError = "";
            DataSet dt = new DataSet();
            DataSet dsTemp = new DataSet();
            DataRow dr;
            int i,j;
            // The wait message is hidden in every branch below and once more at the end of the
            // method.
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在加载数据，请稍候........");

            waitMessage.Show();
            if (ClassLibraryOperation.Report.ClassReport.LoadStaffAchievementDetail(
                                FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString,
                                "",
                                startDate,
                                stopDate,
                                ref dt,
                                ref strError))
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[5];
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                // The parameters are matched by name, so this order being different from Load's
                // order does not matter. The dates here are printed as yyyy-MM-dd.
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("日期段",
                                                                                    "起始日期：" +
                                                                                    this.DTFrom.Value.ToString("yyyy-MM-dd") +
                                                                                    "  终止日期：" +
                                                                                    this.DTTo.Value.ToString("yyyy-MM-dd"));
                ClassUserInfo objUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", objUserInfo.StaffName);
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期",
                                                                                            System.DateTime.Today.Year.ToString() + "-" +
                                                                                            System.DateTime.Today.Month.ToString() + "-" +
                                                                                            System.DateTime.Today.Day.ToString());
                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("员工姓名", "");

                this.reportViewer.LocalReport.SetParameters(paras);

                // A row count is never negative, so this branch runs whenever the load succeeds,
                // and an empty result simply renders an empty report.
                if (dt.Tables[0].Rows.Count >= 0)
                {
                    DataSetStaffAchievementDetail dsStaffTemplate = new DataSetStaffAchievementDetail();
                    // Clone copies only the typed schema, with no rows, so the rows added below
                    // get the column types the rdlc was designed against.
                    dsTemp = dsStaffTemplate.Clone();
                    for (i = 0; i < dt.Tables[0].Rows.Count; i++)
                    {
                        dr = dsTemp.Tables[0].NewRow();
                        for (j = 0; j < dt.Tables[0].Columns.Count; j++)
                        {
                            // Values are copied by column name. Every column the server returns
                            // must exist in the typed table, because the DataRow indexer throws
                            // for a name it does not know. Typed columns the server does not
                            // return are left unset.
                            dr[dt.Tables[0].Columns[j].ColumnName] = dt.Tables[0].Rows[i][dt.Tables[0].Columns[j].ColumnName];
                        }
                        dsTemp.Tables[0].Rows.Add(dr);
                    }
                    // The cast depends on Copy of the typed clone returning a
                    // DataSetStaffAchievementDetail.
                    dataSetStaffAchievementDetail = (DataSetStaffAchievementDetail)dsTemp.Copy();
                    // The rebind is required because the field now holds a new object. Without it,
                    // the BindingSource, and through it the report data source added in
                    // btPreview_Click, would still point at the old dataset and the report would
                    // show stale or no data.
                    this.员工业绩明细表BindingSource.DataSource = this.dataSetStaffAchievementDetail;
                    this.reportViewer.RefreshReport();
                    waitMessage.Hide();
                }
                else
                {
                    waitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                waitMessage.Hide();
                // After DataSources is cleared the top-level report has no data source. It comes
                // back only when the next preview runs Reset and adds it again.
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, strError + "装载员工明细信息失败", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            waitMessage.Hide();
        }

        /// <summary>
        /// 确定界面布局
        /// </summary>
        private void setposition()
        {
            // Lays out the viewer for the current drillTo and then lines the toolbar up above it.
            // In "横版级" mode with a form width of 1020, the viewer's Left is (1020 - 1010) / 2 = 5;
            // a form narrower than the viewer gives a negative Left. If drillTo holds neither
            // value, the viewer keeps its current size and position.
            if (drillTo.Equals("横版级"))
            {
                this.reportViewer.Width = 1010;
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                this.reportViewer.Top = 40;
                // The viewer starts at y 40 and stops 40 pixels short of the form's outer height,
                // which leaves room for the toolbar row at y 12.
                this.reportViewer.Height = this.Height - 80;
            }
            else if (drillTo.Equals("竖版级"))
            {
                // Drilled-in documents use the narrower 750-pixel viewer, centred the same way as
                // the wide one.
                this.reportViewer.Width = 750;
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                this.reportViewer.Top = 40;
                this.reportViewer.Height = this.Height - 80;
            }
            
            // The buttons are right-aligned to the viewer's right edge, each 6 pixels apart. With
            // Left 5 and width 1010, btClose goes to 5 + 1010 - 88 = 927, btHelp to 927 - 88 - 6 =
            // 833 and btPrint to 833 - 88 - 6 = 739.
            this.btClose.Left = (this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width)) ;
            this.btClose.Top = 12;
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;
            // The date label, the pickers and the preview button sit at fixed offsets (0, 30, 147,
            // 170, 310) from the viewer's left edge, so they move with it when it is re-centred.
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

        /// <summary>
        /// Fills in the drillthrough target report before the viewer shows it. The target must
        /// declare a "单号" parameter with at least two values: the first is the document number and
        /// the second is the document type that selects the loader. Types not listed leave drillTo
        /// unchanged and load nothing, although drillDeep is still raised.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // This event is raised when a drillthrough report is requested.
            drillDeep++;

            String paraValue = "";
            LocalReport localReport = (LocalReport)e.Report;
            // GetParameters reads the target report's parameter values, which the drillthrough
            // action in the parent report has already filled in.
            ReportParameterInfoCollection rptParaInfoColl = localReport.GetParameters();
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo rptParaInfo in rptParaInfoColl)
            {
                if (rptParaInfo.Name == "单号")
                {
                    paraValue = rptParaInfo.Values[0];
                    // Reading Values[1] assumes the drillthrough action passes a second value. A
                    // one-value "单号" parameter would make this index throw.
                    String drillType = rptParaInfo.Values[1];
                    switch (drillType)
                    {
                        case "收应收款":
                        case "POS收应收款":
                            // Every recognised type switches to the narrow "竖版级" layout before the
                            // matching loader fills the target report.
                            this.drillTo = "竖版级";
                            this.drillToSKD(localReport, paraValue,drillType);
                            break;
                        case "销售":
                        case "退货":
                            this.drillTo = "竖版级";
                            this.drillToManageSaleBill(localReport, paraValue);
                            break;
                        case "POS销售":
                        case "POS退货":
                            this.drillTo = "竖版级";
                            this.drillToPOSSaleBill(localReport, paraValue);
                            break;
                        default:
                            break;
                    }
                }
                // setposition runs once for every parameter in the collection, not only after a
                // match, so the layout is reapplied even when no type matched.
                setposition();
            }
        }


        /// <summary>
        /// Fills the receipt report for drilled-in receipts. businessType decides which loader is
        /// used: "收应收款" uses the management loader and "POS收应收款" uses the POS one. Only these two
        /// values are dispatched here; any other value would skip both loads and leave dsSKD with
        /// no tables. If a loader fails, the report's data sources are cleared and the method
        /// returns before setting any parameters.
        /// </summary>
        private void drillToSKD(LocalReport localReport, String paraValue,String businessType)
        {
            DataSet dsSKD = new DataSet();
            DataSet dstemp = new DataSet();

            String strError = "";
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            if (businessType == "收应收款")
            {
                waitMessage.Show();
                if (ClassLibraryOperation.Report.ClassReport.LoadManageYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress,
                                                            FormMain.SystemParameter.UserInfoString,
                                                            paraValue,
                                                            ref dsSKD,
                                                            ref strError))
                {
                    waitMessage.Hide();
                }
                else
                {
                    waitMessage.Hide();
                    localReport.DataSources.Clear();
                    MessageBox.Show(this, strError, "装载管理端收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            else if (businessType == "POS收应收款")
            {
                waitMessage.Show();
                if (ClassLibraryOperation.Report.ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress,
                                                            FormMain.SystemParameter.UserInfoString,
                                                            paraValue,
                                                            ref dsSKD,
                                                            ref strError))
                {
                    waitMessage.Hide();
                }
                else
                {
                    waitMessage.Hide();
                    localReport.DataSources.Clear();
                    MessageBox.Show(this, strError, "装载POS收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            
            // All 15 parameters come from the first row only, plus company and user settings. The
            // row count is checked so that an empty result shows a message instead of throwing on
            // Rows[0].
            if (dsSKD.Tables[0].Rows.Count > 0)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paras33 = new Microsoft.Reporting.WinForms.ReportParameter[15];
                paras33[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paras33[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                paras33[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dsSKD.Tables[0].Rows[0]["开单日期"].ToString());
                paras33[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", dsSKD.Tables[0].Rows[0]["收款账户"].ToString());
                paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() 
                                                                                        + "-" + System.DateTime.Today.Month.ToString()
                                                                                        + "-" + System.DateTime.Today.Day.ToString());
                paras33[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", dsSKD.Tables[0].Rows[0]["客户名称"].ToString());
                // Joins the two phone columns. When both are present the result is
                // "landline/mobile"; with only one present, that number is used alone; with both
                // null the result is an empty string.
                String strTel="";
                if (dsSKD.Tables[0].Rows[0]["联系电话"]!=DBNull.Value)
                {
                    strTel=dsSKD.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (dsSKD.Tables[0].Rows[0]["手机电话"] != DBNull.Value)
                {
                    if (strTel.Length > 0)
                    {
                        strTel = strTel + "/" + dsSKD.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        strTel = strTel + dsSKD.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                
                paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", strTel);
                String strAddress = "";
                if (dsSKD.Tables[0].Rows[0]["客户地址"] != DBNull.Value)
                {
                    strAddress = dsSKD.Tables[0].Rows[0]["客户地址"].ToString();
                }
                paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", strAddress);

                // A null amount turns into an empty string through ToString, so what happens with
                // a missing amount depends on how IsValidNumber treats an empty string. The DBNull
                // check inside the branch gives "0" if IsValidNumber accepts it.
                if (ClassData.IsValidNumber(dsSKD.Tables[0].Rows[0]["金额"].ToString()))
                {
                    paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(dsSKD.Tables[0].Rows[0]["金额"].ToString()));
                    if (dsSKD.Tables[0].Rows[0]["金额"] == DBNull.Value)
                    {
                        paras33[9] = new ReportParameter("金额", "0");
                    }
                    else
                    {
                        paras33[9] = new ReportParameter("金额", dsSKD.Tables[0].Rows[0]["金额"].ToString());
                    }
                }
                else
                {
                    paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    paras33[9] = new ReportParameter("金额", "0");
                }
                // Management receipts take their summary text from the row, while POS receipts get
                // a fixed label.
                if (businessType == "收应收款")
                {
                    paras33[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", dsSKD.Tables[0].Rows[0]["摘要"].ToString());
                }
                else
                {
                    paras33[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "POS收应收款");
                }
                paras33[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras33[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo objUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paras33[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", objUserInfo.StaffName);
                paras33[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dsSKD.Tables[0].Rows[0]["经手人"].ToString());

                localReport.SetParameters(paras33);

                // Clone copies only the schema, so the report's detail table is bound to an empty
                // table. Everything the receipt shows comes from the parameters set above.
                DataSetYSKSKD xsdTemp = new DataSetYSKSKD();
                dstemp = xsdTemp.Clone();
                // This data source name has to match the dataset name in the drilled-in receipt
                // report.
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYSKSKD_应收账款收款信息", dstemp.Tables[0]));
                waitMessage.Hide();
                
            }
            else
            {
                waitMessage.Hide();
                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Fills the sale or return bill report for a management bill. Each returned row is one
        /// line item, and header fields are read from the first row. On success it sets 23
        /// parameters and copies the lines into DataSetXSD. If the bill is missing, it still sets
        /// blank parameters and an empty table so the report can render. If the load fails, it only
        /// shows the error.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, String paraValue)
        {
            String strError = "";
            DataSet dsBill = new DataSet();
            bool mbBargainFlag = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                                                        FormMain.SystemParameter.UserInfoString,
                                                        paraValue,
                                                        ref dsBill,
                                                        ref strError))
            {
                if (dsBill.Tables[0].Rows.Count > 0)
                {
                   //填写参数
                    Microsoft.Reporting.WinForms.ReportParameter[] paras33 = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    paras33[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paras33[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dsBill.Tables[0].Rows[0]["销售日期"].ToString());
                    paras33[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", dsBill.Tables[0].Rows[0]["货款收款账户"].ToString());
                    paras33[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString()
                                                                                            + "-" + System.DateTime.Today.Month.ToString()
                                                                                            + "-" + System.DateTime.Today.Day.ToString());
                    paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", dsBill.Tables[0].Rows[0]["仓库"].ToString());
                    paras33[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", dsBill.Tables[0].Rows[0]["顾客"].ToString());

                    strError = "";

                    // The bargainer list and the member list are both reloaded on each
                    // drillthrough. If either load fails, the buyer's phone and address are left
                    // empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strError) && FormMain.MemberBaseInfo.Load(ref strError))
                    {
                        DataRow[] drTempBargain = null;
                        // A customer value that is at least 8 characters long and passes
                        // IsValidNumber, such as "12345678", is looked up in the member list.
                        // Anything else, such as a company name, is looked up in the bargainer
                        // list.
                        if (dsBill.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassData.IsValidNumber(dsBill.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            mbBargainFlag = true;
                            // Single quotes in the name are doubled so that a name containing an
                            // apostrophe still makes a valid Select filter expression.
                            drTempBargain = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dsBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!mbBargainFlag)
                        {
                            drTempBargain = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dsBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        // drTempBargain is set in one of the two branches above, so it is not null
                        // at this check.
                        if (drTempBargain.Length > 0)
                        {
                            if (mbBargainFlag)
                            {
                                // For members the phone text is the landline followed by a space
                                // and then the mobile number. For bargainers only the landline is
                                // used.
                                String mobileTel = "";
                                if (drTempBargain[0]["联系电话"] != DBNull.Value)
                                {
                                    mobileTel = mobileTel +drTempBargain[0]["联系电话"].ToString() + " ";
                                }
                                if (drTempBargain[0]["手机电话"] != DBNull.Value)
                                {
                                    mobileTel = mobileTel + drTempBargain[0]["手机电话"].ToString();
                                }
                                paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", mobileTel);
                            }
                            else
                            {
                                if (drTempBargain[0]["联系电话"] == DBNull.Value)
                                {
                                    paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", drTempBargain[0]["联系电话"].ToString());
                                }
                            }
                            
                            if (drTempBargain[0]["邮政地址"] == DBNull.Value)
                            {
                                paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", drTempBargain[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                            paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                        paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    }
                    if (ClassData.IsValidNumber(dsBill.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(dsBill.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dsBill.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            paras33[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        else
                        {
                            paras33[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", dsBill.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                        paras33[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    }

                    String strZZTemp = "";
                    String strBillMoney = "";
                    String strPayMoney = "";

                    // A leading "-" is removed so that return bills, whose totals are negative,
                    // are compared and shown as positive amounts. For example, "-150.00" becomes
                    // "150.00" before formatting.
                    if (dsBill.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (dsBill.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strBillMoney = dsBill.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dsBill.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strBillMoney = dsBill.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        strBillMoney = Money.getMoneyFormatString(strBillMoney);
                    }
                    if (dsBill.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (dsBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strPayMoney = dsBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dsBill.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strPayMoney = dsBill.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strPayMoney = Money.getMoneyFormatString(strPayMoney);
                    }

                    // The outstanding amount is the absolute bill total minus the absolute amount
                    // paid, with a blank value counted as 0. It relies on getMoneyFormatString
                    // returning text that decimal.Parse accepts. For a sale with total 200 and
                    // payment 250, the result is -50, which is negated below and reported as 50
                    // overpaid.
                    decimal dcmSHTemp = decimal.Parse(strBillMoney.Length > 0 ? strBillMoney : "0") - decimal.Parse(strPayMoney.Length > 0 ? strPayMoney : "0");
                    if ((dsBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货")))
                    {
                        // For a return with total -150 and payment -100, the difference is 150 -
                        // 100 = 50, which is greater than 0, so the text shows 100 paid and 50
                        // still unpaid.
                        if (dcmSHTemp == 0)
                        {
                            strZZTemp = "已结清";
                        }
                        else if (dcmSHTemp > 0)
                        {
                            strZZTemp = "实付货款: " + strPayMoney + " 未付货款: " + Money.getMoneyFormatString(dcmSHTemp.ToString());
                        }
                        else
                        {
                            dcmSHTemp = dcmSHTemp * (-1);
                            strZZTemp = "实付货款: " + strPayMoney + " 多付货款: " + Money.getMoneyFormatString(dcmSHTemp.ToString());
                        }
                    }
                    else
                    {
                        if (dcmSHTemp == 0)
                        {
                            strZZTemp = "已结清";
                        }
                        else if (dcmSHTemp > 0)
                        {
                            strZZTemp = "实收货款: " + strPayMoney + " 未收货款: " + Money.getMoneyFormatString(dcmSHTemp.ToString());
                        }
                        else
                        {
                            dcmSHTemp = dcmSHTemp * (-1);
                            strZZTemp = "实收货款: " + strPayMoney + " 多收货款: " + Money.getMoneyFormatString(dcmSHTemp.ToString());
                        }
                    }
                    paras33[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", strZZTemp);
                    paras33[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dsBill.Tables[0].Rows[0]["备注"].ToString());
                    paras33[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paras33[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    
                    ClassUserInfo objUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paras33[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", objUserInfo.StaffName);
                    paras33[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dsBill.Tables[0].Rows[0]["收款员"].ToString());

                    // Returns and sales differ only in the type label, the account and warehouse
                    // direction, and the discount line. Returns leave the discount line empty.
                    if ((dsBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货")))
                    {
                        paras33[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "(退货)");
                        paras33[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "退货");
                        paras33[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        paras33[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        paras33[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "入库");
                        paras33[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                        
                    }
                    else
                    {
                       
                         paras33[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        paras33[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                        paras33[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        paras33[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        paras33[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");

                        decimal decimalXP = 0;
                        decimal decimalSale = 0;
                        decimal decimalZP = 0;
                        // Adds up retail price times quantity over every line to get the
                        // undiscounted total, counting a null price or quantity as 0.
                        for (int i = 0; i < dsBill.Tables[0].Rows.Count; i++)
                        {
                            if(dsBill.Tables[0].Rows[i]["零售价"]!=DBNull.Value)
                                decimalXP = decimal.Parse(dsBill.Tables[0].Rows[i]["零售价"].ToString());
                            else
                                decimalXP = 0;
                            if(dsBill.Tables[0].Rows[i]["销售数量"]!=DBNull.Value)
                                decimalSale = decimal.Parse(dsBill.Tables[0].Rows[i]["销售数量"].ToString());
                            else
                                decimalSale = 0;
                            decimalZP = decimalZP + decimalXP * decimalSale;
                        }

                        String strZK = "";
                        if (decimalZP == 0)
                        {
                            strZK = "商品原价无效";
                        }
                        else
                        {
                            // The discount is shown on a scale of ten. A bill of 160 against a
                            // retail total of 200 gives 160 × 10 / 200 = 8, shown as "8". The
                            // "#.#" format rounds to one decimal place, so 8.55 shows as "8.6",
                            // and a zero bill amount shows as an empty string.
                            decimal decimalZKTemp = decimal.Parse(strBillMoney.Length > 0 ? strBillMoney : "0") * 10 / decimalZP;
                            strZK = "商品总折扣：" + decimalZKTemp.ToString("#.#") + "折";
                        }

                        paras33[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", strZK);
                    }

                    paras33[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(paras33);

                    // Only the columns the bill report uses are copied into the typed DataSetXSD
                    // table. A null in-bill sequence number becomes 0; the other values are copied
                    // as they are, DBNull included.
                    DataSetXSD xsdTemp = new DataSetXSD();
                    DataRow dr;
                    
                    for (int i = 0; i < dsBill.Tables[0].Rows.Count; i++)
                    {
                        dr = xsdTemp.Tables[0].NewRow();
                        dr["用户编号"] = dsBill.Tables[0].Rows[i]["用户编号"];
                        dr["销售单编号"] = dsBill.Tables[0].Rows[i]["销售单编号"];
                        if(dsBill.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                            dr["单内序号"] = dsBill.Tables[0].Rows[i]["单内序号"];
                        else
                            dr["单内序号"] = 0;
                        dr["商品名称"] = dsBill.Tables[0].Rows[i]["商品名称"];
                        dr["计量单位"] = dsBill.Tables[0].Rows[i]["计量单位"];
                        dr["销售单价"] = dsBill.Tables[0].Rows[i]["销售单价"];
                        dr["销售数量"] = dsBill.Tables[0].Rows[i]["销售数量"];
                        dr["金额"] = dsBill.Tables[0].Rows[i]["金额"];
                        dr["备注"] = dsBill.Tables[0].Rows[i]["备注"];
                        xsdTemp.Tables[0].Rows.Add(dr);
                    }

                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", xsdTemp.Tables[0]));
                }
                else
                {
                    // A bill that is not found still gets all 23 parameters and an empty data
                    // source, so the report can render before the message appears. The defaults
                    // match a sale, not a return.
                    Microsoft.Reporting.WinForms.ReportParameter[] paras33 = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    paras33[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paras33[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", "");
                    paras33[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "");
                    paras33[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString()
                                                                                            + "-" + System.DateTime.Today.Month.ToString()
                                                                                            + "-" + System.DateTime.Today.Day.ToString());
                    paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", "");
                    paras33[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", "");
                    paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                    paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    paras33[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    paras33[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", "");
                    paras33[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                    paras33[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paras33[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassUserInfo objUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paras33[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", objUserInfo.StaffName);
                    paras33[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                    paras33[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                    paras33[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                        paras33[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        paras33[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        paras33[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");
                    paras33[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                    paras33[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(paras33);

                    DataSetXSD xsdTemp = new DataSetXSD();

                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", xsdTemp.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // On a failed load the target report gets no parameters and no data source; the
                // message shows the fixed code followed by the loader's error text.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


        /// <summary>
        /// Fills the POS receipt report. It uses 9 parameters from the first row, looks the
        /// customer up in the member list only, and copies the lines into DataSetPOSSaleDetail.
        /// Missing bills and failed loads are handled the same way as in drillToManageSaleBill.
        /// </summary>
        private void drillToPOSSaleBill(LocalReport localReport, String paraValue)
        {
            String strError = "";
            DataSet dsPOSBill = new DataSet();
           
            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                                                        FormMain.SystemParameter.UserInfoString,
                                                        paraValue,
                                                        ref dsPOSBill,
                                                        ref strError))
            {
                if (dsPOSBill.Tables[0].Rows.Count > 0)
                {
                    //填写参数
                    Microsoft.Reporting.WinForms.ReportParameter[] paras33 = new Microsoft.Reporting.WinForms.ReportParameter[9];
                    paras33[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", dsPOSBill.Tables[0].Rows[0]["POS机编号"].ToString());
                    paras33[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", dsPOSBill.Tables[0].Rows[0]["仓库"].ToString());
                    paras33[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", dsPOSBill.Tables[0].Rows[0]["结账状态"].ToString());
                    paras33[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", dsPOSBill.Tables[0].Rows[0]["顾客"].ToString());
                    strError = "";
                    if (FormMain.MemberBaseInfo.Load( ref strError))
                    {
                        // The card value is matched against the member list's "往来单位名称" column,
                        // with single quotes doubled, and the member's "姓名" becomes the customer
                        // shown. If nothing matches, or the list fails to load, the customer is
                        // empty.
                        DataRow[] drTempMemberBase = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dsPOSBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        if (drTempMemberBase.Length > 0)
                        {
                            if (drTempMemberBase[0]["姓名"] == DBNull.Value)
                            {
                                paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                            }
                            else
                            {
                                paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", drTempMemberBase[0]["姓名"].ToString());
                            }
                        }
                        else
                        {
                            paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                    }
                    
                    paras33[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", dsPOSBill.Tables[0].Rows[0]["收款员"].ToString());
                    paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", dsPOSBill.Tables[0].Rows[0]["销售日期"].ToString());

                    String strType = dsPOSBill.Tables[0].Rows[0]["业务类型"].ToString();
                    // Only the exact type "POS销售" counts as a sale. Any other value, POS returns
                    // included, is labelled "(退货)".
                    if (strType.Equals("POS销售"))
                    {
                        strType = "";
                    }
                    else
                    {
                        strType = "(退货)";
                    }
                    paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", strType);
                    paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    localReport.SetParameters(paras33);

                    DataSetPOSSaleDetail ds = new DataSetPOSSaleDetail();
                    DataRow dr;
                     
                    for (int i = 0; i < dsPOSBill.Tables[0].Rows.Count; i++)
                    {
                        dr = ds.Tables[0].NewRow();
                        dr["用户编号"] = dsPOSBill.Tables[0].Rows[i]["用户编号"];
                        dr["销售单编号"] = dsPOSBill.Tables[0].Rows[i]["销售单编号"];
                        dr["单内序号"] = dsPOSBill.Tables[0].Rows[i]["单内序号"];
                        dr["商品名称"] = dsPOSBill.Tables[0].Rows[i]["商品名称"];
                        dr["规格"] = dsPOSBill.Tables[0].Rows[i]["规格"];
                        dr["计量单位"] = dsPOSBill.Tables[0].Rows[i]["计量单位"];
                        // The retail price column is mapped to the report's "原始单价" field. Unlike
                        // the management bill copy, the sequence number is copied without a DBNull
                        // check.
                        dr["原始单价"] = dsPOSBill.Tables[0].Rows[i]["零售价"];
                        dr["销售单价"] = dsPOSBill.Tables[0].Rows[i]["销售单价"];
                        dr["销售数量"] = dsPOSBill.Tables[0].Rows[i]["销售数量"];
                        dr["金额"] = dsPOSBill.Tables[0].Rows[i]["金额"];
                        ds.Tables[0].Rows.Add(dr);
                    }
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ds.Tables[0]));
                }
                else
                {
                    Microsoft.Reporting.WinForms.ReportParameter[] paras33 = new Microsoft.Reporting.WinForms.ReportParameter[9];
                    paras33[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", "");
                    paras33[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", "");
                    paras33[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", "");
                    paras33[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                    paras33[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                    paras33[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", "");
                    paras33[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", "");
                    paras33[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                    paras33[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    localReport.SetParameters(paras33);
                    DataSetPOSSaleDetail ds = new DataSetPOSSaleDetail();
                    
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ds.Tables[0]));

                    MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FormFormStaffAchievementDetail_Activated(object sender, EventArgs e)
        {
            // This is the first form activation, refresh the LocalReport
            this.Refresh();
            // The report refresh and layout run only on the first activation. After that, later
            // activations just repaint, and Resize is allowed to force the 1020 width.
            if (this.isFirstActived)
            {
                this.isFirstActived = false;
                this.reportViewer.RefreshReport();
                setposition();
            }
        }

        /// <summary>
        /// Keeps the layout in step with the form's size. In the top-level layout after the first
        /// activation, going back to a normal window forces the width to 1020. Setting Width raises
        /// Resize again, but on that nested pass the width is already 1020, so it only reruns
        /// setposition.
        /// </summary>
        private void FormStaffPerformance_Resize(object sender, EventArgs e)
        {
            if(drillTo.Equals("横版级") && !isFirstActived)
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            setposition();
        }

        /// <summary>
        /// Runs when the user steps back out of a drillthrough. Returning to depth 0 restores the
        /// wide "横版级" layout and sets the form width to 1020; any deeper level stays in "竖版级".
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            drillDeep--;
            if (drillDeep == 0)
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
