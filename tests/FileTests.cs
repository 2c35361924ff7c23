/*
 * Drives the main window's file menu from end to end by calling FormMain's click handlers through
 * reflection. It covers backup and restore of the server's tables, clearing the books, backing up
 * to a file picked in the save dialog, and importing bargainers from an Excel workbook. Each test
 * starts from a newly registered merchant through MembersTests.Start. Results are read back from
 * FormMain's static operation objects and from the messages the dialogs show.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.BargainerInfo;
using WindowsApplicationMain.File;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Classes in one xUnit collection never run in parallel, and this class shares FormMain's
    /// static state with the other classes marked "ui".
    /// </summary>
    [Collection("ui")]
    public class FileTests
    {
        // 数据备份 writes the server's tables but the staff to a file, 数据恢复 brings them back (a staff added since stays), 清空账套
        // empties the bills and their ledgers and keeps the base information: units, accounts, the opening stock.
        [Fact]
        public void BackupRestoreAndClearBooks()
        {
            using (FormMain main = MembersTests.Start())
            {
                string e = "";
                Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
                MembersTests.AddMember("00000003", "普通会员", 80);
                string mid = SalesTests.BasicData();
                var init = FormMain.InitStorageBalance;
                Assert.True(init.Load(ref e) && init.Add("总仓", DateTime.Today, "管理员", ref e), e);
                // Opening stock of 5 bottles of 可乐 in 总仓; clearing the books returns the stock to
                // this figure.
                Assert.True(((ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)init.InitStorageBalanceDetail[0]).Add(mid, "可乐", "瓶", 2m, 5m, ref e), e);
                // Sells 2 bottles at 3.5 and takes 7 into 工行, so stock goes 5 − 2 = 3; these are
                // the figures the restore must bring back.
                LoginTests.Sale("销售", "张三", "总仓", "管理员", 7m, "工行", new object[] { mid, "可乐", 3.5m, 2m, 3.5m });
                var units = new ClassLibraryOperation.ClassMerchandiseUnit(FormMain.SystemParameter);
                // The unit 箱 counts as base information, so it must still be there after the clear
                // at the end.
                Assert.True(units.Load(ref e) && units.Add("箱", "", ref e), e);
                var texts = MembersTests.Dialog<FormBackupCenter>(main, "toolStripMenuItem7_Click", f =>
                {
                    Ui.Call(f, "FormBackupCenter_Load");
                    Ui.Get<CheckBox>(f, "checkBoxAutoName").Checked = true;
                    Ui.Get<RadioButton>(f, "radioButtonAll").Checked = true;
                });
                // The backup shows one message, and its third line (index 2 after splitting on
                // '\n') is the path of the file it wrote.
                string file = texts.Single().Split('\n')[2];
                Assert.True(System.IO.File.Exists(file), file);
                // 李四 is added after the backup, so the restore would lose him if it wrote the
                // staff table back.
                Assert.True(FormMain.Staff.Load(ref e) && FormMain.Staff.Add("李四", "ls", "1", "否", "否", "否", "店员", "", "男", DateTime.Today, "", "", "是", "", ref e), e);
                // The member is deleted after the backup, so only the restore can bring it back
                // with its 80 integral.
                Assert.True(FormMain.MemberBaseInfo.Load(ref e) && FormMain.MemberBaseInfo.Delete("00000003", ref e), e);
                Assert.False(FormMain.MemberBaseInfo.MemberIDExistInNetwork("00000003", ref e));
                Assert.Contains("数据恢复成功", MembersTests.Dialog<FormRestoreCenter>(main, "toolStripMenuItem8_Click", f => Ui.Get<TextBox>(f, "textBoxFileName").Text = file).Last());
                Assert.Equal((80m, 80m), MembersTests.Integral("00000003"));
                // Loaded is reset so the staff list is loaded again after the restore before the
                // name check.
                FormMain.Staff.Loaded = false;
                Assert.True(FormMain.Staff.Load(ref e) && FormMain.Staff.NameExist("李四"), e);
                Assert.Equal((3m, 7m), (SalesTests.Stock(mid), SalesTests.AccountBalance("工行")));
                // An empty fill means the clear dialog's OK is pressed unchanged.
                Assert.Contains("账套已经清空。", MembersTests.Dialog<FormClearBook>(main, "toolStripMenuItem5_Click", f => { }));
                // The lookup still succeeds, so the member record is kept, but its integral is
                // back to 0.
                Assert.Equal((0m, 0m), MembersTests.Integral("00000003"));
                // The sale is gone: stock returns to the opening 5 and 工行 to 0.
                Assert.Equal((5m, 0m), (SalesTests.Stock(mid), SalesTests.AccountBalance("工行")));
                units = new ClassLibraryOperation.ClassMerchandiseUnit(FormMain.SystemParameter);
                Assert.True(units.Load(ref e) && units.UnitNameExist("箱"), e);
                // A file name that does not exist gets a single message saying so.
                Assert.Contains("不存在", MembersTests.Dialog<FormRestoreCenter>(main, "toolStripMenuItem8_Click", f => Ui.Get<TextBox>(f, "textBoxFileName").Text = file + ".none").Single());
            }
        }

        // 数据备份 on a new install (the settings file as shipped, no backup made yet), 自动为备份文件命名 unticked: the save
        // dialog opens in DataBackup and the backup is written to the file chosen there.
        [Fact]
        public void BackupToAChosenFileOnANewInstall()
        {
            // A GUID in the name keeps runs from writing over each other's backups; the full path
            // points into DataBackup under the working folder.
            string file = System.IO.Path.Combine(System.IO.Path.GetFullPath("DataBackup"), "选定的备份" + Guid.NewGuid().ToString("N") + ".MDB");
            string folder = null;
            using (FormMain main = MembersTests.Start())
                Ui.WithShippedSettings(() =>
                {
                    // The callback takes on two forms: the backup center, where auto naming is
                    // unticked and OK is pressed, and the save dialog that this OK opens.
                    var texts = Ui.Run(() => Ui.Call(main, "toolStripMenuItem7_Click"), f =>
                    {
                        // Close runs in finally, so the modal backup center is closed even when OK
                        // throws.
                        if (f is FormBackupCenter)
                            f.BeginInvoke(new Action(() => { Ui.Get<CheckBox>(f, "checkBoxAutoName").Checked = false; try { Ui.Call(f, "buttonOK_Click"); } finally { f.Close(); } }));
                        else if (f.GetType().DeclaringType == typeof(CommonDialog))
                        {
                            // Mono's save dialog: its folder box shows where it opened; the name is typed in and Save pressed.
                            SaveFileDialog dialog = Ui.Get<SaveFileDialog>(f, "owner");
                            // The folder combo is a private control of the dialog, so its
                            // CurrentFolder is read by reflection before any name is typed.
                            object folders = Ui.Get<object>(dialog, "dirComboBox");
                            folder = (string)folders.GetType().GetProperty("CurrentFolder").GetValue(folders);
                            // Typing the full path and pressing Save is posted, so it runs inside
                            // the save dialog's own message loop.
                            f.BeginInvoke(new Action(() => { Ui.Get<ComboBox>(dialog, "fileNameComboBox").Text = file; Ui.Call(dialog, "OnClickOpenSaveButton"); }));
                        }
                        else
                            return false;
                        return true;
                    });
                    Assert.Equal(System.IO.Path.GetFullPath("DataBackup"), folder);
                    Assert.Contains(file, texts.Single());
                    Assert.True(System.IO.File.Exists(file), file);
                });
        }

        // 从Excel文件导入业务往来单位基本信息: no file name and a file that is no workbook get the program's messages; the
        // workbook's two bargainers are added (listed in 业务往来单位 with their fields), and importing it again reports them as there already.
        [Fact]
        public void ImportBargainersFromExcel()
        {
            using (FormMain main = MembersTests.Start())
            {
                const string handler = "从Excel文件导入业务往来单位基本信息ToolStripMenuItem_Click";
                Assert.Contains("请您先输入或选择导入的Excel文件。", MembersTests.Dialog<FormImportBargainerInfo>(main, handler, f => { }, "buttonStart_Click"));
                // The file has an .xls name but holds a single character, so reading it as a
                // workbook fails.
                string xls = System.IO.Path.GetTempFileName() + ".xls";
                System.IO.File.WriteAllText(xls, "x");
                var texts = MembersTests.Dialog<FormImportBargainerInfo>(main, handler, f => Ui.Get<TextBox>(f, "textBoxFileName").Text = xls, "buttonStart_Click");
                Assert.Contains(texts, t => t.StartsWith("从Excel文件导入数据失败"));

                // Bargainers.xls is expected in the folder of the test assembly.
                string workbook = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(FileTests).Assembly.Location), "Bargainers.xls");
                texts = MembersTests.Dialog<FormImportBargainerInfo>(main, handler, f => Ui.Get<TextBox>(f, "textBoxFileName").Text = workbook, "buttonStart_Click");
                Assert.Equal("全部业务往来单位信息都被成功的导入生财宝系统。", texts.Single());
                // Menu item 2 opens 业务往来单位 as an MDI child, found below as the single
                // FormBargainer.
                Ui.Call(main, "toolStripMenuItem2_Click");
                FormBargainer list = main.MdiChildren.OfType<FormBargainer>().Single();
                // The window is never shown, so its Activated handler is called by hand before the
                // grid is read.
                Ui.Call(list, "FormBargainer_Activated");
                // Each row becomes the values of columns 0 and 2 to 9 joined by '|'; column 1 is
                // left out.
                var rows = Ui.Get<DataGridView>(list, "dataGridViewList").Rows.Cast<DataGridViewRow>()
                    .Select(r => string.Join("|", new[] { 0, 2, 3, 4, 5, 6, 7, 8, 9 }.Select(i => r.Cells[i].Value))).ToList();
                Assert.Contains("华北食品批发部|是|否|是|否|张建国|010-66668888|北京市东城区和平街1号|进货", rows);
                // The empty last field means 李记小卖部 has no value in column 9.
                Assert.Contains("李记小卖部|否|是|否|否|李秀英|13800001111|上海市黄浦区南京路2号|", rows);
                // Selecting the row fills the detail text boxes that are checked next.
                list.SelectRow("华北食品批发部");
                Assert.Equal(new[] { "工商银行", "6222000011112222", "110101000000001", "hb@example.com", "100010" },
                    new[] { "textBoxBank", "textBoxAccountID", "textBoxTaxID", "textBoxEmail", "textBoxPostCode" }.Select(t => Ui.Get<TextBox>(list, t).Text));

                // The form is captured inside fill, so its echo box can still be read after the
                // dialog has closed.
                FormImportBargainerInfo form = null;
                texts = MembersTests.Dialog<FormImportBargainerInfo>(main, handler, f => Ui.Get<TextBox>(form = f, "textBoxFileName").Text = workbook, "buttonStart_Click");
                Assert.StartsWith("在导入的过程中发生了错误", texts.Single());
                // Only the echo box names the bargainer found twice; the summary message just says
                // an error happened.
                Assert.Contains("往来单位“李记小卖部”已经存在，不能再次导入", Ui.Get<RichTextBox>(form, "richTextBoxEcho").Text);
            }
        }
    }
}
