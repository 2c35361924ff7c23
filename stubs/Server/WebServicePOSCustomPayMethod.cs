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
    }
}
