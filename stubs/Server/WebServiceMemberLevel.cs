// Stand-in server (stubs/Server): WebServiceMemberLevel.asmx, the member levels (会员等级) in their order 序号.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMemberLevel : WebService
    {
        [WebMethod]
        public DataSet GetMemberLevelList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 等级名称, 积分线, 积分比例, 说明, 序号, 用户编号 FROM 会员等级 ORDER BY 序号");
        }

        [WebMethod]
        public bool InsertMemberLevel(string UserInfoString, string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || Exists(db, MemberLevelName, ref ErrorMessage))
                    return false;
                return db.Execute("INSERT INTO 会员等级 (用户编号, 序号, 等级名称, 积分线, 积分比例, 说明) VALUES (@0, (SELECT COALESCE(MAX(序号), 0) + 1 FROM 会员等级), @1, @2, @3, @4)",
                    db.User.UserID, MemberLevelName, Integral, IntegralRate, Memo) > 0;
            }
        }

        // A renamed level is renamed in the members and member prices as well.
        [WebMethod]
        public bool UpdateMemberLevel(string UserInfoString, string OldMemberLevelName, string MemberLevelName, decimal Integral, decimal IntegralRate, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || (OldMemberLevelName != MemberLevelName && Exists(db, MemberLevelName, ref ErrorMessage)))
                    return false;
                db.Execute("UPDATE 会员基本信息 SET 当前等级 = @1 WHERE 当前等级 = @0", OldMemberLevelName, MemberLevelName);
                db.Execute("UPDATE 商品会员价格信息 SET 会员等级 = @1 WHERE 会员等级 = @0", OldMemberLevelName, MemberLevelName);
                return db.Execute("UPDATE 会员等级 SET 等级名称 = @1, 积分线 = @2, 积分比例 = @3, 说明 = @4 WHERE 等级名称 = @0",
                    OldMemberLevelName, MemberLevelName, Integral, IntegralRate, Memo) > 0;
            }
        }

        // Deleting a level deletes its member prices too (FormMemberLevel asks about that first).
        [WebMethod]
        public bool DeleteMemberLevel(string UserInfoString, string MemberLevelName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 商品会员价格信息 WHERE 会员等级 = @0", MemberLevelName);
                return db.Execute("DELETE FROM 会员等级 WHERE 等级名称 = @0", MemberLevelName) > 0;
            }
        }

        // Swaps the level's 序号 with its neighbour's above (Step -1) or below (Step 1).
        [WebMethod]
        public bool MoveMemberLevel(string UserInfoString, string MemberLevelName, int Step, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                DataTable t = db.Query("SELECT 等级名称, 序号 FROM 会员等级 ORDER BY 序号").Tables[0];
                for (int i = 0; i < t.Rows.Count; i++)
                    if (t.Rows[i][0].ToString() == MemberLevelName && i + Step >= 0 && i + Step < t.Rows.Count)
                    {
                        db.Execute("UPDATE 会员等级 SET 序号 = @1 WHERE 等级名称 = @0", MemberLevelName, t.Rows[i + Step][1]);
                        db.Execute("UPDATE 会员等级 SET 序号 = @1 WHERE 等级名称 = @0", t.Rows[i + Step][0], t.Rows[i][1]);
                        return true;
                    }
                ErrorMessage = "会员等级“" + MemberLevelName + "”不能移动。\n";
                return false;
            }
        }

        static bool Exists(ServerDb db, string MemberLevelName, ref string ErrorMessage)
        {
            if (Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 会员等级 WHERE 等级名称 = @0", MemberLevelName)) == 0)
                return false;
            ErrorMessage = "会员等级“" + MemberLevelName + "”已经存在。\n";
            return true;
        }
    }
}
