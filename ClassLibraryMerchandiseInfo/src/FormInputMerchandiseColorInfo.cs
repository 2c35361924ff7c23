/*
 * Dialog for adding a color (empty UnitName) or editing an existing one. The constructor copies
 * the matching row of the parent's MerchandiseColor data into the fields. Save checks the name,
 * calls Add or Update on that same object, then has the parent refresh its list and select the
 * saved name before closing. On any failure the dialog stays open and shows a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryMerchandiseInfo
{
    // 新增或修改商品颜色（UnitName 为空时新增）
    public class FormInputMerchandiseColorInfo : Form
    {
        FormMerchandiseColorInfo ParentWindow;
        string OperatingUnitName;
        TextBox textBoxShortName = new TextBox();
        TextBox richTextBoxMemo = new TextBox();
        Button buttonSaveQuit = new Button(), buttonCancelQuit = new Button();

        public FormInputMerchandiseColorInfo(FormMerchandiseColorInfo WIW, string UnitName)
        {
            ParentWindow = WIW;
            OperatingUnitName = UnitName;
            Text = UnitName == "" ? "新增商品颜色" : "修改商品颜色";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 170);
            Controls.Add(new Label { Text = "商品颜色", Location = new Point(12, 15), AutoSize = true });
            textBoxShortName.SetBounds(80, 12, 268, 21);
            Controls.Add(new Label { Text = "说明", Location = new Point(12, 45), AutoSize = true });
            richTextBoxMemo.Multiline = true;
            richTextBoxMemo.SetBounds(80, 42, 268, 80);
            buttonSaveQuit.Text = "保存&S";
            buttonSaveQuit.SetBounds(172, 134, 85, 25);
            buttonSaveQuit.Click += buttonSaveQuit_Click;
            buttonCancelQuit.Text = "取消&Q";
            buttonCancelQuit.SetBounds(263, 134, 85, 25);
            buttonCancelQuit.DialogResult = DialogResult.Cancel;
            CancelButton = buttonCancelQuit;
            Controls.AddRange(new Control[] { textBoxShortName, richTextBoxMemo, buttonSaveQuit, buttonCancelQuit });
            // The parent's first table is scanned for a row whose 商品颜色 equals UnitName exactly.
            // The last match fills both text boxes; with no match they stay empty.
            for (int i = 0; i < ParentWindow.MerchandiseColor.RowCount; i++)
                if (ParentWindow.MerchandiseColor.MerchandiseColorListDS.Tables[0].Rows[i]["商品颜色"].ToString() == UnitName)
                {
                    textBoxShortName.Text = UnitName;
                    richTextBoxMemo.Text = ParentWindow.MerchandiseColor.MerchandiseColorListDS.Tables[0].Rows[i]["说明"].ToString();
                }
        }

        private void buttonSaveQuit_Click(object sender, EventArgs e)
        {
            string ErrorMessage = "";
            string name = textBoxShortName.Text.Trim();
            // The limit is 20 with Chinese characters counted twice, so at most 10 of them. When
            // the check fails, ErrorMessage is already filled, so the else-if skips the duplicate
            // check. That check is also skipped when the name equals the original ignoring case,
            // so an edit may change only the letter case.
            if (ClassLibraryCommon.ClassData.CheckStringLength(name, 20, "商品颜色", ref ErrorMessage) && name == "")
                ErrorMessage = "请输入商品颜色。";
            else if (ErrorMessage == "" && name.ToUpper() != OperatingUnitName.ToUpper() && ParentWindow.MerchandiseColor.UnitNameExist(name))
                ErrorMessage = "商品颜色“" + name + "”已经存在。";
            if (ErrorMessage != "")
            {
                MessageBox.Show(this, ErrorMessage, "数据无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxShortName.Focus();
                return;
            }
            // ErrorMessage is still empty here, because every failure above has returned.
            bool saved = OperatingUnitName == "" ? ParentWindow.MerchandiseColor.Add(name, richTextBoxMemo.Text, ref ErrorMessage)
                : ParentWindow.MerchandiseColor.Update(OperatingUnitName, name, richTextBoxMemo.Text, ref ErrorMessage);
            if (saved)
            {
                // On success the parent updates its list and selects the saved name before this
                // form closes; a failed save keeps the dialog open.
                ParentWindow.AddDS(name);
                ParentWindow.SelectRow(name);
                Close();
            }
            else
                MessageBox.Show(this, ErrorMessage, "保存商品颜色失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
