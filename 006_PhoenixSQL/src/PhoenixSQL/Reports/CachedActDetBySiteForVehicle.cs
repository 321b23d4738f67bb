/*
 * Wraps ActDetBySiteForVehicle as a designer component implementing ICachedReport, so Crystal's
 * report-source classes can cache instances of the report. It declares itself cacheable, does not
 * share database logon information, and uses the library's default cache timeout. It ignores any
 * assignment to those settings.
 */
namespace PhoenixSQL.Reports
{
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using CrystalDecisions.CrystalReports.Engine;
    using CrystalDecisions.ReportSource;
    using CrystalDecisions.Shared;
    using System;
    
    
    [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
    public class CachedActDetBySiteForVehicle : Component, CrystalDecisions.ReportSource.ICachedReport
    {
        
        public CachedActDetBySiteForVehicle()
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
                // do nothing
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
                // do nothing
            }
        }
        
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public virtual System.TimeSpan CacheTimeOut
        {
            get
            {
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
                // do nothing
            }
        }
        
        public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
        {
            ActDetBySiteForVehicle rpt = new ActDetBySiteForVehicle();
            // The new report gets this component's Site, so it shares the same container context;
            // when this component is not sited, null is copied.
            rpt.Site = Site;
            return rpt;
        }
        
        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // No customized key is built, and null is returned for every request whatever it
            // contains.
            string key = null;

            return key;
        }
    }
    
}
