// Stand-in server (stubs/Server): WebServiceReport.asmx, member reports (from 会员积分明细).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        // 会员积分明细: one member's integral moves from StartDate to EndDate.
        [WebMethod]
        public DataSet GetMemberIntegralDetail(string UserInfoString, string MemberID, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 往来单位名称 AS 会员编号, 单据日期, 业务类别, ifnull(单据编号, '') AS 单据编号, ifnull(摘要, '') AS 摘要, 增加总积分, 减少总积分, 增加可用积分, 减少可用积分 " +
                "FROM 会员积分明细 WHERE 往来单位名称 = @0 AND date(单据日期) BETWEEN date(@1) AND date(@2) ORDER BY 单据日期", MemberID, StartDate, EndDate);
        }
    }
}
