/*
 * Four bill data sets share one constructor, and their Kind and Source words build the table and
 * column names. Clone recreates the runtime subclass with no rows.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 商品借入/还出/借出/还入单打印的数据: the bill's lines, columns in the order the server returns them
    // (the print forms copy them by position).
    public class DataSetGoodsBill : System.Data.DataSet
    {
        /// <summary>
        /// With Source null (借入, 借出), the twelve columns end with 仓库, 已还数量 and 归还状态. With a Source
        /// (还出 from 借入, 还入 from 借出), the twelve columns instead carry the source bill's number and
        /// line. For example, DataSetSPHCD gets the table 商品还出单详细信息 with the columns 还出单编号, 借入单编号
        /// and 借入单单内序号.
        /// </summary>
        protected DataSetGoodsBill(string Name, string Kind, string Source)
        {
            DataSetName = Name;
            System.Data.DataTable Table = Tables.Add("商品" + Kind + "单详细信息");
            foreach (string Column in Source == null
                ? new string[] { "用户编号", Kind + "单编号", "单内序号", "商品内码", "商品名称", "计量单位", Kind + "单价", Kind + "数量", "金额", "仓库", "已还数量", "归还状态" }
                : new string[] { "用户编号", Kind + "单编号", "单内序号", Source + "单编号", Source + "单单内序号", "商品内码", "商品名称", "计量单位", Kind + "单价", Kind + "数量", "金额", "仓库" })
                Table.Columns.Add(Column);
        }

        public override System.Data.DataSet Clone()
        {
            return (System.Data.DataSet)System.Activator.CreateInstance(GetType());
        }
    }

    public class DataSetSPJRD : DataSetGoodsBill { public DataSetSPJRD() : base("DataSetSPJRD", "借入", null) { } }
    public class DataSetSPHCD : DataSetGoodsBill { public DataSetSPHCD() : base("DataSetSPHCD", "还出", "借入") { } }
    public class DataSetSPJCD : DataSetGoodsBill { public DataSetSPJCD() : base("DataSetSPJCD", "借出", null) { } }
    public class DataSetSPHRD : DataSetGoodsBill { public DataSetSPHRD() : base("DataSetSPHRD", "还入", "借出") { } }
}
