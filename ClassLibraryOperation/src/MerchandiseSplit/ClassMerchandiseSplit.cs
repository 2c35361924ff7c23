/*
 * Keeps a client-side list of split orders in SplitListDS and forwards each change to the
 * ServiceMerchandiseSplit web service, changing the local rows only after the service reports
 * success. Load or LoadByArray fills the list. Delete and Update then look rows up by the 拆分单编号
 * column within the first RowCount rows, and Add builds its row from the loaded table, so one of
 * the loaders should run first. Each service call builds a fresh proxy aimed at ServerAddress and
 * passes UserInfoString. Errors are reported by appending coded text to the caller's ErrorMessage,
 * and several methods judge success by whether that string is still empty. The GetSplitIDList
 * methods fill a DataSet supplied by the caller and leave SplitListDS untouched.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using ClassLibraryCommon;
using ClassLibraryUserInfo;


namespace ClassLibraryOperation.MerchandiseSplit
{
    //ClassMerchandiseSplit 商品拆分单类
    public class ClassMerchandiseSplit
    {
        //属性
        private string ServerAddress = "";
        /// <summary>
        /// Sent as the first argument of every service call. Add also parses it with ClassUserInfo
        /// to fill the 用户编号 column of new rows.
        /// </summary>
        private string UserInfoString = "";
        /// <summary>
        /// Set only by a successful Load. LoadByArray fills the same DataSet and clears it.
        /// </summary>
        public bool Loaded;                            //装载狀态
        /// <summary>
        /// Warehouse of the last successful Load. Together with StartDate and EndDate it forms the
        /// key that Load compares before reusing the rows it already holds.
        /// </summary>
        private string LoadedWarehouse = "";
        /// <summary>
        /// The split rows live in Tables[0]. Load and LoadByArray replace its contents, while Add,
        /// Update and Delete edit it in place once the server call succeeds.
        /// </summary>
        public DataSet SplitListDS = new DataSet();    //所属拆分单的DataSet
        /// <summary>
        /// Public and written by a successful Load, so changing StartDate or EndDate from outside
        /// changes whether the next Load reuses the cached rows.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;
        /// <summary>
        /// Mirrors Tables[0].Rows.Count and is re-read after every change. Delete and Update only
        /// scan rows below this value, so it must be refreshed whenever rows are added or removed.
        /// </summary>
        public int RowCount;

        //方法
        public ClassMerchandiseSplit(ClassSystemParameter SystemParameter)
        {
            //初始化
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// FromDate and BeforeDate go to GetSplitList unchanged; this class does no filtering by
        /// date or warehouse itself.
        /// </summary>
        public bool Load(string Warehouse, DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            //装载所有拆分单的信息
            bool OK = false;

            // The warehouse and dates are compared here, so a repeat call with the same
            // warehouse and range returns the rows already held without asking the server.
            if ((Loaded) && (LoadedWarehouse == Warehouse) && (StartDate == FromDate) && (EndDate == BeforeDate))
            {
                OK = true;
            }
            else
            {
                try
                {
                    // A new proxy is built on every call, so a changed ServerAddress or
                    // UserInfoString takes effect on the next call.
                    ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                    string Url = SplitService.Url;
                    // ClassData.SetUrl rewrites the proxy's default URL using ServerAddress, and
                    // the result is assigned back because the URL is passed by ref.
                    ClassData.SetUrl(ref Url, ServerAddress);
                    SplitService.Url = Url;
                    // Sends the Windows credentials of the current process user with the request.
                    SplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    // Clear removes the rows but keeps the tables and their columns. Without it,
                    // rows from an earlier range would mix with the new ones, because Merge adds
                    // rather than replaces.
                    SplitListDS.Clear();
                    SplitListDS.Merge(SplitService.GetSplitList(UserInfoString, Warehouse, FromDate, BeforeDate, ref ErrorMessage));

                    // Success depends only on ErrorMessage being empty, so callers must pass an
                    // empty string. Any text already in it makes a good fetch count as a failure.
                    if (ErrorMessage == "")
                    {
                        // For example, if the service returns 5 rows, RowCount becomes 5 and
                        // Delete and Update will scan rows 0 to 4.
                        RowCount = SplitListDS.Tables[0].Rows.Count;

                        Loaded = true;
                        OK = true;
                        StartDate = FromDate;
                        EndDate = BeforeDate;
                        // The cache key is recorded only here, after a clean fetch.
                        LoadedWarehouse = Warehouse;
                    }
                    else
                    {
                        // Clearing Loaded makes the next call fetch again, even with the same
                        // warehouse and dates. SplitListDS may still hold whatever rows the merge
                        // brought in.
                        Loaded = false;
                        ErrorMessage = ErrorMessage + "错误代码：0503121437。装载拆分单基本信息失败。\n";
                    }
                }
                catch (System.Exception SplitException)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + SplitException.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0503121438。装载拆分单基本信息失败。\n";
                }
            }

            return OK;
        }

        public bool Split(string Warehouse, string MerchandiseName, float Amount, ref string ErrorMessage)
        {
            //商品拆分
            bool OK = true;

            return OK;
        }

        /// <summary>
        /// The split must already be among the loaded rows. An ID that exists on the server but
        /// lies outside the loaded range is reported missing without any server call.
        /// </summary>
        public bool Delete(string SplitID, ref string ErrorMessage)
        {
            //删除拆分单
            bool OK = false;

            //检查拆分单是否存在
            int RowIndex = -1;
            bool Find = false;
            // Before any load RowCount is 0, so the loop is skipped and every ID ends in the
            // not-found branch.
            for (int i = 0; i < RowCount; i++)
            {
                if (SplitListDS.Tables[0].Rows[i]["拆分单编号"].ToString() == SplitID)
                {
                    RowIndex = i;
                    Find = true;
                    break;
                }
            }

            if (Find)
            {
                new ClassUserInfo(UserInfoString);

                try
                {
                    ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                    string Url = SplitService.Url;
                    ClassData.SetUrl(ref Url, ServerAddress);
                    SplitService.Url = Url;

                    // The local row is removed only when DeleteSplit returns true. On false, the
                    // service's own text stays in ErrorMessage ahead of the appended code.
                    if (SplitService.DeleteSplit(UserInfoString, SplitID, ref ErrorMessage))
                    {
                        // RowIndex still points at the matched row because nothing changes the
                        // rows between the search and this call. RemoveAt drops the row from the
                        // collection, so Rows.Count falls by one.
                        SplitListDS.Tables[0].Rows.RemoveAt(RowIndex);
                        RowCount = SplitListDS.Tables[0].Rows.Count;

                        OK = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0601132143。删除拆分单失败。\n";
                    }
                }
                catch (System.Exception SplitException)
                {
                    ErrorMessage = ErrorMessage + SplitException.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0601132144。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0601132145。该拆分单不存在。\n";
            }

            return OK;
        }

        /// <summary>
        /// Returns the new ID from the server, or an empty string when the call fails or the server
        /// returns none. Either way ErrorMessage carries the reason.
        /// </summary>
        public string GetNewSplitID(ref string ErrorMessage)
        {
            //得到新的拆分单编号
            string SplitID = "";
            try
            {
                ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                string Url = SplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                SplitService.Url = Url;

                SplitID = SplitService.NewSplitID(UserInfoString, ref ErrorMessage);
                if (SplitID == "")
                {
                    ErrorMessage = ErrorMessage + "错误代码：0601141056。获得新拆分单编号失败。\n";
                }
            }
            catch (System.Exception MerchandiseSplitException)
            {
                // Appends the whole exception text, not only its Message as the other methods do.
                ErrorMessage = ErrorMessage + MerchandiseSplitException;
                ErrorMessage = ErrorMessage + "错误代码：0601141057。连接服务器失败。\n";
            }

            return SplitID;
        }

        /// <summary>
        /// Asks the server rather than searching SplitListDS, so it also sees splits that were
        /// never loaded.
        /// </summary>
        public bool SplitIDExist(string SplitID, ref string ErrorMessage)
        {
            //检查拆分单编号是否存在
            bool Find = false;
            try
            {
                ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                string Url = SplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                SplitService.Url = Url;

                Find = SplitService.SplitIDExist(UserInfoString, SplitID, ref ErrorMessage);
                // Any error text forces the answer to false, so true means the server found the ID
                // and reported no error.
                if (ErrorMessage != "")
                {
                    Find = false;
                    ErrorMessage = ErrorMessage + "错误代码：0601171459。检查拆分单编号失败。\n";
                }
            }
            catch (System.Exception SplitIDExistException)
            {
                Find = false;
                ErrorMessage = ErrorMessage + SplitIDExistException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0601171458。连接服务器失败。\n";
            }

            return Find;
        }

        /// <summary>
        /// Inserts on the server first, then adds the matching local row. The local step expects
        /// SplitListDS to already hold a table from Load or LoadByArray, because the new row takes
        /// its columns from that table.
        /// </summary>
        public bool Add(string SplitID, DateTime SplitDate, string Warehouse, string MerchandiseName, decimal Amount, string Staff, ref string ErrorMessage)
        {
            //新增
            bool OK = false;
            // Parsed before the server call so its UserID can fill the new row.
            ClassUserInfo CUI = new ClassUserInfo(UserInfoString);

            try
            {
                ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                string Url = SplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                SplitService.Url = Url;

                if (SplitService.InsertSplitInfo(UserInfoString, SplitID, SplitDate, Warehouse, MerchandiseName, Amount, Staff, ref ErrorMessage))
                {
                    // NewRow follows the loaded table's columns, so every column set below must
                    // exist in the result returned by the service.
                    DataRow NewRow = SplitListDS.Tables[0].NewRow();
                    NewRow["用户编号"] = CUI.UserID;
                    NewRow["拆分单编号"] = SplitID;
                    NewRow["拆分日期"] = SplitDate;
                    NewRow["仓库"] = Warehouse;
                    NewRow["商品名称"] = MerchandiseName;
                    NewRow["拆分数量"] = Amount;
                    NewRow["经手人"] = Staff;

                    SplitListDS.Tables[0].Rows.Add(NewRow);
                    // After Add, RowCount includes the new row, so Delete and Update can find it
                    // at once.
                    RowCount = SplitListDS.Tables[0].Rows.Count;
                    OK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0601171659。新增拆分单失败。\n";
                }
            }
            catch (System.Exception SplitException)
            {
                ErrorMessage = ErrorMessage + SplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0601171658。连接服务器失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Updates the server first, then the loaded row with the same 拆分单编号.
        /// </summary>
        public bool Update(string SplitID, DateTime SplitDate, string Warehouse, string MerchandiseName, decimal Amount, string Staff, ref string ErrorMessage)
        {
            //更新
            bool OK = false;
            bool Found = false;
            ClassUserInfo CUI = new ClassUserInfo(UserInfoString);

            try
            {
                ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                string Url = SplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                SplitService.Url = Url;

                if (SplitService.UpdateSplitBaseInfo(UserInfoString, SplitID, SplitDate, Warehouse, MerchandiseName, Amount, Staff, ref ErrorMessage))
                {
                    // If the server accepts the change but the ID is not among the first RowCount
                    // loaded rows, the method returns false with the not-found code. That false
                    // result does not mean the service call failed.
                    for (int i = 0; i < RowCount; i++)
                    {
                        if (SplitListDS.Tables[0].Rows[i]["拆分单编号"].ToString() == SplitID)
                        {
                            SplitListDS.Tables[0].Rows[i]["拆分日期"] = SplitDate;
                            SplitListDS.Tables[0].Rows[i]["仓库"] = Warehouse;
                            SplitListDS.Tables[0].Rows[i]["商品名称"] = MerchandiseName;
                            SplitListDS.Tables[0].Rows[i]["拆分数量"] = Amount;
                            SplitListDS.Tables[0].Rows[i]["经手人"] = Staff;

                            Found = true;
                            break;
                        }
                    }

                    if (Found)
                    {
                        OK = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0601181617。该拆分单不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0601181618。更新拆分单失败。\n";
                }
            }
            catch (System.Exception SplitException)
            {
                ErrorMessage = ErrorMessage + SplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0601181619。连接服务器失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Rebuilds SplitListDS from a list of split IDs by fetching each one. Loaded stays false
        /// afterwards, so a later Load always goes back to the server.
        /// </summary>
        public bool LoadByArray(ArrayList SplitList, ref string ErrorMessage)
        {
            //根据拆分单的ID集合来装载
            bool OK = true;
            // Reset before any call, so an empty or failing list leaves an empty set with RowCount
            // 0.
            SplitListDS.Clear();
            RowCount = 0;
            Loaded = false;

            try
            {
                ServiceMerchandiseSplit SplitService = new ServiceMerchandiseSplit();
                string Url = SplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                SplitService.Url = Url;
                SplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // With an empty list the loop never runs and the method returns true with no rows.
                for (int i = 0; i < SplitList.Count; i++)
                {
                    string SplitID = SplitList[i].ToString();

                    // Each fetched split is merged into the same DataSet, so rows add up. For
                    // example, two IDs that each return one row leave RowCount at 1 and then 2.
                    SplitListDS.Merge(SplitService.GetSplit(UserInfoString, SplitID, ref ErrorMessage));

                    if (ErrorMessage == "")
                    {
                        RowCount = SplitListDS.Tables[0].Rows.Count;
                    }
                    else
                    {
                        OK = false;
                        ErrorMessage = ErrorMessage + "错误代码：0602200910。装载拆分单基本信息失败。\n";
                        // Stops at the first failing ID. Rows merged from earlier IDs stay in
                        // SplitListDS and RowCount counts them, but the method returns false.
                        break;
                    }
                }
            }
            catch (System.Exception SplitException)
            {
                OK = false;
                ErrorMessage = ErrorMessage + SplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602200911。装载拆分单基本信息失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// This overload also passes Number and calls GetSplitIDListByStock on the service. The
        /// other overload calls GetSplitIDListByStockID instead.
        /// </summary>
        public bool GetSplitIDListByStock(string StockID, int Number, ref DataSet SplitDS, ref string ErrorMessage)
        {
            //根据进货单编号返回关联的拆分单编号
            bool OK = false;

            try
            {
                ServiceMerchandiseSplit MerchandiseSplitService = new ServiceMerchandiseSplit();
                string Url = MerchandiseSplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MerchandiseSplitService.Url = Url;
                MerchandiseSplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                // The caller's DataSet is cleared before merging. A null SplitDS throws here and
                // ends in the catch branch.
                SplitDS.Clear();

                SplitDS.Merge(MerchandiseSplitService.GetSplitIDListByStock(UserInfoString, StockID, Number, ref ErrorMessage));

                if (ErrorMessage == "")
                {
                    OK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602021726。检查进货单关联商品拆分单基本信息失败。\n";
                }
            }
            catch (System.Exception MerchandiseSplitException)
            {
                // An exception here also clears Loaded, so the next Load fetches again even with
                // the same key.
                Loaded = false;
                ErrorMessage = ErrorMessage + MerchandiseSplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602021728。检查进货单关联商品拆分单基本信息失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Uses the same two error codes as the overload above, so the code alone does not show
        /// which overload failed.
        /// </summary>
        public bool GetSplitIDListByStock(string StockID, ref DataSet SplitDS, ref string ErrorMessage)
        {
            //根据进货单编号返回关联的拆分单编号
            bool OK = false;

            try
            {
                ServiceMerchandiseSplit MerchandiseSplitService = new ServiceMerchandiseSplit();
                string Url = MerchandiseSplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MerchandiseSplitService.Url = Url;
                MerchandiseSplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                SplitDS.Clear();

                SplitDS.Merge(MerchandiseSplitService.GetSplitIDListByStockID(UserInfoString, StockID, ref ErrorMessage));

                if (ErrorMessage == "")
                {
                    OK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602021726。检查进货单关联商品拆分单基本信息失败。\n";
                }
            }
            catch (System.Exception MerchandiseSplitException)
            {
                Loaded = false;
                ErrorMessage = ErrorMessage + MerchandiseSplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602021728。检查进货单关联商品拆分单基本信息失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Same flow as the stock lookups, keyed by the combination ID. It fills the caller's
        /// SplitDS, not SplitListDS.
        /// </summary>
        public bool GetSplitIDListByCombin(string CombinID, ref DataSet SplitDS, ref string ErrorMessage)
        {
            //根据组合单编号返回关联的拆分单编号
            bool OK = false;

            try
            {
                ServiceMerchandiseSplit MerchandiseSplitService = new ServiceMerchandiseSplit();
                string Url = MerchandiseSplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MerchandiseSplitService.Url = Url;
                MerchandiseSplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                SplitDS.Clear();

                SplitDS.Merge(MerchandiseSplitService.GetSplitIDListByCombin(UserInfoString, CombinID, ref ErrorMessage));

                if (ErrorMessage == "")
                {
                    OK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0602212300。检查组合单关联商品拆分单基本信息失败。\n";
                }
            }
            catch (System.Exception MerchandiseSplitException)
            {
                Loaded = false;
                ErrorMessage = ErrorMessage + MerchandiseSplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0602212301。检查组合单关联商品拆分单基本信息失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Same flow again, keyed by warehouse name and merchandise ID.
        /// </summary>
        public bool GetSplitIDListByInitStorageBalance(string WarehouseName, string MerchandiseID, ref DataSet SplitDS, ref string ErrorMessage)
        {
            //根据商品库存初始表的部分columns返回关联的拆分单编号
            bool OK = false;

            try
            {
                ServiceMerchandiseSplit MerchandiseSplitService = new ServiceMerchandiseSplit();
                string Url = MerchandiseSplitService.Url;
                ClassData.SetUrl(ref Url, ServerAddress);
                MerchandiseSplitService.Url = Url;
                MerchandiseSplitService.Credentials = System.Net.CredentialCache.DefaultCredentials;

                SplitDS.Clear();

                SplitDS.Merge(MerchandiseSplitService.GetSplitIDListByInitStorageBalance(UserInfoString, WarehouseName, MerchandiseID, ref ErrorMessage));

                if (ErrorMessage == "")
                {
                    OK = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0604112330。检查商品库存初始化表关联商品拆分单基本信息失败。\n";
                }
            }
            catch (System.Exception MerchandiseSplitException)
            {
                Loaded = false;
                ErrorMessage = ErrorMessage + MerchandiseSplitException.Message;
                ErrorMessage = ErrorMessage + "错误代码：0604112331。检查商品库存初始化表关联商品拆分单基本信息失败。\n";
            }

            return OK;
        }

        /// <summary>
        /// Takes effect on the next service call. Loaded is not reset, so a Load with the same
        /// warehouse and dates still returns rows fetched under the old value.
        /// </summary>
        public void SetUserInfoString(string UIS)
        {
            UserInfoString = UIS;
        }
        /// <summary>
        /// Also leaves the cached rows in place. Only a Load with a different key, or after Loaded
        /// is cleared, fetches from the new server.
        /// </summary>
        public void SetServerAddress(string SA)
        {
            ServerAddress = SA;
        }

    }
}
