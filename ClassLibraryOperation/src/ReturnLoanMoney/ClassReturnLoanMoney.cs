/*
 * Keeps a local copy of repayment bills for one date range, fetched from the
 * ServiceReturnLoanMoney web service. Each add, update and delete is mirrored into that copy only
 * after the server accepts it. The constructor copies the server address and user string from a
 * ClassSystemParameter, and each method builds its own proxy pointed at that address. RowCount
 * bounds the searches in Update and Delete, so Load must succeed before those and before Add,
 * which needs table 0 to exist.
 */
using System;
using System.Windows.Forms;
using System.Data;

using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.ReturnLoanMoney;

namespace ClassLibraryOperation.ReturnLoanMoney
{
	public class ClassReturnLoanMoney 
	{
		/// <summary>
		/// The loaded list sits in table 0; Add, Update and Delete edit its rows in place, so
		/// callers see changes without reloading.
		/// </summary>
		public System.Data.DataSet ReturnLoanMoneyListDS = new System.Data.DataSet();  //汇总清单DataSet

        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        /// <summary>
        /// Row count of table 0, refreshed after Load, Add and Delete; the loops in Update and
        /// Delete run only up to it.
        /// </summary>
        public int RowCount;

        private string ServerAddress = "";
        private string UserInfoString = "";

		//初始化参数
        public ClassReturnLoanMoney(ClassSystemParameter SystemParameter)
		{
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
        }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            // The date pair acts as the cache key: a repeated call with the same FromDate and
            // BeforeDate while Loaded is set returns true without contacting the server.
            // ErrorMessage must come in empty, since success is judged by it staying empty.
            bool flag = false;
            if ((Loaded) && (StartDate == FromDate) && (EndDate == BeforeDate))
            {
                flag = true;
            }
            else
            {
                try
                {
                    //连接服务器
                    ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                    string strServiceReturnLoanMoneySetAddress = srlm.Url;
                    ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                    srlm.Url = strServiceReturnLoanMoneySetAddress;
                    srlm.Credentials = System.Net.CredentialCache.DefaultCredentials;

                    ReturnLoanMoneyListDS.Clear();
                    ReturnLoanMoneyListDS.Merge(srlm.GetReturnLoanMoneyList(UserInfoString, FromDate, BeforeDate, ref ErrorMessage));

                    if (ErrorMessage == "")
                    {
                        RowCount = ReturnLoanMoneyListDS.Tables[0].Rows.Count;

                        Loaded = true;
                        flag = true;

                        // The range is stored only on success, so a failed load does not leave
                        // behind a key that a later call could match.
                        StartDate = FromDate;
                        EndDate = BeforeDate;
                    }
                    else
                    {
                        Loaded = false;  
                        ErrorMessage = ErrorMessage + "错误代码：0505301045。装载归还借出资金单基本信息失败。\n";
                    }
                }
                catch (Exception ex)
                {
                    Loaded = false;
                    ErrorMessage = ErrorMessage + ex.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0507122340。装载归还借出资金单基本信息失败。\n";
                }
            }

