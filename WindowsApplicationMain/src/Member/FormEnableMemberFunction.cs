/*
 * Switches the member function on or off through SaveRule. The current automatic-grade and
 * integral-rate values are passed along unchanged, so only the on/off state changes.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // 开通/停用会员管理功能; also keeps the member rule (积分率, 自动晋级) that the other rule screens change.
    public class FormEnableMemberFunction : Form
    {
        CheckBox checkBoxEnable;

        public FormEnableMemberFunction()
        {
            Name = "FormEnableMemberFunction";
            Text = "开通/停用会员管理功能";
            checkBoxEnable = ClassDialogLayout.Field<CheckBox>(this, "会员管理功能", "checkBoxEnable", 0);
            checkBoxEnable.Text = "开通";
            // The box is checked only when the stored state is exactly "开启"; any other value shows
            // it as off.
            checkBoxEnable.Checked = FormMain.SystemParameter.MemberFunctionState == "开启";
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            if (SaveRule(checkBoxEnable.Checked ? "开启" : "关闭", FormMain.SystemParameter.MemberAutoGrade, FormMain.SystemParameter.MemberIntegralRate, ref ErrorMessage))
            {
                MessageBox.Show(this, checkBoxEnable.Checked ? "会员管理功能已经开通。" : "会员管理功能已经停用。", "设置成功", MessageBoxButtons.OK, MessageBoxIcon.Information);
                DialogResult = DialogResult.OK;
            }
            else
                MessageBox.Show(this, ErrorMessage, "设置会员管理功能失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        // Saves the member rule on the server and, when that succeeds, in FormMain.SystemParameter.
        public static bool SaveRule(string FunctionState, string AutoGrade, decimal IntegralRate, ref string ErrorMessage)
        {
            // These are the defaults for an empty rule table: integral mode "按消费金额" starting
            // today. An existing rule keeps its own mode and start date.
            string IntegralMode = "按消费金额";
            DateTime StartDate = DateTime.Today;
            // The loaded flag is cleared before LoadIntegralRule, and only the first row of the
            // loaded table is used.
            FormMain.MemberBaseInfo.IntegralRuleLoaded = false;
            if (!FormMain.MemberBaseInfo.LoadIntegralRule(ref ErrorMessage))
                return false;
            DataTable Rule = FormMain.MemberBaseInfo.MemberIntegralRuleDS.Tables[0];
            if (Rule.Rows.Count > 0)
            {
                IntegralMode = Rule.Rows[0]["积分方式"].ToString();
                // 开始日期 is cast directly to DateTime, so the column has to hold a date.
                StartDate = (DateTime)Rule.Rows[0]["开始日期"];
            }
            if (!FormMain.MemberBaseInfo.UpdateIntegralRule(IntegralMode, StartDate, AutoGrade, IntegralRate, FunctionState, ref ErrorMessage))
                return false;
            // The local copy in SystemParameter changes only after UpdateIntegralRule returns
            // true, so a failure leaves the local values as they were.
            FormMain.SystemParameter.MemberFunctionState = FunctionState;
            FormMain.SystemParameter.MemberAutoGrade = AutoGrade;
            FormMain.SystemParameter.MemberIntegralRate = IntegralRate;
            return true;
        }
    }
}
