/*
 * Gives the payables-payment bill its list, add, update, numbering, existence and delete
 * operations by wrapping each ServiceDuePayout call in a lambda that carries a ref error string
 * and passing it to the matching ClassMoneyBill helper. A separate balance list is kept in its own
 * DataSet, apart from the base class's ListDS, and a loaded flag decides whether it is fetched
 * again.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.DuePayout
{
    // 应付账款付款单
    public class ClassDuePayout : ClassMoneyBill
    {
        public DataSet DuePayoutListDS { get { return ListDS; } }

        public ClassDuePayout(ClassSystemParameter SystemParameter) : base(SystemParameter, "应付账款付款单编号", "应付账款付款单") { }

        /// <summary>
        /// This is evaluated inside each lambda, so the proxy is obtained when the base helper runs
        /// the call, not when the wrapper is built.
        /// </summary>
        private ServiceDuePayout S() { return Service<ServiceDuePayout>(); }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            return Load(FromDate, BeforeDate, (ref string e) => S().GetDuePayoutList(UserInfoString, FromDate, BeforeDate, ref e), ref ErrorMessage);
        }

        public bool Add(string DuePayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        {
            // Add and Update differ only in the service method and the flag given to Save, which
            // is true here and false in Update.
            return Save((ref string e) => S().InsertDuePayout(UserInfoString, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ref e), true, ref ErrorMessage, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff);
        }

        public bool Update(string DuePayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        {
            return Save((ref string e) => S().UpdateDuePayout(UserInfoString, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ref e), false, ref ErrorMessage, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff);
        }

        public string GetNewDuePayoutID(ref string ErrorMessage)
        {
            return NewID((ref string e) => S().NewDuePayoutID(UserInfoString, ref e), ref ErrorMessage);
        }

        public bool DuePayoutIDExist(string DuePayoutID, ref string ErrorMessage)
        {
            return Exist((ref string e) => S().DuePayoutIDExist(UserInfoString, DuePayoutID, ref e), ref ErrorMessage);
        }

        public bool Delete(string DuePayoutID, ref string ErrorMessage)
        {
            return Delete(DuePayoutID, (ref string e) => S().DeleteDuePayout(UserInfoString, DuePayoutID, ref e), ref ErrorMessage);
        }

        /// <summary>
        /// Once this is true, GetDuePayoutBalanceList returns true without calling the server;
        /// setting it to false makes the next call reload.
        /// </summary>
        public bool BalanceListLoaded;
        public DataSet DuePayoutBalanceListDS = new DataSet();

        //装载应付账款余额列表
        public bool GetDuePayoutBalanceList(ref string ErrorMessage)
        {
            DataSet ds = null;
            // The lambda succeeds only when the service returns a DataSet and leaves the error
            // text empty; on failure the flag stays false, nothing is merged, and false is
            // returned.
            if (!BalanceListLoaded && Try((ref string e) => (ds = S().GetDuePayoutBalanceList(UserInfoString, ref e)) != null && e == "", "装载应付账款余额列表失败。", ref ErrorMessage))
            {
                // Clearing before Merge keeps rows from an earlier load from mixing with the new
                // ones.
                DuePayoutBalanceListDS.Clear();
                DuePayoutBalanceListDS.Merge(ds);
                BalanceListLoaded = true;
            }
            return BalanceListLoaded;
        }
    }
}
