/*
 * Builds a one-table data set with eleven purchase-order header columns; Clone returns a new empty
 * instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 进货单列表的数据：每张进货单一行（进货单基本信息的列）
    public class DataSetStock : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStock()
        {
            DataSetName = "DataSetStock";
            System.Data.DataTable Table = Tables.Add("进货单基本信息");
            // The first ten names and their order match the first ten of DataSetStockDetail; 备注
            // comes last here but sits at index 17 there.
            foreach (string Name in new string[] { "用户编号", "进货单编号", "进货日期", "业务类型", "供货商", "总金额", "结算状态", "付款金额", "货款支出账户", "经手人", "备注" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStock();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
