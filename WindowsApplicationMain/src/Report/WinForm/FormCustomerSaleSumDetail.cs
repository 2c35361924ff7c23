namespace WindowsApplicationMain.Report.WinForm
{
    // 客户销售汇总及明细表: the same report as 客户销售汇总表 (FormSaleCustomerPrint), which sums by customer and drills to a customer's lines and to a bill.
    public class FormCustomerSaleSumDetail : BELDATIXReport.WinForm.FormSaleCustomerPrint
    {
        public FormCustomerSaleSumDetail()
        {
            Name = "FormCustomerSaleSumDetail";
        }
    }
}
