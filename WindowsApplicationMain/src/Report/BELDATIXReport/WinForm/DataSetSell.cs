/*
 * Builds a one-table data set of 24 columns for the product sales report; Clone returns a new
 * empty instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 商品销售报表的数据：每张销售单的每行商品一行（列序同 GetSaleList，有的窗体按位置读）
    public class DataSetSell : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSell()
        {
            DataSetName = "DataSetSell";
            System.Data.DataTable Table = Tables.Add("商品销售信息");
            // Positions run from 用户编号 at 0 to 商品类别编号 at 23, with 单内序号 at 11 and 商品名称 at 12;
            // inserting a column shifts every later index.
            foreach (string Name in new string[] { "用户编号", "销售单编号", "销售日期", "业务类型", "仓库", "往来单位名称", "总金额", "收款金额", "结算状态", "货款收款账户", "收款员", "单内序号", "商品名称", "计量单位", "销售单价", "销售数量", "金额", "备注", "顾客", "零售价", "商品内码", "品名规格", "商品类别", "商品类别编号" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetSell();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
