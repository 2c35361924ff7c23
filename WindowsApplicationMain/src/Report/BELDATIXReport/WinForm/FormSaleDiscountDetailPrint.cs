/*
 * Shows a sale-discount detail report for a chosen date range in a ReportViewer, and lets the user
 * drill into a single sale bill. The 查看 button (button1_Click) fetches discount rows through
 * ClassReport.LoadSaleDiscount into the shared DS0, copies them into a fresh DataSetSaleDiscount
 * and rebinds the viewer. A drillthrough then looks the clicked bill number up in DS0 and, by its
 * business type, loads either POS detail or management-side bill data into the child report. The
 * grade field tracks drill depth and is used by printing and by viewer sizing. Load fills default
 * dates and header parameters with the viewer disabled, so printing does nothing until a query has
 * run. Layout code recentres the viewer and re-stacks the toolbar after each size change.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Report;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormSaleDiscountDetailPrint : Form
    {
        /// <summary>
        /// Slot 0 holds the rebuilt discount rows for the top-level report, and slot 1 holds the
        /// POS detail rows built during a drillthrough.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Filled by LoadSaleDiscount in button1_Click and searched by bill number in
        /// reportViewer_Drillthrough, so a drillthrough only finds bills returned by the last
        /// query. drillToManageSaleBill declares a local DS0 that hides this field.
        /// </summary>
        DataSet DS0=new DataSet();

        /// <summary>
        /// Rows matched by the latest Select on a bill number; reportViewer_Drillthrough reuses it
        /// for both the DS0 and the DS1 lookups.
        /// </summary>
        DataRow[] tempDRS;

        /// <summary>
        /// Drill depth: button1_Click resets it to 0, a drillthrough whose target has a 单号
        /// parameter sets it to 1, and reportViewer_Back decrements it. btnprint_Click and the
        /// viewer width both branch on it.
        /// </summary>
        int grade;

        /// <summary>
        /// POS detail rows for one bill, filled by reference from LoadPOSSaleDetailByID; its
        /// columns are read by position, not by name.
        /// </summary>
        DataSet DS7 = new DataSet();

        /// <summary>
        /// Sale list for the drill date range, used only to confirm that a management-side bill
        /// exists before drillToManageSaleBill loads it by ID.
        /// </summary>
        DataSet DS1 = new DataSet();

        /// <summary>
        /// Copied from DT1 at drillthrough time and passed to LoadSaleList.
        /// </summary>
        DateTime BeginDate;

        /// <summary>
        /// Copied from DT2 at drillthrough time and then moved to midnight of the following day, so
        /// the whole end day is included.
        /// </summary>
        DateTime EndDate;

        /// <summary>
        /// Pointer x in form coordinates, stored by each button's MouseMove handler and read by the
        /// hover handlers to place labelKeyTip.
        /// </summary>
        int MouseX;

        /// <summary>
        /// Pointer y inside the button, with no Top offset added; since setposition puts every
        /// button at Top 4, the tip lands just below the toolbar.
        /// </summary>
        int MouseY;

        /// <summary>
        /// Stays true until the first Activated event. Activated uses it to load the customer list
        /// only once, and Resize skips the fixed-width rule while it is still true.
        /// </summary>
        bool FirstActived = true;

        /// <summary>
        /// Name of the report on screen. Resize pins the form width to 1020 only for "POS端销售单" and
        /// "销售货品折扣明细". The initial value and "管理端销售单" fall through to the default case.
        /// </summary>
        string currentReport = "销售商品折扣明细";

        private IContainer components;
        private Button btnprint;
        private Label label1;
        private DateTimePicker DT1;
        private Label label2;
        private DateTimePicker DT2;
        private Button button1;
        private ReportViewer reportViewer;
        private Label labelKeyTip;
        private Button buttonClose;
        private Button buttonHelp;
        private DataSetSaleDiscount dataSetSaleDiscount;
        /// <summary>
        /// Binds the 销售折扣表 table of dataSetSaleDiscount to the report data source named
        /// "DataSetSaleDiscount_销售折扣表"; button1_Click points it at a fresh copy after each query.
        /// </summary>
        private BindingSource 销售折扣表BindingSource;

        /// <summary>
        /// Shows a fixed notice; no help content is loaded.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Converts the button-relative x to a form x. Example: e.X 10 on a button at Left 500
        /// stores 510, and the hover handler then places the tip at 530.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Places the tip 20 pixels right of and below the stored pointer position, showing the
        /// same shortcut as the &amp; mnemonic in the button text "打印&amp;P".
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        /// <summary>
        /// The leave handlers only hide the tip; the next hover repositions it and sets its text
        /// again.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Same placement rule as the print button's hover, with the help shortcut text.
        /// </summary>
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

        /// <summary>
        /// Adds the help button's Left so the tip follows the pointer over this button.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same placement rule, with the close shortcut text.
        /// </summary>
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

        /// <summary>
        /// Unlike the other buttons, this one subtracts a further 64 pixels, so the tip appears
        /// further left relative to the pointer.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Same placement rule, with the text for the query button.
        /// </summary>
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

        /// <summary>
        /// Adds button1's Left to turn the pointer x into a form coordinate.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Lays the toolbar out against the viewer's current bounds. Close, help and print are
        /// stacked right to left from the viewer's right edge with 6-pixel gaps, and label1, DT1,
        /// label2, DT2 and button1 go left to right from its left edge. Example: viewer Left 5 and
        /// Width 1010 with 88-pixel buttons gives close at 927, help at 833 and print at 739.
        /// Callers must set the viewer's bounds before calling this.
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

        /// <summary>
        /// Turns Enter into Tab, so Enter moves focus to the next control. It fires for any focused
        /// control because Load sets KeyPreview.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Starts with the wide 1010-pixel viewer used at grade 0. Example: a form 1200 wide gives
        /// Left (1200 - 1010) / 2 = 95; a form no wider than the viewer gets a fixed Left of 10.
        /// Height leaves 70 pixels for the toolbar and border.
        /// </summary>
        public FormSaleDiscountDetailPrint()
        {
            InitializeComponent();
            this.Text = "销售商品折扣明细表";
            reportViewer.Width = 1010;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = ((this.Width - reportViewer.Width) / 2);
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            setposition();
        }

        //事件
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Runs when the user goes back from a drilled report: the form is reset to 1020 wide
            // and grade drops by one. The viewer returns to 1010 only when grade reaches 0, so a
            // 1020 form centres it at (1020 - 1010) / 2 = 5; any other grade keeps it at 750.
            currentReport = "销售货品折扣明细";
            this.Width = 1020;
            grade--;
            if (grade == 0)
                reportViewer.Width = 1010;
            else
                reportViewer.Width = 750;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = ((this.Width - reportViewer.Width) / 2);
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            setposition();
        }

        //事件
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Lets the form's KeyDown see keys before the focused control does, which
            // FormStock_KeyDown needs for Enter.
            this.KeyPreview = true;

            //初始化起止时间
            int year, month;
            // The start date is the first of the current month. The end date is the first of the
            // next month minus one day, so it is the current month's last day.
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            string CheckDate1 = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime DT10 = DateTime.Parse(CheckDate1);
            DT1.Value = DT10;

            // A month of 12 rolls over to month 1 of the next year before the first-of-month
            // string is built.
            if (++month > 12)
            {
                month = 1;
                year++;
            }

            string CheckDate2 = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime DT20 = DateTime.Parse(CheckDate2);
            System.Globalization.Calendar c = System.Globalization.CultureInfo.InvariantCulture.Calendar; 
            DateTime DT30 = c.AddDays(DT20, -1);
            DT2.Value = DT30;
            
            //装载报表
            reportViewer.Enabled = false;
            // The viewer is left disabled here, so btnprint_Click ignores clicks until
            // button1_Click enables it. The header parameters are set now so the empty report
            // still shows company, operator and range.
            ReportParameter[] reportPara = new ReportParameter[5];

            reportPara[0] = new ReportParameter("商品名称", "");
            reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo reportUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[2] = new ReportParameter("操作员", reportUserInfo.StaffName);
            // Year, month and day are joined unpadded with "-", both here and in the print date.
            string paraTemp = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day +
                " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            reportPara[3] = new ReportParameter("日期段", paraTemp);
            reportPara[4] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            reportViewer.LocalReport.SetParameters(reportPara);
            reportViewer.RefreshReport();
        }

        //事件
        private void btnprint_Click(object sender, EventArgs e)
        {
            // Prints only after a query has enabled the viewer. At grade 0 an extra 0 argument is
            // passed to PrintReport.printReport; a drilled report uses the one-argument form.
            if (reportViewer.Enabled)
            {
                PrintReport reportPrinter = new PrintReport();
                if (grade != 0)
                    reportPrinter.printReport(reportViewer.LocalReport);
                else
                    reportPrinter.printReport(reportViewer.LocalReport, 0);
            }
        }

        //事件
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // For the two detail report names, once the form has been activated and is in Normal
            // state, the width is forced back to 1020. Maximised or minimised windows and the
            // top-level report keep any width.
            switch (currentReport)
            {
                case "POS端销售单":
                case "销售货品折扣明细":
                    if (!FirstActived)
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;
            }
            // Same centring rule as the constructor, applied to whatever width the viewer
            // currently has.
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = ((this.Width - reportViewer.Width) / 2);
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            setposition();
        }

        /// <summary>
        /// Handles a drill from the discount report into a single bill. Only a target-report
        /// parameter named 单号 matters: it sets grade to 1 and supplies the bill number from its
        /// first value. If the target has no such parameter, grade keeps its earlier value and the
        /// switch below does nothing when that value is 0.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            LocalReport localReport = (LocalReport)e.Report;
            ReportParameterInfoCollection paraInfo = localReport.GetParameters();
            string paraValue="";
            string POSType = "";
            string err = "";
     
            // The wait message is created here but shown only after the date range passes its
            // check.
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");

            foreach (ReportParameterInfo ParaTemp in paraInfo)
            {
                switch (ParaTemp.Name)
                {
                    case "单号":
                        grade = 1;
                        paraValue = ParaTemp.Values[0];
                        break; 
                    default:
                        break;
                }
            }

            switch (grade)
            {
                case 1:
                    BeginDate = DT1.Value;
                    EndDate = DT2.Value;
                    // Moving EndDate to the next midnight lets it equal or exceed BeginDate
                    // whenever DT2 is on or after DT1's date. A DT2 two days earlier is always
                    // rejected, and one day earlier is rejected only if DT1 holds a time after
                    // midnight.
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。",
                            "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    message.Show();
                    // Looks the clicked bill up in the discount rows from the last query, to read
                    // its 业务类型.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + paraValue + "'");
                    if (tempDRS.Length > 0)
                    {
                        POSType = tempDRS[0]["业务类型"].ToString();
                        // A business type starting with "PO" goes to the POS detail branch, and
                        // any other value to the management-side bill branch.
                        if (POSType.Substring(0, 2).Equals("PO"))
                        {
                            //销售POS端销售单详细信息
                            currentReport = "POS端销售单";
                            this.Width = 1020;

                            // The POS branch sets the form to 1020 wide before loading, which the
                            // final centring below relies on.
                            if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref err))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    ReportParameter[] reportPara = new ReportParameter[9];
                                    // Header values come from the first row only. Member card,
                                    // customer and salesperson come from columns 6, 5 and 4, in
                                    // that order, and the date from column 0.
                                    reportPara[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    reportPara[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    reportPara[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());

                                    reportPara[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    reportPara[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    reportPara[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    reportPara[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());

                                    string reportType = "";
                                    // Only the exact type "POS退货" adds "(退货)"; other POS types
                                    // leave 单类型 empty.
                                    if (POSType.Equals("POS退货"))
                                        reportType = "(退货)";
                                    reportPara[7] = new ReportParameter("单类型", reportType);
                                    reportPara[8] = new ReportParameter("单号", paraValue);
                                    localReport.SetParameters(reportPara);

                                    DataSetPOSSaleDetail posSaleDetailItem = new DataSetPOSSaleDetail();
                                    // DataSet.Clone copies only the schema, so each drillthrough
                                    // starts from an empty typed table.
                                    tempDS[1] = posSaleDetailItem.Clone();
                                    DataRow drTemp;
                                    // Each detail row leaves its first two columns empty and takes
                                    // DS7 columns 7 through 14 into columns 2 through 9, a fixed
                                    // shift of 5. For example, DS7 column 10 lands in column 5.
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        drTemp = tempDS[1].Tables[0].NewRow();
                                        drTemp[0] = "";
                                        drTemp[1] = "";
                                        drTemp[2] = DS7.Tables[0].Rows[i][7];
                                        drTemp[3] = DS7.Tables[0].Rows[i][8];
                                        drTemp[4] = DS7.Tables[0].Rows[i][9];
                                        drTemp[5] = DS7.Tables[0].Rows[i][10];
                                        drTemp[6] = DS7.Tables[0].Rows[i][11];
                                        drTemp[7] = DS7.Tables[0].Rows[i][12];
                                        drTemp[8] = DS7.Tables[0].Rows[i][13];
                                        drTemp[9] = DS7.Tables[0].Rows[i][14];
                                        tempDS[1].Tables[0].Rows.Add(drTemp);
                                    }
                                    // The source goes onto the drilled report passed in the event,
                                    // not the parent; its name must match the dataset name inside
                                    // the POS detail report.
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    message.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。",
                                           "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                // Hides the wait message on both the found and the not-found
                                // paths; the not-found path has already hidden it once.
                                message.Hide();
                            }
                            else
                            {
                                message.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, err,
                                    "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            //销售管理端销售单详细信息
                            if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS1, ref err))
                            {
                                tempDRS = DS1.Tables[0].Select("销售单编号='" + paraValue + "'");
                                if (tempDRS.Length > 0)
                                {
                                    currentReport = "管理端销售单";
                                    drillToManageSaleBill(localReport, paraValue);
                                    message.Hide();
                                }
                                else
                                {
                                    message.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。",
                                           "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                message.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, err, "装载销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                    }
                    else
                    {
                        message.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。",
                               "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Runs on every path that reached grade 1, including the no-data and
                    // load-failure paths. With a 1020 form, the 750-pixel viewer is centred at
                    // Left (1020 - 750) / 2 = 135.
                    message.Hide();

                    reportViewer.Width = 750;
                    if (this.Width > reportViewer.Width)
                    {
                        reportViewer.Left = ((this.Width - reportViewer.Width) / 2);
                    }
                    else
                    {
                        reportViewer.Left = 10;
                    }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;

                    setposition();
                    break;
                default:
                    break;
            }                    
        }

        /// <summary>
        /// Fills all 23 parameters and the "DataSetXSD_销售单详细信息" source of the drilled report from
        /// LoadSaleBillBYID. If rows are found, it sets full header, settlement, discount and line
        /// data. If none are found, it sets blank parameters and an empty table and shows a notice.
        /// If the load fails, it only shows the error, leaving the report's parameters and sources
        /// untouched.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport,string paraValue)
        {
            string err = "";

            // This local hides the DS0 field, so the discount rows from the last query are not
            // changed.
            DataSet DS0 = new DataSet();

            bool isMember = false;

            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref DS0, ref err))
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] reportPara = new ReportParameter[23];
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportPara[1] = new ReportParameter("开单日期", DS0.Tables[0].Rows[0]["销售日期"].ToString());
                    reportPara[2] = new ReportParameter("收款账户", DS0.Tables[0].Rows[0]["货款收款账户"].ToString());
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    reportPara[4] = new ReportParameter("出货仓库", DS0.Tables[0].Rows[0]["仓库"].ToString());
                    reportPara[5] = new ReportParameter("购货单位名称", DS0.Tables[0].Rows[0]["顾客"].ToString());

                    err = "";
                    // Phone and address are looked up only when both the customer list and the
                    // member list load; otherwise both parameters are blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref err) && FormMain.MemberBaseInfo.Load(ref err))
                    {
                        DataRow[] tempDRS = null;
                        // A customer name that is at least 8 characters long and that
                        // ClassData.IsValidNumber accepts is treated as a member and searched in
                        // the member list. Any other name is searched in the customer list.
                        if (DS0.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 &&
                            ClassData.IsValidNumber(DS0.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            isMember = true;
                            tempDRS = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select
                                ("往来单位名称='" + DS0.Tables[0].Rows[0]["顾客"].ToString() + "'");
                        }
                        if (!isMember)
                            tempDRS = FormMain.Bargainer.BargainerListDS.Tables[0].Select
                                ("往来单位名称='" + DS0.Tables[0].Rows[0]["顾客"].ToString() + "'");
                        // A name missing from the searched list leaves phone and address blank.
                        if (tempDRS.Length > 0)
                        {
                            string tempStr;
                            if (isMember)
                            {
                                // For members, the landline and mobile numbers are joined with a
                                // space, skipping any that are DBNull. Non-members use only 联系电话.
                                tempStr = "";
                                if (tempDRS[0]["联系电话"] != System.DBNull.Value)
                                    tempStr = tempStr + tempDRS[0]["联系电话"].ToString() + " ";
                                if (tempDRS[0]["手机电话"] != System.DBNull.Value)
                                    tempStr = tempStr + tempDRS[0]["手机电话"].ToString();
                                reportPara[6] = new ReportParameter("购货单位电话", tempStr);
                            }
                            else if (tempDRS[0]["联系电话"] == System.DBNull.Value)
                                reportPara[6] = new ReportParameter("购货单位电话", "");
                            else
                                reportPara[6] = new ReportParameter("购货单位电话", tempDRS[0]["联系电话"].ToString());
                            // The address comes from 邮政地址 for both members and non-members, and is
                            // blank when DBNull.
                            if (tempDRS[0]["邮政地址"] == System.DBNull.Value)
                                reportPara[7] = new ReportParameter("购货单位地址", "");
                            else
                                reportPara[7] = new ReportParameter("购货单位地址", tempDRS[0]["邮政地址"].ToString());
                        }
                        else
                        {
                            reportPara[6] = new ReportParameter("购货单位电话", "");
                            reportPara[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reportPara[6] = new ReportParameter("购货单位电话", "");
                        reportPara[7] = new ReportParameter("购货单位地址", "");
                    }

                    // 金额大写 is filled from Money.GetCnString only when the total passes
                    // ClassData.IsValidNumber. Otherwise both amount parameters fall back to blank
                    // and "0".
                    if (ClassData.IsValidNumber(DS0.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reportPara[8] = new ReportParameter("金额大写", Money.GetCnString(DS0.Tables[0].Rows[0]["总金额"].ToString()));
                        if (DS0.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                            reportPara[9] = new ReportParameter("金额", "0");
                        else
                            reportPara[9] = new ReportParameter("金额", DS0.Tables[0].Rows[0]["总金额"].ToString());
                    }
                    else
                    {
                        reportPara[8] = new ReportParameter("金额大写", "");
                        reportPara[9] = new ReportParameter("金额", "0");
                    }

                    string formatString="";
                    string resultStr = "";
                    string result1Str = "";
                    // A leading minus is stripped before formatting, so -120 becomes "120";
                    // resultStr holds the total and formatString holds the received amount.
                    if (DS0.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (DS0.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                            result1Str = DS0.Tables[0].Rows[0]["总金额"].ToString().Substring(1,
                                DS0.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        else
                            result1Str = DS0.Tables[0].Rows[0]["总金额"].ToString();
                        resultStr = Money.getMoneyFormatString(result1Str);
                    }

                    if (DS0.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (DS0.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                            result1Str = DS0.Tables[0].Rows[0]["收款金额"].ToString().Substring(1,
                                DS0.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        else
                            result1Str = DS0.Tables[0].Rows[0]["收款金额"].ToString();
                        formatString = Money.getMoneyFormatString(result1Str);
                    }

                    // An empty 总金额 or 收款金额, left by a DBNull, counts as 0. Example: a total of -120 and a received amount of -100 give 120 - 100
                    // = 20, which falls in the "未付" branch for a return.
                    decimal discount = decimal.Parse(resultStr == "" ? "0" : resultStr) - decimal.Parse(formatString == "" ? "0" : formatString);
                    // Returns use the 实付/未付/多付 wording and sales use 实收/未收/多收. Example for a sale:
                    // total 200 and received 150 give 50, which is reported as 未收货款 alongside the
                    // formatted received amount; a difference of 0 gives "已结清".
                    if (DS0.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (discount == 0)
                        {
                            result1Str = "已结清";
                        }
                        else if (discount > 0)
                        {
                            result1Str = "实付货款: " + formatString + " 未付货款: " + Money.getMoneyFormatString(discount.ToString());
                        }
                        else
                        {
                            discount = discount * (-1);
                            result1Str = "实付货款: " + formatString + " 多付货款: " + Money.getMoneyFormatString(discount.ToString());
                        }
                    }
                    else
                    {
                        if (discount == 0)
                        {
                            result1Str = "已结清";
                        }
                        else if (discount > 0)
                        {
                            result1Str = "实收货款: " + formatString + " 未收货款: " + Money.getMoneyFormatString(discount.ToString());
                        }
                        else
                        {
                            // From here on, discount is non-negative in every branch. The
                            // total-discount rate below compares the bill total with the list total.
                            discount = discount * (-1);
                            result1Str = "实收货款: " + formatString + " 多收货款: " + Money.getMoneyFormatString(discount.ToString());
                        }
                    }

                    // The settlement text is whichever wording the branches above left in
                    // result1Str.
                    reportPara[10] = new ReportParameter("结算状态", result1Str);
                    reportPara[11] = new ReportParameter("备注", DS0.Tables[0].Rows[0]["备注"].ToString());
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo reportUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The bill creator shown is the logged-in staff member, while the handler
                    // comes from the bill's 收款员 column.
                    reportPara[14] = new ReportParameter("制单人", reportUserInfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", DS0.Tables[0].Rows[0]["收款员"].ToString());
                    // Returns get "(退货)", 付款 and 入库 with empty discount info. Sales get 收款 and 出库
                    // plus a computed total-discount line.
                    if (DS0.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        reportPara[16] = new ReportParameter("单类型", "(退货)");
                        reportPara[17] = new ReportParameter("单号类型", "退货");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "付款");
                        reportPara[20] = new ReportParameter("仓库类型", "入库");
                        reportPara[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        reportPara[16] = new ReportParameter("单类型", "");
                        reportPara[17] = new ReportParameter("单号类型", "销售");
                        reportPara[18] = new ReportParameter("单号", paraValue);
                        reportPara[19] = new ReportParameter("账户类型", "收款");
                        reportPara[20] = new ReportParameter("仓库类型", "出库");

                        // discount1 is the list-price total, the sum of 零售价 × 销售数量 over all bill
                        // rows, with DBNull counted as 0. Example: rows of 50 × 2 and 100 × 1 give
                        // 200. A zero sum gives "商品原价无效" instead of a rate.
                        decimal dTemp = 0;
                        decimal jinE = 0;
                        decimal discount1 = 0;
                        for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                        {
                            if (DS0.Tables[0].Rows[i]["零售价"] != System.DBNull.Value)
                                dTemp = decimal.Parse(DS0.Tables[0].Rows[i]["零售价"].ToString());
                            else
                                dTemp = 0;
                            if (DS0.Tables[0].Rows[i]["销售数量"] != System.DBNull.Value)
                                jinE = decimal.Parse(DS0.Tables[0].Rows[i]["销售数量"].ToString());
                            else
                                jinE = 0;
                            discount1 = discount1 + dTemp * jinE;
                        }
                        string result = "";
                        if (discount1 == 0)
                            result = "商品原价无效";
                        else
                        {
                            // Expressed on the ten-point scale: a bill total of 180 on a list total
                            // of 200 gives 180 * 10 / 200 = 9, shown as "9折". The "#.#" format
                            // drops a leading zero, so 0.5 shows as ".5".
                            decimal mynum = (decimal.Parse(resultStr == "" ? "0" : resultStr) * 10) / discount1;
                            result = "商品总折扣：" + mynum.ToString("#.#") + "折";
                        }
                        reportPara[21] = new ReportParameter("折扣信息", result);
                    }
                    // 表尾 takes the shared footer text from FormMain.ReportTailMessage.
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);

                    // Copies named columns into a new typed DataSetXSD table; a DBNull 单内序号
                    // becomes 0, and the other columns are copied as they are.
                    DataSetXSD saleBillItem = new DataSetXSD();
                    for (int i=0;i<DS0.Tables[0].Rows.Count;i++)
                    {
                        DataRow drTemp = saleBillItem.Tables[0].NewRow();
                        drTemp["用户编号"] = DS0.Tables[0].Rows[i]["用户编号"];
                        drTemp["销售单编号"] = DS0.Tables[0].Rows[i]["销售单编号"];                          
                        if (DS0.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                            drTemp["单内序号"] = DS0.Tables[0].Rows[i]["单内序号"];
                        else
                            drTemp["单内序号"] = 0;
                        drTemp["商品名称"] = DS0.Tables[0].Rows[i]["商品名称"];
                        drTemp["计量单位"] = DS0.Tables[0].Rows[i]["计量单位"];
                        drTemp["销售单价"] = DS0.Tables[0].Rows[i]["销售单价"];
                        drTemp["销售数量"] = DS0.Tables[0].Rows[i]["销售数量"];
                        drTemp["金额"] = DS0.Tables[0].Rows[i]["金额"];
                        drTemp["备注"] = DS0.Tables[0].Rows[i]["备注"];
                        saleBillItem.Tables[0].Rows.Add(drTemp);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", saleBillItem.Tables[0]));
                }
                else
                {
                    // No rows for the bill: the full set of 23 parameter names is still supplied,
                    // with blanks, "0" for 金额 and sale-type defaults, and the report is bound to
                    // an empty typed table.
                    ReportParameter[] reportPara = new ReportParameter[23];
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportPara[1] = new ReportParameter("开单日期", "");
                    reportPara[2] = new ReportParameter("收款账户", "");
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    reportPara[4] = new ReportParameter("出货仓库", "");
                    reportPara[5] = new ReportParameter("购货单位名称", "");
                    reportPara[6] = new ReportParameter("购货单位电话", "");
                    reportPara[7] = new ReportParameter("购货单位地址", "");
                    reportPara[8] = new ReportParameter("金额大写", "");
                    reportPara[9] = new ReportParameter("金额", "0");
                    reportPara[10] = new ReportParameter("结算状态", "");
                    reportPara[11] = new ReportParameter("备注", "");
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo reportUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", reportUserInfo.StaffName);
                    reportPara[15] = new ReportParameter("经手人", "");
                    reportPara[16] = new ReportParameter("单类型", "");
                    reportPara[17] = new ReportParameter("单号类型", "销售");
                    reportPara[18] = new ReportParameter("单号", paraValue);
                    reportPara[19] = new ReportParameter("账户类型", "收款");
                    reportPara[20] = new ReportParameter("仓库类型", "出库");                  
                    reportPara[21] = new ReportParameter("折扣信息", "");
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);

                    DataSetXSD saleBillItem = new DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", saleBillItem.Tables[0]));
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n",
                        "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Only shows the error; no parameters or data sources are set on the drilled
                // report in this case.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + err,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs the top-level query. grade returns to 0 and printing is enabled before the viewer
        /// is reset.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            btnprint.Enabled = true;
            grade = 0;
            // After Reset the viewer has no report definition and no data sources, so the block
            // below re-adds both, mirroring InitializeComponent.
            reportViewer.Reset();
            // 
            // ReportDataSource
            // 
            ReportDataSource reportDataSource2 = new ReportDataSource();
            ((ISupportInitialize)(this.销售折扣表BindingSource)).BeginInit();
            ((ISupportInitialize)(this.dataSetSaleDiscount)).BeginInit();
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
            // The source name must match the dataset name in ReportSaleDiscountDetail.rdlc. The
            // value is the BindingSource, so later repointing it changes what the report reads.
            reportDataSource2.Name = "DataSetSaleDiscount_销售折扣表";
            reportDataSource2.Value = this.销售折扣表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource2);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleDiscountDetail.rdlc";
            ((ISupportInitialize)(this.销售折扣表BindingSource)).EndInit();
            ((ISupportInitialize)(this.dataSetSaleDiscount)).EndInit();
            this.ResumeLayout(false);

            // The viewer is enabled here, before the date check, so printing is allowed even if
            // the query below is rejected or fails.
            reportViewer.Enabled = true;
            ReportParameter[] reportPara = new ReportParameter[5];
            reportPara[0] = new ReportParameter("商品名称", "");
            reportPara[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo reportUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportPara[2] = new ReportParameter("操作员", reportUserInfo.StaffName);
            string paraTemp = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day +
                " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            reportPara[3] = new ReportParameter("日期段", paraTemp);
            reportPara[4] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            reportViewer.LocalReport.SetParameters(reportPara);


            //装载销售单主信息

            string err="";
            DateTime startDate = DT1.Value;
            DateTime endDate = DT2.Value;
            // Same end-date rule as in reportViewer_Drillthrough: the range ends at midnight after
            // DT2.
            endDate = endDate.Date.AddDays(1);

            if (endDate < startDate)
            {
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。",
                    "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            if (ClassReport.LoadSaleDiscount(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                startDate, endDate, ref DS0, ref err))
            {
                // Each target column j is filled from DS0 column j, so DS0 must hold at least as
                // many columns as the typed table, in the same order.
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    DataRow drTemp;
                    DataSetSaleDiscount reportDataSet = new DataSetSaleDiscount();
                    tempDS[0] = reportDataSet.Clone();
                    for (int i=0;i<DS0.Tables[0].Rows.Count;i++)
                    {
                        drTemp=tempDS[0].Tables[0].NewRow();

                            for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                            {
                                drTemp[j] = DS0.Tables[0].Rows[i][j];
                            }

                            // A negative 销售数量 is flipped to positive, so -3 is shown as 3.
                            if (decimal.Parse(drTemp["销售数量"].ToString()) < 0)
                            {
                                drTemp["销售数量"] = decimal.Parse(drTemp["销售数量"].ToString())*(-1);
                            }
                            tempDS[0].Tables[0].Rows.Add(drTemp);
                    }
                    // Copy brings both schema and rows. Repointing the BindingSource, whose
                    // DataMember is still 销售折扣表, makes the report read the new rows on refresh.
                    dataSetSaleDiscount =(DataSetSaleDiscount) tempDS[0].Copy();
                    this.销售折扣表BindingSource.DataSource = this.dataSetSaleDiscount;
                    reportViewer.RefreshReport();
                    message.Hide();
                }
                else
                {
                    message.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。",
                        "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                message.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, err, "装载销售折扣明细信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // The top-level report always uses the wide viewer, whatever the load result was.
            reportViewer.Width = 1010;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = ((this.Width - reportViewer.Width) / 2);
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;

            setposition();
        }

        /// <summary>
        /// Runs its body only on the first activation. Refresh paints the form before the blocking
        /// customer-list load, and a failure shows the error with its code appended.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string err="";
                FirstActived = false;
                this.Refresh();
                ClassWaitMessage waitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                waitMessage.Show();
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref err))
                {
                    waitMessage.Hide();
                    err = err + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, err, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                waitMessage.Hide();
            }
        }

        /// <summary>
        /// Disposes the designer container, which owns the BindingSource, then the form's own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and wires every event handler used above. The print button starts
        /// disabled, and the viewer's own print button is hidden, so printing goes only through
        /// btnprint_Click. buttonClose is the CancelButton, so Esc closes the form. The form opens
        /// maximised with a minimum width of 770, and the viewer starts bound to the discount
        /// report and its BindingSource.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            ReportDataSource reportDataSource1 = new ReportDataSource();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormSaleDiscountDetailPrint));
            this.销售折扣表BindingSource = new BindingSource(this.components);
            this.dataSetSaleDiscount = new DataSetSaleDiscount();
            this.btnprint = new Button();
            this.label1 = new Label();
            this.DT1 = new DateTimePicker();
            this.label2 = new Label();
            this.DT2 = new DateTimePicker();
            this.button1 = new Button();
            this.reportViewer = new ReportViewer();
            labelKeyTip = new Label();
            this.buttonClose = new Button();
            this.buttonHelp = new Button();
            ((ISupportInitialize)(this.销售折扣表BindingSource)).BeginInit();
            ((ISupportInitialize)(this.dataSetSaleDiscount)).BeginInit();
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
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(436, 16);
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
            this.DT1.Location = new System.Drawing.Point(55, 16);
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
            this.button1.Location = new System.Drawing.Point(336, 15);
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
            reportDataSource1.Name = "DataSetSaleDiscount_销售折扣表";
            reportDataSource1.Value = this.销售折扣表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleDiscountDetail.rdlc";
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
            labelKeyTip.AutoSize = true;
            labelKeyTip.BackColor = SystemColors.Info;
            labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
            labelKeyTip.Location = new System.Drawing.Point(418, 39);
            labelKeyTip.Name = "labelKeyTip";
            labelKeyTip.Size = new System.Drawing.Size(55, 14);
            labelKeyTip.TabIndex = 489;
            labelKeyTip.Text = "提示信息";
            labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 19);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 488;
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
            this.buttonHelp.BackColor = SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(568, 18);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 487;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleDiscountDetailPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(labelKeyTip);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormSaleDiscountDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "FormSaleDiscountDetailPrint";
            this.WindowState = FormWindowState.Maximized;
            this.Resize += new EventHandler(this.FormStockPrint_Resize);
            this.Activated += new EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new EventHandler(this.FormStockPrint_Load);
            ((ISupportInitialize)(this.销售折扣表BindingSource)).EndInit();
            ((ISupportInitialize)(this.dataSetSaleDiscount)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
