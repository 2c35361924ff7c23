// Stand-in server (stubs/Server): WebServiceMobileMessage.asmx. It stands in for the SMS gateway as well: a message
// is not sent anywhere, it is recorded in 短信发送记录 (what would have been sent). Also the SMS settings (短信参数)
// and the staff that get attendance messages (考勤员工).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMobileMessage : WebService
    {
        [WebMethod]
        public bool SendMessage(string UserInfoString, string PhoneID, string Receiver, string Content, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (PhoneID.Length != 11 || !long.TryParse(PhoneID, out long number))
                {
                    ErrorMessage = "手机号码“" + PhoneID + "”无效。\n";
                    return false;
                }
                return db.Execute("INSERT INTO 短信发送记录 (用户编号, 发送时间, 手机号码, 接收人, 短信内容) VALUES (@0, @1, @2, @3, @4)", db.User.UserID, DateTime.Now, PhoneID, Receiver, Content) > 0;
            }
        }

        [WebMethod]
        public DataSet GetMessageParameter(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 参数名称, 参数值 FROM 短信参数");
        }

        [WebMethod]
        public bool SaveMessageParameter(string UserInfoString, string ParameterName, string ParameterValue, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("INSERT OR REPLACE INTO 短信参数 (用户编号, 参数名称, 参数值) VALUES (@0, @1, @2)", db.User.UserID, ParameterName, ParameterValue) > 0;
        }

        [WebMethod]
        public DataSet GetKQStaff(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, 员工姓名, 考勤手机 FROM 考勤员工 ORDER BY 员工姓名");
        }

        // The rows (staffName, phoneID) become the staff that get attendance messages.
        [WebMethod]
        public bool SaveKQStaff(string UserInfoString, DataSet KQStaffDS, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 考勤员工");
                foreach (DataRow row in KQStaffDS.Tables[0].Rows)
                    db.Execute("INSERT INTO 考勤员工 (用户编号, 员工姓名, 考勤手机) VALUES (@0, @1, @2)", db.User.UserID, row["staffName"], row["phoneID"]);
                return true;
            }
        }
    }
}
