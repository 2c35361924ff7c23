/*
 * Lists income entries for a period and one or all money accounts, on top of FormMoneyReport. On
 * load the account drop-down is filled with 全部账户 followed by each account name, and LoadData
 * passes the chosen text with the range to the server call.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WindowsApplicationMain.Report.WinForm;

namespace WindowsApplicationMain
{
    // 资金收入明细表：期间内收入资金账户（全部或一个）的每一笔（账户间转账不算）
    public class FormShouRuMingXi : FormMoneyReport
    {
        private ComboBox comboBoxAccount = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public FormShouRuMingXi() : base("FormShouRuMingXi", "资金收入明细表", true)
        {
            AddFilter("资金账户", comboBoxAccount, 110);
            Load += FormShouRuMingXi_Load;
        }

        private void FormShouRuMingXi_Load(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            comboBoxAccount.Items.Clear();
            comboBoxAccount.Items.Add("全部账户");
            // 全部账户 is added and selected before loading, so a failed account load still leaves one
            // valid choice.
            comboBoxAccount.SelectedIndex = 0;
            if (!FormMain.Account.Load(ref ErrorMessage))
            {
                MessageBox.Show(this, ErrorMessage, "装载资金账户列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            foreach (DataRow row in FormMain.Account.AccountListDS.Tables[0].Rows)
                comboBoxAccount.Items.Add(row["账户名称"].ToString());
        }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            // 全部账户 is sent as literal text when the first entry is selected.
            return ClassLibraryOperation.Report.ClassReport.LoadIncomeDetailList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, comboBoxAccount.Text, Start, End, ref Result, ref ErrorMessage);
        }
    }
}
