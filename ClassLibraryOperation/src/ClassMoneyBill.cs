/*
 * Serves as the shared base for money bills: a subclass supplies each web-service call as a
 * delegate, and these helpers run it, append failure text to ErrorMessage and keep ListDS in step.
 * Load fills ListDS for a date range and skips the call when that range is already loaded. Save
 * and Delete write to the server first and change the local list only on success. They index
 * ListDS.Tables[0] outside the error handling, so a successful Load must come first.
 */
using System;
using System.Data;
using System.Web.Services.Protocols;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

namespace ClassLibraryOperation
{
    // 资金单据（收款单、付款单、借入借出资金单……）的共同部分：按日期段装载的清单，新增、修改、删除先写服务器，再改本地清单。
    // 本地清单的列与服务器表相同：用户编号，然后依次是单据编号和 Add 的其余参数。
    public class ClassMoneyBill
    {
        /// <summary>
        /// The delegates take ErrorMessage by ref so that a lambda can pass it straight to proxy
        /// methods, such as ServiceBorrowMoney's, which rewrite it.
        /// </summary>
        protected delegate DataSet ListCall(ref string ErrorMessage);
        protected delegate bool BoolCall(ref string ErrorMessage);
        protected delegate string IDCall(ref string ErrorMessage);

        protected DataSet ListDS = new DataSet();
        /// <summary>
        /// Works with StartDate and EndDate as the cache key for Load; a failed Load clears it so
        /// the next call retries.
        /// </summary>
        public bool Loaded;
        public DateTime StartDate;
        public DateTime EndDate;
        protected string ServerAddress = "";
        protected string UserInfoString = "";
        private string Key, Title;

        protected ClassMoneyBill(ClassSystemParameter SystemParameter, string Key, string Title)
        {
            ServerAddress = SystemParameter.ServerAddress;
            UserInfoString = SystemParameter.UserInfoString;
            this.Key = Key;
            this.Title = Title;
        }

        protected T Service<T>() where T : SoapHttpClientProtocol, new()
        {
            T s = new T();
            string url = s.Url;
            ClassData.SetUrl(ref url, ServerAddress);
            s.Url = url;
            s.Credentials = System.Net.CredentialCache.DefaultCredentials;
            return s;
        }

        // 调用服务器，出错（含连接失败）时在 ErrorMessage 后加上 Fail 并返回 false
        protected bool Try(BoolCall Call, string Fail, ref string ErrorMessage)
        {
            try
            {
                if (Call(ref ErrorMessage))
                    return true;
            }
            catch (Exception ex)
            {
                // An exception still falls through to add Fail, so a dropped connection yields the
                // exception text, then the connection note, then Fail.
                ErrorMessage = ErrorMessage + ex.Message + "连接服务器失败。\n";
            }
            ErrorMessage = ErrorMessage + Fail + "\n";
            return false;
        }

        protected bool Load(DateTime FromDate, DateTime BeforeDate, ListCall Call, ref string ErrorMessage)
        {
            if (Loaded && StartDate == FromDate && EndDate == BeforeDate)
                return true;
            DataSet ds = null;
            // Success needs both a data set and an empty message; ds is captured so that it can be
            // merged after Try returns.
            Loaded = Try((ref string e) => (ds = Call(ref e)) != null && e == "", "装载" + Title + "失败。", ref ErrorMessage);
            if (Loaded)
            {
                ListDS.Clear();
                ListDS.Merge(ds);
                StartDate = FromDate;
                EndDate = BeforeDate;
            }
            return Loaded;
        }

        // 新增（IsNew）或修改一张单据：Values 依次为单据编号和其余各列
        protected bool Save(BoolCall Call, bool IsNew, ref string ErrorMessage, params object[] Values)
        {
            if (!Try(Call, (IsNew ? "新增" : "更新") + Title + "失败。", ref ErrorMessage))
                return false;
            // An update whose bill lies outside the loaded list finds no row; the server change
            // stands and true is still returned.
            DataRow row = IsNew ? ListDS.Tables[0].NewRow() : Find(Values[0].ToString());
            if (row != null)
            {
                // Column 0 gets the current user's ID and Values[0] goes to column 1, so eight
                // values fill columns 1 to 8.
                row["用户编号"] = new ClassUserInfo(UserInfoString).UserID;
                for (int i = 0; i < Values.Length; i++)
                    row[i + 1] = Values[i];
                if (IsNew)
                    ListDS.Tables[0].Rows.Add(row);
            }
            return true;
        }

        private DataRow Find(string ID)
        {
            foreach (DataRow row in ListDS.Tables[0].Rows)
                if (row[Key].ToString() == ID)
                    return row;
            return null;
        }

        protected string NewID(IDCall Call, ref string ErrorMessage)
        {
            string id = "";
            Try((ref string e) => (id = Call(ref e)) != "", "获得新" + Title + "编号失败。", ref ErrorMessage);
            return id;
        }

        protected bool Exist(BoolCall Call, ref string ErrorMessage)
        {
            bool flag = false;
            // Call's answer counts only if its message came back empty. A failed check therefore
            // returns false, like a missing number, but it also adds to ErrorMessage.
            return Try((ref string e) => { flag = Call(ref e); return e == ""; }, "检查" + Title + "编号失败。", ref ErrorMessage) && flag;
        }

        protected bool Delete(string ID, BoolCall Call, ref string ErrorMessage)
        {
            DataRow row = Find(ID);
            if (row == null)
            {
                ErrorMessage = ErrorMessage + "该" + Title + "不存在。\n";
                return false;
            }
            if (!Try(Call, "删除" + Title + "失败。", ref ErrorMessage))
                return false;
            ListDS.Tables[0].Rows.Remove(row);
            return true;
        }
    }
}
