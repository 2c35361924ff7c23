// Stand-in server (stubs/Server): WebServiceReport.asmx, the stock summary and quantity reports (from the ledger 商品出入库明细),
// the other-stock lists and the stock bills they drill to (调拨单, 盈亏单; the others are in ServiceReportFlow.cs),
// the member integral and present reports (会员积分明细, 会员赠品单, 会员赠送/扣除积分单) and the POS day reports (POS销售单*).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // The business kind of a stock move, as the stock reports name it: the ledger's bill type and the move's direction.
        const string MoveKind = "CASE m.单据类型 WHEN '进货单基本信息' THEN CASE WHEN m.数量 >= 0 THEN '进货入库' ELSE '退货出库' END " +
            "WHEN '销售单基本信息' THEN CASE WHEN m.数量 <= 0 THEN '销售出库' ELSE '退货入库' END " +
            "WHEN 'POS销售单' THEN CASE WHEN m.数量 <= 0 THEN 'POS销售出库' ELSE 'POS退货入库' END " +
            "WHEN '商品调拨' THEN CASE WHEN m.数量 >= 0 THEN '调拨入库' ELSE '调拨出库' END " +
            "WHEN '商品变幻' THEN CASE WHEN m.数量 >= 0 THEN '变幻入库' ELSE '变幻出库' END " +
            "WHEN '库存商品盈亏' THEN CASE WHEN m.数量 >= 0 THEN '报盈入库' ELSE '报亏出库' END " +
            "WHEN '商品借入' THEN '借入商品入库' WHEN '商品还出' THEN '还出商品出库' WHEN '商品还入' THEN '还入商品入库' WHEN '商品借出' THEN '借出商品出库' " +
            "ELSE m.单据类型 END";

        const string Moves = "FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 ";

        // Report dates run from StartDate up to EndDate, which the stock screens pass as the day after the last.
        // 库存汇总: each goods' stock before StartDate, its moves in and out within the range and its stock at the end,
        // in one warehouse or all (全部仓库).
        [WebMethod]
        public DataSet GetStorageChangeSum(string UserInfoString, DateTime StartDate, DateTime EndDate, string Warehouse, ref string ErrorMessage)
        {
            const string Before = "date(m.日期) < date(@0)", Within = "date(m.日期) >= date(@0)";
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(c.分类全称, '') AS 商品类别, g.商品名称, @2 AS 业务分类, g.计量单位, " +
                "SUM(CASE WHEN " + Before + " THEN m.数量 ELSE 0 END) AS 期初数量, ROUND(SUM(CASE WHEN " + Before + " THEN m.金额 ELSE 0 END), 2) AS 期初金额, " +
                "SUM(CASE WHEN " + Within + " AND m.数量 < 0 THEN -m.数量 ELSE 0 END) AS 本期发出数量, ROUND(SUM(CASE WHEN " + Within + " AND m.数量 < 0 THEN -m.金额 ELSE 0 END), 2) AS 本期发出金额, " +
                "SUM(CASE WHEN " + Within + " AND m.数量 > 0 THEN m.数量 ELSE 0 END) AS 本期收入数量, ROUND(SUM(CASE WHEN " + Within + " AND m.数量 > 0 THEN m.金额 ELSE 0 END), 2) AS 本期收入金额, " +
                "SUM(m.数量) AS 期末数量, ROUND(SUM(m.金额), 2) AS 期末金额, ifnull(g.商品类别, '') AS 商品类别编号 " + Moves +
                "WHERE date(m.日期) < date(@1) AND (@2 = '全部仓库' OR m.仓库 = @2) GROUP BY m.商品内码 ORDER BY g.商品类别, g.商品编号", StartDate, EndDate, Warehouse);
        }

        // 库存数量: the quantity and amount each goods moved within the range, by business kind
        // (columns 0-5: category, goods, unit, kind, quantity, amount).
        [WebMethod]
        public DataSet GetStorageChangeList(string UserInfoString, DateTime StartDate, DateTime EndDate, string Warehouse, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(c.分类全称, '') AS 商品类别, g.商品名称, g.计量单位, " + MoveKind + " AS 业务分类, SUM(m.数量) AS 数量, ROUND(SUM(m.金额), 2) AS 金额, " +
                "ifnull(g.商品类别, '') AS 商品类别编号 " + Moves + "WHERE date(m.日期) >= date(@0) AND date(m.日期) < date(@1) AND (@2 = '全部仓库' OR m.仓库 = @2) " +
                "GROUP BY m.商品内码, 4 ORDER BY g.商品类别, g.商品编号, 4", StartDate, EndDate, Warehouse);
        }

        // 其它库存: the lines of the transfers, stocktakings, transforms or goods borrowed and lent in the range (splits and
        // combinations are not kept by this stand-in)
        // (单据类型 单据编号 日期 仓库 品名规格 计量单位 数量 单价 金额 经手人).
        [WebMethod]
        public DataSet GetOtherStorageList(string UserInfoString, DateTime StartDate, DateTime EndDate, string Type, ref string ErrorMessage)
        {
            const string Goods = "trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, d.计量单位, ";
            const string Range = " >= date(@0) AND date(";
            string sql;
            switch (Type)
            {
                case "仓库调拨表":
                    sql = "SELECT '调拨' AS 单据类型, h.调拨单编号 AS 单据编号, h.调拨日期 AS 日期, h.调出仓库 || '→' || h.调入仓库 AS 仓库, " + Goods + "d.调拨数量 AS 数量, d.调拨单价 AS 单价, d.调拨金额 AS 金额, h.经手人 " +
                        "FROM 调拨单 h JOIN 调拨单明细 d ON d.调拨单编号 = h.调拨单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE date(h.调拨日期)" + Range + "h.调拨日期) < date(@1) ORDER BY 日期, 单据编号";
                    break;
                case "库存盘点表":
                    sql = "SELECT ifnull(h.业务类型, '盘点') AS 单据类型, h.盘点表编号 AS 单据编号, h.盘点日期 AS 日期, h.仓库, " + Goods + "d.盈亏数量 AS 数量, 0 AS 单价, 0 AS 金额, h.经手人 " +
                        "FROM 盘点表 h JOIN 盘点表明细 d ON d.盘点表编号 = h.盘点表编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE date(h.盘点日期)" + Range + "h.盘点日期) < date(@1) ORDER BY 日期, 单据编号";
                    break;
                case "商品变幻表":
                    sql = "SELECT d.变幻类型 AS 单据类型, h.变幻单编号 AS 单据编号, h.变幻日期 AS 日期, h.仓库, " + Goods + "d.数量, d.单价, d.金额, h.经手人 " +
                        "FROM 商品变幻单 h JOIN 商品变幻单明细 d ON d.变幻单编号 = h.变幻单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE date(h.变幻日期)" + Range + "h.变幻日期) < date(@1) ORDER BY 日期, 单据编号";
                    break;
                case "组合拆分表":
                    sql = "SELECT NULL AS 单据类型, NULL AS 单据编号, NULL AS 日期, NULL AS 仓库, NULL AS 品名规格, NULL AS 计量单位, NULL AS 数量, NULL AS 单价, NULL AS 金额, NULL AS 经手人 WHERE 0";
                    break;
                default:
                    sql = "";
                    foreach (string Kind in new[] { "借入", "还出", "借出", "还入" })
                        sql += (sql == "" ? "" : " UNION ALL ") + "SELECT '" + Kind + "' AS 单据类型, h." + Kind + "单编号 AS 单据编号, h." + Kind + "日期 AS 日期, d.仓库, " + Goods +
                            "d." + Kind + "数量 AS 数量, d." + Kind + "单价 AS 单价, d.金额, h.经手人 FROM " + Kind + "单基本信息 h JOIN " + Kind + "单详细信息 d ON d." + Kind + "单编号 = h." + Kind + "单编号 " +
                            "LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE date(h." + Kind + "日期)" + Range + "h." + Kind + "日期) < date(@1)";
                    sql += " ORDER BY 日期, 单据编号";
                    break;
            }
            return Report(UserInfoString, ref ErrorMessage, sql, StartDate, EndDate);
        }

        // A transfer: columns 0-3 the head (日期, 调出仓库, 调入仓库, 经手人), 4-8 the lines (名称, 单位, 单价, 数量, 金额).
        [WebMethod]
        public DataSet GetDiaoboByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.调拨日期, h.调出仓库, h.调入仓库, ifnull(h.经手人, '') AS 经手人, d.商品名称, d.计量单位, d.调拨单价, d.调拨数量, d.调拨金额, d.单内序号, d.商品内码 " +
                "FROM 调拨单 h JOIN 调拨单明细 d ON d.调拨单编号 = h.调拨单编号 WHERE h.调拨单编号 = @0 ORDER BY d.单内序号", ID);
        }

        // A gain/loss bill: columns 0-3 the head (日期, 仓库, 经手人, 说明), then the lines.
        [WebMethod]
        public DataSet GetPALByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.日期, h.仓库, ifnull(h.经手人, '') AS 经手人, ifnull(h.说明, '') AS 说明, d.用户编号, d.盈亏单编号, d.单内序号, d.盈亏种类, d.商品内码, d.商品名称, d.计量单位, " +
                "d.报盈数量, d.报亏数量, d.盈亏原因 FROM 盈亏单 h JOIN 盈亏单明细 d ON d.盈亏单编号 = h.盈亏单编号 WHERE h.盈亏单编号 = @0 ORDER BY d.单内序号", ID);
        }

        // The lines of the gain/loss bills from StartDate to EndDate (both days included, as the PAL screens pass them), with their warehouse.
        [WebMethod]
        public DataSet GetPALDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.仓库, h.盈亏单编号, h.日期, d.单内序号, d.盈亏种类, d.商品内码, d.商品名称, d.计量单位, d.报盈数量, d.报亏数量, d.报盈数量 - d.报亏数量 AS 盈亏数量, " +
                "ifnull(d.盈亏原因, '') AS 盈亏原因, ifnull(h.经手人, '') AS 经手人 FROM 盈亏单 h JOIN 盈亏单明细 d ON d.盈亏单编号 = h.盈亏单编号 " +
                "WHERE date(h.日期) >= date(@0) AND date(h.日期) <= date(@1) ORDER BY h.仓库, h.日期, h.盈亏单编号, d.单内序号", StartDate, EndDate);
        }

        // Splits and combinations are not kept by this stand-in (see ServiceMerchandiseSplit): no bill is found.
        const string NoSplit = "SELECT NULL AS 日期, NULL AS 仓库, NULL AS 商品名称, NULL AS 经手人, NULL AS 数量, NULL AS 计量单位, NULL AS 明细商品名称, NULL AS 明细计量单位, NULL AS 明细数量 WHERE 0";

        [WebMethod]
        public DataSet GetCFByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, NoSplit);
        }

        [WebMethod]
        public DataSet GetZHByID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, NoSplit);
        }

        // An integral slip (赠送 or 扣除) with the member's name, phones and address.
        static string IntegralBill(string Table, string ID, string Date, string Integral)
        {
            return "SELECT b." + ID + " AS 单编号, b." + Date + " AS 日期, b.会员编号, m.姓名 AS 会员名称, m.联系电话, m.手机电话, m.邮政地址, b." + Integral + " AS 积分, ifnull(b.经手人, '') AS 经手人, ifnull(b.说明, '') AS 说明 " +
                "FROM " + Table + " b LEFT JOIN 会员基本信息 m ON m.往来单位名称 = b.会员编号 WHERE b." + ID + " = @0";
        }

        [WebMethod]
        public DataSet GetPresentIntegralBillBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, IntegralBill("会员赠送积分单", "赠送积分单编号", "赠送日期", "赠送积分"), ID);
        }

        [WebMethod]
        public DataSet GetDeductIntegralBillBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, IntegralBill("会员扣除积分单", "扣除积分单编号", "扣除日期", "扣除积分"), ID);
        }

        // The member integral reports: 会员积分明细 of the members (会员基本信息), before, within and up to the end of the range.
        // The summary's screen passes its last day; the detail screen passes the day after it.
        const string Integral = "FROM 会员基本信息 v LEFT JOIN 会员积分明细 i ON i.往来单位名称 = v.往来单位名称 ";

        [WebMethod]
        public DataSet GetMemberIntegralSum(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            const string Before = "date(i.单据日期) < date(@0)", Within = "date(i.单据日期) >= date(@0) AND date(i.单据日期) <= date(@1)", Upto = "date(i.单据日期) <= date(@1)";
            return Report(UserInfoString, ref ErrorMessage, "SELECT v.往来单位名称 AS 会员编号, ifnull(v.姓名, '') AS 会员姓名, " +
                "ifnull(SUM(CASE WHEN " + Before + " THEN i.增加可用积分 - i.减少可用积分 END), 0) AS 期初结存可用积分, ifnull(SUM(CASE WHEN " + Before + " THEN i.增加总积分 - i.减少总积分 END), 0) AS 期初结存总积分, " +
                "ifnull(SUM(CASE WHEN " + Within + " THEN i.增加可用积分 END), 0) AS 本期收入可用积分, ifnull(SUM(CASE WHEN " + Within + " THEN i.增加总积分 END), 0) AS 本期收入总积分, " +
                "ifnull(SUM(CASE WHEN " + Within + " THEN i.减少可用积分 END), 0) AS 本期发出可用积分, ifnull(SUM(CASE WHEN " + Within + " THEN i.减少总积分 END), 0) AS 本期发出总积分, " +
                "ifnull(SUM(CASE WHEN " + Upto + " THEN i.增加可用积分 - i.减少可用积分 END), 0) AS 本期结存可用积分, ifnull(SUM(CASE WHEN " + Upto + " THEN i.增加总积分 - i.减少总积分 END), 0) AS 本期结存总积分 " +
                Integral + "GROUP BY v.往来单位名称 ORDER BY v.往来单位名称", StartDate, EndDate);
        }

        // Each member (or the one asked for) a 期初结存 row, its integral moves in the range and a 期末结存 row, with running balances.
        [WebMethod]
        public DataSet GetMemberIntegralDetail(string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            string Members = "SELECT v.往来单位名称 AS 会员编号, ifnull(v.姓名, '') AS 会员姓名, ";
            string Filter = " WHERE (@2 = '' OR v.往来单位名称 = @2) ";
            string Sum(string Column, string Where) => "ifnull(SUM(CASE WHEN " + Where + " THEN i.增加" + Column + " - i.减少" + Column + " END), 0)";
            return Report(UserInfoString, ref ErrorMessage,
                Members + "@0 AS 日期, '期初结存' AS 业务类型, '' AS 单号, '' AS 摘要, 0 AS 增加可用积分, 0 AS 减少可用积分, " + Sum("可用积分", "date(i.单据日期) < date(@0)") + " AS 可用积分余额, " +
                "0 AS 增加总积分, 0 AS 减少总积分, " + Sum("总积分", "date(i.单据日期) < date(@0)") + " AS 总积分余额, 0 AS 序 " + Integral + Filter + "GROUP BY v.往来单位名称 " +
                "UNION ALL " + Members + "i.单据日期, i.业务类别, i.单据编号, ifnull(i.摘要, ''), i.增加可用积分, i.减少可用积分, " +
                "(SELECT ifnull(SUM(p.增加可用积分 - p.减少可用积分), 0) FROM 会员积分明细 p WHERE p.往来单位名称 = i.往来单位名称 AND (p.单据日期 < i.单据日期 OR p.单据日期 = i.单据日期 AND p.rowid <= i.rowid)), " +
                "i.增加总积分, i.减少总积分, (SELECT ifnull(SUM(p.增加总积分 - p.减少总积分), 0) FROM 会员积分明细 p WHERE p.往来单位名称 = i.往来单位名称 AND (p.单据日期 < i.单据日期 OR p.单据日期 = i.单据日期 AND p.rowid <= i.rowid)), 1 " +
                "FROM 会员基本信息 v JOIN 会员积分明细 i ON i.往来单位名称 = v.往来单位名称" + Filter + "AND date(i.单据日期) >= date(@0) AND date(i.单据日期) < date(@1) " +
                "UNION ALL " + Members + "@1, '期末结存', '', '', 0, 0, " + Sum("可用积分", "date(i.单据日期) < date(@1)") + ", 0, 0, " + Sum("总积分", "date(i.单据日期) < date(@1)") + ", 2 " + Integral + Filter + "GROUP BY v.往来单位名称 " +
                "ORDER BY 1, 序, 3", StartDate, EndDate, MemberID);
        }

        // The lines of the member present slips from StartDate to EndDate (both days included, as the present screens pass them).
        [WebMethod]
        public DataSet GetMemberPresentDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.赠品单编号, h.赠送日期, h.会员编号, ifnull(h.会员姓名, '') AS 会员姓名, h.仓库, d.商品名称, d.计量单位, d.单品抵扣积分, d.数量, d.抵扣积分小计, ifnull(h.经手人, '') AS 经手人 " +
                "FROM 会员赠品单 h JOIN 会员赠品单详细信息 d ON d.赠品单编号 = h.赠品单编号 WHERE date(h.赠送日期) >= date(@0) AND date(h.赠送日期) <= date(@1) ORDER BY h.赠送日期, h.赠品单编号, d.单内序号", StartDate, EndDate);
        }

        // POS day business: each day's till receipts per POS (both days included: the screen passes the last day, its drill-through one day twice).
        const string POSDay = "SELECT date(h.销售日期) AS 日期, h.POS机编号 AS POSID, h.仓库, COUNT(*) AS 单据数, " +
            "SUM(CASE WHEN h.业务类型 = '退货' THEN 0 ELSE h.总金额 END) AS 销售金额, SUM(CASE WHEN h.业务类型 = '退货' THEN h.总金额 ELSE 0 END) AS 退货金额, SUM(h.免收金额) AS 免收金额, " +
            "SUM(CASE WHEN h.结账状态 = '已赊账' THEN h.销售收入 ELSE 0 END) AS 赊账金额, SUM(CASE WHEN h.结账状态 = '收应收款' THEN h.销售收入 ELSE 0 END) AS 收应收款, " +
            "ifnull(SUM((SELECT SUM(p.顾客付款 - p.找零金额) FROM POS销售单付款信息 p WHERE p.销售单编号 = h.销售单编号)), 0) AS 实收金额 " +
            "FROM POS销售单基本信息 h WHERE h.结账状态 <> '未结账' AND date(h.销售日期) >= date(@0) AND date(h.销售日期) <= date(@1) GROUP BY 1, 2 ORDER BY 1, 2";

        [WebMethod]
        public DataSet GetPOSDayBusinessSummary(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, POSDay, StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetPOSDayBusinessDetail(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, POSDay, StartDate, EndDate);
        }

        // The lines of the till receipts of one POS (or all, POSID '') from StartDate up to EndDate (the day after the last).
        [WebMethod]
        public DataSet GetPOSSaleDetailInfo(string UserInfoString, string POSID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT d.用户编号, d.销售单编号, d.单内序号, d.商品名称, ifnull(g.规格, '') AS 规格, d.计量单位, d.零售价 AS 原始单价, d.销售单价, d.销售数量, d.金额, " +
                "h.销售日期, h.POS机编号, h.仓库, ifnull(h.顾客, '') AS 顾客, ifnull(h.收款员, '') AS 收款员 FROM POS销售单基本信息 h JOIN POS销售单详细信息 d ON d.销售单编号 = h.销售单编号 " +
                "LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE h.结账状态 <> '未结账' AND (@0 = '' OR h.POS机编号 = @0) AND date(h.销售日期) >= date(@1) AND date(h.销售日期) < date(@2) " +
                "ORDER BY h.销售日期, d.销售单编号, d.单内序号", POSID, StartDate, EndDate);
        }
    }
}
