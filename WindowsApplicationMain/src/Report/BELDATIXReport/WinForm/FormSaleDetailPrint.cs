/*
 * Shows a sales detail report for a chosen date range in a ReportViewer and lets the user drill
 * from a sale in that list into either a POS receipt or a back-office sales bill. button1_Click
 * fetches the list into DS0, filters it into tempDS[0] and binds it to the embedded report. The
 * Drillthrough handler looks the clicked bill number up in DS0, picks the detail kind, and fills
 * the drilled report's parameters and data source. The field grade tracks drill depth and drives
 * the viewer width and the print call. Every layout path ends in setposition.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ClassLibraryOperation;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormSaleDetailPrint : Form
    {
        /// <summary>
        /// Slot 0 holds the filtered list bound to the main report; slot 1 holds the rows built for
        /// a POS drillthrough.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Rows of DS0 whose 销售单编号 matches the drilled bill number; only the first match is read.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// Raw list returned by LoadSaleList. It is kept after the query because Drillthrough
        /// searches it, so it has to stay in step with the list on screen.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// POS receipt header and lines from LoadPOSSaleDetailByID, read by column position rather
        /// than by name.
        /// </summary>
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Drill depth: 0 for the list and 1 after drilling into a bill. Drillthrough raises it,
        /// Back lowers it, and button1_Click resets it.
        /// </summary>
        private int grade = 0;
        /// <summary>
        /// True until the first Activated event. Resize pins the form width only after it turns
        /// false.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Name of the report on screen. Resize pins the form width to 1020 only for the list and
        /// POS receipt names, not for the back-office bill name.
        /// </summary>
        private string currentReport = "商品销售明细";
        /// <summary>
        /// Set only in Drillthrough; button1_Click and the Load handler declare locals with the
        /// same names that hide these fields.
        /// </summary>
        private DateTime BeginDate;
        private DateTime EndDate;

        /// <summary>
        /// Tip anchor written by each button's MouseMove and read by its MouseHover. X is in form
        /// coordinates, while Y stays relative to the button.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private DataSetSell dataSetSell;
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Converts the cursor's X from button to form coordinates by adding the button's Left. Y
        /// is left relative to the button, which setposition places at Top 4.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }
        /// <summary>
        /// Places the shortcut tip 20 pixels right of and below the point last recorded by
        /// MouseMove, then shows it. MouseLeave hides it again.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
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
        /// Same placement as the print tip, using the point recorded by this button's MouseMove.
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
        /// <summary>
        /// Works like the other MouseMove handlers but subtracts a further 64 pixels. The tip for
        /// this right-most button is therefore drawn 64 pixels further left than the same offset
        /// would put it.
        /// </summary>
        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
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


        //设置各工具按钮的位置
        private void setposition()
        {
            // Close is right-aligned to the viewer's right edge, and Help and Print step leftwards
            // with 6-pixel gaps. Example: viewer Left 5, Width 1010 and button width 88 give Close
            // 927, Help 833 and Print 739. The labels, pickers and query button run rightwards
            // from the viewer's left edge.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;

            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;

            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            // Labels sit 5 pixels lower than the pickers and buttons, which are at Top 4. All of
            // them fit in the strip above the viewer, whose Top is 33.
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
        /// KeyPreview, set in the Load handler, lets the form see Enter before the focused control
        /// and send a Tab. The key is not marked handled, so the focused control still receives
        /// Enter as well.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        

        /// <summary>
        /// Sizes the viewer to the 1010-pixel list width, centres it when the form is wider and
        /// otherwise pins it 10 pixels from the left. Example: form width 1020 gives Left (1020 -
        /// 1010) / 2 = 5. The height leaves 70 pixels of form height outside the viewer.
        /// </summary>
        public FormSaleDetailPrint()
        {
            InitializeComponent();
            this.Text = "商品销售明细表";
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
            reportViewer.Height = this.Height - 70;

            this.setposition();
        }


        /// <summary>
        /// Handles the viewer's Back from a drilled bill: forces the form to 1020 wide, lowers
        /// grade, and restores the 1010 width at depth 0, keeping 750 otherwise. currentReport goes
        /// back to the list name, so Resize pins the width again.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            currentReport = "商品销售明细";
            this.Width = 1020;
            grade -= 1;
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

            this.setposition();
        }
        /// <summary>
        /// Prefills the range with the current month and sets header parameters on the empty
        /// report. The viewer stays disabled, so btnprint_Click does nothing until button1_Click
        /// enables it.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            int year, month;
            string strDate;
            DateTime BeginDate;
            int mm;
            string strDate2;
            DateTime endDate1;
            Calendar dt0;
            DateTime mydt1;
            year = DateTime.Now.Year;
            month = DateTime.Now.Month;
            strDate = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            BeginDate = DateTime.Parse(strDate);
            DT1.Value = BeginDate;

            // The last day of the month is found as the day before the 1st of the next month.
            // Month 12 gives mm 13, which wraps to 1 and bumps the year. In a 30-day month DT2
            // therefore becomes day 30.
            mm = month + 1;
            if (mm > 12)
            {
                mm = 1;
                year++;
            }
            strDate2 = year.ToString("0000") + "/" + mm.ToString("00") + "/01";

            endDate1 = DateTime.Parse(strDate2);
            dt0 = CultureInfo.InvariantCulture.Calendar;
            mydt1 = dt0.AddDays(endDate1, -1);
            DT2.Value = mydt1;

            // The range text is built from unpadded year-month-day parts, so single-digit months
            // and days print with one digit. The same text is rebuilt in button1_Click.
            this.reportViewer.Enabled = false;
            ReportParameter[] RptParameters = new ReportParameter[5];
            RptParameters[0] = new ReportParameter("品名规格", "");
            RptParameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo myInfo = new ClassLibraryUserInfo.ClassUserInfo(
                FormMain.SystemParameter.UserInfoString);
            RptParameters[2] = new ReportParameter("操作员", myInfo.StaffName);
            RptParameters[3] = new ReportParameter("日期段",
                "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" +
                DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" +
                DT2.Value.Day.ToString());
            RptParameters[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(RptParameters);

            this.reportViewer.RefreshReport();
            
        }

        /// <summary>
        /// Prints only after a query has enabled the viewer. The list (grade 0) uses the overload
        /// that takes 0, and a drilled bill uses the default overload. Both print whatever
        /// LocalReport the viewer currently holds.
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
        /// For the list and the POS receipt, the form is held at 1020 wide in the Normal window
        /// state, but only after the first activation. The viewer keeps its current width, is
        /// recentred or set to Left 10, and its height follows the form.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            switch (currentReport)
            {
                case "POS端销售单":
                case "商品销售明细":
                    {
                        if (!FirstActived)
                        {
                            if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                        }
                        break;
                    }
                default:
                    {
                        break;
                    }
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

            this.setposition();
            
        }

        /// <summary>
        /// Runs when a drill link in the list is clicked. e.Report is the drill target, so
        /// parameters and data sources go onto it rather than onto reportViewer.LocalReport. grade
        /// becomes 1 only when the target declares a 单号 parameter; otherwise the switch does
        /// nothing and the target gets no data.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            LocalReport report = (LocalReport)e.Report;
            ReportParameterInfoCollection paras = report.GetParameters();
            string paraValue = "";
            string isFetch = "";
            string error = "";
            DataRow newRow;

            ClassWaitMessage ClassWait = new ClassWaitMessage("正在装载数据，请稍候......");

            foreach (ReportParameterInfo para in paras)
            {
                if (para.Name == "单号")
                {
                    grade = 1;
                    paraValue = para.Values[0];
                }

            }

            // The date check from button1_Click is repeated here. On failure the main report's
            // data sources are cleared and the method returns before any resize.
            switch (grade)
            {
                case 1:
                    {
                        BeginDate = DT1.Value;
                        EndDate = DT2.Value;
                        // EndDate is midnight after DT2, so the range includes the whole of DT2's
                        // day.
                        EndDate = EndDate.Date.AddDays(1);
                        if (EndDate < BeginDate)
                        {
                            reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        ClassWait.Show();

                        // Looks the bill number up in the loaded list. Single quotes are doubled
                        // so a quote in the number stays inside the filter literal, and a null
                        // value becomes an empty string.
                        tempDRS = DS0.Tables[0].Select("销售单编号='" + (paraValue ?? "").Replace("'", "''") + "'");
                        if (tempDRS.Length > 0)
                        {
                            // Column 3 of the matched list row decides the detail kind: text
                            // starting with PO means a POS receipt, and anything else means a
                            // back-office bill.
                            isFetch = tempDRS[0][3].ToString();
                            if (isFetch.Substring(0, 2).Equals("PO"))
                            {
                                currentReport = "POS端销售单";
                                if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(
                                    FormMain.SystemParameter.ServerAddress,
                                    FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref error))
                                {
                                    // Row 0 supplies the header by position: column 0 to 日期, 1 to
                                    // 收款机编号, 2 to 仓库名称, 3 to 结算状态, 4 to 售货员, 5 to 客户 and 6 to 会员卡.
                                    if (DS7.Tables[0].Rows.Count > 0)
                                    {
                                        ReportParameter[] RptParameters = new ReportParameter[9];
                                        RptParameters[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                        RptParameters[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                        RptParameters[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                        RptParameters[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                        RptParameters[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                        RptParameters[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                        RptParameters[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                        // The return tag is set only when column 3 of the list row
                                        // equals POS退货 exactly. Any other PO value gets an empty
                                        // tag.
                                        if (isFetch.Equals("POS退货"))
                                        {
                                            RptParameters[7] = new ReportParameter("单类型", "(退货)");
                                        }
                                        else
                                        {
                                            RptParameters[7] = new ReportParameter("单类型", "");
                                        }
                                        RptParameters[8] = new ReportParameter("单号", paraValue);

                                        // The card value is blanked unless it has at least 8
                                        // characters and also passes IsValidNumber. Example: a
                                        // 7-character value is cleared before the number test
                                        // runs.
                                        if (RptParameters[3].Values[0].Length < 8)
                                        {
                                            RptParameters[3].Values[0] = "";
                                        }
                                        if (!ClassLibraryCommon.ClassData.IsValidNumber(RptParameters[3].Values[0]))
                                        {
                                            RptParameters[3].Values[0] = "";
                                        }
                                        
                                        report.SetParameters(RptParameters);

                                        // Rows are built on a clone of the typed POS schema, one
                                        // per DS7 row. Columns 0 and 1 are left blank, and columns
                                        // 2 to 9 take DS7 columns 7 to 14 in order. The data
                                        // source name must match the dataset name in the drilled
                                        // report definition.
                                        DataSetPOSSaleDetail posDS = new DataSetPOSSaleDetail();
                                        tempDS[1] = posDS.Clone();
                                        for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                        {
                                            newRow = tempDS[1].Tables[0].NewRow();
                                            newRow[0] = "";
                                            newRow[1] = "";
                                            newRow[2] = DS7.Tables[0].Rows[i][7];
                                            newRow[3] = DS7.Tables[0].Rows[i][8];
                                            newRow[4] = DS7.Tables[0].Rows[i][9];
                                            newRow[5] = DS7.Tables[0].Rows[i][10];
                                            newRow[6] = DS7.Tables[0].Rows[i][11];
                                            newRow[7] = DS7.Tables[0].Rows[i][12];
                                            newRow[8] = DS7.Tables[0].Rows[i][13];
                                            newRow[9] = DS7.Tables[0].Rows[i][14];
                                            tempDS[1].Tables[0].Rows.Add(newRow);
                                        }
                                        report.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        ClassWait.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    ClassWait.Hide();

                                }
                                else
                                {
                                    // On a load failure the main report's data sources are cleared
                                    // and the error text returned by the loader is shown.
                                    ClassWait.Hide();
                                    reportViewer.LocalReport.DataSources.Clear();
                                    MessageBox.Show(this, error, "装载商品POS销售明细失败", MessageBoxButtons.OK,
                                                    MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                // This name is not listed in Resize, so the form width is not
                                // pinned while a back-office bill is shown.
                                currentReport = "管理端销售单";
                                this.drillToManageSaleBill(report, paraValue);
                            }
                        }
                        else
                        {
                            ClassWait.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }


                        ClassWait.Hide();

                        // Whatever the outcome above, the drilled view uses a 750-pixel viewer
                        // centred in the form, and the toolbar is laid out again.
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
                        this.setposition();

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }
        /// <summary>
        /// Fills the 23 parameters and the line items of the back-office bill report for bill
        /// paraValue. Header values come from row 0 of the loaded bill, and line items from all
        /// rows. Each branch below sets every slot from 0 to 22, so a new parameter means enlarging
        /// both arrays and filling it on every path.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport,string paraValue)
        {
            string error = "";
            DataSet tempDataSet = new DataSet();
            bool foundCustomer = false;
            DataRow newRow;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref tempDataSet, ref error))
            {
                if (tempDataSet.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] RptParameters = new ReportParameter[23];
                    RptParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    RptParameters[1] = new ReportParameter("开单日期", tempDataSet.Tables[0].Rows[0]["销售日期"].ToString());
                    RptParameters[2] = new ReportParameter("收款账户", tempDataSet.Tables[0].Rows[0]["货款收款账户"].ToString());
                    RptParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                        DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    RptParameters[4] = new ReportParameter("出货仓库", tempDataSet.Tables[0].Rows[0]["仓库"].ToString());
                    RptParameters[5] = new ReportParameter("购货单位名称", tempDataSet.Tables[0].Rows[0]["顾客"].ToString());

                    // Both the trading partner list and the member list are reloaded here. If
                    // either load fails, the phone and address parameters are left empty.
                    error = "";
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref error) && FormMain.MemberBaseInfo.Load(ref error))
                    {
                        DataRow[] DRs = null;
                        // A customer name of 8 or more characters that passes IsValidNumber is
                        // treated as a member card and looked up in the member list. Any other
                        // name is matched against the trading partner list. DRs is assigned on
                        // both paths before it is read.
                        if (tempDataSet.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 &&
                            ClassLibraryCommon.ClassData.IsValidNumber(tempDataSet.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            foundCustomer = true;
                            DRs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" +
                                tempDataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!foundCustomer)
                        {
                            DRs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" +
                                tempDataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        
                        if (DRs.Length > 0)
                        {
                            // Members get both phone columns joined with a space, and a null
                            // column adds nothing, so a landline alone keeps a trailing space.
                            // Trading partners show only 联系电话.
                            if (foundCustomer)
                            {
                                string tempTel = "";
                                if (DRs[0]["联系电话"] != DBNull.Value)
                                {
                                    tempTel += DRs[0]["联系电话"].ToString() + " ";
                                }
                                if (DRs[0]["手机电话"] != DBNull.Value)
                                {
                                    tempTel += DRs[0]["手机电话"].ToString();
                                }

                                RptParameters[6] = new ReportParameter("购货单位电话", tempTel);
                            }
                            else if (DRs[0]["联系电话"] == DBNull.Value)
                            {
                                RptParameters[6] = new ReportParameter("购货单位电话",
                                    "");
                            }
                            else
                            {
                                RptParameters[6] = new ReportParameter("购货单位电话",
                                    DRs[0]["联系电话"].ToString());
                            }

                            // The address comes from 邮政地址 for both lists and is empty when that
                            // column is null.
                            if (DRs[0]["邮政地址"] == DBNull.Value)
                            {
                                RptParameters[7] = new ReportParameter("购货单位地址",
                                    "");
                            }
                            else
                            {
                                RptParameters[7] = new ReportParameter("购货单位地址",
                                    DRs[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            RptParameters[6] = new ReportParameter("购货单位电话",
                                "");
                            RptParameters[7] = new ReportParameter("购货单位地址",
                                "");
                        }
                    }
                    else
                    {
                        RptParameters[6] = new ReportParameter("购货单位电话",
                            "");
                        RptParameters[7] = new ReportParameter("购货单位地址",
                            "");
                    }

                    // 金额大写 is filled by GetCnString only when the total passes IsValidNumber.
                    // Otherwise the two amount parameters fall back to an empty string and 0.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(tempDataSet.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        RptParameters[8] = new ReportParameter("金额大写",
                            ClassLibraryCommon.Money.GetCnString(tempDataSet.Tables[0].Rows[0]["总金额"].ToString()));
                        if (tempDataSet.Tables[0].Rows[0]["总金额"] == DBNull.Value)
                        {
                            RptParameters[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            RptParameters[9] = new ReportParameter("金额", tempDataSet.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        RptParameters[8] = new ReportParameter("金额大写",
                            "");
                        RptParameters[9] = new ReportParameter("金额",
                            "0");
                    }
                    string resultString = "";
                    string totalMoney = "0";//总金额
                    string actualMoney = "0";//实收金额

                    // Both amounts drop a leading minus sign before formatting, so a return bill
                    // with a total of -100 is handled as 100. A null column keeps the default of
                    // 0.
                    if (tempDataSet.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        if (tempDataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            totalMoney = tempDataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(1,
                                tempDataSet.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            totalMoney = tempDataSet.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        totalMoney = ClassLibraryCommon.Money.getMoneyFormatString(totalMoney);
                    }
                    if (tempDataSet.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (tempDataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            actualMoney = tempDataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(1,
                                tempDataSet.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            actualMoney = tempDataSet.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        actualMoney = ClassLibraryCommon.Money.getMoneyFormatString(actualMoney);
                    }

                    // The difference is computed from the formatted strings, so
                    // getMoneyFormatString's output must parse as a decimal. Example: total 100
                    // and received 80 give 20, shown as the received amount plus 20 still owed.
                    // Received 120 gives -20, which is flipped to 20 and shown as overpaid.
                    decimal diffMoney = decimal.Parse(totalMoney) - decimal.Parse(actualMoney);
                    // Bills whose 业务类型 is 退货 use the paying wording, and all others use the
                    // receiving wording. A zero difference gives 已结清 in both cases.
                    if (tempDataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (diffMoney == 0)
                        {
                            resultString = "已结清";
                        }
                        else if (diffMoney > 0)
                        {
                            resultString = "实付货款: " + actualMoney
                                        + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(diffMoney.ToString());
                        }
                        else
                        {
                            diffMoney *= -1;
                            resultString = "实付货款: " + actualMoney
                                        + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(diffMoney.ToString());
                        }
                    }
                    else
                    {
                        if (diffMoney == 0)
                        {
                            resultString = "已结清";
                        }
                        else if (diffMoney > 0)
                        {
                            resultString = "实收货款: " + actualMoney
                                        + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(diffMoney.ToString());
                        }
                        else
                        {
                            diffMoney *= -1;
                            resultString = "实收货款: " + actualMoney
                                        + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(diffMoney.ToString());
                        }
                    }

                    RptParameters[10] = new ReportParameter("结算状态", resultString);
                    RptParameters[11] = new ReportParameter("备注", tempDataSet.Tables[0].Rows[0]["备注"].ToString());

                    RptParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    RptParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo myInfo = new ClassLibraryUserInfo.ClassUserInfo(
                        FormMain.SystemParameter.UserInfoString);
                    // 制单人 is the logged-in staff member, while 经手人 comes from the bill's 收款员
                    // column.
                    RptParameters[14] = new ReportParameter("制单人", myInfo.StaffName);
                    RptParameters[15] = new ReportParameter("经手人", tempDataSet.Tables[0].Rows[0]["收款员"].ToString());

                    // Return bills get fixed labels for payment and stock-in and an empty
                    // discount. Sales get the receiving labels and a computed discount.
                    if (tempDataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        RptParameters[16] = new ReportParameter("单类型", "(退货)");
                        RptParameters[17] = new ReportParameter("单号类型", "退货");
                        RptParameters[18] = new ReportParameter("单号", paraValue);
                        RptParameters[19] = new ReportParameter("账户类型", "付款");
                        RptParameters[20] = new ReportParameter("仓库类型", "入库");
                        RptParameters[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        RptParameters[16] = new ReportParameter("单类型", "");
                        RptParameters[17] = new ReportParameter("单号类型", "销售");
                        RptParameters[18] = new ReportParameter("单号", paraValue);
                        RptParameters[19] = new ReportParameter("账户类型", "收款");
                        RptParameters[20] = new ReportParameter("仓库类型", "出库");

                        decimal originalPrice = 0;//原价
                        decimal saleAmount = 0;//销售数量
                        decimal totalPrice = 0;//原价合计
                        // Sums list price times quantity over every line, with a null price or
                        // quantity counted as 0. Example: lines of 50 x 2 and 20 x 1 give 120, and
                        // a bill total of 96 then yields 96 x 10 / 120 = 8, printed as 8折.
                        for (int i = 0; i < tempDataSet.Tables[0].Rows.Count; i++)
                        {
                            if (tempDataSet.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                originalPrice = decimal.Parse(tempDataSet.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                originalPrice = 0;
                            }

                            if (tempDataSet.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                saleAmount = decimal.Parse(tempDataSet.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                saleAmount = 0;
                            }
                            totalPrice += originalPrice * saleAmount;
                        }
                        
                        string saleRebate = "";
                        // A zero list total shows a fixed text instead of dividing by zero.
                        if (totalPrice == 0)
                        {
                            saleRebate = "商品原价无效";
                        }
                        else
                        {
                            // The discount is expressed in tenths (8.5折 is 85 % of price).
                            // totalMoney is the bill total from above, taken without its sign.
                            // Example: 85 over a list total of 100 gives 8.5, shown
                            // as "8.5折".
                            decimal decRebate = decimal.Parse(totalMoney) * 10 / totalPrice;
                            saleRebate = "商品总折扣：" + decRebate.ToString("#.#") + "折";
                        }
                        RptParameters[21] = new ReportParameter("折扣信息", saleRebate);
                    }
                    // 表尾 is the shared report footer text held by FormMain.
                    RptParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(RptParameters);

                    // Line items are copied by column name into the typed DataSetXSD table, with a
                    // null 单内序号 set to 0. As in the POS branch, the data source name must match
                    // the dataset in the drilled report.
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD customerDS
                        = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();

                    for (int i = 0; i < tempDataSet.Tables[0].Rows.Count; i++)
                    {
                        newRow = customerDS.Tables[0].NewRow();
                        newRow["用户编号"] = tempDataSet.Tables[0].Rows[i]["用户编号"];
                        newRow["销售单编号"] = tempDataSet.Tables[0].Rows[i]["销售单编号"];
                        if (tempDataSet.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                        {
                            newRow["单内序号"] = tempDataSet.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            newRow["单内序号"] = 0;
                        }
                        newRow["商品名称"] = tempDataSet.Tables[0].Rows[i]["商品名称"];
                        newRow["计量单位"] = tempDataSet.Tables[0].Rows[i]["计量单位"];
                        newRow["销售单价"] = tempDataSet.Tables[0].Rows[i]["销售单价"];
                        newRow["销售数量"] = tempDataSet.Tables[0].Rows[i]["销售数量"];
                        newRow["金额"] = tempDataSet.Tables[0].Rows[i]["金额"];
                        newRow["备注"] = tempDataSet.Tables[0].Rows[i]["备注"];

                        customerDS.Tables[0].Rows.Add(newRow);
                    }

                    localReport.DataSources.Add(
                        new ReportDataSource("DataSetXSD_销售单详细信息", customerDS.Tables[0]));
                }
                else
                {
                    // When the bill is not found, all 23 parameters are still set, mostly blank,
                    // and an empty detail table is attached before the message appears.
                    ReportParameter[] RptParameters = new ReportParameter[23];
                    RptParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    RptParameters[1] = new ReportParameter("开单日期", "");
                    RptParameters[2] = new ReportParameter("收款账户", "");
                    RptParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                        DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    RptParameters[4] = new ReportParameter("出货仓库", "");
                    RptParameters[5] = new ReportParameter("购货单位名称", "");
                    RptParameters[6] = new ReportParameter("购货单位电话", "");
                    RptParameters[7] = new ReportParameter("购货单位地址", "");
                    RptParameters[8] = new ReportParameter("金额大写", "");
                    RptParameters[9] = new ReportParameter("金额", "0");
                    RptParameters[10] = new ReportParameter("结算状态", "");
                    RptParameters[11] = new ReportParameter("备注", "");
                    RptParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    RptParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo myInfo = new ClassLibraryUserInfo.ClassUserInfo(
                        FormMain.SystemParameter.UserInfoString);
                    RptParameters[14] = new ReportParameter("制单人", myInfo.StaffName);
                    RptParameters[15] = new ReportParameter("经手人", "");
                    RptParameters[16] = new ReportParameter("单类型", "");
                    RptParameters[17] = new ReportParameter("单号类型", "销售");
                    RptParameters[18] = new ReportParameter("单号", paraValue);
                    RptParameters[19] = new ReportParameter("账户类型", "收款");
                    RptParameters[20] = new ReportParameter("仓库类型", "出库");
                    RptParameters[21] = new ReportParameter("折扣信息", "");
                    RptParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(RptParameters);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD customerDS
                        = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    localReport.DataSources.Add(
                        new ReportDataSource("DataSetXSD_销售单详细信息", customerDS.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                
            }
            else
            {
                // A failed load only shows the error; the drilled report receives no parameters or
                // data here.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + error, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Runs the query. It resets the viewer, rebuilds the same binding and embedded report as
        /// InitializeComponent, sets the header parameters, checks the range and loads the list.
        /// Reset clears the earlier data sources and report definition, which is why both are added
        /// again before SetParameters.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            btnprint.Enabled = true;
            // grade returns to 0 so printing and Back treat the view as the list.
            grade = 0;
            reportViewer.Reset();

            ReportDataSource rptDS = new ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();

            商品销售信息BindingSource.DataMember = "商品销售信息";
            商品销售信息BindingSource.DataSource = this.dataSetSell;
            dataSetSell.DataSetName = "DataSetSell";
            dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            rptDS.Name = "DataSetSell_商品销售信息";
            rptDS.Value = this.商品销售信息BindingSource;
            reportViewer.LocalReport.DataSources.Add(rptDS);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleDetail.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);

            this.reportViewer.Enabled = true;
            ReportParameter[] RptParameters = new ReportParameter[5];
            RptParameters[0] = new ReportParameter("品名规格", "");
            RptParameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo myInfo = new ClassLibraryUserInfo.ClassUserInfo(
                FormMain.SystemParameter.UserInfoString);
            RptParameters[2] = new ReportParameter("操作员", myInfo.StaffName);
            RptParameters[3] = new ReportParameter("日期段",
                "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" +
                DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" +
                DT2.Value.Day.ToString());
            RptParameters[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(RptParameters);

            string errorMsg = "";
            DateTime BeginDate;
            DateTime EndDate;
            ClassWaitMessage wait;
            
            // BeginDate keeps DT1's time of day, while EndDate is midnight after DT2. Example: DT1
            // on day 10 at 09:00 with DT2 on day 9 gives EndDate day 10 at 00:00, which is
            // earlier, so the range is rejected. DT2 on day 10 passes.
            BeginDate = DT1.Value;
            EndDate = DT2.Value;
            EndDate = EndDate.Date.AddDays(1);
            if (EndDate < BeginDate)
            {
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            wait = new ClassWaitMessage("正在装载数据，请稍候......");
            wait.Show();

            // LoadSaleList fills DS0 by ref. Each row is then copied by column name into a clone
            // of the DataSetSell schema, so every column of that schema must exist in DS0's first
            // table.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS0, ref errorMsg))
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    DataSetSell SS = new DataSetSell();
                    this.tempDS[0] = SS.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; ++i)
                    {
                        DataRow dr = this.tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < this.tempDS[0].Tables[0].Columns.Count; ++j)
                        {
                            dr[this.tempDS[0].Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i]
                                [this.tempDS[0].Tables[0].Columns[j].ColumnName];
                        }
                        // Rows whose 业务类型 is POS收应收款 are built but not added, so they never reach
                        // the report, although DS0 still holds them for Drillthrough.
                        if (!dr["业务类型"].Equals("POS收应收款"))
                        {
                            this.tempDS[0].Tables[0].Rows.Add(dr);
                        }
                    }

                    // The filtered set is copied into a new dataSetSell and the binding source is
                    // pointed at it. The report data source wraps that binding source, so the
                    // refresh shows the new rows.
                    this.dataSetSell = (DataSetSell)this.tempDS[0].Copy();
                    this.商品销售信息BindingSource.DataSource = this.dataSetSell;
                    this.reportViewer.RefreshReport();
                    wait.Hide();
                }
                else
                {
                    wait.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                wait.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, errorMsg, "装载商品销售信息失败", MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
            }

            // The list view always returns to a 1010-pixel viewer, even after a failed or empty
            // load.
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
            reportViewer.Height = this.Height - 70;
            this.setposition();

        }

        /// <summary>
        /// On the first activation only, reloads the trading partner list and clears FirstActived,
        /// which turns on the width pinning in Resize. Refresh repaints the form before the wait
        /// window is shown.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string ErrorMessage = "";
                this.FirstActived = false;
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage wait =
                    new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");

                wait.Show();

                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage))
                {
                    wait.Hide();
                    ErrorMessage += "错误代码：0608141850。" +
                        "装载客户信息列表失败。\n";
                    MessageBox.Show(this, ErrorMessage, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                wait.Hide();
            }
        }

        /// <summary>
        /// Disposes the component container, which owns the binding source, then the form itself.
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
        /// Builds the controls and wires every event handler used above. The binding source reads
        /// table 商品销售信息 of dataSetSell and feeds the report data source DataSetSell_商品销售信息, the
        /// same pair that button1_Click rebuilds. The viewer's own print button is hidden and
        /// btnprint starts disabled. Close is the CancelButton, so Esc closes the form. The form
        /// starts maximized with a minimum width of 770.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleDetailPrint));
            this.商品销售信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSell = new DataSetSell();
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
            this.btnprint.Location = new System.Drawing.Point(436, 16);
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
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleDetail.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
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
            this.labelKeyTip.Location = new System.Drawing.Point(418, 39);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 489;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 19);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 488;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 18);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 487;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleDetailPrint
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
            this.Name = "FormSaleDetailPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSaleDetailPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
