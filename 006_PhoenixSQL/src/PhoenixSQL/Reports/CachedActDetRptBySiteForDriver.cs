/*
 * Wraps ActDetRptBySiteForDriver as an ICachedReport component. It declares the report cacheable,
 * without shared database logon information and with the default timeout, and builds a fresh
 * report instance on each CreateReport call. All three settings are constants, and their setters
 * accept and drop values.
 */
namespace PhoenixSQL.Reports
{
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedActDetRptBySiteForDriver : Component, ICachedReport
{
public CachedActDetRptBySiteForDriver()
{


}

/// <summary>
/// Fixed at true. The empty setter lets designers assign it without effect.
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

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public virtual bool ShareDBLogonInfo
{
get
{
return false;
}
set
{}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
// A new report object on every call, so callers never share one instance.
ActDetRptBySiteForDriver rpt = new ActDetRptBySiteForDriver();
// Passes this component's container site on to the report so it is hosted in the same container.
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
