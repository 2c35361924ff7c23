/*
 * Per-merchandise profit report for one shop or warehouse, or all of them, over a date range. The
 * first activation maximizes the window and fills the warehouse list, whose first entry stands for
 * all. A refresh checks the dates and turns that choice into a name or the % wildcard. It then
 * asks ClassReport.LoadSaleRank for rows grouped by 商品 and binds the first returned table straight
 * to a plain report, with no local summing.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.OceanReport
{
    // 报表 - 销售 - 店铺/仓库 - 单品利润：一个（或所有）店铺/仓库在期间内每种商品的销售数量、销售金额、成本金额和毛利
    // （销售单与收款机销售）
    public class FormReport_Sell_Margin_Warehouse : Form
    {
        /// <summary>
        /// DropDownList limits Text to the listed names, so the warehouse sent to the server is
        /// always one of them.
        /// </summary>
        private ComboBox comboBoxWarehouse = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private DateTimePicker dateTimePickerFrom = new DateTimePicker(), dateTimePickerTo = new DateTimePicker();
        private Button buttonRefreshList = new Button(), buttonHelp = new Button(), buttonClose = new Button();
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        /// <summary>
        /// Holds the last successfully loaded result; a failed load leaves the previous one in
        /// place.
        /// </summary>
        private DataSet DS = new DataSet();
        private bool FirstActive = true;

        public FormReport_Sell_Margin_Warehouse()
        {
            // 两处打开它的菜单（单品利润、销售利润汇总）都按这个窗体名查找已打开的窗口
            Name = "FormReport_Sell_Margin_Merchandise";
            Text = "报表 - 销售 - 店铺/仓库 - 单品利润";
            OceanReportFrame.Lay(this, dateTimePickerFrom, dateTimePickerTo, buttonHelp, buttonClose, crystalReportViewer);
            KeyPreview = true;
            Label label8 = new Label { Text = "店铺/仓库", Location = new Point(2, 11), Size = new Size(66, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label1 = new Label { Text = "从", Location = new Point(11, 40), Size = new Size(57, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label6 = new Label { Text = "到", Location = new Point(194, 40), Size = new Size(24, 23), TextAlign = ContentAlignment.MiddleCenter };
            Label label2 = new Label { Text = "的汇总信息", Location = new Point(338, 40), Size = new Size(79, 23), TextAlign = ContentAlignment.MiddleCenter };
            comboBoxWarehouse.SetBounds(73, 12, 186, 20);
            dateTimePickerFrom.SetBounds(73, 41, 120, 21);
            dateTimePickerTo.SetBounds(218, 41, 120, 21);
            buttonRefreshList.Text = "刷新报表数据"; buttonRefreshList.SetBounds(423, 40, 136, 23);
            buttonRefreshList.Click += buttonRefreshList_Click;
            Activated += FormReport_Sell_Margin_Warehouse_Activated;
            Controls.AddRange(new Control[] { crystalReportViewer, comboBoxWarehouse, label8, buttonHelp, dateTimePickerTo, label6, buttonRefreshList, label2, label1, dateTimePickerFrom, buttonClose });
        }

        private void FormReport_Sell_Margin_Warehouse_Activated(object sender, EventArgs e)
        {
            if (FirstActive)
            {
                FirstActive = false;
                WindowState = FormWindowState.Maximized;
                string ErrorString = "";
                if (FormMain.Warehouse.Load(ref ErrorString))
                {
                    FormMain.Warehouse.FillComboBox(true, false, ref comboBoxWarehouse);
                    // Index 0 is the all-warehouses entry, which refresh turns into %.
                    comboBoxWarehouse.SelectedIndex = 0;
                }
                else
                    MessageBox.Show(this, ErrorString, "装载店铺/仓库列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void buttonRefreshList_Click(object sender, EventArgs e)
        {
            // Only the date parts are compared, so the same day at both ends is allowed.
            if (dateTimePickerTo.Value.Date < dateTimePickerFrom.Value.Date)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // 第一项“- 所有店铺或仓库 -”为全部
            string Warehouse = comboBoxWarehouse.SelectedIndex > 0 ? comboBoxWarehouse.Text.Trim() : "%";
            DataSet Data = new DataSet();
            string ErrorString = "";
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            // The end bound is midnight after the last chosen date: choosing the 1st to the 31st
            // of a month sends the 1st at 00:00 through the next month's 1st at 00:00.
            bool Loaded = ClassLibraryOperation.Report.ClassReport.LoadSaleRank(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                "商品", "", "%", Warehouse, 0, dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date.AddDays(1), ref Data, ref ErrorString);
            // Hidden before the result is checked, so the wait window closes on both paths.
            WaitMessageForm.Hide();
            if (!Loaded)
            {
                MessageBox.Show(this, ErrorString, "装载单品利润失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DS = Data;
            // An empty result leaves the viewer showing the previous report.
            if (DS.Tables[0].Rows.Count == 0)
            {
                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            CrystalReportSell_Margin_Warehouse Report = new CrystalReportSell_Margin_Warehouse();
            // CrystalReportSell_Margin_Warehouse is a plain ReportClass, so the server's rows are
            // shown as returned.
            Report.SetDataSource(DS.Tables[0]);
            crystalReportViewer.ReportSource = Report;
        }
    }
}
