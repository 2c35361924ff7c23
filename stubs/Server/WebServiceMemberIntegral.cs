// Stand-in server (stubs/Server): WebServiceMemberIntegral.asmx, the integral slips 赠送积分 (会员赠送积分单, adds
// total and usable integral) and 扣除积分 (会员扣除积分单, takes usable integral); each is booked in 会员积分明细, as is
// what a sale to a member earns (BookSale).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMemberIntegral : WebService
    {
        // Table, slip number, date and integral columns, and the slip number's prefix, of each kind.
        static string[] Names(string Kind)
        {
            return Kind == "赠送积分" ? new[] { "会员赠送积分单", "赠送积分单编号", "赠送日期", "赠送积分", "ZSJF" } : new[] { "会员扣除积分单", "扣除积分单编号", "扣除日期", "扣除积分", "KCJF" };
        }

        [WebMethod]
        public DataSet GetIntegralBillList(string UserInfoString, string Kind, DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            string[] n = Names(Kind);
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, " + n[1] + ", " + n[2] + ", 会员编号, " + n[3] + ", 经手人, 说明 FROM " + n[0]
                + " WHERE date(" + n[2] + ") BETWEEN date(@0) AND date(@1) ORDER BY " + n[1], DateFrom, DateTo);
        }

        [WebMethod]
        public bool IntegralBillIDExist(string UserInfoString, string Kind, string BillID, ref string ErrorMessage)
        {
            string[] n = Names(Kind);
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM " + n[0] + " WHERE " + n[1] + " = @0", BillID)) > 0;
        }

        // Prefix, today's date and the next number of the day: ZSJF200701010001.
        [WebMethod]
        public string GetNewIntegralBillID(string UserInfoString, string Kind, ref string ErrorMessage)
        {
            string[] n = Names(Kind);
            string prefix = n[4] + DateTime.Today.ToString("yyyyMMdd");
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return "";
                object last = db.Scalar("SELECT MAX(" + n[1] + ") FROM " + n[0] + " WHERE " + n[1] + " LIKE @0", prefix + "%");
                return prefix + ((last is string ? int.Parse(((string)last).Substring(prefix.Length)) : 0) + 1).ToString("0000");
            }
        }

        [WebMethod]
        public bool SaveIntegralBill(string UserInfoString, string Kind, string OldBillID, string BillID, DateTime BillDate, string MemberID, decimal Integral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            string[] n = Names(Kind);
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !WebServiceMemberBaseInfo.Found(db, MemberID, ref ErrorMessage))
                    return false;
                if (OldBillID == "" && IntegralBillIDExist(UserInfoString, Kind, BillID, ref ErrorMessage))
                {
                    ErrorMessage = Kind + "单编号“" + BillID + "”已经存在。\n";
                    return false;
                }
                Remove(db, Kind, OldBillID, AutoGrade);
                db.Execute("INSERT INTO " + n[0] + " (用户编号, " + n[1] + ", " + n[2] + ", 会员编号, " + n[3] + ", 经手人, 说明) VALUES (@0, @1, @2, @3, @4, @5, @6)",
                    db.User.UserID, BillID, BillDate, MemberID, Integral, Staff, Memo);
                return WebServiceMemberBaseInfo.AddIntegral(db, MemberID, BillDate, Kind, BillID, Memo, Kind == "赠送积分" ? Integral : 0, 0, Kind == "赠送积分" ? Integral : 0, Kind == "赠送积分" ? 0 : Integral, AutoGrade);
            }
        }

        [WebMethod]
        public bool DeleteIntegralBill(string UserInfoString, string Kind, string BillID, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Remove(db, Kind, BillID, AutoGrade);
        }

        // A sale (销售单 or POS销售单, its lines in Lines) to a member earns 积分比率 integral a yuan of its integral goods (是否积分 not 否,
        // sold at no less than their 积分单价) while the member function is on, from the rule's 开始日期; a return (退货) takes it back.
        // Booked again on each change, under the bill's 业务类型, as the sales list deletes it; levels follow with 是否自动升级会员等级.
        internal static void BookSale(ServerDb db, string Lines, string BillID, DateTime Date, string Kind, string Member)
        {
            DataTable t = db.Query("SELECT * FROM 会员积分规则").Tables[0];
            DataRow rule = t.Rows.Count == 0 ? null : t.Rows[0];
            string grade = rule == null ? "" : rule["是否自动升级会员等级"].ToString();
            foreach (DataRow r in db.Query("SELECT DISTINCT 往来单位名称, 业务类别 FROM 会员积分明细 WHERE 单据编号 = @0 AND 业务类别 IN ('销售', '退货')", BillID).Tables[0].Rows)
                WebServiceMemberBaseInfo.RemoveIntegral(db, r[0].ToString(), r[1].ToString(), BillID, grade);
            if (rule == null || rule["积分功能状态"].ToString() != "开启" || Convert.ToDateTime(rule["开始日期"]).Date > Date.Date || !WebServiceMemberBaseInfo.Exists(db, Member))
                return;
            decimal x = Convert.ToDecimal(rule["积分比率"]) * db.Sum("SELECT SUM(d.金额) FROM " + Lines + " d JOIN 商品基本信息 m ON m.商品内码 = d.商品内码"
                + " WHERE d.销售单编号 = @0 AND m.是否积分 IS NOT '否' AND d.销售单价 >= IFNULL(m.积分单价, 0)", BillID);
            if (x != 0)
                WebServiceMemberBaseInfo.AddIntegral(db, Member, Date, Kind, BillID, Kind, Math.Max(x, 0), Math.Max(-x, 0), Math.Max(x, 0), Math.Max(-x, 0), grade);
        }

        static bool Remove(ServerDb db, string Kind, string BillID, string AutoGrade)
        {
            string[] n = Names(Kind);
            object member = db.Scalar("SELECT 会员编号 FROM " + n[0] + " WHERE " + n[1] + " = @0", BillID);
            if (member == null)
                return false;
            db.Execute("DELETE FROM " + n[0] + " WHERE " + n[1] + " = @0", BillID);
            WebServiceMemberBaseInfo.RemoveIntegral(db, member.ToString(), Kind, BillID, AutoGrade);
            return true;
        }
    }
}
