/*
 * Dialog that edits member prices one member level at a time. Save validates the price and hands
 * it to the parent through setLevelPrice; the parent holds the data. OK saves and closes. Next
 * saves, asks the parent for the following level and its price through getNextLevelInfo, and
 * redisplays the same dialog. The retail and lowest prices are only shown in the header label;
 * Save does not compare the entered price with them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ClassLibraryCommon;

namespace WindowsApplicationMain.MerchandiseInfo
{
    // 设置一个会员等级的会员价，“下一个”保存后转到下一个会员等级
    public class FormMerchandiseSetMemberPrice : Form
    {
        FormMerchandiseSetSellPrice ParentWindow;
        /// <summary>
        /// Level currently being edited; Save uses it as the key passed to the parent.
        /// </summary>
        string MemberLevel;
        Label labelLevel = new Label { Location = new Point(12, 42), AutoSize = true };
        TextBox textBoxPrice = new TextBox { Location = new Point(110, 68), Width = 150 };

        public FormMerchandiseSetMemberPrice(FormMerchandiseSetSellPrice parentWindow, string merchandiseID, string merchandiseName, decimal retailPrice, decimal minPrice, string memberLevel, decimal levelPrice)
        {
            ParentWindow = parentWindow;
            Text = "设置会员价";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 140);
            Controls.Add(new Label { Text = "商品：" + merchandiseName + "    零售价：" + retailPrice.ToString("0.00") + "    最低售价：" + minPrice.ToString("0.00"), Location = new Point(12, 15), AutoSize = true });
            Controls.Add(new Label { Text = "会员价", Location = new Point(12, 71), AutoSize = true });
            Button buttonOK = new Button { Text = "确定&S", Location = new Point(20, 104), Size = new Size(80, 25) };
            buttonOK.Click += delegate { if (Save()) Close(); };
            Button buttonNext = new Button { Text = "下一个&N", Location = new Point(110, 104), Size = new Size(80, 25) };
            buttonNext.Click += delegate
            {
                if (!Save()) return;
                // memberLevel and levelPrice are constructor parameters captured by this delegate.
                // The ref call overwrites them, so each Next click continues from the level shown
                // last.
                ParentWindow.getNextLevelInfo(ref memberLevel, ref levelPrice);
                Show(memberLevel, levelPrice);
            };
            // Its DialogResult closes the dialog without saving the level currently shown.
            Button buttonCancel = new Button { Text = "取消&Q", Location = new Point(200, 104), Size = new Size(80, 25), DialogResult = DialogResult.Cancel };
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { labelLevel, textBoxPrice, buttonOK, buttonNext, buttonCancel });
            Show(memberLevel, levelPrice);
        }

        void Show(string memberLevel, decimal levelPrice)
        {
            MemberLevel = memberLevel;
            labelLevel.Text = "会员等级：" + memberLevel;
            // Shows at least two and up to six decimals: 12.5 becomes "12.50" and 12.123456 stays
            // "12.123456".
            textBoxPrice.Text = levelPrice.ToString("0.00####");
            // Selecting the text means typing replaces the old price.
            textBoxPrice.SelectAll();
            textBoxPrice.Focus();
        }

        bool Save()
        {
            if (!ClassData.IsValidNumber(textBoxPrice.Text.Trim(), true))
            {
                MessageBox.Show(this, "会员价必须是不小于零的数字。", "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxPrice.Focus();
                return false;
            }
            // Parsing is reached only after validation succeeds.
            ParentWindow.setLevelPrice(MemberLevel, decimal.Parse(textBoxPrice.Text.Trim()));
            return true;
        }
    }
}
