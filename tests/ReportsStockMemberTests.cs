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
        static readonly DateTime Opening = new DateTime(DateTime.Today.Year, 1, 1);

        // A fresh merchant with warehouse 总仓, account 工行 and the goods 可乐 and 雪碧, opening stock 5 and 40 at New Year,
        // and (loss) a loss of 5 可乐 today; returns the goods' IDs and the loss bill's number.
        static string[] Setup(bool loss = true)
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Account.Add("工行", "工行", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            ClassLibraryOperation.ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            Assert.True(m.CategoryListLoad(ref e) && m.MerchandiseListLoad("是", ref e), e);
            Assert.True(m.CategoryListAdd("饮料", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", "饮料", ref e), e);
            string[] id = new[] { "6901 可乐", "6902 雪碧" }.Select(n =>
            {
                DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
                row["商品编号"] = n.Split(' ')[0]; row["商品名称"] = n.Split(' ')[1]; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = 3.5m; row["参考进价"] = 2m;
                Assert.True(m.MerchandiseListAdd(row, ref e), e);
                return m.ChoosedMerchandiseID;
            }).ToArray();
            var init = FormMain.InitStorageBalance;
            Assert.True(init.Load(ref e) && init.Add("总仓", Opening, "管理员", ref e), e);
            var d = (ClassLibraryOperation.MerchandiseStorage.ClassInitStorageBalanceDetail)init.InitStorageBalanceDetail[0];
            Assert.True(d.Add(id[0], "可乐", "瓶", 2m, 5m, ref e) && d.Add(id[1], "雪碧", "瓶", 2.5m, 40m, ref e), e);
            if (!loss)
                return id;
            var pal = FormMain.PAL;
            string palID = pal.GetNewPALID(ref e);
            Assert.True(pal.Load(DateTime.Today.AddDays(-1), DateTime.Today.AddDays(1), ref e) && pal.Add(palID, DateTime.Now, "总仓", "管理员", "盘点", ref e), e);
            Assert.True(((ClassLibraryOperation.PAL.ClassPALDetail)pal.PALDetail[0]).Add(1, "报亏", id[0], "可乐", "瓶", 0, 5m, "损坏", ref e), e);
            return id.Concat(new[] { palID }).ToArray();
        }

        static Form Open(string handler, string name)
        {
            FormMain main = new FormMain();
            Ui.Call(main, "FormMain_Load");
            Ui.Call(main, handler, null, EventArgs.Empty);
            return main.MdiChildren.First(f => f.GetType().Name == name);
        }

        // Drills the viewer of form through to a report with the given parameters (name, value, ...); returns its first data table.
        static DataTable Drill(Form form, string handler, params string[] parameters)
        {
            LocalReport report = new LocalReport();
            report.SetParameters(Enumerable.Range(0, parameters.Length / 2).Select(i => new ReportParameter(parameters[2 * i], parameters[2 * i + 1])));
            Assert.Empty(Ui.Run(() => Ui.Call(form, handler, null, new DrillthroughEventArgs(report))));
            return (DataTable)report.DataSources.Last().Value;
        }

        static string[] Rows(DataTable table, params string[] columns)
        {
            return table.Rows.Cast<DataRow>().Select(r => string.Join(" ", columns.Select(c => r[c] is string ? r[c].ToString() : Convert.ToDecimal(r[c]).ToString("0.##")))).ToArray();
        }

        static DataTable Bound(Form form, string dataSet)
        {
            return Ui.Get<DataSet>(form, dataSet).Tables[0];
        }

        // 库存汇总表 → 查看: each goods' stock before the range, out, in and at its end; drilled to the goods' moves and on to the loss bill.
        [Fact]
        public void StockSummaryDrillsToTheMovesAndTheBill()
        {
            string[] id = Setup();
            Form form = Open("库存汇总表ToolStripMenuItem_Click", "FormStoragePrint");
            Ui.Call(form, "FormStockPrint_Activated", null, EventArgs.Empty);
            Ui.Get<DateTimePicker>(form, "DT1").Value = Opening.AddDays(1);
            Ui.Get<DateTimePicker>(form, "DT2").Value = DateTime.Today;
            Assert.Empty(Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
            Assert.Equal(new[] { "可乐 5 0 5 0", "雪碧 40 0 0 40" }, Rows(Bound(form, "dataSetStorageSum"), "商品名称", "上期结存数量", "本期收入数量", "本期发出数量", "本期结存数量"));
            Assert.Equal(new[] { "库存商品盈亏 " + id[2] + " -5" }, Rows(Drill(form, "reportViewer_Drillthrough", "商品名", "可乐"), "业务分类", "票据编号", "数量"));
            Assert.Equal(new[] { "可乐 0 5 损坏" }, Rows(Drill(form, "reportViewer_Drillthrough", "单号", id[2], "单类型", "报亏出库"), "商品名称", "报盈数量", "报亏数量", "盈亏原因"));
            Ui.Get<DateTimePicker>(form, "DT1").Value = DateTime.Today.AddDays(2);
            Assert.Equal(new[] { "结束日期应该大于等于起始日期，请重新输入。" }, Ui.Run(() => Ui.Call(form, "button1_Click", null, EventArgs.Empty)));
        }
    }
}
