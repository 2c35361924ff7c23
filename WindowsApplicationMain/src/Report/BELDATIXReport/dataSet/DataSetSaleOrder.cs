/*
 * Builds a one-table data set of four columns for the sales ranking report; Clone returns a new
 * empty instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.dataSet
{
    // 销售排行的数据：按销售金额排列的商品
    public class DataSetSaleOrder : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleOrder()
        {
            DataSetName = "DataSetSaleOrder";
            System.Data.DataTable Table = Tables.Add("销售排行");
            foreach (string Name in new string[] { "商品名称", "计量单位", "销售数量", "销售金额" })
                Table.Columns.Add(Name);
        }

        /// <summary>
        /// Constructing afresh means the clone has these four columns but none of this set's rows.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleOrder();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
