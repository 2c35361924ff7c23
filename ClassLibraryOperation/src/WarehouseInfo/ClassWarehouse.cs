/*
 * Keeps a client-side copy of the shop and warehouse list from the warehouse web service and wraps
 * that service's edit and query calls, each through a fresh ServiceWarehouse aimed at the
 * configured server. Load fetches one state's rows, splits them by the 类别 column, and records the
 * state so that a repeat call for it needs no server trip. Successful Add, Update,
 * UpdateWarehouseName and Delete reload the last loaded state, and ActiveWarehouse reloads the
 * in-use one. FillComboBox and WarehouseNameExist read only the cached rows, so they need a
 * successful Load first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;

using ClassLibraryCommon;

namespace ClassLibraryOperation.WarehouseInfo
{
	/// <summary>
	/// 店铺/仓库信息操作类：WarehouseListDS 为全部店铺和仓库，WListDS 只含仓库，SListDS 只含店铺
	/// </summary>
	public class ClassWarehouse
	{
		/// <summary>
		/// Set only by a successful Load, and cleared by a failed one or before each reload after
		/// an edit; together with LoadedState it lets Load skip the server.
		/// </summary>
		public bool Loaded;
		/// <summary>
		/// Row count of table 0 at the last successful Load, used as the loop bound by FillComboBox
		/// and WarehouseNameExist.
		/// </summary>
		public int RowCount;
		public DataSet WarehouseListDS = new DataSet();
		public DataSet WListDS = new DataSet();
		public DataSet SListDS = new DataSet();

		private string ServerAddress = "";
		private string UserInfoString = "";
		/// <summary>
		/// Starts as 是, so an Add or Update before any Load reloads the in-use list.
		/// </summary>
		private string LoadedState = "是";

		public ClassWarehouse(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		private ServiceWarehouse Service()
		{
			ServiceWarehouse Service = new ServiceWarehouse();
			// 更改设置以使用户可以设置自己的服务器
			string ss = Service.Url;
			ClassData.SetUrl(ref ss, ServerAddress);
			Service.Url = ss;
			Service.Credentials = CredentialCache.DefaultCredentials;
			return Service;
		}

		/// <summary>
		/// 使用Web服务，装载正在使用的店铺和仓库
		/// </summary>
		public bool Load(ref string ErrorMessage)
		{
			return Load("是", ref ErrorMessage);
		}

		/// <summary>
		/// 使用Web服务，按状态装载店铺和仓库：“是”正在使用，“否”已删除，“%”全部
		/// </summary>
		public bool Load(string State, ref string ErrorMessage)
		{
			// Cache hit: Load("是") twice calls the server once, but Load("%") after Load("是")
			// fetches again because the state differs.
			if (Loaded && LoadedState == State)
			{
				return true;
			}
			try
			{
				// Clearing first keeps rows of the previous state out of the merge; the table
				// schema stays.
				WarehouseListDS.Clear();
				WarehouseListDS.Merge(Service().GetWarehouseList(UserInfoString, State, ref ErrorMessage));
				if (ErrorMessage == "")
				{
					RowCount = WarehouseListDS.Tables[0].Rows.Count;
					WListDS = Part("仓库");
					SListDS = Part("店铺");
					LoadedState = State;
					Loaded = true;
					return true;
				}
				ErrorMessage = ErrorMessage + "错误代码：0503111850。装载店铺/仓库基本信息列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0503111851。连接服务器失败。\n";
			}
			Loaded = false;
			return false;
		}

		private DataSet Part(string WOS)
		{
			// Clone copies the schema without rows, then the rows whose 类别 equals WOS are
			// imported; for WOS 店铺 the filter text is 类别 = '店铺'.
			DataSet DS = WarehouseListDS.Clone();
			foreach (DataRow Row in WarehouseListDS.Tables[0].Select("类别 = '" + WOS + "'"))
			{
				DS.Tables[0].ImportRow(Row);
			}
			return DS;
		}

		/// <summary>
		/// 填写店铺/仓库下拉列表，第一行为“- 请选择 -”
		/// </summary>
		public void FillComboBox(ref ComboBox CB)
		{
			FillComboBox(false, true, ref CB);
		}

		/// <summary>
		/// 填写店铺/仓库下拉列表；All 时第一行为“- 所有店铺或仓库 -”，Tip 时加“- 请选择 -”
		/// </summary>
		public void FillComboBox(bool All, bool Tip, ref ComboBox CB)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			// All goes first and Tip second, so with both set the first shop or warehouse is at
			// index 2, and with the one-argument overload it is at index 1.
			if (All)
			{
				CB.Items.Add("- 所有店铺或仓库 -");
			}
			if (Tip)
			{
				CB.Items.Add("- 请选择 -");
			}
			for (int i = 0; i < RowCount; i++)
			{
				// Lists the full WarehouseListDS, shops and warehouses together, not WListDS or
				// SListDS.
				CB.Items.Add(WarehouseListDS.Tables[0].Rows[i]["仓库简称"].ToString());
			}
			CB.EndUpdate();
		}

		/// <summary>
		/// 返回“店铺”、“仓库”、“店铺失效”、“仓库失效”，不存在时返回空串
		/// </summary>
		public string WarehouseNameState(string WarehouseName, ref string ErrorMessage)
		{
			try
			{
				return Service().WarehouseNameState(UserInfoString, WarehouseName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0503111852。连接服务器失败。\n";
				return "";
			}
		}

		public bool WarehouseNameExist(string WarehouseName)
		{
			for (int i = 0; i < RowCount; i++)
			{
				// Both sides are trimmed and upper-cased, so " ab " matches a cached AB; only the
				// cached rows are checked, not the server.
				if (WarehouseListDS.Tables[0].Rows[i]["仓库简称"].ToString().Trim().ToUpper() == WarehouseName.Trim().ToUpper())
				{
					return true;
				}
			}
			return false;
		}

		public bool Add(string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service().InsertWarehouseInfo(UserInfoString, WarehouseName, WOS, FullName, TelNo, Staff, Address, Memo, ref ErrorMessage))
				{
					// Without clearing Loaded, the cache check in Load would return at once with
					// the stale rows.
					Loaded = false;
					// The result is the reload's: an insert that succeeded on the server still
					// returns false if the reload fails, with Load's message in ErrorMessage.
					return Load(LoadedState, ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0503111853。新增店铺/仓库基本信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0503111854。连接服务器失败。\n";
			}
			return false;
		}

		public bool Update(string WarehouseName, string WOS, string FullName, string TelNo, string Staff, string Address, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateWarehouseInfo(UserInfoString, WarehouseName, WOS, FullName, TelNo, Staff, Address, Memo, ref ErrorMessage))
				{
					Loaded = false;
					return Load(LoadedState, ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0503111855。更新店铺/仓库基本信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0503111856。连接服务器失败。\n";
			}
			return false;
		}

		public bool UpdateWarehouseName(string WarehouseName, string NewWarehouseName, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateWarehouseName(UserInfoString, WarehouseName, NewWarehouseName, ref ErrorMessage))
				{
					Loaded = false;
					return Load(LoadedState, ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0507191354。更新店铺/仓库名称失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0507191355。连接服务器失败。\n";
			}
			return false;
		}

		public bool Delete(string WarehouseName, ref string ErrorMessage)
		{
			try
			{
				if (Service().DeleteWarehouseInfo(UserInfoString, WarehouseName, ref ErrorMessage))
				{
					Loaded = false;
					return Load(LoadedState, ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505221812。删除店铺/仓库基本信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505221813。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 恢复已删除的店铺/仓库，并重新装载列表
		/// </summary>
		public bool ActiveWarehouse(string WarehouseName, ref string ErrorMessage)
		{
			try
			{
				if (Service().ActiveWarehouse(UserInfoString, WarehouseName, ref ErrorMessage))
				{
					Loaded = false;
					// Reloads the in-use state 是 whatever LoadedState was, so LoadedState becomes
					// 是 on success.
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0507220905。激活店铺/仓库基本信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0507220906。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 店铺/仓库是否已被单据使用；连接失败时视为已使用
		/// </summary>
		public bool WarehouseUsing(string WarehouseName, ref string ErrorMessage)
		{
			try
			{
				return Service().WarehouseUsing(UserInfoString, WarehouseName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505221814。连接服务器失败。\n";
				return true;
			}
		}

		/// <summary>
		/// 店铺是否还有收款机；连接失败时视为有
		/// </summary>
		public bool WarehouseExistPOS(string WarehouseName, ref string ErrorMessage)
		{
			try
			{
				return Service().WarehouseExistPOS(UserInfoString, WarehouseName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505221815。连接服务器失败。\n";
				return true;
			}
		}
	}
}
