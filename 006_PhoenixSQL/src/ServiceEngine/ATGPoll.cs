/*
 * Polls a tank gauge over serial, modem, socket or pass-through connections and saves what it
 * reports. It sends each row of a command table and hands the replies to parsers that store
 * inventory, delivery and alarm records through stored procedures. GetSiteGaugeInfoToPollGauge
 * reads the site's gauge settings and picks a path by the DefaultConn value; the serial and
 * pass-through paths both end in DoATGPoll, which chooses one of three protocol loops by the
 * numeric gauge type. The TLS250 and TLS350 loops pass checked replies to the ATGDelivery,
 * ATGInventory and ATGAlarms helpers, while the PV loop parses replies itself: ParseData splits
 * the text into lines, and ParseDataLines walks them as a state machine whose state lives in
 * instance fields, so line order matters. Parsed readings sit in per-tank struct arrays until
 * WriteInventory, WriteDelivery or WriteManifoldDelivery joins them into pipe-separated strings
 * for saving.
 */
using DataBaseLayer;
using ServiceEngine.DataLoggerService;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Configuration;

namespace ServiceEngine
{
    public class ATGPoll : ATGConnection
    {
        /// <summary>
        /// Values of objstCommVar.iType set by ParseDataLines: 0 after an alarm or other MSG line,
        /// so following M02 lines are ignored; 1 after an INV line, so M02 lines fill tank
        /// inventory; 2 after a MSG/DEL line, so M02 lines build a delivery.
        /// </summary>
        private const int iNotStored = 0;
        private const int iInventory = 1;
        private const int iDelivery = 2;
        private const int iStartDeleivery = 1;
        private const int iEndDelivery = 2;
        /// <summary>
        /// Compared with the sixth slash-separated field of an M01 line; a match makes the reading
        /// a manifold reading and takes its number from the fifth field instead of the third.
        /// </summary>
        private const int iManiFold = 202;
        /// <summary>
        /// Reading type for ordinary tanks; it shares the value 2 with iDelivery but is only
        /// compared against iReadingType, never against iType.
        /// </summary>
        private const int iTank = 2;
        /// <summary>
        /// Added to a manifold's number when it is written out, so manifold 3 is saved with tank id
        /// 53.
        /// </summary>
        private const int iManiFold_Base = 50;
        /// <summary>
        /// Delivery counts for one GetDelivery call: WriteDelivery adds to one of them per saved
        /// delivery, and GetDelivery reports them and then zeroes them.
        /// </summary>
        private int iNoofCorrectDel;
        private int iNoofDuplicateDel;

        /// <summary>
        /// Commands to send to the gauge.
        /// </summary>
        public DataTable ATGCommands
        {
            // Rows are read by name for CmdCode and CmdName; each polling loop sends one command
            // per row, in table order.
            get
            {
                return dtATGCommands;
            }
            set
            {
                dtATGCommands = value;
            }
        }

