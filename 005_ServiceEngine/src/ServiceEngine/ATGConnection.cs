/*
 * Opens, drives and closes a link to a remote ATG over a serial port, a dial-up modem, a TCP
 * socket, or a pass-through port reached by first logging in to an FSC. One ConnectToATG overload
 * takes its settings from a DataRow and a site id (Master-Server side). The other reads them from
 * the injected CommonClass (windows-service side). Serial and modem links hand the opened
 * SerialPort to CommonClass, which then does the line I/O, while TCP links use m_clientSocket with
 * this class's own SendCommand, WaitFor and ReceiveExisting. ConnectionType and
 * ConnectionMadeThroughPTP are recorded while connecting and read later by Disconnect, so a
 * connect call must come first.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using DataBaseLayer;
using System.Configuration;
using System.Diagnostics;
using System.IO;

namespace ServiceEngine
{
    /// <summary>
    /// Holds one connection at a time: the serial port and socket fields are reused by every
    /// connect method, so a second connect on the same instance works on the same port object or
    /// replaces the socket.
    /// </summary>
    public class ATGConnection
    {
        #region Member variables

        #region Protected member variables
        /// <summary>
        /// Single SerialPort shared by the Master-Server COM and modem paths and also passed to
        /// Connections in ConnectFSC. It is assigned into objClsCommon.CommPort, so CommonClass
        /// reads and writes through this same instance.
        /// </summary>
        protected SerialPort objSerialPort = new SerialPort();
        /// <summary>
        /// TCP socket for the ETHERNET and TCP pass-through paths. Each TCP connect method replaces
        /// it with a new socket, and SendCommand, ReceiveExisting, Receive and CloseSocket all act
        /// on whatever instance is current.
        /// </summary>
        protected Socket m_clientSocket;
        protected IAsyncResult m_result;
        protected AsyncCallback m_pfnCallBack;
        protected String sData = string.Empty;
        /// <summary>
        /// Settings and serial I/O helper. The service-side connect methods read every port, modem
        /// and network setting from it, and serial traffic goes through its SendCommand and
        /// WaitFor.
        /// </summary>
        protected CommonClass objClsCommon = new CommonClass();
        protected StreamWriter sw;
        #endregion Protected member variables

        #region Private empty space       
        /// <summary>
        /// Last response text. It is overwritten by WaitFor results in the modem, login and menu
        /// methods, so its value depends on whichever of them ran last.
        /// </summary>
        private StringBuilder objResultData = new StringBuilder();
        private ConsoleMessage objConsoleMessage = new ConsoleMessage();
        Connections objConn;
        private DatabaseMessage objDatabaseMessage = new DatabaseMessage();        
        #endregion Private empty space

        #region Private member variables       
        /// <summary>
        /// Holds "SERIAL", "ETHERNET" or stays empty; Disconnect picks its close action by
        /// comparing against these exact strings.
        /// </summary>
        private String sConnection = string.Empty;
        /// <summary>
        /// Raised by connect method 3. Disconnect uses it to leave pass-through mode and log off
        /// before closing, then clears it.
        /// </summary>
        private bool isConnectionViaPTP;
        #endregion Private member variables

        #region Public member variables
        /// <summary>
        /// Accumulates text from both Receive overloads and OnDataReceived. It is cleared only by
        /// Disconnect, so successive receives append to it.
        /// </summary>
        protected string Response = string.Empty;
        #endregion Public member variables        
        #endregion Member variables

        #region Public properties
        public String ConnectionType
        {
            get { return this.sConnection; }
            set { this.sConnection = value; }
        }
        protected bool ConnectionMadeThroughPTP
        {
            get { return this.isConnectionViaPTP; }
            set { this.isConnectionViaPTP = value; }
        }
        
        /// <summary>
        /// Write-only injection point for CommonClass. Replacing it after a serial connect leaves
        /// the opened port stored in the previous instance's CommPort.
        /// </summary>
        public CommonClass CLSCommon
        {
            set { this.objClsCommon = value; }
        }
        private bool bMenuEnabled;
        /// <summary>
        /// Set true by FSCMenuHandling when the FSC showed its menu. ConnectPTPTCP reads it to
        /// decide whether a 'RETURN' key prompt after the main password is handled, and whether the
        /// menu is switched off at the end.
        /// </summary>
        public bool MenuEnabled 
        {
            get{return this.bMenuEnabled;}
            set { this.bMenuEnabled = value; }
        }
        #endregion Public properties

        #region Method to connect to ATG from Master-Server

        /// <summary>
        /// Chooses the link from the integer in the ConnectMethod column: 1 serial COM, 2 modem, 3
        /// pass-through, 4 TCP. Any other value throws "Site has not been configured". For 1, 2 and
        /// 4 the type is set before connecting; for 3 ConnectFSC sets it later.
        /// </summary>
        protected void ConnectToATG(DataRow drProperty, String sSiteId, String sUserName)
        {
            try
            {
                switch (Convert.ToInt32(drProperty["ConnectMethod"]))
                {
                    case 1: ConnectionType = "SERIAL";
                        ConnectATGWithCOM(drProperty, sSiteId, sUserName);
                        break;
                    case 2: ConnectionType = "SERIAL";
                        ConnectATGWithModem(drProperty, sSiteId, sUserName);
                        break;
                    // The PTP flag is raised before the attempt, so if the pass-through login
                    // throws, Disconnect still treats the link as pass-through.
                    case 3: ConnectionMadeThroughPTP = true;
                        ConnectATGWithPassThroughPort(sSiteId,sUserName);
                        break;
                    case 4: ConnectionType = "ETHERNET";
                        ConnectATGWithTCP(drProperty, sSiteId, sUserName);
                        break; 
                    default: throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch 
            {               
                throw;
            }
        }
        #endregion

        #region Method to connect to ATG from windows service
        /// <summary>
        /// Same dispatch, but driven by objClsCommon.ConnectionType. This class's own
        /// ConnectionType is not set here, so unless a caller sets it, Disconnect finds it empty
        /// and closes nothing.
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
                    // Value 3 only marks the link as pass-through; no connection is opened on this
                    // path.
                    case 3: ConnectionMadeThroughPTP = true;
                        break;
                    case 4: 
                        ConnectATGWithTCP();
                        break; 
                    default: throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to connect ATG with COM port(Called by Master-Server)

        /// <summary>
        /// Configures objSerialPort from the row's Port, Baud, Parity, Length and StopBits columns
        /// (Port 3 gives "COM3"), hands the port and site id to CommonClass, logs the settings and
        /// opens the port. A port that is already open throws rather than being reused. An
        /// IOException from Open is replaced by "Port does not exist".
        /// </summary>
        private void ConnectATGWithCOM(DataRow drProperty, String sSiteId, string sUserName)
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
                // Both timeouts are 300000 ms, five minutes, so a silent device blocks a read that
                // long before it times out.
                objSerialPort.ReadTimeout = 300000;
                objSerialPort.WriteTimeout = 300000;
                // From here on CommonClass does the serial traffic through this same port object,
                // which is why this assignment comes before any send.
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate + "," + objSerialPort.Parity + "," + objSerialPort.DataBits + "," + objSerialPort.StopBits);

                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                else
                {
                    try
                    {
                        objSerialPort.Open();
                    }
                    catch (IOException)
                    {
                        throw new Exception("Port does not exist");
                    }
                    // The console "Connected" line is printed only when the port reports open
                    // after Open returns.
                    if (objSerialPort.IsOpen)
                    {
                        objConsoleMessage.PrintATGPollMessage("Connected" + "  " + sSiteId);
                        
                    }
                }
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region Method to connect ATG with COM port(Called by windows service on ATG)
        /// <summary>
        /// Service-side COM connect: copies the settings held in CommonClass onto CommonClass's own
        /// CommPort and opens it; objSerialPort is not involved. Unlike the Master-Server version,
        /// the read and write timeouts are not set here, so the port keeps whatever values it
        /// already had.
        /// </summary>
        public void ConnectATGWithCOM()
        {
            try
            {
                objClsCommon.CommPort.BaudRate = Convert.ToInt32(objClsCommon.BaudRate);
                objClsCommon.CommPort.Parity = FindParity(objClsCommon.Parity.ToUpper());
                objClsCommon.CommPort.DataBits = Convert.ToInt32(objClsCommon.DataBits);
                objClsCommon.CommPort.StopBits = GetStopBits(objClsCommon.StopBits);
                objClsCommon.CommPort.PortName = objClsCommon.PortName;
                objClsCommon.CommPort.Handshake = Handshake.None;
                objClsCommon.CommPort.DtrEnable = true;
                objClsCommon.CommPort.RtsEnable = true;
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate + "," + objClsCommon.CommPort.Parity + "," + objClsCommon.CommPort.DataBits + "," + objClsCommon.CommPort.StopBits);

                if (objClsCommon.CommPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                else
                {
                    try
                    {
                        objClsCommon.CommPort.Open();
                    }
                    catch (IOException)
                    {
                        throw new Exception("Port does not exist");
                    }
                    if (objClsCommon.CommPort.IsOpen)
                    {
                        objConsoleMessage.PrintATGPollMessage("Connected" + "  " + objClsCommon.SiteID);
                    }
                }
            }
            catch 
            {
                throw;
            }
        }

        #endregion

        #region Finding Parity

        /// <summary>
        /// Maps a one-letter code case-insensitively: E Even, O Odd, N None, M Mark, S Space. Any
        /// other letter, such as "X", leaves the initial Parity.None, and a null argument throws
        /// from ToUpper.
        /// </summary>
        private Parity FindParity(string sParity)
        {
            Parity ParityValue;
            try
            {
                ParityValue = Parity.None;
                switch (sParity.ToUpper())
                {
                    case "E": ParityValue = Parity.Even;
                        break;
                    case "O": ParityValue = Parity.Odd;
                        break;
                    case "N": ParityValue = Parity.None;
                        break;
                    case "M": ParityValue = Parity.Mark;
                        break;
                    case "S": ParityValue = Parity.Space;
                        break;
                }
            }
            catch 
            {
                throw;
            }
            return ParityValue;
        }
        #endregion

        #region Getting Stop Bits
        /// <summary>
        /// Matches only the exact text "1", "1.5" or "2". Anything else, such as "1.0" or " 1",
        /// yields StopBits.None, since the match is sensitive to extra characters and spaces.
        /// </summary>
        private StopBits GetStopBits(String sStopBits)
        {
            StopBits StopBitsValue;
            try
            {
                switch (sStopBits)
                {
                    case "1": StopBitsValue = StopBits.One;
                        break;
                    case "1.5": StopBitsValue = StopBits.OnePointFive;
                        break;
                    case "2": StopBitsValue = StopBits.Two;
                        break;
                    default: StopBitsValue = StopBits.None;
                        break;
                }
            }
            catch(Exception)
            {
                throw;
            }
            return StopBitsValue;
        }
        #endregion

        #region Method to connect ATG with Modem(Called by Master-Server)
        /// <summary>
        /// Opens the port like the COM path but with RTS handshaking, then dials. The sequence is a
        /// bare CRLF, a T500 pause, "AT", a wait for a line end, the optional pre-dial string and
        /// the modem init string. A T1000 pause follows, then ATDT with the phone number, a wait
        /// for carrier detect and the optional post-dial string. Leftover bytes are drained after a
        /// T200 pause.
        /// </summary>
        private void ConnectATGWithModem(DataRow drProperty, String sSiteId, String sUserName)
        {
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
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate + "," + objSerialPort.Parity + "," + objSerialPort.DataBits + "," + objSerialPort.StopBits);
                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                else
                {
                    try
                    {
                        objSerialPort.Open();
                    }
                    catch (System.IO.IOException)
                    {
                        throw new Exception("Port does not exist");
                    }

                    objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                    objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate + "," + objSerialPort.Parity + "," + objSerialPort.DataBits + "," + objSerialPort.StopBits);
                    objClsCommon.SendCommand("\r\n");
                    // Each pause reads its length in milliseconds from appSettings; a missing key
                    // makes ToString throw a NullReferenceException and the connect fails.
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));
                    objClsCommon.SendCommand("AT" + "\r" + "\n");
                    objClsCommon.WaitFor("\r" + "\n");
                    this.PreDialString(drProperty["PreDialString"].ToString());                    
                    objClsCommon.SendCommand(drProperty["ATGModemInit"].ToString().Trim() + "\r" + "\n");
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    objClsCommon.CheckDataAvailable();

                    // The init reply is kept in objResultData; reaching the CRLF is what lets the
                    // dial continue.
                    objResultData = objClsCommon.WaitFor("\r" + "\n");
                    // The phone number is read by position, column 8, not by name, so it depends
                    // on the column order of the returned row.
                    objClsCommon.SendCommand("ATDT" + drProperty[8].ToString().Trim() + "\r" + "\n");
                    // Blocks in CommonClass until carrier is detected; the post-dial string is
                    // sent only after that.
                    objClsCommon.WaitForCarrierDetect();
                    this.PostDialString(drProperty["PostDialString"].ToString(), drProperty["PreDialString"].ToString());
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                    if (objSerialPort.BytesToRead > 0)
                    {
                        objClsCommon.ReadExisting();
                    }
                }
            }
            catch 
            {
                throw;
            }
        }

        #endregion

        #region Method to connect ATG with Modem(Called by windows service on ATG)
        /// <summary>
        /// Service-side modem connect with the same dial sequence as the Master-Server version.
        /// Every setting, including the init string and phone number, comes from CommonClass, and
        /// the first "AT" ends with a bare CR instead of CRLF.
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
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate + "," + objClsCommon.CommPort.Parity + "," + objClsCommon.CommPort.DataBits + "," + objClsCommon.CommPort.StopBits);
                if (objClsCommon.CommPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                else
                {
                    try
                    {
                        objClsCommon.CommPort.Open();
                    }
                    catch (IOException)
                    {
                        throw new Exception("Port does not exist");
                    }
                    objClsCommon.SendCommand("\r" + "\n");
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));
                    objClsCommon.SendCommand("AT" + "\r");
                    objClsCommon.WaitFor("\r" + "\n");
                    this.PreDialString(objClsCommon.PreDialString);
                    objClsCommon.SendCommand(objClsCommon.ModemInitString + "\r" + "\n");
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    objClsCommon.CheckDataAvailable();

                    objResultData = objClsCommon.WaitFor("\r" + "\n");
                    objClsCommon.SendCommand("ATDT" + objClsCommon.PhoneNumber.Trim() + "\r" + "\n");
                    objClsCommon.WaitForCarrierDetect();
                    this.PostDialString(objClsCommon.PostDialString, objClsCommon.PreDialString);
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                    if (objClsCommon.CommPort.BytesToRead > 0)
                    {
                        objClsCommon.ReadExisting();
                    }
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to send pre dial string
        /// <summary>
        /// Sends the pre-dial string only when it is non-empty. ParseStr's output replaces it when
        /// that output is non-empty; otherwise the raw text is sent. After a T1000 pause, the reply
        /// up to the next CRLF is read.
        /// </summary>
        private void PreDialString(string sPreDialString)
        {
            try
            {
                if (!(string.IsNullOrEmpty(sPreDialString)))
                {
                    string resultPreDialString = objClsCommon.ParseStr(sPreDialString);
                    if (!(string.IsNullOrEmpty(resultPreDialString)))
                    {
                        sPreDialString = resultPreDialString;
                    }
                    objClsCommon.SendCommand(sPreDialString + "\r" + "\n");
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));

                    objClsCommon.CheckDataAvailable();
                    objResultData = objClsCommon.WaitFor("\r" + "\n");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Method to send Post dial string
        /// <summary>
        /// The post-dial string is sent only when both it and the pre-dial string are non-empty.
        /// Unlike the pre-dial path there is no fallback to the raw text: if ParseStr returns
        /// empty, nothing is sent. Example: post "X" with pre "" sends nothing.
        /// </summary>
        private void PostDialString(string sPostDialString, string sPreDialString)
        {
            try
            {
                if (!(string.IsNullOrEmpty(sPostDialString)) && !(string.IsNullOrEmpty(sPreDialString)))
                {                    
                    sPostDialString = objClsCommon.ParseStr(sPostDialString);
                    if (!(string.IsNullOrEmpty(sPostDialString)))
                    {                        
                        objClsCommon.SendCommand(sPostDialString + "\r" + "\n");
                        System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion
        
        #region Method to connect ATG with PORT(Called only by Master-Service)
        /// <summary>
        /// Logs in to the FSC first through ConnectFSC, which also sets ConnectionType, then issues
        /// PASS on that link. Serial links send through CommonClass and wait for CRLF; Ethernet
        /// links use this class's socket methods.
        /// </summary>
        private void ConnectATGWithPassThroughPort(String sSiteId, String sUserName)
        {
            try
            {
                
                String sResultData = string.Empty;
                ConnectFSC(sSiteId,sUserName);
                if (ConnectionType.Equals("SERIAL"))
                {
                    // ConnectFSC's serial paths work on objSerialPort through Connections, so it
                    // is assigned to CommonClass here before PASS can be sent through it.
                    objClsCommon.CommPort = objSerialPort;
                    objClsCommon.SiteID = sSiteId;
                    objClsCommon.SendCommand("PASS" + "\r" + "\n");
                    objClsCommon.WaitFor("\r" + "\n");
                    objClsCommon.FormatStatusMessage("Passthrough port is now open");
                }
                else
                {
                    // SendCommand's WriteLine appends the newline, so only "PASS" is passed.
                    // Waiting for CRLF confirms that a reply line arrived, not what it says.
                    this.SendCommand("PASS" );
                    this.WaitFor("\r" + "\n");

                    objClsCommon.FormatStatusMessage("Passthrough port is now open");
                }
                
            }
            catch 
            {
                throw;
            }
        }

        #endregion

        #region Method to send command based on Serial port or TCP

        /// <summary>
        /// Sends one line over m_clientSocket after a T100 pause and logs it in clear through
        /// FormatSendMessage. A new NetworkStream and StreamWriter wrap the socket on each call.
        /// WriteLine adds the writer's newline (Environment.NewLine) and Flush pushes the text out
        /// at once. Passwords go through SendCommandViaEthernet instead, so they are not logged.
        /// </summary>
        protected void SendCommand(string sCommand)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));

                objClsCommon.FormatSendMessage(objClsCommon.SiteID, sCommand);
                NetworkStream netWorkStrm = new NetworkStream(this.m_clientSocket);
                StreamWriter sw = new StreamWriter(netWorkStrm);
                sw.WriteLine(sCommand);
                sw.Flush();
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region Method for waiting and receive response with one result

        /// <summary>
        /// Reads chunks until the accumulated text ends with sResult, then returns everything read.
        /// Example with "&gt;": chunks "ENTER" then "ED&gt;" give "ENTERED&gt;" and the loop stops.
        /// ThrowException checks the whole text after each chunk. Text that continues past the
        /// terminator, such as "&gt; " with a trailing space, keeps the loop reading until the
        /// socket times out.
        /// </summary>
        protected StringBuilder WaitFor(string sResult)
        {
            StringBuilder sResultData = new StringBuilder();
            try
            {
                do
                {
                    sResultData.Append(this.ReceiveExisting());
                    objClsCommon.ThrowException(sResultData.ToString());
                }
                while (!(sResultData.ToString().EndsWith(sResult)));
                objClsCommon.FormatRecvMessage(objClsCommon.SiteID,sResultData.ToString());
                
            }
            catch (Exception)
            {
                throw;
            }
            return sResultData;
        }
        #endregion

        #region Method for waiting and receive response with two results

        /// <summary>
        /// Same as the one-terminator version but stops at either ending; callers tell which one
        /// matched by testing EndsWith on the result.
        /// </summary>
        protected StringBuilder WaitFor(string sResult1, string sResult2)
        {
            StringBuilder sResultData = new StringBuilder();
            try
            {
                do
                {
                    sResultData.Append(this.ReceiveExisting());
                    objClsCommon.ThrowException(sResultData.ToString());
                }
                while (!(sResultData.ToString().EndsWith(sResult1)) && !(sResultData.ToString().EndsWith(sResult2)));
                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResultData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResultData;
        }
        #endregion

        #region Method for waiting and receive response with three results
       
        /// <summary>
        /// Stops at whichever of three endings comes first; ConnectPTPTCP uses it to branch on
        /// "&gt;", "$" or the 'RETURN' key prompt.
        /// </summary>
        protected StringBuilder WaitFor(string sResult1, string sResult2, string sResult3)
        {
            StringBuilder sResultData = new StringBuilder();
            try
            {
                do
                {
                    sResultData.Append(this.ReceiveExisting());
                    objClsCommon.ThrowException(sResultData.ToString());
                }
                while (!(sResultData.ToString().EndsWith(sResult1)) && !(sResultData.ToString().EndsWith(sResult2)) && !(sResultData.ToString().EndsWith(sResult3)));
                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResultData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResultData;
        }
        #endregion

        #region Receive existing to and returns response of whatever has been received so far

        /// <summary>
        /// Does one blocking Receive into the 1024-byte packet buffer, then keeps reading while
        /// Available reports more. It returns whatever had arrived by then, not necessarily a full
        /// message. A zero-byte read means the peer closed and is turned into an exception. Bytes
        /// are decoded as ASCII, so values above 127 become '?'.
        /// </summary>
        private String ReceiveExisting()
        {            
            StringBuilder sResultData = new StringBuilder();
            try
            {
                SocketPacket objSocketPacket = new SocketPacket();
                objSocketPacket.thisSocket = m_clientSocket;
                int iRetValue = 0;
                do
                {
                    iRetValue = m_clientSocket.Receive(objSocketPacket.dataBuffer,
                                                            objSocketPacket.dataBuffer.Length,0);
                    if (iRetValue == 0)
                    {
                        throw new Exception("Connection lost or timeout expired, So disconnected from site");
                    }
                        sResultData.Append(Encoding.ASCII.GetString(objSocketPacket.dataBuffer,0,iRetValue));
                }
                while (m_clientSocket.Available > 0);
            }
            catch (SocketException)
            {                
                // Any SocketException, including the five-minute receive timeout, becomes this
                // generic message; the original error code is not kept.
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Timeout expired");
            }
            catch 
            {
                throw;
            }
            return sResultData.ToString();
        }
        #endregion

        #region Method to check PASS command has been enabled or not

        /// <summary>
        /// True only when the text contains the enabled phrase in any letter case and also ends
        /// with CRLF; a partial line returns false.
        /// </summary>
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
            catch 
            {
                throw;
            }
        }
        #endregion

        #region Method to connect to FSC
        
        /// <summary>
        /// Runs stp_GetSiteConnectInfo with the site id (VarChar 20) and switches on the first
        /// row's DefaultConn, trimmed and upper-cased. MODEM and COM set SERIAL and connect through
        /// Connections on objSerialPort; TCPIP sets ETHERNET and logs in through ConnectPTPTCP. An
        /// empty result throws at Rows[0] before the switch is reached.
        /// </summary>
        private void ConnectFSC(String sSiteId, string sUserName)
        {
            string sSQLServerName = string.Empty;
            string sSiteName = string.Empty;
            try
            {
                objConn = new Connections();
                DataSet dsFSC = new DataSet();
                SqlParameter sqlPrmSiteId = new SqlParameter("@vSiteId", SqlDbType.VarChar, 20);
                sqlPrmSiteId.Value = sSiteId;

                dsFSC = SqlHelper.ExecuteDataset(Connections._ConnString, "stp_GetSiteConnectInfo",sqlPrmSiteId);
                switch (dsFSC.Tables[0].Rows[0]["DefaultConn"].ToString().ToUpper().Trim())
                {
                    case "MODEM": this.ConnectionType = "SERIAL"; objConn.ConnectToSiteFscPhone(objSerialPort, dsFSC.Tables[0].Rows[0], sSiteId, sUserName, "ATGData");
                        break;
                    case "COM": this.ConnectionType = "SERIAL"; objConn.connectToFSCCOM(objSerialPort, dsFSC.Tables[0].Rows[0], sSiteId, sUserName, "ATGData");
                        break;
                    case "TCPIP": this.ConnectionType = "ETHERNET"; ConnectPTPTCP(dsFSC.Tables[0].Rows[0], sSiteId, sUserName);
                        break;
                    default: throw new Exception("Site has not been configured. Check connection info");
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to send command using serial port
        private void SendCommandViaSerialPort(String sCommand)
        {
            try
            {
                objSerialPort.Write(sCommand);
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region Method to connect ATG with TCP socket(Called by Master-Server)
        private void ConnectATGWithTCP(DataRow drProperty, String sSiteId, String sUserName)
        {
            try
            {
                //Creating the Socket instance
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string sIPAddress = drProperty["IpAddress"].ToString();
                string[] sNetworkSettings = sIPAddress.Split('/');
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                IPAddress objIP;
                if (!(IPAddress.TryParse(sNetworkSettings[0], out objIP)))
                {
                    objIP = Dns.GetHostEntry(sNetworkSettings[0]).AddressList[0];
                }
                else
                {
                    objIP = IPAddress.Parse(sNetworkSettings[0]);
                }
                objClsCommon.SiteID = sSiteId;
                IPEndPoint objIpEndPoint = new IPEndPoint(objIP, Convert.ToInt32(sNetworkSettings[1]));
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + drProperty["IpAddress"].ToString());
                if (!(this.m_clientSocket.IsBound))
                {
                    try
                    {
                        m_clientSocket.Connect(objIpEndPoint);
                    }
                    catch (SocketException)
                    {
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }
                if (m_clientSocket.Connected)
                {                    
                    objConsoleMessage.PrintATGPollMessage("Connected"+"  "+sSiteId);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to connect ATG with TCP socket(Called by windows service on atg)

        /// <summary>
        /// Service-side TCP connect using IPAddress and IPPortNumber from CommonClass. The port
        /// goes through Convert.ToInt16, so a value above 32767 throws OverflowException before any
        /// connect is tried.
        /// </summary>
        public void ConnectATGWithTCP()
        {
            try
            {
                //Creating the Socket instance
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;


                IPAddress objIP;
                if (!(IPAddress.TryParse(objClsCommon.IPAddress, out objIP)))
                {
                    objIP = Dns.GetHostEntry(objClsCommon.IPAddress).AddressList[0];
                }
                else
                {
                    objIP = IPAddress.Parse(objClsCommon.IPAddress);
                }
                int iPort = Convert.ToInt16(objClsCommon.IPPortNumber);
                IPEndPoint objIpEndPoint = new IPEndPoint(objIP,iPort);

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + objClsCommon.IPAddress + "/" + objClsCommon.IPPortNumber);
                if (!(this.m_clientSocket.IsBound))
                {
                    try
                    {
                        m_clientSocket.Connect(objIpEndPoint);
                    }
                    catch (SocketException)
                    {
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }
                if (m_clientSocket.Connected)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected" + "  " + objClsCommon.SiteID);
                }
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to connect PTP using TCP(Called only by Master-Server)
        /// <summary>
        /// Logs in to the FSC over TCP as a scripted dialogue. Column 6 is sent after the first
        /// "&gt;" prompt, column 7 as a password if a "$" prompt follows, then "Hello", then column
        /// 8 at "ENTER MAIN PASSWORD: ". Success is judged from the final prompt. A 'RETURN' key
        /// prompt is cleared through FSCMenuHandling where the code checks for it.
        /// </summary>
        private void ConnectPTPTCP(DataRow drProperty, String sSiteId, String sUserName)
        {
            try
            {
                bool bFSCHamburger = false;
                bool bFSCMainOptions = false;
                bool bMainPassword = false;
                bool bEnableMenu = false;
                //Creating the Socket instance
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string sIPAddress = drProperty["ipaddress"].ToString();
                string[] sNetworkSettings = sIPAddress.Split('/');
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                int iPort = Convert.ToInt16(sNetworkSettings[1]);
                IPAddress objIP;
                if (!(IPAddress.TryParse(sNetworkSettings[0], out objIP)))
                {
                    objIP = Dns.GetHostEntry(sNetworkSettings[0]).AddressList[0];
                }
                else
                {
                    objIP = IPAddress.Parse(sNetworkSettings[0]);
                }
                objClsCommon.SiteID = sSiteId;
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                IPEndPoint objIpEndPoint = new IPEndPoint(objIP, iPort);
                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);
                if (!(this.m_clientSocket.IsBound))
                {
                    try
                    {
                        m_clientSocket.Connect(objIpEndPoint);
                    }
                    catch (SocketException)
                    {
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }
                objResultData = this.WaitFor(">");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                // SendCommand logs this value in clear, unlike the masked password sends below.
                this.SendCommand(drProperty[6].ToString().Trim());
                objConsoleMessage.PrintConnectionMessage(drProperty[6].ToString().Trim());
                bFSCHamburger = true;
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                objResultData = this.WaitFor(">", "$", "\'RETURN\' key");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                // "$" means the FSC asks for a password. It is logged as asterisks and sent
                // through SendCommandViaEthernet, which neither pauses nor logs, so the T100 pause
                // is done by hand first.
                if (objResultData.ToString().EndsWith("$"))
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                    objClsCommon.FormatSendMessage(objClsCommon.SiteID, "********");
                    this.SendCommandViaEthernet(drProperty[7].ToString().Trim());
                    objConsoleMessage.PrintConnectionMessage("********");
                    bFSCMainOptions = true;
                    bEnableMenu = true;

                }
                else if (objResultData.ToString().EndsWith("\'RETURN\' key"))
                {
                    this.FSCMenuHandling();
                    this.SendCommand("Hello");
                    objConsoleMessage.PrintConnectionMessage("Hello");
                    bFSCMainOptions = true;
                }
                else
                {
                    this.SendCommand("Hello");
                    objConsoleMessage.PrintConnectionMessage("Hello");
                    bFSCMainOptions = true;
                }
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                // After the "$" password the FSC is read again. A second "$" means the password
                // was rejected; a 'RETURN' key prompt is handled through the menu; after either
                // non-failing reply "Hello" is sent.
                if (bEnableMenu == true)
                {
                    objResultData = this.WaitFor("$", ">", "\'RETURN\' key");
                    if (objResultData.ToString().EndsWith("$"))
                    {
                        throw new Exception("Log on failed on show password");
                    }
                    else if (objResultData.ToString().EndsWith("\'RETURN\' key"))
                    {
                        this.FSCMenuHandling();
                    }

                    objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                    this.SendCommand("Hello");
                    objConsoleMessage.PrintConnectionMessage("Hello");
                    bFSCMainOptions = true;
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                }
                // All branches meet here; the main password prompt must match exactly, including
                // its trailing space.
                objResultData = this.WaitFor("ENTER MAIN PASSWORD: ");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                objClsCommon.FormatSendMessage(objClsCommon.SiteID, "********");
                this.SendCommandViaEthernet(drProperty[8].ToString().Trim());
                objConsoleMessage.PrintConnectionMessage("********");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T200"].ToString()));
                // If menu handling runs here, FSCMenuHandling overwrites objResultData with its
                // own reply ending in ">", so the checks below test that reply. If MenuEnabled is
                // false and a 'RETURN' key prompt arrives, no test below matches and the login
                // ends with "Unable to connect".
                objResultData = this.WaitFor(">", "\'RETURN\' key");
                if (this.MenuEnabled && objResultData.ToString().EndsWith("\'RETURN\' key"))
                {
                    this.FSCMenuHandling();
                }
                // EndsWith is case-sensitive here: lowercase "r>" or "l>" throws, uppercase "R>"
                // or "L>" accepts, and any other ending leaves bMainPassword false.
                if (objResultData.ToString().EndsWith("r>") || objResultData.ToString().EndsWith("l>"))
                {
                    throw new Exception("Log on failed on main password");
                }
                if(objResultData.ToString().EndsWith("R>") || objResultData.ToString().EndsWith("L>"))
                {
                    bMainPassword = true;
                }

                // Every branch has already set bFSCHamburger and bFSCMainOptions, so success rests
                // on bMainPassword.
                if (bFSCHamburger && bFSCMainOptions != false && bMainPassword != false)
                {
                    objConsoleMessage.PrintConnectionMessage("Connected " + sSiteId);
                }
                else
                {
                    throw new Exception("Unable to connect");
                }
                // The menu is switched off only after a successful login, and only when
                // MenuEnabled is true, whether it was set earlier on this instance or during this
                // login.
                if (this.MenuEnabled)
                {
                    this.FSCMenuDisable();
                }
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region Method to handle the FSC menu
        /// <summary>
        /// Clears the FSC menu by sending CR, waiting for the "CATEGORY: " prompt, sending CR again
        /// and waiting for "&gt;", then sets MenuEnabled. SendCommand's WriteLine adds its newline
        /// after each "\r".
        /// </summary>
        private void FSCMenuHandling()
        {
            try
            {
                this.SendCommand("\r");
                objResultData = this.WaitFor("CATEGORY: ");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                this.SendCommand("\r");
                objResultData = this.WaitFor(">");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                this.MenuEnabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Method to disable menu option in FSC
        /// <summary>
        /// Turns the FSC menu off by sending "SET MENU", answering "N" at the "? " question and
        /// finishing at the "&gt;" prompt. A prompt that does not match blocks until the socket
        /// timeout.
        /// </summary>
        private void FSCMenuDisable()
        {
            try
            {
                this.SendCommand("SET MENU");
                this.WaitFor("? ");
                this.SendCommand("N");
                this.WaitFor(">");
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Receiving data(Streaming)
        /// <summary>
        /// Appends what is waiting on the socket to Response, reading at least once and then while
        /// Available is positive. Unlike ReceiveExisting, a zero-byte read is not treated as an
        /// error: it appends nothing, and the loop ends when no more data is waiting.
        /// </summary>
        protected void Receive( string sUserName, string sSiteId, string action)
        {
            int iRetValue = 0;
            try
            {
                SocketPacket objSocketPacket = new SocketPacket();
                objSocketPacket.thisSocket = m_clientSocket;
                do
                {
                    iRetValue = m_clientSocket.Receive(objSocketPacket.dataBuffer,
                                                            objSocketPacket.dataBuffer.Length, 0);
                    Response += ASCIIEncoding.ASCII.GetString(objSocketPacket.dataBuffer,0, iRetValue);
                }
                while (m_clientSocket.Available > 0);
                
            }
            catch (SocketException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Timeout expired");
            }
            catch
            {
                throw;
            }
        }
       
        /// <summary>
        /// Parameterless form of the same streaming read, with the same handling of zero-byte
        /// reads, socket errors and timeouts.
        /// </summary>
        protected void Receive()
        {
            int iRetValue = 0;
            try
            {
                SocketPacket objSocketPacket = new SocketPacket();
                objSocketPacket.thisSocket = m_clientSocket;
                do
                {
                    iRetValue = m_clientSocket.Receive(objSocketPacket.dataBuffer,
                                                            objSocketPacket.dataBuffer.Length, 0);
                    Response += ASCIIEncoding.ASCII.GetString(objSocketPacket.dataBuffer, 0, iRetValue);
                }
                while (m_clientSocket.Available > 0);
                
            }
            catch (SocketException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Timeout expired");
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Method to send command using ethernet
        /// <summary>
        /// Writes the line with no pause and no logging, which is why ConnectPTPTCP uses it for
        /// passwords after logging asterisks itself.
        /// </summary>
        private void SendCommandViaEthernet(String sCommand)
        {
            try
            {
                NetworkStream netWorkStrm = new NetworkStream(m_clientSocket);
                StreamWriter sw = new StreamWriter(netWorkStrm);
                sw.WriteLine(sCommand);
                sw.Flush();
            }
            catch 
            {
                throw;
            }
        }
        #endregion

        #region OnDataReceived - Asynchronous Connection
        /// <summary>
        /// Completion handler for an asynchronous receive whose state is a SocketPacket. It decodes
        /// the received bytes as UTF-8 into a char array sized to the byte count and appends the
        /// text to Response. A socket closed before completion raises ObjectDisposedException,
        /// which is only written to the debugger log.
        /// </summary>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {
                SocketPacket objRecvPacket = (SocketPacket)asyn.AsyncState;
                int iRetBytes = objRecvPacket.thisSocket.EndReceive(asyn);

                char[] achars = new char[iRetBytes];
                Decoder decoder = Encoding.UTF8.GetDecoder();
                decoder.GetChars(objRecvPacket.dataBuffer, 0, iRetBytes, achars, 0);
                String strReceived = new string(achars);
                Response =  Response + strReceived;
                
            }
            catch (ObjectDisposedException)
            {
                System.Diagnostics.Debugger.Log(0, "1", "\nOnDataReceived: Socket has been closed\n");
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region Disconect

        /// <summary>
        /// Clears Response, then closes according to how the link was made. For a pass-through link
        /// it sends Ctrl-Z to leave pass-through mode, waits for "&gt;", logs off with BYE, closes
        /// the port or socket and clears the PTP flag. Otherwise it closes by ConnectionType, and
        /// an empty type closes nothing. Any failure is replaced by one generic exception, so the
        /// original cause is lost.
        /// </summary>
        protected void Disconnect()
        {
            try
            {
                Response = string.Empty;
                if (this.ConnectionMadeThroughPTP)
                {
                    string sResultData = string.Empty;
                    if (this.ConnectionType.Equals("SERIAL"))
                    {
                        objClsCommon.SendCommand(CommonClass.sCmdCtrlZ);
                        objClsCommon.WaitFor(">");
                        objClsCommon.FormatStatusMessage("Passthrough Port Closed");
                        objClsCommon.SendByeCommand();
                        objClsCommon.ClosePort();
                    }
                    else if (this.ConnectionType.Equals("ETHERNET"))
                    {
                        // Over Ethernet a "\r" is added before WriteLine's newline; the serial
                        // path sends the bare Ctrl-Z through CommonClass.
                        this.SendCommand(CommonClass.sCmdCtrlZ + "\r");
                        this.WaitFor(">");
                        objClsCommon.FormatStatusMessage("Passthrough Port Closed");                        
                        this.SendByeCommand();
                        this.CloseSocket();
                    }
                    this.ConnectionMadeThroughPTP = false;
                }
                else if (this.ConnectionType.Equals("SERIAL"))
                {
                    objClsCommon.ClosePort();
                }
                else if (this.ConnectionType.Equals("ETHERNET"))
                {
                    this.CloseSocket();
                }
            }
            catch
            {
                throw new Exception("Could not disconnect properly because socket has been colsed already");
            }
        }

        /// <summary>
        /// Sends BYE over the socket and waits for the exact "BYE!\r\n" reply, which is also left
        /// in objResultData. Only the Ethernet pass-through close calls it; the serial close uses
        /// CommonClass's own SendByeCommand.
        /// </summary>
        private StringBuilder SendByeCommand()
        {
            try
            {
                this.SendCommand("BYE");
                objResultData = this.WaitFor("BYE!\r\n");
            }
            catch 
            {
                throw;
            }
            return objResultData;
        }
        #endregion

        #region Closing socket
        /// <summary>
        /// Shuts down both directions and closes only when the socket reports Connected. A socket
        /// that is already disconnected is left as it is, and a null socket throws
        /// NullReferenceException.
        /// </summary>
        public void CloseSocket()
        {
            try
            {
                if (this.m_clientSocket.Connected)
                {
                    this.m_clientSocket.Shutdown(SocketShutdown.Both);
                    this.m_clientSocket.Close();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion Closing socket

        #region SocketPacket class
        /// <summary>
        /// Receive state holding the socket and a 1024-byte buffer, which limits each single
        /// Receive call to 1024 bytes.
        /// </summary>
        public class SocketPacket
        {
            public System.Net.Sockets.Socket thisSocket;
            public byte[] dataBuffer = new byte[1024];
        }
        #endregion
    }
}
