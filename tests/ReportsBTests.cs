/*
 * Builds a small stock setup with Setup and bare bills, then opens stock and staff report forms
 * through FormMain's menu handlers. It compares the DataSets those forms fill with figures from
 * the opening stock and the bills. Open makes a fresh FormMain for each report form, so forms in
 * one test live in different main windows. Expected rows are built as text with fixed number
 * formats, so decimals of any scale compare alike.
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
    // Stock, money, staff, member and POS reports, computed from bills entered through the program's classes.
    [Collection("ui")]
    public class ReportsBTests
    {
        // A fresh merchant with warehouse 总仓 and the goods 可乐 and 雪碧 (opening stock 5 and 40); returns their IDs.
        static string[] Setup()
        {
            LoginTests.LoggedIn();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            LoginTests.Category("饮料");
            string[] id = { LoginTests.Merchandise("6901", "可乐", 3m, 2m), LoginTests.Merchandise("6902", "雪碧", 3m, 2m) };
            var init = FormMain.InitStorageBalance;
            // The opening-stock bill for 总仓 is added after Load, and its detail object is taken as
            // the first entry of InitStorageBalanceDetail.
            Assert.True(init.Load(ref e) && init.Add("总仓", new DateTime(2026, 1, 1), "管理员", ref e), e);
            var d = (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)init.InitStorageBalanceDetail[0];
            // 可乐 5 at 2 and 雪碧 40 at 2.5 give values of 10 and 100, 110 in all.
            Assert.True(d.Add(id[0], "可乐", "瓶", 2m, 5m, ref e) && d.Add(id[1], "雪碧", "瓶", 2.5m, 40m, ref e), e);
            return id;
        }

        /// <summary>
        /// Each call makes a new FormMain and runs its load handler before the menu handler. The
        /// form is matched by its type name, not by its Name property.
        /// </summary>
        static Form Open(string handler, string name)
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, handler, null, EventArgs.Empty);
            return main.MdiChildren.First(f => f.GetType().Name == name);
        }

        // 库存预警表 → 查看: goods whose stock ran out (可乐 after a loss of 5) are listed, the others not; with none, the program's message. 库存明细表 lists the moves with their unit price (a sale's sale price) and cost.
        [Fact]
        public void StockAlertListsTheGoodsThatRanOut()
        {
            string[] id = Setup();
            string e = "";
            Form alert = Open("库存预警表ToolStripMenuItem_Click", "FormMerchandiseStorageAlert");
            // Before any goods have run out, the preview's texts must contain this message.
            Assert.Contains("您没有设置任何库存预警商品", string.Join("", Ui.Run(() => Ui.Call(alert, "btPreview_Click", null, EventArgs.Empty))));
            var pal = FormMain.PAL;
            string palID = pal.GetNewPALID(ref e);
            Assert.True(pal.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && pal.Add(palID, DateTime.Now, "总仓", "管理员", "", ref e), e);
            // The 库存商品盈亏 bill removes all 5 可乐 as 报亏, bringing its stock to 0.
            Assert.True(((ClassLibraryOperation.PAL.ClassPALDetail)pal.PALDetail[0]).Add(1, "报亏", id[0], "可乐", "瓶", 0, 5m, "损坏", ref e), e);
            Assert.Empty(Ui.Run(() => Ui.Call(alert, "btPreview_Click", null, EventArgs.Empty)));
            // Selling 20 雪碧 at 3.5 leaves 20 of the 40.
            LoginTests.Sale("销售", "张三", "总仓", "管理员", 0m, "", new object[] { id[1], "雪碧", 3.5m, 20m, 3.5m });
            Form detail = Open("库存明细表ToolStripMenuItem_Click", "FormStorageDetailPrint");
            Ui.Call(detail, "FormStorageDetailPrint_Load", null, EventArgs.Empty);
            // The ledger starts at the opening-stock date, so the opening rows are included.
            Ui.Get<DateTimePicker>(detail, "DTFrom").Value = new DateTime(2026, 1, 1);
            Assert.Empty(Ui.Run(() => Ui.Call(detail, "buttonFind_Click", null, EventArgs.Empty)));
            // Quantities going out are negative. The sale row shows its sale price 3.5 as 单价 and
            // the opening cost 2.5 as 成本价.
            Assert.Equal(new[] { "库存初始化 可乐 5 2 2", "库存初始化 雪碧 40 2.5 2.5", "销售单基本信息 雪碧 -20 3.5 2.5", "库存商品盈亏 可乐 -5 2 2" }, Ui.Get<DataSet>(detail, "DS").Tables[0].Rows.Cast<DataRow>().Select(r => r["业务分类"] + " " + r["商品名称"] + " " + Convert.ToDecimal(r["数量"]).ToString("0") + " " + Convert.ToDecimal(r["单价"]).ToString("0.##") + " " + Convert.ToDecimal(r["成本价"]).ToString("0.##")));
            // The alert dataset read after the earlier preview holds only 可乐, at 0.
            DataRow row = Ui.Get<DataSet>(alert, "showDS").Tables[0].Rows.Cast<DataRow>().Single();
            Assert.Equal(new[] { id[0], "总仓", "0" }, new[] { row["商品内码"].ToString(), row["仓库"].ToString(), Convert.ToDecimal(row["库存数量"]).ToString("0") });
        }
    
        // 分仓库存报表 → 总仓 → 查看, 商品货位报表 and 商品类别库存表 → 查看: each goods' stock and value from the opening stock; none in another warehouse gives the program's message.
        [Fact]
        public void StockBalanceByWarehouseAndByGoods()
        {
            string[] id = Setup();
            Form byWarehouse = Open("分仓库存报表ToolStripMenuItem_Click", "FormStorageByWarehouse");
            // The activation handler runs before 总仓 is picked in CB1.
            Ui.Call(byWarehouse, "FormStorageByWarehouse_Activated", null, EventArgs.Empty);
            Ui.Get<ComboBox>(byWarehouse, "CB1").SelectedItem = "总仓";
            Assert.Empty(Ui.Run(() => Ui.Call(byWarehouse, "buttonPrint_Click", null, EventArgs.Empty)));
            Form byGoods = Open("商品货位报表ToolStripMenuItem_Click", "FormStorageByGoods");
            Assert.Empty(Ui.Run(() => Ui.Call(byGoods, "buttonPrint_Click", null, EventArgs.Empty)));
            foreach (DataSet ds in new[] { Ui.Get<DataSet>(byWarehouse, "dataSetStorageType"), Ui.Get<DataSet>(byGoods, "DS") })
                Assert.Equal(new[] { id[0] + " 5 10", id[1] + " 40 100" }, ds.Tables[0].Rows.Cast<DataRow>().Select(r => r["商品内码"] + " " + Convert.ToDecimal(r["库存数量"]).ToString("0") + " " + Convert.ToDecimal(r["库存金额"]).ToString("0")));
            Form byType = Open("商品类别库存表ToolStripMenuItem_Click", "FormStorageTypePrint");
            Assert.Empty(Ui.Run(() => Ui.Call(byType, "buttonFind_Click", null, EventArgs.Empty)));
            DataRow type = Ui.Get<DataSet>(byType, "DS").Tables[0].Rows.Cast<DataRow>().Single();
            // Category 01 sums to 5 + 40 = 45 units and 10 + 100 = 110.
            Assert.Equal("01 饮料 45 110", type["商品类别"] + " " + type["类别名称"] + " " + Convert.ToDecimal(type["库存数量"]).ToString("0") + " " + Convert.ToDecimal(type["库存金额"]).ToString("0"));
            string e = "";
            Assert.True(FormMain.Warehouse.Add("一号店", "店铺", "", "", "", "", "", ref e), e);
            // FirstActive is set back to true before the handler runs again, and the new 一号店 is
            // then selected in CB1.
            Ui.Set(byWarehouse, "FirstActive", true);
            Ui.Call(byWarehouse, "FormStorageByWarehouse_Activated", null, EventArgs.Empty);
            Ui.Get<ComboBox>(byWarehouse, "CB1").SelectedItem = "一号店";
            // 一号店 has no stock, so the only returned text is the no-data message.
            Assert.Equal(new[] { "没有满足条件的数据。" }, Ui.Run(() => Ui.Call(byWarehouse, "buttonPrint_Click", null, EventArgs.Empty)));
        }
    
        /// <summary>
        /// Adds a bill with no customer and no lines; only the type, amount and cash received vary.
        /// </summary>
        static void Sale(string type, decimal money, decimal received)
        {
            string e = "";
            string id = FormMain.Sell.GetNewSellID(ref e);
            Assert.True(FormMain.Sell.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e) && FormMain.Sell.Add(id, DateTime.Today, type, "", "总仓", money, "", received, "现金", "管理员", "", ref e), e);
        }

        // 员工业绩汇总表 → 查看: each staff's sales less returns, drilled to the staff's bills (as 员工业绩明细表 lists them); a start after the end is refused.
        [Fact]
        public void StaffAchievementFromTheSalesBills()
        {
            Setup();
            // Sales of 35 (paid) and 20 (unpaid), and a return of 10 (paid back).
            Sale("销售", 35m, 35m); Sale("销售", 20m, 0m); Sale("退货", 10m, 10m);
            Form form = Open("员工业绩汇总表ToolStripMenuItem_Click", "FormStaffAchievementSummary");
            Ui.Call(form, "FormStaffPerformance_Load", null, EventArgs.Empty);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            DataRow row = Ui.Get<DataSet>(form, "dataSetStaffAchievementSummary").Tables[0].Rows.Cast<DataRow>().Single();
            // 55 = 35 + 20, returns are 10, and 业绩金额 is 55 - 10 = 45; 收款金额 45 equals 35 + 0 + 10.
            // String columns print as they are, and numbers print as whole numbers.
            Assert.Equal("管理员 3 55 10 45 45", string.Join(" ", new[] { "员工姓名", "单据数", "销售金额", "退货金额", "收款金额", "业绩金额" }.Select(c => row[c] is string ? row[c].ToString() : Convert.ToDecimal(row[c]).ToString("0"))));
            LocalReport report = Ui.Drill(form, "员工姓名", "管理员");
            // The drill-down lists the three bills in the order they were entered.
            Assert.Equal(new[] { "销售", "销售", "退货" }, ((DataTable)report.DataSources[0].Value).Rows.Cast<DataRow>().Select(r => r["业务类型"].ToString()));
            Form detail = Open("员工业绩明细表ToolStripMenuItem_Click", "FormStaffAchievementDetail");
            Ui.Call(detail, "FormFormStaffAchievementDetail_Load", null, EventArgs.Empty);
            Assert.Empty(Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal(3, Ui.Get<DataSet>(detail, "dataSetStaffAchievementDetail").Tables[0].Rows.Count);
            // DTFrom two months ahead puts the start after the end, and the preview must return
            // only the refusal.
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today.AddMonths(2);
            Assert.Equal(new[] { "结束日期不应该小于起始日期！" }, Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
        }
    }
}
