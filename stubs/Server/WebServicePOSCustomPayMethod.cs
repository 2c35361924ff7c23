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
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query("SELECT * FROM POS自定义付款方式 ORDER BY 结算方式");
        }

        [WebMethod]
        public bool InsertPOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("INSERT OR REPLACE INTO POS自定义付款方式 VALUES (@0, @1, @2, @3)", db.User.UserID, POSPayMethod, AccountName, Memo) > 0;
        }

        [WebMethod]
        public bool POSPayMethodExist(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Query("SELECT 1 FROM POS自定义付款方式 WHERE 结算方式 = @0", POSPayMethod).Tables[0].Rows.Count > 0;
        }

        [WebMethod]
        public bool UpdatePOSPayMethodInfo(string UserInfoString, string POSPayMethod, string AccountName, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("UPDATE POS自定义付款方式 SET 收款账户 = @1, 说明 = @2 WHERE 结算方式 = @0", POSPayMethod, AccountName, Memo) > 0;
        }

        // A pay method that uploaded POS payments name stays: deleting it would leave them without an account.
        [WebMethod]
        public bool AllowDeletePOSPayMethodCategory(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Query("SELECT 1 FROM POS销售单付款信息 WHERE 结算方式 = @0", POSPayMethod).Tables[0].Rows.Count == 0;
        }

        [WebMethod]
        public bool DeletePOSPayMethodInfo(string UserInfoString, string POSPayMethod, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM POS自定义付款方式 WHERE 结算方式 = @0", POSPayMethod) > 0;
        }
    }
}
