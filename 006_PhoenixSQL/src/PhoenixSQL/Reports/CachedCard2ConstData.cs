/*
 * Connects Card2ConstData to the Crystal Reports caching layer through ICachedReport. CreateReport
 * returns a fresh Card2ConstData that carries this component's Site. The remaining members report
 * fixed values: cacheable, no shared database logon, and the library's default timeout. Their
 * setters ignore assignments, and GetCustomizedCacheKey yields null for every request.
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
    public class CachedCard2ConstData : Component, ICachedReport
    {

        public CachedCard2ConstData()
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
                // Library default from CachedReportConstants; the setter cannot override it.
                return CachedReportConstants.DEFAULT_TIMEOUT;
            }
            set
            {
            }
        }

        public virtual ReportDocument CreateReport()
        {
            // A new Card2ConstData per call, carrying this component's Site, which is null for an
            // unsited component.
            return new Card2ConstData() { Site = Site};
        }

        public virtual string GetCustomizedCacheKey(RequestContext request)
        {
            // Null regardless of the request, so no custom key is ever supplied.
            string key = null;
            return key;
        }
    }
}
