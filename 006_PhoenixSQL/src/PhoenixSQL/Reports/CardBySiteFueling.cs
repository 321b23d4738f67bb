using CrystalDecisions.CrystalReports.Engine;

namespace PhoenixSQL.Reports
{
  /// <summary>
  /// Typed report over CardBySiteFueling.rpt, the report that CachedCardBySiteFueling creates.
  /// </summary>
  public class CardBySiteFueling : ReportClass
  {
    public CardBySiteFueling() {}

    public override string ResourceName { get {return "CardBySiteFueling.rpt";} set {} }
    public override bool NewGenerator { get {return true;} set {} }
    public override string FullResourceName { get {return "PhoenixSQL.Reports.CardBySiteFueling.rpt";} set {} }
  }
}
