/*
 * Checks FormMain's sales reports against the two bills of today that Start creates. Each test
 * opens a report form from its menu handler, finds it among main's MdiChildren by Name and runs
 * its query button. It then compares the bound DataSet, a BindingSource's table or a drilled
 * LocalReport with figures worked out from those bills. Total sums a column as decimals, and
 * Parameter reads a report parameter's first value. Each test closes its FormMain at the end.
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
    /// <summary>
    /// Same collection as the other UI test classes, so these tests never run alongside them.
    /// </summary>
    [Collection("ui")]
    public class ReportsATests
    {
        // A fresh merchant with two sales bills of today entered through FormMain.Sell: 可乐 (参考进价 2) 2 x 3.5 to 张三, 可乐 3 x 3 (retail 3.5) + 雪碧 1 x 4 to 李四.
        static FormMain Start()
        {
            LoginTests.LoggedIn();
            string cola = LoginTests.Cola(3.5m, 2m);
            // 张三's bill: 2 可乐 at 3.5 = 7.
            LoginTests.Sale("销售", "张三", "总仓", "管理员", 7m, "现金", new object[] { cola, "可乐", 3.5m, 2m });
            // Across both bills, the three lines total 7 + 9 + 4 = 20 over 2 + 3 + 1 = 6 units,
            // the totals most tests expect.
            LoginTests.Sale("销售", "李四", "总仓", "管理员", 13m, "现金", new object[] { cola, "可乐", 3m, 3m, 3.5m }, new object[] { "M2", "雪碧", 4m, 1m });
            FormMain main = new FormMain();
            // The load handler is called on the new FormMain before any menu handler opens a child
            // form in it.
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        /// <summary>
        /// Convert.ToDecimal throws on DBNull, so every row must have a value in the column.
        /// </summary>
        static decimal Total(DataTable t, string column) { return t.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column])); }

        /// <summary>
        /// Single fails unless exactly one parameter has that name; only its first value is
        /// returned.
        /// </summary>
        static string Parameter(LocalReport report, string name) { return report.GetParameters().Single(p => p.Name == name).Values[0]; }

        // 商品销售汇总表: the lines of the month's bills, drilled to one merchandise's lines and to one bill
        // (李四's settled bill, 13 against 11.5 at its lines' retail prices 3 x 3.5 + 1 x 1: 商品总折扣 11.3折).
        [Fact]
        public void SaleSummaryShowsTheBillsLines()
        {
            FormMain main = Start();
            Ui.Call(main, "商品销售汇总表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSalePrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable rows = Ui.Get<DataSet>(form, "dataSetSell").Tables[0];
            // 3 lines, 7 + 9 + 4 = 20, and 2 + 3 + 1 = 6 units.
            Assert.Equal((3, 20m, 6m), (rows.Rows.Count, Total(rows, "金额"), Total(rows, "销售数量")));
            DataTable cola = (DataTable)Ui.Drill(form, "品名规格", "可乐").DataSources[0].Value;
            // 可乐's two lines: 7 + 9 = 16.
            Assert.Equal((2, 16m), (cola.Rows.Count, Total(cola, "金额")));
            string id = rows.Rows[1]["销售单编号"].ToString();
            // The drill-down on Rows[1]'s bill number must give that bill's two lines, 9 + 4 = 13.
            LocalReport drilled = Ui.Drill(form, "单号", id);
            DataTable bill = (DataTable)drilled.DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            // 13 / 11.5 ≈ 1.130, shown as 11.3折.
            Assert.Equal("商品总折扣：11.3折", Parameter(drilled, "折扣信息"));
            main.Close();
        }

        // 商品销售明细表 lists the same lines; 商品类别销售表 sums them by category, drilled to a category's lines; 销售年报表 by month,
        // also after a query of a month without bills.
        [Fact]
        public void SaleDetailAndCategoryReports()
        {
            FormMain main = Start();
            Ui.Call(main, "商品销售明细表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSaleDetailPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable rows = Ui.Get<DataSet>(form, "dataSetSell").Tables[0];
            Assert.Equal((3, 20m), (rows.Rows.Count, Total(rows, "金额")));
            Ui.Call(main, "商品类别销售表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleTypePrint");
            // The category form's activation handler is run by hand before the query.
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable types = ((DataSet)Ui.Get<BindingSource>(form, "商品类别进货信息BindingSource").DataSource).Tables[0];
            // Two rows are expected: 01食品 with 可乐's 16, and one with an empty category number and
            // name holding 雪碧's 4.
            Assert.Equal(new[] { ":4", "01食品:16" }, types.Rows.Cast<DataRow>().Select(r => r["商品类别编号"] + "" + r["商品类别"] + ":" + Convert.ToDecimal(r["金额"])));
            DataTable food = (DataTable)Ui.Drill(form, "商品类别", "01").DataSources[0].Value;
            Assert.Equal((2, 16m), (food.Rows.Count, Total(food, "金额")));
            Ui.Call(main, "销售年报表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleYearReportPrint");
            DateTime start = Ui.Get<DateTimePicker>(form, "DT1").Value;
            // Moving both dates a year past the form's start gives a range with no bills, so the
            // single returned text must be the no-data message.
            Ui.Get<DateTimePicker>(form, "DT1").Value = start.AddYears(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = start.AddYears(1);
            Assert.Contains("没有符合条件的数据", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
            Ui.Get<DateTimePicker>(form, "DT1").Value = start;
            // From the form's default start through today, the query must give one month row.
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today;
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            // Assert.Same checks that the viewer's only data source is the very BindingSource read
            // next.
            Assert.Same(Ui.Get<BindingSource>(form, "销售年报BindingSource"), Ui.Get<ReportViewer>(form, "reportViewer").LocalReport.DataSources.Single().Value);
            DataRow month = ((DataSet)Ui.Get<BindingSource>(form, "销售年报BindingSource").DataSource).Tables[0].Rows.Cast<DataRow>().Single();
            // The month key is today as yyyy-MM, followed by 2 bills, 6 units and 20.
            Assert.Equal(DateTime.Today.ToString("yyyy-MM") + " 2 6 20", month["月份"] + " " + month["单据数"] + " " + Convert.ToDecimal(month["销售数量"]) + " " + Convert.ToDecimal(month["销售金额"]));
            main.Close();
        }

        // 销售毛利汇总表 by merchandise, 销售毛利明细表 and 销售按单毛利表 (drilled to a bill): cost is what the stock ledger booked (可乐 sold with none in stock: its 参考进价 2), else 0.
        [Fact]
        public void SaleProfitReports()
        {
            FormMain main = Start();
            Ui.Call(main, "销售毛利汇总表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSaleProfitPrint");
            // The load handler is run before an item of CB1 is selected.
            Ui.Call(form, "FormStockPrint_Load", null, EventArgs.Empty);
            Ui.Get<ComboBox>(form, "CB1").SelectedItem = "按商品方式汇总";
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable sum = ((DataSet)Ui.Get<BindingSource>(form, "销售毛利汇总表BindingSource").DataSource).Tables[0];
            // 可乐: 16 sold, cost 5 units at 2 = 10, profit 6. 雪碧: 4 sold at cost 0, profit 4.
            Assert.Equal(new[] { "可乐:16:10:6", "雪碧:4:0:4" }, sum.Rows.Cast<DataRow>().Select(r => r["条件1"] + ":" + Convert.ToDecimal(r["销售金额"]) + ":" + Convert.ToDecimal(r["成本金额"]) + ":" + Convert.ToDecimal(r["毛利"])));
            Ui.Call(main, "销售毛利明细表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleProfitDetailPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable detail = ((DataSet)Ui.Get<BindingSource>(form, "销售毛利BindingSource").DataSource).Tables[0];
            // Profit over the three lines is 6 + 4 = 10.
            Assert.Equal((3, 10m), (detail.Rows.Count, Total(detail, "毛利")));
            Ui.Call(main, "销售按单毛利表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleProfitBillPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable bills = Ui.Get<DataSet>(form, "dataSetSaleProfitSum").Tables[0];
            // Per bill: 张三 7 - 2 x 2 = 3, and 李四 13 - 3 x 2 = 7.
            Assert.Equal("3 7,7 13", string.Join(",", bills.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["毛利"]) + " " + Convert.ToDecimal(r["销售金额"]))));
            // Rows[1] is 李四's bill, which drills to its 2 lines totalling 13.
            DataTable bill = (DataTable)Ui.Drill(form, "单号", bills.Rows[1]["条件1"].ToString()).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }

        // 销售货品折扣汇总表 and 明细表 list the line sold under its retail price, with its discount; its bill shows 商品总折扣 11.3折 (13 against 11.5 at retail).
        [Fact]
        public void SaleDiscountReports()
        {
            FormMain main = Start();
            foreach (string item in new[] { "销售货品折扣汇总表:FormSaleDiscountPrint", "销售货品折扣明细表:FormSaleDiscountDetailPrint" })
            {
                // Each item is "menu text:form name", split on ':' to build the handler name and
                // to find the form.
                Ui.Call(main, item.Split(':')[0] + "ToolStripMenuItem_Click");
                Form form = main.MdiChildren.First(f => f.Name == item.Split(':')[1]);
                Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
                // Single: only 李四's 可乐 line was sold below its retail price.
                DataRow row = ((DataSet)Ui.Get<BindingSource>(form, "销售折扣表BindingSource").DataSource).Tables[0].Rows.Cast<DataRow>().Single();
                // The discount is 3 x (3.5 - 3) = 1.5.
                Assert.Equal("李四 可乐 3 1.5", row["顾客"] + " " + row["商品名称"] + " " + Convert.ToDecimal(row["销售数量"]) + " " + Convert.ToDecimal(row["折扣金额"]));
                Assert.Equal("商品总折扣：11.3折", Parameter(Ui.Drill(form, "单号", row["销售单编号"].ToString()), "折扣信息"));
            }
            main.Close();
        }

        // 客户销售分析 refuses without a customer, then shows what 李四 bought; 商品销售分析 who bought 可乐.
        [Fact]
        public void CustomerAndMerchandiseAnalysis()
        {
            FormMain main = Start();
            foreach (string item in new[] { "客户销售分析:FormSaleCustomerAnalysePrint:李四:可乐 1 3 9,雪碧 1 1 4", "商品销售分析:FormSaleGoodsAnalysePrint:可乐:张三 1 2 7,李四 1 3 9" })
            {
                // The fields are the menu text, the form name, the CB1 choice, and the expected
                // rows as 项目, 销售次数, 销售数量 and 销售金额, joined by commas.
                string[] p = item.Split(':');
                Ui.Call(main, p[0] + "ToolStripMenuItem_Click");
                Form form = main.MdiChildren.First(f => f.Name == p[1]);
                Ui.Call(form, "FormStockPrint_Load", null, EventArgs.Empty);
                // The first query runs with nothing chosen in CB1 and must return one text
                // containing 请选择.
                Assert.Contains("请选择", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
                Ui.Get<ComboBox>(form, "CB1").SelectedItem = p[2];
                Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
                DataTable rows = ((DataSet)Ui.Get<BindingSource>(form, "销售分析BindingSource").DataSource).Tables[0];
                // For 李四: 可乐 once, 3 for 9, and 雪碧 once, 1 for 4. For 可乐: 张三 2 for 7 and 李四 3 for
                // 9.
                Assert.Equal(p[3], string.Join(",", rows.Rows.Cast<DataRow>().Select(r => r["项目"] + " " + r["销售次数"] + " " + Convert.ToDecimal(r["销售数量"]) + " " + Convert.ToDecimal(r["销售金额"]))));
            }
            main.Close();
        }

        // 仓库销售汇总表/明细表 and 客户销售汇总表 show the period's lines.
        [Fact]
        public void WarehouseAndCustomerSaleReports()
        {
            FormMain main = Start();
            foreach (string item in new[] { "仓库销售汇总表:FormSaleWareHousePrint", "仓库销售明细表:FormSaleWareHouseDetailPrint", "客户销售汇总表:FormSaleCustomerPrint" })
            {
                Ui.Call(main, item.Split(':')[0] + "ToolStripMenuItem_Click");
                Form form = main.MdiChildren.First(f => f.Name == item.Split(':')[1]);
                // The returned texts are not checked here; only the 金额 total is.
                Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty));
                // Each of the three reports must total 7 + 9 + 4 = 20.
                Assert.Equal(20m, Total(Ui.Get<DataSet>(form, "dataSetSell").Tables[0], "金额"));
            }
            main.Close();
        }

        // A date range without bills, and one that ends before it starts, get the screen's messages.
        [Fact]
        public void SaleSummaryChecksTheDateRange()
        {
            FormMain main = Start();
            Ui.Call(main, "商品销售汇总表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSalePrint");
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(-1);
            // A start of tomorrow and an end of yesterday must return one text with the date-order
            // message.
            Assert.Contains("结束日期应该大于等于起始日期", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
            // Ending two days ahead makes the range valid, but tomorrow to then holds no bills, so
            // no rows come back.
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(2);
            Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty));
            Assert.Equal(0, Ui.Get<DataSet>(form, "dataSetSell").Tables[0].Rows.Count);
            main.Close();
        }
    }
}
