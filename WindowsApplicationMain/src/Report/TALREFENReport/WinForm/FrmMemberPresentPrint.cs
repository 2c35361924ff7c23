/*
 * Shows the report named by the embedded ReportMemberPresentPrint definition, optionally filled
 * from the caller's first table, and prints it on request. The constructor imports the rows into
 * an empty copy of the typed dataset and rebinds the BindingSource the report reads; Load renders
 * it. buttonClose has no Click handler and closes the form only through its DialogResult.Cancel
 * when shown with ShowDialog. Resize and the mouse handlers keep the buttons at the viewer's right
 * edge and show a shortcut tip.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using ClassLibraryCommon;


namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FrmMemberPresentPrint : Form
    {
        int MouseX;
        int MouseY;
        private DS.DataSetMemberPresent MemberPresentDS;

        public FrmMemberPresentPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(parameters);
        }

        public FrmMemberPresentPrint(ReportParameter[] parameters, DataSet paraDS)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(parameters);

            // Clone gives an empty table with the typed schema.
            MemberPresentDS = (DS.DataSetMemberPresent)dataSetMemberPresent.Clone();

            // Despite its name, columnsCount holds the number of source rows.
            int columnsCount = paraDS.Tables[0].Rows.Count;

            for (int index = 0; index < columnsCount; index++)
            {
                // ImportRow copies each source row into the table, matching columns by name, so
                // column order in paraDS does not matter.
                MemberPresentDS.Tables[0].ImportRow(paraDS.Tables[0].Rows[index]);
            }
            dataSetMemberPresent = MemberPresentDS;
            // Rebinding with the unchanged DataMember points the report at the imported rows.
            会员赠品单详细信息BindingSource.DataSource = dataSetMemberPresent;
        }

        private void FrmMemberPresentPrint_Load(object sender, EventArgs e)
        {
            reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport myPrintReport = new PrintReport();
            myPrintReport.printReport(this.reportViewer.LocalReport);
            this.Close();
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // Tip goes 20 pixels right of and below the cursor position recorded by the MouseMove
            // handlers.
            labelKeyTip.Left = MouseX + 20;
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
            // Converts the button-relative position to form coordinates.
            MouseX = e.X + btPrint.Left;
            MouseY = e.Y + btPrint.Top;
        }

        private void buttonClose_MouseHover(object sender, EventArgs e)
        {
            labelKeyTip.Left = MouseX + 20;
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
            MouseX = e.X + buttonClose.Left;
            MouseY = e.Y + buttonClose.Top;

        }

        private void FrmMemberPresentPrint_Resize(object sender, EventArgs e)
        {
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            reportViewer.Height = this.Height - 60;

            // 109 is the designer gap between the buttons (651-542). At the minimum width 767 the
            // viewer Left is 8, buttonClose is 8+750-103-2 = 653 and btPrint is 544.
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - 109;
            btPrint.Top = 12;
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            buttonClose.Top = 12;
        }
    }
}
