using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation;
using ClassLibraryOperation.MerchandiseBorrow;
using ClassLibraryOperation.MerchandiseLoan;
using WindowsApplicationMain;
using WindowsApplicationMain.MerchandiseBorrow;
using Xunit;

namespace Tests
{
    // Goods borrowed in, returned out, lent out and returned in: bills, stock and what is still out.
    [Collection("ui")]
    public class BorrowTests
    {
        // A fresh merchant with warehouse 总仓, bargainer 华联商行 and the merchandise 可乐; returns its ID.
        static string Setup()
        {
            string merchant = LoginTests.Register("pw1234");
            Assert.Empty(LoginTests.Login(merchant, "管理员", "pw1234"));
            FormMain.CreateOperationObjects();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            ClassMerchandiseInfo m = FormMain.MerchandiseInfo;
            Assert.True(m.CategoryListLoad(ref e) && m.MerchandiseListLoad("是", ref e), e);
            Assert.True(m.CategoryListAdd("饮料", m.GetNewCategoryCode(m.merchandiseTreeRootNodeName), "", "饮料", ref e), e);
            DataRow row = m.MerchandiseListDS.Tables[0].NewRow();
            row["商品编号"] = "6901"; row["商品名称"] = "可乐"; row["商品类别"] = "01"; row["计量单位"] = "瓶"; row["零售价"] = 3m; row["参考进价"] = 2m;
            Assert.True(m.MerchandiseListAdd(row, ref e), e);
            return m.ChoosedMerchandiseID;
        }

        static decimal Stock(string id)
        {
            decimal q = 0, m = 0;
            string e = "";
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalance("总仓", id, ref q, ref m, ref e), e);
            return q;
        }

        [Fact]
        public void BorrowedGoodsRaiseStockAndReturnsLowerItUpToWhatIsOut()
        {
            string id = Setup(), e = "", returnID = "";
            var b = FormMain.MerchandiseBorrow;
            string bid = b.GetNewBorrowID(ref e);
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.Add(bid, DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassMerchandiseBorrowDetail)b.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            Assert.Equal(10m, Stock(id));

            Assert.True(b.ReturnMerchandise(bid, ref returnID, ref e), e);
            var r = FormMain.MerchandiseBorrowReturn;
            Assert.True(r.Load(DateTime.Today, DateTime.Today, ref e) && r.BorrowReturnIDExist(returnID, ref e), e);
            var rd = (ClassMerchandiseBorrowReturnDetail)r.BorrowReturnDetail[0];
            Assert.True(rd.Load(ref e), e);
            Assert.Equal(new object[] { bid, 1L, 10m }, new object[] { rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["借入单编号"], Convert.ToInt64(rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["借入单单内序号"]), Convert.ToDecimal(rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["还出数量"]) });
            Assert.Equal(0m, Stock(id));
            Assert.True(rd.Update(1, bid, 1, id, "可乐", "瓶", 2m, 4m, 8m, "总仓", ref e), e);
            decimal left = 0;
            Assert.True(rd.getNotReturnAmount(bid, 1, ref left, ref e), e);
            Assert.Equal(new[] { 6m, 6m }, new[] { left, Stock(id) });
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.GetBorrowBalanceListByMerchandiseID(id, ref e), e);
            Assert.Equal("部分归还", b.BorrowListDS.Tables[0].Rows[0]["归还状态"]);
            Assert.Equal(6m, Convert.ToDecimal(b.BorrowBalanceListDS.Tables[0].Rows[0]["数量余额"]));

            Assert.False(b.Delete(bid, ref e));
            Assert.Contains("已有还出单", e);
            e = "";
            Assert.True(r.Delete(returnID, ref e) && b.Delete(bid, ref e), e);
            Assert.Equal(0m, Stock(id));
        }

        [Fact]
        public void LentGoodsLowerStockAndReturnsRaiseIt()
        {
            string id = Setup(), e = "", returnID = "";
            var l = FormMain.MerchandiseLoan;
            string lid = l.GetNewLoanID(ref e);
            Assert.True(l.Load(DateTime.Today, DateTime.Today, ref e) && l.Add(lid, DateTime.Now, "华联商行", 6m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassMerchandiseLoanDetail)l.LoanDetail[0]).Add(1, id, "可乐", "瓶", 2m, 3m, 6m, "总仓", "尚未归还", 0, ref e), e);
            Assert.Equal(-3m, Stock(id));
            Assert.True(l.ReturnMerchandise(lid, ref returnID, ref e), e);
            Assert.Equal(0m, Stock(id));
            Assert.True(l.Load(DateTime.Today, DateTime.Today, ref e), e);
            Assert.Equal("全部归还", l.LoanListDS.Tables[0].Rows[0]["归还状态"]);
        }
    
        [Fact]
        public void BorrowBillIsEnteredFromTheMenuListedAndPrinted()
        {
            string id = Setup();
            FormMain main = new FormMain();
            Ui.Call(main, "商品借入ToolStripMenuItem_Click");
            var list = (FormMerchandiseBorrow)main.MdiChildren.Single(f => f.Name == "FormMerchandiseBorrow");
            Ui.Call(list, "FormMerchandiseBorrow_Activated");
            string bid = null;
            DataTable printed = null;
            var texts = Ui.Run(() => Ui.Call(list, "buttonNew_Click"), f =>
            {
                if (f is FormInputMerchandiseBorrow input)
                {
                    Ui.Call(input, "FormInputMerchandiseBorrow_Activated");
                    Ui.Call(input, "buttonNewBorrowID_Click");
                    bid = Ui.Get<TextBox>(input, "textBoxBorrowID").Text;
                    Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
                    input.BeginInvoke((Action)(() => { Ui.Call(input, "buttonNewDetail_Click"); Ui.Call(input, "buttonPrintPreview_Click"); Ui.Call(input, "buttonSaveClose_Click"); }));
                    return true;
                }
                else if (f is FormInputMerchandiseBorrowDetail d)
                {
                    Ui.Call(d, "FormInputMerchandiseBorrowDetail_Activated");
                    Ui.Get<TextBox>(d, "textBoxShortName").Text = "6901";
                    Ui.Call(d, "textBoxShortName_Leave");
                    Ui.Get<TextBox>(d, "textBoxAmount").Text = "10";
                    Ui.Call(d, "textBoxAmount_Leave");
                    Ui.Get<ComboBox>(d, "comboBoxWarehouse").Text = "总仓";
                    Ui.Call(d, "buttonSaveClose_Click");
                }
                else if (f is WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPJRDPrint p)
                    printed = Ui.Get<DataSet>(p, "dataSetSPJRD").Tables[0];
                return false;
            });
            Assert.Empty(texts);
            Assert.Equal(10m, Stock(id));
            DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
            Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), r => (string)r.Cells["借入单编号"].Value == bid && (string)r.Cells["商品往来单位"].Value == "华联商行");
            Assert.Equal(new object[] { "6901 可乐", "10" }, new object[] { printed.Rows[0]["商品名称"], printed.Rows[0]["借入数量"] });
            main.Dispose();
        }
    }
}
