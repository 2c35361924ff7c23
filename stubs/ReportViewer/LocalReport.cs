// Stand-in for Microsoft.Reporting.WinForms (Microsoft Report Viewer): LocalReport, its data
// sources and parameters. No report definition is read; the data and parameters are kept as they are.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;

namespace Microsoft.Reporting.WinForms
{
    public class ReportParameter
    {
        public ReportParameter(string name, string value) { Name = name; Values.Add(value); }
        public string Name { get; set; }
        public StringCollection Values { get; } = new StringCollection();
    }

    public sealed class ReportParameterInfo
    {
        internal ReportParameterInfo(string name, IList<string> values) { Name = name; Values = values; }
        public string Name { get; }
        public IList<string> Values { get; }
    }

    public sealed class ReportParameterInfoCollection : ReadOnlyCollection<ReportParameterInfo>
    {
        internal ReportParameterInfoCollection(IList<ReportParameterInfo> list) : base(list) { }
    }

    public sealed class ReportDataSource
    {
        public ReportDataSource() { }
        public ReportDataSource(string name, object dataSourceValue) { Name = name; Value = dataSourceValue; }
        public string Name { get; set; }
        public object Value { get; set; }

        // The rows as DataRowViews, for a DataTable, DataView or BindingSource alike.
        internal IEnumerable<DataRowView> Rows()
        {
            object v = Value is IListSource ls ? ls.GetList() : Value;
            if (v is IEnumerable e)
                foreach (object o in e)
                    if (o is DataRowView r) yield return r;
        }
    }

    public sealed class ReportDataSourceCollection : Collection<ReportDataSource> { }

    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportEmbeddedResource { get; set; }
        public ReportDataSourceCollection DataSources { get; } = new ReportDataSourceCollection();

        /// <summary>
        /// Any parameter name is accepted here, and a name set again replaces its earlier entry and
        /// moves to the end, whereas the library's LocalReport checks each name against the report
        /// definition and throws for one the report does not declare.
        /// </summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter p in parameters)
            {
                this.parameters.RemoveAll(x => x.Name == p.Name);
                this.parameters.Add(p);
            }
        }

        /// <summary>
        /// Lists only the parameters given to SetParameters, in the order they were set, each with
        /// a copy of its values; the library's LocalReport lists every parameter the report
        /// definition declares, whether set or not.
        /// </summary>
        public ReportParameterInfoCollection GetParameters()
        {
            List<ReportParameterInfo> list = new List<ReportParameterInfo>();
            foreach (ReportParameter p in parameters)
            {
                string[] values = new string[p.Values.Count];
                p.Values.CopyTo(values, 0);
                list.Add(new ReportParameterInfo(p.Name, values));
            }
            return new ReportParameterInfoCollection(list);
        }

        internal void Clear() { parameters.Clear(); DataSources.Clear(); ReportEmbeddedResource = null; }

        // The report name, from the embedded resource name without namespace and ".rdlc".
        internal string Title
        {
            get
            {
                string s = (ReportEmbeddedResource ?? "").Replace(".rdlc", "");
                return s.Substring(s.LastIndexOf('.') + 1);
            }
        }

        internal string ParameterText()
        {
            List<string> items = new List<string>();
            foreach (ReportParameter p in parameters)
                items.Add(p.Name + "：" + (p.Values.Count > 0 ? p.Values[0] : ""));
            return string.Join("    ", items);
        }

        // Stand-in addition: prints the title, the parameters and the rows of every data source as text lines.
        public void Print()
        {
            List<string> lines = new List<string> { Title, ParameterText(), "" };
            foreach (ReportDataSource ds in DataSources)
            {
                bool header = true;
                foreach (DataRowView r in ds.Rows())
                {
                    if (header)
                    {
                        List<string> names = new List<string>();
                        foreach (DataColumn c in r.Row.Table.Columns) names.Add(c.ColumnName);
                        lines.Add(string.Join("  ", names));
                        header = false;
                    }
                    lines.Add(string.Join("  ", Array.ConvertAll(r.Row.ItemArray, Convert.ToString)));
                }
                lines.Add("");
            }
            int next = 0;
            using (Font font = new Font(FontFamily.GenericMonospace, 9f))
            using (PrintDocument doc = new PrintDocument())
            {
                doc.DocumentName = Title;
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top, h = font.GetHeight(e.Graphics);
                    while (next < lines.Count && y + h <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(lines[next++], font, Brushes.Black, e.MarginBounds.Left, y);
                        y += h;
                    }
                    e.HasMorePages = next < lines.Count;
                };
                doc.Print();
            }
        }
    }

    public delegate void DrillthroughEventHandler(object sender, DrillthroughEventArgs e);

    public sealed class DrillthroughEventArgs : CancelEventArgs
    {
        public DrillthroughEventArgs(LocalReport report) { Report = report; }
        public LocalReport Report { get; }
    }

    public delegate void BackEventHandler(object sender, BackEventArgs e);

    public sealed class BackEventArgs : CancelEventArgs { }
}
