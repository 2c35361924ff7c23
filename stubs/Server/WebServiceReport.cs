// Stand-in server (stubs/Server): WebServiceReport.asmx, the report queries, computed from the stored bills and ledgers.
// The methods are spread over partial files by area (ServiceReportSales.cs, ...).
using System;
using System.Data;
using System.Web.Services;

namespace Server
{
    [WebService(Namespace = "http://tempuri.org/")]
    public partial class WebServiceReport : WebService
    {
        // Runs one query for the caller; an empty DataSet (no table) with ErrorMessage when the login fails.
        static DataSet Report(string UserInfoString, ref string ErrorMessage, string sql, params object[] args)
        {
            return ServerDb.Query(UserInfoString, ref ErrorMessage, sql, args);
        }
    }
}
