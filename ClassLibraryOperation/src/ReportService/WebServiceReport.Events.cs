#pragma warning disable 1591

namespace ClassLibraryOperation.ReportService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    
    
    /// <remarks/>
    public partial class WebServiceReport : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetSaleListCompletedEventHandler GetSaleListCompleted;
        
        /// <remarks/>
        public event GetPOSSaleListCompletedEventHandler GetPOSSaleListCompleted;
        
        /// <remarks/>
        public event GetSaleYearReportCompletedEventHandler GetSaleYearReportCompleted;
        
        /// <remarks/>
        public event GetPOSSaleYearReportCompletedEventHandler GetPOSSaleYearReportCompleted;
        
        /// <remarks/>
        public event GetSalePOSOrderCompletedEventHandler GetSalePOSOrderCompleted;
        
        /// <remarks/>
        public event GetSaleProfitCompletedEventHandler GetSaleProfitCompleted;
        
        /// <remarks/>
        public event GetPOSSaleProfitCompletedEventHandler GetPOSSaleProfitCompleted;
        
        /// <remarks/>
        public event GetSaleTopPriceCompletedEventHandler GetSaleTopPriceCompleted;
        
        /// <remarks/>
        public event GetPOSSaleTopPriceCompletedEventHandler GetPOSSaleTopPriceCompleted;
        
        /// <remarks/>
        public event GetSaleSumPriceCompletedEventHandler GetSaleSumPriceCompleted;
        
        /// <remarks/>
        public event GetPOSSaleSumPriceCompletedEventHandler GetPOSSaleSumPriceCompleted;
        
        /// <remarks/>
        public event GetSaleLowPriceCompletedEventHandler GetSaleLowPriceCompleted;
        
        /// <remarks/>
        public event GetPOSSaleLowPriceCompletedEventHandler GetPOSSaleLowPriceCompleted;
        
        /// <remarks/>
        public event GetCustomerListCompletedEventHandler GetCustomerListCompleted;
        
        /// <remarks/>
        public event GetPOSCustomerListCompletedEventHandler GetPOSCustomerListCompleted;
        
        /// <remarks/>
        public event GetGoodsListCompletedEventHandler GetGoodsListCompleted;
        
        /// <remarks/>
        public event GetPOSGoodsListCompletedEventHandler GetPOSGoodsListCompleted;
        
        /// <remarks/>
        public event GetStorageBalanceCompletedEventHandler GetStorageBalanceCompleted;
        
        /// <remarks/>
        public event GetStorageBalanceByWareHouseCompletedEventHandler GetStorageBalanceByWareHouseCompleted;
        
        /// <remarks/>
        public event GetOtherStorageListCompletedEventHandler GetOtherStorageListCompleted;
        
        /// <remarks/>
        public event GetStorageChangeWithNameListCompletedEventHandler GetStorageChangeWithNameListCompleted;
        
        /// <remarks/>
        public event GetStorageChangeListCompletedEventHandler GetStorageChangeListCompleted;
        
        /// <remarks/>
        public event GetStorageBeginListCompletedEventHandler GetStorageBeginListCompleted;
        
        /// <remarks/>
        public event GetStorageEndListCompletedEventHandler GetStorageEndListCompleted;
        
        /// <remarks/>
        public event GetSaleProfitSumCompletedEventHandler GetSaleProfitSumCompleted;
        
        /// <remarks/>
        public event GetStorageChangeSumCompletedEventHandler GetStorageChangeSumCompleted;
        
        /// <remarks/>
        public event GetMemberIntegralSumCompletedEventHandler GetMemberIntegralSumCompleted;
        
        /// <remarks/>
        public event GetMemberIntegralDetailCompletedEventHandler GetMemberIntegralDetailCompleted;
        
        /// <remarks/>
        public event GetMemberPresentDetailCompletedEventHandler GetMemberPresentDetailCompleted;
        
        /// <remarks/>
        public event GetPOSDayBusinessSummaryCompletedEventHandler GetPOSDayBusinessSummaryCompleted;
        
        /// <remarks/>
        public event GetPOSDayBusinessDetailCompletedEventHandler GetPOSDayBusinessDetailCompleted;
        
        /// <remarks/>
        public event GetSaleBillBYIDCompletedEventHandler GetSaleBillBYIDCompleted;
        
        /// <remarks/>
        public event GetPOSSaleBillBYIDCompletedEventHandler GetPOSSaleBillBYIDCompleted;
        
        /// <remarks/>
        public event GetPresentBillBYIDCompletedEventHandler GetPresentBillBYIDCompleted;
        
        /// <remarks/>
        public event GetPresentIntegralBillBYIDCompletedEventHandler GetPresentIntegralBillBYIDCompleted;
        
        /// <remarks/>
        public event GetDeductIntegralBillBYIDCompletedEventHandler GetDeductIntegralBillBYIDCompleted;
        
        /// <remarks/>
        public event GetYSKSKDInfoBYIDCompletedEventHandler GetYSKSKDInfoBYIDCompleted;
        
        /// <remarks/>
        public event GetManageYSKSKDInfoBYIDCompletedEventHandler GetManageYSKSKDInfoBYIDCompleted;
        
        /// <remarks/>
        public event GetJHDBYIDCompletedEventHandler GetJHDBYIDCompleted;
        
        /// <remarks/>
        public event GetFKDBYIDCompletedEventHandler GetFKDBYIDCompleted;
        
        /// <remarks/>
        public event GetMoneyJRHUJCHRDCompletedEventHandler GetMoneyJRHUJCHRDCompleted;
        
        /// <remarks/>
        public event GetCustomerSaleAnalysisCompletedEventHandler GetCustomerSaleAnalysisCompleted;
        
        /// <remarks/>
        public event GetMerchandiseSaleAnalysisCompletedEventHandler GetMerchandiseSaleAnalysisCompleted;
        
        /// <remarks/>
        public event GetStaffAchievementSummayCompletedEventHandler GetStaffAchievementSummayCompleted;
        
        /// <remarks/>
        public event GetStaffAchievementDetailCompletedEventHandler GetStaffAchievementDetailCompleted;
        
        /// <remarks/>
        public event GetPOSSaleDetailInfoCompletedEventHandler GetPOSSaleDetailInfoCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableSummayCompletedEventHandler GetAccountReceivableSummayCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDetailCompletedEventHandler GetAccountReceivableDetailCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutAllSummayCompletedEventHandler GetAccountReceivableDuePayoutAllSummayCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyYSYFSummayCompletedEventHandler GetAccountReceivableDuePayoutOnlyYSYFSummayCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyZJCJSummayCompletedEventHandler GetAccountReceivableDuePayoutOnlyZJCJSummayCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutAllDetailCompletedEventHandler GetAccountReceivableDuePayoutAllDetailCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyYSYFDetailCompletedEventHandler GetAccountReceivableDuePayoutOnlyYSYFDetailCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyZJCJDetailCompletedEventHandler GetAccountReceivableDuePayoutOnlyZJCJDetailCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutAllBookCompletedEventHandler GetAccountReceivableDuePayoutAllBookCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyYSYFBookCompletedEventHandler GetAccountReceivableDuePayoutOnlyYSYFBookCompleted;
        
        /// <remarks/>
        public event GetAccountReceivableDuePayoutOnlyZJCJBookCompletedEventHandler GetAccountReceivableDuePayoutOnlyZJCJBookCompleted;
        
        /// <remarks/>
        public event GetCapitalFlowSummaryCompletedEventHandler GetCapitalFlowSummaryCompleted;
        
        /// <remarks/>
        public event GetCapitalProfitSummaryCompletedEventHandler GetCapitalProfitSummaryCompleted;
        
        /// <remarks/>
        public event GetMerchandiseStorageAlertCompletedEventHandler GetMerchandiseStorageAlertCompleted;
        
        /// <remarks/>
        public event GetIncomeExpendFlowSummaryCompletedEventHandler GetIncomeExpendFlowSummaryCompleted;
        
        /// <remarks/>
        public event GetCapitalAccountSummaryCompletedEventHandler GetCapitalAccountSummaryCompleted;
        
        /// <remarks/>
        public event GetCapitalAccountDetailCompletedEventHandler GetCapitalAccountDetailCompleted;
        
        /// <remarks/>
        public event GetBusinessFlowCompletedEventHandler GetBusinessFlowCompleted;
        
        /// <remarks/>
        public event GetMerchandiseStorageSummaryCompletedEventHandler GetMerchandiseStorageSummaryCompleted;
        
        /// <remarks/>
        public event GetMerchandiseStorageDetailCompletedEventHandler GetMerchandiseStorageDetailCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetStockDetailListByVendor", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public System.Data.DataSet GetStockDetailListByVendor(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string VenodrName, ref string ErrorMessage) {
            // The array must keep the web method's parameter order. ErrorMessage is sent as the
            // fifth element and also read back, so whatever the caller held goes to the server
            // too.
            object[] results = this.Invoke("GetStockDetailListByVendor", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        VenodrName,
                        ErrorMessage});
            // In a SOAP client proxy, results[0] is the return value and the ref and out values
            // follow in declaration order, so results[1] is the ErrorMessage returned by the
            // server. The index and the cast must change if the signature changes.
            ErrorMessage = ((string)(results[1]));
            // A null result from the server comes back as null.
            return ((System.Data.DataSet)(results[0]));
        }
        
        /// <remarks/>
        public void GetStockDetailListByVendorAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string VenodrName, string ErrorMessage) {
            // This passes null as the state object. The overload below takes an explicit one,
            // which is handed back with the completion and can be passed to CancelAsync.
            this.GetStockDetailListByVendorAsync(UserInfoString, StartDate, EndDate, VenodrName, ErrorMessage, null);
        }
        
        /// <remarks/>
        public void GetStockDetailListByVendorAsync(string UserInfoString, System.DateTime StartDate, System.DateTime EndDate, string VenodrName, string ErrorMessage, object userState) {
            // The callback delegate is created on the first async call and reused for every later
            // one on this instance.
            if ((this.GetStockDetailListByVendorOperationCompleted == null)) {
                this.GetStockDetailListByVendorOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetStockDetailListByVendorOperationCompleted);
            }
            // ErrorMessage is a plain string here. The value the server returns comes back through
            // the completion, not through this argument.
            this.InvokeAsync("GetStockDetailListByVendor", new object[] {
                        UserInfoString,
                        StartDate,
                        EndDate,
                        VenodrName,
                        ErrorMessage}, this.GetStockDetailListByVendorOperationCompleted, userState);
        }
    }
}

#pragma warning restore 1591
