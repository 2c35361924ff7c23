// Stand-in server (stubs/Server): WebServiceReport.asmx, staff achievement (from 销售单基本信息 by 收款员) and the receipts it drills to.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    public partial class WebServiceReport
    {
        const string StaffBills = "FROM 销售单基本信息 WHERE ifnull(收款员, '') <> '' AND date(销售日期) >= date(@0) AND date(销售日期) < date(@1) ";

        // Summary: one row per staff (sales, returns = 业务类型 退货, money received, achievement = sales - returns); detail: one staff's bills, or everyone's for an empty StaffName.
        [WebMethod]
        public DataSet GetStaffAchievementSummay(string UserInfoString, DateTime StartDate, DateTime StopDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 收款员 AS 员工姓名, COUNT(*) AS 单据数, SUM(CASE WHEN 业务类型 = '退货' THEN 0 ELSE 总金额 END) AS 销售金额, " +
                "SUM(CASE WHEN 业务类型 = '退货' THEN 总金额 ELSE 0 END) AS 退货金额, SUM(收款金额) AS 收款金额, SUM(CASE WHEN 业务类型 = '退货' THEN -总金额 ELSE 总金额 END) AS 业绩金额 " +
                StaffBills + "GROUP BY 收款员 ORDER BY 收款员", StartDate, StopDate);
        }

        [WebMethod]
        public DataSet GetStaffAchievementDetail(string UserInfoString, string StaffName, DateTime StartDate, DateTime StopDate, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT 收款员 AS 员工姓名, 销售日期 AS 日期, 销售单编号 AS 单号, 业务类型, ifnull(顾客, '') AS 往来单位名称, 总金额 AS 金额, 收款金额 " +
                StaffBills + "AND (@2 = '' OR 收款员 = @2) ORDER BY 收款员, 销售日期, 销售单编号", StartDate, StopDate, StaffName);
        }

        // A receivable receipt (应收账款收款单) with its customer's address and phones.
        [WebMethod]
        public DataSet GetYSKSKDInfoBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return Report(UserInfoString, ref ErrorMessage, "SELECT r.顾客 AS 客户名称, ifnull(b.邮政地址, '') AS 客户地址, r.收款日期 AS 开单日期, ifnull(b.手机电话, '') AS 手机电话, ifnull(r.摘要, '') AS 摘要, " +
                "r.收款账户名称 AS 收款账户, ifnull(r.经手人, '') AS 经手人, ifnull(b.联系电话, '') AS 联系电话, r.收款金额 AS 金额 FROM 应收账款收款单 r LEFT JOIN 往来单位基本信息 b ON b.往来单位名称 = r.顾客 " +
                "WHERE r.应收账款收款单编号 = @0", ID);
        }

        [WebMethod]
        public DataSet GetManageYSKSKDInfoBYID(string UserInfoString, string ID, ref string ErrorMessage)
        {
            return GetYSKSKDInfoBYID(UserInfoString, ID, ref ErrorMessage);
        }

        [WebMethod]
        public DataSet GetPOSSaleBillBYID(string UserInfoString, string SaleID, ref string ErrorMessage)
        {
            return GetPOSSaleDetailByID(UserInfoString, SaleID, ref ErrorMessage);
        }
    }
}
