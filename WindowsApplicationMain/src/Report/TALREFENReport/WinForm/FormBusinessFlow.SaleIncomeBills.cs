/*
 * Fills a local Reporting Services report for drill-through from the business flow form. One
 * method prints a sale or return bill by its number, and the other prints a receipt voucher. Each
 * method loads the record from the server through ClassReport, using the configured server address
 * and user info string. It then builds a fixed-size ReportParameter array, calls SetParameters and
 * adds a ReportDataSource. Counterparty phone and address come from FormMain.MemberBaseInfo or
 * FormMain.Bargainer, and both lists are reloaded on each call. When a load returns no usable row,
 * placeholder parameters and an empty table are bound so the report still renders, and the error
 * text collected in str is shown in a message box.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormBusinessFlow : Form
    {
        /// <summary>
        /// 智能化报表，根据选择的销售单编号，应用本地资源，进行数据绑定
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            // str is passed by ref to every load call and collects their error text, which the
            // message boxes below display.
            string str = "";
            // LoadSaleBillBYID fills ds; its first table holds one row per bill line, and header
            // fields such as date, customer and totals are read from row 0.
            DataSet ds = new DataSet();
            // Set when the customer name is routed to the member list; it also decides whether the
            // phone combines two columns.
            bool flagHaveMember = false;
            // On a false return neither parameters nor a data source are set, and only the error
            // box at the end is shown.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref str))
            {
                // With zero rows, the else branch below binds placeholder values instead.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Holds 23 slots, indices 0 to 22; each path below fills every slot before
                    // SetParameters is called.
                    ReportParameter[] reP = new ReportParameter[23];
                    reP[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    reP[1] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["销售日期"].ToString());
                    reP[2] = new ReportParameter("收款账户", ds.Tables[0].Rows[0]["货款收款账户"].ToString());
                    // Built from the parts of today's date, so month and day are not zero-padded.
                    reP[3] = new ReportParameter("打印日期",System.DateTime.Today.Year.ToString()+"-"+System.DateTime.Today.Month.ToString()+"-"+System.DateTime.Today.Day.ToString());
                    reP[4] = new ReportParameter("出货仓库", ds.Tables[0].Rows[0]["仓库"].ToString());
                    reP[5] = new ReportParameter("购货单位名称", ds.Tables[0].Rows[0]["顾客"].ToString());
                    
                    //加载往来单位信息
                    str = "";
                    // Both lists must load for the lookup; if either load returns false, phone and
                    // address fall back to empty strings.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref str) && FormMain.MemberBaseInfo.Load(ref str))
                    {
                        DataRow[] row = null;
                        //按照特别的名字，过滤查询类型往来单位或顾客
                        if (ds.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            flagHaveMember = true;
                            // Single quotes are doubled so the name stays one string literal
                            // inside the DataTable.Select filter; only the first match is used.
                            row = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!flagHaveMember)
                        {
                            row = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        // No matching row leaves phone and address empty.
                        if (row.Length > 0)
                        {
                            //顾客信息
                            if (flagHaveMember)
                            {
                                // For a member, both numbers are joined: a landline "A" and a
                                // mobile "B" give "A B". With only the landline present, the
                                // result keeps a trailing space.
                                string strPhone = "";
                                if (row[0]["联系电话"] != System.DBNull.Value)
                                {
                                    strPhone += row[0]["联系电话"].ToString() + " ";
                                }
                                if (row[0]["手机电话"] != System.DBNull.Value)
                                {
                                    strPhone += row[0]["手机电话"].ToString();
                                }
                                reP[6] = new ReportParameter("购货单位电话", strPhone);
                            }
                            else
                            {
                                // Counterparty rows use only 联系电话, and DBNull becomes an empty
                                // string.
                                if (row[0]["联系电话"] == System.DBNull.Value)
                                {
                                    reP[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    reP[6] = new ReportParameter("购货单位电话", row[0]["联系电话"].ToString());
                                }
                            }

                            // The address column is read the same way for both lists.
                            if (row[0]["邮政地址"] == System.DBNull.Value)
                            {
                                reP[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                reP[7] = new ReportParameter("购货单位地址", row[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            reP[6] = new ReportParameter("购货单位电话", "");
                            reP[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        reP[6] = new ReportParameter("购货单位电话", "");
                        reP[7] = new ReportParameter("购货单位地址", ""); 
                    }
                    

                    // The amount in words is produced only when the total passes IsValidNumber;
                    // otherwise the words are empty and the amount is "0".
                    if (ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        reP[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(ds.Tables[0].Rows[0]["总金额"].ToString()));
                        if (ds.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            reP[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            reP[9] = new ReportParameter("金额", ds.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        reP[8] = new ReportParameter("金额大写", "");
                        reP[9] = new ReportParameter("金额", "0");
                    }

                    #region 结算状态
                    // The settlement text compares the absolute values of the bill total and the
                    // collected amount, so negative stored amounts are handled like positive ones.
                    string strJSZT = "";//结算状态
                    string strSaleMoney = "0";  //总金额
                    string strMoneyOut = "0";   //收款金额
                    if (ds.Tables[0].Rows[0]["总金额"] != DBNull.Value)
                    {
                        // A leading minus sign is removed by slicing the string, which gives the
                        // absolute value; a DBNull total leaves the default "0".
                        if (ds.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strSaleMoney = ds.Tables[0].Rows[0]["总金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strSaleMoney = ds.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        // The formatted string is later passed to decimal.Parse, so
                        // getMoneyFormatString has to return text that parses as a decimal.
                        strSaleMoney = ClassLibraryCommon.Money.getMoneyFormatString(strSaleMoney);
                    }
                    if (ds.Tables[0].Rows[0]["收款金额"] != DBNull.Value)
                    {
                        if (ds.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strMoneyOut = ds.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, ds.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strMoneyOut = ds.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strMoneyOut = ClassLibraryCommon.Money.getMoneyFormatString(strMoneyOut);
                    }
                    // Example: a total of -120 and a collected amount of -100 become "120" and
                    // "100", so dvalue is 20 and 20 is reported as outstanding.
                    decimal dvalue = decimal.Parse(strSaleMoney) - decimal.Parse(strMoneyOut);
                    // For a return (退货), the wording uses 付 (paid out); for any other business
                    // type it uses 收 (received).
                    if (ds.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        // A zero difference means the bill is fully settled (已结清).
                        if (dvalue == 0)
                        {
                            strJSZT = "已结清";
                        }
                        else if (dvalue > 0)
                        {
                            // A positive difference is the amount still unpaid; the amount already
                            // paid is shown first.
                            strJSZT = "实付货款: " + strMoneyOut + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(dvalue.ToString());
                        }
                        else
                        {
                            // A negative difference means overpayment and is negated so the shown
                            // amount is positive. For example, a total of 100 and a paid amount of
                            // 130 give -30, shown as 30.
                            dvalue = dvalue * -1;
                            strJSZT = "实付货款: " + strMoneyOut + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(dvalue.ToString());
                        }
                    }
                    else
                    {
                        // The same three cases apply for a sale, using the received, unreceived
                        // and overreceived wording.
                        if (dvalue == 0)
                        {
                            strJSZT = "已结清";
                        }
                        else if (dvalue > 0)
                        {
                            strJSZT = "实收货款: " + strMoneyOut + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(dvalue.ToString());
                        }
                        else
                        {
                            dvalue = dvalue * -1;
                            strJSZT = "实收货款: " + strMoneyOut + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(dvalue.ToString());
                        }
                    }
                    #endregion

                    reP[10] = new ReportParameter("结算状态", strJSZT);
                    reP[11] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());
                    reP[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    reP[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    // 制单人 is the logged-in user, parsed from the user info string, not a field of
                    // the bill.
                    ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reP[14] = new ReportParameter("制单人", ui.StaffName);

                    // 经手人 comes from the bill's 收款员 column.
                    reP[15] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["收款员"].ToString());
                    // The bill type switches the header labels: a return is marked "(退货)", uses a
                    // 付款 account and 入库 warehouse, and shows no discount.
                    if (ds.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        reP[16] = new ReportParameter("单类型", "(退货)");
                        reP[17] = new ReportParameter("单号类型", "退货");
                        reP[18] = new ReportParameter("单号", paraValue);
                        reP[19] = new ReportParameter("账户类型", "付款");
                        reP[20] = new ReportParameter("仓库类型", "入库");
                        reP[21] = new ReportParameter("折扣信息", "");

                    }
                    else
                    {
                        // A sale gets an empty type suffix, a 收款 account, an 出库 warehouse, and the
                        // discount computed below.
                        reP[16] = new ReportParameter("单类型", "");
                        reP[17] = new ReportParameter("单号类型", "销售");
                        reP[18] = new ReportParameter("单号", paraValue);
                        reP[19] = new ReportParameter("账户类型", "收款");
                        reP[20] = new ReportParameter("仓库类型", "出库");

                        #region 计算折扣
                        decimal decLSJWJ = 0;//零售价(商品单价)
                        decimal decQTY = 0;//销售数量
                        decimal decLSJZJ = 0;//原价总价(零售价总价)
                        // Sums retail price times quantity over every line; a DBNull price or
                        // quantity counts as 0, so that line adds nothing.
                        for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
                        {
                            if (ds.Tables[0].Rows[i]["零售价"] != DBNull.Value)
                            {
                                decLSJWJ = decimal.Parse(ds.Tables[0].Rows[i]["零售价"].ToString());
                            }
                            else
                            {
                                decLSJWJ = 0;
                            }
                            if (ds.Tables[0].Rows[i]["销售数量"] != DBNull.Value)
                            {
                                decQTY = decimal.Parse(ds.Tables[0].Rows[i]["销售数量"].ToString());
                            }
                            else
                            {
                                decQTY = 0;
                            }
                            decLSJZJ += (decLSJWJ * decQTY);
                        }
                        string strZKXX = "";//折扣信息
                        // A zero retail total would make the division below divide by zero, so a
                        // text saying the original price is invalid is used instead.
                        if (decLSJZJ == 0)
                        {
                            strZKXX = "商品原价无效";
                        }
                        else
                        {
                            // The discount is expressed in tenths (折): the absolute bill total
                            // times 10, divided by the retail total. For example, a retail total
                            // of 100 and a bill total of 85 give 8.5, printed as "商品总折扣：8.5折".
                            decimal decZK = decimal.Parse(strSaleMoney) * 10 / decLSJZJ;
                            strZKXX = "商品总折扣：" + (decZK).ToString("#.#") + "折";
                        }
                        reP[21] = new ReportParameter("折扣信息", strZKXX);
                        #endregion
                    }
                    // The footer text is taken from FormMain.ReportTailMessage.
                    reP[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    // Each name in reP has to match a parameter defined in the loaded report
                    // definition.
                    localReport.SetParameters(reP);


                    //绑定表数据
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dsxsd = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // Each bill line is copied into the typed DataSetXSD table, so only the listed
                    // columns reach the report.
                    for (int ii = 0; ii < ds.Tables[0].Rows.Count; ii++)
                    {
                        System.Data.DataRow row = dsxsd.Tables[0].NewRow();
                        row["用户编号"] = ds.Tables[0].Rows[ii]["用户编号"];
                        row["销售单编号"] = ds.Tables[0].Rows[ii]["销售单编号"];
                        // A missing line number becomes 0 rather than DBNull.
                        if (ds.Tables[0].Rows[ii]["单内序号"] != DBNull.Value)
                        {
                            row["单内序号"] = ds.Tables[0].Rows[ii]["单内序号"];
                        }
                        else
                        {
                            row["单内序号"] = 0;
                        }
                        row["商品名称"] = ds.Tables[0].Rows[ii]["商品名称"];
                        row["计量单位"] = ds.Tables[0].Rows[ii]["计量单位"];
                        row["销售单价"] = ds.Tables[0].Rows[ii]["销售单价"];
                        row["销售数量"] = ds.Tables[0].Rows[ii]["销售数量"];
                        row["金额"] = ds.Tables[0].Rows[ii]["金额"];
                        row["备注"] = ds.Tables[0].Rows[ii]["备注"];

                        dsxsd.Tables[0].Rows.Add(row);
                    }
                    // The data source name has to equal the dataset name used in the report
                    // definition for the report's table to receive these rows.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dsxsd.Tables[0]));

                }
                else
                {
                    // Reached when the bill loaded but had no rows. The report still renders with
                    // the bill number, company details and current user, while the other fields
                    // are blank or zero.
                    ReportParameter[] reP = new ReportParameter[23];
                    reP[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);//商户名
                    // The bill date falls back to the current date and time.
                    reP[1] = new ReportParameter("开单日期", System.DateTime.Now.ToString());//开单日期
                    reP[2] = new ReportParameter("收款账户", "");//收款账户
                    reP[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());//打印日期
                    reP[4] = new ReportParameter("出货仓库", "");//出货仓库
                    reP[5] = new ReportParameter("购货单位名称", "");//购货单位名称
                    reP[6] = new ReportParameter("购货单位电话", "");//购货单位电话
                    reP[7] = new ReportParameter("购货单位地址", "");//购货单位地址
                    reP[8] = new ReportParameter("金额大写", "");//金额大写
                    reP[9] = new ReportParameter("金额", "0");//金额
                    reP[10] = new ReportParameter("结算状态", "");//结算状态
                    reP[11] = new ReportParameter("备注", "");//备注
                    reP[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);//电话
                    reP[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);//地址
                    ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reP[14] = new ReportParameter("制单人", ui.StaffName);//制单人
                    reP[15] = new ReportParameter("经手人", "");//经手人
                    reP[16] = new ReportParameter("单类型", "");//单类型
                    reP[17] = new ReportParameter("单号类型", "销售");//单号类型
                    reP[18] = new ReportParameter("单号", paraValue);//单号
                    reP[19] = new ReportParameter("账户类型", "收款");//账户类型
                    reP[20] = new ReportParameter("仓库类型", "出库");//仓库类型
                    reP[21] = new ReportParameter("折扣信息", "");//折扣信息
                    reP[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);//表尾

                    localReport.SetParameters(reP);

                    
                    //绑定表数据
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dsxsd = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // An empty typed table is bound so the report's table has a source and renders
                    // with no lines.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", dsxsd.Tables[0]));

                    // The message appears only when a load call left error text; a clean load with
                    // no rows shows the empty report without a message.
                    if (str != "")
                    {
                        MessageBox.Show(this, "错误代码：0712141751。加载销售单详细信息失败！\n" + str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else
            {
                // On this path neither parameters nor a data source are set on localReport.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        /// <summary>
        /// 应付账款收款单--业务查询跳转报表
        /// </summary>
        /// <param name="localReport"></param>
        /// <param name="paraValue"></param>
        private void drillToYBSKD(LocalReport localReport, string paraValue)
        {
            // str collects error text from the loads and is shown when the fallback block runs.
            string str = "";
            DataSet ds=new DataSet();
            // status marks a successful load; while it stays false, the block after the if binds
            // placeholders and shows the error.
            bool status = false;
            bool flagHaveMember = false;

            // Success needs both a true return and empty error text, so a load that returns true
            // with a message still takes the fallback path.
            if (ClassLibraryOperation.Report.ClassReport.LoadYBSKDByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref ds, ref str) && str=="")
            {
                status = true;
                // Holds 20 parameters, indices 0 to 19, and both paths fill all of them before
                // SetParameters.
                ReportParameter[] reP = new ReportParameter[20];
                reP[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);//商户名
                reP[1] = new ReportParameter("单类型", "收款");//单类型
                reP[2] = new ReportParameter("单号", paraValue);//单号
                reP[3] = new ReportParameter("开单日期", ds.Tables[0].Rows[0]["收款日期"].ToString());//开单日期
                reP[4] = new ReportParameter("账户", ds.Tables[0].Rows[0]["收款账户"].ToString());//账户
                // Dates here use ToShortDateString, so their format follows the current culture,
                // unlike the manual year-month-day string in drillToManageSaleBill.
                reP[5] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());//打印日期
                reP[6] = new ReportParameter("单位类型", "交款");//单位类型
                // The paying party (交款单位) is the name used to look up phone and address below.
                reP[7] = new ReportParameter("单位名称", ds.Tables[0].Rows[0]["交款单位"].ToString());//单位名称
                // Uses the same lookup rules as drillToManageSaleBill. Both lists must load; a
                // name of eight or more characters that passes IsValidNumber is searched in the
                // member list, and any other name in the counterparty list.
                if (FormMain.Bargainer.Load("%", "是", "%", "%", ref str) && FormMain.MemberBaseInfo.Load(ref str))
                {
                    DataRow[] row = null;
                    //按照特别的名字，过滤查询类型往来单位或顾客
                    if (ds.Tables[0].Rows[0]["交款单位"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(ds.Tables[0].Rows[0]["交款单位"].ToString()))
                    {
                        flagHaveMember = true;
                        // Quotes are doubled for the Select filter, and only the first matching
                        // row is used.
                        row = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["交款单位"].ToString().Replace("'", "''") + "'");
                    }
                    if (!flagHaveMember)
                    {
                        row = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + ds.Tables[0].Rows[0]["交款单位"].ToString().Replace("'", "''") + "'");
                    }

                    if (row.Length > 0)
                    {
                        //顾客信息
                        if (flagHaveMember)
                        {
                            // A member's phone joins landline and mobile with a space, as in the
                            // sale bill.
                            string strPhone = "";
                            if (row[0]["联系电话"] != System.DBNull.Value)
                            {
                                strPhone += row[0]["联系电话"].ToString() + " ";
                            }
                            if (row[0]["手机电话"] != System.DBNull.Value)
                            {
                                strPhone += row[0]["手机电话"].ToString() ;
                            }
                            reP[8] = new ReportParameter("单位电话", strPhone);
                        }
                        else
                        {
                            // Counterparty rows use only 联系电话, and DBNull becomes an empty string.
                            if (row[0]["联系电话"] == System.DBNull.Value)
                            {
                                reP[8] = new ReportParameter("单位电话", "");
                            }
                            else
                            {
                                reP[8] = new ReportParameter("单位电话", row[0]["联系电话"].ToString());
                            }
                        }

                        if (row[0]["邮政地址"] == System.DBNull.Value)
                        {
                            reP[9] = new ReportParameter("单位地址", "");
                        }
                        else
                        {
                            reP[9] = new ReportParameter("单位地址", row[0]["邮政地址"].ToString());
                        }
                    }
                    else
                    {
                        // No matching row leaves phone and address empty.
                        reP[8] = new ReportParameter("单位电话", "");
                        reP[9] = new ReportParameter("单位地址", "");
                    }
                }
                else
                {
                    reP[8] = new ReportParameter("单位电话", "");
                    reP[9] = new ReportParameter("单位地址", "");
                }


                // The category label is fixed to 收入, and its content comes from the 收入分类 column.
                reP[10] = new ReportParameter("分类类型", "收入");//分类类型
                reP[11] = new ReportParameter("分类内容", ds.Tables[0].Rows[0]["收入分类"].ToString());//分类内容
                // The amount in words is built from 收款金额 without the IsValidNumber check that the
                // sale bill applies.
                reP[12] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(ds.Tables[0].Rows[0]["收款金额"].ToString()));//金额大写
                reP[13] = new ReportParameter("金额", ds.Tables[0].Rows[0]["收款金额"].ToString());//金额
                reP[14] = new ReportParameter("摘要", ds.Tables[0].Rows[0]["摘要"].ToString());//摘要
                reP[15] = new ReportParameter("备注", ds.Tables[0].Rows[0]["备注"].ToString());//备注
                reP[16] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);//电话
                reP[17] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);//地址
                // 制单人 is the current user, while 经手人 below comes from the voucher's own column.
                ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reP[18] = new ReportParameter("制单人", ui.StaffName);//制单人
                reP[19] = new ReportParameter("经手人", ds.Tables[0].Rows[0]["经手人"].ToString());//经手人
                localReport.SetParameters(reP);

                //绑定表数据
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYFKFKD dsds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYFKFKD();
                // A new, empty DataSetYFKFKD table is bound, so the report receives parameters but
                // no detail rows.
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", dsds.Tables[0]));
            }

            if(!status)
            {
                // Uses the same 20 parameter names, keeping the bill number, company details and
                // current user; the other fields are blank, "0" or the current date.
                ReportParameter[] reP = new ReportParameter[20];
                reP[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);//商户名
                reP[1] = new ReportParameter("单类型", "收款");//单类型
                reP[2] = new ReportParameter("单号", paraValue);//单号
                reP[3] = new ReportParameter("开单日期", System.DateTime.Now.ToShortDateString());//开单日期
                reP[4] = new ReportParameter("账户", "");//账户
                reP[5] = new ReportParameter("打印日期", System.DateTime.Now.ToShortDateString());//打印日期
                reP[6] = new ReportParameter("单位类型", "交款");//单位类型
                reP[7] = new ReportParameter("单位名称", "");//单位名称
                reP[8] = new ReportParameter("单位电话", "");//单位电话
                reP[9] = new ReportParameter("单位地址", "");//单位地址
                reP[10] = new ReportParameter("分类类型", "收入");//分类类型
                reP[11] = new ReportParameter("分类内容", "");//分类内容
                reP[12] = new ReportParameter("金额大写", "");//金额大写
                reP[13] = new ReportParameter("金额", "0");//金额
                reP[14] = new ReportParameter("摘要", "");//摘要
                reP[15] = new ReportParameter("备注", "");//备注
                reP[16] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);//电话
                reP[17] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);//地址
                ClassLibraryUserInfo.ClassUserInfo ui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                reP[18] = new ReportParameter("制单人", ui.StaffName);//制单人
                reP[19] = new ReportParameter("经手人", "");//经手人
                localReport.SetParameters(reP);

                //绑定表数据
                WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYFKFKD dsds = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYFKFKD();
                localReport.DataSources.Add(new ReportDataSource("DataSetYFKFKD_应付账款付款信息", dsds.Tables[0]));

                // Shown on every failed load, with the error code and the text collected in str.
                MessageBox.Show(this, "错误代码：0712121601，加载详细信息失败。\n" + str, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);


            }

        }
    }
}
