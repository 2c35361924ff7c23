/*
 * Shows inventory movements for a date range and a warehouse choice in a ReportViewer. On load the
 * warehouse list fills the drop-down behind a leading 全部仓库 entry; 查看 checks the range, loads the
 * rows into the shared DS and rebinds them; 打印 runs that query first when no data is bound and
 * then prints.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

namespace WindowsApplicationMain.Report.BELDATIXReport.WinForm
{
    // 库存明细表：一段时间内（一个或全部仓库）商品的每笔出入库
    public class FormStorageDetailPrint : Form
    {
        private DateTimePicker DTFrom = new DateTimePicker();
        private DateTimePicker DTTo = new DateTimePicker();
        private ComboBox CB1 = new ComboBox();
        private Button buttonFind = new Button();
        private Button buttonPrint = new Button();
        private Button buttonClose = new Button();
        private ReportViewer reportViewer = new ReportViewer();
        /// <summary>
        /// Filled by reference on each query and bound directly; it is reused, not recreated.
        /// </summary>
        private DataSet DS = new DataSet();

        public FormStorageDetailPrint()
        {
            Name = "FormStorageDetailPrint";
            Text = "库存明细表";
            Size = new System.Drawing.Size(900, 560);
            // Start defaults to the first of the month; DTTo keeps the picker's default, the
            // current date.
            DTFrom.Value = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1);
            CB1.DropDownStyle = ComboBoxStyle.DropDownList;
            buttonFind.Text = "查看(&R)";
            buttonPrint.Text = "打印(&P)";
            buttonClose.Text = "关闭(&C)";
            int x = 8;
            foreach (Control c in new Control[] { DTFrom, DTTo, CB1, buttonFind, buttonPrint, buttonClose })
            {
                // Buttons are 88 wide and the rest 120, with 8 between, giving left edges 8, 136,
                // 264, 392, 488 and 584.
                c.SetBounds(x, 8, c is Button ? 88 : 120, 23);
                x += c.Width + 8;
                Controls.Add(c);
            }
            reportViewer.SetBounds(0, 40, 892, 490);
            reportViewer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            Controls.Add(reportViewer);
            Load += new EventHandler(FormStorageDetailPrint_Load);
            buttonFind.Click += new EventHandler(buttonFind_Click);
            buttonPrint.Click += new EventHandler(buttonPrint_Click);
            buttonClose.Click += delegate { Close(); };
        }

        private void FormStorageDetailPrint_Load(object sender, EventArgs e)
        {
            string err = "";
            // Warehouses are filled only when loading succeeds; 全部仓库 is inserted at index 0 either
            // way, so a failed load leaves just that entry.
            if (FormMain.Warehouse.Load(ref err))
                FormMain.Warehouse.FillComboBox(false, false, ref CB1);
            CB1.Items.Insert(0, "全部仓库");
            CB1.SelectedIndex = 0;
        }

        private void buttonFind_Click(object sender, EventArgs e)
        {
            string strErr = "";
            // Compares whole days, so an equal start and end passes.
            if (DTFrom.Value.Date > DTTo.Value.Date)
            {
                MessageBox.Show(this, "结束日期不应该小于起始日期！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // The trimmed combo text is the warehouse filter, so 全部仓库 goes to the server as that
            // literal text.
            if (!ClassLibraryOperation.Report.ClassReport.LoadStorageDetailList(FormMain.SystemParameter.ServerAddress, FormMain.SystemParameter.UserInfoString, DTFrom.Value.Date, DTTo.Value.Date, ref DS, CB1.Text.Trim(), ref strErr))
            {
                MessageBox.Show(this, strErr + "错误代码：0610201700。装载商品库存信息失败。", "装载商品库存信息失败", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Cleared first so repeated queries don't stack data sources; the name follows
            // DataSetStorageChange's DataSetName_TableName form.
            reportViewer.LocalReport.DataSources.Clear();
            reportViewer.LocalReport.DataSources.Add(new ReportDataSource("DataSetStorageChange_库存数量表", DS.Tables[0]));
            reportViewer.RefreshReport();
            if (DS.Tables[0].Rows.Count == 0)
                MessageBox.Show(this, "没有满足条件的数据。", "系统提示信息", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            // With nothing bound yet, the current filters are queried before printing.
            if (reportViewer.LocalReport.DataSources.Count == 0)
                buttonFind_Click(sender, e);
            reportViewer.LocalReport.Print();
        }
    }
}
