/*
 * Shows the stock-by-category report in a ReportViewer with no filters. 查看 loads all categories
 * into DS and rebinds the viewer, warning when no rows come back; 打印 queries first if nothing is
 * bound, then prints.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 商品类别库存表：每个商品类别的库存数量和金额
    public class FormStorageTypePrint : Form
    {
        private Button buttonFind = new Button();
        private Button buttonPrint = new Button();
        private Button buttonClose = new Button();
        private ReportViewer reportViewer = new ReportViewer();
        private DataSet DS = new DataSet();

        public FormStorageTypePrint()
        {
            Name = "FormStorageTypePrint";
            Text = "商品类别库存表";
            Size = new System.Drawing.Size(800, 560);
            buttonFind.Text = "查看(&R)";
            buttonPrint.Text = "打印(&P)";
            buttonClose.Text = "关闭(&C)";
            int x = 8;
            foreach (Button b in new Button[] { buttonFind, buttonPrint, buttonClose })
            {
                b.SetBounds(x, 8, 88, 23);
                // Each button is 88 wide with an 8 gap, so they start at 8, 104 and 200.
                x += 96;
                Controls.Add(b);
            }
            reportViewer.SetBounds(0, 40, 792, 490);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(reportViewer);
            buttonFind.Click += new EventHandler(buttonFind_Click);
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            buttonClose.Click += delegate { Close(); };
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string strErr = "";
            // Takes no range or warehouse; DS is refilled by reference on every click.
            if (!ClassLibraryOperation.Report.ClassReport.LoadStorageTypeList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, ref DS, ref strErr))
            {
                MessageBox.Show(this, strErr + "错误代码：0610201700。装载商品库存信息失败。", "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Clearing before Add keeps one data source; its name must match the rdlc's data set
            // name.
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("商品类别库存表", DS.Tables[0]));
            reportViewer.RefreshReport();
            // The empty-result message comes after RefreshReport, so the blank report is already
            // displayed.
            if (DS.Tables[0].Rows.Count == 0)
                MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // Runs the query first when no data source is bound yet.
            if (reportViewer.LocalReport.DataSources.Count == 0)
                buttonFind_Click(sender, e);
            reportViewer.LocalReport.Print();
        }
    }
}
