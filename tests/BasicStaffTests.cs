/*
 * Drives the basic-data screens of FormMain by calling their event handlers by name, as a user
 * would, and checks two things: what the list grids show, and what FormMain's operation objects
 * read back when their lists are loaded again. Open and Dialog wrap Ui.Call and Ui.Run. A menu
 * handler opens an MDI child and its Activated handler loads it. An input dialog is answered by a
 * callback queued with BeginInvoke, so it runs inside the dialog's own message loop. Every test
 * starts from LoginTests.LoggedIn, and the three screen tests show a FormMain and close it in
 * finally. The texts that Ui.Run collects are compared against the validation and confirmation
 * messages each step should produce.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.AccountInfo;
using WindowsApplicationMain.StaffInfo;
using WindowsApplicationMain.WarehouseInfo;
using Xunit;

namespace Tests
{
    // Staff, shops and warehouses, POS terminals, money accounts, banks, income and payout categories.
    [Collection("ui")]
    public class BasicStaffTests
    {
        // Opens a screen through its FormMain menu handler and returns it, loaded.
        static T Open<T>(FormMain main, string handler) where T : Form
        {
            // The menu handler leaves the new screen as the active MDI child. The cast assumes it
            // is of type T, so a menu entry that opens another form type throws
            // InvalidCastException here.
            Ui.Run(() => Ui.Call(main, handler));
            T form = (T)main.ActiveMdiChild;
            // The handler name is built from form.Name, so the screen runs the loading step it
            // runs when a user switches to it.
            Ui.Run(() => Ui.Call(form, form.Name + "_Activated"));
            return form;
        }

        // Answers the dialog of type T that the action opens with act (which fills it in and calls its buttons).
        static System.Collections.Generic.List<string> Dialog<T>(Action action, Action<T> act) where T : Form
        {
            // The callback claims only forms of type T and returns false for any other. The list
            // that comes back is what the tests compare with the expected message texts.
            return Ui.Run(action, f =>
            {
                if (!(f is T)) return false;
                // Queued rather than run at once, so the filling and clicking happen after the
                // dialog is shown, inside its modal loop.
                f.BeginInvoke(new Action(() =>
                {
                    // Activated is non-public and not every dialog has one, so it is looked up by
                    // reflection and called only when found.
                    var activated = f.GetType().GetMethod(f.Name + "_Activated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    if (activated != null) Ui.Call(f, activated.Name);
                    act((T)f);
                    // If the buttons pressed left the dialog open, for example after a refused
                    // save, hiding it ends ShowDialog so the action can return.
                    if (f.Visible) f.Hide();
                }));
                return true;
            });
        }

        [Fact]
        public void StaffAreAddedEditedAndLeave()
        {
            // The merchant returned here is reused by every Login call below to try each staff
            // member's name and password.
            string merchant = LoginTests.LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormStaffInfo list = Open<FormStaffInfo>(main, "员工基本信息ToolStripMenuItem_Click");
                var texts = Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxStaffName").Text = "张三";
                    Ui.Get<ComboBox>(f, "comboBoxPost").Text = "售货员";
                    // The two-character password makes this first 保存并退出 fail validation. The
                    // dialog stays open, so the same form is corrected and saved below.
                    Ui.Get<TextBox>(f, "textBoxPwd1").Text = Ui.Get<TextBox>(f, "textBoxPwd2").Text = "12";
                    Ui.Call(f, "buttonSaveQuit_Click");
                    Ui.Get<TextBox>(f, "textBoxPwd1").Text = Ui.Get<TextBox>(f, "textBoxPwd2").Text = "1234";
                    Ui.Get<TextBox>(f, "textBoxTelNo").Text = "13800000000";
                    // 保存并新增 stores 张三 and keeps the dialog open. 李四 is then saved from it without
                    // any further message.
                    Ui.Call(f, "buttonSaveNew_Click");
                    Ui.Get<TextBox>(f, "textBoxStaffName").Text = "李四";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                // Exactly one message comes back: the short password. The other two saves pass
                // without one.
                Assert.Equal(new[] { "请检查以下项目：\n“密码”长度不得少于四位。\n" }, texts);
                texts = Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonNew_Click"), f =>
                {
                    Ui.Get<ComboBox>(f, "comboBoxPost").Text = "售货员";
                    // 张三 already exists, so the first pass is refused and the dialog stays open.
                    // The second pass then saves 王五 from the same dialog with the same post.
                    foreach (string name in new[] { "张三", "王五" })
                    {
                        Ui.Get<TextBox>(f, "textBoxStaffName").Text = name;
                        Ui.Get<TextBox>(f, "textBoxPwd1").Text = Ui.Get<TextBox>(f, "textBoxPwd2").Text = "5678";
                        Ui.Call(f, "buttonSaveQuit_Click");
                    }
                });
                Assert.Equal(new[] { "请检查以下项目：\n您输入的员工姓名 “张三” 正在被其他员工使用，请您重新输入。\n" }, texts);
                DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == "张三");

                // SelectRow makes the named staff member the current row, which the Modify and
                // Delete handlers act on.
                list.SelectRow("张三");
                Assert.Empty(Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonModify_Click"), f => { Ui.Get<TextBox>(f, "textBoxTelNo").Text = "010-1"; Ui.Call(f, "buttonSaveQuit_Click"); }));
                string e = "";
                // Clearing Loaded makes Load read the list again instead of keeping the one
                // already held, so the check below sees what the server stored.
                FormMain.Staff.Loaded = false;
                Assert.True(FormMain.Staff.Load(ref e), e);
                Assert.Equal("010-1", FormMain.Staff.StaffListDS.Tables[0].Select("员工姓名 = '张三'")[0]["电话"]);
                // Both new staff members get past the name and password check but are stopped
                // because no permission has been granted yet.
                Assert.Contains(LoginTests.Login(merchant, "张三", "1234"), t => t.StartsWith("该员工没有任何使用权限"));
                Assert.Contains(LoginTests.Login(merchant, "王五", "5678"), t => t.StartsWith("该员工没有任何使用权限"));

                // Takes the first leaf three levels down in the permission tree. Setting Checked
                // does not raise NodeMouseClick, so that handler is called by hand with a left
                // click on the node.
                TreeNode node = Ui.Get<TreeView>(list, "treeView").Nodes[0].Nodes[0].Nodes[0];
                node.Checked = true;
                Ui.Call(list, "treeView_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                // Saving the permissions must produce no message at all.
                Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonSave_Click")));
                Assert.True(FormMain.Staff.LoadStaffPermission(ref e), e);
                Assert.Contains(FormMain.Staff.StaffPermissionListDS.Tables[0].Rows.Cast<DataRow>(), r => r["员工姓名"].ToString() == "张三" && r["功能名称"].ToString() == node.Text);
                // With one permission granted, 张三 now logs in without any message.
                Assert.Empty(LoginTests.Login(merchant, "张三", "1234"));

                list.SelectRow("管理员");
                // Editing 管理员 through the same dialog must not stop it from logging in with its
                // password afterwards.
                Assert.Empty(Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonModify_Click"), f => { Ui.Get<TextBox>(f, "textBoxTelNo").Text = "010-9"; Ui.Call(f, "buttonSaveQuit_Click"); }));
                Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
                list.SelectRow("张三");
                // The confirmation prompt names 张三, and the grid check after it shows the deletion
                // went ahead.
                Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.Contains("是否删除员工姓名为 “张三”"));
                // Only these three names remain, in this order.
                Assert.Equal(new[] { "管理员", "李四", "王五" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value.ToString().Trim()));
                // Once deleted, 张三 is reported as not existing rather than as lacking permissions.
                Assert.Contains(LoginTests.Login(merchant, "张三", "1234"), t => t.Contains("不存在"));
            }
            finally
            {
                // Closing in finally keeps a failed assertion from leaving FormMain open for the
                // next test in the ui collection.
                main.Close();
            }
        }

        [Fact]
        public void OperationClassesKeepTheirListsOnTheServer()
        {
            LoginTests.LoggedIn();
            string e = "";
            Assert.True(FormMain.Staff.Load(ref e), e);
            // Adds go straight through the operation objects with no screen involved. The shop 一号店
            // names 张三, who is added first.
            Assert.True(FormMain.Staff.Add("张三", "zs", "1", "是", "是", "否", "店员", "", "男", new DateTime(1990, 1, 1), "", "", "是", "", ref e), e);
            Assert.True(FormMain.Warehouse.Add("一号店", "店铺", "一号店全称", "", "张三", "", "", ref e), e);
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行账户", DateTime.Today, 100m, "工商银行", "", "", "", "", 100m, ref e), e);
            Assert.True(FormMain.Bank.Add("工商银行", "", ref e) && FormMain.IncomeCategory.Add("租金", "其他业务收入", "有效", "", ref e)
                && FormMain.PayoutCategory.Add("水电", "管理费用", "有效", "", ref e), e);
            // After CreateOperationObjects every list is loaded again and checked against what the
            // Add calls stored.
            FormMain.CreateOperationObjects();
            Assert.True(FormMain.Staff.Load(ref e) && FormMain.Warehouse.Load(ref e) && FormMain.Account.Load(ref e) && FormMain.Bank.Load(ref e)
                && FormMain.IncomeCategory.Load(ref e) && FormMain.PayoutCategory.Load(ref e), e);
            Assert.True(FormMain.Staff.NameExist("张三"));
            // SListDS holds only shops and WListDS only warehouses. 我的店铺 is there before anything
            // is added, and 一号店 follows it.
            Assert.Equal(new[] { "我的店铺", "一号店" }, FormMain.Warehouse.SListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["仓库简称"].ToString()));
            Assert.Equal(new[] { "总仓" }, FormMain.Warehouse.WListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["仓库简称"].ToString()));
            // 现金 exists before 工行 is added, so the account list has two rows.
            Assert.Equal(new[] { "现金", "工行" }, FormMain.Account.AccountListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["账户名称"].ToString()));
            Assert.True(FormMain.Bank.RowCount == 1 && FormMain.IncomeCategory.IncomeNameExist("租金") && FormMain.PayoutCategory.PayoutNameExist("水电"));
        }
    
        /// <summary>
        /// Compares the whole value of the first grid column with ==, so the name must match
        /// exactly.
        /// </summary>
        static bool Has(Form list, string name)
        {
            return Ui.Get<DataGridView>(list, "dataGridViewList").Rows.Cast<DataGridViewRow>().Any(r => r.Cells[0].Value.ToString() == name);
        }

        [Fact]
        public void ShopsWarehousesAndPOSTerminals()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormWarehouseInfo shops = Open<FormWarehouseInfo>(main, "店铺基本信息ToolStripMenuItem_Click");
                Assert.True(Has(shops, "我的店铺"));
                Assert.Empty(Dialog<FormInputWarehouseInfo>(() => Ui.Call(shops, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxWarehouseName").Text = "一号店";
                    Ui.Get<TextBox>(f, "textBoxFullName").Text = "一号店全称";
                    Ui.Get<TextBox>(f, "textBoxTelNo").Text = "010-2";
                    Ui.Call(f, "buttonSaveQuit_Click");
                }));
                Assert.True(Has(shops, "一号店"));
                shops.SelectRow("一号店");
                // Modify renames 一号店 to 东门店. The check after it shows the old name is gone from
                // the list rather than kept beside the new one.
                Assert.Empty(Dialog<FormInputWarehouseInfo>(() => Ui.Call(shops, "buttonModify_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxWarehouseName").Text = "东门店";
                    Ui.Call(f, "buttonSaveQuit_Click");
                }));
                Assert.True(Has(shops, "东门店") && !Has(shops, "一号店"));

                // This is a second FormWarehouseInfo, opened from the warehouse menu entry. It
                // lists warehouses only, so the shop just renamed is absent.
                FormWarehouseInfo warehouses = Open<FormWarehouseInfo>(main, "仓库基本信息ToolStripMenuItem_Click");
                Assert.False(Has(warehouses, "东门店"));
                var texts = Dialog<FormInputWarehouseInfo>(() => Ui.Call(warehouses, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxWarehouseName").Text = "东门店";
                    Ui.Call(f, "buttonSaveQuit_Click");
                    Ui.Get<TextBox>(f, "textBoxWarehouseName").Text = "总仓";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                Assert.Contains(texts, t => t.Contains("已经被系统中的一个店铺使用"));
                Assert.True(Has(warehouses, "总仓"));

                FormPOSInfo pos = Open<FormPOSInfo>(main, "收款机基本信息ToolStripMenuItem_Click");
                texts = Dialog<FormInputPOSInfo>(() => Ui.Call(pos, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxPOSID").Text = "POS01";
                    // OK with only an ID produces one message listing both missing choices, the
                    // shop and the money account.
                    Ui.Call(f, "buttonOK_Click");
                    Ui.Get<ComboBox>(f, "comboBoxWarehouse").Text = "东门店";
                    Ui.Get<ComboBox>(f, "comboBoxAccount").Text = "现金";
                    // textBoxHeadTail is an array of boxes. Its first element is what the reload
                    // below shows in column H1.
                    Ui.Get<TextBox[]>(f, "textBoxHeadTail")[0].Text = "欢迎光临";
                    Ui.Call(f, "buttonOK_Click");
                });
                Assert.Equal(new[] { "请选择收款机所在的店铺。\n请选择收款机对应的资金账户。\n" }, texts);
                Assert.True(Has(pos, "POS01"));
                string e = "";
                FormMain.POS.Loaded = false;
                Assert.True(FormMain.POS.Load(ref e), e);
                DataRow row = FormMain.POS.POSListDS.Tables[0].Rows[0];
                // 在线模式 comes back as 是 although the dialog never sets it.
                Assert.Equal(new[] { "POS01", "东门店", "现金", "欢迎光临", "是" }, new[] { row["POS机编号"], row["仓库"], row["对应资金账户"], row["H1"], row["在线模式"] });

                shops.SelectRow("东门店");
                // A shop with a POS terminal is refused deletion. Once the terminal is deleted,
                // the same call succeeds.
                Assert.Contains(Ui.Run(() => Ui.Call(shops, "buttonDelete_Click")), t => t.Contains("还有正在使用的收款机"));
                Assert.Contains(Ui.Run(() => Ui.Call(pos, "buttonDelete_Click")), t => t.Contains("是否删除收款机编号为 “POS01”"));
                Assert.False(Has(pos, "POS01"));
                Ui.Run(() => Ui.Call(shops, "buttonDelete_Click"));
                Assert.False(Has(shops, "东门店"));
                // After deletion the shop still exists on the server and is reported as 店铺失效.
                Assert.Equal("店铺失效", FormMain.Warehouse.WarehouseNameState("东门店", ref e));

                // Clicking the first button of the deleted-items dialog brings 东门店 back into the
                // shop list, as the check after it shows. The same is then done for the terminal.
                Dialog<FormActiveWarehouse>(() => Ui.Call(shops, "ViewDeletedWarehouseInfo"), f => { f.Controls.OfType<Button>().First().PerformClick(); f.Close(); });
                Assert.True(Has(shops, "东门店"));
                Dialog<FormActivePOSID>(() => Ui.Call(pos, "ViewDeletedPOSInfo"), f => { f.Controls.OfType<Button>().First().PerformClick(); f.Close(); });
                Assert.True(Has(pos, "POS01"));
            }
            finally
            {
                main.Close();
            }
        }
    
        [Fact]
        public void AccountsBanksAndIncomePayoutCategories()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormAccountInfo accounts = Open<FormAccountInfo>(main, "资金账户基本信息ToolStripMenuItem_Click");
                Assert.True(Has(accounts, "现金"));
                var texts = Dialog<FormInputAccountInfo>(() => Ui.Call(accounts, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxShortName").Text = "工行";
                    Ui.Get<TextBox>(f, "textBoxOpenBalance").Text = "abc";
                    Ui.Get<ComboBox>(f, "comboBoxBank").Text = "工商银行";
                    // Letters in the opening balance give one message. With 500 the save goes
                    // through, so Assert.Single holds.
                    Ui.Call(f, "buttonSaveQuit_Click");
                    Ui.Get<TextBox>(f, "textBoxOpenBalance").Text = "500";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                Assert.Single(texts);
                Assert.True(Has(accounts, "工行"));
                string e = "";
                FormMain.Bank.Loaded = false;
                // The bank typed into the account dialog was new, and reloading shows it was added
                // to the bank list as the only row.
                Assert.True(FormMain.Bank.Load(ref e) && FormMain.Bank.RowCount == 1, e);

                accounts.SelectRow("工行");
                Dialog<FormInputAccountInitBalance>(() => Ui.Call(accounts, "buttonModifyInitMoney_Click"), f =>
                {
                    // The new opening balance of 800 replaces the 500 entered earlier.
                    Ui.Get<TextBox>(f, "textBoxInitBalance").Text = "800";
                    Ui.Call(f, "buttonOK_Click");
                });
                // Both flags are cleared so both the account list and the balance list are read
                // again.
                FormMain.Account.Loaded = FormMain.Account.BalanceListLoaded = false;
                Assert.True(FormMain.Account.Load(ref e) && FormMain.Account.GetMoneyAccountBalanceList(ref e), e);
                Assert.Equal(800m, Convert.ToDecimal(FormMain.Account.AccountListDS.Tables[0].Select("账户名称 = '工行'")[0]["开户余额"]));
                // Both balances read 800, not 1300, so changing the opening balance replaces the
                // balance rather than adding to it.
                Assert.Equal(800m, Convert.ToDecimal(FormMain.Account.AccountBalanceListDS.Tables[0].Select("账户名称 = '工行'")[0]["余额"]));

                accounts.SelectRow("工行");
                // Deletion is refused while the balance is 800. Update then sets the opening
                // balance to zero so the second delete goes through.
                Assert.Contains(Ui.Run(() => Ui.Call(accounts, "buttonDelete_Click")), t => t.Contains("的余额不为零，您不能删除"));
                Assert.True(FormMain.Account.Update("工行", "工行账户", DateTime.Today, 0m, "工商银行", "", "", "", "", ref e), e);
                Ui.Run(() => Ui.Call(accounts, "buttonDelete_Click"));
                Assert.False(Has(accounts, "工行"));
                // The deleted account stays on the server marked 无效, which is why the
                // deleted-items dialog can bring it back.
                Assert.Equal("无效", FormMain.Account.AccountNameState("工行", ref e));
                Dialog<FormActiveAccount>(() => Ui.Call(accounts, "ViewDeletedAccountInfo"), f => { f.Controls.OfType<Button>().First().PerformClick(); f.Close(); });
                Assert.True(Has(accounts, "工行"));

                FormBank banks = Open<FormBank>(main, "金融机构信息ToolStripMenuItem_Click");
                Assert.True(Has(banks, "工商银行"));
                Dialog<FormInputBank>(() => Ui.Call(banks, "buttonNew_Click"), f =>
                {
                    // 农业银行 is added beside 工商银行, which the account dialog created above.
                    Ui.Get<TextBox>(f, "textBoxBankName").Text = "农业银行";
                    Ui.Call(f, "buttonOK_Click");
                });
                Assert.True(Has(banks, "农业银行"));

                FormIncomeCategory incomes = Open<FormIncomeCategory>(main, "收入分类信息ToolStripMenuItem_Click");
                Dialog<FormInputIncomeCategory>(() => Ui.Call(incomes, "buttonNew_Click"), f =>
                {
                    // No 核算类别 is picked, so the reload below shows the value a new income category
                    // gets when none is chosen.
                    Ui.Get<TextBox>(f, "textBoxIncomeName").Text = "租金";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                FormPayoutCategory payouts = Open<FormPayoutCategory>(main, "支出分类信息ToolStripMenuItem_Click");
                Dialog<FormInputPayoutCategory>(() => Ui.Call(payouts, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxPayoutName").Text = "水电";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                Assert.True(Has(payouts, "水电"));
                // 修改: the note typed (into the box the dialog puts the focus on) is saved with 保存并退出.
                payouts.SelectRow("水电");
                Dialog<FormInputPayoutCategory>(() => Ui.Call(payouts, "buttonModify_Click"), f =>
                {
                    f.ActiveControl.Text = "电费";
                    Ui.Get<Button>(f, "buttonSaveQuit").PerformClick();
                });
                // Both lists are read again so the checks see what was saved, including the
                // modified note.
                FormMain.IncomeCategory.Loaded = FormMain.PayoutCategory.Loaded = false;
                Assert.True(FormMain.IncomeCategory.Load(ref e) && FormMain.PayoutCategory.Load(ref e), e);
                Assert.Equal("主营业务收入", FormMain.IncomeCategory.IncomeCategoryListDS.Tables[0].Select("收入分类 = '租金'")[0]["核算类别"]);
                DataRow payout = FormMain.PayoutCategory.PayoutCategoryListDS.Tables[0].Select("支出分类 = '水电'")[0];
                // 营业费用 is what a payout category gets when no accounting class is chosen, and 电费
                // is the note saved through 修改.
                Assert.Equal(("营业费用", "电费"), (payout["核算类别"].ToString(), payout["说明"].ToString()));
            }
            finally
            {
                main.Close();
            }
        }
    
        [Fact]
        public void BillsPickAShopOrWarehouseThroughFormChooseMode()
        {
            LoginTests.LoggedIn();
            string e = "";
            Assert.True(FormMain.Warehouse.Load(ref e) && FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            // Checking the radio button at Controls[1] and pressing the accept button leaves 仓库 in
            // ChoosedWarehouseMode.
            Ui.Run(() => new FormChooseMode().ShowDialog(), f => { ((RadioButton)f.Controls[1]).Checked = true; f.AcceptButton.PerformClick(); return true; });
            Assert.Equal("仓库", FormMain.ChoosedWarehouseMode);
            // Shown again with no handler, the dialog ends with ChoosedWarehouseMode empty, so an
            // earlier choice does not carry over.
            Ui.Run(() => new FormChooseMode().ShowDialog());
            Assert.Equal("", FormMain.ChoosedWarehouseMode);
            // Built with "仓库" and "选择", the warehouse list acts as a picker that stores the chosen
            // name in ChoosedWarehouseName.
            FormWarehouseInfo picker = new FormWarehouseInfo("仓库", "选择");
            Ui.Run(() => picker.ShowDialog(), f =>
            {
                // Activated fills the grid before the double click. Row 0 is 总仓, the only
                // warehouse added, so that is the name picked.
                f.BeginInvoke(new Action(() => { Ui.Call(f, "FormWarehouseInfo_Activated"); Ui.Call(f, "dataGridViewList_CellDoubleClick", null, new DataGridViewCellEventArgs(0, 0)); }));
                return true;
            });
            Assert.Equal("总仓", FormMain.ChoosedWarehouseName);
        }
    }
}
