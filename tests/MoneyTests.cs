/*
 * Drives the money bill screens the way a user would. Each test logs in, opens a bill list from a
 * FormMain menu handler and builds the matching input form by reflection. It fills and saves a
 * bill, then reads account balances and 华联商行's receivable and due back from FormMain's shared
 * static objects. Bills are reopened, print-previewed and deleted, and the test checks that
 * deleting undoes every effect. LoggedIn must run before FormMain is created, and the "ui"
 * collection keeps these tests from running in parallel with others that touch the same static
 * state.
 */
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
        /// <summary>
        /// Runs the shared login and bargainer/account setup, then adds the income category 租金 and
        /// payout category 水电 that the bill forms are later filled with.
        /// </summary>
        static void LoggedIn()
        {
            LoginTests.LoggedIn();
            LoginTests.BargainerAndAccount();
            string e = "";
            // Because of &&, a failing first Add skips the second, and e holds the first error as
            // the assertion message.
            Assert.True(FormMain.IncomeCategory.Add("租金", "其他业务收入", "有效", "", ref e) && FormMain.PayoutCategory.Add("水电", "管理费用", "有效", "", ref e), e);
        }

        /// <summary>
        /// Returns an account's current balance from a freshly requested money account balance
        /// list.
        /// </summary>
        static decimal Balance(string account)
        {
            string e = "";
            // The flag is cleared so the list is not taken as already loaded from an earlier read,
            // and the figure reflects the bills saved since then.
            FormMain.Account.BalanceListLoaded = false;
            Assert.True(FormMain.Account.GetMoneyAccountBalanceList(ref e), e);
            // Takes the first row whose 账户名称 matches; an account missing from the list makes [0]
            // throw and fails the test.
            return Convert.ToDecimal(FormMain.Account.AccountBalanceListDS.Tables[0].Select("账户名称='" + account + "'")[0]["余额"]);
        }

        // What 华联商行 owes (receivable) and is owed (due).
        static decimal[] Debts()
        {
            string e = "";
            // The receivable is asked for directly, while the due has to be read from the reloaded
            // due balance list.
            decimal receivable = FormMain.ReceivableIncome.GetReceivableIncomeBalance("华联商行", ref e);
            FormMain.DuePayout.BalanceListLoaded = false;
            Assert.True(FormMain.DuePayout.GetDuePayoutBalanceList(ref e), e);
            // Returns {receivable, due} in that order, matching the decimal arrays the tests
            // compare against.
            return new[] { receivable, Convert.ToDecimal(FormMain.DuePayout.DuePayoutBalanceListDS.Tables[0].Select("供货商简称='华联商行'")[0]["余额"]) };
        }

        /// <summary>
        /// Resolves the input form type by the convention
        /// WindowsApplicationMain.{family}.FormInput{family} in the list form's assembly; an empty
        /// id with row -1 opens a new bill, and an id with a grid row index reopens one.
        /// </summary>
        static Form Input(Form list, string family, string id, int row)
        {
            Type t = list.GetType().Assembly.GetType("WindowsApplicationMain." + family + ".FormInput" + family);
            // The Amortize input form takes only (list, id), while every other family also takes
            // the row; a family name with no matching type gives a null type, and Activator then
            // throws.
            Form f = (Form)(family == "Amortize" ? Activator.CreateInstance(t, list, id) : Activator.CreateInstance(t, list, id, row));
            f.Show();
            // The Activated handler is invoked by name, so the form's activation code has run
            // before the test touches its controls.
            Ui.Call(f, "FormInput" + family + "_Activated");
            return f;
        }

        /// <summary>
        /// Each row gives the menu handler, the form family, the word used in the ID control names,
        /// and the expected change to 工行, the receivable and the due after saving 30. For example,
        /// 借出资金 takes 30 out of 工行 and adds 30 to what 华联商行 owes.
        /// </summary>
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
                // Single fails if the menu opened no child of that name or more than one.
                Form list = main.MdiChildren.Single(f => f.Name == "Form" + family);
                Form input = Input(list, family, "", -1);
                string id = "";
                Assert.Empty(Ui.Run(() =>
                {
                    Ui.Call(input, "buttonNew" + idWord + "ID_Click");
                    // The generated number is captured so the saved row can be found in the list
                    // later and reopened.
                    id = Ui.Get<TextBox>(input, "textBox" + idWord + "ID").Text;
                    // Not every input form has every combo box, so a box is only filled when the
                    // form declares a private instance field of that name. EndsWith("Account")
                    // also matches comboBoxOutAccount, so both account boxes get 工行; the last
                    // branch only ever serves comboBoxPayoutCategory.
                    foreach (string box in new[] { "comboBoxBargainer", "comboBoxAccount", "comboBoxOutAccount", "comboBoxIncomeCategory", "comboBoxPayoutCategory" })
                        if (input.GetType().GetField(box, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                            Ui.Get<ComboBox>(input, box).Text = box.EndsWith("Bargainer") ? "华联商行" : box.EndsWith("Account") ? "工行" : box.EndsWith("IncomeCategory") ? "租金" : "水电";
                    // A transfer also needs a receiving account, which is why 现金 is expected to
                    // hold 30 afterwards.
                    if (family == "Virement") Ui.Get<ComboBox>(input, "comboBoxInAccount").Text = "现金";
                    Ui.Get<TextBox>(input, "textBoxMoney").Text = "30";
                }));
                // An amortized payment needs a plan before it can be saved; the callback fills 3
                // months into the plan dialog that buttonAutoNewPlan_Click opens and confirms it.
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
                // The asserts expect 工行 to hold 100 before the bill; for example, 一般付款 gives 100 +
                // (-30) = 70.
                Assert.Equal(100m + accountChange, Balance("工行"));
                if (family == "Virement") Assert.Equal(30m, Balance("现金"));
                // For example, 借入资金 leaves 工行 at 130 and a due of 30, while the receivable stays
                // at 0.
                Assert.Equal(new decimal[] { receivableChange, dueChange }, Debts());

                DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
                // After saving, the list's current row must be the new bill, with its number in
                // the first cell.
                Assert.Equal(id, grid.CurrentRow.Cells[0].Value.ToString());
                Form again = Input(list, family, id, grid.CurrentRow.Index);
                Assert.Equal(30m, decimal.Parse(Ui.Get<TextBox>(again, "textBoxMoney").Text));
                Form print = null;
                // The preview handler's name differs by family: buttonPrintPreview_Click for
                // Amortize, btPrintpreview_Click with a lowercase p for DuePayout, and
                // btPrintPreview_Click for the rest. The callback records the form that opens.
                Ui.Run(() => Ui.Call(again, family == "Amortize" ? "buttonPrintPreview_Click" : family == "DuePayout" ? "btPrintpreview_Click" : "btPrintPreview_Click"), f => (print = f) == null);
                Assert.EndsWith("Print", print.GetType().Name);
                again.Dispose();

                // The only messages allowed are ones containing 删除, i.e. the delete confirmation.
                // Afterwards the list is empty and 工行 and both debts are back where they started.
                Assert.DoesNotContain(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => !t.Contains("删除"));
                Assert.Equal(0, grid.Rows.Count);
                Assert.Equal(100m, Balance("工行"));
                Assert.Equal(new decimal[] { 0, 0 }, Debts());
            }
            finally { main.Dispose(); }
        }

        // A receipt (payment) chosen from the customers' (vendors') balance list is prefilled with
        // what is owed and, saved, clears it; a changed bill moves the books by the difference.
        [Theory]
        [InlineData("应收款收款ToolStripMenuItem_Click", "FormReceivableIncome", "FormReceivableBalanceList", "Income", 30, 0)]
        [InlineData("支付应付款ToolStripMenuItem_Click", "FormDuePayout", "FormDueBalanceList", "Payout", 0, 30)]
        public void BillFromTheBalanceListClearsWhatIsOwed(string menu, string listName, string balanceList, string idWord, int receivable, int due)
        {
            // Before the screens are opened, a 30 loan (JC1) or borrowing (JR1) with 华联商行 through
            // 工行 creates something owed. The loan leaves 工行 at 70 and the borrowing at 130, so the
            // receipt or payment of 30 brings it back to 100.
            LoggedIn();
            string e = "";
            Assert.True(FormMain.LoanMoney.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.BorrowMoney.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.True(receivable > 0 ? FormMain.LoanMoney.Add("JC1", DateTime.Today, "华联商行", 30m, "", "工行", "", "", ref e)
                : FormMain.BorrowMoney.Add("JR1", DateTime.Today, "华联商行", 30m, "", "工行", "", "", ref e), e);
            Assert.Equal(new decimal[] { receivable, due }, Debts());
            FormMain main = new FormMain();
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, menu));
                Form list = main.MdiChildren.Single(f => f.Name == listName);
                string money = null;
                // buttonCheck_Click leads through two forms. The balance list gets 华联商行's row
                // selected and confirmed, and the input form is then checked for the prefilled
                // bargainer and amount before it is numbered and saved.
                Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonCheck_Click"), f =>
                {
                    Ui.Call(f, "OnActivated", EventArgs.Empty);
                    if (f.Name == balanceList)
                    {
                        DataGridView grid = Ui.Get<DataGridView>(f, "dataGridViewList");
                        grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells[0].Value.ToString() == "华联商行").Cells[0];
                        Ui.Call(f, "buttonOK_Click");
                        return true;
                    }
                    Assert.Equal("华联商行", Ui.Get<ComboBox>(f, "comboBoxBargainer").Text);
                    money = Ui.Get<TextBox>(f, "textBoxMoney").Text;
                    Ui.Call(f, "buttonNew" + idWord + "ID_Click");
                    Ui.Get<ComboBox>(f, "comboBoxAccount").Text = "工行";
                    string check = (string)Ui.Call(f, "CheckData");
                    // If CheckData reports a problem, its text replaces money so the later parse
                    // fails. DataModified is cleared before returning false.
                    if (check != "") { money = check; Ui.Set(f, "DataModified", false); return false; }
                    Ui.Call(f, "buttonSaveClose_Click");
                    return true;
                }));
                // The prefilled amount must equal the 30 that was owed.
                Assert.Equal(30m, decimal.Parse(money));
                Assert.Equal(new decimal[] { 0, 0 }, Debts());
                Assert.Equal(100m, Balance("工行"));
            }
            finally { main.Dispose(); }
            // Changing the receipt from 30 to 20 moves the books by the difference: the receivable
            // goes from 0 to 30 - 20 = 10, and 工行 goes from 100 to 90.
            if (receivable > 0)
            {
                // The first row of the receipt list is taken to be the receipt just saved.
                DataRow receipt = FormMain.ReceivableIncome.ReceivableIncomeListDS.Tables[0].Rows[0];
                Assert.True(FormMain.ReceivableIncome.Update(receipt["应收账款收款单编号"].ToString(), DateTime.Today, "华联商行", 20m, "", "工行", "", ref e), e);
                Assert.Equal(new decimal[] { 10, 0 }, Debts());
                Assert.Equal(90m, Balance("工行"));
            }
        }

        // The input checks refuse an empty amount and a number already used; the server refuses a
        // second bill under one number; a plan leaves its odd cents to the last month.
        [Fact]
        public void BillChecksRefuseAndPlanSpreadsTheCents()
        {
            LoggedIn();
            string e = "";
            Assert.True(FormMain.LoanMoney.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.LoanMoney.Add("JC1", DateTime.Today, "华联商行", 30m, "", "工行", "", "", ref e), e);
            // A second Add under JC1 must fail with 已经存在 and leave 工行 at the 70 left by the first
            // loan.
            Assert.False(FormMain.LoanMoney.Add("JC1", DateTime.Today, "华联商行", 5m, "", "工行", "", "", ref e));
            Assert.Contains("已经存在", e);
            Assert.Equal(70m, Balance("工行"));
            FormMain main = new FormMain();
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, "借出资金ToolStripMenuItem1_Click"));
                Form input = Input(main.MdiChildren.Single(f => f.Name == "FormLoanMoney"), "LoanMoney", "", -1);
                Ui.Get<TextBox>(input, "textBoxLoanMoneyID").Text = "JC1";
                Ui.Get<TextBox>(input, "textBoxMoney").Text = "";
                // An empty amount under a used number yields one message naming both problems.
                string text = Ui.Run(() => Ui.Call(input, "buttonSaveClose_Click")).Single();
                Assert.Contains("“JC1” 已经存在", text);
                Assert.Contains("金额", text);
                input.Dispose();
            }
            finally { main.Dispose(); }

            // e is reset because the refused Add left text in it, and later assertion messages
            // should show only new errors.
            e = "";
            Assert.True(FormMain.Amortize.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.Amortize.Add("TX1", new DateTime(2026, 1, 31), "", "水电", "管理费用", 100m, "", "工行", "", "", ref e), e);
            // A plan of 0 months is refused.
            Assert.False(FormMain.Amortize.AutoInsertPlan("TX1", new DateTime(2026, 1, 31), 0, "", "工行", "水电", "管理费用", 100m, "", ref e));
            e = "";
            // 100 over 3 months gives 33.33 twice, and the last month takes the remainder, 100 -
            // 66.66 = 33.34.
            Assert.True(FormMain.Amortize.AutoInsertPlan("TX1", new DateTime(2026, 1, 31), 3, "", "工行", "水电", "管理费用", 100m, "", ref e), e);
            // A separate detail object is initialised with the server address, the user info and
            // TX1 to read the plan rows back.
            var plan = new ClassLibraryOperation.Amortize.ClassAmortizeDetail();
            plan.Init(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, "TX1");
            Assert.True(plan.Load(ref e), e);
            Assert.Equal(new[] { "2026-01-31 33.33", "2026-02-28 33.33", "2026-03-31 33.34" }, plan.AmortizeDetailListDS.Tables[0].Rows.Cast<DataRow>()
                .Select(r => Convert.ToDateTime(r["付款日期"]).ToString("yyyy-MM-dd") + " " + Convert.ToDecimal(r["付款金额"]).ToString("0.00")));
            // 工行 went from 70 after the loan to 70 - 100 = -30 after the amortized payment.
            Assert.Equal(-30m, Balance("工行"));
        }

        // After 保存并新增, the next amortized payment typed with the number just saved is refused,
        // and the saved one keeps its amount.
        [Fact]
        public void AmortizeNumberJustSavedIsRefusedForTheNext()
        {
            LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, "摊销付款ToolStripMenuItem_Click"));
                Form input = Input(main.MdiChildren.Single(f => f.Name == "FormAmortize"), "Amortize", "", -1);
                string id = "";
                // The same bargainer, account and category are typed for both the first bill and
                // the retyped one.
                Action fill = () =>
                {
                    Ui.Get<ComboBox>(input, "comboBoxBargainer").Text = "华联商行";
                    Ui.Get<ComboBox>(input, "comboBoxAccount").Text = "工行";
                    Ui.Get<ComboBox>(input, "comboBoxPayoutCategory").Text = "水电";
                };
                Assert.Empty(Ui.Run(() =>
                {
                    Ui.Call(input, "buttonNewAmortizeID_Click");
                    id = Ui.Get<TextBox>(input, "textBoxAmortizeID").Text;
                    fill();
                    Ui.Get<TextBox>(input, "textBoxMoney").Text = "30";
                }));
                Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonAutoNewPlan_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxMonthes").Text = "3";
                    Ui.Call(f, "buttonOK_Click");
                    return true;
                }));
                Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveNew_Click")));
                // 保存并新增 must move the form to a fresh number.
                Assert.NotEqual(id, Ui.Get<TextBox>(input, "textBoxAmortizeID").Text);

                Ui.Get<TextBox>(input, "textBoxAmortizeID").Text = id;
                fill();
                Ui.Get<TextBox>(input, "textBoxMoney").Text = "50";
                Assert.Contains(Ui.Run(() => Ui.Call(input, "buttonSaveClose_Click")), t => t.Contains("“" + id + "” 已经存在"));
                input.Dispose();
                string e = "";
                // The list is marked unloaded and reloaded for today through tomorrow before the
                // saved bill is looked up.
                FormMain.Amortize.Loaded = false;
                Assert.True(FormMain.Amortize.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
                // Exactly one bill must exist under the number, still at 30 rather than the
                // refused 50.
                Assert.Equal(30m, Convert.ToDecimal(FormMain.Amortize.AmortizeListDS.Tables[0].Select("摊销付款单编号='" + id + "'").Single()["付款金额"]));
            }
            finally { main.Dispose(); }
        }

        // A payment found in the find panel is deleted without the program's 准备数据失败 message when
        // the same find is run again after 刷新 reloaded the list for other dates.
        [Fact]
        public void AmortizeFoundAgainAfterARefreshIsDeleted()
        {
            LoggedIn();
            string e = "";
            DateTime old = DateTime.Today.AddDays(-60);
            // TY1 is dated 60 days back, outside the list's last-7-days range, so only a find
            // starting 90 days back reaches it.
            Assert.True(FormMain.Amortize.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.Amortize.Add("TY1", old, "华联商行", "水电", "管理费用", 30m, "", "工行", "", "", ref e), e);
            FormMain main = new FormMain();
            main.Show();
            try
            {
                Ui.Run(() => Ui.Call(main, "摊销付款ToolStripMenuItem_Click"));
                Form list = main.MdiChildren.Single(f => f.Name == "FormAmortize");
                Ui.Get<DateTimePicker>(list, "dateTimePickerFrom").Value = DateTime.Today.AddDays(-7);
                Ui.Get<DateTimePicker>(list, "dateTimePickerTo").Value = DateTime.Today;
                DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
                // Opens the find panel, finds over the wide range, expects TY1 as the only row,
                // then presses buttonOpenFind_Click again.
                Action find = () =>
                {
                    Ui.Call(list, "buttonOpenFind_Click");
                    Ui.Get<DateTimePicker>(list, "dateTimePickerFindFrom").Value = old.AddDays(-30);
                    Ui.Get<DateTimePicker>(list, "dateTimePickerFindTo").Value = DateTime.Today;
                    Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonFind_Click")));
                    Assert.Equal("TY1", grid.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value.ToString());
                    Ui.Call(list, "buttonOpenFind_Click");
                };
                find();
                // The refresh reloads the list for its own 7-day range between the two finds.
                Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonRefreshAmortizeList_Click")));
                find();
                Ui.Call(list, "SelectRow", "TY1");
                // The only message must start with 是否删除, the confirmation, and the payment must be
                // gone from the server afterwards.
                Assert.Equal(new[] { "是否删除" }, Ui.Run(() => Ui.Call(list, "buttonDelete_Click")).Select(t => t.Substring(0, 4)));
                Assert.False(FormMain.Amortize.AmortizeIDExist("TY1", ref e), e);
            }
            finally { main.Dispose(); }
        }
    }
}
