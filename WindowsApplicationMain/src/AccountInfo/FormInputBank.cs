/*
 * Dialog for adding a financial institution, when BankName is empty, or for editing one by name.
 * After a successful Add or Update through FormMain.Bank, it updates FormBank's displayed copy and
 * selects the saved row, so the parent list shows the result.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.AccountInfo
{
    /// <summary>
    /// 新增（BankName 为空）或修改金融机构信息
    /// </summary>
    public class FormInputBank : Form
    {
        private FormBank ParentWindow;
        /// <summary>
        /// Name the dialog was opened with. An empty string selects add mode; otherwise it
        /// identifies the record to update, even after the name box has been changed.
        /// </summary>
        private string OperatingBankName;
        private TextBox textBoxBankName = new TextBox();
        private TextBox textBoxMemo = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormInputBank(FormBank WIW, string BankName)
        {
            ParentWindow = WIW;
            OperatingBankName = BankName;
            Text = BankName == "" ? "新增金融机构信息" : "修改金融机构信息";
            ClientSize = new Size(380, 150);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "金融机构名称：", Location = new Point(12, 20), AutoSize = true });
            Controls.Add(new Label { Text = "说明：", Location = new Point(12, 56), AutoSize = true });
            textBoxBankName.Location = new Point(110, 16);
            textBoxMemo.Location = new Point(110, 52);
            textBoxBankName.Width = textBoxMemo.Width = 250;
            textBoxBankName.Text = BankName;
            buttonOK.Text = "保存(&S)";
            buttonCancel.Text = "取消(&C)";
            buttonOK.Location = new Point(180, 105);
            buttonCancel.Location = new Point(280, 105);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Click += delegate { Close(); };
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { textBoxBankName, textBoxMemo, buttonOK, buttonCancel });
            if (BankName != "")
            {
                // Single quotes are doubled for the DataTable filter, so A'B becomes 'A''B'. If
                // several rows match, the last one's memo is shown.
                foreach (System.Data.DataRow Row in FormMain.Bank.BankListDS.Tables[0].Select("金融机构名称='" + BankName.Replace("'", "''") + "'"))
                {
                    textBoxMemo.Text = Row["说明"].ToString();
                }
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the name is trimmed; the memo is saved exactly as typed.
            string BankName = textBoxBankName.Text.Trim();
            string ErrorMessage = "";
            if (BankName == "")
            {
                MessageBox.Show(this, "金融机构名称不能为空，请您输入金融机构名称。", "金融机构名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxBankName.Focus();
                return;
            }
            // Both length checks run before ErrorMessage is tested, and a non-empty ErrorMessage
            // after them blocks saving.
            ClassData.CheckStringLength(BankName, 50, "金融机构名称", ref ErrorMessage);
            ClassData.CheckStringLength(textBoxMemo.Text, 200, "说明", ref ErrorMessage);
            if (ErrorMessage != "")
            {
                MessageBox.Show(this, ErrorMessage, "输入的数据无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // OperatingBankName, not the edited name, chooses between Add and Update and
            // identifies the record to rename.
            if (OperatingBankName == "" ? FormMain.Bank.Add(BankName, textBoxMemo.Text, ref ErrorMessage) : FormMain.Bank.Update(OperatingBankName, BankName, textBoxMemo.Text, ref ErrorMessage))
            {
                if (OperatingBankName == "")
                {
                    ParentWindow.AddDS(BankName);
                }
                else
                {
                    // The old name is passed so the parent can find the row whose name may just
                    // have changed.
                    ParentWindow.UpdateDS(OperatingBankName, BankName, textBoxMemo.Text);
                }
                // Selection uses the new name because after a rename the old one no longer
                // appears.
                ParentWindow.SelectRow(BankName);
                Close();
            }
            else
            {
                // On failure the dialog stays open with the input intact.
                MessageBox.Show(this, ErrorMessage, "保存金融机构信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
