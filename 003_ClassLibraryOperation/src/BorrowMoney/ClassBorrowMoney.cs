using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.BorrowMoney
{
    // 借入资金单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassBorrowMoney
    {
        public DataSet BorrowMoneyListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassBorrowMoney(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceBorrowMoney Service()
        {
            ServiceBorrowMoney s = new ServiceBorrowMoney();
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
                DataSet ds = Service().GetBorrowMoneyList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    BorrowMoneyListDS.Clear();
                    BorrowMoneyListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载借入资金单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载借入资金单失败。\n";
            }
            return Loaded = false;
        }

        //新增借入资金单
        public bool Add(string BorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertBorrowMoneyBaseInfo(UserInfoString, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增借入资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = BorrowMoneyListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["借入资金单编号"] = BorrowMoneyID;
            Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            BorrowMoneyListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改借入资金单
        public bool Update(string BorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdateBorrowMoneyBaseInfo(UserInfoString, BorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新借入资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(BorrowMoneyID);
            if (row != null)
                Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            return true;
        }

        private void Fill(DataRow row, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            row["借款日期"] = Date;
            row["债权人"] = Bargainer;
            row["借款金额"] = Money;
            row["摘要"] = Abstract;
            row["收款账户"] = Account;
            row["经手人"] = Staff;
            row["备注"] = Memo;
        }

        private DataRow Find(string BorrowMoneyID)
        {
            foreach (DataRow row in BorrowMoneyListDS.Tables[0].Rows)
                if (row["借入资金单编号"].ToString() == BorrowMoneyID)
                    return row;
            return null;
        }

        //获得新借入资金单编号
        public string GetNewBorrowMoneyID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewBorrowMoneyID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新借入资金单编号失败。\n";
            return id;
        }

        //查询借入资金单编号是否已经存在
        public bool BorrowMoneyIDExist(string BorrowMoneyID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().BorrowMoneyIDExist(UserInfoString, BorrowMoneyID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查借入资金单编号失败。\n";
            return false;
        }

        //删除借入资金单
        public bool Delete(string BorrowMoneyID, ref string ErrorMessage)
        {
            DataRow row = Find(BorrowMoneyID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该借入资金单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeleteBorrowMoney(UserInfoString, BorrowMoneyID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除借入资金单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            BorrowMoneyListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
