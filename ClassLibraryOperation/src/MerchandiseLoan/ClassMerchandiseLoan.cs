/*
 * Wraps two kinds of stock bill, goods lent out and goods returned in, around the shared
 * ClassGoodsBill and ClassGoodsBillDetail base classes. Each bill class passes a fixed kind string
 * to its base constructor and overrides NewDetail, so the base builds the matching detail type.
 * Its own members only rename or forward to base members: ListDS, Details, IDExist, NewID, Save
 * and Delete. Return-detail rows carry the lent bill's ID and line number, and getNotReturnAmount
 * asks for the quantity still outstanding on a lent line.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryOperation.MerchandiseBorrow;

namespace ClassLibraryOperation.MerchandiseLoan
{
    // 借出单 (goods lent out): LoanListDS and, at the same position, LoanDetail.
    public class ClassMerchandiseLoanBase : ClassGoodsBill
    {
        /// <summary>
        /// Starts as an empty DataSet. It is passed by ref to GetBalanceList, so the callee may
        /// fill it or replace it entirely.
        /// </summary>
        public DataSet LoanBalanceListDS = new DataSet();

        /// <summary>
        /// "借出" is the kind string the base receives. The return-detail class passes the same
        /// string to NotReturnAmount to refer back to these bills.
        /// </summary>
        public ClassMerchandiseLoanBase(ClassSystemParameter SystemParameter) : base(SystemParameter, "借出") { }
        /// <summary>
        /// The base calls this hook to create a detail object per bill, so Details holds
        /// ClassMerchandiseLoanDetail instances.
        /// </summary>
        protected override ClassGoodsBillDetail NewDetail(string BillID) { return new ClassMerchandiseLoanDetail(SystemParameter, BillID); }
        public DataSet LoanListDS { get { return ListDS; } }
        public ArrayList LoanDetail { get { return Details; } }
        public bool LoanIDExist(string LoanID, ref string ErrorMessage) { return IDExist(LoanID, ref ErrorMessage); }
        public string GetNewLoanID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }
        /// <summary>
        /// Reports success as a bool. The balance rows land in LoanBalanceListDS rather than in the
        /// return value.
        /// </summary>
        public bool GetLoanBalanceListByMerchandiseID(string MerchandiseID, ref string ErrorMessage) { return GetBalanceList(MerchandiseID, ref LoanBalanceListDS, ref ErrorMessage); }

        public bool Add(string LoanID, DateTime LoanDate, string Vendor, decimal Money, string ReturnState, string Staff, string Memo, ref string ErrorMessage)
        {
            // The leading flag selects the new-bill path: true here, false in Update. Otherwise
            // both pass the same fields to Save.
            return Save(true, LoanID, LoanDate, Vendor, Money, ReturnState, Staff, Memo, ref ErrorMessage);
        }

        public bool Update(string LoanID, DateTime LoanDate, string Vendor, decimal Money, string ReturnState, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save(false, LoanID, LoanDate, Vendor, Money, ReturnState, Staff, Memo, ref ErrorMessage);
        }
    }

    public class ClassMerchandiseLoanDetail : ClassGoodsBillDetail
    {
        public ClassMerchandiseLoanDetail() { }
        public ClassMerchandiseLoanDetail(ClassSystemParameter SystemParameter, string LoanID) : base(SystemParameter, "借出", LoanID) { }
        public DataSet LoanDetailListDS { get { return ListDS; } set { ListDS = value; } }

        // 归还状态 and 已还数量 follow the returns on the server.
        public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string ReturnState, decimal Returned, ref string ErrorMessage)
        {
            // A lent line has no source bill, so "" and 0 fill the slots where return-detail lines
            // put LoanID and LoanNumber. ReturnState and Returned are accepted but not sent.
            return Save(Number, "", 0, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }

        public bool Update(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            // This makes the same Save call as Add, so any insert-or-update distinction for detail
            // lines rests inside Save.
            return Save(Number, "", 0, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }
    }

    // 还入单 (lent goods returned in): LoanReturnListDS and, at the same position, LoanReturnDetail.
    public class ClassMerchandiseLoanReturnBase : ClassGoodsBill
    {
        public ClassMerchandiseLoanReturnBase(ClassSystemParameter SystemParameter) : base(SystemParameter, "还入") { }
        /// <summary>
        /// The base creates ClassMerchandiseLoanReturnDetail objects for each return bill through
        /// this hook.
        /// </summary>
        protected override ClassGoodsBillDetail NewDetail(string BillID) { return new ClassMerchandiseLoanReturnDetail(SystemParameter, BillID); }
        public DataSet LoanReturnListDS { get { return ListDS; } }
        public ArrayList LoanReturnDetail { get { return Details; } }
        public bool LoanReturnIDExist(string LoanReturnID, ref string ErrorMessage) { return IDExist(LoanReturnID, ref ErrorMessage); }
        public string GetNewLoanReturnID(ref string ErrorMessage) { return NewID(ref ErrorMessage); }
        /// <summary>
        /// Forwards to the two-argument Delete inherited from ClassGoodsBill.
        /// </summary>
        public bool Delete(string LoanReturnID, bool Refresh, ref string ErrorMessage) { return Delete(LoanReturnID, ref ErrorMessage); }

        public bool Add(string LoanReturnID, DateTime ReturnDate, string Vendor, decimal Money, string Staff, string Memo, ref string ErrorMessage)
        {
            // Return bills have no return state of their own, so "" fills that position of Save.
            return Save(true, LoanReturnID, ReturnDate, Vendor, Money, "", Staff, Memo, ref ErrorMessage);
        }

        public bool Update(string LoanReturnID, DateTime ReturnDate, string Vendor, decimal Money, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save(false, LoanReturnID, ReturnDate, Vendor, Money, "", Staff, Memo, ref ErrorMessage);
        }
    }

    public class ClassMerchandiseLoanReturnDetail : ClassGoodsBillDetail
    {
        public ClassMerchandiseLoanReturnDetail() { }
        public ClassMerchandiseLoanReturnDetail(ClassSystemParameter SystemParameter, string LoanReturnID) : base(SystemParameter, "还入", LoanReturnID) { }
        public DataSet LoanReturnDetailListDS { get { return ListDS; } set { ListDS = value; } }
        /// <summary>
        /// Passes "借出" so the lookup targets the lent bill LoanID, line Number. The remaining
        /// quantity is written to Amount.
        /// </summary>
        public bool getNotReturnAmount(string LoanID, int Number, ref decimal Amount, ref string ErrorMessage) { return NotReturnAmount("借出", LoanID, Number, ref Amount, ref ErrorMessage); }

        public bool Add(int Number, string LoanID, int LoanNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            // LoanID and LoanNumber link this returned line back to the lent line it settles.
            return Save(Number, LoanID, LoanNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }

        public bool Update(int Number, string LoanID, int LoanNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            return Save(Number, LoanID, LoanNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref ErrorMessage);
        }
    }
}
