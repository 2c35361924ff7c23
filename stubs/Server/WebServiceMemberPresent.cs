// Stand-in server (stubs/Server): WebServiceMemberPresent.asmx, the member present slips (会员赠品单 and its lines);
// a slip's 抵扣积分总数 is booked in 会员积分明细 as usable integral taken (业务类别 派发赠品), its lines leave its 仓库 at cost.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMemberPresent : WebService
    {
        [WebMethod]
        public DataSet GetMemberPresentList(string UserInfoString, DateTime DateFrom, DateTime DateTo, int WithDetail, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, WithDetail == 0 ? "SELECT * FROM 会员赠品单 p WHERE date(赠送日期) BETWEEN date(@0) AND date(@1) ORDER BY 赠品单编号"
                : "SELECT p.*, d.单内序号, d.商品内码, d.商品名称, d.计量单位, d.单品抵扣积分, d.数量, d.抵扣积分小计 FROM 会员赠品单 p LEFT JOIN 会员赠品单详细信息 d ON d.赠品单编号 = p.赠品单编号"
                + " WHERE date(p.赠送日期) BETWEEN date(@0) AND date(@1) ORDER BY p.赠品单编号, d.单内序号", DateFrom, DateTo);
        }

        [WebMethod]
        public bool MemberPresentIDExist(string UserInfoString, string MemberPresentID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 会员赠品单 WHERE 赠品单编号 = @0", MemberPresentID)) > 0;
        }

        // ZPD, today's date and the next number of the day.
        [WebMethod]
        public string GetNewMemberPresentID(string UserInfoString, ref string ErrorMessage)
        {
            string prefix = "ZPD" + DateTime.Today.ToString("yyyyMMdd");
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                object last = db == null ? null : db.Scalar("SELECT MAX(赠品单编号) FROM 会员赠品单 WHERE 赠品单编号 LIKE @0", prefix + "%");
                return db == null ? "" : prefix + ((last is string ? int.Parse(((string)last).Substring(prefix.Length)) : 0) + 1).ToString("0000");
            }
        }

        [WebMethod]
        public bool SaveMemberPresent(string UserInfoString, string OldMemberPresentID, string MemberPresentID, string MemberID, DateTime PresentDate, string Warehouse, string MemberName, decimal UseIntegral, string Staff, string Memo, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !WebServiceMemberBaseInfo.Found(db, MemberID, ref ErrorMessage))
                    return false;
                if (OldMemberPresentID == "" && MemberPresentIDExist(UserInfoString, MemberPresentID, ref ErrorMessage))
                {
                    ErrorMessage = "赠品单编号“" + MemberPresentID + "”已经存在。\n";
                    return false;
                }
                object oldMember = db.Scalar("SELECT 会员编号 FROM 会员赠品单 WHERE 赠品单编号 = @0", OldMemberPresentID);
                if (oldMember != null)
                    WebServiceMemberBaseInfo.RemoveIntegral(db, oldMember.ToString(), "派发赠品", OldMemberPresentID, AutoGrade);
                db.Execute("INSERT OR REPLACE INTO 会员赠品单 (用户编号, 赠品单编号, 会员编号, 赠送日期, 仓库, 会员姓名, 抵扣积分总数, 经手人, 备注) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                    db.User.UserID, MemberPresentID, MemberID, PresentDate, Warehouse, MemberName, UseIntegral, Staff, Memo);
                Book(db, MemberPresentID);
                return WebServiceMemberBaseInfo.AddIntegral(db, MemberID, PresentDate, "派发赠品", MemberPresentID, "派发赠品", 0, 0, 0, UseIntegral, AutoGrade);
            }
        }

        [WebMethod]
        public bool DeleteMemberPresent(string UserInfoString, string MemberPresentID, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                object member = db == null ? null : db.Scalar("SELECT 会员编号 FROM 会员赠品单 WHERE 赠品单编号 = @0", MemberPresentID);
                if (member == null)
                    return false;
                db.Execute("DELETE FROM 会员赠品单详细信息 WHERE 赠品单编号 = @0", MemberPresentID);
                db.Execute("DELETE FROM 会员赠品单 WHERE 赠品单编号 = @0", MemberPresentID);
                db.Unbook("会员赠品单", MemberPresentID);
                WebServiceMemberBaseInfo.RemoveIntegral(db, member.ToString(), "派发赠品", MemberPresentID, AutoGrade);
                return true;
            }
        }

        [WebMethod]
        public DataSet GetMemberPresentDetail(string UserInfoString, string MemberPresentID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 会员赠品单详细信息 WHERE 赠品单编号 = @0 ORDER BY 单内序号", MemberPresentID);
        }

        [WebMethod]
        public bool SaveMemberPresentDetail(string UserInfoString, string MemberPresentID, int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Integral, decimal Amount, decimal SubTotal, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("INSERT OR REPLACE INTO 会员赠品单详细信息 (用户编号, 赠品单编号, 单内序号, 商品内码, 商品名称, 计量单位, 单品抵扣积分, 数量, 抵扣积分小计) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8)",
                    db.User.UserID, MemberPresentID, Number, MerchandiseID, MerchandiseName, Unit, Integral, Amount, SubTotal) > 0 && Book(db, MemberPresentID);
        }

        [WebMethod]
        public bool DeleteMemberPresentDetail(string UserInfoString, string MemberPresentID, int Number, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM 会员赠品单详细信息 WHERE 赠品单编号 = @0 AND 单内序号 = @1", MemberPresentID, Number) > 0 && Book(db, MemberPresentID);
        }

        // Books the slip's lines again as stock leaving its 仓库 at the average cost, as a loss does.
        static bool Book(ServerDb db, string MemberPresentID)
        {
            db.Unbook("会员赠品单", MemberPresentID);
            foreach (DataRow r in db.Query("SELECT p.赠送日期, p.仓库, d.商品内码, d.数量 FROM 会员赠品单 p JOIN 会员赠品单详细信息 d ON d.赠品单编号 = p.赠品单编号 WHERE p.赠品单编号 = @0", MemberPresentID).Tables[0].Rows)
                db.BookStockAtCost("会员赠品单", MemberPresentID, Convert.ToDateTime(r[0]), r[1].ToString(), r[2].ToString(), -Convert.ToDecimal(r[3]));
            return true;
        }
    }
}
