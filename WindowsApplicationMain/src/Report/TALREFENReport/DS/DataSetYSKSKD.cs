/*
 * Gives the receivable-receipt print one table, 应收账款收款信息, of nine string columns; Clone returns a
 * new, empty instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 应收款收款单打印的数据：应收账款收款信息
    public class DataSetYSKSKD : System.Data.DataSet
    {
        public DataSetYSKSKD()
        {
            DataSetName = "DataSetYSKSKD";
            System.Data.DataTable Table = Tables.Add("应收账款收款信息");
            foreach (string Name in new string[] { "客户名称", "客户地址", "开单日期", "手机电话", "摘要", "收款账户", "经手人", "联系电话", "金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetYSKSKD();
        }
    }
}
