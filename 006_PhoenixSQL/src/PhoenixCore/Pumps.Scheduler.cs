using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class Pumps
    {
        /// <summary>
        /// The sites a scheduled event of the scheduler ("FSC", or "ATG": the sites with a tank
        /// gauge) can run on: table 0 with SiteId, ShortName, Name and FSCType, by site.
        /// </summary>
        public DataSet GetSiteIdForPumps1(string sGroupId, string sSchedulerType)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSchedulerSites",
                new SqlParameter("@vGroupId", sGroupId),
                new SqlParameter("@vSchedulerType", sSchedulerType));
        }
    }
}
