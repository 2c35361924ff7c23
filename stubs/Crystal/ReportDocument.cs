// Stand-in for Crystal Reports' engine, shared and report-source types (CrystalDecisions.CrystalReports.Engine,
// CrystalDecisions.Shared, CrystalDecisions.ReportSource): a report keeps its data table and parameter values;
// no .rpt is read.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;

namespace CrystalDecisions.Shared
{
    public class ExportOptions { }

    public interface IParameterField { }
}

namespace CrystalDecisions.CrystalReports.Engine
{
    public class ReportDocument : Component
    {
        internal readonly Dictionary<string, object> Parameters = new Dictionary<string, object>();
        internal DataTable Table;
        internal event EventHandler Changed;

        public virtual string ResourceName { get; set; }
        /// <summary>
        /// Sections and ParameterFields stay empty in this stub, while Crystal Reports fills them
        /// from the loaded report.
        /// </summary>
        public ReportDefinition ReportDefinition { get; } = new ReportDefinition();
        public DataDefinition DataDefinition { get; } = new DataDefinition();

        public void SetDataSource(DataTable dataTable) { Table = dataTable; Changed?.Invoke(this, EventArgs.Empty); }

        public void SetParameterValue(string name, object val) { Parameters[name] = val; Changed?.Invoke(this, EventArgs.Empty); }
    }

    public class ReportClass : ReportDocument { }

    public class Section { }

    public class ReportDefinition
    {
        public List<Section> Sections { get; } = new List<Section>();
    }

    public class DataDefinition
    {
        public List<CrystalDecisions.Shared.IParameterField> ParameterFields { get; } = new List<CrystalDecisions.Shared.IParameterField>();
    }
}

namespace CrystalDecisions.ReportSource
{
    using CrystalDecisions.CrystalReports.Engine;

    public class RequestContext { }

    public static class CachedReportConstants
    {
        public static readonly TimeSpan DEFAULT_TIMEOUT = TimeSpan.FromHours(6);
    }

    public interface ICachedReport
    {
        bool IsCacheable { get; set; }
        bool ShareDBLogonInfo { get; set; }
        TimeSpan CacheTimeOut { get; set; }
        ReportDocument CreateReport();
        string GetCustomizedCacheKey(RequestContext request);
    }
}
