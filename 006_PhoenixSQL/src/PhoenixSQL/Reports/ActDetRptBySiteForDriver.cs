/*
 * Binds the embedded Crystal Reports file ActDetRptBySiteForDriver.rpt to a typed ReportClass and
 * exposes its fourteen sections and six parameter fields as named properties. Each accessor reads
 * from ReportDefinition.Sections or DataDefinition.ParameterFields by a fixed position. A property
 * name is therefore only correct while the positions in the .rpt file stay the same. The resource
 * names and NewGenerator are constants, and their setters drop any value assigned to them.
 */
namespace PhoenixSQL.Reports
{
using CrystalDecisions.CrystalReports.Engine;
using System.ComponentModel;
using CrystalDecisions.Shared;

public class ActDetRptBySiteForDriver : ReportClass
{
public ActDetRptBySiteForDriver()
{}

/// <summary>
/// The short resource name. FullResourceName below adds the PhoenixSQL.Reports prefix. Both must
/// name the .rpt exactly as it is embedded in the assembly.
/// </summary>
public override string ResourceName
{
get
{
return "ActDetRptBySiteForDriver.rpt";
}
// The value is ignored, so assigning a different name changes nothing and the getter keeps
// returning this constant.
set
{
// do nothing
}
}

/// <summary>
/// Always true. Writes are discarded, as with the resource-name setters.
/// </summary>
public override bool NewGenerator
{
get
{
return true;
}
set
{
// do nothing
}
}

public override string FullResourceName
{
get
{
return "PhoenixSQL.Reports.ActDetRptBySiteForDriver.rpt";
}
set
{
// do nothing
}
}

/// <summary>
/// Browsable(false) hides each accessor from the property grid, and Hidden keeps the designer from
/// serialising it. The section object is read from the loaded definition each time rather than
/// stored.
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
public Section GroupHeaderSection4
{
// Section names do not follow index order. GroupHeaderSection4 and 5 sit at positions 4 and 5,
// ahead of GroupHeaderSection2 and 3 at 6 and 7. Select a section by its property, not by the
// number in its name.
get
{
return ReportDefinition.Sections[4];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupHeaderSection5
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

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section GroupHeaderSection3
{
get
{
return ReportDefinition.Sections[7];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section3
{
get
{
return ReportDefinition.Sections[8];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupFooterSection3
{
get
{
// The footers run GroupFooterSection3, 2, then 1 at positions 9 to 11. No footer accessor exists
// for group headers 4 and 5.
return ReportDefinition.Sections[9];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section GroupFooterSection2
{
get
{
return ReportDefinition.Sections[10];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section GroupFooterSection1
{
get
{
return ReportDefinition.Sections[11];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public Section Section4
{
get
{
// Sections[12] and Sections[13] are the last two. Reading these getters fails if the definition
// holds fewer than fourteen sections.
return ReportDefinition.Sections[12];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public Section Section5
{
get
{
return ReportDefinition.Sections[13];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_rptId
{
get
{
// Parameters are indexed the same way, from rptId at position 0 to GroupId at 5. To set a value,
// go through these properties so the index matches the parameter order stored in the .rpt.
return DataDefinition.ParameterFields[0];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_startSiteId
{
get
{
return DataDefinition.ParameterFields[1];
}
}

[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
[Browsable(false)]
public IParameterField Parameter_endSiteId
{
get
{
return DataDefinition.ParameterFields[2];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_startDate
{
get
{
return DataDefinition.ParameterFields[3];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_endDate
{
get
{
return DataDefinition.ParameterFields[4];
}
}

[Browsable(false)]
[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
public IParameterField Parameter_GroupId
{
get
{
return DataDefinition.ParameterFields[5];
}
}
}
}
