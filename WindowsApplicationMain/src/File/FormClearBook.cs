/*
 * Shows a warning label, asks a Yes/No confirmation, then calls FormMain.Backup.ClearBook. Success
 * sets DialogResult.OK, which closes a modally shown dialog. Failure shows the error and leaves
 * the dialog open.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain
{
    // 清空账套: deletes every bill and book record and keeps the base information.
    public class FormClearBook : Form
    {
        public FormClearBook(FormMain Owner)
        {
            Name = "FormClearBook";
            Text = "清空账套";
            Label labelWarning = new Label();
            labelWarning.Text = "清空账套将删除所有单据和账簿记录（基本信息保留），会员积分归零。清空前请先做数据备份。";
            labelWarning.SetBounds(12, 12, 336, 40);
            Controls.Add(labelWarning);
            ClassDialogLayout.Buttons(this, 2, buttonOK_Click);
            // Renames the OK button by the name "buttonOK" that ClassDialogLayout.Buttons gave it,
            // so this must run after that call.
            Controls["buttonOK"].Text = "清空(&O)";
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "清空后的数据不能恢复（除非您有备份文件）。\n\n您是否要清空账套？", "请确认清空账套", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            string ErrorMessage = "";
            if (FormMain.Backup.ClearBook(ref ErrorMessage))
            {
                MessageBox.Show(this, "账套已经清空。", "清空账套成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // When the dialog was shown modally, this closes it and reports OK to the caller.
                DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(this, ErrorMessage, "清空账套失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
