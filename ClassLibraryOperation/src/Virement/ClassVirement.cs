/*
 * Keeps a local DataSet of records keyed by a virement ID in step with a remote web service. Load
 * fetches the list for a date range into VirementListDS. Add, Update and Delete call the service
 * first and edit the local row only when the call reports success. Every service method builds a
 * fresh WebServiceVirement pointed at ServerAddress through ClassData.SetUrl and sends
 * UserInfoString with each request. Service failures are reported by appending text and a coded
 * line to the caller's ErrorMessage, and Add and the local edits of Update and Delete use
 * Tables[0], the table a successful Load fills.
 */
namespace ClassLibraryOperation.Virement
{
    using System;
    using System.Data;
    using System.Net;

    using ClassLibraryCommon;
    using ClassLibraryUserInfo;

    public class ClassVirement
    {
        /// <summary>
        /// Both values are copied from the system parameters at construction and sent with every
        /// service call; changing them through SetServerAddress and SetUserInfoString also resets
        /// the Load cache.
        /// </summary>
        private string ServerAddress = "";
        private string UserInfoString = "";
        /// <summary>
        /// Holds the records of the last Load in Tables[0]; Add, Update and Delete edit it in
        /// place, so it reflects changes made through this instance without a reload.
        /// </summary>
        public DataSet VirementListDS = new DataSet();
        public bool Loaded;
        /// <summary>
        /// StartDate and EndDate hold the range of the last successful Load and are compared with
        /// new requests to decide whether the server can be skipped.
        /// </summary>
        public DateTime StartDate;
        public DateTime EndDate;
        /// <summary>
        /// Mirrors Tables[0].Rows.Count after each successful change and bounds the row scans in
        /// Update and Delete.
        /// </summary>
        public int RowCount;

        public ClassVirement(ClassSystemParameter SystemParameter)
        {
            this.ServerAddress = SystemParameter.ServerAddress;
            this.UserInfoString = SystemParameter.UserInfoString;
        }

        public bool Load(DateTime FromDate, DateTime BeforeDate, ref string ErrorMessage)
        {
            bool flag = false;
            // A repeat request for the same date range is served from the local copy without
            // calling the server, and ErrorMessage is left untouched. SetServerAddress and
            // SetUserInfoString reset Loaded, so the next call fetches from the server again.
            if ((this.Loaded && (this.StartDate == FromDate)) && (this.EndDate == BeforeDate))
            {
                return true;
            }
            try
            {
                WebServiceVirement virement = new WebServiceVirement();
                string url = virement.Url;
                // The proxy's default URL is the starting point, and ClassData.SetUrl rewrites it
                // for the configured ServerAddress.
                ClassData.SetUrl(ref url, this.ServerAddress);
                virement.Url = url;
                virement.Credentials = CredentialCache.DefaultCredentials;
                // The old list and count are cleared before the fetch, so after a failed load
                // RowCount stays 0 and Loaded is false.
                this.VirementListDS.Clear();
                this.RowCount = 0;
                this.VirementListDS.Merge(virement.GetVirementList(this.UserInfoString, FromDate, BeforeDate, ref ErrorMessage));
                // Success is judged only by the service returning an empty ErrorMessage, and the
                // row count and date range are recorded only in that case.
                if (ErrorMessage == "")
                {
                    this.RowCount = this.VirementListDS.Tables[0].Rows.Count;
                    this.Loaded = true;
                    flag = true;
                    this.StartDate = FromDate;
                    this.EndDate = BeforeDate;
                }
                else
                {
                    this.Loaded = false;
                    ErrorMessage = ErrorMessage + "错误代码：0606121740。装载转账单基本信息失败。\n";
                }
            }
            catch (Exception exception)
            {
                // Any exception, such as an unreachable server, ends up here; its message is kept
                // ahead of the coded line.
                this.Loaded = false;
                ErrorMessage = ErrorMessage + exception.Message;
                ErrorMessage = ErrorMessage + "错误代码：0606121741。装载转账单基本信息失败。\n";
            }
            return flag;
        }

