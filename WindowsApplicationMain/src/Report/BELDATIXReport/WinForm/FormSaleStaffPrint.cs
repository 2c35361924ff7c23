/*
 * Shows a staff sales summary report for the date range chosen in DT1 and DT2, and builds
 * drill-through reports for one staff member or one sale order. button1_Click loads the sale list
 * from the server into DS0, drops the receivable-receipt rows, and binds the rest to the embedded
 * ReportSaleStaff report. reportViewer_Drillthrough filters DS0 again by staff member or by order
 * number. For POS orders and POS receivable receipts it also fetches detail rows into DS7 through
 * ClassReport. The grade field, set from the drill-through report's parameters, chooses the
 * branch, while currentReport and isPOS control the viewer width that the resize, back and
 * drill-through handlers lay out through setposition. The Activated handler loads the
 * trading-partner list once, and the order drill-through later searches that list for phone and
 * address.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using ClassLibraryOperation.Report;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using System.ComponentModel;
using System.Drawing;
using WindowsApplicationMain.Report.TALREFENReport.DS;
using ClassLibraryMerchandiseInfo;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    /// <summary>
    /// 员工销售汇总表
    /// </summary>
    public class FormSaleStaffPrint : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the components created with it, such as the binding source, so that Dispose can
        /// release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The viewer's LocalReport is reset and rebuilt on every query, and drill-through reports
        /// reach this form through its Drillthrough event.
        /// </summary>
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
        /// <summary>
        /// Disabled by the designer and enabled by the first query, so nothing can be printed
        /// before a report has been requested.
        /// </summary>
        private System.Windows.Forms.Button btnprint;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Start of the queried range. Its full value, including the time of day, becomes
        /// BeginDate.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DT1;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// End of the queried range. Only its date part is used, moved to the following midnight so
        /// that the whole last day is included.
        /// </summary>
        private System.Windows.Forms.DateTimePicker DT2;
        private System.Windows.Forms.Button button1;
        /// <summary>
        /// Typed data set that the binding source exposes to the summary report. button1_Click
        /// replaces it with a filtered copy after each successful load.
        /// </summary>
        private DataSetSell dataSetSell;
        /// <summary>
        /// Binds the 商品销售信息 table of dataSetSell to the report data source named
        /// DataSetSell_商品销售信息, which is the name the summary report reads.
        /// </summary>
        private System.Windows.Forms.BindingSource 商品销售信息BindingSource;
        /// <summary>
        /// Floating hint shown near a hovered button with that button's Alt shortcut, and hidden
        /// again when the mouse leaves.
        /// </summary>
        private System.Windows.Forms.Label labelKeyTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose. base.Dispose runs in
            // both cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleStaffPrint));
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
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleStaff.rdlc";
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
            this.btnprint.Location = new System.Drawing.Point(450, 15);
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
            this.button1.Location = new System.Drawing.Point(356, 15);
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
            this.labelKeyTip.Location = new System.Drawing.Point(408, 35);
            this.labelKeyTip.Name = "labelKeyTip";
            this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
            this.labelKeyTip.TabIndex = 510;
            this.labelKeyTip.Text = "提示信息";
            this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.labelKeyTip.Visible = false;
            // 
            // buttonClose
            // 
            this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.Location = new System.Drawing.Point(652, 15);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(88, 22);
            this.buttonClose.TabIndex = 509;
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
            this.buttonHelp.Location = new System.Drawing.Point(558, 14);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(88, 22);
            this.buttonHelp.TabIndex = 508;
            this.buttonHelp.Tag = "40";
            this.buttonHelp.Text = "帮助&H";
            this.buttonHelp.UseVisualStyleBackColor = false;
            this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
            this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
            this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
            this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
            // 
            // FormSaleStaffPrint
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
            this.Name = "FormSaleStaffPrint";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "FormSaleStaffPrint";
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

        /// <summary>
        /// 构造函数
        /// </summary>
        public FormSaleStaffPrint()
        {
            // InitializeComponent must run first, because every line below reads controls that it
            // creates.
            InitializeComponent();
            this.Text = "员工销售汇总表";
            // The viewer is fixed at 750 pixels wide and centred. With a form width of 1000 its
            // left edge becomes (1000 - 750) / 2 = 125, and a form no wider than the viewer puts
            // it at 10.
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            // Top 33 leaves room for the row of buttons and pickers at top 4, and the height takes
            // 70 pixels off the form's outer height.
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            // The buttons and date controls are placed relative to the viewer's new Left and
            // Width, so setposition must come after those are set.
            setposition();
        }
        /// <summary>
        /// Slot 0 holds the summary or per-staff table built from DS0, and slot 1 holds the detail
        /// table of the latest order drill-through.
        /// </summary>
        DataSet[] tempDS = new DataSet[2];
        /// <summary>
        /// Raw sale list from the last successful LoadSaleList, including the receivable-receipt
        /// rows. Both drill-through branches search its first table with Select.
        /// </summary>
        DataSet DS0 = new DataSet();
        /// <summary>
        /// Detail for one receivable receipt or one POS order. ClassReport fills it by reference on
        /// each such drill-through.
        /// </summary>
        DataSet DS7 = new DataSet();
        /// <summary>
        /// Cleared on the first activation so that the trading-partner list is requested only once.
        /// </summary>
        private bool FirstActived = true;
        /// <summary>
        /// Name of the report currently shown. Resize forces a 1020-pixel form only for POS端销售单,
        /// and reportViewer_Back toggles the value between the two staff report names.
        /// </summary>
        private string currentReport = "员工销售汇总";

        /// <summary>
        /// 设置各个控件的位置
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
		private void setposition()
		{
            //关闭按钮
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
			// Buttons are laid out leftward from the viewer's right edge with 6-pixel gaps. With
			// viewer Left 125, Width 750 and 88-pixel buttons, Close sits at 787, Help at 693 and
			// Print at 599.
			buttonClose.Top = 4;

            //帮助按钮
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width - 6;
			buttonHelp.Top = 4;
			
			btnprint.Left = buttonHelp.Left - btnprint.Width - 6;
            btnprint.Top = 4;

            //添加日期选择按钮
            label1.Top = 9;
            // The date controls run left to right from 6 pixels inside the viewer's left edge,
            // each placed 6 pixels after the previous one's right edge, ending with the query
            // button.
            label1.Left = reportViewer.Left + 6;
			
			DT1.Top = 4;
			DT1.Left = label1.Left + label1.Width + 6;
			
			label2.Left = DT1.Left + DT1.Width + 6;
			// Both captions share top 9, five pixels below the pickers and buttons at top 4.
			label2.Top = label1.Top;
			
			DT2.Top = 4;
			DT2.Left = label2.Left + label2.Width + 6;
			
			button1.Left = DT2.Left + DT2.Width + 6;
            button1.Top = 4;
        }
        /// <summary>
        /// 检亨是否回车
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            //判断是否是回车
            if (e.KeyCode == Keys.Return)
            {
                // Enter is turned into a Tab so that it moves focus to the next control. The form
                // sees the key first only because Load sets KeyPreview.
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// 窗体装载初始化
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        /// <returns>无返回值</returns>
        private void FormStockPrint_Load(object sender, System.EventArgs e)
        {
            // Routes key presses to FormStock_KeyDown before the focused control receives them.
            this.KeyPreview = true;
            ///设置日期选择条范围
            int year = DateTime.Now.Year, month = DateTime.Now.Month;
            // Builds the first day of the current month as text and parses it into DT1.
            String ts = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DateTime DT;
            DT = DateTime.Parse(ts);
            DT1.Value = DT;
            // The next month's first day minus one day is the current month's last day. In month
            // 12 the month wraps to 1 and the year goes up, so DT2 becomes the 31st of month 12.
            if (++month > 12)
            {
                month = 1;
                year++;
            }
            ts = year.ToString("0000") + "/" + month.ToString("00") + "/01";
            DT = DateTime.Parse(ts);
            Calendar c1 = CultureInfo.InvariantCulture.Calendar;
            DT = c1.AddDays(DT, -1);
            DT2.Value = DT;
            // The viewer stays disabled until button1_Click loads data, and btnprint_Click checks
            // this flag before printing.
            reportViewer.Enabled = false;

            //设置报表参数
            ReportParameter[] reportParameters = new ReportParameter[4];
            // These four parameters let the empty report render its header before any query:
            // company, operator, the range text from both pickers, and today's date. Dates are
            // written as year-month-day without zero padding, so month 3 and day 5 appear as -3-5.
            reportParameters[0] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //操作员
            ClassLibraryUserInfo.ClassUserInfo Classuserinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            // The operator name comes from parsing the logged-in user's info string, and the same
            // lookup is repeated wherever a report needs 操作员 or 制单人.
            reportParameters[1] = new ReportParameter("操作员", Classuserinfo.StaffName);
            reportParameters[2] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
            reportParameters[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(reportParameters);
            // Renders the report with these parameters and no loaded rows.
            reportViewer.RefreshReport();
        }

        /// <summary>
        /// 打印按钮事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        /// <returns>无返回值</returns>
        private void btnprint_Click(object sender, System.EventArgs e)
        {
            // Printing goes ahead only after a query has enabled the viewer. A click while the
            // viewer is disabled does nothing.
            if (reportViewer.Enabled == true)
            {
                ClassLibraryCommon.PrintReport printreport = new ClassLibraryCommon.PrintReport();
                printreport.printReport(reportViewer.LocalReport);
            }
        }
        /// <summary>
        /// 窗体重定位事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        /// <returns>无返回值</returns>
        private void FormStockPrint_Resize(object sender, System.EventArgs e)
        {
            // Only the POS order detail needs the wider 1020-pixel form, and only while the window
            // is in the normal state. Every other report keeps the current size.
            string currentrep = currentReport;
            switch (currentrep)
            {
                case "POS端销售单":
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
            }
            // Uses the same centring as the constructor: the viewer's left edge is half the spare
            // width, or 10 when the form is not wider than the viewer.
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }
        /// <summary>
        /// 筛选表达式中的值转义单引号
        /// </summary>
        /// <param name="value">原值</param>
        /// <returns>转义后的值</returns>
        private static string EscapeFilterValue(string value)
        {
            // Doubles single quotes so that a value can sit inside a quoted DataTable.Select
            // literal, for example a'b becomes a''b. A null value is returned unchanged.
            return value == null ? value : value.Replace("'", "''");
        }
        /// <summary>
        /// 报表钻取事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">参数</param>
        private void reportViewer_Drillthrough(object sender, DrillthroughEventArgs e)
        {
            // id receives the staff member or order number taken from the drill-through report's
            // parameters.
            string id = "";
            string type = "";
            string errorstring = "";
            DataRow sdr;
            //获取钻取报表
            LocalReport lr = (LocalReport)e.Report;
            ReportParameterInfoCollection parameters = lr.GetParameters();//获取报表参数
            // Created up front, but shown only after the date check passes.
            ClassWaitMessage cwm = new ClassWaitMessage("正在装载数据，请稍候......");
            // A 员工 parameter marks a staff drill-through (grade 1), and the loop stops once that
            // report's five parameters are set. A 单号 parameter marks an order drill-through (grade
            // 2) and the loop keeps going, so a later 单号 would replace id. If neither name
            // appears, grade keeps the value left by an earlier event.
            foreach (ReportParameterInfo infoReportParameter in parameters)//循环参数
            {
                if (infoReportParameter.Name == "员工")//员工
                {
                    grade = 1;
                    // Only the first value of the parameter is used.
                    id = infoReportParameter.Values[0];
                    ReportParameter[] reportparameters = new ReportParameter[5];
                    reportparameters[0] = new ReportParameter("员工", id);
                    reportparameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
                    //操作员
                    ClassLibraryUserInfo.ClassUserInfo Classuserinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                    reportparameters[2] = new ReportParameter("操作员", Classuserinfo.StaffName);
                    reportparameters[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
                    reportparameters[4] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                    lr.SetParameters(reportparameters);
                    break;
                }
                else if (infoReportParameter.Name == "单号")//单号
                {
                    grade = 2;
                    id = infoReportParameter.Values[0];
    
                }
            }

            // Any grade other than 1 or 2, including the 0 set by a new query, ends the handler
            // without adding data.
            switch (grade)
            {
                case 1:
                      // Applies the same range rule as button1_Click but writes the BeginDate and
                      // EndDate fields. With DT1 on day 10 at 14:00 and DT2 on day 9, the end
                      // becomes day 10 at 00:00, which is before the start, so the range is
                      // refused.
                      BeginDate = DT1.Value;
                      EndDate   = DT2.Value;
                      EndDate = EndDate.Date.AddDays(1);
                
                      if (EndDate < BeginDate)
                      {
                          MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          return;
                      }
                      cwm.Show();
                      DataSetSell DS = new DataSetSell();
                      // Clone copies the typed schema without rows, giving an empty table to fill.
                      tempDS[0] = (DataSetSell)DS.Clone();
                      // Picks this staff member's rows by 收款员 and leaves out the two
                      // receivable-receipt business types, just as the summary does.
                      tempDRS = DS0.Tables[0].Select("收款员='" + EscapeFilterValue(id) + "' and 业务类型<>'POS收应收款' and 业务类型<>'收应收款'");
                
                      // Only the first row of each run of equal 销售单编号 is kept, so an order with
                      // several item rows appears once. Runs are judged by adjacency in Select's
                      // result, so order numbers A, A, B, A give the rows A, B, A.
                      if (tempDRS.Length > 0)
                      {
                          string tempOrderNumber = tempDRS[0]["销售单编号"].ToString();
                          string nextOrderNumber = "";
                          sdr = tempDS[0].Tables[0].NewRow();
                          for (int i = 0; i < tempDS[0].Tables[0].Columns.Count; i++)
                          {
                              // Columns are copied by position, so the first columns of DS0 must
                              // line up with the typed table's columns.
                              sdr[i] = tempDRS[0][i];
                          }
                          tempDS[0].Tables[0].Rows.Add(sdr);
                          
                          for (int i = 1; i < tempDRS.Length; i++)
                          {
                              nextOrderNumber = tempDRS[i]["销售单编号"].ToString();
                              if (tempOrderNumber != nextOrderNumber)
                              {
                                  tempOrderNumber = nextOrderNumber;
                                  sdr = tempDS[0].Tables[0].NewRow();
                                  for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                                  {
                                      sdr[j] = tempDRS[i][j];
                                  }
                                  tempDS[0].Tables[0].Rows.Add(sdr);
                              }
                          }

                          // The data source name must match the data set name that the
                          // drill-through report defines.
                          e.Report.DataSources.Add(new ReportDataSource("DataSetSell_商品销售信息", tempDS[0].Tables[0]));
                          cwm.Hide();
                      }
                      else
                      {
                          //报表没有符合条件的数据。
                          cwm.Hide();
                          // The report opens without a data source when no rows match.
                          MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                      }

                      break;
                  case 2:
                      BeginDate = DT1.Value;
                      EndDate   = DT2.Value;
                      EndDate = EndDate.Date.AddDays(1);
                
                      if (EndDate < BeginDate)
                      {
                          reportViewer.LocalReport.DataSources.Clear();
                          MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                          return;
                      }
                      cwm.Show();
                      // Gets every item row of the chosen order. Column 3 of the first row holds
                      // the business type, which selects one of the three layouts below.
                      tempDRS = DS0.Tables[0].Select("销售单编号='" + EscapeFilterValue(id) + "'");
                      if (tempDRS.Length > 0)
                      {
                          type = tempDRS[0][3].ToString();
                          // POS收应收款 also starts with PO, so it must be tested before the PO prefix
                          // check or it would take the POS sale path.
                          if (type.Equals("POS收应收款"))
                          {
                              currentReport = "管理端销售单";
                              // Loads the receivable receipt into DS7 by order number. On failure,
                              // errorstring holds the message shown further down.
                              if (ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, id, ref DS7, ref errorstring))
                              {
                                  if (DS7.Tables[0].Rows.Count > 0)
                                  {
                                      // Fifteen parameters, taken from the first DS7 row and the
                                      // system settings.
                                      ReportParameter[] rp = new ReportParameter[15];
                                      rp[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                      rp[1] = new ReportParameter("单号", id);
                                      rp[2] = new ReportParameter("开单日期", DS7.Tables[0].Rows[0]["开单日期"].ToString());
                                      rp[3] = new ReportParameter("收款账户", DS7.Tables[0].Rows[0]["收款账户"].ToString());
                                      rp[4] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                                      rp[5] = new ReportParameter("客户名称", DS7.Tables[0].Rows[0]["客户名称"].ToString());
                                      // The contact text joins the fixed phone and the mobile
                                      // number with a slash when both exist, uses whichever one is
                                      // present, and is empty when both are null.
                                      string contact = "";
                                      if (DS7.Tables[0].Rows[0]["联系电话"] != System.DBNull.Value)
                                      {
                                          contact = DS7.Tables[0].Rows[0]["联系电话"].ToString();
                                      }
                                      if (DS7.Tables[0].Rows[0]["手机电话"] != System.DBNull.Value)
                                      {
                                          if (contact.Length > 0)
                                          {
                                              contact = contact + "/" + DS7.Tables[0].Rows[0]["手机电话"].ToString();
                                          }
                                          else
                                          {
                                              contact = contact + DS7.Tables[0].Rows[0]["手机电话"].ToString();
                                          }
                                      }
                                      rp[6] = new ReportParameter("客户电话", contact);
                                      string custaddress = "";
                                      if (DS7.Tables[0].Rows[0]["客户地址"] != System.DBNull.Value)
                                      {
                                          custaddress = DS7.Tables[0].Rows[0]["客户地址"].ToString();
                                      }
                                      rp[7] = new ReportParameter("客户地址", custaddress);
                                      // The amount in Chinese capital characters is filled only
                                      // when the value passes IsValidNumber. Otherwise the capital
                                      // text is empty and the amount is 0, and a null amount is
                                      // also shown as 0.
                                      if (ClassData.IsValidNumber(DS7.Tables[0].Rows[0]["金额"].ToString()))
                                      {
                                          rp[8] = new ReportParameter("金额大写", Money.GetCnString(DS7.Tables[0].Rows[0]["金额"].ToString()));
                                          if (DS7.Tables[0].Rows[0]["金额"] == System.DBNull.Value)
                                          {
                                              rp[9] = new ReportParameter("金额", "0");
                                          }
                                          else
                                          {
                                              rp[9] = new ReportParameter("金额", DS7.Tables[0].Rows[0]["金额"].ToString());
                                          }
                                      }
                                      else
                                      {
                                          rp[8] = new ReportParameter("金额大写", "");
                                          rp[9] = new ReportParameter("金额", "0");
                                      }
                                      rp[10] = new ReportParameter("摘要", "POS收应收款");
                                      rp[11] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                      rp[12] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                      ClassLibraryUserInfo.ClassUserInfo Classuserinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                      rp[13] = new ReportParameter("制单人", Classuserinfo.StaffName);
                                      rp[14] = new ReportParameter("经手人", DS7.Tables[0].Rows[0]["经手人"].ToString());
                
                                      // The parameters go onto lr, which is e.Report cast to
                                      // LocalReport.
                                      lr.SetParameters(rp);
                
                                      // This receipt report gets an empty table with the
                                      // DataSetYSKSKD schema, so only the parameters carry values.
                                      DataSetYSKSKD dataSetYSKSKD = new DataSetYSKSKD();
                                      tempDS[1] = (DataSetYSKSKD)dataSetYSKSKD.Clone();
                                      e.Report.DataSources.Add(new ReportDataSource("DataSetYSKSKD_应收账款收款信息", tempDS[1].Tables[0]));
                                  }
                                  else
                                  {
                                      cwm.Hide();
                                      //报表没有符合条件的数据。
                                      MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                  }
                                  cwm.Hide();
                              }
                              else
                              {
                                  cwm.Hide();
                                  reportViewer.LocalReport.DataSources.Clear();
                                  MessageBox.Show(this, errorstring, "装载POS收应收款明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                              }
                          }
                          else if (type.Substring(0, 2).Equals("PO"))
                          {
                              // The form widens to 1020 for the POS layout, and currentReport lets
                              // later resizes keep that width.
                              currentReport = "POS端销售单";
                              this.Width = 1020;
                              if (ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, id, ref DS7, ref errorstring))
                              {
                                  if (DS7.Tables[0].Rows.Count > 0)
                                  {
                                      ReportParameter[] rp = new ReportParameter[9];
                                      // Header values are read by position from the first DS7 row:
                                      // 0 date, 1 register, 2 warehouse, 3 settlement state, 4
                                      // salesperson, 5 customer and 6 member card.
                                      rp[0] = new ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                      rp[1] = new ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                      rp[2] = new ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                      rp[3] = new ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                      rp[4] = new ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                      rp[5] = new ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                      rp[6] = new ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());
                                      string str_Style = "";
                                      // POS退货 adds a (退货) mark to the title, and every other POS
                                      // type gets an empty mark.
                                      if (type.Equals("POS退货"))
                                      {
                                          str_Style = "(退货)";
                                      }
                                      rp[7] = new ReportParameter("单类型", str_Style);
                                      rp[8] = new ReportParameter("单号", id);
                                      // The member card is blanked unless it has at least 8
                                      // characters and passes IsValidNumber.
                                      if (rp[3].Values[0].Length < 8)
                                      {
                                          rp[3].Values[0] = "";
                                      }
                                      if (!ClassData.IsValidNumber(rp[3].Values[0]))
                                      {
                                          rp[3].Values[0] = "";
                                      }
                
                                      e.Report.SetParameters(rp);
                
                                      DataSetPOSSaleDetail ds = new DataSetPOSSaleDetail();
                                      tempDS[1] = (DataSetPOSSaleDetail)ds.Clone();
                                      // Each DS7 row becomes one detail row: DS7 columns 7 to 14
                                      // fill columns 2 to 9, and the first two columns are set to
                                      // empty text.
                                      for (int i = 0; i < DS7.Tables[0].Rows.Count; i++)
                                      {
                                          sdr = tempDS[1].Tables[0].NewRow();
                                          sdr[0] = "";
                                          sdr[1] = "";
                                          sdr[2] = DS7.Tables[0].Rows[i][7];
                                          sdr[3] = DS7.Tables[0].Rows[i][8];
                                          sdr[4] = DS7.Tables[0].Rows[i][9];
                                          sdr[5] = DS7.Tables[0].Rows[i][10];
                                          sdr[6] = DS7.Tables[0].Rows[i][11];
                                          sdr[7] = DS7.Tables[0].Rows[i][12];
                                          sdr[8] = DS7.Tables[0].Rows[i][13];
                                          sdr[9] = DS7.Tables[0].Rows[i][14];
                                          tempDS[1].Tables[0].Rows.Add(sdr);
                                      }
                                      e.Report.DataSources.Add(new ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                      // isPOS tells the shared layout code after the branches to
                                      // keep this 1010-pixel width instead of returning to 750.
                                      reportViewer.Width = 1010;
                                      isPOS = true;
                                  }
                                  else
                                  {
                                      cwm.Hide();
                                      //报表没有符合条件的数据。
                                      MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                  }
                                  cwm.Hide();
                              }
                              else
                              {
                                  cwm.Hide();
                                  reportViewer.LocalReport.DataSources.Clear();
                                  MessageBox.Show(this, errorstring, "装载商品POS销售明细失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                              }
                          }
                          else
                          {
                              // Any other business type is shown as a sale order, built from the
                              // DS0 rows plus the trading-partner list for phone and address.
                              currentReport = "管理端销售单";
                              ReportParameter[] rp = new ReportParameter[21];
                              rp[0] = new ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                              // Header columns are read by position from the first DS0 row: 2 is
                              // the order date, 4 the warehouse, 5 the partner used for lookup, 6
                              // the amount, 7 the paid amount, 9 the account, 10 the handler and
                              // 17 the remark.
                              rp[1] = new ReportParameter("开单日期", tempDRS[0][2].ToString());
                              rp[2] = new ReportParameter("收款账户", (string)tempDRS[0][9]);
                              rp[3] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
                              rp[4] = new ReportParameter("出货仓库", tempDRS[0][4].ToString());
                              rp[5] = new ReportParameter("购货单位名称", (string)tempDRS[0]["往来单位名称"]);
                
                              if (rp[5].Values[0].Length >= 8)
                              {
                                  rp[5].Values[0] = (string)tempDRS[0]["往来单位名称"];
                              }
                              // A buyer name that passes IsValidNumber gets the 顾客 value appended
                              // after a space, and an empty name is replaced by 顾客.
                              if (ClassData.IsValidNumber(rp[5].Values[0]))
                              {
                                  rp[5].Values[0] = tempDRS[0]["往来单位名称"] + " " + (string)tempDRS[0]["顾客"];
                              }
                              if (rp[5].Values[0] == "")
                              {
                                  rp[5].Values[0] = (string)tempDRS[0]["顾客"];
                              }

                              // Looks up the partner from column 5 in the list loaded by the
                              // Activated handler. If there is no match, or a field is null, the
                              // phone or address is left empty.
                              DataRow[] toShow = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + EscapeFilterValue(Convert.ToString(tempDRS[0][5])) + "'");                                            
                              if (toShow.Length > 0)
                              {
                                  if (toShow[0]["联系电话"] == System.DBNull.Value)
                                  {
                                      rp[6] = new ReportParameter("购货单位电话", "");
                                  }
                                  else
                                  {
                                      rp[6] = new ReportParameter("购货单位电话", (string)toShow[0]["联系电话"]);
                                  }
                                  if (toShow[0]["邮政地址"] == System.DBNull.Value)
                                  {
                                      rp[7] = new ReportParameter("购货单位地址", "");
                                  }
                                  else
                                  {
                                      rp[7] = new ReportParameter("购货单位地址", (string)toShow[0]["邮政地址"]);
                                  }
                              }
                              else
                              {
                                  rp[6] = new ReportParameter("购货单位电话", "");
                                  rp[7] = new ReportParameter("购货单位地址", "");
                              }
                              // The capital-character amount comes from column 6 only when that
                              // value passes IsValidNumber, and a null amount is shown as 0.
                              if (ClassData.IsValidNumber(tempDRS[0][6].ToString()))
                              {
                                  rp[8] = new ReportParameter("金额大写", Money.GetCnString(tempDRS[0][6].ToString()));
                                  if (tempDRS[0][6] == System.DBNull.Value)
                                  {
                                      rp[9] = new ReportParameter("金额", "0");
                                  }
                                  else
                                  {
                                      rp[9] = new ReportParameter("金额", tempDRS[0][6].ToString());
                                  }
                              }
                              else
                              {
                                  rp[8] = new ReportParameter("金额大写", "");
                                  rp[9] = new ReportParameter("金额", "0");
                              }
                              // x6 and x7 are the order amount and the paid amount with any
                              // leading minus removed and formatted by getMoneyFormatString. A
                              // null amount counts as 0, and a null paid amount stays "0". Their
                              // difference decides the settlement text: an amount of 150 with 100
                              // paid gives 50, so a sale reads 实收货款 with 100 and 未收货款 with 50. A
                              // difference of 0 gives 已结清, and a negative difference is shown as
                              // its absolute value under 多收货款.
                              string resultmessage = "";
                              string x6 = "";
                              string x7 = "0";
                              if (tempDRS[0][6] != System.DBNull.Value)
                              {
                                  if (tempDRS[0][6].ToString().Substring(0, 1).Equals("-"))
                                  {
                                      x6 = tempDRS[0][6].ToString().Substring(1, tempDRS[0][6].ToString().Length - 1);
                                  }
                                  else
                                  {
                                      x6 = tempDRS[0][6].ToString();
                                  }
                                  x6 = ClassLibraryCommon.Money.getMoneyFormatString(x6);
                              }
                              if (tempDRS[0][7] != System.DBNull.Value)
                              {
                                  if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                  {
                                      x7 = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                  }
                                  else
                                  {
                                      x7 = tempDRS[0][7].ToString();
                                  }
                                  x7 = ClassLibraryCommon.Money.getMoneyFormatString(x7);
                              }
                              decimal cha = decimal.Parse(x6 == "" ? "0" : x6) - decimal.Parse(x7);
                              // Return orders (退货) word the same three outcomes as payments made
                              // (实付, 未付, 多付) rather than payments received.
                              if (tempDRS[0][3].ToString().Equals("退货"))
                              {
                                  if (cha == (decimal)(0))
                                  {
                                      resultmessage = "已结清";
                                  }
                                  else if (cha > (decimal)(0))
                                  {
                                      resultmessage = "实付货款: " + x7 + " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(cha.ToString());
                                  }
                                  else
                                  {
                                      cha = cha * (decimal)(-1);
                                      resultmessage = "实付货款: " + x7 + " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(cha.ToString());
                                  }
                              }
                              else
                              {
                                  if (cha == (decimal)(0))
                                  {
                                      resultmessage = "已结清";
                                  }
                                  else if (cha > (decimal)(0))
                                  {
                                      resultmessage = "实收货款: " + x7 + " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(cha.ToString());
                                  }
                                  else
                                  {
                                      cha = cha * (decimal)(-1);
                                      resultmessage = "实收货款: " + x7 + " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(cha.ToString());
                                  }
                              }
                              rp[10] = new ReportParameter("结算状态", resultmessage);
                              rp[11] = new ReportParameter("备注", tempDRS[0][17].ToString());
                              rp[12] = new ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                              rp[13] = new ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                              ClassLibraryUserInfo.ClassUserInfo Classuserinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                              rp[14] = new ReportParameter("制单人", Classuserinfo.StaffName);
                              // The value 未知经手人 in column 10 is printed as an empty handler.
                              if (tempDRS[0][10].ToString().Trim().Equals("未知经手人"))
                              {
                                  rp[15] = new ReportParameter("经手人", "");
                              }
                              else
                              {
                                  rp[15] = new ReportParameter("经手人", (string)tempDRS[0][10]);
                              }
                              string nametype = "";
                              if (tempDRS[0][3].ToString().Equals("退货"))//销售单类型转换
                              {
                                  nametype = "(退货)";
                              }
                              rp[16] = new ReportParameter("单类型", nametype);
                              rp[17] = new ReportParameter("单号类型", (string)tempDRS[0][3]);
                              rp[18] = new ReportParameter("单号", id);
                              // The account type is 收款 either way. Only the warehouse direction
                              // changes: 入库 for a return and 出库 otherwise.
                              if (tempDRS[0][3].ToString().Equals("退货"))
                              {
                                  rp[19] = new ReportParameter("账户类型", "收款");
                                  rp[20] = new ReportParameter("仓库类型", "入库");
                              }
                              else
                              {
                                  rp[19] = new ReportParameter("账户类型", "收款");
                                  rp[20] = new ReportParameter("仓库类型", "出库");
                              }
                
                              e.Report.SetParameters(rp);
                
                              DataSetXSD dataSetXSD = new DataSetXSD();
                              tempDS[1] = (DataSetXSD)dataSetXSD.Clone();
                              // Each order row becomes one detail line. A null line number in
                              // column 11 is replaced by the row's 1-based position, so the third
                              // row gets 3.
                              for (int i = 0; i < tempDRS.Length; i++)
                              {
                                  sdr = tempDS[1].Tables[0].NewRow();
                                  sdr[0] = tempDRS[i][0];
                                  sdr[1] = tempDRS[i][1];
                                  if(tempDRS[i][11] == DBNull.Value)
                                  {
                                      sdr[2] = i+1;
                                  }
                                  else
                                  {
                                      sdr[2] = tempDRS[i][11];
                                  }
                                  sdr[3] = tempDRS[i][12];
                                  sdr[4] = tempDRS[i][13];
                                  sdr[5] = tempDRS[i][14];
                                  sdr[6] = tempDRS[i][15];
                                  sdr[7] = tempDRS[i][16];
                                  sdr[8] = tempDRS[i][17];
                                  tempDS[1].Tables[0].Rows.Add(sdr);
                              }
                              // The data source name must match the data set defined in the sale
                              // order report.
                              e.Report.DataSources.Add(new ReportDataSource("DataSetXSD_销售单详细信息", tempDS[1].Tables[0]));
                          }
                      }
                      else
                      {
                          cwm.Hide();
                          //报表没有符合条件的数据。
                          MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                      }
                      // The layout is restored after every order drill-through: 750 pixels wide
                      // unless the POS branch set isPOS, which is then cleared for the next event.
                      cwm.Hide();
                      if (!isPOS)
                      {
                          reportViewer.Width = 750;
                      }
                      if (this.Width > reportViewer.Width)
                      {
                          reportViewer.Left = (this.Width - reportViewer.Width) / 2;
                      }
                      else
                      {
                          reportViewer.Left = 10;
                      }
                      reportViewer.Top = 33;
                      reportViewer.Height = this.Height - 70;
                      isPOS = false;
                      setposition();
                      break;
                  default:
                      return;
              }
        }
        /// <summary>
        /// 添加查询按钮点击事件
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
		private void button1_Click(object sender, System.EventArgs e)
		{
			// A new query returns to the top level, so grade 0 makes any pending drill-through
			// state inactive.
			btnprint.Enabled = true;
            grade = 0;
			// Reset drops the report definition and its data sources, so the lines below re-add
			// the same data source and embedded report that InitializeComponent set up.
			reportViewer.Reset();
            Microsoft.Reporting.WinForms.ReportDataSource reportDataSource = new Microsoft.Reporting.WinForms.ReportDataSource();
            ((System.ComponentModel.ISupportInitialize)this.商品销售信息BindingSource).BeginInit();
            this.dataSetSell.BeginInit();
            this.SuspendLayout();
            this.商品销售信息BindingSource.DataMember = "商品销售信息";
            this.商品销售信息BindingSource.DataSource = this.dataSetSell;
            this.dataSetSell.DataSetName = "DataSetSell";
            this.dataSetSell.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            reportDataSource.Name = "DataSetSell_商品销售信息";
            reportDataSource.Value = this.商品销售信息BindingSource;
            this.reportViewer.LocalReport.DataSources.Add(reportDataSource);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleStaff.rdlc";
            ((System.ComponentModel.ISupportInitialize)this.商品销售信息BindingSource).EndInit();
            this.dataSetSell.EndInit();
            this.ResumeLayout(false);
            reportViewer.Enabled = true;

            //设置报表参数
            ReportParameter[] reportParameters = new ReportParameter[4];
            // Report parameters are matched by name, so their positions in the array do not
            // matter.
            reportParameters[1] = new ReportParameter("编制单位", FormMain.SystemParameter.CompanyName);
            //操作员
            ClassLibraryUserInfo.ClassUserInfo Classuserinfo = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
            reportParameters[2] = new ReportParameter("操作员", Classuserinfo.StaffName);
            reportParameters[3] = new ReportParameter("日期段", "起始日期：" + DT1.Value.Year + "-" + DT1.Value.Month + "-" + DT1.Value.Day + " 终止日期：" + DT2.Value.Year + "-" + DT2.Value.Month + "-" + DT2.Value.Day);
            reportParameters[0] = new ReportParameter("打印日期", DateTime.Today.Year + "-" + DateTime.Today.Month + "-" + DateTime.Today.Day);
            this.reportViewer.LocalReport.SetParameters(reportParameters);
            

			string str="";
			// These locals hide the BeginDate and EndDate fields, which this handler leaves
			// unchanged.
			DateTime BeginDate,EndDate;
            ClassLibraryCommon.ClassWaitMessage WaitMsg = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
			
			BeginDate = DT1.Value;
			EndDate = DT2.Value;
            // Moving the end to the next midnight includes the whole DT2 day, while the start
            // keeps DT1's time of day. DT2 on the same day as DT1 is therefore accepted.
            EndDate = EndDate.Date.AddDays(1);
            
			if (EndDate < BeginDate)
			{
				// Clearing the data sources leaves the viewer without data until a valid range is
				// queried.
				reportViewer.LocalReport.DataSources.Clear();
                MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return ;
			}

			WaitMsg.Show();

            // LoadSaleList fills DS0 with the sales in the range. On failure, str carries the
            // message shown below.
            if (ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, BeginDate, EndDate, ref DS0, ref str))
            {
                //读取数据并且填充到报表中
                if (DS0.Tables[0].Rows.Count >= 0)
                {
                    DataSetSell DS = new DataSetSell();
                    tempDS[0] = (DataSetSell)DS.Clone();
                    // Each loaded row is copied by column position into a new row of the typed
                    // table. Only rows whose 业务类型 is neither POS收应收款 nor 收应收款 are added, while DS0
                    // keeps every row.
                    for (int i = 0; i < DS0.Tables[0].Rows.Count; i++)
                    {
                        DataRow dr = tempDS[0].Tables[0].NewRow();
                        for (int j = 0; j < tempDS[0].Tables[0].Columns.Count; j++)
                        {
                            dr[j] = DS0.Tables[0].Rows[i][j];
                        }
                        if (dr["业务类型"].ToString() != "POS收应收款" && dr["业务类型"].ToString() != "收应收款")
                        {
                            tempDS[0].Tables[0].Rows.Add(dr);
                        }
                    }
                    // The binding source is pointed at a copy of the filtered set, and that copy
                    // is what the report reads on RefreshReport.
                    dataSetSell = tempDS[0].Copy() as DataSetSell;
                    商品销售信息BindingSource.DataSource = dataSetSell;
                    reportViewer.RefreshReport();
                    WaitMsg.Hide();
                }
                else
                {
                    WaitMsg.Hide();
                    reportViewer.LocalReport.DataSources.Clear();
                    //报表没有符合条件的数据。
                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            else
			{
				WaitMsg.Hide();
				reportViewer.LocalReport.DataSources.Clear();
				MessageBox.Show(this,str, "装载商品销售信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
            
            // The viewer returns to 750 pixels after every query, undoing any POS width from an
            // earlier drill-through.
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
		}

        /// <summary>
        /// Set by the POS branch of the drill-through and cleared right after the layout step reads
        /// it.
        /// </summary>
        private bool isPOS = false;         //POS单内容已经填充
        /// <summary>
        /// 1 after a staff drill-through, 2 after an order drill-through and 0 after a new query.
        /// Back lowers it by one.
        /// </summary>
        private int grade;                  //钻取级别
        /// <summary>
        /// Rows found by the latest drill-through Select. The order branch reads them again for its
        /// header and detail table.
        /// </summary>
        private DataRow[] tempDRS;          //保存钻取查询的结果
        /// <summary>
        /// Written only by the drill-through handler, because button1_Click uses its own locals.
        /// </summary>
        private DateTime BeginDate, EndDate;//进过的日期

        /// <summary>
        /// 窗体激活事件,装载客户信息列表,仅执行一次.
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void FormStockPrint_Activated(object sender, EventArgs e)
        {
            // The flag is cleared before loading, so a failed load is not retried on later
            // activations.
            if (FirstActived)
            {                
                string str = "";
                
				FirstActived = false;
				//刷新界面
				this.Refresh();
				// The form is refreshed first so that it is drawn before the wait message and the
				// server call.
				ClassWaitMessage WaitMsg = new ClassWaitMessage("正在装载数据，请稍候......");
				WaitMsg.Show();
				//装载客户信息列表
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref str))
				{
					WaitMsg.Hide();
					// A fixed error code line is appended to the message returned by Load.
					str = str + "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, str, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
                WaitMsg.Hide();
            }
        }
        /// <summary>
        /// 报表返回事件,切换当前报表并重新定位控件
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void reportViewer_Back(object sender, BackEventArgs e)
        {
            // Back toggles between the two names, so any report other than 员工销售明细, including the
            // order layouts, is followed by 员工销售明细.
            if (currentReport == "员工销售明细")
            {
                currentReport = "员工销售汇总";
            }
            else
            {
                currentReport = "员工销售明细";
            }
            // grade goes down one level, from 2 to 1 or from 1 to 0.
            grade--;
            // The viewer returns to 750 pixels, undoing the 1010-pixel width of a POS order.
            reportViewer.Width = 750;
            if (this.Width > reportViewer.Width)
            {
                reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            }
            else
            {
                reportViewer.Left = 10;
            }
            reportViewer.Top = 33;
            reportViewer.Height = this.Height - 70;
            setposition();
        }
        /// <summary>
        /// 提示标签定位用的鼠标横坐标。
        /// </summary>
        private int MouseX;

        /// <summary>
        /// 提示标签定位用的鼠标纵坐标。
        /// </summary>
        private int MouseY;
        /// <summary>
        /// 帮助按钮点击事件，显示提示信息。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonHelp_Click(object sender, System.EventArgs e)
        {

            // Shows a fixed message box; no help document is opened.
            System.Windows.Forms.MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
        }

        /// <summary>
        /// 关闭按钮点击事件，关闭窗体。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonClose_Click(object sender, System.EventArgs e)
        {
            // Also reached with Esc, because buttonClose is the form's CancelButton.
            Close();
        }

        /// <summary>
        /// 鼠标移动时记录label的位置。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void btnprint_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // e.X is relative to the button, so adding the button's Left gives a form X. e.Y stays
            // relative to the button, which sits near the top of the form.
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y ;
        }

        /// <summary>
        /// 鼠标悬停时出现label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void btnprint_MouseHover(object sender, System.EventArgs e)
        {
            // The hint appears 20 pixels right of and below the last recorded mouse point and
            // shows Alt+P, the letter marked with & in the button text.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开时关闭label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void btnprint_MouseLeave(object sender, System.EventArgs e)
        {
            // The hint is shared by all four buttons, so each leave handler hides it.
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标悬停时出现label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonHelp_MouseHover(object sender, System.EventArgs e)
        {
            // Uses the point recorded by buttonHelp_MouseMove and shows Alt+H.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+H";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开时关闭label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonHelp_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标移动时记录label的位置。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonHelp_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records the point as a form X and a button-relative Y, as for the other buttons.
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y ;
        }

        /// <summary>
        /// 鼠标悬停时出现label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonClose_MouseHover(object sender, System.EventArgs e)
        {
            // Uses the point recorded by buttonClose_MouseMove, which is shifted left, and shows
            // Alt+Q.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+Q";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开时关闭label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonClose_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标移动时记录label的位置。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void buttonClose_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Subtracting 64 places the hint for the right-most button further left than for the
            // other buttons.
            MouseX = e.X + buttonClose.Left - 64;
            MouseY = e.Y ;
        }

        /// <summary>
        /// 鼠标悬停时出现label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void button1_MouseHover(object sender, System.EventArgs e)
        {
            // Uses the point recorded by button1_MouseMove and shows Alt+R for the query button.
            labelKeyTip.Left = MouseX + 20;
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+R";
            labelKeyTip.Show();
        }

        /// <summary>
        /// 鼠标离开时关闭label。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void button1_MouseLeave(object sender, System.EventArgs e)
        {
            labelKeyTip.Hide();
        }

        /// <summary>
        /// 鼠标移动时记录label的位置。
        /// </summary>
        /// <param name="无"></param>
        /// <returns>无返回值</returns>
        private void button1_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Records the point as a form X and a button-relative Y, ready for the hover handler.
            MouseX = e.X + button1.Left;
            MouseY = e.Y ;
        }
    }
}
