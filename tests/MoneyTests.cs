using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // The money bills: each entered, listed, reopened, printed and deleted through its screens,
    // with the account balances and the bargainer's receivable and due following it.
    [Collection("ui")]
    public class MoneyTests
    {
        static void LoggedIn()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            Assert.True(FormMain.Bargainer.Add("华联商行", "是", "是", "是", "是", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "HLSH", "王五", "", "", "", "010-1", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行账户", DateTime.Today, 100m, "工商银行", "", "", "", "", 100m, ref e), e);
            Assert.True(FormMain.IncomeCategory.Add("租金", "其他业务收入", "有效", "", ref e) && FormMain.PayoutCategory.Add("水电", "管理费用", "有效", "", ref e), e);
        }

        static decimal Balance(string account)
        {
            string e = "";
            FormMain.Account.BalanceListLoaded = false;
            Assert.True(FormMain.Account.GetMoneyAccountBalanceList(ref e), e);
            return Convert.ToDecimal(FormMain.Account.AccountBalanceListDS.Tables[0].Select("账户名称='" + account + "'")[0]["余额"]);
        }

        // What 华联商行 owes (receivable) and is owed (due).
        static decimal[] Debts()
        {
            string e = "";
            decimal receivable = FormMain.ReceivableIncome.GetReceivableIncomeBalance("华联商行", ref e);
            FormMain.DuePayout.BalanceListLoaded = false;
            Assert.True(FormMain.DuePayout.GetDuePayoutBalanceList(ref e), e);
            return new[] { receivable, Convert.ToDecimal(FormMain.DuePayout.DuePayoutBalanceListDS.Tables[0].Select("供货商简称='华联商行'")[0]["余额"]) };
        }

        static Form Input(Form list, string family, string id, int row)
        {
            Type t = list.GetType().Assembly.GetType("WindowsApplicationMain." + family + ".FormInput" + family);
            Form f = (Form)(family == "Amortize" ? Activator.CreateInstance(t, list, id) : Activator.CreateInstance(t, list, id, row));
            f.Show();
            Ui.Call(f, "FormInput" + family + "_Activated");
            return f;
        }

        [Theory]
        [InlineData("非经营性收入ToolStripMenuItem_Click", "OtherIncome", "Income", 30, 0, 0)]
        [InlineData("一般付款ToolStripMenuItem_Click", "OtherPayout", "Payout", -30, 0, 0)]
        [InlineData("应收款收款ToolStripMenuItem_Click", "ReceivableIncome", "Income", 30, -30, 0)]
        [InlineData("支付应付款ToolStripMenuItem_Click", "DuePayout", "Payout", -30, 0, -30)]
        [InlineData("借入资金ToolStripMenuItem1_Click", "BorrowMoney", "BorrowMoney", 30, 0, 30)]
        [InlineData("还出资金ToolStripMenuItem1_Click", "ReturnBorrowMoney", "ReturnBorrowMoney", -30, 0, -30)]
        [InlineData("借出资金ToolStripMenuItem1_Click", "LoanMoney", "LoanMoney", -30, 30, 0)]
        [InlineData("还入资金ToolStripMenuItem1_Click", "ReturnLoanMoney", "ReturnLoanMoney", 30, -30, 0)]
        [InlineData("toolStripMenuItem1_Click", "Virement", "Virement", -30, 0, 0)]
        [InlineData("摊销付款ToolStripMenuItem_Click", "Amortize", "Amortize", -30, 0, 0)]
        public void BillIsEnteredListedReopenedPrintedAndDeleted(string menu, string family, string idWord, int accountChange, int receivableChange, int dueChange)
        {
            LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, menu));
                Form list = main.MdiChildren.Single(f => f.Name == "Form" + family);
                Form input = Input(list, family, "", -1);
                string id = "";
                Assert.Empty(Ui.Run(() =>
                {
                    Ui.Call(input, "buttonNew" + idWord + "ID_Click");
                    id = Ui.Get<TextBox>(input, "textBox" + idWord + "ID").Text;
                    foreach (string box in new[] { "comboBoxBargainer", "comboBoxAccount", "comboBoxOutAccount", "comboBoxIncomeCategory", "comboBoxPayoutCategory" })
                        if (input.GetType().GetField(box, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                            Ui.Get<ComboBox>(input, box).Text = box.EndsWith("Bargainer") ? "华联商行" : box.EndsWith("Account") ? "工行" : box.EndsWith("IncomeCategory") ? "租金" : "水电";
                    if (family == "Virement") Ui.Get<ComboBox>(input, "comboBoxInAccount").Text = "现金";
                    Ui.Get<TextBox>(input, "textBoxMoney").Text = "30";
                }));
                if (family == "Amortize")
                    Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonAutoNewPlan_Click"), f =>
                    {
                        Ui.Get<TextBox>(f, "textBoxMonthes").Text = "3";
                        Ui.Call(f, "buttonOK_Click");
                        return true;
                    }));
                Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveClose_Click")));
                if (family == "Amortize")
                    Assert.Equal(new[] { "10.00", "10.00", "10.00" }, ((ClassLibraryOperation.Amortize.ClassAmortizeDetail)FormMain.Amortize.AmortizeDetail[0]).AmortizeDetailListDS.Tables[0].Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["付款金额"]).ToString("0.00")));
                Assert.NotEqual("", id);
                Assert.Equal(100m + accountChange, Balance("工行"));
                if (family == "Virement") Assert.Equal(30m, Balance("现金"));
                Assert.Equal(new decimal[] { receivableChange, dueChange }, Debts());

                DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
                Assert.Equal(id, grid.CurrentRow.Cells[0].Value.ToString());
                Form again = Input(list, family, id, grid.CurrentRow.Index);
                Assert.Equal(30m, decimal.Parse(Ui.Get<TextBox>(again, "textBoxMoney").Text));
                Form print = null;
                Ui.Run(() => Ui.Call(again, family == "Amortize" ? "buttonPrintPreview_Click" : family == "DuePayout" ? "btPrintpreview_Click" : "btPrintPreview_Click"), f => (print = f) == null);
                Assert.EndsWith("Print", print.GetType().Name);
                again.Dispose();

                Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")).Where(t => !t.Contains("删除")));
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(100m, Balance("工行"));
                Assert.Equal(new decimal[] { 0, 0 }, Debts());
            }
            finally { main.Dispose(); }
        }
    }
}
