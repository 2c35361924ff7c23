// Stand-in server (stubs/Server): ServiceUser.asmx, registration, login, permissions and system parameters.
using System;
using System.Data;
using System.IO;
using System.Web.Services;

namespace Server
{
    /// <summary>
    /// Serves the account side of the program: checking for and listing update files, registering a
    /// merchant, logging in, changing the merchant name and password, and reading and saving system
    /// parameters. Update checks read version-named folders under Update in ServerDb.DataFolder and
    /// need no login. Most other methods open the merchant's database from the caller's user-info
    /// string with ServerDb.Open; when that gives null, they return false or an empty DataSet.
    /// NewUser creates the database with ServerDb.Create. ChangeUserID rewrites 用户编号 in every table
    /// that has that column, then moves the database file once the connection has been disposed.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceUser : WebService
    {
        // A newer version is offered when the data folder holds Update/<VersionID>/: its files, and 说明.txt as the abstract.
        [WebMethod]
        public bool ExistNewVersion(string SoftwareVersion, ref string VersionID, ref string ForceUpdate, ref string Abstract)
        {
            string folder = Path.Combine(ServerDb.DataFolder, "Update");
            Version mine = new Version(SoftwareVersion), best = mine, v;
            foreach (string dir in Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0])
                if (Version.TryParse(Path.GetFileName(dir), out v) && v > best)
                {
                    best = v;
                    VersionID = Path.GetFileName(dir);
                }
            if (best == mine)
                return false;
            string abstractFile = Path.Combine(Path.Combine(folder, VersionID), "说明.txt");
            Abstract = File.Exists(abstractFile) ? File.ReadAllText(abstractFile) : "发现新版本 " + VersionID + "，是否升级？";
            ForceUpdate = "否";
            return true;
        }

