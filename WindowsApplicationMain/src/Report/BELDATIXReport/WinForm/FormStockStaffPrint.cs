/*
 * Shows a staff purchase summary report for the date range in DT1 and DT2, and lets the user drill
 * down from it in two levels. Load sets the range to the current month and fills the header
 * parameters. button1_Click rebuilds the viewer binding, fetches summary rows into DS0 through
 * ClassReport.LoadStockStaffList, copies them into the typed dataset and refreshes the report.
 * reportViewer_Drillthrough handles the drill-down levels and uses grade to track the depth. At
 * level 1 it loads one staff member's detail rows into DS1; at level 2 it filters DS1 by order
 * number and uses the supplier list loaded once by the Activated handler. The constructor, Resize
 * and setposition keep the viewer centered and the toolbar aligned with it.
 */
using ClassReport = ClassLibraryOperation.Report.ClassReport;
using System;
using System.Data;
using System.Windows.Forms;
using ClassLibraryUserInfo;
using ClassLibraryMerchandiseInfo;
using ClassLibraryOperation;
using ClassLibraryOperation.Report;
using ClassLibraryCommon;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm {
    /// <summary>
    /// 功能：员工进货汇总单打印
    /// </summary>
    public partial class FormStockStaffPrint : Form {
        /// <summary>
        /// Rows of DS1 that belong to the order number being drilled into; they are filled and read
        /// only in the level-2 branch of reportViewer_Drillthrough.
        /// </summary>
        private DataRow [] tempDRS;
        /// <summary>
        /// Drill depth: button1_Click sets 0 for the summary, a drillthrough sets 1 for a staff
        /// member or 2 for an order, and reportViewer_Back subtracts one.
        /// </summary>
        private int grade;
        /// <summary>
        /// Last pointer position recorded by the MouseMove handlers. X is turned into form
        /// coordinates by adding the button's Left, while Y stays relative to the button; the hover
        /// handlers place the shortcut tip 20 pixels right of and below this point.
        /// </summary>
        private int MouseX;
        private int MouseY;

        /// <summary>
        /// The viewer is fixed at 750 pixels wide and centered. For example, a 1000-pixel form
        /// gives Left = (1000 - 750) / 2 = 125, and a form of 750 or narrower falls back to Left =
        /// 10.
        /// </summary>
        public FormStockStaffPrint() {
            InitializeComponent();
            this.Text = "员工进货汇总表";
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width)
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            else
                reportViewer.Left = 10;
            reportViewer.Top = 33;
            // The 70 pixels left over hold the toolbar row above the viewer and the window border.
            reportViewer.Height = this.Height - 70;
            // Must run after the viewer is placed, because every toolbar control is positioned
            // from reportViewer.Left and Width.
            setposition();
        }

        /// <summary>
        /// 装载初始日期，设置报表参数
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e) {
            int year;
            int i;
            string FirstDay;
            DateTime FirstDate;
            int NextMonth;
            string EndDay;
            DateTime EndDate;
            // Used only to step back one day from the first day of the next month.
            System.Globalization.Calendar calendar = System.Globalization.CultureInfo.InvariantCulture.Calendar;


            // KeyPreview lets the form's KeyDown handler see Enter before the focused control
            // does, so FormStock_KeyDown can turn it into Tab.
            this.KeyPreview = true;
            //设置初始统计日期
            year = DateTime.Now.Year;
            i = DateTime.Now.Month;

            // Builds the first day of the current month as year/month/01 text, e.g. month 7 gives
            // year/07/01, and DT1 starts there.
            FirstDay = year.ToString("0000") + "/" + i.ToString("00") + "/01";
            FirstDate = DateTime.Parse(FirstDay);
            DT1.Value = FirstDate;

            // The end date is the first day of the next month minus one day, which gives the last
            // day of the current month whatever its length. Month 12 wraps to month 1 of the next
            // year, so the end date becomes December 31.
            NextMonth = i + 1;
            if (NextMonth > 12) {
                NextMonth = 1;
                year++;
            }

            EndDay = year.ToString("0000") + "/" + NextMonth.ToString("00") + "/01";
            EndDate = DateTime.Parse(EndDay);
            EndDate = calendar.AddDays(EndDate, -1);
            DT2.Value = EndDate;

            // 设置报表参数----公司名,用户名,统计日期段
            reportViewer.Enabled = false;
            // The viewer stays disabled until a query runs; btnprint_Click checks Enabled, so
            // printing does nothing before button1_Click enables it.
            Microsoft.Reporting.WinForms.ReportParameter[] parameters = new Microsoft.Reporting.WinForms.ReportParameter[4];
            parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", User.StaffName);

            // Date parts are joined without zero padding, so the first of March shows as 3-1 and
            // not 03-01.
            string dayspan = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", dayspan);
            parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            // Before any query, the report renders against dataSetStockStaff as the designer
            // created it, with these header parameters.
            reportViewer.LocalReport.SetParameters(parameters);
            reportViewer.RefreshReport();

        }


        private void btnprint_Click(object sender, EventArgs e) {

            // Printing is handed to PrintReport.printReport with the viewer's main local report.
            if (reportViewer.Enabled == true) {
                ClassLibraryCommon.PrintReport print = new PrintReport();
                print.printReport(reportViewer.LocalReport);
            }

        }

        /// <summary>
        /// Repeats the constructor's centering on every resize; the width stays 750, so only Left
        /// and Height change.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e) {

            if (this.Width > reportViewer.Width)
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            else
                reportViewer.Left = 10;
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }

        /// <summary>
        /// 钻取查询事件
        /// </summary>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e) {

            // Holds either the staff name or the order number, depending on which parameter the
            // target report declares.
            string staffname = "";
            int i;
            // The drillthrough target is a separate report object from reportViewer.LocalReport,
            // so its parameters and data sources have to be set on this instance.
            Microsoft.Reporting.WinForms.LocalReport localReport = (Microsoft.Reporting.WinForms.LocalReport)e.Report;

            // 读取报表参数：员工名称
            Microsoft.Reporting.WinForms.ReportParameterInfoCollection paramInfos = localReport.GetParameters();
            // Created up front but shown only in the branches that actually load data.
            ClassWaitMessage LoadMessage = new ClassWaitMessage("正在装载数据，请稍候......");

            // A target report with a 員工-style staff parameter 员工 counts as level 1: it receives
            // its five parameters here and the scan stops. A 单号 parameter sets level 2 but the
            // scan goes on. If neither is found, grade keeps its previous value.
            foreach (Microsoft.Reporting.WinForms.ReportParameterInfo paramInfo in paramInfos) {
                if (paramInfo.Name == "员工") {
                    grade = 1;
                    // The first value is the one passed in by the drillthrough action of the
                    // clicked cell.
                    staffname = paramInfo.Values[0];
                    Microsoft.Reporting.WinForms.ReportParameter[] parameters = new Microsoft.Reporting.WinForms.ReportParameter[5];
                    parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("员工", staffname);
                    parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", User.StaffName);
                    string dayspan = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
                    parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", dayspan);
                    parameters[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    localReport.SetParameters(parameters);
                    break;
                }
                else {
                    if (paramInfo.Name == "单号") {
                        grade = 2;
                        // At level 2 this holds the order number; all 19 parameters are set later,
                        // once the order's rows are found.
                        staffname = paramInfo.Values[0];
                    }
                }
            }

            //读取员工对应的商品购货明细（钻取查询）
            switch (grade) {
                case 1:
                    string ErrorString = "";
                    DateTime dt1;
                    DateTime dt2;
                    // The same range check as the summary query. dt2 moves to midnight after DT2's
                    // day so that the whole end day is included; any time on the 31st, for
                    // example, becomes 00:00 on the next day.
                    dt1 = this.DT1.Value;

                    dt2 = this.DT2.Value;
                    dt2 = dt2.Date.AddDays(1);
                    if (dt2 < dt1) {
                        System.Windows.Forms.MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    LoadMessage.Show();
                    // Fills DS1 by reference and reports failure through the return value and
                    // ErrorString. DS1 is kept in a field because level 2 filters it by order
                    // number without querying the server again.
                    if (ClassReport.LoadStockDetailByStaffName(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt1, dt2, staffname, ref DS1, ref ErrorString)) {
                        if (DS1.Tables[0].Rows.Count >= 0) {
                            DataSetStockDetail tempStaffDS = new DataSetStockDetail();
                            // A schema-only clone of the typed detail dataset. Values are copied
                            // by column position, so the leading columns of DS1 must match the
                            // typed table's columns in order and type.
                            tempDS[0] = tempStaffDS.Clone();
                            for (int j = 0; j < DS1.Tables[0].Rows.Count; j++) {
                                DataRow r = tempDS[0].Tables[0].NewRow();
                                for (int l = 0; l < tempDS[0].Tables[0].Columns.Count; l++) {
                                    r[l] = DS1.Tables[0].Rows[j][l];
                                }
                                tempDS[0].Tables[0].Rows.Add(r);
                            }
                            // This name must match the dataset name used inside the drillthrough
                            // report definition.
                            localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetStockDetail_商品进货信息", tempDS[0].Tables[0]));
                            LoadMessage.Hide();
                        }
                        else {
                            LoadMessage.Hide();
                            System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }
                    else {
                        LoadMessage.Hide();
                        System.Windows.Forms.MessageBox.Show(this, ErrorString, "装载供货商供货明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    break;
                // Level 2 works only on DS1 rows loaded by an earlier level-1 drill, so the order
                // must belong to the staff member and date range loaded then.
                case 2:
                    Microsoft.Reporting.WinForms.ReportParameter[] parameters1 = new Microsoft.Reporting.WinForms.ReportParameter[19];
                    // Single quotes are doubled so the filter string stays valid, e.g. A'1 becomes
                    // 进货单编号='A''1'; a null value is matched as the empty string.
                    tempDRS = DS1.Tables[0].Select("进货单编号='" + (staffname ?? "").Replace("'", "''") + "'");
                    if (tempDRS.Length > 0) {
                        LoadMessage.Show();
                        parameters1[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                        // The 业务类型 value 进货 leaves the title suffix empty; any other value marks
                        // the slip as a return.
                        if (tempDRS[0]["业务类型"].ToString().Equals("进货"))
                            parameters1[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "");
                        else
                            parameters1[1] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", "（退货）");
                        // From here on, most fields are read by column position in DS1's table, so
                        // a change in the loader's column order shifts these parameters.
                        parameters1[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempDRS[0][2].ToString());
                        // The direct string casts below require these columns to hold
                        // strings. A DBNull value makes the cast throw.
                        parameters1[3] = new Microsoft.Reporting.WinForms.ReportParameter("付款账户", tempDRS[0][8].ToString());
                        parameters1[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                        parameters1[5] = new Microsoft.Reporting.WinForms.ReportParameter("供货商名称", (string)tempDRS[0][4]);
                        // Supplier phone and address come from FormMain.Bargainer.BargainerListDS,
                        // which the Activated handler loads. No match or a DBNull value gives
                        // empty strings.
                        DataRow[] tDRs = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][4].ToString().Replace("'", "''") + "'");
                        if (tDRs.Length > 0) {
                            if (tDRs[0]["联系电话"] == System.DBNull.Value)
                                parameters1[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");
                            else
                                parameters1[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", (string)tDRs[0]["联系电话"]);
                            if (tDRs[0]["邮政地址"] == System.DBNull.Value)
                                parameters1[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                            else
                                parameters1[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", (string)tDRs[0]["邮政地址"]);
                        }
                        else {
                            parameters1[6] = new Microsoft.Reporting.WinForms.ReportParameter("供货商电话", "");

                            parameters1[7] = new Microsoft.Reporting.WinForms.ReportParameter("供货商地址", "");
                        }
                        // The amount in words is produced only when ClassData.IsValidNumber
                        // accepts the text of column 5; otherwise the words are empty and the
                        // amount is 0.
                        if (ClassData.IsValidNumber(tempDRS[0][5].ToString())) {
                            parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", Money.GetCnString(tempDRS[0][5].ToString()));
                            if (tempDRS[0][5] == System.DBNull.Value)
                                parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                            else
                                parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempDRS[0][5].ToString());
                        }
                        else {
                            parameters1[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                            parameters1[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                        }
                        string PayStatus = "";
                        string payTotal = "";
                        string payFact = "0";
                        // Both the total and the paid amount lose a leading minus sign, so return
                        // slips compare magnitudes. For example, a total of -150 and paid of -100
                        // become 150 and 100, which leaves 50.
                        if (tempDRS[0][5] != System.DBNull.Value) {
                            if (tempDRS[0][5].ToString().Substring(0, 1).Equals("-"))
                                payTotal = tempDRS[0][5].ToString().Substring(1, tempDRS[0][5].ToString().Length - 1);
                            else
                                payTotal = tempDRS[0][5].ToString();
                            payTotal = Money.getMoneyFormatString(payTotal);
                        }
                        if (tempDRS[0][7] != System.DBNull.Value) {
                            if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                payFact = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                            else
                                payFact = tempDRS[0][7].ToString();
                            payFact = Money.getMoneyFormatString(payFact);
                        }
                        decimal LeftMoney = decimal.Parse(payTotal) - decimal.Parse(payFact);
                        // Zero means settled. A positive remainder is a shortfall and a negative
                        // one an overpayment. Column 3 equal to 进货 chooses wording for money paid;
                        // anything else chooses wording for money received.
                        if (LeftMoney == 0) {
                            PayStatus = "已结算";
                        }
                        else if (LeftMoney > 0) {
                            if (tempDRS[0][3].ToString().Equals("进货"))
                                PayStatus = "实付货款: " + payFact + "  未付货款: " + Money.getMoneyFormatString(LeftMoney.ToString());
                            else
                                PayStatus = "已收货款: " + payFact + "  未收货款: " + Money.getMoneyFormatString(LeftMoney.ToString());
                        }
                        else {
                            // The sign is flipped for display: a total of 100 with 120 paid gives
                            // -20, shown as 20 overpaid.
                            LeftMoney = LeftMoney * (-1);
                            if (tempDRS[0][3].ToString().Equals("进货"))
                                PayStatus = "实付货款: " + payFact + "  多付货款: " + Money.getMoneyFormatString(LeftMoney.ToString());
                            else
                                PayStatus = "已收货款: " + payFact + " 多收货款: " + Money.getMoneyFormatString(LeftMoney.ToString());
                        }
                        parameters1[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", PayStatus);
                        parameters1[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", tempDRS[0][17].ToString());
                        parameters1[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                        parameters1[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                        ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                        parameters1[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", User.StaffName);
                        // The placeholder handler name 未知经手人 prints as blank.
                        if (tempDRS[0][9].ToString().Trim().Equals("未知经手人"))
                            parameters1[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                        else
                            parameters1[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)tempDRS[0][9]);
                        parameters1[16] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)tempDRS[0][3]);
                        parameters1[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号", staffname);
                        //显示付款账户类型（付款账户或收款账户）
                        if (tempDRS[0][3].ToString().Equals("进货"))
                            parameters1[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "付款");
                        else
                            parameters1[18] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");

                        // Every one of the 19 slots has been assigned on each branch above, which
                        // SetParameters needs because it takes the whole array.
                        localReport.SetParameters(parameters1);

                        WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD tempJHDDS = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetJHD();
                        // The order lines go into a clone of the DataSetJHD schema. Unlike level
                        // 1, the ten columns are copied by name, one row per matching DS1 row, and
                        // a null 单内序号 becomes 0.
                        tempDS[1] = tempJHDDS.Clone();
                        for (i = 0; i < tempDRS.Length; i++) {
                            DataRow r = tempDS[1].Tables[0].NewRow();
                            r["用户编号"] = tempDRS[i]["用户编号"];
                            r["进货单编号"] = tempDRS[i]["进货单编号"];
                            if (tempDRS[i]["单内序号"] == System.DBNull.Value)
                                r["单内序号"] = 0;
                            else
                                r["单内序号"] = tempDRS[i]["单内序号"];
                            r["商品名称"] = tempDRS[i]["商品名称"];
                            r["计量单位"] = tempDRS[i]["计量单位"];
                            r["进货单价"] = tempDRS[i]["进货单价"];
                            r["进货数量"] = tempDRS[i]["进货数量"];
                            r["金额"] = tempDRS[i]["金额"];
                            r["仓库"] = tempDRS[i]["仓库"];
                            r["备注"] = tempDRS[i]["备注"];

                            tempDS[1].Tables[0].Rows.Add(r);

                        }
                        // This name must match the dataset name in the order slip report
                        // definition.
                        localReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetJHD_进货单详细信息", tempDS[1].Tables[0]));
                        LoadMessage.Hide();

                    }
                    else {
                        // The wait message was never shown on this path, so nothing needs hiding.
                        System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    break;
            }
        }

        /// <summary>
        /// 查询员工进货汇总
        /// </summary>
        private void button1_Click(object sender, EventArgs e) {

            // Enables printing and returns the drill depth to the summary level before the report
            // is rebuilt.
            btnprint.Enabled = true;
            grade = 0;
            // Reset discards the viewer's local report, including its data sources and report
            // definition, so the steps below rebuild the binding the designer set up.
            this.reportViewer.Reset();



            // 初始化本地报表事件
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)(this.员工进货基本信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockStaff)).BeginInit();
            this.SuspendLayout();
            // 
            // 员工进货基本信息BindingSource
            // 
            this.员工进货基本信息BindingSource.DataMember = "员工进货基本信息";
            this.员工进货基本信息BindingSource.DataSource = this.dataSetStockStaff;
            // 
            // dataSetStockStaff
            // 
            this.dataSetStockStaff.DataSetName = "DataSetStockStaff";
            this.dataSetStockStaff.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetStockStaff_员工进货基本信息";
            reportDataSource1.Value = this.员工进货基本信息BindingSource;
            // The data source name must equal the dataset name in ReportstockStaff.rdlc.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportstockStaff.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.员工进货基本信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetStockStaff)).EndInit();
            this.ResumeLayout(false);
            reportViewer.Enabled = true;

            Microsoft.Reporting.WinForms.ReportParameter[] parameters = new Microsoft.Reporting.WinForms.ReportParameter[4];
            parameters[0] = new Microsoft.Reporting.WinForms.ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassUserInfo User = new ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            parameters[1] = new Microsoft.Reporting.WinForms.ReportParameter("操作员", User.StaffName);
            string dayspan = "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            parameters[2] = new Microsoft.Reporting.WinForms.ReportParameter("日期段", dayspan);
            parameters[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());

            // Parameters are set after ReportEmbeddedResource is assigned, because they belong to
            // the loaded report definition.
            this.reportViewer.LocalReport.SetParameters(parameters);

            // 装载员工进货汇总数据
            string ErrorString = "";
            DateTime dt1;
            DateTime dt2;
            dt1 = this.DT1.Value;
            dt2 = this.DT2.Value;
            // Same end-of-day adjustment as in the drillthrough: the end day is included by moving
            // to midnight of the following day.
            dt2 = dt2.Date.AddDays(1);
            if (dt2 < dt1) {
                // The data source is removed on an invalid range so the viewer is left with
                // nothing bound.
                this.reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ClassWaitMessage LoadMessage = new ClassWaitMessage("正在装载数据，请稍候......");
            LoadMessage.Show();
            // Fills DS0 by reference; a false result carries its message in ErrorString.
            if (ClassReport.LoadStockStaffList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, dt1, dt2, ref DS0, ref ErrorString)) {
                if (DS0.Tables[0].Rows.Count >= 0) {
                    // The clone gives an empty table with the typed schema. Values are copied by
                    // position across DS0's column count, so DS0 must not have more columns than
                    // the typed table.
                    DataSetStockStaff tempStaffDS = (DataSetStockStaff)this.dataSetStockStaff.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++) {
                        DataRow r = tempStaffDS.Tables[0].NewRow();
                        for (int j = 0; j < DS0.Tables[0].Columns.Count; j++) {
                            r[j] = DS0.Tables[0].Rows[i][j];
                        }
                        tempStaffDS.Tables[0].Rows.Add(r);
                    }
                    // The form's dataset is replaced by a copy that holds the rows. The binding
                    // source has to be pointed at the new instance because the report data source
                    // refers to the binding source, not to the dataset.
                    this.dataSetStockStaff = (DataSetStockStaff)tempStaffDS.Copy();
                    this.员工进货基本信息BindingSource.DataSource = this.dataSetStockStaff;
                    this.reportViewer.RefreshReport();
                    LoadMessage.Hide();
                }
                else {
                    LoadMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    System.Windows.Forms.MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else {
                LoadMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                System.Windows.Forms.MessageBox.Show(this, ErrorString, "装载员工进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        #region 装载基本资料
        /// <summary>
        /// Slot 0 holds level-1 staff detail and slot 1 holds level-2 order lines; each
        /// drillthrough replaces its own slot. DS0 holds summary rows and DS1 holds the current
        /// staff detail rows.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        private DataSet DS0 = new DataSet();
        private DataSet DS1 = new DataSet();
        /// <summary>
        /// Ensures the supplier list loads on the first activation only, not every time the form
        /// regains focus.
        /// </summary>
        private bool FirstActived = true;
        private void FormStockPrint_Activated(object sender, EventArgs e) {
            if (FirstActived) {
                string ErrorString = "";
                FirstActived = false;
                //读取供货商基本信息
                this.Refresh();
                ClassWaitMessage LoadMessage = new ClassWaitMessage("正在装载数据，请稍候......");
                LoadMessage.Show();
                // On failure the error is shown but the form stays usable; level-2 drillthrough
                // reads BargainerListDS for supplier details.
                if (!FormMain.Bargainer.Load("是", "%", "%", "%", ref ErrorString)) {
                    LoadMessage.Hide();
                    System.Windows.Forms.MessageBox.Show(this, ErrorString, "装载供货商基本信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                LoadMessage.Hide();
            }
        }
        #endregion

        #region 菜单响应

        /// <summary>
        /// 帮助
        /// </summary>
        private void buttonHelp_Click(object sender, EventArgs e) {
            // Placeholder help message; no help content is opened.
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 关闭
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e) {
            // buttonClose is also the form's CancelButton, so Esc reaches the same close.
            this.Close();
        }
        #endregion

        #region 显示提示及快捷键

        #region 取得鼠标的位置
        private void btnprint_MouseMove(object sender, MouseEventArgs e) {
            // e.X is relative to the button, so adding the button's Left gives a form x
            // coordinate. Y is not offset, because the toolbar sits near the top of the form.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }


        private void buttonHelp_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }
        private void buttonClose_MouseMove(object sender, MouseEventArgs e) {
            // The close button sits at the right end of the toolbar, and its tip is shifted 64
            // pixels further left than the others.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y;
        }
        private void button1_MouseMove(object sender, MouseEventArgs e) {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        #endregion

        #region 快捷键对应的提示信息
        /// <summary>
        /// The tip shows the Alt shortcut that matches the &amp; mnemonic in the button text, e.g.
        /// 打印&amp;P gives Alt+P.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();

        }
        private void btnprint_MouseLeave(object sender, EventArgs e) {
            // One label is shared by all four buttons, so leaving any of them hides it.
            labelKeyTip.Hide();

        }
        private void buttonHelp_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();

        }

        private void buttonClose_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }
        private void button1_MouseHover(object sender, EventArgs e) {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e) {
            labelKeyTip.Hide();
        }
        #endregion
        #endregion

        #region 设置按钮位置
        /// <summary>
        /// 设置其他按钮的位置
        /// </summary>
        private void setposition() {

            //设置关闭按钮位置
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            // The close button lines up with the viewer's right edge, and help and print follow to
            // its left with 6-pixel gaps. With Left 125, width 750 and 88-pixel buttons, close is
            // at 787, help at 693 and print at 599.
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;


            // The date controls flow left to right from 6 pixels inside the viewer's left edge,
            // each placed 6 pixels after the previous control's right edge. The labels sit at Top
            // 9 rather than 4 so their text lines up with the pickers.
            label1.Top = 9;
            label1.Left = reportViewer.Left + 6;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width + 6;
            label2.Left = DT1.Left + DT1.Width + 6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width + 6;
            button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
        }

        /// <summary>
        /// 报表控件的回退动作
        /// </summary>
        private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e) {
            // Keeps grade in step with the viewer's back navigation, one level per Back.
            grade = grade - 1;
        }


        /// <summary>
        /// 按键相应
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e) {

            // Enter is turned into Tab, moving focus to the next control; the form sees the key
            // first because Load sets KeyPreview.
            if (e.KeyCode == Keys.Return) {
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        #endregion
    }
}
