/*
 * Collects a merchant name and an administrator password, checks them, and calls the user web
 * service at FormLogin.GetServerAddress to create the merchant with a "管理员" account.
 * FormLogin.RegistedUserID starts as the login's current merchant and is replaced only when the
 * service returns true.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Login
{
    // 申请新用户：注册商户及其“管理员”，注册成功的商户名称放在 FormLogin.RegistedUserID
    public class FormRegister : Form
    {
        private FormLogin ParentWindow;
        private TextBox textBoxUserID;
        private TextBox textBoxAdminPassword;
        private TextBox textBoxAdminPasswordVer;

        public FormRegister(FormLogin parentWindow)
        {
            ParentWindow = parentWindow;
            FormLogin.RegistedUserID = parentWindow.UserID;
            textBoxUserID = ClassDialogLayout.Field<TextBox>(this, "商户名称：", "textBoxUserID", 0);
            textBoxAdminPassword = ClassDialogLayout.Field<TextBox>(this, "管理员密码：", "textBoxAdminPassword", 1);
            textBoxAdminPasswordVer = ClassDialogLayout.Field<TextBox>(this, "确认密码：", "textBoxAdminPasswordVer", 2);
            textBoxAdminPassword.PasswordChar = textBoxAdminPasswordVer.PasswordChar = '*';
            ClassDialogLayout.Buttons(this, 3, buttonOK_Click, "注册(&O)");
            Name = "FormRegister";
            Text = "申请新用户";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            string UserID = textBoxUserID.Text.Trim();
            // Names longer than 50 characters, empty names, and names containing [, ] or | are
            // rejected. Any message from CheckStringLength is placed in front of the fixed text.
            if (!ClassData.CheckStringLength(UserID, 50, "商户名称", ref ErrorMessage) || UserID == "" || UserID.IndexOfAny("[]|".ToCharArray()) >= 0)
            {
                MessageBox.Show(this, ErrorMessage + "“商户名称”不能为空，不能包含中括号（“[”或“]”）、竖线（“|”），请重新输入。", "商户名称无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxUserID.Focus();
                return;
            }
            // Passwords are compared untrimmed, so a trailing space has to be typed in both boxes.
            if (textBoxAdminPassword.Text == "" || textBoxAdminPassword.Text != textBoxAdminPasswordVer.Text)
            {
                MessageBox.Show(this, "管理员密码不能为空，两次输入的密码必须一致，请重新输入。", "管理员密码无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxAdminPassword.Focus();
                return;
            }
            try
            {
                ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();
                // A property cannot be passed by ref, so Url is copied to a local, adjusted by
                // SetUrl, and assigned back.
                string MyUrl = MyServiceUser.Url;
                ClassData.SetUrl(ref MyUrl, ParentWindow.GetServerAddress());
                MyServiceUser.Url = MyUrl;
                if (MyServiceUser.NewUser(UserID, UserID, "管理员", textBoxAdminPassword.Text, "", "", "", "", "", "", "", "", "", "", ref ErrorMessage))
                {
                    FormLogin.RegistedUserID = UserID;
                    MessageBox.Show(this, "恭喜您，您的商户注册成功。请使用“管理员”登录。", "注册成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                // A thrown exception appends its message here. A false result from NewUser falls
                // through with the service's ErrorMessage. Both cases end in the same failure box,
                // and the dialog stays open.
                ErrorMessage = ErrorMessage + ex.Message + "\n连接服务器失败。\n";
            }
            MessageBox.Show(this, ErrorMessage, "注册失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
