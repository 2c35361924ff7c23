/*
 * Turns the supplier balance list into the customer receivables balance list. The constructor
 * relabels the name column, and LoadList supplies receivable balances in place of supplier ones.
 */
namespace WindowsApplicationMain.ReceivableIncome
{
    using System.Data;

    // 顾客的应收账款余额汇总表: the supplier balance list, listing customers' receivables instead.
    public class FormReceivableBalanceList : DuePayout.FormDueBalanceList
    {
        public FormReceivableBalanceList()
        {
            this.BargainerWord = "顾客";
            this.供货商简称.DataPropertyName = "顾客";
            this.供货商简称.HeaderText = "顾客";
            base.Name = "FormReceivableBalanceList";
            this.Text = "顾客的应收账款余额汇总表";
        }

        protected override DataSet LoadList(ref string ErrorMessage)
        {
            // The flag is cleared so each call reloads from the source. Returning null on failure
            // passes ErrorMessage to the base form.
            FormMain.ReceivableIncome.BalanceListLoaded = false;
            return FormMain.ReceivableIncome.GetReceivableIncomeBalanceList(ref ErrorMessage) ? FormMain.ReceivableIncome.ReceivableIncomeBalanceListDS : null;
        }
    }
}
