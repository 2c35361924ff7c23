// Stand-in server (stubs/Server): ServiceBargainer.asmx, business bargainers (往来单位基本信息: suppliers,
// customers, money and goods partners; members, in 会员基本信息, share their names) and other bargainers (其他往来单位).
// Deleting sets 有效 = 否, so a deleted name stays taken and can be restored.
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceBargainer : WebService
    {
        const string Columns = "往来单位名称, 是否为供货商, 是否为顾客, 是否有资金往来, 是否有商品往来, 姓名, 性别, 入会日期, 生日, 身份证号, Email, MSN, QQ, 往来单位助记码, 负责人, 开户行, 账号, 税号, 联系电话, 传真, 邮政地址, 邮政编码, 网址, 说明";

        [WebMethod]
        public DataSet GetBargainerList(string UserInfoString, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string State, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                // the two bargainers every merchant has
                db.Execute("INSERT OR IGNORE INTO 往来单位基本信息 (用户编号, 往来单位名称, 是否为供货商, 是否为顾客, 是否有资金往来, 是否有商品往来, 说明) VALUES (@0, ' 一般往来单位', '是', '是', '是', '是', '系统保留'), (@0, ' POS零售客户', '否', '是', '否', '否', '系统保留')", db.User.UserID);
                return db.Query("SELECT * FROM 往来单位基本信息 WHERE 是否为供货商 LIKE @0 AND 是否为顾客 LIKE @1 AND 是否有资金往来 LIKE @2 AND 是否有商品往来 LIKE @3 AND 有效 LIKE @4 AND 是否为会员 <> '是' ORDER BY 往来单位名称",
                    IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, State);
            }
        }

        // "" when the name is unused; the roles of a bargainer (or 往来单位 without any), or 会员 (also from 会员基本信息); 失效 appended when deleted.
        [WebMethod]
        public string BargainerNameState(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                DataTable t = db == null ? null : db.Query("SELECT * FROM 往来单位基本信息 WHERE 往来单位名称 = @0", BargainerName).Tables[0];
                if (t == null)
                    return "";
                if (t.Rows.Count == 0)
                {
                    object valid = db.Scalar("SELECT IFNULL(有效, '是') FROM 会员基本信息 WHERE 往来单位名称 = @0", BargainerName);
                    return valid == null ? "" : valid.ToString() == "否" ? "会员失效" : "会员";
                }
                DataRow r = t.Rows[0];
                string s = "";
                if (r["是否为会员"].ToString() == "是")
                    s = "会员";
                else
                {
                    string[] roles = { "是否为供货商", "供货商", "是否为顾客", "客户", "是否有资金往来", "资金往来单位", "是否有商品往来", "商品往来单位" };
                    for (int i = 0; i < roles.Length; i += 2)
                        if (r[roles[i]].ToString() == "是")
                            s += roles[i + 1];
                    if (s == "")
                        s = "往来单位";
                }
                return r["有效"].ToString() == "是" ? s : s + "失效";
            }
        }

        [WebMethod]
        public bool ActiveBargainer(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 有效 = '是' WHERE 往来单位名称 = @0", BargainerName);
        }

        [WebMethod]
        public bool DeleteBargainerInfo(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            if (BargainerName.StartsWith(" "))
            {
                ErrorMessage = "“" + BargainerName.Trim() + "”是系统保留的往来单位，不能删除。\n";
                return false;
            }
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 有效 = '否' WHERE 往来单位名称 = @0", BargainerName);
        }

        // Adds the bargainer, or restores it; each flag that is 是 is set, the others are kept.
        [WebMethod]
        public bool SystemAutoInsertBargainer(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("INSERT OR IGNORE INTO 往来单位基本信息 (用户编号, 往来单位名称, 入会日期, 说明) VALUES (@0, @1, @2, '系统自动增加项目')", db.User.UserID, BargainerName, DateTime.Today);
                return db.Execute("UPDATE 往来单位基本信息 SET 有效 = '是', 是否为供货商 = CASE WHEN @1 = '是' THEN '是' ELSE 是否为供货商 END, 是否为顾客 = CASE WHEN @2 = '是' THEN '是' ELSE 是否为顾客 END,"
                    + " 是否有资金往来 = CASE WHEN @3 = '是' THEN '是' ELSE 是否有资金往来 END, 是否有商品往来 = CASE WHEN @4 = '是' THEN '是' ELSE 是否有商品往来 END WHERE 往来单位名称 = @0",
                    BargainerName, IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise) > 0;
            }
        }

        [WebMethod]
        public bool InsertBargainerInfo(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Convert.ToInt32(db.Scalar("SELECT (SELECT COUNT(*) FROM 往来单位基本信息 WHERE 往来单位名称 = @0) + (SELECT COUNT(*) FROM 会员基本信息 WHERE 往来单位名称 = @0)", BargainerName)) > 0)
                {
                    ErrorMessage = "往来单位名称“" + BargainerName + "”已经存在（包括曾经使用过的往来单位名称和会员编号）。\n";
                    return false;
                }
                return db.Execute("INSERT INTO 往来单位基本信息 (用户编号, " + Columns + ") VALUES (@0, @1, @2, @3, @4, @5, @6, @7, @8, @9, @10, @11, @12, @13, @14, @15, @16, @17, @18, @19, @20, @21, @22, @23, @24)",
                    db.User.UserID, BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateBargainerInfo(string UserInfoString, string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 是否为供货商 = @1, 是否为顾客 = @2, 是否有资金往来 = @3, 是否有商品往来 = @4, 姓名 = @5, 性别 = @6, 入会日期 = @7, 生日 = @8, 身份证号 = @9, Email = @10, MSN = @11, QQ = @12,"
                + " 往来单位助记码 = @13, 负责人 = @14, 开户行 = @15, 账号 = @16, 税号 = @17, 联系电话 = @18, 传真 = @19, 邮政地址 = @20, 邮政编码 = @21, 网址 = @22, 说明 = @23 WHERE 往来单位名称 = @0",
                BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo);
        }

        [WebMethod]
        public bool UpdateBargainerInfoPart(string UserInfoString, string BargainerName, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Phone, string Address, string PostCode, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 姓名 = @1, 性别 = @2, 入会日期 = @3, 生日 = @4, 身份证号 = @5, Email = @6, MSN = @7, QQ = @8, 往来单位助记码 = @9, 联系电话 = @10, 邮政地址 = @11, 邮政编码 = @12 WHERE 往来单位名称 = @0",
                BargainerName, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Phone, Address, PostCode);
        }

        // Renames the bargainer in every table that names it in a 往来单位名称 column (not the other bargainers).
        [WebMethod]
        public bool UpdateBargainerName(string UserInfoString, string OperatingBargainerName, string NewBargainerName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 往来单位基本信息 WHERE 往来单位名称 = @0", NewBargainerName)) > 0)
                {
                    ErrorMessage = "往来单位名称“" + NewBargainerName + "”已经存在。\n";
                    return false;
                }
                if (db.Execute("UPDATE 往来单位基本信息 SET 往来单位名称 = @1 WHERE 往来单位名称 = @0", OperatingBargainerName, NewBargainerName) == 0)
                    return false;
                foreach (DataRow table in db.Query("SELECT DISTINCT m.name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND p.name = '往来单位名称' AND m.name NOT IN ('往来单位基本信息', '其他往来单位', '会员基本信息')").Tables[0].Rows)
                    db.Execute("UPDATE \"" + table[0] + "\" SET 往来单位名称 = @1 WHERE 往来单位名称 = @0", OperatingBargainerName, NewBargainerName);
                return true;
            }
        }

        // What we owe the bargainer or member (negative: what it owes us): the opening books and the bills booked in 往来账明细.
        [WebMethod]
        public bool GetBargainerBalance(string UserInfoString, string BargainerName, ref decimal balance, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                object o = db == null ? null : db.Scalar("SELECT IFNULL((SELECT 应付账款初始化余额 - 应收账款初始化余额 + 资金往来初始化余额 FROM 往来单位基本信息 WHERE 往来单位名称 = @0),"
                    + " (SELECT -应收账款初始化余额 FROM 会员基本信息 WHERE 往来单位名称 = @0)) + IFNULL((SELECT SUM(应付增加 - 应收增加) FROM 往来账明细 WHERE 往来单位名称 = @0), 0)", BargainerName);
                if (o == null || o is DBNull)
                {
                    if (db != null)
                        ErrorMessage = "往来单位“" + BargainerName + "”不存在。\n";
                    return false;
                }
                balance = Convert.ToDecimal(o);
                return true;
            }
        }

        [WebMethod]
        public bool InitDueMoney(string UserInfoString, string VendorName, decimal InitMoney, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 应付账款初始化余额 = @1 WHERE 往来单位名称 = @0", VendorName, InitMoney);
        }

        [WebMethod]
        public bool InitReceivableMoney(string UserInfoString, string BuyerName, decimal InitMoney, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (db.Execute("UPDATE 往来单位基本信息 SET 应收账款初始化余额 = @1 WHERE 往来单位名称 = @0", BuyerName, InitMoney)
                    + db.Execute("UPDATE 会员基本信息 SET 应收账款初始化余额 = @1 WHERE 往来单位名称 = @0", BuyerName, InitMoney) > 0)
                    return true;
                ErrorMessage = "客户“" + BuyerName + "”不存在。\n";
                return false;
            }
        }

        [WebMethod]
        public bool InitBLMoney(string UserInfoString, string MoneyBargainerName, decimal InitMoney, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 往来单位基本信息 SET 资金往来初始化余额 = @1 WHERE 往来单位名称 = @0", MoneyBargainerName, InitMoney);
        }

        // The next 8-digit member number.
        [WebMethod]
        public string GetNewMemberID(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db == null ? "" : (Convert.ToInt64(db.Scalar("SELECT IFNULL(MAX(CAST(往来单位名称 AS INTEGER)), 0) FROM 会员基本信息")) + 1).ToString("00000000");
            }
        }

        // Customers' names; 空号: only those without a member number (姓名) yet.
        [WebMethod]
        public DataSet GetBuyerNameList(string UserInfoString, string LoadMode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                return db == null ? new DataSet() : db.Query("SELECT 往来单位名称 FROM 往来单位基本信息 WHERE 是否为顾客 = '是' AND 有效 = '是' AND 是否为会员 <> '是'"
                    + (LoadMode == "空号" ? " AND IFNULL(姓名, '') = ''" : "") + " ORDER BY 往来单位名称");
            }
        }

        [WebMethod]
        public DataSet GetOtherBargainerList(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return new DataSet();
                db.Execute("INSERT OR IGNORE INTO 其他往来单位 (用户编号, 往来单位名称, 说明) VALUES (@0, '其他往来单位', '系统保留')", db.User.UserID);
                return db.Query("SELECT * FROM 其他往来单位 WHERE 有效 = '是' ORDER BY 往来单位名称");
            }
        }

        // A deleted other bargainer of the same name comes back with the new details.
        [WebMethod]
        public bool InsertOtherBargainerInfo(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 其他往来单位 WHERE 往来单位名称 = @0 AND 有效 = '是'", BargainerName)) > 0)
                {
                    ErrorMessage = "其他往来单位名称“" + BargainerName + "”已经存在。\n";
                    return false;
                }
                db.Execute("INSERT OR IGNORE INTO 其他往来单位 (用户编号, 往来单位名称) VALUES (@0, @1)", db.User.UserID, BargainerName);
            }
            return UpdateOtherBargainerInfo(UserInfoString, BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode, ref ErrorMessage);
        }

        [WebMethod]
        public bool UpdateOtherBargainerInfo(string UserInfoString, string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 其他往来单位 SET 负责人 = @1, 开户行 = @2, 账号 = @3, 税号 = @4, Email = @5, MSN = @6, QQ = @7, 联系电话 = @8, 传真 = @9, 邮政地址 = @10, 邮政编码 = @11, 网址 = @12, 往来单位助记码 = @13, 有效 = '是' WHERE 往来单位名称 = @0",
                BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode);
        }

        [WebMethod]
        public bool UpdateOtherBargainerName(string UserInfoString, string OperatingBargainerName, string NewBargainerName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM 其他往来单位 WHERE 往来单位名称 = @0", NewBargainerName)) > 0)
                {
                    ErrorMessage = "其他往来单位名称“" + NewBargainerName + "”已经存在。\n";
                    return false;
                }
                return db.Execute("UPDATE 其他往来单位 SET 往来单位名称 = @1 WHERE 往来单位名称 = @0", OperatingBargainerName, NewBargainerName) > 0;
            }
        }

        [WebMethod]
        public bool DeleteOtherBargainerInfo(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            return Change(UserInfoString, ref ErrorMessage, "UPDATE 其他往来单位 SET 有效 = '否' WHERE 往来单位名称 = @0", BargainerName);
        }

        [WebMethod]
        public bool SystemAutoInsertOtherBargainer(string UserInfoString, string BargainerName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("INSERT OR IGNORE INTO 其他往来单位 (用户编号, 往来单位名称) VALUES (@0, @1)", db.User.UserID, BargainerName);
                return db.Execute("UPDATE 其他往来单位 SET 有效 = '是' WHERE 往来单位名称 = @0", BargainerName) > 0;
            }
        }

        // Runs one UPDATE; false with a message when no row has that name.
        static bool Change(string UserInfoString, ref string ErrorMessage, string sql, params object[] args)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (db.Execute(sql, args) > 0)
                    return true;
                ErrorMessage = "往来单位“" + args[0] + "”不存在。\n";
                return false;
            }
        }
    }
}
