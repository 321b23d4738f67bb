/*
 * Lets the Crystal Reports cache obtain CardBySiteFueling reports through ICachedReport.
 * CreateReport constructs a new report instance that carries this component's Site. The other
 * members return constants: cacheable, logon information not shared, and the default timeout.
 * Their setters are no-ops, and the custom cache key is null for every request.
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
    public class CachedCardBySiteFueling : Component, ICachedReport
    {

        public CachedCardBySiteFueling()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Constant true; any value given to the setter is dropped.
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
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // Builds a new CardBySiteFueling on each call and copies this component's Site to it;
            // Site is null when the component is not sited.
            return new CardBySiteFueling() { Site = Site};
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null for each request, so the RequestContext is not used to form a key.
            string key = null;
            return key;
        }
    }
}
