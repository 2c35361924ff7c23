/*
 * Manages merchandise profit-and-loss bills (商品盈亏单) on top of the inherited ClassStorageBill,
 * whose constructor receives WebServicePAL, the ID label and the bill name. Ordinary operations
 * forward to inherited helpers. The two check-storage operations call WS() directly and clear
 * Loaded only when they succeed. ClassPALDetail holds one bill's detail list, adds rows to it and
 * removes them by number.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryOperation.MerchandiseStorage;

namespace ClassLibraryOperation.PAL
{
	/// <summary>
	/// 商品盈亏单操作类：PALListDS 每行一张盈亏单，PALDetail 为同序的 ClassPALDetail
	/// </summary>
	public class ClassPAL : ClassStorageBill
	{
		public DataSet PALListDS { get { return ListDS; } }
		public ArrayList PALDetail { get { return Detail; } }

		public ClassPAL(ClassSystemParameter SystemParameter) : base(SystemParameter, "WebServicePAL", "盈亏单编号", "商品盈亏单") { }

		/// <summary>
		/// Overrides the base factory so that the detail objects of this bill type are
		/// ClassPALDetail.
		/// </summary>
		protected override ClassStorageBillDetail NewDetail() { return new ClassPALDetail(); }

		public string GetNewPALID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }

		public bool PALIDExist(string PALID, ref string ErrorMessage) { return IDExist(PALID, ref ErrorMessage); }

		public bool Add(string PALID, DateTime PALDate, string Warehouse, string Staff, string Memo, ref string ErrorMessage)
		{
			// Add passes an empty first argument and Update passes PALID; in both, the value array
			// is PALID, PALDate, Warehouse, Staff, Memo.
			return Save("", new object[] { PALID, PALDate, Warehouse, Staff, Memo }, ref ErrorMessage);
		}

		public bool Update(string PALID, DateTime PALDate, string Warehouse, string Staff, string Memo, ref string ErrorMessage)
		{
			return Save(PALID, new object[] { PALID, PALDate, Warehouse, Staff, Memo }, ref ErrorMessage);
		}

		/// <summary>
		/// 根据盘点表中指定商品的盈亏数量生成一张新盈亏单，PALID 返回其编号
		/// </summary>
		public bool AddFromCheckStorage(string CheckStorageID, ArrayList MerchandiseIDs, ArrayList MerchandiseNames, ref string PALID, ref string ErrorMessage)
		{
			try
			{
				// ToArray(typeof(string)) throws InvalidCastException if any element is not a
				// string, and the catch below reports that like a failed call. PALID is passed by
				// ref into the call.
				if (WS().AddFromCheckStorage(UserInfoString, CheckStorageID, (string[])MerchandiseIDs.ToArray(typeof(string)), ref PALID, ref ErrorMessage))
				{
					// Loaded is set to false only on success; after a failure it keeps its value.
					Loaded = false;
					return true;
				}
			}
			catch (Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
			}
			ErrorMessage = ErrorMessage + "错误代码：0712130120。根据盘点表生成盈亏单失败。\n";
			return false;
		}

		/// <summary>
		/// 删除盘点表某商品所生成的盈亏单详细信息，并将该商品置为未记账
		/// </summary>
		public bool ClearPALDetailFromCheckStorage(string Warehouse, string CheckStorageID, string MerchandiseID, string PALID, int SerialNumber, DateTime PALDate, ref string ErrorMessage)
		{
			try
			{
				// Of the method's arguments, only CheckStorageID, MerchandiseID, PALID and
				// SerialNumber go into this call.
				if (WS().ClearPALDetailFromCheckStorage(UserInfoString, CheckStorageID, MerchandiseID, PALID, SerialNumber, ref ErrorMessage))
				{
					Loaded = false;
					return true;
				}
			}
			catch (Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
			}
			ErrorMessage = ErrorMessage + "错误代码：0712130121。清除盘点表生成的盈亏单详细信息失败。\n";
			return false;
		}
	}

	public class ClassPALDetail : ClassStorageBillDetail
	{
		public DataSet PALDetailListDS { get { return ListDS; } set { ListDS = value; } }

		public bool Add(int Number, string Type, string MerchandiseID, string MerchandiseName, string Unit, decimal AddAmount, decimal DecAmount, string Reason, ref string ErrorMessage)
		{
			// Number comes first, followed by the row fields in the order of the signature.
			return Save(ref ErrorMessage, Number, Type, MerchandiseID, MerchandiseName, Unit, AddAmount, DecAmount, Reason);
		}

		/// <summary>
		/// The number becomes its decimal text for Remove; for example, 3 becomes "3".
		/// </summary>
		public bool Delete(int Number, ref string ErrorMessage) { return Remove(Number.ToString(), ref ErrorMessage); }
	}
}
