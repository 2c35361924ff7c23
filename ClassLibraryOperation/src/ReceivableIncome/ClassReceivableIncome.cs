/*
 * Keeps a client-side cache of receivable-income receipts, the receivable ledger and the balance
 * list, and sends every read and change through a ServiceReceivableIncome web service proxy. Each
 * method builds a new proxy, passes its URL and ServerAddress to ClassData.SetUrl, and calls the
 * service with UserInfoString. Load, GetReceivableIncomeBook and GetReceivableIncomeBalanceList
 * fill public DataSets and set their "loaded" flags, and they skip the call when the flags show
 * data is already present. Add, Update and Delete change the server first and then patch
 * ReceivableIncomeListDS in place, so Load must have filled it before they run. Errors are
 * appended to the caller's ErrorMessage, and the methods do not throw.
 */
namespace ClassLibraryOperation.ReceivableIncome
{
    using System;
    using System.Data;
    using System.Windows.Forms;
    using ClassLibraryOperation;
    using ClassLibraryUserInfo;
    using ClassLibraryOperation.ReceivableIncome;
    using ClassLibraryCommon;

    public class ClassReceivableIncome
    {
        /// <summary>
        /// Both values are copied from the system parameter at construction and are sent on every
        /// later service call; the two setters replace them but leave all loaded flags and cached
        /// DataSets as they are.
        /// </summary>
        private string ServerAddress="";
        private string UserInfoString="";
        /// <summary>
        /// Loaded together with StartDate and EndDate forms the cache key for Load: a repeat call
        /// with the same two dates returns true without contacting the server.
        /// </summary>
        public bool Loaded;
        public DataSet ReceivableIncomeListDS = new DataSet();
        public DateTime StartDate;
        public DateTime EndDate;
        /// <summary>
        /// Row count of ReceivableIncomeListDS.Tables[0]. Update and Delete use it as their loop
        /// bound, so Load, Add and Delete each reset it after they change the table.
        /// </summary>
        public int RowCount;

        /// <summary>
        /// Ledger cache. The ByFilter DataSet and count are filled only by
        /// GetReceivableIncomeBookByFilter, from rows already held in ReceivableIncomeBookDS.
        /// </summary>
        public bool ReceivableIncomeBookLoaded;
        public DataSet ReceivableIncomeBookDS = new DataSet();
        public DataSet ReceivableIncomeBookDSByFilter = new DataSet();
        public DateTime ReceivableIncomeBookBeginDate;
        public DateTime ReceivableIncomeBookEndDate;
        public int ReceivableIncomeBookRowCount;
        public int ReceivableIncomeBookRowCountByFilter;
        
        /// <summary>
        /// Balance-list cache. BalanceListLoaded is its only key, so the list is fetched at most
        /// once unless a caller clears the public flag.
        /// </summary>
        public bool BalanceListLoaded;
        public DataSet ReceivableIncomeBalanceListDS = new DataSet();
        public int ReceivableIncomeBalanceListRowCount;

        public ClassReceivableIncome(ClassSystemParameter SystemParameter)
        {
            ServerAddress=SystemParameter.ServerAddress;
            UserInfoString=SystemParameter.UserInfoString;
        }

        public bool Load(DateTime FromDate,DateTime BeforeDate,ref string ErrorMessage)
        {
            bool Successful=false;
            // Cache hit: the dates must match those of the last successful load exactly, including
            // the time part, or the list is fetched again.
            if (Loaded && StartDate==FromDate && EndDate==BeforeDate)
            {
                Successful = true;
            }
            else
            {
                try
                {
                    // The same proxy setup appears in every method. The generated default URL is
                    // passed by ref to ClassData.SetUrl together with ServerAddress, and the
                    // result is assigned back before any call is made.
                    ReceivableIncome.ServiceReceivableIncome service = new ReceivableIncome.ServiceReceivableIncome();
                    string ServerSelected = service.Url;
                    ClassData.SetUrl(ref ServerSelected, ServerAddress);
                    service.Url = ServerSelected;
                    service.Credentials = System.Net.CredentialCache.DefaultCredentials;  	

                    // Clear removes the rows but keeps the table schema, and Merge then brings in
                    // the server's DataSet. Without the Clear, rows from an earlier date range
                    // would stay mixed in.
                    ReceivableIncomeListDS.Clear();
                    ReceivableIncomeListDS.Merge(service.GetReceivableIncomeList(UserInfoString,FromDate,BeforeDate,ref ErrorMessage));
 
                    // Success is judged only by ErrorMessage coming back empty after the call, so
                    // a caller that passes in a non-empty message gets false even when the server
                    // succeeded.
                    if (ErrorMessage == "")
                    {
                        RowCount = ReceivableIncomeListDS.Tables[0].Rows.Count;
                        Loaded = true;
                        Successful = true;
                        StartDate=FromDate;
                        EndDate=BeforeDate;
                    }
                    else
                    {
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0506270317。装载应收款收款单基本信息失败。\n";
                    }
                }
                catch(Exception e)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + e.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0506270318。装载应收款收款单基本信息失败。\n";
                }
            }
            return Successful;

        }

