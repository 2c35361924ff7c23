/*
 * Moves table data between the server, reached through a new ServiceBackup proxy on each call, and
 * a local OLE DB database. A backup run goes through Load, which fills TableNameListDS with table
 * names, and then, for each table, LoadRemoteDS, SetLocalDS and TransData for each row.
 * LoadRemoteDS must come before SetLocalDS for the same table, because the shared LastRemoteTable
 * supplies the columns used to create the local table. Restore reads the mode back from the file
 * and sends tables up, and LoadMaxRow, ExistInLocal and InsertIntoLocal form the POS-row path.
 * Failures append coded text to ErrorMessage rather than replacing it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using ClassLibraryCommon;

namespace ClassLibraryOperation.File
{
    // Copies the server's tables into a local database file (backup), back to the server (restore), and
    // the newest server row of a POS table into the local database. Mode 0 = every table, 1 = the base information.
    public class ClassBackup
    {
        string ServerAddress = "";
        string UserInfoString = "";
        /// <summary>
        /// This is set only by Load, to the number of table names listed.
        /// </summary>
        public int RowCount;
        public DataSet TableNameListDS = new DataSet();
        /// <summary>
        /// LoadRemoteDS writes this and SetLocalDS reads it; it holds the table from the last
        /// successful load, whichever table that was.
        /// </summary>
        DataTable LastRemoteTable;

        public ClassBackup(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// Lets ClassData.SetUrl rewrite the proxy's default Url using ServerAddress, and sends the
        /// process's default credentials.
        /// </summary>
        Backup.ServiceBackup Service()
        {
            Backup.ServiceBackup ws = new Backup.ServiceBackup();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, ServerAddress);
            ws.Url = ServiceUrl;
            ws.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return ws;
        }

        public bool Load(int BackupMode, ref string ErrorMessage)
        {
            try
            {
                // Clearing before Merge drops the names from an earlier mode's list.
                TableNameListDS.Clear();
                TableNameListDS.Merge(Service().GetBackupTableList(UserInfoString, BackupMode, ref ErrorMessage));
                // Success is judged by the error text staying empty, not by the returned data; a
                // server error falls through to the coded message below.
                if (ErrorMessage == "")
                {
                    RowCount = TableNameListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0503171801。装载备份表清单失败。\n";
            return false;
        }

        public int GetTableRowCount(string TableName, ref string ErrorMessage)
        {
            try
            {
                // A connection failure returns 0, which a caller cannot tell apart from an empty
                // table without checking ErrorMessage.
                return Service().GetTableRowCount(UserInfoString, TableName, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0503171802。连接服务器失败。\n";
                return 0;
            }
        }

        public bool LoadRemoteDS(string TableName, ref DataSet RemoteDS, ref string ErrorMessage)
        {
            try
            {
                RemoteDS = Service().GetTableData(UserInfoString, TableName, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    // The table is remembered so the next SetLocalDS can create it locally if it
                    // is missing.
                    LastRemoteTable = RemoteDS.Tables[0];
                    return true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0503171803。装载" + TableName + "失败。\n";
            return false;
        }

        // The local model holds the local tables only; a server table it lacks is made from the columns of the table loaded last.
        public bool SetLocalDS(string LocalConnectionString, string TableName, ref OleDbDataAdapter LocalDA, ref DataSet LocalDS, ref string ErrorMessage)
        {
            try
            {
                OleDbConnection Connection = new OleDbConnection(LocalConnectionString);
                // If no table has been loaded yet, no CREATE runs, and a missing local table makes
                // Fill throw, so the method returns false.
                if (LastRemoteTable != null)
                {
                    string Columns = "";
                    foreach (DataColumn Column in LastRemoteTable.Columns)
                        Columns += (Columns == "" ? "" : ", ") + Column.ColumnName + (Column.DataType == typeof(DateTime) ? " DATETIME" : Column.DataType == typeof(string) ? " TEXT" : " DECIMAL");
                    OleDbCommand Create = new OleDbCommand("CREATE TABLE IF NOT EXISTS " + TableName + " (" + Columns + ")", Connection);
                    // The connection is opened only around the CREATE; Fill below opens and closes
                    // it itself.
                    Connection.Open();
                    Create.ExecuteNonQuery();
                    Connection.Close();
                }
                LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName, Connection);
                // The builder attaches itself to LocalDA and supplies the INSERT command that an
                // Update on the adapter needs for rows added by TransData.
                new OleDbCommandBuilder(LocalDA);
                LocalDS = new DataSet();
                LocalDA.Fill(LocalDS);
                return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0503171804。打开本地数据表失败。\n";
                return false;
            }
        }

        // Adds row Index of RemoteDS to LocalDS, with the columns both have.
        public void TransData(DataSet RemoteDS, int Index, ref DataSet LocalDS)
        {
            // NewRow uses the local schema, so remote columns missing locally are skipped and
            // local-only columns keep their defaults; the row is added in the Added state, so an
            // adapter Update inserts it.
            DataRow Row = LocalDS.Tables[0].NewRow();
            foreach (DataColumn Column in RemoteDS.Tables[0].Columns)
                if (LocalDS.Tables[0].Columns.Contains(Column.ColumnName))
                    Row[Column.ColumnName] = RemoteDS.Tables[0].Rows[Index][Column];
            LocalDS.Tables[0].Rows.Add(Row);
        }

        public bool SetBackupVersion(string LocalConnectionString, string BackupVersion)
        {
            try
            {
                OleDbConnection Connection = new OleDbConnection(LocalConnectionString);
                // OLE DB binds ? by position, so the name @Version plays no part in matching; each
                // call adds one more 备份版本 row.
                OleDbCommand Command = new OleDbCommand("INSERT INTO 本地参数 (参数名称, 参数值) VALUES ('备份版本', ?)", Connection);
                Command.Parameters.AddWithValue("@Version", BackupVersion);
                Connection.Open();
                Command.ExecuteNonQuery();
                Connection.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        // Restore: each table of the backup file that the server's list for its mode names replaces the server's rows.
        public bool Restore(string LocalConnectionString, ref string ErrorMessage)
        {
            try
            {
                OleDbConnection Connection = new OleDbConnection(LocalConnectionString);
                DataSet ModeDS = new DataSet();
                // The file's 备份模式 table holds the mode used when the file was made; the first
                // column of its first row is read.
                new OleDbDataAdapter("SELECT 备份模式 FROM 备份模式", Connection).Fill(ModeDS);
                if (ModeDS.Tables[0].Rows.Count == 0)
                {
                    ErrorMessage = ErrorMessage + "备份文件无效，其中没有备份信息。\n";
                    return false;
                }
                // Load refills TableNameListDS with the server's list for that mode, and that list
                // drives the loop below.
                if (!Load(Convert.ToInt32(ModeDS.Tables[0].Rows[0][0]), ref ErrorMessage))
                    return false;
                DataSet LocalTables = new DataSet();
                new OleDbDataAdapter("SELECT name FROM sqlite_master WHERE type = 'table'", Connection).Fill(LocalTables);
                foreach (DataRow Table in TableNameListDS.Tables[0].Rows)
                {
                    string TableName = Table["表名"].ToString();
                    // Tables that the server lists but the file lacks are skipped, so a file made
                    // with fewer tables still restores.
                    if (LocalTables.Tables[0].Select("name = '" + TableName + "'").Length == 0)
                        continue;
                    DataSet BackupDS = new DataSet();
                    new OleDbDataAdapter("SELECT * FROM " + TableName, Connection).Fill(BackupDS);
                    // The loop stops at the first table that fails, and the tables sent before it
                    // stay as they now are on the server.
                    if (!Service().RestoreTable(UserInfoString, TableName, BackupDS, ref ErrorMessage))
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0503171805。恢复" + TableName + "失败。\n";
                        return false;
                    }
                }
                return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0503171806。恢复数据失败。\n";
                return false;
            }
        }

        public bool ClearBook(ref string ErrorMessage)
        {
            try
            {
                if (Service().ClearBook(UserInfoString, ref ErrorMessage))
                    return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0503171807。清空账套失败。\n";
            return false;
        }

        // The server's row with the greatest KeyColumnName LIKE KeyPattern; LocalDA is left on the local table for InsertIntoLocal.
        public bool LoadMaxRow(string LocalConnectionString, string TableName, string KeyColumnName, string KeyPattern, ref OleDbDataAdapter LocalDA, ref DataSet NewDS, ref string ErrorMessage)
        {
            try
            {
                NewDS = Service().GetMaxRow(UserInfoString, TableName, KeyColumnName, KeyPattern, ref ErrorMessage);
                // A server-reported error returns false with only the server's text, and no code
                // is appended.
                if (ErrorMessage != "")
                    return false;
                // The adapter is built but not filled; InsertIntoLocal takes it and fills it,
                // which opens the connection at that point.
                LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName, new OleDbConnection(LocalConnectionString));
                new OleDbCommandBuilder(LocalDA);
                return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0505091001。装载网络数据失败。\n";
                return false;
            }
        }

        public bool ExistInLocal(string LocalConnectionString, string TableName, string KeyColumnName, DataSet NewDS, ref string ErrorMessage)
        {
            try
            {
                OleDbConnection Connection = new OleDbConnection(LocalConnectionString);
                OleDbCommand Command = new OleDbCommand("SELECT COUNT(*) FROM " + TableName + " WHERE " + KeyColumnName + " = ?", Connection);
                // Only the first row of NewDS is checked; an empty NewDS throws here and is
                // reported through the catch.
                Command.Parameters.AddWithValue("@Key", NewDS.Tables[0].Rows[0][KeyColumnName].ToString());
                Connection.Open();
                // A false result means either that the row is absent or that the check failed;
                // ErrorMessage tells the two apart.
                bool Exist = Convert.ToInt32(Command.ExecuteScalar()) > 0;
                Connection.Close();
                return Exist;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0505091002。检查本地数据失败。\n";
                return false;
            }
        }

        public bool InsertIntoLocal(ref OleDbDataAdapter LocalDA, ref DataSet NewDS, ref string ErrorMessage)
        {
            try
            {
                DataSet LocalDS = new DataSet();
                // Filling first gives LocalDS the local table's schema, which TransData's NewRow
                // needs.
                LocalDA.Fill(LocalDS);
                for (int i = 0; i < NewDS.Tables[0].Rows.Count; i++)
                    TransData(NewDS, i, ref LocalDS);
                // Only the rows just added are sent, as INSERTs through the command builder.
                LocalDA.Update(LocalDS);
                return true;
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "错误代码：0505091003。更新本地数据失败。\n";
                return false;
            }
        }
    }
}
