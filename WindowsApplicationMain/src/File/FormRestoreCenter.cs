/*
 * Lets the user pick a backup file, prefilled from LastBackupFileName in the app config or chosen
 * with Browse. It checks that the file exists, asks for confirmation, then calls
 * FormMain.Backup.Restore with a Jet OLE DB connection string to that file. A wait message is
 * shown during the call. Success sets DialogResult.OK.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 数据恢复: writes a backup file made by the 数据备份中心 back to the server.
    public class FormRestoreCenter : Form
    {
        TextBox textBoxFileName;

        public FormRestoreCenter(FormMain Owner)
        {
            Name = "FormRestoreCenter";
            Text = "数据恢复";
            textBoxFileName = ClassDialogLayout.Field<TextBox>(this, "备份文件", "textBoxFileName", 0);
            string ErrorMessage = "", FileName = "";
            // The result and ErrorMessage are ignored. If the read fails, FileName stays empty and
            // so does the box.
            ClassLibraryCommon.ClassXML.Read(FormMain.AppConfigFileName, "LastBackupFileName", ref FileName, ref ErrorMessage);
            textBoxFileName.Text = FileName;
            Button buttonBrowse = new Button();
            buttonBrowse.Text = "浏览(&B)...";
            // y = 45 matches the OK/Cancel row 1 (15 + 30), so Browse sits level with them, to
            // their left from x = 45 to 135.
            buttonBrowse.SetBounds(45, 45, 90, 25);
            buttonBrowse.Click += buttonBrowse_Click;
            Controls.Add(buttonBrowse);
            // Row 1 puts the buttons at y = 45 and makes the client area 360×80.
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
        }

        private void buttonBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog TheDialog = new OpenFileDialog();
            TheDialog.Filter = "mdb files (*.mdb)|*.mdb|All files (*.*)|*.*";
            if (TheDialog.ShowDialog(this) == DialogResult.OK)
                textBoxFileName.Text = TheDialog.FileName;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // The name is trimmed first. An empty name fails File.Exists and gets the not-found
            // message.
            string FileName = textBoxFileName.Text.Trim();
            if (!System.IO.File.Exists(FileName))
            {
                MessageBox.Show(this, "备份文件 “" + FileName + "” 不存在，请重新选择。", "文件不存在", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(this, "恢复数据会用备份文件中的数据替换您现在的数据。\n\n您是否要恢复数据？", "请确认", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            string ErrorMessage = "";
            ClassLibraryCommon.ClassWaitMessage WaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在恢复数据，请稍候......");
            WaitMessage.Show();
            // The connection string uses the Jet 4.0 provider, the chosen path as data source, and
            // the password from ClassData.GetDBPWD.
            bool IsOK = FormMain.Backup.Restore("Provider=Microsoft.Jet.OLEDB.4.0;Data source=" + FileName + ";Jet OLEDB:Database Password=" + ClassLibraryCommon.ClassData.GetDBPWD(), ref ErrorMessage);
            // The wait message is hidden before either result message appears.
            WaitMessage.Hide();
            if (IsOK)
            {
                MessageBox.Show(this, "数据恢复成功。请您重新登录，以便使用恢复后的数据。", "数据恢复成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(this, ErrorMessage, "数据恢复失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
