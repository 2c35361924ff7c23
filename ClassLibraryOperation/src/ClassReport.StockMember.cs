/*
 * Adds the profit-and-loss detail load to ClassReport through the shared Call helper, which fills
 * DS on success and appends this error code on failure.
 */
using System;
using System.Data;
using ClassLibraryOperation.ReportService;

namespace ClassLibraryOperation
{
    public partial class ClassReport
    {
        // 商品盈亏明细：日期段内每张盈亏单的每一行，含仓库（日期段含 EndDate 当天）
        public bool LoadPALDetail(DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call((WebServiceReport ws, ref string Error) => ws.GetPALDetail(SystemParameter.UserInfoString, StartDate, EndDate, ref Error), ref DS, "0610182241。装载商品盈亏明细失败", ref ErrorMessage);
        }
    }
}
