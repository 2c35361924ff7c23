/*
 * Shows a goods purchase detail report for a chosen date range in a ReportViewer, and lets the
 * user drill from a document number into a single purchase or return document. Load fills the date
 * pickers with the current month and sets header parameters on a viewer that stays disabled. The
 * view button reloads the list report definition, fetches rows through
 * ClassReport.LoadStockDetailt into DS0, copies them into the typed dataset behind the binding
 * source, and enables printing. The grade field records the drill level: Drillthrough sets it to 1
 * and builds the document report from DS0 rows, and Back lowers it again. Viewer width (1010 for
 * the list, 750 for a document) and the print call both depend on grade, and setposition lines the
 * toolbar up with the viewer after each size change.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;

    /// <summary>
    /// 商品进货明细
    /// </summary>
    public partial class FormGoodsDetailPrint : Form
    {

        #region [商品进货明细]
        /// <summary>
        /// Holder for drill-through data; only index 1 is written here, with the line rows of the
        /// drilled document cloned into the DataSetJHD schema.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Raw result of the last successful LoadStockDetailt call. It is kept after the list is
        /// shown because Drillthrough selects the drilled document's rows from its first table.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Copy of DS0's rows laid out in the DataSetStockDetail schema, from which the bound
        /// dataset is copied.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Rows of DS0 that belong to the drilled document number; row 0 supplies the header
        /// parameters.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// True until the first Activated event. Resize checks it so the form's width is not forced
        /// to 1020 during construction and first display.
        /// </summary>
        private bool FirstActived =true;
        /// <summary>
        /// Drill level of the viewer: 0 while the list report is shown, 1 after drilling into a
        /// document. It drives viewer width, the Resize width rule and the print overload.
        /// </summary>
        private int grade;
        /// <summary>
        /// Last pointer position, with X converted to form coordinates, used to place the shortcut
        /// tip label.
        /// </summary>
        private int MouseX, MouseY;

       

       
        /// <summary>
        /// Builds the controls, sets the title and sizes the viewer for the list report before the
        /// first layout pass.
        /// </summary>
        public FormGoodsDetailPrint()
        {
            InitializeComponent();
            this.Text = "商品进货明细表";
            // 1010 is the list report width used throughout the form. With the designer client
            // width of 762 the form is narrower than that, so Left falls back to 10.
            reportViewer.Width = 1010;
            if (this.Width > reportViewer.Width)
            {
                // Centres the viewer, e.g. a form 1200 wide gives (1200 - 1010) / 2 = 95.
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            // The 70 pixels left over hold the toolbar row that setposition arranges above the
            // viewer.
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        /// <summary>
        /// Runs when the user returns from a drilled document. Lowering grade and resizing here
        /// keeps the layout in step with the report level now shown.
        /// </summary>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            grade--;
            if (grade == 0)
            {
                reportViewer.Width = 1010;
                // Back at the list level the form is forced to 1020 wide, so the centring below
                // gives (1020 - 1010) / 2 = 5.
                this.Width = 1020;
            }
            else
            {
                // Any level above 0 uses the narrower document width.
                reportViewer.Width = 750;
            }
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        /// <summary>
        /// Prepares the first empty display: the date range defaults to the whole current month and
        /// the list report gets its header parameters, but no data is loaded until the view button
        /// is pressed.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets FormStock_KeyDown see Enter before the focused control does.
            KeyPreview = true;

            int year, month;
            string date;
            DateTime staTime;
            int nextMonth;
            string dateString;
            DateTime endTime;
            Calendar sCalendar;
            DateTime newEndTime;
            Microsoft.Reporting.WinForms.ReportParameter[] reportParameter;
            ClassLibraryUserInfo.ClassUserInfo userInfo;
            String date1;
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // Builds the first day of the month, e.g. March 2024 gives "2024/03/01".
            date = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            staTime = DateTime.Parse(date);
            DT1.Value = staTime;
            // Finds the first day of the next month, rolling December into January of the next
            // year, so that one day earlier is the last day of the current month: March gives
            // 2024/04/01 minus a day = 2024-03-31, December 2024 gives 2025/01/01 minus a day =
            // 2024-12-31.
            nextMonth = month + 1;
            if (nextMonth > 12)
            {
                nextMonth = 1;
                year++;
            }
            dateString = year.ToString("0000") + "/" + nextMonth.ToString("00") + "/01";
            endTime = DateTime.Parse(dateString);
            sCalendar = CultureInfo.InvariantCulture.Calendar;
            newEndTime = sCalendar.AddDays(endTime, -1);
            DT2.Value = newEndTime;

            // The viewer stays disabled until data is loaded; btnprint_Click checks this flag, so
            // printing does nothing before the first view.
            reportViewer.Enabled = false;
            // The list report takes these five parameters by name; the goods name filter is always
            // empty here.
            reportParameter = new Microsoft.Reporting.WinForms.ReportParameter[5];
            reportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品名称", "");
            reportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userInfo.StaffName);
            // Month and day are not zero-padded, so the text reads like "起始日期：2024-3-1
            // 终止日期：2024-3-31".
            date1 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                     + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            reportParameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", date1);
            reportParameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            reportViewer.LocalReport.SetParameters(reportParameter);
            // Renders the report with its parameters over the still empty bound dataset.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// Prints the current local report only once data has been viewed. At the list level it
        /// uses the overload with an extra 0 argument, while a drilled document uses the
        /// single-argument form.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
                if (grade != 0)
                {
                    printReport.printReport(reportViewer.LocalReport);
                }
                else
                {
                    printReport.printReport(reportViewer.LocalReport, 0);
                }
            }
        }

        /// <summary>
        /// Keeps the list layout at its fixed width and recentres the viewer whenever the form size
        /// changes.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            if (!this.FirstActived)
            {
                // Only after first activation, at the list level and in a normal (not maximized)
                // window, is the width pinned to 1020; setting Width here raises Resize again, but
                // the second pass leaves it unchanged.
                if (grade == 0 && this.WindowState == FormWindowState.Normal)
                {
                    this.Width = 1020;
                }
            }
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }
        /// <summary>
        /// Turns a click on a document number into the document report. e.Report is the drill
        /// target, whose parameters are read for "单号"; the header parameters and the line data
        /// source are then filled from the matching DS0 rows.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            string number = "";
            DataRow nrow;
            Microsoft.Reporting.WinForms.LocalReport localReport = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection rptPara = localReport.GetParameters();
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo rptParInfo in rptPara)
            {
                // Only a target with a "单号" parameter sets grade to 1; otherwise grade keeps its
                // current value and the switch acts on that value.
                if (rptParInfo.Name == "单号")
                {
                    grade = 1; number = rptParInfo.Values[0]; // 获取单号内容
                }
            }
            switch (grade)
            {

                case 1:
                    // The document report takes 19 parameters, set below in a fixed order. Several
                    // are read from DS0 by column position (2, 3, 4, 5, 7, 8, 9, 17), so they
                    // depend on the column order returned by LoadStockDetailt.
                    Microsoft.Reporting.WinForms.ReportParameter[] reportParameters = new Microsoft.Reporting.WinForms.ReportParameter[19];
                    // Gets every line row of the drilled document from the loaded list data.
                    this.tempDRS = DS0.Tables[0].Select("进货单编号='" + number + "'");
                    string reason;
                    decimal m;
                    ClassLibraryUserInfo.ClassUserInfo userInfo;
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD dataSetJHD;
                    int flag;
                    if (tempDRS.Length > 0)
                    {
                        reportParameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // A plain purchase gets no title suffix; any other business type is marked
                        // as a return.
                        if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                        {
                            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        }
                        else
                        {
                            reportParameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "（退货）");
                        }
                        reportParameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempDRS[0][2].ToString());
                        reportParameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户", tempDRS[0][8].ToString());
                        reportParameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                        reportParameters[5] = new Microsoft.Reporting.WinForms.ReportParameter("供货商名称", (string)tempDRS[0][4]);
                        // Looks the supplier up in the list loaded on first activation. Single
                        // quotes are doubled because DataTable filter strings use them as literal
                        // delimiters.
                        DataRow[] tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                        if (tempDR.Length > 0)
                        {
                            // A null phone or address becomes an empty string, since casting
                            // DBNull to string would throw.
                            if (tempDR[0]["联系电话"] == System.DBNull.Value)
                            {
                                reportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                reportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", (string)tempDR[0]["联系电话"]);
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                reportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                reportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", (string)tempDR[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            reportParameters[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            reportParameters[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                        }
                        // Column 5 is the document total. A valid number gives the amount in
                        // Chinese capital form plus the plain figure; anything else gives an empty
                        // capital string and "0".
                        if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][5].ToString()))
                        {
                            reportParameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));
                            if (tempDRS[0][5] == System.DBNull.Value)
                            {
                                reportParameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                            }
                            else
                            {
                                reportParameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempDRS[0][5].ToString());
                            }
                        }
                        else
                        {
                            reportParameters[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                            reportParameters[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        reason = "";
                        string y, n;
                        y = "";
                        n = "";
                        // y becomes the formatted absolute total (a leading minus sign is
                        // stripped), and n does the same for column 7, the paid or received
                        // amount. Either stays empty when its column is null.
                        if (tempDRS[0][5] != System.DBNull.Value)
                        {
                            if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                            {
                                y = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                            }
                            else
                            {
                                y = tempDRS[0][5].ToString();
                            }
                            y = ClassLibraryCommon.Money.getMoneyFormatString(y);
                        }
                        if (tempDRS[0][7] != System.DBNull.Value)
                        {
                            if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                            {
                                n = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                            }
                            else
                            {
                                n = tempDRS[0][7].ToString();
                            }
                            n = ClassLibraryCommon.Money.getMoneyFormatString(n);
                        }
                        // The outstanding amount is total minus paid, with empty values read as 0,
                        // e.g. y 1000 and n 600 give m = 400.
                        m = decimal.Parse(y == "" ? "0" : y) - decimal.Parse(n == "" ? "0" : n);
                        // Zero difference means the document is fully settled.
                        if (m == 0)
                        {
                            reason = "已结算";
                        }
                        else if (m > 0)
                        {
                            // Column 3 picks the wording: for a purchase, 1000 total with 600 paid
                            // reads "实付货款: 600  未付货款: 400"; other types use received and
                            // unreceived wording.
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                reason = "实付货款: " + n + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(m.ToString());
                            }
                            else
                            {
                                reason = "已收货款: " + n + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(m.ToString());
                            }

                        }
                        else
                        {
                            // A negative difference is overpayment, e.g. y 500 and n 800 give m =
                            // -300, shown as 300 paid or received in excess.
                            m = m * (-1);
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                reason = "实付货款: " + n + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(m.ToString());
                            }
                            else
                            {
                                reason = "已收货款: " + n + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(m.ToString());
                            }
                        }
                        reportParameters[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", reason);
                        reportParameters[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", tempDRS[0][17].ToString());
                        reportParameters[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        reportParameters[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        reportParameters[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                        // The "未知经手人" placeholder handler is shown as a blank.
                        if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                        {
                            reportParameters[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                        }
                        else
                        {
                            reportParameters[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)tempDRS[0][9]);
                        }
                        reportParameters[16] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)tempDRS[0][3]);
                        reportParameters[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号", number);
                        // A purchase shows a paying account and any other type a receiving
                        // account, matching the 付款账户 value taken from column 8.
                        if (tempDRS[0][3].ToString().Equals("进货"))
                        {
                            reportParameters[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            reportParameters[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        }
                        // Parameters are applied to the drill target before its data source is
                        // added.
                        localReport.SetParameters(reportParameters);
                        dataSetJHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                        // Clone copies only the DataSetJHD schema, so the table starts empty and
                        // receives just this document's lines.
                        tempDS[1] = dataSetJHD.Clone();
                        for (flag = 0; flag < tempDRS.Length; flag++)
                        {
                            nrow = tempDS[1].Tables[0].NewRow();
                            nrow["用户编号"] = tempDRS[flag]["用户编号"];
                            nrow["进货单编号"] = tempDRS[flag]["进货单编号"];
                            // A null line number is stored as 0.
                            if (tempDRS[flag]["单内序号"] is System.DBNull)
                            {
                                nrow["单内序号"] = 0;
                            }
                            else
                            {
                                nrow["单内序号"] = tempDRS[flag]["单内序号"];
                            }
                            nrow["商品名称"] = tempDRS[flag]["商品名称"];
                            nrow["计量单位"] = tempDRS[flag]["计量单位"];
                            nrow["进货单价"] = tempDRS[flag]["进货单价"];
                            nrow["进货数量"] = tempDRS[flag]["进货数量"];
                            nrow["金额"] = tempDRS[flag]["金额"];
                            nrow["仓库"] = tempDRS[flag]["仓库"];
                            nrow["备注"] = tempDRS[flag]["备注"];
                            tempDS[1].Tables[0].Rows.Add(nrow);
                        }
                        // The name must match the dataset name the document report expects for its
                        // line table.
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                    }
                    else
                    {
                        // With no matching rows, only a message is shown, but the layout below
                        // still switches to the document width.
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Drilled documents use the narrower 750 width.
                    reportViewer.Width = 750;
                    if (this.Width > reportViewer.Width)
                    {
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    }
                    else
                    {
                        reportViewer.Left = 10;
                    }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;
                    setposition();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads and shows the list report for the chosen range. Reset removes any drill-through
        /// state together with the report definition and data sources, so the designer's binding
        /// and embedded report are set up again before parameters are applied and data is fetched.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Microsoft.Reporting.WinForms.ReportParameter[] reportParameter;
            ClassLibraryUserInfo.ClassUserInfo userInfo;
            String date,date1;
            DateTime staTime,endTime;
           
            btnprint.Enabled = true;
            // Returns to the list level so Resize, Back and printing treat the view as the list
            // report.
            grade = 0;
            reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource0 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).BeginInit();
            this.SuspendLayout();
            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            reportDataSource0.Name = "DataSetStockDetail_商品进货信息";
            reportDataSource0.Value = this.商品进货信息BindingSource;
            // Binds the report to the binding source, not to a table, so later rebinding of the
            // source's DataSource reaches the report without re-adding the data source.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource0);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportGoodsDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer is what allows btnprint_Click to print.
            reportViewer.Enabled = true;
            reportParameter = new Microsoft.Reporting.WinForms.ReportParameter[5];
            reportParameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品名称", "");
            reportParameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", userInfo.StaffName);
            date1 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                     + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            reportParameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", date1);
            reportParameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(reportParameter);

            // Filled by LoadStockDetailt with an error text on failure, then shown in the message
            // box.
            date="";
            staTime = DT1.Value;
            endTime = DT2.Value;
            // The end moves to midnight after the chosen end day, so the whole of that day is
            // covered.
            endTime = endTime.Date.AddDays(1);
            // Rejects a start later than the adjusted end, e.g. start the 6th at 08:00 with end
            // the 5th gives an end of the 6th at 00:00, which is earlier, so the data sources are
            // cleared and loading stops.
            if (endTime < staTime)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The wait message is hidden on each of the branches below.
            ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            if (ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, staTime,endTime, ref DS0, ref date))
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    // This local shadows the field of the same name; it only supplies the typed
                    // schema for DS.
                    DataSetStockDetail dataSetStockDetail = new DataSetStockDetail();
                    DS = dataSetStockDetail.Clone();
                    

                    // Copies each row by column position over the typed table's columns, so DS0
                    // must have at least as many columns, in the same order as the schema.
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow nrow = DS.Tables[0].NewRow();
                        for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                            nrow[j] = DS0.Tables[0].Rows[i][j];
                        DS.Tables[0].Rows.Add(nrow);
                    }
                    // Replaces the bound dataset with a copy and points the binding source at it,
                    // so the report shows the new rows after refresh.
                    this.dataSetStockDetail = (DataSetStockDetail)(DS.Copy());
                    this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
                    reportViewer.RefreshReport();
                    waitMessage.Hide();
                }
                else
                {
                    waitMessage.Hide();
                    // With no rows, or a failed load, the data sources are cleared so the report
                    // shows no stale data.
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                waitMessage.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, date, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The list always goes back to the 1010 width, whatever the result of the load.
            reportViewer.Width = 1010;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }
        #endregion

        #region [帮助提示按钮]
        /// <summary>
        /// Shows a fixed notice text; no help content is opened.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Closing is also reachable with Escape, because the designer makes this button the form's
        /// CancelButton.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// X is converted to form coordinates by adding the button's Left; Y stays relative to the
        /// button, which sits near the top of the form.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the tip 20 pixels right of and below the last pointer position, naming the
        /// shortcut that matches the "&amp;P" mnemonic in the button text.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        /// <summary>
        /// Each MouseLeave handler hides the single shared tip label that the hover handlers move
        /// and relabel.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Same placement as the print tip, labelled with the help button's shortcut.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// Tracks the pointer over the help button in form coordinates for the hover tip.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The close tip uses the X tracked by buttonClose_MouseMove, which already includes a 64
        /// pixel shift to the left.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// For the close button the tip X is shifted 64 pixels left of the pointer, unlike the
        /// other buttons.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region [布局及其他]
        /// <summary>
        /// Lays out the toolbar from the viewer's current position, so it runs after each change to
        /// the viewer's size or place. The close button is right-aligned with the viewer, and help
        /// and print follow leftwards with 6 pixel gaps, e.g. viewer Left 10, Width 1010 gives
        /// close at 932, help at 838 and print at 744. The date controls chain rightwards from the
        /// viewer's left edge.
        /// </summary>
        private void setposition()
        {

            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width );
            buttonClose.Top = 4;
         
            buttonHelp.Left = buttonClose.Left-buttonHelp.Width-6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
          
        
            // Labels sit at 9 while inputs sit at 4, which lines their text up with the pickers.
            label1.Top = 9;
            label1.Left = reportViewer.Left + 6;
           
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;
            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;

        }

        /// <summary>
        /// With KeyPreview on, Enter anywhere on the form moves focus to the next control as Tab
        /// would; other keys pass through unchanged.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode )
            {
                case Keys.Return:
                    SendKeys.Send("{TAB}");
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads the supplier list once, after the form first appears, because Drillthrough reads
        /// supplier phone and address from it.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string strError = "";
                // The flag is cleared before any dialog can reactivate the form, so the load never
                // repeats.
                this.FirstActived = false;
                // Paints the form before the blocking load starts.
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();
                // The "是" and "%" arguments are passed as given; on failure the error text is
                // shown and the form stays open, and drill-through then finds no supplier data.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref strError))
                {
                    waitMessage.Hide();
                    MessageBox.Show(this, strError, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                waitMessage.Hide();
            }

        }
        #endregion

        /// <summary>
        /// Tip for the view button, matching the "&amp;R" mnemonic in its text.
        /// </summary>
        private void button1_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide(); 
        }

        /// <summary>
        /// Tracks the pointer over the view button in form coordinates for the hover tip.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

    }
}
