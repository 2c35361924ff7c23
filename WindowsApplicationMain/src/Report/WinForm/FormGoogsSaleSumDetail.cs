namespace WindowsApplicationMain.Report.WinForm
{
    // 商品销售汇总及明细: the same report as 商品销售汇总表 (FormSalePrint), which drills to a merchandise's lines and to a bill.
    public class FormGoogsSaleSumDetail : BELDATIXReport.WinForm.FormSalePrint
    {
        public FormGoogsSaleSumDetail()
        {
            Name = "FormGoogsSaleSumDetail";
        }
    }
}
