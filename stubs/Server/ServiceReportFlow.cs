// Stand-in server (stubs/Server): WebServiceReport.asmx, the money-flow reports: 经营状况流水账, 现金流汇总表, 净利润汇总表,
// 资金账户汇总/明细, 收入支出流水账, 库存账明细表 and 应收应付汇总/明细/对账单, computed from the ledgers every bill books
// (商品出入库明细, 往来账明细, 资金账户明细) and from the bills; plus the bills these reports drill to, by number.
// Report dates run from StartDate up to EndDate, which the screens pass as the day after the last (exclusive).
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        const string FlowRange = "date(m.日期) >= date(@0) AND date(m.日期) < date(@1)";

        // The business type the flow reports show for a ledger row (the drill-through picks the bill by it).
        const string FlowType = "CASE m.单据类型 " +
            "WHEN '销售单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '销售退货' ELSE '销售' END FROM 销售单基本信息 WHERE 销售单编号 = m.单据编号) " +
            "WHEN '进货单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '进货退货' ELSE '进货' END FROM 进货单基本信息 WHERE 进货单编号 = m.单据编号) " +
            "WHEN 'POS销售单' THEN (SELECT CASE WHEN 业务类型 LIKE '%退%' THEN 'POS退货' ELSE 'POS销售' END FROM POS销售单基本信息 WHERE 销售单编号 = m.单据编号) " +
            "WHEN '库存商品盈亏' THEN '商品盈亏' WHEN '应收账款收款单' THEN '收应收款' WHEN '应付账款付款单' THEN '付应付款' " +
            "WHEN '借入资金单' THEN '资金借入' WHEN '借入资金归还单' THEN '资金还出' WHEN '借出资金单' THEN '资金借出' WHEN '借出资金归还单' THEN '资金还入' " +
            "WHEN '转账单' THEN '资金转账' WHEN '其他收款单' THEN '一般收款' WHEN '其他付款单' THEN '一般付款' WHEN '摊销付款单' THEN '摊销付款' " +
            "ELSE m.单据类型 END";

        // The bargainer and abstract of a money bill.
        const string MoneyParty = "CASE m.单据类型 WHEN '其他收款单' THEN (SELECT 交款单位 FROM 其他收款单 WHERE 收款单编号 = m.单据编号) " +
            "WHEN '其他付款单' THEN (SELECT 收款单位 FROM 其他付款单 WHERE 付款单编号 = m.单据编号) WHEN '摊销付款单' THEN (SELECT 收款单位 FROM 摊销付款单 WHERE 摊销付款单编号 = m.单据编号) " +
            "WHEN '转账单' THEN (SELECT CASE WHEN m.收入 > 0 THEN 转出账户 ELSE 转入账户 END FROM 转账单 WHERE 转账单编号 = m.单据编号) " +
            "ELSE ifnull((SELECT MAX(往来单位名称) FROM 往来账明细 b WHERE b.单据类型 = m.单据类型 AND b.单据编号 = m.单据编号), '') END";
        const string MoneyCategory = "CASE m.单据类型 WHEN '其他收款单' THEN (SELECT 收入分类 FROM 其他收款单 WHERE 收款单编号 = m.单据编号) " +
            "WHEN '其他付款单' THEN (SELECT 支出分类 FROM 其他付款单 WHERE 付款单编号 = m.单据编号) WHEN '摊销付款单' THEN (SELECT 支出分类 FROM 摊销付款单 WHERE 摊销付款单编号 = m.单据编号) ELSE '' END";

        // The labels of 现金流汇总表 (and its 收入支出流水账) for a row of 资金账户明细.
        const string CashFlowType = "CASE m.单据类型 " +
            "WHEN '销售单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '销售退货' ELSE '销售' END FROM 销售单基本信息 WHERE 销售单编号 = m.单据编号) " +
            "WHEN '进货单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '进货退货' ELSE '进货' END FROM 进货单基本信息 WHERE 进货单编号 = m.单据编号) " +
            "WHEN 'POS销售单' THEN (SELECT CASE WHEN 业务类型 LIKE '%退%' THEN 'POS销售退货' ELSE 'POS销售' END FROM POS销售单基本信息 WHERE 销售单编号 = m.单据编号) " +
            "WHEN '应收账款收款单' THEN '收未收售货款' WHEN '应付账款付款单' THEN '付未付进货款' WHEN '其他收款单' THEN '收款' WHEN '其他付款单' THEN '付款' " +
            "WHEN '摊销付款单' THEN '付摊销付款' WHEN '借入资金单' THEN '借入资金' WHEN '借入资金归还单' THEN '还出资金' WHEN '借出资金单' THEN '借出资金' " +
            "WHEN '借出资金归还单' THEN '还入资金' WHEN '转账单' THEN CASE WHEN m.收入 > 0 THEN '转账收款' ELSE '转账付款' END ELSE m.单据类型 END";

        // The labels of 资金账户明细表 for a row of 资金账户明细.
        const string AccountFlowType = "CASE m.单据类型 " +
            "WHEN '销售单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '收货款 - 销售收入 - 退货' ELSE '收货款 - 销售收入' END FROM 销售单基本信息 WHERE 销售单编号 = m.单据编号) " +
            "WHEN '进货单基本信息' THEN (SELECT CASE 业务类型 WHEN '退货' THEN '付货款 - 进货货款 - 退货' ELSE '付货款 - 进货货款' END FROM 进货单基本信息 WHERE 进货单编号 = m.单据编号) " +
            "WHEN 'POS销售单' THEN '收货款 - 销售收入(POS)' WHEN '应收账款收款单' THEN '收应收货款 - 销售收入' WHEN '应付账款付款单' THEN '付应付货款 - 进货货款' " +
            "WHEN '借入资金单' THEN '收借入资金 - 借入资金' WHEN '借入资金归还单' THEN '还借入资金 - 还出资金' WHEN '借出资金单' THEN '付借出资金 - 借出资金' " +
            "WHEN '借出资金归还单' THEN '还借出资金 - 还入资金' WHEN '转账单' THEN CASE WHEN m.收入 > 0 THEN '转账收款' ELSE '转账付款' END " +
            "WHEN '其他收款单' THEN '收款 - ' || (" + MoneyCategory + ") WHEN '其他付款单' THEN '付款 - ' || (" + MoneyCategory + ") " +
            "WHEN '摊销付款单' THEN '摊销付款 - ' || (" + MoneyCategory + ") ELSE m.单据类型 END";

        // The labels of 库存账明细表 for a row of 商品出入库明细.
        const string StockMoveType = "CASE m.单据类型 " +
            "WHEN '销售单基本信息' THEN CASE WHEN m.数量 < 0 THEN '销售出库' ELSE '退货入库' END WHEN 'POS销售单' THEN CASE WHEN m.数量 < 0 THEN 'POS销售出库' ELSE 'POS退货入库' END " +
            "WHEN '进货单基本信息' THEN CASE WHEN m.数量 >= 0 THEN '进货入库' ELSE '退货出库' END WHEN '商品借入' THEN '借入商品入库' WHEN '商品还出' THEN '还出商品出库' " +
            "WHEN '商品借出' THEN '借出商品出库' WHEN '商品还入' THEN '还入商品入库' WHEN '商品变幻' THEN CASE WHEN m.数量 >= 0 THEN '变幻入库' ELSE '变幻出库' END " +
            "WHEN '商品盘点' THEN CASE WHEN m.数量 >= 0 THEN '盘点报盈入库' ELSE '盘点报亏出库' END WHEN '库存商品盈亏' THEN CASE WHEN m.数量 >= 0 THEN '报盈入库' ELSE '报亏出库' END " +
            "WHEN '商品调拨' THEN CASE WHEN m.数量 >= 0 THEN '调拨入库' ELSE '调拨出库' END WHEN '会员赠品单' THEN '赠品出库' ELSE m.单据类型 END";

        // The labels of 应收应付 reports for a row of 往来账明细; ZJCJBills picks the money lent and borrowed (资金拆借).
        const string DueFlowType = "CASE m.单据类型 WHEN '销售单基本信息' THEN '客户欠货款' WHEN 'POS销售单' THEN CASE WHEN m.应收增加 < 0 THEN 'POS收应收款' ELSE 'POS客户欠货款' END " +
            "WHEN '进货单基本信息' THEN '欠供货商货款' WHEN '应收账款收款单' THEN '收应收货款' WHEN '应付账款付款单' THEN '付应付货款' WHEN '借入资金单' THEN '收借入资金' " +
            "WHEN '借入资金归还单' THEN '还借入资金' WHEN '借出资金单' THEN '付借出资金' WHEN '借出资金归还单' THEN '还借出资金' ELSE m.单据类型 END";
        const string ZJCJBills = "m.单据类型 IN ('借入资金单', '借入资金归还单', '借出资金单', '借出资金归还单')";

        static decimal Dec(object o)
        {
            return o == null || o is DBNull ? 0 : Convert.ToDecimal(o);
        }

        // 经营状况流水账: one row per bill, what it moved in stock, money and bargainer accounts; row 0 carries the opening balances.
        [WebMethod]
        public DataSet GetBusinessFlow(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                decimal stock = db.Sum("SELECT SUM(金额) FROM 商品出入库明细 WHERE date(日期) < date(@0)", StartDate);
                decimal money = db.Sum("SELECT SUM(开户余额) FROM 资金账户信息") + db.Sum("SELECT SUM(收入 - 支出) FROM 资金账户明细 WHERE date(日期) < date(@0)", StartDate);
                decimal due = db.Sum("SELECT SUM(应收账款初始化余额 - 应付账款初始化余额 - 资金往来初始化余额) FROM 往来单位基本信息")
                    + db.Sum("SELECT SUM(应收增加 - 应付增加) FROM 往来账明细 WHERE date(日期) < date(@0)", StartDate);
                DataSet ds = db.Query("SELECT m.日期, m.单据编号 AS 单号, " + FlowType + " AS 业务类型, " +
                    "coalesce((SELECT MAX(往来单位名称) FROM 往来账明细 b WHERE b.单据类型 = m.单据类型 AND b.单据编号 = m.单据编号), " +
                    "(SELECT 供货商 FROM 进货单基本信息 WHERE m.单据类型 = '进货单基本信息' AND 进货单编号 = m.单据编号), " +
                    "(SELECT 顾客 FROM 销售单基本信息 WHERE m.单据类型 = '销售单基本信息' AND 销售单编号 = m.单据编号), '') AS 往来单位, " +
                    "(SELECT SUM(金额) FROM 商品出入库明细 s WHERE s.单据类型 = m.单据类型 AND s.单据编号 = m.单据编号 AND s.金额 > 0) AS 入库金额, " +
                    "(SELECT -SUM(金额) FROM 商品出入库明细 s WHERE s.单据类型 = m.单据类型 AND s.单据编号 = m.单据编号 AND s.金额 < 0) AS 出库金额, CAST(NULL AS REAL) AS 库存金额余额, " +
                    "(SELECT NULLIF(SUM(收入), 0) FROM 资金账户明细 a WHERE a.单据类型 = m.单据类型 AND a.单据编号 = m.单据编号) AS 收款金额, " +
                    "(SELECT NULLIF(SUM(支出), 0) FROM 资金账户明细 a WHERE a.单据类型 = m.单据类型 AND a.单据编号 = m.单据编号) AS 付款金额, CAST(NULL AS REAL) AS 资金账户余额, " +
                    "(SELECT SUM(应收增加) FROM 往来账明细 b WHERE b.单据类型 = m.单据类型 AND b.单据编号 = m.单据编号) AS 应收款, " +
                    "(SELECT SUM(应付增加) FROM 往来账明细 b WHERE b.单据类型 = m.单据类型 AND b.单据编号 = m.单据编号) AS 应付款, CAST(NULL AS REAL) AS 往来款余额 " +
                    "FROM (SELECT 单据类型, 单据编号, MIN(日期) AS 日期 FROM (SELECT 单据类型, 单据编号, 日期 FROM 商品出入库明细 UNION ALL SELECT 单据类型, 单据编号, 日期 FROM 资金账户明细 " +
                    "UNION ALL SELECT 单据类型, 单据编号, 日期 FROM 往来账明细) GROUP BY 单据类型, 单据编号) m WHERE " + FlowRange + " ORDER BY m.日期, m.单据编号", StartDate, EndDate);
                DataTable t = ds.Tables[0];
                foreach (DataColumn c in t.Columns)
                    c.ReadOnly = false;
                DataRow open = t.NewRow();
                open["日期"] = StartDate;
                open["单号"] = "";
                open["业务类型"] = "期初余额";
                open["往来单位"] = "";
                t.Rows.InsertAt(open, 0);
                // Each row carries the balances after it.
                foreach (DataRow r in t.Rows)
                {
                    stock += Dec(r["入库金额"]) - Dec(r["出库金额"]);
                    money += Dec(r["收款金额"]) - Dec(r["付款金额"]);
                    due += Dec(r["应收款"]) - Dec(r["应付款"]);
                    r["库存金额余额"] = stock;
                    r["资金账户余额"] = money;
                    r["往来款余额"] = due;
                }
                return ds;
            }
        }

        // The money of one account (or of 全部账户) before a date, and its ledger rows within the range.
        static decimal AccountMoneyBefore(ServerDb db, string Account, DateTime Before)
        {
            return db.Sum("SELECT SUM(开户余额) FROM 资金账户信息 WHERE @0 = '全部账户' OR 账户名称 = @0", Account)
                + db.Sum("SELECT SUM(收入 - 支出) FROM 资金账户明细 WHERE (@0 = '全部账户' OR 资金账户 = @0) AND date(日期) < date(@1)", Account, Before);
        }

        // 现金流汇总表: the money in (收入) and out (支出) of the account in the range, by business type (一级分类) and income or payout category (二级分类).
        [WebMethod]
        public DataSet GetCapitalFlowSummary(string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref decimal BeginMoney, ref decimal EndMoney, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                BeginMoney = AccountMoneyBefore(db, Account, StartDate);
                EndMoney = AccountMoneyBefore(db, Account, EndDate);
                return db.Query("SELECT 分类, 一级分类, 二级分类, SUM(金额) AS 金额 FROM (SELECT CASE WHEN m.收入 > 0 THEN '收入' ELSE '支出' END AS 分类, " + CashFlowType + " AS 一级分类, " +
                    "ifnull(" + MoneyCategory + ", '') AS 二级分类, m.收入 + m.支出 AS 金额 FROM 资金账户明细 m WHERE " + FlowRange + " AND (@2 = '全部账户' OR m.资金账户 = @2)) " +
                    "GROUP BY 分类, 一级分类, 二级分类 ORDER BY 分类 DESC, 一级分类, 二级分类", StartDate, EndDate, Account);
            }
        }

        // 收入支出流水账: the ledger rows behind one line of 现金流汇总表.
        [WebMethod]
        public DataSet GetIncomeExpendFlowSummary(string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, string Category, string FirstCategory, string SecondCategory, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT * FROM (SELECT m.日期, m.单据编号 AS 单号, " + CashFlowType + " AS 业务类型, ifnull(" + MoneyParty + ", '') AS 往来单位, " +
                "m.资金账户, m.收入 AS 收入金额, m.支出 AS 支出金额, CASE WHEN m.收入 > 0 THEN '收入' ELSE '支出' END AS 分类, ifnull(" + MoneyCategory + ", '') AS 二级分类 " +
                "FROM 资金账户明细 m WHERE " + FlowRange + " AND (@2 = '全部账户' OR m.资金账户 = @2)) WHERE 分类 = @3 AND 业务类型 = @4 AND 二级分类 = @5 ORDER BY 日期, 单号",
                StartDate, EndDate, Account, Category, FirstCategory, SecondCategory);
        }

        // 资金账户汇总表: each account's money at the start, in, out and at the end of the range.
        [WebMethod]
        public DataSet GetCapitalAccountSummary(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT a.账户名称, a.开户余额 + ifnull((SELECT SUM(收入 - 支出) FROM 资金账户明细 WHERE 资金账户 = a.账户名称 AND date(日期) < date(@0)), 0) AS 期初金额, " +
                "ifnull((SELECT SUM(收入) FROM 资金账户明细 m WHERE m.资金账户 = a.账户名称 AND " + FlowRange + "), 0) AS 收入金额, " +
                "ifnull((SELECT SUM(支出) FROM 资金账户明细 m WHERE m.资金账户 = a.账户名称 AND " + FlowRange + "), 0) AS 支出金额, " +
                "a.开户余额 + ifnull((SELECT SUM(收入 - 支出) FROM 资金账户明细 WHERE 资金账户 = a.账户名称 AND date(日期) < date(@1)), 0) AS 期末金额 FROM 资金账户信息 a ORDER BY a.rowid", StartDate, EndDate);
        }

        // 资金账户明细表: one account's bills in the range, the opening balance first and the running balance on each row.
        [WebMethod]
        public DataSet GetCapitalAccountDetail(string UserInfoString, string Account, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet ds = db.Query("SELECT m.日期, m.单据编号 AS 单号, " + AccountFlowType + " AS 业务类型, ifnull(" + MoneyParty + ", '') AS 往来单位, m.收入 AS 收入金额, m.支出 AS 支出金额, " +
                    "CAST(NULL AS REAL) AS 余额 FROM 资金账户明细 m WHERE " + FlowRange + " AND m.资金账户 = @2 ORDER BY m.日期, m.单据编号, m.rowid", StartDate, EndDate, Account);
                DataTable t = ds.Tables[0];
                foreach (DataColumn c in t.Columns)
                    c.ReadOnly = false;
                DataRow open = t.NewRow();
                open["日期"] = StartDate; open["单号"] = ""; open["业务类型"] = "期初余额"; open["往来单位"] = "";
                t.Rows.InsertAt(open, 0);
                decimal balance = AccountMoneyBefore(db, Account, StartDate);
                foreach (DataRow r in t.Rows)
                {
                    balance += Dec(r["收入金额"]) - Dec(r["支出金额"]);
                    r["余额"] = balance;
                }
                return ds;
            }
        }

        // 净利润汇总表: sales less their cost (as the stock ledger booked it), other income by category, payouts by category, and the net profit.
        [WebMethod]
        public DataSet GetCapitalProfitSummary(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet ds = db.Query("SELECT '收入' AS 分类, '主营业务收入' AS 一级分类, '销售收入' AS 二级分类, CAST(ifnull(SUM(CASE WHEN 业务类型 = '退货' THEN -金额 ELSE 金额 END), 0) AS REAL) AS 金额 FROM (" + ProfitLines + ") " +
                    "UNION ALL SELECT '支出', '主营业务成本', '销售成本', ifnull(SUM(CASE WHEN 业务类型 = '退货' THEN -成本金额 ELSE 成本金额 END), 0) FROM (" + ProfitLines + ") " +
                    "UNION ALL SELECT * FROM (SELECT '收入', ifnull(核算类别, '其他业务收入'), 收入分类, SUM(收款金额) FROM 其他收款单 WHERE date(收款日期) >= date(@0) AND date(收款日期) < date(@1) GROUP BY 2, 3 ORDER BY 2, 3) " +
                    "UNION ALL SELECT * FROM (SELECT '支出', ifnull(核算类别, '营业费用'), 支出分类, SUM(付款金额) FROM (SELECT 核算类别, 支出分类, 付款金额, 付款日期 FROM 其他付款单 UNION ALL " +
                    "SELECT 核算类别, 支出分类, 付款金额, 付款日期 FROM 摊销付款单) WHERE date(付款日期) >= date(@0) AND date(付款日期) < date(@1) GROUP BY 2, 3 ORDER BY 2, 3)", StartDate, EndDate);
                DataTable t = ds.Tables[0];
                decimal profit = 0;
                foreach (DataRow r in t.Rows)
                    profit += r["分类"].ToString() == "收入" ? Dec(r["金额"]) : -Dec(r["金额"]);
                t.Rows.Add("利润", "净利润", "", profit);
                return ds;
            }
        }

        // 库存账明细表: one goods' moves in one warehouse (or 全部仓库), the opening stock first, the running stock and its average price on each row.
        [WebMethod]
        public DataSet GetMerchandiseStorageDetail(string UserInfoString, string Warehouse, string MerchandiseID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet ds = db.Query("SELECT m.日期, m.单据编号 AS 单号, " + StockMoveType + " AS 业务类型, m.仓库, m.商品内码, g.商品名称, g.计量单位, " +
                    "CASE WHEN m.数量 >= 0 THEN m.数量 END AS 入库数量, CASE WHEN m.数量 >= 0 THEN m.金额 END AS 入库金额, " +
                    "CASE WHEN m.数量 < 0 THEN -m.数量 END AS 出库数量, CASE WHEN m.数量 < 0 THEN -m.金额 END AS 出库金额, " +
                    "CAST(NULL AS REAL) AS 结存数量, CAST(NULL AS REAL) AS 结存金额, CAST(NULL AS REAL) AS 均价 " +
                    "FROM 商品出入库明细 m LEFT JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 WHERE " + FlowRange + " AND m.商品内码 = @2 AND (@3 = '全部仓库' OR m.仓库 = @3) ORDER BY m.日期, m.单据编号, m.rowid",
                    StartDate, EndDate, MerchandiseID, Warehouse);
                DataTable t = ds.Tables[0];
                foreach (DataColumn c in t.Columns)
                    c.ReadOnly = false;
                DataRow open = t.NewRow();
                open["日期"] = StartDate; open["单号"] = ""; open["业务类型"] = "期初结存"; open["仓库"] = Warehouse; open["商品内码"] = MerchandiseID;
                foreach (DataRow goods in db.Query("SELECT 商品名称, 计量单位 FROM 商品基本信息 WHERE 商品内码 = @0", MerchandiseID).Tables[0].Rows)
                {
                    open["商品名称"] = goods["商品名称"]; open["计量单位"] = goods["计量单位"];
                }
                t.Rows.InsertAt(open, 0);
                decimal amount = db.Sum("SELECT SUM(数量) FROM 商品出入库明细 WHERE 商品内码 = @0 AND (@1 = '全部仓库' OR 仓库 = @1) AND date(日期) < date(@2)", MerchandiseID, Warehouse, StartDate);
                decimal money = db.Sum("SELECT SUM(金额) FROM 商品出入库明细 WHERE 商品内码 = @0 AND (@1 = '全部仓库' OR 仓库 = @1) AND date(日期) < date(@2)", MerchandiseID, Warehouse, StartDate);
                foreach (DataRow r in t.Rows)
                {
                    amount += Dec(r["入库数量"]) - Dec(r["出库数量"]);
                    money += Dec(r["入库金额"]) - Dec(r["出库金额"]);
                    r["结存数量"] = amount;
                    r["结存金额"] = money;
                    r["均价"] = amount != 0 ? Math.Round(money / amount, 2) : 0;
                }
                return ds;
            }
        }

        // 应收应付: the bargainer ledger rows of the range for every bargainer, of one kind: all (""), goods money only ("YSYF")
        // or money lent and borrowed only ("ZJCJ"). Each bargainer's rows sit together: 序号 1 its opening balance, 2 each bill, 3 its closing balance.
        static DataSet DueBookRows(string UserInfoString, DateTime StartDate, DateTime EndDate, string Kind, string DateName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                string filter = Kind == "ZJCJ" ? ZJCJBills : Kind == "YSYF" ? "NOT " + ZJCJBills : "1 = 1";
                string init = Kind == "ZJCJ" ? "0, 资金往来初始化余额" : Kind == "YSYF" ? "应收账款初始化余额, 应付账款初始化余额" : "应收账款初始化余额, 应付账款初始化余额 + 资金往来初始化余额";
                DataTable bargainers = db.Query("SELECT 往来单位名称, " + init + " FROM 往来单位基本信息 WHERE 往来单位名称 IN (SELECT 往来单位名称 FROM 往来账明细 m WHERE " + filter + ") " +
                    "OR (" + init.Replace(", ", " <> 0 OR ") + " <> 0) ORDER BY rowid").Tables[0];
                DataSet ds = new DataSet();
                DataTable t = ds.Tables.Add("应收应付");
                t.Columns.Add("序号", typeof(int)); t.Columns.Add("往来单位名称"); t.Columns.Add(DateName, typeof(DateTime)); t.Columns.Add("单号");
                t.Columns.Add("单内序号", typeof(int)); t.Columns.Add("业务类型"); t.Columns.Add("商品名称");
                foreach (string c in new string[] { "应收金额", "收款金额", "应收款余额", "应付金额", "付款金额", "应付款余额", "余额", "应收应付款余额" })
                    t.Columns.Add(c, typeof(decimal));
                foreach (DataRow b in bargainers.Rows)
                {
                    string name = b[0].ToString();
                    decimal receivable = Dec(b[1]) + db.Sum("SELECT SUM(应收增加) FROM 往来账明细 m WHERE 往来单位名称 = @0 AND date(日期) < date(@1) AND " + filter, name, StartDate);
                    decimal due = Dec(b[2]) + db.Sum("SELECT SUM(应付增加) FROM 往来账明细 m WHERE 往来单位名称 = @0 AND date(日期) < date(@1) AND " + filter, name, StartDate);
                    AddDueRow(t, 1, name, StartDate, "", "期初余额", 0, 0, 0, 0, receivable, due);
                    foreach (DataRow r in db.Query("SELECT m.日期, m.单据编号, " + DueFlowType + ", m.应收增加, m.应付增加 FROM 往来账明细 m WHERE m.往来单位名称 = @2 AND " + FlowRange + " AND " + filter +
                        " ORDER BY m.日期, m.单据编号, m.rowid", StartDate, EndDate, name).Tables[0].Rows)
                    {
                        decimal r1 = Dec(r[3]), d1 = Dec(r[4]);
                        receivable += r1; due += d1;
                        AddDueRow(t, 2, name, Convert.ToDateTime(r[0]), r[1].ToString(), r[2].ToString(), Math.Max(r1, 0), Math.Max(-r1, 0), Math.Max(d1, 0), Math.Max(-d1, 0), receivable, due);
                    }
                    AddDueRow(t, 3, name, EndDate.AddDays(-1), "", "期末余额", 0, 0, 0, 0, receivable, due);
                }
                return ds;
            }
        }

        static void AddDueRow(DataTable t, int order, string name, DateTime date, string bill, string type, decimal receive, decimal received, decimal due, decimal paid, decimal receivable, decimal payable)
        {
            DataRow r = t.NewRow();
            r["序号"] = order; r["往来单位名称"] = name; r[2] = date; r["单号"] = bill; r["单内序号"] = 0; r["业务类型"] = type;
            r["应收金额"] = receive; r["收款金额"] = received; r["应收款余额"] = receivable;
            r["应付金额"] = due; r["付款金额"] = paid; r["应付款余额"] = payable;
            r["余额"] = receivable - payable; r["应收应付款余额"] = receivable - payable;
            t.Rows.Add(r);
        }

        // 应收应付汇总表: per bargainer, from its rows in DueBookRows: opening, in-range and closing receivable and payable.
        static DataSet DueSummaryRows(string UserInfoString, DateTime StartDate, DateTime EndDate, string Kind, ref string ErrorMessage)
        {
            DataSet detail = DueBookRows(UserInfoString, StartDate, EndDate, Kind, "记账日期", ref ErrorMessage), result = new DataSet();
            if (detail.Tables.Count == 0)
                return result;
            DataTable t = result.Tables.Add("应收应付款汇总信息");
            foreach (string c in new string[] { "往来单位名称", "期初应收款", "应收金额", "收款金额", "期末应收款", "期初应付款", "应付金额", "付款金额", "期末应付款", "应收应付款余额" })
                t.Columns.Add(c, c == "往来单位名称" ? typeof(string) : typeof(decimal));
            DataRow s = null;
            foreach (DataRow r in detail.Tables[0].Rows)
            {
                int order = Convert.ToInt32(r["序号"]);
                if (order == 1)
                    s = t.Rows.Add(r["往来单位名称"], r["应收款余额"], 0m, 0m, 0m, r["应付款余额"], 0m, 0m, 0m, 0m);
                else if (order == 2)
                    foreach (string c in new string[] { "应收金额", "收款金额", "应付金额", "付款金额" })
                        s[c] = Dec(s[c]) + Dec(r[c]);
                else
                {
                    s["期末应收款"] = r["应收款余额"]; s["期末应付款"] = r["应付款余额"]; s["应收应付款余额"] = r["应收应付款余额"];
                }
            }
            return result;
        }

        [WebMethod] public DataSet GetAccountReceivableDuePayoutAllBook(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "", "开单日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyYSYFBook(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "YSYF", "开单日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyZJCJBook(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "ZJCJ", "开单日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutAllDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "", "记账日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyYSYFDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "YSYF", "记账日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyZJCJDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueBookRows(UserInfoString, StartDate, EndDate, "ZJCJ", "记账日期", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutAllSummay(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueSummaryRows(UserInfoString, StartDate, EndDate, "", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyYSYFSummay(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueSummaryRows(UserInfoString, StartDate, EndDate, "YSYF", ref ErrorMessage); }
        [WebMethod] public DataSet GetAccountReceivableDuePayoutOnlyZJCJSummay(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage) { return DueSummaryRows(UserInfoString, StartDate, EndDate, "ZJCJ", ref ErrorMessage); }

        // The bills the flow reports drill to, by number: the head's columns on every line (header-only bills: one row).
        // Bill dates, and a purchase bill's 总金额 and 付款金额, come as text: 库存账明细表 reads them as strings.
        const string BargainerPhones = "ifnull(b.姓名, '') AS 姓名, ifnull(b.联系电话, '') AS 联系电话, ifnull(b.手机电话, '') AS 手机电话, ifnull(b.邮政地址, '') AS 邮政地址 ";

        [WebMethod]
        public DataSet GetJHDBYID(string UserInfoString, string StockID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.用户编号, h.进货单编号, d.单内序号, d.仓库, d.商品内码, d.商品名称, d.计量单位, d.进货单价, d.进货数量, d.金额, ifnull(d.备注, ifnull(h.备注, '')) AS 备注, " +
                "date(h.进货日期) AS 进货日期, date(h.进货日期) AS 开单日期, h.业务类型, h.供货商, h.供货商 AS 业务往来单位, h.供货商 AS 往来单位名称, CAST(h.总金额 AS TEXT) AS 总金额, h.结算状态, " +
                "CAST(h.付款金额 AS TEXT) AS 付款金额, ifnull(h.货款支出账户, '') AS 货款支出账户, ifnull(h.货款支出账户, '') AS 账户, " +
                "ifnull(h.经手人, '') AS 经手人, '' AS 摘要, " + BargainerPhones + "FROM 进货单基本信息 h LEFT JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 " +
                "LEFT JOIN 往来单位基本信息 b ON b.往来单位名称 = h.供货商 WHERE h.进货单编号 = @0 ORDER BY d.单内序号", StockID);
        }

        [WebMethod]
        public DataSet GetFKDBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT p.*, " + BargainerPhones + "FROM 应付账款付款单 p LEFT JOIN 往来单位基本信息 b ON b.往来单位名称 = p.供货商简称 WHERE p.应付账款付款单编号 = @0", ID);
        }

        [WebMethod]
        public DataSet GetYBSKDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT p.* FROM 其他收款单 p WHERE p.收款单编号 = @0", ID);
        }

        [WebMethod]
        public DataSet GetYBFKDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT p.* FROM 其他付款单 p WHERE p.付款单编号 = @0", ID);
        }

        // An amortized payout: table 0 the bill, table 1 its payment plan (with every column of DataSetTXFKD).
        [WebMethod]
        public DataSet GetTXFKDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                DataSet ds = db.Query("SELECT * FROM 摊销付款单 WHERE 摊销付款单编号 = @0", ID);
                DataTable plan = db.Query("SELECT 付款日期, 付款金额, ifnull(备注, '') AS 备注, '' AS 手机电话, 摘要, 支出分类, 支出账户, 收款单位, 经手人, '' AS 联系电话, '' AS 转入账户, " +
                    "'' AS 转出账户, '' AS 转账单编号, '' AS 转账日期, '' AS 转账金额, '' AS 邮政地址, 付款单编号 FROM 摊销付款计划 WHERE 摊销付款单编号 = @0 ORDER BY 付款日期", ID).Tables[0];
                plan.TableName = "Plan";
                ds.Tables.Add(plan.Copy());
                return ds;
            }
        }

        [WebMethod]
        public DataSet GetZZDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT z.* FROM 转账单 z WHERE z.转账单编号 = @0", ID);
        }

        // A money borrow or lend bill or its return, by the type the reports name it with.
        [WebMethod]
        public DataSet GetMoneyJRHUJCHRD(string UserInfoString, string ID, string BusinessType, ref string ErrorMessage)
        {
            string[] t = BusinessType.Contains("借入资金") && !BusinessType.StartsWith("还") || BusinessType == "资金借入" ? new string[] { "借入资金单", "借款日期", "债权人", "借款金额", "收款账户" }
                : BusinessType.Contains("还出") || BusinessType == "还借入资金" ? new string[] { "借入资金归还单", "归还日期", "债权人", "归还金额", "支出账户" }
                : BusinessType.Contains("借出资金") && !BusinessType.StartsWith("还") || BusinessType == "资金借出" ? new string[] { "借出资金单", "借款日期", "债务人", "借款金额", "支出账户" }
                : new string[] { "借出资金归还单", "归还日期", "债务人", "归还金额", "收款账户" };
            return Report(UserInfoString, ref ErrorMessage, "SELECT p." + t[0] + "编号 AS 单号, p." + t[2] + " AS 业务往来单位, ifnull(p.备注, '') AS 备注, ifnull(b.姓名, '') AS 姓名, p." + t[1] + " AS 开单日期, " +
                "ifnull(p.摘要, '') AS 摘要, ifnull(p.经手人, '') AS 经手人, p." + t[4] + " AS 账户, p." + t[3] + " AS 金额 FROM " + t[0] + " p LEFT JOIN 往来单位基本信息 b ON b.往来单位名称 = p." + t[2] +
                " WHERE p." + t[0] + "编号 = @0", ID);
        }

        // Stock bills: the lines with the head's columns.
        [WebMethod]
        public DataSet GetDBDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.用户编号, h.调拨单编号, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.调拨单价, d.调拨数量, d.调拨金额, h.调拨日期, h.调出仓库, h.调入仓库, " +
                "ifnull(h.经手人, '') AS 经手人 FROM 调拨单 h LEFT JOIN 调拨单明细 d ON d.调拨单编号 = h.调拨单编号 WHERE h.调拨单编号 = @0 ORDER BY d.单内序号", ID);
        }

        [WebMethod]
        public DataSet GetBHDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.用户编号, h.变幻单编号, d.单内序号, d.变幻类型, d.商品内码, d.商品名称, d.计量单位, d.单价, d.数量, d.金额, d.建议价, h.仓库, h.变幻日期, " +
                "ifnull(h.经手人, '') AS 经手人, ifnull(h.备注, '') AS 备注 FROM 商品变幻单 h LEFT JOIN 商品变幻单明细 d ON d.变幻单编号 = h.变幻单编号 WHERE h.变幻单编号 = @0 ORDER BY d.变幻类型, d.单内序号", ID);
        }

        [WebMethod]
        public DataSet GetPALByIDLQP(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.用户编号, h.盈亏单编号, d.单内序号, d.盈亏种类, d.商品内码, d.商品名称, d.计量单位, d.报盈数量, d.报亏数量, d.盈亏原因, h.仓库, h.日期, " +
                "ifnull(h.经手人, '') AS 经手人, ifnull(h.说明, '') AS 说明 FROM 盈亏单 h LEFT JOIN 盈亏单明细 d ON d.盈亏单编号 = h.盈亏单编号 WHERE h.盈亏单编号 = @0 ORDER BY d.单内序号", ID);
        }

        [WebMethod]
        public DataSet GetPDDByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(g.商品类别, '') AS 类别编号, ifnull(c.分类全称, '') AS 分类全称, d.商品内码, d.商品名称, d.账面数量, d.盘点数量, d.盈亏数量, h.仓库, h.盘点日期, " +
                "ifnull(h.经手人, '') AS 经手人 FROM 盘点表 h LEFT JOIN 盘点表明细 d ON d.盘点表编号 = h.盘点表编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
                "LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 WHERE h.盘点表编号 = @0 ORDER BY 1, d.商品内码", ID);
        }

        // Goods borrowed, lent and returned: the lines (with what came back of them) and the head.
        static string GoodsBillLines(string Kind, string Source)
        {
            string back = Source == null ? "ifnull((SELECT SUM(r." + (Kind == "借入" ? "还出" : "还入") + "数量) FROM " + (Kind == "借入" ? "还出" : "还入") + "单详细信息 r WHERE r." + Kind + "单编号 = d." + Kind +
                "单编号 AND r." + Kind + "单单内序号 = d.单内序号), 0)" : null;
            return "SELECT h.用户编号, h." + Kind + "单编号, d.单内序号, " + (Source == null ? "" : "d." + Source + "单编号, d." + Source + "单单内序号, ") + "d.商品内码, d.商品名称, d.计量单位, d." + Kind + "单价, d." + Kind + "数量, d.金额, d.仓库, " +
                (Source == null ? "CAST(" + back + " AS REAL) AS 已还数量, CASE WHEN " + back + " = 0 THEN '尚未归还' WHEN " + back + " >= d." + Kind + "数量 THEN '全部归还' ELSE '部分归还' END AS 归还状态, " : "") +
                "date(h." + Kind + "日期) AS " + Kind + "日期, h.债务人, h.总金额, ifnull(h.经手人, '') AS 经手人, ifnull(h.备注, '') AS 备注 FROM " + Kind + "单基本信息 h LEFT JOIN " + Kind + "单详细信息 d ON d." + Kind + "单编号 = h." + Kind + "单编号 " +
                "WHERE h." + Kind + "单编号 = @0 ORDER BY d.单内序号";
        }

        [WebMethod] public DataSet GetSPJRDByID(string UserInfoString, string ID, ref string ErrorMessage) { return Report(UserInfoString, ref ErrorMessage, GoodsBillLines("借入", null), ID); }
        [WebMethod] public DataSet GetSPHCDByID(string UserInfoString, string ID, ref string ErrorMessage) { return Report(UserInfoString, ref ErrorMessage, GoodsBillLines("还出", "借入"), ID); }
        [WebMethod] public DataSet GetSPJCDByID(string UserInfoString, string ID, ref string ErrorMessage) { return Report(UserInfoString, ref ErrorMessage, GoodsBillLines("借出", null), ID); }
        [WebMethod] public DataSet GetSPHRDByID(string UserInfoString, string ID, ref string ErrorMessage) { return Report(UserInfoString, ref ErrorMessage, GoodsBillLines("还入", "借出"), ID); }

        // A member's present bill with its lines and the member's points and level.
        [WebMethod]
        public DataSet GetPresentBillBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT p.用户编号, p.赠品单编号, p.会员编号, p.赠送日期, p.仓库, p.会员姓名, p.抵扣积分总数, ifnull(p.经手人, '') AS 经手人, ifnull(p.备注, '') AS 备注, " +
                "ifnull(m.当前可用积分, 0) AS 当前可用积分, ifnull(m.当前等级, '') AS 当前等级, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.单品抵扣积分, d.数量, d.抵扣积分小计 " +
                "FROM 会员赠品单 p LEFT JOIN 会员赠品单详细信息 d ON d.赠品单编号 = p.赠品单编号 LEFT JOIN 会员基本信息 m ON m.往来单位名称 = p.会员编号 WHERE p.赠品单编号 = @0 ORDER BY d.单内序号", ID);
        }
    }
}
