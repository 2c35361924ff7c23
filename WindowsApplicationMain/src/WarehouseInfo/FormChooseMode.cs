/*
 * Modal dialog that asks for 店铺 or 仓库 and hands the answer back through the static
 * FormMain.ChoosedWarehouseMode. The constructor clears that value, and only OK writes a choice
 * and closes with DialogResult.OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.WarehouseInfo
{
    /// <summary>
    /// 选择从店铺还是仓库中挑选：结果放在 FormMain.ChoosedWarehouseMode（“店铺”、“仓库”，取消时为空）
    /// </summary>
    public class FormChooseMode : Form
    {
        private RadioButton radioButtonShop = new RadioButton();
        private RadioButton radioButtonWarehouse = new RadioButton();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormChooseMode()
        {
            Text = "请选择店铺或仓库";
            ClientSize = new Size(260, 110);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            radioButtonShop.Text = "店铺";
            radioButtonWarehouse.Text = "仓库";
            radioButtonShop.Location = new Point(30, 20);
            radioButtonWarehouse.Location = new Point(140, 20);
            radioButtonShop.Checked = true;
            buttonOK.Text = "确定(&O)";
            buttonCancel.Text = "取消(&C)";
            buttonOK.Location = new Point(40, 70);
            buttonCancel.Location = new Point(140, 70);
            // 店铺 is checked by default, so OK on an untouched dialog stores 店铺. Enter also lands
            // here through AcceptButton.
            buttonOK.Click += delegate { FormMain.ChoosedWarehouseMode = radioButtonShop.Checked ? "店铺" : "仓库"; DialogResult = DialogResult.OK; };
            buttonCancel.Click += delegate { Close(); };
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
            Controls.AddRange(new Control[] { radioButtonShop, radioButtonWarehouse, buttonOK, buttonCancel });
            // Cleared on each construction, so closing by 取消, Esc or the title bar leaves ""
            // rather than a choice from an earlier dialog.
            FormMain.ChoosedWarehouseMode = "";
        }
    }
}
