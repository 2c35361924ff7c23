/*
 * Shows a sales-discount summary report for the date range picked in DT1 and DT2, lets the user
 * drill from the summary into one goods item's detail and from there into a single sales bill, and
 * prints whatever level is on screen. button1_Click fetches the summary rows into DS0 through
 * ClassReport.LoadSaleDiscount, copies them into a typed DataSetSaleDiscount with quantities made
 * positive, and rebinds the viewer. reportViewer_Drillthrough works out the target level from the
 * drill report's parameters. It then filters DS0 in memory for the goods detail, or for a bill
 * loads either POS detail or a management bill through drillToManageSaleBill. The fields grade and
 * currentReport record the level and are read by print, resize and back. Every path resizes the
 * viewer and then calls setposition, so the top row of buttons follows the viewer's edges.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation;
using ClassLibraryOperation.Report;
using ClassReport = ClassLibraryOperation.Report.ClassReport;
using ClassLibraryUserInfo;
using ClassLibraryMonitor;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormSaleDiscountPrint : Form
    {
        /// <summary>
        /// 报表需要使用的数据集
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Holds the rows from the last LoadSaleDiscount query. Drillthrough filters this set by
        /// goods name and by bill number, so drilling needs a query to have run first. The Load
        /// handler fills no data and keeps the viewer disabled until that query.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Receives one POS bill's detail from LoadPOSSaleDetailByID. It is read by column
        /// position: 0–6 for header values from the first row, 7–14 for line values on every row.
        /// </summary>
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Receives the sales list for the drill date range from LoadSaleList. It is used only to
        /// confirm that a bill number exists before drillToManageSaleBill runs.
        /// </summary>
        private DataSet DS1 = new DataSet();
        /// <summary>
        /// Rows picked out of DS0 or DS1 by a Select filter during a drillthrough; it is
        /// overwritten by each Select.
        /// </summary>
        private DataRow[] tempDRS;

        /// <summary>
        /// Cleared on the first Activated event, so the customer list load in
        /// FormStockPrint_Activated runs only once per form instance.
        /// </summary>
        private Boolean FirstActived = true;
        /// <summary>
        /// Takes the value 0 after a query, 1 at the goods detail and 2 at a bill. btnprint_Click
        /// picks its print overload from it, and reportViewer_Back decrements it.
        /// </summary>
        private int grade;//当前报表层级
        /// <summary>
        /// Name of the level currently shown. FormStockPrint_Resize forces a 1020 width for the
        /// goods detail and POS bill levels, and reportViewer_Back switches it between the summary
        /// and detail names.
        /// </summary>
        private string currentReport = "销售商品折扣汇总";
        /// <summary>
        /// Set only in reportViewer_Drillthrough, where they bound the LoadSaleList call.
        /// button1_Click declares locals with the same names, which hide these fields there.
        /// </summary>
        private DateTime BeginDate, EndDate;

        //控制热键绘图位置
        private int MouseX;
        /// <summary>
        /// Last pointer position. X is turned into form coordinates by adding the hovered button's
        /// Left, while Y stays relative to the button. The hover handlers place labelKeyTip 20
        /// pixels right of and below this point.
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSaleDiscountPrint()
        {
            // InitializeComponent must run first, because every line below reads or moves the
            // designer-created controls.
            InitializeComponent();
            this.Text = "销售货品折扣汇总表";
            // The summary viewer is 750 wide and centred. For a form 770 wide, Left = (770 - 750)
            // / 2 = 10; a form no wider than the viewer also gets Left 10.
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
            // Leaves 70 pixels of the form's height for the button row above the viewer and the
            // window frame.
            this.reportViewer.Height = this.Height - 70;
            // Must follow the viewer placement, since setposition lays the buttons out from the
            // viewer's Left and Width.
            setposition();
        }

        /// <summary>
        /// 装载报表参数、装载报表数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets FormStock_KeyDown see Enter before the focused control handles it.
            this.KeyPreview = true;
            int year, month, monthAfterNext;
            String DT1String, DT2String;
            DateTime DT2New;
            System.Globalization.Calendar calendar;
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            // Builds the first day of the current month as "yyyy/MM/01" text and parses it back
            // into a DateTime to set the start picker.
            DT1String = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime DT1Temp = DateTime.Parse(DT1String);
            this.DT1.Value = DT1Temp;
            // For month 12 the next month becomes 13, so it wraps to 1 and the year increases. The
            // first of January of the following year is then parsed, and one day is taken off to
            // get the last day of December.
            monthAfterNext = month + 1;
            if (monthAfterNext > 12)
            {
                monthAfterNext = 1;
                year++;
            }
            DT2String = year.ToString("0000") + "/" + monthAfterNext.ToString("00") + "/01";
            DateTime DT2Temp = DateTime.Parse(DT2String);
            // Stepping back one day from the first of the next month gives the last day of the
            // current month, whatever its length.
            calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DT2New = calendar.AddDays(DT2Temp, -1);
            this.DT2.Value = DT2New;
            // Stays disabled until button1_Click loads data. btnprint_Click checks this flag, and
            // btnprint itself starts disabled in the designer.
            this.reportViewer.Enabled = false;
            // Parameter names must match those declared in ReportSaleDiscount.rdlc. SetParameters
            // matches them by name, not by array position.
            Microsoft.Reporting.WinForms.ReportParameter[] para = new Microsoft.Reporting.WinForms.ReportParameter[4];
            para[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo objectUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", objectUserInfo.StaffName);
            // Year, month and day are joined without zero padding, so month 3 appears as "3", not
            // "03". The same text is rebuilt in the drillthrough and in button1_Click.
            string parameterDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day+
                            " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
            para[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", parameterDate);
            para[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(para);
            // Renders the summary layout with the designer-bound data set, which holds no rows
            // until button1_Click fills it.
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// 打印按钮实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // Printing does nothing until a query has enabled the viewer.
            if (this.reportViewer.Enabled)
            {
                PrintReport thePrint = new PrintReport();
                // At the goods detail level (grade 1), the two-argument printReport overload is
                // called with 0. The summary and bill levels use the single-argument overload.
                if(grade !=1)//不是打印明细
                    thePrint.printReport(this.reportViewer.LocalReport);
                else//打印明细
                    thePrint.printReport(this.reportViewer.LocalReport, 0);
            }
        }

        /// <summary>
        /// 窗体改变时，因为内部的控件无法根据窗体改变而自动移动，故添加redraw方法控制显示界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // The goods detail and POS bill layouts are wide. While the window is in Normal state,
            // every resize at those levels snaps the form width back to 1020.
            switch (currentReport)
            {
                case "POS端销售单":
                case "销售货品折扣明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;
            }
            // Centres the viewer at whatever width the current level set, then lines up the
            // buttons, the same as the constructor does.
            if (this.Width > reportViewer.Width)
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
        /// 报表钻取实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            // Filled by the parameter loop below: either the goods name or the bill number passed
            // by the drill action.
            string paraValue = "";
            string businessString = "";
            String errorInformation="";
            
            DataRow DR;

            // e.Report is the target report the viewer is about to show. Parameters and data
            // sources are set on it, while reportViewer.LocalReport still refers to the parent
            // report.
            Microsoft.Reporting.WinForms.LocalReport localReport = (Microsoft.Reporting.WinForms.LocalReport)e.Report;

            // The target is recognised by which parameter its rdlc declares. A 商品名称 parameter
            // means the goods detail, and 单号 means a single bill.
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection reportPara = localReport.GetParameters();
            // Created up front but shown only after the date-range check passes.
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");

            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo p in reportPara)
            {
                // The goods detail target gets all five parameters, including the drilled goods
                // name passed back. The break stops the loop, so a 单号 parameter met earlier in the
                // loop is overridden.
                if (p.Name == "商品名称")
                {
                    //记录层级
                    grade = 1;
                    // The first value the drill action supplied for the parameter.
                    paraValue = p.Values[0]; 
                    //给参数赋值
                    Microsoft.Reporting.WinForms.ReportParameter[] para = new Microsoft.Reporting.WinForms.ReportParameter[5];
                    para[0] = new Microsoft.Reporting.WinForms.ReportParameter("商品名称", paraValue);
                    para[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo objectUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", objectUserInfo.StaffName);
                    string parameterDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day +
                            " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
                    para[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", parameterDate);
                    para[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    localReport.SetParameters(para);
                    currentReport = "销售货品折扣明细";
                    this.Width = 1020;
                    break;
                }
                else if (p.Name == "单号")
                {
                    //记录层级
                    grade = 2;
                    paraValue = p.Values[0]; 
                }
            }

            // Case 1 builds the goods detail from the in-memory DS0. Case 2 checks the bill
            // against DS0 and then loads its detail from the server.
            switch (grade)
            {
                case 1:
                    // EndDate becomes midnight after DT2's day, so the whole end day is covered.
                    // For example, DT2 at 15:30 on day D gives EndDate 00:00 on D+1.
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    // Because EndDate is already past DT2, only a start on a later day than the
                    // end fails. The method then returns without giving the target report any data
                    // source.
                    if (EndDate < BeginDate)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    WaitMessage.Show();
                    DataSetSaleDiscount DataS1 = new DataSetSaleDiscount();

                    // Clone copies the typed schema without rows, giving an empty table shaped as
                    // the detail rdlc expects.
                    tempDS[0] = DataS1.Clone();
                    //从表中拿到查询所需的数据-------------------
                    tempDRS = DS0.Tables[0].Select("商品名称='" + paraValue.Replace("'", "''") + "'");
                    if (tempDRS.Length > 0)
                    {
                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            DR = tempDS[0].Tables[0].NewRow();
                            // Copies values by column position for each column of the typed table.
                            // This relies on DS0's columns coming in the same order as
                            // DataSetSaleDiscount's.
                            for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                            {
                                DR[j] = tempDRS[i][j];
                            }
                            // A quantity of -3 is stored as 3. A DBNull quantity becomes an empty
                            // string, and Decimal.Parse throws on it.
                            if (Decimal.Parse(DR["销售数量"].ToString()) < 0)
                            {
                                DR["销售数量"] = Decimal.Parse(DR["销售数量"].ToString()) * (-1);
                            }
                            tempDS[0].Tables[0].Rows.Add(DR);
                        }
                        // The name must equal the data set name declared in the detail rdlc, or
                        // the report cannot bind the rows.
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSaleDiscount_销售折扣表", tempDS[0].Tables[0]));
                        WaitMessage.Hide();
                    }
                    else
                    {
                        // No rows for this goods name: the target opens with parameters but
                        // without a data source.
                        WaitMessage.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information); 
                    }
                    // The detail layout gets a 1010-wide viewer. For a form 1020 wide, Left =
                    // (1020 - 1010) / 2 = 5.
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
                    // Same date handling and range check as case 1.
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        // Clears the parent viewer's data sources, not those of the drill target,
                        // before the message.
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    WaitMessage.Show();
                    // The drilled bill number is matched against 销售单编号 in the rows of the last
                    // summary query.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + paraValue + "'");
                    if (tempDRS.Length > 0)
                    {
                        //判断是否是POS端销售单----------------------------------
                        businessString = tempDRS[0]["业务类型"].ToString();
                        if (businessString.Substring(0, 2).Equals("PO"))
                        {
                            // Set before the load, so later resizes keep the wide form even if the
                            // POS load fails.
                            currentReport = "POS端销售单";
                            // Fills DS7 by reference. A false return leaves the reason in
                            // errorInformation.
                            if (ClassReport.LoadPOSSaleDetailByID(
                                        FormMain.SystemParameter.ServerAddress,
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue,
                                        ref DS7,
                                        ref errorInformation
                                        ))
                            {
                                // The first row supplies every header parameter by column index;
                                // the row set is assumed to repeat the header on each line.
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    //给参数赋值
                                    Microsoft.Reporting.WinForms.ReportParameter[] paraPOS = new Microsoft.Reporting.WinForms.ReportParameter[9];
                                    paraPOS[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    paraPOS[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    paraPOS[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    paraPOS[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    paraPOS[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    paraPOS[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    paraPOS[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    //会员卡：如果是会员卡字符少于8位默认置空
                                    if (DS7.Tables[0].Rows[0][6].ToString().Length < 8)
                                    {
                                        paraPOS[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                                    }
                                    if (!ClassData.IsValidNumber(DS7.Tables[0].Rows[0][6].ToString()))
                                    {
                                        paraPOS[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                                    }
                                    //单类型
                                    string tempBusinessString="";
                                    // Only the exact type "POS退货" adds the return marker; other
                                    // POS types leave 单类型 empty.
                                    if (businessString.Equals("POS退货"))
                                    {
                                        tempBusinessString = "(退货)";
                                    }
                                    paraPOS[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", tempBusinessString);
                                    //打印单号
                                    paraPOS[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);

                                    localReport.SetParameters(paraPOS);

                                    // Each DS7 row becomes one POS detail row. Columns 0 and 1 are
                                    // set to empty strings, and columns 2–9 take DS7 columns 7–14
                                    // in order.
                                    DataSetPOSSaleDetail DataS5 = new DataSetPOSSaleDetail();
                                    tempDS[1] = DataS5.Clone();
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        DR = tempDS[1].Tables[0].NewRow();
                                        DR[0] = "";
                                        DR[1] = "";
                                        DR[2] = DS7.Tables[0].Rows[i][7];
                                        DR[3] = DS7.Tables[0].Rows[i][8];
                                        DR[4] = DS7.Tables[0].Rows[i][9];
                                        DR[5] = DS7.Tables[0].Rows[i][10];
                                        DR[6] = DS7.Tables[0].Rows[i][11];
                                        DR[7] = DS7.Tables[0].Rows[i][12];
                                        DR[8] = DS7.Tables[0].Rows[i][13];
                                        DR[9] = DS7.Tables[0].Rows[i][14];
                                        tempDS[1].Tables[0].Rows.Add(DR);
                                    }
                                    // The name must match the POS detail rdlc's data set name.
                                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    WaitMessage.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                // Hide is called on this path as well, so the wait message is gone
                                // whichever inner branch ran.
                                WaitMessage.Hide();
                            }
                            else
                            {
                                // On a failed POS load, the parent's data sources are cleared and
                                // the server's error text is shown.
                                WaitMessage.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, errorInformation, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        else
                        {
                            //取得管理端销售信息列表
                            if (ClassReport.LoadSaleList(
                                        FormMain.SystemParameter.ServerAddress,
                                        FormMain.SystemParameter.UserInfoString,
                                        BeginDate,
                                        EndDate,
                                        ref DS1,
                                        ref errorInformation
                                        ))
                            {
                                //从表中拿到查询所需的数据-------------------
                                tempDRS = DS1.Tables[0].Select("销售单编号='" + paraValue + "'");
                                // The bill must appear in that list, not only in DS0, before
                                // drillToManageSaleBill sets the target's parameters and data.
                                if (tempDRS.Length > 0)
                                {
                                    // This name is not one of the Resize special cases, so the
                                    // form width is left free at this level.
                                    currentReport = "管理端销售单";
                                    drillToManageSaleBill(localReport, paraValue);
                                    WaitMessage.Hide();
                                }
                                else
                                {
                                    WaitMessage.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                            }
                            else
                            {
                                WaitMessage.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, errorInformation, "装载销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                        
                    }
                    else
                    {
                        // The bill number was not in DS0, so nothing is loaded and the target
                        // opens without data.
                        WaitMessage.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    WaitMessage.Hide();
                    // All bill layouts use the same 750-wide viewer as the summary.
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
        /// <summary>
        /// 装载管理端销售单的详细信息
        /// </summary>
        /// <param name="localReport">钻取出的报表</param>
        /// <param name="paraValue">销售单编号</param>
        private void drillToManageSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            // Loads one management-side bill with LoadSaleBillBYID and fills all 23 bill-report
            // parameters plus its line table. Header values come from the first row, and line
            // values from every row. A bill with no rows still gets blank parameters and an empty
            // table so the target can render. A failed load only shows a message and sets nothing
            // on the report.
            string errorInformation = "";

            #region 销售单详细信息
            DataSet DS5 = new DataSet();
            // True when the customer name looks like a member card number. This decides whether
            // the member list or the customer list is searched, and how the phone text is built.
            bool is会员 = false;
            if (ClassReport.LoadSaleBillBYID(
                FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref DS5,
                ref errorInformation))
            {
                if (DS5.Tables[0].Rows.Count > 0)
                {
                    //给参数赋值
                    Microsoft.Reporting.WinForms.ReportParameter[] para3 = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    para3[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para3[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", DS5.Tables[0].Rows[0]["销售日期"].ToString());
                    para3[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", DS5.Tables[0].Rows[0]["货款收款账户"].ToString());
                    para3[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    para3[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", DS5.Tables[0].Rows[0]["仓库"].ToString());
                    para3[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", DS5.Tables[0].Rows[0]["顾客"].ToString());
                    errorInformation = "";
                    DataRow[] DRcustom = null;
                    #region 顾客详细信息
                    //不管是不是CustomerName都要判断会员的问题
                    if (FormMain.Bargainer.Load(
                            "%",
                            "是",
                            "%",
                            "%",
                            ref errorInformation)
                            &&
                            FormMain.MemberBaseInfo.Load(
                            ref errorInformation)
                            )
                    {
                        // A name of at least 8 characters that IsValidNumber accepts is treated as
                        // a member card. For example, "12345678" goes to the member list, while a
                        // shorter name goes to the customer list.
                        if (DS5.Tables[0].Rows[0]["顾客"].ToString().Length >= 8)
                        {
                            if (ClassData.IsValidNumber(DS5.Tables[0].Rows[0]["顾客"].ToString()))
                            {
                                is会员 = true;
                                DRcustom = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + DS5.Tables[0].Rows[0]["顾客"].ToString() + "'");
                            }
                        }
                        if (!is会员)
                        {
                            DRcustom = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + DS5.Tables[0].Rows[0]["顾客"].ToString() + "'");
                        }
                        // DRcustom always holds a result here, because the customer-list Select
                        // runs whenever the member branch did not.
                        if (DRcustom.Length > 0)
                        {
                            if(is会员)
                            {
                                // A member's phone is the landline, a space, then the mobile,
                                // skipping either when DBNull. With only a mobile present, just
                                // the mobile is shown.
                                string strPhone = "";
                                if(DRcustom[0]["联系电话"]!=System.DBNull.Value)
                                    {strPhone +=DRcustom[0]["联系电话"].ToString()+" ";}
                                if(DRcustom[0]["手机电话"]!=System.DBNull.Value)
                                    {strPhone +=DRcustom[0]["手机电话"].ToString();}
                                para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", strPhone);
                            }
                            else if (DRcustom[0]["联系电话"] == System.DBNull.Value)
                            {
                                para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                            }
                            else
                                para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", DRcustom[0]["联系电话"].ToString());
                            // The address is empty when 邮政地址 is DBNull, for members and other
                            // customers alike.
                            if (DRcustom[0]["邮政地址"] == System.DBNull.Value)
                            {
                                para3[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                            }
                            else
                                para3[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", DRcustom[0]["邮政地址"].ToString());
                        }
                        else
                        {
                            para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                            para3[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                        para3[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    }
                    #endregion
                    // The spelled-out amount and the numeric amount are filled only when the total
                    // passes IsValidNumber; otherwise they are empty and "0".
                    if (ClassData.IsValidNumber(DS5.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        para3[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(DS5.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DS5.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            para3[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        else
                        {
                            para3[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", DS5.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        para3[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                        para3[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    }
                    string payState = "";

                    string tempTotalMoney="";
                    string tempRealTotalMoney = "";

                    // A leading minus is dropped so the amounts are handled as absolute values.
                    // For example, "-120.50" becomes "120.50" before Money.getMoneyFormatString
                    // formats it.
                    if (DS5.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (DS5.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            tempTotalMoney = DS5.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DS5.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else{tempTotalMoney = DS5.Tables[0].Rows[0]["总金额"].ToString();}
                        tempTotalMoney = Money.getMoneyFormatString(tempTotalMoney);
                    }                   
                    if (DS5.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (DS5.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            tempRealTotalMoney = DS5.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DS5.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else { tempRealTotalMoney = DS5.Tables[0].Rows[0]["收款金额"].ToString(); }
                        tempRealTotalMoney = Money.getMoneyFormatString(tempRealTotalMoney);
                    }
                    // An amount left empty by a DBNull counts as 0.
                    Decimal moneyGapTemp = Decimal.Parse(tempTotalMoney == "" ? "0" : tempTotalMoney) - Decimal.Parse(tempRealTotalMoney == "" ? "0" : tempRealTotalMoney);
                    // The gap is the absolute total minus the absolute amount received. A return
                    // bill uses the paid wording, and every other type uses the received wording.
                    if (DS5.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        // Total 100 and received 80 give a gap of 20, shown as outstanding. Total
                        // 100 and received 130 give -30, which is flipped to 30 and shown as
                        // overpaid. A gap of 0 is shown as settled.
                        if (moneyGapTemp == 0)
                        {
                            payState = "已结清";
                        }
                        else if (moneyGapTemp > 0)
                        {
                            payState = "实付货款: " + tempRealTotalMoney + " " + "未付货款: " + Money.getMoneyFormatString(moneyGapTemp.ToString());
                        }
                        else
                        {
                            moneyGapTemp = moneyGapTemp * -1;
                            payState = "实付货款: " + tempRealTotalMoney + " " + "多付货款: " + Money.getMoneyFormatString(moneyGapTemp.ToString());
                        }
                    }
                    else
                    {
                        if (moneyGapTemp == 0)
                        {
                            payState = "已结清";
                        }
                        else if (moneyGapTemp > 0)
                        {
                            payState = "实收货款: " + tempRealTotalMoney + " " + "未收货款: " + Money.getMoneyFormatString(moneyGapTemp.ToString());
                        }
                        else
                        {
                            moneyGapTemp = moneyGapTemp * -1;
                            payState = "实收货款: " + tempRealTotalMoney + " " + "多收货款: " + Money.getMoneyFormatString(moneyGapTemp.ToString());
                        }
                    }
                    // Settlement text from the gap calculation above.
                    para3[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", payState);
                    para3[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", DS5.Tables[0].Rows[0]["备注"].ToString());
                    para3[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para3[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    // The bill's maker is the logged-in staff member, while the handler is the
                    // bill's 收款员 column.
                    ClassUserInfo objectUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para3[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", objectUserInfo.StaffName);
                    para3[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", DS5.Tables[0].Rows[0]["收款员"].ToString());
                    // A return bill marks itself as a return, uses a paying account and an inbound
                    // warehouse, and leaves the discount text empty.
                    if (DS5.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        para3[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "(退货)");
                        para3[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "退货");
                        para3[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        para3[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        para3[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "入库");
                        para3[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        para3[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        para3[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                        para3[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        para3[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        para3[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");

                        System.Decimal salePrice = 0;//零售价
                        System.Decimal saleNumber = 0;//销售数量
                        System.Decimal realSaleValue = 0;//各项零售价与数量之积的合计
                        for (int i = 0; i < DS5.Tables[0].Rows.Count; i++)
                        {
                            if (DS5.Tables[0].Rows[i]["零售价"] != System.DBNull.Value)
                            {
                                salePrice = decimal.Parse(DS5.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                                salePrice = 0;
                            if (DS5.Tables[0].Rows[i]["销售数量"] != System.DBNull.Value)
                            {
                                saleNumber = decimal.Parse(DS5.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                                saleNumber = 0;
                            realSaleValue += salePrice * saleNumber;
                        }
                        string resultDISCOUNT = "";
                        // A zero retail sum, such as when no line has a price, gets fixed text
                        // instead of a division by zero.
                        if (realSaleValue == 0)
                        {
                            resultDISCOUNT = "商品原价无效";
                        }
                        else
                        {
                            Decimal tempResult = Decimal.Parse(tempTotalMoney == "" ? "0" : tempTotalMoney) * 10 / realSaleValue;
                            // The "#.#" format shows 8.5 as "8.5" and 8.0 as "8". A value under 1
                            // loses its leading zero, so 0.5 appears as ".5".
                            resultDISCOUNT = "商品总折扣：" + tempResult.ToString("#.#") + "折";
                        }

                        para3[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", resultDISCOUNT);
                    }
                    para3[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(para3);

                    // Lines are copied by column name into the typed DataSetXSD that the bill rdlc
                    // binds to. A DBNull 单内序号 becomes 0, and other columns are copied as they are.
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD ReportDSXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    for (int i = 0; i < DS5.Tables[0].Rows.Count; i++)
                    {
                        DataRow DRXSD = ReportDSXSD.Tables[0].NewRow();
                        DRXSD["用户编号"] = DS5.Tables[0].Rows[i]["用户编号"];
                        DRXSD["销售单编号"] = DS5.Tables[0].Rows[i]["销售单编号"];
                        if (DS5.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            DRXSD["单内序号"] = DS5.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            DRXSD["单内序号"] = 0;
                        }
                        DRXSD["商品名称"] = DS5.Tables[0].Rows[i]["商品名称"];
                        DRXSD["计量单位"] = DS5.Tables[0].Rows[i]["计量单位"];
                        DRXSD["销售单价"] = DS5.Tables[0].Rows[i]["销售单价"];
                        DRXSD["销售数量"] = DS5.Tables[0].Rows[i]["销售数量"];
                        DRXSD["金额"] = DS5.Tables[0].Rows[i]["金额"];
                        DRXSD["备注"] = DS5.Tables[0].Rows[i]["备注"];


                        ReportDSXSD.Tables[0].Rows.Add(DRXSD);
                    }
                    // The data source name must match the bill rdlc's data set name.
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", ReportDSXSD.Tables[0]));
                }
                else
                {
                    #region 解决无效单号的问题
                    // An unknown bill number still fills all 23 parameters, with blanks and the
                    // default sale wording, so the target can render. The bill number itself is
                    // kept on the page.
                    Microsoft.Reporting.WinForms.ReportParameter[] para3 = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    para3[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para3[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", "");
                    para3[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "");
                    para3[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    para3[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", "");
                    para3[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", "");
                    para3[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                    para3[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    para3[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    para3[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    para3[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", "");
                    para3[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                    para3[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para3[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo objectUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para3[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", objectUserInfo.StaffName);
                    para3[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                    para3[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                    para3[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                    para3[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    para3[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                    para3[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");
                    para3[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                    para3[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(para3);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD ReportDSXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // An empty typed table gives the report a bound data set with no lines.
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", ReportDSXSD.Tables[0]));
                    #endregion
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                }
                #endregion
            }
            else
            {
                // The load call failed. Only the error code and the server's message are shown,
                // and the target report is given no parameters or data.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + errorInformation, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);

            }
        }

        /// <summary>
        /// 查询按钮实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            // Enables printing and returns to the summary level.
            this.btnprint.Enabled = true;
            grade = 0;
            // Reset clears the viewer's report definition, data sources and drill history. The
            // steps below therefore repeat the designer's wiring before any data is loaded.
            this.reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.销售折扣表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleDiscount)).BeginInit();
            this.SuspendLayout();
            // 
            // 销售折扣表BindingSource
            // 
            this.销售折扣表BindingSource.DataMember = "销售折扣表";
            this.销售折扣表BindingSource.DataSource = this.dataSetSaleDiscount;
            // 
            // dataSetSaleDiscount
            // 
            this.dataSetSaleDiscount.DataSetName = "DataSetSaleDiscount";
            this.dataSetSaleDiscount.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportDataSource1
            // 
            reportDataSource1.Name = "DataSetSaleDiscount_销售折扣表";
            reportDataSource1.Value = this.销售折扣表BindingSource;
            // Re-adds the binding source under the data set name the summary rdlc expects.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            // The embedded report must be set again, because Reset removed it.
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleDiscount.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.销售折扣表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleDiscount)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            // The indices differ from those in the Load handler, but SetParameters matches by
            // name, so the order in the array has no effect.
            Microsoft.Reporting.WinForms.ReportParameter[] para = new Microsoft.Reporting.WinForms.ReportParameter[4];
            para[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo objectUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", objectUserInfo.StaffName);
            string parameterDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day+
                            " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
            para[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", parameterDate);
            para[0] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(para);
            //装载数据
            string errorInformation="";
            DateTime BeginDate,EndDate;
            BeginDate = this.DT1.Value;
            EndDate = this.DT2.Value;
            // These locals give the query the same whole-day range as the drillthrough; the fields
            // of the same names are left unchanged.
            EndDate = EndDate.Date.AddDays(1);
            if (EndDate < BeginDate)
            {
                // On an invalid range the summary is left without a data source, while the viewer
                // and print stay enabled.
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessage.Show();
            // Fills DS0 by reference. DS0 is kept so later drillthroughs can filter it without
            // another server call.
            if (ClassReport.LoadSaleDiscount(
                        FormMain.SystemParameter.ServerAddress,
                        FormMain.SystemParameter.UserInfoString,
                        BeginDate,
                        EndDate,
                        ref DS0,
                        ref errorInformation
                        ))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    // Same copy as the goods detail: values go into an empty typed clone by
                    // position, and negative quantities become positive.
                    DataSetSaleDiscount DataS1 = new DataSetSaleDiscount();
                    tempDS[0] = DataS1.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            DR[j] = DS0.Tables[0].Rows[i][j];
                        }
                        if (Decimal.Parse(DR["销售数量"].ToString()) < 0)
                        {
                            DR["销售数量"] = Decimal.Parse(DR["销售数量"].ToString()) * (-1);
                        }
                        tempDS[0].Tables[0].Rows.Add(DR);
                    }
                    // A copy of the filled set replaces the field, and the binding source is
                    // pointed at it so the report data source sees the new rows. RefreshReport
                    // then renders them.
                    this.dataSetSaleDiscount = ((DataSetSaleDiscount)(tempDS[0].Copy()));
                    this.销售折扣表BindingSource.DataSource = this.dataSetSaleDiscount;
                    this.reportViewer.RefreshReport();
                    WaitMessage.Hide();
                }
                else
                {
                    WaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // On a failed query, the data sources are cleared and the server's error text is
                // shown.
                WaitMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, errorInformation, "装载销售折扣信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // A new query always returns to the 750-wide summary viewer, whatever level was shown
            // before.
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

        /// <summary>
        /// 首次激活时装载客户信息列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs on the first activation only. The flag is cleared before the load, so a message
            // box that reactivates the form does not start the load again.
            if (FirstActived)
            {
                string errorInformation = "";
                FirstActived = false;
                // Paints the form before the blocking load, so it is not shown half-drawn behind
                // the wait message.
                this.Refresh();
                ClassWaitMessage WaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessage.Show();
                // Loads the customer list with the same filter arguments that
                // drillToManageSaleBill uses. On failure a fixed error code is appended to the
                // message.
                if (!FormMain.Bargainer.Load(
                        "%",
                        "是",
                        "%",
                        "%",
                        ref errorInformation))
                {
                    WaitMessage.Hide();
                    errorInformation += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, errorInformation, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                WaitMessage.Hide();
            }
        }

        /// <summary>
        /// 后退实现
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            // Going back from the goods detail returns to the summary. Going back from any other
            // level lands on the goods detail, which needs the 1020 form width.
            if(currentReport=="销售货品折扣明细")
            {
                currentReport = "销售货品折扣汇总";
            }
            else
            {
                currentReport = "销售货品折扣明细";
                this.Width = 1020;
            }
            // Going back from a bill (grade 2) gives grade 1 and a 1010-wide viewer. Going back
            // from the goods detail gives grade 0 and 750.
            grade -= 1;
            if (grade == 1)
                this.reportViewer.Width = 1010;
            else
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
        #region 快捷键及提示信息处理
        /// <summary>
        /// 快捷键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Turns Enter into Tab so Enter moves focus to the next control. e.Handled is not set,
            // so the focused control still receives the Enter key.
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 控制关闭按钮的位置
        /// </summary>
        private void setposition()
        {
            //界面上控件的位置控制，需要根据界面进行调整
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            // The Close button is right-aligned to the viewer's right edge, with Help and Print
            // chained leftward at 6-pixel gaps. With viewer Left 10, Width 750 and 88-wide
            // buttons: Close at 672, Help at 578, Print at 484.
            this.buttonClose.Top = 4;
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;
            // The date labels sit at Top 9, while the other controls sit at 4. The pickers and the
            // query button are chained rightward from the viewer's Left plus 6.
            this.label1.Top = 9;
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
        /// <summary>
        /// 帮助按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Also reached through Esc, since the designer makes this button the form's
            // CancelButton.
            this.Close();
        }
        /// <summary>
        /// 控制send key提示信息框的位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // For a pointer at x = 10 over btnprint at Left 484, MouseX becomes 494, and the hover
            // handler puts the tip at Left 514.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Placed from the position recorded by the last MouseMove handler that ran. The
            // designer also wires this handler to button1's hover, so it shows this text there
            // too.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // Also wired to button1's MouseLeave in the designer, so one handler hides the tip for
            // both buttons.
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
            // Converts the pointer to form coordinates using the Help button's Left.
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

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
            // The extra -64 places the Close tip 44 pixels left of the pointer (-64 + 20), where
            // the other buttons' tips sit 20 pixels to the right.
            MouseX = e.X + this.buttonClose.Left-64;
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

        /// <summary>
        /// Wired to button1's MouseMove, so the hover handler attached to button1 places the tip by
        /// button1's own position.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }
        #endregion
    }
}
