/*
 * Shows a date-range sales summary through ReportSaleRank in a Crystal Reports viewer. Each
 * subclass only fixes the constructor arguments (group key, order column, source filter, ranked or
 * not); FormMerchandiseSSS also replaces LoadData with a different loader. Clicking 查看 checks the
 * range and calls LoadData with an exclusive end date. It then numbers the rows when ranked, binds
 * the first table and sets the DateScope parameter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace WindowsApplicationMain.Report.WinForm
{
    // 商品利润汇总、商品/员工排行榜、在线销售数量排行榜：同一张表，按商品或员工汇总期间内的销售数量、销售金额、
    // 成本金额和毛利，排行榜按其中一项从大到小列出前若干名；各窗口只是汇总方式、排序项和数据来源不同
    public class FormSaleRank : Form
    {
        /// <summary>
        /// The base LoadData passes these three values unchanged to LoadSaleRank; unranked windows
        /// pass an empty OrderBy, and FormMerchandiseSSS's own loader ignores all three.
        /// </summary>
        private readonly string GroupBy, OrderBy, Source;
        /// <summary>
        /// Ranked switches three things together: whether the top-N box and its label are visible,
        /// whether LoadData asks for a row limit (0 when not ranked), and whether a 名次 column is
        /// added.
        /// </summary>
        private readonly bool Ranked;
        private DateTimePicker dateTimePickerFrom = new DateTimePicker(), dateTimePickerTo = new DateTimePicker();
        private NumericUpDown numericUpDownTop = new NumericUpDown();
        private Button buttonPrint = new Button(), buttonHelp = new Button(), buttonClose = new Button();
        private CrystalReportViewer crystalReportViewer1 = new CrystalReportViewer();
        /// <summary>
        /// Replaced only after a load succeeds, so a failed load leaves the previous data set here.
        /// </summary>
        private DataSet DS = new DataSet();

        // Ranked: the rows are numbered (名次) and only the first 前…名 are listed
        protected FormSaleRank(string name, string text, string groupBy, string orderBy, string source, bool ranked)
        {
            GroupBy = groupBy; OrderBy = orderBy; Source = source; Ranked = ranked;
            Name = name;
            Text = text;
            ClientSize = new Size(936, 524);
            KeyPreview = true;
            Label label1 = new Label { Text = "从", Location = new Point(14, 13), Size = new Size(23, 23), TextAlign = ContentAlignment.MiddleCenter };
            Label label2 = new Label { Text = "到", Location = new Point(159, 13), Size = new Size(23, 23), TextAlign = ContentAlignment.MiddleCenter };
            // The label text is padded with full-width spaces so numericUpDownTop (x 324) sits
            // inside it between 前 and 名; the label is sent to the back so the number box stays on
            // top.
            Label labelTop = new Label { Text = "前　　　　名", Location = new Point(304, 13), Size = new Size(90, 23), TextAlign = ContentAlignment.MiddleLeft, Visible = ranked };
            dateTimePickerFrom.SetBounds(43, 14, 110, 21);
            dateTimePickerTo.SetBounds(188, 14, 110, 21);
            dateTimePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            // Default range is the current month: if today is in March, From is March 1, and
            // AddMonths(1) gives April 1, minus one day gives March 31.
            dateTimePickerTo.Value = dateTimePickerFrom.Value.AddMonths(1).AddDays(-1);
            numericUpDownTop.SetBounds(324, 14, 50, 21);
            // The box is limited to 1 through 9999 and LoadData casts its value to int.
            numericUpDownTop.Minimum = 1; numericUpDownTop.Maximum = 9999; numericUpDownTop.Value = 10;
            numericUpDownTop.Visible = ranked;
            // When the top-N controls are hidden, the button moves left to x 304 and takes their
            // place.
            buttonPrint.Text = "查看&R"; buttonPrint.SetBounds(ranked ? 400 : 304, 13, 88, 23);
            buttonHelp.Text = "帮助&H"; buttonHelp.SetBounds(742, 13, 88, 23);
            buttonClose.Text = "关闭&Q"; buttonClose.SetBounds(836, 13, 88, 23);
            buttonHelp.Anchor = buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            crystalReportViewer1.SetBounds(12, 45, 912, 467);
            crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            crystalReportViewer1.DisplayGroupTree = false;
            crystalReportViewer1.ShowRefreshButton = false;
            buttonPrint.Click += buttonPrint_Click;
            buttonHelp.Click += (s, e) => MessageBox.Show("帮助文档正在制作中。");
            buttonClose.Click += (s, e) => Close();
            // Enter moves focus like Tab; this works for every child control because KeyPreview is
            // set above.
            KeyDown += (s, e) => { if (e.KeyCode == Keys.Return) SendKeys.Send("{TAB}"); };
            CancelButton = buttonClose;
            WindowState = FormWindowState.Maximized;
            Controls.AddRange(new Control[] { label1, dateTimePickerFrom, label2, dateTimePickerTo, numericUpDownTop, labelTop, buttonPrint, buttonHelp, buttonClose, crystalReportViewer1 });
            labelTop.SendToBack();
        }

        // 取期间 [StartDate, EndDate) 的数据，EndDate 为最后一天的次日
        protected virtual bool LoadData(DateTime StartDate, DateTime EndDate, ref DataSet Data, ref string ErrorMessage)
        {
            return ClassLibraryOperation.Report.ClassReport.LoadSaleRank(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                GroupBy, OrderBy, Source, "%", Ranked ? (int)numericUpDownTop.Value : 0, StartDate, EndDate, ref Data, ref ErrorMessage);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Both pickers are cut to the date, so any time of day they carry is dropped; the
            // variable named time holds the end date.
            DateTime date = dateTimePickerFrom.Value.Date, time = dateTimePickerTo.Value.Date;
            if (time < date)
            {
                // Clears the viewer so a report from an earlier range is not left on screen next
                // to the error.
                crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string errInfo = "";
            DataSet data = new DataSet();
            ClassWaitMessage message1 = new ClassWaitMessage("正在装载数据，请稍候......");
            message1.Show();
            // Adding one day turns the inclusive last day into the exclusive end that LoadData
            // expects: To March 31 is passed as April 1.
            bool loaded = LoadData(date, time.AddDays(1), ref data, ref errInfo);
            // The wait message is hidden before success is checked, so it closes on both outcomes.
            message1.Hide();
            if (!loaded)
            {
                MessageBox.Show(this, errInfo, "装载" + Text + "失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            DS = data;
            // Only the first table is read, here and when binding the report.
            if (DS.Tables[0].Rows.Count <= 0)
            {
                crystalReportViewer1.ReportSource = null;
                MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (Ranked)
            {
                // The rank column is inserted at position 0 and filled with the row position, so
                // ranks follow the order the rows arrive in and ties still get distinct numbers:
                // three rows get 1, 2 and 3.
                DS.Tables[0].Columns.Add("名次", typeof(int)).SetOrdinal(0);
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                    DS.Tables[0].Rows[i]["名次"] = i + 1;
            }
            ReportSaleRank rpt = new ReportSaleRank();
            rpt.SetDataSource(DS.Tables[0]);
            crystalReportViewer1.ReportSource = rpt;
            // The range text uses the current culture's long date format and shows the last day
            // chosen, not the exclusive end.
            rpt.SetParameterValue("DateScope", "从 " + date.ToLongDateString() + " 到 " + time.ToLongDateString());
        }
    }

    // 报表定义：按窗口给出的列显示
    public class ReportSaleRank : ReportClass { }

    public class FormMerchandiseMargin : FormSaleRank
    {
        /// <summary>
        /// Unranked with an empty order column: every goods line of the period is listed, with no
        /// top-N limit.
        /// </summary>
        public FormMerchandiseMargin() : base("FormMerchandiseMargin", "商品利润汇总", "商品", "", "%", false) { }
    }

    public class FormMerchandiseMarginTop : FormSaleRank
    {
        public FormMerchandiseMarginTop() : base("FormMerchandiseMarginTop", "商品创利排行榜", "商品", "毛利", "%", true) { }
    }

    public class FormMerchandiseRevenueTop : FormSaleRank
    {
        public FormMerchandiseRevenueTop() : base("FormMerchandiseRevenueTop", "商品销售额排行榜", "商品", "销售金额", "%", true) { }
    }

    public class FormMerchandiseSellAmountTop : FormSaleRank
    {
        public FormMerchandiseSellAmountTop() : base("FormMerchandiseSellAmountTop", "商品销量排行榜", "商品", "销售数量", "%", true) { }
    }

    public class FormStaffRevenueTop : FormSaleRank
    {
        /// <summary>
        /// The staff windows group by 员工 instead of 商品 but are ranked in the same way.
        /// </summary>
        public FormStaffRevenueTop() : base("FormStaffRevenueTop", "员工销售额汇总", "员工", "销售金额", "%", true) { }
    }

    public class FormStaffSellAmountTop : FormSaleRank
    {
        public FormStaffSellAmountTop() : base("FormStaffSellAmountTop", "员工销量汇总", "员工", "销售数量", "%", true) { }
    }

    public class FormStaffMarginTop : FormSaleRank
    {
        public FormStaffMarginTop() : base("FormStaffMarginTop", "员工创利汇总", "员工", "毛利", "%", true) { }
    }

    // 在线销售：只计销售单（收款机的销售另有 POS销售排行表）
    public class FormSaleAmountOrder : FormSaleRank
    {
        /// <summary>
        /// The only window that passes 销售单 as the source filter instead of %.
        /// </summary>
        public FormSaleAmountOrder() : base("FormSaleAmountOrder", "在线销售数量排行榜", "商品", "销售数量", "销售单", true) { }
    }

    // 商品进销存汇总：每种商品的期初库存、期间进货、销售、其它出入库和期末库存
    public class FormMerchandiseSSS : FormSaleRank
    {
        /// <summary>
        /// GroupBy, OrderBy and Source are stored but not used, because the override below calls a
        /// different loader with only the date range.
        /// </summary>
        public FormMerchandiseSSS() : base("FormMerchandiseSSS", "商品进销存汇总", "商品", "", "%", false) { }

        protected override bool LoadData(DateTime StartDate, DateTime EndDate, ref DataSet Data, ref string ErrorMessage)
        {
            return ClassLibraryOperation.Report.ClassReport.LoadMerchandiseSSS(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, StartDate, EndDate, ref Data, ref ErrorMessage);
        }
    }
}
