/*
 * Binds ClassGoodsBill and ClassGoodsBillDetail to two bill kinds, 借入 and 还出, exposing the shared
 * cache and operations under kind-specific names. Each bill class passes its Kind to the base and
 * creates the matching detail type in NewDetail, so the Details of a 借入 list hold
 * ClassMerchandiseBorrowDetail objects. Add and Update both go to the base Save and differ only in
 * IsNew. Lines of a 还出 bill name the 借入 bill and line they return, while 借入 lines send an empty
 * source.
 */
using System;
using System.Collections;
using System.Data;

namespace ClassLibraryOperation.MerchandiseBorrow
{
    // 借入单 (goods borrowed in): BorrowListDS and, at the same position, BorrowDetail.
    public class ClassMerchandiseBorrowBase : ClassGoodsBill
    {
        /// <summary>
        /// GetBorrowBalanceListByMerchandiseID fills this only when that call succeeds; otherwise
        /// it keeps its previous content.
        /// </summary>
        public DataSet BorrowBalanceListDS = new DataSet();

        public ClassMerchandiseBorrowBase(ClassSystemParameter SystemParameter) : base(SystemParameter, "借入") { }
        protected override ClassGoodsBillDetail NewDetail(string BillID) { return new ClassMerchandiseBorrowDetail(SystemParameter, BillID); }
        /// <summary>
        /// Returns the current base field; Load assigns a new DataSet, so a reference taken before
        /// Load does not see the reloaded list.
        /// </summary>
        public DataSet BorrowListDS { get { return ListDS; } }
        public ArrayList BorrowDetail { get { return Details; } }
        public bool BorrowIDExist(string BorrowID, ref string ErrorMessage) { return IDExist(BorrowID, ref ErrorMessage); }
        public string GetNewBorrowID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }
        public bool GetBorrowBalanceListByMerchandiseID(string MerchandiseID, ref string ErrorMessage) { return GetBalanceList(MerchandiseID, ref BorrowBalanceListDS, ref ErrorMessage); }

        /// <summary>
        /// Vendor becomes the bill's Bargainer, stored in the cached 债务人 column.
        /// </summary>
        public bool Add(string BorrowID, DateTime BorrowDate, string Vendor, decimal Money, string ReturnState, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save(true, BorrowID, BorrowDate, Vendor, Money, ReturnState, Staff, Memo, ref ErrorMessage);
        }

        public bool Update(string BorrowID, DateTime BorrowDate, string Vendor, decimal Money, string ReturnState, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save(false, BorrowID, BorrowDate, Vendor, Money, ReturnState, Staff, Memo, ref ErrorMessage);
        }
    }

    public class ClassMerchandiseBorrowDetail : ClassGoodsBillDetail
    {
        /// <summary>
        /// Without SystemParameter this instance cannot reach the server; lines can only be
        /// supplied through BorrowDetailListDS.
        /// </summary>
        public ClassMerchandiseBorrowDetail() { }
        public ClassMerchandiseBorrowDetail(ClassSystemParameter SystemParameter, string BorrowID) : base(SystemParameter, "借入", BorrowID) { }
        /// <summary>
        /// The setter does not change RowCount, so GetNewNumber, NumberExist and TotalMoney still
        /// read only as many rows as the last Load counted.
        /// </summary>
        public DataSet BorrowDetailListDS { get { return ListDS; } set { ListDS = value; } }

        // 归还状态 and 已还数量 follow the returns on the server.
        public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string ReturnState, decimal Returned, ref string ErrorMessage)
        {
            return Save(Number, "", 0, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }

        public bool Update(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            return Save(Number, "", 0, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }
    }

    // 还出单 (borrowed goods returned out): BorrowReturnListDS and, at the same position, BorrowReturnDetail.
    public class ClassMerchandiseBorrowReturnBase : ClassGoodsBill
    {
        /// <summary>
        /// Bill kind 还出, whose lines refer back to 借入 lines.
        /// </summary>
        public ClassMerchandiseBorrowReturnBase(ClassSystemParameter SystemParameter) : base(SystemParameter, "还出") { }
        protected override ClassGoodsBillDetail NewDetail(string BillID) { return new ClassMerchandiseBorrowReturnDetail(SystemParameter, BillID); }
        public DataSet BorrowReturnListDS { get { return ListDS; } }
        public ArrayList BorrowReturnDetail { get { return Details; } }
        public bool BorrowReturnIDExist(string BorrowReturnID, ref string ErrorMessage) { return IDExist(BorrowReturnID, ref ErrorMessage); }
        public string GetNewBorrowReturnID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }
        public bool Delete(string BorrowReturnID, bool Refresh, ref string ErrorMessage) { return Delete(BorrowReturnID, ref ErrorMessage); }

        public bool Add(string BorrowReturnID, DateTime ReturnDate, string Vendor, decimal Money, string Staff, string Memo, ref string ErrorMessage)
        {
            // ReturnState is passed as "", which Save writes to 归还状态 only if the loaded list has
            // that column.
            return Save(true, BorrowReturnID, ReturnDate, Vendor, Money, "", Staff, Memo, ref ErrorMessage);
        }

        public bool Update(string BorrowReturnID, DateTime ReturnDate, string Vendor, decimal Money, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save(false, BorrowReturnID, ReturnDate, Vendor, Money, "", Staff, Memo, ref ErrorMessage);
        }
    }

    public class ClassMerchandiseBorrowReturnDetail : ClassGoodsBillDetail
    {
        public ClassMerchandiseBorrowReturnDetail() { }
        public ClassMerchandiseBorrowReturnDetail(ClassSystemParameter SystemParameter, string BorrowReturnID) : base(SystemParameter, "还出", BorrowReturnID) { }
        public DataSet BorrowReturnDetailListDS { get { return ListDS; } set { ListDS = value; } }
        /// <summary>
        /// Asks about a 借入 bill, so BorrowID must be a 借入 bill number and Number one of its 单内序号
        /// values.
        /// </summary>
        public bool getNotReturnAmount(string BorrowID, int Number, ref decimal Amount, ref string ErrorMessage) { return NotReturnAmount("借入", BorrowID, Number, ref Amount, ref ErrorMessage); }

        /// <summary>
        /// BorrowID and BorrowNumber are sent as SourceID and SourceNumber, naming the 借入 line this
        /// line returns.
        /// </summary>
        public bool Add(int Number, string BorrowID, int BorrowNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            return Save(Number, BorrowID, BorrowNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }

        public bool Update(int Number, string BorrowID, int BorrowNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            return Save(Number, BorrowID, BorrowNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }
    }
}
