/*
 * Reuses the base class's schema under this namespace and overrides Clone so that a copy is again
 * this subclass.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    // 收款机小票的数据（POS销售详细信息），这里的报表不引用 DS 命名空间时用这个名字
    public class DataSetPOSSaleDetail : WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetPOSSaleDetail
    {
        public override System.Data.DataSet Clone()
        {
            return new DataSetPOSSaleDetail();
        }
    }
}
