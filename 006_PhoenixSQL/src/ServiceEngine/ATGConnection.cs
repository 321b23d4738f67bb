/*
 * Opens a link to an ATG site over a local serial port, a dialed modem, a TCP socket, or a
 * pass-through port reached through an FSC connection, then sends text commands and reads replies
 * until an expected ending appears. One set of connect methods takes a DataRow plus site id and
 * user name. A parameterless set reads port, address and modem settings from the shared
 * CommonClass helper. The route taken is recorded in ConnectionType and ConnectionMadeThroughPTP,
 * which Disconnect reads to pick the teardown steps. Failures are logged through ExceptionLogging
 * and rethrown.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Configuration;
using System.Data;
using System.IO;
using DataBaseLayer;
using System.Data.SqlClient;

namespace ServiceEngine
{
    /// <summary>
    /// The protected members form the call sequence: ConnectToATG first, because every socket read
    /// and write uses the m_clientSocket created there, then SendCommand with WaitFor or Receive,
    /// and Disconnect last.
    /// </summary>
    public class ATGConnection
    {
        /// <summary>
        /// Socket for the Ethernet and pass-through-over-TCP routes. Each TCP connect method
        /// replaces it with a new instance, and SendCommand, WaitFor, Receive and CloseSocket all
        /// use whatever instance is current, so it must be connected before any of them runs.
        /// </summary>
        protected Socket m_clientSocket;
        protected IAsyncResult m_result;
        protected AsyncCallback m_pfnCallBack;
        protected StreamWriter sw;
        /// <summary>
        /// Pairs a socket with a 1024-byte receive buffer. ReceiveExisting and both Receive
        /// overloads create a new one per call, so one socket read returns at most 1024 bytes;
        /// OnDataReceived expects one as its async state.
        /// </summary>
        public class SocketPacket
        {
            public System.Net.Sockets.Socket thisSocket;
            public byte[] dataBuffer = new byte[1024];
        }
        /// <summary>
        /// The DataRow-based COM and modem paths configure and open this port, then hand it to the
        /// helper as CommPort. ConnectFSC also passes it to the FSC serial connect methods, so the
        /// serial pass-through branch reuses this same instance.
        /// </summary>
        protected SerialPort objSerialPort = new SerialPort();        
        protected string sData = string.Empty;
        /// <summary>
        /// Shared helper that carries the site id, serial settings, network address and modem
        /// strings, and performs serial sends, waits and status logging. The CLSCommon setter
        /// replaces it, and the parameterless connect methods depend on that for their settings.
        /// </summary>
        protected CommonClass objClsCommon = new CommonClass();
        /// <summary>
        /// Holds the most recent reply buffer; each assignment from a WaitFor call replaces it, so
        /// it only reflects the last exchange.
        /// </summary>
        private StringBuilder objResultData = new StringBuilder();
        private ConsoleMessage objConsoleMessage = new ConsoleMessage(); 
        private DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// Created fresh by every ConnectFSC call before the FSC serial connect methods are
        /// invoked.
        /// </summary>
        private Connections objConn;

        //store the machen want to use which connection
        private string sConnection=string.Empty;  

        /// <summary>
        /// The pass-through connect and Disconnect compare this with Equals against the exact
        /// strings "SERIAL" or "ETHERNET". The initial empty value or any other text matches
        /// neither branch, so a non-pass-through Disconnect then closes nothing.
        /// </summary>
        public string ConnectionType
        {
            set { sConnection = value; }
            get { return sConnection; }
        }
      
        private bool isConnectionViaPTP = false;
        /// <summary>
        /// True after a pass-through connect (ConnectMethod 3). Disconnect checks it first, so
        /// pass-through sessions get the sCmdCtrlZ and BYE exchange before closing. It is cleared
        /// only after that exchange succeeds.
        /// </summary>
        protected bool ConnectionMadeThroughPTP
        {
            set
            {
                isConnectionViaPTP = value;
            }
            get
            {
                return isConnectionViaPTP;
            }
        }
        

        /// <summary>
        /// Write-only; swaps in a caller-supplied helper, whose settings the parameterless connect
        /// methods then read.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { objClsCommon = value; }
        }       
        /// <summary>
        /// Both Receive overloads and OnDataReceived append text here, and none of them clear it.
        /// It grows across reads until Disconnect resets it to empty.
        /// </summary>
        protected string Response = string.Empty;    
        private bool bMenuEnabled = false;
        /// <summary>
        /// FSCMenuHandling sets this true once the FSC menu prompt has been stepped through.
        /// ConnectPTPTCP reads it to decide whether a 'RETURN' key prompt after the main password
        /// is handled, and whether the menu is switched off at the end.
        /// </summary>
        public bool MenuEnabled
        {
            set
            {
                bMenuEnabled = value;
            }
            get { return bMenuEnabled; }
        }

        #region ATG to do connection COM,Modem,PTP and TCP
        
        /// <summary>
        /// Chooses the route from the row's ConnectMethod: 1 serial COM, 2 modem, 3 pass-through, 4
        /// TCP. For example, ConnectMethod 4 sets ConnectionType to "ETHERNET" and opens the socket
        /// from the row's IpAddress. The pass-through case leaves ConnectionType to ConnectFSC,
        /// which sets it from the site's default link. A DBNull or non-numeric value makes
        /// Convert.ToInt32 throw, and any other number throws the not-configured error; both are
        /// logged and rethrown.
        /// </summary>
        protected void ConnectToATG(DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {                 
                switch (Convert.ToInt32(drProperty["ConnectMethod"]))
                {
                    case 1:
                        ConnectionType = "SERIAL";
                        ConnectATGWithCOM(drProperty, sSiteId, sUserName);
                        break;
                    case 2:
                        ConnectionType = "SERIAL";
                        ConnectATGWithModem(drProperty, sSiteId, sUserName);
                        break;
                    case 3:
                        ConnectionMadeThroughPTP = true;
                        ConnectATGWithPassThroughPort(sSiteId, sUserName);
                        break;
                    case 4:
                        ConnectionType = "ETHERNET";
                        ConnectATGWithTCP(drProperty, sSiteId, sUserName);
                        break;
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
             }//End Try
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectToATG()",8);
                throw;
            }
        }

        /// <summary>
        /// Same dispatch, but driven by the helper's ConnectionType code and settings. This
        /// overload never assigns the ConnectionType property, so Disconnect relies on it having
        /// been set elsewhere. Code 3 only raises the pass-through flag and opens no link here.
        /// </summary>
        protected void ConnectToATG()
        {
            try
            {                 
                switch (Convert.ToInt32(objClsCommon.ConnectionType))
                {
                    case 1:
                        ConnectATGWithCOM();
                        break;
                    case 2:
                        ConnectATGWithModem();
                        break;
                    case 3:
                        ConnectionMadeThroughPTP = true;                        
                        break;
                    case 4:
                        ConnectATGWithTCP();
                        break;
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
            }//End Try
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectToATG()",8);
                throw;
            }
        }


        /// <summary>
        /// Configures and opens objSerialPort from the row: Port 3 becomes "COM3", Baud and Length
        /// are parsed as integers, and Parity and StopBits go through the mapping helpers. Read and
        /// write timeouts are 300000 ms. The port is registered with the helper before it is
        /// opened, so later helper sends use it.
        /// </summary>
        private void ConnectATGWithCOM(DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {                
                objSerialPort.PortName = "COM" + drProperty["Port"].ToString();
                objSerialPort.BaudRate = Convert.ToInt32(drProperty["Baud"]);
                objSerialPort.Parity = FindParity(drProperty["Parity"].ToString());
                objSerialPort.DataBits = Convert.ToInt32(drProperty["Length"]);
                objSerialPort.StopBits = GetStopBits(drProperty["StopBits"].ToString());
                objSerialPort.Handshake = Handshake.None;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;
                objSerialPort.ReadTimeout = 300000;
                objSerialPort.WriteTimeout = 300000;
                
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits);

                // An already open port is only logged here. The Open call that follows then raises
                // InvalidOperationException, which the outer catch logs and rethrows.
                if (objSerialPort.IsOpen)
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Port has been opened already"), "ATGGeneral", "ConnectATGWithCOM()",8);
                }
                // An IOException from Open is logged and swallowed, so the method can return with
                // the port closed. The IsOpen check below then prints no Connected message.
                try
                {
                    objSerialPort.Open();
                }
                catch (System.IO.IOException ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithCOM()",8);
                }
                
                if (objSerialPort.IsOpen)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected  " + sSiteId);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithCOM()",8);
                throw;
            }
        }


        /// <summary>
        /// Applies the helper's string settings to the helper's own CommPort, upper-casing Parity
        /// before mapping it. Unlike the DataRow overload it sets no timeouts, so CommPort keeps
        /// whatever timeouts it already had. An IOException on Open is again logged and swallowed.
        /// </summary>
        public void ConnectATGWithCOM()
        {
            try
            {
                objClsCommon.CommPort.BaudRate=Convert.ToInt32(objClsCommon.BaudRate);
                objClsCommon.CommPort.Parity = FindParity(objClsCommon.Parity.ToUpper());
                objClsCommon.CommPort.DataBits = Convert.ToInt32(objClsCommon.DataBits);
                objClsCommon.CommPort.StopBits = GetStopBits(objClsCommon.StopBits);
                objClsCommon.CommPort.PortName = objClsCommon.PortName;
                objClsCommon.CommPort.Handshake = Handshake.None;
                objClsCommon.CommPort.DtrEnable = true;
                objClsCommon.CommPort.RtsEnable = true;
                
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate.ToString() + "," + objClsCommon.CommPort.Parity + "," + objClsCommon.CommPort.DataBits.ToString() + "," + objClsCommon.CommPort.StopBits);

                if (objClsCommon.CommPort.IsOpen)
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Port has been opened already"), "ATGGeneral", "ConnectATGWithCOM()",8);
                }
                try
                {
                    objClsCommon.CommPort.Open();
                }
                catch (System.IO.IOException ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithCOM()",8);
                }

                if (objSerialPort.IsOpen)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected  " + objClsCommon.SiteID);
                }
               
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithCOM()",8);
                throw;
            }
        }

        /// <summary>
        /// Maps a one-letter parity code, case-insensitively: "e" gives Even, "O" Odd, "N" None,
        /// "M" Mark, "S" Space. Any other text, including empty, falls through and returns None. A
        /// null argument throws at ToUpper and is logged and rethrown.
        /// </summary>
        private Parity FindParity(string sParity)
        {
            Parity sFindParity = Parity.None;
            try
            {
                switch (sParity.ToUpper())
                {
                    case "E":
                        sFindParity = Parity.Even;
                        break;
                    case "O":
                        sFindParity = Parity.Odd;
                        break;
                    case "N":
                        sFindParity = Parity.None;
                        break;
                    case "M":
                        sFindParity = Parity.Mark;
                        break;
                    case "S":
                        sFindParity = Parity.Space;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "FindParity()",8);
                throw;
            }

            return sFindParity;
        }

        /// <summary>
        /// Maps the exact strings "1", "1.5" and "2" to stop bits. Anything else, such as "1.0" or
        /// " 1", returns StopBits.None. SerialPort rejects that value, so the assignment in the
        /// connect method throws ArgumentOutOfRangeException.
        /// </summary>
        private StopBits GetStopBits(string sStopBits)
        {
            StopBits sStops = StopBits.None;
            try
            {
                switch (sStopBits)
                {
                    case "1":
                        sStops = StopBits.One;
                        break;
                    case "1.5":
                        sStops = StopBits.OnePointFive;
                        break;
                    case "2":
                        sStops = StopBits.Two;
                        break;
                    default:
                        sStops = StopBits.None;
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetStopBits()",8);
                throw;
            }
            return sStops;
        }

        //Connect to Site via Modem
        private void ConnectATGWithModem(DataRow drProperty, string sSiteId, string sUserName)
        {
            // Modem dialing runs in a fixed order. Configure with RTS handshaking and open, wake
            // the modem with a blank line and AT, and send the optional pre-dial string. Then send
            // the row's init string, dial ATDT with the number from column index 8, and wait for
            // carrier. Finally send the optional post-dial string and drain stray bytes. Unlike
            // the direct COM path, an already open port or an IOException on Open aborts with an
            // exception.
            try
            {
                objSerialPort.PortName = "COM" + drProperty["Port"].ToString();
                objSerialPort.BaudRate = Convert.ToInt32(drProperty["Baud"]);
                objSerialPort.Parity = FindParity(drProperty["Parity"].ToString());
                objSerialPort.DataBits = Convert.ToInt32(drProperty["Length"]);
                objSerialPort.StopBits = GetStopBits(drProperty["StopBits"].ToString());
                objSerialPort.Handshake = Handshake.RequestToSend;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;
                objSerialPort.ReadTimeout = 300000;
                objSerialPort.WriteTimeout = 300000;

                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");

                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits);

                if (objSerialPort.IsOpen)
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Port has been opened already"), "ATGGeneral", "ConnectATGWithModem()",8);
                    
                    throw new Exception("Port has been opened already");
                    
                }

                try
                {
                    objSerialPort.Open();
                }
                catch (System.IO.IOException ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithModem()",8);
                    // Any IOException from Open is reported as a missing port; the original
                    // exception text only reaches the log.
                    throw new Exception("Port does not exist");
                }

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits);

                objClsCommon.SendCommand("\r\n");
                // The pauses come from the app settings keys T500, T1000, T200 and T100. A missing
                // key makes ToString throw NullReferenceException, and a non-numeric value makes
                // Convert.ToInt32 throw, either of which aborts the dial.
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));

                objClsCommon.SendCommand("AT\r\n");
                objClsCommon.WaitFor("\r\n");

                PreDialString(drProperty["PreDialString"].ToString());

                objClsCommon.SendCommand(drProperty["ATGModemInit"].ToString().Trim() + "\r\n");
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                objClsCommon.CheckDataAvailable();
                objResultData = objClsCommon.WaitFor("\r\n");

                // Column 8 is read by position, not by name, so the column order of the row must
                // stay fixed; the number is trimmed before dialing.
                objClsCommon.SendCommand("ATDT" + drProperty[8].ToString().Trim() + "\r\n");
                objClsCommon.WaitForCarrierDetect();

                PostDialString(drProperty["PostDialString"].ToString(), drProperty["PreDialString"].ToString());

                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));

                // Reads and discards any text still buffered after dialing, so the first command
                // reply does not start with leftover modem output.
                if (objSerialPort.BytesToRead > 0)
                {
                    objClsCommon.ReadExisting();
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithModem()",8);
                throw;
            }
        }

        /// <summary>
        /// Same dial sequence, using the helper's CommPort and stored strings (PreDialString,
        /// ModemInitString, PhoneNumber, PostDialString). The wake-up AT here ends with a carriage
        /// return only, while the DataRow overload sends a carriage return plus line feed.
        /// </summary>
        public void ConnectATGWithModem()
        {
            try
            {
                objClsCommon.CommPort.BaudRate = Convert.ToInt32(objClsCommon.BaudRate);
                objClsCommon.CommPort.Parity = FindParity(objClsCommon.Parity.ToUpper());
                objClsCommon.CommPort.DataBits = Convert.ToInt32(objClsCommon.DataBits);
                objClsCommon.CommPort.StopBits = GetStopBits(objClsCommon.StopBits);
                objClsCommon.CommPort.PortName = objClsCommon.PortName;
                objClsCommon.CommPort.Handshake = Handshake.RequestToSend;
                objClsCommon.CommPort.DtrEnable = true;
                objClsCommon.CommPort.RtsEnable = true;
                objClsCommon.CommPort.ReadTimeout = 300000;
                objClsCommon.CommPort.WriteTimeout = 300000;
                
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate.ToString() + "," + objClsCommon.CommPort.Parity + "," + objClsCommon.CommPort.DataBits.ToString() + "," + objClsCommon.CommPort.StopBits);

                if (objClsCommon.CommPort.IsOpen)
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Port has been opened already"), "ATGGeneral", "ConnectATGWithModem()",8);
                    throw new Exception("Port has been opened already");
                  
                }

                try
                {
                    objClsCommon.CommPort.Open();
                }
                catch (System.IO.IOException ex)
                {
                    ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithModem()",8);
                    throw new Exception("Port does not exist");
                }

                objClsCommon.SendCommand("\r\n");
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));

                objClsCommon.SendCommand("AT\r");
                objClsCommon.WaitFor("\r\n");

                PreDialString(objClsCommon.PreDialString);

                objClsCommon.SendCommand(objClsCommon.ModemInitString + "\r\n");
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                objClsCommon.CheckDataAvailable();
                objResultData = objClsCommon.WaitFor("\r\n");

                objClsCommon.SendCommand("ATDT" + objClsCommon.PhoneNumber.Trim() + "\r\n");
                objClsCommon.WaitForCarrierDetect();

                PostDialString(objClsCommon.PostDialString, objClsCommon.PreDialString);

                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));

                if (objClsCommon.CommPort.BytesToRead > 0)
                {
                    objClsCommon.ReadExisting();
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithModem()",8);
                throw;
            }
        }
        
        /// <summary>
        /// Sends a pre-dial command only when one is configured. ParseStr's result replaces the raw
        /// text only when it is non-empty, so if parsing yields nothing the raw string is sent as
        /// is. After a T1000 pause, the reply line is awaited through the helper.
        /// </summary>
        private void PreDialString(string sPreDialString)
        {
            try
            {
                if (!string.IsNullOrEmpty(sPreDialString))
                {
                    string tmp = objClsCommon.ParseStr(sPreDialString);
                    if (!string.IsNullOrEmpty(tmp))
                    {
                        sPreDialString = tmp;
                    }
                    objClsCommon.SendCommand(sPreDialString + "\r\n");
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    objClsCommon.CheckDataAvailable();
                    objResultData = objClsCommon.WaitFor("\r\n");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "PreDialString()",8);
                throw;
            }
        }

        /// <summary>
        /// Sends the post-dial string only when both it and the pre-dial string are non-empty.
        /// Unlike the pre-dial step, an empty ParseStr result sends nothing. No reply is read; only
        /// a T100 pause follows.
        /// </summary>
        private void PostDialString(string sPostDialString, string sPreDialString)
        {
            try
            {
                if (!string.IsNullOrEmpty(sPostDialString))
                {
                    if (!string.IsNullOrEmpty(sPreDialString))
                    {
                        sPostDialString = objClsCommon.ParseStr(sPostDialString);
                        
                        if (!string.IsNullOrEmpty(sPostDialString))
                        {
                            objClsCommon.SendCommand(sPostDialString + "\r\n");
                            Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "PostDialString()",8);
                throw;
            }
        }

        /// <summary>
        /// Connects to the FSC first, which sets ConnectionType, then asks it to open the
        /// pass-through port with PASS. Serial sessions send through the helper on objSerialPort.
        /// Ethernet sessions use this class's socket SendCommand, which adds the line ending
        /// itself, then wait for a line break.
        /// </summary>
        private void ConnectATGWithPassThroughPort(string sSiteId,string sUserName)
        {
            try
            {
               string sPassOutput = string.Empty;
               
               ConnectFSC(sSiteId, sUserName);

                if (ConnectionType.Equals("SERIAL"))
                {
                    objClsCommon.CommPort = objSerialPort;
                    objClsCommon.SiteID = sSiteId;

                    objClsCommon.SendCommand("PASS\r\n");
                    objClsCommon.WaitFor("\r\n");
                    objClsCommon.FormatStatusMessage("Passthrough port is now open");
                }
                else
                {
                    SendCommand("PASS");
                    WaitFor("\r\n");
                    objClsCommon.FormatStatusMessage("Passthrough port is now open");
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithPassThroughPort()",8);
                throw;
            }
        }

        /// <summary>
        /// Pauses for the T100 setting, logs the command, then writes it on m_clientSocket followed
        /// by the writer's NewLine (Environment.NewLine, \r\n on Windows) in StreamWriter's default
        /// UTF-8. A null socket makes the NetworkStream constructor throw, and an unconnected one
        /// makes it throw IOException.
        /// </summary>
        protected void SendCommand(string sCommand)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                objClsCommon.FormatSendMessage(objClsCommon.SiteID, sCommand);
                NetworkStream clientStream = new NetworkStream(m_clientSocket);
                StreamWriter sw = new StreamWriter(clientStream);
                sw.WriteLine(sCommand);
                sw.Flush();
               
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SendCommand()",8);
                throw;
            }
        }

        /// <summary>
        /// Reads from the socket until the whole accumulated text ends with sResult, and returns
        /// everything received, not just the tail. Because only the end of the buffer is tested,
        /// waiting for "&gt;" while receiving "OK&gt;\r\n" keeps reading until a later chunk ends
        /// with "&gt;". An empty sResult matches after the first chunk. Each pass hands the text so
        /// far to the helper's ThrowException before the test.
        /// </summary>
        protected StringBuilder WaitFor(string sResult)
        {
            StringBuilder objSb = new StringBuilder();
            try
            {   
                do
                {
                    objSb.Append(ReceiveExisting());
                    objClsCommon.ThrowException(objSb.ToString());
                    
                } while (!objSb.ToString().EndsWith(sResult));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, objSb.ToString());
                
               
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WaitFor()",8);
                throw;
            }
            return objSb;
        }

        /// <summary>
        /// Same loop, stopping when the text ends with either suffix; callers inspect the returned
        /// text's ending to see which one arrived.
        /// </summary>
        protected StringBuilder WaitFor(string sResult1, string sResult2)
        {
            StringBuilder objSb = new StringBuilder();
            try
            {
                do
                {
                    objSb.Append(ReceiveExisting());

                    objClsCommon.ThrowException(objSb.ToString());
                } while (!objSb.ToString().EndsWith(sResult1) && !objSb.ToString().EndsWith(sResult2));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, objSb.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WaitFor()",8);
                throw;
            }
            return objSb;
        }
        
        /// <summary>
        /// Three-suffix form; ConnectPTPTCP uses it to tell a "&gt;" prompt, a "$" prompt and a
        /// 'RETURN' key request apart.
        /// </summary>
        protected StringBuilder WaitFor(string sResult1, string sResult2, string sResult3)
        {
            StringBuilder objSb = new StringBuilder();
            try
            {
                do
                {
                    objSb.Append(ReceiveExisting());
                    objClsCommon.ThrowException(objSb.ToString());
                    
                } while (!objSb.ToString().EndsWith(sResult1) && !objSb.ToString().EndsWith(sResult2) && !objSb.ToString().EndsWith(sResult3));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, objSb.ToString());
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WaitFor()",8);
                throw;
            }
            return objSb;
        }

        /// <summary>
        /// Blocks on one socket Receive, then keeps reading while Available reports buffered bytes.
        /// It returns whatever has arrived so far rather than a complete reply. Bytes are decoded
        /// as ASCII, so any byte above 127 becomes '?'.
        /// </summary>
        private string ReceiveExisting()
        {
            StringBuilder objSb = new StringBuilder();
            try
            {
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.thisSocket = m_clientSocket;

                int iRx = 0;
                do
                {
                    iRx = m_clientSocket.Receive(theSocPkt.dataBuffer, theSocPkt.dataBuffer.Length, 0);
                    // A zero-byte read means the peer closed the connection. It is turned into a
                    // ConnectionReset SocketException so it takes the same path as other socket
                    // errors.
                    if (iRx == 0)
                    {
                        throw new SocketException((int)SocketError.ConnectionReset);
                    }
                    objSb.Append(Encoding.ASCII.GetString(theSocPkt.dataBuffer, 0, iRx));
                    
                    
                } while (m_clientSocket.Available > 0);
            }
            catch (SocketException se)
            {
                // Socket errors, including a receive timeout (which Socket reports as a
                // SocketException), reach callers as one generic message; the specific error code
                // only reaches the log.
                ExceptionLogging.SaveExceptionToLogXML(se, "ATGGeneral", "ReceiveExisting()",8);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (TimeoutException tex)
            {
                ExceptionLogging.SaveExceptionToLogXML(tex, "ATGGeneral", "ReceiveExisting()",8);
                throw new TimeoutException("Timeout expired");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ReceiveExisting()",8);
                throw;
            }

            return objSb.ToString();
        }

        private bool CheckPassEnabled(string sPassOutput)
        {
            try
            {
                if (sPassOutput.ToUpper().Contains("PASSTHRU TERMINAL MODE ENABLED") && sPassOutput.EndsWith("\r\n"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CheckPassEnabled()",8);
                throw;
            }
        }
        
        /// <summary>
        /// Runs stored procedure stp_GetSiteConnectInfo for the site and connects to its FSC
        /// according to the first row's DefaultConn, trimmed and upper-cased. MODEM and COM go
        /// through Connections with objSerialPort and mark the session SERIAL; TCPIP logs on over a
        /// socket and marks it ETHERNET. ConnectionType is set before the connect call, so it stays
        /// set even if that call throws. An empty result set throws at Rows[0].
        /// </summary>
        private void ConnectFSC(string sSiteId, string sUserName)
        {
            string outResult = string.Empty;
            string userName = string.Empty;

            try
            {
               objConn = new Connections();
               DataSet ds = new DataSet();

                SqlParameter pSite = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                pSite.Value = sSiteId;

                ds = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo", pSite);

                switch (ds.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM":
                        ConnectionType = "SERIAL";
                        objConn.ConnectToSiteFscPhone(objSerialPort, ds.Tables[0].Rows[0], sSiteId, sUserName, "ATGData");
                        break;
                    case "COM":
                        ConnectionType = "SERIAL";
                        objConn.connectToFSCCOM(objSerialPort, ds.Tables[0].Rows[0], sSiteId, sUserName, "ATGData");
                        break;
                    case "TCPIP":
                        ConnectionType = "ETHERNET";
                        ConnectPTPTCP(ds.Tables[0].Rows[0], sSiteId, sUserName);
                        break;
                    default:
                        throw new Exception("Site has not been configured. Check connection info");
                }
                 
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectFSC()",8);
                throw;
            }
        }

        /// <summary>
        /// Writes the raw text to objSerialPort with no line ending and no send logging.
        /// </summary>
        private void SendCommandViaSerialPort(string sCommand)
        {
            try
            {
                objSerialPort.Write(sCommand);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SendCommandViaSerialPort()",8);
                throw;
            }
        }

        #endregion

        #region  ATG and PTP and ATG Connection with Ethernet

        /// <summary>
        /// Opens m_clientSocket from the row's IpAddress, which holds a host and a port separated
        /// by a slash. A value without a slash throws IndexOutOfRangeException at sIP[1], and a
        /// non-numeric port throws in Convert.ToInt32. A host that is not a literal address is
        /// resolved by DNS, and the first returned address is used.
        /// </summary>
        private void ConnectATGWithTCP(DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string[] sIP;
                string sIPaddress = drProperty["IpAddress"].ToString();
                sIP = sIPaddress.Split('/');

                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                IPAddress ipAddress;

                if (!IPAddress.TryParse(sIP[0], out ipAddress))
                {
                    ipAddress = Dns.GetHostEntry(sIP[0]).AddressList[0];
                }
                else
                {
                    ipAddress = IPAddress.Parse(sIP[0]);
                }

                objClsCommon.SiteID = sSiteId;

                IPEndPoint ipEndpoint = new IPEndPoint(ipAddress, Convert.ToInt32(sIP[1]));

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + drProperty["IpAddress"].ToString());

                // A freshly created socket is never bound, so this test always passes here and
                // Connect always runs.
                if (!(m_clientSocket.IsBound))
                {
                    try
                    {
                        m_clientSocket.Connect(ipEndpoint);
                    }
                    catch (SocketException seex)
                    {
                        ExceptionLogging.SaveExceptionToLogXML(seex, "ATGGeneral", "ConnectATGWithTCP()",8);
                        // Connection failures are replaced by a fixed message covering refusal and
                        // a wrong address or port; the socket error detail only goes to the log.
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }

                if (m_clientSocket.Connected)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected  " + sSiteId);
                }

            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithTCP()",8);
                throw;
            }
        }

        /// <summary>
        /// Same TCP connect, using the helper's IPAddress and IPPortNumber as separate fields
        /// rather than one host/port string. It does not set the helper's SiteID, so the Connected
        /// message uses whatever site id is already there.
        /// </summary>
        public void ConnectATGWithTCP()
        {
            try
            {
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                IPAddress ipAddress;

                if (!IPAddress.TryParse(objClsCommon.IPAddress, out ipAddress))
                {
                    ipAddress = Dns.GetHostEntry(objClsCommon.IPAddress).AddressList[0];
                }
                else
                {
                    ipAddress = IPAddress.Parse(objClsCommon.IPAddress);
                }
                var tcpPortNumber = Convert.ToInt32(objClsCommon.IPPortNumber);

                IPEndPoint ipEndpoint = new IPEndPoint(ipAddress, tcpPortNumber);

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + objClsCommon.IPAddress + "/" + objClsCommon.IPPortNumber);

                if (!(m_clientSocket.IsBound))
                    try
                    {
                        m_clientSocket.Connect(ipEndpoint);
                    }
                    catch (System.Net.Sockets.SocketException seex)
                    {
                        ExceptionLogging.SaveExceptionToLogXML(seex, "ATGGeneral", "ConnectATGWithTCP()",8);
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }

                if (m_clientSocket.Connected)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected  " + objClsCommon.SiteID);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConnectATGWithTCP()",8);
                throw;
            }
        }

        /// <summary>
        /// Logs on to the FSC over TCP as a text dialog. After connecting it waits for a "&gt;"
        /// prompt and sends column 6. A reply ending in "$" gets column 7 and a second check;
        /// otherwise "Hello" is sent, after stepping through the menu if the reply asked for the
        /// RETURN key. It then waits for the main password prompt, sends column 8, and judges the
        /// final prompt. Columns 6 to 8 are read by position.
        /// </summary>
        private void ConnectPTPTCP(DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {
                bool cmdPass = false;
                bool showPass = false;
                bool logonPass = false;
                bool mainPass = false;
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPAddress ipAddress;
                string sIPaddress = drProperty["ipaddress"].ToString();
                string[] sIP = sIPaddress.Split('/');

                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                var tcpPortNumber = Convert.ToInt32(sIP[1]);

                if (!IPAddress.TryParse(sIP[0], out ipAddress))
                {
                    ipAddress = Dns.GetHostEntry(sIP[0]).AddressList[0];
                }
                else
                {
                    ipAddress = IPAddress.Parse(sIP[0]);
                }

                objClsCommon.SiteID = sSiteId;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");

                IPEndPoint ipEndpoint = new IPEndPoint(ipAddress, tcpPortNumber);

                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                if (!(m_clientSocket.IsBound))
                    try
                    {
                        m_clientSocket.Connect(ipEndpoint);
                    }
                    catch (System.Net.Sockets.SocketException seex)
                    {
                        ExceptionLogging.SaveExceptionToLogXML(seex, "ATGGeneral", "ConnectPTPTCP()",8);
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }

                objResultData = WaitFor(">");

                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                SendCommand(drProperty[6].ToString().Trim());
                objConsoleMessage.PrintConnectionMessage(drProperty[6].ToString().Trim());
                cmdPass = true;

                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));

                objResultData = WaitFor(">", "$", "'RETURN' key");

                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());

                if (objResultData.ToString().EndsWith("$"))
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                    // The log and console show asterisks in place of the values sent from columns
                    // 7 and 8. That is why SendCommandViaEthernet is used here instead of
                    // SendCommand, which would log the text.
                    objClsCommon.FormatSendMessage(objClsCommon.SiteID, "********");
                    SendCommandViaEthernet(drProperty[7].ToString().Trim());
                    objConsoleMessage.PrintConnectionMessage("********");
                    logonPass = true;
                    showPass = true;
                }
                else
                {
                    if (objResultData.ToString().EndsWith("'RETURN' key"))
                    {
                        // FSCMenuHandling overwrites objResultData with its own last prompt before
                        // Hello is sent.
                        FSCMenuHandling();
                    }
                    SendCommand("Hello");
                    objConsoleMessage.PrintConnectionMessage("Hello");
                    logonPass = true;
                }
                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));

                // After a "$" reply, a second "$" means the value from column 7 was refused, and
                // the logon aborts. A RETURN key request is stepped through before Hello is sent.
                if (showPass)
                {
                    objResultData = WaitFor("$", ">", "'RETURN' key");
                    if (objResultData.ToString().EndsWith("$"))
                    {
                        ExceptionLogging.SaveExceptionToLogXML(new Exception("Log on failed on show password"), "ATGGeneral", "ConnectPTPTCP()",8);
                        throw new Exception("Log on failed on show password");
                    }
                    else if (objResultData.ToString().EndsWith("'RETURN' key"))
                    {
                        FSCMenuHandling();
                    }
                    objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                    SendCommand("Hello");
                    objConsoleMessage.PrintConnectionMessage("Hello");
                    logonPass = true;
                    Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                }

                // The wait needs the exact ending "ENTER MAIN PASSWORD: ", trailing space
                // included; any other ending keeps reading until a later chunk ends that way or
                // the read fails.
                objResultData = WaitFor("ENTER MAIN PASSWORD: ");

                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());

                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                objClsCommon.FormatSendMessage(objClsCommon.SiteID, "********");
                SendCommandViaEthernet(drProperty[8].ToString().Trim());
                objConsoleMessage.PrintConnectionMessage("********");

                Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));

                objResultData = WaitFor(">", "'RETURN' key");

                // With MenuEnabled false, a RETURN key reply is not handled and none of the checks
                // below match it, so the logon ends with "Unable to connect". When it is handled,
                // FSCMenuHandling replaces objResultData, so the checks below read the prompt the
                // menu ended at.
                if (MenuEnabled && objResultData.ToString().EndsWith("'RETURN' key"))
                {
                    FSCMenuHandling();
                }

                // The prompt's last letter decides the outcome and is case-sensitive. A reply
                // ending "r>" or "l>" throws the main-password failure, "R>" or "L>" sets
                // mainPass, and any other ending, such as "X>", leaves mainPass false.
                if (objResultData.ToString().EndsWith("r>") || objResultData.ToString().EndsWith("l>"))
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Log on failed on main password"), "ATGGeneral", "ConnectPTPTCP()",8);
                    throw new Exception("Log on failed on main password");
                }
                else if (objResultData.ToString().EndsWith("R>") || objResultData.ToString().EndsWith("L>"))
                {
                    mainPass = true;
                }

                // Every path that reaches here has already set cmdPass and logonPass, so the
                // result turns on mainPass.
                if (cmdPass && (logonPass != false) && (mainPass != false))
                {
                    objConsoleMessage.PrintConnectionMessage("Connected " + sSiteId);
                }
                else
                {
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Unable to connect"), "ATGGeneral", "ConnectPTPTCP()",8);
                    throw new Exception("Unable to connect");
                }

                // Turns the FSC menu off when one was met during logon, or when MenuEnabled was
                // already true on entry.
                if (MenuEnabled != false) FSCMenuDisable();


            }
            catch (Exception e)
            {
                ExceptionLogging.SaveExceptionToLogXML(e, "ATGGeneral", "ConnectPTPTCP()",8);
                throw;
            }
        }

        /// <summary>
        /// Steps through the FSC menu: a carriage return answered by a CATEGORY prompt, then
        /// another carriage return back to "&gt;". SendCommand uses WriteLine, so each carriage
        /// return goes out followed by the writer's line ending.
        /// </summary>
        private void FSCMenuHandling()
        {

            try
            {
                SendCommand("\r");
                objResultData = WaitFor("CATEGORY: ");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                SendCommand("\r");
                objResultData = WaitFor(">");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                MenuEnabled = true;

            }
            catch (Exception fscMenuHendleEx)
            {
                ExceptionLogging.SaveExceptionToLogXML(fscMenuHendleEx, "ATGGeneral", "FSCMenuHandling()",8);
                throw;
            }
        }

        /// <summary>
        /// Issues SET MENU, answers N to the question that ends in "? ", and waits for the command
        /// prompt again.
        /// </summary>
        private void FSCMenuDisable()
        {
            try
            {
                SendCommand("SET MENU");
                WaitFor("? ");
                SendCommand("N");
                WaitFor(">");

            }
            catch (Exception fscMenuException)
            {
                ExceptionLogging.SaveExceptionToLogXML(fscMenuException, "ATGGeneral","FSCMenuDisable()",8);
                throw;
            }
        }

        /// <summary>
        /// Reads once from m_clientSocket and keeps reading while bytes are buffered, appending the
        /// ASCII text to Response. Unlike ReceiveExisting, a zero-byte read from a closed peer is
        /// not an error: it appends nothing and ends the loop, since Available is then zero.
        /// </summary>
        protected void Receive(string sUserName, string sSiteId, string action)
        {
            try
            {   // Setup.
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.thisSocket = m_clientSocket;
                int iRx = 0;

                // Receive.
                do
                {
                    //We are going to get the bytes and store it inside our buffer object
                    iRx = m_clientSocket.Receive(theSocPkt.dataBuffer, theSocPkt.dataBuffer.Length, 0);
                    Response += System.Text.Encoding.ASCII.GetString(theSocPkt.dataBuffer, 0, iRx);
                }
                while (m_clientSocket.Available > 0);
            }
            catch (SocketException se)
            {
                ExceptionLogging.SaveExceptionToLogXML(se, "ATGGeneral", "Receive()",8);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (TimeoutException tex)
            {
                ExceptionLogging.SaveExceptionToLogXML(tex, "ATGGeneral", "Receive()",8);
                throw new TimeoutException("Timeout expired");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "Receive()",8);
                throw;
            }
        }

        /// <summary>
        /// Identical read loop without parameters; callers read the accumulated text from Response.
        /// </summary>
        protected void Receive()
        {
            try
            {   // Setup.
                SocketPacket theSocPkt = new SocketPacket();
                theSocPkt.thisSocket = m_clientSocket;
                int iRx = 0;

                // Receive.
                do
                {
                    //We are going to get the bytes and store it inside our buffer object
                    iRx = m_clientSocket.Receive(theSocPkt.dataBuffer, theSocPkt.dataBuffer.Length, 0);
                    Response += System.Text.Encoding.ASCII.GetString(theSocPkt.dataBuffer, 0, iRx);
                }
                while (m_clientSocket.Available > 0);

            }
            catch (SocketException se)
            {
                ExceptionLogging.SaveExceptionToLogXML(se, "ATGGeneral", "Receive()",8);
                throw new Exception("Connection lost or timeout expired, So disconnected from site");

            }
            catch (TimeoutException tex)
            {
                ExceptionLogging.SaveExceptionToLogXML(tex, "ATGGeneral", "Receive()",8);
                throw new TimeoutException("Timeout expired");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "Receive()",8);
                throw;
            }


        }

        /// <summary>
        /// Writes the text plus the writer's line ending with no pause and no logging, so masked
        /// values can be sent while callers log asterisks.
        /// </summary>
        private void SendCommandViaEthernet(string sCommand)
        {
            try
            {
                NetworkStream clientStream = new NetworkStream(m_clientSocket);
                StreamWriter sw = new StreamWriter(clientStream);
                sw.WriteLine(sCommand);
                sw.Flush();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SendCommandViaEthernet()",8);
                throw;
            }
        }

        /// <summary>
        /// Completion callback for an asynchronous receive; asyn.AsyncState must be the
        /// SocketPacket whose socket started the read. The received bytes are decoded as UTF-8,
        /// unlike the ASCII used by the synchronous reads, and appended to Response. A closed
        /// socket raises ObjectDisposedException, which is logged and written to the debugger
        /// instead of rethrown.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
                int iRx = theSockId.thisSocket.EndReceive(asyn);
                char[] chars = new char[iRx];
                System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                int charlen = d.GetChars(theSockId.dataBuffer, 0, iRx, chars, 0);
                System.String szData = new System.String(chars);
                Response += szData;
            }
            catch (ObjectDisposedException ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "OnDataReceived()",8);
                System.Diagnostics.Debugger.Log(0, "1", "\nOnDataReceived: Socket has been closed\n");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "OnDataReceived()",8);
                throw;
            }
        }

        /// <summary>
        /// Clears Response, then tears down by route. A pass-through session first sends sCmdCtrlZ
        /// and waits for "&gt;", then sends BYE and closes the port or socket. Other sessions just
        /// close the serial port or socket. Any failure, whatever its type, is logged and replaced
        /// with one fixed exception message.
        /// </summary>
        protected void Disconnect()
        {
            try
            {
                Response = string.Empty;
                if (ConnectionMadeThroughPTP)
                {
                    string sPassOutput = string.Empty;
                    
                      if (ConnectionType.Equals("SERIAL"))
                      {
                          objClsCommon.SendCommand(CommonClass.sCmdCtrlZ);
                          objClsCommon.WaitFor(">");
                          objClsCommon.FormatStatusMessage("Passthrough Port Closed");
                          objClsCommon.SendByeCommand();
                          objClsCommon.ClosePort();
                      }
                      else if(ConnectionType.Equals("ETHERNET"))
                      {
                          // The socket path adds a carriage return after sCmdCtrlZ, and
                          // SendCommand then appends its line ending as well.
                          SendCommand(CommonClass.sCmdCtrlZ + "\r");
                          WaitFor(">");
                          objClsCommon.FormatStatusMessage("Passthrough Port Closed");
                          SendByeCommand();
                          CloseSocket();
                      }
                      // With pass-through on but ConnectionType neither SERIAL nor ETHERNET, only
                      // this flag is cleared, and nothing is sent or closed.
                      ConnectionMadeThroughPTP = false;
                }
                else if(ConnectionType.Equals("SERIAL"))
                {
                    objClsCommon.ClosePort();
                }
                else if (ConnectionType.Equals("ETHERNET"))
                {
                    CloseSocket();
                }
            }
            catch (Exception decex)
            {
                ExceptionLogging.SaveExceptionToLogXML(decex, "ATGGeneral", "Disconnect()",8);
                throw new Exception("Could not disconnect properly because socket has been colsed already");
            }
        }

        /// <summary>
        /// Sends BYE and waits for the reply to end exactly with "BYE!\r\n", returning the whole
        /// reply. Any other ending keeps reading until the read times out or the connection closes.
        /// </summary>
        private StringBuilder SendByeCommand()
        {
            try
            {
                SendCommand("BYE");
                objResultData = WaitFor("BYE!\r\n");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SendByeCommand()",8);
                throw;
            }
            return objResultData;
        }

        /// <summary>
        /// Shuts down both directions and closes only when Connected is true; otherwise the socket
        /// is left as it is. A null m_clientSocket throws NullReferenceException, which is logged
        /// and rethrown.
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                if (m_clientSocket.Connected)
                {
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CloseSocket()",8);
                throw;
            }
        }
        #endregion
    }
}
