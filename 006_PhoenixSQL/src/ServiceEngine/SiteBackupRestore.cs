/*
 * Carries out site backup and restore requests against a site's FSC device, reached by modem, COM
 * port or TCP/IP, and can also back up the SQL Server database to disk. SiteBackupFromRestoreToFSC
 * repacks a request's parameters and starts a worker thread for backup, restore or log mailing.
 * The backup worker connects through ConnectFSC, reads the device version, sends SYSBACKUP and
 * collects each checksummed record into an XML document that CommonClass saves. The restore worker
 * fetches that XML, checks that the version matches and replays the records. The workers share
 * objClsCommon, which holds the port, site ID and success flags, and objResultData, which every
 * exchange overwrites.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using System.Xml;

namespace ServiceEngine
{
    class SiteBackupRestore
    {
        /// <summary>
        /// Supplies the modem, COM and TCP/IP connectors that ConnectFSC chooses between.
        /// </summary>
        Connections objClsConnections = new Connections();
        /// <summary>
        /// Holds the open port, site ID, user name and success flags that every device exchange in
        /// this class uses; CLSCommon can replace it.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// Reply of the latest WaitFor call. It is replaced on each exchange, so it is only valid
        /// until the next command.
        /// </summary>
        StringBuilder objResultData = new StringBuilder();

        StringBuilder finalMessage = new StringBuilder();

        /// <summary>
        /// Lets a caller inject a CommonClass that already holds an open port, site and user name,
        /// which the parameterless ConnectSiteForSiteBackup relies on.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { this.objClsCommon = value; }
        }

        /// <summary>
        /// objInputParams must be a SqlParameter array with values at positions 6-9, 27, 33 and 34.
        /// These are repacked into a seven-element array whose positions the workers read: 0 site
        /// ID, 1 user, 2 operation code, 3 request ID, 4 poll ID, 5 log date, 6 e-mail log. Errors
        /// are logged and not rethrown, and the calling thread aborts itself in finally once the
        /// worker has started.
        /// </summary>
        public void SiteBackupFromRestoreToFSC(object objInputParams)
        {
            try
            {
                SqlParameter[] objParam = new SqlParameter[7];
                SqlParameter[] objSqlParamInput = (SqlParameter[])objInputParams;

                objParam[0] = new SqlParameter("@vSiteId", SqlDbType.VarChar, 3);
                objParam[0].Value = objSqlParamInput[6].Value.ToString();

                objParam[1] = new SqlParameter("@vUserId", SqlDbType.VarChar, 30);
                objParam[1].Value = objSqlParamInput[7].Value.ToString();

                objParam[2] = new SqlParameter("@cBackupOrRestore", SqlDbType.Char, 1);
                objParam[2].Value = objSqlParamInput[8].Value.ToString();

                objParam[3] = new SqlParameter("@iRequestId", SqlDbType.Int, 1);
                objParam[3].Value = objSqlParamInput[9].Value.ToString();

                objParam[4] = new SqlParameter("@iSBRRPollId", objSqlParamInput[27].Value);

                objParam[5] = new SqlParameter("@vLogDate", objSqlParamInput[33].Value);
                objParam[6] = new SqlParameter("@vEmailLog", objSqlParamInput[34].Value);

                if (objParam[0].Value != DBNull.Value &&
                   objParam[1].Value != DBNull.Value &&
                   objParam[2].Value != DBNull.Value)
                {
                    // "B" starts a backup thread, "R" a restore thread and "L" the thread that
                    // mails the site's log of the given date. Any other code starts nothing.
                    switch (objParam[2].Value.ToString())
                    {
                        case "L":
                            // Each thread receives the same seven-element array; the log thread
                            // runs on a new Log instance.
                            Thread LogMailThread = new Thread(new ParameterizedThreadStart(new Log().GetLogFilesToTroubleShoot));
                            LogMailThread.Start(objParam);
                            break;
                        case "B":
                            Thread InsertionThreadForBackup = new Thread(new ParameterizedThreadStart(ConnectSiteForBackup));
                            InsertionThreadForBackup.Start(objParam);
                            break;
                        case "R":
                            Thread InsertionThreadForRestore = new Thread(new ParameterizedThreadStart(ConnectSiteForRestore));
                            InsertionThreadForRestore.Start(objParam);
                            break;
                        default:
                            break;
                    }
                }
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "SiteBackupFromRestoreToFSC()", ThreadProcess.ServiceEngine);
            }
            finally
            {
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Restore worker. It reads the site's stored backup XML from the output parameter of
        /// stp_GetSiteBackupXml, and when none is stored it goes straight to finally. Otherwise it
        /// connects, compares versions and replays the records.
        /// </summary>
        private void ConnectSiteForRestore(object objParam)
        {
            SerialPort objPort = new SerialPort();
            int iRequestId = 0;
            bool IsDisplayUnitUp = true;

            try
            {
                SqlParameter[] objSqlParamInput = (SqlParameter[])objParam;
                string siteID = objSqlParamInput[0].Value.ToString();
                string sUserName = objSqlParamInput[1].Value.ToString();
                iRequestId = Convert.ToInt32(objSqlParamInput[3].Value);

                SqlParameter[] objSqlParam = new SqlParameter[2];
                objSqlParam[0] = new SqlParameter("@vSiteId", siteID);

                objSqlParam[1] = new SqlParameter("@xBackupFile", SqlDbType.Xml, 1);
                objSqlParam[1].Direction = ParameterDirection.Output;

                DataBaseLayer.SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSiteBackupXml", objSqlParam);

                if (objSqlParam[1].Value != DBNull.Value)
                {
                    objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, "Connecting To the Site");
                    objClsCommon.CommPort = objPort;
                    objClsCommon.SiteID = siteID;

                    // An empty return means the connection failed and ConnectFSC has already
                    // posted the error, so IsDisplayUnitUp is cleared and finally skips the
                    // poll-log update.
                    if (ConnectFSC(siteID, objPort, sUserName, "R", iRequestId, objSqlParam[1].Value.ToString()) != string.Empty)
                    {
                        objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, "Connected...Doing Site Restore process...");
                        objConsoleMessage.PrintSiteRestoreMessage(sUserName + " Connected...Doing Site Restore process...");

                        // The version is read on the open link before anything is sent, because
                        // records are replayed only when it matches the FSCAppVersion stored with
                        // the backup.
                        string sVersion = GetVersion();

                        StringReader sReader = new StringReader(objSqlParam[1].Value.ToString());
                        DataSet objDataSet = new DataSet();
                        objDataSet.ReadXml(sReader);

                        if (objDataSet.Tables.Count > 0)
                        {
                            if (objDataSet.Tables[0].Rows.Count > 0)
                            {
                                if (sVersion.Equals(objDataSet.Tables[0].Rows[0]["FSCAppVersion"].ToString().Trim()))
                                {
                                    // The first record goes out inside the SYSRESTORE command: its
                                    // first column up to the first '/', then '/', then the
                                    // checksum of that command text. For a record 'X/Y' the
                                    // command is 'SYSRESTORE X/' followed by CalculateCheckSum's
                                    // result.
                                    string sCommand = "SYSRESTORE " + objDataSet.Tables[1].Rows[0][0].ToString().Split('/')[0] + "/";

                                    SendCommandToFSC(sCommand + objClsCommon.CalculateCheckSum(sCommand));
                                    // The row just sent is deleted before the loop. Every other
                                    // row's first column is sent as-is and must be answered with a
                                    // record string whose checksum is correct; otherwise the
                                    // exception thrown ends the restore in the catch below.
                                    objDataSet.Tables[1].Rows[0].Delete();

                                    foreach (DataRow Row in objDataSet.Tables[1].Rows)
                                    {
                                        if (!SendCommandToFSC(Row[0].ToString()))
                                        {
                                            throw new Exception("Unknown response received from device");
                                        }
                                    }

                                    // The restore ends with '//', the same marker that
                                    // SendSiteBackupCommand treats as the end of the device's
                                    // data.
                                    objClsCommon.SendCommand("//");
                                    objConsoleMessage.PrintSiteRestoreMessage("//");
                                }
                                else
                                {
                                    throw new Exception("FSC software version is not matching with backup file version");
                                }
                            }
                        }

                        // Set even when the XML has no tables or rows and nothing was sent. A
                        // version mismatch or a bad reply throws before this line and leaves the
                        // flag as it was.
                        objClsCommon.IsSysRestoreSuccess = true;

                        objConsoleMessage.PrintSiteRestoreMessage(sUserName + " Site Restore done successfully...");
                        objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, "Site Restore done successfully...");
                        objClsCommon.ClosePort();

                        objDataSet.Dispose();
                    }
                    else
                    {
                        IsDisplayUnitUp = false;
                    }
                }
            }
            catch (Exception exthread)
            {
                // The error text goes to the log, the console, the request's status and
                // CommonClass's error message, and only then is the port closed.
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "ConnectSiteForRestore()", ThreadProcess.ServiceEngine);
                objConsoleMessage.PrintSiteRestoreMessage(exthread.Message);
                objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, exthread.Message);
                objClsCommon.FormatErrrMessage(exthread.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                // Runs after both success and failure, so the poll log records IsSysRestoreSuccess
                // as it stands, unless the connection itself failed.
                if (IsDisplayUnitUp)
                {
                    objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsSysRestoreSuccess, "RestoreSystem");
                }

                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends one command followed by CRLF and waits through WaitFor with '&gt;' and CRLF.
        /// Returns true only if the reply is a record string and its checksum holds once CRLFs are
        /// removed. A false return is not an error here, but an exception from the port is logged
        /// and rethrown.
        /// </summary>
        private bool SendCommandToFSC(string sCommand)
        {
            bool bRetVal = false;

            try
            {
                objClsCommon.SendCommand(sCommand + "\r\n");
                objConsoleMessage.PrintSiteRestoreMessage(sCommand);

                objResultData = objClsCommon.WaitFor(">", "\r\n");
                objConsoleMessage.PrintSiteRestoreMessage(objResultData.ToString());

                if (objClsCommon.IsRecordString(objResultData.ToString()) &&
                    objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    bRetVal = true;
                }
                else
                {
                    bRetVal = false;
                }
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "SendCommandToFSC()", ThreadProcess.ServiceEngine);
                throw;
            }

            return bRetVal;
        }

        /// <summary>
        /// Backup worker. It connects, runs SendSiteBackupCommand and sets IsSysBackupSuccess.
        /// Failures follow the same logging, status and poll-log path as ConnectSiteForRestore.
        /// </summary>
        private void ConnectSiteForBackup(object objParam)
        {
            SerialPort objPort = new SerialPort();

            int iRequestId = 0;
            bool IsDisplayUnitUp = true;

            try
            {
                SqlParameter[] objSqlParamInput = (SqlParameter[])objParam;
                string siteID = objSqlParamInput[0].Value.ToString();
                string sUserName = objSqlParamInput[1].Value.ToString();
                iRequestId = Convert.ToInt32(objSqlParamInput[3].Value);

                objDatabaseMessage.SiteBackupMessageStatus(iRequestId, "Connecting To the Site");
                objClsCommon.CommPort = objPort;
                objClsCommon.SiteID = siteID;

                // A backup passes no XML to ConnectFSC; an empty return marks the connection as
                // failed.
                if (ConnectFSC(siteID, objPort, sUserName, "B", iRequestId, string.Empty) != string.Empty)
                {
                    objDatabaseMessage.SiteBackupMessageStatus(iRequestId, "Connected...Doing Site Backup process...");

                    SendSiteBackupCommand(sUserName);
                    // Set only after SendSiteBackupCommand returns, which happens only once the
                    // XML has been saved.
                    objClsCommon.IsSysBackupSuccess = true;

                    objDatabaseMessage.SiteBackupMessageStatus(iRequestId, "Site Backup done successfully...");
                    objClsCommon.ClosePort();
                }
                else
                {
                    IsDisplayUnitUp = false;
                }
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "ConnectSiteForBackup()", ThreadProcess.ServiceEngine);
                objConsoleMessage.PrintSiteBackupMessage(exthread.Message);
                objDatabaseMessage.SiteBackupMessageStatus(iRequestId, exthread.Message);
                objClsCommon.FormatErrrMessage(exthread.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                if (IsDisplayUnitUp)
                {
                    objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsSysBackupSuccess, "BackupSystem");
                }

                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Builds a SiteBackup document holding one FSCAppVersion element and one Record element
        /// per device record, in the order received. Each stored record is acknowledged with a lone
        /// CR. The document goes to SaveBackupXMLFile only after the loop ends, so a checksum
        /// failure throws before anything is saved.
        /// </summary>
        private void SendSiteBackupCommand(string sUserName)
        {
            StringWriter stWriter = new StringWriter();
            XmlTextWriter xWriterObj = new XmlTextWriter(stWriter);

            try
            {
                xWriterObj.WriteStartDocument();
                xWriterObj.WriteStartElement("SiteBackup");

                string sVersion = GetVersion();
                xWriterObj.WriteElementString("FSCAppVersion", sVersion);

                objClsCommon.SendCommand("SYSBACKUP\r\n");
                Thread.Sleep(2000);
                objConsoleMessage.PrintSiteBackupMessage("SYSBACKUP");

                objResultData = objClsCommon.WaitFor("\r\n");
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                // Only the second CRLF-separated line of the first reply is kept: 'A\r\nB\r\n'
                // becomes 'A|B|', so temp[1] is 'B'. A reply with no CRLF leaves temp with one
                // element, and reading temp[1] throws.
                string[] temp = objResultData.ToString().Replace("\r\n", "|").Split('|');

                string sTemp = temp[1];

                if (!objClsCommon.IsCheckSumCorrect(sTemp))
                {
                    throw new Exception("Checksum is incorrect");
                }

                xWriterObj.WriteElementString("Record", sTemp);

                objClsCommon.SendCommand("\r");

                bool blnLoop = true;
                while (blnLoop)
                {
                    objResultData = objClsCommon.WaitFor("\r\n", ">");
                    objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                    sTemp = objResultData.ToString().Replace("\r\n", string.Empty);

                    // Replies longer than two characters have their checksum checked unless they
                    // end with the '>' prompt; a reply of two characters or fewer is neither
                    // checked nor stored.
                    if (sTemp.Length > 2 && !objResultData.ToString().EndsWith(">"))
                    {
                        if (!objClsCommon.IsCheckSumCorrect(sTemp))
                        {
                            throw new Exception("Checksum is incorrect");
                        }
                    }

                    // The loop ends at a reply that contains '//' or ends with '>'. A '//' reply
                    // is checked above but not written to the document.
                    if (objResultData.ToString().Contains("//") || objResultData.ToString().EndsWith(">"))
                    {
                        break;
                    }

                    // Only complete lines are stored and acknowledged. A reply that ends without
                    // CRLF and has no stop marker sends nothing, and the loop waits for the next
                    // reply.
                    if (objResultData.ToString().EndsWith("\r\n"))
                    {
                        if (sTemp.Length > 2)
                        {
                            xWriterObj.WriteElementString("Record", sTemp);
                            objClsCommon.SendCommand("\r");
                        }
                    }
                }

                xWriterObj.WriteEndElement();
                xWriterObj.WriteEndDocument();

                // The backup is saved under objClsCommon.SiteID, so CommPort and SiteID must be
                // set on objClsCommon before this method runs.
                StringBuilder sRetValue = new StringBuilder(stWriter.ToString());
                objClsCommon.SaveBackupXMLFile(objClsCommon.SiteID, sRetValue, sUserName);

                objConsoleMessage.PrintSiteBackupMessage(sUserName + " Site Backup done successfully...");
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "SendSiteBackupCommand()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Breaks off a device session: it sends CommonClass.sCmdCtrlC, waits for the '&gt;'
        /// prompt, then sends the bye command. Exceptions are logged and rethrown.
        /// </summary>
        private void BreakProcessForSiteBackup()
        {
            try
            {
                objClsCommon.SendCommand(CommonClass.sCmdCtrlC);
                objConsoleMessage.PrintSiteBackupMessage(CommonClass.sCmdCtrlC);

                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                objResultData = objClsCommon.SendByeCommand();
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "BreakProcessForSiteBackup()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Sends SHOW VERSION and waits for '&gt;'. The echoed command, the CRLFs and an 'R&gt;' or
        /// 'L&gt;' prompt are stripped and the rest is trimmed, so 'SHOW VERSION\r\nX\r\nR&gt;'
        /// yields 'X'. A backup stores this text, and a restore compares it exactly with the stored
        /// value.
        /// </summary>
        private string GetVersion()
        {

            try
            {
                objClsCommon.SendCommand("SHOW VERSION\r\n");
                objResultData = objClsCommon.WaitFor(">");

                string sVersion = objResultData.ToString().Replace("SHOW VERSION", "").Replace("\r\n", "").Replace("R>", "").Replace("L>", "").Trim();
                return sVersion;
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "GetVersion()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        private int GetRetries(int iPollId)
        {
            try
            {
                SqlParameter[] objSqlParam = new SqlParameter[2];
                objSqlParam[0] = new SqlParameter("@iPollId", iPollId);

                objSqlParam[1] = new SqlParameter("@iRetires", SqlDbType.Int, 2);
                objSqlParam[1].Direction = ParameterDirection.Output;

                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_GetRetriesFromEventMaster", objSqlParam);

                return Convert.ToInt32(objSqlParam[1].Value);
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "GetRetries()", ThreadProcess.ServiceEngine);
                throw;
            }
        }

        /// <summary>
        /// Chooses the link from the site's DefaultConn value, upper-cased and trimmed: MODEM, COM
        /// or TCPIP. Returns the connection's message. When anything throws, such as a missing site
        /// row, an unknown type or a failed TCPIP job, the error becomes the request's message and
        /// an empty string is returned. Only the TCPIP restore path receives the XML.
        /// </summary>
        private String ConnectFSC(string siteID, SerialPort objport, string sUserName, string sType, int iRequestId, string sXmlString)
        {
            try
            {
                DataSet objSiteConnData = new DataSet();
                SqlParameter objParam = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                objParam.Value = siteID;

                objSiteConnData = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo", objParam);

                string sMessage = string.Empty;
                string sPhoneMessage = string.Empty;

                // sPhoneMessage tells the modem and COM connectors which job this is; a type other
                // than B or R leaves it empty.
                if (sType == "B")
                {
                    sPhoneMessage = "SiteBackUP";
                }
                else if (sType == "R")
                {
                    sPhoneMessage = "SiteRestore";
                }

                switch (objSiteConnData.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM":
                        sMessage = objClsConnections.ConnectToSiteFscPhone(objport, objSiteConnData.Tables[0].Rows[0], siteID, sUserName, sPhoneMessage);
                        break;
                    case "COM":
                        sMessage = objClsConnections.connectToFSCCOM(objport, objSiteConnData.Tables[0].Rows[0], siteID, sUserName, sPhoneMessage);
                        break;
                    // For TCPIP the connector receives the request ID, and for a restore the XML
                    // as well. Any other sType leaves sMessage empty, which callers read as a
                    // failed connection.
                    case "TCPIP":
                        if (sType == "B")
                        {
                            sMessage = objClsConnections.ConnectToFSCTCPForSiteBackup(objSiteConnData.Tables[0].Rows[0], siteID, iRequestId, sUserName);
                        }
                        else if (sType == "R")
                        {
                            sMessage = objClsConnections.ConnectToFSCTCPForSiteRestore(objSiteConnData.Tables[0].Rows[0], siteID, iRequestId, sUserName, sXmlString);
                        }
                        break;
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }

                return sMessage;
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "ConnectFSC()", ThreadProcess.ServiceEngine);
                if (sType == "B")
                {
                    objDatabaseMessage.SiteBackupMessageStatus(iRequestId, exthread.Message);
                }
                else if (sType == "R")
                {
                    objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, exthread.Message);
                }
                return string.Empty;
            }
        }



        /// <summary>
        /// Runs a backup over a port that is already connected. It sets the port and site on
        /// objClsCommon, then sends SYSBACKUP and saves the records. Errors are logged and not
        /// rethrown.
        /// </summary>
        public void ConnectSiteForSiteBackup(SerialPort objSerialPort, string sSiteId, string sUserName)
        {
            try
            {
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;
                SendSiteBackupCommand(sUserName);
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "ConnectSiteForSiteBackup()", ThreadProcess.ServiceEngine);
            }
        }

        /// <summary>
        /// Works like the overload above but uses the port, site and UserName already on
        /// objClsCommon, such as one set through CLSCommon.
        /// </summary>
        public void ConnectSiteForSiteBackup()
        {
            try
            {
                SendSiteBackupCommand(objClsCommon.UserName);
            }
            catch (Exception exthread)
            {
                ExceptionLogging.SaveExceptionToLogXML(exthread, "SiteBackupRestore", "ConnectSiteForSiteBackup()", ThreadProcess.ServiceEngine);
            }
        }

        /// <summary>
        /// Writes a full SQL Server backup to PhoenixSQLLite.bak inside a folder under the
        /// DBBackUpPath setting, named by year, two-digit month and two-digit day, so every run on
        /// one day targets the same file. Any exception, such as a missing setting or a failed
        /// BACKUP, ends the method with nothing logged.
        /// </summary>
        public void TakeDatabaseBackup(object objInputParam)
        {
            try
            {
                string strPath = string.Concat(ConfigurationManager.AppSettings["DBBackUpPath"].ToString(), "\\", DateTime.Now.Year, DateTime.Now.ToString("MM"), DateTime.Now.ToString("dd"));
                if (!Directory.Exists(strPath))
                {
                    Directory.CreateDirectory(strPath);
                }

                strPath = string.Concat(strPath, "\\PhoenixSQLLite.bak");

                string strConnString = Connections._ConnString;
                string[] strSetting = strConnString.Split(';');

                string strServerName = strSetting[0].Substring(strSetting[0].IndexOf("=") + 1, (strSetting[0].Length - (strSetting[0].IndexOf("=") + 1)));
                // The database name is the text after '=' in the second ';'-separated segment of
                // the connection string, so the string must list that setting second.
                string strDatabase = strSetting[1].Substring(strSetting[1].IndexOf("=") + 1, (strSetting[1].Length - (strSetting[1].IndexOf("=") + 1)));
                string strUsername = strSetting[2].Substring(strSetting[2].IndexOf("=") + 1, (strSetting[2].Length - (strSetting[2].IndexOf("=") + 1)));
                string strPassword = strSetting[3].Substring(strSetting[3].IndexOf("=") + 1, (strSetting[3].Length - (strSetting[3].IndexOf("=") + 1)));

                using (SqlConnection objConn = new SqlConnection(Connections._ConnString))
                {
                    // The database name and path are bound as parameters, which BACKUP DATABASE
                    // accepts in place of literals.
                    string sqlBackupCmd = "BACKUP DATABASE @DatabaseName TO DISK=@BackupPath";
                    using (SqlCommand objCmd = new SqlCommand(sqlBackupCmd, objConn))
                    {
                        objCmd.Parameters.AddWithValue("@DatabaseName", strDatabase);
                        objCmd.Parameters.AddWithValue("@BackupPath", strPath);
                        objConn.Open();
                        objCmd.ExecuteNonQuery();
                        objConn.Close();
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
