/*
 * Loads the current stock balance, with no date range or filter, when 查看 is clicked and shows the
 * first table through ReportStorageByMerchandise. An empty result clears the viewer and reports
 * that no data matched. A failed load shows the loader's message followed by a fixed error code.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using WindowsApplicationMain.Report.Rpt;

namespace WindowsApplicationMain.Report.WinForm
{
	/// <summary>
	/// 商品库存 - 根据商品查看：每个商品（各仓库合计）的库存数量和金额。
	/// </summary>
	public class FormStorageByMerchandise : Form
	{
		private Button buttonPrint;
		private Button buttonClose;
		private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer1;

		public FormStorageByMerchandise()
		{
			InitializeComponent();
		}

		private void buttonPrint_Click(object sender, EventArgs e)
		{
			string Message = "";
			DataSet DS = new DataSet();
			ClassLibraryCommon.ClassWaitMessage ClassWaitMessage = new ClassLibraryCommon.ClassWaitMessage("正在装载数据，请稍候......");
			ClassWaitMessage.Show();
			// The wait message is hidden in both branches before any message box appears, so it
			// never stays behind a dialog.
			if (ClassLibraryOperation.Report.ClassReport.LoadStorageBalance(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, ref DS, ref Message))
			{
				ClassWaitMessage.Hide();
				if (DS.Tables[0].Rows.Count <= 0)
				{
					crystalReportViewer1.ReportSource = null;
					MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				ReportStorageByMerchandise report = new ReportStorageByMerchandise();
				report.SetDataSource(DS.Tables[0]);
				crystalReportViewer1.ReportSource = report;
			}
			else
			{
				ClassWaitMessage.Hide();
				MessageBox.Show(this, Message + "错误代码：0610182243。装载商品库存信息失败。\n", "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void buttonClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void InitializeComponent()
		{
			this.buttonPrint = new Button();
			this.buttonClose = new Button();
			this.crystalReportViewer1 = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
			this.SuspendLayout();
			this.buttonPrint.Location = new Point(12, 13);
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
			this.Controls.AddRange(new Control[] { this.buttonPrint, this.buttonClose, this.crystalReportViewer1 });
			this.Name = "FormStorageByMerchandise";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "商品库存 - 根据商品查看";
			this.WindowState = FormWindowState.Maximized;
			this.ResumeLayout(false);
		}
	}
}
