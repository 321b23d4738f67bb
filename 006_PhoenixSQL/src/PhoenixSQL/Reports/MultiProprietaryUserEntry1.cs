/*
 * Binds the embedded report MultiProprietaryUserEntry1.rpt to a typed ReportClass and exposes its
 * ten sections and two date parameters as named properties. Every accessor reads by fixed
 * position, so the names hold only while the .rpt keeps its section and parameter order. The
 * resource names and NewGenerator are constants whose setters do nothing.
 */
namespace PhoenixSQL.Reports
{
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.Shared;

public class MultiProprietaryUserEntry1 : ReportClass
{
public MultiProprietaryUserEntry1()
{}

/// <summary>
/// Must match the embedded .rpt. FullResourceName prefixes the same name with PhoenixSQL.Reports.
/// </summary>
public override string ResourceName
{
get
{
return "MultiProprietaryUserEntry1.rpt";
}
// Ignores the value, so the resource name cannot be redirected at run time.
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
// Writes are discarded, and the getter stays true.
set
{
// do nothing
}
}

public override string FullResourceName
{
get
{
return "PhoenixSQL.Reports.MultiProprietaryUserEntry1.rpt";
}
set
{
// do nothing
}
}

/// <summary>
/// Hidden from the property grid and from designer serialisation. The section is read from the
/// loaded definition on each access.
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

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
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
public Section GroupHeaderSection1
{
get
{
return ReportDefinition.Sections[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section3
{
get
{
// Section3 sits at position 4, between the single group header and the two detail sections at 5
// and 6.
return ReportDefinition.Sections[4];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section DetailSection1
{
get
{
return ReportDefinition.Sections[5];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section DetailSection2
{
get
{
return ReportDefinition.Sections[6];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section GroupFooterSection1
{
get
{
return ReportDefinition.Sections[7];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section4
{
get
{
// Positions 8 and 9 are the last. A definition with fewer than ten sections makes these getters
// fail.
return ReportDefinition.Sections[8];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section5
{
get
{
return ReportDefinition.Sections[9];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_startDate
{
get
{
// startDate is parameter 0 and endDate is parameter 1. Setting values through these properties
// keeps them aligned with the .rpt order.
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
}
}
