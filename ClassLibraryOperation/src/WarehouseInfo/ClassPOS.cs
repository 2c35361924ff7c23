/*
 * Keeps a cached list of POS terminals in POSListDS, filled from the POS web service or from a
 * local OLE DB database, and changes that cache after add, delete and renumber calls succeed on
 * the server. It also wraps service calls for daily-close records, sales data, terminal binding
 * and receipt printers. Local queries number new sales, total unclosed sales and write daily-close
 * rows. Unposted local rows are uploaded through the backup service and then marked posted.
 * Results return as a bool or string plus an appended ref error message.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.OleDb;
using ClassLibraryUserInfo;
using ClassLibraryCommon;

namespace ClassLibraryOperation.WarehouseInfo
{
    /// <summary>
    /// Each method builds a fresh web service proxy per call, so a change made through
    /// SetServerAddress or SetUserInfoString takes effect on the next call. Pass ErrorMessage in as
    /// an empty string. Many methods decide success by testing it for emptiness after a call, so
    /// text left over from an earlier failure makes them report failure again. The methods that
    /// search the cache need a successful Load first.
    /// </summary>
    public class ClassPOS
    {
        //远程服务器的IP地址
        private string ServerAddress = "";

        //操作人的身份信息
        private string UserInfoString = "";

        //POS机的行数
        public int RowCount=0;

        //是否已经装载
        public bool Loaded = false;

        //POS机的信息
        public DataSet POSListDS = new DataSet();

        //POS机打印机已经装载
        public bool POSPrinterLoaded = false;

        //POS机打印机信息
        public DataSet POSPrinterListDS = new DataSet();

        //已经装载的POS机是否有效
        public string ActiveState = "";

        /// <summary>
        /// Copies the two connection settings out of the parameter object. The cache fields keep
        /// their initial empty values until a Load runs.
        /// </summary>
        public ClassPOS(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        #region 装载网络数据集
        //装载POS机列表
        //State：装载的POS机是有效POS机、无效POS机或所有POS机
        public bool Load(string State,ref string ErrorMessage)
        {
            bool Returned = false;
            // A repeat request for the state already cached is answered from POSListDS. Any other
            // state, or an earlier failure that cleared Loaded, causes a reload.
            if (Loaded && ActiveState == State)
            {
                Returned = true;
            }
            else
            {
                try
                {
                    // The proxy's built-in Url is rewritten against ServerAddress before use, and
                    // the process's default Windows credentials are attached for this call.
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;
                    MyService.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // Clear followed by Merge replaces the cached rows instead of adding to them.
                    // Clear removes rows but keeps the table schema.
                    this.POSListDS.Clear();
                    this.POSListDS.Merge(MyService.GetPOSList(UserInfoString, State, ref ErrorMessage));
                    // Success is judged by the service leaving ErrorMessage empty. A non-empty
                    // message passed in by the caller makes this branch fail even when rows
                    // arrived.
                    if (ErrorMessage == "")
                    {
                        RowCount = this.POSListDS.Tables[0].Rows.Count;
                        Loaded = true;
                        ActiveState = State;
                        Returned = true;
                    }
                    else
                    {
                        // Loaded is cleared so the next call retries instead of serving this
                        // result. ActiveState keeps its old value, but it is not consulted while
                        // Loaded is false.
                        Loaded = false;
                        ErrorMessage += "错误代码：0504061026。装载收款机信息失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    Loaded = false;
                    // The exception text comes first and the fixed error code follows it, so
                    // several failures read in the order they happened.
                    ErrorMessage = ErrorMessage + ee.Message;
                    ErrorMessage += "错误代码：0504061027。装载收款机信息失败。\n";
                }
            }
            return Returned;
        }

        //装载POS机列表
        public bool Load(ref string ErrorMessage)
        {
            // This overload asks for state 是 and shares the cache with the two-argument overload,
            // so a later Load("是") is served from the cache.
            return Load("是", ref ErrorMessage);
        }
        #endregion

        #region 装载本地数据集
        //读取POS机基本信息
        public bool Load(string LocalConnectionString, string State, ref string ErrorMessage)
        {
            bool Returned = false;
            // The same cache test as the network overload. A network load for this State therefore
            // skips the local query too.
            if (Loaded && ActiveState == State)
            {
                Returned = true;
            }
            else
            {
                try
                {
                    // The user ID comes from parsing UserInfoString. Only OleDbException is caught
                    // below, so an exception of another type from this parse or from Fill reaches
                    // the caller and leaves the cache flags as they were.
                    ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);
                    OleDbConnection MyConnection = new OleDbConnection(LocalConnectionString);
                    // OLE DB binds ? markers by position, not by name: the first added parameter
                    // fills 用户编号 and the second fills 有效. A null user ID or state is bound as an
                    // empty string.
                    OleDbDataAdapter MyDataAdapter = new OleDbDataAdapter("SELECT * FROM POS机基本信息 WHERE 用户编号 = ? AND 有效 = ?", MyConnection);
                    MyDataAdapter.SelectCommand.Parameters.AddWithValue("@UserID", UserInfo.UserID ?? "");
                    MyDataAdapter.SelectCommand.Parameters.AddWithValue("@State", State ?? "");

                    this.POSListDS.Clear();
                    // The adapter opens and closes the connection itself around Fill, so no
                    // explicit Open or Close is needed here.
                    MyDataAdapter.Fill(this.POSListDS);
                    RowCount = this.POSListDS.Tables[0].Rows.Count;
                    Returned = true;
                    Loaded = true;
                    ActiveState = State;
                }
                catch (OleDbException ee)
                {
                    // Each provider error is appended with its index, message and source before
                    // the error code, and Loaded is cleared so the next call queries again.
                    for (int i = 0; i < ee.Errors.Count; i++)
                    {
                        ErrorMessage +=
                         "Index #" + i + "\n" +
                         "Message: " + ee.Errors[i].Message + "\n" +
                         "Source: " + ee.Errors[i].Source + "\n";
                    }
                    Loaded = false;
                    ErrorMessage += "错误代码：06291100。本地数据库操作失败。\n";
                }
            }
            return Returned;
        }
        #endregion

        #region 删除

        //删除POS机
        public bool Delete(string POSID, ref string ErrorMessage)
        {
            bool Returned = false;
            // Row remembers where the ID was found so that exactly that row can be removed once
            // the server agrees.
            int Row = -1;
            bool Hit = false;
            for (int i = 0; i < RowCount; i++)
            {
                // IDs are compared exactly as strings, with case and spaces included. UpdatePOSID,
                // by contrast, trims both sides and ignores case.
                if (this.POSListDS.Tables[0].Rows[i]["POS机编号"].ToString() == POSID)
                {
                    Row = i;
                    Hit = true;
                    break;
                }
            }
            // An ID that is not in the cache is rejected without contacting the server, so a Load
            // must have filled the cache first.
            if (Hit)
            {
                try
                {
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;

                    if (MyService.DeletePOSInfo(UserInfoString, POSID, ref ErrorMessage))
                    {
                        // The cached row is removed only after the server reports success.
                        // RowCount is then refreshed so the search loops stay inside the shrunken
                        // table.
                        this.POSListDS.Tables[0].Rows.RemoveAt(Row);
                        RowCount = this.POSListDS.Tables[0].Rows.Count;
                        Returned = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0504061214。删除收款机基本信息失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    // This appends the whole exception, stack trace included, and not only its
                    // Message as the load methods do.
                    ErrorMessage = ErrorMessage + ee;
                    ErrorMessage += "错误代码：0504061215。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0504061216。该收款机基本信息不存在。\n";
            }
            return Returned;
        }
        #endregion

        #region 新增
        //新增POS机
        public bool Add(string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage)
        {
            bool Returned = false;
            // The user ID is parsed up front because the new cache row stores it in 用户编号.
            ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // Every setting is passed as a string in a fixed position. A swap of two arguments
                // here would still compile, so the order must follow InsertPOSInfo's parameter
                // list.
                if (MyService.InsertPOSInfo(UserInfoString, POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort, customMonitorPort, Memo, h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode, ref ErrorMessage))
                {
                    // NewRow takes its columns from Tables[0], so a Load must have run. The row is
                    // built only after the server accepted the insert, so the cache gains no
                    // terminal the server rejected.
                    DataRow MyRow = this.POSListDS.Tables[0].NewRow();
                    MyRow["用户编号"] = UserInfo.UserID;
                    MyRow["POS机编号"] = POSID;
                    MyRow["仓库"] = Warehouse;
                    MyRow["负责人"] = Staff;
                    MyRow["打印机型号"] = printer;
                    MyRow["打印机端口"] = printerPort;
                    MyRow["顾显端口"] = customMonitorPort;
                    MyRow["说明"] = Memo;
                    MyRow["H1"] = h1;
                    MyRow["H2"] = h2;
                    MyRow["H3"] = h3;
                    MyRow["H4"] = h4;
                    MyRow["T1"] = t1;
                    MyRow["T2"] = t2;
                    MyRow["允许赊账"] = allowOnCredit;
                    MyRow["允许修改零售价"] = allowModiyPrice;
                    MyRow["自动打印小票"] = autoPrint;
                    MyRow["在线模式"] = onlinePOS;
                    MyRow["允许显示销售汇总"] = showSummary;
                    MyRow["对应资金账户"] = accountName;
                    MyRow["不转焦点"] = changeFocus;
                    MyRow["合并数量"] = sumAmount;
                    MyRow["低价密码"] = lowPricePassword;
                    MyRow["票据格式"] = POSBillMode;

                    // Adding the row and refreshing RowCount keep the cache in step with the
                    // server without a reload.
                    this.POSListDS.Tables[0].Rows.Add(MyRow);
                    RowCount = this.POSListDS.Tables[0].Rows.Count;

                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0504061222。新增收款机基本信息失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee;
                ErrorMessage += "错误代码：0504061223。连接服务器失败。\n";
            }
            return Returned;
        }
        #endregion

        #region 更新
        //修改POS机基本信息
        public bool Update(string POSID, string Warehouse, string allowOnCredit, string allowModiyPrice, string autoPrint, string onlinePOS, string showSummary, string accountName, string changeFocus, string sumAmount, string Staff, string printer, string printerPort, string customMonitorPort, string Memo, string h1, string h2, string h3, string h4, string t1, string t2, string lowPricePassword, string POSBillMode, ref string ErrorMessage)
        {
            bool Returned = false;

            bool Hit = false;
            // The cached row is searched for and overwritten in the same loop, before the server
            // is asked. Hit then decides whether the server call is made at all.
            for (int i = 0; i < RowCount; i++)
            {
                if (this.POSListDS.Tables[0].Rows[i]["POS机编号"].ToString() == POSID)
                {
                    this.POSListDS.Tables[0].Rows[i]["仓库"] = Warehouse;
                    this.POSListDS.Tables[0].Rows[i]["负责人"] = Staff;
                    this.POSListDS.Tables[0].Rows[i]["打印机型号"] = printer;
                    this.POSListDS.Tables[0].Rows[i]["打印机端口"] = printerPort;
                    this.POSListDS.Tables[0].Rows[i]["顾显端口"] = customMonitorPort;
                    this.POSListDS.Tables[0].Rows[i]["说明"] = Memo;
                    this.POSListDS.Tables[0].Rows[i]["H1"] = h1;
                    this.POSListDS.Tables[0].Rows[i]["H2"] = h2;
                    this.POSListDS.Tables[0].Rows[i]["H3"] = h3;
                    this.POSListDS.Tables[0].Rows[i]["H4"] = h4;
                    this.POSListDS.Tables[0].Rows[i]["T1"] = t1;
                    this.POSListDS.Tables[0].Rows[i]["T2"] = t2;
                    this.POSListDS.Tables[0].Rows[i]["允许赊账"] = allowOnCredit;
                    this.POSListDS.Tables[0].Rows[i]["允许修改零售价"] = allowModiyPrice;
                    this.POSListDS.Tables[0].Rows[i]["自动打印小票"] = autoPrint;
                    this.POSListDS.Tables[0].Rows[i]["在线模式"] = onlinePOS;
                    this.POSListDS.Tables[0].Rows[i]["允许显示销售汇总"] = showSummary;
                    this.POSListDS.Tables[0].Rows[i]["对应资金账户"] = accountName;
                    this.POSListDS.Tables[0].Rows[i]["不转焦点"] = changeFocus;
                    this.POSListDS.Tables[0].Rows[i]["合并数量"] = sumAmount;
                    this.POSListDS.Tables[0].Rows[i]["低价密码"] = lowPricePassword;
                    this.POSListDS.Tables[0].Rows[i]["票据格式"] = POSBillMode;

                    Hit = true;
                    break;
                }
            }
            // When no cached row matched, nothing is sent to the server and only the not-found
            // message is appended.
            if (Hit)
            {
                try
                {
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;

                    // The arguments go in the same order as in Add, with all settings passed as
                    // strings.
                    if (MyService.UpdatePOSInfo(UserInfoString, POSID, Warehouse, allowOnCredit, allowModiyPrice, autoPrint, onlinePOS, showSummary, accountName, changeFocus, sumAmount, Staff, printer, printerPort, customMonitorPort, Memo, h1, h2, h3, h4, t1, t2, lowPricePassword, POSBillMode, ref ErrorMessage))
                    {
                        Returned = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0504061227。更新收款机基本信息失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    ErrorMessage = ErrorMessage + ee;
                    ErrorMessage += "错误代码：0504061228。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0504061229。该收款机基本信息不存在。\n";
            }
            return Returned;
        }
        #endregion

        //检查POS机是否存在
        public string POSIDExist(string POSID, ref string ErrorMessage)
        {
            // Returns one of three values. 在用 means the ID is in the cached list, 失效 means only
            // the server knows it, and an empty string means neither knows it or the check failed.
            string Returned = "";

            for (int i = 0; i < RowCount; i++)
            {
                if (this.POSListDS.Tables[0].Rows[i]["POS机编号"].ToString() == POSID)
                {
                    Returned = "在用";
                    break;
                }
            }

            // The server is asked only when the cache had no match, so cached IDs never cost a
            // round trip.
            if (Returned == "")
            {
                try
                {
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;

                    if (MyService.POSIDExist(UserInfoString, POSID, ref ErrorMessage))
                    {
                        // A true answer counts only if the service left ErrorMessage empty.
                        // Leftover text passed in by the caller therefore yields an empty result
                        // even for a known ID.
                        if (ErrorMessage == "")
                        {
                            Returned = "失效";
                        }
                    }
                }
                catch (Exception ee)
                {
                    ErrorMessage = ErrorMessage + ee;
                    ErrorMessage += "错误代码：0611202324。连接服务器失败。\n";
                }
            }
            return Returned;
        }

        //检查POS机在本地数据库中是否存在
        public bool POSIDExistInLocal(string LocalConnectionString, string POSID, ref string ErrorMessage)
        {
            ClassUserInfo UserInfo = new ClassUserInfo(UserInfoString);
            // The lookup in POS机基本信息 is keyed on both the parsed user ID and the terminal ID, so
            // another user's terminal with the same ID does not count.
            bool Returned = ClassDatabase.LocalDataExist(LocalConnectionString, "POS机基本信息", "用户编号", UserInfo.UserID, "POS机编号", POSID, ref ErrorMessage);
            return Returned;
        }

        //从本地数据库中取得新单号(由POS机序号+8位日期+4位流水账组成)
        public string GetNewSellID(string LocalConnectionString, string UserID, string POSID, ref string ErrorMessage)
        {
            string Returned = "";

            // The clock is read once, so the LIKE pattern and the returned ID use the same day
            // even when the call straddles midnight.
            DateTime MyDateTime = DateTime.Now;

            // The pattern is the terminal ID, the date as eight digits and a trailing % wildcard.
            // Only this terminal's sales of the current day are considered.
            string WhereData = POSID + MyDateTime.ToString("yyyyMMdd") + "%";

            string MaxID = ClassDatabase.LocalSelectMaxID(LocalConnectionString, "POS销售单基本信息", "用户编号", UserID, "销售单编号", WhereData, ref ErrorMessage);
            // Any text in ErrorMessage counts as failure here, including text the caller passed
            // in. In that case an empty string is returned.
            if (ErrorMessage == "")
            {
                // A result of 12 or more characters is read as an existing ID whose last four
                // characters are the day's serial number. For example, a maximum ending in 0041
                // yields a new ID ending in 0042. int.Parse throws if those four characters are
                // not digits, and that exception is not caught here.
                if (MaxID.Length >= 12)
                {
                    int DataNum = int.Parse(MaxID.Substring(MaxID.Length - 4, 4));
                    DataNum++;
                    // ToString("0000") pads to four digits. After serial 9999 the next value
                    // formats as 10000, which makes the ID one character longer.
                    Returned = POSID + MyDateTime.ToString("yyyyMMdd") + DataNum.ToString("0000");

                }
                else
                {
                    // A shorter maximum starts the day's numbering at 0001.
                    Returned = POSID + MyDateTime.ToString("yyyyMMdd") + "0001";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0504071733。获得新销售单号失败。\n";
            }
            return Returned;
        }

        //检查数据在网络数据库中是否存在
        public bool DataExist(string TableName, string ColumnName, string Value, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // The service's answer is returned as it stands. A non-empty ErrorMessage
                // afterwards gets the error code appended but does not change the returned value.
                Returned = MyService.DataExist(UserInfoString, TableName, ColumnName, Value, ref ErrorMessage);
                if (ErrorMessage != "")
                {
                    ErrorMessage += "错误代码：0505042238。检查网络数据库状态失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0505042239。检查网络数库状态失败。\n";
            }
            return Returned;
        }

        //上传数据到网络数据库
        public bool UploadLocalData(string TableName, DataSet LocalDS, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                // Uploads go through the backup service proxy rather than the POS one, and its Url
                // is redirected the same way. The whole DataSet is passed in one call.
                Backup.ServiceBackup MyBackup = new Backup.ServiceBackup();
                string Url = MyBackup.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyBackup.Url = Url;
                if(MyBackup.UploadLocalData(UserInfoString, TableName, LocalDS, ref ErrorMessage))
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage+="错误代码：0505042313。上传数据失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0505042314。上传数据失败。\n";
            }
            return Returned;
        }

        //装载本地数据集
        public bool LoadLocalDS(string TableName, string StaffName, string LocalConnectionString, ref OleDbDataAdapter LocalDA, ref DataSet LocalDS, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                // The connection is never opened here because Fill opens and closes it.
                OleDbConnection MyConnection = new OleDbConnection(LocalConnectionString);
                // The table name chooses the filter. Sales rows are limited to the cashier and to
                // sales whose 结账状态 is not 未结账. Daily-close rows are limited to the closing staff
                // member. Every table is also limited to unposted rows, 是否已记账='否'.
                if (TableName == "POS销售单基本信息")
                {
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 是否已记账='否' and 收款员=? AND 结账状态<>'未结账'", MyConnection);
                    LocalDA.SelectCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
                }
                else if (TableName == "POS日结账记录")
                {
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 是否已记账='否' and 日结账员工=?", MyConnection);
                    LocalDA.SelectCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
                }
                else
                {
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 是否已记账='否'", MyConnection);
                }


                // The command builder attaches itself to the adapter, so the caller can later call
                // LocalDA.Update to write DataSet edits back. It can generate those commands only
                // when the selected columns include a key.
                OleDbCommandBuilder MyBuilder = new OleDbCommandBuilder(LocalDA);
                // Rows are added to whatever LocalDS already holds, because this method does not
                // clear it first.
                LocalDA.Fill(LocalDS);
                Returned = true;
            }
            catch (OleDbException ee)
            {
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0505042330。装载本地数据集失败。\n";
            }
            return Returned;
        }

        //装载本地数据集
        public bool LoadLocalDS(string TableName, string columnName, string columnValue, string StaffName, string LocalConnectionString, ref OleDbDataAdapter LocalDA, ref DataSet LocalDS, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                OleDbConnection MyConnection = new OleDbConnection(LocalConnectionString);
                // Same structure as the other overload, with one more equality filter on
                // columnName. For the sales table this variant has no 是否已记账='否' filter, so rows
                // already posted that match the column value are loaded too.
                if (TableName == "POS销售单基本信息")
                {
                    // columnName is placed into the SQL text as given. Its value is bound after
                    // the staff name, so the AddWithValue order must follow the order of the ?
                    // markers.
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 收款员=? AND 结账状态<>'未结账' and " + columnName + "=?", MyConnection);
                    LocalDA.SelectCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
                    LocalDA.SelectCommand.Parameters.AddWithValue("@ColumnValue", columnValue ?? "");
                }
                else if (TableName == "POS日结账记录")
                {
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE 是否已记账='否' and 日结账员工=? and " + columnName + "=?" ,MyConnection);
                    LocalDA.SelectCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
                    LocalDA.SelectCommand.Parameters.AddWithValue("@ColumnValue", columnValue ?? "");
                }
                else
                {
                    LocalDA = new OleDbDataAdapter("SELECT * FROM " + TableName + " WHERE " + columnName + "=?" , MyConnection);
                    LocalDA.SelectCommand.Parameters.AddWithValue("@ColumnValue", columnValue ?? "");
                }


                OleDbCommandBuilder MyBuilder = new OleDbCommandBuilder(LocalDA);
                LocalDA.Fill(LocalDS);
                Returned = true;
            }
            catch (OleDbException ee)
            {
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0505042330。装载本地数据集失败。\n";
            }
            return Returned;
        }

        //修改本地数据的某一列
        public bool LocalUpdate(string LocalConnectionString, string TableName, string KeyColumnName1, string KeyData1, string KeyColumnName2, string KeyData2, string KeyColumnName3, string KeyData3, string UpdateColumnName, string UpdateValue, ref string ErrorMessage, string ExtraCondition = "")
        {
            bool Returned = false;
            OleDbConnection MyConnection = new OleDbConnection(LocalConnectionString);
            // The update is built from three key columns plus one target column. The four "?"
            // markers are bound in the order value, key 1, key 2, key 3.
            // ExtraCondition, when given, is appended to the WHERE clause as it stands.
            OleDbCommand MyCommand = new OleDbCommand("UPDATE " + TableName + " SET " + UpdateColumnName + "=? WHERE " + KeyColumnName1 + "=? AND " + KeyColumnName2 + "=? AND " + KeyColumnName3 + "=?" + ExtraCondition, MyConnection);
            // A null argument is bound as an empty string, which matches only rows that hold an
            // empty value.
            MyCommand.Parameters.AddWithValue("@UpdateValue", UpdateValue ?? "");
            MyCommand.Parameters.AddWithValue("@KeyData1", KeyData1 ?? "");
            MyCommand.Parameters.AddWithValue("@KeyData2", KeyData2 ?? "");
            MyCommand.Parameters.AddWithValue("@KeyData3", KeyData3 ?? "");
             
            try
            {
                MyCommand.Connection.Open();
                // The affected-row count is not checked, so an update that matches no rows still
                // returns true.
                MyCommand.ExecuteNonQuery();
                MyCommand.Connection.Close();
                Returned = true;
            }
            catch (OleDbException ee)
            {
                // Provider errors are appended without an error code here, so callers such as
                // UploadNewRecord add their own code after this.
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
            }
            return Returned;
        }

        //装载日结账列表
        public bool LoadDailyCollectList(DateTime StartDate, DateTime EndDate, ref DataSet DailyCollectDS, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;
                MyService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // The caller's DataSet is cleared before the merge, so rows from a previously
                // loaded date range do not remain mixed in.
                DailyCollectDS.Clear();

                DailyCollectDS.Merge(MyService.GetDailyCollectList(UserInfoString, StartDate, EndDate, ref ErrorMessage));
                // As in Load, success depends on ErrorMessage being empty after the call, so it
                // must be empty on entry.
                if (ErrorMessage == "")
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0505101829。装载未整理的日结账列表失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0505101830。装载未整理的日结账列表失败。\n";
            }
            return Returned;
        }

        //获得POS日结账单详细信息
        public bool GetDailyCollectDetail(string DailyCollectID, ref DateTime DailyCollectDate, ref string POSID, ref string Warehouse, ref string Staff, ref decimal TotalMoney, ref decimal DiscountMoney, ref decimal CheckOutMoney, ref decimal ReturnMoney, ref decimal DueMoney, ref decimal GatherMoney, ref decimal ReceivableIncomeMoney, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // The ref arguments are passed straight through, so the caller's variables receive
                // whatever the service writes into them.
                if (MyService.GetDailyCollectDetail(UserInfoString, DailyCollectID, ref DailyCollectDate, ref POSID, ref Warehouse, ref Staff, ref TotalMoney, ref DiscountMoney, ref CheckOutMoney, ref ReturnMoney, ref DueMoney, ref GatherMoney, ref ReceivableIncomeMoney, ref ErrorMessage))
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0505110913。获得POS日结账单详细信息失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0505110914。获得POS日结账单详细信息失败。\n";
            }
            return Returned;
        }

        //POS机销售日结账
        public bool POSSellAccounting(string POSID,string warehouse, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // The service does all the settling of this terminal's sales for the warehouse.
                // This wrapper only adds an error code on false or on an exception.
                if (MyService.POSSellAccounting(UserInfoString, POSID, warehouse, ref ErrorMessage))
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0711131124。整理POS销售数据失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0711131125。整理POS销售数据失败。\n";
            }
            return Returned;
        }

        /// <summary>
        /// Takes effect from the next call, since every method reads UserInfoString when it builds
        /// its request.
        /// </summary>
        public void SetUserInfoString(string UIS)
        {
            UserInfoString = UIS;
        }

        /// <summary>
        /// Takes effect from the next call, since each method redirects a newly built proxy with
        /// the current ServerAddress.
        /// </summary>
        public void SetServerAddress(string SA)
        {
            ServerAddress = SA;
        }

        /// <summary>
        /// The placeholder takes index 0, so combo index n maps to cached row n-1; for example,
        /// choosing index 3 selects row 2. Items come only from the cache, so a Load must have run
        /// first.
        /// </summary>
        public void FillComboBox(ref ComboBox CB)
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            CB.Items.Add("- 请选择 -");
            for (int i = 0; i < RowCount; i++)
            {
                string POSID = this.POSListDS.Tables[0].Rows[i]["POS机编号"].ToString();
                CB.Items.Add(POSID);
            }
            CB.EndUpdate();
        }

        //检查POS机使用状态
        public bool POSUsed(string POSID, ref string ErrorMessage)
        {
            // Starts as true, so a thrown exception leaves the result true and an unreachable
            // server reads as the terminal being in use.
            bool Returned = true;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                Returned = MyService.POSUsed(UserInfoString, POSID, ref ErrorMessage);
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee;
                ErrorMessage += "错误代码：0508030122。连接服务器失败。\n";
            }
            return Returned;
        }

        //修改POS机编号
        public bool UpdatePOSID(string OperatingPOSID, string NewPOSID, ref string ErrorMessage)
        {
            bool Returned = false;
            //检查要修改的POS机是否存在
            bool Hit = false;
            int Row = 0;
            for (int i = 0; i < RowCount; i++)
            {
                // Both sides are trimmed and upper-cased, so ' p01 ' finds 'P01'. The service
                // still receives OperatingPOSID exactly as it was passed.
                if (this.POSListDS.Tables[0].Rows[i]["POS机编号"].ToString().Trim().ToUpper() ==
                    OperatingPOSID.Trim().ToUpper())
                {
                    Hit = true;
                    Row = i;
                    break;
                }
            }
            if (Hit)
            {
                try
                {
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;

                    if (MyService.UpdatePOSID(UserInfoString, OperatingPOSID, NewPOSID, ref ErrorMessage))
                    {
                        // Only the ID column of the cached row changes, and only after the server
                        // agrees. The other cached settings keep their values.
                        this.POSListDS.Tables[0].Rows[Row]["POS机编号"] = NewPOSID;
                        Returned = true;
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0508030150。更新收款机基本信息失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    ErrorMessage = ErrorMessage + ee;
                    ErrorMessage += "错误代码：0508030151。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0508021731。该仓库基本信息不存在。\n";
            }
            return Returned;
        }

        //激活POS机
        public bool ActivePOS(string POSID, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // The service's bool is returned directly. No error code is appended when it
                // returns false without throwing.
                Returned = MyService.ActivePOS(UserInfoString, POSID, ref ErrorMessage);
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee;
                ErrorMessage += "错误代码：0511230538。连接服务器失败。\n";
            }
            return Returned;
        }

        //获得日结账单号
        public bool GetUnaccountingDailyCollectID(string POSID, ref System.Collections.ArrayList DailyCollectIDList,ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = null;
                MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;
                MyService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // A private DataSet receives the rows, so the caller sees only the extracted ID
                // list.
                DataSet DS = new DataSet();

                DS.Merge(MyService.GetUnaccountingDailyCollectID(UserInfoString, POSID,ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0607281450。装载日结账单列表失败。\n";
                }

                // IDs are appended after the success test whether or not ErrorMessage was set. The
                // list is never cleared here, so reusing one list across calls accumulates IDs.
                for (int i = 0; i < DS.Tables[0].Rows.Count; i++)
                {
                    string DailyCollectID = DS.Tables[0].Rows[i]["POS日结账单编号"].ToString();
                    DailyCollectIDList.Add(DailyCollectID);
                }
            }
            catch (Exception ee)
            {
                this.Loaded = false;
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0607281451。装载日结账单列表失败。\n";
            }
            return Returned;
        }

        /// <summary>
        /// Clears the caller's DataSet and merges the service's sales data for the range from
        /// FromDate to BeforeDate. Success is again judged by ErrorMessage staying empty.
        /// </summary>
        public bool LoadPOSSellAllData(DateTime FromDate,DateTime BeforeDate, ref DataSet DS,ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;
                MyService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                DS.Clear();
                //装载销售单基本信息
                DS.Merge(MyService.GetPOSSellAllDataList(UserInfoString,FromDate,BeforeDate, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0512131810。装载销售单基本信息失败。\n";
                }
            }
            catch (Exception ee)
            {
                ErrorMessage = ErrorMessage + ee.Message;
                ErrorMessage += "错误代码：0512131811。装载销售单基本信息失败。\n";
            }
            return Returned;
        }

        //绑定收款机ID
        public bool BindingPOSID(string POSID, string computerID, ref string errorMessage)
        {
            bool Returned = false;

            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;
                // Binds the terminal ID to computerID on the server. GetPOSID asks the same
                // service for a terminal by computerID.
                if (MyService.BindingPOSID(UserInfoString, POSID, computerID, ref errorMessage))
                {
                    Returned = true;
                }
                else
                {
                    errorMessage = errorMessage + "错误代码：0706041100。绑定收款机编号失败。\n";
                }
            }
            catch (Exception ee)
            {
                errorMessage = errorMessage + ee.Message;
                errorMessage = errorMessage + "错误代码：0706041101。绑定收款机编号失败。\n";
            }
            return Returned;
        }

        //获得POS机ID
        public bool GetPOSID(string computerID, ref string POSID, ref string warehouseName, ref string printerMode, ref string printerPort, ref string customMonitorPort, ref string openBoxCommandString, ref string POSBillHeader1, ref string POSBillHeader2, ref string POSBillHeader3, ref string POSBillHeader4, ref string POSBillTail1, ref string POSBillTail2, ref bool AllowOnCredit, ref bool AllowModifyPrice, ref bool AutoPrintList, ref bool POSOnline, ref bool POSShowSummary, ref string POSSellToAccount, ref bool POSNotChangeFocus, ref bool sumAmount, ref string lowPricePassword, ref string POSBillMode, ref string errorMessage)
        {
            bool Returned = false;
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // Every terminal setting comes back through a ref argument. The flags arrive here
                // as bool, while Add and Update send the same settings as strings.
                if (MyService.GetPOSID(UserInfoString, computerID, ref POSID, ref warehouseName, ref printerMode, ref printerPort, ref customMonitorPort, ref openBoxCommandString, ref POSBillHeader1, ref POSBillHeader2, ref POSBillHeader3, ref POSBillHeader4, ref POSBillTail1, ref POSBillTail2, ref AllowOnCredit, ref AllowModifyPrice, ref AutoPrintList, ref POSOnline, ref POSShowSummary, ref POSSellToAccount, ref POSNotChangeFocus, ref sumAmount, ref lowPricePassword, ref POSBillMode, ref errorMessage))
                {
                    Returned = true;
                }
                else
                {
                    errorMessage = errorMessage + "错误代码：0706041203。获得收款机编号失败。\n";
                }
            }
            catch (Exception ee)
            {
                errorMessage = errorMessage + ee.Message;
                errorMessage = errorMessage + "错误代码：0706041204。获得收款机编号失败。\n";
            }
            return Returned;
        }

        //获得收款机标识
        public string GetPOSComputerSN(string POSID, ref string errorMessage)
        {
            string Returned = "";
            try
            {
                WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                string Url = MyService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MyService.Url = Url;

                // The service's string is returned even when it also set ErrorMessage. In that
                // case the error code is appended after its text.
                Returned = MyService.GetPOSComputerSN(UserInfoString, POSID, ref errorMessage);
                if (errorMessage != "")
                {
                    errorMessage = errorMessage + "错误代码：0706041653。获得收款机标识失败。\n";
                }
            }
            catch (Exception ee)
            {
                errorMessage = errorMessage + ee.Message;
                errorMessage = errorMessage + "错误代码：0706041654。获得收款机标识失败。\n";
            }
            return Returned;
        }

        /// <summary>
        /// Totals one cashier's sales that are not yet daily-closed for one terminal, using five
        /// SUM queries against the local sales table, and derives DueMoney and GatherMoney from
        /// them.
        /// </summary>
        public bool GetUnuploadSummary(string localConnectionString,string POSID, string staffName, ref decimal TotalMoney, ref decimal DiscountMoney, ref decimal CheckOutMoney, ref decimal ReturnMoney, ref decimal DueMoney, ref decimal GatherMoney, ref decimal ReceivableIncomeMoney, ref string ErrorMessage)
        {
            bool Returned = false;

            try
            {
                OleDbConnection MyConnection = new OleDbConnection(localConnectionString);

                // Every query matches sale IDs that start with POSID, following the ID layout
                // built by GetNewSellID. TotalMoney covers every 结账状态 except 收应收款, so 未结账 rows are
                // counted too.
                OleDbCommand MyCommand = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 是否已日结账='否' AND 结账状态<>'收应收款' AND 收款员=?", MyConnection);
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");
                MyCommand.Connection.Open();
                Object TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                // SUM over no matching rows yields DBNull, which is turned into 0 here and in the
                // four queries below.
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    TotalMoney = decimal.Parse(TempObject.ToString());
                }
                else
                {
                    TotalMoney = 0;
                }


                // CheckOutMoney counts only positive amounts with status 已结账.
                MyCommand = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 是否已日结账='否' AND 结账状态='已结账' AND 销售收入>0 AND 收款员=?", MyConnection);
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");
                MyCommand.Connection.Open();
                TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    CheckOutMoney = decimal.Parse(TempObject.ToString());
                }
                else
                {
                    CheckOutMoney = 0;
                }


                // ReturnMoney sums the negative amounts with status 已结账, so it is zero or below.
                MyCommand = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 是否已日结账='否' AND 结账状态='已结账' AND 销售收入<0 AND 收款员=?", MyConnection);
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");
                MyCommand.Connection.Open();
                TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    ReturnMoney = decimal.Parse(TempObject.ToString());
                }
                else
                {
                    ReturnMoney = 0;
                }


                // DiscountMoney sums 免收金额 for sales that are either 已结账 or 已赊账.
                MyCommand = new OleDbCommand("SELECT SUM(免收金额) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 是否已日结账='否' AND (结账状态='已结账' OR 结账状态='已赊账') AND 收款员=?", MyConnection);
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");
                MyCommand.Connection.Open();
                TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    DiscountMoney = decimal.Parse(TempObject.ToString());
                }
                else
                {
                    DiscountMoney = 0;
                }

                // Suppose the rows are a settled +400, a settled -30 and a 已赊账 sale of 130. Then
                // TotalMoney = 500, CheckOutMoney = 400 and ReturnMoney = -30, so DueMoney = 500 -
                // 400 - (-30) = 130.
                DueMoney = TotalMoney - CheckOutMoney - ReturnMoney;

                // Amounts with status 收应收款 are left out of TotalMoney above and are summed only
                // here.
                MyCommand = new OleDbCommand("SELECT SUM(销售收入) FROM POS销售单基本信息 WHERE 销售单编号 LIKE ? AND 是否已日结账='否' AND 结账状态='收应收款' AND 收款员=?", MyConnection);
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");
                MyCommand.Connection.Open();
                TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    ReceivableIncomeMoney = decimal.Parse(TempObject.ToString());
                }
                else
                {
                    ReceivableIncomeMoney = 0;
                }

                // Continuing the example with a 收应收款 amount of 50, GatherMoney = 400 + 50 + (-30)
                // = 420. The negative ReturnMoney lowers the collected total.
                GatherMoney = CheckOutMoney + ReceivableIncomeMoney + ReturnMoney;

                Returned = true;
            }
            catch (OleDbException ee)
            {
                // decimal.Parse reads the provider's text form of each sum. Only OleDbException is
                // caught, so a parse failure reaches the caller.
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0706191100。获得销售汇总信息失败。\n";
            }
            return Returned;
        }

        //获得最大日结账单号
        public string GetMaxDailyCollectID(string localConnectionString,string userID, string POSID, ref string errorMessage)
        {
            string Returned = "";

            try
            {
                OleDbConnection MyConnection = new OleDbConnection(localConnectionString);

                // MAX compares the IDs as text, over this user's daily-close IDs that start with
                // POSID.
                OleDbCommand MyCommand = new OleDbCommand("SELECT MAX(POS日结账单编号) FROM POS日结账记录 WHERE 用户编号=? AND POS日结账单编号 LIKE ?", MyConnection);
                MyCommand.Parameters.AddWithValue("@UserID", userID ?? "");
                MyCommand.Parameters.AddWithValue("@POSID", POSID + "%");
                MyCommand.Connection.Open();
                Object TempObject = MyCommand.ExecuteScalar();
                MyCommand.Connection.Close();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    Returned = TempObject.ToString();
                }
                else
                {
                    // With no such rows the result is POSID followed by 000000, so a successful
                    // call always returns an ID-shaped string. After a provider error the result
                    // stays empty.
                    Returned = POSID + "000000";
                }
            }
            catch (OleDbException ee)
            {
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    errorMessage +=
                        "Index #" + i + "\n" +
                        "Message: " + ee.Errors[i].Message + "\n" +
                        "Source: " + ee.Errors[i].Source + "\n";
                }
                errorMessage += "错误代码：0706191134。获得最大日结账单编号失败。\n";
            }
            return Returned;
        }

        //新增POS机日结账信息
        public bool AddDailyCollectInfo(string localConnectionString, string UserID, string DailyCollectID, string POSID, DateTime DailyCollectDate, string DailyCollectStaff, decimal TotalMoney, decimal DiscountMoney, decimal CheckOutMoney, decimal ReturnMoney, decimal DueMoney, decimal GatherMoney, decimal ReceivableIncomeMoney, string Memo, ref string ErrorMessage)
        {
            bool Returned = false;
            try
            {
                OleDbConnection MyConnection = new OleDbConnection(localConnectionString);
                // 是否已记账 is fixed to 否 so that the upload methods pick up the new row.
                OleDbCommand MyCommand = new OleDbCommand("INSERT INTO POS日结账记录 ( 用户编号, POS日结账单编号, POS机编号, 日结账日期, 日结账员工, 总销售额, 结账销售额, 免收金额, 赊账销售额, 收应收款, 退款额, 实收总额, 备注, 是否已记账 ) VALUES ( ?,?,?,?,?,?,?,?,?,?,?,?,?,'否' )", MyConnection);
                // Parameters bind by position in column order, not argument order. 结账销售额 takes
                // CheckOutMoney, 免收金额 DiscountMoney, 赊账销售额 DueMoney, 收应收款 ReceivableIncomeMoney,
                // 退款额 ReturnMoney and 实收总额 GatherMoney.
                MyCommand.Parameters.AddWithValue("@UserID", UserID ?? "");
                MyCommand.Parameters.AddWithValue("@DailyCollectID", DailyCollectID ?? "");
                MyCommand.Parameters.AddWithValue("@POSID", POSID ?? "");
                // The date is sent as DateTime.ToString() text, which follows the current
                // culture's date format.
                MyCommand.Parameters.AddWithValue("@DailyCollectDate", DailyCollectDate.ToString());
                MyCommand.Parameters.AddWithValue("@DailyCollectStaff", DailyCollectStaff ?? "");
                MyCommand.Parameters.AddWithValue("@TotalMoney", TotalMoney);
                MyCommand.Parameters.AddWithValue("@CheckOutMoney", CheckOutMoney);
                MyCommand.Parameters.AddWithValue("@DiscountMoney", DiscountMoney);
                MyCommand.Parameters.AddWithValue("@DueMoney", DueMoney);
                MyCommand.Parameters.AddWithValue("@ReceivableIncomeMoney", ReceivableIncomeMoney);
                MyCommand.Parameters.AddWithValue("@ReturnMoney", ReturnMoney);
                MyCommand.Parameters.AddWithValue("@GatherMoney", GatherMoney);
                MyCommand.Parameters.AddWithValue("@Memo", Memo ?? "");
                MyCommand.Connection.Open();
                MyCommand.ExecuteNonQuery();
                MyCommand.Connection.Close();
                Returned = true;
            }
            catch (OleDbException ee)
            {
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                        "Index #" + i + "\n" +
                        "Message: " + ee.Errors[i].Message + "\n" +
                        "Source: " + ee.Errors[i].Source + "\n";
                }
                ErrorMessage += "错误代码：0706191135。新增日结账记录失败。\n";
            }
            return Returned;
        }

        //设置日结账已结账标志
        public bool SetDailyCollectState(string localConnectionString, string userID, string POSID, string staffName, ref string ErrorMessage)
        {
            bool Returned = false;
            OleDbConnection MyConnection = new OleDbConnection(localConnectionString);
            // Marks every sale of this user, terminal and cashier whose 结账状态 is not 未结账 as
            // daily-closed. Rows already marked are set to the same value again.
            OleDbCommand MyCommand = new OleDbCommand("UPDATE POS销售单基本信息 SET 是否已日结账 ='是' WHERE 用户编号=? AND POS机编号=? AND 收款员=? AND 结账状态<>'未结账'", MyConnection);
            MyCommand.Parameters.AddWithValue("@UserID", userID ?? "");
            MyCommand.Parameters.AddWithValue("@POSID", POSID ?? "");
            MyCommand.Parameters.AddWithValue("@StaffName", staffName ?? "");

            try
            {
                MyCommand.Connection.Open();
                // The affected-row count is ignored, so a cashier with no sales still gets true.
                MyCommand.ExecuteNonQuery();
                MyCommand.Connection.Close();
                Returned = true;
            }
            catch (OleDbException ee)
            {
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
            }
            return Returned;
        }

        //上传有变动的记录
        public bool UploadNewRecord(string localConnectionString, string userID, string staffName, string TableName, string IDColumnName, ref string ErrorMessage)
        {
            bool Returned = false;
            string FirstValueInLocal = "";
            //取得本地数据集某一列的第一个数据
            FirstValueInLocal = GetIDColumnFirstValueInLocal(localConnectionString, userID, staffName, TableName, IDColumnName, ref ErrorMessage);

            if (ErrorMessage == "")
            {
                // An empty first value means no unposted rows, which counts as success with
                // nothing to send.
                if (FirstValueInLocal != "")
                {
                    //检查本地数据集某一列的第一个数据在服务器上是否存在
                    bool ExistInNetwork = DataExistInNetwork(TableName, IDColumnName, FirstValueInLocal, ref ErrorMessage);
                    if (ErrorMessage == "")
                    {
                        // Only the first unposted ID is checked. If the server already has it, the
                        // local rows are marked posted without being uploaded again.
                        if (ExistInNetwork)
                        {
                            //更新本地数据的上传状态
                            if (UpdateUploadState(localConnectionString, userID, staffName, TableName, ref ErrorMessage))
                            {
                                Returned = true;
                            }
                            else
                            {
                                ErrorMessage += "错误代码：0505041926。更新本地数据的上传状态失败。\n";
                            }
                        }
                        else
                        {
                            // Marking happens only after the upload succeeded, so a failed upload
                            // leaves the rows unposted for the next attempt.
                            if (Upload(localConnectionString, TableName, staffName, ref ErrorMessage))
                            {
                                if (UpdateUploadState(localConnectionString, userID, staffName, TableName, ref ErrorMessage))
                                {
                                    Returned = true;
                                }
                                else
                                {
                                    ErrorMessage += "错误代码：0505041819。更新本地数据的上传状态失败。\n";
                                }
                            }
                            else
                            {
                                ErrorMessage += "错误代码：0505041818。上传本地数据到网络数据库失败。\n";
                            }
                        }
                    }
                    else
                    {
                        ErrorMessage += "错误代码：0505041923。检查网络数据库中的数据状态失败。\n";
                    }
                }
                else
                {
                    Returned = true;
                }
            }
            else
            {
                ErrorMessage += "错误代码：0505041855。检查本地数据库中的数据状态失败。\n";
            }
            return Returned;
        }

        //上传有变动的记录
        public bool UploadSellRecord(string localConnectionString, string userID, string staffName, string tableName, string columnName, string columnValue, ref string ErrorMessage)
        {
            bool Returned = false;
            // Unlike UploadNewRecord this skips the server existence check and always uploads the
            // rows matching columnName = columnValue before marking them.
            if (UploadSell(localConnectionString, tableName, staffName, columnName, columnValue, ref ErrorMessage))
            {
                if (UpdateUploadState(localConnectionString, userID, staffName, tableName, columnName, columnValue, ref ErrorMessage))
                {
                    Returned = true;
                }
                else
                {
                    ErrorMessage += "错误代码：0505041819。更新本地数据的上传状态失败。\n";
                }
            }
            else
            {
                ErrorMessage += "错误代码：0505041818。上传本地数据到网络数据库失败。\n";
            }
            return Returned;

        }

        //上传本地数据集
        private bool Upload(string localConnectionString, string TableName, string staffName, ref string ErrorMessage)
        {
            bool Returned = false;
            // The adapter and DataSet are created here and filled by LoadLocalDS through its ref
            // parameters. Afterwards only the data is sent, and the adapter is not used.
            OleDbDataAdapter MyDA = new OleDbDataAdapter();
            DataSet MyDS = new DataSet();

            //装载本地数据集
            if (LoadLocalDS(TableName, staffName, localConnectionString, ref MyDA, ref MyDS, ref ErrorMessage))
            {
                //向网络数据库上传数据
                if (UploadLocalData(TableName, MyDS, ref ErrorMessage))
                {
                    Returned = true;
                }
            }
            else
            {
                ErrorMessage += "错误代码：0505042337。装载本地数据集失败。\n";
            }
            return Returned;
        }

        //上传本地数据集
        private bool UploadSell(string localConnectionString, string TableName, string staffName, string columnName, string columnValue, ref string ErrorMessage)
        {
            bool Returned = false;
            // Same flow as Upload, but rows are chosen by the extra column filter of the longer
            // LoadLocalDS overload.
            OleDbDataAdapter MyDA = new OleDbDataAdapter();
            DataSet MyDS = new DataSet();

            //装载本地数据集
            if (LoadLocalDS(TableName, columnName, columnValue, staffName, localConnectionString, ref MyDA, ref MyDS, ref ErrorMessage))
            {
                //向网络数据库上传数据
                if (UploadLocalData(TableName, MyDS, ref ErrorMessage))
                {
                    Returned = true;
                }
            }
            else
            {
                ErrorMessage += "错误代码：0505042337。装载本地数据集失败。\n";
            }
            return Returned;
        }

        //取得本地数据集某一列的第一个数据
        private string GetIDColumnFirstValueInLocal(string localConnectionString, string userID, string staffName, string tableName, string IDColumnName, ref string errorMessage)
        {
            // The filter is 用户编号 equal to userID, plus the staff and unposted filters that
            // SelectUnUploadData applies per table.
            string Returned = SelectUnUploadData(localConnectionString, tableName, staffName, "用户编号", userID, IDColumnName, ref errorMessage);
            return Returned;
        }

        //从本地取得某数据
        private static string SelectUnUploadData(string LocalConnectionString, string TableName, string StaffName, string WhereColumnName, string WhereData, string DataColumnName, ref string ErrorMessage)
        {
            // Static because it touches no instance state. ExecuteScalar returns the first column
            // of the first row. Without an ORDER BY that row is whichever the database returns
            // first, and no rows leaves the result empty.
            string Returned = "";
            OleDbConnection MyConnection = new OleDbConnection(LocalConnectionString);
            OleDbCommand MyCommand;
            // These filters follow those of LoadLocalDS, plus the WhereColumnName condition, so
            // the ID being checked comes from the rows that Upload would send.
            if (TableName == "POS销售单基本信息")
            {
                MyCommand = new OleDbCommand("SELECT " + DataColumnName + " FROM " + TableName + " WHERE " + WhereColumnName + "=? AND 是否已记账='否' and 收款员=? AND 结账状态<>'未结账'", MyConnection);
                MyCommand.Parameters.AddWithValue("@WhereData", WhereData ?? "");
                MyCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
            }
            else if (TableName == "POS日结账记录")
            {
                MyCommand = new OleDbCommand("SELECT " + DataColumnName + " FROM " + TableName + " WHERE " + WhereColumnName + "=? AND 是否已记账='否' and 日结账员工=?" , MyConnection);
                MyCommand.Parameters.AddWithValue("@WhereData", WhereData ?? "");
                MyCommand.Parameters.AddWithValue("@StaffName", StaffName ?? "");
            }
            else
            {
                MyCommand = new OleDbCommand("SELECT " + DataColumnName + " FROM " + TableName + " WHERE " + WhereColumnName + "=? AND 是否已记账='否'", MyConnection);
                MyCommand.Parameters.AddWithValue("@WhereData", WhereData ?? "");
            }
            try
            {
                MyCommand.Connection.Open();
                Object TempObject = MyCommand.ExecuteScalar();
                if ((TempObject != null) && (!Convert.IsDBNull(TempObject)))
                {
                    Returned = TempObject.ToString();
                }
                MyCommand.Connection.Close();
            }
            catch (OleDbException ee)
            {
                // Errors are appended without a code, and UploadNewRecord then sees the non-empty
                // message and adds its own.
                for (int i = 0; i < ee.Errors.Count; i++)
                {
                    ErrorMessage +=
                     "Index #" + i + "\n" +
                     "Message: " + ee.Errors[i].Message + "\n" +
                     "Source: " + ee.Errors[i].Source + "\n";
                }
            }
            return Returned;
        }

        //检查数据在网络数据库中是否存在
        private bool DataExistInNetwork(string TableName, string ColumnName, string Value, ref string ErrorMessage)
        {
            // Private alias of DataExist, used by UploadNewRecord. It shares DataExist's rule that
            // text in ErrorMessage marks failure.
            bool Returned = DataExist(TableName, ColumnName, Value, ref ErrorMessage);
            return Returned;
        }

        /// <summary>
        /// Marks rows as posted by setting 是否已记账 to 是. The filters follow those of LoadLocalDS,
        /// with 用户编号 added.
        /// </summary>
        private bool UpdateUploadState(string localConnectionString, string userID, string staffName, string TableName, ref string ErrorMessage)
        {
            bool Returned = false;
            if (TableName == "POS销售单基本信息")
            {
                // The staff filter is part of the update, so only rows of this cashier or this
                // closing staff member are marked. 是否已记账='否' in the key limits the update to rows
                // not yet marked.
                // Open sales ('未结账') are not uploaded, so they are not marked either.
                Returned = LocalUpdate(localConnectionString, TableName, "用户编号", userID, "收款员", staffName, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage, " AND 结账状态<>'未结账'");
            }
            else if (TableName == "POS日结账记录")
            {
                // The daily-close table is keyed on user, closing staff member and the unposted
                // flag, the three keys that LocalUpdate takes.
                Returned = LocalUpdate(localConnectionString, TableName, "用户编号", userID, "日结账员工", staffName, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
            }
            else
            {
                // Other tables go through ClassDatabase.LocalUpdate with two keys, user and the
                // unposted flag.
                Returned = ClassDatabase.LocalUpdate(localConnectionString, TableName, "用户编号", userID, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
            }
            return Returned;
        }

        //更新本地数据集的上传状态
        private bool UpdateUploadState(string localConnectionString, string userID, string staffName, string TableName, string columnName, string columnValue, ref string ErrorMessage)
        {
            bool Returned = false;
            if (TableName == "POS销售单基本信息")
            {
                // For sales the third key is columnName = columnValue instead of the unposted
                // flag, so the rows that LoadLocalDS chose by that column are the ones marked.
                Returned = LocalUpdate(localConnectionString, TableName, "用户编号", userID, "收款员", staffName, columnName, columnValue, "是否已记账", "是", ref ErrorMessage);
            }
            else if (TableName == "POS日结账记录")
            {
                // The column filter is not part of this update, so every unposted row of that
                // staff member is marked, whatever the column value.
                Returned = LocalUpdate(localConnectionString, TableName, "用户编号", userID, "日结账员工", staffName, "是否已记账", "否", "是否已记账", "是", ref ErrorMessage);
            }
            else
            {
                // Other tables are keyed on user and the given column, matching the single column
                // filter that LoadLocalDS applies to them.
                Returned = ClassDatabase.LocalUpdate(localConnectionString, TableName, "用户编号", userID, columnName,columnValue, "是否已记账", "是", ref ErrorMessage);
            }
            return Returned;
        }

        //装载POS机打印机列表
        public bool LoadPOSPrinterList(ref string ErrorMessage)
        {
            bool Returned = false;
            // After a success the list is reused for the lifetime of this object, because nothing
            // clears the flag.
            if (POSPrinterLoaded)
            {
                Returned = true;
            }
            else
            {
                try
                {
                    WebServicePOS.WebServicePOS MyService = new WebServicePOS.WebServicePOS();
                    string Url = MyService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    MyService.Url = Url;
                    MyService.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    this.POSPrinterListDS.Clear();
                    // Clear followed by Merge replaces rows from an earlier failed attempt.
                    // Success again requires ErrorMessage to stay empty.
                    this.POSPrinterListDS.Merge(MyService.GetPOSPrinterList(UserInfoString, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        POSPrinterLoaded = true;
                        Returned = true;
                    }
                    else
                    {
                        POSPrinterLoaded = false;
                        ErrorMessage += "错误代码：0707242007。装载POS打印机列表失败。\n";
                    }
                }
                catch (Exception ee)
                {
                    POSPrinterLoaded = false;
                    ErrorMessage = ErrorMessage + ee.Message;
                    ErrorMessage += "错误代码：0707242008。装载POS打印机列表失败。\n";
                }
            }
            return Returned;
        }

        /// <summary>
        /// Index 0 is the no-printer entry, so combo index n maps to printer row n-1. The loop
        /// reads POSPrinterListDS.Tables[0], which exists only after LoadPOSPrinterList has filled
        /// it.
        /// </summary>
        public void FillPOSPrinterComboBox(ref ComboBox CB)
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            CB.Items.Add("无小票打印机");
            for (int i = 0; i < POSPrinterListDS.Tables[0].Rows.Count; i++)
            {
                string printerName = this.POSPrinterListDS.Tables[0].Rows[i]["打印机型号"].ToString();
                CB.Items.Add(printerName);
            }
            CB.EndUpdate();
        }
    }
}
