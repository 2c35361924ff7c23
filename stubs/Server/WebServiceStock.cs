// Stand-in server (stubs/Server): WebServiceStock.asmx, purchase bills (进货单基本信息 + 进货单详细信息). Every change
// books the bill again: its lines raise stock (a return's lines lower it at cost), 总金额 - 付款金额 raises the supplier's due, 付款金额 leaves the account.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceStock : WebService
    {
        const string Head = "进货单基本信息", Lines = "进货单详细信息";

        [WebMethod]
        public DataSet GetStockList(string UserInfoString, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 进货单基本信息 WHERE date(进货日期) >= date(@0) AND date(进货日期) < date(@1) ORDER BY 进货单编号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetStockAllDataList(string UserInfoString, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT h.*, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.进货单价, d.进货数量, d.金额, d.仓库 FROM 进货单基本信息 h JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) ORDER BY h.进货单编号, d.单内序号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetStockDetailList(string UserInfoString, string StockID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 进货单详细信息 WHERE 进货单编号 = @0 ORDER BY 单内序号", StockID);
        }

        [WebMethod]
        public bool StockIDExist(string UserInfoString, string StockID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Sum("SELECT COUNT(*) FROM 进货单基本信息 WHERE upper(进货单编号) = upper(@0)", StockID) > 0;
        }

        [WebMethod]
        public string GetNewStockID(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? "" : NewID(db, Head, "进货单编号", "JH");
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
        public bool InsertStock(string UserInfoString, string StockID, DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (StockIDExist(UserInfoString, StockID, ref ErrorMessage))
                {
                    ErrorMessage = "进货单编号 “" + StockID + "” 已经存在。\n";
                    return false;
                }
                db.Execute("INSERT INTO 进货单基本信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", db.User.UserID, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo);
                Book(db, StockID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateStock(string UserInfoString, string StockID, DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || db.Execute("UPDATE 进货单基本信息 SET 进货日期 = @1, 业务类型 = @2, 供货商 = @3, 总金额 = @4, 结算状态 = @5, 付款金额 = @6, 货款支出账户 = @7, 经手人 = @8, 备注 = @9 WHERE 进货单编号 = @0",
                    StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo) == 0)
                    return false;
                Book(db, StockID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteStock(string UserInfoString, string StockID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 进货单详细信息 WHERE 进货单编号 = @0", StockID);
                db.Execute("DELETE FROM 进货单基本信息 WHERE 进货单编号 = @0", StockID);
                db.Unbook(Head, StockID);
                return true;
            }
        }

        [WebMethod]
        public bool InsertStockDetail(string UserInfoString, string StockID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("INSERT OR REPLACE INTO 进货单详细信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10)", db.User.UserID, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo);
                Book(db, StockID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateStockDetail(string UserInfoString, string StockID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage)
        {
            return InsertStockDetail(UserInfoString, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo, ref ErrorMessage);
        }

        [WebMethod]
        public bool DeleteStockDetail(string UserInfoString, string StockID, int Number, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 进货单详细信息 WHERE 进货单编号 = @0 AND 单内序号 = @1", StockID, Number);
                Book(db, StockID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateREFCost(string UserInfoString, string StockID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                foreach (DataRow Row in db.Query("SELECT 商品内码, 进货单价 FROM 进货单详细信息 WHERE 进货单编号 = @0", StockID).Tables[0].Rows)
                    db.Execute("UPDATE 商品基本信息 SET 参考进价 = @1 WHERE 商品内码 = @0", Row[0], Row[1]);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateMerchandiseREFCost(string UserInfoString, string MerchandiseID, decimal REFPrice, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("UPDATE 商品基本信息 SET 参考进价 = @1 WHERE 商品内码 = @0", MerchandiseID, REFPrice) >= 0;
        }

        static void Book(ServerDb db, string StockID)
        {
            db.Unbook(Head, StockID);
            DataTable H = db.Query("SELECT * FROM 进货单基本信息 WHERE 进货单编号 = @0", StockID).Tables[0];
            if (H.Rows.Count == 0)
                return;
            DataRow h = H.Rows[0];
            DateTime Date = Convert.ToDateTime(h["进货日期"]);
            foreach (DataRow d in db.Query("SELECT * FROM 进货单详细信息 WHERE 进货单编号 = @0", StockID).Tables[0].Rows)
                if (Convert.ToDecimal(d["进货数量"]) < 0)
                    db.BookStockAtCost(Head, StockID, Date, d["仓库"].ToString(), d["商品内码"].ToString(), Convert.ToDecimal(d["进货数量"]));
                else
                    db.BookStock(Head, StockID, Date, d["仓库"].ToString(), d["商品内码"].ToString(), Convert.ToDecimal(d["进货数量"]), Convert.ToDecimal(d["金额"]));
            decimal Money = Convert.ToDecimal(h["总金额"]), Paid = Convert.ToDecimal(h["付款金额"]);
            if (Money != Paid)
                db.BookBargainer(Head, StockID, Date, h["供货商"].ToString(), 0, Money - Paid);
            if (Paid != 0)
                db.BookAccount(Head, StockID, Date, h["货款支出账户"].ToString(), 0, Paid);
        }
    }
}
