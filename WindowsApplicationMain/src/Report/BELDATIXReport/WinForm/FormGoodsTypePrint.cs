/*
 * Shows a purchase summary grouped by goods category in a local RDLC report viewer and lets the
 * user drill down through three further levels: the detail of one category, the detail of one
 * goods name, and a single purchase slip with its lines. The view button loads the top summary for
 * the chosen date range and category grade. Each drill-through click reads which parameters the
 * target report declares to decide the level, loads matching rows from the server through
 * ClassReport, copies them into the typed dataset that report expects and attaches them as a
 * report data source. The shared field grade records the current level, and the back, resize and
 * print handlers read it to pick the 750 or 1010 viewer width and the print call. The first
 * activation loads the partner list that the slip level later searches for supplier phone and
 * address, and setposition re-lays the top row after every change to the viewer's position or
 * width.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// 商品类别进货汇总 打印
    /// </summary>
    public partial class FormGoodsTypePrint : Form
    {
        #region 初始化变量
        /// <summary>
        /// 用于保存获取到的明细数据
        /// </summary>
        private DataSet[] tempDS = new DataSet[3];
        /// <summary>
        /// 保存提取的进货汇总数据
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// 保存提取的进货汇总数据
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// 保存提取的商品类别下聚汇总数据
        /// </summary>
        private DataSet DS1 = new DataSet();
        /// <summary>
        /// 保存提取的商品进货明细数据
        /// </summary>
        private DataSet DS2 = new DataSet();
        /// <summary>
        /// 保存提取的进货单详细信息数据
        /// </summary>
        private DataSet DS3 = new DataSet();

        /// <summary>
        /// 对整张进货单的一个整体的描述信息行
        /// </summary>
        DataRow[] tempDRS;

        /// <summary>
        /// Cleared on the first Activated event so that the partner list is loaded once, not each
        /// time the form is activated again, for example after a message box closes.
        /// </summary>
        bool FirstActived = true;

        /// <summary>
        /// Set to 0 when the view button loads the top summary, set to 1, 2 or 3 by the
        /// drill-through handler from the target report's parameters, and lowered by one on each
        /// back click.
        /// </summary>
        int grade;   //当前查看的是什么等级,1为查看商品类别下采汇总信息，2为查看商品进货明细信息，3为查看进货单详细信息

        //记录鼠标的当前位置
        int MouseX, MouseY;
        #endregion

        #region 窗口初始化
        /// <summary>
        /// 构造函数，初始化窗体
        /// </summary>
        public FormGoodsTypePrint()
        {
            // The designer builds every control first; the code below then places the viewer and
            // the top row before the form is first shown.
            InitializeComponent();

            this.Text = "商品类别进货汇总表";

            // The top summary uses a 750-pixel viewer, centred when the form is wider: for a
            // 1020-wide form the left edge is (1020 - 750) / 2 = 135, while a form no wider than
            // the viewer gets a fixed left margin of 10.
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
            else { reportViewer.Left = 10; }
            // Top 33 leaves room for the row of date pickers and buttons above the viewer, and the
            // height keeps 70 pixels of the form's height for that row and the window frame.
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            // setposition aligns the top row to the viewer's new edges, so it has to run after the
            // viewer has been placed.
            setposition();
        }
        /// <summary>
        /// 单击"返回"时将重新初始化窗口
        /// </summary>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            // The viewer has already gone back to the parent report; grade is lowered to match it,
            // so back from a slip (3) gives 2 and back from a goods detail (2) gives 1.
            grade--;
            // Level 2 is the only level shown in the wide 1010 viewer, so the form is widened to
            // 1020 as well, which leaves 5 pixels on each side after centring.
            if (grade == 2)
            {
                reportViewer.Width = 1010;
                this.Width = 1020;
            }
            else
                reportViewer.Width = 750;

            if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
            else { reportViewer.Left = 10; }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            setposition();
        }
        /// <summary>
        /// 主窗口导入时初始化
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // KeyPreview lets the form's KeyDown handler see keys before the focused control does,
            // so Enter is turned into Tab on every control of the form.
            this.KeyPreview = true;
            int tempyear = DateTime.Now.Year;
            int tempmonth = DateTime.Now.Month;
            // The start date defaults to the first day of the current month, built as text in
            // year/month/01 form and parsed with the current culture.
            string tempstr1 = tempyear.ToString("0000") + "/" + tempmonth.ToString("00") + "/01";
            DateTime temptime1 = DateTime.Parse(tempstr1);
            DT1.Value = temptime1;
            // The end date defaults to the last day of the current month, found as the first day
            // of the next month minus one day. In month 12, tempmonth2 becomes 13, wraps to 1 and
            // the year is raised, so the first of the next January less one day gives the 31st of
            // December.
            int tempmonth2 = tempmonth + 1;
            if (tempmonth2 > 12)
            {
                tempmonth2 = 1;
                tempyear++;
            }
            string tempstr2 = tempyear.ToString("0000") + "/" + tempmonth2.ToString("00") + "/01";
            DateTime temptime2 = DateTime.Parse(tempstr2);
            // The invariant culture uses the Gregorian calendar, so AddDays steps back exactly one
            // calendar day whatever the user's culture is.
            System.Globalization.Calendar tempcalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime temptime3 = tempcalendar.AddDays(temptime2, -1);
            DT2.Value = temptime3;

            // The viewer stays disabled until the view button has loaded data; btnprint_Click
            // checks this flag before printing.
            this.reportViewer.Enabled = false;

            // The top report declares these four header parameters; the date range text writes
            // year, month and day without zero padding.
            Microsoft.Reporting.WinForms.ReportParameter[] tempRPS = new Microsoft.Reporting.WinForms.ReportParameter[4];            
            tempRPS[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // ClassUserInfo is built from the logged-in user's info string and supplies the staff
            // name printed as the operator.
            ClassLibraryUserInfo.ClassUserInfo tempUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", tempUser.StaffName);
            string rangeDate = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            tempRPS[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", rangeDate);
            tempRPS[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            
            this.reportViewer.LocalReport.SetParameters(tempRPS);
            // Renders the report shell with only the header parameters, before any rows have been
            // loaded.
            this.reportViewer.RefreshReport();
        }
        /// <summary>
        /// 单击"打印"-调出打印对话框
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // Printing works only after a view has enabled the viewer; the print button itself is
            // enabled only by the view button.
            if (reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport tempPrint = new ClassLibraryCommon.PrintReport();
                // The goods detail level (grade 2) is the wide report and goes through the
                // two-argument printReport overload; all other levels use the one-argument call.
                if (grade != 2)
                    tempPrint.printReport(reportViewer.LocalReport);
                else
                    tempPrint.printReport(reportViewer.LocalReport, 0);
            }
        }
        /// <summary>
        /// 改变大小的时候，将调整界面布局
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // While at level 2, a form in the normal window state is held at 1020 wide so the 1010
            // viewer still fits; maximised and minimised windows keep their size.
            if (grade == 2 && this.WindowState == FormWindowState.Normal)
                this.Width = 1020;

            // Re-centres the viewer with the same rule as the constructor and fits its height to
            // the new form height before moving the top row.
            if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
            else { reportViewer.Left = 10; }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        /// <summary>
        /// 钻取数据
        /// </summary>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            // tempstr receives the value passed from the clicked cell (category, goods name or
            // slip number) and tempstr1 receives any error text returned by the loaders.
            string tempstr = "";
            string tempstr1 = "";
            // The wait message is created here for every level but is shown only once that level's
            // date range check has passed.
            ClassLibraryCommon.ClassWaitMessage tempWM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            //首先判断此时应该提取的数据
            Microsoft.Reporting.WinForms.LocalReport localReport = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            // The drill-through target is told apart by the parameters its report declares, not by
            // its name: a report declaring 商品类别 is the category detail, one declaring 商品名称 is the
            // goods detail, and one declaring 单号 is the slip.
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection rpic = localReport.GetParameters();
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo rpi in rpic)
            {
                // The category detail report takes the same four header parameters as the top
                // report plus the chosen category, so all five are set in one SetParameters call.
                if (rpi.Name == "商品类别")
                {
                    grade = 1;
                    tempstr = rpi.Values[0];

                    Microsoft.Reporting.WinForms.ReportParameter[] tempRPS = new Microsoft.Reporting.WinForms.ReportParameter[5];
                    tempRPS[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品类别", tempstr);
                    tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo tempUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    tempRPS[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", tempUser.StaffName);
                    string rangeDate = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                    tempRPS[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", rangeDate);
                    tempRPS[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    localReport.SetParameters(tempRPS);
                }

                // The goods detail is the wide report, so the form grows to 1020 here; break ends
                // the loop so no parameter declared after this one can change grade again.
                if (rpi.Name == "商品名称")
                {
                    grade = 2;
                    tempstr = rpi.Values[0];
                    Microsoft.Reporting.WinForms.ReportParameter[] tempRPS = new Microsoft.Reporting.WinForms.ReportParameter[5];
                    tempRPS[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品名称", tempstr);
                    tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo tempUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    tempRPS[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", tempUser.StaffName);
                    string rangeDate = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                    tempRPS[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", rangeDate);
                    tempRPS[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    localReport.SetParameters(tempRPS);

                    this.Width = 1020;
                    break;
                }

                // For a slip only its number is captured here; its nineteen parameters depend on
                // the loaded slip rows and are filled in case 3.
                if (rpi.Name == "单号")
                {
                    grade = 3;
                    tempstr = rpi.Values[0];
                }
            }

            // Every level checks the dates again and loads its rows for the same DT1 to DT2 range
            // the top summary used, narrowed by the value in tempstr.
            switch (grade)
            {
                case 1:   //商品类别汇总
                    DateTime tempdt3 = DT1.Value;
                    DateTime tempdt4 = DT2.Value;
                    // The end becomes midnight after the chosen end day. With a start on the 5th
                    // and an end on the 3rd, the end turns into midnight on the 4th, which is
                    // earlier than the start, so the message is shown and nothing is loaded.
                    tempdt4 = tempdt4.Date.AddDays(1);
                    if (tempdt4 < tempdt3)
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    else
                    {
                        tempWM.Show();
                        // LoadStockDetailtByType fills DS1 for the chosen category; when it
                        // returns false its error text arrives in tempstr1 and is shown instead.
                        if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailtByType(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, tempdt3, tempdt4, tempstr, ref DS1, ref tempstr1))
                        {
                            if (DS1.Tables[0].Rows.Count >= 0)
                            {
                                // Clone gives an empty copy of the DataSetStockDetail schema. Rows
                                // are copied column by column by position, so DS1's first table
                                // needs at least as many columns as the typed table, in the same
                                // order.
                                DataSetStockDetail tempDSSD = new DataSetStockDetail();
                                tempDS[2] = tempDSSD.Clone();
                                tempDS[2].Clear();
                                for (int i = 0; i < DS1.Tables[0].Rows.Count; i++)
                                {
                                    DataRow tempDR = tempDS[2].Tables[0].NewRow();
                                    for (int j = 0; j < tempDS[2].Tables[0].Columns.Count; j++)
                                    {
                                        tempDR[j] = DS1.Tables[0].Rows[i][j];
                                    }
                                    tempDS[2].Tables[0].Rows.Add(tempDR);
                                }

                                // The data source is added to the drill-through report taken from
                                // the event, not to the main viewer's top report; its name has to
                                // match the dataset name inside that report definition.
                                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetStockDetail_商品进货信息", tempDS[2].Tables[0]));

                                tempWM.Hide();
                            }
                            else
                            {
                                tempWM.Hide();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            tempWM.Hide();
                            MessageBox.Show(this, tempstr1, "装载商品进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Switches back to the narrow 750 layout only when the viewer is currently
                        // at some other width.
                        if (reportViewer.Width != 750)
                        {
                            reportViewer.Width = 750;
                            if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
                            else { reportViewer.Left = 10; }
                            reportViewer.Top = 33;
                            reportViewer.Height = this.Height - 70;

                            setposition();
                        }
                    }
                    break;
                case 2:   //商品名称汇总
                    DateTime tempdt = DT1.Value;
                    DateTime tempdt2 = DT2.Value;
                    tempdt2 = tempdt2.Date.AddDays(1);
                    if (tempdt2 < tempdt)
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    else
                    {
                        tempWM.Show();
                        // Same pattern as case 1, but filtered by goods name into DS2 and copied
                        // into slot 0 of tempDS; both levels feed the same report dataset name.
                        if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailtByGoodsName(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, tempdt, tempdt2, tempstr, ref DS2, ref tempstr1))
                        {
                            if (DS2.Tables[0].Rows.Count >= 0)
                            {
                                DataSetStockDetail tempDSSD = new DataSetStockDetail();
                                tempDS[0] = tempDSSD.Clone();
                                for (int i = 0; i < DS2.Tables[0].Rows.Count; i++)
                                {
                                    DataRow tempDR = tempDS[0].Tables[0].NewRow();
                                    for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                                    {
                                        tempDR[j] = DS2.Tables[0].Rows[i][j];
                                    }
                                    tempDS[0].Tables[0].Rows.Add(tempDR);
                                }

                                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetStockDetail_商品进货信息", tempDS[0].Tables[0]));

                                tempWM.Hide();
                            }
                            else
                            {
                                tempWM.Hide();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            tempWM.Hide();
                            MessageBox.Show(this, tempstr1, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // Unlike case 1 the wide layout is applied every time; with the form at
                        // 1020 the viewer's left edge becomes (1020 - 1010) / 2 = 5.
                        reportViewer.Width = 1010;
                        if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
                        else { reportViewer.Left = 10; }
                        reportViewer.Top = 33;
                        reportViewer.Height = this.Height - 70;

                        setposition();
                    }
                    break;
                case 3: //进货单钻到底部
                    DateTime tempdt5 = DT1.Value;
                    DateTime tempdt6 = DT2.Value;
                    tempdt6 = tempdt6.Date.AddDays(1);
                    if (tempdt6 < tempdt5)
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                    {
                        tempWM.Show();
                        // LoadStockDetailt takes no slip number: it loads every purchase detail
                        // row in the date range into DS3, and the rows of the clicked slip are
                        // picked out by 进货单编号 below.
                        if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, tempdt5, tempdt6, ref DS3, ref tempstr1))
                        {
                            tempWM.Hide();
                            //向报表传递参数
                            Microsoft.Reporting.WinForms.ReportParameter[] tempRPS = new Microsoft.Reporting.WinForms.ReportParameter[19];

                            // Each matching row is one line of the slip; the first row also
                            // supplies the slip-wide header values such as date, supplier, amount
                            // and handler, read by column position.
                            tempDRS = DS3.Tables[0].Select("进货单编号='" + tempstr + "'");
                            if (tempDRS.Length > 0)
                            {
                                // All nineteen entries of tempRPS are filled on every path below
                                // before SetParameters is called.
                                tempRPS[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                                //记录单类型
                                if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                {
                                    tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                                }
                                else
                                {
                                    tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "（退货）");
                                }
                                tempRPS[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempDRS[0][2].ToString());
                                tempRPS[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户", (string)tempDRS[0][8]);
                                tempRPS[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                                //供货商
                                tempRPS[5] = new Microsoft.Reporting.WinForms.ReportParameter("供货商名称", (string)tempDRS[0][4]);
                                // Phone and address come from the partner list loaded on first
                                // activation. Single quotes in the supplier name are doubled so
                                // the Select filter stays a valid string literal; a supplier that
                                // is not found, or a null field, gives empty text.
                                DataRow[] tempDRStemp = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                                if (tempDRStemp.Length > 0)
                                {
                                    if (tempDRStemp[0]["联系电话"] != DBNull.Value)
                                        tempRPS[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", (string)tempDRStemp[0]["联系电话"]);
                                    else
                                        tempRPS[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                                    if (tempDRStemp[0]["邮政地址"] != DBNull.Value)
                                        tempRPS[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", (string)tempDRStemp[0]["邮政地址"]);
                                    else
                                        tempRPS[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                                }
                                else
                                {
                                    tempRPS[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                                    tempRPS[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                                }

                                //金额
                                if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][5].ToString()))
                                {
                                    tempRPS[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));
                                    if (tempDRS[0][5] == DBNull.Value)
                                        tempRPS[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                                    else
                                        tempRPS[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempDRS[0][5].ToString());
                                }
                                else
                                {
                                    tempRPS[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                                    tempRPS[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                                }

                                //结算状态
                                string jiesuanzhuangtai = "";
                                string str1 = "";   //应收款
                                string str2 = "";   //实收款
                                // The amount due (column 5) and the amount paid (column 7) are
                                // compared as absolute values: a leading minus is cut off before
                                // formatting, so a return slip with negative totals is judged the
                                // same way as a purchase.
                                if (tempDRS[0][5] != DBNull.Value)
                                {
                                    if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                        str1 = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                                    else
                                        str1 = tempDRS[0][5].ToString();
                                    str1 = ClassLibraryCommon.Money.getMoneyFormatString(str1);
                                }
                                if (tempDRS[0][7] != DBNull.Value)
                                {
                                    if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                        str2 = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                    else
                                        str2 = tempDRS[0][7].ToString();
                                    str2 = ClassLibraryCommon.Money.getMoneyFormatString(str2);
                                }
                                // s1 is due minus paid, with an empty side read as 0. Due -500 and
                                // paid -300 become 500 and 300, giving 200, so a 进货 slip shows 300
                                // paid and 200 unpaid; when paid exceeds due, s1 is negative and
                                // is flipped to show the overpaid part.
                                decimal s1 = decimal.Parse(str1 == "" ? "0" : str1) - decimal.Parse(str2 == "" ? "0" : str2);  //欠款数
                                if (s1 == 0)
                                    jiesuanzhuangtai = "已结算";
                                else if (s1 > 0)
                                {
                                    if (tempDRS[0][3].ToString().Equals("进货"))
                                        jiesuanzhuangtai = "实付货款: " + str2 + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(s1.ToString());
                                    else
                                        jiesuanzhuangtai = "已收货款: " + str2 + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(s1.ToString());
                                }
                                else
                                {
                                    s1 = s1 * (-1);
                                    if (tempDRS[0][3].ToString().Equals("进货"))
                                        jiesuanzhuangtai = "实付货款: " + str2 + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(s1.ToString());
                                    else
                                        jiesuanzhuangtai = "已收货款: " + str2 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(s1.ToString());
                                }
                                tempRPS[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", jiesuanzhuangtai);

                                // Column 17 is the slip remark, while the phone and address
                                // parameters come from the system settings of the company, not
                                // from the slip.
                                tempRPS[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", tempDRS[0][17].ToString());
                                tempRPS[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                tempRPS[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                ClassLibraryUserInfo.ClassUserInfo tempUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                tempRPS[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", tempUser.StaffName);//制单
                                // The placeholder handler name 未知经手人 is printed as blank text.
                                if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                                    tempRPS[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                                else
                                    tempRPS[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)tempDRS[0][9]);//经手人;
                                tempRPS[16] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)tempDRS[0][3]);   //进货或销售
                                tempRPS[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号", tempstr);

                                // The account label reads 付款 when column 3 is 进货 and 收款 for any
                                // other value.
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                    tempRPS[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                                else
                                    tempRPS[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");

                                // The parameters go to the drill-through report instance from the
                                // event; the main viewer's top report keeps its own.
                                localReport.SetParameters(tempRPS);

                                //明细
                                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD tempDSJHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                                // Slip lines are copied field by field by column name into a
                                // DataSetJHD clone, so other columns in DS3 are left out, and a
                                // null line number is stored as 0.
                                tempDS[1] = tempDSJHD.Clone();
                                for (int i = 0; i < tempDRS.Length; i++)
                                {
                                    DataRow tempDR = tempDS[1].Tables[0].NewRow();
                                    tempDR["用户编号"] = tempDRS[i]["用户编号"];
                                    tempDR["进货单编号"] = tempDRS[i]["进货单编号"];
                                    if (tempDRS[i]["单内序号"] == DBNull.Value)
                                        tempDR["单内序号"] = 0;
                                    else
                                        tempDR["单内序号"] = tempDRS[i]["单内序号"];
                                    tempDR["商品名称"] = tempDRS[i]["商品名称"];
                                    tempDR["计量单位"] = tempDRS[i]["计量单位"];
                                    tempDR["进货单价"] = tempDRS[i]["进货单价"];
                                    tempDR["进货数量"] = tempDRS[i]["进货数量"];
                                    tempDR["金额"] = tempDRS[i]["金额"];
                                    tempDR["仓库"] = tempDRS[i]["仓库"];
                                    tempDR["备注"] = tempDRS[i]["备注"];
                                    tempDS[1].Tables[0].Rows.Add(tempDR);
                                }
                                // The name has to match the dataset name declared in the slip
                                // report definition.
                                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                            }
                            else
                            {
                                // When no row carries the slip number only a message is shown and
                                // no data source is attached.
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {
                            tempWM.Hide();
                            // On a load failure the main viewer's data sources are cleared before
                            // the error text is shown.
                            reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, tempstr1, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }

                        // The slip report uses the narrow 750 layout, centred with the same rule
                        // as the other levels.
                        reportViewer.Width = 750;
                        if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
                        else { reportViewer.Left = 10; }
                        reportViewer.Top = 33;
                        reportViewer.Height = this.Height - 70;
                        setposition();
                    }
                    break;
            }
        }
        #endregion

        #region 响应单击按钮事件
        /// <summary>
        /// 单击"打印"按钮支持快捷键
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // The cursor's X is converted to form coordinates by adding the button's left edge; Y
            // stays relative to the button, which sits near the form top at Top 4.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // The key tip appears 20 pixels right of and below the last cursor position: with
            // btnprint at Left 500 and the cursor at X 10 inside it, MouseX is 510 and the tip's
            // left edge is 530.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 单击"帮助"按钮支持快捷键
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注星河网站。");
        }
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        ///单击"退出"按钮支持快捷键
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The designer also sets this button as the form's CancelButton, so pressing Esc
            // closes the form the same way.
            this.Close();
        }
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64 pixels move the tip to the left, since the close button sits at the
            // right end of the top row and the tip opens to the right of the cursor.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// 单击"查看"按钮支持快捷键
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // The grade combo is a fixed drop-down list of 1 to 5 that is set to 5 on first
            // activation, so empty text means no grade is selected.
            if (comboBoxTypeGrade.Text == "")
            {
                MessageBox.Show(this, "请先选择要查看到的商品分类等级", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Viewing starts a fresh top-level summary: printing becomes possible and grade
                // goes back to 0.
                btnprint.Enabled = true;
                grade = 0;//置初始值
                // Reset returns the viewer to an empty local report and drops any drill-through
                // state, so the binding source, data source and embedded report name are set again
                // below in the same way as the designer does.
                this.reportViewer.Reset();

                Microsoft.Reporting.WinForms.ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource();

                ((System.ComponentModel.ISupportInitialize)(this.商品类别进货信息BindingSource)).BeginInit();
                ((System.ComponentModel.ISupportInitialize)(this.dataSetStockType)).BeginInit();
                this.SuspendLayout();
                // 商品类别进货信息BindingSource
                this.商品类别进货信息BindingSource.DataMember = "商品类别进货信息";
                this.商品类别进货信息BindingSource.DataSource = this.dataSetStockType;
                // dataSetStockType
                this.dataSetStockType.DataSetName = "DataSetStockType";
                this.dataSetStockType.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

                rds.Name = "DataSetStockType_商品类别进货信息";
                rds.Value = this.商品类别进货信息BindingSource;
                this.reportViewer.LocalReport.DataSources.Add(rds);
                this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportGoodsType.rdlc";

                ((System.ComponentModel.ISupportInitialize)(this.商品类别进货信息BindingSource)).EndInit();
                ((System.ComponentModel.ISupportInitialize)(this.dataSetStockType)).EndInit();
                this.ResumeLayout(false);

                this.reportViewer.Enabled = true;

                // The same four header parameters as in the Load handler, rebuilt because Reset
                // cleared them.
                Microsoft.Reporting.WinForms.ReportParameter[] tempRPS = new Microsoft.Reporting.WinForms.ReportParameter[4];
                tempRPS[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassLibraryUserInfo.ClassUserInfo tempUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                tempRPS[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", tempUser.StaffName);
                string rangeDate = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
                tempRPS[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", rangeDate);
                tempRPS[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());

                this.reportViewer.LocalReport.SetParameters(tempRPS);

                string tempstr1;
                tempstr1 = "";

                DateTime tempdt = DT1.Value;
                DateTime tempdt2 = DT2.Value;
                // Same range rule as the drill-through levels; on a bad range the viewer is left
                // without any data source.
                tempdt2 = tempdt2.Date.AddDays(1);
                if (tempdt2 < tempdt)
                {
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                else
                {
                    ClassLibraryCommon.ClassWaitMessage tempWM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    tempWM.Show();

                    //装载进货汇总数据
                    if (ClassLibraryOperation.Report.ClassReport.LoadStockTypeList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                        int.Parse(comboBoxTypeGrade.Text), tempdt, tempdt2, ref DS0, ref tempstr1))
                    {
                        if (DS0.Tables[0].Rows.Count >= 0)
                        {
                            DataSetStockType tempDSSD = new DataSetStockType();
                            // Rows are copied by column name from the server result into a clone
                            // of the typed schema, so DS0 needs every column of the typed table,
                            // in any order, and any other columns are left out.
                            DS = tempDSSD.Clone();

                            for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                            {
                                DataRow tempDR = DS.Tables[0].NewRow();
                                for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                                {
                                    tempDR[DS.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][DS.Tables[0].Columns[j].ColumnName];
                                }
                                DS.Tables[0].Rows.Add(tempDR);
                            }

                            // The copy replaces the field the binding source was built on, so the
                            // binding source is pointed at the new object on the next line;
                            // without that it would keep reading the old one.
                            dataSetStockType = (DataSetStockType)DS.Copy();//报表控件Reporter需要此对象为DataSetStockType类型

                            //绑定数据到报表控件
                            this.商品类别进货信息BindingSource.DataSource = dataSetStockType;
                            // RefreshReport renders the top summary with the newly bound rows.
                            this.reportViewer.RefreshReport();
                            tempWM.Hide();
                        }

                        else
                        {
                            tempWM.Hide();
                            // With no data the top report is left without a data source before the
                            // message is shown.
                            this.reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        tempWM.Hide();
                        // On a load failure the data sources are cleared and the loader's error
                        // text is shown.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, tempstr1, "装载商品进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }

                    // The top summary always returns to the narrow 750 layout.
                    reportViewer.Width = 750;
                    if (this.Width > reportViewer.Width) { reportViewer.Left = (this.Width - reportViewer.Width) / 2; }
                    else { reportViewer.Left = 10; }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;
                    setposition();
                }
            }
        }
        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }
        private void button1_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            // Same position tracking as the other buttons, feeding the tip placement in
            // button1_MouseHover.
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        #endregion

        #region 响应非按钮控件事件
        /// <summary>
        /// 改变控件的按钮同时，调整其他控件的位置
        /// </summary>
        private void setposition()
        {
            // The top row is aligned to the viewer: the close button's right edge meets the
            // viewer's right edge, with help and print each 6 pixels further left. With the viewer
            // at Left 135 and width 750, close sits at 135 + 750 - 88 = 797, help at 703 and print
            // at 609.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;

            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            // From the viewer's left edge the labels, date pickers, grade combo and view button
            // follow each other 4 pixels apart; labels sit at Top 9, 5 pixels below the inputs at
            // Top 4.
            label1.Top = 9;
            label1.Left = reportViewer.Left;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 4;

            label2.Left = DT1.Left + DT1.Width + 4;
            label2.Top = label1.Top;
            DT2.Top = 4;

            DT2.Left = label2.Left + label2.Width + 4;

            labelTypeGrade.Top = 9;
            labelTypeGrade.Left = DT2.Left + DT2.Width + 4;
            comboBoxTypeGrade.Top = 4;
            comboBoxTypeGrade.Left = labelTypeGrade.Left + labelTypeGrade.Width + 4;

            button1.Left = comboBoxTypeGrade.Left + comboBoxTypeGrade.Width + 4;
            button1.Top = 4;
        }
        /// <summary>
        /// 响应Enter键
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control as Tab would; this relies on the KeyPreview
            // set in the Load handler.
            if (e.KeyCode == Keys.Return)
                SendKeys.Send("{TAB}");
        }
        /// <summary>
        /// 当窗口激活时调用，防止窗口嵌套激活
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string tempstr = "";  //保存装载往来单位数据时返回的错误提示
                // The flag is cleared before the load starts, so an activation that happens while
                // the load runs does not start it again.
                FirstActived = false;
                // Refresh paints the form before the blocking load, so the wait message appears
                // over a drawn window.
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage tempWM = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                tempWM.Show();

                //装载往来单位数据
                comboBoxTypeGrade.SelectedItem = "5";
                // The grade combo defaults to 5 first. Bargainer.Load then fills the shared
                // partner list that slip drill-through searches for supplier phone and address; on
                // failure its error text comes back in tempstr and is shown.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref tempstr))
                {
                    tempWM.Hide();
                    MessageBox.Show(this, tempstr, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                tempWM.Hide();
            }
        }
        #endregion
    }
}
