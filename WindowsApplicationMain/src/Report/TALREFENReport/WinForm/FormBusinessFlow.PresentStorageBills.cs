/*
 * Fills a LocalReport for drill-down views of four bill types: member gift bills, stocktaking
 * bills, transfer bills and profit/loss bills. Each method passes the server address, the user
 * info string and the bill number to a ClassReport loader, which returns a DataSet. The method
 * then sets a fixed array of named report parameters and copies the detail rows into a typed
 * dataset. That dataset is registered under a fixed data-source name. Every branch of every method
 * calls SetParameters and adds exactly one data source, so the report gets a complete parameter
 * set and an empty table even when loading fails.
 */
using System;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Windows.Forms;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryUserInfo;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        #region 钻取查询业务单据单据类
        /// <summary>
        /// Builds the member gift bill view for bill number paraValue. The header parameters come
        /// from the first result row, and the detail lines come from every row. There are three
        /// outcomes: a successful load with rows, a successful load with zero rows (defaults, with
        /// points shown as "0"), or a failed load (blanks plus a message box).
        /// </summary>
        private void drillToZPD(LocalReport localReport, string paraValue)
        {
            string tmpErrMsg = "";
            DataSet tmpdsReport = new DataSet();
            // A load counts as successful only if the loader returns true and leaves tmpErrMsg
            // empty. A true return with any error text falls through to the failure branch.
            if (ClassLibraryOperation.Report.ClassReport.LoadMemberPresentBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tmpdsReport, ref tmpErrMsg) && tmpErrMsg == "")
            {
                if (tmpdsReport.Tables[0].Rows.Count > 0)
                {
                    // The fourteen parameter names must match the parameters declared in the
                    // report definition. The empty-result and failure branches below set the same
                    // fourteen names, so the report gets one consistent parameter set.
                    ReportParameter[] pp1 = new ReportParameter[14];
                    pp1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    pp1[1] = new ReportParameter("开单日期", tmpdsReport.Tables[0].Rows[0]["赠送日期"].ToString());
                    pp1[2] = new ReportParameter("会员ID", tmpdsReport.Tables[0].Rows[0]["会员编号"].ToString());
                    pp1[3] = new ReportParameter("会员姓名", tmpdsReport.Tables[0].Rows[0]["会员姓名"].ToString());
                    pp1[4] = new ReportParameter("会员等级", tmpdsReport.Tables[0].Rows[0]["当前等级"].ToString());
                    pp1[5] = new ReportParameter("仓库", tmpdsReport.Tables[0].Rows[0]["仓库"].ToString());
                    pp1[6] = new ReportParameter("可用积分", tmpdsReport.Tables[0].Rows[0]["当前可用积分"].ToString());
                    pp1[7] = new ReportParameter("抵扣积分", tmpdsReport.Tables[0].Rows[0]["抵扣积分总数"].ToString());
                    pp1[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    pp1[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    // 制单人 is the logged-in staff member, parsed from the user info string. 经手人, by
                    // contrast, is read from the bill row.
                    ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    pp1[10] = new ReportParameter("制单人", tmpClassUser.StaffName);
                    pp1[11] = new ReportParameter("经手人", tmpdsReport.Tables[0].Rows[0]["经手人"].ToString());
                    pp1[12] = new ReportParameter("单号", paraValue);
                    pp1[13] = new ReportParameter("备注", tmpdsReport.Tables[0].Rows[0]["备注"].ToString());
                    localReport.SetParameters(pp1);

                    DataSetMemberPresent tmpds1 = new DataSetMemberPresent();
                    // Only the first row is checked. A null line number there means the result
                    // holds header data only, so no detail rows are copied and the report gets an
                    // empty table.
                    if (tmpdsReport.Tables[0].Rows[0]["单内序号"] != DBNull.Value)
                    {
                        for (int i = 0; i < tmpdsReport.Tables[0].Rows.Count; i++)
                        {
                            // Exactly these eight columns are copied by name. Any other column in
                            // the loader's result is ignored, and each of these names must exist
                            // in both tables.
                            DataRow dr1 = tmpds1.Tables[0].NewRow();
                            dr1["用户编号"] = tmpdsReport.Tables[0].Rows[i]["用户编号"];
                            dr1["赠品单编号"] = tmpdsReport.Tables[0].Rows[i]["赠品单编号"];
                            dr1["单内序号"] = tmpdsReport.Tables[0].Rows[i]["单内序号"];
                            dr1["商品名称"] = tmpdsReport.Tables[0].Rows[i]["商品名称"];
                            dr1["计量单位"] = tmpdsReport.Tables[0].Rows[i]["计量单位"];
                            dr1["单品抵扣积分"] = tmpdsReport.Tables[0].Rows[i]["单品抵扣积分"];
                            dr1["数量"] = tmpdsReport.Tables[0].Rows[i]["数量"];
                            dr1["抵扣积分小计"] = tmpdsReport.Tables[0].Rows[i]["抵扣积分小计"];
                            tmpds1.Tables[0].Rows.Add(dr1);
                        }
                    }
                    // The data-source name must match the dataset name used in the report
                    // definition. Otherwise the detail table is not bound.
                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", tmpds1.Tables[0]));
                }
                else
                {
                    // The bill loaded but has no rows. The current date and time stand in for the
                    // bill date, and both point fields show "0".
                    ReportParameter[] pp1 = new ReportParameter[14];
                    pp1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    pp1[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                    pp1[2] = new ReportParameter("会员ID", "");
                    pp1[3] = new ReportParameter("会员姓名", "");
                    pp1[4] = new ReportParameter("会员等级", "");
                    pp1[5] = new ReportParameter("仓库", "");
                    pp1[6] = new ReportParameter("可用积分", "0");
                    pp1[7] = new ReportParameter("抵扣积分", "0");
                    pp1[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    pp1[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    pp1[10] = new ReportParameter("制单人", "");
                    pp1[11] = new ReportParameter("经手人", "");
                    pp1[12] = new ReportParameter("单号", paraValue);
                    pp1[13] = new ReportParameter("备注", "");
                    localReport.SetParameters(pp1);

                    DataSetMemberPresent ds1 = new DataSetMemberPresent();

                    localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", ds1.Tables[0]));
                }
            }
            else
            {
                // The failure branch differs from the empty-result branch: the point fields are
                // blank strings rather than "0".
                ReportParameter[] pp1 = new ReportParameter[14];
                pp1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                pp1[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                pp1[2] = new ReportParameter("会员ID", "");
                pp1[3] = new ReportParameter("会员姓名", "");
                pp1[4] = new ReportParameter("会员等级", "");
                pp1[5] = new ReportParameter("仓库", "");
                pp1[6] = new ReportParameter("可用积分", "");
                pp1[7] = new ReportParameter("抵扣积分", "");
                pp1[8] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                pp1[9] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                pp1[10] = new ReportParameter("制单人", "");
                pp1[11] = new ReportParameter("经手人", "");
                pp1[12] = new ReportParameter("单号", paraValue);
                pp1[13] = new ReportParameter("备注", "");
                localReport.SetParameters(pp1);

                DataSetMemberPresent ds1 = new DataSetMemberPresent();

                localReport.DataSources.Add(new ReportDataSource("DataSetMemberPresent_会员赠品单详细信息", ds1.Tables[0]));
                // The message appears after the report has been given its blank parameters and
                // empty table. Unlike the transfer and profit/loss methods, it does not append
                // tmpErrMsg.
                MessageBox.Show(this, "错误代码：0712261001，加载赠品单详细信息失败！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds the stocktaking bill view. The header comes from the first row, and each result
        /// row becomes one detail line with a per-category sequence number. On failure, it fills a
        /// blank header and an empty table without showing a message.
        /// </summary>
        private void drillToPDD(LocalReport localReport, string paraValue)
        {
            string tmpErrMsg = "";
            DataSet tmpdsReport = new DataSet();
            if (ClassLibraryOperation.Report.ClassReport.LoadPDDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tmpdsReport, ref tmpErrMsg) && tmpErrMsg == "")
            {
                ReportParameter[] pp1 = new ReportParameter[9];
                pp1[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[1] = new ReportParameter("操作员", tmpClassUser.StaffName);
                // This drill-down always opens the stocktaking report in view mode, passing the
                // fixed type "查看".
                pp1[2] = new ReportParameter("盘点类型", "查看");
                pp1[3] = new ReportParameter("单号", paraValue);
                pp1[4] = new ReportParameter("仓库", tmpdsReport.Tables[0].Rows[0]["仓库"].ToString());
                pp1[5] = new ReportParameter("盘点日期", tmpdsReport.Tables[0].Rows[0]["盘点日期"].ToString());
                pp1[6] = new ReportParameter("经手人", tmpdsReport.Tables[0].Rows[0]["经手人"].ToString());
                pp1[7] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                pp1[8] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                localReport.SetParameters(pp1);
                // The typed stocktaking table receives one row per source row, including rows that
                // have no goods.
                DataSetStockTaking ds = new DataSetStockTaking();
                int count = tmpdsReport.Tables[0].Rows.Count;
                // number and strCode carry the running sequence number and the previous row's
                // category code across loop iterations.
                int number = 1;
                string strCode = "";
                string code = "";
                for (int i = 0; i < count; i++)
                {
                    DataRow dr = ds.Tables[0].NewRow();
                    // A row without a goods code still produces a detail line. It gets code 0,
                    // empty texts and null quantities, so the report shows it with no figures.
                    if (tmpdsReport.Tables[0].Rows[i]["商品内码"] is DBNull)
                    {
                        dr["类别编号"] = "";
                        dr["分类全称"] = "";
                        dr["商品内码"] = 0;
                        dr["商品名称"] = "";
                        dr["账面数量"] = DBNull.Value;
                        dr["盘点数量"] = DBNull.Value;
                        dr["盈亏数量"] = DBNull.Value;
                    }
                    else
                    {
                        dr["类别编号"] = tmpdsReport.Tables[0].Rows[i]["类别编号"];
                        dr["分类全称"] = tmpdsReport.Tables[0].Rows[i]["分类全称"];
                        dr["商品内码"] = tmpdsReport.Tables[0].Rows[i]["商品内码"];
                        dr["商品名称"] = tmpdsReport.Tables[0].Rows[i]["商品名称"];
                        dr["账面数量"] = tmpdsReport.Tables[0].Rows[i]["账面数量"];
                        dr["盘点数量"] = tmpdsReport.Tables[0].Rows[i]["盘点数量"];
                        dr["盈亏数量"] = tmpdsReport.Tables[0].Rows[i]["盈亏数量"];
                    }
                    // The category code is read even for placeholder rows. Because DBNull converts
                    // to an empty string, such rows take part in the numbering like any other row.
                    code = tmpdsReport.Tables[0].Rows[i]["类别编号"].ToString();
                    // Numbering restarts whenever the category differs from the previous row's.
                    // For categories A, A, B, A, the numbers are 1, 2, 1, 1. The result therefore
                    // numbers each category continuously only if the loader returns rows grouped
                    // by category.
                    if (strCode.Equals(code))
                    {
                        number++;
                    }
                    else
                    {
                        strCode = code;
                        number = 1;
                    }
                    dr["商品序号"] = number;
                    ds.Tables[0].Rows.Add(dr);
                }
                // The typed table is bound under the name the stocktaking report definition
                // expects.
                localReport.DataSources.Add(new ReportDataSource("DataSetStockTaking_商品盘点表信息", ds.Tables[0]));
            }
            else
            {
                // The failure branch keeps the operator, the company details and the view mode,
                // but leaves the warehouse, date and handler blank.
                ReportParameter[] pp1 = new ReportParameter[9];
                pp1[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[1] = new ReportParameter("操作员", tmpClassUser.StaffName);
                pp1[2] = new ReportParameter("盘点类型", "查看");
                pp1[3] = new ReportParameter("单号", paraValue);
                pp1[4] = new ReportParameter("仓库", "");
                pp1[5] = new ReportParameter("盘点日期", "");
                pp1[6] = new ReportParameter("经手人", "");
                pp1[7] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                pp1[8] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                localReport.SetParameters(pp1);

                DataSetStockTaking ds = new DataSetStockTaking();
                localReport.DataSources.Add(new ReportDataSource("DataSetStockTaking_商品盘点表信息", ds.Tables[0]));
            }
        }
        /// <summary>
        /// Builds the transfer bill view. It totals the transfer amount over all rows, shows the
        /// total in figures and in Chinese uppercase, and copies every detail column by name.
        /// </summary>
        private void drillToDBD(LocalReport localReport, string paraValue)
        {
            string tmpErrMsg = "";
            DataSet tmpdsReport = new DataSet();
            if (ClassLibraryOperation.Report.ClassReport.LoadDBDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tmpdsReport, ref tmpErrMsg) && tmpErrMsg == "")
            {
                ReportParameter[] pp1 = new ReportParameter[10];
                pp1[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                pp1[1] = new ReportParameter("开单日期", tmpdsReport.Tables[0].Rows[0]["调拨日期"].ToString());
                pp1[2] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                pp1[3] = new ReportParameter("调出仓库", tmpdsReport.Tables[0].Rows[0]["调出仓库"].ToString());
                pp1[4] = new ReportParameter("调入仓库", tmpdsReport.Tables[0].Rows[0]["调入仓库"].ToString());
                // The total is accumulated as a decimal to avoid rounding drift. For example, rows
                // of 100.50 and 20 give 120.50, which is shown as "120.50" and also passed to
                // GetCnString for the uppercase form.
                decimal jine = new decimal(0);
                for (int i = 0; i < tmpdsReport.Tables[0].Rows.Count; i++)
                {
                    // Null is tested on the column at index 8, while the value is parsed from the
                    // column named 调拨金额. Rows failing the test add nothing, and each parsed value
                    // must be a string decimal.Parse accepts.
                    if (tmpdsReport.Tables[0].Rows[i][8] != DBNull.Value)
                    {
                        jine = jine + decimal.Parse(tmpdsReport.Tables[0].Rows[i]["调拨金额"].ToString());
                    }
                }
                // A zero total skips GetCnString and shows "零" and "0" directly. Amounts that
                // cancel each other out to zero take this path as well.
                if (jine != new decimal(0))
                {
                    pp1[5] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(jine.ToString()));
                    pp1[6] = new ReportParameter("金额", jine.ToString());
                }
                else
                {
                    pp1[5] = new ReportParameter("金额大写", "零");
                    pp1[6] = new ReportParameter("金额", "0");
                }
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[7] = new ReportParameter("制单人", tmpClassUser.StaffName);
                // The direct cast requires the first row's 经手人 to hold a string value. The other
                // header fields use ToString instead.
                pp1[8] = new ReportParameter("经手人", (string)tmpdsReport.Tables[0].Rows[0]["经手人"]);
                pp1[9] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(pp1);
                DataSetDBD ds = new DataSetDBD();
                // A null goods code in the first row is treated as a header-only result, so the
                // detail table stays empty.
                if (tmpdsReport.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < tmpdsReport.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].NewRow();
                        // Every column of the typed table is filled from the source column with
                        // the same name. The loader's result must contain each of these names, or
                        // the row indexer throws.
                        for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                        {
                            dr[ds.Tables[0].Columns[j].ColumnName] = tmpdsReport.Tables[0].Rows[i][ds.Tables[0].Columns[j].ColumnName];
                        }
                        ds.Tables[0].Rows.Add(dr);
                    }
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", ds.Tables[0]));
            }
            else
            {
                ReportParameter[] pp1 = new ReportParameter[10];
                pp1[0] = new ReportParameter("商号名称", FormMain.SystemParameter.CompanyName);
                // When loading fails, today's date fills both the bill date and the print date, in
                // yyyy-MM-dd format.
                pp1[1] = new ReportParameter("开单日期", DateTime.Now.ToString("yyyy-MM-dd"));
                pp1[2] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                pp1[3] = new ReportParameter("调出仓库", "");
                pp1[4] = new ReportParameter("调入仓库", "");
                pp1[5] = new ReportParameter("金额大写", "零");
                pp1[6] = new ReportParameter("金额", "0");
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[7] = new ReportParameter("制单人", tmpClassUser.StaffName);
                pp1[8] = new ReportParameter("经手人", "");
                pp1[9] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(pp1);

                DataSetDBD ds = new DataSetDBD();
                localReport.DataSources.Add(new ReportDataSource("DataSetDBD_调拨单详细信息", ds.Tables[0]));
                // The message appends the loader's error text after the error code, so the cause
                // is visible to the user.
                MessageBox.Show(this, "错误代码：0712221507，加载调拨单详细信息失败。\n" + tmpErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// Builds the profit/loss bill view. The header comes from the first row, and the detail
        /// columns are copied by name into the typed profit/loss table, just as in the transfer
        /// bill method.
        /// </summary>
        private void drillToYKD(LocalReport localReport, string paraValue)
        {
            string tmpErrMsg = "";
            DataSet tmpdsReport = new DataSet();
            // The profit/loss data comes from the LoadPALByIDLQP loader. As elsewhere, the load
            // succeeds only with a true return and empty error text.
            if (ClassLibraryOperation.Report.ClassReport.LoadPALByIDLQP(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tmpdsReport, ref tmpErrMsg) && tmpErrMsg == "")
            {
                ReportParameter[] pp1 = new ReportParameter[10];
                pp1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                pp1[1] = new ReportParameter("开单日期", tmpdsReport.Tables[0].Rows[0]["日期"].ToString());
                pp1[2] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                pp1[3] = new ReportParameter("仓库", tmpdsReport.Tables[0].Rows[0]["仓库"].ToString());
                pp1[4] = new ReportParameter("说明", tmpdsReport.Tables[0].Rows[0]["说明"].ToString());
                pp1[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                pp1[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[7] = new ReportParameter("制单人", tmpClassUser.StaffName);
                // As in the transfer bill, this cast requires the first row's 经手人 to be a string.
                pp1[8] = new ReportParameter("经手人", (string)tmpdsReport.Tables[0].Rows[0]["经手人"]);
                pp1[9] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(pp1);
                DataSetPAL ds = new DataSetPAL();
                // Here a null goods name in the first row, not a null goods code, marks a result
                // without detail lines.
                if (tmpdsReport.Tables[0].Rows[0]["商品名称"] != DBNull.Value)
                {
                    for (int i = 0; i < tmpdsReport.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = ds.Tables[0].NewRow();
                        // The typed table's column list drives the copy. Adding a column to
                        // DataSetPAL therefore requires the loader to return a column with the
                        // same name.
                        for (int j = 0; j < ds.Tables[0].Columns.Count; j++)
                        {
                            dr[ds.Tables[0].Columns[j].ColumnName] = tmpdsReport.Tables[0].Rows[i][ds.Tables[0].Columns[j].ColumnName];
                        }
                        ds.Tables[0].Rows.Add(dr);
                    }
                }
                localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", ds.Tables[0]));
            }
            else
            {
                ReportParameter[] pp1 = new ReportParameter[10];
                pp1[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The fallback bill date uses the default date-time format including the time,
                // while the print date uses yyyy-MM-dd.
                pp1[1] = new ReportParameter("开单日期", DateTime.Now.ToString());
                pp1[2] = new ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));
                pp1[3] = new ReportParameter("仓库", "");
                pp1[4] = new ReportParameter("说明", "");
                pp1[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                pp1[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                ClassUserInfo tmpClassUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                pp1[7] = new ReportParameter("制单人", tmpClassUser.StaffName);
                pp1[8] = new ReportParameter("经手人", "");
                pp1[9] = new ReportParameter("单号", paraValue);
                localReport.SetParameters(pp1);

                DataSetPAL ds = new DataSetPAL();
                localReport.DataSources.Add(new ReportDataSource("DataSetPAL_商品盈亏单详细信息", ds.Tables[0]));
                // The user sees the error code and the loader's message after the report has been
                // given its blank header and empty detail table.
                MessageBox.Show(this, "错误代码：0712221418，加载商品盈亏单详细信息失败。\n" + tmpErrMsg, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion
    }
}
