/*
 * Tests for the stock, member-integral, member-present and POS day reports. Each test builds a
 * fresh merchant through the operation classes (Setup, then Member or POSSale where needed), opens
 * a report screen through a FormMain handler in its own new main window, runs its preview handler
 * and compares the bound DataSet's rows, formatted by Rows, with figures traced from that setup.
 * Drill stands in for a drill-through click: it hands the screen's handler a LocalReport that
 * carries only parameters, then reads the data source the handler attaches. Listed and LaysOut
 * check what the viewer actually lists and that the form still lays itself out after the query.
 * Setup must run before Member or POSSale, and all of these before Open, because the screens query
 * the data at preview time.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;
using Xunit;

namespace Tests
{
    // Stock summary and quantity reports, other-stock lists, member integral and present reports and POS day reports,
    // computed from bills entered through the program's classes.
    [Collection("ui")]
    public class ReportsStockMemberTests
    {
        /// <summary>
        /// January 1 of the current year. The opening stock and the members date from here, so a
        /// range starting on this day counts the initial stock as income, while one starting a day
        /// later counts it as the balance before the period.
        /// </summary>
        static readonly DateTime Opening = new DateTime(DateTime.Today.Year, 1, 1);

        // A fresh merchant with warehouse 总仓, account 工行 and the goods 可乐 and 雪碧, opening stock 5 and 40 at New Year,
        // and (loss) a loss of 5 可乐 today; returns the goods' IDs and the loss bill's number.
        static string[] Setup(bool loss = true)
        {
            // Registering, logging in as 管理员 with the same password and creating FormMain's
            // operation objects come first, so that every FormMain member used below is in place.
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            ClassLibraryOperation.ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            // The goods rows at 398 are made from MerchandiseListDS's table, so the category and
            // merchandise lists are loaded before anything is added.
            Assert.True(m.CategoryListLoad(ref e) && m.MerchandiseListLoad("是", ref e), e);
            // The goods below are put in category "01", the code this first category under the
            // root is expected to receive.
            Assert.True(m.CategoryListAdd("饮料", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", "饮料", ref e), e);
            string[] id = new[] { "6901 可乐", "6902 雪碧" }.Select(n =>
            {
                DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
                row["商品编号"] = n.Split(' ')[0]; row["商品名称"] = n.Split(' ')[1]; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = 3.5m; row["参考进价"] = 2m;
                Assert.True(m.MerchandiseListAdd(row, ref e), e);
                // Each add leaves the new goods' ID in ChoosedMerchandiseID. ToArray runs the
                // lambda once per name in turn, so each ID is read before the next add replaces
                // it.
                return m.ChoosedMerchandiseID;
            }).ToArray();
            var init = FormMain.InitStorageBalance;
            // The opening stock bill for 总仓, dated Opening. On a fresh merchant its detail is
            // index 0. Its values are 5 可乐 at 2 (worth 10) and 40 雪碧 at 2.5 (worth 100).
            Assert.True(init.Load(ref e) && init.Add("总仓", Opening, "管理员", ref e), e);
            var d = (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)init.InitStorageBalanceDetail[0];
            Assert.True(d.Add(id[0], "可乐", "瓶", 2m, 5m, ref e) && d.Add(id[1], "雪碧", "瓶", 2.5m, 40m, ref e), e);
            // Without the loss only the two goods IDs come back, so callers of Setup(false) must
            // not read id[2].
            if (!loss)
                return id;
            var pal = FormMain.PAL;
            string palID = pal.GetNewPALID(ref e);
            // The bill is stamped DateTime.Now, so the loaded window runs from yesterday to
            // tomorrow to contain it.
            Assert.True(pal.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && pal.Add(palID, DateTime.Now, "总仓", "管理员", "盘点", ref e), e);
            Assert.True(((ClassLibraryOperation.PAL.ClassPALDetail)pal.PALDetail[0]).Add(1, "报亏", id[0], "可乐", "瓶", 0, 5m, "损坏", ref e), e);
            return id.Concat(new[] { palID }).ToArray();
        }

        static Form Open(string handler, string name)
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            // Every call builds and shows its own FormMain, so forms opened by separate calls sit
            // in different main windows.
            main.Show();
            // Member reporting is switched on after FormMain_Load and before the handler runs, so
            // the member screens open instead of refusing.
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Assert.Empty(Ui.Run(() => Ui.Call(main, handler, null, EventArgs.Empty)));
            // Forms are matched by their type name, not their Name. If a handler opens several
            // windows of that type, the first one is returned.
            return main.MdiChildren.First(f => f.GetType().Name == name);
        }

        // Whether the form still lays itself out (a query that leaves its layout suspended makes this false).
        static bool LaysOut(Form form)
        {
            bool done = false;
            // Layout is only raised by PerformLayout while the form's layout is not suspended, so
            // done stays false on a suspended form.
            form.Layout += (s, e) => done = true;
            form.PerformLayout();
            return done;
        }

        // Drills the viewer of form through to a report with the given parameters (name, value, ...); returns its first data table.
        static DataTable Drill(Form form, string handler, params string[] parameters)
        {
            LocalReport report = new LocalReport();
            // Parameters are read as name/value pairs. With ("单号", x, "单类型", y), Length / 2 = 2,
            // so two ReportParameters are set; a trailing unpaired name would be dropped by the
            // integer division.
            report.SetParameters(Enumerable.Range(0, parameters.Length / 2).Select(i => new ReportParameter(parameters[2 * i], parameters[2 * i + 1])));
            Assert.Empty(Ui.Run(() => Ui.Call(form, handler, null, new DrillthroughEventArgs(report))));
            // The handler adds its data to the report passed in, so the last data source holds the
            // drilled rows.
            return (DataTable)report.DataSources.Last().Value;
        }

        static string[] Rows(DataTable table, params string[] columns)
        {
            // Strings are kept as they are and other values are shown as decimals without trailing
            // zeros: -5m gives "-5" and 2.50m gives "2.5". A DBNull cell cannot be converted and
            // makes the test throw.
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c] is string ? r[c].ToString() : Convert.ToDecimal(r[c]).ToString("0.##")))).ToArray();
        }

        static DataTable Bound(Form form, string dataSet)
        {
            return Ui.Get<DataSet>(form, dataSet).Tables[0];
        }

        // How many rows the form's report viewer lists (through the binding source it is given).
        static int Listed(Form form, string viewer)
        {
            // This counts the BindingSource the viewer is given rather than the DataSet, so it
            // reflects any filtering the screen applies.
            return ((BindingSource)Ui.Get<ReportViewer>(form, viewer).LocalReport.DataSources[0].Value).Count;
        }

        // 库存汇总表 → 查看: each goods' stock before the range, out, in and at its end; drilled to the goods' moves and on to the loss bill.
        [Fact]
        public void StockSummaryDrillsToTheMovesAndTheBill()
        {
            string[] id = Setup();
            Form form = Open("库存汇总表ToolStripMenuItem_Click", "FormStoragePrint");
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            // Starting a day after Opening turns the initial 5 and 40 into the balance before the
            // period.
            Ui.Get<DateTimePicker>(form, "DT1").Value = Opening.AddDays(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            // 可乐: 5 before, 0 in, 5 out (the loss), 5 − 5 = 0 at the end. 雪碧: 40 before with no
            // moves, so 40.
            Assert.Equal(new[] { "可乐 5 0 5 0", "雪碧 40 0 0 40" }, Rows(Bound(form, "dataSetStorageSum"), "商品名称", "上期结存数量", "本期收入数量", "本期发出数量", "本期结存数量"));
            // Drilling by goods lists 可乐's moves in the range: the loss bill, as −5.
            Assert.Equal(new[] { "库存商品盈亏 " + id[2] + " -5" }, Rows(Drill(form, "reportViewer_Drillthrough", "商品名", "可乐"), "业务分类", "票据编号", "数量"));
            // Drilling with both the bill number and its type (报亏出库) opens the loss bill's line: 0
            // gained, 5 lost, 损坏.
            Assert.Equal(new[] { "可乐 0 5 损坏" }, Rows(Drill(form, "reportViewer_Drillthrough", "单号", id[2], "单类型", "报亏出库"), "商品名称", "报盈数量", "报亏数量", "盈亏原因"));
            // A start two days after today, the end, makes the preview refuse with this message.
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(2);
            Assert.Equal(new[] { "结束日期应该大于等于起始日期，请重新输入。" }, Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
        }
        // 库存数量分类表, 库存数量汇总表 and 库存数量明细表 → 查看: the quantities each goods moved by business kind, its stock summary, its moves
        // (雪碧 in at 100 for 40: 2.5 each).
        [Fact]
        public void StockQuantityReports()
        {
            string[] id = Setup();
            Form byKind = Open("库存数量分类表ToolStripMenuItem_Click", "FormStorageNumPrint");
            Form sum = Open("库存数量汇总表ToolStripMenuItem_Click", "FormStorageNumberPrint");
            Form moves = Open("库存数量明细表ToolStripMenuItem_Click", "FormStorageNumberDetailPrint");
            foreach (Form f in new[] { byKind, sum, moves })
            {
                Ui.Call(f, "FormStockPrint_Activated", null, EventArgs.Empty);
                // From Opening onwards, the initial stock counts as 库存初始化 income. That gives 可乐 0
                // before, 5 in, 5 out, 0 left.
                Ui.Get<DateTimePicker>(f, "DT1").Value = Opening;
                Ui.Get<DateTimePicker>(f, "DT2").Value = DateTime.Today;
                Assert.Empty(Ui.Run(() => Ui.Call(f, "button1_Click", null, EventArgs.Empty)));
            }
            Assert.Equal(new[] { "可乐 库存初始化 5", "可乐 报亏出库 -5", "雪碧 库存初始化 40" }, Rows(Bound(byKind, "dataSetStorageChange"), "商品名称", "业务分类", "数量"));
            Assert.Equal(new[] { "可乐 0 5 5 0", "雪碧 0 40 0 40" }, Rows(Bound(sum, "dataSetStorageSum"), "商品名称", "上期结存数量", "本期收入数量", "本期发出数量", "本期结存数量"));
            // Moves are listed in entry order: both initial lines, then today's loss at 可乐's price
            // of 2.
            Assert.Equal(new[] { "可乐 5 2", "雪碧 40 2.5", "可乐 -5 2" }, Rows(Bound(moves, "dataSetStorageChange"), "商品名称", "数量", "单价"));
        }

        // 仓库调拨汇总表 → 查看 lists the transfer lines (drilled to one goods), 仓库调拨明细表 the same; a sheet type with no bills gives the program's message.
        [Fact]
        public void OtherStockListsTheTransfers()
        {
            string[] id = Setup(false);
            string e = "";
            Assert.True(FormMain.Warehouse.Add("一号店", "店铺", "", "", "", "", "", ref e), e);
            var redeploy = FormMain.Redeploy;
            string bill = redeploy.GetNewRedeployID(ref e);
            // A transfer of 3 可乐 at 2, worth 6, from 总仓 to 一号店. The bill total and the line's
            // amount are both 6.
            Assert.True(redeploy.Load(DateTime.Today, DateTime.Today.AddDays(1), ref e) && redeploy.Add(bill, DateTime.Now, "总仓", "一号店", 6m, "管理员", ref e), e);
            Assert.True(((ClassLibraryOperation.Redeploy.ClassRedeployDetail)redeploy.RedeployDetail[0]).Add(1, id[0], "可乐", "瓶", 2m, 3m, 6m, ref e), e);
            Form sum = Open("仓库调拨汇总表ToolStripMenuItem_Click", "FormOtherStoragePrint");
            Form detail = Open("仓库调拨明细表ToolStripMenuItem_Click", "FormOtherStorageDetailPrint");
            foreach (Form f in new[] { sum, detail })
            {
                // Index 0 selects the first sheet type in the list, which these two screens show
                // as the transfer bills.
                Ui.Get<ComboBox>(f, "CB1").SelectedIndex = 0;
                Assert.Empty(Ui.Run(() => Ui.Call(f, "buttonPrint_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { bill + " 总仓→一号店 可乐 3 6" }, Rows(Bound(f, "dataSetDiaobo"), "单据编号", "仓库", "品名规格", "数量", "金额"));
            }
            Assert.Single(Drill(sum, "reportViewer_Drillthrough", "品名规格", "可乐").Rows);
            // 库存盘点表 has no bills in this setup, so the preview refuses with the program's no-data
            // message.
            Ui.Get<ComboBox>(sum, "CB1").SelectedItem = "库存盘点表";
            Assert.Equal(new[] { "没有满足条件的数据。" }, Ui.Run(() => Ui.Call(sum, "buttonPrint_Click", null, EventArgs.Empty)));
        }

        // A member 00000001 with 100 integral since New Year, given 50 and deducted 20 today.
        static void Member(out string present, out string deduct)
        {
            string e = "";
            // The member function is switched on before the level and member are added.
            FormMain.SystemParameter.MemberFunctionState = "开启";
            Assert.True(FormMain.MemberLevel.Add("普通会员", 0, 1, "", ref e), e);
            // Member 00000001 starts with 100 integral, dated Opening, at level 普通会员.
            Assert.True(FormMain.MemberBaseInfo.Add("00000001", "王五", "", "", "男", "先生", Opening, Opening, "", "", "", "", "13900000000", "", "", 100, 100, "普通会员", "", "", ref e), e);
            present = FormMain.MemberIntegralPresent.GetNewMemberIntegralPresentID(ref e);
            Assert.True(FormMain.MemberIntegralPresent.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.MemberIntegralPresent.Add(present, DateTime.Today, "00000001", 50, "管理员", "生日", "否", ref e), e);
            deduct = FormMain.MemberIntegralDeduct.GetNewMemberIntegralDeductID(ref e);
            Assert.True(FormMain.MemberIntegralDeduct.Load(DateTime.Today, DateTime.Today, ref e) && FormMain.MemberIntegralDeduct.Add(deduct, DateTime.Today, "00000001", 20, "管理员", "", "否", ref e), e);
        }

        // 会员积分汇总表 → 查看: each member's integral before, in and out of and after the range; drilled to the member's moves and to the integral slip.
        [Fact]
        public void MemberIntegralSummaryDrillsToTheMovesAndTheSlip()
        {
            Setup(false);
            Member(out string present, out string deduct);
            Form form = Open("会员积分汇总表ToolStripMenuItem_Click", "FrmMemberIntegralSumary");
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today;
            Ui.Get<DateTimePicker>(form, "DTTo").Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            // 100 before today, 50 given, 20 deducted, 100 + 50 − 20 = 130 at the end.
            Assert.Equal(new[] { "00000001 100 50 20 130" }, Rows(Bound(form, "dataSetMemberIntegralSummay"), "会员编号", "期初结存可用积分", "本期收入可用积分", "本期发出可用积分", "本期结存可用积分"));
            // The drilled lines carry a running balance: 100 at the start, 150 after the gift, 130
            // after the deduction, and 130 at the end.
            Assert.Equal(new[] { "期初结存 100", "赠送积分 150", "扣除积分 130", "期末结存 130" }, Rows(Drill(form, "reportViewer_Drillthrough", "会员编号", "00000001"), "业务类型", "可用积分余额"));
            LocalReport slip = new LocalReport();
            // The slip drill passes only the slip number; the handler fills in the other
            // parameters of the report, which are read back below.
            slip.SetParameters(new[] { new ReportParameter("单号", present) });
            Assert.Empty(Ui.Run(() => Ui.Call(form, "reportViewer_Drillthrough", null, new DrillthroughEventArgs(slip))));
            Assert.Equal(new[] { "赠送", "00000001", "王五", "50", "生日" }, new[] { "单类型", "会员ID", "会员名称", "积分数量", "备注" }.Select(n => slip.GetParameters().First(p => p.Name == n).Values[0]));
            // A start 40 days after the end (still today) is refused.
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today.AddDays(40);
            Assert.Equal(new[] { "结束日期不应该小于起始日期！" }, Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
        }

        // 会员积分明细表 → 查看: each member's opening balance, moves and closing balance; "不显示无发生额的会员" hides a member without moves.
        [Fact]
        public void MemberIntegralDetailListsTheMoves()
        {
            Setup(false);
            Member(out string present, out string deduct);
            string e = "";
            // A second member with 0 integral and no moves has only an opening and a closing row.
            Assert.True(FormMain.MemberBaseInfo.Add("00000002", "赵六", "", "", "男", "先生", Opening, Opening, "", "", "", "", "", "", "", 0, 0, "普通会员", "", "", ref e), e);
            Form form = Open("会员积分明细表ToolStripMenuItem_Click", "FrmMemberIntegralSumaryDetail");
            Ui.Get<DateTimePicker>(form, "DTFrom").Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "00000001 期初结存 100", "00000001 赠送积分 150", "00000001 扣除积分 130", "00000001 期末结存 130", "00000002 期初结存 0", "00000002 期末结存 0" },
                Rows(Bound(form, "dataSetMemberIntegralDetail"), "会员编号", "业务类型", "可用积分余额"));
            // Two rows for 00000002 plus four for 00000001 make 6, and the viewer lists all of
            // them.
            Assert.Equal(6, Listed(form, "reportViewer1"));
            Assert.True(LaysOut(form));
            // Checking the box alone refreshes the bound data, removing 00000002's two rows and
            // leaving 4.
            Ui.Get<CheckBox>(form, "checkBoxZeroChange").Checked = true;
            Assert.Equal(4, Bound(form, "dataSetMemberIntegralDetail").Rows.Count);
        }

        // 会员赠品汇总表 → 查看 lists the present slips' lines, drilled to one goods; 会员赠品明细表 (the 会员报表 menu's item) lists them and drills to the slip.
        [Fact]
        public void MemberPresentSummaryAndDetail()
        {
            Setup(false);
            Member(out string present, out string deduct);
            string e = "";
            var slips = FormMain.MemberPresent;
            Assert.True(slips.Load(DateTime.Today, DateTime.Today, ref e), e);
            string id = slips.GetNewMemberPresentID(ref e);
            Assert.True(slips.Add(id, "00000001", DateTime.Today, "总仓", "王五", 0, "管理员", "", "否", ref e), e);
            // The detail collection is indexed by RowCount − 1, the slip row the Add above
            // appended.
            var lines = (ClassLibraryOperation.Member.ClassMemberPresentDetail)slips.MemberPresentDetail[slips.RowCount - 1];
            // One line of 2 水杯 at 30 integral each, 2 × 30 = 60. The slip is then updated with the
            // lines' TotalMoney so its header carries the same 60.
            Assert.True(lines.Add(lines.GetNewNumber(), "M1", "水杯", "个", 30, 2, 60, ref e) && slips.Update(id, DateTime.Today, "总仓", "00000001", "王五", lines.TotalMoney(), "管理员", "", "否", ref e), e);
            Form sum = Open("会员赠品汇总表ToolStripMenuItem_Click", "FormMemberPresentSummary");
            Assert.Empty(Ui.Run(() => Ui.Call(sum, "btPreview_Click", null, EventArgs.Empty)));
            // The summary's preview uses its default range, which includes today's slip.
            Assert.Equal(new[] { id + " 王五 水杯 2 60" }, Rows(Bound(sum, "dataSetMemberPresentReport"), "赠品单编号", "会员姓名", "商品名称", "数量", "抵扣积分小计"));
            Assert.Equal(1, Listed(sum, "reportViewer"));
            Assert.True(LaysOut(sum));
            Assert.Single(Drill(sum, "reportViewer1_Drillthrough", "商品名", "水杯").Rows);
            Form detail = Open("会员赠品明细表ToolStripMenuItem1_Click", "FormMemberPresentDetail");
            Assert.Empty(Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { id + " 水杯 2 60" }, Rows(Bound(detail, "dataSetMemberPresentReport"), "赠品单编号", "商品名称", "数量", "抵扣积分小计"));
            // Drilling by slip number gives that slip's lines: 30 per unit, 2 units, 60 in all.
            Assert.Equal(new[] { "水杯 30 2 60" }, Rows(Drill(detail, "reportViewer_Drillthrough", "单号", id), "商品名称", "单品抵扣积分", "数量", "抵扣积分小计"));
            Ui.Get<DateTimePicker>(detail, "DTFrom").Value = DateTime.Today.AddDays(40);
            Assert.Equal(new[] { "结束日期不应该小于起始日期！" }, Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
        }

        // POS mode: a till sale of one 可乐 paid in cash, uploaded to the server.
        static void POSSale()
        {
            string e = "";
            // POS "01" is set up on 总仓, with 工行 as its account, before the till window opens.
            Assert.True(FormMain.POS.Load(ref e), e);
            Assert.True(FormMain.POS.Add("01", "总仓", "是", "是", "否", "是", "是", "工行", "否", "否", "", "", "", "无顾显", "", "", "", "", "", "", "", "", "POS", ref e), e);
            // Each run copies the local database template to a new file under the temp folder, so
            // runs do not share till data.
            string local = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pos-" + Guid.NewGuid().ToString("N") + ".MDB");
            System.IO.File.Copy("LocalDatabase.sql", local);
            FormMain.LocalConnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + local;
            var pos = new WindowsApplicationMain.POS.FormPOSMain();
            Assert.Empty(Ui.Run(() => { pos.Show(); Ui.Call(pos, "FormPOSMain_Activated"); }));
            Ui.Get<TextBox>(pos, "textBoxMerchandiseCode").Text = "6901";
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "PressEnterInMerchandiseCode")));
            Ui.Get<Button>(pos, "buttonCheckOut").Focus();
            // The payment dialog is filled and confirmed through BeginInvoke, so the work is
            // queued on its thread instead of done at once. Comparing the returned IAsyncResult
            // with null gives the bool the callback returns.
            Assert.Empty(Ui.Run(() => Ui.Call(pos, "buttonCheckOut_Click"), f => f is WindowsApplicationMain.POS.FormPOSPayment && f.BeginInvoke((Action)(() =>
            {
                // 5 is paid for one 可乐 at 3.5.
                Ui.Get<TextBox>(f, "textBoxPaied").Text = "5";
                Ui.Get<Button>(f, "buttonOK").PerformClick();
            })) != null));
            object[] args = { "" };
            // Uploading fills args[0] with the error text, which is used as the assertion's
            // message if the upload fails.
            Assert.Empty(Ui.Run(() => Assert.True((bool)Ui.Call(pos, "UploadSellInfoAndAccount", args), (string)args[0])));
            Ui.Set(pos, "ForceQuit", true);
            pos.Close();
        }

        // pOS营业日报表汇总 (here through the toolbar's POS日报) → 查看: each day's till takings per POS, drilled to the day and to the POS's lines;
        // POS销售明细表 → 查看 lists the lines.
        [Fact]
        public void POSDayBusinessAndSaleDetail()
        {
            Setup(false);
            POSSale();
            Form day = Open("toolStripButton8_Click", "FormPOSDayBusinessSummary");
            Assert.Empty(Ui.Run(() => Ui.Call(day, "btPreview_Click", null, EventArgs.Empty)));
            string today = DateTime.Today.ToString("yyyy-MM-dd");
            // The day shows one receipt for POS 01, with 3.5 sold and 3.5 received, even though 5
            // was handed over at the till.
            Assert.Equal(new[] { today + " 01 1 3.5 3.5" }, Rows(Bound(day, "dataSetPOSDayBusinessSummary"), "日期", "POSID", "单据数", "销售金额", "实收金额"));
            Assert.Equal(1, Listed(day, "reportViewer"));
            Assert.True(LaysOut(day));
            Assert.Equal(new[] { "01 3.5" }, Rows(Drill(day, "reportViewer_Drillthrough", "日期", today), "POSID", "销售金额"));
            LocalReport lines = new LocalReport();
            ReportParameter posDay = new ReportParameter("POSID", "01");
            // The lines drill passes one parameter with two values: the POS ID and the day.
            posDay.Values.Add(today);
            lines.SetParameters(new[] { posDay });
            Assert.Empty(Ui.Run(() => Ui.Call(day, "reportViewer_Drillthrough", null, new DrillthroughEventArgs(lines))));
            Assert.Equal(new[] { "6901 可乐 1 3.5" }, Rows((DataTable)lines.DataSources.Last().Value, "商品名称", "销售数量", "金额"));
            Form detail = Open("POS销售明细表ToolStripMenuItem_Click", "FrmSalePOSDetail");
            Ui.Call(detail, "FrmSalePOSDetail_Activated", null, EventArgs.Empty);
            Assert.Empty(Ui.Run(() => Ui.Call(detail, "btPreview_Click", null, EventArgs.Empty)));
            // This screen binds a DataView, so the rows are read from the table behind it.
            Assert.Equal(new[] { "6901 可乐 1 3.5" }, Rows(((DataView)Ui.Get<BindingSource>(detail, "报表收款机POS营业明细信息BindingSource").List).Table, "商品名称", "销售数量", "金额"));
        }

        // The window history's handlers without a menu item open the screens doing their jobs; 会员等级 asks for the member function first.
        [Fact]
        public void HistoryHandlersOpenTheirScreens()
        {
            Setup(false);
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            // With the member function 停用, 会员等级 refuses with a message and opens no window.
            FormMain.SystemParameter.MemberFunctionState = "停用";
            Assert.Contains("您不能设置会员等级", Ui.Run(() => Ui.Call(main, "会员等级ToolStripMenuItem_Click", null, EventArgs.Empty)).Single());
            FormMain.SystemParameter.MemberFunctionState = "开启";
            foreach (string handler in new[] { "会员消费明细表", "会员消费汇总表", "会员赠品明细表", "会员等级", "商品盈亏原因" })
                Assert.Empty(Ui.Run(() => Ui.Call(main, handler + "ToolStripMenuItem_Click", null, EventArgs.Empty)));
            // Each of the five handlers adds one window, in call order, and the refused call added
            // none.
            Assert.Equal(new[] { "FormPOSSellDetailByBuyer", "FormPOSSellDetailByBuyerSummary", "FormMemberPresentDetail", "FormMemberLevel", "FormPAL" }, main.MdiChildren.Select(f => f.GetType().Name));
        }
        // The rows a Crystal report screen shows: the table set on the viewer's report.
        static DataTable Shown(Form form)
        {
            // The Crystal viewer's ReportSource is the report object, and its Table holds the rows
            // handed to it.
            return Ui.Get<DataTable>(Ui.Get<CrystalDecisions.Windows.Forms.CrystalReportViewer>(form, "crystalReportViewer1").ReportSource, "Table");
        }

        // 商品盈亏 根据店铺/仓库查看 and 根据商品查看 → 查看 list the loss lines; 商品库存 根据商品查看 → 查看 each goods' stock; a start after the end is refused.
        [Fact]
        public void GainLossAndStockByMerchandise()
        {
            string[] id = Setup();
            Form byWarehouse = Open("根据店铺仓库查看ToolStripMenuItem3_Click", "FormPALDetailByWarehouse");
            Form byGoods = Open("根据商品查看ToolStripMenuItem4_Click", "FormPALDetailByMerchandise");
            foreach (Form f in new[] { byWarehouse, byGoods })
            {
                Assert.Empty(Ui.Run(() => Ui.Call(f, "buttonPrint_Click", null, EventArgs.Empty)));
                Assert.Equal(new[] { "总仓 " + id[2] + " 可乐 0 5 损坏" }, Rows(Shown(f), "仓库", "盈亏单编号", "商品名称", "报盈数量", "报亏数量", "盈亏原因"));
            }
            Form stock = Open("根据商品查看ToolStripMenuItem5_Click", "FormStorageByMerchandise");
            Assert.Empty(Ui.Run(() => Ui.Call(stock, "buttonPrint_Click", null, EventArgs.Empty)));
            // 可乐 is at 0 after the loss and is not listed. 雪碧 holds 40 × 2.5 = 100.
            Assert.Equal(new[] { "雪碧 40 100" }, Rows(Shown(stock), "商品名称", "库存数量", "库存金额"));
            // The start is set one day past the end, so the screen refuses before it queries
            // anything.
            Ui.Get<DateTimePicker>(byGoods, "dateTimePickerFrom").Value = Ui.Get<DateTimePicker>(byGoods, "dateTimePickerTo").Value.AddDays(1);
            Assert.Equal(new[] { "结束日期不应该小于起始日期。" }, Ui.Run(() => Ui.Call(byGoods, "buttonPrint_Click", null, EventArgs.Empty)));
        }
    }
}
