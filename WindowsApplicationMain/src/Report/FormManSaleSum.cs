/*
 * Shows a sales summary report in a Crystal Reports viewer for a date range the user picks. The
 * refresh button shows a wait message and calls LoadReportData, which asks the shared
 * FormMain.StockReport object to load data for the range. On success it binds a copy of the first
 * table of that object's DS to a new ReportManSaleSum; on failure it shows the loader's error text
 * in a message box.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsApplicationMain.Report;
using System.Globalization;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report
{
    public partial class FormManSaleSum : Form
    {
        public FormManSaleSum()
        {
            InitializeComponent();
        }

        private void FormManSaleSum_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;
        }

        private void button2_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void LoadReportData()
        {
            System.Globalization.Calendar ca = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            DateTime dateFrom = this.dateTimePickerFrom.Value.Date;
            // The end is moved to midnight after the chosen day, so picking day D as the end
            // passes D+1 at 00:00, while the start stays at 00:00 of its own day.
            DateTime dateTo = ca.AddDays(this.dateTimePickerTo.Value.Date, 1);
            string error = "";
            if (FormMain.StockReport.LoadManSaleSumReport(dateFrom, dateTo, ref error))
            {
                System.Data.DataSet ds = new System.Data.DataSet();
                ds.Clear();
                ds = FormMain.StockReport.DS.Copy();

                ReportManSaleSum report = new ReportManSaleSum();
                report.SetDataSource(ds.Tables[0]);   //填充报表内容
                crystalReportViewer1.ReportSource = report;    //加载报表模块
            }
            else
            {
                error += "错误代码：0503121745。装载供货商供货汇总失败。\n";
                MessageBox.Show(this, error, "装载供货商供货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            ClassWaitMessage ClassWait = new ClassWaitMessage("正在装载数据，请稍候......");
            ClassWait.Show();
            LoadReportData();
            ClassWait.Hide();
        }
    }
}
