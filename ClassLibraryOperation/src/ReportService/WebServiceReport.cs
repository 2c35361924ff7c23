namespace ClassLibraryOperation.ReportService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    using System.Web.Services;


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="WebServiceReportSoap", Namespace="http://tempuri.org/")]
    public partial class WebServiceReport : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback GetStockDetailListByVendorOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleDiscountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleDiscountOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDiaoboByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDBDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCFByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZHByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPALByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPALByIDLQPOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleDetailByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPJRDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPJCDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPHRDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSPHCDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetBHDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPDDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetYBSKDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetYBFKDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTXFKDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetZZDByIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAmortizeDetailListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockDetailListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockgoodsDetailListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockDetailListByGoodsNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockDetailListByTypeOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockTypeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleTypeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageTypeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockStaffListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockDetailByStaffNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStockYearReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetNoPayMoneySaleOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleNoPayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleNoPayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleYearReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleYearReportOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSalePOSOrderOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleProfitOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleProfitOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleTopPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleTopPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleSumPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleSumPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleLowPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleLowPriceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSCustomerListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetGoodsListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSGoodsListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageBalanceOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageBalanceByWareHouseOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetOtherStorageListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageChangeWithNameListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageChangeListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageBeginListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageEndListOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleProfitSumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStorageChangeSumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMemberIntegralSumOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMemberIntegralDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMemberPresentDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSDayBusinessSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSDayBusinessDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSaleBillBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleBillBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPresentBillBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPresentIntegralBillBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDeductIntegralBillBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetYSKSKDInfoBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetManageYSKSKDInfoBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetJHDBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetFKDBYIDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMoneyJRHUJCHRDOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCustomerSaleAnalysisOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMerchandiseSaleAnalysisOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStaffAchievementSummayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetStaffAchievementDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetPOSSaleDetailInfoOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableSummayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutAllSummayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyYSYFSummayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyZJCJSummayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutAllDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyYSYFDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyZJCJDetailOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutAllBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyYSYFBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetAccountReceivableDuePayoutOnlyZJCJBookOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCapitalFlowSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCapitalProfitSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetMerchandiseStorageAlertOperationCompleted;

        private System.Threading.SendOrPostCallback GetIncomeExpendFlowSummaryOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCapitalAccountSummaryOperationCompleted;

        private System.Threading.SendOrPostCallback GetCapitalAccountDetailOperationCompleted;

        private System.Threading.SendOrPostCallback GetBusinessFlowOperationCompleted;

        private System.Threading.SendOrPostCallback GetMerchandiseStorageSummaryOperationCompleted;

        private System.Threading.SendOrPostCallback GetMerchandiseStorageDetailOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public WebServiceReport() {
            this.Url = global::ClassLibraryOperation.Properties.Settings.Default.ClassLibraryOperation_ReportService_WebServiceReport;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public event GetStockDetailListByVendorCompletedEventHandler GetStockDetailListByVendorCompleted;
        
        /// <remarks/>
        public event GetSaleDiscountCompletedEventHandler GetSaleDiscountCompleted;
        
        /// <remarks/>
        public event GetPOSSaleDiscountCompletedEventHandler GetPOSSaleDiscountCompleted;
        
        /// <remarks/>
        public event GetDiaoboByIDCompletedEventHandler GetDiaoboByIDCompleted;
        
        /// <remarks/>
        public event GetDBDByIDCompletedEventHandler GetDBDByIDCompleted;
        
        /// <remarks/>
        public event GetCFByIDCompletedEventHandler GetCFByIDCompleted;
        
        /// <remarks/>
        public event GetZHByIDCompletedEventHandler GetZHByIDCompleted;
        
        /// <remarks/>
        public event GetPALByIDCompletedEventHandler GetPALByIDCompleted;
        
        /// <remarks/>
        public event GetPALByIDLQPCompletedEventHandler GetPALByIDLQPCompleted;
        
        /// <remarks/>
        public event GetPOSSaleDetailByIDCompletedEventHandler GetPOSSaleDetailByIDCompleted;
        
        /// <remarks/>
        public event GetSPJRDByIDCompletedEventHandler GetSPJRDByIDCompleted;
        
        /// <remarks/>
        public event GetSPJCDByIDCompletedEventHandler GetSPJCDByIDCompleted;
        
        /// <remarks/>
        public event GetSPHRDByIDCompletedEventHandler GetSPHRDByIDCompleted;
        
        /// <remarks/>
        public event GetSPHCDByIDCompletedEventHandler GetSPHCDByIDCompleted;
        
        /// <remarks/>
        public event GetBHDByIDCompletedEventHandler GetBHDByIDCompleted;
        
        /// <remarks/>
        public event GetPDDByIDCompletedEventHandler GetPDDByIDCompleted;
        
        /// <remarks/>
        public event GetYBSKDByIDCompletedEventHandler GetYBSKDByIDCompleted;
        
        /// <remarks/>
        public event GetYBFKDByIDCompletedEventHandler GetYBFKDByIDCompleted;
        
        /// <remarks/>
        public event GetTXFKDByIDCompletedEventHandler GetTXFKDByIDCompleted;
        
        /// <remarks/>
        public event GetZZDByIDCompletedEventHandler GetZZDByIDCompleted;
        
        /// <remarks/>
        public event GetAmortizeDetailListCompletedEventHandler GetAmortizeDetailListCompleted;
        
        /// <remarks/>
        public event GetStockDetailListCompletedEventHandler GetStockDetailListCompleted;
        
        /// <remarks/>
        public event GetStockgoodsDetailListCompletedEventHandler GetStockgoodsDetailListCompleted;
        
        /// <remarks/>
        public event GetStockDetailListByGoodsNameCompletedEventHandler GetStockDetailListByGoodsNameCompleted;
        
        /// <remarks/>
        public event GetStockDetailListByTypeCompletedEventHandler GetStockDetailListByTypeCompleted;
        
        /// <remarks/>
        public event GetStockTypeListCompletedEventHandler GetStockTypeListCompleted;
        
        /// <remarks/>
        public event GetSaleTypeListCompletedEventHandler GetSaleTypeListCompleted;
        
        /// <remarks/>
        public event GetStorageTypeListCompletedEventHandler GetStorageTypeListCompleted;
        
        /// <remarks/>
        public event GetStockStaffListCompletedEventHandler GetStockStaffListCompleted;
        
        /// <remarks/>
        public event GetStockDetailByStaffNameCompletedEventHandler GetStockDetailByStaffNameCompleted;
        
        /// <remarks/>
        public event GetStockYearReportCompletedEventHandler GetStockYearReportCompleted;
        
        /// <remarks/>
        public event GetNoPayMoneySaleCompletedEventHandler GetNoPayMoneySaleCompleted;
        
        /// <remarks/>
        public event GetSaleNoPayCompletedEventHandler GetSaleNoPayCompleted;
        
        /// <remarks/>
        public event GetPOSSaleNoPayCompletedEventHandler GetPOSSaleNoPayCompleted;
    }
}
