/*
 * Shows a customer sales list report for a chosen date range, lets the user drill from a list row
 * into the matching bill, and prints whichever level is on screen. Load fills DT1 and DT2 with the
 * current month and sets the header parameters while the viewer stays disabled. button1_Click
 * rebuilds the viewer, loads the list into DS0 and binds a filtered copy.
 * reportViewer_Drillthrough looks up the clicked bill in DS0 and fills either POS detail or a
 * management sale bill, so drilling depends on a prior load. grade, currentReport, DS0 and the
 * layout helpers tie these handlers together.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using System.Globalization;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
	//客户销售明细
	public partial class FormSaleCustomerDetailPrint : Form
	{
        /// <summary>
        /// Slot 0 holds the list rows built in button1_Click; slot 1 holds the POS line rows built
        /// during a drill into a POS bill.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Rows of DS0 whose "销售单编号" equals the drilled bill number; only the first match is read.
        /// </summary>
        DataRow[] tempDRS;
        /// <summary>
        /// Drill depth. button1_Click sets it to 0, a drill that finds a "单号" parameter sets it to
        /// 1, and reportViewer_Back lowers it by one. It picks the viewer width and the printReport
        /// overload.
        /// </summary>
        int grade;
        /// <summary>
        /// BeginDate and EndDate are filled only in the drillthrough handler, for its date-range
        /// check.
        /// </summary>
        DateTime BeginDate;
        DateTime EndDate;
        /// <summary>
        /// Raw list result of ClassReport.LoadSaleList. The drillthrough handler searches it by
        /// bill number, so it must be loaded by button1_Click first.
        /// </summary>
        DataSet DS0 = new DataSet();
        /// <summary>
        /// Receives the POS bill detail from ClassReport.LoadPOSSaleDetailByID during a drill.
        /// </summary>
        DataSet DS7 = new DataSet();
        /// <summary>
        /// Stays true until the first Activated event. While it is true, the Resize handler does
        /// not force the form width.
        /// </summary>
        bool FirstActived = true;
        /// <summary>
        /// Name of the report level now shown. The Resize handler forces a width of 1020 only for
        /// "POS端销售单" and "客户销售明细", and reportViewer_Back resets it to the list name.
        /// </summary>
        string currentReport = "客户销售明细";
        /// <summary>
        /// MouseX and MouseY are shared by all four buttons. Each MouseMove handler writes them,
        /// and the matching MouseHover handler reads them to place labelKeyTip.
        /// </summary>
        int MouseX;
        int MouseY;

        //帮助
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed notice only; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        //关闭窗体
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so Esc comes here as well.
            Close();
        }

        //层的管理
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding btnprint.Left turns it into a form X. Y is
            // kept relative to the button, which sits near the top of the form.
            MouseX = e.X + btnprint.Left;  //记录鼠标当前位置
            MouseY = e.Y;
        }

        //提示要快捷键
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 px right of and below the last stored cursor point. For example,
            // MouseX 500 and MouseY 10 put it at Left 520, Top 30.
            labelKeyTip.Left = MouseX + 20;  //为图层输出文本位置赋值
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // The tip label is shared, so hiding it here also clears text set by any other button.
            labelKeyTip.Hide();//使图层消失
        }
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;  //为图层输出文本位置赋值
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();//使图层消失
        }
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;  //记录鼠标当前位置
            MouseY = e.Y;
        }
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;  //为图层输出文本位置赋值
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();//使图层消失
        }
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra -64 moves the tip left of the cursor. With the +20 in the hover handler,
            // the tip starts 44 px left of the cursor X.
            MouseX = e.X + buttonClose.Left-64;  //记录鼠标当前位置
            MouseY = e.Y;
        }
        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;  //为图层输出文本位置赋值
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();//使图层消失
        }
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;  //记录鼠标当前位置
            MouseY = e.Y;
        }

        /// <summary>
        /// Lays out the toolbar row from the viewer's current bounds, so callers set
        /// reportViewer.Left and Width first. The right group hangs off the viewer's right edge
        /// with 6 px gaps. With Left 10, Width 1010 and 88-wide buttons: buttonClose.Left = 932,
        /// buttonHelp.Left = 838, btnprint.Left = 744.
        /// </summary>
        private void setposition()
        {
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;

            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;

            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            // The labels sit 5 px lower than the pickers and buttons at Top 4, so their text lines
            // up with those controls.
            label1.Top = 9;
            label1.Left = reportViewer.Left + 6;

            DT1.Top = 4;
            // The left group is chained left to right from the viewer's left edge. Each control
            // starts 6 px after the previous one's right edge, so a change to DT1's width shifts
            // label2, DT2 and button1.
            DT1.Left = label1.Left + label1.Width + 6;

            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;

            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;

            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
        }
        //回车键被用来控制Tab键，TAB键的顺序是控件的TabIndex属性指定的，如果某一控件的TabStop属性被设置为FALSE，那么TAB键忽略此控件。
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // This handler sees keys meant for child controls only because Load sets KeyPreview.
            // Enter is turned into Tab, which moves focus in TabIndex order.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        //构造函数
        public FormSaleCustomerDetailPrint()
        {
            // Sets the list-level viewer width of 1010 and centers it horizontally when the form
            // is wider. For a form width of 1020, Left = (1020 - 1010) / 2 = 5. Otherwise Left is
            // 10.
            InitializeComponent();

            this.Text = "客户销售明细表";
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
            // Top 33 leaves room for the toolbar row. The height keeps 70 px of the form's height
            // free for that row and the bottom edge.
            reportViewer.Height = this.Height - 70;

            setposition();
        }

        /// <summary>
        /// Runs when the user goes back from a drilled report. A drill only ever sets grade to 1,
        /// so one Back gives 0 and restores the 1010 list width. Any other result uses the 750 bill
        /// width. With the form width 1020 and grade back at 0, Left = 5.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            currentReport = "客户销售明细";
            this.Width = 1020;
            grade--;
            if (grade == 0)
            {
                reportViewer.Width = 1010;
            }
            else
            {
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

        //打开窗体后设置一个月的报表
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets FormStock_KeyDown see keystrokes before the focused control does.
            KeyPreview = true;//Form的下方按键消息通知控件提前可见 

            int personYear_Renamed;
            int personMonth_Renamed;
            string monthFirstString;//月的第一天
            DateTime monthFirst;
            //获得这个月的第一天和最后一天
            personYear_Renamed = System.DateTime.Now.Year;
            personMonth_Renamed = System.DateTime.Now.Month;
            // Builds "yyyy/MM/01" for the current month and parses it with the current culture to
            // get the month's first day.
            monthFirstString = (personYear_Renamed.ToString("0000") + "/" + personMonth_Renamed.ToString("00") + "/01");
            monthFirst = System.DateTime.Parse(monthFirstString);
            DT1.Value = monthFirst;

            int nextmonth;
            string nextmonthString;
            DateTime nextmonthFirst;

            // December wraps to January of the next year. For month 12, nextmonth becomes 1 and
            // the year goes up by one, so the parsed string is the next year's "/01/01".
            nextmonth = personMonth_Renamed + 1;
            if (nextmonth > 12)
            {
                nextmonth = 1;
                personYear_Renamed++;
            }
            nextmonthString = (personYear_Renamed.ToString("0000") + "/" + nextmonth.ToString("00") + "/01");
            nextmonthFirst = System.DateTime.Parse(nextmonthString);
            Calendar dateTime = CultureInfo.InvariantCulture.Calendar;
            // Subtracting one day from the next month's first day gives the current month's last
            // day, for example the 30th when the current month has 30 days.
            DateTime monthLast = dateTime.AddDays(nextmonthFirst, -1);
            DT2.Value = monthLast;


            // Stays disabled until button1_Click loads data. btnprint_Click tests this flag, so
            // printing does nothing before a load.
            reportViewer.Enabled = false;

            //设置头信息
            ReportParameter[] paras = new ReportParameter[5];
            // Five header parameters for the list report, with "顾客" left blank. Dates are joined
            // as Y-M-D without zero padding, so month 3 prints as "3", not "03".
            paras[0] = new ReportParameter("顾客", "");
            paras[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo userinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paras[2] = new ReportParameter("操作员", userinfo.StaffName);
            paras[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());
            paras[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(paras);
            // Renders the header over the designer's empty dataSetSell; rows appear only after
            // button1_Click.
            reportViewer.RefreshReport();
        }


        /// <summary>
        /// Prints the local report on screen. The list level (grade 0) calls the overload with an
        /// extra 0 argument, and a drilled bill calls the one-argument overload.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport print = new ClassLibraryCommon.PrintReport();
                if (grade != 0)
                    print.printReport(reportViewer.LocalReport);
                else
                    print.printReport(reportViewer.LocalReport, 0);
            }
        }

        //重置窗体大小
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // After the first activation and in the Normal window state, the width is pinned to
            // 1020 for the list and POS bill levels. The "管理端销售单" level is not listed, so its
            // width is left alone. The viewer is then re-centered and the toolbar laid out again.
            switch (currentReport)
            {
                case "POS端销售单":
                case "客户销售明细":
                    if (!FirstActived)
                    {
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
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

        //drill
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // e.Report is the report being opened by the drill. Finding a "单号" parameter marks the
            // bill level, sets grade to 1 and takes its first value as the bill number. The switch
            // acts only when grade is 1.
            string currentID = "";
            string currentType = "";
            string content = "";
            ReportParameter[] paras;
            DataRow dr;
            //找出单号，如果有两个表，可以用反射来做
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection pParaCol = localReport.GetParameters();
            foreach (ReportParameterInfo pPara in pParaCol)
            {
                if (pPara.Name == "单号")
                {
                    grade = 1;
                    currentID = pPara.Values[0];
                    break;
                }
            }

            switch (grade)
            {
                case 1:
                    BeginDate = DT1.Value;
                    EndDate = DT2.Value;

                    // EndDate becomes the start of the day after DT2, while BeginDate keeps DT1's
                    // time of day. For example, DT1 at day D 10:00 and DT2 on day D give EndDate
                    // D+1 00:00, which is accepted. DT2 on D-1 gives D 00:00, which is earlier
                    // than D 10:00 and is rejected.
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        reportViewer.LocalReport.DataSources.Clear();
                        System.Windows.Forms.MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return;
                    }

                    //显示等待
                    ClassWaitMessage fWM = new ClassWaitMessage("正在装载数据，请稍候......");
                    // The wait window is hidden on every branch below and once more after the
                    // if/else, so it is closed whichever route was taken.
                    fWM.Show();

                    // The bill number is placed inside quotes in a DataTable.Select filter on the
                    // list loaded by button1_Click.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + currentID + "'");

                    //是第二层
                    if (tempDRS.Length > 0)
                    {
                        // Column 3 of the matched list row picks the route. A value starting with
                        // "PO" takes the POS path, other values go to drillToManageSaleBill, and
                        // the exact value "POS退货" later marks the POS bill as a return.
                        content = tempDRS[0][3].ToString();
                        if (content.Substring(0, 2).Equals("PO"))
                        {
                            currentReport = "POS端销售单";
                            // On success the detail rows arrive in DS7. On failure, currentType
                            // carries the error text shown in the message box.
                            if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, currentID, ref DS7, ref currentType))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    // Header values come from the first detail row by column
                                    // position 0–6, so these indexes must match the column order
                                    // returned by LoadPOSSaleDetailByID.
                                    paras = new ReportParameter[9];
                                    paras[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    paras[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    paras[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    paras[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    paras[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    paras[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    paras[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    string tempCurrentCarType = "";
                                    if (content.Equals("POS退货"))
                                    {
                                        tempCurrentCarType = "(退货)";
                                    }
                                    paras[7] = new ReportParameter("单类型", tempCurrentCarType);
                                    paras[8] = new ReportParameter("单号", currentID);

                                    // The card value is blanked unless it has at least 8
                                    // characters and ClassData.IsValidNumber accepts it. A
                                    // 7-character value such as "1234567" is always blanked.
                                    if (paras[3].Values[0].Length < 8)
                                        paras[3].Values[0] = "";
                                    else
                                    {
                                        if (!ClassData.IsValidNumber(paras[3].Values[0]))
                                            paras[3].Values[0] = "";
                                    }
                                    localReport.SetParameters(paras);

                                    // Clones the typed DataSetPOSSaleDetail schema without rows.
                                    // Source columns 7–14 are copied into target positions 2–9,
                                    // the first two target columns are set to empty strings, and
                                    // rows with a null "单内序号" are skipped.
                                    DataSetPOSSaleDetail dataSetPOSDeail = new DataSetPOSSaleDetail();
                                    tempDS[1] = dataSetPOSDeail.Clone();

                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        if (DS7.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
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
                                    }

                                    // The data source name has to match the dataset name the
                                    // drilled report expects, or its table has no data.
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    fWM.Hide();
                                    System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                }
                                fWM.Hide();
                            }
                            else
                            {
                                fWM.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                System.Windows.Forms.MessageBox.Show(this, currentType, "装载商品POS销售明细失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // drillToManageSaleBill sets its own parameters and data source on the
                            // drilled report.
                            currentReport = "管理端销售单";
                            drillToManageSaleBill(localReport, currentID);
                        }
                    }
                    else
                    {
                        fWM.Hide();
                        System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }

                    fWM.Hide();
                    // Bill-level width. With the form width at 1020, Left = (1020 - 750) / 2 =
                    // 135.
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
            }
        }

        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            string error_Renamed = "";
            DataSet dS = new DataSet();
            bool isvip = false;
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dS, ref error_Renamed))
            {
                if (dS.Tables[0].Rows.Count > 0)
                {
                    //设置头信息
                    ReportParameter[] paras = new ReportParameter[23];
                    // Fills 23 parameters for the management sale bill. The header comes from the
                    // first row of the loaded bill, and every row becomes a line item. If the bill
                    // has no rows, all parameters are set blank and a "not found" notice is shown.
                    // If the load itself fails, only an error box with error_Renamed is shown.
                    paras[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paras[1] = new ReportParameter("开单日期", dS.Tables[0].Rows[0]["销售日期"].ToString());
                    paras[2] = new ReportParameter("收款账户", dS.Tables[0].Rows[0]["货款收款账户"].ToString());
                    paras[3] = new ReportParameter("打印日期", (System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString()));
                    paras[4] = new ReportParameter("出货仓库", dS.Tables[0].Rows[0]["仓库"].ToString());
                    paras[5] = new ReportParameter("购货单位名称", dS.Tables[0].Rows[0]["顾客"].ToString());

                    //购货单位信息
                    error_Renamed = "";
                    // The buyer's phone and address are looked up only when both the Bargainer
                    // list and the MemberBaseInfo list load. If either load fails, both parameters
                    // are set blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref error_Renamed))
                    {
                        if (FormMain.MemberBaseInfo.Load(ref error_Renamed))
                        {
                            DataRow[] tempbb = null;
                            // A customer name of 8 or more characters that IsValidNumber accepts
                            // is treated as a member and searched in the member list; otherwise
                            // the Bargainer list is used. Single quotes are doubled for Select
                            // filter syntax, so O'Neil becomes O''Neil.
                            if (dS.Tables[0].Rows[0]["顾客"].ToString().Length >= 8)
                            {
                                if (ClassLibraryCommon.ClassData.IsValidNumber(dS.Tables[0].Rows[0]["顾客"].ToString()))
                                {
                                    isvip = true;
                                    tempbb = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                                }
                            }
                            if (!isvip)
                            {
                                tempbb = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            }
                            if (tempbb.Length > 0)
                            {

                                if (isvip)
                                {
                                    // For a member, the phone is 联系电话 plus a space, then 手机电话,
                                    // each added only when not null. Both present gives "A B";
                                    // only the mobile number gives "B".
                                    string kehutel = "";
                                    if (tempbb[0]["联系电话"] != DBNull.Value)
                                    {
                                        kehutel = kehutel + tempbb[0]["联系电话"].ToString() + " ";
                                    }
                                    if (tempbb[0]["手机电话"] != DBNull.Value)
                                    {
                                        kehutel += tempbb[0]["手机电话"].ToString();
                                    }
                                    paras[6] = new ReportParameter("购货单位电话", kehutel);
                                }
                                else
                                {
                                    if (tempbb[0]["联系电话"] == DBNull.Value)
                                    {
                                        paras[6] = new ReportParameter("购货单位电话", "");
                                    }
                                    else
                                        paras[6] = new ReportParameter("购货单位电话", tempbb[0]["联系电话"].ToString());
                                }

                                // The address uses 邮政地址 from the same matched row, or is blank
                                // when that value is null.
                                if (tempbb[0]["邮政地址"] == DBNull.Value)
                                {
                                    paras[7] = new ReportParameter("购货单位地址", "");
                                }
                                else
                                {
                                    paras[7] = new ReportParameter("购货单位地址", tempbb[0]["邮政地址"].ToString());
                                }
                            }
                            else
                            {
                                paras[6] = new ReportParameter("购货单位电话", "");
                                paras[7] = new ReportParameter("购货单位地址", "");
                            }
                        }
                        else
                        {
                            paras[6] = new ReportParameter("购货单位电话", "");
                            paras[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        paras[6] = new ReportParameter("购货单位电话", "");
                        paras[7] = new ReportParameter("购货单位地址", "");
                    }

                    //金额大写字母
                    if (ClassLibraryCommon.ClassData.IsValidNumber(dS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        // The amount in words is produced only when IsValidNumber accepts the
                        // total. In the other case, both the words and the amount parameter fall
                        // back to blank and "0".
                        paras[8] = new ReportParameter("金额大写", Money.GetCnString(dS.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dS.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                            paras[9] = new ReportParameter("金额", "0");
                        else
                            paras[9] = new ReportParameter("金额", dS.Tables[0].Rows[0]["总金额"].ToString());
                    }
                    else
                    {
                        paras[8] = new ReportParameter("金额大写", "");
                        paras[9] = new ReportParameter("金额", "0");
                    }

                    string amount = "";
                    string dRTetal = "0";
                    string dR = "0";
                    if (dS.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        //总计
                        if (dS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            // A leading "-" is stripped to get the absolute value before
                            // formatting, so "-120.5" becomes "120.5". The received amount below
                            // is handled the same way, and both default to "0" when null.
                            dRTetal = dS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            dRTetal = dS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        dRTetal = ClassLibraryCommon.Money.getMoneyFormatString(dRTetal);
                    }

                    if (dS.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (dS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            dR = dS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            dR = dS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        dR = ClassLibraryCommon.Money.getMoneyFormatString(dR);
                    }
                    // The gap between total and received decides the settlement text. Zero means
                    // settled, a positive gap is the amount still owed, and a negative gap is
                    // flipped and shown as overpaid. Returns use the 付 wording and sales use the 收
                    // wording. For example, total 100 and received 80 give a gap of 20, shown as
                    // the uncollected amount.
                    decimal temp = decimal.Parse(dRTetal) - decimal.Parse(dR);
                    if (dS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (temp == 0)
                        {
                            amount = "已结清";
                        }
                        else if (temp > 0)
                        {
                            amount = "实付货款: " + dR + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(temp.ToString());
                        }
                        else
                        {
                            temp = temp * -1;
                            amount = "实付货款: " + dR + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(temp.ToString());
                        }
                    }
                    else
                    {
                        if (temp == 0)
                        {
                            amount = "已结清";
                        }
                        else if (temp > 0)
                        {
                            amount = "实收货款: " + dR + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(temp.ToString());
                        }
                        else
                        {
                            temp = temp * -1;
                            amount = "实收货款: " + dR + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(temp.ToString());
                        }
                    }
                    paras[10] = new ReportParameter("结算状态", amount);
                    paras[11] = new ReportParameter("备注", dS.Tables[0].Rows[0]["备注"].ToString());
                    paras[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paras[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo userinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paras[14] = new ReportParameter("制单人", userinfo.StaffName);
                    paras[15] = new ReportParameter("经手人", dS.Tables[0].Rows[0]["收款员"].ToString());

                    //单据类型，单据标题，账户类型
                    if (dS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        // Return bills get the "(退货)" tag, the 付款 account type, the 入库 warehouse
                        // type and no discount text. Sales bills compute a discount below.
                        paras[16] = new ReportParameter("单类型", "(退货)");
                        paras[17] = new ReportParameter("单号类型", "退货");
                        paras[18] = new ReportParameter("单号", paraValue);
                        paras[19] = new ReportParameter("账户类型", "付款");
                        paras[20] = new ReportParameter("仓库类型", "入库");
                        paras[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        paras[16] = new ReportParameter("单类型", "");
                        paras[17] = new ReportParameter("单号类型", "销售");
                        paras[18] = new ReportParameter("单号", paraValue);
                        paras[19] = new ReportParameter("账户类型", "收款");
                        paras[20] = new ReportParameter("仓库类型", "出库");

                        // Sums 零售价 × 销售数量 over all rows, treating null as 0, to get the list-price
                        // total.
                        decimal xingshou_decimal = 0; decimal shuliang_decimal = 0; decimal total_decimal = 0;
                        for (int i = 0; i < dS.Tables[0].Rows.Count; i++)
                        {
                            if (dS.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                xingshou_decimal = decimal.Parse(dS.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                                xingshou_decimal = 0;

                            if (dS.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                shuliang_decimal = decimal.Parse(dS.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                                shuliang_decimal = 0;

                            total_decimal = total_decimal + xingshou_decimal * shuliang_decimal;
                        }

                        string zhekoustr = "";
                        if (total_decimal == 0)
                        {
                            zhekoustr = "商品原价无效";
                        }
                        else
                        {
                            // The discount is the bill total as tenths of the list-price total. A
                            // total of 85 against a list-price total of 100 gives 8.5, shown as
                            // "8.5折". A list-price total of 0 shows "商品原价无效" instead of dividing.
                            decimal zhekou = decimal.Parse(dRTetal) * 10 / total_decimal;
                            zhekoustr = "商品总折扣：" + zhekou.ToString("#.#") + "折";
                        }

                        paras[21] = new ReportParameter("折扣信息", zhekoustr);
                    }
                    paras[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paras);


                    // Line items are copied by column name into the typed DataSetXSD table, with a
                    // null 单内序号 replaced by 0, and then bound under the name "DataSetXSD_销售单详细信息".
                    DataSetXSD dataSetXSD = new DataSetXSD();
                    for (int i = 0; i < dS.Tables[0].Rows.Count; i++)
                    {
                        DataRow dataRow = dataSetXSD.Tables[0].NewRow();
                        dataRow["用户编号"] = dS.Tables[0].Rows[i]["用户编号"];
                        dataRow["销售单编号"] = dS.Tables[0].Rows[i]["销售单编号"];
                        if (dS.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            dataRow["单内序号"] = dS.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            dataRow["单内序号"] = 0;
                        }
                        dataRow["商品名称"] = dS.Tables[0].Rows[i]["商品名称"];
                        dataRow["计量单位"] = dS.Tables[0].Rows[i]["计量单位"];
                        dataRow["销售单价"] = dS.Tables[0].Rows[i]["销售单价"];
                        dataRow["销售数量"] = dS.Tables[0].Rows[i]["销售数量"];
                        dataRow["金额"] = dS.Tables[0].Rows[i]["金额"];
                        dataRow["备注"] = dS.Tables[0].Rows[i]["备注"];
                        dataSetXSD.Tables[0].Rows.Add(dataRow);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dataSetXSD.Tables[0]));
                }
                else
                {
                    //设置头信息

                    ReportParameter[] paras = new ReportParameter[23];
                    // Sets the same 23 parameter names with blank values and binds an empty table,
                    // so the drilled report still renders before the notice appears.
                    paras[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paras[1] = new ReportParameter("开单日期", "");

                    paras[2] = new ReportParameter("收款账户", "");
                    paras[3] = new ReportParameter("打印日期", (System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString()));
                    paras[4] = new ReportParameter("出货仓库", "");
                    paras[5] = new ReportParameter("购货单位名称", "");
                    paras[6] = new ReportParameter("购货单位电话", "");
                    paras[7] = new ReportParameter("购货单位地址", "");

                    paras[8] = new ReportParameter("金额大写", "");
                    paras[9] = new ReportParameter("金额", "0");

                    paras[10] = new ReportParameter("结算状态", "");
                    paras[11] = new ReportParameter("备注", "");
                    paras[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paras[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassUserInfo userinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paras[14] = new ReportParameter("制单人", userinfo.StaffName);
                    paras[15] = new ReportParameter("经手人", "");

                    paras[16] = new ReportParameter("单类型", "");
                    paras[17] = new ReportParameter("单号类型", "销售");
                    paras[18] = new ReportParameter("单号", paraValue);
                    paras[19] = new ReportParameter("账户类型", "收款");
                    paras[20] = new ReportParameter("仓库类型", "出库");
                    paras[21] = new ReportParameter("折扣信息", "");

                    paras[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paras);

                    DataSetXSD dataSetXSD = new DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dataSetXSD.Tables[0]));
                    System.Windows.Forms.MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                }
            }
            else
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + error_Renamed, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
        }


        //从后台加载报表
        private void button1_Click(object sender, EventArgs e)
        {
            // Reset clears the viewer's local report, including its definition and data sources.
            // The designer's binding is therefore rebuilt here before SetParameters: binding
            // source over dataSetSell, source "DataSetSell_商品销售信息" and the embedded report
            // resource. grade 0 marks the list level for printing and for Back.
            btnprint.Enabled = true;
            grade = 0;
            reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)this.商品销售信息BindingSource).BeginInit();
            this.dataSetSell.BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportDataSource
            // 
            reportDataSource.Name = "DataSetSell_商品销售信息";
            reportDataSource.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleCustomerDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)this.商品销售信息BindingSource).EndInit();
            this.dataSetSell.EndInit();
            this.ResumeLayout(false);
            // btnprint_Click checks this flag before printing.
            reportViewer.Enabled = true;

            ReportParameter[] paras = new ReportParameter[5];
            paras[0] = new ReportParameter("顾客", "");
            paras[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo userinfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paras[2] = new ReportParameter("操作员", userinfo.StaffName);
            paras[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());
            paras[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(paras);

            string currentError;
            currentError = "";

            currentError = "";
            // Formatting to "yyyy-MM-dd" and parsing again drops the time of day. dt2 is the day
            // after DT2, so the whole of DT2's day is included. DT1 at day D 15:30 and DT2 on day
            // D give dt1 = D 00:00 and dt2 = D+1 00:00.
            DateTime dt1 = System.DateTime.Parse(DT1.Value.ToString("yyyy-MM-dd"));
            DateTime dt2 = System.DateTime.Parse(DT2.Value.AddDays(1).ToString("yyyy-MM-dd"));

            if (dt2 < dt1)
            {
                reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                return;
            }

            //显示等待
            ClassWaitMessage fWM = new ClassWaitMessage("正在装载数据，请稍候......");
            // The wait window is hidden on each of the three outcomes below.
            fWM.Show();


            // Fills DS0 by reference, and the drillthrough handler reads DS0 later. On failure,
            // currentError holds the message text.
            if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt1, dt2, ref DS0, ref currentError))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    // This local variable hides the field of the same name inside this block. Rows
                    // are copied by the typed table's column names, so DS0 must contain each of
                    // those columns. Rows whose 业务类型 is "POS收应收款" are dropped.
                    DataSetSell dataSetSell = new DataSetSell();
                    tempDS[0] = dataSetSell.Clone();

                    DataRow dr;
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        dr = tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            dr[tempDS[0].Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][tempDS[0].Tables[0].Columns[j].ColumnName];
                        }
                        if (!dr["业务类型"].Equals("POS收应收款"))
                            tempDS[0].Tables[0].Rows.Add(dr);
                    }
                    // Replaces the field with a copy of the filtered data and re-points the
                    // binding source at it, so the report reads the new rows on refresh.
                    this.dataSetSell = ((DataSetSell)(tempDS[0].Copy()));

                    this.商品销售信息BindingSource.DataSource = this.dataSetSell;
                    reportViewer.RefreshReport();
                    fWM.Hide();
                }
                else
                {
                    fWM.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                fWM.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, currentError, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Returns to the list-level width and re-centers, even when the load failed.
            this.reportViewer.Width = 1010;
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


        //装入窗体
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            //装载客户信息表
            if (FirstActived)
            {
                // The block runs only on the first activation. FirstActived is cleared first,
                // which also lets the Resize handler start pinning the width. Refresh paints the
                // form before the blocking load of the customer list into FormMain.Bargainer. A
                // failure appends an error code to the message.
                string error = "";
                FirstActived = false;
                this.Refresh();
                ClassWaitMessage fWM = new ClassWaitMessage("正在装载数据，请稍候......");
                fWM.Show();

                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref error))
                {
                    fWM.Hide();
                    error = error + "错误代码：0608141850。装载客户信息列表失败。\n";
                    System.Windows.Forms.MessageBox.Show(this, error, "装载客户信息列表失败", WindowsApplicationMain.ClassMessage.ButtonConfig, WindowsApplicationMain.ClassMessage.Icons);
                }
                fWM.Hide();
            }
        }
    }
}
