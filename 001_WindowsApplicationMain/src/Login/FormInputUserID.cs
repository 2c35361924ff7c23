using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Login
{
    // 更换商户：输入商户名称，交给登录窗口
    public class FormInputUserID : Form
    {
        private FormLogin ParentWindow;
        private TextBox textBoxUserID = new TextBox();

        public FormInputUserID(FormLogin parentWindow)
        {
            ParentWindow = parentWindow;
            Label label = new Label();
            label.Text = "商户名称：";
            label.SetBounds(20, 23, 80, 20);
            textBoxUserID.Text = parentWindow.UserID;
            textBoxUserID.SetBounds(100, 20, 180, 21);
            Button buttonOK = new Button();
            buttonOK.Text = "确定&O";
            buttonOK.SetBounds(110, 55, 80, 25);
            buttonOK.Click += new EventHandler(buttonOK_Click);
            Button buttonCancel = new Button();
            buttonCancel.Text = "取消&C";
            buttonCancel.SetBounds(200, 55, 80, 25);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { label, textBoxUserID, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Name = "FormInputUserID";
            Text = "更换商户";
            ClientSize = new System.Drawing.Size(300, 95);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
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
            DialogResult = DialogResult.Yes;
            Close();
        }
    }
}
