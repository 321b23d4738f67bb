using System.Data;
using System.Data.SqlClient;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: the sites offered in the tank and pump lists, and the pumps of the sites (the
    /// Pumps tab): each pump's eight hoses name the tank they draw from.
    /// </summary>
    public partial class Pumps
    {
        /// <summary>
        /// The sites of the group: table 0 with ShortName and SiteId, by site.
        /// </summary>
        public DataSet GetSiteIdForPumps(string sGroupId)
        {
            return SitesDb.Dataset("stp_GetSiteIdForPumps", SitesDb.In("@vGroupId", sGroupId));
        }

        /// <summary>
        /// All pumps: table 0 with SiteId, Pump and Hose1 to Hose8 (tank IDs), by site and pump.
        /// </summary>
        public DataSet GetPumpConfiguration()
        {
            return SitesDb.Dataset("stp_GetPumpConfiguration");
        }

        /// <summary>
        /// The pump numbers a site already uses: table 0 with Pump.
        /// </summary>
        public DataSet GetSitePumps(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSitePumps", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// One pump: table 0 with SiteId, Pump, Hose1 to Hose8 and TimeStamp (the row version to
        /// send back with UpdateSitePumps).
        /// </summary>
        public DataSet GetSitePumpDetails(string sSiteId, string sPumpId)
        {
            return SitesDb.Dataset("stp_GetSitePumpDetails", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vPump", sPumpId));
        }

        /// <summary>
        /// Adds a pump from site, pump number, the tanks of hoses 1 to 8 and the user name.
        /// Returns -1 when the site has that pump already.
        /// </summary>
        public int InsertSitePumps(string[] pumpValues)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_InsertSitePumps", PumpParameters(pumpValues, pResult));
            return SitesDb.IntOf(pResult);
        }

        /// <summary>
        /// Updates the pump sListPumpId of the site, read with row version sTimeStamp, from the
        /// same values as InsertSitePumps. Table 0, first cell: the new row version, "909" when
        /// the pump was changed since it was read, "908" when it was deleted.
        /// </summary>
        public DataSet UpdateSitePumps(string[] pumpValues, string sListPumpId, string sTimeStamp)
        {
            return SitesDb.Dataset("stp_UpdateSitePumps", PumpParameters(pumpValues, SitesDb.In("@vListPump", sListPumpId), SitesDb.In("@vTimeStamp", sTimeStamp)));
        }

        /// <summary>
        /// Deletes a pump of a site.
        /// </summary>
        public void DeleteSitePumps(string sSiteId, string sUserName, string sPumpId)
        {
            SitesDb.NonQuery("stp_DeleteSitePumps", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), SitesDb.In("@vPump", sPumpId));
        }

        private static SqlParameter[] PumpParameters(string[] pumpValues, params SqlParameter[] extra)
        {
            SqlParameter[] parameters = new SqlParameter[11 + extra.Length];
            parameters[0] = SitesDb.In("@vSiteId", pumpValues[0]);
            parameters[1] = SitesDb.In("@vPump", pumpValues[1]);
            for (int i = 1; i <= 8; i++)
            {
                parameters[1 + i] = SitesDb.In("@vHose" + i, pumpValues[1 + i]);
            }
            parameters[10] = SitesDb.In("@vUserName", pumpValues[10]);
            extra.CopyTo(parameters, 11);
            return parameters;
        }
    }
}
