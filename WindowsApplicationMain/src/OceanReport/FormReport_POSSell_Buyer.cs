/*
 * Base form for reports of one customer's POS sales over a date range; the two subclasses at the
 * end supply only the form name and a factory for the summary report. The first activation
 * maximizes the window, fills the customer list and selects its first entry, and that selection
 * itself triggers a refresh. A refresh loads every POS sale in the period and keeps the rows whose
 * 顾客 equals the chosen name. It copies them into a table with the same schema and gives that table
 * to a new report, whose SetDataSource does the grouping.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.OceanReport
{
    // 报表 - 收款机(POS)销售 - 顾客：FormReport_Sell_Buyer_* 的 POS 版，一位顾客在期间内上传的收款机销售单，
    // 按商品或按销售单汇总（由报表类决定）
    public class FormReport_POSSell_Buyer : Form
    {
        private Button buttonManagementBuyer = new Button(), buttonHelp = new Button(), buttonRefreshList = new Button(), buttonClose = new Button();
        private ComboBox comboBoxBuyer = new ComboBox();
        private DateTimePicker dateTimePickerFrom = new DateTimePicker(), dateTimePickerTo = new DateTimePicker();
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        /// <summary>
        /// Called once per refresh, so each displayed report is a fresh instance built with the
        /// subclass's grouping columns.
        /// </summary>
        private readonly Func<CrystalReportSummary> NewReport;
        /// <summary>
        /// Activated fires whenever the window regains focus; this flag limits the load to the
        /// first time.
        /// </summary>
        private bool FirstActive = true;

        protected FormReport_POSSell_Buyer(string name, Func<CrystalReportSummary> newReport)
        {
            NewReport = newReport;
            Name = name;
            Text = "报表 - 收款机(POS)销售 - 顾客 - 商品";
            OceanReportFrame.Lay(this, dateTimePickerFrom, dateTimePickerTo, buttonHelp, buttonClose, crystalReportViewer);
            KeyPreview = true;
            Label label8 = new Label { Text = "客户", Location = new Point(11, 11), Size = new Size(39, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label1 = new Label { Text = "从", Location = new Point(11, 40), Size = new Size(39, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label6 = new Label { Text = "到", Location = new Point(176, 40), Size = new Size(24, 23), TextAlign = ContentAlignment.MiddleCenter };
            Label label2 = new Label { Text = "的汇总信息", Location = new Point(320, 40), Size = new Size(79, 23), TextAlign = ContentAlignment.MiddleCenter };
            comboBoxBuyer.SetBounds(55, 12, 186, 20);
            buttonManagementBuyer.Text = "..."; buttonManagementBuyer.SetBounds(247, 12, 21, 20);
            dateTimePickerFrom.SetBounds(55, 41, 120, 21);
            dateTimePickerTo.SetBounds(200, 41, 120, 21);
            buttonRefreshList.Text = "刷新报表数据"; buttonRefreshList.SetBounds(405, 40, 136, 23);
            buttonManagementBuyer.Click += buttonManagementBuyer_Click;
            buttonRefreshList.Click += buttonRefreshList_Click;
            comboBoxBuyer.SelectedIndexChanged += comboBoxBuyer_SelectedIndexChanged;
            Activated += FormReport_POSSell_Buyer_Activated;
            Controls.AddRange(new Control[] { crystalReportViewer, buttonManagementBuyer, comboBoxBuyer, label8, buttonHelp, dateTimePickerTo, label6, buttonRefreshList, label2, label1, dateTimePickerFrom, buttonClose });
        }

        private void FormReport_POSSell_Buyer_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                WindowState = FormWindowState.Maximized;
                // Paints the maximized window before the blocking load below.
                Refresh();
                ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                WaitMessageForm.Show();
                LoadBuyerList();
                WaitMessageForm.Hide();
                // Setting SelectedIndex raises SelectedIndexChanged, which refreshes the report at
                // once; an empty list leaves nothing selected and triggers no refresh.
                if (comboBoxBuyer.Items.Count > 0)
                    comboBoxBuyer.SelectedIndex = 0;
                comboBoxBuyer.Focus();
            }
        }

        private void buttonManagementBuyer_Click(object sender, EventArgs e)
        {
            // The main menu item's Enabled state is used as the user's right to manage trading
            // partners.
            if (FormMain.MenuBargainer.Enabled)
            {
                BargainerInfo.FormBargainer form = new BargainerInfo.FormBargainer("往来单位模式", "选择");
                form.MinimizeBox = false;
                form.WindowState = FormWindowState.Normal;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.ShowDialog(this);
                // The list is reloaded so a partner added in the dialog can be found. The match on
                // ChoosedBargainerName ignores case and surrounding spaces, and when nothing
                // matches the selection stays as it was.
                LoadBuyerList();
                for (int i = 0; i < comboBoxBuyer.Items.Count; i++)
                    if (comboBoxBuyer.Items[i].ToString().Trim().ToUpper() == FormMain.ChoosedBargainerName.Trim().ToUpper())
                    {
                        comboBoxBuyer.SelectedIndex = i;
                        return;
                    }
            }
            else
                MessageBox.Show(this, "您没有使用业务往来单位基本信息管理功能的权限。", "拒绝访问", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void buttonRefreshList_Click(object sender, EventArgs e)
        {
            string BuyerName = comboBoxBuyer.Text.Trim();
            // Both placeholder texts and an empty box are rejected before any data is loaded.
            if (BuyerName == "- 请选择 -" || BuyerName == "- 请输入或选择 -" || BuyerName == "")
            {
                MessageBox.Show(this, "请您选择您要查看的客户。", "客户无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                comboBoxBuyer.Focus();
                return;
            }
            DataSet dataSet_Buffer = new DataSet();
            string ErrorString = "";
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            // 截止日期取所选最后一天的次日零时
            if (FormMain.POS.LoadPOSSellAllData(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date.AddDays(1), ref dataSet_Buffer, ref ErrorString))
            {
                // Single quotes are doubled for the DataTable filter syntax, so A'B becomes
                // 'A''B'; the match is on the whole name.
                DataRow[] RowArray = dataSet_Buffer.Tables[0].Select("顾客='" + BuyerName.Replace("'", "''") + "'");
                WaitMessageForm.Hide();
                if (RowArray.Length > 0)
                {
                    // Clone copies only the schema, so ImportRow adds the matching rows, with
                    // their values, to an otherwise empty table.
                    DataSet dataSet_Report = dataSet_Buffer.Clone();
                    foreach (DataRow Row in RowArray)
                        dataSet_Report.Tables[0].ImportRow(Row);
                    CrystalReportSummary Report = NewReport();
                    // Report is typed as CrystalReportSummary, so its grouping SetDataSource runs
                    // rather than the ReportClass one.
                    Report.SetDataSource(dataSet_Report.Tables[0]);
                    crystalReportViewer.ReportSource = Report;
                }
                else
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                WaitMessageForm.Hide();
                MessageBox.Show(this, ErrorString, "装载客户收款机销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void LoadBuyerList()
        {
            string ErrorString = "";
            if (FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorString))
                FormMain.Bargainer.FillComboBox(ref comboBoxBuyer, 1);
            else
                MessageBox.Show(this, ErrorString + "错误代码：0608141850。装载客户信息列表失败。\n", "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void comboBoxBuyer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs the same refresh as the button whenever a real customer is selected; the button
            // handler repeats the placeholder check.
            if (comboBoxBuyer.Text.Trim() != "" && comboBoxBuyer.Text.Trim() != "- 请输入或选择 -")
                buttonRefreshList_Click(sender, e);
        }
    }

    /// <summary>
    /// Report grouped by 商品名称 and 计量单位.
    /// </summary>
    public class FormReport_POSSell_Buyer_Merchandise : FormReport_POSSell_Buyer
    {
        public FormReport_POSSell_Buyer_Merchandise() : base("FormReport_POSSell_Buyer_Merchandise", () => new CrystalReportSell_Buyer_Merchandise()) { }
    }

    /// <summary>
    /// Report grouped by sell ID, sale date and warehouse.
    /// </summary>
    public class FormReport_POSSell_Buyer_SellID : FormReport_POSSell_Buyer
    {
        public FormReport_POSSell_Buyer_SellID() : base("FormReport_POSSell_Buyer_SellID", () => new CrystalReportSell_Buyer_SellID()) { }
    }
}
