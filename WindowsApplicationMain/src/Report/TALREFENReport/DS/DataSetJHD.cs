/*
 * Holds one table, 进货单详细信息, of twenty-four columns; FormBusinessFlow also uses its empty table for
 * money bills.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 进货单与借入、借出资金单打印的数据：进货单详细信息
    public class DataSetJHD : System.Data.DataSet
    {
        public DataSetJHD()
        {
            DataSetName = "DataSetJHD";
            System.Data.DataTable Table = Tables.Add("进货单详细信息");
            // Columns added without a type are strings, so dates and amounts are held as text.
            foreach (string Name in new string[] { "用户编号", "进货单编号", "单内序号", "仓库", "商品名称", "计量单位", "进货单价", "进货数量", "金额", "备注", "业务往来单位", "业务类型", "付款金额", "供货商", "姓名", "开单日期", "总金额", "摘要", "经手人", "联系电话", "账户", "货款支出账户", "进货日期", "邮政地址" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetJHD();
        }
    }
}
