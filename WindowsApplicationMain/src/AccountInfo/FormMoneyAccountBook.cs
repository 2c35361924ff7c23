/*
 * Fund-account ledger report built on FormMoneyReport. It adds an account drop-down as a filter
 * and fills it when the form loads. It answers the base class's data requests by loading the
 * ledger for the chosen account and date range through ClassReport.LoadMoneyAccountBook.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsApplicationMain.Report.WinForm;

namespace WindowsApplicationMain
{
    // 资金账户明细账：一个资金账户的期初余额和期间内的每笔收入、支出及其后余额
    public class FormMoneyAccountBook : FormMoneyReport
    {
        private ComboBox comboBoxAccount = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public FormMoneyAccountBook() : base("FormMoneyAccountBook", "资金账户明细账", true)
        {
            AddFilter("资金账户", comboBoxAccount, 110);
            Load += FormMoneyAccountBook_Load;
        }

        private void FormMoneyAccountBook_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (!FormMain.Account.Load(ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载资金账户列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Clearing first keeps repeated loads from duplicating names, and selecting the first
            // account lets a report run at once.
            comboBoxAccount.Items.Clear();
            foreach (DataRow row in FormMain.Account.AccountListDS.Tables[0].Rows)
                comboBoxAccount.Items.Add(row["账户名称"].ToString());
            if (comboBoxAccount.Items.Count > 0)
                comboBoxAccount.SelectedIndex = 0;
        }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            // The list is drop-down only, so its text is empty only when nothing is selected, for
            // example after the account list failed to load.
            if (comboBoxAccount.Text == "")
            {
                ErrorMessage = "请选择资金账户。\n";
                return false;
            }
            return ClassLibraryOperation.Report.ClassReport.LoadMoneyAccountBook(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxAccount.Text, Start, End, ref Result, ref ErrorMessage);
        }
    }
}
