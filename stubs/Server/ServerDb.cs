// Stand-in server (stubs/Server): the part every service shares. One SQLite database per merchant
// (商户名称) in DataFolder, made from schema.sql at registration; queries take values as @0, @1, ...
// A service method: using (ServerDb db = ServerDb.Open(UserInfoString, ref ErrorMessage)) { if (db == null) ...; db.Query(...); }
using System;
using System.Data;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

namespace Server
{
    public class ServerDb : IDisposable
    {
        public static string DataFolder = Path.GetFullPath("data");

        public SqliteConnection Connection;
        public UserInfo User;    // who called (Open only)
        public DataRow Staff;    // the caller's row of 员工基本信息 (Open only)

        // Opens the caller's merchant database after checking merchant, staff and password;
        // null with ErrorMessage set when one of them is wrong.
        public static ServerDb Open(string UserInfoString, ref string ErrorMessage)
        {
            UserInfo user = new UserInfo(UserInfoString);
            ServerDb db = OpenMerchant(user.UserID, ref ErrorMessage);
            if (db == null)
                return null;
            db.User = user;
            bool byName = user.StaffName.Trim() != "";
            DataTable staff = db.Query("SELECT * FROM 员工基本信息 WHERE 是否在职 <> '否' AND " + (byName ? "员工姓名" : "登录名称") + " = @0",
                byName ? user.StaffName.Trim() : user.LoginName).Tables[0];
            if (staff.Rows.Count == 0)
                ErrorMessage = "登录名称无效，员工“" + (byName ? user.StaffName.Trim() : user.LoginName) + "”不存在。\n";
            else if (staff.Rows[0]["登录密码"].ToString() != user.Password)
                ErrorMessage = "登录密码错误。\n";
            else
            {
                db.Staff = staff.Rows[0];
                return db;
            }
            db.Dispose();
            return null;
        }

        // Opens a merchant's database without a login check; null with ErrorMessage if there is none.
        public static ServerDb OpenMerchant(string UserID, ref string ErrorMessage)
        {
            if (!Exists(UserID))
            {
                ErrorMessage = "商户名称“" + UserID + "”不存在。\n";
                return null;
            }
            return new ServerDb(UserID);
        }

        public static bool Exists(string UserID)
        {
            return ValidName(UserID) && File.Exists(FileName(UserID));
        }

        // A new merchant database with the tables of schema.sql.
        public static ServerDb Create(string UserID)
        {
            ServerDb db = new ServerDb(UserID);
            using (StreamReader reader = new StreamReader(typeof(ServerDb).Assembly.GetManifestResourceStream("schema.sql")))
            {
                db.Execute(reader.ReadToEnd());
            }
            return db;
        }

        // Merchant names become file names, so characters that no file name may hold are refused.
        public static bool ValidName(string UserID)
        {
            return UserID != null && UserID.Trim() != "" && !UserID.StartsWith(".") && UserID.IndexOfAny("\\/:*?\"<>|".ToCharArray()) < 0;
        }

        public static string FileName(string UserID)
        {
            return Path.Combine(DataFolder, UserID + ".db");
        }

        ServerDb(string UserID)
        {
            Connection = new SqliteConnection("Data Source=" + FileName(UserID) + ";Version=3;");
            Connection.Open();
        }

        // Query on the caller's merchant database; an empty DataSet with ErrorMessage set when the login is refused.
        public static DataSet Query(string UserInfoString, ref string ErrorMessage, string sql, params object[] args)
        {
            using (ServerDb db = Open(UserInfoString, ref ErrorMessage))
                return db == null ? new DataSet() : db.Query(sql, args);
        }

