using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using WindowsApplicationMain;
using WindowsApplicationMain.POS;
using Xunit;

namespace Tests
{
    // Goods and staff rankings, margin and purchase/sale/stock summaries, and the OceanReport sales, POS sales,
    // margin and purchase reports, computed from bills entered through the program's classes.
    [Collection("ui")]
    public class ReportsRankTests
    {
        // A fresh merchant with 总仓 and 一号店, the customer 张三, 可乐 (参考进价 2) and 雪碧 (参考进价 2.5); today a purchase of
        // 可乐 10 x 1.5 into 总仓, a sale by 管理员 to 张三 from 总仓 of 可乐 8 x 2.5 and 雪碧 1 x 4, and a sale by 李明 from 一号店 of 雪碧 5 x 4.
        // Returns the IDs of 可乐 and 雪碧.
        static string[] Setup()
        {
            LoginTests.LoggedIn();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e) && FormMain.Warehouse.Add("一号店", "店铺", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Bargainer.Add("张三", "否", "是", "否", "否", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            LoginTests.Category("饮料");
            string[] id = { LoginTests.Merchandise("6901", "可乐", 3.5m, 2m), LoginTests.Merchandise("6902", "雪碧", 3.5m, 2.5m) };
            LoginTests.Purchase(DateTime.Today, "进货", "", "管理员", 15m, "工行", new object[] { id[0], "可乐", 1.5m, 10m });
            LoginTests.Sale("销售", "张三", "总仓", "管理员", 24m, "工行", new object[] { id[0], "可乐", 2.5m, 8m, 3.5m }, new object[] { id[1], "雪碧", 4m, 1m, 3.5m });
            LoginTests.Sale("销售", "", "一号店", "李明", 20m, "工行", new object[] { id[1], "雪碧", 4m, 5m, 3.5m });
            return id;
        }

        // The screen that the FormMain handler opens (name: its Name).
        static Form Open(string handler, string name)
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, handler, null, EventArgs.Empty);
            return main.MdiChildren.Single(f => f.Name == name);
        }

