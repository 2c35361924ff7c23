/*
 * Turns detail rows into one summary row per distinct combination of group columns before the
 * Crystal report sees them. SetDataSource builds a new table with the group columns as strings and
 * the sum columns as decimals. It adds each detail row's values into the row for that row's key,
 * then passes the result to the base report. Subclasses only choose the two column lists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;

namespace WindowsApplicationMain.OceanReport
{
    // 报表定义（Crystal 报表类）：把交来的单据明细按分组列汇总，合计各数量、金额列
    public class CrystalReportSummary : ReportClass
    {
        private readonly string[] GroupColumns, SumColumns;

        protected CrystalReportSummary(string[] groupColumns, string[] sumColumns)
        {
            GroupColumns = groupColumns;
            SumColumns = sumColumns;
        }

        /// <summary>
        /// Declared with new, so it runs only when called through a CrystalReportSummary or
        /// subclass reference; a call through a ReportClass reference skips the grouping.
        /// </summary>
        public new void SetDataSource(DataTable dataTable)
        {
            DataTable summary = new DataTable(dataTable.TableName);
            foreach (string c in GroupColumns) summary.Columns.Add(c, typeof(string));
            foreach (string c in SumColumns) summary.Columns.Add(c, typeof(decimal));
            Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
            foreach (DataRow line in dataTable.Rows)
            {
                string[] key = Array.ConvertAll(GroupColumns, c => line[c].ToString());
                DataRow row;
                if (!groups.TryGetValue(string.Join("\t", key), out row))
                {
                    row = summary.NewRow();
                    // The array holds only the leading group columns; the sum columns are set to 0
                    // on the next line.
                    row.ItemArray = Array.ConvertAll(GroupColumns, c => (object)line[c].ToString());
                    foreach (string c in SumColumns) row[c] = 0m;
                    summary.Rows.Add(row);
                    groups[string.Join("\t", key)] = row;
                }
                // DBNull values are skipped, so a group whose values are all null keeps 0.
                foreach (string c in SumColumns)
                    if (!(line[c] is DBNull)) row[c] = (decimal)row[c] + Convert.ToDecimal(line[c]);
            }
            base.SetDataSource(summary);
        }
    }

    // 销售（顾客）按商品汇总
    public class CrystalReportSell_Buyer_Merchandise : CrystalReportSummary
    {
        public CrystalReportSell_Buyer_Merchandise() : base(new[] { "商品名称", "计量单位" }, new[] { "销售数量", "金额" }) { }
    }

    // 销售（顾客）按销售单汇总
    public class CrystalReportSell_Buyer_SellID : CrystalReportSummary
    {
        public CrystalReportSell_Buyer_SellID() : base(new[] { "销售单编号", "销售日期", "仓库" }, new[] { "销售数量", "金额" }) { }
    }

    // 自选商品进货按商品汇总
    public class CrystalReportStock_UserDefine_Merchandise : CrystalReportSummary
    {
        public CrystalReportStock_UserDefine_Merchandise() : base(new[] { "商品名称", "计量单位" }, new[] { "进货数量", "金额" }) { }
    }

    // 店铺/仓库的单品利润：服务器已按商品汇总
    public class CrystalReportSell_Margin_Warehouse : ReportClass { }
}
