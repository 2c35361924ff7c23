using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 进货单明细（库存报表钻取到进货单时用；进货报表部分也用它）
    public static partial class ClassReport
    {
        public static bool LoadStockDetailt(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetStockDetailList(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}

namespace ClassLibraryOperation.ReportService
{
    public partial class WebServiceReport
    {
        [System.Web.Services.Protocols.SoapDocumentMethod("http://tempuri.org/GetStockDetailList")]
        public DataSet GetStockDetailList(string UserInfoString, DateTime StartDate, DateTime EndDate, ref string ErrorMessage)
        {
            return Call("GetStockDetailList", ref ErrorMessage, UserInfoString, StartDate, EndDate);
        }
    }
}
