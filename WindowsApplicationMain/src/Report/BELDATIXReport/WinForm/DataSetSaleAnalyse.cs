/*
 * Builds a one-table data set for the sales analysis report; Clone returns a new, empty instance
 * instead of copying rows.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售分析的数据：客户买的各商品，或买某商品的各客户
    public class DataSetSaleAnalyse : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleAnalyse()
        {
            DataSetName = "DataSetSaleAnalyse";
            System.Data.DataTable Table = Tables.Add("销售分析");
            // Adding by name only gives each column the default DataType, string.
            foreach (string Name in new string[] { "项目", "销售次数", "销售数量", "销售金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleAnalyse();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
