// Stand-in server (stubs/Server): ServiceBackup.asmx, a merchant's tables for backup and restore, uploads of
// POS records, and clearing the books. The tables of BaseInfo are base information; every other table holds bills and
// the ledgers they book. 商户信息 and the staff (员工基本信息, 员工功能权限) are neither backed up nor restored.
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public class ServiceBackup : WebService
    {
        [WebMethod]
        public DataSet GetBackupTableList(string UserInfoString, int BackupMode, ref string ErrorMessage)
        {
            DataSet ds = new DataSet();
            DataTable t = ds.Tables.Add();
            t.Columns.Add("表名");
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
                if (db != null)
                    foreach (string table in Tables(db))
                        if (BackupMode == 0 || !IsBook(table))
                            t.Rows.Add(table);
            return ds;
        }

        [WebMethod]
        public int GetTableRowCount(string UserInfoString, string TableName, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, TableName, ref ErrorMessage))
                return db == null ? 0 : Convert.ToInt32(db.Scalar("SELECT COUNT(*) FROM \"" + TableName + "\""));
        }

        [WebMethod]
        public DataSet GetTableData(string UserInfoString, string TableName, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, TableName, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query("SELECT * FROM \"" + TableName + "\"");
        }

        [WebMethod]
        public DataSet GetMaxRow(string UserInfoString, string TableName, string KeyColumnName, string KeyPattern, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, TableName, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query("SELECT * FROM \"" + TableName + "\" WHERE \"" + KeyColumnName.Replace("\"", "") + "\" LIKE @0 ORDER BY \"" + KeyColumnName.Replace("\"", "") + "\" DESC LIMIT 1", KeyPattern);
        }

        [WebMethod]
        public bool UploadLocalData(string UserInfoString, string TableName, DataSet LocalDS, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, TableName, ref ErrorMessage))
                return db != null && Insert(db, TableName, LocalDS);
        }

        [WebMethod]
        public bool RestoreTable(string UserInfoString, string TableName, DataSet BackupDS, ref string ErrorMessage)
        {
            using (ServerDb db = Open(UserInfoString, TableName, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                db.Execute("DELETE FROM \"" + TableName + "\"");
                return Insert(db, TableName, BackupDS);
            }
        }

        // Empties the bill and book tables (but the opening stock's ledger rows); the members' integral starts again from 0.
        [WebMethod]
        public bool ClearBook(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                foreach (string table in Tables(db))
                    if (IsBook(table))
                        db.Execute("DELETE FROM \"" + table + "\"" + (table == "商品出入库明细" ? " WHERE 单据类型 <> '库存初始化'" : ""));
                db.Execute("UPDATE 会员基本信息 SET 当前总积分 = 0, 当前可用积分 = 0");
                return true;
            }
        }

        static List<string> Tables(ServerDb db)
        {
            List<string> tables = new List<string>();
            foreach (DataRow row in db.Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT IN ('商户信息', '员工基本信息', '员工功能权限') ORDER BY name").Tables[0].Rows)
                tables.Add(row[0].ToString());
            return tables;
        }

        static readonly string[] BaseInfo = ("系统参数信息 仓库信息 POS机信息 资金账户信息 金融机构信息 核算类别信息 收入分类信息 支出分类信息 商品基本信息 商品类别 商品计量单位 "
            + "商品尺码 商品颜色 商品规格 商品型号 商品厂商 商品品牌 往来单位基本信息 其他往来单位 客户等级 会员基本信息 会员积分规则 会员等级 商品会员价格信息 POS打印机 "
            + "库存初始化 库存初始化明细 商品盈亏原因 商品变幻模板 POS自定义付款方式 摄像机信息 短信参数 考勤员工").Split(' ');

        static bool IsBook(string table)
        {
            return Array.IndexOf(BaseInfo, table) < 0;
        }

        // Only the merchant's own tables may be named.
        static ServerDb Open(string UserInfoString, string TableName, ref string ErrorMessage)
        {
            ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage);
            if (db != null && !Tables(db).Contains(TableName))
            {
                ErrorMessage = "数据表“" + TableName + "”不存在。\n";
                db.Dispose();
                return null;
            }
            return db;
        }

        // Adds the rows with the columns the table has; 用户编号 is the caller's.
        static bool Insert(ServerDb db, string TableName, DataSet ds)
        {
            List<string> columns = new List<string>();
            foreach (DataRow row in db.Query("SELECT name FROM pragma_table_info(@0)", TableName).Tables[0].Rows)
                if (ds.Tables.Count > 0 && ds.Tables[0].Columns.Contains(row[0].ToString()))
                    columns.Add(row[0].ToString());
            if (columns.Count == 0)
                return true;
            string[] marks = new string[columns.Count];
            for (int i = 0; i < marks.Length; i++)
                marks[i] = "@" + i;
            string sql = "INSERT OR REPLACE INTO \"" + TableName + "\" (\"" + string.Join("\", \"", columns) + "\") VALUES (" + string.Join(", ", marks) + ")";
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                object[] args = new object[columns.Count];
                for (int i = 0; i < args.Length; i++)
                    args[i] = columns[i] == "用户编号" ? db.User.UserID : row[columns[i]];
                db.Execute(sql, args);
            }
            return true;
        }
    }
}
