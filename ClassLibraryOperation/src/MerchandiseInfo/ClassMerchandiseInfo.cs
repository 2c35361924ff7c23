/*
 * Keeps a cached merchandise list and category list, fetched from a web service or from a local
 * OleDb database, and serves lookups, keyword and category filters and edits against them. Every
 * remote call goes through a fresh proxy from Service(), passes the user-info string, and reports
 * through a ref ErrorMessage that collects the service's text plus a numbered code from this
 * class. Loads pass through SetMerchandiseList or SetCategoryList, which refill the cached
 * DataSets and set the loaded flags. Edits write to the server first, then either patch cached
 * rows or clear the flags and reload. Key decoding can open a chooser dialog that shares Found and
 * MerchandiseListSelectedRow with this object.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using ClassLibraryOperation.MerchandiseInfo;

namespace ClassLibraryOperation
{
    /********************
    * 类 名 称:         ClassMerchandiseInfo
    * 说    明:         商品基本信息和商品类别管理
    *********************/
    public class ClassMerchandiseInfo
    {
        /// <summary>
        /// Used only by Service() to point each new proxy at the configured host; set once by the
        /// constructor.
        /// </summary>
        private string ServerAddress = "";                      //主机地址
        /// <summary>
        /// Passed as the first argument of every service call, and parsed by CategoryListAdd to get
        /// the user id stored in new category rows.
        /// </summary>
        private string UserInfoString = "";                     //用户信息
        /// <summary>
        /// Display value of the last successful merchandise load; null until then. Add and Reload
        /// fall back to "是" while it is null.
        /// </summary>
        private string LoadedDisplay = null;                    //已装载的经营状态

        /// <summary>
        /// Master cache; lookups, decoding and filters all read Tables[0] of this set.
        /// </summary>
        public DataSet MerchandiseListDS = new DataSet();         //商品基本信息
        /// <summary>
        /// Rows here are copies, made by Copy on load and by ImportRow in the filters, so in-place
        /// edits to the master do not show here; only deletion removes from both sets.
        /// </summary>
        public DataSet MerchandiseListDSByFilter = new DataSet(); //按分类或关键字筛选的商品基本信息
        public DataSet CategoryListDS = new DataSet();            //商品类别（商品类别、类别编号、分类全称）
        /// <summary>
        /// Clearing either flag makes the next matching load call fetch again instead of returning
        /// the cache.
        /// </summary>
        public bool MerchandiseListLoaded;
        public bool CategoryListLoaded;
        public int MerchandiseListRowCountByFilter;
        public string merchandiseTreeRootNodeName = "商品分类";    //商品分类树的根节点名称
        public string ChoosedCategory = "";
        public string ChoosedMerchandiseName = "";
        public string ChoosedMerchandiseCode = "";
        /// <summary>
        /// Set by MerchandiseListAdd to the id the server returns for the new item.
        /// </summary>
        public string ChoosedMerchandiseID = "";
        /// <summary>
        /// Cleared right before the chooser dialog opens and read after it closes; null afterwards
        /// means no item was chosen.
        /// </summary>
        public DataRow MerchandiseListSelectedRow;                //多个商品编码相同时选择的商品

        /// <summary>
        /// Only copies connection settings; both lists stay empty until a load method runs.
        /// </summary>
        public ClassMerchandiseInfo(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        /// <summary>
        /// Both counts return 0 before a load, when the DataSet has no tables, instead of failing
        /// on Tables[0].
        /// </summary>
        public int MerchandiseListRowCount { get { return MerchandiseListDS.Tables.Count == 0 ? 0 : MerchandiseListDS.Tables[0].Rows.Count; } }
        public int CategoryListRowCount { get { return CategoryListDS.Tables.Count == 0 ? 0 : CategoryListDS.Tables[0].Rows.Count; } }

        /// <summary>
        /// A property cannot be passed by ref, so the proxy's default Url goes through a local copy
        /// for SetUrl to rewrite with ServerAddress and is then written back.
        /// </summary>
        private ServiceMerchandiseInfo Service()
        {
            ServiceMerchandiseInfo service = new ServiceMerchandiseInfo();
            string strtemp = service.Url;
            ClassLibraryCommon.ClassData.SetUrl(ref strtemp, ServerAddress);
            service.Url = strtemp;
            return service;
        }

        #region 商品基本信息

        //装载商品基本信息，Display 为“是”时只装载正在经营的商品
        public bool MerchandiseListLoad(string Display, ref string ErrorMessage)
        {
            // Cache hit only for the same Display: loading "是" and then asking for another value
            // refetches.
            if (MerchandiseListLoaded && LoadedDisplay == Display) return true;
            try
            {
                // The service can report failure through ErrorMessage without throwing;
                // SetMerchandiseList then rejects the result, so ErrorMessage must be empty on
                // entry or the load fails.
                DataSet ds = Service().GetMerchandiseList(UserInfoString, Display, ref ErrorMessage);
                return SetMerchandiseList(ds, Display, ref ErrorMessage);
            }
            catch (Exception e)
            {
                // Clearing the flag makes the next call retry the fetch.
                MerchandiseListLoaded = false;
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021001。连接服务器失败。\n";
                return false;
            }
        }

        //从本地数据库装载商品基本信息
        public bool MerchandiseListLoad(string Display, string LocalConnectionString, ref string ErrorMessage)
        {
            try
            {
                DataSet ds = new DataSet();
                // Unlike the remote overload there is no cache check; the table is always read and
                // filtered on 是否正在经营 equal to Display.
                OleDbDataAdapter adapter = new OleDbDataAdapter("SELECT * FROM 商品基本信息 WHERE 是否正在经营 = @Display", LocalConnectionString);
                adapter.SelectCommand.Parameters.AddWithValue("@Display", Display);
                adapter.Fill(ds);
                return SetMerchandiseList(ds, Display, ref ErrorMessage);
            }
            catch (Exception e)
            {
                MerchandiseListLoaded = false;
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021002。读取本地商品基本信息失败。\n";
                return false;
            }
        }

        /// <summary>
        /// Shared end step of both loaders. Any earlier error text or a result without tables fails
        /// the load; a null ds throws here, inside the callers' try, so it surfaces as their catch
        /// error.
        /// </summary>
        private bool SetMerchandiseList(DataSet ds, string Display, ref string ErrorMessage)
        {
            if (ErrorMessage != "" || ds.Tables.Count == 0)
            {
                MerchandiseListLoaded = false;
                ErrorMessage = ErrorMessage + "错误代码：0807021003。装载商品基本信息失败。\n";
                return false;
            }
            // Refills the existing DataSet object rather than replacing it, then resets the
            // filtered set to a full copy, dropping any earlier filter.
            MerchandiseListDS.Clear();
            MerchandiseListDS.Merge(ds);
            MerchandiseListDSByFilter = MerchandiseListDS.Copy();
            LoadedDisplay = Display;
            MerchandiseListLoaded = true;
            return true;
        }

        //装载已删除（停止经营）的商品
        public bool DeletedMerchandiseListLoad(ref DataSet DS, ref string ErrorMessage)
        {
            try
            {
                // Fills the caller's DataSet with items marked "否" and leaves the cache untouched;
                // success means the service left no error text.
                DS = Service().GetMerchandiseList(UserInfoString, "否", ref ErrorMessage);
                return ErrorMessage == "";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021004。连接服务器失败。\n";
                return false;
            }
        }

        /// <summary>
        /// Select() returns a snapshot array, so callers can remove rows while looping; before a
        /// load this is an empty array.
        /// </summary>
        private DataRow[] Rows { get { return MerchandiseListDS.Tables.Count == 0 ? new DataRow[0] : MerchandiseListDS.Tables[0].Select(); } }

        //按商品内码查找商品
        public DataRow GetMerchandiseInfo(string MerchandiseID)
        {
            // Linear scan comparing 商品内码 as text; returns the first match, or null when nothing
            // matches or nothing is loaded.
            foreach (DataRow row in Rows)
                if (row["商品内码"].ToString() == MerchandiseID) return row;
            return null;
        }

        public bool MerchandiseIDExist(string MerchandiseID)
        {
            return GetMerchandiseInfo(MerchandiseID) != null;
        }

        /// <summary>
        /// An unknown id reads as "", and Price turns that, or any text that does not parse, into
        /// 0, so a missing item looks like a zero price.
        /// </summary>
        private string Value(string MerchandiseID, string Column)
        {
            DataRow row = GetMerchandiseInfo(MerchandiseID);
            return row == null ? "" : row[Column].ToString();
        }

        private decimal Price(string MerchandiseID, string Column)
        {
            decimal d;
            // For example "12.50" gives 12.50m, while "" or "abc" gives 0.
            return decimal.TryParse(Value(MerchandiseID, Column), out d) ? d : 0;
        }

        //商品显示名称：编号 名称 规格 型号 尺码 颜色 品牌 厂商（空项省略）
        public string GetMerchandiseShowName(string MerchandiseID)
        {
            DataRow row = GetMerchandiseInfo(MerchandiseID);
            if (row == null) return "";
            return GetMerchandiseShowName(row["商品编号"].ToString(), row["商品名称"].ToString(), row["规格"].ToString(), row["型号"].ToString(),
                row["尺码"].ToString(), row["颜色"].ToString(), row["品牌"].ToString(), row["厂商"].ToString());
        }

        /// <summary>
        /// Trims each part and joins the non-blank ones with single spaces, e.g.
        /// ("A01","Tea","","500g","","","","") gives "A01 Tea 500g". A null argument throws on
        /// Trim.
        /// </summary>
        public string GetMerchandiseShowName(string Code, string Name, string Specification, string Model, string Size, string Color, string Band, string Vendor)
        {
            string returnValue = "";
            foreach (string s in new string[] { Code, Name, Specification, Model, Size, Color, Band, Vendor })
                if (s.Trim() != "") returnValue = returnValue == "" ? s.Trim() : returnValue + " " + s.Trim();
            return returnValue;
        }

        public string GetMerchandiseCategoryCode(string MerchandiseID)
        {
            return Value(MerchandiseID, "商品类别");
        }

        public string GetMerchandiseCategoryCode(string MerchandiseName, string MerchandiseCode)
        {
            string error = "";
            // Any error text from the id lookup is discarded; an unmatched pair yields an empty
            // id.
            return GetMerchandiseCategoryCode(GetMerchandiseID(MerchandiseName, MerchandiseCode, ref error));
        }

        public string GetMerchandiseUnit(string MerchandiseID)
        {
            return Value(MerchandiseID, "计量单位");
        }

        public decimal GetRefCost(string MerchandiseID)
        {
            return Price(MerchandiseID, "参考进价");
        }

        //零售价
        public decimal GetPrice(string MerchandiseID)
        {
            return Price(MerchandiseID, "零售价");
        }

        //参考进价和最低售价
        public void GetPrice(string MerchandiseID, ref decimal Cost, ref decimal LowestPrice)
        {
            // Two separate lookups, so the row is scanned for twice.
            Cost = Price(MerchandiseID, "参考进价");
            LowestPrice = Price(MerchandiseID, "最低售价");
        }

        //按商品名称和商品编号取得商品内码
        public string GetMerchandiseID(string MerchandiseName, string MerchandiseCode, ref string ErrorMessage)
        {
            // Both name and code must match after trimming, ignoring case; ErrorMessage is never
            // written and "" means no match.
            foreach (DataRow row in Rows)
                if (row["商品名称"].ToString().Trim().ToUpper() == MerchandiseName.Trim().ToUpper() && row["商品编号"].ToString().Trim().ToUpper() == MerchandiseCode.Trim().ToUpper())
                    return row["商品内码"].ToString();
            return "";
        }

        //按名称、显示名称、编号、店内码、助记码或简称查找商品；多个商品相符时由用户选择
        public DataRow MerchandiseListDecode(string Key)
        {
            return MerchandiseListDecode(Key, true);
        }

        /// <summary>
        /// Exact true accepts only whole-field matches; false also allows substring matches when no
        /// exact match exists.
        /// </summary>
        public DataRow MerchandiseListDecode(string Key, bool Exact)
        {
            bool tooMany = false;
            DataRow row = MerchandiseListDecode(Key, Exact, ref tooMany);
            // Several matches: the dialog gets this object and Found, and the chosen row is looked
            // up again by id so the caller receives the master row, not the copy in Found.
            if (tooMany)
            {
                MerchandiseListSelectedRow = null;
                new FormChooseMerchandiseInMultiCode(this, Found).ShowDialog();
                row = MerchandiseListSelectedRow == null ? null : GetMerchandiseInfo(MerchandiseListSelectedRow["商品内码"].ToString());
            }
            return row;
        }

        /// <summary>
        /// Scratch set with the master schema, refilled on each three-argument decode and handed to
        /// the chooser dialog.
        /// </summary>
        private DataSet Found;

        public DataRow MerchandiseListDecode(string Key, bool Exact, ref bool HaveTooManyAnswer)
        {
            // The flag is reset first, so an empty key or an empty cache returns null with the
            // flag false.
            HaveTooManyAnswer = false;
            string key = Key.Trim().ToUpper();
            if (key == "" || MerchandiseListDS.Tables.Count == 0) return null;
            // Clone copies schema only, so Found starts empty on each call.
            Found = MerchandiseListDS.Clone();
            // Exact pass first; the substring pass runs only when Exact is false and the first
            // pass found nothing. With key "TEA", an item named "Tea" wins alone, and "Green Tea"
            // and "Tea Cup" are considered only when no field equals "TEA".
            foreach (bool exact in Exact ? new bool[] { true } : new bool[] { true, false })
            {
                foreach (DataRow row in Rows)
                {
                    // The display name is rebuilt by looking the same row up again by its id.
                    string[] names = { row["商品名称"].ToString(), row["商品编号"].ToString(), row["店内码"].ToString(), row["助记码"].ToString(),
                        row["简称"].ToString(), GetMerchandiseShowName(row["商品内码"].ToString()) };
                    foreach (string name in names)
                        if (name.Trim() != "" && (exact ? name.Trim().ToUpper() == key : name.ToUpper().Contains(key)))
                        {
                            Found.Tables[0].ImportRow(row);
                            break;
                        }
                }
                if (Found.Tables[0].Rows.Count > 0) break;
            }
            if (Found.Tables[0].Rows.Count == 0) return null;
            // One match returns the master row; several return null with the flag set, leaving the
            // candidates in Found.
            HaveTooManyAnswer = Found.Tables[0].Rows.Count > 1;
            return HaveTooManyAnswer ? null : GetMerchandiseInfo(Found.Tables[0].Rows[0]["商品内码"].ToString());
        }

        //按关键字筛选
        public void GetMerchandiseListDSByFilter(string Display, string KeyWords)
        {
            // Schema-only clone, then each row is imported at most once, at its first matching
            // column. An empty KeyWords matches every row, since every string contains "".
            MerchandiseListDSByFilter = MerchandiseListDS.Clone();
            string key = KeyWords.Trim().ToUpper();
            foreach (DataRow row in Rows)
                foreach (string column in new string[] { "商品名称", "商品编号", "简称", "店内码", "助记码", "规格", "型号", "品牌", "厂商" })
                    if (row[column].ToString().ToUpper().Contains(key))
                    {
                        MerchandiseListDSByFilter.Tables[0].ImportRow(row);
                        break;
                    }
        }

        //按商品类别筛选（含子类别），CategoryCode 为 % 时为全部商品
        public void GetMerchandiseListDSByCategory(string Display, string CategoryCode)
        {
            DataSet ds = null;
            GetMerchandiseListDSByCategory(Display, CategoryCode, ref ds);
            // Replaces the filtered set with the category result.
            MerchandiseListDSByFilter = ds;
        }

        public void GetMerchandiseListDSByCategory(string Display, string CategoryCode, ref DataSet DS)
        {
            // With nothing loaded this yields a table-less DataSet and the loop has no rows.
            // Prefix matching means "01" also takes "0101" and "010203", the codes built beneath
            // it by GetNewCategoryCode.
            DS = MerchandiseListDS.Tables.Count == 0 ? new DataSet() : MerchandiseListDS.Clone();
            foreach (DataRow row in Rows)
                if (CategoryCode == "%" || row["商品类别"].ToString().StartsWith(CategoryCode))
                    DS.Tables[0].ImportRow(row);
        }

        //新增商品：NewRow 为 MerchandiseListDS 的新行，成功后 ChoosedMerchandiseID 为新商品内码
        public bool MerchandiseListAdd(DataRow NewRow, ref string ErrorMessage)
        {
            try
            {
                // Values are copied through ItemArray into a schema clone, so NewRow need not
                // belong to any table.
                DataSet ds = MerchandiseListDS.Clone();
                ds.Tables[0].Rows.Add(NewRow.ItemArray);
                string id = Service().InsertMerchandiseInfo(UserInfoString, ds, ref ErrorMessage);
                // Success needs both no error text and a non-empty id. The cache is then reloaded
                // from the server with the last Display instead of keeping NewRow.
                if (ErrorMessage == "" && id != "")
                {
                    ChoosedMerchandiseID = id;
                    MerchandiseListLoaded = false;
                    return MerchandiseListLoad(LoadedDisplay ?? "是", ref ErrorMessage);
                }
                ErrorMessage = ErrorMessage + "错误代码：0807021005。新增商品基本信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021006。连接服务器失败。\n";
            }
            return false;
        }

        //修改商品：Row 为带商品内码的行，只保存其中不为空值的列
        public bool MerchandiseListUpdate(DataRow Row, ref string ErrorMessage)
        {
            try
            {
                // Sends a one-row set built on Row's own table schema.
                DataSet ds = new DataSet();
                DataTable table = Row.Table.Clone();
                table.Rows.Add(Row.ItemArray);
                ds.Tables.Add(table);
                if (Service().UpdateMerchandiseInfo(UserInfoString, ds, ref ErrorMessage))
                {
                    // After the server succeeds, the cached row takes each non-DBNull value whose
                    // column it also has; an id that is not cached still returns true, and the
                    // filtered set is not changed.
                    DataRow row = GetMerchandiseInfo(Row["商品内码"].ToString());
                    if (row != null)
                        foreach (DataColumn column in Row.Table.Columns)
                            if (Row[column] != DBNull.Value && row.Table.Columns.Contains(column.ColumnName)) row[column.ColumnName] = Row[column];
                    return true;
                }
                ErrorMessage = ErrorMessage + "错误代码：0807021007。更新商品基本信息失败。\n";
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021008。连接服务器失败。\n";
            }
            return false;
        }

        /// <summary>
        /// Sends the value as text but stores the original object in the cache. A false result
        /// without an exception adds no code, leaving only the service's own error text.
        /// </summary>
        private bool UpdateField(string MerchandiseID, string Column, object Value, ref string ErrorMessage)
        {
            try
            {
                if (Service().UpdateMerchandiseField(UserInfoString, MerchandiseID, Column, Value.ToString(), ref ErrorMessage))
                {
                    DataRow row = GetMerchandiseInfo(MerchandiseID);
                    if (row != null) row[Column] = Value;
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021009。连接服务器失败。\n";
            }
            return false;
        }

        public bool UpdateRetailPrice(string MerchandiseID, decimal RetailPrice, ref string ErrorMessage)
        {
            return UpdateField(MerchandiseID, "零售价", RetailPrice, ref ErrorMessage);
        }

        //设置售价：零售价、最低售价、是否积分、积分单价
        public bool UpdateMerchandisePriceInfo(string MerchandiseID, decimal RetailPrice, decimal LowPrice, string IsValidIntegral, decimal IntegralPrice, ref string ErrorMessage)
        {
            // The && chain stops at the first failed field; fields saved before it stay changed on
            // the server and in the cache.
            return UpdateField(MerchandiseID, "零售价", RetailPrice, ref ErrorMessage) && UpdateField(MerchandiseID, "最低售价", LowPrice, ref ErrorMessage)
                && UpdateField(MerchandiseID, "是否积分", IsValidIntegral, ref ErrorMessage) && UpdateField(MerchandiseID, "积分单价", IntegralPrice, ref ErrorMessage);
        }

        public bool UpdatePresentState(string MerchandiseID, string State, ref string ErrorMessage)
        {
            return UpdateField(MerchandiseID, "是否为赠品", State, ref ErrorMessage);
        }

        public bool UpdatePresentRequireIntegral(string MerchandiseID, decimal RequireIntegral, ref string ErrorMessage)
        {
            return UpdateField(MerchandiseID, "抵扣积分", RequireIntegral, ref ErrorMessage);
        }

        //进货后更新缓存中的参考进价
        public void UpdateLocalMerchandiseREFPrice(string MerchandiseID, decimal REFPrice)
        {
            // Changes the cache only, with no server call; an unknown id does nothing.
            DataRow row = GetMerchandiseInfo(MerchandiseID);
            if (row != null) row["参考进价"] = REFPrice;
        }

        //把“编号\名称\编号\名称...”的商品移到商品类别
        public bool UpdateMerchandiseCategory(string MerchandiseNames, string CategoryCode, ref string ErrorMessage)
        {
            try
            {
                if (Service().UpdateMerchandiseCategory(UserInfoString, MerchandiseNames, CategoryCode, ref ErrorMessage))
                {
                    // Split on backslashes into (code, name) pairs: "A01\Tea\B02\Cup" gives
                    // Tea/A01 and Cup/B02. A trailing odd part is skipped by the i + 1 test.
                    string[] parts = MerchandiseNames.Split('\\');
                    for (int i = 0; i + 1 < parts.Length; i += 2)
                    {
                        DataRow row = GetMerchandiseInfo(GetMerchandiseID(parts[i + 1], parts[i], ref ErrorMessage));
                        if (row != null) row["商品类别"] = CategoryCode;
                    }
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021010。连接服务器失败。\n";
            }
            return false;
        }

        //库存不为零的商品不能删除
        public bool MerchandiseCanBeDeleted(string MerchandiseID, ref string ErrorMessage)
        {
            try
            {
                // Whether the item can be deleted is decided entirely by the service's answer.
                return Service().MerchandiseCanBeDeleted(UserInfoString, MerchandiseID, ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021021。连接服务器失败。\n";
                return false;
            }
        }

        public bool MerchandiseCanBeDeleted(string MerchandiseName, string MerchandiseCode, ref string ErrorMessage)
        {
            // An unmatched name and code pass an empty id to the service.
            return MerchandiseCanBeDeleted(GetMerchandiseID(MerchandiseName, MerchandiseCode, ref ErrorMessage), ref ErrorMessage);
        }

        //删除商品（停止经营，可用“查看已删除商品”恢复）
        public bool MerchandiseListDelete(string MerchandiseID, ref string ErrorMessage)
        {
            try
            {
                // On success the row leaves both the master and the filtered set; the filtered
                // loop iterates a Select() snapshot, so removing rows inside it is allowed.
                if (Service().DeleteMerchandise(UserInfoString, MerchandiseID, ref ErrorMessage))
                {
                    DataRow row = GetMerchandiseInfo(MerchandiseID);
                    if (row != null) MerchandiseListDS.Tables[0].Rows.Remove(row);
                    foreach (DataRow filtered in MerchandiseListDSByFilter.Tables.Count == 0 ? new DataRow[0] : MerchandiseListDSByFilter.Tables[0].Select())
                        if (filtered["商品内码"].ToString() == MerchandiseID) MerchandiseListDSByFilter.Tables[0].Rows.Remove(filtered);
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021011。连接服务器失败。\n";
            }
            return false;
        }

        public bool MerchandiseListDelete(string MerchandiseName, string MerchandiseCode, ref string ErrorMessage)
        {
            return MerchandiseListDelete(GetMerchandiseID(MerchandiseName, MerchandiseCode, ref ErrorMessage), ref ErrorMessage);
        }

        //恢复已删除的商品到商品类别
        public bool ActiveMerchandise(string MerchandiseID, string CategoryCode, ref string ErrorMessage)
        {
            try
            {
                if (Service().ActiveMerchandise(UserInfoString, MerchandiseID, CategoryCode, ref ErrorMessage))
                {
                    // Only clears the flag; the restored item appears after the next
                    // MerchandiseListLoad fetches again.
                    MerchandiseListLoaded = false;
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021012。连接服务器失败。\n";
            }
            return false;
        }

        #endregion

        #region 商品类别

        public bool CategoryListLoad(ref string ErrorMessage)
        {
            // Unlike the merchandise load there is no parameter to compare, so only a cleared flag
            // causes a refetch.
            if (CategoryListLoaded) return true;
            try
            {
                return SetCategoryList(Service().GetCategoryList(UserInfoString, ref ErrorMessage), ref ErrorMessage);
            }
            catch (Exception e)
            {
                CategoryListLoaded = false;
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021013。连接服务器失败。\n";
                return false;
            }
        }

        public bool CategoryListLoad(string LocalConnectionString, ref string ErrorMessage)
        {
            try
            {
                DataSet ds = new DataSet();
                // Always reads the local table, ordered by 类别编号, with no cache check.
                new OleDbDataAdapter("SELECT * FROM 商品类别 ORDER BY 类别编号", LocalConnectionString).Fill(ds);
                return SetCategoryList(ds, ref ErrorMessage);
            }
            catch (Exception e)
            {
                CategoryListLoaded = false;
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021014。读取本地商品类别失败。\n";
                return false;
            }
        }

        /// <summary>
        /// Same rule as SetMerchandiseList: earlier error text or a result without tables fails the
        /// load.
        /// </summary>
        private bool SetCategoryList(DataSet ds, ref string ErrorMessage)
        {
            if (ErrorMessage != "" || ds.Tables.Count == 0)
            {
                CategoryListLoaded = false;
                ErrorMessage = ErrorMessage + "错误代码：0807021015。装载商品类别失败。\n";
                return false;
            }
            CategoryListDS.Clear();
            CategoryListDS.Merge(ds);
            CategoryListLoaded = true;
            return true;
        }

        private DataRow Category(string CategoryCode)
        {
            // Exact text match on 类别编号, scanning rows by index; null when nothing matches or
            // nothing is loaded.
            for (int i = 0; i < CategoryListRowCount; i++)
                if (CategoryListDS.Tables[0].Rows[i]["类别编号"].ToString() == CategoryCode) return CategoryListDS.Tables[0].Rows[i];
            return null;
        }

        //分类全称，如“食品 - 饮料”
        public string GetCategoryFullName(string CategoryCode)
        {
            DataRow row = Category(CategoryCode);
            return row == null ? "" : row["分类全称"].ToString();
        }

        public bool CategoryNameExist(string CategoryName)
        {
            // Case-insensitive and trimmed, checked across all categories whatever their parent.
            for (int i = 0; i < CategoryListRowCount; i++)
                if (CategoryListDS.Tables[0].Rows[i]["商品类别"].ToString().Trim().ToUpper() == CategoryName.Trim().ToUpper()) return true;
            return false;
        }

        //下级分类的新编号：上级编号加两位序号，根节点下为 01、02……
        public string GetNewCategoryCode(string ParentCategoryCode)
        {
            // The root node name stands for an empty parent. Each candidate is the parent plus a
            // two-digit number, rejected if any existing code starts with it, descendants
            // included. With parent "01" and codes "0101", "010101", "0103", the result is "0102".
            // From 100 on the number has three digits.
            string parent = ParentCategoryCode == merchandiseTreeRootNodeName ? "" : ParentCategoryCode;
            for (int i = 1; ; i++)
            {
                string code = parent + i.ToString("D2");
                bool used = false;
                for (int j = 0; j < CategoryListRowCount; j++)
                    if (CategoryListDS.Tables[0].Rows[j]["类别编号"].ToString().StartsWith(code)) used = true;
                if (!used) return code;
            }
        }

        public bool CategoryListAdd(string CategoryName, string CategoryCode, string Memo, string FullName, ref string ErrorMessage)
        {
            try
            {
                if (Service().InsertCategory(UserInfoString, CategoryName, CategoryCode, Memo, FullName, ref ErrorMessage))
                {
                    // After the server accepts, a local row is appended from the same values plus
                    // the current user id, with no full reload.
                    DataRow row = CategoryListDS.Tables[0].NewRow();
                    row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(UserInfoString).UserID;
                    row["类别编号"] = CategoryCode;
                    row["商品类别"] = CategoryName;
                    row["分类全称"] = FullName;
                    row["说明"] = Memo;
                    CategoryListDS.Tables[0].Rows.Add(row);
                    return true;
                }
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021016。连接服务器失败。\n";
            }
            return false;
        }

        //服务器上改动分类后重新装载分类和商品
        private bool Reload(bool Result, ref string ErrorMessage)
        {
            // A failed server call passes false straight through. Otherwise both flags are cleared
            // and categories reload first; because of &&, merchandise does not reload if that
            // fails.
            if (!Result) return false;
            CategoryListLoaded = false;
            MerchandiseListLoaded = false;
            string display = LoadedDisplay ?? "是";
            return CategoryListLoad(ref ErrorMessage) && MerchandiseListLoad(display, ref ErrorMessage);
        }

        public bool RenameCategory(string CategoryCode, string NewCategoryName, ref string ErrorMessage)
        {
            try
            {
                // Rename, delete, move and combine all finish through Reload, so both cached lists
                // are refetched from the server.
                return Reload(Service().RenameCategory(UserInfoString, CategoryCode, NewCategoryName, ref ErrorMessage), ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021017。连接服务器失败。\n";
                return false;
            }
        }

        public bool DeleteCategory(string CategoryCode, ref string ErrorMessage)
        {
            try
            {
                return Reload(Service().DeleteCategory(UserInfoString, CategoryCode, ref ErrorMessage), ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021018。连接服务器失败。\n";
                return false;
            }
        }

        //移动分类到目标分类之下，NewCategoryCode 返回新的类别编号
        public bool MoveCategory(string SourceCategoryCode, string SourceCategoryFullName, string TargetCategoryCode, string TargetCategoryFullName,
            ref string NewCategoryCode, ref string ErrorMessage)
        {
            try
            {
                // The service fills NewCategoryCode before Reload runs.
                return Reload(Service().MoveCategory(UserInfoString, SourceCategoryCode, TargetCategoryCode, ref NewCategoryCode, ref ErrorMessage), ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021019。连接服务器失败。\n";
                return false;
            }
        }

        //把源分类合并到目标分类
        public bool CombinationCategory(string SourceCategoryCode, string SourceCategoryFullName, string TargetCategoryCode, string TargetCategoryFullName, ref string ErrorMessage)
        {
            try
            {
                return Reload(Service().CombinationCategory(UserInfoString, SourceCategoryCode, TargetCategoryCode, ref ErrorMessage), ref ErrorMessage);
            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message + "错误代码：0807021020。连接服务器失败。\n";
                return false;
            }
        }

        #endregion
    }
}
