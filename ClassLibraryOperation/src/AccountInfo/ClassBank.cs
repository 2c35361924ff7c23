/*
 * Caches the server's list of financial institutions (开户行) in a DataSet and feeds it to Windows
 * Forms combo boxes. Load fetches once and then returns early while Loaded is set. Add, Update and
 * Delete each send one change to the server, then clear Loaded and reload, so the cached rows and
 * RowCount follow every successful write. UpdateList joins the two sides by turning text typed
 * into a combo box into a new server row. A call counts as successful only when the ref
 * ErrorMessage comes back empty, and each failure appends its own coded line to that string.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace ClassLibraryOperation.AccountInfo
{
	/// <summary>
	/// 金融机构（开户行）信息操作类
	/// </summary>
	public class ClassBank
	{
		/// <summary>
		/// Set only by a successful Load. While it is true, Load returns without contacting the
		/// server, so every write clears it before reloading.
		/// </summary>
		public bool Loaded;
		/// <summary>
		/// Copied from the first table at load time. FillComboBox loops up to it, so before any
		/// successful Load it is 0 and the combo box holds only the tip line.
		/// </summary>
		public int RowCount;
		public DataSet BankListDS = new DataSet();

		private string ServerAddress = "";
		private string UserInfoString = "";

		public ClassBank(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		public bool Load(ref string ErrorMessage)
		{
			if (Loaded)
			{
				return true;
			}
			try
			{
				BankListDS.Clear();
				BankListDS.Merge(ClassAccount.Service(ServerAddress).GetBankList(UserInfoString, ref ErrorMessage));
				if (ErrorMessage == "")
				{
					RowCount = BankListDS.Tables[0].Rows.Count;
					Loaded = true;
					return true;
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210914。装载金融机构列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210915。连接服务器失败。\n";
			}
			Loaded = false;
			return false;
		}

		/// <summary>
		/// 填写金融机构下拉列表；TipMessageType 为1时第一行为“- 请输入或选择 -”，否则为“- 请选择 -”
		/// </summary>
		public void FillComboBox(ref ComboBox CB, int TipMessageType)
		{
			CB.Items.Clear();
			CB.BeginUpdate();
			CB.Items.Add(TipMessageType == 1 ? "- 请输入或选择 -" : "- 请选择 -");
			for (int i = 0; i < RowCount; i++)
			{
				CB.Items.Add(BankListDS.Tables[0].Rows[i]["金融机构名称"].ToString());
			}
			CB.EndUpdate();
		}

		/// <summary>
		/// 组合框中输入的金融机构不在列表中时自动新增
		/// </summary>
		public bool UpdateList(ref ComboBox CB, ref string ErrorMessage)
		{
			string s = CB.Text.Trim();
			if (s == "" || s == "- 请选择 -" || s == "- 请输入或选择 -")
			{
				return true;
			}
			foreach (object Item in CB.Items)
			{
				// The comparison is trimmed and case-insensitive, so typing "abc bank " matches an
				// existing item "ABC Bank" and nothing is sent to the server.
				if (Item.ToString().Trim().ToUpper() == s.ToUpper())
				{
					return true;
				}
			}
			// On success the bank list is already reloaded by Add. The new name is appended to the
			// end of this combo box's items rather than refilled in list order.
			if (Add(s, "系统自动增加项目", ref ErrorMessage))
			{
				CB.Items.Add(s);
				return true;
			}
			ErrorMessage = ErrorMessage + "错误代码：0505210916。自动新增金融机构失败。\n";
			return false;
		}

		public bool Add(string BankName, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).InsertBank(UserInfoString, BankName, Memo, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210917。新增金融机构失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210918。连接服务器失败。\n";
			}
			return false;
		}

		public bool Update(string OldBankName, string BankName, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).UpdateBank(UserInfoString, OldBankName, BankName, Memo, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210919。更新金融机构失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210920。连接服务器失败。\n";
			}
			return false;
		}

		public bool Delete(string BankName, ref string ErrorMessage)
		{
			try
			{
				if (ClassAccount.Service(ServerAddress).DeleteBank(UserInfoString, BankName, ref ErrorMessage))
				{
					Loaded = false;
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "错误代码：0505210921。删除金融机构失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "错误代码：0505210922。连接服务器失败。\n";
			}
			return false;
		}
	}
}
