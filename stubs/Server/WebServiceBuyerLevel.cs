// Stand-in server (stubs/Server): WebServiceBuyerLevel.asmx, the customer levels (客户等级), in the order of 等级.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    /// <summary>
    /// Lists, adds, renames and deletes customer levels in the caller's database. Insert rejects a
    /// name that is already used, and update rejects one only when the name changes; a database
    /// that cannot be opened gives false or an empty DataSet.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceBuyerLevel : WebService
    {
        [WebMethod]
        public DataSet GetBuyerLevel(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db == null ? new DataSet() : db.Query("SELECT 用户编号, 等级, 等级名称, 说明 FROM 客户等级 ORDER BY 等级");
            }
        }

        [WebMethod]
        public bool InsertBuyerLevel(string UserInfoString, int BuyerLevel, string BuyerLevelName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 客户等级 WHERE 等级名称 = @0", BuyerLevelName)) > 0)
                {
                    ErrorMessage = "客户等级“" + BuyerLevelName + "”已经存在。\n";
                    return false;
                }
                return db.Execute("INSERT INTO 客户等级 (用户编号, 等级, 等级名称, 说明) VALUES (@0, @1, @2, @3)", db.User.UserID, BuyerLevel, BuyerLevelName, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateBuyerLevel(string UserInfoString, string OldBuyerLevelName, string BuyerLevelName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (OldBuyerLevelName != BuyerLevelName && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 客户等级 WHERE 等级名称 = @0", BuyerLevelName)) > 0)
                {
                    ErrorMessage = "客户等级“" + BuyerLevelName + "”已经存在。\n";
                    return false;
                }
                return db.Execute("UPDATE 客户等级 SET 等级名称 = @1, 说明 = @2 WHERE 等级名称 = @0", OldBuyerLevelName, BuyerLevelName, Memo) > 0;
            }
        }

        [WebMethod]
        public bool DeleteBuyerLevel(string UserInfoString, string ShortName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db != null && db.Execute("DELETE FROM 客户等级 WHERE 等级名称 = @0", ShortName) > 0;
            }
        }
    }
}
