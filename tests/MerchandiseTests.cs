using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class MerchandiseTests
    {
        // A fresh merchant, logged in as 管理员, with the operation objects created.
        static void LoggedIn()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
        }

        // Adds a category under the root and one merchandise in it; returns the merchandise ID.
        static string AddMerchandise(string name, string code, decimal price)
        {
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            string err = "";
            Assert.True(m.CategoryListLoad(ref err), err);
            Assert.True(m.MerchandiseListLoad("是", ref err), err);
            string category = m.GetNewCategoryCode(m.merchandiseTreeRootNodeName);
            if (!m.CategoryNameExist("食品")) Assert.True(m.CategoryListAdd("食品", category, "", "食品", ref err), err);
            DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
            row["商品名称"] = name; row["商品编号"] = code; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = price; row["参考进价"] = price / 2;
            Assert.True(m.MerchandiseListAdd(row, ref err), err);
            return m.ChoosedMerchandiseID;
        }

        [Fact]
        public void MerchandiseIsSavedAndFoundByCodeNameAndCategory()
        {
            LoggedIn();
            string id = AddMerchandise("可乐", "6901", 3.5m);
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            m.MerchandiseListLoaded = false; m.CategoryListLoaded = false;
            string err = "";
            Assert.True(m.MerchandiseListLoad("是", ref err) && m.CategoryListLoad(ref err), err);
            Assert.Equal(id, m.MerchandiseListDecode("6901")["商品内码"].ToString());
            Assert.Equal("6901 可乐", m.GetMerchandiseShowName(id));
            Assert.Equal(3.5m, m.GetPrice(id));
            Assert.Equal("食品", m.GetCategoryFullName(m.GetMerchandiseCategoryCode(id)));
            m.GetMerchandiseListDSByCategory("是", "01");
            Assert.Single(m.MerchandiseListDSByFilter.Tables[0].Rows);
        }
    }
}
