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
    }
}
