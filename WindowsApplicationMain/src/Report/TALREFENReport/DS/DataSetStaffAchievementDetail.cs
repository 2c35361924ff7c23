/*
 * Gives the staff-performance detail report one table of seven string columns; Clone returns a
 * fresh, empty copy.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 员工业绩明细表：一个员工经手的销售单
    public class DataSetStaffAchievementDetail : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStaffAchievementDetail()
        {
            DataSetName = "DataSetStaffAchievementDetail";
            System.Data.DataTable Table = Tables.Add("员工业绩明细表");
            // No column type is set, so 日期, 金额 and 收款金额 are held as strings and reach the report
            // as text.
            foreach (string Name in new string[] { "员工姓名", "日期", "单号", "业务类型", "往来单位名称", "金额", "收款金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStaffAchievementDetail();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
