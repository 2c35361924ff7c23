/*
 * Lets the user choose a date range and shows the ReportPALDetailByWarehouse Crystal report for it
 * in an embedded viewer. On load, the range defaults to the first and last day of the current
 * month. Clicking the view button runs LoadReportData. That method asks FormMain.StockReport to
 * load rows, copies that object's shared DataSet and binds the first table to the report. Hovering
 * a button shows its Alt shortcut in a floating label, placed from the pointer position the
 * button's MouseMove handler last stored.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Globalization;
using System.Timers;
using System.Windows.Forms;
using WindowsApplicationMain.Report.Rpt;

namespace WindowsApplicationMain.Report.WinForm
{
	public class FormPALDetailByWarehouse : Form
	{
		#region 变量定义

		/// <summary>
		/// Pointer position last stored by a MouseMove handler and read by the MouseHover handlers
		/// to place labelKeyTip. X is in form coordinates, Y is relative to the button.
		/// </summary>
		int MouseX;
		int MouseY;

		#endregion

		#region 控件定义

		private IContainer components;
		private Label labelKeyTip;
		private Button buttonClose;
		private Button buttonHelp;
		private Label label2;
		private Label label1;
		private Button buttonPrint;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;
		private DateTimePicker dateTimePickerTo;
		private DateTimePicker dateTimePickerFrom;

		#endregion

		public FormPALDetailByWarehouse()
		{
			InitializeComponent();
		}

		#region 窗体事件

		private void FormPALDetailByWarehouse_Load(object sender, EventArgs e)
		{
			// The form sees key presses before the focused control, so the KeyDown handler can
			// turn Enter into Tab.
			KeyPreview = true;

			//从当前月一日起
			int year;
			int month;
			var date = DateTime.Now;
			year = date.Year;
			month = DateTime.Now.Month;
			// Parses the current month's first day from a year/month/01 string, so its time part
			// is midnight.
			var StrDateBegin = year.ToString("0000") + "/" + month.ToString("00") + "/" + "01";
			var DtDateBegin = System.DateTime.Parse(StrDateBegin);
			dateTimePickerFrom.Value = DtDateBegin;
			//到当前月底止
			//获取下月
			month++;
			// Month 13 rolls over to month 1 of the next year. So in month 12 the end date becomes
			// the day before next year's January 1, which is December 31.
			if (month > 12)
			{
				month = 1;
				year++;
			}
			var DtCurrentNextMonthBegin = System.DateTime.Parse(year.ToString("0000") + "/" + month.ToString("00") + "/" + "01");	//当前下月的第一天
			var JustNow = CultureInfo.InvariantCulture.Calendar;
			// Stepping back one day from next month's first day gives this month's last day,
			// whether that is the 28th, 29th, 30th or 31st.
			var DtCurrentMonthEnd = JustNow.AddDays(DtCurrentNextMonthBegin, -1);	//当前月的最后一天
			dateTimePickerTo.Value = DtCurrentMonthEnd;
		}

		private void FormPALDetailByWarehouse_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves focus to the next control in tab order instead of activating a button.
			if (e.KeyCode == Keys.Return)
				SendKeys.Send("{TAB}");
		}

		#endregion

		#region 按钮事件

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			LoadReportData();
		}

		private void buttonHelp_Click(object sender, EventArgs e)
		{
			MessageBox.Show("帮助文档正在制作中，请随时关注浩莲网站。");
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		#endregion

		#region 按钮操作提示

		#region 【查看】按钮

		private void buttonPrint_MouseHover(object sender, EventArgs e)
		{
			// The tip appears 20 pixels right of and below the stored pointer position. Before any
			// MouseMove, both fields are still 0.
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = @"Alt+R";
			labelKeyTip.Show();
		}

		private void buttonPrint_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonPrint_MouseMove(object sender, MouseEventArgs e)
		{
			// Adding the button's Left turns X into form coordinates. Y stays relative to the
			// button.
			MouseX = e.X + buttonPrint.Left;
			MouseY = e.Y;
		}

		#endregion

		#region 【帮助】按钮

		private void buttonHelp_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = @"Alt+H";
			labelKeyTip.Show();
		}

		private void buttonHelp_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonHelp_MouseMove(object sender, MouseEventArgs e)
		{
			MouseX = e.X + buttonHelp.Left;
			MouseY = e.Y;
		}

		#endregion

		#region 【退出】按钮

		private void buttonClose_MouseHover(object sender, EventArgs e)
		{
			labelKeyTip.Left = MouseX + 20;
			labelKeyTip.Top = MouseY + 20;
			labelKeyTip.Text = @"Alt+Q";
			labelKeyTip.Show();
		}

		private void buttonClose_MouseLeave(object sender, EventArgs e)
		{
			labelKeyTip.Hide();
		}

		private void buttonClose_MouseMove(object sender, MouseEventArgs e)
		{
			// The extra 64 together with the hover handler's +20 puts the tip 44 pixels left of
			// the pointer.
			MouseX = e.X + buttonClose.Left - 64;
			MouseY = e.Y;
		}

		#endregion

		#endregion

		#region 自定义方法

		/// <summary>
		/// Checks the range, loads rows through FormMain.StockReport, and then either binds them to
		/// a new report or clears the viewer and shows a message. Each outcome sets or clears
		/// ReportSource, except a load failure, which leaves the viewer untouched.
		/// </summary>
		private void LoadReportData()
		{
			var JustNow = CultureInfo.InvariantCulture.Calendar;
			DateTime DtDateBegin = dateTimePickerFrom.Value.Date;	//开始日期即自本日开始进行查询
			// Keeps only the picked day and appends 23:59. A same-day range therefore passes the
			// check below and covers midnight to 23:59 of that day.
			DateTime DtDateEnd = Convert.ToDateTime(dateTimePickerTo.Value.Date.ToShortDateString() + " 23:59");	//结束日期即截止到本日结束之前
			string Message = @"";

			//判断所选择条件的可行性
			if (DtDateEnd < DtDateBegin)
			{
				// Clearing the source stops an earlier report from staying on screen next to the
				// error.
				crystalReportViewer1.ReportSource = null;
				MessageBox.Show(this, @"结束日期不应该小于起始日期。", @"指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			//等待消息
			ClassLibraryCommon.ClassWaitMessage ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
			// The wait message is hidden in both branches below before any message box opens.
			ClassWaitMessage.Show();

			//装载商品盈亏
			if (FormMain.StockReport.LoadPALDetail(DtDateBegin, DtDateEnd, ref Message))
			{
				DataSet DS = new DataSet();
				DS.Clear();
				// The report is bound to a copy, so later loads into the shared StockReport.DS do
				// not change the data on screen.
				DS = FormMain.StockReport.DS.Copy();

				ClassWaitMessage.Hide();

				//判断一下数据是否有结果集
				if (DS.Tables[0].Rows.Count <= 0)	//无指定条件的数据
				{
					// Only Tables[0] is checked and bound. An empty table clears the viewer and
					// ends the method.
					crystalReportViewer1.ReportSource = null;
					MessageBox.Show(this, @"没有满足条件的数据。", @"系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				//装载水晶报表
				var report = new ReportPALDetailByWarehouse();
				report.SetDataSource(DS.Tables[0]);
				crystalReportViewer1.ReportSource = report;//设置报表资源 
				//设置报表参数
				var Str1 = @"从 " + DtDateBegin.ToLongDateString() + @" 到 " + DtDateEnd.ToLongDateString();
				// The parameter is set after ReportSource is assigned. Its text uses the current
				// culture's long date format for both ends.
				report.SetParameterValue(@"DateScope", Str1);
			}
			else
			{
				ClassWaitMessage.Hide();
				// The loader's own message comes first, followed by this fixed line with its error
				// code.
				Message = Message + @"错误代码：0610182240。装载商品盈亏信息汇总失败。" + "\n";
				MessageBox.Show(this, Message, @"装载商品盈亏信息汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		#endregion

		#region 窗体设计

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				// Frees the designer's component container only on explicit disposal, not during
				// finalization.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds and places the controls and hooks every event handler. Closing is bound to
		/// CancelButton, so Esc closes the form, which opens maximized.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormPALDetailByWarehouse));
			this.labelKeyTip = new Label();
			this.buttonClose = new Button();
			this.buttonHelp = new Button();
			this.label2 = new Label();
			this.label1 = new Label();
			this.buttonPrint = new Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.dateTimePickerTo = new DateTimePicker();
			this.dateTimePickerFrom = new DateTimePicker();
			this.SuspendLayout();
			// 
			// labelKeyTip
			// 
			this.labelKeyTip.AutoSize = true;
			this.labelKeyTip.BackColor = SystemColors.Info;
			this.labelKeyTip.BorderStyle = BorderStyle.FixedSingle;
			this.labelKeyTip.Location = new Point(542, 18);
			this.labelKeyTip.Name = "labelKeyTip";
			this.labelKeyTip.Size = new Size(55, 14);
			this.labelKeyTip.TabIndex = 483;
			this.labelKeyTip.Text = "提示信息";
			this.labelKeyTip.TextAlign = ContentAlignment.MiddleLeft;
			this.labelKeyTip.Visible = false;
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new Point(836, 13);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new Size(88, 23);
			this.buttonClose.TabIndex = 479;
			this.buttonClose.Tag = "60";
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.MouseLeave += new EventHandler(this.buttonClose_MouseLeave);
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			this.buttonClose.MouseMove += new MouseEventHandler(this.buttonClose_MouseMove);
			this.buttonClose.MouseHover += new EventHandler(this.buttonClose_MouseHover);
			// 
			// buttonHelp
			// 
			this.buttonHelp.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonHelp.BackColor = SystemColors.Control;
			this.buttonHelp.Location = new Point(742, 13);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new Size(88, 23);
			this.buttonHelp.TabIndex = 478;
			this.buttonHelp.Tag = "40";
			this.buttonHelp.Text = "帮助&H";
			this.buttonHelp.UseVisualStyleBackColor = false;
			this.buttonHelp.MouseLeave += new EventHandler(this.buttonHelp_MouseLeave);
			this.buttonHelp.Click += new EventHandler(this.buttonHelp_Click);
			this.buttonHelp.MouseMove += new MouseEventHandler(this.buttonHelp_MouseMove);
			this.buttonHelp.MouseHover += new EventHandler(this.buttonHelp_MouseHover);
			// 
			// label2
			// 
			this.label2.Location = new Point(159, 13);
			this.label2.Name = "label2";
			this.label2.Size = new Size(23, 23);
			this.label2.TabIndex = 482;
			this.label2.Text = "到";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new Point(14, 13);
			this.label1.Name = "label1";
			this.label1.Size = new Size(23, 23);
			this.label1.TabIndex = 481;
			this.label1.Text = "从";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// buttonPrint
			// 
			this.buttonPrint.Location = new Point(304, 13);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new Size(88, 23);
			this.buttonPrint.TabIndex = 477;
			this.buttonPrint.Tag = "30";
			this.buttonPrint.Text = "查看&R";
			this.buttonPrint.UseVisualStyleBackColor = true;
			this.buttonPrint.MouseLeave += new EventHandler(this.buttonPrint_MouseLeave);
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			this.buttonPrint.MouseMove += new MouseEventHandler(this.buttonPrint_MouseMove);
			this.buttonPrint.MouseHover += new EventHandler(this.buttonPrint_MouseHover);
			// 
			// crystalReportViewer1
			// 
			this.crystalReportViewer1.ActiveViewIndex = -1;
			this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.crystalReportViewer1.BorderStyle = BorderStyle.FixedSingle;
			this.crystalReportViewer1.DisplayGroupTree = false;
			this.crystalReportViewer1.Location = new Point(12, 45);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.SelectionFormula = "";
			this.crystalReportViewer1.ShowRefreshButton = false;
			this.crystalReportViewer1.Size = new Size(912, 467);
			this.crystalReportViewer1.TabIndex = 480;
			this.crystalReportViewer1.Tag = "50";
			this.crystalReportViewer1.ViewTimeSelectionFormula = "";
			// 
			// dateTimePickerTo
			// 
			this.dateTimePickerTo.Location = new Point(188, 14);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new Size(110, 21);
			this.dateTimePickerTo.TabIndex = 476;
			this.dateTimePickerTo.Tag = "20";
			// 
			// dateTimePickerFrom
			// 
			this.dateTimePickerFrom.Location = new Point(43, 14);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new Size(110, 21);
			this.dateTimePickerFrom.TabIndex = 475;
			this.dateTimePickerFrom.Tag = "10";
			// 
			// FormPALDetailByWarehouse
			// 
			this.AutoScaleMode = AutoScaleMode.Inherit;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(936, 524);
			this.Controls.Add(this.labelKeyTip);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonPrint);
			this.Controls.Add(this.crystalReportViewer1);
			this.Controls.Add(this.dateTimePickerTo);
			this.Controls.Add(this.dateTimePickerFrom);
			this.Icon = (Icon)resources.GetObject("$this.Icon");
			this.Name = "FormPALDetailByWarehouse";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "商品盈亏信息汇总 - 根据店铺/仓库查看";
			this.WindowState = FormWindowState.Maximized;
			this.KeyDown += new KeyEventHandler(this.FormPALDetailByWarehouse_KeyDown);
			this.Load += new EventHandler(this.FormPALDetailByWarehouse_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
