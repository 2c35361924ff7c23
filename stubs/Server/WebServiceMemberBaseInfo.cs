// Stand-in server (stubs/Server): WebServiceMemberBaseInfo.asmx, members (会员基本信息), their integral
// (会员积分明细, 会员积分规则) and levels; a member is also written to 往来单位基本信息 when that table exists.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class WebServiceMemberBaseInfo : WebService
    {
        [WebMethod]
        public DataSet GetMemberBaseInfo(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 会员基本信息 ORDER BY 往来单位名称");
        }

        [WebMethod]
        public DataSet FindMember(string UserInfoString, string keyword, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 会员基本信息 WHERE 往来单位名称 LIKE @0 OR 姓名 LIKE @0 OR 手机电话 LIKE @0 OR 联系电话 LIKE @0 OR 往来单位助记码 LIKE @0 ORDER BY 往来单位名称", "%" + keyword + "%");
        }

        [WebMethod]
        public bool InsertMemberBaseInfo(string UserInfoString, string MID, string MemberName, string Password, string ID, string Sex, string Title, DateTime JoinDate, DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, int TotalIntegral, int UsageIntegral, string MemberLevel, string Memo, string aidCode, string IsMember, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Exists(db, MID))
                {
                    ErrorMessage = "会员编号“" + MID + "”已经存在。\n";
                    return false;
                }
                db.Execute("INSERT INTO 会员基本信息 (用户编号, 往来单位名称, 往来单位助记码, 姓名, 密码, 身份证号, 性别, 称谓, 入会日期, 生日, email, QQ, MSN, 联系电话, 手机电话, 邮政编码, 邮政地址, 当前总积分, 当前可用积分, 当前等级, 说明, 有效, 是否为会员)"
                    + " VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, '是', @21)",
                    db.User.UserID, MID, aidCode, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, TotalIntegral, UsageIntegral, MemberLevel, Memo, IsMember);
                if (TotalIntegral != 0 || UsageIntegral != 0)
                    AddIntegral(db, MID, JoinDate, "初始积分", "", "", TotalIntegral, 0, UsageIntegral, 0, "");
                SaveBargainer(db, MID, MID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateMemberBaseInfo(string UserInfoString, string MID, string MemberName, string Password, string ID, string Sex, string Title, DateTime JoinDate, DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, string MemberLevel, string Memo, string aidCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !Found(db, MID, ref ErrorMessage))
                    return false;
                db.Execute("UPDATE 会员基本信息 SET 姓名 = @1, 密码 = @2, 身份证号 = @3, 性别 = @4, 称谓 = @5, 入会日期 = @6, 生日 = @7, email = @8, QQ = @9, MSN = @10, 联系电话 = @11,"
                    + " 手机电话 = @12, 邮政编码 = @13, 邮政地址 = @14, 当前等级 = @15, 说明 = @16, 往来单位助记码 = @17 WHERE 往来单位名称 = @0",
                    MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, MemberLevel, Memo, aidCode);
                SaveBargainer(db, MID, MID);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteMemberBaseInfo(string UserInfoString, string MID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !Found(db, MID, ref ErrorMessage))
                    return false;
                db.Execute("DELETE FROM 会员基本信息 WHERE 往来单位名称 = @0", MID);
                db.Execute("DELETE FROM 会员积分明细 WHERE 往来单位名称 = @0", MID);
                if (BargainerColumns(db).Count > 0)
                    db.Execute("DELETE FROM 往来单位基本信息 WHERE 往来单位名称 = @0", MID);
                return true;
            }
        }

        [WebMethod]
        public bool UpdateMemberID(string UserInfoString, string OldMemberID, string NewMemberID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !Found(db, OldMemberID, ref ErrorMessage))
                    return false;
                if (Exists(db, NewMemberID))
                {
                    ErrorMessage = "会员编号“" + NewMemberID + "”已经存在。\n";
                    return false;
                }
                db.Execute("UPDATE 会员基本信息 SET 往来单位名称 = @1 WHERE 往来单位名称 = @0", OldMemberID, NewMemberID);
                db.Execute("UPDATE 会员积分明细 SET 往来单位名称 = @1 WHERE 往来单位名称 = @0", OldMemberID, NewMemberID);
                SaveBargainer(db, OldMemberID, NewMemberID);
                return true;
            }
        }

        [WebMethod]
        public bool MemberIDExistInNetwork(string UserInfoString, string MemberID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Exists(db, MemberID);
        }

        // A member is used once integral has been booked for it.
        [WebMethod]
        public bool MemberIDUsed(string UserInfoString, string MemberID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 会员积分明细 WHERE 往来单位名称 = @0 AND 业务类别 <> '初始积分'", MemberID)) > 0;
        }

        // This stand-in allocates no card numbers to a merchant: only the trial range 00000000 to 00000049 is valid.
        [WebMethod]
        public bool IsValidMID(string UserInfoString, string MID, ref string ErrorMessage)
        {
            if (MID == null || MID.Length != 8)
                return false;
            foreach (char c in MID)
                if (c < '0' || c > '9')
                    return false;
            return string.CompareOrdinal(MID, "00000049") <= 0;
        }

        [WebMethod]
        public DataSet GetMemberIntegralRule(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 会员积分规则");
        }

        [WebMethod]
        public bool UpdateIntegralRule(string UserInfoString, string IntegralMode, DateTime StartDate, string AutoGrade, decimal IntegralRate, string FunctionState, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("INSERT OR REPLACE INTO 会员积分规则 (用户编号, 积分方式, 开始日期, 是否自动升级会员等级, 积分比率, 积分功能状态) VALUES (@0, @1, @2, @3, @4, @5)",
                    db.User.UserID, IntegralMode, StartDate, AutoGrade, IntegralRate, FunctionState) > 0;
        }

        [WebMethod]
        public bool InsertIntegral(string UserInfoString, string MID, DateTime BillDate, string OperationCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Found(db, MID, ref ErrorMessage) && AddIntegral(db, MID, BillDate, OperationCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade);
        }

        [WebMethod]
        public bool UpdateIntegral(string UserInfoString, string MID, string OldMID, DateTime BillDate, string OperationCategory, string OldCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null || !Found(db, MID, ref ErrorMessage))
                    return false;
                RemoveIntegral(db, OldMID, OldCategory, BillID, AutoGrade);
                return AddIntegral(db, MID, BillDate, OperationCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade);
            }
        }

        [WebMethod]
        public bool DeleteIntegral(string UserInfoString, string MID, string OperationCategory, string BillID, string AutoGrade, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                RemoveIntegral(db, MID, OperationCategory, BillID, AutoGrade);
                return true;
            }
        }

        [WebMethod]
        public bool IntegralItemExist(string UserInfoString, string OperationCategory, string BillID, ref string MID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                object found = db == null ? null : db.Scalar("SELECT 往来单位名称 FROM 会员积分明细 WHERE 业务类别 = @0 AND 单据编号 = @1", OperationCategory, BillID);
                if (found == null)
                    return false;
                MID = found.ToString();
                return true;
            }
        }

        [WebMethod]
        public DataSet GetMemberIntegralBook(string UserInfoString, string MemberID, DateTime BeginDate, DateTime EndDate, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT d.*, m.姓名 FROM 会员积分明细 d LEFT JOIN 会员基本信息 m ON m.往来单位名称 = d.往来单位名称"
                + " WHERE (@0 = '' OR d.往来单位名称 = @0) AND date(d.单据日期) BETWEEN date(@1) AND date(@2) ORDER BY d.单据日期", MemberID ?? "", BeginDate, EndDate);
        }

        [WebMethod]
        public bool GetMemberIntegralInfo(string UserInfoString, string MemberID, ref string MemberName, ref string MemberLevel, ref decimal TotalIntegral, ref decimal UsageIntegral, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                DataTable t = db == null ? null : db.Query("SELECT 姓名, 当前等级, 当前总积分, 当前可用积分 FROM 会员基本信息 WHERE 往来单位名称 = @0", MemberID).Tables[0];
                if (t == null || t.Rows.Count == 0)
                    return false;
                MemberName = t.Rows[0][0].ToString();
                MemberLevel = t.Rows[0][1].ToString();
                TotalIntegral = Convert.ToDecimal(t.Rows[0][2]);
                UsageIntegral = Convert.ToDecimal(t.Rows[0][3]);
                return true;
            }
        }

        [WebMethod]
        public bool ResetAllMemberLevel(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                foreach (DataRow row in db.Query("SELECT 往来单位名称 FROM 会员基本信息").Tables[0].Rows)
                    Grade(db, row[0].ToString());
                return true;
            }
        }

        internal static bool Exists(ServerDb db, string MID)
        {
            return Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 会员基本信息 WHERE 往来单位名称 = @0", MID)) > 0;
        }

        internal static bool Found(ServerDb db, string MID, ref string ErrorMessage)
        {
            if (Exists(db, MID))
                return true;
            ErrorMessage = "会员“" + MID + "”不存在。\n";
            return false;
        }

        internal static bool AddIntegral(ServerDb db, string MID, DateTime BillDate, string Category, string BillID, string Abstract, decimal IncTotal, decimal DecTotal, decimal IncUsage, decimal DecUsage, string AutoGrade)
        {
            db.Execute("INSERT INTO 会员积分明细 (用户编号, 往来单位名称, 单据日期, 业务类别, 单据编号, 摘要, 增加总积分, 减少总积分, 增加可用积分, 减少可用积分) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9)",
                db.User.UserID, MID, BillDate, Category, BillID, Abstract, IncTotal, DecTotal, IncUsage, DecUsage);
            Total(db, MID, AutoGrade);
            return true;
        }

        internal static void RemoveIntegral(ServerDb db, string MID, string Category, string BillID, string AutoGrade)
        {
            db.Execute("DELETE FROM 会员积分明细 WHERE 往来单位名称 = @0 AND 业务类别 = @1 AND 单据编号 = @2", MID, Category, BillID);
            Total(db, MID, AutoGrade);
        }

        // A member's integral is the sum of its booked rows (the first one holds what it started with).
        static void Total(ServerDb db, string MID, string AutoGrade)
        {
            db.Execute("UPDATE 会员基本信息 SET 当前总积分 = COALESCE((SELECT SUM(增加总积分 - 减少总积分) FROM 会员积分明细 WHERE 往来单位名称 = @0), 0),"
                + " 当前可用积分 = COALESCE((SELECT SUM(增加可用积分 - 减少可用积分) FROM 会员积分明细 WHERE 往来单位名称 = @0), 0) WHERE 往来单位名称 = @0", MID);
            if (AutoGrade == "是")
                Grade(db, MID);
        }

        // The member's level becomes the highest level whose 积分线 its total integral reaches.
        static void Grade(ServerDb db, string MID)
        {
            object level = db.Scalar("SELECT 等级名称 FROM 会员等级 WHERE 积分线 <= (SELECT 当前总积分 FROM 会员基本信息 WHERE 往来单位名称 = @0) ORDER BY 积分线 DESC LIMIT 1", MID);
            if (level != null)
                db.Execute("UPDATE 会员基本信息 SET 当前等级 = @1 WHERE 往来单位名称 = @0", MID, level);
        }

        static List<string> BargainerColumns(ServerDb db)
        {
            List<string> columns = new List<string>();
            foreach (DataRow row in db.Query("SELECT name FROM pragma_table_info('往来单位基本信息')").Tables[0].Rows)
                columns.Add(row[0].ToString());
            return columns;
        }

        // Writes the member (renamed from OldMID to MID) as a customer into 往来单位基本信息, with the columns that table has.
        static void SaveBargainer(ServerDb db, string OldMID, string MID)
        {
            List<string> columns = BargainerColumns(db);
            if (columns.Count == 0)
                return;
            db.Execute("DELETE FROM 往来单位基本信息 WHERE 往来单位名称 = @0", OldMID);
            DataRow member = db.Query("SELECT * FROM 会员基本信息 WHERE 往来单位名称 = @0", MID).Tables[0].Rows[0];
            Dictionary<string, object> values = new Dictionary<string, object>();
            foreach (string column in columns)
                if (member.Table.Columns.Contains(column))
                    values[column] = member[column];
            foreach (string column in new string[] { "是否为顾客", "是否为会员", "是否有商品往来", "是否有资金往来", "有效" })
                if (columns.Contains(column))
                    values[column] = "是";
            if (columns.Contains("Email"))
                values["Email"] = member["email"];
            List<string> names = new List<string>(values.Keys);
            List<object> args = new List<object>();
            string[] marks = new string[names.Count];
            for (int i = 0; i < names.Count; i++)
            {
                marks[i] = "@" + i;
                args.Add(values[names[i]]);
            }
            db.Execute("INSERT INTO 往来单位基本信息 (" + string.Join(", ", names) + ") VALUES (" + string.Join(", ", marks) + ")", args.ToArray());
        }
    }
}
