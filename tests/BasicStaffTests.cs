using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // Staff, shops and warehouses, POS terminals, money accounts, banks, income and payout categories.
    [Collection("ui")]
    public class BasicStaffTests
    {
        static void LoggedIn()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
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
