/*
 * Keeps a client-side copy of 销售单 headers for a date range and, for each header, a ClassSellDetail
 * that is created unloaded, all fetched and changed through the WebServiceSell SOAP proxy.
 * ClassSell holds header rows in SellListDS.Tables[0] and the matching ClassSellDetail at the same
 * index in SellDetail, so both lists are added to and removed from together. Remote calls go
 * through a Call helper that builds a fresh proxy, turns exceptions into text and appends an error
 * code on failure. Header writes patch the cache only after the server succeeds, while line writes
 * reload the whole line list.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryCommon;


namespace ClassLibraryOperation.Sell
{
    // 销售单: the cached list SellListDS (销售单基本信息 of a date range) and, at the same position
    // in SellDetail, a ClassSellDetail with the bill's lines.
    public class ClassSell
    {
        ClassSystemParameter SystemParameter;
        public bool Loaded = false;
        public DataSet SellListDS = new DataSet();
        /// <summary>
        /// Index i belongs to row i of SellListDS.Tables[0]; IndexOf and Delete rely on this
        /// alignment.
        /// </summary>
        public ArrayList SellDetail = new ArrayList();

        public ClassSell(ClassSystemParameter SystemParameter)
        {
            this.SystemParameter = SystemParameter;
        }

        /// <summary>
        /// Builds a new proxy per call and rewrites its default Url with the configured
        /// ServerAddress through ClassData.SetUrl. ClassSellDetail calls it as well.
        /// </summary>
        internal static WebServiceSell.WebServiceSell Service(ClassSystemParameter SystemParameter)
        {
            WebServiceSell.WebServiceSell ws = new WebServiceSell.WebServiceSell();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
            ws.Url = ServiceUrl;
            return ws;
        }

        /// <summary>
        /// Succeeds only when the action returns true. An exception leaves Result false and adds
        /// its message, and any failure then adds the code. For example, a thrown "timeout" yields
        /// "timeout\n错误代码：" + Code + "。\n".
        /// </summary>
        bool Call(Func<WebServiceSell.WebServiceSell, bool> Action, string Code, ref string ErrorMessage)
        {
            bool Result = false;
            try
            {
                Result = Action(Service(SystemParameter));
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            if (!Result)
                ErrorMessage = ErrorMessage + "错误代码：" + Code + "。\n";
            return Result;
        }

        public bool Load(DateTime DateFrom, DateTime DateTo, ref string ErrorMessage)
        {
            string Error = "";
            DataSet DS = null;
            // The lambda captures Error as the service's ref argument, and Error is also passed by
            // ref to Call. Server text, exception text and the code line therefore all collect in
            // this one local. Success needs a non-null DataSet and empty server text.
            if (!Call(ws => (DS = ws.GetSellList(SystemParameter.UserInfoString, DateFrom, DateTo, ref Error)) != null && Error == "", "0503161501。装载销售单列表失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // The cache is replaced only after success, so a failed Load leaves the previous list
            // and details in place.
            SellListDS = DS;
            SellDetail.Clear();
            // Each detail starts with RowCount 0 until its own Load runs.
            foreach (DataRow Row in SellListDS.Tables[0].Rows)
                SellDetail.Add(new ClassSellDetail(SystemParameter, Row["销售单编号"].ToString()));
            Loaded = true;
            return true;
        }

        public bool LoadAllData(DateTime DateFrom, DateTime DateTo, ref DataSet DS, ref string ErrorMessage)
        {
            string Error = "";
            DataSet Result = null;
            // Hands the fuller data to the caller without touching SellListDS or SellDetail. DS
            // keeps its old value on failure.
            bool OK = Call(ws => (Result = ws.GetSellAllDataList(SystemParameter.UserInfoString, DateFrom, DateTo, ref Error)) != null && Error == "", "0503161502。装载销售单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            if (OK)
                DS = Result;
            return OK;
        }

        public bool SellIDExist(string SellID, ref string ErrorMessage)
        {
            string Error = "";
            bool Exist = false;
            // Success here means only that the server sent no error text. On an exception Exist
            // stays false, so false alone does not show the ID is free.
            Call(ws => { Exist = ws.SellIDExist(SystemParameter.UserInfoString, SellID, ref Error); return Error == ""; }, "0503161503。检查销售单编号失败", ref Error);
            if (Error != "")
                ErrorMessage = ErrorMessage + Error;
            return Exist;
        }

        public string GetNewSellID(ref string ErrorMessage)
        {
            string Error = "", ID = "";
            Call(ws => (ID = ws.GetNewSellID(SystemParameter.UserInfoString, ref Error)) != "" && Error == "", "0503161504。生成销售单编号失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // Any text in Error, including the code line added for an empty ID, makes the result
            // "".
            return Error == "" ? ID : "";
        }

        public bool Add(string SellID, DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.InsertSell(SystemParameter.UserInfoString, SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo, ref Error), "0503161505。新增销售单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // With no table yet, the cache is loaded for the single day from SellDate's midnight
            // to the next. Errors from that reload stay in the local Error, and Add still returns
            // true.
            if (SellListDS.Tables.Count == 0)
                Load(SellDate.Date, SellDate.Date.AddDays(1), ref Error);
            else
            {
                DataRow Row = SellListDS.Tables[0].NewRow();
                Row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(SystemParameter.UserInfoString).UserID;
                Row["销售单编号"] = SellID;
                // The row is attached before SetRow fills the other columns. It goes last,
                // matching the SellDetail entry appended below.
                SellListDS.Tables[0].Rows.Add(Row);
                SetRow(Row, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo);
                SellDetail.Add(new ClassSellDetail(SystemParameter, SellID));
            }
            return true;
        }

        public bool Update(string SellID, DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.UpdateSell(SystemParameter.UserInfoString, SellID, SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo, ref Error), "0503161506。修改销售单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // A bill outside the cached list is changed on the server only.
            int i = IndexOf(SellID);
            if (i >= 0)
                SetRow(SellListDS.Tables[0].Rows[i], SellDate, RecordType, Buyer, Warehouse, Money, ArrearageType, ReceivedMoney, Account, Staff, Memo);
            return true;
        }

        public bool Delete(string SellID, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.DeleteSell(SystemParameter.UserInfoString, SellID, ref Error), "0503161507。删除销售单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            int i = IndexOf(SellID);
            if (i >= 0)
            {
                // Row and detail are removed at the same index so the two lists stay aligned.
                SellListDS.Tables[0].Rows.RemoveAt(i);
                SellDetail.RemoveAt(i);
            }
            return true;
        }

        /// <summary>
        /// Compares IDs case-insensitively by upper-casing both, so "s01" finds "S01". Returns -1
        /// when nothing is loaded or no row matches; with duplicates, the first match wins.
        /// </summary>
        int IndexOf(string SellID)
        {
            if (SellListDS.Tables.Count > 0)
                for (int i = 0; i < SellListDS.Tables[0].Rows.Count; i++)
                    if (SellListDS.Tables[0].Rows[i]["销售单编号"].ToString().ToUpper() == SellID.ToUpper())
                        return i;
            return -1;
        }

        /// <summary>
        /// Column names must match the server's table, because a missing column makes the DataRow
        /// indexer throw ArgumentException.
        /// </summary>
        static void SetRow(DataRow Row, DateTime SellDate, string RecordType, string Buyer, string Warehouse, decimal Money, string ArrearageType, decimal ReceivedMoney, string Account, string Staff, string Memo)
        {
            Row["销售日期"] = SellDate;
            Row["业务类型"] = RecordType;
            Row["顾客"] = Buyer;
            Row["仓库"] = Warehouse;
            Row["总金额"] = Money;
            Row["结算状态"] = ArrearageType;
            Row["收款金额"] = ReceivedMoney;
            Row["货款收款账户"] = Account;
            Row["收款员"] = Staff;
            Row["备注"] = Memo;
        }
    }

    // The lines (销售单详细信息) of one 销售单: SellDetailListDS in 单内序号 order.
    public class ClassSellDetail
    {
        ClassSystemParameter SystemParameter;
        string SellID = "";
        /// <summary>
        /// Only Load updates this. GetNewNumber, NumberExist and TotalMoney read it instead of
        /// Tables[0], so before the first Load they see no rows.
        /// </summary>
        public int RowCount = 0;
        public DataSet SellDetailListDS = new DataSet();

        /// <summary>
        /// Leaves SystemParameter null, so any remote call throws inside Call's try and is reported
        /// as a failure.
        /// </summary>
        public ClassSellDetail()
        {
        }

        public ClassSellDetail(ClassSystemParameter SystemParameter, string SellID)
        {
            this.SystemParameter = SystemParameter;
            this.SellID = SellID;
        }

        bool Call(Func<WebServiceSell.WebServiceSell, bool> Action, string Code, ref string ErrorMessage)
        {
            bool Result = false;
            try
            {
                Result = Action(ClassSell.Service(SystemParameter));
            }
            catch (Exception Err)
            {
                ErrorMessage = ErrorMessage + Err.Message + "\n";
            }
            if (!Result)
                ErrorMessage = ErrorMessage + "错误代码：" + Code + "。\n";
            return Result;
        }

        public bool Load(ref string ErrorMessage)
        {
            string Error = "";
            DataSet DS = null;
            if (!Call(ws => (DS = ws.GetSellDetailList(SystemParameter.UserInfoString, SellID, ref Error)) != null && Error == "", "0503161511。装载销售单详细信息失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            SellDetailListDS = DS;
            RowCount = DS.Tables[0].Rows.Count;
            return true;
        }

        public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.InsertSellDetail(SystemParameter.UserInfoString, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo, ref Error), "0503161512。新增销售单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // The && skips the reload when the insert failed. On success, the reload refreshes
            // SellDetailListDS and RowCount.
            return OK && Load(ref ErrorMessage);
        }

        public bool Update(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal RetailPrice, decimal Price, decimal Amount, decimal Money, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.UpdateSellDetail(SystemParameter.UserInfoString, SellID, Number, MerchandiseID, MerchandiseName, Unit, RetailPrice, Price, Amount, Money, Memo, ref Error), "0503161513。修改销售单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK && Load(ref ErrorMessage);
        }

        public bool Delete(int Number, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.DeleteSellDetail(SystemParameter.UserInfoString, SellID, Number, ref Error), "0503161514。删除销售单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return OK && Load(ref ErrorMessage);
        }

        public int GetNewNumber()
        {
            int Max = 0;
            // The largest 单内序号 plus one, not the row count: numbers 1, 2, 5 give 6, and no rows
            // give 1.
            for (int i = 0; i < RowCount; i++)
                Max = Math.Max(Max, Convert.ToInt32(SellDetailListDS.Tables[0].Rows[i]["单内序号"]));
            return Max + 1;
        }

        public bool NumberExist(int Number)
        {
            // The filter is built from the int, for example "单内序号 = 3". The RowCount test keeps
            // Select off a table that is not loaded.
            return RowCount > 0 && SellDetailListDS.Tables[0].Select("单内序号 = " + Number).Length > 0;
        }

        public decimal TotalMoney()
        {
            decimal Total = 0;
            // Sums 金额 over the cached lines only, so server changes made since the last Load are
            // not included.
            for (int i = 0; i < RowCount; i++)
                Total += Convert.ToDecimal(SellDetailListDS.Tables[0].Rows[i]["金额"]);
            return Total;
        }
    }
}
