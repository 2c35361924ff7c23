/*
 * Gives the staff-performance summary report one table of six string columns; Clone returns a
 * fresh, empty copy.
 */
namespace WindowsApplicationMain.Report.TALREFENReport.DS
{
    // 员工业绩汇总表：每个员工经手的销售
    public class DataSetStaffAchievementSummary : System.Data.DataSet, System.ComponentModel.ISupportInitialize
    {
        public DataSetStaffAchievementSummary()
        {
            DataSetName = "DataSetStaffAchievementSummary";
            System.Data.DataTable Table = Tables.Add("员工业绩汇总表");
            // 单据数 and the amounts are strings as well, because no column type is set.
            foreach (string Name in new string[] { "员工姓名", "单据数", "销售金额", "退货金额", "收款金额", "业绩金额" })
                Table.Columns.Add(Name);
        }

        public override System.Data.DataSet Clone()
        {
            return new DataSetStaffAchievementSummary();
        }

        void System.ComponentModel.ISupportInitialize.BeginInit() { }
        void System.ComponentModel.ISupportInitialize.EndInit() { }
    }
}
