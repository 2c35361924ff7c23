/*
 * Reads and writes tables along two paths. The Local* methods build SQL for an OleDb connection
 * string supplied by the caller, turning each column/value pair into "[column]=?" joined by AND.
 * They pass every value by position through Execute, which opens and closes its own connection per
 * call, appends any exception text to ErrorMessage and returns null. SelectData instead queries a
 * fixed SQL Server database with named parameters. Table and column names are put into the SQL
 * text inside brackets; only values travel as parameters.
 */
using System;
using System.Data.OleDb;
using System.Data.SqlClient;

namespace ClassLibraryCommon
{
    /// <summary>
    /// 本地数据库（OleDb）的简单读写：条件为“列名, 值”成对给出，以 AND 连接，值都作为参数传入。
    /// </summary>
    public static class ClassDatabase
    {
        private static string Where(params string[] Columns)
        {
            // For ("A","B") this gives " WHERE [A]=? AND [B]=?". Callers must pass values in the
            // same order as these columns.
            return " WHERE " + string.Join(" AND ", Array.ConvertAll(Columns, c => "[" + c + "]=?"));
        }

        // 执行 SQL，失败时在 ErrorMessage 后追加信息并返回 null
        private static object Execute(string ConnectionString, string Sql, bool Scalar, ref string ErrorMessage, params object[] Values)
        {
            OleDbConnection Connection = new OleDbConnection(ConnectionString);
            try
            {
                OleDbCommand Command = new OleDbCommand(Sql, Connection);
                // OleDb binds ? placeholders by position, not by the "@P" names, so Values must
                // follow the order in which the placeholders appear in Sql.
                for (int i = 0; i < Values.Length; i++) Command.Parameters.AddWithValue("@P" + i, Values[i]);
                Connection.Open();
                // ExecuteScalar returns null when no row comes back, so for scalar calls null
                // means either no row or a failure; only ErrorMessage tells them apart.
                // ExecuteNonQuery always yields a boxed count, so non-scalar calls return null
                // only after an exception.
                return Scalar ? Command.ExecuteScalar() : Command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                return null;
            }
            finally
            {
                // Close runs after both success and failure; closing a connection that never
                // opened is allowed.
                Connection.Close();
            }
        }

        private static string Text(object Value)
        {
            // Both a missing row (null) and a database NULL, such as MAX over no matching rows,
            // become an empty string.
            return Value == null || Value == DBNull.Value ? "" : Value.ToString();
        }

        public static bool LocalDataExist(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, ref string ErrorMessage)
        {
            // Convert.ToInt32(null) is 0, so a failed query reports false, with the reason left in
            // ErrorMessage.
            return Convert.ToInt32(Execute(ConnectionString, "SELECT COUNT(*) FROM [" + TableName + "]" + Where(Column1, Column2), true, ref ErrorMessage, Value1, Value2)) > 0;
        }

        public static bool LocalDataExist(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string Column3, string Value3, ref string ErrorMessage)
        {
            return Convert.ToInt32(Execute(ConnectionString, "SELECT COUNT(*) FROM [" + TableName + "]" + Where(Column1, Column2, Column3), true, ref ErrorMessage, Value1, Value2, Value3)) > 0;
        }

        public static bool LocalDataExist(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string Column3, string Value3, string Column4, string Value4, ref string ErrorMessage)
        {
            return Convert.ToInt32(Execute(ConnectionString, "SELECT COUNT(*) FROM [" + TableName + "]" + Where(Column1, Column2, Column3, Column4), true, ref ErrorMessage, Value1, Value2, Value3, Value4)) > 0;
        }

        public static string LocalSelectData(string ConnectionString, string TableName, string Column1, string Value1, string SelectColumn, ref string ErrorMessage)
        {
            return Text(Execute(ConnectionString, "SELECT [" + SelectColumn + "] FROM [" + TableName + "]" + Where(Column1), true, ref ErrorMessage, Value1));
        }

        public static string LocalSelectData(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string SelectColumn, ref string ErrorMessage)
        {
            return Text(Execute(ConnectionString, "SELECT [" + SelectColumn + "] FROM [" + TableName + "]" + Where(Column1, Column2), true, ref ErrorMessage, Value1, Value2));
        }

        public static decimal LocalSelectDecimalData(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string SelectColumn, ref string ErrorMessage)
        {
            string Value = LocalSelectData(ConnectionString, TableName, Column1, Value1, Column2, Value2, SelectColumn, ref ErrorMessage);
            // An empty result, whether from no row, a NULL or a failure, becomes 0. Any other text
            // goes through Convert.ToDecimal, whose FormatException is not caught here.
            return Value == "" ? 0 : Convert.ToDecimal(Value);
        }

