/*
 * Asks for a new member number and calls UpdateMemberID to replace OldMemberID with it. The checks
 * run in order and stop at the first failure, which is shown as a single message.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Member
{
    // 会员改号/换卡: gives the member a new card number; FormMain.ChoosedMemberID holds it on OK.
    public class FormChangeMemberID : Form
    {
        string OldMemberID;
        TextBox textBoxNewMemberID;

        public FormChangeMemberID(string OldMemberID)
        {
            this.OldMemberID = OldMemberID;
            Name = "FormChangeMemberID";
            Text = "会员改号/换卡";
            ClassDialogLayout.Field<TextBox>(this, "原会员编号", "textBoxOldMemberID", 0).Text = OldMemberID;
            // The old number is shown for reference only and cannot be edited.
            Controls["textBoxOldMemberID"].Enabled = false;
            textBoxNewMemberID = ClassDialogLayout.Field<TextBox>(this, "新会员编号", "textBoxNewMemberID", 1);
            ClassDialogLayout.Buttons(this, 2, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string NewMemberID = textBoxNewMemberID.Text.Trim();
            string ErrorMessage = "";
            string Result = "";
            // The order is: empty, then format through IsValidMID (its own message if it gives
            // one, otherwise a generic one), then an existing number in the network, and only then
            // UpdateMemberID. A failed check never reaches the update.
            if (NewMemberID == "")
                Result = "“新会员编号”不能为空。\n";
            else if (!FormMain.MemberBaseInfo.IsValidMID(NewMemberID, ref ErrorMessage))
                Result = ErrorMessage == "" ? "您输入的会员编号 “" + NewMemberID + "” 无效。\n" : ErrorMessage;
            else if (FormMain.MemberBaseInfo.MemberIDExistInNetwork(NewMemberID, ref ErrorMessage))
                Result = "会员编号 “" + NewMemberID + "” 已经存在，请重新输入。\n";
            else if (!FormMain.MemberBaseInfo.UpdateMemberID(OldMemberID, NewMemberID, ref ErrorMessage))
                Result = ErrorMessage;
            if (Result != "")
            {
                MessageBox.Show(this, Result, "会员改号失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            FormMain.ChoosedMemberID = NewMemberID;
            // Setting DialogResult ends a modal dialog without calling Close. On any failure
            // above, the dialog stays open.
            DialogResult = DialogResult.OK;
        }
    }
}
