/*
 * Shows store and warehouse sales for a chosen date range in a ReportViewer, and lets the user
 * drill from the list into a single sale bill. The view button loads sale rows from the server
 * into DS0. It copies them into a DataSetSell bound to the report, leaving out POS receivable
 * rows, and sets the header parameters. A drillthrough that carries a bill number sets grade to 1.
 * It then fills the target report either from the POS detail loader or from drillToManageSaleBill,
 * chosen by the bill's prefix, and the Back event lowers grade again. The fields grade,
 * currentReport and FirstActived are shared by these handlers and the resize logic, which
 * re-centres the viewer and re-lays the top controls through setposition after each size change.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation.Report;
using WindowsApplicationMain.Report.TALREFENReport.DS;
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormSaleWareHouseDetailPrint : Form
    {
        /// <summary>
        /// Rows of DS0 whose 销售单编号 equals the drilled bill number; filled on drillthrough, and the
        /// first match supplies the bill prefix from column 3.
        /// </summary>
        DataRow[] tempDRS;
        /// <summary>
        /// Slot 0 holds the filtered sale list built by button1_Click; slot 1 holds the POS detail
        /// table built on a POS drillthrough.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Raw sale list from the last successful LoadSaleList call; drillthrough searches it, so
        /// only bills from the latest query can be matched.
        /// </summary>
        DataSet DS0 = new DataSet();
        /// <summary>
        /// POS sale detail for one bill: row 0 supplies the header parameters, and columns 7 to 14
        /// of every row feed the detail table.
        /// </summary>
        DataSet DS7 = new DataSet();

        /// <summary>
        /// Report depth: 0 on the main list, 1 after a drillthrough into a report that declares 单号,
        /// and lowered by each Back; it picks the viewer width and the print mode.
        /// </summary>
        int grade;
        /// <summary>
        /// Set only in the drillthrough date check; the Load handler declares locals with the same
        /// names that hide these fields.
        /// </summary>
        DateTime BeginDate;
        DateTime EndDate;
        /// <summary>
        /// True until the first Activated event; while true, Resize does not force the width to
        /// 1020, and Activated still has its one-time customer load to run.
        /// </summary>
        bool FirstActived = true;
        /// <summary>
        /// Name of the report on screen; Resize pins the width only for the list and the POS bill,
        /// not for the management-side bill.
        /// </summary>
        string currentReport = "店铺/仓库销售明细";
        /// <summary>
        /// Last pointer position, with X shifted by the hovered button's Left and Y left relative
        /// to the button; the hover handlers place the shortcut tip from it.
        /// </summary>
        int MouseX;
        int MouseY;

        private System.ComponentModel.IContainer components;
        private Button btnprint;
        private Label label1;
        private DateTimePicker DT1;
        private Label label2;
        private DateTimePicker DT2;
        private Button button1;
        private ReportViewer reportViewer;
        private DataSetSell dataSetSell;
        private BindingSource 商品销售信息BindingSource;
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;

        //平台上的项目，保持自动调整大小
        public FormSaleWareHouseDetailPrint()
        {
            // Starts the viewer at the full list width of 1010 before it is centred.
            InitializeComponent();
            this.Text = "店铺/仓库销售明细表";
            //报表
            reportViewer.Width = 1010;
            // Centre the viewer when the form is wider than it, e.g. form 1020 gives Left = (1020
            // - 1010) / 2 = 5; otherwise pin it 10 pixels from the left.
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            // The viewer starts 33 pixels down below the control row; 70 is taken off the form
            // height so its bottom stays inside the window.
            reportViewer.Height = this.Height - 70;
            //按键
            setposition();
        }

        /// <summary>
        /// Stores X as the button's Left plus the pointer X so the tip label lines up with the
        /// form; Y stays relative to the button, which sits near the top.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the Alt+P tip 20 pixels right of and below the last recorded pointer position; it
        /// matches the &amp;P mnemonic in the button text.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        /// <summary>
        /// The help button only shows a fixed placeholder message.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Same tip placement as the print button, with the Alt+H text matching &amp;H.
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

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Same tip placement, with the Alt+Q text matching the &amp;Q mnemonic on the Close
        /// button.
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

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Unlike the other buttons, 64 is subtracted here, so the Close tip appears further
            // left than the pointer.
            MouseX = e.X + buttonClose.Left-64;
            MouseY = e.Y;
        }

        /// <summary>
        /// The view button's tip shows Alt+R, matching &amp;R in its text.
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

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        #region 设置布局
        /// <summary>
        /// Right-aligns Close with the viewer's right edge and puts Help and Print to its left with
        /// 6-pixel gaps. The date labels, pickers and view button flow rightward from the viewer's
        /// left edge. Example: viewer Left 5, Width 1010, buttons 88 wide give Close Left = 5 +
        /// 1010 - 88 = 927, Help Left = 927 - 88 - 6 = 833 and Print Left = 833 - 88 - 6 = 739.
        /// </summary>
        private void setposition()
        {
            //关闭
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;
            //帮助
            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            //打印
            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;

            //起始日期
            this.label1.Top = 9;
            this.label1.Left = this.reportViewer.Left+6;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;

            //终止日期
            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;

            //查看
            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;
        }


        /// <summary>
        /// Enter moves focus like Tab: KeyPreview, set in Load, lets the form see the key before
        /// the focused control does, and SendKeys sends a Tab.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Returning from a drilled bill resets currentReport to the list and sets the form width
        /// to 1020. It then lowers grade, so a return to grade 0 restores the 1010 list width and
        /// any deeper level keeps the 750 sub-report width.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            currentReport = "店铺/仓库销售明细";

            //报表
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
            // Same centring rule as the constructor, applied after the width change.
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


        #region 装载窗体
        /// <summary>
        /// Fills the pickers with the first and last day of the current month and sets the five
        /// header parameters with an empty warehouse. The viewer stays disabled until the view
        /// button runs a query.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            KeyPreview = true;
            int p_year;
            int p_month;
            string strDate1;
            DateTime BeginDate;
            int p_NextMonth;
            string strDate2;
            DateTime EndDate;

            //默认当前一个月分范围
            p_year = DateTime.Now.Year;
            p_month = DateTime.Now.Month;
            // Builds the first of the current month as a "yyyy/MM/01" string with a padded month
            // and parses it back to a DateTime.
            strDate1 = p_year.ToString("0000") + "/" + p_month.ToString("00") + "/01";
            BeginDate = DateTime.Parse(strDate1);
            this.DT1.Value = BeginDate;
            // First day of the next month minus one day gives the last day of this month; in month
            // 12 the next month wraps to 1 with the year raised, which yields the 31st.
            p_NextMonth = p_month + 1;
            if (p_NextMonth > 12)
            {
                p_NextMonth = 1; p_year++;
            }
            strDate2 = p_year.ToString("0000") + "/" + p_NextMonth.ToString("00") + "/01";
            EndDate = DateTime.Parse(strDate2);
            // Steps back one day with the invariant culture's Gregorian calendar, so leap years
            // give 29 for February.
            EndDate = System.Globalization.CultureInfo.InvariantCulture.Calendar.AddDays(EndDate, -1);
            this.DT2.Value = EndDate;

            //报表
            reportViewer.Enabled = false;
            // The five names must match parameters declared in the report definition;
            // button1_Click rebuilds the same set after resetting the viewer.
            ReportParameter[] para = new ReportParameter[5];
            //内部ID
            para[0] = new ReportParameter("仓库", "");
            //单位名称
            para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //操作员
            ClassLibraryUserInfo.ClassUserInfo p_Info = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The operator name comes from parsing the logged-in user's info string.
            para[2] = new ReportParameter("操作员", p_Info.StaffName);
            //日期段
            para[3] = new ReportParameter("日期段",
                String.Concat("起始日期：", this.DT1.Value.Year.ToString(), "-", this.DT1.Value.Month.ToString(), "-", this.DT1.Value.Day.ToString(),
                              " 终止日期：",  this.DT2.Value.Year.ToString(), "-", this.DT2.Value.Month.ToString(), "-", this.DT2.Value.Day.ToString()));
            //打印日期
            para[4] = new ReportParameter("打印日期", String.Concat(DateTime.Today.Year.ToString(), "-", DateTime.Today.Month.ToString(), "-", DateTime.Today.Day.ToString()));
            // RefreshReport renders the header only, since no sale rows have been loaded yet.
            this.reportViewer.LocalReport.SetParameters(para);
            this.reportViewer.RefreshReport();
        }
        
        /// <summary>
        /// Prints only while the viewer is enabled, which button1_Click sets. On the list (grade 0)
        /// it passes mode 0 to printReport; on a drilled bill it uses the overload without the
        /// mode.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
                if (grade == 0)
                {
                    printReport.printReport(this.reportViewer.LocalReport, 0);
                }
                else
                {
                    printReport.printReport(this.reportViewer.LocalReport);
                }
            }
        }

        /// <summary>
        /// For the list and the POS bill, once the form has been activated, a normal-state window
        /// is held at width 1020, as the existing note explains. The viewer is then re-centred and
        /// the top controls re-laid for every report.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            switch (currentReport)
            {
                case "POS端销售单":
                case "店铺/仓库销售明细":
                    //子报表在响应前，FormStockPrint_Resize会触发响应(未知原因)，最大化时会加宽250
                    if (!FirstActived)
                    {
                        // Assigning Width can raise Resize again; the nested call finds the width
                        // already 1020, so it changes nothing further.
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
            }
            //报表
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
            //按键
            setposition();
        }

        /// <summary>
        /// Handles a click on a bill link. It reads the target report's 单号 parameter and loads that
        /// bill, from the POS loader or from drillToManageSaleBill. The viewer is then shrunk to
        /// the 750 sub-report width.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string paraValue = "";
            string strPre = "";
            string strMessage = "";


            //获得单号
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection paraColl = localReport.GetParameters();
            ClassLibraryCommon.ClassWaitMessage p_Message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            // Only a target declaring 单号 sets grade to 1; otherwise grade keeps its earlier value,
            // and only 1 takes the loading branch.
            foreach (ReportParameterInfo paraInfo in paraColl)
            {
                if (paraInfo.Name == "单号")
                {
                    grade = 1;
                    paraValue = paraInfo.Values[0];
                }
            }
            switch (grade)
            {
                case 1:
                    //根据销售单编号装载销售信息
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    p_Message.Show();
                    // Looks the bill up in the current list; the bill number is placed inside
                    // single quotes in the filter expression.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + paraValue + "'");
                    if (tempDRS.Length > 0)
                    {
                        // Column 3 of the matched list row holds the bill prefix; Substring(0, 2)
                        // needs at least two characters there.
                        strPre = tempDRS[0][3].ToString();//获取单号前缀
                        // A prefix starting with "PO" routes to the POS detail; any other prefix
                        // goes to the management-side bill.
                        if (strPre.Substring(0, 2).ToString().Equals("PO"))
                        {
                            currentReport = "POS端销售单";

                            //报表宽度
                            this.Width = 1020;
                            //装载销售信息
                            string ParameterStr = "";
                            // On success DS7 is filled by ref; on failure strMessage carries the
                            // server's text, shown below.
                            if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref strMessage)){
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    //添加主报表项显示
                                    ReportParameter[] ReportParameters = new ReportParameter[9];
                                    // Header values come from fixed columns of row 0: 0 date, 1
                                    // register, 2 warehouse, 3 settlement status, 4 clerk, 5
                                    // customer, 6 member card.
                                    ReportParameters[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    ReportParameters[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    ReportParameters[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    ReportParameters[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    ReportParameters[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    ReportParameters[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    ReportParameters[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    ParameterStr = "";
                                    // The type label "(退货)" is set only when the whole prefix
                                    // equals "POS退货"; every other POS bill gets an empty label.
                                    if (strPre.Equals("POS退货")) ParameterStr = "(退货)";
                                    ReportParameters[7] = new ReportParameter("单类型", ParameterStr);
                                    ReportParameters[8] = new ReportParameter("单号", paraValue);
                                    // The member card is shown only when it has at least 8
                                    // characters and IsValidNumber accepts it, e.g. "1234" is
                                    // blanked.
                                    if (ReportParameters[3].Values[0].Length < 8) ReportParameters[3].Values[0] = "";
                                    if (!ClassLibraryCommon.ClassData.IsValidNumber(ReportParameters[3].Values[0])) ReportParameters[3].Values[0] = "";
                                    localReport.SetParameters(ReportParameters);

                                    //添加子报表详细内容
                                    DataSetPOSSaleDetail DAS = new DataSetPOSSaleDetail();
                                    // Clone copies the schema without rows, so each POS
                                    // drillthrough starts with an empty detail table.
                                    tempDS[1] = DAS.Clone();
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        DataRow DR = tempDS[1].Tables[0].NewRow();
                                        // The first two detail columns stay blank, and columns 2
                                        // to 9 take DS7 columns 7 to 14 in order.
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
                                    // The data source name must match the dataset name in the POS
                                    // sub-report definition, or the sub-report finds no rows.
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    p_Message.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                p_Message.Hide();
                            }
                            else
                            {
                                p_Message.Hide();
                                // On load failure the data sources are cleared on the main
                                // viewer's report, not on the drill target.
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, strMessage, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }

                        }
                        else
                        {
                            currentReport = "管理端销售单";
                            drillToManageSaleBill(localReport, paraValue);
                        }
                    }
                    else
                    {
                        p_Message.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    p_Message.Hide();
                    //收缩报表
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
                default:
                    break;
            }
        }

        /// <summary>
        /// Loads a management-side sale bill by number and fills the drill target with 23
        /// parameters and a detail data source. Header fields come from row 0, since each returned
        /// row belongs to the same bill. When no row is found, the same 23 parameters are set with
        /// blanks and an empty table, so the report can still render. A failed load only shows a
        /// message.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {

            string strMessage = "";

            //装载数据
            DataSet DS = new DataSet();
            // The customer is treated as a member when its name has at least 8 characters and
            // passes IsValidNumber; members are looked up in the member list, others in the
            // customer list.
            bool IsAccountTransferMember = false;
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS, ref strMessage))
            {
                if (DS.Tables[0].Rows.Count > 0)
                {
                    //显示子报表开单结算明细
                    ReportParameter[] para = new ReportParameter[23];//参数带入
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("开单日期", DS.Tables[0].Rows[0]["销售日期"].ToString());
                    para[2] = new ReportParameter("收款账户", DS.Tables[0].Rows[0]["货款收款账户"].ToString());
                    para[3] = new ReportParameter("打印日期", String.Concat(DateTime.Today.Year.ToString(), "-", DateTime.Today.Month.ToString(), "-", DateTime.Today.Day.ToString()));
                    para[4] = new ReportParameter("出货仓库", DS.Tables[0].Rows[0]["仓库"].ToString());
                    para[5] = new ReportParameter("购货单位名称", DS.Tables[0].Rows[0]["顾客"].ToString());
                    strMessage = "";

                    //载入往来单位数组
                    DataRow[] TempDR = null;
                    // Both lists must load before any lookup; if either fails, phone and address
                    // are left blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strMessage) && FormMain.MemberBaseInfo.Load(ref strMessage))
                    {
                        if ((DS.Tables[0].Rows[0]["顾客"].ToString().Length >= 8) && (ClassLibraryCommon.ClassData.IsValidNumber(DS.Tables[0].Rows[0]["顾客"].ToString())))
                        {
                            //顾客是会员
                            IsAccountTransferMember = true;
                            // Matches the member by 往来单位名称 equal to the bill's customer text,
                            // which is placed inside quotes.
                            TempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select(String.Concat("往来单位名称='", DS.Tables[0].Rows[0]["顾客"].ToString(), "'"));
                        }
                        if (!IsAccountTransferMember)
                        {
                            TempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select(String.Concat("往来单位名称='", DS.Tables[0].Rows[0]["顾客"].ToString(), "'"));
                        }
                        if (TempDR.Length > 0)
                        {
                            if (IsAccountTransferMember)
                            {
                                // Member phone joins landline, a space, then mobile, skipping any
                                // that is DBNull; e.g. only a mobile "B" gives "B", both give "A
                                // B".
                                string p_Moblie="";
                                //是会员
                                if (TempDR[0]["联系电话"] != DBNull.Value)
                                    p_Moblie = p_Moblie + TempDR[0]["联系电话"].ToString()+" ";
                                if (TempDR[0]["手机电话"] != DBNull.Value)
                                    p_Moblie = p_Moblie + TempDR[0]["手机电话"].ToString();
                                para[6] = new ReportParameter("购货单位电话", p_Moblie);
                            }
                            else
                            {
                                if (TempDR[0]["联系电话"] == DBNull.Value)
                                {
                                    para[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    para[6] = new ReportParameter("购货单位电话", TempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (TempDR[0]["邮政地址"] == DBNull.Value)
                            {
                                para[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                para[7] = new ReportParameter("购货单位地址", TempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            para[6] = new ReportParameter("购货单位电话", "");
                            para[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        para[6] = new ReportParameter("购货单位电话", "");
                        para[7] = new ReportParameter("购货单位地址", "");
                    }



                    // The amount in words comes from GetCnString only when the total passes
                    // IsValidNumber; otherwise it is blank and the amount parameter is "0".
                    if (ClassLibraryCommon.ClassData.IsValidNumber(DS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        para[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(DS.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DS.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            para[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            para[9] = new ReportParameter("金额", DS.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        para[8] = new ReportParameter("金额大写", "");
                        para[9] = new ReportParameter("金额", "0");
                    }

                    string returnMess;
                    string strMoney = "0";
                    string strMoney1 = "0";
                    // A leading minus is stripped so the total and the received sum are compared
                    // as magnitudes, then both are passed through getMoneyFormatString before
                    // parsing.
                    if (DS.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (DS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strMoney1 = DS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, DS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strMoney1 = DS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        strMoney1 = ClassLibraryCommon.Money.getMoneyFormatString(strMoney1);
                    }
                    if (DS.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {

                        if (DS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strMoney = DS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, DS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strMoney = DS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strMoney = ClassLibraryCommon.Money.getMoneyFormatString(strMoney);
                    }
                    // The gap between total and received picks the status: zero means settled,
                    // positive means still owed, and negative is flipped and shown as paid too
                    // much. E.g. total 100, received 80 gives 20 owed; received 120 gives -20,
                    // shown as 20 over.
                    decimal totalMoney = decimal.Parse(strMoney1) - decimal.Parse(strMoney);
                    // Return bills use paid and unpaid wording, and other bills use received and
                    // unreceived wording, with the same three cases.
                    if (DS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (totalMoney == 0)
                            returnMess = "已结清";
                        else if (totalMoney > 0)
                            returnMess = "实付货款: " + strMoney + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(totalMoney.ToString());
                        else
                        {
                            totalMoney = totalMoney * -1;
                            returnMess = "实付货款: " + strMoney + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(totalMoney.ToString());
                        }
                    }
                    else
                    {
                        if (totalMoney == 0)
                            returnMess = "已结清";
                        else if (totalMoney > 0)
                            returnMess = "实收货款: " + strMoney + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(totalMoney.ToString());
                        else
                        {
                            totalMoney = totalMoney * -1;
                            returnMess = "实收货款: " + strMoney + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(totalMoney.ToString());
                        }
                    }
                    para[10] = new ReportParameter("结算状态", returnMess);
                    para[11] = new ReportParameter("备注", DS.Tables[0].Rows[0]["备注"].ToString());
                    para[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo p_Info = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[14] = new ReportParameter("制单人", p_Info.StaffName);
                    para[15] = new ReportParameter("经手人", DS.Tables[0].Rows[0]["收款员"].ToString());
                    // Return bills flip the labels to 退货, 付款 and 入库 and get no discount text;
                    // other bills use 销售, 收款 and 出库.
                    if (DS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        para[16] = new ReportParameter("单类型", "(退货)");
                        para[17] = new ReportParameter("单号类型", "退货");
                        para[18] = new ReportParameter("单号", paraValue);
                        para[19] = new ReportParameter("账户类型", "付款");
                        para[20] = new ReportParameter("仓库类型", "入库");

                        //折扣信息
                        para[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        para[16] = new ReportParameter("单类型", "");
                        para[17] = new ReportParameter("单号类型", "销售");
                        para[18] = new ReportParameter("单号", paraValue);
                        para[19] = new ReportParameter("账户类型", "收款");
                        para[20] = new ReportParameter("仓库类型", "出库");

                        //折扣信息
                        decimal item_JLocalMarketPrice;
                        decimal item_After_Discount_Quantity;
                        decimal Total_Price_Before_Discount = 0;
                        // Sums retail price times quantity over every row, counting a DBNull in
                        // either field as 0, to get the list-price total.
                        for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                        {

                            if (DS.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                item_JLocalMarketPrice = decimal.Parse(DS.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                item_JLocalMarketPrice = 0;
                            }
                            if (DS.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                item_After_Discount_Quantity = decimal.Parse(DS.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                item_After_Discount_Quantity = 0;
                            }
                            Total_Price_Before_Discount += (item_JLocalMarketPrice * item_After_Discount_Quantity);
                        }
                        string Discount_message;
                        // A zero list-price total would divide by zero, so a fixed message
                        // replaces the rate.
                        if (Total_Price_Before_Discount == 0)
                        {
                            Discount_message = "商品原价无效";
                        }
                        else
                        {
                            // Rate equals the bill total times 10 over the list total, shown in
                            // tenths; e.g. total 80 against list 100 gives 8, printed as "8折", and
                            // 85 gives "8.5折".
                            decimal all_discount_rate = decimal.Parse(strMoney1) * 10 / (Total_Price_Before_Discount);
                            Discount_message = "商品总折扣：" + all_discount_rate.ToString("#.#") + "折";
                        }
                        para[21] = new ReportParameter("折扣信息", Discount_message);
                    }
                    para[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(para);

                    //添加子报表数据源
                    ReportDataSource DSDetail;
                    // Copies each row into a DataSetXSD table by column name; a DBNull 单内序号
                    // becomes 0.
                    DataSetXSD DAS = new DataSetXSD();
                    for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = DAS.Tables[0].NewRow();
                        DR["用户编号"] = DS.Tables[0].Rows[i]["用户编号"];
                        DR["销售单编号"] = DS.Tables[0].Rows[i]["销售单编号"];
                        if (DS.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            DR["单内序号"] = DS.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            DR["单内序号"] = 0;
                        }
                        DR["商品名称"] = DS.Tables[0].Rows[i]["商品名称"];
                        DR["计量单位"] = DS.Tables[0].Rows[i]["计量单位"];
                        DR["销售单价"] = DS.Tables[0].Rows[i]["销售单价"];
                        DR["销售数量"] = DS.Tables[0].Rows[i]["销售数量"];
                        DR["金额"] = DS.Tables[0].Rows[i]["金额"];
                        DR["备注"] = DS.Tables[0].Rows[i]["备注"];
                        DAS.Tables[0].Rows.Add(DR);
                    }
                    // The name must match the dataset in the sale bill sub-report definition.
                    DSDetail = new ReportDataSource("DataSetXSD_销售单详细信息", DAS.Tables[0]);
                    localReport.DataSources.Add(DSDetail);
                }
                else
                {
                    // Bill not found: every parameter is still supplied, since the report needs
                    // values for all of them, with blanks and sale-type defaults.
                    ReportParameter[] para = new ReportParameter[23];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("开单日期", "");
                    para[2] = new ReportParameter("收款账户", "");
                    para[3] = new ReportParameter("打印日期", String.Concat(DateTime.Today.Year.ToString(), "-", DateTime.Today.Month.ToString(), "-", DateTime.Today.Day.ToString()));
                    para[4] = new ReportParameter("出货仓库", "");
                    para[5] = new ReportParameter("购货单位名称", "");
                    para[6] = new ReportParameter("购货单位电话", "");
                    para[7] = new ReportParameter("购货单位地址", "");
                    para[8] = new ReportParameter("金额大写", "");
                    para[9] = new ReportParameter("金额", "0");
                    para[10] = new ReportParameter("结算状态", "");
                    para[11] = new ReportParameter("备注", "");
                    para[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo p_Info = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[14] = new ReportParameter("制单人", p_Info.StaffName);
                    para[15] = new ReportParameter("经手人", "");
                    para[16] = new ReportParameter("单类型", "");
                    para[17] = new ReportParameter("单号类型", "销售");
                    para[18] = new ReportParameter("单号", paraValue);
                    para[19] = new ReportParameter("账户类型", "收款");
                    para[20] = new ReportParameter("仓库类型", "出库");

                    //折扣信息
                    para[21] = new ReportParameter("折扣信息", "");
                    para[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(para);

                    //添加子报表数据源
                    DataSetXSD DAS = new DataSetXSD();
                    ReportDataSource DSDetail = new ReportDataSource("DataSetXSD_销售单详细信息", DAS.Tables[0]);
                    localReport.DataSources.Add(DSDetail);

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // Only a message is shown here, so the drill target gets no parameters or data
                // source from this call.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Runs the list query: resets the viewer, rebinds the sale list data source and report
        /// definition, sets the header parameters, then loads and filters rows for the picked date
        /// range. It also returns grade to 0 and enables printing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btnprint.Enabled = true;
            grade = 0;

            // Reset drops the report definition and data sources, so the binding and embedded
            // resource below must be added again before parameters are set.
            this.reportViewer.Reset();
            //创建明细报表数据源
            ReportDataSource DSDetail = new ReportDataSource();
            //明细报表相关
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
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
            // 明细报表数据源
            //
            DSDetail.Name = "DataSetSell_商品销售信息";
            DSDetail.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(DSDetail);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleWareHouseDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer is what lets btnprint_Click print.
            this.reportViewer.Enabled = true;

            //一次查询
            ReportParameter[] para = new ReportParameter[5];
            //内部ID
            para[0] = new ReportParameter("仓库", "");
            //单位名称
            para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //操作员
            ClassLibraryUserInfo.ClassUserInfo p_Info = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[2] = new ReportParameter("操作员", p_Info.StaffName);
            //日期段
            para[3] = new ReportParameter("日期段",
                String.Concat("起始日期：", this.DT1.Value.Year.ToString(), "-", this.DT1.Value.Month.ToString(), "-", this.DT1.Value.Day.ToString(),
                              " 终止日期：", this.DT2.Value.Year.ToString(), "-", this.DT2.Value.Month.ToString(), "-", this.DT2.Value.Day.ToString()));
            //打印日期
            para[4] = new ReportParameter("打印日期", String.Concat(DateTime.Today.Year.ToString(), "-", DateTime.Today.Month.ToString(), "-", DateTime.Today.Day.ToString()));
            this.reportViewer.LocalReport.SetParameters(para);

            string strMessage = "";
            DataSetSell DAS;

            DateTime sDatetime;
            DateTime eDatetime;
            sDatetime = this.DT1.Value;
            eDatetime = this.DT2.Value;
            // As in drillthrough, the range sent to LoadSaleList ends at the midnight after DT2's
            // day, so the end day is included.
            eDatetime = eDatetime.Date.AddDays(1);
            if (eDatetime < sDatetime)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage p_Message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            p_Message.Show();
            // DS0 is filled by ref and kept for later drillthrough lookups.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,FormMain.SystemParameter.UserInfoString,sDatetime, eDatetime, ref DS0, ref strMessage))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    DAS = new DataSetSell();
                    // Each DataSetSell column is copied by name from DS0, so DS0 must hold every
                    // column DataSetSell defines.
                    tempDS[0] = DAS.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            DR[tempDS[0].Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][tempDS[0].Tables[0].Columns[j].ColumnName];
                        }
                        // Rows with 业务类型 "POS收应收款" are left out of the report but stay in DS0.
                        if (!DR["业务类型"].Equals("POS收应收款"))
                        {
                            tempDS[0].Tables[0].Rows.Add(DR);
                        }
                    }
                    // A copy of the filtered set replaces dataSetSell and is bound again, then
                    // RefreshReport renders it.
                    this.dataSetSell = (DataSetSell)tempDS[0].Copy();
                    this.商品销售信息BindingSource.DataSource = this.dataSetSell;
                    this.reportViewer.RefreshReport();
                    p_Message.Hide();
                }
                else
                {
                    p_Message.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                p_Message.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, strMessage, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //收缩报表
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

        /// <summary>
        /// Runs once, on the first activation: it clears FirstActived and loads the customer list,
        /// showing the server's message if the load fails. Later activations do nothing.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string strMessage = "";
                FirstActived = false;
                // Refresh paints the form before the wait message is shown over it.
                this.Refresh();

                //初始加载界面
                ClassLibraryCommon.ClassWaitMessage p_Message = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                p_Message.Show();



                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strMessage))
                {
                    p_Message.Hide();
                    strMessage = strMessage + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, strMessage, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                p_Message.Hide();
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns the binding source.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体设计器生成的代码
        /// <summary>
        /// Designer-built layout: the form opens maximized with manual positioning, the print
        /// button starts disabled, and the viewer is bound to the sale list report with Back and
        /// Drillthrough handlers attached.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleWareHouseDetailPrint));
            this.商品销售信息BindingSource = new BindingSource(this.components);
            this.dataSetSell = new DataSetSell();
            this.btnprint = new Button();
            this.label1 = new Label();
            this.DT1 = new DateTimePicker();
            this.label2 = new Label();
            this.DT2 = new DateTimePicker();
            this.button1 = new Button();
            this.reportViewer = new ReportViewer();
            this.labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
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
            // btnprint
            //
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(436, 20);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new EventHandler(this.btnprint_MouseHover);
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
            this.DT1.Location = new System.Drawing.Point(55, 15);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            //
            // label2
            //
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(173, 20);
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
            this.button1.Location = new System.Drawing.Point(336, 20);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new EventHandler(this.button1_MouseLeave);
            this.button1.Click += new EventHandler(this.button1_Click);
            this.button1.MouseMove += new MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new EventHandler(this.button1_MouseHover);
            //
            // reportViewer
            //
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleWareHouseDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(700, 352);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new DrillthroughEventHandler(this.reportViewer_Drillthrough);
            //
            // labelKeyTip
            //
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(398, 40);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 513;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            //
            // buttonClose
            //
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(642, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 512;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
            //
            // buttonHelp
            //
            this.buttonHelp.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(548, 19);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 511;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            //
            // FormSaleWareHouseDetailPrint
            //
            this.AutoScaleMode = AutoScaleMode.Inherit;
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
            this.Name = "FormSaleWareHouseDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FormSaleWareHouseDetailPrint";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.FormStockPrint_Resize);
            this.Activated += new EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
