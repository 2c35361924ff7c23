// Stand-in server (stubs/Server): ServiceStaff.asmx, staff (员工基本信息) and their function permissions.
// Deleting a staff member marks 是否在职 = 否 (kept for old bills); ActiveStaff brings the row back.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceStaff : WebService
    {
        const string Columns = "用户编号, 员工姓名, 登录名称, 登录密码, 允许修改单据, 允许选择经手人, 允许修改票据时间, 岗位, 身份证号, 性别, 生日, 住址, 电话, 是否在职, 备注";

        [WebMethod]
        public DataSet GetStaffList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT " + Columns + " FROM 员工基本信息 WHERE 是否在职 <> '否' ORDER BY rowid");
        }

        [WebMethod]
        public bool InsertStaffInfo(string UserInfoString, string StaffName, string LoginName, string Pwd, string modifyPermission, string selectStaffPermission,
            string modifyDatePermission, string Post, string Id, string Sex, DateTime Birthday, string Address, string Tel, string IsPost, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || Exists(db, "员工姓名", StaffName, ref ErrorMessage, "员工姓名") || (LoginName != "禁止登录" && LoginName != "" && Exists(db, "登录名称", LoginName, ref ErrorMessage, "登录名称")))
                    return false;
                return db.Execute("INSERT INTO 员工基本信息 (" + Columns + ") VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, '是', @13)", db.User.UserID, StaffName, LoginName, Pwd,
                    modifyPermission, selectStaffPermission, modifyDatePermission, Post, Id, Sex, Birthday, Address, Tel, Memo) > 0;
            }
        }

        [WebMethod]
        public bool InsertSystemAutoStaff(string UserInfoString, string StaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || Exists(db, "员工姓名", StaffName, ref ErrorMessage, "员工姓名"))
                    return false;
                return db.Execute("INSERT INTO 员工基本信息 (" + Columns + ") VALUES (@0, @1, '禁止登录', '', '否', '否', '否', '尚未设置岗位', '', '', '2005-01-01', '', '', '是', '系统自动增加项目')",
                    db.User.UserID, StaffName) > 0;
            }
        }

        [WebMethod]
        public bool UpdateStaffInfo(string UserInfoString, string OldStaffName, string StaffName, string LoginName, string TelNo, string Pwd, string modifyPermission,
            string selectStaffPermission, string modifyDatePermission, string ID, string Sex, DateTime Birthday, string Position, string Address, string Memo, ref string ErrorMessage)
        {
            StaffName = StaffName.Trim();   // ClassStaff sends 管理员 as " 管理员"
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || (StaffName != OldStaffName.Trim() && Exists(db, "员工姓名", StaffName, ref ErrorMessage, "员工姓名"))
                    || (LoginName != "禁止登录" && LoginName != "" && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 员工基本信息 WHERE 登录名称 = @0 AND 员工姓名 <> @1", LoginName, OldStaffName)) > 0
                        && !Fail(ref ErrorMessage, "登录名称“" + LoginName + "”已经存在。\n")))
                    return false;
                if (db.Execute("UPDATE 员工基本信息 SET 员工姓名 = @1, 登录名称 = @2, 电话 = @3, 登录密码 = @4, 允许修改单据 = @5, 允许选择经手人 = @6, 允许修改票据时间 = @7, 身份证号 = @8, 性别 = @9, 生日 = @10, 岗位 = @11, 住址 = @12, 备注 = @13 WHERE 员工姓名 = @0",
                    OldStaffName, StaffName, LoginName, TelNo, Pwd, modifyPermission, selectStaffPermission, modifyDatePermission, ID, Sex, Birthday, Position, Address, Memo) == 0)
                    return Fail(ref ErrorMessage, "员工“" + OldStaffName + "”不存在。\n");
                db.Execute("UPDATE 员工功能权限 SET 员工姓名 = @1, 登录名称 = @2 WHERE 员工姓名 = @0", OldStaffName, StaffName, LoginName);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateStaffName(string UserInfoString, string StaffName, string NewStaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || Exists(db, "员工姓名", NewStaffName, ref ErrorMessage, "员工姓名"))
                    return false;
                db.Execute("UPDATE 员工功能权限 SET 员工姓名 = @1 WHERE 员工姓名 = @0", StaffName, NewStaffName);
                return db.Execute("UPDATE 员工基本信息 SET 员工姓名 = @1 WHERE 员工姓名 = @0", StaffName, NewStaffName) > 0 || Fail(ref ErrorMessage, "员工“" + StaffName + "”不存在。\n");
            }
        }

        [WebMethod]
        public bool UpdateLoginName(string UserInfoString, string StaffName, string NewLoginName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || Exists(db, "登录名称", NewLoginName, ref ErrorMessage, "登录名称"))
                    return false;
                db.Execute("UPDATE 员工功能权限 SET 登录名称 = @1 WHERE 员工姓名 = @0", StaffName, NewLoginName);
                return db.Execute("UPDATE 员工基本信息 SET 登录名称 = @1 WHERE 员工姓名 = @0", StaffName, NewLoginName) > 0;
            }
        }

        [WebMethod]
        public bool ChangeStaffPassword(string UserInfoString, string NewPassword, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("UPDATE 员工基本信息 SET 登录密码 = @1 WHERE 员工姓名 = @0", db.Staff["员工姓名"], NewPassword) > 0;
        }

        [WebMethod]
        public bool DeleteStaffInfo(string UserInfoString, string StaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (StaffName.Trim() == "管理员" || StaffName == db.Staff["员工姓名"].ToString())
                    return Fail(ref ErrorMessage, "不能删除管理员或当前登录的员工。\n");
                db.Execute("DELETE FROM 员工功能权限 WHERE 员工姓名 = @0", StaffName);
                return db.Execute("UPDATE 员工基本信息 SET 是否在职 = '否' WHERE 员工姓名 = @0", StaffName) > 0 || Fail(ref ErrorMessage, "员工“" + StaffName + "”不存在。\n");
            }
        }

        [WebMethod]
        public bool ActiveStaff(string UserInfoString, string StaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE 员工基本信息 SET 是否在职 = '是' WHERE 员工姓名 = @0", StaffName) > 0 || Fail(ref ErrorMessage, "员工“" + StaffName + "”不存在。\n"));
        }

        // Whether the name is in the database at all, deleted staff included.
        [WebMethod]
        public bool StaffNameExist(string UserInfoString, string StaffName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 员工基本信息 WHERE UPPER(TRIM(员工姓名)) = UPPER(TRIM(@0))", StaffName)) > 0;
        }

        [WebMethod]
        public bool LoginNameExist(string UserInfoString, string LoginName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 员工基本信息 WHERE UPPER(登录名称) = UPPER(@0)", LoginName)) > 0;
        }

        [WebMethod]
        public DataSet GetStaffsPermissionList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 员工姓名, 登录名称, 功能名称 FROM 员工功能权限");
        }

        // FunctionNameList: the staff member's whole new set of function names, comma separated.
        [WebMethod]
        public bool UpdateStaffPermissionList(string UserInfoString, string StaffName, string LoginName, string FunctionNameList, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM 员工功能权限 WHERE 员工姓名 = @0", StaffName);
                foreach (string name in FunctionNameList.Split(','))
                    if (name.Trim() != "")
                        db.Execute("INSERT OR REPLACE INTO 员工功能权限 (用户编号, 员工姓名, 登录名称, 功能名称) VALUES (@0, @1, @2, @3)", db.User.UserID, StaffName, LoginName, name.Trim());
                return true;
            }
        }

        static bool Exists(ServerDb db, string column, string value, ref string ErrorMessage, string label)
        {
            return Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 员工基本信息 WHERE UPPER(TRIM(" + column + ")) = UPPER(TRIM(@0))", value)) > 0
                && !Fail(ref ErrorMessage, label + "“" + value + "”已经存在。\n");
        }

        internal static bool Fail(ref string ErrorMessage, string text)
        {
            ErrorMessage += text;
            return false;
        }
    }
}