            return flag;
        }

        
        //新增归还单
		public bool Add(string ReturnLoanMoneyID, DateTime ReturnLoanMoneyDate, string Bargainer, decimal Money, string Abstract, 
            string Account, string Staff, string Memo, ref string ErrorMessage)
		{
            // Server first, then local: the row goes into the cached table only after the insert
            // succeeds, using the same column names as the loaded data. A failed insert leaves the
            // cache untouched.
            bool flag=false;
			ClassUserInfo myUserInfo=new ClassUserInfo(UserInfoString);
            try
            {
                //更新服务器数据
                ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                string strServiceReturnLoanMoneySetAddress = srlm.Url;
                ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                srlm.Url = strServiceReturnLoanMoneySetAddress;

                if (srlm.InsertReturnLoanMoneyBaseInfo(UserInfoString, ReturnLoanMoneyID, ReturnLoanMoneyDate, Bargainer, Money,
                    Abstract,Account, Staff, Memo, ref ErrorMessage))
                {
                    //更新本地数据
                    DataRow myRow = ReturnLoanMoneyListDS.Tables[0].NewRow();  //创建一个新的行

                    myRow["用户编号"] = myUserInfo.UserID;
                    myRow["借出资金归还单编号"] = ReturnLoanMoneyID;
                    myRow["归还日期"] = ReturnLoanMoneyDate;
                    myRow["债务人"] = Bargainer;
                    myRow["归还金额"] = Money;
                    myRow["摘要"] = Abstract;
                    myRow["收款账户"] = Account;
                    myRow["经手人"] = Staff;
                    myRow["备注"] = Memo;
                    ReturnLoanMoneyListDS.Tables[0].Rows.Add(myRow);  //插入行
                    RowCount = ReturnLoanMoneyListDS.Tables[0].Rows.Count;

                    flag = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0507122330。新增归还借出资金单失败。\n";           
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
                ErrorMessage = ErrorMessage + "错误代码：0507122331。连接服务器失败。\n";
            }
                
            return flag;
		}

		//修改归还单
		public bool Update(string ReturnLoanMoneyID, DateTime ReturnLoanMoneyDate, string Bargainer, decimal Money, string Abstract, 
            string Account, string Staff, string Memo, ref string ErrorMessage)
		{
			// The server row is updated before the cached row is searched. If the ID is not in the
			// cached list, the server change stays but the method returns false with a not-found
			// error.
			bool flag=false;
            bool IsFound=false;
			ClassUserInfo myUserInfo=new ClassUserInfo(UserInfoString);

            try
            {
                //更新服务器数据
                ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                string strServiceReturnLoanMoneySetAddress = srlm.Url;
                ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                srlm.Url = strServiceReturnLoanMoneySetAddress;

                if (srlm.UpdateReturnLoanMoneyBaseInfo(UserInfoString, ReturnLoanMoneyID, ReturnLoanMoneyDate, Bargainer, Money,
                    Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    //更新本地数据
                    for (int i = 0; i < RowCount; i++)
                    {
                        // IDs are compared as exact strings, with no trimming or case folding.
                        if (ReturnLoanMoneyListDS.Tables[0].Rows[i]["借出资金归还单编号"].ToString() == ReturnLoanMoneyID)
                        {
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["归还日期"] = ReturnLoanMoneyDate;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["债务人"] = Bargainer;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["归还金额"] = Money;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["摘要"] = Abstract;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["收款账户"] = Account;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["经手人"] = Staff;
                            ReturnLoanMoneyListDS.Tables[0].Rows[i]["备注"] = Memo;
                            IsFound = true;
                            break;
                        }
                    }

                    if (IsFound)
                    {
                        flag = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0507122341。该归还借出资金单不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0507122342。更新归还借出资金单失败。\n";
                }    
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
                ErrorMessage = ErrorMessage + "错误代码：0507122343。连接服务器失败。\n";
            }

            return flag;
		}

        //获得新借出资金归还单编号
        public string GetNewReturnLoanMoneyID(ref string ErrorMessage)
		{
            // An empty ID from the service counts as failure; the caller also gets "" back when an
            // exception is thrown.
            string NewReturnLoanMoneyID = "";

            try
            {
                //连接服务器
                ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                string strServiceReturnLoanMoneySetAddress = srlm.Url;
                ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                srlm.Url = strServiceReturnLoanMoneySetAddress;

                NewReturnLoanMoneyID = srlm.NewReturnLoanMoneyID(UserInfoString, ref ErrorMessage);

                if (NewReturnLoanMoneyID == "")
                {
                    ErrorMessage = ErrorMessage + "错误代码：0507122344。获得新借出资金归还单编号失败。\n";
                }
            }
            catch (Exception ex)
            {
                // Appends the whole exception text, not only Message as the other methods do.
                ErrorMessage = ErrorMessage + ex;
                ErrorMessage = ErrorMessage + "错误代码：0507122345。连接服务器失败。\n";
            }

            return NewReturnLoanMoneyID;
		}


        //查询借出资金归还单编号是否已经存在（不分状态）
        public bool ReturnLoanMoneyIDExist(string ReturnLoanMoneyID, ref string ErrorMessage)
		{
            bool flag = false;

            try
            {
                //连接服务器
                ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                string strServiceReturnLoanMoneySetAddress = srlm.Url;
                ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                srlm.Url = strServiceReturnLoanMoneySetAddress;

                // A true answer is dropped when ErrorMessage is non-empty, so false can mean
                // either absent or a failed check; ErrorMessage tells them apart.
                flag = srlm.ReturnLoanMoneyIDExist(UserInfoString, ReturnLoanMoneyID, ref ErrorMessage);

                if (ErrorMessage != "")
                {
                    flag = false;
                    ErrorMessage = ErrorMessage + "错误代码：0507122346。检查借出资金归还单编号失败。\n";
                }
            }
            catch (Exception ex)
            {
                flag = false;
                ErrorMessage = ErrorMessage + ex.Message;
                ErrorMessage = ErrorMessage + "错误代码：0507122347。连接服务器失败。\n";
            }

            return flag;
        }

        //删除归还单
        public bool Delete(string ReturnLoanMoneyID, ref string ErrorMessage)
		{
			// Looks the ID up in the cached list first, so only bills in the loaded range can be
			// deleted. The amount and account sent with the delete are read from that cached row.
			bool flag=false;
			bool IsFound=false;
            int RowIndex=-1;
			
            
            //更新本地数据
			for(int i=0;i<RowCount;i++)
			{
                if (ReturnLoanMoneyListDS.Tables[0].Rows[i]["借出资金归还单编号"].ToString() == ReturnLoanMoneyID)
				{
					IsFound=true;
					RowIndex=i;
					break;
                }
            }

            if (IsFound)
            {
                ClassUserInfo myUserInfo = new ClassUserInfo(UserInfoString);
                try
                {
                    //从BASEINFO表中删除记录
                    ServiceReturnLoanMoney srlm = new ServiceReturnLoanMoney();
                    string strServiceReturnLoanMoneySetAddress = srlm.Url;
                    ClassData.SetUrl(ref strServiceReturnLoanMoneySetAddress, ServerAddress);
                    srlm.Url = strServiceReturnLoanMoneySetAddress;

                    // decimal.Parse throws on an empty or non-numeric amount; the catch then
                    // reports it and nothing is deleted.
                    decimal Money = decimal.Parse(ReturnLoanMoneyListDS.Tables[0].Rows[RowIndex]["归还金额"].ToString());
                    string Account = ReturnLoanMoneyListDS.Tables[0].Rows[RowIndex]["收款账户"].ToString();

                    if (srlm.DeleteReturnLoanMoney(UserInfoString, ReturnLoanMoneyID, Money,  Account, ref ErrorMessage))
                    {
                        // The local row is removed only after the server confirms, keeping the
                        // cache and the server in step.
                        ReturnLoanMoneyListDS.Tables[0].Rows.RemoveAt(RowIndex);  //移除指定行的记录
                        RowCount = ReturnLoanMoneyListDS.Tables[0].Rows.Count;
                        flag = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0507122349。删除归还借出资金单失败。\n";
                    }
                }
                catch (Exception ex)
                {
                    ErrorMessage = ErrorMessage + ex.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0507122350。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0507122348。该归还借出资金单不存在。\n";
            }

            return flag;
		}

        //设置用户登陆字符串
		public void SetUserInfoString(string UIS)
		{
			// Affects later service calls only; Loaded and the cached list stay as they are, so
			// Load with the same dates still returns the old rows.
			UserInfoString=UIS;
		}

        //设置服务器地址
        public void SetServerAddress(string SA)
        {
            // Used by the next proxy built; the cached list is not reloaded.
            ServerAddress = SA;
        }
    }
}
