using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // The money books and summaries, computed from bills entered through the program's classes.
    [Collection("ui")]
    public class ReportsBooksTests
    {
        // A fresh merchant with the bargainer 华联商行 (vendor, customer, money and goods dealings), the account 工行
        // (opening 100), income category 租金 and payout category 水电; today's bills: income 30 (租金, 华联商行, 工行),
        // income 20 (租金, no bargainer, 现金), payout 15 (水电, 华联商行, 工行), transfer 10 工行 → 现金.
        static void Setup()
        {
            LoginTests.LoggedIn();
            LoginTests.BargainerAndAccount();
            string e = "";
            Assert.True(FormMain.IncomeCategory.Add("租金", "其他业务收入", "有效", "", ref e) && FormMain.PayoutCategory.Add("水电", "管理费用", "有效", "", ref e), e);
            var income = FormMain.OtherIncome;
            Assert.True(income.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.True(income.Add(income.GetNewIncomeID(ref e), DateTime.Now, "", "华联商行", "租金", "其他业务收入", 30m, "", "工行", "管理员", "", ref e), e);
            Assert.True(income.Add(income.GetNewIncomeID(ref e), DateTime.Now, "", "", "租金", "其他业务收入", 20m, "", "现金", "管理员", "", ref e), e);
            var payout = FormMain.OtherPayout;
            Assert.True(payout.Load(DateTime.Today, DateTime.Today, ref e) && payout.Add(payout.GetNewPayoutID(ref e), DateTime.Now, "", "华联商行", "水电", "管理费用", 15m, "", "工行", "管理员", "", ref e), e);
            var virement = FormMain.Virement;
            Assert.True(virement.Load(DateTime.Today, DateTime.Today, ref e) && virement.Add(virement.GetNewVirementID(ref e), DateTime.Now, "现金", "工行", 10m, "", "管理员", "", ref e), e);
        }

        static Form Open(string handler, string name)
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, handler, null, EventArgs.Empty);
            return main.MdiChildren.First(f => f.Name == name);
        }

        // Opens the screen as FormMain does (with its Load), lets choose set its filters, presses 查看 and gives the
        // report's rows, each as the values of the columns joined by spaces.
        static string[] View(string handler, string name, string columns, Action<Form> choose = null)
        {
            Form form = Open(handler, name);
            if (form.GetType().GetMethod(name + "_Load", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                Ui.Call(form, name + "_Load", null, EventArgs.Empty);
            if (choose != null) choose(form);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            return Rows(Ui.Get<DataSet>(form, "DS").Tables[0], columns);
        }

        static string[] Rows(DataTable table, string columns)
        {
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Split(' ').Select(c => r[c] is string || r[c] is DBNull ? r[c].ToString() : Convert.ToDecimal(r[c]).ToString("0.##")))).ToArray();
        }

        // 收入/支出汇总, 根据资金账户/交款(收款)单位/收入(支出)分类查看 → 查看: the bills' count and sum per group.
        [Theory]
        [InlineData("根据资金账户查看ToolStripMenuItem1_Click", "FormIncomeByAccount", "工行 1 30|现金 1 20")]
        [InlineData("根据交款单位查看ToolStripMenuItem_Click", "FormIncomeByBargainer", " 1 20|华联商行 1 30")]
        [InlineData("根据收入分类查看ToolStripMenuItem_Click", "FormIncomeByCategory", "租金 2 50")]
        [InlineData("根据资金账户查看ToolStripMenuItem_Click", "FormPayoutByAccount", "工行 1 15")]
        [InlineData("根据收款单位查看ToolStripMenuItem_Click", "FormPayoutByBargainer", "华联商行 1 15")]
        [InlineData("根据支出分类查看ToolStripMenuItem_Click", "FormPayoutByCategory", "水电 1 15")]
        public void IncomeAndPayoutSummedPerGroup(string handler, string name, string rows)
        {
            Setup();
            Assert.Equal(rows.Split('|'), View(handler, name, name.Contains("Account") ? "资金账户 笔数 金额" : name.Contains("Bargainer") ? "往来单位 笔数 金额" : "分类 笔数 金额"));
        }

        // A group drills to its bills; an amortized payout counts as paid once, with its bill.
        [Fact]
        public void PayoutGroupDrillsToItsBills()
        {
            Setup();
            string e = "";
            var amortize = FormMain.Amortize;
            Assert.True(amortize.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.True(amortize.Add(amortize.GetNewAmortizeID(ref e), DateTime.Now, "华联商行", "水电", "管理费用", 60m, "", "工行", "管理员", "", ref e), e);
            Form form = Open("根据收款单位查看ToolStripMenuItem_Click", "FormPayoutByBargainer");
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "华联商行 2 75" }, Rows(Ui.Get<DataSet>(form, "DS").Tables[0], "往来单位 笔数 金额"));
            LocalReport report = new LocalReport();
            report.SetParameters(new[] { new ReportParameter("往来单位", "华联商行") });
            Ui.Call(form, "reportViewer_Drillthrough", null, new DrillthroughEventArgs(report));
            Assert.Equal(new[] { "其他付款单 15", "摊销付款单 60" }, ((DataTable)report.DataSources[0].Value).Rows.Cast<DataRow>().OrderBy(r => r["业务分类"]).Select(r => r["业务分类"] + " " + Convert.ToDecimal(r["金额"]).ToString("0")));
        }

        // 资金收支汇总 → 查看: in and out per kind of bill, the transfer left out; a start after the end is refused.
        [Fact]
        public void IncomePayoutSummaryPerKindOfBill()
        {
            Setup();
            Assert.Equal(new[] { "其他付款单 1 0 15 -15", "其他收款单 2 50 0 50" }, View("资金收支汇总ToolStripMenuItem_Click", "FormIncomePayoutSummary", "业务分类 笔数 收入金额 支出金额 净额"));
            Form form = Open("资金收支汇总ToolStripMenuItem_Click", "FormIncomePayoutSummary");
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(1);
            Assert.Equal(new[] { "结束日期应该大于等于起始日期，请重新输入。" }, Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(-3);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(-1);
            Assert.Equal(new[] { "没有满足条件的数据。" }, Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
        }

        // 资金账户明细账 → 工行 → 查看: the opening balance, then each sum in or out with the balance after it.
        [Fact]
        public void MoneyAccountBookRunsTheBalance()
        {
            Setup();
            Assert.Equal(new[] { "期初余额 0 0 100", "其他收款单 30 0 130", "其他付款单 0 15 115", "转账单 0 10 105" },
                View("资金账户明细账ToolStripMenuItem_Click", "FormMoneyAccountBook", "业务分类 收入 支出 余额", f => Ui.Get<ComboBox>(f, "comboBoxAccount").SelectedItem = "工行"));
        }
    
        // Money borrowed from 华联商行 50, lent to it 20, borrowed money returned 10.
        static void MoneyDealings()
        {
            string e = "";
            var borrow = FormMain.BorrowMoney;
            Assert.True(borrow.Load(DateTime.Today, DateTime.Today, ref e) && borrow.Add(borrow.GetNewBorrowMoneyID(ref e), DateTime.Now, "华联商行", 50m, "", "工行", "管理员", "", ref e), e);
            var loan = FormMain.LoanMoney;
            Assert.True(loan.Load(DateTime.Today, DateTime.Today, ref e) && loan.Add(loan.GetNewLoanMoneyID(ref e), DateTime.Now, "华联商行", 20m, "", "工行", "管理员", "", ref e), e);
            var back = FormMain.ReturnBorrowMoney;
            Assert.True(back.Load(DateTime.Today, DateTime.Today, ref e) && back.Add(back.GetNewReturnBorrowMoneyID(ref e), DateTime.Now, "华联商行", 10m, "", "工行", "管理员", "", ref e), e);
        }

        // 资金往来明细账 → 华联商行 → 查看: each borrow, loan and return with what we owe after it.
        [Fact]
        public void MoneyBLBookRunsWhatWeOwe()
        {
            Setup();
            MoneyDealings();
            Assert.Equal(new[] { "期初余额 0 0 0", "借入资金单 50 0 50", "借出资金单 0 20 30", "借入资金归还单 0 10 20" },
                View("资金往来明细账ToolStripMenuItem_Click", "FormMoneyBLBook", "业务分类 收入 支出 余额", f => Ui.Get<ComboBox>(f, "comboBoxBargainer").SelectedItem = "华联商行"));
        }

        // 债务汇总 → 查看: what 华联商行 owes us and we owe it.
        [Fact]
        public void DebtSummaryPerBargainer()
        {
            Setup();
            MoneyDealings();
            Assert.Equal(new[] { "华联商行 20 40" }, View("债务汇总ToolStripMenuItem_Click", "FormDebtSummary", "往来单位名称 应收余额 应付余额"));
        }

        // 应收款明细账 → 华联商行 → 查看: a sale on credit and a receipt after the opening row, with what it owes after each.
        [Fact]
        public void ReceivableIncomeBookOfOneCustomer()
        {
            Setup();
            string e = "";
            var sell = FormMain.Sell;
            Assert.True(sell.Load(DateTime.Today, DateTime.Today, ref e) && sell.Add(sell.GetNewSellID(ref e), DateTime.Now, "销售", "华联商行", "总仓", 40m, "", 0m, "现金", "管理员", "", ref e), e);
            var receipt = FormMain.ReceivableIncome;
            Assert.True(receipt.Load(DateTime.Today, DateTime.Today, ref e) && receipt.Add(receipt.GetNewReceivableIncomeID(ref e), DateTime.Now, "华联商行", 15m, "", "工行", "管理员", ref e), e);
            Assert.Equal(new[] { "0 应收账款初始化   0", "1 销售单基本信息 40  40", "2 应收账款收款单  15 25" },
                View("toolStripMenuItem3_Click", "FormReceivableIncomeBook", "流水号 业务分类 应收金额 收款金额 余额", f => Ui.Get<ComboBox>(f, "comboBoxBuyer").SelectedItem = "华联商行"));
        }

        // 资金收入明细表 → 查看: every sum in, the transfer left out; 工行 only its own.
        [Fact]
        public void IncomeDetailOfAllOrOneAccount()
        {
            Setup();
            Assert.Equal(new[] { "其他收款单 工行 30", "其他收款单 现金 20" }, View("资金收入明细表ToolStripMenuItem_Click", "FormShouRuMingXi", "业务分类 资金账户 收入金额"));
            Assert.Equal(new[] { "其他收款单 工行 30" }, View("资金收入明细表ToolStripMenuItem_Click", "FormShouRuMingXi", "业务分类 资金账户 收入金额", f => Ui.Get<ComboBox>(f, "comboBoxAccount").SelectedItem = "工行"));
        }

        // 商品往来余额 根据供货商查看 → 华联商行 → 查看: goods borrowed from it (10 可乐) and lent to it (3); no name, the program's message.
        [Fact]
        public void MerchandiseStillOutWithOneBargainer()
        {
            Setup();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            string id = LoginTests.Cola(3m, 2m, "饮料");
            var b = FormMain.MerchandiseBorrow;
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.Add(b.GetNewBorrowID(ref e), DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassLibraryOperation.MerchandiseBorrow.ClassMerchandiseBorrowDetail)b.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            var l = FormMain.MerchandiseLoan;
            Assert.True(l.Load(DateTime.Today, DateTime.Today, ref e) && l.Add(l.GetNewLoanID(ref e), DateTime.Now, "华联商行", 6m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassLibraryOperation.MerchandiseLoan.ClassMerchandiseLoanDetail)l.LoanDetail[0]).Add(1, id, "可乐", "瓶", 2m, 3m, 6m, "总仓", "尚未归还", 0, ref e), e);
            Form form = Open("根据供货商查看ToolStripMenuItem1_Click", "FormMerchandiseBLBalanceList");
            Assert.Equal(new[] { "“往来单位”不能为空，请输入或选择往来单位。" }, Ui.Run(() => Ui.Call(form, "buttonFind_Click", null, EventArgs.Empty)));
            Ui.Get<ComboBox>(form, "comboBoxBargainer").Text = "华联商行";
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonFind_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "可乐 瓶 10" }, Rows((DataTable)Ui.Get<DataGridView>(form, "dataGridViewBorrow").DataSource, "商品名称 计量单位 数量余额"));
            Assert.Equal(new[] { "可乐 瓶 3" }, Rows((DataTable)Ui.Get<DataGridView>(form, "dataGridViewLoan").DataSource, "商品名称 计量单位 数量余额"));
        }
    
        // 各账户资金汇总 → 查看: each account's opening balance, what came in and went out, and its balance now.
        [Fact]
        public void AccountBalanceSummaryPerAccount()
        {
            Setup();
            Form form = Open("各账户资金汇总ToolStripMenuItem_Click", "FormAccountBalanceSummary");
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonPrint_Click", null, EventArgs.Empty)));
            var report = (CrystalDecisions.CrystalReports.Engine.ReportDocument)Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1").ReportSource;
            Assert.IsType<WindowsApplicationMain.Report.Rpt.ReportAccountBalanceSummary>(report);
            Assert.Equal(new[] { "现金 0 30 0 30", "工行 100 30 25 105" }, Rows(Ui.Get<DataTable>(report, "Table"), "账户名称 开户余额 收入合计 支出合计 当前余额"));
        }
    }
}
