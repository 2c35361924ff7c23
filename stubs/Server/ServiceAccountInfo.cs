// Stand-in server (stubs/Server): ServiceAccountInfo.asmx, money accounts (资金账户信息), banks (金融机构信息),
// income and payout categories (收入分类信息, 支出分类信息) and their summary categories (核算类别信息).
// An account's 当前余额 is its 开户余额 plus what bills booked into 资金账户明细 (ServerDb.BookAccount).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceAccountInfo : WebService
    {
        const string AccountColumns = "用户编号, 账户名称, 资金账户全称, 开户日期, 开户余额, 开户行, 账号, 联系人, 联系电话, 说明, 有效";
        const string Balance = "CAST(开户余额 + IFNULL((SELECT SUM(收入 - 支出) FROM 资金账户明细 d WHERE d.资金账户 = 资金账户信息.账户名称), 0) AS REAL)";

        // State: 是 (in use), 否 (deleted) or % (all).
        [WebMethod]
        public DataSet GetAccountList(string UserInfoString, string State, ref string ErrorMessage)
        {
            return Query(UserInfoString, ref ErrorMessage, "SELECT " + AccountColumns + ", " + Balance + " AS 当前余额 FROM 资金账户信息 WHERE 有效 LIKE @0 ORDER BY rowid", State);
        }

        [WebMethod]
        public bool InsertAccountInfo(string UserInfoString, string ShortName, string FullName, DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account,
            string LinkMan, string TelNo, string Memo, decimal CurrentBalance, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (State(db, ShortName) != "")
                    return ServiceStaff.Fail(ref ErrorMessage, "账户名称“" + ShortName + "”已经存在。\n");
                // CurrentBalance is not stored; the balance that is shown is always worked out by
                // Balance from 开户余额 and the rows of 资金账户明细.
                return db.Execute("INSERT INTO 资金账户信息 (" + AccountColumns + ") VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, '是')",
                    db.User.UserID, ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account, LinkMan, TelNo, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateAccountInfo(string UserInfoString, string ShortName, string FullName, DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account,
            string LinkMan, string TelNo, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE 资金账户信息 SET 资金账户全称 = @1, 开户日期 = @2, 开户余额 = @3, 开户行 = @4, 账号 = @5, 联系人 = @6, 联系电话 = @7, 说明 = @8 WHERE 账户名称 = @0",
                    ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account, LinkMan, TelNo, Memo) > 0 || ServiceStaff.Fail(ref ErrorMessage, "资金账户“" + ShortName + "”不存在。\n"));
        }

        [WebMethod]
        public bool DeleteAccountInfo(string UserInfoString, string AccountName, ref string ErrorMessage)
        {
            return Execute(UserInfoString, ref ErrorMessage, "资金账户“" + AccountName + "”不存在。\n", "UPDATE 资金账户信息 SET 有效 = '否' WHERE 账户名称 = @0", AccountName);
        }

        [WebMethod]
        public bool ActiveAccount(string UserInfoString, string AccountName, ref string ErrorMessage)
        {
            return Execute(UserInfoString, ref ErrorMessage, "资金账户“" + AccountName + "”不存在。\n", "UPDATE 资金账户信息 SET 有效 = '是' WHERE 账户名称 = @0", AccountName);
        }

        // 有效 when in use, 无效 when deleted, "" when unknown.
        [WebMethod]
        public string AccountNameState(string UserInfoString, string AccountName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? "" : State(db, AccountName);
        }

        static string State(ServerDb db, string AccountName)
        {
            object valid = db.Scalar("SELECT 有效 FROM 资金账户信息 WHERE UPPER(TRIM(账户名称)) = UPPER(TRIM(@0))", AccountName);
            return valid == null ? "" : valid.ToString() == "是" ? "有效" : "无效";
        }

        // An account that still holds money may not be deleted.
        [WebMethod]
        public bool AccountUsing(string UserInfoString, string AccountName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || Convert.ToDouble(db.Scalar("SELECT " + Balance + " FROM 资金账户信息 WHERE 账户名称 = @0", AccountName) ?? 0.0) != 0;
        }

        [WebMethod]
        public DataSet GetMoneyAccountBalanceList(string UserInfoString, ref string ErrorMessage)
        {
            return Query(UserInfoString, ref ErrorMessage, "SELECT 账户名称, " + Balance + " AS 余额 FROM 资金账户信息 WHERE 有效 = '是' ORDER BY rowid");
        }

        [WebMethod]
        public DataSet GetSummaryCategoryList(string UserInfoString, ref string ErrorMessage)
        {
            return Query(UserInfoString, ref ErrorMessage, "SELECT 类型, 核算类别, 说明 FROM 核算类别信息 ORDER BY rowid");
        }

        [WebMethod]
        public DataSet GetBankList(string UserInfoString, ref string ErrorMessage)
        {
            return Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, 金融机构名称, 说明 FROM 金融机构信息 ORDER BY rowid");
        }

        [WebMethod]
        public bool InsertBank(string UserInfoString, string BankName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Scalar("SELECT 1 FROM 金融机构信息 WHERE 金融机构名称 = @0", BankName) == null
                    ? db.Execute("INSERT INTO 金融机构信息 (用户编号, 金融机构名称, 说明) VALUES (@0, @1, @2)", db.User.UserID, BankName, Memo) > 0
                    : ServiceStaff.Fail(ref ErrorMessage, "金融机构“" + BankName + "”已经存在。\n"));
        }

        [WebMethod]
        public bool UpdateBank(string UserInfoString, string OldBankName, string BankName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (OldBankName != BankName && db.Scalar("SELECT 1 FROM 金融机构信息 WHERE 金融机构名称 = @0", BankName) != null)
                    return ServiceStaff.Fail(ref ErrorMessage, "金融机构“" + BankName + "”已经存在。\n");
                db.Execute("UPDATE 资金账户信息 SET 开户行 = @1 WHERE 开户行 = @0", OldBankName, BankName);
                return db.Execute("UPDATE 金融机构信息 SET 金融机构名称 = @1, 说明 = @2 WHERE 金融机构名称 = @0", OldBankName, BankName, Memo) > 0
                    || ServiceStaff.Fail(ref ErrorMessage, "金融机构“" + OldBankName + "”不存在。\n");
            }
        }

        [WebMethod]
        public bool DeleteBank(string UserInfoString, string BankName, ref string ErrorMessage)
        {
            return Execute(UserInfoString, ref ErrorMessage, "金融机构“" + BankName + "”不存在。\n", "DELETE FROM 金融机构信息 WHERE 金融机构名称 = @0", BankName);
        }

        // Category: 收入 or 支出, the table 收入分类信息 or 支出分类信息 with its name column 收入分类 or 支出分类.
        [WebMethod]
        public DataSet GetCategoryList(string UserInfoString, string Category, ref string ErrorMessage)
        {
            return Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, " + Name(Category) + ", 核算类别, 状态, 说明 FROM " + Table(Category) + " ORDER BY rowid");
        }

        [WebMethod]
        public bool InsertCategory(string UserInfoString, string Category, string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Scalar("SELECT 1 FROM " + Table(Category) + " WHERE " + this.Name(Category) + " = @0", Name) == null
                    ? db.Execute("INSERT INTO " + Table(Category) + " (用户编号, " + this.Name(Category) + ", 核算类别, 状态, 说明) VALUES (@0, @1, @2, @3, @4)", db.User.UserID, Name, SummaryCategory, Status, Memo) > 0
                    : ServiceStaff.Fail(ref ErrorMessage, Category + "分类“" + Name + "”已经存在。\n"));
        }

        [WebMethod]
        public bool UpdateCategory(string UserInfoString, string Category, string Name, string SummaryCategory, string Status, string Memo, ref string ErrorMessage)
        {
            return Execute(UserInfoString, ref ErrorMessage, Category + "分类“" + Name + "”不存在。\n",
                "UPDATE " + Table(Category) + " SET 核算类别 = @1, 状态 = @2, 说明 = @3 WHERE " + this.Name(Category) + " = @0", Name, SummaryCategory, Status, Memo);
        }

        [WebMethod]
        public bool DeleteCategory(string UserInfoString, string Category, string Name, ref string ErrorMessage)
        {
            return Execute(UserInfoString, ref ErrorMessage, Category + "分类“" + Name + "”不存在。\n", "DELETE FROM " + Table(Category) + " WHERE " + this.Name(Category) + " = @0", Name);
        }

        // Whether a bill (any other table with a 收入分类/支出分类 column) names it.
        [WebMethod]
        public bool CategoryUsing(string UserInfoString, string Category, string Name, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || ServiceWarehouse.Used(db, Table(Category), this.Name(Category), "", Name);
        }

        string Table(string Category)
        {
            return Category == "收入" ? "收入分类信息" : "支出分类信息";
        }

        string Name(string Category)
        {
            return Category == "收入" ? "收入分类" : "支出分类";
        }

        DataSet Query(string UserInfoString, ref string ErrorMessage, string sql, params object[] args)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, sql, args);
        }

        bool Execute(string UserInfoString, ref string ErrorMessage, string NotFound, string sql, params object[] args)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute(sql, args) > 0 || ServiceStaff.Fail(ref ErrorMessage, NotFound));
        }
    }
}
