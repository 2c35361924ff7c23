/*
 * Dialog that edits one SMS receiving number for FrmKaoQin. The number must pass
 * IsValidMobilePhoneID and must not already exist in the parent, unless it is unchanged. On OK it
 * is written to the parent's editedPhoneID.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.MobileMessage
{
    // 修改考勤短信的接收手机 for FrmKaoQin: the new number goes to FrmKaoQin.editedPhoneID.
    public class FrmPhoneIDEdit : Form
    {
        FrmKaoQin ParentWindow;
        string OldPhoneID;
        TextBox textBoxPhoneID;

        public FrmPhoneIDEdit(FrmKaoQin ParentWindow, string PhoneID)
        {
            this.ParentWindow = ParentWindow;
            OldPhoneID = PhoneID;
            Name = "FrmPhoneIDEdit";
            Text = "修改手机号码";
            textBoxPhoneID = ClassDialogLayout.Field<TextBox>(this, "手机号码", "textBoxPhoneID", 0);
            textBoxPhoneID.Text = PhoneID;
            ClassDialogLayout.Buttons(this, 1, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string PhoneID = textBoxPhoneID.Text.Trim();
            if (!ClassLibraryCommon.ClassData.IsValidMobilePhoneID(PhoneID))
                MessageBox.Show(this, "您所输入的短信接收号码非法.\n请输入11位手机号或106+区号+小灵通号码!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (PhoneID != OldPhoneID && ParentWindow.isExistedPhoneID(PhoneID) >= 0)
                MessageBox.Show(this, "您所输入的短信接收号码已经存在!", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                // The dialog stays open after either warning; only this branch closes it with OK.
                ParentWindow.editedPhoneID = PhoneID;
                DialogResult = DialogResult.OK;
            }
        }
    }
}
