/*
 * Handles payment bills (付款单) the same way the receipt bill class does. Each public operation
 * wraps one ServiceOtherPayout web method in a lambda and passes it to the matching inherited
 * ClassMoneyBill helper. The lambdas take the error text by ref and hand it to the proxy, so the
 * helper supplies the string the service writes into. PayoutListDS exposes the inherited ListDS.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.OtherPayout
{
    // 付款单
    public class ClassOtherPayout : ClassMoneyBill
    {
        public DataSet PayoutListDS { get { return ListDS; } }

        /// <summary>
        /// The ID label and bill name given to the base are the payment-bill versions.
        /// </summary>
        public ClassOtherPayout(ClassSystemParameter SystemParameter) : base(SystemParameter, "付款单编号", "付款单") { }

        /// <summary>
        /// A proxy is requested from the inherited Service on every call, so no proxy is kept here.
        /// </summary>
        private ServiceOtherPayout S() { return Service<ServiceOtherPayout>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            // The date bounds reach both the helper and the captured service call.
            return Load(FromDate, BeforeDate, (ref string e) => S().GetPayoutList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            // The helper's flag is true here and false in Update. The values follow the service's
            // parameter order, minus UserInfoString.
            return Save((ref string e) => S().InsertPayout(UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref e), true, ref ErrorMessage, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
        }

        public bool Update(string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            return Save((ref string e) => S().UpdatePayout(UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref e), false, ref ErrorMessage, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
        }

        public string GetNewPayoutID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewPayoutID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool PayoutIDExist(string PayoutID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().PayoutIDExist(UserInfoString, PayoutID, ref e), ref ErrorMessage);
        }

        public bool Delete(string PayoutID, ref string ErrorMessage)
        {
            // PayoutID goes to the helper and also into the delete call.
            return Delete(PayoutID, (ref string e) => S().DeletePayout(UserInfoString, PayoutID, ref e), ref ErrorMessage);
        }
    }
}
