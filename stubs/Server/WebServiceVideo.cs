// Stand-in server (stubs/Server): WebServiceVideo.asmx, the merchant's cameras (摄像机信息).
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceVideo : WebService
    {
        [WebMethod]
        public DataSet GetVideoList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 摄像机信息 ORDER BY 监控窗口号, 摄像机机身编号");
        }

        // Adds (OldVidiconID "") or replaces the camera in the first row of VidiconDS, with the columns the table has.
        [WebMethod]
        public bool SaveVidicon(string UserInfoString, string OldVidiconID, DataSet VidiconDS, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                DataRow row = VidiconDS.Tables[0].Rows[0];
                string id = row["摄像机机身编号"].ToString();
                if (id != OldVidiconID && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 摄像机信息 WHERE 摄像机机身编号 = @0", id)) > 0)
                {
                    ErrorMessage = "摄像机机身编号“" + id + "”已经存在。\n";
                    return false;
                }
                List<string> columns = new List<string>();
                List<object> values = new List<object>();
                foreach (DataRow c in db.Query("SELECT name FROM pragma_table_info('摄像机信息')").Tables[0].Rows)
                    if (VidiconDS.Tables[0].Columns.Contains(c[0].ToString()))
                    {
                        columns.Add(c[0].ToString());
                        values.Add(row[c[0].ToString()]);
                    }
                columns.Add("用户编号");
                values.Add(db.User.UserID);
                string[] marks = new string[columns.Count];
                for (int i = 0; i < marks.Length; i++)
                    marks[i] = "@" + (i + 1);
                values.Insert(0, OldVidiconID);
                db.Execute("DELETE FROM 摄像机信息 WHERE 摄像机机身编号 = @0", OldVidiconID);
                db.Execute("INSERT INTO 摄像机信息 (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", marks) + ")", values.ToArray());
                return true;
            }
        }

        [WebMethod]
        public bool DeleteVidicon(string UserInfoString, string VidiconID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM 摄像机信息 WHERE 摄像机机身编号 = @0", VidiconID) > 0;
        }
    }
}
