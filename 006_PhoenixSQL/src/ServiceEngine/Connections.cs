/*
 * Runs a line-by-line command dialogue with remote site controllers and tank gauges, over a serial
 * port (through a modem or a direct cable) or over a TCP socket. The public entry points open the
 * link, log on through SetPrompt, and run one job: a transaction poll, a card update, a card or
 * site backup or restore, a card resend, a reprice, a terminal-window relay or a gauge poll. Most
 * jobs then end with BYE and DisConnect. Every socket exchange is SendCommand followed by a
 * WaitFor variant, which keeps calling ReceiveExisting until the collected text ends with an
 * expected prompt, so each step relies on the previous reply having been read in full. An instance
 * holds one socket, one reply buffer and one CommonClass, so it serves one site session at a time.
 * Static lists and flags carry results between scheduler threads, keyed by thread names of the
 * form "site~pollId" or "site~gauge%pollId".
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Data;
using System.Xml;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Data.SqlClient;
using System.Configuration;
using System.Threading;
using DataBaseLayer;
using PhoenixNextGen.CommonServices;
using System.Collections.Generic;
using System.Linq;

namespace ServiceEngine
{
    /// <summary>
    /// Handles networking translation for serial and TCP/IP
    /// </summary>
    internal class Connections
    {
        /// <summary>
        /// The single CommonClass holding this session's state: site id, serial port, passwords,
        /// the menu flag, scheduler settings and success flags. Most methods read their inputs from
        /// it and write results back into it. CLSCommon replaces it with an object that a caller
        /// has already filled.
        /// </summary>
        private CommonClass objClsCommon = new CommonClass();
        private ATGInventory objATGInventory = new ATGInventory();
        private ATGDelivery objATGDelivery = new ATGDelivery();
        private ATGAlarms objATGAlarms = new ATGAlarms();
        private ATGPoll objATGPoll = new ATGPoll();
        private Log objLog = new Log();
        private ConsoleMessage objConsoleMessage = new ConsoleMessage();
        private DatabaseMessage objDatabaseMessage = new DatabaseMessage();
        /// <summary>
        /// Shared reply buffer. WaitFor results are assigned to it, and the polling and backup
        /// loops empty it with Remove(0, Length), so its text holds only until the next
        /// send-and-receive step. SendByeCommand returns this same object to its callers.
        /// </summary>
        private StringBuilder objResultData = new StringBuilder();
        /// <summary>
        /// Decrypted once, when the class is first used. Because ToString is called on the
        /// AppSettings value, a missing ConnectionString key fails during type initialisation,
        /// before any method can run.
        /// </summary>
        public static string _ConnString = CommonBL.Decrypt(ConfigurationSettings.AppSettings["ConnectionString"].ToString());
        private string sConnSiteId = String.Empty;
        /// <summary>
        /// String flags holding "0" or "1". They are static, so every instance and thread shares
        /// them. TCPIPConnection sets sIsPollGauge to "0" before PollGauge and to "1" once it
        /// returns.
        /// </summary>
        public static string sIsPollCardUpdate = "0";
        public static string sIsPollGauge = "0";
        /// <summary>
        /// Gauge command list. Each row needs CmdName and CmdCode columns, which DoATGPoll and the
        /// GetDataFrom methods read. PollGauge loads it from table 1 of the site's gauge
        /// information.
        /// </summary>
        private DataTable dtATGCommands = new DataTable();

        /// <summary>
        /// The one TCP socket. Every Connect variant replaces it with a new Socket, and
        /// SendCommand, the WaitFor family and DisConnect act on whichever socket was assigned
        /// last.
        /// </summary>
        private Socket m_clientSocket;
        /// <summary>
        /// Text collector for Receive, OnDataReceived and BreakCommand. The gauge loops clear it
        /// before and after each command.
        /// </summary>
        private string Response;
        private Thread t_MultPollThread;

        /// <summary>
        /// Static list of polls whose data is being inserted. TCPIPConnection adds and removes its
        /// own entry only inside lock blocks, because many scheduler threads use the list at once.
        /// </summary>
        public static List<cPollingReqStatus> ObjlstPollingReqStatus = new List<cPollingReqStatus>();
        /// <summary>
        /// True while a TCP poll reads the SHOW TRANS CF listing. It is set back to false only when
        /// the listing ends normally.
        /// </summary>
        public static bool isPoll_ShTrCf = false;
        /// <summary>
        /// TCPIPConnection sets this to "False;" followed by the poll id when the gauge poll after
        /// a site poll fails.
        /// </summary>
        public static string isGaugeSucessAfterFSC = string.Empty;
        /// <summary>
        /// Written by DoReprice. C_UpdatedSites receives a "zone/site," entry and C_Zname a
        /// "zone/False," entry.
        /// </summary>
        public static string C_Zname = string.Empty;
        public static string C_UpdatedSites = string.Empty;
        public static DataTable dtStatus = new DataTable();

        public DataTable ATGCommands
        {
            get { return dtATGCommands; }
            set { dtATGCommands = value; }
        }
        /// <summary>
        /// Pairs a socket with a 1024-byte buffer. The receive methods create a new one per call,
        /// so callers never share a buffer, and a single Socket.Receive call reads at most 1024
        /// bytes.
        /// </summary>
        public class SocketPacket
        {
            public System.Net.Sockets.Socket thisSocket;
            public byte[] dataBuffer = new byte[1024];
        }

        /// <summary>
        /// To pass the values from SiteConfiguration class
        /// </summary>
        public CommonClass CLSCommon
        {
            set { objClsCommon = value; }
        }

        /// <summary>
        /// Static success flags that TCPIPConnection sets to true after each kind of scheduler job
        /// and copies into IsProcessSuccessful. Because they are static, a value set on one thread
        /// is seen by all the others.
        /// </summary>
        public static bool isSuccess = false;
        public static bool isSuccess_UpdateCard = false;
        public static bool isSuccess_BackupCard = false;
        public static bool isSuccess_BackupSystem = false;

        /// <summary>
        /// Static per-site result records for scheduler jobs, keyed by site, poll id and process
        /// name taken from the worker thread's name. TCPIPConnection adds entries, or sets their
        /// ProcessSucessOrNot, PollCardUdate and PollGauge fields to "1" or "0".
        /// </summary>
        public static List<cSchedulerMultipleReqStatus> ObjlstScheMultiReq = new List<cSchedulerMultipleReqStatus>();
        /// <summary>
        /// To Connect to the site using Phone Line
        /// </summary>
        /// <param name="objSerialPort">Serial Port instance</param>
        /// <param name="drProperty">Connection Property</param>
        /// <param name="sSiteId">Site Id</param>
        /// <param name="sUserName">Login user name</param>
        /// <returns>returns the result data(hello/companyname)</returns>
        public StringBuilder ConnectToSiteFSCPhoneForTerminal(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {
                objClsCommon.SiteID = sSiteId;
                objClsCommon.CommPort = objSerialPort;

                // Both timeouts are 300000 ms (five minutes). A silent modem or site can therefore
                // hold one read that long before the port throws TimeoutException.
                objSerialPort.WriteTimeout = 300000;
                objSerialPort.ReadTimeout = 300000;

                // Convert.ToInt32 throws FormatException when the baud or data-bit column is not
                // numeric, before the port is opened.
                objSerialPort.BaudRate = Convert.ToInt32(drProperty[0]);
                objSerialPort.Parity = GetParity(drProperty[1].ToString().ToUpper());
                objSerialPort.DataBits = Convert.ToInt32(drProperty[2]);
                objSerialPort.StopBits = GetStopBits(drProperty[3].ToString());
                objSerialPort.PortName = drProperty[4].ToString();
                // The modem links use request-to-send handshaking with DTR and RTS raised. The
                // direct COM links further down use no handshake.
                objSerialPort.Handshake = Handshake.RequestToSend;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity.ToString() + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits.ToString());

                // A port that is already open, for example by another session on the same
                // SerialPort object, is reported as an error instead of being reused.
                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                // Both Open failures become plain Exceptions with fixed messages, so callers see
                // only the message text, not the original exception type.
                try
                {
                    objSerialPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                // A bare line break, then a pause of T500 ms, lets the modem settle before "AT"
                // must be answered with "OK\r\n". Each T-key in app settings holds milliseconds
                // for Thread.Sleep.
                objClsCommon.SendCommand("\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));
                objClsCommon.SendCommand("AT\r\n");
                objClsCommon.WaitFor("OK\r\n");

                // The pre-dial string goes first, then the init string from column 12. Both
                // one-line replies are read and then overwritten by the dial result.
                PreDialString(drProperty[13].ToString());
                objClsCommon.SendCommand(drProperty[12].ToString().Trim() + "\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                objClsCommon.CheckDataAvailable();
                objResultData = objClsCommon.WaitFor("\r\n");

                // ATDT dials by tone, using the trimmed number from column 5.
                objClsCommon.SendCommand("ATDT" + drProperty[5].ToString().Trim() + "\r\n");

                PostDialString(drProperty[14].ToString());

                // Blocks until the reply ends exactly with ">". A site that answers with some
                // other final text keeps the read going until the port's five-minute timeout.
                objResultData = objClsCommon.WaitFor(">");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());

                return objResultData;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the defaultconn value stored for the site in siteconnectinfo. With several
        /// matching rows the last one read wins; with none, the result is the empty string. A null
        /// site id is sent as an empty string, so the parameter always has a value.
        /// </summary>
        public string GetFscType(string sSiteId)
        {
            string fsctype = string.Empty;
            try
            {
                // Opened and closed inside this call, so each dial makes one short database round
                // trip.
                System.Data.SqlClient.SqlConnection sqlconn = new System.Data.SqlClient.SqlConnection(_ConnString);
                sqlconn.Open();
                System.Data.SqlClient.SqlCommand sqlcomm = new System.Data.SqlClient.SqlCommand("select defaultconn from siteconnectinfo where  siteid = @siteid", sqlconn);
                sqlcomm.Parameters.AddWithValue("@siteid", sSiteId ?? string.Empty);
                System.Data.SqlClient.SqlDataReader sdr = sqlcomm.ExecuteReader();
                while (sdr.Read())
                {

                    fsctype = sdr.GetValue(0).ToString();

                }
                sdr.Close();
                sqlcomm.Dispose();
                sqlconn.Close();
            }
            catch (Exception)
            {

                throw;
            }
            return fsctype;
        }

        /// <summary>
        /// To Connect to the site using Phone Line
        /// </summary>
        /// <param name="objSerialPort">Serial Port instance</param>
        /// <param name="drProperty">Connection Property</param>
        /// <param name="sSiteId">Site Id</param>
        /// <param name="sUserName">Login user name</param>
        /// <returns>returns the connection status</returns>
        public string ConnectToSiteFscPhone(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName, string action)
        {
            try
            {
                objClsCommon.SiteID = sSiteId;
                objClsCommon.CommPort = objSerialPort;

                objSerialPort.WriteTimeout = 300000;
                objSerialPort.ReadTimeout = 300000;
                string sOutput = string.Empty;
                objSerialPort.BaudRate = Convert.ToInt32(drProperty[0]);
                objSerialPort.Parity = GetParity(drProperty[1].ToString().ToUpper());
                objSerialPort.DataBits = Convert.ToInt32(drProperty[2]);
                objSerialPort.StopBits = GetStopBits(drProperty[3].ToString());
                objSerialPort.PortName = drProperty[4].ToString();
                objSerialPort.Handshake = Handshake.RequestToSend;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity.ToString() + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits.ToString());

                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                try
                {
                    objSerialPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                objClsCommon.SendCommand("\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));
                objClsCommon.SendCommand("AT\r\n");
                objClsCommon.WaitFor("OK\r\n");

                PreDialString(drProperty[13].ToString());
                objClsCommon.SendCommand(drProperty[12].ToString().Trim() + "\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                objClsCommon.CheckDataAvailable();
                objResultData = objClsCommon.WaitFor("\r\n");

                objClsCommon.SendCommand("ATDT" + drProperty[5].ToString().Trim() + "\r\n");
                // The connection type is looked up while the number is being dialled. Only an
                // exact, case-sensitive "MODEM" adds a fixed 8-second wait before the post-dial
                // step.
                sOutput = GetFscType(sSiteId);
                if (sOutput == "MODEM")
                {
                    System.Threading.Thread.Sleep(8000);
                }

                PostDialString(drProperty[14].ToString());

                // The passwords must be in place before SetPrompt, which answers password prompts
                // with these values.
                objClsCommon.Password1 = drProperty[6].ToString();
                objClsCommon.Password2 = drProperty[7].ToString();
                objClsCommon.Password3 = drProperty[8].ToString();

                objClsCommon.SetPrompt();
                // With the site's menu switched off, later commands get plain prompts instead of
                // menu screens.
                if (objClsCommon.MenuEnabled)
                {
                    objClsCommon.COMFSCMenuDisable();
                }

                return "Connected";

            }
            catch (TimeoutException)
            {
                // Any TimeoutException is replaced by one carrying the fixed text "Timeout
                // expired", so callers can test for the type alone.
                throw new TimeoutException("Timeout expired");
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Overload for callers that have already filled objClsCommon: port, port settings, phone
        /// number, pre-dial, post-dial and init strings, user name and site id. It assigns no
        /// passwords, so objClsCommon must already hold them when SetPrompt runs.
        /// </summary>
        public string ConnectToSiteFscPhone()
        {
            try
            {
                objClsCommon.CommPort.WriteTimeout = 300000;
                objClsCommon.CommPort.ReadTimeout = 300000;
                string sOutput = string.Empty;
                objClsCommon.CommPort.BaudRate = Convert.ToInt32(objClsCommon.BaudRate);
                objClsCommon.CommPort.Parity = GetParity(objClsCommon.Parity.ToUpper());
                objClsCommon.CommPort.DataBits = Convert.ToInt32(objClsCommon.DataBits);
                objClsCommon.CommPort.StopBits = GetStopBits(objClsCommon.StopBits);
                objClsCommon.CommPort.PortName = objClsCommon.PortName;
                objClsCommon.CommPort.Handshake = Handshake.RequestToSend;
                objClsCommon.CommPort.DtrEnable = true;
                objClsCommon.CommPort.RtsEnable = true;

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate.ToString() + "," + objClsCommon.CommPort.Parity.ToString() + "," + objClsCommon.CommPort.DataBits.ToString() + "," + objClsCommon.CommPort.StopBits.ToString());

                if (objClsCommon.CommPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                try
                {
                    objClsCommon.CommPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                objConsoleMessage.PrintConnectionMessage(objClsCommon.UserName + " Connecting to the site " + objClsCommon.SiteID);

                objClsCommon.SendCommand("\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T500"].ToString()));
                objClsCommon.SendCommand("AT\r\n");
                objClsCommon.WaitFor("OK\r\n");

                PreDialString(objClsCommon.PreDialString);
                objClsCommon.SendCommand(objClsCommon.ModemInitString + "\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                objClsCommon.CheckDataAvailable();
                objResultData = objClsCommon.WaitFor("\r\n");

                // Trim removes spaces around the stored number. A null PhoneNumber throws
                // NullReferenceException here.
                objClsCommon.SendCommand("ATDT" + objClsCommon.PhoneNumber.Trim() + "\r\n");
                sOutput = GetFscType(objClsCommon.SiteID);
                if (sOutput == "MODEM")
                {
                    System.Threading.Thread.Sleep(8000);
                }

                PostDialString(objClsCommon.PostDialString);

                objClsCommon.SetPrompt();
                if (objClsCommon.MenuEnabled)
                {
                    objClsCommon.COMFSCMenuDisable();
                }

                return "Connected";

            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Timeout expired");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Send the predial string to the modem
        /// </summary>
        /// <param name="sPreDialString">Predial String value</param>
        private void PreDialString(string sPreDialString)
        {
            try
            {
                if (!string.IsNullOrEmpty(sPreDialString))
                {
                    string sParsedString = objClsCommon.ParseStr(sPreDialString);
                    if (!string.IsNullOrEmpty(sParsedString))
                    {
                        sPreDialString = sParsedString;
                    }

                    objClsCommon.SendCommand(sPreDialString + "\r\n");
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    objClsCommon.CheckDataAvailable();
                    objResultData = objClsCommon.WaitFor("\r\n");
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Send Postdial string to the modem
        /// </summary>
        /// <param name="sPostDialString">Postdial string value</param>
        private void PostDialString(string sPostDialString)
        {
            try
            {
                if (!string.IsNullOrEmpty(sPostDialString))
                {
                    objClsCommon.WaitForCarrierDetect();

                    sPostDialString = objClsCommon.ParseStr(sPostDialString);
                    if (!string.IsNullOrEmpty(sPostDialString))
                    {
                        objClsCommon.SendCommand(sPostDialString + "\r\n");
                        System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To specify the parity bit
        /// </summary>
        /// <param name="sParity">Parity bit</param>
        /// <returns>returns Parity enum value</returns>
        private Parity GetParity(string sParity)
        {
            System.IO.Ports.Parity parity = System.IO.Ports.Parity.Even;
            try
            {
                switch (sParity)
                {
                    case "EVEN":
                        parity = System.IO.Ports.Parity.Even;
                        break;
                    case "ODD":
                        parity = System.IO.Ports.Parity.Odd;
                        break;
                    case "NONE":
                        parity = System.IO.Ports.Parity.None;
                        break;
                    case "MARK":
                        parity = System.IO.Ports.Parity.Mark;
                        break;
                    case "SPACE":
                        parity = System.IO.Ports.Parity.Space;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return parity;
        }

        /// <summary>
        /// To specify the NR of stop bit
        /// </summary>
        /// <param name="sStopBits">Stop bit</param>
        /// <returns>returns an enum value of StopBit</returns>
        private StopBits GetStopBits(string sStopBits)
        {
            System.IO.Ports.StopBits stopBits;
            try
            {
                switch (sStopBits)
                {
                    case "1":
                        stopBits = System.IO.Ports.StopBits.One;
                        break;
                    case "1.5":
                        stopBits = System.IO.Ports.StopBits.OnePointFive;
                        break;
                    case "2":
                        stopBits = System.IO.Ports.StopBits.Two;
                        break;
                    default:
                        stopBits = System.IO.Ports.StopBits.None;
                        break;
                }
            }
            catch (Exception)
            {
                throw;
            }
            return stopBits;
        }

        /// <summary>
        /// Writes the trimmed password one character per Write call, then CRLF. A null password
        /// throws NullReferenceException before anything is written.
        /// </summary>
        private void SendPassword(SerialPort objPort, string sPassword)
        {
            try
            {
                foreach (char c in sPassword.Trim().ToCharArray())
                {
                    objPort.Write(c.ToString());
                }
                objPort.Write("\r\n");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Manual log-on after dialling. It waits for carrier, sends the post-dial string from
        /// column 14 with its first character turned into a control character, and then answers
        /// with the passwords in columns 7 and 8. It returns every character read, so a caller can
        /// show the whole dialogue.
        /// </summary>
        private string PostDialStringConnection(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName, string action)
        {
            bool IsFirstPasSend = false;
            bool IsSecondPasSend = false;
            string sOutput = string.Empty;
            try
            {
                // Spins with no pause until the port reports carrier detect.
                do { } while (!objSerialPort.CDHolding);

                string str8 = drProperty[14].ToString().Substring(0, 1);
                string postdialstring = drProperty[14].ToString().Substring(1).Trim();
                // The first character becomes a control code: its upper-case character code minus
                // 0x40. For "c" that is 0x43 - 0x40 = 3, sent as Ctrl-C; for "A" it is 1, Ctrl-A.
                // An empty column makes Substring throw ArgumentOutOfRangeException.
                int num = Convert.ToInt16(Convert.ToChar(str8.ToUpper())) - 0x40;
                objSerialPort.Write(Convert.ToChar(num).ToString() + postdialstring + "\r\n");
                string str9 = string.Empty;
                string str10 = string.Empty;
                do
                {
                    // str9 holds only the current stage's text, for prompt matching. sOutput keeps
                    // everything for the return value.
                    str10 = objClsCommon.ReadExisting();
                    str9 = str9 + str10;
                    sOutput = sOutput+str10;
                }
                while (!str9.ToUpper().Contains("P>") && !str9.Contains("** Privileged Command **\r\n\r\n>") && !str9.Contains("\r\n>"));
                // The password from column 7 goes out with CR and LF. A T1000 pause follows before
                // reading resumes.
                objSerialPort.Write(drProperty[7].ToString().Trim() + Convert.ToChar(13) + Convert.ToChar(10));
                IsFirstPasSend = true;
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                str9 = string.Empty;
                str10 = string.Empty;
                do
                {
                    str10 = objClsCommon.ReadExisting();
                    str9 = str9 + str10;
                    sOutput = sOutput + str10;
                    // Column 8 answers the main-password prompt each time it appears. str9 is then
                    // cleared so the same prompt text is not answered twice.
                    if (str9.ToUpper().Contains("ENTER MAIN PASSWORD:"))
                    {
                        objSerialPort.Write(drProperty[8].ToString().Trim() + Convert.ToChar(13) + Convert.ToChar(10));
                        str9 = string.Empty;
                    }
                }
                while (!str9.ToUpper().Contains("P>") && !str9.ToUpper().Contains("WHAT'S UP ?"));
                IsSecondPasSend = true;
                if (!(IsFirstPasSend && IsSecondPasSend))
                {
                    throw new Exception("Connection Error");
                }
                return sOutput;
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Direct serial link to the site, with no modem and no handshake. The port is set from
        /// columns 0 to 4 and opened, one line break is sent, and the text up to "&gt;" is returned
        /// as received for a terminal display. No passwords are sent.
        /// </summary>
        public StringBuilder ConnectToFSCCOMForTerminal(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;

                objSerialPort.WriteTimeout = 300000;
                objSerialPort.ReadTimeout = 300000;
                objSerialPort.BaudRate = Convert.ToInt32(drProperty[0]);
                objSerialPort.Parity = GetParity(drProperty[1].ToString().ToUpper());
                objSerialPort.DataBits = Convert.ToInt32(drProperty[2]);
                objSerialPort.StopBits = GetStopBits(drProperty[3].ToString());
                objSerialPort.PortName = drProperty[4].ToString();
                objSerialPort.Handshake = Handshake.None;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;
                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);
                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                try
                {
                    objSerialPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                // Here the settings log line is written after the port opens, so a failed open is
                // logged only by the connecting message.
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity.ToString() + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits.ToString());

                objClsCommon.SendCommand("\r\n");

                objResultData = objClsCommon.WaitFor(">");
                return objResultData;

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Direct serial link with log-on. The port is set from columns 0 to 4 with no handshake,
        /// one line break is sent, and a T3000 pause lets the site answer. SetPrompt then uses the
        /// passwords from columns 6 to 8, and the menu is switched off if it was on. "Connected" is
        /// the only return value.
        /// </summary>
        public string connectToFSCCOM(SerialPort objSerialPort, DataRow drProperty, string sSiteId, string sUserName, string action)
        {
            try
            {
                objClsCommon.CommPort = objSerialPort;
                objClsCommon.SiteID = sSiteId;

                objSerialPort.WriteTimeout = 300000;
                objSerialPort.ReadTimeout = 300000;
                string sOutput = string.Empty;
                objSerialPort.BaudRate = Convert.ToInt32(drProperty[0]);
                objSerialPort.Parity = GetParity(drProperty[1].ToString().ToUpper());
                objSerialPort.DataBits = Convert.ToInt32(drProperty[2]);
                objSerialPort.StopBits = GetStopBits(drProperty[3].ToString());
                objSerialPort.PortName = drProperty[4].ToString();
                objSerialPort.Handshake = Handshake.None;
                objSerialPort.DtrEnable = true;
                objSerialPort.RtsEnable = true;

                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                if (objSerialPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                try
                {
                    objSerialPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objSerialPort.PortName + " Settings: " + objSerialPort.BaudRate.ToString() + "," + objSerialPort.Parity.ToString() + "," + objSerialPort.DataBits.ToString() + "," + objSerialPort.StopBits.ToString());

                objClsCommon.SendCommand("\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T3000"].ToString()));

                objClsCommon.Password1 = drProperty[6].ToString();
                objClsCommon.Password2 = drProperty[7].ToString();
                objClsCommon.Password3 = drProperty[8].ToString();

                objClsCommon.SetPrompt();

                if (objClsCommon.MenuEnabled)
                {
                    objClsCommon.COMFSCMenuDisable();
                }

                return "Connected";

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
        /// Same as connectToFSCCOM, but every setting, passwords included, comes from objClsCommon,
        /// which must be filled first. It pauses T1000 after the line break where the row-based
        /// overload pauses T3000.
        /// </summary>
        public string connectToFSCCOM()
        {
            try
            {
                objClsCommon.CommPort.WriteTimeout = 300000;
                objClsCommon.CommPort.ReadTimeout = 300000;
                string sOutput = string.Empty;
                objClsCommon.CommPort.BaudRate = objClsCommon.BaudRate;
                objClsCommon.CommPort.Parity = GetParity(objClsCommon.Parity.ToUpper());
                objClsCommon.CommPort.DataBits = objClsCommon.DataBits;
                objClsCommon.CommPort.StopBits = GetStopBits(objClsCommon.StopBits);
                objClsCommon.CommPort.PortName = objClsCommon.PortName;
                objClsCommon.CommPort.Handshake = Handshake.None;
                objClsCommon.CommPort.DtrEnable = true;
                objClsCommon.CommPort.RtsEnable = true;

                objConsoleMessage.PrintConnectionMessage(objClsCommon.UserName + " Connecting to the site " + objClsCommon.SiteID);

                if (objClsCommon.CommPort.IsOpen)
                {
                    throw new Exception("Port has been opened already");
                }
                try
                {
                    objClsCommon.CommPort.Open();
                }
                catch (IOException)
                {
                    throw new Exception("Port does not exist");
                }
                catch (UnauthorizedAccessException)
                {
                    throw new Exception("Access to the port is denied");
                }
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Port settings: " + objClsCommon.CommPort.PortName + " Settings: " + objClsCommon.CommPort.BaudRate.ToString() + "," + objClsCommon.CommPort.Parity.ToString() + "," + objClsCommon.CommPort.DataBits.ToString() + "," + objClsCommon.CommPort.StopBits.ToString());

                objClsCommon.SendCommand("\r\n");
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));


                objClsCommon.SetPrompt();

                if (objClsCommon.MenuEnabled)
                {
                    objClsCommon.COMFSCMenuDisable();
                }

                return "Connected";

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
        /// Full TCP poll of one site. It logs on with Connect, reads SHOW TRANS CF into XML and
        /// inserts it, optionally clears transactions and sends card updates, restores the menu,
        /// says BYE, closes, and calls DeadLockUpdateAll. Any exception closes the socket and is
        /// rethrown. The return value is always the empty string.
        /// </summary>
        public string connectToFSCTCP(DataRow drProperty, string sSiteId, bool bUpdateAfterPoll, string action, bool bClearTransAfterPoll, string sUserName)
        {
            try
            {
                // The fixed text "Polling" is passed as the action.
                Connect(drProperty, sSiteId, "Polling", sUserName);


                // The XML is built and handed to InsertPollTransData before any CLEAR
                // TRANSACTIONS, so a site is cleared only after its polled data has been passed
                // on.
                objClsCommon.InsertPollTransData(DoTransTCPIP(sSiteId, sUserName), sSiteId);

                if (bClearTransAfterPoll)
                {
                    DoClearTrans();
                }

                if (bUpdateAfterPoll)
                {
                    DoCardUpdate(sSiteId, sUserName);
                }

                // FSCMenuEnable sets MenuEnabled to false when it runs, so the second call inside
                // SendByeCommand does nothing.
                if (objClsCommon.MenuEnabled)
                {
                    FSCMenuEnable();
                }

                objResultData = SendByeCommand();
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                DisConnect();
                objClsCommon.DeadLockUpdateAll(sSiteId);

                return "";
            }
            catch
            {
                DisConnect();
                throw;
            }
        }

        /// <summary>
        /// To clear the transactions on the site
        /// </summary>
        private void DoClearTrans()
        {
            try
            {
                bool bookDone = false;
                objClsCommon.IsPollSuccess = false;
   
                    if (!string.IsNullOrEmpty(objClsCommon.LastTransDate) && !string.IsNullOrEmpty(objClsCommon.LastTransSequenceNumber))
                    {
                        System.Threading.Thread.Sleep(100);
                        SendCommand("CLEAR TRANSACTIONS " + objClsCommon.LastTransDate + " SEQUENCE " + objClsCommon.LastTransSequenceNumber);
                        // Waits for either the prompt or a "? " question, which the site asks when
                        // it wants a confirmation.
                        objResultData = WaitFor(">", "? ");
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                        // A reply containing "CLEARED" ends the step. Otherwise, the
                        // bank-transactions warning is answered "N" and reported as not cleared,
                        // and any other question is answered "Y" and reported as cleared. bookDone
                        // is true only in the "N" case.
                        if (!objResultData.ToString().Contains("CLEARED"))
                        {
                            if (objResultData.ToString().Contains("-- WARNING -- Some bank transactions have not been sent"))
                            {
                                SendCommand("N");
                                bookDone = true;
                            }
                            else
                            {
                                SendCommand("Y");
                                bookDone = false;
                            }

                            objResultData = WaitFor(">");
                            objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                        }
                        else
                        {
                            bookDone = false;
                        }

                        if (bookDone)
                        {
                            objConsoleMessage.PrintPollingMessage("Transactions are not cleared");
                        }
                        else
                        {
                            objConsoleMessage.PrintPollingMessage("Transactions are cleared");
                        }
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
        /// Builds the poll XML: a TransData element with a TransSite child holding the site id,
        /// then one entry per transaction record added by CreateXMLForPolling. The site sends one
        /// record and waits for a line break before the next. The loop ends at the real command
        /// prompt, and the text read then also goes through CreateXMLForPolling. The writer is
        /// returned to the caller.
        /// </summary>
        private System.IO.StringWriter DoTransTCPIP(string sSiteId, string sUserName)
        {
            try
            {
                bool IsFirstTime = true;
                System.IO.StringWriter swImportPollData = new System.IO.StringWriter();
              
                System.Xml.XmlTextWriter objImportPollData = new System.Xml.XmlTextWriter(swImportPollData);

                objImportPollData.Formatting = System.Xml.Formatting.Indented;
                objImportPollData.WriteStartDocument();
                objImportPollData.WriteStartElement("TransData");
                objImportPollData.WriteStartElement("TransSite");
                objImportPollData.WriteString(sSiteId);
                objImportPollData.WriteEndElement();

                // Empties leftovers from log-on so they are not taken as part of the first record.
                objResultData.Remove(0, objResultData.Length);
                SendCommand("SHOW TRANS CF");
                // Marks the listing as running. Only a normal end sets it back, so after an
                // exception it stays true.
                isPoll_ShTrCf = true;
                while (true)
                {
                    // WaitForTCPIPPollData does not call ThrowException, so error text inside the
                    // data does not stop the listing. Pieces are appended until the text ends with
                    // CRLF or ">".
                    objResultData.Append(WaitForTCPIPPollData("\r\n", ">"));
                    if (objClsCommon.IsRecordString(objResultData.ToString()) && objResultData.ToString().EndsWith("\r\n"))
                    {
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                        // Only the first complete record is checked. CheckHeader throws for a
                        // header without the expected field letters, which ends the poll before
                        // any record is written. Once one header has passed, later records are not
                        // checked.
                        if (IsFirstTime)
                        {
                            if (CheckHeader(objResultData.ToString()))
                            {
                                IsFirstTime = false;
                            }
                        }
                        objClsCommon.CreateXMLForPolling(objImportPollData, swImportPollData, objResultData.ToString());
                        objResultData.Remove(0, objResultData.Length);

                        // The line break asks the site for the next record.
                        SendCommand("\r\n");
                    }
                    else if (objResultData.ToString().EndsWith(">"))
                    {
                        if (objClsCommon.EndsWithPrompt(objResultData))
                        {
                            break;
                        }
                    }
                }
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                objClsCommon.CreateXMLForPolling(objImportPollData, swImportPollData, objResultData.ToString());
                objResultData.Remove(0, objResultData.Length);
                isPoll_ShTrCf = false;
                
                return swImportPollData;
            }
            catch
            {
               
                throw;
            }
        }

        /// <summary>
        /// Scheduler version. It writes into objClsCommon.ImportPollDataOnFailed instead of a local
        /// writer, so records already written stay there if the poll fails, and
        /// SchedulerMultipleRequest inserts them when the job ends unsuccessfully. This method
        /// inserts nothing itself; TCPIPConnection does that after a normal end.
        /// </summary>
        private void DoTransTCPIP()
        {
            System.Xml.XmlTextWriter objImportPollData = new System.Xml.XmlTextWriter(objClsCommon.ImportPollDataOnFailed);

            bool IsFirstTime = true;

            try
            {
                objImportPollData.Formatting = System.Xml.Formatting.Indented;
                objImportPollData.WriteStartDocument();
                objImportPollData.WriteStartElement("TransData");
                objImportPollData.WriteStartElement("TransSite");
                objImportPollData.WriteString(objClsCommon.SiteID);
                objImportPollData.WriteEndElement();



                objResultData.Remove(0, objResultData.Length);
                SendCommand("SHOW TRANS CF");
                isPoll_ShTrCf = true;
                while (true)
                {
                    objResultData.Append(WaitForTCPIPPollData("\r\n", ">"));

                    if (objClsCommon.IsRecordString(objResultData.ToString()) && objResultData.ToString().EndsWith("\r\n"))
                    {
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                        if (IsFirstTime)
                        {
                            if (CheckHeader(objResultData.ToString()))
                            {
                                IsFirstTime = false;
                            }
                        }

                        objClsCommon.CreateXMLForPolling(objImportPollData, objResultData.ToString());
                        objResultData.Remove(0, objResultData.Length);

                        SendCommand("\r\n");
                    }
                    else if (objResultData.ToString().EndsWith(">"))
                    {
                        if (objClsCommon.EndsWithPrompt(objResultData))
                        {
                            break;
                        }
                    }
                }
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                objClsCommon.CreateXMLForPolling(objImportPollData, objResultData.ToString());
                objResultData.Remove(0, objResultData.Length);
                isPoll_ShTrCf = false;
                objConsoleMessage.PrintPollingMessage("Polling process done successfully");
            }
            catch
            {
                // Once a header has passed, a failed poll appends the text "//\r\n" to the partial
                // data as a final entry. Before any header passes, nothing is added.
                if (!IsFirstTime)
                {
                    objClsCommon.CreateXMLForPolling(objImportPollData, "//\r\n");
                }
                throw;
            }
        }

        /// <summary>
        /// Variant that first sends a line break and waits for "&gt;", then starts the listing. It
        /// reads with the two-ending WaitFor, which pauses TcpResendCardTime ms per read and calls
        /// ThrowException. The ref parameter is pointed at the writer after each record, so a
        /// caller that catches the exception still holds the records read so far.
        /// </summary>
        private System.IO.StringWriter DoTransTCPIP(ref System.IO.StringWriter swImportPollData, string sUserName)
        {
            System.IO.StringWriter swImportPollData1 = new System.IO.StringWriter();

            System.Xml.XmlTextWriter objImportPollData = new System.Xml.XmlTextWriter(swImportPollData1);

            bool IsFirstTime = true;

            try
            {
                objImportPollData.Formatting = System.Xml.Formatting.Indented;
                objImportPollData.WriteStartDocument();
                objImportPollData.WriteStartElement("TransData");
                objImportPollData.WriteStartElement("TransSite");
                objImportPollData.WriteString(objClsCommon.SiteID);
                objImportPollData.WriteEndElement();
                objResultData.Remove(0, objResultData.Length);
                SendCommand("\r\n");

                  WaitFor(">");
                SendCommand("SHOW TRANS CF");
                

                while (true)
                {

                    objResultData.Append(WaitFor("\r\n",">"));

                    if (objClsCommon.IsRecordString(objResultData.ToString()) && objResultData.ToString().EndsWith("\r\n"))
                    {
                        objConsoleMessage.PrintPollingMessage(objResultData.ToString());
                        if (IsFirstTime)
                        {
                            if (CheckHeader(objResultData.ToString()))
                            {
                                IsFirstTime = false;
                            }
                        }

                        objClsCommon.CreateXMLForPolling(objImportPollData, swImportPollData1, objResultData.ToString());
                        swImportPollData = swImportPollData1;
                        objResultData.Remove(0, objResultData.Length);

                       SendCommand("\r\n");
                    }
                    else if (objResultData.ToString().EndsWith(">"))
                    {
                        if (objClsCommon.EndsWithPrompt(objResultData))
                        {
                            break;
                        }
                    }
                }
                objConsoleMessage.PrintPollingMessage(objResultData.ToString());

                objClsCommon.CreateXMLForPolling(objImportPollData, swImportPollData1, objResultData.ToString());
               swImportPollData = swImportPollData1;
                objResultData.Remove(0, objResultData.Length);
                objConsoleMessage.PrintPollingMessage("Polling process done successfully");
                return swImportPollData1;
            }
            catch
            {
                if (!IsFirstTime)
                {
                    objClsCommon.CreateXMLForPolling(objImportPollData, swImportPollData1, "//");
                   swImportPollData = swImportPollData1;
                }

                throw;
            }
        }
        /// <summary>
        /// Reads the field list of the first record. Line breaks become "/", the text is split on
        /// "/" with empty parts dropped, and the second-to-last part is taken. Example:
        /// "ABC/bcdfghi/12\r\n" gives the parts "ABC", "bcdfghi" and "12", so "bcdfghi" is checked.
        /// Fewer than two parts throws IndexOutOfRangeException.
        /// </summary>
        private bool CheckHeader(string sHeader)
        {
            try
            {
                sHeader = sHeader.Replace("\r\n", "/").Trim();
                char[] delim = { '/' };
                string[] sParts = sHeader.Split(delim, StringSplitOptions.RemoveEmptyEntries);
                sHeader = sParts[sParts.Length - 2];
                // The part must contain each of the lower-case letters b, c, d, f, g, h and i, in
                // any order. Anything else stops the poll.
                if (sHeader.Contains('b') && sHeader.Contains('c') && sHeader.Contains('d') && sHeader.Contains('f') && sHeader.Contains('g') && sHeader.Contains('h') && sHeader.Contains('i'))
                {
                    // DateIndex is 2 when the field list starts with 'b' and 5 otherwise.
                    // "bcdfghi" gives 2; "abcdfghi" gives 5.
                    objClsCommon.DateIndex = sHeader.IndexOf('b') == 0 ? 2 : 5;
                    return true;
                }
                else
                {
                    throw new Exception("Invalid FSC transaction header received");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Card update after a poll. stp_UpdateCardIntoFSC supplies the dataset, SendBackupCommand
        /// reads the site name and code from the device, and SendCardUpdateCommand sends the
        /// records. The finally block logs IsCardUpdateSuccess as it currently stands, even when an
        /// exception is on its way out.
        /// </summary>
        private void DoCardUpdate(string sSiteId, string sUserName)
        {
            SqlParameter objParam;
            try
            {
                DataSet dsCUToFSC = new DataSet();
                objParam = new SqlParameter("@vSiteId", sSiteId);

                dsCUToFSC = SqlHelper.ExecuteDataset(_ConnString, CommandType.StoredProcedure, "stp_UpdateCardIntoFSC", objParam);

                // A short pause after the database call, before BACKUP goes to the site.
                System.Threading.Thread.Sleep(100);

                string[] sSiteNameandCode = SendBackupCommand(dsCUToFSC);

                SendCardUpdateCommand(dsCUToFSC, sSiteNameandCode);


                objClsCommon.IsCardUpdateSuccess = true;
            }
            catch
            {

                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardUpdateSuccess, "UpdateCard");
            }
        }

        /// <summary>
        /// Scheduler version of the card update: the same steps with the site id from objClsCommon,
        /// but nothing is written to the poll log here. TCPIPConnection records the outcome in
        /// ObjlstScheMultiReq.
        /// </summary>
        private void DoCardUpdate()
        {
            SqlParameter objParam;

            try
            {
                DataSet dsCUToFSC = new DataSet();
                objParam = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                dsCUToFSC = SqlHelper.ExecuteDataset(_ConnString, CommandType.StoredProcedure, "stp_UpdateCardIntoFSC", objParam);

                System.Threading.Thread.Sleep(100);

                string[] sSiteNameandCode = SendBackupCommand(dsCUToFSC);

                SendCardUpdateCommand(dsCUToFSC, sSiteNameandCode);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// Reads the site name and code needed for the UPDATE and RESTORE headers. It runs only
        /// when at least one of tables 1 to 6 has rows. Otherwise it reports that nothing needs
        /// updating, stores that text against iCardUpdateID, and returns two nulls;
        /// SendCardUpdateCommand sends nothing then, because every table is empty.
        /// </summary>
        private string[] SendBackupCommand(DataSet dsCUToFSC, int iCardUpdateID)
        {
            string[] sSiteNameandCode = new string[2];
            try
            {
                if (dsCUToFSC.Tables[1].Rows.Count > 0 || dsCUToFSC.Tables[2].Rows.Count > 0 || dsCUToFSC.Tables[3].Rows.Count > 0 ||
                    dsCUToFSC.Tables[4].Rows.Count > 0 || dsCUToFSC.Tables[5].Rows.Count > 0 || dsCUToFSC.Tables[6].Rows.Count > 0)
                {
                    objResultData.Remove(0, objResultData.Length);
                    SendCommand("BACKUP");
                    objConsoleMessage.PrintCardUpdateMessage("BACKUP");
                    // Reads one line at a time until the collected text counts as a record string,
                    // so any lines that arrive before the record are collected too.
                    while (!objClsCommon.IsRecordString(objResultData.ToString()))
                    {
                        objResultData.Append(WaitFor("\r\n"));
                    }

                    // Line breaks become "|" and the second piece is taken. The first piece is
                    // whatever arrived before the first CRLF, and the record sits on the next
                    // line. A reply with no CRLF throws IndexOutOfRangeException.
                    string sSiteNameandCodeWithCheckSum = objResultData.ToString().Replace("\r\n", "|").Split(new char[] { '|' })[1];

                    if (objClsCommon.IsCheckSumCorrect(sSiteNameandCodeWithCheckSum))
                    {
                        // The record's first two "/" parts are the site name and code. Every 'e'
                        // and 'f' is then removed from the code, so "12ef3" becomes "123". An
                        // empty code stops the update with "Define Card/Account record".
                        sSiteNameandCode[0] = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[0];
                        sSiteNameandCode[1] = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[1];

                        if (sSiteNameandCode[1].Equals(string.Empty))
                        {
                            throw new Exception("Define Card/Account record");
                        }

                        sSiteNameandCode[1] = sSiteNameandCode[1].Replace("e", "").Replace("f", "");

                        // Ctrl-C stops the backup listing once the header has been read. The wait
                        // for ">" after the if/else confirms the site is back at its prompt.
                        SendCommand(CommonClass.sCmdCtrlC);
                        objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                    }
                    else
                    {
                        // A bad checksum aborts the listing, ends the session with BYE and throws.
                        // The caller's DisConnect then acts on a socket the site has already been
                        // told to close.
                        SendCommand(CommonClass.sCmdCtrlC);
                        objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);

                        objResultData = WaitFor(">");
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                        
                        objResultData = SendByeCommand();
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                        throw new Exception("Unknown response received from device");
                    }
                    objResultData = WaitFor(">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                }
                else
                {
                    objConsoleMessage.PrintCardUpdateMessage("No Cards or Accounts available to update");
                    objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateID, "No Cards or Accounts available to update");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sSiteNameandCode;
        }

        /// <summary>
        /// Same as the overload above, except that the nothing-to-update case is only printed, not
        /// stored in the database.
        /// </summary>
        private string[] SendBackupCommand(DataSet dsCUToFSC)
        {
            string[] sSiteNameandCode = new string[2];
            try
            {
                if (dsCUToFSC.Tables[1].Rows.Count > 0 || dsCUToFSC.Tables[2].Rows.Count > 0 || dsCUToFSC.Tables[3].Rows.Count > 0 ||
                    dsCUToFSC.Tables[4].Rows.Count > 0 || dsCUToFSC.Tables[5].Rows.Count > 0 || dsCUToFSC.Tables[6].Rows.Count > 0)
                {
                    objResultData.Remove(0, objResultData.Length);
                    SendCommand("BACKUP");
                    objConsoleMessage.PrintCardUpdateMessage("BACKUP");
                    while (!objClsCommon.IsRecordString(objResultData.ToString()))
                    {
                        objResultData.Append(WaitFor("\r\n"));
                    }

                    string sSiteNameandCodeWithCheckSum = objResultData.ToString().Replace("\r\n", "|").Split(new char[] { '|' })[1];

                    if (objClsCommon.IsCheckSumCorrect(sSiteNameandCodeWithCheckSum))
                    {
                        sSiteNameandCode[0] = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[0];
                        sSiteNameandCode[1] = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[1];

                        if (sSiteNameandCode[1].Equals(string.Empty))
                        {
                            throw new Exception("Define Card/Account record");
                        }

                        sSiteNameandCode[1] = sSiteNameandCode[1].Replace("e", "").Replace("f", "");

                        SendCommand(CommonClass.sCmdCtrlC);
                        objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);
                    }
                    else
                    {
                        SendCommand(CommonClass.sCmdCtrlC);
                        objConsoleMessage.PrintCardUpdateMessage(CommonClass.sCmdCtrlC);

                        objResultData = WaitFor(">");
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());

                        objResultData = SendByeCommand();
                        objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                        throw new Exception("Unknown response received from device");
                    }
                    objResultData = WaitFor(">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                }
                else
                {
                    objConsoleMessage.PrintCardUpdateMessage("No Cards or Accounts available to update");
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sSiteNameandCode;
        }

        /// <summary>
        /// Sends up to four record phases. Each opens with a header carrying a checksum, ends with
        /// "//" and is followed by SORT. Tables are read by index: 5 and 6 hold deletes, 1 and 2
        /// accounts and cards for RESTORE, 3 and 4 accounts and cards for UPDATE. A record the
        /// device refuses is copied by MoveRecord into the other kind of phase. Each accepted
        /// record updates its status in the database on a thread that is joined at once, so the
        /// updates run one after another.
        /// </summary>
        private void SendCardUpdateCommand(DataSet dsCUToFSC, string[] sSiteNameandCode)
        {

            try
            {
                string sSiteName = sSiteNameandCode[0];
                string sSiteCode = sSiteNameandCode[1];

                if (dsCUToFSC.Tables.Count > 1)
                {
                    // UPDATE phase for delete records: accounts from table 5, cards from table 6.
                    if (dsCUToFSC.Tables[5].Rows.Count > 0 || dsCUToFSC.Tables[6].Rows.Count > 0)
                    {
                        // Header format: "UPDATE name/code/" followed by the checksum of exactly
                        // that text.
                        string sStringForUpdate = "UPDATE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("UPDATE " + sSiteName + "/" + sSiteCode + "/");

                        // If the header is refused, the delete records are skipped, but "//" and
                        // SORT are still sent.
                        if (SendCommandToFsc(sStringForUpdate.ToString()))
                        {
                            if (dsCUToFSC.Tables[5].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[5].Rows)
                                {
                                    string sAccCommand = objClsCommon.MakeStringForDelete(dr, sSiteCode);

                                    // The account status update runs only for a delete record the
                                    // device took.
                                    if (!SendCommandToFsc(sAccCommand))
                                    {
                                        // A refused delete record is skipped; deletes are never
                                        // moved to another phase.
                                        continue;
                                    }

                                    SqlParameter[] objParam1 = new SqlParameter[2];

                                    objParam1[0] = new SqlParameter("@vActNum", dr[0].ToString());
                                    objParam1[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                    // The thread is joined right after Start, so the database
                                    // update completes before the next record is sent.
                                    Thread AccountStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));

                                    AccountStatusThread.Start(objParam1);

                                    AccountStatusThread.Join();
                                }
                            }
                            if (dsCUToFSC.Tables[6].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[6].Rows)
                                {
                                    string sCardCommand = objClsCommon.MakeStringForDelete(dr, sSiteCode);
                                    if (!SendCommandToFsc(sCardCommand))
                                    {
                                        continue;
                                    }

                                    SqlParameter[] objParam1 = new SqlParameter[2];

                                    objParam1[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);

                                    objParam1[1] = new SqlParameter("@vCardNumber", dr[0].ToString());

                                    Thread CardStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));

                                    CardStatusThread.Start(objParam1);

                                    CardStatusThread.Join();
                                }
                            }
                        }

                        WaitForFscReply();

                        SendSortCommand(dsCUToFSC);
                    }
                    // First RESTORE phase: accounts from table 1, cards from table 2.
                    if (dsCUToFSC.Tables[1].Rows.Count > 0 || dsCUToFSC.Tables[2].Rows.Count > 0)
                    {
                        string sStringForRestore = "RESTORE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("RESTORE " + sSiteName + "/" + sSiteCode + "/");
                        if (SendCommandToFsc(sStringForRestore.ToString()))
                        {
                            if (dsCUToFSC.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[1].Rows)
                                {
                                    string sStringForAccount = objClsCommon.MakeStringForAccount(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForAccount))
                                    {
                                        SqlParameter[] objParam1 = new SqlParameter[2];

                                        objParam1[0] = new SqlParameter("@vActNum", dr[0].ToString());
                                        objParam1[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread AccountStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));

                                        AccountStatusThread.Start(objParam1);

                                        AccountStatusThread.Join();
                                    }
                                    else
                                    {
                                        // A refused account is copied to table 3, so the UPDATE
                                        // phase below offers it again.
                                        MoveRecord(dsCUToFSC.Tables[3], dr);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[2].Rows.Count > 0)
                            {
                                string sRecord = string.Empty;

                                foreach (DataRow dr in dsCUToFSC.Tables[2].Rows)
                                {
                                    string sStringForCard = objClsCommon.MakeStringForCard(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForCard))
                                    {
                                        // Only rows with a non-empty first column get a status
                                        // update.
                                        if (dr[0].ToString() != null && dr[0].ToString().Length > 0)
                                        {
                                            SqlParameter[] objParam1 = new SqlParameter[2];

                                            objParam1[0] = new SqlParameter("@vSiteId", Convert.ToString(objClsCommon.SiteID));
                                            objParam1[1] = new SqlParameter("@vCardNumber", dr[0].ToString());
                                            // Accepted cards in this phase use the bulk status
                                            // update; the other phases use
                                            // UpdateCardStatusAfterFSCUpdated.
                                            Thread CardStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.BulkUpdateCardStatusAfterFSCUpdated));

                                            CardStatusThread.Start(objParam1);

                                            CardStatusThread.Join();

                                            sRecord = string.Empty;
                                        }
                                    }
                                    else
                                    {
                                        // A refused card is copied to table 4 for the UPDATE
                                        // phase.
                                        MoveRecord(dsCUToFSC.Tables[4], dr);
                                    }
                                }
                            }
                        }

                        WaitForFscReply();

                        SendSortCommand(dsCUToFSC);
                    }
                    // Tables 1 and 2 are emptied so they can collect the rows refused in the
                    // UPDATE phase below. The last phase resends only those rows.
                    dsCUToFSC.Tables[1].Clear();
                    dsCUToFSC.Tables[2].Clear();
                    // UPDATE phase for accounts (table 3) and cards (table 4), including rows
                    // moved there from the RESTORE phase.
                    if (dsCUToFSC.Tables[3].Rows.Count > 0 || dsCUToFSC.Tables[4].Rows.Count > 0)
                    {
                        string sStringForUpdate = "UPDATE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("UPDATE " + sSiteName + "/" + sSiteCode + "/");
                        if (SendCommandToFsc(sStringForUpdate.ToString()))
                        {
                            if (dsCUToFSC.Tables[3].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[3].Rows)
                                {
                                    string sStringForAccount = objClsCommon.MakeStringForAccount(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForAccount))
                                    {
                                        SqlParameter[] objParam1 = new SqlParameter[2];

                                        objParam1[0] = new SqlParameter("@vActNum", dr[0].ToString());
                                        objParam1[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread AccountStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));

                                        AccountStatusThread.Start(objParam1);

                                        AccountStatusThread.Join();
                                    }
                                    else
                                    {
                                        // A refused row moves back to table 1 only if it has not
                                        // been moved before. Rows that came from the RESTORE phase
                                        // carry Moved = "true" and are dropped after this second
                                        // refusal.
                                        MoveRecord(dsCUToFSC.Tables[1], dr);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[4].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[4].Rows)
                                {
                                    string sStringForCard = objClsCommon.MakeStringForCard(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForCard))
                                    {
                                        SqlParameter[] objParam1 = new SqlParameter[2];

                                        objParam1[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                        objParam1[1] = new SqlParameter("@vCardNumber", dr[0].ToString());
                                        Thread CardStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));

                                        CardStatusThread.Start(objParam1);

                                        CardStatusThread.Join();
                                    }
                                    else
                                    {
                                        MoveRecord(dsCUToFSC.Tables[2], dr);
                                    }
                                }
                            }
                        }

                        WaitForFscReply();

                        SendSortCommand(dsCUToFSC);
                    }
                    // Last RESTORE phase, for rows first refused under UPDATE. Refusals here still
                    // pass through MoveRecord, but no later phase reads tables 3 and 4.
                    if (dsCUToFSC.Tables[1].Rows.Count > 0 || dsCUToFSC.Tables[2].Rows.Count > 0)
                    {
                        string sStringForRestore = "RESTORE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("RESTORE " + sSiteName + "/" + sSiteCode + "/");
                        if (SendCommandToFsc(sStringForRestore.ToString()))
                        {
                            if (dsCUToFSC.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[1].Rows)
                                {
                                    string sStringForAccount = objClsCommon.MakeStringForAccount(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForAccount))
                                    {
                                        SqlParameter[] objParam1 = new SqlParameter[2];

                                        objParam1[0] = new SqlParameter("@vActNum", dr[0].ToString());
                                        objParam1[1] = new SqlParameter("@vSysActNum", objClsCommon.SiteID);
                                        Thread AccountStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));

                                        AccountStatusThread.Start(objParam1);

                                        AccountStatusThread.Join();
                                    }
                                    else
                                    {
                                        MoveRecord(dsCUToFSC.Tables[3], dr);
                                    }
                                }
                            }
                            if (dsCUToFSC.Tables[2].Rows.Count > 0)
                            {
                                foreach (DataRow dr in dsCUToFSC.Tables[2].Rows)
                                {
                                    string sStringForCard = objClsCommon.MakeStringForCard(dr, sSiteCode);

                                    if (SendCommandToFsc(sStringForCard))
                                    {
                                        SqlParameter[] objParam1 = new SqlParameter[2];

                                        objParam1[0] = new SqlParameter("@vSiteId", objClsCommon.SiteID);
                                        objParam1[1] = new SqlParameter("@vCardNumber", dr[0].ToString());
                                        Thread CardStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateCardStatusAfterFSCUpdated));

                                        CardStatusThread.Start(objParam1);

                                        CardStatusThread.Join();
                                    }
                                    else
                                    {
                                        MoveRecord(dsCUToFSC.Tables[4], dr);
                                    }
                                }
                            }
                        }
                        WaitForFscReply();

                        SendSortCommand(dsCUToFSC);
                    }
                }
                // Printed whenever the method gets this far, including when every table was empty.
                objConsoleMessage.PrintCardUpdateMessage("Card Update process done successfully");

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Copies a row into another table, once. The row's "Moved" column is set to "true" before
        /// ImportRow, so the copy carries the mark too and is never moved again. Example: an
        /// account refused under RESTORE goes to table 3 marked "true"; refused again under UPDATE,
        /// it stays where it is. Both tables need a Moved column.
        /// </summary>
        private void MoveRecord(DataTable dsCardData, DataRow dtCurrentRow)
        {
            try
            {
                if (!dtCurrentRow["Moved"].ToString().Equals("true"))
                {
                    dtCurrentRow["Moved"] = "true";
                    dsCardData.ImportRow(dtCurrentRow);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }


        /// <summary>
        /// Sends SORT when any of tables 1 to 6 still has rows. Sorting can take long, so the
        /// receive timeout is raised to 900000 ms (15 minutes) and set back to 300000 ms
        /// afterwards. Every failure, a lost connection included, is reported as "Waited too long
        /// for sort to finish", and in that case the 15-minute timeout stays on the socket.
        /// </summary>
        private void SendSortCommand(DataSet dsCUToFSC)
        {
            try
            {
                if (dsCUToFSC.Tables[1].Rows.Count > 0 || dsCUToFSC.Tables[2].Rows.Count > 0 || dsCUToFSC.Tables[3].Rows.Count > 0 ||
                    dsCUToFSC.Tables[4].Rows.Count > 0 || dsCUToFSC.Tables[5].Rows.Count > 0 || dsCUToFSC.Tables[6].Rows.Count > 0)
                {
                    m_clientSocket.ReceiveTimeout = 900000;
                    SendCommand("SORT");
                    objConsoleMessage.PrintCardUpdateMessage("SORT");
                    objResultData = WaitFor(">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                    m_clientSocket.ReceiveTimeout = 300000;
                }
            }
            catch
            {
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// The same long-timeout SORT, sent without any table check after a card restore and logged
        /// to the restore console.
        /// </summary>
        private void SendSortCommandForRestore()
        {
            try
            {
                m_clientSocket.ReceiveTimeout = 900000;
                SendCommand("SORT");
                objConsoleMessage.PrintCardRestoreMessage("SORT");
                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                m_clientSocket.ReceiveTimeout = 300000;
            }
            catch (Exception)
            {
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// Same as the restore version, logged to the resend console.
        /// </summary>
        private void SendSortCommandForResend()
        {
            try
            {
                m_clientSocket.ReceiveTimeout = 900000;
                SendCommand("SORT");
                objConsoleMessage.PrintCardResendMessage("SORT");
                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                m_clientSocket.ReceiveTimeout = 300000;
            }
            catch (Exception)
            {
                throw new Exception("Waited too long for sort to finish");
            }
        }

        /// <summary>
        /// Opens a TCP connection for a terminal window without logging on. The ipaddress column
        /// holds "host/port". The port must fit Convert.ToInt16, so at most 32767, and text without
        /// "/" throws IndexOutOfRangeException. After connecting, one carriage return is sent and
        /// the text up to "&gt;" is printed.
        /// </summary>
        private void ConnectForTerminal(DataRow drProperty, string sSiteId, string sUserName)
        {
            try
            {
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string sIPandPN = drProperty["ipaddress"].ToString();
                string[] sIP_PortNo = sIPandPN.Split(new char[] { '/' });
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                int PortNo = Convert.ToInt16(sIP_PortNo[1]);
                IPAddress ipAddress;
                // A host that is not an IP literal is resolved through DNS, and the first address
                // returned is used. For a literal, TryParse has already filled ipAddress, and
                // Parse yields the same address again.
                if (!IPAddress.TryParse(sIP_PortNo[0], out ipAddress))
                {
                    ipAddress = Dns.GetHostEntry(sIP_PortNo[0]).AddressList[0];
                }
                else
                {
                    ipAddress = IPAddress.Parse(sIP_PortNo[0]);
                }

                objClsCommon.SiteID = sSiteId;
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + drProperty["ipaddress"].ToString());

                IPEndPoint ipEnd = new IPEndPoint(ipAddress, PortNo);

                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                if (m_clientSocket.IsBound == false)
                {
                    try
                    {
                        m_clientSocket.Connect(ipEnd);

                    }
                    catch (SocketException)
                    {
                        // Any SocketException from Connect is reported with this single message,
                        // whatever its cause.
                        throw new Exception("No connection could be made because the target machine actively refused it or IP or port number is incorrect");
                    }
                }

                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                // WriteLine adds the writer's newline after "\r", so the site receives a carriage
                // return followed by that newline.
                SendCommand("\r");

                // Blocks until the reply ends with ">". The site's greeting is printed for the
                // terminal user.
                objResultData = WaitFor(">");
                objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To connect to site
        /// </summary>
        /// <param name="drProperty">Connection property row</param>
        /// <param name="sSiteId">Site ID</param>
        /// <param name="action">Connect action</param>
        /// <param name="sUserName">User name</param>
        public void Connect(DataRow drProperty, string sSiteId, string action, string sUserName)
        {
            try
            {
                m_clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                string sIPandPN = drProperty["ipaddress"].ToString();
                string[] sIP_PortNo = sIPandPN.Split(new char[] { '/' });
                m_clientSocket.SendTimeout = 300000;
                m_clientSocket.ReceiveTimeout = 300000;
                int PortNo = Convert.ToInt16(sIP_PortNo[1]);
                IPAddress ipAddress;
                if (!IPAddress.TryParse(sIP_PortNo[0], out ipAddress))
                {
                    ipAddress = Dns.GetHostEntry(sIP_PortNo[0]).AddressList[0];                 
                }
                else
                {
                    ipAddress = IPAddress.Parse(sIP_PortNo[0]);
                }

                objClsCommon.SiteID = sSiteId;
                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + drProperty["ipaddress"].ToString());

                IPEndPoint ipEnd = new IPEndPoint(ipAddress, PortNo);

                objConsoleMessage.PrintConnectionMessage(sUserName + " Connecting to the site " + sSiteId);

                if (m_clientSocket.IsBound == false)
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


                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                // With WriteLine's own newline added, each "\r\n" reaches the site as two line
                // breaks.
                SendCommand("\r\n");

                objClsCommon.Password1 = drProperty[6].ToString();
                objClsCommon.Password2 = drProperty[7].ToString();
                objClsCommon.Password3 = drProperty[8].ToString();
               
                System.Threading.Thread.Sleep(2000);
             
                SendCommand("\r\n");

                SetPrompt(); //Get command prompt and reply password

                if (objClsCommon.MenuEnabled)
                {
                    FSCMenuDisable();
                }
            }
            catch
            {
                throw;
            }
        }
        /// <summary>
        /// To set command prompt
        /// </summary>
        private void SetPrompt()
        {
            try
            {
                string sResponse = string.Empty;
                bool IsBadPasswordReceive = false;
                bool IsShowPasswordSend = false;
                int retries = 0;
                long lAvailData = 0;

                // Baseline byte count for the default case, which prods the site with "\r" only
                // when no new bytes have arrived.
                lAvailData = m_clientSocket.Available;

                bool exit = false;
                do
                {
                    sResponse = GetResponseNoSend();
                    
                    // retries grows once per reply, so 21 replies are handled and the 22nd read
                    // throws.
                    if(retries > 20)
                    {
                        throw new Exception("Retires exceeded to set the prompt");
                    }
                    switch (sResponse)
                    {
                        case "P>":
                        case "R>":
                        case "L>":
                            exit = true;
                            break;
                        // Seeing the menu screen sets MenuEnabled, so Connect switches the menu
                        // off and SendByeCommand later switches it back on.
                        case "ETURN' KEY":
                            objClsCommon.MenuEnabled = true;
                            SendCommand("\r");
                            break;
                        case " CATEGORY:":
                            SendCommand("\r");
                            break;
                        // A bare ">" or a lower-case "l>" gets HELLO, which starts the log-on
                        // dialogue.
                        case ">":
                        case "l>":
                            SendCommand("HELLO");
                            break;
                        // The main-password prompt is answered with Password3.
                        case " PASSWORD:":
                            SendCommandForPassword(objClsCommon.Password3);
                            break;
                        case "$":
                            // The "$" prompt gets Password2 once. A second "$" means it was
                            // refused, and log-on stops.
                            if (!IsShowPasswordSend)
                            {
                                SendCommandForPassword(objClsCommon.Password2);
                                IsShowPasswordSend = true;
                            }
                            else
                            {
                                throw new Exception("Log on failed on show password");
                            }
                            break;
                        case "r>":
                            // Lower-case "r>" first gets Password1. Seen again after that, it gets
                            // HELLO.
                            if (IsBadPasswordReceive)
                            {
                                SendCommand("HELLO");
                            }
                            else
                            {
                                SendCommandForPassword(objClsCommon.Password1);
                                IsBadPasswordReceive = true;
                            }
                            break;
                        // "DISCONNECT" is exactly 10 characters long, so it arrives whole and ends
                        // log-on with an exception.
                        case "BAD PASSWORD":
                        case "DISCONNECT":
                            IsBadPasswordReceive = true;
                            throw new Exception("Log on failed on modem password");
                        // GetResponseNoSend turns any reply containing CommonClass.sNumber7 into
                        // "(7)".
                        case "(7)":
                            throw new Exception("Log on failed on main password");
                        // A yes/no question is not answered. The loop simply reads again.
                        case "OR (Y/N) ?":
                            break;
                        default:
                            // Unknown tail: after a T1000 pause, if more bytes are waiting than
                            // last time, the new count is stored and the loop reads again.
                            // Otherwise a carriage return prods the site.
                            System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                            if (m_clientSocket.Available > lAvailData)
                            {
                                lAvailData = m_clientSocket.Available;
                                break;
                            }
                            SendCommand("\r");
                            break;
                    }
                    retries++;
                }
                while (!exit);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Waits for any log-on prompt, then reduces the reply to a short key for SetPrompt.
        /// TrimNonPrintable cleans the text, LastLine takes its last line, and that line is trimmed
        /// and cut to its last 10 characters. Example: "ENTER MAIN PASSWORD: " becomes "ENTER MAIN
        /// PASSWORD:" and then " PASSWORD:". Everything is upper-cased except "r&gt;" and "l&gt;",
        /// so SetPrompt can tell them apart from "R&gt;" and "L&gt;".
        /// </summary>
        private string GetResponseNoSend()
        {
            string sResponse = string.Empty;
            string sResponseTrim = string.Empty;
            try
            {
                // Pauses for the CellModem setting (in ms) before every read, so slow links can
                // deliver the whole prompt.
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["CellModem"].ToString()));

                sResponse = WaitForConnection(">", "$", "'RETURN' key", "ENTER MAIN PASSWORD: ", "CATEGORY: ", "DISCONNECT", CommonClass.sNumber7).ToString();
                objConsoleMessage.PrintConnectionMessage(sResponse);

                // The sNumber7 text is tested before non-printable characters are removed, so it
                // is found even if the cleaning would change it.
                if (sResponse.Contains(CommonClass.sNumber7))
                {
                    sResponse = "(7)";
                }
                else
                {
                   sResponse = objClsCommon.TrimNonPrintable(sResponse);
                }
               
               sResponseTrim = objClsCommon.LastLine(sResponse);
                sResponseTrim = sResponseTrim.Trim();

                if (sResponseTrim.Length > 10)
                {
                    sResponseTrim = sResponseTrim.Substring(sResponseTrim.Length - 10, 10);
                }

                if (sResponseTrim != "r>" && sResponseTrim != "l>")
                {
                    sResponseTrim = sResponseTrim.ToUpper();
                }
            }
            catch (Exception err)
            {
                // throw err resets the exception's stack trace to this line.
                throw err;
            }
            return sResponseTrim;
        }
       

        /// <summary>
        /// Scheduler log-on. Like the row-based Connect, but the address, port, user name and site
        /// id come from objClsCommon. No passwords are assigned here, so objClsCommon must already
        /// hold them for SetPrompt.
        /// </summary>
        private void Connect()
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

                int PortNo = Convert.ToInt16(objClsCommon.IPPortNumber);

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + objClsCommon.IPAddress + "/" + objClsCommon.IPPortNumber);

                IPEndPoint ipEnd = new IPEndPoint(ipAddress, PortNo);

                objConsoleMessage.PrintConnectionMessage(objClsCommon.UserName + " Connecting to the site " + objClsCommon.SiteID);

                if (m_clientSocket.IsBound == false)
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

                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                SendCommand("\r\n");

                System.Threading.Thread.Sleep(2000);

                SendCommand("\r\n");

                SetPrompt(); //Get command prompt and reply password

                if (objClsCommon.MenuEnabled)
                {
                    FSCMenuDisable();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Answers the SET MENU question with "N". MenuEnabled is left true, so FSCMenuEnable can
        /// switch the menu back on before BYE.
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
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Switches the menu back on only if log-on found it on. It then steps through the menu
        /// screens and clears MenuEnabled, so a second call does nothing.
        /// </summary>
        private void FSCMenuEnable()
        {
            try
            {
                if (objClsCommon.MenuEnabled)
                {
                    SendCommand("SET MENU");
                    WaitFor("? ");
                    SendCommand("Y");
                    WaitFor("'RETURN' key");
                    FSCMenuHandling();
                    objClsCommon.MenuEnabled = false;
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Presses return at the 'RETURN' key screen and again at the category screen to reach the
        /// command prompt. The MenuEnabled it sets is cleared again by FSCMenuEnable.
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
                objClsCommon.MenuEnabled = true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To wait for specifed string
        /// </summary>
        /// <param name="sResult">String to wait for</param>
        /// <returns>returns the result data as string builder object</returns>
        private StringBuilder WaitFor(string sResult)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    sResponse.Append(ReceiveExisting());
                    // CommonClass.ThrowException sees the full text after every read and can end
                    // the wait with an exception.
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().EndsWith(sResult));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }
        /// <summary>
        /// Takes no pause between reads and trims the text before the test, so a prompt followed by
        /// spaces or a line break still ends the wait.
        /// </summary>
        public StringBuilder WaitForReprice(string sResult)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().Trim().EndsWith(sResult));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        private StringBuilder WaitForBYECommand(string sResult)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                // Waits a fixed 10 s plus T10000 ms, then reads once unless the site has already
                // closed the connection. "Disconnected" is appended when the reply does not end
                // with sResult.
                System.Threading.Thread.Sleep(10000);
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T10000"].ToString()));
                // Poll returning true while nothing is available means the site has closed its
                // end. ReceiveExisting would throw then, so the read is skipped and the reply
                // stays empty.
                if (!(m_clientSocket.Poll(0, SelectMode.SelectRead) && m_clientSocket.Available == 0))
                {
                    sResponse.Append(ReceiveExisting());
                }
                objClsCommon.ThrowException(sResponse.ToString());

                // Example: a site that closed without sending "BYE!\r\n" yields just
                // "Disconnected", which is then logged and returned.
                if (!sResponse.ToString().EndsWith(sResult))
                {
                    sResponse.Append("Disconnected");
                }

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }
        /// <summary>
        /// Reads until the trimmed text ends with sResult. After every read that does not, a line
        /// break is sent to prod the device, so the target must be text the device sends unprompted
        /// or in answer to a line break.
        /// </summary>
        private StringBuilder WaitForPAssThrough(string sResult)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                while (true)
                {
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());

                    if (sResponse.ToString().Trim().EndsWith(sResult))
                    {
                        break;
                    }

                    SendCommandForPassThrough("\r\n");
                }

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }
        /// <summary>
        /// Like SendCommand, but with a T100 pause and no send log, so the repeated line breaks
        /// stay out of the log.
        /// </summary>
        private void SendCommandForPassThrough(string sCommand)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                NetworkStream networkStream = new NetworkStream(m_clientSocket);
                StreamWriter streamWriter = new StreamWriter(networkStream);
                streamWriter.WriteLine(sCommand);
                streamWriter.Flush();
            }
            catch (System.IO.IOException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wait till specified result received
        /// </summary>
        /// <param name="sResult">Result to wait for</param>
        /// <returns>returns the result data as string builder object</returns>
        private StringBuilder WaitForShouldNotEndWithNaN(string sResult)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().EndsWith(sResult) || sResponse.ToString().EndsWith("<NaN>"));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        /// <summary>
        /// Ends on either of two endings. The pause before each read is the TcpResendCardTime
        /// setting rather than T1000.
        /// </summary>
        private StringBuilder WaitFor(string sResult1, string sResult2)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["TcpResendCardTime"].ToString()));
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().EndsWith(sResult1) && !sResponse.ToString().EndsWith(sResult2));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        /// <summary>
        /// Same as the two-ending WaitFor but with a T1000 pause and no ThrowException call, so
        /// error text inside poll data does not stop the listing.
        /// </summary>
        private StringBuilder WaitForTCPIPPollData(string sResult1, string sResult2)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    sResponse.Append(ReceiveExisting());
                }
                while (!sResponse.ToString().EndsWith(sResult1) && !sResponse.ToString().EndsWith(sResult2));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        private StringBuilder WaitFor(string sResult1, string sResult2, string sResult3)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().EndsWith(sResult1) && !sResponse.ToString().EndsWith(sResult2) && !sResponse.ToString().EndsWith(sResult3));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        /// <summary>
        /// GetResponseNoSend uses this for log-on prompts. The first five endings must end the
        /// text, while sResult6 and sResult7 may appear anywhere in it. There is no pause between
        /// reads.
        /// </summary>
        public StringBuilder WaitForConnection(string sResult1, string sResult2, string sResult3, string sResult4, string sResult5, string sResult6, string sResult7)
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                do
                {
                    sResponse.Append(ReceiveExisting());
                    objClsCommon.ThrowException(sResponse.ToString());
                }
                while (!sResponse.ToString().EndsWith(sResult1) && !sResponse.ToString().EndsWith(sResult2) && !sResponse.ToString().EndsWith(sResult3) && !sResponse.ToString().EndsWith(sResult4) && !sResponse.ToString().EndsWith(sResult5) && !sResponse.ToString().Contains(sResult6) && !sResponse.ToString().Contains(sResult7));

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        /// <summary>
        /// Terminal-window wait with a three-minute deadline. Each round pauses T1000, reads only
        /// when bytes are waiting, and otherwise sends "\r" to prod the device, so it never blocks
        /// in Receive. The deadline is checked only while no ending has matched.
        /// </summary>
        private StringBuilder WaitFor(string sResult1, string sResult2, string sResult3, string sResult4, string sResult5, string sResult6, string sResult7)
        {
            StringBuilder sResponse = new StringBuilder();
            TimerControl tcTimeout = new TimerControl(3 * 60 * 1000);
            try
            {
                tcTimeout.Enabled = true;
                while (true)
                {
                    System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T1000"].ToString()));
                    if (m_clientSocket.Available > 0)
                    {
                        sResponse.Append(ReceiveExisting());
                    }
                    else
                    {
                        SendCommand("\r");
                    }

                    // The seventh ending is tested in its own branch but ends the wait the same
                    // way. DoExecuteTerminalWindowCommands passes "\r\n" there, so any complete
                    // line ends the wait.
                    if (sResponse.ToString().EndsWith(sResult1) || sResponse.ToString().EndsWith(sResult2) || sResponse.ToString().EndsWith(sResult3) || sResponse.ToString().EndsWith(sResult4) || sResponse.ToString().EndsWith(sResult5) || sResponse.ToString().EndsWith(sResult6))
                    {
                        break;
                    }
                    else if (sResponse.ToString().EndsWith(sResult7))
                    {
                        break;
                    }
                    else
                    {
                        if (tcTimeout.Expired)
                        {
                            throw new Exception("Took too long to respond, so timed out");
                        }
                        continue;
                    }
                }

                objClsCommon.FormatRecvMessage(objClsCommon.SiteID, sResponse.ToString());
            }
            catch (Exception)
            {
                throw;
            }
            return sResponse;
        }

        private string ReceiveExisting()
        {
            StringBuilder sResponse = new StringBuilder();
            try
            {
                SocketPacket ssk = new SocketPacket();
                ssk.thisSocket = m_clientSocket;
                int iNoOfBytesRead = 0;
                // Receive blocks until at least one byte arrives or ReceiveTimeout passes, then
                // keeps reading up to 1024 bytes per call while more is waiting. ASCII decoding
                // turns bytes above 0x7F into '?'. A closed connection yields 0 bytes and throws.
                do
                {
                    iNoOfBytesRead = m_clientSocket.Receive(ssk.dataBuffer, ssk.dataBuffer.Length, System.Net.Sockets.SocketFlags.None);
                    if (iNoOfBytesRead == 0)
                    {
                        throw new Exception("Connection lost or timeout expired, So disconnected from site");
                    }
                    sResponse.Append(Encoding.ASCII.GetString(ssk.dataBuffer, 0, iNoOfBytesRead));
                }
                while (m_clientSocket.Available > 0);
            }
            catch (SocketException)
            {
                // Any SocketException, receive timeouts included, is reported as "Took too long to
                // respond".
                throw new Exception("Took too long to respond, so timed out");
            }
            catch (TimeoutException)
            {
                throw new TimeoutException("Timeout expired");
            }
            catch
            {
                throw;
            }
            return sResponse.ToString();
        }

        /// <summary>
        /// Reads only when bytes are already waiting and appends them to Response. With nothing
        /// waiting it returns at once, so callers must loop on it.
        /// </summary>
        private void Receive()
        {
            try
            {
                SocketPacket ssk = new SocketPacket();
                ssk.thisSocket = m_clientSocket;
                int iNoOfBytesRead = 0;
                if (m_clientSocket.Available > 0)
                {
                    do
                    {
                        iNoOfBytesRead = m_clientSocket.Receive(ssk.dataBuffer, ssk.dataBuffer.Length, System.Net.Sockets.SocketFlags.None);
                        Response += Encoding.ASCII.GetString(ssk.dataBuffer, 0, iNoOfBytesRead);
                    }
                    while (m_clientSocket.Available > 0);
                }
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
        /// Unlike the parameterless Receive, the first read here blocks until data arrives or the
        /// receive timeout passes.
        /// </summary>
        private void Receive(string sUserName, string sSiteId, string action)
        {
            try
            {
                SocketPacket ssk = new SocketPacket();
                ssk.thisSocket = m_clientSocket;
                int iNoOfBytesRead = 0;
                do
                {
                    iNoOfBytesRead = m_clientSocket.Receive(ssk.dataBuffer, ssk.dataBuffer.Length, System.Net.Sockets.SocketFlags.None);
                    Response += Encoding.ASCII.GetString(ssk.dataBuffer, 0, iNoOfBytesRead);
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
        /// To send command to site
        /// </summary>
        /// <param name="sCommand">Command to send</param>
        public void SendCommand(string sCommand)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["UpdateCard"].ToString()));
                objClsCommon.FormatSendMessage(objClsCommon.SiteID, sCommand);
                // A new NetworkStream and writer wrap the current socket on every call, so there
                // is no long-lived stream to keep in step with socket replacement.
                NetworkStream networkStream = new NetworkStream(m_clientSocket);
                StreamWriter streamWriter = new StreamWriter(networkStream);
                streamWriter.WriteLine(sCommand);
                streamWriter.Flush();
            }
            catch (System.IO.IOException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To send password command to site
        /// </summary>
        /// <param name="sCommand">Password Command</param>
        private void SendCommandForPassword(string sCommand)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                objClsCommon.FormatSendMessage(objClsCommon.SiteID, "******");
                NetworkStream networkStream = new NetworkStream(m_clientSocket);
                StreamWriter streamWriter = new StreamWriter(networkStream);
                streamWriter.WriteLine(sCommand);
                streamWriter.Flush();
            }
            catch (System.IO.IOException)
            {
                throw new Exception("Connection lost or timeout expired, So disconnected from site");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To send command
        /// </summary>
        /// <param name="cmd">command string</param>
        private void Send(string cmd)
        {
            try
            {
                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T100"].ToString()));
                NetworkStream networkStream = new NetworkStream(m_clientSocket);
                StreamWriter streamWriter = new StreamWriter(networkStream);
                streamWriter.WriteLine(cmd);
                streamWriter.Flush();
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Receive data from site
        /// </summary>
        /// <param name="asyn">IAsyncResult object</param>
        private void OnDataReceived(IAsyncResult asyn)
        {
            try
            {

                SocketPacket theSockId = (SocketPacket)asyn.AsyncState;
                int iRx = theSockId.thisSocket.EndReceive(asyn);
                char[] chars = new char[iRx];

                System.Text.Decoder d = System.Text.Encoding.UTF8.GetDecoder();
                int charLen = d.GetChars(theSockId.dataBuffer, 0, iRx, chars, 0);
                System.String szData = new System.String(chars);
                Response += szData;

                Receive();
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

        /// <summary>
        /// Card update using a dataset prepared by the caller instead of stp_UpdateCardIntoFSC.
        /// Response is cleared, the site is logged on, the records are sent, BYE is sent and the
        /// socket closed. Failures close the socket and are rethrown, and the finally block logs
        /// IsCardUpdateSuccess whether or not the update finished.
        /// </summary>
        public string ConnectToFSCTCPForCardUpdate(DataRow drProperty, string sSiteId, int iCardUpdateId, DataSet dsCUToFSC, string sUserName)
        {
            try
            {
                Response = string.Empty;

                Connect(drProperty, sSiteId, "CardUpdate", sUserName);

                DoCardUpdate(dsCUToFSC, sSiteId, iCardUpdateId, sUserName);
                objClsCommon.IsCardUpdateSuccess = true;

                objResultData = SendByeCommand();
                objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
                DisConnect();
                objClsCommon.DeadLockUpdateAll(sSiteId);

                return "";
            }
            catch
            {
                DisConnect();
                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardUpdateSuccess, "UpdateCard");
            }


        }

        /// <summary>
        /// To do the card update from database to site
        /// </summary>
        private void DoCardUpdate(DataSet dsCUToFSC, string sSiteId, int iCardUpdateId, string sUserName)
        {
            try
            {
                SqlParameter[] objParam = new SqlParameter[2];

                objParam[0] = new SqlParameter();
                objParam[0].Value = iCardUpdateId;

                objParam[1] = new SqlParameter();
                objParam[1].Value = sSiteId;

                Thread cardUpdateMsgThread = new Thread(new ParameterizedThreadStart(objClsCommon.DeleteFromCardUpdateSite));
                cardUpdateMsgThread.Start(objParam);
                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateId, "Connected...Doing Card Update process");

                string[] sSiteNameandCode = SendBackupCommand(dsCUToFSC, iCardUpdateId);

                SendCardUpdateCommand(dsCUToFSC, sSiteNameandCode);

                objDatabaseMessage.CardUpdateMessageStatus(iCardUpdateId, "Card Update process done successfully");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends one record and returns whether the device accepted it. The last reply stays in
        /// objResultData for the caller's console output.
        /// </summary>
        private bool SendCommandToFsc(string sCommand)
        {
            string sRecordCheckSum = string.Empty;
            bool isResend = false;
            bool isComplete = false;
            int iCount = 0;
            string sCity = string.Empty;

            try
            {
                // A reply whose signal character is "R" asks for the record again. Every failed
                // reply counts, and two of them end the loop with false.
                do
                {
                    isResend = false;
                    SendCommand(sCommand);
                    objConsoleMessage.PrintCardUpdateMessage(sCommand);
                    objResultData = WaitFor("\r\n", ">");
                    objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());

                    // StripSignalCharacter takes the reply's signal character into sRecordCheckSum
                    // and leaves the rest in sCity.
                    sCity = objResultData.ToString();

                    objClsCommon.StripSignalCharacter(ref sCity, ref sRecordCheckSum);
                    if (sRecordCheckSum.Equals("R"))
                    {
                        iCount++;
                        isResend = true;
                    }
                    else
                    {
                        iCount++;
                        // A reply that echoes the command with "X" appended is a rejection. It
                        // ends the whole card update with an exception instead of returning false.
                        if (objResultData.ToString().Contains(sCommand + "X"))
                        {
                            throw new Exception("FSC has rejected a record, the operation has been aborted");
                        }

                        objClsCommon.IsRecordString(sCity);
                    }

                    // Success needs a reply that was not a resend request and whose whole text
                    // passes IsCheckSumCorrect.
                    if (!isResend && objClsCommon.IsCheckSumCorrect(objResultData.ToString()))
                    {
                        isComplete = true;
                        break;
                    }
                }
                while (iCount < 2);
            }
            catch
            {
                throw;
            }
            return isComplete;
        }
        

        /// <summary>
        /// "//" ends the record stream the site is receiving. The wait for "&gt;" keeps the next
        /// command from being sent before the site's prompt returns.
        /// </summary>
        private void WaitForFscReply()
        {
            try
            {
                SendCommand("//");
                objConsoleMessage.PrintCardUpdateMessage("//");
                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardUpdateMessage(objResultData.ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Resends the whole card file: log on, DoResendCard, BYE and close. Failures close the
        /// socket and are rethrown. Unlike the card update, nothing is written to the poll log.
        /// </summary>
        public string ConnectToFSCTCPForResendCard(DataRow drProperty, string sSiteId, int iRequestId, DataSet dsResendCardToFSC, string sUserName)
        {
            try
            {
                Connect(drProperty, sSiteId, "CardResend", sUserName);
                Response = string.Empty;
                DoResendCard(dsResendCardToFSC, sSiteId, iRequestId, sUserName);

                objResultData = SendByeCommand();
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                DisConnect();
                objClsCommon.DeadLockUpdateAll(sSiteId);

                return "";
            }
            catch
            {
                DisConnect();
                throw;
            }
        }

        /// <summary>
        /// Resend the cards
        /// </summary>
        private void DoResendCard(DataSet dsResendCardToFSC, string sSiteId, int iResendRequestId, string sUserName)
        {
            try
            {
                SqlParameter[] objParam = new SqlParameter[2];

                objParam[0] = new SqlParameter();
                objParam[0].Value = iResendRequestId;

                objParam[1] = new SqlParameter();
                objParam[1].Value = sSiteId;
                objDatabaseMessage.CardResendMessageStatus(iResendRequestId, "Connected...Doing Resend process");

                SendCommand("SHOW CARD SUMMARY");
                objConsoleMessage.PrintCardResendMessage("SHOW CARD SUMMARY");
                string sSummaryStart = string.Empty;
                int iCount = 0;
                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                sSummaryStart = objResultData.ToString();

                string[] data;
                // SHOW CARD SUMMARY counts as empty only when it has the three lines "0 SINGLE
                // CARDS", "0 DRIVER CARDS" and "0 VEHICLE CARDS". Each is compared upper-cased
                // against the whole line, so spaces around the text prevent a match.
                data = sSummaryStart.Replace("\r\n", "|").Split(new char[] { '|' });
                foreach (string resendcardcount in data)
                {
                    if (resendcardcount.ToUpper().Equals("0 SINGLE CARDS") || resendcardcount.ToUpper().Equals("0 DRIVER CARDS") || resendcardcount.ToUpper().Equals("0 VEHICLE CARDS"))
                    {
                        iCount++;
                    }
                }


                // A count of 3 means all three categories are empty. Undefined storage and a
                // non-empty file are reported, and nothing is sent to the site.
                if (iCount == 3)
                {
                    string sSiteName = string.Empty;
                    string sSiteCode = string.Empty;

                    if (dsResendCardToFSC.Tables[1].Rows.Count > 0)
                    {
                        sSiteName = string.Empty;
                        sSiteCode = string.Empty;

                        SendCommand("BACKUP");
                        objConsoleMessage.PrintCardResendMessage("BACKUP");
                        objResultData.Remove(0, objResultData.Length);
                        while (!objClsCommon.IsRecordString(objResultData.ToString()))
                        {
                            objResultData.Append(WaitFor("\r\n"));
                        }

                        string sSiteNameandCodeWithCheckSum = objResultData.ToString().Replace("\r\n", "|").Split(new char[] { '|' })[1];

                        if (objClsCommon.IsCheckSumCorrect(sSiteNameandCodeWithCheckSum))
                        {
                            sSiteName = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[0];
                            sSiteCode = sSiteNameandCodeWithCheckSum.Split(new char[] { '/' })[1];
                            if (sSiteCode.Equals(string.Empty))
                            {
                                throw new Exception("Define Card/Account record");
                            }

                            // Same clean-up of the code as in SendBackupCommand: every 'e' and 'f'
                            // is removed.
                            sSiteCode = sSiteCode.Replace("e", string.Empty).Replace("f", string.Empty);

                            SendCommand(CommonClass.sCmdCtrlC);
                            objConsoleMessage.PrintCardResendMessage(CommonClass.sCmdCtrlC);
                        }
                        else
                        {
                            SendCommand(CommonClass.sCmdCtrlC);
                            objConsoleMessage.PrintCardResendMessage(CommonClass.sCmdCtrlC);

                            objResultData = WaitFor(">");
                            objConsoleMessage.PrintCardResendMessage(objResultData.ToString());

                            objResultData = SendByeCommand();
                            objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
                            throw new Exception("Unknown response received from device");
                        }

                        objResultData = WaitFor(">");
                        objConsoleMessage.PrintCardResendMessage(objResultData.ToString());

                        if (dsResendCardToFSC.Tables.Count > 1)
                        {
                            if (dsResendCardToFSC.Tables[1].Rows.Count > 0)
                            {
                                string sStringForRestore = "RESTORE " + sSiteName + "/" + sSiteCode + "/" + objClsCommon.CalculateCheckSum("RESTORE " + sSiteName + "/" + sSiteCode + "/");

                                if (SendCommandToFscForResendCard(sStringForRestore.ToString(), sUserName, sSiteId, "CardResend"))
                                {

                                    if (dsResendCardToFSC.Tables[2].Rows.Count > 0)
                                    {
                                        foreach (DataRow dr in dsResendCardToFSC.Tables[2].Rows)
                                        {
                                            string sStringForAccount = objClsCommon.MakeStringForAccount(dr, sSiteCode);

                                            if (SendCommandToFscForResendCard(sStringForAccount, sUserName, sSiteId, "CardResend"))
                                            {
                                                SqlParameter[] objParam1 = new SqlParameter[2];

                                                objParam1[0] = new SqlParameter("@vActNum", dr[0].ToString());
                                                objParam1[1] = new SqlParameter("@vSysActNum", sSiteId);
                                                Thread AccountStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.UpdateAccountStatusAfterFSCUpdated));

                                                AccountStatusThread.Start(objParam1);

                                                AccountStatusThread.Join();
                                            }
                                        }
                                    }

                                    if (dsResendCardToFSC.Tables[1].Rows.Count > 0)
                                    {
                                        string sRecord = string.Empty;

                                        foreach (DataRow dr in dsResendCardToFSC.Tables[1].Rows)
                                        {
                                            string sStringForCard = objClsCommon.MakeStringForCard(dr, sSiteCode);

                                            if (SendCommandToFscForResendCard(sStringForCard, sUserName, sSiteId, "CardResend"))
                                            {
                                                if (dr[0].ToString() != null && dr[0].ToString().Length > 0)
                                                {
                                                    SqlParameter[] objParam1 = new SqlParameter[2];

                                                    objParam1[0] = new SqlParameter("@vSiteId", Convert.ToString(objClsCommon.SiteID));
                                                    objParam1[1] = new SqlParameter("@vCardNumber", dr[0].ToString());
                                                    Thread CardStatusThread = new Thread(new ParameterizedThreadStart(objClsCommon.BulkUpdateCardStatusAfterFSCUpdated));

                                                    CardStatusThread.Start(objParam1);

                                                    CardStatusThread.Join();

                                                    sRecord = string.Empty;
                                                }
                                            }
                                        }
                                    }
                                }

                                // "//" ends the stream. This helper leaves the socket on the
                                // 15-minute receive timeout, which SendSortCommandForResend sets
                                // back to 5 minutes after SORT.
                                WaitForFscReplyForResendCard(sUserName, sSiteId, "CardResend");


                            }
                            if (dsResendCardToFSC.Tables[1].Rows.Count > 0)
                            {
                                SendSortCommandForResend();
                                objConsoleMessage.PrintCardResendMessage("Resend Card process done successfully");
                                objDatabaseMessage.CardResendMessageStatus(iResendRequestId, "Resend Card process done successfully");
                            }
                        }

                    }
                    else
                    {
                        objConsoleMessage.PrintCardResendMessage("No Cards available to Resend");
                        objDatabaseMessage.CardResendMessageStatus(iResendRequestId, "No Cards available to Resend");
                    }
                }
                else if (sSummaryStart.Contains("CARD/ACCOUNT STORAGE NOT YET DEFINED"))
                {
                    objConsoleMessage.PrintCardResendMessage("Card/Account storage not yet defined");
                    objDatabaseMessage.CardResendMessageStatus(iResendRequestId, "Card/Account storage not yet defined");
                }
                else
                {
                    objConsoleMessage.PrintCardResendMessage("FSC Card file is not empty!");
                    objDatabaseMessage.CardResendMessageStatus(iResendRequestId, "FSC Card file is not empty!");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A single attempt, with no resend or rejection handling. Success needs a record-string
        /// reply whose text, with CRLFs removed, passes the checksum test.
        /// </summary>
        private bool SendCommandToFscForResendCard(string sCommand, string sUserName, string sSiteId, string type)
        {
            bool isComplete = false;
            try
            {
                SendCommand(sCommand);
                objResultData = WaitFor(">", "\r\n");

                if (objClsCommon.IsRecordString(objResultData.ToString()) && objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    isComplete = true;
                }
                else
                {
                    isComplete = false;
                }
            }
            catch
            {
                throw;
            }
            return isComplete;
        }

        /// <summary>
        /// Raises the receive timeout to 900000 ms before sending "//" and leaves it raised for the
        /// SORT that follows.
        /// </summary>
        private void WaitForFscReplyForResendCard(string sUserName, string sSiteId, string type)
        {
            try
            {
                m_clientSocket.ReceiveTimeout = 900000;
                SendCommand("//");
                objConsoleMessage.PrintCardResendMessage("//");
                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardResendMessage(objResultData.ToString());
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// System backup: log on, store the backup as XML, close. No BYE is sent after a success.
        /// On failure, BreakProcessForSiteBackup stops the listing with Ctrl-C and sends BYE before
        /// the socket closes; if that step throws, its exception is the one that leaves and
        /// DisConnect is not reached. The poll log gets IsSysBackupSuccess in every case.
        /// </summary>
        public string ConnectToFSCTCPForSiteBackup(DataRow drProperty, string sSiteId, int iRequestId, string sUserName)
        {
            try
            {
                Connect(drProperty, sSiteId, "SiteBackUP", sUserName);
                Response = string.Empty;
                DoSiteBackup(iRequestId, sUserName, sSiteId);
                objClsCommon.IsSysBackupSuccess = true;
                DisConnect();
                return "";
            }
            catch
            {
                BreakProcessForSiteBackup();
                DisConnect();
                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsSysBackupSuccess, "BackupSystem");
            }

        }

        private void DoSiteBackup(int iRequestId, string sUserName, string sSiteId)
        {
            try
            {
                objDatabaseMessage.SiteBackupMessageStatus(iRequestId, "Connected...Doing Site Backup process...");

                SendSiteBackupCommand(sUserName);

                objDatabaseMessage.SiteBackupMessageStatus(iRequestId, "Site Backup done successfully...");

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Builds a SiteBackup XML document: the device software version first, then one Record
        /// element per line of the SYSBACKUP listing, each checked with IsCheckSumCorrect. One line
        /// break is sent per record, and "//" or a prompt ends the listing. The document goes to
        /// SaveBackupXMLFile under the site id and user name.
        /// </summary>
        private void SendSiteBackupCommand(string sUserName)
        {
            System.IO.StringWriter swSiteBackup = new System.IO.StringWriter();
            System.Xml.XmlTextWriter objSiteBackup = new System.Xml.XmlTextWriter(swSiteBackup);
            try
            {
                objSiteBackup.WriteStartDocument();
                objSiteBackup.WriteStartElement("SiteBackup");

                // The version is stored because DoSiteRestore refuses a backup whose version
                // differs from the device's.
                string sVersion = GetVersion();
                objSiteBackup.WriteElementString("FSCAppVersion", sVersion);

                SendCommand("SYSBACKUP");
                objConsoleMessage.PrintSiteBackupMessage("SYSBACKUP");

                objResultData = WaitFor("\r\n");
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                // The first record is the second line of the reply, as in SendBackupCommand.
                string sSiteCodeWithCheckSum = objResultData.ToString().Replace("\r\n", "|").Split(new char[] { '|' })[1];

                if (!objClsCommon.IsCheckSumCorrect(sSiteCodeWithCheckSum))
                {
                    throw new Exception("Checksum is incorrect");
                }

                objSiteBackup.WriteElementString("Record", sSiteCodeWithCheckSum);

                SendCommand("\r\n");

                while (true)
                {
                    objResultData = WaitFor("\r\n", ">");
                    objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                    sSiteCodeWithCheckSum = objResultData.ToString().Replace("\r\n", string.Empty);
                    // Lines of two characters or fewer skip the checksum test. "//\r\n" becomes
                    // "//", length 2, so the end marker is not checked and then ends the loop
                    // below.
                    if ((sSiteCodeWithCheckSum.Length > 2) && !objResultData.ToString().EndsWith(">"))
                    {
                        if (!objClsCommon.IsCheckSumCorrect(sSiteCodeWithCheckSum))
                        {
                            throw new Exception("Checksum is incorrect");
                        }
                    }
                    if (objResultData.ToString().Contains("//") || objResultData.ToString().EndsWith(">"))
                    {
                        break;
                    }
                    else if (objResultData.ToString().EndsWith("\r\n"))
                    {
                        // Only records longer than two characters are stored, and only those
                        // trigger the line break that asks for the next one.
                        if (sSiteCodeWithCheckSum.Length > 2)
                        {
                            objSiteBackup.WriteElementString("Record", sSiteCodeWithCheckSum);
                            SendCommand("\r\n");
                        }
                    }
                }

                objSiteBackup.WriteEndElement();
                objSiteBackup.WriteEndDocument();

                StringBuilder objSiteBackupValue = new StringBuilder(swSiteBackup.ToString());

                objClsCommon.SaveBackupXMLFile(objClsCommon.SiteID, objSiteBackupValue, sUserName);
                objConsoleMessage.PrintSiteBackupMessage(sUserName + " Site Backup done successfully...");
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// To get the FSC version number
        /// </summary>
        /// <returns>returns the FSC version number</returns>       
        private string GetVersion()
        {
            try
            {
                SendCommand("SHOW VERSION");
                objResultData = WaitFor(">");
                string sVersion = objResultData.ToString().Replace("SHOW VERSION", "").Replace("\r\n", "").Replace("R>", "").Replace("L>", "").Trim();
                return sVersion;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// System restore from a saved XML string: log on, DoSiteRestore, close. No BYE is sent.
        /// Failures close the socket and are rethrown, and the poll log gets IsSysRestoreSuccess in
        /// every case.
        /// </summary>
        public string ConnectToFSCTCPForSiteRestore(DataRow drProperty, string sSiteId, int iRequestId, string sUserName, string sXmlString)
        {
            try
            {
                Connect(drProperty, sSiteId, "SiteRestore", sUserName);
                Response = string.Empty;
                DoSiteRestore(iRequestId, sUserName, sSiteId, sXmlString);

                objClsCommon.IsSysRestoreSuccess = true;
                DisConnect();

                return "";
            }
            catch
            {
                DisConnect();
                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsSysRestoreSuccess, "RestoreSystem");
            }
        }

        /// <summary>
        /// Loads the XML written by SendSiteBackupCommand into a DataSet. As the code reads it,
        /// table 0 row 0 holds FSCAppVersion and table 1 holds the records. The stored version must
        /// equal what the device reports now, or the restore stops before anything is sent. An XML
        /// string with no rows sends nothing and still reports success.
        /// </summary>
        private void DoSiteRestore(int iRequestId, string sUserName, string sSiteId, string sXmlString)
        {
            try
            {
                objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, "Connected...Doing Site Restore process...");
                objConsoleMessage.PrintSiteRestoreMessage(sUserName + " Connected...Doing Site Restore process...");
                string sVersion = GetVersion();

                System.IO.StringReader objStringReader = new System.IO.StringReader(sXmlString);
                DataSet XmlDataSet = new DataSet();
                XmlDataSet.ReadXml(objStringReader);
                if (XmlDataSet.Tables.Count > 0 && XmlDataSet.Tables[0].Rows.Count > 0)
                {
                    if (sVersion.Equals(XmlDataSet.Tables[0].Rows[0]["FSCAppVersion"].ToString().Trim()))
                    {
                        // The header is "SYSRESTORE " plus the first record's text up to its first
                        // "/", then a "/" and the checksum of that whole text.
                        string sStringForUpdate = "SYSRESTORE " + XmlDataSet.Tables[1].Rows[0][0].ToString().Split(new char[] { '/' })[0] + "/";
                        SendCommandToFscForSiteRestore(sStringForUpdate + objClsCommon.CalculateCheckSum(sStringForUpdate), sUserName, sSiteId, "SiteRestore");

                        XmlDataSet.Tables[1].Rows[0].Delete();
                        foreach (DataRow dr in XmlDataSet.Tables[1].Rows)
                        {
                            // Any record the device does not accept stops the restore with an
                            // exception, before "//" is sent.
                            if (!SendCommandToFscForSiteRestore(dr[0].ToString(), sUserName, sSiteId, "SiteRestore"))
                            {
                                throw new Exception("Unknown response received from device");
                            }
                        }
                        SendCommand("//");
                        objConsoleMessage.PrintSiteRestoreMessage("//");
                    }
                    else
                    {
                        throw new Exception("FSC software version is not matching with backup file version");
                    }
                }
                XmlDataSet.Dispose();
                objConsoleMessage.PrintSiteRestoreMessage(sUserName + " Site Restore done successfully...");
                objDatabaseMessage.SiteRestoreMessageStatus(iRequestId, "Site Restore done successfully...");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// A single attempt per record. Success needs a record-string reply whose CRLF-free text
        /// passes the checksum test.
        /// </summary>
        private bool SendCommandToFscForSiteRestore(string sCommand, string sUserName, string sSiteID, string type)
        {
            bool isComplete = false;
            try
            {
                SendCommand(sCommand);
                objConsoleMessage.PrintSiteRestoreMessage(sCommand);
                objResultData = WaitFor(">", "\r\n");
                objConsoleMessage.PrintSiteRestoreMessage(objResultData.ToString());

                if (objClsCommon.IsRecordString(objResultData.ToString()) && objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    isComplete = true;
                }
                else
                {
                    isComplete = false;
                }
            }
            catch
            {
                throw;
            }
            return isComplete;
        }

        /// <summary>
        /// Card backup: log on, store the card listing as XML, BYE, close. On failure,
        /// BreakProcessForCardBackup stops the listing with Ctrl-C and sends BYE first. The poll
        /// log gets IsCardBackupSuccess in every case.
        /// </summary>
        public string ConnectToFSCTCPForCardBackup(DataRow drProperty, string sSiteId, int iRequestId, string sUserName)
        {
            try
            {
                Connect(drProperty, sSiteId, "CardBackUp", sUserName);
                DoCardBackup(iRequestId, sUserName, sSiteId);
                objClsCommon.IsCardBackupSuccess = true;

                objResultData = SendByeCommand();
                objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
                DisConnect();

                return "";
            }
            catch
            {
                BreakProcessForCardBackup();
                DisConnect();
                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardBackupSuccess, "BackupCard");
            }

        }

        /// <summary>
        /// Terminal-window session. It connects without logging on, relays commands until told to
        /// stop or idle for three minutes, and closes. It then stores "DisConnect FSC" with status
        /// false and prints a disconnect notice.
        /// </summary>
        public string ConnectToFSCTCPForTerminalWindow(DataRow drProperty, string sSiteId,string action, string sUserName)
        {
            try
            {
                ConnectForTerminal(drProperty, sSiteId, sUserName);
                DoExecuteTerminalWindowCommands();
                DisConnect();
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append("DisConnect FSC");
                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData,bool.FalseString);
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append("Terminal Engine is disconnected with the site " + objClsCommon.SiteID);
                objConsoleMessage.PrintTerminalWindowMessage(objResultData);

            }
            catch (Exception)
            {
                throw;
            }
            return string.Empty;

        }
        /// <summary>
        /// To execute the terminal window commands
        /// </summary>
        /// <remarks>executes terminal window commands and updates in the database</remarks>
        private void DoExecuteTerminalWindowCommands()
        {
            TimerControl tcTimeout = new TimerControl(3 * 60 * 1000);
            try
            {
                bool IsRCommand = false;
                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData,bool.TrueString);
                objResultData.Remove(0, objResultData.Length);
                // Gives the site 5 seconds after connecting before commands are taken.
                System.Threading.Thread.Sleep(5000);
                tcTimeout.Enabled = true;
                while (true)
                {
                    if (tcTimeout.Expired)
                    {
                        break;
                    }
                    SqlParameter[] objParam = new SqlParameter[4];
                    // The outputs are declared VarChar(50), so a command or site id comes back at
                    // most 50 characters long.
                    objParam[0] = new SqlParameter("@terminalSiteId", SqlDbType.VarChar, 50);
                    objParam[0].Direction = ParameterDirection.Output;
                    objParam[1] = new SqlParameter("@sendcommand", SqlDbType.VarChar, 50);
                    objParam[1].Direction = ParameterDirection.Output;
                    objParam[2] = new SqlParameter("@connectionType", SqlDbType.VarChar, 50);
                    objParam[2].Direction = ParameterDirection.Output;
                    objParam[3] = new SqlParameter("@connectedSiteID", SqlDbType.VarChar, 50);
                    objParam[3].Direction = ParameterDirection.Input;
                    objParam[3].Value = objClsCommon.SiteID;

                    SqlHelper.ExecuteScalar(_ConnString, CommandType.StoredProcedure, "stp_GetUpdatedInputRecordsForTerminalEngine", objParam);
                    // A command is waiting only when all three outputs are non-null.
                    if (objParam[0].Value != System.DBNull.Value && objParam[1].Value != System.DBNull.Value && objParam[2].Value != System.DBNull.Value)
                    {
                        // Each received command resets the idle allowance to three minutes.
                        tcTimeout.Interval = 3 * 60 * 1000;
                        if (objParam[1].Value.ToString().Equals("DisConnect FSC") || objParam[1].Value.ToString().ToUpper().Equals("BYE"))
                        {
                            tcTimeout.Enabled = false;
                            break;
                        }
                        else
                        {
                            SendCommand(objParam[1].Value.ToString());
                            objResultData = WaitFor("CATEGORY: ", "$", "'RETURN' key", ">", "? ", ": ", "\r\n");
                            // A reply containing "L>" is remembered. After the loop that case gets
                            // Ctrl-C, a prompt wait and BYE before the socket closes; without it,
                            // the loop ends without any BYE.
                            if (objResultData.ToString().Contains("L>"))
                            {
                                IsRCommand = true;

                            }
                            objConsoleMessage.PrintTerminalWindowMessage(objResultData);
                            objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData, bool.TrueString);
                        }
                    }
                    System.Threading.Thread.Sleep(3000);

                }
                if (IsRCommand)
                {
                    SendCommand(CommonClass.sCmdCtrlC);
                    WaitFor(">");
                    objResultData = SendByeCommand();
                    objConsoleMessage.PrintTerminalWindowMessage(objResultData);
                }
            }
            catch (Exception e)
            {
                DisConnect();
                objResultData.Remove(0, objResultData.Length);
                objResultData.Append(e.Message);
                objDatabaseMessage.TerminalWindowMessageStatus(objClsCommon.SiteID, objResultData,bool.FalseString);
                throw;
            }
            finally
            {
                tcTimeout = null;
            }
        }

        /// <summary>
        /// To do the card backup
        /// </summary>
        private void DoCardBackup(int iRequestId, string sUserName, string sSiteId)
        {
            try
            {
                objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "Connected...Doing Card Backup process...");

                SendCardBackupCommand(sUserName);

                objConsoleMessage.PrintCardBackupMessage(sUserName + " Card Backup done successfully...");
                objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "Card Backup done successfully...");
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To send card backup command
        /// </summary>
        /// <param name="sUserName">Login user name</param>
        private void SendCardBackupCommand(string sUserName)
        {
            System.IO.StringWriter swCardBackup = new System.IO.StringWriter();
            System.Xml.XmlTextWriter objCardBackup = new System.Xml.XmlTextWriter(swCardBackup);
            try
            {
                SendCommand("BACKUP");
                objConsoleMessage.PrintCardBackupMessage("BACKUP");

                objCardBackup.WriteStartDocument();
                objCardBackup.WriteStartElement("CardBackup");

                objResultData.Remove(0, objResultData.Length);

                while (!objClsCommon.IsRecordString(objResultData.ToString()))
                {
                    objResultData.Append(WaitFor("\r\n"));
                }

                objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());

                // Same second-line rule as SendBackupCommand. A reply with no CRLF throws
                // IndexOutOfRangeException.
                string sCardBackupWithCheckSum = objResultData.ToString().Replace("\r\n", "|").Split(new char[] { '|' })[1];

                if (!objClsCommon.IsCheckSumCorrect(sCardBackupWithCheckSum))
                {
                    throw new Exception("Checksum is incorrect");
                }

                objCardBackup.WriteElementString("Record", sCardBackupWithCheckSum);

                SendCommand("\r\n");
                while (true)
                {
                    objResultData = WaitFor("\r\n", ">");
                    objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());

                    sCardBackupWithCheckSum = objResultData.ToString().Replace("\r\n", string.Empty);

                    // Lines of two characters or fewer, such as the "//" end marker once its CRLF
                    // is removed, skip the checksum test and are not written.
                    if ((sCardBackupWithCheckSum.Length > 2) && !objResultData.ToString().EndsWith(">"))
                    {
                        if (!objClsCommon.IsCheckSumCorrect(sCardBackupWithCheckSum))
                        {
                            throw new Exception("Checksum is incorrect");
                        }
                    }

                    // Unlike the site backup, only a prompt ends this loop. A "//" line by itself
                    // does not.
                    if (objClsCommon.IsRecordString(objResultData.ToString()) && objResultData.ToString().EndsWith("\r\n"))
                    {
                        if (sCardBackupWithCheckSum.Length > 2)
                        {
                            objCardBackup.WriteElementString("Record", sCardBackupWithCheckSum);
                            SendCommand("\r\n");
                        }
                    }
                    else if (objResultData.ToString().EndsWith(">"))
                    {
                        break;
                    }
                }

                objCardBackup.WriteEndElement();
                objCardBackup.WriteEndDocument();

                StringBuilder objCardBackupValue = new StringBuilder();
                objCardBackupValue.Append(swCardBackup.ToString());

                objClsCommon.SaveCardBackupXMLFile(objClsCommon.SiteID, objCardBackupValue, sUserName);
            }
            catch (Exception)
            {
                throw;
            }

            finally
            {
                objCardBackup.Close();
                swCardBackup.Close();
                swCardBackup.Dispose();
            }
        }

        /// <summary>
        /// Aborts a running card listing with Ctrl-C, waits for the prompt and says BYE, so the
        /// site is back at its prompt before the socket closes. If "&gt;" never comes, the wait
        /// lasts until the receive timeout.
        /// </summary>
        private void BreakProcessForCardBackup()
        {
            try
            {
                SendCommand(CommonClass.sCmdCtrlC);
                objConsoleMessage.PrintCardBackupMessage(CommonClass.sCmdCtrlC);

                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());

                objResultData = SendByeCommand();
                objConsoleMessage.PrintCardBackupMessage(objResultData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// The same abort sequence for a system backup, logged to the site-backup console.
        /// </summary>
        private void BreakProcessForSiteBackup()
        {
            try
            {
                SendCommand(CommonClass.sCmdCtrlC);
                objConsoleMessage.PrintSiteBackupMessage(CommonClass.sCmdCtrlC);

                objResultData = WaitFor(">");
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());

                objResultData = SendByeCommand();
                objConsoleMessage.PrintSiteBackupMessage(objResultData.ToString());
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Card restore from a saved XML string: log on, DoCardRestore, BYE, close. Failures close
        /// the socket and are rethrown, and the poll log gets IsCardRestoreSuccess in every case.
        /// </summary>
        public string ConnectToFSCTCPForCardRestore(DataRow drProperty, string sSiteId, int iRequestId, string sUserName, string sXmlString)
        {
            try
            {
                Connect(drProperty, sSiteId, "CardRestore", sUserName);
                DoCardRestore(iRequestId, sUserName, sSiteId, sXmlString);
                objClsCommon.IsCardRestoreSuccess = true;

                objResultData = SendByeCommand();
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                DisConnect();

                return "";
            }
            catch
            {
                DisConnect();
                throw;
            }
            finally
            {
                objDatabaseMessage.UpdatePollLogStatus(objClsCommon.SiteID, objClsCommon.IsCardRestoreSuccess, "RestoreCard");
            }
        }

        /// <summary>
        /// To do the card restore
        /// </summary>
        private void DoCardRestore(int iRequestId, string sUserName, string sSiteId, string sXmlString)
        {
            try
            {
                objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "Connected...Doing Card Restore process...");
                objConsoleMessage.PrintCardRestoreMessage("Connected...Doing Card Restore process...");
                SendCommand("SHOW CARD SUMMARY");
                objConsoleMessage.PrintCardRestoreMessage("SHOW CARD SUMMARY");
                string sSummaryStart = string.Empty;
                int iCount = 0;

                objResultData = WaitFor(">");
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());
                sSummaryStart = objResultData.ToString();

                //checking for empty files
                string[] data;
                data = sSummaryStart.Replace("\r\n", "|").Split(new char[] { '|' });
                foreach (string resendcardcount in data)
                {
                    if (resendcardcount.ToUpper().Equals("0 SINGLE CARDS") || resendcardcount.ToUpper().Equals("0 DRIVER CARDS") || resendcardcount.ToUpper().Equals("0 VEHICLE CARDS"))
                    {
                        iCount++;
                    }

                }
                if (iCount == 3)
                {
                    System.IO.StringReader objStringReader = new System.IO.StringReader(sXmlString);
                    DataSet dsXmlData = new DataSet();
                    dsXmlData.ReadXml(objStringReader);
                    if (dsXmlData.Tables.Count > 0 && dsXmlData.Tables[0].Rows.Count > 0)
                    {
                        // The header is "RESTORE " plus the first two "/" parts of the first
                        // record. A first record "SITE1/123/xx" gives "RESTORE SITE1/123/",
                        // followed by the checksum of that text. Unlike in SendBackupCommand, 'e'
                        // and 'f' are not removed from the code here.
                        string sStringForUpdate = "RESTORE " + dsXmlData.Tables[0].Rows[0][0].ToString().Split(new char[] { '/' })[0] + "/" + dsXmlData.Tables[0].Rows[0][0].ToString().Split(new char[] { '/' })[1] + "/";
                        SendCommandToFscForCardRestore(sStringForUpdate + objClsCommon.CalculateCheckSum(sStringForUpdate), sUserName, sSiteId, "CardRestore");

                        dsXmlData.Tables[0].Rows[0].Delete();
                        foreach (DataRow dr in dsXmlData.Tables[0].Rows)
                        {
                            if (!SendCommandToFscForCardRestore(dr[0].ToString(), sUserName, sSiteId, "CardRestore"))
                            {
                                throw new Exception("Unknown response received from device");
                            }
                        }
                        SendCommandToFscForCardRestore("//", sUserName, sSiteId, "CardRestore");

                        SendSortCommandForRestore();
                    }
                    objConsoleMessage.PrintCardRestoreMessage(sUserName + " Card Restore done successfully...");
                    objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "Card Restore done successfully...");
                }
                else if (sSummaryStart.Contains("CARD/ACCOUNT STORAGE NOT YET DEFINED"))
                {
                    objConsoleMessage.PrintCardRestoreMessage("Card/Account storage not yet defined");
                    objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "Card/Account storage not yet defined");
                }
                else
                {
                    objConsoleMessage.PrintCardRestoreMessage("FSC Card file is not empty!");
                    objDatabaseMessage.CardBackupRestoreMessageStatus(iRequestId, "FSC Card file is not empty!");
                }
            }
            catch
            {
                throw;
            }
        }

        private bool SendCommandToFscForCardRestore(string sCommand, string sUserName, string sSiteId, string type)
        {
            bool isComplete = false;
            try
            {

                SendCommand(sCommand);
                objConsoleMessage.PrintCardRestoreMessage(sCommand);
                objResultData = WaitFor(">", "\r\n");
                objConsoleMessage.PrintCardRestoreMessage(objResultData.ToString());

                if (objClsCommon.IsRecordString(objResultData.ToString()) && objClsCommon.IsCheckSumCorrect(objResultData.ToString().Replace("\r\n", string.Empty)))
                {
                    isComplete = true;
                }
                else
                {
                    isComplete = false;
                }
            }
            catch
            {
                throw;
            }
            return isComplete;
        }

        /// <summary>
        /// To send bye command
        /// </summary>
        public StringBuilder SendByeCommand()
        {
            try
            {
                FSCMenuEnable();
                SendCommand("BYE");
                objResultData = WaitForBYECommand("BYE!\r\n");
            }
            catch
            {
                throw;
            }
            return objResultData;
        }

        /// <summary>
        /// To process Multiple Request 
        /// </summary>
        /// <param name="o">Site Details 
        /// </param>
        public void SchedulerMultipleRequest(object o)
        {
            try
            {
                DataRow drProperty = (DataRow)o;
                objClsCommon.InitializeSchedulerConnectionProperty(drProperty);
                do
                {
                    try
                    {
                        objClsCommon.FlushPropertyValues();
                        TCPIPConnection();
                        break;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        objClsCommon.FormatErrrMessage(ex.Message);
                        objClsCommon.Retries -= 1;

                        System.Threading.Thread.Sleep(30000);
                    }
                } while ((objClsCommon.Retries > 0));
                // A failed poll with ImportPollData set still inserts the records that were read
                // before the failure.
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling")) //Added to perform Import polling regardless of status
                {
                    objClsCommon.InsertPollTransData(); //Added to insert data on error
                }

                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);

            }
            catch (Exception err)
            {
                objClsCommon.HandleScheduleException(err.Message);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                // Aborting the current thread ends it here, so this method must run on its own
                // worker thread. Run on a shared thread, it would end that thread too.
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Same retry flow as SchedulerMultipleRequest for a price change. It also sets the zone
        /// name from the row, calls UpdateSchedulerPollLog, and rewords the "Error in the
        /// application." text before logging.
        /// </summary>
        public void SchedulerMultipleRequestForReprice(object o)
        {
            try
            {
                DataRow drProperty = (DataRow)o;
                objClsCommon.InitializeSchedulerConnectionProperty(drProperty);
                // Reprice threads of several events run at once: each keeps its own row's zone.
                objClsCommon.ZoneName = drProperty["ZoneName"].ToString();
                do
                {
                    try
                    {
                        objClsCommon.FlushPropertyValues();
                        TCPIPConnection();
                        break;
                    }
                    catch (Exception ex)
                    {
                        Console.WriteLine(ex.Message);
                        objClsCommon.FormatErrrMessage(ex.Message.Replace("Error in the application.", "Product price not updated successfully."));
                        objClsCommon.Retries -= 1;

                        System.Threading.Thread.Sleep(30000);
                    }
                } while ((objClsCommon.Retries > 0));
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling")) //Added to perform Import polling regardless of status
                {
                    objClsCommon.InsertPollTransData(); //Added to insert data on error
                }
                objClsCommon.UpdateSchedulerPollLog();

                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);

            }
            catch (Exception err)
            {
                objClsCommon.HandleScheduleException(err.Message);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                System.Threading.Thread.CurrentThread.Abort();
            }
        }
        /// <summary>
        /// Runs one scheduled job over TCP. It logs on with Connect, does the work named by
        /// objClsCommon.Process, records the outcome in the static lists, sends BYE (except for
        /// BackupSystem) and closes. processComplete is false, so the job runs once. The worker
        /// thread's name must be "site~pollId": "S100~775" gives site "S100" and poll id "775", and
        /// a name without "~" makes Substring throw.
        /// </summary>
        public void TCPIPConnection()
        {
            try
            {
                bool processComplete = false;
                CommonClass objClass = new CommonClass();
                Connect();
                do
                {
                    switch (objClsCommon.Process)
                    {
                        case "Polling":
                            {
                                // T2000 pause after log-on, before the transaction listing starts.
                                System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T2000"].ToString()));
                                DoTransTCPIP();
                                t_MultPollThread = new Thread(new ThreadStart(objClsCommon.InsertPollTransData));
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string Site = currentThreadName.Substring(0, dollarposition);
                                string SitePollID = currentThreadName.Substring(dollarposition + 1);
                                cPollingReqStatus objPollingReqStatus = new cPollingReqStatus(Site, "1", "Polling", SitePollID, "", "", "");
                                lock (ObjlstPollingReqStatus)
                                {
                                    ObjlstPollingReqStatus.Add(objPollingReqStatus);
                                }

                                // Insertion runs on its own thread but is joined at once, so the
                                // poll entry stays in ObjlstPollingReqStatus exactly while data is
                                // being inserted.
                                t_MultPollThread = new Thread(new ThreadStart(objClsCommon.InsertPollTransData));
                                t_MultPollThread.Start();
                                t_MultPollThread.Join();
                                // ObjlstPollingReqStatus is static, so it is accessed under a lock
                                // and only this thread's entry is removed.
                                lock (ObjlstPollingReqStatus)
                                {
                                    ObjlstPollingReqStatus.Remove(objPollingReqStatus);
                                }

                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string Site1 = currentThreadName1.Substring(0, dollarposition1);

                                    // The existence test matches site, poll id and process, but
                                    // the update below changes every "Polling" entry for that
                                    // site. Select followed by ToList is used only to run the
                                    // assignment on each match.
                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site1 && item.Poll == SitePollID && item.Process == "Polling")) == true)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site1 && sid.Process == "Polling").Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                                    }
                                    else
                                    {
                                        string currentThreadName2 = Thread.CurrentThread.Name.ToString();
                                        int dollarposition2 = currentThreadName.IndexOf('~');
                                        string Site2 = currentThreadName.Substring(0, dollarposition2);
                                        string SitePollID2 = currentThreadName.Substring(dollarposition2 + 1);

                                        // First result for this site and poll: a new entry marked
                                        // "1" for the poll, with the card-update and gauge fields
                                        // still empty.
                                        ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site2, "1", "Polling", SitePollID2, "", "", ""));

                                    }
                                }
                                isSuccess = true;
                                if (objClsCommon.ClearTransAfterPoll)
                                {
                                    DoClearTrans();
                                }
                                // The card update after a poll runs only when it is enabled and
                                // not disabled for the site. A failure records "0" for it, sets
                                // IsProcessSuccessful from isSuccess, and rethrows into the outer
                                // catch.
                                if (objClsCommon.UpdateCardAfterPoll && !objClsCommon.DisableCardUpdate)
                                {
                                    try
                                    {
                                        DoCardUpdate();
                                        {
                                            string currentThreadName3 = Thread.CurrentThread.Name.ToString();
                                            int dollarposition3 = currentThreadName3.IndexOf('~');
                                            string Site3 = currentThreadName3.Substring(0, dollarposition3);

                                            if (ObjlstScheMultiReq.Exists(item => (item.Site == Site3 && item.Poll == SitePollID && item.Process == "Polling")) == true)
                                            {
                                                ObjlstScheMultiReq.Where(sid => sid.Site == Site3 && sid.Process == "Polling").Select(sid => { sid.PollCardUdate = "1"; return sid; }).ToList();
                                            }
                                            else
                                            {
                                                string currentThreadName4 = Thread.CurrentThread.Name.ToString();
                                                int dollarposition4 = currentThreadName.IndexOf('~');
                                                string Site4 = currentThreadName.Substring(0, dollarposition4);
                                                string SitePollID4 = currentThreadName.Substring(dollarposition + 1);

                                                ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site4, "1", "Polling", SitePollID4, "1", "", ""));

                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        {
                                            string currentThreadName5 = Thread.CurrentThread.Name.ToString();
                                            int dollarposition5 = currentThreadName5.IndexOf('~');
                                            string Site5 = currentThreadName5.Substring(0, dollarposition5);

                                            if (ObjlstScheMultiReq.Exists(item => (item.Site == Site5 && item.Poll == SitePollID && item.Process == "Polling")) == true)
                                            {
                                                ObjlstScheMultiReq.Where(sid => sid.Site == Site5 && sid.Process == "Polling").Select(sid => { sid.PollCardUdate = "0"; return sid; }).ToList();
                                            }
                                            else
                                            {
                                                string currentThreadName6 = Thread.CurrentThread.Name.ToString();
                                                int dollarposition6 = currentThreadName6.IndexOf('~');
                                                string Site6 = currentThreadName6.Substring(0, dollarposition6);
                                                string SitePollID6 = currentThreadName6.Substring(dollarposition6 + 1);

                                                ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site6, "1", "Polling", SitePollID6, "0", "", ""));

                                            }
                                        }

                                        objClsCommon.IsProcessSuccessful = isSuccess;
                                        throw;
                                    }
                                }
                                // The gauge poll needs both the flag and a GaugeType above 0. A
                                // failure marks PollGauge "0", stores "False;" plus the poll id in
                                // isGaugeSucessAfterFSC, and rethrows.
                                if (objClsCommon.PollTankGauge && objClsCommon.GaugeType > 0)
                                {
                                    try
                                    {
                                        sIsPollGauge = "0";
                                        PollGauge();
                                        System.Threading.Thread.Sleep(2000);
                                        {
                                            string currentThreadName3 = Thread.CurrentThread.Name.ToString();
                                            int dollarposition3 = currentThreadName3.IndexOf('~');
                                            string Site3 = currentThreadName3.Substring(0, dollarposition3);

                                            if (ObjlstScheMultiReq.Exists(item => (item.Site == Site3 && item.Poll == SitePollID && item.Process == "Polling")) == true)
                                            {
                                                ObjlstScheMultiReq.Where(sid => sid.Site == Site3 && sid.Process == "Polling").Select(sid => { sid.PollGauge = "1"; return sid; }).ToList();
                                            }
                                            else
                                            {
                                                string currentThreadName4 = Thread.CurrentThread.Name.ToString();
                                                int dollarposition4 = currentThreadName.IndexOf('~');
                                                string Site4 = currentThreadName.Substring(0, dollarposition4);
                                                string SitePollID4 = currentThreadName.Substring(dollarposition + 1);

                                                ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site4, "1", "Polling", SitePollID4, "1", "1", ""));

                                            }
                                        }
                                        sIsPollGauge = "1";
                                    }
                                    catch (Exception ex)
                                    {
                                        {
                                            string currentThreadName3 = Thread.CurrentThread.Name.ToString();
                                            int dollarposition3 = currentThreadName3.IndexOf('~');
                                            string Site3 = currentThreadName3.Substring(0, dollarposition3);

                                            ObjlstScheMultiReq.Where(sid => sid.Site == Site3 && sid.Process == "Polling").Select(sid => { sid.PollGauge = "0"; return sid; }).ToList();
                                        }
                                        isGaugeSucessAfterFSC = "False;" + SitePollID;
                                        throw;
                                    }
                                }
                                objClsCommon.IsProcessSuccessful = isSuccess;
                            }
                            break;
                        // Card update job: DoCardUpdate, then the site's entry marked "1" and a
                        // 2-second pause.
                        case "UpdateCard":
                            {
                                DoCardUpdate();
                                isSuccess_UpdateCard = true;
                                {
                                    string currentThreadName = Thread.CurrentThread.Name.ToString();
                                    int dollarposition = currentThreadName.IndexOf('~');
                                    string Site = currentThreadName.Substring(0, dollarposition);
                                    string sSitePollID = currentThreadName.Substring(dollarposition + 1);

                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.Poll == sSitePollID && item.Process == "UpdateCard")) == true)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "UpdateCard").Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                                    }
                                    else
                                    {
                                        string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                        int dollarposition1 = currentThreadName1.IndexOf('~');
                                        string Site1 = currentThreadName1.Substring(0, dollarposition1);
                                        string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                        ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site1, "1", "UpdateCard", SitePollID1, "", "", ""));

                                    }
                                }

                                System.Threading.Thread.Sleep(2000);

                                objClsCommon.IsProcessSuccessful = isSuccess_UpdateCard;
                            }
                            break;
                        // Card backup job. It uses the parameterless DoCardBackup, which takes the
                        // user name from objClsCommon.
                        case "BackupCard":
                            {
                                DoCardBackup();
                                isSuccess_BackupCard = true;
                                {
                                    string currentThreadName = Thread.CurrentThread.Name.ToString();
                                    int dollarposition = currentThreadName.IndexOf('~');
                                    string Site = currentThreadName.Substring(0, dollarposition);
                                    string sSiteBackUpSysPollID = currentThreadName.Substring(dollarposition + 1);

                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.Poll == sSiteBackUpSysPollID && item.Process == "BackupCard")) == true)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "BackupCard").Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                                    }
                                    else
                                    {
                                        string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                        int dollarposition1 = currentThreadName1.IndexOf('~');
                                        string Site1 = currentThreadName1.Substring(0, dollarposition1);
                                        string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                        ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site1, "1", "BackupCard", SitePollID1, "", "", ""));

                                    }
                                }
                                System.Threading.Thread.Sleep(2000);
                                objClsCommon.IsProcessSuccessful = isSuccess_BackupCard;
                            }
                            break;
                        // System backup job. The BYE after the switch is skipped for this process.
                        case "BackupSystem":
                            {
                                DoSiteBackup();
                                isSuccess_BackupSystem = true;
                                {
                                    string currentThreadName = Thread.CurrentThread.Name.ToString();
                                    int dollarposition = currentThreadName.IndexOf('~');
                                    string Site = currentThreadName.Substring(0, dollarposition);
                                    string sSiteBackUpPollID = currentThreadName.Substring(dollarposition + 1);
                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.Poll == sSiteBackUpPollID && item.Process == "BackupSystem")) == true)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "BackupSystem").Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                                    }
                                    else
                                    {
                                        string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                        int dollarposition1 = currentThreadName1.IndexOf('~');
                                        string Site1 = currentThreadName1.Substring(0, dollarposition1);
                                        string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                        ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site1, "1", "BackupSystem", SitePollID1, "", "", ""));

                                    }
                                }
                                System.Threading.Thread.Sleep(2000);
                                objClsCommon.IsProcessSuccessful = isSuccess_BackupSystem;
                            }
                            break;
                        case "Reprice":
                            isSuccess = true;
                            // DoReprice returns false when the site refused any price.
                            // IsProcessSuccessful is then false, and ApplicationException follows
                            // after BYE.
                            if (DoReprice( objClsCommon.SiteID ))
                            {
                                {
                                    string currentThreadName = Thread.CurrentThread.Name.ToString();
                                    int dollarposition = currentThreadName.IndexOf('~');
                                    string Site = currentThreadName.Substring(0, dollarposition);
                                    string sSiteRepricePollID = currentThreadName.Substring(dollarposition + 1);

                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.Poll == sSiteRepricePollID && item.Process == "Reprice")) == true)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Reprice").Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                                    }
                                    else
                                    {
                                        string currentThreadName4 = Thread.CurrentThread.Name.ToString();
                                        int dollarposition4 = currentThreadName.IndexOf('~');
                                        string Site4 = currentThreadName.Substring(0, dollarposition4);
                                        string SitePollID4 = currentThreadName.Substring(dollarposition + 1);

                                        ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site4, "1", "Reprice", SitePollID4, "", "", ""));

                                    }
                                }
                                System.Threading.Thread.Sleep(2000);
                                objClsCommon.IsProcessSuccessful = isSuccess;
                            }
                            else
                                objClsCommon.IsProcessSuccessful = false;
                            break;
                    }
                } while (processComplete);

                if (objClsCommon.Process != "BackupSystem")
                {
                    objResultData = SendByeCommand();
                    objConsoleMessage.PrintConnectionMessage(objResultData.ToString());
                }
                DisConnect();

                // Throwing ApplicationException after a clean disconnect makes
                // SchedulerMultipleRequest count a failed attempt. The first catch passes it on
                // without touching ObjlstScheMultiReq.
                if (!objClsCommon.IsProcessSuccessful)
                {
                    throw new System.ApplicationException();
                }
            }
            catch (System.ApplicationException)
            {
                throw;
            }
            catch (Exception)
            {
                // Any other failure closes the socket, marks the job "0" for this site and poll
                // id, and is rethrown so the caller counts a failed attempt.
                DisConnect();
                switch (objClsCommon.Process)
                {
                   
                    case "Polling":
                        {
                            {
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string Site = currentThreadName.Substring(0, dollarposition);
                                string sSitePollID = currentThreadName.Substring(dollarposition + 1);

                                // For polling, a failure also marks the follow-up steps. When the
                                // entry shows the poll failed, card update and gauge are set to
                                // "0" if they were due. When the card update shows "0", the gauge
                                // is set to "0" as well.
                                if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.Poll == sSitePollID && item.Process == "Polling")) == true)
                                {
                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.ProcessSucessOrNot == "0" && item.Process == "Polling")) == true)
                                    {
                                        if (objClsCommon.UpdateCardAfterPoll && !objClsCommon.DisableCardUpdate)
                                        {
                                            ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Polling").Select(sid => { sid.PollCardUdate = "0"; return sid; }).ToList();
                                        }
                                        if (objClsCommon.PollTankGauge && objClsCommon.GaugeType > 0)
                                        {
                                            ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Polling").Select(sid => { sid.PollGauge = "0"; return sid; }).ToList();
                                        }
                                    }
                                    if (ObjlstScheMultiReq.Exists(item => (item.Site == Site && item.PollCardUdate == "0" && item.Process == "Polling")) == true)
                                    {
                                        if (objClsCommon.PollTankGauge && objClsCommon.GaugeType > 0)
                                        {
                                            ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Polling").Select(sid => { sid.PollGauge = "0"; return sid; }).ToList();
                                        }
                                    }
                                }
                                else
                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string Site1 = currentThreadName1.Substring(0, dollarposition1);
                                    string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                    ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site1, "0", "Polling", SitePollID1, "", "", ""));



                                    if (objClsCommon.UpdateCardAfterPoll && !objClsCommon.DisableCardUpdate)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Polling").Select(sid => { sid.PollCardUdate = "0"; return sid; }).ToList();
                                    }
                                    if (objClsCommon.PollTankGauge && objClsCommon.GaugeType > 0)
                                    {
                                        ObjlstScheMultiReq.Where(sid => sid.Site == Site && sid.Process == "Polling").Select(sid => { sid.PollGauge = "0"; return sid; }).ToList();
                                    }
                                }
                            }
                            break;
                        }
                    case "UpdateCard":
                        {
                            {
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string UpdateCardSite = currentThreadName.Substring(0, dollarposition);
                                string sSiteUpdatePollID = currentThreadName.Substring(dollarposition + 1);

                                if (ObjlstScheMultiReq.Exists(item => (item.Site == UpdateCardSite && item.Poll == sSiteUpdatePollID && item.Process == "UpdateCard")) == true)
                                {
                                    ObjlstScheMultiReq.Where(sid => sid.Site == UpdateCardSite && sid.Process == "UpdateCard").Select(sid => { sid.ProcessSucessOrNot = "0"; return sid; }).ToList();
                                }
                                else
                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string Site1 = currentThreadName1.Substring(0, dollarposition1);
                                    string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                    ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(Site1, "0", "UpdateCard", SitePollID1, "", "", ""));

                                }
                            }
                            break;
                        }
                    case "BackupCard":
                        {
                            {
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string BackupCardSite = currentThreadName.Substring(0, dollarposition);
                                string sSiteBackUpCardPollID = currentThreadName.Substring(dollarposition + 1);

                                if (ObjlstScheMultiReq.Exists(item => (item.Site == BackupCardSite && item.Poll == sSiteBackUpCardPollID && item.Process == "BackupCard")) == true)
                                {
                                    ObjlstScheMultiReq.Where(sid => sid.Site == BackupCardSite && sid.Process == "BackupCard").Select(sid => { sid.ProcessSucessOrNot = "0"; return sid; }).ToList();
                                }
                                else
                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string BackupCardSite1 = currentThreadName1.Substring(0, dollarposition1);
                                    string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                    ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(BackupCardSite1, "0", "BackupCard", SitePollID1, "", "", ""));

                                }
                            }
                            break;
                        }
                    case "BackupSystem":
                        {
                            {
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string BackupSystemSite = currentThreadName.Substring(0, dollarposition);
                                string sSiteBackUpSystemPollID = currentThreadName.Substring(dollarposition + 1);

                                if (ObjlstScheMultiReq.Exists(item => (item.Site == BackupSystemSite && item.Poll == sSiteBackUpSystemPollID && item.Process == "BackupSystem")) == true)
                                {
                                    ObjlstScheMultiReq.Where(sid => sid.Site == BackupSystemSite && sid.Process == "BackupSystem").Select(sid => { sid.ProcessSucessOrNot = "0"; return sid; }).ToList();
                                }
                                else
                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string BackupSystemSite1 = currentThreadName1.Substring(0, dollarposition1);
                                    string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                    ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(BackupSystemSite1, "0", "BackupSystem", SitePollID1, "", "", ""));

                                }
                            }
                            break;
                        }
                    case "Reprice":
                        {
                            {
                                string currentThreadName = Thread.CurrentThread.Name.ToString();
                                int dollarposition = currentThreadName.IndexOf('~');
                                string RepriceSite = currentThreadName.Substring(0, dollarposition);
                                string sSiteRepriceSysPollID = currentThreadName.Substring(dollarposition + 1);

                                if (ObjlstScheMultiReq.Exists(item => (item.Site == RepriceSite && item.Poll == sSiteRepriceSysPollID && item.Process == "Reprice")) == true)
                                {
                                    ObjlstScheMultiReq.Where(sid => sid.Site == RepriceSite && sid.Process == "Reprice").Select(sid => { sid.ProcessSucessOrNot = "0"; return sid; }).ToList();
                                }
                                else
                                {
                                    string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                                    int dollarposition1 = currentThreadName1.IndexOf('~');
                                    string RepriceSite1 = currentThreadName1.Substring(0, dollarposition1);
                                    string SitePollID1 = currentThreadName1.Substring(dollarposition1 + 1);

                                    ObjlstScheMultiReq.Add(new cSchedulerMultipleReqStatus(RepriceSite1, "0", "Reprice", SitePollID1, "", "", ""));

                                }
                            }
                            break;
                        }
                }

                throw;
            }
        }

        /// <summary>
        /// Returns the first cell of the first row from stp_GetRepriceValuesBySite, or the empty
        /// string when there is no row or the cell is empty.
        /// </summary>
        private string GetReprVal(string sSIteId)
        {
            try
            {
                string sReprval = string.Empty;

                DataSet dsReprVal = new DataSet();

                SqlParameter sqlParm = new SqlParameter("@vSiteId", SqlDbType.NVarChar, 100);
                sqlParm.Value = sSIteId;

                dsReprVal = SqlHelper.ExecuteDataset(_ConnString, "stp_GetRepriceValuesBySite", sqlParm);
                if (dsReprVal.Tables.Count > 0 && dsReprVal.Tables[0].Rows.Count > 0 && dsReprVal.Tables[0].Rows[0][0] != null && dsReprVal.Tables[0].Rows[0][0].ToString() != string.Empty)
                {
                    sReprval = dsReprVal.Tables[0].Rows[0][0].ToString();
                }

                return sReprval;

            }
            catch (Exception)
            {

                throw;
            }
        }


        /// <summary>
        /// Sends new prices for one site. The value list is split on commas, and the tank number
        /// starts at 1 and rises by one per part. Only parts ending in "T" carry a price, but every
        /// part advances the number. Example: "1.999T,,2.099T" sends tank 1 price 1.999 and tank 3
        /// price 2.099. Returns false if any reply starts with STX and "N"; the remaining tanks are
        /// still sent.
        /// </summary>
        public bool DoReprice( string sSIteId)
        {
            bool isSucess = true;
            try
            {
                string sZoneName = GetZoneName(sSIteId);
                string sReprval = GetReprVal(sSIteId);
                string[] sRespPart = sReprval.Split(','); // split t value to set value in fsc

                string sSentValue = sReprval;
                int iFscTankNo = 1;
                RePrice objPriceStatus = new RePrice();
                string sStartChar = Convert.ToChar(2).ToString();
                string sSeparator = Convert.ToChar(28).ToString();
                string sEndChar = Convert.ToChar(3).ToString();
                foreach (string sResp in sRespPart)
                {
                    // "t".ToUpper() is "T", so only an upper-case T marks a price.
                    if (sResp.EndsWith("t".ToUpper()))
                    {
                        string sPriceValue = sResp.Substring(0, sResp.Length - 1);
                        // Packet layout: STX, "PPRD....", FS, tank number, three FS, price, nine
                        // FS, ETX (characters 2, 28 and 3).
                        string sRepPacket = sStartChar + "PPRD...." + sSeparator + iFscTankNo.ToString() + sSeparator + sSeparator + sSeparator + sPriceValue + sSeparator + sSeparator + sSeparator + sSeparator + sSeparator + sSeparator + sSeparator + sSeparator + sSeparator + sEndChar;
                        // The checksum covers everything after the leading STX and is appended
                        // after ETX.
                        string sCheckSum = objClsCommon.CalculateCheckSum(sRepPacket.Remove(0, 1));
                        sRepPacket = sRepPacket + sCheckSum;

                        SendCommand(sRepPacket);
                        objResultData = WaitForReprice(">");
                        Console.WriteLine(objResultData);

                        if (objResultData.ToString().StartsWith("\u0002N"))
                        {
                            isSucess = false;
                        }
                        System.Threading.Thread.Sleep(200);

                    }
                    iFscTankNo++;
                    System.Threading.Thread.Sleep(200);
                }
                // After the last price, CommonClass.sCmdDwnPct is sent and its reply read up to
                // ">".
                SendCommand(CommonClass.sCmdDwnPct);
                objResultData = WaitForReprice(">");
                 Console.WriteLine(objResultData);

                // Used only for its length. Longer than one character means the site had a value
                // list at all.
                string sSentformat = sSentValue.Replace('t', 'F').Replace('T', 'F');

                string sUpdateZname = GetZoneName(sSIteId);

                if (isSucess && sSentformat.Length > 1)
                {
                    // C_UpdatedSites is emptied first, so after a success it holds only this
                    // site's "zone/site," entry.
                    C_UpdatedSites = string.Empty;

                    if (!C_UpdatedSites.Contains(sUpdateZname + "/" + sSIteId + ","))
                    {
                        C_UpdatedSites = C_UpdatedSites + sUpdateZname + "/" + sSIteId + ",";
                    }
                }

                C_Zname = string.Empty;

                string sSentAlone;

                // When objClsCommon.IsPollSuccess is false, C_Zname gets "zone/False,", and
                // sUpdateZname is changed to the same text.
                if (!objClsCommon.IsPollSuccess && sSentformat.Length > 1)
                {
                    sSentAlone = sUpdateZname = sUpdateZname + "/" + "False" + ",";
                    C_Zname = C_Zname + sSentAlone;
                }

              
            }
            catch (Exception)
            {
                throw;
            }
            return isSucess;
        }
        /// <summary>
        /// Returns column 1 of the first row from stp_GetZoneName, or the empty string when no row
        /// comes back.
        /// </summary>
        private string GetZoneName(string sSIteId)
        {
            try
            {
                string sZoneName;
                sZoneName = "";
                DataSet dZone = new DataSet();
                SqlParameter sqlParm = new SqlParameter("@vSiteId ", SqlDbType.NVarChar, 100);
                sqlParm.Value = sSIteId;
                dZone = SqlHelper.ExecuteDataset(_ConnString, "stp_GetZoneName", sqlParm);
                if ((dZone.Tables.Count > 0) && dZone.Tables[0].Rows.Count > 0)
                {
                    sZoneName = dZone.Tables[0].Rows[0][1].ToString();
                }
                return sZoneName;
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Shuts down and closes the socket only while it is connected, so a second call, or a call
        /// after a failed connect, does nothing. Before any Connect the field is null, and this
        /// throws.
        /// </summary>
        public void DisConnect()
        {
            try
            {
                if (m_clientSocket.Connected)
                {
                    m_clientSocket.Shutdown(SocketShutdown.Both);
                    m_clientSocket.Close();
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Scheduler system backup; the user name comes from objClsCommon.
        /// </summary>
        private void DoSiteBackup()
        {
            try
            {
                SendSiteBackupCommand(objClsCommon.UserName);
            }
            catch
            {
                throw;
            }
        }

        private void DoCardBackup()
        {
            try
            {
                SendCardBackupCommand(objClsCommon.UserName);
                objConsoleMessage.PrintCardBackupMessage(objClsCommon.UserName + " Card Backup done successfully...");

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To break the running process on the site
        /// </summary>
        private void BreakCommand()
        {
            try
            {
                string sResult = string.Empty;
                Response = string.Empty;
                Send(Convert.ToChar(3).ToString());

                do
                {
                    Receive();
                    sResult = Response;
                }
                while (sResult.Contains(">") == false);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Polls the tank gauge through the site's pass-through port after a site poll. The out
        /// flag of GetSiteGaugeInfoToPollGauge decides whether to go ahead; if it is set, table 1
        /// of the result becomes the command list and the pass-through is enabled, polled and
        /// disabled. On failure the pass-through is disabled if it was on, so the session can still
        /// end with BYE.
        /// </summary>
        private void PollGauge()
        {
            try
            {
                bool Rearconnected = false;
                ATGPoll objATGDetails = new ATGPoll();
                objATGDetails.CLSCommon = objClsCommon;
                DataSet dsATGInfo = objATGDetails.GetSiteGaugeInfoToPollGauge(out Rearconnected);
                if (Rearconnected)
                {
                    ATGCommands = dsATGInfo.Tables[1];

                    EnablePassThroughPort();
                    DoATGPoll();
                    DisablePassThroughPort();
                }
            }
            catch
            {
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    DisablePassThroughPort();
                }
                throw;
            }
        }

        /// <summary>
        /// Direct TCP connection to a gauge: properties come from the row, ConnectATGWithTCP
        /// connects without a site log-on, the gauge is polled and the socket closed. ATGCommands
        /// must already be filled by the caller. Failures close the socket and are rethrown.
        /// </summary>
        public void StartSocketConnectionPollGaugeDoneSiteController(DataRow drRequestParam)
        {
            try
            {
                objClsCommon.InitializeATGConnectionProperty(drRequestParam);
                ConnectATGWithTCP();
                DoATGPoll();
                DisConnect();

            }
            catch (Exception)
            {
                DisConnect();
                throw;
            }
        }

        /// <summary>
        /// Thread entry for a gauge poll through the site's pass-through port. It retries with no
        /// pause between attempts, logs the result with UpdateATGSchedulerPollLog, and aborts its
        /// own thread at the end.
        /// </summary>
        public void StartSocketConnectionForPassThroughPort(object o)
        {
            try
            {
                DataRow drRequestParam = (DataRow)o;
                objClsCommon.InitializeSchedulerConnectionProperty(drRequestParam);
                do
                {
                    try
                    {
                        SocketConnectionForPassThroughPort();
                        break;
                    }
                    catch (Exception ex)
                    {
                        objClsCommon.FormatErrrMessage(ex.Message);
                        objClsCommon.Retries -= 1;
                    }
                } while ((objClsCommon.Retries > 0));
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling"))
                {
                    objClsCommon.InsertPollTransData(); //Added to insert data on error
                }
                objClsCommon.UpdateATGSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(true);

            }
            catch (Exception err)
            {
                objClsCommon.HandleScheduleException(err.Message);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// Static result list for direct gauge polls, matched by site alone.
        /// </summary>
        public static List<cATGSchedulerMultipleReqStatus> ObjlstATGScheMultiReq = new List<cATGSchedulerMultipleReqStatus>();
        /// <summary>
        /// Thread entry for a direct gauge poll, on a thread named "site~gauge%pollId". It retries
        /// immediately, logs the result, passes false to PrintScheduleReportsIfLinkedToAnother
        /// where the site entries pass true, and aborts its own thread.
        /// </summary>
        public void StartSocketConnection(object o)
        {
            try
            {
                DataRow drRequestParam = (DataRow)o;
                objClsCommon.InitializeATGSchedulerConnectionProperty(drRequestParam);
                do
                {
                    try
                    {
                        SocketConnection();
                        break;
                    }
                    catch (Exception ex)
                    {
                        objClsCommon.FormatErrrMessage(ex.Message);
                        Console.WriteLine(ex.Message);
                        objClsCommon.Retries -= 1;
                    }
                } while ((objClsCommon.Retries > 0));
                if (!objClsCommon.IsProcessSuccessful && objClsCommon.ImportPollData && objClsCommon.Process.Equals("Polling")) //Added to perform Import polling regardless of status
                {
                    objClsCommon.InsertPollTransData(); //Added to insert data on error
                }
                objClsCommon.UpdateATGSchedulerPollLog();
                objClsCommon.PrintScheduleReportsIfLinkedToAnother(false);
            }
            catch (Exception err)
            {
                objClsCommon.HandleScheduleException(err.Message);
            }
            finally
            {
                objClsCommon.FormatStatusMessage("=== STOP COMMDETAIL LOG ===");
                System.Threading.Thread.CurrentThread.Abort();
            }
        }

        /// <summary>
        /// One gauge poll through the site: log on, enable pass-through, poll, disable, BYE, close.
        /// On failure the pass-through is disabled if it was on, and BYE and close are still tried
        /// before rethrowing. An error during that clean-up replaces the original exception.
        /// </summary>
        private void SocketConnectionForPassThroughPort()
        {
            bool processComplete = false;
            try
            {
                do
                {
                    Connect();
                    EnablePassThroughPort();
                    DoATGPoll();
                    objClsCommon.IsProcessSuccessful = true;
                }
                while (processComplete);
                DisablePassThroughPort();
                SendByeCommand();
                DisConnect();
            }
            catch
            {
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    DisablePassThroughPort();
                }
                SendByeCommand();
                DisConnect();
                throw;
            }
        }

        /// <summary>
        /// One direct gauge poll, recorded in ObjlstATGScheMultiReq. Example thread name
        /// "S100~3%881": site "S100", gauge "3", poll id "881". A name without "~" or "%" makes
        /// Substring throw.
        /// </summary>
        private void SocketConnection()
        {
            
            bool processComplete = false;
            try
            {
                do
                {
                    ConnectATGWithTCP();
                    DoATGPoll();
                    objClsCommon.IsProcessSuccessful = true;
                    {
                        string currentThreadName = Thread.CurrentThread.Name.ToString();
                        int dollarposition = currentThreadName.IndexOf('~');
                        int percentageposition = currentThreadName.IndexOf('%');

                        string Site = currentThreadName.Substring(0, dollarposition);
                        string gaugetype = currentThreadName.Substring(dollarposition + 1, percentageposition - dollarposition - 1);
                        string SitePollId = currentThreadName.Substring(percentageposition + 1);

                        if (ObjlstATGScheMultiReq.Exists(item => item.Site == Site) == true)
                        {
                            ObjlstATGScheMultiReq.Where(sid => sid.Site == Site).Select(sid => { sid.ProcessSucessOrNot = "1"; return sid; }).ToList();
                        }
                        else
                        {
                            string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                            int dollarposition1 = currentThreadName1.IndexOf('~');
                            int percentageposition1 = currentThreadName1.IndexOf('%');

                            string Site1 = currentThreadName1.Substring(0, dollarposition1);
                            string gaugetype1 = currentThreadName1.Substring(dollarposition1 + 1, percentageposition1 - dollarposition1 - 1);
                            string SitePollId1 = currentThreadName1.Substring(percentageposition1 + 1);

                            ObjlstATGScheMultiReq.Add(new cATGSchedulerMultipleReqStatus(Site1, "1", SitePollId1, gaugetype1));

                        }
                    }

                }
                while (processComplete);
                DisConnect();
            }
            catch
            {
                DisConnect();
                {

                    string currentThreadName = Thread.CurrentThread.Name.ToString();
                    int dollarposition = currentThreadName.IndexOf('~');
                    int percentageposition = currentThreadName.IndexOf('%');

                    string Site = currentThreadName.Substring(0, dollarposition);
                    string gaugetype = currentThreadName.Substring(dollarposition + 1, percentageposition - dollarposition - 1);
                    string SitePollId = currentThreadName.Substring(percentageposition + 1);

                    if (ObjlstATGScheMultiReq.Exists(item => item.Site == Site) == true)
                    {
                        ObjlstATGScheMultiReq.Where(sid => sid.Site == Site).Select(sid => { sid.ProcessSucessOrNot = "0"; return sid; }).ToList();
                    }
                    else
                    {
                        string currentThreadName1 = Thread.CurrentThread.Name.ToString();
                        int dollarposition1 = currentThreadName1.IndexOf('~');
                        int percentageposition1 = currentThreadName1.IndexOf('%');

                        string Site1 = currentThreadName1.Substring(0, dollarposition1);
                        string gaugetype1 = currentThreadName1.Substring(dollarposition1 + 1, percentageposition1 - dollarposition1 - 1);
                        string SitePollId1 = currentThreadName1.Substring(percentageposition1 + 1);

                        ObjlstATGScheMultiReq.Add(new cATGSchedulerMultipleReqStatus(Site1, "0", SitePollId1, gaugetype1));

                    }
                }
                throw;
            }
        }
        /// <summary>
        /// Opens the socket to objClsCommon.IPAddress and IPPortNumber with five-minute timeouts.
        /// Nothing is sent; each gauge reader starts with its own commands.
        /// </summary>
        private void ConnectATGWithTCP()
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

                int PortNo = Convert.ToInt16(objClsCommon.IPPortNumber);

                IPEndPoint ipEnd = new IPEndPoint(ipAddress, PortNo);

                objClsCommon.FormatStatusMessage("=== START COMMDETAIL LOG ===");
                objClsCommon.FormatStatusMessage("Network settings: " + objClsCommon.IPAddress + "/" + objClsCommon.IPPortNumber);

                if (m_clientSocket.IsBound == false)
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
                if (m_clientSocket.Connected)
                {
                    objConsoleMessage.PrintATGPollMessage("Connected  " + objClsCommon.SiteID);
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Picks the reader by GaugeType: 1 uses GetDataFromTLS250; 2, 3, 4, 7, 8 and 9 use
        /// GetDataFromTLS350; 5 and 6 use GetDataFromPV. Any other type, or an empty command list,
        /// sends nothing. loop is false, so this runs once.
        /// </summary>
        private void DoATGPoll()
        {
            try
            {
                bool loop = false;

                do
                {
                    if (ATGCommands.Rows.Count > 0)
                    {
                        switch (objClsCommon.GaugeType)
                        {
                            case 1:
                                GetDataFromTLS250();
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                            case 8:
                            case 9:
                                GetDataFromTLS350();
                                break;
                            case 5:
                            case 6:
                                GetDataFromPV();
                                break;
                        }
                    }
                }
                while (loop);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Runs each command row against the gauge and hands the reply to the parser named by
        /// CmdName. Rows with other names are sent and checked but not parsed. Types 2 and 3 first
        /// get the "EB0N" command.
        /// </summary>
        private void GetDataFromTLS350()
        {
            try
            {
                string sResult = string.Empty;
                string sStandardGauge = string.Empty;
                sStandardGauge = "ThirdParty";

                if (objClsCommon.GaugeType == 2 || objClsCommon.GaugeType == 3)
                {
                    SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "EB0N");
                    sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                }

                foreach (DataRow dr in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sResult = string.Empty;
                    //Added to check Software licence
                    bool isSoftwareValid = CheckForLicense();
                    // When CheckForLicense fails, "i90200" is sent for each row. A reply whose
                    // characters 1 to 7 are "???FF42" switches sStandardGauge to "Standard" for
                    // the rest of the rows, which are then only reported as invalid. A reply
                    // shorter than eight characters throws in Substring.
                    if (!isSoftwareValid)
                    {
                        SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "i90200");
                        sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        sResult = sResult.TrimStart();
                        if (sResult.Substring(1, 7) == "???FF42")
                        {
                            sStandardGauge = "Standard";
                        }

                    }
                    sResult = string.Empty;
                    if (sStandardGauge == "ThirdParty" || isSoftwareValid)
                    {
                        // Command layout: start string, gauge password, the row's code, then "00".
                        SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + dr["CmdCode"].ToString() + "00");
                        sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        // CheckData throws for replies it rejects, so one bad reply ends the whole
                        // gauge poll.
                        if (CheckData(ref sResult, "???"))
                        {
                            switch (dr["CmdName"].ToString().ToUpper())
                            {
                                case "INVENTORY":
                                    objATGInventory.ParseInventory(sResult, objClsCommon.SiteID);
                                    break;
                                case "DELIVERY":
                                    objATGDelivery.ParseDelivery(sResult, objClsCommon.SiteID);
                                    break;
                                case "ALARMS":
                                    objATGAlarms.ParseCurrentAlarms(sResult, objClsCommon.SiteID);
                                    break;
                                case "ALARMSHISTORY":
                                    objATGAlarms.ParseTLMAlarmHistory(sResult, objClsCommon.SiteID);
                                    break;
                                case "RECONCILED":
                                    objATGDelivery.ParseReconcileDelivery(sResult, objClsCommon.SiteID);
                                    break;
                            }
                        }
                    }
                    else if (sStandardGauge == "Standard")
                    {
                        objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                        objConsoleMessage.PrintATGPollMessage("Invalid Gauge");
                        objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                    }
                    Response = string.Empty;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Compares the first cell returned by stp_GetSiteType with a fixed stored string. An exact
        /// match returns true, any other value false, and no rows also true.
        /// </summary>
        private bool CheckForLicense()
        {
            try
            {
                DataSet resultSet = new DataSet();
                resultSet = SqlHelper.ExecuteDataset(_ConnString, CommandType.StoredProcedure, "stp_GetSiteType");

                if (resultSet.Tables[0].Rows.Count > 0)
                {
                    if (resultSet.Tables[0].Rows[0][0].ToString() == "eAiojRfnpqOqNmwtGYMXM95FUr3NjMdsrhkNTbpsHCHuq8yfP2kAvKavrVMGIuLzDOYctmmaj8nEELxtlndARP4HV/8jN2yneXpX8bWUmPU=")
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Same row loop, with CmdCode sent without the "00" suffix. The "EB0N" command is sent
        /// first for every gauge of this type.
        /// </summary>
        private void GetDataFromTLS250()
        {
            try
            {
                string sResult = string.Empty;
                string sReceiveTime = string.Empty;
                DateTime dtTemp = new DateTime();

                SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "EB0N");
                sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                foreach (DataRow dr in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sResult = string.Empty;

                    if (dr["CmdName"].ToString().ToUpper().Equals("INVENTORY"))
                    {
                        SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "E00");
                        sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        // An INVENTORY row first sends "E00" and builds a time from its reply: 4
                        // characters are dropped at the front and 7 at the end. The ten characters
                        // d0..d9 that remain are arranged as "d2d3/d4d5/d0d1 d6d7:d8d9", so
                        // "2403151230" gives "03/15/24 12:30". A reply shorter than 21 characters
                        // throws in Substring.
                        sReceiveTime = sResult.Substring(4, sResult.Length - 11);
                        sReceiveTime = sReceiveTime.Substring(2, 2) + "/" + sReceiveTime.Substring(4, 2) + "/" + sReceiveTime.Substring(0, 2) + " " + sReceiveTime.Substring(6, 2) + ":" + sReceiveTime.Substring(8, 2);

                        System.Globalization.CultureInfo culInfo = (System.Globalization.CultureInfo)System.Threading.Thread.CurrentThread.CurrentCulture.Clone();
                        culInfo.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                        culInfo.DateTimeFormat.DateSeparator = "/";
                        // Assigning the changed culture alters the current thread's culture for
                        // all later code on this thread, and Convert.ToDateTime parses with it.
                        System.Threading.Thread.CurrentThread.CurrentCulture = culInfo;
                        System.Globalization.CultureInfo en = new System.Globalization.CultureInfo("en-US");

                        dtTemp = Convert.ToDateTime(sReceiveTime);
                    }

                    SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + dr["CmdCode"].ToString());
                    sResult = WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                    if (CheckData(ref sResult, "???"))
                    {
                        switch (dr["CmdName"].ToString().ToUpper())
                        {
                            case "INVENTORY":
                                objATGInventory.ParseInventoryFor1500(sResult, objClsCommon.SiteID, dtTemp.ToString());
                                break;
                            case "DELIVERY":
                                // Delivery rows with code "150" use the second delivery parser;
                                // all others use the first.
                                if (dr["CmdCode"].ToString().Equals("150"))
                                {
                                    objATGDelivery.ParseDelivery2For1500(sResult, objClsCommon.SiteID);
                                }
                                else
                                {
                                    objATGDelivery.ParseDelivery1For1500(sResult, objClsCommon.SiteID);
                                }
                                break;
                            case "ALARMS":
                                objATGAlarms.ParseCurrentAlarmFor1500(sResult, objClsCommon.SiteID);
                                break;
                            case "ALARMSHISTORY":
                                objATGAlarms.ParseAlarmHistoryFor1500(sResult, objClsCommon.SiteID);
                                break;
                        }
                    }
                    Response = string.Empty;
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Reaches a command prompt, then sends each row's CmdCode with "\r\n", plus the newline
        /// SendCommand adds, and reads until the text ends with "&gt;" but not "&lt;NaN&gt;".
        /// Replies are parsed without CheckData.
        /// </summary>
        private void GetDataFromPV()
        {
            try
            {
                GetCommandPromptForPVProtocol();
                string result;
                foreach (DataRow dr in ATGCommands.Rows)
                {
                    result = string.Empty;
                    Response = string.Empty;
                    SendCommand(dr["CmdCode"].ToString() + "\r\n");
                    result = WaitForShouldNotEndWithNaN(">").ToString();
                    switch (dr["cmdName"].ToString().ToUpper())
                    {
                        case "INVENTORY":
                            objATGPoll.GetInventory(result, objClsCommon.SiteID);
                            break;
                        case "DELIVERY":
                            objATGPoll.GetDelivery(result, objClsCommon.SiteID);
                            break;
                        case "ALARMS":
                            objATGPoll.GetAlarms(result, objClsCommon.SiteID);
                            break;
                        case "ALARMSHISTORY":
                            objATGAlarms.ParseAlarmHistory(result, objClsCommon.SiteID);
                            break;
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        private void GetCommandPromptForPVProtocol()
        {
            try
            {
                StringBuilder sResult = new StringBuilder();
                bool IsProgMode = true;
                string sShell = string.Empty;

                SendCommand("\r\n");

                //Wait for shell
                sResult = WaitFor("#: ", ">");
                // After a line break, a reply with ">" anywhere in it counts as the command
                // prompt. Otherwise the "#: " prompt is left with "li" and a wait for ">".
                if (sResult.ToString().Contains(">"))
                {
                    IsProgMode = false;
                }
                if (IsProgMode)
                {
                    SendCommand("li\r\n");
                    sResult = WaitFor(">");
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// To Send Command to the device requesting pass through
        /// </summary>
        private void EnablePassThroughPort()
        {
            try
            {
                SendCommand("PASS");
                WaitForPAssThrough("PASSTHRU TERMINAL MODE ENABLED ([ctrl][Z] to disable)");
                objClsCommon.IsPassThroughPortEnabled = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// True when the text contains the enabled banner (compared upper-cased) and ends with
        /// CRLF.
        /// </summary>
        private bool CheckPassEnabled(string sPassOutput)
        {
            try
            {
                if (sPassOutput.ToUpper().Contains("PASSTHRU TERMINAL MODE ENABLED") && sPassOutput.EndsWith("\r\n"))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                throw;
            }

        }

        /// <summary>
        /// To Send Command to the device requesting disable pass through
        /// </summary>
        private void DisablePassThroughPort()
        {
            try
            {
                SendCommand(CommonClass.sCmdCtrlZ + Convert.ToChar(13));
                WaitForPAssThrough(">");

                objClsCommon.IsPassThroughPortEnabled = false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Accepts only replies that start with the start string. "???" right after it means the
        /// gauge rejected the command and throws "Gauge not supported"; any other start throws
        /// "Unknown response from gauge". It never returns false.
        /// </summary>
        private bool CheckData(ref string sData, string sCheck)
        {
            try
            {
                bool isDataCollected = false;
                if (sData.StartsWith(CommonClass.sSTART_STRING))
                {
                    if (sData.Substring(1, "???".Length).Equals("???"))
                    {
                        throw new Exception("Gauge not supported");
                    }
                    sData = sData.Substring(sData.IndexOf(CommonClass.sSTART_STRING));
                    isDataCollected = true;
                }
                else
                {
                    throw new Exception("Unknown response from gauge");
                }
                return isDataCollected;
            }
            catch
            {
                throw;
            }
        }
    }
}
