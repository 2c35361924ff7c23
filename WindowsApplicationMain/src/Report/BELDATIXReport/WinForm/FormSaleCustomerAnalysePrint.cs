/*
 * Shows a customer/member sales analysis as a local RDLC report in the ReportViewer, filtered by a
 * date range and a customer picked from a drop-down. On load it defaults the range to the current
 * calendar month, sets placeholder report parameters with the viewer disabled, and fills the combo
 * box from a server-side customer list. Clicking the view button rebuilds the viewer's data
 * binding, sets the seven report parameters, validates the range and selection, then copies the
 * server's analysis rows into a typed DataSetSaleAnalyse and rebinds the binding source before
 * refreshing. All button hover handlers share MouseX/MouseY to place one floating shortcut-hint
 * label.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Globalization;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public partial class FormSaleCustomerAnalysePrint : Form
    {
        /// <summary>
        /// Last pointer position, written by each button's MouseMove and read by its MouseHover. X
        /// is shifted into form coordinates by adding the button's Left, while Y stays relative to
        /// the button. Example: btnprint.Left 517 and e.X 10 give MouseX 527, so the hint appears
        /// at Left 547.
        /// </summary>
        int MouseX, MouseY;

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注晨星网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            // The hint text matches the & mnemonic in the button caption, so Alt+P triggers the
            // same Click.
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
            MouseX = e.X + buttonHelp.Left ;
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
            // The extra -64 places the Close hint 44 pixels left of the pointer (-64 + 20) instead
            // of 20 pixels right of it.
            MouseX = e.X + buttonClose.Left -64 ;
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
            MouseX = e.X + button1.Left ;
            MouseY = e.Y;
        }

        /// <summary>
        /// Lays out two rows relative to the viewer: Close, Help and Print are right-aligned from
        /// the viewer's right edge with 6-pixel gaps, and the date and customer controls chain left
        /// to right from 6 pixels inside its left edge. It reads reportViewer.Left and Width, so
        /// callers position the viewer first. Example: viewer Left 22, Width 750 gives Close 684,
        /// Help 590, Print 496.
        /// </summary>
        private void setposition()
        {
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;

            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;

            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            label1.Top = 37;
            label1.Left = reportViewer.Left+6;
            DT1.Top = 32;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 32;
            DT2.Left = label2.Left + label2.Width + 6;
            label2.Top = label1.Top;
            CB1.Top =33;
            CB1.Left = DT2.Left + DT2.Width + 6;
            button1.Left = CB1.Left + CB1.Width + 6;
            button1.Top = 32;
        }

        /// <summary>
        /// Turns Enter into Tab to move between fields; this only sees keys from child controls
        /// because Load sets KeyPreview.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// DS0 receives the raw server result through ref; DS holds the typed copy built from it.
        /// Load uses its own local DataSet for the customer list, separate from these.
        /// </summary>
        private DataSet DS = new DataSet();
        private DataSet DS0 = new DataSet();

        /// <summary>
        /// Centres the 750-pixel viewer when the form is wider (Width 794 gives Left 22) and sizes
        /// it to the form height minus 98 below a top of 60, then places the buttons around it.
        /// </summary>
        public FormSaleCustomerAnalysePrint()
        {
            InitializeComponent();
            this.Text = "客户销售分析表";
            reportViewer.Width = 750;
            if (Width > reportViewer.Width)
            {
                reportViewer.Left = (Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 60;
            reportViewer.Height = Height - 98;
            setposition();
        }

        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            KeyPreview = true;

            string Mess = "";

            int y1 = DateTime.Now.Year;
            int m1 = DateTime.Now.Month;

            // Builds the first day of the current month as text and parses it, giving DT1 a
            // midnight start.
            string time1 = y1.ToString("0000") + "/" + m1.ToString("00") + "/01";
            DateTime d1 = DateTime.Parse(time1);
            DT1.Value = d1;

            // Moves to the first day of the next month, rolling month 12 to month 1 of the
            // following year.
            int m2 = m1 + 1;
            if (m2 > 12)
            {
                m2 = 1;
                y1++;
            }
            string time2 = y1.ToString("0000") + "/" + m2.ToString("00") + "/01";
            DateTime d2 = DateTime.Parse(time2);
            
            Calendar cal = CultureInfo.InvariantCulture.Calendar;
            // Stepping back one day from the next month's first day yields the current month's
            // last day whether it has 28, 29, 30 or 31 days; from month 12 this lands on the 31st.
            DateTime date = cal.AddDays(d2, -1);

            DT2.Value = date;

            // Kept disabled until a view succeeds; btnprint_Click checks this flag before
            // printing.
            reportViewer.Enabled = false;

            // The seven names must match the parameters declared in the embedded report, and the
            // same set is rebuilt in button1_Click.
            ReportParameter[] P=new ReportParameter[7];
            P[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo o = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            P[1] = new ReportParameter("操作员", o.StaffName);
            
            // Date parts are joined without zero padding, so month 5 prints as "-5-".
            string r1 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-"+DT1.Value.Day+" 终止日期："
            + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day; ;
            P[2] = new ReportParameter("日期段", r1);
            P[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            P[4] = new ReportParameter("统计项", "商品简称");
            P[5] = new ReportParameter("分析类别", "客户");
            P[6] = new ReportParameter("分析项", "");            
            reportViewer.LocalReport.SetParameters(P);

            this.reportViewer.RefreshReport();

            CB1.Items.Clear();
            // The prompt occupies index 0, and button1_Click detects no selection by comparing
            // CB1.Text with this exact string, so both literals must stay identical.
            CB1.Items.Add("请选择客户/会员名称");
            this.Refresh();           

            DataSet DS = new DataSet();            

            // Only the first column of the first returned table is used as the customer name; on
            // failure Mess carries the server's message and the list holds just the prompt.
            if (ClassLibraryOperation.Report.ClassReport.LoadCustomerList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, ref DS,ref Mess) == true)
            {
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {

                    CB1.Items.Add(DS.Tables[0].Rows[i][0].ToString());
                }
                CB1.SelectedIndex = 0;
            }
            else
            {
                MessageBox.Show(this, Mess, "装载客户/会员名称失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// The viewer's own print button is hidden, so printing goes through here, and only while a
        /// view has left the viewer enabled.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {            
            if (reportViewer.Enabled == true)
            {
                //打印请求
                ClassLibraryCommon.PrintReport o = new ClassLibraryCommon.PrintReport();
                o.printReport(reportViewer.LocalReport);
            }
        }

        /// <summary>
        /// Repeats the constructor's centring and sizing so the layout follows the window,
        /// including the initial maximise.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            if (Width > reportViewer.Width)
            {
                reportViewer.Left = (Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 60;
            reportViewer.Height = Height - 98;
            setposition();
        }


        private void button1_Click(object sender, EventArgs e)
        {

            this.btnprint.Enabled = true;
            // Reset discards the viewer's local report, which is why the data source and embedded
            // report are attached again below before any parameters are set.
            this.reportViewer.Reset();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)this.销售分析BindingSource).BeginInit();
            this.dataSetSaleAnalyse.BeginInit();
            this.SuspendLayout();

            this.销售分析BindingSource.DataMember = "销售分析";
            this.销售分析BindingSource.DataSource = this.dataSetSaleAnalyse;
            // 
            // dataSetSaleAnalyse
            // 
            this.dataSetSaleAnalyse.DataSetName = "DataSetSaleAnalyse";
            this.dataSetSaleAnalyse.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportDataSource
            // 
            reportDataSource.Name = "DataSetSaleAnalyse_销售分析";
            reportDataSource.Value = this.销售分析BindingSource;


            this.reportViewer.LocalReport.DataSources.Add(reportDataSource);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleAnalyse.rdlc";            

            ((System.ComponentModel.ISupportInitialize)this.销售分析BindingSource).EndInit();
            this.dataSetSaleAnalyse.EndInit();
            this.ResumeLayout(false);

            // Enabled before validation; each failure path below disables it again so printing
            // stays blocked.
            reportViewer.Enabled = true;

            ReportParameter[] P = new ReportParameter[7];
            P[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo o = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            P[1] = new ReportParameter("操作员", o.StaffName);

            string r1 = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期："
            + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day; ;


            P[2] = new ReportParameter("日期段", r1);
            P[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            P[4] = new ReportParameter("统计项", "商品简称");
            P[5] = new ReportParameter("分析类别", "客户/会员");
            P[6] = new ReportParameter("分析项", CB1.Text);            
            reportViewer.LocalReport.SetParameters(P);

            string Mess = "";

            //装载报表数据
            DateTime date1;
            DateTime date2;
            date1 = DT1.Value;
            date2 = DT2.Value;
            // The end becomes midnight after the chosen end day, so the server range covers that
            // whole day. Example: start day 10 at 14:00 and end day 10 give end day 11 00:00,
            // which passes; end day 9 gives day 10 00:00, earlier than the start, and is rejected.
            date2 = date2.Date.AddDays(1);
            if (date2 < date1)
            {
                reportViewer.LocalReport.DataSources.Clear();
                reportViewer.Enabled = false;
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Matches the prompt item added in Load.
            if (this.CB1.Text.Equals("请选择客户/会员名称"))
            {
                reportViewer.LocalReport.DataSources.Clear();
                reportViewer.Enabled = false;
                MessageBox.Show("请选择客户/会员名称！", "提示信息");
                return;
            }

            // Every branch after the server call hides this wait message.
            ClassLibraryCommon.ClassWaitMessage ClassW = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            ClassW.Show();
            // Passes the chosen customer's display text and the extended end date; rows come back
            // in DS0.
            if (ClassLibraryOperation.Report.ClassReport.LoadCustomerSaleAnalysis(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, CB1.Text, date1, date2, ref DS0, ref Mess) == true)
            {
                if (DS0.Tables[0].Rows.Count > 0)
                {
                    DataSetSaleAnalyse ds = new DataSetSaleAnalyse();
                    // Cloning the typed dataset copies its schema without rows, giving an empty
                    // 销售分析 table to fill.
                    DS = ds.Clone();
                    DataRow row;
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        row = DS.Tables[0].NewRow();
                        // Copies values by column position for as many columns as the typed table
                        // has, so the server table must supply at least that many columns in the
                        // same order.
                        for (int j = 0; j < DS.Tables[0].Columns.Count; j++)
                        {
                            row[j] = DS0.Tables[0].Rows[i][j];
                        }
                        DS.Tables[0].Rows.Add(row);
                    }
                    // The report reads through the binding source, so pointing it at the new
                    // dataset instance is what makes RefreshReport show the new rows.
                    this.dataSetSaleAnalyse = (DataSetSaleAnalyse)DS.Copy();
                    this.销售分析BindingSource.DataSource = this.dataSetSaleAnalyse;

                    this.reportViewer.RefreshReport();
                    ClassW.Hide();
                }
                else
                {
                    ClassW.Hide();
                    // An empty result clears the data sources so the report no longer reads the
                    // earlier rows.
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                ClassW.Hide();
                // On failure Mess holds the server's message, shown to the user.
                reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, Mess, "装载商品销售年报失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

    }
}
