/*
 * Supplies AddressBook reports to the Crystal Reports cache via ICachedReport. CreateReport
 * returns a newly built AddressBook that carries this component's Site. The settings properties
 * report constants: cacheable, no shared database logon, and the default cache timeout. Assigning
 * to any of them has no effect, and the customized cache key is null for every request.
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
    public class CachedAddressBook : Component, ICachedReport
    {

        public CachedAddressBook()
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

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool ShareDBLogonInfo
        {
            get
            {
                // Always false; database logon information is not shared, and the empty setter
                // keeps it that way.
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
            // Each call constructs a new AddressBook. Site is copied from this component and is
            // null when the component has no site.
            return new AddressBook() { Site = Site};
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Returns null irrespective of the request, so nothing request-specific is added to
            // the key.
            string key = null;
            return key;
        }
    }
}
