// Stand-in server (stubs/Server): WebServicePOSCustomPayMethod.asmx, the POS's own pay methods (POS自定义付款方式) and their accounts.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServicePOSCustomPayMethod : WebService
    {
        [WebMethod]
        public DataSet GetPOSPayMethodList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM POS自定义付款方式 ORDER BY 结算方式");
        }

        [WebMethod]
        public bool POSPayMethodExist(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Scalar("SELECT 1 FROM POS自定义付款方式 WHERE 结算方式 = @0", POSPayMethod) != null;
        }

        [WebMethod]
        public bool InsertPOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Scalar("SELECT 1 FROM POS自定义付款方式 WHERE 结算方式 = @0", POSPayMethod) == null
                    ? db.Execute("INSERT INTO POS自定义付款方式 (用户编号, 结算方式, 收款账户, 说明) VALUES (@0, @1, @2, @3)", db.User.UserID, POSPayMethod, AccountName, Memo) > 0
                    : ServiceStaff.Fail(ref ErrorMessage, "结算方式“" + POSPayMethod + "”已经存在。\n"));
        }

        [WebMethod]
        public bool UpdatePOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE POS自定义付款方式 SET 收款账户 = @1, 说明 = @2 WHERE 结算方式 = @0", POSPayMethod, AccountName, Memo) > 0
                    || ServiceStaff.Fail(ref ErrorMessage, "结算方式“" + POSPayMethod + "”不存在。\n"));
        }

        [WebMethod]
        public bool DeletePOSPayMethodInfo(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("DELETE FROM POS自定义付款方式 WHERE 结算方式 = @0", POSPayMethod) > 0
                    || ServiceStaff.Fail(ref ErrorMessage, "结算方式“" + POSPayMethod + "”不存在。\n"));
        }

        // A pay method may go while no uploaded POS sale was paid with it (POS销售单付款信息.结算方式).
        [WebMethod]
        public bool AllowDeletePOSPayMethodCategory(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Scalar("SELECT 1 FROM POS销售单付款信息 WHERE 结算方式 = @0 LIMIT 1", POSPayMethod) == null;
        }
    }
}
