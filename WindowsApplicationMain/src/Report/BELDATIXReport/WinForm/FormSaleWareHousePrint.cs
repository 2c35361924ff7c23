/*
 * Shows a sales summary report over a date range in a local-mode ReportViewer and lets the user
 * drill from it into finer reports. The 查看 button (button1) loads the sale list for DT1..DT2 into
 * DS0, drops "POS收应收款" rows and binds the rest to the summary report. A drillthrough on a "仓库"
 * parameter filters DS0 down to that warehouse; this is grade 1. A drillthrough on a "单号"
 * parameter finds the bill in DS0 and loads either POS detail into DS7 or a management bill
 * through drillToManageSaleBill; this is grade 2. Drilling only works after a query has filled
 * DS0. Back steps grade down, and every size change recentres the viewer and calls setposition.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using Microsoft.Reporting.WinForms;
using System.Globalization;
namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// The form keeps the report level on screen in two fields, grade and currentReport.
    /// button1_Click resets them, reportViewer_Drillthrough raises them and reportViewer_Back
    /// lowers them. Resize, Back and printing all branch on these fields.
    /// </summary>
    public class FormSaleWareHousePrint : Form
    {
        /// <summary>
        /// Slot 0 holds a DataSetSell clone filled with summary or per-warehouse rows, and slot 1
        /// holds POS detail rows. The report data sources reference these tables, so they live in a
        /// field and not in a local.
        /// </summary>
        DataSet[] tempDS = new DataSet[2]; //临时变量
        /// <summary>
        /// DS0 receives the sale list for the last queried date range. Drillthrough selects from it
        /// by "仓库" or "销售单编号" instead of querying again, so it must be filled by button1_Click
        /// first.
        /// </summary>
        DataSet DS0 = new DataSet(); 
        /// <summary>
        /// DS7 receives POS sale detail by ref. Its columns are read by position: columns 0–6 of
        /// the first row give header values, and columns 7–14 of every row give line values.
        /// </summary>
        DataSet DS7 = new DataSet(); 

        /// <summary>
        /// This flag makes the customer-list load in the Activated handler run on the first
        /// activation only, not each time the form regains focus.
        /// </summary>
        private bool FirstActived = true; //第一次进入事件的标志

        /// <summary>
        /// This field names the report level on screen. Resize forces a width of 1020 for "POS端销售单"
        /// and "店铺/仓库销售明细", and Back switches it between the detail and summary names.
        /// </summary>
        string currentReport = "店铺/仓库销售汇总"; //当前报表单件的东西

        DataRow[] tempDRS;
        /// <summary>
        /// button1_Click sets grade to 0 and drillthrough sets it to 1 or 2. btnprint_Click passes
        /// an extra (byte)0 argument only at 1, and Back decrements it to pick the viewer width.
        /// </summary>
        int grade; //这是显示等级,取值为0，1，2。
        /// <summary>
        /// These fields hold the drillthrough date check. button1_Click declares locals with the
        /// same names, which shadow them there.
        /// </summary>
        DateTime BeginDate;
        DateTime EndDate;

        /// <summary>
        /// MouseX and MouseY hold the last mouse position from a button's MouseMove, with X turned
        /// into form coordinates. The Hover handlers place labelKeyTip 20 pixels right of and below
        /// this point.
        /// </summary>
        int MouseX = 0; //鼠标X位置
        int MouseY = 0; //鼠标Y位置

        #region 释放Dispose
        /// <summary>
        /// The components container owns the BindingSource created in InitializeComponent, so it is
        /// disposed only on an explicit dispose and before the base form is torn down.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region 设计器支持所需的方法 - 不要
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleWareHousePrint));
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
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleWareHouse.rdlc";
            this.reportViewer.Location = new System.Drawing.Point(19, 49);
            this.reportViewer.Name = "reportViewer";
            this.reportViewer.ShowPrintButton = false;
            this.reportViewer.Size = new System.Drawing.Size(721, 377);
            this.reportViewer.TabIndex = 0;
            this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
            this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
            // 
            // btnprint
            // 
            this.btnprint.Enabled = false;
            this.btnprint.Location = new System.Drawing.Point(453, 21);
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
            this.label2.Location = new System.Drawing.Point(178, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(17, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "到";
            // 
            // DT2
            // 
            this.DT2.Location = new System.Drawing.Point(201, 7);
            this.DT2.Name = "DT2";
            this.DT2.Size = new System.Drawing.Size(134, 21);
            this.DT2.TabIndex = 2;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(341, 12);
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
            this.labelKeyTip.Location = new System.Drawing.Point(408, 36);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 516;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(652, 16);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 515;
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
            this.buttonHelp.Location = new System.Drawing.Point(558, 15);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 514;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleWareHousePrint
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(762, 438);
            this.Controls.Add(this.labelKeyTip);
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
            this.Name = "FormSaleWareHousePrint";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSaleWareHousrPrint";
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
        #endregion

        private System.ComponentModel.IContainer components;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// button1_Click replaces this data set with a copy of freshly filtered rows and points the
        /// BindingSource at the new instance.
        /// </summary>
        private DataSetSell dataSetSell;
        /// <summary>
        /// The summary report's "DataSetSell_商品销售信息" data source is bound to this BindingSource.
        /// Swapping its DataSource therefore changes what the next RefreshReport renders.
        /// </summary>
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;

        #region 构造函数
        /// <summary>
        /// The constructor fixes the viewer at 750 wide and centres it when the form is wider. For
        /// a form width of 770, Left = (770 - 750) / 2 = 10; a narrower form pins Left at 10.
        /// </summary>
        public FormSaleWareHousePrint()
        {
            this.InitializeComponent();
            // This replaces the designer caption set in InitializeComponent.
            this.Text = "店铺/仓库销售汇总表";

            this.reportViewer.Width = 750;
            if (this.Width > this.reportViewer.Width)
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            else
                this.reportViewer.Left = 10;

            this.reportViewer.Top = 33;
            // The viewer sits 33 pixels down, below the row of date pickers and buttons, and takes
            // the form height minus 70. setposition then lines the controls up against its new
            // edges.
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }
        #endregion
        #region 设置窗口事件处理函数
        #region 界面加载的事件处理
        /// <summary>
        /// On load the handler defaults the range to the whole current month, disables the viewer
        /// until a query runs, and renders the empty summary with header parameters.
        /// </summary>
        private void FormStockPrint_Load(object sender, EventArgs e)
        {

            // KeyPreview lets FormStock_KeyDown see Enter before the focused control does.
            this.KeyPreview = true;
            int m_11 = DateTime.Now.Year;
            int m_22 = DateTime.Now.Month;
            // This builds the first of the current month as "yyyy/MM/01" text. Parsing it relies
            // on the current culture accepting that layout.
            string m_1n = m_11.ToString("0000") + "/" + m_22.ToString("00") + "/01";
            DateTime dcT1 = DateTime.Parse(m_1n);
            DT1.Value = dcT1; //设置日期为月初

            // The next month is computed so that the day before its first is the month end. In
            // December, 12 + 1 = 13 rolls to 1 and the year is incremented, so the end is the last
            // day of December.
            int m_2n = m_22 + 1;
            if (m_2n > 12)
            {
                m_2n = 1;
                m_11++;
            }

            string m_cm1 = m_11.ToString("0000") + "/" + m_2n.ToString("00") + "/01";
            DateTime d1 = DateTime.Parse(m_cm1);
            System.Globalization.Calendar c1 = CultureInfo.InvariantCulture.Calendar;
            // Stepping back one day from the first of the next month gives the last day of the
            // current month, whatever its length (28 to 31 days).
            DateTime d2 = c1.AddDays(d1, -1);
            DT2.Value = d2;    //设置日期为月底

            // btnprint_Click checks this Enabled flag, so printing does nothing until
            // button1_Click enables the viewer. btnprint itself also starts disabled.
            this.reportViewer.Enabled = false;

            // The parameter names must match those declared in ReportSaleWareHouse.rdlc. The date
            // text is built without zero padding, for example "起始日期：Y-M-D", from the defaults set
            // above.
            ReportParameter[] para = new ReportParameter[4];
            para[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo cui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[1] = new ReportParameter("操作员", cui.StaffName);
            para[2] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());
            para[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(para);

            // This renders the empty dataSetSell bound in InitializeComponent, so the header shows
            // before any data is loaded.
            this.reportViewer.RefreshReport();

        }
        #endregion

        #region 打印按钮的事件处理
        /// <summary>
        /// Printing uses the viewer's LocalReport. At grade 1 it calls the printReport overload
        /// with a (byte)0 argument; at every other grade it calls the one-argument overload.
        /// </summary>
        private void btnprint_Click(object sender, EventArgs e)
        {
            if (this.reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport printR;
                printR = new ClassLibraryCommon.PrintReport();
                if (grade == 1)
                {
                    printR.printReport(this.reportViewer.LocalReport, (byte)0);
                }
                else
                {
                    printR.printReport(this.reportViewer.LocalReport);
                }
            }
            else
            {
                return;
            }
        }
        #endregion

        #region 按钮事件处理
        /// <summary>
        /// In the Normal window state, the two wide reports reset the form width to 1020, which
        /// raises Resize again. The viewer is then recentred; with Width 1020 and viewer 1010, Left
        /// = (1020 - 1010) / 2 = 5.
        /// </summary>
        private void FormStockPrint_Resize(object sender, EventArgs e)
        {
            switch (currentReport)
            {
                case "POS端销售单":
                case "店铺/仓库销售明细":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
                default:
                    break;

            }
            if (this.Width > this.reportViewer.Width)
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            else
                this.reportViewer.Left = 10;

            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }


        #endregion

        #region 向下钻取事件处理函数
        /// <summary>
        /// e.Report is the target report of the clicked link. The handler scans its parameters to
        /// decide the level, fills that report's parameters and data source, then resizes and
        /// repositions.
        /// </summary>
        private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
        {
            string paraValue = "";
            string OPType = "";
            string error = "";


            LocalReport localreport = (LocalReport)e.Report;
            ReportParameterInfoCollection paraInfo = localreport.GetParameters();
            // The wait window is created up front but shown only after the dates pass the check.
            // Every path that shows it also hides it.
            ClassLibraryCommon.ClassWaitMessage waitForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            foreach (ReportParameterInfo p in paraInfo)
            {

                // A "仓库" parameter marks the warehouse detail report. The loop stops here, after
                // setting its five parameters, so a later "单号" parameter cannot override grade 1.
                if (p.Name == "仓库")
                {
                    grade = 1;
                    // The first value of the parameter is the one passed by the clicked summary
                    // cell.
                    paraValue = p.Values[0];
                    ReportParameter[] para = new ReportParameter[5];
                    para[0] = new ReportParameter("仓库", paraValue);
                    para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    ClassLibraryUserInfo.ClassUserInfo cui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    para[2] = new ReportParameter("操作员", cui.StaffName);
                    para[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());
                    para[4] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    localreport.SetParameters(para);
                    currentReport = "店铺/仓库销售明细";
                    // Setting the width raises Resize, which keeps it at 1020 through the
                    // currentReport switch just made.
                    this.Width = 1020;
                    break;
                }
                else if (p.Name == "单号")
                {
                    // A "单号" parameter only records the bill number and grade 2. The scan goes on,
                    // so a "仓库" parameter found later still wins.
                    grade = 2;
                    paraValue = p.Values[0];
                }
            }
            switch (grade)
            {
                case 1:
                    //获取筛选的日期
                    BeginDate = DT1.Value;
                    // EndDate becomes midnight after DT2's day, so the comparison is against an
                    // exclusive end and the same day for both pickers is accepted.
                    EndDate = DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        waitForm.Show();

                        // The detail rows are taken from DS0, which holds the range of the last
                        // query, not re-fetched for the dates just checked.
                        DataSetSell tempDataSetSell = new DataSetSell();
                        this.tempDS[0] = tempDataSetSell.Clone();
                        // Doubling single quotes keeps a warehouse name containing an apostrophe a
                        // valid literal in the Select filter expression.
                        this.tempDRS = DS0.Tables[0].Select("仓库='" + paraValue.Replace("'", "''") + "'");
                        if (this.tempDRS.Length > 0)
                        {
                            for (int m_1 = 0; m_1 < this.tempDRS.Length; m_1++)
                            {
                                DataRow tempDR0 = this.tempDS[0].Tables[0].NewRow();
                                // Each DataSetSell column is copied by name from the DS0 row, so
                                // every column of the DataSetSell schema must also exist in DS0.
                                for (int m_2 = 0; m_2 < this.tempDS[0].Tables[0].Columns.Count; m_2++)
                                {
                                    tempDR0[this.tempDS[0].Tables[0].Columns[m_2].ColumnName] = this.tempDRS[m_1][this.tempDS[0].Tables[0].Columns[m_2].ColumnName];
                                }
                                // "POS收应收款" rows are dropped here exactly as in button1_Click, so
                                // the detail holds the same kind of rows as the summary.
                                if (!tempDR0["业务类型"].Equals("POS收应收款"))
                                {
                                    this.tempDS[0].Tables[0].Rows.Add(tempDR0);
                                }
                            }

                            // The table is attached to the drillthrough report under the data
                            // source name that report declares. The viewer's own top-level data
                            // sources are left untouched.
                            localreport.DataSources.Add(new ReportDataSource("DataSetSell_商品销售信息", this.tempDS[0].Tables[0]));
                            waitForm.Hide();
                        }
                        else
                        {
                            waitForm.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        // The detail report is shown wide: a 1010 viewer in a 1020 form, which
                        // centres at Left 5.
                        this.reportViewer.Width = 1010;
                        this.Width = 1020;

                        if (this.Width > this.reportViewer.Width)
                            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        else
                            this.reportViewer.Left = 10;

                        this.reportViewer.Top = 33;
                        this.reportViewer.Height = this.Height - 70;
                        this.setposition();

                        break;
                    }
                    break;

                    //根据销售单据号查询销售单详细情况
                case 2:
                    //获取筛选的日期
                    BeginDate = DT1.Value;
                    EndDate = DT2.Value;
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        this.reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        break;
                    }
                    else
                    {
                        waitForm.Show();

                        // The bill number is looked up in DS0. Column 3 of the first matching row
                        // holds the business type, and a value starting with "PO" routes to the
                        // POS detail path.
                        this.tempDRS = DS0.Tables[0].Select("销售单编号='" + paraValue.Replace("'", "''") + "'");
                        if (this.tempDRS.Length > 0)
                        {
                            OPType = this.tempDRS[0][3].ToString();

                            if (OPType.Substring(0, 2).Equals("PO"))   //POS端的销售单
                            {
                                this.currentReport = "POS端销售单";

                                this.Width = 1020;

                                // On failure the loader returns false and leaves its message in
                                // error. That message is shown as is, and the viewer's top-level
                                // data sources are cleared.
                                if (!ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref DS7, ref error))
                                {
                                    waitForm.Hide();
                                    this.reportViewer.LocalReport.DataSources.Clear();
                                    MessageBox.Show(this, error, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }
                                else
                                {
                                    if (DS7.Tables[0].Rows.Count > 0)
                                    {
                                        ReportParameter[] para = new ReportParameter[9];
                                        // The header values come from the first detail row only,
                                        // read by column position: 1 till, 2 warehouse, 3 state, 6
                                        // card, 5 customer, 4 salesperson and 0 date.
                                        para[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                        para[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                        para[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                        para[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                        para[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                        para[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                        para[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                        string billType = "";
                                        // Only the exact type "POS退货" adds the "(退货)" suffix.
                                        // Every other POS type leaves "单类型" empty.
                                        if (OPType.Equals("POS退货"))
                                        {
                                            billType = "(退货)";
                                        }
                                        para[7] = new ReportParameter("单类型", billType);
                                        para[8] = new ReportParameter("单号", paraValue);

                                        // The card number is blanked unless it has at least 8
                                        // characters and passes IsValidNumber. For example,
                                        // "1234567" is only 7 long and becomes empty.
                                        if (para[3].Values[0].Length < 8)
                                            para[3].Values[0] = "";
                                        if (!ClassLibraryCommon.ClassData.IsValidNumber(para[3].Values[0]))
                                            para[3].Values[0] = "";

                                        localreport.SetParameters(para);


                                        // The POS detail table is a clone of
                                        // DataSetPOSSaleDetail's schema. Its columns 0 and 1 are
                                        // set to empty strings, and columns 2–9 take DS7 columns
                                        // 7–14, a fixed offset of 5.
                                        DataSetPOSSaleDetail tempDataSetPOSSaleDetail = new DataSetPOSSaleDetail();
                                        this.tempDS[1] = tempDataSetPOSSaleDetail.Clone();
                                        for (int m_30 = 0; m_30 < DS7.Tables[0].Rows.Count; m_30++)
                                        {
                                            DataRow dr = this.tempDS[1].Tables[0].NewRow();
                                            dr[0] = "";
                                            dr[1] = "";
                                            dr[2] = DS7.Tables[0].Rows[m_30][7];
                                            dr[3] = DS7.Tables[0].Rows[m_30][8];
                                            dr[4] = DS7.Tables[0].Rows[m_30][9];
                                            dr[5] = DS7.Tables[0].Rows[m_30][10];
                                            dr[6] = DS7.Tables[0].Rows[m_30][11];
                                            dr[7] = DS7.Tables[0].Rows[m_30][12];
                                            dr[8] = DS7.Tables[0].Rows[m_30][13];
                                            dr[9] = DS7.Tables[0].Rows[m_30][14];
                                            this.tempDS[1].Tables[0].Rows.Add(dr);
                                        }

                                        // The name must match the data source declared in the POS
                                        // bill report, or the report cannot bind its rows.
                                        localreport.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", this.tempDS[1].Tables[0]));
                                    }
                                    else
                                    {
                                        waitForm.Hide();
                                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                    waitForm.Hide();
                                }
                            }
                            else
                            {
                                // Bills that are not POS go to drillToManageSaleBill, which sets
                                // its own parameters and data source on the same drillthrough
                                // report.
                                this.currentReport = "管理端销售单";
                                this.drillToManageSaleBill(localreport, paraValue);
                            }
                        }
                        else
                        {
                            waitForm.Hide();
                            MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        waitForm.Hide();
                        // After a bill drill the viewer goes back to the 750 width and is centred
                        // inside whatever form width the branch left behind.
                        this.reportViewer.Width = 750;

                        if (this.Width > this.reportViewer.Width)
                            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
                        else
                            this.reportViewer.Left = 10;

                        this.reportViewer.Top = 33;
                        this.reportViewer.Height = this.Height - 70;
                        this.setposition();
                    }
                    break;
                default:
                    break;
            }
        }
        #endregion

        #region 下钻管理端销售单
        /// <summary>
        /// This fetches one management-side bill by number and fills the drillthrough report's 23
        /// parameters and its "DataSetXSD_销售单详细信息" table. An empty result gets blank parameters and
        /// an empty table so the report can still render. A failed fetch only shows a message and
        /// sets nothing.
        /// </summary>
        private void drillToManageSaleBill(LocalReport localReport, string paraValue)
        {
            string error = "";
            // This local tempDS shadows the tempDS array field for the rest of the method.
            DataSet tempDS = new DataSet();
            DataRow[] tempDR;

            bool isMemberSale = false;
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleBillBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, paraValue, ref tempDS, ref error))
            {
                if (tempDS.Tables[0].Rows.Count > 0)
                {
                    ReportParameter[] paraS = new ReportParameter[23];
                    paraS[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraS[1] = new ReportParameter("开单日期", tempDS.Tables[0].Rows[0]["销售日期"].ToString());
                    paraS[2] = new ReportParameter("收款账户", tempDS.Tables[0].Rows[0]["货款收款账户"].ToString());
                    paraS[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    paraS[4] = new ReportParameter("出货仓库", tempDS.Tables[0].Rows[0]["仓库"].ToString());

                    paraS[5] = new ReportParameter("购货单位名称", tempDS.Tables[0].Rows[0]["顾客"].ToString());
                    error = "";
                    // The customer and member lists are reloaded on each drill. If either load
                    // fails, phone and address are left blank, and because of the && a failed
                    // Bargainer load skips the member load.
                    if (FormMain.Bargainer.Load("%", "是", "%", "%", ref error) && FormMain.MemberBaseInfo.Load(ref error))
                    {
                        tempDR = null;
                        // A customer name that is at least 8 characters long and numeric is
                        // treated as a member card and looked up in the member list. Any other
                        // name is looked up in the Bargainer list.
                        if (tempDS.Tables[0].Rows[0]["顾客"].ToString().Length >= 8 &&
                            ClassLibraryCommon.ClassData.IsValidNumber(tempDS.Tables[0].Rows[0]["顾客"].ToString()))
                        {
                            isMemberSale = true;
                            tempDR = FormMain.MemberBaseInfo.MemberBaseInfoListDS.Tables[0].Select("往来单位名称='" + tempDS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (!isMemberSale)
                        {
                            tempDR = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDS.Tables[0].Rows[0]["顾客"].ToString().Replace("'", "''") + "'");
                        }
                        if (tempDR.Length > 0)
                        {
                            if (isMemberSale)
                            {
                                // A member's phone joins 联系电话, a space and 手机电话, skipping DBNull
                                // parts. With only the landline present, the result keeps a
                                // trailing space.
                                string tempStr = "";
                                if (tempDR[0]["联系电话"] != System.DBNull.Value)
                                {
                                    tempStr += tempDR[0]["联系电话"].ToString() + " ";
                                }
                                if (tempDR[0]["手机电话"] != System.DBNull.Value)
                                {
                                    tempStr += tempDR[0]["手机电话"].ToString();
                                }
                                paraS[6] = new ReportParameter("购货单位电话", tempStr);
                            }
                            else if (tempDR[0]["联系电话"] == System.DBNull.Value)
                            {
                                paraS[6] = new ReportParameter("购货单位电话", "");
                            }
                            else
                            {
                                paraS[6] = new ReportParameter("购货单位电话", tempDR[0]["联系电话"].ToString());
                            }
                            if (tempDR[0]["邮政地址"] == System.DBNull.Value)
                            {
                                paraS[7] = new ReportParameter("购货单位地址", "");
                            }
                            else
                            {
                                paraS[7] = new ReportParameter("购货单位地址", tempDR[0]["邮政地址"].ToString());
                            }
                        }
                        else
                        {
                            paraS[6] = new ReportParameter("购货单位电话", "");
                            paraS[7] = new ReportParameter("购货单位地址", "");
                        }
                    }
                    else
                    {
                        paraS[6] = new ReportParameter("购货单位电话", "");
                        paraS[7] = new ReportParameter("购货单位地址", "");
                    }
                    // The amount in words is produced only when 总金额 passes IsValidNumber. If it
                    // does not, the words are blank and 金额 is "0".
                    if (ClassLibraryCommon.ClassData.IsValidNumber(tempDS.Tables[0].Rows[0]["总金额"].ToString()))
                    {
                        paraS[8] = new ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDS.Tables[0].Rows[0]["总金额"].ToString()));
                        if (tempDS.Tables[0].Rows[0]["总金额"] == System.DBNull.Value)
                        {
                            paraS[9] = new ReportParameter("金额", "0");
                        }
                        else
                        {
                            paraS[9] = new ReportParameter("金额", tempDS.Tables[0].Rows[0]["总金额"].ToString());
                        }
                    }
                    else
                    {
                        paraS[8] = new ReportParameter("金额大写", "");
                        paraS[9] = new ReportParameter("金额", "0");
                    }

                    string infoStr = "";
                    string totalMoney = "0";
                    string receMoney = "0";
                    // A leading minus is stripped so both totals are magnitudes before formatting.
                    // A return with total "-120" and received "-100" becomes 120 and 100.
                    if (tempDS.Tables[0].Rows[0]["总金额"] != System.DBNull.Value)
                    {
                        if (tempDS.Tables[0].Rows[0]["总金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            totalMoney = tempDS.Tables[0].Rows[0]["总金额"].ToString().Substring(1, tempDS.Tables[0].Rows[0]["总金额"].ToString().Length - 1);
                        }
                        else
                        {
                            totalMoney = tempDS.Tables[0].Rows[0]["总金额"].ToString();
                        }
                        totalMoney = ClassLibraryCommon.Money.getMoneyFormatString(totalMoney);
                    }
                    if (tempDS.Tables[0].Rows[0]["收款金额"] != System.DBNull.Value)
                    {
                        if (tempDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(0, 1).Equals("-"))
                        {
                            receMoney = tempDS.Tables[0].Rows[0]["收款金额"].ToString().Substring(1, tempDS.Tables[0].Rows[0]["收款金额"].ToString().Length - 1);
                        }
                        else
                        {
                            receMoney = tempDS.Tables[0].Rows[0]["收款金额"].ToString();
                        }
                        receMoney = ClassLibraryCommon.Money.getMoneyFormatString(receMoney);
                    }
                    // This relies on getMoneyFormatString returning text that decimal.Parse
                    // accepts. Either side stays "0" when its column is DBNull.
                    decimal remainBalance = (decimal.Parse(totalMoney) - decimal.Parse(receMoney));
                    // Returns use 实付/未付/多付 wording and sales use 实收/未收/多收. A zero balance reads
                    // "已结清". For a sale with total 100 and received 120, the balance of -20 is
                    // flipped to 20 and labelled 多收.
                    if (tempDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        if (remainBalance == 0)
                        {
                            infoStr = "已结清";
                        }
                        else if (remainBalance > 0)
                        {
                            infoStr = "实付货款: " + receMoney + " " + "未付货款: " + (ClassLibraryCommon.Money.getMoneyFormatString(remainBalance.ToString()));
                        }
                        else
                        {
                            remainBalance *= -1;
                            infoStr = "实付货款: " + receMoney + " " + "多付货款: " + (ClassLibraryCommon.Money.getMoneyFormatString(remainBalance.ToString()));
                        }
                    }
                    else
                    {
                        if (remainBalance == 0)
                        {
                            infoStr = "已结清";
                        }
                        else if (remainBalance > 0)
                        {
                            infoStr = "实收货款: " + receMoney + " " + "未收货款: " + (ClassLibraryCommon.Money.getMoneyFormatString(remainBalance.ToString()));
                        }
                        else
                        {
                            remainBalance *= -1;
                            infoStr = "实收货款: " + receMoney + " " + "多收货款: " + (ClassLibraryCommon.Money.getMoneyFormatString(remainBalance.ToString()));
                        }
                    }
                    paraS[10] = new ReportParameter("结算状态", infoStr);
                    paraS[11] = new ReportParameter("备注", tempDS.Tables[0].Rows[0]["备注"].ToString());

                    paraS[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraS[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo cui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraS[14] = new ReportParameter("制单人", cui.StaffName);
                    paraS[15] = new ReportParameter("经手人", tempDS.Tables[0].Rows[0]["收款员"].ToString());
                    // The type "退货" switches the title suffix, the account and warehouse wording,
                    // and gives an empty discount line. All other types are treated as sales.
                    if (tempDS.Tables[0].Rows[0]["业务类型"].ToString().Equals("退货"))
                    {
                        paraS[16] = new ReportParameter("单类型", "(退货)");
                        paraS[17] = new ReportParameter("单号类型", "退货");
                        paraS[18] = new ReportParameter("单号", paraValue);
                        paraS[19] = new ReportParameter("账户类型", "付款");
                        paraS[20] = new ReportParameter("仓库类型", "入库");
                        paraS[21] = new ReportParameter("折扣信息", "");
                    }
                    else
                    {
                        paraS[16] = new ReportParameter("单类型", "");
                        paraS[17] = new ReportParameter("单号类型", "销售");
                        paraS[18] = new ReportParameter("单号", paraValue);
                        paraS[19] = new ReportParameter("账户类型", "收款");
                        paraS[20] = new ReportParameter("仓库类型", "出库");
                        decimal basePrice;
                        decimal saleQty;
                        decimal totalBasePrice = 0;
                        for (int m_04 = 0; m_04 < tempDS.Tables[0].Rows.Count; m_04++)
                        {
                            if (tempDS.Tables[0].Rows[m_04]["零售价"] != System.DBNull.Value)
                            {
                                basePrice = decimal.Parse(tempDS.Tables[0].Rows[m_04]["零售价"].ToString());
                            }
                            else
                            {
                                basePrice = 0;
                            }
                            if (tempDS.Tables[0].Rows[m_04]["销售数量"] != System.DBNull.Value)
                            {
                                saleQty = decimal.Parse(tempDS.Tables[0].Rows[m_04]["销售数量"].ToString());
                            }
                            else
                            {
                                saleQty = 0;
                            }
                            totalBasePrice += (basePrice * saleQty);
                        }
                        string returnStr = "";
                        // A zero list total would divide by zero, so it is reported as "商品原价无效"
                        // instead.
                        if (totalBasePrice == 0)
                        {
                            returnStr = "商品原价无效";
                        }
                        else
                        {
                            // The discount is a Chinese 折 figure, the amount paid per ten of list
                            // price. A total of 104 against 130 gives 104 × 10 / 130 = 8, shown by
                            // "#.#" as "8"; a result of 8.5 shows as "8.5".
                            decimal returnZK = decimal.Parse(totalMoney) * 10 / totalBasePrice;
                            returnStr = "商品总折扣：" + returnZK.ToString("#.#") + "折";
                        }
                        paraS[21] = new ReportParameter("折扣信息", returnStr);
                    }
                    paraS[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paraS);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD tempDataSetXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();
                    // The bill lines are copied into a fresh DataSetXSD table column by column. A
                    // DBNull 单内序号 becomes 0, and the other columns are copied as they are.
                    for (int m_09 = 0; m_09 < tempDS.Tables[0].Rows.Count; m_09++)
                    {
                        DataRow dr = tempDataSetXSD.Tables[0].NewRow();
                        dr["用户编号"] = tempDS.Tables[0].Rows[m_09]["用户编号"];
                        dr["销售单编号"] = tempDS.Tables[0].Rows[m_09]["销售单编号"];
                        if (tempDS.Tables[0].Rows[m_09]["单内序号"] != System.DBNull.Value)
                        {
                            dr["单内序号"] = tempDS.Tables[0].Rows[m_09]["单内序号"];
                        }
                        else
                        {
                            dr["单内序号"] = 0;
                        }
                        dr["商品名称"] = tempDS.Tables[0].Rows[m_09]["商品名称"];
                        dr["计量单位"] = tempDS.Tables[0].Rows[m_09]["计量单位"];
                        dr["销售单价"] = tempDS.Tables[0].Rows[m_09]["销售单价"];
                        dr["销售数量"] = tempDS.Tables[0].Rows[m_09]["销售数量"];
                        dr["金额"] = tempDS.Tables[0].Rows[m_09]["金额"];
                        dr["备注"] = tempDS.Tables[0].Rows[m_09]["备注"];

                        tempDataSetXSD.Tables[0].Rows.Add(dr);
                    }


                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDataSetXSD.Tables[0]));
                }
                else
                {
                    // When the bill fetch succeeds but returns no rows, every parameter the report
                    // needs is still supplied. Shop details and the operator are filled in and the
                    // rest is blank, so rendering does not fail for missing parameters.
                    ReportParameter[] paraS = new ReportParameter[23];
                    paraS[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                    paraS[1] = new ReportParameter("开单日期", "");
                    paraS[2] = new ReportParameter("收款账户", "");
                    paraS[3] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
                    paraS[4] = new ReportParameter("出货仓库", "");

                    paraS[5] = new ReportParameter("购货单位名称", "");
                    paraS[6] = new ReportParameter("购货单位电话", "");
                    paraS[7] = new ReportParameter("购货单位地址", "");
                    paraS[8] = new ReportParameter("金额大写", "");
                    paraS[9] = new ReportParameter("金额", "0");
                    paraS[10] = new ReportParameter("结算状态", "");
                    paraS[11] = new ReportParameter("备注", "");
                    paraS[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                    paraS[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                    ClassLibraryUserInfo.ClassUserInfo cui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    paraS[14] = new ReportParameter("制单人", cui.StaffName);
                    paraS[15] = new ReportParameter("经手人", "");
                    paraS[16] = new ReportParameter("单类型", "");
                    paraS[17] = new ReportParameter("单号类型", "销售");
                    paraS[18] = new ReportParameter("单号", paraValue);
                    paraS[19] = new ReportParameter("账户类型", "收款");
                    paraS[20] = new ReportParameter("仓库类型", "出库");
                    paraS[21] = new ReportParameter("折扣信息", "");
                    paraS[22] = new ReportParameter("表尾", FormMain.ReportTailMessage);
                    localReport.SetParameters(paraS);

                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD tempDataSetXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();

                    // An empty table is attached so the report's data source name still resolves
                    // when there are no lines.
                    localReport.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDataSetXSD.Tables[0]));

                    MessageBox.Show(this, "未找到该销售单，请确认该单是否已删除！\n", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                MessageBox.Show(this, "错误代码：0704162042。获取管理端销售单失败！\n" + error, "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
        #endregion

        #region 查询按钮的事件处理
        /// <summary>
        /// The query first resets the viewer, which drops any drillthrough state and the report
        /// definition. It then rebinds the summary report as InitializeComponent does, sets grade
        /// to 0 and enables printing.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            btnprint.Enabled = true;
            grade = 0;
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
            // 
            // reportViewer
            // 
            reportDataSource1.Name = "DataSetSell_商品销售信息";
            reportDataSource1.Value = this.商品销售信息BindingSource;
            // After Reset the viewer has no data sources, so the BindingSource entry and the
            // embedded report path must be added again before SetParameters.
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleWareHouse.rdlc";
            ((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
            this.ResumeLayout(false);
            this.reportViewer.Enabled = true;
            // The parameters fill the array in a different order from the Load handler.
            // SetParameters matches them by name, so the order does not matter.
            ReportParameter[] para = new ReportParameter[4];
            para[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            ClassLibraryUserInfo.ClassUserInfo cui = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            para[2] = new ReportParameter("操作员", cui.StaffName);
            para[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year.ToString() + "-" + DT1.Value.Month.ToString() + "-" + DT1.Value.Day.ToString() + " 终止日期：" + DT2.Value.Year.ToString() + "-" + DT2.Value.Month.ToString() + "-" + DT2.Value.Day.ToString());
            para[0] = new ReportParameter("打印日期", System.DateTime.Today.Year.ToString() + "-" + System.DateTime.Today.Month.ToString() + "-" + System.DateTime.Today.Day.ToString());
            this.reportViewer.LocalReport.SetParameters(para);
            string error = "";
            DataSetSell tempDataSetSell;
            DataRow tempDR;
            DateTime BeginDate;
            DateTime EndDate;
            //获取筛选的日期
            BeginDate = DT1.Value;
            EndDate = DT2.Value;
            EndDate = EndDate.Date.AddDays(1);
            // An invalid range clears the data sources and returns before the wait window is
            // created, leaving the viewer enabled with no data.
            if (EndDate < BeginDate)
            {
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ClassLibraryCommon.ClassWaitMessage waitForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
            waitForm.Show();
            // The day after DT2 is passed as the end. On success DS0 is replaced by ref, and on
            // failure error carries the message shown below.
            if (ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref this.DS0, ref error))
            {
                // Rows.Count is never negative, so a successful load always takes this branch,
                // even with zero rows.
                if (this.DS0.Tables[0].Rows.Count >= 0)
                {
                    tempDataSetSell = new DataSetSell();
                    this.tempDS[0] = tempDataSetSell.Clone();
                    // For each DS0 row, the first N column names of DS0, where N is DataSetSell's
                    // column count, are written by name into the new row. Those names must
                    // therefore all exist in DataSetSell.
                    for (int m_1 = 0; m_1 < this.DS0.Tables[0].Rows.Count; m_1++)
                    {
                        tempDR = this.tempDS[0].Tables[0].NewRow();
                        for (int m_2 = 0; m_2 < this.tempDS[0].Tables[0].Columns.Count; m_2++)
                        {
                            tempDR[this.DS0.Tables[0].Columns[m_2].ColumnName] = this.DS0.Tables[0].Rows[m_1][this.DS0.Tables[0].Columns[m_2].ColumnName];
                        }
                        if (!tempDR["业务类型"].Equals("POS收应收款"))
                        {
                            this.tempDS[0].Tables[0].Rows.Add(tempDR);
                        }
                    }

                    // The filtered set is copied and the BindingSource is repointed at it. The
                    // report data source bound to the BindingSource then renders the new rows on
                    // RefreshReport.
                    this.dataSetSell = (DataSetSell)(this.tempDS[0].Copy());
                    this.商品销售信息BindingSource.DataSource = this.dataSetSell;

                    this.reportViewer.RefreshReport();
                    waitForm.Hide();
                }
                else
                {
                    waitForm.Hide();
                    this.reportViewer.LocalReport.DataSources.Clear();
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }

            }
            else
            {
                waitForm.Hide();
                this.reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, error, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // The summary always shows at 750 wide, centred, whatever width an earlier drill left
            // on the form.
            this.reportViewer.Width = 750;

            if (this.Width > this.reportViewer.Width)
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            else
                this.reportViewer.Left = 10;

            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }
        #endregion
        #endregion

        #region 窗口状态处理函数
        #region 窗口激活时的处理函数
        /// <summary>
        /// On the first activation only, the handler repaints the form before the blocking
        /// customer-list load so the window is not drawn half-empty behind the wait message.
        /// </summary>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            if (this.FirstActived)
            {
                string error = "";
                this.FirstActived = false;
                this.Refresh();
                ClassLibraryCommon.ClassWaitMessage waitForm = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                waitForm.Show();
                // The same Bargainer.Load arguments are used again in drillToManageSaleBill. A
                // failure here only shows the message with its code appended.
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref error))
                {
                    waitForm.Hide();
                    error += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, error, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                waitForm.Hide();
            }
        }
        #endregion
        #region 热键的处理程序
        /// <summary>
        /// With KeyPreview on, Enter anywhere on the form is turned into Tab through SendKeys,
        /// moving focus to the next control in tab order.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("{TAB}");
            }
        }
        #endregion

        #region backEventProcess
        /// <summary>
        /// Back leaves one level. From warehouse detail it returns to the summary; from a bill it
        /// returns to the warehouse detail and widens the form to 1020.
        /// </summary>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {

            if (currentReport == "店铺/仓库销售明细")
            {
                currentReport = "店铺/仓库销售汇总";

            }
            else
            {                
                currentReport = "店铺/仓库销售明细";
                this.Width = 1020;
            }
            // After the decrement, grade 1 (back from a bill) restores the 1010 detail width. Any
            // other value uses 750.
            grade--;
            if (grade == 1)
            {
                this.reportViewer.Width = 1010;
            }
            else
            {
                this.reportViewer.Width = 750;
            }
            if (this.Width > this.reportViewer.Width)
                this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            else
                this.reportViewer.Left = 10;

            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 70;
            this.setposition();
        }
        #endregion


        #region 设置界面元素的位置
        /// <summary>
        /// Lays out the top row from the viewer's edges. Close is right-aligned to the viewer, Help
        /// and Print sit to its left with 6-pixel gaps, and the date controls run rightward from
        /// the viewer's left.
        /// </summary>
        private void setposition()
        {
            // With viewer Left 5 and Width 1010, Close goes at 5 + 1010 - 88 = 927, Help at 927 -
            // 88 - 6 = 833 and Print at 833 - 88 - 6 = 739.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.buttonClose.Width);
            this.buttonClose.Top = 4;

            this.buttonHelp.Left = this.buttonClose.Left - this.buttonHelp.Width - 6;
            this.buttonHelp.Top = 4;

            this.btnprint.Left = this.buttonHelp.Left - this.btnprint.Width - 6;
            this.btnprint.Top = 4;

            //查询条件界面变化
            this.label1.Top = 9;
            // The query controls chain left to right, each 6 pixels after the previous one. label1
            // sits at Top 9 to line up with the 4-pixel tops of the pickers and buttons.
            this.label1.Left = this.reportViewer.Left + 6;
            this.DT1.Top = 4;
            this.DT1.Left = this.label1.Left + this.label1.Width + 6;

            this.label2.Left = this.DT1.Left + this.DT1.Width + 6;
            this.label2.Top = this.label1.Top;
            this.DT2.Top = 4;
            this.DT2.Left = this.label2.Left + this.label2.Width + 6;

            this.button1.Left = this.DT2.Left + this.DT2.Width + 6;
            this.button1.Top = 4;
        }
        #endregion

        #endregion



        #region 帮助和快捷键
        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            // Close is also the form's CancelButton, so Esc ends up here as well.
            this.Close();
        }

        //打印按钮,Alt+P
        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            // Adding the button's Left turns e.X into form coordinates. e.Y stays relative to the
            // button, which works here because the buttons sit at Top 4.
            MouseX = e.X + this.btnprint.Left;
            MouseY = e.Y;
        }

        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            // The tip opens 20 pixels right of and below the last recorded mouse point, using the
            // values from MouseMove.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            // Every button's MouseLeave hides the single shared tip label, so only one tip shows
            // at a time.
            labelKeyTip.Hide();
        }

        //帮助按钮，Alt+H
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
            MouseX = e.X + this.buttonHelp.Left;
            MouseY = e.Y;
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
            // The Close tip is moved 64 pixels further left than the others. With Close at Left
            // 927 and e.X 10, MouseX is 873 and the tip lands at 893.
            MouseX = e.X + this.buttonClose.Left - 64;
            MouseY = e.Y;
        }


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

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            // This records the point for the 查看 button's Alt+R tip, converted with button1's Left
            // like the other buttons.
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        #endregion
    }
}
