/*
 * Builds a one-table data set of five columns for the gross-profit summary, and Clone returns an
 * empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售毛利汇总表的数据：按客户、商品或员工（条件1）汇总
    public class DataSetSaleProfitSum : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleProfitSum()
        {
            DataSetName = "DataSetSaleProfitSum";
            System.Data.DataTable Table = Tables.Add("销售毛利汇总表");
            // FormSaleProfitBillPrint copies loaded rows in by ItemArray position, so this order
            // decides which loaded value lands in which column.
            foreach (string Name in new string[] { "条件1", "销售数量", "销售金额", "成本金额", "毛利" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleProfitSum();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