        public bool Add(string VirementID, DateTime VirementDate, string InAccount, string OutAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage)
        {
            bool flag = false;
            ClassUserInfo info = new ClassUserInfo(UserInfoString);
            try
            {
                WebServiceVirement virement = new WebServiceVirement();
                string url = virement.Url;
                ClassData.SetUrl(ref url, this.ServerAddress);
                virement.Url = url;
                // The local row is added only after the server accepts the insert. The user ID for
                // the row comes from parsing UserInfoString with ClassUserInfo.
                if (virement.InsertVirementBaseInfo(this.UserInfoString, VirementID, VirementDate, OutAccount, InAccount, Money, Abstract, Staff, Memo, ref ErrorMessage))
                {
                    DataRow row = this.VirementListDS.Tables[0].NewRow();
                    row["用户编号"] = info.UserID;
                    row["转账单编号"] = VirementID;
                    row["转账日期"] = VirementDate;
                    row["转出账户"] = OutAccount;
                    row["转入账户"] = InAccount;
                    row["转账金额"] = Money;
                    row["摘要"] = Abstract;
                    row["经手人"] = Staff;
                    row["备注"] = Memo;
                    this.VirementListDS.Tables[0].Rows.Add(row);
                    this.RowCount = this.VirementListDS.Tables[0].Rows.Count;
                    flag = true;
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0606121742。新增转账单失败。\n";
                }
            }
            catch (Exception exception)
            {
                ErrorMessage = ErrorMessage + exception.Message;
                ErrorMessage = ErrorMessage + "错误代码：0606121743。连接服务器失败。\n";
            }
            return flag;
        }

        public bool Update(string VirementID, DateTime VirementDate, string InAccount, string OutAccount, decimal Money, string Abstract, string Staff, string Memo, ref string ErrorMessage)
        {
            bool flag = false;
            bool flag2 = false;
            ClassUserInfo info = new ClassUserInfo(UserInfoString);
            try
            {
                WebServiceVirement virement = new WebServiceVirement();
                string url = virement.Url;
                ClassData.SetUrl(ref url, this.ServerAddress);
                virement.Url = url;
                if (virement.UpdateVirementBaseInfo(this.UserInfoString, VirementID, VirementDate, OutAccount, InAccount, Money, Abstract, Staff, Memo, ref ErrorMessage))
                {
                    // Only the first RowCount rows are scanned, the ID match is case-sensitive,
                    // and only the first matching row is changed.
                    for (int i = 0; i < this.RowCount; i++)
                    {
                        if (this.VirementListDS.Tables[0].Rows[i]["转账单编号"].ToString() == VirementID)
                        {
                            this.VirementListDS.Tables[0].Rows[i]["转账日期"] = VirementDate;
                            this.VirementListDS.Tables[0].Rows[i]["转出账户"] = OutAccount;
                            this.VirementListDS.Tables[0].Rows[i]["转入账户"] = InAccount;
                            this.VirementListDS.Tables[0].Rows[i]["转账金额"] = Money;
                            this.VirementListDS.Tables[0].Rows[i]["摘要"] = Abstract;
                            this.VirementListDS.Tables[0].Rows[i]["经手人"] = Staff;
                            this.VirementListDS.Tables[0].Rows[i]["备注"] = Memo;
                            flag2 = true;
                            break;
                        }
                    }
                    // When the server accepted the update but no local row matched, the method
                    // still returns false with a not-found message. The server and the local copy
                    // then differ until the next Load.
                    if (flag2)
                    {
                        flag = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0606121744。该转账单不存在。\n";
                    }
                }
                else
                {
                    ErrorMessage = ErrorMessage + "错误代码：0606121745。更新转账单失败。\n";
                }
            }
            catch (Exception exception)
            {
                ErrorMessage = ErrorMessage + exception.Message;
                ErrorMessage = ErrorMessage + "错误代码：0606121746。连接服务器失败。\n";
            }
            return flag;
        }

