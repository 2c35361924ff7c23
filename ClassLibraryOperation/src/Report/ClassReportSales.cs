/*
 * Wraps the sale-side remote reports and lookups as one call each. Each method gets the service
 * for ServerAddress through Service, calls the matching remote method with the user string and
 * filters, and passes its DataSet, DS and ErrorMessage to Done, returning Done's bool. The filters
 * are date ranges, an ID, a grade, a sum type, or a customer or goods name, and none of them is
 * checked here. Any exception becomes false with its message in ErrorMessage, and DS is not reset
 * on that path.
 */
using System;
using System.Data;

namespace ClassLibraryOperation.Report
{
    // 销售、进货报表
    public static partial class ClassReport
    {
        public static bool LoadSaleList(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleList(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// SaleID is sent as given, with no parsing or empty check. This method only turns a thrown
        /// exception into false.
        /// </summary>
        public static bool LoadSaleBillBYID(string ServerAddress, string UserInfoString, string SaleID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleBillBYID(UserInfoString, SaleID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Has the same shape as LoadSaleBillBYID, a single SaleID and no dates, but it goes to the
        /// POS detail method instead of the bill method.
        /// </summary>
        public static bool LoadPOSSaleDetailByID(string ServerAddress, string UserInfoString, string SaleID, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetPOSSaleDetailByID(UserInfoString, SaleID, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Grade comes before the dates, in the same order GetSaleTypeList takes them. As in
        /// LoadStockTypeList, its range is not checked.
        /// </summary>
        public static bool LoadSaleTypeList(string ServerAddress, string UserInfoString, int Grade, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleTypeList(UserInfoString, Grade, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSaleProfit(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleProfit(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// SumType is a free string sent after the dates. This method enforces no set of allowed
        /// values.
        /// </summary>
        public static bool LoadSaleProfitSum(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, string SumType, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleProfitSum(UserInfoString, StartDate, EndDate, SumType, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Sends the full StartDate and EndDate pair; the range is not rounded to whole years here.
        /// </summary>
        public static bool LoadSaleYearReport(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleYearReport(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadSaleDiscount(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSaleDiscount(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Takes no filter beyond UserInfoString, so the only inputs sent are the user string and
        /// the server address.
        /// </summary>
        public static bool LoadCustomerList(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCustomerList(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        public static bool LoadGoodsList(string ServerAddress, string UserInfoString, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetGoodsList(UserInfoString, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Customer sits before the dates both here and in the remote call, whereas the purchase
        /// by-vendor and by-goods filters come after them.
        /// </summary>
        public static bool LoadCustomerSaleAnalysis(string ServerAddress, string UserInfoString, string Customer, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetCustomerSaleAnalysis(UserInfoString, Customer, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// Merchandise sits before the dates in the same way as Customer in
        /// LoadCustomerSaleAnalysis and is sent unchanged.
        /// </summary>
        public static bool LoadMerchandiseSaleAnalysis(string ServerAddress, string UserInfoString, string Merchandise, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetMerchandiseSaleAnalysis(UserInfoString, Merchandise, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }

        /// <summary>
        /// DS is handed to Done by ref, so on success its content afterwards is whatever Done put
        /// there.
        /// </summary>
        public static bool LoadSalePOSOrder(string ServerAddress, string UserInfoString, DateTime StartDate, DateTime EndDate, ref DataSet DS, ref string ErrorMessage)
        {
            try { return Done(Service(ServerAddress).GetSalePOSOrder(UserInfoString, StartDate, EndDate, ref ErrorMessage), ref DS, ref ErrorMessage); }
            catch (Exception ex) { ErrorMessage = ex.Message; return false; }
        }
    }
}
