// Stand-in server (stubs/Server): ServiceMerchandiseInfo.asmx (merchandise, categories, attribute lists) and
// ServiceMerchandiseSize/Vendor/Specification.asmx (the attribute lists the existing proxies call).
using System;
using System.Data;
using System.Linq;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceMerchandiseInfo : WebService
    {
        static readonly string[] Columns = { "商品编号", "商品名称", "简称", "店内码", "助记码", "商品类别", "主子类别", "计量单位", "规格", "型号", "尺码", "颜色", "品牌", "厂商",
            "参考进价", "零售价", "最低售价", "是否为赠品", "抵扣积分", "是否积分", "积分单价", "是否正在经营", "说明" };

        // Display "是"/"否" chooses active or deleted merchandise; "" gives all.
        [WebMethod]
        public DataSet GetMerchandiseList(string UserInfoString, string Display, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 商品基本信息 WHERE @0 = '' OR 是否正在经营 = @0 ORDER BY 商品编号, 商品名称", Display);
        }

        // Inserts the rows of DS (columns as GetMerchandiseList); returns the new 商品内码 of the last row.
        [WebMethod]
        public string InsertMerchandiseInfo(string UserInfoString, DataSet DS, ref string ErrorMessage)
        {
            string id = "";
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return "";
                foreach (DataRow row in DS.Tables[0].Rows)
                {
                    if (!Check(db, row, "", ref ErrorMessage)) return "";
                    id = (Convert.ToInt64(db.Scalar("SELECT IFNULL(MAX(CAST(商品内码 AS INTEGER)), 0) FROM 商品基本信息")) + 1).ToString("D6");
                    string[] cols = Columns.Where(c => row.Table.Columns.Contains(c) && row[c] != DBNull.Value).ToArray();
                    db.Execute("INSERT INTO 商品基本信息 (用户编号, 商品内码" + string.Concat(cols.Select(c => ", " + c)) + ") VALUES (@0, @1"
                        + string.Concat(cols.Select((c, i) => ", @" + (i + 2))) + ")", new object[] { db.User.UserID, id }.Concat(cols.Select(c => row[c])).ToArray());
                }
            }
            return id;
        }

        // Updates each row of DS by its 商品内码, the columns DS has.
        [WebMethod]
        public bool UpdateMerchandiseInfo(string UserInfoString, DataSet DS, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                foreach (DataRow row in DS.Tables[0].Rows)
                {
                    string id = row["商品内码"].ToString();
                    if (!Check(db, row, id, ref ErrorMessage)) return false;
                    string[] cols = Columns.Where(c => row.Table.Columns.Contains(c) && row[c] != DBNull.Value).ToArray();
                    if (cols.Length > 0 && db.Execute("UPDATE 商品基本信息 SET " + string.Join(", ", cols.Select((c, i) => c + " = @" + (i + 1))) + " WHERE 商品内码 = @0",
                        new object[] { id }.Concat(cols.Select(c => row[c])).ToArray()) == 0)
                    {
                        ErrorMessage = "该商品基本信息不存在。\n";
                        return false;
                    }
                }
                return true;
            }
        }

        static bool Check(ServerDb db, DataRow row, string id, ref string ErrorMessage)
        {
            if (!row.Table.Columns.Contains("商品名称")) return true;
            if (row["商品名称"].ToString().Trim() == "")
                ErrorMessage = "商品名称不能为空。\n";
            else if (Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM 商品基本信息 WHERE 商品名称 = @0 AND IFNULL(商品编号, '') = @1 AND 商品内码 <> @2 AND 是否正在经营 = '是'",
                row["商品名称"].ToString(), row.Table.Columns.Contains("商品编号") ? row["商品编号"].ToString() : "", id)) > 0)
                ErrorMessage = "商品编号“" + row["商品编号"] + "”商品名称“" + row["商品名称"] + "”的商品已经存在。\n";
            return ErrorMessage == "";
        }

        // Deleted merchandise stays in the table as 是否正在经营 = 否; 恢复 puts it back into a category.
        [WebMethod]
        public bool DeleteMerchandise(string UserInfoString, string MerchandiseID, ref string ErrorMessage)
        {
            return Set(UserInfoString, MerchandiseID, "是否正在经营", "否", ref ErrorMessage);
        }

        // Merchandise still in stock (the shared ledger 商品出入库明细 does not sum to zero) cannot be deleted.
        [WebMethod]
        public bool MerchandiseCanBeDeleted(string UserInfoString, string MerchandiseID, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && Convert.ToDecimal(db.Scalar("SELECT IFNULL(SUM(数量), 0) FROM 商品出入库明细 WHERE 商品内码 = @0", MerchandiseID)) == 0;
        }

        [WebMethod]
        public bool ActiveMerchandise(string UserInfoString, string MerchandiseID, string CategoryCode, ref string ErrorMessage)
        {
            return Set(UserInfoString, MerchandiseID, "是否正在经营", "是", ref ErrorMessage) && Set(UserInfoString, MerchandiseID, "商品类别", CategoryCode, ref ErrorMessage);
        }

        // One price or present column of one merchandise.
        [WebMethod]
        public bool UpdateMerchandiseField(string UserInfoString, string MerchandiseID, string Column, string Value, ref string ErrorMessage)
        {
            if (Array.IndexOf(new[] { "零售价", "最低售价", "参考进价", "是否积分", "积分单价", "是否为赠品", "抵扣积分", "商品类别" }, Column) < 0)
            {
                ErrorMessage = "无效的字段“" + Column + "”。\n";
                return false;
            }
            return Set(UserInfoString, MerchandiseID, Column, Value, ref ErrorMessage);
        }

        static bool Set(string UserInfoString, string MerchandiseID, string Column, string Value, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (db.Execute("UPDATE 商品基本信息 SET " + Column + " = @1 WHERE 商品内码 = @0", MerchandiseID, Value) > 0) return true;
                ErrorMessage = "该商品基本信息不存在。\n";
                return false;
            }
        }

        [WebMethod]
        public DataSet GetCategoryList(string UserInfoString, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT * FROM 商品类别 ORDER BY 类别编号");
        }

        [WebMethod]
        public bool InsertCategory(string UserInfoString, string CategoryName, string CategoryCode, string Memo, string FullName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM 商品类别 WHERE 类别编号 = @0 OR 商品类别 = @1", CategoryCode, CategoryName)) > 0)
                {
                    ErrorMessage = "商品分类“" + CategoryName + "”已经存在。\n";
                    return false;
                }
                return db.Execute("INSERT INTO 商品类别 (用户编号, 类别编号, 商品类别, 分类全称, 说明) VALUES (@0, @1, @2, @3, @4)", db.User.UserID, CategoryCode, CategoryName, FullName, Memo) > 0;
            }
        }

        // Renames the category; the full names of it and its sub-categories follow.
        [WebMethod]
        public bool RenameCategory(string UserInfoString, string CategoryCode, string NewName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM 商品类别 WHERE 商品类别 = @0 AND 类别编号 <> @1", NewName, CategoryCode)) > 0)
                {
                    ErrorMessage = "商品分类“" + NewName + "”已经存在。\n";
                    return false;
                }
                db.Execute("UPDATE 商品类别 SET 商品类别 = @1 WHERE 类别编号 = @0", CategoryCode, NewName);
                FullNames(db);
                return true;
            }
        }

        [WebMethod]
        public bool DeleteCategory(string UserInfoString, string CategoryCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (Convert.ToInt64(db.Scalar("SELECT COUNT(*) FROM 商品基本信息 WHERE 是否正在经营 = '是' AND 商品类别 LIKE @0 || '%'", CategoryCode)) > 0)
                {
                    ErrorMessage = "该商品分类或其子分类中还有商品基本信息。\n";
                    return false;
                }
                return db.Execute("DELETE FROM 商品类别 WHERE 类别编号 LIKE @0 || '%'", CategoryCode) > 0;
            }
        }

        // Moves a category (with its sub-categories and merchandise) under Target; NewCode is its new code.
        [WebMethod]
        public bool MoveCategory(string UserInfoString, string SourceCode, string TargetCode, ref string NewCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                string parent = db.Scalar("SELECT COUNT(*) FROM 商品类别 WHERE 类别编号 = @0", TargetCode).ToString() == "0" ? "" : TargetCode;
                NewCode = NewCategoryCode(db, parent);
                Recode(db, SourceCode, NewCode);
                FullNames(db);
                return true;
            }
        }

        // Merges Source into Target: its merchandise and sub-categories go to Target, Source is removed.
        [WebMethod]
        public bool CombinationCategory(string UserInfoString, string SourceCode, string TargetCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                db.Execute("UPDATE 商品基本信息 SET 商品类别 = @1 WHERE 商品类别 = @0", SourceCode, TargetCode);
                foreach (DataRow child in db.Query("SELECT 类别编号 FROM 商品类别 WHERE 类别编号 LIKE @0 || '__'", SourceCode).Tables[0].Rows)
                    Recode(db, child[0].ToString(), NewCategoryCode(db, TargetCode));
                db.Execute("DELETE FROM 商品类别 WHERE 类别编号 = @0", SourceCode);
                FullNames(db);
                return true;
            }
        }

        static string NewCategoryCode(ServerDb db, string parent)
        {
            for (int i = 1; ; i++)
                if (db.Scalar("SELECT COUNT(*) FROM 商品类别 WHERE 类别编号 LIKE @0 || '%'", parent + i.ToString("D2")).ToString() == "0")
                    return parent + i.ToString("D2");
        }

        static void Recode(ServerDb db, string oldCode, string newCode)
        {
            db.Execute("UPDATE 商品类别 SET 类别编号 = @1 || SUBSTR(类别编号, @2) WHERE 类别编号 LIKE @0 || '%'", oldCode, newCode, oldCode.Length + 1);
            db.Execute("UPDATE 商品基本信息 SET 商品类别 = @1 || SUBSTR(商品类别, @2) WHERE 商品类别 LIKE @0 || '%'", oldCode, newCode, oldCode.Length + 1);
        }

        // 分类全称 = the names from the top category down, joined by " - ".
        static void FullNames(ServerDb db)
        {
            DataTable t = db.Query("SELECT 类别编号, 商品类别 FROM 商品类别 ORDER BY 类别编号").Tables[0];
            foreach (DataRow r in t.Rows)
            {
                string code = r[0].ToString();
                db.Execute("UPDATE 商品类别 SET 分类全称 = @1 WHERE 类别编号 = @0", code, string.Join(" - ", t.Rows.Cast<DataRow>()
                    .Where(p => code.StartsWith(p[0].ToString()) && p[0].ToString().Length % 2 == 0).Select(p => p[1].ToString())));
            }
        }

        // Moves merchandise given as "商品编号\商品名称\商品编号\商品名称..." into a category.
        [WebMethod]
        public bool UpdateMerchandiseCategory(string UserInfoString, string MerchandiseNames, string CategoryCode, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                string[] parts = MerchandiseNames.Split('\\');
                for (int i = 0; i + 1 < parts.Length; i += 2)
                    db.Execute("UPDATE 商品基本信息 SET 商品类别 = @2 WHERE IFNULL(商品编号, '') = @0 AND 商品名称 = @1 AND 是否正在经营 = '是'", parts[i], parts[i + 1], CategoryCode);
                return true;
            }
        }

        // The attribute lists (商品计量单位, 商品颜色, 商品型号, 商品品牌, ...): table and column share the name.
        static readonly string[] Attributes = { "商品计量单位", "商品尺码", "商品颜色", "商品规格", "商品型号", "商品厂商", "商品品牌" };

        [WebMethod]
        public DataSet GetMerchandiseAttribute(string UserInfoString, string Attribute, ref string ErrorMessage)
        {
            if (!Valid(Attribute, ref ErrorMessage)) return new DataSet();
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, " + Attribute + ", 说明 FROM " + Attribute + " ORDER BY " + Attribute);
        }

        [WebMethod]
        public bool InsertMerchandiseAttribute(string UserInfoString, string Attribute, string Name, string Memo, ref string ErrorMessage)
        {
            if (!Valid(Attribute, ref ErrorMessage)) return false;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (db.Scalar("SELECT COUNT(*) FROM " + Attribute + " WHERE " + Attribute + " = @0", Name).ToString() != "0")
                {
                    ErrorMessage = Attribute + "“" + Name + "”已经存在。\n";
                    return false;
                }
                return db.Execute("INSERT INTO " + Attribute + " (用户编号, " + Attribute + ", 说明) VALUES (@0, @1, @2)", db.User.UserID, Name, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateMerchandiseAttribute(string UserInfoString, string Attribute, string OldName, string Name, string Memo, ref string ErrorMessage)
        {
            if (!Valid(Attribute, ref ErrorMessage)) return false;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null) return false;
                if (Name != OldName && db.Scalar("SELECT COUNT(*) FROM " + Attribute + " WHERE " + Attribute + " = @0", Name).ToString() != "0")
                {
                    ErrorMessage = Attribute + "“" + Name + "”已经存在。\n";
                    return false;
                }
                return db.Execute("UPDATE " + Attribute + " SET " + Attribute + " = @1, 说明 = @2 WHERE " + Attribute + " = @0", OldName, Name, Memo) > 0;
            }
        }

        [WebMethod]
        public bool DeleteMerchandiseAttribute(string UserInfoString, string Attribute, string Name, ref string ErrorMessage)
        {
            if (!Valid(Attribute, ref ErrorMessage)) return false;
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && db.Execute("DELETE FROM " + Attribute + " WHERE " + Attribute + " = @0", Name) > 0;
        }

        static bool Valid(string Attribute, ref string ErrorMessage)
        {
            if (Array.IndexOf(Attributes, Attribute) >= 0) return true;
            ErrorMessage = "无效的商品属性“" + Attribute + "”。\n";
            return false;
        }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceMerchandiseSize : WebService
    {
        ServiceMerchandiseInfo s = new ServiceMerchandiseInfo();
        [WebMethod] public DataSet GetMerchandiseSize(string UserInfoString, ref string ErrorMessage) { return s.GetMerchandiseAttribute(UserInfoString, "商品尺码", ref ErrorMessage); }
        [WebMethod] public bool InsertMerchandiseSize(string UserInfoString, string Size, string Memo, ref string ErrorMessage) { return s.InsertMerchandiseAttribute(UserInfoString, "商品尺码", Size, Memo, ref ErrorMessage); }
        [WebMethod] public bool UpdateMerchandiseSizeInfo(string UserInfoString, string OldSizeName, string SizeName, string Memo, ref string ErrorMessage) { return s.UpdateMerchandiseAttribute(UserInfoString, "商品尺码", OldSizeName, SizeName, Memo, ref ErrorMessage); }
        [WebMethod] public bool DeleteMerchandiseSize(string UserInfoString, string ShortName, ref string ErrorMessage) { return s.DeleteMerchandiseAttribute(UserInfoString, "商品尺码", ShortName, ref ErrorMessage); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceMerchandiseVendor : WebService
    {
        ServiceMerchandiseInfo s = new ServiceMerchandiseInfo();
        [WebMethod] public DataSet GetMerchandiseVendor(string UserInfoString, ref string ErrorMessage) { return s.GetMerchandiseAttribute(UserInfoString, "商品厂商", ref ErrorMessage); }
        [WebMethod] public bool InsertMerchandiseVendor(string UserInfoString, string Vendor, string Memo, ref string ErrorMessage) { return s.InsertMerchandiseAttribute(UserInfoString, "商品厂商", Vendor, Memo, ref ErrorMessage); }
        [WebMethod] public bool UpdateMerchandiseVendorInfo(string UserInfoString, string OldVendorName, string VendorName, string Memo, ref string ErrorMessage) { return s.UpdateMerchandiseAttribute(UserInfoString, "商品厂商", OldVendorName, VendorName, Memo, ref ErrorMessage); }
        [WebMethod] public bool DeleteMerchandiseVendor(string UserInfoString, string ShortName, ref string ErrorMessage) { return s.DeleteMerchandiseAttribute(UserInfoString, "商品厂商", ShortName, ref ErrorMessage); }
    }

    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceMerchandiseSpecification : WebService
    {
        ServiceMerchandiseInfo s = new ServiceMerchandiseInfo();
        [WebMethod] public DataSet GetMerchandiseSpecification(string UserInfoString, ref string ErrorMessage) { return s.GetMerchandiseAttribute(UserInfoString, "商品规格", ref ErrorMessage); }
        [WebMethod] public bool InsertMerchandiseSpecification(string UserInfoString, string Specification, string Memo, ref string ErrorMessage) { return s.InsertMerchandiseAttribute(UserInfoString, "商品规格", Specification, Memo, ref ErrorMessage); }
        [WebMethod] public bool UpdateMerchandiseSpecificationInfo(string UserInfoString, string OldSpecificationName, string SpecificationName, string Memo, ref string ErrorMessage) { return s.UpdateMerchandiseAttribute(UserInfoString, "商品规格", OldSpecificationName, SpecificationName, Memo, ref ErrorMessage); }
        [WebMethod] public bool DeleteMerchandiseSpecification(string UserInfoString, string ShortName, ref string ErrorMessage) { return s.DeleteMerchandiseAttribute(UserInfoString, "商品规格", ShortName, ref ErrorMessage); }
    }
}
