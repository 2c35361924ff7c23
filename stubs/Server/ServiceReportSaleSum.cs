// Stand-in server (stubs/Server): WebServiceReport.asmx, the sales bill list (销售单列表, from 销售单基本信息).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // One row per sales bill of the period (EndDate the day after the last), with what it cost and what was received;
        // the screen filters the unpaid bills (总金额 <> 收款金额) and the returns itself.
        [WebMethod]
        public DataSet GetSaleNoPay(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 用户编号, 销售单编号, 销售日期, 业务类型, ifnull(顾客, '') AS 顾客, ifnull(顾客, '') AS 往来单位名称, 仓库, " +
                "ifnull(收款员, '') AS 收款员, 结算状态, 总金额, 收款金额, ifnull(货款收款账户, '') AS 货款收款账户, ifnull(备注, '') AS 备注 FROM 销售单基本信息 " +
                "WHERE date(销售日期) >= date(@0) AND date(销售日期) < date(@1) ORDER BY 销售单编号", StartDate, EndDate);
        }
    }
}