        public string GetNewVirementID(ref string ErrorMessage)
        {
            string str = "";
            try
            {
                WebServiceVirement virement = new WebServiceVirement();
                string url = virement.Url;
                ClassData.SetUrl(ref url, this.ServerAddress);
                virement.Url = url;
                str = virement.NewVirementID(this.UserInfoString, ref ErrorMessage);
                // An empty ID is the only failure signal checked here, and the catch path also
                // returns the empty string.
                if (str == "")
                {
                    ErrorMessage = ErrorMessage + "错误代码：0606121747。获得新转账单编号失败。\n";
                }
            }
            catch (Exception exception)
            {
                // This appends the whole exception text, including its type and stack trace,
                // rather than only Message as the other methods do.
                ErrorMessage = ErrorMessage + exception;
                ErrorMessage = ErrorMessage + "错误代码：0606121748。连接服务器失败。\n";
            }
            return str;
        }

        public bool VirementIDExist(string VirementID, ref string ErrorMessage)
        {
            bool flag = false;
            try
            {
                WebServiceVirement virement = new WebServiceVirement();
                string url = virement.Url;
                ClassData.SetUrl(ref url, this.ServerAddress);
                virement.Url = url;
                flag = virement.VirementIDExist(this.UserInfoString, VirementID, ref ErrorMessage);
                // Any non-empty ErrorMessage after the call overrides the service's answer with
                // false, so the return value alone does not separate an absent ID from a failed
                // check.
                if (ErrorMessage != "")
                {
                    flag = false;
                    ErrorMessage = ErrorMessage + "错误代码：0606121749。检查转账单编号失败。\n";
                }
            }
            catch (Exception exception)
            {
                flag = false;
                ErrorMessage = ErrorMessage + exception.Message;
                ErrorMessage = ErrorMessage + "错误代码：0606121750。连接服务器失败。\n";
            }
            return flag;
        }

        public bool Delete(string VirementID, ref string ErrorMessage)
        {
            bool flag = false;
            bool flag2 = false;
            int index = -1;
            // The record must exist locally before the server is asked to delete it. The lookup
            // compares IDs case-insensitively through ToUpper and covers only the first RowCount
            // rows.
            for (int i = 0; i < this.RowCount; i++)
            {
                if (this.VirementListDS.Tables[0].Rows[i]["转账单编号"].ToString().ToUpper() == VirementID.ToUpper())
                {
                    index = i;
                    flag2 = true;
                    break;
                }
            }
            if (flag2)
            {
                ClassUserInfo info = new ClassUserInfo(UserInfoString);
                try
                {
                    WebServiceVirement virement = new WebServiceVirement();
                    string url = virement.Url;
                    ClassData.SetUrl(ref url, this.ServerAddress);
                    virement.Url = url;
                    if (virement.DeleteVirement(UserInfoString, VirementID, ref ErrorMessage))
                    {
                        // The index comes from the scan above, and the row is removed only after
                        // the server confirms the delete.
                        this.VirementListDS.Tables[0].Rows.RemoveAt(index);
                        this.RowCount = this.VirementListDS.Tables[0].Rows.Count;
                        flag = true;
                    }
                    else
                    {
                        ErrorMessage = ErrorMessage + "错误代码：0606121751。删除转账单失败。\n";
                    }
                }
                catch (Exception exception)
                {
                    ErrorMessage = ErrorMessage + exception.Message;
                    ErrorMessage = ErrorMessage + "错误代码：0606121752。连接服务器失败。\n";
                }
            }
            else
            {
                ErrorMessage = ErrorMessage + "错误代码：0606121753。该转账单不存在。\n";
            }
            return flag;
        }

        public void SetUserInfoString(string UIS)
        {
            this.UserInfoString = UIS;
            // Clearing Loaded makes the next Load refetch even for the same date range, because
            // the cached list was fetched with the previous user string.
            this.Loaded = false;
        }

        public void SetServerAddress(string SA)
        {
            this.ServerAddress = SA;
            // Clearing Loaded here likewise makes the next Load fetch again from the new server.
            this.Loaded = false;
        }
    }
}