        // 最大编号：IDColumn LIKE WhereData（如 POS机编号 + yyyyMMdd + "%"）
        public static string LocalSelectMaxID(string ConnectionString, string TableName, string Column1, string Value1, string IDColumn, string WhereData, ref string ErrorMessage)
        {
            // Value1 fills the WHERE column and WhereData the LIKE, in that order. WhereData
            // carries its own wildcard, so a prefix followed by "%" matches every ID starting with
            // that prefix. For a text column the maximum follows text order.
            return Text(Execute(ConnectionString, "SELECT MAX([" + IDColumn + "]) FROM [" + TableName + "]" + Where(Column1) + " AND [" + IDColumn + "] LIKE ?", true, ref ErrorMessage, Value1, WhereData));
        }

        public static bool LocalUpdate(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string SetColumn, object SetValue, ref string ErrorMessage)
        {
            // SetValue goes first because its ? comes before the WHERE placeholders. The result is
            // true whenever no exception occurs, even if no row matched.
            return Execute(ConnectionString, "UPDATE [" + TableName + "] SET [" + SetColumn + "]=?" + Where(Column1, Column2), false, ref ErrorMessage, SetValue, Value1, Value2) != null;
        }

        public static bool LocalUpdate(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string Column3, string Value3, string SetColumn, object SetValue, ref string ErrorMessage)
        {
            return Execute(ConnectionString, "UPDATE [" + TableName + "] SET [" + SetColumn + "]=?" + Where(Column1, Column2, Column3), false, ref ErrorMessage, SetValue, Value1, Value2, Value3) != null;
        }

        public static bool LocalDeleteData(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, ref string ErrorMessage)
        {
            return Execute(ConnectionString, "DELETE FROM [" + TableName + "]" + Where(Column1, Column2), false, ref ErrorMessage, Value1, Value2) != null;
        }

        public static bool LocalDeleteData(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string NumberColumn, int Number, ref string ErrorMessage)
        {
            // Number is passed as an int for the third placeholder, NumberColumn.
            return Execute(ConnectionString, "DELETE FROM [" + TableName + "]" + Where(Column1, Column2, NumberColumn), false, ref ErrorMessage, Value1, Value2, Number) != null;
        }

        // 删除一行后，其后各行的序号减一，保持序号连续
        public static bool LocalUpdateNubmer(string ConnectionString, string TableName, string Column1, string Value1, string Column2, string Value2, string NumberColumn, int Number, ref string ErrorMessage)
        {
            // Rows with the same two keys and a number above Number move down by one. With rows
            // 1,2,3,4 and Number 2, rows 3 and 4 become 2 and 3. Run this after deleting row
            // Number: run first, row 3 would become 2 and the delete would remove it as well.
            return Execute(ConnectionString, "UPDATE [" + TableName + "] SET [" + NumberColumn + "]=[" + NumberColumn + "]-1" + Where(Column1, Column2) + " AND [" + NumberColumn + "]>?", false, ref ErrorMessage, Value1, Value2, Number) != null;
        }

        // 服务器数据库（SQL Server）
        public static string GetDatabaseConnectionString()
        {
            // Integrated Security makes SelectData log on as the current Windows user.
            return "Data Source=127.0.0.1;Initial Catalog=SCBE00V2007;Integrated Security=True";
        }

        public static string SelectData(string TableName, string Column1, string Value1, string Column2, string Value2, string SelectColumn, ref string ErrorMessage)
        {
            try
            {
                using (SqlConnection Connection = new SqlConnection(GetDatabaseConnectionString()))
                using (SqlCommand Command = new SqlCommand("SELECT [" + SelectColumn + "] FROM [" + TableName + "] WHERE [" + Column1 + "]=@P0 AND [" + Column2 + "]=@P1", Connection))
                {
                    // SqlClient binds by name, so @P0 and @P1 must match the names in the command
                    // text.
                    Command.Parameters.AddWithValue("@P0", Value1);
                    Command.Parameters.AddWithValue("@P1", Value2);
                    Connection.Open();
                    return Text(Command.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                ErrorMessage += ex.Message + "\n";
                // A failure and a missing row both give an empty string; only ErrorMessage tells
                // them apart.
                return "";
            }
        }
    }
}
