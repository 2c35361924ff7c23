/*
 * Builds a one-table data set of 22 columns for the purchase report; Clone returns a new empty
 * instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 进货报表的数据：每张进货单的每行商品一行，先是单头的列（0-9），再是商品行的列
    public class DataSetStockDetail : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStockDetail()
        {
            DataSetName = "DataSetStockDetail";
            System.Data.DataTable Table = Tables.Add("商品进货信息");
            // Index 9 is 经手人, the last one shared with DataSetStock; 单内序号 begins the line columns
            // at 10 and 商品类别编号 ends at 21.
            foreach (string Name in new string[] { "用户编号", "进货单编号", "进货日期", "业务类型", "供货商", "总金额", "结算状态", "付款金额", "货款支出账户", "经手人", "单内序号", "商品内码", "商品名称", "计量单位", "进货单价", "进货数量", "金额", "备注", "仓库", "品名规格", "商品类别", "商品类别编号" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStockDetail();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
