/*
 * Loads report tables from the report web service into public DataSets. Most LoadXxx methods pass
 * a lambda to Call, which runs it on a fresh proxy. Call assigns the result to the given DataSet
 * field only when a data set with tables comes back with no error. The two salesperson reports use
 * static Report.ClassReport methods instead. Several reports share DS, so each load replaces the
 * one before, while DSDetail, DSGHSGH and DSGHSGHReport each hold one kind of result.
 */
using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryOperation.ReportService;

namespace ClassLibraryOperation
{
    // 报表数据（FormMain.StockReport）：每个 LoadXxx 按日期段取回一张表，放进 DS（或 DSGHSGH、DSGHSGHReport、DSDetail），
    // 出错时返回 false 并在 ErrorMessage 后附上错误代码。进货数据来自进货单，销售数据来自销售单，收款机数据来自上传的 POS 销售单。
    public partial class ClassReport
    {
        /// <summary>
        /// Supplies the server address and the user info string sent with every report request.
        /// </summary>
        ClassSystemParameter SystemParameter;
        public DataSet DS = new DataSet();
        public DataSet DSDetail = new DataSet();
        public DataSet DSGHSGH = new DataSet();
        public DataSet DSGHSGHReport = new DataSet();

        public ClassReport(ClassSystemParameter SystemParameter)
        {
            this.SystemParameter = SystemParameter;
        }

        /// <summary>
        /// Rewrites the proxy's default URL against the configured server address; a new proxy is
        /// made for each report load.
        /// </summary>
        WebServiceReport Service()
        {
            WebServiceReport ws = new WebServiceReport();
            string ServiceUrl = ws.Url;
            ClassData.SetUrl(ref ServiceUrl, SystemParameter.ServerAddress);
            ws.Url = ServiceUrl;
            return ws;
        }

        /// <summary>
        /// Error is passed by ref so the proxy can return the server's message into Call's local
        /// variable.
        /// </summary>
        delegate DataSet Query(WebServiceReport ws, ref string Error);

        // 调用一个报表方法；取回的数据集有表且没有错误信息时为 true
        bool Call(Query Action, ref DataSet Result, string Code, ref string ErrorMessage)
        {
            DataSet DS = null;
            string Error = "";
            try
            {
                DS = Action(Service(), ref Error);
            }
            catch (Exception Err)
            {
                // An exception becomes an error message instead of propagating, so callers only
                // see false.
                Error = Error + Err.Message + "\n";
            }
            // For example, a data set with one table and Error "" succeeds; a null result, zero
            // tables or any message fails with the code appended.
            if (DS == null || DS.Tables.Count == 0 || Error != "")
            {
                ErrorMessage = ErrorMessage + Error + "错误代码：" + Code + "。\n";
                return false;
            }
            // Result is the caller's field passed by ref, so the field now refers to the new
            // DataSet; on failure it keeps its old data.
            Result = DS;
            return true;
        }

        // 供货商供货汇总：每个供货商的进货单数、进货金额、付款金额、未付金额（日期段不含 EndDate 当天）
        public bool LoadGHSGH(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetGHSGH(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DSGHSGH, "0611021001。装载供货商供货汇总失败", ref ErrorMessage);
        }

        public bool LoadGHSGHReport(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            // Makes the same service call as LoadGHSGH but stores the result in DSGHSGHReport with
            // its own error code, so the two can hold results for different date ranges.
            return Call((WebServiceReport ws, ref string Error) => ws.GetGHSGH(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DSGHSGHReport, "0611021002。装载供货商供货汇总失败", ref ErrorMessage);
        }

        // 供货商供货明细：进货单的每一行（日期段不含 EndDate 当天）
        public bool LoadGHSGHMXReport(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetGHSGHMXReport(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0611021003。装载供货商供货明细失败", ref ErrorMessage);
        }

        // 供货商供货汇总及明细：进货单的每一行，含供货商、仓库、商品类别（日期段含 EndDate 当天）
        public bool LoadGHSGHHZJMXB(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetGHSGHHZJMXB(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0611021004。装载供货商供货汇总及明细失败", ref ErrorMessage);
        }

        // 某商品的进货明细（日期段不含 EndDate 当天）
        public bool LoadStockDetailOne(string MerchandiseName, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetStockDetailOne(SystemParameter.UserInfoString, MerchandiseName, StartDate, EndDate, ref Error), ref DSDetail, "0611021005。装载商品进货明细失败", ref ErrorMessage);
        }

        // 经手人销售明细：销售单的每一行及其收款员（日期段不含 EndDate 当天）
        public bool LoadManSaleDetailReport(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            DataSet Result = null;
            string Error = "";
            // Goes through another class's static loader with the server address. Unlike Call,
            // only its boolean result decides success, with no table-count check.
            if (!Report.ClassReport.LoadSaleList(SystemParameter.ServerAddress, SystemParameter.UserInfoString, StartDate, EndDate, ref Result, ref Error))
            {
                ErrorMessage = ErrorMessage + Error + "错误代码：0611021006。装载经手人销售明细失败。\n";
                return false;
            }
            DS = Result;
            return true;
        }

        // 经手人销售汇总：每个收款员的单据数、销售、退货、收款、业绩金额（日期段不含 EndDate 当天）
        public bool LoadManSaleSumReport(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            DataSet Result = null;
            string Error = "";
            // Results come back through out parameters, and DS changes only when the loader
            // reports success.
            if (!Report.ClassReport.LoadStaffAchievementSummay(SystemParameter.ServerAddress, SystemParameter.UserInfoString, StartDate, EndDate, out Result, out Error))
            {
                ErrorMessage = ErrorMessage + Error + "错误代码：0611021007。装载经手人销售汇总失败。\n";
                return false;
            }
            DS = Result;
            return true;
        }

        // 未收款销售单：收款金额不足总金额的销售单（日期段含 EndDate 当天）
        public bool LoadNoPayMoneySale(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetNoPayMoneySale(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0611021008。装载未收款销售单列表失败", ref ErrorMessage);
        }

        // 收款机(POS)销售单：已结账、已赊账、收应收款的小票（日期段含 EndDate 当天）
        public bool LoadPOSSellBaseInfo(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetPOSSellBaseInfo(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0611021009。装载收款机(POS)销售单失败", ref ErrorMessage);
        }

        // 收款机(POS)销售明细：这些小票的每一行，含商品类别（日期段含 EndDate 当天）
        public bool LoadPOSSellDetailAll(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetPOSSellDetailAll(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0611021010。装载收款机(POS)销售明细失败", ref ErrorMessage);
        }
    }
}
