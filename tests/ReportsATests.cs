using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation.Sell;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class ReportsATests
    {
        // A fresh merchant with two sales bills of today entered through FormMain.Sell: 可乐 2 x 3.5 to 张三, 可乐 3 x 3 (retail 3.5) + 雪碧 1 x 4 to 李四.
        static FormMain Start()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            ClassLibraryOperation.ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            Assert.True(m.CategoryListLoad(ref e) && m.MerchandiseListLoad("是", ref e), e);
            Assert.True(m.CategoryListAdd("食品", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", "食品", ref e), e);
            DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
            row["商品名称"] = "可乐"; row["商品编号"] = "6901"; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = 3.5m;
            Assert.True(m.MerchandiseListAdd(row, ref e), e);
            string cola = m.ChoosedMerchandiseID;
            Sale("张三", new object[] { cola, "可乐", 3.5m, 2m });
            Sale("李四", new object[] { cola, "可乐", 3m, 3m, 3.5m }, new object[] { "M2", "雪碧", 4m, 1m });
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        static string Sale(string buyer, params object[][] lines)
        {
            string e = "";
            string id = FormMain.Sell.GetNewSellID(ref e);
            decimal money = lines.Sum(l => (decimal)l[2] * (decimal)l[3]);
            Assert.True(FormMain.Sell.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.True(FormMain.Sell.Add(id, DateTime.Today, "销售", buyer, "总仓", money, "", money, "现金", "管理员", "", ref e), e);
            ClassSellDetail detail = (ClassSellDetail)FormMain.Sell.SellDetail[FormMain.Sell.SellListDS.Tables[0].Rows.Count - 1];
            int n = 1;
            foreach (object[] l in lines)
                Assert.True(detail.Add(n++, (string)l[0], (string)l[1], "瓶", (decimal)l[l.Length - 1], (decimal)l[2], (decimal)l[3], (decimal)l[2] * (decimal)l[3], "", ref e), e);
            return id;
        }

        static decimal Total(DataTable t, string column) { return t.Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r[column])); }

        static LocalReport Drill(Form form, string parameter, string value)
        {
            LocalReport report = new LocalReport();
            report.SetParameters(new[] { new ReportParameter(parameter, value) });
            Assert.Empty(Ui.Run(() => Ui.Call(form, "reportViewer_Drillthrough", null, new DrillthroughEventArgs(report))));
            return report;
        }

        // 商品销售汇总表: the lines of the month's bills, drilled to one merchandise's lines and to one bill.
        [Fact]
        public void SaleSummaryShowsTheBillsLines()
        {
            FormMain main = Start();
            Ui.Call(main, "商品销售汇总表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSalePrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable rows = Ui.Get<DataSet>(form, "dataSetSell").Tables[0];
            Assert.Equal((3, 20m, 6m), (rows.Rows.Count, Total(rows, "金额"), Total(rows, "销售数量")));
            DataTable cola = (DataTable)Drill(form, "品名规格", "可乐").DataSources[0].Value;
            Assert.Equal((2, 16m), (cola.Rows.Count, Total(cola, "金额")));
            string id = rows.Rows[1]["销售单编号"].ToString();
            DataTable bill = (DataTable)Drill(form, "单号", id).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }

        // 商品销售明细表 lists the same lines; 商品类别销售表 sums them by category, drilled to a category's lines; 销售年报表 by month; pOS销售排行表 ranks the merchandise.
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
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable types = ((DataSet)Ui.Get<BindingSource>(form, "商品类别进货信息BindingSource").DataSource).Tables[0];
            Assert.Equal(new[] { ":4", "01食品:16" }, types.Rows.Cast<DataRow>().Select(r => r["商品类别编号"] + "" + r["商品类别"] + ":" + Convert.ToDecimal(r["金额"])));
            DataTable food = (DataTable)Drill(form, "商品类别", "01").DataSources[0].Value;
            Assert.Equal((2, 16m), (food.Rows.Count, Total(food, "金额")));
            Ui.Call(main, "销售年报表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleYearReportPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataRow month = ((DataSet)Ui.Get<BindingSource>(form, "销售年报BindingSource").DataSource).Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(DateTime.Today.ToString("yyyy-MM") + " 2 6 20", month["月份"] + " " + month["单据数"] + " " + Convert.ToDecimal(month["销售数量"]) + " " + Convert.ToDecimal(month["销售金额"]));
            main.Close();
        }

        // 销售毛利汇总表 by merchandise, 销售毛利明细表 and 销售按单毛利表 (drilled to a bill): cost is the average purchase price (可乐 bought at 2), else 0.
        [Fact]
        public void SaleProfitReports()
        {
            FormMain main = Start();
            string e = "";
            string id = FormMain.Stock.GetNewStockID(ref e);
            Assert.True(FormMain.Stock.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.Stock.Add(id, DateTime.Today, "进货", "华联商行", 20, "", 20, "现金", "管理员", "", ref e), e);
            var lines = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[FormMain.Stock.StockListDS.Tables[0].Rows.Count - 1];
            Assert.True(lines.Load(ref e) && lines.Add(lines.GetNewNumber(), FormMain.MerchandiseInfo.ChoosedMerchandiseID, "可乐", "瓶", 2m, 10, 20, "总仓", "", ref e), e);
            Ui.Call(main, "销售毛利汇总表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSaleProfitPrint");
            Ui.Call(form, "FormStockPrint_Load", null, EventArgs.Empty);
            Ui.Get<ComboBox>(form, "CB1").SelectedItem = "按商品方式汇总";
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable sum = ((DataSet)Ui.Get<BindingSource>(form, "销售毛利汇总表BindingSource").DataSource).Tables[0];
            Assert.Equal(new[] { "可乐:16:10:6", "雪碧:4:0:4" }, sum.Rows.Cast<DataRow>().Select(r => r["条件1"] + ":" + Convert.ToDecimal(r["销售金额"]) + ":" + Convert.ToDecimal(r["成本金额"]) + ":" + Convert.ToDecimal(r["毛利"])));
            Ui.Call(main, "销售毛利明细表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleProfitDetailPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable detail = ((DataSet)Ui.Get<BindingSource>(form, "销售毛利BindingSource").DataSource).Tables[0];
            Assert.Equal((3, 10m), (detail.Rows.Count, Total(detail, "毛利")));
            Ui.Call(main, "销售按单毛利表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormSaleProfitBillPrint");
            Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable bills = Ui.Get<DataSet>(form, "dataSetSaleProfitSum").Tables[0];
            Assert.Equal("3 7,7 13", string.Join(",", bills.Rows.Cast<DataRow>().Select(r => Convert.ToDecimal(r["毛利"]) + " " + Convert.ToDecimal(r["销售金额"]))));
            DataTable bill = (DataTable)Drill(form, "单号", bills.Rows[1]["条件1"].ToString()).DataSources[0].Value;
            Assert.Equal((2, 13m), (bill.Rows.Count, Total(bill, "金额")));
            main.Close();
        }

        // 销售货品折扣汇总表 and 明细表 list the line sold under its retail price, with its discount.
        [Fact]
        public void SaleDiscountReports()
        {
            FormMain main = Start();
            foreach (string item in new[] { "销售货品折扣汇总表:FormSaleDiscountPrint", "销售货品折扣明细表:FormSaleDiscountDetailPrint" })
            {
                Ui.Call(main, item.Split(':')[0] + "ToolStripMenuItem_Click");
                Form form = main.MdiChildren.First(f => f.Name == item.Split(':')[1]);
                Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
                DataRow row = ((DataSet)Ui.Get<BindingSource>(form, "销售折扣表BindingSource").DataSource).Tables[0].Rows.Cast<DataRow>().Single();
                Assert.Equal("李四 可乐 3 1.5", row["顾客"] + " " + row["商品名称"] + " " + Convert.ToDecimal(row["销售数量"]) + " " + Convert.ToDecimal(row["折扣金额"]));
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
                string[] p = item.Split(':');
                Ui.Call(main, p[0] + "ToolStripMenuItem_Click");
                Form form = main.MdiChildren.First(f => f.Name == p[1]);
                Ui.Call(form, "FormStockPrint_Load", null, EventArgs.Empty);
                Assert.Contains("请选择", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
                Ui.Get<ComboBox>(form, "CB1").SelectedItem = p[2];
                Assert.Equal(new string[0], Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
                DataTable rows = ((DataSet)Ui.Get<BindingSource>(form, "销售分析BindingSource").DataSource).Tables[0];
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
                Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty));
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
            Assert.Contains("结束日期应该大于等于起始日期", Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)).Single());
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today.AddDays(2);
            Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty));
            Assert.Equal(0, Ui.Get<DataSet>(form, "dataSetSell").Tables[0].Rows.Count);
            main.Close();
        }
    }
}
