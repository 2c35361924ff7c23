/*
 * Holds the two helpers every ClassReport loader shares. Service builds a report proxy whose URL
 * is rebased onto ServerAddress. Done accepts a reply only if it has at least one table.
 */
using System;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryOperation.ReportService;

namespace ClassLibraryOperation.Report
{
    /// <summary>
    /// 报表数据：每个 LoadXxx 调用 WebServiceReport 的同名 GetXxx 方法
    /// </summary>
    public static partial class ClassReport
    {
        static WebServiceReport Service(string ServerAddress)
        {
            WebServiceReport ws = new WebServiceReport();
            string url = ws.Url;
            ClassData.SetUrl(ref url, ServerAddress);
            ws.Url = url;
            return ws;
        }

        // 取回数据集；出错时返回 false 并给出错误信息
        static bool Done(DataSet Result, ref DataSet DS, ref string ErrorMessage)
        {
            if (Result == null || Result.Tables.Count == 0)
            {
                // Server text is kept; the default message is used only when none came back.
                if (ErrorMessage == null || ErrorMessage == "") ErrorMessage = "没有取得数据。";
                return false;
            }
            DS = Result;
            return true;
        }
    }
}
