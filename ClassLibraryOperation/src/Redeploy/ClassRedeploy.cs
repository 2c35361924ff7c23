/*
 * Specializes the shared storage-bill base for transfer bills. The base constructor receives the
 * service name, ID column and bill title, NewDetail supplies the detail type, and the remaining
 * members forward to base methods under transfer names. Add and Update build the same six-value
 * array and differ only in the first Save argument: empty for Add, the bill ID for Update.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryOperation.MerchandiseStorage;

namespace ClassLibraryOperation.Redeploy
{
	/// <summary>
	/// 商品调拨单操作类：RedeployListDS 每行一张调拨单，RedeployDetail 为同序的 ClassRedeployDetail
	/// </summary>
	public class ClassRedeploy : ClassStorageBill
	{
		public DataSet RedeployListDS { get { return ListDS; } }
		public ArrayList RedeployDetail { get { return Detail; } }

		public ClassRedeploy(ClassSystemParameter SystemParameter) : base(SystemParameter, "WebServiceRedeploy", "调拨单编号", "商品调拨单") { }

		protected override ClassStorageBillDetail NewDetail() { return new ClassRedeployDetail(); }

		public string GetNewRedeployID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }

		public bool RedeployIDExist(string RedeployID, ref string ErrorMessage) { return IDExist(RedeployID, ref ErrorMessage); }

		public bool Add(string RedeployID, DateTime RedeployDate, string FromWarehouse, string ToWarehouse, decimal Money, string Staff, ref string ErrorMessage)
		{
			return Save("", new object[] { RedeployID, RedeployDate, FromWarehouse, ToWarehouse, Money, Staff }, ref ErrorMessage);
		}

		public bool Update(string RedeployID, DateTime RedeployDate, string FromWarehouse, string ToWarehouse, decimal Money, string Staff, ref string ErrorMessage)
		{
			return Save(RedeployID, new object[] { RedeployID, RedeployDate, FromWarehouse, ToWarehouse, Money, Staff }, ref ErrorMessage);
		}
	}

	public class ClassRedeployDetail : ClassStorageBillDetail
	{
		/// <summary>
		/// Unlike the bill class, the detail list has a setter, so a caller can replace ListDS
		/// outright.
		/// </summary>
		public DataSet RedeployDetailListDS { get { return ListDS; } set { ListDS = value; } }

		public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, ref string ErrorMessage)
		{
			return Save(ref ErrorMessage, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money);
		}

		/// <summary>
		/// The line number is passed to Remove as text.
		/// </summary>
		public bool Delete(int Number, ref string ErrorMessage) { return Remove(Number.ToString(), ref ErrorMessage); }

		public decimal TotalMoney() { return Total("调拨金额", ""); }
	}
}
