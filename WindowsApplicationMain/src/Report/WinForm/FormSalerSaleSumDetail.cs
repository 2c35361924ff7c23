namespace WindowsApplicationMain.Report.WinForm
{
    // 销售员销售汇总及明细表: the same report as 员工销售汇总表 (FormSaleStaffPrint), which sums by salesman and drills to his bills and to a bill.
    public class FormSalerSaleSumDetail : BELDATIXReport.WinForm.FormSaleStaffPrint
    {
        public FormSalerSaleSumDetail()
        {
            Name = "FormSalerSaleSumDetail";
        }
    }
}
