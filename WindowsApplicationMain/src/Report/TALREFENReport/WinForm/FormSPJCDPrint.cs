/*
 * Shows a lending-slip report in a ReportViewer that reads its rows through the designer's
 * BindingSource, and prints it through the shared PrintReport helper. Both constructors set the
 * report parameters, and the second also copies the caller's rows into an empty copy of the typed
 * set before the Load handler renders the report. Resize re-centres the viewer and re-places both
 * buttons, and the mouse handlers share MouseX and MouseY to position a hand-drawn key-hint label.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormSPJCDPrint : Form
    {
        /// <summary>
        /// Typed copy filled by the second constructor; stays null after the first one.
        /// </summary>
        Report.TALREFENReport.DS.DataSetSPJCD SPJCDDS;
        /// <summary>
        /// Last pointer position in form coordinates, shared by both buttons; both are 0 until a
        /// MouseMove arrives, so a hover before any move puts the hint at (20, 20).
        /// </summary>
        private int MouseX;
        private int MouseY;
        /// <summary>
        /// 查看报表
        /// </summary>
        /// <param name="parameters"></param>
        public FormSPJCDPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            this.Text = "商品借出单";

            this.reportViewer.LocalReport.SetParameters(parameters);
            // The report reads whatever this BindingSource points at, so here it shows the
            // designer's table 0, which this constructor never fills.
            商品借出单详细信息BindingSource.DataSource = dataSetSPJCD.Tables[0];
        }


        public FormSPJCDPrint(ReportParameter[] parameters, DataSet paraDS)
        {
            int tmpRowCnt;
            int tmpColCnt;

            InitializeComponent();
            this.Text = "商品借出单";

            this.reportViewer.LocalReport.SetParameters(parameters);

            SPJCDDS = (DataSetSPJCD)dataSetSPJCD.Clone();

            //行数、列数变量
            tmpRowCnt = paraDS.Tables[0].Rows.Count;
            tmpColCnt = paraDS.Tables[0].Columns.Count;

            for (int m = 0; m < tmpRowCnt; m++)
            {
                DataRow insert;
                insert = SPJCDDS.Tables[0].NewRow();

                for (int n = 0; n < tmpColCnt; n++)
                {
                    // Copies by position: source column n lands in target column n, so the
                    // caller's table must keep the typed table's column order and have no more
                    // columns than it does.
                    insert[n] = paraDS.Tables[0].Rows[m][n];
                }
                SPJCDDS.Tables[0].Rows.Add(insert);      //添加行

            }

            dataSetSPJCD = SPJCDDS;
            // Rebinding is what hands the filled rows to the report; replacing the field alone
            // would leave the viewer on the old table.
            商品借出单详细信息BindingSource.DataSource = dataSetSPJCD.Tables[0];
        }
        

        private void FormSPJCDPrint_Load(object sender, EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport Print = new ClassLibraryCommon.PrintReport();
            // Printing uses the system's bill mode, and the form closes once the helper returns.
            Print.printReport(this.reportViewer.LocalReport, FormMain.SystemParameter.BillMode);
            this.Close();
        }

        private void FormSPJCDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Left = (this.Width - this.reportViewer.Width) / 2;
            this.reportViewer.Top = 41;
            this.reportViewer.Height = this.Height - 60;

            // With form Width 800 and viewer Width 750, the viewer Left is 25, the close Left is
            // 25 + 750 - 106 - 2 = 667, and the print Left is 667 - 112 = 555, which leaves 6 px
            // between the two buttons.
            this.btPrint.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btPrint.Width - 2) - 112;
            this.btPrint.Top = 12;
            this.buttonClose.Left = this.reportViewer.Left + (this.reportViewer.Width - this.btPrint.Width - 2);
            this.buttonClose.Top = 12;
 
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

        private void reportViewer_Load(object sender, EventArgs e)
        {

        }
    }
}
