/*
 * A modal three-way question shown after a category is dragged onto another. The caller reads the
 * dialog result: Yes means move, No means merge and Cancel means neither.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ClassLibraryMerchandiseInfo
{
    // 拖动商品分类后选择移动（Yes）或合并（No）
    public class FormChooseMoveOrCombin : Form
    {
        public FormChooseMoveOrCombin(string sourceCategoryName, string targetCategoryName)
        {
            Text = "请选择";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(380, 110);
            Controls.Add(new Label { Text = "将商品分类“" + sourceCategoryName + "”移动到“" + targetCategoryName + "”之下，\n还是合并到“" + targetCategoryName + "”中？",
                Location = new Point(12, 12), Size = new Size(356, 50) });
            int left = 100;
            // Buttons are laid out left to right from x 100 in steps of 92. Each button's
            // DialogResult closes the modal form with that value, so no Click handlers are needed.
            foreach (object[] b in new object[][] { new object[] { "移动&M", DialogResult.Yes }, new object[] { "合并&C", DialogResult.No }, new object[] { "取消&Q", DialogResult.Cancel } })
            {
                Button button = new Button { Text = (string)b[0], DialogResult = (DialogResult)b[1], Location = new Point(left, 72), Size = new Size(85, 25) };
                Controls.Add(button);
                left += 92;
                // The Cancel button is also bound to the Esc key.
                if (button.DialogResult == DialogResult.Cancel) CancelButton = button;
            }
        }
    }
}
