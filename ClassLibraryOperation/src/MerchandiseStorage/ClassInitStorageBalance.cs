/*
 * Specializes the shared storage-bill client for opening stock. Each list row is one warehouse's
 * initialization sheet, keyed by the 仓库 column. Recording a merchandise line first loads the list
 * if needed and creates the warehouse's sheet on first use. It then saves the line through that
 * sheet's detail object, which reloads its rows from the service.
 */
using System;
using System.Collections;
using System.Data;

namespace ClassLibraryOperation.MerchandiseStorage
{
	/// <summary>
	/// 商品库存初始化操作类：每个仓库一张初始化表（编号为仓库），InitStorageBalanceDetail 为同序的 ClassInitStorageBalanceDetail
	/// </summary>
	public class ClassInitStorageBalance : ClassStorageBill
	{
		public DataSet InitStorageBalanceListDS { get { return ListDS; } }
		public ArrayList InitStorageBalanceDetail { get { return Detail; } }

		/// <summary>
		/// The service name selects the endpoint, and "仓库" is the column that Find and the base
		/// Save match keys on. The bill name only appears in error messages.
		/// </summary>
		public ClassInitStorageBalance(ClassSystemParameter SystemParameter) : base(SystemParameter, "WebServiceInitStorageBalance", "仓库", "商品库存初始化表") { }

		/// <summary>
		/// Every detail built by Load or Save is of the initialization type, which the cast in
		/// InitStorageBalanceDetailAccountting relies on.
		/// </summary>
		protected override ClassStorageBillDetail NewDetail() { return new ClassInitStorageBalanceDetail(); }

		/// <summary>
		/// Asks for the whole date range; repeating the call with the same range returns at once
		/// from the base Load's cache.
		/// </summary>
		public bool Load(ref string ErrorMessage) { return Load(DateTime.MinValue, DateTime.MaxValue, ref ErrorMessage); }

		public bool WarehouseNameExist(string WarehouseName, ref string ErrorMessage) { return IDExist(WarehouseName, ref ErrorMessage); }

		public bool Add(string WarehouseName, DateTime InitDate, string Staff, ref string ErrorMessage)
		{
			// An empty OldID makes the base Save treat this as a new sheet, and the warehouse
			// name, as the first value, becomes its key.
			return Save("", new object[] { WarehouseName, InitDate, Staff }, ref ErrorMessage);
		}

		public bool Update(string WarehouseName, DateTime InitDate, string Staff, ref string ErrorMessage)
		{
			// The warehouse name is both the old key and the first value, so the existing row is
			// updated in place.
			return Save(WarehouseName, new object[] { WarehouseName, InitDate, Staff }, ref ErrorMessage);
		}

		/// <summary>
		/// 记入一个商品的初始库存：仓库没有初始化表时先新增
		/// </summary>
		public bool InitStorageBalanceDetailAccountting(string WarehouseName, DateTime InitDate, string MerchandiseID, string MerchandiseName, decimal Price, decimal Amount, ref string ErrorMessage)
		{
			// Find searches only the cached list, so the list is fetched once before the warehouse
			// is looked up.
			if (!Loaded && !Load(ref ErrorMessage))
				return false;
			if (Find(WarehouseName) < 0 && !Add(WarehouseName, InitDate, "", ref ErrorMessage))
				return false;
			// Find is called again because Add may have appended a new row and detail at the end;
			// a list row index is also the Detail index.
			ClassInitStorageBalanceDetail D = (ClassInitStorageBalanceDetail)Detail[Find(WarehouseName)];
			return D.Add(MerchandiseID, MerchandiseName, "", Price, Amount, ref ErrorMessage);
		}

		/// <summary>
		/// 指定仓库（空为全部）的初始化商品明细
		/// </summary>
		public DataSet LoadInitDetail(string WarehouseName, ref string ErrorMessage)
		{
			DataSet DS = new DataSet();
			try
			{
				DS.Merge(WS().LoadInitDetail(UserInfoString, WarehouseName, ref ErrorMessage));
			}
			catch (Exception e)
			{
				// On an exception the caller gets an empty DataSet rather than null, with the
				// reason in ErrorMessage.
				ErrorMessage = ErrorMessage + e.Message + "错误代码：0712130140。装载商品库存初始化明细失败。\n";
			}
			return DS;
		}
	}

	public class ClassInitStorageBalanceDetail : ClassStorageBillDetail
	{
		public DataSet InitStorageBalanceDetailListDS { get { return ListDS; } set { ListDS = value; } }

		public bool Add(string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, ref string ErrorMessage)
		{
			return Save(ref ErrorMessage, MerchandiseID, MerchandiseName, Unit, Price, Amount);
		}

		public bool Update(string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, ref string ErrorMessage)
		{
			return Save(ref ErrorMessage, MerchandiseID, MerchandiseName, Unit, Price, Amount);
		}

		public bool Delete(string MerchandiseID, string MerchandiseName, ref string ErrorMessage) { return Remove(MerchandiseID, ref ErrorMessage); }

		public bool MerchandiseInDetailList(string MerchandiseID) { return RowOf("商品内码", MerchandiseID) >= 0; }
	}
}