        // The table the report viewer shows, each row as its values joined by spaces (numbers without trailing zeros).
        static string[] Shown(Form form, string viewer = "crystalReportViewer")
        {
            ReportDocument report = (ReportDocument)Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, viewer).ReportSource;
            return Ui.Get<DataTable>(report, "Table").Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(v => v is string || v is DateTime ? v.ToString() : Convert.ToDecimal(v).ToString("0.##")))).ToArray();
        }

        static string[] View(Form form, int top = 0)
        {
            if (top > 0) Ui.Get<NumericUpDown>(form, "numericUpDownTop").Value = top;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonPrint_Click", null, EventArgs.Empty)));
            return Shown(form, "crystalReportViewer1");
        }

        // 商品利润汇总 → 查看: each merchandise's quantity, sales, cost (average purchase price, else 参考进价) and margin; the rankings
        // order the same rows by margin, sales and quantity and number them, down to the first 前…名.
        [Fact]
        public void MerchandiseMarginAndRankings()
        {
            string[] id = Setup();
            Assert.Equal(new[] { id[0] + " 可乐 瓶 8 20 12 8", id[1] + " 雪碧 瓶 6 24 15 9" }, View(Open("商品利润汇总ToolStripMenuItem_Click", "FormMerchandiseMargin")));
            Assert.Equal(new[] { "1 " + id[1] + " 雪碧 瓶 6 24 15 9", "2 " + id[0] + " 可乐 瓶 8 20 12 8" }, View(Open("商品创利排行榜ToolStripMenuItem1_Click", "FormMerchandiseMarginTop")));
            Assert.Equal(new[] { "雪碧", "可乐" }, View(Open("商品销售额排行榜ToolStripMenuItem_Click", "FormMerchandiseRevenueTop")).Select(r => r.Split(' ')[2]));
            Assert.Equal(new[] { "1 " + id[0] + " 可乐 瓶 8 20 12 8" }, View(Open("商品销量排行榜ToolStripMenuItem_Click", "FormMerchandiseSellAmountTop"), 1));
        }

        // 员工销售额/销量/创利汇总 → 查看: each staff's sales, ranked; a start after the end is refused; a month without sales has no data.
        [Fact]
        public void StaffRankingsAndTheirDateRange()
        {
            Setup();
            Assert.Equal(new[] { "1 管理员 9 24 14.5 9.5", "2 李明 5 20 12.5 7.5" }, View(Open("员工销售额汇总ToolStripMenuItem1_Click", "FormStaffRevenueTop")));
            Assert.Equal(new[] { "1 管理员 9 24 14.5 9.5" }, View(Open("员工销量汇总ToolStripMenuItem_Click", "FormStaffSellAmountTop"), 1));
            Form form = Open("员工创利汇总ToolStripMenuItem1_Click", "FormStaffMarginTop");
            Assert.Equal(new[] { "管理员", "李明" }, View(form).Select(r => r.Split(' ')[1]));
            Ui.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = DateTime.Today.AddMonths(2);
            Assert.Equal(new[] { "结束日期不应该小于起始日期。" }, Ui.Run(() => Ui.Call(form, "buttonPrint_Click", null, EventArgs.Empty)));
            Ui.Get<DateTimePicker>(form, "dateTimePickerTo").Value = DateTime.Today.AddMonths(3);
            Assert.Equal(new[] { "没有满足条件的数据。" }, Ui.Run(() => Ui.Call(form, "buttonPrint_Click", null, EventArgs.Empty)));
        }

        // 商品进销存汇总 → 查看: stock before the period, purchased, sold, other moves and the stock after, from the stock ledger;
        // from tomorrow on, today's moves are the opening stock.
        [Fact]
        public void MerchandisePurchaseSaleStock()
        {
            string[] id = Setup();
            Form form = Open("商品进销存汇总ToolStripMenuItem_Click", "FormMerchandiseSSS");
            Assert.Equal(new[] { id[0] + " 可乐 瓶 0 10 15 8 20 0 2", id[1] + " 雪碧 瓶 0 0 0 6 24 0 -6" }, View(form));
            Ui.Get<DateTimePicker>(form, "dateTimePickerFrom").Value = DateTime.Today.AddDays(1);
            Ui.Get<DateTimePicker>(form, "dateTimePickerTo").Value = DateTime.Today.AddDays(1);
            Assert.Equal(new[] { id[0] + " 可乐 瓶 2 0 0 0 0 0 2", id[1] + " 雪碧 瓶 -6 0 0 0 0 0 -6" }, View(form));
        }

        // 按商品汇总 / 按销售单汇总 (净营销): the chosen customer's sales lines summed by merchandise and by bill; another customer has none.
        [Fact]
        public void SalesOfACustomerByMerchandiseAndByBill()
        {
            Setup();
            Form byMerchandise = Open("按商品汇总ToolStripMenuItem_Click", "FormReport_Sell_Buyer_Merchandise");
            Assert.Empty(Ui.Run(() => Ui.Call(byMerchandise, "FormReport_Sell_Buyer_Merchandise_Activated", null, EventArgs.Empty)));
            Assert.Empty(Ui.Run(() => Ui.Get<ComboBox>(byMerchandise, "comboBoxBuyer").SelectedItem = "张三"));
            Assert.Equal(new[] { "可乐 瓶 8 20", "雪碧 瓶 1 4" }, Shown(byMerchandise));
            Form byBill = Open("按销售单汇总ToolStripMenuItem2_Click", "FormReport_Sell_Buyer_SellID");
            Assert.Empty(Ui.Run(() => Ui.Call(byBill, "FormReport_Sell_Buyer_SellID_Activated", null, EventArgs.Empty)));
            Assert.Empty(Ui.Run(() => Ui.Get<ComboBox>(byBill, "comboBoxBuyer").SelectedItem = "张三"));
            Assert.Equal(new[] { "9 24" }, Shown(byBill).Select(r => r.Substring(r.LastIndexOf(' ', r.LastIndexOf(' ') - 1) + 1)));
            Ui.Get<ComboBox>(byBill, "comboBoxBuyer").Text = "李四";
            Assert.Equal(new[] { "没有符合条件的数据。" }, Ui.Run(() => Ui.Call(byBill, "buttonRefreshList_Click", null, EventArgs.Empty)));
        }
            // 按商品汇总 / 按销售单汇总 (POS销售报表): a till sale of 可乐 on credit to 张三, uploaded, summed by merchandise and by receipt;
        // 商品销量排行榜 counts it, 在线销售数量排行榜 (the sales bills only) does not.
        [Fact]
        public void POSSalesOfACustomerAndTheOnlineRanking()
        {
            string[] id = Setup();
            FormPOSMain pos = LoginTests.OpenPOS();
            Ui.Get<TextBox>(pos, "textBoxMerchandiseCode").Text = "6901";
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "PressEnterInMerchandiseCode")));
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "张三";
            Ui.Get<Button>(pos, "buttonOnCredit").Focus();
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonOnCredit_Click"), f => f is FormPOSOnCredit && f.BeginInvoke((Action)(() => Ui.Get<Button>(f, "buttonOK").PerformClick())) != null));
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
            Form byMerchandise = Open("按商品汇总ToolStripMenuItem1_Click", "FormReport_POSSell_Buyer_Merchandise");
            Assert.Empty(Ui.Run(() => Ui.Call(byMerchandise, "FormReport_POSSell_Buyer_Activated", null, EventArgs.Empty)));
            Assert.Empty(Ui.Run(() => Ui.Get<ComboBox>(byMerchandise, "comboBoxBuyer").SelectedItem = "张三"));
            Assert.Equal(new[] { "6901 可乐 瓶 1 3.5" }, Shown(byMerchandise));
            Form byBill = Open("按销售单汇总ToolStripMenuItem3_Click", "FormReport_POSSell_Buyer_SellID");
            Assert.Empty(Ui.Run(() => Ui.Call(byBill, "FormReport_POSSell_Buyer_Activated", null, EventArgs.Empty)));
            Assert.Empty(Ui.Run(() => Ui.Get<ComboBox>(byBill, "comboBoxBuyer").SelectedItem = "张三"));
            Assert.Equal(new[] { "1 3.5" }, Shown(byBill).Select(r => r.Substring(r.LastIndexOf(' ', r.LastIndexOf(' ') - 1) + 1)));
            Assert.Equal(new[] { "1 可乐 9", "2 雪碧 6" }, View(Open("商品销量排行榜ToolStripMenuItem_Click", "FormMerchandiseSellAmountTop")).Select(r => string.Join(" ", r.Split(' ').Where((v, i) => i == 0 || i == 2 || i == 4))));
            Assert.Equal(new[] { "1 可乐 8", "2 雪碧 6" }, View(Open("在线销售数量排行榜ToolStripMenuItem_Click", "FormSaleAmountOrder")).Select(r => string.Join(" ", r.Split(' ').Where((v, i) => i == 0 || i == 2 || i == 4))));
        }

        // 单品利润 → 一号店 → 刷新报表数据: that shop's sales by merchandise with cost and margin; 销售利润汇总 finds the same window.
        [Fact]
        public void MarginOfAShopByMerchandise()
        {
            string[] id = Setup();
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, "单品利润ToolStripMenuItem_Click", null, EventArgs.Empty);
            Form form = main.MdiChildren.Single();
            Assert.Empty(Ui.Run(() => Ui.Call(form, "FormReport_Sell_Margin_Warehouse_Activated", null, EventArgs.Empty)));
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonRefreshList_Click", null, EventArgs.Empty)));
            Assert.Equal(2, Shown(form).Length);
            Ui.Get<ComboBox>(form, "comboBoxWarehouse").SelectedItem = "一号店";
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonRefreshList_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { id[1] + " 雪碧 瓶 5 20 12.5 7.5" }, Shown(form));
            Ui.Call(main, "销售利润汇总ToolStripMenuItem_Click", null, EventArgs.Empty);
            Assert.Single(main.MdiChildren);
        }

        // 进货信息自定义汇总: nothing chosen is refused; with 可乐 and 雪碧 chosen from the merchandise tree, their purchases summed by merchandise.
        [Fact]
        public void PurchasesOfChosenMerchandise()
        {
            string[] id = Setup();
            Form form = Open("进货信息自定义汇总ToolStripMenuItem_Click", "FormReport_Stock_UserDefine_Merchandise");
            Assert.Equal(new[] { "请您选择您要查看的商品。" }, Ui.Run(() => Ui.Call(form, "buttonRefreshList_Click", null, EventArgs.Empty)));
            foreach (string m in id)
                Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonAddMerchandise_Click", null, EventArgs.Empty), f => { if (f is FormChooseMerchandiseInTree) FormMain.ChoosedMerchandiseID = m; return false; }));
            Assert.Equal(new object[] { "可乐", "雪碧" }, Ui.Get<ComboBox>(form, "comboBoxMerchandise").Items.Cast<object>());
            Assert.Empty(Ui.Run(() => Ui.Call(form, "buttonRefreshList_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "可乐 瓶 10 15" }, Shown(form));
        }
    }
}
