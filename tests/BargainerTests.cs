using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // 业务往来单位、其他往来单位、客户等级 and the opening books, against the server stand-in.
    [Collection("ui")]
    public class BargainerTests
    {
        static void NewMerchant()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
        }

        [Fact]
        public void BargainerIsAddedFoundDeletedAndRestored()
        {
            NewMerchant();
            string e = "";
            Assert.True(FormMain.Bargainer.Add("华联商行", "是", "否", "否", "是", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "HLSH", "王五", "", "", "", "010-1", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Bargainer.Load("是", "%", "%", "%", ref e), e);
            Assert.Equal("华联商行", FormMain.Bargainer.Decode("hlsh")["往来单位名称"]);
            Assert.Equal("供货商商品往来单位", FormMain.Bargainer.BargainerNameState("华联商行", ref e));
            Assert.True(FormMain.Bargainer.InitDueMoney("华联商行", 100m, ref e), e);
            decimal balance = 0;
            Assert.True(FormMain.Bargainer.GetBargainerBalance("华联商行", ref balance, ref e));
            Assert.Equal(100m, balance);
            Assert.True(FormMain.Bargainer.Delete("华联商行", ref e), e);
            Assert.Null(FormMain.Bargainer.Decode("华联商行"));
            Assert.Equal("供货商商品往来单位失效", FormMain.Bargainer.BargainerNameState("华联商行", ref e));
            Assert.True(FormMain.Bargainer.ActiveBargainer("华联商行", ref e), e);
            Assert.NotNull(FormMain.Bargainer.Decode("华联商行"));
            Assert.False(FormMain.Bargainer.Add("华联商行", "是", "否", "否", "否", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ref e));
            Assert.Contains("已经存在", e);
        }

        [Fact]
        public void OtherBargainersAndBuyerLevels()
        {
            NewMerchant();
            string e = "";
            Assert.True(FormMain.Bargainer.AddOther("物业公司", "", "", "", "", "", "", "", "", "", "", "", "", "WYGS", ref e), e);
            Assert.Equal("物业公司", FormMain.Bargainer.OtherDecode("wy")["往来单位名称"]);
            Assert.True(FormMain.Bargainer.OtherBargainerDelete("物业公司", ref e), e);
            Assert.Equal(0, FormMain.Bargainer.OtherRowCount);
            Assert.True(FormMain.BuyerLevel.Add(1, "金牌", "", ref e), e);
            Assert.True(FormMain.BuyerLevel.BuyerLevelNameExist("金牌"));
            Assert.True(FormMain.BuyerLevel.Update("金牌", "钻石", "最高", ref e), e);
            Assert.Equal("钻石", FormMain.BuyerLevel.BuyerLevelListDS.Tables[0].Rows[0]["等级名称"]);
        }
    }
}
