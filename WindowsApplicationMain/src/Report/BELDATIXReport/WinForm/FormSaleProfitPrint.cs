/*
 * Shows a sales-profit summary in a ReportViewer for a chosen date range and grouping, and lets
 * the user drill down from a summary row to its detail rows and from a detail row to a single
 * sales bill. Load sets DT1 and DT2 to the current month and fills CB1 with three grouping texts.
 * button1_Click picks the matching RDLC, loads summary rows with LoadSaleProfitSum and binds them
 * through the designer's BindingSource. reportViewer_Drillthrough fills each child report's
 * parameters and data sources: level 1 filters LoadSaleProfit rows on the clicked value, and level
 * 2 loads one bill, either as a POS bill or through drillToManageSaleBill. The fields grade and
 * currentReport carry the drill depth and report kind between Drillthrough, Back, Resize and the
 * print button, and every layout pass places reportViewer first and then calls setposition.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormSaleProfitPrint : Form
    {
        /// <summary>
        /// Slot 0 holds the summary or detail copy and slot 1 holds the POS detail copy; each fill
        /// replaces the slot with a fresh Clone, so rows from an earlier drill are not carried
        /// over.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Rows picked by DataTable.Select from a loaded table; both drill levels reuse it.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// Receives LoadSaleProfit rows for the whole date range at drill level 1; it is passed by
        /// ref so the loader can replace the instance.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Receives LoadSaleList rows at drill level 2, where the bill's type is read to choose the
        /// POS or management branch.
        /// </summary>
        private DataSet DS1 = new DataSet();
        /// <summary>
        /// Receives summary rows in button1_Click; drillToManageSaleBill declares its own local
        /// DS2, so it never reads or writes this field.
        /// </summary>
        private DataSet DS2 = new DataSet();
        /// <summary>
        /// Receives the rows of one POS bill loaded by LoadPOSSaleDetailByID.
        /// </summary>
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Makes the customer-list load in FormStockPrint_Activated run on the first activation
        /// only.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Drill depth: button1_Click sets 0, a grouping drill sets 1 and a 单号 drill sets 2;
        /// reportViewer_Back decrements it, and btnprint_Click picks the print overload from it.
        /// </summary>
        private int grade;
        /// <summary>
        /// Resize pins the form width at 1020 while this holds 销售毛利明细 or POS端销售单; Back switches
        /// between 销售毛利明细 and 销售毛利汇总.
        /// </summary>
        private string currentReport = "销售毛利汇总";

        /// <summary>
        /// True only for the 按客户方式汇总 grouping, the one mode in which button1_Click blanks 条件1
        /// values.
        /// </summary>
        private bool isReportSaleProfit;
        /// <summary>
        /// Start of the range used at both drill levels; it keeps DT1's time of day.
        /// </summary>
        private DateTime BeginDate;
        /// <summary>
        /// Set to midnight after DT2's date, so every moment of the DT2 day lies before it.
        /// </summary>
        private DateTime EndDate;
        /// <summary>
        /// X is converted to form coordinates by adding the button's Left; MouseY keeps the Y
        /// reported relative to the button itself.
        /// </summary>
        private int MouseX;
        private int MouseY;


        //消息提示框处理部分
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Only a fixed notice box is shown; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so pressing Esc reaches this handler
            // too.
            this.Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // Turns the button-relative X into form coordinates for the shared tip label; a
            // pointer at X 10 over btnprint at Left 506 gives MouseX 516, and the tip then appears
            // at 536.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Places labelKeyTip 20 px right of and below the last tracked point and shows the Alt
            // shortcut that matches the &P in the button text.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // All four buttons share this one label, so leaving any of them hides whatever text
            // the last hover put there.
            this.labelKeyTip.Hide();
        }
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            // Same placement as the print button's tip, with the shortcut matching &H.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as for btnprint, using this button's own Left.
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            // Same placement rule, showing the shortcut that matches &Q.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64 px shift moves the tip left for the rightmost toolbar button; a pointer
            // at X 10 over Left 664 gives MouseX 610 and the tip lands at 630.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            // Same placement rule, showing the shortcut that matches &R.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            // Same conversion as the other buttons, using button1's Left.
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }
        //消息提示框处理部分


        private void setposition()
        {
            // Right-aligns buttonClose with reportViewer's right edge, then chains help and print
            // leftwards with 6 px gaps; a viewer at Left 10 and Width 750 puts close at 672, help
            // at 578 and print at 484.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - buttonClose.Width);
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;

            // The second row runs left to right from the viewer's Left plus 6: label1, DT1,
            // label2, DT2, CB1 and button1, each placed after the previous control's width plus a
            // 6 px gap.
            this.label1.Top = 37;
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 32;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;
            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 32;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;
            this.label2.Top = this.label1.Top;
            this.CB1.Top = 33;
            this.CB1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Left = this.CB1.Left + this.CB1.Width + 6;
            this.button1.Top = 32;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab so focus moves to the next control; this reaches child
            // controls only because Load sets KeyPreview.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }


        public FormSaleProfitPrint()
        {
            // The code below replaces the designer's viewer placement, so the designer values of
            // Location and Size only last until here.
            InitializeComponent();

            this.Text = "销售毛利汇总表";
            // The viewer is centred when the form is wider than it, otherwise pinned at Left 10; a
            // form 770 wide gives (770 - 750) / 2 = 10. The height leaves 98 px for the toolbar
            // rows and the frame.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 60;
            this.reportViewer.Height = this.Height - 98;
            // Must run after the viewer is placed, because every toolbar position is derived from
            // the viewer's Left and Width.
            setposition();
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets the form see keys before the focused control does, which FormStock_KeyDown
            // depends on.
            this.KeyPreview = true;
            //设置日期段
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // Builds the first day of the current month as text and parses it; month 3 gives a
            // string ending in /03/01.
            string BDT = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime beginDT = DateTime.Parse(BDT);
            this.DT1.Value = beginDT;
            //求结束月的月末日期
            int q = month + 1;
            // December wraps to January of the following year, so the next month's first day stays
            // a valid date.
            if (q > 12)
            {
                q = 1;
                year = year + 1;
            }
            string NMD = year.ToString("0000") + "/" + q.ToString("00") + "/01";
            DateTime endNDT = DateTime.Parse(NMD);
            var cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // The last day of the month is taken as the day before the next month's first day; for
            // month 2 in a non-leap year this yields day 28.
            DateTime endDT = cal.AddDays(endNDT, -1);
            DT2.Value = endDT;

            //公共参数部分
            this.reportViewer.Enabled = false;
            //把参数传递进去
            ReportParameter[] pars = new ReportParameter[4];
            // These four parameters go to the designer's ReportSaleProfit.rdlc so the first, empty
            // render already shows its header values.
            pars[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            pars[1] = new ReportParameter("操作员", cu.StaffName);


            string dataDuan;
            // Numbers are not zero-padded, so DT1 on day 1 of month 3 appears as the year followed
            // by -3-1.
            dataDuan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            pars[2] = new ReportParameter("日期段", dataDuan);

            // Today's date in the same unpadded year-month-day form used by every 打印日期 parameter
            // in this class.
            pars[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            //报表参数完成
            this.reportViewer.LocalReport.SetParameters(pars);
            // Renders with the still-empty BindingSource, so no summary rows appear until
            // button1_Click loads them.
            this.reportViewer.RefreshReport();

            // button1_Click, reportViewer_Drillthrough and LoadSaleProfitSum all receive or
            // compare these exact texts, so renaming an item here means changing those comparisons
            // as well.
            this.CB1.Items.Clear();
            this.CB1.Items.Add("按客户方式汇总");
            this.CB1.Items.Add("按商品方式汇总");
            this.CB1.Items.Add("按员工方式汇总");
            // Index 0 is the customer grouping, which matches the ReportSaleProfit.rdlc set in the
            // designer.
            this.CB1.SelectedIndex = 0;
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // Nothing is printed before the first successful button1_Click has enabled the viewer.
            if (this.reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
                // Only the detail level (grade 1) uses the overload with the extra 0 argument; the
                // summary (0) and the bill (2) use the one-argument call.
                if (grade != 1)
                {
                    pr.printReport(this.reportViewer.LocalReport);
                    return;
                }
                pr.printReport(this.reportViewer.LocalReport, 0);
            }
        }

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // The detail and POS bill views force the width to 1020 while the window is in Normal
            // state; maximized windows and the other views keep their size.
            switch (currentReport)
            {
                case "POS端销售单":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                case "销售毛利明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;
            }
            // Re-centres the viewer with the same rule as the constructor, then lays out the
            // toolbar around it.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 60;
            this.reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string fieldValue = "";
            string errInfo = "";
            DataRow dr;
            //获得该子报表的参数，然后通过参数对子报表进行数据的绑定
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection rpisc = localReport.GetParameters();
            // Created here but shown only inside the grade switch, right before a loader call.
            ClassLibraryCommon.ClassWaitMessage CWMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            // A parameter that fits the current CB1 grouping sets grade 1, builds seven parameters
            // with the clicked value in its own slot and blanks in the other two, and breaks. A 单号
            // parameter sets grade 2 without breaking, so a later grouping match in the same loop
            // can still overwrite grade.
            foreach (ReportParameterInfo rpis in rpisc)
            {
                if (rpis.Name == "顾客" && CB1.Text.Trim().Equals("按客户方式汇总"))
                {
                    grade = 1;
                    // Only the first value of the parameter is used.
                    fieldValue = rpis.Values[0];
                    ReportParameter[] rp = new ReportParameter[7];
                    rp[0] = new ReportParameter("顾客", fieldValue);

                    rp[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rp[2] = new ReportParameter("操作员", cu.StaffName);

                    string dataDuan;
                    dataDuan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                        + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                    rp[3] = new ReportParameter("日期段", dataDuan);

                    rp[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    // The two keys that do not belong to this grouping are sent empty.
                    rp[5] = new ReportParameter("员工", "");
                    rp[6] = new ReportParameter("品名规格", "");
                    //报表参数完成
                    localReport.SetParameters(rp);
                    // With this name and the new width, Resize keeps the form 1020 wide while the
                    // detail view is shown.
                    currentReport = "销售毛利明细";
                    // Setting Width raises Resize, which recentres the viewer for the wider form.
                    this.Width = 1020;
                    break;
                }
                // Goods grouping: the clicked value goes into 品名规格 while 顾客 and 员工 stay empty.
                if (rpis.Name == "品名规格" && CB1.Text.Trim().Equals("按商品方式汇总"))
                {
                    grade = 1;
                    fieldValue = rpis.Values[0];
                    ReportParameter[] rp = new ReportParameter[7];
                    rp[0] = new ReportParameter("顾客", "");

                    rp[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rp[2] = new ReportParameter("操作员", cu.StaffName);

                    string dataDuan;
                    dataDuan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                        + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                    rp[3] = new ReportParameter("日期段", dataDuan);

                    rp[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-"
                        + DateTime.Today.Day.ToString());
                    rp[5] = new ReportParameter("员工", "");
                    rp[6] = new ReportParameter("品名规格", fieldValue);
                    //报表参数完成
                    localReport.SetParameters(rp);
                    currentReport = "销售毛利明细";
                    this.Width = 1020;
                    break;

                }
                // Employee grouping: the clicked value goes into 员工 while the other two keys stay
                // empty.
                if (rpis.Name == "员工" && CB1.Text.Trim().Equals("按员工方式汇总"))
                {
                    grade = 1;
                    fieldValue = rpis.Values[0];
                    ReportParameter[] rp = new ReportParameter[7];
                    rp[0] = new ReportParameter("顾客", "");

                    rp[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rp[2] = new ReportParameter("操作员", cu.StaffName);

                    string dataDuan;
                    dataDuan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                       + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                    rp[3] = new ReportParameter("日期段", dataDuan);

                    rp[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString()
                        + "-" + DateTime.Today.Day.ToString());
                    rp[5] = new ReportParameter("员工", fieldValue);
                    rp[6] = new ReportParameter("品名规格", "");
                    //报表参数完成
                    localReport.SetParameters(rp);
                    currentReport = "销售毛利明细";
                    this.Width = 1020;
                    break;
                }
                // A bill-number parameter starts the level-2 drill into one sales bill.
                if (rpis.Name == "单号")
                {
                    grade = 2;
                    fieldValue = rpis.Values[0];
                }

            }

            // If no parameter matched, grade keeps its previous value; with 0 after button1_Click
            // no case runs and nothing is loaded.
            switch (grade)
            {
                case 1:
                    BeginDate = DT1.Value;
                    EndDate = DT2.Value;
                    // Compares the day after DT2 with DT1 including its time; DT1 at 10:00 on day
                    // 5 against DT2 on day 4 gives midnight of day 5, which is earlier, so it is
                    // rejected, while equal days pass.
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    CWMessage.Show();
                    // Loads every profit detail row of the range; the filtering by the clicked
                    // value happens on the client below.
                    if (ClassLibraryOperation.Report.ClassReport.LoadSaleProfit(FormMain.SystemParameter.ServerAddress,
                         FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS0, ref errInfo))
                    {
                        //进行数据绑定
                        var ds = new DataSetSaleProfit();
                        // Clone copies the typed schema without rows, so tempDS[0] starts empty
                        // with the DataSetSaleProfit columns.
                        tempDS[0] = ds.Clone();
                        // Single quotes are doubled for the Select string literal, so a value A'B
                        // becomes 'A''B'.
                        if (CB1.Text.Trim().Equals("按客户方式汇总"))
                            tempDRS = DS0.Tables[0].Select("顾客='" + fieldValue.Replace("'", "''") + "'");
                        else if (CB1.Text.Trim().Equals("按商品方式汇总"))
                            tempDRS = DS0.Tables[0].Select("品名规格='" + fieldValue.Replace("'", "''") + "'");
                        else if (CB1.Text.Trim().Equals("按员工方式汇总"))
                        {
                            // An empty employee value is mapped to 未知经手人, matching rows whose 收款员
                            // holds that text.
                            if (fieldValue.Equals("")) fieldValue = "未知经手人";
                            tempDRS = DS0.Tables[0].Select("收款员='" + fieldValue.Replace("'", "''") + "'");
                        }

                        if (tempDRS.Length > 0)
                        {
                            int i;
                            int j;
                            // Columns are copied by position, so the loaded table's first columns
                            // must follow the typed table's column order; j runs over the target's
                            // column count.
                            for (i = 0; i < tempDRS.Length; i++)
                            {
                                dr = tempDS[0].Tables[0].NewRow();
                                for (j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                                {
                                    dr[j] = tempDRS[i][j];
                                }
                                tempDS[0].Tables[0].Rows.Add(dr);
                            }

                            // The name must match the data set expected by the child RDLC,
                            // otherwise its table has no source.
                            localReport.DataSources.Add(new ReportDataSource("DataSetSaleProfit_销售毛利", tempDS[0].Tables[0]));
                            CWMessage.Hide();
                        }
                        else
                        {
                            // The wait box is hidden before the message so it does not stay over
                            // the dialog.
                            CWMessage.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        CWMessage.Hide();
                        MessageBox.Show(this, errInfo, "装载商品销售信息失败",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The detail view is drawn 1010 wide and re-centred before the toolbar is laid
                    // out again.
                    this.reportViewer.Width = 1010;
                    if (this.Width > this.reportViewer.Width)
                    {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    }
                    else
                    {
                        this.reportViewer.Left = 10;
                    }
                    this.reportViewer.Top = 60;
                    this.reportViewer.Height = this.Height - 98;
                    setposition();
                    break;
                case 2:
                    BeginDate = DT1.Value;
                    EndDate = DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        // Clears the main viewer's sources, not the drillthrough report's.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    CWMessage.Show();
                    // Loads the bill list of the range only to find the clicked bill and read its
                    // type from column 3.
                    if (ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
                         FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS1, ref errInfo))
                    {
                        //进行数据绑定
                        tempDRS = DS1.Tables[0].Select("销售单编号='" + fieldValue.Replace("'", "''") + "'");
                        if (tempDRS.Length > 0)
                        {
                            String strType = tempDRS[0][3].ToString();
                            // A type starting with PO takes the POS branch; the type text needs at
                            // least two characters for Substring(0, 2).
                            if (strType.Substring(0, 2).Equals("PO"))
                            {
                                currentReport = "POS端销售单";
                                //装载子报表的数据 POS销售明细添加POS机编号
                                //POS销售单
                                if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress,
                                     FormMain.SystemParameter.UserInfoString, fieldValue, ref DS7, ref errInfo))
                                {
                                    if (DS7.Tables[0].Rows.Count > 0)
                                    {
                                        ReportParameter[] rp = new ReportParameter[9];
                                        rp[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                        rp[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                        rp[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                        rp[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                        rp[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                        rp[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                        rp[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                        string leixing = "";
                                        // Only the exact type text POS退货 adds the (退货) suffix.
                                        if (strType.Equals("POS退货"))
                                        {
                                            leixing = "(退货)";
                                        }
                                        rp[7] = new ReportParameter("单类型", leixing);
                                        rp[8] = new ReportParameter("单号", fieldValue);
                                        // The card value is cleared when shorter than 8 characters
                                        // or when IsValidNumber rejects it; 1234567 is cleared,
                                        // while 12345678 is kept if it passes the check.
                                        if (rp[3].Values[0].Length < 8) rp[3].Values[0] = "";
                                        if (!ClassLibraryCommon.ClassData.IsValidNumber(rp[3].Values[0])) rp[3].Values[0] = "";
                                        localReport.SetParameters(rp);
                                        var ds = new DataSetPOSSaleDetail();
                                        tempDS[1] = ds.Clone();
                                        // The first two target columns are set empty and target
                                        // columns 2 to 9 take source columns 7 to 14 of each row.
                                        for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                        {
                                            dr = tempDS[1].Tables[0].NewRow();
                                            dr[0] = "";
                                            dr[1] = "";
                                            dr[2] = DS7.Tables[0].Rows[i][7];
                                            dr[3] = DS7.Tables[0].Rows[i][8];
                                            dr[4] = DS7.Tables[0].Rows[i][9];
                                            dr[5] = DS7.Tables[0].Rows[i][10];
                                            dr[6] = DS7.Tables[0].Rows[i][11];
                                            dr[7] = DS7.Tables[0].Rows[i][12];
                                            dr[8] = DS7.Tables[0].Rows[i][13];
                                            dr[9] = DS7.Tables[0].Rows[i][14];
                                            tempDS[1].Tables[0].Rows.Add(dr);
                                        }
                                        // The name must match the data set inside the POS bill
                                        // RDLC.
                                        localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        CWMessage.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    // Runs after both outcomes above, so the wait box is hidden
                                    // even when rows were found.
                                    CWMessage.Hide();
                                }
                                else
                                {
                                    CWMessage.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    MessageBox.Show(this, errInfo, "装载商品POS销售明细失败",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                //以下是管理端销售单的处理方式
                                currentReport = "管理端销售单";
                                // Non-POS bills are handed over entirely; the helper sets the
                                // parameters and data source itself.
                                drillToManageSaleBill(localReport, fieldValue);
                            }
                        }
                        else
                        {
                            CWMessage.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                    }
                    // Hidden again here so the box also closes when LoadSaleList fails, a path
                    // that shows no message.
                    CWMessage.Hide();
                    // Bill views use the narrow 750 width, re-centred on the current form.
                    this.reportViewer.Width = 750;
                    if (this.Width > this.reportViewer.Width)
                    {
                        this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    }
                    else
                    {
                        this.reportViewer.Left = 10;
                    }
                    this.reportViewer.Top = 60;
                    this.reportViewer.Height = this.Height - 98;
                    setposition();

                    break;
            }
        }
        /// <summary>
        /// 钻取管理端销售单的处理函数
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToManageSaleBill(LocalReport localReport, String paraValue)
        {
            //以下是管理端销售单的处理方式
            DataSet DS2 = new DataSet();
            // The local DS2 hides the field; the loader fills it with one row per item, and header
            // values are read from row 0.
            string errInfo = "";
            bool IsMember = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                    FormMain.SystemParameter.UserInfoString, paraValue, ref DS2, ref errInfo))
            {
                //管理端销售单
                if (DS2.Tables[0].Rows.Count > 0)
                {
                    // Every one of the 23 slots is filled on each path below, because
                    // SetParameters is given the whole array.
                    ReportParameter[] rpag = new ReportParameter[23];
                    rpag[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    rpag[1] = new ReportParameter("开单日期", DS2.Tables[0].Rows[0]["销售日期"].ToString());
                    rpag[2] = new ReportParameter("收款账户", DS2.Tables[0].Rows[0]["货款收款账户"].ToString());

                    rpag[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    rpag[4] = new ReportParameter("出货仓库", DS2.Tables[0].Rows[0]["仓库"].ToString());

                    rpag[5] = new ReportParameter("购货单位名称", DS2.Tables[0].Rows[0]["顾客"].ToString());
                    //购货联系电话
                    errInfo = "";
                    // Both lists are reloaded on each drill; if either load fails, the phone and
                    // address are left empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errInfo)
                         && FormMain.MemberBaseInfo.Load(ref errInfo))
                    {

                        DataRow[] drs = null;
                        // A customer name of at least 8 characters that IsValidNumber accepts is
                        // treated as a member card and looked up in the member list; any other
                        // name is looked up in the Bargainer list, both by 往来单位名称.
                        if (DS2.Tables[0].Rows[0]["顾客"].ToString().Length >= 8
                            && ClassLibraryCommon.ClassData.IsValidNumber(DS2.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            IsMember = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='"
                                + DS2.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!IsMember)
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='"
                                + DS2.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (drs.Length > 0)
                        {
                            //购货单位电话
                            if (IsMember)
                            {
                                string Telephone = "";
                                if (drs[0]["联系电话"] != DBNull.Value)
                                {
                                    Telephone += drs[0]["联系电话"].ToString() + " ";
                                }
                                if (drs[0]["手机电话"] != DBNull.Value)
                                {
                                    Telephone += drs[0]["手机电话"].ToString();
                                }
                                rpag[6] = new ReportParameter("购货单位电话", Telephone);
                            }
                            else
                            {
                                // Non-members show 联系电话 only, or an empty string when it is null.
                                if (drs[0]["联系电话"] == DBNull.Value)
                                {
                                    rpag[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    rpag[6] = new ReportParameter("购货单位电话", drs[0]["联系电话"].ToString());
                                }
                            }
                            //购货单位地址
                            if (drs[0]["邮政地址"] == DBNull.Value)
                            {
                                rpag[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                rpag[7] = new ReportParameter("购货单位地址", drs[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            rpag[6] = new ReportParameter("购货单位电话", "");
                            rpag[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        rpag[6] = new ReportParameter("购货单位电话", "");
                        rpag[7] = new ReportParameter("购货单位地址", "");
                    }
                    //确定金额栏目
                    if (ClassLibraryCommon.ClassData.IsValidNumber(DS2.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        rpag[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(DS2.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DS2.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            rpag[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            rpag[9] = new ReportParameter("金额", DS2.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        rpag[8] = new ReportParameter("金额大写", "");
                        rpag[9] = new ReportParameter("金额", "0");
                    }

                    //确定货款结算状态
                    string strMessage = "";
                    string salePrice = "0";
                    string amount = "0";
                    // Strips a leading minus so return bills are compared by size; -150.5 becomes
                    // 150.5 before formatting.
                    if (DS2.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (DS2.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            amount = DS2.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DS2.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            amount = DS2.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        amount = ClassLibraryCommon.Money.getMoneyFormatString(amount);
                    }
                    // The received amount gets the same sign stripping and formatting as the
                    // total.
                    if (DS2.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (DS2.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            salePrice = DS2.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DS2.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            salePrice = DS2.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        salePrice = ClassLibraryCommon.Money.getMoneyFormatString(salePrice);
                    }
                    // Outstanding equals total minus received; a total of 100 with 60 received
                    // gives 40, which reports 40 as not yet received.
                    decimal strTemp = decimal.Parse(amount) - decimal.Parse(salePrice);
                    // Returns use paid wording (付) instead of received wording (收), with the same
                    // three outcomes.
                    if (DS2.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (strTemp == 0.00m)
                        {
                            strMessage = "已结清";
                        }
                        else if (strTemp > 0)
                        {
                            strMessage = "实付货款: " + salePrice + " " + "未付货款: "
                                + ClassLibraryCommon.Money.getMoneyFormatString(strTemp.ToString());
                        }
                        else
                        {
                            // A negative difference means more was paid than owed; it is flipped
                            // positive for display.
                            strTemp *= -1;
                            strMessage = "实付货款: " + salePrice + " " + "多付货款: "
                                + ClassLibraryCommon.Money.getMoneyFormatString(strTemp.ToString());
                        }
                    }
                    else
                    {
                        if (strTemp == 0.00m)
                        {
                            strMessage = "已结清";
                        }
                        else if (strTemp > 0)
                        {
                            strMessage = "实收货款: " + salePrice + " " + "未收货款: "
                                + ClassLibraryCommon.Money.getMoneyFormatString(strTemp.ToString());
                        }
                        else
                        {
                            strTemp *= -1;
                            strMessage = "实收货款: " + salePrice + " " + "多收货款: "
                                + ClassLibraryCommon.Money.getMoneyFormatString(strTemp.ToString());
                        }
                    }
                    rpag[10] = new ReportParameter("结算状态", strMessage);
                    rpag[11] = new ReportParameter("备注", DS2.Tables[0].Rows[0]["备注"].ToString());
                    //默认的处理方式
                    rpag[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    rpag[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rpag[14] = new ReportParameter("制单人", cu.StaffName);
                    rpag[15] = new ReportParameter("经手人", DS2.Tables[0].Rows[0]["收款员"].ToString());
                    // Returns get fixed type, account and warehouse texts and no discount line.
                    if (DS2.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        rpag[16] = new ReportParameter("单类型", "(退货)");
                        rpag[17] = new ReportParameter("单号类型", "退货");
                        rpag[18] = new ReportParameter("单号", paraValue);
                        rpag[19] = new ReportParameter("账户类型", "付款");
                        rpag[20] = new ReportParameter("仓库类型", "入库");
                        rpag[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        rpag[16] = new ReportParameter("单类型", "");
                        rpag[17] = new ReportParameter("单号类型", "销售");
                        rpag[18] = new ReportParameter("单号", paraValue);
                        rpag[19] = new ReportParameter("账户类型", "收款");
                        rpag[20] = new ReportParameter("仓库类型", "出库");
                        //关于折扣信息的处理
                        decimal t1 = 0;
                        decimal t2 = 0;
                        decimal t3 = 0;
                        for (int i = 0; i < DS2.Tables[0].Rows.Count; i++)
                        {
                            if (DS2.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                t1 = decimal.Parse(DS2.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                t1 = 0;
                            }
                            if (DS2.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                t2 = decimal.Parse(DS2.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                t2 = 0;
                            }
                            t3 = t3 + (t1 * t2);
                        }
                        string str;
                        // A zero retail total would divide by zero, so a fixed text is shown
                        // instead.
                        if (t3 == 0)
                        {
                            //除数为零，无效
                            str = "商品原价无效";
                        }
                        else
                        {
                            // The discount is the bill total over the retail total times 10, so a
                            // total of 80 against 100 gives 8, shown as 8折; 85 gives 8.5折.
                            decimal discount = decimal.Parse(amount) * 10 / t3;
                            str = "商品总折扣：" + discount.ToString("#.#") + "折";
                        }
                        rpag[21] = new ReportParameter("折扣信息", str);
                    }
                    // The footer text comes from FormMain and is the same for every bill.
                    rpag[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(rpag);
                    // The rows are copied by column name into the typed set that the bill RDLC
                    // binds to.
                    var ds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    for (var i = 0; i < DS2.Tables[0].Rows.Count; i++)
                    {
                        var newRow = ds.Tables[0].NewRow();
                        newRow["用户编号"] = DS2.Tables[0].Rows[i]["用户编号"];
                        newRow["销售单编号"] = DS2.Tables[0].Rows[i]["销售单编号"];
                        // A null 单内序号 is stored as 0.
                        if (DS2.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            newRow["单内序号"] = DS2.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            newRow["单内序号"] = 0;
                        }
                        newRow["商品名称"] = DS2.Tables[0].Rows[i]["商品名称"];
                        newRow["计量单位"] = DS2.Tables[0].Rows[i]["计量单位"];
                        newRow["销售单价"] = DS2.Tables[0].Rows[i]["销售单价"];
                        newRow["销售数量"] = DS2.Tables[0].Rows[i]["销售数量"];
                        newRow["金额"] = DS2.Tables[0].Rows[i]["金额"];
                        newRow["备注"] = DS2.Tables[0].Rows[i]["备注"];
                        ds.Tables[0].Rows.Add(newRow);
                    }
                    // The name must match the data set in the management bill RDLC.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds.Tables[0]));

                }
                else
                {
                    // When the bill is not found, the same 23 parameters are sent with blanks and
                    // an empty table so the report can still render before the message.
                    var rpag = new ReportParameter[23];
                    rpag[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    rpag[1] = new ReportParameter("开单日期", "");
                    rpag[2] = new ReportParameter("收款账户", "");

                    rpag[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    rpag[4] = new ReportParameter("出货仓库", "");

                    rpag[5] = new ReportParameter("购货单位名称", "");
                    //购货联系电话
                    rpag[6] = new ReportParameter("购货单位电话", "");
                    rpag[7] = new ReportParameter("购货单位地址", "");
                    rpag[8] = new ReportParameter("金额大写", "");
                    rpag[9] = new ReportParameter("金额", "0");

                    rpag[10] = new ReportParameter("结算状态", "");
                    rpag[11] = new ReportParameter("备注", "");
                    //默认的处理方式
                    rpag[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    rpag[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    rpag[14] = new ReportParameter("制单人", cu.StaffName);
                    rpag[15] = new ReportParameter("经手人", "");
                    rpag[16] = new ReportParameter("单类型", "");
                    rpag[17] = new ReportParameter("单号类型", "销售");
                    rpag[18] = new ReportParameter("单号", paraValue);
                    rpag[19] = new ReportParameter("账户类型", "收款");
                    rpag[20] = new ReportParameter("仓库类型", "出库");
                    rpag[21] = new ReportParameter("折扣信息", "");
                    rpag[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(rpag);
                    var ds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", ds.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示",
                                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // When loading fails, no parameters or sources are set; the message carries the
                // loader's errInfo.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + errInfo,
                                "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Each new summary resets the drill depth to 0 and allows printing.
            this.btnprint.Enabled = true;
            this.grade = 0;
            // Reset drops the report definition, data sources and parameters, so the designer's
            // binding is rebuilt below.
            this.reportViewer.Reset();
            ReportDataSource rds = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.销售毛利汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleProfitSum)).BeginInit();
            this.SuspendLayout();
            // Repeats the InitializeComponent binding so the viewer again reads 销售毛利汇总表 through
            // the BindingSource.
            this.销售毛利汇总表BindingSource.DataMember = "销售毛利汇总表";
            this.销售毛利汇总表BindingSource.DataSource = this.dataSetSaleProfitSum;
            this.dataSetSaleProfitSum.DataSetName = "DataSetSaleProfitSum";
            this.dataSetSaleProfitSum.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // The name must match the data set in each of the three summary RDLC files.
            rds.Name = "DataSetSaleProfitSum_销售毛利汇总表";
            rds.Value = 销售毛利汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(rds);
            // The RDLC is chosen by the CB1 text; only the customer grouping sets
            // isReportSaleProfit.
            if (CB1.Text.Trim().Equals("按客户方式汇总"))
            {
                this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleProfit.rdlc";
                isReportSaleProfit = true;
            }
            else if (CB1.Text.Trim().Equals("按商品方式汇总"))
            {
                this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleGoodsProfit.rdlc";
                isReportSaleProfit = false;
            }
            else if (CB1.Text.Trim().Equals("按员工方式汇总"))
            {
                this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleStaffProfit.rdlc";
                isReportSaleProfit = false;
            }

            ((System.ComponentModel.ISupportInitialize)(this.销售毛利汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleProfitSum)).EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer is what lets btnprint_Click print.
            this.reportViewer.Enabled = true;
            //打印控件参数处理
            ReportParameter[] pars = new ReportParameter[4];
            // The slots are filled in the order 1, 2, 3, 0; SetParameters matches parameters by
            // name, so slot order does not matter.
            pars[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo cu = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            pars[2] = new ReportParameter("操作员", cu.StaffName);
            string dataDuan;
            dataDuan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
             + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            pars[3] = new ReportParameter("日期段", dataDuan);
            pars[0] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            //报表参数完成
            this.reportViewer.LocalReport.SetParameters(pars);
            //打印控件参数处理完成，下一步生成数据源

            //数据源生成
            string errInfo = "";
            DateTime beginDT;
            DateTime endDT;
            beginDT = DT1.Value;
            endDT = DT2.Value;
            // Same end-of-day arithmetic and check as in reportViewer_Drillthrough.
            endDT = endDT.Date.AddDays(1);
            if (endDT < beginDT)
            {
                // The data sources are cleared so the viewer does not keep the BindingSource just
                // added.
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage CWMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            CWMessage.Show();
            // The CB1 text is passed to the loader together with the date range.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleProfitSum(FormMain.SystemParameter.ServerAddress,
                 FormMain.SystemParameter.UserInfoString, beginDT, endDT, CB1.Text, ref DS2, ref errInfo))
            {

                if (DS2.Tables[0].Rows.Count >= 0)
                {
                    //进行数据绑定
                    var ds = new DataSetSaleProfitSum();
                    tempDS[0] = ds.Clone();
                    // Copies by column position into a fresh clone of the typed summary set.
                    for (int i = 0; i < DS2.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            dr[j] = DS2.Tables[0].Rows[i][j];
                        }
                        if (isReportSaleProfit)
                        {
                            // In customer mode, 条件1 values shorter than 8 characters or rejected
                            // by IsValidNumber are blanked; ABC becomes empty.
                            if (dr["条件1"].ToString().Length < 8)
                            {
                                dr["条件1"] = "";
                            }
                            else if (!ClassLibraryCommon.ClassData.IsValidNumber(dr["条件1"].ToString()))
                            {
                                dr["条件1"] = "";
                            }
                        }
                        tempDS[0].Tables[0].Rows.Add(dr);
                    }
                    // Copy brings both schema and rows; pointing the BindingSource at the new set
                    // is what the registered data source sees on RefreshReport.
                    this.dataSetSaleProfitSum = (DataSetSaleProfitSum)tempDS[0].Copy();
                    this.销售毛利汇总表BindingSource.DataSource = this.dataSetSaleProfitSum;
                    this.reportViewer.RefreshReport();
                    CWMessage.Hide();
                }
                else
                {
                    CWMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                CWMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, errInfo, "装载商品销售信息失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The summary uses the 750 width, re-centred before the toolbar layout.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 60;
            this.reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs once; Refresh paints the form before the wait box appears.
            if (FirstActived)
            {
                string errInfo = "";
                this.FirstActived = false;
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage CWMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                CWMessage.Show();
                // A failed customer-list load shows the loader's text with a fixed code appended;
                // the form stays open.
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref errInfo))
                {
                    CWMessage.Hide();
                    errInfo += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, errInfo, "装载客户信息列表失败",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                CWMessage.Hide();
            }
        }

        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Going back from the detail view returns to the summary, and going back from any
            // other view returns to the detail view.
            switch (currentReport)
            {
                case "销售毛利明细":
                    currentReport = "销售毛利汇总";
                    break;
                default:
                    currentReport = "销售毛利明细";
                    break;
            }
            // The bill view (grade 2) returns to grade 1 and the 1010 width with a 1020 form; the
            // detail view returns to grade 0 and the 750 width.
            grade--;
            if (grade == 1)
            {
                this.reportViewer.Width = 1010;
                this.Width = 1020;
            }
            else
            {
                this.reportViewer.Width = 750;
            }
            // Re-centres the viewer for the new width and lays out the toolbar again.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 60;
            this.reportViewer.Height = this.Height - 98;
            setposition();
        }


    }
}