        // The result as a one-table DataSet; the table has its columns even when no row matches.
        public DataSet Query(string sql, params object[] args)
        {
            DataSet ds = new DataSet();
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(Command(sql, args)))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        public int Execute(string sql, params object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
            {
                return command.ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (SqliteCommand command = Command(sql, args))
            {
                return command.ExecuteScalar();
            }
        }

        // Ledgers shared by every bill (schema.sql): a bill's save books its rows, its delete or
        // change first unbooks them. Stock, bargainer and account balances are the sums of these rows.
        public void BookStock(string BillType, string BillID, DateTime Date, string Warehouse, string MerchandiseID, decimal Quantity, decimal Amount)
        {
            Execute("INSERT INTO 商品出入库明细 VALUES (@0, @1, @2, @3, @4, @5, @6, @7)", User == null ? "" : User.UserID, BillType, BillID, Date, Warehouse, MerchandiseID, Quantity, Amount);
        }

        // Goods out of stock (and goods taken back) are booked at their average cost there (WebServiceMerchandiseStorage.CostOf); returns the amount.
        public decimal BookStockAtCost(string BillType, string BillID, DateTime Date, string Warehouse, string MerchandiseID, decimal Quantity)
        {
            decimal Amount = Math.Round(Quantity * WebServiceMerchandiseStorage.CostOf(this, Warehouse, MerchandiseID, Date), 2);
            BookStock(BillType, BillID, Date, Warehouse, MerchandiseID, Quantity, Amount);
            return Amount;
        }

        public void BookBargainer(string BillType, string BillID, DateTime Date, string BargainerName, decimal Receivable, decimal Due)
        {
            Execute("INSERT INTO 往来账明细 VALUES (@0, @1, @2, @3, @4, @5, @6)", User == null ? "" : User.UserID, BillType, BillID, Date, BargainerName, Receivable, Due);
        }

        public void BookAccount(string BillType, string BillID, DateTime Date, string Account, decimal Income, decimal Payout)
        {
            Execute("INSERT INTO 资金账户明细 VALUES (@0, @1, @2, @3, @4, @5, @6)", User == null ? "" : User.UserID, BillType, BillID, Date, Account, Income, Payout);
        }

        public void Unbook(string BillType, string BillID)
        {
            foreach (string table in new string[] { "商品出入库明细", "往来账明细", "资金账户明细" })
                Execute("DELETE FROM " + table + " WHERE 单据类型 = @0 AND 单据编号 = @1", BillType, BillID);
        }

        public decimal Sum(string sql, params object[] args)
        {
            object o = Scalar(sql, args);
            return o == null || o is DBNull ? 0 : Convert.ToDecimal(o);
        }

        SqliteCommand Command(string sql, object[] args)
        {
            SqliteCommand command = new SqliteCommand(sql, Connection);
            for (int i = 0; i < args.Length; i++)
                command.Parameters.AddWithValue("@" + i, args[i] ?? DBNull.Value);
            return command;
        }

        public void Dispose()
        {
            Connection.Dispose();
        }
    }

    // The user-info string of ClassLibraryUserInfo.ClassUserInfo: "UserID:…;UserName:…;…", encoded
    // as ClassLibraryCommon.ClassData.DataEncode/DataDecode do (Base64 of UTF-8).
    public class UserInfo
    {
        public string UserID, UserName, LoginName, Password, StaffName, StaffPosition;

        public UserInfo(string UserInfoString)
        {
            string text = Decode(UserInfoString ?? "");
            UserID = Session(text, "UserID");
            UserName = Session(text, "UserName");
            LoginName = Session(text, "LoginName");
            Password = Session(text, "Password");
            StaffName = Session(text, "StaffName");
            StaffPosition = Session(text, "StaffPosition");
        }

        static string Session(string text, string name)
        {
            int i = text.IndexOf(name + ":", StringComparison.Ordinal);
            if (i < 0)
                return "";
            i += name.Length + 1;
            int end = text.IndexOf(';', i);
            return end < 0 ? text.Substring(i) : text.Substring(i, end - i);
        }

        public override string ToString()
        {
            return Encode("UserID:" + UserID + ";UserName:" + UserName + ";LoginName:" + LoginName + ";Password:" + Password
                + ";StaffName:" + StaffName + ";StaffPosition:" + StaffPosition + ";");
        }

        static string Encode(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }

        static string Decode(string text)
        {
            try
            {
                return Encoding.UTF8.GetString(Convert.FromBase64String(text));
            }
            catch (FormatException)
            {
                return text;
            }
        }
    }
}
