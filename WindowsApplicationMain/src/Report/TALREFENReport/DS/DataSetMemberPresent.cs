/*
 * Builds the schema for one member-gift bill's lines: a single table of eight string columns,
 * which FormMemberPresentDetail's drill-through fills by column name.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 会员赠品单打印的数据：会员赠品单详细信息
    public class DataSetMemberPresent : System.Data.DataSet
    {
        public DataSetMemberPresent()
        {
            DataSetName = "DataSetMemberPresent";
            System.Data.DataTable Table = Tables.Add("会员赠品单详细信息");
            foreach (string Name in new string[] { "赠品单编号", "单内序号", "商品内码", "商品名称", "计量单位", "单品抵扣积分", "数量", "抵扣积分小计" })
                Table.Columns.Add(Name);
        }

        /// <summary>
        /// Returns a fresh, empty copy of the schema.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return new DataSetMemberPresent();
        }
    }
}
