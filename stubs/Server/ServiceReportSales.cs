// Stand-in server (stubs/Server): WebServiceReport.asmx, sales and purchase reports (from 销售单*, 进货单* and 商品基本信息).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // One row per sales bill line, with the bill's head, the goods' category and 品名规格 (名称 + 规格).
        const string SaleLines = "SELECT h.用户编号, h.销售单编号, h.销售日期, h.业务类型, ifnull(h.顾客, '') AS 顾客, ifnull(h.顾客, '') AS 往来单位名称, h.仓库, ifnull(h.收款员, '') AS 收款员, h.结算状态, h.总金额, h.收款金额, " +
            "ifnull(h.货款收款账户, '') AS 货款收款账户, " +
            "d.单内序号, d.商品内码, d.商品名称, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, ifnull(g.商品类别, '') AS 商品类别, ifnull(g.商品类别, '') AS 商品类别编号, d.计量单位, d.零售价, d.销售单价, d.销售数量, d.金额, ifnull(d.备注, '') AS 备注 " +
            "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 ";

        [WebMethod]
        public DataSet GetSaleList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, SaleLines + "WHERE date(h.销售日期) BETWEEN date(@0) AND date(@1) ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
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
            return Report(UserInfoString, ref ErrorMessage, "SELECT substr(ifnull(g.商品类别, ''), 1, 2 * @2) AS 商品类别编号, ifnull(c.商品类别, '') AS 商品类别, SUM(d.销售数量) AS 销售数量, SUM(d.金额) AS 金额 " +
                "FROM 销售单基本信息 h JOIN 销售单详细信息 d ON d.销售单编号 = h.销售单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
                "LEFT JOIN 商品类别 c ON c.类别编号 = substr(g.商品类别, 1, 2 * @2) WHERE date(h.销售日期) BETWEEN date(@0) AND date(@1) GROUP BY 1, 2 ORDER BY 1", StartDate, EndDate, Grade);
        }
    }
}
