/*
 * Edits the merchant name held by a FormLogin: the box starts with the login's UserID, and OK
 * writes the trimmed text back to it.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Login
{
    // 更换商户：输入商户名称，交给登录窗口
    public class FormInputUserID : Form
    {
        private FormLogin ParentWindow;
        private TextBox textBoxUserID;

        public FormInputUserID(FormLogin parentWindow)
        {
            ParentWindow = parentWindow;
            textBoxUserID = ClassDialogLayout.Field<TextBox>(this, "商户名称：", "textBoxUserID", 0);
            textBoxUserID.Text = parentWindow.UserID;
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
            Name = "FormInputUserID";
            Text = "更换商户";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxUserID.Text.Trim() == "")
            {
                MessageBox.Show(this, "“商户名称”不能为空。", "商户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxUserID.Focus();
                return;
            }
            ParentWindow.UserID = textBoxUserID.Text.Trim();
            // The dialog returns Yes rather than OK, so the caller has to test for Yes. An empty
            // name keeps the dialog open.
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
