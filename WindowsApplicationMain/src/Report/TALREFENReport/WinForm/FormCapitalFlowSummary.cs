/*
 * Shows a cash-flow summary for a chosen date range and account in a ReportViewer, and opens
 * drill-down pages from it: category flows, the account summary, one account's detail, and single
 * bills of many kinds. The account list loads on first activation. The preview button rebuilds the
 * viewer's local report, queries the server through ClassReport loaders and copies the rows into
 * typed datasets bound to the report. Each drillthrough reads the target report's declared
 * parameters to pick a loader, which sets parameters and adds a data source on that target.
 * drillDeep and HVState are shared state: drillthrough raises the depth and records the new
 * level's orientation, Back lowers it, and setposition and the print button read
 * HVState[drillDeep]. startDate and stopDate, set on load and again by each preview, feed the
 * range queries made later from drilled pages.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    /// <summary>
    /// 现金流汇总表
    /// </summary>
    public partial class FormCapitalFlowSummary : Form
    {
        #region 变量定义
        /// <summary>
        /// 数据集
        /// </summary>
        private System.Data.DataSet showDS = new DS.DataSetCapitalFlowSummary();

        /// <summary>
        /// 标记光标的横坐标
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 标记光标的纵坐标
        /// </summary>
        private int MouseY;

        /// <summary>
        /// 横版、竖版标记
        /// </summary>
        private string[] HVState;

        /// <summary>
        /// 记录钻取深度
        /// </summary>
        private int drillDeep;

        /// <summary>
        /// 起始时间
        /// </summary>
        private DateTime startDate;

        /// <summary>
        /// 结束时间
        /// </summary>
        private DateTime stopDate;

        /// <summary>
        /// 表示是否钻取到了资金账户明细表
        /// </summary>
        private string isDrillToCapitalAccountDetail = "否";

        /// <summary>
        /// 该窗体是否第一次被激活
        /// </summary>
        private bool isFirstActived = true;
        #endregion

        #region 构造函数 + 窗体载入
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormCapitalFlowSummary()
        {
            // HVState is allocated only after this call returns. setposition, the print handler
            // and the Resize handler all index HVState, so none of them can do their work until
            // construction has finished and the array exists.
            InitializeComponent();
            // Ten slots, one per drill level. Level 0, the cash-flow summary itself, is portrait;
            // each drill level fills its own slot as it opens.
            HVState = new string[10];
            // This root entry is also the only one the Resize handler checks. Because nothing
            // shown here ever changes HVState[0], the root level keeps the portrait layout for the
            // life of the form, and the landscape width rule in Resize depends on this value
            // alone.
            HVState[0] = "竖版级";
        }

        /// <summary>
        /// 窗体载入事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCapitalFlowSummary_Load(object sender, EventArgs e)
        {
            // Start is the first day of the current month at midnight and stopDate the month's
            // last day; in a 30-day month it is the 30th.
            startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            // Both values are midnight. Here stopDate is the last day of the month itself.
            // btPreview_Click stores midnight of the day after the chosen end instead, so the
            // first preview changes the meaning of stopDate from "last day" to "next day's
            // midnight". For February in a leap year, the line here yields the 29th.
            stopDate = startDate.AddMonths(1).AddDays(-1);
            // The pickers are written so the 时间段 header text, which setParameters builds from
            // DTFrom and DTTo rather than from startDate and stopDate, shows the same default
            // month that the fields hold.
            DTFrom.Value = startDate;
            // DTTo gets the month's last day, so a user who presses preview without touching the
            // pickers reports the whole current month. btPreview_Click then moves the stored
            // stopDate one day past it.
            DTTo.Value = stopDate;
            // Totals are 0 until the first preview, so the first render shows the range and
            // account with zero amounts.
            setParameters(0, 0);
            // Renders the root report with the header parameters just set and zero totals. The
            // account combo box is still unfilled here, because LoadAccountList runs only on the
            // first activation.
            reportViewer.RefreshReport();
        }
        #endregion

        #region 定义报表参数
        /// <summary>
        /// 定义报表参数
        /// </summary>
        /// <param name="BeginMoney"></param>
        /// <param name="EndMoney"></param>
        private void setParameters(decimal BeginMoney, decimal EndMoney)
        {
            // The six names must match the parameters declared in ReportCapitalFlowSummary.rdlc;
            // SetParameters rejects a name the report does not declare.
            ReportParameter[] ParaArray = new ReportParameter[6];
            // Every call rebuilds all six parameters. The header therefore always reflects the
            // current pickers and combo text at the moment of the call, not the values used by the
            // last successful query.
            ParaArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The period text comes from the picker values, not from startDate and stopDate. It
            // shows the chosen To day itself, while stopDate holds midnight of the following day
            // after a preview.
            ParaArray[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd")
                + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));
            // The user info is parsed afresh from FormMain.SystemParameter.UserInfoString on every
            // call. Only StaffName is read from it here, to fill the 操作员 field.
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ParaArray[2] = new ReportParameter("操作员", userInfo.StaffName);
            // The trimmed combo text goes into the header. Before LoadAccountList has filled the
            // box, this is whatever text the combo box held. Afterwards it is "全部账户" until the
            // user picks a single account.
            ParaArray[3] = new ReportParameter("账户名称", comboBoxAccount.Text.Trim());
            // decimal.ToString with no format uses the current culture. The opening and closing
            // totals therefore reach the report in the machine's number format, with no fixed
            // decimal places forced here.
            ParaArray[4] = new ReportParameter("期初金额", BeginMoney.ToString());
            ParaArray[5] = new ReportParameter("期末金额", EndMoney.ToString());
            // This call sets the parameters on the root local report only. Drilled pages receive
            // their own parameters through the LocalReport handed in by the drillthrough event.
            // The call runs before any RefreshReport so the next render picks the values up.
            this.reportViewer.LocalReport.SetParameters(ParaArray);
        }
        #endregion

        #region 窗体被激活时
        /// <summary>
        /// 窗体第一次被激活时，
        /// 立刻从服务端获取资金账户列表信息，
        /// 填充该列表，并显示。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCapitalFlowSummary_Activated(object sender, EventArgs e)
        {
            // Forces a repaint before the work below, which can block while the server is queried.
            // The form is drawn before the wait message and the account load begin.
            this.Refresh();
            // Activated fires every time the form regains focus, for example after a message box
            // closes. This flag limits the setup below to the very first activation.
            if (isFirstActived == true)
            {
                // Cleared before the work below, so an activation raised while the wait message or
                // an error box is showing does not load the list a second time.
                isFirstActived = false;
                // Renders again now that the form is on screen, using the parameters the Load
                // handler set with zero totals.
                reportViewer.RefreshReport();
                // Lays out the viewer and toolbar for the root level before the account list
                // loads.
                this.setposition();
                LoadAccountList();
            }
        }
        #endregion

        #region 获取资金账户列表
        /// <summary>
        /// 获取资金账户列表
        /// </summary>
        private void LoadAccountList()
        {
            // Collects the error text the account loader writes by ref. The text is shown to the
            // user only when the load returns false, with a fixed error line appended.
            string ErrInfo = "";
            // One wait message covers the blocking account load. It is hidden on both outcomes
            // before anything else is shown, so an error box never appears underneath it.
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            // FormMain.Account is reached through FormMain rather than through this form, so the
            // list loaded here is held outside this form. This call refreshes it every time the
            // form is first activated.
            if (FormMain.Account.Load(ref ErrInfo))
            {
                // The combo box is passed by ref, so FillComboBox works directly on this form's
                // control. The three lines that follow edit the resulting Items collection in
                // place.
                FormMain.Account.FillComboBox(ref comboBoxAccount);
                // Item 0 of the list filled by FillComboBox is replaced with "全部账户", the
                // all-accounts choice. The list must hold at least one item or RemoveAt throws.
                // This exact text reaches the 账户名称 parameter and is what the drillthrough compares
                // against.
                comboBoxAccount.Items.RemoveAt(0);
                comboBoxAccount.Items.Insert(0, "全部账户");
                // Setting SelectedItem to the inserted string also sets Text. setParameters,
                // loadData and drillToIncomeExpendFlow all read Text, so they see "全部账户" from here
                // on until the user changes the selection.
                comboBoxAccount.SelectedItem = "全部账户";
                waitMessage.Hide();
            }
            else
            {
                waitMessage.Hide();
                // The fixed error line is appended after the loader's own text, so the message box
                // shows the server's reason first and then the code line.
                ErrInfo += "错误代码：0712061655。装载资金账户信息列表失败。\n";
                MessageBox.Show(this, ErrInfo, "装载资金账户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 打印按钮事件
        /// <summary>
        /// 打印按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_Click(object sender, EventArgs e)
        {
            // A new print helper is created per click and nothing is kept afterwards. It receives
            // reportViewer.LocalReport together with a mode number chosen from the orientation
            // stored for the current depth.
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            // The orientation of the level now shown picks the print mode passed to printReport. A
            // level whose HVState entry is neither value prints nothing.
            switch (HVState[drillDeep])
            {
                case "横版级":
                    // Landscape levels pass 0. These are an account detail page and a POS sale
                    // bill opened from it.
                    printReport.printReport(reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    // Portrait levels pass 1. This includes the root summary and every bill opened
                    // from the short-label pages.
                    printReport.printReport(reportViewer.LocalReport, 1);
                    break;
            }
        }
        #endregion

        #region 帮助按钮事件
        /// <summary>
        /// 帮助按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btHelp_Click(object sender, EventArgs e)
        {
            // A plain message box with no owner window. The method shows a fixed notice and does
            // nothing else.
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }
        #endregion

        #region 关闭按钮事件
        /// <summary>
        /// 关闭按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_Click(object sender, EventArgs e)
        {
            // Closes the form. Drill depth, HVState and the loaded datasets are not saved anywhere
            // by this handler.
            this.Close();
        }
        #endregion

        #region Alt+r快捷键效果
        /// <summary>
        /// Alt+r快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            // Places the tip at the position last recorded by MouseMove over this button.
            labelKeyTip.Left = MouseX + 20;
            // Both offsets are 20 pixels from the last point recorded by MouseMove, so the label
            // appears below and to the right of the pointer. Example: a pointer recorded at x 300,
            // y 10 puts the tip's top-left at 320, 30.
            labelKeyTip.Top = MouseY + 20;
            // One label serves all four buttons. The text is therefore set on every hover,
            // otherwise it would keep the shortcut of the last button hovered.
            labelKeyTip.Text = "Alt+R";
            // Show makes the shared label visible. It stays visible until the matching MouseLeave
            // hides it.
            labelKeyTip.Show();
        }

        /// <summary>
        /// Alt+r快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            // Hiding on leave keeps at most one tip on screen at a time, because all four buttons
            // share the same label.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Alt+r快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left turns it into a form x
            // coordinate for the tip label. e.Y stays button-relative; with 22-high buttons the
            // tip's Top lands 20 to 41 pixels from the form's top.
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }
        #endregion

        #region Alt+p快捷键效果
        /// <summary>
        /// Alt+p快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // MouseX and MouseY are shared by all buttons. A hover uses whatever the last
            // MouseMove recorded, which is this button's own position when the pointer moved over
            // it before hovering.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            // Same shared label as the preview tip; only the text differs, so the label's last
            // position and text always belong to the most recently hovered button.
            labelKeyTip.Show();
        }

        /// <summary>
        /// Alt+p快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared label when the pointer leaves the print button.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Alt+p快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // The button-relative x plus the button's Left converts the pointer position to form
            // coordinates, as for the preview button. y stays button-relative.
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }
        #endregion

        #region Alt+h快捷键效果
        /// <summary>
        /// Alt+h快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            // Uses the coordinates recorded by the help button's MouseMove, offset by 20 in each
            // direction.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Alt+h快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared tip when the pointer leaves the help button.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Alt+h快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            // Converts x to form coordinates by adding btHelp.Left. The tip therefore follows the
            // help button wherever setposition has placed it.
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }
        #endregion

        #region Alt+q快捷键效果
        /// <summary>
        /// Alt+q快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_MouseHover(object sender, EventArgs e)
        {
            // With the -64 applied in MouseMove, the tip's left edge lands 44 pixels left of the
            // pointer's form x. Example: a pointer at button x 10 on a Close button at Left 809
            // records 755, and the label's Left becomes 775.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// Alt+q快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            // Hides the shared tip when the pointer leaves the close button.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Alt+q快捷键效果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Close is the rightmost button, so the tip is shifted 64 pixels left to keep the
            // 62-wide label inside the form.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        #region 窗体尺寸发生变化
        /// <summary>
        /// 窗体尺寸发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormCapitalFlowSummary_Resize(object sender, EventArgs e)
        {
            // Before the first activation the width rule is skipped. setposition below still runs
            // on every resize either way.
            if (isFirstActived == false)
            {
                // Only HVState[0], the root level, decides the width rule here, not the level
                // currently shown. A landscape drilled page does not trigger it.
                if (HVState[0].Equals("横版级"))
                {
                    // This runs only in the Normal window state, so maximized and minimized
                    // windows keep their size. Setting Width raises Resize again, but on that
                    // second pass Width is already 1020, so the assignment causes no further
                    // change.
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                }
            }
            // Runs on every resize, so the viewer and the toolbar are re-centred for the new form
            // width and height.
            setposition();
        }
        #endregion

        #region 设置位置
        /// <summary>
        /// 设置位置
        /// </summary>
        private void setposition()
        {
            // Landscape levels get a 1010-wide viewer and portrait levels 750, centred. A
            // 1024-wide form with a portrait level gives Left = (1024 - 750) / 2 = 137. The height
            // leaves 40 pixels above for the toolbar row and 40 below.
            switch (HVState[drillDeep])
            {
                case "横版级":
                    {
                        reportViewer.Width = 1010;
                        // Integer division drops any half pixel. Example: a 1025-wide form with
                        // the landscape viewer gives (1025 - 1010) / 2 = 7.
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 40;
                        // The viewer height follows the form. A 768-high form gives 768 - 80 = 688
                        // pixels of viewer.
                        reportViewer.Height = this.Height - 80;
                        break;
                    }
                case "竖版级":
                    {
                        reportViewer.Width = 750;
                        // Same centring rule with the 750-pixel portrait width. A 900-wide form
                        // gives Left (900 - 750) / 2 = 75.
                        reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                        reportViewer.Top = 40;
                        // Top and height are identical for both orientations; only width and left
                        // change between levels.
                        reportViewer.Height = this.Height - 80;
                        break;
                    }
            }
            // Buttons line up right to left from the viewer's right edge plus 10, each 6 apart.
            // With Left 137 and width 750, Close sits at 137 + 750 - 88 + 10 = 809, Help at 715
            // and Print at 621.
            btClose.Left = reportViewer.Left + reportViewer.Width - btClose.Width + 10;
            // All the toolbar controls share Top 12, except the two labels at 16, which sit lower
            // to line up with the pickers.
            btClose.Top = 12;
            // Help sits left of Close by its own width plus a 6-pixel gap, so resizing a button in
            // the designer keeps the gaps at 6.
            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;
            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;
            // The date pickers, account list and preview button line up left to right from the
            // viewer's left edge, so the toolbar follows the viewer when orientation changes.
            labelFrom.Left = reportViewer.Left - 10;
            labelFrom.Top = 16;
            DTFrom.Left = reportViewer.Left + 10;
            DTFrom.Top = 12;
            // The To label and picker use fixed offsets of 130 and 150 from the viewer's left.
            // This leaves the From picker 120 pixels before the To label begins.
            labelTo.Left = reportViewer.Left + 130;
            labelTo.Top = 16;
            DTTo.Left = reportViewer.Left + 150;
            DTTo.Top = 12;
            // Each later control is placed from the previous one's right edge plus 6. Widening
            // DTTo or the combo box pushes everything to its right along with it.
            comboBoxAccount.Left = DTTo.Left + DTTo.Width + 6;
            comboBoxAccount.Top = 12;
            // The preview button follows the combo box. With the portrait viewer at Left 137, DTTo
            // starts at 287, and the rest follow from the designer widths.
            btPreview.Left = comboBoxAccount.Left + comboBoxAccount.Width + 6;
            btPreview.Top = 12;
        }
        #endregion

        #region "查看"按钮事件
        /// <summary>
        /// 查看按钮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btPreview_Click(object sender, EventArgs e)
        {
            // A range whose end equals its start passes, so a single day can be reported.
            if (DTFrom.Value > DTTo.Value)
            {
                // The message box is owned by this form. The method returns before any Reset, so
                // the report and drill state shown before the click stay untouched.
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Parsing the formatted date drops the time of day. startDate is midnight of the From
            // day and stopDate is midnight of the day after the To day, so picking the 15th as end
            // gives midnight on the 16th and the range reaches the end of the 15th.
            startDate = DateTime.Parse(DTFrom.Value.ToString("yyyy-MM-dd"));
            // Example: a single-day range with From and To on the same date stores startDate as
            // that midnight and stopDate as the next midnight, one day apart.
            stopDate = DateTime.Parse(DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));
            // Reset returns the viewer to its defaults and drops the local report's data sources,
            // embedded report path and drilled-in history. The lines below rebuild what the
            // designer set up; without them the next render has no report definition or data.
            reportViewer.Reset();
            // This is a new data source object. It wraps the BindingSource rather than a table, so
            // when loadData later points the BindingSource at showDS, the report reads the copied
            // rows through it without re-adding the source.
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.现金流汇总表BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCapitalFlowSummary)).BeginInit();
            this.SuspendLayout();
            // DataMember names the table inside the bound dataset. It must match a table name
            // there, or the BindingSource exposes no list to the report.
            this.现金流汇总表BindingSource.DataMember = "现金流汇总表";
            // The BindingSource is pointed at the dataSetCapitalFlowSummary field here. loadData
            // switches it to showDS only after a successful load.
            this.现金流汇总表BindingSource.DataSource = this.dataSetCapitalFlowSummary;
            this.dataSetCapitalFlowSummary.DataSetName = "DataSetCapitalFlowSummary";
            this.dataSetCapitalFlowSummary.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // The name must equal the dataset name inside ReportCapitalFlowSummary.rdlc, or the
            // report gets no rows for that dataset.
            reportDataSource1.Name = "DataSetCapitalFlowSummary_现金流汇总表";
            reportDataSource1.Value = this.现金流汇总表BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            // The embedded resource name is formed from the default namespace plus the folder path
            // plus the file name. Moving or renaming the .rdlc without changing this string leaves
            // the viewer without a report definition.
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.TALREFENReport.Report.ReportCapitalFlowSummary.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.现金流汇总表BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetCapitalFlowSummary)).EndInit();
            // ResumeLayout(false) resumes without forcing an immediate layout pass. setposition at
            // the end of this handler places the viewer explicitly.
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            // A fresh preview starts from the summary, so the short business-type labels apply
            // again until an account detail is opened.
            this.isDrillToCapitalAccountDetail = "否";
            // Reset also discarded any drilled-in reports, so depth returns to the root level,
            // whose orientation is HVState[0].
            this.drillDeep = 0;
            // On success loadData sets the parameters and refreshes the report itself. On failure
            // it sets the parameters but no RefreshReport runs from here.
            loadData();
            // Lays out for depth 0. Any earlier drill may have left the viewer at the landscape
            // width, and this brings it back to the root orientation.
            setposition();
        }
        #endregion

        #region 装载数据
        /// <summary>
        /// 装载数据
        /// </summary>
        private void loadData()
        {
            string err = "";
            // Stays 0 when the loader does not set it. setParameters then prints 0 for the 期初金额
            // header.
            decimal BeginMoney = 0;
            decimal EndMoney = 0;
            // Filled by the loader through ref. Only Tables[0] is read afterwards, both for its
            // row count and for its columns.
            System.Data.DataSet dataSetJXFHZ = new System.Data.DataSet();
            // Emptied first so rows from an earlier preview never mix with the new load; after a
            // failed load it stays empty.
            showDS.Clear();
            // Shown during the blocking server call and hidden on both outcomes before any further
            // message box appears.
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            // comboBoxAccount.Text carries either one account name or "全部账户". BeginMoney and
            // EndMoney stay 0 unless the call sets them.
            if (ClassLibraryOperation.Report.ClassReport.LoadCapticalFlowSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxAccount.Text.Trim(), startDate, stopDate, ref dataSetJXFHZ, ref BeginMoney, ref EndMoney, ref err))
            {
                // Hidden before the row copy and render, so the copy loop and the refresh run
                // without the wait message.
                waitMessage.Hide();
                // Parameters go in before the refresh at the end of this branch, so the header
                // totals and the rows rendered come from the same load.
                setParameters(BeginMoney, EndMoney);
                // Copies only the columns defined in the typed table, looked up by name. Each of
                // those columns must exist in the server's result or the row indexer throws; extra
                // server columns are ignored.
                for (int n = 0; n < dataSetJXFHZ.Tables[0].Rows.Count; n++)
                {
                    // NewRow gives a row with the typed table's schema. The row is not part of the
                    // table until Rows.Add below.
                    System.Data.DataRow row = showDS.Tables[0].NewRow();
                    for (int serialNumber = 0; serialNumber < showDS.Tables[0].Columns.Count; serialNumber++)
                    {
                        // Each typed column takes the value of the server column with the same
                        // name, whatever position that column holds in the server result. Column
                        // order on either side does not matter; only the names must match.
                        row[showDS.Tables[0].Columns[serialNumber].ColumnName] = dataSetJXFHZ.Tables[0].Rows[n][showDS.Tables[0].Columns[serialNumber].ColumnName];
                    }
                    // Rows are added one at a time in the server's order, so the report groups and
                    // sorts only as its own definition specifies.
                    showDS.Tables[0].Rows.Add(row);
                }
                // The report reads through this BindingSource, so pointing it at showDS is what
                // makes the copied rows visible.
                this.现金流汇总表BindingSource.DataSource = this.showDS;
                // Re-renders the root report with the new rows and parameters.
                reportViewer.RefreshReport();
            }
            else
            {
                waitMessage.Hide();
                // Parameters are still set, with both totals at 0, so the header shows the range
                // and account just requested.
                setParameters(BeginMoney, EndMoney);
                // The fixed code line follows the server text, so the box shows the reason first
                // and then the code.
                err += "错误代码：0711271403。装载现金流量汇总信息失败。\n";
                MessageBox.Show(this, err, "装载现金流量汇总信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        #region 钻取报表
        /// <summary>
        /// 钻取报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            // Incremented before any branch writes HVState[drillDeep], so each level stores its
            // orientation in its own slot and the parent's entry stays untouched for Back. HVState
            // has ten slots, so drillDeep must stay within 0 to 9.
            drillDeep++;
            // Holds either the account name or the bill number, read from the target's parameter
            // values depending on which branch runs.
            string ParaValue = "";
            // e.Report is the target report being opened. Parameters and data sources set on it
            // here are what the drilled-in page renders with.
            LocalReport localReport = (LocalReport)e.Report;
            // The target's declared parameters tell which report is opening: 分类信息, 账户名称 or 单号 each
            // selects a different loader.
            ReportParameterInfoCollection reportParameterInfoCollection = localReport.GetParameters();
            // Every declared parameter is visited. A target that declares more than one of the
            // three names runs each matching branch in declaration order, and each branch loads
            // data and sets parameters on the same report.
            foreach (ReportParameterInfo reportParameterInfo in reportParameterInfoCollection)
            {
                // The category page is recognised by its 分类信息 parameter. The three values passed
                // in the drillthrough become the loader's filters.
                if (reportParameterInfo.Name == "分类信息")
                {
                    string Category;
                    string FirstCategory;
                    string SecondCategory;
                    // The drillthrough must pass at least three values: category, first category
                    // and second category, in that order.
                    Category = reportParameterInfo.Values[0];
                    FirstCategory = reportParameterInfo.Values[1];
                    SecondCategory = reportParameterInfo.Values[2];
                    // The orientation is set before loading, so the slot holds this level's
                    // orientation even when the loader shows an error box.
                    HVState[drillDeep] = "竖版级";
                    // Uses the combo box's current account text and the saved range. Changing the
                    // combo selection after a preview therefore changes what this drill shows,
                    // while the root report keeps the earlier account.
                    drillToIncomeExpendFlow(localReport, Category, FirstCategory, SecondCategory);
                    // Category flow pages list the short business-type labels, so the flag returns
                    // to 否. A 单号 drill opened from here then uses the second switch.
                    isDrillToCapitalAccountDetail = "否";
                }
                else if (reportParameterInfo.Name == "账户名称")
                {
                    // A parameter with no values skips the branch. The depth was already raised
                    // above, so HVState[drillDeep] keeps whatever that slot held before.
                    if (reportParameterInfo.Values.Count > 0)
                    {
                        // Only the first value is used. The exact comparison that follows relies
                        // on the "全部账户" text inserted by LoadAccountList.
                        ParaValue = reportParameterInfo.Values[0];
                        // "全部账户" opens the portrait account summary. Any other name opens the
                        // landscape detail for that one account.
                        if (ParaValue.Equals("全部账户"))
                        {
                            // The loader does not read HVState, so writing the slot after the call
                            // gives the same result as writing it before.
                            drillCapitalAccountSummary(localReport);
                            HVState[drillDeep] = "竖版级";
                            isDrillToCapitalAccountDetail = "否";
                        }
                        else
                        {
                            // The account name becomes both the header's 账户名称 and the server
                            // filter, applied over the range saved by the last preview.
                            drillToCapitalAccountDetail(localReport, ParaValue);
                            HVState[drillDeep] = "横版级";
                            // This flag decides which business-type labels the 单号 branch matches.
                            // "是" expects the composite labels of the account detail report, such
                            // as "付货款 - 进货货款". "否" expects the short labels used elsewhere, such
                            // as "进货".
                            isDrillToCapitalAccountDetail = "是";
                        }
                    }
                }
                else if (reportParameterInfo.Name == "单号")
                {
                    // One wait message covers this whole branch and is hidden at its end.
                    // drillToJHD, drillToFKD and drillToMoneyJRHUJCHRD also show their own
                    // messages while their calls run.
                    ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                    waitMessage.Show();
                    // Values[0] is the bill number and Values[1] the business-type label that
                    // picks the bill loader.
                    ParaValue = reportParameterInfo.Values[0];
                    // The drillthrough must supply at least two values. Values[1] throws when only
                    // the bill number is passed.
                    string bussinessType = reportParameterInfo.Values[1];
                    string tempBussinessType;
                    // The flag is a string compared with Equals. It holds 是 only after an
                    // account-detail drill and is reset to 否 by the other drill paths and by a new
                    // preview.
                    if (isDrillToCapitalAccountDetail.Equals("是"))
                    {
                        tempBussinessType = bussinessType;
                        // Exact, case-sensitive match. A label not listed here leaves
                        // HVState[drillDeep] as it was, and no loader runs in this switch, though
                        // the prefix switch below may still match.
                        switch (tempBussinessType)
                        {
                            case "POS收应收款":
                            case "收应收货款 - 销售收入":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // bussinessType is passed on because drillToSKD chooses
                                    // between its managed-side and POS-side loaders from this
                                    // label.
                                    drillToSKD(localReport, ParaValue, bussinessType);
                                }
                                break;
                            case "收货款 - 销售收入":
                            case "收货款 - 销售收入 - 退货":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Sales and their returns share one loader.
                                    // drillToManageSaleBill reads the bill's own 业务类型 to label a
                                    // return and to switch the wording to payments.
                                    drillToManageSaleBill(localReport, ParaValue);
                                }
                                break;
                            case "收货款 - 销售收入(POS)":
                                {
                                    // A POS sale bill opened from the account detail is laid out
                                    // in landscape; opened from the other reports it is portrait.
                                    HVState[drillDeep] = "横版级";
                                    drillToPOSSaleBill(localReport, ParaValue);
                                }
                                break;
                            case "付应付货款 - 进货货款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Portrait layout for the payable payment bill, loaded by bill
                                    // number.
                                    drillToFKD(localReport, ParaValue);
                                }
                                break;
                            case "付货款 - 进货货款 - 退货":
                            case "付货款 - 进货货款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Purchases and purchase returns share drillToJHD, which
                                    // builds its title suffix from the bill's own 业务类型 rather than
                                    // from this label.
                                    drillToJHD(localReport, ParaValue);
                                }
                                break;
                            case "转账付款":
                            case "转账收款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Both transfer directions open the same transfer bill,
                                    // identified only by its number.
                                    drillToZZD(localReport, ParaValue);
                                }
                                break;
                            case "收借入资金 - 借入资金":
                            case "还借入资金 - 还出资金":
                            case "付借出资金 - 借出资金":
                            case "还借出资金 - 还入资金":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // The composite label is passed through unchanged.
                                    // drillToMoneyJRHUJCHRD maps it to one of its four server
                                    // keys.
                                    drillToMoneyJRHUJCHRD(localReport, ParaValue, bussinessType);
                                }
                                break;

                        }
                        // Runs after the exact-match switch above, not instead of it, and matches
                        // on the first two characters only. bussinessType needs at least two
                        // characters here or Substring throws.
                        switch (bussinessType.Substring(0, 2))
                        {
                            // Example: a label starting 收款 opens a general receipt. "收货款 - 销售收入"
                            // begins with 收货, not 收款, so it reaches no case in this switch.
                            case "收款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    drillToYBSKD(localReport, ParaValue);
                                }
                                break;
                            // Labels starting 付款 open a general payment bill. "付货款 - 进货货款" begins
                            // with 付货, so it is handled only by the exact switch above.
                            case "付款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    drillToYBFKD(localReport, ParaValue);
                                }
                                break;
                            // Labels starting 摊销 open an amortization payment bill.
                            case "摊销":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    drillToTXFKD(localReport, ParaValue);
                                }
                                break;

                        }
                    }
                    else
                    {
                        // These are the short labels used by the summary and category pages. Here
                        // 收款 and 付款 must match the whole label, unlike the two-character prefix
                        // match used for account-detail labels.
                        switch (bussinessType)
                        {
                            case "收未收售货款":
                            case "POS收应收款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Both labels use drillToSKD, which sends 收未收售货款 to the
                                    // managed-side loader and POS收应收款 to the POS loader.
                                    drillToSKD(localReport, ParaValue, bussinessType);
                                }
                                break;
                            case "收款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // The whole label 收款 opens a general receipt bill.
                                    drillToYBSKD(localReport, ParaValue);
                                }
                                break;
                            case "销售":
                            case "销售退货":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Sale and sale return share one loader, as in the
                                    // account-detail switch.
                                    drillToManageSaleBill(localReport, ParaValue);
                                }
                                break;
                            case "POS销售":
                            case "POS销售退货":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Portrait here, while the same POS bill opened from an
                                    // account detail is stored as landscape.
                                    drillToPOSSaleBill(localReport, ParaValue);
                                }
                                break;
                            case "付未付进货款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // The short 付未付进货款 label opens the same payable payment bill
                                    // as the composite 付应付货款 label does.
                                    drillToFKD(localReport, ParaValue);
                                }
                                break;
                            case "付款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    drillToYBFKD(localReport, ParaValue);
                                }
                                break;
                            case "付摊销付款":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // Only the exact label 付摊销付款 opens the amortization bill on
                                    // this path.
                                    drillToTXFKD(localReport, ParaValue);
                                }
                                break;
                            case "进货":
                            case "进货退货":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    drillToJHD(localReport, ParaValue);
                                }
                                break;
                            case "借入资金":
                            case "还出资金":
                            case "借出资金":
                            case "还入资金":
                                {
                                    HVState[drillDeep] = "竖版级";
                                    // The short loan labels are passed on and mapped by
                                    // drillToMoneyJRHUJCHRD, so both label styles reach the same
                                    // four server keys.
                                    drillToMoneyJRHUJCHRD(localReport, ParaValue, bussinessType);
                                }
                                break;
                        }
                    }
                    // Hidden after the chosen loader returns, whether or not any case matched.
                    waitMessage.Hide();
                }
            }
            // Relayout after every drillthrough so width and toolbar positions follow the new
            // level's orientation.
            setposition();
        }

        /// <summary>
        /// 资金账户汇总表
        /// </summary>
        /// <param name="localReport"></param>
        private void drillCapitalAccountSummary(Microsoft.Reporting.WinForms.LocalReport localReport)
        {
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            // Four parameters only. The summary covers all accounts, so no totals or categories
            // are passed.
            ReportParameter[] ParaArray = new ReportParameter[4];
            ParaArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ParaArray[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ParaArray[2] = new ReportParameter("操作员", userInfo.StaffName);
            // The summary covers every account, so the account name parameter is left empty.
            ParaArray[3] = new ReportParameter("账户名称", "");
            // Parameters are set before the query, so a failed load still leaves the header filled
            // on the drilled page.
            localReport.SetParameters(ParaArray);
            System.Data.DataSet dataSetIncomeExpendFlow = new System.Data.DataSet();
            string err = "";
            // Queries with startDate and stopDate as saved by the last preview; the 时间段 text above
            // is built from the pickers.
            if (ClassLibraryOperation.Report.ClassReport.LoadCapitalAccountSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, startDate, stopDate, ref dataSetIncomeExpendFlow, ref err))
            {
                // A fresh typed dataset per drill, so rows from an earlier drill never carry over
                // into this one.
                DS.DataSetCapitalAccountSummary ds = new DS.DataSetCapitalAccountSummary();
                int n;
                // Same copy-by-column-name loop as loadData, driven by the typed table's columns.
                for (n = 0; n < dataSetIncomeExpendFlow.Tables[0].Rows.Count; n++)
                {
                    System.Data.DataRow row = ds.Tables[0].NewRow();
                    for (int serialNumber = 0; serialNumber < ds.Tables[0].Columns.Count; serialNumber++)
                    {
                        row[ds.Tables[0].Columns[serialNumber].ColumnName] = dataSetIncomeExpendFlow.Tables[0].Rows[n][ds.Tables[0].Columns[serialNumber].ColumnName];
                    }
                    ds.Tables[0].Rows.Add(row);
                }
                // The data source name must equal the dataset name in the drilled-in report's
                // definition.
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetCapitalAccountSummary_资金账户汇总信息", ds.Tables[0]));
                // Hidden only after the data source is attached, so the wait message covers the
                // copy as well.
                waitMessage.Hide();
            }
            else
            {
                waitMessage.Hide();
                // The code line here is appended after a newline, following the server text.
                err += "\n错误代码：0712150053。加载资金账户汇总信息失败！";
                MessageBox.Show(this, err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// 钻取到资金账户明细表
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToCapitalAccountDetail(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            // The typed dataset is created before the query. It is attached to the report only
            // when the load succeeds.
            DS.DataSetCapitalAccountDetail ds = new DS.DataSetCapitalAccountDetail();
            ReportParameter[] ParaArray = new ReportParameter[4];
            ParaArray[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // One space separates the two dates here, where setParameters and
            // drillCapitalAccountSummary use two.
            string timeRange = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            ParaArray[1] = new ReportParameter("时间段", timeRange);
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ParaArray[2] = new ReportParameter("操作员", userInfo.StaffName);
            // The account name taken from the drillthrough value fills the detail page's header.
            ParaArray[3] = new ReportParameter("账户名称", paraValue);
            localReport.SetParameters(ParaArray);
            System.Data.DataSet dataSetIncomeExpendFlow = new System.Data.DataSet();
            string err = "";
            // The server filter is this one account name plus the range saved by the last preview.
            if (ClassLibraryOperation.Report.ClassReport.LoadCapitalAccountDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, startDate, stopDate, ref dataSetIncomeExpendFlow, ref err))
            {
                int n;
                for (n = 0; n < dataSetIncomeExpendFlow.Tables[0].Rows.Count; n++)
                {
                    System.Data.DataRow row = ds.Tables[0].NewRow();
                    for (int serialNumber = 0; serialNumber < ds.Tables[0].Columns.Count; serialNumber++)
                    {
                        row[ds.Tables[0].Columns[serialNumber].ColumnName] = dataSetIncomeExpendFlow.Tables[0].Rows[n][ds.Tables[0].Columns[serialNumber].ColumnName];
                    }
                    ds.Tables[0].Rows.Add(row);
                }
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetCapitalAccountDetail_资金账户明细信息", ds.Tables[0]));
                waitMessage.Hide();
            }
            else
            {
                waitMessage.Hide();
                err += "\n错误代码：0712131739。加载资金账户明细信息失败！";
                MessageBox.Show(this, err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到进货单详细信息
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToJHD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string strERR = "";
            System.Data.DataSet StockBill = new System.Data.DataSet();
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            waitMessage.Show();
            // Three nested checks follow, each with its own message: a failed load, no table, and
            // a table with no rows.
            if (ClassLibraryOperation.Report.ClassReport.LoadJHDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref StockBill, ref strERR))
            {
                if (StockBill.Tables.Count > 0)
                {
                    // Row 0 supplies every header field. The line loop further down reads every
                    // row.
                    if (StockBill.Tables[0].Rows.Count > 0)
                    {
                        // All 19 slots are filled on this path before SetParameters.
                        ReportParameter[] paramArray = new ReportParameter[19];
                        paramArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // 业务类型 "进货" prints no suffix; any other type is shown in parentheses after
                        // the title.
                        string Type = StockBill.Tables[0].Rows[0]["业务类型"].ToString();
                        if (Type.Equals("进货"))
                        {
                            Type = "";
                        }
                        else
                        {
                            Type = "(" + Type + ")";
                        }
                        // Example: a 业务类型 of 进货退货 gives the suffix "(进货退货)", and 进货 gives an empty
                        // suffix.
                        paramArray[1] = new ReportParameter("单类型", Type);
                        paramArray[2] = new ReportParameter("开单日期", StockBill.Tables[0].Rows[0]["进货日期"].ToString());
                        paramArray[3] = new ReportParameter("付款账户", StockBill.Tables[0].Rows[0]["货款支出账户"].ToString());
                        // The print date is today in zero-padded yyyy-MM-dd form.
                        paramArray[4] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                        string SupplierName = StockBill.Tables[0].Rows[0]["供货商"].ToString();
                        // A name of eight or more digits is treated as a member card number, so
                        // the holder's 姓名 is appended after a space for display.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(SupplierName) && SupplierName.Length >= 8)
                        {
                            // Example: a supplier "12345678" whose 姓名 column holds N is displayed
                            // as "12345678 N".
                            SupplierName = SupplierName + " " + StockBill.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        paramArray[5] = new ReportParameter("供货商名称", SupplierName);
                        // Refreshes the shared partner list before the lookup. When the refresh
                        // fails, the lookup below still runs against whatever the list holds.
                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref strERR))
                        {
                            // The wait message is hidden on both outcomes of the partner load, so
                            // the rest of the method runs without it.
                            waitMessage.Hide();
                        }
                        else
                        {
                            waitMessage.Hide();
                            strERR += "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            MessageBox.Show(this, strERR, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // Single quotes are doubled because the name sits inside a quoted
                        // DataTable.Select filter. A name containing an apostrophe would otherwise
                        // end the literal early.
                        System.Data.DataRow[] dest = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + SupplierName.Replace("'", "''") + "'");
                        // Only the first match is used when several partners share the same name.
                        if (dest.Length > 0)
                        {
                            // A missing phone or address prints as empty instead of failing the
                            // cast from DBNull.
                            if (dest[0]["联系电话"] == System.DBNull.Value)
                            {
                                paramArray[6] = new ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                // The direct cast requires 联系电话 to hold a string when it is not
                                // DBNull.
                                paramArray[6] = new ReportParameter("供货商电话", (string)dest[0]["联系电话"]);
                            }
                            if (dest[0]["邮政地址"] == System.DBNull.Value)
                            {
                                paramArray[7] = new ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                paramArray[7] = new ReportParameter("供货商地址", (string)dest[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            paramArray[6] = new ReportParameter("供货商电话", "");
                            paramArray[7] = new ReportParameter("供货商地址", "");
                        }
                        // IsValidNumber gates both amount parameters. When the check fails, the
                        // bill prints 0 and an empty 金额大写 line.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(StockBill.Tables[0].Rows[0]["总金额"].ToString()))
                        {
                            paramArray[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(StockBill.Tables[0].Rows[0]["总金额"].ToString()));
                            paramArray[9] = new ReportParameter("金额", StockBill.Tables[0].Rows[0]["总金额"].ToString());
                        }
                        else
                        {
                            paramArray[8] = new ReportParameter("金额大写", "");
                            paramArray[9] = new ReportParameter("金额", "0");
                        }
                        // Money and MoneyPayed stay empty when their column is DBNull.
                        string Status = "";
                        string Money = "";
                        string MoneyPayed = "";
                        if (StockBill.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                        {
                            // The leading minus is stripped from both amounts so the comparison
                            // works on magnitudes. Example: 总金额 -150 and 付款金额 -100 become 150 and
                            // 100, giving RetValue 50 outstanding.
                            if (StockBill.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                // Substring from index 1 drops exactly one leading character, the
                                // minus sign found by the check above.
                                Money = StockBill.Tables[0].Rows[0]["总金额"].ToString().Substring(1, StockBill.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                            }
                            else
                            {
                                Money = StockBill.Tables[0].Rows[0]["总金额"].ToString();
                            }
                            Money = ClassLibraryCommon.Money.getMoneyFormatString(Money);
                        }
                        if (StockBill.Tables[0].Rows[0]["付款金额"] != System.DBNull.Value)
                        {
                            if (StockBill.Tables[0].Rows[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                MoneyPayed = StockBill.Tables[0].Rows[0]["付款金额"].ToString().Substring(1, StockBill.Tables[0].Rows[0]["付款金额"].ToString().Length - 1);
                            }
                            else
                            {
                                MoneyPayed = StockBill.Tables[0].Rows[0]["付款金额"].ToString();
                            }
                            MoneyPayed = ClassLibraryCommon.Money.getMoneyFormatString(MoneyPayed);
                        }
                        // Both amounts must be non-null by here; an empty string makes
                        // decimal.Parse throw.
                        decimal RetValue = decimal.Parse(Money) - decimal.Parse(MoneyPayed);
                        // Zero means settled. Positive means part is still unpaid, or unreceived
                        // for non-purchase types. Negative means overpaid and is shown as its
                        // absolute value.
                        if (RetValue == 0)
                        {
                            // 已结算 is this bill's settled label; the sale bill uses 已结清 instead.
                            Status = "已结算";
                        }
                        else if (RetValue > 0)
                        {
                            // Only 进货 uses the paid and unpaid wording; every other type, returns
                            // included, uses the received wording.
                            if (StockBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                // With the example above, 150 against 100 paid, and type 进货, the
                                // text shows 100 as 实付货款 and 50 as 未付货款. Both amounts pass through
                                // getMoneyFormatString.
                                Status = "实付货款: " + MoneyPayed + "  未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                            }
                            else
                            {
                                Status = "已收货款: " + MoneyPayed + "  未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                            }
                        }
                        else
                        {
                            // Negation turns the overpayment into a positive amount for display.
                            // Example: 100 due against 120 paid gives -20, shown as 20 多付货款.
                            RetValue = RetValue * (-1);
                            if (StockBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                Status = "实付货款: " + MoneyPayed + "  多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                            }
                            else
                            {
                                Status = "已收货款: " + MoneyPayed + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                            }
                        }
                        paramArray[10] = new ReportParameter("结算状态", Status);
                        // The direct cast requires 备注 to hold a string. The other header fields
                        // are read with ToString instead.
                        paramArray[11] = new ReportParameter("备注", (string)StockBill.Tables[0].Rows[0]["备注"]);
                        paramArray[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        paramArray[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        paramArray[14] = new ReportParameter("制单人", userInfo.StaffName);
                        // The "未知经手人" placeholder prints as a blank handler.
                        if (StockBill.Tables[0].Rows[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                        {
                            paramArray[15] = new ReportParameter("经手人", "");
                        }
                        else
                        {
                            // The same string cast applies to 经手人 when it is not the placeholder
                            // value.
                            paramArray[15] = new ReportParameter("经手人", (string)StockBill.Tables[0].Rows[0]["经手人"]);
                        }
                        // The raw 业务类型 goes into 单号类型, while slot 1 holds only the parenthesised
                        // suffix.
                        paramArray[16] = new ReportParameter("单号类型", (string)StockBill.Tables[0].Rows[0]["业务类型"]);
                        paramArray[17] = new ReportParameter("单号", paraValue);
                        if (StockBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                        {
                            // Purchases pay out of the account; any other type receives into it.
                            paramArray[18] = new ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            paramArray[18] = new ReportParameter("账户类型", "收款");
                        }
                        // All 19 slots are filled by this point. SetParameters runs before the
                        // data source is added.
                        localReport.SetParameters(paramArray);
                        DS.DataSetJHD ReportDataSets = new DS.DataSetJHD();
                        // One report row per bill line. 单内序号 defaults to 0 when null, and 用户编号
                        // comes from the logged-in user rather than the bill.
                        for (int n = 0; n < StockBill.Tables[0].Rows.Count; n++)
                        {
                            System.Data.DataRow row = ReportDataSets.Tables[0].NewRow();
                            // Every line row carries the same user ID and bill number, taken from
                            // the logged-in user and the drillthrough value rather than from the
                            // bill rows.
                            row["用户编号"] = userInfo.UserID;
                            row["进货单编号"] = paraValue;
                            if (StockBill.Tables[0].Rows[n]["单内序号"] != System.DBNull.Value)
                            {
                                row["单内序号"] = StockBill.Tables[0].Rows[n]["单内序号"];
                            }
                            else
                            {
                                row["单内序号"] = 0;
                            }
                            row["商品名称"] = StockBill.Tables[0].Rows[n]["商品名称"];
                            row["计量单位"] = StockBill.Tables[0].Rows[n]["计量单位"];
                            row["进货单价"] = StockBill.Tables[0].Rows[n]["进货单价"];
                            row["进货数量"] = StockBill.Tables[0].Rows[n]["进货数量"];
                            row["金额"] = StockBill.Tables[0].Rows[n]["金额"];
                            row["仓库"] = StockBill.Tables[0].Rows[n]["仓库"];
                            row["备注"] = StockBill.Tables[0].Rows[n]["备注"];
                            ReportDataSets.Tables[0].Rows.Add(row);
                        }
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", ReportDataSets.Tables[0]));
                    }
                    else
                    {
                        waitMessage.Hide();
                        // The three messages carry different codes, so the no-rows, no-table and
                        // failed-load cases can be told apart.
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0707061626。加载进货单明细失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    waitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "错误代码：0707061625。加载进货单明细失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                waitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0707061624。加载进货单明细失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到摊销付款单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToTXFKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string err = "";
            System.Data.DataSet dataSetFKD = new System.Data.DataSet();
            System.Data.DataSet dataSetIncome = new System.Data.DataSet();
            // Correct1 stays false unless the success branch starts. A false value selects the
            // placeholder block below.
            bool Correct1 = false;
            // isMemberCard chooses which list the payee is looked up in and how the phone text is
            // built.
            bool isMemberCard = false;
            // Two datasets come back. dataSetFKD supplies the header row and dataSetIncome the
            // line table.
            if (ClassLibraryOperation.Report.ClassReport.LoadTXFKDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSetFKD, ref dataSetIncome, ref err))
            {
                // A load that returns true but leaves an error text counts as failed, so the
                // placeholder report below is built instead.
                if (err == "")
                {
                    Correct1 = true;
                    ReportParameter[] ParaArray = new ReportParameter[17];
                    ParaArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ParaArray[1] = new ReportParameter("单号", paraValue);
                    // Row 0 of the header table must exist; an empty table makes this index throw.
                    ParaArray[2] = new ReportParameter("开单日期", dataSetFKD.Tables[0].Rows[0]["付款日期"].ToString());
                    ParaArray[3] = new ReportParameter("账户", dataSetFKD.Tables[0].Rows[0]["支出账户"].ToString());
                    // ToShortDateString follows the current culture, unlike the fixed yyyy-MM-dd
                    // used by the purchase and loan bills.
                    ParaArray[4] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                    ParaArray[5] = new ReportParameter("单位名称", dataSetFKD.Tables[0].Rows[0]["收款单位"].ToString());
                    // Both lists must load before any lookup. If the partner load fails, && skips
                    // the member load, and phone and address print empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref err) && FormMain.MemberBaseInfo.Load(ref err))
                    {
                        // One of the two branches below always assigns dest1, because the second
                        // runs whenever the first did not.
                        System.Data.DataRow[] dest1 = null;
                        // Eight or more digits marks a member card. Card holders are looked up in
                        // the member list and show landline and mobile joined by a space; others
                        // come from the partner list with the landline only.
                        if (dataSetFKD.Tables[0].Rows[0]["收款单位"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSetFKD.Tables[0].Rows[0]["收款单位"].ToString()))
                        {
                            isMemberCard = true;
                            dest1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSetFKD.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (!isMemberCard)
                        {
                            dest1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSetFKD.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (dest1.Length > 0)
                        {
                            if (isMemberCard)
                            {
                                string phone = "";
                                if (dest1[0]["联系电话"] != System.DBNull.Value)
                                {
                                    // Example: landline L and mobile M give "L M". A landline
                                    // alone keeps a trailing space.
                                    phone = phone + dest1[0]["联系电话"].ToString() + " ";
                                }
                                if (dest1[0]["手机电话"] != System.DBNull.Value)
                                {
                                    phone = phone + dest1[0]["手机电话"].ToString();
                                }
                                ParaArray[6] = new ReportParameter("单位电话", phone);
                            }
                            else
                            {
                                if (dest1[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ParaArray[6] = new ReportParameter("单位电话", "");
                                }
                                else
                                {
                                    ParaArray[6] = new ReportParameter("单位电话", dest1[0]["联系电话"].ToString());
                                }
                            }
                            if (dest1[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ParaArray[7] = new ReportParameter("单位地址", "");
                            }
                            else
                            {
                                ParaArray[7] = new ReportParameter("单位地址", dest1[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ParaArray[6] = new ReportParameter("单位电话", "");
                            ParaArray[7] = new ReportParameter("单位地址", "");
                        }
                    }
                    else
                    {
                        ParaArray[6] = new ReportParameter("单位电话", "");
                        ParaArray[7] = new ReportParameter("单位地址", "");
                    }
                    ParaArray[8] = new ReportParameter("支出分类", dataSetFKD.Tables[0].Rows[0]["支出分类"].ToString());
                    // The amount text is passed as the server formatted it, with no IsValidNumber
                    // check, unlike the purchase bill.
                    ParaArray[9] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSetFKD.Tables[0].Rows[0]["付款金额"].ToString()));
                    ParaArray[10] = new ReportParameter("金额", dataSetFKD.Tables[0].Rows[0]["付款金额"].ToString());
                    ParaArray[11] = new ReportParameter("摘要", dataSetFKD.Tables[0].Rows[0]["摘要"].ToString());
                    ParaArray[12] = new ReportParameter("备注", dataSetFKD.Tables[0].Rows[0]["备注"].ToString());
                    ParaArray[13] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ParaArray[14] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ParaArray[15] = new ReportParameter("制单人", userInfo.StaffName);
                    ParaArray[16] = new ReportParameter("经手人", dataSetFKD.Tables[0].Rows[0]["经手人"].ToString());
                    // Parameters are set before the detail table is checked, so the header shows
                    // even when no line table came back.
                    localReport.SetParameters(ParaArray);
                    // Without a detail table the header parameters stay set and the message
                    // explains the missing lines.
                    if (dataSetIncome.Tables.Count > 0)
                    {
                        DS.DataSetTXFKD ReportDataSets = new DS.DataSetTXFKD();
                        for (int n = 0; n < dataSetIncome.Tables[0].Rows.Count; n++)
                        {
                            System.Data.DataRow row = ReportDataSets.Tables[0].NewRow();
                            // Same copy-by-column-name loop into the typed amortization table.
                            for (int serialNumber = 0; serialNumber < ReportDataSets.Tables[0].Columns.Count; serialNumber++)
                            {
                                row[ReportDataSets.Tables[0].Columns[serialNumber].ColumnName] = dataSetIncome.Tables[0].Rows[n][ReportDataSets.Tables[0].Columns[serialNumber].ColumnName];
                            }
                            ReportDataSets.Tables[0].Rows.Add(row);
                        }
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetTXFKD_付款单信息", ReportDataSets.Tables[0]));
                    }
                    else
                    {
                        localReport.SetParameters(ParaArray);
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0712130144，加载摊销付款信息失败。\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                // Placeholder values let the drilled page render the bill number and company
                // header when the bill could not be read.
                if (Correct1 == false)
                {
                    Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[17];
                    ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    // The date placeholder is the current time, including its time part, produced
                    // by ToString.
                    ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToString());
                    ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("账户", "");
                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "");
                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                    ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("支出分类", "");
                    // Uses GetCnString on "0", to match the 金额 placeholder of 0.
                    ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString("0"));
                    ParaArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    ParaArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "");
                    ParaArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                    ParaArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ParaArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ParaArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    ParaArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                    localReport.SetParameters(ParaArray);
                    // Reached only when the load returned true with error text. That text is
                    // appended to the message.
                    System.Windows.Forms.MessageBox.Show(this, "错误代码：0712130145，加载摊销付款信息失败。\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// 钻取到应付账款付款单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToYBFKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string err = "";
            System.Data.DataSet YBFKD = new System.Data.DataSet();
            // Correct selects the placeholder block. b marks a payee that is a member card.
            bool Correct = false;
            bool b = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadYBFKDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref YBFKD, ref err))
            {
                // Success needs both a true return and an empty error text; anything else falls to
                // the placeholder report below.
                if (err == "")
                {
                    Correct = true;
                    Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[20];
                    paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // 单类型 付款 and 单位类型 收款 are fixed for this payment bill.
                    paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "付款");
                    paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", YBFKD.Tables[0].Rows[0]["付款日期"].ToString());
                    paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", YBFKD.Tables[0].Rows[0]["支出账户"].ToString());
                    paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                    paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "收款");
                    paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", YBFKD.Tables[0].Rows[0]["收款单位"].ToString());
                    // Same rule as the amortization bill: both lists must load before any lookup.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref err) && FormMain.MemberBaseInfo.Load(ref err))
                    {
                        System.Data.DataRow[] dest1 = null;
                        // Same member-card rule: eight or more digits means the member list and a
                        // combined phone; otherwise the partner list.
                        if (YBFKD.Tables[0].Rows[0]["收款单位"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(YBFKD.Tables[0].Rows[0]["收款单位"].ToString()))
                        {
                            b = true;
                            dest1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + YBFKD.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (!b)
                        {
                            dest1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + YBFKD.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (dest1.Length > 0)
                        {
                            if (b)
                            {
                                string phone = "";
                                if (dest1[0]["联系电话"] != System.DBNull.Value)
                                {
                                    // Same phone joining as the amortization bill: landline, then
                                    // a space, then mobile.
                                    phone = phone + dest1[0]["联系电话"].ToString() + " ";
                                }
                                if (dest1[0]["手机电话"] != System.DBNull.Value)
                                {
                                    phone = phone + dest1[0]["手机电话"].ToString();
                                }
                                paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", phone);
                            }
                            else
                            {
                                if (dest1[0]["联系电话"] == System.DBNull.Value)
                                {
                                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                                }
                                else
                                {
                                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", dest1[0]["联系电话"].ToString());
                                }
                            }
                            if (dest1[0]["邮政地址"] == System.DBNull.Value)
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                            }
                            else
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", dest1[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                            paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                        }
                    }
                    else
                    {
                        paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                        paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    // 分类类型 is fixed as 支出 on the success path, and 分类内容 comes from 支出分类.
                    paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "支出");
                    paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", YBFKD.Tables[0].Rows[0]["支出分类"].ToString());
                    paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(YBFKD.Tables[0].Rows[0]["付款金额"].ToString()));
                    paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", YBFKD.Tables[0].Rows[0]["付款金额"].ToString());
                    paramArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", YBFKD.Tables[0].Rows[0]["摘要"].ToString());
                    paramArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", YBFKD.Tables[0].Rows[0]["备注"].ToString());
                    paramArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paramArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paramArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    paramArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", YBFKD.Tables[0].Rows[0]["经手人"].ToString());
                    localReport.SetParameters(paramArray);
                    DS.DataSetYFKFKD ReportDataSets = new DS.DataSetYFKFKD();
                    // No line items are loaded for this bill; an empty typed table gives the
                    // report a data source instance under its dataset name.
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYFKFKD_应付账款付款信息", ReportDataSets.Tables[0]));
                }
            }
            // Runs both when the load fails and when it returns an error text.
            if (Correct == false)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[20];
                paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "付款");
                paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                // The placeholder date is a short date without time, where the transfer and
                // amortization placeholders use the full current time.
                paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToShortDateString());
                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", "");
                paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "收款");
                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "");
                paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "收入");
                paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", "");
                paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                paramArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "");
                paramArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                paramArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paramArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paramArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                paramArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                localReport.SetParameters(paramArray);
                DS.DataSetYFKFKD ReportDataSets = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYFKFKD_应付账款付款信息", ReportDataSets.Tables[0]));
                // err holds the loader's text, or stays empty when the load itself returned false
                // without setting any.
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到付未付进货款的付款单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToFKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string strERR = "";
            System.Data.DataSet WFFK = new System.Data.DataSet();
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            waitMessage.Show();
            // Same three-level check as the purchase bill, with its own set of codes.
            if (ClassLibraryOperation.Report.ClassReport.LoadFKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref WFFK, ref strERR))
            {
                if (WFFK.Tables.Count > 0)
                {
                    if (WFFK.Tables[0].Rows.Count > 0)
                    {
                        ReportParameter[] ParaArray = new ReportParameter[16];
                        ParaArray[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // The bill number fills 付款单号 here and 单号 again at the end of the array.
                        ParaArray[1] = new ReportParameter("付款单号", paraValue);
                        ParaArray[2] = new ReportParameter("开单日期", WFFK.Tables[0].Rows[0]["付款日期"].ToString());
                        ParaArray[3] = new ReportParameter("付款账户", WFFK.Tables[0].Rows[0]["支出账户名称"].ToString());
                        ParaArray[4] = new ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                        // A supplier of eight or more digits is shown with the card holder's 姓名
                        // appended.
                        string Supplier = WFFK.Tables[0].Rows[0]["供货商简称"].ToString();
                        // Same card rule: eight or more digits, with the holder's 姓名 appended for
                        // display.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(Supplier) && Supplier.Length >= 8)
                        {
                            Supplier = Supplier + " " + WFFK.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        ParaArray[5] = new ReportParameter("收款单位名称", Supplier);
                        // All four filters are "%" here, while the payment and receipt bills pass
                        // 是 as the second argument.
                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref strERR))
                        {
                            waitMessage.Hide();
                        }
                        else
                        {
                            waitMessage.Hide();
                            strERR += "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            MessageBox.Show(this, strERR, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The lookup uses the stored 供货商简称, without the appended name.
                        System.Data.DataRow[] dest = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + WFFK.Tables[0].Rows[0]["供货商简称"].ToString().Replace("'", "''") + "'");
                        if (dest.Length > 0)
                        {
                            if (dest[0]["联系电话"] == System.DBNull.Value)
                            {
                                ParaArray[6] = new ReportParameter("收款单位电话", "");
                            }
                            else
                            {
                                // The direct cast requires 联系电话 to hold a string when it is not
                                // DBNull.
                                ParaArray[6] = new ReportParameter("收款单位电话", (string)dest[0]["联系电话"]);
                            }
                            if (dest[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ParaArray[7] = new ReportParameter("收款单位地址", "");
                            }
                            else
                            {
                                ParaArray[7] = new ReportParameter("收款单位地址", (string)dest[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            ParaArray[6] = new ReportParameter("收款单位电话", "");
                            ParaArray[7] = new ReportParameter("收款单位地址", "");
                        }
                        // IsValidNumber gates both amount parameters. When the check fails, the
                        // amount prints 0 and the uppercase line stays empty.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(WFFK.Tables[0].Rows[0]["付款金额"].ToString()))
                        {
                            ParaArray[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(WFFK.Tables[0].Rows[0]["付款金额"].ToString()));
                            ParaArray[9] = new ReportParameter("金额", WFFK.Tables[0].Rows[0]["付款金额"].ToString());
                        }
                        else
                        {
                            ParaArray[8] = new ReportParameter("金额大写", "");
                            ParaArray[9] = new ReportParameter("金额", "0");
                        }
                        ParaArray[10] = new ReportParameter("摘要", WFFK.Tables[0].Rows[0]["摘要"].ToString());
                        ParaArray[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        ParaArray[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        ParaArray[13] = new ReportParameter("制单人", userInfo.StaffName);
                        ParaArray[14] = new ReportParameter("经手人", WFFK.Tables[0].Rows[0]["经手人"].ToString());
                        ParaArray[15] = new ReportParameter("单号", paraValue);
                        // The array's 16 slots are all filled by this point, and SetParameters
                        // runs before the empty data source is added.
                        localReport.SetParameters(ParaArray);
                        DS.DataSetYFKFKD ReportDataSets = new DS.DataSetYFKFKD();
                        // An empty table gives the report its dataset instance; the bill itself is
                        // shown through parameters only.
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYFKFKD_应付账款付款信息", ReportDataSets.Tables[0]));
                    }
                    else
                    {
                        waitMessage.Hide();
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071120。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    waitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071119。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                waitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071118。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到资金借入还出借出还入单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        /// <param name="bussinessType"></param>
        private void drillToMoneyJRHUJCHRD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue, string bussinessType)
        {
            string strERR = "";
            System.Data.DataSet dataSetJRHUJCHRD = new System.Data.DataSet();
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            // The wait message is hidden on every path below, either after the partner load or
            // just before an error box.
            waitMessage.Show();
            // Maps both the short labels and the composite account-detail labels onto the four
            // keys passed to the server. For example, "还出资金" and "还借入资金 - 还出资金" both become
            // "还借入资金". Any other label passes through unchanged.
            switch (bussinessType)
            {
                case "借入资金":
                    bussinessType = "收借入资金";
                    break;
                case "还出资金":
                    bussinessType = "还借入资金";
                    break;
                case "借出资金":
                    bussinessType = "付借出资金";
                    break;
                case "还入资金":
                    bussinessType = "还借出资金";
                    break;
                case "收借入资金 - 借入资金":
                    bussinessType = "收借入资金";
                    break;
                case "还借入资金 - 还出资金":
                    bussinessType = "还借入资金";
                    break;
                case "付借出资金 - 借出资金":
                    bussinessType = "付借出资金";
                    break;
                case "还借出资金 - 还入资金":
                    bussinessType = "还借出资金";
                    break;
            }
            // The normalized key, not the original label, is what the server receives.
            if (ClassLibraryOperation.Report.ClassReport.LoadMoneyJRHUJCHRD(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, bussinessType, ref dataSetJRHUJCHRD, ref strERR))
            {
                if (dataSetJRHUJCHRD.Tables.Count > 0)
                {
                    if (dataSetJRHUJCHRD.Tables[0].Rows.Count > 0)
                    {
                        Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[19];
                        paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);

                        // Slots 1, 4 and 7 are filled only here, so bussinessType must be one of
                        // the four normalized keys. Each key pairs the bill title with the
                        // account's direction and the counterparty's role: borrowing in is income
                        // to the account while the counterparty lends out.
                        switch (bussinessType)
                        {
                            case "收借入资金":
                                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "借入");
                                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收入");
                                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "借出");
                                break;
                            case "还借入资金":
                                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "还出");
                                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "支出");
                                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "还入");
                                break;
                            case "付借出资金":
                                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "借出");
                                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "支出");
                                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "借入");
                                break;
                            case "还借出资金":
                                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "还入");
                                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收入");
                                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "还出");
                                break;
                        }

                        // The bill number comes from the drillthrough value, not from the loaded
                        // row.
                        paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dataSetJRHUJCHRD.Tables[0].Rows[0]["开单日期"].ToString());
                        paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("账户名称", dataSetJRHUJCHRD.Tables[0].Rows[0]["账户"].ToString());
                        // Today's date is printed in yyyy-MM-dd form.
                        paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                        string SupplierName = dataSetJRHUJCHRD.Tables[0].Rows[0]["业务往来单位"].ToString();
                        // Same eight-digit card rule as the purchase bill, applied to 业务往来单位.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(SupplierName) && SupplierName.Length >= 8)
                        {
                            SupplierName = SupplierName + " " + dataSetJRHUJCHRD.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", SupplierName);
                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref strERR))
                        {
                            waitMessage.Hide();
                        }
                        else
                        {
                            waitMessage.Hide();
                            strERR += "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            MessageBox.Show(this, strERR, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                        // The lookup uses the raw 业务往来单位 text, without the appended 姓名.
                        System.Data.DataRow[] dest = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSetJRHUJCHRD.Tables[0].Rows[0]["业务往来单位"].ToString().Replace("'", "''") + "'");
                        if (dest.Length > 0)
                        {
                            if (dest[0]["联系电话"] == System.DBNull.Value)
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                            }
                            else
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", (string)dest[0]["联系电话"]);
                            }
                            if (dest[0]["邮政地址"] == System.DBNull.Value)
                            {
                                paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                            }
                            else
                            {
                                paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", (string)dest[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                            paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                        }
                        // IsValidNumber gates the two amount slots, falling back to an empty
                        // uppercase line and 0.
                        if (ClassLibraryCommon.ClassData.IsValidNumber(dataSetJRHUJCHRD.Tables[0].Rows[0]["金额"].ToString()))
                        {
                            paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSetJRHUJCHRD.Tables[0].Rows[0]["金额"].ToString()));
                            paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", dataSetJRHUJCHRD.Tables[0].Rows[0]["金额"].ToString());
                        }
                        else
                        {
                            paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                            paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", dataSetJRHUJCHRD.Tables[0].Rows[0]["摘要"].ToString());
                        paramArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dataSetJRHUJCHRD.Tables[0].Rows[0]["备注"].ToString());
                        paramArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        paramArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        paramArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                        paramArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dataSetJRHUJCHRD.Tables[0].Rows[0]["经手人"].ToString());
                        localReport.SetParameters(paramArray);
                        DS.DataSetJHD ReportDataSets = new DS.DataSetJHD();
                        // The loan bill has no line items; an empty table under the purchase-bill
                        // dataset name gives the report its data source instance.
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", ReportDataSets.Tables[0]));
                    }
                    else
                    {
                        waitMessage.Hide();
                        // These three messages use the same texts and codes as drillToFKD.
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071120。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
                else
                {
                    waitMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071119。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                waitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0707071118。加载付款单信息失败", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到POS端销售单详细信息
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToPOSSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string err = "";
            System.Data.DataSet posSaleBill = new System.Data.DataSet();
            bool isMemberCard = false;
            // No wait message is created in this method. The drillthrough branch's own message
            // covers the call.
            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref posSaleBill, ref err))
            {
                // Tables[0] must exist when the load succeeds; only its row count is checked.
                if (posSaleBill.Tables[0].Rows.Count > 0)
                {
                    // Nine parameters, without the company header fields used by the other bills.
                    Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[9];
                    ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", posSaleBill.Tables[0].Rows[0]["POS机编号"].ToString());
                    ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", posSaleBill.Tables[0].Rows[0]["仓库"].ToString());
                    ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", posSaleBill.Tables[0].Rows[0]["结账状态"].ToString());
                    // Set to the raw customer first and blanked below when the customer is not a
                    // card number.
                    ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", posSaleBill.Tables[0].Rows[0]["顾客"].ToString());
                    // Customer values shorter than eight characters, or not all digits, are not
                    // card numbers. The card field is blanked and the customer is looked up as a
                    // trading partner instead.
                    if (posSaleBill.Tables[0].Rows[0]["顾客"].ToString().Length < 8)
                    {
                        ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                    }
                    else
                    {
                        if (!ClassLibraryCommon.ClassData.IsValidNumber(posSaleBill.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                        }
                        else
                        {
                            isMemberCard = true;
                        }
                    }
                    // Card holders are shown by 姓名 from the member list, partners by their 往来单位名称.
                    if (isMemberCard)
                    {
                        // Card holders need only the member list. The partner list is loaded only
                        // for other customers.
                        if (FormMain.MemberBaseInfo.Load(ref err))
                        {
                            System.Data.DataRow[] dest = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + posSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            if (dest.Length > 0)
                            {
                                if (dest[0]["姓名"] == System.DBNull.Value)
                                {
                                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                                }
                                else
                                {
                                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", dest[0]["姓名"].ToString());
                                }
                            }
                            else
                            {
                                ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                            }
                        }
                        else
                        {
                            ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                        }
                    }
                    else
                    {
                        // The partner filter passes 是 as its second argument, as the payment and
                        // receipt bills do.
                        if (FormMain.Bargainer.Load("%", "是", "%", "%", ref err))
                        {
                            System.Data.DataRow[] dest = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + posSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                            if (dest.Length > 0)
                            {
                                if (dest[0]["往来单位名称"] == System.DBNull.Value)
                                {
                                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                                }
                                else
                                {
                                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", dest[0]["往来单位名称"].ToString());
                                }
                            }
                            else
                            {
                                ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                            }
                        }
                        else
                        {
                            ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                        }
                    }
                    // 售货员 shows the bill's 收款员, and 日期 the 销售日期.
                    ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", posSaleBill.Tables[0].Rows[0]["收款员"].ToString());
                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", posSaleBill.Tables[0].Rows[0]["销售日期"].ToString());
                    string Info = posSaleBill.Tables[0].Rows[0]["业务类型"].ToString();
                    // Any type other than "POS销售" is labelled "(退货)".
                    if (Info.Equals("POS销售"))
                    {
                        Info = "";
                    }
                    else
                    {
                        Info = "(退货)";
                    }
                    ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", Info);
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    localReport.SetParameters(ParaArray);
                    DataSetPOSSaleDetail ReportDataSet = new DataSetPOSSaleDetail();
                    // Every returned row becomes a report line. The header fields came from row 0
                    // only.
                    for (int n = 0; n < posSaleBill.Tables[0].Rows.Count; n++)
                    {
                        System.Data.DataRow row = ReportDataSet.Tables[0].NewRow();
                        row["用户编号"] = posSaleBill.Tables[0].Rows[n]["用户编号"];
                        row["销售单编号"] = posSaleBill.Tables[0].Rows[n]["销售单编号"];
                        row["单内序号"] = posSaleBill.Tables[0].Rows[n]["单内序号"];
                        row["商品名称"] = posSaleBill.Tables[0].Rows[n]["商品名称"];
                        row["规格"] = posSaleBill.Tables[0].Rows[n]["规格"];
                        row["计量单位"] = posSaleBill.Tables[0].Rows[n]["计量单位"];
                        // The report's 原始单价 column takes the server's 零售价.
                        row["原始单价"] = posSaleBill.Tables[0].Rows[n]["零售价"];
                        row["销售单价"] = posSaleBill.Tables[0].Rows[n]["销售单价"];
                        row["销售数量"] = posSaleBill.Tables[0].Rows[n]["销售数量"];
                        row["金额"] = posSaleBill.Tables[0].Rows[n]["金额"];
                        ReportDataSet.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ReportDataSet.Tables[0]));
                }
                else
                {
                    // Bill not found: a blank bill carrying only its number still renders, with an
                    // empty line table for its dataset.
                    Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[9];
                    ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", "");
                    ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", "");
                    ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", "");
                    ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", "");
                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", "");
                    ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", "");
                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", "");
                    ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    localReport.SetParameters(ParaArray);
                    DataSetPOSSaleDetail ReportDataSet = new DataSetPOSSaleDetail();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", ReportDataSet.Tables[0]));
                    // The message appears after the blank bill has been set up, so the page still
                    // renders.
                    System.Windows.Forms.MessageBox.Show(this, "未找到该POS销售单，请确认该单是否已删除！\n", "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Only the message is shown on this path; this method sets no parameters or data
                // sources on the target.
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到管理端销售单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToManageSaleBill(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string strERR = "";
            System.Data.DataSet dataSetToManageSaleBill = new System.Data.DataSet();
            bool isMemberCard = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSetToManageSaleBill, ref strERR))
            {
                if (dataSetToManageSaleBill.Tables[0].Rows.Count > 0)
                {
                    // 23 slots. Both branches below fill every one of them before SetParameters.
                    Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dataSetToManageSaleBill.Tables[0].Rows[0]["销售日期"].ToString());
                    ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", dataSetToManageSaleBill.Tables[0].Rows[0]["货款收款账户"].ToString());
                    // Month and day are not zero-padded, so month 3 day 5 prints as "-3-5" after
                    // the year.
                    ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", dataSetToManageSaleBill.Tables[0].Rows[0]["仓库"].ToString());
                    // The raw customer text is shown as the buyer name, with no 姓名 appended.
                    ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", dataSetToManageSaleBill.Tables[0].Rows[0]["顾客"].ToString());
                    // Cleared so the lookups below start without the bill load's error text.
                    strERR = "";
                    // When the partner load fails, && skips the member load, and phone and address
                    // print empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strERR) && FormMain.MemberBaseInfo.Load(ref strERR))
                    {
                        System.Data.DataRow[] dest = null;
                        // Eight or more digits marks a card holder, looked up in the member list.
                        if (dataSetToManageSaleBill.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSetToManageSaleBill.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            isMemberCard = true;
                            dest = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSetToManageSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!isMemberCard)
                        {
                            dest = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSetToManageSaleBill.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (dest.Length > 0)
                        {
                            if (isMemberCard)
                            {
                                string phone = "";
                                if (dest[0]["联系电话"] != System.DBNull.Value)
                                {
                                    // Example: landline L and mobile M print as "L M".
                                    phone = phone + dest[0]["联系电话"].ToString() + " ";
                                }
                                if (dest[0]["手机电话"] != System.DBNull.Value)
                                {
                                    phone = phone + dest[0]["手机电话"].ToString();
                                }
                                ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", phone);
                            }
                            else
                            {
                                if (dest[0]["联系电话"] == System.DBNull.Value)
                                {
                                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", dest[0]["联系电话"].ToString());
                                }
                            }
                            if (dest[0]["邮政地址"] == System.DBNull.Value)
                            {
                                ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", dest[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                            ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                        ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    }
                    // IsValidNumber is checked first. Inside that check, a DBNull total still
                    // gives 金额 0.
                    if (ClassLibraryCommon.ClassData.IsValidNumber(dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString()));
                        if (dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        else
                        {
                            ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                        ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    }
                    string Status = "";
                    string Money = "";
                    string MoneyReceived = "";
                    if (dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        // Magnitudes again, so return bills stored with negative amounts use the
                        // same comparison as sales.
                        if (dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            Money = dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            Money = dataSetToManageSaleBill.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        Money = ClassLibraryCommon.Money.getMoneyFormatString(Money);
                    }
                    if (dataSetToManageSaleBill.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (dataSetToManageSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            MoneyReceived = dataSetToManageSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dataSetToManageSaleBill.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            MoneyReceived = dataSetToManageSaleBill.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        MoneyReceived = ClassLibraryCommon.Money.getMoneyFormatString(MoneyReceived);
                    }
                    // An empty 总金额 or 收款金额, left by a DBNull, counts as 0.
                    decimal RetValue = decimal.Parse(Money == "" ? "0" : Money) - decimal.Parse(MoneyReceived == "" ? "0" : MoneyReceived);
                    // A return pays money out, so its status speaks of paid and unpaid amounts; a
                    // sale speaks of received and unreceived. Example: total 200 and received 150
                    // give RetValue 50, shown as 150 received and 50 still to receive.
                    if (dataSetToManageSaleBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        // A return with RetValue 0 shows 已结清, the same as a sale.
                        if (RetValue == 0)
                        {
                            Status = "已结清";
                        }
                        else if (RetValue > 0)
                        {
                            // Returns use 实付 and 未付 wording, with MoneyReceived as the paid
                            // figure.
                            Status = "实付货款: " + MoneyReceived + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                        }
                        else
                        {
                            RetValue = RetValue * (-1);
                            Status = "实付货款: " + MoneyReceived + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                        }
                    }
                    else
                    {
                        if (RetValue == 0)
                        {
                            Status = "已结清";
                        }
                        else if (RetValue > 0)
                        {
                            Status = "实收货款: " + MoneyReceived + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                        }
                        else
                        {
                            RetValue = RetValue * (-1);
                            Status = "实收货款: " + MoneyReceived + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(RetValue.ToString());
                        }
                    }
                    ParaArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", Status);
                    ParaArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dataSetToManageSaleBill.Tables[0].Rows[0]["备注"].ToString());
                    ParaArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ParaArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ParaArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    // The handler shown is the bill's 收款员.
                    ParaArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dataSetToManageSaleBill.Tables[0].Rows[0]["收款员"].ToString());
                    // A return sets the 退货 suffix, the 付款 account type and the 入库 warehouse type,
                    // and leaves the discount line empty.
                    if (dataSetToManageSaleBill.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        ParaArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "(退货)");
                        ParaArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "退货");
                        ParaArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        ParaArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        ParaArray[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "入库");
                        ParaArray[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        ParaArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        ParaArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                        ParaArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        ParaArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        ParaArray[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");
                        // These three decimals hold the current line's 零售价, its 销售数量 and the
                        // running sum of their products.
                        decimal yuanjia = 0;
                        decimal xiaoshuliang = 0;
                        decimal sumyuanjia = 0;
                        // Sums retail price times quantity over all lines; a null price or
                        // quantity counts as 0.
                        for (int n = 0; n < dataSetToManageSaleBill.Tables[0].Rows.Count; n++)
                        {
                            if (dataSetToManageSaleBill.Tables[0].Rows[n]["零售价"] != System.DBNull.Value)
                            {
                                // decimal.Parse reads the column's text in the current culture.
                                yuanjia = decimal.Parse(dataSetToManageSaleBill.Tables[0].Rows[n]["零售价"].ToString());
                            }
                            else
                            {
                                yuanjia = 0;
                            }
                            if (dataSetToManageSaleBill.Tables[0].Rows[n]["销售数量"] != System.DBNull.Value)
                            {
                                xiaoshuliang = decimal.Parse(dataSetToManageSaleBill.Tables[0].Rows[n]["销售数量"].ToString());
                            }
                            else
                            {
                                xiaoshuliang = 0;
                            }
                            // Example: two lines, 10 × 3 and 20 × 1, give a retail sum of 50.
                            sumyuanjia = sumyuanjia + (yuanjia * xiaoshuliang);
                        }
                        string Zhekou = "";
                        // Guards the division below: a zero retail total shows "商品原价无效".
                        if (sumyuanjia == 0)
                        {
                            Zhekou = "商品原价无效";
                        }
                        else
                        {
                            // The discount is on the tenths scale used by 折. A total of 80 against
                            // retail 100 gives 80 × 10 / 100 = 8, printed "商品总折扣：8折"; a total of
                            // 85 gives "8.5折".
                            decimal Z = decimal.Parse(Money == "" ? "0" : Money) * 10 / sumyuanjia;
                            // The "#.#" format keeps at most one decimal and drops a trailing
                            // zero. 8.0 prints as 8, and 8.46 as 8.5.
                            Zhekou = "商品总折扣：" + Z.ToString("#.#") + "折";
                        }
                        ParaArray[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", Zhekou);
                    }
                    // 表尾 comes from FormMain.ReportTailMessage on both branches.
                    ParaArray[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(ParaArray);
                    DS.DataSetXSD ReportDataSets = new DS.DataSetXSD();
                    for (int n = 0; n < dataSetToManageSaleBill.Tables[0].Rows.Count; n++)
                    {
                        System.Data.DataRow row = ReportDataSets.Tables[0].NewRow();
                        row["用户编号"] = dataSetToManageSaleBill.Tables[0].Rows[n]["用户编号"];
                        row["销售单编号"] = dataSetToManageSaleBill.Tables[0].Rows[n]["销售单编号"];
                        // A null 单内序号 is stored as 0.
                        if (dataSetToManageSaleBill.Tables[0].Rows[n]["单内序号"] != System.DBNull.Value)
                        {
                            row["单内序号"] = dataSetToManageSaleBill.Tables[0].Rows[n]["单内序号"];
                        }
                        else
                        {
                            row["单内序号"] = 0;
                        }
                        row["商品名称"] = dataSetToManageSaleBill.Tables[0].Rows[n]["商品名称"];
                        row["计量单位"] = dataSetToManageSaleBill.Tables[0].Rows[n]["计量单位"];
                        // The report's 销售单价 column takes the server's 销售单价 directly.
                        row["销售单价"] = dataSetToManageSaleBill.Tables[0].Rows[n]["销售单价"];
                        row["销售数量"] = dataSetToManageSaleBill.Tables[0].Rows[n]["销售数量"];
                        row["金额"] = dataSetToManageSaleBill.Tables[0].Rows[n]["金额"];
                        row["备注"] = dataSetToManageSaleBill.Tables[0].Rows[n]["备注"];
                        ReportDataSets.Tables[0].Rows.Add(row);
                    }
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", ReportDataSets.Tables[0]));
                }
                else
                {
                    // An empty result gives a blank bill labelled as a sale, carrying the bill
                    // number and the company fields.
                    Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[23];
                    ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // The date placeholder is the current time, including its time part.
                    ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToString());
                    ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", "");
                    ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                    ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", "");
                    ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", "");
                    ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                    ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    ParaArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", "");
                    ParaArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                    ParaArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    ParaArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    ParaArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    ParaArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                    ParaArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                    ParaArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", "销售");
                    ParaArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    ParaArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                    ParaArray[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");
                    ParaArray[21] = new Microsoft.Reporting.WinForms.ReportParameter("折扣信息", "");
                    ParaArray[22] = new Microsoft.Reporting.WinForms.ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(ParaArray);
                    DS.DataSetXSD ReportDataSets = new DS.DataSetXSD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", ReportDataSets.Tables[0]));
                    // The message appears only when the load left an error text; an empty result
                    // without one just shows the blank bill.
                    if (strERR != "")
                    {
                        System.Windows.Forms.MessageBox.Show(this, "错误代码：0712141751。加载销售单详细信息失败！\n" + strERR, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
            }
            else
            {
                // Only the message is shown; this method sets no parameters or data sources on the
                // target.
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strERR, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到收登记单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToYBSKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string err = "";
            System.Data.DataSet YBSKD = new System.Data.DataSet();
            bool Correct = false;
            bool b = false;
            // The same pattern as the payment bill, but for receipts.
            if (ClassLibraryOperation.Report.ClassReport.LoadYBSKDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref YBSKD, ref err))
            {
                // Success needs a true return and an empty error text; otherwise the placeholder
                // report below is used.
                if (err == "")
                {
                    Correct = true;
                    Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[20];
                    paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // 单类型 收款 and 单位类型 交款 are fixed for receipts.
                    paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "收款");
                    paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                    paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", YBSKD.Tables[0].Rows[0]["收款日期"].ToString());
                    paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", YBSKD.Tables[0].Rows[0]["收款账户"].ToString());
                    paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                    paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "交款");
                    paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", YBSKD.Tables[0].Rows[0]["交款单位"].ToString());
                    // Both lists must load before any lookup; otherwise phone and address print
                    // empty.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref err) && FormMain.MemberBaseInfo.Load(ref err))
                    {
                        System.Data.DataRow[] dest1 = null;
                        // Eight or more digits marks a member card, looked up in the member list
                        // with landline and mobile joined by a space.
                        if (YBSKD.Tables[0].Rows[0]["交款单位"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(YBSKD.Tables[0].Rows[0]["交款单位"].ToString()))
                        {
                            b = true;
                            dest1 = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + YBSKD.Tables[0].Rows[0]["交款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (!b)
                        {
                            dest1 = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + YBSKD.Tables[0].Rows[0]["交款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (dest1.Length > 0)
                        {
                            if (b)
                            {
                                string phone = "";
                                if (dest1[0]["联系电话"] != System.DBNull.Value)
                                {
                                    phone = phone + dest1[0]["联系电话"].ToString() + " ";
                                }
                                if (dest1[0]["手机电话"] != System.DBNull.Value)
                                {
                                    phone = phone + dest1[0]["手机电话"].ToString();
                                }
                                paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", phone);
                            }
                            else
                            {
                                if (dest1[0]["联系电话"] == System.DBNull.Value)
                                {
                                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                                }
                                else
                                {
                                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", dest1[0]["联系电话"].ToString());
                                }
                            }
                            if (dest1[0]["邮政地址"] == System.DBNull.Value)
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                            }
                            else
                            {
                                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", dest1[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                            paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                        }
                    }
                    else
                    {
                        paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                        paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                    }
                    // 分类类型 is fixed as 收入, and 分类内容 comes from 收入分类.
                    paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "收入");
                    paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", YBSKD.Tables[0].Rows[0]["收入分类"].ToString());
                    paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(YBSKD.Tables[0].Rows[0]["收款金额"].ToString()));
                    paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", YBSKD.Tables[0].Rows[0]["收款金额"].ToString());
                    paramArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", YBSKD.Tables[0].Rows[0]["摘要"].ToString());
                    paramArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", YBSKD.Tables[0].Rows[0]["备注"].ToString());
                    paramArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paramArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paramArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    paramArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", YBSKD.Tables[0].Rows[0]["经手人"].ToString());
                    localReport.SetParameters(paramArray);
                    // Receipts reuse the payment-bill dataset name with an empty table.
                    DS.DataSetYFKFKD ReportDataSets = new DS.DataSetYFKFKD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYFKFKD_应付账款付款信息", ReportDataSets.Tables[0]));
                }
            }
            // Runs when the load fails or returns error text. The placeholder keeps the receipt
            // labels.
            if (Correct == false)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[20];
                paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "收款");
                paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToShortDateString());
                paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("账户", "");
                paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("单位类型", "交款");
                paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("单位名称", "");
                paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("单位电话", "");
                paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("单位地址", "");
                paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("分类类型", "收入");
                paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("分类内容", "");
                paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                paramArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "");
                paramArray[15] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                paramArray[16] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paramArray[17] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paramArray[18] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                paramArray[19] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                localReport.SetParameters(paramArray);
                DS.DataSetYFKFKD ReportDataSets = new DS.DataSetYFKFKD();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYFKFKD_应付账款付款信息", ReportDataSets.Tables[0]));
                // Same message code as the payment-bill placeholder.
                System.Windows.Forms.MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到应收账款收款单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        /// <param name="businessType"></param>
        private void drillToSKD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue, string businessType)
        {
            System.Data.DataSet tempSKD = new System.Data.DataSet();
            System.Data.DataSet dataSetToATSKD = new System.Data.DataSet();
            string strERR = "";
            // Created here but shown only when one of the two loaders is about to run.
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
            // Managed-side and POS-side receipts come from different loaders. Callers pass only
            // "收未收售货款", "收应收货款 - 销售收入" or "POS收应收款".
            if (businessType == "收未收售货款" || businessType == "收应收货款 - 销售收入")
            {
                waitMessage.Show();
                if (ClassLibraryOperation.Report.ClassReport.LoadManageYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tempSKD, ref strERR))
                {
                    waitMessage.Hide();
                }
                else
                {
                    waitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    System.Windows.Forms.MessageBox.Show(this, strERR, "装载管理端收应收款信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // Any other label skips both loaders. tempSKD stays empty, and the no-data message
                // appears.
                if (businessType == "POS收应收款")
                {
                    waitMessage.Show();
                    if (ClassLibraryOperation.Report.ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tempSKD, ref strERR))
                    {
                        waitMessage.Hide();
                    }
                    else
                    {
                        waitMessage.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        System.Windows.Forms.MessageBox.Show(this, strERR, "装载POS收应收款信息失败", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    }
                }
            }
            // After a failed load tempSKD is empty, so the no-data message follows the loader's
            // error box.
            if (tempSKD.Tables.Count > 0 && tempSKD.Tables[0].Rows.Count > 0)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] ParaArray = new Microsoft.Reporting.WinForms.ReportParameter[15];
                ParaArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                ParaArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                ParaArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempSKD.Tables[0].Rows[0]["开单日期"].ToString());
                ParaArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", tempSKD.Tables[0].Rows[0]["收款账户"].ToString());
                // Built from today's parts without zero padding.
                ParaArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
                ParaArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", tempSKD.Tables[0].Rows[0]["客户名称"].ToString());
                string PhoneNumber = "";
                if (tempSKD.Tables[0].Rows[0]["联系电话"] != System.DBNull.Value)
                {
                    PhoneNumber = tempSKD.Tables[0].Rows[0]["联系电话"].ToString();
                }
                if (tempSKD.Tables[0].Rows[0]["手机电话"] != System.DBNull.Value)
                {
                    // Landline and mobile are joined with "/" only when both are present; a single
                    // number stays as it is.
                    if (PhoneNumber.Length > 0)
                    {
                        PhoneNumber = PhoneNumber + "/" + tempSKD.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                    else
                    {
                        PhoneNumber = PhoneNumber + tempSKD.Tables[0].Rows[0]["手机电话"].ToString();
                    }
                }
                ParaArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", PhoneNumber);
                string Address = "";
                if (tempSKD.Tables[0].Rows[0]["客户地址"] != System.DBNull.Value)
                {
                    Address = tempSKD.Tables[0].Rows[0]["客户地址"].ToString();
                }
                ParaArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", Address);
                // IsValidNumber gates both amount slots.
                if (ClassLibraryCommon.ClassData.IsValidNumber(tempSKD.Tables[0].Rows[0]["金额"].ToString()))
                {
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempSKD.Tables[0].Rows[0]["金额"].ToString()));
                    if (tempSKD.Tables[0].Rows[0]["金额"] == System.DBNull.Value)
                    {
                        ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    }
                    else
                    {
                        ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempSKD.Tables[0].Rows[0]["金额"].ToString());
                    }
                }
                else
                {
                    ParaArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    ParaArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                }
                // Managed receipts show the bill's own 摘要, while POS receipts show the fixed text
                // POS收应收款.
                if (businessType == "收未收售货款" || businessType == "收应收货款 - 销售收入")
                {
                    ParaArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", tempSKD.Tables[0].Rows[0]["摘要"].ToString());
                }
                else
                {
                    ParaArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "POS收应收款");
                }
                ParaArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                ParaArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                ParaArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                ParaArray[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", tempSKD.Tables[0].Rows[0]["经手人"].ToString());
                localReport.SetParameters(ParaArray);
                DS.DataSetYSKSKD ReportDataSets = new DS.DataSetYSKSKD();
                // Clone copies the typed schema without rows, so the receipt report gets an empty
                // table under its dataset name.
                dataSetToATSKD = ReportDataSets.Clone();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYSKSKD_应收账款收款信息", dataSetToATSKD.Tables[0]));
                waitMessage.Hide();
            }
            else
            {
                waitMessage.Hide();
                System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到收支流水账明细表
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="Category"></param>
        /// <param name="FirstCategory"></param>
        /// <param name="SecondCategory"></param>
        private void drillToIncomeExpendFlow(Microsoft.Reporting.WinForms.LocalReport localReport, string Category, string FirstCategory, string SecondCategory)
        {
            ClassLibraryCommon.ClassWaitMessage waitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitMessage.Show();
            DS.DataSetIncomeExpendFlow ds = new DS.DataSetIncomeExpendFlow();
            ReportParameter[] ParaArray = new ReportParameter[6];
            // 报表类型 takes the category string as received.
            ParaArray[0] = new ReportParameter("报表类型", Category);
            // "收入" pairs with "收款"; every other category gets "支出".
            if (Category.Equals("收入"))
            {
                ParaArray[1] = new ReportParameter("账户类型", "收款");
            }
            else
            {
                ParaArray[1] = new ReportParameter("账户类型", "支出");
            }
            ParaArray[2] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            string timeRange = "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + " 终止日期：" + DTTo.Value.ToString("yyyy-MM-dd");
            ParaArray[3] = new ReportParameter("时间段", timeRange);
            ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            ParaArray[4] = new ReportParameter("操作员", userInfo.StaffName);
            // 分类信息 is passed empty to the flow report.
            ParaArray[5] = new ReportParameter("分类信息", "");
            // Parameters are set before the query, so a failed load still renders the header.
            localReport.SetParameters(ParaArray);
            System.Data.DataSet dataSetIncomeExpendFlow = new System.Data.DataSet();
            string err = "";
            // Filters by the account text currently in the combo box and the range saved by the
            // last preview, plus the three category levels.
            if (ClassLibraryOperation.Report.ClassReport.LoadIncomeExpendFlowSummary(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,comboBoxAccount.Text.Trim(), startDate, stopDate, ref dataSetIncomeExpendFlow, Category, FirstCategory, SecondCategory, ref err))
            {
                int n;
                for (n = 0; n < dataSetIncomeExpendFlow.Tables[0].Rows.Count; n++)
                {
                    System.Data.DataRow row = ds.Tables[0].NewRow();
                    for (int serialNumber = 0; serialNumber < ds.Tables[0].Columns.Count; serialNumber++)
                    {
                        row[ds.Tables[0].Columns[serialNumber].ColumnName] = dataSetIncomeExpendFlow.Tables[0].Rows[n][ds.Tables[0].Columns[serialNumber].ColumnName];
                    }
                    ds.Tables[0].Rows.Add(row);
                }
                // The data source is added only on success, under the flow report's dataset name.
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetIncomeExpendFlow_收入支出流水账", ds.Tables[0]));
                waitMessage.Hide();
            }
            else
            {
                waitMessage.Hide();
                err += "\n错误代码：0712072126。加载收入支出流水账失败！";
                MessageBox.Show(this, err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到转账单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToZZD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            string err = "";
            System.Data.DataSet dataSetZZD = new System.Data.DataSet();
            bool Correct = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadZZDBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSetZZD, ref err))
            {
                if (err == "")
                {
                    Correct = true;
                    // 14 slots, the same count as the placeholder below.
                    Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[14];
                    paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // The number shown comes from the loaded row's 转账单编号, not from the value
                    // passed in.
                    paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", dataSetZZD.Tables[0].Rows[0]["转账单编号"].ToString());
                    paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dataSetZZD.Tables[0].Rows[0]["转账日期"].ToString());
                    paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                    paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("转出账户", dataSetZZD.Tables[0].Rows[0]["转出账户"].ToString());
                    paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("转入账户", dataSetZZD.Tables[0].Rows[0]["转入账户"].ToString());
                    // The amount text goes unchecked to GetCnString.
                    paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSetZZD.Tables[0].Rows[0]["转账金额"].ToString()));
                    paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", dataSetZZD.Tables[0].Rows[0]["转账金额"].ToString());
                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", dataSetZZD.Tables[0].Rows[0]["摘要"].ToString());
                    paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dataSetZZD.Tables[0].Rows[0]["备注"].ToString());
                    paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dataSetZZD.Tables[0].Rows[0]["经手人"].ToString());
                    localReport.SetParameters(paramArray);
                    // Transfers use the amortization dataset name with an empty table, and the
                    // bill itself is shown through parameters.
                    DS.DataSetTXFKD ReportDataSets = new DS.DataSetTXFKD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetTXFKD_付款单信息", ReportDataSets.Tables[0]));
                }
                // Reached when the load returned true but left an error text.
                if (Correct == false)
                {
                    Microsoft.Reporting.WinForms.ReportParameter[] paramArray = new Microsoft.Reporting.WinForms.ReportParameter[14];
                    paramArray[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // This placeholder leaves 单号 empty, where the payment and receipt placeholders
                    // keep paraValue.
                    paramArray[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", "");
                    paramArray[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", System.DateTime.Now.ToString());
                    paramArray[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                    paramArray[4] = new Microsoft.Reporting.WinForms.ReportParameter("转出账户", "");
                    paramArray[5] = new Microsoft.Reporting.WinForms.ReportParameter("转入账户", "");
                    paramArray[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString("0"));
                    paramArray[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                    paramArray[8] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "");
                    paramArray[9] = new Microsoft.Reporting.WinForms.ReportParameter("备注", "");
                    paramArray[10] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paramArray[11] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paramArray[12] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", userInfo.StaffName);
                    paramArray[13] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                    localReport.SetParameters(paramArray);
                    DS.DataSetTXFKD ReportDataSets = new DS.DataSetTXFKD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetTXFKD_付款单信息", ReportDataSets.Tables[0]));
                    System.Windows.Forms.MessageBox.Show(this, "错误代码：0712141925，加载详细信息失败。\n" + err, "提示", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
        }
        #endregion

        #region 往回钻取报表
        /// <summary>
        /// 往回钻取报表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
        {
            // The level shown is now the parent, whose HVState entry was kept when the child
            // opened, so relayout uses the parent's orientation again.
            drillDeep--;
            // Layout only. HVState keeps the child's entry, which the next drillthrough at that
            // depth overwrites.
            setposition();
        }
        #endregion
    }
}
