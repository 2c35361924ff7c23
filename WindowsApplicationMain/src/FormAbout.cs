/*
 * Fixed dialog showing the software version, the merchant and staff parsed from UserInfoString,
 * and the server address. Its single button is both Accept and Cancel, so Enter and Escape both
 * close it with OK.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 关于：软件版本及当前登录的商户、员工
    public class FormAbout : Form
    {
        public FormAbout()
        {
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            Label labelInfo = new Label();
            labelInfo.Name = "labelInfo";
            // The lines are separated by \n, and the 90-pixel label height leaves room for five
            // lines plus the blank one.
            labelInfo.Text = "版本：" + FormMain.SoftwareVersion + "\n\n商户名称：" + UserInfo.UserID + "\n登录员工：" + UserInfo.StaffName + "\n服务器：" + FormMain.SystemParameter.ServerAddress;
            labelInfo.SetBounds(20, 20, 300, 90);
            Button buttonOK = new Button();
            buttonOK.Text = "确定&O";
            buttonOK.SetBounds(240, 115, 80, 25);
            buttonOK.DialogResult = DialogResult.OK;
            Controls.Add(labelInfo);
            Controls.Add(buttonOK);
            AcceptButton = buttonOK;
            CancelButton = buttonOK;
            Name = "FormAbout";
            Text = "关于";
            ClientSize = new System.Drawing.Size(340, 155);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }
    }
}
