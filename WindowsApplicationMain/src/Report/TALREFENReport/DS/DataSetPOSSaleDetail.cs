/*
 * Builds two tables with the same ten string columns; Clone returns a new, empty instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 收款机小票打印的数据：POS销售详细信息
    public class DataSetPOSSaleDetail : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetPOSSaleDetail()
        {
            DataSetName = "DataSetPOSSaleDetail";
            // Each table is added when its first column is added and is looked up for the other
            // nine, so 'POS销售详细信息' and '报表_收款机POS营业明细信息' end up with identical column lists in
            // this order.
            foreach (string TableName in new string[] { "POS销售详细信息", "报表_收款机POS营业明细信息" })
                foreach (string Name in new string[] { "用户编号", "销售单编号", "单内序号", "商品名称", "规格", "计量单位", "原始单价", "销售单价", "销售数量", "金额" })
                    (Tables[TableName] ?? Tables.Add(TableName)).Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetPOSSaleDetail();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
