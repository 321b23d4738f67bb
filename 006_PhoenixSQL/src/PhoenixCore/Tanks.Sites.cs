using System.Data;
using System.Data.SqlClient;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// Sites: the tanks of the sites (the Tanks tab). TType is stored as the tank type's list ID
    /// minus one, as tankDetailsViewModel sends it.
    /// </summary>
    public partial class Tanks
    {
        /// <summary>
        /// The product of a manifold master tank: table 0 with ProdId.
        /// </summary>
        public DataSet GetManifoldMasterProduct(string sTankId, string sSiteId)
        {
            return SitesDb.Dataset("stp_GetManifoldMasterProduct", SitesDb.In("@vTankId", sTankId), SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// One tank of a site: table 0 with SiteId, TankId, TType, ProdId, TimeStamp (the row
        /// version to send back with UpdateSiteTanks), PrimaryTankId, SecondaryTankId and
        /// PrimBlendPercentage.
        /// </summary>
        public DataSet GetSiteTankDetails(string sTankId, string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSiteTankDetails", SitesDb.In("@vTankId", sTankId), SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// The tank numbers a site already uses: table 0 with TankID.
        /// </summary>
        public DataSet GetSitetanks(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetSiteTanks", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// The tanks of a site that a blended or manifold slave tank may name: table 0 the primary
        /// tanks, table 1 the secondary tanks, table 2 the manifold masters, each with TankId.
        /// </summary>
        public DataSet GetTankData(string sSiteId)
        {
            return SitesDb.Dataset("stp_GetTankData", SitesDb.In("@vSiteId", sSiteId));
        }

        /// <summary>
        /// Adds a tank from siteId, tankId, prodId, primary tank, blend percentage, secondary
        /// tank, TType, (unused) and user name. Returns -1 when the site has that tank already.
        /// </summary>
        public int InsertSiteTanks(string[] insertTanks)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_InsertSiteTanks",
                SitesDb.In("@vSiteId", insertTanks[0]),
                SitesDb.In("@vTankId", insertTanks[1]),
                SitesDb.In("@vProdId", insertTanks[2]),
                SitesDb.In("@vPrimaryTankId", insertTanks[3]),
                SitesDb.In("@vPrimBlendPercentage", insertTanks[4]),
                SitesDb.In("@vSecondaryTankId", insertTanks[5]),
                SitesDb.In("@vTType", insertTanks[6]),
                SitesDb.In("@vUserName", insertTanks[8]),
                pResult);
            return SitesDb.IntOf(pResult);
        }

        /// <summary>
        /// The products: table 0 with Description and ProdId.
        /// </summary>
        public DataSet RetriveProducts()
        {
            return SitesDb.Dataset("stp_GetProducts");
        }

        /// <summary>
        /// Updates the tank sListTankId of the site read with row version sTimeStamp. Table 0, first
        /// cell: the new row version, "909" when the tank was changed since it was read, "908"
        /// when it was deleted.
        /// </summary>
        public DataSet UpdateSiteTanks(string sSiteId, string sTankId, string sProdId, string sPrimaryTankId, string sPrimBlendPercentage,
            string sSecondaryTankId, string sTType, string sListTankId, string sUserName, string sTimeStamp)
        {
            return SitesDb.Dataset("stp_UpdateSiteTanks",
                SitesDb.In("@vSiteId", sSiteId),
                SitesDb.In("@vTankId", sTankId),
                SitesDb.In("@vProdId", sProdId),
                SitesDb.In("@vPrimaryTankId", sPrimaryTankId),
                SitesDb.In("@vPrimBlendPercentage", sPrimBlendPercentage),
                SitesDb.In("@vSecondaryTankId", sSecondaryTankId),
                SitesDb.In("@vTType", sTType),
                SitesDb.In("@vListTankId", sListTankId),
                SitesDb.In("@vUserName", sUserName),
                SitesDb.In("@vTimeStamp", sTimeStamp));
        }

        /// <summary>
        /// Deletes a tank of a site.
        /// </summary>
        public void DeleteSiteTanks(string sSiteId, string sUserName, string sTankId)
        {
            SitesDb.NonQuery("stp_DeleteSiteTanks", SitesDb.In("@vSiteId", sSiteId), SitesDb.In("@vUserName", sUserName), SitesDb.In("@vTankId", sTankId));
        }
    }
}
