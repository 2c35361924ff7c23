/*
 * Dialog that edits the 抵扣积分 of one merchandise. It shows the merchandise name, prefills the
 * stored value, and on OK validates the text and saves through
 * FormMain.MerchandiseInfo.UpdatePresentRequireIntegral.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 设置赠品的抵扣积分: the integral a member gives for one piece of this present.
    public class FormSetMerchandiseRequireIntegral : Form
    {
        string MerchandiseID;
        TextBox textBoxRequireIntegral;

        public FormSetMerchandiseRequireIntegral(string MerchandiseID)
        {
            this.MerchandiseID = MerchandiseID;
            Name = "FormSetMerchandiseRequireIntegral";
            Text = "设置抵扣积分";
            ClassDialogLayout.Field<Label>(this, "赠品", "labelMerchandise", 0).Text = FormMain.MerchandiseInfo.GetMerchandiseShowName(MerchandiseID);
            textBoxRequireIntegral = ClassDialogLayout.Field<TextBox>(this, "抵扣积分", "textBoxRequireIntegral", 1);
            System.Data.DataRow Row = FormMain.MerchandiseInfo.GetMerchandiseInfo(MerchandiseID);
            // An unknown merchandise starts at "0".
            textBoxRequireIntegral.Text = Row == null ? "0" : Row["抵扣积分"].ToString();
            ClassDialogLayout.Buttons(this, 2, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Integral = textBoxRequireIntegral.Text.Trim();
            string ErrorMessage = "";
            // An invalid number skips the update and falls through to the message box below with
            // the validation text.
            if (!ClassData.IsValidNumber(Integral, true))
                ErrorMessage = "“抵扣积分”必须是不小于0的数字。\n";
            else if (FormMain.MerchandiseInfo.UpdatePresentRequireIntegral(MerchandiseID, decimal.Parse(Integral), ref ErrorMessage))
            {
                DialogResult = DialogResult.OK;
                // Returning here skips the failure message shown below.
                return;
            }
            MessageBox.Show(this, ErrorMessage, "设置抵扣积分失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
