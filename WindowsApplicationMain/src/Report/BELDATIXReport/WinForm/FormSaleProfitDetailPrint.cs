/*
 * Shows a sales gross-profit detail report for a chosen date range and lets the user drill from a
 * row into the single sale bill behind it. Clicking the query button loads profit rows from the
 * server and copies them into a typed data set that the viewer's binding source reads. A
 * drillthrough then loads that bill as a POS sale or a back-office sale, fills the drilled
 * report's parameters and data source, and narrows the viewer. Shared fields carry the date range,
 * the drill depth and the name of the current report. These fields also drive how Resize and Back
 * size the form, and setposition places every button and date picker relative to the viewer.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryMonitor;
using System.Data;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using Microsoft.Reporting.WinForms;
using System.Globalization;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormSaleProfitDetailPrint : Form
    {
        /// <summary>
        /// 临时记录ds中目标行集合
        /// </summary>
        DataRow[] tempDRS = null;

        /// <summary>
        /// Slot 0 holds the reshaped profit rows built by the query button, and slot 1 holds the
        /// POS bill lines built during a drillthrough.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Filled by LoadSaleProfit with the profit rows for the date range.
        /// </summary>
        DataSet DS0 = new DataSet();
        /// <summary>
        /// Filled by LoadSaleList during a drillthrough so the clicked bill number can be looked up
        /// and its type read from column 3.
        /// </summary>
        DataSet DS1 = new DataSet();
        /// <summary>
        /// Filled by LoadPOSSaleDetailByID; each row repeats the bill header in columns 0–6 and
        /// holds one item line in columns 7–14.
        /// </summary>
        DataSet DS7 = new DataSet();

        //显示的单据等级
        private int grade = 0;

        /// <summary>
        /// Stays true until the first Activated event; while true, Resize does not force the width
        /// to 1020.
        /// </summary>
        private bool FirstActived = true;

        /// <summary>
        /// Resize reads this name; only "POS端销售单" and "销售毛利明细" lock a normal window to 1020 wide,
        /// so a back-office bill is never locked.
        /// </summary>
        private string currentReport = "销售毛利明细";

        //开始时间和结止时间
        private DateTime BeginDate;
        /// <summary>
        /// EndDate is stored as midnight after the picked end day, so the query covers the whole
        /// end day.
        /// </summary>
        private DateTime EndDate;

        /// <summary>
        /// The designer size is far below 1010, so the viewer usually starts at Left 10 and is
        /// centred again on Resize once the maximised window is wider.
        /// </summary>
        public FormSaleProfitDetailPrint()
        {
            InitializeComponent();

            this.Text = "销售毛利明细表";

            this.reportViewer.Width = 1010;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            // Leaves 70 px of form height for the toolbar row above the viewer and the window
            // frame.
            this.reportViewer.Height = this.Height - 70;

            // Must run after the viewer's position is set, because every toolbar control is placed
            // relative to the viewer.
            setposition();
        }

        /// <summary>
        /// 用于横向无滚动条
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets FormStock_KeyDown see key presses before the focused control does, so Enter can
            // be turned into Tab.
            this.KeyPreview = true;
            int thisYear = System.DateTime.Now.Year;
            int thisMonth = System.DateTime.Now.Month;
            // Builds the first day of the current month as a "yyyy/MM/01" string and parses it, so
            // DT1 starts at the beginning of this month.
            string sThisMonthFirstDay = thisYear.ToString("0000") + "/" + thisMonth.ToString("00") + "/01";
            DateTime thisMonthFirstDay = System.DateTime.Parse(sThisMonthFirstDay);
            this.DT1.Value = thisMonthFirstDay;
            // In December the next month wraps to 1 and the year is raised, so DT2 becomes the day
            // before January 1 of the next year, which is December 31.
            int nextMonth = thisMonth + 1;
            if (nextMonth > 12)
            {
                nextMonth = 1;
                thisYear++;
            }
            string sNextMonthFirstDay = thisYear.ToString("0000") + @"/" + nextMonth.ToString("00") + "/01";
            DateTime nextMonthFirstDay = System.DateTime.Parse(sNextMonthFirstDay);
            // The last day of the month is found by stepping one day back from the first day of
            // next month, which handles 28, 29, 30 and 31 day months alike.
            Calendar mCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime thisMonthLastDay = mCalendar.AddDays(nextMonthFirstDay, -1);
            this.DT2.Value = thisMonthLastDay;

           

            // The viewer stays disabled until the query button runs, which is also when the print
            // button is enabled.
            this.reportViewer.Enabled = false;

            //报表参数
            ReportParameter[] parameters = new ReportParameter[7];//报表参数
            // The embedded report resolves parameters by name, so the order in this array differs
            // from the one in button1_Click without harm; the three filter values are left empty.
            parameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo p_ClassUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new ReportParameter("操作员", p_ClassUserInfo.StaffName);
            // The date range is shown with unpadded month and day, for example a year followed by
            // "-3-1".
            parameters[2] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            parameters[4] = new ReportParameter("顾客", "");
            parameters[5] = new ReportParameter("品名规格", "");
            parameters[6] = new ReportParameter("员工", "");
            this.reportViewer.LocalReport.SetParameters(parameters);

            // Renders the empty report with its headings before any data is loaded.
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// 打印
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // Printing is skipped while the viewer is disabled, that is before any query has run.
            if (this.reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
                // After a drillthrough (grade not 0) the drilled bill is printed with the
                // one-argument overload; the top-level profit report passes an extra 0 argument.
                if (this.grade != 0)
                {
                    pr.printReport((Microsoft.Reporting.WinForms.LocalReport)this.reportViewer.LocalReport);
                }
                else
                {
                    pr.printReport((Microsoft.Reporting.WinForms.LocalReport)this.reportViewer.LocalReport, 0);
                }
            }
        }

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // The switch lists both report names that lock the width; any other name, such as
            // "管理端销售单", falls through to the minimum-width check.
            switch (this.currentReport)
            {
                case "POS端销售单":
                case "销售毛利明细":
                    // Skipped during construction and before the first activation, so the form's
                    // starting Maximized state and size are left alone.
                    if (!this.FirstActived)
                    {
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
            }
            // Keeps a normal window at least 770 wide, matching the designer's MinimumSize.
            if (this.Width < 770)
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 770;
            }
            // Centres the viewer when the form is wider; for example a form 1100 wide with a
            // viewer 1010 wide gives Left (1100 − 1010) / 2 = 45.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;

            setposition();
        }

        /// <summary>
        /// 响应转到逻辑
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // The bill number comes from the drilled report's "单号" parameter, which the profit
            // report sets on the clicked row.
            string reportSaleBillNo = "";//传递过来的单据编号
            string strError = "";
            string values = "";

            // e.Report is the target report being opened, and parameters and data sources set on
            // it apply to the drilled view rather than the top-level viewer report.
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection parameterInfoCollection = localReport.GetParameters();
            // Only a "单号" parameter sets grade to 1; if it is absent, grade is left unchanged and
            // the switch below does nothing when grade is still 0.
            foreach (ReportParameterInfo p in parameterInfoCollection)
            {
                switch (p.Name)
                {
                    case "单号":
                        this.grade = 1;
                        reportSaleBillNo = p.Values[0];
                        break;
                }
            }
            // The wait message is hidden on every branch below, sometimes twice; Hide is called
            // again after a message box has already hidden it.
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");

            switch (this.grade)
            {
                case 1://单据
                    // Uses the date pickers' current values, so the bill must fall within the
                    // range shown when the drill happens for LoadSaleList to return it.
                    this.BeginDate = this.DT1.Value;
                    this.EndDate = this.DT2.Value;
                    // Moves the end to midnight after the picked end day, so a bill made late on
                    // that day is still included.
                    this.EndDate = this.EndDate.Date.AddDays(1);
                    if (this.EndDate >= this.BeginDate)
                    {
                        waitMessage.Show();
                        // The sale list for the whole range is loaded only to find the clicked
                        // bill's row and read its type from column 3.
                        if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
                            FormMain.SystemParameter.UserInfoString, this.BeginDate, this.EndDate, ref this.DS1, ref strError))
                        {
                            // The bill number is put straight into the Select filter text.
                            this.tempDRS = this.DS1.Tables[0].Select("销售单编号='" + reportSaleBillNo + "'");
                            if (this.tempDRS.Length > 0)
                            {
                                // Column 3 holds the bill's type text; a value beginning with "PO"
                                // marks a POS sale, and any other value is opened as a back-office
                                // sale bill.
                                values = this.tempDRS[0][3].ToString();
                                if (values.Substring(0, 2).Equals("PO"))
                                {
                                    this.currentReport = "POS端销售单";
                                    //完成POS端销售单的查询
                                    if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress,
                                        FormMain.SystemParameter.UserInfoString, reportSaleBillNo, ref this.DS7, ref strError))
                                    {
                                        // Every DS7 row repeats the bill header, so the header
                                        // parameters are read from the first row only.
                                        if (DS7.Tables[0].Rows.Count > 0)
                                        {
                                            ReportParameter[] parameters = new ReportParameter[9];//报表参数
                                            // The POS detail report expects these nine names; the
                                            // column numbers map DS7's header columns to them.
                                            parameters[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                            parameters[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                            parameters[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                            parameters[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                            parameters[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                            parameters[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                            parameters[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                            //判断是否是POS销售退货
                                            if (!values.Equals("POS退货"))
                                            {
                                                // The exact type "POS退货" marks a POS return, which
                                                // the report shows with a "(退货)" suffix; every other
                                                // POS type gets an empty suffix.
                                                parameters[7] = new ReportParameter("单类型", "");
                                            }
                                            else
                                            {
                                                parameters[7] = new ReportParameter("单类型", "(退货)");
                                            }

                                            parameters[8] = new ReportParameter("单号", reportSaleBillNo);
                                            // A member card value shorter than 8 characters is
                                            // blanked; for example "123" prints as empty.
                                            if ((parameters[3].Values[0].Length) < 8)
                                            {
                                                parameters[3].Values[0] = "";
                                            }
                                            // A card value is also blanked when
                                            // ClassData.IsValidNumber rejects it, so only a value
                                            // at least 8 characters long that passes that check
                                            // reaches the report.
                                            if (!ClassLibraryCommon.ClassData.IsValidNumber(parameters[3].Values[0]))
                                            {
                                                parameters[3].Values[0] = "";
                                            }
                                            // Set on the drilled report rather than on
                                            // reportViewer.LocalReport, since e.Report is the one
                                            // being shown.
                                            localReport.SetParameters(parameters);

                                            // Cloned so tempDS[1] has the typed POS detail schema
                                            // without any rows.
                                            DataSetPOSSaleDetail DSPOSSaleDetail = new DataSetPOSSaleDetail();
                                            tempDS[1] = DSPOSSaleDetail.Clone();
                                            // Item columns 7–14 of DS7 go into columns 2–9 of the
                                            // report table; columns 0 and 1 are filled with empty
                                            // strings.
                                            for (int j = 0; j < DS7.Tables[0].Rows.Count; j++)
                                            {
                                                DataRow RT = tempDS[1].Tables[0].NewRow();
                                                RT[0] = "";
                                                RT[1] = "";
                                                RT[2] = DS7.Tables[0].Rows[j][7];
                                                RT[3] = DS7.Tables[0].Rows[j][8];
                                                RT[4] = DS7.Tables[0].Rows[j][9];
                                                RT[5] = DS7.Tables[0].Rows[j][10];
                                                RT[6] = DS7.Tables[0].Rows[j][11];
                                                RT[7] = DS7.Tables[0].Rows[j][12];
                                                RT[8] = DS7.Tables[0].Rows[j][13];
                                                RT[9] = DS7.Tables[0].Rows[j][14];
                                                tempDS[1].Tables[0].Rows.Add(RT);
                                            }

                                            // The data source name must match the data set name
                                            // used inside the drilled report definition, or the
                                            // report cannot find its rows.
                                            ReportDataSource rds = new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]);
                                            localReport.DataSources.Add(rds);
                                        }
                                        else
                                        {
                                            waitMessage.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                        }
                                        waitMessage.Hide();
                                    }
                                    else
                                    {
                                        waitMessage.Hide();
                                        this.reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, strError, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    // Changing currentReport to this name means a later Resize no
                                    // longer forces the width to 1020.
                                    this.currentReport = "管理端销售单";
                                    drillToManageSaleBill(localReport, reportSaleBillNo);
                                }
                            }
                            else
                            {
                                waitMessage.Hide();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                            waitMessage.Hide();
                        }
                        else
                        {
                            waitMessage.Hide();
                        }
                        // Drilled bills use a narrower viewer, 750 instead of 1010, and it is
                        // centred the same way as the top-level report.
                        this.reportViewer.Width = 750;
                        if (this.Width > this.reportViewer.Width)
                        {
                            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        }
                        else
                        {
                            this.reportViewer.Left = 10;
                        }
                        this.reportViewer.Top = 33;
                        this.reportViewer.Height = this.Height - 70;

                        setposition();
                    }
                    else
                    {
                        // Only reached when EndDate is before BeginDate; the data sources are
                        // cleared so the drilled report is not shown with stale data.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    break;
            }
        }

        /// <summary>
        /// 下钻到管理端销售单
        /// </summary>
        /// <param name="localReport">报表</param>
        /// <param name="paraValue">参数值</param>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // DS5 holds one row per item line of the bill, and each row repeats the header fields
            // read from row 0.
            string strError = "";
            DataSet DS5 = new DataSet();
            //完成管理端销售单的查询
            bool IsFiled=false;//判断是否有往来客户资料
            // The bill is loaded by number alone, without the date range used in the drillthrough.
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref DS5, ref strError))
            {
                if (DS5.Tables[0].Rows.Count > 0)
                {
                    // The back-office bill report takes 23 named parameters, and every slot must
                    // be filled before SetParameters is called.
                    ReportParameter[] parameters = new ReportParameter[23];//报表参数
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    parameters[1] = new ReportParameter("开单日期", DS5.Tables[0].Rows[0]["销售日期"].ToString());
                    parameters[2] = new ReportParameter("收款账户", DS5.Tables[0].Rows[0]["货款收款账户"].ToString());
                    parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    parameters[4] = new ReportParameter("出货仓库", DS5.Tables[0].Rows[0]["仓库"].ToString());
                    parameters[5] = new ReportParameter("购货单位名称", DS5.Tables[0].Rows[0]["顾客"].ToString());
                                        strError = "";
                    // Refreshes the customer list before the phone and address lookup; if this
                    // load or the member load fails, phone and address are set to empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strError))
                    {
                        if (FormMain.MemberBaseInfo.Load(ref strError))
                        {
                            DataRow[] drs = null;
                            // A customer value at least 8 characters long that
                            // ClassData.IsValidNumber accepts is treated as a member and looked up
                            // in the member list; any other value is looked up in the customer
                            // list.
                            if ((DS5.Tables[0].Rows[0]["顾客"].ToString().Length)>= 8)
                            {

                                if (ClassLibraryCommon.ClassData.IsValidNumber(DS5.Tables[0].Rows[0]["顾客"].ToString()))
                                {
                                    IsFiled=true;
                                    drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + DS5.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                                }
                            }
                            // IsFiled stays false unless the member path was taken, so the
                            // customer list is searched only when no member lookup happened.
                            if (!IsFiled)
                            {
                                drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + DS5.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            }
                            // Only the first matching row is used, so when names are duplicated
                            // the first match supplies phone and address.
                            if (drs.Length > 0)
                            {
                                if (IsFiled)
                                {
                                    // For members the phone text joins 联系电话 and a space with 手机电话,
                                    // skipping either one when it is DBNull; for example two
                                    // numbers become "number1 number2".
                                    string plxx = "";
                                    if (drs[0]["联系电话"] != DBNull.Value)
                                    {
                                        plxx = plxx + drs[0]["联系电话"].ToString() + " ";
                                    }

                                    if (drs[0]["手机电话"] != DBNull.Value)
                                    {
                                        plxx = plxx + drs[0]["手机电话"].ToString();
                                    }

                                    parameters[6] = new ReportParameter("购货单位电话", plxx);
                                }
                                else
                                {
                                    // The customer list lookup uses only 联系电话, so a customer's
                                    // mobile number is not printed.
                                    if (drs[0]["联系电话"] == DBNull.Value)
                                    {
                                        parameters[6] = new ReportParameter("购货单位电话", "");
                                    }
                                    else
                                    {
                                        parameters[6] = new ReportParameter("购货单位电话", drs[0]["联系电话"].ToString());
                                    }
                                }
                                // The address comes from 邮政地址 for both the member and the customer
                                // lookup, and DBNull becomes an empty string.
                                if (drs[0]["邮政地址"] == DBNull.Value)
                                {
                                    parameters[7] = new ReportParameter("购货单位地址", "");
                                }
                                else
                                {
                                    parameters[7] = new ReportParameter("购货单位地址", drs[0]["邮政地址"].ToString());
                                }
                            }
                            else
                            {
                                parameters[6] = new ReportParameter("购货单位电话", "");
                                parameters[7] = new ReportParameter("购货单位地址", "");
                            }
                        }
                        else
                        {
                            parameters[6] = new ReportParameter("购货单位电话", "");
                            parameters[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        parameters[6] = new ReportParameter("购货单位电话", "");
                        parameters[7] = new ReportParameter("购货单位地址", "");
                    }
                    // Chinese capital amount text is made only when ClassData.IsValidNumber
                    // accepts the total; otherwise 金额大写 is empty and 金额 is "0".
                    if (ClassLibraryCommon.ClassData.IsValidNumber(DS5.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        parameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(DS5.Tables[0].Rows[0]["总金额"].ToString()));
                        // A DBNull total prints 金额 as "0".
                        if (DS5.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            parameters[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            parameters[9] = new ReportParameter("金额", DS5.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        parameters[8] = new ReportParameter("金额大写", "");
                        parameters[9] = new ReportParameter("金额", "0");
                    }
                    // totalMoney stays "" and receiveMoney stays "0" when their columns are
                    // DBNull; the subtraction below treats "" as 0.
                    string totalMoney = "";
                    string receiveMoney = "0";
                    string resultString = "";
                    if (DS5.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        // A leading minus sign is cut off, so "-120.00" becomes "120.00"; return
                        // bills therefore show positive amounts, and the settlement text compares
                        // absolute values.
                        if (DS5.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            totalMoney = DS5.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DS5.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            totalMoney = DS5.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        totalMoney = ClassLibraryCommon.Money.getMoneyFormatString(totalMoney);//精度控制
                    }
                    if (DS5.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (DS5.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            receiveMoney = DS5.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DS5.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            receiveMoney = DS5.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        receiveMoney = ClassLibraryCommon.Money.getMoneyFormatString(receiveMoney);//精度控制
                    }
                    // A DBNull total or received amount counts as 0. Total 120.00 and
                    // received 100.00 give 20, shown as
                    // still owed. Received 150.00 gives −30, which is flipped to 30 and shown as
                    // overpaid.
                    decimal result = decimal.Parse(totalMoney == "" ? "0" : totalMoney) - decimal.Parse(receiveMoney);
                    // Return bills use paid or owed (付) wording and sales use received (收)
                    // wording; otherwise the two branches compute the same three cases.
                    if (DS5.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (result == 0)
                        {
                            resultString = "已结清";
                        }
                        else
                        {
                            if (result > 0)
                            {
                                resultString = "实付货款: " + receiveMoney + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(result.ToString());
                            }
                            else
                            {
                                result = result * (-1);
                                resultString = "实付货款: " + receiveMoney + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(result.ToString());
                            }
                        }
                    }
                    else
                    {
                        if (result == 0)
                        {
                            resultString = "已结清";
                        }
                        else
                        {
                            if (result > 0)
                            {
                                resultString = "实收货款: " + receiveMoney + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(result.ToString());

                            }
                            else
                            {
                                result = result * (-1);
                                resultString = "实收货款: " + receiveMoney + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(result.ToString());
                            }
                        }
                    }
                    // resultString is "已结清" when the difference is 0, and otherwise shows the
                    // received amount and the difference with the wording chosen above.
                    parameters[10] = new ReportParameter("结算状态", resultString);
                    parameters[11] = new ReportParameter("备注", DS5.Tables[0].Rows[0]["备注"].ToString());
                    parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassUserInfo p_ClassUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    parameters[14] = new ReportParameter("制单人", p_ClassUserInfo.StaffName);

                    parameters[15] = new ReportParameter("经手人", DS5.Tables[0].Rows[0]["收款员"].ToString());

                    // Returns flip the wording of the account and warehouse fields ("付款"/"入库"
                    // instead of "收款"/"出库") and carry no discount text.
                    if (DS5.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        parameters[16] = new ReportParameter("单类型", "(退货)");
                        parameters[17] = new ReportParameter("单号类型", "退货");
                        parameters[18] = new ReportParameter("单号", paraValue);
                        parameters[19] = new ReportParameter("账户类型", "付款");
                        parameters[20] = new ReportParameter("仓库类型", "入库");
                        parameters[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        parameters[16] = new ReportParameter("单类型", "");
                        parameters[17] = new ReportParameter("单号类型", "销售");
                        parameters[18] = new ReportParameter("单号", paraValue);
                        parameters[19] = new ReportParameter("账户类型", "收款");
                        parameters[20] = new ReportParameter("仓库类型", "出库");

                        // The list price of the whole bill is the sum of 零售价 × 销售数量 over all item
                        // rows, and DBNull counts as 0 for either value.
                        Decimal retailPrice = 0;
                        Decimal quantitySold = 0;
                        decimal actualPriceCount = 0;
                        for (int i = 0; i < DS5.Tables[0].Rows.Count; i++)
                        {
                            if (DS5.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                retailPrice = decimal.Parse(DS5.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                retailPrice = 0;
                            }
                            if (DS5.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                quantitySold = decimal.Parse(DS5.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                quantitySold = 0;
                            }
                            actualPriceCount += retailPrice * quantitySold;
                        }
                        string discounts = "";
                        // If the list price sum is 0, no ratio is computed and "商品原价无效" is shown
                        // instead, which also avoids dividing by zero.
                        if (actualPriceCount.Equals(0))
                        {
                            discounts = "商品原价无效";
                        }
                        else
                        {
                            // The discount is the total over the list price sum, times 10; for
                            // example a total of 85 against a list sum of 100 gives 8.5, shown as
                            // "8.5折", and 90 against 100 shows "9折" because "#.#" drops a trailing
                            // zero.
                            Decimal dsd = (decimal.Parse(totalMoney == "" ? "0" : totalMoney) *new Decimal(10))/ actualPriceCount ;
                            discounts = "商品总折扣：" + dsd.ToString("#.#") + "折";
                        }
                        parameters[21] = new ReportParameter("折扣信息", discounts);
                    }

                    // The footer text comes from FormMain.ReportTailMessage and is the same for
                    // every bill.
                    parameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(parameters);

                    // Copies the item lines into the typed DataSetXSD table so the report's column
                    // names line up with its data set.
                    DataSetXSD DS4 = new DataSetXSD();
                    for (int i = 0; i < DS5.Tables[0].Rows.Count; i++)
                    {
                        DataRow RP = DS4.Tables[0].NewRow();
                        RP["用户编号"] = DS5.Tables[0].Rows[i]["用户编号"];
                        RP["销售单编号"] = DS5.Tables[0].Rows[i]["销售单编号"];
                        // A DBNull line number becomes 0; the other fields are copied as they are,
                        // DBNull included.
                        if (DS5.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            RP["单内序号"] = DS5.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            RP["单内序号"] = 0;
                        }
                        RP["商品名称"] = DS5.Tables[0].Rows[i]["商品名称"];
                        RP["计量单位"] = DS5.Tables[0].Rows[i]["计量单位"];
                        RP["销售单价"] = DS5.Tables[0].Rows[i]["销售单价"];
                        RP["销售数量"] = DS5.Tables[0].Rows[i]["销售数量"];
                        RP["金额"] = DS5.Tables[0].Rows[i]["金额"];
                        RP["备注"] = DS5.Tables[0].Rows[i]["备注"];

                        DS4.Tables[0].Rows.Add(RP);
                    }
                    ReportDataSource rds = new ReportDataSource("DataSetXSD_销售单详细信息", DS4.Tables[0]);
                    localReport.DataSources.Add(rds);
                }
                else
                {
                    // When the bill number returns no rows, the report still receives all 23
                    // parameters, mostly empty, and an empty item table so it can render before
                    // the message is shown.
                    ReportParameter[] parameters = new ReportParameter[23];//报表参数
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    parameters[1] = new ReportParameter("开单日期", "");
                    parameters[2] = new ReportParameter("收款账户", "");
                    parameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    parameters[4] = new ReportParameter("出货仓库", "");
                    parameters[5] = new ReportParameter("购货单位名称", "");
                    parameters[6] = new ReportParameter("购货单位电话", "");
                    parameters[7] = new ReportParameter("购货单位地址", "");
                    parameters[8] = new ReportParameter("金额大写", "");
                    parameters[9] = new ReportParameter("金额", "0");
                    parameters[10] = new ReportParameter("结算状态", "");
                    parameters[11] = new ReportParameter("备注", "");
                    parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassUserInfo p_ClassUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    parameters[14] = new ReportParameter("制单人", p_ClassUserInfo.StaffName);

                    parameters[15] = new ReportParameter("经手人", "");

                    parameters[16] = new ReportParameter("单类型", "");
                    parameters[17] = new ReportParameter("单号类型", "销售");
                    parameters[18] = new ReportParameter("单号", paraValue);
                    parameters[19] = new ReportParameter("账户类型", "收款");
                    parameters[20] = new ReportParameter("仓库类型", "出库");

                    parameters[21] = new ReportParameter("折扣信息", "");

                    parameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(parameters);

                    DataSetXSD DS4 = new DataSetXSD();
                    ReportDataSource rds = new ReportDataSource("DataSetXSD_销售单详细信息", DS4.Tables[0]);
                    localReport.DataSources.Add(rds);
                    // The message says the bill may have been deleted, since a lookup by number
                    // found no rows.
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // On a load failure neither parameters nor a data source are set on the drilled
                // report, and the server's error text is appended to the message.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// 按日期段查询
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Enabling print here means printing is only possible after at least one query; grade
            // 0 marks the top-level profit report.
            this.btnprint.Enabled = true;
            this.grade = 0;
            // Reset clears the viewer's report definition and data sources, including any drilled
            // bill, so the data source and embedded report must be added again below.
            this.reportViewer.Reset();
            ReportDataSource rds = new ReportDataSource();
            //绑定销售毛利数据集
            ((System.ComponentModel.ISupportInitialize)this.销售毛利BindingSource).BeginInit();
            // Repeats the designer's binding setup in the same order so the viewer sees the
            // binding source again after Reset.
            this.dataSetSaleProfit.BeginInit();
            this.SuspendLayout();

            // The binding source exposes the "销售毛利" table, and the report reads it under the name
            // "DataSetSaleProfit_销售毛利".
            this.销售毛利BindingSource.DataMember = "销售毛利";
            this.销售毛利BindingSource.DataSource = this.dataSetSaleProfit;
            // 
            // dataSetSaleProfit
            // 
            this.dataSetSaleProfit.DataSetName = "DataSetSaleProfit";
            this.dataSetSaleProfit.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            rds.Name = "DataSetSaleProfit_销售毛利";
            // The data source points at the binding source, not at the data set, so later swapping
            // the binding source's DataSource changes what the report shows without adding the
            // data source again.
            rds.Value = this.销售毛利BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(rds);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleProfitDetail.rdlc";

            ((System.ComponentModel.ISupportInitialize)this.销售毛利BindingSource).EndInit();
            this.dataSetSaleProfit.EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer here, before the date check, also lets the print button work
            // even when the range is rejected.
            this.reportViewer.Enabled = true;

            //报表参数
            ReportParameter[] parameters = new ReportParameter[7];//报表参数
            // The profit report looks parameters up by name, so this order may differ from the one
            // in FormStockPrint_Load.
            parameters[0] = new ReportParameter("顾客", "");
            parameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo p_ClassUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[2] = new ReportParameter("操作员", p_ClassUserInfo.StaffName);
            parameters[3] = new ReportParameter("日期段", "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day);
            parameters[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            parameters[5] = new ReportParameter("品名规格", "");
            parameters[6] = new ReportParameter("员工", "");
            this.reportViewer.LocalReport.SetParameters(parameters);

            string strError = "";
            // Same range rule as the drillthrough: the end is midnight after the picked end day.
            this.BeginDate = this.DT1.Value;
            this.EndDate = this.DT2.Value;
            this.EndDate = this.EndDate.Date.AddDays(1);
            if (this.EndDate >= this.BeginDate)
            {
                ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();
                // On success DS0 holds the server's profit rows, which must be reshaped into the
                // typed table the report is built on.
                if (ClassReport.LoadSaleProfit(FormMain.SystemParameter.ServerAddress,
                    FormMain.SystemParameter.UserInfoString, this.BeginDate, this.EndDate, ref this.DS0, ref strError))
                {
                    //下面改造目标表结构
                    if (this.DS0.Tables[0].Rows.Count >= 0)
                    {
                        // Cloning gives an empty table with the typed schema, and its column names
                        // decide what is copied from DS0.
                        DataSetSaleProfit DSSaleProfit = new DataSetSaleProfit();
                        tempDS[0] = DSSaleProfit.Clone();
                        for (int j = 0; j < DS0.Tables[0].Rows.Count; j++)
                        {
                            // Each typed column is filled from the DS0 column of the same name,
                            // except "会员编号", which is taken from DS0's "顾客" column; any other
                            // typed column missing from DS0 fails this copy.
                            DataRow RT = tempDS[0].Tables[0].NewRow();
                            for (int k = 0; k < tempDS[0].Tables[0].Columns.Count; k++)
                                if (tempDS[0].Tables[0].Columns[k].ColumnName.Equals("会员编号"))
                                {
                                    RT[tempDS[0].Tables[0].Columns[k].ColumnName] = DS0.Tables[0].Rows[j]["顾客"];
                                }
                                else
                                {
                                    RT[tempDS[0].Tables[0].Columns[k].ColumnName] = DS0.Tables[0].Rows[j][tempDS[0].Tables[0].Columns[k].ColumnName];
                                }
                            tempDS[0].Tables[0].Rows.Add(RT);
                        }

                        // The copy replaces the data set object, and the binding source is
                        // repointed right after so the report reads the new rows.
                        this.dataSetSaleProfit = (DataSetSaleProfit)tempDS[0].Copy();
                        this.销售毛利BindingSource.DataSource = this.dataSetSaleProfit;
                        this.reportViewer.RefreshReport();
                        waitMessage.Hide();
                    }
                    else
                    {
                        waitMessage.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    waitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, strError, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                // The top-level profit report uses the wide 1010 px viewer, and its left edge and
                // the toolbar are recomputed from it.
                this.reportViewer.Width = 1010;
                if (this.Width > this.reportViewer.Width)
                {
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                }
                else
                {
                    this.reportViewer.Left = 10;
                }
                this.reportViewer.Top = 33;
                this.reportViewer.Height = this.Height - 70;

                setposition();
            }
            else
            {
                // Clears the data sources added above so the viewer does not render without data
                // when the range is rejected.
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs its body only on the first activation, and clearing the flag also lets Resize
            // start locking the width to 1020.
            if (this.FirstActived == true)
            {
                string strError = "";
                this.FirstActived = false;
                // Painting the form before the slow load keeps it from looking frozen while the
                // wait message is up.
                this.Refresh();//以上两语句使用时间较长的窗口装载后及时消息隐藏，以保证可以及时打开
                ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();
                // Preloads the customer list that drillToManageSaleBill searches; a failure is
                // shown with its error code, and the form stays open.
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strError))
                {
                    waitMessage.Hide();
                    strError = strError + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, strError, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                waitMessage.Hide();
            }
        }

        /// <summary>
        /// 后退
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Back always returns to the profit report name, so Resize locks the width to 1020
            // again.
            this.currentReport = "销售毛利明细";
            // grade only ever reaches 1 here, so one Back returns to 0, the top-level report.
            this.grade--;
            // At grade 0 the wide 1010 viewer and a 1020 form width are restored; any other grade
            // keeps the 750 drilled width.
            if (this.grade == 0)
            {
                this.reportViewer.Width = 1010;
                this.Width = 1020;
            }
            else
            {
                this.reportViewer.Width = 750;
            }
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;

            setposition();
        }

        //点击帮助按钮提示
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        //点击关闭按钮关闭
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //鼠标位置，用于定位快捷键提示
        int MouseX;
        int MouseY;

        //打印按钮
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // MouseX is turned into form coordinates by adding the button's Left, but MouseY stays
            // relative to the button, so the tip appears about 20 px below the top of the toolbar
            // row.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // MouseHover fires after MouseMove, so the tip uses the last pointer position recorded
            // over this button.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        //帮助按钮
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

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        //关闭按钮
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

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The close button's tip is moved 64 px further left than the other buttons' tips,
            // placing it to the left of the pointer.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        //查询按钮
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

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }

        private void setposition()
        {
            // Right-aligns the close button with the viewer; with viewer Left 45, width 1010 and
            // button width 88, Close sits at 967, Help at 873 and Print at 779, each 6 px apart.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;

            //日期段
            this.label1.Top = 9;
            // The date controls run left to right from 6 px inside the viewer's left edge, each
            // one 6 px after the previous control's right edge.
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;
            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;
            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With KeyPreview on, Enter anywhere on the form moves focus to the next control,
                // as Tab does; the key press itself is not marked as handled.
                SendKeys.Send("{TAB}");
            }
        }
    }
}
