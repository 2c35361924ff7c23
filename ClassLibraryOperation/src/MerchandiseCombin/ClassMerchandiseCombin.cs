/*
 * Keeps a local list of combination orders (组合单) for one warehouse and date range, and sends each
 * create, update, delete and lookup to the ServiceMerchandiseCombin web service. Each method that
 * calls the server builds a new service proxy, points its Url at ServerAddress through
 * ClassData.SetUrl, and passes UserInfoString as the first argument. Load or LoadByArray fill
 * CombinListDS, and Delete, Add and Update then edit its first table to match the server, so one
 * of the loads must run before them. Failures append a message with an error code to the caller's
 * ErrorMessage and make the method return false or an empty ID.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.MerchandiseCombin
{
    public class ClassMerchandiseCombin
    {
        /// <summary>
        /// Read by every server-calling method when it builds its proxy, so a change made through
        /// SetServerAddress applies from the next call on.
        /// </summary>
        private String ServerAddress = "";
        /// <summary>
        /// Passed as the first argument of every service call; Add also parses it with
        /// ClassUserInfo to fill the 用户编号 column of new rows.
        /// </summary>
        private String UserInfoString = "";
        /// <summary>
        /// Loaded, StartDate, EndDate and LoadedWarehouse together decide whether Load can reuse the
        /// rows it already holds.
        /// </summary>
        public Boolean Loaded;
        /// <summary>
        /// Set only after a successful Load; together with StartDate and EndDate it is the cache
        /// key that Load compares against.
        /// </summary>
        private String LoadedWarehouse = "";
        public DateTime StartDate;
        public DateTime EndDate;
        /// <summary>
        /// Tables[0] holds the loaded orders; Delete, Add and Update index into it directly, so it
        /// must have been filled by a load before they run.
        /// </summary>
        public DataSet CombinListDS = new DataSet();
        /// <summary>
        /// Used as the loop bound by Delete and Update instead of Rows.Count, so it must be
        /// refreshed after every change to the table, as the load, Add and Delete methods do.
        /// </summary>
        public Int32 RowCount;

        /// <summary>
        /// 构造
        /// </summary> 
        public ClassMerchandiseCombin(ClassSystemParameter SystemParameter)
        {
            // The two values are read once here; later changes go through SetServerAddress and
            // SetUserInfoString.
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }
        /// <summary>
        /// 加载组合单基本信息
        /// </summary>
        public Boolean Load(String Warehouse, DateTime FromDate, DateTime BeforeDate, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            // A repeated call with the same warehouse and date range returns true straight from the
            // cached rows and makes no service call.
            if (Loaded && StartDate == FromDate && EndDate == BeforeDate && LoadedWarehouse == Warehouse)
            {
                ReturnValue = true;
            }
            else
            {
                try
                {
                    ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                    String url = TheServiceMerchandiseCombin.Url;
                    ClassData.SetUrl(ref url, ServerAddress);
                    TheServiceMerchandiseCombin.Url = url;
                    TheServiceMerchandiseCombin.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    // Clear keeps the table schema but drops the old rows, and RowCount is reset
                    // before the call, so after a failed fetch the cache is empty rather than
                    // holding rows from the previous range.
                    CombinListDS.Clear();
                    RowCount = 0;
                    // The returned DataSet is merged into CombinListDS; success is judged only by
                    // ErrorMessage being empty afterwards, so rows from a failed call may be
                    // merged while RowCount stays 0.
                    CombinListDS.Merge(TheServiceMerchandiseCombin.GetCombinList(UserInfoString, Warehouse, FromDate, BeforeDate, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        RowCount = CombinListDS.Tables[0].Rows.Count;
                        Loaded = true;
                        ReturnValue = true;
                        // The cache key is stored only on success, so any failure leaves Loaded
                        // false and forces the next Load to fetch again.
                        StartDate = FromDate;
                        EndDate = BeforeDate;
                        LoadedWarehouse = Warehouse;
                    }
                    else
                    {
                        // Messages are appended, not replaced, so text the caller already had
                        // stays in front of the new error code.
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0602032001。装载组合单基本信息失败。\n";
                    }
                }
                catch (Exception Error)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + Error.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0602032002。装载组合单基本信息失败。\n";
                }
            }


            return ReturnValue;
        }
        /// <summary>
        /// 组合商品
        /// </summary>
        public Boolean Combin(String Warehouse, String MerchandiseName, Single Amount, ref String ErrorMessage)
        {
            Boolean ReturnValue = true;
            return ReturnValue;
        }
        /// <summary>
        /// 删除组合单
        /// </summary>
        public Boolean Delete(String CombinID, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            Int32 TheRowID = -1;
            Boolean FindCombin = false;
            // Searches only the locally loaded rows and stops at the first match; an order that
            // exists on the server but not in the current list gets error 0602032007 and no server
            // call.
            for (Int32 i = 0; i < RowCount; i++)
            {
                if (CombinListDS.Tables[0].Rows[i]["组合单编号"].ToString() == CombinID)
                {
                    TheRowID = i;
                    FindCombin = true;
                    break;
                }
            }
            if (FindCombin)
            {
                ClassUserInfo TheClassUserInfo = new ClassUserInfo(UserInfoString);
                try
                {
                    ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                    String url = TheServiceMerchandiseCombin.Url;
                    ClassData.SetUrl(ref url, ServerAddress);
                    TheServiceMerchandiseCombin.Url = url;

                    if (TheServiceMerchandiseCombin.DeleteCombin(UserInfoString,CombinID, ref ErrorMessage))
                    {
                        // The local row is removed only after the server confirms the delete, and
                        // TheRowID is still valid because nothing changed the table between the
                        // search and here.
                        CombinListDS.Tables[0].Rows.RemoveAt(TheRowID);
                        RowCount = CombinListDS.Tables[0].Rows.Count;
                        ReturnValue = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0602032005。删除组合单失败。\n";
                    }
                }
                catch (Exception Error)
                {
                    ErrorMessage = ErrorMessage + Error.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0602032006。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0602032007。该组合单不存在。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 获得新组合单ID
        /// </summary>
        public String GetNewCombinID(ref String ErrorMessage)
        {
            String NewCombinID = "";

            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                // An empty returned ID is the failure signal here, not the state of ErrorMessage.
                NewCombinID = TheServiceMerchandiseCombin.NewCombinID(UserInfoString, ref ErrorMessage);
                if (NewCombinID == "")
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602032008。获得新组合单编号失败。\n";
                }
            }
            catch (Exception Error)
            {
                // Concatenating the exception object uses its ToString, so this appends the full
                // exception text, unlike the other methods, which append only Message.
                ErrorMessage = ErrorMessage + Error;
                ErrorMessage = ErrorMessage + "错误代码：0602032009。连接服务器失败。\n";
            }

            return NewCombinID;
        }
        /// <summary>
        /// 检查是否存在当前组合单ID
        /// </summary>
        public Boolean CombinIDExist(String CombinID, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                // A false result means either that the ID is absent or that the check failed;
                // callers tell these apart by whether ErrorMessage is non-empty.
                ReturnValue = TheServiceMerchandiseCombin.CombinIDExist(UserInfoString, CombinID, ref ErrorMessage);

                if (ErrorMessage != "")
                {
                    // Forces false whenever the service left any message, even if it also returned
                    // true.
                    ReturnValue = false;
                    ErrorMessage = ErrorMessage + "错误代码：0602032010。检查组合单编号失败。\n";
                }
            }
            catch (Exception Error)
            {
                ReturnValue = false;
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602032011。连接服务器失败。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 新增组合单  
        /// </summary>
        public Boolean Add(String CombinID, DateTime CombinDate, String Warehouse, String MerchandiseName, Decimal Amount, Decimal InPrice, String Staff, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            ClassUserInfo TheClassUserInfo = new ClassUserInfo(UserInfoString);

            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                // The server insert happens first; the local row is appended only when it
                // succeeds, whether or not the order falls in the currently loaded warehouse and
                // date range.
                if (TheServiceMerchandiseCombin.InsertCombinInfo(UserInfoString, CombinID, CombinDate, Warehouse, MerchandiseName, Amount, InPrice, Staff, ref ErrorMessage))
                {
                    DataRow NewRow;

                    // Requires Tables[0] to exist; if no load has created it, the exception goes
                    // to the catch below after the server insert has already been made.
                    NewRow = CombinListDS.Tables[0].NewRow();
                    // InPrice is sent to the server but not written to the local row.
                    NewRow["用户编号"] = TheClassUserInfo.UserID;
                    NewRow["组合单编号"] = CombinID;
                    NewRow["组合日期"] = CombinDate;
                    NewRow["仓库"] = Warehouse;
                    NewRow["商品名称"] = MerchandiseName;
                    NewRow["组合数量"] = Amount;
                    NewRow["经手人"] = Staff;
                    CombinListDS.Tables[0].Rows.Add(NewRow);
                    RowCount = CombinListDS.Tables[0].Rows.Count;

                    ReturnValue = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602032012。新增组合单失败。\n";
                }
            }
            catch (Exception Error)
            {
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602032013。连接服务器失败。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 更新组合单基本信息
        /// </summary>
        public Boolean Update(String CombinID, DateTime CombinDate, String Warehouse, String MerchandiseName, Decimal Amount, Decimal InPrice, String Staff, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            Boolean Finded = false;
            ClassUserInfo TheClassUserInfo = new ClassUserInfo(UserInfoString);

            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                if (TheServiceMerchandiseCombin.UpdateCombinBaseInfo(UserInfoString, CombinID, CombinDate, Warehouse, MerchandiseName, Amount, InPrice, Staff, ref ErrorMessage))
                {
                    // Runs only after the server update succeeds; if the order is not among the
                    // local rows, the method returns false with 0602032014 although the server
                    // already holds the new values.
                    for (int i = 0; i < RowCount; i++)
                    {
                        if (CombinListDS.Tables[0].Rows[i]["组合单编号"].ToString() == CombinID)
                        {
                            CombinListDS.Tables[0].Rows[i]["组合日期"] = CombinDate;
                            CombinListDS.Tables[0].Rows[i]["仓库"] = Warehouse;
                            CombinListDS.Tables[0].Rows[i]["商品名称"] = MerchandiseName;
                            CombinListDS.Tables[0].Rows[i]["组合数量"] = Amount;
                            CombinListDS.Tables[0].Rows[i]["经手人"] = Staff;
                            Finded = true;
                            break;
                        }
                    }
                    if (Finded)
                    {
                        ReturnValue = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0602032014。该组合单不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602032015。更新组合单失败。\n";
                }
            }
            catch (Exception Error)
            {
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602032016。连接服务器失败。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 获得最大可组合单数量
        /// </summary>
        public Boolean GetMaxCombinAmount(String Warehouse, String MerchandiseName, ref Decimal MaxCombinAmount, ref String ErrorMessage)
        {
            // Starts true and is cleared only on failure, unlike Load and Delete, which start
            // false.
            Boolean ReturnValue = true;

            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                // MaxCombinAmount is assigned before the error check, so it holds whatever the
                // service returned even when false is returned; if the call throws, the caller's
                // value is left unchanged.
                MaxCombinAmount = TheServiceMerchandiseCombin.GetMaxCombinAmount(UserInfoString, Warehouse, MerchandiseName, ref ErrorMessage);
                if (ErrorMessage != "")
                {
                    ReturnValue = false;
                    ErrorMessage = ErrorMessage + "错误代码：0602061105。检查组合数量失败。\n";
                }

            }
            catch (Exception Error)
            {
                ReturnValue = false;
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602061106。连接服务器失败。\n";
            }

            return ReturnValue;
        }
        /// <summary>
        /// 获得组合成本
        /// </summary>
        public Boolean GetCombinMerchandiseInPrice(String Warehouse, String MerchandiseName, ref Decimal InPrice, ref String ErrorMessage)
        {
            Boolean ReturnValue = true;

            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                // Same pattern as GetMaxCombinAmount: InPrice is written before the error check
                // and kept unchanged only if the call throws.
                InPrice = TheServiceMerchandiseCombin.GetCombinMerchandiseInPrice(UserInfoString, Warehouse, MerchandiseName, ref ErrorMessage);
                if (ErrorMessage != "")
                {
                    ReturnValue = false;
                    ErrorMessage = ErrorMessage + "错误代码：0602161450。检查组合成本失败。\n";
                }

            }
            catch (Exception Error)
            {
                ReturnValue = false;
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602161451。连接服务器失败。\n";
            }

            return ReturnValue;
        }
        /// <summary>
        /// 加载指定组合单基本信息
        /// </summary>
        public Boolean LoadByArray(ArrayList CombinList, ref String ErrorMessage)
        {
            Boolean ReturnValue = true;

            // Loaded is cleared so that a later Load with any key fetches again instead of
            // returning these hand-picked rows.
            CombinListDS.Clear();
            RowCount = 0;
            Loaded = false;
            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                TheServiceMerchandiseCombin.Credentials = System.Net.CredentialCache.DefaultCredentials;
                // Fetches one order per ID and merges them all into the same DataSet; an empty
                // list returns true with no rows and no service call.
                for (int i = 0; i < CombinList.Count; i++)
                {
                    String CombinID = CombinList[i].ToString();
                    // Each element is turned into its ID with ToString, so a null element throws
                    // and ends in the catch with code 0602221510.
                    CombinListDS.Merge(TheServiceMerchandiseCombin.GetCombin(UserInfoString, CombinID, ref ErrorMessage));
                    if (ErrorMessage == "")
                    {
                        // Updated after each successful merge, so it always counts the rows
                        // gathered so far.
                        RowCount = CombinListDS.Tables[0].Rows.Count;
                    }
                    else
                    {
                        ReturnValue = false;
                        ErrorMessage = ErrorMessage + "错误代码：0602221511。装载组合单基本信息失败。\n";
                        // Stops at the first failure, keeping the rows merged before it; for
                        // example, with three IDs where the second fails, only the first ID's rows
                        // remain.
                        break;
                    }
                }
            }
            catch (Exception Error)
            {
                ReturnValue = false;
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602221510。装载组合单基本信息失败。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 获得拆分所关联的组合单ID列表
        /// </summary>
        public Boolean GetCombinIDListBySplit(String SplitID, ref DataSet CombinDS, ref String ErrorMessage)
        {
            Boolean ReturnValue = false;
            try
            {
                ServiceMerchandiseCombin.ServiceMerchandiseCombin TheServiceMerchandiseCombin = new ServiceMerchandiseCombin.ServiceMerchandiseCombin();
                String url = TheServiceMerchandiseCombin.Url;
                ClassData.SetUrl(ref url, ServerAddress);
                TheServiceMerchandiseCombin.Url = url;
                TheServiceMerchandiseCombin.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // Clears and fills the caller's DataSet rather than CombinListDS, so CombinDS must
                // not be null; a null value throws and is reported through the catch.
                CombinDS.Clear();
                CombinDS.Merge(TheServiceMerchandiseCombin.GetCombinIDListBySplit(UserInfoString, SplitID, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    ReturnValue = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602221630。检查拆分单关联商品组合单基本信息失败。\n";
                }
            }
            catch (Exception Error)
            {
                // Clearing Loaded here makes the next Load fetch again even though CombinListDS
                // was not changed.
                Loaded = false;
                ErrorMessage = ErrorMessage + Error.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602221630。检查拆分单关联商品组合单基本信息失败。\n";
            }
            return ReturnValue;
        }
        /// <summary>
        /// 设置UserInfoString
        /// </summary>
        public void SetUserInfoString(String UIS)
        {
            // Takes effect on the next service call, because each call reads the field when it
            // runs.
            UserInfoString = UIS;
        }
        /// <summary>
        /// 设置ServerAddress
        /// </summary>
        public void SetServerAddress(String SA)
        {
            // Takes effect on the next service call, because each proxy reads ServerAddress when
            // its Url is set.
            ServerAddress = SA;
        }
    }
}
