/*
 * Builds a one-table data set for the sales discount report, holding twelve columns per discounted
 * line; Clone returns an empty new instance.
 */
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 销售折扣表的数据：低于零售价售出的每行商品
    public class DataSetSaleDiscount : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetSaleDiscount()
        {
            DataSetName = "DataSetSaleDiscount";
            System.Data.DataTable Table = Tables.Add("销售折扣表");
            foreach (string Name in new string[] { "销售单编号", "销售日期", "业务类型", "顾客", "收款员", "商品名称", "计量单位", "零售价", "销售单价", "销售数量", "折扣金额", "金额" })
                Table.Columns.Add(Name);
        }

        /// <summary>
        /// Returns a brand-new set, so rows filled into this one never carry into the clone; only
        /// the constructor's schema does.
        /// </summary>
        public override System.Data.DataSet Clone()
        {
            return new DataSetSaleDiscount();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
