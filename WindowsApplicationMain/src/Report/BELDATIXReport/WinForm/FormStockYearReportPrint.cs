/*
 * Shows a year purchase report in a ReportViewer for a date range the user picks, and lets the
 * user print it. On load the two pickers default to the current month and the report gets its four
 * header parameters but no data. The view button sends the parameters again, loads rows through
 * ClassReport.LoadStockYearReport, copies them into a fresh typed DataSetStockYearReport and
 * rebinds the binding source before refreshing. reportSources keeps the designer's data sources so
 * they can be put back after the empty and failed paths clear them. The hover handlers share
 * MouseX/MouseY to place one shortcut tip label, and every resize lays the controls out again.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Report;
using System.Globalization;
using System.Data;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormStockYearReportPrint : Form
    {
        /// <summary>
        /// Holds the rows copied into the typed schema; it is replaced on each load that returns
        /// rows.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Filled by the loader through ref; only its first table is read.
        /// </summary>
        private DataSet DS0 = new DataSet();
        private System.Collections.Generic.List<ReportDataSource> reportSources;
        public FormStockYearReportPrint()
        {
            InitializeComponent();
            // Taken before anything can call Clear, so the designer's source, whose Value is the
            // binding source, can be added back later.
            reportSources = new System.Collections.Generic.List<ReportDataSource>(reportViewer.LocalReport.DataSources);
            this.Text = "进货年报表";
            // The width is fixed and the viewer is centred when the form is wider. For example, a
            // form 1000 wide gives Left = (1000 - 750) / 2 = 125; otherwise the viewer sits 10
            // pixels in.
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
            // Uses the same sizing as FormStockPrint_Resize, so the two must be changed together.
            reportViewer.Height = this.Height- 70;
            setposition();
        }
        /// <summary>
        /// Last pointer position, written by each button's MouseMove with that button's Left added
        /// to X. The hover handlers read it to put labelKeyTip 20 pixels right of and below it.
        /// </summary>
        private int MouseX;
        private int MouseY;
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");

        }
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Every hover handler reuses the single labelKeyTip and only changes its text to that
        /// button's Alt shortcut. The matching MouseLeave hides it again.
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
            // Unlike the other buttons, this one moves the tip a further 64 pixels left.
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
        /// <summary>
        /// The close button is right-aligned to the viewer's right edge. Help and print then chain
        /// leftwards from it with 6-pixel gaps. The date labels, pickers and view button chain
        /// rightwards from the viewer's left edge plus 6.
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
            DT1.Left = label1.Left + label1.Width+6;

            label2.Left = DT1.Left + DT1.Width+6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;

            button1.Left = DT2.Left + DT2.Width+6;
            button1.Top = 4;
        }
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // This fires for any focused control because Load turns KeyPreview on, so Enter moves
            // focus the same way Tab does.
            if (e.KeyCode == Keys.Enter)
            {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            this.KeyPreview = true;
            int year1 = DateTime.Now.Year;
            int month1 = DateTime.Now.Month;
            string str_temp="";
            DateTime dt_temp;
            //处理年报表中的起始日期设置
            str_temp = year1.ToString("0000") + "/" + month1.ToString("00") + "/01";
            // The start date is the first day of the current month, built as a yyyy/MM/01 string
            // and parsed back.
            dt_temp =DateTime.Parse(str_temp);
            DT1.Value = dt_temp;
            //处理年报表中的结束日期设置
            int year2 = year1;
            int month2 = month1+1;
            // December rolls over to month 1 of the next year, so the end date below becomes the
            // last day of December.
            if (month2 > 12)
            {
                month2= 1;
                year2++;
            }
            str_temp = year2.ToString("0000") + "/" + month2.ToString("00") + "/01";
            DateTime dt2_temp = DateTime.Parse(str_temp);
            System.Globalization.Calendar kcalendar = CultureInfo.InvariantCulture.Calendar;
            // One day before the first of the next month is the last day of this month. For
            // example, the first of month 3 minus one day gives the last day of month 2, whether
            // that is day 28 or 29.
            DateTime dt2 = kcalendar.AddDays(dt2_temp, -1);
            DT2.Value = dt2;

            //报表参数
            reportViewer.Enabled = false;
            // The viewer starts disabled, with parameters but no data. btnprint_Click checks this
            // flag, so printing is blocked until button1_Click turns it on.
            ReportParameter[] reportParameters = new ReportParameter[4];
            reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo myclassuser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[1] = new ReportParameter("操作员", myclassuser.StaffName);
            // The date parts are joined without zero padding, so month 3, day 5 reads "-3-5".
            string bz = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            reportParameters[2] = new ReportParameter("日期段", bz);
            reportParameters[3] =new ReportParameter("打印日期",DateTime.Today.Year.ToString()+"-"+DateTime.Today.Month.ToString()+"-"+DateTime.Today.Day.ToString());
            reportViewer.LocalReport.SetParameters(reportParameters);
            reportViewer.RefreshReport();
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            // PrintReport prints whatever LocalReport currently holds, including its parameters
            // and bound data.
            if (reportViewer.Enabled)
            {
                PrintReport print = new PrintReport();
                print.printReport(reportViewer.LocalReport);
            }
        }

        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height- 70; 
            setposition();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // These are turned on before the range check and the load, so they stay on along every
            // path below.
            btnprint.Enabled = true;
            reportViewer.Enabled = true;
            ReportParameter[] reportParameters = new ReportParameter[4];
            reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo myclassuser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[1] = new ReportParameter("操作员", myclassuser.StaffName);
            string bz = "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString();
            reportParameters[2] = new ReportParameter("日期段", bz);
            reportParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            // The parameters are sent before the data load, so the header shows the picked range
            // even when no rows come back.
            reportViewer.LocalReport.SetParameters(reportParameters);
            string strerr = "";
            DateTime dt1 = DT1.Value;
            DateTime dt2 = DT2.Value;
            // The end date becomes the next day at midnight, so the loader's range covers the
            // whole of the picked last day.
            dt2 = dt2.Date.AddDays(1);
            if (dt2 < dt1)
            {
                // Clearing the data sources leaves the viewer with no data. They are added back
                // from reportSources on the next load that returns rows.
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                ClassWaitMessage cw = new ClassWaitMessage("正在装载数据，请稍候......");
                cw.Show();
                // On failure, strerr receives the text shown in the message box below.
                if (ClassReport.LoadStockYearReport(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt1, dt2, ref DS0, ref strerr))
                {
                    if (DS0.Tables[0].Rows.Count > 0)
                    {
                        DataSetStockYearReport ds = new DataSetStockYearReport();
                        // Clone copies the typed schema with no rows, so the loop below fills
                        // empty tables.
                        DS = ds.Clone();

                        for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                        {
                            DataRow newrow = DS.Tables[0].NewRow();
                            // Values are copied by column position over DS's column count. DS0's
                            // first table must therefore have at least that many columns, in the
                            // same order.
                            for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                            {
                                newrow[j] = DS0.Tables[0].Rows[i][j];
                            }
                            DS.Tables[0].Rows.Add(newrow);
                        }

                        dataSetStockYearReport = (DataSetStockYearReport)DS.Copy();
                        // The viewer's data source reads from the binding source, so pointing it
                        // at the new copy is what shows the loaded rows.
                        this.进货年报BindingSource.DataSource = dataSetStockYearReport;
                        // Sources are added only when an earlier path cleared them; otherwise they
                        // would be duplicated.
                        if (this.reportViewer.LocalReport.DataSources.Count == 0)
                        {
                            foreach (ReportDataSource rds in reportSources)
                            {
                                this.reportViewer.LocalReport.DataSources.Add(rds);
                            }
                        }

                        this.reportViewer.RefreshReport();
                        // The wait message is hidden on each branch, after the refresh on this
                        // one.
                        cw.Hide();
                    }
                    else
                    {
                        cw.Hide();
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    cw.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, strerr, "装载商品进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        private void FormStockYearReportPrint_LocationChanged(object sender, EventArgs e)
        {
        }
    }
}
