// Stand-in for CrystalDecisions.Windows.Forms.CrystalReportViewer (Crystal Reports viewer control): shows the
// report's parameter values as text and its data table as a grid.
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace CrystalDecisions.Windows.Forms
{
    public class CrystalReportViewer : UserControl
    {
        private readonly Label header = new Label { Dock = DockStyle.Top, Height = 24 };
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
        private object reportSource;

        public CrystalReportViewer()
        {
            Controls.Add(grid);
            Controls.Add(header);
        }

        public int ActiveViewIndex { get; set; }
        public string SelectionFormula { get; set; }
        public string ViewTimeSelectionFormula { get; set; }
        public bool ShowRefreshButton { get; set; }
        public bool DisplayGroupTree { get; set; }

        public object ReportSource
        {
            get { return reportSource; }
            set
            {
                if (reportSource is ReportDocument old) old.Changed -= ShowReport;
                reportSource = value;
                if (value is ReportDocument doc) doc.Changed += ShowReport;
                ShowReport(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Draws no report layout, unlike the Crystal Reports viewer: the parameter values become
        /// one line of text at the top and the data table becomes a plain grid.
        /// </summary>
        private void ShowReport(object sender, EventArgs e)
        {
            ReportDocument doc = reportSource as ReportDocument;
            List<string> items = new List<string>();
            if (doc != null)
                foreach (KeyValuePair<string, object> p in doc.Parameters) items.Add(p.Key + "：" + p.Value);
            header.Text = string.Join("    ", items);
            grid.DataSource = doc?.Table;
        }
    }
}
