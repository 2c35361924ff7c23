/*
 * Shows a per-staff sales detail report for a chosen date range and lets the user drill from a
 * listed sale slip into a printable slip. Clicking 查看 resets the viewer, loads raw sale rows into
 * DS0 through the report library, collapses them to one row per slip (leaving out
 * receivable-collection types) and binds that copy to the viewer. A drillthrough finds the clicked
 * slip's rows in DS0 and, by business type, builds a receivable receipt, a POS slip loaded into
 * DS7, or a managed sales slip, each with its own parameters and data source. The client list
 * loaded on first activation supplies phone and address for the managed slip. Most handlers end by
 * re-centering the viewer and calling setposition, which lays out the button row above it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;

using System.Globalization;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
	public class FormSaleStaffDetailPrint : System.Windows.Forms.Form
	{
		/// <summary>
		/// Designer container; Dispose releases it together with the components registered in it.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button btnprint;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.DateTimePicker DT1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.DateTimePicker DT2;
		private System.Windows.Forms.Button button1;
		private Microsoft.Reporting.WinForms.ReportViewer reportViewer;
		/// <summary>
		/// Bound through 商品销售信息BindingSource to the main report; each 查看 replaces this field with a
		/// fresh copy and re-points the binding source at it.
		/// </summary>
		private DataSetSell dataSetSell;
		private System.Windows.Forms.BindingSource 商品销售信息BindingSource;

		#region 定义变量
		/// <summary>
		/// Slot 0 holds the one-row-per-slip list built by 查看; slot 1 holds the detail table of the
		/// slip last drilled into and is replaced on every drillthrough.
		/// </summary>
		System.Data.DataSet[] tempDS = new DataSet[2];
		/// <summary>
		/// Raw rows from LoadSaleList, possibly several per slip. It is kept after 查看 because the
		/// drillthrough selects every row of the clicked slip from it, so drilling only finds data
		/// after a successful 查看.
		/// </summary>
		System.Data.DataSet DS0 = new DataSet();
		/// <summary>
		/// Filled by reference by the POS and receivable loaders inside the drillthrough; only its
		/// first table is read.
		/// </summary>
		System.Data.DataSet DS7 = new DataSet();
		/// <summary>
		/// Activated clears this before loading, so later activations, such as the form regaining
		/// focus after a message box, do not load the client list again.
		/// </summary>
		bool FirstActived = true;		//用来标识窗体是否第一次被激活

		/// <summary>
		/// Set by the drillthrough from a Select on DS0; row 0 supplies header values and, for a
		/// managed slip, every row becomes a detail line.
		/// </summary>
		DataRow[] tempDRS;  //储存DS7中查找后的数据
		/// <summary>
		/// Set to 1 when the drill target has a 单号 parameter, reset to 0 by 查看 and decremented by
		/// Back; the drillthrough does its work only when it equals 1.
		/// </summary>
		int grade = 0;     //报表的级数
		/// <summary>
		/// Set only after a POS slip is built, so the drillthrough's closing layout keeps the 1010
		/// width instead of shrinking to 750; the same handler clears it again before returning.
		/// </summary>
		bool isPOS;
		/// <summary>
		/// BeginDate and EndDate are only used by the drillthrough's date-range check.
		/// </summary>
		DateTime BeginDate;
		DateTime EndDate;

		/// <summary>
		/// Resize reads this; only "POS端销售单" changes its behaviour, forcing a width of 1020 in a
		/// normal window. Back and 查看-driven drills set the other values.
		/// </summary>
		string currentReport = "员工销售明细";    //记录当前浏览的是哪张报表，便于报表间互相传送参数来实现显示第二级报表(逐级报表)的flag
		private System.Windows.Forms.Label labelKeyTip;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonHelp;
		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region InitializeComponent
		/// <summary>
		/// Designer-built layout. The report data source name "DataSetSell_商品销售信息" is what the
		/// embedded report looks its dataset up by, and button1_Click repeats this same wiring
		/// because reportViewer.Reset discards it. CancelButton makes Esc act as the close button.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Microsoft.Reporting.WinForms.ReportDataSource reportDataSource1 = new Microsoft.Reporting.WinForms.ReportDataSource();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSaleStaffDetailPrint));
			this.商品销售信息BindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.dataSetSell = new WindowsApplicationMain.Report.BELDATIXReport.WinForm.DataSetSell();
			this.btnprint = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.DT1 = new System.Windows.Forms.DateTimePicker();
			this.label2 = new System.Windows.Forms.Label();
			this.DT2 = new System.Windows.Forms.DateTimePicker();
			this.button1 = new System.Windows.Forms.Button();
			this.reportViewer = new Microsoft.Reporting.WinForms.ReportViewer();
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
			// btnprint
			// 
			this.btnprint.Enabled = false;
			this.btnprint.Location = new System.Drawing.Point(478, 19);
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
			this.label1.Location = new System.Drawing.Point(32, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(17, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "从";
			// 
			// DT1
			// 
			this.DT1.Location = new System.Drawing.Point(55, 20);
			this.DT1.Name = "DT1";
			this.DT1.Size = new System.Drawing.Size(112, 21);
			this.DT1.TabIndex = 1;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(187, 21);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(17, 12);
			this.label2.TabIndex = 0;
			this.label2.Text = "到";
			// 
			// DT2
			// 
			this.DT2.Location = new System.Drawing.Point(225, 17);
			this.DT2.Name = "DT2";
			this.DT2.Size = new System.Drawing.Size(134, 21);
			this.DT2.TabIndex = 2;
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(365, 19);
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
			// reportViewer
			// 
			reportDataSource1.Name = "DataSetSell_商品销售信息";
			reportDataSource1.Value = this.商品销售信息BindingSource;
			this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
			this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleStaffDetail.rdlc";
			this.reportViewer.Location = new System.Drawing.Point(12, 62);
			this.reportViewer.Name = "reportViewer";
			this.reportViewer.ShowPrintButton = false;
			this.reportViewer.Size = new System.Drawing.Size(700, 352);
			this.reportViewer.TabIndex = 0;
			this.reportViewer.Back += new Microsoft.Reporting.WinForms.BackEventHandler(this.reportViewer_Back);
			this.reportViewer.Drillthrough += new Microsoft.Reporting.WinForms.DrillthroughEventHandler(this.reportViewer_Drillthrough);
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.AutoSize = true;
			this.labelKeyTip.BackColor = System.Drawing.SystemColors.Info;
			this.labelKeyTip.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new System.Drawing.Point(418, 39);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new System.Drawing.Size(55, 14);
			this.labelKeyTip.TabIndex = 507;
			this.labelKeyTip.Text = "提示信息";
			this.labelKeyTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelKeyTip.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(662, 19);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(88, 22);
			this.buttonClose.TabIndex = 506;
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
			this.buttonHelp.Location = new System.Drawing.Point(568, 18);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(88, 22);
			this.buttonHelp.TabIndex = 505;
			this.buttonHelp.Tag = "40";
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.MouseLeave += new System.EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.buttonHelp_MouseMove);
			this.buttonHelp.MouseHover += new System.EventHandler(this.buttonHelp_MouseHover);
			// 
			// FormSaleStaffDetailPrint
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
			this.Name = "FormSaleStaffDetailPrint";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "FormSaleStaffDetailPrint";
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

		#region 构造函数
		/// <summary>
		/// Builds the controls, titles the form and places the viewer before the form is shown;
		/// Load then sets default dates and an empty report.
		/// </summary>
		public FormSaleStaffDetailPrint()
		{
			//
			// Windows 窗体设计器支持所必需的
			//
			InitializeComponent();

			this.Text = "员工销售明细表";

			// The viewer is centered horizontally: a 1000-pixel-wide form gives Left = (1000 -
			// 750) / 2 = 125, while a form no wider than the viewer pins it at 10. Height minus 70
			// leaves room for the button row above and the border below.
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
            // Button positions are derived from the viewer's Left and Width, so this must run
            // after the viewer is placed.
            setposition();   //设置按钮位置
		}
		#endregion

		#region 回调
		/// <summary>
		/// Raised when the user returns from a drilled slip to the list; it restores the list's
		/// state and the 750-wide layout that a POS slip may have widened.
		/// </summary>
		private void reportViewer_Back(object sender, Microsoft.Reporting.WinForms.BackEventArgs e)
		{
			currentReport = "员工销售明细";
			// Brings grade back to 0 after a single drill level; 查看 also resets it to 0 directly.
			grade--;

			reportViewer.Width = 750;
			reportViewer.Left = (this.Width - reportViewer.Width) / 2;
			reportViewer.Top = 33;
			reportViewer.Height = this.Height - 70;
            setposition();
		}
		#endregion
		#region FormStockPrint_Load
		/// <summary>
		/// Sets default dates to the whole current month and renders the report with an empty
		/// parameter set while the viewer stays disabled.
		/// </summary>
		private void FormStockPrint_Load(object sender, System.EventArgs e)
		{
            // Lets FormStock_KeyDown see Enter before the focused control does, which the
            // Enter-to-Tab handling depends on.
            this.KeyPreview = true;

			int year;
			int month;
			year=System.DateTime.Now.Year;
			month=System.DateTime.Now.Month;
			// Builds the first day of the current month as "yyyy/MM/01"; for month 7 of a year Y
			// this is "Y/07/01".
			string sDT1=year.ToString("0000")+"/"+month.ToString("00")+"/01";

			DateTime DT1_System=System.DateTime.Parse(sDT1);
			this.DT1.Value=DT1_System;
			// The first of next month is built and then stepped back one day; in month 12 the
			// month wraps to 1 and the year increments, so Y/12 gives (Y+1)/01/01 and the end date
			// becomes Y/12/31.
			int next_month=month+1;
			if(next_month>12)
			{
				next_month=1;
				year=year+1;
			}
			string sDT2=year.ToString("0000")+"/"+next_month.ToString("00")+"/01";

			DateTime DT2_System=System.DateTime.Parse(sDT2);
            System.Globalization.Calendar cd = System.Globalization.CultureInfo.InvariantCulture.Calendar;
			// Subtracting one day from the first of next month yields the last day of the current
			// month whatever its length, e.g. 28, 29, 30 or 31.
			this.DT2.Value=cd.AddDays(DT2_System,-1);
			
			// Stays disabled until 查看 enables it, and btnprint_Click checks this flag before
			// printing.
			this.reportViewer.Enabled=false;

			// The report needs all five parameters set before it can render; 员工 is always sent
			// empty here and in 查看.
			Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[5];
			rptParams[0]= new Microsoft.Reporting.WinForms.ReportParameter("员工","");
			rptParams[1]= new Microsoft.Reporting.WinForms.ReportParameter("编制单位",FormMain.SystemParameter.CompanyName);
			ClassLibraryUserInfo.ClassUserInfo DWUser=new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			rptParams[2]= new Microsoft.Reporting.WinForms.ReportParameter("操作员",DWUser.StaffName);
			// Dates are written without zero padding, so a start on the 5th of month 3 of year Y
			// reads "Y-3-5".
			rptParams[3]= new Microsoft.Reporting.WinForms.ReportParameter("日期段",
				"起始日期："+this.DT1.Value.Year+"-"+
				this.DT1.Value.Month+"-"+
				this.DT1.Value.Day+
				" 终止日期："+this.DT2.Value.Year+"-"+
				this.DT2.Value.Month+"-"+
				this.DT2.Value.Day);
			rptParams[4]= new Microsoft.Reporting.WinForms.ReportParameter("打印日期",
				System.DateTime.Today.Year+"-"+
				System.DateTime.Today.Month+"-"+
				System.DateTime.Today.Day);
			reportViewer.LocalReport.SetParameters(rptParams);
			// Renders the report with no rows yet, since DS0 has not been loaded.
			this.reportViewer.RefreshReport();
		}
		#endregion

		#region btnprint_Click
		/// <summary>
		/// Printing only goes ahead once 查看 has enabled the viewer; the viewer's own print button
		/// is hidden in the designer, so this is the print path.
		/// </summary>
		private void btnprint_Click(object sender, System.EventArgs e)
		{
			if(reportViewer.Enabled)
			{
				ClassLibraryCommon.PrintReport pr=new ClassLibraryCommon.PrintReport();
				pr.printReport(reportViewer.LocalReport);
			}
		}
		#endregion
		#region FormStockPrint_Resize
		/// <summary>
		/// Keeps the viewer centered and the buttons aligned whenever the form size changes, using
		/// the same rule as the constructor.
		/// </summary>
		private void FormStockPrint_Resize(object sender, System.EventArgs e)
		{
            switch (currentReport)
            {
                case "POS端销售单":
                    // While a POS slip is shown, a restored window is forced back to 1020 wide so
                    // the 1010-wide viewer fits; a maximized window is left alone.
                    if (this.WindowState == FormWindowState.Normal) this.Width = 1020;
                    break;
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
            setposition();
		}
		#endregion
		#region 逐级报表
		/// <summary>
		/// Handles a click on a slip in the list. It reads the slip number from the target report's
		/// parameters, finds the slip in DS0, and fills the target report according to its business
		/// type, before restoring the layout.
		/// </summary>
		private void reportViewer_Drillthrough(object sender, Microsoft.Reporting.WinForms.DrillthroughEventArgs e)
		{
			string djbh="";
			string djlx="";
			string errInfo="";
			int m, k;
			DataRow tempDR;
			// e.Report is the report being opened by the drill, so parameters and data sources
			// below go onto it rather than onto reportViewer.LocalReport.
			Microsoft.Reporting.WinForms.LocalReport newLocalReport = ((Microsoft.Reporting.WinForms.LocalReport)(e.Report));

			Microsoft.Reporting.WinForms.ReportParameterInfoCollection rptParameterInfos = newLocalReport.GetParameters();

			// Created here but shown only after the date check passes.
			ClassLibraryCommon.ClassWaitMessage cw = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");


			// Only a target that declares a 单号 parameter sets grade to 1 and supplies the slip
			// number; other targets leave grade and djbh unchanged.
			foreach (Microsoft.Reporting.WinForms.ReportParameterInfo rptParameterInfo in rptParameterInfos)
			{
				switch (rptParameterInfo.Name)
				{
					case "单号":
						grade = 1;
						djbh = rptParameterInfo.Values[0];
						break;

				}
			}
		
			switch (grade)
			{
				case 1:
                    #region 第一页
                    BeginDate = this.DT1.Value;
                    EndDate = this.DT2.Value;
                    // The end bound is the day after DT2 at midnight, so an end of day D at 15:30
                    // becomes D+1 at 00:00 before being compared with the start.
                    EndDate = EndDate.Date.AddDays(1);
                    if (EndDate < BeginDate)
                    {
                        reportViewer.LocalReport.DataSources.Clear();
                        MessageBox.Show(this, "结束日期应该大于等于起始日期，请重新输入。", "日期范围无效",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    cw.Show();

                    // Apostrophes are doubled because DataTable.Select treats a single quote as
                    // the end of the string literal; a slip number containing one quote would
                    // otherwise break the filter expression.
                    tempDRS = DS0.Tables[0].Select("销售单编号='" + djbh.Replace("'", "''") + "'");
                    if (tempDRS.Length > 0)
                    {
                        // Column 3 of the slip's first row is the business type that picks one of
                        // the three branches below.
                        djlx = tempDRS[0][3].ToString();
                        // Receivable-collection slips are printed as a receipt whose header values
                        // come from a separate load into DS7.
                        if (djlx.Equals("POS收应收款"))
                        {
                            currentReport = "管理端销售单";
                            if (ClassLibraryOperation.Report.ClassReport.LoadYSKSKDInfoBYID(FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString,
                                djbh,
                                ref DS7, ref errInfo))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    // Fifteen parameters, all taken from DS7's first row or from
                                    // system settings, since the receipt's body is built from
                                    // parameters.
                                    Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[15];

                                    rptParams[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                                    rptParams[1] = new Microsoft.Reporting.WinForms.ReportParameter("单号", djbh);
                                    rptParams[2] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", DS7.Tables[0].Rows[0]["开单日期"].ToString());
                                    rptParams[3] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", DS7.Tables[0].Rows[0]["收款账户"].ToString());
                                    rptParams[4] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期",
                                        System.DateTime.Today.Year + "-" +
                                        System.DateTime.Today.Month + "-" +
                                        System.DateTime.Today.Day);

                                    rptParams[5] = new Microsoft.Reporting.WinForms.ReportParameter("客户名称", DS7.Tables[0].Rows[0]["客户名称"].ToString());

                                    string strDH = "";
                                    // Phone and mobile are joined with "/" when both are present,
                                    // e.g. "phone/mobile"; if only one exists it is used alone,
                                    // and if neither, the value is empty.
                                    if (DS7.Tables[0].Rows[0]["联系电话"] != DBNull.Value)
                                    {
                                        strDH = DS7.Tables[0].Rows[0]["联系电话"].ToString();
                                    }
                                    if (DS7.Tables[0].Rows[0]["手机电话"] != DBNull.Value)
                                    {
                                        if (strDH.Length > 0)
                                        {
                                            strDH = strDH + "/" + DS7.Tables[0].Rows[0]["手机电话"].ToString();
                                        }
                                        else
                                        {
                                            strDH = strDH + DS7.Tables[0].Rows[0]["手机电话"].ToString();
                                        }
                                    }
                                    rptParams[6] = new Microsoft.Reporting.WinForms.ReportParameter("客户电话", strDH);

                                    string strDZ = "";
                                    if (DS7.Tables[0].Rows[0]["客户地址"] != DBNull.Value)
                                    {
                                        strDZ = DS7.Tables[0].Rows[0]["客户地址"].ToString();
                                    }
                                    rptParams[7] = new Microsoft.Reporting.WinForms.ReportParameter("客户地址", strDZ);

                                    // When the amount passes IsValidNumber, its upper-case Chinese
                                    // form from GetCnString goes into 金额大写 and the raw value into
                                    // 金额; otherwise 金额大写 is empty and 金额 is "0".
                                    if (ClassLibraryCommon.ClassData.IsValidNumber(DS7.Tables[0].Rows[0]["金额"].ToString()))
                                    {
                                        rptParams[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(DS7.Tables[0].Rows[0]["金额"].ToString()));
                                        if (DS7.Tables[0].Rows[0]["金额"] == DBNull.Value)
                                        {
                                            rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                                        }
                                        else
                                        {
                                            rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", DS7.Tables[0].Rows[0]["金额"].ToString());
                                        }
                                    }
                                    else
                                    {
                                        rptParams[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                                        rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                                    }
                                    rptParams[10] = new Microsoft.Reporting.WinForms.ReportParameter("摘要", "POS收应收款");
                                    rptParams[11] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                                    rptParams[12] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                                    ClassLibraryUserInfo.ClassUserInfo DWUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                                    rptParams[13] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", DWUser.StaffName);
                                    rptParams[14] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", DS7.Tables[0].Rows[0]["经手人"].ToString());

                                    newLocalReport.SetParameters(rptParams);

                                    WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYSKSKD DSYSKSKD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetYSKSKD();
                                    // Clone copies only the dataset's schema, so the receipt's
                                    // data source is an empty table with the expected columns.
                                    tempDS[1] = (DataSet)DSYSKSKD.Clone();
                                    newLocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetYSKSKD_应收账款收款信息", tempDS[1].Tables[0]));
                                }
                                else
                                {
                                    cw.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                cw.Hide();
                            }
                            else
                            {
                                cw.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, errInfo, "装载POS收应收款明细失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (djlx.Substring(0, 2).Equals("PO"))
                        {
                            currentReport = "POS端销售单";
                            this.Width = 1020;
                            //装载详细信息
                            if (ClassLibraryOperation.Report.ClassReport.LoadPOSSaleDetailByID(FormMain.SystemParameter.ServerAddress,
                                FormMain.SystemParameter.UserInfoString,
                                djbh,
                                ref DS7, ref errInfo))
                            {
                                if (DS7.Tables[0].Rows.Count > 0)
                                {
                                    Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[9];

                                    // Header values are read by column position from DS7's first
                                    // row: 0 date, 1 till, 2 warehouse, 3 settlement state, 4
                                    // seller, 5 customer, 6 member card.
                                    rptParams[0] = new Microsoft.Reporting.WinForms.ReportParameter("收款机编号", DS7.Tables[0].Rows[0][1].ToString());
                                    rptParams[1] = new Microsoft.Reporting.WinForms.ReportParameter("仓库名称", DS7.Tables[0].Rows[0][2].ToString());
                                    rptParams[2] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", DS7.Tables[0].Rows[0][3].ToString());
                                    rptParams[3] = new Microsoft.Reporting.WinForms.ReportParameter("会员卡", DS7.Tables[0].Rows[0][6].ToString());
                                    rptParams[4] = new Microsoft.Reporting.WinForms.ReportParameter("客户", DS7.Tables[0].Rows[0][5].ToString());
                                    rptParams[5] = new Microsoft.Reporting.WinForms.ReportParameter("售货员", DS7.Tables[0].Rows[0][4].ToString());
                                    rptParams[6] = new Microsoft.Reporting.WinForms.ReportParameter("日期", DS7.Tables[0].Rows[0][0].ToString());

                                    string strDJLX = "";
                                    // Only the "POS退货" type marks the slip as a return; other POS
                                    // types leave 单类型 empty.
                                    if (djlx.Equals("POS退货"))
                                    {
                                        strDJLX = "(退货)";
                                    }
                                    rptParams[7] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", strDJLX);
                                    rptParams[8] = new Microsoft.Reporting.WinForms.ReportParameter("单号", djbh);
                                    // The member card is shown only when it has at least 8
                                    // characters and passes IsValidNumber; "1234" is blanked by
                                    // the length test, and a longer value with letters by the
                                    // number test.
                                    if (rptParams[3].Values[0].Length < 8)
                                    {
                                        rptParams[3].Values[0] = "";
                                    }
                                    if (!ClassLibraryCommon.ClassData.IsValidNumber(rptParams[3].Values[0]))
                                    {
                                        rptParams[3].Values[0] = "";
                                    }

                                    newLocalReport.SetParameters(rptParams);

                                    DataSetPOSSaleDetail DSPOS = new DataSetPOSSaleDetail();

                                    tempDS[1] = (DataSet)DSPOS.Clone();
                                    // Each DS7 row becomes one detail line: its columns 7 to 14 go
                                    // to columns 2 to 9 of the POS detail table, and columns 0 and
                                    // 1 are set to empty strings.
                                    for (m = 0; m < DS7.Tables[0].Rows.Count; m++)
                                    {
                                        tempDR = tempDS[1].Tables[0].NewRow();
                                        tempDR[0] = "";
                                        tempDR[1] = "";
                                        tempDR[2] = DS7.Tables[0].Rows[m][7];
                                        tempDR[3] = DS7.Tables[0].Rows[m][8];
                                        tempDR[4] = DS7.Tables[0].Rows[m][9];
                                        tempDR[5] = DS7.Tables[0].Rows[m][10];
                                        tempDR[6] = DS7.Tables[0].Rows[m][11];
                                        tempDR[7] = DS7.Tables[0].Rows[m][12];
                                        tempDR[8] = DS7.Tables[0].Rows[m][13];
                                        tempDR[9] = DS7.Tables[0].Rows[m][14];

                                        tempDS[1].Tables[0].Rows.Add(tempDR);
                                    }
                                    newLocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetPOSSaleDetail_POS销售详细信息", tempDS[1].Tables[0]));
                                    // The wider viewer and isPOS together keep the closing layout
                                    // from shrinking it back to 750.
                                    reportViewer.Width = 1010;
                                    this.isPOS = true;
                                }
                                else
                                {
                                    cw.Hide();
                                    MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                                }
                                cw.Hide();
                            }
                            else
                            {
                                cw.Hide();
                                this.reportViewer.LocalReport.DataSources.Clear();
                                MessageBox.Show(this, errInfo, "装载商品POS销售明细失败",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        else
                        {
                            // Every remaining type is printed as a managed sales slip built from
                            // the DS0 rows in tempDRS, with 21 parameters.
                            currentReport = "管理端销售单";
                            Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[21];

                            rptParams[0] = new Microsoft.Reporting.WinForms.ReportParameter("商户名", FormMain.SystemParameter.CompanyName);
                            rptParams[1] = new Microsoft.Reporting.WinForms.ReportParameter("开单日期", tempDRS[0][2].ToString());
                            rptParams[2] = new Microsoft.Reporting.WinForms.ReportParameter("收款账户", (string)tempDRS[0][9]);
                            rptParams[3] = new Microsoft.Reporting.WinForms.ReportParameter("打印日期",
                                System.DateTime.Today.Year + "-" +
                                System.DateTime.Today.Month + "-" +
                                System.DateTime.Today.Day);
                            rptParams[4] = new Microsoft.Reporting.WinForms.ReportParameter("出货仓库", tempDRS[0][4].ToString());

                            // The buyer name starts as 往来单位名称; if that value passes IsValidNumber,
                            // 顾客 is appended after a space, and if it is empty, 顾客 replaces it.
                            rptParams[5] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位名称", (string)tempDRS[0]["往来单位名称"]);
                            if (rptParams[5].Values[0].Length >= 8)
                            {
                                rptParams[5].Values[0] = (string)tempDRS[0]["往来单位名称"];
                            }
                            if (ClassLibraryCommon.ClassData.IsValidNumber(rptParams[5].Values[0]))
                            {
                                rptParams[5].Values[0] = tempDRS[0]["往来单位名称"] + " " + (string)tempDRS[0]["顾客"];
                            }

                            if (rptParams[5].Values[0] == "")
                            {
                                rptParams[5].Values[0] = (string)tempDRS[0]["顾客"];
                            }

                            // The client list searched here is the one FormMain.Bargainer loaded
                            // in Activated; the name in column 5 is quoted the same way as the
                            // slip number. A missing client, or a null phone or address, gives
                            // empty parameters.
                            DataRow[] drClient = FormMain.Bargainer.BargainerListDS.Tables[0].Select("往来单位名称='" + tempDRS[0][5].ToString().Replace("'", "''") + "'");
                            if (drClient.Length > 0)
                            {
                                if (drClient[0]["联系电话"] == DBNull.Value)
                                {
                                    rptParams[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                                }
                                else
                                {
                                    rptParams[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", (string)drClient[0]["联系电话"]);
                                }
                                if (drClient[0]["邮政地址"] == DBNull.Value)
                                {
                                    rptParams[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                                }
                                else
                                {
                                    rptParams[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", (string)drClient[0]["邮政地址"]);
                                }
                            }
                            else
                            {
                                rptParams[6] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位电话", "");
                                rptParams[7] = new Microsoft.Reporting.WinForms.ReportParameter("购货单位地址", "");
                            }


                            // Column 6 holds the amount due and follows the same rule as the
                            // receipt's amount: a valid number gives the upper-case text and the
                            // value, anything else gives "" and "0".
                            if (ClassLibraryCommon.ClassData.IsValidNumber(tempDRS[0][6].ToString()))
                            {
                                rptParams[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", ClassLibraryCommon.Money.GetCnString(tempDRS[0][6].ToString()));
                                if (tempDRS[0][6] == DBNull.Value)
                                {
                                    rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                                }
                                else
                                {
                                    rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", tempDRS[0][6].ToString());
                                }
                            }
                            else
                            {
                                rptParams[8] = new Microsoft.Reporting.WinForms.ReportParameter("金额大写", "");
                                rptParams[9] = new Microsoft.Reporting.WinForms.ReportParameter("金额", "0");
                            }
                            string strStateBalance = "";
                            string strShishou = "";
                            string strYingshou = "";
                            // A leading "-" is removed so both amounts are shown as magnitudes:
                            // "-150.00" becomes "150.00" before getMoneyFormatString formats it.
                            // Column 7 holds the amount paid and is handled the same way.
                            if (tempDRS[0][6] != DBNull.Value)
                            {
                                if (tempDRS[0][6].ToString().Substring(0, 1).Equals("-"))
                                {   //负金额
                                    strYingshou = tempDRS[0][6].ToString().Substring(1, tempDRS[0][6].ToString().Length - 1);
                                }
                                else
                                {
                                    strYingshou = tempDRS[0][6].ToString();
                                }
                                strYingshou = ClassLibraryCommon.Money.getMoneyFormatString(strYingshou);
                            }
                            if (tempDRS[0][7] != DBNull.Value)
                            {
                                if (tempDRS[0][7].ToString().Substring(0, 1).Equals("-"))
                                {   //负金额
                                    strShishou = tempDRS[0][7].ToString().Substring(1, tempDRS[0][7].ToString().Length - 1);
                                }
                                else
                                {
                                    strShishou = tempDRS[0][7].ToString();
                                }
                                strShishou = ClassLibraryCommon.Money.getMoneyFormatString(strShishou);
                            }
                            // A null column counts as 0, because an empty string would make
                            // decimal.Parse throw. The difference is due minus paid. Due 100 and
                            // paid 80 give 20, so the status reads "实收货款: 80 未收货款: 20", with the
                            // amounts formatted by getMoneyFormatString. Paid 120 gives -20, which
                            // is flipped to 20 and shown as 多收货款.
                            decimal subShiShou = (strYingshou.Length > 0 ? decimal.Parse(strYingshou) : 0m) - (strShishou.Length > 0 ? decimal.Parse(strShishou) : 0m);
                            // Return slips use the paid/unpaid/overpaid wording (实付, 未付, 多付)
                            // instead of received/unreceived/over-received, with the same
                            // arithmetic.
                            if (tempDRS[0][3].ToString().Equals("退货"))
                            {
                                if (subShiShou == 0)
                                {
                                    strStateBalance = "已结清";
                                }
                                else if (subShiShou > 0)
                                {
                                    strStateBalance = "实付货款: " + strShishou +
                                        " 未付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(subShiShou.ToString());
                                }
                                else
                                {
                                    subShiShou *= -1;
                                    strStateBalance = "实付货款: " + strShishou +
                                        " 多付货款: " + ClassLibraryCommon.Money.getMoneyFormatString(subShiShou.ToString());
                                }
                            }
                            else
                            {
                                if (subShiShou == 0)
                                {
                                    strStateBalance = "已结清";
                                }
                                else if (subShiShou > 0)
                                {
                                    strStateBalance = "实收货款: " + strShishou +
                                        " 未收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(subShiShou.ToString());
                                }
                                else
                                {
                                    subShiShou *= -1;
                                    strStateBalance = "实收货款: " + strShishou +
                                        " 多收货款: " + ClassLibraryCommon.Money.getMoneyFormatString(subShiShou.ToString());
                                }
                            }
                            rptParams[10] = new Microsoft.Reporting.WinForms.ReportParameter("结算状态", strStateBalance);
                            rptParams[11] = new Microsoft.Reporting.WinForms.ReportParameter("备注", (string)tempDRS[0][17]);
                            rptParams[12] = new Microsoft.Reporting.WinForms.ReportParameter("电话", FormMain.SystemParameter.CompanyTel);
                            rptParams[13] = new Microsoft.Reporting.WinForms.ReportParameter("地址", FormMain.SystemParameter.CompanyAddress);
                            ClassLibraryUserInfo.ClassUserInfo DWUser = new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
                            rptParams[14] = new Microsoft.Reporting.WinForms.ReportParameter("制单人", DWUser.StaffName);
                            // The placeholder handler name "未知经手人", even with surrounding spaces,
                            // is printed as an empty handler.
                            if (tempDRS[0][10].ToString().Trim().Equals("未知经手人"))
                            {
                                rptParams[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", "");
                            }
                            else
                            {
                                rptParams[15] = new Microsoft.Reporting.WinForms.ReportParameter("经手人", (string)tempDRS[0][10]);
                            }
                            string strDJLX = "";
                            if (tempDRS[0][3].ToString().Equals("退货"))
                            {
                                strDJLX = "(退货)";
                            }
                            rptParams[16] = new Microsoft.Reporting.WinForms.ReportParameter("单类型", strDJLX);

                            // A return is also sent as 仓库类型 "入库" instead of "出库"; 账户类型 is "收款" in
                            // both cases.
                            rptParams[17] = new Microsoft.Reporting.WinForms.ReportParameter("单号类型", (string)tempDRS[0][3]);
                            rptParams[18] = new Microsoft.Reporting.WinForms.ReportParameter("单号", djbh);
                            if (tempDRS[0][3].ToString().Equals("退货"))
                            {
                                rptParams[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                                rptParams[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "入库");
                            }
                            else
                            {
                                rptParams[19] = new Microsoft.Reporting.WinForms.ReportParameter("账户类型", "收款");
                                rptParams[20] = new Microsoft.Reporting.WinForms.ReportParameter("仓库类型", "出库");
                            }

                            newLocalReport.SetParameters(rptParams);

                            WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD DSXSD = new WindowsApplicationMain.Report.TALREFENReport.DS.DataSetXSD();

                            tempDS[1] = (DataSet)DSXSD.Clone();
                            // Each DS0 row of the slip becomes a detail line; columns 0 and 1 are
                            // copied as they are and columns 12 to 17 fill columns 3 to 8.
                            for (k = 0; k < tempDRS.Length; k++)
                            {
                                tempDR = tempDS[1].Tables[0].NewRow();
                                tempDR[0] = tempDRS[k][0];
                                tempDR[1] = tempDRS[k][1];
                                if (tempDRS[k][11] == DBNull.Value)
                                {
                                    // A missing line number is replaced by the 1-based position,
                                    // so the third row with a null column 11 shows 3.
                                    tempDR[2] = k + 1;
                                }
                                else
                                {
                                    tempDR[2] = tempDRS[k][11];
                                }
                                tempDR[3] = tempDRS[k][12];
                                tempDR[4] = tempDRS[k][13];
                                tempDR[5] = tempDRS[k][14];
                                tempDR[6] = tempDRS[k][15];
                                tempDR[7] = tempDRS[k][16];
                                tempDR[8] = tempDRS[k][17];
                                tempDS[1].Tables[0].Rows.Add(tempDR);
                            }
                            newLocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("DataSetXSD_销售单详细信息", tempDS[1].Tables[0]));
                        }
                    }
                    else
                    {
                        cw.Hide();
                        MessageBox.Show(this, "没有符合条件的数据。", "提示信息",
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    // Reached after every branch, including the no-data and load-failure paths, so
                    // the layout is always restored.
                    cw.Hide();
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
                    // Cleared so the next drill into a non-POS slip goes back to the 750 width.
                    this.isPOS = false;
                    setposition();
                    #endregion
                    break;
			}
		}
		#endregion

		#region button1_Click 查看报表
		/// <summary>
		/// Rebuilds the list report from scratch for the selected dates, loads the sale rows into
		/// DS0 and binds one row per slip to the viewer.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
            // Printing is allowed from the first 查看 on, even if the load that follows fails.
            this.btnprint.Enabled = true;
			//重新设定报表起始位置。
			this.grade = 0;
			// Reset drops the report definition, data sources and drill state, which is why the
			// binding, data source and embedded report are set again below.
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
			// reportDataSource1
			// 
			reportDataSource1.Name = "DataSetSell_商品销售信息";
			reportDataSource1.Value = this.商品销售信息BindingSource;
			this.reportViewer.LocalReport.DataSources.Add(reportDataSource1);
            this.reportViewer.LocalReport.ReportEmbeddedResource = "WindowsApplicationMain.Report.BELDATIXReport.Report.ReportSaleStaffDetail.rdlc";
			((System.ComponentModel.ISupportInitialize)(this.商品销售信息BindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataSetSell)).EndInit();
			this.ResumeLayout(false);
			// Enabling the viewer is also what lets btnprint_Click print.
			this.reportViewer.Enabled=true;
			Microsoft.Reporting.WinForms.ReportParameter[] rptParams = new Microsoft.Reporting.WinForms.ReportParameter[5];
			rptParams[0]= new Microsoft.Reporting.WinForms.ReportParameter("员工","");
			rptParams[1]= new Microsoft.Reporting.WinForms.ReportParameter("编制单位",FormMain.SystemParameter.CompanyName);
			ClassLibraryUserInfo.ClassUserInfo DWUser=new ClassLibraryUserInfo.ClassUserInfo(FormMain.SystemParameter.UserInfoString);
			rptParams[2]= new Microsoft.Reporting.WinForms.ReportParameter("操作员",DWUser.StaffName);
			rptParams[3]= new Microsoft.Reporting.WinForms.ReportParameter("日期段",
				"起始日期："+this.DT1.Value.Year+"-"+
				this.DT1.Value.Month+"-"+
				this.DT1.Value.Day+
				" 终止日期："+this.DT2.Value.Year+"-"+
				this.DT2.Value.Month+"-"+
				this.DT2.Value.Day);
			rptParams[4]= new Microsoft.Reporting.WinForms.ReportParameter("打印日期",
				System.DateTime.Today.Year+"-"+
				System.DateTime.Today.Month+"-"+
				System.DateTime.Today.Day);
			reportViewer.LocalReport.SetParameters(rptParams);
			
			//以上设定		
			string errInfo="";

			//装载报表数据
			//根据日期大小调整时间参数，使时间真正包含所选日期
			DateTime from=System.DateTime.Parse(this.DT1.Value.ToString("yyyy-MM-dd"));
			// Both bounds are cut to midnight: a start of day S at 09:10 becomes S 00:00, and an
			// end of day D becomes D+1 00:00.
			DateTime to=System.DateTime.Parse(this.DT2.Value.AddDays(1).ToString("yyyy-MM-dd"));
			// The comparison uses the widened bounds, and on failure the data sources are cleared
			// so the report shows nothing.
			if(to<from)
			{
				this.reportViewer.LocalReport.DataSources.Clear();
				MessageBox.Show(this,"结束日期应该大于等于起始日期，请重新输入。","日期范围无效",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				return;
			}

			ClassLibraryCommon.ClassWaitMessage cw=new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
			cw.Show();
			// LoadSaleList fills DS0 by reference and reports its failure text through errInfo,
			// which is shown in the message box.
			if(ClassLibraryOperation.Report.ClassReport.LoadSaleList(FormMain.SystemParameter.ServerAddress,
				FormMain.SystemParameter.UserInfoString,
				from,to,
				ref DS0,ref errInfo))
			{
				if(DS0.Tables[0].Rows.Count>=0)
				{
					DataSetSell DSSell=new DataSetSell();
					// Clone gives an empty table with the DataSetSell schema for the collapsed
					// list.
					tempDS[0]=DSSell.Clone();
                    DataRow DR;

                    string lastDJBH="",tempDJBH="";
                    int m=0;
                    // Finds the first row whose type is neither "POS收应收款" nor "收应收款"; its slip
                    // number seeds lastDJBH and its index m is where copying starts. With no such
                    // row, m stays 0.
                    for(int k=0;k<DS0.Tables[0].Rows.Count;k++)
                    {
                        if (DS0.Tables[0].Rows[k]["业务类型"].ToString() != "POS收应收款" && DS0.Tables[0].Rows[k]["业务类型"].ToString() != "收应收款")
                        {
                            lastDJBH = DS0.Tables[0].Rows[k]["销售单编号"].ToString();
                            m = k;
                            break;
                        }
                    }
                    DR = tempDS[0].Tables[0].NewRow();

                    if (m < DS0.Tables[0].Rows.Count)
                    {
                        // Columns are copied by position, so the first columns of DS0's table must
                        // line up in order with those of the DataSetSell table.
                        for (int xx = 0; xx < tempDS[0].Tables[0].Columns.Count; xx++)
                        {
                            DR[xx] = DS0.Tables[0].Rows[m][xx];
                        }
                        tempDS[0].Tables[0].Rows.Add(DR);
                    }

					// Keeps the first row of each run of equal slip numbers, so rows must arrive
					// grouped by slip. For rows A(sale), A, B(收应收款), C, C the result is A and C: B
					// updates lastDJBH but is not added.
					for (int k=m+1;k<DS0.Tables[0].Rows.Count;k++)
					{
						tempDJBH=DS0.Tables[0].Rows[k]["销售单编号"].ToString();
						if(lastDJBH!=tempDJBH)
						{
							//记录标识
							lastDJBH=tempDJBH;
							//按原格式建行
							DR=tempDS[0].Tables[0].NewRow();
							//导入数据
							for(int j=0;j<tempDS[0].Tables[0].Columns.Count;j++)
							{
								DR[j]=DS0.Tables[0].Rows[k][j];
							}
                            if (DR["业务类型"].ToString() != "POS收应收款" && DR["业务类型"].ToString() != "收应收款")
                            {
                                tempDS[0].Tables[0].Rows.Add(DR);
                            }
						}
					}
					// The copy replaces the field, so the binding source must be pointed at the
					// new instance before RefreshReport, otherwise the report would keep showing
					// the old data.
					this.dataSetSell=(DataSetSell)tempDS[0].Copy();
					this.商品销售信息BindingSource.DataSource = this.dataSetSell;                  
					this.reportViewer.RefreshReport();
					cw.Hide();
				}
				else
				{
					cw.Hide();
					this.reportViewer.LocalReport.DataSources.Clear();
					MessageBox.Show(this,"没有符合条件的数据。","提示信息",
						MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
				}
			}
			else
			{
                cw.Hide();
				this.reportViewer.LocalReport.DataSources.Clear();
				MessageBox.Show(this,errInfo,"装载商品销售信息失败",
					MessageBoxButtons.OK,MessageBoxIcon.Asterisk);
			}	
            // Restores the 750 width in case a POS drill widened the viewer, then centers it as in
            // the constructor.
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
		#endregion

		#region FormStockPrint_Activated
		/// <summary>
		/// On the first activation only, loads the client list that the managed-slip drillthrough
		/// searches for phone and address.
		/// </summary>
		private void FormStockPrint_Activated(object sender, System.EventArgs e)
		{
			if(FirstActived)
			{
				string errInfo="";
				FirstActived=false;
				// Repaints the form before the wait message and the load block the UI thread.
				this.Refresh(); //显示waitmessage

                ClassLibraryCommon.ClassWaitMessage cw = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
                cw.Show();
                // A failed load only shows an error; drilling into managed slips then finds no
                // client, and their phone and address stay empty.
                if (!FormMain.Bargainer.Load("%", "是", "%", "%", ref errInfo))
                {
                    cw.Hide();
                    errInfo += "错误代码：0608141850。装载客户信息列表失败。\n";
                    MessageBox.Show(this, errInfo, "装载客户信息列表失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                cw.Hide();
			}
		}
		#endregion

        /// <summary>
        /// Turns Enter into Tab so the user can move between the date pickers and buttons with the
        /// Enter key; it depends on KeyPreview set in Load.
        /// </summary>
        private void FormStock_KeyDown(object sender, KeyEventArgs e)
        {
            //判断是否按下回车键
            if (e.KeyCode== Keys.Return)
            {
                //发送Tab键 说明：{Tab}元字符是以SendKey类为基础的组合
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
        }

        private void buttonHelp_Click(object sender, EventArgs e)
        {
            MessageBox.Show("帮助文档正在制作中，请随时关注青禾网站。");
        }

        /// <summary>
        /// The close button is also the form's CancelButton, so Esc ends here as well.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Last mouse position recorded by the buttons' MouseMove handlers and read by their
        /// MouseHover handlers to place the shortcut tip; X is converted to form coordinates by
        /// adding the button's Left.
        /// </summary>
        int MouseX, MouseY;

        private void btnprint_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + btnprint.Left;
            MouseY = e.Y;
        }

        /// <summary>
        /// Places the shortcut tip 20 pixels right of and below the last recorded mouse position;
        /// MouseLeave hides it again.
        /// </summary>
        private void btnprint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btnprint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+H";
            this.labelKeyTip.Show();
        }

        private void buttonHelp_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + buttonHelp.Left;
            MouseY = e.Y;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            // Shifts the recorded X 64 pixels further left than the other buttons do, which moves
            // the tip for the rightmost button leftwards.
            MouseX = e.X + buttonClose.Left-64;
            MouseY = e.Y;
        }

        private void button1_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = MouseX + 20;
            this.labelKeyTip.Top = MouseY + 20;
            this.labelKeyTip.Text = "Alt+R";
            this.labelKeyTip.Show();
        }

        private void button1_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void button1_MouseMove(object sender, MouseEventArgs e)
        {
            MouseX = e.X + button1.Left;
            MouseY = e.Y;
        }
        //设置窗体按钮的位置
        private void setposition()
        {
            // Lays out the top row from the viewer: with the viewer at Left 100 and width 750,
            // close sits at 100 + 750 - 88 = 762, help at 762 - 88 - 6 = 668 and print at 668 - 88
            // - 6 = 574, all at Top 4.
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - buttonClose.Width);
            buttonClose.Top = 4;
            buttonHelp.Left = buttonClose.Left - buttonHelp.Width-6;
            buttonHelp.Top = 4;
            btnprint.Left = buttonHelp.Left - btnprint.Width-6;
            btnprint.Top = 4;

            // The labels sit 5 pixels lower than the pickers and buttons; each control starts 6
            // pixels after the right edge of the previous one, beginning 6 pixels inside the
            // viewer's left edge.
            label1.Top = 9;
            label1.Left = reportViewer.Left+6;
            DT1.Top = 4;
            DT1.Left = label1.Left + label1.Width+6;

            label2.Left = DT1.Left + DT1.Width+6;
            label2.Top = label1.Top;
            DT2.Top = 4;
            DT2.Left = label2.Left + label2.Width+6;
            button1.Left = DT2.Left + DT2.Width+6;
            button1.Top = 4;
        }

	}
}
