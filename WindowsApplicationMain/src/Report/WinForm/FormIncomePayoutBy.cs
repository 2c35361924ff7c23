/*
 * Groups the income or payout bills of a range by one column for FormMoneyReport: LoadData fetches
 * the bill list of the chosen kind, keeps it in Bills, and builds a summary table of count and
 * amount per group, which the base binds as the report's data. A drill-through on a group name
 * then filters the kept Bills to that group. Each subclass only fixes the window, the kind and the
 * grouping column.
 */
using System;
using System.Data;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.WinForm
{
    // 收入（其他收款单）或支出（一般付款、摊销付款）按一列分组汇总：每组的笔数和金额；点组名看该组的单据。
    public class FormIncomePayoutBy : FormMoneyReport
    {
        readonly string Kind, GroupColumn;
        /// <summary>
        /// The last loaded bill list, kept for the drill-through.
        /// </summary>
        DataTable Bills;

        // Kind 收入 or 支出; GroupColumn 资金账户, 往来单位 or 分类
        protected FormIncomePayoutBy(string name, string title, string kind, string groupColumn) : base(name, title, true)
        {
            Kind = kind;
            GroupColumn = groupColumn;
        }

        protected override bool LoadData(DateTime Start, DateTime End, ref DataSet Result, ref string ErrorMessage)
        {
            DataSet List = new DataSet();
            if (!ClassLibraryOperation.Report.ClassReport.LoadIncomePayoutList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, Kind, Start, End, ref List, ref ErrorMessage))
                return false;
            Bills = List.Tables[0];
            // Result is the base's fresh DataSet, so this is its first table, the one the base
            // binds.
            DataTable Sum = Result.Tables.Add(Name);
            Sum.Columns.Add(GroupColumn);
            Sum.Columns.Add("笔数", typeof(int));
            Sum.Columns.Add("金额", typeof(decimal));
            foreach (DataRow bill in Bills.Select("", GroupColumn))
            {
                // Quotes are doubled for the filter expression: a group a'b is looked up as
                // 'a''b'.
                DataRow[] row = Sum.Select(GroupColumn + " = '" + bill[GroupColumn].ToString().Replace("'", "''") + "'");
                // Bills A 10, A 5 and B 2 end as rows A 2 15 and B 1 2.
                if (row.Length == 0)
                    Sum.Rows.Add(bill[GroupColumn], 1, Convert.ToDecimal(bill["金额"]));
                else
                {
                    row[0]["笔数"] = (int)row[0]["笔数"] + 1;
                    row[0]["金额"] = (decimal)row[0]["金额"] + Convert.ToDecimal(bill["金额"]);
                }
            }
            return true;
        }

        // 组名：该组的单据
        protected override void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            LocalReport localReport = (LocalReport)e.Report;
            foreach (ReportParameterInfo RPI in localReport.GetParameters())
                if (RPI.Name == GroupColumn)
                {
                    DataTable Group = Bills.Clone();
                    // The clicked group's bills, ordered by date and bill number, are bound under
                    // the data set name the drill-through report expects.
                    foreach (DataRow row in Bills.Select(GroupColumn + " = '" + RPI.Values[0].Replace("'", "''") + "'", "日期, 单据编号"))
                        Group.ImportRow(row);
                    localReport.DataSources.Add(new ReportDataSource("DataSetMoney_单据", Group));
                }
        }
    }

    /// <summary>
    /// Each subclass's Name also picks its .rdlc resource in FormMoneyReport.
    /// </summary>
    public class FormIncomeByAccount : FormIncomePayoutBy
    {
        public FormIncomeByAccount() : base("FormIncomeByAccount", "收入汇总（根据资金账户查看）", "收入", "资金账户") { }
    }

    public class FormIncomeByBargainer : FormIncomePayoutBy
    {
        public FormIncomeByBargainer() : base("FormIncomeByBargainer", "收入汇总（根据交款单位查看）", "收入", "往来单位") { }
    }

    public class FormIncomeByCategory : FormIncomePayoutBy
    {
        public FormIncomeByCategory() : base("FormIncomeByCategory", "收入汇总（根据收入分类查看）", "收入", "分类") { }
    }

    public class FormPayoutByAccount : FormIncomePayoutBy
    {
        public FormPayoutByAccount() : base("FormPayoutByAccount", "支出汇总（根据资金账户查看）", "支出", "资金账户") { }
    }

    public class FormPayoutByBargainer : FormIncomePayoutBy
    {
        public FormPayoutByBargainer() : base("FormPayoutByBargainer", "支出汇总（根据收款单位查看）", "支出", "往来单位") { }
    }

    public class FormPayoutByCategory : FormIncomePayoutBy
    {
        public FormPayoutByCategory() : base("FormPayoutByCategory", "支出汇总（根据支出分类查看）", "支出", "分类") { }
    }
}
