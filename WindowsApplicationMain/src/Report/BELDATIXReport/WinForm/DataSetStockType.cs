/*
 * Builds a one-table data set of four columns for the per-category purchase report; Clone returns
 * a new empty instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 商品类别报表的数据：每个商品类别一行
    public class DataSetStockType : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStockType()
        {
            DataSetName = "DataSetStockType";
            System.Data.DataTable Table = Tables.Add("商品类别进货信息");
            // Each column takes the default string type, since only a name is given; the category
            // number sits at index 0.
            foreach (string Name in new string[] { "商品类别编号", "商品类别", "销售数量", "金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStockType();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
