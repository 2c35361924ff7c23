/*
 * Holds one table, 应付账款付款信息, of twenty-four string columns spanning receipt and payment fields;
 * Clone returns a new, empty instance.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 收款单、付款单打印的数据：应付账款付款信息
    public class DataSetYFKFKD : System.Data.DataSet
    {
        public DataSetYFKFKD()
        {
            DataSetName = "DataSetYFKFKD";
            System.Data.DataTable Table = Tables.Add("应付账款付款信息");
            // All columns are strings, including the dates, amounts and 积分.
            foreach (string Name in new string[] { "交款单位", "付款日期", "付款金额", "会员名称", "会员编号", "供货商简称", "备注", "姓名", "手机电话", "摘要", "支出分类", "支出账户", "支出账户名称", "收入分类", "收款单位", "收款日期", "收款账户", "收款金额", "日期", "积分", "经手人", "联系电话", "说明", "邮政地址" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetYFKFKD();
        }
    }
}
