// Stand-in server (stubs/Server): WebServiceMerchandiseBorrow.asmx, goods borrowed in (借入), returned out (还出),
// lent out (借出) and returned in (还入): tables <Kind>单基本信息 + <Kind>单详细信息. A return's lines name the
// line they return (借入单编号/借出单编号 + …单单内序号); 已还数量 and 归还状态 are summed from them. Every change
// books the bill's lines again in 商品出入库明细: 借入 and 还入 raise stock, 还出 and 借出 lower it; all but 借入 at cost.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMerchandiseBorrow : WebService
    {
        static ServerDb Open(string UserInfoString, string Kind, ref string ErrorMessage)
        {
            if (Array.IndexOf(new[] { "借入", "还出", "借出", "还入" }, Kind) < 0)
            {
                ErrorMessage = "单据类型“" + Kind + "”无效。\n";
                return null;
            }
            return ServerDb.Open(UserInfoString, ref ErrorMessage);
        }

        // The bill a return returns (null for 借入/借出) and the return of a bill (null for returns).
        static string Source(string Kind) { return Kind == "还出" ? "借入" : Kind == "还入" ? "借出" : null; }
        static string ReturnOf(string Kind) { return Kind == "借入" ? "还出" : Kind == "借出" ? "还入" : null; }

        // What is returned of one line (@0 bill, @1 line number) of a 借入/借出 bill.
        static string Returned(string Kind, string Bill, string Line)
        {
            string r = ReturnOf(Kind);
            return "IFNULL((SELECT SUM(r." + r + "数量) FROM " + r + "单详细信息 r WHERE r." + Kind + "单编号 = " + Bill + " AND r." + Kind + "单单内序号 = " + Line + "), 0)";
        }

        static string State(string Out, string Back)
        {
            return "CAST(CASE WHEN " + Back + " = 0 THEN '尚未归还' WHEN " + Back + " >= " + Out + " THEN '全部归还' ELSE '部分归还' END AS TEXT)";
        }

        static string List(string Kind)
        {
            if (ReturnOf(Kind) == null)
                return "SELECT h.* FROM " + Kind + "单基本信息 h";
            string Out = "IFNULL((SELECT SUM(" + Kind + "数量) FROM " + Kind + "单详细信息 d WHERE d." + Kind + "单编号 = h." + Kind + "单编号), 0)";
            string Back = "IFNULL((SELECT SUM(r." + ReturnOf(Kind) + "数量) FROM " + ReturnOf(Kind) + "单详细信息 r WHERE r." + Kind + "单编号 = h." + Kind + "单编号), 0)";
            return "SELECT h.*, " + State(Out, Back) + " AS 归还状态 FROM " + Kind + "单基本信息 h";
        }

        static string Lines(string Kind)
        {
            if (ReturnOf(Kind) == null)
                return "SELECT d.* FROM " + Kind + "单详细信息 d";
            string Back = Returned(Kind, "d." + Kind + "单编号", "d.单内序号");
            return "SELECT d.*, CAST(" + Back + " AS REAL) AS 已还数量, " + State("d." + Kind + "数量", Back) + " AS 归还状态 FROM " + Kind + "单详细信息 d";
        }

        [WebMethod]
        public DataSet GetBillList(string UserInfoString, string Kind, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query(List(Kind) + " WHERE date(h." + Kind + "日期) BETWEEN date(@0) AND date(@1) ORDER BY h." + Kind + "单编号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetBillAllDataList(string UserInfoString, string Kind, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query("SELECT h.*, d.* FROM (" + List(Kind) + ") h JOIN " + Kind + "单详细信息 d ON d." + Kind + "单编号 = h." + Kind
                    + "单编号 WHERE date(h." + Kind + "日期) BETWEEN date(@0) AND date(@1) ORDER BY h." + Kind + "单编号, d.单内序号", DateFrom, DateTo);
        }

        [WebMethod]
        public DataSet GetBillDetailList(string UserInfoString, string Kind, string BillID, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query(Lines(Kind) + " WHERE d." + Kind + "单编号 = @0 ORDER BY d.单内序号", BillID);
        }

        [WebMethod]
        public bool BillIDExist(string UserInfoString, string Kind, string BillID, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db != null && db.Sum("SELECT COUNT(*) FROM " + Kind + "单基本信息 WHERE upper(" + Kind + "单编号) = upper(@0)", BillID) > 0;
        }

        [WebMethod]
        public string GetNewBillID(string UserInfoString, string Kind, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db == null ? "" : WebServiceStock.NewID(db, Kind + "单基本信息", Kind + "单编号", Kind == "借入" ? "JR" : Kind == "还出" ? "HC" : Kind == "借出" ? "JC" : "HR");
        }

        // Adds (IsNew) or changes a bill's head; 归还状态 is not stored, it follows the returns.
        [WebMethod]
        public bool SaveBill(string UserInfoString, string Kind, bool IsNew, string BillID, DateTime BillDate, string Bargainer, decimal Money, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (IsNew && db.Sum("SELECT COUNT(*) FROM " + Kind + "单基本信息 WHERE upper(" + Kind + "单编号) = upper(@0)", BillID) > 0)
                {
                    ErrorMessage = Kind + "单编号 “" + BillID + "” 已经存在。\n";
                    return false;
                }
                if (IsNew)
                    db.Execute("INSERT INTO " + Kind + "单基本信息 VALUES (@0, @1, @2, @3, @4, @5, @6)", db.User.UserID, BillID, BillDate, Bargainer, Money, Staff, Memo);
                else if (db.Execute("UPDATE " + Kind + "单基本信息 SET " + Kind + "日期 = @1, 债务人 = @2, 总金额 = @3, 经手人 = @4, 备注 = @5 WHERE " + Kind + "单编号 = @0", BillID, BillDate, Bargainer, Money, Staff, Memo) == 0)
                    return false;
                Book(db, Kind, BillID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteBill(string UserInfoString, string Kind, string BillID, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Kind + "单详细信息 WHERE " + Kind + "单编号 = @0", BillID);
                db.Execute("DELETE FROM " + Kind + "单基本信息 WHERE " + Kind + "单编号 = @0", BillID);
                db.Unbook("商品" + Kind, BillID);
                return true;
            }
        }

        // Adds or replaces a line; SourceID/SourceNumber (the returned bill's line) only for returns.
        [WebMethod]
        public bool SaveBillDetail(string UserInfoString, string Kind, string BillID, int Number, string SourceID, int SourceNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Source(Kind) == null)
                    db.Execute("INSERT OR REPLACE INTO " + Kind + "单详细信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)", db.User.UserID, BillID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse);
                else
                    db.Execute("INSERT OR REPLACE INTO " + Kind + "单详细信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)", db.User.UserID, BillID, Number, SourceID, SourceNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse);
                Book(db, Kind, BillID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteBillDetail(string UserInfoString, string Kind, string BillID, int Number, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Kind + "单详细信息 WHERE " + Kind + "单编号 = @0 AND 单内序号 = @1", BillID, Number);
                Book(db, Kind, BillID);
                return true;
            }
        }

        // What is not yet returned of a 借入/借出 line (Kind = the bill's kind).
        [WebMethod]
        public bool GetNotReturnAmount(string UserInfoString, string Kind, string BillID, int Number, ref decimal Amount, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null || ReturnOf(Kind) == null)
                    return false;
                Amount = db.Sum("SELECT " + Kind + "数量 - " + Returned(Kind, "@0", "@1") + " FROM " + Kind + "单详细信息 WHERE " + Kind + "单编号 = @0 AND 单内序号 = @1", BillID, Number);
                return true;
            }
        }

        // Per bargainer, what is still out of one merchandise: 债务人, 计量单位, 数量余额.
        [WebMethod]
        public DataSet GetBalanceListByMerchandiseID(string UserInfoString, string Kind, string MerchandiseID, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query("SELECT h.债务人, MAX(d.计量单位) AS 计量单位, CAST(SUM(d." + Kind + "数量 - " + Returned(Kind, "d." + Kind + "单编号", "d.单内序号") + ") AS REAL) AS 数量余额 FROM "
                    + Kind + "单详细信息 d JOIN " + Kind + "单基本信息 h ON h." + Kind + "单编号 = d." + Kind + "单编号 WHERE d.商品内码 = @0 GROUP BY h.债务人 HAVING SUM(d." + Kind + "数量 - " + Returned(Kind, "d." + Kind + "单编号", "d.单内序号") + ") <> 0 ORDER BY h.债务人", MerchandiseID);
        }

        // A new return bill of today for all that is still out of a 借入/借出 bill; ReturnID is its number.
        [WebMethod]
        public bool ReturnMerchandise(string UserInfoString, string Kind, string BillID, ref string ReturnID, ref string ErrorMessage)
        {
            string r = ReturnOf(Kind);
            using (ServerDb db = Open(UserInfoString, Kind, ref ErrorMessage))
            {
                if (db == null || r == null)
                    return false;
                DataTable H = db.Query("SELECT * FROM " + Kind + "单基本信息 WHERE " + Kind + "单编号 = @0", BillID).Tables[0];
                if (H.Rows.Count == 0)
                {
                    ErrorMessage = Kind + "单“" + BillID + "”不存在。\n";
                    return false;
                }
                ReturnID = GetNewBillID(UserInfoString, r, ref ErrorMessage);
                int Number = 0;
                decimal Total = 0;
                foreach (DataRow d in db.Query(Lines(Kind) + " WHERE d." + Kind + "单编号 = @0 ORDER BY d.单内序号", BillID).Tables[0].Rows)
                {
                    decimal Left = Convert.ToDecimal(d[Kind + "数量"]) - Convert.ToDecimal(d["已还数量"]), Price = Convert.ToDecimal(d[Kind + "单价"]);
                    if (Left <= 0)
                        continue;
                    db.Execute("INSERT INTO " + r + "单详细信息 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11)", db.User.UserID, ReturnID, ++Number, BillID, d["单内序号"], d["商品内码"], d["商品名称"], d["计量单位"], Price, Left, Price * Left, d["仓库"]);
                    Total += Price * Left;
                }
                db.Execute("INSERT INTO " + r + "单基本信息 VALUES (@0, @1, @2, @3, @4, @5, @6)", db.User.UserID, ReturnID, DateTime.Now, H.Rows[0]["债务人"], Total, db.Staff["员工姓名"], "");
                Book(db, r, ReturnID);
                return true;
            }
        }

        static void Book(ServerDb db, string Kind, string BillID)
        {
            db.Unbook("商品" + Kind, BillID);
            DataTable H = db.Query("SELECT * FROM " + Kind + "单基本信息 WHERE " + Kind + "单编号 = @0", BillID).Tables[0];
            if (H.Rows.Count == 0)
                return;
            DateTime Date = Convert.ToDateTime(H.Rows[0][Kind + "日期"]);
            int Sign = Kind == "借入" || Kind == "还入" ? 1 : -1;
            foreach (DataRow d in db.Query("SELECT * FROM " + Kind + "单详细信息 WHERE " + Kind + "单编号 = @0", BillID).Tables[0].Rows)
                if (Kind == "借入")
                    db.BookStock("商品" + Kind, BillID, Date, d["仓库"].ToString(), d["商品内码"].ToString(), Convert.ToDecimal(d[Kind + "数量"]), Convert.ToDecimal(d["金额"]));
                else
                    db.BookStockAtCost("商品" + Kind, BillID, Date, d["仓库"].ToString(), d["商品内码"].ToString(), Sign * Convert.ToDecimal(d[Kind + "数量"]));
        }
    }
}
