// Stand-in server (stubs/Server): WebServiceReport.asmx, the purchase lines the stock reports drill to (进货单*).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // One row per purchase bill line from StartDate up to EndDate (the day after the last): columns 0-9 the head, 10 on the line.
        [WebMethod]
        public DataSet GetStockDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT h.用户编号, h.进货单编号, h.进货日期, ifnull(h.业务类型, '') AS 业务类型, ifnull(h.供货商, '') AS 供货商, h.总金额, ifnull(h.结算状态, '') AS 结算状态, " +
                "h.付款金额, ifnull(h.货款支出账户, '') AS 货款支出账户, ifnull(h.经手人, '') AS 经手人, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.进货单价, d.进货数量, d.金额, ifnull(h.备注, '') AS 备注, d.仓库 " +
                "FROM 进货单基本信息 h JOIN 进货单详细信息 d ON d.进货单编号 = h.进货单编号 WHERE date(h.进货日期) >= date(@0) AND date(h.进货日期) < date(@1) ORDER BY h.进货单编号, d.单内序号", StartDate, EndDate);
        }
    }
}
