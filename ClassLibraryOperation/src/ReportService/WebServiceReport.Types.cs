// Delegate types of WebServiceReport's events (the generated proxy's other half names them).
namespace ClassLibraryOperation.ReportService {
    using System.ComponentModel;
    /// <summary>
    /// Every delegate in this file has the shape (object sender, AsyncCompletedEventArgs e). Its
    /// handlers therefore receive only Error, Cancelled and UserState, never a DataSet.
    /// </summary>
    public delegate void GetAccountReceivableDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Identical signatures do not make these delegates one type. An instance of one cannot be
    /// stored in a variable of another without wrapping it in a new delegate, although a single
    /// method group converts to any of them.
    /// </summary>
    public delegate void GetAccountReceivableDuePayoutAllBookCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutAllDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutAllSummayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyYSYFBookCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyYSYFDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyYSYFSummayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyZJCJBookCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyZJCJDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableDuePayoutOnlyZJCJSummayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetAccountReceivableSummayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// Each name is a web method name with CompletedEventHandler appended, so a renamed web method
    /// needs its delegate renamed to keep the pairing readable.
    /// </summary>
    public delegate void GetAmortizeDetailListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetBHDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetBusinessFlowCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// GetCFByIDCompletedEventHandler pairs by name with the GetCFByID wrapper in
    /// WebServiceReport.StockMember.cs.
    /// </summary>
    public delegate void GetCFByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetCapitalAccountDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetCapitalAccountSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetCapitalFlowSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetCapitalProfitSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// GetCustomerListCompletedEventHandler pairs by name with the GetCustomerList wrapper in
    /// WebServiceReport.Sales.cs.
    /// </summary>
    public delegate void GetCustomerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetCustomerSaleAnalysisCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetDBDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetDeductIntegralBillBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetDiaoboByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetFKDBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetGoodsListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetIncomeExpendFlowSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetJHDBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetManageYSKSKDInfoBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMemberIntegralDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMemberIntegralSumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMemberPresentDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMerchandiseSaleAnalysisCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMerchandiseStorageAlertCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMerchandiseStorageDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMerchandiseStorageSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetMoneyJRHUJCHRDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// GetNoPayMoneySale, GetSaleNoPay and GetPOSSaleNoPay each have their own delegate type,
    /// although all three share one signature.
    /// </summary>
    public delegate void GetNoPayMoneySaleCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetOtherStorageListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPALByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPALByIDLQPCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPDDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSCustomerListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSDayBusinessDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSDayBusinessSummaryCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSGoodsListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleBillBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleDetailByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleDetailInfoCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleDiscountCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The POS and non-POS variants are separate delegate types, for example
    /// GetPOSSaleListCompletedEventHandler and GetSaleListCompletedEventHandler. A handler for one
    /// cannot be assigned where the other type is expected.
    /// </summary>
    public delegate void GetPOSSaleListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleLowPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleNoPayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleProfitCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleSumPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleTopPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPOSSaleYearReportCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPresentBillBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetPresentIntegralBillBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSPHCDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSPHRDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSPJCDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSPJRDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleBillBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleDiscountCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleLowPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleNoPayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSalePOSOrderCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleProfitCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleProfitSumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleSumPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleTopPriceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleTypeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetSaleYearReportCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStaffAchievementDetailCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStaffAchievementSummayCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockDetailByStaffNameCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockDetailListByGoodsNameCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockDetailListByTypeCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The event GetStockDetailListByVendorCompleted, raised below, is invoked with (this,
    /// AsyncCompletedEventArgs), the same shape as this delegate.
    /// </summary>
    public delegate void GetStockDetailListByVendorCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockDetailListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockStaffListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockTypeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockYearReportCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStockgoodsDetailListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// The warehouse-filtered and unfiltered storage balance delegates are separate types,
    /// mirroring the two wrappers in WebServiceReport.StockMoney.cs.
    /// </summary>
    public delegate void GetStorageBalanceByWareHouseCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageBalanceCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageBeginListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageChangeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageChangeSumCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// This delegate pairs by name with GetStorageChangeWithNameList in
    /// WebServiceReport.StockMoney.cs.
    /// </summary>
    public delegate void GetStorageChangeWithNameListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageEndListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetStorageTypeListCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetTXFKDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetYBFKDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetYBSKDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetYSKSKDInfoBYIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public delegate void GetZHByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    /// <summary>
    /// This is the last delegate before the class body. Each one above is declared at namespace
    /// level, outside WebServiceReport, so other classes can name it directly.
    /// </summary>
    public delegate void GetZZDByIDCompletedEventHandler(object sender, AsyncCompletedEventArgs e);
    public partial class WebServiceReport {
        /// <summary>
        /// Answers whether url names localhost on port 1024 or higher. A null or empty url returns
        /// false before any parsing; otherwise System.Uri parses it, and its constructor throws
        /// UriFormatException for a relative or malformed string.
        /// </summary>
        private bool IsLocalFileSystemWebService(string url) {
            // The empty test is an equality check, so a string of spaces is not caught here and
            // goes on to the Uri constructor.
            if (url == null || url == string.Empty) return false;
            System.Uri wsUri = new System.Uri(url);
            return wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0;
        }
        /// <summary>
        /// This completion callback receives its argument as object. The cast throws
        /// InvalidCastException if anything other than InvokeCompletedEventArgs is passed.
        /// </summary>
        private void OnGetStockDetailListByVendorOperationCompleted(object arg) {
            System.Web.Services.Protocols.InvokeCompletedEventArgs a = (System.Web.Services.Protocols.InvokeCompletedEventArgs)arg;
            // The null test skips raising the event when no handler is attached. The new args copy
            // a.Error, a.Cancelled and a.UserState only; a.Results is not carried over, so
            // handlers cannot read the DataSet from this event.
            if (GetStockDetailListByVendorCompleted != null) GetStockDetailListByVendorCompleted(this, new AsyncCompletedEventArgs(a.Error, a.Cancelled, a.UserState));
        }
        // Calls web method Name with Args (UserInfoString first, ErrorMessage last), hands back ErrorMessage.
        internal System.Data.DataSet Call(string Name, ref string ErrorMessage, params object[] Args) {
            // The array has one slot more than Args, for ErrorMessage. For example, GetSaleRank
            // passes eight values, so all has nine and ErrorMessage lands at index 8.
            object[] all = new object[Args.Length + 1];
            // CopyTo keeps the caller's order, so each wrapper must list its values in the order
            // of its own parameters. Args is object[], so the compiler does not check that order
            // or the types.
            Args.CopyTo(all, 0);
            // ErrorMessage goes last, matching every wrapper's signature, where ref string
            // ErrorMessage is the final parameter.
            all[Args.Length] = ErrorMessage;
            // If Invoke throws, the exception leaves Call before the next line runs. ErrorMessage
            // is then not reassigned, and the caller's variable keeps the value it had.
            object[] results = this.Invoke(Name, all);
            // The second reply value becomes the new ErrorMessage. A reply with fewer than two
            // values would throw IndexOutOfRangeException here, and a non-string value would throw
            // InvalidCastException.
            ErrorMessage = (string)results[1];
            // The DataSet is returned after ErrorMessage has been set, so the caller sees both
            // from the same reply. A null first result comes back as a null DataSet without error.
            return (System.Data.DataSet)results[0];
        }
    }
}
