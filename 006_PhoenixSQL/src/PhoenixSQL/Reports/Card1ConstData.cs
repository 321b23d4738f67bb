/*
 * Binds the embedded Card1ConstData.rpt layout to typed accessors. ResourceName and
 * FullResourceName name the resource the report engine loads, and every section and parameter
 * property is a lookup by position into the loaded definition. Nothing is stored in the class:
 * each getter reads ReportDefinition or DataDefinition again. So the properties only mean
 * something once the report is available, and only while each index matches the layout's own
 * order.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace PhoenixSQL.Reports
{
  public class Card1ConstData : ReportClass
  {
    public Card1ConstData() {}

    /// <summary>
    /// These overrides are fixed, and their setters ignore any assigned value, so the resource
    /// cannot be redirected by assignment.
    /// </summary>
    public override string ResourceName { get {return "Card1ConstData.rpt";} set {} }
    public override bool NewGenerator { get {return true;} set {} }
    /// <summary>
    /// The full name is the short name with the PhoenixSQL.Reports prefix, so the two must change
    /// together if the file is renamed.
    /// </summary>
    public override string FullResourceName { get {return "PhoenixSQL.Reports.Card1ConstData.rpt";} set {} }

    #region Report Sections

    /// <summary>
    /// The layout has fourteen sections, at indices 0 to 13. If a section is added, removed or
    /// reordered, later indices shift and these names point at the wrong section. Browsable(false)
    /// and hidden serialization keep the accessors out of the property grid and out of
    /// designer-written code.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section1 {get {return ReportDefinition.Sections[0];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section ReportHeaderSection1 {get {return ReportDefinition.Sections[1];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section2 {get {return ReportDefinition.Sections[2];}}
    /// <summary>
    /// Group headers 1 to 4 sit at indices 3 to 6, so header N is at N + 2. The footers close in
    /// reverse at 8 to 11, so footer N is at 12 - N: footer 4 is 8 and footer 1 is 11.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection1 {get {return ReportDefinition.Sections[3];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection2 {get {return ReportDefinition.Sections[4];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection3 {get {return ReportDefinition.Sections[5];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection4 {get {return ReportDefinition.Sections[6];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section3 {get {return ReportDefinition.Sections[7];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection4 {get {return ReportDefinition.Sections[8];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection3 {get {return ReportDefinition.Sections[9];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection2 {get {return ReportDefinition.Sections[10];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection1 {get {return ReportDefinition.Sections[11];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4 {get {return ReportDefinition.Sections[12];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5 {get {return ReportDefinition.Sections[13];}}


    #endregion
    #region Parameter Fields

    /// <summary>
    /// Parameters are also found by position, not by name: CardNumber1, CardNumber2 and GroupId are
    /// slots 0, 1 and 2 of the layout's parameter list.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IParameterField Parameter_CardNumber1 {get {return DataDefinition.ParameterFields[0];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_CardNumber2 {get {return DataDefinition.ParameterFields[1];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public IParameterField Parameter_GroupId {get {return DataDefinition.ParameterFields[2];}}


    #endregion
  }
}
