/*
 * Edits one member level. The constructor looks up the name in MemberLevelListDS and fills the
 * boxes from the first match, otherwise keeping the defaults 0 and 1. OK validates the input, adds
 * or updates through FormMain.MemberLevel, then refreshes the parent list, selects the saved name,
 * and sets the parent's NeedResetAllMemberLevel flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 新增/修改会员等级 for FormMemberLevel; MemberLevelName "" means a new level.
    public class FormInputMemberLevel : Form
    {
        FormMemberLevel ParentList;
        string OldMemberLevelName;
        TextBox textBoxName, textBoxIntegral, textBoxIntegralRate, textBoxMemo;

        public FormInputMemberLevel(FormMemberLevel ParentList, int Index, string MemberLevelName)
        {
            this.ParentList = ParentList;
            OldMemberLevelName = MemberLevelName;
            Name = "FormInputMemberLevel";
            Text = MemberLevelName == "" ? "新增会员等级" : "修改会员等级";
            textBoxName = ClassDialogLayout.Field<TextBox>(this, "等级名称", "textBoxName", 0);
            textBoxIntegral = ClassDialogLayout.Field<TextBox>(this, "积分线", "textBoxIntegral", 1);
            textBoxIntegralRate = ClassDialogLayout.Field<TextBox>(this, "积分比例", "textBoxIntegralRate", 2);
            textBoxMemo = ClassDialogLayout.Field<TextBox>(this, "说明", "textBoxMemo", 3);
            textBoxIntegral.Text = "0";
            textBoxIntegralRate.Text = "1";
            // With no table loaded, the lookup yields no rows. Single quotes are doubled so that a
            // name containing an apostrophe still forms a valid DataTable filter.
            DataRow[] Rows = FormMain.MemberLevel.MemberLevelListDS.Tables.Count == 0 ? new DataRow[0]
                : FormMain.MemberLevel.MemberLevelListDS.Tables[0].Select("等级名称 = '" + MemberLevelName.Replace("'", "''") + "'");
            if (Rows.Length > 0)
            {
                textBoxName.Text = MemberLevelName;
                textBoxIntegral.Text = Rows[0]["积分线"].ToString();
                textBoxIntegralRate.Text = Rows[0]["积分比例"].ToString();
                textBoxMemo.Text = Rows[0]["说明"].ToString();
            }
            ClassDialogLayout.Buttons(this, 4, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string MemberLevelName = textBoxName.Text.Trim();
            string Result = "";
            // The existence check is skipped when the new name equals the old one ignoring case. A
            // new level has "" as its old name, so any non-empty name is checked.
            if (MemberLevelName == "")
                Result += "“等级名称”不能为空。\n";
            else if (MemberLevelName.ToUpper() != OldMemberLevelName.ToUpper() && FormMain.MemberLevel.MemberLevelExist(MemberLevelName))
                Result += "等级名称 “" + MemberLevelName + "” 已经存在，请重新输入。\n";
            // Every check appends to Result, so a single message lists all the problems found.
            if (!ClassData.IsValidNumber(textBoxIntegral.Text.Trim()))
                Result += "“积分线”必须是有效的数字。\n";
            if (!ClassData.IsValidNumber(textBoxIntegralRate.Text.Trim()))
                Result += "“积分比例”必须是有效的数字。\n";
            // Result goes in by ref, so any message about a name over 20 characters joins the
            // others.
            ClassData.CheckStringLength(MemberLevelName, 20, "等级名称", ref Result);
            if (Result != "")
            {
                MessageBox.Show(this, Result, "输入信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string ErrorMessage = "";
            decimal Integral = decimal.Parse(textBoxIntegral.Text.Trim()), IntegralRate = decimal.Parse(textBoxIntegralRate.Text.Trim());
            bool IsOK = OldMemberLevelName == ""
                ? FormMain.MemberLevel.Add(MemberLevelName, Integral, IntegralRate, textBoxMemo.Text.Trim(), ref ErrorMessage)
                : FormMain.MemberLevel.Update(OldMemberLevelName, MemberLevelName, Integral, IntegralRate, textBoxMemo.Text.Trim(), ref ErrorMessage);
            if (!IsOK)
            {
                MessageBox.Show(this, ErrorMessage, "保存会员等级信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // The list is refreshed before SelectRow, so a new or renamed level is present when it
            // is selected.
            ParentList.RefreshMemberLevelList();
            ParentList.SelectRow(MemberLevelName);
            ParentList.NeedResetAllMemberLevel = true;
            DialogResult = DialogResult.OK;
        }
    }
}
