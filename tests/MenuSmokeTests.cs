/*
 * Checks that every item in the main window's menu, taken depth first, has a click handler with a
 * body and can be clicked without an error text appearing. Handler reads the Click delegate out of
 * the item's event list by reflection, Walk yields the items, and Enable answers the
 * member-function dialog when a click brings it up. Failures from all items are gathered before
 * the one final assertion, so one bad item does not hide the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    [Collection("ui")]
    public class MenuSmokeTests
    {
        // The item that ends the program.
        static readonly string[] Skip = { "退出" };

        static MethodInfo Handler(ToolStripItem item)
        {
            // The static key of the Click event is looked up under either of two private field
            // names, whichever one exists.
            FieldInfo key = typeof(ToolStripItem).GetField("ClickEvent", BindingFlags.Static | BindingFlags.NonPublic) ?? typeof(ToolStripItem).GetField("EventClick", BindingFlags.Static | BindingFlags.NonPublic);
            var events = (System.ComponentModel.EventHandlerList)typeof(System.ComponentModel.Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(item);
            Delegate d = events[key.GetValue(null)];
            // A handler whose IL body is two bytes or fewer is treated like a missing one and
            // gives null.
            return d == null || d.Method.GetMethodBody().GetILAsByteArray().Length <= 2 ? null : d.Method;
        }

        static IEnumerable<ToolStripMenuItem> Walk(ToolStripItemCollection items)
        {
            // An item listed in Skip is left out together with its whole submenu, and separators
            // and other non-menu entries are passed over.
            foreach (ToolStripMenuItem m in items.OfType<ToolStripMenuItem>().Where(m => !Skip.Contains(m.Text)))
            {
                yield return m;
                foreach (ToolStripMenuItem c in Walk(m.DropDownItems)) yield return c;
            }
        }

        // Opens the member screens: 开通会员管理功能 when asked.
        static bool Enable(Form f)
        {
            if (!(f is WindowsApplicationMain.Member.FormEnableMemberFunction)) return false;
            Ui.Get<CheckBox>(f, "checkBoxEnable").Checked = true;
            // The OK click is queued with BeginInvoke so it runs later from the message loop, and
            // the form is closed only if OK left it open.
            f.BeginInvoke(new Action(() => { Ui.Call(f, "buttonOK_Click"); if (f.Visible) f.Close(); }));
            return true;
        }

        [Fact]
        public void EveryMenuJobOpensWithoutError()
        {
            string merchant = LoginTests.Register("pw12");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw12"));
            FormMain.CreateOperationObjects();
            FormMain main = new FormMain();
            main.Show();
            // No item without a submenu does nothing (经营状况短信 and 短信费用对账单, which have no screen, are not placed).
            Assert.All(Walk(main.menuStrip1.Items).Where(m => m.DropDownItems.Count == 0), m => Assert.True(Handler(m) != null, m.Text));
            List<string> failures = new List<string>();
            foreach (ToolStripMenuItem item in Walk(main.menuStrip1.Items).ToList())
            {
                // Items with submenus and no handler of their own are not clicked.
                if (Handler(item) == null) continue;
                try
                {
                    foreach (string t in Ui.Run(item.PerformClick, Enable))
                        if (t.Contains("Exception") || t.Contains("错误代码")) failures.Add(item.Text + ": " + t);
                }
                catch (Exception e) { failures.Add(item.Text + ": " + e); }
                // Closing the MDI children this item opened lets the next item start from an empty
                // workspace.
                foreach (Form f in main.MdiChildren) f.Close();
            }
            main.Close();
            Assert.Empty(failures);
        }
    }
}
