// Stand-in server (stubs/Server): WebServiceReport.asmx, sales and purchase reports (from 销售单*, 进货单* and 商品基本信息).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // Report dates run from StartDate up to EndDate, which the screens pass as the day after the last.
        // One row per sales bill line, with the bill's head, the goods' category and 品名规格 (名称 + 规格).
        // The screens read columns 0-17 by position: 2 date, 3 type, 4 warehouse, 5 buyer, 6 total, 7 received, 9 account,
        // 10 staff, 11-17 the line (单内序号, 商品名称, 计量单位, 销售单价, 销售数量, 金额, 备注).
        const string SaleLines = "SELECT h.用户编号, h.销售单编号, h.销售日期, h.业务类型, h.仓库, ifnull(h.顾客, '') AS 往来单位名称, h.总金额, h.收款金额, h.结算状态, " +
            "ifnull(h.货款收款账户, '') AS 货款收款账户, ifnull(h.收款员, '') AS 收款员, " +
            "d.单内序号, d.商品名称, d.计量单位, d.销售单价, d.销售数量, d.金额, ifnull(d.备注, '') AS 备注, ifnull(h.顾客, '') AS 顾客, d.零售价, " +
            "d.商品内码, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, ifnull(c.商品类别, '') AS 商品类别, ifnull(g.商品类别, '') AS 商品类别编号 " +
            "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 ";

        [WebMethod]
        public DataSet GetSaleList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, SaleLines + "WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetSaleBillBYID(string UserInfoString, string SaleID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, SaleLines + "WHERE h.销售单编号 = @0 ORDER BY d.单内序号", SaleID);
        }

        // A till receipt: columns 0-6 the head (日期, POS机, 仓库, 结算状态, 售货员, 客户, 会员卡), 7-14 the lines.
        [WebMethod]
        public DataSet GetPOSSaleDetailByID(string UserInfoString, string SaleID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.销售日期, '' AS POS机编号, h.仓库, h.结算状态, ifnull(h.收款员, '') AS 收款员, ifnull(h.顾客, '') AS 顾客, ifnull(h.顾客, '') AS 会员卡, " +
                "d.单内序号, d.商品名称, ifnull(g.规格, '') AS 规格, d.计量单位, d.零售价 AS 原始单价, d.销售单价, d.销售数量, d.金额 FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 " +
                "LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 WHERE h.销售单编号 = @0 ORDER BY d.单内序号", SaleID);
        }

        // Sales per category of the given level (2 characters of 类别编号 a level).
        [WebMethod]
        public DataSet GetSaleTypeList(string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT substr(ifnull(g.商品类别, ''), 1, 2 * @2) AS 商品类别编号, ifnull(c.商品类别, '') AS 商品类别, CAST(SUM(d.销售数量) AS REAL) AS 销售数量, CAST(SUM(d.金额) AS REAL) AS 金额 " +
                "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
                "LEFT JOIN 商品类别 c ON c.类别编号 = substr(g.商品类别, 1, 2 * @2) WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) GROUP BY 1, 2 ORDER BY 1", StartDate, EndDate, Grade);
        }

        // Sales lines with their cost: the cost the stock ledger booked for the bill's goods (ServerDb.BookStockAtCost).
        const string ProfitLines = "SELECT h.销售单编号, h.销售日期, h.业务类型, ifnull(h.顾客, '') AS 顾客, ifnull(h.收款员, '') AS 收款员, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, " +
            "d.计量单位, d.销售数量, d.销售单价, d.金额, round(c.成本价, 2) AS 成本价, round(c.成本价 * d.销售数量, 2) AS 成本金额, round(d.金额 - c.成本价 * d.销售数量, 2) AS 毛利 " +
            "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
            "JOIN (SELECT 单据编号, 商品内码, ifnull(SUM(金额) * 1.0 / SUM(数量), 0) AS 成本价 FROM 商品出入库明细 WHERE 单据类型 = '销售单基本信息' GROUP BY 1, 2) c " +
            "ON c.单据编号 = h.销售单编号 AND c.商品内码 = d.商品内码 WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1)";

        [WebMethod]
        public DataSet GetSaleProfit(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, ProfitLines + " ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
        }

        // Profit summed by customer, merchandise, staff or bill (条件1 the key).
        [WebMethod]
        public DataSet GetSaleProfitSum(string UserInfoString, DateTime StartDate, DateTime EndDate, string SumType, ref string ErrorMessage)
        {
            string key = SumType == "按商品方式汇总" ? "品名规格" : SumType == "按员工方式汇总" ? "收款员" : SumType == "按单方式汇总" ? "销售单编号" : "顾客";
            return Report(UserInfoString, ref ErrorMessage, "SELECT " + key + " AS 条件1, CAST(SUM(销售数量) AS REAL) AS 销售数量, CAST(SUM(金额) AS REAL) AS 销售金额, CAST(SUM(成本金额) AS REAL) AS 成本金额, CAST(SUM(毛利) AS REAL) AS 毛利 FROM (" +
                ProfitLines + ") GROUP BY 1 ORDER BY 1", StartDate, EndDate);
        }

        // Sales per month: bills, quantity and amount.
        [WebMethod]
        public DataSet GetSaleYearReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT strftime('%Y-%m', h.销售日期) AS 月份, COUNT(DISTINCT h.销售单编号) AS 单据数, CAST(SUM(d.销售数量) AS REAL) AS 销售数量, CAST(SUM(d.金额) AS REAL) AS 销售金额 " +
                "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) GROUP BY 1 ORDER BY 1", StartDate, EndDate);
        }

        // Lines sold under their 零售价, with the discount given.
        [WebMethod]
        public DataSet GetSaleDiscount(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.销售单编号, h.销售日期, h.业务类型, ifnull(h.顾客, '') AS 顾客, ifnull(h.收款员, '') AS 收款员, d.商品名称, d.计量单位, d.零售价, d.销售单价, d.销售数量, " +
                "round((d.零售价 - d.销售单价) * d.销售数量, 2) AS 折扣金额, d.金额 FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 " +
                "WHERE d.销售单价 < d.零售价 AND date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetCustomerList(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT DISTINCT 顾客 FROM 销售单基本信息 WHERE ifnull(顾客, '') <> '' ORDER BY 顾客");
        }

        [WebMethod]
        public DataSet GetGoodsList(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT DISTINCT 商品名称 FROM 销售单详细信息 ORDER BY 商品名称");
        }

        // 销售分析: what one customer bought, by merchandise; who bought one merchandise, by customer.
        const string Analysis = ", COUNT(DISTINCT h.销售单编号) AS 销售次数, CAST(SUM(d.销售数量) AS REAL) AS 销售数量, CAST(SUM(d.金额) AS REAL) AS 销售金额 FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 " +
            "WHERE date(h.销售日期) >= date(@1) AND date(h.销售日期) < date(@2) AND ";

        [WebMethod]
        public DataSet GetCustomerSaleAnalysis(string UserInfoString, string Customer, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT d.商品名称 AS 项目" + Analysis + "h.顾客 = @0 GROUP BY 1 ORDER BY 1", Customer, StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetMerchandiseSaleAnalysis(string UserInfoString, string Merchandise, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(h.顾客, '') AS 项目" + Analysis + "d.商品名称 = @0 GROUP BY 1 ORDER BY 1", Merchandise, StartDate, EndDate);
        }

        // Merchandise ranked by the amount sold at the POS (the uploaded POS sales; the POS line keeps the name as shown, with its code).
        [WebMethod]
        public DataSet GetSalePOSOrder(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT IFNULL(m.商品名称, d.商品名称) AS 商品名称, d.计量单位, CAST(SUM(d.销售数量) AS REAL) AS 销售数量, CAST(SUM(d.金额) AS REAL) AS 销售金额 FROM POS销售单基本信息 h " +
                "JOIN POS销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 m ON m.商品内码 = d.商品内码 " +
                "WHERE h.结账状态 <> '未结账' AND date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) GROUP BY 1, 2 ORDER BY 4 DESC, 3 DESC", StartDate, EndDate);
        }
    }
}
