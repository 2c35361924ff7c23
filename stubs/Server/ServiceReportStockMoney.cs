// Stand-in server (stubs/Server): WebServiceReport.asmx, stock and money reports (from the ledgers 商品出入库明细, 资金账户明细, 往来账明细).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // 库存预警：goods in business whose stock in a warehouse has run down to 0 or below.
        [WebMethod]
        public DataSet GetMerchandiseStorageAlert(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT m.商品内码, g.商品名称, m.仓库, SUM(m.数量) AS 库存数量 FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 " +
                "WHERE ifnull(g.是否正在经营, '是') = '是' GROUP BY m.商品内码, m.仓库 HAVING SUM(m.数量) <= 0 ORDER BY m.商品内码, m.仓库");
        }

        // 商品库存汇总: stock of each goods (summed over the warehouses, 仓库 = '全部'), or per warehouse (one, or each for 全部仓库).
        static string Balance(string Warehouse)
        {
            return "SELECT " + Warehouse + " AS 仓库, m.商品内码, g.商品编号, g.商品名称, ifnull(g.规格, '') AS 规格, g.计量单位, ifnull(g.商品类别, '') AS 商品类别, " +
                "SUM(m.数量) AS 库存数量, ROUND(SUM(m.金额), 2) AS 库存金额 FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 ";
        }

        [WebMethod]
        public DataSet GetStorageBalance(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, Balance("'全部'") + "GROUP BY m.商品内码 HAVING SUM(m.数量) <> 0 ORDER BY g.商品编号");
        }

        [WebMethod]
        public DataSet GetStorageBalanceByWareHouse(string UserInfoString, string Warehouse, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, Balance("m.仓库") + "WHERE @0 = '全部仓库' OR m.仓库 = @0 GROUP BY m.仓库, m.商品内码 HAVING SUM(m.数量) <> 0 ORDER BY m.仓库, g.商品编号", Warehouse);
        }

        // 商品类别库存: stock and value of each goods category.
        [WebMethod]
        public DataSet GetStorageTypeList(string UserInfoString, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(g.商品类别, '') AS 商品类别, ifnull(c.分类全称, '') AS 类别名称, SUM(m.数量) AS 库存数量, ROUND(SUM(m.金额), 2) AS 库存金额 " +
                "FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 GROUP BY g.商品类别 HAVING SUM(m.数量) <> 0 ORDER BY g.商品类别");
        }

        // 库存明细: each stock move from StartDate to EndDate of one warehouse (or 全部仓库), with its goods' name and category;
        // 单价 is the bill's price (a sale's sale price), 成本价 the move's amount a unit (a sale's cost, which 库存数量明细表 shows as its 单价).
        [WebMethod]
        public DataSet GetStorageChangeWithNameList(string UserInfoString, DateTime StartDate, DateTime EndDate, string Warehouse, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT m.单据类型 AS 业务分类, m.日期 AS 业务发生日期, m.日期 AS 记账日期, m.单据编号 AS 票据编号, m.仓库, m.商品内码, g.商品名称, g.计量单位, " +
                "g.商品类别 AS 商品类别编号, ifnull(c.分类全称, '') AS 商品类别, m.数量, ROUND(m.金额, 2) AS 金额, CASE WHEN m.数量 <> 0 THEN ROUND(IFNULL(" + WebServiceMerchandiseStorage.SaleAmount + " / -m.数量, m.金额 * 1.0 / m.数量), 2) ELSE 0 END AS 单价, " +
                "CASE WHEN m.数量 <> 0 THEN ROUND(m.金额 * 1.0 / m.数量, 2) ELSE 0 END AS 成本价 FROM 商品出入库明细 m JOIN 商品基本信息 g ON g.商品内码 = m.商品内码 LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 " +
                "WHERE date(m.日期) BETWEEN date(@0) AND date(@1) AND (@2 = '全部仓库' OR m.仓库 = @2) ORDER BY m.日期, m.单据编号", StartDate, EndDate, Warehouse);
        }
    }
}
