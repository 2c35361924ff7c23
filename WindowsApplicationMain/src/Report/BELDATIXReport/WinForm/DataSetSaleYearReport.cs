/*
 * Builds a one-table data set of four columns for the yearly sales report; Clone returns an empty
 * new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售年报的数据：每月一行
    public class DataSetSaleYearReport : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleYearReport()
        {
            DataSetName = "DataSetSaleYearReport";
            System.Data.DataTable Table = Tables.Add("销售年报");
            foreach (string Name in new string[] { "月份", "单据数", "销售数量", "销售金额" })
                Table.Columns.Add(Name);
        }

        /// <summary>
        /// Overrides DataSet.Clone by constructing afresh, so the clone is this type with the
        /// constructor's columns and no rows.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleYearReport();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
