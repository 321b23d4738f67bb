/*
 * Pushes pending account and card changes from the database to a remote FSC device, and separately
 * resends cards to a device whose card file is empty. CardUpdateIntoFsc and ResendCards copy
 * values by position out of the caller's SqlParameter array and start a worker thread. The worker
 * loads a dataset from a stored procedure, marks the site in Server.dictFscSiteDetails and
 * connects by modem, COM port or TCP/IP; the TCP/IP case is handed to Connections entirely. For
 * card updates, BACKUP yields two range strings, and SendCardUpdateCommand then sends UPDATE and
 * RESTORE batches, each record acknowledged through SendCommandToFsc and each accepted one marked
 * in the database on a joined thread. All device I/O goes through the shared objClsCommon and
 * objResultData fields, and both worker methods end by aborting their own thread.
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Threading;

using DataBaseLayer;

namespace ServiceEngine
{
    /// <summary>
    /// Defines method and properties to perform pending card updates.
    /// </summary>
    class CardUpdate
    {
        /// <summary>
        /// Opens the site link; which connect method is used depends on the DefaultConn column of
        /// the first row the stored procedure returns.
        /// </summary>
        private Connections objConnection = new Connections();
        /// <summary>
        /// Session state shared by every device step: the serial port, SiteID, the success flag and
        /// the menu flag all live here, and the CLSCommon setter can replace it before a run.
        /// </summary>
        private CommonClass objClsCommon = new CommonClass();
        private StringBuilder finalMessage = new StringBuilder();
        private ConsoleMessage objConsoleMessage = new ConsoleMessage();
        /// <summary>
        /// Writes progress text to the card update or resend status record and to the poll log.
        /// </summary>
        private DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// Holds the most recent device reply; nearly every send/receive step clears or replaces
        /// it, so its content is meaningful only right after the call that filled it.
        /// </summary>
        private StringBuilder objResultData = new StringBuilder();

        /// <summary>
        /// Lets a caller supply a CommonClass that already holds an open CommPort and a SiteID,
        /// which the parameterless ConnectSiteForCardUpdate overload relies on.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { objClsCommon = value; }
        }

        /// <summary>
        /// Creates a thread for connecting to FSC and performing card updates.
        /// </summary>
        /// <param name="objInputParam">Parameters required to make a connection with a site
        /// and sequence id for card update in pending state</param>
        public void CardUpdateIntoFsc(object objInputParam)
        {
            // objInputParam must be a SqlParameter[]
            SqlParameter[] _par = new SqlParameter[4];

            // The caller's array must hold at least 27 entries, since index 26 is read; indexes 0
            // to 2 give the card update id, site id and user name that the worker thread reads
            // back by position.
            SqlParameter[] _param = (SqlParameter[])objInputParam;
            _par[0] = new SqlParameter("@iCardUpdateId", SqlDbType.Int, 4);
            // ToString() turns the values into strings before they are stored; a null Value throws
            // here before any thread starts, and the catch below logs it.
            _par[0].Value = _param[0].Value.ToString();
            _par[1] = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
            _par[1].Value = _param[1].Value.ToString();
            _par[2] = new SqlParameter("@vUserName", SqlDbType.VarChar, 30);
            _par[2].Value = _param[2].Value.ToString();
            _par[3] = new SqlParameter("@vCUSRPollId", _param[26].Value);

            try
            {
                if ((_par[0].Value != DBNull.Value) && (_par[1].Value != DBNull.Value))
                {
                    // The worker runs ConnectSiteForCardUpdate(object) with _par; it is not
                    // joined, so this method does not wait for the update.
                    Thread objThreadUpdate = new Thread(new ParameterizedThreadStart(ConnectSiteForCardUpdate));
                    objThreadUpdate.Start(_par);
                }
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "CardUpdateIntoFsc()",8);
            }
            finally
            {
                // Whether the worker started or a failure was logged, the finally block aborts the
                // calling thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Athenticates site and performs card update process.
        /// </summary>
        /// <param name="objParams">List of parameters needed to perform card update</param>
        private void ConnectSiteForCardUpdate(Object objParams)
        {
            // Stays 0 if a failure happens before the id is read, so the status written by the
            // catch then goes to id 0.
            int iCardUpdateID = 0;

            //This required to open a port for connecting to site
            SerialPort objSerialPort = new SerialPort();

            // Cleared only on the TCP/IP path, where Connections carries out the whole update; the
            // finally block then skips the poll log update.
            bool freeConnection = true;

            try
            {
                SqlParameter[] objSqlParam = (SqlParameter[])objParams;

                DataSet dsCUtoFSC = new DataSet();
                // Index 1 is the site id despite the variable name; it keys the dictionary,
                // becomes SiteID and is passed to DeadLockUpdateAll. Index 2, the @vUserName
                // value, goes to the connect methods as the key code.
                string sUserName = Convert.ToString(objSqlParam[1].Value);
                string sKeyCode = objSqlParam[2].Value.ToString();

                SqlParameter objSiteParam = new SqlParameter("@vSiteId", Convert.ToString(objSqlParam[1].Value));
                // The first table supplies the connection row, and tables 1 to 6 hold the account
                // and card records sent later. An empty first table makes Rows[0] throw, which
                // ends in the outer catch.
                dsCUtoFSC = SqlHelper.ExecuteDataset(Connections._ConnString,
                    CommandType.StoredProcedure, "stp_UpdateCardIntoFSC", objSiteParam);
                DataRow objRow = dsCUtoFSC.Tables[0].Rows[0];

                iCardUpdateID = Convert.ToInt32(objSqlParam[0].Value);
                // Status updates are keyed by the card update id, so they reach the request that
                // started this run.
                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, "Connecting To the Site");

                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sUserName;

                // Marks this site as busy with a card update in the shared
                // Server.dictFscSiteDetails; an existing entry is overwritten rather than added
                // again, which Add would reject.
                if (!Server.dictFscSiteDetails.ContainsKey(sUserName))
                {
                    Server.dictFscSiteDetails.Add(sUserName, "CardUpdate");
                }
                else if (Server.dictFscSiteDetails.ContainsKey(sUserName))
                {
                    Server.dictFscSiteDetails[sUserName] = "CardUpdate";
                }

                try
                {
                    // Trim and ToUpper make the match ignore case and surrounding spaces, so a
                    // stored value of " tcpip" selects the TCPIP case.
                    switch (objRow["DefaultConn"].ToString().Trim().ToUpper())
                    {
                        case ("MODEM"):
                            // MODEM and COM both connect through objSerialPort, the same object
                            // objClsCommon.CommPort refers to, so the later SendCommand and
                            // WaitFor calls use that port.
                            objConnection.ConnectToSiteFscPhone(objSerialPort, objRow,
                                Convert.ToString(objSqlParam[1].Value), objSqlParam[2].Value.ToString(), "CardUpdate");
                            break;
                        case ("COM"):
                            objConnection.connectToFSCCOM(objSerialPort, objRow,
                                Convert.ToString(objSqlParam[1].Value), objSqlParam[2].Value.ToString(), "CardUpdate");
                            break;
                        case ("TCPIP"):
                            // Set before the call so that the finally block sees false even if the
                            // TCP/IP handler throws.
                            freeConnection = false;
                            objConnection.ConnectToFSCTCPForCardUpdate(objRow, Convert.ToString(objSqlParam[1].Value), iCardUpdateID, dsCUtoFSC, "");
                            // Returning still runs the outer finally, which writes the stop log
                            // line and aborts the thread.
                            return;
                        default:
                            // Any other DefaultConn value, including an empty one, fails here
                            // before anything is sent to the device.
                            throw new Exception("Site has not been configured. Check connection info");
                    }
                }
                catch (Exception exp)
                {
                    // Logged here and again by the outer catch, which also puts the message on the
                    // console and in the status record.
                    ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "ConnectSiteForCardUpdate()",8);
                    throw;
                }
                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, "Connected...Doing Card Update process");

                string[] sCardRange = new string[2];
                // The two strings are the download and upload ranges taken from the BACKUP reply.
                // Both stay null when tables 1 to 6 are all empty, and SendCardUpdateCommand then
                // sends no command, so the nulls are never put into one.
                sCardRange = SendBackupCommand(dsCUtoFSC, iCardUpdateID);
                SendCardUpdateCommand(dsCUtoFSC, sCardRange);

                // Set only after both steps finished without throwing; the finally block reports
                // this flag to the poll log.
                objClsCommon.IsCardUpdateSuccess = true;
                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, "Card Update process done successfully");

                if (objClsCommon.MenuEnabled)
                {
                    // Runs only when the session set MenuEnabled, and always before the bye
                    // command.
                    objClsCommon.COMFSCMenuEnable();
                }

                // The bye reply is printed, then the port is closed and DeadLockUpdateAll runs for
                // the site id; on failure none of this runs, and the catch only closes the port.
                objResultData = objClsCommon.SendByeCommand();
                objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                objClsCommon.ClosePort();

                objClsCommon.DeadLockUpdateAll(sUserName);
            }
            catch (Exception exp)
            {
                // The exception message becomes the visible result on the console, in the card
                // update status record and in the formatted error output; the exception is not
                // rethrown.
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "ConnectSiteForCardUpdate()",8);
                objConsoleMessage.PrintCardUpdateMessage(exp.Message);
                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, exp.Message);
                objClsCommon.FormatErrrMessage(exp.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                // On the serial paths the poll log always gets the outcome, carrying whatever
                // IsCardUpdateSuccess held if the run failed.
                if (freeConnection)
                {
                    objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardUpdateSuccess, "UpdateCard");
                }

                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                // Every path, including the TCP/IP return, ends by aborting this worker thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends Backup Command (Intial Card Update Command) to FSC.
        /// </summary>
        /// <param name="dsCUToFSC">Dataset of Card update to be send to FSC</param>
        /// <returns>Card range i.e. Download and Upload range</returns>
        private string[] SendBackupCommand(DataSet dsCUToFSC)
        {
            // Used by the public overloads; it differs from the overload below only in not writing
            // the "nothing to update" status to the database.
            try
            {
                string[] sCardRange = new string[2];

                try
                {
                    // BACKUP is sent only when at least one of tables 1 to 6 has rows; otherwise
                    // the array is returned with both entries null.
                    if ((dsCUToFSC.Tables[1].Rows.Count > 0) || (dsCUToFSC.Tables[2].Rows.Count > 0) ||
                       (dsCUToFSC.Tables[3].Rows.Count > 0) || (dsCUToFSC.Tables[4].Rows.Count > 0) ||
                       (dsCUToFSC.Tables[5].Rows.Count > 0) || (dsCUToFSC.Tables[6].Rows.Count > 0))
                    {
                        objClsCommon.SendCommand("BACKUP\r\n");
                        objConsoleMessage.PrintCardUpdateMessage("BACKUP");
                        // The shared buffer is emptied so that text left over from earlier steps
                        // cannot satisfy the IsRecordString test below.
                        objResultData.Remove(0, objResultData.Length);
                        // Appends one "\r\n"-terminated piece at a time until IsRecordString
                        // accepts the whole accumulated text; there is no count limit, so the loop
                        // ends only on acceptance or when WaitFor throws.
                        while (!(objClsCommon.IsRecordString(objResultData.ToString())))
                        {
                            objResultData.Append(objClsCommon.WaitFor("\r\n"));
                        }

                        // Line breaks become '|' and the second segment is taken: accumulated text
                        // "a\r\nb\r\n" becomes "a|b|", which splits into "a", "b" and "", giving
                        // "b". A reply with a single line makes index 1 throw.
                        string sFscResponse = objResultData.ToString().Replace("\r\n", "|").Split('|')[1];

                        if (objClsCommon.IsCheckSumCorrect(sFscResponse))
                        {
                            // A response without '/' makes Split('/')[1] throw, which is logged
                            // and rethrown; text after a second '/' is not used.
                            sCardRange[0] = sFscResponse.Split('/')[0]; // Download Range
                            sCardRange[1] = sFscResponse.Split('/')[1]; //Upload Range

                            if (sCardRange[1].Equals(string.Empty))
                            {
                                throw new Exception("Define Card/Account record");
                            }

                            // Every 'e' and 'f' is removed from the upload range, so for example
                            // "3e1f" becomes "31".
                            sCardRange[1] = sCardRange[1].Replace("e", "").Replace("f", "");
                            // Control-C stops the BACKUP output once the ranges are known; the ">"
                            // prompt is awaited after this branch.
                            objClsCommon.SendCommand(CommonClass.sCmdCtrlC + "\r\n");
                            objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                        }
                        else
                        {
                            // A reply with a wrong checksum ends the whole session: BACKUP is
                            // interrupted, bye is sent, and the thrown exception reaches the
                            // worker's catch.
                            objClsCommon.SendCommand(CommonClass.sCmdCtrlC + "\r\n");
                            objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                            objResultData = objClsCommon.WaitFor(">");
                            objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                            objResultData = objClsCommon.SendByeCommand();
                            objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                            throw new Exception("Unknown response received from device");
                        }
                        // Waits for the device prompt so that the next command starts after it.
                        objResultData = objClsCommon.WaitFor(">");
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                    }
                    else
                    {
                        objConsoleMessage.PrintCardUpdateMessage("No Cards or Accounts available to update");
                    }
                }
                catch (Exception exp)
                {
                    ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendBackupCommand()",8);
                    throw;
                }
                return sCardRange;
            }
            catch (Exception exp)
            {
                // The inner catch has already logged the exception, so it is logged a second time
                // here before it propagates.
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendBackupCommand()",8);
                throw;
            }
        }

        /// <summary>
        /// Sends Backup Command (Intial Card Update Command) to FSC.
        /// </summary>
        /// <param name="dsCUToFSC">Dataset of Card update to be send to FSC</param>
        /// <returns>Card range i.e. Download and Upload range</returns>
        private string[] SendBackupCommand(DataSet dsCUToFSC, int iCardUpdateID)
        {
            // The worker calls this overload, so an empty update is also written to the status
            // record for iCardUpdateID.
            try
            {
                string[] sCardRange = new string[2];

                try
                {
                    if ((dsCUToFSC.Tables[1].Rows.Count > 0) || (dsCUToFSC.Tables[2].Rows.Count > 0) ||
                        (dsCUToFSC.Tables[3].Rows.Count > 0) || (dsCUToFSC.Tables[4].Rows.Count > 0) ||
                        (dsCUToFSC.Tables[5].Rows.Count > 0) || (dsCUToFSC.Tables[6].Rows.Count > 0))
                    {
                        objClsCommon.SendCommand("BACKUP\r\n");
                        objConsoleMessage.PrintCardUpdateMessage("BACKUP");
                        objResultData.Remove(0, objResultData.Length);
                        while (!(objClsCommon.IsRecordString(objResultData.ToString())))
                        {
                            objResultData.Append(objClsCommon.WaitFor("\r\n"));
                        }

                        string sFscResponse = objResultData.ToString().Replace("\r\n", "|").Split('|')[1];

                        if (objClsCommon.IsCheckSumCorrect(sFscResponse))
                        {
                            sCardRange[0] = sFscResponse.Split('/')[0]; // Download Range
                            sCardRange[1] = sFscResponse.Split('/')[1]; //Upload Range

                            if (sCardRange[1].Equals(string.Empty))
                            {
                                throw new Exception("Define Card/Account record");
                            }

                            sCardRange[1] = sCardRange[1].Replace("e", "").Replace("f", "");
                            objClsCommon.SendCommand(CommonClass.sCmdCtrlC + "\r\n");
                            objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                        }
                        else
                        {
                            objClsCommon.SendCommand(CommonClass.sCmdCtrlC + "\r\n");
                            objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                            objResultData = objClsCommon.WaitFor(">");
                            objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                            objResultData = objClsCommon.SendByeCommand();
                            objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                            throw new Exception("Unknown response received from device");
                        }
                        objResultData = objClsCommon.WaitFor(">");
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                    }
                    else
                    {
                        objConsoleMessage.PrintCardUpdateMessage("No Cards or Accounts available to update");
                        objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, "No Cards or Accounts available to update");
                    }
                }
                catch (Exception exp)
                {
                    ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendBackupCommand()",8);
                    throw;
                }
                return sCardRange;
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendBackupCommand()",8);
                throw;
            }
        }

        /// <summary>
        /// Sends Card Update command to FSC.
        /// </summary>
        /// <param name="dsCUToFSC">Dataset of Card update to be send to FSC</param>
        /// <param name="sSiteNameandCode">Site Name and site code</param>
        private void SendCardUpdateCommand(DataSet dsCUToFSC, string[] sSiteNameandCode)
        {
            try
            {
                // Entry 0 of the array, the download range from SendBackupCommand, becomes
                // sSiteName; entry 1, the upload range with 'e' and 'f' removed, becomes
                // sSiteCode. Both go into the UPDATE and RESTORE headers, and sSiteCode also goes
                // to the MakeString methods.
                string sSiteName = sSiteNameandCode[0];
                string sSiteCode = sSiteNameandCode[1];
                string sCommand = string.Empty;

                // With more than one table the code reads tables 1 to 6, so the dataset must then
                // hold at least seven. The work runs in four batches: deletes, a RESTORE of tables
                // 1 and 2, an UPDATE of tables 3 and 4, then a second RESTORE of whatever was
                // moved back into tables 1 and 2.
                if (dsCUToFSC.Tables.Count > 1)
                {
                    //DEL Card and Account First
                    if ((dsCUToFSC.Tables[5].Rows.Count > 0) || (dsCUToFSC.Tables[6].Rows.Count > 0))
                    {
                        // The header carries a checksum of its own text: for ranges A and B it is
                        // computed over "UPDATE A/B/" and appended after the last '/'. If the
                        // device refuses the header, no records are sent, but // and SORT below
                        // still run.
                        if (SendCommandToFsc("UPDATE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("UPDATE " + sSiteName + "/" + sSiteCode + "/")))
                        {
                            if (dsCUToFSC.Tables[5].Rows.Count > 0)
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[5].Rows)
                                {
                                    // After a table 5 delete is accepted, its status update uses
                                    // @vActNum and @vSysActNum, the same parameters as the account
                                    // additions.
                                    sCommand = objClsCommon.MakeStringForDelete(dtCurrentRow, sSiteCode);
                                    // The database status is updated only for a delete record the
                                    // device took.
                                    if (!SendCommandToFsc(sCommand))
                                    {
                                        continue;
                                    }

                                    // The status thread is joined at once, so each database update
                                    // finishes before the next record is sent; records are marked
                                    // one by one, never in parallel.
                                    SqlParameter[] objSqlParams = new SqlParameter[2];
                                    objSqlParams[0] = new SqlParameter("@vActNum", dtCurrentRow[0].ToString());
                                    objSqlParams[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                    Thread objThreadAccountStatus = new
                                        Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));
                                    objThreadAccountStatus.Start(objSqlParams);
                                    objThreadAccountStatus.Join();
                                }
                            }
                            if (dsCUToFSC.Tables[6].Rows.Count > 0)
                            {
                                // Table 6 deletes are marked through the card status update with
                                // @vSiteId and @vCardNumber; a refused delete is skipped and not
                                // placed anywhere for a retry.
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[6].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForDelete(dtCurrentRow, sSiteCode);
                                    if (!SendCommandToFsc(sCommand))
                                    {
                                        continue;
                                    }
                                    SqlParameter[] objSqlParams = new SqlParameter[2];
                                    objSqlParams[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                    objSqlParams[1] = new SqlParameter("@vCardNumber", dtCurrentRow[0].ToString());
                                    Thread objThreadCardStatus = new
                                        Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));
                                    objThreadCardStatus.Start(objSqlParams);
                                    objThreadCardStatus.Join();
                                }
                            }
                        }
                        // Closes the batch with // and then sorts; both run even when the UPDATE
                        // header was refused.
                        WaitForFscReply();
                        SendSortCommand(dsCUToFSC);
                    }

                    // Second batch: new records from table 1 (accounts) and table 2 (cards) are
                    // sent under a RESTORE header.
                    if ((dsCUToFSC.Tables[1].Rows.Count > 0) || (dsCUToFSC.Tables[2].Rows.Count > 0))
                    {
                        //ADD Account and Card
                        if (SendCommandToFsc("RESTORE " + sSiteName + "/" + sSiteCode + "/" +
                            objClsCommon.CalculateCheckSum("RESTORE " + sSiteName + "/" + sSiteCode + "/")))
                        {
                            if (dsCUToFSC.Tables[1].Rows.Count > 0) //Account
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[1].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForAccount(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vActNum", dtCurrentRow[0].ToString());
                                        objSqlParams[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread objThreadAccountStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));
                                        objThreadAccountStatus.Start(objSqlParams);
                                        objThreadAccountStatus.Join();
                                    }
                                    else
                                    {
                                        // A refused account is copied into table 3 so that the
                                        // UPDATE batch below retries it; MoveRecord copies a given
                                        // row at most once.
                                        MoveRecord(dsCUToFSC.Tables[3], dtCurrentRow);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[2].Rows.Count > 0) //Card
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[2].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForCard(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                        objSqlParams[1] = new SqlParameter("@vCardNumber", dtCurrentRow[0].ToString());
                                        Thread objThreadCardStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));
                                        objThreadCardStatus.Start(objSqlParams);
                                        objThreadCardStatus.Join();
                                    }
                                    else
                                    {
                                        // A refused card is copied into table 4 for the same
                                        // retry.
                                        MoveRecord(dsCUToFSC.Tables[4], dtCurrentRow);
                                    }
                                }
                            }
                        }
                        WaitForFscReply();
                        SendSortCommand(dsCUToFSC);
                    }

                    // Tables 1 and 2 are emptied so that from here on they hold only rows moved
                    // back from the UPDATE batch.
                    dsCUToFSC.Tables[1].Clear();
                    dsCUToFSC.Tables[2].Clear();

                    //ADD Card and Account
                    if ((dsCUToFSC.Tables[3].Rows.Count > 0) || (dsCUToFSC.Tables[4].Rows.Count > 0))
                    {
                        // Third batch: tables 3 and 4, holding any rows the procedure returned
                        // there plus the records the RESTORE batch refused, are sent under an
                        // UPDATE header.
                        if (SendCommandToFsc("UPDATE " + sSiteName + "/" + sSiteCode + "/" +
                            objClsCommon.CalculateCheckSum("UPDATE " + sSiteName + "/" + sSiteCode + "/")))
                        {
                            if (dsCUToFSC.Tables[3].Rows.Count > 0) //Account
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[3].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForAccount(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vActNum", dtCurrentRow[0].ToString());
                                        objSqlParams[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread objThreadAccountStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));
                                        objThreadAccountStatus.Start(objSqlParams);
                                        objThreadAccountStatus.Join();
                                    }
                                    else
                                    {
                                        // Worked case: a row the procedure put in table 3 that
                                        // fails here has Moved unset, so it is copied into table 1
                                        // and tried once more by the final RESTORE batch. A row
                                        // that came over from table 1 already has Moved = "true",
                                        // so it is not copied back and is not tried again.
                                        MoveRecord(dsCUToFSC.Tables[1], dtCurrentRow);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[4].Rows.Count > 0) //Card
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[4].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForCard(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                        objSqlParams[1] = new SqlParameter("@vCardNumber", dtCurrentRow[0].ToString());
                                        Thread objThreadCardStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));
                                        objThreadCardStatus.Start(objSqlParams);
                                        objThreadCardStatus.Join();
                                    }
                                    else
                                    {
                                        // Refused cards follow the same rule, going back into
                                        // table 2 only if they were never moved before.
                                        MoveRecord(dsCUToFSC.Tables[2], dtCurrentRow);
                                    }
                                }
                            }
                        }
                        WaitForFscReply();
                        SendSortCommand(dsCUToFSC);
                    }

                    // Final batch: only the rows the UPDATE batch just moved back are retried
                    // under RESTORE; any refused again reach MoveRecord with Moved already "true"
                    // and are dropped.
                    if ((dsCUToFSC.Tables[1].Rows.Count > 0) || (dsCUToFSC.Tables[2].Rows.Count > 0))
                    {
                        //ADD Account and Card
                        if (SendCommandToFsc("RESTORE " + sSiteName + "/" + sSiteCode + "/" +
                            objClsCommon.CalculateCheckSum("RESTORE " + sSiteName + "/" + sSiteCode + "/")))
                        {
                            if (dsCUToFSC.Tables[1].Rows.Count > 0) //Account
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[1].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForAccount(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vActNum", dtCurrentRow[0].ToString());
                                        objSqlParams[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread objThreadAccountStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));
                                        objThreadAccountStatus.Start(objSqlParams);
                                        objThreadAccountStatus.Join();
                                    }
                                    else
                                    {
                                        MoveRecord(dsCUToFSC.Tables[3], dtCurrentRow);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[2].Rows.Count > 0) //Card
                            {
                                foreach (DataRow dtCurrentRow in dsCUToFSC.Tables[2].Rows)
                                {
                                    sCommand = objClsCommon.MakeStringForCard(dtCurrentRow, sSiteCode);
                                    if (SendCommandToFsc(sCommand))
                                    {
                                        SqlParameter[] objSqlParams = new SqlParameter[2];
                                        objSqlParams[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                        objSqlParams[1] = new SqlParameter("@vCardNumber", dtCurrentRow[0].ToString());
                                        Thread objThreadCardStatus = new
                                            Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));
                                        objThreadCardStatus.Start(objSqlParams);
                                        objThreadCardStatus.Join();
                                    }
                                    else
                                    {
                                        MoveRecord(dsCUToFSC.Tables[4], dtCurrentRow);
                                    }
                                }
                            }
                        }
                        WaitForFscReply();
                        SendSortCommand(dsCUToFSC);
                    }
                }

                // Printed whenever the method gets here without throwing, even if some records
                // were refused along the way.
                objConsoleMessage.PrintCardUpdateMessage("Card Update process done successfully");
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendCardUpdateCommand()",8);
                throw;
            }
        }

        /// <summary>
        /// Moves Unsuccessful Card Update records to Error Dataset
        /// </summary>
        /// <param name="dsCardData">Error Table</param>
        /// <param name="dtCurrentRow">Current Row which is error row</param>
        private void MoveRecord(DataTable dsCardData, DataRow dtCurrentRow)
        {
            try
            {
                // The row must have a "Moved" column, and its text is compared with "true"
                // exactly. The flag is set on the source row before ImportRow, so the copy carries
                // "true" as well and is never moved a second time.
                if (!(dtCurrentRow["Moved"].ToString().Equals("true")))
                {
                    dtCurrentRow["Moved"] = "true";
                    dsCardData.ImportRow(dtCurrentRow);
                }
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "MoveRecord()",8);
                throw;
            }
        }

        /// <summary>
        /// Sends Sort command to FSC
        /// </summary>
        /// <param name="dsCUToFSC">Card update dataset to be sent</param>
        private void SendSortCommand(DataSet dsCUToFSC)
        {
            try
            {
                // SORT is skipped only when tables 1 to 6 are all empty.
                if ((dsCUToFSC.Tables[1].Rows.Count > 0) || (dsCUToFSC.Tables[2].Rows.Count > 0) ||
                         (dsCUToFSC.Tables[3].Rows.Count > 0) || (dsCUToFSC.Tables[4].Rows.Count > 0) ||
                              (dsCUToFSC.Tables[5].Rows.Count > 0) || (dsCUToFSC.Tables[6].Rows.Count > 0))
                {
                    // The read timeout is raised to 900000 ms (15 minutes) for the sort and set
                    // back to 300000 ms (5 minutes) afterwards. If the wait throws, the reset is
                    // skipped and the port keeps the 15-minute timeout.
                    objClsCommon.CommPort.ReadTimeout = 900000;
                    objClsCommon.SendCommand("SORT\r\n");
                    objConsoleMessage.PrintCardUpdateMessage("SORT");
                    objResultData = objClsCommon.WaitFor(">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                    objClsCommon.CommPort.ReadTimeout = 300000;
                }
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendSortCommand()",8);
                // Any failure, not just a timeout, is logged and replaced by this message, so the
                // original exception text does not reach the caller.
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// Sends Sort command to FSC
        /// </summary>
        private void SendSortCommandForResend()
        {
            try
            {
                // The same SORT exchange, without the table check and with output printed as
                // resend messages; the resend flow calls it only after cards were sent.
                objClsCommon.CommPort.ReadTimeout = 900000;
                objClsCommon.SendCommand("SORT\r\n");
                objConsoleMessage.PrintCardResendMessage("SORT");
                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                objClsCommon.CommPort.ReadTimeout = 300000;
            }
            catch (Exception exp)
            {
                ExceptionLogging.SaveExceptionToLogXML(exp, "CardUpdate", "SendSortCommandForResend()",8);
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// Waits for FSC Reply after Update.
        /// Each Card Update Command should followed by '//' command
        /// </summary>
        private void WaitForFscReply()
        {
            try
            {
                // Sends the // terminator that closes an UPDATE or RESTORE batch and waits for the
                // ">" prompt; the catch only rethrows.
                objClsCommon.SendCommand("//\r\n");
                objConsoleMessage.PrintCardUpdateMessage("//");
                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a command to FSC.
        /// </summary>
        /// <param name="sCommand">Command to be send to FSC</param>
        /// <returns>true if command send successfully else false</returns>
        private bool SendCommandToFsc(string sCommand)
        {
            // Passed by ref to StripSignalCharacter on each attempt, and afterwards compared with
            // "R" and "X".
            string sSignalCharacter = string.Empty;
            bool recordNacknowledged = false;
            bool bCmdSuccess = false;
            int iRetryCount = 0;
            string sBuff = string.Empty;

            try
            {
                // Sends at most twice, and each R reply or reply with a wrong checksum uses one
                // attempt. Trace: if the first reply is R (count 1) and the second passes the
                // checksum, true is returned; two bad checksums in a row return false without a
                // third send.
                do
                {
                    recordNacknowledged = false;
                    objClsCommon.SendCommand(sCommand + "\r\n");
                    objConsoleMessage.PrintCardUpdateMessage(sCommand);
                    // WaitFor gets two markers here, "\r\n" and ">"; the checksum test below sees
                    // this whole reply, not the stripped copy.
                    objResultData = objClsCommon.WaitFor("\r\n", ">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                    sBuff = objResultData.ToString();
                    objClsCommon.StripSignalCharacter(ref sBuff, ref sSignalCharacter);

                    // "R" means the device asks for the record again. After the second "R", or
                    // the second reply with a wrong checksum, the loop ends and false is returned.
                    if (sSignalCharacter.Equals("R"))
                    {
                        iRetryCount++;
                        recordNacknowledged = true;
                    }
                    else if (sSignalCharacter.Equals("X"))
                    {
                        // X is not retried: the exception passes up through SendCardUpdateCommand
                        // and ends the whole card update in the worker's catch.
                        throw new Exception("FSC has rejected a record, the operation has been aborted");
                    }
                    else
                    {
                        objClsCommon.IsRecordString(sBuff);
                    }

                    // The checksum is checked on objResultData, not on the stripped sBuff.
                    if (!recordNacknowledged && objClsCommon.IsCheckSumCorrect(objResultData.ToString()))
                    {
                        bCmdSuccess = true;
                        break;
                    }
                    if (!recordNacknowledged)
                    {
                        iRetryCount++;
                    }
                } while (iRetryCount < 2);
            }
            catch
            {
                throw;
            }
            return bCmdSuccess;
        }

        /// <summary>
        /// Athenticates site and performs card update process.
        /// </summary>
        /// <param name="objSerialPort">Serial Port object which is opened for processing.</param>
        /// <param name="sSiteId">Site ID i.e Site Name</param>
        /// <param name="sUserName">Keycode of site</param>
        public void ConnectSiteForCardUpdate(SerialPort objSerialPort, string sSiteId, string sUserName)
        {
            try
            {
                // Meant for a caller that has already opened the serial port: no connect,
                // dictionary update, bye or port close happens here, so those stay with the
                // caller.
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;
                DataSet dsCUtoFSC = new DataSet();

                SqlParameter objSiteParam = new SqlParameter("@vSiteId", sSiteId);
                dsCUtoFSC = SqlHelper.ExecuteDataset(Connections._ConnString,
                    CommandType.StoredProcedure, "stp_UpdateCardIntoFSC", objSiteParam);

                string[] sCardRange = new string[2];
                // Uses the BACKUP overload without a status id, since this path has no card update
                // request id.
                sCardRange = SendBackupCommand(dsCUtoFSC);

                SendCardUpdateCommand(dsCUtoFSC, sCardRange);
                objClsCommon.IsCardUpdateSuccess = true;
            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                // The poll log is updated whether the run succeeded or threw.
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardUpdateSuccess, "UpdateCard");
            }
        }

        public void ConnectSiteForCardUpdate()
        {
            try
            {
                // Relies on objClsCommon already holding SiteID and CommPort, for example through
                // the CLSCommon setter; this overload neither sets the success flag nor updates
                // the poll log.
                DataSet dsCUtoFSC = new DataSet();
                SqlParameter objSiteParam = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                dsCUtoFSC = SqlHelper.ExecuteDataset(Connections._ConnString,
                    CommandType.StoredProcedure, "stp_UpdateCardIntoFSC", objSiteParam);
                string[] sCardRange = new string[2];
                sCardRange = SendBackupCommand(dsCUtoFSC);
                SendCardUpdateCommand(dsCUtoFSC, sCardRange);
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        public void ResendCards(object objInputParams)
        {
            try
            {
                // The caller's array must hold at least six entries; positions 3, 4 and 5 supply
                // the request id, site id and user id, which ConnectSiteForResendCards reads back
                // as positions 0, 1 and 2.
                SqlParameter[] objSqlParams = new SqlParameter[3];
                SqlParameter[] objParams = (SqlParameter[])objInputParams;
                objSqlParams[0] = new SqlParameter("@iRequestId", System.Data.SqlDbType.Int, 4);
                objSqlParams[0].Value = objParams[3].Value.ToString();
                objSqlParams[1] = new SqlParameter("@vSiteId", System.Data.SqlDbType.VarChar, 20);
                objSqlParams[1].Value = objParams[4].Value.ToString();
                objSqlParams[2] = new SqlParameter("@vUserId", System.Data.SqlDbType.VarChar, 30);
                objSqlParams[2].Value = objParams[5].Value.ToString();

                if ((objSqlParams[0].Value != DBNull.Value) && (objSqlParams[1].Value != DBNull.Value))
                {
                    // The resend runs on its own thread and is not joined.
                    Thread objThreadResend = new Thread(new ParameterizedThreadStart(ConnectSiteForResendCards));
                    objThreadResend.Start(objSqlParams);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Exceptions from the block above are discarded without logging, and the calling
                // thread is aborted in every case.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Athenticates site and performs resend card process.
        /// </summary>
        /// <param name="objParams">List of parameters needed to perform Card Resend</param>
        private void ConnectSiteForResendCards(Object objParams)
        {
            // Stays 0 if the run fails before the request id is read, so the error status then
            // goes to id 0.
            int iResendCardId = 0;
            //This required to open a port for connecting to site
            SerialPort objSerialPort = new SerialPort();
            try
            {
                SqlParameter[] objSqlParam = (SqlParameter[])objParams;
                DataSet dsResendtoFSC = new DataSet();
                SqlParameter objSiteResendParam = new SqlParameter("@vSiteId", Convert.ToString(objSqlParam[1].Value));
                // Table 0 gives the connection row, table 1 the cards and table 2 the accounts to
                // resend.
                dsResendtoFSC = SqlHelper.ExecuteDataset(Connections._ConnString,
                    CommandType.StoredProcedure, "stp_ResendCardsIntoFsc", objSiteResendParam);

                // Without a second table or a connection row nothing is sent to the device, but
                // the port is still closed and DeadLockUpdateAll still runs below.
                if ((dsResendtoFSC.Tables.Count > 1) && (dsResendtoFSC.Tables[0].Rows.Count > 0))
                {
                    DataRow objRow = dsResendtoFSC.Tables[0].Rows[0];
                    iResendCardId = Convert.ToInt32(objSqlParam[0].Value);
                    string sKeyCode = objSqlParam[2].Value.ToString();
                    string sSiteId = objSqlParam[1].Value.ToString();
                    string type = string.Empty;
                    string sCommand = string.Empty;
                    objDatabaseMessage.CardResendMessageStatus(iResendCardId, "Connecting To the Site");
                    objClsCommon.CommPort = objSerialPort;
                    objClsCommon.SiteID = sSiteId;

                    // Marks the site as busy with a resend, overwriting any earlier value such as
                    // "CardUpdate".
                    if (!Server.dictFscSiteDetails.ContainsKey(sSiteId))
                    {
                        Server.dictFscSiteDetails.Add(sSiteId, "Resend");
                    }
                    else if (Server.dictFscSiteDetails.ContainsKey(sSiteId))
                    {
                        Server.dictFscSiteDetails[sSiteId] = "Resend";
                    }

                    //Authentication Mode of FSC
                    try
                    {
                        switch (objRow["DefaultConn"].ToString().Trim().ToUpper())
                        {
                            case ("MODEM"):
                                // The serial connect methods return a string; an empty result
                                // skips all device work, but bye is still sent below.
                                type = objConnection.ConnectToSiteFscPhone(objSerialPort, objRow,
                                    Convert.ToString(objSqlParam[1].Value), objSqlParam[2].Value.ToString(), "CardResend");
                                break;
                            case ("COM"):
                                type = objConnection.connectToFSCCOM(objSerialPort, objRow,
                                    Convert.ToString(objSqlParam[1].Value), objSqlParam[2].Value.ToString(), "CardResend");
                                break;
                            case ("TCPIP"):
                                // TCP/IP is handed over entirely, together with the key code; the
                                // return still runs the finally block.
                                objConnection.ConnectToFSCTCPForResendCard(objRow, Convert.ToString(objSqlParam[1].Value),
                                    iResendCardId, dsResendtoFSC, objSqlParam[2].Value.ToString());
                                return;
                            default:
                                throw new Exception("Site has not been configured. Check connection info");
                        }
                    }
                    catch (Exception)
                    {
                        throw;
                    }

                    if (type != string.Empty)
                    {
                        objDatabaseMessage.CardResendMessageStatus(iResendCardId, "Connected...Doing Resend process");
                        string sFscCardResponse = string.Empty;
                        // SHOW CARD SUMMARY decides whether a resend may go ahead: the device's
                        // card file must be empty.
                        objClsCommon.SendCommand("SHOW CARD SUMMARY\r\n");
                        objConsoleMessage.PrintCardResendMessage("SHOW CARD SUMMARY");

                        //Below code.. if Single, Driver and Vehicle is zero we can process the resend command
                        sFscCardResponse = string.Empty;
                        objResultData = objClsCommon.WaitFor(">");
                        objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                        sFscCardResponse = objResultData.ToString();
                        int iCardsEmpty = 0;
                        // Each reply line is compared as a whole, without regard to case, with the
                        // three zero-count lines. A line with extra spaces does not match, and a
                        // repeated line counts each time it appears.
                        foreach (string str in sFscCardResponse.Replace("\r\n", "|").Split('|'))
                        {
                            if (str.ToUpper().Equals("0 SINGLE CARDS") || str.ToUpper().Equals("0 DRIVER CARDS") || str.ToUpper().Equals("0 VEHICLE CARDS"))
                            {
                                iCardsEmpty++;
                            }
                        }

                        string sDownloadRange = string.Empty;
                        string sUploadRange = string.Empty;

                        // Worked case: lines "0 SINGLE CARDS", "0 DRIVER CARDS" and "0 vehicle
                        // cards" give 3, and the resend proceeds; "5 DRIVER CARDS" in place of the
                        // second line leaves 2, and the checks below decide.
                        if (iCardsEmpty == 3)
                        {
                            // BACKUP runs only when there are cards to resend; with no cards, both
                            // ranges stay empty strings.
                            if (dsResendtoFSC.Tables[1].Rows.Count > 0)
                            {
                                objClsCommon.SendCommand("BACKUP\r\n");
                                objConsoleMessage.PrintCardResendMessage("BACKUP");
                                objResultData.Remove(0, objResultData.Length);
                                while (!(objClsCommon.IsRecordString(objResultData.ToString())))
                                {
                                    objResultData.Append(objClsCommon.WaitFor("\r\n"));
                                }

                                string sFscResponse = objResultData.ToString().Replace("\r\n", "|").Split('|')[1];

                                if (objClsCommon.IsCheckSumCorrect(sFscResponse))
                                {
                                    sDownloadRange = sFscResponse.Split('/')[0]; // Download Range
                                    sUploadRange = sFscResponse.Split('/')[1]; //Upload Range

                                    if (sUploadRange.Equals(string.Empty))
                                    {
                                        throw new Exception("Define Card/Account record");
                                    }

                                    sUploadRange = sUploadRange.Replace("e", "").Replace("f", "");
                                    // Unlike the card update path, Control-C is sent here without
                                    // a trailing "\r\n".
                                    objClsCommon.SendCommand(CommonClass.sCmdCtrlC);
                                    objConsoleMessage.PrintCardResendMessage(CommonClass.sCmdCtrlC);
                                }
                                else
                                {
                                    objClsCommon.SendCommand(CommonClass.sCmdCtrlC);
                                    objConsoleMessage.PrintCardResendMessage(CommonClass.sCmdCtrlC);
                                    objResultData = objClsCommon.WaitFor(">");
                                    objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                                    objResultData = objClsCommon.SendByeCommand();
                                    objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                                    throw new Exception("Unknown response received from device");
                                }
                                objResultData = objClsCommon.WaitFor(">");
                                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                            }
                            
                            if (dsResendtoFSC.Tables.Count > 1)
                            {
                                if (dsResendtoFSC.Tables[1].Rows.Count > 0)
                                {
                                    // The RESTORE header carries the ranges from BACKUP and a
                                    // checksum over its own text. Accounts are sent only inside
                                    // this block, so they are resent only when there are cards as
                                    // well.
                                    if (SendCommandToFscForResendCard("RESTORE " + sDownloadRange + "/" + sUploadRange + "/" +
                                        objClsCommon.CalculateCheckSum("RESTORE " + sDownloadRange + "/" + sUploadRange + "/")))
                                    {
                                        if (dsResendtoFSC.Tables[2].Rows.Count > 0) //Account
                                        {
                                            foreach (DataRow dtCurrentRow in dsResendtoFSC.Tables[2].Rows)
                                            {
                                                // A refused record is neither retried nor moved to
                                                // another table; only accepted records get a status
                                                // update.
                                                sCommand = objClsCommon.MakeStringForAccount(dtCurrentRow, sUploadRange);
                                                if (SendCommandToFscForResendCard(sCommand))
                                                {
                                                    SqlParameter[] objSqlParams = new SqlParameter[2];
                                                    objSqlParams[0] = new SqlParameter("@vActNum", dtCurrentRow[0].ToString());
                                                    // The site id comes from the parameter array, which
                                                    // holds the same value assigned to SiteID above.
                                                    objSqlParams[1] = new SqlParameter("@vSysActNum", Convert.ToString(objSqlParam[1].Value));
                                                    Thread objThreadAccountStatus = new
                                                        Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));
                                                    objThreadAccountStatus.Start(objSqlParams);
                                                    objThreadAccountStatus.Join();
                                                }
                                            }
                                        }
                                        if (dsResendtoFSC.Tables[1].Rows.Count > 0) //Card
                                        {
                                            foreach (DataRow dtCurrentRow in dsResendtoFSC.Tables[1].Rows)
                                            {
                                                sCommand = objClsCommon.MakeStringForCard(dtCurrentRow, sUploadRange);
                                                if (SendCommandToFscForResendCard(sCommand))
                                                {
                                                    SqlParameter[] objSqlParams = new SqlParameter[2];
                                                    objSqlParams[0] = new SqlParameter("@vSiteId", Convert.ToString(objSqlParam[1].Value));
                                                    objSqlParams[1] = new SqlParameter("@vCardNumber", dtCurrentRow[0].ToString());
                                                    Thread objThreadCardStatus = new
                                                        Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));
                                                    objThreadCardStatus.Start(objSqlParams);
                                                    objThreadCardStatus.Join();
                                                }
                                            }
                                        }
                                    }
                                    // The // terminator is sent even when the RESTORE header was
                                    // refused.
                                    WaitForFscReplyForResendCard(objSerialPort, sKeyCode, sSiteId, "CardResend");
                                }

                                // SORT and the success status follow only when cards were present.
                                if (dsResendtoFSC.Tables[1].Rows.Count > 0) //Card
                                {
                                    SendSortCommandForResend();
                                    objConsoleMessage.PrintCardResendMessage("Resend Card process done successfully");
                                    objDatabaseMessage.CardResendMessageStatus(iResendCardId, "Resend Card process done successfully");
                                }
                            }
                            else
                            {
                                objConsoleMessage.PrintCardResendMessage("No Cards available to Resend");
                                objDatabaseMessage.CardResendMessageStatus(iResendCardId, "No Cards available to Resend");
                            }
                            
                        }
                        else if (sFscCardResponse.Contains("CARD/ACCOUNT STORAGE NOT YET DEFINED"))
                        {
                            objConsoleMessage.PrintCardResendMessage("Card/Account storage not yet defined");
                            objDatabaseMessage.CardResendMessageStatus(iResendCardId, "Card/Account storage not yet defined");
                        }
                        else
                        {
                            // Any other summary means the device already holds cards, so nothing
                            // is resent.
                            objConsoleMessage.PrintCardResendMessage("FSC Card file is not empty!");
                            objDatabaseMessage.CardResendMessageStatus(iResendCardId, "FSC Card file is not empty!");
                        }
                    }

                    // Runs for every serial session that had a connection row, whatever the
                    // summary said.
                    if (objClsCommon.MenuEnabled)
                    {
                        objClsCommon.COMFSCMenuEnable();
                    }
                    objResultData = objClsCommon.SendByeCommand();
                    objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                }
                // The port is closed and DeadLockUpdateAll runs even when the procedure returned
                // no connection row.
                objClsCommon.ClosePort();

                objClsCommon.DeadLockUpdateAll(objSqlParam[1].Value.ToString());
            }
            catch (Exception exp)
            {
                // Failures go to the console, the resend status record and the error output, but
                // unlike the card update path they are not written to the exception log XML.
                objConsoleMessage.PrintCardResendMessage(exp.Message);
                objDatabaseMessage.CardResendMessageStatus(iResendCardId, exp.Message);
                objClsCommon.FormatErrrMessage(exp.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                // Every path, including the TCP/IP return, ends by aborting this worker thread.
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Sends a command to FSC.
        /// </summary>
        /// <param name="sCommand">Command to be send to FSC</param>
        /// <returns>true if command send successfully else false</returns>
        private bool SendCommandToFscForResendCard(string sCommand)
        {
            // Makes a single attempt with no signal character handling: true requires the reply to
            // pass IsRecordString and, with every "\r\n" removed, IsCheckSumCorrect. An R or X
            // reply gets no special handling here.
            bool bCmdSuccess = false;
            try
            {
                objClsCommon.SendCommand(sCommand + "\r\n");
                objConsoleMessage.PrintCardResendMessage(sCommand);
                // The markers are given in the order ">" then "\r\n", the reverse of
                // SendCommandToFsc.
                objResultData = objClsCommon.WaitFor(">", "\r\n");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                if (objClsCommon.IsRecordString(objResultData.ToString()) && objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    bCmdSuccess = true;
                }
                else
                {
                    bCmdSuccess = false;
                }
            }
            catch
            {
                throw;
            }
            return bCmdSuccess;
        }

        /// <summary>
        /// Waits for FSC Reply after the resent records.
        /// </summary>
        /// <param name="objSerialPort">IN PARAM</param>
        private void WaitForFscReplyForResendCard(SerialPort objSerialPort, string sUserName, string sSiteID, string type)
        {
            try
            {
                // Sends the // terminator after the resent records and waits for the ">" prompt,
                // printing both as resend messages.
                objClsCommon.SendCommand("//\r\n");
                objConsoleMessage.PrintCardResendMessage("//");
                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
            }
            catch
            {
                throw;
            }
        }
    }
}
