/*
 * Builds a one-table data set of nine columns for the stock summary by product and warehouse;
 * Clone returns an empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 商品库存汇总表：每个商品（按仓库）的库存数量和金额
    public class DataSetStorageType : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStorageType()
        {
            DataSetName = "DataSetStorageType";
            System.Data.DataTable Table = Tables.Add("商品库存汇总表");
            // 仓库 is at index 0 and the two totals, 库存数量 and 库存金额, are at 7 and 8; every column is
            // typed string by default.
            foreach (string Name in new string[] { "仓库", "商品内码", "商品编号", "商品名称", "规格", "计量单位", "商品类别", "库存数量", "库存金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStorageType();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
