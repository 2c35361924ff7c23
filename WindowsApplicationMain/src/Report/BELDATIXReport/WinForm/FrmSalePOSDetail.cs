/*
 * Shows a POS sales detail report for a chosen date range. The first activation fills the date
 * pickers with the current month, sets the report parameters, renders an empty report and lays out
 * the controls. The preview button loads rows from the server for that range, copies them into a
 * typed dataset and rebinds the viewer. Each button's MouseMove handler records the cursor in the
 * shared MouseX/MouseY fields, and its MouseHover handler reads them to place the shortcut tip
 * label. Every resize re-runs setPosition.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryOperation.Report;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FrmSalePOSDetail : Form
    {
        /// <summary>
        /// Written by the button MouseMove handlers: X is turned into form coordinates by adding
        /// the button's Left, while Y stays relative to the button.
        /// </summary>
        int MouseX, MouseY;
        /// <summary>
        /// The two query bounds are set only by btPreview_Click.
        /// </summary>
        private DateTime StartDate;
        private DateTime StopDate;
        /// <summary>
        /// Guards the one-time setup in FrmSalePOSDetail_Activated.
        /// </summary>
        private bool isFirstActived = true;

        public FrmSalePOSDetail()
        {
            InitializeComponent();
        }

        private void FrmSalePOSDetail_Load(object sender, EventArgs e)
        {
          
        }

        private void btPreview_Click(object sender, EventArgs e)
        {
            string ErrCode = "";
            // This local shadows the designer field of the same name and is filled through the ref
            // argument of LoadPOSSaleDetail.
            DataSet dataSetPOSSaleDetail = new DataSet();
            DataSet d = new DataSet();
            ClassLibraryCommon.ClassWaitMessage cw = new ClassWaitMessage("正在加载数据，请稍候........"); 
            cw.Show();
            //获得开始结束日期，结束时间为次日0点0分
            StartDate = DTFrom.Value;
            // Dropping the time of day and adding one day makes the end bound midnight of the day
            // after DTTo, so rows from the whole last day are included. StartDate keeps whatever
            // time DTFrom.Value holds.
            StopDate = DateTime.Parse(DTTo.Value.AddDays(1.0).ToString("yyyy-MM-dd"));

            if (ClassReport.LoadPOSSaleDetail(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString
                , ""
                , StartDate, StopDate, ref dataSetPOSSaleDetail, ref ErrCode))
            {
                // The six parameter names must match those in the report definition, or
                // SetParameters throws.
                ReportParameter[] reportParameters = new ReportParameter[6];
                reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                reportParameters[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));
                 ClassUserInfo u = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameters[2] = new ReportParameter("操作员", u.StaffName);
                reportParameters[3] = new ReportParameter("打印时间", DateTime.Now.ToString());
                reportParameters[4] = new ReportParameter("POSID","");
                reportParameters[5] = new ReportParameter("Day", System.DateTime.Now.ToString());

                this.reportViewer.LocalReport.SetParameters(reportParameters);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPOSSaleDetail ds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetPOSSaleDetail();
                // Clone copies only the typed schema, so d starts with an empty table.
                d = ds.Clone();
                // Only columns in the typed schema are copied, looked up by name. Extra columns in
                // the loaded table are ignored, and a schema column missing from it makes the
                // indexer throw.
                for (int i = 0; i < dataSetPOSSaleDetail.Tables[0].Rows.Count; i++)
                {
                    DataRow dr = d.Tables[0].NewRow();
                    for (int j = 0; j < d.Tables[0].Columns.Count; j++)
                    {
                        
                        dr[d.Tables[0].Columns[j].ColumnName] = dataSetPOSSaleDetail.Tables[0].Rows[i][d.Tables[0].Columns[j].ColumnName];
                    }
                    d.Tables[0].Rows.Add(dr);
                }
                // The field and the binding source are pointed at the new copy, so the report data
                // source bound to that binding source in the designer sees the loaded rows.
                this.dataSetPOSSaleDetail = (TALREFENReport.DS.DataSetPOSSaleDetail)d.Copy();
                this.报表收款机POS营业明细信息BindingSource.DataSource = this.dataSetPOSSaleDetail;
                this.reportViewer.RefreshReport();
            }
            else
            {
                // The text returned by the loader in ErrCode is appended to the message.
                MessageBox.Show(this, "错误代码：0706031458。获取POS营业明细信息失败！\n" + ErrCode, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            cw.Hide();
        }

        private void FrmSalePOSDetail_Activated(object sender, EventArgs e)
        {
            if (isFirstActived)
            {
                // The flag is cleared first so that later activations skip this setup.
                isFirstActived = false;
                #region 填充日期
                int iYear, iMonth;
                String sDate;
                DateTime dtFrom, dtTo;
                int iMonth2;
                String sDate2;
                DateTime dt2;
                Microsoft.Reporting.WinForms.ReportParameter[] reportParameters;
                ClassLibraryUserInfo.ClassUserInfo u;
                iYear = System.DateTime.Now.Year;
                iMonth = System.DateTime.Now.Month;

                // Builds day 1 of the current month as a "yyyy/MM/01" string and parses it with
                // the current culture.
                sDate = iYear.ToString("0000") + "/" + iMonth.ToString("00") + "/01";
                dtFrom = Convert.ToDateTime(sDate);

                DTFrom.Value = dtFrom;

                // Month 12 rolls over to month 1 of the next year. Day 1 of the following month
                // minus one day is the last day of the current month; for month 12 that is day 31
                // of month 12.
                iMonth2 = iMonth + 1;
                if (iMonth2 > 12)
                {
                    iMonth2 = 1;
                    iYear += 1;
                }
                sDate2 = iYear.ToString("0000") + "/" + iMonth2.ToString("00") + "/01";
                dt2 = Convert.ToDateTime(sDate2);
                System.Globalization.Calendar calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;
                dtTo = calendar.AddDays(dt2, -1);

                DTTo.Value = dtTo;

                reportParameters = new ReportParameter[6];
                reportParameters[0] = new ReportParameter("编制单位", "编制单位：" + FormMain.SystemParameter.CompanyName);
                reportParameters[1] = new ReportParameter("时间段", "起始日期：" + DTFrom.Value.ToString("yyyy-MM-dd") + "  终止日期：" + DTTo.Value.ToString("yyyy-MM-dd"));
                u = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reportParameters[2] = new ReportParameter("操作员", u.StaffName);
                reportParameters[3] = new ReportParameter("打印时间", DateTime.Now.ToString());
                reportParameters[4] = new ReportParameter("POSID", "");
                reportParameters[5] = new ReportParameter("Day", System.DateTime.Now.ToString());

                this.reportViewer.LocalReport.SetParameters(reportParameters);
                // Only the parameters are new here. The binding source still holds the empty
                // designer dataset, so the report renders with no rows until a preview is run.
                this.reportViewer.RefreshReport();
                #endregion
                // Lays out the controls once after setup. Later layouts come from the Resize
                // handler.
                setPosition();
            }
        }

        #region 帮助
        private void btHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void btClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btPreview_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 pixels right of and below the last recorded cursor position.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void btPreview_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPreview_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btPreview.Left;
            MouseY = e.Y;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y;
        }

        private void btHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void btHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btHelp.Left;
            MouseY = e.Y;
        }

        private void btClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void btClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Uses a further 64-pixel shift to the left, compared with the other buttons.
            MouseX = e.X + btClose.Left - 64;
            MouseY = e.Y;
        }
        #endregion

        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            printReport.printReport(this.reportViewer.LocalReport, 0);
        }

        /// <summary>
        /// Keeps the viewer 1010 wide and centred, with 40 pixels above it and 40 below. For a form
        /// width of 1210, Left is (1210 - 1010) / 2 = 100. The designer's 1010 minimum width keeps
        /// Left from going below 0.
        /// </summary>
        private void setPosition()
        {

            this.reportViewer.Width = 1010;
            
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Height = this.Height - 80;
            this.reportViewer.Top = 40;

            // Close, help and print are chained leftward from the viewer's right edge with 6-pixel
            // gaps. With Left 100 and 88-wide buttons, they land at 1022, 928 and 834.
            btClose.Left = this.reportViewer.Left + this.reportViewer.Width - btClose.Width;
            btClose.Top = 12;
            btHelp.Left = btClose.Left - btHelp.Width - 6;
            btHelp.Top = 12;
            btPrint.Left = btHelp.Left - btPrint.Width - 6;
            btPrint.Top = 12;
            label1.Left = this.reportViewer.Left;
            label1.Top = 16;
            // The date controls and the preview button sit at fixed offsets from the viewer's left
            // edge, so they move with it.
            DTFrom.Left = this.reportViewer.Left + 30;
            DTFrom.Top = 12;
            labelTo.Left = this.reportViewer.Left + 147;
            labelTo.Top = 16;
            DTTo.Left = this.reportViewer.Left + 170;
            DTTo.Top = 12;
            btPreview.Left = this.reportViewer.Left + 310;
            btPreview.Top = 12;
        }

        private void FrmSalePOSDetail_Resize(object sender, EventArgs e)
        {
            setPosition();
        }


    }
}
