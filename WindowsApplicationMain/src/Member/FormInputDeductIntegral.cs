/*
 * Fills the deduction slip with either a new slip number or the parent list's row found by
 * DeductIntegralID. On OK it checks the member and the amount against the member's usable integral
 * and saves through FormMain.MemberIntegralDeduct. It then updates the parent FormDeductIntegral
 * and selects the row there. When a slip is edited without changing its member, its old amount
 * counts as available again.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 新增/修改扣除积分单 for FormDeductIntegral; DeductIntegralID "" means a new slip.
    public class FormInputDeductIntegral : Form
    {
        FormDeductIntegral ParentList;
        string OldDeductIntegralID;
        TextBox textBoxDeductIntegralID, textBoxMemberID, textBoxIntegral, textBoxMemo;
        DateTimePicker dateTimePickerDeductDate;
        ComboBox comboBoxStaff;

        public FormInputDeductIntegral(FormDeductIntegral ParentList, string DeductIntegralID, int DeductIntegralRow)
        {
            this.ParentList = ParentList;
            OldDeductIntegralID = DeductIntegralID;
            Name = "FormInputDeductIntegral";
            Text = DeductIntegralID == "" ? "新增扣除积分单" : "修改扣除积分单";
            textBoxDeductIntegralID = ClassDialogLayout.Field<TextBox>(this, "扣除积分单编号", "textBoxDeductIntegralID", 0);
            dateTimePickerDeductDate = ClassDialogLayout.Field<DateTimePicker>(this, "扣除日期", "dateTimePickerDeductDate", 1);
            textBoxMemberID = ClassDialogLayout.Field<TextBox>(this, "会员编号", "textBoxMemberID", 2);
            textBoxIntegral = ClassDialogLayout.Field<TextBox>(this, "扣除积分", "textBoxIntegral", 3);
            comboBoxStaff = ClassDialogLayout.Field<ComboBox>(this, "经手人", "comboBoxStaff", 4);
            textBoxMemo = ClassDialogLayout.Field<TextBox>(this, "说明", "textBoxMemo", 5);
            // The slip number is either generated or taken from the list, and is never typed.
            textBoxDeductIntegralID.ReadOnly = true;
            string ErrorMessage = "";
            // The staff list is filled only when Staff.Load succeeds. The current user's staff
            // name is filled in either way, and when editing it is then replaced by the stored
            // handler.
            if (FormMain.Staff.Load(ref ErrorMessage))
                FormMain.Staff.FillComboBox(ref comboBoxStaff);
            ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            comboBoxStaff.Text = UserInfo.StaffName;
            if (DeductIntegralID == "")
                textBoxDeductIntegralID.Text = FormMain.MemberIntegralDeduct.GetNewMemberIntegralDeductID(ref ErrorMessage);
            else
            {
                // Rows.Find searches by the table's primary key, so the list table must be keyed
                // on the slip number.
                System.Data.DataRow Row = FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Rows.Find(DeductIntegralID);
                textBoxDeductIntegralID.Text = DeductIntegralID;
                dateTimePickerDeductDate.Value = (DateTime)Row["扣除日期"];
                textBoxMemberID.Text = Row["会员编号"].ToString();
                textBoxIntegral.Text = Row["扣除积分"].ToString();
                comboBoxStaff.Text = Row["经手人"].ToString();
                textBoxMemo.Text = Row["说明"].ToString();
            }
            ClassDialogLayout.Buttons(this, 6, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string MemberID = textBoxMemberID.Text.Trim(), Integral = textBoxIntegral.Text.Trim();
            string ErrorMessage = "", Result = "", MemberName = "", MemberLevel = "";
            decimal TotalIntegral = 0, UsageIntegral = 0;
            if (MemberID == "")
                Result += "“会员编号”不能为空。\n";
            else if (!FormMain.MemberBaseInfo.GetMemberIntegralInfo(MemberID, ref MemberName, ref MemberLevel, ref TotalIntegral, ref UsageIntegral, ref ErrorMessage))
                Result += ErrorMessage != "" ? ErrorMessage : "会员 “" + MemberID + "” 不存在。\n";
            // Short-circuiting keeps decimal.Parse away from invalid text. The usable-integral
            // check runs only while Result is still empty, that is, when the member lookup
            // succeeded.
            if (!ClassData.IsValidNumber(Integral, true) || decimal.Parse(Integral) <= 0)
                Result += "“扣除积分”必须是大于0的数字。\n";
            else if (Result == "" && decimal.Parse(Integral) > UsageIntegral + (OldDeductIntegralID == "" ? 0 : ParentDeducted()))
                Result += "会员 “" + MemberID + "” 的可用积分只有 " + UsageIntegral.ToString("0.##") + "，不够扣除。\n";
            if (Result != "")
            {
                MessageBox.Show(this, Result, "输入信息无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            string ID = textBoxDeductIntegralID.Text.Trim();
            // A new slip is added and an existing one is updated under the same number; both calls
            // pass MemberAutoGrade along.
            bool IsOK = OldDeductIntegralID == ""
                ? FormMain.MemberIntegralDeduct.Add(ID, dateTimePickerDeductDate.Value, MemberID, decimal.Parse(Integral), comboBoxStaff.Text.Trim(), textBoxMemo.Text.Trim(), FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage)
                : FormMain.MemberIntegralDeduct.Update(ID, dateTimePickerDeductDate.Value, MemberID, decimal.Parse(Integral), comboBoxStaff.Text.Trim(), textBoxMemo.Text.Trim(), FormMain.SystemParameter.MemberAutoGrade, ref ErrorMessage);
            if (!IsOK)
            {
                MessageBox.Show(this, ErrorMessage, "保存扣除积分单失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // A new slip reaches the list by its number only, while an edit passes the new field
            // values for the row. The row is then selected in both cases.
            if (OldDeductIntegralID == "")
                ParentList.AddDS(ID);
            else
                ParentList.UpdateDS(ID, ID, dateTimePickerDeductDate.Value, MemberID, decimal.Parse(Integral), comboBoxStaff.Text.Trim(), textBoxMemo.Text.Trim());
            ParentList.SelectRow(ID);
            DialogResult = DialogResult.OK;
        }

        // What the slip being changed took already (it is given back before the new amount is taken).
        private decimal ParentDeducted()
        {
            System.Data.DataRow Row = FormMain.MemberIntegralDeduct.MemberIntegralDeductListDS.Tables[0].Rows.Find(OldDeductIntegralID);
            // Gives 0 when the slip is not in the list or the member number was changed. Example:
            // a slip took 30 and the member has 50 usable, so editing it to 70 passes (70 ≤ 50 +
            // 30) and 90 fails. If the member was changed, the old 30 does not count.
            return Row == null || Row["会员编号"].ToString() != textBoxMemberID.Text.Trim() ? 0 : Convert.ToDecimal(Row["扣除积分"]);
        }
    }
}
