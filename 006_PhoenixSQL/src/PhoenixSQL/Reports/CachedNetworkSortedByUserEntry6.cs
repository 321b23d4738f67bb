/*
 * Wraps NetworkSortedByUserEntry6 as an ICachedReport component. It makes the report cacheable,
 * keeps database logon information unshared and uses the default timeout, and CreateReport returns
 * a new report each time. These settings are constants, and their empty setters discard
 * assignments.
 */
namespace PhoenixSQL.Reports
{
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedNetworkSortedByUserEntry6 : Component, ICachedReport
{
public CachedNetworkSortedByUserEntry6()
{


}

/// <summary>
/// Always true. The setter exists only so the property can be assigned, and it ignores the value.
/// </summary>
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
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
// Builds a fresh report per call instead of reusing one.
NetworkSortedByUserEntry6 rpt = new NetworkSortedByUserEntry6();
// Copies this component's site so the report is hosted in the same container.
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
