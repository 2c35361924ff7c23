/*
 * Applies the shared storage-bill client to merchandise transform bills keyed by 变幻单编号. It adds
 * template operations that the service runs against a bill. Each bill's lines carry a 变幻类型 and a
 * 单内序号 numbered separately per type, so lookups, deletions and new numbers take the type together
 * with the number. Template rows sit in their own DataSet, apart from the bill list. Template
 * calls return the service's boolean and add a message when it is false.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryOperation.MerchandiseStorage;

namespace ClassLibraryOperation.MerchandiseTransform
{
	/// <summary>
	/// 商品变幻单操作类：TransformListDS 每行一张变幻单，TransformDetail 为同序的 ClassTransformDetail；模板保存一张单据的商品
	/// </summary>
	public class ClassTransformBase : ClassStorageBill
	{
		public DataSet TransformListDS { get { return ListDS; } }
		public ArrayList TransformDetail { get { return Detail; } }
		public DataSet TransformModelListDS = new DataSet();

		public ClassTransformBase(ClassSystemParameter SystemParameter) : base(SystemParameter, "WebServiceMerchandiseTransform", "变幻单编号", "商品变幻单") { }

		protected override ClassStorageBillDetail NewDetail() { return new ClassTransformDetail(); }

		public string GetNewTransformID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }

		public bool TransformIDExist(string TransformID, ref string ErrorMessage) { return IDExist(TransformID, ref ErrorMessage); }

		public bool Add(string TransformID, DateTime TransformDate, string Warehouse, string Staff, string Memo, ref string ErrorMessage)
		{
			// An empty OldID makes the base Save insert a new bill, keyed by TransformID as the
			// first value.
			return Save("", new object[] { TransformID, TransformDate, Warehouse, Staff, Memo }, ref ErrorMessage);
		}

		public bool Update(string TransformID, DateTime TransformDate, string LastWarehouse, string Warehouse, string Staff, string Memo, ref string ErrorMessage)
		{
			// TransformID is both the old and the new key, so this updates a bill in place and
			// cannot rename it.
			return Save(TransformID, new object[] { TransformID, TransformDate, Warehouse, Staff, Memo }, ref ErrorMessage);
		}

		/// <summary>
		/// Forwards to the base Delete, which also drops the cached row and its detail at the same
		/// index.
		/// </summary>
		public bool Delete(string TransformID, string Warehouse, ref string ErrorMessage) { return Delete(TransformID, ref ErrorMessage); }

		public bool LoadModelList(ref string ErrorMessage)
		{
			try
			{
				// Cleared first so that templates deleted on the server do not linger in the list.
				TransformModelListDS.Clear();
				TransformModelListDS.Merge(WS().GetModelList(UserInfoString, ref ErrorMessage));
				if (ErrorMessage == "")
					return true;
			}
			catch (Exception e)
			{
				ErrorMessage = ErrorMessage + e.Message;
			}
			ErrorMessage = ErrorMessage + "错误代码：0712130130。装载商品变幻模板失败。\n";
			return false;
		}

		public bool AddModel(string TransformID, string ModelName, string Memo, ref string ErrorMessage)
		{
			// The proxy call runs before Call sees its result, so an exception from the service
			// reaches the caller instead of becoming a message.
			return Call(WS().AddModel(UserInfoString, TransformID, ModelName, Memo, ref ErrorMessage), "保存商品变幻模板", ref ErrorMessage);
		}

		public bool DeleteModel(string ModelName, ref string ErrorMessage)
		{
			return Call(WS().DeleteModel(UserInfoString, ModelName, ref ErrorMessage), "删除商品变幻模板", ref ErrorMessage);
		}

		/// <summary>
		/// 用模板的商品替换变幻单的商品
		/// </summary>
		public bool ConvertWithModel(string TransformID, string ModelName, string Warehouse, ref string ErrorMessage)
		{
			// The work happens on the service; the cached lines of that bill are not reloaded
			// here.
			return Call(WS().ConvertWithModel(UserInfoString, TransformID, ModelName, Warehouse, ref ErrorMessage), "套用商品变幻模板", ref ErrorMessage);
		}

		/// <summary>
		/// Passes the service's flag through unchanged, and when it is false appends a message
		/// naming the failed step.
		/// </summary>
		bool Call(bool Done, string What, ref string ErrorMessage)
		{
			if (!Done)
				ErrorMessage = ErrorMessage + "错误代码：0712130131。" + What + "失败。\n";
			return Done;
		}
	}

	/// <summary>
	/// 变幻单详细信息：变幻类型“变出”为原商品，“变入”为目标商品，单内序号在各类型内编号
	/// </summary>
	public class ClassTransformDetail : ClassStorageBillDetail
	{
		public string Warehouse = "";
		public DataSet TransformDetailListDS { get { return ListDS; } set { ListDS = value; } }

		public bool Load(DateTime TransformDate, ref string ErrorMessage) { return Load(ref ErrorMessage); }

		public bool Add(int Number, string Type, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, decimal RetailPrice, ref string ErrorMessage)
		{
			return Save(ref ErrorMessage, Number, Type, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, RetailPrice);
		}

		public bool Update(int Number, string Type, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, decimal RetailPrice, ref string ErrorMessage)
		{
			// Sends exactly what Add sends, so both go through the same SaveDetail call.
			return Add(Number, Type, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, RetailPrice, ref ErrorMessage);
		}

		/// <summary>
		/// For example, type 变出 with number 3 produces the key "变出-3".
		/// </summary>
		public bool Delete(int Number, string Type, ref string ErrorMessage) { return Remove(Type + "-" + Number, ref ErrorMessage); }

		public bool NumberExist(string Type, int Number) { return GetOperatingRowNumber(Type, Number) >= 0; }

		public int GetOperatingRowNumber(string Type, int Number)
		{
			// Scans only the first RowCount rows, which Load sets, so nothing is found before a
			// successful load. Type and number must match exactly, with no trimming or case
			// folding.
			for (int i = 0; i < RowCount; i++)
				if (ListDS.Tables[0].Rows[i]["变幻类型"].ToString() == Type && ListDS.Tables[0].Rows[i]["单内序号"].ToString() == Number.ToString())
					return i;
			return -1;
		}

		/// <summary>
		/// For example, 变出 lines numbered 1 and 2 plus a 变入 line numbered 5 give 3 for 变出 and 6 for
		/// 变入. A type with no lines starts at 1.
		/// </summary>
		public int GetNewNumber(string Type)
		{
			int Max = 0;
			if (ListDS.Tables.Count > 0)
				foreach (DataRow R in ListDS.Tables[0].Select("变幻类型 = '" + Type + "'"))
					Max = Math.Max(Max, Convert.ToInt32(R["单内序号"]));
			return Max + 1;
		}

		/// <summary>
		/// Sums 金额 over the 变出 lines, treating empty amounts as zero; TargetTotalMoney does the
		/// same for the 变入 lines.
		/// </summary>
		public decimal OriginalTotalMoney() { return Total("金额", "变幻类型 = '变出'"); }

		public decimal TargetTotalMoney() { return Total("金额", "变幻类型 = '变入'"); }
	}
}
