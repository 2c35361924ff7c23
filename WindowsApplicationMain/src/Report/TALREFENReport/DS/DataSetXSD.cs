/*
 * Builds the sale-bill print table 销售单详细信息 with eleven string columns; Clone returns a fresh,
 * empty instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 销售单打印的数据：销售单详细信息
    public class DataSetXSD : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetXSD()
        {
            DataSetName = "DataSetXSD";
            System.Data.DataTable Table = Tables.Add("销售单详细信息");
            // Here 商品内码 and 零售价 come last, unlike in DataSetXSDWithPrice, so any copy by position
            // must use the matching data set.
            foreach (string Name in new string[] { "用户编号", "销售单编号", "单内序号", "商品名称", "计量单位", "销售单价", "销售数量", "金额", "备注", "商品内码", "零售价" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetXSD();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
