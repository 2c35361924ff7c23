/*
 * Shows a supplier supply summary report for a date range in a ReportViewer, lets the user drill
 * through to one supplier's detail and then to a single purchase bill, and prints the current
 * report. Load sets the date pickers to the current month and disables the viewer, and the first
 * Activated loads the supplier list into FormMain.Bargainer. buttonRefresh_Click loads
 * FormMain.Stock for the range and binds it to the embedded summary report, while
 * reportViewer_Drillthrough fills each drilled report: the supplier level from ClassReport into
 * DS0, then the bill level from rows of that same DS0 plus the supplier list. The field grade
 * tracks drill depth (0 summary, 1 supplier detail, 2 bill) and drives viewer width, Back handling
 * and the print call, and every layout change ends in setposition.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using ClassLibraryOperation.Report;
using Microsoft.Reporting.WinForms;
using System.Globalization;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormStockPrint : Form
    {
        /// <summary>
        /// Holds the cloned datasets given to drilled reports: slot 0 for the supplier detail
        /// table, slot 1 for the bill line table; each drillthrough overwrites its slot.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Rows of DS0 whose bill number matches the drilled 单号; the first row supplies the bill
        /// header parameters and every row becomes a bill line.
        /// </summary>
        private DataRow[] tempDRS;
       
        /// <summary>
        /// Filled with supplier detail rows at grade 1 and searched again at grade 2, so a bill
        /// drillthrough only finds rows after a supplier drillthrough has loaded DS0.
        /// </summary>
        private DataSet DS0 = new DataSet();
         
        /// <summary>
        /// Cleared on the first Activated so the supplier list is loaded once per form instance.
        /// </summary>
        bool FirstActived = true;
        /// <summary>
        /// Drill depth: set to 0 by a summary view, 1 by a supplier drillthrough, 2 by a bill
        /// drillthrough, and decremented by reportViewer_Back.
        /// </summary>
        int grade = 0;
        /// <summary>
        /// Last pointer position over a button, x in form coordinates and y relative to the button;
        /// the hover handlers place labelKeyTip from these.
        /// </summary>
        int MouseX = 0;
        int MouseY = 0;

        #region 窗体初始化及窗体事件处理
        public FormStockPrint()
        {
            InitializeComponent();
            this.Text = "供货商供货汇总表";
            this.reportViewer.Width = 750;

            // Centring rule shared with Resize, drillthrough, refresh and Back: a form 1020 wide
            // with a 1010 viewer gives Left = (1020 - 1010) / 2 = 5; when the form is not wider
            // than the viewer it is pinned at 10, and its height is always the form height minus
            // 70.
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

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets FormStock_KeyDown see keys before the focused control, so Enter can be turned
            // into Tab.
            this.KeyPreview = true;
            int Year;
            int Month;
            string strYear, strMonth;
            DateTime DTYear;
            DateTime DTMonth;

            Year = DateTime.Now.Year;
            Month = DateTime.Now.Month;

            // Builds a "yyyy/MM/01" string for the first day of the current month and parses it
            // with DateTime.Parse under the current culture.
            strYear = Year.ToString("0000");
            strMonth = Month.ToString("00");

            strYear = strYear + "/" + strMonth + "/01";
            DTYear = DateTime.Parse(strYear);
            DT1.Value = DTYear;

            int tempMonth;
            string strTempMonth;
            DateTime DTTemp2;

            // The month's last day is found as the first of the next month minus one day. In month
            // 12, tempMonth becomes 13, wraps to 1 and Year is incremented, so DT2 lands on day 31
            // of month 12; in month 2 it lands on day 28 or 29.
            tempMonth = Month + 1;

            if (tempMonth > 12)
            {
                tempMonth = 1;
                Year++;
            }

            strTempMonth = Year.ToString("0000") + "/" + tempMonth.ToString("00") + "/01";
            DTTemp2 = DateTime.Parse(strTempMonth);

            Calendar c = CultureInfo.InvariantCulture.Calendar;
            DTMonth = c.AddDays(DTTemp2, -1);
            
            DT2.Value = DTMonth;

            // The viewer stays disabled until buttonRefresh_Click enables it, and btnprint_Click
            // prints nothing while it is disabled.
            this.reportViewer.Enabled = false;

            //设置参数

            ReportParameter[] Parameter = new ReportParameter[4];

            // Same four parameters that buttonRefresh_Click sets; the 日期段 text is built from the
            // picker values just assigned, without zero padding, so month 3 appears as 3, not 03.
            Parameter[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            ClassUserInfo UserInfo= new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            Parameter[1] = new ReportParameter("操作员", UserInfo.StaffName);
            Parameter[2] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
              + " " + "终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
            Parameter[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(Parameter);
            // Renders the summary layout with parameters only; dataSetStock is a freshly created
            // typed dataset with no rows at this point.
            this.reportViewer.RefreshReport();
        }

        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // The flag is cleared before loading, so a reactivation caused by the wait message or
            // the error box does not start a second load.
            if (FirstActived)
            {
                string strTemp = "";
                FirstActived = false;

                // Paints the form before the blocking load so it is drawn behind the wait message.
                this.Refresh();

                ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();

                // Fills FormMain.Bargainer with the supplier list; the bill drillthrough later
                // reads phone and address from Bargainer.BargainerListDS. On failure the text
                // returned in strTemp is shown and the form stays open.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref strTemp))
                {
                    waitMessage.Hide();
                    MessageBox.Show(this, strTemp, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);

                   
                }
                waitMessage.Hide();
            }
        }
        #endregion

        #region 窗体方法
        /// <summary>
        /// Lays out the top row against the viewer: Close is right-aligned with the viewer's right
        /// edge, Help and Print step left with 6 px gaps, and label1, DT1, label2, DT2 and button1
        /// flow rightward from the viewer's left edge. Example: viewer Left 5 and Width 1010 give
        /// Close.Left = 5 + 1010 - 88 = 927, Help 927 - 88 - 6 = 833, Print 833 - 88 - 6 = 739.
        /// Call it only after the viewer's Left and Width are final.
        /// </summary>
        private void setposition()
        {
            buttonClose.Left = this.reportViewer.Left + this.reportViewer.Width - buttonClose.Width;
            buttonClose.Top = 4;

            this.buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;

            this.btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            this.btnprint.Top = 4;

            label1.Top = 9;
            this.label1.Left = reportViewer.Left + 6;

            DT1.Top = 4;
            DT1.Left = label1.Left + this.label1.Width + 6;

            this.label2.Left = DT1.Left + DT1.Width + 6;
            this.label2.Top = this.label1.Top;

            DT2.Top = 4;
            DT2.Left = label2.Left + this.label2.Width + 6;
            this.button1.Left = DT2.Left + DT2.Width + 6;
            this.button1.Top = 4;
        }
        #endregion

        #region 按键处理

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter is replaced by a Tab keystroke so the user can step through the pickers and
            // buttons with Enter; other keys pass through unchanged.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        
        private void btnprint_Click(object sender, EventArgs e)
         { 
             // Needs reportViewer.Enabled, which is false from Load until the first click of the
             // view button; btnprint itself is also disabled until then.
             if (this.reportViewer.Enabled)
             {
                 ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
                 // At grade 1 the two-argument printReport overload is called with 0; at every
                 // other grade, including a bill at grade 2, the one-argument overload is used.
                 if (grade != 1)
                 {
                     printReport.printReport(this.reportViewer.LocalReport);
                 }
                 else
                 {
                     printReport.printReport(this.reportViewer.LocalReport, 0);
                 }
             }
         }

        #endregion

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // While a supplier detail is shown in a normal window the width is forced back to 1020
            // so the 1010 viewer fits; setting Width raises Resize again, and that pass finds the
            // width already 1020.
            if (grade == 1 && this.WindowState == FormWindowState.Normal)
            {
                this.Width = 1020;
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

        /// <summary>
        /// e.Report is the report being opened, and its declared parameters decide the level. A 供货商
        /// parameter means supplier detail: grade becomes 1, all five parameters are set, the form
        /// widens to 1020 and the scan stops. A 单号 parameter sets grade 2 and keeps its value in
        /// strTemp. Any grade matching no case returns without loading data.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string strTemp = "";
            DataRow dr;
            LocalReport subReport = (LocalReport)e.Report;
            ReportParameterInfoCollection parametets = subReport.GetParameters();   //得到所有参数

            // Created up front but only shown once a load actually starts in case 1 or 2.
            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");

            foreach (ReportParameterInfo ReportParameter in parametets)
            {
                if (ReportParameter.Name == "供货商")
                {
                    grade = 1;

                    // The value handed over by the drillthrough action, later passed to the detail
                    // query.
                    strTemp = ReportParameter.Values[0];

                    Microsoft.Reporting.WinForms.ReportParameter[] Parameter = new Microsoft.Reporting.WinForms.ReportParameter[5];

                    Parameter[0] = new Microsoft.Reporting.WinForms.ReportParameter("供货商", strTemp);
                    Parameter[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

                    ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);

                   
                    Parameter[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", UserInfo.StaffName);
                    Parameter[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                        + " " + "终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
                    Parameter[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    subReport.SetParameters(Parameter);
                    this.Width = 1020;
                    break;
                }
                else if (ReportParameter.Name == "单号")
                {
                    grade = 2;
                    strTemp = ReportParameter.Values[0];
                }
            }
            switch (grade)
            {
                default:
                    return;

                case 1:
                    string strError = "";
                    // Same date rule as buttonRefresh_Click: the end is moved to midnight after
                    // DT2's day, and only a DT2 day earlier than DT1's moment is rejected.
                    DateTime dtpBegin = DT1.Value;
                    DateTime dtpEnd = DT2.Value;
                    dtpEnd = dtpEnd.Date.AddDays(1);

                    if (dtpEnd < dtpBegin)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    waitMessage.Show();
                    
                    // Loads the chosen supplier's detail rows for the range into DS0 using the
                    // server address and user info from FormMain.SystemParameter; failure text
                    // comes back in strError.
                    if (ClassReport.LoadStockDetailtByVendor(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dtpBegin, dtpEnd, strTemp, ref DS0, ref strError))
                    {
                        if (DS0.Tables[0].Rows.Count >= 0)
                        {
                            // Rows are copied by column position into a clone of the typed
                            // DataSetStockDetail; j runs over the target's columns, so DS0's
                            // leading columns must follow that table's order and any extra source
                            // columns are dropped.
                            DataSetStockDetail DSStockDetail = new DataSetStockDetail();
                            tempDS[0] = DSStockDetail.Clone();

                            for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                            {
                                dr = tempDS[0].Tables[0].NewRow();
                                for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                                {
                                    dr[j] = DS0.Tables[0].Rows[i][j];
                                }
                                tempDS[0].Tables[0].Rows.Add(dr);
                            }
                            // The name must match the dataset name declared in the drilled report
                            // for it to find these rows.
                            subReport.DataSources.Add(new ReportDataSource("DataSetStockDetail_商品进货信息", tempDS[0].Tables[0]));
                            waitMessage.Hide();
                        }
                        else
                        {
                            waitMessage.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        waitMessage.Hide();
                        MessageBox.Show(this, strError, "装载供货商供货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // Whatever the load outcome, the viewer is widened to 1010 for the detail
                    // layout and recentred.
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
                    break;
                case 2:

                    // Bill level: all 19 parameters come from the DS0 rows of this bill, the
                    // supplier list and FormMain.SystemParameter.
                    ReportParameter[] Parameter2 = new ReportParameter[19];
                    // The bill number goes into a DataTable filter with single quotes doubled, so
                    // a number containing a quote still matches literally.
                    tempDRS = DS0.Tables[0].Select("进货单编号='" + strTemp.Replace("'", "''") + "'");

                    if (tempDRS.Length > 0)
                    {
                        waitMessage.Show();

                        Parameter2[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // 业务类型 of 进货 leaves 单类型 empty; any other value marks the bill with （退货）.
                        if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                        {
                            Parameter2[1] = new ReportParameter("单类型", "");
                        }
                        else
                        {
                            Parameter2[1] = new ReportParameter("单类型", "（退货）");
                        }

                        // Header fields are read by position from the first matching row: 2 bill
                        // date, 8 account, 4 supplier name, 5 amount, 7 paid, 3 type, 9 handler,
                        // 17 remark; reordering the detail query's columns shifts all of these.
                        Parameter2[2] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                        Parameter2[3] = new ReportParameter("付款账户", (String)tempDRS[0][8]);
                        Parameter2[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                        Parameter2[5] = new ReportParameter("供货商名称", (String)tempDRS[0][4]);

                        DataRow[] tempDRS2;
                        // Phone and address come from the list loaded on first activation, matched
                        // by supplier name with quotes doubled; an unknown supplier or a DBNull
                        // field gives an empty string.
                        tempDRS2 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                        if (tempDRS2.Length > 0)
                        {
                            if (tempDRS2[0]["联系电话"] == System.DBNull.Value)
                            {
                                Parameter2[6] = new ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                Parameter2[6] = new ReportParameter("供货商电话", (String)tempDRS2[0]["联系电话"]);
                            }

                            if (tempDRS2[0]["邮政地址"] == System.DBNull.Value)
                            {
                                Parameter2[7] = new ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                Parameter2[7] = new ReportParameter("供货商地址", (String)tempDRS2[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            Parameter2[6] = new ReportParameter("供货商电话", "");
                            Parameter2[7] = new ReportParameter("供货商地址", "");
                        }

                        // The amount in Chinese capitals comes from Money.GetCnString only when
                        // column 5 passes ClassData.IsValidNumber; otherwise 金额大写 is empty and 金额
                        // is "0".
                        if (ClassData.IsValidNumber(tempDRS[0][5].ToString()))
                        {
                            Parameter2[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));

                            if (tempDRS[0][5] == System.DBNull.Value)
                            {
                                Parameter2[9] = new ReportParameter("金额", "0");
                            }
                            else
                            {
                                Parameter2[9] = new ReportParameter("金额", tempDRS[0][5].ToString());
                            }
                        }
                        else
                        {
                            Parameter2[8] = new ReportParameter("金额大写", "");
                            Parameter2[9] = new ReportParameter("金额", "0");
                        }

                        string settleStatus = "";

                        string total = "";
                        string pay = "0";

                        // Amount (5) and paid (7) lose a leading minus before formatting, so
                        // return bills with negative figures use the same arithmetic; pay stays
                        // "0" when column 7 is DBNull. The strings from getMoneyFormatString must
                        // be accepted by decimal.Parse below.
                        if (tempDRS[0][5] != System.DBNull.Value)
                        {
                            if (tempDRS[0][5].ToString().Substring(0,1).Equals("-"))
                            {
                                total = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                            }
                            else
                            {
                                total = tempDRS[0][5].ToString();
                            }

                            total = ClassLibraryCommon.Money.getMoneyFormatString(total);
                        }

                        if (tempDRS[0][7] != System.DBNull.Value)
                        {
                            if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                            {
                                pay = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                            }
                            else
                            {
                                pay = tempDRS[0][7].ToString();
                            }

                            pay = ClassLibraryCommon.Money.getMoneyFormatString(pay);
                        }

                        // Example: amount -150.00 and paid 100.00 give total 150.00, pay 100.00
                        // and tdbt 50, so a 进货 bill reads paid 100.00 with 50 unpaid and other
                        // types read received and unreceived; tdbt 0 gives 已结算, and a negative
                        // tdbt is negated and reported as overpaid or over-received.
                        decimal tdbt = decimal.Parse(total) - decimal.Parse(pay);

                        if (tdbt == 0)
                        {
                            settleStatus = "已结算";
                        }
                        else if (tdbt > 0)
                        {
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                settleStatus = "实付货款: " + pay + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tdbt.ToString());
                            }
                            else
                            {
                                settleStatus = "已收货款: " + pay + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tdbt.ToString());
                            }
                        }
                        else
                        {
                            tdbt = tdbt * -1;
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                settleStatus = "实付货款: " + pay + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tdbt.ToString());
                            }
                            else
                            {
                                settleStatus = "已收货款: " + pay + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(tdbt.ToString());
                                
                            }
                        }

                        Parameter2[10] = new ReportParameter("结算状态", settleStatus);
                        Parameter2[11] = new ReportParameter("备注", tempDRS[0][17].ToString());
                        Parameter2[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        Parameter2[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                        ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);

                        Parameter2[14] = new ReportParameter("制单人", UserInfo.StaffName);

                        // The handler text 未知经手人 prints as blank; the trim applies to the
                        // comparison only.
                        if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                        {
                            Parameter2[15] = new ReportParameter("经手人", "");
                        }
                        else
                        {
                            Parameter2[15] = new ReportParameter("经手人", (String)tempDRS[0][9]);
                        }

                        Parameter2[16] = new ReportParameter("单号类型", (String)tempDRS[0][3]);
                        Parameter2[17] = new ReportParameter("单号", strTemp);

                        // 进货 bills label the account 付款, all other types 收款.
                        if (tempDRS[0][3].ToString().Equals("进货"))
                        {
                            Parameter2[18] = new ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            Parameter2[18] = new ReportParameter("账户类型", "收款");
                        }

                        subReport.SetParameters(Parameter2);

                        // Bill lines are copied by column name into a clone of DataSetJHD; a
                        // DBNull 单内序号 becomes 0 and other fields are copied as they are.
                        DataSetJHD DSJHD = new DataSetJHD();
                        tempDS[1] = DSJHD.Clone();
                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            dr = tempDS[1].Tables[0].NewRow();

                            dr["用户编号"] = tempDRS[i]["用户编号"];
                            dr["进货单编号"] = tempDRS[i]["进货单编号"];

                            if (tempDRS[i]["单内序号"] == System.DBNull.Value)
                            {
                                dr["单内序号"] = 0;
                            }
                            else
                            {
                                dr["单内序号"] = tempDRS[i]["单内序号"];
                            }

                            dr["商品名称"] = tempDRS[i]["商品名称"];
                            dr["计量单位"] = tempDRS[i]["计量单位"];
                            dr["进货单价"] = tempDRS[i]["进货单价"];
                            dr["进货数量"] = tempDRS[i]["进货数量"];
                            dr["金额"] = tempDRS[i]["金额"];
                            dr["仓库"] = tempDRS[i]["仓库"];
                            dr["备注"] = tempDRS[i]["备注"];

                            tempDS[1].Tables[0].Rows.Add(dr);
                        }

                        subReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                        waitMessage.Hide();
                    }
                    else
                    {
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // The bill layout returns to 750 width, also when no rows matched.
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
                    break;
            }


        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Starts a fresh summary view: grade goes back to 0 and printing is unlocked.
            btnprint.Enabled = true;
            grade = 0;
            // Reset clears the local report, its data sources and drill history, so the binding
            // source, data source name and embedded rdlc are attached again in the same order as
            // InitializeComponent.
            this.reportViewer.Reset();

            ReportDataSource ReportDataSource1 = new ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).BeginInit();
            this.SuspendLayout();

            this.进货单基本信息BindingSource.DataMember = "进货单基本信息";
            this.进货单基本信息BindingSource.DataSource = this.dataSetStock;
            this.dataSetStock.DataSetName = "DataSetStock";
            this.dataSetStock.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            ReportDataSource1.Name = "DataSetStock_进货单基本信息";
            ReportDataSource1.Value = this.进货单基本信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(ReportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.Reportstock.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer here is what lets btnprint_Click print.
            this.reportViewer.Enabled = true;

            ReportParameter[] Parameter = new ReportParameter[4];

            Parameter[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo UserInfo=new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
           
            Parameter[1] = new ReportParameter("操作员", UserInfo.StaffName);
            Parameter[2] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                + " " + "终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
            Parameter[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(Parameter);

            //操作

            string strInfo = "";
            DateTime dtpBegin = DT1.Value;
            DateTime dtpEnd = DT2.Value;
            // The end moves to midnight after DT2's day so that whole day is included. If DT1 is
            // day D at 10:00 and DT2 is day D-1, dtpEnd is D at 00:00, earlier than dtpBegin, and
            // the range is rejected after clearing the data sources; DT2 on day D gives D+1 at
            // 00:00 and is accepted.
            dtpEnd = dtpEnd.Date.AddDays(1);

            if (dtpEnd < dtpBegin)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();

            // Fills FormMain.Stock.StockListDS for the range; failure text comes back in strInfo.
            if (FormMain.Stock.Load(dtpBegin, dtpEnd, ref strInfo))
            {
                if (FormMain.Stock.StockListDS.Tables[0].Rows.Count >= 0)
                {
                    // Copied by position into a clone of dataSetStock; j stops one short of the
                    // source column count, so the last source column is never copied and the rest
                    // must line up with the typed table.
                    DataSetStock DSStock = (DataSetStock)this.dataSetStock.Clone();
                    for (int i = 0; i < FormMain.Stock.StockListDS.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = DSStock.Tables[0].NewRow();
                        for (int j = 0; j < FormMain.Stock.StockListDS.Tables[0].Columns.Count - 1; j++)
                        {
                            dr[j] = FormMain.Stock.StockListDS.Tables[0].Rows[i][j];
                        }
                        DSStock.Tables[0].Rows.Add(dr);
                    }
                    // The field is replaced by a copy and the binding source repointed to it,
                    // since that binding source is what the report data source above reads;
                    // RefreshReport then renders the new rows.
                    this.dataSetStock = (DataSetStock)DSStock.Copy();
                    this.进货单基本信息BindingSource.DataSource = this.dataSetStock;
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

                MessageBox.Show(this, strInfo, "装载供货商供货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Every outcome returns to the 750 summary width.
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
       
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Moving back from a bill (2) gives 1 and restores the 1010 viewer in a 1020 form;
            // moving back from supplier detail (1) gives 0 and the 750 width.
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

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Shows a fixed notice only.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton, so Escape ends here as well.
            Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // x becomes a form coordinate by adding the button's Left; y stays relative to the
            // button.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 px right of and below the last recorded position and shows the Alt
            // shortcut matching the button's mnemonic; MouseLeave hides it. Help, Close and
            // button1 repeat this pattern.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;

            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();

        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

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
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {

            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;

            labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();

        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // For Close the recorded x is shifted a further 64 px left than for the other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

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
            // Same tracking as the print button, feeding button1_MouseHover.
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
    }
}
