// Stand-in server (stubs/Server): ServiceBackup.asmx, a merchant's tables for backup and restore, uploads of
// POS records, and clearing the books. Bill and book tables are those whose name holds 单, 明细, 记录 or 账 (but not 基本信息);
// every other table (but 商户信息) is base information.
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

        // Empties the bill and book tables; the members' integral starts again from 0.
        [WebMethod]
        public bool ClearBook(string UserInfoString, ref string ErrorMessage)
        {
            using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage))
            {
                if (db == null)
                    return false;
                foreach (string table in Tables(db))
                    if (IsBook(table))
                        db.Execute("DELETE FROM \"" + table + "\"");
                db.Execute("UPDATE 会员基本信息 SET 当前总积分 = 0, 当前可用积分 = 0");
                return true;
            }
        }

        static List<string> Tables(ServerDb db)
        {
            List<string> tables = new List<string>();
            foreach (DataRow row in db.Query("SELECT name FROM sqlite_master WHERE type = 'table' AND name <> '商户信息' ORDER BY name").Tables[0].Rows)
                tables.Add(row[0].ToString());
            return tables;
        }

        static bool IsBook(string table)
        {
            return !table.Contains("基本信息") && table.IndexOfAny("单细录账".ToCharArray()) >= 0;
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
