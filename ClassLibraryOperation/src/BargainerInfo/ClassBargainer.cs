/*
 * Keeps a client-side cache of the business bargainer list and a separate cache of other
 * bargainers, both filled from a ServiceBargainer web proxy built fresh for each call. Load
 * records the last filter in LoadFilter and skips the server when the same filter is already
 * loaded. One overload falls back to a local OleDb query if the server fails. Every change to a
 * business bargainer goes through the service and then calls Reload, which refetches with
 * LoadFilter; changes to other bargainers call LoadOther instead. Lookups and ComboBox filling
 * read only the cached DataSets, bounded by RowCount and OtherRowCount, and all failures are
 * appended to the caller's ErrorMessage rather than thrown.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Net;
using System.Windows.Forms;

using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Bargainer;

namespace ClassLibraryOperation.BargainerInfo
{
	/// <summary>
	/// 往来单位操作类：业务往来单位（供货商、客户、资金往来单位、商品往来单位）及其他往来单位
	/// </summary>
	public class ClassBargainer
	{
		/// <summary>
		/// This is true only after a successful server load. The local fallback and any failed load
		/// set it false, so the next Load goes to the server again.
		/// </summary>
		public bool Loaded;
		public DataSet BargainerListDS = new DataSet();
		/// <summary>
		/// RowCount bounds the loops in Find, Fill and Exist, so it must be updated every time
		/// BargainerListDS is refilled.
		/// </summary>
		public int RowCount;
		public DataSet OtherBargainerListDS = new DataSet();
		public int OtherRowCount;

		/// <summary>
		/// This and UserInfoString are copied from the system parameters once, in the constructor.
		/// Every proxy call sends UserInfoString.
		/// </summary>
		private string ServerAddress = "";
		private string UserInfoString = "";
		// 最近一次装载的条件：是否为供货商、是否为顾客、是否有资金往来、是否有商品往来、有效
		private string[] LoadFilter = { "%", "%", "%", "%", "是" };

		public ClassBargainer(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		/// <summary>
		/// A new proxy is built for every call. Its default Url is passed with ServerAddress to
		/// ClassData.SetUrl and replaced by the result. The proxy authenticates with the
		/// credentials of the current process's user.
		/// </summary>
		private ServiceBargainer Service()
		{
			ServiceBargainer Service = new ServiceBargainer();
			// 更改设置以使用户可以设置自己的服务器
			string ss = Service.Url;
			ClassData.SetUrl(ref ss, ServerAddress);
			Service.Url = ss;
			Service.Credentials = CredentialCache.DefaultCredentials;
			return Service;
		}

		/// <summary>
		/// 使用Web服务，按往来属性（"是"或"%"）装载有效的往来单位列表
		/// </summary>
		public bool Load(string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, ref string ErrorMessage)
		{
			// The fifth slot is fixed to "是", so only valid bargainers are requested.
			return LoadList(new string[] { IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, "是" }, ref ErrorMessage);
		}

		/// <summary>
		/// State为0时装载包括已删除往来单位在内的全部往来单位
		/// </summary>
		public bool Load(string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, int State, ref string ErrorMessage)
		{
			// With State 0 the validity slot becomes "%", which matches any value under LIKE. Any
			// other State behaves like the overload above.
			return LoadList(new string[] { IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, State == 0 ? "%" : "是" }, ref ErrorMessage);
		}

		/// <summary>
		/// 收款机使用：连接服务器失败时从本地数据库装载往来单位列表
		/// </summary>
		public bool Load(string IsVendor, string IsBuyer, string IsDebtMoney, string IsDebtMerchandise, string LocalConnectionString, ref string ErrorMessage)
		{
			string ServerError = "";
			// The server is tried first. Its error text is kept apart and added to ErrorMessage
			// only if the local query also fails.
			if (Load(IsVendor, IsBuyer, IsDebtMoney, IsDebtMerchandise, ref ServerError))
			{
				return true;
			}
			try
			{
				// OleDb uses positional ? markers, so the AddWithValue calls below must stay in
				// the same order as the markers; the parameter names are not used for matching.
				OleDbDataAdapter Adapter = new OleDbDataAdapter("SELECT * FROM 往来单位基本信息 WHERE 用户编号 = ? AND 是否为供货商 LIKE ? AND 是否为顾客 LIKE ? AND 是否有资金往来 LIKE ? AND 是否有商品往来 LIKE ? AND 有效 = '是'", LocalConnectionString);
				Adapter.SelectCommand.Parameters.AddWithValue("@UserID", new ClassUserInfo(UserInfoString).UserID);
				Adapter.SelectCommand.Parameters.AddWithValue("@IsVendor", IsVendor);
				Adapter.SelectCommand.Parameters.AddWithValue("@IsBuyer", IsBuyer);
				Adapter.SelectCommand.Parameters.AddWithValue("@IsDebtMoney", IsDebtMoney);
				Adapter.SelectCommand.Parameters.AddWithValue("@IsDebtMerchandise", IsDebtMerchandise);
				// Clearing first stops Fill from adding rows on top of a previous list.
				BargainerListDS.Clear();
				Adapter.Fill(BargainerListDS);
				RowCount = BargainerListDS.Tables[0].Rows.Count;
				// The local rows are not marked as loaded and LoadFilter is left unchanged. The
				// next Load therefore goes to the server, and Reload and Flag keep using the last
				// server filter.
				Loaded = false;
				return true;
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ServerError + ep.Message + "\n装载本地往来单位信息列表失败。\n";
				return false;
			}
		}

		private bool LoadList(string[] Filter, ref string ErrorMessage)
		{
			// The cache check compares the joined filters. For example, {"是","%","%","%","是"}
			// joins to "是;%;%;%;是", and a second call with the same values returns at once without
			// contacting the server.
			if (Loaded && string.Join(";", Filter) == string.Join(";", LoadFilter))
			{
				return true;
			}
			try
			{
				string e = "";
				DataSet DS = Service().GetBargainerList(UserInfoString, Filter[0], Filter[1], Filter[2], Filter[3], Filter[4], ref e);
				// Success is judged by an empty error string from the service, not only by the
				// absence of an exception.
				if (e == "")
				{
					BargainerListDS.Clear();
					// Clear and Merge keep the same BargainerListDS instance, so references that
					// callers already hold stay valid.
					BargainerListDS.Merge(DS);
					RowCount = BargainerListDS.Tables[0].Rows.Count;
					LoadFilter = Filter;
					Loaded = true;
					return true;
				}
				ErrorMessage = ErrorMessage + e + "装载往来单位信息列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			// On failure the old rows and RowCount are left in place. Only Loaded is cleared, so
			// the next call retries the server.
			Loaded = false;
			return false;
		}

		// 修改后按最近一次的条件重新装载列表
		private void Reload()
		{
			string s = "";
			// Clearing Loaded bypasses the cache check in LoadList. Any reload error is dropped in
			// s, so the caller's result reflects only the change itself.
			Loaded = false;
			LoadList(LoadFilter, ref s);
		}

		/// <summary>
		/// 使用Web服务，装载其他往来单位列表
		/// </summary>
		public bool LoadOther(ref string ErrorMessage)
		{
			try
			{
				string e = "";
				// Unlike LoadList, this has no cache check, so every call contacts the server.
				DataSet DS = Service().GetOtherBargainerList(UserInfoString, ref e);
				if (e == "")
				{
					OtherBargainerListDS.Clear();
					OtherBargainerListDS.Merge(DS);
					OtherRowCount = OtherBargainerListDS.Tables[0].Rows.Count;
					return true;
				}
				ErrorMessage = ErrorMessage + e + "装载其他往来单位信息列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 根据名称或助记码（或其中的一部分）查找往来单位，找不到返回null
		/// </summary>
		public DataRow Decode(string Key)
		{
			return Find(BargainerListDS, RowCount, Key);
		}

		public DataRow OtherDecode(string Key)
		{
			return Find(OtherBargainerListDS, OtherRowCount, Key);
		}

		/// <summary>
		/// The search is case-insensitive after trimming. An exact name or code match returns at
		/// once; otherwise the first row whose name or non-empty code contains the key is kept. For
		/// example, with key "ab" and rows "XABC" then "AB", the loop keeps "XABC" as partial but
		/// returns the "AB" row. A null or blank key skips the loop and yields null.
		/// </summary>
		private static DataRow Find(DataSet DS, int Count, string Key)
		{
			string k = (Key ?? "").Trim().ToUpper();
			DataRow Part = null;
			for (int i = 0; k != "" && i < Count; i++)
			{
				DataRow Row = DS.Tables[0].Rows[i];
				string Name = Row["往来单位名称"].ToString().Trim().ToUpper();
				string Code = Row["往来单位助记码"].ToString().Trim().ToUpper();
				if (Name == k || Code == k)
				{
					return Row;
				}
				if (Part == null && (Name.IndexOf(k) >= 0 || (Code != "" && Code.IndexOf(k) >= 0)))
				{
					Part = Row;
				}
			}
			return Part;
		}

		public void FillComboBox(ref ComboBox CB)
		{
			// The tip occupies item 0, so ComboBox indices are one higher than row indices.
			Fill(CB, BargainerListDS, RowCount, "- 请选择 -");
		}

		/// <summary>
		/// TipMessageType为1时第一行是“- 请输入或选择 -”，其它值不加提示行
		/// </summary>
		public void FillComboBox(ref ComboBox CB, int TipMessageType)
		{
			// Without a tip, ComboBox indices line up with row indices.
			Fill(CB, BargainerListDS, RowCount, TipMessageType == 1 ? "- 请输入或选择 -" : null);
		}

		public void FillOtherComboBox(ref ComboBox CB, int TipMessageType)
		{
			Fill(CB, OtherBargainerListDS, OtherRowCount, TipMessageType == 1 ? "- 请输入或选择 -" : null);
		}

		/// <summary>
		/// Items are cleared before BeginUpdate, then the additions are drawn once at EndUpdate.
		/// Count must not exceed the rows in the first table.
		/// </summary>
		private static void Fill(ComboBox CB, DataSet DS, int Count, string Tip)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			if (Tip != null)
			{
				CB.Items.Add(Tip);
			}
			for (int i = 0; i < Count; i++)
			{
				CB.Items.Add(DS.Tables[0].Rows[i]["往来单位名称"].ToString());
			}
			CB.EndUpdate();
		}

		public bool BargainerNameExist(string BargainerName)
		{
			return Exist(BargainerListDS, RowCount, BargainerName);
		}

		public bool OtherBargainerNameExist(string BargainerName)
		{
			return Exist(OtherBargainerListDS, OtherRowCount, BargainerName);
		}

		/// <summary>
		/// Only a whole-name match counts here, case-insensitive after trimming. Name must not be
		/// null because Trim is called on it.
		/// </summary>
		private static bool Exist(DataSet DS, int Count, string Name)
		{
			for (int i = 0; i < Count; i++)
			{
				if (DS.Tables[0].Rows[i]["往来单位名称"].ToString().Trim().ToUpper() == Name.Trim().ToUpper())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 返回往来单位名称的状态：未使用为空；往来单位为其往来属性（供货商、客户、资金往来单位、商品往来单位，
		/// 都没有时为“往来单位”），会员为“会员”；已删除的后面加“失效”
		/// </summary>
		public string BargainerNameState(string BargainerName, ref string ErrorMessage)
		{
			try
			{
				// Server-side errors come back through ErrorMessage. On an exception the method
				// returns an empty string, which is the same value as the unused state.
				return Service().BargainerNameState(UserInfoString, BargainerName, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return "";
		}

		/// <summary>
		/// 恢复已删除的往来单位
		/// </summary>
		public bool ActiveBargainer(string BargainerName, ref string ErrorMessage)
		{
			try
			{
				if (Service().ActiveBargainer(UserInfoString, BargainerName, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "恢复往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 系统自动增加往来单位，或恢复它并给它最近一次装载条件中为“是”的往来属性；
		/// ConfirmActive为真时，恢复已删除的往来单位之前先询问用户
		/// </summary>
		public bool SystemAutoAdd(string BargainerName, bool ConfirmActive, ref string ErrorMessage)
		{
			try
			{
				ServiceBargainer Service = this.Service();
				string State = Service.BargainerNameState(UserInfoString, BargainerName, ref ErrorMessage);
				// Any text already in ErrorMessage stops the method here. The caller must
				// therefore pass in an empty string.
				if (ErrorMessage != "")
				{
					return false;
				}
				// The user is asked only when ConfirmActive is set and the state contains "失效".
				// Answering No returns false without contacting the server again.
				if (ConfirmActive && State.IndexOf("失效") >= 0 && MessageBox.Show("系统发现您输入的“" + BargainerName + "”是已被删除但曾经发生过往来业务的往来单位。\n\n若您现在输入的往来单位就是以前的那个往来单位的话，系统可以为您自动恢复这个往来单位以及与其相关的历史信息。\n\n恢复请点是，不恢复请点否。", "确认恢复数据", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
				{
					ErrorMessage = ErrorMessage + "用户取消恢复操作。\n";
					return false;
				}
				// The first four attributes of the new or restored bargainer are taken from
				// LoadFilter through Flag.
				if (Service.SystemAutoInsertBargainer(UserInfoString, BargainerName, Flag(0), Flag(1), Flag(2), Flag(3), ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "自动新增往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		private string Flag(int i)
		{
			// This maps a filter slot to a stored value. With LoadFilter {"是","%","%","%","是"},
			// Flag(0) to Flag(3) give "是","否","否","否", because "%" means "not restricted" and
			// becomes "否".
			return LoadFilter[i] == "是" ? "是" : "否";
		}

		/// <summary>
		/// 输入的往来单位不在下拉列表中时自动增加
		/// </summary>
		public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
		{
			string s = CB.Text.Trim();
			// Blank text, either tip text and names already in the list are accepted as they are.
			// FindStringExact ignores case.
			if (s == "" || s == "- 请选择 -" || s == "- 请输入或选择 -" || CB.FindStringExact(s) >= 0)
			{
				return true;
			}
			if (SystemAutoAdd(s, true, ref ErrorMessage))
			{
				// SystemAutoAdd has already reloaded the cached list. The item is added here so
				// the open ComboBox shows the new name without refilling it.
				CB.Items.Add(s);
				return true;
			}
			return false;
		}

		public bool UpdateOtherBargainerList(ref ComboBox CB, ref string ErrorMessage)
		{
			string s = CB.Text.Trim();
			if (s == "" || s == "- 请选择 -" || s == "- 请输入或选择 -" || CB.FindStringExact(s) >= 0)
			{
				return true;
			}
			try
			{
				if (Service().SystemAutoInsertOtherBargainer(UserInfoString, s, ref ErrorMessage))
				{
					CB.Items.Add(s);
					// The result of LoadOther is ignored, so true is returned even if the reload
					// fails, although its error text is still appended.
					LoadOther(ref ErrorMessage);
					return true;
				}
				ErrorMessage = ErrorMessage + "自动新增其他往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool Add(string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage)
		{
			try
			{
				// The whole record is sent in one call. The cached list is refreshed only when the
				// service reports success.
				if (Service().InsertBargainerInfo(UserInfoString, BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "新增往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool Update(string BargainerName, string IsVendor, string IsBuyer, string IsDueMoney, string IsDueMerchandise, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Leader, string Bank, string AccountID, string TaxID, string Phone, string Fax, string Address, string PostCode, string HTTP, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateBargainerInfo(UserInfoString, BargainerName, IsVendor, IsBuyer, IsDueMoney, IsDueMerchandise, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Leader, Bank, AccountID, TaxID, Phone, Fax, Address, PostCode, HTTP, Memo, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "更新往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 只更新客户的个人信息（收款机新增客户时使用）
		/// </summary>
		public bool Update(string BargainerName, string Name, string Sex, DateTime JoinDate, DateTime Birthday, string ID, string Email, string MSN, string QQ, string AidCode, string Phone, string Address, string PostCode, ref string ErrorMessage)
		{
			try
			{
				// Only the personal fields are sent, and the attribute flags are left as stored on
				// the server.
				if (Service().UpdateBargainerInfoPart(UserInfoString, BargainerName, Name, Sex, JoinDate, Birthday, ID, Email, MSN, QQ, AidCode, Phone, Address, PostCode, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "更新往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool UpdateBargainerName(string BargainerName, string NewBargainerName, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateBargainerName(UserInfoString, BargainerName, NewBargainerName, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "更新往来单位名称失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 删除往来单位（置为失效，历史业务保留，可以恢复）
		/// </summary>
		public bool Delete(string BargainerName, ref string ErrorMessage)
		{
			try
			{
				if (Service().DeleteBargainerInfo(UserInfoString, BargainerName, ref ErrorMessage))
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "删除往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		/// <summary>
		/// 往来单位的往来余额：正数为我方欠对方，负数为对方欠我方
		/// </summary>
		public bool GetBargainerBalance(string BargainerName, ref decimal Balance, ref string ErrorMessage)
		{
			try
			{
				return Service().GetBargainerBalance(UserInfoString, BargainerName, ref Balance, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		// 往来账务初始化：资金往来、应付账款、应收账款的期初余额
		public bool InitBLMoney(string BargainerName, decimal InitMoney, ref string ErrorMessage)
		{
			// The book code is 0 for funds, 1 for payables and 2 for receivables. SaveInitMoney
			// sends any code other than 0 and 1 to receivables.
			return SaveInitMoney(0, BargainerName, InitMoney, ref ErrorMessage);
		}

		public bool InitDueMoney(string BargainerName, decimal InitMoney, ref string ErrorMessage)
		{
			return SaveInitMoney(1, BargainerName, InitMoney, ref ErrorMessage);
		}

		public bool InitReceivableMoney(string BargainerName, decimal InitMoney, ref string ErrorMessage)
		{
			return SaveInitMoney(2, BargainerName, InitMoney, ref ErrorMessage);
		}

		private bool SaveInitMoney(int Book, string BargainerName, decimal Money, ref string ErrorMessage)
		{
			try
			{
				ServiceBargainer Service = this.Service();
				bool Is = Book == 0 ? Service.InitBLMoney(UserInfoString, BargainerName, Money, ref ErrorMessage)
					: Book == 1 ? Service.InitDueMoney(UserInfoString, BargainerName, Money, ref ErrorMessage)
					: Service.InitReceivableMoney(UserInfoString, BargainerName, Money, ref ErrorMessage);
				if (Is)
				{
					Reload();
					return true;
				}
				ErrorMessage = ErrorMessage + "保存往来单位期初余额失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public string GetNewMemberID(ref string ErrorMessage)
		{
			try
			{
				// Returns an empty string if the server cannot be reached.
				return Service().GetNewMemberID(UserInfoString, ref ErrorMessage);
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return "";
		}

		/// <summary>
		/// LoadMode为“空号”时只列出还没有会员卡号的客户，“全部”列出全部客户
		/// </summary>
		public bool FillComboBoxOfBuyerNameList(string LoadMode, ref ComboBox CB, ref string ErrorMessage)
		{
			try
			{
				DataSet DS = Service().GetBuyerNameList(UserInfoString, LoadMode, ref ErrorMessage);
				// Success is judged by ErrorMessage staying empty, so the caller must pass it in
				// empty. On failure the ComboBox is left untouched.
				if (ErrorMessage == "")
				{
					Fill(CB, DS, DS.Tables[0].Rows.Count, "- 请选择 -");
					return true;
				}
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool AddOther(string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage)
		{
			try
			{
				if (Service().InsertOtherBargainerInfo(UserInfoString, BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode, ref ErrorMessage))
				{
					// The method returns the reload result. A successful insert can therefore
					// still return false if LoadOther fails.
					return LoadOther(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "新增其他往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool UpdateOther(string BargainerName, string Leader, string Bank, string AccountID, string TaxID, string Email, string MSN, string QQ, string Phone, string Fax, string Address, string PostCode, string HTTP, string AidCode, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateOtherBargainerInfo(UserInfoString, BargainerName, Leader, Bank, AccountID, TaxID, Email, MSN, QQ, Phone, Fax, Address, PostCode, HTTP, AidCode, ref ErrorMessage))
				{
					return LoadOther(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "更新其他往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool UpdateOtherBargainerName(string BargainerName, string NewBargainerName, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateOtherBargainerName(UserInfoString, BargainerName, NewBargainerName, ref ErrorMessage))
				{
					return LoadOther(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "更新其他往来单位名称失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool OtherBargainerDelete(string BargainerName, ref string ErrorMessage)
		{
			try
			{
				if (Service().DeleteOtherBargainerInfo(UserInfoString, BargainerName, ref ErrorMessage))
				{
					// As in the other methods for other bargainers, the list is refreshed with
					// LoadOther only after the service reports success.
					return LoadOther(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "删除其他往来单位信息失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}
	}
}
