// Stand-in server (stubs/Server): WebServiceMemberPrice.asmx, each merchandise's price per member level (商品会员价格信息).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMemberPrice : WebService
    {
        const string Columns = "SELECT 用户编号, 商品内码, 商品名称, 会员等级, 会员价 FROM 商品会员价格信息";

        [WebMethod]
        public DataSet GetMemberPrice(string UserInfoString, string merchandiseID, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, Columns + " WHERE 商品内码 = @0", merchandiseID);
        }

        [WebMethod]
        public DataSet GetAllMemberPrice(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, Columns + " ORDER BY 商品内码");
        }

        [WebMethod]
        public bool UpdateMemberPrice(string UserInfoString, string merchandiseID, string merchandiseName, string MemberLevel, decimal Price, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Save(db, merchandiseID, merchandiseName, MemberLevel, Price);
        }

        // The rows (会员等级, 会员价) of MerchandiseMemberPriceDS become the merchandise's member prices.
        [WebMethod]
        public bool UpdateMemberGradePrice(string UserInfoString, string merchandiseID, string merchandiseName, DataSet MerchandiseMemberPriceDS, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                foreach (DataRow row in MerchandiseMemberPriceDS.Tables[0].Rows)
                    Save(db, merchandiseID, merchandiseName, row["会员等级"].ToString(), Convert.ToDecimal(row["会员价"]));
                return true;
            }
        }

        [WebMethod]
        public bool DeleteMemberPrice(string UserInfoString, string merchandiseID, string MemberLevel, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM 商品会员价格信息 WHERE 商品内码 = @0 AND 会员等级 = @1", merchandiseID, MemberLevel) >= 0;
        }

        [WebMethod]
        public bool MemberPriceExist(string UserInfoString, string MemberLevelName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 商品会员价格信息 WHERE 会员等级 = @0", MemberLevelName)) > 0;
        }

        static bool Save(ServerDb db, string merchandiseID, string merchandiseName, string MemberLevel, decimal Price)
        {
            return db.Execute("INSERT OR REPLACE INTO 商品会员价格信息 (用户编号, 商品内码, 商品名称, 会员等级, 会员价) VALUES (@0, @1, @2, @3, @4)",
                db.User.UserID, merchandiseID, merchandiseName, MemberLevel, Price) > 0;
        }
    }
}
