namespace WindowsApplicationMain.Report.WinForm
{
    // 商品类别销售汇总表: the same report as 商品类别销售表 (FormSaleTypePrint, titled 商品类别销售汇总表), which drills to a category's lines and to a bill.
    public class FormGoodsTypeSaleSum : BELDATIXReport.WinForm.FormSaleTypePrint
    {
        public FormGoodsTypeSaleSum()
        {
            Name = "FormGoodsTypeSaleSum";
        }
    }
}
