/*
 * Lays out and drives a money report window: the constructor places optional date pickers and then
 * the three buttons along the top row. 查看 calls the subclass's LoadData, keeps its DataSet in DS,
 * and shows the first table through an embedded .rdlc chosen by Name, with the window title naming
 * its data set. Subclasses add their own filters with AddFilter and may handle drill-through.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.WinForm
{
    // 资金报表的共同部分：起止日期（有的报表没有）、报表自己的筛选、查看/打印/关闭和报表浏览器。
    // 查看时由 LoadData 取数（终止日期传入其后一天），无数据时提示并清空报表。
    public abstract class FormMoneyReport : Form
    {
        protected DateTimePicker DT1 = new DateTimePicker(), DT2 = new DateTimePicker();
        protected Button button1 = new Button(), btnprint = new Button(), buttonClose = new Button();
        protected ReportViewer reportViewer = new ReportViewer();
        protected DataSet DS = new DataSet();
        readonly bool Dates;
        /// <summary>
        /// The x position where the next filter goes; each AddFilter moves it right, and the
        /// buttons follow it.
        /// </summary>
        int Left0 = 10;

        protected FormMoneyReport(string name, string title, bool dates)
        {
            Name = name;
            Text = title;
            Dates = dates;
            Size = new Size(800, 560);
            if (dates)
            {
                AddFilter("起始日期", DT1, 110);
                AddFilter("终止日期", DT2, 110);
                // DT2 keeps the picker's default value, today.
                DT1.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            }
            button1.Text = "查看(&R)";
            btnprint.Text = "打印(&P)";
            buttonClose.Text = "关闭(&Q)";
            PlaceButtons();
            reportViewer.SetBounds(10, 40, 765, 470);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            button1.Click += button1_Click;
            btnprint.Click += btnprint_Click;
            buttonClose.Click += (s, e) => Close();
            reportViewer.Drillthrough += reportViewer_Drillthrough;
            Controls.AddRange(new Control[] { button1, btnprint, buttonClose, reportViewer });
        }

        // A caption and its control on the top row, after those already there.
        protected void AddFilter(string caption, Control control, int width)
        {
            Label label = new Label { Text = caption, Location = new Point(Left0, 14), AutoSize = true };
            // The caption's width is taken as 12 pixels a character plus 4: 起始日期 at 10 puts the
            // picker at 62, its right edge at 172 and Left0 at 182; after 终止日期, Left0 is 354 and
            // the buttons start at 364.
            control.SetBounds(Left0 + 12 * caption.Length + 4, 10, width, 21);
            Left0 = control.Right + 10;
            Controls.Add(label);
            Controls.Add(control);
            PlaceButtons();
        }

        void PlaceButtons()
        {
            button1.SetBounds(Left0 + 10, 8, 75, 25);
            btnprint.SetBounds(Left0 + 90, 8, 75, 25);
            buttonClose.SetBounds(Left0 + 170, 8, 75, 25);
        }

        // The report's rows from Start up to End (the day after the last); false with ErrorMessage when they cannot be had.
        protected abstract bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage);

        protected virtual void button1_Click(object sender, EventArgs e)
        {
            // The day after the last chosen day, so the whole last day is in the range; the check
            // lets equal days through, which gives a one-day range.
            DateTime EndDate = DT2.Value.Date.AddDays(1);
            if (Dates && EndDate <= DT1.Value.Date)
            {
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataSet Result = new DataSet();
            string errInfo = "";
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            // Reports without dates still get DT1's date and this end, which their loaders may
            // ignore.
            bool loaded = LoadData(DT1.Value.Date, EndDate, ref Result, ref errInfo);
            message.Hide();
            if (!loaded)
            {
                MessageBox.Show(this, errInfo, "装载" + Text + "失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DS = Result;
            // Reset comes before the empty check, so an empty result leaves no stale report.
            reportViewer.Reset();
            if (DS.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The resource name follows Name and the data set name follows Text, so a subclass's
            // .rdlc must match both.
            reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.Report." + Name + ".rdlc";
            // 日期段 shows the chosen last day, not EndDate.
            reportViewer.LocalReport.SetParameters(Dates
                ? new[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName), new ReportParameter("日期段", "起始日期：" + DT1.Value.ToString("yyyy-M-d") + "　终止日期：" + DT2.Value.ToString("yyyy-M-d")) }
                : new[] { new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName) });
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetMoney_" + Text, DS.Tables[0]));
            reportViewer.RefreshReport();
        }

        // Reports with a drill-through give the clicked row's rows.
        protected virtual void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
        }

        private void btnprint_Click(object sender, EventArgs e)
        {
            new PrintReport().printReport(reportViewer.LocalReport);
        }
    }
}
