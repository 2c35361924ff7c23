/*
 * Fills a Report Viewer LocalReport with parameters and a data table for one document, identified
 * by paraValue, in four drill-down methods that all follow the same steps. Each calls a
 * ClassReport loader with the server address and user info string from FormMain.SystemParameter. A
 * call counts as loaded only when it returns true and leaves the error string empty. The header
 * parameters then come from row 0 of the first table plus company settings, and a typed table is
 * registered as the report's data source. Otherwise the same parameter names get placeholder
 * values, an empty table is registered, and a message box shows the loader's error text. The two
 * borrow and return methods also reload FormMain.Bargainer and FormMain.MemberBaseInfo to look up
 * the counterparty's phone and address.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        #region 显示报表详细信息的函数及其辅助函数

        //转账单
        private void drillToZZD(LocalReport localReport, string paraValue)
        {
            // Passed by ref to the loader; after a true return, an empty value here is what marks
            // the record as loaded.
            string strErrCode = "";
            System.Data.DataSet dstZZD = new System.Data.DataSet();
            // Raised only on a successful load; while it stays false, the block further down fills
            // the report with placeholders instead.
            bool bExist = false;
            // The loader receives the server address, the current user info string and the
            // document id, and fills dstZZD; every record field below is read from row 0 of its
            // first table.
            if (ClassLibraryOperation.Report.ClassReport.LoadZZDBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dstZZD, ref strErrCode))
            {
                if (strErrCode == "")
                {
                    bExist = true;
                    // Fourteen slots, indices 0 to 13; each one is filled below before the whole
                    // array goes to SetParameters in a single call.
                    ReportParameter[] para = new ReportParameter[14];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("单号", dstZZD.Tables[0].Rows[0]["转账单编号"].ToString());
                    para[2] = new ReportParameter("开单日期", dstZZD.Tables[0].Rows[0]["转账日期"].ToString());
                    // The print date is always today's date in short form, never a stored value.
                    para[3] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    para[4] = new ReportParameter("转出账户", dstZZD.Tables[0].Rows[0]["转出账户"].ToString());
                    para[5] = new ReportParameter("转入账户", dstZZD.Tables[0].Rows[0]["转入账户"].ToString());
                    // The amount column is read as text and turned into words by GetCnString; the
                    // next line passes the same text to "金额" unformatted, where the borrow and
                    // return methods use MoneyFormat.
                    para[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dstZZD.Tables[0].Rows[0]["转账金额"].ToString()));
                    para[7] = new ReportParameter("金额", dstZZD.Tables[0].Rows[0]["转账金额"].ToString());
                    para[8] = new ReportParameter("摘要", dstZZD.Tables[0].Rows[0]["摘要"].ToString());
                    para[9] = new ReportParameter("备注", dstZZD.Tables[0].Rows[0]["备注"].ToString());
                    para[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    // The preparer is the logged-in staff member, parsed from the user info
                    // string, while the handler on "经手人" comes from the record itself.
                    ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[12] = new ReportParameter("制单人", temp.StaffName);
                    para[13] = new ReportParameter("经手人", dstZZD.Tables[0].Rows[0]["经手人"].ToString());


                    // Each ReportParameter name must match a parameter declared in the report
                    // definition, or LocalReport rejects the call.
                    localReport.SetParameters(para);

                    // A new typed dataset is created and its first table, still empty, is
                    // registered under "DataSetTXFKD_付款单信息"; no rows of dstZZD are copied into it.
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD the_Report_DataSetTXFKD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetTXFKD_付款单信息", the_Report_DataSetTXFKD.Tables[0]));
                }
                // This placeholder path is nested inside the loader's true branch, so here it runs
                // when the loader returned true but reported an error text.
                if (!bExist)
                {
                    ReportParameter[] para = new ReportParameter[14];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("单号", "");
                    // With no record, the issue date falls back to the current date and time in
                    // full ToString form, while the print date keeps the short form.
                    para[2] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                    para[3] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    para[4] = new ReportParameter("转出账户", "");
                    para[5] = new ReportParameter("转入账户", "");
                    // The words field is still produced by the converter, from the text "0", and
                    // "金额" gets the literal "0".
                    para[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString("0"));
                    para[7] = new ReportParameter("金额", "0");
                    para[8] = new ReportParameter("摘要", "");
                    para[9] = new ReportParameter("备注", "");
                    para[10] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[11] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[12] = new ReportParameter("制单人", temp.StaffName);
                    para[13] = new ReportParameter("经手人", "");


                    localReport.SetParameters(para);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD the_Report_DataSetTXFKD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetTXFKD();
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetTXFKD_付款单信息", the_Report_DataSetTXFKD.Tables[0]));

                    // All parameters and the data source are already in place before this modal
                    // box blocks; the loader's error text is appended after the fixed message.
                    MessageBox.Show(this, "错误代码：0712141925，加载详细信息失败。\n" + strErrCode, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        //变幻单
        private void drillToBHD(LocalReport localReport, string paraValue)
        {
            string strErrCode = "";
            System.Data.DataSet dstBHD = new System.Data.DataSet();
            bool bExist = false;
            // Same load contract as drillToZZD, using LoadBHDByID and dstBHD.
            if (ClassLibraryOperation.Report.ClassReport.LoadBHDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dstBHD, ref strErrCode))
            {
                if (strErrCode == "")
                {
                    bExist = true;
                    // Ten parameters on this path; the last, "单类型", is always an empty string.
                    ReportParameter[] para = new ReportParameter[10];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // Header fields are taken from row 0, while the loop below walks every row of
                    // the same table for item lines.
                    para[1] = new ReportParameter("单号", dstBHD.Tables[0].Rows[0]["变幻单编号"].ToString());
                    para[2] = new ReportParameter("仓库", dstBHD.Tables[0].Rows[0]["仓库"].ToString());
                    para[3] = new ReportParameter("开单日期", dstBHD.Tables[0].Rows[0]["变幻日期"].ToString());
                    para[4] = new ReportParameter("备注", dstBHD.Tables[0].Rows[0]["备注"].ToString());
                    para[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[7] = new ReportParameter("制单人", temp.StaffName);
                    para[8] = new ReportParameter("经手人", dstBHD.Tables[0].Rows[0]["经手人"].ToString());
                    para[9] = new ReportParameter("单类型", "");
                    localReport.SetParameters(para);


                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD the_Report_DataSetBHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD();
                    // Each source row whose "商品内码" is not DBNull becomes one report row. For
                    // example, three rows with one DBNull there yield two item lines.
                    for (int i = 0; i < dstBHD.Tables[0].Rows.Count; i++)
                    {
                        if (dstBHD.Tables[0].Rows[i]["商品内码"] != System.DBNull.Value)
                        {
                            DataRow dr = the_Report_DataSetBHD.Tables[0].NewRow();
                            // The copy is driven by the typed table's columns and matches them by
                            // name. Every column of DataSetBHD's first table must therefore exist
                            // in dstBHD, or the DataRow indexer throws.
                            for (int j = 0; j < the_Report_DataSetBHD.Tables[0].Columns.Count; j++)
                            {
                                dr[the_Report_DataSetBHD.Tables[0].Columns[j].ColumnName] = dstBHD.Tables[0].Rows[i][the_Report_DataSetBHD.Tables[0].Columns[j].ColumnName];
                            }

                            // NewRow only creates a detached row with the table's schema; Rows.Add
                            // attaches it so the data source contains it.
                            the_Report_DataSetBHD.Tables[0].Rows.Add(dr);
                        }
                    }
                    // The report definition looks up this data source by name.
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetBHD_商品变幻单详细信息", the_Report_DataSetBHD.Tables[0]));
                }
            }
            // This check sits outside the load-success block, so it runs both when the loader
            // returns false and when it returns an error text.
            if (!bExist)
            {
                // Nine parameters here, without "单类型". "单号" keeps the requested id instead of an
                // empty string.
                ReportParameter[] para = new ReportParameter[9];
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                para[1] = new ReportParameter("单号", paraValue);
                para[2] = new ReportParameter("仓库", "");
                para[3] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                para[4] = new ReportParameter("备注", "");
                para[5] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                para[6] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[7] = new ReportParameter("制单人", temp.StaffName);
                para[8] = new ReportParameter("经手人", "");
                localReport.SetParameters(para);

                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD the_Report_DataSetBHD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetBHD();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetBHD_商品变幻单详细信息", the_Report_DataSetBHD.Tables[0]));

                // The loader's error text, empty if it returned false without setting one, follows
                // the fixed message.
                MessageBox.Show(this, "错误代码：0712121600，加载详细信息失败。\n" + strErrCode, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //商品借入单
        private void drillToSPJRD(LocalReport localReport, string paraValue)
        {
            // Also reused as the ref error argument of the two list loads below; that cannot reach
            // the message box, because bExist is already true by then.
            string strErrCode = "";
            System.Data.DataSet dstSPJRD = new System.Data.DataSet();
            bool bExist = false;
            // Set when the debtor value looks like a member card number. It decides which list is
            // searched and how the phone text is built.
            bool bHaveGetErpManagersInfo = false;

            // Same load contract as the other methods, using LoadSPJRDByID and dstSPJRD.
            if (ClassLibraryOperation.Report.ClassReport.LoadSPJRDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dstSPJRD, ref strErrCode))
            {
                if (strErrCode == "")
                {
                    bExist = true;
                    // Fifteen parameters; slots 4 and 5 are filled by whichever lookup branch runs
                    // below.
                    ReportParameter[] para = new ReportParameter[15];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("开单日期", dstSPJRD.Tables[0].Rows[0]["借入日期"].ToString());
                    para[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    // The "债务人" value is both the printed counterparty name and the key for the
                    // phone and address lookup.
                    para[3] = new ReportParameter("往来单位名称", dstSPJRD.Tables[0].Rows[0]["债务人"].ToString());
                    // Both lists are reloaded on every call with fixed filter arguments. Because
                    // of &&, the member list only loads if the bargainer list loaded. If either
                    // fails, phone and address stay blank.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrCode) && FormMain.MemberBaseInfo.Load(ref strErrCode))
                    {
                        DataRow[] findrows = null;
                        //优先查找未登记的会员
                        if (dstSPJRD.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dstSPJRD.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            //说明该单客户名称记录的是会员卡号
                            bHaveGetErpManagersInfo = true;
                            // A debtor of eight or more characters that IsValidNumber accepts,
                            // such as "12345678", is searched in the member list; "1234567" or a
                            // plain name goes to the bargainer list. Doubling single quotes keeps
                            // the value a single literal inside the Select filter.
                            findrows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dstSPJRD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");

                        }
                        // One of the two branches always assigns findrows, so the Length check
                        // below never meets null.
                        if (!bHaveGetErpManagersInfo)
                        {
                            findrows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dstSPJRD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                        }
                        // Only the first match is used when the name appears more than once.
                        if (findrows.Length > 0)
                        {
                            if (bHaveGetErpManagersInfo)
                            {
                                // For members, landline and mobile are joined with a space after
                                // the landline. Landline A and mobile B give "A B", landline alone
                                // gives "A " with a trailing space, and mobile alone gives "B".
                                string strInfo = "";
                                if (findrows[0]["联系电话"] != System.DBNull.Value)
                                {
                                    strInfo = strInfo + findrows[0]["联系电话"].ToString() + " ";
                                }
                                if (findrows[0]["手机电话"] != System.DBNull.Value)
                                {
                                    strInfo = strInfo + findrows[0]["手机电话"].ToString();
                                }
                                para[4] = new ReportParameter("往来单位电话", strInfo);
                            }
                            else
                            {
                                // For bargainers only "联系电话" is used, and DBNull becomes an empty
                                // string.
                                if (findrows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    para[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    para[4] = new ReportParameter("往来单位电话", findrows[0]["联系电话"].ToString());
                                }
                            }

                            // Both lists are read through the same "邮政地址" column, so the member
                            // and bargainer tables must both have it.
                            if (findrows[0]["邮政地址"] == System.DBNull.Value)
                            {
                                para[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                para[5] = new ReportParameter("往来单位地址", findrows[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            // No matching row leaves phone and address blank.
                            para[4] = new ReportParameter("往来单位电话", "");
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                    // "总金额" is read as text. IsValidNumber guards both conversions; when it fails,
                    // words are blank and the amount shows "0.00".
                    string strMoney = dstSPJRD.Tables[0].Rows[0]["总金额"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(strMoney))
                    {
                        para[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(strMoney));
                        para[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(strMoney));
                    }
                    else
                    {
                        para[6] = new ReportParameter("金额大写", "");
                        para[7] = new ReportParameter("金额", "0.00");
                    }
                    para[8] = new ReportParameter("备注", dstSPJRD.Tables[0].Rows[0]["备注"].ToString());
                    para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[11] = new ReportParameter("制单人", temp.StaffName);
                    para[12] = new ReportParameter("经手人", dstSPJRD.Tables[0].Rows[0]["经手人"].ToString());
                    // The document number is the requested id itself, not a column of the record.
                    para[13] = new ReportParameter("单号", paraValue);
                    para[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(para);



                    // Items are copied only if row 0 has a non-null "商品内码". When it does, every
                    // row is copied with no per-row check, unlike the filter in drillToBHD.
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD the_Report_DataSetSPJRD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD();
                    if (dstSPJRD.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < dstSPJRD.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = the_Report_DataSetSPJRD.Tables[0].NewRow();
                            // Columns are matched by name from the typed table, so DataSetSPJRD's
                            // first table must not have a column absent from dstSPJRD.
                            for (int j = 0; j < the_Report_DataSetSPJRD.Tables[0].Columns.Count; j++)
                            {
                                dr[the_Report_DataSetSPJRD.Tables[0].Columns[j].ColumnName] = dstSPJRD.Tables[0].Rows[i][the_Report_DataSetSPJRD.Tables[0].Columns[j].ColumnName];
                            }

                            the_Report_DataSetSPJRD.Tables[0].Rows.Add(dr);
                        }
                    }
                    // The table is registered empty when row 0 had no item, so the data source
                    // always exists.
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSPJRD_商品借入单详细信息", the_Report_DataSetSPJRD.Tables[0]));
                }
            }
            // Outside the load-success block, so a false return from the loader also lands here.
            if (!bExist)
            {
                ReportParameter[] para = new ReportParameter[15];
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                // The issue date falls back to the current date and time; the requested id stays
                // on "单号" below.
                para[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                para[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                para[3] = new ReportParameter("往来单位名称", "");
                para[4] = new ReportParameter("往来单位电话", "");
                para[5] = new ReportParameter("往来单位地址", "");
                para[6] = new ReportParameter("金额大写", "");
                para[7] = new ReportParameter("金额", "0.00");
                para[8] = new ReportParameter("备注", "");
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", temp.StaffName);
                para[12] = new ReportParameter("经手人", "");
                para[13] = new ReportParameter("单号", paraValue);
                para[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(para);



                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD the_Report_DataSetSPJRD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPJRD();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSPJRD_商品借入单详细信息", the_Report_DataSetSPJRD.Tables[0]));

                // The box appears after parameters and the empty table are set; the loader's error
                // text is appended.
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + strErrCode, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        //商品出还单
        private void drillToSPHCD(LocalReport localReport, string paraValue)
        {
            string strErrCode = "";
            System.Data.DataSet dstSPHCD = new System.Data.DataSet();
            bool bExist = false;
            bool bHaveGetErpManagersInfo = false;

            // Same flow as drillToSPJRD with LoadSPHCDByID. Only the date column "还出日期", the typed
            // dataset and the data source name differ.
            if (ClassLibraryOperation.Report.ClassReport.LoadSPHCDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dstSPHCD, ref strErrCode))
            {
                if (strErrCode == "")
                {
                    bExist = true;
                    ReportParameter[] para = new ReportParameter[15];
                    para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    para[1] = new ReportParameter("开单日期", dstSPHCD.Tables[0].Rows[0]["还出日期"].ToString());
                    para[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    para[3] = new ReportParameter("往来单位名称", dstSPHCD.Tables[0].Rows[0]["债务人"].ToString());
                    // Reloads both lists on each call; a failure in either leaves phone and
                    // address blank, and the reused strErrCode cannot reach the message box.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strErrCode) && FormMain.MemberBaseInfo.Load(ref strErrCode))
                    {
                        DataRow[] findrows = null;
                        // Eight or more characters that IsValidNumber accepts mark the debtor as a
                        // member card number, sending the lookup to the member list.
                        if (dstSPHCD.Tables[0].Rows[0]["债务人"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dstSPHCD.Tables[0].Rows[0]["债务人"].ToString()))
                        {
                            bHaveGetErpManagersInfo = true;
                            findrows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dstSPHCD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");

                        }
                        if (!bHaveGetErpManagersInfo)
                        {
                            // Bargainer lookup by exact name, with single quotes doubled for the
                            // Select filter.
                            findrows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dstSPHCD.Tables[0].Rows[0]["债务人"].ToString().Replace("'", "''") + "'");
                        }
                        if (findrows.Length > 0)
                        {
                            if (bHaveGetErpManagersInfo)
                            {
                                // Member phone text is "landline " plus mobile, with either part
                                // left out when it is DBNull.
                                string strInfo = "";
                                if (findrows[0]["联系电话"] != System.DBNull.Value)
                                {
                                    strInfo = strInfo + findrows[0]["联系电话"].ToString() + " ";
                                }
                                if (findrows[0]["手机电话"] != System.DBNull.Value)
                                {
                                    strInfo = strInfo + findrows[0]["手机电话"].ToString();
                                }
                                para[4] = new ReportParameter("往来单位电话", strInfo);

                            }
                            else
                            {

                                if (findrows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    para[4] = new ReportParameter("往来单位电话", "");
                                }
                                else
                                {
                                    para[4] = new ReportParameter("往来单位电话", findrows[0]["联系电话"].ToString());
                                }
                            }
                            // The address comes from "邮政地址" in whichever list matched.
                            if (findrows[0]["邮政地址"] == System.DBNull.Value)
                            {
                                para[5] = new ReportParameter("往来单位地址", "");
                            }
                            else
                            {
                                para[5] = new ReportParameter("往来单位地址", findrows[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            para[4] = new ReportParameter("往来单位电话", "");
                            para[5] = new ReportParameter("往来单位地址", "");
                        }
                    }
                    else
                    {
                        para[4] = new ReportParameter("往来单位电话", "");
                        para[5] = new ReportParameter("往来单位地址", "");
                    }
                    // An amount IsValidNumber rejects gives blank words and "0.00", the same as
                    // the placeholder path.
                    string strMoney = dstSPHCD.Tables[0].Rows[0]["总金额"].ToString();
                    if (ClassLibraryCommon.ClassData.IsValidNumber(strMoney))
                    {
                        para[6] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(strMoney));
                        para[7] = new ReportParameter("金额", ClassLibraryCommon.ClassData.MoneyFormat(strMoney));
                    }
                    else
                    {
                        para[6] = new ReportParameter("金额大写", "");
                        para[7] = new ReportParameter("金额", "0.00");
                    }
                    para[8] = new ReportParameter("备注", dstSPHCD.Tables[0].Rows[0]["备注"].ToString());
                    para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[11] = new ReportParameter("制单人", temp.StaffName);
                    para[12] = new ReportParameter("经手人", dstSPHCD.Tables[0].Rows[0]["经手人"].ToString());
                    para[13] = new ReportParameter("单号", paraValue);
                    para[14] = new ReportParameter("单类型", "");
                    localReport.SetParameters(para);


                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD the_Report_DataSetSPHCD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD();
                    // Row 0's "商品内码" decides for the whole table: DBNull there copies nothing,
                    // otherwise all rows are copied.
                    if (dstSPHCD.Tables[0].Rows[0]["商品内码"] != System.DBNull.Value)
                    {
                        for (int i = 0; i < dstSPHCD.Tables[0].Rows.Count; i++)
                        {
                            DataRow dr = the_Report_DataSetSPHCD.Tables[0].NewRow();
                            for (int j = 0; j < the_Report_DataSetSPHCD.Tables[0].Columns.Count; j++)
                            {
                                // Copies by name each column the DataSetSPHCD table declares;
                                // extra columns in dstSPHCD are ignored.
                                dr[the_Report_DataSetSPHCD.Tables[0].Columns[j].ColumnName] = dstSPHCD.Tables[0].Rows[i][the_Report_DataSetSPHCD.Tables[0].Columns[j].ColumnName];
                            }

                            the_Report_DataSetSPHCD.Tables[0].Rows.Add(dr);
                        }
                    }
                    localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSPHCD_商品还出单详细信息", the_Report_DataSetSPHCD.Tables[0]));
                }
            }
            // Runs on a false return or an error text from the loader.
            if (!bExist)
            {
                ReportParameter[] para = new ReportParameter[15];
                para[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                para[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                para[2] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                para[3] = new ReportParameter("往来单位名称", "");
                para[4] = new ReportParameter("往来单位电话", "");
                para[5] = new ReportParameter("往来单位地址", "");
                para[6] = new ReportParameter("金额大写", "");
                para[7] = new ReportParameter("金额", "0.00");
                para[8] = new ReportParameter("备注", "");
                para[9] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                para[10] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                ClassLibraryUserInfo.ClassUserInfo temp = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                para[11] = new ReportParameter("制单人", temp.StaffName);
                para[12] = new ReportParameter("经手人", "");
                para[13] = new ReportParameter("单号", paraValue);
                para[14] = new ReportParameter("单类型", "");
                localReport.SetParameters(para);


                // An empty typed table still gives the report its data source.
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD the_Report_DataSetSPHCD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetSPHCD();
                localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetSPHCD_商品还出单详细信息", the_Report_DataSetSPHCD.Tables[0]));

                // The loader's error text follows the fixed message.
                MessageBox.Show(this, "错误代码：0712121602，加载详细信息失败。\n" + strErrCode, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        #endregion

    }
}
