namespace WindowsApplicationMain.Report.WinForm
{
    // 销售单毛利表: the same report as 销售按单毛利表 (FormSaleProfitBillPrint), the profit of each bill, drilled to the bill.
    public class FormSaleProfitSumDetail2 : BELDATIXReport.WinForm.FormSaleProfitBillPrint
    {
        public FormSaleProfitSumDetail2()
        {
            Name = "FormSaleProfitSumDetail2";
        }
    }
}
