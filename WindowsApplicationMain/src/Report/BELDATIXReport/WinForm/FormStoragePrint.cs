/*
 * Shows a stock summary for a date range and warehouse in a ReportViewer, lets the user drill
 * through to one product's stock movements, and from there to a single bill of one of many kinds.
 * button1_Click loads the summary through 库存汇总表BindingSource into dataSetStorageSum.
 * reportViewer_Drillthrough reads the parameters the target report declares and sets grade to 1 or
 * 2. It then loads the matching rows through ClassReport and attaches parameters plus a newly
 * built typed table to that target report. grade and currentReport carry the drill level between
 * Drillthrough, reportViewer_Back, FormStockPrint_Resize and btnprint_Click. Each place that moves
 * or resizes the viewer then calls setposition to line the buttons and filters up with it.
 * FormStockPrint_Activated fills the warehouse list once, and the text in CB1 is the warehouse
 * filter handed to the summary and detail loaders.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Report;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using WindowsApplicationMain.Report.BELDATIXReport.DS;


namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormStoragePrint : Form
    {
        /// <summary>
        /// Two slots for tables built during drillthrough: slot 0 holds the per-product movement
        /// table of level 1, and slot 1 holds the item table of whichever bill was opened at level
        /// 2. Both start null, and each use replaces the slot with a fresh Clone of a typed
        /// DataSet. The table from the previous drill of the same level is therefore no longer
        /// referenced from this field once the next one is built.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Filled by LoadStorageSum in button1_Click. Its first table is read by column name and
        /// copied into DS, so names such as 期初数量, 期末数量 and 商品类别编号 must exist in what the loader
        /// returns.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Shared ref target of two loads: LoadStorageDetailList at drill level 1 and
        /// LoadStockDetailt for purchase and return bills at level 2. After each load its first
        /// table is filtered with Select, so only the most recent drill's rows matter.
        /// </summary>
        private DataSet DS1 = new DataSet();
        private DataSet DS2 = new DataSet();
        /// <summary>
        /// Receives transfer bill rows from LoadDiaoboByID. The header is read by position from the
        /// first row (0 date, 1 source warehouse, 2 target warehouse, 3 handler) and the items from
        /// positions 4 to 8 of every row.
        /// </summary>
        private DataSet DS3 = new DataSet();
        /// <summary>
        /// Receives split or combine bill rows from LoadCFZHByID. Positions 0 to 5 of the first row
        /// feed the header parameters, and positions 6 to 8 of each row feed the item table.
        /// </summary>
        private DataSet DS4 = new DataSet();
        private DataSet DS5 = new DataSet();
        /// <summary>
        /// Receives profit or loss bill rows from LoadPALByID. Header fields come by position from
        /// the first row; item quantities and reasons come by column name.
        /// </summary>
        private DataSet DS6 = new DataSet();
        /// <summary>
        /// Receives POS sale rows from LoadPOSSaleDetailByID. Positions 0 to 6 of the first row
        /// give the header, and positions 7 to 14 of each row give the item columns.
        /// </summary>
        private DataSet DS7 = new DataSet();
        /// <summary>
        /// Receives member gift bill rows from LoadMemberPresentBillBYID. All of its fields are
        /// read by column name, both for the header and for the eight item columns.
        /// </summary>
        private DataSet DS8 = new DataSet();
        /// <summary>
        /// Summary table rebuilt by button1_Click from DS0 each time the query runs. The viewer is
        /// bound to a Copy of it held in dataSetStorageSum, not to DS itself.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Set to 0 by button1_Click, and to 1 or 2 by reportViewer_Drillthrough depending on which
        /// parameters the target report declares. reportViewer_Back lowers it by one.
        /// btnprint_Click uses it to pick the print overload, and Back uses it to pick the viewer
        /// width, giving 1010 pixels for both 0 and 1.
        /// </summary>
        private int grade;//当前查询的级别,0代表一级
        /// <summary>
        /// True until FormStockPrint_Activated has run once; that handler does its list loading
        /// only while this is true. FormStockPrint_Resize forces the form width only once it is
        /// false, so resizes raised before the first activation are left alone.
        /// </summary>
        private bool FirstActived = true;
        private bool FirstActive = true;
        /// <summary>
        /// Name of the report level on screen: 库存汇总 for the summary and 库存明细 for one product's
        /// movements. 管理端销售单 is set for any bill opened at level 2, and POS端销售单 after a POS bill
        /// loads. reportViewer_Back flips it between levels. FormStockPrint_Resize holds a restored
        /// window at 1020 pixels only for 库存汇总, 库存明细 and POS端销售单.
        /// </summary>
        private string currentReport = "库存汇总";
        /// <summary>
        /// Rows of DS1 whose 商品名称 equals the product clicked in the summary. They are copied column
        /// by column into the table in tempDS[0].
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// Last pointer position over one of the buttons, written by the MouseMove handlers and
        /// read by the MouseHover handlers to place labelKeyTip. X is turned into form coordinates
        /// by adding the button's Left. Y stays relative to the button, so the tip's Top is e.Y +
        /// 20 whichever row the button sits in.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private bool isPOS = false;//是否是POS端数据，以决定查看明细按钮的宽度

        public FormStoragePrint()
        {
            InitializeComponent();
            this.Text = "库存汇总表";
            // The viewer is 1010 pixels wide and centered by halving the spare width. With a form
            // 1020 pixels wide, Left = (1020 - 1010) / 2 = 5. A form narrower than 1010 pixels
            // gives a negative Left, so the viewer overhangs both sides by the same amount.
            reportViewer.Width = 1010;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
            reportViewer.Top = 60;
            // 98 is the 60-pixel Top plus 38 pixels kept below the viewer within the form's outer
            // Height. setposition then places the two control rows against the viewer's new edges.
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Adding btnprint.Left moves X from button coordinates to the form's client coordinates,
        /// where labelKeyTip is positioned. Example: a pointer 10 pixels into a button at Left 739
        /// gives MouseX 749, and the hover tip is drawn at Left 769.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// MouseHover fires after the pointer rests on the button, by which time MouseMove has set
        /// MouseX and MouseY. The text shown matches the &amp;P in 打印&amp;P, which makes Alt+P
        /// click the button.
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
            // labelKeyTip is one label shared by all four buttons, so leaving any of them hides
            // it, and a hover on another button moves and retitles the same label.
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            // Placed like btnprint's tip, 20 pixels right of and below the last pointer position.
            // Alt+H comes from the &H mnemonic in the button text 帮助&H.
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
            // Alt+Q matches the &Q mnemonic in 关闭&Q. Escape also clicks this button, because the
            // designer makes buttonClose the form's CancelButton.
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
            // The extra -64 puts this tip 64 pixels further left than the other buttons' tips
            // would be for the same pointer offset. buttonClose is the right-most control, set
            // flush with the viewer's right edge by setposition.
            MouseX = e.X + buttonClose.Left-64;
            MouseY = e.Y;
        }

        private void setposition()
        {
            // Lays out the top row right-aligned to the viewer's right edge and built leftwards,
            // with 6-pixel gaps. It reads only reportViewer.Left and Width, so it must run after
            // those change. Example with Left 5, Width 1010 and 88-pixel buttons: buttonClose.Left
            // = 5 + 1010 - 88 = 927, buttonHelp.Left = 927 - 88 - 6 = 833, and btnprint.Left = 833
            // - 88 - 6 = 739.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4; 	
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6; 
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            
            label1.Top = 37;
            // The filter row starts 6 pixels inside the viewer's left edge and runs label1, DT1,
            // label2, DT2, CB1, button1. Each control is placed from the right edge of the one
            // before it, so widening DT2 or CB1 in the designer shifts every control after it.
            // label1 sits 5 pixels below the pickers' Top of 32, and label2 copies label1's Top.
            label1.Left = reportViewer.Left+6;
            DT1.Top = 32;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            CB1.Left = DT2.Left + DT2.Width + 6;
            CB1.Top = 33;
            button1.Left = CB1.Left + CB1.Width + 6;
            button1.Top = 32;
        }

        private void FormStock_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Turns Enter into Tab so Enter walks through the filters in TabIndex order: DT1 (1),
            // DT2 (2), CB1 (3), then button1 (5). The handler sees keys typed in child controls
            // only because FormStockPrint_Load sets KeyPreview. e.Handled is left false, so the
            // focused control also receives the Return key.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Runs when the user returns from a drillthrough report to its parent. Any name other
            // than 库存明细 means a bill at level 2 was open, so the name goes back to 库存明细 and the
            // form is set to 1020 pixels wide. 库存明细 itself goes back to 库存汇总.
            if (currentReport == "库存明细")
            {
                currentReport = "库存汇总";
            }
            else
            {
                currentReport = "库存明细";
                // When the width actually changes, this assignment raises FormStockPrint_Resize.
                // That handler centers the viewer at its old width, and the lines below then
                // center it again at the new one.
                this.Width = 1020;
            }
            // grade follows the level being returned to: from 2 it becomes 1, and from 1 it
            // becomes 0, and both give a 1010-pixel viewer. Example: leaving a bill with the form
            // at 1020 pixels gives Left = (1020 - 1010) / 2 = 5, which setposition then uses.
            grade--;
            if (grade == 0||grade==1)//设置报表的宽度
            {
                reportViewer.Width = 1010;
            }
            else
            {
                reportViewer.Width = 750;
            }
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // Without KeyPreview, Enter pressed inside DT1, DT2 or CB1 would not reach
            // FormStock_KeyDown.
            KeyPreview = true;
            FirstActive = true;
            int n;//年
            int m;//月
            string tn;
            
            // The default range is the current calendar month. DT1 is day 1 of this month, built
            // as a yyyy/MM/01 string with four-digit year and two-digit month, then parsed back
            // into a DateTime.
            n = System.DateTime.Now.Year;
            m = System.DateTime.Now.Month;
            tn = n.ToString("0000") + "/" + m.ToString("00") + "/01";
            DateTime td;
            td = DateTime.Parse(tn);
            DT1.Value = td;//设置报表初始的起始日期
            // Month 12 rolls over to month 1 of the following year, so the second string is always
            // the first day of the next month.
            m = m + 1;//下一个月
            if (m > 12)
            {
                m = 1;
                n = n + 1;
            }
            tn = n.ToString("0000") + "/" + m.ToString("00") + "/01";
            DateTime d2;
            d2 = DateTime.Parse(tn);
            System.Globalization.Calendar cl = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime d3 = new DateTime();
            // Stepping back one day from the first of next month gives the last day of the current
            // month whatever its length, for example day 30, 31, 28 or 29. That day becomes the
            // initial DT2.
            d3 = cl.AddDays(d2, -1);
            DT2.Value = d3;//设置报表初始的终止日期
            // The viewer stays disabled until button1_Click loads data. btnprint_Click checks
            // Enabled, so the print button does nothing before the first query.
            reportViewer.Enabled = false;
            // The same five header parameters are set again by button1_Click. Here they go onto
            // the report the designer bound to the still-empty dataSetStorageSum, with 商品类别 left
            // blank.
            ReportParameter[] ap = new ReportParameter[5];//设置报表的表头
            ap[0] = new ReportParameter("商品类别", "");
            ap[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ap[2] = new ReportParameter("操作员", aUserInfo.StaffName);
            // The range text uses Year, Month and Day without zero padding, so month 3 day 5
            // appears as -3-5, not -03-05. The same pattern is used for 打印日期.
            string rezt = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期："
                        + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            ap[3] = new ReportParameter("日期段", rezt);
            ap[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            // SetParameters needs the report definition that the designer assigned through
            // ReportEmbeddedResource. RefreshReport then renders with these header values.
            this.reportViewer.LocalReport.SetParameters(ap);
            this.reportViewer.RefreshReport();
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // Printing only happens once button1_Click has enabled the viewer. At the summary
            // level (grade 0) the overload taking an extra 0 is used; at drill levels 1 and 2 the
            // one-argument overload is used. In both cases PrintReport is handed the LocalReport
            // now shown.
            if (reportViewer.Enabled == true)
            {
                PrintReport aPrintReport = new PrintReport();
                if (grade == 0)
                {
                   aPrintReport.printReport(this.reportViewer.LocalReport,0);
                }
                else
                {
                    aPrintReport.printReport(this.reportViewer.LocalReport);
                }
            }
        }

        private void FormStockPrint_Resize(object sender, System.EventArgs e)
        {
            // For 库存汇总, 库存明细 and POS端销售单, a window in Normal state is held at 1020 pixels wide
            // once the first activation has happened. Example: dragging a restored window to 1200
            // pixels on the summary snaps it back to 1020. Maximized or minimized windows and the
            // 管理端销售单 level are not forced.
            switch (currentReport)
            {
                case "POS端销售单":
                case "库存汇总":
                case "库存明细":
                    if (FirstActived == false)
                    {
                        if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    }
                    break;
                default:
                    break;
            }
            // Every resize re-centers the viewer at its current width and then re-runs
            // setposition, so the buttons and filters follow it.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        #region 报表转到明细
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string selectName = "";//报表名称不能为中文，所以这里使用参数名称进行判断
            string selectValue1 = "";//报表名称不能为中文，所以这里使用参数名称进行判断
            string selectValue = "";
            // e.Report is the drillthrough target that the viewer is about to show. Parameters and
            // data sources built below are attached to that LocalReport.
            LocalReport localReport = (LocalReport)e.Report;
            // GetParameters lists the parameters the target report declares, together with the
            // values the drillthrough action passed. Which of 商品名, 单号 or 单类型 appear decides the
            // level.
            ReportParameterInfoCollection p = localReport.GetParameters();
            // This wait message is shown only in the purchase and return bill branch. The other
            // loading branches create their own, and the helper-based branches only call Hide on
            // this one.
            ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo reportParameterInfo in p)
            {
                // A 商品名 value means a product row of the summary was clicked, which is level 1.
                // The target's five parameters are set right away, with 商品名 in place of the
                // summary's 商品类别, before its data is loaded below. When 商品名 is declared but
                // carries no value, grade keeps whatever value it had.
                if (reportParameterInfo.Name == "商品名")
                {
                    if (reportParameterInfo.Values.Count > 0)
                    {
                        grade = 1;
                        selectValue = reportParameterInfo.Values[0];
                        ReportParameter[] ap = new ReportParameter[5];
                        ap[0] = new ReportParameter("商品名", selectValue);
                        ap[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                        ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        ap[2] = new ReportParameter("操作员", aUserInfo.StaffName);
                         string rzt = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期："
                        + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
                        ap[3] = new ReportParameter("日期段", rzt);
                         ap[4] = new ReportParameter("打印日期", System.DateTime.Today.Year+"-"+System.DateTime.Today.Month+"-"+System.DateTime.Today.Day);
                        localReport.SetParameters(ap);
                        currentReport = "库存明细";
                    }
                }
                // 单号 and 单类型 come from a movement row at level 1 and mean level 2. 单号 is the bill
                // number, and 单类型 is the movement type that picks a branch below. A target without
                // 单类型 leaves selectValue1 empty, which is later sent to the 赠品出库 branch.
                if (reportParameterInfo.Name == "单号")
                {
                    grade = 2;
                    selectValue = reportParameterInfo.Values[0];
                }
                if (reportParameterInfo.Name == "单类型")
                {
                    grade = 2;
                    selectValue1 = reportParameterInfo.Values[0];
                }
            }
            // Only levels 1 and 2 do any loading. If grade is still 0, the default case is taken,
            // and the target report gets no parameters or data from this handler.
            switch (grade)
            {
                case 1://2级查询
                    #region 查询库存明细
                    DateTime dt21;
                    DateTime dt22;
                    dt21 = DT1.Value;
                    dt22 = DT2.Value;
                    // dt22 is midnight after the day picked in DT2, so the range handed to the
                    // loader covers all of DT2's day. For example, the same day in both pickers
                    // yields a one-day window. The dialog appears only when dt22 is earlier than
                    // DT1's value, and the handler then returns without loading.
                    dt22 = dt22.Date.AddDays(1);
                    if (dt22 < dt21)
                    {
                        reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    ClassWaitMessage aClassWaitMessage2 = new ClassWaitMessage("正在装载数据，请稍候......");
                    aClassWaitMessage2.Show();
                    // LoadStorageDetailList reads movements for the range and for the warehouse
                    // text in CB1 into DS1. On failure its message comes back through selectName,
                    // which becomes the dialog text in the else branch.
                    if (ClassLibraryOperation.Report.ClassReport.LoadStorageDetailList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt21, dt22, ref DS1, CB1.Text.Trim(), ref selectName))
                    {
                        // Select narrows the rows to the clicked product by exact name. The name
                        // is placed between single quotes inside the filter expression.
                        tempDRS = DS1.Tables[0].Select("商品名称='" + selectValue + "'");
                        if (tempDRS.Length >= 0)
                        {
                            DataSetStorageChange tempTable = new DataSetStorageChange();
                            // Clone copies only the schema of the typed DataSetStorageChange. This
                            // gives an empty table with the columns the level-1 report expects.
                            tempDS[0] = tempTable.Clone();
                            for(int i=0;i<tempDRS.Length;i++)
                            {
                                DataRow tempDR = tempDS[0].Tables[0].NewRow();
                                // Values are copied by position up to the clone's column count.
                                // DS1's first columns must therefore be in the same order as
                                // DataSetStorageChange's, and any extra source columns after them
                                // are ignored.
                                for(int j=0;j<tempDS[0].Tables[0].Columns.Count;j++)
                                {
                                    tempDR[j] = tempDRS[i][j];
                                }
                                tempDS[0].Tables[0].Rows.Add(tempDR);
                            }
                            // The ReportDataSource name must equal the dataset name defined in the
                            // drillthrough report, here DataSetStorageChange_库存数量表. Otherwise that
                            // dataset finds no data when the child report renders.
                            localReport.DataSources.Add(new ReportDataSource("DataSetStorageChange_库存数量表", tempDS[0].Tables[0]));
                            aClassWaitMessage2.Hide();
                        }
                        else
                        {
                            aClassWaitMessage2.Hide();
                            reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        aClassWaitMessage2.Hide();
                        reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, selectName, "装载库存明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Level 1 keeps the 1010-pixel width of the summary and is re-centered at it.
                    reportViewer.Width = 1010;
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                    reportViewer.Top = 60;
                    reportViewer.Height = this.Height - 98;
                    setposition();
                    break;
                    #endregion
                case 2://3级查询
                    #region 具体的单据详细信息
                    // Every bill branch starts under the 管理端销售单 name, which FormStockPrint_Resize
                    // does not hold at 1020 pixels. Only a successful POS load changes it, to
                    // POS端销售单.
                    currentReport = "管理端销售单";
                    // An empty type is routed to the member gift branch.
                    if (selectValue1.Equals(""))
                    {
                        selectValue1 = "赠品出库";
                    }
                    // Each group of types below fetches a different bill kind by the number in
                    // selectValue and fills its own parameter array. Each array's names must match
                    // the parameters of the corresponding drillthrough report, because
                    // LocalReport.SetParameters rejects a parameter the report does not define.
                    switch (selectValue1)
                    {
                        case "进货入库":
                        case "退货出库":
                            #region 查询具体的进退货单内容
                            DateTime dt31;
                            DateTime dt32;
                            dt31 = DT1.Value;
                            dt32 = DT2.Value;
                            // Same whole-day range check as at level 1. Here the range is also
                            // passed on to LoadStockDetailt.
                            dt32 = dt32.Date.AddDays(1);
                            if (dt32 < dt31)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ReportParameter[] ap = new ReportParameter[19];
                            aClassWaitMessage.Show();
                            if (ClassLibraryOperation.Report.ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt31, dt32, ref DS1, ref selectName))
                            {
                                DataRow[] aDataRow;
                                // LoadStockDetailt returns purchase lines for the whole date
                                // range, which are then narrowed to this bill by 进货单编号. A bill
                                // dated outside DT1 to DT2 is therefore not among them, and the
                                // no-data message is shown.
                                aDataRow = DS1.Tables[0].Select("进货单编号='" + selectValue + "'");
                                if (aDataRow.Length > 0)
                                {
                                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    ap[1] = new ReportParameter("单类型", aDataRow[0]["业务类型"].ToString());
                                    // The bill date prefers position 2 of the first row and falls
                                    // back to the 进货日期 column when that text is empty.
                                    if (aDataRow[0][2].ToString() == "")
                                    {
                                        ap[2] = new ReportParameter("开单日期", aDataRow[0]["进货日期"].ToString());
                                    }
                                    else
                                    {
                                        ap[2] = new ReportParameter("开单日期", aDataRow[0][2].ToString());
                                    }
                                    ap[3] = new ReportParameter("付款账户", aDataRow[0]["货款支出账户"].ToString());
                                    ap[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                                    ap[5] = new ReportParameter("供货商名称", aDataRow[0]["供货商"].ToString());
                                    DataRow[] dr;
                                    // Supplier phone and address come from the shared
                                    // FormMain.Bargainer list, matched on 往来单位名称. A DBNull field
                                    // or no matching row gives empty strings.
                                    dr = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataRow[0]["供货商"] + "'");
                                    if (dr.Length > 0)
                                    {
                                        if (dr[0]["联系电话"] == System.DBNull.Value)
                                        {
                                            ap[6] = new ReportParameter("供货商电话", "");
                                        }
                                        else
                                        {
                                            ap[6] = new ReportParameter("供货商电话", (string)dr[0]["联系电话"]);
                                        }
                                        if (dr[0]["邮政地址"] == System.DBNull.Value)
                                        {
                                            ap[7] = new ReportParameter("供货商地址", "");
                                        }
                                        else
                                        {
                                            ap[7] = new ReportParameter("供货商地址", (string)dr[0]["邮政地址"]);
                                        }
                                    }
                                    else
                                    {
                                        ap[6] = new ReportParameter("供货商电话", "");
                                        ap[7] = new ReportParameter("供货商地址", "");
                                    }
                                    // The amount in words comes from GetCnString only when the 总金额
                                    // text passes IsValidNumber. Otherwise the words are empty and
                                    // 金额 is 0.
                                    if (ClassLibraryCommon.ClassData.IsValidNumber(aDataRow[0]["总金额"].ToString()))//如果是数字串
                                    {
                                        ap[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(aDataRow[0]["总金额"].ToString()));
                                        if (aDataRow[0]["总金额"] == System.DBNull.Value)
                                        {
                                            ap[9] = new ReportParameter("金额", "0");
                                        }
                                        else
                                        {
                                            ap[9] = new ReportParameter("金额", aDataRow[0]["总金额"].ToString());
                                        }
                                    }
                                    else
                                    {
                                        ap[8] = new ReportParameter("金额大写", "");
                                        ap[9] = new ReportParameter("金额", "0");
                                    }
                                    string js = "";
                                    string fze = "";
                                    string zfe = "";
                                    // fze and zfe are the magnitudes of 总金额 and 付款金额, taken by
                                    // dropping a leading minus sign and then formatted by
                                    // getMoneyFormatString. A negative bill total is therefore
                                    // compared by size against the amount paid.
                                    if (aDataRow[0]["总金额"] != System.DBNull.Value)
                                    {
                                        if (aDataRow[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                                        {
                                            fze = aDataRow[0]["总金额"].ToString().Substring(1, aDataRow[0]["总金额"].ToString().Length - 1);
                                        }
                                        else
                                        {
                                            fze = aDataRow[0]["总金额"].ToString();
                                        }
                                        fze = ClassLibraryCommon.Money.getMoneyFormatString(fze);
                                    }
                                    if (aDataRow[0]["付款金额"] != System.DBNull.Value)
                                    {
                                        if (aDataRow[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                                        {
                                            zfe = aDataRow[0]["付款金额"].ToString().Substring(1, aDataRow[0]["付款金额"].ToString().Length - 1);
                                        }
                                        else
                                        {
                                            zfe = aDataRow[0]["付款金额"].ToString();
                                        }
                                        zfe = ClassLibraryCommon.Money.getMoneyFormatString(zfe);
                                    }
                                    // The outstanding amount is total minus paid. Example:
                                    // magnitudes 500 and 300 give 200. On a 进货 bill that reads
                                    // 实付货款 300 with 未付货款 200; on any other type it reads 已收货款 and
                                    // 未收货款. Zero reads 已结算. A negative result is made positive and
                                    // reported as 多付 or 多收.
                                    decimal aDecimal = decimal.Parse(fze) - decimal.Parse(zfe);
                                    if (aDecimal == 0)
                                    {
                                        js = "已结算";
                                    }
                                    else if (aDecimal > 0)
                                    {
                                        if (aDataRow[0]["业务类型"].ToString().Equals("进货"))
                                        {
                                            js = "实付货款: " + zfe + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                                        }
                                        else
                                        {
                                            js = "已收货款: " + zfe + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                                        }

                                    }
                                    else
                                    {
                                        aDecimal = aDecimal * -1;
                                        if (aDataRow[0]["业务类型"].ToString().Equals("进货"))
                                        {
                                            js = "实付货款: " + zfe + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                                        }
                                        else
                                        {
                                            js = "已收货款: " + zfe + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                                        }
                                    }
                                    ap[10] = new ReportParameter("结算状态", js);
                                    ap[11] = new ReportParameter("备注", aDataRow[0]["备注"].ToString());
                                    ap[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    ap[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    ap[14] = new ReportParameter("制单人", aUserInfo.StaffName);
                                    // The placeholder handler name 未知经手人 is printed as blank; any
                                    // other handler is printed as stored.
                                    if (aDataRow[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                                    {
                                        ap[15] = new ReportParameter("经手人", "");
                                    }
                                    else
                                    {
                                        ap[15] = new ReportParameter("经手人", aDataRow[0]["经手人"].ToString());
                                    }
                                    ap[16] = new ReportParameter("单号类型", aDataRow[0]["业务类型"].ToString());
                                    ap[17] = new ReportParameter("单号", selectValue);
                                    // Only 进货 gets 付款 as the account label. Every other type that
                                    // reaches this branch gets 收款.
                                    if (aDataRow[0]["业务类型"].ToString().Equals("进货"))
                                    {
                                        ap[18] = new ReportParameter("账户类型", "付款");
                                    }
                                    else
                                    {
                                        ap[18] = new ReportParameter("账户类型", "收款");
                                    }
                                    localReport.SetParameters(ap);
                                    DataSetJHD tempJHD = new DataSetJHD();
                                    // tempDS[1] is replaced by an empty clone of DataSetJHD. Its
                                    // ten item columns are then filled by position from named
                                    // source columns.
                                    tempDS[1] = tempJHD.Clone();
                                    for (int i = 0; i < aDataRow.Length; i++)
                                    {
                                        DataRow aDataRow1 = tempDS[1].Tables[0].NewRow();
                                        aDataRow1[0] = aDataRow[i]["用户编号"];
                                        aDataRow1[1] = aDataRow[i]["进货单编号"];
                                        // When position 10 of the source row is DBNull, the line
                                        // number comes from the loop index; for example, the third
                                        // row gets 3. Otherwise 单内序号 is copied.
                                        if (aDataRow[i][10] == System.DBNull.Value)
                                        {
                                            aDataRow1[2] = i + 1;
                                        }
                                        else
                                        {
                                            aDataRow1[2] = aDataRow[i]["单内序号"];
                                        }
                                        aDataRow1[3] = aDataRow[i]["商品名称"];
                                        aDataRow1[4] = aDataRow[i]["计量单位"];
                                        aDataRow1[5] = aDataRow[i]["进货单价"];
                                        aDataRow1[6] = aDataRow[i]["进货数量"];
                                        aDataRow1[7] = aDataRow[i]["金额"];
                                        aDataRow1[8] = aDataRow[i]["仓库"];
                                        aDataRow1[9] = aDataRow[i]["备注"];
                                        tempDS[1].Tables[0].Rows.Add(aDataRow1);
                                    }
                                    // The item table is attached to the target report under
                                    // DataSetJHD_进货单详细信息, only when matching rows were found.
                                    localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                aClassWaitMessage.Hide();
                            }
                            else
                            {
                                aClassWaitMessage.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, selectName, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                            #endregion
                        case "销售出库":
                        case "退货入库":
                            #region 查询具体的管理端销售单
                            // Sale and sale-return bills are built entirely by
                            // drillToManageSaleBill, which sets its own parameters, data source
                            // and messages on localReport.
                            drillToManageSaleBill(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            break;
                            #endregion
                        case "调拨入库":
                        case "调拨出库":
                            #region 查询具体的调拨单
                            DateTime dt41;
                            DateTime dt42;
                            dt41 = DT1.Value;
                            dt42 = DT2.Value;
                            dt42 = dt42.Date.AddDays(1);
                            // The range is validated here although LoadDiaoboByID is given only
                            // the bill number, so an invalid range blocks this drill too.
                            if (dt42 < dt41)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ClassWaitMessage aClassWaitMessage4 = new ClassWaitMessage("正在装载数据，请稍候......");
                            aClassWaitMessage4.Show();
                            ReportParameter[] ap4 = new ReportParameter[11];
                            int j;
                            if (ClassLibraryOperation.Report.ClassReport.LoadDiaoboByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, selectValue, ref DS3, ref selectName))
                            {
                                if (DS3.Tables[0].Rows.Count > 0)
                                {
                                    ap4[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                                    ap4[1] = new ReportParameter("开单日期", DS3.Tables[0].Rows[0][0].ToString());
                                    ap4[2] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                                    ap4[3] = new ReportParameter("调出仓库", DS3.Tables[0].Rows[0][1].ToString());
                                    ap4[4] = new ReportParameter("调入仓库", DS3.Tables[0].Rows[0][2].ToString());
                                    // The total is the sum of position 8 over all rows, skipping
                                    // DBNull; for example, 100, DBNull and 50.5 give 150.5. A zero
                                    // total prints 0 with no amount in words.
                                    decimal total=new decimal(0);
                                    for (j = 0; j < DS3.Tables[0].Rows.Count; j++)
                                    {
                                        if (DS3.Tables[0].Rows[j][8] != System.DBNull.Value)
                                        {
                                            total = total + decimal.Parse(DS3.Tables[0].Rows[j][8].ToString());
                                        }
                                    }
                                    if(total!=0)
                                    {
                                         ap4[5] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(total.ToString()));
                                         ap4[6] = new ReportParameter("金额", total.ToString());
                                    }
                                    else
                                    {
                                        ap4[5] = new ReportParameter("金额大写", "");
                                        ap4[6] = new ReportParameter("金额", "0");
                                    }
                                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    ap4[7] = new ReportParameter("制单人", aUserInfo.StaffName);
                                    ap4[8] = new ReportParameter("经手人", (string)DS3.Tables[0].Rows[0][3]);
                                    ap4[9] = new ReportParameter("单类型", selectValue1);
                                    ap4[10] = new ReportParameter("单号", selectValue);
                                    localReport.SetParameters(ap4);
                                    DataSetDBD tempDBD = new DataSetDBD();
                                    tempDS[1] = tempDBD.Clone();
                                    // Item rows get a running line number j + 1, and positions 4
                                    // to 8 of each source row go into columns 3 to 7. The first
                                    // two columns are empty strings.
                                    for (j = 0; j < DS3.Tables[0].Rows.Count; j++)
                                    {
                                        DataRow aDataRow4 = tempDS[1].Tables[0].NewRow();
                                        aDataRow4[0] = "";
                                        aDataRow4[1] = "";
                                        aDataRow4[2] = j + 1;
                                        aDataRow4[3] = DS3.Tables[0].Rows[j][4];
                                        aDataRow4[4] = DS3.Tables[0].Rows[j][5];
                                        aDataRow4[5] = DS3.Tables[0].Rows[j][6];
                                        aDataRow4[6] = DS3.Tables[0].Rows[j][7];
                                        aDataRow4[7] = DS3.Tables[0].Rows[j][8];

                                        tempDS[1].Tables[0].Rows.Add(aDataRow4);
                                    }
                                    localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    aClassWaitMessage4.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    // This break leaves the type switch early, so the layout code
                                    // after the switch still runs.
                                    break;
                                }
                                aClassWaitMessage4.Hide();
                            }
                            else
                            {
                                aClassWaitMessage4.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, selectName, "装载商品调拨明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                            #endregion
                        case "组合入库":
                        case "拆分入库":
                        case "组合出库":
                        case "拆分出库":
                            #region 查询具体的拆分组合单
                            DateTime dt51;
                            DateTime dt52;
                            dt51 = DT1.Value;
                            dt52 = DT2.Value;
                            dt52 = dt52.Date.AddDays(1);
                            if (dt52 < dt51)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ClassWaitMessage aClassWaitMessage6 = new ClassWaitMessage("正在装载数据，请稍候......");
                            aClassWaitMessage6.Show();
                            ReportParameter[] ap3 = new ReportParameter[13];
                            int i3;
                            // The first two characters of the type, 组合 or 拆分 for the four cases
                            // here, tell LoadCFZHByID which kind of bill to fetch.
                            if (ClassLibraryOperation.Report.ClassReport.LoadCFZHByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, selectValue, selectValue1.Substring(0, 2), ref DS4, ref selectName))
                            {
                                if (DS4.Tables[0].Rows.Count > 0)
                                {
                                    ap3[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    ap3[1] = new ReportParameter("开单日期", DS4.Tables[0].Rows[0][0].ToString());
                                    ap3[2] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                                    ap3[3] = new ReportParameter("仓库", DS4.Tables[0].Rows[0][1].ToString());
                                    ap3[4] = new ReportParameter("商品名", DS4.Tables[0].Rows[0][2].ToString());
                                    ap3[5] = new ReportParameter("数量", DS4.Tables[0].Rows[0][4].ToString());
                                    ap3[6] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    ap3[7] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ap3[8] = new ReportParameter("单位", DS4.Tables[0].Rows[0][5].ToString());
                                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    ap3[9] = new ReportParameter("制单人", aUserInfo.StaffName);
                                    ap3[10] = new ReportParameter("经手人", (string)DS4.Tables[0].Rows[0][3]);
                                    ap3[11] = new ReportParameter("单类型", selectValue1);
                                    ap3[12] = new ReportParameter("单号", selectValue);
                                    localReport.SetParameters(ap3);
                                    DataSetCFZH tempCFZH = new DataSetCFZH();
                                    tempDS[1] = tempCFZH.Clone();
                                    for (i3 = 0; i3 < DS4.Tables[0].Rows.Count; i3++)
                                    {
                                        DataRow aDataRow3 = tempDS[1].Tables[0].NewRow();
                                        // Only source positions 6, 7 and 8 carry item data, into
                                        // columns 2, 3 and 8. Columns 0 to 20 all get a value,
                                        // empty strings or zeros for the rest.
                                        aDataRow3[0] = "";
                                        aDataRow3[1] = "";
                                        aDataRow3[2] = DS4.Tables[0].Rows[i3][6];
                                        aDataRow3[3] = DS4.Tables[0].Rows[i3][7];
                                        aDataRow3[4] = 0;
                                        aDataRow3[5] = "";
                                        aDataRow3[6] = "";
                                        aDataRow3[7] = "";
                                        aDataRow3[8] = DS4.Tables[0].Rows[i3][8];
                                        aDataRow3[9] = "";
                                        aDataRow3[10] = "";
                                        aDataRow3[11] = "";
                                        aDataRow3[12] = "";
                                        aDataRow3[13] = 0;
                                        aDataRow3[14] = 0;
                                        aDataRow3[15] = 0;
                                        aDataRow3[16] = "";
                                        aDataRow3[17] = "";
                                        aDataRow3[18] = "";
                                        aDataRow3[19] = "";
                                        aDataRow3[20] = "";
                                        tempDS[1].Tables[0].Rows.Add(aDataRow3);
                                    }
                                    localReport.DataSources.Add(new ReportDataSource("DataSetCFZH_拆分信息含计量单位", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    aClassWaitMessage6.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                aClassWaitMessage6.Hide();
                            }
                            else
                            {
                                aClassWaitMessage6.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, selectName, "装载商品拆分组合明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                            #endregion
                        case "变幻入库":
                        case "变幻出库":
                            #region 查询具体的变幻单
                            // The five helper-based types share a pattern. The helper sets
                            // parameters and data on localReport, then the viewer is narrowed to
                            // 750 pixels and re-centered; the same values are applied once more
                            // after the switch.
                            drillToBHD(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                            #endregion
                        case "借入商品入库":
                            #region 查询具体的商品借入单
                            drillToSPJRD(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                            #endregion
                        case "还出商品出库":
                            #region 查询具体的商品还出单
                            drillToSPHCD(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                            #endregion
                        case "还入商品入库":
                            #region 查询具体的商品还入单
                            drillToSPHRD(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                            #endregion
                        case "借出商品出库":
                            #region 查询具体的商品借出单
                            drillToSPJCD(localReport, selectValue);
                            aClassWaitMessage.Hide();
                            reportViewer.Width = 750;
                            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                            reportViewer.Top = 60;
                            reportViewer.Height = this.Height - 98;
                            setposition();
                            break;
                            #endregion
                        case "报盈入库":
                        case "报亏出库":
                            #region 查询具体的商品报溢单
                            DateTime dt71;
                            DateTime dt72;
                            dt71 = DT1.Value;
                            dt72 = DT2.Value;
                            dt72 = dt72.Date.AddDays(1);
                            if (dt72 < dt71)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ClassWaitMessage aClassWaitMessage7 = new ClassWaitMessage("正在装载数据，请稍候......");
                            aClassWaitMessage7.Show();
                            ReportParameter[] ap7 = new ReportParameter[11];
                            int i7;
                            // LoadPALByID is keyed by bill number only. The first row's positions
                            // 0 to 3 give the date, warehouse, handler and description for the
                            // header.
                            if (ClassLibraryOperation.Report.ClassReport.LoadPALByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, selectValue, ref DS6, ref selectName))
                            {
                                if (DS6.Tables[0].Rows.Count>0)
                                {
                                    ap7[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    ap7[1] = new ReportParameter("开单日期", DS6.Tables[0].Rows[0][0].ToString());
                                    ap7[2] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                                    ap7[3] = new ReportParameter("仓库", DS6.Tables[0].Rows[0][1].ToString());
                                    ap7[4] = new ReportParameter("说明", DS6.Tables[0].Rows[0][3].ToString());
                                    ap7[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    ap7[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    ap7[7] = new ReportParameter("制单人", aUserInfo.StaffName);
                                    ap7[8] = new ReportParameter("经手人", (string)DS6.Tables[0].Rows[0][2]);
                                    ap7[9] = new ReportParameter("单类型", selectValue1);
                                    ap7[10] = new ReportParameter("单号", selectValue);
                                    localReport.SetParameters(ap7);
                                    DataSetPAL tempPAL = new DataSetPAL();
                                    tempDS[1] = tempPAL.Clone();
                                    // Line numbers come from i7 + 1, and the first four columns
                                    // are otherwise blank. The gain and loss quantities are copied
                                    // by name from 报盈数量 and 报亏数量, so both columns must exist in
                                    // DS6.
                                    for (i7 = 0; i7 < DS6.Tables[0].Rows.Count; i7++)
                                    {
                                        DataRow aDataRow7 = tempDS[1].Tables[0].NewRow();
                                        aDataRow7[0]="";
                                        aDataRow7[1]="";
                                        aDataRow7[2]=i7+1;
                                        aDataRow7[3]="";
                                        aDataRow7["商品名称"] = DS6.Tables[0].Rows[i7]["商品名称"];
                                        aDataRow7["计量单位"] = DS6.Tables[0].Rows[i7]["计量单位"];
                                        aDataRow7["报盈数量"] = DS6.Tables[0].Rows[i7]["报盈数量"];
                                        aDataRow7["报亏数量"] = DS6.Tables[0].Rows[i7]["报亏数量"];
                                        aDataRow7["盈亏原因"] = DS6.Tables[0].Rows[i7]["盈亏原因"];
                                        tempDS[1].Tables[0].Rows.Add(aDataRow7);
                                    }
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    aClassWaitMessage7.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                aClassWaitMessage7.Hide();
                            }
                            else
                            {
                                aClassWaitMessage7.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, selectName, "装载商品盈亏明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                            #endregion
                        case "赠品出库":
                            #region 查询具体的会员赠品单
                            DateTime dt81;
                            DateTime dt82;
                            dt81 = DT1.Value;
                            dt82 = DT2.Value;
                            dt82 = dt82.Date.AddDays(1);
                            if (dt82 < dt81)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ClassWaitMessage aClassWaitMessage8 = new ClassWaitMessage("正在装载数据，请稍候......");
                            aClassWaitMessage8.Show();
                            // There are three outcomes. If rows are found, the 13 parameters and
                            // the item table are filled. If no rows are found, every parameter is
                            // still set with blanks and the current time, and an empty table is
                            // attached so the report can render before the warning. A failed load
                            // only shows the message with selectName appended, and attaches
                            // nothing.
                            if (ClassLibraryOperation.Report.ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, selectValue, ref DS8, ref selectName))
                            {
                                if (DS8.Tables[0].Rows.Count > 0)
                                {
                                    ReportParameter[] ap8 = new ReportParameter[13];
                                    ap8[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    ap8[1] = new ReportParameter("开单日期", DS8.Tables[0].Rows[0]["赠送日期"].ToString());
                                    ap8[2] = new ReportParameter("会员ID", DS8.Tables[0].Rows[0]["会员编号"].ToString());
                                    ap8[3] = new ReportParameter("会员姓名", DS8.Tables[0].Rows[0]["会员姓名"].ToString());
                                    ap8[4] = new ReportParameter("会员等级", DS8.Tables[0].Rows[0]["当前等级"].ToString());
                                    ap8[5] = new ReportParameter("仓库", DS8.Tables[0].Rows[0]["仓库"].ToString());
                                    ap8[6] = new ReportParameter("可用积分", DS8.Tables[0].Rows[0]["当前可用积分"].ToString());
                                    ap8[7] = new ReportParameter("抵扣积分", DS8.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                                    ap8[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    ap8[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    ap8[10] = new ReportParameter("制单人", aUserInfo.StaffName);
                                    ap8[11] = new ReportParameter("经手人", DS8.Tables[0].Rows[0]["经手人"].ToString());
                                    ap8[12] = new ReportParameter("单号", selectValue);
                                    localReport.SetParameters(ap8);
                                    // Rows go into a fresh DataSetMemberPresent. Copying by name
                                    // requires all eight columns in DS8.
                                    DataSetMemberPresent tempDS9 = new DataSetMemberPresent();
                                    for (Int32 i9 = 0; i9 < DS8.Tables[0].Rows.Count; i9++)
                                    {
                                        DataRow aDataRow9 = tempDS9.Tables[0].NewRow();
                                        aDataRow9["用户编号"] = DS8.Tables[0].Rows[i9]["用户编号"];
                                        aDataRow9["赠品单编号"] = DS8.Tables[0].Rows[i9]["赠品单编号"];
                                        aDataRow9["单内序号"] = DS8.Tables[0].Rows[i9]["单内序号"];
                                        aDataRow9["商品名称"] = DS8.Tables[0].Rows[i9]["商品名称"];
                                        aDataRow9["计量单位"] = DS8.Tables[0].Rows[i9]["计量单位"];
                                        aDataRow9["单品抵扣积分"] = DS8.Tables[0].Rows[i9]["单品抵扣积分"];
                                        aDataRow9["数量"] = DS8.Tables[0].Rows[i9]["数量"];
                                        aDataRow9["抵扣积分小计"] = DS8.Tables[0].Rows[i9]["抵扣积分小计"];
                                        tempDS9.Tables[0].Rows.Add(aDataRow9);
                                    }
                                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", tempDS9.Tables[0]));
                                }
                                else
                                {
                                    ReportParameter[] ap8 = new ReportParameter[13];
                                    ap8[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    ap8[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                                    ap8[2] = new ReportParameter("会员ID", "");
                                    ap8[3] = new ReportParameter("会员姓名", "");
                                    ap8[4] = new ReportParameter("会员等级", "");
                                    ap8[5] = new ReportParameter("仓库", "");
                                    ap8[6] = new ReportParameter("可用积分", "");
                                    ap8[7] = new ReportParameter("抵扣积分", "");
                                    ap8[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    ap8[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ap8[10] = new ReportParameter("制单人", "");
                                    ap8[11] = new ReportParameter("经手人", "");
                                    ap8[12] = new ReportParameter("单号", selectValue); 
                                    localReport.SetParameters(ap8);
                                    DataSetMemberPresent tempDS9 = new DataSetMemberPresent();
                                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", tempDS9.Tables[0]));
                                    MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                            }
                            else
                            {
                                MessageBox.Show(this, "错误代码：0704162333。获取赠品单单失败！\n" + selectName, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            aClassWaitMessage8.Hide();
                            break;
                            #endregion
                        case "POS销售出库":
                        case "POS退货入库":
                            #region 查询具体的POS销售单内容
                            DateTime dt91;
                            DateTime dt92;
                            dt91 = DT1.Value;
                            dt92 = DT2.Value;
                            dt92 = dt92.Date.AddDays(1);
                            if (dt92 < dt91)
                            {
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                return;
                            }
                            ClassWaitMessage aClassWaitMessage9 = new ClassWaitMessage("正在装载数据，请稍候......");
                            aClassWaitMessage9.Show();
                            // currentReport becomes POS端销售单 as soon as the load succeeds, even if
                            // no rows come back, so FormStockPrint_Resize then holds a restored
                            // window at 1020 pixels.
                            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, selectValue, ref DS7, ref selectName))
                            {
                                currentReport = "POS端销售单";
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    ReportParameter[] ap9 = new ReportParameter[9];
                                    ap9[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    ap9[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    ap9[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    ap9[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    ap9[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    ap9[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    ap9[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                    string type = "";
                                    // 单类型 is (退货) for POS退货入库 and empty for POS销售出库.
                                    if (selectValue1.StartsWith("POS退货")) type = "(退货)";
                                    ap9[7] = new ReportParameter("单类型", type);
                                    ap9[8] = new ReportParameter("单号", selectValue);
                                    // The member card at position 6 is printed only when it has at
                                    // least 8 characters and passes IsValidNumber. For example,
                                    // 1234567 has 7 characters and is blanked.
                                    if (DS7.Tables[0].Rows[0][6].ToString().Length < 8)
                                    {
                                        ap9[3] = new ReportParameter("会员卡", "");
                                    }
                                    if (!ClassLibraryCommon.ClassData.IsValidNumber(DS7.Tables[0].Rows[0][6].ToString())) { ap9[3] = new ReportParameter("会员卡", ""); }

                                    localReport.SetParameters(ap9);
                                    DataSetPOSSaleDetail tempPOSSaleDetail = new DataSetPOSSaleDetail();
                                    tempDS[1] = tempPOSSaleDetail.Clone();
                                    // Source positions 7 to 14 of each row fill columns 2 to 9.
                                    // The first two columns are empty strings.
                                    for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                    {
                                        DataRow aDataRow = tempDS[1].Tables[0].NewRow();
                                        aDataRow[0] = "";
                                        aDataRow[1] = "";
                                        aDataRow[2] = DS7.Tables[0].Rows[i][7];
                                        aDataRow[3] = DS7.Tables[0].Rows[i][8];
                                        aDataRow[4] = DS7.Tables[0].Rows[i][9];
                                        aDataRow[5] = DS7.Tables[0].Rows[i][10];
                                        aDataRow[6] = DS7.Tables[0].Rows[i][11];
                                        aDataRow[7] = DS7.Tables[0].Rows[i][12];
                                        aDataRow[8] = DS7.Tables[0].Rows[i][13];
                                        aDataRow[9] = DS7.Tables[0].Rows[i][14];
                                        tempDS[1].Tables[0].Rows.Add(aDataRow);
                                    }
                                    localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                    reportViewer.Width = 1010;
                                    isPOS = true;
                                }
                                else
                                {
                                    aClassWaitMessage9.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                aClassWaitMessage9.Hide();
                            }
                            else
                            {
                                aClassWaitMessage9.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, selectName, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            break;
                            #endregion
                        default:
                            break;
                    }
                    #endregion
                    // Level-2 branches that do not return early end here: the viewer is set to 750
                    // pixels and re-centered. For example, a 1020-pixel form gives Left = (1020 -
                    // 750) / 2 = 135.
                    reportViewer.Width = 750;
                    reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
                    reportViewer.Top = 60;
                    reportViewer.Height = this.Height - 98;
                    setposition();
                    isPOS = false;
                    break;
                default:
                    break;
            }
        }
        private void drillToBHD(LocalReport localReport, string paraValue)
        {
            string sErrorMessage = "";
            DataSet aDataSet = new DataSet();
            bool getData = false;
            // getData becomes true only when the load returns true and leaves the message empty.
            // Anything else falls through to the placeholder block, which shows the message over
            // an empty table.
            if (ClassReport.LoadBHDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref sErrorMessage))
            {
                if (sErrorMessage == "")
                {
                    getData = true;
                    // Ten parameters are set, all from row 0 by column name except company, phone,
                    // address and operator. 单类型 is blank.
                    ReportParameter[] ap = new ReportParameter[10];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ap[1] = new ReportParameter("单号", aDataSet.Tables[0].Rows[0]["变幻单编号"].ToString());
                    ap[2] = new ReportParameter("仓库", aDataSet.Tables[0].Rows[0]["仓库"].ToString());
                    ap[3] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["变幻日期"].ToString());
                    ap[4] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[7] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[8] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["经手人"].ToString());
                    ap[9] = new ReportParameter("单类型", "");
                    localReport.SetParameters(ap);

                    #region 生成新的报表数据
                    DataSetBHD tempBHD = new DataSetBHD();
                    for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                    {
                        DataRow aDataRow = tempBHD.Tables[0].NewRow();
                        // Values are copied by column name over every column of DataSetBHD. Each
                        // of its columns must exist in the loaded table, or the DataRow indexer
                        // throws ArgumentException; extra loaded columns are ignored.
                        for (int j = 0; j < tempBHD.Tables[0].Columns.Count; j++)
                        {
                            aDataRow[tempBHD.Tables[0].Columns[j].ColumnName] = aDataSet.Tables[0].Rows[i][tempBHD.Tables[0].Columns[j].ColumnName];
                        }
                        tempBHD.Tables[0].Rows.Add(aDataRow);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", tempBHD.Tables[0]));
                    #endregion
                }
            }

            if (!getData)
            {
                // The placeholder sets nine parameters, without 单类型, and uses the current time as
                // the bill date. The empty DataSetBHD table is still attached under the same
                // source name, so the report can render behind the error dialog.
                ReportParameter[] ap = new ReportParameter[9];
                ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ap[1] = new ReportParameter("单号", paraValue);
                ap[2] = new ReportParameter("仓库", "");
                ap[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                ap[4] = new ReportParameter("备注", "");
                ap[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ap[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ap[7] = new ReportParameter("制单人", aUserInfo.StaffName);
                ap[8] = new ReportParameter("经手人", "");
                localReport.SetParameters(ap);

                DataSetBHD tempBHD = new DataSetBHD();
                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", tempBHD.Tables[0]));
                MessageBox.Show(this, "错误代码：0712121600，加载详细信息失败。\n" + sErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void drillToSPJRD(LocalReport localReport, string paraValue)
        {
            // Builds the 借入 bill report with the same flow as drillToBHD. getData marks success;
            // otherwise a placeholder with all 15 parameters, the bill number and an empty
            // DataSetSPJRD table is shown along with the error.
            string errMsg = "";
            DataSet aDataSet = new DataSet();
            bool getData = false;
            bool isMember = false;
            if (ClassReport.LoadSPJRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref errMsg))
            {
                if (errMsg == "")
                {
                    getData = true;
                    ReportParameter[] ap = new ReportParameter[15];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    ap[1] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["借入日期"].ToString());
                    ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    ap[3] = new ReportParameter("往来单位名称", aDataSet.Tables[0].Rows[0]["债务人"].ToString());
                    // Load is called on both shared FormMain lists here with the filter %, 是, %,
                    // %, unlike the 是, %, %, % used in FormStockPrint_Activated. errMsg is reused,
                    // so a failure here overwrites the loader's message. Because getData is
                    // already true, that message is never shown, and the phone and address are
                    // just left blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errMsg) && FormMain.MemberBaseInfo.Load(ref errMsg))//先将供应商加载完，在从供应商中找相应的供应商的资料
                    {
                        DataRow[] tempDR = null;
                        // A debtor name of 8 or more characters that passes IsValidNumber is
                        // treated as a member ID and looked up in the member list; anything else
                        // is looked up as a bargainer. For example, 20010001 goes to the member
                        // list, 12345 does not.
                        if (aDataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            isMember = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (!isMember)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMember)
                            {
                                // For members the phone joins 联系电话 and 手机电话 with a space. When
                                // only 联系电话 exists, the text keeps a trailing space.
                                string tel = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["手机电话"].ToString();
                                }
                                ap[4] = new ReportParameter("往来单位电话", tel);
                            }
                            else
                            {
                                if (tempDR[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ap[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    ap[4] = new ReportParameter("往来单位电话", tempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ap[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                ap[5] = new ReportParameter("往来单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ap[4] = new ReportParameter("往来单位电话", "");
                            ap[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        ap[4] = new ReportParameter("往来单位电话", "");
                        ap[5] = new ReportParameter("往来单位地址", "");
                    }
                    // Here 金额 goes through ClassData.MoneyFormat, whereas the purchase and sale
                    // paths print the raw total. A non-numeric total prints 0.00 with no amount in
                    // words.
                    string sum = aDataSet.Tables[0].Rows[0]["总金额"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(sum))
                    {
                        ap[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(sum));
                        ap[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(sum));
                    }
                    else
                    {
                        ap[6] = new ReportParameter("金额大写", "");
                        ap[7] = new ReportParameter("金额", "0.00");
                    }

                    ap[8] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[12] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["经手人"].ToString());
                    ap[13] = new ReportParameter("单号", paraValue);
                    ap[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(ap);

                    #region 生成新的报表数据
                    DataSetSPJRD aDataSetSPJRD = new DataSetSPJRD();
                    // When row 0's 商品内码 is DBNull, no rows are copied and the table stays empty.
                    // Otherwise every loaded row is copied by column name, as in drillToBHD.
                    if (aDataSet.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow dr = aDataSetSPJRD.Tables[0].NewRow();
                            for (int j = 0; j < aDataSetSPJRD.Tables[0].Columns.Count; j++)
                            {
                                dr[aDataSetSPJRD.Tables[0].Columns[j].ColumnName] = aDataSet.Tables[0].Rows[i][aDataSetSPJRD.Tables[0].Columns[j].ColumnName];
                            }
                            aDataSetSPJRD.Tables[0].Rows.Add(dr);
                        }
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", aDataSetSPJRD.Tables[0]));
                    #endregion
                }
            }

            if (!getData)
            {
                // The placeholder fills all 15 parameters with blanks, 0.00 and the current time,
                // so the report can render. The error code in the message identifies this helper.
                ReportParameter[] ap = new ReportParameter[15];
                ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ap[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                ap[3] = new ReportParameter("往来单位名称", "");
                ap[4] = new ReportParameter("往来单位电话", "");
                ap[5] = new ReportParameter("往来单位地址", "");
                ap[6] = new ReportParameter("金额大写", "");
                ap[7] = new ReportParameter("金额", "0.00");
                ap[8] = new ReportParameter("备注", "");
                ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                ap[12] = new ReportParameter("经手人", "");
                ap[13] = new ReportParameter("单号", paraValue);
                ap[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(ap);

                DataSetSPJRD aDataSetSPJRD = new DataSetSPJRD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", aDataSetSPJRD.Tables[0]));
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void drillToSPHCD(LocalReport localReport, string paraValue)
        {
            // Builds the 还出 bill report with the same flow as drillToSPJRD. Only the loader
            // LoadSPHCDByID, the 还出日期 date column, the DataSetSPHCD table and its source name, and
            // the error code differ.
            string errMsg = "";
            DataSet aDataSet = new DataSet();
            bool getData = false;
            bool isMember = false;
            if (ClassReport.LoadSPHCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref errMsg))
            {
                if (errMsg == "")
                {
                    getData = true;
                    ReportParameter[] ap = new ReportParameter[15];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    ap[1] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["还出日期"].ToString());
                    ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    ap[3] = new ReportParameter("往来单位名称", aDataSet.Tables[0].Rows[0]["债务人"].ToString());
                    // The same list reload and errMsg reuse as in drillToSPJRD apply here. A
                    // failed reload only blanks the debtor's phone and address.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errMsg) && FormMain.MemberBaseInfo.Load(ref errMsg))//先将供应商加载完，在从供应商中找相应的供应商的资料
                    {
                        DataRow[] tempDR = null;
                        // Member detection is the same: 8 or more characters that pass
                        // IsValidNumber select the member list.
                        if (aDataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            isMember = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (!isMember)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMember)
                            {
                                string tel = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["手机电话"].ToString();
                                }
                                ap[4] = new ReportParameter("往来单位电话", tel);
                            }
                            else
                            {
                                if (tempDR[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ap[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    ap[4] = new ReportParameter("往来单位电话", tempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ap[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                ap[5] = new ReportParameter("往来单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ap[4] = new ReportParameter("往来单位电话", "");
                            ap[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        ap[4] = new ReportParameter("往来单位电话", "");
                        ap[5] = new ReportParameter("往来单位地址", "");
                    }
                    string sum = aDataSet.Tables[0].Rows[0]["总金额"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(sum))
                    {
                        ap[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(sum));
                        ap[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(sum));
                    }
                    else
                    {
                        ap[6] = new ReportParameter("金额大写", "");
                        ap[7] = new ReportParameter("金额", "0.00");
                    }

                    ap[8] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[12] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["经手人"].ToString());
                    ap[13] = new ReportParameter("单号", paraValue);
                    ap[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(ap);

                    #region 生成新的报表数据
                    DataSetSPHCD aDataSetSPHCD = new DataSetSPHCD();
                    // Item rows are copied only when row 0 has a 商品内码. The copy by name requires
                    // every DataSetSPHCD column in the loaded table.
                    if (aDataSet.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow dr = aDataSetSPHCD.Tables[0].NewRow();
                            for (int j = 0; j < aDataSetSPHCD.Tables[0].Columns.Count; j++)
                            {
                                dr[aDataSetSPHCD.Tables[0].Columns[j].ColumnName] = aDataSet.Tables[0].Rows[i][aDataSetSPHCD.Tables[0].Columns[j].ColumnName];
                            }
                            aDataSetSPHCD.Tables[0].Rows.Add(dr);
                        }
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", aDataSetSPHCD.Tables[0]));
                    #endregion
                }
            }

            if (!getData)
            {
                // On any load failure or message, the report still gets all 15 parameters and an
                // empty DataSetSPHCD table before the dialog appears.
                ReportParameter[] ap = new ReportParameter[15];
                ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ap[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                ap[3] = new ReportParameter("往来单位名称", "");
                ap[4] = new ReportParameter("往来单位电话", "");
                ap[5] = new ReportParameter("往来单位地址", "");
                ap[6] = new ReportParameter("金额大写", "");
                ap[7] = new ReportParameter("金额", "0.00");
                ap[8] = new ReportParameter("备注", "");
                ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                ap[12] = new ReportParameter("经手人", "");
                ap[13] = new ReportParameter("单号", paraValue);
                ap[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(ap);

                DataSetSPHCD aDataSetSPHCD = new DataSetSPHCD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", aDataSetSPHCD.Tables[0]));
                MessageBox.Show(this, "错误代码：0712121602，加载详细信息失败。\n" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void drillToSPJCD(LocalReport localReport, string paraValue)
        {
            // Builds the 借出 bill report with the flow of drillToSPJRD. It uses LoadSPJCDByID, the
            // 借出日期 date column, DataSetSPJCD and its own error code.
            string errMsg = "";
            DataSet aDataSet = new DataSet();
            bool getData = false;
            bool isMember = false;
            if (ClassReport.LoadSPJCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref errMsg))
            {
                if (errMsg == "")
                {
                    getData = true;
                    ReportParameter[] ap = new ReportParameter[15];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    ap[1] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["借出日期"].ToString());
                    ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    ap[3] = new ReportParameter("往来单位名称", aDataSet.Tables[0].Rows[0]["债务人"].ToString());
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errMsg) && FormMain.MemberBaseInfo.Load(ref errMsg))//先将供应商加载完，在从供应商中找相应的供应商的资料
                    {
                        DataRow[] tempDR = null;
                        // A numeric debtor of 8 or more characters is looked up as a member,
                        // otherwise as a bargainer, in the lists just reloaded.
                        if (aDataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            isMember = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (!isMember)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMember)
                            {
                                string tel = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["手机电话"].ToString();
                                }
                                ap[4] = new ReportParameter("往来单位电话", tel);
                            }
                            else
                            {
                                if (tempDR[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ap[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    ap[4] = new ReportParameter("往来单位电话", tempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ap[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                ap[5] = new ReportParameter("往来单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ap[4] = new ReportParameter("往来单位电话", "");
                            ap[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        ap[4] = new ReportParameter("往来单位电话", "");
                        ap[5] = new ReportParameter("往来单位地址", "");
                    }
                    string sum = aDataSet.Tables[0].Rows[0]["总金额"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(sum))
                    {
                        ap[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(sum));
                        ap[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(sum));
                    }
                    else
                    {
                        ap[6] = new ReportParameter("金额大写", "");
                        ap[7] = new ReportParameter("金额", "0.00");
                    }

                    ap[8] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[12] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["经手人"].ToString());
                    ap[13] = new ReportParameter("单号", paraValue);
                    ap[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(ap);

                    #region 生成新的报表数据
                    DataSetSPJCD aDataSetSPJCD = new DataSetSPJCD();
                    // No 商品内码 on row 0 leaves the DataSetSPJCD table empty. The empty table is
                    // still attached, so the header renders.
                    if (aDataSet.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow dr = aDataSetSPJCD.Tables[0].NewRow();
                            for (int j = 0; j < aDataSetSPJCD.Tables[0].Columns.Count; j++)
                            {
                                dr[aDataSetSPJCD.Tables[0].Columns[j].ColumnName] = aDataSet.Tables[0].Rows[i][aDataSetSPJCD.Tables[0].Columns[j].ColumnName];
                            }
                            aDataSetSPJCD.Tables[0].Rows.Add(dr);
                        }
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", aDataSetSPJCD.Tables[0]));
                    #endregion
                }
            }

            if (!getData)
            {
                ReportParameter[] ap = new ReportParameter[15];
                ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ap[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                ap[3] = new ReportParameter("往来单位名称", "");
                ap[4] = new ReportParameter("往来单位电话", "");
                ap[5] = new ReportParameter("往来单位地址", "");
                ap[6] = new ReportParameter("金额大写", "");
                ap[7] = new ReportParameter("金额", "0.00");
                ap[8] = new ReportParameter("备注", "");
                ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                ap[12] = new ReportParameter("经手人", "");
                ap[13] = new ReportParameter("单号", paraValue);
                ap[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(ap);

                DataSetSPJCD aDataSetSPJCD = new DataSetSPJCD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", aDataSetSPJCD.Tables[0]));
                MessageBox.Show(this, "错误代码：0712121603，加载详细信息失败。\n" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void drillToSPHRD(LocalReport localReport, string paraValue)
        {
            // Builds the 还入 bill report with the flow of drillToSPJRD. It uses LoadSPHRDByID, the
            // 还入日期 date column, DataSetSPHRD and its own error code.
            string errMsg = "";
            DataSet aDataSet = new DataSet();
            bool getData = false;
            bool isMember = false;
            if (ClassReport.LoadSPHRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref errMsg))
            {
                if (errMsg == "")
                {
                    getData = true;
                    ReportParameter[] ap = new ReportParameter[15];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                    ap[1] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["还入日期"].ToString());
                    ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    ap[3] = new ReportParameter("往来单位名称", aDataSet.Tables[0].Rows[0]["债务人"].ToString());
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errMsg) && FormMain.MemberBaseInfo.Load(ref errMsg))//先将供应商加载完，在从供应商中找相应的供应商的资料
                    {
                        DataRow[] tempDR = null;
                        if (aDataSet.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            isMember = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (!isMember)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMember)
                            {
                                string tel = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["手机电话"].ToString();
                                }
                                ap[4] = new ReportParameter("往来单位电话", tel);
                            }
                            else
                            {
                                if (tempDR[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ap[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    ap[4] = new ReportParameter("往来单位电话", tempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ap[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                ap[5] = new ReportParameter("往来单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ap[4] = new ReportParameter("往来单位电话", "");
                            ap[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        ap[4] = new ReportParameter("往来单位电话", "");
                        ap[5] = new ReportParameter("往来单位地址", "");
                    }
                    string sum = aDataSet.Tables[0].Rows[0]["总金额"].ToString();
                    // The same amount rule as the other three lending helpers applies: words and
                    // MoneyFormat for a valid number, otherwise blank words and 0.00.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(sum))
                    {
                        ap[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(sum));
                        ap[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(sum));
                    }
                    else
                    {
                        ap[6] = new ReportParameter("金额大写", "");
                        ap[7] = new ReportParameter("金额", "0.00");
                    }

                    ap[8] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[12] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["经手人"].ToString());
                    ap[13] = new ReportParameter("单号", paraValue);
                    ap[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(ap);

                    #region 生成新的报表数据
                    DataSetSPHRD aDataSetSPHRD = new DataSetSPHRD();
                    // Items are copied by column name only when row 0 carries 商品内码.
                    if (aDataSet.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow dr = aDataSetSPHRD.Tables[0].NewRow();
                            for (int j = 0; j < aDataSetSPHRD.Tables[0].Columns.Count; j++)
                            {
                                dr[aDataSetSPHRD.Tables[0].Columns[j].ColumnName] = aDataSet.Tables[0].Rows[i][aDataSetSPHRD.Tables[0].Columns[j].ColumnName];
                            }
                            aDataSetSPHRD.Tables[0].Rows.Add(dr);
                        }
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", aDataSetSPHRD.Tables[0]));
                    #endregion
                }
            }

            if (!getData)
            {
                ReportParameter[] ap = new ReportParameter[15];
                ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ap[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                ap[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                ap[3] = new ReportParameter("往来单位名称", "");
                ap[4] = new ReportParameter("往来单位电话", "");
                ap[5] = new ReportParameter("往来单位地址", "");
                ap[6] = new ReportParameter("金额大写", "");
                ap[7] = new ReportParameter("金额", "0.00");
                ap[8] = new ReportParameter("备注", "");
                ap[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ap[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ap[11] = new ReportParameter("制单人", aUserInfo.StaffName);
                ap[12] = new ReportParameter("经手人", "");
                ap[13] = new ReportParameter("单号", paraValue);
                ap[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(ap);

                DataSetSPHRD aDataSetSPHRD = new DataSetSPHRD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", aDataSetSPHRD.Tables[0]));
                MessageBox.Show(this, "错误代码：0712121604，加载详细信息失败。\n" + errMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // Builds the sale or sale-return bill report. Unlike the other helpers there is no
            // getData flag. A failed load only shows the error and attaches nothing. A load with
            // no rows fills a blank 23-parameter set and an empty DataSetXSD table, then warns.
            string sErrorMessage = "";
            //查询客户管理端的销售单
            DataSet aDataSet = new DataSet();
            bool isMember = false;
            if (ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref aDataSet, ref sErrorMessage))
            {
                if (aDataSet.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] ap = new ReportParameter[23];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ap[1] = new ReportParameter("开单日期", aDataSet.Tables[0].Rows[0]["销售日期"].ToString());
                    ap[2] = new ReportParameter("收款账户", aDataSet.Tables[0].Rows[0]["货款收款账户"].ToString());
                    ap[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    ap[4] = new ReportParameter("出货仓库", aDataSet.Tables[0].Rows[0]["仓库"].ToString());
                    ap[5] = new ReportParameter("购货单位名称", aDataSet.Tables[0].Rows[0]["顾客"].ToString());
                    // sErrorMessage is cleared so the list loads below start from an empty
                    // message. A failure there only blanks the buyer's phone and address.
                    sErrorMessage = "";
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref sErrorMessage) && FormMain.MemberBaseInfo.Load(ref sErrorMessage))
                    {
                        DataRow[] tempDR = null;
                        // The buyer in 顾客 is treated as a member when it has 8 or more characters
                        // and passes IsValidNumber; otherwise it is looked up in the bargainer
                        // list.
                        if (aDataSet.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            isMember = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["顾客"].ToString() + "'");
                        }
                        if (!isMember)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + aDataSet.Tables[0].Rows[0]["顾客"].ToString() + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMember)
                            {
                                string tel = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tel = tel + tempDR[0]["手机电话"].ToString();
                                }
                                ap[6] = new ReportParameter("购货单位电话", tel);
                            }
                            else
                            {
                                if (tempDR[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ap[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    ap[6] = new ReportParameter("购货单位电话", tempDR[0]["联系电话"].ToString());
                                }
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ap[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                ap[7] = new ReportParameter("购货单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ap[6] = new ReportParameter("购货单位电话", "");
                            ap[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        ap[6] = new ReportParameter("购货单位电话", "");
                        ap[7] = new ReportParameter("购货单位地址", "");
                    }
                    // Words and amount are produced only for a numeric 总金额 text. Otherwise the
                    // words are empty and 金额 is 0.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(aDataSet.Tables[0].Rows[0]["总金额"].ToString()))//如果是数字串
                    {
                        ap[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(aDataSet.Tables[0].Rows[0]["总金额"].ToString()));
                        if (aDataSet.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            ap[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            ap[9] = new ReportParameter("金额", aDataSet.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        ap[8] = new ReportParameter("金额大写", "");
                        ap[9] = new ReportParameter("金额", "0");
                    }
                    string js = "";
                    string fze = "";
                    string zfe = "";
                    if (aDataSet.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (aDataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            fze = aDataSet.Tables[0].Rows[0]["总金额"].ToString().Substring(1, aDataSet.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            fze = aDataSet.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        fze = ClassLibraryCommon.Money.getMoneyFormatString(fze);
                    }
                    if (aDataSet.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (aDataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            zfe = aDataSet.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, aDataSet.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            zfe = aDataSet.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        zfe = ClassLibraryCommon.Money.getMoneyFormatString(zfe);
                    }
                    // Empty magnitudes count as 0, so a missing 总金额 or 收款金额 still parses. Example:
                    // a sale with 总金额 1000 and 收款金额 800 reads 实收货款: 800 未收货款: 200. A 退货 bill uses
                    // 实付, 未付 and 多付 instead. A zero difference reads 已结清.
                    decimal aDecimal = decimal.Parse(fze == "" ? "0" : fze) - decimal.Parse(zfe == "" ? "0" : zfe);
                    if (aDataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (aDecimal == 0)
                        {
                            js = "已结清";
                        }
                        else if (aDecimal > 0)
                        {
                            js = "实付货款: " + zfe + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                        }
                        else
                        {
                            aDecimal = aDecimal * -1;
                            js = "实付货款: " + zfe + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                        }
                    }
                    else
                    {
                        if (aDecimal == 0)
                        {
                            js = "已结清";
                        }
                        else if (aDecimal > 0)
                        {
                            js = "实收货款: " + zfe + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                        }
                        else
                        {
                            aDecimal = aDecimal * -1;
                            js = "实收货款: " + zfe + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(aDecimal.ToString());
                        }
                    }
                    ap[10] = new ReportParameter("结算状态", js);
                    ap[11] = new ReportParameter("备注", aDataSet.Tables[0].Rows[0]["备注"].ToString());
                    ap[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo1 = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[14] = new ReportParameter("制单人", aUserInfo1.StaffName);
                    ap[15] = new ReportParameter("经手人", aDataSet.Tables[0].Rows[0]["收款员"].ToString());
                    // 退货 switches the labels to (退货), 付款 for the account and 入库 for the warehouse
                    // direction. The discount text is left empty and computed only for sales.
                    if (aDataSet.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        ap[16] = new ReportParameter("单类型", "(退货)");
                        ap[17] = new ReportParameter("单号类型", "退货");
                        ap[18] = new ReportParameter("单号", paraValue);
                        ap[19] = new ReportParameter("账户类型", "付款");
                        ap[20] = new ReportParameter("仓库类型", "入库");
                        ap[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        ap[16] = new ReportParameter("单类型", "");
                        ap[17] = new ReportParameter("单号类型", "销售");
                        ap[18] = new ReportParameter("单号", paraValue);
                        ap[19] = new ReportParameter("账户类型", "收款");
                        ap[20] = new ReportParameter("仓库类型", "出库");
                        decimal lszj = new decimal(0);
                        decimal xssl = new decimal(0);
                        decimal yjzj = new decimal(0);
                        for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                        {
                            if (aDataSet.Tables[0].Rows[i]["零售价"] != System.DBNull.Value)
                            {
                                lszj = decimal.Parse(aDataSet.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                lszj = new decimal(0);
                            }
                            if (aDataSet.Tables[0].Rows[i]["销售数量"] != System.DBNull.Value)
                            {
                                xssl = decimal.Parse(aDataSet.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                xssl = new decimal(0);
                            }
                            // The list-price total adds 零售价 × 销售数量 over all rows, with DBNull
                            // counting as 0. The discount is the bill total × 10 / list total,
                            // formatted with #.#. For example, 850 against 1000 gives 8.5, printed
                            // 商品总折扣：8.5折. A zero list total prints 商品原价无效 instead of dividing.
                            yjzj = yjzj + lszj * xssl;
                        }
                        string exin = "";
                        if (yjzj == 0)
                        {
                            exin = "商品原价无效";
                        }
                        else
                        {
                            decimal exdc = decimal.Parse(fze == "" ? "0" : fze) * 10 / yjzj;
                            exin = "商品总折扣：" + exdc.ToString("#.#") + "折";
                        }
                        ap[21] = new ReportParameter("折扣信息", exin);
                    }
                    // 表尾 takes FormMain.ReportTailMessage as footer text, in both the filled and
                    // the placeholder report.
                    ap[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(ap);
                    DataSetXSD tempXSD = new DataSetXSD();
                    for (int i = 0; i < aDataSet.Tables[0].Rows.Count; i++)
                    {
                        DataRow aDataRow = tempXSD.Tables[0].NewRow();
                        aDataRow["用户编号"] = aDataSet.Tables[0].Rows[i]["用户编号"];
                        aDataRow["销售单编号"] = aDataSet.Tables[0].Rows[i]["销售单编号"];
                        // A DBNull line number is stored as 0. Every other item field is copied by
                        // name, so each named column must exist in the loaded table.
                        if (aDataSet.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            aDataRow["单内序号"] = aDataSet.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            aDataRow["单内序号"] = 0;
                        }
                        aDataRow["商品名称"] = aDataSet.Tables[0].Rows[i]["商品名称"];
                        aDataRow["计量单位"] = aDataSet.Tables[0].Rows[i]["计量单位"];
                        aDataRow["销售单价"] = aDataSet.Tables[0].Rows[i]["销售单价"];
                        aDataRow["销售数量"] = aDataSet.Tables[0].Rows[i]["销售数量"];
                        aDataRow["金额"] = aDataSet.Tables[0].Rows[i]["金额"];
                        aDataRow["备注"] = aDataSet.Tables[0].Rows[i]["备注"];
                        tempXSD.Tables[0].Rows.Add(aDataRow);
                    }
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempXSD.Tables[0]));
                }
                else
                {
                    ReportParameter[] ap = new ReportParameter[23];
                    ap[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ap[1] = new ReportParameter("开单日期", "");
                    ap[2] = new ReportParameter("收款账户", "");
                    ap[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    ap[4] = new ReportParameter("出货仓库", "");
                    ap[5] = new ReportParameter("购货单位名称", "");
                    ap[6] = new ReportParameter("购货单位电话", "");
                    ap[7] = new ReportParameter("购货单位地址", "");
                    ap[8] = new ReportParameter("金额大写", "");
                    ap[9] = new ReportParameter("金额", "0");
                    ap[10] = new ReportParameter("结算状态", "");
                    ap[11] = new ReportParameter("备注", "");
                    ap[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ap[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ap[14] = new ReportParameter("制单人", aUserInfo.StaffName);
                    ap[15] = new ReportParameter("经手人", "");
                    ap[16] = new ReportParameter("单类型", "");
                    ap[17] = new ReportParameter("单号类型", "销售");
                    ap[18] = new ReportParameter("单号", paraValue);
                    ap[19] = new ReportParameter("账户类型", "收款");
                    ap[20] = new ReportParameter("仓库类型", "出库");
                    ap[21] = new ReportParameter("折扣信息", "");
                    ap[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(ap);
                    DataSetXSD tempXSD = new DataSetXSD();
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempXSD.Tables[0]));
                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + sErrorMessage, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
        #region send into application
        private void button1_Click(object sender, System.EventArgs e)
        {
            // Runs the summary query and puts the drill level back to 0.
            grade = 0;
            // Reset discards the viewer's current report, which after a drillthrough may be a
            // child report. The lines below then rebuild the binding the designer first set up:
            // the binding source over dataSetStorageSum's 库存汇总表 table, the source name
            // DataSetStorageSum_库存汇总表, and the embedded ReportStorage.rdlc.
            reportViewer.Reset();
            //
            // reportViewer
            //
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageSum)).BeginInit();
            this.SuspendLayout();

            this.库存汇总表BindingSource.DataMember = "库存汇总表";
            this.库存汇总表BindingSource.DataSource = this.dataSetStorageSum;
            // 
            // dataSetStorageSum
            // 
            this.dataSetStorageSum.DataSetName = "DataSetStorageSuml";
            this.dataSetStorageSum.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            reportDataSource1.Name = "DataSetStorageSum_库存汇总表";
            reportDataSource1.Value = this.库存汇总表BindingSource;
            // The source name must match the dataset name in ReportStorage.rdlc. Its value is the
            // binding source, not a table, so pointing the binding source at a new DataSet later
            // changes the report's data.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorage.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageSum)).EndInit();
            this.ResumeLayout(false);
            // Enabling the viewer here is what lets btnprint_Click print. It stays enabled even
            // when the range check below returns early.
            reportViewer.Enabled = true;
            // 
            // 设置表头
            // 
            ReportParameter[] ap = new ReportParameter[5];//设置报表的表头
            ap[0] = new ReportParameter("商品类别", "");
            ap[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo aUserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ap[2] = new ReportParameter("操作员", aUserInfo.StaffName);
            string rezt = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期："
                        + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            ap[3] = new ReportParameter("日期段", rezt);
            ap[4] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(ap);
            #region//插入数据
            string sErrorMessage="";
            DateTime dt1;
            DateTime dt2;
            dt1 = DT1.Value;
            dt2 = DT2.Value;
            // As in the drillthrough branches, the end is midnight after DT2's day, so DT2's whole
            // day is included.
            dt2 = dt2.Date.AddDays(1);
            if (dt2 < dt1)
            {
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            aClassWaitMessage.Show();
            // LoadStorageSum fills DS0 for the range and for the warehouse text in CB1, which is
            // 全部仓库 or a warehouse name.
            if (ClassLibraryOperation.Report.ClassReport.LoadStorageSum(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt1, dt2, ref DS0, CB1.Text.Trim(), ref sErrorMessage))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    // The local tempDS hides the field of the same name; the field is not touched
                    // here. Only the typed DataSetStorageSum schema is taken from it through
                    // Clone.
                    DataSetStorageSum tempDS = new DataSetStorageSum();
                    DS = (DataSetStorageSum)tempDS.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow aDataRow = DS.Tables[0].NewRow();
                        // Columns are copied by name with renames: 期初数量 and 期初金额 become 上期结存, and
                        // 期末数量 and 期末金额 become 本期结存. The 本期发出 and 本期收入 pairs pass through
                        // unchanged. 业务发生日期 and 票据编号 are set to DBNull on every summary row.
                        aDataRow["商品类别"] = DS0.Tables[0].Rows[i]["商品类别"];
                        aDataRow["商品名称"] = DS0.Tables[0].Rows[i]["商品名称"];
                        aDataRow["业务发生日期"] = System.DBNull.Value;
                        aDataRow["业务分类"] = DS0.Tables[0].Rows[i]["业务分类"];
                        aDataRow["票据编号"] = System.DBNull.Value;
                        aDataRow["计量单位"] = DS0.Tables[0].Rows[i]["计量单位"];
                        aDataRow["上期结存数量"] = DS0.Tables[0].Rows[i]["期初数量"];
                        aDataRow["上期结存金额"] = DS0.Tables[0].Rows[i]["期初金额"];
                        aDataRow["本期发出数量"] = DS0.Tables[0].Rows[i]["本期发出数量"];//出库方向
                        aDataRow["本期发出金额"] = DS0.Tables[0].Rows[i]["本期发出金额"];
                        aDataRow["本期收入数量"] = DS0.Tables[0].Rows[i]["本期收入数量"];//入库方向
                        aDataRow["本期收入金额"] = DS0.Tables[0].Rows[i]["本期收入金额"];
                        aDataRow["本期结存数量"] = DS0.Tables[0].Rows[i]["期末数量"];
                        aDataRow["本期结存金额"] = DS0.Tables[0].Rows[i]["期末金额"];
                        aDataRow["商品类别编号"] = DS0.Tables[0].Rows[i]["商品类别编号"];
                        DS.Tables[0].Rows.Add(aDataRow);
                    }
                    // dataSetStorageSum is replaced by a copy of DS, while 库存汇总表BindingSource
                    // still refers to the previous object. It is pointed at the new one before
                    // RefreshReport; otherwise the report would keep showing the old data.
                    dataSetStorageSum = (DataSetStorageSum)DS.Copy();
                    this.库存汇总表BindingSource.DataSource = this.dataSetStorageSum;
                    reportViewer.RefreshReport();
                    aClassWaitMessage.Hide();
                }
                else
                {
                    aClassWaitMessage.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                aClassWaitMessage.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, sErrorMessage, "装载库存汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            #endregion
            // The summary uses the 1010-pixel width, re-centered, with the controls placed again
            // by setposition.
            reportViewer.Width = 1010;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;//居中
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // The body runs only on the first activation. FirstActived is cleared at once, so
            // later activations skip it and FormStockPrint_Resize starts holding the form width.
            if (FirstActived == true)
            {
                string sErrorMessage = "";
                FirstActived = false;
                ClassWaitMessage aClassWaitMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                // Refresh paints the form before the wait message is shown over it.
                this.Refresh();
                aClassWaitMessage.Show();
                // Loads the shared supplier list that the purchase bill branch searches. A failure
                // hides the wait message and warns, but the warehouse list is still loaded
                // afterwards.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref sErrorMessage))
                {
                    aClassWaitMessage.Hide();
                    MessageBox.Show(this, sErrorMessage, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                LoadWarehouseList();
                // Replaces the first entry filled by FillComboBox with 全部仓库 and selects it; that
                // text is what the loaders receive as the warehouse filter. When the list failed to
                // load, CB1 holds no item and 全部仓库 is only added.
                if (CB1.Items.Count > 0)
                    CB1.Items.RemoveAt(0);
                CB1.Items.Insert(0, "全部仓库");
                CB1.SelectedIndex = 0;
                aClassWaitMessage.Hide();
            }
        }
        //初始化仓库/店铺列表
        private void LoadWarehouseList()
        {
            // FillComboBox fills CB1 from the shared FormMain.Warehouse list only after Load
            // succeeds. On failure the error code text is appended to the loader's message and
            // shown, and CB1 keeps no items from this call.
            string sErrorMessage = "";
            if (FormMain.Warehouse.Load(ref sErrorMessage))
            {
                FormMain.Warehouse.FillComboBox(ref CB1);
            }
            else
            {
                sErrorMessage = sErrorMessage + "错误代码：0701311637。" + "装载店铺/仓库信息列表失败。\n";
                System.Windows.Forms.MessageBox.Show(this, sErrorMessage, "装载店铺/仓库信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            // Alt+R matches the &R mnemonic in 查看&R, the button that runs the summary query.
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
            // button1 sits in the filter row at Top 32, but MouseY stays relative to the button.
            // Its tip is therefore placed at the same height above the form's top as the upper
            // row's tips for the same pointer offset.
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        #endregion
    }
}
