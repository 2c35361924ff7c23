/*
 * Holds one table, 付款单信息, of sixteen string columns covering both payment and transfer fields;
 * Clone returns a new, empty instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 摊销付款单、转账单打印的数据：付款单信息
    public class DataSetTXFKD : System.Data.DataSet
    {
        public DataSetTXFKD()
        {
            DataSetName = "DataSetTXFKD";
            System.Data.DataTable Table = Tables.Add("付款单信息");
            foreach (string Name in new string[] { "付款日期", "付款金额", "备注", "手机电话", "摘要", "支出分类", "支出账户", "收款单位", "经手人", "联系电话", "转入账户", "转出账户", "转账单编号", "转账日期", "转账金额", "邮政地址" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetTXFKD();
        }
    }
}
