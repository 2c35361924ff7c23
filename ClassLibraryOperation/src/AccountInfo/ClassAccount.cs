/*
 * Wraps the account web service for the client and caches results in DataSets: the active account
 * list, the balance list, and the summary categories. Each call builds a fresh service proxy aimed
 * at the configured server. Failures are appended to the caller's ref ErrorMessage. Because
 * success is judged by that string being empty, callers must pass it in empty. Add, Update, Delete
 * and ActiveAccount reload the account list after the server succeeds, and clear both cache flags
 * first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;

using ClassLibraryCommon;

namespace ClassLibraryOperation.AccountInfo
{
	/// <summary>
	/// 资金账户信息操作类
	/// </summary>
	public class ClassAccount
	{
		/// <summary>
		/// Loaded caches the account list until Reload clears it. RowCount is taken from the loaded
		/// table and bounds FillComboBox.
		/// </summary>
		public bool Loaded;
		public int RowCount;
		public DataSet AccountListDS = new DataSet();

		// 资金账户余额列表
		public bool BalanceListLoaded;
		public DataSet AccountBalanceListDS = new DataSet();

		// 核算类别（一级分类）列表
		public int SummaryCategoryListRowCount;
		public DataSet SummaryCategoryListDS = new DataSet();

		private string ServerAddress = "";
		private string UserInfoString = "";

		public ClassAccount(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		/// <summary>
		/// Builds a proxy from its default Url with the server part rewritten by SetUrl. It sends
		/// the current Windows user's default credentials.
		/// </summary>
		internal static ServiceAccountInfo Service(string ServerAddress)
		{
			ServiceAccountInfo Service = new ServiceAccountInfo();
			// 更改设置以使用户可以设置自己的服务器
			string ss = Service.Url;
			ClassData.SetUrl(ref ss, ServerAddress);
			Service.Url = ss;
			Service.Credentials = CredentialCache.DefaultCredentials;
			return Service;
		}

		/// <summary>
		/// 使用Web服务，装载正在使用的资金账户
		/// </summary>
		public bool Load(ref string ErrorMessage)
		{
			// Once loaded, later calls reuse the cached list without contacting the server.
			if (Loaded)
			{
				return true;
			}
			try
			{
				// Clear followed by Merge replaces the contents while keeping the same DataSet
				// object that other code holds.
				AccountListDS.Clear();
				// The "是" argument asks for accounts in use. GetDeletedList passes "否" to get the
				// deleted ones.
				AccountListDS.Merge(Service(ServerAddress).GetAccountList(UserInfoString, "是", ref ErrorMessage));
				if (ErrorMessage == "")
				{
					RowCount = AccountListDS.Tables[0].Rows.Count;
					Loaded = true;
					return true;
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210901。装载资金账户列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210902。连接服务器失败。\n";
			}
			// Any failure leaves Loaded false, so the next call tries the server again.
			Loaded = false;
			return false;
		}

		/// <summary>
		/// 已删除的资金账户列表，失败时返回null
		/// </summary>
		public DataSet GetDeletedList(ref string ErrorMessage)
		{
			try
			{
				DataSet DS = Service(ServerAddress).GetAccountList(UserInfoString, "否", ref ErrorMessage);
				return ErrorMessage == "" ? DS : null;
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210903。连接服务器失败。\n";
				return null;
			}
		}

		/// <summary>
		/// The placeholder goes first, so the account in row i is item i+1. Only RowCount rows are
		/// added, so before a successful Load the box holds just the placeholder.
		/// </summary>
		public void FillComboBox(ref ComboBox CB)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			CB.Items.Add("- 请选择 -");
			for (int i = 0; i < RowCount; i++)
			{
				CB.Items.Add(AccountListDS.Tables[0].Rows[i]["账户名称"].ToString());
			}
			CB.EndUpdate();
		}

		/// <summary>
		/// 返回“有效”（正在使用）、“无效”（已删除），不存在时返回空串
		/// </summary>
		public string AccountNameState(string AccountName, ref string ErrorMessage)
		{
			try
			{
				return Service(ServerAddress).AccountNameState(UserInfoString, AccountName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210904。连接服务器失败。\n";
				return "";
			}
		}

		/// <summary>
		/// 资金账户是否已被单据使用；连接失败时视为已使用
		/// </summary>
		public bool AccountUsing(string AccountName, ref string ErrorMessage)
		{
			try
			{
				return Service(ServerAddress).AccountUsing(UserInfoString, AccountName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210905。连接服务器失败。\n";
				return true;
			}
		}

		/// <summary>
		/// Unlike Update, Add also sends CurrentBalance.
		/// </summary>
		public bool Add(string ShortName, string FullName, DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account, string LinkMan, string TelNo, string Memo, decimal CurrentBalance, ref string ErrorMessage)
		{
			try
			{
				if (Service(ServerAddress).InsertAccountInfo(UserInfoString, ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account, LinkMan, TelNo, Memo, CurrentBalance, ref ErrorMessage))
				{
					// The result is that of the reload, so a server-side success can still return
					// false if reloading the list fails.
					return Reload(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210906。新增资金账户失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210907。连接服务器失败。\n";
			}
			return false;
		}

		public bool Update(string ShortName, string FullName, DateTime OpenDate, decimal OpenBalance, string OpenBank, string Account, string LinkMan, string TelNo, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service(ServerAddress).UpdateAccountInfo(UserInfoString, ShortName, FullName, OpenDate, OpenBalance, OpenBank, Account, LinkMan, TelNo, Memo, ref ErrorMessage))
				{
					return Reload(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210908。更新资金账户失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210909。连接服务器失败。\n";
			}
			return false;
		}

		public bool Delete(string AccountName, ref string ErrorMessage)
		{
			try
			{
				if (Service(ServerAddress).DeleteAccountInfo(UserInfoString, AccountName, ref ErrorMessage))
				{
					return Reload(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210910。删除资金账户失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210911。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 恢复已删除的资金账户，并重新装载列表
		/// </summary>
		public bool ActiveAccount(string AccountName, ref string ErrorMessage)
		{
			try
			{
				if (Service(ServerAddress).ActiveAccount(UserInfoString, AccountName, ref ErrorMessage))
				{
					return Reload(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0507220907。恢复资金账户失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0507220908。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// Both flags are cleared so the next account-list and balance requests fetch fresh data.
		/// </summary>
		private bool Reload(ref string ErrorMessage)
		{
			Loaded = false;
			BalanceListLoaded = false;
			return Load(ref ErrorMessage);
		}

		/// <summary>
		/// 使用Web服务，装载各资金账户的当前余额（账户名称、余额）
		/// </summary>
		public bool GetMoneyAccountBalanceList(ref string ErrorMessage)
		{
			if (BalanceListLoaded)
			{
				return true;
			}
			try
			{
				AccountBalanceListDS.Clear();
				AccountBalanceListDS.Merge(Service(ServerAddress).GetMoneyAccountBalanceList(UserInfoString, ref ErrorMessage));
				// The cache flag is set only when the service reports no error. A thrown exception
				// leaves it false.
				BalanceListLoaded = ErrorMessage == "";
				if (!BalanceListLoaded)
				{
					ErrorMessage = ErrorMessage + "错误代码：0505210912。装载资金账户余额列表失败。\n";
				}
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210913。连接服务器失败。\n";
			}
			return BalanceListLoaded;
		}

		/// <summary>
		/// 使用Web服务，装载核算类别列表（类型、核算类别、说明）
		/// </summary>
		public bool LoadSummaryCategoryList(ref string ErrorMessage)
		{
			// This list has no cache flag, so every call fetches from the server again.
			try
			{
				SummaryCategoryListDS.Clear();
				SummaryCategoryListDS.Merge(Service(ServerAddress).GetSummaryCategoryList(UserInfoString, ref ErrorMessage));
				if (ErrorMessage == "")
				{
					SummaryCategoryListRowCount = SummaryCategoryListDS.Tables[0].Rows.Count;
					return true;
				}
				ErrorMessage = ErrorMessage + "错误代码：0608181741。装载核算类别列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0608181742。连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 填写类型为 Category（收入/支出）的核算类别下拉列表
		/// </summary>
		public void FillLoadSummaryCategoryComboBox(ref ComboBox CB, string Category)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			// Only rows whose "类型" equals Category are added, and the box has no placeholder item.
			for (int i = 0; i < SummaryCategoryListRowCount; i++)
			{
				DataRow Row = SummaryCategoryListDS.Tables[0].Rows[i];
				if (Row["类型"].ToString() == Category)
				{
					CB.Items.Add(Row["核算类别"].ToString());
				}
			}
			CB.EndUpdate();
		}
	}
}
