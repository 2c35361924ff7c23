/*
 * Builds the drill-through view of a single receipt bill from its ID. The bill is loaded from
 * either the management-side or the POS source, depending on the business type, while a wait
 * message is shown. Fifteen report parameters are then filled from the first returned row plus
 * company and user settings, and an empty typed table is attached as the report's data source. A
 * failed load clears the viewer's data sources and shows the error text, and a result with no rows
 * shows a no-data message.
 */
using System;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using System.Data;
using ClassLibraryCommon;
using ClassLibraryUserInfo;
using ClassLibraryOperation.Report;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        //根据收应收款单ID，获取单据数据
        private void drillToSKD(LocalReport localReport, string paraValue, string businessType)
        {
            DataSet ds = new DataSet();
            DataSet ds2 = new DataSet();
            string errInfo = "";
            // The wait message is created up front and hidden again on each exit path, so every
            // branch that shows it must also hide it.
            ClassWaitMessage fm = new ClassWaitMessage("正在加载数据，请稍候........");
            if (businessType == "收应收款")
            {
                fm.Show();
                if (ClassReport.LoadManageYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                 paraValue, ref ds, ref errInfo))
                {
                    fm.Hide();
                }
                else
                {
                    fm.Hide();
                    // This clears the viewer's own local report, not the localReport argument that
                    // later receives parameters.
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, errInfo, "装载管理端收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else if (businessType == "POS收应收款")
            {                
                fm.Show();
                if (ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString,
                paraValue, ref ds, ref errInfo))
                {
                    fm.Hide();
                }
                else
                {
                    fm.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, errInfo, "装载POS收应收款信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
           
            // This gate is reached after either branch or neither. An unmatched businessType
            // leaves ds empty and ends in the no-data message.
            if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
            {                
                // Slots 0 to 14 are all assigned below, so the array size and the filled slots
                // must stay in step.
                ReportParameter[] parameters = new ReportParameter[15];
                parameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                parameters[1] = new ReportParameter("单号", paraValue);
                parameters[2] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["开单日期"].ToString());
                parameters[3] = new ReportParameter("收款账户", ds.Tables[0].Rows[0]["收款账户"].ToString());
                // The print date is not zero-padded, so month 3 and day 5 render as "-3-5" rather
                // than "-03-05".
                parameters[4] = new ReportParameter("打印日期", DateTime.Today.Year.ToString() + "-" + DateTime.Today.Month.ToString() + "-" + DateTime.Today.Day.ToString());

                parameters[5] = new ReportParameter("客户名称", ds.Tables[0].Rows[0]["客户名称"].ToString());
                string strPhone = "";
                if (ds.Tables[0].Rows[0]["联系电话"] != DBNull.Value) { strPhone = ds.Tables[0].Rows[0]["联系电话"].ToString(); }
                // Both numbers present gives "landline/mobile". Only one present gives that number
                // alone, and none present gives an empty string.
                if (ds.Tables[0].Rows[0]["手机电话"] != DBNull.Value) { if (strPhone.Length > 0) { strPhone = strPhone + "/" + ds.Tables[0].Rows[0]["手机电话"].ToString(); } else strPhone = strPhone + ds.Tables[0].Rows[0]["手机电话"].ToString(); }
                parameters[6] = new ReportParameter("客户电话", strPhone );
                string strAddress = "";
                if (ds.Tables[0].Rows[0]["客户地址"] != DBNull.Value) { strAddress = ds.Tables[0].Rows[0]["客户地址"].ToString(); }
                parameters[7] = new ReportParameter("客户地址",strAddress );
                //查看金额是否为有效的数字
                if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["金额"].ToString()) == true)
                {
                    parameters[8] = new ReportParameter("金额大写", Money.GetCnString(ds.Tables[0].Rows[0]["金额"].ToString()));
                    // A DBNull amount that passed the check still falls back to "0" for the
                    // numeric parameter.
                    if (ds.Tables[0].Rows[0]["金额"] == DBNull.Value)
                    {
                        parameters[9] = new ReportParameter("金额", "0");
                    }
                    else
                    {
                        parameters[9] = new ReportParameter("金额", ds.Tables[0].Rows[0]["金额"].ToString());
                    }
                }
                else
                {
                    parameters[8] = new ReportParameter("金额大写", "");
                    parameters[9] = new ReportParameter("金额", "0");
                }
               
                // Management bills take the remark from the row. POS bills always show the fixed
                // business label instead.
                if (businessType == "收应收款") {
                    parameters[10] = new ReportParameter("摘要", ds.Tables[0].Rows[0]["摘要"].ToString());
                }
                else {
                    parameters[10] = new ReportParameter("摘要", "POS收应收款");
                }
                                
                parameters[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                parameters[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                // The preparer is the currently logged-in staff member, while the handler comes
                // from the bill row.
                ClassUserInfo userInfo = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                parameters[13] = new ReportParameter("制单人", userInfo.StaffName); ;
                parameters[14] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());
                localReport.SetParameters(parameters);

                DataSetYSKSKD DS3 = new DataSetYSKSKD();
                // Clone copies only the schema, so the bound table has no rows and the report
                // shows data only through the parameters.
                ds2 = DS3.Clone();
                localReport.DataSources.Add(new ReportDataSource("DataSetYSKSKD_应收账款收款信息", ds2.Tables[0]));

                // The wait message was already hidden after a successful load, so this repeats
                // that step.
                fm.Hide();
                                           
            }
            else
            {
                fm.Hide();
                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// The date-change handler does nothing, so changing this date triggers no reload.
        /// </summary>
        private void DTTo_ValueChanged(object sender, EventArgs e)
        {

        }
    }
}
