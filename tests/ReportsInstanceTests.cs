using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // The screens of FormMain.StockReport (ClassLibraryOperation.ClassReport): purchase, unpaid sales and till (POS) reports.
    [Collection("ui")]
    public class ReportsInstanceTests
    {
        static string Cola;

        // A fresh merchant with, all of today: purchases 可乐 10 x 2 from 华联商行 (paid) and 雪碧 5 x 3 from 大润发 (5 paid), one of yesterday
        // 可乐 1 x 2 from 华联商行; sales 可乐 2 x 3.5 to 张三 (paid) and 3 x 3 to 李四 (4 paid); uploaded till receipts R1 张三 可乐 1 x 3.5 (已结账),
        // R2 李四 可乐 2 x 3.5 + 雪碧 1 x 4 (已赊账), R3 李四 collecting 11 (收应收款) and R4 on hold (未结账).
        static FormMain Start()
        {
            LoginTests.LoggedIn();
            Cola = LoginTests.Cola(3.5m);
            LoginTests.Purchase(DateTime.Today, "进货", "华联商行", "管理员", 20, "现金", new object[] { Cola, "可乐", 2m, 10m });
            LoginTests.Purchase(DateTime.Today, "进货", "大润发", "管理员", 5, "现金", new object[] { "M2", "雪碧", 3m, 5m });
            LoginTests.Purchase(DateTime.Today.AddDays(-1), "进货", "华联商行", "管理员", 2, "现金", new object[] { Cola, "可乐", 2m, 1m });
            LoginTests.Sale("销售", "张三", "总仓", "管理员", 7, "现金", new object[] { Cola, "可乐", 3.5m, 2m, 3.5m });
            LoginTests.Sale("销售", "李四", "总仓", "管理员", 4, "现金", new object[] { Cola, "可乐", 3m, 3m, 3.5m });
            Receipt("R1", "已结账", "张三", 3.5m, new object[] { Cola, "可乐", 3.5m, 1m });
            Receipt("R2", "已赊账", "李四", 11m, new object[] { Cola, "可乐", 3.5m, 2m }, new object[] { "M2", "雪碧", 4m, 1m });
            Receipt("R3", "收应收款", "李四", 11m);
            Receipt("R4", "未结账", "王五", 3.5m, new object[] { Cola, "可乐", 3.5m, 1m });
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        // A till receipt as the cashier uploads it (FormMain.POS.UploadLocalData): its head, then its lines.
        static void Receipt(string id, string state, string buyer, decimal total, params object[][] lines)
        {
            string e = "";
            DataSet head = new DataSet();
            DataTable h = head.Tables.Add("POS销售单基本信息");
            foreach (string c in new[] { "销售单编号", "销售日期", "业务类型", "POS机编号", "仓库", "顾客", "总金额", "结账状态", "免收金额", "销售收入", "收款员" })
                h.Columns.Add(c, c == "销售日期" ? typeof(DateTime) : c.EndsWith("金额") || c == "销售收入" ? typeof(decimal) : typeof(string));
            h.Rows.Add(id, DateTime.Now, "销售", "POS01", "总仓", buyer, total, state, 0m, total, "管理员");
            Assert.True(FormMain.POS.UploadLocalData("POS销售单基本信息", head, ref e), e);
            DataSet detail = new DataSet();
            DataTable d = detail.Tables.Add("POS销售单详细信息");
            foreach (string c in new[] { "销售单编号", "单内序号", "商品内码", "商品名称", "计量单位", "零售价", "销售单价", "销售数量", "金额" })
                d.Columns.Add(c, c == "单内序号" ? typeof(int) : c.StartsWith("商品") || c == "销售单编号" || c == "计量单位" ? typeof(string) : typeof(decimal));
            int n = 1;
            foreach (object[] l in lines)
                d.Rows.Add(id, n++, l[0], l[1], "瓶", 3.5m, l[2], l[3], (decimal)l[2] * (decimal)l[3]);
            Assert.True(FormMain.POS.UploadLocalData("POS销售单详细信息", detail, ref e), e);
        }

        // Opens the screen through its FormMain handler, sets the dates and presses 查看; returns the messages shown.
        static System.Collections.Generic.List<string> Show(FormMain main, string handler, string name, DateTime from, DateTime to, out Form form)
        {
            Ui.Call(main, handler);
            form = main.MdiChildren.First(f => f.Name == name);
            Ui.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = from;
            Ui.Get<DateTimePicker>(form, "dateTimePickerTo").Value = to;
            Form shown = form;
            return Ui.Run(() => Ui.Call(shown, "buttonPrint_Click"));
        }

        static DataTable Shown(Form form, out ReportDocument report)
        {
            report = (ReportDocument)Ui.Get<CrystalReportViewer>(form, "crystalReportViewer1").ReportSource;
            return report == null ? null : Ui.Get<DataTable>(report, "Table");
        }

        static string Rows(DataTable t, params string[] columns)
        {
            return string.Join(",", t.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c] is decimal || r[c] is double ? Convert.ToDecimal(r[c]).ToString("0.##") : r[c].ToString()))));
        }

        // 供货商供货汇总及明细表, 商品类别进货汇总表, 商品进货汇总及明细表 and 店铺/仓库进货汇总表 show today's purchase lines (the 23:59 end
        // takes in the last day, yesterday's bill stays out), each in its own order; 未付款进货单列表 only the bill not fully paid.
        [Fact]
        public void PurchaseReportsShowThePurchaseLines()
        {
            FormMain main = Start();
            Form form;
            ReportDocument report;
            foreach (string item in new[] { "供货商供货汇总及明细表:FormGHSGHHZJMXB:华联商行 可乐 20,大润发 雪碧 15", "商品类别进货汇总表:FormSPLBJHHZB: 雪碧 15,01 可乐 20",
                "商品进货汇总及明细表:FormSpjhhzjmxb:华联商行 可乐 20,大润发 雪碧 15", "店铺仓库进货汇总表:FormCkjhhzb:华联商行 可乐 20,大润发 雪碧 15" })
            {
                string[] p = item.Split(':');
                Assert.Empty(Show(main, p[0] + "ToolStripMenuItem_Click", p[1], DateTime.Today, DateTime.Today, out form));
                DataTable lines = Shown(form, out report);
                Assert.Equal(p[2], Rows(lines, p[1] == "FormSPLBJHHZB" ? "商品类别编号" : "供货商", "商品名称", "金额"));
                Assert.Equal("从 " + DateTime.Today.ToLongDateString() + " 到 " + DateTime.Today.ToLongDateString(), Ui.Get<System.Collections.Generic.Dictionary<string, object>>(report, "Parameters")["DateScope"]);
            }
            Assert.Empty(Show(main, "未付款进货单列表ToolStripMenuItem_Click", "FormWfkjhdlb", DateTime.Today.AddDays(-1), DateTime.Today, out form));
            Assert.Equal("大润发 15 5", Rows(Shown(form, out report), "供货商", "总金额", "付款金额"));
            main.Close();
        }

        // 未收款销售单列表 lists the sale not fully paid; 收款机POS销售未收款明细 the receipt sold on credit.
        [Fact]
        public void UnpaidSalesLists()
        {
            FormMain main = Start();
            Form form;
            ReportDocument report;
            Assert.Empty(Show(main, "未收款销售单列表ToolStripMenuItem_Click", "FormNoPayMoneySale", DateTime.Today, DateTime.Today, out form));
            Assert.Equal("李四 9 4 5", Rows(Shown(form, out report), "顾客", "总金额", "收款金额", "未收金额"));
            Assert.Empty(Show(main, "收款机POS销售未收款明细ToolStripMenuItem_Click", "FormNoPayMoneySalePOS", DateTime.Today, DateTime.Today, out form));
            Assert.Equal("R2 李四 11", Rows(Shown(form, out report), "销售单编号", "顾客", "总金额"));
            main.Close();
        }

        // The till reports by receipt, customer, merchandise and category list the lines of the finished receipts (R4, on hold, is not
        // a sale); by receipt summary one row a receipt; by customer summary counts a credit sale's money on the sale and its income
        // on the collection.
        [Fact]
        public void POSSalesReports()
        {
            FormMain main = Start();
            Form form = null;
            ReportDocument report;
            foreach (string item in new[] { "toolStripMenuItem14:FormPOSSellDetailByBill:R1 可乐 3.5,R2 可乐 7,R2 雪碧 4", "根据客户查看ToolStripMenuItem1:FormPOSSellDetailByBuyer:R1 可乐 3.5,R2 可乐 7,R2 雪碧 4",
                "根据商品查看ToolStripMenuItem2:FormPOSSellDetailByMerchandise:R1 可乐 3.5,R2 可乐 7,R2 雪碧 4", "根据商品类别查看ToolStripMenuItem2:FormPOSSellDetailByMerchandiseCategory:R1 可乐 3.5,R2 可乐 7,R2 雪碧 4" })
            {
                string[] p = item.Split(':');
                Assert.Empty(Show(main, p[0] + "_Click", p[1], DateTime.Today, DateTime.Today, out form));
                Assert.Equal(p[2], Rows(Shown(form, out report), "销售单编号", "商品名称", "金额"));
            }
            Assert.Equal("01 食品 可乐,01 食品 可乐,  雪碧", Rows(Shown(form, out report), "商品类别编号", "商品类别", "商品名称"));
            Assert.Empty(Show(main, "根据小票查看销售汇总ToolStripMenuItem_Click", "FormPOSSellDetailByBillSummary", DateTime.Today, DateTime.Today, out form));
            Assert.Equal("R1 已结账 3.5 3.5,R2 已赊账 11 11,R3 收应收款 11 11", Rows(Shown(form, out report), "销售单编号", "结账状态", "总金额", "销售收入"));
            Assert.Empty(Show(main, "根据客户查看销售汇总ToolStripMenuItem_Click", "FormPOSSellDetailByBuyerSummary", DateTime.Today, DateTime.Today, out form));
            Assert.Equal("R1 张三 3.5 3.5,R2 李四 11 0,R3 李四 0 11", Rows(Shown(form, out report), "销售单编号", "顾客", "总金额", "销售收入"));
            main.Close();
        }

        // An end before the start is refused and clears the report; a range without bills says so.
        [Fact]
        public void BadRangeAndNoData()
        {
            FormMain main = Start();
            Form form;
            ReportDocument report;
            Assert.Equal(new[] { "结束日期不应该小于起始日期。" }, Show(main, "根据客户查看销售汇总ToolStripMenuItem_Click", "FormPOSSellDetailByBuyerSummary", DateTime.Today, DateTime.Today.AddDays(-1), out form));
            Assert.Null(Shown(form, out report));
            Assert.Equal(new[] { "没有满足条件的数据。" }, Show(main, "供货商供货汇总及明细表ToolStripMenuItem_Click", "FormGHSGHHZJMXB", DateTime.Today.AddDays(-9), DateTime.Today.AddDays(-2), out form));
            Assert.Null(Shown(form, out report));
            main.Close();
        }

        // The older screens that nothing opens: 供货商供货信息汇总 (grid and report), 供货商供货明细, 经手人销售汇总/明细 and 进货明细 of one
        // merchandise, each passing the day after the last as the end.
        [Fact]
        public void OlderStockReportScreens()
        {
            Start();
            ReportDocument report;
            var ghsgh = new WindowsApplicationMain.Report.FormGHSGH();
            Ui.Get<DateTimePicker>(ghsgh, "dateTimePickerFrom").Value = DateTime.Today;
            Ui.Get<DateTimePicker>(ghsgh, "dateTimePickerTo").Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(ghsgh, "button1_Click")));
            Assert.Equal("华联商行 1 20 20 0,大润发 1 15 5 10", Rows(Ui.Get<DataSet>(ghsgh, "DS").Tables[0], "供货商", "单据数", "进货金额", "付款金额", "未付金额"));
            Assert.Empty(Ui.Run(() => Ui.Call(ghsgh, "buttonPrint_Click")));
            Assert.Equal(2, Shown(ghsgh, out report).Rows.Count);
            foreach (string item in new[] { "FormGHSGHMX:华联商行 可乐 20,大润发 雪碧 15:供货商 商品名称 金额", "FormManSaleSum:管理员 2 16 11:员工姓名 单据数 销售金额 收款金额",
                "FormManSaleDetail:张三 可乐 7,李四 可乐 9:顾客 商品名称 金额" })
            {
                string[] p = item.Split(':');
                Form form = (Form)Activator.CreateInstance(typeof(FormMain).Assembly.GetType("WindowsApplicationMain.Report." + p[0]));
                Ui.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = DateTime.Today;
                Ui.Get<DateTimePicker>(form, "dateTimePickerTo").Value = DateTime.Today;
                Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonPrint_Click")));
                Assert.Equal(p[1], Rows(Shown(form, out report), p[2].Split(' ')));
            }
            var stock2 = new WindowsApplicationMain.Report.FormStock2("可乐", DateTime.Today.AddDays(-1).ToString(), DateTime.Today.AddDays(1).ToString());
            Assert.Empty(Ui.Run(() => Ui.Call(stock2, "FormStock2_Load")));
            Assert.Equal("2,20", Rows(Shown(stock2, out report), "金额"));
        }
    }
}
