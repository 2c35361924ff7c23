/*
 * Client-side cache and operations for purchase bills and their lines, working through
 * WebServiceStock. Each operation runs its web call through Call, which builds a fresh proxy,
 * catches exceptions and adds an error code on failure. Only after the server accepts a change
 * does ClassStock patch its cached rows and the parallel StockDetail list. ClassStockDetail
 * instead reloads a bill's whole line list after each change. Every method taking ErrorMessage
 * appends to it rather than replacing it.
 */
using System;
using System.Collections;
using System.Data;
using ClassLibraryCommon;

namespace ClassLibraryOperation.Stock
{
    // 进货单: the cached list StockListDS (进货单基本信息 of a date range) and, at the same position
    // in StockDetail, a ClassStockDetail with the bill's lines.
    public class ClassStock
    {
        /// <summary>
        /// This supplies UserInfoString for every call and ServerAddress for the proxy Url. It is
        /// shared with each ClassStockDetail created here.
        /// </summary>
        ClassSystemParameter SystemParameter;
        /// <summary>
        /// Set only after a successful Load; nothing in this class sets it back to false.
        /// </summary>
        public bool Loaded = false;
        /// <summary>
        /// Starts with no tables, which is why Add and IndexOf check Tables.Count before using
        /// Tables[0].
        /// </summary>
        public DataSet StockListDS = new DataSet();
        public ArrayList StockDetail = new ArrayList();

        public ClassStock(ClassSystemParameter SystemParameter)
        {
            this.SystemParameter = SystemParameter;
        }

        /// <summary>
        /// A new proxy is built for each call, so nothing is kept between calls. The proxy's
        /// default Url goes to ClassData.SetUrl with ServerAddress, and the value that comes back
        /// is used.
        /// </summary>
        internal static WebServiceStock Service(ClassSystemParameter SystemParameter)
        {
            WebServiceStock ws = new WebServiceStock();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
            ws.Url = ServiceUrl;
            return ws;
        }

