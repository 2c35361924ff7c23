using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Login;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class LoginTests
    {
        // Registers a merchant through 申请新用户 and returns its name.
        public static string Register(string password)
        {
            FormMainLogin login = new FormMainLogin();
            Ui.Call(login, "FormMainLogin_Load");
            FormNewUser form = new FormNewUser(login);
            string merchant = "测试商户" + Guid.NewGuid().ToString("N").Substring(0, 8);
            Ui.Get<TextBox>(form, "textBoxUserID").Text = merchant;
            Ui.Get<TextBox>(form, "textBoxAdminLoginName").Text = "管理员";
            Ui.Get<TextBox>(form, "textBoxAdminPassword").Text = password;
            Ui.Get<TextBox>(form, "textBoxAdminPasswordVer").Text = password;
            Ui.Get<TextBox>(form, "textBoxEmail").Text = "shop@example.com";
            Ui.Get<TextBox>(form, "textBoxPhone").Text = "01012345678";
            var texts = Ui.Run(() => Ui.Call(form, "buttonOK_Click"));
            Assert.Contains(texts, t => t.StartsWith("恭喜您，您的商户注册成功"));
            Assert.Equal(merchant, FormMain.NewUserID);
            return merchant;
        }

        // Logs in through the login window as the program does, choosing 管理功能 (or the given chooser button), with 记住员工 and
        // 记住密码 as given; returns the messages shown.
        public static System.Collections.Generic.List<string> Login(string merchant, string staff, string password, string choice = "buttonManagement", bool saveStaff = false, bool savePassword = false)
        {
            FormMain.ApplicationName = "";
            FormMain.loginState = "";
            FormMainLogin login = new FormMainLogin();
            Ui.Call(login, "FormMainLogin_Load");
            Ui.Set(login, "UserID", merchant);
            Ui.Get<ComboBox>(login, "comboBoxStaffName").Text = staff;
            Ui.Get<TextBox>(login, "textBoxPassword").Text = password;
            Ui.Get<CheckBox>(login, "checkBoxSaveStaff").Checked = saveStaff;
            Ui.Get<CheckBox>(login, "checkBoxSavePassword").Checked = savePassword;
            return Ui.Run(() => Ui.Call(login, "buttonLogin_Click"), f =>
            {
                if (!(f is FormChooseApplication)) return false;
                ((Button)f.Controls.Find(choice, true)[0]).PerformClick();
                return true;
            });
        }

        // A fresh merchant logged in as 管理员, with the operation objects created; returns its name.
        public static string LoggedIn(string password = "pw1234")
        {
            string merchant = Register(password);
            Assert.Empty(Login(merchant, "管理员", password));
            FormMain.CreateOperationObjects();
            return merchant;
        }

        // Loads the category and merchandise lists and adds the category 01 under the root.
        public static void Category(string name)
        {
            string e = "";
            ClassLibraryOperation.ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            Assert.True(m.CategoryListLoad(ref e) && m.MerchandiseListLoad("是", ref e), e);
            Assert.True(m.CategoryListAdd(name, m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", name, ref e), e);
        }

        // Adds a merchandise sold by the 瓶 to category 01 (参考进价 left empty when cost is null); returns its 商品内码.
        public static string Merchandise(string code, string name, decimal retail, decimal? cost)
        {
            string e = "";
            ClassLibraryOperation.ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
            row["商品名称"] = name; row["商品编号"] = code; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = retail;
            if (cost != null) row["参考进价"] = cost.Value;
            Assert.True(m.MerchandiseListAdd(row, ref e), e);
            return m.ChoosedMerchandiseID;
        }

        // The category 01 (食品 unless named) and in it 可乐 6901 瓶; returns its 商品内码.
        public static string Cola(decimal retail, decimal? cost = null, string category = "食品")
        {
            Category(category);
            return Merchandise("6901", "可乐", retail, cost);
        }

        // The bargainer 华联商行 (vendor, customer, money and goods dealings) and the account 工行 opened with 100.
        public static void BargainerAndAccount()
        {
            string e = "";
            Assert.True(FormMain.Bargainer.Add("华联商行", "是", "是", "是", "是", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "HLSH", "王五", "", "", "", "010-1", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行账户", DateTime.Today, 100m, "工商银行", "", "", "", "", 100m, ref e), e);
        }

        // A sales bill of today entered through FormMain.Sell; each line is { 商品内码, 商品名称, 单价, 数量, ..., 零售价 }
        // (the 零售价 is the line's last item). Returns the bill's number.
        public static string Sale(string type, string buyer, string warehouse, string staff, decimal received, string account, params object[][] lines)
        {
            string e = "";
            string id = FormMain.Sell.GetNewSellID(ref e);
            decimal money = lines.Sum(l => (decimal)l[2] * (decimal)l[3]);
            Assert.True(FormMain.Sell.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e), e);
            Assert.True(FormMain.Sell.Add(id, DateTime.Today, type, buyer, warehouse, money, "", received, account, staff, "", ref e), e);
            ClassLibraryOperation.Sell.ClassSellDetail detail = (ClassLibraryOperation.Sell.ClassSellDetail)FormMain.Sell.SellDetail[FormMain.Sell.SellListDS.Tables[0].Rows.Count - 1];
            int n = 1;
            foreach (object[] l in lines)
                Assert.True(detail.Add(n++, (string)l[0], (string)l[1], "瓶", (decimal)l[l.Length - 1], (decimal)l[2], (decimal)l[3], (decimal)l[2] * (decimal)l[3], "", ref e), e);
            return id;
        }

        // A purchase bill of that date into 总仓 entered through FormMain.Stock; each line is { 商品内码, 商品名称, 单价, 数量 }.
        // Returns the bill's number.
        public static string Purchase(DateTime date, string type, string vendor, string staff, decimal paid, string account, params object[][] lines)
        {
            string e = "";
            string id = FormMain.Stock.GetNewStockID(ref e);
            decimal money = lines.Sum(l => (decimal)l[2] * (decimal)l[3]);
            Assert.True(FormMain.Stock.Load(date, date.AddDays(1), ref e) && FormMain.Stock.Add(id, date, type, vendor, money, "", paid, account, staff, "", ref e), e);
            ClassLibraryOperation.Stock.ClassStockDetail detail = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[FormMain.Stock.StockListDS.Tables[0].Rows.Count - 1];
            Assert.True(detail.Load(ref e), e);
            foreach (object[] l in lines)
                Assert.True(detail.Add(detail.GetNewNumber(), (string)l[0], (string)l[1], "瓶", (decimal)l[2], (decimal)l[3], (decimal)l[2] * (decimal)l[3], "总仓", "", ref e), e);
            return id;
        }

        // The POS terminal 01 (总仓, cash into 工行) on a fresh local database, and the POS window opened on it.
        public static WindowsApplicationMain.POS.FormPOSMain OpenPOS()
        {
            string e = "";
            Assert.True(FormMain.POS.Load(ref e), e);
            Assert.True(FormMain.POS.Add("01", "总仓", "是", "是", "否", "是", "是", "工行", "否", "否", "", "", "", "无顾显", "", "", "", "", "", "", "", "", "POS", ref e), e);
            string local = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N") + ".MDB");
            System.IO.File.Copy("LocalDatabase.sql", local);
            FormMain.LocalConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + local;
            WindowsApplicationMain.POS.FormPOSMain pos = new WindowsApplicationMain.POS.FormPOSMain();
            Assert.Empty(Ui.Run(() => { pos.Show(); Ui.Call(pos, "FormPOSMain_Activated"); }));
            return pos;
        }

        [Fact]
        public void RegisteredAdministratorLogsInAndSeesEveryMenu()
        {
            string merchant = Register("pw123");
            var texts = Login(merchant, "管理员", "pw123");
            Assert.Empty(texts);
            Assert.Equal("Management", FormMain.ApplicationName);
            Assert.Equal("已登录", FormMain.loginState);

            FormMain.CreateOperationObjects();
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Assert.True(main.IsMdiContainer);
            Assert.All(main.menuStrip1.Items.OfType<ToolStripMenuItem>(), m => Assert.True(m.Enabled, m.Text));
            Assert.Contains(main.menuStrip1.Items.OfType<ToolStripMenuItem>(), m => m.Text == "基本信息管理" && m.DropDownItems.OfType<ToolStripMenuItem>().Any(c => c.Text == "员工基本信息"));
        }

        // A refused login says so, and (with no recorder set up in the settings file) nothing about recording.
        [Fact]
        public void WrongPasswordIsRefused()
        {
            string merchant = Register("right");
            string e = "";
            Assert.True(ClassLibraryCommon.ClassXML.DelNode(FormMain.AppConfigFileName, "TotalKinescope", ref e), e);
            var texts = Login(merchant, "管理员", "wrong");
            Assert.Contains("密码", Assert.Single(texts));
            Assert.Equal("", FormMain.ApplicationName);
            Assert.NotEqual("已登录", FormMain.loginState);
        }

        // 记住员工 and 记住密码 with the settings file as shipped: the next start offers the name with its password, a staff member
        // remembered next is offered beside it, and a login with both boxes unticked forgets that name.
        [Fact]
        public void LoginWindowRemembersStaffWithTheShippedSettings()
        {
            string e = "";
            string merchant = LoggedIn();
            Assert.True(FormMain.Staff.Load(ref e) && FormMain.Staff.Add("张三", "", "1234", "否", "否", "否", "店员", "", "男", new DateTime(1990, 1, 1), "", "", "是", "", ref e)
                && FormMain.Staff.UpdateStaffPermissionList("张三", "", new System.Collections.ArrayList { "生财宝 - 管理功能" }, ref e), e);
            Func<FormMainLogin> start = () =>
            {
                FormMainLogin login = new FormMainLogin();
                Ui.Call(login, "FormMainLogin_Load");
                Ui.Call(login, "FormMainLogin_Activated");
                return login;
            };
            Ui.WithShippedSettings(() =>
            {
                Assert.Empty(Login(merchant, "管理员", "pw1234", saveStaff: true, savePassword: true));
                FormMainLogin next = start();
                Assert.Equal(new object[] { "管理员" }, Ui.Get<ComboBox>(next, "comboBoxStaffName").Items.Cast<object>());
                Assert.Equal(("管理员", "pw1234"), (Ui.Get<ComboBox>(next, "comboBoxStaffName").Text, Ui.Get<TextBox>(next, "textBoxPassword").Text));

                Assert.Empty(Login(merchant, "张三", "1234", saveStaff: true));
                Assert.Equal(new object[] { "张三", "管理员" }, Ui.Get<ComboBox>(start(), "comboBoxStaffName").Items.Cast<object>());
                Assert.Empty(Login(merchant, "张三", "1234"));
                Assert.Equal(new object[] { "管理员" }, Ui.Get<ComboBox>(start(), "comboBoxStaffName").Items.Cast<object>());
            });
        }

        [Fact]
        public void UnknownMerchantIsRefused()
        {
            var texts = Login("没有这个商户" + Guid.NewGuid().ToString("N").Substring(0, 6), "管理员", "x");
            Assert.Contains(texts, t => t.StartsWith("商户名称"));
            Assert.Equal("", FormMain.ApplicationName);
        }

        // The menus, and the toolbar's 商品进货 and 销售汇总 buttons with them, follow the staff member's rights.
        [Fact]
        public void MenusFollowTheStaffPermissions()
        {
            ClassLibraryUserInfo.ClassUserInfo user = new ClassLibraryUserInfo.ClassUserInfo();
            user.UserID = "某商户";
            user.StaffName = "张三";
            FormMain.SystemParameter.UserInfoString = user.GetUserInfoString();
            DataTable table = new DataTable();
            table.Columns.Add("员工姓名");
            table.Columns.Add("功能名称");
            table.Rows.Add("张三", "商品进货");
            table.Rows.Add("李四", "商品销售");
            FormMain.UserPermissionDS.Tables.Clear();
            FormMain.UserPermissionDS.Tables.Add(table);
            FormMain.CreateOperationObjects();
            FormMain main = new FormMain();
            try
            {
                Ui.Run(() => { main.Show(); Application.DoEvents(); });
                ToolStripMenuItem goods = main.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品管理");
                Assert.True(goods.Enabled);
                Assert.True(goods.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品进货").Enabled);
                Assert.False(goods.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品销售").Enabled);
                Assert.False(main.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "会员管理").Enabled);
                ToolStripItemCollection bar = Ui.Get<ToolStrip>(main, "toolStrip").Items;
                Assert.Equal((true, false), (bar["toolStripButton3"].Enabled, bar["toolStripButton6"].Enabled));
            }
            finally
            {
                main.Close();
                FormMain.UserPermissionDS.Tables.Clear();
            }
        }
    }
}
