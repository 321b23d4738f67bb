/*
 * Drives an interactive terminal session with a remote site controller. It reads a site id,
 * command, connection type and user id from a parameter array, looks up the site's connection row,
 * and opens a modem, COM or TCP link. For serial links it then relays commands queued in the
 * database to the site and stores each reply back. The class also holds a TCP login dialog built
 * on Send and Receive over a shared socket, plus disconnect, logout and log-writing helpers. State
 * passes between calls through fields: Response collects socket text until a caller clears it,
 * status tells PrintOutPutForTerminalEngine when to flush its buffer to the dated log file, and
 * arInfo and strData feed the command checks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Configuration;
using System.Linq;
using System.Text;
using System.Data.SqlClient;
using DataBaseLayer;
using System.ServiceProcess;
using Microsoft.Win32;
using System.Net.Sockets;
using System.Net;
using System.IO;
using System.IO.Ports;
using System.Threading;

namespace ServiceEngine
{
    /// <summary>
    /// All session state lives in instance fields shared by every method, so overlapping calls on
    /// one instance would share the same socket, serial port and buffers.
    /// </summary>
    class TerminalEngine
    {
        #region "Variable Declaration"

        /// <summary>
        /// Opens the MODEM, COM and TCP links in TerminalConnection.
        /// </summary>
        Connections objConnection = new Connections();

        /// <summary>
        /// Receives the serial port and site id in TerminalEngineConnection. The command loop
        /// sends, waits and closes the port through it.
        /// </summary>
        CommonClass objClsCommon = new CommonClass();

        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        DatabaseMessage objDatabaseMessage = new DatabaseMessage();

        /// <summary>
        /// One serial port shared by objClsCommon, the connection helpers, the serial branches of
        /// DisConnect and the MODEM and COM command checks.
        /// </summary>
        SerialPort objSerialPort = new SerialPort();

        /// <summary>
        /// Reused message buffer. It is cleared and refilled before each console or database
        /// report, and replaced by the StringBuilder returned from the serial connect calls and
        /// from WaitFor.
        /// </summary>
        StringBuilder objResultData = new StringBuilder();

        String treminalIpCmd = String.Empty;

        /// <summary>
        /// Output collected by CommandCheckForTCPIP. TerminalConnection returns it.
        /// </summary>
        string recData = string.Empty;

        //Printer log writer
        private StreamWriter SW;

        /// <summary>
        /// Minutes read by TimeCheck from the span since startTime.
        /// </summary>
        int timeDuration;

        DateTime startTime;

        //Socket Connection
        private Socket m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);

        string received = string.Empty;

        /// <summary>
        /// Text read from the TCP socket. Both Receive overloads append to it, so callers clear it
        /// before each exchange and then test the accumulated text for prompts.
        /// </summary>
        private string Response;

        /// <summary>
        /// User id copied from the input parameters and passed to the connection helpers.
        /// </summary>
        string strUserName = String.Empty;

        string timeCheck = String.Empty;

        string siteIdForConnection = string.Empty;

        /// <summary>
        /// When true, the next PrintOutPutForTerminalEngine call writes the buffered finalMessage
        /// to the log file and sets this back to false.
        /// </summary>
        bool status;

        string strTemp = string.Empty;

        /// <summary>
        /// Serial text gathered by CommandCheckForMODEM and CommandCheckForCOM. Both append to it.
        /// </summary>
        string strData = string.Empty;

        string printCommand = string.Empty;

        char[] splitter = new char[] { };

        /// <summary>
        /// Command tokens examined by the three CommandCheck methods. The array starts as three
        /// null entries until something replaces it.
        /// </summary>
        string[] arInfo = new string[3];

        /// <summary>
        /// Console output buffered by PrintOutPutForTerminalEngine until status allows a flush to
        /// the log.
        /// </summary>
        StringBuilder finalMessage = new StringBuilder();

        /// <summary>
        /// Pairs a socket with a 1024-byte receive buffer. Each Receive call makes a fresh one, so
        /// one socket read returns at most 1024 bytes.
        /// </summary>
        public class SocketPacket
        {
            public Socket thisSocket;
            public byte[] dataBuffer = new byte[1024];
        }

        #endregion

        /// <summary>
        /// Expects objInputParam to be a SqlParameter array of at least 21 entries: index 17 is the
        /// site id, 18 the command, 19 the connection type and 20 the user id. The copying runs
        /// before the try, so a bad cast or a short array throws to the caller with no closing
        /// message. Failures inside the try are logged, printed and stored for the site with a
        /// False flag, and the finally block then reports the window closed.
        /// </summary>
        public void TerminalEngineConnection(object objInputParam)
        {

            SqlParameter[] sParameter = new SqlParameter[4];

            SqlParameter[] sConParameter = (SqlParameter[])objInputParam;

            string siteIPAddress = string.Empty;

            //@vTerminalSiteId
            sParameter[0] = new SqlParameter("@vTerminalSiteId", SqlDbType.VarChar, 50);
            sParameter[0].Value = sConParameter[17].Value.ToString();

            siteIdForConnection = sConParameter[17].Value.ToString(); 

            //@vConnectionType
            sParameter[1] = new SqlParameter("@vConnectionType", SqlDbType.VarChar, 20);
            sParameter[1].Value = sConParameter[19].Value.ToString();

            //@vSendCommand
            sParameter[2] = new SqlParameter("@vSendCommand", SqlDbType.VarChar, 100);
            sParameter[2].Value = sConParameter[18].Value.ToString();

            //@vTerminalUserId
            sParameter[3] = new SqlParameter("@vTerminalUserId", SqlDbType.VarChar, 50);
            sParameter[3].Value = sConParameter[20].Value.ToString();

            if (sParameter[3].Value != DBNull.Value && sParameter[3].Value != System.DBNull.Value)
            {
                strUserName = sParameter[3].Value.ToString();
            }

            treminalIpCmd = sParameter[2].Value.ToString();

            try
            {
                // The command loop works through objClsCommon, so it must hold the same port and
                // site id the connect call will use.
                objClsCommon.CommPort = objSerialPort;

                objClsCommon.SiteID = siteIdForConnection;

                if (sParameter[0].Value != System.DBNull.Value && sParameter[1].Value != System.DBNull.Value)
                {
                    objClsCommon.FormatStatusMessage("Terminal window open");

                    TerminalConnection(sParameter[0].Value.ToString(), sParameter[1].Value.ToString());
                }
               
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "TerminalEngineConnection()", 8);

                // Clearing and then appending reuses the one buffer for the error text sent to
                // both the console and the database.
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append(ex.Message);

                objConsoleMessage.PrintTerminalWindowMessage(objResultData);

                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, Boolean.FalseString);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("Terminal window closed");
            }
        }

        /// <summary>
        /// Serial-link command loop. It polls the database every 3 seconds for a queued command,
        /// sends it through objClsCommon, waits for a prompt, and prints and stores the reply. It
        /// ends on 'DisConnect FSC' or 'BYE', or when the timer expires. The error path closes the
        /// port and rethrows.
        /// </summary>
        private void DoExecuteTerminalWindowCommands()
        {
            // 3 * 60 * 1000 = 180000 ms, three minutes.
            TimerControl objTimerControl = new TimerControl(3 * 60 * 1000);
         
            try
            {
                bool flag = false;

                //to request inputs
                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, Boolean.TrueString);
                // The connect output still in objResultData was stored just above. Clearing it
                // keeps that text out of later reports.
                objResultData.Remove(0, objResultData.Length);
                Thread.Sleep(5000);
                objTimerControl.Enabled = true;

                while (true)
                {
                    //Stop once no command has arrived before the timer expires
                    if (objTimerControl.Expired == true)
                        break;

                    // The three output parameters receive the site id, command and connection
                    // type. The input parameter names the site this loop serves.
                    SqlParameter[] objParam = new SqlParameter[4];

                    objParam[0] = new SqlParameter("@terminalSiteId", SqlDbType.VarChar, 50);
                    objParam[0].Direction = ParameterDirection.Output;

                    objParam[1] = new SqlParameter("@sendcommand", SqlDbType.VarChar, 50);
                    objParam[1].Direction = ParameterDirection.Output;
                    
                    objParam[2] = new SqlParameter("@connectionType", SqlDbType.VarChar, 50); 
                    objParam[2].Direction = ParameterDirection.Output;

                    objParam[3] = new SqlParameter("@connectedSiteID", SqlDbType.VarChar, 50);
                    objParam[3].Direction = ParameterDirection.Input;
                    objParam[3].Value = objClsCommon.SiteID;

                    // ExecuteScalar is used only to fill the output parameters. Its return value
                    // is discarded.
                    SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_GetUpdatedInputRecordsForTerminalEngine", objParam);

                    // All three outputs must be non-null. Otherwise nothing is queued, and the
                    // loop just sleeps and polls again.
                    if (objParam[0].Value != System.DBNull.Value && objParam[1].Value != System.DBNull.Value && objParam[2].Value != System.DBNull.Value)
                    {
                        objTimerControl.Interval = 3 * 60 * 1000;

                        // 'DisConnect FSC' must match exactly, while 'bye' matches in any letter
                        // case. Either one stops the loop without being sent to the site.
                        if (objParam[1].Value.ToString() == "DisConnect FSC" || objParam[1].Value.ToString().ToUpper().Equals("BYE"))
                        {
                            objTimerControl.Enabled = false;
                            break;
                        }

                        //Send command
                        objClsCommon.SendCommand(objParam[1].Value.ToString());

                        //Wait for expected response
                        objResultData = objClsCommon.WaitFor("CATEGORY: ", "$", "'RETURN' key", ">", "? ", ": ", "BYE!\r\n");

                        // Once any reply shows an 'L>' prompt, flag stays true for the rest of the
                        // loop. The exit then sends Ctrl+C and BYE before closing the port.
                        if (objResultData.ToString().Contains("L>"))
                        {
                            //To return to Security menu
                            flag = true;
                        }
                        
                        //Print after every command execution
                        objConsoleMessage.PrintTerminalWindowMessage(objResultData);

                        //Store the last result into database
                        objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, Boolean.TrueString);
                    }

                    //Poll every 3 seconds
                    Thread.Sleep(3000);
                }

                // Exit sequence taken only after an 'L>' prompt: send CommonClass.sCmdCtrlC, wait
                // for '>', then run the BYE exchange and print its reply.
                if (flag)
                {
                    objClsCommon.SendCommand(CommonClass.sCmdCtrlC);
                    objClsCommon.WaitFor(">");

                    objResultData = objClsCommon.SendByeCommand();

                    //Print 
                    objConsoleMessage.PrintTerminalWindowMessage(objResultData);

                }

                //Close the siteport
                objClsCommon.ClosePort();

                // The closing record is the literal 'DisConnect FSC' with False, the same text
                // DisConnect writes through Update.
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append("DisConnect FSC");

                //Update status as empty
                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, Boolean.FalseString);
                
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append("Terminal Engine is disconnected with the site " + objClsCommon.SiteID);

                //Print 
                objConsoleMessage.PrintTerminalWindowMessage(objResultData);
            }
            catch (Exception ex)
            {
                // Closes the port before storing the error, then rethrows so TerminalConnection
                // logs the failure too.
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "DoExecuteTerminalWindowCommands()", 8);

                //Close the port
                objClsCommon.ClosePort();

                objResultData.Remove(0, objResultData.Length);
                objResultData.Append(ex.Message);

                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, Boolean.FalseString);

                throw;
            }
            finally
            {
                objTimerControl = null;
            }
        }

        /// <summary>
        /// Returns 'DisConnect' once the Minutes component of the time since startTime reaches 3,
        /// and 'Connected' otherwise. It tears the link down through DisConnect only when
        /// connectionStatus is 'Already Connected'. Example: 3 min 20 s gives Minutes = 3, which is
        /// at least 3, so the timeout is logged.
        /// </summary>
        protected string TimeCheck(string connectionType, string siteID, string connectionStatus)
        {
            string sTimeOut = string.Empty;

            try 
	        {
                TimeSpan ts = DateTime.Now - startTime;

                timeDuration = Convert.ToInt32(ts.Minutes.ToString());

                if (timeDuration >= 3)
                {
                    //To disconnect the connection based on the type of connection
                    PrintConnectionInfoForTerminalEngine("Timeout occured...\r\n");

                    if (connectionStatus == "Already Connected")
                    {   
                        DisConnect(connectionType, siteID);
                    }

                    sTimeOut = "DisConnect";
                }
                else
                {
                    sTimeOut = "Connected";
                }
               
	        }
	        catch (Exception ex)
	        {
		        ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine","TimeCheck()",8);
                throw;
	        }

            return sTimeOut;
        }

        /// <summary>
        /// Sends ASCII 3 (Ctrl+C) to get back to a '&gt;' prompt, exchanges BYE, and closes the
        /// socket or serial port. It then records 'DisConnect FSC' with False and sets status so
        /// the next output print is flushed to the log. Any connection type other than the three
        /// goes straight to the database update.
        /// </summary>
        private void DisConnect(string connectionType, string siteID)
        {            
	        try
	        {
                if (connectionType == "TCPIP")
                {
                    Response = string.Empty;
                    // Send adds a newline after the control character.
                    Send(Convert.ToChar(3).ToString());
                    // This waits for a ">" prompt. Each read blocks until data arrives or the
                    // socket receive timeout expires.
                    while (!Response.ToUpper().Contains(">"))
                    {
                        Receive(strUserName, siteID, "Terminal Engine");
                    }
                    SendByeCommand();
                    // Shutdown stops both directions before Close releases the socket.
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();
                }
                else if (connectionType == "MODEM")
                {
                    string m_response = string.Empty;

                    // The serial loops call ReadExisting repeatedly with no pause and no count
                    // limit. They return only once a '>' has arrived.
                    objSerialPort.Write(Convert.ToChar(3).ToString());

                    while (!m_response.ToUpper().Contains(">"))
                    {
                        m_response += objSerialPort.ReadExisting();
                    }
                    
                    SendByeCommand(objSerialPort);
                    ClosePort(objSerialPort);
                }
                else if (connectionType == "COM")
                {
                    // Same sequence as the MODEM branch. Both serial types share objSerialPort.
                    string m_response = string.Empty;
                    objSerialPort.Write(Convert.ToChar(3).ToString());
                    while (!m_response.ToUpper().Contains(">"))
                    {
                        m_response += objSerialPort.ReadExisting();
                    }
                    SendByeCommand(objSerialPort);
                    ClosePort(objSerialPort);
                }

                //Update status as empty
                Update(siteID, "DisConnect FSC", "False");

                status = true;

                PrintConnectionInfoForTerminalEngine("Terminal Engine is disconnected with the site " + siteID);
	        }
	        catch (Exception ex)
	        {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "DisConnect()", 8);

                // On failure, MODEM and COM close the port. Every other type, including unknown
                // ones, shuts down and closes the socket before rethrowing.
                if (connectionType.Equals("MODEM") || connectionType.Equals("COM"))
                {   
                    ClosePort(objSerialPort);
                }
                else
                {
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();
                }  
		        
                throw;
	        }     
        }

        /// <summary>
        /// Closes and disposes the port only if it is open. A port that is already closed is left
        /// as it is. Errors are logged and rethrown.
        /// </summary>
        private void ClosePort(SerialPort objSerialPort)
        {
            try
            {
                if (objSerialPort.IsOpen)
                {
                    objSerialPort.Close();
                    objSerialPort.Dispose();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "ClosePort()", 8);

                throw;
            }
        }

        /// <summary>
        /// Decides whether the tokens in arInfo name a command whose output must be read now. A
        /// match needs the first token to contain 'S' or 'PR' and the second to contain 'CA', 'AC',
        /// 'TR' or 'SY'; case is ignored. Example: {'show','card'} matches because 'SHOW' has S and
        /// 'CARD' has CA. A match with a length other than 3 polls the socket until the text shows
        /// 'L&gt;' or ends in ':' or '?'. The text is then saved in recData and logged, and the
        /// method returns true.
        /// </summary>
        private bool CommandCheckForTCPIP()
        {
            try
            {
                if (arInfo.Length > 1)
                {
                    if ((arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("CA")) ||
                       (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("CA")) ||
                       (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("AC")) ||
                       (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("AC")) ||
                       (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("TR")) ||
                       (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("TR")) ||
                       (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("SY")) ||
                       (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("SY")) ||
                       arInfo[0].Length == 1 && arInfo.Length == 1                       
                    )
                    {
                        // A third token makes the method return false even after a match, so no
                        // output is read.
                        if (arInfo.Length == 3)
                        {
                            return false;
                        }
                        // Receive() waits about a second per pass and returns at once if nothing
                        // is buffered, so this loop keeps polling until one of the prompt endings
                        // appears.
                        do
                        {
                            Receive();
                            recData = Response;

                        } while (!recData.ToUpper().Contains("L>") && !recData.Trim().EndsWith(":") && !recData.Trim().EndsWith("?"));
                        // Response is cleared so the next exchange starts empty. The text is kept
                        // in recData.
                        Response = string.Empty;
                        status = true;
                        PrintOutPutForTerminalEngine(recData);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "CommandCheckForTCPIP()", 8);
                throw;
            }
        }

        /// <summary>
        /// Same token rules as CommandCheckForTCPIP, but this one reads the serial port and waits
        /// for 'R&gt;' instead of 'L&gt;'.
        /// </summary>
        private bool CommandCheckForMODEM()
        {   
            try
            {
                if (arInfo.Length > 1)
                {
                    if ((arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("CA")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("CA")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("AC")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("AC")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("TR")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("TR")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("SY")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("SY")) ||
                      arInfo[0].Length == 1 && arInfo.Length == 1
                      )
                    {
                        if (arInfo.Length == 3)
                        {
                            return false;
                        }

                        // strData is not cleared before this loop, so earlier text is included in
                        // both the prompt test and the printed output.
                        do
                        {
                            strTemp = objSerialPort.ReadExisting();
                            strData += strTemp;
                        } while (!strData.ToUpper().Contains("R>") && !strData.Trim().EndsWith(":") && !strData.Trim().EndsWith("?"));

                        status = true;
                        PrintOutPutForTerminalEngine(strData);

                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "CommandCheckForMODEM()", 8);
                throw;
            }
        }

        /// <summary>
        /// Same token rules as the TCP and MODEM checks, but this one waits on the serial port for
        /// 'P&gt;'.
        /// </summary>
        private bool CommandCheckForCOM()
        {
            try
            {
                if (arInfo.Length > 1)
                {
                    if ((arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("CA")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("CA")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("AC")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("AC")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("TR")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("TR")) ||
                      (arInfo[0].ToUpper().Contains("S") && arInfo[1].ToUpper().Contains("SY")) ||
                      (arInfo[0].ToUpper().Contains("PR") && arInfo[1].ToUpper().Contains("SY")) ||
                      arInfo[0].Length == 1 && arInfo.Length == 1
                      )
                    {
                        if (arInfo.Length == 3)
                        {
                            return false;
                        }

                        // As in the MODEM check, strData keeps whatever it already held, so old
                        // text takes part in the prompt test.
                        do
                        {
                            strTemp = objSerialPort.ReadExisting();
                            strData += strTemp;
                        } while (!strData.ToUpper().Contains("P>") && !strData.Trim().EndsWith(":") && !strData.Trim().EndsWith("?"));
                        status = true;
                        PrintOutPutForTerminalEngine(strData);
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "CommandCheckForCOM()", 8);
                throw;
            }
        }

        /// <summary>
        /// Writes one status row through stp_UpdateTerminalEngine. The message goes as a Text
        /// parameter, and the flag is passed as a string such as 'True' or 'False'.
        /// </summary>
        private void Update(string siteID, string message, string flag)
        {
            try
            {
                SqlParameter[] sParameter = new SqlParameter[3];

                sParameter[0] = new SqlParameter("@vSiteId", siteID);
                
                sParameter[1] = new SqlParameter("@vrecData", SqlDbType.Text, 80000000);
                sParameter[1].Value = message;

                sParameter[2] = new SqlParameter("@vFlag", flag);

                SqlHelper.ExecuteScalar(Connections._ConnString, CommandType.StoredProcedure, "stp_UpdateTerminalEngine", sParameter);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Update()", 8);
                throw;
            }
        }

        /// <summary>
        /// TCP logout: sends BYE, then polls with Receive() about once a second until 'BYE!'
        /// appears in any letter case, and echoes the reply to the console.
        /// </summary>
        private void SendByeCommand()
        {
            try
            {
                Response = string.Empty;
                Send("BYE");
                do
                {
                    Receive();
                } while (!Response.ToUpper().Contains("BYE!"));
                Console.Write(Response);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "SendByeCommand()", 8);
                throw;
            }    
        }

        /// <summary>
        /// Writes BYE followed by CR LF itself, because SerialPort.Write adds no line ending. It
        /// then reads until 'BYE!' appears in any case.
        /// </summary>
        private void SendByeCommand(SerialPort objSerialPort)
        {
            try
            {
                
                objSerialPort.Write("BYE" + Convert.ToChar(13) + Convert.ToChar(10));
                
                string byeResponse = string.Empty;
                
                do
                {
                    byeResponse += objSerialPort.ReadExisting();
                } while (!byeResponse.ToUpper().Contains("BYE!"));
                
                Console.Write(byeResponse);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "SendByeCommand()", 8);
                throw;
            }
        }

        /// <summary>
        /// Looks up the site's connection row with stp_GetSiteConnectInfo and dispatches on
        /// connectionType. MODEM and COM connect over objSerialPort and then run the
        /// database-driven command loop. TCPIP only calls the connection helper's TCP login; this
        /// method runs no command loop for it. Any other type throws. An empty result table makes
        /// Rows[0] throw, which is logged and rethrown. The method returns recData, which only
        /// CommandCheckForTCPIP fills.
        /// </summary>
        public String TerminalConnection(string siteID, string connectionType)
        {
            DataSet errDS = new DataSet();

            SqlParameter errorParamaterSiteId = null;

            try
            {   
                errDS = new DataSet();
                errorParamaterSiteId = new SqlParameter("@vSiteId", SqlDbType.VarChar,20);
                errorParamaterSiteId.Value = siteID;
                errDS = SqlHelper.ExecuteDataset
                (Connections._ConnString, "stp_GetSiteConnectInfo", errorParamaterSiteId);

                switch (connectionType)
                {
                    case "MODEM":
                        // The serial connect result goes into objResultData, which
                        // DoExecuteTerminalWindowCommands stores as its first report.
                        objResultData = objConnection.ConnectToSiteFSCPhoneForTerminal(objSerialPort, errDS.Tables[0].Rows[0], siteID, strUserName);
                        DoExecuteTerminalWindowCommands();
                        break;

                    case "TCPIP":
                        {
                            objConnection.ConnectToFSCTCPForTerminalWindow(errDS.Tables[0].Rows[0], siteID, "Terminal Engine", strUserName);
                        }
                        break;

                    case "COM":
                        objResultData = objConnection.ConnectToFSCCOMForTerminal(objSerialPort, errDS.Tables[0].Rows[0], siteID, strUserName);
                        DoExecuteTerminalWindowCommands();
                        break;

                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
                
                return recData;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "TerminalConnection()", 8);
                throw;
            }
        }
#region "LOG WRITER"

        //This method is used to print log inside the console window
        public void PrintOutPutForTerminalEngine(string sOutPutMessage)
        {
            // Every message goes to the console and into finalMessage. Only when status is true is
            // the whole buffer appended to the LogFile setting plus year\MM\dd\TerminalEngine.txt;
            // status then returns to false and the buffer is emptied. Example: two prints with
            // status false, then one with status true, put all three timestamped messages into one
            // log entry. This local SW hides the field of the same name.
            StreamWriter SW;
            string directoryName;
            try
            {
                Console.ForegroundColor = ConsoleColor.DarkMagenta;
                Console.Write("\r\n" + DateTime.Now.ToString() + " : " + sOutPutMessage + "\r\n");

                finalMessage.Append("\r\n" + DateTime.Now.ToString() + " : " + sOutPutMessage + "\r\n");

                if (status == true)
                {
                    // The LogFile setting is joined directly to the year, so it needs its own
                    // trailing separator. If the key is missing, AppSettings returns null and
                    // ToString throws.
                    directoryName = ConfigurationManager.AppSettings["LogFile"].ToString()
                                           + DateTime.Now.Year + "\\" + DateTime.Now.ToString("MM") + "\\" + DateTime.Now.ToString("dd");

                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    directoryName = directoryName + "\\TerminalEngine.txt";
                    
                    // AppendText creates the file if it is absent and appends otherwise.
                    SW = File.AppendText(directoryName);

                    SW.WriteLine("\r\n" + DateTime.Now.ToString() + " : " + finalMessage.ToString() + "\r\n");

                    status = false;
                    SW.Close();
                    finalMessage.Remove(0, finalMessage.Length);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "PrintOutPutForTerminalEngine()", 8);
                throw;
            }
        }

        //This method is used to print connection info into the log
        public void PrintConnectionInfoForTerminalEngine(string sOutPutMessage)
        {
            // Unlike PrintOutPutForTerminalEngine, this writes every message straight to the same
            // dated log file, ignoring status and finalMessage. It uses the SW field rather than a
            // local writer.
            try
            {
                string directoryName;

                Console.ForegroundColor = ConsoleColor.White;
                Console.Write("\r\n" + DateTime.Now.ToString() + " : " + sOutPutMessage + "\r\n");

                directoryName = ConfigurationManager.AppSettings["LogFile"].ToString()
                                           + DateTime.Now.Year + "\\" + DateTime.Now.ToString("MM") + "\\" + DateTime.Now.ToString("dd");

                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(directoryName);
                }

                directoryName = directoryName + "\\TerminalEngine.txt";

                SW = File.AppendText(directoryName);

                SW.WriteLine("\r\n" + DateTime.Now.ToString() + " : " + sOutPutMessage + "\r\n");

                SW.Close();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "PrintConnectionInfoForTerminalEngine()", 8);
                throw;
            }
        }
#endregion "LOG WRITER"

        /// <summary>
        /// Clears Response so the login prompt tests start from fresh text, runs the TCP login
        /// through Connect, then records 'Connected' with True for the site.
        /// </summary>
        public string ConnectToFSCTCPForTerminalEngine(DataRow drProperty, string sSiteId, string action, string sUserName)
        {
            try
            {
                Response = string.Empty;
                PrintConnectionInfoForTerminalEngine("Connecting to the Site " + sSiteId);
                Connect(drProperty, sSiteId, "Terminal Engine", sUserName);
                PrintConnectionInfoForTerminalEngine("Connected ....\r\n");
                Update(sSiteId, "Connected", Boolean.TrueString);
                return "Connected";
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "ConnectToFSCTCPForTerminalEngine()", 8);
                throw;
            }
        }

        /// <summary>
        /// Opens a new TCP socket to the site and walks its login dialog. It sends a blank line and
        /// reads until an 'L&gt;', 'R&gt;' or '\r\n&gt;' prompt, then sends column 6. One-step
        /// path: a reply containing HELLO! and ending in '&gt;' gets 'Hello'. Two-step path:
        /// 'HELLO!\r\n$' gets column 7, and the HELLO! that follows gets 'Hello'. Finally, 'ENTER
        /// MAIN PASSWORD:' gets column 8 until an upper-case 'R&gt;' or 'L&gt;' appears. Each reply
        /// is also passed to objClsCommon.ThrowException.
        /// </summary>
        private void Connect(DataRow drProperty, string sSiteId, string action, string sUserName)
        {
            try
            {        
                bool checkFlag0 = false;

                bool checkFlag1 = false;

                bool checkFlag2 = false;

                bool isTwoStepLogin = false;

                // A new socket is made on each call because a closed Socket cannot be reconnected.
                m_clientSocket = new Socket(AddressFamily.InterNetwork,
                                            SocketType.Stream, ProtocolType.Tcp);

                // The ipaddress column holds host and port separated by '/'. With no '/', reading
                // the port index goes out of range.
                string sIpAddress = drProperty["ipaddress"].ToString();

                string[] spiltIpInfo = sIpAddress.Split('/');

                //Check the passed parameter is IP or URL
                IPAddress ip;

                // A value that does not parse as an IP is resolved through DNS, and the first
                // returned address is used.
                if (!(IPAddress.TryParse(spiltIpInfo[0], out ip)))
                {
                    ip = Dns.GetHostEntry(spiltIpInfo[0]).AddressList[0];
                }
                else
                {
                    ip = IPAddress.Parse(spiltIpInfo[0]);
                }

                // 300000 ms is five minutes for each blocking send or receive. A receive timeout
                // surfaces as a SocketException, which Receive turns into the connection-lost
                // message.
                m_clientSocket.SendTimeout = 300000;

                m_clientSocket.ReceiveTimeout = 300000;
                
                // Convert.ToInt16 limits the port to 32767. A larger value throws
                // OverflowException.
                int iPostNo = Convert.ToInt16(spiltIpInfo[1]);

                IPEndPoint ipEnd = new IPEndPoint(ip, iPostNo);

                if (!m_clientSocket.IsBound)
                {
                    try
                    {
                        m_clientSocket.Connect(ipEnd);
                    }
                    catch (SocketException)
                    {
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }

                // WriteLine adds a newline after this text. The loop below then reads until one of
                // the prompts appears.
                Send("\r\n");

                do
                {
                    Receive(sUserName, sSiteId, action);

                    objClsCommon.ThrowException(Response);

                } while (!Response.ToUpper().Contains("L>") && !Response.ToUpper().Contains("R>") && !Response.Contains("\r\n>"));


                PrintConnectionInfoForTerminalEngine(Response);

                // Clearing Response after each step keeps an earlier prompt from satisfying the
                // next loop test.
                Response = string.Empty;

                // Column 6 is logged in clear text, while the values sent from columns 7 and 8 are
                // logged as '********'.
                PrintConnectionInfoForTerminalEngine(drProperty[6].ToString().Trim());

                Send(drProperty[6].ToString().Trim());

                checkFlag0 = true;
                
                Thread.Sleep(200);

                do
                {
                    Receive(sUserName, sSiteId, action);

                    objClsCommon.ThrowException(Response);

                    //if contains HELLO and ends with $ - then continue to type hello
                    if (Response.ToUpper().Contains("HELLO!\r\n$"))
                    {
                        PrintConnectionInfoForTerminalEngine(Response);

                        Response = string.Empty;

                        PrintConnectionInfoForTerminalEngine("********");

                        Send(drProperty[7].ToString().Trim());

                        checkFlag1 = true;

                        isTwoStepLogin = true;

                        break;
                    }
                } while (!Response.ToUpper().Contains("HELLO!") || !Response.EndsWith(">"));

                // One-step path: the reply already held HELLO! and ended with '>', so 'Hello' is
                // sent directly.
                if (!isTwoStepLogin)
                {
                    PrintConnectionInfoForTerminalEngine(Response);

                    Response = string.Empty;

                    PrintConnectionInfoForTerminalEngine("Hello");

                    Send("Hello");

                    checkFlag1 = true;
                }

                Thread.Sleep(200);

                if (isTwoStepLogin)
                {

                    do
                    {
                        Receive(sUserName, sSiteId, action);

                        // A '$' at this stage is reported as a failed second password.
                        if (Response.Contains("$"))
                        {
                            throw new Exception("Log on failed on show password");
                        }

                        objClsCommon.ThrowException(Response);

                    } while (!Response.ToUpper().Contains("HELLO!"));

                    PrintConnectionInfoForTerminalEngine(Response);

                    Response = string.Empty;

                    PrintConnectionInfoForTerminalEngine("Hello");

                    Send("Hello");

                    checkFlag1 = true;

                    Thread.Sleep(200);
                }

                do
                {
                    Receive(sUserName, sSiteId, action);

                    objClsCommon.ThrowException(Response);

                    // Response is cleared right after the password is sent, so the same prompt
                    // text cannot trigger a second send.
                    if (Response.ToUpper().Contains("ENTER MAIN PASSWORD:"))
                    {
                        PrintConnectionInfoForTerminalEngine(Response);

                        Response = string.Empty;

                        PrintConnectionInfoForTerminalEngine("********");

                        Send(drProperty[8].ToString().Trim());

                        Thread.Sleep(200);
                    }
                    // A lower-case 'r>' or 'l>' is checked before the upper-case exit test and
                    // raises a main-password failure.
                    if (Response.Contains("r>") || Response.Contains("l>"))
                    {
                        throw new Exception("Log on failed on main password");
                    }

                }

                while (!Response.Contains("R>") && !Response.Contains("L>"));

                checkFlag2 = true;

                if (checkFlag0 && checkFlag1 != false && checkFlag2 != false)
                {
                    status = true;

                    PrintConnectionInfoForTerminalEngine("Connected " + sSiteId);
                }
                else
                {
                    throw new Exception("Unable to connect");
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Connect()", 8);
                // Writes an empty timestamped entry to the log and sets status, so the next
                // PrintOutPutForTerminalEngine call flushes its buffer. The exception is then
                // rethrown.
                status = true;
                PrintConnectionInfoForTerminalEngine("");
                throw;
            }
        }

        /// <summary>
        /// Blocking read. It waits up to the socket's receive timeout for data, then keeps reading
        /// 1024-byte chunks while more bytes are already available, appending ASCII text to
        /// Response. A zero-byte read means the peer closed the connection and is reported as
        /// connection lost. Socket errors, including a timeout, are turned into the same message.
        /// </summary>
        private void Receive(string sUserName, string sSiteId, string action)
        {
            try
            {
                SocketPacket theSocPkg = new SocketPacket();

                theSocPkg.thisSocket = m_clientSocket;

                int size = 0;

                do
                {

                    size = m_clientSocket.Receive(theSocPkg.dataBuffer, theSocPkg.dataBuffer.Length, 0);

                    if (size == 0)
                    {
                        throw new Exception("Connection lost or timeout expired, So disconnected from site");
                    }

                    // ASCII decoding turns bytes above 127 into '?'.
                    Response += (Encoding.ASCII.GetString(theSocPkg.dataBuffer, 0, size));

                } while (m_clientSocket.Available > 0);                              
            }

            catch (SocketException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);

                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);
                throw new System.TimeoutException("Timeout expired");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);
                throw;
            }
        }

        /// <summary>
        /// Non-blocking poll. It sleeps one second, then reads only what is already available, so
        /// it can return without adding anything to Response. Callers loop on it, and each pass
        /// takes about a second.
        /// </summary>
        private void Receive()
        {
            try
            {   
                System.Threading.Thread.Sleep(1000);

                SocketPacket theSocPkg = new SocketPacket();

                theSocPkg.thisSocket = m_clientSocket;

                int size = 0;

                if (m_clientSocket.Available > 0)
                {
                    do
                    {
                        size = m_clientSocket.Receive(theSocPkg.dataBuffer, theSocPkg.dataBuffer.Length, 0);

                        Response += (Encoding.ASCII.GetString(theSocPkg.dataBuffer, 0, size));

                    } while (m_clientSocket.Available > 0);                
                }
            }

            catch (SocketException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);

                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (System.TimeoutException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);
                throw new System.TimeoutException("Timeout expired");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Receive()", 8);
                throw;
            }
        }
        
        /// <summary>
        /// Writes cmd followed by the writer's default newline (Environment.NewLine) through a new
        /// NetworkStream on the shared socket. It flushes at once so the site receives the line
        /// before the caller starts reading.
        /// </summary>
        private void Send(string cmd)
        {
            try
            {
                string sSediRunCmd = (cmd);

                NetworkStream networkStream = new NetworkStream(m_clientSocket);

                System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(networkStream);
                
                streamWriter.WriteLine(sSediRunCmd);
                streamWriter.Flush();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "TerminalEngine", "Send()", 8);
                throw;
            }
        }
    }
}
