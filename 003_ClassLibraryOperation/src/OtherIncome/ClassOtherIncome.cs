using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.OtherIncome
{
    // 收款单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassOtherIncome
    {
        public DataSet IncomeListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassOtherIncome(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceOtherIncome Service()
        {
            ServiceOtherIncome s = new ServiceOtherIncome();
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
                DataSet ds = Service().GetIncomeList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    IncomeListDS.Clear();
                    IncomeListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载收款单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载收款单失败。\n";
            }
            return Loaded = false;
        }

        //新增收款单
        public bool Add(string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertIncome(UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增收款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = IncomeListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["收款单编号"] = IncomeID;
            Fill(row, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
            IncomeListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改收款单
        public bool Update(string IncomeID, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdateIncome(UserInfoString, IncomeID, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新收款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(IncomeID);
            if (row != null)
                Fill(row, IncomeDate, BusinessType, Bargainer, IncomeCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo);
            return true;
        }

        private void Fill(DataRow row, DateTime IncomeDate, string BusinessType, string Bargainer, string IncomeCategory, string SummaryCategory, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            row["收款日期"] = IncomeDate;
            row["业务分类"] = BusinessType;
            row["交款单位"] = Bargainer;
            row["收入分类"] = IncomeCategory;
            row["核算类别"] = SummaryCategory;
            row["收款金额"] = Money;
            row["摘要"] = Abstract;
            row["收款账户"] = Account;
            row["经手人"] = Staff;
            row["备注"] = Memo;
        }

        private DataRow Find(string IncomeID)
        {
            foreach (DataRow row in IncomeListDS.Tables[0].Rows)
                if (row["收款单编号"].ToString() == IncomeID)
                    return row;
            return null;
        }

        //获得新收款单编号
        public string GetNewIncomeID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewIncomeID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新收款单编号失败。\n";
            return id;
        }

        //查询收款单编号是否已经存在
        public bool IncomeIDExist(string IncomeID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().IncomeIDExist(UserInfoString, IncomeID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查收款单编号失败。\n";
            return false;
        }

        //删除收款单
        public bool Delete(string IncomeID, ref string ErrorMessage)
        {
            DataRow row = Find(IncomeID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该收款单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeleteIncome(UserInfoString, IncomeID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除收款单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            IncomeListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
