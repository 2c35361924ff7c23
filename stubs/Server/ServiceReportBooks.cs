// Stand-in server (stubs/Server): WebServiceReport.asmx, the money books and summaries: income and payout bills
// (其他收款单, 其他付款单, 摊销付款单), the ledgers 资金账户明细 and 往来账明细, goods still borrowed or lent.
// Dates run from StartDate up to EndDate, which the screens pass as the day after the last.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        const string InRange = "date({0}) >= date(@0) AND date({0}) < date(@1)";

        // Kind 收入: the 其他收款单 of the range; 支出: the 其他付款单 and 摊销付款单. One row a bill:
        // 日期, 单据编号, 业务分类, 资金账户, 往来单位, 分类, 核算类别, 金额, 摘要, 经手人.
        [WebMethod]
        public DataSet GetIncomePayoutList(string UserInfoString, string Kind, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            string sql = Kind == "收入"
                ? Bills("其他收款单", "收款单编号", "收款日期", "收款账户", "交款单位", "收入分类", "收款金额")
                : Bills("其他付款单", "付款单编号", "付款日期", "支出账户", "收款单位", "支出分类", "付款金额") + " UNION ALL " +
                  Bills("摊销付款单", "摊销付款单编号", "付款日期", "支出账户", "收款单位", "支出分类", "付款金额");
            return Report(UserInfoString, ref ErrorMessage, sql + " ORDER BY 日期, 单据编号", StartDate, EndDate);
        }

        static string Bills(string table, string id, string date, string account, string bargainer, string category, string money)
        {
            return "SELECT " + date + " AS 日期, " + id + " AS 单据编号, '" + table + "' AS 业务分类, ifnull(" + account + ", '') AS 资金账户, ifnull(" + bargainer + ", '') AS 往来单位, " +
                "ifnull(" + category + ", '') AS 分类, ifnull(核算类别, '') AS 核算类别, CAST(" + money + " AS REAL) AS 金额, ifnull(摘要, '') AS 摘要, ifnull(经手人, '') AS 经手人 FROM " + table +
                " WHERE " + string.Format(InRange, date);
        }

        // 资金收支汇总: what came into and went out of the accounts in the range, per kind of bill; transfers
        // between the accounts (转账单) are left out, they are neither.
        [WebMethod]
        public DataSet GetIncomePayoutSummary(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 单据类型 AS 业务分类, COUNT(*) AS 笔数, CAST(SUM(收入) AS REAL) AS 收入金额, CAST(SUM(支出) AS REAL) AS 支出金额, " +
                "CAST(SUM(收入 - 支出) AS REAL) AS 净额 FROM 资金账户明细 WHERE 单据类型 <> '转账单' AND " + string.Format(InRange, "日期") + " GROUP BY 单据类型 ORDER BY 单据类型", StartDate, EndDate);
        }

        // 各账户资金汇总: each account's opening balance, what came in and went out, and its balance now.
        [WebMethod]
        public DataSet GetAccountBalanceSummary(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT a.账户名称, ifnull(a.资金账户全称, '') AS 资金账户全称, CAST(a.开户余额 AS REAL) AS 开户余额, CAST(ifnull(SUM(d.收入), 0) AS REAL) AS 收入合计, " +
                "CAST(ifnull(SUM(d.支出), 0) AS REAL) AS 支出合计, CAST(a.开户余额 + ifnull(SUM(d.收入 - d.支出), 0) AS REAL) AS 当前余额 FROM 资金账户信息 a " +
                "LEFT JOIN 资金账户明细 d ON d.资金账户 = a.账户名称 GROUP BY a.账户名称 ORDER BY a.rowid");
        }

        // 债务汇总: per bargainer what it owes us (应收余额) and what we owe it (应付余额: 应付账款 and money dealings),
        // from the opening books and 往来账明细; bargainers with neither are left out.
        [WebMethod]
        public DataSet GetDebtSummary(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT * FROM (SELECT b.往来单位名称, ifnull(b.联系电话, '') AS 联系电话, " +
                "CAST(ifnull(b.应收账款初始化余额, 0) + ifnull(l.应收, 0) AS REAL) AS 应收余额, CAST(ifnull(b.应付账款初始化余额, 0) + ifnull(b.资金往来初始化余额, 0) + ifnull(l.应付, 0) AS REAL) AS 应付余额 " +
                "FROM 往来单位基本信息 b LEFT JOIN (SELECT 往来单位名称, SUM(应收增加) AS 应收, SUM(应付增加) AS 应付 FROM 往来账明细 GROUP BY 往来单位名称) l ON l.往来单位名称 = b.往来单位名称 " +
                "ORDER BY b.rowid) WHERE 应收余额 <> 0 OR 应付余额 <> 0");
        }

        // 资金账户明细账: one account's opening balance at StartDate, then its ledger rows with the balance after each.
        [WebMethod]
        public DataSet GetMoneyAccountBook(string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Book(UserInfoString, ref ErrorMessage, "SELECT ifnull((SELECT 开户余额 FROM 资金账户信息 WHERE 账户名称 = @2), 0) + ifnull((SELECT SUM(收入 - 支出) FROM 资金账户明细 WHERE 资金账户 = @2 AND date(日期) < date(@0)), 0)",
                "SELECT 日期, 单据类型 AS 业务分类, 单据编号, 收入, 支出 FROM 资金账户明细 WHERE 资金账户 = @2 AND " + string.Format(InRange, "日期") + " ORDER BY 日期, rowid", StartDate, EndDate, Account);
        }

        // 资金往来明细账: the money borrowed from and lent to one bargainer: what we owe it at StartDate (资金往来初始化余额
        // and the bills before), then each 借入/还出/借出/还入 bill: 收入 the money it gave us, 支出 what we gave it.
        const string MoneyDealings = "单据类型 IN ('借入资金单', '借入资金归还单', '借出资金单', '借出资金归还单')";

        [WebMethod]
        public DataSet GetMoneyBLBook(string UserInfoString, string Bargainer, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Book(UserInfoString, ref ErrorMessage, "SELECT ifnull((SELECT 资金往来初始化余额 FROM 往来单位基本信息 WHERE 往来单位名称 = @2), 0) + ifnull((SELECT SUM(应付增加 - 应收增加) FROM 往来账明细 " +
                "WHERE 往来单位名称 = @2 AND " + MoneyDealings + " AND date(日期) < date(@0)), 0)",
                "SELECT 日期, 单据类型 AS 业务分类, 单据编号, MAX(应付增加 - 应收增加, 0) AS 收入, MAX(应收增加 - 应付增加, 0) AS 支出 FROM 往来账明细 WHERE 往来单位名称 = @2 AND " + MoneyDealings +
                " AND " + string.Format(InRange, "日期") + " ORDER BY 日期, rowid", StartDate, EndDate, Bargainer);
        }

        // A book: the row 期初余额 (opening from the first query), then the rows of the second with 余额 = the balance after each.
        static DataSet Book(string UserInfoString, ref string ErrorMessage, string opening, string rows, params object[] args)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                decimal balance = db.Sum(opening, args);
                DataSet DS = new DataSet();
                DataTable T = DS.Tables.Add("Table");
                T.Columns.Add("日期", typeof(DateTime)); T.Columns.Add("业务分类"); T.Columns.Add("单据编号");
                T.Columns.Add("收入", typeof(decimal)); T.Columns.Add("支出", typeof(decimal)); T.Columns.Add("余额", typeof(decimal));
                T.Rows.Add(args[0], "期初余额", "", 0m, 0m, balance);
                foreach (DataRow r in db.Query(rows, args).Tables[0].Rows)
                {
                    balance += Convert.ToDecimal(r["收入"]) - Convert.ToDecimal(r["支出"]);
                    T.Rows.Add(r["日期"], r["业务分类"], r["单据编号"], Convert.ToDecimal(r["收入"]), Convert.ToDecimal(r["支出"]), balance);
                }
                return DS;
            }
        }

        // 应收款明细账 (ServiceReceivableIncome.GetReceivableIncomeBook, EndDate the last day): per customer the row 流水号 0
        // 应收账款初始化 with what it owed at BeginDate, then its 往来账明细 rows numbered from 1 (应收金额 up, 收款金额 down),
        // 余额 what it owes after each.
        internal static DataSet ReceivableIncomeBook(string UserInfoString, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet DS = new DataSet();
                DataTable T = DS.Tables.Add("Table");
                T.Columns.Add("流水号", typeof(int)); T.Columns.Add("顾客"); T.Columns.Add("日期", typeof(DateTime)); T.Columns.Add("业务分类"); T.Columns.Add("单据编号");
                T.Columns.Add("应收金额", typeof(decimal)); T.Columns.Add("收款金额", typeof(decimal)); T.Columns.Add("余额", typeof(decimal));
                DataTable rows = db.Query("SELECT 往来单位名称, 日期, 单据类型, 单据编号, 应收增加 FROM 往来账明细 WHERE 应收增加 <> 0 AND date(日期) >= date(@0) AND date(日期) <= date(@1) ORDER BY 日期, rowid", BeginDate, EndDate).Tables[0];
                foreach (DataRow b in db.Query("SELECT b.往来单位名称, ifnull(b.应收账款初始化余额, 0) + ifnull((SELECT SUM(应收增加) FROM 往来账明细 l WHERE l.往来单位名称 = b.往来单位名称 AND date(l.日期) < date(@0)), 0) AS 期初 " +
                    "FROM 往来单位基本信息 b ORDER BY b.往来单位名称", BeginDate).Tables[0].Rows)
                {
                    string name = b["往来单位名称"].ToString();
                    decimal balance = Convert.ToDecimal(b["期初"]);
                    DataRow[] mine = rows.Select("往来单位名称 = '" + name.Replace("'", "''") + "'");
                    if (balance == 0 && mine.Length == 0)
                        continue;
                    T.Rows.Add(0, name, BeginDate, "应收账款初始化", "", 0m, 0m, balance);
                    for (int i = 0; i < mine.Length; i++)
                    {
                        decimal m = Convert.ToDecimal(mine[i]["应收增加"]);
                        balance += m;
                        T.Rows.Add(i + 1, name, mine[i]["日期"], mine[i]["单据类型"], mine[i]["单据编号"], Math.Max(m, 0), Math.Max(-m, 0), balance);
                    }
                }
                return DS;
            }
        }

        // 资金收入明细表: each sum that came into an account (one, or 全部账户) in the range; transfers left out.
        [WebMethod]
        public DataSet GetIncomeDetailList(string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 日期, 单据类型 AS 业务分类, 单据编号, 资金账户, CAST(收入 AS REAL) AS 收入金额 FROM 资金账户明细 WHERE 收入 <> 0 AND 单据类型 <> '转账单' AND " +
                string.Format(InRange, "日期") + " AND (@2 = '全部账户' OR 资金账户 = @2) ORDER BY 日期, rowid", StartDate, EndDate, Account);
        }

        // Goods still out with one bargainer: Kind 借入 what we borrowed from it and not returned, 借出 what we lent it;
        // 商品内码, 商品名称, 计量单位, 数量余额.
        [WebMethod]
        public DataSet GetMerchandiseBLBalanceList(string UserInfoString, string Kind, string Bargainer, ref string ErrorMessage)
        {
            if (Kind != "借入" && Kind != "借出")
            {
                ErrorMessage = "单据类型“" + Kind + "”无效。\n";
                return new DataSet();
            }
            string back = Kind == "借入" ? "还出" : "还入";
            return Report(UserInfoString, ref ErrorMessage, "SELECT 商品内码, MAX(商品名称) AS 商品名称, MAX(计量单位) AS 计量单位, CAST(SUM(q) AS REAL) AS 数量余额 FROM (" +
                GoodsOut(Kind, 1) + " UNION ALL " + GoodsOut(back, -1) + ") GROUP BY 商品内码 HAVING SUM(q) <> 0 ORDER BY 商品名称", Bargainer);
        }

        static string GoodsOut(string Kind, int sign)
        {
            return "SELECT d.商品内码, d.商品名称, d.计量单位, " + sign + " * d." + Kind + "数量 AS q FROM " + Kind + "单详细信息 d JOIN " + Kind + "单基本信息 h ON h." + Kind + "单编号 = d." + Kind + "单编号 WHERE h.债务人 = @0";
        }
    }
}
