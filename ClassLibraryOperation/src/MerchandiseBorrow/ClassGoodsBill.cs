/*
 * Wraps the WebServiceMerchandiseBorrow SOAP proxy for bills whose Kind string selects the bill
 * type on the server. ClassGoodsBill keeps two things in step. ListDS has one row per bill in its
 * first table, and Details, an ArrayList, holds the matching detail object at the same index. Load
 * rebuilds both, and Save and Delete patch them only after the server call succeeds. Every server
 * call goes through the static Call, which aims a fresh proxy at the configured server, turns
 * exceptions into text and appends a failure code to ErrorMessage. ClassGoodsBillDetail uses the
 * same helper for a bill's lines and reloads them after each change.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.MerchandiseBorrow
{
    // The four goods bills (Kind 借入, 还出, 借出, 还入) of WebServiceMerchandiseBorrow: the cached list ListDS
    // (<Kind>单基本信息 of a date range) and, at the same position in Details, the bill's lines object.
    public abstract class ClassGoodsBill
    {
        protected ClassSystemParameter SystemParameter;
        protected string Kind;
        /// <summary>
        /// Only a successful Load sets this true; a failed Load does not reset it.
        /// </summary>
        public bool Loaded = false;
        /// <summary>
        /// Starts with no tables, which is why Save and IndexOf check Tables.Count before reading
        /// Tables[0].
        /// </summary>
        protected DataSet ListDS = new DataSet();
        /// <summary>
        /// Kept aligned with ListDS.Tables[0].Rows: entry i is the detail object for bill row i, so
        /// every row added or removed is mirrored here.
        /// </summary>
        protected ArrayList Details = new ArrayList();

        protected ClassGoodsBill(ClassSystemParameter SystemParameter, string Kind)
        {
            this.SystemParameter = SystemParameter;
            this.Kind = Kind;
        }

        /// <summary>
        /// Creates the detail object for one bill number without loading its lines; Load calls this
        /// for each listed bill and Save for each newly cached bill.
        /// </summary>
        protected abstract ClassGoodsBillDetail NewDetail(string BillID);

        /// <summary>
        /// Builds a new proxy per call, rewrites its Url with SystemParameter.ServerAddress through
        /// ClassData.SetUrl, and returns what Action returns. Action both makes the web call and
        /// decides success, so the lambdas also check for a null result or a non-empty server
        /// message. ClassGoodsBillDetail uses this helper too.
        /// </summary>
        internal static bool Call(ClassSystemParameter SystemParameter, Func<WebServiceMerchandiseBorrow, bool> Action, string Code, ref string ErrorMessage)
        {
            bool Result = false;
            try
            {
                WebServiceMerchandiseBorrow ws = new WebServiceMerchandiseBorrow();
                string ServiceUrl = ws.Url;
                ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
                ws.Url = ServiceUrl;
                Result = Action(ws);
            }
            catch (Exception Err)
            {
                // An exception leaves Result false, so the error code line below follows the
                // exception text.
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            if (!Result)
                ErrorMessage = ErrorMessage + "错误代码：" + Code + "。\n";
            return Result;
        }

        /// <summary>
        /// Builds the failure code from a fixed prefix, What and Kind: What "删除" with Kind "借入"
        /// gives "07101916。删除借入单失败".
        /// </summary>
        protected bool Call(Func<WebServiceMerchandiseBorrow, bool> Action, string What, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(SystemParameter, Action, "07101916。" + What + Kind + "单失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK;
        }

        public bool Load(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            DataSet DS = null;
            string Error = "";
            // The lambda stores the server's message in Error, then Call appends the failure code
            // to that same variable, so on failure ErrorMessage gets both; success needs a
            // non-null DataSet and an empty message.
            if (!Call(ws => (DS = ws.GetBillList(SystemParameter.UserInfoString, Kind, DateFrom, DateTo, ref Error)) != null && Error == "", "装载", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // The cache is replaced only here, after success, so a failed Load keeps the previous
            // list and Details.
            ListDS = DS;
            // Details is rebuilt from scratch so index i again matches row i; the ID column is
            // Kind + "单编号", e.g. "借入单编号".
            Details.Clear();
            foreach (DataRow Row in ListDS.Tables[0].Rows)
                Details.Add(NewDetail(Row[Kind + "单编号"].ToString()));
            Loaded = true;
            return true;
        }

        /// <summary>
        /// Fetches a fuller list for the range into the caller's DS without touching ListDS,
        /// Details or Loaded; DS keeps its old value on failure.
        /// </summary>
        public bool LoadAllData(DateTime DateFrom, DateTime DateTo, ref DataSet DS, ref string ErrorMessage)
        {
            DataSet Result = null;
            string Error = "";
            bool OK = Call(ws => (Result = ws.GetBillAllDataList(SystemParameter.UserInfoString, Kind, DateFrom, DateTo, ref Error)) != null && Error == "", "装载详细信息的", ref Error);
            ErrorMessage = ErrorMessage + Error;
            if (OK)
                DS = Result;
            return OK;
        }

        protected bool IDExist(string BillID, ref string ErrorMessage)
        {
            bool Exist = false;
            string Error = "";
            // Call's result is ignored: a thrown call or a server message leaves Exist false, so
            // only ErrorMessage tells a failed check from an unused ID.
            Call(ws => { Exist = ws.BillIDExist(SystemParameter.UserInfoString, Kind, BillID, ref Error); return Error == ""; }, "检查编号的", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return Exist;
        }

        protected string NewID(ref string ErrorMessage)
        {
            string ID = "", Error = "";
            // An empty ID makes Call fail and append its code to Error, so the method returns ""
            // whenever the server gave no ID or sent any message.
            Call(ws => (ID = ws.GetNewBillID(SystemParameter.UserInfoString, Kind, ref Error)) != "" && Error == "", "生成编号的", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return Error == "" ? ID : "";
        }

        /// <summary>
        /// Bargainer is stored in the 债务人 column. ReturnState goes only into the cached row, and
        /// only when the loaded list has a 归还状态 column.
        /// </summary>
        protected bool Save(bool IsNew, string BillID, DateTime BillDate, string Bargainer, decimal Money, string ReturnState, string Staff, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.SaveBill(SystemParameter.UserInfoString, Kind, IsNew, BillID, BillDate, Bargainer, Money, Staff, Memo, ref Error), IsNew ? "新增" : "修改", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // With no list loaded there is nothing to patch. An update just reports success, while
            // a new bill loads the bills dated BillDate alone, so adding a bill dated X to a fresh
            // object leaves only day X cached.
            if (ListDS.Tables.Count == 0)
                return !IsNew || Load(BillDate, BillDate, ref ErrorMessage);
            // The bill is looked up case-insensitively; a found row is edited in place, otherwise
            // a new row is filled and added.
            int i = IndexOf(BillID);
            DataRow Row = i >= 0 ? ListDS.Tables[0].Rows[i] : ListDS.Tables[0].NewRow();
            Row[Kind + "日期"] = BillDate;
            Row["债务人"] = Bargainer;
            Row["总金额"] = Money;
            Row["经手人"] = Staff;
            Row["备注"] = Memo;
            if (ListDS.Tables[0].Columns.Contains("归还状态"))
                Row["归还状态"] = ReturnState;
            // A new row also needs the user ID read from UserInfoString and the bill number, and
            // gets a detail object appended so Details stays aligned.
            if (i < 0)
            {
                Row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(SystemParameter.UserInfoString).UserID;
                Row[Kind + "单编号"] = BillID;
                ListDS.Tables[0].Rows.Add(Row);
                Details.Add(NewDetail(BillID));
            }
            return true;
        }

        /// <summary>
        /// The server deletes first; the cache is touched only on success, and a bill that is not
        /// cached still returns true.
        /// </summary>
        public bool Delete(string BillID, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.DeleteBill(SystemParameter.UserInfoString, Kind, BillID, ref Error), "删除", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            int i = IndexOf(BillID);
            if (i >= 0)
            {
                ListDS.Tables[0].Rows.RemoveAt(i);
                // Removing the same index from both keeps rows and detail objects aligned.
                Details.RemoveAt(i);
            }
            return true;
        }

        // Creates a return bill for all that is still out of this 借入/借出 bill.
        public bool ReturnMerchandise(string BillID, ref string ReturnID, ref string ErrorMessage)
        {
            string Error = "", ID = "";
            bool OK = Call(ws => ws.ReturnMerchandise(SystemParameter.UserInfoString, Kind, BillID, ref ID, ref Error), "归还", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // ReturnID is set even when the call fails, and the cached list is not refreshed with
            // the new return bill.
            ReturnID = ID;
            return OK;
        }

        /// <summary>
        /// Fills the caller's DS with balances for one merchandise ID of this Kind; DS keeps its
        /// old value on failure.
        /// </summary>
        protected bool GetBalanceList(string MerchandiseID, ref DataSet DS, ref string ErrorMessage)
        {
            DataSet Result = null;
            string Error = "";
            bool OK = Call(ws => (Result = ws.GetBalanceListByMerchandiseID(SystemParameter.UserInfoString, Kind, MerchandiseID, ref Error)) != null && Error == "", "装载商品往来余额的", ref Error);
            ErrorMessage = ErrorMessage + Error;
            if (OK)
                DS = Result;
            return OK;
        }

        /// <summary>
        /// Linear, case-insensitive match on Kind + "单编号", so "ab01" finds "AB01". Returns -1 when
        /// no list is loaded or nothing matches.
        /// </summary>
        int IndexOf(string BillID)
        {
            if (ListDS.Tables.Count > 0)
                for (int i = 0; i < ListDS.Tables[0].Rows.Count; i++)
                    if (ListDS.Tables[0].Rows[i][Kind + "单编号"].ToString().ToUpper() == BillID.ToUpper())
                        return i;
            return -1;
        }
    }

    // The lines (<Kind>单详细信息) of one goods bill, in 单内序号 order.
    public abstract class ClassGoodsBillDetail
    {
        protected ClassSystemParameter SystemParameter;
        protected string Kind = "", BillID = "";
        /// <summary>
        /// Only Load sets this; the helpers below loop over RowCount rows instead of the table's
        /// own row count.
        /// </summary>
        public int RowCount = 0;
        /// <summary>
        /// Empty until Load, so with RowCount 0 the helpers never reach the missing Tables[0].
        /// </summary>
        protected DataSet ListDS = new DataSet();

        /// <summary>
        /// Leaves SystemParameter null: server calls then throw inside Call's try and return false
        /// with the exception text.
        /// </summary>
        protected ClassGoodsBillDetail()
        {
        }

        protected ClassGoodsBillDetail(ClassSystemParameter SystemParameter, string Kind, string BillID)
        {
            this.SystemParameter = SystemParameter;
            this.Kind = Kind;
            this.BillID = BillID;
        }

        /// <summary>
        /// Same as ClassGoodsBill's helper, with its own code prefix and the text What + Kind +
        /// "单详细信息失败".
        /// </summary>
        bool Call(Func<WebServiceMerchandiseBorrow, bool> Action, string What, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = ClassGoodsBill.Call(SystemParameter, Action, "07101917。" + What + Kind + "单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK;
        }

        /// <summary>
        /// Replaces ListDS and RowCount only on success; after a failure the previous lines stay
        /// cached.
        /// </summary>
        public bool Load(ref string ErrorMessage)
        {
            DataSet DS = null;
            string Error = "";
            if (!Call(ws => (DS = ws.GetBillDetailList(SystemParameter.UserInfoString, Kind, BillID, ref Error)) != null && Error == "", "装载", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            ListDS = DS;
            RowCount = DS.Tables[0].Rows.Count;
            return true;
        }

        /// <summary>
        /// Number is the line's 单内序号 within the bill, and SourceID and SourceNumber name the line
        /// it comes from. The lines are reloaded after the server save. The result is false if
        /// either step fails, and a failed reload leaves the old lines cached.
        /// </summary>
        protected bool Save(int Number, string SourceID, int SourceNumber, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.SaveBillDetail(SystemParameter.UserInfoString, Kind, BillID, Number, SourceID, SourceNumber, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, ref Error), "保存", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK && Load(ref ErrorMessage);
        }

        /// <summary>
        /// Deletes line Number on the server and then reloads, with the same result rule as Save.
        /// </summary>
        public bool Delete(int Number, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.DeleteBillDetail(SystemParameter.UserInfoString, Kind, BillID, Number, ref Error), "删除", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK && Load(ref ErrorMessage);
        }

        // What is not yet returned of line Number of bill SourceID (a 借入 or 借出 bill).
        protected bool NotReturnAmount(string SourceKind, string SourceID, int Number, ref decimal Amount, ref string ErrorMessage)
        {
            string Error = "";
            decimal Left = 0;
            // Success needs the server to return true with an empty message.
            bool OK = Call(ws => ws.GetNotReturnAmount(SystemParameter.UserInfoString, SourceKind, SourceID, Number, ref Left, ref Error) && Error == "", "检查未还数量的", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // Amount receives the server's value even on failure, or 0 if the call threw.
            Amount = Left;
            return OK;
        }

        /// <summary>
        /// Next free line number: one more than the largest 单内序号 among the loaded rows. Rows 1, 3
        /// and 7 give 8, and no rows give 1.
        /// </summary>
        public int GetNewNumber()
        {
            int Max = 0;
            for (int i = 0; i < RowCount; i++)
                Max = Math.Max(Max, Convert.ToInt32(ListDS.Tables[0].Rows[i]["单内序号"]));
            return Max + 1;
        }

        public bool NumberExist(int Number)
        {
            // RowCount > 0 guards Tables[0]; the filter text becomes e.g. "单内序号 = 5" for
            // DataTable.Select.
            return RowCount > 0 && ListDS.Tables[0].Select("单内序号 = " + Number).Length > 0;
        }

        /// <summary>
        /// Sums the 金额 column over the loaded rows; returns 0 when nothing is loaded.
        /// </summary>
        public decimal TotalMoney()
        {
            decimal Total = 0;
            for (int i = 0; i < RowCount; i++)
                Total += Convert.ToDecimal(ListDS.Tables[0].Rows[i]["金额"]);
            return Total;
        }
    }
}
