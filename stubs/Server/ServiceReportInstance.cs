// Stand-in server (stubs/Server): WebServiceReport.asmx, the reports of FormMain.StockReport: purchases (进货单*),
// unpaid sales (销售单基本信息) and the uploaded till receipts (POS销售单*; a receipt still 未结账 is not a sale yet).
// Two date conventions, as the screens pass them: up to EndDate, the day after the last (DateBeforeEnd), or up to the
// last day itself, passed at 23:59 (DateThroughEnd).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        static string DateBeforeEnd(string column) { return "date(" + column + ") >= date(@0) AND date(" + column + ") < date(@1) "; }
        static string DateThroughEnd(string column) { return "date(" + column + ") BETWEEN date(@0) AND date(@1) "; }

        // One row per purchase bill line, with the bill's head, 品名规格 (名称 + 规格) and the goods' category (code and name).
        const string StockLines = "SELECT h.进货单编号, h.进货日期, h.业务类型, h.供货商, h.结算状态, h.总金额, h.付款金额, ifnull(h.经手人, '') AS 经手人, " +
            "d.单内序号, d.商品内码, d.商品名称, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, ifnull(g.商品类别, '') AS 商品类别编号, ifnull(c.商品类别, '') AS 商品类别, " +
            "d.计量单位, d.进货单价, d.进货数量, d.金额, d.仓库, ifnull(d.备注, '') AS 备注 " +
            "FROM 进货单基本信息 h JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 ";

        // Per supplier: bills, money, paid and unpaid.
        [WebMethod]
        public DataSet GetGHSGH(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 供货商, COUNT(*) AS 单据数, SUM(总金额) AS 进货金额, SUM(付款金额) AS 付款金额, SUM(总金额 - 付款金额) AS 未付金额 " +
                "FROM 进货单基本信息 WHERE " + DateBeforeEnd("进货日期") + "GROUP BY 供货商 ORDER BY 供货商", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetGHSGHMXReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, StockLines + "WHERE " + DateBeforeEnd("h.进货日期") + "ORDER BY h.供货商, h.进货日期, h.进货单编号, d.单内序号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetGHSGHHZJMXB(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, StockLines + "WHERE " + DateThroughEnd("h.进货日期") + "ORDER BY h.进货日期, h.进货单编号, d.单内序号", StartDate, EndDate);
        }

        // The purchase lines of one merchandise (by name).
        [WebMethod]
        public DataSet GetStockDetailOne(string UserInfoString, string MerchandiseName, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, StockLines + "WHERE " + DateBeforeEnd("h.进货日期") + "AND d.商品名称 = @2 ORDER BY h.进货日期, h.进货单编号, d.单内序号", StartDate, EndDate, MerchandiseName);
        }

        // Sales bills whose money was not all received.
        [WebMethod]
        public DataSet GetNoPayMoneySale(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 销售单编号, 销售日期, 业务类型, ifnull(顾客, '') AS 顾客, 仓库, 总金额, 收款金额, 总金额 - 收款金额 AS 未收金额, 结算状态, " +
                "ifnull(收款员, '') AS 收款员, ifnull(备注, '') AS 备注 FROM 销售单基本信息 WHERE 总金额 <> 收款金额 AND " + DateThroughEnd("销售日期") + "ORDER BY 销售日期, 销售单编号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetPOSSellBaseInfo(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 销售单编号, 销售日期, 业务类型, POS机编号, 仓库, ifnull(顾客, '') AS 顾客, 总金额, 结账状态, 免收金额, 销售收入, " +
                "ifnull(收款员, '') AS 收款员, ifnull(备注, '') AS 备注 FROM POS销售单基本信息 WHERE 结账状态 <> '未结账' AND " + DateThroughEnd("销售日期") + "ORDER BY 销售日期, 销售单编号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetPOSSellDetailAll(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.销售单编号, h.销售日期, h.业务类型, h.POS机编号, h.仓库, ifnull(h.顾客, '') AS 顾客, h.结账状态, ifnull(h.收款员, '') AS 收款员, " +
                "d.单内序号, d.商品内码, d.商品名称, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, ifnull(g.商品类别, '') AS 商品类别编号, ifnull(c.商品类别, '') AS 商品类别, " +
                "d.计量单位, d.零售价, d.销售单价, d.销售数量, d.金额 FROM POS销售单基本信息 h JOIN POS销售单详细信息 d ON d.销售单编号 = h.销售单编号 " +
                "LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 " +
                "WHERE h.结账状态 <> '未结账' AND " + DateThroughEnd("h.销售日期") + "ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
        }
    }
}
