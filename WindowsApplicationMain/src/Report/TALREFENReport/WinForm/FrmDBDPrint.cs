/*
 * Shows a transfer-slip report in a ReportViewer that reads its rows through the designer's
 * BindingSource, and prints it through the shared PrintReport helper. Both constructors set the
 * report parameters, and the second also copies eight named columns from the caller's first table
 * into an empty copy of the typed set. Resize re-centres the viewer and lines the buttons up from
 * its right edge, and the mouse handlers share MouseX and MouseY to place a key-hint label.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms; 

using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmDBDPrint : Form
    {

        private int MouseX;
        private int MouseY;

        /// <summary>
        /// Typed copy filled by the second constructor; stays null after the first one.
        /// </summary>
        Report.TALREFENReport.DS.DataSetDBD DBDDS;
        /// <summary>
        /// 客户端查看报表
        /// </summary>
        public FrmDBDPrint(ReportParameter[] parameters)
        {

            InitializeComponent();
            // Only the parameters are set here, so the report shows the designer's data set, which
            // this constructor never fills.
            this.reportViewer.LocalReport.SetParameters(parameters);
        }

        public FrmDBDPrint(ReportParameter[] parameters, DataSet paraDS)
        {

            int tmpRowCnt;
            int tmpColCnt;

            InitializeComponent();
            this.reportViewer.LocalReport.SetParameters(parameters);

            // Clone copies the schema without rows, so the copy starts empty with the typed
            // columns.
            DBDDS = (DataSetDBD)dataSetDBD.Clone();

            //行数、列数变量
            tmpRowCnt = paraDS.Tables[0].Rows.Count;
            tmpColCnt = paraDS.Tables[0].Columns.Count;

            for (int m = 0; m < tmpRowCnt; m++)
            {
                DataRow insert;
                insert = DBDDS.Tables[0].NewRow();

                // Columns are copied by name, so their order in the source does not matter, but
                // the source table must contain every one of these eight names or the row indexer
                // throws.
                for (int n = 0; n < tmpColCnt; n++)
                {
                    //循环向表中添加内容  用户编号
                    insert["用户编号"] = paraDS.Tables[0].Rows[m]["用户编号"];
                    insert["调拨单编号"] = paraDS.Tables[0].Rows[m]["调拨单编号"];
                    insert["单内序号"] = paraDS.Tables[0].Rows[m]["单内序号"];
                    insert["商品名称"] = paraDS.Tables[0].Rows[m]["商品名称"];
                    insert["计量单位"] = paraDS.Tables[0].Rows[m]["计量单位"];
                    insert["调拨单价"] = paraDS.Tables[0].Rows[m]["调拨单价"];
                    insert["调拨数量"] = paraDS.Tables[0].Rows[m]["调拨数量"];
                    insert["调拨金额"] = paraDS.Tables[0].Rows[m]["调拨金额"];
                }
                DBDDS.Tables[0].Rows.Add(insert);      //添加行
            }

            this.dataSetDBD = DBDDS;
            // The clone keeps the detail table the designer's DataMember names, so the
            // BindingSource, and with it the report, now reads the filled rows.
            this.调拨单详细信息BindingSource.DataSource = this.dataSetDBD;


        }

        private void FrmDBDReportPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        //执行打印函数
        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport Print = new ClassLibraryCommon.PrintReport();
            // Printing uses the system's bill mode, and the form closes once the helper returns.
            Print.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FrmDBDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 41;
            this.reportViewer.Height = this.Height - 60;

            // With form Width 800 and viewer Width 750, the viewer Left is 25, the close Left is
            // 25 + 750 - 86 - 2 = 687, and the print Left is 687 - 6 - 86 = 595.
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btPrint.Width - 2);
            this.buttonClose.Top = 12;
            this.btPrint.Left = buttonClose.Left - 6 - btPrint.Width;
            this.btPrint.Top = 12; 
            
        }

        //按钮ToolTip
        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20; //给ToolTip定位置
            labelKeyTip.Top = MouseY + 20;
            labelKeyTip.Text = "Alt+P";
            labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            // Adding the button's offset turns the button-relative position into form coordinates,
            // where the hint label is placed.
            MouseX = e.X + this.btPrint.Left;
            MouseY = e.Y + this.btPrint.Top;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20; //给ToolTip定位置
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
            MouseX = e.X + this.buttonClose.Left;
            MouseY = e.Y + this.buttonClose.Top;
        }
    }
}
