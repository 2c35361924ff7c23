using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // 销售单列表, 客户销售明细表 and the sales summaries that FormMain.3 opens, from bills entered through FormMain.Sell.
    [Collection("ui")]
    public class ReportsSaleSumTests
    {
        // A fresh merchant with three bills of today: 张三 buys 可乐 2 x 3.5 (paid, by 管理员); 李四 buys 可乐 3 x 3 + 雪碧 1 x 4
        // and pays 10 of 13 (by 王五); 张三 returns 可乐 1 x 3.5 (by 管理员). Returns the main window and the bills' numbers.
        static FormMain Start(out string[] bills)
        {
            LoginTests.LoggedIn();
            string cola = LoginTests.Cola(3.5m);
            bills = new[] {
                LoginTests.Sale("销售", "张三", "总仓", "管理员", 7m, "现金", new object[] { cola, "可乐", 3.5m, 2m }),
                LoginTests.Sale("销售", "李四", "总仓", "王五", 10m, "现金", new object[] { cola, "可乐", 3m, 3m, 3.5m }, new object[] { "M2", "雪碧", 4m, 1m }),
                LoginTests.Sale("退货", "张三", "总仓", "管理员", 3.5m, "现金", new object[] { cola, "可乐", 3.5m, 1m }) };
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        static decimal Total(DataTable t, string column) { return t.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column])); }

        static Form Open(FormMain main, string handler, string name)
        {
            Ui.Call(main, handler, null, EventArgs.Empty);
            return main.MdiChildren.Single(f => f.Name == name);
        }

        static void View(Form form)
        {
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
        }

        // 销售单列表 (the menu item 销售单列表) → 查看: one row per bill, with the account it was paid into; 只显示未收单据 keeps 李四's, 只显示退货单据 the return
        // and clears the other box; 单号 drills to the bill's lines.
        [Fact]
        public void SaleBillListFiltersUnpaidBillsAndReturns()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Ui.Get<ToolStripMenuItem>(main, "销售单列表ToolStripMenuItem").PerformClick();
            Form form = main.MdiChildren.Single(f => f.Name == "FormNoPaySellPrint");
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            View(form);
            DataTable all = Ui.Get<DataSet>(form, "showDS").Tables[0];
            Assert.Equal((3, 23.5m, 20.5m), (all.Rows.Count, Total(all, "总金额"), Total(all, "收款金额")));
            Assert.All(all.Rows.Cast<DataRow>(), r => Assert.Equal("现金", r["货款收款账户"]));
            CheckBox noPay = Ui.Get<CheckBox>(form, "checkBoxOnlyNoPay"), returns = Ui.Get<CheckBox>(form, "checkBoxOnlyReturn");
            noPay.Checked = true;
            DataTable shown = Ui.Get<DataSet>(form, "tempShowDS").Tables[0];
            Assert.Equal(bills[1] + " 李四", string.Join(",", shown.Rows.Cast<DataRow>().Select(r => r["销售单编号"] + " " + r["顾客"])));
            returns.Checked = true;
            Assert.False(noPay.Checked);
            Assert.Equal(bills[2] + " 退货", string.Join(",", shown.Rows.Cast<DataRow>().Select(r => r["销售单编号"] + " " + r["业务类型"])));
            DataTable bill = (DataTable)Ui.Drill(form, "单号", bills[1]).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }

        // 销售单列表 refuses a range that ends before it starts; the filter boxes only work on the list, not in a bill.
        [Fact]
        public void SaleBillListChecksTheRangeAndTheLevel()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Form form = Open(main, "Report销售单列表ToolStripMenuItem_Click", "FormNoPaySellPrint");
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(-1);
            Assert.Contains("结束日期应该大于等于起始日期", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today;
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today;
            View(form);
            Ui.Drill(form, "单号", bills[0]);
            CheckBox noPay = Ui.Get<CheckBox>(form, "checkBoxOnlyNoPay");
            Assert.Contains("必须返回报表首层", Ui.Run(() => noPay.Checked = true).Single());
            Assert.False(noPay.Checked);
            CheckBox returns = Ui.Get<CheckBox>(form, "checkBoxOnlyReturn");
            Assert.Contains("必须返回报表首层", Ui.Run(() => returns.Checked = true).Single());
            Assert.False(returns.Checked);
            main.Close();
        }

        // 客户销售明细表 → 查看: every line of the period with its goods' category by name; 单号 drills to a bill.
        [Fact]
        public void CustomerSaleDetailListsTheLines()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Ui.Get<ToolStripMenuItem>(main, "客户销售明细表ToolStripMenuItem").PerformClick();
            Form form = main.MdiChildren.Single(f => f.Name == "FormSaleCustomerDetailPrint");
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            View(form);
            DataTable rows = Ui.Get<DataSet>(form, "dataSetSell").Tables[0];
            Assert.Equal((4, 23.5m), (rows.Rows.Count, Total(rows, "金额")));
            Assert.Equal("食品", rows.Rows[0]["商品类别"]);
            DataTable bill = (DataTable)Ui.Drill(form, "单号", bills[1]).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }

        // 客户销售明细表 says so when the customer list does not load (here: the password changed since the login).
        [Fact]
        public void CustomerSaleDetailReportsTheCustomerListFailing()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Form form = Open(main, "客户销售明细表ToolStripMenuItem_Click", "FormSaleCustomerDetailPrint");
            ClassLibraryUserInfo.ClassUserInfo user = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            user.Password = "wrong";
            Ui.Set(FormMain.Bargainer, "UserInfoString", user.GetUserInfoString());
            Ui.Set(form, "FirstActived", true);
            Assert.Contains("错误代码：0608141850。装载客户信息列表失败", Ui.Run(() => Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty)).Single());
            main.Close();
        }

        // The summaries of FormMain.3: each pair of handlers opens one window, whose 查看 shows the period's lines.
        [Fact]
        public void SummaryScreensShowThePeriodsLines()
        {
            string[] bills;
            FormMain main = Start(out bills);
            foreach (string item in new[] { "客户销售汇总及明细表,根据客户查看:FormCustomerSaleSumDetail", "商品销售汇总及明细,根据商品查看ToolStripMenuItem1:FormGoogsSaleSumDetail",
                "店铺仓库销售汇总及明细表,根据店铺仓库查看ToolStripMenuItem1:FormWarehouseSaleSum" })
            {
                string name = item.Split(':')[1];
                foreach (string handler in item.Split(':')[0].Split(','))
                    Open(main, handler.Contains("ToolStripMenuItem") ? handler + "_Click" : handler + "ToolStripMenuItem_Click", name);
                Form form = main.MdiChildren.Single(f => f.Name == name);
                View(form);
                Assert.Equal(23.5m, Total(Ui.Get<DataSet>(form, "dataSetSell").Tables[0], "金额"));
            }
            Open(main, "商品类别销售汇总表ToolStripMenuItem_Click", "FormGoodsTypeSaleSum");
            Form types = Open(main, "根据商品类别查看ToolStripMenuItem1_Click", "FormGoodsTypeSaleSum");
            Ui.Call(types, "FormStockPrint_Activated", null, EventArgs.Empty);
            View(types);
            DataTable t = ((DataSet)Ui.Get<BindingSource>(types, "商品类别进货信息BindingSource").DataSource).Tables[0];
            Assert.Equal(new[] { ":4", "01食品:19.5" }, t.Rows.Cast<DataRow>().Select(r => r["商品类别编号"] + "" + r["商品类别"] + ":" + Convert.ToDecimal(r["金额"])));
            main.Close();
        }

        // 销售毛利汇总及明细表 sums the sales by staff; 销售单毛利表 the profit by bill, opened once however often it is clicked.
        [Fact]
        public void ProfitScreensSumTheProfit()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Form form = Open(main, "销售毛利汇总及明细表ToolStripMenuItem_Click", "FormSaleProfitSumDetail");
            Ui.Call(form, "FormStockPrint_Load", null, EventArgs.Empty);
            Ui.Get<ComboBox>(form, "CB1").SelectedItem = "按员工方式汇总";
            View(form);
            DataTable sum = ((DataSet)Ui.Get<BindingSource>(form, "销售毛利汇总表BindingSource").DataSource).Tables[0];
            Assert.Equal(new[] { "王五:13", "管理员:10.5" }, sum.Rows.Cast<DataRow>().Select(r => r["条件1"] + ":" + Convert.ToDecimal(r["销售金额"])).OrderBy(s => s));
            Open(main, "销售单毛利表ToolStripMenuItem_Click", "FormSaleProfitSumDetail2");
            form = Open(main, "销售单毛利表ToolStripMenuItem_Click", "FormSaleProfitSumDetail2");
            View(form);
            DataTable perBill = Ui.Get<DataSet>(form, "dataSetSaleProfitSum").Tables[0];
            Assert.Equal(string.Join(",", bills), string.Join(",", perBill.Rows.Cast<DataRow>().Select(r => r["条件1"])));
            main.Close();
        }

        // 销售员销售汇总及明细表 → 查看: the lines by salesman; 员工 drills to 王五's bills, 单号 to a bill.
        [Fact]
        public void SalesmanSummaryDrillsToHisBills()
        {
            string[] bills;
            FormMain main = Start(out bills);
            Form form = Open(main, "销售员销售汇总及明细表ToolStripMenuItem_Click", "FormSalerSaleSumDetail");
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            View(form);
            DataTable rows = Ui.Get<DataSet>(form, "dataSetSell").Tables[0];
            Assert.Equal(new[] { "王五:13", "管理员:10.5" }, rows.Rows.Cast<DataRow>().GroupBy(r => r["收款员"].ToString()).Select(g => g.Key + ":" + g.Sum(r => Convert.ToDecimal(r["金额"]))).OrderBy(s => s));
            DataTable his = (DataTable)Ui.Drill(form, "员工", "王五").DataSources[0].Value;
            Assert.Equal(bills[1], his.Rows.Cast<DataRow>().Single()["销售单编号"]);
            DataTable bill = (DataTable)Ui.Drill(form, "单号", bills[1]).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }
    }
}
