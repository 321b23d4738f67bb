/*
 * Each method writes one status update to the local database. It packs its arguments into
 * SqlParameter objects and runs one named stored procedure through DataBaseLayer.SqlHelper on the
 * shared Connections._ConnString. No method returns a value or keeps state between calls, so they
 * can be called in any order and from any caller. Every failure, whether opening the connection or
 * inside the procedure, is rethrown to the caller unchanged. Several operations share one
 * procedure name, and each of those calls sends only an id and a message text.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ServiceEngine
{
    /// <summary>
    /// Provides methods to update various messages to the new UI presentation
    /// layer in local database 
    /// </summary>
    public class DatabaseMessage
    {
        /// <summary>
        /// Updates static memory card (Card Update) processing status 
        /// in the database
        /// </summary>
        public void CardUpdateMessageStatus(int iCardUpdateID, string sMessage)
        {
            // The catch only rethrows with the stack kept. A caller that reports progress must
            // therefore handle SQL errors itself, because a failed status write is never swallowed
            // here.
            try
            {
                // Both values are bound by name as @iCardUpdateSiteId and @vMessage. A null
                // sMessage leaves that parameter without a value, which is not the same as sending
                // DBNull.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iCardUpdateSiteId", iCardUpdateID);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                // The affected-row count that ExecuteNonQuery returns is discarded. This method
                // cannot tell whether the id matched any row; only an exception counts as failure.
                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_CardUpdateMessageStatus",
                                                arParms);

            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Updates Get Card Backup and Restore processing status 
        /// in the database
        /// </summary>
        /// <remarks>Same stored procedure is used to update the status of backup/restore operation</remarks>
        public void CardBackupRestoreMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                // Card backup and card restore both report through this single procedure. The call
                // carries no sign of which operation sent it, only the request id and the message.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iRequestId", iRequestId);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_CardBackupRestoreStatusMessage",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Updates Card Resend processing status 
        /// in the database
        /// </summary>
        public void CardResendMessageStatus(int iResendRequestId, string sMessage)
        {
            try
            {
                // The resend id is sent under the parameter name @iRequestId, the same name the
                // backup and restore methods use, not a name of its own.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iRequestId", iResendRequestId);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_ResendCardMessageStatus",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Updates Get Site Backup processing status 
        /// in the database
        /// </summary>
        public void SiteBackupMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                // Site backup, site restore and site log mail all call
                // stp_SiteBackupRestoreStatusMessage with identical parameters. For the same id
                // and message, these three methods produce exactly the same database call.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iRequestId", iRequestId);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_SiteBackupRestoreStatusMessage",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates Send Site Restore processing status 
        /// in the database
        /// </summary>
        public void SiteRestoreMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                // Identical to SiteBackupMessageStatus apart from the method name, so swapping the
                // two calls changes nothing in the database.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iRequestId", iRequestId);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_SiteBackupRestoreStatusMessage",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Updates Send Site Log Mail processing status 
        /// in the database
        /// </summary>
        public void SiteLogMailRequestedStatus(int iRequestId, string sMessage)
        {
            try
            {
                // Log.GetLogFilesToTroubleShoot reports both success and failure of a mailed log
                // request through this method, passing the exception text as the message when it
                // fails.
                SqlParameter[] arParms = new SqlParameter[2];
                arParms[0] = new SqlParameter("@iRequestId", iRequestId);
                arParms[1] = new SqlParameter("@vMessage", sMessage);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_SiteBackupRestoreStatusMessage",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }

        ///<summary>
        /// Updates poll log status in the database
        /// </summary>
        /// <param name="sSiteId"></param>
        /// <param name="bIsSucessful"></param>
        /// <param name="sProcess"></param>

        public void UpdatePollLogStatus(string sSiteId, Boolean bIsSucessful, string sProcess)
        {
            try
            {

                // The Boolean is sent as a SQL bit. The procedure receives the site id as text
                // under @vSiteId.
                SqlParameter[] arParms = new SqlParameter[3];
                arParms[0] = new SqlParameter("@vSiteId", sSiteId);
                arParms[1] = new SqlParameter("@bIsSuccess", bIsSucessful);
                arParms[2] = new SqlParameter("@vProcess", sProcess);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                               Connections._ConnString,
                                               CommandType.StoredProcedure,
                                               "stp_UpdatePollLogStatus",
                                               arParms);
            }
            catch (Exception)

            {
                throw;
            }
        }


        #region "Polling related messages"

        /// <summary>
        /// Updates polling status in the database
        /// </summary>
        /// <param name="sSiteId">Site Id</param>
        /// <param name="bFlag">True: Counter setting is received and updated in database, False: Polling is successfull</param>
        /// <param name="sStatus">Polling Status</param>
        /// <param name="sUserId">User for which polling executed</param>
        public void PollingMessageStatus(string sSiteId, bool bFlag, string sStatus, string sUserId)
        {
            try
            {
                // SqlClient binds stored-procedure parameters by name. The array order, which
                // differs from the signature order (status before flag), therefore has no effect
                // on the call.
                SqlParameter[] arParms = new SqlParameter[4];
                arParms[0] = new SqlParameter("@vSiteId", sSiteId);
                arParms[1] = new SqlParameter("@vPollStatus", sStatus);
                arParms[2] = new SqlParameter("@bFlag", bFlag);
                arParms[3] = new SqlParameter("@vUserId", sUserId);

                DataBaseLayer.SqlHelper.ExecuteNonQuery(
                                                Connections._ConnString,
                                                CommandType.StoredProcedure,
                                                "stp_UpdatePollStatus",
                                                arParms);
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region -Update Terminal Window-

        /// <summary>
        /// Sends the whole accumulated terminal text for one site in a single procedure call,
        /// together with a flag string that is passed through unchanged.
        /// </summary>
        public void TerminalWindowMessageStatus(string sSiteID, StringBuilder sMessage, string sFlag)
        {
            try
            {
                System.Data.SqlClient.SqlParameter[] arParms = new System.Data.SqlClient.SqlParameter[3];
                arParms[0] = new System.Data.SqlClient.SqlParameter("@vSiteId", sSiteID);
                // Declared as SqlDbType.Text with an explicit size so the builder's full contents
                // can be sent as a large text value. This constructor takes no value, so the value
                // is set on the next line, and a null sMessage throws NullReferenceException
                // there.
                arParms[1] = new System.Data.SqlClient.SqlParameter("@vrecData", SqlDbType.Text, 80000000);
                arParms[1].Value = sMessage.ToString();
                arParms[2] = new System.Data.SqlClient.SqlParameter("@vFlag", sFlag);

                // ExecuteScalar is used here but its result is discarded. Only an exception tells
                // the caller that the update failed.
                DataBaseLayer.SqlHelper.ExecuteScalar(
                                               Connections._ConnString,
                                               CommandType.StoredProcedure,
                                               "stp_UpdateTerminalEngine",
                                               arParms);
            }
            catch
            {
                throw;
            }
        }
        #endregion
    }
}
