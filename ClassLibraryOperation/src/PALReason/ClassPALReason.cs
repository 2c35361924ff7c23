/*
 * Fetches the profit-and-loss reason list from its web service, with the service URL rebased on
 * the configured server address, and fills combo boxes from the cached first table. Load has to
 * succeed before FillComboBox shows any reason, because RowCount stays 0 until then.
 */
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryCommon;
using ClassLibraryOperation.PALReason;

namespace ClassLibraryOperation.MerchandiseInfo
{
	/// <summary>
	/// 商品盈亏原因操作类
	/// </summary>
	public class ClassPALReason
	{
		public bool Loaded;
		public int RowCount;
		public DataSet PALReasonListDS = new DataSet();
		private string ServerAddress = "";
		private string UserInfoString = "";

		public ClassPALReason(ClassSystemParameter SystemParameter)
		{
			ServerAddress = SystemParameter.ServerAddress;
			UserInfoString = SystemParameter.UserInfoString;
		}

		public bool Load(ref string ErrorMessage)
		{
			// Once a load has succeeded, later calls return true without contacting the server,
			// unless a caller resets Loaded.
			if (Loaded)
				return true;
			try
			{
				ServicePALReason Service = new ServicePALReason();
				string url = Service.Url;
				ClassData.SetUrl(ref url, ServerAddress);
				Service.Url = url;
				PALReasonListDS.Clear();
				PALReasonListDS.Merge(Service.GetPALReason(UserInfoString, ref ErrorMessage));
				if (ErrorMessage == "")
				{
					RowCount = PALReasonListDS.Tables[0].Rows.Count;
					Loaded = true;
					return true;
				}
			}
			catch (Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
			}
			ErrorMessage = ErrorMessage + "错误代码：0712130160。装载商品盈亏原因失败。\n";
			return false;
		}

		/// <summary>
		/// 填写盈亏原因下拉列表；Mode 为 1 时第一行为“- 请选择 -”
		/// </summary>
		public void FillComboBox(ref ComboBox CB, int Mode)
		{
			CB.Items.Clear();
			if (Mode == 1)
				CB.Items.Add("- 请选择 -");
			// With Mode 1 each reason sits one index after its row: row 0 becomes item 1.
			for (int i = 0; i < RowCount; i++)
				CB.Items.Add(PALReasonListDS.Tables[0].Rows[i]["盈亏原因"].ToString());
		}
	}
}
