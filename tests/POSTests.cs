/*
 * Drives the POS window FormPOSMain and a few management screens through their event handlers,
 * then checks what they display or store. Each test builds its data with LoginTests and
 * SalesTests, opens a POS with SalesTests.OpenPOS, scans or picks goods, and reads back labels,
 * grid cells or DataTables. Modal dialogs are answered in the callback given to Ui.Run. The
 * callback matches the dialog's type and queues the input with BeginInvoke, whose non-null
 * IAsyncResult makes it true. Each test that opens a POS ends it with Quit, and each one that
 * builds a FormMain closes it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Member;
using WindowsApplicationMain.POS;
using WindowsApplicationMain.Sell;
using Xunit;

namespace Tests
{
    /// <summary>
    /// All three test classes share this xUnit collection name, so xUnit runs them one after
    /// another rather than in parallel; they all work on the static members of FormMain.
    /// </summary>
    [Collection("ui")]
    public class POSTests
    {
        // The texts of the labels of a POS dialog, top to bottom.
        static string[] Lines(Form f)
        {
            // Sorting by Top gives the on-screen order whatever order the controls were added in,
            // and the expected arrays in the summary and integral tests depend on that order.
            return f.Controls.OfType<Label>().OrderBy(l => l.Top).Select(l => l.Text).ToArray();
        }

        // The rows a POS dialog's grid shows.
        static DataRowView[] Rows(Form f)
        {
            // Single() fails the test if the dialog has no grid or more than one, and the cast
            // expects the grid to be bound directly to a DataTable.
            DataTable t = (DataTable)f.Controls.OfType<DataGridView>().Single().DataSource;
            // DefaultView yields the rows after the view's own sort and filter, which are the rows
            // the grid shows, rather than every row of the table.
            return t.DefaultView.Cast<DataRowView>().ToArray();
        }

        // Opens a POS dialog through the FormPOSMain handler (its button focused first, as its shortcut does) and returns what the dialog showed.
        static T Show<T>(FormPOSMain pos, string button, Func<Form, T> read)
        {
            // Stays default(T) if no FormPOSDialogBase comes up, so a caller gets null for an
            // array result.
            T shown = default(T);
            Button b = Ui.Get<Button>(pos, button);
            if (b.Visible) b.Focus();
            // The handler name is the button name plus _Click. The callback records read's result
            // for a FormPOSDialogBase and returns false for every form, and Assert.Empty requires
            // the returned collection to be empty.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, button + "_Click"), f => { if (f is FormPOSDialogBase) shown = read(f); return false; }));
            return shown;
        }

        /// <summary>
        /// Pays the current bill in the payment dialog with the given amount. The &amp;&amp; makes
        /// the callback true only for FormPOSPayment, and BeginInvoke is never queued on any other
        /// form.
        /// </summary>
        static void CheckOut(FormPOSMain pos, string paied)
        {
            Ui.Get<Button>(pos, "buttonCheckOut").Focus();
            // BeginInvoke posts the typing and the OK click to the dialog's message queue and
            // returns an IAsyncResult, so the != null test only turns the queued call into true.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonCheckOut_Click"), f => f is FormPOSPayment && f.BeginInvoke((Action)(() =>
            {
                Ui.Get<TextBox>(f, "textBoxPaied").Text = paied;
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            })) != null));
        }

        /// <summary>
        /// The order matters as written: ForceQuit is already true when Close runs.
        /// </summary>
        static void Quit(FormPOSMain pos)
        {
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // 收款机(POS)功能 chosen at login: the POS window opens on freshly created operation objects, downloads the goods and sells them
        // (scanned, and picked with F8选择商品 from the downloaded categories).
        [Fact]
        public void POSChosenAtLoginSellsTheGoodsEnteredInManagement()
        {
            // The same merchant logs in twice. The first plain login is used to create the
            // operation objects and enter basic data. The second, through buttonPOS, enters the
            // POS application.
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            // CreateOperationObjects is called after each login, so the POS works on objects made
            // after the second login.
            FormMain.CreateOperationObjects();
            SalesTests.BasicData();
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234", "buttonPOS"));
            // The buttonPOS login is expected to leave ApplicationName as "POS".
            Assert.Equal("POS", FormMain.ApplicationName);
            FormMain.CreateOperationObjects();
            FormPOSMain pos = SalesTests.OpenPOS();
            SalesTests.Scan(pos, "6901");
            // One scan of 6901 gives one line named "6901 可乐" and a sum of 3.50.
            Assert.Equal(("6901 可乐", "3.50"), (Ui.Get<DataGridView>(pos, "dataGridViewDetail")["商品名称", 0].Value.ToString(), Ui.Get<Label>(pos, "labelSum").Text));
            Ui.Get<Button>(pos, "buttonSelectMerchandise").Focus();
            Ui.Run(() => Ui.Call(pos, "buttonSelectMerchandise_Click"), f => f is FormChooseMerchandiseInTree && f.BeginInvoke((Action)(() =>
            {
                Ui.Call(f, "FormChooseMerchandiseInTree_Activated");
                TreeView tree = Ui.Get<TreeView>(f, "treeViewMerchandise");
                tree.ExpandAll();
                // The goods sit two levels under the first root (category, then goods). The search
                // therefore flattens the children of the root's children and takes the node whose
                // text is "6901 可乐".
                tree.SelectedNode = tree.Nodes[0].Nodes.Cast<TreeNode>().SelectMany(c => c.Nodes.Cast<TreeNode>()).FirstOrDefault(n => n.Text == "6901 可乐");
                Ui.Call(f, "buttonOK_Click");
                // The dialog is closed here only if OK left it visible.
                if (f.Visible) f.Close();
            })) != null);
            // Picking the same goods again adds a second 3.50, so the sum is 7.00.
            Assert.Equal("7.00", Ui.Get<Label>(pos, "labelSum").Text);
            Quit(pos);
        }

        // A price below the goods' 最低售价, with no low-price password set, is refused: the line keeps its price.
        [Fact]
        public void PriceBelowTheLowestPriceIsRefused()
        {
            LoginTests.LoggedIn();
            SalesTests.BasicData();
            string e = "";
            DataRow row = FormMain.MerchandiseInfo.MerchandiseListDS.Tables[0].NewRow();
            // 最低售价 3 is below the 零售价 3.5, so the price of 2 typed below is under both.
            row["商品名称"] = "雪碧"; row["商品编号"] = "6902"; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = 3.5m; row["最低售价"] = 3m;
            Assert.True(FormMain.MerchandiseInfo.MerchandiseListAdd(row, ref e), e);
            FormPOSMain pos = SalesTests.OpenPOS();
            SalesTests.Scan(pos, "6902");
            Ui.Get<TextBox>(pos, "textBoxPrice").Text = "2";
            // PressEnterInPrice is called directly. The returned texts must include one that
            // contains the refusal.
            Assert.Contains(Ui.Run(() => Ui.Call(pos, "PressEnterInPrice")), t => t.Contains("您不能以现在的价格销售"));
            // The line still shows 3.5 and the sum 3.50, so the refused price changed neither.
            Assert.Equal((3.5m, "3.50"), (Convert.ToDecimal(Ui.Get<DataGridView>(pos, "dataGridViewDetail")["销售单价", 0].Value), Ui.Get<Label>(pos, "labelSum").Text));
            Quit(pos);
        }

        // C-F2设置收款机编号 (after the user is confirmed) binds this computer to the terminal; C-F3下载销售用数据 then takes that terminal's settings.
        [Fact]
        public void POSNumberSetAndDownloadTakeTheTerminalsSettings()
        {
            LoginTests.LoggedIn();
            SalesTests.BasicData();
            FormPOSMain pos = SalesTests.OpenPOS();
            Ui.Get<Button>(pos, "buttonSystemParameter").Focus();
            // The callback handles whichever of the two forms comes up. Staff and password are
            // filled only on FormConfirmUser, and both forms then get their OK button clicked.
            Ui.Run(() => Ui.Call(pos, "buttonSystemParameter_Click"), f => (f is FormConfirmUser || f is FormPOSSystemParameter) && f.BeginInvoke((Action)(() =>
            {
                if (f is FormConfirmUser)
                {
                    Ui.Get<TextBox>(f, "textBoxStaff").Text = "管理员";
                    Ui.Get<TextBox>(f, "textBoxPassword").Text = "pw1234";
                }
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            })) != null);
            // POSParameters is read from the form's own member, so the values checked below are
            // the ones this POS holds.
            FormPOSMain.POSParametersClass parameters = Ui.Get<FormPOSMain.POSParametersClass>(pos, "POSParameters");
            // The account is emptied before the download, so a "工行" found afterwards can only have
            // come from the downloaded terminal settings.
            parameters.POSSellToAccount = "";
            Ui.Get<Button>(pos, "buttonDownloadBaseInfo").Focus();
            Assert.Contains("下载网络数据库中的数据成功，您现在可以开始销售了。", Ui.Run(() => Ui.Call(pos, "buttonDownloadBaseInfo_Click")));
            // Terminal 01, warehouse 总仓 and account 工行 are the settings the download must have
            // applied.
            Assert.Equal(("01", "总仓", "工行"), (parameters.POSID, parameters.Warehouse, parameters.POSSellToAccount));
            Quit(pos);
        }

        // A-F4销售汇总: the day's sales of this cashier, one paid in cash and one on credit.
        [Fact]
        public void SummaryShowsTheDaysCashAndCreditSales()
        {
            LoginTests.LoggedIn();
            SalesTests.BasicData();
            FormPOSMain pos = SalesTests.OpenPOS();
            SalesTests.Scan(pos, "6901");
            // First bill: one 可乐 at 3.50, paid in cash with 10.
            CheckOut(pos, "10");
            SalesTests.Scan(pos, "6901");
            SalesTests.Scan(pos, "6901");
            // The second bill, two 可乐 for 7.00, goes on credit to the customer 张三.
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "张三";
            Ui.Get<Button>(pos, "buttonOnCredit").Focus();
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonOnCredit_Click"), f => f is FormPOSOnCredit && f.BeginInvoke((Action)(() => Ui.Get<Button>(f, "buttonOK").PerformClick())) != null));
            // Expected figures: sales 3.50 + 7.00 = 10.50, nothing returned, credit 7.00, and
            // received 10.50 - 7.00 = 3.50.
            Assert.Equal(new[] { "销售金额：10.50", "退货金额：0.00", "销售净额：10.50", "赊账金额：7.00", "实收货款：3.50", "收应收款：0.00", "实收金额：3.50" },
                Show(pos, "buttonPOSSummary", Lines));
            Quit(pos);
        }

        // A-F1查积分: the member's name, level and points as the member list holds them; without a customer it asks for one.
        [Fact]
        public void IntegralShowsTheMembersPoints()
        {
            LoginTests.LoggedIn();
            SalesTests.BasicData();
            string e = "";
            Assert.True(FormMain.MemberLevel.Add("金卡会员", 0, 1, "", ref e), e);
            // The totals 120 and 80 given here are the numbers the dialog must show.
            Assert.True(FormMain.MemberBaseInfo.Add("00000001", "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", 120, 80, "金卡会员", "", "", ref e), e);
            FormPOSMain pos = SalesTests.OpenPOS();
            // The member function is switched on after the POS opens, directly in
            // FormMain.SystemParameter.
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "";
            // With an empty customer box, the returned texts must include this prompt.
            Assert.Contains("请您先输入需要检查积分情况的客户姓名。", Ui.Run(() => Ui.Call(pos, "buttonIntegral_Click")));
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "00000001";
            // The customer box holds the member number 00000001, not the name.
            Assert.Equal(new[] { "姓名：王五", "会员等级：金卡会员", "总积分：120", "可用积分：80" }, Show(pos, "buttonIntegral", Lines));
            Quit(pos);
        }

        // A-F2消费历史: the prices the customer paid for the selected goods on earlier bills of this POS.
        [Fact]
        public void PriceHistoryListsTheCustomersEarlierPrices()
        {
            LoginTests.LoggedIn();
            SalesTests.BasicData();
            FormPOSMain pos = SalesTests.OpenPOS();
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "张三";
            SalesTests.Scan(pos, "6901");
            Ui.Get<TextBox>(pos, "textBoxPrice").Text = "3";
            // textBoxPrice_Leave is called so the typed 3 is applied to the line before checkout.
            Ui.Call(pos, "textBoxPrice_Leave");
            // The payment of 3 is exactly the bill's amount.
            CheckOut(pos, "3");
            // The customer is entered again for the new bill.
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "张三";
            SalesTests.Scan(pos, "6901");
            DataRowView[] rows = Show(pos, "buttonCheckPrice", Rows);
            // Prices are sorted before comparing, so the grid's row order does not matter; the 3
            // comes from the bill just paid.
            Assert.Equal(new[] { 3m, 3.5m }, rows.Select(r => Convert.ToDecimal(r["销售单价"])).OrderBy(p => p).ToArray());
            Quit(pos);
        }

        // A-F6查库存: the stock of the goods on the current line in the POS's own warehouse, after an uploaded sale.
        [Fact]
        public void StorageShowsTheGoodsInThePOSWarehouse()
        {
            LoginTests.LoggedIn();
            string mid = SalesTests.BasicData();
            FormPOSMain pos = SalesTests.OpenPOS();
            SalesTests.Scan(pos, "6901");
            CheckOut(pos, "5");
            // The one-element array is passed as the method's arguments, and its slot serves as
            // the failure text of Assert.True when the upload returns false.
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            SalesTests.Scan(pos, "6901");
            DataRowView[] rows = Show(pos, "buttonCheckMerchandiseStorage", Rows);
            // Only one row is expected: 总仓, the goods' internal code mid returned by BasicData,
            // and a balance of -1 after the one unit sold and uploaded.
            Assert.Equal(new[] { ("总仓", mid, -1m) }, rows.Select(r => (r["仓库"].ToString(), r["商品内码"].ToString(), Convert.ToDecimal(r["数量余额"]))).ToArray());
            Quit(pos);
        }

        // 新报表体验 → POS报表 → POS销售排行表 → 查看: the goods of the uploaded POS sales ranked by amount; the sales bills (销售单) are not POS sales.
        [Fact]
        public void POSRankingListsTheUploadedPOSSales()
        {
            LoginTests.LoggedIn();
            string mid = SalesTests.BasicData(), e = "";
            // A 销售 bill for 10 可乐 at 3.5 (35) is entered through FormMain.Sell first; it must not
            // appear in the POS ranking.
            string id = FormMain.Sell.GetNewSellID(ref e);
            Assert.True(FormMain.Sell.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e) && FormMain.Sell.Add(id, DateTime.Today, "销售", "张三", "总仓", 35, "已结账", 35, "工行", "管理员", "", ref e), e);
            // The detail object is taken at the index of the last row of SellListDS, which expects
            // Add to have appended the new bill at the end.
            var lines = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[FormMain.Sell.SellListDS.Tables[0].Rows.Count - 1];
            Assert.True(lines.Load(ref e) && lines.Add(lines.GetNewNumber(), mid, "可乐", "瓶", 3.5m, 3.5m, 10, 35, "", ref e), e);
            FormPOSMain pos = SalesTests.OpenPOS();
            SalesTests.Scan(pos, "6901");
            SalesTests.Scan(pos, "6901");
            // Two scans make a POS sale of 2 可乐 for 7, paid exactly.
            CheckOut(pos, "7");
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            Quit(pos);
            FormMain main = SalesTests.Main();
            Ui.Call(main, "pOS销售排行表ToolStripMenuItem_Click");
            Form form = main.MdiChildren.First(f => f.Name == "FormSalePOSOrder");
            // button1_Click is the report's query handler, called with a null sender and
            // EventArgs.Empty.
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            DataTable order = ((DataSet)Ui.Get<BindingSource>(form, "销售排行BindingSource").DataSource).Tables[0];
            // Only 2 for 7 appears, which is the POS sale and not the 10 from the sales bill.
            Assert.Equal(new[] { "可乐 瓶 2 7" }, order.Rows.Cast<DataRow>().Select(r => r["商品名称"] + " " + r["计量单位"] + " " + Convert.ToDecimal(r["销售数量"]) + " " + Convert.ToDecimal(r["销售金额"])).ToArray());
            main.Close();
        }

        // With members on, 积分率 2 and 自动晋级, a sales bill and a POS sale to a member earn 2 integral a yuan of their 积分 goods
        // (雪碧 is not one): 会员积分明细账 lists them, the member's totals grow and it rises to the level its total reaches.
        [Fact]
        public void SalesToAMemberEarnIntegral()
        {
            LoginTests.LoggedIn();
            string mid = SalesTests.BasicData(), e = "";
            string other = LoginTests.Merchandise("6902", "雪碧", 3m, 2m);
            // The "否" in 雪碧's price info is what keeps 雪碧 out of the integral figures below.
            Assert.True(FormMain.MerchandiseInfo.UpdateMerchandisePriceInfo(other, 3m, 0m, "否", 0m, ref e), e);
            // 金卡会员 is added with 75, and the member's final total of 77 passes that figure.
            Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e) && FormMain.MemberLevel.Add("金卡会员", 75, 1, "", ref e), e);
            MembersTests.AddMember("00000001", "普通会员", 0);
            FormMain main = SalesTests.Main();
            MembersTests.Dialog<FormEnableMemberFunction>(main, "开通停用会员管理功能ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxEnable").Checked = true);
            MembersTests.Dialog<FormSetIntegralRate>(main, "设置积分率ToolStripMenuItem_Click", f => Ui.Get<TextBox>(f, "textBoxIntegralRate").Text = "2");
            MembersTests.Dialog<FormSetMemberLevelAutoGrade>(main, "设置自动晋级ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxAutoGrade").Checked = true);
            // The bill is 10 可乐 at 3.5 = 35 plus 1 雪碧 at 3, 38 in all. Only the 35 earns 2 a yuan,
            // which gives the 70 checked next.
            LoginTests.Sale("销售", "00000001", "总仓", "管理员", 38m, "工行", new object[] { mid, "可乐", 3.5m, 10m, 3.5m }, new object[] { other, "雪碧", 3m, 1m, 3m });
            Assert.Equal((70m, 70m), MembersTests.Integral("00000001"));
            FormPOSMain pos = SalesTests.OpenPOS();
            Ui.Get<TextBox>(pos, "textBoxCustom").Text = "00000001";
            SalesTests.Scan(pos, "6901");
            // One 可乐 at 3.5, at rate 2, adds 7: 70 + 7 = 77, over the 75 of 金卡会员.
            CheckOut(pos, "5");
            object[] args = { "" };
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            Quit(pos);
            string name = "", level = ""; decimal total = 0, usage = 0;
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo("00000001", ref name, ref level, ref total, ref usage, ref e), e);
            Assert.Equal(("金卡会员", 77m, 77m), (level, total, usage));
            Ui.Call(main, "会员积分明细账ToolStripMenuItem_Click");
            FormMemberIntegralBook book = main.MdiChildren.OfType<FormMemberIntegralBook>().Single();
            Ui.Get<TextBox>(book, "textBoxMemberID").Text = "00000001";
            Ui.Call(book, "buttonFind_Click");
            DataGridView rows = Ui.Get<DataGridView>(book, "dataGridViewList");
            // The book shows one row per bill, in the order the bills were made.
            Assert.Equal(new[] { "销售 70", "销售 7" }, Enumerable.Range(0, rows.RowCount).Select(i => rows["业务类别", i].Value + " " + Convert.ToDecimal(rows["增加总积分", i].Value)));
            main.Close();
        }

        // 商品销售 → 新增 with a member as the customer: the goods line takes the member price of the member's level.
        [Fact]
        public void SalesBillToAMemberTakesTheMemberPrice()
        {
            LoginTests.LoggedIn();
            string mid = SalesTests.BasicData(), e = "";
            Assert.True(FormMain.MemberLevel.Add("金卡会员", 0, 1, "", ref e), e);
            Assert.True(FormMain.MemberBaseInfo.Add("00000001", "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", 0, 0, "金卡会员", "", "", ref e), e);
            DataSet prices = new DataSet();
            // The member-price table is built by hand with only the level and price columns.
            prices.Tables.Add().Columns.AddRange(new[] { new DataColumn("会员等级"), new DataColumn("会员价") });
            prices.Tables[0].Rows.Add("金卡会员", 3m);
            // 金卡会员 pays 3 for 可乐, against the 3.50 the POS charges.
            Assert.True(FormMain.MemberPrice.Update(mid, "可乐", prices, ref e), e);
            FormMain main = SalesTests.Main();
            Ui.Call(main, "商品销售ToolStripMenuItem_Click");
            FormSell list = (FormSell)main.MdiChildren.First(f => f.Name == "FormSell");
            Ui.Call(list, "FormSell_Activated");
            FormInputSell input = new FormInputSell(list, "");
            input.Show();
            Ui.Get<ComboBox>(input, "comboBoxBuyer").Text = "00000001";
            Ui.Get<ComboBox>(input, "comboBoxWarehouse").Text = "总仓";
            string price = "";
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonAdd_Click"), f => f is FormInputSellDetail && f.BeginInvoke((Action)(() =>
            {
                Ui.Call(f, "FormInputSellDetail_Activated");
                Ui.Get<TextBox>(f, "textBoxShortName").Text = "6901";
                // Leaving the short-name box after typing 6901 is what fills the price field read
                // next.
                Ui.Call(f, "textBoxShortName_Leave");
                price = Ui.Get<TextBox>(f, "textBoxPrice").Text;
                // DataModified is cleared before each Close, both here and on the bill form.
                Ui.Set(f, "DataModified", false);
                f.Close();
            })) != null));
            Assert.Equal("3.00", price);
            Ui.Set(input, "DataModified", false);
            input.Close();
            main.Close();
        }
    }
}
