// Stand-in server (stubs/Server): the money bills. ServiceOtherIncome/OtherPayout/ReceivableIncome/DuePayout/BorrowMoney/
// ReturnBorrowMoney/LoanMoney/ReturnLoanMoney.asmx, WebServiceVirement.asmx and WebServiceAmortize.asmx (摊销付款单 and its plan).
// Each bill is one row of its table; its save books 资金账户明细 (and 往来账明细 for bargainers), its change or delete unbooks first.
// An account's 当前余额 is computed by ServiceAccountInfo from 开户余额 and its 资金账户明细 rows.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    // One bill family: its table, number column, date column, number prefix and how a row books.
    public class MoneyBill
    {
        public string Table, Key, DateColumn, Prefix;
        public Action<ServerDb, object[]> Book;   // values as inserted: [0] number, [1] date, ...

        public MoneyBill(string table, string key, string dateColumn, string prefix, Action<ServerDb, object[]> book)
        {
            Table = table; Key = key; DateColumn = dateColumn; Prefix = prefix; Book = book;
        }

        public DataSet List(string UserInfoString, DateTime From, DateTime To, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM " + Table + " WHERE date(" + DateColumn + ") >= date(@0) AND date(" + DateColumn + ") <= date(@1) ORDER BY " + DateColumn + ", rowid", From, To);
        }

        public string NewID(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? "" : NewID(db, Table, Key, Prefix);
        }

        public static string NewID(ServerDb db, string table, string key, string prefix)
        {
            string head = prefix + DateTime.Now.ToString("yyyyMMdd");
            object last = db.Scalar("SELECT MAX(" + key + ") FROM " + table + " WHERE " + key + " LIKE @0 AND length(" + key + ") = @1", head + "%", head.Length + 4);
            return head + ((last == null || last is DBNull ? 0 : int.Parse(last.ToString().Substring(head.Length))) + 1).ToString("0000");
        }

        public bool Exist(string UserInfoString, string ID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Scalar("SELECT 1 FROM " + Table + " WHERE UPPER(" + Key + ") = UPPER(@0)", ID) != null;
        }

        // Insert (Update false) or change (Update true) one bill; values follow the table's columns after 用户编号.
        public bool Save(string UserInfoString, bool Update, ref string ErrorMessage, params object[] values)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                bool found = db.Scalar("SELECT 1 FROM " + Table + " WHERE " + Key + " = @0", values[0]) != null;
                if (found != Update)
                    return ServiceStaff.Fail(ref ErrorMessage, "单据编号“" + values[0] + (Update ? "”不存在。\n" : "”已经存在。\n"));
                using (System.Data.Common.DbTransaction t = db.Connection.BeginTransaction())
                {
                    Remove(db, values[0].ToString());
                    string names = "@0";
                    object[] args = new object[values.Length + 1];
                    args[0] = db.User.UserID;
                    for (int i = 0; i < values.Length; i++) { args[i + 1] = values[i]; names += ", @" + (i + 1); }
                    db.Execute("INSERT INTO " + Table + " VALUES (" + names + ")", args);
                    Book(db, values);
                    t.Commit();
                }
                return true;
            }
        }

        public bool Delete(string UserInfoString, string ID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Remove(db, ID) == 0)
                    return ServiceStaff.Fail(ref ErrorMessage, "单据编号“" + ID + "”不存在。\n");
                return true;
            }
        }

        int Remove(ServerDb db, string ID)
        {
            db.Unbook(Table, ID);
            return db.Execute("DELETE FROM " + Table + " WHERE " + Key + " = @0", ID);
        }

        // A bill that moves Money into (sign 1) or out of (sign -1) the account at values[account],
        // and changes the bargainer at values[bargainer] by receivable and due (each times Money).
        public static Action<ServerDb, object[]> Books(string type, int account, int sign, int money, int bargainer, int receivable, int due)
        {
            return (db, v) =>
            {
                decimal m = Convert.ToDecimal(v[money]);
                DateTime d = Convert.ToDateTime(v[1]);
                db.BookAccount(type, v[0].ToString(), d, v[account].ToString(), sign > 0 ? m : 0, sign < 0 ? m : 0);
                if (bargainer >= 0 && v[bargainer].ToString() != "")
                    db.BookBargainer(type, v[0].ToString(), d, v[bargainer].ToString(), receivable * m, due * m);
            };
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceOtherIncome : WebService
    {
        static MoneyBill B = new MoneyBill("其他收款单", "收款单编号", "收款日期", "QTSK", MoneyBill.Books("其他收款单", 8, 1, 6, -1, 0, 0));
        [WebMethod] public DataSet GetIncomeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewIncomeID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool IncomeIDExist(string UserInfoString, string IncomeID, ref string ErrorMessage) { return B.Exist(UserInfoString, IncomeID, ref ErrorMessage); }
        [WebMethod] public bool DeleteIncome(string UserInfoString, string IncomeID, ref string ErrorMessage) { return B.Delete(UserInfoString, IncomeID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertIncome(string UserInfoString, string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory,
            decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateIncome(string UserInfoString, string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory,
            decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceOtherPayout : WebService
    {
        static MoneyBill B = new MoneyBill("其他付款单", "付款单编号", "付款日期", "QTFK", MoneyBill.Books("其他付款单", 8, -1, 6, -1, 0, 0));
        [WebMethod] public DataSet GetPayoutList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewPayoutID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool PayoutIDExist(string UserInfoString, string PayoutID, ref string ErrorMessage) { return B.Exist(UserInfoString, PayoutID, ref ErrorMessage); }
        [WebMethod] public bool DeletePayout(string UserInfoString, string PayoutID, ref string ErrorMessage) { return B.Delete(UserInfoString, PayoutID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertPayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory,
            decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdatePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory,
            decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }
    }

    // A receipt from a customer lowers what it owes.
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceReceivableIncome : WebService
    {
        static MoneyBill B = new MoneyBill("应收账款收款单", "应收账款收款单编号", "收款日期", "YSSK", MoneyBill.Books("应收账款收款单", 5, 1, 3, 2, -1, 0));
        [WebMethod] public DataSet GetReceivableIncomeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewReceivableIncomeID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool ReceivableIncomeIDExist(string UserInfoString, string IncomeID, ref string ErrorMessage) { return B.Exist(UserInfoString, IncomeID, ref ErrorMessage); }
        [WebMethod]
        public bool DeleteReceivableIncome(string UserInfoString, string IncomeID, string Buyer, decimal Money, string Account, ref string ErrorMessage)
        { return B.Delete(UserInfoString, IncomeID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertReceivableIncomeBaseInfo(string UserInfoString, string IncomeID, DateTime IncomeDate, string Buyer, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, IncomeID, IncomeDate, Buyer, Money, Abstract, Account, Staff); }
        [WebMethod]
        public bool UpdateReceivableIncomeBaseInfo(string UserInfoString, string IncomeID, DateTime IncomeDate, string Buyer, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, IncomeID, IncomeDate, Buyer, Money, Abstract, Account, Staff); }

        // What a customer owes: its opening receivable plus the ledger.
        [WebMethod]
        public decimal GetReceivableIncomeBalance(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? 0 : db.Sum("SELECT IFNULL((SELECT 应收账款初始化余额 FROM 往来单位基本信息 WHERE 往来单位名称 = @0), 0) + IFNULL((SELECT SUM(应收增加) FROM 往来账明细 WHERE 往来单位名称 = @0), 0)", BargainerName);
        }

        // The customers' books of the range: opening row 流水号 0, then the ledger rows (WebServiceReport.ReceivableIncomeBook).
        [WebMethod]
        public DataSet GetReceivableIncomeBook(string UserInfoString, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage)
        {
            return WebServiceReport.ReceivableIncomeBook(UserInfoString, BeginDate, EndDate, ref ErrorMessage);
        }

        [WebMethod]
        public DataSet GetReceivableIncomeBalanceList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 往来单位名称 AS 顾客, 应收账款初始化余额 + IFNULL((SELECT SUM(应收增加) FROM 往来账明细 l WHERE l.往来单位名称 = b.往来单位名称), 0) AS 余额, 联系电话, 邮政地址 FROM 往来单位基本信息 b WHERE 是否为顾客 = '是' AND 有效 = '是' ORDER BY b.rowid");
        }
    }

    // A payment to a vendor lowers what is owed to it.
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceDuePayout : WebService
    {
        static MoneyBill B = new MoneyBill("应付账款付款单", "应付账款付款单编号", "付款日期", "YFFK", MoneyBill.Books("应付账款付款单", 5, -1, 3, 2, 0, -1));
        [WebMethod] public DataSet GetDuePayoutList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewDuePayoutID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool DuePayoutIDExist(string UserInfoString, string PayoutID, ref string ErrorMessage) { return B.Exist(UserInfoString, PayoutID, ref ErrorMessage); }
        [WebMethod] public bool DeleteDuePayout(string UserInfoString, string PayoutID, ref string ErrorMessage) { return B.Delete(UserInfoString, PayoutID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertDuePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, PayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff); }
        [WebMethod]
        public bool UpdateDuePayout(string UserInfoString, string PayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, PayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff); }

        [WebMethod]
        public DataSet GetDuePayoutBalanceList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 往来单位名称 AS 供货商简称, 应付账款初始化余额 + IFNULL((SELECT SUM(应付增加) FROM 往来账明细 l WHERE l.往来单位名称 = b.往来单位名称), 0) AS 余额, 联系电话, 邮政地址 FROM 往来单位基本信息 b WHERE 是否为供货商 = '是' AND 有效 = '是' ORDER BY b.rowid");
        }
    }

    // Borrowed money is owed to the creditor (应付), lent money is owed by the debtor (应收).
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceBorrowMoney : WebService
    {
        static MoneyBill B = new MoneyBill("借入资金单", "借入资金单编号", "借款日期", "JRZJ", MoneyBill.Books("借入资金单", 5, 1, 3, 2, 0, 1));
        [WebMethod] public DataSet GetBorrowMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewBorrowMoneyID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool BorrowMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod] public bool DeleteBorrowMoney(string UserInfoString, string ID, ref string ErrorMessage) { return B.Delete(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceReturnBorrowMoney : WebService
    {
        static MoneyBill B = new MoneyBill("借入资金归还单", "借入资金归还单编号", "归还日期", "JRHC", MoneyBill.Books("借入资金归还单", 5, -1, 3, 2, 0, -1));
        [WebMethod] public DataSet GetReturnBorrowMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewReturnBorrowMoneyID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool ReturnBorrowMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod] public bool DeleteReturnBorrowMoney(string UserInfoString, string ID, ref string ErrorMessage) { return B.Delete(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertReturnBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateReturnBorrowMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceLoanMoney : WebService
    {
        static MoneyBill B = new MoneyBill("借出资金单", "借出资金单编号", "借款日期", "JCZJ", MoneyBill.Books("借出资金单", 5, -1, 3, 2, 1, 0));
        [WebMethod] public DataSet GetLoanMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewLoanMoneyID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool LoanMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod] public bool DeleteLoanMoney(string UserInfoString, string ID, ref string ErrorMessage) { return B.Delete(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceReturnLoanMoney : WebService
    {
        static MoneyBill B = new MoneyBill("借出资金归还单", "借出资金归还单编号", "归还日期", "JCHR", MoneyBill.Books("借出资金归还单", 5, 1, 3, 2, -1, 0));
        [WebMethod] public DataSet GetReturnLoanMoneyList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewReturnLoanMoneyID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool ReturnLoanMoneyIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool DeleteReturnLoanMoney(string UserInfoString, string ID, decimal Money, string Account, ref string ErrorMessage)
        { return B.Delete(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertReturnLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateReturnLoanMoneyBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, Bargainer, Money, Abstract, Account, Staff, Memo); }
    }

    // A transfer takes the money out of 转出账户 and into 转入账户.
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceVirement : WebService
    {
        static MoneyBill B = new MoneyBill("转账单", "转账单编号", "转账日期", "ZZ", (db, v) =>
        {
            decimal m = Convert.ToDecimal(v[4]);
            db.BookAccount("转账单", v[0].ToString(), Convert.ToDateTime(v[1]), v[2].ToString(), 0, m);
            db.BookAccount("转账单", v[0].ToString(), Convert.ToDateTime(v[1]), v[3].ToString(), m, 0);
        });
        [WebMethod] public DataSet GetVirementList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewVirementID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool VirementIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod] public bool DeleteVirement(string UserInfoString, string ID, ref string ErrorMessage) { return B.Delete(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool InsertVirementBaseInfo(string UserInfoString, string ID, DateTime Date, string OutAccount, string InAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, OutAccount, InAccount, Money, Abstract, Staff, Memo); }
        [WebMethod]
        public bool UpdateVirementBaseInfo(string UserInfoString, string ID, DateTime Date, string OutAccount, string InAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, OutAccount, InAccount, Money, Abstract, Staff, Memo); }
    }

    // A prepaid payout (摊销付款单) leaves its account once; its plan (摊销付款计划) spreads the expense over the periods
    // and moves no money.
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceAmortize : WebService
    {
        static MoneyBill B = new MoneyBill("摊销付款单", "摊销付款单编号", "付款日期", "TXFK", MoneyBill.Books("摊销付款单", 7, -1, 5, -1, 0, 0));
        const string Plan = "摊销付款计划";
        [WebMethod] public DataSet GetAmortizeList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage) { return B.List(UserInfoString, FromDate, BeforeDate, ref ErrorMessage); }
        [WebMethod] public string NewAmortizeID(string UserInfoString, ref string ErrorMessage) { return B.NewID(UserInfoString, ref ErrorMessage); }
        [WebMethod] public bool AmortizeIDExist(string UserInfoString, string ID, ref string ErrorMessage) { return B.Exist(UserInfoString, ID, ref ErrorMessage); }
        [WebMethod]
        public bool DeleteAmortize(string UserInfoString, string ID, ref string ErrorMessage)
        {
            if (!B.Delete(UserInfoString, ID, ref ErrorMessage))
                return false;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                db.Execute("DELETE FROM " + Plan + " WHERE 摊销付款单编号 = @0", ID);
            return true;
        }
        [WebMethod]
        public bool InsertAmortizeBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money,
            string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, false, ref ErrorMessage, ID, Date, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }
        [WebMethod]
        public bool UpdateAmortizeBaseInfo(string UserInfoString, string ID, DateTime Date, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money,
            string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        { return B.Save(UserInfoString, true, ref ErrorMessage, ID, Date, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo); }

        // The bills of the range with their plan rows (one row per plan row, the bill's columns first).
        [WebMethod]
        public DataSet GetAmortizeAllDataList(string UserInfoString, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT a.*, p.付款单编号, p.付款日期 AS 摊销日期, p.付款金额 AS 摊销金额 FROM 摊销付款单 a LEFT JOIN " + Plan +
                " p ON p.摊销付款单编号 = a.摊销付款单编号 WHERE date(a.付款日期) >= date(@0) AND date(a.付款日期) <= date(@1) ORDER BY a.付款日期, a.rowid, p.付款日期", FromDate, BeforeDate);
        }

        [WebMethod]
        public DataSet GetAmortizeDetailList(string UserInfoString, string AmortizeID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM " + Plan + " WHERE 摊销付款单编号 = @0 ORDER BY 付款日期, 付款单编号", AmortizeID);
        }

        // PayID "" gets a new number, handed back.
        [WebMethod]
        public bool InsertAmortizeDetail(string UserInfoString, string AmortizeID, ref string PayID, DateTime Date, string Bargainer, string BusinessType, string PayoutCategory,
            string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (PayID == "")
                    PayID = MoneyBill.NewID(db, Plan, "付款单编号", "TXMX");
                return db.Execute("INSERT INTO " + Plan + " VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12)",
                    db.User.UserID, AmortizeID, PayID, Date, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateAmortizeDetail(string UserInfoString, string PayID, DateTime Date, string Bargainer, string BusinessType, string PayoutCategory,
            string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE " + Plan + " SET 付款日期 = @1, 业务分类 = @2, 收款单位 = @3, 支出分类 = @4, 核算类别 = @5, 付款金额 = @6, 摘要 = @7, 支出账户 = @8, 经手人 = @9, 备注 = @10 WHERE 付款单编号 = @0",
                    PayID, Date, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo) > 0 || ServiceStaff.Fail(ref ErrorMessage, "付款单编号“" + PayID + "”不存在。\n"));
        }

        [WebMethod]
        public bool DeleteAmortizeDetail(string UserInfoString, string PayID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("DELETE FROM " + Plan + " WHERE 付款单编号 = @0", PayID) > 0 || ServiceStaff.Fail(ref ErrorMessage, "付款单编号“" + PayID + "”不存在。\n"));
        }

        // Replaces the plan by Monthes monthly rows from BeginDate; the cents left over go to the last row.
        [WebMethod]
        public bool AutoInsertPlan(string UserInfoString, string AmortizeID, DateTime BeginDate, decimal Monthes, string Bargainer, string Account,
            string PayoutCategory, string SummaryCategory, decimal Money, string staff, ref string ErrorMessage)
        {
            int n = (int)Monthes;
            if (n < 1)
                return ServiceStaff.Fail(ref ErrorMessage, "摊销期数必须大于0。\n");
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM " + Plan + " WHERE 摊销付款单编号 = @0", AmortizeID);
                decimal part = Math.Round(Money / n, 2);
                for (int i = 0; i < n; i++)
                    db.Execute("INSERT INTO " + Plan + " VALUES (@0, @1, @2, @3, '摊销', @4, @5, @6, @7, @8, @9, @10, '')", db.User.UserID, AmortizeID,
                        MoneyBill.NewID(db, Plan, "付款单编号", "TXMX"), BeginDate.AddMonths(i), Bargainer, PayoutCategory, SummaryCategory,
                        i < n - 1 ? part : Money - part * (n - 1), "摊销第" + (i + 1) + "期", Account, staff);
                return true;
            }
        }
    }
}
