using CrystalDecisions.CrystalReports.Engine;

namespace PhoenixSQL.Reports
{
  /// <summary>
  /// Typed report over ActDetRptByMiscKB.rpt, the report that CachedActDetRptByMiscKB creates.
  /// </summary>
  public class ActDetRptByMiscKB : ReportClass
  {
    public ActDetRptByMiscKB() {}

    public override string ResourceName { get {return "ActDetRptByMiscKB.rpt";} set {} }
    public override bool NewGenerator { get {return true;} set {} }
    public override string FullResourceName { get {return "PhoenixSQL.Reports.ActDetRptByMiscKB.rpt";} set {} }
  }
}
