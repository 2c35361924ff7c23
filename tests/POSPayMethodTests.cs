/*
 * Exercises the POS pay method screen and the POS payment dialog that offers its entries. Open
 * logs in, adds the account 银行卡 and opens the list through FormMain. Input drives the add/modify
 * dialog and returns the messages shown, and Listed reads rows from the grid's DataSet. The tests
 * check the list after each change, the choices in FormPOSPayment, and the refusals for an empty
 * or taken name and a method already used by an uploaded sale.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WindowsApplicationMain;
using WindowsApplicationMain.POS;
using WindowsApplicationMain.WarehouseInfo;
using Xunit;

namespace Tests
{
    // 收款机POS顾客结算方式: the POS's own pay methods, kept on their screen and offered by the POS payment dialog.
    [Collection("ui")]
    public class POSPayMethodTests
    {
        // Logs in, adds the account 银行卡 and opens the screen through FormMain's handler.
        static FormPOSCustomPayMethod Open(FormMain main)
        {
            LoginTests.LoggedIn();
            string e = "";
            // The 银行卡 account is added so the dialog's account combo can select it.
            Assert.True(FormMain.Account.Add("银行卡", "银行卡", DateTime.Today, 0m, "", "", "", "", "", 0m, ref e), e);
            main.Show();
            Ui.Run(() => Ui.Call(main, "收款机POS顾客结算方式ToolStripMenuItem_Click"));
            FormPOSCustomPayMethod list = (FormPOSCustomPayMethod)main.MdiChildren.Single(f => f.Name == "FormPOSCustomPayMethod");
            Ui.Run(() => Ui.Call(list, "FormPOSCustomPayMethod_Activated"));
            return list;
        }

        // Presses 新增 or 修改 on the list and fills in the dialog; returns the messages shown.
        static List<string> Input(FormPOSCustomPayMethod list, string button, string payMethod, string account, string memo)
        {
            // Forms other than the input dialog are passed over by returning false.
            return Ui.Run(() => Ui.Call(list, button), f =>
            {
                if (!(f is FormInputPOSCustomPayMethod)) return false;
                // BeginInvoke posts the filling to the UI message queue, so it runs after this
                // callback has returned true.
                f.BeginInvoke(new Action(() =>
                {
                    // A null payMethod or account leaves that field as the dialog set it;
                    // modifying passes a null name so the existing one is kept.
                    if (payMethod != null) Ui.Get<TextBox>(f, "textBoxPayMethod").Text = payMethod;
                    if (account != null) Ui.Get<ComboBox>(f, "comboBoxAccount").SelectedItem = account;
                    Ui.Get<TextBox>(f, "textBoxMemo").Text = memo;
                    Ui.Call(f, "buttonOK_Click");
                    // Close is called after buttonOK_Click either way.
                    f.Close();
                }));
                return true;
            });
        }

        static DataRow[] Listed(FormPOSCustomPayMethod list, string payMethod)
        {
            DataGridView grid = Ui.Get<DataGridView>(list, "dataGridViewList");
            // Reads the grid's bound DataSet rather than its cells and filters on 结算方式.
            return ((DataSet)grid.DataSource).Tables[0].Select("结算方式 = '" + payMethod + "'");
        }

        [Fact]
        public void PayMethodIsAddedListedModifiedAndOfferedByThePOS()
        {
            FormMain main = new FormMain();
            try
            {
                FormPOSCustomPayMethod list = Open(main);
                Assert.Empty(Input(list, "buttonNew_Click", "银行卡", "银行卡", "刷卡"));
                Assert.Equal("银行卡", Listed(list, "银行卡").Single()["收款账户"]);
                Assert.Equal("银行卡", Ui.Get<DataGridView>(list, "dataGridViewList").CurrentRow.Cells["结算方式"].Value);
                // Modifying the current row changes only its account, so the 银行卡 row then points
                // at 现金.
                Assert.Empty(Input(list, "buttonModify_Click", null, "现金", "转入现金"));
                Assert.Equal("现金", Listed(list, "银行卡").Single()["收款账户"]);

                string e = "";
                Assert.True(FormMain.POSCustomPayMethod.Load(ref e), e);
                // After a fresh Load, the payment dialog's combo must list 现金 then 银行卡 in that
                // order.
                using (FormPOSPayment payment = new FormPOSPayment(null, 10m, false, false, false))
                    Assert.Equal(new object[] { "现金", "银行卡" }, Ui.Get<ComboBox>(payment, "comboBoxPayMethod").Items.Cast<object>());
            }
            finally { main.Dispose(); }
        }

        // A name is required and must be new; a pay method that an uploaded POS sale was paid with is not deleted.
        [Fact]
        public void EmptyOrTakenNameAndAPayMethodInUseAreRefused()
        {
            FormMain main = new FormMain();
            try
            {
                FormPOSCustomPayMethod list = Open(main);
                Assert.Contains(Input(list, "buttonNew_Click", "", "银行卡", ""), t => t.Contains("“结算方式”不能为空。"));
                Assert.Empty(Input(list, "buttonNew_Click", "银行卡", "银行卡", ""));
                Assert.Contains(Input(list, "buttonNew_Click", "银行卡", "现金", ""), t => t.Contains("结算方式 “银行卡” 已经存在"));

                // A one-row POS sale payment paid with 银行卡 is uploaded to 销售单付款信息, which marks the
                // method as used.
                DataTable paid = new DataTable();
                foreach (string c in new[] { "销售单编号", "序号", "结算方式", "收款账户" }) paid.Columns.Add(c);
                paid.Rows.Add("PRA01", "0", "银行卡", "银行卡");
                DataSet ds = new DataSet();
                ds.Tables.Add(paid);
                string e = "";
                Assert.True(FormMain.POS.UploadLocalData("POS销售单付款信息", ds, ref e), e);
                list.SelectRow("银行卡");
                // Deleting the used method is refused and its row stays.
                Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.StartsWith("结算方式 “银行卡” 已经被使用"));
                Assert.Single(Listed(list, "银行卡"));

                // An unused method, 支付宝, is deleted after the confirmation and leaves no row.
                Assert.Empty(Input(list, "buttonNew_Click", "支付宝", "银行卡", ""));
                list.SelectRow("支付宝");
                Assert.Contains(Ui.Run(() => Ui.Call(list, "buttonDelete_Click")), t => t.StartsWith("是否删除"));
                Assert.Empty(Listed(list, "支付宝"));
            }
            finally { main.Dispose(); }
        }
    }
}
