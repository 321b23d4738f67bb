#region Namespaces
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;
using System.Data;
using System.ServiceProcess;
using System.IO;
using System.Net.Sockets;
using System.Data.SqlClient;
using DataBaseLayer;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using PhoenixNextGen.CommonServices;
#endregion Namespaces

namespace ServiceEngine
{
    /// <summary>
    /// Polls one site per PollThread call. Mode, sid, sUserId and both flags are instance fields,
    /// so concurrent PollThread calls on the same instance would share them.
    /// </summary>
    public class PollEngine
    {
        #region Class variables

        /// <summary>
        /// serial port object for com mode
        /// </summary>
        public SerialPort objSerPort = new SerialPort();
        //object for connections
        Connections connFSC = new Connections();
        CommonClass objClsCommon = new CommonClass();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();
        DatabaseMessage objDatabaseMessage = new DatabaseMessage();

        StringBuilder objResultData = new StringBuilder();
        string sid;//siteid
        string Mode;//connection mode
        StringBuilder finalMessage = new StringBuilder();//Stores final message
        string sUserId;//UserId
        bool bUpdateCardAfterPoll;//Specifies if card update required after poll
        bool bClearTransAfterPoll;//Specifies if transactions are required to be cleared

        //Card update
        CardUpdate objClsCardUpdate;
        #endregion Class Variables


