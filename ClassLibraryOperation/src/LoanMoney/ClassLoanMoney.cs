/*
 * Gives the loan-out money bill its list, add, update, numbering, existence and delete operations
 * by wrapping each ServiceLoanMoney call in a lambda that carries a ref error string and handing
 * it to the ClassMoneyBill helpers. LoanMoneyListDS exposes the base class's ListDS.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.LoanMoney
{
    // 借出资金单
    public class ClassLoanMoney : ClassMoneyBill
    {
        public DataSet LoanMoneyListDS { get { return ListDS; } }

        public ClassLoanMoney(ClassSystemParameter SystemParameter) : base(SystemParameter, "借出资金单编号", "借出资金单") { }

        /// <summary>
        /// This is evaluated inside each lambda, so the proxy is obtained when the base helper
        /// invokes it.
        /// </summary>
        private ServiceLoanMoney S() { return Service<ServiceLoanMoney>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            return Load(FromDate, BeforeDate, (ref string e) => S().GetLoanMoneyList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string LoanMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // Memo is an extra field, both in the service call and in the values passed to Save;
            // true marks an add.
            return Save((ref string e) => S().InsertLoanMoneyBaseInfo(UserInfoString, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), true, ref ErrorMessage, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public bool Update(string LoanMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // false marks an update; otherwise this matches Add.
            return Save((ref string e) => S().UpdateLoanMoneyBaseInfo(UserInfoString, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref e), false, ref ErrorMessage, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
        }

        public string GetNewLoanMoneyID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewLoanMoneyID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool LoanMoneyIDExist(string LoanMoneyID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().LoanMoneyIDExist(UserInfoString, LoanMoneyID, ref e), ref ErrorMessage);
        }

        public bool Delete(string LoanMoneyID, ref string ErrorMessage)
        {
            return Delete(LoanMoneyID, (ref string e) => S().DeleteLoanMoney(UserInfoString, LoanMoneyID, ref e), ref ErrorMessage);
        }
    }
}
