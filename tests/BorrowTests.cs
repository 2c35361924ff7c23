/*
 * Tests the four goods-lending bills: borrowing in, returning what was borrowed, lending out and
 * taking lent goods back. Some tests call FormMain's operation objects directly; others drive the
 * list and input forms through handlers called by name. Every test starts from Setup. Stock reads
 * 可乐's quantity in 总仓 after forcing a reload, so the assertions show how each bill moves stock.
 * Nested dialogs are answered in one Ui.Run callback that switches on form type. Button presses
 * are queued with BeginInvoke so they run once the newly shown dialog is up, and each form they
 * open comes back through the same callback.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ClassLibraryOperation.MerchandiseBorrow;
using ClassLibraryOperation.MerchandiseLoan;
using WindowsApplicationMain;
using WindowsApplicationMain.MerchandiseBorrow;
using WindowsApplicationMain.MerchandiseBorrowReturn;
using WindowsApplicationMain.MerchandiseLoan;
using WindowsApplicationMain.MerchandiseLoanReturn;
using Xunit;

namespace Tests
{
    // Goods borrowed in, returned out, lent out and returned in: bills, stock and what is still out.
    [Collection("ui")]
    public class BorrowTests
    {
        // A fresh merchant with warehouse 总仓, goods bargainer 华联商行 and the merchandise 可乐; returns its ID.
        static string Setup()
        {
            LoginTests.LoggedIn();
            string e = "";
            Assert.True(FormMain.Warehouse.Add("总仓", "仓库", "", "", "", "", "", ref e), e);
            Assert.True(FormMain.Bargainer.Add("华联商行", "否", "否", "否", "是", "", "", DateTime.Today, DateTime.Today, "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", ref e), e);
            // The ID returned is what every stock check and detail line below uses. The dialogs
            // find the same item by typing 6901.
            return LoginTests.Cola(3m, 2m, "饮料");
        }

        static decimal Stock(string id)
        {
            decimal q = 0, m = 0;
            string e = "";
            // The storage list is marked stale so each call reads the current balance instead of
            // the figure from before the last bill.
            FormMain.MerchandiseStorage.MerchandiseStorageListLoaded = false;
            Assert.True(FormMain.MerchandiseStorage.GetMerchandiseStorageBalance("总仓", id, ref q, ref m, ref e), e);
            // Only the quantity is returned; the amount read into m is dropped.
            return q;
        }

        [Fact]
        public void BorrowedGoodsRaiseStockAndReturnsLowerItUpToWhatIsOut()
        {
            string id = Setup(), e = "", returnID = "";
            var b = FormMain.MerchandiseBorrow;
            string bid = b.GetNewBorrowID(ref e);
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.Add(bid, DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            // One line borrows 10 bottles at 2 each (amount 20) into 总仓, raising stock from 0 to
            // 10.
            Assert.True(((ClassMerchandiseBorrowDetail)b.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            Assert.Equal(10m, Stock(id));

            // ReturnMerchandise writes a return bill covering the whole borrow bill and hands its
            // ID back through returnID.
            Assert.True(b.ReturnMerchandise(bid, ref returnID, ref e), e);
            var r = FormMain.MerchandiseBorrowReturn;
            Assert.True(r.Load(DateTime.Today, DateTime.Today, ref e) && r.BorrowReturnIDExist(returnID, ref e), e);
            var rd = (ClassMerchandiseBorrowReturnDetail)r.BorrowReturnDetail[0];
            Assert.True(rd.Load(ref e), e);
            Assert.Equal(new object[] { bid, 1L, 10m }, new object[] { rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["借入单编号"], Convert.ToInt64(rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["借入单单内序号"]), Convert.ToDecimal(rd.BorrowReturnDetailListDS.Tables[0].Rows[0]["还出数量"]) });
            Assert.Equal(0m, Stock(id));
            // Changing the returned quantity to 4 (amount 8) leaves 10 - 4 = 6 owed, and those 6
            // go back into stock.
            Assert.True(rd.Update(1, bid, 1, id, "可乐", "瓶", 2m, 4m, 8m, "总仓", ref e), e);
            decimal left = 0;
            Assert.True(rd.getNotReturnAmount(bid, 1, ref left, ref e), e);
            Assert.Equal(new[] { 6m, 6m }, new[] { left, Stock(id) });
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.GetBorrowBalanceListByMerchandiseID(id, ref e), e);
            // The borrow bill is marked 部分归还 because 4 of 10 have gone back.
            Assert.Equal("部分归还", b.BorrowListDS.Tables[0].Rows[0]["归还状态"]);
            Assert.Equal(6m, Convert.ToDecimal(b.BorrowBalanceListDS.Tables[0].Rows[0]["数量余额"]));

            // The return is deleted before the borrow bill, because a borrow bill with returns
            // against it is refused deletion. With both gone, stock is 0 again.
            Assert.True(r.Delete(returnID, ref e) && b.Delete(bid, ref e), e);
            Assert.Equal(0m, Stock(id));
        }

        [Fact]
        public void BorrowBillIsEnteredFromTheMenuListedAndPrinted()
        {
            string id = Setup();
            FormMain main = new FormMain();
            // main is never shown; its menu handler is called directly and the list is found among
            // its MDI children by name.
            Ui.Call(main, "商品借入ToolStripMenuItem_Click");
            var list = (FormMerchandiseBorrow)main.MdiChildren.Single(f => f.Name == "FormMerchandiseBorrow");
            Ui.Call(list, "FormMerchandiseBorrow_Activated");
            string bid = null;
            DataTable printed = null;
            // One callback answers the input form, its line dialog and the print preview, each
            // identified by type.
            var texts = Ui.Run(() => Ui.Call(list, "buttonNew_Click"), f =>
            {
                if (f is FormInputMerchandiseBorrow input)
                {
                    Ui.Call(input, "FormInputMerchandiseBorrow_Activated");
                    // A new bill number is generated and read back so the grid row and the check
                    // after the run can find this bill.
                    Ui.Call(input, "buttonNewBorrowID_Click");
                    bid = Ui.Get<TextBox>(input, "textBoxBorrowID").Text;
                    Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
                    // Queued so the steps run once the input form is shown: add a line, preview,
                    // then save and close.
                    input.BeginInvoke((Action)(() => { Ui.Call(input, "buttonNewDetail_Click"); Ui.Call(input, "buttonPrintPreview_Click"); Ui.Call(input, "buttonSaveClose_Click"); }));
                    return true;
                }
                else if (f is FormInputMerchandiseBorrowDetail d)
                {
                    Ui.Call(d, "FormInputMerchandiseBorrowDetail_Activated");
                    Ui.Get<TextBox>(d, "textBoxShortName").Text = "6901";
                    // Setting Text does not fire Leave, so each Leave handler is called by hand to
                    // make the form react to the typed value.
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
            // The printout shows code and name joined in 商品名称 and the quantity as text in 借入数量.
            Assert.Equal(new object[] { "6901 可乐", "10" }, new object[] { printed.Rows[0]["商品名称"], printed.Rows[0]["借入数量"] });
            main.Dispose();
        }
    
        // 新增 stores the header before the line dialog opens; the dialog is closed without a line.
        [Fact]
        public void MemoTypedAfterTheHeaderWasStoredIsKeptBySaveAndNew()
        {
            string e = "", bid = null;
            Setup();
            FormMain main = new FormMain();
            Ui.Call(main, "商品借入ToolStripMenuItem_Click");
            var list = (FormMerchandiseBorrow)main.MdiChildren.Single(f => f.Name == "FormMerchandiseBorrow");
            Ui.Call(list, "FormMerchandiseBorrow_Activated");
            Ui.Run(() => Ui.Call(list, "buttonNew_Click"), f =>
            {
                if (f is FormInputMerchandiseBorrow input)
                {
                    Ui.Call(input, "FormInputMerchandiseBorrow_Activated");
                    // The number the form proposes on activation is read back, because this test
                    // does not press the new-number button.
                    bid = Ui.Get<TextBox>(input, "textBoxBorrowID").Text;
                    Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
                    input.BeginInvoke((Action)(() =>
                    {
                        Ui.Call(input, "buttonNewDetail_Click");
                        // The memo is typed only after the line dialog has come back, that is,
                        // after the header was already stored.
                        Ui.Get<TextBox>(input, "textBoxMemo").Text = "月底归还";
                        Ui.Call(input, "buttonSaveNew_Click");
                        // Closed here so that buttonNew_Click can return and the bill can be read
                        // back.
                        input.Close();
                    }));
                    return true;
                }
                return false;
            });
            Assert.True(FormMain.MerchandiseBorrow.Load(DateTime.Today, DateTime.Today, ref e), e);
            // Single also fails when the number appears twice, so a second header written by 保存并新增
            // would be caught.
            Assert.Equal("月底归还", FormMain.MerchandiseBorrow.BorrowListDS.Tables[0].Select("借入单编号='" + bid + "'").Single()["备注"]);
            main.Dispose();
        }

        [Fact]
        public void ReturnStartedFromTheBorrowListCannotExceedWhatIsOut()
        {
            string id = Setup(), e = "";
            var b = FormMain.MerchandiseBorrow;
            string bid = b.GetNewBorrowID(ref e);
            Assert.True(b.Load(DateTime.Today, DateTime.Today, ref e) && b.Add(bid, DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            // As in the first test, 10 bottles are borrowed, so 10 are owed when the return
            // starts.
            Assert.True(((ClassMerchandiseBorrowDetail)b.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            FormMain main = new FormMain();
            Ui.Call(main, "商品借入ToolStripMenuItem_Click");
            var list = (FormMerchandiseBorrow)main.MdiChildren.Single(f => f.Name == "FormMerchandiseBorrow");
            Ui.Call(list, "FormMerchandiseBorrow_Activated");
            // The return is started from the borrow list for its current row, the only bill shown.
            var texts = Ui.Run(() => Ui.Call(list, "buttonReturn_Click"), f =>
            {
                if (f is FormInputMerchandiseBorrowReturn input)
                {
                    Ui.Call(input, "FormInputMerchandiseBorrowReturn_Activated");
                    // Both steps are queued: the return line is edited, then the bill is saved and
                    // closed.
                    input.BeginInvoke((Action)(() => { Ui.Call(input, "buttonModifyDetail_Click"); Ui.Call(input, "buttonSaveClose_Click"); }));
                    return true;
                }
                if (f is FormInputMerchandiseBorrowReturnDetail d)
                {
                    Ui.Call(d, "FormInputMerchandiseBorrowReturnDetail_Activated");
                    d.BeginInvoke((Action)(() =>
                    {
                        // "+": the warehouse is picked again after typing, which refreshes the owed figure.
                        foreach (string amount in new[] { "20", "+20", "4" })
                        {
                            // Three tries: 20 is more than the 10 owed and is refused; 20 with the
                            // warehouse picked again is refused too; 4 is accepted.
                            Ui.Get<TextBox>(d, "textBoxAmount").Text = amount.TrimStart('+');
                            Ui.Call(d, "textBoxAmount_Leave");
                            if (amount.StartsWith("+"))
                            {
                                ComboBox warehouse = Ui.Get<ComboBox>(d, "comboBoxWarehouse");
                                // Moving to index 0 and back raises SelectedIndexChanged even when
                                // 总仓 was already selected, since setting the same index raises
                                // nothing.
                                warehouse.SelectedIndex = 0;
                                warehouse.SelectedIndex = warehouse.FindStringExact("总仓");
                            }
                            Ui.Call(d, "buttonSaveClose_Click");
                        }
                    }));
                    return true;
                }
                return false;
            });
            // Two refusals, one for each try of 20.
            Assert.Equal(2, texts.Count(t => t.Contains("“还出数量”大于目前拖欠的商品数量")));
            // 10 borrowed minus the 4 returned leaves 6 in stock.
            Assert.Equal(6m, Stock(id));
            DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
            Assert.Equal("部分归还", grid.Rows[0].Cells["归还状态"].Value);
            // A partly returned borrow bill cannot be deleted.
            Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.Contains("已经部分归还，当前不允许删除"));
            main.Dispose();
        }
    
        [Fact]
        public void TheFourListsOpenFromTheMenuAndFindAndDeleteBills()
        {
            string id = Setup(), e = "", rid = "";
            var l = FormMain.MerchandiseLoan;
            string lid = l.GetNewLoanID(ref e);
            Assert.True(l.Load(DateTime.Today, DateTime.Today, ref e) && l.Add(lid, DateTime.Now, "华联商行", 6m, "尚未归还", "管理员", "", ref e), e);
            // 3 bottles at 2 (amount 6) are lent from 总仓 and at once returned in full, so stock
            // goes 0, -3, then back to 0.
            Assert.True(((ClassMerchandiseLoanDetail)l.LoanDetail[0]).Add(1, id, "可乐", "瓶", 2m, 3m, 6m, "总仓", "尚未归还", 0, ref e) && l.ReturnMerchandise(lid, ref rid, ref e), e);
            FormMain main = new FormMain();
            // Opens a list from its menu entry, runs its Activated handler expecting no message,
            // and returns that list's grid.
            Func<string, string, DataGridView> open = (menu, name) =>
            {
                Ui.Call(main, menu + "ToolStripMenuItem_Click");
                Form f = main.MdiChildren.Single(c => c.Name == name);
                Assert.Empty(Ui.Run(() => Ui.Call(f, name + "_Activated")));
                return Ui.Get<DataGridView>(f, "dataGridViewList");
            };
            // Nothing was borrowed in this test, so both the borrow list and the borrow-return
            // list are empty.
            Assert.Equal(0, open("商品借入", "FormMerchandiseBorrow").RowCount + open("商品还出", "FormMerchandiseBorrowReturn").RowCount);
            Assert.Equal("全部归还", open("商品借出", "FormMerchandiseLoan").Rows[0].Cells["归还状态"].Value);
            DataGridView grid = open("商品还入", "FormMerchandiseLoanReturn");
            Form back = grid.FindForm();
            // The find panel is opened and searched with nothing changed. The one return bill
            // written above is the only row found.
            Ui.Call(back, "buttonOpenFind_Click");
            Assert.Empty(Ui.Run(() => Ui.Call(back, "buttonFind_Click")));
            Assert.Equal(rid, grid.Rows.Cast<DataGridViewRow>().Single().Cells["还入单编号"].Value);
            // A visible cell is made current so the delete handler acts on that row. WinForms does
            // not allow a hidden cell to be current.
            grid.CurrentCell = grid.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
            Assert.Contains(Ui.Run(() => Ui.Call(back, "buttonDelete_Click")), t => t.Contains("是否删除还入单编号为 “" + rid));
            // Deleting the return takes the 3 taken back in out of stock again, so 总仓 ends at 0 -
            // 3 = -3.
            Assert.Equal(new[] { 0m, -3m }, new[] { grid.RowCount, Stock(id) });
            main.Dispose();
        }
    
        [Fact]
        public void LoanIsEnteredFromTheMenuAndItsReturnPrinted()
        {
            // 10 bottles are borrowed first, so there is stock in 总仓 to lend.
            string id = Setup(), e = "", bid = FormMain.MerchandiseBorrow.GetNewBorrowID(ref e);
            Assert.True(FormMain.MerchandiseBorrow.Add(bid, DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            FormMain main = new FormMain();
            Ui.Call(main, "商品借出ToolStripMenuItem_Click");
            var list = (FormMerchandiseLoan)main.MdiChildren.Single(f => f.Name == "FormMerchandiseLoan");
            Ui.Call(list, "FormMerchandiseLoan_Activated");
            DataTable printed = null;
            // One answer serves both runs below: the new loan and its return.
            Func<Form, bool> answer = f =>
            {
                if (f is FormInputMerchandiseLoan input)
                {
                    Ui.Call(input, "FormInputMerchandiseLoan_Activated");
                    Ui.Call(input, "buttonNewLoanID_Click");
                    Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
                    input.BeginInvoke((Action)(() => { Ui.Call(input, "buttonNewDetail_Click"); Ui.Call(input, "buttonSaveClose_Click"); }));
                    return true;
                }
                if (f is FormInputMerchandiseLoanDetail d)
                {
                    Ui.Call(d, "FormInputMerchandiseLoanDetail_Activated");
                    d.BeginInvoke((Action)(() =>
                    {
                        Ui.Get<TextBox>(d, "textBoxShortName").Text = "6901";
                        Ui.Call(d, "textBoxShortName_Leave");
                        Ui.Get<TextBox>(d, "textBoxAmount").Text = "3";
                        Ui.Call(d, "textBoxAmount_Leave");
                        Ui.Get<ComboBox>(d, "comboBoxWarehouse").Text = "总仓";
                        Ui.Call(d, "buttonSaveClose_Click");
                    }));
                    return true;
                }
                if (f is FormInputMerchandiseLoanReturn back)
                {
                    Ui.Call(back, "FormInputMerchandiseLoanReturn_Activated");
                    back.BeginInvoke((Action)(() => { Ui.Call(back, "buttonPrintPreview_Click"); Ui.Call(back, "buttonSaveClose_Click"); }));
                    return true;
                }
                if (f is WindowsApplicationMain.Report.TALREFENReport.WinForm.FormSPHRDPrint p)
                    printed = Ui.Get<DataSet>(p, "dataSetSPHRD").Tables[0];
                return false;
            };
            Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonNew_Click"), answer));
            // Lending 3 of the 10 leaves 7.
            Assert.Equal(7m, Stock(id));
            Assert.Empty(Ui.Run(() => Ui.Call(list, "buttonReturn_Click"), answer));
            // Taking the 3 back restores 10, the preview prints 3 as text, and the loan becomes
            // 全部归还.
            Assert.Equal(new object[] { 10m, "3", "全部归还" }, new object[] { Stock(id), printed.Rows[0]["还入数量"], Ui.Get<DataGridView>(list, "dataGridViewList").Rows[0].Cells["归还状态"].Value });
            main.Dispose();
        }
    
        [Fact]
        public void NewReturnPicksTheBorrowedLineFromTheBorrowList()
        {
            string id = Setup(), e = "", bid = FormMain.MerchandiseBorrow.GetNewBorrowID(ref e);
            Assert.True(FormMain.MerchandiseBorrow.Add(bid, DateTime.Now, "华联商行", 20m, "尚未归还", "管理员", "", ref e), e);
            Assert.True(((ClassMerchandiseBorrowDetail)FormMain.MerchandiseBorrow.BorrowDetail[0]).Add(1, id, "可乐", "瓶", 2m, 10m, 20m, "总仓", "尚未归还", 0, ref e), e);
            FormMain main = new FormMain();
            Ui.Call(main, "商品还出ToolStripMenuItem_Click");
            var list = (FormMerchandiseBorrowReturn)main.MdiChildren.Single(f => f.Name == "FormMerchandiseBorrowReturn");
            Ui.Call(list, "FormMerchandiseBorrowReturn_Activated");
            // Calls the given method, then queues the steps. "=n" types n as the amount and fires
            // Leave; "#grid" makes the first visible cell of that grid's row 0 current; any other
            // step is a handler name.
            Func<Form, string, string[], bool> next = (f, activated, handlers) =>
            {
                Ui.Call(f, activated);
                f.BeginInvoke((Action)(() =>
                {
                    foreach (string h in handlers)
                        if (h.StartsWith("=")) { Ui.Get<TextBox>(f, "textBoxAmount").Text = h.Substring(1); Ui.Call(f, "textBoxAmount_Leave"); }
                        else if (h.StartsWith("#")) { var g = Ui.Get<DataGridView>(f, h.Substring(1)); g.CurrentCell = g.Rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible); }
                        else Ui.Call(f, h);
                }));
                return true;
            };
            var texts = Ui.Run(() => Ui.Call(list, "buttonNew_Click"), f =>
            {
                if (f is FormInputMerchandiseBorrowReturn input)
                {
                    Ui.Call(input, "FormInputMerchandiseBorrowReturn_Activated");
                    Ui.Get<ComboBox>(input, "comboBoxVendor").Text = "华联商行";
                    // The return input runs Refresh instead of an Activated handler, then adds a
                    // line and saves the bill.
                    return next(f, "Refresh", new[] { "buttonNewDetail_Click", "buttonSaveClose_Click" });
                }
                if (f is FormInputMerchandiseBorrowReturnDetail)
                    return next(f, "FormInputMerchandiseBorrowReturnDetail_Activated", new[] { "buttonSelectMerchandise_Click", "=4", "buttonSaveClose_Click" });
                if (f is FormMerchandiseBorrow)
                    return next(f, "FormMerchandiseBorrow_Activated", new[] { "#dataGridViewList", "BtSelect_Click" });
                if (f is FormInputMerchandiseBorrow)
                    return next(f, "FormInputMerchandiseBorrow_Activated", new[] { "#dataGridView", "BtReturn_Click" });
                return false;
            });
            Assert.Empty(texts);
            // 10 borrowed minus 4 sent back leaves 6.
            Assert.Equal(6m, Stock(id));
            Assert.Equal(bid, ((ClassMerchandiseBorrowReturnDetail)FormMain.MerchandiseBorrowReturn.BorrowReturnDetail[0]).BorrowReturnDetailListDS.Tables[0].Rows[0]["借入单编号"]);
            main.Dispose();
        }
    }
}
