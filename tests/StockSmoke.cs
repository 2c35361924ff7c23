using System;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
    [Collection("ui")]
    public class StockSmoke
    {
        ITestOutputHelper o; public StockSmoke(ITestOutputHelper o) { this.o = o; }
        [Fact]
        public void OpenAll()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            main.Show();
            foreach (string h in new[] { "库存明细账ToolStripMenuItem_Click", "商品库存IToolStripMenuItem_Click", "商品调拨ToolStripMenuItem_Click", "库存商品盈亏ToolStripMenuItem_Click", "商品库存初始化ToolStripMenuItem_Click", "商品变幻ToolStripMenuItem_Click", "商品盘点开门盘点ToolStripMenuItem_Click", "商品盘点关门盘点ToolStripMenuItem_Click" })
            {
                try { var t = Ui.Run(() => { Ui.Call(main, h); Application.DoEvents(); }); Console.WriteLine(h + " OK " + string.Join("|", t)); }
                catch (Exception e) { Console.WriteLine(h + " EX " + e.InnerException); }
            }
            foreach (Form f in main.MdiChildren) Console.WriteLine(f.Name + " " + f.Text);
        }
    }
}
