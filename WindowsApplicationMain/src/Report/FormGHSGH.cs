/*
 * Shows a supplier supply summary for a date range picked on the form, loading the data through
 * FormMain.StockReport and drawing it in a Crystal Reports viewer. The refresh button runs
 * LoadReportData, which asks StockReport to load the report data, copies the resulting DataSet and
 * gives its first table to a new CrystalReportGHSGH. button1 runs LoadData, which binds a copy of
 * another StockReport DataSet to the grid. Both loads sit inside a wait message and show the
 * collected error text when they fail.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.Report
{
    /// <summary>
    /// 供货商供货报表类
    /// </summary>
    public partial class FormGHSGH : Form
    {
         /// <summary>
         /// Holds the copy bound to dataGridView1; each successful LoadData replaces it, so the
         /// grid never points at StockReport's own DataSet.
         /// </summary>
         DataSet DS = new DataSet();
         public FormGHSGH()
        {
            InitializeComponent();
        }

         private void LoadData()//加载供货商供货信息汇总
         {
             System.Globalization.Calendar gc = System.Globalization.CultureInfo.InvariantCulture.Calendar;
             DateTime startDate = dateTimePickerFrom.Value.Date;
             // The stop bound is midnight after the picked end date, so the whole end day falls
             // inside the range: picking days 3 to 5 asks for day 3 00:00 up to day 6 00:00.
             DateTime stopDate = gc.AddDays(this.dateTimePickerTo.Value.Date, 1);
             String myErr = "";
             if (FormMain.StockReport.LoadGHSGH(startDate, stopDate, ref myErr))
             {
                 this.DS.Clear();
                 this.DS = FormMain.StockReport.DSGHSGH.Copy();
                 this.dataGridView1.DataSource = this.DS;
                 // DataMember names the first table, so the grid shows only that table of the
                 // copied set.
                 this.dataGridView1.DataMember = this.DS.Tables[0].TableName;
             }
             else
             {
                 myErr += "错误代码：0503121745。装载供货商供货汇总失败。\n";
                 MessageBox.Show(this, myErr, "装载供货商供货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
             }
         }
         /// <summary>
         /// 水晶报表用数据装载供货商供货信息汇总
         /// </summary>
         private void LoadReportData() 
         {
             System.Globalization.Calendar gc = System.Globalization.CultureInfo.InvariantCulture.Calendar;
             DateTime startDate = dateTimePickerFrom.Value.Date;
             // Uses the same day-after bound as LoadData, so both loads cover the same span for
             // the same picker values.
             DateTime stopDate = gc.AddDays(this.dateTimePickerTo.Value.Date, 1);
             String myErr = "";
             if (FormMain.StockReport.LoadGHSGHReport(startDate, stopDate, ref myErr))
             {
                 DataSet DtGys = new DataSet();
                 DtGys.Clear();
                 DtGys = FormMain.StockReport.DSGHSGHReport.Copy();
                 CrystalReportGHSGH GHSGHReport = new CrystalReportGHSGH();
                 // Only the first table of the copy reaches the report.
                 GHSGHReport.SetDataSource(DtGys.Tables[0]);
                 this.crystalReportViewer1.ReportSource = GHSGHReport;                
             }
             else
             {
                 myErr += "错误代码：0503121745。装载供货商供货汇总失败。\n";
                 MessageBox.Show(this, myErr, "装载供货商供货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
             }
         }
         private void button1_Click(object sender, EventArgs e)
         {
             ClassLibraryCommon.ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
             wait.Show();
             LoadData();
             wait.Hide();
         }

         private void FormGHSGH_Load(object sender, EventArgs e)
         {
             this.WindowState = FormWindowState.Maximized;
         }

         private void buttonPrint_Click(object sender, EventArgs e)
         {
             ClassLibraryCommon.ClassWaitMessage wait = new ClassWaitMessage("正在装载数据，请稍候......");
             wait.Show();
             LoadReportData();
             wait.Hide();           
         }

         private void button2_Click(object sender, EventArgs e)
         {
             this.Close();
         }

         private void FormGHSGH_Activated(object sender, EventArgs e)
         {
         }

         
       
    }
}
