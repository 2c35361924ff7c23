/*
 * A modal dialog that discounts a whole bill: the user types a percentage, which recomputes the
 * discounted amount, or types the amount directly. On OK the amount is checked and stored in
 * FormMain.UserInputNubmer, and DialogResult becomes OK. Only the amount is handed back; the
 * percentage is not.
 */
using System;
using System.Windows.Forms;

namespace WindowsApplicationMain.Sell
{
    /// <summary>
    /// 整单打折：输入折扣（%）或打折后的金额，结果放在FormMain.UserInputNubmer
    /// </summary>
    public class FormDiscount : Form
    {
        /// <summary>
        /// Amount before the discount; it is the base for the percentage and the upper limit for
        /// the result.
        /// </summary>
        private decimal SourceMoney;
        private TextBox textBoxDiscount = new TextBox();
        private TextBox textBoxMoney = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonCancel = new Button();

        public FormDiscount(decimal sourceMoney)
        {
            SourceMoney = sourceMoney;
            Text = "整单打折";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 130);
            Label l1 = new Label(), l2 = new Label();
            l1.Text = "折扣（%）";
            l1.SetBounds(10, 14, 90, 20);
            textBoxDiscount.SetBounds(100, 10, 140, 22);
            l2.Text = "打折后金额";
            l2.SetBounds(10, 46, 90, 20);
            textBoxMoney.SetBounds(100, 42, 140, 22);
            textBoxMoney.Text = sourceMoney.ToString("0.00");
            textBoxDiscount.Text = "100";
            // Recomputes only while the percentage box has focus, so setting its text in code (the
            // initial 100) leaves the amount alone. For example, 200.00 at 85 gives 170.00,
            // rounded to 2 places. Typing in the amount box does not update the percentage.
            textBoxDiscount.TextChanged += (s, e) => { decimal d; if (decimal.TryParse(textBoxDiscount.Text, out d) && textBoxDiscount.Focused) textBoxMoney.Text = Math.Round(SourceMoney * d / 100, 2).ToString("0.00"); };
            buttonOK.Text = "确定(&O)";
            buttonOK.SetBounds(60, 90, 85, 28);
            buttonOK.Click += buttonOK_Click;
            buttonCancel.Text = "取消(&C)";
            buttonCancel.SetBounds(155, 90, 85, 28);
            buttonCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { l1, textBoxDiscount, l2, textBoxMoney, buttonOK, buttonCancel });
            AcceptButton = buttonOK;
            CancelButton = buttonCancel;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            decimal Money;
            // Accepts only 0 < amount ≤ original. With an original of 200.00, both 0 and 250 (for
            // example from 125%) are rejected, as is text that is not a number.
            if (!decimal.TryParse(textBoxMoney.Text, out Money) || Money <= 0 || Money > SourceMoney)
            {
                MessageBox.Show(this, "打折后的金额必须大于0，且不能大于打折前的金额。", "输入错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FormMain.UserInputNubmer = Money;
            // Setting DialogResult closes the modal dialog and reports OK to the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
