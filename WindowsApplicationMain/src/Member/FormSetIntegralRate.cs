/*
 * Dialog that edits the member integral rate. It prefills the current system value, accepts only a
 * number above zero, and saves through FormEnableMemberFunction.SaveRule with the current function
 * state and auto-grade setting passed back unchanged, so only the rate changes.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 设置积分率: the integral a member gets for each yuan spent.
    public class FormSetIntegralRate : Form
    {
        TextBox textBoxIntegralRate;

        public FormSetIntegralRate()
        {
            Name = "FormSetIntegralRate";
            Text = "设置积分率";
            textBoxIntegralRate = ClassDialogLayout.Field<TextBox>(this, "积分率(积分/元)", "textBoxIntegralRate", 0);
            // Prefilled from the current system parameter.
            textBoxIntegralRate.Text = FormMain.SystemParameter.MemberIntegralRate.ToString();
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Rate = textBoxIntegralRate.Text.Trim();
            // The || short-circuits, so decimal.Parse runs only on text that IsValidNumber
            // accepted; zero and negative values are then rejected.
            if (!ClassData.IsValidNumber(Rate) || decimal.Parse(Rate) <= 0)
            {
                MessageBox.Show(this, "“积分率”必须是大于0的数字，请重新输入。", "积分率无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string ErrorMessage = "";
            // On failure the dialog stays open and shows the error.
            if (FormEnableMemberFunction.SaveRule(FormMain.SystemParameter.MemberFunctionState, FormMain.SystemParameter.MemberAutoGrade, decimal.Parse(Rate), ref ErrorMessage))
                DialogResult = DialogResult.OK;
            else
                MessageBox.Show(this, ErrorMessage, "设置积分率失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