        /// <summary>
        /// Inserts one receipt on the server and, only if the server returns true, adds a matching
        /// row to the cached list so that no reload is needed. If ReceivableIncomeListDS has no
        /// table yet, the exception is caught and reported as a connection failure.
        /// </summary>
        public bool Add(string IncomeID,DateTime IncomeDate,string Buyer,decimal Money,
            string Abstract,string Account,string Staff,ref string ErrorMessage)
        {
            bool Successful=false;
            
            // The local row's user column is filled from the UserID parsed out of UserInfoString,
            // so the cached row carries the same user value as the rest of the list.
            ClassUserInfo userinfo=new ClassUserInfo(UserInfoString);
            try
            {
                ReceivableIncome.ServiceReceivableIncome service=new ReceivableIncome.ServiceReceivableIncome(); 
                string ServerSelected = service.Url;
                ClassData.SetUrl(ref ServerSelected, ServerAddress);
                service.Url = ServerSelected;
              
                // Local state is changed only after the server confirms the insert, so a failure
                // leaves RowCount and the table untouched.
                if(service.InsertReceivableIncomeBaseInfo(UserInfoString,IncomeID,IncomeDate,Buyer,Money, Abstract,Account,Staff,ref ErrorMessage))
                {
                    //刷新datatable
                    DataRow NewRow=ReceivableIncomeListDS.Tables[0].NewRow();
                    NewRow["用户编号"]=userinfo.UserID;
                    NewRow["应收账款收款单编号"]=IncomeID;
                    NewRow["收款日期"]=IncomeDate;
                    NewRow["顾客"]=Buyer;
                    NewRow["收款金额"]=Money;
                    NewRow["摘要"]=Abstract;
                    NewRow["收款账户名称"]=Account;
                    NewRow["经手人"]=Staff;
                    ReceivableIncomeListDS.Tables[0].Rows.Add(NewRow);
                    RowCount=ReceivableIncomeListDS.Tables[0].Rows.Count;
                    Successful = true;
                }
                else
                {
                    ErrorMessage=ErrorMessage+"错误代码：0506270321。新增应收款收款单失败。\n";
                }
            }
            catch(Exception e)
            {
                ErrorMessage=ErrorMessage+e.Message;
                ErrorMessage=ErrorMessage+"错误代码：0506270322。连接服务器失败。\n";
            }
            return Successful;
        }

