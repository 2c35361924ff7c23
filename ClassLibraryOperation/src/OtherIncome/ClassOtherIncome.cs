/*
 * Handles receipt bills (收款单). Each public operation wraps one ServiceOtherIncome web method in a
 * lambda and hands it to the matching inherited ClassMoneyBill helper. Every lambda takes the
 * error text by ref and forwards it to the proxy, so the helper chooses which string the service
 * writes into. IncomeListDS exposes the inherited ListDS.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.OtherIncome
{
    // 收款单
    public class ClassOtherIncome : ClassMoneyBill
    {
        public DataSet IncomeListDS { get { return ListDS; } }

        /// <summary>
        /// The two strings are the bill's ID label and its name, passed unchanged to the base.
        /// </summary>
        public ClassOtherIncome(ClassSystemParameter SystemParameter) : base(SystemParameter, "收款单编号", "收款单") { }

        /// <summary>
        /// Each call asks the inherited Service for a ServiceOtherIncome; nothing is cached in this
        /// class.
        /// </summary>
        private ServiceOtherIncome S() { return Service<ServiceOtherIncome>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            // FromDate and BeforeDate go both to the helper and into the captured call.
            return Load(FromDate, BeforeDate, (ref string e) => S().GetIncomeList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // Add passes true and Update passes false as the helper's flag. Both then pass the
            // field values in the service's parameter order, without UserInfoString.
            return Save((ref string e) => S().InsertIncome(UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref e), true, ref ErrorMessage, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
        }

        public bool Update(string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save((ref string e) => S().UpdateIncome(UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref e), false, ref ErrorMessage, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
        }

        public string GetNewIncomeID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewIncomeID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool IncomeIDExist(string IncomeID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().IncomeIDExist(UserInfoString, IncomeID, ref e), ref ErrorMessage);
        }

        public bool Delete(string IncomeID, ref string ErrorMessage)
        {
            // IncomeID is passed both to the helper and inside the delete call.
            return Delete(IncomeID, (ref string e) => S().DeleteIncome(UserInfoString, IncomeID, ref e), ref ErrorMessage);
        }
    }
}
