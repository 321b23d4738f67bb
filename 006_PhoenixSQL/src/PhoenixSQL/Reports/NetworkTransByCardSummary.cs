/*
 * Ties the Crystal report file NetworkTransByCardSummary.rpt to a typed ReportClass, whose fixed
 * resource names locate the report layout.
 */
using CrystalDecisions.CrystalReports.Engine;

namespace PhoenixSQL.Reports
{
  /// <summary>
  /// Typed report over NetworkTransByCardSummary.rpt, the report that CachedNetworkTransByCardSummary creates.
  /// </summary>
  public class NetworkTransByCardSummary : ReportClass
  {
    public NetworkTransByCardSummary() {}

    /// <summary>
    /// The empty setters ignore any assignment, so each name stays fixed.
    /// </summary>
    public override string ResourceName { get {return "NetworkTransByCardSummary.rpt";} set {} }
    public override bool NewGenerator { get {return true;} set {} }
    public override string FullResourceName { get {return "PhoenixSQL.Reports.NetworkTransByCardSummary.rpt";} set {} }
  }
}
