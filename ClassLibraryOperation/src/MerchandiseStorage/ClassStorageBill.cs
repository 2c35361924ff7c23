/*
 * Wraps a family of SOAP services for storage bills and keeps a client-side cache built on them.
 * ServiceStorageBill is a thin proxy whose endpoint is chosen by service name. ClassStorageBill
 * keeps a list DataSet with one row per bill and a parallel Detail ArrayList whose entry i belongs
 * to row i. ClassStorageBillDetail holds one bill's line rows. Each operation creates a fresh
 * proxy, calls the service and, on success, refreshes the cache: bill saves patch one list row,
 * while line saves and deletes reload the whole line list.
 */
using System;
using System.Collections;
using System.Data;
using System.Net;
using System.Web.Services;
using System.Web.Services.Protocols;
using ClassLibraryCommon;

namespace ClassLibraryOperation.MerchandiseStorage
{
    /// <summary>
    /// 库存单据Web服务代理：商品库存初始化、盘点、盈亏、调拨、变幻各单据的服务（Service 为服务名）
    /// </summary>
    [WebServiceBinding(Name = "ServiceStorageBillSoap", Namespace = "http://tempuri.org/")]
    public class ServiceStorageBill : SoapHttpClientProtocol
    {
        /// <summary>
        /// Builds the endpoint from the service name, passes it through ClassData.SetUrl with the
        /// configured server address, and sends requests with the current user's default
        /// credentials.
        /// </summary>
        public ServiceStorageBill(string Service, string ServerAddress)
        {
            string url = "http://localhost/SCBE00V2007Service/" + Service + ".asmx";
            ClassData.SetUrl(ref url, ServerAddress);
            Url = url;
            Credentials = CredentialCache.DefaultCredentials;
        }

        /// <summary>
        /// Invoke returns the SOAP return value at index 0, followed by the ref parameters in
        /// order. That is why each wrapper reads ErrorMessage from r[1], or from r[2] when PALID
        /// comes first.
        /// </summary>
        object[] Call(string Method, params object[] Args) { return Invoke(Method, Args); }

