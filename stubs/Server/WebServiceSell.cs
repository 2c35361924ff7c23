// Stand-in server (stubs/Server): WebServiceSell.asmx, sales bills (销售单基本信息 + 销售单详细信息). Every change
// books the bill again: its lines lower the stock of its 仓库 at cost, 总金额 - 收款金额 raises the customer's receivable, 收款金额 enters the account.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceSell : WebService
    {
        const string Head = "销售单基本信息", Lines = "销售单详细信息";

        [WebMethod]
        public DataSet GetSellList(string UserInfoString, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 销售单基本信息 WHERE date(销售日期) >= date(@0) AND date(销售日期) < date(@1) ORDER BY 销售单编号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetSellAllDataList(string UserInfoString, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT h.*, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.零售价, d.销售单价, d.销售数量, d.金额 FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) ORDER BY h.销售单编号, d.单内序号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetSellDetailList(string UserInfoString, string SellID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 销售单详细信息 WHERE 销售单编号 = @0 ORDER BY 单内序号", SellID);
        }

        [WebMethod]
        public bool SellIDExist(string UserInfoString, string SellID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Sum("SELECT COUNT(*) FROM 销售单基本信息 WHERE upper(销售单编号) = upper(@0)", SellID) > 0;
        }

        [WebMethod]
        public string GetNewSellID(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? "" : NewID(db, Head, "销售单编号", "XS");
        }

        // A new bill number: prefix, today's date and the next of that day's three-digit numbers.
        public static string NewID(ServerDb db, string Table, string Column, string Prefix)
        {
            string Stem = Prefix + DateTime.Now.ToString("yyyyMMdd");
            object Max = db.Scalar("SELECT MAX(" + Column + ") FROM " + Table + " WHERE " + Column + " LIKE @0", Stem + "___");
            int Next = Max == null || Max is DBNull ? 1 : int.Parse(Max.ToString().Substring(Stem.Length)) + 1;
            return Stem + Next.ToString("000");
        }

        [WebMethod]
        public bool InsertSell(string UserInfoString, string SellID, DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (SellIDExist(UserInfoString, SellID, ref ErrorMessage))
                {
                    ErrorMessage = "销售单编号 “" + SellID + "” 已经存在。\n";
                    return false;
                }
                db.Execute("INSERT INTO 销售单基本信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)", db.User.UserID, SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo);
                Book(db, SellID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateSell(string UserInfoString, string SellID, DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || db.Execute("UPDATE 销售单基本信息 SET 销售日期 = @1, 业务类型 = @2, 顾客 = @3, 仓库 = @4, 总金额 = @5, 结算状态 = @6, 收款金额 = @7, 货款收款账户 = @8, 收款员 = @9, 备注 = @10 WHERE 销售单编号 = @0",
                    SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo) == 0)
                    return false;
                Book(db, SellID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteSell(string UserInfoString, string SellID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 销售单详细信息 WHERE 销售单编号 = @0", SellID);
                db.Execute("DELETE FROM 销售单基本信息 WHERE 销售单编号 = @0", SellID);
                db.Unbook(Head, SellID);
                return true;
            }
        }

        [WebMethod]
        public bool InsertSellDetail(string UserInfoString, string SellID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("INSERT OR REPLACE INTO 销售单详细信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", db.User.UserID, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo);
                Book(db, SellID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateSellDetail(string UserInfoString, string SellID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage)
        {
            return InsertSellDetail(UserInfoString, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo, ref ErrorMessage);
        }

        [WebMethod]
        public bool DeleteSellDetail(string UserInfoString, string SellID, int Number, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 销售单详细信息 WHERE 销售单编号 = @0 AND 单内序号 = @1", SellID, Number);
                Book(db, SellID);
                return true;
            }
        }

        static void Book(ServerDb db, string SellID)
        {
            db.Unbook(Head, SellID);
            DataTable H = db.Query("SELECT * FROM 销售单基本信息 WHERE 销售单编号 = @0", SellID).Tables[0];
            if (H.Rows.Count == 0)
                return;
            DataRow h = H.Rows[0];
            DateTime Date = Convert.ToDateTime(h["销售日期"]);
            foreach (DataRow d in db.Query("SELECT * FROM 销售单详细信息 WHERE 销售单编号 = @0", SellID).Tables[0].Rows)
                db.BookStockAtCost(Head, SellID, Date, h["仓库"].ToString(), d["商品内码"].ToString(), -Convert.ToDecimal(d["销售数量"]));
            decimal Money = Convert.ToDecimal(h["总金额"]), Paid = Convert.ToDecimal(h["收款金额"]);
            if (Money != Paid)
                db.BookBargainer(Head, SellID, Date, h["顾客"].ToString(), Money - Paid, 0);
            if (Paid != 0)
                db.BookAccount(Head, SellID, Date, h["货款收款账户"].ToString(), Paid, 0);
            WebServiceMemberIntegral.BookSale(db, Lines, SellID, Date, h["业务类型"].ToString(), h["顾客"].ToString());
        }
    }
}
