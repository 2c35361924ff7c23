// Stand-in server (stubs/Server): WebServicePOS.asmx, the uploaded till receipts of a period with their lines
// (the POS twin of WebServiceSell.GetSellAllDataList), for the POS sales reports by customer.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServicePOS
    {
        // One row per receipt line, from StartDate up to EndDate (the day after the last, as ClassPOS names it: BeforeDate).
        [WebMethod]
        public DataSet GetPOSSellAllDataList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT h.*, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.零售价, d.销售单价, d.销售数量, d.金额 FROM POS销售单基本信息 h " +
                "JOIN POS销售单详细信息 d ON d.销售单编号 = h.销售单编号 WHERE date(h.销售日期) >= date(@0) AND date(h.销售日期) < date(@1) ORDER BY h.销售单编号, d.单内序号", StartDate, EndDate);
        }
    }
}