        [SoapDocumentMethod("http://tempuri.org/GetList")]
        public DataSet GetList(string UserInfoString, DateTime From, DateTime To, ref string ErrorMessage) { object[] r = Call("GetList", UserInfoString, From, To, ErrorMessage); ErrorMessage = (string)r[1]; return (DataSet)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/GetAllData")]
        public DataSet GetAllData(string UserInfoString, DateTime From, DateTime To, ref string ErrorMessage) { object[] r = Call("GetAllData", UserInfoString, From, To, ErrorMessage); ErrorMessage = (string)r[1]; return (DataSet)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/IDExist")]
        public bool IDExist(string UserInfoString, string BillID, ref string ErrorMessage) { object[] r = Call("IDExist", UserInfoString, BillID, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/NewID")]
        public string NewID(string UserInfoString, ref string ErrorMessage) { object[] r = Call("NewID", UserInfoString, ErrorMessage); ErrorMessage = (string)r[1]; return (string)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/Save")]
        public bool Save(string UserInfoString, string OldID, string[] Values, ref string ErrorMessage) { object[] r = Call("Save", UserInfoString, OldID, Values, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/Delete")]
        public bool Delete(string UserInfoString, string BillID, ref string ErrorMessage) { object[] r = Call("Delete", UserInfoString, BillID, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/GetDetail")]
        public DataSet GetDetail(string UserInfoString, string BillID, ref string ErrorMessage) { object[] r = Call("GetDetail", UserInfoString, BillID, ErrorMessage); ErrorMessage = (string)r[1]; return (DataSet)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/SaveDetail")]
        public bool SaveDetail(string UserInfoString, string BillID, string[] Values, ref string ErrorMessage) { object[] r = Call("SaveDetail", UserInfoString, BillID, Values, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/DeleteDetail")]
        public bool DeleteDetail(string UserInfoString, string BillID, string RowKey, ref string ErrorMessage) { object[] r = Call("DeleteDetail", UserInfoString, BillID, RowKey, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/LoadInitDetail")]
        public DataSet LoadInitDetail(string UserInfoString, string Warehouse, ref string ErrorMessage) { object[] r = Call("LoadInitDetail", UserInfoString, Warehouse, ErrorMessage); ErrorMessage = (string)r[1]; return (DataSet)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/AddFromCheckStorage")]
        public bool AddFromCheckStorage(string UserInfoString, string CheckStorageID, string[] MerchandiseIDs, ref string PALID, ref string ErrorMessage) { object[] r = Call("AddFromCheckStorage", UserInfoString, CheckStorageID, MerchandiseIDs, PALID, ErrorMessage); PALID = (string)r[1]; ErrorMessage = (string)r[2]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/ClearPALDetailFromCheckStorage")]
        public bool ClearPALDetailFromCheckStorage(string UserInfoString, string CheckStorageID, string MerchandiseID, string PALID, int SerialNumber, ref string ErrorMessage) { object[] r = Call("ClearPALDetailFromCheckStorage", UserInfoString, CheckStorageID, MerchandiseID, PALID, SerialNumber, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/UpdateAccountState")]
        public bool UpdateAccountState(string UserInfoString, string CheckStorageID, string State, ref string ErrorMessage) { object[] r = Call("UpdateAccountState", UserInfoString, CheckStorageID, State, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/UpdateDetailAccountState")]
        public bool UpdateDetailAccountState(string UserInfoString, string CheckStorageID, string MerchandiseID, string State, ref string ErrorMessage) { object[] r = Call("UpdateDetailAccountState", UserInfoString, CheckStorageID, MerchandiseID, State, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/GetModelList")]
        public DataSet GetModelList(string UserInfoString, ref string ErrorMessage) { object[] r = Call("GetModelList", UserInfoString, ErrorMessage); ErrorMessage = (string)r[1]; return (DataSet)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/AddModel")]
        public bool AddModel(string UserInfoString, string TransformID, string ModelName, string Memo, ref string ErrorMessage) { object[] r = Call("AddModel", UserInfoString, TransformID, ModelName, Memo, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/DeleteModel")]
        public bool DeleteModel(string UserInfoString, string ModelName, ref string ErrorMessage) { object[] r = Call("DeleteModel", UserInfoString, ModelName, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
        [SoapDocumentMethod("http://tempuri.org/ConvertWithModel")]
        public bool ConvertWithModel(string UserInfoString, string TransformID, string ModelName, string Warehouse, ref string ErrorMessage) { object[] r = Call("ConvertWithModel", UserInfoString, TransformID, ModelName, Warehouse, ErrorMessage); ErrorMessage = (string)r[1]; return (bool)r[0]; }
    }

    /// <summary>
    /// 库存单据操作类的共同部分：单据列表（每行一张单据）与同序的详细信息集合
    /// </summary>
    public class ClassStorageBill
    {
        /// <summary>
        /// Set by a successful Load and cleared by a failed one. Together with StartDate and
        /// EndDate it lets Load skip refetching a range it already holds.
        /// </summary>
        public bool Loaded;
        public int RowCount;
        public DataSet ListDS = new DataSet();
        /// <summary>
        /// Holds one ClassStorageBillDetail per list row, in the same order. Every insert or
        /// removal in ListDS must be mirrored here, or index lookups such as Detail[Find(id)] pick
        /// the wrong bill.
        /// </summary>
        public ArrayList Detail = new ArrayList();
        public DateTime StartDate, EndDate;
        /// <summary>
        /// IDColumn names the list column holding each bill's key; BillName is used only to build
        /// error texts.
        /// </summary>
        protected string ServerAddress = "", UserInfoString = "", Service = "", IDColumn = "", BillName = "";

        public ClassStorageBill(ClassSystemParameter SystemParameter, string Service, string IDColumn, string BillName)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
            this.Service = Service;
            this.IDColumn = IDColumn;
            this.BillName = BillName;
        }

        /// <summary>
        /// A new proxy is built for every call, so no connection state is kept between calls.
        /// </summary>
        protected ServiceStorageBill WS() { return new ServiceStorageBill(Service, ServerAddress); }

        /// <summary>
        /// Subclasses override this so that Detail holds their own detail type.
        /// </summary>
        protected virtual ClassStorageBillDetail NewDetail() { return new ClassStorageBillDetail(); }

        protected ClassStorageBillDetail MakeDetail(string ID)
        {
            ClassStorageBillDetail D = NewDetail();
            // Each detail gets the same service, server and user string, so its line calls reach
            // the same endpoint as the bill list.
            D.Init(Service, ServerAddress, UserInfoString, ID);
            return D;
        }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            // Cache hit: when the same range was already loaded successfully, the service is not
            // contacted.
            if (Loaded && StartDate == FromDate && EndDate == BeforeDate)
                return true;
            try
            {
                // Cleared before merging so that rows from an earlier range do not remain.
                ListDS.Clear();
                ListDS.Merge(WS().GetList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage));
                // Success is judged by the message the service hands back being empty, not by the
                // data returned.
                if (ErrorMessage == "")
                {
                    RowCount = ListDS.Tables[0].Rows.Count;
                    // Detail is rebuilt from scratch so its order matches the freshly loaded rows.
                    // Each entry receives its bill's key from IDColumn but has no lines loaded
                    // yet.
                    Detail.Clear();
                    foreach (DataRow Row in ListDS.Tables[0].Rows)
                        Detail.Add(MakeDetail(Row[IDColumn].ToString()));
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    Loaded = true;
                    return true;
                }
                ErrorMessage = ErrorMessage + "错误代码：0712130100。装载" + BillName + "基本信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0712130101。装载" + BillName + "基本信息失败。\n";
            }
            // Any failure leaves Loaded false, so the next Load refetches even for the same range.
            Loaded = false;
            return false;
        }

        /// <summary>
        /// Fills a DataSet supplied by the caller; the cached list and Detail are left untouched.
        /// </summary>
        public bool LoadAllData(DateTime FromDate, DateTime BeforeDate, ref DataSet DS, ref string ErrorMessage)
        {
            try
            {
                DS.Clear();
                DS.Merge(WS().GetAllData(UserInfoString, FromDate, BeforeDate, ref ErrorMessage));
                if (ErrorMessage == "")
                    return true;
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130102。装载" + BillName + "明细失败。\n";
            return false;
        }

        /// <summary>
        /// Returns an empty string on failure and appends an error, so callers should test for "".
        /// </summary>
        protected string NewID(ref string ErrorMessage)
        {
            string ID = "";
            try
            {
                ID = WS().NewID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            if (ID == "")
                ErrorMessage = ErrorMessage + "错误代码：0712130103。获得新" + BillName + "编号失败。\n";
            return ID;
        }

        /// <summary>
        /// Returns false both when the ID is absent and when the check itself failed; only
        /// ErrorMessage tells the two apart.
        /// </summary>
        protected bool IDExist(string ID, ref string ErrorMessage)
        {
            bool Exist = false;
            try
            {
                Exist = WS().IDExist(UserInfoString, ID, ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            if (ErrorMessage != "")
            {
                ErrorMessage = ErrorMessage + "错误代码：0712130104。检查" + BillName + "编号失败。\n";
                return false;
            }
            return Exist;
        }

        /// <summary>
        /// 保存单据基本信息（Values 按服务的列序，首项为编号），OldID 为空时新增；成功后更新列表行
        /// </summary>
        protected bool Save(string OldID, object[] Values, ref string ErrorMessage)
        {
            // Values are sent as strings. A DateTime becomes "yyyy-MM-dd HH:mm:ss" in 24-hour
            // form, for example 2:05 PM gives "14:05:00". Anything else goes through
            // Convert.ToString under the current culture.
            string[] S = new string[Values.Length];
            for (int i = 0; i < Values.Length; i++)
                S[i] = Values[i] is DateTime ? ((DateTime)Values[i]).ToString("yyyy-MM-dd HH:mm:ss") : Convert.ToString(Values[i]);
            try
            {
                if (WS().Save(UserInfoString, OldID, S, ref ErrorMessage))
                {
                    // After a successful save the full list is fetched again, but only the saved
                    // bill's row is copied from it; other cached rows keep their current values.
                    DataTable T = WS().GetList(UserInfoString, DateTime.MinValue, DateTime.MaxValue, ref ErrorMessage).Tables[0];
                    // If the list was never loaded, an empty table with the service's columns is
                    // added so the saved row has somewhere to go.
                    if (ListDS.Tables.Count == 0)
                        ListDS.Merge(T.Clone());
                    DataRow Row = null;
                    // A new bill is looked up by its own key S[0], and an update by the old key.
                    // For example, renaming "A1" to "A2" finds the row holding "A1". The lookup
                    // ignores case.
                    int i = Find(OldID == "" ? S[0] : OldID);
                    if (i >= 0)
                        Row = ListDS.Tables[0].Rows[i];
                    else
                    {
                        // A bill not yet in the cache gets a new row and a matching new detail,
                        // keeping Detail aligned with the rows.
                        Row = ListDS.Tables[0].NewRow();
                        ListDS.Tables[0].Rows.Add(Row);
                        Detail.Add(MakeDetail(S[0]));
                    }
                    // Single quotes in the key are doubled for the filter expression, so O'Neil is
                    // matched as 'O''Neil'. Only columns present in the cached table are copied.
                    foreach (DataRow R in T.Select(IDColumn + " = '" + S[0].Replace("'", "''") + "'"))
                        foreach (DataColumn C in T.Columns)
                            if (ListDS.Tables[0].Columns.Contains(C.ColumnName))
                                Row[C.ColumnName] = R[C];
                    // Marks the patched rows as unchanged so the cache holds no pending edits.
                    ListDS.AcceptChanges();
                    RowCount = ListDS.Tables[0].Rows.Count;
                    // When a bill's key changes, its existing detail is pointed at the new key so
                    // later line calls address the renamed bill.
                    if (OldID != "" && OldID != S[0] && i >= 0)
                        ((ClassStorageBillDetail)Detail[i]).BillID = S[0];
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130105。保存" + BillName + "失败。\n";
            return false;
        }

        /// <summary>
        /// Removes the row and the detail at the same index so the two collections stay aligned. A
        /// bill missing from the cache is still deleted on the server and reported as a success.
        /// </summary>
        public bool Delete(string ID, ref string ErrorMessage)
        {
            try
            {
                if (WS().Delete(UserInfoString, ID, ref ErrorMessage))
                {
                    int i = Find(ID);
                    if (i >= 0)
                    {
                        ListDS.Tables[0].Rows.RemoveAt(i);
                        Detail.RemoveAt(i);
                        ListDS.AcceptChanges();
                    }
                    // Covers a list that was never loaded and therefore has no table.
                    RowCount = ListDS.Tables.Count == 0 ? 0 : ListDS.Tables[0].Rows.Count;
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130106。删除" + BillName + "失败。\n";
            return false;
        }

        /// <summary>
        /// Compares IDColumn to ID ignoring case but not surrounding spaces. Returns the first
        /// matching index, or -1 when nothing matches or the list has no table.
        /// </summary>
        protected int Find(string ID)
        {
            if (ListDS.Tables.Count > 0)
                for (int i = 0; i < ListDS.Tables[0].Rows.Count; i++)
                    if (ListDS.Tables[0].Rows[i][IDColumn].ToString().ToUpper() == ID.ToUpper())
                        return i;
            return -1;
        }
    }

    /// <summary>
    /// 一张库存单据的详细信息：ListDS 每行一个商品，增删后重新装载
    /// </summary>
    public class ClassStorageBillDetail
    {
        /// <summary>
        /// Set only by this detail's own Load; details created by the bill list start unloaded.
        /// </summary>
        public bool Loaded;
        public int RowCount;
        public DataSet ListDS = new DataSet();
        public string BillID = "";
        protected string Service = "", ServerAddress = "", UserInfoString = "";

        public void Init(string Service, string ServerAddress, string UserInfoString, string BillID)
        {
            this.Service = Service;
            this.ServerAddress = ServerAddress;
            this.UserInfoString = UserInfoString;
            this.BillID = BillID;
        }

        protected ServiceStorageBill WS() { return new ServiceStorageBill(Service, ServerAddress); }

        public bool Load(ref string ErrorMessage)
        {
            try
            {
                ListDS.Clear();
                // Replaces the cached lines with the service's current copy for BillID.
                ListDS.Merge(WS().GetDetail(UserInfoString, BillID, ref ErrorMessage));
                if (ErrorMessage == "")
                {
                    RowCount = ListDS.Tables[0].Rows.Count;
                    Loaded = true;
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130110。装载单据详细信息失败。\n";
            Loaded = false;
            return false;
        }

        protected bool Save(ref string ErrorMessage, params object[] Values)
        {
            // Values are converted with the invariant culture, so 12.5m is always sent as "12.5".
            // Their order must match the column order the service expects.
            string[] S = Array.ConvertAll(Values, v => Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture));
            try
            {
                // After a successful save the whole line list is reloaded, so RowCount and row
                // order come from the service. The method returns the reload's result.
                if (WS().SaveDetail(UserInfoString, BillID, S, ref ErrorMessage))
                    return Load(ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130111。保存单据详细信息失败。\n";
            return false;
        }

        protected bool Remove(string Key, ref string ErrorMessage)
        {
            try
            {
                // The key format is chosen by subclasses and passed to the service unchanged.
                if (WS().DeleteDetail(UserInfoString, BillID, Key, ref ErrorMessage))
                    return Load(ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
            }
            ErrorMessage = ErrorMessage + "错误代码：0712130112。删除单据详细信息失败。\n";
            return false;
        }

        /// <summary>
        /// 指定列的值为 Value 的行号，没有时为 -1
        /// </summary>
        public int RowOf(string Column, string Value)
        {
            // Unlike Find, this trims both sides before comparing, so " a1 " matches "A1".
            if (ListDS.Tables.Count > 0)
                for (int i = 0; i < ListDS.Tables[0].Rows.Count; i++)
                    if (ListDS.Tables[0].Rows[i][Column].ToString().Trim().ToUpper() == Value.Trim().ToUpper())
                        return i;
            return -1;
        }

        /// <summary>
        /// 新的单内序号：最大序号加一
        /// </summary>
        public int NewNumber()
        {
            // For example, rows numbered 1, 3 and 2 give 4, and an empty or unloaded list gives 1.
            // Every row must have a numeric 单内序号 for Convert.ToInt32 to accept it.
            int Max = 0;
            if (ListDS.Tables.Count > 0)
                foreach (DataRow R in ListDS.Tables[0].Rows)
                    Max = Math.Max(Max, Convert.ToInt32(R["单内序号"]));
            return Max + 1;
        }

        public decimal Total(string Column, string Filter)
        {
            decimal T = 0;
            // Filter uses DataTable.Select syntax, and null cells count as zero. For example, 10,
            // DBNull and 5.5 sum to 15.5.
            if (ListDS.Tables.Count > 0)
                foreach (DataRow R in ListDS.Tables[0].Select(Filter))
                    T += R[Column] is DBNull ? 0 : Convert.ToDecimal(R[Column]);
            return T;
        }
    }
}
