/*
 * Previews and prints a local RDLC report titled 商品借入单, using parameters the caller supplies. The
 * two-argument constructor fills the report's data set from the caller's table, and the Load
 * handler then renders the report. The print button sends the same LocalReport to PrintReport and
 * closes the form. Resize keeps the viewer centered with both buttons lined up at its right edge,
 * and the mouse handlers share MouseX and MouseY to place a shortcut hint near the cursor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;
using WindowsApplicationMain.Report.TALREFENReport.DS;

namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormSPJRDPrint : Form
    {
        #region   声明成员       
        //记录鼠标移动的位置，并作为标签出现的位置
        private Int32 MouseX;
        /// <summary>
        /// Holds the last cursor position in form coordinates; either button's MouseMove writes it
        /// and the hover handlers read it.
        /// </summary>
        private Int32 MouseY;
        private DataSetSPJRD SPJRDDS;
        #endregion
        
        /// <summary>
        /// Without a data set the report keeps the designer's empty dataSetSPJRD, so its detail
        /// rows stay empty.
        /// </summary>
        public FormSPJRDPrint(ReportParameter[] parameters)
        {
       
            InitializeComponent();
            this.Text = "商品借入单";
            this.reportViewer.LocalReport.SetParameters(parameters);
        }

        public FormSPJRDPrint(ReportParameter[] parameters, DataSet paraDS)
        {
            InitializeComponent();
            this.Text = "商品借入单";
            this.reportViewer.LocalReport.SetParameters(parameters);

            #region v1.3
            // Clone copies the typed schema without rows, and values are then copied by column
            // position, so paraDS's first table must list its columns in the target's order and
            // have no more of them, or the index into datarow throws.
            SPJRDDS = (DataSetSPJRD)this.dataSetSPJRD.Clone();
            int rowCount = paraDS.Tables[0].Rows.Count;
            int colCount = paraDS.Tables[0].Columns.Count;
            for (int j = 0; j < rowCount; j++)
            {
                DataRow datarow = SPJRDDS.Tables[0].NewRow();
                for (int i = 0; i < colCount; i++)
                {
                    datarow[i] = paraDS.Tables[0].Rows[j][i];
                }
                SPJRDDS.Tables[0].Rows.Add(datarow);
            }
            this.dataSetSPJRD = SPJRDDS;
            // The report data source reads through this binding source, which InitializeComponent
            // pointed at the designer's instance, so it has to be repointed before the report can
            // see the new rows.
            this.商品借入单详细信息BindingSource.DataSource = SPJRDDS;
            #endregion
        }

        private void FormSPJRDPrint_Load(object sender, System.EventArgs e)
        {
            this.reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            ClassLibraryCommon.PrintReport PReport = new ClassLibraryCommon.PrintReport();
            PReport.printReport(this.reportViewer.LocalReport,FormMain.SystemParameter.BillMode);

            this.Close();
        }

        private void FormSPJRDPrint_Resize(object sender, EventArgs e)
        {
            this.reportViewer.Left = ((this.Width - this.reportViewer.Width) / 2);
            this.reportViewer.Top = 41;
            this.reportViewer.Height = this.Height - 60;

            // With a 750-wide viewer at Left 20, buttonClose lands at 20+750-106-2 = 662 and
            // btPrint 112 to its left at 550, which leaves a 6-pixel gap.
            this.btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - 112;
            this.btPrint.Top = 12;
            this.buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            this.buttonClose.Top = 12;
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+P";
            this.labelKeyTip.Show();
        }

        private void btPrint_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void btPrint_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + btPrint.Left;
            this.MouseY = e.Y + btPrint.Top;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            this.labelKeyTip.Left = this.MouseX + 20;
            this.labelKeyTip.Top = this.MouseY + 20;
            this.labelKeyTip.Text = "Alt+Q";
            this.labelKeyTip.Show();
        }

        private void buttonClose_MouseLeave(object sender, EventArgs e)
        {
            this.labelKeyTip.Hide();
        }

        private void buttonClose_MouseMove(object sender, MouseEventArgs e)
        {
            this.MouseX = e.X + buttonClose.Left;
            this.MouseY = e.Y + buttonClose.Top;
        }    
    }
}
