/*
 * Shows a net profit summary for a date range in a local RDLC report, sizing the viewer and the
 * button row by the layout mode held in drillTo. Load presets the pickers to the current month and
 * fills the report parameters, the first Activated refreshes the viewer and lays out the controls,
 * and Resize repeats the layout. The preview button checks the range, stores a start and a
 * day-after stop, resets the parameters and calls loadData. loadData fetches rows through
 * ClassReport, copies them into the typed showDS and refreshes the report. The buttons' mouse
 * handlers place a small shortcut tip near the cursor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Printing;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation.HLInfoOperation;
using ClassLibraryOperation.HLOperation;
using ClassLibraryOperation.Report;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    /// <summary>
    /// 净利润汇总表
    /// </summary>
    public partial class FormCapitalProfitSummary : Form   
    {
        /// <summary>
        /// Typed DataSet whose first table decides which columns loadData copies; it is cleared and
        /// refilled on each preview.
        /// </summary>
        private DataSet showDS = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetCapitalFlowSummary();
        /// <summary>
        /// Set by the buttons' MouseMove handlers and read by their MouseHover handlers; MouseX is
        /// in form coordinates, MouseY stays relative to the button.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private int drillDeep;
        /// <summary>
        /// "横版级" gives a 1010-px viewer and passes 0 to printReport, "竖版级" a 750-px viewer and
        /// passes 1; any other value leaves the viewer size unchanged and prints nothing.
        /// </summary>
        private string drillTo = "竖版级";
        /// <summary>
        /// Until the first Activated clears this, Resize never forces the form width.
        /// </summary>
        private bool isFirstActived = true;
        private DateTime startDate;  //记录起始日期
        private DateTime stopDate;   //记录终止日期
        public FormCapitalProfitSummary()
        {
            InitializeComponent();
        }

        private void FormCapitalProfitSummary_Load(object sender, EventArgs e)  //窗体Load事件
        {
            // Appending "-01" to the year and month gives midnight on day 1 of the current month;
            // one month later minus a day is the last day, e.g. day 30 in a 30-day month.
            this.startDate = DateTime.Parse(DateTime.Now.ToString("yyyy-MM") + "-01");
            this.stopDate = this.startDate.AddMonths(1).AddDays(-1);
            this.DTFrom.Value = startDate;
            this.DTTo.Value = stopDate;
            // No rows are fetched here; data arrives only when the preview button runs loadData,
            // which first recomputes both stored dates.
            this.setParameters();
            this.reportViewer.RefreshReport();
        }

        private void setParameters()  //设置报表的参数数据
        {
            Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[3];
            rptParams[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            // The period text comes straight from the pickers, so it shows the chosen end day, not
            // the day-after stopDate used by the query.
            rptParams[1] = new Microsoft.Reporting.WinForms.ReportParameter("时间段", "起始日期：" + this.DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + this.DTTo.Value.ToString("yyyy-MM-dd"));
            ClassUserInfo user = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            rptParams[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", user.StaffName);
            // The three names must match parameters defined in the embedded
            // ReportCapitalProfitSummary.rdlc.
            this.reportViewer.LocalReport.SetParameters(rptParams);
        }

        private void FormCapitalProfitSummary_Activated(object sender, EventArgs e)
        {
            // Refresh runs on every activation; the report refresh and the layout run only on the
            // first.
            this.Refresh();            
            if (this.isFirstActived)  //防止重复运行
            {
                this.isFirstActived = false;
                this.reportViewer.RefreshReport();                
                this.setposition();             
            }
        }

        private void btPrint_Click(object sender, EventArgs e)  //打印按钮Click事件
        {
            PrintReport print = new PrintReport();
            switch (this.drillTo)
            {
                case "横版级":
                    print.printReport(this.reportViewer.LocalReport, 0);
                    break;
                case "竖版级":
                    print.printReport(this.reportViewer.LocalReport, 1);
                    break;
            }
        }

        private void btHelp_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btPreview.Left;
            this.MouseY = e.Y;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btPrint.Left;
            this.MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + this.btHelp.Left;
            this.MouseY = e.Y;
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The extra 64-px shift puts the 62-px-wide tip to the left of the cursor for Close,
            // the rightmost button.
            this.MouseX = e.X + this.btClose.Left - 64;
            this.MouseY = e.Y;
        }

        private void FormCapitalProfitSummary_Resize(object sender, EventArgs e)
        {
            // Only in "横版级" mode with a normal window is the form forced to 1020 px, just wider
            // than that mode's 1010-px viewer.
            if (!this.isFirstActived && this.drillTo.Equals("横版级"))
            {
                if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
            }
            this.setposition();
        }

        /// <summary>
        /// Centers the viewer, leaving 40 px above it for the control row and making it 80 px
        /// shorter than the form; with a 1000-px form in "竖版级" mode, Left is (1000 - 750) / 2 =
        /// 125.
        /// </summary>
        private void setposition()
        {
            switch (this.drillTo)
            {
                case "横版级":
                    this.reportViewer.Width = 1010;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Top = 40;
                    this.reportViewer.Height = this.Height - 80;
                    break;
                case "竖版级":
                    this.reportViewer.Width = 750;
                    this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                    this.reportViewer.Top = 40;
                    this.reportViewer.Height = this.Height - 80;
                    break;
            }
            // Close, Help and Print are chained leftward from the viewer's right edge with 6-px
            // gaps: for Left 125, width 750 and 88-px buttons they sit at 787, 693 and 599, while
            // the pickers and Preview keep fixed offsets from the viewer's left.
            this.btClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btClose.Width);
            this.btClose.Top = 12;
            this.btHelp.Left = this.btClose.Left - this.btHelp.Width - 6;
            this.btHelp.Top = 12;
            this.btPrint.Left = this.btHelp.Left - this.btPrint.Width - 6;
            this.btPrint.Top = 12;
            this.labelFrom.Left = this.reportViewer.Left;
            this.labelFrom.Top = 16;
            this.DTFrom.Left = this.reportViewer.Left + 30;
            this.DTFrom.Top = 12;
            this.labelTo.Left = this.reportViewer.Left + 147;
            this.labelTo.Top = 16;
            this.DTTo.Left = this.reportViewer.Left + 170;
            this.DTTo.Top = 12;
            this.btPreview.Left = this.reportViewer.Left + 310;
            this.btPreview.Top = 12;           
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            // Compares the full picker values, time of day included.
            if (DTFrom.Value > DTTo.Value)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                this.startDate = DateTime.Parse(this.DTFrom.Value.ToString("yyyy-MM-dd"));//记录起始时间
                // Adding a day before cutting the time makes stopDate the midnight after the
                // chosen end day, so the query spans from the first day's start up to the end of
                // the last day.
                this.stopDate = DateTime.Parse(this.DTTo.Value.AddDays(1).ToString("yyyy-MM-dd"));//记录终止时间
                this.setParameters();
                this.loadData();
            }
        }

        private void loadData()
        {
            string tmpErr = "";
            DataSet ds = new DataSet();
            // Clearing first keeps repeated previews from stacking rows from earlier ranges.
            this.showDS.Clear();
            ClassLibraryCommon.ClassWaitMessage show = new ClassWaitMessage("正在装载数据，请稍候......");
            show.Show();
            if (ClassReport.LoadCapticalProfitSummary(FormMain.SystemParameter.ServerAddress,FormMain.SystemParameter.UserInfoString,startDate, stopDate, ref ds, ref tmpErr))
            {
                show.Hide();
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = this.showDS.Tables[0].NewRow();
                    // Each column of showDS's first table is copied by name from the fetched first
                    // table, so each must exist there under the same name or the row indexer
                    // throws; fetched columns it lacks are dropped.
                    for (int j = 0; j < this.showDS.Tables[0].Columns.Count; j++)
                    {
                        dr[this.showDS.Tables[0].Columns[j].ColumnName] = ds.Tables[0].Rows[i][this.showDS.Tables[0].Columns[j].ColumnName];
                    }
                    this.showDS.Tables[0].Rows.Add(dr);
                }
                // The binding source's DataMember picks the table that feeds the report data
                // source named "DataSetCapitalFlowSummary_现金流汇总表".
                this.现金流汇总表BindingSource.DataSource = this.showDS;
                this.reportViewer.RefreshReport();
            }
            else
            {
                show.Hide();
                tmpErr += "错误代码：0711281206。装载净利润汇总信息失败。\n";
                MessageBox.Show(this, tmpErr, "装载净利润汇总信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }


    }
}
