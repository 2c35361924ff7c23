/*
 * Shows a list of sales bills for a chosen date range in an embedded RDLC report and lets the user
 * drill into one bill. On load the range defaults to the current month and the viewer shows only
 * header parameters. button1_Click resets the viewer and rebinds it. It then fetches rows through
 * LoadSaleNoPay into DS0, reshapes them into a DataSetSell copy held in showDS, and showDSInReport
 * filters that copy by the two check boxes. A drillthrough reads the bill number, raises grade to
 * 1 and chooses a POS detail layout or a management bill layout (drillToManageSaleBill). Back
 * lowers grade again, and the check boxes only act while grade is 0.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// Report form for sales bills. Control positions are recomputed by setposition after every
    /// size change rather than relying on designer layout.
    /// </summary>
    public class FormNoPaySellPrint : Form
    {
        /// <summary>
        /// Holds the BindingSource created in InitializeComponent and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        /// <summary>
        /// Typed dataset the BindingSource points to at startup; showDSInReport later points the
        /// BindingSource at showDS or tempShowDS instead.
        /// </summary>
        private DataSetSell dataSetSell;
        /// <summary>
        /// The report data source holds this BindingSource, so changing its DataSource is how new
        /// rows reach the report without touching the report's data sources.
        /// </summary>
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
        private System.Windows.Forms.CheckBox checkBoxOnlyNoPay;
        private System.Windows.Forms.CheckBox checkBoxOnlyReturn;

        /// <summary>
        /// Rows of DS1 whose bill number equals the drilled bill; the first match decides POS or
        /// management handling.
        /// </summary>
        private DataRow[] tempDRS;
        /// <summary>
        /// Drill depth: 0 on the list, set to 1 when a drillthrough carries a bill-number
        /// parameter, decremented by reportViewer_Back. The check box handlers refuse changes
        /// unless it is 0.
        /// </summary>
        private int grade;
        /// <summary>
        /// Becomes true after the first successful query; until then toggling a check box does not
        /// refilter anything.
        /// </summary>
        private bool isLoad;

        /// <summary>
        /// Slot 1 receives the POS detail rows built in reportViewer_Drillthrough and handed to the
        /// subreport.
        /// </summary>
        private DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Receives the raw rows returned by LoadSaleNoPay in button1_Click.
        /// </summary>
        DataSet DS0= new DataSet();
        /// <summary>
        /// Receives the sale list for the date range, reloaded on each drillthrough to look up the
        /// drilled bill.
        /// </summary>
        DataSet DS1 = new DataSet();
        /// <summary>
        /// Receives the POS bill lines loaded by LoadPOSSaleDetailByID; column positions in it are
        /// read directly.
        /// </summary>
        DataSet DS7 = new DataSet();
        /// <summary>
        /// DataSetSell-shaped rebuild of DS0 with the extra columns filled; showDS is copied from
        /// it.
        /// </summary>
        DataSet DS = new DataSet();
        /// <summary>
        /// Full result of the last query; every filtered view is built from it, so filtering never
        /// needs a reload.
        /// </summary>
        private DataSetSell showDS = new DataSetSell();
        /// <summary>
        /// Filtered rows for display; its table is cleared and refilled each time a filter is
        /// applied.
        /// </summary>
        private DataSetSell tempShowDS = new DataSetSell();

        /// <summary>
        /// Makes the Activated handler load the customer list only on the first activation.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Name of the report on screen; the Resize handler keeps the form width at 1020 while a
        /// POS bill is shown.
        /// </summary>
        private string currentReport = "销售未收单据";

        /// <summary>
        /// Guard that is set false while code itself changes a check box, so the CheckedChanged
        /// handlers ignore that nested event.
        /// </summary>
        private bool isUserOperate = true;

        /// <summary>
        /// Disposes the designer container, which owns the BindingSource, before the base form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. button1_Click repeats its binding and report-resource steps because
        /// ReportViewer.Reset removes them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNoPaySellPrint));
            this.商品销售信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dataSetSell = new DataSetSell();
            this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnprint = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.DT1 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.DT2 = new System.Windows.Forms.DateTimePicker();
            this.button1 = new System.Windows.Forms.Button();
            this.labelKeyTip = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.checkBoxOnlyNoPay = new System.Windows.Forms.CheckBox();
            this.checkBoxOnlyReturn = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportNoPaySell.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(19, 69);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(721, 357);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(467, 12);
            this.btnprint.Name = "btnprint";
            this.btnprint.Size = new System.Drawing.Size(88, 22);
            this.btnprint.TabIndex = 10;
            this.btnprint.Text = "打印&P";
            this.btnprint.UseVisualStyleBackColor = true;
            this.btnprint.MouseLeave += new System.EventHandler(this.btnprint_MouseLeave);
            this.btnprint.Click += new System.EventHandler(this.btnprint_Click);
            this.btnprint.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnprint_MouseMove);
            this.btnprint.MouseHover += new System.EventHandler(this.btnprint_MouseHover);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(37, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(17, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "从";
            // 
            // DT1
            // 
            this.DT1.Location = new System.Drawing.Point(60, 13);
            this.DT1.Name = "DT1";
            this.DT1.Size = new System.Drawing.Size(112, 21);
            this.DT1.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(178, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(201, 16);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(353, 12);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(88, 22);
            this.button1.TabIndex = 3;
            this.button1.Text = "查看&R";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.MouseLeave += new System.EventHandler(this.button1_MouseLeave);
            this.button1.Click += new System.EventHandler(this.button1_Click);
            this.button1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.button1_MouseMove);
            this.button1.MouseHover += new System.EventHandler(this.button1_MouseHover);
            // 
            // labelKeyTip
            // 
            this.labelKeyTip.AutoSize = true;
            this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
            this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelKeyTip.Location = new System.Drawing.Point(429, 32);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 477;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(673, 12);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 476;
            this.buttonClose.Tag = "60";
            this.buttonClose.Text = "关闭&Q";
            this.buttonClose.MouseLeave += new System.EventHandler(this.buttonClose_MouseLeave);
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            this.buttonClose.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonClose_MouseMove);
            this.buttonClose.MouseHover += new System.EventHandler(this.buttonClose_MouseHover);
            // 
            // buttonHelp
            // 
            this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonHelp.BackColor = System.Drawing.SystemColors.Control;
            this.buttonHelp.Location = new System.Drawing.Point(579, 11);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 475;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // checkBoxOnlyNoPay
            // 
            this.checkBoxOnlyNoPay.AutoSize = true;
            this.checkBoxOnlyNoPay.Location = new System.Drawing.Point(39, 40);
            this.checkBoxOnlyNoPay.Name = "checkBoxOnlyNoPay";
            this.checkBoxOnlyNoPay.Size = new System.Drawing.Size(108, 16);
            this.checkBoxOnlyNoPay.TabIndex = 5;
            this.checkBoxOnlyNoPay.Text = "只显示未收单据";
            this.checkBoxOnlyNoPay.UseVisualStyleBackColor = true;
            this.checkBoxOnlyNoPay.CheckedChanged += new System.EventHandler(this.checkBoxOnlyNoPay_CheckedChanged);
            // 
            // checkBoxOnlyReturn
            // 
            this.checkBoxOnlyReturn.AutoSize = true;
            this.checkBoxOnlyReturn.Location = new System.Drawing.Point(153, 40);
            this.checkBoxOnlyReturn.Name = "checkBoxOnlyReturn";
            this.checkBoxOnlyReturn.Size = new System.Drawing.Size(108, 16);
            this.checkBoxOnlyReturn.TabIndex = 6;
            this.checkBoxOnlyReturn.Text = "只显示退货单据";
            this.checkBoxOnlyReturn.UseVisualStyleBackColor = true;
            this.checkBoxOnlyReturn.CheckedChanged += new System.EventHandler(this.checkBoxOnlyReturn_CheckedChanged);
            // 
            // FormNoPaySellPrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.checkBoxOnlyReturn);
            this.Controls.Add(this.labelKeyTip);
            this.Controls.Add(this.checkBoxOnlyNoPay);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.DT2);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.DT1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnprint);
            this.Controls.Add(this.reportViewer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(770, 0);
            this.Name = "FormNoPaySellPrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormNoPaySellkPrint";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Resize += new System.EventHandler(this.FormStockPrint_Resize);
            this.Activated += new System.EventHandler(this.FormStockPrint_Activated);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormStock_KeyDown);
            this.Load += new System.EventHandler(this.FormStockPrint_Load);
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Sizes the viewer to 750 and centres it; for a form 1000 wide the viewer Left becomes
        /// (1000-750)/2 = 125, and forms no wider than the viewer get Left 10.
        /// </summary>
        public FormNoPaySellPrint()
        {
            InitializeComponent();
            // Set after InitializeComponent so it replaces the designer title.
            this.Text = "销售单列表";
            
            reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            // setposition then overrides the Top and Height just set, using 50 and Height-90, and
            // aligns the other controls to the viewer's edges.
            setposition();
        }

        /// <summary>
        /// Runs when the user returns from a drilled bill: the list report name is restored and
        /// grade drops back, so at grade 0 the check boxes work again.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            currentReport = "销售未收单据";
            grade--;
            // Centring uses the same formula as the constructor, with a 755 width here.
            this.reportViewer.Width = 755;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            setposition();
        }

        /// <summary>
        /// Sets the default range to the whole current month and shows an empty report that carries
        /// only header parameters.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {
            // With KeyPreview on, FormStock_KeyDown sees Enter before the focused control and can
            // turn it into Tab.
            this.KeyPreview = true;  //让父窗口先接收到键盘的消息

            int year, month;
            year= System.DateTime.Now.Year;
            month = System.DateTime.Now.Month;
            // Builds day 1 of the current month as year/month/01 text and parses it; the year is
            // zero-padded to four digits and the month to two.
            string strDT1 =(year.ToString("0000") + "/" + month.ToString("00") + "/01");
            DateTime FirstDay = DateTime.Parse(strDT1);
            DT1.Value = FirstDay;

            // Next month wraps: in month 12, month2 becomes 1 and the year is incremented, so the
            // computed end still falls on the last day of December.
            int month2 = month + 1;
            if (month2 > 12)
            {
                month2 = 1;
                year++;
            }

            string strDT2 = (year.ToString("0000") + "/" + month2.ToString("00") + "/01");
            DateTime FirstDay2 = DateTime.Parse(strDT2);
            //默认时间段为本月份
            System.Globalization.Calendar objCal = System.Globalization.CultureInfo.InvariantCulture.Calendar;
            // Day 1 of the next month minus one day gives the last day of this month whatever its
            // length, e.g. day 29 of month 2 in a leap year.
            DateTime LastDay = objCal.AddDays(FirstDay2, -1);
            DT2.Value = LastDay;

          
            // The viewer stays disabled until a query runs; btnprint_Click prints only while the
            // viewer is enabled.
            reportViewer.Enabled = false;

            //显示内容和参数设置
            ReportParameter[] RptParameters = new ReportParameter[4];

            // The four parameter names must match those declared in the embedded report, or
            // SetParameters throws.
            RptParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            //商店内部的操作员身份识别
            ClassLibraryUserInfo.ClassUserInfo objUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            RptParameters[1] = new ReportParameter("操作员", objUserInfo.StaffName);

            // Date parts are joined without padding, so month 3 day 5 appears as 3-5.
            string str查询时间段 =   "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day+ " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day;
            RptParameters[2] = new ReportParameter("日期段", str查询时间段);

            //打印日期
            RptParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);

            // Parameters are set before RefreshReport so the first render already shows the header
            // values.
            this.reportViewer.LocalReport.SetParameters(RptParameters);
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Prints the current local report through the shared print helper, but only after a query
        /// has enabled the viewer.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (this.reportViewer.Enabled)
            {
                ClassLibraryCommon.PrintReport objPrintReport = new ClassLibraryCommon.PrintReport();
                objPrintReport.printReport(this.reportViewer.LocalReport);
            }
            
        }


        /// <summary>
        /// Re-centres the viewer after any size change; while a POS bill is shown in the Normal
        /// window state the width is pinned to 1020.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            switch(currentReport)
            {
                case  "POS端销售单":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;
            }

            // Same centring rule as the constructor: (form width - viewer width) / 2, or 10 if the
            // form is not wider.
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            setposition();
        }

 

        /// <summary>
        /// e.Report is the target report being opened, not the list; parameters and the subreport
        /// data are set on it, while date errors act on the main viewer.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            string str销售单编号="";
            string str用户编号="";
            string strError="";
            LocalReport localReport = (LocalReport)e.Report;

            //确认报表第1层的查询参数值
            ReportParameterInfoCollection rptParCol = localReport.GetParameters();

            // Only the bill-number parameter matters; finding it sets grade to 1, and if it is
            // absent grade keeps its old value.
            foreach (ReportParameterInfo rptPar in rptParCol)
            {
                switch (rptPar.Name)
                {
                    case "单号":
                        grade = 1;
                        str销售单编号 = rptPar.Values[0];
                        break;
                    default:
                        break;
                }
            }

            // Only depth 1 is handled; any other grade leaves the drilled report as it is.
            switch (grade)
            {
                case 1:
                    {
                        //观察是否是POS端表单。再指导用什么数据集来填充报表
                        ClassLibraryCommon.ClassWaitMessage objWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                        DateTime startDate = this.DT1.Value;
                        DateTime endDate = this.DT2.Value;
                        // Moves the end to midnight after the chosen day so the whole last day is
                        // included; an end picked at 15:30 on day 31 becomes 00:00 of the next
                        // day.
                        endDate = endDate.Date.AddDays(1);
                        // Rejects an end before the start; the start keeps its time of day from
                        // the picker.
                        if (endDate < startDate)
                        {
                            this.reportViewer.LocalReport.DataSources.Clear(); //当无数据时，报表设计器自动设置为全部显示。这样反而会导致问题。
                            MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        objWaitMessage.Show();

                        //销售单号不固定位数的，有从POS端生成的，有从管理端生成的。              
                        if (ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, startDate, endDate, ref DS1, ref strError))   //限定2个日期时间范围内
                        {
                            tempDRS = DS1.Tables[0].Select("销售单编号='" + str销售单编号 + "'");
                            if (tempDRS.Length > 0)
                            {
                                // Column 3 of the list row is the user code; a code starting with
                                // "PO" marks a bill from the POS side.
                                str用户编号 = tempDRS[0][3].ToString();
                                if (str用户编号.Substring(0, 2).Equals("PO"))
                                {
                                    currentReport = "POS端销售单";
                                    // The POS bill layout needs a wider form; the Resize handler
                                    // keeps this width while currentReport names the POS report.
                                    this.Width = 1020;
                                    //超市进销存管理系统
                                    if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, str销售单编号, ref DS7, ref strError))
                                    {
                                        if (DS7.Tables[0].Rows.Count > 0)
                                        {

                                            //设置参数
                                            ReportParameter[] RptParameters = new ReportParameter[9];
                                            RptParameters[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                            RptParameters[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                            RptParameters[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                            RptParameters[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                            RptParameters[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                            RptParameters[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                            RptParameters[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());

                                            string TypeString = "";
                                            // Only an exact user code of "POS退货" adds the return
                                            // suffix to the bill title.
                                            if (str用户编号.Equals("POS退货"))
                                            {
                                                TypeString = "(退货)";
                                            }
                                            
                                            RptParameters[7] = new ReportParameter("单类型", TypeString);
                                            RptParameters[8] = new ReportParameter("单号", str销售单编号);

                                            // The member card is kept only if it has at least
                                            // eight characters and is numeric; a value such as
                                            // "1234" is blanked. This matches the member test in
                                            // drillToManageSaleBill.
                                            if (RptParameters[3].Values[0].Length < 8)
                                            {
                                                RptParameters[3].Values[0] = "";
                                            }
                                            if (!ClassLibraryCommon.ClassData.IsValidNumber(RptParameters[3].Values[0]))
                                            {
                                                RptParameters[3].Values[0] = "";
                                            }
                                            // Parameters are set on the drilled report before its
                                            // subreport data source is added.
                                            localReport.SetParameters(RptParameters);

                                            // 创建子报表的数据集实例
                                            DataSetPOSSaleDetail DS_DetailList = new DataSetPOSSaleDetail();

                                            // Clone copies the schema without rows, so each drill
                                            // starts from an empty detail table.
                                            tempDS[1] = DS_DetailList.Clone();

                                            // Each POS line becomes one subreport row: the first
                                            // two columns are blank, and DS7 columns 7 to 14 fill
                                            // target columns 2 to 9 in order.
                                            for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                            {
                                                DataRow DR = tempDS[1].Tables[0].NewRow();
                                                DR[0] = "";
                                                DR[1] = "";
                                                DR[2] = DS7.Tables[0].Rows[i][7];
                                                DR[3] = DS7.Tables[0].Rows[i][8];
                                                DR[4] = DS7.Tables[0].Rows[i][9];
                                                DR[5] = DS7.Tables[0].Rows[i][10];
                                                DR[6] = DS7.Tables[0].Rows[i][11];
                                                DR[7] = DS7.Tables[0].Rows[i][12];
                                                DR[8] = DS7.Tables[0].Rows[i][13];
                                                DR[9] = DS7.Tables[0].Rows[i][14];
                                                tempDS[1].Tables[0].Rows.Add(DR);
                                            }

                                            // 获取子报表的数据源
                                            ReportDataSource subReportDataSource = new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息",tempDS[1].Tables[0]);
                                            localReport.DataSources.Add(subReportDataSource);
                                        }
                                        else
                                        {
                                            objWaitMessage.Hide();
                                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                        }
                                        objWaitMessage.Hide();
                                    }
                                    else
                                    {
                                        objWaitMessage.Hide();
                                        // On a load failure the main viewer's data sources are
                                        // cleared, so the report does not fall back to showing
                                        // everything.
                                        this.reportViewer.LocalReport.DataSources.Clear(); //当无数据时，报表设计器自动设置为全部显示。这样反而会导致问题。
                                        MessageBox.Show(this, strError, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                    }
                                }
                                else
                                {
                                    // Every other bill is a management bill, and
                                    // drillToManageSaleBill fills parameters and detail rows on
                                    // the same drilled report.
                                    currentReport = "管理端销售单";
                                    drillToManageSaleBill(localReport, str销售单编号);
                                }
                                
                            }
                            else
                            {
                                objWaitMessage.Hide();
                                MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        // The wait message is hidden on every path, including those where it was
                        // already hidden.
                        objWaitMessage.Hide();
                        //还原前面的报表尺寸
                        this.reportViewer.Width = 750;
                        if (this.Width > this.reportViewer.Width)
                        {
                            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        }
                        else
                        {
                            this.reportViewer.Left = 10;
                        }
                        this.reportViewer.Top = 33;
                        this.reportViewer.Height = this.Height - 70;
                        setposition(); 
                        break;
                    }
                default:
                    break;
            }
        }

        //管理端销售单，原来的销售单链接到销售单预览
        private void drillToManageSaleBill( LocalReport localReport, string paraValue)
        {
            // Loads the bill by number and fills all 23 parameters of the management bill report
            // plus its detail subreport. Header fields are read from the first row of the result,
            // which has one row per item.
            string strError="";
            DataSet dataSetSale = new DataSet();

            // Decides whether phone and address come from the member list or the customer list.
            bool IsMemberCard = false;//单内客户是否是会员

            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref dataSetSale, ref strError))
            {
                // Zero rows means the bill was not found; the else branch still sets every
                // parameter so the report can render.
                if (dataSetSale.Tables[0].Rows.Count > 0)
                {

                    // Every slot from 0 to 22 is assigned on each path below; a null entry would
                    // make SetParameters fail.
                    ReportParameter[] RptParameters = new ReportParameter[23];


                    RptParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    RptParameters[1] = new ReportParameter("开单日期", dataSetSale.Tables[0].Rows[0]["销售日期"].ToString());
                    RptParameters[2] = new ReportParameter("收款账户", dataSetSale.Tables[0].Rows[0]["货款收款账户"].ToString());
                    RptParameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    RptParameters[4] = new ReportParameter("出货仓库", dataSetSale.Tables[0].Rows[0]["仓库"].ToString());
                    RptParameters[5] = new ReportParameter("购货单位名称", dataSetSale.Tables[0].Rows[0]["顾客"].ToString());

                    //获取地址和电话。先得到往来单位或会员信息。
                    strError = "";
                    // Both lists are reloaded on each drill; if either load fails, phone and
                    // address fall back to blanks.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref strError)       //读取往来单位资料
                     && FormMain.MemberBaseInfo.Load(ref strError))       //读取顾客（会员）资料
                    {
                        DataRow[] foundRow = null;
                        //如果是会员则查找会员的联系电话地址
                        if (dataSetSale.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 && ClassLibraryCommon.ClassData.IsValidNumber(dataSetSale.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            IsMemberCard = true;
                            // Single quotes are doubled so a name containing a quote does not
                            // break the DataTable.Select filter.
                            foundRow = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + dataSetSale.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!IsMemberCard)
                        {
                            foundRow = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + dataSetSale.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        // foundRow is always assigned by one of the two branches above, and an
                        // empty match blanks phone and address.
                        if (foundRow.Length > 0)
                        {
                            //Tables[0].Rows[0]["联系电话"]、Tables[0].Rows[0]["地址"] 为数据库空时，自动默认为"" 
                            if (IsMemberCard)//会员 带个手机
                            {
                                string strContackTel = "";
                                if (foundRow[0]["联系电话"] != System.DBNull.Value)
                                {
                                    // A member's landline and mobile are joined with a space, e.g.
                                    // "123" and "456" give "123 456"; with only a mobile the
                                    // result is "456".
                                    strContackTel = strContackTel + foundRow[0]["联系电话"].ToString() + ' ';
                                }
                                if (foundRow[0]["手机电话"] != System.DBNull.Value)
                                {
                                    strContackTel += foundRow[0]["手机电话"].ToString();
                                }
                                RptParameters[6] = new ReportParameter("购货单位电话", strContackTel);
                            }
                            else//非会员
                            {

                                // Non-members show only the landline; a null value becomes an
                                // empty string.
                                if (foundRow[0]["联系电话"] == System.DBNull.Value)
                                {
                                    RptParameters[6] = new ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    RptParameters[6] = new ReportParameter("购货单位电话", foundRow[0]["联系电话"].ToString());
                                }
                            }
                            // The postal address is used for both members and non-members; a null
                            // value gives an empty string.
                            if (foundRow[0]["邮政地址"] == System.DBNull.Value)
                            {
                                RptParameters[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                RptParameters[7] = new ReportParameter("购货单位地址", foundRow[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            RptParameters[6] = new ReportParameter("购货单位电话", "");
                            RptParameters[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        RptParameters[6] = new ReportParameter("购货单位电话", "");
                        RptParameters[7] = new ReportParameter("购货单位地址", "");
                    }

                    //金额是4位小数，大写金额只支持2位
                    if (ClassLibraryCommon.ClassData.IsValidNumber(dataSetSale.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        RptParameters[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(dataSetSale.Tables[0].Rows[0]["总金额"].ToString()));

                        // A null total inside the numeric branch still yields "0".
                        if (dataSetSale.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                            RptParameters[9] = new ReportParameter("金额", "0");
                        else
                            RptParameters[9] = new ReportParameter("金额", dataSetSale.Tables[0].Rows[0]["总金额"].ToString());

                    }
                    else
                    {
                        RptParameters[8] = new ReportParameter("金额大写", "");
                        RptParameters[9] = new ReportParameter("金额", "0");
                    }
                    //设置结算状态
                    string strPatdAmount = ""; decimal calcAmount;
                    string strTotalAmount = "";
                    string strResiduePayAmount = "";

                    // A leading minus is stripped so the total is compared as a magnitude;
                    // "-120.5" becomes "120.5" before money formatting.
                    if (dataSetSale.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (dataSetSale.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strTotalAmount = dataSetSale.Tables[0].Rows[0]["总金额"].ToString().Substring(1, dataSetSale.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strTotalAmount = dataSetSale.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        strTotalAmount = ClassLibraryCommon.Money.getMoneyFormatString(strTotalAmount);
                    }
                    // The received amount is stripped of its sign and formatted the same way, so
                    // both sides of the comparison use the same form.
                    if (dataSetSale.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (dataSetSale.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            strResiduePayAmount = dataSetSale.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, dataSetSale.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            strResiduePayAmount = dataSetSale.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        strResiduePayAmount = ClassLibraryCommon.Money.getMoneyFormatString(strResiduePayAmount);
                    }



                    // Outstanding = total - received, with an empty string counted as 0; total 100
                    // and received 60 give 40 owed, while received 120 gives -20, i.e. 20
                    // overpaid.
                    calcAmount = decimal.Parse(strTotalAmount == "" ? "0" : strTotalAmount) - decimal.Parse(strResiduePayAmount == "" ? "0" : strResiduePayAmount);

                    // Returns use paid and overpaid wording, and sales use received and
                    // over-received wording; the arithmetic is the same in both branches.
                    if (dataSetSale.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (calcAmount == 0)
                        {
                            strPatdAmount = "已结清";
                        }
                        else if (calcAmount > 0)
                        {
                            strPatdAmount = "实付货款: " + strResiduePayAmount + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(calcAmount.ToString());
                        }
                        else
                        {
                            // A negative difference is flipped positive so the overpaid figure
                            // prints without a sign.
                            calcAmount = calcAmount * (-1);
                            strPatdAmount = "实付货款: " + strResiduePayAmount + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(calcAmount.ToString());
                        }
                    }
                    else
                    {
                        if (calcAmount == 0)
                        {
                            strPatdAmount = "已结清";
                        }
                        else if (calcAmount > 0)
                        {
                            strPatdAmount = "实收货款: " + strResiduePayAmount + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(calcAmount.ToString());
                        }
                        else
                        {
                            calcAmount = calcAmount * (-1);
                            strPatdAmount = "实收货款: " + strResiduePayAmount + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(calcAmount.ToString());
                        }
                    }

                    // Settlement text is "已结清" when the difference is exactly zero.
                    RptParameters[10] = new ReportParameter("结算状态", strPatdAmount);

                    RptParameters[11] = new ReportParameter("备注", dataSetSale.Tables[0].Rows[0]["备注"].ToString());


                    RptParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    RptParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    //商店内部的操作员身份识别
                    ClassLibraryUserInfo.ClassUserInfo objUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    RptParameters[14] = new ReportParameter("制单人", objUserInfo.StaffName);
                    RptParameters[15] = new ReportParameter("经手人", dataSetSale.Tables[0].Rows[0]["收款员"].ToString());

                    // Return bills get return labels, a payment account type, an inbound warehouse
                    // type and no discount line.
                    if (dataSetSale.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        RptParameters[16] = new ReportParameter("单类型", "(退货)");
                        RptParameters[17] = new ReportParameter("单号类型", "退货");
                        RptParameters[18] = new ReportParameter("单号", paraValue); 
                        RptParameters[19] = new ReportParameter("账户类型", "付款");
                        RptParameters[20] = new ReportParameter("仓库类型", "入库");
                        RptParameters[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        RptParameters[16] = new ReportParameter("单类型", "");
                        RptParameters[17] = new ReportParameter("单号类型", "销售");
                        RptParameters[18] = new ReportParameter("单号", paraValue);
                        RptParameters[19] = new ReportParameter("账户类型", "收款");
                        RptParameters[20] = new ReportParameter("仓库类型", "出库");

                        //计算销售单的折扣
                        decimal totalPrice = 0; decimal salePrice = 0; decimal amountTimePrice = 0;

                        int j;
                        for (j = 0; j < dataSetSale.Tables[0].Rows.Count; j++)
                        {
                            // A null retail price or quantity counts as 0, so that line adds
                            // nothing.
                            if (dataSetSale.Tables[0].Rows[j]["零售价"] != System.DBNull.Value)
                            {
                                salePrice = decimal.Parse(dataSetSale.Tables[0].Rows[j]["零售价"].ToString());
                            }
                            else
                            {
                                salePrice = 0;
                            }

                            if (dataSetSale.Tables[0].Rows[j]["销售数量"] != System.DBNull.Value)
                            {
                                amountTimePrice = decimal.Parse(dataSetSale.Tables[0].Rows[j]["销售数量"].ToString());
                            }
                            else
                            {
                                amountTimePrice = 0;
                            }

                            totalPrice = totalPrice + salePrice * amountTimePrice;
                        }
                        string strTotalDiscount = "";
                        // With no retail total the discount would divide by zero, so a text label
                        // is shown instead.
                        if (totalPrice == 0)
                        {
                            strTotalDiscount = "商品原价无效";
                        }
                        else
                        {
                            // The discount is expressed in tenths. For example, a bill total of 80 over
                            // totalPrice 100 gives 8, shown as "8折", and 7.26 shows as "7.3". A
                            // zero result formats as an empty string under "#.#".
                            decimal calcDiscount = decimal.Parse(strTotalAmount == "" ? "0" : strTotalAmount) * 10 / totalPrice;
                            strTotalDiscount = "商品总折扣：" + calcDiscount.ToString("#.#") + "折";
                        }
                        RptParameters[21] = new ReportParameter("折扣信息", strTotalDiscount);
                    }

                    // The footer text is shared across reports and read from FormMain.
                    RptParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    // Parameters are set first; the detail data source added next is attached to
                    // the same drilled report.
                    localReport.SetParameters(RptParameters);

                    // 创建子报表的数据集实例
                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dataSetXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();

                    for (int i = 0; i < dataSetSale.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = dataSetXSD.Tables[0].NewRow();
                        DR["用户编号"] = dataSetSale.Tables[0].Rows[i]["用户编号"];
                        DR["销售单编号"] = dataSetSale.Tables[0].Rows[i]["销售单编号"];
                        // A null line number is stored as 0.
                        if (dataSetSale.Tables[0].Rows[i]["单内序号"] != System.DBNull.Value)
                        {
                            DR["单内序号"] = dataSetSale.Tables[0].Rows[i]["单内序号"];
                        }
                        else
                        {
                            DR["单内序号"] = 0;
                        }
                        DR["商品名称"] = dataSetSale.Tables[0].Rows[i]["商品名称"];
                        DR["计量单位"] = dataSetSale.Tables[0].Rows[i]["计量单位"];

                        DR["销售单价"] = dataSetSale.Tables[0].Rows[i]["销售单价"];

                        DR["销售数量"] = dataSetSale.Tables[0].Rows[i]["销售数量"];

                        DR["金额"] = dataSetSale.Tables[0].Rows[i]["金额"];

                        DR["备注"] = dataSetSale.Tables[0].Rows[i]["备注"];
                        dataSetXSD.Tables[0].Rows.Add(DR);
                    }

                    // 获取子报表的数据源
                    ReportDataSource subReportDataSource = new ReportDataSource("DataSetXSD_销售单详细信息", dataSetXSD.Tables[0]);
                    localReport.DataSources.Add(subReportDataSource);
                }
                else
                {
                    // For a missing bill, all 23 parameters get placeholders and an empty detail
                    // table is attached, so the drilled report still renders before the message
                    // appears.
                    ReportParameter[] RptParameters = new ReportParameter[23];

                    RptParameters[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    RptParameters[1] = new ReportParameter("开单日期", "");
                    RptParameters[2] = new ReportParameter("收款账户", "");
                    RptParameters[3] = new ReportParameter("打印日期", System.DateTime.Today.Year + "-" + System.DateTime.Today.Month + "-" + System.DateTime.Today.Day);
                    RptParameters[4] = new ReportParameter("出货仓库", "");
                    RptParameters[5] = new ReportParameter("购货单位名称", "");
                    RptParameters[6] = new ReportParameter("购货单位电话", "");
                    RptParameters[7] = new ReportParameter("购货单位地址", "");
                    RptParameters[8] = new ReportParameter("金额大写", "");
                    RptParameters[9] = new ReportParameter("金额", "0");
                    RptParameters[10] = new ReportParameter("结算状态", "");
                    RptParameters[11] = new ReportParameter("备注", "");


                    RptParameters[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    RptParameters[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);

                    //商店内部的操作员身份识别
                    ClassLibraryUserInfo.ClassUserInfo objUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    RptParameters[14] = new ReportParameter("制单人", objUserInfo.StaffName);
                    RptParameters[15] = new ReportParameter("经手人", "");
                    RptParameters[16] = new ReportParameter("单类型", "");
                    RptParameters[17] = new ReportParameter("单号类型", "销售");
                    RptParameters[18] = new ReportParameter("单号", paraValue);
                    RptParameters[19] = new ReportParameter("账户类型", "收款");
                    RptParameters[20] = new ReportParameter("仓库类型", "出库");
                    RptParameters[21] = new ReportParameter("折扣信息", "");

                    RptParameters[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);

                    localReport.SetParameters(RptParameters);


                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD dataSetXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    ReportDataSource subReportDataSource = new ReportDataSource("DataSetXSD_销售单详细信息", dataSetXSD.Tables[0]);
                    localReport.DataSources.Add(subReportDataSource);

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                // When the load call itself fails, no parameters or data are set on the drilled
                // report and only the error is shown.
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + strError, "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。"); 
        }

        /// <summary>
        /// buttonClose is also the form's CancelButton, so Esc reaches this close path too.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
        #region 建议键碰撞
        /// <summary>
        /// Runs the query: rebuilds the report binding, sets header parameters, loads the rows and
        /// shows them through showDSInReport.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)//查询
        {
            // Printing becomes available from the first query onward, even if the load below
            // fails.
            btnprint.Enabled = true;

            // Reset removes the report definition and data sources, so the binding and embedded
            // resource are set again just as in InitializeComponent.
            this.reportViewer.Reset();

            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();

            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).BeginInit();
            this.SuspendLayout();
            // 
            // 商品销售信息BindingSource
            // 
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            // 
            // dataSetSell
            // 
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;

            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            // The data source still wraps the same BindingSource, so showDSInReport can later
            // switch rows by changing its DataSource.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportNoPaySell.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);

            // An enabled viewer is what btnprint_Click checks before printing.
            this.reportViewer.Enabled = true;

            //显示内容和参数设置
            ReportParameter[] RptParameters = new ReportParameter[4];

            RptParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);

            //商店内部的操作员身份识别
            ClassLibraryUserInfo.ClassUserInfo objUserInfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            RptParameters[1] = new ReportParameter("操作员", objUserInfo.StaffName);

            string str查询时间段 = "起始日期：" + this.DT1.Value.Year + "-" + this.DT1.Value.Month + "-" + this.DT1.Value.Day + " 终止日期：" + this.DT2.Value.Year + "-" + this.DT2.Value.Month + "-" + this.DT2.Value.Day;
            RptParameters[2] = new ReportParameter("日期段", str查询时间段);

            //打印日期
            RptParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);

            // Parameters are set before the date check, so the header updates even when the range
            // is rejected.
            this.reportViewer.LocalReport.SetParameters(RptParameters);

            string strError = "";

            DateTime startDate = DT1.Value;
            DateTime endDate = DT2.Value;
            // Same end-of-day adjustment as in the drillthrough: the end becomes midnight after
            // the chosen day.
            endDate = endDate.Date.AddDays(1);
            if (endDate < startDate)
            {
                this.reportViewer.LocalReport.DataSources.Clear(); //当无数据时，报表设计器自动设置为全部显示。这样反而会导致问题。
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage objWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            objWaitMessage.Show();

            // On success DS0 holds the bills in the range; on failure the report's data sources
            // are cleared and the error is shown.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleNoPay(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, startDate, endDate, ref DS0, ref strError))
            {
                if (DS0.Tables[0].Rows.Count >= 0)
                {

                    //因为统一同一个报表要显示不同的数据集，这时报表显示的列可能4个，也可能5个。但实际只需要4个列
                    DataSetSell tempDS = new DataSetSell();
                    // Clone gives an empty DataSetSell schema; each DS0 column is copied by name,
                    // so every DS0 column name must exist in that table or the assignment throws.
                    DS = tempDS.Clone();
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow DR = DS.Tables[0].NewRow();
                        for (int j = 0; j < DS0.Tables[0].Columns.Count; j++)
                        {
                            DR[DS0.Tables[0].Columns[j].ColumnName] = DS0.Tables[0].Rows[i][j];
                        }

                        // The listed positions refer to the DataSetSell table, not DS0, and are
                        // given zero or empty defaults for each row.
                        DR[11] = 0;
                        DR[12] = "";
                        DR[13] = "";
                        DR[14] = 0;
                        DR[15] = 0;
                        DR[16] = 0;
                        DR[20] = "";
                        DR[21] = "";
                        DR[22] = "";

                        DS.Tables[0].Rows.Add(DR);
                    }
                    // isLoad lets later check box changes refilter without another query.
                    isLoad = true;
                    // Copy makes showDS hold its own rows, so clearing tempShowDS or rebuilding DS
                    // never changes it.
                    showDS = (DataSetSell)DS.Copy();

                    showDSInReport();

                    objWaitMessage.Hide();
                }
                else
                {
                    objWaitMessage.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear(); //当无数据时，报表设计器自动设置为全部显示。这样反而会导致问题。
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
            {
                objWaitMessage.Hide();
                this.reportViewer.LocalReport.DataSources.Clear(); //当无数据时，报表设计器自动设置为全部显示。这样反而会导致问题。
                MessageBox.Show(this, strError, "装载商品进货汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            //还原前面的报表尺寸
            this.reportViewer.Width = 755;
            if (this.Width > this.reportViewer.Width)
            {
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            }
            else
            {
                this.reportViewer.Left = 10;
            }
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            setposition();
        }

        //根据两个checkBox的状态把数据绑定到BindingSource
        private void showDSInReport()
        {
            // "Only unpaid" wins over "only returns"; the CheckedChanged handlers keep at most one
            // of them checked.
            if (checkBoxOnlyNoPay.Checked)
            {
                tempShowDS.Tables[0].Rows.Clear();
                // Keeps rows whose total differs from the received amount, sorted by sale date
                // ascending; a bill with total 100 and received 100 is dropped.
                DataRow[] tempRows = showDS.Tables[0].Select("总金额 <> 收款金额", "销售日期 asc");
                for (int i = 0; i < tempRows.Length; i++)
                {
                    DataRow newRow = tempShowDS.Tables[0].NewRow();
                    // Rows are copied by column name; tempShowDS has the same DataSetSell schema
                    // as showDS, so every name exists.
                    for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                    {
                        newRow[showDS.Tables[0].Columns[j].ColumnName] = tempRows[i][showDS.Tables[0].Columns[j].ColumnName];
                    }
                    tempShowDS.Tables[0].Rows.Add(newRow);
                }

                // Switching the BindingSource's DataSource keeps its DataMember, so the report
                // reads the same table name from the new dataset.
                this.商品销售信息BindingSource.DataSource = tempShowDS;
                this.reportViewer.RefreshReport();
                return;
            }

            if (checkBoxOnlyReturn.Checked)
            {
                tempShowDS.Tables[0].Rows.Clear();

                // Keeps only rows whose business type is the return type, also sorted by sale
                // date.
                DataRow[] tempRows = showDS.Tables[0].Select("业务类型='退货'", "销售日期 asc");
                for (int i = 0; i < tempRows.Length; i++)
                {
                    DataRow newRow = tempShowDS.Tables[0].NewRow();
                    for (int j = 0; j < showDS.Tables[0].Columns.Count; j++)
                    {
                        newRow[showDS.Tables[0].Columns[j].ColumnName] = tempRows[i][showDS.Tables[0].Columns[j].ColumnName];
                    }
                    tempShowDS.Tables[0].Rows.Add(newRow);
                }

                this.商品销售信息BindingSource.DataSource = tempShowDS;
                this.reportViewer.RefreshReport();
                return;
            }

            // With neither box checked, the full unfiltered result is shown in the order it was
            // loaded.
            this.商品销售信息BindingSource.DataSource = showDS;
            this.reportViewer.RefreshReport();
        }

        /// <summary>
        /// Shows the shortcut hint 20 pixels right of and below the last pointer position recorded
        /// by the MouseMove handler.
        /// </summary>
        private void button1_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// Adding the button's Left turns the pointer X into form coordinates; Y stays relative to
        /// the button, which setposition places at Top 4.
        /// </summary>
        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;//button1的横坐标就是面板内横坐标，
            MouseY = e.Y;       //纵坐标是button1的纵坐标+纵坐标

        }

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;//button1的横坐标就是面板内横坐标，
            MouseY = e.Y;       //纵坐标是button1的纵坐标+纵坐标
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;//button1的横坐标就是面板内横坐标，
            MouseY = e.Y;       //纵坐标是button1的纵坐标+纵坐标
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // The close button's hint uses the same formula shifted 64 pixels further left.
            MouseX = e.X + buttonClose.Left - 64;//button1的横坐标就是面板内横坐标，
            MouseY = e.Y;       //纵坐标是button1的纵坐标+纵坐标
        }

        /// <summary>
        /// Lays the controls out around the viewer: Close, Help and Print are right-aligned to the
        /// viewer's right edge with 6-pixel gaps, and the date row starts at its left edge.
        /// </summary>
        private void setposition()
        {
            this.reportViewer.Top = 50;
            this.reportViewer.Height = this.Height - 90;

            // With viewer Left 125 and Width 750 the right edge is 875, so Close (width 88) sits
            // at 787, Help at 787-88-6 = 693 and Print at 693-94 = 599.
            this.buttonClose.Left = this.reportViewer.Left +this.reportViewer.Width -buttonClose.Width;
            this.buttonClose.Top = 4;

            this.buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;
            this.btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            this.btnprint.Top = 4;

            this.label1.Top = 9;
            this.label1.Left = this.reportViewer.Left;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;
            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;
            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;

            // The check boxes form a second row under the date pickers, each lined up with the
            // left edge of one picker.
            checkBoxOnlyNoPay.Top = 30;
            checkBoxOnlyNoPay.Left = this.DT1.Left;
            checkBoxOnlyReturn.Top = 30;
            checkBoxOnlyReturn.Left = this.DT2.Left;

        }

        /// <summary>
        /// Last pointer position in form coordinates; MouseMove handlers write it and MouseHover
        /// handlers read it to place the hint.
        /// </summary>
        int MouseX, MouseY;
        #endregion

        /// <summary>
        /// Enter moves focus to the next control through a Tab keystroke; this works because
        /// KeyPreview is set in the Load handler.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Loads the customer list only on the first activation; Refresh paints the form before the
        /// wait message appears.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (FirstActived)
            {
                string strError = "";

                FirstActived = false;
                this.Refresh();

                ClassLibraryCommon.ClassWaitMessage objWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                objWaitMessage.Show();

                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref strError))
                {
                    objWaitMessage.Hide();
                    strError = strError + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, strError, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                objWaitMessage.Hide();
            }
        }

        /// <summary>
        /// Keeps the two filters mutually exclusive and refilters the list. At grade above 0 the
        /// user's change is undone and a message asks to return to the top level.
        /// </summary>
        private void checkBoxOnlyNoPay_CheckedChanged(object sender, EventArgs e)
        {
            if (isUserOperate)
            {
                if (grade == 0)
                {
                    if (checkBoxOnlyNoPay.Checked)
                    {
                        // The guard makes the nested CheckedChanged from unchecking the other box
                        // return at once, so the list is filtered only once.
                        isUserOperate = false;
                        checkBoxOnlyReturn.Checked = false;
                        isUserOperate = true;
                    }

                    if (isLoad)
                    {
                        showDSInReport();
                    }
                }
                else
                {
                    isUserOperate = false;
                    // Flipping the box back raises CheckedChanged again; the guard makes that
                    // nested call a no-op.
                    checkBoxOnlyNoPay.Checked = !checkBoxOnlyNoPay.Checked;
                    isUserOperate = true;
                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }

        /// <summary>
        /// Mirror of the unpaid handler: checking this box unchecks the other, and the change is
        /// refused unless grade is 0.
        /// </summary>
        private void checkBoxOnlyReturn_CheckedChanged(object sender, EventArgs e)
        {
            if (isUserOperate)
            {
                if (grade == 0)
                {
                    if (checkBoxOnlyReturn.Checked)
                    {
                        isUserOperate = false;
                        checkBoxOnlyNoPay.Checked = false;
                        isUserOperate = true;
                    }

                    // Refiltering waits until a query has filled showDS; before that only the box
                    // state changes.
                    if (isLoad)
                    {
                        showDSInReport();
                    }
                }
                else
                {
                    isUserOperate = false;
                    // Restores the previous state under the guard, so this reversal neither
                    // refilters nor shows the message twice.
                    checkBoxOnlyReturn.Checked = !checkBoxOnlyReturn.Checked;
                    isUserOperate = true;
                    MessageBox.Show(this, "必须返回报表首层才可执行此操作！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
        }
    }
}
