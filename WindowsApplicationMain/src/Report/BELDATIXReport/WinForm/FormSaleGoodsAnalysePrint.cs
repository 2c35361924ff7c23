/*
 * Shows a goods sale analysis report. The user picks a date range and a goods name, the rows are
 * fetched from the server through ClassReport, and they are shown in an embedded RDLC report that
 * can then be printed. Load sets the default range to the current month, sends header parameters
 * to the report and fills the goods list. The query handler re-registers the report's data source
 * after resetting the viewer, checks the inputs, copies the server rows into the typed
 * DataSetSaleAnalyse schema and rebinds them. Resize and setposition keep the controls lined up
 * above the centred viewer, and the mouse handlers place a shortcut tip label near the pointer.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClassLibraryOperation.Report;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryMonitor;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    #region 打印主类
    /// <summary>
    /// 商品销售分析表
    /// </summary>
    public partial class FormSaleGoodsAnalysePrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the server rows after they have been copied into the typed report schema, and is
        /// rebuilt on each query that returns rows.
        /// </summary>
        private DataSet DS = new DataSet();
        /// <summary>
        /// Receives the raw query result by ref from ClassReport.LoadMerchandiseSaleAnalysis, and
        /// is read by column position only.
        /// </summary>
        private DataSet DS0 = new DataSet();
        /// <summary>
        /// Last pointer position, written by the MouseMove handlers, which let the hover handlers
        /// place labelKeyTip near the pointer.
        /// </summary>
        private int MouseX = 0;
        private int MouseY = 0;
        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSaleGoodsAnalysePrint()
        {
            InitializeComponent();
            this.Text = "商品销售分析表";
            // The viewer width is fixed at 750 before centring, so a form 1000 wide gives Left =
            // (1000 - 750) / 2 = 125, and any form 750 wide or narrower puts it at 10.
            reportViewer.Width = 750;

            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }

            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            // Must run after the viewer is placed, because every button and picker position is
            // worked out from reportViewer.Left and Width.
            setposition();
        }

        /// <summary>
        /// 装载页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            string ErrorString = "";
            // Lets the form see keys before the focused control, which FormStock_KeyDown needs to
            // turn Enter into Tab.
            this.KeyPreview = true;
            DateTime FirstDay = DateTime.Now;
            int year = FirstDay.Year;
            int month = FirstDay.Month;
            // Builds the first day of the current month from its year and month and parses it
            // back, which drops the time of day.
            string time1 = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime time11 = DateTime.Parse(time1);
            DT1.Value = time11;
            // Moves to the next month and rolls December over to January of the next year, so
            // subtracting one day below gives the last day of the current month in every case.
            int moth = month + 1;
            if (moth > 12)
            {
                moth = 1;
                year = year + 1;
            }
            string time = year.ToString("0000") + "/" + moth.ToString("00") + "/01";
            DateTime time2 = DateTime.Parse(time);
            System.Globalization.Calendar canadaCalendar
            = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime di = canadaCalendar.AddDays(time2, -1);
            this.DT2.Value = di;
            //打印表头
            reportViewer.Enabled = false;
            // These seven parameter names must match the ones declared in the embedded report
            // definition. 分析项 is blank here because no goods has been chosen yet.
            Microsoft.Reporting.WinForms.ReportParameter[] paramers = new Microsoft.Reporting.WinForms.ReportParameter[7];
            paramers[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paramers[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", UserInfo.StaffName);
            string datetext0 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            paramers[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", datetext0);
            paramers[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                                                DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            paramers[4] = new Microsoft.Reporting.WinForms.ReportParameter("统计项", "客户/会员");
            paramers[5] = new Microsoft.Reporting.WinForms.ReportParameter("分析类别", "商品");
            paramers[6] = new Microsoft.Reporting.WinForms.ReportParameter("分析项", "");
            reportViewer.LocalReport.SetParameters(paramers);
            reportViewer.RefreshReport();


            this.CB1.Items.Clear();
            // Index 0 is a placeholder that the query handler rejects by its text.
            this.CB1.Items.Add("请选择商品");
            this.Refresh();
            DataSet ds = new DataSet();
            if (ClassReport.LoadGoodsList(FormMain.SystemParameter.ServerAddress,
                                       FormMain.SystemParameter.UserInfoString,
                                       ref ds, ref ErrorString))
            {
                // Only the first column of the first table is read as the goods name.
                for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    this.CB1.Items.Add(ds.Tables[0].Rows[i][0].ToString());
                }
                // Only runs on success. On failure just the placeholder is in the list and nothing
                // is selected, so CB1.Text is empty and the query's empty check stops it.
                this.CB1.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this, ErrorString, "装载商品名称失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            return;
        }

        /// <summary>
        /// 帮助
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnprint_Click(object sender, EventArgs e)
        {
            // The print button stays enabled after a rejected query, but the viewer is disabled on
            // that path, so printing is skipped until a query passes its checks.
            if (reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport pr = new ClassLibraryCommon.PrintReport();
                pr.printReport(reportViewer.LocalReport);
            }
        }

        /// <summary>
        /// 窗口大小改变时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void FormStockPrint_Resize(object sender, EventArgs e)
        {
            // Repeats the constructor's layout so the viewer stays centred and its height follows
            // the form at 98 less than its height.
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }

            reportViewer.Top = 60;
            reportViewer.Height = this.Height - 98;
            setposition();
        }

        #region 查询

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button1_Click(object sender, EventArgs e)
        {
            this.btnprint.Enabled = true;
            // Reset drops the report definition and its data sources, so the binding source and
            // the embedded resource must be registered again before SetParameters and
            // RefreshReport can work.
            reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportoc = new Microsoft.Reporting.WinForms.ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.销售分析BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleAnalyse)).BeginInit();
            this.SuspendLayout();
            // 
            // 销售分析BindingSource
            // 
            this.销售分析BindingSource.DataMember = "销售分析";
            this.销售分析BindingSource.DataSource = this.dataSetSaleAnalyse;
            // 
            // dataSetSaleAnalyse
            // 
            this.dataSetSaleAnalyse.DataSetName = "DataSetSaleAnalyse";
            this.dataSetSaleAnalyse.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportoc.Name = "DataSetSaleAnalyse_销售分析";
            reportoc.Value = this.销售分析BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportoc);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleAnalyse.rdlc";

            ((System.ComponentModel.ISupportInitialize)(this.销售分析BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSaleAnalyse)).EndInit();
            this.ResumeLayout(false);
            reportViewer.Enabled = true;


            Microsoft.Reporting.WinForms.ReportParameter[] paramers = new Microsoft.Reporting.WinForms.ReportParameter[7];
            paramers[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo UserInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            paramers[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", UserInfo.StaffName);
            string datetext0 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day
                + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            paramers[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", datetext0);
            paramers[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" +
                                               DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());
            paramers[4] = new Microsoft.Reporting.WinForms.ReportParameter("统计项", "客户/会员");
            paramers[5] = new Microsoft.Reporting.WinForms.ReportParameter("分析类别", "商品");
            // Unlike Load, this passes the chosen goods name so the report header shows it.
            paramers[6] = new Microsoft.Reporting.WinForms.ReportParameter("分析项", this.CB1.Text);
            reportViewer.LocalReport.SetParameters(paramers);

            //装载数据到数据集
            string ErrorString = "";
            DateTime fromtime = this.DT1.Value;
            // The end is the midnight after DT2's day, which makes it an exclusive bound that
            // still covers the whole of that day. Any time on day 15 gives midnight at the start
            // of day 16.
            DateTime endtime = DT2.Value.Date.AddDays(1);
            // DT1 keeps its time of day, so a start on the same day as DT2 still passes, and only
            // a start on a later day than DT2 is rejected.
            if (endtime < fromtime)
            {
                // Clearing the data sources and disabling the viewer also stops btnprint_Click
                // from printing the rejected query.
                this.reportViewer.LocalReport.DataSources.Clear();
                this.reportViewer.Enabled = false;
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            if (this.CB1.Text.Equals("请选择商品") || this.CB1.Text.Trim() == "")
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                this.reportViewer.Enabled = false;
                MessageBox.Show("请选择商品简称！", "提示信息");
                return;
            }

            // The wait message is hidden on each of the three outcomes below.
            ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
            wait.Show();
            if (ClassReport.LoadMerchandiseSaleAnalysis(FormMain.SystemParameter.ServerAddress,
                                                    FormMain.SystemParameter.UserInfoString,
                                                    this.CB1.Text, fromtime, endtime,
                                                    ref DS0, ref ErrorString))
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    DataSetSaleAnalyse saleAnalyse = new DataSetSaleAnalyse();
                    // Clone copies the typed schema without rows, so each query starts from an
                    // empty table.
                    DS = saleAnalyse.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = DS.Tables[0].NewRow();
                        // Copies by position over the typed table's column count, so the server
                        // result needs at least that many columns in the same order. Any extra
                        // server columns are ignored.
                        for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                        {
                            dr[j] = DS0.Tables[0].Rows[i][j];
                        }
                        DS.Tables[0].Rows.Add(dr);
                    }

                    // The report data source points at the binding source rather than the dataset,
                    // so repointing the binding source at the new copy is what makes RefreshReport
                    // show the new rows.
                    this.dataSetSaleAnalyse = (DataSetSaleAnalyse)DS.Copy();
                    this.销售分析BindingSource.DataSource = this.dataSetSaleAnalyse;
                    this.reportViewer.RefreshReport();
                    wait.Hide();
                }
                else//没有数据，则清除
                {
                    wait.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                wait.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, ErrorString, "装载商品销售年报失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // Adds the button's Left to turn the button-relative X into form coordinates. Y stays
            // relative to the button.
            MouseX = e.X + btnprint.Left - 0;
            MouseY = e.Y + 0;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 pixels right of and below the last recorded pointer position.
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
            // Relies on buttonHelp_MouseMove having just updated MouseX and MouseY for this
            // button.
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
            // Shifts 64 pixels left so the tip opens further left of the pointer over this
            // right-anchored button.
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

        /// <summary>
        /// Offsets by button1.Left so the Alt+R tip is placed in form coordinates.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// 设置查询条件的位置
        /// </summary>
        private void setposition()
        {
            // Right-aligns the close button with the viewer's right edge, then puts help and print
            // to its left with 6-pixel gaps. With viewer Left 125 and width 750, close is at 875 -
            // 88 = 787, help at 787 - 88 - 6 = 693 and print at 693 - 88 - 6 = 599.
            buttonClose.Left = reportViewer.Left + reportViewer.Width - buttonClose.Width;
            buttonClose.Top = 4;

            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;
            label1.Top = 37;
            // The second row runs left to right from viewer.Left + 6. Each control starts 6 pixels
            // after the right edge of the one before it, so a width change pushes the later ones
            // along.
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 32;
            DT1.Left = label1.Left + label1.Width + 6;

            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            label2.Top = label1.Top;
            CB1.Top = 33;
            CB1.Left = DT2.Left + DT2.Width + 6;
            button1.Left = CB1.Left + CB1.Width + 6;
            button1.Top = 32;
        }

        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            // Turns Enter into Tab so that Enter moves focus to the next control in tab order.
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
    }
}
#endregion
