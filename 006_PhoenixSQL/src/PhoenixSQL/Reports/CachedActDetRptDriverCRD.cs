/*
 * Presents ActDetRptDriverCRD to the Crystal Reports cache through ICachedReport. CreateReport
 * builds a fresh report that carries this component's Site, and the other members return fixed
 * settings. The report is cacheable with the library's default timeout, does not share database
 * logon information, and supplies no custom cache key; the setters discard their values.
 */
namespace PhoenixSQL.Reports
{
    using CrystalDecisions.ReportSource;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using CrystalDecisions.Shared;

    using System.Runtime.Serialization;
    using CrystalDecisions.CrystalReports.Engine;

    /// <summary>
    ///  Summary description for CachedReport.
    /// </summary>
    [ToolboxBitmap(typeof(CrystalDecisions.Shared.ExportOptions), "report.bmp")]
    public class CachedActDetRptDriverCRD : Component, ICachedReport
    {

        public CachedActDetRptDriverCRD()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual TimeSpan CacheTimeOut
        {
            get
            {
                // Uses the library's CachedReportConstants.DEFAULT_TIMEOUT; the empty setter keeps
                // it from being changed.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // Each call returns a new ActDetRptDriverCRD. Copying Site passes along this
            // component's designer site, which is null when the component is not sited.
            return new ActDetRptDriverCRD() { Site = Site};
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null for every request, so the RequestContext never adds anything to the cache key.
            string key = null;
            return key;
        }
    }
}
