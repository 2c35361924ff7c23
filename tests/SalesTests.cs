using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class SalesTests
    {
        static void Start()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
        }

        static void AddBargainer(string name, string vendor, string buyer)
        {
            string e = "";
            Assert.True(FormMain.Bargainer.Add(name, vendor, buyer, "否", "否", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ref e), e);
        }

        static decimal Balance(string name)
        {
            string e = ""; decimal b = 0;
            Assert.True(FormMain.Bargainer.GetBargainerBalance(name, ref b, ref e), e);
            return b;
        }

        // A purchase bill and its lines, saved, found again and deleted; the supplier's due follows 总金额 - 付款金额.
        [Fact]
        public void PurchaseBillRaisesTheSuppliersDue()
        {
            Start();
            AddBargainer("华联商行", "是", "否");
            string e = "";
            string id = FormMain.Stock.GetNewStockID(ref e);
            Assert.StartsWith("JH" + DateTime.Today.ToString("yyyyMMdd"), id);
            Assert.True(FormMain.Stock.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.True(FormMain.Stock.Add(id, DateTime.Today, "进货", "华联商行", 100, "", 30, "现金", "管理员", "", ref e), e);
            var lines = (ClassLibraryOperation.Stock.ClassStockDetail)FormMain.Stock.StockDetail[FormMain.Stock.StockListDS.Tables[0].Rows.Count - 1];
            Assert.True(lines.Load(ref e), e);
            Assert.True(lines.Add(lines.GetNewNumber(), "M1", "可乐", "瓶", 2.5m, 40, 100, "总仓", "", ref e), e);
            Assert.Equal(100m, lines.TotalMoney());
            Assert.True(FormMain.Stock.StockIDExist(id, ref e));
            Assert.Equal(70m, Balance("华联商行"));
            DataSet all = new DataSet();
            Assert.True(FormMain.Stock.LoadAllData(DateTime.Today, DateTime.Today, ref all, ref e), e);
            Assert.Equal(40m, Convert.ToDecimal(all.Tables[0].Select("进货单编号 = '" + id + "'")[0]["进货数量"]));
            Assert.False(FormMain.Stock.Add(id, DateTime.Today, "进货", "华联商行", 1, "", 0, "", "管理员", "", ref e));
            e = "";
            Assert.True(FormMain.Stock.Delete(id, ref e), e);
            Assert.Equal(0m, Balance("华联商行"));
        }
    }
}
