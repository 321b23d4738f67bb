using System.Data;
using System.Data.SqlClient;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: fuel and price zones and the prices of the price zones (the Pricing tab).
    /// </summary>
    public partial class Admin
    {
        /// <summary>
        /// Adds (sZoneId "0") or updates a fuel zone with its sites (comma-separated IDs), the
        /// update read with row version sTimeStamp. Returns "1" when a zone is added, "-555" when
        /// another zone has the name, "9999" when the zone was changed since it was read,
        /// "10001" when it was deleted, else the updated zone's new row version.
        /// </summary>
        public string CreateNewSiteZone(string sZoneName, string sUserName, string sSiteIds, string sZoneId, string sTimeStamp)
        {
            return SaveZone("stp_CreateNewSiteZone", sZoneName, sUserName, sSiteIds, sZoneId, sTimeStamp);
        }

        /// <summary>
        /// Adds or updates a price zone, as CreateNewSiteZone does for a fuel zone.
        /// </summary>
        public string CreateNewPriceZone(string sZoneName, string sUserName, string sSiteIds, string sZoneId, string sTimeStamp)
        {
            return SaveZone("stp_CreateNewPriceZone", sZoneName, sUserName, sSiteIds, sZoneId, sTimeStamp);
        }

        private static string SaveZone(string sProcedure, string sZoneName, string sUserName, string sSiteIds, string sZoneId, string sTimeStamp)
        {
            SqlParameter pResult = SitesDb.Out("@vResult", SqlDbType.VarChar, 40);
            SitesDb.NonQuery(sProcedure,
                SitesDb.In("@vZoneName", sZoneName),
                SitesDb.In("@vUserName", sUserName),
                SitesDb.In("@vSiteIds", sSiteIds),
                SitesDb.In("@vZoneId", sZoneId),
                SitesDb.In("@vTimeStamp", sTimeStamp),
                pResult);
            return SitesDb.TextOf(pResult);
        }

        /// <summary>
        /// The sites a fuel zone may hold: table 0 with SiteId and Name.
        /// </summary>
        public DataSet GetSiteDataForGroup()
        {
            return SitesDb.Dataset("stp_GetSiteDataForGroup");
        }

        /// <summary>
        /// The sites a price zone may hold, table 0 with SiteId and Name: for a new zone
        /// ("Insert") the sites in no price zone, for zone sZoneId ("Update") also its own sites.
        /// </summary>
        public DataSet GetPriceDataForGroup(string sAction, string sZoneId)
        {
            return SitesDb.Dataset("stp_GetPriceDataForGroup", SitesDb.In("@vAction", sAction), SitesDb.In("@vZoneId", sZoneId));
        }

        /// <summary>
        /// A fuel zone: table 0 Id and ZoneName, table 1 TimeStamp (its row version), table 2 its
        /// sites, one Value (site ID) per row.
        /// </summary>
        public DataSet GetSiteZoneForGroup(string sZoneId)
        {
            return SitesDb.Dataset("stp_GetSiteZoneForGroup", SitesDb.In("@vZoneId", sZoneId));
        }

        /// <summary>
        /// A price zone, in the tables of GetSiteZoneForGroup.
        /// </summary>
        public DataSet GetPriceZoneForGroup(string sZoneId)
        {
            return SitesDb.Dataset("stp_GetPriceZoneForGroup", SitesDb.In("@vZoneId", sZoneId));
        }

        /// <summary>
        /// The price zones: table 0 with ID, ZoneName and Members (its site IDs, comma-separated).
        /// </summary>
        public DataSet GetPriceGroupInfo(string sSortColumn, string sSortOrder, string sGroupId)
        {
            return SitesDb.Dataset("stp_GetPriceGroupInfo", SitesDb.In("@vSortColumn", sSortColumn), SitesDb.In("@vSortOrder", sSortOrder));
        }

        /// <summary>
        /// The 150 product prices of a price zone, in product order: table 0 with PriceValue,
        /// Description (the product) and Flag ("T" for a changed price not sent yet, else "F").
        /// </summary>
        public DataSet LoadPriceZoneConfigurationSetup(string sZoneId)
        {
            return SitesDb.Dataset("stp_LoadPriceZoneConfigurationSetup", SitesDb.In("@vZoneId", sZoneId));
        }

        /// <summary>
        /// Stores the 150 prices of a price zone, given as comma-separated "value"+"T"/"F" items
        /// ("T" a price to send). With bIsChanged the zone's sites are marked as having new
        /// prices not sent yet.
        /// </summary>
        public void UpdatePriceZone(string sNewPrice, bool bIsChanged, string sZoneId)
        {
            SitesDb.NonQuery("stp_UpdatePriceZone", SitesDb.In("@vNewPrice", sNewPrice), SitesDb.In("@bIsChanged", bIsChanged), SitesDb.In("@vZoneId", sZoneId));
        }
    }
}
