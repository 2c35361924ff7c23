/*
 * Wraps a compiled report layout as a typed Crystal Reports document and adds a component that
 * creates new instances of it for report caching. ReportPayoutByBargainer names its embedded
 * layout through ResourceName and exposes its sections and its date-scope parameter by fixed
 * position in the report and data definitions. CachedReportPayoutByBargainer implements
 * ICachedReport with fixed answers: always cacheable, no shared database logon, the library's
 * default timeout and no custom cache key. Its CreateReport builds a fresh report on each call.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;


namespace WindowsApplicationMain.Report.Rpt
{
	/// <summary>
	/// Summary description for ReportPayoutByBargainer.
	/// </summary>
	public class ReportPayoutByBargainer : CrystalDecisions.CrystalReports.Engine.ReportClass
	{
		//
		// Constructor
		//
		public ReportPayoutByBargainer()
		{}
    /// <summary>
    /// The getter always returns the same resource name, and the setter discards any value, so the
    /// embedded layout cannot be switched at run time.
    /// </summary>
    public override string ResourceName
    {
      get
      {
        return "ReportPayoutByBargainer.rpt";
      }
      set
      {
        // do nothing
      }
    }

    /// <summary>
    /// Each section property reads ReportDefinition.Sections by position, 0 through 6. The indices
    /// must follow the section order of the layout, so adding or removing a section there makes
    /// these getters return the wrong section or go out of range.
    /// </summary>
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section1
    {
      get
      {
        return ReportDefinition.Sections[0];
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section2
    {
      get
      {
        return ReportDefinition.Sections[1];
      }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupHeaderSection1
    {
      get
      {
        return ReportDefinition.Sections[2];
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section3
    {
      get
      {
        return ReportDefinition.Sections[3];
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section GroupFooterSection1
    {
      get
      {
        return ReportDefinition.Sections[4];
      }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
    public CrystalDecisions.CrystalReports.Engine.Section Section4
    {
      get
      {
        return ReportDefinition.Sections[5];
      }
    }
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CrystalDecisions.CrystalReports.Engine.Section Section5
    {
      get
      {
        return ReportDefinition.Sections[6];
      }
    }
    /// <summary>
    /// Reads the first parameter field of the data definition, so the date-scope parameter must
    /// stay first in the layout's parameter list.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
    public CrystalDecisions.Shared.IParameterField Parameter_DateScope
    {
      get
      {
        return DataDefinition.ParameterFields[0];
      }
    }
	}

  [ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
  public class CachedReportPayoutByBargainer : System.ComponentModel.Component, ICachedReport
  {
		//
		// Constructor
		//
    public CachedReportPayoutByBargainer()
    {
    }

    #region ICachedReport Members
    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      // Assignments are ignored, so IsCacheable stays true.
      set
      {}
      get
      {
        return true;
      }
    }

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
      set
      {}
      get
      {
        return false;
      }
    }

    [Browsable(false),DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
      // Assignments are ignored, and the getter always returns the library's default timeout.
      set
      {
        // code directly in method since compiler
        // generates error with TimeSpan as attribute parameter
        // and this property is at bottom since its generated code
      }
      get
      {
        return CachedReportConstants.DEFAULT_TIMEOUT;
      }
    }

    public virtual ReportDocument CreateReport()
    {
      ReportPayoutByBargainer rpt = new ReportPayoutByBargainer();

      // Hands the component's Site to the new report so both share the same designer site.
      rpt.Site=Site;
      
      return rpt;
    }

    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key;

      // The default is to let Cache Server decide how ReportSource
      // should be cached.  If you want to control how it is cached,
      // return the key here.

      key=null;

      // A null key leaves the choice of cache key to the report source's default handling.
      return key;
    }

    #endregion
  }
}
