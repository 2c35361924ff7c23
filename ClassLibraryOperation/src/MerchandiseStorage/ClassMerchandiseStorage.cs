/*
 * Wraps a merchandise storage web service for client code. Each query builds a fresh service
 * proxy, points it at the configured server address, calls one service method with the stored user
 * info string, and merges the result into a DataSet. Failures come back two ways: the service
 * fills the ref error message, and any exception is caught and added to it, with a separate error
 * code at each call site. One warehouse's balance list is cached in
 * MerchandiseStorageBalanceListDS, keyed by LoadedWarehouse and MerchandiseStorageListLoaded. That
 * cache is shared by the paged list loader and GetMerchandiseStorageBalance. Category and keyword
 * filters run locally over it with DataTable.Select and copy the matching rows into
 * MerchandiseStorageBalanceListDSByFilter.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.WebServiceMerchandiseStorage;
using ClassLibraryUserInfo;


namespace ClassLibraryOperation.MerchandiseStorage
{
	/// <summary>
	/// 商品库存类
	/// 2005/08/14
	/// </summary>
	public class ClassMerchandiseStorage
	{
		/// <summary>
		/// The constructor copies both values from the system parameter, and SetServerAddress and
		/// SetUserInfoString can replace them later; every service call reads the current values.
		/// </summary>
		private string ServerAddress = "";
		private string UserInfoString = "";

		/// <summary>
		/// Names the warehouse whose balance list is held in MerchandiseStorageBalanceListDS. It is
		/// meaningful only while MerchandiseStorageListLoaded is true; that flag is cleared before
		/// each reload and set again only after a reload that returns no error message.
		/// </summary>
		public string LoadedWarehouse = "";
		public bool MerchandiseStorageListLoaded = false;	
		/// <summary>
		/// Load sets RowCount from the storage list, and the balance list reloads set it from the
		/// cached balance table, so it reflects whichever of those ran last. RowCountByFilter holds
		/// the match count of the last category or keyword filter.
		/// </summary>
		public int RowCount = 0;
		public int RowCountByFilter = 0;

		/// <summary>
		/// Load fills MerchandiseStorageListDS, and MerchandiseStorageBalanceListDS is the
		/// per-warehouse balance cache. Every filter run replaces the ByFilter set with a new
		/// object, so callers should read that field again after filtering rather than keep an
		/// earlier reference.
		/// </summary>
		public System.Data.DataSet MerchandiseStorageListDS = new System.Data.DataSet();
		public System.Data.DataSet MerchandiseStorageBalanceListDS = new System.Data.DataSet();
		public System.Data.DataSet MerchandiseStorageBalanceListDSByFilter = new System.Data.DataSet();

		public int CurrentRow=-1;
		public int LastRow = -1;

		//类初始化
		public ClassMerchandiseStorage(ClassSystemParameter SystemParameter)
		{
			this.ServerAddress = SystemParameter.ServerAddress;
			this.UserInfoString = SystemParameter.UserInfoString;
		}

		/// <summary>
		/// Doubles each single quote so the value can sit inside a quoted literal in a
		/// DataTable.Select expression; for example Tom's becomes Tom''s. A null value becomes an
		/// empty literal, and all other characters, LIKE wildcards included, pass through
		/// unchanged.
		/// </summary>
		private static string EscapeFilterValue(string value)
		{
			return value == null ? "" : value.Replace("'", "''");
		}

		//GetMerchandiseStorage
		public bool Load(string warehouse, string merchandiseID, DateTime dateFrom, DateTime dateTo, ref string errorMessage)
		{
			bool returnBool = false;

			try
			{
				// Each call builds its own proxy. SetUrl rewrites the proxy's default URL using
				// ServerAddress, and the current Windows credentials are attached before the
				// request is sent.
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				MerchandiseStorageListDS.Clear();

				// The set is cleared before Merge so rows from an earlier query do not mix with
				// the new ones. The service reports failure by filling errorMessage, so the
				// message must be empty when passed in; any earlier text makes this call report
				// failure even if the service succeeded.
				MerchandiseStorageListDS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorage(this.UserInfoString,warehouse, merchandiseID, dateFrom, dateTo,ref errorMessage));
				if(errorMessage=="")
				{
					// Assumes the returned data holds at least one table; RowCount counts the rows
					// of the first table only.
					this.RowCount=MerchandiseStorageListDS.Tables[0].Rows.Count;
					returnBool = true;
				}
				else
				{
					// Keeps the service's own message and appends an error code with a fixed
					// description. The catch below does the same after the exception text but uses
					// a different code, so the two failure paths can be told apart.
					errorMessage = errorMessage + "错误代码：0507181538。装载商品库存明细账失败。\n";
				}
			}
			catch(Exception e)
			{
				errorMessage = errorMessage + e.Message;
				errorMessage = errorMessage + "错误代码：0507181539。装载商品库存明细账失败。\n";
			}
			return returnBool;
		}

		/// <summary>
		/// Follows the same flow as Load, but fetches every merchandise of the warehouse for the
		/// date range and writes into the caller's DataSet instead of a field. The caller's set is
		/// cleared before the call even if the call then fails, and RowCount is not updated.
		/// </summary>
		public bool LoadAllData(string Warehouse, DateTime DateFrom, DateTime DateTo, ref System.Data.DataSet DS, ref string ErrorMessage)
		{
			bool returnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.GetAllMerchandiseStorage(this.UserInfoString,Warehouse, DateFrom, DateTo,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					returnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0608160100。装载商品库存明细账失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0608160101。装载商品库存明细账失败。\n";
			}
			return returnBool;
		}

		//支持分页的载入函数
		//设置Type，当Type=C时，按照类别搜索，Type=K时，按照关键字搜索
		public bool GetMerchandiseStorageBalanceList(string Warehouse, string Type, string KeyWord, ref string ErrorMessage)
		{
			bool returnBool = false;
			// Uses the cached balance list only when it belongs to the requested warehouse and
			// Type is C or K. A different warehouse, no loaded cache, or any other Type value
			// falls through to a reload. For example, after warehouse A is loaded, a call for A
			// with Type K and KeyWord ab only refilters locally, while a call for B fetches B's
			// list and replaces the cache.
			if((Warehouse==this.LoadedWarehouse)&&MerchandiseStorageListLoaded&&(Type=="C"))
			{
				//满足条件，进行筛选之后输出
				GetMerchandiseStorageBalanceListDSByCategory(KeyWord);
				returnBool = true;
			}
			else if((Warehouse==this.LoadedWarehouse)&&MerchandiseStorageListLoaded&&(Type=="K"))
			{
				//满足条件，进行筛选之后输出
				GetMerchandiseStorageBalanceListDSByKeyWord(KeyWord);
				returnBool = true;
			}
			else
			{
				//不满足条件，进行重新加载
				try
				{
					WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
					string url = webServiceMerchandiseStorage.Url;
					ClassData.SetUrl(ref url,this.ServerAddress);
					webServiceMerchandiseStorage.Url = url;
					webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

					// refresh goods table
					MerchandiseStorageBalanceListDS.Clear();
					// The loaded flag is cleared before the merge. A reload that fails or throws
					// therefore leaves the cache marked unusable, and the next call retries the
					// service instead of filtering stale or empty data.
					MerchandiseStorageListLoaded = false;

					MerchandiseStorageBalanceListDS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorageBalanceList(this.UserInfoString,Warehouse, ref ErrorMessage));
					if(ErrorMessage=="")
					{
						this.LoadedWarehouse = Warehouse;
						MerchandiseStorageListLoaded = true;
						returnBool = true;
						this.RowCount=MerchandiseStorageBalanceListDS.Tables[0].Rows.Count;
						// After a reload the filter still has to run so the ByFilter set matches
						// the new data. Here any Type other than C is treated as a keyword search.
						if(Type == "C")
						{
							//重新加载之后，先要再执行一次过滤程序
							GetMerchandiseStorageBalanceListDSByCategory(KeyWord);
						}
						else
						{
							GetMerchandiseStorageBalanceListDSByKeyWord(KeyWord);
						}
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0508081328。装载商品库存信息失败。\n";
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e.Message;
					ErrorMessage = ErrorMessage + "错误代码：0508081329。装载商品库存信息失败。\n";
				}
			}
			return returnBool;
		}

		public void GetMerchandiseStorageBalanceListDSByCategory(string Category)
		{
			//用Select方法筛选记录
			System.Data.DataRow[] tmpDataRowArray;
			string tmpString = "";
			// With no wildcard in the category, the LIKE acts as an exact match: Category Drinks
			// gives 商品类别 LIKE 'Drinks'. The cache must be loaded first, because a DataSet that has
			// never been merged has no Tables[0].
			tmpString = "商品类别 LIKE '" + EscapeFilterValue(Category) + "'";
			tmpDataRowArray = MerchandiseStorageBalanceListDS.Tables[0].Select(tmpString);
			
			//因为使用了筛选功能所以Merge方法无法使用,只好使用手动导入的方法将所有记录导入新的Ds
			MerchandiseStorageBalanceListDSByFilter.Clear();
			// Clone copies the schema of every table but no rows, giving a new empty set whose
			// first table accepts the imports. The Clear above only empties the previous object,
			// which this assignment then replaces.
			MerchandiseStorageBalanceListDSByFilter = MerchandiseStorageBalanceListDS.Clone();
			for(int i=0; i<tmpDataRowArray.Length; i++)
			{
				// ImportRow copies each selected row with its values and row state, because a row
				// owned by the cached table cannot be added to another table directly.
				MerchandiseStorageBalanceListDSByFilter.Tables[0].ImportRow(tmpDataRowArray[i]);
			}
			RowCountByFilter = tmpDataRowArray.Length;
		}

		public void GetMerchandiseStorageBalanceListDSByKeyWord(string KeyWord)
		{
			//用Select方法筛选记录
			System.Data.DataRow[] tmpDataRowArray;
			string tmpString = "";
			string safeKeyWord = EscapeFilterValue(KeyWord);
			// Wraps the keyword in % on both sides and joins seven columns with OR, so a row
			// matches when any of those columns contains the text. For example, KeyWord ab gives
			// 商品名称 LIKE '%ab%' OR 商品类别 LIKE '%ab%' and so on through 助记码.
			tmpString = "商品名称 LIKE '%"+safeKeyWord+"%' OR "+
				"商品类别 LIKE '%"+safeKeyWord+"%' OR "+
				"计量单位 LIKE '%"+safeKeyWord+"%' OR "+
				"商品编号 LIKE '%"+safeKeyWord+"%' OR "+
				"条形码 LIKE '%"+safeKeyWord+"%' OR "+
				"店内码 LIKE '%"+safeKeyWord+"%' OR "+
				"助记码 LIKE '%"+safeKeyWord+"%'";
			tmpDataRowArray = MerchandiseStorageBalanceListDS.Tables[0].Select(tmpString);
			
			//因为使用了筛选功能所以Merge方法无法使用,只好使用手动导入的方法将所有记录导入新的Ds
			MerchandiseStorageBalanceListDSByFilter.Clear();
			MerchandiseStorageBalanceListDSByFilter = MerchandiseStorageBalanceListDS.Clone();
			for(int i=0; i<tmpDataRowArray.Length; i++)
			{
				MerchandiseStorageBalanceListDSByFilter.Tables[0].ImportRow(tmpDataRowArray[i]);
			}
			RowCountByFilter = tmpDataRowArray.Length;
		}

		public void ShowMerchandiseStorageBalanceDetail(string Warehouse, string merchandiseID, string merchandiseName)
		{
			// Opens a modal detail form and passes this instance so the form can call back into
			// it; the call blocks until the form closes.
			FormMerchandiseStorageBalanceDetail MSBDetail = new FormMerchandiseStorageBalanceDetail(this,Warehouse, merchandiseID, merchandiseName);
			MSBDetail.ShowDialog();
		}

		/// <summary>
		/// Fetches the detail rows of one merchandise in a warehouse into the caller's DataSet,
		/// which is cleared first. Success requires the returned message to be empty.
		/// </summary>
		public bool GetMerchandiseStorageDetailList(String Warehouse, String merchandiseID, ref System.Data.DataSet DS, ref string ErrorMessage)
		{
			bool ReturnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorageBalanceDetailList(this.UserInfoString,Warehouse, merchandiseID,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					ReturnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0508091438。装载商品库存详细信息失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0508091439。装载商品库存详细信息失败。\n";
			}
			return ReturnBool;
		}

		/// <summary>
		/// Fetches the stock book of one merchandise between BeginDate and EndDate; the service
		/// receives the merchandise name, not an ID. The clear, merge and message check match the
		/// other loaders.
		/// </summary>
		public bool GetMerchandiseStorageBook(string Warehouse, string MerchandiseName, DateTime BeginDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
		{
			bool tmpBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorageBook(this.UserInfoString,Warehouse,MerchandiseName,BeginDate,EndDate,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					tmpBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0508101334。装载商品库存明细账失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0508101335。装载商品库存明细账失败。\n";
			}
			return tmpBool;
		}

		public bool GetMerchandiseStorageBalance(string Warehouse, string merchandiseID, ref decimal AmountBalance, ref decimal MoneyBalance, ref string ErrorMessage)
		{
			bool returnBool = false;
			bool ErrorHappened = false;
			// Reuses the cached balance list when it belongs to Warehouse. Otherwise it reloads
			// the list the same way the list loader does, but runs no filter, so the ByFilter set
			// and RowCountByFilter keep their previous content.
			if((Warehouse!=this.LoadedWarehouse)||(this.MerchandiseStorageListLoaded==false))
			{
				try
				{
					WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
					string url = webServiceMerchandiseStorage.Url;
					ClassData.SetUrl(ref url,this.ServerAddress);
					webServiceMerchandiseStorage.Url = url;
					webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

					// refresh goods table
					MerchandiseStorageBalanceListDS.Clear();
					MerchandiseStorageListLoaded = false;

					MerchandiseStorageBalanceListDS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorageBalanceList(this.UserInfoString,Warehouse,ref ErrorMessage));
					if(ErrorMessage=="")
					{
						this.LoadedWarehouse = Warehouse;
						MerchandiseStorageListLoaded = true;
						this.RowCount=MerchandiseStorageBalanceListDS.Tables[0].Rows.Count;
					}
					else
					{
						ErrorMessage = ErrorMessage + "错误代码：0605262300。装载商品库存信息失败。\n";
						// ErrorHappened stops the lookup below from reading a table that may be
						// missing or stale. Both failure paths append the same error code.
						ErrorHappened = true;
					}
				}
				catch(Exception e)
				{
					ErrorMessage = ErrorMessage + e.Message;
					ErrorMessage = ErrorMessage + "错误代码：0605262300。装载商品库存信息失败。\n";
					ErrorHappened = true;
				}
			}

			if(!ErrorHappened)
			{
				DataRow[] tmpDataRowArray;
				string tmpString = "";
				// Finds the merchandise by exact match on 商品内码 and uses only the first matching
				// row.
				tmpString = "商品内码='" + EscapeFilterValue(merchandiseID) + "'";
				tmpDataRowArray = MerchandiseStorageBalanceListDS.Tables[0].Select(tmpString); 
				if(tmpDataRowArray.Length>0)
				{
					// Reads the balance columns through ToString and parses them with
					// decimal.Parse, so they must hold text that parses as a decimal. A parse
					// failure throws outside the try blocks and reaches the caller.
					AmountBalance = decimal.Parse(tmpDataRowArray[0]["数量余额"].ToString());
					MoneyBalance = decimal.Parse(tmpDataRowArray[0]["金额余额"].ToString());
				}
				else
				{
					// A merchandise missing from the warehouse list gets zero quantity and zero
					// money balance, and the method still returns true. Callers therefore cannot
					// tell an absent merchandise from a real zero balance.
					AmountBalance = 0;
					MoneyBalance = 0;
				}
				returnBool = true;
			}
			return returnBool;
		}

		/// <summary>
		/// Fetches the sub-merchandise balances of the warehouse into the caller's DataSet; the
		/// cached list and its fields are not touched.
		/// </summary>
		public bool LoadSubMerchandiseStorageBalanceList(string Warehouse, ref System.Data.DataSet DS, ref string ErrorMessage)
		{
			bool ReturnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.GetSubMerchandiseStorageBalanceList(this.UserInfoString,Warehouse,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					ReturnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0601202250。装载子商品库存信息失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0601202251。装载子商品库存信息失败。\n";
			}
			return ReturnBool;
		}

		/// <summary>
		/// Works like the previous loader but fetches batch-level sub-merchandise balances. Both
		/// methods append the same pair of error codes, so the code alone does not show which one
		/// failed.
		/// </summary>
		public bool LoadSubMerchandiseBatchStorageBalanceList(string Warehouse, ref System.Data.DataSet DS, ref string ErrorMessage)
		{
			bool ReturnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.GetSubMerchandiseBatchStorageBalanceList(this.UserInfoString,Warehouse,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					ReturnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0601202250。装载子商品库存信息失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0601202251。装载子商品库存信息失败。\n";
			}
			return ReturnBool;
		}

		public bool GetMerchandiseInitAmount(string WarehouseName, string merchandiseID, ref decimal InitAmount, ref string ErrorMessage)
		{
			bool returnBool = false;

			ClassLibraryUserInfo.ClassUserInfo UserInfo = new ClassLibraryUserInfo.ClassUserInfo(this.UserInfoString);

			try 
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;

				// Success here comes from the service's bool result rather than from an empty
				// message. The service writes InitAmount through the ref parameter.
				if(webServiceMerchandiseStorage.GetMerchandiseInitAmount(this.UserInfoString,WarehouseName, merchandiseID,ref InitAmount,ref ErrorMessage))
				{
					returnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0604211401。更新商品库存初始化信息失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0604211402。连接服务器失败。\n";
			}
			return returnBool;
		}

		/// <summary>
		/// Later service calls use the new value. Data already cached under LoadedWarehouse is not
		/// reloaded, so a list fetched with the old user or server stays in use until a reload is
		/// triggered.
		/// </summary>
		public void SetUserInfoString(string UIS)
		{
			this.UserInfoString = UIS;
		}
		
		public void SetServerAddress(string SA)
		{
			this.ServerAddress = SA;
		}

		//重载的方法
		public bool GetMerchandiseStorageBalanceList(string merchandiseID, ref System.Data.DataSet DS, ref string ErrorMessage)
		{
			// This overload looks up balances by merchandise ID through a differently named
			// service method and fills the caller's DataSet. The cache fields are not touched.
			bool ReturnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

				// refresh goods table
				DS.Clear();

				DS.Merge(webServiceMerchandiseStorage.LoadMerchandiseStorageBalanceList(this.UserInfoString,merchandiseID,ref ErrorMessage));
				if(ErrorMessage=="")
				{
					ReturnBool = true;
				}
				else
				{
					ErrorMessage = ErrorMessage + "错误代码：0608011400。装载商品库存信息失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0608011401。装载商品库存信息失败。\n";
			}
			return ReturnBool;
		}

		#region 取成本价及库存数量
		/// <summary>
		/// 取成本价及库存数量
		/// </summary>
		public bool GetOneMerchandiseStorageBalance(string warehouse,string merchandiseID,DateTime costDate,ref decimal CostPrice,ref decimal Amount,ref string ErrorMessage)
		{
			bool returnBool = false;

			try
			{
				WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage = new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
				string url = webServiceMerchandiseStorage.Url;
				ClassData.SetUrl(ref url,this.ServerAddress);
				webServiceMerchandiseStorage.Url = url;
				webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;
                // The service returns the cost price and stock amount as of costDate through the
                // ref parameters, and its bool result is passed straight to the caller. An error
                // code is appended only when it returns false.
                returnBool = webServiceMerchandiseStorage.GetOneMerchandiseStorageBalance(this.UserInfoString,warehouse,merchandiseID,costDate,ref CostPrice,ref Amount,ref ErrorMessage);
				if(!returnBool)
				{
					ErrorMessage = ErrorMessage + "错误代码：0710031204。获得商品当前成本和库存失败。\n";
				}
			}
			catch(Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
				ErrorMessage = ErrorMessage + "错误代码：0710031205。获得商品当前成本和库存失败。\n";
			}
			return returnBool;
		}
        #endregion

        #region 报表模板用方法(Web)
        /// <summary>
        /// Returns a new DataSet instead of a bool and never checks ErrorMessage after the call, so
        /// callers must check the message themselves; after an exception the returned set is empty.
        /// Unlike the cached overload, it does not update LoadedWarehouse or
        /// MerchandiseStorageBalanceListDS.
        /// </summary>
        public DataSet GetMerchandiseStorageBalanceList(string Warehouse, ref string ErrorMessage)
        {
            DataSet DS = new DataSet();

            try
            {
                WebServiceMerchandiseStorage.WebServiceMerchandiseStorage webServiceMerchandiseStorage =
                    new WebServiceMerchandiseStorage.WebServiceMerchandiseStorage();
                string url = webServiceMerchandiseStorage.Url;
                ClassData.SetUrl(ref url, this.ServerAddress);
                webServiceMerchandiseStorage.Url = url;
                webServiceMerchandiseStorage.Credentials = System.Net.CredentialCache.DefaultCredentials;

                DS.Merge(webServiceMerchandiseStorage.GetMerchandiseStorageBalanceList(this.UserInfoString, Warehouse, ref ErrorMessage));

            }
            catch (Exception e)
            {
                ErrorMessage = ErrorMessage + e.Message;
                ErrorMessage = ErrorMessage + "错误代码：0712121555。装载商品库存信息失败。\n";
            }

            return DS;
        }
        #endregion
    }
}
