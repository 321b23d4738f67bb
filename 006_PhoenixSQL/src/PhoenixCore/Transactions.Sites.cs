using System.Data;
using System.Data.SqlClient;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: the sending of a price zone's prices to its sites and its history.
    /// </summary>
    public partial class Transactions
    {
        /// <summary>
        /// One page of the price history of a price zone's sites: table 0 with SITEID, DATE (when
        /// the prices were changed) and REPRICE (empty while not sent, then the request's state).
        /// </summary>
        public DataSet GetPriceZoneHistoryStatus(int iPageIndex, int iPageSize, out int totalResults, string sGroupId, string sZoneId)
        {
            SqlParameter pTotal = SitesDb.Out("@iTotalRecords", SqlDbType.Int, 4);
            DataSet ds = SitesDb.Dataset("stp_GetPriceZoneHistoryStatus",
                SitesDb.In("@iPageIndex", iPageIndex),
                SitesDb.In("@iPageSize", iPageSize),
                SitesDb.In("@vZoneId", sZoneId),
                pTotal);
            totalResults = SitesDb.IntOf(pTotal);
            return ds;
        }

        /// <summary>
        /// Files the sending of a price zone's prices to its sites for the service engine
        /// (ProductRepriceRequest). Returns 444 when none of the zone's sites has a connection
        /// set up, 555 when the request is filed.
        /// </summary>
        public int SaveManualPriceRequestForZone(string sZoneId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_SaveManualPriceRequestForZone", SitesDb.In("@vZoneId", sZoneId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.IntOf(pResult);
        }
    }
}
