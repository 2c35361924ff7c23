/*
 * Gives the stock-alert report a single table of four string columns; Clone returns a new, empty
 * instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 库存预警报表：库存不足的商品
    public class DataSetMerchandiseStorageAlert : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetMerchandiseStorageAlert()
        {
            DataSetName = "DataSetMerchandiseStorageAlert";
            System.Data.DataTable Table = Tables.Add("库存预警报表");
            foreach (string Name in new string[] { "商品内码", "商品名称", "仓库", "库存数量" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetMerchandiseStorageAlert();
        }

        /// <summary>
        /// Explicit no-op interface methods: BeginInit and EndInit do nothing when called through
        /// ISupportInitialize.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
