using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.StaffInfo;
using Xunit;

namespace Tests
{
    // Staff, shops and warehouses, POS terminals, money accounts, banks, income and payout categories.
    [Collection("ui")]
    public class BasicStaffTests
    {
        static string LoggedIn()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            return merchant;
        }

        // Opens a screen through its FormMain menu handler and returns it, loaded.
        static T Open<T>(FormMain main, string handler) where T : Form
        {
            Ui.Run(() => Ui.Call(main, handler));
            T form = main.MdiChildren.OfType<T>().Single();
            Ui.Run(() => Ui.Call(form, form.Name + "_Activated"));
            return form;
        }

        // Answers the dialog of type T that the action opens with act (which fills it in and calls its buttons).
        static System.Collections.Generic.List<string> Dialog<T>(Action action, Action<T> act) where T : Form
        {
            return Ui.Run(action, f =>
            {
                if (!(f is T)) return false;
                f.BeginInvoke(new Action(() =>
                {
                    var activated = f.GetType().GetMethod(f.Name + "_Activated", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                    if (activated != null) Ui.Call(f, activated.Name);
                    act((T)f);
                    if (f.Visible) f.Hide();
                }));
                return true;
            });
        }

        [Fact]
        public void StaffAreAddedEditedAndLeave()
        {
            string merchant = LoggedIn();
            FormMain main = new FormMain();
            main.Show();
            try
            {
                FormStaffInfo list = Open<FormStaffInfo>(main, "员工基本信息ToolStripMenuItem_Click");
                var texts = Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonNew_Click"), f =>
                {
                    Ui.Get<TextBox>(f, "textBoxStaffName").Text = "张三";
                    Ui.Get<ComboBox>(f, "comboBoxPost").Text = "售货员";
                    Ui.Get<TextBox>(f, "textBoxLoginName").Text = "zhangsan";
                    Ui.Get<TextBox>(f, "textBoxPwd1").Text = Ui.Get<TextBox>(f, "textBoxPwd2").Text = "12";
                    Ui.Call(f, "buttonSaveQuit_Click");
                    Ui.Get<TextBox>(f, "textBoxPwd1").Text = Ui.Get<TextBox>(f, "textBoxPwd2").Text = "1234";
                    Ui.Get<TextBox>(f, "textBoxTelNo").Text = "13800000000";
                    Ui.Call(f, "buttonSaveQuit_Click");
                });
                Assert.Equal(new[] { "请检查以下项目：\n“密码”长度不得少于四位。\n" }, texts);
                DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
                Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == "张三");

                list.SelectRow("张三");
                Assert.Empty(Dialog<FormInputStaffInfo>(() => Ui.Call(list, "buttonModify_Click"), f => { Ui.Get<TextBox>(f, "textBoxTelNo").Text = "010-1"; Ui.Call(f, "buttonSaveQuit_Click"); }));
                string e = "";
                FormMain.Staff.Loaded = false;
                Assert.True(FormMain.Staff.Load(ref e), e);
                Assert.Equal("010-1", FormMain.Staff.StaffListDS.Tables[0].Select("员工姓名 = '张三'")[0]["电话"]);
                Assert.Contains(LoginTests.Login(merchant, "张三", "1234"), t => t.StartsWith("该员工没有任何使用权限"));

                TreeNode node = Ui.Get<TreeView>(list, "treeView").Nodes[0].Nodes[0].Nodes[0];
                node.Checked = true;
                Ui.Call(list, "treeView_NodeMouseClick", null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 1, 0, 0));
                Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonSave_Click")));
                Assert.True(FormMain.Staff.LoadStaffPermission(ref e), e);
                Assert.Contains(FormMain.Staff.StaffPermissionListDS.Tables[0].Rows.Cast<DataRow>(), r => r["员工姓名"].ToString() == "张三" && r["功能名称"].ToString() == node.Text);
                Assert.Empty(LoginTests.Login(merchant, "张三", "1234"));

                Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
                list.SelectRow("张三");
                Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.Contains("是否删除员工姓名为 “张三”"));
                Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => r.Cells[0].Value.ToString() == "张三");
                Assert.Contains(LoginTests.Login(merchant, "张三", "1234"), t => t.Contains("不存在"));
            }
            finally
            {
                main.Close();
            }
        }

        [Fact]
        public void OperationClassesKeepTheirListsOnTheServer()
        {
            LoggedIn();
            string e = "";
            Assert.True(FormMain.Staff.Load(ref e), e);
            Assert.True(FormMain.Staff.Add("张三", "zs", "1", "是", "是", "否", "店员", "", "男", new DateTime(1990, 1, 1), "", "", "是", "", ref e), e);
            Assert.True(FormMain.Warehouse.Add("一号店", "店铺", "一号店全称", "", "张三", "", "", ref e), e);
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行账户", DateTime.Today, 100m, "工商银行", "", "", "", "", 100m, ref e), e);
            Assert.True(FormMain.Bank.Add("工商银行", "", ref e) && FormMain.IncomeCategory.Add("租金", "其他业务收入", "有效", "", ref e)
                && FormMain.PayoutCategory.Add("水电", "管理费用", "有效", "", ref e), e);
            FormMain.CreateOperationObjects();
            Assert.True(FormMain.Staff.Load(ref e) && FormMain.Warehouse.Load(ref e) && FormMain.Account.Load(ref e) && FormMain.Bank.Load(ref e)
                && FormMain.IncomeCategory.Load(ref e) && FormMain.PayoutCategory.Load(ref e), e);
            Assert.True(FormMain.Staff.NameExist("张三"));
            Assert.Equal(new[] { "一号店" }, FormMain.Warehouse.SListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["仓库简称"].ToString()));
            Assert.Equal(new[] { "总仓" }, FormMain.Warehouse.WListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["仓库简称"].ToString()));
            Assert.Equal(new[] { "现金", "工行" }, FormMain.Account.AccountListDS.Tables[0].Rows.Cast<DataRow>().Select(r => r["账户名称"].ToString()));
            Assert.True(FormMain.Bank.RowCount == 1 && FormMain.IncomeCategory.IncomeNameExist("租金") && FormMain.PayoutCategory.PayoutNameExist("水电"));
        }
    }
}
