/*
 * Wraps ActivitySumRptByAccForProduct as an ICachedReport component. It marks the report
 * cacheable, does not share database logon information and uses the default timeout. CreateReport
 * builds a new report instance each time. The settings are constants, and their setters discard
 * values.
 */
namespace PhoenixSQL.Reports
{
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedActivitySumRptByAccForProduct : Component, ICachedReport
{
public CachedActivitySumRptByAccForProduct()
{


}

/// <summary>
/// Always true. Assignment through the empty setter has no effect.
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
// Creates a separate report object per call rather than reusing one.
ActivitySumRptByAccForProduct rpt = new ActivitySumRptByAccForProduct();
// Copies the component's site so the new report belongs to the same container.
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
