// Stand-in server (stubs/Server): WebServiceReport.asmx, purchase reports (from 进货单基本信息, 进货单详细信息 and 商品基本信息).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // Report dates run from StartDate up to EndDate, which the screens pass as the day after the last.
        // One row per purchase bill line (a bill without lines gives one row with empty line columns):
        // columns 0-9 the bill's head, 10-18 the line with the bill's 备注 at 17, then the goods' 品名规格 and category.
        const string PurchaseLines = "SELECT h.用户编号, h.进货单编号, h.进货日期, ifnull(h.业务类型, '') AS 业务类型, ifnull(h.供货商, '') AS 供货商, h.总金额, ifnull(h.结算状态, '') AS 结算状态, " +
            "h.付款金额, ifnull(h.货款支出账户, '') AS 货款支出账户, ifnull(h.经手人, '') AS 经手人, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.进货单价, d.进货数量, d.金额, " +
            "ifnull(h.备注, '') AS 备注, d.仓库, trim(d.商品名称 || ' ' || ifnull(g.规格, '')) AS 品名规格, ifnull(c.商品类别, '') AS 商品类别, ifnull(g.商品类别, '') AS 商品类别编号 " +
            "FROM 进货单基本信息 h LEFT JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
            "LEFT JOIN 商品类别 c ON c.类别编号 = g.商品类别 WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) ";

        const string ByBill = "ORDER BY h.进货单编号, d.单内序号";

        [WebMethod]
        public DataSet GetStockDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + ByBill, StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetStockgoodsDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + "AND d.商品名称 IS NOT NULL ORDER BY d.商品名称, h.进货单编号, d.单内序号", StartDate, EndDate);
        }

        [WebMethod]
        public DataSet GetStockDetailListByVendor(string UserInfoString, DateTime StartDate, DateTime EndDate, string VenodrName, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + "AND h.供货商 = @2 " + ByBill, StartDate, EndDate, VenodrName);
        }

        [WebMethod]
        public DataSet GetStockDetailListByGoodsName(string UserInfoString, DateTime StartDate, DateTime EndDate, string GoodsName, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + "AND d.商品名称 = @2 " + ByBill, StartDate, EndDate, GoodsName);
        }

        // The lines of the goods in one category (its 类别编号) and its subcategories.
        [WebMethod]
        public DataSet GetStockDetailListByType(string UserInfoString, DateTime StartDate, DateTime EndDate, string TypeID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + "AND d.商品名称 IS NOT NULL AND substr(ifnull(g.商品类别, ''), 1, length(@2)) = @2 " + ByBill, StartDate, EndDate, TypeID);
        }

        [WebMethod]
        public DataSet GetStockDetailByStaffName(string UserInfoString, DateTime StartDate, DateTime EndDate, string StaffName, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, PurchaseLines + "AND ifnull(h.经手人, '') = @2 " + ByBill, StartDate, EndDate, StaffName);
        }

        // Purchases per category of the given level (2 characters of 类别编号 a level); 销售数量 is the name DataSetStockType gives the quantity.
        [WebMethod]
        public DataSet GetStockTypeList(string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT substr(ifnull(g.商品类别, ''), 1, 2 * @2) AS 商品类别编号, ifnull(c.商品类别, '') AS 商品类别, SUM(d.进货数量) AS 销售数量, SUM(d.金额) AS 金额 " +
                "FROM 进货单基本信息 h JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 LEFT JOIN 商品基本信息 g ON g.商品内码 = d.商品内码 " +
                "LEFT JOIN 商品类别 c ON c.类别编号 = substr(g.商品类别, 1, 2 * @2) WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) GROUP BY 1, 2 ORDER BY 1", StartDate, EndDate, Grade);
        }

        // Purchases per staff (the bills' 经手人): bills, quantity and amount.
        [WebMethod]
        public DataSet GetStockStaffList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT ifnull(h.经手人, '') AS 员工, COUNT(DISTINCT h.进货单编号) AS 单据数, ifnull(SUM(d.进货数量), 0) AS 进货数量, ifnull(SUM(d.金额), 0) AS 金额 " +
                "FROM 进货单基本信息 h LEFT JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) GROUP BY 1 ORDER BY 1", StartDate, EndDate);
        }

        // Purchases per month: bills, quantity and amount.
        [WebMethod]
        public DataSet GetStockYearReport(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT strftime('%Y-%m', h.进货日期) AS 月份, COUNT(DISTINCT h.进货单编号) AS 单据数, ifnull(SUM(d.进货数量), 0) AS 进货数量, ifnull(SUM(d.金额), 0) AS 进货金额 " +
                "FROM 进货单基本信息 h LEFT JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) GROUP BY 1 ORDER BY 1", StartDate, EndDate);
        }
    }
}
