/*
 * Lets the user pick a date range and shows the supplier supply detail report for it in a Crystal
 * Reports viewer. Clicking the refresh button shows a wait window and calls LoadReportData.
 * LoadReportData asks FormMain.StockReport to load the rows into its shared DS. It then binds a
 * copy of the first table to a new ReportGHSGHMX. If loading fails, it shows the accumulated log
 * in a message box and leaves the viewer as it was.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Globalization;

namespace WindowsApplicationMain.Report
{
    public class FormGHSGHMX : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Button buttonPrint;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
        private Button button2;
        private DateTimePicker dateTimePickerTo;
        private DateTimePicker dateTimePickerFrom;
        private Label label2;
        private Label label1;

        public FormGHSGHMX()
        {
            InitializeComponent();
        }

        private void LoadReportData()
        {
            Calendar cal = CultureInfo.InvariantCulture.Calendar;
            DateTime dateStart, dateEnd;
            string strLog = "";                    //错误说明

            dateStart = dateTimePickerFrom.Value.Date;            //开始日期
            // Uses midnight of the day after the chosen end date, so times during the last day
            // fall before it; for example, To = the 5th gives the 6th at 00:00.
            dateEnd = cal.AddDays(dateTimePickerTo.Value.Date, 1);       //结束日期的下一天

            //装载供货商供货明细，保存到DS里面去
            if (FormMain.StockReport.LoadGHSGHMXReport(dateStart, dateEnd, ref strLog) == true)
            {
                //保存供货商管理明细的数据结果集到ds
                DataSet dstemporary = new DataSet();            //暂时存放图表数据结果集
                dstemporary.Clear();                            //清除数据集合里所有的表和数据

                // Takes a copy of the shared DS, so the report keeps its rows if StockReport
                // reloads DS later.
                dstemporary = FormMain.StockReport.DS.Copy();

                ReportGHSGHMX myReport = new ReportGHSGHMX();
                // Only the first table is shown; if DS holds no table, Tables[0] throws.
                myReport.SetDataSource(dstemporary.Tables[0]);
                crystalReportViewer1.ReportSource = myReport;
            }
            else
            {
                //0503121745 
                strLog = strLog + "错误代码：0503121745。装载供货商供货汇总失败。\n";
                MessageBox.Show(this, strLog, "装载供货商供货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // The load runs on the UI thread, so this window stays up until LoadReportData
            // returns.
            ClassLibraryCommon.ClassWaitMessage myDataSendOutMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            myDataSendOutMessage.Show();//显示提示窗体
            LoadReportData();
            myDataSendOutMessage.Hide(); //关闭提示窗体
        }

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormGHSGHMX_Load(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Maximized;  //窗体最大化
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.buttonPrint = new Button();
            this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.button2 = new Button();
            this.dateTimePickerTo = new DateTimePicker();
            this.dateTimePickerFrom = new DateTimePicker();
            this.label2 = new Label();
            this.label1 = new Label();
            this.SuspendLayout();
            // 
            // buttonPrint
            // 
            this.buttonPrint.Location = new Point(349, 14);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(75, 23);
            this.buttonPrint.TabIndex = 448;
            this.buttonPrint.Text = "刷新";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            // 
            // crystalReportViewer1
            // 
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new Point(30, 55);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(936, 572);
            this.crystalReportViewer1.TabIndex = 446;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            // 
            // button2
            // 
            this.button2.Location = new Point(788, 12);
            this.button2.Name = "button2";
            this.button2.Size = new Size(107, 23);
            this.button2.TabIndex = 445;
            this.button2.Text = "关闭";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new EventHandler(this.button2_Click);
            // 
            // dateTimePickerTo
            // 
            this.dateTimePickerTo.Location = new Point(205, 14);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 21);
            this.dateTimePickerTo.TabIndex = 443;
            // 
            // dateTimePickerFrom
            // 
            this.dateTimePickerFrom.Location = new Point(61, 14);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 442;
            // 
            // label2
            // 
            this.label2.Location = new Point(178, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 23);
            this.label2.TabIndex = 450;
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label1
            // 
            this.label1.Location = new Point(33, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 23);
            this.label1.TabIndex = 449;
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // FormGHSGHMX
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(978, 663);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonPrint);
            this.Controls.Add(this.crystalReportViewer1);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.dateTimePickerTo);
            this.Controls.Add(this.dateTimePickerFrom);
            this.Name = "FormGHSGHMX";
            this.Text = "供货商供货明细";
            this.Load += new EventHandler(this.FormGHSGHMX_Load);
            this.ResumeLayout(false);
        }
    }
}
