/*
 * Runs one polling session against a site's FSC on a background thread. It reads per-site flags
 * from the database, connects over the site's configured modem, COM or TCP/IP link, pulls the
 * transaction listing one record at a time into an in-memory XML document, and hands that document
 * to the database. PollThread drives the sequence; CheckUpdateCardAfterPoll must run before
 * ConnectFSC, because it sets the clear and card-update flags that the TCP/IP connect call
 * receives. On the serial paths every step shares one CommonClass instance, which holds the port,
 * the site ID and the header date index between calls. objResultData is a shared reply buffer that
 * each step empties or overwrites before it reads.
 */
using System;
using System.IO;
using System.Text;
using System.IO.Ports;
using System.Xml;
using System.Windows;
using System.Threading;
using System.Windows.Threading;
using System.Windows.Documents;
using System.Data.SqlClient;
using DataBaseLayer;
using System.Data;
using System.Collections.Generic;

namespace ServiceEngine
{
    /// <summary>
    /// Core polling opeartion
    /// </summary>
    public class PollEngine
    {
        #region Class-level member variables

        /// <summary>
        /// take objSerialPort data
        /// </summary>
        public SerialPort objSerPort = new SerialPort();

        /// <summary>
        /// Connect to Fsc
        /// </summary>
        Connections connFSC = new Connections();

        /// <summary>
        /// Common class instance
        /// </summary>
        CommonClass objClsCommon = new CommonClass();

        /// <summary>
        /// Shared by PollThread and its helpers to print each FSC reply and status line of the
        /// session.
        /// </summary>
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        /// <summary>
        /// Records the success message of a session and, in PollThread's finally block, the poll
        /// log status.
        /// </summary>
        DatabaseMessage objDatabaseMessage = new DatabaseMessage();

        /// <summary>
        /// Generates output message for all operations
        /// </summary>
        StringBuilder objResultData = new StringBuilder();

        /// <summary>
        /// This message contains all messages
        /// </summary>
        StringBuilder finalMessage = new StringBuilder();

        /// <summary>
        /// FSC site ID
        /// </summary>
        string sid;

        /// <summary>
        /// Mode of connection [MODEM, COM or TCPIP]
        /// </summary>
        string Mode = String.Empty;

        /// <summary>
        /// stores username
        /// </summary>
        string sUserId;

        /// <summary>
        /// Set by CheckUpdateCardAfterPoll at the start of each PollThread call, and reset to false
        /// only when the session finishes without an exception; when true, a serial poll is
        /// followed by a card update.
        /// </summary>
        bool bUpdateCardAfterPoll = false;

        bool bClearTransAfterPoll = false;

        /// <summary>
        /// Created on the dispatcher thread each time a card update runs, so it refers to the most
        /// recent one.
        /// </summary>
        CardUpdate objClsCardUpdate;
        #endregion

