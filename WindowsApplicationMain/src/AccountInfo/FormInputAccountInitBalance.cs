/*
 * Dialog that changes only the opening balance of one fund account. It looks the account up in the
 * loaded account list and prefills the box. On save it resends every other column of that row
 * unchanged through FormMain.Account.Update. On success it pushes the new amount back to whichever
 * opening window, list or edit, was passed in.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.AccountInfo
{
    /// <summary>
    /// 修改资金账户的初始金额（开户余额），从账户列表或账户编辑窗口打开
    /// </summary>
    public class FormInputAccountInitBalance : Form
    {
        /// <summary>
        /// Either window may be null; only the non-null ones are notified after a successful save.
        /// </summary>
        private FormAccountInfo ListWindow;
        private FormInputAccountInfo InputWindow;
        private string AccountName;
        private TextBox textBoxInitBalance = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormInputAccountInitBalance(FormAccountInfo ListWindow, FormInputAccountInfo InputWindow, string AccountName)
        {
            this.ListWindow = ListWindow;
            this.InputWindow = InputWindow;
            this.AccountName = AccountName;
            Text = "修改资金账户“" + AccountName + "”的初始金额";
            ClientSize = new Size(340, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "初始金额：", Location = new Point(12, 20), AutoSize = true });
            textBoxInitBalance.Location = new Point(100, 16);
            textBoxInitBalance.Width = 220;
            buttonOK.Text = "保存(&S)";
            buttonCancel.Text = "取消(&C)";
            buttonOK.Location = new Point(140, 70);
            buttonCancel.Location = new Point(240, 70);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Click += delegate { Close(); };
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { textBoxInitBalance, buttonOK, buttonCancel });
            DataRow Row = Find();
            // An account that cannot be found shows "0.00"; a stored 1500 is shown as "1500.00".
            textBoxInitBalance.Text = Row == null ? "0.00" : decimal.Parse(Row["开户余额"].ToString()).ToString("0.00");
        }

        /// <summary>
        /// Reloads the account list and returns the first row whose name matches AccountName,
        /// ignoring case and surrounding spaces. It returns null when loading fails or nothing
        /// matches.
        /// </summary>
        private DataRow Find()
        {
            string ErrorMessage = "";
            if (FormMain.Account.Load(ref ErrorMessage))
            {
                foreach (DataRow Row in FormMain.Account.AccountListDS.Tables[0].Rows)
                {
                    if (Row["账户名称"].ToString().Trim().ToUpper() == AccountName.Trim().ToUpper())
                    {
                        return Row;
                    }
                }
            }
            return null;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Text = textBoxInitBalance.Text.Trim();
            // Text rejected here never reaches decimal.Parse below; the box is reselected so the
            // user can retype.
            if (!ClassData.IsValidNumber(Text))
            {
                MessageBox.Show(this, "初始金额必须是数字，请您重新输入。", "初始金额无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxInitBalance.SelectAll();
                textBoxInitBalance.Focus();
                return;
            }
            decimal InitBalance = decimal.Parse(Text);
            string ErrorMessage = "";
            // The row is fetched again at save time because Update needs all account fields, and
            // only the balance comes from this dialog.
            DataRow Row = Find();
            if (Row == null)
            {
                MessageBox.Show(this, "资金账户“" + AccountName + "”不存在。", "修改初始金额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Every argument except InitBalance is copied from the current row, so this call
            // changes only the opening balance.
            if (FormMain.Account.Update(AccountName, Row["资金账户全称"].ToString(), (DateTime)Row["开户日期"], InitBalance, Row["开户行"].ToString(), Row["账号"].ToString(),
                Row["联系人"].ToString(), Row["联系电话"].ToString(), Row["说明"].ToString(), ref ErrorMessage))
            {
                if (InputWindow != null)
                {
                    InputWindow.UpdateInitBalance(InitBalance);
                }
                if (ListWindow != null)
                {
                    ListWindow.UpdateDSBalance(AccountName, InitBalance);
                }
                // The dialog closes only on success; on failure it stays open so the amount can be
                // corrected.
                Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "修改初始金额失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
