using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class ReportsPurchaseTests
    {
        static string[] Bills;

        // A fresh merchant with three purchase bills of today entered through FormMain.Stock:
        // A 华联商行 by 管理员: 可乐 10 x 2 + 雪碧 5 x 3 = 35, paid 20; B 百货公司 by 李四: 可乐 4 x 2.5 = 10, paid;
        // C a return to 华联商行 by 管理员: 可乐 -1 x 2 = -2, paid back. 可乐 is in category 01 食品, 雪碧 in none.
        static FormMain Start()
        {
            LoginTests.LoggedIn();
            string cola = LoginTests.Cola(3.5m);
            Bills = new[]
            {
                LoginTests.Purchase(DateTime.Today, "进货", "华联商行", "管理员", 20, "现金", new object[] { cola, "可乐", 2m, 10m }, new object[] { "M2", "雪碧", 3m, 5m }),
                LoginTests.Purchase(DateTime.Today, "进货", "百货公司", "李四", 10, "现金", new object[] { cola, "可乐", 2.5m, 4m }),
                LoginTests.Purchase(DateTime.Today, "退货", "华联商行", "管理员", -2, "现金", new object[] { cola, "可乐", 2m, -1m }),
            };
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        // Opens the screen by clicking its 进货报表 menu item, loads the supplier list as its first activation does, presses 查看.
        static Form Open(FormMain main, string item, string name, string button = "button1_Click")
        {
            Ui.Get<ToolStripMenuItem>(main, item + "ToolStripMenuItem").PerformClick();
            Form form = main.MdiChildren.First(f => f.Name == name);
            foreach (string activated in new[] { "FormStockPrint_Activated", "FormNoPayStockPrint_Activated" })
                if (form.GetType().GetMethod(activated, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic) != null)
                    Ui.Call(form, activated);
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, button, null, EventArgs.Empty)));
            return form;
        }

        static DataTable Shown(Form form, string bindingSource)
        {
            return ((DataSet)Ui.Get<BindingSource>(form, bindingSource).DataSource).Tables[0];
        }

        static decimal Total(DataTable t, string column) { return t.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column])); }

        static string Parameter(LocalReport report, string name)
        {
            return report.GetParameters().Single(p => p.Name == name).Values[0];
        }

        // 供货商供货汇总表: the month's bills, drilled to one supplier's lines and to one bill with its payment state, and back
        // to the supplier's lines (the maximized window keeps its size).
        [Fact]
        public void SupplierSummaryDrillsToTheSupplierAndTheBill()
        {
            FormMain main = Start();
            Form form = Open(main, "供货商供货汇总表", "FormStockPrint", "buttonRefresh_Click");
            DataTable bills = Shown(form, "进货单基本信息BindingSource");
            Assert.Equal((3, 43m), (bills.Rows.Count, Total(bills, "总金额")));
            DataTable vendor = (DataTable)Ui.Drill(form, "供货商", "华联商行").DataSources[0].Value;
            Assert.Equal((3, 33m), (vendor.Rows.Count, Total(vendor, "金额")));
            LocalReport bill = Ui.Drill(form, "单号", Bills[0]);
            Assert.Equal((2, 35m), (((DataTable)bill.DataSources[0].Value).Rows.Count, Total((DataTable)bill.DataSources[0].Value, "金额")));
            Assert.Equal("华联商行 管理员 现金", Parameter(bill, "供货商名称") + " " + Parameter(bill, "经手人") + " " + Parameter(bill, "付款账户"));
            Assert.Contains("未付货款: 15", Parameter(bill, "结算状态"));
            Ui.Call(form, "reportViewer_Back", null, new BackEventArgs());
            Assert.Equal((1, 1010), (Ui.Get<int>(form, "grade"), Ui.Get<ReportViewer>(form, "reportViewer").Width));
            main.Close();
        }

        // 供货商供货明细表 lists every line of the period, drilled to a bill.
        [Fact]
        public void SupplierDetailListsTheLines()
        {
            FormMain main = Start();
            Form form = Open(main, "供货商供货明细表", "FormStockDetailPrint");
            DataTable lines = Shown(form, "商品进货信息BindingSource");
            Assert.Equal((4, 43m, 18m), (lines.Rows.Count, Total(lines, "金额"), Total(lines, "进货数量")));
            DataTable bill = (DataTable)Ui.Drill(form, "单号", Bills[1]).DataSources[0].Value;
            Assert.Equal("可乐 4 10", string.Join(",", bill.Rows.Cast<DataRow>().Select(r => r["商品名称"] + " " + Convert.ToDecimal(r["进货数量"]) + " " + Convert.ToDecimal(r["金额"]))));
            main.Close();
        }

        // 员工进货汇总表 sums the bills by their 经手人, drilled to one staff's lines and a bill; 员工进货明细表 lists the lines, drilled to a bill.
        [Fact]
        public void StaffSummaryAndDetail()
        {
            FormMain main = Start();
            Form form = Open(main, "员工进货汇总表", "FormStockStaffPrint");
            DataTable staff = Shown(form, "员工进货基本信息BindingSource");
            Assert.Equal("李四 1 4 10,管理员 2 14 33", string.Join(",", staff.Rows.Cast<DataRow>().Select(r => r["员工"] + " " + r["单据数"] + " " + Convert.ToDecimal(r["进货数量"]) + " " + Convert.ToDecimal(r["金额"]))));
            DataTable lines = (DataTable)Ui.Drill(form, "员工", "管理员").DataSources[0].Value;
            Assert.Equal((3, 33m), (lines.Rows.Count, Total(lines, "金额")));
            DataTable bill = (DataTable)Ui.Drill(form, "单号", Bills[2]).DataSources[0].Value;
            Assert.Equal(-2m, Total(bill, "金额"));
            form = Open(main, "员工进货明细表", "FormStockStaffDetailPrint");
            Assert.Equal(43m, Total(Shown(form, "商品进货信息BindingSource"), "金额"));
            bill = (DataTable)Ui.Drill(form, "单号", Bills[0]).DataSources[0].Value;
            Assert.Equal("1 可乐 20,2 雪碧 15", string.Join(",", bill.Rows.Cast<DataRow>().Select(r => r["单内序号"] + " " + r["商品名称"] + " " + Convert.ToDecimal(r["金额"]))));
            main.Close();
        }

        // 商品进货汇总表 drilled to one merchandise's lines and a bill; 商品进货明细表 lists the lines.
        [Fact]
        public void GoodsSummaryAndDetail()
        {
            FormMain main = Start();
            Form form = Open(main, "商品进货汇总表", "FormGoodsPrint");
            DataTable lines = Shown(form, "商品进货信息BindingSource");
            Assert.Equal("可乐,可乐,可乐,雪碧", string.Join(",", lines.Rows.Cast<DataRow>().Select(r => r["商品名称"])));
            DataTable cola = (DataTable)Ui.Drill(form, "商品名称", "可乐").DataSources[0].Value;
            Assert.Equal((3, 13m, 28m), (cola.Rows.Count, Total(cola, "进货数量"), Total(cola, "金额")));
            Assert.Equal(35m, Total((DataTable)Ui.Drill(form, "单号", Bills[0]).DataSources[0].Value, "金额"));
            form = Open(main, "商品进货明细表", "FormGoodsDetailPrint");
            Assert.Equal((4, 43m), (Shown(form, "商品进货信息BindingSource").Rows.Count, Total(Shown(form, "商品进货信息BindingSource"), "金额")));
            Assert.Equal(2, ((DataTable)Ui.Drill(form, "单号", Bills[0]).DataSources[0].Value).Rows.Count);
            main.Close();
        }

        // 商品类别进货表 sums the lines by category, drilled to a category's lines, a merchandise's lines and a bill.
        [Fact]
        public void GoodsTypeSumsByCategory()
        {
            FormMain main = Start();
            Form form = Open(main, "商品类别进货表", "FormGoodsTypePrint");
            DataTable types = Shown(form, "商品类别进货信息BindingSource");
            Assert.Equal(new[] { ":15", "01食品:28" }, types.Rows.Cast<DataRow>().Select(r => r["商品类别编号"] + "" + r["商品类别"] + ":" + Convert.ToDecimal(r["金额"])));
            DataTable food = (DataTable)Ui.Drill(form, "商品类别", "01").DataSources[0].Value;
            Assert.Equal((3, 28m), (food.Rows.Count, Total(food, "金额")));
            DataTable sprite = (DataTable)Ui.Drill(form, "商品名称", "雪碧").DataSources[0].Value;
            Assert.Equal((1, 15m), (sprite.Rows.Count, Total(sprite, "金额")));
            Assert.Equal(10m, Total((DataTable)Ui.Drill(form, "单号", Bills[1]).DataSources[0].Value, "金额"));
            main.Close();
        }

        // 进货年报表: one row for this month; after a range without bills, the month is shown again.
        [Fact]
        public void YearReportSumsByMonth()
        {
            FormMain main = Start();
            Form form = Open(main, "进货年报表", "FormStockYearReportPrint");
            DataRow month = Shown(form, "进货年报BindingSource").Rows.Cast<DataRow>().Single();
            Assert.Equal(DateTime.Today.ToString("yyyy-MM") + " 3 18 43", month["月份"] + " " + month["单据数"] + " " + Convert.ToDecimal(month["进货数量"]) + " " + Convert.ToDecimal(month["进货金额"]));
            DateTimePicker from = Ui.Get<DateTimePicker>(form, "DT1"), to = Ui.Get<DateTimePicker>(form, "DT2");
            DateTime start = from.Value;
            from.Value = DateTime.Today.AddDays(1);
            to.Value = DateTime.Today.AddDays(2);
            Assert.Equal(new[] { "没有符合条件的数据。" }, Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            from.Value = start;
            to.Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            Assert.Same(Ui.Get<BindingSource>(form, "进货年报BindingSource"), Ui.Get<ReportViewer>(form, "reportViewer").LocalReport.DataSources.Single().Value);
            Assert.Equal(43m, Total(Shown(form, "进货年报BindingSource"), "进货金额"));
            main.Close();
        }

        // 进货未付单据列表: every bill, only those not settled, only the returns; drilled to a bill, where the filters wait for the way back.
        [Fact]
        public void BillListFiltersUnpaidAndReturns()
        {
            FormMain main = Start();
            Form form = Open(main, "进货未付单据列表", "FormNoPayStockPrint");
            Func<string> shown = () => string.Join(",", Shown(form, "进货单基本信息BindingSource").Rows.Cast<DataRow>().Select(r => r["进货单编号"]));
            Assert.Equal(string.Join(",", Bills), shown());
            Ui.Get<CheckBox>(form, "checkBoxOnlyNoPay").Checked = true;
            Assert.Equal(Bills[0], shown());
            Ui.Get<CheckBox>(form, "checkBoxOnlyReturn").Checked = true;
            Assert.Equal(Bills[2], shown());
            Assert.False(Ui.Get<CheckBox>(form, "checkBoxOnlyNoPay").Checked);
            LocalReport bill = Ui.Drill(form, "单号", Bills[0]);
            Assert.Equal(35m, Total((DataTable)bill.DataSources[0].Value, "金额"));
            CheckBox noPay = Ui.Get<CheckBox>(form, "checkBoxOnlyNoPay");
            Assert.Contains("必须返回报表首层", Ui.Run(() => noPay.Checked = true).Single());
            Assert.False(noPay.Checked);
            Ui.Call(form, "reportViewer_Back", null, new BackEventArgs());
            noPay.Checked = true;
            Assert.Equal(Bills[0], shown());
            main.Close();
        }

        // A range that ends before it starts gets the screen's message; one without bills shows none;
        // 商品类别进货表 asks for a category level first.
        [Fact]
        public void ReportsCheckTheirInput()
        {
            FormMain main = Start();
            Form form = Open(main, "供货商供货汇总表", "FormStockPrint", "buttonRefresh_Click");
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(-1);
            Assert.Contains("结束日期应该大于等于起始日期", Ui.Run(() => Ui.Call(form, "buttonRefresh_Click", null, EventArgs.Empty)).Single());
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(2);
            Ui.Run(() => Ui.Call(form, "buttonRefresh_Click", null, EventArgs.Empty));
            Assert.Equal(0, Shown(form, "进货单基本信息BindingSource").Rows.Count);
            Ui.Call(main, "商品类别进货表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormGoodsTypePrint");
            Assert.Contains("请先选择要查看到的商品分类等级", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
            main.Close();
        }
    }
}
