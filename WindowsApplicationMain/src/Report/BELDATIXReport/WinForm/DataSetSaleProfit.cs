/*
 * Builds a one-table data set of thirteen columns for the sales gross-profit report, with Clone
 * producing an empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售毛利报表的数据：每行销售商品及其成本、毛利
    public class DataSetSaleProfit : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleProfit()
        {
            DataSetName = "DataSetSaleProfit";
            System.Data.DataTable Table = Tables.Add("销售毛利");
            foreach (string Name in new string[] { "销售单编号", "销售日期", "业务类型", "顾客", "收款员", "品名规格", "计量单位", "销售数量", "销售单价", "金额", "成本价", "成本金额", "毛利" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleProfit();
        }

        /// <summary>
        /// BeginInit and EndInit are empty, so designer setup code that brackets initialisation
        /// with them has no effect here.
        /// </summary>
        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
