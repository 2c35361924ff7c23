namespace WindowsApplicationMain.Report.WinForm
{
    // 销售毛利汇总及明细表: the same report as 销售毛利汇总表 (FormSaleProfitPrint), which sums by customer, merchandise or staff and drills to the lines and to a bill.
    public class FormSaleProfitSumDetail : BELDATIXReport.WinForm.FormSaleProfitPrint
    {
        public FormSaleProfitSumDetail()
        {
            Name = "FormSaleProfitSumDetail";
        }
    }
}
