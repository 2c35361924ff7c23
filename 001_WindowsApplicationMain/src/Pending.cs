// Placeholders for classes that FormMain's files need and that are not in the build yet;
// each part takes its entries out as the real class comes in.
namespace ClassLibraryOperation
{
    public class ClassReport { public ClassReport(params object[] args) { } }
}
namespace ClassLibraryOperation.AD
{
    public class ClassAD { public ClassAD(params object[] args) { } }
}
namespace WindowsApplicationMain
{
    public class FormGHSGHHZJMXB : System.Windows.Forms.Form { public FormGHSGHHZJMXB(params object[] args) { } }
    public class FormMerchandiseBLBalanceList : System.Windows.Forms.Form { public FormMerchandiseBLBalanceList(params object[] args) { } }
    public class FormMoneyAccountBook : System.Windows.Forms.Form { public FormMoneyAccountBook(params object[] args) { } }
    public class FormMoneyBLBook : System.Windows.Forms.Form { public FormMoneyBLBook(params object[] args) { } }
    public class FormReceivableIncomeBook : System.Windows.Forms.Form { public FormReceivableIncomeBook(params object[] args) { } }
    public class FormReport_POSSell_Buyer_Merchandise : System.Windows.Forms.Form { public FormReport_POSSell_Buyer_Merchandise(params object[] args) { } }
    public class FormReport_POSSell_Buyer_SellID : System.Windows.Forms.Form { public FormReport_POSSell_Buyer_SellID(params object[] args) { } }
    public class FormReport_Sell_Margin_Warehouse : System.Windows.Forms.Form { public FormReport_Sell_Margin_Warehouse(params object[] args) { } }
    public class FormReport_Stock_UserDefine_Merchandise : System.Windows.Forms.Form { public FormReport_Stock_UserDefine_Merchandise(params object[] args) { } }
    public class FormSPLBJHHZB : System.Windows.Forms.Form { public FormSPLBJHHZB(params object[] args) { } }
    public class FormShouRuMingXi : System.Windows.Forms.Form { public FormShouRuMingXi(params object[] args) { } }
    public class FormWfkjhdlb : System.Windows.Forms.Form { public FormWfkjhdlb(params object[] args) { } }
    public class SurveyStruct { public SurveyStruct(params object[] args) { } }
}
namespace WindowsApplicationMain.AD
{
    public class FormADMain : System.Windows.Forms.Form { public FormADMain(params object[] args) { } }
}
namespace WindowsApplicationMain.MobileMessage { }
namespace WindowsApplicationMain.OceanReport
{
    public class FormReport_POSSell_Buyer_Merchandise : System.Windows.Forms.Form { public FormReport_POSSell_Buyer_Merchandise(params object[] args) { } }
    public class FormReport_POSSell_Buyer_SellID : System.Windows.Forms.Form { public FormReport_POSSell_Buyer_SellID(params object[] args) { } }
    public class FormReport_Sell_Buyer_Merchandise : System.Windows.Forms.Form { public FormReport_Sell_Buyer_Merchandise(params object[] args) { } }
    public class FormReport_Sell_Buyer_SellID : System.Windows.Forms.Form { public FormReport_Sell_Buyer_SellID(params object[] args) { } }
    public class FormReport_Sell_Margin_Warehouse : System.Windows.Forms.Form { public FormReport_Sell_Margin_Warehouse(params object[] args) { } }
    public class FormReport_Stock_UserDefine_Merchandise : System.Windows.Forms.Form { public FormReport_Stock_UserDefine_Merchandise(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    public class FormOtherStorageDetailPrint : System.Windows.Forms.Form { public FormOtherStorageDetailPrint(params object[] args) { } }
    public class FormOtherStoragePrint : System.Windows.Forms.Form { public FormOtherStoragePrint(params object[] args) { } }
    public class FormStorageNumPrint : System.Windows.Forms.Form { public FormStorageNumPrint(params object[] args) { } }
    public class FormStorageNumberDetailPrint : System.Windows.Forms.Form { public FormStorageNumberDetailPrint(params object[] args) { } }
    public class FormStorageNumberPrint : System.Windows.Forms.Form { public FormStorageNumberPrint(params object[] args) { } }
    public class FormStoragePrint : System.Windows.Forms.Form { public FormStoragePrint(params object[] args) { } }
    public class FrmSalePOSDetail : System.Windows.Forms.Form { public FrmSalePOSDetail(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public class FormCapitalFlowSummary : System.Windows.Forms.Form { public FormCapitalFlowSummary(params object[] args) { } }
    public class FormCapitalProfitSummary : System.Windows.Forms.Form { public FormCapitalProfitSummary(params object[] args) { } }
    public class FrmAccountReceivableDuePayoutBook : System.Windows.Forms.Form { public FrmAccountReceivableDuePayoutBook(params object[] args) { } }
    public class FrmAccountReceivableDuePayoutDetail : System.Windows.Forms.Form { public FrmAccountReceivableDuePayoutDetail(params object[] args) { } }
    public class FrmAccountReceivableDuePayoutSummary : System.Windows.Forms.Form { public FrmAccountReceivableDuePayoutSummary(params object[] args) { } }
    public class FrmMemberIntegralSumary : System.Windows.Forms.Form { public FrmMemberIntegralSumary(params object[] args) { } }
    public class FrmMemberIntegralSumaryDetail : System.Windows.Forms.Form { public FrmMemberIntegralSumaryDetail(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.VELRODEXReport.WinForm
{
    public class FormMemberPresentDetail : System.Windows.Forms.Form { public FormMemberPresentDetail(params object[] args) { } }
    public class FormMemberPresentSummary : System.Windows.Forms.Form { public FormMemberPresentSummary(params object[] args) { } }
    public class FormPOSDayBusinessSummary : System.Windows.Forms.Form { public FormPOSDayBusinessSummary(params object[] args) { } }
}
namespace WindowsApplicationMain.Report.WinForm
{
    public class FormAccountBalanceSummary : System.Windows.Forms.Form { public FormAccountBalanceSummary(params object[] args) { } }
    public class FormCkjhhzb : System.Windows.Forms.Form { public FormCkjhhzb(params object[] args) { } }
    public class FormCustomerSaleSumDetail : System.Windows.Forms.Form { public FormCustomerSaleSumDetail(params object[] args) { } }
    public class FormDebtSummary : System.Windows.Forms.Form { public FormDebtSummary(params object[] args) { } }
    public class FormGHSGHHZJMXB : System.Windows.Forms.Form { public FormGHSGHHZJMXB(params object[] args) { } }
    public class FormGoodsTypeSaleSum : System.Windows.Forms.Form { public FormGoodsTypeSaleSum(params object[] args) { } }
    public class FormGoogsSaleSumDetail : System.Windows.Forms.Form { public FormGoogsSaleSumDetail(params object[] args) { } }
    public class FormIncomeByAccount : System.Windows.Forms.Form { public FormIncomeByAccount(params object[] args) { } }
    public class FormIncomeByBargainer : System.Windows.Forms.Form { public FormIncomeByBargainer(params object[] args) { } }
    public class FormIncomeByCategory : System.Windows.Forms.Form { public FormIncomeByCategory(params object[] args) { } }
    public class FormIncomePayoutSummary : System.Windows.Forms.Form { public FormIncomePayoutSummary(params object[] args) { } }
    public class FormMerchandiseMargin : System.Windows.Forms.Form { public FormMerchandiseMargin(params object[] args) { } }
    public class FormMerchandiseMarginTop : System.Windows.Forms.Form { public FormMerchandiseMarginTop(params object[] args) { } }
    public class FormMerchandiseRevenueTop : System.Windows.Forms.Form { public FormMerchandiseRevenueTop(params object[] args) { } }
    public class FormMerchandiseSSS : System.Windows.Forms.Form { public FormMerchandiseSSS(params object[] args) { } }
    public class FormMerchandiseSellAmountTop : System.Windows.Forms.Form { public FormMerchandiseSellAmountTop(params object[] args) { } }
    public class FormNoPayMoneySale : System.Windows.Forms.Form { public FormNoPayMoneySale(params object[] args) { } }
    public class FormNoPayMoneySalePOS : System.Windows.Forms.Form { public FormNoPayMoneySalePOS(params object[] args) { } }
    public class FormPALDetailByMerchandise : System.Windows.Forms.Form { public FormPALDetailByMerchandise(params object[] args) { } }
    public class FormPALDetailByWarehouse : System.Windows.Forms.Form { public FormPALDetailByWarehouse(params object[] args) { } }
    public class FormPOSSellDetailByBill : System.Windows.Forms.Form { public FormPOSSellDetailByBill(params object[] args) { } }
    public class FormPOSSellDetailByBillSummary : System.Windows.Forms.Form { public FormPOSSellDetailByBillSummary(params object[] args) { } }
    public class FormPOSSellDetailByBuyer : System.Windows.Forms.Form { public FormPOSSellDetailByBuyer(params object[] args) { } }
    public class FormPOSSellDetailByBuyerSummary : System.Windows.Forms.Form { public FormPOSSellDetailByBuyerSummary(params object[] args) { } }
    public class FormPOSSellDetailByMerchandise : System.Windows.Forms.Form { public FormPOSSellDetailByMerchandise(params object[] args) { } }
    public class FormPOSSellDetailByMerchandiseCategory : System.Windows.Forms.Form { public FormPOSSellDetailByMerchandiseCategory(params object[] args) { } }
    public class FormPayoutByAccount : System.Windows.Forms.Form { public FormPayoutByAccount(params object[] args) { } }
    public class FormPayoutByBargainer : System.Windows.Forms.Form { public FormPayoutByBargainer(params object[] args) { } }
    public class FormPayoutByCategory : System.Windows.Forms.Form { public FormPayoutByCategory(params object[] args) { } }
    public class FormSPLBJHHZB : System.Windows.Forms.Form { public FormSPLBJHHZB(params object[] args) { } }
    public class FormSaleAmountOrder : System.Windows.Forms.Form { public FormSaleAmountOrder(params object[] args) { } }
    public class FormSaleProfitSumDetail : System.Windows.Forms.Form { public FormSaleProfitSumDetail(params object[] args) { } }
    public class FormSaleProfitSumDetail2 : System.Windows.Forms.Form { public FormSaleProfitSumDetail2(params object[] args) { } }
    public class FormSalerSaleSumDetail : System.Windows.Forms.Form { public FormSalerSaleSumDetail(params object[] args) { } }
    public class FormSpjhhzjmxb : System.Windows.Forms.Form { public FormSpjhhzjmxb(params object[] args) { } }
    public class FormStaffMarginTop : System.Windows.Forms.Form { public FormStaffMarginTop(params object[] args) { } }
    public class FormStaffRevenueTop : System.Windows.Forms.Form { public FormStaffRevenueTop(params object[] args) { } }
    public class FormStaffSellAmountTop : System.Windows.Forms.Form { public FormStaffSellAmountTop(params object[] args) { } }
    public class FormStorageByMerchandise : System.Windows.Forms.Form { public FormStorageByMerchandise(params object[] args) { } }
    public class FormWarehouseSaleSum : System.Windows.Forms.Form { public FormWarehouseSaleSum(params object[] args) { } }
    public class FormWfkjhdlb : System.Windows.Forms.Form { public FormWfkjhdlb(params object[] args) { } }
}
namespace WindowsApplicationMain.Video { }
namespace WindowsApplicationMain.Sell { }
namespace WindowsApplicationMain.Stock { }
namespace WindowsApplicationMain
{
    public partial class FormMain
    {
        private void Chat_Click(object sender, System.EventArgs e) { }
        private void Report库存账明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void Report进货单据列表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void Report销售单列表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void toolStripMenuItem4_Click(object sender, System.EventArgs e) { }
        private void 会员消费明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员消费汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员等级ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 会员赠品明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 供货商供货明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 供货商供货汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 员工进货明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 员工进货汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 商品盈亏原因ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 商品类别进货表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 商品进货明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 商品进货汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 客户销售明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 库存账汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 收款机POS免收汇总及明细ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 短信费用对账单ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 经营状况流水账ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 资金账户明细表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 资金账户汇总表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
        private void 进货年报表ToolStripMenuItem_Click(object sender, System.EventArgs e) { }
    }
}
