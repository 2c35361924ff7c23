using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class MembersTests
    {
        static void Start()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
        }

        static void AddMember(string mid, string level, int integral)
        {
            string e = "";
            Assert.True(FormMain.MemberBaseInfo.Add(mid, "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", integral, integral, level, "", "", ref e), e);
        }

        // Integral booked on a member moves its totals; with auto grading its level follows the levels' 积分线.
        [Fact]
        public void IntegralMovesTotalsAndGradesTheMember()
        {
            Start();
            string e = "";
            Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
            Assert.True(FormMain.MemberLevel.Add("金卡会员", 1000, 1, "", ref e), e);
            AddMember("00000001", "普通会员", 200);
            Assert.True(FormMain.MemberBaseInfo.InsertIntegral("00000001", DateTime.Today, "销售", "XS001", "", 900, 0, 900, 0, "是", ref e), e);
            string name = "", level = ""; decimal total = 0, usage = 0;
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo("00000001", ref name, ref level, ref total, ref usage, ref e), e);
            Assert.Equal(("王五", "金卡会员", 1100m, 1100m), (name, level, total, usage));
            Assert.True(FormMain.MemberBaseInfo.DeleteIntegral("00000001", "销售", "XS001", "是", ref e), e);
            Assert.True(FormMain.MemberBaseInfo.GetMemberIntegralInfo("00000001", ref name, ref level, ref total, ref usage, ref e), e);
            Assert.Equal(("普通会员", 200m), (level, total));
            Assert.False(FormMain.MemberBaseInfo.Add("00000001", "重复", "", "", "男", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", 0, 0, "普通会员", "", "", ref e));
            Assert.Contains("已经存在", e);
        }
    }
}
