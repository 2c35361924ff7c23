namespace WindowsApplicationMain.Report.WinForm
{
    // 店铺仓库销售汇总及明细表: the same report as 仓库销售汇总表 (FormSaleWareHousePrint, 店铺/仓库销售汇总表), which drills to a warehouse's lines and to a bill.
    public class FormWarehouseSaleSum : BELDATIXReport.WinForm.FormSaleWareHousePrint
    {
        public FormWarehouseSaleSum()
        {
            Name = "FormWarehouseSaleSum";
        }
    }
}
