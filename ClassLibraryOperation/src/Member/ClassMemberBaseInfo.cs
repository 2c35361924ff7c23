/*
 * Wraps a member web service and an optional local OLE DB table behind one object that keeps the
 * member list cached in MemberBaseInfoListDS. Load fills that cache from the service or from a
 * local database and records where it came from in DataSource and Loaded. Add, Delete, Update and
 * UpdateMemberID change the server first and only then copy the change into the cached first
 * table, so a Load has to run before they can find or change cached rows. The point rule, point
 * ledger and point movement methods call the service directly, and the rule and ledger are cached
 * in their own DataSets. Each service call builds a fresh proxy aimed at ServerAddress and sends
 * UserInfoString, and most methods report trouble by appending text and a code to the caller's
 * ErrorMessage and returning false.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using System.Net;

namespace ClassLibraryOperation.Member
{
    /// <summary>
    /// One instance holds three separate caches: the member list, the point rules and one member's
    /// point ledger. Each has its own loaded flag and its own rules for when it is refetched.
    /// </summary>
    public class ClassMemberBaseInfo
    {
        /// <summary>
        /// Passed to ClassData.SetUrl for every proxy and read again on each call, so a change made
        /// through SetServerAddress takes effect on the next request.
        /// </summary>
        string ServerAddress = "" ;
        /// <summary>
        /// Sent as the first argument of every service call. It is also parsed by ClassUserInfo to
        /// get the user ID for the local query and for rows added by Add.
        /// </summary>
        string UserInfoString = "" ;
        /// <summary>
        /// Mirrors Tables[0].Rows.Count after each load, add and delete. The lookup loops and
        /// FillComboBox run up to this count rather than Rows.Count, so it must be kept in step
        /// with the table.
        /// </summary>
        public int RowCount;
        /// <summary>
        /// Cached member list, and Tables[0] is the table every lookup reads. It is cleared, not
        /// recreated, on reload, so the same DataSet object lives across loads.
        /// </summary>
        public DataSet MemberBaseInfoListDS = new DataSet();
        /// <summary>
        /// Set after a successful Load from either source. It is cleared when a load fails, and by
        /// InsertIntegral and UpdateIntegral so that the next Load fetches again.
        /// </summary>
        public bool Loaded;
        /// <summary>
        /// Holds "Network" or "Local" after a successful load and "" before any. Together with
        /// Loaded it decides whether a Load call may reuse the cache.
        /// </summary>
        public string DataSource = "" ;

        /// <summary>
        /// Copies the address and user string once, so later changes on SystemParameter are not
        /// seen unless SetServerAddress or SetUserInfoString is called.
        /// </summary>
        public ClassMemberBaseInfo(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress ;
            UserInfoString = SystemParameter.UserInfoString ;
        }

        /// <summary>
        /// Loads the member list from the web service. If the cache already came from the network
        /// it returns true at once with no request; a cache filled from the local database is
        /// dropped and fetched again. Success is judged by ErrorMessage still being empty after the
        /// call, so callers pass in an empty string.
        /// </summary>
        public bool Load(ref string ErrorMessage)
        {
            bool IsOK = false;
            if (Loaded == true && DataSource == "Network")
            {
                IsOK = true;
            }
            else
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl,ServerAddress) ;
                    wsMemberBaseInfo.Url = ServiceUrl;
                    wsMemberBaseInfo.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // Clear empties the rows but keeps the tables, so the merged rows land in an
                    // emptied table. RowCount is zeroed first so it matches that empty table if
                    // the call below fails.
                    MemberBaseInfoListDS.Clear();
                    RowCount = 0;
                    MemberBaseInfoListDS.Merge(wsMemberBaseInfo.GetMemberBaseInfo(UserInfoString, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        // Reached only when the service added no message, and here the first table
                        // is expected to be present after the merge.
                        RowCount = MemberBaseInfoListDS.Tables[0].Rows.Count;
                        DataSource = "Network";
                        Loaded = true;
                        IsOK = true;
                    }
                    else
                    {
                        // The service's own text is kept and the code is added after it. Loaded
                        // goes false so the next call tries again instead of trusting a
                        // half-filled cache.
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0701201302。装载会员基本信息失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    // Any exception from building the proxy, setting the URL or the call itself
                    // ends up here. RowCount may already be zero from the reset above.
                    Loaded = false;
                    ErrorMessage = ErrorMessage + Err.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0701201303。连接数据库失败。\n";
                }
            }
            return IsOK;
        }
        /// <summary>
        /// Loads the current user's members from a local OLE DB database, keeping only rows whose
        /// 是否为会员 is '是'. The cache is reused only when it was loaded locally, so switching between
        /// this overload and the network Load always fetches again.
        /// </summary>
        public bool Load(string LocalConnectionString, ref string ErrorMessage)
        {
            bool IsOK = false ;
            if ( Loaded == true && DataSource == "Local" )
            {
                IsOK = true;
            }
            else
            {
                try
                {
                    ClassLibraryUserInfo.ClassUserInfo ParsedUserInfo;
                    ParsedUserInfo = new ClassLibraryUserInfo.ClassUserInfo( UserInfoString);
                    OleDbConnection LocalDBAccessConnection = new OleDbConnection(LocalConnectionString);
                    // OLE DB uses positional ? markers, so the name "@UserID" is ignored and only
                    // the order of the added parameters matters.
                    OleDbDataAdapter LocalDBAccessAdapter = new OleDbDataAdapter("SELECT * FROM 往来单位基本信息 WHERE 用户编号 = ? AND 是否为会员='是'", LocalDBAccessConnection);
                    // A null UserID is sent as an empty string rather than as a null parameter.
                    LocalDBAccessAdapter.SelectCommand.Parameters.AddWithValue("@UserID", (object)ParsedUserInfo.UserID ?? "");
                    MemberBaseInfoListDS.Clear();
                    // Fill opens the closed connection for the query and closes it again when
                    // done.
                    LocalDBAccessAdapter.Fill(MemberBaseInfoListDS);
                    IsOK = true ;
                    RowCount = MemberBaseInfoListDS.Tables[0].Rows.Count;
                    Loaded = true;
                    DataSource = "Local";
                }
                catch (System.Data.OleDb.OleDbException exp)
                {
                    // Only OleDbException is caught here. Anything else, such as an
                    // ArgumentException from a malformed connection string, goes on to the caller.
                    // Each provider error adds its index, message and source to ErrorMessage.
                    for (int ierr = 0; ierr < exp.Errors.Count; ierr++)
                    {
                        ErrorMessage = ErrorMessage +
                            "Index #" + ierr + "\n" +
                            "Message: " + exp.Errors[ierr].Message + "\n" +
                            "Source: " + exp.Errors[ierr].Source + "\n" ;
                    }
                    Loaded = false;
                    ErrorMessage = ErrorMessage + "错误代码：0702131023。本地数据库操作失败。\n" ;
                }
            }
            return IsOK;
        }

        /// <summary>
        /// Inserts a member on the server with 有效 fixed to "是". Only if the server accepts it and a
        /// table is already cached does it append a matching row, so lookups see the new member
        /// without a reload. With no cached table the server insert still returns true and the
        /// cache stays empty until Load runs.
        /// </summary>
        public bool Add(string MID, string MemberName, string Password, string ID, string Sex, string Title, System.DateTime JoinDate, System.DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, int TotalIntegral, int UsageIntegral, string MemberLevel, string Memo, string aidCode, ref string ErrorMessage)
        {
            bool IsOK = false;
            ClassLibraryUserInfo.ClassUserInfo ParsedUserInfo;
            // This sits outside the try, so anything the ClassUserInfo constructor throws reaches
            // the caller directly instead of being turned into an error message.
            ParsedUserInfo = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString);
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;

                if (wsMemberBaseInfo.InsertMemberBaseInfo(UserInfoString, MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, TotalIntegral, UsageIntegral, MemberLevel, Memo, aidCode, "是", ref ErrorMessage))
                {
                    if (MemberBaseInfoListDS.Tables.Count > 0)
                    {
                        // Column names must match the schema the service returned during Load.
                        // 用户编号 comes from the parsed user string rather than from a parameter.
                        DataRow insertRow = MemberBaseInfoListDS.Tables[0].NewRow();
                        insertRow["用户编号"] = ParsedUserInfo.UserID;
                        insertRow["往来单位名称"] = MID;
                        insertRow["姓名"] = MemberName;
                        insertRow["密码"] = Password;
                        insertRow["身份证号"] = ID;
                        insertRow["性别"] = Sex;
                        insertRow["称谓"] = Title;
                        insertRow["入会日期"] = JoinDate;
                        insertRow["生日"] = Birthday;
                        insertRow["email"] = Email;
                        insertRow["QQ"] = QQ;
                        insertRow["MSN"] = MSN;
                        insertRow["联系电话"] = Tel;
                        insertRow["手机电话"] = MobTel;
                        insertRow["邮政编码"] = PostCode;
                        insertRow["邮政地址"] = Address;
                        insertRow["当前总积分"] = TotalIntegral;
                        insertRow["当前可用积分"] = UsageIntegral;
                        insertRow["当前等级"] = MemberLevel;
                        insertRow["说明"] = Memo;
                        insertRow["往来单位助记码"] = aidCode;
                        insertRow["有效"] = "是";
                        MemberBaseInfoListDS.Tables[0].Rows.Add(insertRow);
                        // Recounted so that loops bounded by RowCount include the new row.
                        RowCount = MemberBaseInfoListDS.Tables[0].Rows.Count;
                    }
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0701201242。新增会员基本信息失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0701201243。连接服务器失败。\n";
            }
            return IsOK;
        }
        /// <summary>
        /// Fills CB with a "- 请选择 -" placeholder and then each cached row's 会员基本信息 text, so item
        /// i+1 belongs to row i. Tables[0] is read only when RowCount is above zero, so with
        /// nothing loaded the list holds just the placeholder.
        /// </summary>
        public void FillComboBox(ref ComboBox CB)
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            CB.Items.Add("- 请选择 -");
            for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
            {
                string Item = MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["会员基本信息"].ToString();
                CB.Items.Add(Item);
            }
            CB.EndUpdate();
        }

        /// <summary>
        /// Works like the other overload, but FillMode picks the first item: 1 adds "- 请选择 -", 2
        /// adds "- 请输入或选择 -", and any other value adds none. With mode 0 item i is row i; with 1 or
        /// 2 item i+1 is row i, so row 3 sits at index 4.
        /// </summary>
        public void FillComboBox(ref ComboBox CB, int FillMode) //Fillmode: 0 为不快速指定
        {
            CB.Items.Clear();
            CB.BeginUpdate();
            switch (FillMode)
            {
                case 1:
                    CB.Items.Add("- 请选择 -");
                    break;
                case 2:
                    CB.Items.Add("- 请输入或选择 -");
                    break;
                default:
                    break;
            }
            for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
            {
                string Item = MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["会员基本信息"].ToString();
                CB.Items.Add(Item);
            }
            CB.EndUpdate();
        }
        //---功能函数---

        public bool MemberIDExist(string MID, ref string ErrorMessage)
        {
            // Loads from the network first, reusing a network cache, then scans for a 往来单位名称 equal
            // to MID with both sides upper-cased, so a cached "abc01" matches "ABC01". False means
            // either not found or a failed load; only text added to ErrorMessage tells the two
            // apart.
            bool IsOK = false;
            if (Load(ref ErrorMessage))
            {
                for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
                {
                    if (MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["往来单位名称"].ToString().ToUpper() == MID.ToUpper())
                    {
                        IsOK = true;
                        break;
                    }
                }
            }
            return IsOK;
        }

        /// <summary>
        /// Asks the server directly whether memberID exists, without reading or needing the cache.
        /// An exception gives false with the text appended.
        /// </summary>
        public bool MemberIDExistInNetwork( string memberID, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                IsOK = wsMemberBaseInfo.MemberIDExistInNetwork( UserInfoString, memberID, ref ErrorMessage);
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0711091055。连接服务器失败。\n";
            }
            return IsOK;
        }

        public bool Delete(string ShortName, ref string ErrorMessage)
        {
            bool IsOK = false;

            // FromRec stays -1 unless the loop finds a row, and it is only used when RecordFound
            // is true.
            int FromRec = -1;
            bool RecordFound = false;
            for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
            {
                // This comparison is exact and case-sensitive. When nothing is cached, RowCount is
                // zero and the server is never called.
                if (MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["往来单位名称"].ToString() == ShortName)
                {
                    FromRec = LoopCount;
                    RecordFound = true;
                    break;
                }
            }

            if (RecordFound == true)
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;

                    if (wsMemberBaseInfo.DeleteMemberBaseInfo(UserInfoString, ShortName, ref ErrorMessage))
                    {
                        // RemoveAt takes the row out of the collection instead of marking it
                        // deleted, so later loops bounded by RowCount never see it. This runs only
                        // after the server confirmed the delete.
                        MemberBaseInfoListDS.Tables[0].Rows.RemoveAt(FromRec);
                        RowCount = MemberBaseInfoListDS.Tables[0].Rows.Count;
                        IsOK = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0701171603。删除会员基本信息失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    ErrorMessage = ErrorMessage + Err;
                    ErrorMessage = ErrorMessage + "错误代码：0701171604。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0701171605。该会员基本信息不存在。\n";
            }

            return IsOK;
        }

        /// <summary>
        /// Finds the row by 往来单位名称 ignoring case, updates the server, then copies the new values
        /// into that cached row. 往来单位名称, 用户编号, the point columns and 有效 are not part of this call
        /// and keep their cached values; renaming goes through UpdateMemberID.
        /// </summary>
        public bool Update(string MID, string MemberName, string Password, string ID, string Sex, string Title, System.DateTime JoinDate, System.DateTime Birthday, string Email, string QQ, string MSN, string Tel, string MobTel, string PostCode, string Address, string MemberLevel, string Memo, string aidCode, ref string ErrorMessage)
        {
            bool IsOK = false;

            bool RecordFound = false;
            int Position = -1;
            for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
            {
                if (MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["往来单位名称"].ToString().ToUpper() == MID.ToUpper())
                {
                    Position = LoopCount;
                    RecordFound = true;
                    break;
                }
            }

            if (RecordFound == true)
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;

                    if (wsMemberBaseInfo.UpdateMemberBaseInfo(UserInfoString, MID, MemberName, Password, ID, Sex, Title, JoinDate, Birthday, Email, QQ, MSN, Tel, MobTel, PostCode, Address, MemberLevel, Memo, aidCode, ref ErrorMessage))
                    {
                        // Position is valid here because it was only set for an index below
                        // RowCount.
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["姓名"] = MemberName;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["密码"] = Password;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["身份证号"] = ID;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["性别"] =Sex;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["称谓"] = Title;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["入会日期"] = JoinDate;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["生日"] = Birthday;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["email"] = Email;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["QQ"] = QQ;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["MSN"] = MSN;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["联系电话"] = Tel;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["手机电话"] = MobTel;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["邮政编码"] = PostCode;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["邮政地址"] = Address;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["当前等级"] =MemberLevel;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["说明"] = Memo;
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["往来单位助记码"] = aidCode;
                        IsOK = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0701201305。更新会员基本信息失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    ErrorMessage = ErrorMessage + Err;
                    ErrorMessage = ErrorMessage + "错误代码：0701201306。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0701201307。该会员基本信息不存在。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Accepts MID locally, with no server call, when it has exactly 8 characters,
        /// ClassData.StringCompare against "00000000" returns 1 or MID equals it, and StringCompare
        /// against "00000050" returns -1. Any other value with 8 or more characters goes to the
        /// server. Example: "1234567" fails the local test on length and is too short for the
        /// server check, so false comes back and ErrorMessage is untouched.
        /// </summary>
        public bool IsValidMID(string MID, ref string ErrorMessage)
        {
            bool IsOk = false;
            int result = ClassLibraryCommon.ClassData.StringCompare(MID, "00000000");
            if (result == 1 || MID == "00000000")
            {
                if (ClassLibraryCommon.ClassData.StringCompare(MID, "00000050") == -1 && MID.Length == 8)
                {
                    IsOk = true;
                }
            }

            if (IsOk == false && MID.Length >= 8)
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;

                    if (wsMemberBaseInfo.IsValidMID(UserInfoString, MID, ref ErrorMessage) == true)
                    {
                        IsOk = true;
                    }
                    else
                    {
                        // A false answer with no message means the server judged the number
                        // invalid, so the code is added only when an actual error was reported.
                        if (ErrorMessage != "")
                        {
                            ErrorMessage = ErrorMessage + "错误代码：0612041126。检查会员卡号失败。\n";
                        }
                    }
                }
                catch (Exception Err)
                {
                    ErrorMessage = ErrorMessage + Err.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0612041125。检查会员卡号失败。";
                }
            }
            return IsOk;
        }

        /// <summary>
        /// Fetches the point rules once into MemberIntegralRuleDS; while IntegralRuleLoaded is
        /// true, later calls return true with no request. UpdateIntegralRule leaves this flag as it
        /// is, so reading fresh rules after an update needs IntegralRuleLoaded cleared first.
        /// </summary>
        public bool LoadIntegralRule(ref string ErrorMessage)
        {
            bool IsOK = false;
            if (IntegralRuleLoaded == true)
            {
                IsOK = true;
            }
            else
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;
                    wsMemberBaseInfo.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // Cleared before merging so old rows do not stay beside the new ones. As in
                    // Load, success is judged by ErrorMessage staying empty.
                    MemberIntegralRuleDS.Clear();
                    MemberIntegralRuleDS.Merge(wsMemberBaseInfo.GetMemberIntegralRule(UserInfoString, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        IntegralRuleLoaded = true;
                        IsOK = true;
                    }
                    else
                    {
                        IntegralRuleLoaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0702041539。装载会员积分规则失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    IntegralRuleLoaded = false;
                    ErrorMessage = ErrorMessage + Err.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0702041540。连接数据库失败。\n";
                }
            }
            return IsOK;
        }

        /// <summary>
        /// Sends new rule values to the server. The cached MemberIntegralRuleDS and
        /// IntegralRuleLoaded are not changed here.
        /// </summary>
        public bool UpdateIntegralRule(string IntegralMode, System.DateTime StartDate, string AutoGrade, decimal IntegralRate, string FunctionState, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;

                if (wsMemberBaseInfo.UpdateIntegralRule(UserInfoString, IntegralMode, StartDate, AutoGrade, IntegralRate, FunctionState, ref ErrorMessage))
                {
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0702041616。更新会员积分规则失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0702041617。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Returns the first cached row whose 往来单位名称 matches MID in a Select filter, or null if
        /// none does. Single quotes are doubled for filter syntax, so O'Neil becomes 'O''Neil'. A
        /// null MID joins as empty text and searches for an empty name. Tables[0] must exist, so a
        /// Load has to run first.
        /// </summary>
        public DataRow Decode(string MID)
        {
            DataRow SelectDataRow = null;
            DataRow[] SelectedRows;
            string selectFilter = "往来单位名称 = '" + (MID == null ? MID : MID.Replace("'", "''")) + "'";
            SelectedRows = this.MemberBaseInfoListDS.Tables[0].Select(selectFilter);
            if (SelectedRows.Length > 0)
            {
                SelectDataRow = SelectedRows[0];
            }
            return SelectDataRow;
        }

        /// <summary>
        /// Posts a point movement for one member. On success it clears Loaded so the next Load
        /// fetches the member list again instead of reusing the cache.
        /// </summary>
        public bool InsertIntegral(string MID, System.DateTime BillDate, string OperationCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;

                if (wsMemberBaseInfo.InsertIntegral(UserInfoString, MID, BillDate, OperationCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade, ref ErrorMessage))
                {
                    Loaded = false;
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703151851。新增会员积分失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0703151852。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Handles the cache the same way as InsertIntegral. Both the new and the previous member
        /// ID and category are passed to the service alongside the new amounts.
        /// </summary>
        public bool UpdateIntegral(string MID, string OldMID, System.DateTime BillDate, string OperationCategory, string OldCategory, string BillID, string Abstract, decimal IncreaseTotalIntegral, decimal DecreaseTotalIntegral, decimal IncreaseUsageIntegral, decimal DecreaseUsageIntegral, string AutoGrade, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;

                if (wsMemberBaseInfo.UpdateIntegral(UserInfoString, MID, OldMID, BillDate, OperationCategory, OldCategory, BillID, Abstract, IncreaseTotalIntegral, DecreaseTotalIntegral, IncreaseUsageIntegral, DecreaseUsageIntegral, AutoGrade, ref ErrorMessage))
                {
                    Loaded = false;
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703151853。更新会员积分失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0703151854。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Deletes a point entry on the server. Unlike the insert and update calls it leaves Loaded
        /// as it is, so a following Load still returns the cached list.
        /// </summary>
        public bool DeleteIntegral(string MID, string OperationCategory, string BillID, string AutoGrade, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;

                if (wsMemberBaseInfo.DeleteIntegral(UserInfoString, MID, OperationCategory, BillID, AutoGrade, ref ErrorMessage))
                {
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703211116。删除会员积分失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0703211117。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Returns the server's answer on whether an entry exists for this category and bill. MID
        /// is passed by ref to the service call, which can set it. The code is appended whenever
        /// ErrorMessage is non-empty after the call, whatever the result.
        /// </summary>
        public bool IntegralItemExist(string OperationCategory, string BillID, ref string MID, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                IsOK = wsMemberBaseInfo.IntegralItemExist(UserInfoString, OperationCategory, BillID, ref MID, ref ErrorMessage);
                if (ErrorMessage != "")
                {
                    ErrorMessage = ErrorMessage + "错误代码：0703211909。检查会员积分明细账失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0703211910。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// These public fields hold the rule and ledger results along with the key of the cached
        /// ledger. Callers read the DataSets directly after LoadIntegralRule or
        /// GetMemberIntegralBook returns true.
        /// </summary>
        public DataSet MemberIntegralRuleDS = new DataSet();
        public bool IntegralRuleLoaded;
        public bool MemberIntegralBookLoaded;
        public System.DateTime MemberIntegralBookBeginDate;
        public System.DateTime MemberIntegralBookEndDate;
        public string MemberIntegralBookMemberID = "";
        public DataSet MemberIntegralBookDS = new DataSet();
        /// <summary>
        /// Caches one ledger at a time, keyed by member ID plus begin and end dates. The DateTime
        /// check is exact, so the same day at another time of day causes a new request. On failure
        /// the key fields keep their old values but the loaded flag is false, so the next call
        /// fetches again.
        /// </summary>
        public bool GetMemberIntegralBook(string MemberID, System.DateTime BeginDate, System.DateTime EndDate, ref string ErrorMessage)
        {
            bool IsOK = false;
            if (MemberIntegralBookLoaded == true && MemberIntegralBookMemberID == MemberID && MemberIntegralBookBeginDate == BeginDate && MemberIntegralBookEndDate == EndDate)
            {
                IsOK = true;
            }
            else
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;
                    wsMemberBaseInfo.Credentials = System.Net.CredentialCache.DefaultCredentials;
                    // Clearing before the merge means a failed request leaves an empty ledger
                    // rather than the previous member's rows.
                    MemberIntegralBookDS.Clear();
                    MemberIntegralBookDS.Merge(wsMemberBaseInfo.GetMemberIntegralBook(UserInfoString, MemberID, BeginDate,EndDate, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        MemberIntegralBookLoaded = true;
                        // The key is stored only after a clean load, so it always describes what
                        // MemberIntegralBookDS holds while the flag is true.
                        MemberIntegralBookMemberID = MemberID;
                        MemberIntegralBookBeginDate = BeginDate;
                        MemberIntegralBookEndDate = EndDate;
                        IsOK = true;
                    }
                    else
                    {
                        MemberIntegralBookLoaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0703241128。装载会员积分明细账失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    MemberIntegralBookLoaded = false;
                    ErrorMessage = ErrorMessage + Err.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0703241129。装载会员积分明细账失败。\n";
                }
            }
            return IsOK;
        }

        public string SelectedMemberID = "";
        /// <summary>
        /// Fills the ref outputs from the server. A false result with an empty ErrorMessage is read
        /// as "no such member": MemberName becomes "无此会员", the level is emptied and both point
        /// values become zero. A false result with a message leaves the outputs as the service call
        /// left them.
        /// </summary>
        public bool GetMemberIntegralInfo(string MemberID, ref string MemberName, ref string MemberLevel, ref decimal TotalIntegral, ref decimal UsageIntegral, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                if (wsMemberBaseInfo.GetMemberIntegralInfo(UserInfoString, MemberID, ref MemberName, ref MemberLevel, ref TotalIntegral, ref UsageIntegral, ref ErrorMessage))
                {
                    IsOK = true;
                }
                else
                {
                    if (ErrorMessage != "")
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0703211909。检查会员积分明细账失败。\n";
                    }
                    else
                    {
                        MemberName = "无此会员";
                        MemberLevel = "";
                        TotalIntegral = 0;
                        UsageIntegral = 0;
                    }
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0703211910。连接服务器失败。\n";
            }
            return IsOK;
           
        }

        /// <summary>
        /// Asks the server to recompute levels for all members. The cached list is not touched and
        /// Loaded stays set, so cached 当前等级 values remain as they were until Loaded is cleared and
        /// Load runs.
        /// </summary>
        public bool ResetAllMemberLevel(ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                if (wsMemberBaseInfo.ResetAllMemberLevel(UserInfoString, ref ErrorMessage))
                {
                    IsOK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0704031404。重新设置所有会员的会员等级信息失败。\n";
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0704031405。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Looks up OldMemberID in the cache ignoring case, renames it on the server, then writes
        /// NewMemberID into that cached row. Nothing is sent when the old ID is not cached. The row
        /// keeps its position, so indexes taken from earlier lookups still point at it.
        /// </summary>
        public bool UpdateMemberID(string OldMemberID, string NewMemberID, ref string ErrorMessage)
        {
            //已经存在NewMemberID，由调用者负责检查

            bool IsOK = false;

            bool OldRecordFound = false;
            int Position = -1;
            for (int LoopCount = 0; LoopCount < RowCount; LoopCount++)
            {
                if (MemberBaseInfoListDS.Tables[0].Rows[LoopCount]["往来单位名称"].ToString().ToUpper() == OldMemberID.ToUpper())
                {
                    Position = LoopCount;
                    OldRecordFound = true;
                    break;
                }
            }

            if (OldRecordFound == true)
            {
                try
                {
                    WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                    wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                    string ServiceUrl = wsMemberBaseInfo.Url;
                    ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                    wsMemberBaseInfo.Url = ServiceUrl;

                    if (wsMemberBaseInfo.UpdateMemberID(UserInfoString, OldMemberID, NewMemberID, ref ErrorMessage))
                    {
                        MemberBaseInfoListDS.Tables[0].Rows[Position]["往来单位名称"] = NewMemberID;
                        IsOK = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0704091716。更新会员基本信息失败。\n";
                    }
                }
                catch (Exception Err)
                {
                    ErrorMessage = ErrorMessage + Err;
                    ErrorMessage = ErrorMessage + "错误代码：0704091717。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0704091718。该会员基本信息不存在。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Returns true only when the server says the ID is in use. A false answer and a failed
        /// call both give false, and only ErrorMessage tells them apart.
        /// </summary>
        public bool MemberIDUsed(string MemberID, ref string ErrorMessage)
        {
            bool IsOK = false;
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                if (wsMemberBaseInfo.MemberIDUsed(UserInfoString, MemberID, ref ErrorMessage))
                {
                    IsOK = true;
                }
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err;
                ErrorMessage = ErrorMessage + "错误代码：0704091835。连接服务器失败。\n";
            }
            return IsOK;
        }

        /// <summary>
        /// Unlike the other methods it first resets ErrorMessage to empty, dropping any text the
        /// caller passed in. Results go into a new DataSet that never touches MemberBaseInfoListDS;
        /// on an exception that empty DataSet is returned with the message set.
        /// </summary>
        public DataSet FindMember(string keyword, ref string ErrorMessage)
        {
            DataSet FoundDS = new DataSet();
            ErrorMessage = "";
            try
            {
                WebServiceMemberBaseInfo.WebServiceMemberBaseInfo wsMemberBaseInfo;
                wsMemberBaseInfo = new WebServiceMemberBaseInfo.WebServiceMemberBaseInfo();
                string ServiceUrl = wsMemberBaseInfo.Url;
                ClassLibraryCommon.ClassData.SetUrl(ref ServiceUrl, ServerAddress);
                wsMemberBaseInfo.Url = ServiceUrl;
                wsMemberBaseInfo.Credentials = System.Net.CredentialCache.DefaultCredentials;
                FoundDS.Clear();
                FoundDS.Merge(wsMemberBaseInfo.FindMember(UserInfoString, keyword, ref ErrorMessage));
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message;
                ErrorMessage = ErrorMessage + "错误代码：0801171747。连接数据库失败。\n";
            }
            return FoundDS;
        }

        /// <summary>
        /// Searches the cached list for Code as a substring of any of eight columns and returns the
        /// matches sorted by 往来单位名称 ascending. LIKE treats [, % and * specially, so each is wrapped
        /// in brackets to match literally, and quotes are doubled.
        /// </summary>
        public DataRow[] DecodeByAidCode(string Code)
        {
            Code = Code.Replace("[", "[[]");//这步必须放在前面
            // Example: for "a%" this gives "a[%]"; if the [ pass ran after this one it would turn
            // that into "a[[]%]" and the search would no longer be for "a%".
            Code = Code.Replace("%", "[%]");
            Code = Code.Replace("*", "[*]");
            Code = Code.Replace("'", "''");
            DataRow[] Rows;
            // Each alternative wraps Code in % on both sides, so a match anywhere in the column
            // counts. An empty Code therefore matches every row whose checked columns are not
            // null.
            string selectFilter = "姓名 LIKE '%" + Code + "%' OR 往来单位助记码 LIKE '%" + Code + "%' OR 往来单位名称 LIKE '%" + Code + "%' OR 联系电话 LIKE '%" + Code + "%' OR Email LIKE '%" + Code + "%' OR QQ LIKE '%" + Code + "%' OR MSN LIKE '%" + Code + "%' OR 手机电话 LIKE '%" + Code + "%'";
            Rows = MemberBaseInfoListDS.Tables[0].Select(selectFilter, "往来单位名称 ASC");
            return Rows;
        }

        /// <summary>
        /// Later service calls and the parsing in Add and local Load use this string. Data already
        /// cached under the previous user stays until the next fetch.
        /// </summary>
        public void SetUserInfoString(string UIS)
        {
            UserInfoString = UIS;
        }
        /// <summary>
        /// Aims later calls at another server. The caches are not cleared, so Load keeps returning
        /// the old list while Loaded is set.
        /// </summary>
        public void SetServerAddress(string SA)
        {
            ServerAddress = SA;
        }
    }
}
