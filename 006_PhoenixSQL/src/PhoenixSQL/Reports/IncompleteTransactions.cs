/*
 * Exposes the embedded IncompleteTransactions.rpt layout through typed properties. The
 * resource-name overrides let the report engine find the file, and each section property indexes
 * into ReportDefinition.Sections at a fixed position. The layout nests nineteen group levels
 * around two detail sections, so the headers run inward and the footers run back outward. No state
 * is kept in the class, since every getter reads the live definition. A property therefore only
 * means something after the report is loaded, and only while its index still matches the layout's
 * order.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.ReportSource;
using CrystalDecisions.Shared;
using System.ComponentModel;

namespace PhoenixSQL.Reports
{
  public class IncompleteTransactions : ReportClass
  {
    /// <summary>
    /// The empty constructor leaves all setup to the ReportClass base, which works from the
    /// resource names below.
    /// </summary>
    public IncompleteTransactions() {}

    /// <summary>
    /// ResourceName and FullResourceName must name the same embedded file, the second with the
    /// PhoenixSQL.Reports namespace prefix. Their setters discard assigned values.
    /// </summary>
    public override string ResourceName { get {return "IncompleteTransactions.rpt";} set {} }
    /// <summary>
    /// NewGenerator stays true whatever is assigned.
    /// </summary>
    public override bool NewGenerator { get {return true;} set {} }
    public override string FullResourceName { get {return "PhoenixSQL.Reports.IncompleteTransactions.rpt";} set {} }

    #region Report Sections

    /// <summary>
    /// The layout has forty-six sections, at indices 0 to 45. Positions follow the layout's order,
    /// so a section inserted or removed in the .rpt shifts every later index and these names no
    /// longer match.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section1 {get {return ReportDefinition.Sections[0];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section ReportHeaderSection1 {get {return ReportDefinition.Sections[1];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section2 {get {return ReportDefinition.Sections[2];}}
    /// <summary>
    /// Group headers 1 to 19 occupy indices 3 to 21, with header N at N + 2: header 1 is 3, header
    /// 10 is 12 and header 19 is 21.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection1 {get {return ReportDefinition.Sections[3];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection2 {get {return ReportDefinition.Sections[4];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection3 {get {return ReportDefinition.Sections[5];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection4 {get {return ReportDefinition.Sections[6];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection5 {get {return ReportDefinition.Sections[7];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection6 {get {return ReportDefinition.Sections[8];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection7 {get {return ReportDefinition.Sections[9];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection8 {get {return ReportDefinition.Sections[10];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection9 {get {return ReportDefinition.Sections[11];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection10 {get {return ReportDefinition.Sections[12];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection11 {get {return ReportDefinition.Sections[13];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection12 {get {return ReportDefinition.Sections[14];}}
    /// <summary>
    /// Header 13 at 15 follows the same N + 2 rule as its neighbours. Renumbering a group in the
    /// layout means changing both its header index here and its footer index further down.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection13 {get {return ReportDefinition.Sections[15];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection14 {get {return ReportDefinition.Sections[16];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection15 {get {return ReportDefinition.Sections[17];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection16 {get {return ReportDefinition.Sections[18];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupHeaderSection17 {get {return ReportDefinition.Sections[19];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection18 {get {return ReportDefinition.Sections[20];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupHeaderSection19 {get {return ReportDefinition.Sections[21];}}
    /// <summary>
    /// Section3 sits at 22, between the last group header (21) and the detail sections (23).
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section Section3 {get {return ReportDefinition.Sections[22];}}
    /// <summary>
    /// The two detail sections, at 23 and 24, are the centre of the nesting: they come after all
    /// nineteen headers and before any footer.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section DetailSection1 {get {return ReportDefinition.Sections[23];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section DetailSection2 {get {return ReportDefinition.Sections[24];}}
    /// <summary>
    /// Footers close the groups in reverse order. Footer 19 comes first at 25 and footer 1 comes
    /// last at 43, so footer N is at 44 - N; for footer 10 that gives 34.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection19 {get {return ReportDefinition.Sections[25];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection18 {get {return ReportDefinition.Sections[26];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection17 {get {return ReportDefinition.Sections[27];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection16 {get {return ReportDefinition.Sections[28];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection15 {get {return ReportDefinition.Sections[29];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection14 {get {return ReportDefinition.Sections[30];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection13 {get {return ReportDefinition.Sections[31];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection12 {get {return ReportDefinition.Sections[32];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection11 {get {return ReportDefinition.Sections[33];}}
    /// <summary>
    /// Footer 10 at 34 pairs with header 10 at 12, and the two index runs mirror each other around
    /// the detail sections.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection10 {get {return ReportDefinition.Sections[34];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection9 {get {return ReportDefinition.Sections[35];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection8 {get {return ReportDefinition.Sections[36];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection7 {get {return ReportDefinition.Sections[37];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection6 {get {return ReportDefinition.Sections[38];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection5 {get {return ReportDefinition.Sections[39];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection4 {get {return ReportDefinition.Sections[40];}}
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section GroupFooterSection3 {get {return ReportDefinition.Sections[41];}}
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection2 {get {return ReportDefinition.Sections[42];}}
    /// <summary>
    /// Footer 1 at 43 is the last group section, just before Section4 and Section5.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Section GroupFooterSection1 {get {return ReportDefinition.Sections[43];}}
    /// <summary>
    /// Section4 and Section5 take the final two slots, 44 and 45; with 46 entries, the highest
    /// valid index is 45.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section4 {get {return ReportDefinition.Sections[44];}}
    /// <summary>
    /// If the layout has fewer sections than this, the higher-numbered getters index past the end
    /// of the collection.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Section Section5 {get {return ReportDefinition.Sections[45];}}


    #endregion
  }
}
