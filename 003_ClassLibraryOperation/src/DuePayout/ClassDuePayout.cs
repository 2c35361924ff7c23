using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.DuePayout
{
    // 应付账款付款单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassDuePayout
    {
        public DataSet DuePayoutListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassDuePayout(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceDuePayout Service()
        {
            ServiceDuePayout s = new ServiceDuePayout();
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
                DataSet ds = Service().GetDuePayoutList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    DuePayoutListDS.Clear();
                    DuePayoutListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载应付账款付款单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载应付账款付款单失败。\n";
            }
            return Loaded = false;
        }

        //新增应付账款付款单
        public bool Add(string DuePayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertDuePayout(UserInfoString, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增应付账款付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = DuePayoutListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["应付账款付款单编号"] = DuePayoutID;
            Fill(row, PayoutDate, Vendor, Money, Abstract, Account, Staff);
            DuePayoutListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改应付账款付款单
        public bool Update(string DuePayoutID, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdateDuePayout(UserInfoString, DuePayoutID, PayoutDate, Vendor, Money, Abstract, Account, Staff, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新应付账款付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(DuePayoutID);
            if (row != null)
                Fill(row, PayoutDate, Vendor, Money, Abstract, Account, Staff);
            return true;
        }

        private void Fill(DataRow row, DateTime PayoutDate, string Vendor, decimal Money, string Abstract, string Account, string Staff)
        {
            row["付款日期"] = PayoutDate;
            row["供货商简称"] = Vendor;
            row["付款金额"] = Money;
            row["摘要"] = Abstract;
            row["支出账户名称"] = Account;
            row["经手人"] = Staff;
        }

        private DataRow Find(string DuePayoutID)
        {
            foreach (DataRow row in DuePayoutListDS.Tables[0].Rows)
                if (row["应付账款付款单编号"].ToString() == DuePayoutID)
                    return row;
            return null;
        }

        //获得新应付账款付款单编号
        public string GetNewDuePayoutID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewDuePayoutID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新应付账款付款单编号失败。\n";
            return id;
        }

        //查询应付账款付款单编号是否已经存在
        public bool DuePayoutIDExist(string DuePayoutID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().DuePayoutIDExist(UserInfoString, DuePayoutID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查应付账款付款单编号失败。\n";
            return false;
        }

        //删除应付账款付款单
        public bool Delete(string DuePayoutID, ref string ErrorMessage)
        {
            DataRow row = Find(DuePayoutID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该应付账款付款单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeleteDuePayout(UserInfoString, DuePayoutID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除应付账款付款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DuePayoutListDS.Tables[0].Rows.Remove(row);
            return true;
        }

        public bool BalanceListLoaded;
        public DataSet DuePayoutBalanceListDS = new DataSet();

        //装载应付账款余额列表
        public bool GetDuePayoutBalanceList(ref string ErrorMessage)
        {
            if (BalanceListLoaded)
                return true;
            try
            {
                DataSet ds = Service().GetDuePayoutBalanceList(UserInfoString, ref ErrorMessage);
                if (ErrorMessage != "")
                    return false;
                DuePayoutBalanceListDS.Clear();
                DuePayoutBalanceListDS.Merge(ds);
                return BalanceListLoaded = true;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
        }
    }
}