        /// <summary>
        /// Updates the server first and then copies the new values into the cached row whose ID
        /// matches exactly, with case counting. The user column and the ID itself are not changed.
        /// </summary>
        public bool Update(string IncomeID,DateTime IncomeDate,string Buyer,decimal Money,
            string Abstract,string Account,string Staff,ref string ErrorMessage)
        {
            bool Successful=false;
            bool Found=false;
            ClassUserInfo userinfo=new ClassUserInfo(UserInfoString);
            try
            {
                ReceivableIncome.ServiceReceivableIncome service=new ReceivableIncome.ServiceReceivableIncome(); 
                string ServerSelected = service.Url;
                ClassData.SetUrl(ref ServerSelected, ServerAddress);
                service.Url = ServerSelected;
               
                //update webservice
                if(service.UpdateReceivableIncomeBaseInfo(UserInfoString,IncomeID,IncomeDate,Buyer,Money, Abstract,Account,Staff,ref ErrorMessage))
                {
                    int i=0;
                    // Only the first RowCount rows are searched. If the server update succeeds but
                    // no cached row matches, the method returns false with the not-found message
                    // even though the server already holds the change.
                    for(i=0;i<RowCount;i++)
                    {
                        if(ReceivableIncomeListDS.Tables[0].Rows[i]["应收账款收款单编号"].ToString()==IncomeID)
                        {
                            ReceivableIncomeListDS.Tables[0].Rows[i]["收款日期"]=IncomeDate;
                            ReceivableIncomeListDS.Tables[0].Rows[i]["顾客"]=Buyer;
                            ReceivableIncomeListDS.Tables[0].Rows[i]["收款金额"]=Money;
                            ReceivableIncomeListDS.Tables[0].Rows[i]["摘要"]=Abstract;
                            ReceivableIncomeListDS.Tables[0].Rows[i]["收款账户名称"]=Account;
                            ReceivableIncomeListDS.Tables[0].Rows[i]["经手人"]=Staff;
                            Found=true;
                            break;
                        }
                    }
                    if(Found)
                    {
                        Successful=true;
                    }
                    else
                    {
                        ErrorMessage=ErrorMessage+"错误代码：0506270343。该应收款收款单不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage=ErrorMessage+"错误代码：0506270344。更新应收款收款单失败。\n";
                }
            }
            catch(Exception e)
            {
                ErrorMessage=ErrorMessage+e.Message;
                ErrorMessage=ErrorMessage+"错误代码：0506270345。连接服务器失败。\n";
            }
            return Successful;
        }

        /// <summary>
        /// Asks the server for the next receipt ID. An empty string return means failure, whether
        /// the server returned nothing or an exception was caught.
        /// </summary>
        public string GetNewReceivableIncomeID(ref string ErrorMessage)
        {
            string NewReceivableIncomeID="";
            try
            {
                ReceivableIncome.ServiceReceivableIncome service=new ReceivableIncome.ServiceReceivableIncome(); 
                string ServerSelected = service.Url;
                ClassData.SetUrl(ref ServerSelected, ServerAddress);
                service.Url = ServerSelected;
            
                NewReceivableIncomeID=service.NewReceivableIncomeID(UserInfoString,ref ErrorMessage);

                if(NewReceivableIncomeID=="")
                {
                    ErrorMessage=ErrorMessage+"错误代码：0506261128。获得新应收款收款单编号失败。\n";
                }
            }
            catch(Exception e)
            {
                // Here the whole exception is concatenated, so ErrorMessage gets its ToString text
                // (type, message and stack trace) and not just Message as in the other methods.
                ErrorMessage=ErrorMessage+e;
                ErrorMessage=ErrorMessage+"错误代码：0506261129。连接服务器失败。\n";
            }

            return NewReceivableIncomeID;
        }

        /// <summary>
        /// Returns the server's answer, but any non-empty ErrorMessage afterwards forces false, so
        /// a "false" can mean either "ID free" or "check failed".
        /// </summary>
        public bool ReceivableIncomeIDExist(string IncomeID,ref string ErrorMessage)
        {
            bool Exist=false;
            try
            {
                ReceivableIncome.ServiceReceivableIncome service=new ReceivableIncome.ServiceReceivableIncome(); 
                string ServerSelected = service.Url;
                ClassData.SetUrl(ref ServerSelected, ServerAddress);
                service.Url = ServerSelected;
  
                Exist=service.ReceivableIncomeIDExist(UserInfoString,IncomeID,ref ErrorMessage);
                if(ErrorMessage!="")
                {
                    Exist=false;
                    ErrorMessage=ErrorMessage+"错误代码：0506261130。检查应收款收款单编号失败。\n";
                }
            }
            catch(Exception e)
            {
                Exist=false;
                ErrorMessage=ErrorMessage+e.Message;
                ErrorMessage=ErrorMessage+"错误代码：0506261131。连接服务器失败。\n";
            }

            return Exist;
        }
        //*********删除操作
        public bool Delete(string ReceivableIncomeID,ref string ErrorMessage)
        {
            // Delete looks up the cached row before calling the server, because the service needs
            // that row's buyer, amount and account in addition to the ID.
            bool Successful=false;
            bool Found=false;
            int SelectedRow=-1;
            int i=0;
            //**先找行
            for(i=0;i<RowCount;i++)
            {
                // Unlike Update, the ID match ignores case: "ab12" finds a row stored as "AB12".
                if(ReceivableIncomeListDS.Tables[0].Rows[i]["应收账款收款单编号"].ToString().ToUpper()==ReceivableIncomeID.ToUpper())
                {
                    SelectedRow=i;
                    Found=true;
                    break;
                }
            }
            if(Found)
            {
                ClassUserInfo userinfo=new ClassUserInfo(UserInfoString);
                try
                {
                    ReceivableIncome.ServiceReceivableIncome service=new ReceivableIncome.ServiceReceivableIncome(); 
                    string ServerSelected = service.Url;
                    ClassData.SetUrl(ref ServerSelected, ServerAddress);
                    service.Url = ServerSelected;

                    string BuyerName=ReceivableIncomeListDS.Tables[0].Rows[SelectedRow]["顾客"].ToString();
                    // The amount round-trips through ToString and decimal.Parse. A DBNull or
                    // unparsable value throws here, before the service is called, and ends up in
                    // the connection-failure message.
                    decimal Money=decimal.Parse(ReceivableIncomeListDS.Tables[0].Rows[SelectedRow]["收款金额"].ToString());
                    string Account=ReceivableIncomeListDS.Tables[0].Rows[SelectedRow]["收款账户名称"].ToString();

                    if(service.DeleteReceivableIncome(UserInfoString,ReceivableIncomeID,BuyerName,Money,Account,ref ErrorMessage))
                    {
                        //refresh datatable
                        ReceivableIncomeListDS.Tables[0].Rows.RemoveAt(SelectedRow);
                        // The row is removed at the index found before the call, which stays valid
                        // because nothing between the search and here changes the table.
                        RowCount=ReceivableIncomeListDS.Tables[0].Rows.Count;
                        Successful=true;
                    }
                    else
                    {
                        
                        ErrorMessage=ErrorMessage+"错误代码：0506271642。删除应收款收款单失败。\n";
                    }
                }
                catch(Exception e)
                {
                    ErrorMessage=ErrorMessage+e.Message;
                    ErrorMessage=ErrorMessage+"错误代码：0506271643。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage=ErrorMessage+"错误代码：0506271641。该应收款收款单不存在。\n";
            }
            return Successful;
        }

        /// <summary>
        /// Affects only later service calls; data already cached under the previous user string is
        /// kept and served from cache.
        /// </summary>
        public void SetUserInfoString(string UIS)
        {
            UserInfoString=UIS;
        }
        public void SetServerAddress(string SA)
        {
            ServerAddress=SA;
        }

        /// <summary>
        /// Fetches ledger rows for a date range into ReceivableIncomeBookDS, using the same
        /// Clear-then-Merge pattern as Load.
        /// </summary>
        public bool GetReceivableIncomeBook(DateTime BeginDate,DateTime EndDate,ref string ErrorMessage)
        {
            bool Successful=false;
            // Returns true without a call when the flag is set and both dates equal
            // ReceivableIncomeBookBeginDate and ReceivableIncomeBookEndDate as currently stored.
            if (ReceivableIncomeBookLoaded && ReceivableIncomeBookBeginDate==BeginDate && ReceivableIncomeBookEndDate==EndDate)
            {
                Successful = true;
            }
            else
            {
                try
                {
                    ReceivableIncome.ServiceReceivableIncome service = new ReceivableIncome.ServiceReceivableIncome();
                    string ServerSelected = service.Url;
                    ClassData.SetUrl(ref ServerSelected, ServerAddress);
                    service.Url = ServerSelected;
                    service.Credentials = System.Net.CredentialCache.DefaultCredentials;  	

                    ReceivableIncomeBookDS.Clear();
                    ReceivableIncomeBookDS.Merge(service.GetReceivableIncomeBook(UserInfoString,BeginDate,EndDate,ref ErrorMessage));
 
                    if (ErrorMessage == "")
                    {
                        ReceivableIncomeBookRowCount = ReceivableIncomeBookDS.Tables[0].Rows.Count;
                        ReceivableIncomeBookLoaded = true;
                        Successful = true;
                    }
                    else
                    {
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0607251640。装载应收账款明细账失败。\n";
                    }
                }
                catch(Exception e)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + e.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0607251641。装载应收账款明细账失败。\n";
                }
            }
            return Successful;

        }
        /// <summary>
        /// Builds ReceivableIncomeBookDSByFilter from the cached ledger rows of one buyer and
        /// blanks amounts that should show as empty. GetReceivableIncomeBook must have loaded a
        /// table first, or Tables[0] throws; this method has no catch.
        /// </summary>
        public void GetReceivableIncomeBookByFilter(string BuyerName)
        {
            DataRow[] FoundRows;
            // A null buyer is treated as empty, and single quotes are doubled so a name like
            // O'Neil becomes 'O''Neil' inside the DataTable.Select expression.
            string FilterString="顾客='"+(BuyerName ?? "").Replace("'","''")+"'";
            FoundRows = ReceivableIncomeBookDS.Tables[0].Select(FilterString);
            ReceivableIncomeBookDSByFilter.Clear();
            // Clone copies only the schema, so the filtered DataSet starts with no rows. It
            // replaces the object that the line above cleared.
            ReceivableIncomeBookDSByFilter=ReceivableIncomeBookDS.Clone();
            for(int i=0;i<FoundRows.Length;i++)
            {
                string BusinessTypeString=FoundRows[i]["业务分类"].ToString();
                // FoundRows are rows of ReceivableIncomeBookDS itself, so setting DBNull here also
                // changes the cached ledger. The initialization check comes first, so a type
                // containing both markers has both amounts blanked.
                if(BusinessTypeString.IndexOf("初始化")>=0)
                {
                    FoundRows[i]["应收金额"]=System.DBNull.Value;
                    FoundRows[i]["收款金额"]=System.DBNull.Value;
                }
                else if(BusinessTypeString.IndexOf("收")>=0)
                {
                    string temp=FoundRows[i]["应收金额"].ToString();
                    // IsNull is tested first so decimal.Parse never sees the empty string that
                    // ToString gives for DBNull.
                    if(!FoundRows[i].IsNull("应收金额") && decimal.Parse(temp)==0)
                    {
                        FoundRows[i]["应收金额"]=System.DBNull.Value;
                    }
                }
                else  
                {
                    if(!FoundRows[i].IsNull("收款金额") && decimal.Parse(FoundRows[i]["收款金额"].ToString())==0)
                    {
                        FoundRows[i]["收款金额"]=System.DBNull.Value;
                    }
                }
                ReceivableIncomeBookDSByFilter.Tables[0].ImportRow(FoundRows[i]);
            }
            if(ReceivableIncomeBookDSByFilter.Tables[0].Rows.Count>1)
            {
                // A leading row with serial number 0 is dropped when the second row's serial is
                // not 1. For example, serials 0,5,6 become 5,6, while 0,1,2 are all kept. With one
                // row or none, nothing is checked.
                if((int.Parse(ReceivableIncomeBookDSByFilter.Tables[0].Rows[1]["流水号"].ToString())!=1) && (int.Parse(ReceivableIncomeBookDSByFilter.Tables[0].Rows[0]["流水号"].ToString())==0))
                {
                    ReceivableIncomeBookDSByFilter.Tables[0].Rows.RemoveAt(0);
                }
            }
            // Counts the matched rows before the possible removal above, so it can be one more
            // than the rows in ReceivableIncomeBookDSByFilter.Tables[0].
            ReceivableIncomeBookRowCountByFilter=FoundRows.Length;
        }
        /// <summary>
        /// Fetches the balance list with no date range. After one successful load, later calls
        /// return true from the cache until BalanceListLoaded is cleared from outside.
        /// </summary>
        public bool GetReceivableIncomeBalanceList(ref string ErrorMessage)
        {
            bool Successful=false;
            if (BalanceListLoaded)
            {
                Successful = true;
            }
            else
            {
                try
                {
                    ReceivableIncome.ServiceReceivableIncome service = new ReceivableIncome.ServiceReceivableIncome();
                    string ServerSelected = service.Url;
                    ClassData.SetUrl(ref ServerSelected, ServerAddress);
                    service.Url = ServerSelected;
                    service.Credentials = System.Net.CredentialCache.DefaultCredentials;  	

                    ReceivableIncomeBalanceListDS.Clear();
                    ReceivableIncomeBalanceListDS.Merge(service.GetReceivableIncomeBalanceList(UserInfoString,ref ErrorMessage));
 
                    if (ErrorMessage == "")
                    {
                        ReceivableIncomeBalanceListRowCount = ReceivableIncomeBalanceListDS.Tables[0].Rows.Count;
                        BalanceListLoaded = true;
                        Successful = true;
                    }
                    else
                    {
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0607251700。装载应收账款余额列表失败。\n";
                    }
                }
                catch(Exception e)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + e.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0607251701。装载应收账款余额列表失败。\n";
                }
            }
            return Successful;

        }
       /// <summary>
       /// Asks the server for one bargainer's balance each time, with no caching. On an exception
       /// it returns 0, so callers must check ErrorMessage to tell a failure from a real zero
       /// balance.
       /// </summary>
       public decimal GetReceivableIncomeBalance(string BargainerName,ref string ErrorMessage)
        {
            decimal Balance=0;
            try
            {
                ReceivableIncome.ServiceReceivableIncome service = new ReceivableIncome.ServiceReceivableIncome();
                string ServerSelected = service.Url;
                ClassData.SetUrl(ref ServerSelected, ServerAddress);
                service.Url = ServerSelected;
                Balance=service.GetReceivableIncomeBalance(UserInfoString,BargainerName,ref ErrorMessage);
            }
            catch(Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
                ErrorMessage = ErrorMessage + "错误代码：0704140930。装载应收账款余额失败失败。\n";
            }
            return Balance;
        }
    }
}