        #region Public Methods
        /// <summary>
        /// Represents all polling operation carried out in background thread
        /// </summary>
        /// <param name="objInputParams">Passes site id, whether card update should be carried out or not and the serial port object</param>
        public void PollThread(object objInputParams)
        {
            try
            {
                SqlParameter[] objSqlParamsInput = new SqlParameter[4];
                // The argument arrives typed as object and must be a SqlParameter array, or the
                // cast throws into the catch block. Only entries 14, 15 and 16 are read here, as
                // poll ID, site ID and user ID, so the array needs at least 17 entries.
                SqlParameter[] objSqlParamsInToUpdate = (SqlParameter[])objInputParams;


                objSqlParamsInput[0] = new SqlParameter("@iPollingPollId", SqlDbType.Int, 1);
                objSqlParamsInput[0].Value = objSqlParamsInToUpdate[14].Value.ToString();

                objSqlParamsInput[1] = new SqlParameter("@vPollingSiteId", SqlDbType.VarChar, 30);
                objSqlParamsInput[1].Value = objSqlParamsInToUpdate[15].Value.ToString();
                objSqlParamsInput[2] = new SqlParameter("@vPollingUserId", SqlDbType.VarChar, 30);
                objSqlParamsInput[2].Value = objSqlParamsInToUpdate[16].Value.ToString();

                // The user ID from entry 16 is also the name handed to the card update.
                string sUserName = objSqlParamsInToUpdate[16].Value.ToString();
                this.sid = objSqlParamsInput[1].Value.ToString();
                sUserId = objSqlParamsInput[2].Value.ToString();
                string sConn = string.Empty;

                // Must come before ConnectFSC: it sets both after-poll flags, and the TCP/IP
                // branch passes them to the connect call.
                bUpdateCardAfterPoll = CheckUpdateCardAfterPoll(this.sid);

                // CommonClass is given the port and site ID before connecting; the finally block
                // later reads SiteID back from it for the poll log.
                objClsCommon.CommPort = objSerPort;
                objClsCommon.SiteID = this.sid;


                // Marks the site as polling in the server-wide site status dictionary, adding the
                // key on first use and overwriting any earlier status otherwise.
                if (Server.dictFscSiteDetails.ContainsKey(sid) == false)
                {
                    Server.dictFscSiteDetails.Add(sid, "Polling");
                }
                else if(Server.dictFscSiteDetails.ContainsKey(sid) == true)
                {
                    Server.dictFscSiteDetails[sid] = "Polling";
                }

                // Sets Mode from the site's configured connection; an unknown mode or a missing
                // site row throws into the catch block.
                sConn = this.ConnectFSC(this.sid, this.objSerPort);

                // A COM session goes ahead whatever ConnectFSC returned, but a modem session goes
                // ahead only when the dial-up returned a non-empty string.
                if (Mode == "COM" || (Mode == "MODEM" && (sConn != "")))
                {
                    objConsoleMessage.PrintPollingMessage(@"Doing Poll process ....");
                    // If reading the transactions throws, the clear and the card update are
                    // skipped and the catch block closes the port.
                    DoTransactions();
                    Thread.Sleep(1000);
                    if (bClearTransAfterPoll == true)
                    {
                        ClearTransAfterPoll(this.objSerPort, this.sid, this.sUserId);
                    }
                    if (bUpdateCardAfterPoll == true)
                    {
                        // The card update runs synchronously on the WPF application dispatcher, so
                        // this background thread waits for it to finish before sending the goodbye
                        // and closing the port.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            objClsCardUpdate = new CardUpdate();
                            objClsCardUpdate.ConnectSiteForCardUpdate(this.objSerPort, this.sid, sUserName);
                        }));
                    }

                    objConsoleMessage.PrintPollingMessage(@"Polling process done successfully");
                    objDatabaseMessage.PollingMessageStatus(this.sid, true, @"Polling process done successfully", this.sUserId);

                    if (objClsCommon.MenuEnabled)
                    {
                        objClsCommon.COMFSCMenuEnable();
                    }

                    // Logs off the FSC and prints its reply; the port is closed right after, so
                    // nothing may be sent on it after this point.
                    objResultData = objClsCommon.SendByeCommand();
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                    objClsCommon.ClosePort();

