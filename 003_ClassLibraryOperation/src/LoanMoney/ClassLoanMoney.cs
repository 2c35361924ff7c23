using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.LoanMoney
{
    // 借出资金单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassLoanMoney
    {
        public DataSet LoanMoneyListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassLoanMoney(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceLoanMoney Service()
        {
            ServiceLoanMoney s = new ServiceLoanMoney();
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
                DataSet ds = Service().GetLoanMoneyList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    LoanMoneyListDS.Clear();
                    LoanMoneyListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载借出资金单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载借出资金单失败。\n";
            }
            return Loaded = false;
        }

        //新增借出资金单
        public bool Add(string LoanMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertLoanMoneyBaseInfo(UserInfoString, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增借出资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = LoanMoneyListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["借出资金单编号"] = LoanMoneyID;
            Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            LoanMoneyListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改借出资金单
        public bool Update(string LoanMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdateLoanMoneyBaseInfo(UserInfoString, LoanMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新借出资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(LoanMoneyID);
            if (row != null)
                Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            return true;
        }

        private void Fill(DataRow row, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            row["借款日期"] = Date;
            row["债务人"] = Bargainer;
            row["借款金额"] = Money;
            row["摘要"] = Abstract;
            row["支出账户"] = Account;
            row["经手人"] = Staff;
            row["备注"] = Memo;
        }

        private DataRow Find(string LoanMoneyID)
        {
            foreach (DataRow row in LoanMoneyListDS.Tables[0].Rows)
                if (row["借出资金单编号"].ToString() == LoanMoneyID)
                    return row;
            return null;
        }

        //获得新借出资金单编号
        public string GetNewLoanMoneyID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewLoanMoneyID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新借出资金单编号失败。\n";
            return id;
        }

        //查询借出资金单编号是否已经存在
        public bool LoanMoneyIDExist(string LoanMoneyID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().LoanMoneyIDExist(UserInfoString, LoanMoneyID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查借出资金单编号失败。\n";
            return false;
        }

        //删除借出资金单
        public bool Delete(string LoanMoneyID, ref string ErrorMessage)
        {
            DataRow row = Find(LoanMoneyID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该借出资金单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeleteLoanMoney(UserInfoString, LoanMoneyID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除借出资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            LoanMoneyListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
