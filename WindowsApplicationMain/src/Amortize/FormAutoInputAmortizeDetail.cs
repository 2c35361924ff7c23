/*
 * Dialog that asks for a start date and a number of months, then calls
 * FormMain.Amortize.AutoInsertPlan to create the monthly plan for one amortization record. It
 * keeps the record fields given to the constructor and passes them on unchanged. DialogResult OK
 * tells the caller that a plan was generated; Cancel means the dialog was closed without one.
 */
namespace WindowsApplicationMain.Amortize
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using ClassLibraryCommon;

    // 自动生成摊销计划：从开始日期起按月分期，摊销金额平均分到各期。
    public class FormAutoInputAmortizeDetail : Form
    {
        /// <summary>
        /// Copies of the constructor arguments, held until the plan is generated.
        /// </summary>
        private string AmortizeID, Bargainer, Account, PayoutCategory, SummaryCategory, Staff;
        private decimal AmortizeMoney;
        private DateTimePicker dateTimePickerBegin = new DateTimePicker();
        private TextBox textBoxMonthes = new TextBox();
        private Button buttonOK = new Button();
        private Button buttonClose = new Button();

        public FormAutoInputAmortizeDetail(string AmortizeID, DateTime AmortizeDate, string Bargainer, string Account, string PayoutCategory,
            string SummaryCategory, decimal AmortizeMoney, string Staff, string Abstract)
        {
            this.AmortizeID = AmortizeID;
            this.Bargainer = Bargainer;
            this.Account = Account;
            this.PayoutCategory = PayoutCategory;
            this.SummaryCategory = SummaryCategory;
            this.AmortizeMoney = AmortizeMoney;
            this.Staff = Staff;
            Text = "自动生成摊销计划";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(300, 130);
            Label labelBegin = new Label();
            labelBegin.Text = "开始摊销日期：";
            labelBegin.SetBounds(12, 15, 100, 20);
            dateTimePickerBegin.SetBounds(120, 12, 160, 21);
            // The picker starts at the amortization date, so by default the plan begins there.
            dateTimePickerBegin.Value = AmortizeDate;
            Label labelMonthes = new Label();
            labelMonthes.Text = "摊销月数：";
            labelMonthes.SetBounds(12, 50, 100, 20);
            textBoxMonthes.SetBounds(120, 47, 160, 21);
            // Twelve months is only a prefilled default.
            textBoxMonthes.Text = "12";
            buttonOK.Text = "生成";
            buttonOK.SetBounds(120, 90, 75, 25);
            buttonClose.Text = "关闭";
            buttonClose.SetBounds(205, 90, 75, 25);
            // With DialogResult set, clicking Close ends a modal ShowDialog without needing a
            // Click handler.
            buttonClose.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { labelBegin, dateTimePickerBegin, labelMonthes, textBoxMonthes, buttonOK, buttonClose });
            AcceptButton = buttonOK;
            CancelButton = buttonClose;
            buttonOK.Click += buttonOK_Click;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            int Monthes;
            // Rejects non-integers, zero and negatives: "12" passes, while "0", "-3" and "1.5"
            // each show the message.
            if (!int.TryParse(textBoxMonthes.Text.Trim(), out Monthes) || Monthes < 1)
            {
                MessageBox.Show(this, "“摊销月数”必须是大于0的整数。", "输入错误", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                textBoxMonthes.Focus();
                return;
            }
            string ErrorMessage = "";
            ClassWaitMessage WaitMessage = new ClassWaitMessage("正在生成摊销计划，请稍候......");
            WaitMessage.Show();
            // Only the date part of the picker is passed, so any time of day is dropped.
            bool Success = FormMain.Amortize.AutoInsertPlan(AmortizeID, dateTimePickerBegin.Value.Date, Monthes, Bargainer, Account, PayoutCategory, SummaryCategory, AmortizeMoney, Staff, ref ErrorMessage);
            // The wait message is hidden before either outcome is shown.
            WaitMessage.Hide();
            if (Success)
            {
                // Setting OK is how the caller learns that a plan was created; a failed attempt
                // keeps the dialog open for another try.
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(this, ErrorMessage, "自动生成摊销计划失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
}
