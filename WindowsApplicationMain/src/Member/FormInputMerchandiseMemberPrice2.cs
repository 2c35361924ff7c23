/*
 * Shows the product, its retail and lowest price, and the member level as labels. It saves one
 * member price through FormMain.MemberPrice after checking it against LowPrice, then reloads all
 * member prices.
 */
using System;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Member
{
    // 设置一个商品一个会员等级的会员价 for FormSetMerchandiseMemberPrice; it may not be below the lowest price.
    public class FormInputMerchandiseMemberPrice2 : Form
    {
        string MerchandiseID, MerchandiseName, MemberLevel;
        decimal LowPrice;
        TextBox textBoxMemberPrice;

        public FormInputMerchandiseMemberPrice2(string MerchandiseID, string MerchandiseName, decimal RetailPrice, decimal LowPrice, string MemberLevel, decimal CurrentMemberPrice)
        {
            this.MerchandiseID = MerchandiseID;
            this.MerchandiseName = MerchandiseName;
            this.MemberLevel = MemberLevel;
            this.LowPrice = LowPrice;
            Name = "FormInputMerchandiseMemberPrice2";
            Text = "设置商品会员价";
            // The read-only details fill rows 0 to 2 of the shared layout, the editable price
            // takes row 3, and the buttons take row 4.
            ClassDialogLayout.Field<Label>(this, "商品", "labelMerchandise", 0).Text = MerchandiseName;
            ClassDialogLayout.Field<Label>(this, "零售价/最低售价", "labelPrice", 1).Text = RetailPrice.ToString("0.00") + " / " + LowPrice.ToString("0.00");
            ClassDialogLayout.Field<Label>(this, "会员等级", "labelMemberLevel", 2).Text = MemberLevel;
            textBoxMemberPrice = ClassDialogLayout.Field<TextBox>(this, "会员价", "textBoxMemberPrice", 3);
            textBoxMemberPrice.Text = CurrentMemberPrice.ToString("0.00");
            ClassDialogLayout.Buttons(this, 4, buttonOK_Click);
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            string Price = textBoxMemberPrice.Text.Trim();
            string ErrorMessage = "";
            // Checks stop at the first failure, and a price equal to the lowest price passes. With
            // LowPrice 8.00, 8.00 is saved and 7.99 is refused.
            if (!ClassData.IsValidNumber(Price, true))
                ErrorMessage = "“会员价”必须是有效的数字。\n";
            else if (decimal.Parse(Price) < LowPrice)
                ErrorMessage = "会员价不能低于该商品的最低售价 " + LowPrice.ToString("0.00") + "。\n";
            else if (FormMain.MemberPrice.UpdateMemberPrice(MerchandiseID, MerchandiseName, MemberLevel, decimal.Parse(Price), ref ErrorMessage))
            {
                // AllLoaded is cleared ahead of AllLoad, the same order used for the other reloads
                // here. A reload error does not stop the OK result.
                FormMain.MemberPrice.AllLoaded = false;
                FormMain.MemberPrice.AllLoad(ref ErrorMessage);
                DialogResult = DialogResult.OK;
                return;
            }
            // This is reached for a bad number, a price below LowPrice, or a failed save, in which
            // case ErrorMessage holds what UpdateMemberPrice left there.
            MessageBox.Show(this, ErrorMessage, "设置商品会员价失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
