/*
 * Wraps the Card1ConstData report for a report cache. Each CreateReport call builds a new
 * Card1ConstData that shares this component's Site. The other members return fixed cache settings,
 * and their setters drop any value assigned to them.
 */
using System;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;
using System.Drawing;

namespace PhoenixSQL.Reports
{
  [ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
  public class CachedCard1ConstData : Component, ICachedReport
  {
    public CachedCard1ConstData()
    {
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool IsCacheable
    {
      get { return true; }

      set { }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual bool ShareDBLogonInfo
    {
      // Reports false whatever is assigned, because the empty setter discards the value.
      get { return false; }
      set { }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
      get { return CachedReportConstants.DEFAULT_TIMEOUT; }

      set { }
    }

    public virtual ReportDocument CreateReport()
    {
      return new Card1ConstData() { Site = Site };
    }

    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      // Returns null for every request and reads nothing from it, so no request-specific key is
      // given.
      string key = null;
      return key;
    }
  }
}
