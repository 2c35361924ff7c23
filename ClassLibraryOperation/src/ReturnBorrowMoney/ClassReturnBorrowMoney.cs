/*
 * Gives the 借入资金归还单 bill its list, insert, update, new-ID, ID-check and delete operations. Each
 * method wraps a ServiceReturnBorrowMoney call in a lambda and passes it, with the caller's ref
 * ErrorMessage, to a helper inherited from ClassMoneyBill. The SOAP call runs only when that
 * helper invokes the delegate.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.ReturnBorrowMoney
{
    // 借入资金归还单
    public class ClassReturnBorrowMoney : ClassMoneyBill
    {
        public DataSet ReturnBorrowMoneyListDS { get { return ListDS; } }

        /// <summary>
        /// The base receives the ID column name 借入资金归还单编号 and the bill name 借入资金归还单 as plain
        /// strings.
        /// </summary>
        public ClassReturnBorrowMoney(ClassSystemParameter SystemParameter) : base(SystemParameter, "借入资金归还单编号", "借入资金归还单") { }

        /// <summary>
        /// This class keeps no proxy field, so each lambda fetches the proxy afresh through the
        /// inherited generic Service method.
        /// </summary>
        private ServiceReturnBorrowMoney S() { return Service<ServiceReturnBorrowMoney>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            // FromDate and BeforeDate go both to the helper and, through the captured lambda, to
            // the service call.
            return Load(FromDate, BeforeDate, (ref string e) => S().GetReturnBorrowMoneyList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string ReturnBorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // true selects Save's insert path, and Update passes false. The field values are also
            // handed to Save separately from the lambda.
            return Save((ref string e) => S().InsertReturnBorrowMoneyBaseInfo(UserInfoString, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), true, ref ErrorMessage, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public bool Update(string ReturnBorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save((ref string e) => S().UpdateReturnBorrowMoneyBaseInfo(UserInfoString, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), false, ref ErrorMessage, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public string GetNewReturnBorrowMoneyID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewReturnBorrowMoneyID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool ReturnBorrowMoneyIDExist(string ReturnBorrowMoneyID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().ReturnBorrowMoneyIDExist(UserInfoString, ReturnBorrowMoneyID, ref e), ref ErrorMessage);
        }

        public bool Delete(string ReturnBorrowMoneyID, ref string ErrorMessage)
        {
            return Delete(ReturnBorrowMoneyID, (ref string e) => S().DeleteReturnBorrowMoney(UserInfoString, ReturnBorrowMoneyID, ref e), ref ErrorMessage);
        }
    }
}
