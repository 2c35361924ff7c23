using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.OtherPayout
{
    // 付款单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassOtherPayout
    {
        public DataSet PayoutListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassOtherPayout(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceOtherPayout Service()
        {
            ServiceOtherPayout s = new ServiceOtherPayout();
            string url = s.Url;
            ClassData.SetUrl(ref url, ServerAddress);
            s.Url = url;
            s.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return s;
        }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            if (Loaded && StartDate == FromDate && EndDate == BeforeDate)
                return true;
            try
            {
                DataSet ds = Service().GetPayoutList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    PayoutListDS.Clear();
                    PayoutListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载付款单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载付款单失败。\n";
            }
            return Loaded = false;
        }

        //新增付款单
        public bool Add(string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertPayout(UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = PayoutListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["付款单编号"] = PayoutID;
            Fill(row, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
            PayoutListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改付款单
        public bool Update(string PayoutID, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdatePayout(UserInfoString, PayoutID, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(PayoutID);
            if (row != null)
                Fill(row, PayoutDate, BusinessType, Bargainer, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
            return true;
        }

        private void Fill(DataRow row, DateTime PayoutDate, string BusinessType, string Bargainer, string PayoutCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            row["付款日期"] = PayoutDate;
            row["业务分类"] = BusinessType;
            row["收款单位"] = Bargainer;
            row["支出分类"] = PayoutCategory;
            row["核算类别"] = SummaryCategory;
            row["付款金额"] = Money;
            row["摘要"] = Abstract;
            row["支出账户"] = Account;
            row["经手人"] = Staff;
            row["备注"] = Memo;
        }

        private DataRow Find(string PayoutID)
        {
            foreach (DataRow row in PayoutListDS.Tables[0].Rows)
                if (row["付款单编号"].ToString() == PayoutID)
                    return row;
            return null;
        }

        //获得新付款单编号
        public string GetNewPayoutID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewPayoutID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新付款单编号失败。\n";
            return id;
        }

        //查询付款单编号是否已经存在
        public bool PayoutIDExist(string PayoutID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().PayoutIDExist(UserInfoString, PayoutID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查付款单编号失败。\n";
            return false;
        }

        //删除付款单
        public bool Delete(string PayoutID, ref string ErrorMessage)
        {
            DataRow row = Find(PayoutID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该付款单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeletePayout(UserInfoString, PayoutID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            PayoutListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
