/*
 * Shows the embedded local payment report in a viewer and prints it. Both constructors pass report
 * parameters to the viewer; the second first fills an empty copy of the typed dataset with rows
 * from the supplied DataSet and binds the report to that copy. Loading the form renders the
 * report, and the button sends it to a print helper and then closes the form.
 */
using Microsoft.Reporting.WinForms;
using System;
using System.Data;
using System.Windows.Forms;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmTXFKDPrint : Form
    {
        public FrmTXFKDPrint(ReportParameter[] paras)
        {
            InitializeComponent();

            reportViewer.LocalReport.SetParameters(paras);
        }
        public FrmTXFKDPrint(
            
            ReportParameter[] paras,
            DataSet paraDS)
        {
            InitializeComponent();
            // Clone copies only the schema, so the copy starts with no rows.
            DSTXFKD = (DS.DataSetTXFKD)dataSetTXFKD.Clone();
            int X行数 = paraDS.Tables[0].Rows.Count;
            int X列数 = paraDS.Tables[0].Columns.Count;
            for (int i = 0; i < X行数; i++)
            {
                DataRow row = DSTXFKD.Tables[0].NewRow(); //初始化新行
                for (int j = 0; j < X列数; j++)
                {
                    // Values are copied by column position, so a source table with more columns
                    // than the typed table makes row[j] throw.
                    row[j] = paraDS.Tables[0].Rows[i][j];
                }
                DSTXFKD.Tables[0].Rows.Add(row); //为数据集添加新行
            }
            付款单信息BindingSource.DataSource = DSTXFKD;
            reportViewer.LocalReport.SetParameters(paras);
        }


        private void FrmTXFKDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Height = this.Height - 59;
            this.btPrint.Left = this.Width - 88;
            this.btPrint.Top = 4;
        }

        private void FrmTXFKDPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport printReport = new ClassLibraryCommon.PrintReport();
            printReport.printReport(this.reportViewer.LocalReport ,FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FrmTXFKDPrint_Resize_1(object sender, EventArgs e)
        {
            // Centres the viewer horizontally, e.g. form width 763 and viewer width 750 give Left
            // 6.
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 33;
            this.reportViewer.Height = this.Height - 60;
            this.btPrint.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btPrint.Width-2);
            this.btPrint.Top = 4;
        }
    }
}
