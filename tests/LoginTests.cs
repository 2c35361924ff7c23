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

        // Logs in through the login window as the program does, choosing 管理功能 (or the given chooser button); returns the messages shown.
        public static System.Collections.Generic.List<string> Login(string merchant, string staff, string password, string choice = "buttonManagement")
        {
            FormMain.ApplicationName = "";
            FormMain.loginState = "";
            FormMainLogin login = new FormMainLogin();
            Ui.Call(login, "FormMainLogin_Load");
            Ui.Set(login, "UserID", merchant);
            Ui.Get<ComboBox>(login, "comboBoxStaffName").Text = staff;
            Ui.Get<TextBox>(login, "textBoxPassword").Text = password;
            return Ui.Run(() => Ui.Call(login, "buttonLogin_Click"), f =>
            {
                if (!(f is FormChooseApplication)) return false;
                ((Button)f.Controls.Find(choice, true)[0]).PerformClick();
                return true;
            });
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

        [Fact]
        public void WrongPasswordIsRefused()
        {
            string merchant = Register("right");
            var texts = Login(merchant, "管理员", "wrong");
            Assert.Contains(texts, t => t.Contains("密码"));
            Assert.Equal("", FormMain.ApplicationName);
            Assert.NotEqual("已登录", FormMain.loginState);
        }

        [Fact]
        public void UnknownMerchantIsRefused()
        {
            var texts = Login("没有这个商户" + Guid.NewGuid().ToString("N").Substring(0, 6), "管理员", "x");
            Assert.Contains(texts, t => t.StartsWith("商户名称"));
            Assert.Equal("", FormMain.ApplicationName);
        }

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
            try
            {
                FormMain main = new FormMain();
                Ui.Call(main, "FormMain_Load");
                ToolStripMenuItem goods = main.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品管理");
                Assert.True(goods.Enabled);
                Assert.True(goods.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品进货").Enabled);
                Assert.False(goods.DropDownItems.OfType<ToolStripMenuItem>().Single(m => m.Text == "商品销售").Enabled);
                Assert.False(main.menuStrip1.Items.OfType<ToolStripMenuItem>().Single(m => m.Text == "会员管理").Enabled);
            }
            finally
            {
                FormMain.UserPermissionDS.Tables.Clear();
            }
        }
    }
}
