// Stand-in for System.Data.OleDb (Jet 4.0 / Access .mdb through OLE DB), which Mono does not implement.
// Compiled into the program, so these types take the place of System.Data's. The work is handed on to
// SQLite (Mono.Data.Sqlite): the "Data Source" file is a SQLite file; a missing or empty one, or a copy of
// the shipped model (LocalBackupModel.MDB, which holds the schema as SQL text), is built from that schema
// (LocalDatabase.sql beside the program). An Excel connection ("Excel 8.0") names an .xls workbook instead, which
// OleDbDataAdapter.Fill reads through ExcelDataReader. Only the members the program calls are here.
using System;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using ExcelDataReader;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public enum OleDbType { Date = 7, VarChar = 200 }

    public sealed class OleDbConnection
    {
        private readonly string connectionString;
        private SqliteConnection inner;

        public OleDbConnection(string connectionString) { this.connectionString = connectionString; }

        internal SqliteConnection Inner
        {
            get { return inner ?? (inner = OleDbException.Wrap(() => new SqliteConnection(Prepare()))); }
        }

        public void Open() { OleDbException.Wrap(() => { Inner.Open(); return 0; }); }

        public void Close() { inner?.Close(); }

        internal bool IsExcel { get { return connectionString.IndexOf("Excel", StringComparison.OrdinalIgnoreCase) >= 0; } }

        internal string DataSource
        {
            get
            {
                string file = "";
                foreach (string part in connectionString.Split(';'))
                    if (part.Trim().StartsWith("Data Source", StringComparison.OrdinalIgnoreCase))
                        file = part.Substring(part.IndexOf('=') + 1).Trim().Replace('\\', Path.DirectorySeparatorChar);
                return file;
            }
        }

        // The SQLite file named by "Data Source", built from the schema when it is missing, empty or still the model's SQL text.
        private string Prepare()
        {
            // System.Data.OleDb with Jet runs any SQL on a workbook, but here an Excel connection
            // works only through OleDbDataAdapter.Fill.
            if (IsExcel)
                throw new OleDbException("Excel 文件只能以 SELECT * FROM [工作表$] 读取。", null);
            string file = DataSource;
            string dir = Path.GetDirectoryName(Path.GetFullPath(file));
            if (!File.Exists(file) && Directory.Exists(dir))
                foreach (string f in Directory.GetFiles(dir))
                    if (string.Equals(Path.GetFileName(f), Path.GetFileName(file), StringComparison.OrdinalIgnoreCase)) file = f;
            string schema = null;
            if (!File.Exists(file) || new FileInfo(file).Length == 0)
                schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LocalDatabase.sql"));
            else if (StartsWithComment(file))
            {
                schema = File.ReadAllText(file);
                File.Delete(file);
            }
            if (schema != null)
                using (SqliteConnection c = new SqliteConnection("Data Source=" + file))
                using (SqliteCommand cmd = new SqliteCommand(schema, c))
                {
                    c.Open();
                    cmd.ExecuteNonQuery();
                }
            return "Data Source=" + file;
        }

        private static bool StartsWithComment(string file)
        {
            using (FileStream f = File.OpenRead(file))
                return f.ReadByte() == '-' && f.ReadByte() == '-';
        }
    }

    public sealed class OleDbParameter
    {
        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public object Value { get; set; }

        // Jet reads a date given as text (DateTime.ToString()) into a date column; SQLite keeps dates as ISO text.
        internal object SqliteValue()
        {
            DateTime d;
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (Value is string s && (OleDbType == OleDbType.Date ? DateTime.TryParse(s, culture, DateTimeStyles.None, out d)
                : DateTime.TryParseExact(s, culture.DateTimeFormat.GetAllDateTimePatterns('G'), culture, DateTimeStyles.None, out d)))
                return d;
            return Value ?? DBNull.Value;
        }
    }

    public sealed class OleDbParameterCollection : Collection<OleDbParameter>
    {
        public OleDbParameter this[string parameterName]
        {
            get
            {
                foreach (OleDbParameter p in this) if (p.ParameterName == parameterName) return p;
                throw new IndexOutOfRangeException(parameterName);
            }
        }

        public OleDbParameter Add(string name, OleDbType dataType)
        {
            OleDbParameter p = new OleDbParameter { ParameterName = name, OleDbType = dataType };
            Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string parameterName, object value)
        {
            // The type is always VarChar here, whatever the value, while System.Data.OleDb infers
            // OleDbType from the value given.
            OleDbParameter p = new OleDbParameter { ParameterName = parameterName, OleDbType = OleDbType.VarChar, Value = value };
            Add(p);
            return p;
        }
    }

    public sealed class OleDbCommand
    {
        public OleDbCommand() { }
        public OleDbCommand(string cmdText, OleDbConnection connection) { CommandText = cmdText; Connection = connection; }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            return OleDbException.Wrap(() => { using (SqliteCommand c = Make()) return c.ExecuteNonQuery(); });
        }

        public object ExecuteScalar()
        {
            return OleDbException.Wrap(() => { using (SqliteCommand c = Make()) return OleDbDataReader.JetValue(c.ExecuteScalar()); });
        }

        public OleDbDataReader ExecuteReader()
        {
            return OleDbException.Wrap(() => { SqliteCommand c = Make(); return new OleDbDataReader(c.ExecuteReader(), c); });
        }

        // The SQLite command: Access's named markers (@Name) bind by position, like "?", so they become "?".
        internal SqliteCommand Make()
        {
            StringBuilder sql = new StringBuilder();
            bool quoted = false;
            string text = CommandText ?? "";
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] == '\'') quoted = !quoted;
                if (!quoted && text[i] == '@')
                {
                    sql.Append('?');
                    while (i + 1 < text.Length && (char.IsLetterOrDigit(text[i + 1]) || text[i + 1] == '_')) i++;
                }
                else sql.Append(text[i]);
            }
            SqliteCommand c = new SqliteCommand(sql.ToString(), Connection.Inner);
            foreach (OleDbParameter p in Parameters) c.Parameters.Add(new SqliteParameter { Value = p.SqliteValue() });
            return c;
        }
    }

    // Jet lets other connections write while a reader is open (the code leaves some readers unclosed);
    // an open SQLite reader keeps the file locked, so the rows are read at once and the SQLite reader closed.
    public sealed class OleDbDataReader
    {
        private readonly System.Collections.Generic.List<object[]> rows = new System.Collections.Generic.List<object[]>();
        private int row = -1;

        internal OleDbDataReader(SqliteDataReader reader, SqliteCommand command)
        {
            while (reader.Read())
            {
                object[] values = new object[reader.FieldCount];
                reader.GetValues(values);
                rows.Add(values);
            }
            reader.Close();
            command.Dispose();
        }

        public bool Read() { return ++row < rows.Count; }
        public bool IsDBNull(int ordinal) { return rows[row][ordinal] is DBNull; }
        public object GetValue(int ordinal) { return JetValue(rows[row][ordinal]); }
        /// <summary>
        /// Both getters convert whatever SQLite stored, unlike System.Data.OleDb, whose typed
        /// getters throw InvalidCastException when the column holds another type.
        /// </summary>
        public decimal GetDecimal(int ordinal) { return Convert.ToDecimal(rows[row][ordinal]); }
        public int GetInt32(int ordinal) { return Convert.ToInt32(rows[row][ordinal]); }

        /// <summary>
        /// Does nothing, since the rows are already read and the SQLite reader is closed, so Read
        /// still works after Close, unlike System.Data.OleDb, which throws.
        /// </summary>
        public void Close() { }

        // SUM and the like come back from SQLite as long or double; Jet gives the money columns' decimal.
        internal static object JetValue(object value)
        {
            // Every long becomes decimal, counts and integer columns included, where Jet would
            // give an integer type such as Int32.
            return value is long || value is double ? Convert.ToDecimal(value, CultureInfo.InvariantCulture) : value;
        }
    }

    public sealed class OleDbDataAdapter
    {
        private readonly SqliteDataAdapter inner = new SqliteDataAdapter();
        internal bool HasCommandBuilder;

        public OleDbDataAdapter() { }
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection) { SelectCommand = new OleDbCommand(selectCommandText, selectConnection); }
        public OleDbDataAdapter(string selectCommandText, string selectConnectionString) : this(selectCommandText, new OleDbConnection(selectConnectionString)) { }

        public OleDbCommand SelectCommand { get; set; }

        public int Fill(DataSet dataSet)
        {
            return OleDbException.Wrap(() =>
            {
                if (SelectCommand.Connection.IsExcel) return FillFromWorkbook(dataSet);
                using (SqliteCommand c = SelectCommand.Make())
                {
                    inner.SelectCommand = c;
                    return inner.Fill(dataSet);
                }
            });
        }

        // Jet's "Excel 8.0" with HDR on: SELECT * FROM [Sheet$] gives that sheet's rows, its first row naming the columns
        // (a blank name becomes F1, F2, ... as with Jet); an empty cell is DBNull.
        private int FillFromWorkbook(DataSet dataSet)
        {
            string sheet = Regex.Match(SelectCommand.CommandText, @"\[(.*)\$\]").Groups[1].Value;
            using (FileStream file = File.OpenRead(SelectCommand.Connection.DataSource))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateBinaryReader(file))
            {
                while (reader.Name != sheet)
                    if (!reader.NextResult()) throw new OleDbException("找不到工作表“" + sheet + "$”。", null);
                DataTable table = dataSet.Tables.Add("Table");
                if (reader.Read())
                    for (int i = 0; i < reader.FieldCount; i++)
                        table.Columns.Add(Convert.ToString(reader.GetValue(i)) is string name && name != "" ? name : "F" + (i + 1), typeof(object));
                while (reader.Read())
                {
                    object[] values = new object[table.Columns.Count];
                    for (int i = 0; i < values.Length; i++) values[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(values);
                }
                return table.Rows.Count;
            }
        }

        public int Update(DataSet dataSet)
        {
            return OleDbException.Wrap(() =>
            {
                using (SqliteCommand c = SelectCommand.Make())
                using (SqliteCommandBuilder builder = HasCommandBuilder ? new SqliteCommandBuilder(inner) : null)
                {
                    inner.SelectCommand = c;
                    return inner.Update(dataSet);
                }
            });
        }
    }

    public sealed class OleDbCommandBuilder
    {
        /// <summary>
        /// Only marks the adapter. System.Data.OleDb's builder hooks the adapter's updates instead,
        /// while here Update builds a SQLite command builder that lasts only for that call.
        /// </summary>
        public OleDbCommandBuilder(OleDbDataAdapter adapter) { adapter.HasCommandBuilder = true; }
    }

    public sealed class OleDbError
    {
        internal OleDbError(string message) { Message = message; }
        public string Message { get; }
        /// <summary>
        /// Fixed, unlike System.Data.OleDb, where it names the provider that raised the error.
        /// </summary>
        public string Source { get { return "SQLite"; } }
    }

    public sealed class OleDbErrorCollection : ReadOnlyCollection<OleDbError>
    {
        /// <summary>
        /// Always exactly one error, where System.Data.OleDb may report several.
        /// </summary>
        internal OleDbErrorCollection(OleDbError error) : base(new[] { error }) { }
    }

    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { Errors = new OleDbErrorCollection(new OleDbError(message)); }

        public OleDbErrorCollection Errors { get; }

        internal static T Wrap<T>(Func<T> action)
        {
            try { return action(); }
            catch (SqliteException e) { throw new OleDbException(e.Message, e); }
            catch (IOException e) { throw new OleDbException(e.Message, e); }
            catch (UnauthorizedAccessException e) { throw new OleDbException(e.Message, e); }
            catch (FormatException e) { throw new OleDbException(e.Message, e); }
            catch (ExcelDataReader.Exceptions.ExcelReaderException e) { throw new OleDbException(e.Message, e); }
        }
    }
}
