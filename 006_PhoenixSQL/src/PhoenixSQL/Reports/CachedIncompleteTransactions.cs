/*
 * Gives the report cache a fixed recipe for the IncompleteTransactions report: CreateReport
 * returns a new instance sited like this component. The cache flag, logon-sharing flag and timeout
 * are constants whose setters do nothing.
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
  public class CachedIncompleteTransactions : Component, ICachedReport
  {
    public CachedIncompleteTransactions()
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
      get { return false; }
      set { }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public virtual TimeSpan CacheTimeOut
    {
      // The timeout is the shared CachedReportConstants default, not a value set for this report
      // alone.
      get { return CachedReportConstants.DEFAULT_TIMEOUT; }

      set { }
    }

    public virtual ReportDocument CreateReport()
    {
      return new IncompleteTransactions() { Site = Site };
    }

    /// <summary>
    /// Takes nothing from request, so every call yields null.
    /// </summary>
    public virtual string GetCustomizedCacheKey(RequestContext request)
    {
      string key = null;
      return key;
    }
  }
}
