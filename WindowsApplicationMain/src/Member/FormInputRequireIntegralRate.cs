/*
 * Dialog for FormSetPresent that reads a non-negative rate and an overwrite choice. On OK it
 * writes both into the parent's RequireIntegralRate and OverWrite and closes with DialogResult.OK;
 * the parent does any recalculation.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 把一类商品设为赠品: their 抵扣积分 becomes 零售价 × the rate entered here (FormSetPresent.RequireIntegralRate).
    public class FormInputRequireIntegralRate : Form
    {
        FormSetPresent ParentWindow;
        TextBox textBoxRate;
        CheckBox checkBoxOverWrite;

        public FormInputRequireIntegralRate(FormSetPresent ParentWindow, string CategoryCode)
        {
            this.ParentWindow = ParentWindow;
            Name = "FormInputRequireIntegralRate";
            Text = "设置抵扣积分比例";
            textBoxRate = ClassDialogLayout.Field<TextBox>(this, "抵扣积分/零售价", "textBoxRate", 0);
            // Defaults to a rate of 1.
            textBoxRate.Text = "1";
            checkBoxOverWrite = ClassDialogLayout.Field<CheckBox>(this, "已有抵扣积分", "checkBoxOverWrite", 1);
            checkBoxOverWrite.Text = "也按此比例重新计算";
            ClassDialogLayout.Buttons(this, 2, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            if (!ClassData.IsValidNumber(textBoxRate.Text.Trim(), true))
            {
                MessageBox.Show(this, "“抵扣积分比例”必须是不小于0的数字。", "输入信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Parsing runs only after the validity check above has passed.
            ParentWindow.RequireIntegralRate = decimal.Parse(textBoxRate.Text.Trim());
            ParentWindow.OverWrite = checkBoxOverWrite.Checked;
            // Setting DialogResult on a modal form closes it, so no explicit Close is needed.
            DialogResult = DialogResult.OK;
        }
    }
}
