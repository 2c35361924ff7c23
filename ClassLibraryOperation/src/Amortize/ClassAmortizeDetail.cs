/*
 * Keeps one amortization's payment schedule in a DataSet and reaches the amortization web service
 * through a proxy built fresh for each call. Init must run first, because the server address, user
 * string and AmortizeID all start empty. Load then fetches the rows for that AmortizeID once and
 * caches them behind Loaded. Each write goes to the server and, on success, clears Loaded and
 * reloads, so the write method returns the reload's result.
 */
using System;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Amortize
{
    // 一张摊销付款单的摊销计划：每行一期（付款单编号、付款日期、付款金额……），新增、修改、删除先写服务器再重新装载。
    public class ClassAmortizeDetail
    {
        public DataSet AmortizeDetailListDS = new DataSet();
        public int RowCount;
        public bool Loaded;
        private string ServerAddress = "";
        private string UserInfoString = "";
        private string AmortizeID = "";

        /// <summary>
        /// Clears Loaded so the next Load fetches for the new ID. The old rows and RowCount stay in
        /// place until that Load succeeds.
        /// </summary>
        public void Init(string SA, string UIS, string ID)
        {
            ServerAddress = SA;
            UserInfoString = UIS;
            AmortizeID = ID;
            Loaded = false;
        }

        /// <summary>
        /// The proxy's default Url is passed by reference to ClassData.SetUrl together with
        /// ServerAddress, and the resulting string becomes the proxy's Url. DefaultCredentials
        /// sends the credentials of the current security context.
        /// </summary>
        private WebServiceAmortize Service()
        {
            WebServiceAmortize s = new WebServiceAmortize();
            string url = s.Url;
            ClassData.SetUrl(ref url, ServerAddress);
            s.Url = url;
            s.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return s;
        }

        public bool Load(ref string ErrorMessage)
        {
            if (Loaded)
                return true;
            try
            {
                // The rows are fetched into a local DataSet and copied into the cache only when
                // ErrorMessage comes back empty. A failed fetch therefore keeps the previous rows
                // and RowCount.
                DataSet ds = Service().GetAmortizeDetailList(UserInfoString, AmortizeID, ref ErrorMessage);
                if (ErrorMessage == "")
                {
                    AmortizeDetailListDS.Clear();
                    AmortizeDetailListDS.Merge(ds);
                    RowCount = AmortizeDetailListDS.Tables[0].Rows.Count;
                    return Loaded = true;
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "装载摊销计划失败。\n";
            return false;
        }

        //新增一期，PayID 为空时由服务器编号
        public bool Add(ref string PayID, DateTime PayDate, string Bargainer, string BusinessType, string PayoutCategory, string SummaryCategory, decimal Money,
            string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                // PayID is ref all the way through to the proxy, so the number the server assigns
                // is written back into the caller's variable.
                if (Service().InsertAmortizeDetail(UserInfoString, AmortizeID, ref PayID, PayDate, Bargainer, BusinessType, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    Loaded = false;
                    // If the insert succeeds but the reload fails, Load has already appended its
                    // own failure line. False is returned here without the "新增摊销计划失败" line.
                    return Load(ref ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "新增摊销计划失败。\n";
            return false;
        }

        public bool Update(string PayID, DateTime PayDate, string Bargainer, string BusinessType, string PayoutCategory, string SummaryCategory, decimal Money,
            string Abstract, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            try
            {
                // AmortizeID is not sent, so the row is identified by PayID alone; the reload
                // still uses this instance's AmortizeID.
                if (Service().UpdateAmortizeDetail(UserInfoString, PayID, PayDate, Bargainer, BusinessType, PayoutCategory, SummaryCategory, Money, Abstract, Account, Staff, Memo, ref ErrorMessage))
                {
                    Loaded = false;
                    return Load(ref ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "更新摊销计划失败。\n";
            return false;
        }

        public bool Delete(string PayID, ref string ErrorMessage)
        {
            try
            {
                if (Service().DeleteAmortizeDetail(UserInfoString, PayID, ref ErrorMessage))
                {
                    Loaded = false;
                    return Load(ref ErrorMessage);
                }
            }
            catch (Exception ex)
            {
                ErrorMessage = ErrorMessage + ex.Message;
            }
            ErrorMessage = ErrorMessage + "删除摊销计划失败。\n";
            return false;
        }
    }
}
