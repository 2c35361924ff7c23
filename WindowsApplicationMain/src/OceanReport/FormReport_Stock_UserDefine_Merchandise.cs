/*
 * Purchase report for merchandise the user picks one item at a time. The add button opens the
 * merchandise chooser and records the chosen ID in MerchandiseIDs and its name in the combo at the
 * same index; the remove button drops the selected entry from both. A refresh loads all purchase
 * detail rows in the period and keeps those whose 商品内码 is in the list. It hands them to a report
 * that sums quantity and amount per name and unit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.OceanReport
{
    // 报表 - 进货 - 自选商品：用户选定的几种商品在期间内的进货数量和金额，按商品汇总
    public class FormReport_Stock_UserDefine_Merchandise : Form
    {
        /// <summary>
        /// DropDownList keeps the user from typing names that have no entry in MerchandiseIDs.
        /// </summary>
        private ComboBox comboBoxMerchandise = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private Button buttonAddMerchandise = new Button(), buttonRemoveMerchandise = new Button();
        private DateTimePicker dateTimePickerFrom = new DateTimePicker(), dateTimePickerTo = new DateTimePicker();
        private Button buttonRefreshList = new Button(), buttonHelp = new Button(), buttonClose = new Button();
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
        // 已选商品的商品内码，与下拉列表中的商品名称一一对应
        private List<string> MerchandiseIDs = new List<string>();

        public FormReport_Stock_UserDefine_Merchandise()
        {
            Name = "FormReport_Stock_UserDefine_Merchandise";
            Text = "报表 - 进货 - 自选商品 - 商品";
            OceanReportFrame.Lay(this, dateTimePickerFrom, dateTimePickerTo, buttonHelp, buttonClose, crystalReportViewer);
            Label label8 = new Label { Text = "商品", Location = new Point(11, 11), Size = new Size(39, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label1 = new Label { Text = "从", Location = new Point(280, 11), Size = new Size(24, 23), TextAlign = ContentAlignment.MiddleRight };
            Label label6 = new Label { Text = "到", Location = new Point(430, 11), Size = new Size(24, 23), TextAlign = ContentAlignment.MiddleCenter };
            Label label2 = new Label { Text = "的汇总信息", Location = new Point(580, 11), Size = new Size(79, 23), TextAlign = ContentAlignment.MiddleCenter };
            comboBoxMerchandise.SetBounds(55, 12, 186, 20);
            buttonAddMerchandise.Text = "..."; buttonAddMerchandise.SetBounds(247, 12, 21, 20);
            buttonRemoveMerchandise.Text = "×"; buttonRemoveMerchandise.SetBounds(247, 36, 21, 20);
            dateTimePickerFrom.SetBounds(306, 12, 120, 21);
            dateTimePickerTo.SetBounds(456, 12, 120, 21);
            buttonRefreshList.Text = "刷新报表数据"; buttonRefreshList.SetBounds(306, 41, 136, 23);
            buttonAddMerchandise.Click += buttonAddMerchandise_Click;
            buttonRemoveMerchandise.Click += buttonRemoveMerchandise_Click;
            buttonRefreshList.Click += buttonRefreshList_Click;
            // Maximizes on every activation, not just the first.
            Activated += (s, e) => WindowState = FormWindowState.Maximized;
            Controls.AddRange(new Control[] { crystalReportViewer, comboBoxMerchandise, buttonAddMerchandise, buttonRemoveMerchandise, label8, buttonHelp, dateTimePickerTo, label6, buttonRefreshList, label2, label1, dateTimePickerFrom, buttonClose });
        }

        // 从商品库中选一种商品加入列表
        private void buttonAddMerchandise_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The list is reloaded before each choice, and its table is where the chosen ID's name
            // is looked up below.
            if (!FormMain.MerchandiseInfo.MerchandiseListLoad("是", ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage + "错误代码：0512131826。装载商品基本信息列表失败。\n", "选择商品失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FormChooseMerchandiseInTree Form = new FormChooseMerchandiseInTree("", "");
            Form.ShowDialog(this);
            // The chosen ID is read from FormMain after the dialog closes; an empty ID, or one
            // already in the list, adds nothing.
            string MerchandiseID = FormMain.ChoosedMerchandiseID;
            Form.Dispose();
            if (MerchandiseID == "" || MerchandiseIDs.Contains(MerchandiseID))
                return;
            // Quotes are doubled for the filter expression.
            DataRow[] Rows = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].Select("商品内码='" + MerchandiseID.Replace("'", "''") + "'");
            MerchandiseIDs.Add(MerchandiseID);
            // Items.Add returns the new index, which becomes the selection. If the ID is not in
            // the loaded list, the ID itself is shown as the name.
            comboBoxMerchandise.SelectedIndex = comboBoxMerchandise.Items.Add(Rows.Length > 0 ? Rows[0]["商品名称"].ToString() : MerchandiseID);
        }

        private void buttonRemoveMerchandise_Click(object sender, EventArgs e)
        {
            // The same index is removed from both lists, keeping them aligned; with nothing
            // selected the click does nothing.
            int i = comboBoxMerchandise.SelectedIndex;
            if (i >= 0)
            {
                MerchandiseIDs.RemoveAt(i);
                comboBoxMerchandise.Items.RemoveAt(i);
            }
        }

        private void buttonRefreshList_Click(object sender, EventArgs e)
        {
            if (MerchandiseIDs.Count == 0)
            {
                MessageBox.Show(this, "请您选择您要查看的商品。", "商品无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            DataSet dataSet_Buffer = new DataSet();
            string ErrorString = "";
            ClassLibraryCommon.ClassWaitMessage WaitMessageForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            WaitMessageForm.Show();
            // 与销售报表一样，截止日期取所选最后一天的次日零时
            if (FormMain.Stock.LoadAllData(dateTimePickerFrom.Value.Date, dateTimePickerTo.Value.Date.AddDays(1), ref dataSet_Buffer, ref ErrorString))
            {
                WaitMessageForm.Hide();
                DataSet dataSet_Report = dataSet_Buffer.Clone();
                // Contains is an exact string match on 商品内码 against every loaded row.
                foreach (DataRow Row in dataSet_Buffer.Tables[0].Rows)
                    if (MerchandiseIDs.Contains(Row["商品内码"].ToString()))
                        dataSet_Report.Tables[0].ImportRow(Row);
                // When none of the chosen items were bought in the period, the viewer keeps its
                // previous report.
                if (dataSet_Report.Tables[0].Rows.Count > 0)
                {
                    // Grouping is by 商品名称 and 计量单位, so two chosen items with the same name and
                    // unit add up into one row.
                    CrystalReportStock_UserDefine_Merchandise Report = new CrystalReportStock_UserDefine_Merchandise();
                    Report.SetDataSource(dataSet_Report.Tables[0]);
                    crystalReportViewer.ReportSource = Report;
                }
                else
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                WaitMessageForm.Hide();
                MessageBox.Show(this, ErrorString, "装载进货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