        /// <summary>
        /// Takes object so it can run as a ParameterizedThreadStart. The argument must be a
        /// SqlParameter[] with at least 17 entries, since indexes 14 to 16 are read. The finally
        /// block always logs the poll status and then aborts the current thread.
        /// </summary>
        public void PollThread(Object objInputParams)
        {
            try
            {
                SqlParameter[] param = new SqlParameter[4];
                SqlParameter[] paramValues = (SqlParameter[])objInputParams;
                param[0] = new SqlParameter("@iPollingPollId", SqlDbType.Int, 1);
                param[0].Value = paramValues[14].Value.ToString();
                param[1] = new SqlParameter("@vPollingSiteId", SqlDbType.VarChar, 30);
                param[1].Value = paramValues[15].Value.ToString();
                param[2] = new SqlParameter("@vPollingUserId", SqlDbType.VarChar, 30);
                param[2].Value = paramValues[16].Value.ToString();

                string siteID = paramValues[16].Value.ToString();//site id
                sid = param[1].Value.ToString();
                sUserId = param[2].Value.ToString();
                string recFromComm = string.Empty;//Stores data received from comm
                //Check in the job whether we need to update card or not
                bUpdateCardAfterPoll = CheckUpdateCardAfterPoll(sid);

                
                #region Beginning of Polling Process

                // Both flags must be set before ConnectFSC runs, because in TCPIP mode they are
                // handed to connectToFSCTCP.
                objClsCommon.CommPort = objSerPort;
                objClsCommon.SiteID = sid;//Set the site id

                //Opens and Establishes Connection to FSC
                recFromComm = ConnectFSC(sid, objSerPort);
                //Proceed for polling only if connection mode is COM or connection mode is modem then modem must be connected!!
                if ((Mode == "COM") || ((Mode == "MODEM") && (recFromComm != string.Empty)))
                {
                    // Reached for COM, or for MODEM with a non-empty connect reply. An empty reply
                    // in MODEM mode skips polling without raising an exception.
                    objConsoleMessage.PrintPollingMessage("Doing Poll process ....");
                    //Start polling and get the transactions
                    DoTransactions();
                    Thread.Sleep(1000);
                    //Check in the job whether transactions are required to be cleared
                    if (bClearTransAfterPoll == true)
                    {
                        // Must follow DoTransactions. It clears up to objClsCommon.LastTransDate
                        // and LastTransSequenceNumber and sends nothing when either is empty.
                        ClearTransAfterPoll(objSerPort, sid, sUserId);//Clear transactions after poll
                    }
                    #region Update Cards On FSC After Polling Process
                    //If site update indicator set to true, then update the cards in FSC

                    if (bUpdateCardAfterPoll)
                    {
                        //Obtains the needed details and carry out the update
                        objClsCardUpdate = new CardUpdate();
                        objClsCardUpdate.ConnectSiteForCardUpdate(objSerPort, sid, siteID);

                    }

                    #endregion Update Cards On FSC After Polling Process

                    objConsoleMessage.PrintPollingMessage("Polling process done successfully");
                    objDatabaseMessage.PollingMessageStatus(sid, true, "Polling process done successfully", sUserId);
                    if (objClsCommon.MenuEnabled)
                        objClsCommon.COMFSCMenuEnable();//Enable main menu if disabled

                    //Send Bye Command to disconnect from FSC
                    objResultData = objClsCommon.SendByeCommand();
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                    objClsCommon.ClosePort();//Closes TCP Connection or COM Port
                }
                else if (Mode == "TCPIP")
                {
                    // In TCPIP mode no commands, Bye or ClosePort are sent here. connectToFSCTCP
                    // already received the card update and clear flags.
                    objConsoleMessage.PrintPollingMessage("Polling process done successfully");
                    objDatabaseMessage.PollingMessageStatus(sid, true, "Polling process done successfully", sUserId);

                }
                // Reset so a later call on this instance does not reuse it. bClearTransAfterPoll
                // is re-read on every call.
                bUpdateCardAfterPoll = false;
                // Only set on the normal path. The finally block logs whatever value IsPollSuccess
                // holds.
                objClsCommon.IsPollSuccess = (Mode != "MODEM") || (recFromComm != string.Empty);
                #endregion End of Polling Process
            }
            catch (Exception ex)
            {
                //If anything went wrong, display error message
                objConsoleMessage.PrintPollingMessage(ex.Message);
                objClsCommon.FormatErrrMessage(ex.Message);
                // The port is closed here as well, since the normal path's ClosePort is skipped
                // when an exception is thrown.
                objClsCommon.ClosePort();//Closes port

            }
            finally
            {

                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsPollSuccess, "Polling");
                //Logs the host commm detail file message
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                //Abort the thread
                Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Clear the transaction from FSC site based on last date and sequence number
        /// after completing poll
        /// </summary>
        /// <param name="objSerialPort"></param>
        /// <param name="sid"></param>
        /// <param name="sUserName"></param>
        private void ClearTransAfterPoll(SerialPort objSerialPort, string sid, string sUserName)
        {
            try
            {
                bool bWarning = false;//used for warning
                // Both values must be non-empty, otherwise no CLEAR command is sent.
                if (!string.IsNullOrEmpty(objClsCommon.LastTransDate) && !string.IsNullOrEmpty(objClsCommon.LastTransSequenceNumber))
                {
                    Thread.Sleep(100);
                    objClsCommon.SendCommand("CLEAR TRANSACTIONS " + objClsCommon.LastTransDate + " SEQUENCE " + objClsCommon.LastTransSequenceNumber + "\r\n");
                    // Either the command prompt or a "? " confirmation question ends the wait. A Y
                    // or N reply is sent in both cases.
                    objResultData = objClsCommon.WaitFor(">", "? ");
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                    // When the controller warns that bank transactions are unsent, the answer is N
                    // so nothing is cleared. Otherwise Y confirms.
                    if ((objResultData.ToString()).Contains("-- WARNING -- Some bank transactions have not been sent"))
                    {
                        objClsCommon.SendCommand("N\r\n");
                        bWarning = true;
                    }
                    else
                    {
                        objClsCommon.SendCommand("Y\r\n");
                        bWarning = false;
                    }

                    // Waits for the prompt so the next command is not sent while the reply is
                    // still arriving.
                    objResultData = objClsCommon.WaitFor(">");
                    objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                    if (bWarning)
                        objConsoleMessage.PrintPollingMessage("Transactions are not cleared");
                    else
                        objConsoleMessage.PrintPollingMessage("Transactions are cleared");

                }
                else
                {
                    objConsoleMessage.PrintPollingMessage("No transactions are available to clear");
                }
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Checks whether there are any jobs in the queue waiting for update after poll
        /// </summary>
        /// <param name="sSiteId">SiteId</param>
        /// <returns></returns>
        private bool CheckUpdateCardAfterPoll(string sSiteId)
        {
            // Also sets bClearTransAfterPoll from @bClear and returns @bUpdate. A NULL output
            // reads as false, and only the value 1 counts as true.
            try
            {
                SqlParameter[] paramArray = new SqlParameter[3];
                paramArray[0] = new SqlParameter("@vSiteId", sSiteId);
                paramArray[1] = new SqlParameter();
                paramArray[1].ParameterName = "@bUpdate";
                paramArray[1].Direction = ParameterDirection.Output;
                // No SqlDbType is given, so the value comes back in the parameter's default type.
                // Convert.ToInt16 below must be able to parse it.
                paramArray[1].Size = 1;
                paramArray[2] = new SqlParameter("@bClear", SqlDbType.Bit, 1);
                paramArray[2].Direction = ParameterDirection.Output;

                // The scalar result is ignored. Only the output parameters are read after the
                // call.
                SqlHelper.ExecuteScalar(Connections._ConnString,
                    CommandType.StoredProcedure, "stp_CheckUpdateCardAfterPoll", paramArray);

                if (paramArray[2].Value != System.DBNull.Value)
                {
                    bClearTransAfterPoll = Convert.ToInt16(paramArray[2].Value) == 1 ? true : false;
                }
                else
                {
                    bClearTransAfterPoll = false;
                }

                if (paramArray[1].Value != System.DBNull.Value)
                {
                    return Convert.ToInt16(paramArray[1].Value) == 1 ? true : false;
                }
                return false;

            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Sends SHOW TRANS CF and writes each record into XML under TransData, with TransSite
        /// first. The text is then passed to InsertPollTransData. Exceptions propagate to
        /// PollThread.
        /// </summary>
        private void DoTransactions()
        {
            try
            {
                // Stays true until a header passes. CheckHeader either returns true or throws, so
                // only the first record chunk is checked.
                bool bFlag = true;

                Thread.Sleep(100);

                StringWriter objSWriter = new StringWriter();
                XmlTextWriter xmlWriter = new XmlTextWriter(objSWriter);
                xmlWriter.Formatting = Formatting.Indented;

                xmlWriter.WriteStartDocument();
                xmlWriter.WriteStartElement("TransData");
                xmlWriter.WriteStartElement("TransSite");
                xmlWriter.WriteString(objClsCommon.SiteID);
                xmlWriter.WriteEndElement();

                // Drops leftover output from earlier commands so only this listing is parsed.
                objResultData.Remove(0, objResultData.Length);
                // A bare CRLF and a wait for ">" sync to a prompt before the listing is requested.
                objClsCommon.SendCommand("\r\n");
                objClsCommon.WaitFor(">");

                objClsCommon.SendCommand("SHOW TRANS CF\r\n");

                // Ends only at the break below or by an exception.
                while (true)
                {
                    objResultData.Append(objClsCommon.WaitForModemPoll("\r\n", ">"));

                    // A chunk is handled only when it is a complete record ending in CRLF. Partial
                    // data stays in objResultData and is extended on the next pass.
                    if ((objClsCommon.IsRecordString(objResultData.ToString())) && (objResultData.ToString().EndsWith("\r\n")))
                    {

                        //Log the outputput received
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                        if (bFlag)
                        {
                            if (CheckHeader(objResultData.ToString()))
                                bFlag = false;
                        }


                        objClsCommon.CreateXMLForPolling(xmlWriter, objSWriter, objResultData.ToString());
                        objResultData.Remove(0, objResultData.Length);
                        objClsCommon.SendCommand("\r");

                    }
                    else if ((objResultData.ToString().EndsWith(">")) && (objClsCommon.EndsWithPrompt(objResultData) == true))
                    {
                        // A trailing '>' alone is not enough. EndsWithPrompt must also accept the
                        // buffer.
                        break;
                    }

                }

                //Logs the received data
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                // The remainder read before the prompt is also handed to CreateXMLForPolling.
                objClsCommon.CreateXMLForPolling(xmlWriter, objSWriter, objResultData.ToString());

                //Call insert procedure to insert the transactions in T_POLL_TRANIN
                objClsCommon.InsertPollTransData(objSWriter, sid);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Checks the header format and the format of data to be fetched from FSC during Poll Process
        /// </summary>
        /// <param name="sHeader">Header string</param>
        /// <returns></returns>
        private bool CheckHeader(string sHeader)
        {
            try
            {
                // Example: "HDR\r\nbcdfghi\r\nEND\r\n" becomes "HDR/bcdfghi/END/" and splits into
                // three parts, so lastPart is "bcdfghi". With fewer than two non-empty parts the
                // index goes negative and an IndexOutOfRangeException is thrown.
                sHeader = sHeader.Replace("\r\n", "/").Trim();
                char[] charSeparator = new char[] { '/' };
                string lastPart;
                string[] stringArray = sHeader.Split(charSeparator, StringSplitOptions.RemoveEmptyEntries);
                lastPart = stringArray[stringArray.Length - 2];
                // All of b, c, d, f, g, h and i must appear, in any order. Otherwise the exception
                // ends the poll.
                if ((lastPart.Contains('b')) && (lastPart.Contains('c')) && (lastPart.Contains('d')) &&
                    (lastPart.Contains('f')) && (lastPart.Contains('g')) && (lastPart.Contains('h')) && (lastPart.Contains('i')))
                {
                    // A field list starting with 'b' sets DateIndex to 2. Any other order sets it
                    // to 5.
                    if (lastPart.IndexOf('b') == 0)
                        objClsCommon.DateIndex = 2;
                    else
                        objClsCommon.DateIndex = 5;
                    return true;
                }
                else
                    throw new Exception("Invalid FSC transaction header received");
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Reads the connection info of a site and connects to its FSC host
        /// by the configured connection mode
        /// </summary>
        /// <param name="siteID">Site id</param>
        /// <param name="objport">Serial port used for modem and com mode</param>      
        /// <returns></returns>
        private string ConnectFSC(string siteID, SerialPort objport)
        {

            // Sets Mode from DefaultConn of the first row and returns the connect output. A site
            // with no row throws.
            string connectOutput = string.Empty;//stores output from port
            try
            {

                DataSet objDataSet = new DataSet();//Stores data for a site id
                //Obtains connection info for the site
                SqlParameter param;

                param = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                param.Value = siteID;
                objDataSet = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo", param);

                // Trimmed and upper-cased, so " modem " matches MODEM. Any other value throws.
                switch (objDataSet.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM":
                        //Dial and connect to modem
                        Mode = "MODEM";
                        connectOutput = connFSC.ConnectToSiteFscPhone(objport, objDataSet.Tables[0].Rows[0], siteID,
                            sUserId, "Polling");
                        break;

                    case "COM":
                        //Connect to com port
                        Mode = "COM";
                        connectOutput = connFSC.connectToFSCCOM(objport, objDataSet.Tables[0].Rows[0], siteID,
                            sUserId, "Polling");
                        break;

                    case "TCPIP":
                        //Open a TCP transaction
                        Mode = "TCPIP";
                        // TCPIP uses no serial port and receives both flags, so
                        // CheckUpdateCardAfterPoll must already have run.
                        connectOutput = connFSC.connectToFSCTCP(objDataSet.Tables[0].Rows[0], siteID,
                            bUpdateCardAfterPoll, "Polling", bClearTransAfterPoll, sUserId);
                        break;
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch
            {
                throw;
            }
            return connectOutput;

        }




    }
}
