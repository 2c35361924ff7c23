// Stand-in server (stubs/Server): ServiceWarehouse.asmx, shops and warehouses (仓库信息; 类别 = 店铺 or 仓库).
// Deleting marks 有效 = 否; ActiveWarehouse brings the row back.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    /// <summary>
    /// Serves shops and warehouses from 仓库信息 in the caller's database, which is opened from its
    /// user-info string. State compares names trimmed and case-insensitively, and it is checked
    /// before an insert or a rename adds a name. Columns finds the columns of other tables whose
    /// names match a LIKE pattern; Used tests those columns for a value, and Rename rewrites it in
    /// them. UpdateWarehouseName changes the matching columns of those other tables first, then
    /// 仓库信息 itself. Delete and activate only set 有效 through SetValid, and they fail with a message
    /// when no row matches.
    /// </summary>
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceWarehouse : WebService
    {
        // State: 是 (in use), 否 (deleted) or % (all).
        [WebMethod]
        public DataSet GetWarehouseList(string UserInfoString, string State, ref string ErrorMessage)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, "SELECT 用户编号, 仓库简称, 仓库全称, 类别, 联系电话, 负责人, 地址, 说明, 有效 FROM 仓库信息 WHERE 有效 LIKE @0 ORDER BY rowid", State);
        }

        [WebMethod]
        public bool InsertWarehouseInfo(string UserInfoString, string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (State(db, WarehouseName) != "")
                    return ServiceStaff.Fail(ref ErrorMessage, "店铺/仓库名称“" + WarehouseName + "”已经存在。\n");
                return db.Execute("INSERT INTO 仓库信息 (用户编号, 仓库简称, 仓库全称, 类别, 联系电话, 负责人, 地址, 说明, 有效) VALUES (@0, @1, @2, @3, @4, @5, @6, @7, '是')",
                    db.User.UserID, WarehouseName, FullName, WOS, TelNo, Staff, Address, Memo) > 0;
            }
        }

        [WebMethod]
        public bool UpdateWarehouseInfo(string UserInfoString, string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE 仓库信息 SET 仓库全称 = @1, 类别 = @2, 联系电话 = @3, 负责人 = @4, 地址 = @5, 说明 = @6 WHERE 仓库简称 = @0",
                    WarehouseName, FullName, WOS, TelNo, Staff, Address, Memo) > 0 || ServiceStaff.Fail(ref ErrorMessage, "店铺/仓库“" + WarehouseName + "”不存在。\n"));
        }

        // Renames it here and in every bill that names it.
        [WebMethod]
        public bool UpdateWarehouseName(string UserInfoString, string WarehouseName, string NewWarehouseName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                if (State(db, NewWarehouseName) != "")
                    return ServiceStaff.Fail(ref ErrorMessage, "店铺/仓库名称“" + NewWarehouseName + "”已经存在。\n");
                Rename(db, "仓库信息", "%仓库%", "仓库全称", WarehouseName, NewWarehouseName);
                return db.Execute("UPDATE 仓库信息 SET 仓库简称 = @1 WHERE 仓库简称 = @0", WarehouseName, NewWarehouseName) > 0;
            }
        }

        [WebMethod]
        public bool DeleteWarehouseInfo(string UserInfoString, string WarehouseName, ref string ErrorMessage)
        {
            return SetValid(UserInfoString, WarehouseName, "否", ref ErrorMessage);
        }

        [WebMethod]
        public bool ActiveWarehouse(string UserInfoString, string WarehouseName, ref string ErrorMessage)
        {
            return SetValid(UserInfoString, WarehouseName, "是", ref ErrorMessage);
        }

        bool SetValid(string UserInfoString, string WarehouseName, string Valid, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db != null && (db.Execute("UPDATE 仓库信息 SET 有效 = @1 WHERE 仓库简称 = @0", WarehouseName, Valid) > 0
                    || ServiceStaff.Fail(ref ErrorMessage, "店铺/仓库“" + WarehouseName + "”不存在。\n"));
        }

        // 店铺 or 仓库 when in use, 店铺失效 or 仓库失效 when deleted, "" when unknown.
        [WebMethod]
        public string WarehouseNameState(string UserInfoString, string WarehouseName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null ? "" : State(db, WarehouseName);
        }

        static string State(ServerDb db, string WarehouseName)
        {
            DataTable t = db.Query("SELECT 类别, 有效 FROM 仓库信息 WHERE UPPER(TRIM(仓库简称)) = UPPER(TRIM(@0))", WarehouseName).Tables[0];
            return t.Rows.Count == 0 ? "" : t.Rows[0]["类别"] + (t.Rows[0]["有效"].ToString() == "是" ? "" : "失效");
        }

        // A shop or warehouse that still holds stock (商品出入库明细) may not be deleted.
        [WebMethod]
        public bool WarehouseUsing(string UserInfoString, string WarehouseName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || db.Scalar("SELECT 1 FROM 商品出入库明细 WHERE 仓库 = @0 GROUP BY 商品内码 HAVING SUM(数量) <> 0 LIMIT 1", WarehouseName) != null;
        }

        [WebMethod]
        public bool WarehouseExistPOS(string UserInfoString, string WarehouseName, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                return db == null || Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM POS机信息 WHERE 仓库 = @0 AND 有效 = '是'", WarehouseName)) > 0;
        }

        // The columns (table, column) of other tables whose names match Like, but for Except.
        internal static List<string[]> Columns(ServerDb db, string Own, string Like, string Except)
        {
            List<string[]> list = new List<string[]>();
            foreach (DataRow r in db.Query("SELECT m.name, p.name FROM sqlite_master m, pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name <> @0 AND p.name LIKE @1 AND p.name <> @2",
                Own, Like, Except).Tables[0].Rows)
                list.Add(new string[] { r[0].ToString(), r[1].ToString() });
            return list;
        }

        internal static bool Used(ServerDb db, string Own, string Like, string Except, string Value)
        {
            foreach (string[] c in Columns(db, Own, Like, Except))
                if (db.Scalar("SELECT 1 FROM \"" + c[0] + "\" WHERE \"" + c[1] + "\" = @0 LIMIT 1", Value) != null)
                    return true;
            return false;
        }

        internal static void Rename(ServerDb db, string Own, string Like, string Except, string Value, string NewValue)
        {
            foreach (string[] c in Columns(db, Own, Like, Except))
                db.Execute("UPDATE \"" + c[0] + "\" SET \"" + c[1] + "\" = @1 WHERE \"" + c[1] + "\" = @0", Value, NewValue);
        }
    }
}
