/*
 * Shows a staff purchase detail report in a ReportViewer for a chosen date range, and lets the
 * user drill from a bill number into a single bill's report. Load fills the date pickers with the
 * current month and gives the report empty header parameters, with the viewer disabled. The first
 * activation loads the supplier list through FormMain.Bargainer. The view button queries rows into
 * DS0, copies them into the typed DataSetStockDetail and binds them to the report. Drillthrough
 * then reads bill headers and lines back out of that same DS0. The grade counter is reset by the
 * view button, set by drillthrough and decremented by Back.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Globalization;

using Microsoft.Reporting.WinForms;


using ClassLibraryCommon;
using ClassLibraryOperation;





using ClassLibraryUserInfo;

using ClassLibraryMerchandiseInfo;

using WindowsApplicationMain.Report.TALREFENReport.DS;


//打印
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormStockStaffDetailPrint : Form
    {
        /// <summary>
        /// Rows of DS0 that match the bill number clicked in the last drillthrough; the first row
        /// supplies the bill header values and every row supplies one line of the bill.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// Slot 0 holds the typed copy of the query result for the main report; slot 1 holds the
        /// bill line table built for the drillthrough report.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        //创建一个DataSet对象，用于存放查询出的数据集
        private DataSet DS0 = new DataSet();

        /// <summary>
        /// Cleared on the first Activated event so the supplier list is loaded only once, not each
        /// time the form regains focus.
        /// </summary>
        private bool FirstActived = true;

        //定义FormRptStockDetail界面是第几级页面，用于钻取之后的返回操作
        private int grade = 0;

        /// <summary>
        /// Last pointer position in form coordinates, stored by the buttons' MouseMove handlers and
        /// read by their MouseHover handlers to place the shortcut tip.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;

        //初始化窗体
        public FormStockStaffDetailPrint()
        {
            InitializeComponent();

            this.Text = "员工进货明细表";

            // Gives the viewer a fixed width of 750 and centres it when the form is wider. For
            // example, a form 1000 wide puts the viewer's left edge at (1000 - 750) / 2 = 125.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            // Leaves 70 pixels of the form's height for the toolbar row and the window borders.
            this.reportViewer.Height = this.Height - 70;

            // The toolbar controls are placed relative to the viewer, so they must be laid out
            // after the viewer's Left has been set.
            setposition();

        }

        //窗体的加载
        private void FormStockPrint_Load(object sender, EventArgs e)
        {

            // Lets the form see key presses before the focused control does, which
            // FormStock_KeyDown needs in order to turn Enter into Tab.
            this.KeyPreview = true;
            int tempyear, tempmonth;
            string tempDateStathString;
            DateTime dts;
            int tempendmonth;


            DateTime endDate;
            DateTime tempdt = new DateTime();
            Calendar cal = CultureInfo.InvariantCulture.Calendar;


            //赋初始值
            tempyear = System.DateTime.Now.Year;
            tempmonth = System.DateTime.Now.Month;

            //'设置起始日期为当月的第一天，结束日期为当月的最后一天
            tempDateStathString = tempyear.ToString("0000") + "/" + tempmonth.ToString("00") + "/01";

            // The start date is the first day of the current month, at midnight.
            dts = DateTime.Parse(tempDateStathString);
            DT1.Value = dts;
            // The end date is the first day of the next month minus one day. In December the month
            // wraps to 1 and the year goes up by one, so the end becomes 31 December. In February
            // of a leap year, 1 March minus one day gives the 29th.
            tempendmonth = tempmonth + 1;
            if (tempendmonth > 12)
            {
                tempendmonth = 1;
                tempyear = tempyear + 1;
            }

            tempDateStathString = tempyear.ToString("0000") + "/" + tempendmonth.ToString("00") + "/01";
            endDate = DateTime.Parse(tempDateStathString);
            cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            tempdt = cal.AddDays(endDate, -1);
            DT2.Value = tempdt;





            // The viewer stays disabled until the view button loads data; btnprint_Click checks
            // this flag, so nothing is printed before then.
            this.reportViewer.Enabled = false;
            ReportParameter[] parameters = new ReportParameter[5];
            // The staff parameter is sent empty here and again in button1_Click. All five
            // parameters are set at once because SetParameters takes the whole array in one call.
            parameters[0] = new ReportParameter("员工", "");
            parameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            ClassUserInfo user = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[2] = new ReportParameter("操作员", user.StaffName);
            parameters[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" +
                                                    DT1.Value.Month.ToString() + "-" +
                                                    DT1.Value.Day.ToString() + " 终止日期：" +
                                                    DT2.Value.Year.ToString() + "-" +
                                                    DT2.Value.Month.ToString() + "-" +
                                                    DT2.Value.Day.ToString());
            parameters[4] = new ReportParameter("打印日期", (System.DateTime.Today.Year.ToString() + "-" +
                                                            System.DateTime.Today.Month.ToString() + "-" +
                                                            System.DateTime.Today.Day.ToString()));
            this.reportViewer.LocalReport.SetParameters(parameters);
            this.reportViewer.RefreshReport();

        }



        /// <summary>
        /// 当窗体处于第一次被激活的时候装载供货商基本信息
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // The flag is cleared before the slow load, so an activation caused by the wait window
            // or the message box does not start a second load.
            if (FirstActived)
            {
                //定义一个存储操作执行情况的字符串
                string ReturnString = "";

                //设置FirstActived变量为false
                FirstActived = false;

                // Paints the form before the load blocks the UI thread, so the user does not see a
                // blank window behind the wait message.
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage Wait = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

                Wait.Show();
                //装载供货商基本信息
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref ReturnString))
                {
                    // The wait window is hidden before the error box appears, so it does not cover
                    // the message.
                    Wait.Hide();
                    MessageBox.Show(this, ReturnString, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                Wait.Hide();

            }
        }


        //当双击报表的某个单号超链接时执行。
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {


            // Stays empty if the target report has no "单号" parameter. In that case grade keeps its
            // earlier value, and the switch below does nothing when grade is 0.
            string billID = "";

            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection rptParams = localReport.GetParameters();
            ClassLibraryCommon.ClassWaitMessage wait = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo param in rptParams)
            {
                // Only a report that has a bill number parameter counts as a bill drillthrough.
                // The first value of that parameter is the bill that was clicked.
                if (param.Name == "单号")
                {
                    grade = 1;
                    billID = param.Values[0];
                }

            }


            switch (grade)
            {
                case 1:
                    {

                        ReportParameter[] parameters = new ReportParameter[19];


                        // Single quotes are doubled so the bill number stays inside the filter's
                        // string literal; for example O'1 becomes 'O''1'. The rows come from DS0,
                        // so the view button must have loaded data before any drillthrough can
                        // match.
                        tempDRS = DS0.Tables[0].Select("进货单编号='" + (billID ?? "").Replace("'", "''") + "'");
                        if (tempDRS.Length > 0)
                        {
                            wait.Show();

                            parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                            // A business type of exactly "进货" leaves the bill type title empty;
                            // any other value, such as a return, adds the return suffix.
                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                            {
                                parameters[1] = new ReportParameter("单类型", "");
                            }
                            else
                            {
                                parameters[1] = new ReportParameter("单类型", "（退货）");
                            }

                            // The header columns are read by position from the first matching row.
                            // Column 2 is the bill date, 3 the bill type, 4 the supplier name, 5
                            // the total, 7 the paid or received amount, 8 the account, 9 the
                            // handler, 10 the line number and 17 the remark.
                            parameters[2] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                            // The (string) casts throw InvalidCastException on DBNull, so columns
                            // 8, 4 and 3 must be non-null. Column 9 must also be non-null
                            // unless it holds the placeholder handler.
                            parameters[3] = new ReportParameter("付款账户", (string)tempDRS[0][8]);

                            parameters[4] = new ReportParameter("打印日期", (System.DateTime.Today.Year.ToString() + "-" +
                                   System.DateTime.Today.Month.ToString() + "-" +
                                   System.DateTime.Today.Day.ToString()));

                            parameters[5] = new ReportParameter("供货商名称", (string)tempDRS[0][4]);
                            System.Data.DataRow[] BasrgainerList;
                            // Looks the supplier up by name in the list loaded on first
                            // activation. If there is no match, or the phone or address is DBNull,
                            // that parameter is an empty string.
                            BasrgainerList = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                            if (BasrgainerList.Length > 0)
                            {
                                if (BasrgainerList[0]["联系电话"] == System.DBNull.Value)
                                {
                                    parameters[6] = new ReportParameter("供货商电话", "");
                                }
                                else
                                {
                                    parameters[6] = new ReportParameter("供货商电话", (string)BasrgainerList[0]["联系电话"]);
                                }

                                if (BasrgainerList[0]["邮政地址"] == System.DBNull.Value)
                                {
                                    parameters[7] = new ReportParameter("供货商地址", "");
                                }
                                else
                                {
                                    parameters[7] = new ReportParameter("供货商地址", (string)BasrgainerList[0]["邮政地址"]);
                                }

                            }
                            else
                            {
                                parameters[6] = new ReportParameter("供货商电话", "");
                                parameters[7] = new ReportParameter("供货商地址", "");
                            }

                            //验证是不是伟合法的数字
                            if (ClassData.IsValidNumber(tempDRS[0][5].ToString()))
                            {
                                parameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));
                                if (tempDRS[0][5] == System.DBNull.Value)
                                {
                                    parameters[9] = new ReportParameter("金额", "0");
                                }
                                else
                                {
                                    parameters[9] = new ReportParameter("金额", tempDRS[0][5].ToString());
                                }
                            }
                            else
                            {
                                parameters[8] = new ReportParameter("金额大写", "");
                                parameters[9] = new ReportParameter("金额", "0");
                            }


                            string strJSZT;
                            string strShopMoney = "";
                            string strCurrentMoney = "";

                            strJSZT = "";


                            if (tempDRS[0][5] != System.DBNull.Value)
                            {

                                // A leading minus sign is removed, so only the size of the amount
                                // is compared; for example "-350.00" becomes "350.00". Column 7 is
                                // handled the same way below.
                                if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                {
                                    strShopMoney = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                                }
                                else
                                {
                                    strShopMoney = tempDRS[0][5].ToString();
                                }

                                strShopMoney = ClassLibraryCommon.Money.getMoneyFormatString(strShopMoney);
                            }

                            if (tempDRS[0][7] != System.DBNull.Value)
                            {
                                if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                {
                                    strCurrentMoney = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                }
                                else
                                {
                                    strCurrentMoney = tempDRS[0][7].ToString();
                                }

                                strCurrentMoney = ClassLibraryCommon.Money.getMoneyFormatString(strCurrentMoney);

                            }


                            // A DBNull in column 5 or 7 leaves its string empty, which is taken
                            // as 0 here. Example
                            // before formatting: total 1000, paid 600 gives 400, shown as unpaid
                            // or not yet received; paid 1200 gives -200, flipped to 200 and shown
                            // as overpaid.
                            decimal JSJE = Decimal.Parse(strShopMoney == "" ? "0" : strShopMoney) - Decimal.Parse(strCurrentMoney == "" ? "0" : strCurrentMoney);

                            // Because both sides are sizes without signs, a return with total -500
                            // and received -500 also gives 0 and counts as settled.
                            if (JSJE == 0)
                            {
                                strJSZT = "已结算";
                            }
                            else if (JSJE > 0)
                            {
                                // Bills of type "进货" use the paid and unpaid wording; any other
                                // type uses the received and not yet received wording. The same
                                // test picks the wording for the overpaid branch.
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    strJSZT = "实付货款: " + strCurrentMoney + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(JSJE.ToString());
                                }
                                else
                                {
                                    strJSZT = "已收货款: " + strCurrentMoney + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(JSJE.ToString());
                                }

                            }
                            else
                            {
                                JSJE = JSJE * -1;
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    strJSZT = "实付货款: " + strCurrentMoney + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(JSJE.ToString());
                                }
                                else
                                {

                                    strJSZT = "已收货款: " + strCurrentMoney + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(JSJE.ToString());
                                }

                            }
                            parameters[10] = new ReportParameter("结算状态", strJSZT);

                            parameters[11] = new ReportParameter("备注", tempDRS[0][17].ToString());
                            parameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                            parameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                            ClassUserInfo user = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                            parameters[14] = new ReportParameter("制单人", user.StaffName);
                            // The handler text is trimmed and compared with "未知经手人", and a match
                            // is printed as an empty handler.
                            if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                            {
                                parameters[15] = new ReportParameter("经手人", "");

                            }
                            else
                            {
                                parameters[15] = new ReportParameter("经手人", (string)tempDRS[0][9]);
                            }
                            parameters[16] = new ReportParameter("单号类型", (string)tempDRS[0][3]);
                            parameters[17] = new ReportParameter("单号", billID);

                            // Purchase bills label the account as a payment account; every other
                            // bill type labels it as a receipt account.
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                parameters[18] = new ReportParameter("账户类型", "付款");
                            }
                            else
                            {
                                parameters[18] = new ReportParameter("账户类型", "收款");
                            }

                            // All 19 parameters are set on the drillthrough target report in one
                            // call, so each array slot must be filled before this point.
                            localReport.SetParameters(parameters);


                            DataSetJHD dataSetJHD_进货单详细信息 = new DataSetJHD();

                            // Clone copies only the schema of the typed bill detail set, giving an
                            // empty table with the columns the subreport expects.
                            tempDS[1] = dataSetJHD_进货单详细信息.Clone();


                            DataRow NewDr;

                            for (int i = 0; i < tempDRS.Length; i++)
                            {
                                NewDr = tempDS[1].Tables[0].NewRow();//建立新的数据行

                                NewDr["用户编号"] = tempDRS[i]["用户编号"];

                                NewDr["进货单编号"] = tempDRS[i]["进货单编号"];

                                // When the line number (column 10) is DBNull, the row's 1-based
                                // position among the matches is written into column index 2
                                // instead. For example, the third matched row gets 3.
                                if (tempDRS[i][10] == DBNull.Value)
                                {
                                    NewDr[2] = i + 1;
                                }
                                else
                                {
                                    NewDr["单内序号"] = tempDRS[i]["单内序号"];
                                }


                                NewDr["商品名称"] = tempDRS[i]["商品名称"];

                                NewDr["计量单位"] = tempDRS[i]["计量单位"];

                                NewDr["进货单价"] = tempDRS[i]["进货单价"];
                                NewDr["进货数量"] = tempDRS[i]["进货数量"];

                                NewDr["金额"] = tempDRS[i]["金额"];

                                NewDr["仓库"] = tempDRS[i]["仓库"];
                                NewDr["备注"] = tempDRS[i]["备注"];

                                tempDS[1].Tables[0].Rows.Add(NewDr);//添加新的数据行
                            }


                            // The data source name must match the dataset name inside the
                            // drillthrough report, or its table will not be bound.
                            localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息",
                                tempDS[1].Tables[0]));

                            wait.Hide();
                            // Returns straight away on success. The break below is reached only
                            // after the no-data message.
                            return;
                        }
                        else
                        {
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        break;
                    }


            }
        }


        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Called when the viewer goes back from a drillthrough report, undoing the level set
            // in reportViewer_Drillthrough.
            grade--;
        }


        //打印按钮事件
        private void btnprint_Click(object sender, EventArgs e)
        {

            // Prints only after the view button has enabled the viewer; the print itself is done
            // by PrintReport on the viewer's current local report.
            if (this.reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport a = new ClassLibraryCommon.PrintReport();
                a.printReport(this.reportViewer.LocalReport);
            }
        }

        //点击查看按钮，装载数据
        private void button1_Click(object sender, EventArgs e)
        {


            // Going back to the top-level report resets the drillthrough level to 0.
            btnprint.Enabled = true;
            grade = 0;


            // Reset drops the report definition and all data sources, including any drillthrough
            // source. The binding source, data source name and embedded report therefore have to
            // be set again before parameters can be applied.
            reportViewer.Reset();
            ReportDataSource source = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)this.商品进货信息BindingSource).BeginInit();
            this.dataSetStockDetail.BeginInit();

            this.SuspendLayout();
            // 商品进货信息BindingSource
            this.商品进货信息BindingSource.DataMember = "商品进货信息";
            this.商品进货信息BindingSource.DataSource = this.dataSetStockDetail;
            // dataSetStockDetail
            this.dataSetStockDetail.DataSetName = "DataSetStockDetail";
            this.dataSetStockDetail.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            // This name must match the dataset name in the report file, the same value
            // InitializeComponent uses.
            source.Name = "DataSetStockDetail_商品进货信息";
            source.Value = this.商品进货信息BindingSource;
            reportViewer.LocalReport.DataSources.Add(source);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStockStaffDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)this.商品进货信息BindingSource).EndInit();

            this.dataSetStockDetail.EndInit();
            this.ResumeLayout(false);

            this.reportViewer.Enabled = true;
            ReportParameter[] parameters = new ReportParameter[5];
            parameters[0] = new ReportParameter("员工", "");
            parameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            ClassUserInfo user = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[2] = new ReportParameter("操作员", user.StaffName);
            parameters[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" +
                                                    DT1.Value.Month.ToString() + "-" +
                                                    DT1.Value.Day.ToString() + " 终止日期：" +
                                                    DT2.Value.Year.ToString() + "-" +
                                                    DT2.Value.Month.ToString() + "-" +
                                                    DT2.Value.Day.ToString());
            parameters[4] = new ReportParameter("打印日期", (System.DateTime.Today.Year.ToString() + "-" +
                                                   System.DateTime.Today.Month.ToString() + "-" +
                                                   System.DateTime.Today.Day.ToString()));
            this.reportViewer.LocalReport.SetParameters(parameters);


            ClassLibraryCommon.ClassWaitMessage Wait = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

            //定义一个存储操作执行情况的字符串
            string ReturnString = "";
            // The dates are read after the parameters are set, so the date range text shown in the
            // report and the range sent to the query both come from the same pickers.
            DateTime startDate = DT1.Value;

            DateTime endDate;

            endDate = DT2.Value;

            // The end becomes midnight at the start of the day after DT2, so the whole DT2 day is
            // included. For example, DT2 on day 9 gives an end of day 10 at 00:00. That is before
            // a DT1 on day 10 at noon, which is rejected, but it equals a DT1 on day 10 at
            // midnight, which is accepted.
            endDate = endDate.Date.AddDays(1);


            //验证日期的有效性
            if (endDate < startDate)
            {
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }


            Wait.Show();

            // On success, DS0 is replaced through the ref argument and later read by drillthrough;
            // on failure, ReturnString holds the text shown to the user.
            if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,

                startDate,
                endDate,
                ref DS0,
                ref ReturnString))
            {
                DataSetStockDetail dataSetStockDetail_商户进货信息 = new DataSetStockDetail();


                // Clone gives an empty table with the typed schema of DataSetStockDetail for the
                // copied rows.
                tempDS[0] = dataSetStockDetail_商户进货信息.Clone();

                //将数据装入数据集中

                DataRow NewDr;

                //根据查询出的数据构建新的数据集
                //外层循环控制产生多少行的数据
                for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                {
                    NewDr = tempDS[0].Tables[0].NewRow();//建立新的数据行
                    //内层循环控制新数据行中的各个字段的值
                    for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                    {
                        NewDr[j] = DS0.Tables[0].Rows[i][j];

                    }
                    tempDS[0].Tables[0].Rows.Add(NewDr);//添加新的数据行
                }
                // The form's dataset field is replaced by a copy, and the binding source is
                // pointed at it before RefreshReport so the report shows the new rows.
                dataSetStockDetail = (DataSetStockDetail)tempDS[0].Copy();
                this.商品进货信息BindingSource.DataSource = dataSetStockDetail;
                this.reportViewer.RefreshReport();
                Wait.Hide();

            }
            else
            {
                Wait.Hide();
                // On failure the data sources are cleared, so the report does not refresh with the
                // previous rows.
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, ReturnString, "装载供货商供货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }



        //窗体改变大小的时候调用
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Repeats the constructor's layout so the viewer stays centred and fills the height as
            // the form is resized.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }

            this.reportViewer.Top = 33;

            this.reportViewer.Height = this.Height - 70;

            setposition();

        }

        private void setposition()
        {
            // Right-aligns the close button with the viewer's right edge, with help and print each
            // placed 6 pixels further left. For example, a viewer left of 125 puts close at 125 +
            // 750 - 88 = 787, help at 693 and print at 599.
            this.buttonClose.Left = this.reportViewer.Left + this.reportViewer.Width - this.buttonClose.Width;
            this.buttonClose.Top = 4;

            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;

            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;


            this.label1.Top = 9;
            // The date controls and the view button run left to right from 6 pixels inside the
            // viewer's left edge, with each control placed 6 pixels after the one before it.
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

        //回车转换为TAB键
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control the same way Tab does; KeyPreview, set in
            // Load, lets the form see the key first.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();

        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        //打印按钮
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {

            // e.X is relative to the button, so adding the button's Left turns it into a form x
            // position. e.Y is used as it is.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // The tip is shown 20 pixels right of and below the last stored pointer position, with
            // the button's shortcut text.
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
            // Subtracting 64 moves the close button's tip to start 44 pixels left of the pointer,
            // because 20 - 64 = -44.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        //查看按钮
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
    }
}
