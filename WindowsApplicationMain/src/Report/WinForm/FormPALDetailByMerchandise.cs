/*
 * Shows the profit-and-loss detail of a date range, sorted by merchandise and date, through a
 * Crystal report. The window opens on the current month; 查看 checks the range, loads through the
 * shared StockReport, and binds a sorted copy of its first table with the range as DateScope.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WindowsApplicationMain.Report.Rpt;

namespace WindowsApplicationMain.Report.WinForm
{
	/// <summary>
	/// 商品盈亏信息汇总 - 根据商品查看：起止日期内的盈亏单明细，按商品排列。
	/// </summary>
	public class FormPALDetailByMerchandise : Form
	{
		private Label label1;
		private Label label2;
		private DateTimePicker dateTimePickerFrom;
		private DateTimePicker dateTimePickerTo;
		private Button buttonPrint;
		private Button buttonClose;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

		public FormPALDetailByMerchandise()
		{
			InitializeComponent();
		}

		private void FormPALDetailByMerchandise_Load(object sender, EventArgs e)
		{
			// 本月一日到月底
			dateTimePickerFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
			// Day 1 plus one month less one day is the month's last day.
			dateTimePickerTo.Value = dateTimePickerFrom.Value.AddMonths(1).AddDays(-1);
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			DateTime DtDateBegin = dateTimePickerFrom.Value.Date;
			// Midnight of the last day plus 23:59, so the check below fails only when the To day
			// is before the From day.
			DateTime DtDateEnd = dateTimePickerTo.Value.Date.AddHours(23).AddMinutes(59);
			string Message = "";
			if (DtDateEnd < DtDateBegin)
			{
				crystalReportViewer1.ReportSource = null;
				MessageBox.Show(this, "结束日期不应该小于起始日期。", "指定条件无效", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			ClassLibraryCommon.ClassWaitMessage ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
			ClassWaitMessage.Show();
			if (FormMain.StockReport.LoadPALDetail(DtDateBegin, DtDateEnd, ref Message))
			{
				ClassWaitMessage.Hide();
				// Sorts without changing the shared table; ToTable below gives the report its own
				// sorted copy.
				DataView ByMerchandise = new DataView(FormMain.StockReport.DS.Tables[0], "", "商品名称, 日期", DataViewRowState.CurrentRows);
				if (ByMerchandise.Count <= 0)
				{
					crystalReportViewer1.ReportSource = null;
					MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ReportPALDetailByMerchandise report = new ReportPALDetailByMerchandise();
				report.SetDataSource(ByMerchandise.ToTable());
				crystalReportViewer1.ReportSource = report;
				report.SetParameterValue("DateScope", "从 " + DtDateBegin.ToLongDateString() + " 到 " + DtDateEnd.ToLongDateString());
			}
			else
			{
				ClassWaitMessage.Hide();
				// Any loader message comes first, then the fixed code and text.
				MessageBox.Show(this, Message + "错误代码：0610182242。装载商品盈亏信息汇总失败。\n", "装载商品盈亏信息汇总失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.dateTimePickerFrom = new DateTimePicker();
			this.label2 = new Label();
			this.dateTimePickerTo = new DateTimePicker();
			this.buttonPrint = new Button();
			this.buttonClose = new Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			this.label1.Location = new Point(14, 13);
			this.label1.Size = new Size(23, 23);
			this.label1.Text = "从";
			this.label1.TextAlign = ContentAlignment.MiddleCenter;
			this.dateTimePickerFrom.Location = new Point(43, 14);
			this.dateTimePickerFrom.Name = "dateTimePickerFrom";
			this.dateTimePickerFrom.Size = new Size(110, 21);
			this.label2.Location = new Point(159, 13);
			this.label2.Size = new Size(23, 23);
			this.label2.Text = "到";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			this.dateTimePickerTo.Location = new Point(188, 14);
			this.dateTimePickerTo.Name = "dateTimePickerTo";
			this.dateTimePickerTo.Size = new Size(110, 21);
			this.buttonPrint.Location = new Point(304, 13);
			this.buttonPrint.Name = "buttonPrint";
			this.buttonPrint.Size = new Size(88, 23);
			this.buttonPrint.Text = "查看&R";
			this.buttonPrint.Click += new EventHandler(this.buttonPrint_Click);
			this.buttonClose.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.Location = new Point(836, 13);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new Size(88, 23);
			this.buttonClose.Text = "关闭&Q";
			this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
			this.crystalReportViewer1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.crystalReportViewer1.Location = new Point(12, 45);
			this.crystalReportViewer1.Name = "crystalReportViewer1";
			this.crystalReportViewer1.Size = new Size(912, 467);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new Size(936, 524);
			this.Controls.AddRange(new Control[] { this.label1, this.dateTimePickerFrom, this.label2, this.dateTimePickerTo, this.buttonPrint, this.buttonClose, this.crystalReportViewer1 });
			this.Name = "FormPALDetailByMerchandise";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "商品盈亏信息汇总 - 根据商品查看";
			this.WindowState = FormWindowState.Maximized;
			this.Load += new EventHandler(this.FormPALDetailByMerchandise_Load);
			this.ResumeLayout(false);
		}
	}
}
