// Stand-in server (stubs/Server): WebServiceReport.asmx, the rankings of goods and staff by sales, profit and quantity,
// and the purchase/sale/stock summary of each merchandise (from 销售单*, POS销售单*, 进货单详细信息 and 商品出入库明细).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // Every sales line from StartDate (@0) up to EndDate (@1, the day after the last): the bills of 销售单 (来源 销售单)
        // and the uploaded till receipts that were settled (来源 POS销售单), with the line's cost at the merchandise's
        // average purchase price (else its 参考进价).
        // The merchandise is named as in 商品基本信息 (a till receipt's line carries the name the till showed).
        const string RankLines = "SELECT l.来源, l.仓库, l.员工姓名, l.商品内码, ifnull(g.商品名称, l.商品名称) AS 商品名称, ifnull(g.计量单位, l.计量单位) AS 计量单位, l.销售数量, l.金额, " +
            "round(l.销售数量 * ifnull((SELECT SUM(金额) * 1.0 / SUM(进货数量) FROM 进货单详细信息 WHERE 商品内码 = l.商品内码 AND 进货数量 <> 0), ifnull(g.参考进价, 0)), 2) AS 成本金额 FROM (" +
            "SELECT '销售单' AS 来源, h.仓库, ifnull(h.收款员, '') AS 员工姓名, d.商品内码, d.商品名称, d.计量单位, d.销售数量, d.金额 FROM 销售单基本信息 h " +
            "JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) UNION ALL " +
            "SELECT 'POS销售单', h.仓库, ifnull(h.收款员, ''), d.商品内码, d.商品名称, d.计量单位, d.销售数量, d.金额 FROM POS销售单基本信息 h " +
            "JOIN POS销售单详细信息 d ON d.销售单编号 = h.销售单编号 WHERE h.结账状态 <> '未结账' AND date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1)) l LEFT JOIN 商品基本信息 g ON g.商品内码 = l.商品内码";

        // Sales summed by merchandise (GroupBy 商品) or by staff (员工), largest OrderBy (毛利, 销售金额 or 销售数量) first, else by name;
        // Source 销售单 counts the sales bills only, % the till receipts too; Warehouse % all; Top rows (0 all).
        [WebMethod]
        public DataSet GetSaleRank(string UserInfoString, string GroupBy, string OrderBy, string Source, string Warehouse, int Top, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            string key = GroupBy == "员工" ? "员工姓名" : "商品内码, 商品名称, 计量单位";
            string order = OrderBy == "毛利" || OrderBy == "销售金额" || OrderBy == "销售数量" ? OrderBy + " DESC, " : "";
            return Report(UserInfoString, ref ErrorMessage, "SELECT " + key + ", SUM(销售数量) AS 销售数量, SUM(金额) AS 销售金额, SUM(成本金额) AS 成本金额, SUM(金额) - SUM(成本金额) AS 毛利 FROM (" +
                RankLines + ") WHERE 来源 LIKE @2 AND 仓库 LIKE @3 GROUP BY " + key + " ORDER BY " + order + (GroupBy == "员工" ? "员工姓名" : "商品名称") + " LIMIT @4",
                StartDate, EndDate, Source, Warehouse, Top > 0 ? Top : -1);
        }

        // 商品进销存汇总: each merchandise's stock before StartDate, what came in by purchase, went out by sale (sales bills
        // and booked till receipts, at their prices) or moved otherwise (initial stock, losses, transfers, loans) up to EndDate, and the stock then.
        [WebMethod]
        public DataSet GetMerchandiseSSS(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            const string In = "date(m.日期) >= date(@0)", Buy = "m.单据类型 = '进货单基本信息'", Sell = "m.单据类型 IN ('销售单基本信息', 'POS销售单')";
            return Report(UserInfoString, ref ErrorMessage, "SELECT g.商品内码, g.商品名称, g.计量单位, " +
                "SUM(CASE WHEN " + In + " THEN 0 ELSE m.数量 END) AS 期初数量, " +
                "SUM(CASE WHEN " + In + " AND " + Buy + " THEN m.数量 ELSE 0 END) AS 进货数量, SUM(CASE WHEN " + In + " AND " + Buy + " THEN m.金额 ELSE 0 END) AS 进货金额, " +
                "SUM(CASE WHEN " + In + " AND " + Sell + " THEN -m.数量 ELSE 0 END) AS 销售数量, ROUND(SUM(CASE WHEN " + In + " AND " + Sell + " THEN " + WebServiceMerchandiseStorage.SaleAmount + " ELSE 0 END), 2) AS 销售金额, " +
                "SUM(CASE WHEN " + In + " AND NOT " + Buy + " AND NOT " + Sell + " THEN m.数量 ELSE 0 END) AS 其它数量, SUM(m.数量) AS 期末数量 " +
                "FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 WHERE date(m.日期) < date(@1) GROUP BY g.商品内码, g.商品名称, g.计量单位 ORDER BY g.商品名称, g.商品内码",
                StartDate, EndDate);
        }
    }
}
