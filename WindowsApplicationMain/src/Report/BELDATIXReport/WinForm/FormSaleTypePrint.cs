/*
 * Shows a sales-by-category summary report in a ReportViewer and lets the user drill down from a
 * category into its sold items, from an item into its bills, and from a bill number into either a
 * POS sale slip or a management-side sale bill. The 查看 button (button1_Click) resets the viewer,
 * loads the summary for the chosen dates and category level, and binds it through the designer's
 * BindingSource. Drillthrough loads the raw sale list into DS0 once per query, guarded by
 * isLoadData, and then filters it for each clicked value. The grade field records which drill
 * level is showing, and printing and Back both read it. Every control is laid out relative to the
 * viewer, so setposition must run after the viewer's Left and Width are set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.IO;// for Stream
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormSaleTypePrint : Form
    {   
        /// <summary>
        /// Scratch datasets rebuilt on each drill: slot 0 holds item detail rows (grade 2), slot 1
        /// holds POS slip lines, and slot 2 holds category sale rows (grade 1). Each slot is a
        /// schema-only clone of a typed dataset, filled row by row.
        /// </summary>
        private DataSet[] tempDS = new DataSet[3];
        /// <summary>
        /// Full sale list for the DT1..DT2 range, filled by LoadSaleList on the first drill after a
        /// query. Later drills filter it again without a reload until button1_Click clears
        /// isLoadData.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Rows of one POS sale as returned by LoadPOSSaleDetailByID. Header values are read from
        /// row 0, columns 0 to 6, and line items from columns 7 to 14 of every row.
        /// </summary>
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Result of the most recent Select on DS0, shared by all three drill levels.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// True until the first Activated event. Activated uses it to run its one-time loading, and
        /// Resize uses it to leave the width alone before the form has been shown.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Drill depth: 0 after a query, 1 for category sales, 2 for item details and 3 for a
        /// single bill. Back decrements it, and printing switches to the landscape call when it is
        /// 2.
        /// </summary>
        private int grade;
        /// <summary>
        /// Start of the range used by Drillthrough's lazy load. button1_Click declares locals with
        /// the same names, so its values never reach these fields.
        /// </summary>
        private DateTime BeginDate;
        /// <summary>
        /// Exclusive end of the range: DT2's date plus one day, so sales on DT2's own day are
        /// included.
        /// </summary>
        private DateTime EndDate;
        /// <summary>
        /// Name of the report level on screen. Resize and Back read it to decide whether the form
        /// must be 1020 pixels wide.
        /// </summary>
        string currentReport = "商品类别汇总";
        /// <summary>
        /// Pointer X converted to form coordinates by the MouseMove handlers; the hover handlers
        /// place labelKeyTip 20 pixels to the right of it.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private bool isLoadData;//数据是否加载

         /// <summary>
        /// 创建报表显示窗口实体类
        /// </summary>
        public FormSaleTypePrint()
        {
            // InitializeComponent must run before the layout lines below, because they read the
            // controls it creates. The viewer is fixed at 750 wide and centred; for example, a
            // 1000-wide form gives Left (1000 - 750) / 2 = 125, and a form narrower than 750 gives
            // Left 10.
            this.InitializeComponent();
            this.Text = "商品类别销售汇总表";
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width) //如果窗口比报表框大
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else  //如果窗口比报表框小
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            // Leaves 70 pixels of the form height for the toolbar row above the viewer and the
            // window frame.
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            // Only shows a fixed text message; no help content is opened.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // The designer also sets this button as the form's CancelButton, so pressing Esc
            // clicks it and closes the form through this handler.
            Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left converts it to form
            // coordinates. e.Y stays button-relative, which still lands near the top row because
            // the buttons sit at Top 4.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Puts the tip 20 pixels right of and below the last pointer position recorded by
            // btnprint_MouseMove. The text shows the Alt shortcut that matches the &P mnemonic in
            // the button's caption.
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // Each button's MouseLeave hides the one shared tip label, so only one tip is ever
            // visible.
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            // Same placement rule as the print tip; the text matches the &H mnemonic of the help
            // button.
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
            // Converts the pointer X to form coordinates for the help button's tip.
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            // Same placement rule; the text matches the &Q mnemonic of the close button.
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
            // Moves the recorded X 64 pixels left for the close button. Together with the +20 in
            // the hover handler, the tip starts 44 pixels left of the pointer instead of 20 to the
            // right.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            // Same placement rule; the text matches the &R mnemonic of the 查看 button.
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
            // Converts the pointer X to form coordinates for the 查看 button's tip.
            MouseX = e.X + this.button1.Left;
            MouseY = e.Y;
        }

        //调整按钮显示位置
        private void setposition()
        {
            //关闭按钮位置
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - this.buttonClose.Width);
            // The close button's right edge is aligned with the viewer's right edge. For example,
            // with viewer Left 125 and Width 750, close Left is 125 + 750 - 88 = 787; help then
            // lands at 787 - 88 - 6 = 693 and print at 693 - 88 - 6 = 599.
            buttonClose.Top = 4;

            //帮助按钮位置
            buttonHelp.Left = buttonClose.Left - this.buttonHelp.Width - 6;
            buttonHelp.Top = 4;

            //打印按钮位置
            btnprint.Left = buttonHelp.Left - this.btnprint.Width - 6;
            btnprint.Top = 4;


            //DT1、DT2位置
            label1.Top = 9;
            // The left group starts at the viewer's left edge. Each following control sits 4
            // pixels after the previous one's right edge, so changing any control's width shifts
            // everything after it.
            label1.Left = reportViewer.Left;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 4;
            label2.Left = DT1.Left + DT1.Width + 4;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 4;
            
            // The category-level label and combo follow DT2 on the same row, and the 查看 button
            // follows the combo.
            labelTypeGrade.Top = 9;
            labelTypeGrade.Left = DT2.Left + DT2.Width + 4;
            comboBoxTypeGrade.Top = 4;
            comboBoxTypeGrade.Left = labelTypeGrade.Left + labelTypeGrade.Width + 4;
            button1.Left = comboBoxTypeGrade.Left + comboBoxTypeGrade.Width + 4;
            button1.Top = 4;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the next control like Tab does. This works from any child
            // control only because Load sets KeyPreview.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }

        //窗体加载
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Without KeyPreview, FormStock_KeyDown would not see keys pressed while a child
            // control has focus.
            this.KeyPreview = true;

            int currentYearPart;
            int currentMonthPart;
            currentYearPart = System.DateTime.Now.Year;
            currentMonthPart = System.DateTime.Now.Month;
            // Builds the first day of the current month as text in the form year/month/01 and
            // parses it; for example, in month 7 the string ends with /07/01.
            string strTime = currentYearPart.ToString("0000") + "/" + currentMonthPart.ToString("00") + "/" + "01";
            DateTime dt = DateTime.Parse(strTime);
            DT1.Value = dt;

            // The next month wraps from 12 to 1 and moves to the following year. Stepping back one
            // day from the first of the next month gives the current month's last day, for example
            // the 31st in month 12, or the 28th or 29th in month 2.
            int currentMonthNextPart = currentMonthPart + 1;
            if (currentMonthNextPart > 12)
            {
                currentMonthNextPart = 1;
                currentYearPart++;
            }

            string strTime2 = currentYearPart.ToString("0000") + "/" + currentMonthNextPart.ToString("00") 
                + "/" + "01";
            DateTime dt2 = DateTime.Parse(strTime2);
            Calendar dateTimeCal = CultureInfo.InvariantCulture.Calendar;
            DateTime dt3 = dateTimeCal.AddDays(dt2, -1);
            DT2.Value = dt3;

            //初始化报表参数
            this.reportViewer.Enabled = false;     //屏蔽打印按钮直到进行一次查询

            // The four parameter names must match the parameters declared in ReportSaleType.rdlc.
            // The values only fill the report header; the summary data is loaded by button1_Click.
            ReportParameter[] rptpar = new ReportParameter[4];
            //1编制单位
            rptpar[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //2操作员
            ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rptpar[1] = new ReportParameter("操作员", cls.StaffName);
            //3日期段
            string strDate;
            strDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期："
                + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
            rptpar[2] = new ReportParameter("日期段", strDate);
            //4打印日期
            rptpar[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            // Parameters are set before RefreshReport, so the first, still empty rendering already
            // shows the header text.
            this.reportViewer.LocalReport.SetParameters(rptpar);

            //刷新报表
            this.reportViewer.RefreshReport();
        }

        //确认打印
        private void btnprint_Click(object sender, EventArgs e)
        {
            //只有在查询过报表后才允许打印，否则提示查询报表
            if (reportViewer.Enabled)
            {
                // The designer creates the viewer disabled, so this branch runs only after
                // button1_Click has enabled it.
                ClassLibraryCommon.PrintReport pr = new PrintReport();

                // Grade 2 is the item-detail level shown in the 1010-wide viewer and goes through
                // the two-argument call, which the existing comment marks as landscape. All other
                // levels use the default call.
                if (grade == 2)
                {
                    pr.printReport(reportViewer.LocalReport, 0);//横向打印
                }
                else
                {
                    pr.printReport(reportViewer.LocalReport);//纵向打印
                }
            }
        }

        //重新设置reportViewer位置
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // While item detail or a POS slip is showing and the form has already been activated,
            // a Normal-state form is held at 1020 wide so the 1010-wide viewer fits. Maximized and
            // Minimized states are left alone.
            switch (currentReport)
            {
                case "商品销售明细":
                    if (!FirstActived)//如果窗口自己产生跳转，保持窗口大小不变
                    {
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
                case "POS端销售单":
                    if (!FirstActived)//如果窗口自己产生跳转，保持窗口大小不变
                    {
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
            }

            // After the width check, the viewer is centred at its current width (750 or 1010) and
            // setposition lines the toolbar up with it again.
            if (this.Width > reportViewer.Width) //如果窗口比报表框大
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else  //如果窗口比报表框小
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        //跳转页面
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            string paraValue = "";
            string str = "";
            string strException = "";

            // e.Report is the drill target report. Its parameters carry the value the user
            // clicked, and the data sources and parameters set on it below apply only to that
            // target.
            Microsoft.Reporting.WinForms.LocalReport lr = (Microsoft.Reporting.WinForms.LocalReport)e.Report;
            ReportParameterInfoCollection pars = lr.GetParameters();

            ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
           
            // The sale list is loaded once per query: isLoadData stays true until button1_Click
            // resets it, so later drills reuse DS0. As in button1_Click, the end bound is DT2's
            // date plus one day, so the whole last day is included.
            if (isLoadData == false)
            {
                BeginDate = this.DT1.Value;
                EndDate = this.DT2.Value;
                EndDate = EndDate.Date.AddDays(1);
                classWaitMessage.Show();
                if (!ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, 
                    FormMain.SystemParameter.UserInfoString, this.BeginDate, this.EndDate, ref this.DS0, ref strException))
                {
                    classWaitMessage.Hide();
                    MessageBox.Show(this, "错误代码：0705241031。装载商品销售信息失败!\n" + strException, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    // Cancelling the drill keeps the current report on screen when the sale list
                    // cannot be loaded.
                    e.Cancel = true;
                    return;
                }
                else
                {
                    classWaitMessage.Hide();
                    isLoadData = true;
                }
            }
          
            //获取跳转点击传过来的参数值
            foreach (ReportParameterInfo pi in pars)
            {
                if (pi.Name == "商品类别")
                {
                    grade = 1;
                    // Values[0] is the single value passed by the drill action of the clicked
                    // cell.
                    paraValue = pi.Values[0];

                    // The target report's parameter names must match these five; the 日期段 text
                    // repeats the range from the date pickers.
                    ReportParameter[] PRTPars = new ReportParameter[5];
                    PRTPars[0] = new ReportParameter("商品类别", paraValue);

                    //1编制单位
                    PRTPars[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    //2操作员
                    ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    PRTPars[2] = new ReportParameter("操作员", cls.StaffName);
                    //3日期段
                    string strDate;
                    strDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期："
                        + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
                    PRTPars[3] = new ReportParameter("日期段", strDate);
                    //4打印日期
                    PRTPars[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);

                    lr.SetParameters(PRTPars);
                    break;
                }
                else if (pi.Name == "品名规格")
                {
                    grade = 2;
                    paraValue = pi.Values[0];

                    ReportParameter[] PRTPars = new ReportParameter[5];
                    PRTPars[0] = new ReportParameter("品名规格", paraValue);

                    //1编制单位
                    PRTPars[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    //2操作员
                    ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    PRTPars[2] = new ReportParameter("操作员", cls.StaffName);
                    //3日期段
                    string strDate;
                    strDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期："
                        + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
                    PRTPars[3] = new ReportParameter("日期段", strDate);
                    //4打印日期
                    PRTPars[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);

                    lr.SetParameters(PRTPars);

                    // Item detail uses a 1010-wide viewer, so the form is widened to 1020 here,
                    // and Resize keeps it at that width from then on.
                    currentReport = "商品销售明细";
                    this.Width = 1020;
                    break;
                }
                else if (pi.Name == "单号")
                {
                    grade = 3;
                    paraValue = pi.Values[0];
                }
                
            }

            // When no known parameter was found, grade keeps its previous value, so the case for
            // the last drill level runs again.
            switch (grade)
            {
                case 1:
                    //销售汇总
                    classWaitMessage.Show();
                    // Clone copies the typed schema without rows, so slot 2 starts empty on every
                    // drill.
                    DataSetSell DS2 = new DataSetSell();
                    tempDS[2] = (DataSet)DS2.Clone();
                    // Single quotes in the value are doubled so the Select filter stays a valid
                    // string literal; for example, a'b becomes 'a''b'. Columns are copied by the
                    // target schema's names, so each of them must also exist in DS0's table.
                    tempDRS = DS0.Tables[0].Select("商品类别编号='" + paraValue.Replace("'", "''") + "'");
                    if (tempDRS.Length > 0)
                    {
                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            DataRow dr = tempDS[2].Tables[0].NewRow();
                            for (int j = 0; j < tempDS[2].Tables[0].Columns.Count; j++)
                            {
                                dr[tempDS[2].Tables[0].Columns[j].ColumnName] = tempDRS[i][tempDS[2].Tables[0].Columns[j].ColumnName];
                            }
                            tempDS[2].Tables[0].Rows.Add(dr);
                        }
                    }
                    else
                    {
                        // An empty match only hides the wait message; the data source is still
                        // added with an empty table and no message is shown.
                        classWaitMessage.Hide();
                    }

                    // The name must match the dataset name declared in the drill target report.
                    ReportDataSource rds3 = new ReportDataSource("DataSetSell_商品销售信息", tempDS[2].Tables[0]);
                    lr.DataSources.Add(rds3);
                    classWaitMessage.Hide();
                    
                    // The category-sales level goes back to the 750-wide viewer and a centred
                    // layout.
                    this.reportViewer.Width = 750;
                    if (this.Width > reportViewer.Width) //如果窗口比报表框大
                    {
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    }
                    else  //如果窗口比报表框小
                    {
                        reportViewer.Left = 10;
                    }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;
                    setposition();
                    break;

                case 2:
                    //销售明细
                    classWaitMessage.Show();
                    DataSetSell DS00 = new DataSetSell();
                    tempDS[0] = (DataSet)DS00.Clone();
                    // Same copy as in case 1, filtered by product name instead; the result goes
                    // into slot 0.
                    tempDRS = DS0.Tables[0].Select("品名规格='" + paraValue.Replace("'", "''") + "'");
                    if (tempDRS.Length > 0)
                    {
                        for (int i = 0; i < tempDRS.Length; i++)
                        {
                            DataRow dr = tempDS[0].Tables[0].NewRow();
                            for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                            {
                                dr[tempDS[0].Tables[0].Columns[j].ColumnName] = tempDRS[i][tempDS[0].Tables[0].Columns[j].ColumnName];
                            }
                            tempDS[0].Tables[0].Rows.Add(dr);
                        }
                    }
                    else
                    {
                        classWaitMessage.Hide();
                        // Unlike case 1, an empty item list shows a message, but the drill still
                        // continues with an empty table.
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    ReportDataSource rds1 = new ReportDataSource("DataSetSell_商品销售信息", tempDS[0].Tables[0]);
                    lr.DataSources.Add(rds1);
                    classWaitMessage.Hide();
                    
                    // The item-detail level uses the wider 1010 viewer.
                    this.reportViewer.Width = 1010;
                    if (this.Width > reportViewer.Width) //如果窗口比报表框大
                    {
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    }
                    else  //如果窗口比报表框小
                    {
                        reportViewer.Left = 10;
                    }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;
                    setposition();
                    break;

                case 3:
                    //单号明细
                    classWaitMessage.Show();
                    // Finds the bill's rows in DS0. Column 3 of the first row decides the kind of
                    // bill: a value beginning with PO leads to the POS slip, and anything else
                    // goes to the management-side bill.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + paraValue.Replace("'", "''") + "'");
                    if (tempDRS.Length > 0)
                    {
                        str = tempDRS[0][3].ToString();
                        if (str.Substring(0, 2).Equals("PO"))
                        {
                            //跳转到POS销售单
                            currentReport = "POS端销售单";
                            // The POS lines for this bill number come from a separate load into
                            // DS7, not from DS0.
                            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, 
                                FormMain.SystemParameter.UserInfoString, 
                                paraValue, 
                                ref DS7, 
                                ref strException))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {   
                                    ReportParameter[] PRTPars = new ReportParameter[9];
                                    // Header values are read by column position from row 0: 0
                                    // date, 1 register, 2 warehouse, 3 settlement, 4 salesperson,
                                    // 5 customer and 6 member card.
                                    PRTPars[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    PRTPars[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    PRTPars[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    PRTPars[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    PRTPars[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    PRTPars[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    PRTPars[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    string str1="";
                                    // str still holds column 3 of DS0's row; the value POS退货 marks
                                    // a return and adds the (退货) suffix to the bill title.
                                    if (str.Equals("POS退货"))
                                    {
                                        str1 = "(退货)";
                                    }
                                    PRTPars[7] = new ReportParameter("单类型", str1);
                                    PRTPars[8] = new ReportParameter("单号", paraValue);
                                    // The member card value is cleared when it is shorter than 8
                                    // characters, for example 1234, or when IsValidNumber rejects
                                    // it. The second check runs on the value that may already have
                                    // been cleared.
                                    if (PRTPars[3].Values[0].Length < 8)
                                    {
                                        PRTPars[3].Values[0] = "";
                                    }
                                    if (!ClassLibraryCommon.ClassData.IsValidNumber(PRTPars[3].Values[0]))
                                    {
                                        PRTPars[3].Values[0] = "";
                                    }
                                    lr.SetParameters(PRTPars);
                                    //显示数据内容
                                    DataSetPOSSaleDetail POSSaleDetailDS = new DataSetPOSSaleDetail();
                                    // Columns 0 and 1 of the POS detail schema are left empty, and
                                    // columns 2 to 9 take DS7 columns 7 to 14, an offset of 5.
                                    tempDS[1] = (DataSet)POSSaleDetailDS.Clone();
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        DataRow dr = tempDS[1].Tables[0].NewRow();
                                        dr[0] = "";
                                        dr[1] = "";
                                        dr[2] = DS7.Tables[0].Rows[i][7];
                                        dr[3] = DS7.Tables[0].Rows[i][8];
                                        dr[4] = DS7.Tables[0].Rows[i][9];
                                        dr[5] = DS7.Tables[0].Rows[i][10];
                                        dr[6] = DS7.Tables[0].Rows[i][11];
                                        dr[7] = DS7.Tables[0].Rows[i][12];
                                        dr[8] = DS7.Tables[0].Rows[i][13];
                                        dr[9] = DS7.Tables[0].Rows[i][14];
                                        tempDS[1].Tables[0].Rows.Add(dr);
                                    }
                                    ReportDataSource rds7 = new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]);
                                    lr.DataSources.Add(rds7);
                                }
                                else
                                {
                                    classWaitMessage.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                classWaitMessage.Hide();
                            }
                            else
                            {
                                classWaitMessage.Hide();
                                // A failed POS load clears the data sources of the main viewer's
                                // report, not only those of the drill target.
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, strException, "装载商品POS销售明细失败", MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            //跳转到PC端销售单
                            currentReport = "管理端销售单";
                            // A non-POS bill has its parameters and data source filled on the same
                            // drill target by drillToManageSaleBill.
                            drillToManageSaleBill(lr, paraValue);
                        }
                    }
                    else
                    {
                        classWaitMessage.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    classWaitMessage.Hide();

                    // All bill-level views use the 750-wide viewer.
                    this.reportViewer.Width = 750;
                    if (this.Width > reportViewer.Width) //如果窗口比报表框大
                    {
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                    }
                    else  //如果窗口比报表框小
                    {
                        reportViewer.Left = 10;
                    }
                    reportViewer.Top = 33;
                    reportViewer.Height = this.Height - 70;
                    setposition();
                    break;
            }
        }

        /// <summary>
        /// Loads one management-side sale bill by number; row 0 supplies the header and every row
        /// supplies one line item. Every branch that reaches SetParameters supplies all 23
        /// parameters, so the bill report always gets a full set. A failed load sets nothing and
        /// only shows a message.
        /// </summary>
        private void drillToManageSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string strException = "";
            DataSet dataSet = new DataSet();
            bool isMember = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString,
                paraValue,
                ref dataSet,
                ref strException) == true)
            {
                if (dataSet.Tables[0].Rows.Count > 0) //如果能查到
                {
                    #region 读取返回内容
                    ReportParameter[] reportPara = new ReportParameter[23];
                    reportPara[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reportPara[1] = new ReportParameter("开单日期", dataSet.Tables[0].Rows[0]["销售日期"].ToString());
                    reportPara[2] = new ReportParameter("收款账户", dataSet.Tables[0].Rows[0]["货款收款账户"].ToString());
                    reportPara[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    reportPara[4] = new ReportParameter("出货仓库", dataSet.Tables[0].Rows[0]["仓库"].ToString());
                    reportPara[5] = new ReportParameter("购货单位名称", dataSet.Tables[0].Rows[0]["顾客"].ToString());
                    //获得往来单位信息
                    strException = "";
                    // Customer phone and address come from the customer list, loaded with the same
                    // arguments Activated uses, and then from the member list. When either load
                    // fails, both fields are left empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strException))
                    {
                        //往来单位信息加载成功                  
                        //增加会员信息
                        if (FormMain.MemberBaseInfo.Load(ref strException))
                        {
                            //会员信息加载成功
                            DataRow[] BargainerDRS = null;
                            // A customer name of 8 or more characters that IsValidNumber accepts
                            // is treated as a member card and looked up in the member list; any
                            // other name is looked up in the customer list.
                            if (dataSet.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["顾客"].ToString()))
                            {
                                isMember = true;
                                BargainerDRS = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            }

                            if (isMember==false)
                            {
                               BargainerDRS = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSet.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            }
                          
                            if (BargainerDRS.Length > 0) //如果找到匹配的
                            {
                                if (isMember)//会员信息
                                {
                                    string memberContact = "";
                                    // Member contact joins the landline and mobile numbers with a
                                    // space when both are present; a missing value is skipped, so
                                    // a member with neither gets an empty string.
                                    if (BargainerDRS[0]["联系电话"] != global::System.DBNull.Value)
                                        memberContact = memberContact + BargainerDRS[0]["联系电话"].ToString() + " ";
                                    if (BargainerDRS[0]["手机电话"] != global::System.DBNull.Value)
                                        memberContact = memberContact + BargainerDRS[0]["手机电话"].ToString();
                                    reportPara[6] = new ReportParameter("购货单位电话", memberContact);//会员联系方式
                                }
                                else
                                { 
                                    if (BargainerDRS[0]["联系电话"] == global::System.DBNull.Value) //为空就隐藏
                                        reportPara[6] = new ReportParameter("购货单位电话", "");   //联系电话
                                    else
                                        reportPara[6] = new ReportParameter("购货单位电话", BargainerDRS[0]["联系电话"].ToString());   //联系电话
                                }

                                // A missing postal address becomes an empty string, so the report
                                // shows the line blank.
                                if (BargainerDRS[0]["邮政地址"] == global::System.DBNull.Value) //为空就隐藏
                                    reportPara[7] = new ReportParameter("购货单位地址", "");//邮政地址
                                else
                                    reportPara[7] = new ReportParameter("购货单位地址", BargainerDRS[0]["邮政地址"].ToString());//邮政地址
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
                    }
                    else
                    {
                        reportPara[6] = new ReportParameter("购货单位电话", "");
                        reportPara[7] = new ReportParameter("购货单位地址", "");
                    }

                    // The amount in words and the numeric total are filled only when the total's
                    // text passes IsValidNumber; otherwise the words are empty and 金额 is 0.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(dataSet.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reportPara[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSet.Tables[0].Rows[0]["总金额"].ToString()));//合计计价金额大写
                        if (dataSet.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            reportPara[9] = new ReportParameter("金额", "0"); //合计计价金额
                        }
                        else
                        {
                            reportPara[9] = new ReportParameter("金额", dataSet.Tables[0].Rows[0]["总金额"].ToString()); //合计计价金额
                        }
                    }
                    else
                    { 
                        reportPara[8] = new ReportParameter("金额大写", "");
                        reportPara[9] = new ReportParameter("金额", "0");
                    }

                    string strPayResult = "";
                    string ReceivableMoney = "";
                    string PaymentMoney = "";
                    // A leading minus is stripped so return bills show positive amounts; for
                    // example, -150.00 becomes 150.00 before getMoneyFormatString formats it.
                    if (dataSet.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (dataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            ReceivableMoney = dataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dataSet.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            ReceivableMoney = dataSet.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        ReceivableMoney = ClassLibraryCommon.Money.getMoneyFormatString(ReceivableMoney);
                    }
                    if (dataSet.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (dataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            PaymentMoney = dataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dataSet.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            PaymentMoney = dataSet.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        PaymentMoney = ClassLibraryCommon.Money.getMoneyFormatString(PaymentMoney);
                    }
                    // An empty receivable or payment string, left
                    // when its column is DBNull, counts as 0. A receivable of 100 and a payment of 80 gives 20
                    // outstanding. A payment of 120 gives -20, which the branches below flip to 20
                    // and report as overpaid.
                    decimal differences = (ReceivableMoney == "" ? 0 : decimal.Parse(ReceivableMoney)) - (PaymentMoney == "" ? 0 : decimal.Parse(PaymentMoney));
                    // Return bills use the paid (付) wording and sales use the received (收)
                    // wording; in both, a difference of 0 means settled.
                    if (dataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (differences == 0)
                        {
                            strPayResult = "已结清";
                        }
                        else if (differences > 0)
                        {
                            strPayResult = "实付货款: " + PaymentMoney + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(differences.ToString());
                        }
                        else
                        {
                            // A negative difference is negated so the overpaid amount is shown as
                            // a positive number.
                            differences = differences * (-1);
                            strPayResult = "实付货款: " + PaymentMoney + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(differences.ToString());
                        }
                    }
                    else
                    {
                        if (differences == 0)
                        {
                            strPayResult = "已结清";
                        }
                        else if (differences > 0)
                        {
                            strPayResult = "实收货款: " + PaymentMoney + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(differences.ToString());
                        }
                        else
                        {
                            differences = differences * (-1);
                            strPayResult = "实收货款: " + PaymentMoney + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(differences.ToString());
                        }
                    }
                    reportPara[10] = new ReportParameter("结算状态", strPayResult);//结算状态
                    reportPara[11] = new ReportParameter("备注", dataSet.Tables[0].Rows[0]["备注"].ToString());
                    reportPara[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reportPara[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", cls.StaffName);
                    reportPara[15] = new ReportParameter("经手人", dataSet.Tables[0].Rows[0]["收款员"].ToString());
                    // A return book-in (入库) against a payment account and gets no discount line. A
                    // sale books out (出库) against a receipt account and gets a discount line
                    // computed below.
                    if (dataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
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
                        //商品折扣
                        decimal retailPrice = 0; decimal stockCount = 0;
                        decimal totalNoDiscountMoney = 0;
                        for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                        {
                            if (dataSet.Tables[0].Rows[i]["零售价"] != global::System.DBNull.Value)
                                retailPrice = decimal.Parse(dataSet.Tables[0].Rows[i]["零售价"].ToString());
                            else
                                retailPrice = 0;
                            if (dataSet.Tables[0].Rows[i]["销售数量"] != global::System.DBNull.Value)
                                stockCount = decimal.Parse(dataSet.Tables[0].Rows[i]["销售数量"].ToString());
                            else
                                stockCount = 0;
                            totalNoDiscountMoney = totalNoDiscountMoney + retailPrice * stockCount;
                        }
                        string discountInfo = "";
                        if (totalNoDiscountMoney == 0)
                        {
                            discountInfo = "商品原价无效";
                        }
                        else
                        {
                            // The discount is expressed in tenths: receivable × 10 / undiscounted
                            // total. For example, 32 against 40 gives 8, shown as 8折, and 34
                            // against 40 gives 8.5. A zero total shows 商品原价无效 instead of dividing.
                            decimal discount = (ReceivableMoney == "" ? 0 : decimal.Parse(ReceivableMoney)) * 10 / totalNoDiscountMoney;
                            discountInfo = "商品总折扣：" + discount.ToString("#.#") + "折";
                        }
                        reportPara[21] = new ReportParameter("折扣信息", discountInfo);
                    }
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);
                    // Copies the listed columns of every line into the DataSetXSD line table; a
                    // missing line number becomes 0.
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD DSG1 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    for (int i = 0; i < dataSet.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr1 = DSG1.Tables[0].NewRow();
                        dr1["用户编号"] = dataSet.Tables[0].Rows[i]["用户编号"];
                        dr1["销售单编号"] = dataSet.Tables[0].Rows[i]["销售单编号"];
                        if (dataSet.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            dr1["单内序号"] = dataSet.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            dr1["单内序号"] = 0;
                        }
                        dr1["商品名称"] = dataSet.Tables[0].Rows[i]["商品名称"];
                        dr1["计量单位"] = dataSet.Tables[0].Rows[i]["计量单位"];
                        dr1["销售单价"] = dataSet.Tables[0].Rows[i]["销售单价"];
                        dr1["销售数量"] = dataSet.Tables[0].Rows[i]["销售数量"];
                        dr1["金额"] = dataSet.Tables[0].Rows[i]["金额"];
                        dr1["备注"] = dataSet.Tables[0].Rows[i]["备注"];
                        DSG1.Tables[0].Rows.Add(dr1);
                    }
                    //加入数据源
                    ReportDataSource rds = new ReportDataSource("DataSetXSD_销售单详细信息", DSG1.Tables[0]);
                    // The name must match the dataset name declared in the sale bill report.
                    localReport.DataSources.Add(rds);
                    #endregion
                }
                else //如果没有找到
                {
                    #region 设置空值
                    // When the bill is not found, every parameter is still filled, with blanks and
                    // sale defaults, and an empty line table is attached so the report can render
                    // before the message appears.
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
                    ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportPara[14] = new ReportParameter("制单人", cls.StaffName);
                    reportPara[15] = new ReportParameter("经手人", "");
                    reportPara[16] = new ReportParameter("单类型", "");
                    reportPara[17] = new ReportParameter("单号类型", "销售");
                    reportPara[18] = new ReportParameter("单号", paraValue);
                    reportPara[19] = new ReportParameter("账户类型", "收款");
                    reportPara[20] = new ReportParameter("仓库类型", "出库");
                    reportPara[21] = new ReportParameter("折扣信息", "");
                    reportPara[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(reportPara);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD DSG1 = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    //加入数据源
                    ReportDataSource rds = new ReportDataSource("DataSetXSD_销售单详细信息", DSG1.Tables[0]);
                    localReport.DataSources.Add(rds);
                    #endregion

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n",
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            { 
                // A failed load leaves the drill target's parameters and data sources unset and
                // only shows the error text.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strException, 
                    "提示",MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }        
        }

        //确定
        private void button1_Click(object sender, EventArgs e)
        {
            //允许打印
            this.btnprint.Enabled = true;

            // Starts a new query: the drill depth goes back to 0, and clearing isLoadData makes
            // the next drill reload DS0 for the dates now in the pickers.
            grade = 0;
            isLoadData = false;
            //先清空
            this.reportViewer.Reset();
            //加入数据源
            ReportDataSource rds = new ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.商品类别进货信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockType)).BeginInit();
            // Reset drops the viewer's report definition and data sources, so the designer's
            // binding and the embedded report name are set up again before any parameters are set.
            this.SuspendLayout();
            this.商品类别进货信息BindingSource.DataMember = "商品类别进货信息";
            this.商品类别进货信息BindingSource.DataSource = this.dataSetStockType;
            this.dataSetStockType.DataSetName = "DataSetStockType";
            this.dataSetStockType.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            rds.Name = "DataSetStockType_商品类别进货信息";
            rds.Value = 商品类别进货信息BindingSource;
            reportViewer.LocalReport.DataSources.Add(rds);
            //对报表框指定报表载体
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleType.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品类别进货信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockType)).EndInit();
            this.ResumeLayout(false);
            //初始化报表参数
            this.reportViewer.Enabled = true;     //查询后允许打印

            // The array order differs from Load, with 打印日期 first, which has no effect because
            // SetParameters matches parameters by name.
            ReportParameter[] rptpar = new ReportParameter[4];
            //1编制单位
            rptpar[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //2操作员
            ClassLibraryUserInfo.ClassUserInfo cls = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rptpar[2] = new ReportParameter("操作员", cls.StaffName);
            //3日期段
            string strDate;
            strDate = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期："
                + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
            rptpar[3] = new ReportParameter("日期段", strDate);
            //4打印日期
            rptpar[0] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(rptpar);

            string strException="";
            DateTime BeginDate;
            DateTime EndDate;
            // These locals hide the fields of the same names. The end bound is DT2's date plus one
            // day; for example, DT1 on the 5th at 10:00 with DT2 on the 4th gives a bound of the
            // 5th at 00:00, which is earlier than the start and is rejected.
            BeginDate = this.DT1.Value;
            EndDate = this.DT2.Value;
            EndDate = EndDate.Date.AddDays(1);
            if (EndDate < BeginDate)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                classWaitMessage.Show();
                DataSet DS5 = new DataSet();
                // The level is parsed from the combo's text. The combo is a drop-down list of 1 to
                // 5, and Activated sets 5 as the default.
                if (ClassLibraryOperation.Report.ClassReport.LoadSaleTypeList(FormMain.SystemParameter.ServerAddress, 
                    FormMain.SystemParameter.UserInfoString, int.Parse(this.comboBoxTypeGrade.Text), BeginDate, EndDate, ref DS5, ref strException))
                {
                    if (DS5.Tables[0].Rows.Count >= 0)
                    {
                        DataRow dr;
                        DataSetStockType DS6 = new DataSetStockType();
                        for (int i = 0; i < DS5.Tables[0].Rows.Count; i++)
                        {
                            // Copies each loaded row into the typed DataSetStockType table by
                            // column name, so every column of DS5 must exist in that schema.
                            dr = DS6.Tables[0].NewRow();
                            for (int j = 0; j < DS5.Tables[0].Columns.Count; j++)
                            {
                                dr[DS5.Tables[0].Columns[j].ColumnName] = DS5.Tables[0].Rows[i][DS5.Tables[0].Columns[j].ColumnName];
                            }
                            DS6.Tables[0].Rows.Add(dr);
                        }
                        // DataMember is unchanged, so the report data source added above now reads
                        // the rows of DS6 when RefreshReport runs.
                        this.商品类别进货信息BindingSource.DataSource = DS6;
                        this.reportViewer.RefreshReport();
                        classWaitMessage.Hide();
                    }
                    else
                    {
                        classWaitMessage.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    classWaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, strException, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                // The summary level always uses the 750-wide viewer, whatever width the previous
                // drill left.
                this.reportViewer.Width = 750;
                if (this.Width > reportViewer.Width) //如果窗口比报表框大
                {
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                }
                else  //如果窗口比报表框小
                {
                    reportViewer.Left = 10;
                }
                reportViewer.Top = 33;
                reportViewer.Height = this.Height - 70;
                setposition();
            }
        }

        //指定第一次激活
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // Runs its body once, on the first activation. Refresh paints the form before the
            // blocking load starts.
            if (FirstActived)
            {
                FirstActived = false;
                this.Refresh();
                //客户参数
                string strException = "";
                ClassLibraryCommon.ClassWaitMessage classWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                //设置默认显示值
                comboBoxTypeGrade.SelectedItem = "5";
                classWaitMessage.Show();
                // Loads the customer list with the same arguments as drillToManageSaleBill. A
                // failure only shows a message, and the form stays usable.
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strException))
                {
                    classWaitMessage.Hide();
                    strException = strException + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, strException,
                    "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                classWaitMessage.Hide();
            }
        }

        //返回键
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Moves currentReport one level up. Any name other than the two listed, such as a bill
            // level or the category summary, maps to item detail and forces the form to 1020 wide.
            if (currentReport == "商品销售明细")
            {
                currentReport = "商品销售汇总";
            }
            else if (currentReport == "商品销售汇总")
            {
                currentReport = "商品类别汇总";
            }
            else
            {
                currentReport = "商品销售明细";
                this.Width = 1020;
            }
            // The level goes down by one to match the report the viewer returns to. For example,
            // going back from a bill (grade 3) gives grade 2 and the 1010 viewer, and going back
            // from item detail gives grade 1 and the 750 viewer.
            grade--;
            if (grade == 2)
            {
                reportViewer.Width = 1010;
            }
            else
            {
                reportViewer.Width = 750;
            }

            // The viewer is centred again and the toolbar realigned for the width just chosen,
            // using the same rule as the constructor and Resize.
            if (this.Width > reportViewer.Width) //如果窗口比报表框大
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else  //如果窗口比报表框小
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }
    }
}
