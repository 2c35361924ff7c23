/*
 * Checks the new password locally, then calls ChangePassword on the ServiceUser web service at the
 * configured server. On success it writes the new password into
 * FormMain.SystemParameter.UserInfoString and calls FormMain.SetUserInfoString. The server's error
 * text and any connection exception both end in one failure message.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
    // 修改当前登录员工的登录密码
    public class FormChangePassword : Form
    {
        private TextBox textBoxOldPassword;
        private TextBox textBoxNewPassword;
        private TextBox textBoxNewPasswordVer;

        public FormChangePassword()
        {
            textBoxOldPassword = ClassDialogLayout.Field<TextBox>(this, "原密码：", "textBoxOldPassword", 0);
            textBoxNewPassword = ClassDialogLayout.Field<TextBox>(this, "新密码：", "textBoxNewPassword", 1);
            textBoxNewPasswordVer = ClassDialogLayout.Field<TextBox>(this, "确认新密码：", "textBoxNewPasswordVer", 2);
            textBoxOldPassword.PasswordChar = textBoxNewPassword.PasswordChar = textBoxNewPasswordVer.PasswordChar = '*';
            ClassDialogLayout.Buttons(this, 3, buttonOK_Click);
            Name = "FormChangePassword";
            Text = "修改密码";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only the new password is checked for emptiness; an empty old password is still sent
            // to the server.
            if (textBoxNewPassword.Text == "")
            {
                MessageBox.Show(this, "新密码不能为空，请您输入新密码。", "新密码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxNewPassword.Focus();
                return;
            }
            // The comparison is exact, so it is case-sensitive and spaces count.
            if (textBoxNewPassword.Text != textBoxNewPasswordVer.Text)
            {
                MessageBox.Show(this, "两次输入的新密码不一致，请您重新输入。", "新密码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxNewPasswordVer.SelectAll();
                textBoxNewPasswordVer.Focus();
                return;
            }
            string ErrorMessage = "";
            try
            {
                ServiceUser.ServiceUser MyServiceUser = new ServiceUser.ServiceUser();
                string MyUrl = MyServiceUser.Url;
                // Replaces the proxy's default Url, through ref, with one built from the
                // configured server address.
                ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                MyServiceUser.Url = MyUrl;
                // Checking the old password is left to the server. A false result leaves
                // ErrorMessage filled and falls through to the shared failure message below.
                if (MyServiceUser.ChangePassword(FormMain.SystemParameter.UserInfoString, textBoxOldPassword.Text, textBoxNewPassword.Text, ref ErrorMessage))
                {
                    // Rebuilds UserInfoString through ClassUserInfo with only the password
                    // changed, so later calls that use it carry the new password.
                    ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    UserInfo.Password = textBoxNewPassword.Text;
                    FormMain.SystemParameter.UserInfoString = UserInfo.GetUserInfoString();
                    FormMain.SetUserInfoString();
                    MessageBox.Show(this, "修改密码成功，下次登录时请使用新密码。", "修改密码成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Appends the exception text to anything the service already wrote, then a
                // connection note.
                ErrorMessage = ErrorMessage + ex.Message + "\n连接服务器失败。\n";
            }
            MessageBox.Show(this, ErrorMessage, "修改密码失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // On failure the old password is selected for re-entry, and both new-password boxes
            // keep their text.
            textBoxOldPassword.SelectAll();
            textBoxOldPassword.Focus();
        }
    }
}
