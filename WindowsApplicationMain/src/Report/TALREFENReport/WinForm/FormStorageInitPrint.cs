/*
 * Shows the report named by the embedded ReportStorageInitPrint definition and prints it when
 * asked. A constructor sets the report parameters and, in its second form, fills an empty copy of
 * the typed dataset from the caller's first table and binds it through the BindingSource the
 * report reads; Load then renders it. Resize centres the viewer and lines the two buttons up at
 * its right edge, and the mouse handlers share MouseX/MouseY to place a shortcut tip next to the
 * hovered button.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;

using ClassLibraryCommon;


namespace WindowsApplicationMain.Report.TALREFENReport.WinForm
{
    public partial class FormStorageInitPrint : Form
    {

        /// <summary>
        /// Cursor position in form coordinates, written by the MouseMove handlers and read by the
        /// MouseHover handlers.
        /// </summary>
        int MouseX;
        int MouseY;
        private DS.DataSetStorageInit StorageInitDS;
        public FormStorageInitPrint(ReportParameter[] parameters)
        {
            InitializeComponent();
            // Must come after InitializeComponent, which creates the viewer and names the embedded
            // report these parameters belong to.
            reportViewer.LocalReport.SetParameters(parameters);
        }

        public FormStorageInitPrint(ReportParameter[] parameters, DataSet paraDS)
        {
            InitializeComponent();
            reportViewer.LocalReport.SetParameters(parameters);

            // Clone copies only the schema of the typed dataset, so the copy starts with no rows.
            StorageInitDS = (DS.DataSetStorageInit)dataSetStorageInit.Clone();

            // Rows are copied by column name: every column of the target table must exist in
            // paraDS.Tables[0], and extra source columns are ignored.
            for (int index = 0; index < paraDS.Tables[0].Rows.Count; index++)
            {
                DataRow row = StorageInitDS.Tables[0].NewRow();
                for (int i = 0; i < StorageInitDS.Tables[0].Columns.Count; i++)
                {
                    row[StorageInitDS.Tables[0].Columns[i].ColumnName] = paraDS.Tables[0].Rows[index][StorageInitDS.Tables[0].Columns[i].ColumnName];
                }
                StorageInitDS.Tables[0].Rows.Add(row);
            }
            // DataMember stays the same, so after rebinding, the report's data source reads the
            // filled table instead of the empty designer one.
            dataSetStorageInit = StorageInitDS;
            商品库存初始化信息BindingSource.DataSource = dataSetStorageInit;
        }

        private void FormStorageInitPrint_Load(object sender, EventArgs e)
        {
            // Renders the report with the parameters and rows set in the constructor.
            reportViewer.RefreshReport();
        }

        private void btPrint_Click(object sender, EventArgs e)
        {
            PrintReport myPrintReport = new PrintReport();
            myPrintReport.printReport(this.reportViewer.LocalReport);
            this.Close();
        }

        private void FormStorageInitPrint_Resize(object sender, EventArgs e)
        {
            // Example: a form width of 790 gives a viewer Left of (790-750)/2 = 20.
            reportViewer.Left = (this.Width - reportViewer.Width) / 2;
            reportViewer.Top = 41;
            reportViewer.Height = this.Height - 60;

            // Must run before buttonClose moves, because it keeps the current gap between the
            // buttons (124 from the designer, 635-511). With width 790, buttonClose goes to
            // 20+750-118-2 = 650 and btPrint to 526. Both buttons are 118 wide, so using
            // btPrint.Width for buttonClose still puts its right edge 2 pixels inside the viewer.
            btPrint.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2) - (buttonClose.Left - btPrint.Left);
            btPrint.Top = 12;
            buttonClose.Left = reportViewer.Left + (reportViewer.Width - btPrint.Width - 2);
            buttonClose.Top = 12;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btPrint_MouseHover(object sender, EventArgs e)
        {
            // Places the tip 20 pixels right of and below the last cursor position; the text
            // matches the button's & mnemonic.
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
            // e is relative to the button, so adding the button's offset turns it into form
            // coordinates for the label.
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
    }
}
