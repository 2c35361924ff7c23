/*
 * Queries a stock-quantity summary for a date range and warehouse, and shows it in a ReportViewer
 * local report. The user can drill through to one product's movement lines, and from there to the
 * source slip behind a line. Load sets a default month range and the summary header. The first
 * Activated fills the supplier list and the warehouse combo. button1_Click resets the viewer,
 * rebinds the summary dataset, sets parameters, checks the range, loads rows through ClassReport
 * and copies them into the typed DataSet behind the BindingSource. The Drillthrough handler reads
 * the target report's declared parameters, picks a loader per level or movement type, and binds
 * typed tables, while grade and currentReport carry the level that Back, Resize and printing read.
 */
using System;
using System.Drawing;
using System.Data;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using ClassLibraryCommon;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// Inventory quantity summary form with two levels of drill-down. grade holds the level on
    /// screen: 0 is the summary, 1 a product's movement detail, 2 a single source document.
    /// currentReport labels the same level for the resize and back logic, so any change to one has
    /// to keep the other in step.
    /// </summary>
    public class FormStorageNumberPrint : Form
    {
        #region 变量定义
        /// <summary>
        /// Rows picked from a loaded DataSet for the product or slip being drilled into. Every
        /// drill branch reuses this field.
        /// </summary>
        DataRow[] tempDRS;
        /// <summary>
        /// Kept in fields so the tables bound to a drill-through report stay referenced after the
        /// handler returns. Slot 0 holds the product detail table and slot 1 the document line
        /// table.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];

        /// <summary>
        /// Load targets passed by ref to the ClassReport loaders. DS0 takes the summary, DS1
        /// product detail and purchase slips, DS2 sales, DS3 transfers, DS4 combine/split, DS6
        /// gain/loss, DS7 POS slips and DS8 gift slips. Each is refilled whenever its branch runs.
        /// </summary>
        DataSet DS0 = new DataSet();
        DataSet DS1 = new DataSet();
        DataSet DS2 = new DataSet();
        DataSet DS3 = new DataSet();
        DataSet DS4 = new DataSet();
        DataSet DS5 = new DataSet();
        DataSet DS6 = new DataSet();
        DataSet DS7 = new DataSet();
        DataSet DS8 = new DataSet();
        /// <summary>
        /// Typed copy built from DS0's rows, whose Copy() is bound to the summary report.
        /// </summary>
        DataSet DS = new DataSet(); //库存汇总

        /// <summary>
        /// 0 for the summary, 1 for product detail, 2 for a document slip. It is set by
        /// button1_Click and the drillthrough handler, lowered by Back, and read by btnprint_Click
        /// to pick the print call.
        /// </summary>
        int grade;

        /// <summary>
        /// Pointer position used to place the key tip: X in form coordinates, Y relative to the
        /// hovered button.
        /// </summary>
        int MouseX;
        int MouseY;

        /// <summary>
        /// Gates the one-time list loading in the Activated handler, which runs on every
        /// activation.
        /// </summary>
        bool FirstActived = true;
        bool FirstActive = true;

        /// <summary>
        /// Label for the report level on screen. Resize widens the form to 1020 for 库存数量明细 and
        /// POS端销售单. Back toggles the label between 库存数量明细 and 库存数量汇总.
        /// </summary>
        string currentReport = "库存数量汇总";
        /// <summary>
        /// Set to true once a POS slip's lines are bound to the target report. It is reset to false
        /// when the slip branch finishes laying out the viewer.
        /// </summary>
        bool isPOS=false;
        #endregion

        #region 控件定义
        /// <summary>
        /// Designer container. The BindingSource is created inside it, so Dispose releases the
        /// binding source through this container.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Typed DataSet that the summary BindingSource points at. After each successful query,
        /// button1_Click replaces this field with a filled copy and repoints the BindingSource at
        /// the new instance.
        /// </summary>
        private DataSetStorageSum dataSetStorageSum;
        /// <summary>
        /// This binding source is the Value of the summary ReportDataSource. The report therefore
        /// reads whichever DataSet the binding source currently points to, which lets a query swap
        /// the rows without rebuilding the data source.
        /// </summary>
        private System.Windows.Forms.BindingSource 库存汇总表BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        /// <summary>
        /// Warehouse filter list. Its trimmed Text goes to the summary and product-detail loaders.
        /// The Activated handler makes 全部仓库 its first entry.
        /// </summary>
        private System.Windows.Forms.ComboBox CB1;
        #endregion

        #region 按钮和控件响应事件
        /// <summary>
        /// Shows a fixed notice. This is the only action behind the 帮助&amp;H button.
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// Closes the form. The button's 关闭&amp;Q mnemonic also reaches this handler through Alt+Q.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The tip label belongs to the form, so X is moved from button to form coordinates by
        /// adding the button's Left. Y stays relative to the button. With buttons at Top 4, a tip
        /// placed at Y + 20 lands 16 px below the pointer.
        /// </summary>
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Shows the Alt shortcut that the button's &amp; mnemonic provides, 20 px right of and
        /// below the pointer.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        /// <summary>
        /// The key tip is one label shared by every button. Leaving any button hides it, whatever
        /// text the last hover gave it.
        /// </summary>
        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Uses the MouseX and MouseY that buttonHelp_MouseMove last stored. The tip is placed 20
        /// px right of and below the pointer and names the Alt+H shortcut of 帮助&amp;H.
        /// </summary>
        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip, the same way leaving the print button does.
        /// </summary>
        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Converts the pointer X from button coordinates to form coordinates by adding the help
        /// button's Left, as the print button handler does. Y stays relative to the button.
        /// </summary>
        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// The offset that buttonClose_MouseMove stored puts this tip to the left of the pointer,
        /// not to the right.
        /// </summary>
        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Hides the shared tip once the pointer leaves the close button.
        /// </summary>
        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The close button is the rightmost control. Taking 64 px off X makes the tip start 44
            // px left of the pointer instead of 20 px right of it, pulling it in from the right
            // edge.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }

        /// <summary>
        /// Lays out the toolbar and filter row against the viewer's current bounds. Close, help and
        /// print are right-aligned to the viewer's right edge with 6 px gaps. The date pickers,
        /// warehouse list and query button run left-aligned from the viewer's left edge. Call this
        /// after any change to reportViewer.Left or Width, or the controls stay where the previous
        /// width put them.
        /// </summary>
        private void setposition()
        {
            // The close button's right edge is lined up with the viewer's right edge: viewer Left
            // plus viewer Width minus the button width. Example: a viewer at Left 5 and 1010 wide,
            // with the 88 px button, puts close at 927.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            // Each toolbar button sits one button width plus 6 px to the left of the one before
            // it. Continuing the example, help lands at 927 − 88 − 6 = 833 and print at 833 − 94 =
            // 739.
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            // Both labels sit at Top 37 while the pickers and button1 sit at 32. label2 copies
            // label1's Top, so moving label1 moves both.
            label1.Top = 37;
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 32;
            // Each control in the filter row starts 6 px after the right edge of the one before
            // it. Widening any one of them pushes every control after it to the right.
            DT1.Left = label1.Left + label1.Width + 6;

            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;

            // CB1 sits at Top 33, one pixel lower than the pickers and the query button.
            CB1.Left = DT2.Left + DT2.Width + 6;
            CB1.Top = 33;

            // The query button closes the filter row, 6 px after the warehouse list.
            button1.Left = CB1.Left + CB1.Width + 6;
            button1.Top = 32;

        }

        /// <summary>
        /// With KeyPreview set in Load, the form sees keys before the focused control. Enter is
        /// therefore turned into Tab and moves focus to the next control in tab order.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // e.Handled is not set, so after the form's preview the focused control also receives
            // the Enter key. SendKeys queues the Tab to the active window.
            if (e.KeyCode == Keys.Enter) SendKeys.Send("{TAB}");
        }

        #endregion

        /// <summary>
        /// The viewer starts 750 wide and centred, 60 px from the top to clear the two control
        /// rows. It is 98 px shorter than the form, which leaves 38 px of the form's outer height
        /// below it. Example: a form 800 wide puts the viewer at Left 25.
        /// </summary>
        public FormStorageNumberPrint()
        {
            InitializeComponent();
            // Replaces the designer's Text with the report title shown in the caption.
            this.Text = "库存数量汇总表";
            reportViewer.Width = 750;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            // The toolbar positions are computed from the viewer bounds set just above, so this
            // call has to follow them.
            setposition();
        }

        /// <summary>
        /// ReportViewer's Back returns to the parent report with that report's own data, so this
        /// handler only restores currentReport, grade and widths. From 库存数量明细 it goes back to the
        /// summary. From any slip it goes back to the detail and forces the form to 1020. Example:
        /// a slip at grade 2, then Back, gives grade 1 with a 1010 viewer in a 1020 form. Back
        /// again gives grade 0 with a 750 viewer.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            if (currentReport == "库存数量明细")
            {
                currentReport = "库存数量汇总";
            }
            else
            {
                currentReport = "库存数量明细";
                // Setting Width raises Resize. With currentReport now 库存数量明细 and the form in
                // Normal state, that handler keeps 1020 and re-centres the viewer at its old
                // width. The lines below then centre it again at the new width.
                this.Width = 1020;
            }
            // grade is lowered before the width test below. The test therefore sees the level
            // being returned to, not the one being left.
            grade--;

            // Only a return to the product detail widens the viewer. A return to the summary
            // restores 750.
            if (grade == 1)
            {
                reportViewer.Width = 1010;
                this.Width = 1020;
            }
            else
            {
                reportViewer.Width = 750;
            }

            // The viewer is centred as (form width − viewer width) / 2. For a 1020 form with a
            // 1010 viewer, that gives Left 5.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            // Top and Height are set again so that a Back after a resize still fills the area
            // below the two control rows.
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        /// <summary>
        /// Defaults the range to the whole current month and fills the summary report's header
        /// parameters. The viewer stays disabled until the first query, which keeps the print
        /// button idle until then.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            KeyPreview = true;//拦截回车键 

            // Set to true on each load.
            FirstActive = true;

            // Y and M are read from the clock once, at load. A later change of month does not move
            // the pickers.
            int Y, M;
            string fd;
            DateTime dt1;

            // The start is the first day of this month. The end is found as the day before the
            // first of next month, so month lengths and leap years need no table. In month 12, the
            // next month wraps to 1 and the year moves up by one, which makes the end the 31st of
            // December.
            Y = DateTime.Now.Year;
            M = DateTime.Now.Month;
            // Pads the year to four digits and the month to two, so month 3 gives …/03/01.
            // DateTime.Parse then reads the text with the current culture.
            fd = Y.ToString("0000") + "/" + M.ToString("00") + "/01";
            dt1 = DateTime.Parse(fd);
            DT1.Value = dt1;
            int M2 = M + 1;
            if (M2 > 12)
            {
                M2 = 1;
                Y++;
            }
            string fd2 = Y.ToString("0000") + "/" + M2.ToString("00") + "/01";
            DateTime dt2 = DateTime.Parse(fd2);
            // The invariant culture's calendar is Gregorian, so AddDays(-1) steps back exactly one
            // day whatever the user's culture.
            System.Globalization.Calendar cal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DT2.Value = cal.AddDays(dt2, -1);

            
            // btnprint_Click ignores clicks while the viewer is disabled. button1_Click enables
            // it.
            reportViewer.Enabled = false;

            // Parameters are matched by name, so array order does not matter; para[0] is simply
            // filled last. Each name must exist in ReportStorageNum.rdlc.
            ReportParameter[] para;
            // Four slots, one per header parameter that the summary report is given here and again
            // in button1_Click.
            para = new ReportParameter[4];

            para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The user info string is parsed into ClassUserInfo, and only StaffName is used. The
            // same parse is repeated wherever 操作员 or 制单人 is set.
            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[2] = new ReportParameter("操作员", ui.StaffName);

            // Month and day are written without zero padding, e.g. 3 and 5 rather than 03 and 05.
            // The print date here and in every drill-down uses the same format.
            string dts;
            dts = "起始日期："
                + DT1.Value.Year.ToString()
                + "-"
                + DT1.Value.Month.ToString()
                + "-"
                + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString()
                + "-"
                + DT2.Value.Month.ToString()
                + "-"
                + DT2.Value.Day.ToString();

            para[3] = new ReportParameter("日期段", dts);
            para[0] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                        + "-"
                                        + DateTime.Today.Month.ToString() 
                                        + "-"
                                        + DateTime.Today.Day.ToString());

            // The designer binds the summary to the still-empty dataSetStorageSum, so this first
            // render shows the header with no rows until a query runs.
            reportViewer.LocalReport.SetParameters(para);

            // RefreshReport renders the header with the parameters just set. Because the viewer is
            // disabled, the user cannot scroll or drill in this first render.
            reportViewer.RefreshReport();
        }
        
        /// <summary>
        /// Printing goes through PrintReport because the viewer's own print button is hidden. The
        /// summary (grade 0) uses the overload with an extra 0. Detail and slip reports use the
        /// one-argument call.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // The viewer is disabled only from Load until the first query. After that, a click
            // prints whatever level is on screen.
            if(reportViewer.Enabled==true)
            {
                // A new PrintReport is created on every click. The form keeps no printer state
                // between prints.
                ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
                // grade, not currentReport, chooses the overload. Any level other than 0 goes to
                // the one-argument call.
                if(grade!=0)
                {
                    pr.printReport(reportViewer.LocalReport);
                }
                else
                {
                    pr.printReport(reportViewer.LocalReport,0);
                }
            }
        }

        /// <summary>
        /// Setting Width inside Resize raises Resize once more. The second pass finds the width
        /// already 1020 and changes nothing, so the calls do not loop. Every size change then
        /// re-centres the viewer and lays out the toolbar.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Only the two wide labels force a 1020 width, and only when the window is in Normal
            // state. Maximized and minimized windows keep their size.
            switch(currentReport)
            {
                case "POS端销售单":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                case "库存数量明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                // The summary and the 管理端销售单 label leave the width to the user.
                default:
                break;
            }

            // Example: a 1020 form with the 750 viewer gives Left (1020 − 750) / 2 = 135.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        //跳转报表
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // Handles drill-through from the summary to a product's detail, and from the detail to
            // a source document. e.Report is the target report. Its parameters and data sources
            // have to be supplied here, before it renders. The parent report keeps its own data
            // for the Back button. The level reached is read from the parameter names the target
            // report declares, not from the parent.
            string paraValue="";//单件ID
            string paraValue1="";//单类型
            // The ClassReport loaders fill this through ref. On a failed load its text becomes the
            // message body.
            string errCode="";//错误代码

            // In local processing mode the drill-through target is a LocalReport. Parameters and
            // data sources set on it here are what it renders with.
            LocalReport localReport = (LocalReport)e.Report;
            // The collection holds the target's declared parameters together with the values the
            // drillthrough action supplied.
            ReportParameterInfoCollection pis = localReport.GetParameters();
            // Created before the level is known. Each branch shows and hides it around its own
            // load.
            ClassWaitMessage waitMsg = new ClassWaitMessage("正在装载数据，请稍候......");

            // Every declared parameter is visited. A target declaring several of the names tested
            // below therefore runs each matching block, in declaration order.
            foreach (ReportParameterInfo pi in pis)
            {
                // Values[0] is the value the drillthrough action hands over: here, the product
                // name clicked in the summary.
                if (pi.Name == "商品名称")
                {
                    // grade 1 also makes btnprint_Click use the one-argument print call and Back
                    // return to the summary.
                    grade = 1;
                    paraValue = pi.Values[0] as string;

                    ReportParameter[] para;
                    // Five slots: the same four header values as the summary plus 商品名称, passed
                    // back to the target unchanged.
                    para = new ReportParameter[5];

                    para[0] = new ReportParameter("商品名称", paraValue);
                    para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[2] = new ReportParameter("操作员", ui.StaffName);

                    string dts;
                    dts = "起始日期："
                        + DT1.Value.Year.ToString()
                        + "-"
                        + DT1.Value.Month.ToString()
                        + "-"
                        + DT1.Value.Day.ToString()
                        + " 终止日期："
                        + DT2.Value.Year.ToString()
                        + "-"
                        + DT2.Value.Month.ToString()
                        + "-"
                        + DT2.Value.Day.ToString();

                    para[3] = new ReportParameter("日期段", dts);
                    para[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                            + "-"
                                            + DateTime.Today.Month.ToString()
                                            + "-"
                                            + DateTime.Today.Day.ToString());

                    // The parameters go to the target report taken from the event.
                    localReport.SetParameters(para);

                    // From here on, Resize pins the form at 1020 wide while it is in Normal state.
                    currentReport = "库存数量明细";
                }

                // A target declaring 单号 is a document slip. 单号 carries the slip number and 单类型 the
                // movement type that picks the branch below. If a report declared both 商品名称 and
                // 单号, grade would end up as whichever assignment the loop reaches last.
                if (pi.Name == "单号")
                {
                    grade = 2;
                    // The slip number takes over paraValue. Case 2 passes it to every slip loader
                    // and helper.
                    paraValue = pi.Values[0] as string;
                }

                if (pi.Name == "单类型")
                {
                    grade = 2;
                    // paraValue1 holds the movement type. It selects the inner switch branch and,
                    // for several slip types, becomes the printed 单类型.
                    paraValue1 = pi.Values[0] as string;
                }
            }

            // grade stays 0 when the target declares none of the three parameters, and nothing is
            // loaded.
            switch (grade)
            {
                case 0:
                    break;
                case 1:
                    {
                        DateTime dt1;
                        DateTime dt2;
                        // The range is read from the pickers as they are now, not as they were
                        // when the summary ran. Changing the dates before drilling therefore
                        // changes the detail rows.
                        dt1 = DT1.Value;
                        dt2 = DT2.Value;
                        // The end moves to midnight after the picked day, so a one-day range
                        // (start and end on the same day) passes the check, and the loader
                        // receives the midnight that closes that day. For example, start and end
                        // both on the 5th give dt2 = 00:00 on the 6th. Every drill branch repeats
                        // this same check.
                        dt2 = dt2.Date.AddDays(1);
                        if (dt2 < dt1)
                        {
                            reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The wait window stays up across the blocking load. Each of the three
                        // outcomes below hides it.
                        waitMsg.Show();
                        // The detail is loaded for the whole range and the chosen warehouse, and
                        // narrowed to the product in memory afterwards. The exclusive end computed
                        // above is passed as dt2.
                        if (ClassReport.LoadStorageDetailList(FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString,
                                dt1, dt2, ref DS1, CB1.Text.Trim(),
                                ref errCode))
                        {
                            // The filter compares 商品名称 for exact equality. Rows that DS1 holds for
                            // other products are left out.
                            tempDRS=DS1.Tables[0].Select("商品名称='"+paraValue+"'");
                            if (tempDRS.Length >= 0)
                            {
                                // This typed DataSet is created only so its schema can be cloned.
                                DataSetStorageChange dsStorageChange = new DataSetStorageChange();

                                // Clone copies only the schema of the typed DataSet, so tempDS[0]
                                // starts with the right columns and no rows.
                                tempDS[0] = dsStorageChange.Clone();

                                for (int i = 0; i < tempDRS.Length; i++)
                                {
                                    // NewRow gives a row shaped like the typed table, which the
                                    // loop below fills position by position.
                                    DataRow dr = tempDS[0].Tables[0].NewRow();

                                    // Columns are copied by position. The first N columns returned
                                    // by LoadStorageDetailList must line up, in order, with the N
                                    // columns of DataSetStorageChange's table, and there must be
                                    // at least N of them.
                                    for (int k = 0; k < tempDS[0].Tables[0].Columns.Count; k++)
                                    {
                                        dr[k] = tempDRS[i][k];
                                    }

                                    // Rows are added one at a time, in the order Select returned
                                    // them.
                                    tempDS[0].Tables[0].Rows.Add(dr);
                                }

                                // This name has to match the dataset name inside the target .rdlc,
                                // as with the summary data source.
                                localReport.DataSources.Add(new ReportDataSource("DataSetStorageChange_库存数量表", tempDS[0].Tables[0]));
                                waitMsg.Hide();
                            }
                            else
                            {
                                waitMsg.Hide();
                                reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            waitMsg.Hide();
                            reportViewer.LocalReport.DataSources.Clear();
                            MessageBox.Show(this, errCode, "装载库存明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The product detail is shown 1010 wide. Because currentReport is now
                        // 库存数量明细, Resize keeps the form at 1020.
                        reportViewer.Width = 1010;
                        // Example: a maximized form 1200 wide puts the 1010 viewer at Left (1200 −
                        // 1010) / 2 = 95.
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 60;
                        // The viewer is always 98 px shorter than the form's outer height. A 700
                        // px form gives a 602 px viewer.
                        reportViewer.Height = this.Height - 98;
                        setposition();
                        break;
                    }
                case 2:
                    {
                        // Every document slip is labelled 管理端销售单 for Resize and Back. The POS
                        // branch relabels it POS端销售单 so Resize keeps the form 1020 wide.
                        currentReport = "管理端销售单";
                        // A target that declares 单号 but no 单类型 leaves paraValue1 empty, and that
                        // case is sent to the gift-slip branch. The gift-slip parameters below
                        // include no 单类型.
                        if (paraValue1.Equals(""))
                        {
                            paraValue1 = "赠品出库";
                        }
                        // A movement type matching none of the case labels below leaves this
                        // switch with no parameters, no data and no message. Only the layout lines
                        // after the switch run.
                        switch (paraValue1)
                        {
                            // Purchases and returns to supplier share one slip layout. The rows
                            // loaded for the date range are narrowed to those whose 进货单编号 equals
                            // the slip number. Header values come from the first of them, and the
                            // lines from all of them.
                            case "进货入库":
                            case "退货出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    ReportParameter[] para;
                                    // All 19 parameter slots are filled on the found path. Each
                                    // name must exist in the slip report, because SetParameters
                                    // rejects a name the report does not define.
                                    para = new ReportParameter[19];
                                    waitMsg.Show();
                                    // DS1 is also the set the product-detail branch fills. Here it
                                    // receives the stock-in detail for the same exclusive range,
                                    // with no warehouse argument.
                                    if (ClassReport.LoadStockDetailt(FormMain.SystemParameter.ServerAddress,
                                            FormMain.SystemParameter.UserInfoString,
                                            dt1, dt2, ref DS1, ref errCode))
                                    {
                                        tempDRS = DS1.Tables[0].Select("进货单编号='" + paraValue + "'");
                                        // When no line carries this slip number, only a notice is
                                        // shown. The target then gets neither parameters nor a
                                        // data source.
                                        if (tempDRS.Length > 0)
                                        {
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //单类型
                                            para[1] = new ReportParameter("单类型", tempDRS[0]["业务类型"].ToString());
                                            //开单日期
                                            if (tempDRS[0][2].ToString() == "")
                                            {
                                                // Column 2 is printed as 开单日期. When it is empty, the
                                                // 进货日期 column is printed instead.
                                                para[2] = new ReportParameter("开单日期", tempDRS[0]["进货日期"].ToString());
                                            }
                                            else
                                            {
                                                // Non-empty column 2 text is printed as is.
                                                para[2] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                                            }
                                            //付款账户 aa
                                            para[3] = new ReportParameter("付款账户", tempDRS[0]["货款支出账户"].ToString());
                                            //打印日期
                                            para[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Month.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Day.ToString());
                                            //供货商名称
                                            para[5] = new ReportParameter("供货商名称", tempDRS[0]["供货商"].ToString());
                                            // Phone and address come from the supplier list loaded
                                            // on first activation. A supplier missing from that
                                            // list prints a blank phone and address.
                                            DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0]["供货商"] + "'");
                                            // Phone and address are read from the first supplier
                                            // row whose 往来单位名称 equals the slip's supplier.
                                            if (drs.Length > 0)
                                            {
                                                //供货商电话
                                                if (drs[0]["联系电话"] == DBNull.Value)
                                                {
                                                    para[6] = new ReportParameter("供货商电话", "");
                                                }
                                                else
                                                {
                                                    // A non-null phone is handed over through an as
                                                    // string conversion of the column value.
                                                    para[6] = new ReportParameter("供货商电话", drs[0]["联系电话"] as string);
                                                }
                                                //供货商地址
                                                if (drs[0]["邮政地址"] == DBNull.Value)
                                                {
                                                    para[7] = new ReportParameter("供货商地址", "");
                                                }
                                                else
                                                {
                                                    // The address is read the same way as the phone, as
                                                    // the column's string value when it is not null.
                                                    para[7] = new ReportParameter("供货商地址", drs[0]["邮政地址"] as string);
                                                }
                                            }
                                            else
                                            {
                                                //供货商电话
                                                para[6] = new ReportParameter("供货商电话", "");
                                                //供货商地址
                                                para[7] = new ReportParameter("供货商地址", "");
                                            }
                                            // The amount in words is written only when the total
                                            // reads as a number. Otherwise the words are blank and
                                            // the amount prints 0.
                                            if (ClassData.IsValidNumber(tempDRS[0]["总金额"].ToString()))
                                            {
                                                //金额大写
                                                para[8] = new ReportParameter("金额大写", Money.GetCnString(tempDRS[0]["总金额"].ToString()));
                                                //金额
                                                if (tempDRS[0]["总金额"] == DBNull.Value)
                                                {
                                                    para[9] = new ReportParameter("金额", "0");
                                                }
                                                else
                                                {
                                                    // The non-null total is printed as its column text,
                                                    // without the money formatting applied to the
                                                    // settlement figures.
                                                    para[9] = new ReportParameter("金额", tempDRS[0]["总金额"].ToString() as string);
                                                }
                                            }
                                            else
                                            {
                                                //金额大写
                                                para[8] = new ReportParameter("金额大写", "");
                                                //金额
                                                para[9] = new ReportParameter("金额", "0");
                                            }

                                            //结算状态
                                            string ss;//结算状态
                                            // se1 and se2 hold the total and the paid amount as
                                            // unsigned, formatted text, or an empty string when
                                            // the column is null.
                                            string se1;//金额
                                            string se2;//支出账户总金额
                                            ss = "";
                                            // Settlement compares absolute amounts. The leading
                                            // minus of 总金额 and 付款金额 is dropped, so a slip with
                                            // negative totals is judged the same way as one with
                                            // positive totals. Example: total -500.00 and paid
                                            // -300.00 give 500.00 − 300.00 = 200.00 still owed.
                                            // Total -500.00 and paid -500.00 give 0, which reads
                                            // as 已结算.
                                            if (tempDRS[0]["总金额"] != DBNull.Value)
                                            {
                                                // Only a leading minus is removed. Any other
                                                // characters in the text are left for
                                                // getMoneyFormatString.
                                                if (tempDRS[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                                                {
                                                    // Substring(1, Length − 1) keeps everything after
                                                    // the sign, so -500.00 becomes 500.00.
                                                    se1 = tempDRS[0]["总金额"].ToString().Substring(1, tempDRS[0]["总金额"].ToString().Length - 1);
                                                }
                                                else
                                                {
                                                    se1 = tempDRS[0]["总金额"].ToString();
                                                }
                                                // decimal.Parse reads this text back further down.
                                                // Whatever getMoneyFormatString returns must be text
                                                // decimal.Parse accepts, or the drill throws
                                                // FormatException.
                                                se1 = ClassLibraryCommon.Money.getMoneyFormatString(se1);
                                            }
                                            else
                                            {
                                                // An empty se1 counts as 0 in the subtraction below.
                                                se1 = "";
                                            }

                                            if (tempDRS[0]["付款金额"] != DBNull.Value)
                                            {
                                                // The paid amount goes through the same sign
                                                // stripping as the total.
                                                if (tempDRS[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                                                {
                                                    se2 = tempDRS[0]["付款金额"].ToString().Substring(1, tempDRS[0]["付款金额"].ToString().Length - 1);
                                                }
                                                else
                                                {
                                                    se2 = tempDRS[0]["付款金额"].ToString();
                                                }

                                                se2 = ClassLibraryCommon.Money.getMoneyFormatString(se2);
                                            }
                                            else
                                            {
                                                // A null payment counts as 0. A slip with no payment
                                                // recorded therefore shows its whole total as open.
                                                se2 = "";
                                            }

                                            decimal se4;

                                            // Example: a total of 800.00 and a payment of 300.00
                                            // give se4 = 500, which the wording below reports as
                                            // the open amount.
                                            se4 = (se1 == "" ? 0 : decimal.Parse(se1)) - (se2 == "" ? 0 : decimal.Parse(se2));

                                            // se4 is total minus paid. Zero means settled,
                                            // positive means an amount still open, and negative
                                            // means overpaid; a negative value is flipped to
                                            // positive for display. 进货 slips use pay wording
                                            // (实付/未付/多付). Every other business type uses receive
                                            // wording (已收/未收/多收).
                                            if (se4 == 0)//已结算
                                            {
                                                ss = "已结算";
                                            }
                                            else if (se4 > 0)//未支付
                                            {
                                                // The wording is chosen from the first row's 业务类型.
                                                // One type decides the text for the whole slip.
                                                if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                                {
                                                    // The paid part shows se2, the unsigned formatted
                                                    // payment. The open part formats se4 again through
                                                    // getMoneyFormatString.
                                                    ss = "实付货款: " + se2 + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                                else
                                                {
                                                    ss = "已收货款: " + se2 + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }

                                            }
                                            else//多付
                                            {
                                                // Flipping the sign prints the overpayment without a
                                                // minus: se4 = −200 becomes 200.
                                                se4 = se4 * (-1);
                                                if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                                {
                                                    ss = "实付货款: " + se2 + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                                else
                                                {
                                                    // The receive wording for overpayment uses 多收.
                                                    ss = "已收货款: " + se2 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                            }

                                            // The settlement text is a single string parameter.
                                            // The slip report prints whatever ss now holds.
                                            para[10] = new ReportParameter("结算状态", ss);
                                            //备注
                                            para[11] = new ReportParameter("备注", tempDRS[0]["备注"].ToString());
                                            //电话
                                            para[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            // The slip's 制单人 is the logged-in user, not a value
                                            // stored with the slip.
                                            para[14] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            if (tempDRS[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                                            {
                                                // A handler stored as 未知经手人 (after trimming) prints
                                                // blank. Any other value prints untrimmed, as
                                                // stored.
                                                para[15] = new ReportParameter("经手人", "");
                                            }
                                            else
                                            {
                                                para[15] = new ReportParameter("经手人", tempDRS[0]["经手人"].ToString());
                                            }
                                            //单号类型
                                            para[16] = new ReportParameter("单号类型", tempDRS[0]["业务类型"].ToString());
                                            //单号
                                            para[17] = new ReportParameter("单号", paraValue);
                                            //账户类型
                                            if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                                            {
                                                // Only 进货 rows get the pay label. Every other
                                                // business type loaded here gets 收款.
                                                para[18] = new ReportParameter("账户类型", "付款");
                                            }
                                            else
                                            {
                                                para[18] = new ReportParameter("账户类型", "收款");
                                            }

                                            // The parameters are set before the data source is
                                            // added. Both go to the target report, which renders
                                            // after this handler returns.
                                            localReport.SetParameters(para);

                                            // An empty typed DataSet is created only so its schema
                                            // can be cloned.
                                            DataSetJHD dsJHD = new DataSetJHD();

                                            // Lines are written into DataSetJHD's first ten
                                            // columns by position, read from the source by name.
                                            tempDS[1] = dsJHD.Clone();

                                            // tempDS[1] is replaced on every slip drill, and the
                                            // field then refers to the new slip's table.
                                            for (int i = 0; i < tempDRS.Length; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                // Every line repeats the user number and slip number
                                                // in its first two columns.
                                                dr[0] = tempDRS[i]["用户编号"];
                                                dr[1] = tempDRS[i]["进货单编号"];
                                                // A null line sequence is replaced by the row's
                                                // 1-based position, so the third line with no
                                                // sequence prints as 3.
                                                if (tempDRS[i][10] == DBNull.Value)
                                                {
                                                    dr[2] = i + 1;
                                                }
                                                else
                                                {
                                                    dr[2] = tempDRS[i]["单内序号"];
                                                }
                                                // Product, unit, price, quantity, amount, warehouse
                                                // and note are copied by source column name into
                                                // target positions 3 to 9.
                                                dr[3] = tempDRS[i]["商品名称"];
                                                dr[4] = tempDRS[i]["计量单位"];
                                                dr[5] = tempDRS[i]["进货单价"];
                                                dr[6] = tempDRS[i]["进货数量"];
                                                dr[7] = tempDRS[i]["金额"];
                                                dr[8] = tempDRS[i]["仓库"];
                                                dr[9] = tempDRS[i]["备注"];

                                                // Lines keep the order Select returned them in.
                                                tempDS[1].Tables[0].Rows.Add(dr);
                                            }

                                            localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                                        }
                                        else
                                        {
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        // On the found path and the not-found path alike, the wait
                                        // window is hidden here, after any notice has been closed.
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        // A failed load shows the loader's own error text under a
                                        // purchase-specific title.
                                        MessageBox.Show(this, errCode, "装载商品进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                            // Customer sales and customer returns share the sales slip. DS2 is
                            // read by fixed column positions: 2 date, 3 business type, 4
                            // warehouse, 5 buyer, 6 total, 7 received, 9 account, 10 handler, 11
                            // to 17 line fields. The column order returned by LoadSaleList is
                            // therefore part of what this code depends on.
                            case "退货入库"://退消售单
                            case "销售出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // LoadSaleList takes only the range. The slip is then picked
                                    // out of all sales rows in memory by its number.
                                    if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
                                            FormMain.SystemParameter.UserInfoString,
                                            dt1, dt2, ref DS2, ref errCode))
                                    {
                                        // Only the rows of this slip number are kept. Header
                                        // values come from the first of them.
                                        tempDRS = DS2.Tables[0].Select("销售单编号='" + paraValue + "'");
                                        // Header values are read from the first row with this slip
                                        // number.
                                        if (tempDRS.Length > 0)
                                        {
                                            ReportParameter[] para;
                                            // 21 slots. This is the purchase slip's layout with
                                            // buyer fields in place of supplier fields, plus 出货仓库
                                            // and 仓库类型.
                                            para = new ReportParameter[21];
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                                            //收款账户 aa
                                            para[2] = new ReportParameter("收款账户", (string)tempDRS[0][9]);
                                            //打印日期
                                            para[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Month.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Day.ToString());
                                            //出货仓库
                                            para[4] = new ReportParameter("出货仓库", tempDRS[0][4].ToString());
                                            //购货单位名称
                                            para[5] = new ReportParameter("购货单位名称", (string)tempDRS[0][5]);
                                            // The buyer named in column 5 is looked up in the same
                                            // supplier list that the first activation loaded.
                                            DataRow[] drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][5] + "'");
                                            if (drs.Length > 0)
                                            {
                                                //购货单位电话
                                                if (drs[0]["联系电话"] == DBNull.Value)
                                                {
                                                    para[6] = new ReportParameter("购货单位电话", "");
                                                }
                                                else
                                                {
                                                    // The phone is taken with a direct (string) cast, so
                                                    // this column is expected to hold text.
                                                    para[6] = new ReportParameter("购货单位电话", (string)drs[0]["联系电话"]);
                                                }
                                                //购货单位地址
                                                if (drs[0]["邮政地址"] == DBNull.Value)
                                                {
                                                    para[7] = new ReportParameter("购货单位地址", "");
                                                }
                                                else
                                                {
                                                    para[7] = new ReportParameter("购货单位地址", (string)drs[0]["邮政地址"]);
                                                }
                                            }
                                            else
                                            {
                                                para[6] = new ReportParameter("购货单位电话", "");
                                                para[7] = new ReportParameter("购货单位地址", "");
                                            }
                                            // Column 6 is the slip total. The number test and the
                                            // amount in words work as they do on the purchase
                                            // slip.
                                            if (ClassData.IsValidNumber(tempDRS[0][6].ToString()))
                                            {
                                                //金额大写
                                                para[8] = new ReportParameter("金额大写", Money.GetCnString(tempDRS[0][6].ToString()));
                                                //金额
                                                if (tempDRS[0][6] == DBNull.Value)
                                                {
                                                    para[9] = new ReportParameter("金额", "0");
                                                }
                                                else
                                                {
                                                    para[9] = new ReportParameter("金额", tempDRS[0][6].ToString());
                                                }
                                            }
                                            else
                                            {
                                                //金额大写
                                                para[8] = new ReportParameter("金额大写", "");
                                                //金额
                                                para[9] = new ReportParameter("金额", "0");
                                            }
                                            //结算状态
                                            string ss;//结算状态
                                            string se1;//金额
                                            string se2;//实收账户总金额
                                            ss = "";
                                            // Column 6 (total) and column 7 (received) go through
                                            // the same sign stripping and formatting as on the
                                            // purchase slip.
                                            if (tempDRS[0][6] != DBNull.Value)
                                            {
                                                if (tempDRS[0][6].ToString().Substring(0, 1).Equals("-"))
                                                {
                                                    se1 = tempDRS[0][6].ToString().Substring(1, tempDRS[0][6].ToString().Length - 1);
                                                }
                                                else
                                                {
                                                    se1 = tempDRS[0][6].ToString();
                                                }
                                                se1 = ClassLibraryCommon.Money.getMoneyFormatString(se1);
                                            }
                                            else
                                            {
                                                se1 = "";
                                            }

                                            if (tempDRS[0][7] != DBNull.Value)
                                            {
                                                if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                                {
                                                    se2 = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                                }
                                                else
                                                {
                                                    se2 = tempDRS[0][7].ToString();
                                                }

                                                se2 = ClassLibraryCommon.Money.getMoneyFormatString(se2);
                                            }
                                            else
                                            {
                                                se2 = "";
                                            }

                                            decimal se4;

                                            // The same absolute-value rule as on the purchase slip
                                            // applies: zero is settled, positive is open, negative
                                            // is over and flipped for display. 退货 rows use pay
                                            // wording and all other rows use receive wording.
                                            se4 = (se1 == "" ? 0 : decimal.Parse(se1)) - (se2 == "" ? 0 : decimal.Parse(se2));

                                            // Column 3 holding 退货 switches to pay wording. In both
                                            // wordings a settled slip reads 已结清 rather than 已结算.
                                            if (tempDRS[0][3].ToString().Equals("退货"))
                                            {
                                                if (se4 == 0)//已结算
                                                {
                                                    ss = "已结清";
                                                }
                                                else if (se4 > 0)//未收
                                                {
                                                    // Example: returned goods worth 300 with 100 paid
                                                    // give se4 = 200, printed as 未付货款 200.
                                                    ss = "实付货款: " + se2 + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                                else//多收
                                                {
                                                    se4 = se4 * (-1);
                                                    ss = "实付货款: " + se2 + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                            }
                                            else
                                            {
                                                if (se4 == 0)//已结算
                                                {
                                                    ss = "已结清";
                                                }
                                                else if (se4 > 0)//未收
                                                {
                                                    ss = "实收货款: " + se2 + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }
                                                else//多收
                                                {
                                                    se4 = se4 * (-1);
                                                    ss = "实收货款: " + se2 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(se4.ToString());
                                                }

                                            }

                                            para[10] = new ReportParameter("结算状态", ss);
                                            //备注
                                            para[11] = new ReportParameter("备注", tempDRS[0][17].ToString());
                                            //电话
                                            para[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            para[14] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            if (tempDRS[0][10].ToString().Trim().Equals("未知经手人"))
                                            {
                                                para[15] = new ReportParameter("经手人", "");
                                            }
                                            else
                                            {
                                                // The handler in column 10 is read with a direct
                                                // (string) cast.
                                                para[15] = new ReportParameter("经手人", (string)tempDRS[0][10]);
                                            }
                                            //单类型
                                            string st1;

                                            // st1 stays empty for ordinary sales, so the title
                                            // shows no suffix.
                                            st1 = "";

                                            // A 退货 row adds (退货) to the slip title and sets the
                                            // stock direction to 入库. Every other row is 出库.
                                            if (tempDRS[0][3].ToString().Equals("退货"))
                                            {
                                                st1 = "(退货)";
                                            }

                                            // 单类型 here is only the title suffix. The raw business
                                            // type goes to 单号类型 on the next line.
                                            para[16] = new ReportParameter("单类型", st1);

                                            //单号类型
                                            para[17] = new ReportParameter("单号类型", (string)tempDRS[0][3]);
                                            //商品单号
                                            para[18] = new ReportParameter("单号", paraValue);
                                            //账户类型
                                            para[19] = new ReportParameter("账户类型", "收款");

                                            // 仓库类型 is decided by the same 退货 test that sets the
                                            // title suffix.
                                            if (tempDRS[0][3].ToString().Equals("退货"))
                                            {
                                                para[20] = new ReportParameter("仓库类型", "入库");
                                            }
                                            else
                                            {
                                                para[20] = new ReportParameter("仓库类型", "出库");
                                            }

                                            localReport.SetParameters(para);

                                            DataSetXSD dsXSD = new DataSetXSD();

                                            // Lines are filled by position: source columns 0 and
                                            // 1, then 11 to 17, go to target columns 0 to 8.
                                            tempDS[1] = dsXSD.Clone();

                                            for (int i = 0; i < tempDRS.Length; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                dr[0] = tempDRS[i][0];
                                                dr[1] = tempDRS[i][1];
                                                // The line sequence comes from column 11, or from
                                                // the row's 1-based position when that column is
                                                // null.
                                                if (tempDRS[i][11] == DBNull.Value)
                                                {
                                                    dr[2] = i + 1;
                                                }
                                                else
                                                {
                                                    dr[2] = tempDRS[i][11];
                                                }
                                                dr[3] = tempDRS[i][12];
                                                dr[4] = tempDRS[i][13];
                                                dr[5] = tempDRS[i][14];
                                                dr[6] = tempDRS[i][15];
                                                dr[7] = tempDRS[i][16];
                                                // Column 17 is both the last line field here and the
                                                // slip's 备注 parameter above.
                                                dr[8] = tempDRS[i][17];

                                                tempDS[1].Tables[0].Rows.Add(dr);
                                            }

                                            // The sales slip's table is bound under its own
                                            // dataset name, which the slip report has to declare.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDS[1].Tables[0]));
                                        }
                                        else
                                        {
                                            waitMsg.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, errCode, "装载商品销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                            // Transfers are loaded by slip number alone and the date range is not
                            // passed on. An invalid range still blocks the drill, though. Header
                            // values come from row 0: date, source warehouse, destination
                            // warehouse and handler.
                            case "调拨入库":
                            case "调拨出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // The direction, 调拨入库 or 调拨出库, is not passed to the loader. It
                                    // is printed as 单类型 further down.
                                    if (ClassReport.LoadDiaoboByID(FormMain.SystemParameter.ServerAddress,
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue, ref DS3, ref errCode))
                                    {
                                        if (DS3.Tables[0].Rows.Count > 0)
                                        {
                                            ReportParameter[] para;
                                            // 11 slots. A transfer needs no counterparty lookup
                                            // and no settlement text.
                                            para = new ReportParameter[11];
                                            //商号名称
                                            para[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", DS3.Tables[0].Rows[0][0].ToString());
                                            //打印日期
                                            para[2] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Month.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Day.ToString());
                                            //调出仓库
                                            para[3] = new ReportParameter("调出仓库", DS3.Tables[0].Rows[0][1].ToString());
                                            //调入仓库
                                            para[4] = new ReportParameter("调入仓库", DS3.Tables[0].Rows[0][2].ToString());

                                            // ss here is a decimal running total, not the
                                            // settlement text it holds in the sales and purchase
                                            // branches.
                                            decimal ss;
                                            ss = 0;

                                            // The total is the sum of column 8 over every line,
                                            // skipping nulls. Example: 120.50, null and 79.50 give
                                            // 200.00. A sum of zero prints blank words and an
                                            // amount of 0.
                                            for (int i = 0; i < DS3.Tables[0].Rows.Count; i++)
                                            {
                                                if (DS3.Tables[0].Rows[i][8] != DBNull.Value)
                                                {
                                                    // decimal.Parse reads each non-null column 8 value
                                                    // as text with the current culture. A value it
                                                    // cannot read throws.
                                                    ss = ss + decimal.Parse(DS3.Tables[0].Rows[i][8].ToString());
                                                }
                                            }

                                            // A total of exactly zero skips GetCnString
                                            // altogether.
                                            if (ss != 0)
                                            {
                                                //金额大写
                                                para[5] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(ss.ToString()));
                                                //金额
                                                para[6] = new ReportParameter("金额", ss.ToString());
                                            }
                                            else
                                            {
                                                //金额大写
                                                para[5] = new ReportParameter("金额大写", "");
                                                //金额
                                                para[6] = new ReportParameter("金额", "0");
                                            }

                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            para[7] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            para[8] = new ReportParameter("经手人", (string)DS3.Tables[0].Rows[0][3]);
                                            //单类型
                                            para[9] = new ReportParameter("单类型", paraValue1);
                                            //单号
                                            para[10] = new ReportParameter("单号", paraValue);

                                            localReport.SetParameters(para);

                                            DataSetDBD dsDBD = new DataSetDBD();

                                            // Transfer lines go into a clone of DataSetDBD's
                                            // schema kept in tempDS[1].
                                            tempDS[1] = dsDBD.Clone();

                                            for (int i = 0; i < DS3.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                // Transfer lines are always numbered 1, 2, 3 in load
                                                // order, and columns 0 and 1 are left blank.
                                                dr[0] = "";
                                                dr[1] = "";
                                                dr[2] = i + 1;
                                                dr[3] = DS3.Tables[0].Rows[i][4];
                                                dr[4] = DS3.Tables[0].Rows[i][5];
                                                dr[5] = DS3.Tables[0].Rows[i][6];
                                                dr[6] = DS3.Tables[0].Rows[i][7];
                                                // Column 8 is both each line's amount here and the
                                                // value summed into the total above.
                                                dr[7] = DS3.Tables[0].Rows[i][8];

                                                tempDS[1].Tables[0].Rows.Add(dr);
                                            }

                                            // Lines are bound under DataSetDBD's dataset name,
                                            // which the transfer slip report has to declare.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", tempDS[1].Tables[0]));
                                        }
                                        else
                                        {
                                            waitMsg.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, errCode, "装载商品调拨明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                            case "组合入库":
                            case "组合出库":
                            case "拆分入库":
                            case "拆分出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // The slip number is passed together with the first two
                                    // characters of the movement type, 组合 or 拆分. All four case
                                    // labels begin with one of these two.
                                    if (ClassReport.LoadCFZHByID(FormMain.SystemParameter.ServerAddress, 
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue, paraValue1.Substring(0, 2),
                                        ref DS4, ref errCode))
                                    {
                                        // Header values are read from row 0, so at least one row
                                        // must exist before the parameters are built.
                                        if (DS4.Tables[0].Rows.Count>0)
                                        {
                                            ReportParameter[] para;
                                            // Header values come from row 0: date, warehouse,
                                            // product, quantity, unit and handler.
                                            para = new ReportParameter[13];
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", DS4.Tables[0].Rows[0][0].ToString());
                                            //打印日期
                                            para[2] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Month.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Day.ToString());
                                            //仓库
                                            para[3] = new ReportParameter("仓库", DS4.Tables[0].Rows[0][1].ToString());
                                            //商品名
                                            para[4] = new ReportParameter("商品名", DS4.Tables[0].Rows[0][2].ToString());
                                            //数量
                                            para[5] = new ReportParameter("数量", DS4.Tables[0].Rows[0][4].ToString());
                                            //电话
                                            para[6] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[7] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //单位
                                            para[8] = new ReportParameter("单位", DS4.Tables[0].Rows[0][5].ToString());
                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            // 制单人 comes from the logged-in user, as on every other
                                            // slip.
                                            para[9] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            para[10] = new ReportParameter("经手人", (string)DS4.Tables[0].Rows[0][3]);
                                            //单类型
                                            para[11] = new ReportParameter("单类型", paraValue1);
                                            //单号
                                            para[12] = new ReportParameter("单号", paraValue);

                                            // The 13 parameters are set before the line table is
                                            // built.
                                            localReport.SetParameters(para);

                                            DataSetCFZH dsCFZH = new DataSetCFZH();

                                            // Each line fills a fresh row of the cloned CFZH
                                            // schema.
                                            tempDS[1] = dsCFZH.Clone();

                                            for (int i = 0; i < DS4.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                // Every one of DataSetCFZH's 21 columns is given a
                                                // value. Only columns 2, 3 and 8 take loaded data
                                                // (source columns 6, 7 and 8). The rest get blank or
                                                // zero fillers.
                                                dr[0] = "";
                                                dr[1] = "";
                                                dr[2] = DS4.Tables[0].Rows[i][6];
                                                dr[3] = DS4.Tables[0].Rows[i][7];
                                                dr[4] = 0;
                                                dr[5] = "";
                                                dr[6] = "";
                                                dr[7] = "";
                                                dr[8] = DS4.Tables[0].Rows[i][8];
                                                dr[9] = "";
                                                dr[10] = "";
                                                dr[11] = "";
                                                dr[12] = "";
                                                dr[13] = 0;
                                                dr[14] = 0;
                                                dr[15] = 0;
                                                dr[16] = "";
                                                dr[17] = "";
                                                dr[18] = "";
                                                dr[19] = "";
                                                dr[20] = "";

                                                tempDS[1].Tables[0].Rows.Add(dr);
                                            }

                                            // The table is bound under the dataset name
                                            // DataSetCFZH_拆分信息含计量单位.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetCFZH_拆分信息含计量单位", tempDS[1].Tables[0]));
                                        }
                                        else
                                        {
                                            waitMsg.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, errCode, "装载商品拆分组合明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                            // The 变幻, borrow and return slips are built by the drillTo helpers,
                            // which load, bind and report their own errors. Only the viewer layout
                            // is restored here.
                            case "变幻入库":
                            case "变幻出库":
                                // The helper sets the target's parameters and data, or a
                                // placeholder set on failure. No wait window is shown around it,
                                // and Hide is called regardless.
                                drillToBHD(localReport, paraValue);
                                waitMsg.Hide();
                                // The 变幻 slip renders 750 wide, the same width as the summary.
                                reportViewer.Width = 750;
                                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                                reportViewer.Top = 60;
                                reportViewer.Height = this.Height - 98;
                                setposition();
                                break;
                            case "借入商品入库":
                                // Borrow-in slip. Its helper reloads the supplier and member lists
                                // before looking up the counterparty.
                                drillToSPJRD(localReport, paraValue);
                                waitMsg.Hide();
                                reportViewer.Width = 750;
                                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                                reportViewer.Top = 60;
                                reportViewer.Height = this.Height - 98;
                                setposition();
                                break;
                            case "还出商品出库":
                                // Return-out slip, built by drillToSPHCD with its date read from
                                // 还出日期.
                                drillToSPHCD(localReport, paraValue);
                                waitMsg.Hide();
                                reportViewer.Width = 750;
                                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                                reportViewer.Top = 60;
                                reportViewer.Height = this.Height - 98;
                                setposition();
                                break;
                            case "还入商品入库":
                                // Return-in slip, built by drillToSPHRD with its date read from
                                // 还入日期.
                                drillToSPHRD(localReport, paraValue);
                                waitMsg.Hide();
                                reportViewer.Width = 750;
                                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                                reportViewer.Top = 60;
                                reportViewer.Height = this.Height - 98;
                                setposition();
                                break;
                            case "借出商品出库":
                                // Lend-out slip, built by drillToSPJCD with its date read from
                                // 借出日期.
                                drillToSPJCD(localReport, paraValue);
                                waitMsg.Hide();
                                reportViewer.Width = 750;
                                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                                reportViewer.Top = 60;
                                reportViewer.Height = this.Height - 98;
                                setposition();
                                break;
                            // Gains and losses share one slip, loaded by slip number alone, with
                            // the range check still applied. Header values come from row 0: date
                            // (0), warehouse (1), handler (2) and note (3).
                            case "报盈入库":
                            case "报亏出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // 报盈 and 报亏 slips share one loader and one layout. Only the
                                    // 单类型 text passed below tells them apart.
                                    if (ClassReport.LoadPALByID(FormMain.SystemParameter.ServerAddress, 
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue, ref DS6, ref errCode))
                                    {
                                        if (DS6.Tables[0].Rows.Count > 0)
                                        {
                                            ReportParameter[] para;
                                            // 11 slots: company, dates, warehouse, note, company
                                            // contact, the two people, type and number.
                                            para = new ReportParameter[11];
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", DS6.Tables[0].Rows[0][0].ToString());
                                            //打印日期
                                            para[2] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Month.ToString()
                                                                            + "-"
                                                                            + DateTime.Today.Day.ToString());
                                            //仓库
                                            para[3] = new ReportParameter("仓库", DS6.Tables[0].Rows[0][1].ToString());
                                            //说明
                                            para[4] = new ReportParameter("说明", DS6.Tables[0].Rows[0][3].ToString());
                                            //电话
                                            para[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            para[7] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            para[8] = new ReportParameter("经手人", (string)DS6.Tables[0].Rows[0][2]);
                                            //单类型
                                            para[9] = new ReportParameter("单类型", paraValue1);
                                            //单号
                                            para[10] = new ReportParameter("单号", paraValue);

                                            localReport.SetParameters(para);

                                            DataSetPAL dsPAL = new DataSetPAL();

                                            // The gain/loss lines go into a clone of DataSetPAL's
                                            // schema kept in tempDS[1].
                                            tempDS[1] = dsPAL.Clone();

                                            for (int i = 0; i < DS6.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                // Lines are numbered from 1, and column 3 is left
                                                // blank.
                                                dr[0] = "";
                                                dr[1] = "";
                                                // The sequence is the row's 1-based position; any
                                                // sequence the loader returns is not used.
                                                dr[2] = i + 1;
                                                dr[3] = "";
                                                dr[4] = DS6.Tables[0].Rows[i][4];
                                                dr[5] = DS6.Tables[0].Rows[i][5];
                                                dr[6] = DS6.Tables[0].Rows[i][6];
                                                dr[7] = DS6.Tables[0].Rows[i][7];
                                                dr[8] = DS6.Tables[0].Rows[i][8];

                                                tempDS[1].Tables[0].Rows.Add(dr);
                                            }

                                            // The gain/loss table is bound under DataSetPAL's
                                            // dataset name.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", tempDS[1].Tables[0]));
                                        }
                                        else
                                        {
                                            waitMsg.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, errCode, "装载商品盈亏明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                            // This branch also receives targets with an empty movement type.
                            case "赠品出库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // The gift slip is loaded by number into DS8. Unlike most
                                    // branches, its columns are read by name rather than by
                                    // position.
                                    if (ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, 
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue, ref DS8, ref errCode))
                                    {
                                        if (DS8.Tables[0].Rows.Count > 0)
                                        {
                                            ReportParameter[] para;
                                            // 13 slots covering member details, points, warehouse
                                            // and company contact. The gift slip has no 单类型.
                                            para = new ReportParameter[13];
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", DS8.Tables[0].Rows[0]["赠送日期"].ToString());
                                            //会员ID
                                            para[2] = new ReportParameter("会员ID", DS8.Tables[0].Rows[0]["会员编号"].ToString());
                                            //会员姓名
                                            para[3] = new ReportParameter("会员姓名", DS8.Tables[0].Rows[0]["会员姓名"].ToString());
                                            //会员等级
                                            para[4] = new ReportParameter("会员等级", DS8.Tables[0].Rows[0]["当前等级"].ToString());
                                            //仓库
                                            para[5] = new ReportParameter("仓库", DS8.Tables[0].Rows[0]["仓库"].ToString());
                                            //可用积分
                                            para[6] = new ReportParameter("可用积分", DS8.Tables[0].Rows[0]["当前可用积分"].ToString());
                                            //抵扣积分
                                            para[7] = new ReportParameter("抵扣积分", DS8.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                                            //电话
                                            para[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //制单人
                                            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                            // 制单人 is the logged-in user on the found path and
                                            // blank on the not-found path.
                                            para[10] = new ReportParameter("制单人", ui.StaffName);
                                            //经手人
                                            para[11] = new ReportParameter("经手人", DS8.Tables[0].Rows[0]["经手人"].ToString());
                                            //单号
                                            para[12] = new ReportParameter("单号", paraValue);

                                            localReport.SetParameters(para);

                                            // Lines are copied column by column by name into a
                                            // fresh typed table. The loaded table must carry each
                                            // of these eight column names.
                                            DataSetMemberPresent dsMemberPresent = new DataSetMemberPresent();
                                            for (int i = 0; i < DS8.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow dr = dsMemberPresent.Tables[0].NewRow();
                                                dr["用户编号"] = DS8.Tables[0].Rows[i]["用户编号"];
                                                dr["赠品单编号"] = DS8.Tables[0].Rows[i]["赠品单编号"];
                                                dr["单内序号"] = DS8.Tables[0].Rows[i]["单内序号"];
                                                dr["商品名称"] = DS8.Tables[0].Rows[i]["商品名称"];
                                                dr["计量单位"] = DS8.Tables[0].Rows[i]["计量单位"];
                                                dr["单品抵扣积分"] = DS8.Tables[0].Rows[i]["单品抵扣积分"];
                                                dr["数量"] = DS8.Tables[0].Rows[i]["数量"];
                                                dr["抵扣积分小计"] = DS8.Tables[0].Rows[i]["抵扣积分小计"];
                                                dsMemberPresent.Tables[0].Rows.Add(dr);
                                            }


                                            // The bound table is the typed table filled above. No
                                            // tempDS slot holds a reference to it.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", dsMemberPresent.Tables[0]));
                                        }
                                        else
                                        {
                                            // When the slip is not found, the report still
                                            // receives every parameter and an empty table, so it
                                            // renders an empty slip dated now. The user is then
                                            // told the slip may have been deleted.
                                            ReportParameter[] para;
                                            para = new ReportParameter[13];
                                            //商户名
                                            para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                            //开单日期
                                            para[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                                            //会员ID
                                            para[2] = new ReportParameter("会员ID", "");
                                            //会员姓名
                                            para[3] = new ReportParameter("会员姓名", "");
                                            //会员等级
                                            para[4] = new ReportParameter("会员等级", "");
                                            //仓库
                                            para[5] = new ReportParameter("仓库", "");
                                            //可用积分
                                            para[6] = new ReportParameter("可用积分", "");
                                            //抵扣积分
                                            para[7] = new ReportParameter("抵扣积分", "");
                                            //电话
                                            para[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                            //地址
                                            para[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                            //制单人
                                            para[10] = new ReportParameter("制单人", "");
                                            //经手人
                                            para[11] = new ReportParameter("经手人", "");
                                            //单号
                                            para[12] = new ReportParameter("单号", paraValue);

                                            // The placeholder parameters are set before the empty
                                            // table is bound, the same order as on the found path.
                                            localReport.SetParameters(para);

                                            DataSetMemberPresent dsMemberPresent = new DataSetMemberPresent();

                                            localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", dsMemberPresent.Tables[0]));
                                            // The notice appears after the empty slip has been set
                                            // up, while the wait window is still visible.
                                            MessageBox.Show(this, "未找到该赠品单，请确认该单是否已删除！\n",
                                            "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }

                                    }
                                    else
                                    {
                                        // A failed load sets nothing on the target report. Only
                                        // the error text, with its fixed code and the loader's
                                        // message, is shown.
                                        MessageBox.Show(this, "错误代码：0704162333。获取赠品单单失败！\n" + errCode,
                                           "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    // This single Hide covers all three outcomes. The wait window
                                    // therefore stays up while the not-found or failure message is
                                    // open.
                                    waitMsg.Hide();
                                    break;
                                }
                            case "POS销售出库":
                            case "POS退货入库":
                                {
                                    DateTime dt1;
                                    DateTime dt2;
                                    dt1 = DT1.Value;
                                    dt2 = DT2.Value;
                                    dt2 = dt2.Date.AddDays(1);
                                    if (dt2 < dt1)
                                    {
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        return;
                                    }
                                    waitMsg.Show();
                                    // The POS slip is read by number alone. The range check above
                                    // only decides whether the load is attempted.
                                    if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress,
                                            FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref errCode))
                                    {
                                        // This is set as soon as the load succeeds, even if no
                                        // rows come back, so Resize keeps the form 1020 wide for
                                        // this slip.
                                        currentReport = "POS端销售单";
                                        if (DS7.Tables[0].Rows.Count > 0)
                                        {
                                            ReportParameter[] para;
                                            // Nine slots, all taken from row 0 by position:
                                            // register, warehouse, settlement, member card,
                                            // customer, seller, date, then the title suffix and
                                            // the number.
                                            para = new ReportParameter[9];
                                            //收款机编号
                                            para[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                            //仓库名称
                                            para[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                            //结算状态
                                            para[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                            //会员卡
                                            para[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                            //客户
                                            para[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                            //售货员
                                            para[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                            //日期
                                            para[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                            //单类型
                                            string st1;

                                            st1 = "";

                                            // Only the POS return type adds (退货) to the title.
                                            if (paraValue1.Equals("POS退货入库"))
                                            {
                                                st1 = "(退货)";
                                            }
                                            para[7] = new ReportParameter("单类型", st1);
                                            //单号
                                            para[8] = new ReportParameter("单号", paraValue);

                                            // 会员卡 keeps the column 6 value only when the customer
                                            // in column 5 has at least 8 characters and reads as a
                                            // number. Example: 12345678 keeps the card, while a
                                            // 4-digit value or any non-numeric name blanks it.
                                            if (DS7.Tables[0].Rows[0][5].ToString().Length < 8)
                                            {
                                                // Both tests write the same blank value, so failing
                                                // either one is enough to blank the card.
                                                para[3] = new ReportParameter("会员卡", "");
                                            }
                                            if (!ClassData.IsValidNumber(DS7.Tables[0].Rows[0][5].ToString()))
                                            {
                                                para[3] = new ReportParameter("会员卡", "");
                                            }
                                            // Parameters are set after both card tests, so the
                                            // target receives the final 会员卡 value.
                                            localReport.SetParameters(para);

                                            DataSetPOSSaleDetail dsPOSSaleDetail = new DataSetPOSSaleDetail();

                                            // POS lines go into a clone of DataSetPOSSaleDetail's
                                            // schema held in tempDS[1].
                                            tempDS[1] = dsPOSSaleDetail.Clone();

                                            for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow dr = tempDS[1].Tables[0].NewRow();
                                                // Columns 0 and 1 are blank. Source columns 7 to 14
                                                // fill target columns 2 to 9.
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

                                            // The POS table is bound under DataSetPOSSaleDetail's
                                            // dataset name.
                                            localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                            reportViewer.Width = 1010;
                                            isPOS = true;
                                        }
                                        else
                                        {
                                            waitMsg.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        waitMsg.Hide();
                                    }
                                    else
                                    {
                                        waitMsg.Hide();
                                        reportViewer.LocalReport.DataSources.Clear();
                                        MessageBox.Show(this, errCode, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                    break;
                                }
                        }
                        // After any slip, the viewer returns to 750 wide and the toolbar is laid
                        // out again.
                        reportViewer.Width = 750;
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 60;
                        reportViewer.Height = this.Height - 98;
                        isPOS = false;
                        // The toolbar follows whatever viewer bounds were just set.
                        setposition();
                        break;
                    }
            }
        }

        #region 查询库存数量汇总表
        /// <summary>
        /// Runs the summary query. grade goes back to 0 because Reset below drops the drill-through
        /// history, the data sources and the report definition. That is why the data source and the
        /// embedded report are set again before any parameters: SetParameters needs the report
        /// definition in place.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            grade = 0;

            reportViewer.Reset();

            // A new ReportDataSource is needed because Reset removed the one the designer added.
            ReportDataSource StorageSum_ReportDataSource = new ReportDataSource();

            // BeginInit and EndInit bracket the rebinding so the BindingSource and the DataSet
            // take their new settings together.
            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).BeginInit();
            this.dataSetStorageSum.BeginInit();

            this.SuspendLayout();

            // DataMember names the table inside the typed DataSet that the summary report reads.
            库存汇总表BindingSource.DataMember = "库存汇总表";
            库存汇总表BindingSource.DataSource = this.dataSetStorageSum;
            // 
            // dataSetStorageSuml
            // 
            this.dataSetStorageSum.DataSetName = "DataSetStorageSuml";
            this.dataSetStorageSum.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // StorageSum_ReportDataSource
            // 
            StorageSum_ReportDataSource.Name = "DataSetStorageSum_库存汇总表";//此处的name应与所生成的.rdlc文件的datasrouce name相同。
            // The data source's value is the BindingSource, not a DataTable. Repointing the
            // BindingSource later is therefore enough to change the rows the report sees.
            StorageSum_ReportDataSource.Value = this.库存汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(StorageSum_ReportDataSource);
            // 
            // reportViewer
            // 
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageNum.rdlc";

            // The viewer is enabled before the range check and the load. From now on
            // btnprint_Click prints, even if the query below is refused or returns nothing.
            reportViewer.Enabled = true;

            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).EndInit();
            this.dataSetStorageSum.EndInit();
            // ResumeLayout(false) lifts the suspension without forcing an immediate layout pass.
            this.ResumeLayout(false);

            // Parameters are set before the range check, so the header shows the chosen range even
            // when the query is then refused.
            ReportParameter[] para;
            // The same four header parameters as in Load, rebuilt because Reset dropped the ones
            // set before.
            para = new ReportParameter[4];

            para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[2] = new ReportParameter("操作员", ui.StaffName);

            string dts;
            dts = "起始日期："
                + DT1.Value.Year.ToString()
                + "-"
                + DT1.Value.Month.ToString()
                + "-"
                + DT1.Value.Day.ToString()
                + " 终止日期："
                + DT2.Value.Year.ToString()
                + "-"
                + DT2.Value.Month.ToString()
                + "-"
                + DT2.Value.Day.ToString();

            para[3] = new ReportParameter("日期段", dts);
            para[0] = new ReportParameter("打印日期", DateTime.Today.Year.ToString()
                                        + "-"
                                        + DateTime.Today.Month.ToString() + "-"
                                        + DateTime.Today.Day.ToString());

            reportViewer.LocalReport.SetParameters(para);

            // The summary loader fills errCode through ref. On failure its text becomes the
            // message body.
            string errCode;
            errCode = "";

            DateTime dt1;
            DateTime dt2;
            dt1 = DT1.Value;
            dt2 = DT2.Value;
            dt2 = dt2.Date.AddDays(1);
            if (dt2 < dt1)
            {
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // A new wait window is created for each query.
            ClassWaitMessage waitMsg = new ClassWaitMessage("正在装载数据，请稍候......");
            waitMsg.Show();

            // The loader receives the exclusive end computed above and the trimmed warehouse name,
            // which is 全部仓库 until another warehouse is picked.
            if (ClassReport.LoadStorageSum(FormMain.SystemParameter.ServerAddress,
                    FormMain.SystemParameter.UserInfoString,
                    dt1, dt2, ref DS0, CB1.Text.Trim(), ref errCode))
            {
                // With no rows, the summary data source is removed and the user is told. The
                // parameters set above stay.
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    // An empty typed DataSet is created only so its schema can be cloned into DS.
                    DataSetStorageSum dsStorageSum = new DataSetStorageSum();

                    // DS takes DataSetStorageSum's schema. Source columns are mapped by name, with
                    // opening and closing figures renamed: 期初 to 上期结存 and 期末 to 本期结存. Summary rows
                    // are per product, so 业务发生日期 and 票据编号 are null.
                    DS = dsStorageSum.Clone();

                    // Rows are copied one at a time. The names on the left are DataSetStorageSum's
                    // columns, and those on the right are the loader's.
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = DS.Tables[0].NewRow();
                        dr["商品类别"] = DS0.Tables[0].Rows[i]["商品类别"];
                        dr["商品名称"] = DS0.Tables[0].Rows[i]["商品名称"];
                        dr["业务发生日期"] = DBNull.Value;
                        dr["业务分类"] = DS0.Tables[0].Rows[i]["业务分类"];
                        dr["票据编号"] = DBNull.Value;
                        dr["计量单位"] = DS0.Tables[0].Rows[i]["计量单位"];
                        dr["上期结存数量"] = DS0.Tables[0].Rows[i]["期初数量"];
                        dr["上期结存金额"] = DS0.Tables[0].Rows[i]["期初金额"];
                        dr["本期发出数量"] = DS0.Tables[0].Rows[i]["本期发出数量"];
                        dr["本期发出金额"] = DS0.Tables[0].Rows[i]["本期发出金额"];
                        dr["本期收入数量"] = DS0.Tables[0].Rows[i]["本期收入数量"];
                        dr["本期收入金额"] = DS0.Tables[0].Rows[i]["本期收入金额"];
                        dr["本期结存数量"] = DS0.Tables[0].Rows[i]["期末数量"];
                        dr["本期结存金额"] = DS0.Tables[0].Rows[i]["期末金额"];
                        dr["商品类别编号"] = DS0.Tables[0].Rows[i]["商品类别编号"];

                        DS.Tables[0].Rows.Add(dr);
                    }
                    // A copy replaces the bound DataSet and the BindingSource is pointed at it.
                    // The BindingSource keeps DataMember 库存汇总表, so the table in DataSetStorageSum
                    // must keep that name.
                    dataSetStorageSum = (DataSetStorageSum)DS.Copy();
                    库存汇总表BindingSource.DataSource = dataSetStorageSum;

                    // RefreshReport renders with the parameters already set and the rows now
                    // behind the BindingSource.
                    this.reportViewer.RefreshReport();
                    waitMsg.Hide();
                }
                else
                {
                    waitMsg.Hide();
                    // With no rows, the summary data source is removed from the report, while the
                    // parameters stay.
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                waitMsg.Hide();
                reportViewer.LocalReport.DataSources.Clear();
                // The title names the summary load, and the body is the loader's error text.
                MessageBox.Show(this, errCode, "装载库存汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }


            // The summary is always shown 750 wide, whatever the query outcome.
            reportViewer.Width = 750;
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            // The toolbar is laid out again for the 750-wide viewer.
            setposition();
        }
        #endregion

        /// <summary>
        /// Activated fires every time the form regains focus. FirstActived limits the supplier and
        /// warehouse loading to the first activation. Refresh paints the form before the blocking
        /// loads so it is not left blank behind the wait window.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string errCode = "";

                // The flag is cleared before any load starts. An activation raised while the wait
                // window or a message box is open therefore does not start the loads again.
                FirstActived = false;
                ClassWaitMessage frm = new ClassWaitMessage("正在装载数据，请稍候......");
                // Refresh paints the form at once, before the blocking loads begin.
                this.Refresh();
                frm.Show();

                // This supplier list feeds the phone and address lookups on purchase and sales
                // slips. A failure hides the wait window and reports, and loading carries on with
                // the warehouse list.
                if (FormMain.Bargainer.Load("是", "%", "%", "%", ref errCode) == false)
                {
                    frm.Hide();
                    MessageBox.Show(this, errCode, "装载供货商基本信息失败",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                // A warehouse load failure is reported inside LoadWarehouseList. The combo
                // adjustment below runs either way.
                LoadWarehouseList();
                // The first entry FillComboBox places in CB1 is replaced by 全部仓库 and selected. The
                // loaders receive CB1.Text.Trim(), so they get 全部仓库 until another warehouse is
                // picked.
                if (CB1.Items.Count > 0)
                    CB1.Items.RemoveAt(0);
                // 全部仓库 is inserted even when the list is empty, so CB1 always has an entry at
                // index 0 to select.
                CB1.Items.Insert(0, "全部仓库");
                CB1.SelectedIndex = 0;
                // The wait window is hidden only after both lists and the combo are ready.
                frm.Hide();
            }

        }

        /// <summary>
        /// 装载仓库信息
        /// </summary>
        private void LoadWarehouseList()
        {
            string errCode = "";

            // On success, FillComboBox fills CB1 through ref. Its first entry is replaced later by
            // the Activated handler.
            if (FormMain.Warehouse.Load(ref errCode))
            {
                //加入到组合框中
                FormMain.Warehouse.FillComboBox(ref CB1);
            }
            else
            {
                // The fixed error code is appended after the loader's own text.
                errCode = errCode + "错误代码：0701311637。装载店铺/仓库信息列表失败。" + "" + "\n";

                MessageBox.Show(this, errCode, "装载店铺/仓库信息列表失败",
                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Names the Alt+R shortcut given by the 查看&amp;R mnemonic of the query button.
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
        /// Converts the pointer X to form coordinates as the other button handlers do. Y stays
        /// relative to the button.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Builds the 变幻 slip into the drill-through report. Success needs both a true return and
        /// an empty errCode, and header values then come from row 0. Anything else binds an empty
        /// table with placeholder parameters dated now, and shows the error text.
        /// </summary>
        private void drillToBHD(LocalReport localReport, string paraValue)
        {
            string errCode = "";
            DataSet ds = new DataSet();
            // The flag records whether the success path ran. The fallback block runs exactly when
            // it did not.
            bool DSBHD_Flag = false;
            if (ClassReport.LoadBHDByID(FormMain.SystemParameter.ServerAddress,
                                        FormMain.SystemParameter.UserInfoString,
                                        paraValue, ref ds, ref errCode)
                                        && errCode == "")
            {
                DSBHD_Flag = true;
                ReportParameter[] para;
                // Ten slots on success. The fallback below sets nine, leaving out 单类型.
                para = new ReportParameter[10];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //单号
                para[1] = new ReportParameter("单号", ds.Tables[0].Rows[0]["变幻单编号"].ToString());
                //仓库
                para[2] = new ReportParameter("仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                //开单日期
                para[3] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["变幻日期"].ToString());
                //备注
                para[4] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                //电话
                para[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // 制单人 is the logged-in user on both paths of this helper.
                para[7] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[8] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                //单类型
                para[9] = new ReportParameter("单类型", "");

                // Header values come from row 0 of the loaded table.
                localReport.SetParameters(para);

                // A fresh typed DataSet is built for each drill. Its table is bound directly, with
                // no tempDS slot.
                DataSetBHD dsBHD = new DataSetBHD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsBHD.Tables[0].NewRow();
                    // Columns are copied by name. Every column of DataSetBHD's table must exist in
                    // the loaded table; any extra loaded columns are ignored.
                    for (int k = 0; k < dsBHD.Tables[0].Columns.Count; k++)
                    {
                        dr[dsBHD.Tables[0].Columns[k].ColumnName] = ds.Tables[0].Rows[i][dsBHD.Tables[0].Columns[k].ColumnName];
                    }

                    dsBHD.Tables[0].Rows.Add(dr);
                }
                // The 变幻 table is bound under DataSetBHD's dataset name on both the success and
                // the fallback paths.
                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", dsBHD.Tables[0]));
            }

            // Fallback path. The empty typed table is still bound under the same name so the
            // report can render.
            if (!DSBHD_Flag)
            {
                ReportParameter[] para;
                para = new ReportParameter[9];
                // Placeholders: the requested slip number, the current time as the date, and
                // blanks for warehouse, note and handler.
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //单号
                para[1] = new ReportParameter("单号", paraValue);
                //仓库
                para[2] = new ReportParameter("仓库", "");
                //开单日期
                para[3] = new ReportParameter("开单日期", DateTime.Now.ToString());
                //备注
                para[4] = new ReportParameter("备注", "");
                //电话
                para[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[7] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[8] = new ReportParameter("经手人", "");
                // The nine placeholder parameters are set before the empty table is bound.
                localReport.SetParameters(para);

                DataSetBHD dsBHD = new DataSetBHD();
                localReport.DataSources.Add(new ReportDataSource("DataSetBHD_商品变幻单详细信息", dsBHD.Tables[0]));
                // The message carries this helper's fixed code followed by errCode, which may be
                // empty when the loader returned false without text.
                MessageBox.Show(this, "错误代码：0712121600，加载详细信息失败。\n" + errCode,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the 借入 slip. It follows the same success rule and fallback as drillToBHD. Before
        /// looking up the counterparty 债务人 for phone and address, both the supplier list and the
        /// member list are reloaded. If either load fails, phone and address print blank.
        /// </summary>
        private void drillToSPJRD(LocalReport localReport, string paraValue)
        {
            string errCode = "";
            DataSet ds = new DataSet();
            bool DSSPJRD_Flag = false;

            // hvip becomes true only when 债务人 is looked up in the member list. That choice
            // switches the phone format below.
            bool hvip;
            hvip = false;

            // As in drillToBHD, a true return with text left in errCode counts as failure.
            if (ClassReport.LoadSPJRDByID(FormMain.SystemParameter.ServerAddress,
                                       FormMain.SystemParameter.UserInfoString,
                                       paraValue, ref ds, ref errCode)
                                       && errCode == "")
            {
                DSSPJRD_Flag = true;
                ReportParameter[] para;
                // 15 slots, the same names as the fallback path sets.
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["借入日期"].ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

                //往来单位名称
                para[3] = new ReportParameter("往来单位名称", ds.Tables[0].Rows[0]["债务人"].ToString());
                //往来单位电话
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errCode) && FormMain.MemberBaseInfo.Load(ref errCode))
                {
                    // Every branch below assigns drs before it is read.
                    DataRow[] drs = null;

                    // A 债务人 of 8 or more characters that reads as a number is treated as a member.
                    // It is looked up in the member list, and its phone line joins 联系电话 and 手机电话
                    // with a space. Anything else is looked up in the supplier list. Example:
                    // 12345678 is looked up as a member, 1234567 as a supplier.
                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            hvip = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        else
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                    }
                    else
                    {
                        drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                    }

                    // A counterparty found in neither list prints a blank phone and address.
                    if (drs.Length > 0)
                    {
                        // A member's phone joins two columns. A supplier's phone is the single
                        // 联系电话 column.
                        if (hvip)
                        {
                            string sp1;

                            sp1 = "";

                            // Example: 联系电话 A and 手机电话 B give "A B". With only 联系电话, the text ends
                            // in a space. With only 手机电话, it is just that number.
                            if (drs[0]["联系电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["联系电话"].ToString() + " ";
                            }

                            if (drs[0]["手机电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["手机电话"].ToString();
                            }
                            para[4] = new ReportParameter("往来单位电话", sp1);
                        }
                        else
                        {
                            if (drs[0]["联系电话"] == DBNull.Value)
                            {
                                para[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                para[4] = new ReportParameter("往来单位电话", drs[0]["联系电话"].ToString());
                            }
                        }

                        // The address comes from the found row, whichever list that row came from.
                        if (drs[0]["邮政地址"] == DBNull.Value)
                        {
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            para[5] = new ReportParameter("往来单位地址", drs[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    para[4] = new ReportParameter("往来单位电话", "");
                    para[5] = new ReportParameter("往来单位地址", "");
                }


                //金额大写
                string se;
                // The amount in words and the formatted amount are written only when 总金额 reads as
                // a number. Otherwise the words are blank and the amount is 0.00.
                se = ds.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(se))
                {
                    para[6] = new ReportParameter("金额大写", Money.GetCnString(se));
                    // The amount here goes through ClassData.MoneyFormat, whereas the purchase and
                    // sales slips pass the raw column text.
                    para[7] = new ReportParameter("金额", ClassData.MoneyFormat(se));
                }
                else
                {
                    para[6] = new ReportParameter("金额大写", "");
                    para[7] = new ReportParameter("金额", "0.00");
                }

                //备注
                para[8] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");

                // Parameters are set before the lines are copied and bound.
                localReport.SetParameters(para);

                DataSetSPJRD dsSPJRD = new DataSetSPJRD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsSPJRD.Tables[0].NewRow();
                    // The same by-name copy applies: every column of DataSetSPJRD's table must
                    // exist in the loaded table.
                    for (int k = 0; k < dsSPJRD.Tables[0].Columns.Count; k++)
                    {
                        dr[dsSPJRD.Tables[0].Columns[k].ColumnName] = ds.Tables[0].Rows[i][dsSPJRD.Tables[0].Columns[k].ColumnName];
                    }

                    dsSPJRD.Tables[0].Rows.Add(dr);
                }
                // The borrow-in table is bound under DataSetSPJRD's dataset name on both paths.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", dsSPJRD.Tables[0]));
            }

            // Fallback path. Every parameter gets a placeholder, the empty typed table is bound,
            // and the error text is shown.
            if (!DSSPJRD_Flag)
            {
                ReportParameter[] para;
                // The fallback fills all 15 slots, with the current time as the date and the
                // requested number as 单号.
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位
                para[3] = new ReportParameter("往来单位名称", "");
                //往来单位电话
                para[4] = new ReportParameter("往来单位电话", "");
                //往来单位地址
                para[5] = new ReportParameter("往来单位地址", "");
                //金额大写
                para[6] = new ReportParameter("金额大写", "");
                //金额
                para[7] = new ReportParameter("金额", "0.00");
                //备注
                para[8] = new ReportParameter("备注", "");
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", "");
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");
                // The placeholder parameters are set before the empty table is bound.
                localReport.SetParameters(para);

                DataSetSPJRD dsSPJRD = new DataSetSPJRD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJRD_商品借入单详细信息", dsSPJRD.Tables[0]));
                // The message carries this helper's own fixed code followed by the loader's error
                // text.
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + errCode,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the 还出 slip with the same load, lookup, amount and fallback rules as
        /// drillToSPJRD. The slip date comes from 还出日期.
        /// </summary>
        private void drillToSPHCD(LocalReport localReport, string paraValue)
        {
            string errCode = "";
            DataSet ds = new DataSet();
            bool DSSPHCD_Flag = false;

            // hvip marks a member lookup, exactly as in drillToSPJRD.
            bool hvip;
            hvip = false;

            // A true return with a non-empty errCode still counts as failure.
            if (ClassReport.LoadSPHCDByID(FormMain.SystemParameter.ServerAddress,
                                       FormMain.SystemParameter.UserInfoString,
                                       paraValue, ref ds, ref errCode)
                                       && errCode == "")
            {
                DSSPHCD_Flag = true;
                ReportParameter[] para;
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["还出日期"].ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

                //往来单位
                para[3] = new ReportParameter("往来单位名称", ds.Tables[0].Rows[0]["债务人"].ToString());
                //往来单位电话
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errCode) && FormMain.MemberBaseInfo.Load(ref errCode))
                {
                    DataRow[] drs = null;

                    // The member test is the same as in drillToSPJRD: 8 or more characters that
                    // read as a number.
                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            hvip = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        else
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                    }
                    else
                    {
                        drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                    }

                    if (drs.Length > 0)
                    {
                        if (hvip)
                        {
                            string sp1;
                            sp1 = "";
                            // Member phone numbers are joined with a space, as in drillToSPJRD.
                            if (drs[0]["联系电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["联系电话"].ToString() + " ";
                            }

                            if (drs[0]["手机电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["手机电话"].ToString();
                            }
                            para[4] = new ReportParameter("往来单位电话", sp1);
                        }
                        else
                        {
                            if (drs[0]["联系电话"] == DBNull.Value)
                            {
                                para[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                para[4] = new ReportParameter("往来单位电话", drs[0]["联系电话"].ToString());
                            }
                        }

                        if (drs[0]["邮政地址"] == DBNull.Value)
                        {
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            para[5] = new ReportParameter("往来单位地址", drs[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    para[4] = new ReportParameter("往来单位电话", "");
                    para[5] = new ReportParameter("往来单位地址", "");
                }

                //金额大写
                string se;
                // The total's text decides between the amount in words plus MoneyFormat, or a
                // blank and 0.00.
                se = ds.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(se))
                {
                    para[6] = new ReportParameter("金额大写", Money.GetCnString(se));
                    para[7] = new ReportParameter("金额", ClassData.MoneyFormat(se));
                }
                else
                {
                    para[6] = new ReportParameter("金额大写", "");
                    para[7] = new ReportParameter("金额", "0.00");
                }

                //备注
                para[8] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");

                // All 15 parameters are set before the return-out lines are copied.
                localReport.SetParameters(para);

                DataSetSPHCD dsSPHCD = new DataSetSPHCD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsSPHCD.Tables[0].NewRow();
                    // Columns are copied by name, so every column of DataSetSPHCD's table must
                    // exist in the loaded table.
                    for (int k = 0; k < dsSPHCD.Tables[0].Columns.Count; k++)
                    {
                        dr[dsSPHCD.Tables[0].Columns[k].ColumnName] = ds.Tables[0].Rows[i][dsSPHCD.Tables[0].Columns[k].ColumnName];
                    }

                    dsSPHCD.Tables[0].Rows.Add(dr);
                }
                // The return-out table is bound under DataSetSPHCD's dataset name on both paths.
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", dsSPHCD.Tables[0]));
            }

            if (!DSSPHCD_Flag)
            {
                ReportParameter[] para;
                // The fallback fills the same 15 names with placeholders.
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位
                para[3] = new ReportParameter("往来单位名称", "");
                //往来单位电话
                para[4] = new ReportParameter("往来单位电话", "");
                //往来单位地址
                para[5] = new ReportParameter("往来单位地址", "");
                //金额大写
                para[6] = new ReportParameter("金额大写", "");
                //金额
                para[7] = new ReportParameter("金额", "0.00");
                //备注
                para[8] = new ReportParameter("备注", "");
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", "");
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(para);

                DataSetSPHCD dsSPHCD = new DataSetSPHCD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHCD_商品还出单详细信息", dsSPHCD.Tables[0]));
                // The message carries this helper's fixed code followed by the loader's error
                // text.
                MessageBox.Show(this, "错误代码：0712121602，加载详细信息失败。\n" + errCode,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the 借出 slip with the same load, lookup, amount and fallback rules as
        /// drillToSPJRD. The slip date comes from 借出日期.
        /// </summary>
        private void drillToSPJCD(LocalReport localReport, string paraValue)
        {
            string errCode = "";
            DataSet ds = new DataSet();
            bool DSSPJCD_Flag = false;

            // hvip marks a member lookup, as in the other borrow and return helpers.
            bool hvip;
            hvip = false;

            // The success rule is unchanged: a true return and an empty errCode.
            if (ClassReport.LoadSPJCDByID(FormMain.SystemParameter.ServerAddress,
                                       FormMain.SystemParameter.UserInfoString,
                                       paraValue, ref ds, ref errCode)
                                       && errCode == "")
            {
                DSSPJCD_Flag = true;
                ReportParameter[] para;
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["借出日期"].ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

                //往来单位
                para[3] = new ReportParameter("往来单位名称", ds.Tables[0].Rows[0]["债务人"].ToString());

                //往来单位电话
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errCode) && FormMain.MemberBaseInfo.Load(ref errCode))
                {
                    DataRow[] drs = null;

                    // A 债务人 of 8 or more characters that reads as a number is looked up in the
                    // member list. Anything else is looked up in the supplier list.
                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            hvip = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        else
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                    }
                    else
                    {
                        drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                    }

                    if (drs.Length > 0)
                    {
                        if (hvip)
                        {
                            string sp1;
                            sp1 = "";
                            // The phone is built as in the other helpers, with a trailing space
                            // when only 联系电话 is present.
                            if (drs[0]["联系电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["联系电话"].ToString() + " ";
                            }

                            if (drs[0]["手机电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["手机电话"].ToString();
                            }
                            para[4] = new ReportParameter("往来单位电话", sp1);
                        }
                        else
                        {
                            if (drs[0]["联系电话"] == DBNull.Value)
                            {
                                para[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                para[4] = new ReportParameter("往来单位电话", drs[0]["联系电话"].ToString());
                            }
                        }

                        if (drs[0]["邮政地址"] == DBNull.Value)
                        {
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            para[5] = new ReportParameter("往来单位地址", drs[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    para[4] = new ReportParameter("往来单位电话", "");
                    para[5] = new ReportParameter("往来单位地址", "");
                }

                //金额大写
                string se;
                // The amount is tested and formatted as in the other borrow and return helpers.
                se = ds.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(se))
                {
                    para[6] = new ReportParameter("金额大写", Money.GetCnString(se));
                    para[7] = new ReportParameter("金额", ClassData.MoneyFormat(se));
                }
                else
                {
                    para[6] = new ReportParameter("金额大写", "");
                    para[7] = new ReportParameter("金额", "0.00");
                }

                //备注
                para[8] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");

                // Parameters are set before the lend-out lines are copied and bound.
                localReport.SetParameters(para);

                DataSetSPJCD dsSPJCD = new DataSetSPJCD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsSPJCD.Tables[0].NewRow();
                    // A by-name copy: every column of DataSetSPJCD's table must be present in the
                    // loaded table.
                    for (int k = 0; k < dsSPJCD.Tables[0].Columns.Count; k++)
                    {
                        dr[dsSPJCD.Tables[0].Columns[k].ColumnName] = ds.Tables[0].Rows[i][dsSPJCD.Tables[0].Columns[k].ColumnName];
                    }

                    dsSPJCD.Tables[0].Rows.Add(dr);
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsSPJCD.Tables[0]));
            }

            // The fallback runs whenever the success block did not, and binds an empty typed
            // table.
            if (!DSSPJCD_Flag)
            {
                ReportParameter[] para;
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位
                para[3] = new ReportParameter("往来单位名称", "");
                //往来单位电话
                para[4] = new ReportParameter("往来单位电话", "");
                //往来单位地址
                para[5] = new ReportParameter("往来单位地址", "");
                //金额大写
                para[6] = new ReportParameter("金额大写", "");
                //金额
                para[7] = new ReportParameter("金额", "0.00");
                //备注
                para[8] = new ReportParameter("备注", "");
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", "");
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(para);

                DataSetSPJCD dsSPJCD = new DataSetSPJCD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsSPJCD.Tables[0]));
                // The message carries this helper's fixed code followed by the loader's error
                // text.
                MessageBox.Show(this, "错误代码：0712121603，加载详细信息失败。\n" + errCode,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the 还入 slip with the same load, lookup, amount and fallback rules as
        /// drillToSPJRD. The slip date comes from 还入日期.
        /// </summary>
        private void drillToSPHRD(LocalReport localReport, string paraValue)
        {
            string errCode = "";
            DataSet ds = new DataSet();
            bool DSSPHRD_Flag = false;

            // hvip marks a member lookup, as in the other borrow and return helpers.
            bool hvip;
            hvip = false;

            // The success rule is unchanged: a true return and an empty errCode.
            if (ClassReport.LoadSPHRDByID(FormMain.SystemParameter.ServerAddress,
                                       FormMain.SystemParameter.UserInfoString,
                                       paraValue, ref ds, ref errCode)
                                       && errCode == "")
            {
                DSSPHRD_Flag = true;
                ReportParameter[] para;
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["还入日期"].ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());

                //往来单位
                para[3] = new ReportParameter("往来单位名称", ds.Tables[0].Rows[0]["债务人"].ToString());

                //往来单位电话
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref errCode) && FormMain.MemberBaseInfo.Load(ref errCode))
                {
                    DataRow[] drs = null;

                    // The member test is the same as in the other helpers: 8 or more characters
                    // that read as a number.
                    if (ds.Tables[0].Rows[0]["债务人"].ToString().Length >= 8)
                    {
                        if (ClassData.IsValidNumber(ds.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            hvip = true;
                            drs = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                        else
                        {
                            drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                        }
                    }
                    else
                    {
                        drs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["债务人"].ToString() + "'");
                    }

                    if (drs.Length > 0)
                    {
                        if (hvip)
                        {
                            string sp1;
                            sp1 = "";
                            // The phone is joined as in the other helpers, with a trailing space
                            // when only 联系电话 is present.
                            if (drs[0]["联系电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["联系电话"].ToString() + " ";
                            }

                            if (drs[0]["手机电话"] != DBNull.Value)
                            {
                                sp1 = sp1 + drs[0]["手机电话"].ToString();
                            }
                            para[4] = new ReportParameter("往来单位电话", sp1);
                        }
                        else
                        {
                            if (drs[0]["联系电话"] == DBNull.Value)
                            {
                                para[4] = new ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                para[4] = new ReportParameter("往来单位电话", drs[0]["联系电话"].ToString());
                            }
                        }

                        if (drs[0]["邮政地址"] == DBNull.Value)
                        {
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            para[5] = new ReportParameter("往来单位地址", drs[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    para[4] = new ReportParameter("往来单位电话", "");
                    para[5] = new ReportParameter("往来单位地址", "");
                }

                //金额大写
                string se;
                // The amount is tested and formatted as in the other borrow and return helpers.
                se = ds.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(se))
                {
                    para[6] = new ReportParameter("金额大写", Money.GetCnString(se));
                    para[7] = new ReportParameter("金额", ClassData.MoneyFormat(se));
                }
                else
                {
                    para[6] = new ReportParameter("金额大写", "");
                    para[7] = new ReportParameter("金额", "0.00");
                }

                //备注
                para[8] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");

                // Parameters are set before the return-in lines are copied and bound.
                localReport.SetParameters(para);

                DataSetSPHRD dsSPHRD = new DataSetSPHRD();

                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = dsSPHRD.Tables[0].NewRow();
                    // A by-name copy: every column of DataSetSPHRD's table must be present in the
                    // loaded table.
                    for (int k = 0; k < dsSPHRD.Tables[0].Columns.Count; k++)
                    {
                        dr[dsSPHRD.Tables[0].Columns[k].ColumnName] = ds.Tables[0].Rows[i][dsSPHRD.Tables[0].Columns[k].ColumnName];
                    }

                    dsSPHRD.Tables[0].Rows.Add(dr);
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsSPHRD.Tables[0]));
            }

            // The fallback runs whenever the success block did not, and binds an empty typed
            // table.
            if (!DSSPHRD_Flag)
            {
                ReportParameter[] para;
                para = new ReportParameter[15];
                //商户名
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                //开单日期
                para[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                //打印日期
                para[2] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位名称
                para[3] = new ReportParameter("往来单位名称", "");
                //往来单位电话
                para[4] = new ReportParameter("往来单位电话", "");
                //往来单位地址
                para[5] = new ReportParameter("往来单位地址", "");
                //金额大写
                para[6] = new ReportParameter("金额大写", "");
                //金额
                para[7] = new ReportParameter("金额", "0.00");
                //备注
                para[8] = new ReportParameter("备注", "");
                //电话
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                //地址
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                //制单人
                ClassUserInfo ui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", ui.StaffName);
                //经手人
                para[12] = new ReportParameter("经手人", "");
                //单号
                para[13] = new ReportParameter("单号", paraValue);
                //单类型
                para[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(para);

                DataSetSPHRD dsSPHRD = new DataSetSPHRD();
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsSPHRD.Tables[0]));
                // The message carries this helper's fixed code followed by the loader's error
                // text.
                MessageBox.Show(this, "错误代码：0712121604，加载详细信息失败。\n" + errCode,
                    "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Releases the designer container, which holds the BindingSource, before the base form
        /// disposes its controls.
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
        /// Designer layout. The viewer's own print button is hidden, so printing goes through
        /// btnprint. buttonClose is the CancelButton, so Esc closes the form. The summary data
        /// source and embedded report set here are set again by button1_Click after Reset. The form
        /// opens maximized with a minimum width of 770.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormStorageNumberPrint));
            this.库存汇总表BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetStorageSum = new DataSetStorageSum();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.CB1 = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageSum)).BeginInit();
            this.SuspendLayout();
            // 
            // 库存汇总表BindingSource
            // 
            this.库存汇总表BindingSource.DataMember = "库存汇总表";
            this.库存汇总表BindingSource.DataSource = this.dataSetStorageSum;
            // 
            // dataSetStorageSum
            // 
            this.dataSetStorageSum.DataSetName = "DataSetStorageSum";
            this.dataSetStorageSum.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // btnprint
            // 
            this.btnprint.Location = new System.Drawing.Point(461, 15);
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
            this.label2.Location = new System.Drawing.Point(182, 20);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(205, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(345, 15);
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
            reportDataSource1.Name = "DataSetStorageSum_库存汇总表";
            reportDataSource1.Value = this.库存汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportStorageNum.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(12, 62);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(722, 352);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(662, 16);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 12;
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
            this.buttonHelp.Location = new System.Drawing.Point(568, 15);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 11;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(520, 40);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 472;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // CB1
            // 
            this.CB1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB1.FormattingEnabled = true;
            this.CB1.Location = new System.Drawing.Point(364, 43);
            this.CB1.Name = "CB1";
            this.CB1.Size = new System.Drawing.Size(150, 20);
            this.CB1.TabIndex = 496;
            // 
            // FormStorageNumberPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.CB1);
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
            this.Name = "FormStorageNumberPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormStorageNumberPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.库存汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStorageSum)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
