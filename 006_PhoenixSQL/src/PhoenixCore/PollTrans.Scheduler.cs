using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    public partial class PollTrans
    {
        /// <summary>
        /// Runs a scheduled event now: files a request of the FSC or ATG scheduler for each of its
        /// sites, which the engine's scheduler takes on its next pass. Returns 751 when the
        /// requests were filed, 752 when the event has requests still waiting, 444 when the event
        /// has no site to run on.
        /// </summary>
        public int SaveManualPollRequest(string sPollId, string sSchedulerType, string sUserName)
        {
            SqlParameter pResult = new SqlParameter("@iResult", SqlDbType.Int) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveManualPollRequest",
                new SqlParameter("@iPollId", Convert.ToInt32(sPollId)),
                new SqlParameter("@vSchedulerType", sSchedulerType),
                new SqlParameter("@vUserName", sUserName),
                pResult);
            return Convert.ToInt32(pResult.Value);
        }
    }
}
