/*
 * Keeps a local copy of the customer level list from a web service and keeps it in step after each
 * change. Add, Update and Delete each ask the service to change a level. On success they call Load
 * to fetch the whole list again, so BuyerLevelListDS and RowCount match the server only after a
 * successful Load. Failure notes are appended to the caller's ErrorMessage, and
 * BuyerLevelNameExist checks only the local copy.
 */
using System;
using System.Data;
using System.Net;

using ClassLibraryCommon;
using ClassLibraryOperation.WebServiceBuyerLevel;

namespace ClassLibraryOperation.BargainerInfo
{
	/// <summary>
	/// 客户等级操作类
	/// </summary>
	public class ClassBuyerLevel
	{
		public DataSet BuyerLevelListDS = new DataSet();
		/// <summary>
		/// Row count of the first table, set only by a successful Load; it stays 0 before then, so
		/// BuyerLevelNameExist finds nothing.
		/// </summary>
		public int RowCount;

		private string ServerAddress = "";
		private string UserInfoString = "";

		public ClassBuyerLevel(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		/// <summary>
		/// Builds a fresh proxy for each call: its default URL goes with ServerAddress through
		/// ClassData.SetUrl, and it sends the process's default credentials.
		/// </summary>
		private WebServiceBuyerLevel.WebServiceBuyerLevel Service()
		{
			WebServiceBuyerLevel.WebServiceBuyerLevel Service = new WebServiceBuyerLevel.WebServiceBuyerLevel();
			string ss = Service.Url;
			ClassData.SetUrl(ref ss, ServerAddress);
			Service.Url = ss;
			Service.Credentials = CredentialCache.DefaultCredentials;
			return Service;
		}

		/// <summary>
		/// 使用Web服务，按等级顺序装载客户等级列表
		/// </summary>
		public bool Load(ref string ErrorMessage)
		{
			try
			{
				string e = "";
				DataSet DS = Service().GetBuyerLevel(UserInfoString, ref e);
				if (e == "")
				{
					// Clear then Merge replaces the rows in the same DataSet object, so anyone
					// holding BuyerLevelListDS sees the new list.
					BuyerLevelListDS.Clear();
					BuyerLevelListDS.Merge(DS);
					RowCount = BuyerLevelListDS.Tables[0].Rows.Count;
					return true;
				}
				ErrorMessage = ErrorMessage + e + "装载客户等级列表失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool Add(int BuyerLevel, string BuyerLevelName, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service().InsertBuyerLevel(UserInfoString, BuyerLevel, BuyerLevelName, Memo, ref ErrorMessage))
				{
					// A successful write still returns false if this reload fails.
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "新增客户等级失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool Update(string OldBuyerLevelName, string BuyerLevelName, string Memo, ref string ErrorMessage)
		{
			try
			{
				if (Service().UpdateBuyerLevel(UserInfoString, OldBuyerLevelName, BuyerLevelName, Memo, ref ErrorMessage))
				{
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "更新客户等级失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool Delete(string BuyerLevelName, ref string ErrorMessage)
		{
			try
			{
				if (Service().DeleteBuyerLevel(UserInfoString, BuyerLevelName, ref ErrorMessage))
				{
					return Load(ref ErrorMessage);
				}
				ErrorMessage = ErrorMessage + "删除客户等级失败。\n";
			}
			catch (Exception ep)
			{
				ErrorMessage = ErrorMessage + ep.Message + "\n连接服务器失败。\n";
			}
			return false;
		}

		public bool BuyerLevelNameExist(string BuyerLevelName)
		{
			// Compares trimmed, upper-cased names, so " vip " matches a stored "VIP".
			for (int i = 0; i < RowCount; i++)
			{
				if (BuyerLevelListDS.Tables[0].Rows[i]["等级名称"].ToString().Trim().ToUpper() == BuyerLevelName.Trim().ToUpper())
				{
					return true;
				}
			}
			return false;
		}
	}
}
