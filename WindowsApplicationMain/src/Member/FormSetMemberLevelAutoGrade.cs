/*
 * Dialog that toggles auto-grading. It saves through FormEnableMemberFunction.SaveRule and passes
 * back the current function state and integral rate, so only the auto-grade flag changes.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // 设置自动晋级: whether a member's level follows its total integral (the levels' 积分线).
    public class FormSetMemberLevelAutoGrade : Form
    {
        CheckBox checkBoxAutoGrade;

        public FormSetMemberLevelAutoGrade()
        {
            Name = "FormSetMemberLevelAutoGrade";
            Text = "设置自动晋级";
            checkBoxAutoGrade = ClassDialogLayout.Field<CheckBox>(this, "自动晋级", "checkBoxAutoGrade", 0);
            checkBoxAutoGrade.Text = "积分达到积分线时自动晋级";
            // Stored as the string "是"; any other value shows as unchecked.
            checkBoxAutoGrade.Checked = FormMain.SystemParameter.MemberAutoGrade == "是";
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            // The check box maps back to "是" or "否".
            if (FormEnableMemberFunction.SaveRule(FormMain.SystemParameter.MemberFunctionState, checkBoxAutoGrade.Checked ? "是" : "否", FormMain.SystemParameter.MemberIntegralRate, ref ErrorMessage))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(this, ErrorMessage, "设置自动晋级失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
