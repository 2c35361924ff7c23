/*
 * Shows a supplier supply-detail report in a ReportViewer for the date range picked in DT1 and
 * DT2, and lets the user drill into one purchase order. Load fills in the current month and five
 * header parameters but leaves the viewer disabled; the first Activated event loads the supplier
 * list into FormMain.Bargainer. The view button resets the viewer, rebinds the embedded report,
 * queries rows into DS0 and copies them into the typed dataset behind the BindingSource. A
 * drill-through on a 单号 link sets grade to 1 and builds the order report's parameters and rows
 * from DS0; Back lowers grade again. The grade value then picks the viewer width and the print
 * call, and setposition lines up the toolbar against the viewer.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormStockDetailPrint : Form
    {
        /// <summary>
        /// Slot 0 holds the typed copy shown by the top-level report; slot 1 holds the line rows
        /// for the drill-through order report and is replaced on each drill.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Rows of DS0 that belong to the drilled order, one per line item; the order's header
        /// fields are read from the first of them.
        /// </summary>
        private DataRow[] tempDRS;

        private IContainer components = null;

        /// <summary>
        /// 0 means the top-level report and 1 means the order report opened by drill-through; it
        /// decides the viewer width and which print overload is used.
        /// </summary>
        private int grade;                 //报表类型的级别
        /// <summary>
        /// Mouse position saved by the MouseMove handlers. X is turned into form coordinates, Y is
        /// kept relative to the button, and the hover handlers place labelKeyTip from these values.
        /// </summary>
        private int MouseX;
        private int MouseY;

        private Button btnprint;
        private BindingSource 商品进货信息BindingSource;
        private DataSetStockDetail dataSetStockDetail;
        private Label label1;
        private DateTimePicker DT1;
        private Label label2;
        private DateTimePicker DT2;
        private Button button1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;

        /// <summary>
        /// Raw query result filled by LoadStockDetailt. Drill-through searches this set, so it only
        /// finds orders from the most recent query.
        /// </summary>
        private DataSet DS0 = new DataSet();
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;
        /// <summary>
        /// Stays true until the first Activated event, so the supplier list loads once and Resize
        /// does not pin the width during start-up.
        /// </summary>
        private bool FirstActived = true;

        /// <summary>
        /// Sets the caption, then sizes the viewer for the top-level report and lays out the
        /// toolbar around it.
        /// </summary>
        public FormStockDetailPrint()
        {
            InitializeComponent();
            this.Text = "供货商供货明细表";

            //添加报表
            reportViewer.Width = 1000 + 10;

            #region 窗口大小设置
            // Centres the viewer when the form is wider. For example, form width 1280 and viewer
            // 1010 give Left = (1280 - 1010) / 2 = 135; otherwise it sits 10 px from the left
            // edge.
            if (this.Width > reportViewer.Width)  //表格较短时
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;//表格居中

            }
            else
            {
                reportViewer.Left = 10;

            }
            // Top 33 leaves room for the toolbar row, whose controls sit at Top 4; the height
            // leaves 70 px for the toolbar and the window frame.
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            // Must run after the viewer is placed, because setposition reads the viewer's Left and
            // Width.
            setposition();
            #endregion


        }

        #region 窗体变量初始化操作
        /// <summary>
        /// Runs when the user goes back from a drill-through report.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Only 0 and 1 are ever assigned, so going back from the order report restores the
            // top-level width of 1010 and sets the form width to 1020.
            grade--;   //减少级别
            if (grade == 0)
            {
                reportViewer.Width = 1000 + 10;
                this.Width = 1020;
            }
            else
            {
                reportViewer.Width = 750;
            }
            #region 窗口大小设置
            if (this.Width > reportViewer.Width)  //表格较短时
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;//表格居中

            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
            #endregion
        }

        /// <summary>
        /// Sets the default date range to the whole current month and gives the report its header
        /// parameters before any data is loaded.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets the form see keys before the focused control does, which FormStock_KeyDown
            // needs in order to turn Enter into Tab.
            KeyPreview = true;
            #region 变量初始化操作

            int Year, Month; //系统时间
            string StartDateString; //报表的起始日期字符串
            DateTime StartTime; //报表的起始日期

            int TêmpMonth;    //当月临时变量

            string EndDateString;   //报表的截至日期字符串

            DateTime EndTime;     //报表的截止日期

            #endregion
            #region 日期初始化操作

            Year = System.DateTime.Now.Year;
            Month = System.DateTime.Now.Month;
            // The start date is always the first day of the current month, with a four-digit year
            // and a two-digit month.
            StartDateString = Year.ToString("0000") + "/" + Month.ToString("00") + "/01";

            StartTime = DateTime.Parse(StartDateString);
            DT1.Value = StartTime;

            // Finds the first day of the next month. In December, 12 + 1 = 13 wraps to month 1 of
            // the next year.
            TêmpMonth = Month + 1;  //临时变量，当月加1
            if (TêmpMonth > 12)  //如果是12月，年数自动加1，月数置为1。
            {
                TêmpMonth = 1; Year += 1;
            }
            EndDateString = Year.ToString("0000") + "/" + TêmpMonth.ToString("00") + "/01";

            EndTime = DateTime.Parse(EndDateString);
            System.Globalization.Calendar myCal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Going back one day from the first of the next month gives the last day of the
            // current month, whatever its length: 28, 29, 30 or 31.
            EndTime = myCal.AddDays(EndTime, -1);  //从下月的第一天返回一天，本月最后一天
            DT2.Value = EndTime;

            #endregion
            // The viewer stays disabled until a query runs; btnprint_Click checks this flag before
            // printing.
            reportViewer.Enabled = false;
            #region 报表参数初始化操作

            // The parameter names must match those declared in the embedded report definition.
            ReportParameter[] parameters = new ReportParameter[5];

            parameters[0] = new ReportParameter("供货商", "");  //初始化报经销商名称
           
            parameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //添加“编制单位”参数到报表。

            ClassLibraryUserInfo.ClassUserInfo TêmpInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The operator name comes from the current user's info string through ClassUserInfo.
            parameters[2] = new ReportParameter("操作员", TêmpInfo.StaffName); 



            string TêmpDatespan; //日期段

            // The parts are not zero-padded, so the third day of the fifth month shows as "-5-3"
            // and not "-05-03".
            TêmpDatespan = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() +
                " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            parameters[3] = new ReportParameter("日期段", TêmpDatespan);
            //添加“日期段”参数到报表。

            parameters[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(parameters);

            #endregion
            #region 数据预览

            // Renders the report with its parameters only; no rows are loaded at this point.
            reportViewer.RefreshReport();

            #endregion
        }

        /// <summary>
        /// Prints only after a query has enabled the viewer. The top-level report (grade 0) uses
        /// the overload with an extra 0 argument, and the order report uses the plain one.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport TêmpPrint = new ClassLibraryCommon.PrintReport();
                if (grade != 0)
                    TêmpPrint.printReport(reportViewer.LocalReport);
                else
                    TêmpPrint.printReport(reportViewer.LocalReport, 0);
            }

        }

        #endregion

        #region 窗体lsits变化

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // When the window is not maximized and the top-level report is showing, the form width
            // is pinned at 1020 after start-up; the layout below runs on every resize.
            if (!FirstActived)  //防止在窗体初始化的时候执行该方法
            {
                if (grade == 0 && this.WindowState == FormWindowState.Normal)
                    this.Width = 1020;
            }

            #region 窗口大小设置
            if (this.Width > reportViewer.Width)  //表格较短时
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;//表格居中

            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
            #endregion

        }
        #endregion

        #region 报表本身方法

        #region 供货明细打印

        #region 链接处理

        /// <summary>
        /// Builds the second-level order report when the user follows a link in the top-level
        /// report. The target report is given as e.Report and gets its own parameters and data.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string TêmpProuctNo = "";  //存储报表参数编号
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection localParameters = localReport.GetParameters();
            // If the target report declares a 单号 parameter, grade becomes 1 and the order number
            // is taken from that parameter's first value.
            foreach (ReportParameterInfo localParameter in localParameters)
            {
                if (localParameter.Name == "单号")
                {
                    grade = 1;    //报表级别
                    TêmpProuctNo = localParameter.Values[0];  //获得编号
                }
            }
            switch (grade)
            {
                case 1:
                    {


                        #region 参数处理
                        ReportParameter[] tempReportParameter;  //报表参数
                        // Indices 0 to 18 are all filled when matching rows are found.
                        tempReportParameter = new ReportParameter[19];

                        // Single quotes are doubled so that a quote inside the order number does
                        // not end the literal in the filter expression.
                        tempDRS = DS0.Tables[0].Select("进货单编号='" + TêmpProuctNo.Replace("'", "''") + "'");
                        if (tempDRS.Length > 0)
                        {
                            tempReportParameter[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                            //添加“商户名”参数到报表。

                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                            {
                                tempReportParameter[1] = new ReportParameter("单类型", "");
                            }
                            else
                            {
                                tempReportParameter[1] = new ReportParameter("单类型", "（退货）");
                            }
                            //进销单 单类型
                            tempReportParameter[2] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                            //进销单 开单日期

                            tempReportParameter[3] = new ReportParameter("付款账户", tempDRS[0][8].ToString());
                            //进销单 付款账户

                            tempReportParameter[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

                            tempReportParameter[5] = new ReportParameter("供货商名称", (string)tempDRS[0][4]);
                            //进销单 往来单位名称

                            DataRow[] DataRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                            if (DataRows.Length > 0)
                            {
                                if (DataRows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    tempReportParameter[6] = new ReportParameter("供货商电话", "");
                                }
                                else
                                {
                                    tempReportParameter[6] = new ReportParameter("供货商电话", (string)DataRows[0]["联系电话"]);
                                }

                                if (DataRows[0]["邮政地址"] == System.DBNull.Value)
                                {
                                    tempReportParameter[7] = new ReportParameter("供货商地址", "");
                                }
                                else
                                {
                                    tempReportParameter[7] = new ReportParameter("供货商地址", (string)DataRows[0]["邮政地址"]);
                                }

                            }
                            else
                            {
                                tempReportParameter[6] = new ReportParameter("供货商电话", "");

                                tempReportParameter[7] = new ReportParameter("供货商地址", "");
                            }

                            // Only a value accepted by IsValidNumber is spelled out in Chinese
                            // capitals through GetCnString; anything else gives an empty capital
                            // amount and an amount of "0".
                            if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][5].ToString()))//如果金额为数字
                            {
                                tempReportParameter[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));
                                //进销单 金额
                                if (tempDRS[0][5] == System.DBNull.Value)//如果没有金额
                                {
                                    tempReportParameter[9] = new ReportParameter("金额", "0");
                                }
                                else
                                {
                                    tempReportParameter[9] = new ReportParameter("金额", tempDRS[0][5].ToString());
                                }
                            }
                            else
                            {
                                tempReportParameter[8] = new ReportParameter("金额大写", "");
                                tempReportParameter[9] = new ReportParameter("金额", "0");
                            }

                            // Works out the settlement text from column 5, the amount, and column
                            // 7, the amount paid. A leading minus sign is removed from each, so
                            // the two are compared as absolute values.
                            string TêmpState = "";

                            string TêmpMore;
                            string TêmpLittle;

                            TêmpMore = "";
                            TêmpLittle = "";

                            if (tempDRS[0][5] != System.DBNull.Value)
                            {

                                if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                {
                                    TêmpMore = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                                }
                                else
                                {
                                    TêmpMore = tempDRS[0][5].ToString();
                                }
                                TêmpMore = ClassLibraryCommon.Money.getMoneyFormatString(TêmpMore);
                            }
                            if (tempDRS[0][7] != System.DBNull.Value)
                            {
                                if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                {
                                    TêmpLittle = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                }
                                else
                                {
                                    TêmpLittle = tempDRS[0][7].ToString();
                                }
                                TêmpLittle = ClassLibraryCommon.Money.getMoneyFormatString(TêmpLittle);
                            }

                            // An empty string counts as 0. For example, "-150.00" and "100.00"
                            // become 150 and 100, so TêmpLeft = 50. The formatted strings must
                            // still parse as decimals.
                            decimal TêmpLeft = decimal.Parse(TêmpMore == "" ? "0" : TêmpMore) - decimal.Parse(TêmpLittle == "" ? "0" : TêmpLittle);

                            // A difference of 0 means settled. If it is positive, the rest is
                            // still unpaid or uncollected; if it is negative, too much was paid or
                            // collected. Column 3 decides whether the wording is about paying or
                            // collecting.
                            if (TêmpLeft == 0)
                            {
                                TêmpState = "已结算";
                            }
                            else if (TêmpLeft > 0)
                            {
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    TêmpState = "实付货款: " + TêmpLittle + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(TêmpLeft.ToString());
                                }
                                else
                                {
                                    TêmpState = "已收货款: " + TêmpLittle + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(TêmpLeft.ToString());
                                }
                            }
                            else
                            {
                                // The sign is flipped so the overpaid amount is shown as a
                                // positive number.
                                TêmpLeft = TêmpLeft * -1;
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    TêmpState = "实付货款: " + TêmpLittle + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(TêmpLeft.ToString());
                                }
                                else
                                {
                                    TêmpState = "已收货款: " + TêmpLittle + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(TêmpLeft.ToString());
                                }

                            }
                            tempReportParameter[10] = new ReportParameter("结算状态", TêmpState);


                            tempReportParameter[11] = new ReportParameter("备注", tempDRS[0][17].ToString());

                            tempReportParameter[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);

                            tempReportParameter[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                            ClassLibraryUserInfo.ClassUserInfo TêmpInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);

                            tempReportParameter[14] = new ReportParameter("制单人",TêmpInfo.StaffName);

                            // The placeholder handler name "未知经手人" is printed as blank.
                            if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))   //进销单 经手人
                                tempReportParameter[15] = new ReportParameter("经手人", "");
                            else
                                tempReportParameter[15] = new ReportParameter("经手人", (string)tempDRS[0][9]);   //进销单 经手人



                            tempReportParameter[16] = new ReportParameter("单号类型", (string)tempDRS[0][3]);  //进销单 进销货

                            tempReportParameter[17] = new ReportParameter("单号", TêmpProuctNo);


                            // A 进货 order is labelled as a payment account, and any other type as a
                            // receiving account.
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                tempReportParameter[18] = new ReportParameter("账户类型", "付款");
                            }
                            else
                            {
                                tempReportParameter[18] = new ReportParameter("账户类型", "收款");
                            }

                            // The parameters go to the drilled report from e.Report, not to
                            // reportViewer.LocalReport.
                            localReport.SetParameters(tempReportParameter);


                            #endregion
                            #region 第二层报表的数据源

                            WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD TêmpReportInfo = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();


                            int i;
                            DataRow TêmpLoadRow;

                            // DataSet.Clone copies only the schema, so tempDS[1] starts with no
                            // rows.
                            tempDS[1] = TêmpReportInfo.Clone();

                            for (i = 0; i < tempDRS.Length; i++)
                            {
                                TêmpLoadRow = tempDS[1].Tables[0].NewRow();


                                TêmpLoadRow["用户编号"] = tempDRS[i]["用户编号"];
                                TêmpLoadRow["进货单编号"] = tempDRS[i]["进货单编号"];

                                // A DBNull line number is stored as 0.
                                if (tempDRS[i]["单内序号"] == System.DBNull.Value)
                                    TêmpLoadRow["单内序号"] = 0;
                                else
                                    TêmpLoadRow["单内序号"] = tempDRS[i]["单内序号"];

                                TêmpLoadRow["商品名称"] = tempDRS[i]["商品名称"];
                                TêmpLoadRow["计量单位"] = tempDRS[i]["计量单位"];
                                TêmpLoadRow["进货单价"] = tempDRS[i]["进货单价"];
                                TêmpLoadRow["进货数量"] = tempDRS[i]["进货数量"];
                                TêmpLoadRow["金额"] = tempDRS[i]["金额"];
                                TêmpLoadRow["仓库"] = tempDRS[i]["仓库"];
                                TêmpLoadRow["备注"] = tempDRS[i]["备注"];
                                tempDS[1].Tables[0].Rows.Add(TêmpLoadRow);
                            }

                            // The data source name must match the dataset name used in the order
                            // report definition.
                            localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));

                            #endregion
                            #region 划定报表范围
                        }
                        else
                        {
                            // When no rows match, only this message is shown; the width change
                            // below still runs.
                            System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The order report uses a narrower viewer of 750 px.
                        reportViewer.Width = 750;
                        #region 窗口大小设置
                        if (this.Width > reportViewer.Width)  //表格较短时
                        {
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//表格居中

                        }
                        else
                        {
                            reportViewer.Left = 10;
                        }
                        reportViewer.Top = 33;
                        reportViewer.Height = this.Height - 70;
                        setposition();
                        #endregion

                        #endregion
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        #endregion

        #region  查看报表操作

        /// <summary>
        /// Runs the query for the chosen range and shows the top-level report again, even when an
        /// order report is open.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            btnprint.Enabled = true;
            grade = 0;
            // Reset drops the current report definition, its data sources and its parameters. That
            // is why the binding, the data source and the embedded resource are set up again
            // below, the same way InitializeComponent does it.
            reportViewer.Reset();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).BeginInit();
            this.SuspendLayout();

            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;

            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            reportDataSource1.Name = "DataSetStockDetail_商品进货信息";
            reportDataSource1.Value = this.商品进货信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStockDetail.rdlc";

            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).EndInit();
            this.ResumeLayout(false);

            // Enabling the viewer also allows printing through btnprint_Click.
            reportViewer.Enabled = true;
            #region //报表参数处理


            // These are the same five header parameters as in Load, rebuilt with the dates now
            // chosen.
            ReportParameter[] parameters = new ReportParameter[5];

            parameters[0] = new ReportParameter("供货商", "");  //初始化报经销商名称

            parameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //添加“编制单位”参数到报表。

            ClassLibraryUserInfo.ClassUserInfo TêmpInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[2] = new ReportParameter("操作员", TêmpInfo.StaffName); 



            string DatespanString; //日期段

            DatespanString = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() +
                " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            parameters[3] = new ReportParameter("日期段", DatespanString);
            //添加“日期段”参数到报表。

            parameters[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            reportViewer.LocalReport.SetParameters(parameters);

            #endregion
            #region 参数检验与装载数据源

            string ErrInfo;

            ErrInfo = "";

            DateTime DS0StartTime; //数据查询起始日期
            DateTime DS0EndTime; //数据查询截止日期

            
            DS0StartTime = DT1.Value;

            DS0EndTime = DT2.Value;
            // Moves the end to midnight after DT2's day, so rows from any time on the last day
            // fall inside the range.
            DS0EndTime = DS0EndTime.Date.AddDays(1);
            if (DS0EndTime < DS0StartTime)
            {
                // Data sources are cleared on every failure path, so the viewer shows no rows from
                // an earlier query.
                reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }


            // The wait window is hidden again on each branch below.
            ClassLibraryCommon.ClassWaitMessage Win = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            Win.Show();

            // Fills DS0 by reference on success; on failure it returns false and puts the reason
            // in ErrInfo.
            if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DS0StartTime, DS0EndTime, ref DS0, ref ErrInfo))
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    DataSetStockDetail TêmpReportInfo = new DataSetStockDetail();
                    tempDS[0] = TêmpReportInfo.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow TêmpLoadRow = tempDS[0].Tables[0].NewRow();
                        // Copies values by column position for as many columns as the typed schema
                        // has, so DS0's first columns must follow the same order.
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            TêmpLoadRow[j] = DS0.Tables[0].Rows[i][j];
                        }
                        tempDS[0].Tables[0].Rows.Add(TêmpLoadRow);
                    }

                    //装载反序列化报表DataSource处理，主要解决报表可以动态切换的情况。
                    dataSetStockDetail = (DataSetStockDetail)tempDS[0].Copy();
                    this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;

                    reportViewer.RefreshReport();
                    Win.Hide();

                }
                else
                {
                    Win.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            else
            {
                Win.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, ErrInfo, "装载供货商供货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
            #region 数据预览

            #region

            // After every query the viewer goes back to the top-level width of 1010 and the layout
            // is redone.
            reportViewer.Width = 1000 + 10;

            #region 窗口大小设置
            if (this.Width > reportViewer.Width)  //表格较短时
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;//表格居中

            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
            #endregion
            #endregion

            #endregion


        }

        #endregion

        #region 显示供货商报表窗体

        /// <summary>
        /// Only the first activation loads the supplier list, using "是" and the "%" wildcard as
        /// filters. Refresh paints the form before the load blocks the UI.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string ErrInfo = "";
                FirstActived = false;
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage Win = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                Win.Show();

                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrInfo))
                {
                    Win.Hide();
                    System.Windows.Forms.MessageBox.Show(this, ErrInfo, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Win.Hide();

            }
        }

        #endregion
        #endregion
        #endregion

        #region 辅助方法
        /// <summary>
        /// Lays out the toolbar relative to the viewer. Close, help and print run leftwards from
        /// the viewer's right edge with 6 px gaps; the labels, date pickers and view button run
        /// rightwards from its left edge. For example, viewer Left 135 and Width 1010 give close at
        /// 1057, help at 963 and print at 869.
        /// </summary>
        private void setposition()
        {
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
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
        #endregion

        #region ESC关闭窗体 和 自动完成Tab键
         
        /// <summary>
        /// Enter is turned into a Tab, which moves the focus to the next control.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

       

        #endregion
        #region 设置关闭帮助按钮
        /// <summary>
        /// Shows a fixed notice and nothing else.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
        #region 设置快捷键提示
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button; adding btnprint.Left puts it in form coordinates for
            // the tip label.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Shows the Alt shortcut of the hovered button 20 px to the right of and below the
            // saved mouse position.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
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
            // The extra 64 px shift keeps the tip further left for the close button.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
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
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        #endregion
        #region 表单析构
        /// <summary>
        /// Disposes the components container, which holds the BindingSource, before the base form
        /// cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        #region 控件初始化

        /// <summary>
        /// Builds the initial controls. The positions set here are overwritten by setposition; the
        /// viewer starts bound to the embedded report through the BindingSource, its own print
        /// button is hidden, btnprint starts disabled, and the form opens maximized.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStockDetailPrint));
            this.商品进货信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStockDetail = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetStockDetail();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品进货信息BindingSource
            // 
            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
            // 
            // dataSetStockDetail
            // 
            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(465, 19);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new System.EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new System.EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(32, 20);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(55, 20);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(196, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(348, 16);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStockDetail_商品进货信息";
            reportDataSource1.Value = this.商品进货信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStockDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(1, 58);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(700, 352);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(418, 41);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 522;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 21);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 521;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(568, 20);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 520;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormStockPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormStockDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStockDetailPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
