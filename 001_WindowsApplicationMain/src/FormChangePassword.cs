using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain
{
    // 修改当前登录员工的登录密码
    public class FormChangePassword : Form
    {
        private TextBox textBoxOldPassword = new TextBox();
        private TextBox textBoxNewPassword = new TextBox();
        private TextBox textBoxNewPasswordVer = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormChangePassword()
        {
            string[] labels = { "原密码：", "新密码：", "确认新密码：" };
            TextBox[] boxes = { textBoxOldPassword, textBoxNewPassword, textBoxNewPasswordVer };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.Text = labels[i];
                label.SetBounds(20, 23 + i * 30, 90, 20);
                boxes[i].PasswordChar = '*';
                boxes[i].SetBounds(110, 20 + i * 30, 170, 21);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            buttonOK.Text = "确定&O";
            buttonOK.SetBounds(110, 115, 80, 25);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            buttonCancel.Text = "取消&C";
            buttonCancel.SetBounds(200, 115, 80, 25);
            buttonCancel.Click += delegate { Close(); };
            Controls.Add(buttonOK);
            Controls.Add(buttonCancel);
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Name = "FormChangePassword";
            Text = "修改密码";
            ClientSize = new System.Drawing.Size(300, 155);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (textBoxNewPassword.Text == "")
            {
                MessageBox.Show(this, "新密码不能为空，请您输入新密码。", "新密码无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                textBoxNewPassword.Focus();
                return;
            }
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
                ClassData.SetUrl(ref MyUrl, FormMain.SystemParameter.ServerAddress);
                MyServiceUser.Url = MyUrl;
                if (MyServiceUser.ChangePassword(FormMain.SystemParameter.UserInfoString, textBoxOldPassword.Text, textBoxNewPassword.Text, ref ErrorMessage))
                {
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
                ErrorMessage = ErrorMessage + ex.Message + "\n连接服务器失败。\n";
            }
            MessageBox.Show(this, ErrorMessage, "修改密码失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            textBoxOldPassword.SelectAll();
            textBoxOldPassword.Focus();
        }
    }
}
