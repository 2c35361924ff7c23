using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;

namespace WindowsApplicationMain.Report.Rpt 
{
	[ToolboxBitmapAttribute(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
	public class CachedReportCkjhhzb : System.ComponentModel.Component, ICachedReport
	{
        public CachedReportCkjhhzb()
		{
           
		}

        #region ICachedReport Members
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            set
            {
            }
            get
            {
                // Always reports itself cacheable. Values given to the setter are ignored.
                return true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual TimeSpan CacheTimeOut
        {
            set
            {
                // code directly in method since compiler
                // generates error with TimeSpan as attribute parameter
                // and this property is at bottom since its generated code
            }
            get
            {
                return CrystalDecisions.ReportSource.CachedReportConstants.DEFAULT_TIMEOUT;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            set
            {
            }
            get
            {
                // Always false, so cached instances do not share database logon info.
                return false;
            }
        }

        public virtual ReportDocument CreateReport()
        {
			
            ReportCkjhhzb rptdoc = new ReportCkjhhzb();

			// Passes this component's Site on so the new report sees the same container.
			rptdoc.Site = this.Site;
			return rptdoc;
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            string key = null;
            // The default is to let Cache Server decide how ReportSource 
			// should be cached.  If you want to control how it is cached, 
			// return the key here.

            return key;
        }

        #endregion
    }
}
