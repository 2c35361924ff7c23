using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.Member;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class MembersTests
    {
        static FormMain Start()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            return new FormMain();
        }

        // Opens a FormMain menu's modal dialog, lets fill set it up and presses its OK button (posted, so that
        // the messages it shows are answered too); returns the messages shown.
        static System.Collections.Generic.List<string> Dialog<T>(FormMain main, string handler, Action<T> fill, string ok = "buttonOK_Click") where T : Form
        {
            return Modal(() => Ui.Call(main, handler), fill, ok);
        }

        static System.Collections.Generic.List<string> Modal<T>(Action action, Action<T> fill, string ok = "buttonOK_Click") where T : Form
        {
            return Ui.Run(action, f =>
            {
                if (!(f is T)) return false;
                f.BeginInvoke(new Action(() =>
                {
                    fill((T)f);
                    Ui.Call(f, ok);
                    if (f.Visible) f.Close();
                }));
                return true;
            });
        }

        // 开通会员管理功能, 设置积分率 and 设置自动晋级 are kept by the server and read again at the next login.
        [Fact]
        public void MemberRulesAreSavedAndReadAgain()
        {
            FormMain main = Start();
            Assert.Contains("尚未开通会员管理功能", Ui.Run(() => Ui.Call(main, "设置积分率ToolStripMenuItem_Click")).Single());
            Dialog<FormEnableMemberFunction>(main, "开通停用会员管理功能ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxEnable").Checked = true);
            var texts = Dialog<FormSetIntegralRate>(main, "设置积分率ToolStripMenuItem_Click", f => Ui.Get<TextBox>(f, "textBoxIntegralRate").Text = "abc");
            Assert.Contains(texts, t => t.StartsWith("“积分率”必须是大于0的数字"));
            Dialog<FormSetIntegralRate>(main, "设置积分率ToolStripMenuItem_Click", f => Ui.Get<TextBox>(f, "textBoxIntegralRate").Text = "2.5");
            Dialog<FormSetMemberLevelAutoGrade>(main, "设置自动晋级ToolStripMenuItem_Click", f => Ui.Get<CheckBox>(f, "checkBoxAutoGrade").Checked = false);
            string state = "", grade = "", e = ""; decimal rate = 0;
            Assert.True(FormMain.SystemParameter.GetMemberFunctionState(ref state, ref grade, ref rate, ref e), e);
            Assert.Equal(("开启", "否", 2.5m), (state, grade, rate));
        }

        static void AddMember(string mid, string level, int integral)
        {
            string e = "";
            Assert.True(FormMain.MemberBaseInfo.Add(mid, "王五", "", "", "男", "先生", DateTime.Today, DateTime.Today, "", "", "", "", "13900000000", "", "", integral, integral, level, "", "", ref e), e);
        }

        static T Child<T>(FormMain main, string handler) where T : Form
        {
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Ui.Call(main, handler);
            return main.MdiChildren.OfType<T>().Single();
        }

        // Levels are added, changed, moved and deleted in 设置会员等级 and listed again when it reopens.
        [Fact]
        public void MemberLevelsAreKeptInTheirOrder()
        {
            using (FormMain main = Start())
            {
                FormMemberLevel form = Child<FormMemberLevel>(main, "设置会员等级ToolStripMenuItem_Click");
                form.RefreshMemberLevelList();
                foreach (string[] level in new[] { new[] { "金卡", "1000" }, new[] { "普通", "0" } })
                    Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonNew_Click"), f => { Ui.Get<TextBox>(f, "textBoxName").Text = level[0]; Ui.Get<TextBox>(f, "textBoxIntegral").Text = level[1]; });
                var texts = Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonNew_Click"), f => { Ui.Get<TextBox>(f, "textBoxName").Text = "金卡"; Ui.Get<TextBox>(f, "textBoxIntegral").Text = "x"; });
                Assert.Contains("等级名称 “金卡” 已经存在", texts.Single());
                Assert.Contains("“积分线”必须是有效的数字", texts.Single());
                DataGridView grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                grid.CurrentCell = grid[0, 1];
                Ui.Call(form, "buttonMoveUp_Click");
                grid.CurrentCell = grid[0, 1];
                Modal<FormInputMemberLevel>(() => Ui.Call(form, "buttonModify_Click"), f => Ui.Get<TextBox>(f, "textBoxName").Text = "金卡会员");
                Ui.Run(form.Close);
                FormMain.MemberLevel.Loaded = false;
                form = Child<FormMemberLevel>(main, "设置会员等级ToolStripMenuItem_Click");
                form.RefreshMemberLevelList();
                grid = Ui.Get<DataGridView>(form, "dataGridViewList");
                Assert.Equal(new[] { "普通", "金卡会员" }, Enumerable.Range(0, grid.RowCount).Select(i => grid[0, i].Value.ToString()));
                grid.CurrentCell = grid[0, 0];
                Ui.Run(() => Ui.Call(form, "buttonDelete_Click"));
                Assert.Equal(1, grid.RowCount);
                Ui.Run(form.Close);
            }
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