                    // Un Lock all Table(s)
                    objClsCommon.DeadLockUpdateAll(this.sid);
                }
                else if (Mode == "TCPIP")
                {
                    // No commands are sent from here for TCP/IP; the connect call has already
                    // received the card-update and clear flags, so this branch only reports
                    // success.
                    objConsoleMessage.PrintPollingMessage(@"Polling process done successfully");
                    objDatabaseMessage.PollingMessageStatus(this.sid, true, @"Polling process done successfully", this.sUserId);
                }
                bUpdateCardAfterPoll = false;
                // Only a modem session with an empty connect result counts as failed; COM with any
                // result, or TCPIP, yields true. If an exception skips this line, IsPollSuccess
                // keeps whatever value it had before.
                objClsCommon.IsPollSuccess = (Mode != "MODEM" || sConn != "");
            }
            catch (Exception ex)
            {
                // The exception is logged, shown and formatted, and the port is closed, but it is
                // not rethrown, so the finally block still writes the log status.
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "PollThread()", ExceptionLogging.ErrorPriority.High);
                objConsoleMessage.PrintPollingMessage(ex.Message);
                objClsCommon.FormatErrrMessage(ex.Message);
                objClsCommon.ClosePort();
            }
            finally
            {
                // Runs on success and on failure alike, writing the poll log from CommonClass's
                // SiteID and IsPollSuccess.
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsPollSuccess, "Polling");
                objClsCommon.FormatStatusMessage(@"=== STOP COMMDETAIL LOG ===");
                // Ends the polling thread by raising ThreadAbortException once the log has been
                // written.
                Thread.CurrentThread.Abort();
            }
        }
        #endregion
        #region Private Methods

        /// <summary>
        /// Asks the FSC to clear transactions up to the last date and sequence number held in
        /// CommonClass. The confirmation is answered N when the FSC warns that some bank
        /// transactions are unsent, and Y otherwise. Nothing is sent when either value is null or
        /// empty.
        /// </summary>
        private void ClearTransAfterPoll(SerialPort objSerialPort, string sid, string sUserName)
        {
            try
            {
                bool bDontClearTran = false;
                if (!string.IsNullOrEmpty(objClsCommon.LastTransDate) && !string.IsNullOrEmpty(objClsCommon.LastTransSequenceNumber))
                {
                    Thread.Sleep(100);
                    objClsCommon.SendCommand(@"CLEAR TRANSACTIONS " + objClsCommon.LastTransDate + " SEQUENCE " + objClsCommon.LastTransSequenceNumber + "\r\n");
                    // The reply ends either at the command prompt or at the question prompt that
                    // asks for confirmation.
                    objResultData = objClsCommon.WaitFor(">", @"? ");
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                    // This is an exact text match, so a warning worded differently would be
                    // answered Y.
                    if (objResultData.ToString().Contains(@"-- WARNING -- Some bank transactions have not been sent"))
                    {
                        objClsCommon.SendCommand("N\r\n");
                        bDontClearTran = true;
                    }
                    else
                    {
                        objClsCommon.SendCommand("Y\r\n");
                        bDontClearTran = false;
                    }
                    // Reads the FSC's response to the answer up to the next command prompt.
                    objResultData = objClsCommon.WaitFor(">");
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                    if (bDontClearTran)
                    {
                        objConsoleMessage.PrintPollingMessage(@"Transactions are not cleared");
                        
                    }
                    else
                    {
                        objConsoleMessage.PrintPollingMessage(@"Transactions are cleared");
                    }
                }
                else
                {
                    objConsoleMessage.PrintPollingMessage(@"No transactions are available to clear");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "ClearTransAfterPoll()", ExceptionLogging.ErrorPriority.High);
                // Rethrown after logging, so PollThread's catch block handles it and closes the
                // port.
                throw;
            }
        }

        private bool CheckUpdateCardAfterPoll(string sSiteId)
        {
            try
            {
                bool bUpdateCard = false;
                SqlParameter[] objSqlParamsInput = new SqlParameter[3];

                objSqlParamsInput[0] = new SqlParameter("@vSiteId", sSiteId);
                objSqlParamsInput[1] = new SqlParameter();
                objSqlParamsInput[1].ParameterName = "@bUpdate";
                objSqlParamsInput[1].Direction = ParameterDirection.Output;
                objSqlParamsInput[1].Size = 1;
                objSqlParamsInput[2] = new SqlParameter("@bClear", SqlDbType.Bit, 1);
                objSqlParamsInput[2].Direction = ParameterDirection.Output;

                // The scalar result is ignored; only the output parameters are read after the
                // call.
                SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure,
                    "stp_CheckUpdateCardAfterPoll", objSqlParamsInput);

                if (objSqlParamsInput[2].Value != DBNull.Value)
                {
                    bClearTransAfterPoll = Convert.ToInt16(objSqlParamsInput[2].Value) == 1 ? true : false;
                }
                else
                {
                    bClearTransAfterPoll = false;
                }

                if (objSqlParamsInput[1].Value != DBNull.Value)
                {
                    bUpdateCard = Convert.ToInt16(objSqlParamsInput[1].Value) == 1 ? true : false;
                }
                return bUpdateCard;

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "CheckUpdateCardAfterPoll()", ExceptionLogging.ErrorPriority.High);
                // Rethrown after logging; because this runs before connecting, PollThread ends
                // without touching the FSC.
                throw;
            }
        }

        /// <summary>
        /// Calls methods to carry out actual polling operation and inserts the retrieved transactions data in database.
        /// </summary>
        private void DoTransactions()
        {
            try
            {
                // Stays true until the first complete record has been checked as the header.
                // CheckHeader either returns true or throws, so only the first record is ever
                // checked.
                bool isHeadercheck = true;
                Thread.Sleep(100);
                // The XML is built in memory: the writer pair goes to CreateXMLForPolling for each
                // record, and the string writer goes to InsertPollTransData at the end.
                System.IO.StringWriter objStringWriter = new System.IO.StringWriter();
                XmlTextWriter objXmlTextWriter = new XmlTextWriter(objStringWriter);
                objXmlTextWriter.Formatting = Formatting.Indented;
                // Starts a TransData element holding a TransSite element with the site ID;
                // TransData itself is left open here.
                objXmlTextWriter.WriteStartDocument();
                objXmlTextWriter.WriteStartElement("TransData");
                objXmlTextWriter.WriteStartElement("TransSite");
                objXmlTextWriter.WriteString(objClsCommon.SiteID);
                objXmlTextWriter.WriteEndElement();

                // Empties the shared buffer so that text left by earlier steps does not mix into
                // the first record.
                objResultData.Remove(0, objResultData.Length);
                // A bare line ending, followed by a wait for the prompt, so that the listing
                // command is sent at a fresh prompt.
                objClsCommon.SendCommand("\r\n");
                objClsCommon.WaitFor(">");

                objClsCommon.SendCommand("SHOW TRANS CF\r\n");

                // The loop has no count or time limit of its own; it ends only at the prompt check
                // below, or when a called method throws.
                while (true)
                {
                    // Appends until a line end or prompt arrives, so a record may take several
                    // reads before it is complete.
                    objResultData.Append(objClsCommon.WaitForModemPoll("\r\n", ">"));

                    // A complete record line is printed, checked as the header if it is the first,
                    // and added to the XML. The buffer is then emptied and a carriage return asks
                    // the FSC for the next record.
                    if (objClsCommon.IsRecordString(objResultData.ToString()) && objResultData.ToString().EndsWith("\r\n"))
                    {
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                        if (isHeadercheck)
                        {
                            if (CheckHeader(objResultData.ToString()))
                            {
                                isHeadercheck = false;
                            }
                        }
                        objClsCommon.CreateXMLForPolling(objXmlTextWriter, objStringWriter, objResultData.ToString());


                        objResultData.Remove(0, objResultData.Length);
                        objClsCommon.SendCommand("\r");
                    }
                    else if (objResultData.ToString().EndsWith(">"))
                    {
                        // A trailing '>' alone does not end the listing: EndsWithPrompt must also
                        // accept the buffer, otherwise reading continues and keeps appending to
                        // it.
                        if (objClsCommon.EndsWithPrompt(objResultData))
                        {
                            break;
                        }
                    }
                }

                // The text that ended the listing, prompt included, is also passed to
                // CreateXMLForPolling before the XML is stored for the site.
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                objClsCommon.CreateXMLForPolling(objXmlTextWriter, objStringWriter, objResultData.ToString());
                objClsCommon.InsertPollTransData(objStringWriter, sid);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "DoTransactions()", ExceptionLogging.ErrorPriority.High);
                throw;
            }
        }

        /// <summary>
        /// Finds the column-letter line of the transaction header and sets CommonClass.DateIndex
        /// from it: 2 when the line starts with 'b' (long header), 5 otherwise (short header).
        /// Returns true or throws, never false.
        /// </summary>
        private bool CheckHeader(string sHeader)
        {
            try
            {
                // Line breaks become '/' and empty entries are dropped, then the second-to-last
                // line is taken. For example "x\r\nbcdfghi\r\n---\r\n" becomes "x/bcdfghi/---/",
                // which splits into three lines, and "bcdfghi" is checked. A '/' inside a line
                // also splits it. With fewer than two lines the index is -1, so an
                // IndexOutOfRangeException is logged and rethrown.
                sHeader = sHeader.Replace("\r\n", "/").Trim();
                char[] separator = { '/' };

                string[] arrLine = sHeader.Split(separator, StringSplitOptions.RemoveEmptyEntries);

                // short/long header check

                sHeader = arrLine[arrLine.Length - 2];

                // All seven lowercase letters must appear somewhere in the line; the match is
                // case-sensitive.
                if (sHeader.Contains("b") && sHeader.Contains("c") && sHeader.Contains("d") && sHeader.Contains("f")
                    && sHeader.Contains("g") && sHeader.Contains("h") && sHeader.Contains("i"))
                {
                    if (sHeader.IndexOf('b') == 0)
                    {
                        objClsCommon.DateIndex = 2; //long header
                    }
                    else
                    {
                        objClsCommon.DateIndex = 5; //short header
                    }

                    return true;
                }
                else
                {
                    throw new Exception("Invalid FSC transaction header received");
                }


            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "CheckHeader()", ExceptionLogging.ErrorPriority.High);
                throw;
            }
        }

        /// <summary>
        /// Connects to the Password secured FSC
        /// </summary>
        /// <param name="siteID">Specifies the site ID of the FSC</param>
        /// <param name="objport">Serial port instance</param>
        /// <returns>FSC connection status message</returns>
        private string ConnectFSC(string siteID, SerialPort objport)
        {
            String sRetVal = string.Empty;
            try
            {
                DataSet objds = new DataSet();
                SqlParameter objSqlParams = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                objSqlParams.Value = siteID;

                // Only the first row of the first table is used; an empty result throws at Rows[0]
                // and is logged and rethrown.
                objds = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo", objSqlParams);
                // The setting is upper-cased and trimmed, so for example " com " selects COM.
                switch (objds.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM":
                        Mode = "MODEM";
                        sRetVal = connFSC.ConnectToSiteFscPhone(objport, objds.Tables[0].Rows[0], siteID,
                                                        this.sUserId, "Polling");
                        break;
                    case "COM":
                        Mode = "COM";
                        sRetVal = connFSC.connectToFSCCOM(objport, objds.Tables[0].Rows[0], siteID,
                            this.sUserId, "Polling");
                        break;
                    case "TCPIP":
                        Mode = "TCPIP";
                        // Unlike the serial cases, no port is passed, and the after-poll flags go
                        // to the connect call instead.
                        sRetVal = connFSC.connectToFSCTCP(objds.Tables[0].Rows[0], siteID,
                            bUpdateCardAfterPoll, "Polling", bClearTransAfterPoll, this.sUserId);
                        break;
                    // Any other value, including an empty one, throws before Mode is assigned by
                    // this call.
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "PollEngine", "ConnectFSC()", ExceptionLogging.ErrorPriority.High);
                throw;
            }
            // For MODEM, PollThread treats an empty return as a failed connection.
            return sRetVal;
        }
        #endregion
    }
}
