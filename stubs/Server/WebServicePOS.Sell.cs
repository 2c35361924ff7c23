// Stand-in server (stubs/Server): WebServicePOS.asmx, the cashier's part: uploaded POS sales (POS销售单*, sent through
// ServiceBackup.UploadLocalData) and their booking (整理POS销售数据): lines lower the warehouse's stock at cost, paid bills enter
// the pay rows' accounts, bills on credit raise the customer's receivable and gathered receivables lower it.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServicePOS
    {
        const string POSBill = "POS销售单";

        [WebMethod]
        public bool DataExist(string UserInfoString, string TableName, string ColumnName, string Value, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || db.Sum("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @0", TableName) == 0)
                    return false;
                return db.Sum("SELECT COUNT(*) FROM \"" + TableName + "\" WHERE \"" + ColumnName.Replace("\"", "") + "\" = @0", Value) > 0;
            }
        }

        [WebMethod]
        public DataSet GetUnaccountingDailyCollectID(string UserInfoString, string POSID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT POS日结账单编号 FROM POS日结账记录 WHERE POS机编号 = @0 AND 是否已记账 = '否'", POSID);
        }

        [WebMethod]
        public bool POSSellAccounting(string userInfoString, string POSID, string warehouse, ref string errorMessage)
        {
            using (ServerDb db = ServerDb.Open(userInfoString, ref errorMessage))
            {
                if (db == null)
                    return false;
                foreach (DataRow h in db.Query("SELECT * FROM POS销售单基本信息 WHERE POS机编号 = @0 AND 是否已记账 = '否' AND 结账状态 <> '未结账'", POSID).Tables[0].Rows)
                {
                    string ID = h["销售单编号"].ToString(), State = h["结账状态"].ToString(), Custom = h["顾客"].ToString();
                    DateTime Date = Convert.ToDateTime(h["销售日期"]);
                    decimal Income = Convert.ToDecimal(h["销售收入"]);
                    db.Unbook(POSBill, ID);
                    foreach (DataRow d in db.Query("SELECT * FROM POS销售单详细信息 WHERE 销售单编号 = @0", ID).Tables[0].Rows)
                        db.BookStockAtCost(POSBill, ID, Date, h["仓库"].ToString(), d["商品内码"].ToString(), -Convert.ToDecimal(d["销售数量"]));
                    if (State == "已赊账")
                        db.BookBargainer(POSBill, ID, Date, Custom, Income, 0);
                    else
                    {
                        if (State == "收应收款")
                            db.BookBargainer(POSBill, ID, Date, Custom, -Income, 0);
                        foreach (DataRow p in db.Query("SELECT * FROM POS销售单付款信息 WHERE 销售单编号 = @0", ID).Tables[0].Rows)
                            db.BookAccount(POSBill, ID, Date, p["收款账户"].ToString(), Convert.ToDecimal(p["顾客付款"]) - Convert.ToDecimal(p["找零金额"]), 0);
                    }
                    WebServiceMemberIntegral.BookSale(db, "POS销售单详细信息", ID, Date, h["业务类型"].ToString(), Custom);
                    db.Execute("UPDATE POS销售单基本信息 SET 是否已记账 = '是' WHERE 销售单编号 = @0", ID);
                }
                db.Execute("UPDATE POS日结账记录 SET 是否已记账 = '是' WHERE POS机编号 = @0", POSID);
                return true;
            }
        }
    }
}
