/*
 * Builds a one-table data set of four columns, one row per handler, for the staff purchase
 * summary; Clone returns an empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 员工进货汇总的数据：每个经手人一行
    public class DataSetStockStaff : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStockStaff()
        {
            DataSetName = "DataSetStockStaff";
            System.Data.DataTable Table = Tables.Add("员工进货基本信息");
            foreach (string Name in new string[] { "员工", "单据数", "进货数量", "金额" })
                Table.Columns.Add(Name);
        }

        /// <summary>
        /// Clone ignores the current contents and rebuilds the schema.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return new DataSetStockStaff();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
