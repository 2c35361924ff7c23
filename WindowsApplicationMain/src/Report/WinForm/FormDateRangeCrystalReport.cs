/*
 * Gives a family of report windows one shared flow: the window opens on the current month, and 查看
 * checks the range, runs the subclass's LoadData, copies the rows of Data's first table that pass
 * the filter in the sort order, and binds that copy to the subclass's Crystal report with the
 * range as DateScope. The constructor arguments must be stored before InitializeComponent, which
 * reads the title. LoadData and Data share state: the base Data reads the loader's shared DataSet,
 * so a loader that fills a different DataSet must override Data too.
 */
namespace WindowsApplicationMain.Report.WinForm
{
    using ClassLibraryCommon;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.Windows.Forms;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The report screens of one date range (the current month at first), 查看 and 关闭: 查看 loads the range, keeps the rows that
    /// pass the filter in the sort order and shows them through a Crystal report with the range as its DateScope parameter.
    /// A subclass names its title, error code and failure text, filter and sort, the loader and the report.
    /// </summary>
    public abstract class FormDateRangeCrystalReport : Form
    {
        private Button buttonClose;
        private Button buttonPrint;
        private CrystalReportViewer crystalReportViewer1;
        private DateTimePicker dateTimePickerFrom;
        private DateTimePicker dateTimePickerTo;
        private Label label1;
        private Label label2;
        /// <summary>
        /// Set once by the constructor; title becomes the window text, and the rest feed
        /// LoadReportData's failure message and DataTable.Select.
        /// </summary>
        private readonly string title;
        private readonly string errorCode;
        private readonly string failure;
        private readonly string filter;
        private readonly string sort;

        /// <summary>
        /// title: the window's text; errorCode and failure: the code and text of the message when the loader fails;
        /// filter and sort: DataTable.Select's arguments over the loaded table.
        /// </summary>
        protected FormDateRangeCrystalReport(string title, string errorCode, string failure, string filter, string sort)
        {
            this.title = title;
            this.errorCode = errorCode;
            this.failure = failure;
            this.filter = filter;
            this.sort = sort;
            // Runs after the fields are set because it copies title into Text; the form's Name
            // becomes the subclass's type name.
            this.InitializeComponent();
        }

        /// <summary>Loads the bills from from to to into Data; false with errInfo on failure.</summary>
        protected abstract bool LoadData(DateTime from, DateTime to, ref string errInfo);

        /// <summary>The report the rows are shown through; it has a DateScope parameter.</summary>
        protected abstract ReportDocument NewReport();

        /// <summary>What LoadData filled.</summary>
        protected virtual DataSet Data
        {
            // Other report screens read the same StockReport DataSet, which is why LoadReportData
            // works on a copy of it.
            get { return FormMain.StockReport.DS; }
        }

        private void FormDateRangeCrystalReport_Load(object sender, EventArgs e)
        {
            base.KeyPreview = true;
            // First and last day of this month: for a 30-day month, day 1 plus one month less one
            // day is day 30.
            DateTime first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            this.dateTimePickerFrom.Value = first;
            this.dateTimePickerTo.Value = first.AddMonths(1).AddDays(-1);
        }

