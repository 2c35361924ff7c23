// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (Microsoft Report Viewer control): shows the
// report name and parameters as text and each data source as a grid; the print button prints the rows.
// Drill-through is not available, so Drillthrough and Back are never raised.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        private readonly Panel bar = new Panel { Dock = DockStyle.Top, Height = 30 };
        private readonly Label header = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 40 };
        private readonly TableLayoutPanel grids = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };

        public ReportViewer()
        {
            Button printButton = new Button { Text = "打印", Location = new Point(2, 2), AutoSize = true };
            bar.Controls.Add(printButton);
            printButton.Click += (s, e) =>
            {
                try { LocalReport.Print(); }
                catch (Exception ex) { MessageBox.Show(this, ex.Message, "打印", MessageBoxButtons.OK, MessageBoxIcon.Warning); }
            };
            Controls.Add(grids);
            Controls.Add(header);
            Controls.Add(bar);
        }

        public LocalReport LocalReport { get; } = new LocalReport();
        private bool showPrintButton = true;
        public bool ShowPrintButton { get { return showPrintButton; } set { bar.Visible = showPrintButton = value; } }
        /// <summary>
        /// Both are only stored here and change nothing on screen, while the library's ReportViewer
        /// shows or hides its document-map button and its context menu by them.
        /// </summary>
        public bool ShowDocumentMapButton { get; set; }
        public bool ShowContextMenu { get; set; }

#pragma warning disable 67
        public event DrillthroughEventHandler Drillthrough;
        public event BackEventHandler Back;
#pragma warning restore 67

        public void RefreshReport()
        {
            header.Text = LocalReport.Title + Environment.NewLine + LocalReport.ParameterText();
            grids.SuspendLayout();
            while (grids.Controls.Count > 0) grids.Controls[0].Dispose();
            grids.RowStyles.Clear();
            int n = LocalReport.DataSources.Count;
            grids.RowCount = Math.Max(n, 1);
            for (int i = 0; i < n; i++)
            {
                grids.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / n));
                grids.Controls.Add(new DataGridView
                {
                    Dock = DockStyle.Fill,
                    ReadOnly = true,
                    AllowUserToAddRows = false,
                    DataSource = LocalReport.DataSources[i].Value
                }, 0, i);
            }
            grids.ResumeLayout();
        }

        public void Reset()
        {
            LocalReport.Clear();
            RefreshReport();
        }
    }
}
