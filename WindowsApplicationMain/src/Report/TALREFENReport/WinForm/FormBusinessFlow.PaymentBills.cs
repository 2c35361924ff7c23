/*
 * Fills a LocalReport with the parameters and data sources for three kinds of payment document,
 * each identified by the number passed in paraValue. Each method asks
 * ClassLibraryOperation.Report.ClassReport for the document's rows and builds a ReportParameter
 * array from the first row, FormMain.SystemParameter and the current user. It looks up the payee's
 * phone and address in the FormMain.Bargainer or FormMain.MemberBaseInfo lists, which it reloads
 * on each call. Parameters are set before the data source is added. When loading fails,
 * placeholder parameters are set and a message box shows an error code.
 */
using System;
using System.Windows.Forms;
using System.Data ;
using ClassLibraryCommon;
using ClassLibraryUserInfo;

using WindowsApplicationMain.Report.TALREFENReport.DS;
using Microsoft.Reporting.WinForms;
using WindowsApplicationMain;


namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
	/// <summary>
	/// FormBusinessFlow 的摘要说明。
	/// </summary>
    public partial class FormBusinessFlow : System.Windows.Forms.Form
	{
        #region 加载和打印应付账款付款单
        /// <summary>
        /// 加载摊销付款单
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToTXFKD(LocalReport localReport, string paraValue)
        {
            // e collects error text from each ref call. index becomes true only when the header
            // row was read, which decides whether the placeholder block runs. flage records
            // whether the payee was looked up in the member table rather than the bargainer table.
            string e = "";
            // refData receives the header row read into the parameters, and MuchData receives the
            // detail rows copied into the report's table.
            System.Data.DataSet refData = new DataSet ();
            System.Data.DataSet MuchData = new DataSet();
            bool index=false;
            bool flage = false;

            // A false return skips the whole header block, so index stays false and the
            // placeholders are used.
            if (ClassLibraryOperation.Report.ClassReport.LoadTXFKDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref refData, ref MuchData, ref e) == true)
            {
                // A true return alone is not enough: text left in e, or a result without a first
                // table or row, also sends control to the placeholder block.
                if (e == "" && refData.Tables.Count > 0 && refData.Tables[0].Rows.Count > 0)
                {
                    #region       
                    // This is set before any parameter is built, so an exception later in the
                    // block would not also run the placeholder block.
                    index = true;

                    //插入报表数据
                    //绑定在报表上显示的参数
                    ReportParameter[] parameters = new ReportParameter[17];
                    // The company name comes from system settings, not from the loaded row, so it
                    // is the same on every document.
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    parameters[1] = new ReportParameter("单号", paraValue);
                    // The first table is known to have at least one row here, because the check
                    // above sends an empty result to the default block.
                    parameters[2] = new ReportParameter("开单日期", refData.Tables[0].Rows[0]["付款日期"].ToString());
                    parameters[3] = new ReportParameter("账户", refData.Tables[0].Rows[0]["支出账户"].ToString());
                    // The print date is today's date, formatted by ToShortDateString in the
                    // current culture, not a value stored with the document.
                    parameters[4] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    parameters[5] = new ReportParameter("单位名称", refData.Tables[0].Rows[0]["收款单位"].ToString());

                    //电话和地址从往来单位表当中读取数据绑定
                    if (FormMain.Bargainer.Load("%", "是", "%", "%",ref e)==true 
                        && FormMain.MemberBaseInfo.Load(ref e) == true)
                    {
                        // foundRows is assigned by exactly one of the two branches below, because
                        // the second runs whenever the first did not, so it is never null when its
                        // Length is read.
                        System.Data.DataRow[] foundRows = null;
                        // A payee value of at least 8 characters that IsValidNumber accepts is
                        // looked up in the member table. For example, "12345678" goes to
                        // MemberBaseInfo, while "7654321" (7 characters) or any name with letters
                        // goes to the bargainer list.
                        if (refData.Tables[0].Rows[0]["收款单位"].ToString().Length >= 8
                            && ClassLibraryCommon.ClassData.IsValidNumber(refData.Tables[0].Rows[0]["收款单位"].ToString()) == true)
                        {
                            flage = true;
                            // Single quotes are doubled so the name stays one literal inside the
                            // Select filter; a payee O'Neil becomes the filter 往来单位名称='O''Neil'.
                            foundRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + refData.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                         
                        }
                        // Falling back on flage instead of an else keeps the member-table test as
                        // the single deciding condition.
                        if (flage == false)
                        {
                            foundRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + refData.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }

                        // Only the first matching row is used; any further rows with the same name
                        // are ignored.
                        if (foundRows.Length > 0)
                        {
                            if (flage == true)
                            {
                                // For member rows both phone columns are joined. Contact "1234"
                                // with mobile "5678" gives "1234 5678", only the mobile gives
                                // "5678", and only the contact gives "1234 " with a trailing
                                // space.
                                string temp = "";
                                if (foundRows[0]["联系电话"] != System.DBNull.Value)
                                {
                                    temp = temp + foundRows[0]["联系电话"].ToString() + " ";
                                }
                                if (foundRows[0]["手机电话"] != System.DBNull.Value)
                                {
                                    temp += foundRows[0]["手机电话"].ToString();
                                }
                                parameters[6] = new ReportParameter("单位电话",temp);
                            }
                            else
                            {
                                // Bargainer rows supply only the contact phone column; a DBNull
                                // becomes an empty string so the parameter is never built from a
                                // null value.
                                if (foundRows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    parameters[6] = new ReportParameter("单位电话", "");
                                }
                                else
                                {
                                    parameters[6] = new ReportParameter("单位电话", foundRows[0]["联系电话"].ToString());
                                }
                            }
                            // The address column is read the same way whichever table matched, so
                            // both tables must carry 邮政地址.
                            if (foundRows[0]["邮政地址"] == DBNull.Value)
                            {
                                parameters[7] = new ReportParameter("单位地址", "");
                            }
                            else
                            {
                                parameters[7] = new ReportParameter("单位地址", foundRows[0]["邮政地址"].ToString());
                            }

                        }
                        else
                        {
                            // With no matching row, blank phone and address still fill slots 6 and
                            // 7, so no array entry is left null when the parameters are set.
                            parameters[6] = new ReportParameter("单位电话", "");
                            parameters[7] = new ReportParameter("单位地址", "");
                        }

                    }
                    else
                    {
                        // If either list fails to load, both fields are blank and e may now hold
                        // that load's error text, which a later message box would include.
                        parameters[6] = new ReportParameter("单位电话", "");
                        parameters[7] = new ReportParameter("单位地址", "");
                    }
                    // DBNull.ToString() returns an empty string, so an empty column prints as
                    // blank rather than failing.
                    parameters[8] = new ReportParameter("支出分类", refData.Tables[0].Rows[0]["支出分类"].ToString());
                    // The same amount string feeds both the written-out amount and the plain 金额
                    // field, so the two always describe one value.
                    parameters[9] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(refData.Tables[0].Rows[0]["付款金额"].ToString()));
                    parameters[10] = new ReportParameter("金额", refData.Tables[0].Rows[0]["付款金额"].ToString());
                    parameters[11] = new ReportParameter("摘要", refData.Tables[0].Rows[0]["摘要"].ToString());
                    parameters[12] = new ReportParameter("备注", refData.Tables[0].Rows[0]["备注"].ToString());
                    parameters[13] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[14] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    
                    //添加用户网点
                    ClassUserInfo web = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The preparer is the operator who is logged in now, read from the user info
                    // string, while 经手人 below comes from the document row.
                    parameters[15] = new ReportParameter("制单人", web.StaffName);
                    parameters[16] = new ReportParameter("经手人", refData.Tables[0].Rows[0]["经手人"].ToString());




                    // Parameters are set before the data source is added, and slots 0 to 16 are
                    // all filled at this point by every branch above.
                    localReport.SetParameters(parameters);

                    // Detail rows are copied only when MuchData holds a table; otherwise the
                    // header alone is shown, with a message.
                    if (MuchData.Tables.Count > 0)
                    {
                        DataSetTXFKD _datasetRec = new DataSetTXFKD();

                        //将数据全部放入报表当中
                        for (int i = 0; i < MuchData.Tables[0].Rows.Count; i++)
                        {
                            // NewRow gives a row with the typed dataset's schema, so only the
                            // columns of DataSetTXFKD are filled.
                            DataRow newrow = _datasetRec.Tables[0].NewRow();
                            for (int j = 0; j < _datasetRec.Tables[0].Columns.Count; j++)
                            {
                                // Columns are matched by name. Every column of the typed table
                                // must exist in MuchData's first table, or the DataRow indexer
                                // throws; extra source columns are simply skipped.
                                newrow[_datasetRec.Tables[0].Columns[j].ColumnName] = MuchData.Tables[0].Rows[i][_datasetRec.Tables[0].Columns[j].ColumnName];
                            }
                            // The row is added only after all its columns are copied, so the table
                            // never holds a half-filled row.
                            _datasetRec.Tables[0].Rows.Add(newrow);
                        }
                        // The data source name must match the dataset name used in the report
                        // definition for the detail rows to bind.
                        localReport.DataSources.Add(new ReportDataSource("DataSetTXFKD_付款单信息", _datasetRec.Tables[0]));
                       
                    }
                    else
                    {
                        // The same parameter array is set again before the message, so the header
                        // stays visible even though no detail table was supplied.
                        localReport.SetParameters(parameters);
                        // This error code differs from the one in the placeholder block, so the
                        // message shows whether the header or the detail rows were missing.
                        MessageBox.Show(this, "错误代码：0712130144，加载摊销付款信息失败。" + "\n" + e, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                    #endregion
                }
            }
            // The blank defaults run when the load fails, e is not empty, or no header row is
            // returned. They keep the report
            // renderable, and every one of the 17 parameters needs a value.
            if (index==false )
            {
                #region          

                // The placeholder array has the same 17 names as the success path, so the report
                // renders with company details, the requested number and blank payee data.
                ReportParameter[] parameters = new ReportParameter[17];
                parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                parameters[1] = new ReportParameter("单号", paraValue);
                // This date uses the full DateTime.ToString() form, date and time, not the short
                // date used for the print date.
                parameters[2] = new ReportParameter("开单日期", System.DateTime.Now.ToString());
                parameters[3] = new ReportParameter("账户", "");
                parameters[4] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                parameters[5] = new ReportParameter("单位名称", "");
                //电话和地址从往来单位表当中读取数据绑定
                parameters[6] = new ReportParameter("单位电话", "");
                parameters[7] = new ReportParameter("单位地址", "");
                parameters[8] = new ReportParameter("支出分类", "");
                // The written-out amount is produced from "0" to match the plain 金额 value of "0".
                parameters[9] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString("0"));
                parameters[10] = new ReportParameter("金额", "0");
                parameters[11] = new ReportParameter("摘要", "");
                parameters[12] = new ReportParameter("备注", "");
                parameters[13] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                parameters[14] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //添加用户网点
                ClassUserInfo web = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // The operator's name is still shown, because it comes from the login rather than
                // from the failed load.
                parameters[15] = new ReportParameter("制单人", web.StaffName);
                parameters[16] = new ReportParameter("经手人", "");




                localReport.SetParameters(parameters);
                // e is appended, so the user sees any server or list-load error text collected
                // before the failure.
                MessageBox.Show(this, "错误代码：0712130145，加载摊销付款信息失败。" + "\n" + e, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                #endregion
            }

        }



        private void drillToYBFKD(LocalReport localReport, string paraValue)
        {
            // The flow matches drillToTXFKD: one header load, the same payee lookup, then
            // parameters. It builds 20 parameters, including fixed labels for document type, unit
            // type and category type, and receives no detail DataSet.
            string e = "";
            System.Data.DataSet refData = new DataSet();
            bool index = false;
            bool flage = false;
            // A false return, or text in e, leads to the placeholder block below.
            if (ClassLibraryOperation.Report.ClassReport.LoadYBFKDByID(FormMain.SystemParameter.ServerAddress,FormMain.SystemParameter.UserInfoString,paraValue,ref refData,ref e)==true)
            {
                // Both a table and a first row are required before any column of Rows[0] is read.
                if (e == "" && refData.Tables.Count > 0 && refData.Tables[0].Rows.Count > 0)
                {
                    #region       
                    // Marking success here keeps the placeholder block at the end from also
                    // running and adding a second data source.
                    index = true;




                    //插入报表数据
                    //绑定在报表上显示的参数
                    ReportParameter[] parameters = new ReportParameter[20];
                    parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    // 单类型, 单位类型 and 分类类型 are fixed strings rather than values from the row, so the
                    // one report layout is labelled for a payment.
                    parameters[1] = new ReportParameter("单类型", "付款");
                    parameters[2] = new ReportParameter("单号", paraValue);
                    parameters[3] = new ReportParameter("开单日期", refData.Tables[0].Rows[0]["付款日期"].ToString());
                    parameters[4] = new ReportParameter("账户", refData.Tables[0].Rows[0]["支出账户"].ToString());
                    parameters[5] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                    parameters[6] = new ReportParameter("单位类型", "收款");
                    parameters[7] = new ReportParameter("单位名称", refData.Tables[0].Rows[0]["收款单位"].ToString());
                    //电话和地址从往来单位表当中读取数据绑定
                    if (FormMain.Bargainer.Load("%", "是", "%", "%",ref e)==true 
                        && FormMain.MemberBaseInfo.Load(ref e) == true)
                    {
                        System.Data.DataRow[] foundRows = null;
                        // Same rule as drillToTXFKD: a payee value of at least 8 characters that
                        // IsValidNumber accepts is searched in the member table, anything else in
                        // the bargainer list.
                        if (refData.Tables[0].Rows[0]["收款单位"].ToString().Length >= 8
                            && ClassLibraryCommon.ClassData.IsValidNumber(refData.Tables[0].Rows[0]["收款单位"].ToString()) == true)
                        {
                            flage = true;
                            foundRows = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + refData.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        if (flage == false)
                        {
                            foundRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + refData.Tables[0].Rows[0]["收款单位"].ToString().Replace("'", "''") + "'");
                        }
                        // foundRows is set by one of the two branches above, so reading Length
                        // here is safe from null.
                        if (foundRows.Length > 0)
                        {
                           
                            if (flage == true)
                            {
                                // Phones are combined as in drillToTXFKD: contact "1234" and
                                // mobile "5678" give "1234 5678".
                                string temp = "";
                                if (foundRows[0]["联系电话"] != System.DBNull.Value)
                                {
                                    temp = temp + foundRows[0]["联系电话"].ToString() + " ";
                                }
                                if (foundRows[0]["手机电话"] != System.DBNull.Value)
                                {
                                    temp += foundRows[0]["手机电话"].ToString();
                                }
                                parameters[8] = new ReportParameter("单位电话", temp);
                            }
                            else
                            {
                                if (foundRows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    parameters[8] = new ReportParameter("单位电话", "");
                                }
                                else
                                {
                                    parameters[8] = new ReportParameter("单位电话", foundRows[0]["联系电话"].ToString());
                                }
                            }
                            if (foundRows[0]["邮政地址"] == System.DBNull.Value)
                            {
                                parameters[9] = new ReportParameter("单位地址", "");
                            }
                            else
                            {
                                parameters[9] = new ReportParameter("单位地址", foundRows[0]["邮政地址"].ToString());
                            }
                            
                        }
                        else
                        {
                            // Blank slots 8 and 9 keep the array free of null entries when no
                            // payee row matches.
                            parameters[8] = new ReportParameter("单位电话", "");
                            parameters[9] = new ReportParameter("单位地址", "");
                        }
                      
                    }
                    else
                    {
                        // A failed list load leaves its message in e, but this path still succeeds
                        // and shows no message.
                        parameters[8] = new ReportParameter("单位电话", "");
                        parameters[9] = new ReportParameter("单位地址", "");
                    }
                   
                    parameters[10] = new ReportParameter("分类类型", "支出");
                    parameters[11] = new ReportParameter("分类内容", refData.Tables[0].Rows[0]["支出分类"].ToString());
                    // The amount string from the row is converted to words and also printed as is
                    // in slot 13.
                    parameters[12] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(refData.Tables[0].Rows[0]["付款金额"].ToString()));
                    parameters[13] = new ReportParameter("金额", refData.Tables[0].Rows[0]["付款金额"].ToString());
                    parameters[14] = new ReportParameter("摘要", refData.Tables[0].Rows[0]["摘要"].ToString());
                    parameters[15] = new ReportParameter("备注", refData.Tables[0].Rows[0]["备注"].ToString());
                    parameters[16] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    parameters[17] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    
                    //添加用户网点
                    ClassUserInfo web = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    // The preparer is the logged-in operator, not a column of the loaded row.
                    parameters[18] = new ReportParameter("制单人", web.StaffName);
                    parameters[19] = new ReportParameter("经手人", refData.Tables[0].Rows[0]["经手人"].ToString());




                    // Indices 0 to 19 are all assigned on this path before SetParameters is
                    // called.
                    localReport.SetParameters(parameters);

                 
                        // A DataSetYFKFKD table is registered under the data source name the
                        // report uses; the header values reach the report through the parameters
                        // above.
                        DataSetYFKFKD _datasetRec = new DataSetYFKFKD();

                        //将数据全部放入报表当中


                        localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", _datasetRec.Tables[0]));

                    #endregion
                }
            }
            // Runs when the load fails, e carries text, or no header row came back; it sets the
            // same 20 parameter names and adds the same data source so the report can still
            // render.
            if (index == false)
            {
                #region  
                ReportParameter[] parameters = new ReportParameter[20];
                parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                parameters[1] = new ReportParameter("单类型", "付款");
                parameters[2] = new ReportParameter("单号", paraValue);
                // Here the placeholder date uses the short date form, unlike the full date and
                // time in drillToTXFKD.
                parameters[3] = new ReportParameter("开单日期", System.DateTime.Now.ToShortDateString());
                parameters[4] = new ReportParameter("账户", "");
                parameters[5] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                parameters[6] = new ReportParameter("单位类型", "收款");
                parameters[7] = new ReportParameter("单位名称", "");
               
                //电话和地址从往来单位表当中读取数据绑定
                parameters[8] = new ReportParameter("单位电话", "");
                parameters[9] = new ReportParameter("单位地址", "");
                parameters[10] = new ReportParameter("分类类型", "收入");
                parameters[11] = new ReportParameter("分类内容", "");
                parameters[12] = new ReportParameter("金额大写", "");
                parameters[13] = new ReportParameter("金额", "0");
                parameters[14] = new ReportParameter("摘要", "");
                parameters[15] = new ReportParameter("备注", "");
                parameters[16] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                parameters[17] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                //添加用户网点
                ClassUserInfo web = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                // The operator name is filled even on failure, because it comes from the login
                // string.
                parameters[18] = new ReportParameter("制单人", web.StaffName);
                parameters[19] = new ReportParameter("经手人", "");




                // The data source is added after the parameters, in the same order as the success
                // path.
                localReport.SetParameters(parameters);
                DataSetYFKFKD _datasetRec = new DataSetYFKFKD();

                //将数据全部放入报表当中


                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", _datasetRec.Tables[0]));
                // The collected e text is shown after the distinct error code.
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。" + "\n" + e, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                #endregion
            }

        }

        #endregion

        #region 加载并打印付款单
        private void drillToFKD(LocalReport localReport, string paraValue)
        {
            

                // Loads the FKD document with number paraValue, shows a wait message during the
                // load, and builds 16 parameters, including both 付款单号 and 单号, each set to
                // paraValue. Each of the three failure checks has its own error code.
                string e = "";
                System.Data.DataSet re = new DataSet();

                // The wait message appears before the server call. Every path hides it, either
                // after the bargainer list loads or before a message box is shown.
                ClassLibraryCommon.ClassWaitMessage cwm = new ClassLibraryCommon.ClassWaitMessage("正在加载数据，请稍候........");
                cwm.Show();
                // A false return goes straight to the outer else with its own error code.
                if (ClassLibraryOperation.Report.ClassReport.LoadFKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref re, ref e) == true)
                {
                    // The table check and the row check are separate, so the error code tells
                    // which one failed.
                    if (re.Tables.Count > 0)
                    {
                        if (re.Tables[0].Rows.Count > 0)
                        {
                            ReportParameter[] parameters = new ReportParameter[16];
                             
                            parameters[0] = new ReportParameter("商户名",FormMain.SystemParameter.CompanyName);
                            parameters[1] = new ReportParameter("付款单号", paraValue);
                            // The payment date is printed as the string form of the stored value,
                            // not reformatted.
                            parameters[2] = new ReportParameter("开单日期", re.Tables[0].Rows[0]["付款日期"].ToString());
                            parameters[3] = new ReportParameter("付款账户", re.Tables[0].Rows[0]["支出账户名称"].ToString());
                            parameters[4] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());
                            // purchase is the supplier short name as printed. For example, a
                            // numeric short name "12345678" that IsValidNumber accepts becomes
                            // "12345678" followed by a space and the 姓名 column, while "AB-Trading"
                            // is printed unchanged.
                            string purchase = re.Tables[0].Rows[0]["供货商简称"].ToString();
                            if (ClassLibraryCommon.ClassData.IsValidNumber(purchase) == true && purchase.Length >= 8)
                            {
                                purchase = purchase + " " + re.Tables[0].Rows[0]["姓名"].ToString();
                            }
                             
                            parameters[5] = new ReportParameter("收款单位名称", purchase);
                            //电话和地址从往来单位表当中读取数据绑定
                            if (FormMain.Bargainer.Load("%", "%", "%", "%", ref e) == true)
                            {
                                // On success the wait message is hidden here, because the
                                // remaining steps read only the cached list.
                                cwm.Hide();
                            }
                            else
                            {
                                cwm.Hide();
                                // The error code is appended after any text the load already
                                // placed in e, and the combined text is shown to the user.
                                e = e + "错误代码：07071002，获取供货商电话、地址信息失败！" + "\n";
                                MessageBox.Show(this, e, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                            // The lookup uses the raw supplier short name, not the combined
                            // purchase text, so a numeric name with 姓名 appended still matches its
                            // bargainer row.
                            System.Data.DataRow[] foundRows = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + re.Tables[0].Rows[0]["供货商简称"].ToString().Replace("'", "''") + "'");
                            if (foundRows.Length > 0)
                            {
                                if (foundRows[0]["联系电话"] == System.DBNull.Value)
                                {
                                    parameters[6] = new ReportParameter("收款单位电话", "");
                                }
                                else
                                {
                                    // The direct string cast requires the column to hold a string;
                                    // the DBNull case is handled before the cast.
                                    parameters[6] = new ReportParameter("收款单位电话", ((string)foundRows[0]["联系电话"]));
                                }
                                if (foundRows[0]["邮政地址"] == System.DBNull.Value)
                                {
                                    parameters[7] = new ReportParameter("收款单位地址", "");
                                }
                                else
                                {
                                    parameters[7] = new ReportParameter("收款单位地址", ((string)foundRows[0]["邮政地址"]));
                                }
                            }
                            else
                            {
                                parameters[6] = new ReportParameter("收款单位电话", "");
                                parameters[7] = new ReportParameter("收款单位地址", "");
                            }
                            // The amount is checked before it is converted. A value IsValidNumber
                            // rejects gives blank written words and "0", so the conversion never
                            // receives text it does not accept.
                            if (ClassLibraryCommon.ClassData.IsValidNumber(re.Tables[0].Rows[0]["付款金额"].ToString()) == true)
                            {
                                parameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(re.Tables[0].Rows[0]["付款金额"].ToString()));
                                parameters[9] = new ReportParameter("金额", re.Tables[0].Rows[0]["付款金额"].ToString());
                            }
                            else
                            {
                                parameters[8] = new ReportParameter("金额大写", "");
                                parameters[9] = new ReportParameter("金额", "0");
                            }
                             
                            // Unlike the other two methods, no 备注 or 分类 parameter is set here; the
                            // array holds 16 entries.
                            parameters[10] = new ReportParameter("摘要", re.Tables[0].Rows[0]["摘要"].ToString());
                            parameters[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                            parameters[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                            //添加用户网点
                            ClassUserInfo web = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                            // The preparer is the logged-in operator, while 经手人 comes from the
                            // loaded row.
                            parameters[13] = new ReportParameter("制单人", web.StaffName);
                            parameters[14] = new ReportParameter("经手人", re.Tables[0].Rows[0]["经手人"].ToString());
                            parameters[15] = new ReportParameter("单号", paraValue);
                            
                             

                            // SetParameters runs only on this path, so a failed load leaves the
                            // report without these parameter values.
                            localReport.SetParameters(parameters);

                            DataSetYFKFKD _datasetRec = new DataSetYFKFKD();

                            // The data source name matches the one in drillToYBFKD, so both
                            // documents fill the same dataset name in their reports.
                            localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", _datasetRec.Tables[0]));

                        }
                        else
                        {
                            // No row for this number: the wait message is hidden first so it does
                            // not stay over the message box.
                            cwm.Hide();
                            MessageBox.Show(this, "错误代码：0707071120。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                    else
                    {
                        cwm.Hide();
                        // No table was returned; this code differs from the empty-row case above.
                        MessageBox.Show(this, "错误代码：0707071119。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }

                }
                else
                {
                    cwm.Hide();
                    // The server call itself returned false; any text it placed in e is not shown
                    // here, only the code.
                    MessageBox.Show(this, "错误代码：0707071118。加载付款单信息失败", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
        }
        #endregion
	}
}
