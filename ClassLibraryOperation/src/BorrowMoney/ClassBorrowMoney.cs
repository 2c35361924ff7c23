/*
 * Handles borrowed-money bills by wrapping each ServiceBorrowMoney call in a lambda and handing it
 * to the ClassMoneyBill helpers. Those helpers add the error text, cache the list by date range
 * and update the local list. The base class is given the bill-number column used to find rows and
 * the title used in messages.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.BorrowMoney
{
    // 借入资金单
    public class ClassBorrowMoney : ClassMoneyBill
    {
        public DataSet BorrowMoneyListDS { get { return ListDS; } }

        public ClassBorrowMoney(ClassSystemParameter SystemParameter) : base(SystemParameter, "借入资金单编号", "借入资金单") { }

        /// <summary>
        /// Creates a new proxy on each call, pointed at ServerAddress.
        /// </summary>
        private ServiceBorrowMoney S() { return Service<ServiceBorrowMoney>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            return Load(FromDate, BeforeDate, (ref string e) => S().GetBorrowMoneyList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string BorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // The trailing values must follow the local table's column order after the user ID
            // column, because Save writes Values[i] into column i + 1. BorrowMoneyID comes first
            // so that Update can find its row.
            return Save((ref string e) => S().InsertBorrowMoneyBaseInfo(UserInfoString, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), true, ref ErrorMessage, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public bool Update(string BorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save((ref string e) => S().UpdateBorrowMoneyBaseInfo(UserInfoString, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), false, ref ErrorMessage, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public string GetNewBorrowMoneyID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewBorrowMoneyID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool BorrowMoneyIDExist(string BorrowMoneyID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().BorrowMoneyIDExist(UserInfoString, BorrowMoneyID, ref e), ref ErrorMessage);
        }

        public bool Delete(string BorrowMoneyID, ref string ErrorMessage)
        {
            // Fails without calling the service when the bill is not in the loaded list.
            return Delete(BorrowMoneyID, (ref string e) => S().DeleteBorrowMoney(UserInfoString, BorrowMoneyID, ref e), ref ErrorMessage);
        }
    }
}
