using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation;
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
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            Assert.True(FormMain.Bargainer.Add("华联商行", "是", "是", "是", "是", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "HLSH", "王五", "", "", "", "010-1", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行账户", DateTime.Today, 100m, "工商银行", "", "", "", "", 100m, ref e), e);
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
    }
}
