// Stand-in server (stubs/Server): WebServiceMemberIntegral.asmx, the integral slips 赠送积分 (会员赠送积分单, adds
// total and usable integral) and 扣除积分 (会员扣除积分单, takes usable integral); each is booked in 会员积分明细.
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
