/*
 * Lists purchase and return orders for a date range in a local report, filters them to unpaid or
 * return orders, drills through to one order's printable detail, and prints. Loading sets a
 * default current-month range and header parameters, and the first activation loads the supplier
 * list used later for phone and address. The query button resets and rebinds the viewer, loads the
 * stock list, then calls showDSInReport, which copies the chosen rows into a fresh DataSetStock.
 * The grade field tracks whether a detail level is open, and the filter boxes act only at grade 0,
 * after a query has set isLoad.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation.Report;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// 进货单打印窗体
    /// </summary>
    public class FormNoPayStockPrint : Form
    {
        /// <summary>
        /// 数据缓存表
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// 数据缓存表
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// 数据缓存表
        /// </summary>
        private DataSetStock DS = new DataSetStock();
        /// <summary>
        /// Rows picked by the latest filter: showDSInReport keeps the unpaid subset here, and the
        /// drillthrough handler replaces it with one order's detail rows.
        /// </summary>
        private DataRow[] tempDRS;

        /// <summary>
        /// 报表层级
        /// </summary>
        private int grade;

        /// <summary>
        /// 窗体调用按钮鼠标操作的坐标
        /// </summary>
        private int MouseX, MouseY;

        /// <summary>
        /// Makes the Activated handler load the supplier list once, on the first activation only.
        /// </summary>
        private bool FirstActived = true;

        private System.ComponentModel.IContainer components = null;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Typed dataset whose schema is cloned for each refilter. Its own tables are never filled
        /// here, so until a query runs the binding source points at empty tables.
        /// </summary>
        private DataSetStock dataSetStock;
        /// <summary>
        /// Source of the report's "DataSetStock_进货单基本信息" dataset. showDSInReport swaps its
        /// DataSource to a new DataSetStock while DataMember stays "进货单基本信息".
        /// </summary>
        private System.Windows.Forms.BindingSource 进货单基本信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.CheckBox checkBoxOnlyNoPay;
        private System.Windows.Forms.CheckBox checkBoxOnlyReturn;

        /// <summary>
        /// 构造器
        /// </summary>
        public FormNoPayStockPrint()
        {
            InitializeComponent();
            this.Text = "进货单列表";
            // The viewer keeps a fixed width of 750 and is centred when the form is wider. For
            // example, form width 1000 gives Left = (1000 − 750) >> 1 = 125. A narrower form pins
            // it 10 px from the left edge.
            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) >> 1;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            // These Top and Height values are replaced at once by setposition, which sets Top 50
            // and Height = form height − 90.
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            setposition();//更新各按钮的位置
        }

        /// <summary>
        /// 从子报表返回时的处理
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Leaving the drilled order detail takes the level back toward the list. At grade 0
            // the filter check boxes work again.
            grade--;
        }

        /// <summary>
        /// 窗体装载事件处理方法
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown handler see Enter before the focused control does, so Enter
            // can move focus like Tab.
            this.KeyPreview = true;
            //初始化起始日期选择控件为当月1日
            int year = System.DateTime.Now.Year;
            int month = System.DateTime.Now.Month;
            // Builds the first of the current month as text, zero-padded as "yyyy/MM/01", then
            // parses it into the start picker.
            string dateString = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime tempTime = System.DateTime.Parse(dateString);
            DT1.Value = tempTime;
            int nextMonth = month + 1;
            // December rolls over to January of the following year, so the next-month string is
            // always a valid month.
            if (nextMonth > 12) { nextMonth = 1; year++; }
            dateString = year.ToString("0000") + "/" + nextMonth.ToString("00") + "/01";
            DateTime tempTime1 = System.DateTime.Parse(dateString);
            System.Globalization.Calendar localCalendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // The day before the next month's first is the last day of the current month, such as
            // the 30th in a 30-day month. The end picker therefore defaults to the whole current
            // month.
            DT2.Value = localCalendar.AddDays(tempTime1, -1);
            // Stays disabled until the query button has loaded data. btnprint_Click tests this
            // flag before printing.
            this.reportViewer.Enabled = false;
            // Header parameters for the list report. Their names must match the parameters
            // declared in the embedded report definition.
            ReportParameter[] parameters1 = new ReportParameter[4];
            parameters1[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName); //给表头赋值
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters1[1] = new ReportParameter("操作员", UserInfo.StaffName);//给表头赋值
            // Dates are written without zero padding. For example, month 3 and day 5 become
            // "-3-5".
            parameters1[2] = new ReportParameter("日期段", "起始日期："
                + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());//给表头赋值
            parameters1[3] = new ReportParameter("打印日期",
                DateTime.Today.Year.ToString() + "-"
                + DateTime.Today.Month.ToString() + "-"
                + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(parameters1);
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// 打印按钮处理方法
        /// </summary>
        private void btnprint_Click(object sender, System.EventArgs e)
        {
            // The viewer is enabled only by a query, and the print button itself starts disabled,
            // so nothing prints before data is loaded.
            if (this.reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport printReport1 = new ClassLibraryCommon.PrintReport();
                // Hands the viewer's LocalReport to the shared printing helper. The viewer's own
                // print button is hidden in InitializeComponent.
                printReport1.printReport(this.reportViewer.LocalReport);
            }
        }

        /// <summary>
        /// 窗体大小改变事件处理方法
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Repeats the constructor's centring rule on every resize, then lets setposition lay
            // out the controls again.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) >> 1;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            setposition();//更新各按钮的位置
        }

        /// <summary>
        /// 调整控件大小的方法
        /// </summary>
        private void setposition()
        {
            // Lays out the controls relative to the viewer. Close sits at the viewer's right edge,
            // with Help and Print each 6 px further left. Label, start picker, label, end picker
            // and query button chain from the viewer's left edge with 6 px gaps. The two check
            // boxes sit on a second row under the two pickers.
            this.reportViewer.Top = 50;
            this.reportViewer.Height = this.Height - 90;

            buttonClose.Left = this.reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            label1.Top = 9;
            label1.Left = this.reportViewer.Left;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;
            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
            this.checkBoxOnlyNoPay.Top = 30;
            this.checkBoxOnlyNoPay.Left = DT1.Left;
            this.checkBoxOnlyReturn.Top = 30;
            this.checkBoxOnlyReturn.Left = DT2.Left;
        }

        /// <summary>
        /// 窗体KeyDown事件处理方法
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Turns Enter into a Tab keystroke so the user moves through the date pickers and
            // buttons with Enter.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        private void reportViewer_Drillthrough(object sender,
            DrillthroughEventArgs e)
        {
            // Stays empty when the drilled report has no "单号" parameter. In that case grade is
            // left as it was.
            string jhdbh = "";
            LocalReport localReport1 = (LocalReport)e.Report;
            ReportParameterInfoCollection rptParams = localReport1.GetParameters();
            // Only a target report that declares "单号" counts as the order-detail level. Its first
            // value is the order number used to select rows.
            foreach (ReportParameterInfo rptParam in rptParams)
            {
                if (rptParam.Name == "单号")
                {
                    grade = 1;
                    jhdbh = rptParam.Values[0];
                }
            }
            switch (grade)
            {
                case 1:
                    {
                        // Created before the date check but shown only after it, so an invalid
                        // range returns without showing the wait message.
                        ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                        string errInfo = "";
                        DateTime 起始日期 = DT1.Value;
                        DateTime 终止日期 = DT2.Value;
                        // Moves the end bound to midnight after the chosen end day, so every time
                        // on that day lies below it. For example, a start on day 10 and an end on
                        // day 8 give a bound of day 9, which is below the start and is rejected.
                        终止日期 = 终止日期.Date.AddDays(1);
                        if (终止日期 < 起始日期)
                        {
                            // Clears the list viewer's data sources, not the drilled report's,
                            // before warning about the range.
                            this.reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                        waitMessage.Show();
                        // Fills DS0 with detail rows for the whole date range. A false result
                        // shows the generic no-data message and does not show errInfo.
                        if (ClassReport.LoadStockDetailt(
                            FormMain.SystemParameter.ServerAddress,
                            FormMain.SystemParameter.UserInfoString,
                            起始日期,
                            终止日期,
                            ref this.DS0, ref errInfo))
                        {
                            // Keeps only the drilled order's rows. Single quotes are doubled for
                            // the filter syntax, so a value like A'B becomes A''B inside the
                            // quoted literal.
                            tempDRS = this.DS0.Tables[0].Select("进货单编号='" + jhdbh.Replace("'", "''") + "'");
                            if (tempDRS.Length == 0)
                            {
                                waitMessage.Hide();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }
                            // All 19 slots are filled on every path below before SetParameters is
                            // called. Most values are read from the first detail row by column
                            // position.
                            ReportParameter[] parameters1 = new ReportParameter[19];
                            parameters1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                            // Any business type other than "进货" gets the "（退货）" suffix in the
                            // title.
                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                            {
                                parameters1[1] = new ReportParameter("单类型", "");
                            }
                            else
                            {
                                parameters1[1] = new ReportParameter("单类型", "（退货）");
                            }
                            parameters1[2] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                            parameters1[3] = new ReportParameter("付款账户", (string)tempDRS[0][8]);
                            parameters1[4] = new ReportParameter("打印日期",
                                DateTime.Today.Year.ToString() + "-"
                                + DateTime.Today.Month.ToString() + "-"
                                + DateTime.Today.Day.ToString());
                            //firm name
                            parameters1[5] = new ReportParameter("供货商名称", (string)tempDRS[0][4]);
                            // Looks up the supplier by name in the list loaded on first
                            // activation. A missing supplier or DBNull fields give empty phone and
                            // address.
                            DataRow[] rows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                            if (rows.Length > 0)
                            {
                                if (rows[0]["联系电话"] == DBNull.Value)
                                    parameters1[6] = new ReportParameter("供货商电话", "");
                                else
                                    parameters1[6] = new ReportParameter("供货商电话", (string)rows[0]["联系电话"]);
                                if (rows[0]["邮政地址"] == DBNull.Value)
                                    parameters1[7] = new ReportParameter("供货商地址", "");
                                else
                                    parameters1[7] = new ReportParameter("供货商地址", (string)rows[0]["邮政地址"]);
                            }
                            else
                            {
                                parameters1[6] = new ReportParameter("供货商电话", "");
                                parameters1[7] = new ReportParameter("供货商地址", "");
                            }
                            //进货单金额
                            if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][5].ToString()))
                            {
                                parameters1[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][5].ToString()));
                                if (tempDRS[0][5] == DBNull.Value)
                                    parameters1[9] = new ReportParameter("金额", "0");
                                else
                                    parameters1[9] = new ReportParameter("金额", tempDRS[0][5].ToString());
                            }
                            else
                            {
                                parameters1[8] = new ReportParameter("金额大写", "");
                                parameters1[9] = new ReportParameter("金额", "0");
                            }
                            //未付款金额
                            string 结算状态标志 = "";
                            string 进货单金额 = "";
                            string 付款金额 = "";
                            if (tempDRS[0][5] != DBNull.Value)
                            {
                                // Both the order amount and the paid amount drop a leading minus,
                                // so return orders, which may carry negative values, compare as
                                // absolute sums.
                                if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                {
                                    进货单金额 = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                                }
                                else
                                { 进货单金额 = tempDRS[0][5].ToString(); }
                                进货单金额 = ClassLibraryCommon.Money.getMoneyFormatString(进货单金额);
                            }
                            if (tempDRS[0][7] != DBNull.Value)
                            {
                                if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                {
                                    付款金额 = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                }
                                else
                                { 付款金额 = tempDRS[0][7].ToString(); }
                                付款金额 = ClassLibraryCommon.Money.getMoneyFormatString(付款金额);
                            }
                            // The outstanding sum is amount minus paid, with a missing value
                            // counted as 0. For example, an amount of 500 with 300 paid gives 200
                            // still owed. An amount of 500 with 600 paid gives −100, which is
                            // negated below to 100 overpaid.
                            decimal 总额 = (进货单金额 == "" ? 0 : decimal.Parse(进货单金额)) - (付款金额 == "" ? 0 : decimal.Parse(付款金额));
                            // A zero difference means settled. The wording of the other cases
                            // depends on column 3 being "进货" (paid and unpaid, or overpaid) or
                            // anything else (received and unreceived, or over-received).
                            if (总额 == 0)
                            { 结算状态标志 = "已结算"; }
                            else if (总额 > 0)
                            {
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    结算状态标志 = "实付货款: " + 付款金额 + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(总额.ToString());
                                }
                                else
                                {
                                    结算状态标志 = "已收货款: " + 付款金额 + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(总额.ToString())
                                    ;                                }
                            }
                            else
                            {
                                // Makes the surplus positive so the formatted text carries no
                                // sign.
                                总额 *= -1;
                                if (tempDRS[0][3].ToString().Equals("进货"))
                                {
                                    结算状态标志 = "实付货款: " + 付款金额 + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(总额.ToString())
                                    ; }
                                else
                                {
                                    结算状态标志 = "已收货款: " + 付款金额 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(总额.ToString())
                                    ;                                }
                            }
                            parameters1[10] = new ReportParameter("结算状态", 结算状态标志);
                            //备注
                            parameters1[11] = new ReportParameter("备注", (string)tempDRS[0][17]);
                            //gongsidianhua
                            parameters1[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                            //gongsididizhi
                            parameters1[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                            parameters1[14] = new ReportParameter("制单人", UserInfo.StaffName);
                            // The placeholder handler name "未知经手人" prints as a blank.
                            if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                            {
                                parameters1[15] = new ReportParameter("经手人", "");
                            }
                            else
                            {
                                parameters1[15] = new ReportParameter("经手人", (string)tempDRS[0][9]);
                            }
                            parameters1[16] = new ReportParameter("单号类型", (string)tempDRS[0][3]);
                            parameters1[17] = new ReportParameter("单号", jhdbh);
                            // Purchases label the account as the paying account, and every other
                            // type labels it as the receiving account.
                            if (tempDRS[0][3].ToString().Equals("进货"))
                            {
                                parameters1[18] = new ReportParameter("账户类型", "付款");
                            }
                            else
                            {
                                parameters1[18] = new ReportParameter("账户类型", "收款");
                            }
                            // Parameters go to the drilled report from the event, not to the list
                            // report in the viewer.
                            localReport1.SetParameters(parameters1);
                            WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD dataSetJHD1 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                            // Clone copies only the schema of the detail dataset, so each
                            // drillthrough starts from an empty table.
                            tempDS[1] = dataSetJHD1.Clone();
                            for (int i = 0; i < tempDRS.Length; i++)
                            {
                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                dr["用户编号"] = tempDRS[i]["用户编号"];
                                dr["进货单编号"] = tempDRS[i]["进货单编号"];
                                // A missing line sequence number becomes 0 instead of DBNull in
                                // the report table.
                                if (tempDRS[i]["单内序号"] == DBNull.Value)
                                { dr["单内序号"] = 0; }
                                else
                                { dr["单内序号"] = tempDRS[i]["单内序号"]; }
                                dr["商品名称"] = tempDRS[i]["商品名称"];
                                dr["计量单位"] = tempDRS[i]["计量单位"];
                                dr["进货单价"] = tempDRS[i]["进货单价"];
                                dr["进货数量"] = tempDRS[i]["进货数量"];
                                dr["金额"] = tempDRS[i]["金额"];
                                dr["仓库"] = tempDRS[i]["仓库"];
                                dr["备注"] = tempDRS[i]["备注"];
                                tempDS[1].Tables[0].Rows.Add(dr);
                            }
                            // The data source name has to match the dataset name used by the
                            // detail report definition. The rows feed only this drilled report.
                            localReport1.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", this.tempDS[1].Tables[0]));
                            waitMessage.Hide();
                            return;
                        }
                        else
                        {
                            waitMessage.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
            }
        }

        /// <summary>
        /// 查询按钮处理方法
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            // Going back to grade 0 here makes the filter check boxes usable again after a
            // drillthrough.
            this.btnprint.Enabled = true;
            this.grade = 0;
            // Reset clears the report definition and its data sources, so the block below has to
            // bind the data source and set the embedded report again before anything can render.
            this.reportViewer.Reset();
            ReportDataSource dataSource1 = new ReportDataSource();
            #region 初始代码
            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).BeginInit();
            this.SuspendLayout();
            // 
            // 进货单基本信息BindingSource
            // 
            this.进货单基本信息BindingSource.DataMember = "进货单基本信息";
            // Points the binding source back at the empty designer dataset. showDSInReport then
            // replaces it with the filtered copy.
            this.进货单基本信息BindingSource.DataSource = this.dataSetStock;
            // 
            // dataSetStock
            // 
            this.dataSetStock.DataSetName = "DataSetStock";
            this.dataSetStock.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // dataSource1
            // 
            dataSource1.Name = "DataSetStock_进货单基本信息";
            dataSource1.Value = this.进货单基本信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(dataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportNoPaystock.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).EndInit();
            this.ResumeLayout(false);
            #endregion
            // Enabling the viewer also enables printing, since btnprint_Click checks this flag.
            this.reportViewer.Enabled = true;
            ReportParameter[] parameters1 = new ReportParameter[4];
            parameters1[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName); //给表头赋值
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters1[1] = new ReportParameter("操作员", UserInfo.StaffName);//给表头赋值
            parameters1[2] = new ReportParameter("日期段", "起始日期："
                + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());//给表头赋值
            parameters1[3] = new ReportParameter("打印日期",
                DateTime.Today.Year.ToString() + "-"
                + DateTime.Today.Month.ToString() + "-"
                + DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(parameters1);//把表头的参数放进去

            //根据起始和终止日期查找符合条件的记录，并显示在报表中
            string errInfo = "";
            DateTime 起始日期 = DT1.Value;
            DateTime 终止日期 = DT2.Value;
            // Same bound rule as the drillthrough: the day after the chosen end date, compared
            // with the start.
            终止日期 = 终止日期.Date.AddDays(1);
            if (终止日期 < 起始日期)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            // Fills the shared FormMain.Stock.StockListDS for the range. showDSInReport reads from
            // that set.
            if (FormMain.Stock.Load(起始日期,
                      终止日期, ref errInfo))
            {
                // Marks data as present, so the check box handlers may refilter from now on.
                isLoad=true;
                if (FormMain.Stock.StockListDS.Tables[0].Rows.Count >= 0)
                {
                    showDSInReport();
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
                // On a failed load, errInfo from the loader is shown, and the viewer keeps no data
                // source.
                MessageBox.Show(this, errInfo, "装载进货未付列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        private bool isLoad = false;

        /// <summary>
        /// 以查询条件及筛选条件在报表中显示数据
        /// </summary>
        private void showDSInReport()
        {
            // Only one branch runs. The unpaid filter is tested first, and the check box handlers
            // keep the two boxes from both being checked.
            if (this.checkBoxOnlyNoPay.Checked)
            {
                // Each branch starts from an empty copy of the typed schema, so rows from an
                // earlier filter never carry over.
                this.DS = (WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetStock)this.dataSetStock.Clone();
                // Unpaid means the total and the paid amount differ, in either direction.
                this.tempDRS = FormMain.Stock.StockListDS.Tables[0].Select("总金额<>付款金额");
                for (int i = 0; i < this.tempDRS.Length; i++)
                {
                    DataRow dr1 = this.DS.Tables[0].NewRow();
                    // Copies by column position, which relies on the source table's leading
                    // columns matching DS's column order.
                    for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                    { dr1[j] = this.tempDRS[i][j]; }
                    this.DS.Tables[0].Rows.Add(dr1);
                }
                // Rebinding the source to the new set, then refreshing, redraws the list with the
                // filtered rows.
                this.进货单基本信息BindingSource.DataSource = this.DS;
                this.reportViewer.RefreshReport();
            }
            else if (this.checkBoxOnlyReturn.Checked)
            {
                this.DS = (WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetStock)this.dataSetStock.Clone();
                // Returns only, sorted by purchase date ascending. These rows are copied by column
                // name rather than by position.
                DataRow[] rows = FormMain.Stock.StockListDS.Tables[0].Select("业务类型='退货'", "进货日期 asc");
                for (int i = 0; i < rows.Length; i++)
                {
                    DataRow dr1 = this.DS.Tables[0].NewRow();
                    for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                    { dr1[this.DS.Tables[0].Columns[j].ColumnName] = rows[i][this.DS.Tables[0].Columns[j].ColumnName]; }
                    this.DS.Tables[0].Rows.Add(dr1);
                }
                this.进货单基本信息BindingSource.DataSource = this.DS;
                this.reportViewer.RefreshReport();
            }
            else
            {
                this.DS = (WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetStock)this.dataSetStock.Clone();
                // With no filter, every loaded row is copied in its loaded order.
                for (int i = 0; i < FormMain.Stock.StockListDS.Tables[0].Rows.Count; i++)
                {
                    DataRow dr1 = this.DS.Tables[0].NewRow();
                    for (int j = 0; j < this.DS.Tables[0].Columns.Count; j++)
                    { dr1[j] = FormMain.Stock.StockListDS.Tables[0].Rows[i][j]; }
                    this.DS.Tables[0].Rows.Add(dr1);
                }
                this.进货单基本信息BindingSource.DataSource = this.DS;
                this.reportViewer.RefreshReport();
            }
        }

        /// <summary>
        /// 窗体Activated 事件处理方法
        /// </summary>
        private void FormNoPayStockPrint_Activated(object sender, EventArgs e)
        {
            // The flag is cleared before loading, so a failed supplier load is not retried on
            // later activations.
            if (this.FirstActived)
            {
                string errInfo = "";
                FirstActived = false;
                // Paints the form before the wait message and the blocking load.
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage wait = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                wait.Show();
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref errInfo))
                {
                    wait.Hide();
                    MessageBox.Show(this, errInfo, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                wait.Hide();
            }
        }

        private void checkBoxOnlyNoPay_CheckedChanged(object sender, EventArgs e)
        {
            // Code that sets a box's Checked clears this guard first, so the CheckedChanged raised
            // by that change does nothing.
            if (isUserOperate)
            {
                if (this.grade == 0)
                {
                    if (this.checkBoxOnlyNoPay.Checked)
                    {
                        // Unchecks the return filter so the two filters stay mutually exclusive.
                        // The guard stops that change from filtering again on its own.
                        this.isUserOperate = false;
                        this.checkBoxOnlyReturn.Checked = false;
                        this.isUserOperate = true;
                    }
                    // Before the first successful query there is nothing to filter, and the box
                    // only records the choice.
                    if (this.isLoad)
                    {
                        this.showDSInReport();
                    }
                }
                else
                {
                    // At a drilled level the list cannot be refiltered. The box is set back to its
                    // previous state with the guard off, and a message is shown.
                    this.isUserOperate = false;
                    this.checkBoxOnlyNoPay.Checked = !this.checkBoxOnlyNoPay.Checked;
                    this.isUserOperate = true;
                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }
        bool isUserOperate = true;

        private void checkBoxOnlyReturn_CheckedChanged(object sender, EventArgs e)
        {
            if (isUserOperate)
            {
                if (this.grade == 0)
                {
                    if (this.checkBoxOnlyReturn.Checked)
                    {
                        this.isUserOperate = false;
                        this.checkBoxOnlyNoPay.Checked = false;
                        this.isUserOperate = true;
                    }
                    if (this.isLoad)
                    {
                        this.showDSInReport();
                    }
                }
                else
                {
                    // Same reversal as for the unpaid box. With the guard off, the reversal's own
                    // CheckedChanged returns at once.
                    this.isUserOperate = false;
                    this.checkBoxOnlyReturn.Checked = !this.checkBoxOnlyReturn.Checked;
                    this.isUserOperate = true;
                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        #region 窗口按钮及快捷键

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// buttonClose is also the form's CancelButton with DialogResult Cancel, so Esc triggers it
        /// too.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Stores the pointer position for the hover tip. X is shifted by the button's Left into
        /// form coordinates, and Y is kept relative to the button.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Places the shortcut tip 20 px right of and below the last stored pointer position.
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
            // X is converted like the other buttons but shifted a further 64 px left.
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

        #region 窗体设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-owned components, such as the binding source, only during an
            // explicit Dispose and not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every handler used above. The print button starts
        /// disabled, and the viewer's own print button is hidden. Close is the CancelButton, and
        /// the form opens maximized with a minimum width of 770. The binding source and embedded
        /// report set here match what the query button rebinds after Reset.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNoPayStockPrint));
            this.进货单基本信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStock = new DataSetStock();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxOnlyNoPay = new System.Windows.Forms.CheckBox();
            this.checkBoxOnlyReturn = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).BeginInit();
            this.SuspendLayout();
            // 
            // 进货单基本信息BindingSource
            // 
            this.进货单基本信息BindingSource.DataMember = "进货单基本信息";
            this.进货单基本信息BindingSource.DataSource = this.dataSetStock;
            // 
            // dataSetStock
            // 
            this.dataSetStock.DataSetName = "DataSetStock";
            this.dataSetStock.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStock_进货单基本信息";
            reportDataSource1.Value = this.进货单基本信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportNoPaystock.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(19, 80);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(721, 341);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(461, 13);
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
            this.label1.Location = new System.Drawing.Point(37, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(60, 13);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(178, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(201, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(351, 15);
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
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(418, 37);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 480;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 17);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 479;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 16);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 478;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // checkBoxOnlyNoPay
            // 
            this.checkBoxOnlyNoPay.AutoSize = true;
            this.checkBoxOnlyNoPay.Location = new System.Drawing.Point(39, 40);
            this.checkBoxOnlyNoPay.Name = "checkBoxOnlyNoPay";
            this.checkBoxOnlyNoPay.Size = new System.Drawing.Size(108, 16);
            this.checkBoxOnlyNoPay.TabIndex = 5;
            this.checkBoxOnlyNoPay.Text = "只显示未付单据";
            this.checkBoxOnlyNoPay.UseVisualStyleBackColor = true;
            this.checkBoxOnlyNoPay.CheckedChanged += new System.EventHandler(this.checkBoxOnlyNoPay_CheckedChanged);
            // 
            // checkBoxOnlyReturn
            // 
            this.checkBoxOnlyReturn.AutoSize = true;
            this.checkBoxOnlyReturn.Location = new System.Drawing.Point(153, 40);
            this.checkBoxOnlyReturn.Name = "checkBoxOnlyReturn";
            this.checkBoxOnlyReturn.Size = new System.Drawing.Size(108, 16);
            this.checkBoxOnlyReturn.TabIndex = 6;
            this.checkBoxOnlyReturn.Text = "只显示退货单据";
            this.checkBoxOnlyReturn.UseVisualStyleBackColor = true;
            this.checkBoxOnlyReturn.CheckedChanged += new System.EventHandler(this.checkBoxOnlyReturn_CheckedChanged);
            // 
            // FormNoPayStockPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.checkBoxOnlyReturn);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.checkBoxOnlyNoPay);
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
            this.Name = "FormNoPayStockPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStockPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormNoPayStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.进货单基本信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStock)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
