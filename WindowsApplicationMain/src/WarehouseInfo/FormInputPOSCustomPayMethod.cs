/*
 * Dialog that adds or edits one POS customer payment method for FormPOSCustomPayMethod. The
 * constructor lays out three fields with ClassDialogLayout and fills the accounts from
 * FormMain.Account; when editing, it copies the stored account and memo from the list DataSet. OK
 * validates, calls Add or Update on FormMain.POSCustomPayMethod, then has the parent rebind and
 * select the saved row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.WarehouseInfo
{
    // 新增/修改POS顾客结算方式 for FormPOSCustomPayMethod; PayMethod "" means a new one. The name is the key: it is not changed.
    public class FormInputPOSCustomPayMethod : Form
    {
        FormPOSCustomPayMethod ParentList;
        /// <summary>
        /// Empty for a new method, otherwise the key under edit; a non-empty value makes OK call
        /// Update and skip the duplicate check.
        /// </summary>
        string OldPayMethod;
        TextBox textBoxPayMethod, textBoxMemo;
        ComboBox comboBoxAccount;

        public FormInputPOSCustomPayMethod(FormPOSCustomPayMethod ParentList, string PayMethod)
        {
            this.ParentList = ParentList;
            OldPayMethod = PayMethod;
            Name = "FormInputPOSCustomPayMethod";
            Text = PayMethod == "" ? "新增结算方式" : "修改结算方式";
            textBoxPayMethod = ClassDialogLayout.Field<TextBox>(this, "结算方式", "textBoxPayMethod", 0);
            comboBoxAccount = ClassDialogLayout.Field<ComboBox>(this, "收款账户", "comboBoxAccount", 1);
            textBoxMemo = ClassDialogLayout.Field<TextBox>(this, "说明", "textBoxMemo", 2);
            comboBoxAccount.DropDownStyle = ComboBoxStyle.DropDownList;
            string ErrorMessage = "";
            // A failed load is only reported; the combo box is filled from FormMain.Account either
            // way.
            if (!FormMain.Account.Load(ref ErrorMessage))
            {
                MessageBox.Show(ErrorMessage, "装载资金账户列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            FormMain.Account.FillComboBox(ref comboBoxAccount);
            comboBoxAccount.SelectedIndex = 0;
            if (PayMethod != "")
            {
                textBoxPayMethod.Text = PayMethod;
                textBoxPayMethod.Enabled = false;
                // Quotes are doubled for the DataTable filter, so a'b is matched as 'a''b'. An
                // account missing from the list leaves the first entry selected.
                foreach (DataRow Row in FormMain.POSCustomPayMethod.POSCustomPayMethodListDS.Tables[0].Select("结算方式 = '" + PayMethod.Replace("'", "''") + "'"))
                {
                    if (comboBoxAccount.Items.Contains(Row["收款账户"].ToString()))
                        comboBoxAccount.SelectedItem = Row["收款账户"].ToString();
                    textBoxMemo.Text = Row["说明"].ToString();
                }
            }
            ClassDialogLayout.Buttons(this, 3, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string PayMethod = textBoxPayMethod.Text.Trim();
            string Result = "";
            string ErrorMessage = "";
            // Exist can fail; its message stays in ErrorMessage and is shown together with Result
            // below.
            if (PayMethod == "")
                Result += "“结算方式”不能为空。\n";
            else if (OldPayMethod == "" && FormMain.POSCustomPayMethod.Exist(PayMethod, ref ErrorMessage))
                Result += "结算方式 “" + PayMethod + "” 已经存在，请重新输入。\n";
            // Index 0 counts as no account, just like -1.
            if (comboBoxAccount.SelectedIndex <= 0)
                Result += "“收款账户”不能为空。\n";
            // The memo is measured before trimming, so its outer spaces count toward the 200.
            ClassData.CheckStringLength(PayMethod, 20, "结算方式", ref Result);
            ClassData.CheckStringLength(textBoxMemo.Text, 200, "说明", ref Result);
            if (Result + ErrorMessage != "")
            {
                MessageBox.Show(this, Result + ErrorMessage, "输入信息无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            string AccountName = comboBoxAccount.Text;
            bool IsOK = OldPayMethod == ""
                ? FormMain.POSCustomPayMethod.Add(PayMethod, AccountName, textBoxMemo.Text.Trim(), ref ErrorMessage)
                : FormMain.POSCustomPayMethod.Update(PayMethod, AccountName, textBoxMemo.Text.Trim(), ref ErrorMessage);
            if (!IsOK)
            {
                MessageBox.Show(this, ErrorMessage, "保存结算方式信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // SelectRow matches the name against the rebound grid without regard to case.
            ParentList.Bind();
            ParentList.SelectRow(PayMethod);
            DialogResult = DialogResult.OK;
        }
    }
}
