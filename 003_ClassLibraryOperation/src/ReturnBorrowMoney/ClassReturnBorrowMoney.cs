using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation.ReturnBorrowMoney
{
    // 借入资金归还单：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    public class ClassReturnBorrowMoney
    {
        public DataSet ReturnBorrowMoneyListDS = new DataSet();
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        private string ServerAddress = "";
        private string UserInfoString = "";

        public ClassReturnBorrowMoney(ClassSystemParameter SystemParameter)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        private ServiceReturnBorrowMoney Service()
        {
            ServiceReturnBorrowMoney s = new ServiceReturnBorrowMoney();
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
                DataSet ds = Service().GetReturnBorrowMoneyList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    ReturnBorrowMoneyListDS.Clear();
                    ReturnBorrowMoneyListDS.Merge(ds);
                    StartDate = FromDate;
                    EndDate = BeforeDate;
                    return Loaded = true;
                }
                ErrorMessage = ErrorMessage + "装载借入资金归还单失败。\n";
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "装载借入资金归还单失败。\n";
            }
            return Loaded = false;
        }

        //新增借入资金归还单
        public bool Add(string ReturnBorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().InsertReturnBorrowMoneyBaseInfo(UserInfoString, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "新增借入资金归还单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = ReturnBorrowMoneyListDS.Tables[0].NewRow();
            row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
            row["借入资金归还单编号"] = ReturnBorrowMoneyID;
            Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            ReturnBorrowMoneyListDS.Tables[0].Rows.Add(row);
            return true;
        }

        //修改借入资金归还单
        public bool Update(string ReturnBorrowMoneyID, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                if (!Service().UpdateReturnBorrowMoneyBaseInfo(UserInfoString, ReturnBorrowMoneyID, Date, Bargainer, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "更新借入资金归还单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            DataRow row = Find(ReturnBorrowMoneyID);
            if (row != null)
                Fill(row, Date, Bargainer, Money, Abstract, Account, Staff, Memo);
            return true;
        }

        private void Fill(DataRow row, DateTime Date, string Bargainer, decimal Money, string Abstract, string Account, string Staff, string Memo)
        {
            row["归还日期"] = Date;
            row["债权人"] = Bargainer;
            row["归还金额"] = Money;
            row["摘要"] = Abstract;
            row["支出账户"] = Account;
            row["经手人"] = Staff;
            row["备注"] = Memo;
        }

        private DataRow Find(string ReturnBorrowMoneyID)
        {
            foreach (DataRow row in ReturnBorrowMoneyListDS.Tables[0].Rows)
                if (row["借入资金归还单编号"].ToString() == ReturnBorrowMoneyID)
                    return row;
            return null;
        }

        //获得新借入资金归还单编号
        public string GetNewReturnBorrowMoneyID(ref string ErrorMessage)
        {
            string id = "";
            try
            {
                id = Service().NewReturnBorrowMoneyID(UserInfoString, ref ErrorMessage);
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            if (id == "")
                ErrorMessage = ErrorMessage + "获得新借入资金归还单编号失败。\n";
            return id;
        }

        //查询借入资金归还单编号是否已经存在
        public bool ReturnBorrowMoneyIDExist(string ReturnBorrowMoneyID, ref string ErrorMessage)
        {
            try
            {
                bool flag = Service().ReturnBorrowMoneyIDExist(UserInfoString, ReturnBorrowMoneyID, ref ErrorMessage);
                if (ErrorMessage == "")
                    return flag;
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "检查借入资金归还单编号失败。\n";
            return false;
        }

        //删除借入资金归还单
        public bool Delete(string ReturnBorrowMoneyID, ref string ErrorMessage)
        {
            DataRow row = Find(ReturnBorrowMoneyID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该借入资金归还单不存在。\n";
                return false;
            }
            try
            {
                if (!Service().DeleteReturnBorrowMoney(UserInfoString, ReturnBorrowMoneyID, ref ErrorMessage))
                {
                    ErrorMessage = ErrorMessage + "删除借入资金归还单失败。\n";
                    return false;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
                return false;
            }
            ReturnBorrowMoneyListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