        /// <summary>
        /// For enabling the pass through port in gauge to get response
        /// Enable
        /// DoATGPoll()
        /// Send Eb0N
        /// DisablePassThroughPort()
        /// Send Ctrl Z 
        /// </summary>
        /// <remarks></remarks>
        public void SerialportConnectionForPassThroughPort()
        {
            // The new Connections object gets this instance's objClsCommon, the same object that
            // the later send, wait and close calls go through.
            Connections oConnection = new Connections();
            oConnection.CLSCommon = this.objClsCommon;

            bool AppRunning = false;
            try
            {
                // AppRunning is never set to true, so the body runs once: connect by the text
                // connection type, enable pass-through, then poll.
                do  // Defect id: 1504 Looping the pass through port
                {
                    // Here ConnectionType is matched as the text COM or MODEM; any other value
                    // skips the connect step.
                    switch (objClsCommon.ConnectionType)
                    {
                        case "COM":
                            oConnection.connectToFSCCOM();
                            break;
                        case "MODEM":
                            oConnection.ConnectToSiteFscPhone();
                            break;
                    }
                    this.EnablePassThroughPort();
                    this.DoATGPoll();
                } while (AppRunning);
                // Order after polling: leave pass-through with Ctrl-Z first, then send the bye
                // command, then close the port.
                this.DisablePassThroughPort();
                objClsCommon.SendByeCommand();
                objClsCommon.ClosePort();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "SerialportConnectionForPassThroughPort()");

                // Pass-through is only disabled when EnablePassThroughPort got as far as setting
                // the flag; the bye and close steps run either way before the error is rethrown.
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    this.DisablePassThroughPort();
                }
                objClsCommon.SendByeCommand();
                objClsCommon.ClosePort();
                throw;
            }

        }

        /// <summary>
        /// Runs stp_GetSiteGaugeInfoToPollGauge for the current SiteID; table 0 holds the
        /// connection row and table 1 the command rows. DefaultConn 4 polls through a socket and 1
        /// or 2 poll over serial inside this call; any other value only sets bPassThroughPort so
        /// the caller can take the pass-through route. With no rows nothing is polled and the flag
        /// stays false. The dataset is returned in every case that does not throw.
        /// </summary>
        public DataSet GetSiteGaugeInfoToPollGauge(out bool bPassThroughPort)
        {
            DataSet ds = new DataSet();
            bPassThroughPort = false;
            try
            {
                SqlParameter siteId = new SqlParameter("@vSiteID", objClsCommon.SiteID);
                ds = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSiteGaugeInfoToPollGauge", siteId);

                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("4"))
                    {
                        // The socket path builds its own Connections and a fresh CommonClass, so
                        // it uses neither this instance's objClsCommon nor its ATGCommands.
                        Connections objConnection = new Connections();
                        CommonClass objCommon = new CommonClass();
                        objConnection.ATGCommands = ds.Tables[1];
                        objConnection.CLSCommon = objCommon;
                        objConnection.StartSocketConnectionPollGaugeDoneSiteController(ds.Tables[0].Rows[0]);
                    }
                    else if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("1") || ds.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("2"))
                    {
                        ATGCommands = ds.Tables[1];

                        //if connection type is 2 -> Local Desktop Modem
                        //GSC and Desktop should share the modem
                        //Hence Introduce the Buffer Time. So that Desktop Modem knows that GSC Modem is free now
                        if (ds.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("2"))
                        {
                            // Pauses for the ModemConnectionSleepTime app setting, in
                            // milliseconds; a missing setting throws from ToString and a
                            // non-numeric one throws from Convert.ToInt32.
                            System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString()));
                        }

                        // ATGCommands is assigned just above because DoATGPoll reads it during
                        // this call.
                        StartSerialConnectionPollGaugeDoneSiteController(ds.Tables[0].Rows[0]);
                    }
                    else
                    {
                        bPassThroughPort = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetSiteGaugeInfoToPollGauge()");
                throw;
            }
            return ds;
        }
        /// <summary>
        /// Configures objClsCommon from the site row and marks the connection as SERIAL, which
        /// GetCommandPromptForPVProtocol reads. It then connects by the numeric connection type,
        /// polls, and closes the port on both success and failure.
        /// </summary>
        private void StartSerialConnectionPollGaugeDoneSiteController(System.Data.DataRow drRequestParam)
        {
            try
            {
                objClsCommon.InitializeATGConnectionProperty(drRequestParam);
                ConnectionType = "SERIAL";
                // Unlike the pass-through path, ConnectionType is read here as a number and
                // matched against eConnType; a non-integer value makes Convert.ToInt32 throw, and
                // a value matching neither case skips connecting.
                switch (Convert.ToInt32(objClsCommon.ConnectionType))
                {
                    case (int)eConnType.DirectCOM:
                        ConnectATGWithCOM();
                        break;
                    case (int)eConnType.Modem:
                        ConnectATGWithModem();
                        break;
                }
                this.DoATGPoll();
                objClsCommon.ClosePort();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "StartSerialConnectionPollGaugeDoneSiteController()");
                objClsCommon.ClosePort();
                throw;
            }
        }

        /// <summary>
        /// If gauge type is ATG 350 or 450 it will access the GetDataFromTLS350.
        /// if 250 it will access the GetDataFromTLS250. else access the GetDataFromPV.
        /// </summary>
        /// <remarks></remarks>
        public void DoATGPoll()
        {
            try
            {
                // AppRunning stays false, so the do-while body runs a single time.
                bool AppRunning = false;
                do
                {
                    // With no command rows nothing is sent. Gauge type 1 uses the TLS250 loop,
                    // types 2, 3, 4, 7, 8 and 9 use the TLS350 loop, and 5 and 6 use the PV loop;
                    // any other value polls nothing and raises no error.
                    if (this.ATGCommands.Rows.Count > 0)
                    {
                        switch (objClsCommon.GaugeType)
                        {

                            case 1:
                                this.GetDataFromTLS250();
                                break;
                            case 2:
                            case 3:
                            case 4:
                            case 7:
                            case 8:
                            case 9:
                                this.GetDataFromTLS350();
                                break;
                            case 5:
                            case 6:
                                this.GetDataFromPV();
                                break;
                        }
                    }
                } while (AppRunning);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "DoATGPoll()");
                throw;    
            }
        }

        /// <summary>
        /// it will enable the pass through port (Port 10001,Serial or Modem)
        /// </summary>
        /// <remarks></remarks>
        public void EnablePassThroughPort()
        {
            try
            {
                // Sends PASS and waits for the gauge banner. The flag is only set after that wait
                // returns, so a failed wait leaves IsPassThroughPortEnabled false and the error
                // handler in SerialportConnectionForPassThroughPort skips disabling.
                objClsCommon.SendCommand("PASS" + "\r\n");
                objClsCommon.WaitForPassThoughPort("PASSTHRU TERMINAL MODE ENABLED ([ctrl][Z] to disable)");
                objClsCommon.IsPassThroughPortEnabled = true;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "EnablePassThroughPort()");
                throw;
            }
        }

        /// <summary>
        /// check whether pass enabled
        /// </summary>
        /// <param name="sPassOutput"></param>
        /// <returns></returns>
        private bool CheckPassEnabled(string sPassOutput)
        {
            try
            {
                // The banner match is case-insensitive through ToUpper, but the trailing CR LF
                // test runs on the original text; a null argument throws and is logged and
                // rethrown.
                if (sPassOutput.ToUpper().Contains("PASSTHRU TERMINAL MODE ENABLED") && sPassOutput.EndsWith("\r\n"))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CheckPassEnabled()");
                throw;
            }
        }

        /// <summary>
        /// to disable the pass through port
        /// </summary>
        /// <remarks></remarks>
        public void DisablePassThroughPort()
        {
            try
            {
                // Ctrl-Z followed by a carriage return ends pass-through; the > prompt is awaited
                // before the flag is cleared.
                objClsCommon.SendCommand(CommonClass.sCmdCtrlZ + Convert.ToChar(13));
                objClsCommon.WaitForPassThoughPort(">");

                objClsCommon.IsPassThroughPortEnabled = false;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "DisablePassThroughPort()");
                throw;
            }
        }

        /// <summary>
        ///  In this function after getting actual command from site gauge control table records Gauge type is checked to identify the protocol if
        ///  it is 350 / 450 it uses TLS350 otherwise  PV Protocol
        ///  1. inventory is received from gauge
        ///  2. After receivinging inventory from gauge save it in table
        ///  3. it checks whether delivery received for this time also.
        ///  
        ///  Unlike 250,We get inventory,delivery,alarms,alarmshistory.
        /// </summary>
        private void GetDataFromTLS350()
        {
            try
            {
                string sData = string.Empty;
                string sStandard = string.Empty;
                Log oLog = new Log();

                // sStandard starts as ThirdParty and is only changed to Standard inside the loop;
                // once changed it stays Standard for the remaining command rows of this call.
                sStandard = "ThirdParty";

                // Only TLS350 and TLS350R get the EB0N command before the loop; its reply is read
                // and then replaced when sData is reset in the loop.
                if (objClsCommon.GaugeType == (int)eGaugeType.TLS350 || objClsCommon.GaugeType == (int)eGaugeType.TLS350R)
                {
                    objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword +"EB0N");
                    sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                }
                
                
                foreach (DataRow dr in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sData = string.Empty;
                    // The license query runs once per command row, so each row costs a database
                    // call. A licensed site skips the i90200 probe and always has its commands
                    // sent.
                    bool oLicense = CheckForLicense();
                    // Only these four gauge types are probed with i90200 when unlicensed; the
                    // other types in this loop keep ThirdParty and send their commands.
                    if (objClsCommon.GaugeType == (int)eGaugeType.TLS450 || objClsCommon.GaugeType == (int)eGaugeType.TLS450ER || objClsCommon.GaugeType == (int)eGaugeType.TLSIRELAND || objClsCommon.GaugeType == (int)eGaugeType.TLS350DIESEL)
                    {
                        if (!oLicense)
                        {
                            objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "i90200");
                            sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                            sData = sData.TrimStart();
                            // Here changes are added for the mini mode
                            if (sData.Substring(1, 7) == "???FF42")
                            {
                                sStandard = "Standard";
                            }
                        }
                    }

                    sData = string.Empty;

                    if (sStandard == "ThirdParty" || oLicense)
                    {

                        // Appends 00 to the row's command code; a pause, taken from the T20000 app
                        // setting in milliseconds, comes between sending and reading.
                        objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + dr["CmdCode"].ToString() + "00");
                        System.Threading.Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T20000"].ToString()));
                        sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                        // CheckData throws when the reply has ??? after the start marker and
                        // returns false for a reply that does not start with the marker, so only
                        // marked replies reach the parsers. A CmdName that matches no case is read
                        // and ignored.
                        if (CheckData(ref sData, "???"))
                        {
                            switch (dr["CmdName"].ToString().ToUpper())
                            {
                                case "INVENTORY":
                                    objATGInventory.ParseInventory(sData, objClsCommon.SiteID);
                                    break;
                                case "DELIVERY":
                                    objATGDelivery.ParseDelivery(sData, objClsCommon.SiteID);
                                    break;
                                case "ALARMS":
                                    objATGAlarms.ParseCurrentAlarms(sData, objClsCommon.SiteID);
                                    break;
                                case "ALARMSHISTORY":
                                    objATGAlarms.ParseTLMAlarmHistory(sData, objClsCommon.SiteID);
                                    break;
                                case "RECONCILED":
                                    objATGDelivery.ParseReconcileDelivery(sData, objClsCommon.SiteID);
                                    break;
                            }// End Switch      
                    
                        }// END if collect Data 

                    }  //End third party 

                    else if (sStandard == "Standard")
                    {

                        // Reached only for an unlicensed site whose probe matched; the command is
                        // not sent, and the site is logged as having an invalid gauge.
                        objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                        objConsoleMessage.PrintATGPollMessage("Invalid Guauge");
                        oLog.WriteLog(objClsCommon.SiteID.ToString(), "Invalid Guauge");
                        objConsoleMessage.PrintATGPollMessage( "***** Inventory Data *****");
                    }
                    Response = string.Empty;
                }// Next Command
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetDataFromTLS350()");
                throw;
            }
        }

        /// <summary>
        /// Reads the site type with stp_GetSiteType and compares the first column of its first row
        /// with a fixed string: equal gives true, different gives false, and an empty first table
        /// also gives true. A database null in that column becomes an empty string through ToString
        /// and so gives false.
        /// </summary>
        private bool CheckForLicense()
        {
            try
            {
                DataSet ds = new DataSet();

                ds = DataBaseLayer.SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSiteType");

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        if (ds.Tables[0].Rows[0][0].ToString() == "eAiojRfnpqOqNmwtGYMXM95FUr3NjMdsrhkNTbpsHCHuq8yfP2kAvKavrVMGIuLzDOYctmmaj8nEELxtlndARP4HV/8jN2yneXpX8bWUmPU=")
                        {
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return true;
                    }
                
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CheckForLicense()");
                throw;
            }
        }
        /// <summary>
        ///  In this function after getting actual command from site gauge control table records Gauge type is checked to identify the protocol if
        ///  it is 350 / 450 it uses TLS350 otherwise  PV Protocol
        ///
        /// 1. inventory is received from gauge
        /// 2. After receivinging inventory from gauge save it in table
        /// 3. it checks whether delivery received for this time also.  
        /// 
        /// Unlike 350,450 in 250 sike controller requested all three command at a time, that's why while at getting 'EB0n' command
        /// we are getting time also. So from this time we will save inventory first rather than general flow
        /// </summary>
        private void GetDataFromTLS250()
        {
            try
            {
                string sData = string.Empty;
                string sShiftStarted = string.Empty;
                DateTime dLaststrShiftStarted = new DateTime();

                // EB0N is sent once before the command loop on every TLS250 poll; its reply is
                // overwritten in the first iteration.
                objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "EB0N");
                sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                foreach (DataRow dr in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sData = string.Empty;
                    // For an INVENTORY row the shift start time is fetched with E00 first, in the
                    // same iteration, so ParseInventoryFor1500 always gets the time read just
                    // before its own command.
                    if (dr["CmdName"].ToString().ToUpper().Equals("INVENTORY"))
                    {
                        objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "E00");
                        sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        // Drops the first four and the last seven characters of the reply; the
                        // reply must be at least 21 characters long for the ten-character slicing
                        // on the next line.
                        sShiftStarted = sData.Substring(4, sData.Length - 11);
                        // Reorders the first ten characters: an extract beginning aabbccddee
                        // becomes bb/cc/aa dd:ee, so the first pair moves to the end of the date
                        // part.
                        sShiftStarted = sShiftStarted.Substring(2, 2) + "/" + sShiftStarted.Substring(4, 2) + "/" + sShiftStarted.Substring(0, 2) + " " + sShiftStarted.Substring(6, 2) + ":" + sShiftStarted.Substring(8, 2);
                        // Replaces the thread's culture with a copy whose short date pattern is
                        // M/dd/yyyy and whose separator is /, so Convert.ToDateTime reads the
                        // string month first; the change stays on the thread after this method
                        // returns.
                        var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        culture.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                        culture.DateTimeFormat.DateSeparator = "/";
                        Thread.CurrentThread.CurrentCulture = culture;
                        dLaststrShiftStarted = Convert.ToDateTime(sShiftStarted);
                    }

                    // Unlike the TLS350 loop, the command code is sent without a 00 suffix and
                    // without the configured pause.
                    objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + dr["CmdCode"].ToString());
                    sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                    if (CheckData(ref sData, "???"))
                    {
                        switch (dr["CmdName"].ToString().ToUpper())
                        {
                            case "INVENTORY":
                                // The shift start is passed as text formatted by the culture set
                                // above.
                                objATGInventory.ParseInventoryFor1500(sData, objClsCommon.SiteID, dLaststrShiftStarted.ToString());
                                break;
                            case "DELIVERY":
                                // A delivery row with command code 150 uses the second delivery
                                // parser; every other delivery code uses the first.
                                if (dr["CmdCode"].ToString().Equals("150"))
                                {
                                    objATGDelivery.ParseDelivery2For1500(sData, objClsCommon.SiteID);
                                }
                                else
                                {
                                    objATGDelivery.ParseDelivery1For1500(sData, objClsCommon.SiteID);
                                }
                                break;
                            case "ALARMS":
                                objATGAlarms.ParseCurrentAlarmFor1500(sData, objClsCommon.SiteID);
                                break;
                            case "ALARMSHISTORY":
                                objATGAlarms.ParseAlarmHistoryFor1500(sData, objClsCommon.SiteID);
                                break;
                        }
                    }
                    Response = string.Empty;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetDataFromTLS250()");
                throw;
            }
        }

        /// <summary>
        /// In this function after getting actual command from site gauge control table records Gauge type is checked to identify the protocol if
        /// it is 350 / 450 it uses TLS350 otherwise  PV Protocol
        ///
        /// 1. inventory is received from gauge
        /// 2. After receivinging inventory from gauge save it in table
        /// 3. it checks whether delivery received for this time also. 
        /// </summary>
        private void GetDataFromPV()
        {
            try
            {
                // The prompt is set up once before the loop; each command is then sent as plain
                // text with CR LF, without the start marker or password used by the TLS loops.
                GetCommandPromptForPVProtocol();
                string outdata;
                foreach (DataRow dr in ATGCommands.Rows)
                {
                    outdata = string.Empty;
                    Response = string.Empty;
                    objClsCommon.SendCommand(dr["CmdCode"].ToString() + "\r\n");
                    // Replies on this path do not go through CheckData(ref ...), so no ??? check
                    // happens here.
                    outdata = objClsCommon.WaitForShouldNotEndWithNaN(">").ToString();

                    // A DataRow name lookup falls back to a case-insensitive match when no exact
                    // match exists, so cmdName finds the CmdName column.
                    switch (dr["cmdName"].ToString().ToUpper())
                    {
                        // Inventory, delivery and current alarms are parsed by this class's
                        // ParseData state machine; alarm history goes to ATGAlarms.
                        case "INVENTORY":
                            this.GetInventory(outdata, objClsCommon.SiteID);
                            break;
                        case "DELIVERY":
                            this.GetDelivery(outdata, objClsCommon.SiteID);
                            break;
                        case "ALARMS":
                            this.GetAlarms(outdata, objClsCommon.SiteID);
                            break;
                        case "ALARMSHISTORY":
                            objATGAlarms.ParseAlarmHistory(outdata, objClsCommon.SiteID);
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetDataFromPV()");
                throw;
            }
        }

        /// <summary>
        /// Picks the send and wait pair by ConnectionType: SERIAL uses objClsCommon, ETHERNET uses
        /// the inherited methods, and any other value sends nothing.
        /// </summary>
        private void GetCommandPromptForPVProtocol()
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                bool getCmd = true;

                if (this.ConnectionType.Equals("SERIAL"))
                {
                    objClsCommon.SendCommand("\r\n");
                    // Waits for either #: or >; only whether > appears in the collected text
                    // decides if li is needed.
                    sb = objClsCommon.WaitFor("#: ", ">");
                }
                else if (this.ConnectionType.Equals("ETHERNET"))
                {
                    this.SendCommand("\r\n");
                    sb = this.WaitFor("#: ", ">");
                }
                // Here check if we can get the prompt from terminal (From Gilbarco)
                // If we are get it then we send li command (Description - Equipment tester help menu)
                if (sb.ToString().Contains(">"))
                {
                    getCmd = false;
                }
                // When > was not seen, li with CR LF is sent and the wait is for > alone, before
                // the command loop starts.
                if (getCmd)
                {
                    if (this.ConnectionType.Equals("SERIAL"))
                    {
                        objClsCommon.SendCommand("li\r\n");
                        sb = objClsCommon.WaitFor(">");
                    }
                    else if (this.ConnectionType.Equals("ETHERNET"))
                    {
                        this.SendCommand("li\r\n");
                        sb = this.WaitFor(">");
                    }
                }
            }
            catch (Exception ex)
            { 
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetCommandPromptForPVProtocol()");
                throw;
            }
        }

        /// <summary>
        /// By calling the particular stored procedure data received from gauge have been saved in the table
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sSiteId"></param>
        public void GetInventory(string sData, string sSiteId)
        {
            try
            {
                // ParseData fills the per-tank objstInventory slots from M02 lines that follow an
                // INV line; WriteInventory then saves each slot that has a gross volume, plus a
                // count of the saved rows.
                this.ParseData(sData, sSiteId);
                this.WriteInventory(sSiteId);
            }
            catch (Exception ex)
            {  
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetInventory()");
                throw;
            }
        }

        /// <summary>
        /// By calling the stored procedure data received from gauges has been saved in the table,after 
        /// assigning the variables initially.
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sSiteId"></param>
        public void GetDelivery(string sData, string sSiteId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                // Each complete start and end pair found by ParseData is saved by WriteDelivery,
                // which updates the counters read on the next line.
                this.ParseData(sData, sSiteId);
                // The summary records zero inventory rows together with this call's delivery
                // counts.
                this.objATGInventory.SaveATGPollSummary(0, iNoofCorrectDel, iNoofDuplicateDel, sSiteId);
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetDelivery()");
                throw;
            }
            finally
            {
                // Zeroed in finally, so counts from a failed call do not carry into the next one.
                iNoofCorrectDel = 0;
                iNoofDuplicateDel = 0;
            }
        }

        /// <summary>
        /// Based on the data and site id it will parse the data line.
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sSiteId"></param>
        public void GetAlarms(string sData, string sSiteId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
                // Alarm message lines found by ParseData go through WriteAlarms, and WR1 lines go
                // through WriteCurrentAlarms.
                this.ParseData(sData, sSiteId);
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "GetAlarms()");
                throw;    
            }
        }

        /// <summary>
        /// Based on the '|' found in the data it assigns the value to array and on the whole it passes all the data to parse the data line.
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sSiteId"></param>
        public void ParseData(string sData, string sSiteId)
        {
            try
            {
                // Each CR LF becomes |, then the text is split on |, so a | already in the reply
                // also starts a new line; empty pieces reach ParseDataLines and match no record
                // tag.
                sData = sData.Replace("\r\n", "|");
                string[] sFields = sData.Split('|');

                foreach (string sLine in sFields)
                {
                    ParseDataLines(sLine, sSiteId);
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ParseData()");
                throw;
            }
        }

        /// <summary>
        /// Each inventory for each tank values will be saved in the PhoenixSQL.ATGInventory with site id and its slot's tank number.
        /// </summary>
        /// <param name="sSiteId"></param>
        private void WriteInventory(string sSiteId)
        {
            try
            {
                string strData = string.Empty;
                // iInvCount is the 1-based slot number written as the tank id, so slot index 0
                // becomes 01 and index 15 becomes 16; it also advances for skipped slots.
                int iInvCount = 1;
                int iNoofCorrectInv = 0;
                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                foreach (stInventory objstInventory in this.objstInventory)
                {
                    strData = sSiteId;
                    // Slots never filled by a parse have a null gross volume and are skipped.
                    if (objstInventory.sGrossVol != null && objstInventory.sGrossVol != string.Empty)
                    {
                        // Builds
                        // site|tank|time|gross|net|ullage|height|0.000000|temperature|water; each
                        // value is right-padded with zeros to eight characters, so 12.5 becomes
                        // 12.50000.
                        strData = strData + "|" + iInvCount.ToString().PadLeft(2, '0') + "|" + objstInventory.sDateTime + "|" + objstInventory.sGrossVol.PadRight(8, '0') + "|" + objstInventory.sNetVol.PadRight(8, '0') + "|" + objstInventory.sUllage.PadRight(8, '0') + "|" + objstInventory.sHeight.PadRight(8, '0') + "|" + "0.".PadRight(8, '0') + "|" + objstInventory.sTemperature.PadRight(8, '0') + "|" + objstInventory.sWater.PadRight(8, '0');
                        objConsoleMessage.PrintATGPollMessage(strData);
                        this.objATGInventory.SaveInventoryTrans(strData);
                        iNoofCorrectInv++;
                    }
                    iInvCount++;
                }
                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                // Only rows that passed the gross-volume check are counted in the summary.
                this.objATGInventory.SaveATGPollSummary(iNoofCorrectInv, 0, 0, sSiteId);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WriteInventory()");
                throw;
            }
        }
  
        /// <summary>
        /// based on the conditions delivery will be saved in the PhoenixSQL.ATGDelivery
        /// </summary>
        /// <param name="sSiteId"></param>
        private void WriteDelivery(string sSiteId)
        {
            try
            {
                string strData = string.Empty;
                strData = sSiteId;
                // Tank readings use the tank number as id; manifold readings add 50, so manifold 2
                // is saved as 52. Any other reading type adds no id or time fields, and the string
                // is shorter.
                switch (this.objstCommVar.iReadingType)
                {
                    case iTank:
                        strData = strData + "|" + this.objstCommVar.iTankNumber.ToString().PadLeft(2, '0') + "|" + this.objstDelivery.stStartInventory.sDateTime + "|" + this.objstDelivery.stEndInventory.sDateTime;
                        break;
                    case iManiFold:
                        strData = strData + "|" + Convert.ToString(iManiFold_Base + this.objstCommVar.iTankNumber).PadLeft(2, '0') + "|" + this.objstDelivery.stStartInventory.sDateTime + "|" + this.objstDelivery.stEndInventory.sDateTime;
                        break;
                }
                // Ten values follow in a fixed order: start gross, net, water and temperature,
                // then end gross, net, water and temperature, then start and end height.
                strData = strData + "|" + this.objstDelivery.stStartInventory.sGrossVol.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stStartInventory.sNetVol.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stStartInventory.sWater.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stStartInventory.sTemperature.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stEndInventory.sGrossVol.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stEndInventory.sNetVol.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stEndInventory.sWater.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stEndInventory.sTemperature.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stStartInventory.sHeight.PadRight(8, '0');
                strData = strData + "|" + this.objstDelivery.stEndInventory.sHeight.PadRight(8, '0');

                objConsoleMessage.PrintATGPollMessage(strData);
                // A true result from SaveDeliveryTrans is counted as a duplicate, and false as a
                // new delivery.
                if (this.objATGDelivery.SaveDeliveryTrans(strData))
                {
                    iNoofDuplicateDel++;
                }
                else
                {
                    iNoofCorrectDel++;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WriteDelivery()");
                throw;
            }
        }

        /// <summary>
        ///  based on the conditions manifold delivery saved in the PhoenixSQL.ATGDelivery
        /// </summary>
        /// <param name="sFields"></param>
        /// <param name="sSiteId"></param>
        private void WriteManifoldDelivery(string[] sFields, string sSiteId)
        {
            try
            {
                // Writes an M09 line in the same fourteen-field layout as WriteDelivery: the start
                // values are zeros, line fields 2, 1, 4 and 5 fill the four end values in that
                // order, and both heights are zeros. The times come from the last MSG/DEL line. A
                // line with fewer than six fields throws. The save result does not touch the
                // delivery counters.
                string strData = sSiteId + "|" + Convert.ToString(iManiFold_Base + this.objstCommVar.iTankNumber).PadLeft(2, '0') + "|" + this.objstDelivery.sStartDateTime + "|" + this.objstDelivery.sEndDateTime;
                string sData = string.Empty;
                strData = strData + "|" + "0".PadLeft(8, '0');
                strData = strData + "|" + "0".PadLeft(8, '0');
                strData = strData + "|" + "0".PadLeft(8, '0');
                strData = strData + "|" + "0".PadLeft(8, '0');
                sData = "0".PadLeft(8, '0');
                strData = strData + "|" + this.CheckData(sFields[2]);
                strData = strData + "|" + this.CheckData(sFields[1]);
                strData = strData + "|" + this.CheckData(sFields[4]);
                strData = strData + "|" + this.CheckData(sFields[5]);
                sData = sData + "|" + "0".PadLeft(8, '0');
                this.objATGDelivery.SaveDeliveryTrans(strData + "|" + sData);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WriteManifoldDelivery()");
                throw;
            }

        }

        /// <summary>
        /// value will be rturned based on sdata is empty or "&lt;NaN&gt;"
        /// </summary>
        /// <param name="sData"></param>
        private string CheckData(string sData)
        {
            try
            {
                // Blank or <NaN> values become 00000000; anything else is trimmed and right-padded
                // to eight characters, so 7 becomes 70000000 and a value longer than eight
                // characters is kept whole. A null argument throws.
                if (sData.Trim().Equals(string.Empty) || sData.Trim().Equals("<NaN>"))
                {
                    sData = "0".PadRight(8, '0');
                }
                else
                {
                    sData = sData.Trim().PadRight(8, '0');
                }
                return sData;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CheckData()");
                throw;
            }
        }

        /// <summary>
        /// based on incoming parameters each inventories date and time will be assigned
        /// </summary>
        /// <param name="sDate"></param>
        /// <param name="sTime"></param>
        private string ConvertDate(string sDate, string sTime)
        {
            try
            {
                // Takes characters 0-1, 2-3 and 6-7 of the date and skips 4-5, so AABBCCDD becomes
                // AA/BB/DD; the time keeps its first four characters, so eeff becomes ee:ff. The
                // date needs at least eight characters and the time at least four.
                sDate = sDate.Substring(0, 2) + "/" + sDate.Substring(2, 2) + "/" + sDate.Substring(6, 2);
                sTime = sTime.Substring(0, 2) + ":" + sTime.Substring(2, 2);

                // The thread culture is replaced with a month-first pattern before parsing and
                // stays in effect after return; the returned string uses that culture's short date
                // and long time patterns.
                var culture = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                culture.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                culture.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = culture;

                return Convert.ToDateTime(sDate + " " + sTime).ToString();
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ConvertDate()");
                throw;
            }
        }

        /// <summary>
        /// data value saved in the array will be parsed based on conditions.
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sSiteId"></param>
        private void ParseDataLines(string sData, string sSiteId)
        {
            try
            {
                // Each line is split on /, and its first field names the record; what a line does
                // depends on earlier lines through objstCommVar and objstDelivery.
                string[] sFields = sData.Split('/');
                switch (sFields[0])
                {
                    
                    case "M01":
                        // Field 5 equal to 202 marks a manifold reading numbered by field 4;
                        // otherwise it is a tank reading numbered by field 2. The time from fields
                        // 7 and 8 is kept for the M02 or M03 lines that follow, and non-numeric
                        // fields make Convert.ToInt32 throw.
                        if (Convert.ToInt32(sFields[5]) == iManiFold)
                        {
                            objstCommVar.iReadingType = iManiFold;
                            objstCommVar.iTankNumber = Convert.ToInt32(sFields[4]);
                        }
                        else
                        {
                            objstCommVar.iReadingType = iTank;
                            objstCommVar.iTankNumber = Convert.ToInt32(sFields[2]);
                        }
                        objstCommVar.sDateTime = ConvertDate(sFields[7], sFields[8]);
                        break;
                    case "M02":
                        switch (objstCommVar.iType)
                        {
                            case iNotStored:
                                break;
                            case iInventory:
                                // The tank number indexes a 16-slot array as number minus 1, so
                                // only tanks 1 to 16 fit; tank 0 or tank 17 throws. ref is needed
                                // because stInventory is a struct, and the array element itself
                                // must be filled.
                                ParseInventory(ref objstInventory[objstCommVar.iTankNumber - 1], sFields, objstCommVar.sDateTime);
                                break;
                            case iDelivery:
                                switch (objstCommVar.iDeliveryType)
                                {

                                    // Step 1 parses the start reading and moves to step 2; step 2
                                    // parses the end reading and writes the delivery. The step
                                    // stays at 2 afterwards, so further M02 lines before the next
                                    // MSG/DEL overwrite the end reading and write again.
                                    case 1:
                                        ClearDeliveryData();
                                        ParseInventory(ref objstDelivery.stStartInventory, sFields, objstCommVar.sDateTime);
                                        objstCommVar.iDeliveryType += 1;
                                        break;
                                    case 2:
                                        ParseInventory(ref objstDelivery.stEndInventory, sFields, objstCommVar.sDateTime);
                                        WriteDelivery(sSiteId);
                                        break;
                                }
                                break;
                        }
                        break;
                    case "M03":
                        switch (objstCommVar.iReadingType)
                        {
                            case iTank:
                                break;
                            case iManiFold:
                                switch (objstCommVar.iType)
                                {
                                    case iNotStored:
                                        break;
                                    case iDelivery:
                                        break;
                                    case iInventory:
                                        // Manifold inventory from M03 lines goes to the separate
                                        // objstManiFoldData array, which is indexed like the tank
                                        // array.
                                        ParseInventory(ref objstManiFoldData[objstCommVar.iTankNumber - 1], sFields, objstCommVar.sDateTime);
                                        break;
                                }
                                break;
                        }
                        break;
                    case "M09":
                        switch (objstCommVar.iReadingType)
                        {
                            case iTank:
                                break;
                            case iManiFold:
                                // For manifold readings an M09 line writes a delivery straight
                                // from its own fields, whatever the current record type is.
                                WriteManifoldDelivery(sFields, sSiteId);
                                break;
                        }
                        break;
                    // INV switches the following M02 lines to inventory mode.
                    case "INV":
                        objstCommVar.iType = iInventory;
                        break;
                    case "MSG":
                        switch (sFields[1])
                        {
                            // A DEL message switches to delivery mode and keeps the start and end
                            // times from fields 7-8 and 9-10. For tank readings it also restarts
                            // the two-step delivery at step 1; manifold deliveries come from M09
                            // lines instead.
                            case "DEL":
                                objstCommVar.iType = iDelivery;
                                objstDelivery.sStartDateTime = ConvertDate(sFields[7], sFields[8]);
                                objstDelivery.sEndDateTime = ConvertDate(sFields[9], sFields[10]);
                                switch (objstCommVar.iReadingType)
                                {
                                    case iTank:
                                        objstCommVar.iDeliveryType = 1;
                                        break;
                                    case iManiFold:

                                        break;
                                }
                                break;
                            // These alarm tags go to WriteAlarms and turn storing off, so M02
                            // lines after an alarm message are ignored until the next INV or DEL;
                            // any other message tag also turns storing off.
                            case "HPL":
                            case "LPL":
                            case "HWL":
                            case "TFT":
                            case "TLT":
                                WriteAlarms(sFields, sSiteId);
                                objstCommVar.iType = iNotStored;
                                break;
                            default:
                                objstCommVar.iType = iNotStored;
                                break;
                        }
                        break;
                    // WR1 lines carry current alarms with the same tags and are saved without
                    // changing the record type.
                    case "WR1":
                        switch (sFields[1])
                        {
                            case "HPL":
                            case "LPL":
                            case "HWL":
                            case "TFT":
                            case "TLT":
                                WriteCurrentAlarms(sFields, sSiteId);
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ParseDataLines()");
                throw;
            }
        }

        /// <summary>
        /// builds the alarm occurrence and clearance values from the incoming data
        /// </summary>
        /// <param name="sFields"></param>
        /// <param name="sSiteId"></param>
        private void WriteAlarms(string[] sFields, string sSiteId)
        {
            try
            {
                // Builds the occurrence and clearance strings as 02, the two-character alarm code,
                // the tank number padded to two digits, then 01 or 02, then the time converted
                // from fields 7-8 or 9-10; for HWL on tank 3 the occurrence string starts
                // 02030301.
                string sAlarm_Occur = "02" + DecipherAlarmCode(sFields[1]) + sFields[2].Trim().PadLeft(2, '0') + "01" + ConvertDate(sFields[7], sFields[8]);
                string sAlarm_Clear = "02" + DecipherAlarmCode(sFields[1]) + sFields[2].Trim().PadLeft(2, '0') + "02" + ConvertDate(sFields[9], sFields[10]);


            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WriteAlarms()");
                throw;
            }
        }

        /// <summary>
        /// alarms will be saved in the sqldb table based on the inomig sqldb sp.
        /// and inserts into ATGCurrentAlarm
        /// </summary>
        /// <param name="sFields"></param>
        /// <param name="sSiteId"></param>
        private void WriteCurrentAlarms(string[] sFields, string sSiteId)
        {
            try
            {
                // The time comes from fields 6 and 7 here, not 7 and 8 as in MSG lines.
                // stp_SaveAlarmDetails gets the site, the tank id padded to two digits, the
                // converted time string and the alarm code.
                string sAlarm_Occur = ConvertDate(sFields[6], sFields[7]) + sFields[2].Trim().PadLeft(2, '0') + DecipherAlarmCode(sFields[1]);
                SqlParameter[] parameter = new SqlParameter[4];
                parameter[0] = new SqlParameter("@vSiteId", sSiteId);
                parameter[1] = new SqlParameter("@vTankId", sFields[2].Trim().PadLeft(2, '0'));
                parameter[2] = new SqlParameter("@dAlarmTime", ConvertDate(sFields[6], sFields[7]));
                parameter[3] = new SqlParameter("@vAlarmType", DecipherAlarmCode(sFields[1]));
                DataBaseLayer.SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", parameter);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "WriteCurrentAlarms()");
                throw;
            }
        }

        /// <summary>
        /// alarm code based on input
        /// </summary>
        /// <param name="sIn"></param>
        private string DecipherAlarmCode(string sIn)
        {
            try
            {
                string sOut = string.Empty;
                // HPL, LPL, HWL and TFT map to 07, 05, 03 and 06; every other input, TLT included,
                // gives XX.
                switch (sIn)
                {
                    case "HPL":
                        sOut = "07";
                        break;
                    case "LPL":
                        sOut = "05";
                        break;
                    case "HWL":
                        sOut = "03";
                        break;
                    case "TFT":
                        sOut = "06";
                        break;
                    default:
                        sOut = "XX";
                        break;
                }

                return sOut;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "DecipherAlarmCode()");
                throw;
            }
        }

        /// <summary>
        ///  inventory values will be assigned
        /// </summary>
        /// <param name="oData"></param>
        /// <param name="sFields"></param>
        /// <param name="sDateTime"></param>
        private void ParseInventory(ref stInventory oData, string[] sFields, string sDateTime)
        {
            try
            {
                // Field order of an M02 or M03 line: 1 net volume, 2 gross volume, 3 ullage, 4
                // height, 5 temperature, 6 water, each passed through CheckData; a line with fewer
                // than seven fields throws.
                oData.sDateTime = sDateTime;
                oData.sNetVol = this.CheckData(sFields[1]);
                oData.sGrossVol = this.CheckData(sFields[2]);
                oData.sUllage = this.CheckData(sFields[3]);
                oData.sHeight = this.CheckData(sFields[4]);
                oData.sTemperature = this.CheckData(sFields[5]);
                oData.sWater = this.CheckData(sFields[6]);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ParseInventory()");
                throw;
            }
        }

        /// <summary>
        /// for cleanup purpose inventory and deliverydata calls the function.
        /// </summary>
        private void ClearDeliveryData()
        {
            try
            {
                CleanInventroy(objstDelivery.stEndInventory);
                CleanInventroy(objstDelivery.stStartInventory);
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "ClearDeliveryData()");
                throw;
            }
        }

        /// <summary>
        /// cleanup function
        /// </summary>
        /// <param name="oData"></param>
        private void CleanInventroy(stInventory oData)
        {
            try
            {
                oData.sDateTime = string.Empty;
                oData.sNetVol = string.Empty;
                oData.sGrossVol = string.Empty;
                oData.sUllage = string.Empty;
                oData.sHeight = string.Empty;
                oData.sTemperature = string.Empty;
                oData.sWater = string.Empty;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CleanInventroy()");
                throw;
            }
        }

        /// <summary>
        /// if any response from gauge checking will be done whether Gauge supported or not other wise []
        /// if not supported ,success will be closed else to get data from gauge
        /// </summary>
        /// <param name="sData"></param>
        /// <param name="sCheck"></param>
        public bool CheckData(ref string sData, string sCheck)
        {
            try
            {
                bool bReturn = false;
                // A reply must begin with sSTART_STRING to be used. If the three characters after
                // it are ???, the gauge rejected the command: an exception is thrown, logged here
                // and again by the caller. A reply without the marker is logged, and false is
                // returned so the caller skips parsing.
                if (sData.StartsWith(CommonClass.sSTART_STRING))
                {
                    if (sData.Substring(1, "???".Length).Equals("???"))
                    {
                        throw (new Exception("Gauge not supported"));
                    }
                    else
                    {
                        sData = sData.Substring(sData.IndexOf(CommonClass.sSTART_STRING));
                        bReturn = true;
                    }
                }
                else
                { 
                    ExceptionLogging.SaveExceptionToLogXML(new Exception("Unknown response from gauge"), "ATGGeneral", "ConvertHexToSingle()");
                }

                return bReturn;
            }
            catch (Exception ex)
            {
                ExceptionLogging.SaveExceptionToLogXML(ex, "ATGGeneral", "CheckData()");
                throw;
            }
        }
        #region Private Objects
        /// <summary>
        /// Parsers that store TLS replies; objATGInventory also records the poll summaries for this
        /// class's PV path.
        /// </summary>
        ATGDelivery objATGDelivery = new ATGDelivery();
        ATGInventory objATGInventory = new ATGInventory();
        ATGAlarms objATGAlarms = new ATGAlarms();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();       
        string sUserName = string.Empty;
        /// <summary>
        /// Backing table for ATGCommands; while it has no rows, DoATGPoll calls no polling loop.
        /// </summary>
        DataTable dtATGCommands = new DataTable();
        /// <summary>
        /// Sixteen tank slots and sixteen manifold slots, indexed by number minus one; they persist
        /// between calls on the same instance.
        /// </summary>
        stInventory[] objstInventory = new stInventory[16];
        stInventory[] objstManiFoldData = new stInventory[16];
        /// <summary>
        /// Start and end readings for the delivery being assembled across M02 lines, plus the times
        /// from the DEL message.
        /// </summary>
        private stDeleivery objstDelivery = new stDeleivery();
        /// <summary>
        /// Parser state shared by successive ParseDataLines calls: reading type, tank number,
        /// record type, delivery step and the latest M01 time.
        /// </summary>
        private stCommonVar objstCommVar = new stCommonVar();
        #endregion

    #region Structure
    /// <summary>
    /// Held as a struct in a field, so its members are updated in place by direct field access from
    /// ParseDataLines.
    /// </summary>
    private struct stCommonVar
    {
        public int iReadingType;
        public int iTankNumber;
        public int iType;
        public int iDeliveryType;
        public string sDateTime;
        public string sStartTime;
        public string sEndTime;
    }

    private struct stDeleivery
    {
        public string sStartDateTime;
        public string sEndDateTime;
        public stInventory stStartInventory;
        public stInventory stEndInventory;
    }

    /// <summary>
    /// Every value is kept as the text CheckData produced, at least eight characters, and is joined
    /// into save strings without conversion.
    /// </summary>
    private struct stInventory
    {
        public string sDateTime;
        public string sNetVol;
        public string sGrossVol;
        public string sUllage;
        public string sHeight;
        public string sTemperature;
        public string sWater;
    }
    #endregion
    }
}
