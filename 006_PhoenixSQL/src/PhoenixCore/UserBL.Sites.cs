using System.Data;
using System.Data.SqlClient;
using PhoenixNextGen.PhoenixCore;

namespace PhoenixNextGen.CommonServices
{
    /// <summary>
    /// Sites: the deleting of a fuel provider.
    /// </summary>
    public partial class UserBL
    {
        /// <summary>
        /// Deletes a fuel provider; the sites that named it as their primary provider keep none.
        /// Returns 1 when it is deleted, 0 when there was no such provider.
        /// </summary>
        public int DeleteFuelProviders(string sFuelProvId, string sUserName)
        {
            SqlParameter pResult = SitesDb.Out("@iResult", SqlDbType.Int, 4);
            SitesDb.NonQuery("stp_DeleteFuelProviders", SitesDb.In("@vFuelProvId", sFuelProvId), SitesDb.In("@vUserName", sUserName), pResult);
            return SitesDb.IntOf(pResult);
        }
    }
}
