// Stand-in server (stubs/Server): stock services. WebServiceMerchandiseStorage reads the stock ledger
// 商品出入库明细; the bill services (opening stock, stocktaking, profit and loss, transfers, transforms)
// share ServiceStorageBill: a header table and a detail table per bill, saved as column lists, and each
// change re-books the bill's ledger rows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMerchandiseStorage : WebService
    {
        // What the sale (or POS sale) behind row m of the stock ledger sold its goods for, at the bill's price; NULL for other rows.
        public const string SaleAmount = "(-m.数量 * CASE m.单据类型 WHEN '销售单基本信息' THEN (SELECT SUM(d.金额) * 1.0 / SUM(d.销售数量) FROM 销售单详细信息 d"
            + " WHERE d.销售单编号 = m.单据编号 AND d.商品内码 = m.商品内码) WHEN 'POS销售单' THEN (SELECT SUM(d.金额) * 1.0 / SUM(d.销售数量) FROM POS销售单详细信息 d"
            + " WHERE d.销售单编号 = m.单据编号 AND d.商品内码 = m.商品内码) END)";

        const string Goods = "SELECT m.商品内码, m.商品编号, m.商品名称, m.商品类别, m.商品类别 AS 类别编号, m.计量单位, '' AS 条形码, m.店内码, m.助记码, ";

        // Balance of every item (Warehouse "" or % = all warehouses): 数量余额, 金额余额, 平均价.
        [WebMethod]
        public DataSet GetMerchandiseStorageBalanceList(string UserInfoString, string Warehouse, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, Goods + "@0 AS 仓库, CAST(IFNULL(SUM(l.数量), 0) AS REAL) AS 数量余额, CAST(IFNULL(SUM(l.金额), 0) AS REAL) AS 金额余额,"
                + " CAST(CASE WHEN IFNULL(SUM(l.数量), 0) = 0 THEN 0 ELSE ROUND(SUM(l.金额) / SUM(l.数量), 4) END AS REAL) AS 平均价 FROM 商品基本信息 m"
                + " LEFT JOIN 商品出入库明细 l ON l.商品内码 = m.商品内码 AND (@0 IN ('', '%') OR l.仓库 = @0)"
                + " WHERE m.是否正在经营 <> '否' GROUP BY m.商品内码 ORDER BY m.商品编号", Warehouse);
        }

        // One item's balance in each warehouse.
        [WebMethod]
        public DataSet LoadMerchandiseStorageBalanceList(string UserInfoString, string MerchandiseID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT w.仓库简称 AS 仓库, @0 AS 商品内码, CAST(IFNULL(SUM(l.数量), 0) AS REAL) AS 数量余额, CAST(IFNULL(SUM(l.金额), 0) AS REAL) AS 金额余额"
                + " FROM 仓库信息 w LEFT JOIN 商品出入库明细 l ON l.仓库 = w.仓库简称 AND l.商品内码 = @0 WHERE w.有效 = '是' GROUP BY w.仓库简称 ORDER BY w.rowid", MerchandiseID);
        }

        [WebMethod]
        public DataSet GetMerchandiseStorageBalanceDetailList(string UserInfoString, string Warehouse, string MerchandiseID, ref string ErrorMessage)
        {
            return GetMerchandiseStorage(UserInfoString, Warehouse, MerchandiseID, DateTime.MinValue, DateTime.MaxValue, ref ErrorMessage);
        }

        // One item's ledger from DateFrom to DateTo: a row 上期结存 for what came before, then each move with its running balance
        // (库存数量, 库存金额), the cost of a move out (库存成本) and the profit of a sale (毛利润: its amount less that cost).
        [WebMethod]
        public DataSet GetMerchandiseStorage(string UserInfoString, string Warehouse, string MerchandiseID, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet ds = db.Query("SELECT 日期 AS 记账日期, 单据类型 AS 业务类型, 单据编号 AS 票据编号, 仓库, 商品内码, 数量, 金额, " + SaleAmount + " AS 销售金额 FROM 商品出入库明细 m"
                    + " WHERE 商品内码 = @0 AND (@1 = '' OR 仓库 = @1) AND 日期 <= @2 ORDER BY 日期, rowid", MerchandiseID, Warehouse, DateTo);
                DataTable t = ds.Tables[0];
                string[] cs = { "入库数量", "入库单价", "入库金额", "出库数量", "出库单价", "出库金额", "库存数量", "库存金额" };
                foreach (string c in cs)
                    t.Columns.Add(c, typeof(decimal));
                t.Columns.Add("库存成本", typeof(decimal));
                t.Columns.Add("毛利润", typeof(decimal));
                decimal q = 0, m = 0;
                for (int i = 0; i < t.Rows.Count; i++)
                {
                    DataRow r = t.Rows[i];
                    foreach (string c in cs)
                        r[c] = 0m;
                    decimal rq = Convert.ToDecimal(r["数量"]), rm = Convert.ToDecimal(r["金额"]);
                    q += rq;
                    m += rm;
                    if (Convert.ToDateTime(r["记账日期"]) < DateFrom)
                    {
                        t.Rows.RemoveAt(i--);
                        continue;
                    }
                    string p = rq >= 0 ? "入库" : "出库";
                    r[p + "数量"] = Math.Abs(rq);
                    r[p + "金额"] = Math.Abs(rm);
                    r[p + "单价"] = rq == 0 ? 0 : Math.Round(rm / rq, 4);
                    r["库存数量"] = q;
                    r["库存金额"] = m;
                    if (rq < 0)
                        r["库存成本"] = -rm;
                    if (!(r["销售金额"] is DBNull))
                        r["毛利润"] = Math.Round(rm + Convert.ToDecimal(r["销售金额"]), 2);
                }
                t.Columns.Remove("销售金额");
                decimal q0 = q, m0 = m;
                foreach (DataRow r in t.Rows)
                {
                    q0 -= Convert.ToDecimal(r["数量"]);
                    m0 -= Convert.ToDecimal(r["金额"]);
                }
                if (q0 != 0 || m0 != 0)
                {
                    DataRow r = t.NewRow();
                    foreach (string c in cs)
                        r[c] = 0m;
                    r["记账日期"] = DateFrom;
                    r["业务类型"] = "上期结存";
                    r["票据编号"] = "";
                    r["库存数量"] = q0;
                    r["库存金额"] = m0;
                    t.Rows.InsertAt(r, 0);
                }
                return ds;
            }
        }

        [WebMethod]
        public DataSet GetMerchandiseStorageBook(string UserInfoString, string Warehouse, string MerchandiseName, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT l.日期 AS 记账日期, l.单据类型 AS 业务类型, l.单据编号 AS 票据编号, l.仓库, l.商品内码, m.商品名称, l.数量, l.金额"
                + " FROM 商品出入库明细 l LEFT JOIN 商品基本信息 m ON m.商品内码 = l.商品内码 WHERE (@0 = '' OR l.仓库 = @0) AND (@1 = '' OR m.商品名称 = @1)"
                + " AND l.日期 >= @2 AND l.日期 <= @3 ORDER BY l.日期, l.rowid", Warehouse, MerchandiseName, BeginDate, EndDate);
        }

        [WebMethod]
        public bool GetMerchandiseInitAmount(string UserInfoString, string WarehouseName, string MerchandiseID, ref decimal InitAmount, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                InitAmount = db.Sum("SELECT SUM(数量) FROM 库存初始化明细 WHERE 仓库 = @0 AND 商品内码 = @1", WarehouseName, MerchandiseID);
                return true;
            }
        }

        // Cost price (average of the ledger up to CostDate) and quantity of one item in one warehouse.
        [WebMethod]
        public bool GetOneMerchandiseStorageBalance(string UserInfoString, string Warehouse, string MerchandiseID, DateTime CostDate, ref decimal CostPrice, ref decimal Amount, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                Amount = Stock(db, Warehouse, MerchandiseID, CostDate);
                CostPrice = CostOf(db, Warehouse, MerchandiseID, CostDate);
                return true;
            }
        }

        public static decimal Stock(ServerDb db, string Warehouse, string MerchandiseID, DateTime Date)
        {
            return db.Sum("SELECT SUM(数量) FROM 商品出入库明细 WHERE 仓库 = @0 AND 商品内码 = @1 AND 日期 <= @2", Warehouse, MerchandiseID, Date);
        }

        // Average cost; with no stock, the item's 参考进价.
        public static decimal CostOf(ServerDb db, string Warehouse, string MerchandiseID, DateTime Date)
        {
            decimal q = Stock(db, Warehouse, MerchandiseID, Date);
            if (q > 0)
                return Math.Round(db.Sum("SELECT SUM(金额) FROM 商品出入库明细 WHERE 仓库 = @0 AND 商品内码 = @1 AND 日期 <= @2", Warehouse, MerchandiseID, Date) / q, 4);
            return db.Sum("SELECT 参考进价 FROM 商品基本信息 WHERE 商品内码 = @0", MerchandiseID);
        }
    }

    // Splits are not kept by this stand-in: the lists that name them are empty.
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceMerchandiseSplit : WebService
    {
        [WebMethod]
        public DataSet GetSplitIDListByStock(string UserInfoString, string StockID, int Number, ref string ErrorMessage) { return SplitIDs(UserInfoString, ref ErrorMessage); }
        [WebMethod]
        public DataSet GetSplitIDListByInitStorageBalance(string UserInfoString, string WarehouseName, string MerchandiseID, ref string ErrorMessage) { return SplitIDs(UserInfoString, ref ErrorMessage); }

        static DataSet SplitIDs(string UserInfoString, ref string ErrorMessage)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add().Columns.Add("拆分单编号");
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return ds;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServicePALReason : WebService
    {
        [WebMethod]
        public DataSet GetPALReason(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 盈亏原因, 说明 FROM 商品盈亏原因 ORDER BY rowid");
        }
    }

    // A bill kind: header table and key, date column, detail table and the key of a detail row.
    public class ServiceStorageBill : WebService
    {
        protected string Type, Head, ID, Date, Detail, Key, Prefix;
        protected string[] HeadColumns, DetailColumns;

        [WebMethod]
        public DataSet GetList(string UserInfoString, DateTime From, DateTime To, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM " + Head + " WHERE " + Date + " >= @0 AND " + Date + " <= @1 ORDER BY " + Date + ", rowid", From, To);
        }

        // Headers joined with their detail rows.
        [WebMethod]
        public DataSet GetAllData(string UserInfoString, DateTime From, DateTime To, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT h.*, " + string.Join(", ", Array.ConvertAll(DetailColumns, c => "d." + c)) + " FROM " + Head + " h JOIN " + Detail
                + " d ON d." + ID + " = h." + ID + " WHERE h." + Date + " >= @0 AND h." + Date + " <= @1 ORDER BY h." + Date + ", h.rowid, d.rowid", From, To);
        }

        [WebMethod]
        public bool IDExist(string UserInfoString, string BillID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Sum("SELECT COUNT(*) FROM " + Head + " WHERE " + ID + " = @0", BillID) > 0;
        }

        // Prefix + today + a three-digit number.
        [WebMethod]
        public string NewID(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return "";
                string day = Prefix + DateTime.Now.ToString("yyyyMMdd");
                int n = (int)db.Sum("SELECT COUNT(*) FROM " + Head + " WHERE " + ID + " LIKE @0", day + "%") + 1;
                while (db.Sum("SELECT COUNT(*) FROM " + Head + " WHERE " + ID + " = @0", day + n.ToString("000")) > 0)
                    n++;
                return day + n.ToString("000");
            }
        }

        // Values in the order of HeadColumns; Values[0] is the bill's key. A new bill when OldID is "".
        [WebMethod]
        public bool Save(string UserInfoString, string OldID, string[] Values, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (OldID == "")
                {
                    if (db.Sum("SELECT COUNT(*) FROM " + Head + " WHERE " + ID + " = @0", Values[0]) > 0)
                        return Fail(ref ErrorMessage, "单据编号“" + Values[0] + "”已经存在。\n");
                    OldID = Values[0];
                    db.Execute("INSERT INTO " + Head + " (用户编号, " + ID + ") VALUES (@0, @1)", db.User.UserID, OldID);
                }
                object[] args = new object[Values.Length + 1];
                string set = "";
                for (int i = 0; i < Values.Length; i++)
                {
                    set += (i > 0 ? ", " : "") + HeadColumns[i] + " = @" + i;
                    args[i] = Values[i];
                }
                args[Values.Length] = OldID;
                if (db.Execute("UPDATE " + Head + " SET " + set + " WHERE " + ID + " = @" + Values.Length, args) == 0)
                    return Fail(ref ErrorMessage, "单据“" + OldID + "”不存在。\n");
                if (OldID != Values[0])
                    db.Execute("UPDATE " + Detail + " SET " + ID + " = @1 WHERE " + ID + " = @0", OldID, Values[0]);
                db.Unbook(Type, OldID);
                Book(db, Values[0]);
                return true;
            }
        }

        [WebMethod]
        public bool Delete(string UserInfoString, string BillID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Detail + " WHERE " + ID + " = @0", BillID);
                db.Unbook(Type, BillID);
                return db.Execute("DELETE FROM " + Head + " WHERE " + ID + " = @0", BillID) > 0 || Fail(ref ErrorMessage, "单据“" + BillID + "”不存在。\n");
            }
        }

        [WebMethod]
        public DataSet GetDetail(string UserInfoString, string BillID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM " + Detail + " WHERE " + ID + " = @0 ORDER BY rowid", BillID);
        }

        // Adds or replaces the detail row with this key (the first of Values, in the order of DetailColumns).
        [WebMethod]
        public bool SaveDetail(string UserInfoString, string BillID, string[] Values, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Detail + " WHERE " + ID + " = @0 AND " + Key + " = @1", BillID, RowKey(Values));
                object[] args = new object[Values.Length + 2];
                args[0] = db.User.UserID;
                args[1] = BillID;
                string names = "", marks = "";
                for (int i = 0; i < Values.Length; i++)
                {
                    names += ", " + DetailColumns[i];
                    marks += ", @" + (i + 2);
                    args[i + 2] = Values[i];
                }
                db.Execute("INSERT INTO " + Detail + " (用户编号, " + ID + names + ") VALUES (@0, @1" + marks + ")", args);
                Rebook(db, BillID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteDetail(string UserInfoString, string BillID, string RowKey, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Detail + " WHERE " + ID + " = @0 AND " + Key + " = @1", BillID, RowKey);
                Rebook(db, BillID);
                return true;
            }
        }

        protected virtual string RowKey(string[] Values) { return Values[0]; }

        protected void Rebook(ServerDb db, string BillID)
        {
            db.Unbook(Type, BillID);
            Book(db, BillID);
        }

        // Books the bill's stock moves from its header and detail rows.
        protected virtual void Book(ServerDb db, string BillID) { }

        protected DataRow Header(ServerDb db, string BillID)
        {
            DataTable t = db.Query("SELECT * FROM " + Head + " WHERE " + ID + " = @0", BillID).Tables[0];
            return t.Rows.Count == 0 ? null : t.Rows[0];
        }

        protected DataRowCollection Rows(ServerDb db, string BillID)
        {
            return db.Query("SELECT * FROM " + Detail + " WHERE " + ID + " = @0 ORDER BY rowid", BillID).Tables[0].Rows;
        }

        protected static bool Fail(ref string ErrorMessage, string Message)
        {
            ErrorMessage = ErrorMessage + Message;
            return false;
        }

        protected static decimal D(object o)
        {
            return o is DBNull || o.ToString() == "" ? 0 : Convert.ToDecimal(o);
        }
    }

    // 库存初始化: one opening-stock bill per warehouse, booked as 期初 rows.
    public class WebServiceInitStorageBalance : ServiceStorageBill
    {
        public WebServiceInitStorageBalance()
        {
            Type = "库存初始化"; Head = "库存初始化"; ID = "仓库"; Date = "初始化日期"; Detail = "库存初始化明细"; Key = "商品内码";
            HeadColumns = new string[] { "仓库", "初始化日期", "经手人" };
            DetailColumns = new string[] { "商品内码", "商品名称", "计量单位", "单价", "数量" };
        }

        protected override void Book(ServerDb db, string BillID)
        {
            DataRow h = Header(db, BillID);
            if (h != null)
                foreach (DataRow r in Rows(db, BillID))
                    db.BookStock(Type, BillID, Convert.ToDateTime(h["初始化日期"]), BillID, r["商品内码"].ToString(), D(r["数量"]), Math.Round(D(r["数量"]) * D(r["单价"]), 2));
        }

        // The detail rows of a warehouse ("" = all) with the item's category.
        [WebMethod]
        public DataSet LoadInitDetail(string UserInfoString, string Warehouse, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT d.*, m.商品类别, h.初始化日期, h.经手人 FROM 库存初始化明细 d JOIN 库存初始化 h ON h.仓库 = d.仓库"
                + " LEFT JOIN 商品基本信息 m ON m.商品内码 = d.商品内码 WHERE @0 = '' OR d.仓库 = @0 ORDER BY d.rowid", Warehouse);
        }
    }

    public class WebServicePAL : ServiceStorageBill
    {
        public WebServicePAL()
        {
            Type = "库存商品盈亏"; Head = "盈亏单"; ID = "盈亏单编号"; Date = "日期"; Detail = "盈亏单明细"; Key = "单内序号"; Prefix = "YK";
            HeadColumns = new string[] { "盈亏单编号", "日期", "仓库", "经手人", "说明" };
            DetailColumns = new string[] { "单内序号", "盈亏种类", "商品内码", "商品名称", "计量单位", "报盈数量", "报亏数量", "盈亏原因" };
        }

        // Gains come in at the average cost, losses go out at it.
        protected override void Book(ServerDb db, string BillID)
        {
            DataRow h = Header(db, BillID);
            if (h == null)
                return;
            DateTime day = Convert.ToDateTime(h["日期"]);
            string w = h["仓库"].ToString();
            foreach (DataRow r in Rows(db, BillID))
                db.BookStockAtCost(Type, BillID, day, w, r["商品内码"].ToString(), D(r["报盈数量"]) - D(r["报亏数量"]));
        }

        // A new bill from the differences of the given items of a stocktaking sheet; the sheet's rows are marked as booked.
        [WebMethod]
        public bool AddFromCheckStorage(string UserInfoString, string CheckStorageID, string[] MerchandiseIDs, ref string PALID, ref string ErrorMessage)
        {
            DataRow h;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                DataTable t = db.Query("SELECT * FROM 盘点表 WHERE 盘点表编号 = @0", CheckStorageID).Tables[0];
                if (t.Rows.Count == 0)
                    return Fail(ref ErrorMessage, "盘点表“" + CheckStorageID + "”不存在。\n");
                h = t.Rows[0];
            }
            PALID = NewID(UserInfoString, ref ErrorMessage);
            if (!Save(UserInfoString, "", new string[] { PALID, DateTime.Now.ToString("s"), h["仓库"].ToString(), h["经手人"].ToString(), "根据盘点表“" + CheckStorageID + "”生成" }, ref ErrorMessage))
                return false;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                int n = 0;
                foreach (string m in MerchandiseIDs)
                {
                    DataTable d = db.Query("SELECT * FROM 盘点表明细 WHERE 盘点表编号 = @0 AND 商品内码 = @1", CheckStorageID, m).Tables[0];
                    if (d.Rows.Count == 0)
                        continue;
                    DataRow r = d.Rows[0];
                    decimal q = D(r["盈亏数量"]);
                    int no = 0;
                    if (q != 0)
                    {
                        no = ++n;
                        db.Execute("INSERT INTO 盈亏单明细 VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, '盘点')", db.User.UserID, PALID, no, q > 0 ? "报盈" : "报亏",
                            m, r["商品名称"], r["计量单位"], q > 0 ? q : 0, q < 0 ? -q : 0);
                    }
                    db.Execute("UPDATE 盘点表明细 SET 记账状态 = '是', 盈亏单编号 = @2, 单内序号 = @3 WHERE 盘点表编号 = @0 AND 商品内码 = @1", CheckStorageID, m, no > 0 ? PALID : "", no);
                }
                Rebook(db, PALID);
            }
            return true;
        }

        // Takes one stocktaking row back out of its bill and marks it as not booked.
        [WebMethod]
        public bool ClearPALDetailFromCheckStorage(string UserInfoString, string CheckStorageID, string MerchandiseID, string PALID, int SerialNumber, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 盈亏单明细 WHERE 盈亏单编号 = @0 AND 单内序号 = @1", PALID, SerialNumber);
                Rebook(db, PALID);
                return db.Execute("UPDATE 盘点表明细 SET 记账状态 = '否', 盈亏单编号 = '', 单内序号 = 0 WHERE 盘点表编号 = @0 AND 商品内码 = @1", CheckStorageID, MerchandiseID) > 0;
            }
        }
    }

    public class WebServiceRedeploy : ServiceStorageBill
    {
        public WebServiceRedeploy()
        {
            Type = "商品调拨"; Head = "调拨单"; ID = "调拨单编号"; Date = "调拨日期"; Detail = "调拨单明细"; Key = "单内序号"; Prefix = "DB";
            HeadColumns = new string[] { "调拨单编号", "调拨日期", "调出仓库", "调入仓库", "调拨总金额", "经手人" };
            DetailColumns = new string[] { "单内序号", "商品内码", "商品名称", "计量单位", "调拨单价", "调拨数量", "调拨金额" };
        }

        // Out of 调出仓库 at its cost, into 调入仓库 at the same amount.
        protected override void Book(ServerDb db, string BillID)
        {
            DataRow h = Header(db, BillID);
            if (h == null)
                return;
            DateTime day = Convert.ToDateTime(h["调拨日期"]);
            decimal total = 0;
            foreach (DataRow r in Rows(db, BillID))
            {
                decimal q = D(r["调拨数量"]), m = db.BookStockAtCost(Type, BillID, day, h["调出仓库"].ToString(), r["商品内码"].ToString(), -q);
                total += D(r["调拨金额"]);
                db.BookStock(Type, BillID, day, h["调入仓库"].ToString(), r["商品内码"].ToString(), q, -m);
            }
            db.Execute("UPDATE 调拨单 SET 调拨总金额 = @1 WHERE 调拨单编号 = @0", BillID, total);
        }
    }

    public class WebServiceCheckStorage : ServiceStorageBill
    {
        public WebServiceCheckStorage()
        {
            Type = "商品盘点"; Head = "盘点表"; ID = "盘点表编号"; Date = "盘点日期"; Detail = "盘点表明细"; Key = "商品内码"; Prefix = "PD";
            HeadColumns = new string[] { "盘点表编号", "盘点日期", "业务类型", "仓库", "经手人", "记账状态" };
            DetailColumns = new string[] { "商品内码", "商品名称", "计量单位", "账面数量", "盘点数量", "盈亏数量", "盘点状态", "记账状态" };
        }

        [WebMethod]
        public bool UpdateAccountState(string UserInfoString, string CheckStorageID, string State, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("UPDATE 盘点表 SET 记账状态 = @1 WHERE 盘点表编号 = @0", CheckStorageID, State) > 0;
        }

        [WebMethod]
        public bool UpdateDetailAccountState(string UserInfoString, string CheckStorageID, string MerchandiseID, string State, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("UPDATE 盘点表明细 SET 记账状态 = @2 WHERE 盘点表编号 = @0 AND 商品内码 = @1", CheckStorageID, MerchandiseID, State) > 0;
        }
    }

    // 商品变幻: 变出 rows leave the warehouse at cost, 变入 rows come in at their amount; models keep a bill's rows under a name.
    public class WebServiceMerchandiseTransform : ServiceStorageBill
    {
        public WebServiceMerchandiseTransform()
        {
            Type = "商品变幻"; Head = "商品变幻单"; ID = "变幻单编号"; Date = "变幻日期"; Detail = "商品变幻单明细"; Key = "变幻类型 || '-' || 单内序号"; Prefix = "BH";
            HeadColumns = new string[] { "变幻单编号", "变幻日期", "仓库", "经手人", "备注" };
            DetailColumns = new string[] { "单内序号", "变幻类型", "商品内码", "商品名称", "计量单位", "单价", "数量", "金额", "建议价" };
        }

        protected override string RowKey(string[] Values) { return Values[1] + "-" + Values[0]; }

        protected override void Book(ServerDb db, string BillID)
        {
            DataRow h = Header(db, BillID);
            if (h != null)
                foreach (DataRow r in Rows(db, BillID))
                {
                    if (r["变幻类型"].ToString() == "变出")
                        db.BookStockAtCost(Type, BillID, Convert.ToDateTime(h["变幻日期"]), h["仓库"].ToString(), r["商品内码"].ToString(), -D(r["数量"]));
                    else
                        db.BookStock(Type, BillID, Convert.ToDateTime(h["变幻日期"]), h["仓库"].ToString(), r["商品内码"].ToString(), D(r["数量"]), D(r["金额"]));
                }
        }

        [WebMethod]
        public DataSet GetModelList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT DISTINCT 模板名称, 备注 FROM 商品变幻模板 ORDER BY 模板名称");
        }

        [WebMethod]
        public bool AddModel(string UserInfoString, string TransformID, string ModelName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 商品变幻模板 WHERE 模板名称 = @0", ModelName);
                return db.Execute("INSERT INTO 商品变幻模板 SELECT 用户编号, @1, @2, 单内序号, 变幻类型, 商品内码, 商品名称, 计量单位, 单价, 数量, 金额, 建议价 FROM 商品变幻单明细 WHERE 变幻单编号 = @0",
                    TransformID, ModelName, Memo) > 0 || Fail(ref ErrorMessage, "变幻单“" + TransformID + "”没有商品。\n");
            }
        }

        [WebMethod]
        public bool DeleteModel(string UserInfoString, string ModelName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM 商品变幻模板 WHERE 模板名称 = @0", ModelName) > 0;
        }

        // Replaces the bill's rows with the model's.
        [WebMethod]
        public bool ConvertWithModel(string UserInfoString, string TransformID, string ModelName, string Warehouse, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 商品变幻单明细 WHERE 变幻单编号 = @0", TransformID);
                db.Execute("INSERT INTO 商品变幻单明细 SELECT 用户编号, @0, 单内序号, 变幻类型, 商品内码, 商品名称, 计量单位, 单价, 数量, 金额, 建议价 FROM 商品变幻模板 WHERE 模板名称 = @1", TransformID, ModelName);
                Rebook(db, TransformID);
                return true;
            }
        }
    }
}
