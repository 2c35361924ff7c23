/*
 * Checks the money reports and the stock ledger against one fixed set of bills. Setup enters the
 * bills through the program's own classes, then builds FormMain and runs its load handler. Each
 * test opens a report screen through a FormMain menu handler, sets a one-day window with Dates and
 * presses 查看 through Ui.Run, which returns any messages the screen shows. Rows flattens the table
 * the report is bound to into one string, so whole reports can be compared. Drills then follow
 * report links into bills and read their tables or parameters.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // The money reports (经营状况流水账, 现金流/净利润汇总表, 资金账户汇总/明细, 应收应付汇总/明细/对账单) and the stock ledger
    // (库存账明细表), computed from bills entered through the program's classes.
    [Collection("ui")]
    public class ReportsFlowTests
    {
        /// <summary>
        /// Set by every Setup call so the tests can drill into these bill numbers; Setup reassigns
        /// them each time.
        /// </summary>
        static string purchase, sale, receipt;

        // A fresh merchant: bargainer 华联商行, account 工行 (opened with 100), warehouse 总仓, goods 可乐; then today
        // 10 可乐 bought at 2 (20, 15 paid from 工行), 4 sold at 3 (12, 10 received in 现金), 2 received from 华联商行
        // into 工行 and 30 lent to it from 工行. Returns the FormMain the reports open from.
        static FormMain Setup()
        {
            LoginTests.LoggedIn();
            LoginTests.BargainerAndAccount();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            string cola = LoginTests.Cola(3m, null, "饮料");
            purchase = LoginTests.Purchase(DateTime.Today, "进货", "华联商行", "管理员", 15, "工行", new object[] { cola, "可乐", 2m, 10m });
            sale = LoginTests.Sale("销售", "华联商行", "总仓", "管理员", 10, "现金", new object[] { cola, "可乐", 3m, 4m, 3m });
            // The receipts are loaded for today before a new number is asked for and the receipt
            // is added.
            Assert.True(FormMain.ReceivableIncome.Load(DateTime.Today, DateTime.Today, ref e), e);
            receipt = FormMain.ReceivableIncome.GetNewReceivableIncomeID(ref e);
            Assert.True(FormMain.ReceivableIncome.Add(receipt, DateTime.Today, "华联商行", 2m, "", "工行", "管理员", ref e), e);
            // && stops Add from running when Load fails, and e then carries the message the assert
            // shows.
            Assert.True(FormMain.LoanMoney.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.LoanMoney.Add("JC1", DateTime.Today, "华联商行", 30m, "", "工行", "", "", ref e), e);
            // FormMain is built only after all bills exist. Its load handler is invoked directly
            // because no window is ever shown.
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        static Form Open(FormMain main, string handler, string name)
        {
            Ui.Call(main, handler);
            // Finds the MDI child the handler opened by its Name. Tests use this to check that two
            // menu items reuse one instance.
            return main.MdiChildren.First(f => f.Name == name);
        }

        static string Rows(DataTable t, params string[] columns)
        {
            // Rows are joined by "," and columns by " ". DBNull prints as "-", and decimals or
            // doubles print with "0.##", so 12.00 gives "12" and 2.50 gives "2.5".
            return string.Join(",", t.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c] is DBNull ? "-" : r[c] is decimal || r[c] is double ? Convert.ToDecimal(r[c]).ToString("0.##") : r[c].ToString()))));
        }

        static void Dates(Form form)
        {
            // Yesterday through today, which covers every bill Setup enters today.
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today.AddDays(-1);
            Ui.Get<DateTimePicker>(form, "DTTo").Value = DateTime.Today;
        }

        // 经营状况流水账 → 查看: one row per bill after the opening balances, each carrying the stock, money and bargainer balances;
        // a bill drills to its sales bill; a start after the end is refused.
        [Fact]
        public void BusinessFlowCarriesTheBalancesBillByBill()
        {
            FormMain main = Setup();
            Form form = Open(main, "经营状况流水账ToolStripMenuItem_Click", "FormBusinessFlow");
            Ui.Call(form, "FormBusinessFlow_Load", null, EventArgs.Empty);
            Dates(form);
            // An empty list means the preview showed no message box.
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            DataTable t = Ui.Get<DataSet>(form, "showDS").Tables[0];
            // Trace from the opening 100: the loan leaves 70 and 30 owed. The purchase adds stock
            // 20, pays 15 (55) and owes 5 (25). The sale takes out stock at cost 4×2 (12),
            // receives 10 (65) and adds 2 unpaid (27). The receipt brings money to 67 and the
            // balance to 25.
            Assert.Equal("期初余额 0 100 0,资金借出 0 70 30,进货 20 55 25,销售 12 65 27,收应收款 12 67 25",
                Rows(t, "业务类型", "库存金额余额", "资金账户余额", "往来款余额"));
            // Drill follows the 单号 link of the named row and returns the report it opens.
            LocalReport bill = Ui.Drill(form, "单号", sale, "销售");
            Assert.Equal("可乐 4 12", Rows((DataTable)bill.DataSources[0].Value, "商品名称", "销售数量", "金额"));
            Assert.Equal("可乐 10 20", Rows((DataTable)Ui.Drill(form, "单号", purchase, "进货").DataSources[0].Value, "商品名称", "进货数量", "金额"));
            LocalReport skd = Ui.Drill(form, "单号", receipt, "收应收款");
            Assert.Equal(2m, decimal.Parse(skd.GetParameters().First(p => p.Name == "金额").Values[0]));
            Assert.Equal("", skd.GetParameters().First(p => p.Name == "摘要").Values[0]);
            Assert.Equal(30m, decimal.Parse(Ui.Drill(form, "单号", "JC1", "资金借出").GetParameters().First(p => p.Name == "金额").Values[0]));
            // A start two days ahead of the end must be refused before any data is read.
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today.AddDays(2);
            Assert.Equal(new[] { "结束日期不应该小于起始日期！" }, Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            main.Close();
        }

        // 资金账户汇总表 opens 现金流汇总表: money in and out by business type with the opening and closing money; it drills
        // to the summary of every account (全部账户), to one account's bills with the running balance, to a loan bill, and
        // to the bills behind one line.
        [Fact]
        public void CapitalFlowDrillsToTheAccounts()
        {
            FormMain main = Setup();
            Form form = Open(main, "资金账户汇总表ToolStripMenuItem_Click", "FormCapitalFlowSummary");
            Assert.Same(form, Open(main, "资金账户明细表ToolStripMenuItem_Click", "FormCapitalFlowSummary"));
            Ui.Call(form, "FormCapitalFlowSummary_Load", null, EventArgs.Empty);
            // Activation fills the account list, and it defaults to 全部账户.
            Assert.Empty(Ui.Run(() => Ui.Call(form, "FormCapitalFlowSummary_Activated", null, EventArgs.Empty)));
            Assert.Equal("全部账户", Ui.Get<ComboBox>(form, "comboBoxAccount").Text);
            Dates(form);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal("收入 收未收售货款 2,收入 销售 10,支出 借出资金 30,支出 进货 15", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], "分类", "一级分类", "金额"));
            // The closing 67 is 100 + 2 + 10 − 30 − 15, read from the viewer's report parameters.
            Assert.Equal("100 67", string.Join(" ", new[] { "期初金额", "期末金额" }.Select(n => form.Controls.OfType<ReportViewer>().First().LocalReport.GetParameters().First(p => p.Name == n).Values[0])));
            // The 10 from the sale went to 现金. 工行 paid out 45, the loan 30 plus the purchase 15,
            // and ends at 100 + 2 − 45 = 57.
            Assert.Equal("现金 0 10 0 10,工行 100 2 45 57", Rows((DataTable)Ui.Drill(form, "账户名称", "全部账户").DataSources[0].Value, "账户名称", "期初金额", "收入金额", "支出金额", "期末金额"));
            // The running balance of 工行 goes 100, 70, 55, 57. Each " - " is part of the business
            // type text, not a null.
            Assert.Equal("期初余额 100,付借出资金 - 借出资金 70,付货款 - 进货货款 55,收应收货款 - 销售收入 57",
                Rows((DataTable)Ui.Drill(form, "账户名称", "工行").DataSources[0].Value, "业务类型", "余额"));
            Assert.Equal(30m, decimal.Parse(Ui.Drill(form, "单号", "JC1", "付借出资金 - 借出资金").GetParameters().First(p => p.Name == "金额").Values[0]));
            Assert.Equal(sale + " 10", Rows((DataTable)Ui.Drill(form, "分类信息", "收入", "销售", "").DataSources[0].Value, "单号", "收入金额"));
            // With 工行 chosen, the 销售 line drops out because that money went to 现金.
            Ui.Get<ComboBox>(form, "comboBoxAccount").SelectedItem = "工行";
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal("收入 收未收售货款 2,支出 借出资金 30,支出 进货 15", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], "分类", "一级分类", "金额"));
            main.Close();
        }

        // 净利润汇总表 → 查看: sales less their cost at the average purchase price gives the net profit.
        [Fact]
        public void ProfitIsSalesLessTheirCost()
        {
            FormMain main = Setup();
            Form form = Open(main, "净利润汇总表ToolStripMenuItem_Click", "FormCapitalProfitSummary");
            Ui.Call(form, "FormCapitalProfitSummary_Load", null, EventArgs.Empty);
            Dates(form);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            // Cost is 4 sold × 2 bought = 8, so profit is 12 − 8 = 4. The profit row's 二级分类 is an
            // empty string, not DBNull, which gives the leading space.
            Assert.Equal("销售收入 12,销售成本 8, 4", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], "二级分类", "金额"));
            main.Close();
        }

        // 库存账明细表 (its menu item, and 库存账汇总表, the same screen): one goods' moves with the running stock and its value (at cost); a line drills to
        // its purchase bill; without a goods chosen the program asks for one.
        [Fact]
        public void StockLedgerFollowsTheGoods()
        {
            FormMain main = Setup();
            // Clicking the real menu item runs its own handler. Single then proves only one ledger
            // window was opened.
            ToolStripMenuItem item = Ui.Get<ToolStripMenuItem>(main, "库存账明细表ToolStripMenuItem1");
            Assert.Equal("库存账明细表", item.Text);
            item.PerformClick();
            Form form = main.MdiChildren.Single(f => f.Name == "FormMerchandiseStorageDetail");
            Assert.Same(form, Open(main, "库存账汇总表ToolStripMenuItem_Click", "FormMerchandiseStorageDetail"));
            Ui.Call(form, "FormMerchandiseStorageDetail_Load", null, EventArgs.Empty);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "FormMerchandiseStorageDetail_Activated", null, EventArgs.Empty)));
            Dates(form);
            // With no goods chosen, the preview only shows the prompt.
            Assert.Equal(new[] { "请先选择或输入要查看库存明细账的商品" }, Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            // Sets both the hidden merchandise ID and the name box, as choosing the goods would,
            // using the ID last chosen in MerchandiseInfo.
            Ui.Set(form, "operatingMerchandiseID", FormMain.MerchandiseInfo.ChoosedMerchandiseID);
            Ui.Get<TextBox>(form, "textBoxMerchandiseShortName").Text = "可乐";
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            // After the sale, the stock is 10 − 4 = 6 and its value at cost is 20 − 4×2 = 12.
            Assert.Equal("期初结存 0 0,进货入库 10 20,销售出库 6 12", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], "业务类型", "结存数量", "结存金额"));
            LocalReport bill = Ui.Drill(form, "单号", purchase, "进货入库");
            Assert.Equal("可乐 10 20", Rows((DataTable)bill.DataSources[0].Value, "商品名称", "进货数量", "金额"));
            bill = Ui.Drill(form, "单号", sale, "销售出库");
            Assert.Equal("可乐 4 12", Rows((DataTable)bill.DataSources[0].Value, "商品名称", "销售数量", "金额"));
            // 10折 is the Chinese notation for full price, which matches the sale at 3.
            Assert.Equal("商品总折扣：10折", bill.GetParameters().First(p => p.Name == "折扣信息").Values[0]);
            main.Close();
        }

        // 应收应付汇总表 → 查看: each bargainer's receivable and due, all of it or the goods money only; a bargainer drills to its
        // entries. 应收应付明细表 lists the same entries, 应收应付对账单 the statement.
        [Fact]
        public void ReceivableAndDueByBargainer()
        {
            FormMain main = Setup();
            Form form = Open(main, "应收应付汇总表ToolStripMenuItem_Click", "FrmAccountReceivableDuePayoutSummary");
            Ui.Call(form, "FrmAccountReceivableSummary_Load", null, EventArgs.Empty);
            Dates(form);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            string[] columns = { "往来单位名称", "应收金额", "收款金额", "期末应收款", "应付金额", "期末应付款", "应收应付款余额" };
            // 应收 32 is the 30 lent plus the 2 unpaid on the sale, and 2 was received. 应付 5 is 20 −
            // 15. The balance is 30 − 5 = 25.
            Assert.Equal("华联商行 32 2 30 5 5 25", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], columns));
            // Ticking the box refreshes the table with no press of 查看. The 30 loan drops out,
            // which leaves 2 − 2 − 5 = −5.
            Ui.Get<CheckBox>(form, "checkBoxNoneZJCJ").Checked = true;
            Assert.Equal("华联商行 2 2 0 5 5 -5", Rows(Ui.Get<DataSet>(form, "showDS").Tables[0], columns));
            // With the loan still left out: −5 after the purchase, −3 after the unpaid 2, and −5
            // again after the receipt of 2.
            string entries = "期初余额 0,欠供货商货款 -5,客户欠货款 -3,收应收货款 -5,期末余额 -5";
            Assert.Equal(entries, Rows((DataTable)Ui.Drill(form, "往来单位名称", "华联商行").DataSources[0].Value, "业务类型", "应收应付款余额"));
            // The statement opens from the summary and is kept in frmDZD. It gives the same
            // entries as the drill, and btPreviewMyClick is public, so it is called directly.
            Ui.Call(form, "btViewDZD_Click", null, EventArgs.Empty);
            var statement = Ui.Get<WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmAccountReceivableDuePayoutBook>(form, "frmDZD");
            Ui.Run(() => Ui.Call(statement, "FrmAccountReceivableDuePayoutBook_Activated", null, EventArgs.Empty));
            Assert.Empty(Ui.Run(() => statement.btPreviewMyClick()));
            Assert.Equal(entries, Rows(Ui.Get<DataSet>(statement, "dataSetAccountReceivableDuePayoutBook").Tables[0], "业务类型", "余额"));
            statement.Close();
            // Closing the statement leaves the summary's drill working.
            Assert.Equal("可乐 10 20", Rows((DataTable)Ui.Drill(form, "单号", purchase, "欠供货商货款").DataSources[0].Value, "商品名称", "进货数量", "金额"));
            Form book = Open(main, "应收应付对账单ToolStripMenuItem_Click", "FrmAccountReceivableDuePayoutBook");
            Ui.Run(() => Ui.Call(book, "FrmAccountReceivableDuePayoutBook_Activated", null, EventArgs.Empty));
            Dates(book);
            Assert.Empty(Ui.Run(() => Ui.Call(book, "btPreview_Click", null, EventArgs.Empty)));
            // Opened from the menu, the statement includes the loan: 30, then 25, 27 and 25.
            Assert.Equal("期初余额 0,付借出资金 30,欠供货商货款 25,客户欠货款 27,收应收货款 25,期末余额 25",
                Rows(Ui.Get<DataSet>(book, "dataSetAccountReceivableDuePayoutBook").Tables[0], "业务类型", "余额"));
            Form detail = Open(main, "应收应付明细表ToolStripMenuItem_Click", "FrmAccountReceivableDuePayoutDetail");
            Dates(detail);
            Assert.Empty(Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal("期初余额 0,付借出资金 30,欠供货商货款 25,客户欠货款 27,收应收货款 25,期末余额 25",
                Rows(Ui.Get<DataSet>(detail, "showDS").Tables[0], "业务类型", "应收应付款余额"));
            // The detail screen refuses a reversed range with the same message as 经营状况流水账.
            Ui.Get<DateTimePicker>(detail, "DTFrom").Value = DateTime.Today.AddDays(2);
            Assert.Equal(new[] { "结束日期不应该小于起始日期！" }, Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
            main.Close();
        }
    }
}
