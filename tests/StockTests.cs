/*
 * Tests for the stock screens and the stock ledger: opening stock, the stock list and its ledger,
 * stocktaking, profit and loss bills, transfers between warehouses and transforms of one
 * merchandise into another. Each test starts from Setup's two warehouses and two merchandise,
 * books stock either directly through FormMain's shared objects or through the forms' handlers,
 * and then reads the quantity per warehouse with Stock. Dialogs opened by a handler are filled by
 * the callbacks Fill and Item, which queue the typed values on the dialog with BeginInvoke. Worked
 * amounts follow from the fixed costs and quantities: goods leave the stock at their cost, not at
 * the price on the bill.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.MerchandiseStorage;
using WindowsApplicationMain.MerchandiseTransform;
using WindowsApplicationMain.PAL;
using WindowsApplicationMain.Redeploy;
using Xunit;

namespace Tests
{
    // Opening stock, stock list and ledger, stocktaking, profit and loss, transfers and transforms.
    [Collection("ui")]
    public class StockTests
    {
        // A fresh merchant with warehouses 总仓 and 一号店 and the merchandise 可乐 (6901) and 雪碧 (6902); returns their IDs.
        static string[] Setup()
        {
            LoginTests.LoggedIn();
            string e = "";
            // Both warehouses are added in one assertion; the second Add runs only if the first
            // succeeded.
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e) && FormMain.Warehouse.Add("一号店", "店铺", "", "", "", "", "", ref e), e);
            LoginTests.Category("饮料");
            // The returned IDs are in order 可乐 then 雪碧, so id[0] and id[1] below mean those two.
            return new[] { LoginTests.Merchandise("6901", "可乐", 3m, 2m), LoginTests.Merchandise("6902", "雪碧", 3m, 2m) };
        }

        /// <summary>
        /// The quantity of one merchandise in one warehouse; the amount the same call returns is
        /// ignored.
        /// </summary>
        static decimal Stock(string warehouse, string id)
        {
            decimal q = 0, m = 0;
            string e = "";
            // The list's loaded flag is cleared before each read, as each read here follows new
            // bookings.
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalance(warehouse, id, ref q, ref m, ref e), e);
            return q;
        }

        // Goods leave the stock at their cost: transferred 可乐 go out at 2, not at the transfer price 3.
        [Fact]
        public void BillsBookTheStockLedger()
        {
            string[] id = Setup();
            string e = "";
            var init = FormMain.InitStorageBalance;
            // Opening stock for 总仓: 100 可乐 at 2 and 40 雪碧 at 2.5.
            Assert.True(init.Load(ref e) && init.Add("总仓", new DateTime(2026, 1, 1), "管理员", ref e), e);
            var initDetail = (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)init.InitStorageBalanceDetail[0];
            Assert.True(initDetail.Add(id[0], "可乐", "瓶", 2m, 100m, ref e) && initDetail.Add(id[1], "雪碧", "瓶", 2.5m, 40m, ref e), e);
            Assert.Equal(100m, Stock("总仓", id[0]));

            var pal = FormMain.PAL;
            string palID = pal.GetNewPALID(ref e);
            Assert.True(pal.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && pal.Add(palID, DateTime.Now, "总仓", "管理员", "", ref e), e);
            // A loss of 5 可乐 takes 100 down to 95.
            Assert.True(((ClassLibraryOperation.PAL.ClassPALDetail)pal.PALDetail[0]).Add(1, "报亏", id[0], "可乐", "瓶", 0, 5m, "损坏", ref e), e);
            Assert.Equal(95m, Stock("总仓", id[0]));

            var rd = FormMain.Redeploy;
            string rdID = rd.GetNewRedeployID(ref e);
            Assert.True(rd.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && rd.Add(rdID, DateTime.Now, "总仓", "一号店", 0, "管理员", ref e), e);
            // 20 可乐 are moved at a price of 3 (60 in all) from 总仓 to 一号店, leaving 75 and 20.
            Assert.True(((ClassLibraryOperation.Redeploy.ClassRedeployDetail)rd.RedeployDetail[0]).Add(1, id[0], "可乐", "瓶", 3m, 20m, 60m, ref e), e);
            Assert.Equal(new[] { 75m, 20m }, new[] { Stock("总仓", id[0]), Stock("一号店", id[0]) });

            var tf = FormMain.MerchandiseTransform;
            string tfID = tf.GetNewTransformID(ref e);
            Assert.True(tf.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && tf.Add(tfID, DateTime.Now, "总仓", "管理员", "", ref e), e);
            var td = (ClassLibraryOperation.MerchandiseTransform.ClassTransformDetail)tf.TransformDetail[0];
            // 10 雪碧 at 2.5 go out and 10 可乐 at 2.5 come in, so 可乐 in 总仓 rises from 75 to 85 and 雪碧
            // falls from 40 to 30; the target total is 10 × 2.5 = 25.
            Assert.True(td.Add(1, "变出", id[1], "雪碧", "瓶", 2.5m, 10m, 25m, 3m, ref e) && td.Add(1, "变入", id[0], "可乐", "瓶", 2.5m, 10m, 25m, 3m, ref e), e);
            Assert.Equal(new[] { 85m, 30m }, new[] { Stock("总仓", id[0]), Stock("总仓", id[1]) });
            Assert.Equal(25m, td.TargetTotalMoney());

            Assert.True(FormMain.MerchandiseStorage.Load("总仓", id[0], new DateTime(2026, 1, 1), DateTime.Now.AddDays(1), ref e), e);
            var ledger = FormMain.MerchandiseStorage.MerchandiseStorageListDS.Tables[0].Rows.Cast<DataRow>().ToList();
            // The ledger lists each kind of bill once, in the order they were booked.
            Assert.Equal(new[] { "库存初始化", "库存商品盈亏", "商品调拨", "商品变幻" }, ledger.Select(r => r["业务类型"].ToString()));
            // The last money is 200 opening, minus 10 for the loss at 2, minus 40 for the transfer
            // at 2, plus 25 from the transform, which gives 175.
            Assert.Equal((85m, 175m), (Convert.ToDecimal(ledger.Last()["库存数量"]), Convert.ToDecimal(ledger.Last()["库存金额"])));

            Assert.True(rd.Delete(rdID, ref e), e);
            // Deleting the transfer takes 一号店 back to 0.
            Assert.Equal(0m, Stock("一号店", id[0]));
        }
    
        // Sold goods leave the stock at their cost: 商品库存 opens on all goods with what is left, and its 查看明细账 shows
        // each move with the stock after it and the sale with its cost and profit. 销售毛利明细表 and 净利润汇总表 take each sale at
        // that cost (成本价 to the cent, 净利润汇总表 with its cents), not at a price of purchases and returns made since.
        [Fact]
        public void SalesLeaveTheStockAtCostInTheStockListAndLedger()
        {
            string[] id = Setup();
            // Purchases 100 可乐 at 5 (500) and 200 雪碧 at 2.0125 (402.5), 902.5 in all.
            LoginTests.Purchase(DateTime.Today, "进货", "", "管理员", 902.5m, "现金", new object[] { id[0], "可乐", 5m, 100m }, new object[] { id[1], "雪碧", 2.0125m, 200m });
            // Sells 15 可乐 at 8 (120) and 20 雪碧 at 3.5 (70), 190 in all.
            LoginTests.Sale("销售", "", "总仓", "管理员", 190m, "现金", new object[] { id[0], "可乐", 8m, 15m, 8m }, new object[] { id[1], "雪碧", 3.5m, 20m, 3.5m });
            FormMerchandiseStorage1 stock = new FormMerchandiseStorage1();
            Assert.Empty(Ui.Run(() => { stock.Show(); Ui.Call(stock, "FormMerchandiseStorage1_Load"); Ui.Call(stock, "FormMerchandiseStorage1_Activated"); }));
            DataGridView list = Ui.Get<DataGridView>(stock, "dataGridViewMerchandiseList");
            // What is left at cost: 可乐 85 × 5 = 425, 雪碧 180 × 2.0125 = 362.25.
            Assert.Equal(new[] { "6901 可乐 85 425", "6902 雪碧 180 362.25" }, ((DataSet)list.DataSource).Tables[0].Rows.Cast<DataRow>().Select(r => r["商品名称"] + " " + Convert.ToDecimal(r["数量余额"]) + " " + Convert.ToDecimal(r["金额余额"])));

            Ui.Get<ComboBox>(stock, "comboBoxWarehouse").Text = "总仓";
            DataTable ledger = null;
            // The callback reads the ledger from the form the detail button opens and returns
            // false, so it claims no form.
            Assert.Empty(Ui.Run(() => Ui.Call(stock, "buttonDetailBook_Click"), f =>
            {
                Ui.Call(f, "FormMerchandiseStorage_Activated");
                ledger = ((DataSet)Ui.Get<DataGridView>(f, "dataGridViewList").DataSource).Tables[0];
                return false;
            }));
            // The purchase row has no cost or profit; the sale row keeps 85 worth 425, with a cost
            // of 15 × 5 = 75 and a profit of 120 − 75 = 45. Empty cells print as "".
            Assert.Equal(new[] { "100 500  ", "85 425 75 45" }, ledger.Rows.Cast<DataRow>().Select(r => string.Join(" ", new[] { "库存数量", "库存金额", "库存成本", "毛利润" }.Select(c => r[c] is DBNull ? "" : Convert.ToDecimal(r[c]).ToString("0.##")))));
            stock.Close();

            // A return of 5 雪碧 at 2.4 is booked after the sale; the reports below must still cost
            // the sale at 2.0125.
            LoginTests.Purchase(DateTime.Today, "退货", "", "管理员", -12m, "现金", new object[] { id[1], "雪碧", 2.4m, -5m });
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, "销售毛利明细表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSaleProfitDetailPrint");
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            // 雪碧's cost price shows as 2.01, its cost as 20 × 2.0125 = 40.25 and its profit as 70
            // − 40.25 = 29.75.
            Assert.Equal(new[] { "可乐 5 75 45", "雪碧 2.01 40.25 29.75" }, ((DataSet)Ui.Get<BindingSource>(form, "销售毛利BindingSource").DataSource).Tables[0].Rows.Cast<DataRow>().Select(r => r["品名规格"] + " " + r["成本价"] + " " + r["成本金额"] + " " + r["毛利"]));
            Ui.Call(main, "净利润汇总表ToolStripMenuItem_Click");
            form = main.MdiChildren.First(f => f.Name == "FormCapitalProfitSummary");
            Ui.Call(form, "FormCapitalProfitSummary_Load", null, EventArgs.Empty);
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            // Revenue 190, cost 75 + 40.25 = 115.25 and net 190 − 115.25 = 74.75 on the unlabelled
            // last row.
            Assert.Equal(new[] { "销售收入 190", "销售成本 115.25", " 74.75" }, Ui.Get<DataSet>(form, "showDS").Tables[0].Rows.Cast<DataRow>().Select(r => r["二级分类"] + " " + r["金额"]));
            main.Close();
        }

        // Fills a FormStorageInput dialog: merchandise code first, then the other fields by label order.
        static Func<Form, bool> Fill(params string[] values)
        {
            return f =>
            {
                FormStorageInput d = f as FormStorageInput;
                if (d == null) return false;
                // Non-label controls of the layout panel in their control order; value i goes to
                // box i, and a null value leaves that box as it is.
                var boxes = d.tableLayoutPanel.Controls.OfType<Control>().Where(c => !(c is Label)).ToList();
                for (int i = 0; i < values.Length; i++) if (values[i] != null) boxes[i].Text = values[i];
                // OK is clicked after the values are set; if the dialog is still visible, as when
                // an entry is refused, it is closed.
                d.BeginInvoke(new Action(() => { d.buttonOK.PerformClick(); if (d.Visible) d.Close(); }));
                return true;
            };
        }

        [Fact]
        public void ProfitAndLossBillIsSavedListedReopenedAndPrinted()
        {
            string[] id = Setup();
            FormPAL list = new FormPAL("", null, null);
            Ui.Call(list, "FormPAL_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(list, "FormPAL_Activated")));
            FormInputPAL bill = new FormInputPAL(list, "");
            Ui.Call(bill, "FormInputPAL_Load");
            Ui.Call(bill, "FormInputPAL_Activated");
            Ui.Get<ComboBox>(bill, "comboBoxWarehouse").Text = "总仓";
            string palID = Ui.Get<TextBox>(bill, "textBoxPALID").Text;
            // A quantity written as "五" must be refused as not numeric.
            Assert.Contains(Ui.Run(() => Ui.Call(bill, "buttonNewDetail_Click"), Fill("6901", "报亏", "五", "损坏")), t => t.Contains("“数量”必须是数字"));
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonNewDetail_Click"), Fill("6901", "报亏", "5", "损坏")));
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonSaveClose_Click")));
            // No opening stock was booked, so the loss of 5 leaves -5.
            Assert.Equal(-5m, Stock("总仓", id[0]));

            // The loaded flag is cleared so the refresh reads the list again, with the new bill in
            // its first row.
            FormMain.PAL.Loaded = false;
            Ui.Call(list, "buttonRefreshPALList_Click");
            Assert.Equal(palID, FormMain.PAL.PALListDS.Tables[0].Rows[0]["盈亏单编号"]);
            FormInputPAL again = new FormInputPAL(list, palID);
            Ui.Call(again, "FormInputPAL_Load");
            Ui.Call(again, "FormInputPAL_Activated");
            DataGridView grid = Ui.Get<DataGridView>(again, "dataGridView");
            Assert.Equal("损坏", ((DataSet)grid.DataSource).Tables[0].Rows[0]["盈亏原因"]);
            Form print = null;
            // The callback records each form it sees and claims none; the last one must be the
            // print form.
            Ui.Run(() => Ui.Call(again, "buttonPrintPreview_Click"), f => { print = f; return false; });
            Assert.Equal("FrmPALPrint", print?.GetType().Name);
        }
    
        // 保存并新增 starts a new bill: an ID already used is refused, not saved over that bill.
        [Fact]
        public void ProfitAndLossBillSaveNewStartsAFreshBill()
        {
            string[] id = Setup();
            FormPAL list = new FormPAL("", null, null);
            Ui.Call(list, "FormPAL_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(list, "FormPAL_Activated")));
            FormInputPAL bill = new FormInputPAL(list, "");
            Ui.Call(bill, "FormInputPAL_Load");
            Ui.Call(bill, "FormInputPAL_Activated");
            Ui.Get<ComboBox>(bill, "comboBoxWarehouse").Text = "总仓";
            string palID = Ui.Get<TextBox>(bill, "textBoxPALID").Text;
            Ui.Get<TextBox>(bill, "textBoxMemo").Text = "第一张";
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonNewDetail_Click"), Fill("6901", "报亏", "5", "损坏")));
            // Saving with "new" must hand the form a fresh bill number.
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonSaveNew_Click")));
            Assert.NotEqual(palID, Ui.Get<TextBox>(bill, "textBoxPALID").Text);
            Ui.Get<TextBox>(bill, "textBoxPALID").Text = palID;
            Ui.Get<TextBox>(bill, "textBoxMemo").Text = "第二张";
            // The first bill's number typed back in must be refused as already existing.
            Assert.Contains(Ui.Run(() => Ui.Call(bill, "buttonSaveClose_Click")), t => t.Contains("已经存在"));
            string e = "";
            FormMain.PAL.Loaded = false;
            Assert.True(FormMain.PAL.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
            // The first bill keeps its memo "第一张", so the refused save did not overwrite it.
            Assert.Equal("第一张", FormMain.PAL.PALListDS.Tables[0].Select("盈亏单编号 = '" + palID + "'")[0]["说明"]);
            // AllDataSaved is set before closing the refused bill.
            Ui.Set(bill, "AllDataSaved", true);
            bill.Close();
        }

        [Fact]
        public void TransferMovesStockBetweenWarehousesAndIsReopenedAndPrinted()
        {
            string[] id = Setup();
            string e = "";
            // Opening stock of 50 可乐 at 2 in 总仓.
            Assert.True(FormMain.InitStorageBalance.Load(ref e) && FormMain.InitStorageBalance.InitStorageBalanceDetailAccountting("总仓", DateTime.Today, id[0], "可乐", 2m, 50m, ref e), e);
            FormRedeploy list = new FormRedeploy();
            Ui.Call(list, "FormRedeploy_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(list, "FormRedeploy_Activated")));
            FormInputRedeploy bill = new FormInputRedeploy(list, "");
            Ui.Call(bill, "FormInputRedeploy_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "FormInputRedeploy_Activated")));
            bill.comboBoxFromWarehouse.Text = "总仓";
            Ui.Get<ComboBox>(bill, "comboBoxToWarehouse").Text = "一号店";
            string billID = Ui.Get<TextBox>(bill, "textBoxRedeployID").Text;
            // A transfer quantity of 0 must be refused.
            Assert.Contains(Ui.Run(() => Ui.Call(bill, "buttonNewDetail_Click"), Fill("6901", "0", "2")), t => t.Contains("“调拨数量”必须大于零"));
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonNewDetail_Click"), Fill("6901", "20", "2")));
            Assert.Empty(Ui.Run(() => Ui.Call(bill, "buttonSaveClose_Click")));
            // Moving 20 of the 50 leaves 30 in 总仓 and 20 in 一号店.
            Assert.Equal(new[] { 30m, 20m }, new[] { Stock("总仓", id[0]), Stock("一号店", id[0]) });
            DataSet all = new DataSet();
            Assert.True(FormMain.Redeploy.LoadAllData(DateTime.Today, DateTime.Today.AddDays(1), ref all, ref e), e);
            // The first joined row names both warehouses and the quantity 20.
            Assert.Equal(new object[] { "总仓", "一号店", 20m }, new[] { "调出仓库", "调入仓库", "调拨数量" }.Select(c => all.Tables[0].Rows[0][c]));

            FormInputRedeploy again = new FormInputRedeploy(list, billID);
            Ui.Call(again, "FormInputRedeploy_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(again, "FormInputRedeploy_Activated")));
            // 20 moved at 2 gives the bill total 40.00.
            Assert.Equal("40.00", again.textBoxMoney.Text);
            Form print = null;
            Ui.Run(() => Ui.Call(again, "buttonPrintPreview_Click"), f => { print = f; return false; });
            Assert.Equal("FrmDBDPrint", print?.GetType().Name);
        }
    
        [Fact]
        public void OpeningStockIsBookedShownInTheStockListAndLedgerAndPrinted()
        {
            string[] id = Setup();
            string e = "";
            FormInitWarehouseStorageBalance list = new FormInitWarehouseStorageBalance(1);
            Ui.Call(list, "FormInitWarehouseStorageBalance_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(list, "FormInitWarehouseStorageBalance_Activated")));
            FormInputInitStorageBalance2 form = new FormInputInitStorageBalance2(list, "");
            Ui.Call(form, "FormInputInitStorageBalance2_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(form, "FormInputInitStorageBalance2_Activated")));
            Ui.Get<ComboBox>(form, "comboBoxWarehouse").Text = "总仓";
            bool saved = false;
            // Saving the bill header shows a message asking to confirm 总仓 as the warehouse to be
            // initialised, and returns true.
            Assert.Contains(Ui.Run(() => saved = (bool)Ui.Call(form, "SaveInitBaseInfo")), t => t.Contains("请您确认您要初始化的店铺/仓库是“总仓”"));
            Assert.True(saved);
            // One opening line of 100 可乐 at 2 books the stock straight away.
            Assert.True(form.SaveInitDetail(id[0], "可乐", "瓶", 2m, 0m, 100m, ref e), e);
            Assert.Equal(100m, Stock("总仓", id[0]));

            FormMerchandiseStorage1 stock = new FormMerchandiseStorage1();
            Assert.Empty(Ui.Run(() => { Ui.Call(stock, "FormMerchandiseStorage1_Load"); Ui.Call(stock, "FormMerchandiseStorage1_Activated"); }));
            Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList("总仓", "K", "可乐", ref e), e);
            DataRow row = FormMain.MerchandiseStorage.MerchandiseStorageBalanceListDSByFilter.Tables[0].Rows[0];
            // 100 at 2 gives 200 and an average price of 2.
            Assert.Equal(new[] { 100m, 200m, 2m }, new[] { "数量余额", "金额余额", "平均价" }.Select(c => Convert.ToDecimal(row[c])));

            FormMerchandiseStorage ledger = new FormMerchandiseStorage();
            Assert.Empty(Ui.Run(() => { ledger.Show(); Ui.Call(ledger, "FormMerchandiseStorage_Activated"); }));
            Ui.Get<ComboBox>(ledger, "comboBoxWarehouse").Text = "总仓";
            Ui.Get<TextBox>(ledger, "textBoxMerchandiseShortName").Text = "6901";
            // Leaving the code box resolves 6901 to the merchandise before the ledger is
            // refreshed.
            Ui.Call(ledger, "textBoxMerchandiseShortName_Leave");
            Assert.Empty(Ui.Run(() => Ui.Call(ledger, "buttonRefreshList_Click")));
            // The opening stock is the ledger's first and only move, so the balance label reads
            // 100.
            Assert.Equal("数量余额：100", Ui.Get<Label>(ledger, "labelAmountBalance").Text);
            Assert.Equal("库存初始化", ((DataSet)Ui.Get<DataGridView>(ledger, "dataGridViewList").DataSource).Tables[0].Rows[0]["业务类型"]);

            Form print = null;
            DataSet detail = new DataSet();
            // The opening detail list is merged into a new DataSet before it is handed to the
            // report.
            detail.Merge(((ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)FormMain.InitStorageBalance.InitStorageBalanceDetail[0]).InitStorageBalanceDetailListDS);
            Ui.Run(() => list.ShowReport("总仓", DateTime.Today.ToLongDateString(), "管理员", detail), f => { print = f; return false; });
            Assert.Equal("FormStorageInitPrint", print?.GetType().Name);
        }
    
        [Fact]
        public void StocktakingBooksTheDifferenceThroughAProfitAndLossBill()
        {
            string[] id = Setup();
            string e = "";
            // Opening stock of 100 可乐 is booked for yesterday, before the count starts.
            Assert.True(FormMain.InitStorageBalance.Load(ref e) && FormMain.InitStorageBalance.InitStorageBalanceDetailAccountting("总仓", DateTime.Today.AddDays(-1), id[0], "可乐", 2m, 100m, ref e), e);
            FormCheckStorage list = new FormCheckStorage(0);
            Ui.Call(list, "FormCheckStorage_Load");
            Assert.Empty(Ui.Run(() => Ui.Call(list, "FormCheckStorage_Activated")));
            FormInputCheckStorage sheet = new FormInputCheckStorage(list, "");
            Assert.Empty(Ui.Run(() => { sheet.Show(); Ui.Call(sheet, "FormInputCheckStorage_Activated"); }));
            Ui.Get<ComboBox>(sheet, "comboBoxWarehouse").Text = "总仓";
            // The messages of each step are collected in one list, so the assert below can show
            // them all.
            var texts = Ui.Run(() => Ui.Call(sheet, "buttonStartCheck_Click"));
            Ui.Get<TextBox>(sheet, "textBoxMerchandiseCode1").Text = "6901";
            // The count for 6901 is entered as 96.
            texts.AddRange(Ui.Run(() => Ui.Call(sheet, "buttonInputAmount_Click"), Fill("96")));
            // Booking the count opens the profit and loss list; its Activated handler is queued so
            // it loads.
            texts.AddRange(Ui.Run(() => Ui.Call(sheet, "buttonAccount_Click"), f => f is FormPAL && f.BeginInvoke(new Action(() => Ui.Call(f, "FormPAL_Activated"))) != null));
            Assert.True(texts.Any(t => t.StartsWith("系统为您自动生成了商品盈亏单")), string.Join("\n", texts));
            Assert.Equal(96m, Stock("总仓", id[0]));
            FormMain.PAL.Loaded = false;
            Assert.True(FormMain.PAL.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
            var pal = (ClassLibraryOperation.PAL.ClassPALDetail)FormMain.PAL.PALDetail[0];
            Assert.True(pal.Load(ref e), e);
            // 100 on the books and 96 counted give a loss of 4 with the reason "盘点".
            Assert.Equal(new object[] { "报亏", 4m, "盘点" }, new[] { "盈亏种类", "报亏数量", "盈亏原因" }.Select(c => pal.PALDetailListDS.Tables[0].Rows[0][c]));
        }
    
        // Fills the transform's detail window: merchandise code, quantity, price.
        static Func<Form, bool> Item(string code, string amount, string price)
        {
            // The detail form's handlers and text boxes are reached through non-public instance
            // members by reflection; each handler is called with a null sender and
            // EventArgs.Empty.
            var t = typeof(FormInputMerchandiseTransformTargetDetail);
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            Action<Form, string> call = (f, m) => t.GetMethod(m, flags).Invoke(f, new object[] { null, EventArgs.Empty });
            Func<Form, string, TextBox> box = (f, n) => (TextBox)t.GetField(n, flags).GetValue(f);
            // Claims only the detail form and queues the entry on it: code, then Leave to resolve
            // it, then quantity and price, then save and close.
            return f => f is FormInputMerchandiseTransformTargetDetail && f.BeginInvoke(new Action(() =>
            {
                call(f, "FormInputMerchandiseTransformTargetDetail_Activated");
                box(f, "textBoxShortName").Text = code;
                call(f, "textBoxShortName_Leave");
                box(f, "textBoxAmount").Text = amount;
                box(f, "textBoxPrice").Text = price;
                call(f, "buttonSaveClose_Click");
            })) != null;
        }

        [Fact]
        public void TransformTurnsOriginalIntoTargetMerchandiseAndIsReopenedAndPrinted()
        {
            string[] id = Setup();
            string e = "";
            // Opening stock of 10 雪碧 in 总仓.
            Assert.True(FormMain.InitStorageBalance.Load(ref e) && FormMain.InitStorageBalance.InitStorageBalanceDetailAccountting("总仓", DateTime.Today.AddDays(-1), id[1], "雪碧", 2m, 10m, ref e), e);
            FormMerchandiseTransform list = new FormMerchandiseTransform();
            Assert.Empty(Ui.Run(() => { Ui.Call(list, "FormMerchandiseTransform_Load"); Ui.Call(list, "FormMerchandiseTransform_Activated"); }));
            FormInputMerchandiseTransform bill = new FormInputMerchandiseTransform(list, "");
            Assert.Empty(Ui.Run(() => { bill.Show(); Ui.Call(bill, "FormInputMerchandiseTransform_Activated"); }));
            Ui.Get<ComboBox>(bill, "comboBoxWarehouse").Text = "总仓";
            string billID = Ui.Get<TextBox>(bill, "textBoxTransformID").Text;
            var texts = Ui.Run(() => Ui.Call(bill, "BtNewOriginal_Click"), Item("6902", "4", "2"));
            // A bill with only the original merchandise must be refused for lacking a target.
            Assert.Contains(Ui.Run(() => Ui.Call(bill, "BtSaveClose_Click")), t => t.StartsWith("缺少变幻后的目标商品"));
            texts.AddRange(Ui.Run(() => Ui.Call(bill, "BtNewTarget_Click"), Item("6901", "4", "2")));
            texts.AddRange(Ui.Run(() => Ui.Call(bill, "BtSaveClose_Click")));
            Assert.True(texts.Count == 0, string.Join("\n", texts));
            // 4 雪碧 turn into 4 可乐: 可乐 0 + 4 = 4, 雪碧 10 − 4 = 6.
            Assert.Equal(new[] { 4m, 6m }, new[] { Stock("总仓", id[0]), Stock("总仓", id[1]) });

            FormInputMerchandiseTransform again = new FormInputMerchandiseTransform(list, billID);
            Assert.Empty(Ui.Run(() => { again.Show(); Ui.Call(again, "FormInputMerchandiseTransform_Activated"); }));
            // The target total is 4 × 2 = 8.00, shown with a currency sign.
            Assert.Equal("￥8.00", Ui.Get<TextBox>(again, "textBoxTotalTargetMoney").Text);
            Form print = null;
            Ui.Run(() => Ui.Call(again, "buttonPrintPreview_Click"), f => { print = f; return false; });
            Assert.Equal("FrmBHDPrint", print?.GetType().Name);
        }
    }
}
