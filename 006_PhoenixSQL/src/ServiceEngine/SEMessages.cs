/*
 * Writes request and polling status messages to SQL Server through stored procedures, and prints
 * timestamped lines to the console. Each DatabaseMessage method builds a SqlParameter array,
 * passes it with the shared Connections._ConnString to DataBaseLayer.SqlHelper, and on any
 * exception logs it through ExceptionLogging.SaveExceptionToLogXML and rethrows it. The methods
 * hold no state of their own, so they can be called in any order.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;

namespace ServiceEngine
{
    /// <summary>
    /// Has no fields; every method stands alone and reaches the database only through SqlHelper and
    /// the static connection string.
    /// </summary>
    public class DatabaseMessage
    {

        public void CardUpdateMessageStatus(int iCardUpdateID, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iCardUpdateSiteId", iCardUpdateID);
                // If sMessage is null, the parameter's Value stays null and SqlClient does not
                // send it, so the procedure falls back to its default or fails; DBNull.Value would
                // be needed to store SQL NULL.
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                // ExecuteNonQuery discards any rows the procedure returns; a failure such as a
                // missing procedure or wrong parameter name lands in the catch below.
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_CardUpdateMessageStatus", oParam);
            }
            catch (Exception e)
            {
                // The method tag and name passed here identify the failing call in the XML log.
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "CardUpdateMessageStatus()", 8);
                // A bare throw rethrows with the original stack trace, so callers still see the
                // failure; without it the error would be logged and swallowed.
                throw;
            }
        }

        public void CardBackupRestoreMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iRequestId", iRequestId);
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                // Backup and restore requests for cards share this one procedure, so the message
                // text is what tells them apart.
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_CardBackupRestoreStatusMessage", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "CardBackupRestoreMessageStatus()", 8);
                throw;
            }
        }

        public void CardResendMessageStatus(int iResendRequestId, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iRequestId", iResendRequestId);
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_ResendCardMessageStatus", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "CardResendMessageStatus()", 8);
                throw;
            }
        }

        public void SiteBackupMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iRequestId", iRequestId);
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                // This procedure and parameter set are the same in SiteRestoreMessageStatus and
                // SiteLogMailRequestedStatus, so stored rows carry no sign of which method wrote
                // them.
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteBackupRestoreStatusMessage", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "SiteBackupMessageStatus()", 8);
                throw;
            }
        }

        public void SiteRestoreMessageStatus(int iRequestId, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iRequestId", iRequestId);
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteBackupRestoreStatusMessage", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "SiteRestoreMessageStatus()", 8);
                throw;
            }
        }


        public void SiteLogMailRequestedStatus(int iRequestId, string sMessage)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[2];
                oParam[0] = new SqlParameter("@iRequestId", iRequestId);
                oParam[1] = new SqlParameter("@vMessage", sMessage);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SiteBackupRestoreStatusMessage", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "SiteLogMailRequestedStatus()", 8);
                throw;
            }
        }


        public void UpdatePollLogStatus(string sSiteId, Boolean bIsSucessful, string sProcess)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[3];
                oParam[0] = new SqlParameter("@vSiteId", sSiteId);
                // The bool is inferred as SqlDbType.Bit, so true and false arrive as 1 and 0.
                oParam[1] = new SqlParameter("@bIsSuccess", bIsSucessful);
                oParam[2] = new SqlParameter("@vProcess", sProcess);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdatePollLogStatus", oParam);

            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "UpdatePollLogStatus()", 8);
                throw;
            }
        }
        public void PollingMessageStatus(string sSiteId, bool bFlag, string sStatus, string sUserId)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[4];
                oParam[0] = new SqlParameter("@vSiteId", sSiteId);
                // The array order differs from the argument order; this does not matter because
                // stored procedure parameters bind by name.
                oParam[1] = new SqlParameter("@vPollStatus", sStatus);
                oParam[2] = new SqlParameter("@bFlag", bFlag);
                oParam[3] = new SqlParameter("@vUserId", sUserId);
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdatePollStatus", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "PollingMessageStatus()", 8);
                throw;
            }
        }

        public void TerminalWindowMessageStatus(string sSiteID, StringBuilder sMessage, string sFlag)
        {
            try
            {
                SqlParameter[] oParam = new SqlParameter[3];
                oParam[0] = new SqlParameter("@vSiteId", sSiteID);
                // Declared as Text with an explicit Size so that long terminal output is not cut
                // to a size inferred from the value.
                oParam[1] = new SqlParameter("@vrecData", SqlDbType.Text);
                oParam[1].Size = 80000000;
                // A null StringBuilder throws NullReferenceException here; it is logged and
                // rethrown like any database error.
                oParam[1].Value = sMessage.ToString();
                oParam[2] = new SqlParameter("@vFlag", sFlag);
                // ExecuteScalar returns the first column of the first row, but the result is
                // ignored, so the call acts like a non-query.
                DataBaseLayer.SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateTerminalEngine", oParam);
            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "TerminalWindowMessageStatus()", 8);
                throw;
            }
        }
    }


    public class ConsoleMessage
    {
        public void PrintConnectionMessage(string sMessage)
        {
        }

        public void PrintPollingMessage(string sMessage)
        {
        }

        public void PrintCardUpdateMessage(string sMessage)
        {
        }
        public void PrintCardBackupMessage(string sMessage)
        {
            try
            {
                Console.ForegroundColor = ConsoleColor.Gray;
                // The timestamp is local time in the current culture's default format, with a
                // blank line before and after. The foreground colour is set to Gray and not reset,
                // so later console output keeps that colour.
                Console.WriteLine("\r\n" + DateTime.Now.ToString() + " : " + sMessage + "\r\n");
            }
            catch (Exception e)
            {
                // Console write failures, for example on a redirected or closed output stream, are
                // logged under the same tag as the database errors and rethrown.
                ExceptionLogging.SaveExceptionToLogXML(e, "SEMessages", "PrintCardBackupMessage()", 8);
                throw;
            }
        }

        public void PrintCardRestoreMessage(string sMessage)
        {
        }
        public void PrintCardResendMessage(string sMessage)
        {
        }

        public void PrintSiteBackupMessage(string sMessage)
        {
        }
        public void PrintSiteRestoreMessage(string sMessage)
        {
        }
        public void PrintATGPollMessage(string sMessage)
        {
        }
        public void PrintTerminalWindowMessage(StringBuilder sMessage)
        {
        }
    }
}
