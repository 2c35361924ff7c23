/*
 * Tests for the purchase, sales and POS screens, run in the "ui" collection. Each test drives
 * forms by calling their event handlers by name and fills any dialog a handler opens from a
 * callback that queues the input through BeginInvoke. Results are then read back through
 * FormMain's static objects: the bargainer balance, the stock over all warehouses and the
 * money-account balance. Most tests first build the same records with BasicData, so the amounts
 * they assert all follow from one merchandise and the fixed prices typed on the screens.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.POS;
using WindowsApplicationMain.Sell;
using WindowsApplicationMain.Stock;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class SalesTests
    {
        /// <summary>
        /// Adds a bargainer; the third and fourth arguments are the flags the callers use to mark a
        /// supplier ("是", "否") or a customer ("否", "是").
        /// </summary>
        static void AddBargainer(string name, string vendor, string buyer)
        {
            string e = "";
            // All other fields are left empty or set to today, and the error text comes back
            // through e as the assertion message.
            Assert.True(FormMain.Bargainer.Add(name, vendor, buyer, "否", "否", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ref e), e);
        }

        /// <summary>
        /// Reads a bargainer's balance. In these tests a supplier's due comes out positive (100
        /// bought, 30 paid gives 70) and a customer's receivable comes out negative (35 sold, 5
        /// received gives -30).
        /// </summary>
        internal static decimal Balance(string name)
        {
            string e = ""; decimal b = 0;
            Assert.True(FormMain.Bargainer.GetBargainerBalance(name, ref b, ref e), e);
            return b;
        }


        // The basic data a bill needs: a supplier and a customer, a warehouse, a cash account and one merchandise; returns its 商品内码.
        internal static string BasicData()
        {
            string e = "";
            AddBargainer("华联商行", "是", "否");
            AddBargainer("张三", "否", "是");
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            // The merchandise ID comes from LoginTests.Cola; tests later reach it on the screens
            // by typing or scanning "6901".
            return LoginTests.Cola(3.5m, 2m);
        }

        // The stock of one merchandise over all warehouses (商品出入库明细).
        internal static decimal Stock(string mid)
        {
            string e = "";
            DataSet ds = new DataSet();
            Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalanceList(mid, ref ds, ref e), e);
            // Sums 数量余额 over every row of the balance list, one row per warehouse holding it. With
            // no opening stock, a sale of 10 gives -10.
            return ds.Tables[0].Rows.Cast<DataRow>().Sum(r => Convert.ToDecimal(r["数量余额"]));
        }

        /// <summary>
        /// Runs FormMain's Load handler without showing the form, which is enough for its menu
        /// handlers to open MDI children.
        /// </summary>
        internal static FormMain Main()
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            return main;
        }

        // 商品进货 → 新增 → 新增商品: a purchase bill entered through the screens is saved, raises the supplier's due, and shows in the list again.
        [Fact]
        public void PurchaseBillEnteredOnTheScreens()
        {
            LoginTests.LoggedIn();
            string mid = BasicData();
            FormMain main = Main();
            // The menu handler opens the purchase list as an MDI child, found again by its form
            // name.
            Ui.Call(main, "商品进货ToolStripMenuItem_Click");
            FormStock list = (FormStock)main.MdiChildren.First(f => f.Name == "FormStock");
            Ui.Call(list, "FormStock_Activated");
            // An empty bill number opens a new bill; a bill number reopens that bill, as the
            // reopening later in this test does.
            FormInputStock input = new FormInputStock(list, "");
            input.Show();
            Ui.Call(input, "FormInputStock_Activated");
            Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
            Ui.Get<ComboBox>(input, "comboBoxAccount").Text = "工行";
            // The callback takes only the detail form and queues the typed line on it, so the
            // entry runs once the dialog's own message loop is live; returning true marks the
            // dialog as handled.
            var texts = Ui.Run(() => Ui.Call(input, "buttonNewDetail_Click"), f =>
            {
                if (!(f is FormInputStockDetail)) return false;
                f.BeginInvoke((Action)(() =>
                {
                    Ui.Call(f, "FormInputStockDetail_Activated");
                    Ui.Get<TextBox>(f, "textBoxShortName").Text = "6901";
                    // The Leave handler resolves the typed code to the merchandise before a
                    // warehouse, price and quantity are given.
                    Ui.Call(f, "textBoxShortName_Leave");
                    Ui.Get<ComboBox>(f, "comboBoxWarehouse").SelectedItem = "总仓";
                    Ui.Get<TextBox>(f, "textBoxPrice").Text = "2.5";
                    Ui.Get<TextBox>(f, "textBoxAmount").Text = "40";
                    Ui.Call(f, "buttonSaveClose_Click");
                    // Closing after the save leaves the dialog even if its save handler did not
                    // close it.
                    f.Close();
                }));
                return true;
            });
            Assert.Empty(texts);
            string id = Ui.Get<TextBox>(input, "textBoxStockID").Text;
            // One line of 40 at 2.5 gives a total of 100.00.
            Assert.Equal("100.00", Ui.Get<TextBox>(input, "textBoxMoney").Text);
            Ui.Get<TextBox>(input, "textBoxPaiedMoney").Text = "30";
            Form preview = null;
            // The callback keeps each form it sees in preview but, because of "&& false", never
            // claims one; the next assert then checks the type of the last form it saw.
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonPrintPreview_Click"), f => (preview = f) is WindowsApplicationMain.Report.WinForm.FrmJHDReportPrint && false));
            Assert.IsType<WindowsApplicationMain.Report.WinForm.FrmJHDReportPrint>(preview);
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveClose_Click")));
            // 100 total minus 30 paid leaves 70 due to the supplier.
            Assert.Equal(70m, Balance("华联商行"));
            // The 40 bought are the only stock, since BasicData books none.
            Assert.Equal(40m, Stock(mid));
            Ui.Get<TextBox>(list, "textBoxBillID").Text = id;
            Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonFind_Click")));
            // Finding by the bill number must list exactly that one bill.
            Assert.Equal(1, Ui.Get<DataGridView>(list, "dataGridViewList").RowCount);
            FormInputStock again = new FormInputStock(list, id);
            again.Show();
            Ui.Call(again, "FormInputStock_Activated");
            // The reopened bill shows the supplier, the 100.00 total and its single line.
            Assert.Equal(("华联商行", "100.00", 1), (Ui.Get<ComboBox>(again, "comboBoxVendor").Text, Ui.Get<TextBox>(again, "textBoxMoney").Text, Ui.Get<DataGridView>(again, "dataGridView").RowCount));
            again.Close();
            // The list's own DataSet must hold the bill with its 总金额 of 100.
            Assert.Contains(Ui.Get<DataSet>(list, "DS").Tables[0].Rows.Cast<DataRow>(), r => r["进货单编号"].ToString() == id && Convert.ToDecimal(r["总金额"]) == 100);
            main.Close();
        }

        // 商品进货 → 新增 → 保存并新增: the next bill, given the number of the bill just saved, is refused as a duplicate and does not overwrite it.
        [Fact]
        public void PurchaseSaveAndNewRefusesTheNumberJustSaved()
        {
            LoginTests.LoggedIn();
            BasicData();
            FormMain main = Main();
            Ui.Call(main, "商品进货ToolStripMenuItem_Click");
            FormStock list = (FormStock)main.MdiChildren.First(f => f.Name == "FormStock");
            Ui.Call(list, "FormStock_Activated");
            FormInputStock input = new FormInputStock(list, "");
            input.Show();
            Ui.Call(input, "FormInputStock_Activated");
            Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
            Ui.Get<ComboBox>(input, "comboBoxAccount").Text = "工行";
            // Same line entry as in the test above, written as one expression: the BeginInvoke
            // result is never null, so the callback claims only the detail form.
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonNewDetail_Click"), f => f is FormInputStockDetail && f.BeginInvoke((Action)(() =>
            {
                Ui.Call(f, "FormInputStockDetail_Activated");
                Ui.Get<TextBox>(f, "textBoxShortName").Text = "6901";
                Ui.Call(f, "textBoxShortName_Leave");
                Ui.Get<ComboBox>(f, "comboBoxWarehouse").SelectedItem = "总仓";
                Ui.Get<TextBox>(f, "textBoxPrice").Text = "2.5";
                Ui.Get<TextBox>(f, "textBoxAmount").Text = "40";
                Ui.Call(f, "buttonSaveClose_Click");
                f.Close();
            })) != null));
            string id = Ui.Get<TextBox>(input, "textBoxStockID").Text;
            // Saving with "new" moves the form to a fresh bill; the saved number is then typed
            // back in.
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveNew_Click")));
            Ui.Get<TextBox>(input, "textBoxStockID").Text = id;
            // The second save with that number must be refused with a message naming it as already
            // existing.
            Assert.Contains(Ui.Run(() => Ui.Call(input, "buttonSaveClose_Click")), t => t.Contains("“" + id + "” 已经存在"));
            Ui.Run(() => input.Close());
            string e = "";
            Assert.True(FormMain.Stock.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
            // Single proves the refused save added no second row with the same number.
            DataRow saved = FormMain.Stock.StockListDS.Tables[0].Select("进货单编号 = '" + id + "'").Single();
            // The stored bill still carries its first supplier and the 100 total, so it was not
            // overwritten.
            Assert.Equal(("华联商行", 100m), (saved["供货商"].ToString(), Convert.ToDecimal(saved["总金额"])));
            main.Close();
        }

        // 商品销售 → 新增 → 新增商品: a sales bill entered through the screens is saved, raises the customer's receivable, and is found again on reopening.
        [Fact]
        public void SalesBillEnteredOnTheScreens()
        {
            LoginTests.LoggedIn();
            string mid = BasicData();
            FormMain main = Main();
            Ui.Call(main, "商品销售ToolStripMenuItem_Click");
            FormSell list = (FormSell)main.MdiChildren.First(f => f.Name == "FormSell");
            Ui.Call(list, "FormSell_Activated");
            FormInputSell input = new FormInputSell(list, "");
            input.Show();
            // Unlike the purchase bill, this form is filled without an Activated call first.
            Ui.Get<ComboBox>(input, "comboBoxBuyer").Text = "张三";
            Ui.Get<ComboBox>(input, "comboBoxWarehouse").Text = "总仓";
            var texts = Ui.Run(() => Ui.Call(input, "buttonAdd_Click"), f =>
            {
                if (!(f is FormInputSellDetail)) return false;
                f.BeginInvoke((Action)(() =>
                {
                    Ui.Call(f, "FormInputSellDetail_Activated");
                    Ui.Get<TextBox>(f, "textBoxShortName").Text = "6901";
                    Ui.Call(f, "textBoxShortName_Leave");
                    Ui.Get<TextBox>(f, "textBoxPrice").Text = "3.5";
                    // One line of 10 at 3.5 gives a total of 35.00.
                    Ui.Get<TextBox>(f, "textBoxAmount").Text = "10";
                    Ui.Call(f, "buttonSaveClose_Click");
                    f.Close();
                }));
                return true;
            });
            Assert.Empty(texts);
            string id = Ui.Get<TextBox>(input, "textBoxSellID").Text;
            Assert.Equal("35.00", Ui.Get<TextBox>(input, "textBoxMoney").Text);
            Ui.Get<TextBox>(input, "textBoxGatherMoney").Text = "5";
            Ui.Get<ComboBox>(input, "comboBoxAccount").Text = "工行";
            // Saving reports one message that contains "已经保存".
            Assert.Contains("已经保存", Ui.Run(() => Ui.Call(input, "buttonSave_Click")).Single());
            Form preview = null;
            // The callback stores each form and returns false for any non-null form, so it claims
            // none; the last form seen must be the priced sales print.
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonPrint_Click"), f => (preview = f) == null));
            Assert.IsType<WindowsApplicationMain.Report.TALREFENReport.WinForm.FrmXSDWithPricePrint>(preview);
            input.Close();
            // 35 sold minus 5 received leaves the customer at -30.
            Assert.Equal(-30m, Balance("张三"));
            // No stock was booked before, so selling 10 leaves -10 in all warehouses.
            Assert.Equal(-10m, Stock(mid));
            FormInputSell again = new FormInputSell(list, id);
            again.Show();
            // The reopened bill shows the customer, the 5.00 received, the 35.00 total and one
            // line.
            Assert.Equal(("张三", "5.00", "35.00", 1), (Ui.Get<ComboBox>(again, "comboBoxBuyer").Text, Ui.Get<TextBox>(again, "textBoxGatherMoney").Text, Ui.Get<TextBox>(again, "textBoxMoney").Text, Ui.Get<DataGridView>(again, "dataGridView").RowCount));
            again.Close();
            string e = "";
            // Deleting the bill through the list must undo both bookings, bringing the balance and
            // the stock back to 0.
            Assert.True(list.DeleteSell(id, "张三", "销售", ref e), e);
            Assert.Equal((0m, 0m), (Balance("张三"), Stock(mid)));
            main.Close();
        }

        // 商品销售 → 查找, then 新增 a bill: the same find again lists the new bill.
        [Fact]
        public void SalesFindAfterNewListsTheNewBill()
        {
            LoginTests.LoggedIn();
            string mid = BasicData();
            FormMain main = Main();
            Ui.Call(main, "商品销售ToolStripMenuItem_Click");
            FormSell list = (FormSell)main.MdiChildren.First(f => f.Name == "FormSell");
            Ui.Call(list, "FormSell_Activated");
            Ui.Call(list, "buttonOpenFind_Click");
            // Before any sale the find reports that nothing matched.
            Assert.Contains("没有找到符合条件的任何信息。", Ui.Run(() => Ui.Call(list, "buttonFind_Click")));
            string id = null;
            // The new-bill form is only used as the moment to act: the sale is booked through
            // LoginTests.Sale, 10 at 3.5 for 35 into the cash account, and the form is then closed
            // unsaved.
            Ui.Run(() => Ui.Call(list, "buttonNew_Click"), f => f is FormInputSell && f.BeginInvoke((Action)(() =>
            {
                id = LoginTests.Sale("销售", "张三", "总仓", "管理员", 35m, "工行", new object[] { mid, "可乐", 3.5m, 10m, 3.5m });
                f.Close();
            })) != null);
            Assert.NotNull(id);
            Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonFind_Click")));
            // Repeating the same find must now list the new bill's number and nothing else.
            Assert.Equal(new[] { id }, Ui.Get<DataSet>(list, "DS").Tables[0].Rows.Cast<DataRow>().Select(r => r["销售单编号"].ToString()));
            main.Close();
        }

        // POS mode on a fresh local database, with the POS terminal 01 (总仓, cash into 工行).
        internal static FormPOSMain OpenPOS()
        {
            FormPOSMain pos = LoginTests.OpenPOS();
            // The POS terminal's parameters must point at 总仓, where BasicData's stock moves are
            // booked.
            Assert.Equal("总仓", Ui.Get<FormPOSMain.POSParametersClass>(pos, "POSParameters").Warehouse);
            return pos;
        }

        internal static void Scan(FormPOSMain pos, string code)
        {
            Ui.Get<TextBox>(pos, "textBoxMerchandiseCode").Text = code;
            // The code goes into the merchandise box and the Enter handler adds one line for it,
            // at 3.5 in these tests.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "PressEnterInMerchandiseCode")));
        }

        internal static decimal AccountBalance(string account)
        {
            string e = "";
            // The loaded flag is cleared before each read, as each read here follows new bookings.
            FormMain.Account.BalanceListLoaded = false;
            Assert.True(FormMain.Account.GetMoneyAccountBalanceList(ref e), e);
            // Picks the balance of the first row with the given account name.
            return Convert.ToDecimal(FormMain.Account.AccountBalanceListDS.Tables[0].Select("账户名称 = '" + account + "'")[0]["余额"]);
        }

        // A held sale is recalled, paid with a custom pay method into its own account; shift hand-over and day end upload and book it.
        [Fact]
        public void POSHoldRecallCustomPayHandOverAndDayEnd()
        {
            LoginTests.LoggedIn();
            BasicData();
            string e = "";
            Assert.True(FormMain.Account.Add("银行卡", "银行卡", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            // Registers 银行卡 as a POS pay method through the server's web service, so the payment
            // dialog can offer it later.
            var ws = new ClassLibraryOperation.WebServicePOSCustomPayMethod.WebServicePOSCustomPayMethod();
            ws.Url = "http://" + Ui.ServerAddress + "/SCBE00V2007Service/WebServicePOSCustomPayMethod.asmx";
            Assert.True(ws.InsertPOSPayMethodInfo(FormMain.SystemParameter.UserInfoString, "银行卡", "银行卡", "", ref e), e);
            FormPOSMain pos = OpenPOS();
            Scan(pos, "6901");
            // The bill number of the scanned sale, which is then held by starting a new customer.
            string held = Ui.Get<TextBox>(pos, "textBoxSellID").Text;
            Ui.Call(pos, "NewCustom");
            // A new customer gets another bill number and an empty detail grid.
            Assert.NotEqual(held, Ui.Get<TextBox>(pos, "textBoxSellID").Text);
            Assert.Equal(0, Ui.Get<DataGridView>(pos, "dataGridViewDetail").RowCount);
            // Resuming opens the list of held bills; clicking OK takes its current choice, which
            // must be the held bill, with its one line back.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "ResumeHungUpBill"), f => f is FormChooseHungUpSellID && f.BeginInvoke((Action)(() => Ui.Get<Button>(f, "buttonOK").PerformClick())) != null));
            Assert.Equal(held, Ui.Get<TextBox>(pos, "textBoxSellID").Text);
            Assert.Equal(1, Ui.Get<DataGridView>(pos, "dataGridViewDetail").RowCount);
            Ui.Get<Button>(pos, "buttonCheckOut").Focus();
            // The payment dialog pays by 银行卡 instead of cash.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonCheckOut_Click"), f => f is FormPOSPayment && f.BeginInvoke((Action)(() =>
            {
                Ui.Get<ComboBox>(f, "comboBoxPayMethod").SelectedItem = "银行卡";
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            })) != null));
            // Hand-over reports success and closes the POS form, so a new one is opened for day
            // end.
            Assert.Contains(Ui.Run(() => Ui.Call(pos, "buttonHandOver_Click")), t => t.StartsWith("交班成功"));
            Assert.True(pos.IsDisposed);
            pos = new FormPOSMain();
            Assert.Empty(Ui.Run(() => { pos.Show(); Ui.Call(pos, "FormPOSMain_Activated"); }));
            // Day end must book the 3.5 into the 银行卡 account and nothing into the cash account.
            Ui.Run(() => Ui.Call(pos, "buttonDailyCollect_Click"));
            Assert.Equal(3.5m, AccountBalance("银行卡"));
            Assert.Equal(0m, AccountBalance("工行"));
            // ForceQuit is set before each Close of a POS form in these tests.
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // A POS sale on credit to a customer raises the customer's receivable once uploaded and booked.
        [Fact]
        public void POSSaleOnCreditRaisesTheReceivable()
        {
            LoginTests.LoggedIn();
            BasicData();
            FormPOSMain pos = OpenPOS();
            Scan(pos, "6901");
            // A customer must be given for a sale on credit.
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "张三";
            Ui.Get<Button>(pos, "buttonOnCredit").Focus();
            // The credit dialog is confirmed with OK as it stands.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonOnCredit_Click"), f => f is FormPOSOnCredit && f.BeginInvoke((Action)(() => Ui.Get<Button>(f, "buttonOK").PerformClick())) != null));
            // args holds the upload method's string argument, read back as the assertion message.
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            // The 3.5 sale on credit leaves the customer at -3.5, and no money reaches the cash
            // account.
            Assert.Equal(-3.5m, Balance("张三"));
            Assert.Equal(0m, AccountBalance("工行"));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // A member scanned at the POS pays the member price of its level (members and prices are downloaded to the local database at start).
        [Fact]
        public void POSMemberPaysTheMemberPrice()
        {
            LoginTests.LoggedIn();
            string mid = BasicData(), e = "";
            // A member level is created and a member is put on it.
            Assert.True(FormMain.MemberLevel.Add("金卡会员", 0, 1, "", ref e), e);
            Assert.True(FormMain.MemberBaseInfo.Add("00000001", "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", 0, 0, "金卡会员", "", "", ref e), e);
            DataSet prices = new DataSet();
            // The price table the update takes: one row per member level with its price, here 3
            // for the level just made.
            prices.Tables.Add().Columns.AddRange(new[] { new DataColumn("会员等级"), new DataColumn("会员价") });
            prices.Tables[0].Rows.Add("金卡会员", 3m);
            Assert.True(FormMain.MemberPrice.Update(mid, "可乐", prices, ref e), e);
            FormPOSMain pos = OpenPOS();
            // Member functions are switched on after the POS has opened and before the member is
            // entered.
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "00000001";
            // Leaving the customer box looks up the member and must mark the sale as a member's.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "textBoxCustom_Leave")));
            Assert.True(Ui.Get<bool>(pos, "IsMemberBuying"));
            Scan(pos, "6901");
            // The scanned line takes the member price 3 instead of the 3.5 sold to others.
            Assert.Equal(3m, Convert.ToDecimal(Ui.Get<DataSet>(pos, "DS").Tables[0].Rows[0]["销售单价"]));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // POS mode: scan goods, pay cash with change; the upload and 整理POS销售数据 bring the sale to the server's books.
        [Fact]
        public void POSSaleIsPaidUploadedAndBooked()
        {
            LoginTests.LoggedIn();
            string mid = BasicData();
            string e = "";
            FormPOSMain pos = OpenPOS();
            Scan(pos, "6901");
            Assert.Equal(1, Ui.Get<DataGridView>(pos, "dataGridViewDetail").RowCount);
            Ui.Get<Button>(pos, "buttonCheckOut").Focus();
            var texts = Ui.Run(() => Ui.Call(pos, "buttonCheckOut_Click"), f =>
            {
                if (!(f is FormPOSPayment)) return false;
                // Paying 10 for a 3.5 sale leaves 6.5 change.
                f.BeginInvoke((Action)(() => { Ui.Get<TextBox>(f, "textBoxPaied").Text = "10"; Ui.Get<Button>(f, "buttonOK").PerformClick(); }));
                return true;
            });
            Assert.Empty(texts);
            Assert.Equal(6.5m, FormMain.POSPaymentChangeMoney);
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            // After upload the cash account holds the 3.5, and stock goes to -1 because nothing
            // was stocked before.
            Assert.Equal(3.5m, AccountBalance("工行"));
            Assert.Equal(-1m, Stock(mid));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // The checks the bills rest on: a sales bill needs a warehouse, a number for the money received and a customer when not fully paid;
        // a purchase not fully paid needs a supplier; the POS refuses a payment below the amount due.
        [Fact]
        public void BillsRefuseIncompleteEntries()
        {
            LoginTests.LoggedIn();
            BasicData();
            FormMain main = Main();
            Ui.Call(main, "商品销售ToolStripMenuItem_Click");
            FormSell list = (FormSell)main.MdiChildren.First(f => f.Name == "FormSell");
            FormInputSell sell = new FormInputSell(list, "");
            sell.Show();
            // An empty warehouse and a non-numeric amount received must both be named in the one
            // message the save shows.
            Ui.Get<ComboBox>(sell, "comboBoxWarehouse").Text = "";
            Ui.Get<TextBox>(sell, "textBoxGatherMoney").Text = "abc";
            string text = Ui.Run(() => Ui.Call(sell, "buttonSave_Click")).Single();
            Assert.Contains("“仓库”不能为空", text);
            Assert.Contains("“收款金额”必须是数字", text);
            Ui.Get<ComboBox>(sell, "comboBoxWarehouse").Text = "总仓";
            Ui.Get<TextBox>(sell, "textBoxGatherMoney").Text = "5";
            // With those fixed, 5 received on a bill with no lines is not fully paid, so a
            // customer is required.
            Assert.Contains("“顾客”不能为空", Ui.Run(() => Ui.Call(sell, "buttonSave_Click")).Single());
            sell.Close();
            Ui.Call(main, "商品进货ToolStripMenuItem_Click");
            FormStock stocks = (FormStock)main.MdiChildren.First(f => f.Name == "FormStock");
            Ui.Call(stocks, "FormStock_Activated");
            FormInputStock stock = new FormInputStock(stocks, "");
            stock.Show();
            Ui.Call(stock, "FormInputStock_Activated");
            Ui.Get<ComboBox>(stock, "comboBoxVendor").Text = "";
            Ui.Get<ComboBox>(stock, "comboBoxAccount").Text = "工行";
            Ui.Get<TextBox>(stock, "textBoxPaiedMoney").Text = "30";
            // 30 paid against a total of 0 is not fully paid, so the missing supplier must be
            // named.
            Assert.Contains(Ui.Run(() => Ui.Call(stock, "buttonSaveClose_Click")), t => t.Contains("“供货商”不能为空"));
            // AllDataSaved is set before closing the refused bill.
            Ui.Set(stock, "AllDataSaved", true);
            stock.Close();
            main.Close();
            FormPOSMain pos = OpenPOS();
            Scan(pos, "6901");
            Ui.Get<Button>(pos, "buttonCheckOut").Focus();
            // Paying 1 for the 3.5 line must be refused with the POS message; the dialog is then
            // closed.
            Assert.Contains("顾客付款不能少于应收金额。", Ui.Run(() => Ui.Call(pos, "buttonCheckOut_Click"), f => f is FormPOSPayment && f.BeginInvoke((Action)(() =>
            {
                Ui.Get<TextBox>(f, "textBoxPaied").Text = "1";
                Ui.Get<Button>(f, "buttonOK").PerformClick();
                f.Close();
            })) != null));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // A purchase bill and its lines, saved, found again and deleted; the supplier's due follows 总金额 - 付款金额.
        [Fact]
        public void PurchaseBillRaisesTheSuppliersDue()
        {
            LoginTests.LoggedIn();
            AddBargainer("华联商行", "是", "否");
            string e = "";
            // New purchase numbers start with "JH" and today's date as yyyyMMdd.
            string id = FormMain.Stock.GetNewStockID(ref e);
            Assert.StartsWith("JH" + DateTime.Today.ToString("yyyyMMdd"), id);
            Assert.True(FormMain.Stock.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
            // A bill of 100 with 30 paid into the cash account, booked directly without the
            // screens.
            Assert.True(FormMain.Stock.Add(id, DateTime.Today, "进货", "华联商行", 100, "", 30, "工行", "管理员", "", ref e), e);
            // Takes the detail object at the index of the last row of the loaded list, where this
            // test expects the bill just added.
            var lines = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[FormMain.Stock.StockListDS.Tables[0].Rows.Count - 1];
            Assert.True(lines.Load(ref e), e);
            // One line of 40 at 2.5 must total 100.
            Assert.True(lines.Add(lines.GetNewNumber(), "M1", "可乐", "瓶", 2.5m, 40, 100, "总仓", "", ref e), e);
            Assert.Equal(100m, lines.TotalMoney());
            Assert.True(FormMain.Stock.StockIDExist(id, ref e));
            // 100 minus 30 paid leaves 70 due to the supplier.
            Assert.Equal(70m, Balance("华联商行"));
            DataSet all = new DataSet();
            Assert.True(FormMain.Stock.LoadAllData(DateTime.Today, DateTime.Today.AddDays(1), ref all, ref e), e);
            // LoadAllData joins bills and lines, so the bill's row carries the quantity 40.
            Assert.Equal(40m, Convert.ToDecimal(all.Tables[0].Select("进货单编号 = '" + id + "'")[0]["进货数量"]));
            // The list ends before the day it is given, the day after the last one that FormStock shows.
            Assert.True(FormMain.Stock.Load(DateTime.Today.AddDays(-1), DateTime.Today, ref e), e);
            Assert.Empty(FormMain.Stock.StockListDS.Tables[0].Select("进货单编号 = '" + id + "'"));
            // Adding a bill with a number already used must fail.
            Assert.False(FormMain.Stock.Add(id, DateTime.Today, "进货", "华联商行", 1, "", 0, "", "管理员", "", ref e));
            // e still holds the refusal's text, so it is cleared before the next call.
            e = "";
            Assert.True(FormMain.Stock.Delete(id, ref e), e);
            // Deleting the bill takes the supplier's due back to 0.
            Assert.Equal(0m, Balance("华联商行"));
        }
    }
}
