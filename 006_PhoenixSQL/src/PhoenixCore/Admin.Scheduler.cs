using System;
using System.Data;
using System.Data.SqlClient;
using DataBaseLayer;

namespace PhoenixNextGen.PhoenixCore
{
    /// <summary>
    /// The scheduler: the scheduled events of the FSC and ATG schedulers (the engine's
    /// Event_master and TGEvent_Master), their results and the poll status log.
    /// </summary>
    public partial class Admin
    {
        /// <summary>
        /// The scheduled events of a scheduler ("FSC" or "ATG"), by poll ID: table 0 with Poll_ID,
        /// EventName, Enabled, NextDue, LastResult, Execute (how often, as text) and what the form
        /// shows of an event: EventType, Retries, SiteIds, ZoneIds, ScheduleType, ExecuteValue,
        /// StartDate, UntilDate, ScheduleParams, LinkedTo, AfterSuccess, ReportParameters,
        /// CalculateMPG, UpdateCardAfterPoll, PollTankGauge and TimeStamp.
        /// </summary>
        public DataSet GetScheduledEvents(string sSchedulerType)
        {
            return SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetScheduledEvents",
                new SqlParameter("@vSchedulerType", sSchedulerType));
        }

        /// <summary>
        /// Adds or updates a scheduled event from the scheduler form's 33 values (see
        /// schedulerDetailsViewModelcs.InsertSchedulerInfo for their order). Returns "-1" when
        /// another event has the name, "-1000" when the event was changed since it was read (its
        /// time stamp differs), "-777" when it was deleted meanwhile, otherwise the event's new time
        /// stamp; pollId gets the event's poll ID.
        /// </summary>
        public string SaveScheduledEvents(string[] sSchedulerValues, out int pollId)
        {
            SqlParameter[] param = new SqlParameter[35];
            for (int i = 0; i < 33; i++)
            {
                param[i] = new SqlParameter("@vValue" + i, (object)sSchedulerValues[i] ?? DBNull.Value);
            }
            param[33] = new SqlParameter("@iPollId", SqlDbType.Int) { Direction = ParameterDirection.Output };
            param[34] = new SqlParameter("@vResult", SqlDbType.VarChar, 50) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_SaveScheduledEvents", param);
            pollId = param[33].Value == DBNull.Value ? 0 : Convert.ToInt32(param[33].Value);
            return param[34].Value.ToString();
        }

        /// <summary>
        /// Deletes a scheduled event of the FSC or ATG scheduler, with the requests it has pending.
        /// </summary>
        public void DeleteScheduledEvent(string sSchedulerType, int pollId, string sUserName)
        {
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_DeleteScheduledEvent",
                new SqlParameter("@vSchedulerType", sSchedulerType),
                new SqlParameter("@iPollId", pollId),
                new SqlParameter("@vUserName", sUserName));
        }

        /// <summary>
        /// One page of a site's scheduler history (the engine's SchedulerPollLog), newest first:
        /// table 0 with SiteID, Date, Time, the processes' results TransPoll, GaugePoll, Update,
        /// Backup, Restore, SysBackup, SysRestore, Reprice ("Success"/"Failed" or empty) and Date1
        /// (date and time); totalResults gets the site's number of entries.
        /// </summary>
        public DataSet GetSchedulerStatus(int currentPageIndex, int pageSize, out int totalResults, string sSiteId, string sSchedulerType)
        {
            SqlParameter pTotal = new SqlParameter("@iTotalRecords", SqlDbType.Int) { Direction = ParameterDirection.Output };
            DataSet ds = SqlHelper.ExecuteDataset(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_GetSchedulerStatus",
                new SqlParameter("@iPageIndex", currentPageIndex),
                new SqlParameter("@iPageSize", pageSize),
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vSchedulerType", sSchedulerType),
                pTotal);
            totalResults = pTotal.Value == DBNull.Value ? 0 : Convert.ToInt32(pTotal.Value);
            return ds;
        }

        /// <summary>
        /// Clears a log: "Scheduler" the scheduler history of a site, "PollStatus" the poll status
        /// log (site "0": every site). Returns "-755" when there was nothing to clear, otherwise
        /// the number of entries cleared.
        /// </summary>
        public string ClearSchedulerStatus(string sSiteId, string sLogType, string sUserName)
        {
            SqlParameter pResult = new SqlParameter("@vResult", SqlDbType.VarChar, 20) { Direction = ParameterDirection.Output };
            SqlHelper.ExecuteNonQuery(DataBase.ConnectionString, CommandType.StoredProcedure, "stp_ClearSchedulerStatus",
                new SqlParameter("@vSiteId", sSiteId),
                new SqlParameter("@vLogType", sLogType),
                new SqlParameter("@vUserName", sUserName),
                pResult);
            return pResult.Value.ToString();
        }
    }
}
