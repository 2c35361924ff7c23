/*
 * Keeps stock-count sheets and their detail lines, building on the ClassStorageBill and
 * ClassStorageBillDetail base classes. The sheet class hands the base a web service name, ID
 * column and table name, and produces detail objects through NewDetail. Account-state changes go
 * to the server first; the local rows are patched or reloaded only when the server reports
 * success. Error texts accumulate by appending, so callers see every failure reason in order.
 */
using System;
using System.Collections;
using System.Data;

namespace ClassLibraryOperation.MerchandiseStorage
{
	/// <summary>
	/// 商品盘点表操作类：CheckStorageListDS 每行一张盘点表，CheckStorageDetail 为同序的 ClassCheckStorageDetail；
	/// 盘点差异由盈亏单（ClassPAL.AddFromCheckStorage）记账
	/// </summary>
	public class ClassCheckStorage : ClassStorageBill
	{
		public DataSet CheckStorageListDS { get { return ListDS; } }
		public ArrayList CheckStorageDetail { get { return Detail; } }

		/// <summary>
		/// The three strings configure the base: a web service name, the ID column name and the
		/// table name it works with.
		/// </summary>
		public ClassCheckStorage(ClassSystemParameter SystemParameter) : base(SystemParameter, "WebServiceCheckStorage", "盘点表编号", "商品盘点表") { }

		protected override ClassStorageBillDetail NewDetail() { return new ClassCheckStorageDetail(); }

		public string GetNewCheckStorageID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }

		public bool CheckStorageIDExist(string CheckStorageID, ref string ErrorMessage) { return IDExist(CheckStorageID, ref ErrorMessage); }

		public bool Add(string CheckStorageID, DateTime CheckStorageDate, string Type, string Warehouse, string Staff, ref string ErrorMessage)
		{
			// "否" sets the initial account state, which UpdateCheckStorageAccountState can later
			// change.
			return Save("", new object[] { CheckStorageID, CheckStorageDate, Type, Warehouse, Staff, "否" }, ref ErrorMessage);
		}

		/// <summary>
		/// 更新盘点表的记账（结束）状态
		/// </summary>
		public bool UpdateCheckStorageAccountState(string CheckStorageID, string State, ref string ErrorMessage)
		{
			try
			{
				// The server is updated first, so the local list never shows a state the server
				// rejected.
				if (WS().UpdateAccountState(UserInfoString, CheckStorageID, State, ref ErrorMessage))
				{
					// If the sheet is not in the loaded list, the server change still counts and
					// true is returned.
					int i = Find(CheckStorageID);
					if (i >= 0)
						ListDS.Tables[0].Rows[i]["记账状态"] = State;
					return true;
				}
			}
			catch (Exception e)
			{
				// The exception text is appended and control falls through, so the error code
				// below is appended as well.
				ErrorMessage = ErrorMessage + e.Message;
			}
			// Reached both on a false server result and after an exception, so ErrorMessage always
			// ends with this code on failure.
			ErrorMessage = ErrorMessage + "错误代码：0712130150。更新盘点表记账状态失败。\n";
			return false;
		}
	}

	public class ClassCheckStorageDetail : ClassStorageBillDetail
	{
		public DataSet CheckStorageDetailListDS { get { return ListDS; } set { ListDS = value; } }

		public bool Add(string MerchandiseID, string MerchandiseName, string Unit, decimal Amount, decimal CurrentAmount, decimal DiffAmount, ref string ErrorMessage)
		{
			// New lines default to a check state of "是" and an account state of "否".
			return Add(MerchandiseID, MerchandiseName, Unit, Amount, CurrentAmount, DiffAmount, "是", "否", ref ErrorMessage);
		}

		public bool Add(string MerchandiseID, string MerchandiseName, string Unit, decimal Amount, decimal CurrentAmount, decimal DiffAmount, string CheckState, string AccountState, ref string ErrorMessage)
		{
			return Save(ref ErrorMessage, MerchandiseID, MerchandiseName, Unit, Amount, CurrentAmount, DiffAmount, CheckState, AccountState);
		}

		/// <summary>
		/// 改为新的盘点数量，DiffAmount 返回新的盈亏数量
		/// </summary>
		public bool Update(string MerchandiseID, string MerchandiseName, decimal CurrentAmount, ref decimal DiffAmount, ref string ErrorMessage)
		{
			// The line is found by 商品内码. A missing merchandise fails with its own error code and
			// leaves DiffAmount unchanged.
			int i = RowOf("商品内码", MerchandiseID);
			if (i < 0)
			{
				ErrorMessage = ErrorMessage + "错误代码：0712130151。盘点表中没有该商品。\n";
				return false;
			}
			DataRow R = ListDS.Tables[0].Rows[i];
			decimal Amount = Convert.ToDecimal(R["账面数量"]);
			// Example: a book quantity of 10 and a counted quantity of 7 give a DiffAmount of -3,
			// which the caller also receives through the ref parameter.
			DiffAmount = CurrentAmount - Amount;
			// Saves through Add and keeps the row's unit and account state. The check state is set
			// to "是".
			return Add(MerchandiseID, MerchandiseName, R["计量单位"].ToString(), Amount, CurrentAmount, DiffAmount, "是", R["记账状态"].ToString(), ref ErrorMessage);
		}

		public bool Delete(string MerchandiseID, ref string ErrorMessage) { return Remove(MerchandiseID, ref ErrorMessage); }

		public bool MerchandiseExist(string MerchandiseID) { return RowOf("商品内码", MerchandiseID) >= 0; }

		public bool MerchandiseInDetailList(string MerchandiseID) { return MerchandiseExist(MerchandiseID); }

		public bool UpdateDetailAccounttingState(string MerchandiseID, string State, ref string ErrorMessage)
		{
			try
			{
				// On server success the whole detail list is reloaded, and Load's result becomes
				// the return value.
				if (WS().UpdateDetailAccountState(UserInfoString, BillID, MerchandiseID, State, ref ErrorMessage))
					return Load(ref ErrorMessage);
			}
			catch (Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
			}
			ErrorMessage = ErrorMessage + "错误代码：0712130152。更新盘点表详细信息记账状态失败。\n";
			return false;
		}
	}
}
