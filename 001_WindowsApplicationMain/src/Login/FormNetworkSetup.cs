using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Login
{
    // 设置网络参数：服务器地址，保存在本地配置文件的 ServerAddress 项
    public class FormNetworkSetup : Form
    {
        private TextBox textBoxServerAddress = new TextBox();

        public FormNetworkSetup(string UserID, bool LocalMode)
        {
            string Value = "", ErrorMessage = "";
            ClassXML.Read(FormMain.AppConfigFileName, "ServerAddress", ref Value, ref ErrorMessage);
            Label label = new Label();
            label.Text = "服务器地址：";
            label.SetBounds(20, 23, 80, 20);
            textBoxServerAddress.Text = Value;
            textBoxServerAddress.SetBounds(100, 20, 180, 21);
            Button buttonOK = new Button();
            buttonOK.Text = "确定&O";
            buttonOK.SetBounds(110, 55, 80, 25);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消&C";
            buttonCancel.SetBounds(200, 55, 80, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, textBoxServerAddress, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Name = "FormNetworkSetup";
            Text = "设置网络参数 - " + UserID;
            ClientSize = new System.Drawing.Size(300, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (textBoxServerAddress.Text.Trim() == "")
            {
                MessageBox.Show(this, "“服务器地址”不能为空。", "服务器地址无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxServerAddress.Focus();
            }
            else if (ClassXML.Write(FormMain.AppConfigFileName, "ServerAddress", textBoxServerAddress.Text.Trim(), ref ErrorMessage))
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                MessageBox.Show(this, ErrorMessage, "保存网络参数失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
