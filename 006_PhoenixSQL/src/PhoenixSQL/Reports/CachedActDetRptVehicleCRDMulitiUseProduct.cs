/*
 * Adapts ActDetRptVehicleCRDMulitiUseProduct to the Crystal Reports caching interface
 * ICachedReport. CreateReport makes a new report instance sharing this component's Site. The
 * settings members return constants: cacheable, no shared database logon, and the default timeout
 * from CachedReportConstants. Their setters drop any assigned value, and GetCustomizedCacheKey
 * returns null for every request.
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
    public class CachedActDetRptVehicleCRDMulitiUseProduct : Component, ICachedReport
    {

        public CachedActDetRptVehicleCRDMulitiUseProduct()
        {
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual bool IsCacheable
        {
            get
            {
                // Fixed true; the setter below has no effect.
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
            // A separate ActDetRptVehicleCRDMulitiUseProduct per call, given this component's
            // Site, which is null if the component is unsited.
            return new ActDetRptVehicleCRDMulitiUseProduct() { Site = Site};
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // The key stays null whatever the request holds, so no request-specific key is
            // produced here.
            string key = null;
            return key;
        }
    }
}