        // The files of Update/<VersionID>/, each with its link below the server (served by Host).
        [WebMethod]
        public DataSet GetUpdateFileList(string VersionID, ref string ErrorMessage)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add().Columns.AddRange(new DataColumn[] { new DataColumn("文件名"), new DataColumn("下载链接") });
            string folder = Path.Combine(Path.Combine(ServerDb.DataFolder, "Update"), VersionID);
            if (!ServerDb.ValidName(VersionID) || !Directory.Exists(folder))
                ErrorMessage = "没有版本“" + VersionID + "”的升级文件。\n";
            else
                foreach (string file in Directory.GetFiles(folder))
                    if (Path.GetFileName(file) != "说明.txt")
                        ds.Tables[0].Rows.Add(Path.GetFileName(file), "Update/" + VersionID + "/" + Path.GetFileName(file));
            return ds;
        }

        [WebMethod]
        public DateTime GetServerDatetime()
        {
            return DateTime.Now;
        }

        // True when the merchant exists (ErrorMessage empty) or the name cannot be used (ErrorMessage set).
        [WebMethod]
        public bool UserIDExist(string UserID, ref string ErrorMessage)
        {
            if (!ServerDb.ValidName(UserID))
            {
                ErrorMessage = "商户名称“" + UserID + "”无效。\n";
                return true;
            }
            return ServerDb.Exists(UserID);
        }

        // Registers the merchant and its staff 管理员 with the given login name and password.
        [WebMethod]
        public bool NewUser(string UserID, string UserName, string LoginName, string Password, string Contact, string Address, string PostCode,
            string Province, string City, string Phone, string Mobile, string Email, string QQ, string Memo, ref string ErrorMessage)
        {
            if (UserIDExist(UserID, ref ErrorMessage))
            {
                if (ErrorMessage == "")
                    ErrorMessage = "商户名称“" + UserID + "”已经存在。\n";
                return false;
            }
            if (Password == "")
            {
                ErrorMessage = "管理员密码不能为空。\n";
                return false;
            }
            using (ServerDb db = ServerDb.Create(UserID))
            {
                db.Execute("INSERT INTO 商户信息 (用户编号, 用户名称, 电话, Email, 注册时间) VALUES (@0, @1, @2, @3, @4)", UserID, UserName, Phone, Email, DateTime.Now);
                db.Execute("INSERT INTO 员工基本信息 (用户编号, 员工姓名, 登录名称, 登录密码, 允许修改单据, 允许选择经手人, 允许修改票据时间, 岗位, 是否在职, 备注)"
                    + " VALUES (@0, '管理员', @1, @2, '是', '是', '是', '管理员', '是', '')", UserID, LoginName == "" ? "管理员" : LoginName, Password);
            }
            return true;
        }

        [WebMethod]
        public bool UserLogin(ref string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = Login(ref UserInfoString, ref ErrorMessage))
            {
                return db != null;
            }
        }

        [WebMethod]
        public bool UserLogin2008_2(ref string UserInfoString, string SoftwareVersion, string IPAddress, ref string ModifyPermission,
            ref string SelectStaffPermission, ref string ModifyDatePermission, ref string ErrorMessage)
        {
            using (ServerDb db = Login(ref UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                ModifyPermission = db.Staff["允许修改单据"].ToString();
                SelectStaffPermission = db.Staff["允许选择经手人"].ToString();
                ModifyDatePermission = db.Staff["允许修改票据时间"].ToString();
                return true;
            }
        }

        // Checks the caller and returns its user-info string completed from the database.
        ServerDb Login(ref string UserInfoString, ref string ErrorMessage)
        {
            ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage);
            if (db != null)
            {
                db.User.UserName = db.Scalar("SELECT 用户名称 FROM 商户信息").ToString();
                db.User.StaffName = db.Staff["员工姓名"].ToString();
                db.User.LoginName = db.Staff["登录名称"].ToString();
                db.User.StaffPosition = db.Staff["岗位"].ToString();
                UserInfoString = db.User.ToString();
            }
            return db;
        }

        [WebMethod]
        public DataSet GetStaffPermissionList(string UserInfoString, string StaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db == null ? new DataSet() : db.Query("SELECT 员工姓名, 登录名称, 功能名称 FROM 员工功能权限 WHERE 员工姓名 = @0", StaffName.Trim());
            }
        }

        // Renames the merchant: its 用户编号 in every table and its database file.
        [WebMethod]
        public bool ChangeUserID(string UserInfoString, string NewUserID, ref string ErrorMessage)
        {
            if (UserIDExist(NewUserID, ref ErrorMessage))
            {
                if (ErrorMessage == "")
                    ErrorMessage = "商户名称“" + NewUserID + "”已经存在。\n";
                return false;
            }
            string oldUserID;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                oldUserID = db.User.UserID;
                foreach (DataRow table in db.Query("SELECT DISTINCT m.name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND p.name = '用户编号'").Tables[0].Rows)
                    db.Execute("UPDATE \"" + table[0] + "\" SET 用户编号 = @0", NewUserID);
            }
            File.Move(ServerDb.FileName(oldUserID), ServerDb.FileName(NewUserID));
            return true;
        }

        // Changes the caller's own login password after checking the old one.
        [WebMethod]
        public bool ChangePassword(string UserInfoString, string OldPassword, string NewPassword, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (db.Staff["登录密码"].ToString() != OldPassword)
                {
                    ErrorMessage = "原密码错误。\n";
                    return false;
                }
                return db.Execute("UPDATE 员工基本信息 SET 登录密码 = @0 WHERE 员工姓名 = @1", NewPassword, db.Staff["员工姓名"]) > 0;
            }
        }

        [WebMethod]
        public DataSet GetSystemParametersList(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db == null ? new DataSet() : db.Query("SELECT 用户编号, 参数名称, 参数值 FROM 系统参数信息");
            }
        }

        [WebMethod]
        public bool SaveSystemParameter(string UserInfoString, string ParameterName, string ParameterValue, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db != null && db.Execute("INSERT OR REPLACE INTO 系统参数信息 (用户编号, 参数名称, 参数值) VALUES (@0, @1, @2)",
                    db.User.UserID, ParameterName, ParameterValue) > 0;
            }
        }
    }
}
