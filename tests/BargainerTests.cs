/*
 * Drives the bargainer windows of WindowsApplicationMain by passing handler names to Ui.Call, then
 * checks both what the windows show and what FormMain.Bargainer reports afterwards. Every test
 * starts with LoginTests.LoggedIn before building any window. Collection("ui") puts the class in
 * the xUnit collection named ui, so its tests do not run in parallel with other classes in that
 * collection. Open builds a FormBargainer and runs its Activated handler before handing it back.
 * Save fills the name and role fields and returns the messages the save raised, and the tests
 * match those messages by substring.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.BargainerInfo;
using Xunit;

namespace Tests
{
    // 业务往来单位 (list and picker), 往来账务初始化, 其他往来单位 and 客户等级, against the server stand-in.
    [Collection("ui")]
    public class BargainerTests
    {
        /// <summary>
        /// The mode and kind go straight into the constructor: the tests use "管理" with an empty
        /// kind for the list window and "选择" with "供货商" for the picker.
        /// </summary>
        static FormBargainer Open(string mode, string kind)
        {
            FormBargainer form = new FormBargainer("往来单位模式", mode, kind);
            Ui.Call(form, "FormBargainer_Activated");
            return form;
        }

        // Fills the edit fields of the list window and saves; returns the messages shown.
        static System.Collections.Generic.List<string> Save(FormBargainer form, string name, bool vendor, bool buyer)
        {
            Ui.Get<TextBox>(form, "textBoxBargainerName").Text = name;
            Ui.Get<CheckBox>(form, "checkBoxVendor").Checked = vendor;
            Ui.Get<CheckBox>(form, "checkBoxBuyer").Checked = buyer;
            // The click runs inside Ui.Run, so the messages raised during it come back as the
            // list; the tests read an empty list as a save that went through.
            return Ui.Run(() => Ui.Call(form, "buttonSave_Click"));
        }

        [Fact]
        public void BargainerIsAddedFromTheMenuAndChosenInThePicker()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            // The menu item is expected to open the list as an MDI child named FormBargainer;
            // Single fails the test if there is no such child or more than one.
            Ui.Call(main, "toolStripMenuItem2_Click");
            FormBargainer list = (FormBargainer)main.MdiChildren.Single(f => f.Name == "FormBargainer");
            Ui.Call(list, "FormBargainer_Activated");
            Ui.Call(list, "buttonNew_Click");
            Ui.Get<TextBox>(list, "textBoxPhone").Text = "010-66668888";
            // Vendor ticked and buyer not makes 华联商行 a supplier, which is why the picker opened
            // below with kind 供货商 is expected to list it.
            Assert.Empty(Save(list, "华联商行", true, false));
            main.Dispose();

            FormBargainer picker = Open("选择", "供货商");
            DataGridView grid = Ui.Get<DataGridView>(picker, "dataGridViewList");
            // Column 0 holds the name, and the phone is looked up by its column name 联系电话, so the
            // picker must show the phone entered in the list window.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "华联商行" && (string)r.Cells["联系电话"].Value == "010-66668888");
            picker.SelectRow("华联商行");
            Ui.Call(picker, "buttonChoose_Click");
            // The picker reports the choice through the static FormMain.ChoosedBargainerName, not
            // through a return value.
            Assert.Equal("华联商行", FormMain.ChoosedBargainerName);
        }

        [Fact]
        public void SavingChecksNameRolesAndDuplicatesAndDeletedNamesCanBeRestored()
        {
            LoginTests.LoggedIn();
            FormBargainer form = Open("管理", "");
            // The name is checked in this order: an empty name is refused, then a name with no
            // role ticked, then a valid buyer saves, then the same name after New is refused as
            // existing even though the role differs.
            Assert.Contains(Save(form, "", true, false), t => t.Contains("往来单位名称不能为空"));
            Assert.Contains(Save(form, "东方超市", false, false), t => t.Contains("请至少选择一种往来属性"));
            Assert.Empty(Save(form, "东方超市", false, true));
            Ui.Call(form, "buttonNew_Click");
            Assert.Contains(Save(form, "东方超市", true, false), t => t.Contains("已经存在"));

            form.SelectRow("东方超市");
            // The confirmation text is among the messages, and the row is gone afterwards, so the
            // prompt was answered in favour of deleting.
            Assert.Contains(Ui.Run(() => Ui.Call(form, "buttonDelete_Click")), t => t.Contains("您确定要删除往来单位“东方超市”吗"));
            Assert.DoesNotContain(Ui.Get<DataGridView>(form, "dataGridViewList").Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "东方超市");
            Ui.Call(form, "buttonNew_Click");
            // A deleted name is not free again: saving it anew gives 曾经使用过, and its state reads
            // 客户失效 until ActiveBargainer turns it back to 客户.
            Assert.Contains(Save(form, "东方超市", false, true), t => t.Contains("曾经使用过"));
            string e = "";
            Assert.Equal("客户失效", FormMain.Bargainer.BargainerNameState("东方超市", ref e));
            Assert.True(FormMain.Bargainer.ActiveBargainer("东方超市", ref e), e);
            Assert.Equal("客户", FormMain.Bargainer.BargainerNameState("东方超市", ref e));
        }

        [Fact]
        public void OpeningBookIsSavedAndGivesTheBalance()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            Form chooser = null;
            // The second lambda stores each form it is handed in chooser, and it returns true only
            // while that form is null.
            Ui.Run(() => Ui.Call(main, "往来账务初始化ToolStripMenuItem_Click"), f => (chooser = f) == null);
            Assert.IsType<FormChooseInitBook>(chooser);
            main.Dispose();
            // A supplier is saved first so that there is a bargainer to pick in the init book's
            // combo.
            Assert.Empty(Save(Open("管理", ""), "华联商行", true, false));

            FormBargainerMoneyBookInit book = new FormBargainerMoneyBookInit(0);
            // Load and then Activated, the order in which a shown form receives them.
            Ui.Call(book, "FormBargainerMoneyBookInit_Load");
            Ui.Call(book, "FormBargainerMoneyBookInit_Activated");
            ComboBox combo = Ui.Get<ComboBox>(book, "comboBoxBargainer");
            combo.SelectedItem = "华联商行";
            TextBox money = Ui.Get<TextBox>(book, "textBoxMoney");
            // 12x is refused with a message about 数字 and 150.5 saves; the balance then reads
            // exactly 150.5, so the opening amount is the whole balance of this new bargainer.
            money.Text = "12x";
            Assert.Contains(Ui.Run(() => Ui.Call(book, "buttonSaveNew_Click")), t => t.Contains("数字"));
            money.Text = "150.5";
            Assert.Empty(Ui.Run(() => Ui.Call(book, "buttonSaveNew_Click")));
            decimal balance = 0;
            string e = "";
            Assert.True(FormMain.Bargainer.GetBargainerBalance("华联商行", ref balance, ref e), e);
            Assert.Equal(150.5m, balance);
        }

        [Fact]
        public void OtherBargainerIsAddedFromTheMenuAndDeleted()
        {
            LoginTests.LoggedIn();
            FormMain main = new FormMain();
            Ui.Call(main, "toolStripMenuItem13_Click");
            FormOtherBargainer list = (FormOtherBargainer)main.MdiChildren.Single(f => f.Name == "FormOtherBargainer");
            Ui.Call(list, "FormOtherBargainer_Activated");
            // An empty name makes the input form add a bargainer; a given name loads that
            // bargainer for editing, as the phone read back below shows.
            FormInputOtherBargainer input = new FormInputOtherBargainer(list, "");
            Ui.Call(input, "FormInputOtherBargainer_Activated");
            Ui.Get<TextBox>(input, "textBoxBargainerName").Text = "物业公司";
            Ui.Get<TextBox>(input, "textBoxPhone").Text = "88886666";
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveQuit_Click")));
            DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
            // Two rows after one add, because 其他往来单位 is already listed; the names are sorted so
            // the check does not depend on grid order.
            Assert.Equal(new[] { "其他往来单位", "物业公司" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).OrderBy(n => n));
            input = new FormInputOtherBargainer(list, "物业公司");
            Ui.Call(input, "FormInputOtherBargainer_Activated");
            Assert.Equal("88886666", Ui.Get<TextBox>(input, "textBoxPhone").Text);
            Ui.Get<TextBox>(input, "textBoxPhone").Text = "88887777";
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveQuit_Click")));
            // Column 2 holds the phone here, and the edit shows in the list's grid without
            // reopening the list.
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells[0].Value == "物业公司" && (string)r.Cells[2].Value == "88887777");
            input = new FormInputOtherBargainer(list, "");
            Ui.Call(input, "FormInputOtherBargainer_Activated");
            Ui.Get<TextBox>(input, "textBoxBargainerName").Text = "物业公司";
            // Adding the existing name again is refused with a message that names it.
            Assert.Contains(Ui.Run(() => Ui.Call(input, "buttonSaveQuit_Click")), t => t.Contains("物业公司"));

            list.SelectRow("物业公司");
            Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.Contains("是否删除"));
            string e = "";
            // After LoadOther reads the other bargainers again, OtherDecode gives null for the
            // deleted name, so the delete reached the server.
            Assert.True(FormMain.Bargainer.LoadOther(ref e), e);
            Assert.Null(FormMain.Bargainer.OtherDecode("物业公司"));
        }

        [Fact]
        public void BuyerLevelsAreAddedAndDuplicatesRefused()
        {
            LoginTests.LoggedIn();
            FormBuyerLevel levels = new FormBuyerLevel();
            levels.RefreshBuyerLevelList();
            // Two inputs with the same short name 金牌: the first saves and the second is refused as
            // existing.
            FormInputBuyerLevel input = new FormInputBuyerLevel(levels, 1, "");
            Ui.Get<TextBox>(input, "textBoxShortName").Text = "金牌";
            Assert.Empty(Ui.Run(() => Ui.Call(input, "buttonSaveQuit_Click")));
            input = new FormInputBuyerLevel(levels, 2, "");
            Ui.Get<TextBox>(input, "textBoxShortName").Text = "金牌";
            Assert.Contains(Ui.Run(() => Ui.Call(input, "buttonSaveQuit_Click")), t => t.Contains("已经存在"));
            // The DataGridView indexer takes column then row, so [0, 0] is the first column of the
            // first row.
            Assert.Equal("金牌", Ui.Get<DataGridView>(levels, "dataGridViewList")[0, 0].Value);
        }
    }
}
