/*
 * Reads ServerAddress from the file named by FormMain.AppConfigFileName into one text box and
 * writes the trimmed value back on OK. UserID appears only in the window title.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Login
{
    // 设置网络参数：服务器地址，保存在本地配置文件的 ServerAddress 项
    public class FormNetworkSetup : Form
    {
        private TextBox textBoxServerAddress;

        public FormNetworkSetup(string UserID, bool LocalMode)
        {
            // Value starts as "", so the box stays empty unless Read supplies an address. The
            // read's ErrorMessage is never shown.
            string Value = "", ErrorMessage = "";
            ClassXML.Read(FormMain.AppConfigFileName, "ServerAddress", ref Value, ref ErrorMessage);
            textBoxServerAddress = ClassDialogLayout.Field<TextBox>(this, "服务器地址：", "textBoxServerAddress", 0);
            textBoxServerAddress.Text = Value;
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
            Name = "FormNetworkSetup";
            Text = "设置网络参数 - " + UserID;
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
                // OK is returned only after the write succeeds. An empty address or a failed write
                // leaves the dialog open.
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
