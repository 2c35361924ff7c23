namespace WindowsApplicationMain.Report.KCReport.DS
{
    // 商品销售报表的数据（客户销售表用这个名字）
    public class DataSetSell : WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetSell { }
}
