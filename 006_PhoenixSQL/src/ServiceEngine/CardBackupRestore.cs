/*
 * Runs a card backup or card restore against a site's FSC device on a worker thread, chosen by a
 * mode character in a SQL parameter array. CardBackupFromRestoreToFSC copies the site, user, mode
 * and request ID into a new array and starts the backup or restore worker. Each worker records the
 * site's operation in Server.dictFscSiteDetails, posts progress to the request's status row, and
 * connects through ConnectFSC, which picks a modem, COM or TCP/IP link from the site's stored
 * settings. The device dialogue then runs on objClsCommon, which holds the port, site ID and
 * success flags that these methods share. Backup turns checksummed device records into an XML
 * document and saves it. Restore reads the saved XML from the database and sends it back line by
 * line after confirming the device's card file is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.IO;
using System.Xml;
using System.Threading;
using System.Windows.Forms;
using System.ServiceProcess;
using DataBaseLayer;
using System.IO.Ports;
using System.Net.Sockets;
namespace ServiceEngine
{
    class CardBackupRestore
    {
        /// <summary>
        /// Used only by ConnectFSC to open the site link that matches the stored connection type.
        /// </summary>
        Connections objClsConnections = new Connections();
        /// <summary>
        /// Device session shared by the methods below: port, site ID, user name, menu state and the
        /// backup/restore success flags all live here, so one instance carries one site session at
        /// a time.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// Holds the latest device reply. Several methods reassign it, so after any call it
        /// contains whatever the last WaitFor returned.
        /// </summary>
        StringBuilder objResultData = new StringBuilder();
        StringBuilder finalMessage = new StringBuilder();
        /// <summary>
        /// Setter only: replaces the session object, so later calls such as the parameterless
        /// ConnectSiteForCardBackup use that session's port, site and user.
        /// </summary>
        public CommonClass CLSCommon
        {
            set
            {
                objClsCommon = value;
            }
        }

        /// <summary>
        /// Card Backup
        /// </summary>
        /// <param name="objInputParams"></param>
        public void CardBackupFromRestoreToFSC(object objInputParams)
        {
            // Meant to run on its own thread. The argument must be a SqlParameter[] with at least
            // 26 entries, because indexes 10, 11, 12, 13 and 25 are read. Each value is converted
            // to a string, so a null Value throws here and is only logged.
            try
            {
                SqlParameter[] arrInputParams = new SqlParameter[5];
                SqlParameter[] arrOutputParams = (SqlParameter[])objInputParams;
                arrInputParams[0] = new SqlParameter("@vSiteId", System.Data.SqlDbType.VarChar, 3);
                arrInputParams[0].Value = arrOutputParams[10].Value.ToString();
                arrInputParams[1] = new SqlParameter("@vUserId", System.Data.SqlDbType.VarChar, 30);
                arrInputParams[1].Value = arrOutputParams[11].Value.ToString();
                arrInputParams[2] = new SqlParameter("@cBackupOrRestore", System.Data.SqlDbType.Char, 1);
                arrInputParams[2].Value = arrOutputParams[12].Value.ToString();
                arrInputParams[3] = new SqlParameter("@iRequestId", System.Data.SqlDbType.Int, 1);
                arrInputParams[3].Value = arrOutputParams[13].Value.ToString();
                arrInputParams[4] = new SqlParameter("iCBRRPollId", System.Data.SqlDbType.Int, 2);
                arrInputParams[4].Value = arrOutputParams[25].Value.ToString();

                if (arrInputParams[0].Value != System.DBNull.Value && arrInputParams[1].Value != System.DBNull.Value && arrInputParams[2].Value != System.DBNull.Value)
                {
                    // Both threads are created, but the mode character starts at most one of them.
                    // Any value other than "B" or "R" starts neither, and the method just ends.
                    Thread th = new Thread(new ParameterizedThreadStart(ConnectSiteForCardBackup));
                    Thread th1 = new Thread(new ParameterizedThreadStart(ConnectSiteForCardRestore));
                    switch (arrInputParams[2].Value.ToString())
                    {
                        case "B":
                            // The worker receives the new five-element array: [0] site, [1] user,
                            // [2] mode, [3] request ID.
                            th.Start(arrInputParams);
                            break;
                        case "R":
                            th1.Start(arrInputParams);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged only; no status row is updated because no request ID
                // has been read yet.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "CardBackupFromRestoreToFSC()", 8);
            }
            finally
            {
                // Aborting the current thread ends it after logging, so no code placed after a
                // call to this method on that thread will run.
                Thread.CurrentThread.Abort();
            }

        }

        /// <summary>
        /// Card Backup
        /// </summary>
        /// <param name="objParam"></param>
        private void ConnectSiteForCardBackup(Object objParam)
        {
            // Worker for mode "B". A new SerialPort is created for each run and handed both to the
            // shared session and to ConnectFSC.
            SerialPort objSerialPort = new SerialPort();
            int requestId = 0;
            // Stays true unless ConnectFSC returns an empty status. The poll log is therefore
            // written after success and after exceptions, but not when no connection was reported.
            bool isShowLog = true;
            try
            {
                SqlParameter[] arrParam = (SqlParameter[])objParam;
                // The request ID is read first so the catch block can tag its status message with
                // it. If conversion fails, the message goes to request 0.
                requestId = Convert.ToInt32(arrParam[3].Value);

                string siteID = arrParam[0].Value.ToString();
                string userName = arrParam[1].Value.ToString();

                // Points the shared session at this run's port and site before connecting.
                // SendCommand, WaitFor and ClosePort all work through this session.
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = siteID;

                // Adds or overwrites the site's entry, so the map holds the latest operation for
                // each site. Nothing here removes the entry afterwards.
                if (!(Server.dictFscSiteDetails.ContainsKey(siteID)))
                {
                    Server.dictFscSiteDetails.Add(siteID, "CardBackup");
                }
                else if (Server.dictFscSiteDetails.ContainsKey(siteID))
                {
                    Server.dictFscSiteDetails[siteID] = "CardBackup";
                }
                objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Connecting To the Site");

                    // An empty status string means no connection was reported. In that case the
                    // dialogue, the bye command and the port close are all skipped.
                    string siteconnMessage = ConnectFSC(siteID, objSerialPort, userName, "B", requestId, string.Empty);
                    if (siteconnMessage != string.Empty)
                    {
                        objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Connected...Doing Card Backup process...");
                        // Throws on a bad checksum or a read failure. Control then jumps to the
                        // catch block, so the success flag is not set and the bye command is not
                        // sent.
                        SendCardBackupCommand(userName);
                        objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Card Backup done successfully...");
                        // Read in the finally block to report the backup result to the poll log.
                        objClsCommon.IsCardBackupSuccess = true;
                        if (objClsCommon.MenuEnabled)
                        {
                            objClsCommon.COMFSCMenuEnable();
                        }
                        // Ends the device session, and the reply is echoed to the console before
                        // the port is closed.
                        objResultData = objClsCommon.SendByeCommand();
                        objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                        objClsCommon.ClosePort();

                    }
                    else
                    {
                        isShowLog = false;
                    }
            }
            catch (Exception ex)
            {
                // Every failure is reported four ways: the exception log, the console, the
                // request's status row and the session's error message. Then the port is closed.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "ConnectSiteForCardBackup()", 8);
                objConsoleMessage.PrintCardBackupMessage(ex.Message);
                objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, ex.Message);
                objClsCommon.FormatErrrMessage(ex.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                if (isShowLog)
                {
                    objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardBackupSuccess, "BackupCard");
                }
            
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                // Ends the worker thread once the poll log and the stop marker are written.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Card Backup
        /// </summary>
        /// <param name="sUserName"></param>
        private void SendCardBackupCommand(string sUserName)
        {
            // The XML is built in memory as a CardBackup element holding one Record element per
            // accepted device line. It is saved only if the whole exchange finishes.
            StringWriter objStringWriter = new StringWriter();
                XmlTextWriter objXmlTextWriter = new XmlTextWriter(objStringWriter);

            try
            {
                #region Send BACKUP command
                objClsCommon.SendCommand("BACKUP\r\n");
                objConsoleMessage.PrintCardBackupMessage("BACKUP");
                objXmlTextWriter.WriteStartDocument();
                    objXmlTextWriter.WriteStartElement("CardBackup");

                    // The buffer is cleared so text left from an earlier reply cannot satisfy
                    // IsRecordString.
                    objResultData.Remove(0, objResultData.Length);
                    // Line chunks are appended until the accumulated text is accepted as a record.
                    // The only limit on this loop is whatever WaitFor does when the read times
                    // out.
                    while (objClsCommon.IsRecordString(objResultData.ToString()) == false)
                    {
                        objResultData.Append(objClsCommon.WaitFor("\r\n"));
                    }
                    objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                    // The record is the second CRLF-separated piece. For example, a buffer of
                    // "X\r\nY\r\n" becomes "X|Y|", and index 1 gives "Y". A buffer with no CRLF
                    // makes index 1 throw.
                    string sData = objResultData.ToString().Replace("\r\n", "|").Split('|')[1];

                    if (objClsCommon.IsCheckSumCorrect(sData) == false)
                    {
                        #region Check the CheckSum of entire record
                        throw new Exception("Checksum is incorrect");
                        #endregion
                    }

                    objXmlTextWriter.WriteElementString("Record", sData);

                    // Sending a bare carriage return after each stored record asks the device for
                    // the next one, so storing and acknowledging alternate.
                    objClsCommon.SendCommand("\r");
                    while (true)
                    {
                        // Returns at whichever terminator comes first: CRLF ends one record line,
                        // and ">" means the device is back at its prompt.
                        objResultData = objClsCommon.WaitFor("\r\n", ">");
                        objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                        sData = objResultData.ToString().Replace("\r\n", string.Empty);
                        // The checksum is checked only on lines longer than two characters that do
                        // not end at the prompt. Shorter lines skip the check.
                        if (sData.Length > 2 && objResultData.ToString().EndsWith(">") == false && objClsCommon.IsCheckSumCorrect(sData) == false)
                        {
                            #region Check the CheckSum of entire record
                            throw new Exception("Checksum is incorrect");
                            #endregion
                        }
                        // A line of two characters or fewer is neither stored nor acknowledged.
                        // For example, a reply of "\r\n" gives an empty sData, so the loop simply
                        // reads again.
                        if (objResultData.ToString().EndsWith("\r\n") && sData.Length > 2)
                        {
                            objXmlTextWriter.WriteElementString("Record", sData);

                            objClsCommon.SendCommand("\r");
                        }
                        else if (objResultData.ToString().EndsWith(">"))
                            break;
                    }
                    // Closing the element and the document before reading the StringWriter makes
                    // the saved text a complete XML document.
                    objXmlTextWriter.WriteEndElement();
                    objXmlTextWriter.WriteEndDocument();
                    StringBuilder result = new StringBuilder();
                    result.Append(objStringWriter.ToString());
                    // Saved under the session's site ID and the user name passed in.
                    objClsCommon.SaveCardBackupXMLFile(objClsCommon.SiteID, result, sUserName);

                    objConsoleMessage.PrintCardBackupMessage("Card Backup done successfully...");

                #endregion
            }

            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "SendCardBackupCommand()", 8);
                // Rethrown so the calling worker treats the backup as failed.
                throw;
            }
            finally
            {
                // Runs whether or not the backup finished. An unfinished document is dropped with
                // the writers.
                objXmlTextWriter.Close();
                objStringWriter.Close();
                objStringWriter.Dispose();
            }
        }

        private void BreakProcessForCardBackup()
        {
            try
            {
                #region Send CTRL C to FSC

                objClsCommon.SendCommand(CommonClass.sCmdCtrlC); objConsoleMessage.PrintCardBackupMessage(CommonClass.sCmdCtrlC);
                objResultData = objClsCommon.WaitFor(">"); objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                objResultData = objClsCommon.SendByeCommand(); objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                throw new Exception("Unknown response received from device");

                #endregion Send CTRL C to FSC
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "BreakProcessForCardBackup()", 8);
                throw;
            }
        }

        /// <summary>
        /// Card Backup
        /// </summary>
        /// <param name="objSerialPort"></param>
        /// <param name="sSiteId"></param>
        /// <param name="sUserName"></param>
        public void ConnectSiteForCardBackup(SerialPort objSerialPort, string sSiteId, string sUserName)
        {
            // Runs only the backup dialogue over a port that the caller has already connected.
            // This overload does not connect, send bye or close the port. Errors are logged,
            // printed and rethrown.
            try
            {
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;

                SendCardBackupCommand(sUserName);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "ConnectSiteForCardBackup()", 8);
                objConsoleMessage.PrintCardBackupMessage(ex.Message);
                throw;
            }
        }

        /// <summary>
        /// Card Backup
        /// </summary>
        public void ConnectSiteForCardBackup()
        {
            try
            {
                // Depends on the session already holding the port, site ID and user name, for
                // example one set through CLSCommon.
                SendCardBackupCommand(objClsCommon.UserName);
            }
            catch (Exception ex)
            {
                objConsoleMessage.PrintCardBackupMessage(ex.Message);
                // Errors are logged and printed but not rethrown, so the caller gets no signal
                // that the backup failed.
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "ConnectSiteForCardBackup()", 8);
            }
        }

        /// <summary>
        /// Card Restore
        /// </summary>
        /// <param name="objParam"></param>
        private void ConnectSiteForCardRestore(Object objParam)
        {

            // Worker for mode "R". It works like the backup worker, but it first fetches the
            // site's saved backup and refuses to restore unless the device reports empty card
            // counts.
            SerialPort objSerialPort = new SerialPort();
            int requestId = 0;
            bool isShowLog = true;
            try
            {
                SqlParameter[] arrParam = (SqlParameter[])objParam;

                string siteID = arrParam[0].Value.ToString();
                string userName = arrParam[1].Value.ToString();
                requestId = Convert.ToInt32(arrParam[3].Value);

                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = siteID;

                SqlParameter[] arrParams = new SqlParameter[2];
                arrParams[0] = new SqlParameter("@vSiteId", siteID);
                // Output parameter that receives the stored backup XML for the site.
                arrParams[1] = new SqlParameter("@xBackupFile", System.Data.SqlDbType.Xml, 1);
                arrParams[1].Direction = ParameterDirection.Output;

                if (!(Server.dictFscSiteDetails.ContainsKey(siteID)))
                {
                    Server.dictFscSiteDetails.Add(siteID, "CardRestore");
                }
                else if (Server.dictFscSiteDetails.ContainsKey(siteID))
                {
                    Server.dictFscSiteDetails[siteID] = "CardRestore";
                }

                // The scalar result is ignored. The backup is read only from the output parameter.
                SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_GetCardBackupXml", arrParams);
                // When no backup is stored, nothing is sent to the site and no status message is
                // posted. isShowLog is still true, so the poll log is updated anyway.
                if (arrParams[1].Value != System.DBNull.Value)
                {
                    objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Connecting To the Site");
                    string siteconnMessage = ConnectFSC(siteID, objSerialPort, userName, "R", requestId, arrParams[1].Value.ToString());
                    if (siteconnMessage != string.Empty)
                    {
                        objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Connected...Doing Card Restore process...");
                        objClsCommon.SendCommand("SHOW CARD SUMMARY\r\n");
                        objConsoleMessage.PrintCardRestoreMessage("SHOW CARD SUMMARY");
                        string checkRestoreMessage = string.Empty;
                        int count = 0;
                        // The whole card summary up to the prompt is kept, both for the line
                        // counts and for the storage-not-defined text check.
                        objResultData = objClsCommon.WaitFor(">");
                        objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                        checkRestoreMessage = objResultData.ToString();

                        string[] messages = checkRestoreMessage.Replace("\r\n", "|").Split('|');

                        foreach (string checkmessage in messages)
                        {
                            // Lines are compared exactly, ignoring case, against the three
                            // zero-count texts. A line with extra spaces or other text does not
                            // count.
                            if (checkmessage.ToUpper().Equals("0 SINGLE CARDS") || checkmessage.ToUpper().Equals("0 DRIVER CARDS") || checkmessage.ToUpper().Equals("0 VEHICLE CARDS"))
                            {
                                count++;
                            }
                        }
                        // Three matches means every card type is empty, and only then is the
                        // restore sent. For example, lines reading 0 single, 0 driver and 5
                        // vehicle cards give a count of 2. That case ends in "not empty", unless
                        // the storage-not-defined text appears.
                        if (count == 3)
                        {

                            StringReader objStringReader = new StringReader(arrParams[1].Value.ToString());
                            DataSet objDataResult = new DataSet();

                            // The saved XML is loaded into a DataSet. The first column of each row
                            // in the first table is treated as one record line.
                            objDataResult.ReadXml(objStringReader);
                            if (objDataResult.Tables.Count > 0 && objDataResult.Tables[0].Rows.Count > 0)
                            {
                                String checksum = "";

                                // The first row is split on '/'. For example, "A1/B2/Z" gives cSN
                                // "A1" and cLegacyID "B2", and the command becomes "RESTORE
                                // A1/B2/" followed by CalculateCheckSum of that text. A row
                                // without '/' makes index 1 throw.
                                String cSN = objDataResult.Tables[0].Rows[0][0].ToString().Split('/')[0];
                                String cLegacyID = objDataResult.Tables[0].Rows[0][0].ToString().Split('/')[1];

                                checksum = "RESTORE " + cSN + "/" + cLegacyID + "/";
                                SendCommandToFSC(checksum + objClsCommon.CalculateCheckSum(checksum));
                                objDataResult.Tables[0].Rows[0].Delete();

                                foreach (DataRow dr in objDataResult.Tables[0].Rows)
                                {
                                    // Each saved line is sent as it was stored, with its own
                                    // checksum. The first reply that is not a valid record string
                                    // with a correct checksum ends the restore with an exception.
                                    if (!SendCommandToFSC(dr[0].ToString()))
                                    {
                                        throw new Exception("Unknown response received from device");
                                    }
                                }
                                SendCommandToFSC("//");
                                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                                // The device is sorted after the terminating line, using a longer
                                // read timeout.
                                SendSortCommandForRestore();
                            }
                            // This branch is also reached when the saved XML yields no rows. In
                            // that case nothing is sent to the device, yet the run is still
                            // reported as successful.
                            objConsoleMessage.PrintCardRestoreMessage(userName + " Card Restore done successfully...");
                            objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Card Restore done successfully...");
                            objClsCommon.IsCardRestoreSuccess = true;
                        }
                        else if (checkRestoreMessage.Contains("CARD/ACCOUNT STORAGE NOT YET DEFINED"))
                        {
                            objConsoleMessage.PrintCardRestoreMessage("Card/Account storage not yet defined");
                            objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "Card/Account storage not yet defined");
                        }
                        else
                        {
                            objConsoleMessage.PrintCardRestoreMessage("FSC Card file is not empty!");
                            objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, "FSC Card file is not empty!");
                        }

                        // Runs after all three summary outcomes, so every connected session sends
                        // bye and closes the port.
                        if (objClsCommon.MenuEnabled)
                        {
                            objClsCommon.COMFSCMenuEnable();
                        }
                        objResultData = objClsCommon.SendByeCommand();
                        objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                        objClsCommon.ClosePort();
                    }
                    else
                    {
                        isShowLog = false;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "ConnectSiteForCardRestore()", 8);
                objClsCommon.FormatErrrMessage(ex.Message);
                objConsoleMessage.PrintCardRestoreMessage(ex.Message);
                objDatabaseMessage.CardBackupRestoreMessageStatus(requestId, ex.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                if (isShowLog)
                {
                    // Reports IsCardRestoreSuccess to the poll log. That flag is set only when the
                    // restore ran to the end.
                    objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardRestoreSuccess, "RestoreCard");


                }

                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Card Restore
        /// </summary>
        private void SendSortCommandForRestore()
        {
            try
            {
                // ReadTimeout is in milliseconds. It is raised to 900000 (15 minutes) while the
                // device sorts, then set to 300000 (5 minutes).
                objClsCommon.CommPort.ReadTimeout = 900000;
                objClsCommon.SendCommand("SORT\r\n");
                objConsoleMessage.PrintCardRestoreMessage("SORT");
                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                objClsCommon.CommPort.ReadTimeout = 300000;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "SendSortCommandForRestore()", 8);
                // Any failure is replaced by this timeout message, and the original exception
                // survives only in the log. If the wait fails, the port keeps the 15-minute
                // timeout.
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// Card Restore
        /// </summary>
        /// <param name="sCommand"></param>
        /// <returns></returns>
        private bool SendCommandToFSC(string sCommand)
        {
            // Appends CRLF to the command and waits for either ">" or CRLF. It returns true only
            // when the reply is a record string whose checksum is correct once CRLFs are removed.
            // Read errors are rethrown after logging.
            bool success = false;
            try
            {
                objClsCommon.SendCommand(sCommand + "\r\n");
                objConsoleMessage.PrintCardRestoreMessage(sCommand);
                // The reply is left in objResultData, and the restore worker prints it again after
                // sending the terminator line.
                objResultData = objClsCommon.WaitFor(">", "\r\n");
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());

                if (objClsCommon.IsRecordString(objResultData.ToString()) &&
                objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    success = true;
                }
                else
                {
                    success = false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "SendCommandToFSC()", 8);
                throw;
            }
            return success;
        }

        /// <summary>
        /// CardBackup & Restore
        /// </summary>
        /// <param name="siteID"></param>
        /// <param name="objport"></param>
        /// <param name="sUserName"></param>
        /// <param name="sType"></param>
        /// <param name="iRequestId"></param>
        /// <param name="sXmlString"></param>
        /// <returns></returns>
        private string ConnectFSC(string siteID, SerialPort objport, string sUserName, string sType, int iRequestId, string sXmlString)
        {
            // Looks up the site's connection settings and opens the link named by the first row's
            // DefaultConn. The match ignores case and surrounding spaces.
            try
            {
                DataSet objData = new DataSet();
                SqlParameter sqlParam = new SqlParameter("@vSiteId", System.Data.SqlDbType.VarChar, 20);
                sqlParam.Value = siteID;
                objData = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo", sqlParam);
                string sConnectionStatus = string.Empty;
                string sConnectTo = string.Empty;

                // The operation label passed to the connection methods. A type other than "B" or
                // "R" leaves it empty.
                if (sType == "B")
                {
                    sConnectTo = "CardBackUp";
                }
                else if (sType == "R")
                {
                    sConnectTo = "CardRestore";
                }
                // If the procedure returns no rows, Rows[0] throws. The catch block logs and
                // rethrows that error, and the worker's own catch block then handles it.
                switch (objData.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM":
                        sConnectionStatus = objClsConnections.ConnectToSiteFscPhone(objport, objData.Tables[0].Rows[0], siteID, sUserName, sConnectTo);
                        break;
                    case "COM":
                        sConnectionStatus = objClsConnections.connectToFSCCOM(objport, objData.Tables[0].Rows[0], siteID, sUserName, sConnectTo);
                        break;
                    // Only the TCP/IP path takes the request ID, and for a restore it also takes
                    // the saved XML. If the type is neither "B" nor "R", the status stays empty.
                    case "TCPIP":
                        if (sType == "R")
                            sConnectionStatus = objClsConnections.ConnectToFSCTCPForCardRestore(objData.Tables[0].Rows[0], siteID, iRequestId, sUserName, sXmlString);
                        else if (sType == "B")
                            sConnectionStatus = objClsConnections.ConnectToFSCTCPForCardBackup(objData.Tables[0].Rows[0], siteID, iRequestId, sUserName);

                        break;
                    default:
                        // An unknown or blank DefaultConn stops the run here. The workers report
                        // this error as they report any other.
                        throw new Exception("Site has not been configured. Check connection info");

                }
                // The workers treat an empty returned string as "not connected" and skip the
                // device dialogue.
                return sConnectionStatus;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "CardBackupRestore", "ConnectFSC()", 8);
                throw;
            }
        }
    }
}
