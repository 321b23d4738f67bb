/*
 * Binds the embedded report ActivitySumRptByAccForProduct.rpt to a typed ReportClass and exposes
 * its twelve sections and five parameter fields as named properties. Each one is read by fixed
 * position from the report or data definition. The resource names and NewGenerator are constants
 * whose setters ignore assignment.
 */
namespace PhoenixSQL.Reports
{
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.Shared;

public class ActivitySumRptByAccForProduct : ReportClass
{
public ActivitySumRptByAccForProduct()
{}

/// <summary>
/// Must match the embedded resource. FullResourceName adds the namespace prefix to the same file
/// name.
/// </summary>
public override string ResourceName
{
get
{
return "ActivitySumRptByAccForProduct.rpt";
}
// Discards the value, so the report always loads from the name returned above.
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
// Writes are dropped, and the getter stays true.
set
{
// do nothing
}
}

public override string FullResourceName
{
get
{
return "PhoenixSQL.Reports.ActivitySumRptByAccForProduct.rpt";
}
set
{
// do nothing
}
}

/// <summary>
/// Hidden from the property grid and from designer serialisation. The section comes from the loaded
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

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section2
{
get
{
return ReportDefinition.Sections[2];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupHeaderSection1
{
get
{
return ReportDefinition.Sections[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section GroupHeaderSection3
{
// GroupHeaderSection3 is at position 4 and GroupHeaderSection4 at 5, with GroupHeaderSection2
// after them at 6. The number in a name is not its index.
get
{
return ReportDefinition.Sections[4];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupHeaderSection4
{
get
{
return ReportDefinition.Sections[5];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupHeaderSection2
{
get
{
return ReportDefinition.Sections[6];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section3
{
get
{
return ReportDefinition.Sections[7];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section GroupFooterSection2
{
get
{
// Only two group footers exist, GroupFooterSection2 at 8 and GroupFooterSection1 at 9, against
// four group headers.
return ReportDefinition.Sections[8];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupFooterSection1
{
get
{
return ReportDefinition.Sections[9];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section4
{
get
{
return ReportDefinition.Sections[10];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section5
{
get
{
// The last section, index 11. A definition with fewer sections makes this getter fail when read.
return ReportDefinition.Sections[11];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_AcctNum1
{
get
{
// Parameter positions are 0 to 4: AcctNum1, AcctNum2, DateTime1, DateTime2, then GroupId.
// Reordering parameters in the .rpt silently shifts which field each property returns.
return DataDefinition.ParameterFields[0];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_AcctNum2
{
get
{
return DataDefinition.ParameterFields[1];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_DateTime1
{
get
{
return DataDefinition.ParameterFields[2];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_DateTime2
{
get
{
return DataDefinition.ParameterFields[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_GroupId
{
get
{
return DataDefinition.ParameterFields[4];
}
}
}
}