        /// <summary>
        /// Action returns true for success, and a thrown exception also counts as failure. On
        /// failure Call appends the exception text, if any, and then the 错误代码 line with Code. For
        /// example, a timeout inside GetStockList yields the exception message, a newline, then the
        /// line for 0503081501.
        /// </summary>
        bool Call(Func<WebServiceStock, bool> Action, string Code, ref string ErrorMessage)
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
            // The lambda stores the DataSet in DS and tests it in one step, so success needs a
            // non-null DataSet and an empty server ErrorMessage.
            if (!Call(ws => (DS = ws.GetStockList(SystemParameter.UserInfoString, DateFrom, DateTo, ref Error)) != null && Error == "", "0503081501。装载进货单列表失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // Replaced only on success, so a failed Load leaves the earlier list and details
            // untouched.
            StockListDS = DS;
            // Rebuilt in row order so that StockDetail[i] belongs to row i. Each detail object
            // starts empty and fetches its lines only when its own Load runs.
            StockDetail.Clear();
            foreach (DataRow Row in StockListDS.Tables[0].Rows)
                StockDetail.Add(new ClassStockDetail(SystemParameter, Row["进货单编号"].ToString()));
            Loaded = true;
            return true;
        }

        public bool LoadAllData(DateTime DateFrom, DateTime DateTo, ref DataSet DS, ref string ErrorMessage)
        {
            string Error = "";
            DataSet Result = null;
            // Unlike Load, nothing is cached here. The result goes only to the ref DS, which keeps
            // the caller's value on failure.
            bool OK = Call(ws => (Result = ws.GetStockAllDataList(SystemParameter.UserInfoString, DateFrom, DateTo, ref Error)) != null && Error == "", "0503081502。装载进货单详细信息失败", ref Error);
            // Appended whatever the outcome; on success Error is empty, so ErrorMessage is
            // unchanged.
            ErrorMessage = ErrorMessage + Error;
            if (OK)
                DS = Result;
            return OK;
        }

        public bool StockIDExist(string StockID, ref string ErrorMessage)
        {
            string Error = "";
            bool Exist = false;
            // The lambda's result depends only on the server's ErrorMessage, not on the answer, so
            // a "does not exist" reply still counts as success.
            Call(ws => { Exist = ws.StockIDExist(SystemParameter.UserInfoString, StockID, ref Error); return Error == ""; }, "0503081503。检查进货单编号失败", ref Error);
            if (Error != "")
                ErrorMessage = ErrorMessage + Error;
            // False both when the ID is absent and when the check failed; only ErrorMessage tells
            // the two apart.
            return Exist;
        }

        public string GetNewStockID(ref string ErrorMessage)
        {
            string Error = "", ID = "";
            // An empty ID also counts as failure, which makes Call add the code. Error is then
            // non-empty, and the method returns an empty string.
            Call(ws => (ID = ws.GetNewStockID(SystemParameter.UserInfoString, ref Error)) != "" && Error == "", "0503081504。生成进货单编号失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            return Error == "" ? ID : "";
        }

        public bool Add(string StockID, DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            // The server is changed first; the local cache is touched only if the insert was
            // accepted.
            if (!Call(ws => ws.InsertStock(SystemParameter.UserInfoString, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ref Error), "0503081505。新增进货单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // With nothing loaded, there is no table to add a row to, so the cache is filled by
            // loading the bill's own day. A StockDate at 14:30 gives the range from that midnight
            // to the next.
            if (StockListDS.Tables.Count == 0)
                Load(StockDate.Date, StockDate.Date.AddDays(1), ref Error);
            else
            {
                DataRow Row = StockListDS.Tables[0].NewRow();
                // 用户编号 and 进货单编号 are set only here; SetRow fills the other nine columns.
                Row["用户编号"] = new ClassLibraryUserInfo.ClassUserInfo(SystemParameter.UserInfoString).UserID;
                Row["进货单编号"] = StockID;
                StockListDS.Tables[0].Rows.Add(Row);
                SetRow(Row, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo);
                // Rows.Add appended the row at the end, so this detail object lands at the same
                // index and keeps the two lists aligned.
                StockDetail.Add(new ClassStockDetail(SystemParameter, StockID));
            }
            return true;
        }

        public bool Update(string StockID, DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.UpdateStock(SystemParameter.UserInfoString, StockID, StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo, ref Error), "0503081506。修改进货单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // A bill outside the cached range is not found here, and then only the server copy
            // changes.
            int i = IndexOf(StockID);
            if (i >= 0)
                SetRow(StockListDS.Tables[0].Rows[i], StockDate, RecordType, Vendor, Money, ArrearageType, PaiedMoney, FundAccount, Staff, Memo);
            return true;
        }

        public bool Delete(string StockID, ref string ErrorMessage)
        {
            string Error = "";
            if (!Call(ws => ws.DeleteStock(SystemParameter.UserInfoString, StockID, ref Error), "0503081507。删除进货单失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            // The row and its detail object are removed at the same index, so later positions stay
            // paired.
            int i = IndexOf(StockID);
            if (i >= 0)
            {
                StockListDS.Tables[0].Rows.RemoveAt(i);
                StockDetail.RemoveAt(i);
            }
            return true;
        }

        // Sets the merchandise's 参考进价 from this bill's purchase prices.
        public void UpdateREFCost(string StockID)
        {
            string Error = "";
            // The outcome is dropped; this overload has no ErrorMessage, so a failure is not
            // reported.
            Call(ws => ws.UpdateREFCost(SystemParameter.UserInfoString, StockID, ref Error), "0503081508。更新参考进价失败", ref Error);
        }

        public void UpdateREFCost(string MerchandiseID, decimal REFPrice, ref string ErrorMessage)
        {
            string Error = "";
            // ErrorMessage is appended to only on failure; on success it is left as it was.
            if (!Call(ws => ws.UpdateMerchandiseREFCost(SystemParameter.UserInfoString, MerchandiseID, REFPrice, ref Error), "0503081508。更新参考进价失败", ref Error))
                ErrorMessage = ErrorMessage + Error;
        }

        /// <summary>
        /// Linear, case-insensitive search using ToUpper on both sides, so "ab-01" finds a row
        /// holding "AB-01". It returns the first match, or -1 when nothing is loaded or no row
        /// matches.
        /// </summary>
        int IndexOf(string StockID)
        {
            if (StockListDS.Tables.Count > 0)
                for (int i = 0; i < StockListDS.Tables[0].Rows.Count; i++)
                    if (StockListDS.Tables[0].Rows[i]["进货单编号"].ToString().ToUpper() == StockID.ToUpper())
                        return i;
            return -1;
        }

        /// <summary>
        /// Writes the nine editable columns and leaves 用户编号 and 进货单编号 as they are, so Update never
        /// changes a row's key.
        /// </summary>
        static void SetRow(DataRow Row, DateTime StockDate, string RecordType, string Vendor, decimal Money, string ArrearageType, decimal PaiedMoney, string FundAccount, string Staff, string Memo)
        {
            Row["进货日期"] = StockDate;
            Row["业务类型"] = RecordType;
            Row["供货商"] = Vendor;
            Row["总金额"] = Money;
            Row["结算状态"] = ArrearageType;
            Row["付款金额"] = PaiedMoney;
            Row["货款支出账户"] = FundAccount;
            Row["经手人"] = Staff;
            Row["备注"] = Memo;
        }
    }

    // The lines (进货单详细信息) of one 进货单: StockDetailListDS in 单内序号 order.
    public class ClassStockDetail
    {
        ClassSystemParameter SystemParameter;
        string StockID = "";
        /// <summary>
        /// Number of cached lines, set by Load, and 0 before the first Load. This keeps
        /// GetNewNumber, NumberExist and TotalMoney away from a DataSet that has no table yet.
        /// </summary>
        public int RowCount = 0;
        public DataSet StockDetailListDS = new DataSet();

        /// <summary>
        /// Leaves SystemParameter null. Any web call through such an object then fails inside Call,
        /// because ClassStock.Service reads ServerAddress from it, and the failure is reported
        /// through ErrorMessage.
        /// </summary>
        public ClassStockDetail()
        {
        }

        public ClassStockDetail(ClassSystemParameter SystemParameter, string StockID)
        {
            this.SystemParameter = SystemParameter;
            this.StockID = StockID;
        }

        bool Call(Func<WebServiceStock, bool> Action, string Code, ref string ErrorMessage)
        {
            bool Result = false;
            try
            {
                // Same as ClassStock.Call, sharing ClassStock.Service to build the proxy.
                Result = Action(ClassStock.Service(SystemParameter));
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
            if (!Call(ws => (DS = ws.GetStockDetailList(SystemParameter.UserInfoString, StockID, ref Error)) != null && Error == "", "0503081511。装载进货单详细信息失败", ref Error))
            {
                ErrorMessage = ErrorMessage + Error;
                return false;
            }
            StockDetailListDS = DS;
            // RowCount follows the new DataSet; a failed Load keeps both old values.
            RowCount = DS.Tables[0].Rows.Count;
            return true;
        }

        public bool Add(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.InsertStockDetail(SystemParameter.UserInfoString, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo, ref Error), "0503081512。新增进货单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // Load runs only if the insert succeeded, because && short-circuits, so the cache is
            // refetched from the server rather than edited in place. A failing reload makes the
            // method return false even though the server already holds the new line.
            return OK && Load(ref ErrorMessage);
        }

        public bool Update(int Number, string MerchandiseID, string MerchandiseName, string Unit, decimal Price, decimal Amount, decimal Money, string Warehouse, string Memo, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.UpdateStockDetail(SystemParameter.UserInfoString, StockID, Number, MerchandiseID, MerchandiseName, Unit, Price, Amount, Money, Warehouse, Memo, ref Error), "0503081513。修改进货单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // Same reload rule as Add: the full line list is fetched again after a successful
            // update.
            return OK && Load(ref ErrorMessage);
        }

        public bool Delete(int Number, ref string ErrorMessage)
        {
            string Error = "";
            bool OK = Call(ws => ws.DeleteStockDetail(SystemParameter.UserInfoString, StockID, Number, ref Error), "0503081514。删除进货单详细信息失败", ref Error);
            ErrorMessage = ErrorMessage + Error;
            // Same reload rule as Add; after the reload, RowCount no longer counts the deleted
            // line.
            return OK && Load(ref ErrorMessage);
        }

        public int GetNewNumber()
        {
            int Max = 0;
            for (int i = 0; i < RowCount; i++)
                Max = Math.Max(Max, Convert.ToInt32(StockDetailListDS.Tables[0].Rows[i]["单内序号"]));
            return Max + 1;
        }

        public bool NumberExist(int Number)
        {
            // DataTable.Select filters with an expression such as 单内序号 = 3. The RowCount check
            // keeps it from touching Tables[0] before Load.
            return RowCount > 0 && StockDetailListDS.Tables[0].Select("单内序号 = " + Number).Length > 0;
        }

        public decimal TotalMoney()
        {
            // Sums 金额 over the cached lines only, so 12.50 and 7.50 give 20.00, and the result is
            // 0 before Load.
            decimal Total = 0;
            for (int i = 0; i < RowCount; i++)
                Total += Convert.ToDecimal(StockDetailListDS.Tables[0].Rows[i]["金额"]);
            return Total;
        }
    }
}
