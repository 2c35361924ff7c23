/*
 * Shows the receivables book for all customers or one customer. The filter box is filled on Load,
 * and LoadData reloads the whole book for the dates each time, then filters it by the chosen name.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsApplicationMain.Report.WinForm;

namespace WindowsApplicationMain
{
    // 应收款明细账：各顾客（或一个顾客）的期初应收（应收账款初始化）和期间内的应收、收款及其后余额，
    // 由 FormMain.ReceivableIncome 的明细账装载；每次查看都重新装载
    public class FormReceivableIncomeBook : FormMoneyReport
    {
        /// <summary>
        /// DropDownList allows only the names placed in the list.
        /// </summary>
        private ComboBox comboBoxBuyer = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public FormReceivableIncomeBook() : base("FormReceivableIncomeBook", "应收款明细账", true)
        {
            AddFilter("顾客", comboBoxBuyer, 130);
            Load += FormReceivableIncomeBook_Load;
        }

        private void FormReceivableIncomeBook_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            comboBoxBuyer.Items.Clear();
            // Index 0 is the all-customers entry, so if loading the customers fails it is the only
            // choice.
            comboBoxBuyer.Items.Add("全部顾客");
            comboBoxBuyer.SelectedIndex = 0;
            if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载顾客列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (DataRow row in FormMain.Bargainer.BargainerListDS.Tables[0].Rows)
                comboBoxBuyer.Items.Add(row["往来单位名称"].ToString());
        }

        // The book's dates are both included: End is the day after the last.
        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            FormMain.ReceivableIncome.ReceivableIncomeBookLoaded = false;
            // For example, a report for 1 to 31 March arrives with End set to 1 April, so 31 March
            // is requested.
            if (!FormMain.ReceivableIncome.GetReceivableIncomeBook(Start, End.AddDays(-1), ref ErrorMessage))
                return false;
            // Index -1 (nothing selected) is treated like the all-customers entry.
            if (comboBoxBuyer.SelectedIndex <= 0)
                Result = FormMain.ReceivableIncome.ReceivableIncomeBookDS.Copy();
            else
            {
                FormMain.ReceivableIncome.GetReceivableIncomeBookByFilter(comboBoxBuyer.Text);
                Result = FormMain.ReceivableIncome.ReceivableIncomeBookDSByFilter.Copy();
            }
            return true;
        }
    }
}
