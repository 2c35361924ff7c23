/*
 * Builds a one-table data set of four columns, one row per month, for the yearly purchase report;
 * Clone returns an empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 进货年报的数据：每月一行
    public class DataSetStockYearReport : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStockYearReport()
        {
            DataSetName = "DataSetStockYearReport";
            System.Data.DataTable Table = Tables.Add("进货年报");
            // Adding by name only makes every column a string column.
            foreach (string Name in new string[] { "月份", "单据数", "进货数量", "进货金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStockYearReport();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
