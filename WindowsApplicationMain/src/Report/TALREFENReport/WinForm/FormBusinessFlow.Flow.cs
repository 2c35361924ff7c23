/*
 * Holds two drill-through handlers for FormBusinessFlow. Each takes the target LocalReport and the
 * clicked bill number, loads that bill from the server through ClassReport, and fills the report's
 * parameters and its single data source. If loading fails or returns nothing, each shows a message
 * box instead. Neither returns a result; the target report is changed in place.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryOperation.Report;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    // The two bill drills that 经营状况流水账's drill-through names and its other files do not hold,
    // written on the pattern of the same drills in FormCapitalFlowSummary.
    public partial class FormBusinessFlow : Form
    {
        /// <summary>
        /// 钻取到资金借入、还出、借出、还入单
        /// </summary>
        private void drillToMoneyJRHUJCHRD(LocalReport localReport, string paraValue, string bussinessType)
        {
            // Filled by the server call and put at the front of the error message.
            string strERR = "";
            DataSet ds = new DataSet();
            // 资金借入/资金还出/资金借出/资金还入 name the four money bills as the server knows them.
            switch (bussinessType)
            {
                // Values outside these four pass through unchanged. The mapped name is sent to the
                // server and also becomes 单类型, so a 资金借入 drill shows 收借入资金.
                case "资金借入": bussinessType = "收借入资金"; break;
                case "资金还出": bussinessType = "还借入资金"; break;
                case "资金借出": bussinessType = "付借出资金"; break;
                case "资金还入": bussinessType = "还借出资金"; break;
            }
            // The report is filled only when the call succeeds and its first table has a row;
            // because of && short-circuiting, a failed call never reaches the row check.
            if (ClassReport.LoadMoneyJRHUJCHRD(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, bussinessType, ref ds, ref strERR) && ds.Tables[0].Rows.Count > 0)
            {
                // A money bill is read as a single header row whose fields become parameters.
                DataRow bill = ds.Tables[0].Rows[0];
                // Parses the session string to get the operator name used for 制单人.
                ClassLibraryUserInfo.ClassUserInfo userInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // Parameter names must match those declared in the drill-through report, and every
                // value is sent as text.
                localReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("商户名", FormMain.SystemParameter.CompanyName),
                    new ReportParameter("单类型", bussinessType),
                    new ReportParameter("单号", paraValue),
                    new ReportParameter("开单日期", bill["开单日期"].ToString()),
                    new ReportParameter("账户名称", bill["账户"].ToString()),
                    new ReportParameter("单位名称", bill["业务往来单位"].ToString()),
                    new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(bill["金额"].ToString())),
                    new ReportParameter("金额", bill["金额"].ToString()),
                    new ReportParameter("摘要", bill["摘要"].ToString()),
                    new ReportParameter("备注", bill["备注"].ToString()),
                    new ReportParameter("制单人", userInfo.StaffName),
                    new ReportParameter("经手人", bill["经手人"].ToString()) });
                // The money bill has no lines; the report gets an empty table under the purchase-bill data source name.
                localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", new DataSetJHD().Tables[0]));
            }
            else
            {
                // Shown both for a failed call and for an empty result; in the empty case strERR
                // may be blank.
                MessageBox.Show(this, strERR + "错误代码：0707071118。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// 钻取到POS端销售单详细信息
        /// </summary>
        private void drillToPOSSaleBill(LocalReport localReport, string paraValue)
        {
            string err = "";
            DataSet ds = new DataSet();
            // Same rule as the money drill: the call must succeed and return at least one row.
            if (ClassReport.LoadPOSSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref err) && ds.Tables[0].Rows.Count > 0)
            {
                // Header parameters come from the first row, while every row, including the first,
                // becomes a line below.
                DataRow bill = ds.Tables[0].Rows[0];
                localReport.SetParameters(new ReportParameter[] {
                    new ReportParameter("收款机编号", bill["POS机编号"].ToString()),
                    new ReportParameter("仓库名称", bill["仓库"].ToString()),
                    new ReportParameter("结算状态", bill["结算状态"].ToString()),
                    new ReportParameter("会员卡", bill["顾客"].ToString()),
                    new ReportParameter("单号", paraValue) });
                // Copies by column name: only columns present in both tables are copied, and a
                // column missing from the server result stays DBNull in the line.
                DataSetPOSSaleDetail lines = new DataSetPOSSaleDetail();
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    DataRow line = lines.Tables["POS销售详细信息"].NewRow();
                    foreach (DataColumn column in lines.Tables["POS销售详细信息"].Columns)
                        if (ds.Tables[0].Columns.Contains(column.ColumnName))
                            line[column.ColumnName] = row[column.ColumnName];
                    lines.Tables["POS销售详细信息"].Rows.Add(line);
                }
                // This name must match the drill-through report's data set name for the lines to
                // bind.
                localReport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", lines.Tables["POS销售详细信息"]));
            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162221。获取POS端销售单失败！\n" + err, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
    }
}
