/*
 * Wraps NetworkTransByCardSummary as an ICachedReport component. It declares the report cacheable,
 * with unshared database logon information and the default timeout, and CreateReport builds a new
 * report each time. All settings are constants whose setters ignore assigned values.
 */
namespace PhoenixSQL.Reports
{
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedNetworkTransByCardSummary : Component, ICachedReport
{
public CachedNetworkTransByCardSummary()
{


}

/// <summary>
/// Fixed at true. The empty setter discards writes.
/// </summary>
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public virtual bool IsCacheable
{
get
{
return true;
}
set
{}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public virtual bool ShareDBLogonInfo
{
get
{
return false;
}
set
{}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public virtual TimeSpan CacheTimeOut
{
get
{
return CachedReportConstants.DEFAULT_TIMEOUT;
}
set 
{}
}

public virtual CrystalDecisions.CrystalReports.Engine.ReportDocument CreateReport()
{
// Each call yields an independent report object.
NetworkTransByCardSummary rpt = new NetworkTransByCardSummary();
// Gives the report this component's site so it joins the same container.
rpt.Site = this.Site;
return rpt;
}

public virtual string GetCustomizedCacheKey(RequestContext request)
{
// The default caching logic is sufficient for this report.
string cacheKey = null; 
return cacheKey; 
}
}
}