        private void FormDateRangeCrystalReport_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // With KeyPreview on, Enter anywhere moves focus to the next control in tab order,
                // as Tab would.
                SendKeys.Send("{TAB}");
            }
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            this.LoadReportData();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private void LoadReportData()
        {
            DateTime date = this.dateTimePickerFrom.Value.Date;
            // The end is 23:59 of the chosen day, so that day's bills are in the range.
            DateTime time = Convert.ToDateTime(this.dateTimePickerTo.Value.Date.ToShortDateString() + " 23:59");
            string errInfo = "";
            // The start is midnight of the From day and the end is 23:59 of the To day, so this
            // holds only when the To day is before the From day; the same day passes.
            if (time < date)
            {
                this.crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ClassWaitMessage message = new ClassWaitMessage("正在装载数据，请稍候......");
            message.Show();
            if (!this.LoadData(date, time, ref errInfo))
            {
                message.Hide();
                errInfo = errInfo + "错误代码：" + this.errorCode + "。" + this.failure + "。\n";
                MessageBox.Show(this, errInfo, this.failure, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Copying, then importing the kept rows into an empty clone of the first table's
            // schema, detaches the report's table from the shared DataSet that the next load
            // overwrites; an empty filter keeps every row.
            DataSet dataSource = this.Data.Copy();
            DataTable table = dataSource.Tables[0].Clone();
            foreach (DataRow row in dataSource.Tables[0].Select(this.filter, this.sort))
            {
                table.ImportRow(row);
            }
            message.Hide();
            if (table.Rows.Count <= 0)
            {
                this.crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ReportDocument rpt = this.NewReport();
            rpt.SetDataSource(table);
            this.crystalReportViewer1.ReportSource = rpt;
            rpt.SetParameterValue("DateScope", "从 " + date.ToLongDateString() + " 到 " + time.ToLongDateString());
        }

        private void InitializeComponent()
        {
            this.buttonClose = new Button();
            this.buttonPrint = new Button();
            this.label1 = new Label();
            this.label2 = new Label();
            this.dateTimePickerFrom = new DateTimePicker();
            this.dateTimePickerTo = new DateTimePicker();
            this.crystalReportViewer1 = new CrystalReportViewer();
            base.SuspendLayout();
            this.label1.Location = new Point(16, 13);
            this.label1.Name = "label1";
            this.label1.Size = new Size(23, 23);
            this.label1.Text = "从";
            this.label1.TextAlign = ContentAlignment.MiddleCenter;
            this.dateTimePickerFrom.Location = new Point(45, 14);
            this.dateTimePickerFrom.Name = "dateTimePickerFrom";
            this.dateTimePickerFrom.Size = new Size(110, 21);
            this.dateTimePickerFrom.TabIndex = 10;
            this.label2.Location = new Point(161, 13);
            this.label2.Name = "label2";
            this.label2.Size = new Size(23, 23);
            this.label2.Text = "到";
            this.label2.TextAlign = ContentAlignment.MiddleCenter;
            this.dateTimePickerTo.Location = new Point(190, 14);
            this.dateTimePickerTo.Name = "dateTimePickerTo";
            this.dateTimePickerTo.Size = new Size(110, 21);
            this.dateTimePickerTo.TabIndex = 20;
            this.buttonPrint.Location = new Point(306, 13);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new Size(88, 23);
            this.buttonPrint.TabIndex = 30;
            this.buttonPrint.Text = "查看&R";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
            this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonClose.DialogResult = DialogResult.Cancel;
            this.buttonClose.Location = new Point(836, 13);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new Size(88, 23);
            this.buttonClose.TabIndex = 50;
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
            this.crystalReportViewer1.ActiveViewIndex = -1;
            this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
            this.crystalReportViewer1.DisplayGroupTree = false;
            this.crystalReportViewer1.Location = new Point(12, 45);
            this.crystalReportViewer1.Name = "crystalReportViewer1";
            this.crystalReportViewer1.SelectionFormula = "";
            this.crystalReportViewer1.ShowRefreshButton = false;
            this.crystalReportViewer1.Size = new Size(912, 467);
            this.crystalReportViewer1.TabIndex = 60;
            this.crystalReportViewer1.ViewTimeSelectionFormula = "";
            base.AutoScaleMode = AutoScaleMode.Inherit;
            base.CancelButton = this.buttonClose;
            base.ClientSize = new Size(936, 524);
            base.Controls.Add(this.buttonPrint);
            base.Controls.Add(this.buttonClose);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.crystalReportViewer1);
            base.Controls.Add(this.dateTimePickerTo);
            base.Controls.Add(this.dateTimePickerFrom);
            base.Name = this.GetType().Name;
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            this.Text = this.title;
            base.WindowState = FormWindowState.Maximized;
            base.KeyDown += new KeyEventHandler(this.FormDateRangeCrystalReport_KeyDown);
            base.Load += new EventHandler(this.FormDateRangeCrystalReport_Load);
            base.ResumeLayout(false);
        }
    }
}
