/*
 * Wraps MultiProprietaryUserEntry1 as an ICachedReport component. It declares the report
 * cacheable, with unshared database logon information and the default cache timeout, and
 * CreateReport returns a freshly built report. Each setting is a constant whose setter drops any
 * assigned value.
 */
namespace PhoenixSQL.Reports
{
using System;
using System.ComponentModel;
using System.Drawing;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;

[ToolboxBitmap(typeof(ExportOptions), "report.bmp")]
public class CachedMultiProprietaryUserEntry1 : Component, ICachedReport
{
public CachedMultiProprietaryUserEntry1()
{


}

/// <summary>
/// Fixed at true. Writes go nowhere.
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
// A new instance on every call, so no report state carries over between requests.
MultiProprietaryUserEntry1 rpt = new MultiProprietaryUserEntry1();
// Hands the component's site to the report so both sit in the same container.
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
