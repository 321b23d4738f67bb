/*
 * Binds the embedded report NetworkSortedByUserEntry6.rpt to a typed ReportClass and exposes its
 * six sections and five parameters as named properties. It has no group or detail section
 * accessors. Each property reads by fixed position, so it depends on the .rpt keeping its order.
 * The resource names and NewGenerator are constants with no-op setters.
 */
namespace PhoenixSQL.Reports
{
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.Shared;

public class NetworkSortedByUserEntry6 : ReportClass
{
public NetworkSortedByUserEntry6()
{}

/// <summary>
/// Must match the embedded .rpt, with FullResourceName adding the namespace prefix.
/// </summary>
public override string ResourceName
{
get
{
return "NetworkSortedByUserEntry6.rpt";
}
// Assignments are ignored, and the getter keeps this name.
set
{
// do nothing
}
}

public override bool NewGenerator
{
get
{
return true;
}
// Discards writes. The getter always returns true.
set
{
// do nothing
}
}

public override string FullResourceName
{
get
{
return "PhoenixSQL.Reports.NetworkSortedByUserEntry6.rpt";
}
set
{
// do nothing
}
}

/// <summary>
/// Hidden from the property grid and from designer serialisation. The value comes from the loaded
/// definition on every read.
/// </summary>
[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section1
{
get
{
return ReportDefinition.Sections[0];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section ReportHeaderSection1
{
get
{
return ReportDefinition.Sections[1];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section2
{
get
{
return ReportDefinition.Sections[2];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section3
{
get
{
return ReportDefinition.Sections[3];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section4
{
get
{
return ReportDefinition.Sections[4];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section5
{
get
{
// Index 5 is the last section. Fewer than six sections in the definition makes this getter fail.
return ReportDefinition.Sections[5];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_startDate
{
get
{
// Parameter order here is startDate 0, endDate 1, rptId 2, startingSiteId 3, endingSiteId 4. In
// ActDetRptBySiteForDriver rptId is 0 and startDate is 3, so code shared between the two reports
// cannot use one index for both.
return DataDefinition.ParameterFields[0];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_endDate
{
get
{
return DataDefinition.ParameterFields[1];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_rptId
{
get
{
return DataDefinition.ParameterFields[2];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_startingSiteId
{
get
{
return DataDefinition.ParameterFields[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_endingSiteId
{
get
{
return DataDefinition.ParameterFields[4];
}
}
}
}
