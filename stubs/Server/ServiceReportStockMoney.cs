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
    }
}
