/*
 * Fills a LocalReport for one drilled-into document: each method passes the server address, the
 * user info string and paraValue to a ClassReport loader, builds an array of ReportParameter,
 * calls SetParameters, and then adds a typed DataTable as a named ReportDataSource. drillToSPJCD
 * and drillToSPHRD follow the same steps. When their load fails, they still set placeholder
 * parameters and an empty table before showing an error message. Both methods reload the shared
 * FormMain.Bargainer and FormMain.MemberBaseInfo lists to look up the counterparty's phone and
 * address. drillToJHD instead shows a wait window, builds a settlement status line from 总金额 and
 * 付款金额, and on any failure only shows a message with no parameters or data set.
 */
using System;
using System.Windows.Forms;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Report;
using ClassLibraryOperation.MerchandiseInfo;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryOperation.BusinessFlow;
using ClassLibraryMerchandiseInfo;


namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        /// <summary>
        /// 钻取借出单
        /// </summary>
        private void drillToSPJCD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            // strErrorinfo is passed by ref to the loader and to both list loads. The success
            // branch also requires it to be empty, so a loader that returns true but writes error
            // text still takes the fallback block at the end.
            string strErrorinfo = "";
            DataSet dsSPJCD = new DataSet();
            bool isSuccess = false;
            // Chooses which list the 债务人 lookup searches and how the phone parameter is built. It
            // becomes true only when the name looks like a member number.
            bool isMemberBaseInfo = false;

            //获取明细数据====================================================
            if (ClassReport.LoadSPJCDByID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref dsSPJCD, ref strErrorinfo)
                && strErrorinfo == "")
            {
                // Set before any parameter is built, so the fallback block below runs only when
                // the load returned false or wrote error text.
                isSuccess = true;
                //begin 参数部分
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[15];
                // Every path through the branches below assigns each index 0–14, so the same 15
                // parameter names always reach SetParameters.
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // Header values come only from row 0 of table 0, while the copy loop near the end
                // takes every row as detail.
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dsSPJCD.Tables[0].Rows[0]["借出日期"].ToString());   //开单日期
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                // The raw 债务人 value is printed as the name even when it is a member number. Both
                // lists are reloaded on every drill, and because of && MemberBaseInfo.Load runs
                // only after Bargainer.Load has succeeded.
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", dsSPJCD.Tables[0].Rows[0]["债务人"].ToString());
                //往来单位电话、往来单位地址
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrorinfo)
                    && FormMain.MemberBaseInfo.Load(ref strErrorinfo))
                {
                    // One of the two Select calls below always runs, so dr is never null when its
                    // Length is read.
                    DataRow[] dr = null;
                    // A 债务人 of eight or more characters that ClassData.IsValidNumber accepts is
                    // looked up in MemberBaseInfo. For example, "12345678" goes there if accepted,
                    // while "1234567" (seven characters) or any non-numeric name goes to
                    // Bargainer.
                    if (dsSPJCD.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 &&
                        ClassData.IsValidNumber(dsSPJCD.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMemberBaseInfo = true;
                        // Single quotes are doubled so that a name such as A'B becomes A''B inside
                        // the DataTable.Select string literal instead of closing it early.
                        dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dsSPJCD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // Every name that is not member-like is looked up in the Bargainer list
                    // instead.
                    if (!isMemberBaseInfo)
                    {
                        dr = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dsSPJCD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // If several rows share the name, only the first one is used. No match leaves
                    // both contact parameters blank.
                    if (dr.Length > 0)
                    {
                        // Member rows combine two phone columns, while bargainer rows use only
                        // 联系电话.
                        if (isMemberBaseInfo)
                        {
                            // For example, 联系电话 "021-1" and 手机电话 "139" give "021-1 139". A missing
                            // 手机电话 leaves a trailing space, and both missing give "".
                            string strTel = "";
                            if (dr[0]["联系电话"] != DBNull.Value)
                            {
                                strTel = strTel + dr[0]["联系电话"].ToString() + " ";
                            }
                            if (dr[0]["手机电话"] != DBNull.Value)
                            {
                                strTel = strTel + dr[0]["手机电话"].ToString();
                            }

                            paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", strTel);
                        }
                        else
                        {
                            if (dr[0]["联系电话"] == DBNull.Value)
                            {
                                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", dr[0]["联系电话"].ToString());
                            }
                        }

                        // The address comes from 邮政地址 in whichever list matched, so that column is
                        // read from both lists.
                        if (dr[0]["邮政地址"] == DBNull.Value)
                        {
                            paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", dr[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        // No row with that name was found: both contact fields are blank.
                        paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                        paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    // One of the list loads failed, so the contact fields are blank. Any text it
                    // wrote into strErrorinfo produces no message, because isSuccess is already
                    // true.
                    paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                    paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                }


                // DBNull turns into "" through ToString. Any string that IsValidNumber rejects
                // gives empty words and the fixed figure "0.00".
                string tempMoney = dsSPJCD.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(tempMoney))
                {
                    // The words and the formatted figure are both derived from the same 总金额
                    // string.
                    paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(tempMoney));
                    paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassData.MoneyFormat(tempMoney));
                }
                else
                {
                    paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
                }


                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dsSPJCD.Tables[0].Rows[0]["备注"].ToString());
                // Phone and address here are the company's own values from SystemParameter,
                // separate from the counterparty fields above.
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //制单人
                ClassUserInfo cui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // 制单人 is the logged-in user, parsed from UserInfoString rather than read from the
                // bill.
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cui.StaffName);
                //经手人
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dsSPJCD.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);

                // Set blank for this bill. drillToJHD fills the same parameter name with the
                // business type in parentheses.
                paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");

                //end 参数部分

                //填充商品借出明细数据
                localReport.SetParameters(paras);

                // Rows are copied into the typed DataSetSPJCD by column name. Only the typed
                // table's columns are copied, and each of them is looked up in the loaded table.
                DataSetSPJCD dsDataSetSPJCD = new DataSetSPJCD(); 
                // A DBNull 商品内码 on row 0 is taken to mean no items, leaving the typed table empty.
                // Only row 0 is checked.
                if (dsSPJCD.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < dsSPJCD.Tables[0].Rows.Count; i++)
                    {
                        DataRow drAdd = dsDataSetSPJCD.Tables[0].NewRow();
                        for (int j = 0; j < dsDataSetSPJCD.Tables[0].Columns.Count; j++)
                        {
                            // Copies one column value as is, including DBNull, so the types follow
                            // whatever the loader returned.
                            drAdd[dsDataSetSPJCD.Tables[0].Columns[j].ColumnName] = dsSPJCD.Tables[0].Rows[i][dsDataSetSPJCD.Tables[0].Columns[j].ColumnName];
                        }
                        // The finished row is added only after all its columns are set.
                        dsDataSetSPJCD.Tables[0].Rows.Add(drAdd);
                    }
                }
                
                
                //datasetSPJCD
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsDataSetSPJCD.Tables[0]));
            }

            // Runs when the load returned false or wrote error text. The report still gets all 15
            // parameters and an empty typed table before the message appears. The 备注 parameter is
            // guarded because a failed load can leave no table or no row.
            if (!isSuccess)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[15];
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The fallback 开单日期 is the current date and time in full ToString form, unlike the
                // short date used for 打印日期.
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", DateTime.Now.ToString());   //开单日期
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位名称
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", "");
                //往来单位电话
                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                //往来单位地址
                paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                //金额大写
                paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                //金额
                paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
                //备注
                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注",
                    (dsSPJCD.Tables.Count > 0 && dsSPJCD.Tables[0].Rows.Count > 0) ? dsSPJCD.Tables[0].Rows[0]["备注"].ToString() : "");
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //制单人
                ClassUserInfo cui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // The user is parsed again here, because the cui in the success branch is scoped
                // to that block.
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cui.StaffName);
                //经手人
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                //单号
                paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);

                paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");


                //填充商品借出明细数据
                localReport.SetParameters(paras);
                // A new DataSetSPJCD gives the report the expected schema with no rows.
                DataSetSPJCD dsDataSetSPJCD = new DataSetSPJCD();
                //datasetSPJCD
                localReport.DataSources.Add(new ReportDataSource("DataSetSPJCD_商品借出单详细信息", dsDataSetSPJCD.Tables[0]));
            
                // The message appends whatever text the loader wrote into strErrorinfo after the
                // fixed code line.
                MessageBox.Show(this, "错误代码：0712121603，加载详细信息失败。\n" + strErrorinfo, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            //end 获取明细数据=================================================


        }

        /// <summary>
        /// 钻取还入单
        /// </summary>
        private void drillToSPHRD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            // Follows drillToSPJCD step by step, with LoadSPHRDByID, the 还入日期 column,
            // DataSetSPHRD, its own data source name and a different error code. Keeping the two
            // bodies parallel keeps both reports' parameter sets identical.
            string strErrorinfo = "";
            DataSet dsSPHRD = new DataSet();
            bool isSuccess = false;
            bool isMemberBaseInfo = false;

            //获取明细数据========================================================
            if (ClassReport.LoadSPHRDByID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref dsSPHRD, ref strErrorinfo)
                && strErrorinfo == "")
            {
                // Marks success before building parameters, so only a failed or error-reporting
                // load reaches the fallback block.
                isSuccess = true;
                //begin 参数部分
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[15];
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // 开单日期 comes from 还入日期 on row 0. The other header fields also read row 0 only.
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dsSPHRD.Tables[0].Rows[0]["还入日期"].ToString());
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", dsSPHRD.Tables[0].Rows[0]["债务人"].ToString());

                //往来单位电话、往来单位地址
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrorinfo)
                    && FormMain.MemberBaseInfo.Load(ref strErrorinfo))
                {
                    DataRow[] dr = null;
                    // Same member-number test as for loan bills: eight or more characters that
                    // IsValidNumber accepts.
                    if (dsSPHRD.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 &&
                        ClassData.IsValidNumber(dsSPHRD.Tables[0].Rows[0]["债务人"].ToString()))
                    {
                        isMemberBaseInfo = true;
                        // Quotes are doubled so the name stays inside the Select filter's string
                        // literal.
                        dr = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dsSPHRD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }
                    // Names that are not member-like are searched in the Bargainer list, so dr is
                    // always assigned.
                    if (!isMemberBaseInfo)
                    {
                        dr = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dsSPHRD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                    }

                    // Only the first matching row is used; no match blanks phone and address.
                    if (dr.Length > 0)
                    {
                        if (isMemberBaseInfo)
                        {
                            // Joins 联系电话 and 手机电话 with a space, as in drillToSPJCD. Missing parts
                            // are skipped.
                            string strTel = "";
                            if (dr[0]["联系电话"] != DBNull.Value)
                            {
                                strTel = strTel + dr[0]["联系电话"].ToString() + " ";
                            }
                            if (dr[0]["手机电话"] != DBNull.Value)
                            {
                                strTel = strTel + dr[0]["手机电话"].ToString();
                            }

                            paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", strTel);
                        }
                        else
                        {
                            // Bargainer rows supply only 联系电话; DBNull becomes "".
                            if (dr[0]["联系电话"] == DBNull.Value)
                            {
                                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                            }
                            else
                            {
                                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", dr[0]["联系电话"].ToString());
                            }
                        }

                        // 邮政地址 is read from whichever list matched.
                        if (dr[0]["邮政地址"] == DBNull.Value)
                        {
                            paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                        }
                        else
                        {
                            paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", dr[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                        paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                    }
                }
                else
                {
                    // A failed list load blanks the contact fields without showing a message.
                    paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                    paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                }

                // Values that IsValidNumber rejects fall back to empty words and "0.00".
                string tempMoney = dsSPHRD.Tables[0].Rows[0]["总金额"].ToString();
                if (ClassData.IsValidNumber(tempMoney))
                {
                    paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(tempMoney));
                    paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", ClassData.MoneyFormat(tempMoney));
                }
                else
                {
                    paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                    paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
                }

                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dsSPHRD.Tables[0].Rows[0]["备注"].ToString());
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //制单人
                ClassUserInfo cui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // 制单人 is the current user, not a column of the bill.
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cui.StaffName);
                //经手人
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", dsSPHRD.Tables[0].Rows[0]["经手人"].ToString());
                //单号
                paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);

                // 单类型 is always blank for this report.
                paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");

                //end 参数部分

                //填充商品还入明细数据
                localReport.SetParameters(paras);

                // Detail rows are copied into DataSetSPHRD by the typed table's column names.
                DataSetSPHRD dsDataSetSPHRD = new DataSetSPHRD();  
                // A DBNull 商品内码 on row 0 leaves the detail table empty.
                if (dsSPHRD.Tables[0].Rows[0]["商品内码"] != DBNull.Value)
                {
                    for (int i = 0; i < dsSPHRD.Tables[0].Rows.Count; i++)
                    {
                        DataRow drAdd = dsDataSetSPHRD.Tables[0].NewRow();
                        for (int j = 0; j < dsDataSetSPHRD.Tables[0].Columns.Count; j++)
                        {
                            // Each column of the typed table is read from the loaded row by the
                            // same name.
                            drAdd[dsDataSetSPHRD.Tables[0].Columns[j].ColumnName] = dsSPHRD.Tables[0].Rows[i][dsDataSetSPHRD.Tables[0].Columns[j].ColumnName];
                        }
                        dsDataSetSPHRD.Tables[0].Rows.Add(drAdd);
                    }
                }
                
                //datasetSPHRD
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsDataSetSPHRD.Tables[0]));
            }

            // Fallback: placeholder parameters, an empty typed table, then the error message.
            if (!isSuccess)
            {
                Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[15];
                paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The current date and time stand in for 开单日期 when nothing was loaded.
                paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", DateTime.Now.ToString());   //开单日期
                paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToShortDateString());
                //往来单位名称
                paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位名称", "");
                //往来单位电话
                paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位电话", "");
                //往来单位地址
                paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("往来单位地址", "");
                //金额大写
                paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                //金额
                paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0.00");
                //备注
                paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("备注",
                    (dsSPHRD.Tables.Count > 0 && dsSPHRD.Tables[0].Rows.Count > 0) ? dsSPHRD.Tables[0].Rows[0]["备注"].ToString() : "");
                paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //制单人
                ClassUserInfo cui = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", cui.StaffName);
                //经手人
                paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                //单号
                paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);

                paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");

                //填充商品还入明细数据
                localReport.SetParameters(paras);
                // A new DataSetSPHRD supplies an empty table with the right schema.
                DataSetSPHRD dsDataSetSPHRD = new DataSetSPHRD();
                //datasetSPHRD
                localReport.DataSources.Add(new ReportDataSource("DataSetSPHRD_商品还入单详细信息", dsDataSetSPHRD.Tables[0]));
            
                // The loader's error text is appended after the fixed code line.
                MessageBox.Show(this, "错误代码：0712121604，加载详细信息失败。\n" + strErrorinfo, "提示",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            //end 获取明细数据========================================================

        }

        /// <summary>
        /// 钻取进货单
        /// </summary>
        private void drillToJHD(Microsoft.Reporting.WinForms.LocalReport localReport, string paraValue)
        {
            // Filled by ref from LoadJHDInfoBYID and Bargainer.Load, and shown in the supplier
            // message when the list load fails.
            string strErrorinfo = "";   //错误信息
            DataSet dsJHDInfo = new DataSet();
            
            // The wait window is shown before the load. Every exit path below calls Hide exactly
            // once, and does so before its MessageBox.
            ClassWaitMessage classWaitMessage = new ClassWaitMessage("正在加载数据，请稍候........");
            classWaitMessage.Show();

            //获取明细的数据源
            if (ClassReport.LoadJHDInfoBYID(FormMain.SystemParameter.ServerAddress,
                FormMain.SystemParameter.UserInfoString, paraValue, ref dsJHDInfo, ref strErrorinfo))
            {
                // Each failed check (loader false, no table, no row) shows its own error code.
                if (dsJHDInfo.Tables.Count > 0)
                {
                    if (dsJHDInfo.Tables[0].Rows.Count > 0)
                    {
                        //参数
                        Microsoft.Reporting.WinForms.ReportParameter[] paras = new Microsoft.Reporting.WinForms.ReportParameter[19];
                        // This report takes 19 parameters, with different names from the loan
                        // reports' 15.
                        paras[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        //类型
                        string cmdtype = dsJHDInfo.Tables[0].Rows[0]["业务类型"].ToString();
                        // 业务类型 "进货" gives a blank 单类型; any other value X is shown as "(X)".
                        if (cmdtype.Equals("进货"))
                        {
                            cmdtype = "";
                        }
                        else
                        {
                            cmdtype = "(" + cmdtype + ")";
                        }
                        paras[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", cmdtype);
                        paras[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", dsJHDInfo.Tables[0].Rows[0]["进货日期"].ToString());
                        paras[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户", dsJHDInfo.Tables[0].Rows[0]["货款支出账户"].ToString());
                        // 打印日期 is fixed to the yyyy-MM-dd format here, unlike the
                        // culture-dependent ToShortDateString used in the loan methods.
                        paras[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", DateTime.Now.ToString("yyyy-MM-dd"));

                        // A name of eight or more characters that IsValidNumber accepts gets " "
                        // plus 姓名 appended. For example, "12345678" becomes "12345678 " followed
                        // by the 姓名 value.
                        string strGHSName = dsJHDInfo.Tables[0].Rows[0]["供货商"].ToString();
                        if (ClassData.IsValidNumber(strGHSName) && strGHSName.Length >= 8)
                        {
                            strGHSName = strGHSName + " " + dsJHDInfo.Tables[0].Rows[0]["姓名"].ToString();
                        }
                        paras[5] = new Microsoft.Reporting.WinForms.ReportParameter("供货商名称", strGHSName);

                        // Loads the bargainer list with "%" for all four arguments, unlike the
                        // loan methods. The wait window is hidden on both outcomes.
                        if (FormMain.Bargainer.Load("%", "%", "%", "%", ref strErrorinfo))
                        {
                            classWaitMessage.Hide();
                        }
                        else
                        {
                            classWaitMessage.Hide();
                            // The code line is appended after any text the load already wrote into
                            // strErrorinfo.
                            strErrorinfo = strErrorinfo + "错误代码：07071002，获取供货商电话、地址信息失败！\n";
                            MessageBox.Show(this, strErrorinfo, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // The lookup uses strGHSName after any 姓名 suffix, and only the Bargainer
                        // list is searched. It runs even when the load above reported a failure.
                        DataRow[] drArray = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + strGHSName.Replace("'", "''") + "'");
                        if (drArray.Length > 0)
                        {
                            // DBNull gives ""; otherwise the value is cast straight to string.
                            if (drArray[0]["联系电话"] == DBNull.Value)
                            {
                                paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            }
                            else
                            {
                                paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", (string)drArray[0]["联系电话"]);
                            }

                            // 邮政地址 is handled the same way as the phone.
                            if (drArray[0]["邮政地址"] == DBNull.Value)
                            {
                                paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                            }
                            else
                            {
                                paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", (string)drArray[0]["邮政地址"]);
                            }
                        }
                        else
                        {
                            // No supplier row with that name was found: both fields are blank.
                            paras[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            paras[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                        }


                        //金额
                        if (ClassData.IsValidNumber(dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString()))
                        {
                            paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString()));
                            paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString());
                        }
                        else
                        {
                            paras[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                            paras[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }

                        //=================结算状态================================
                        string strValue = "";    //要返回的

                        // Absolute, formatted amounts. "" means DBNull and is parsed as 0 below.
                        string strMoney = "";
                        string strPayMoney = "";

                        if (dsJHDInfo.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                        {
                            // Strips a leading "-", so "-150.5" becomes "150.5".
                            if (dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                strMoney = dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                            }
                            else
                            {
                                strMoney = dsJHDInfo.Tables[0].Rows[0]["总金额"].ToString();
                            }

                            // The formatted string is later passed to decimal.Parse, so its format
                            // has to be parseable.
                            strMoney = Money.getMoneyFormatString(strMoney);
                        }


                        if (dsJHDInfo.Tables[0].Rows[0]["付款金额"] != DBNull.Value)
                        {
                            // 付款金额 is made absolute in the same way as 总金额.
                            if (dsJHDInfo.Tables[0].Rows[0]["付款金额"].ToString().Substring(0, 1).Equals("-"))
                            {
                                strPayMoney = dsJHDInfo.Tables[0].Rows[0]["付款金额"].ToString().Substring(1, dsJHDInfo.Tables[0].Rows[0]["付款金额"].ToString().Length - 1);
                            }
                            else
                            {
                                strPayMoney = dsJHDInfo.Tables[0].Rows[0]["付款金额"].ToString();
                            }

                            strPayMoney = Money.getMoneyFormatString(strPayMoney);
                        }

                        // Outstanding amount = |总金额| − |付款金额|. For example, 总金额 -200 and 付款金额 -150
                        // give 200 − 150 = 50.
                        decimal dec = decimal.Parse(strMoney == "" ? "0" : strMoney) - decimal.Parse(strPayMoney == "" ? "0" : strPayMoney);
                        // Zero means fully settled.
                        if (dec == 0)
                        {
                            strValue = "已结算";
                        }
                        else if (dec > 0)
                        {
                            // 进货 uses paid/unpaid wording; any other business type uses
                            // received/unreceived wording.
                            if (dsJHDInfo.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                strValue = "实付货款: " + strPayMoney + "  未付货款: " + Money.getMoneyFormatString(dec.ToString());
                            }
                            else
                            {
                                strValue = "已收货款: " + strPayMoney + "  未收货款: " + Money.getMoneyFormatString(dec.ToString());
                            }
                        }
                        else
                        {
                            // Negated so that an overpayment prints as positive: 100 − 120 = −20
                            // is shown as 20.
                            dec = dec * -1;
                            if (dsJHDInfo.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                            {
                                strValue = "实付货款: " + strPayMoney + "  多付货款: " + Money.getMoneyFormatString(dec.ToString());
                            }
                            else
                            {
                                strValue = "已收货款: " + strPayMoney + " 多收货款: " + Money.getMoneyFormatString(dec.ToString());
                            }
                        }
                        // The settlement line is built from absolute values, so it reads the same
                        // for negative bills.
                        paras[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", strValue);
                        //end ====================结算状态===============================================            
                        paras[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", dsJHDInfo.Tables[0].Rows[0]["备注"].ToString());
                        paras[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        paras[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        // Parsed once and reused for 制单人 and for the 用户编号 of every detail row.
                        ClassUserInfo clessUser = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        paras[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", clessUser.StaffName);
                        // The stored "未知经手人" placeholder prints as blank. Trim is used only for
                        // the comparison.
                        if (dsJHDInfo.Tables[0].Rows[0]["经手人"].ToString().Trim().Equals("未知经手人"))
                        {
                            paras[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                        }
                        else
                        {
                            paras[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)dsJHDInfo.Tables[0].Rows[0]["经手人"]);
                        }
                        // 单号类型 is the raw 业务类型, unlike 单类型, which is blank or parenthesized.
                        paras[16] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)dsJHDInfo.Tables[0].Rows[0]["业务类型"]);
                        paras[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号", paraValue);
                        // 账户类型 follows the same 进货 test as the settlement wording.
                        if (dsJHDInfo.Tables[0].Rows[0]["业务类型"].ToString().Equals("进货"))
                        {
                            paras[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        }
                        else
                        {
                            paras[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                        }
                        // Parameters are set before the data source is added, the same order as in
                        // the loan methods.
                        localReport.SetParameters(paras);

                        // Columns are mapped one by one rather than by name loop.
                        DataSetJHD dsJHDInfoTemp = new DataSetJHD();
                        for (int i = 0; i < dsJHDInfo.Tables[0].Rows.Count; i++)
                        {
                            DataRow drInsert = dsJHDInfoTemp.Tables[0].NewRow();
                            // 用户编号 and 进货单编号 come from the current user and paraValue, not from
                            // the loaded rows.
                            drInsert["用户编号"] = clessUser.UserID;
                            drInsert["进货单编号"] = paraValue;

                            // A DBNull 单内序号 is stored as 0.
                            if (dsJHDInfo.Tables[0].Rows[i]["单内序号"] != DBNull.Value)
                            {
                                drInsert["单内序号"] = dsJHDInfo.Tables[0].Rows[i]["单内序号"];
                            }
                            else
                            {
                                drInsert["单内序号"] = 0;
                            }
                            
                            // These columns are copied as is, including DBNull.
                            drInsert["商品名称"] = dsJHDInfo.Tables[0].Rows[i]["商品名称"];
                            drInsert["计量单位"] = dsJHDInfo.Tables[0].Rows[i]["计量单位"];
                            drInsert["进货单价"] = dsJHDInfo.Tables[0].Rows[i]["进货单价"];
                            drInsert["进货数量"] = dsJHDInfo.Tables[0].Rows[i]["进货数量"];
                            drInsert["金额"] = dsJHDInfo.Tables[0].Rows[i]["金额"];
                            drInsert["仓库"] = dsJHDInfo.Tables[0].Rows[i]["仓库"];
                            drInsert["备注"] = dsJHDInfo.Tables[0].Rows[i]["备注"];
                            dsJHDInfoTemp.Tables[0].Rows.Add(drInsert);
                        }
                        //填充进货单数据
                        localReport.DataSources.Add(new ReportDataSource("DataSetJHD_进货单详细信息", dsJHDInfoTemp.Tables[0]));

                    }
                    else
                    {
                        // The table is present but has no rows. The wait window is hidden before
                        // the message.
                        classWaitMessage.Hide();

                        MessageBox.Show(this, "错误代码：0707061626。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    // The loader returned no table at all.
                    classWaitMessage.Hide();
                    MessageBox.Show(this, "错误代码：0707061625。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                // The loader returned false. No parameters or data source are set on any of these
                // failure paths.
                classWaitMessage.Hide();
                MessageBox.Show(this, "错误代码：0707061624。加载进货单明细失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }
}
