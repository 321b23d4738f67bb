/*
 * Polls a tank gauge for inventory, delivery and alarm data and passes each response to a parser
 * that stores the records. GetSiteGaugeInfoToPollGauge loads the site's gauge settings and command
 * list through a stored procedure and chooses a socket, COM or modem connection, or returns a flag
 * telling the caller to use the pass-through route in SerialportConnectionForPassThroughPort. Both
 * routes end in DoATGPoll, which picks one of three protocol routines by GaugeType and sends every
 * row of ATGCommands in table order. The PV routine parses text reports itself through ParseData
 * and ParseDataLines. That parser keeps state across lines in objstCommVar, objstInventory and
 * objstDelivery, so a report's lines must be fed in their original order.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Configuration;
using System.Data;
using DataBaseLayer;
using System.Data.SqlClient;
using System.Globalization;
using System.Windows.Forms;

namespace ServiceEngine
{
    /// <summary>
    /// Relies on members it inherits: objClsCommon, Response, ConnectionType, SendCommand and
    /// WaitFor. Each poll routine resets Response and the per-command data before sending the next
    /// command.
    /// </summary>
    public class ATGPoll : ATGConnection
    {
        /// <summary>
        /// One parser object of each kind lives for the whole poll, so every command row on this
        /// instance shares it.
        /// </summary>
        ATGDelivery objATGDelivery = new ATGDelivery();
        ATGInventory objATGInventory = new ATGInventory();
        ATGAlarms objATGAlarms = new ATGAlarms();
        ConsoleMessage objConsoleMessage = new ConsoleMessage();

        private string sUserName = String.Empty;

        /// <summary>
        /// Delivery counters filled by WriteDelivery while a PV delivery report is parsed.
        /// GetDelivery passes them to the poll summary and then sets them back to zero.
        /// </summary>
        private int iNoofCorrectDel = 0;
        private int iNoofDuplicateDel = 0;

        /// <summary>
        /// Each row must have a CmdCode column holding the text sent to the gauge and a CmdName
        /// column compared with the Ops.TASKTYPE names.
        /// </summary>
        DataTable dtATGCommands = new DataTable();

        /// <summary>
        /// GetSiteGaugeInfoToPollGauge fills this from the second result table on the COM and modem
        /// routes. On the pass-through route the caller must set it before DoATGPoll runs, since an
        /// empty table makes DoATGPoll send nothing.
        /// </summary>
        public DataTable ATGCommands
        {
            get { return dtATGCommands; }
            set { dtATGCommands = value; }
        }

        /// <summary>
        /// Holds one reading as strings. ParseInventory fills each value through CheckData, so a
        /// value is never shorter than eight characters.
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

        /// <summary>
        /// Start and end readings of one tank delivery, plus the delivery window from the MSG DEL
        /// line used for manifold deliveries.
        /// </summary>
        private struct stDeleivery
        {
            public string sStartDateTime;
            public string sEndDateTime;
            public stInventory stStartInventory;
            public stInventory stEndInventory;
           
        }

        /// <summary>
        /// Parser state carried from one report line to the next. M01 sets the reading type and
        /// tank number, INV and MSG set iType, and iDeliveryType tracks which half of a delivery
        /// the next M02 line fills.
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

        /// <summary>
        /// Values for stCommonVar.iType. They decide what an M02 or M03 line is stored as.
        /// </summary>
        private const int iNotStored = 0;
        private const int iInventory = 1;
        private const int iDelivery = 2;

        /// <summary>
        /// After MSG DEL the first M02 line is the start reading and the next one is the end
        /// reading.
        /// </summary>
        private const int iStartDeleivery = 1;
        private const int iEndDelivery = 2;

        /// <summary>
        /// An M01 line whose sixth field equals iManiFold marks a manifold reading. Manifold output
        /// ids are iManiFold_Base plus the tank number, so tank 3 becomes "53".
        /// </summary>
        private const int iManiFold = 202;
        private const int iTank = 2;
        private const int iManiFold_Base = 50;
        
        /// <summary>
        /// Indexed by tank number minus one, so only tank numbers 1 to 16 fit; 0 or 17 throws
        /// IndexOutOfRangeException.
        /// </summary>
        stInventory[] objstInventory = new stInventory[16];
        stInventory[] objstManiFoldData = new stInventory[16];

        stDeleivery objstDelivery = new stDeleivery();
        stCommonVar objstCommVar = new stCommonVar();

        /// <summary>
        /// Connects to the site controller, switches it to pass-through so gauge commands reach the
        /// gauge, and polls. It then leaves pass-through, sends bye and closes the port.
        /// IsProcessSuccessful is set only after DoATGPoll returns without an exception.
        /// </summary>
        public void SerialportConnectionForPassThroughPort()
        {
            Connections objConnection = new Connections();
            objConnection.CLSCommon = (CommonClass)objClsCommon;

            // Nothing sets this flag to true, so the do-while body runs once.
            bool bResendInventory = false;

            try
            {
            do
            {
                // Compares ConnectionType with the strings "COM" and "MODEM"; any other value
                // skips connecting, and the PASS command is sent on whatever port state exists.
                switch (objClsCommon.ConnectionType)
                {
                    case "COM":
                        objConnection.connectToFSCCOM();
                        break;
                    case "MODEM":
                        objConnection.ConnectToSiteFscPhone();
                        break;
                }
                EnablePassThroughPort();

                DoATGPoll();

                objClsCommon.IsProcessSuccessful = true;
                
            } while (bResendInventory);
               
                // Pass-through is turned off and the ">" prompt awaited before bye is sent, and
                // the port is closed last.
                DisablePassThroughPort();
                objClsCommon.SendByeCommand();
                objClsCommon.ClosePort();
              
            }
            catch
            {
                // Ctrl-Z is sent only if EnablePassThroughPort got its confirmation. The bye, the
                // close and the rethrow happen either way.
                if (objClsCommon.IsPassThroughPortEnabled)
                {
                    DisablePassThroughPort();
                }
                objClsCommon.SendByeCommand();
                objClsCommon.ClosePort();
                throw;
            }
        }
        /// <summary>
        /// Runs stp_GetSiteGaugeInfoToPollGauge for the site. The first table's first row holds the
        /// connection settings and the second table holds the commands. DefaultConn "4" polls over
        /// a socket, "1" over COM and "2" over modem. Any other value sets bPassThroughPort to true
        /// for the caller. With no rows nothing is polled and the flag stays false. The dataset is
        /// returned whenever no exception occurs.
        /// </summary>
        public DataSet GetSiteGaugeInfoToPollGauge(out bool bPassThroughPort)
        {
            bPassThroughPort = false;
            DataSet dsSiteGaugeInfoPollGauge;
            try
            {
                SqlParameter parmfromId = new SqlParameter("@vSiteID", objClsCommon.SiteID);
                dsSiteGaugeInfoPollGauge = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSiteGaugeInfoToPollGauge", parmfromId);

                if (dsSiteGaugeInfoPollGauge.Tables[0].Rows.Count > 0)
                {
                    if (dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("4"))
                    {
                        Connections objConnection = new Connections();
                        // The socket route gets a new CommonClass and its own Connections, so it
                        // does not share objClsCommon or this object's ATGCommands.
                        CommonClass objCommon = new CommonClass();
                        objConnection.ATGCommands = dsSiteGaugeInfoPollGauge.Tables[1];
                        objConnection.CLSCommon = objCommon;
                        objConnection.StartSocketConnectionPollGaugeDoneSiteController(dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]);
                    }
                    else if (dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("1") || dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("2"))
                    {
                        ATGCommands = dsSiteGaugeInfoPollGauge.Tables[1];
                        if (dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]["DefaultConn"].ToString().Equals("2"))
                        {
                            // The setting is read as milliseconds for Thread.Sleep. A missing key
                            // throws on ToString, and a non-numeric value throws FormatException.
                            Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["ModemConnectionSleepTime"].ToString()));
                        }
                        StartSerialConnectionPollGaugeDoneSiteController(dsSiteGaugeInfoPollGauge.Tables[0].Rows[0]);
                    }
                    else
                    {
                        bPassThroughPort = true;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }

            return dsSiteGaugeInfoPollGauge;
        }

        /// <summary>
        /// Loads connection settings from the row into objClsCommon and connects by COM or modem.
        /// It sets ConnectionType to "SERIAL", which GetCommandPromptForPVProtocol needs so it
        /// talks through objClsCommon. objClsCommon.ConnectionType must convert to a number here. 1
        /// and 2 connect; any other number skips connecting.
        /// </summary>
        private void StartSerialConnectionPollGaugeDoneSiteController(DataRow drRequestParam)
        {
            try
            {
                objClsCommon.InitializeATGConnectionProperty(drRequestParam);

                ConnectionType = "SERIAL";
                switch (Convert.ToInt32(objClsCommon.ConnectionType))
                {
                    case 1:
                        ConnectATGWithCOM();
                        break;
                    case 2:
                        ConnectATGWithModem();
                        break;
                }

                DoATGPoll();
                // Set only when the poll finished; on any exception the port is closed and the
                // exception rethrown.
                objClsCommon.IsSiteGuageComModem = true;
            }
            catch (Exception)
            {
                objClsCommon.ClosePort();
                throw;
            }
        }


        /// <summary>
        /// Does nothing when ATGCommands has no rows, and a GaugeType not listed in the switch
        /// polls nothing. IInventory is never set to true, so the loop body runs once.
        /// </summary>
        public void DoATGPoll()
        {
            try
            {
                bool IInventory = false;
               
                do
                {

                    if (ATGCommands.Rows.Count > 0)
                    {

                        switch (objClsCommon.GaugeType)
                        {
                            // TLS250 gauges have their own command framing; the listed TLS350
                            // family and UNKNOWN share GetDataFromTLS350; TLS300 and TLS300C use
                            // the text protocol in GetDataFromPV.
                            case (int)ATGMonitorDevices.TLS250:
                                GetDataFromTLS250();
                                break;
                            case (int)ATGMonitorDevices.TLS350:
                            case (int)ATGMonitorDevices.TLS350R:
                            case (int)ATGMonitorDevices.TLS350LITE:
                            case (int)ATGMonitorDevices.TLS450PLUS:
                            case (int)ATGMonitorDevices.TLS350PLUS:
                            case (int)ATGMonitorDevices.UNKNOWN:
                                GetDataFromTLS350();
                                break;
                            case (int)ATGMonitorDevices.TLS300:
                            case (int)ATGMonitorDevices.TLS300C:
                                GetDataFromPV();
                                break;
                        }
                    }
                } while (IInventory);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends PASS with CR LF and blocks until the exact confirmation banner arrives.
        /// IsPassThroughPortEnabled is set only after that, which is the flag
        /// SerialportConnectionForPassThroughPort checks before sending Ctrl-Z on failure.
        /// </summary>
        public void EnablePassThroughPort()
        {
            try
            {
                objClsCommon.SendCommand("PASS" + "\r\n");
                objClsCommon.WaitForPassThoughPort("PASSTHRU TERMINAL MODE ENABLED ([ctrl][Z] to disable)");
                objClsCommon.IsPassThroughPortEnabled = true;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only when the text contains the banner in any letter case and ends with CR
        /// LF. For example "passthru terminal mode enabled\r\n" gives true and the same text
        /// without the line ending gives false. Null input throws.
        /// </summary>
        private bool CheckPassEnabled(string sPassOutput)
        {
            try
            {
                if (sPassOutput.ToUpper().Contains("PASSTHRU TERMINAL MODE ENABLED") && (sPassOutput.EndsWith("\r\n")))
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

        /// <summary>
        /// Sends sCmdCtrlZ followed by a carriage return and waits for the "&gt;" prompt. Only then
        /// is the pass-through flag cleared.
        /// </summary>
        public void DisablePassThroughPort()
        {
            try
            {
                objClsCommon.SendCommand(CommonClass.sCmdCtrlZ + Convert.ToChar(13));
                objClsCommon.WaitForPassThoughPort(">");
                objClsCommon.IsPassThroughPortEnabled = false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Wraps each command in sSTART_STRING plus the gauge password and appends "00" to each
        /// CmdCode. It waits a configured time, reads up to sEND_STRING, checks the frame with
        /// CheckData and hands the data to the parser named by CmdName. sVersion starts as
        /// "ThirdParty". Once the i90200 probe marks it "Standard", it stays that way for the
        /// remaining rows and those commands are only logged as an invalid gauge.
        /// </summary>
        private void GetDataFromTLS350()
        {
            try
            {
                string sData = string.Empty;
                string sVersion = string.Empty;
                Log objLog = new Log();
                sVersion = "ThirdParty";


                // Only TLS350 and TLS350R get this EB0N exchange, sent once before the command
                // loop; its reply is read and discarded.
                if (objClsCommon.GaugeType == (int)ATGMonitorDevices.TLS350 || objClsCommon.GaugeType == (int)ATGMonitorDevices.TLS350R)
                {
                    objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "EB0N");
                    sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                }

                foreach (DataRow drCmdDetails in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sData = string.Empty;
                    bool ts310Strap = false;
                    // Runs a database query on every command row, not once per poll.
                    ts310Strap = CheckForLicense();
                    // The probe runs only for these gauge types and only when CheckForLicense
                    // returned false.
                    if (objClsCommon.GaugeType == (int)ATGMonitorDevices.TLS350PLUS || objClsCommon.GaugeType == (int)ATGMonitorDevices.TLS300 || objClsCommon.GaugeType == (int)ATGMonitorDevices.TLS300C || objClsCommon.GaugeType == (int)ATGMonitorDevices.UNKNOWN)
                    {
                        if (ts310Strap == false)
                        {
                            objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "i90200");
                            sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                            sData = sData.TrimStart();
                            // Compares characters 1 to 7 of the trimmed reply with the fixed
                            // marker. A reply shorter than eight characters throws
                            // ArgumentOutOfRangeException.
                            if (sData.Substring(1, 7) == "???FF42")
                            {
                                sVersion = "Standard";
                            }
                        }
                    }

                    sData = string.Empty;
                    if (sVersion == "ThirdParty" || ts310Strap == true)
                    {
                        objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + drCmdDetails["CmdCode"].ToString() + "00");
                        
                        
                        // Sleeps for the number of milliseconds in the T20000 setting before
                        // reading, so each command costs at least that delay.
                        Thread.Sleep(Convert.ToInt32(ConfigurationManager.AppSettings["T20000"].ToString()));
                        sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        // CheckData either returns true or throws, so every reply that reaches
                        // this point is parsed.
                        if (CheckData(ref sData, CommonClass.sNO_PORT_ACCESS))
                        {
                            // CmdName is upper-cased and matched against the Ops.TASKTYPE
                            // constants; a name matching none of them is read from the gauge and
                            // dropped.
                            switch (drCmdDetails["CmdName"].ToString().ToUpper())
                            {
                                case Ops.TASKTYPE.INVENTORY:
                                    objATGInventory.ParseInventory(sData, objClsCommon.SiteID);
                                    break;

                                case Ops.TASKTYPE.DELIVERY:
                                    objATGDelivery.ParseDelivery(sData, objClsCommon.SiteID);
                                    break;

                                case Ops.TASKTYPE.ALARMS:
                                    objATGAlarms.ParseCurrentAlarms(sData, objClsCommon.SiteID);
                                    break;

                                case Ops.TASKTYPE.ALARMSHISTORY:
                                    objATGAlarms.ParseTLMAlarmHistory(sData, objClsCommon.SiteID);
                                    break;

                                case Ops.TASKTYPE.RECONCILED:
                                    objATGDelivery.ParseReconcileDelivery(sData, objClsCommon.SiteID);
                                    break;

                            }

       
                        }
                    }
                    else if (sVersion == "Standard")
                    {
                        objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                        objConsoleMessage.PrintATGPollMessage("Invalid Guauge");
                        objLog.WriteLog(objClsCommon.SiteID.ToString(), "Invalid Guauge");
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
        /// Runs stp_GetSiteType with no parameters. The result is true when it returns no rows or
        /// when its first cell equals the fixed string, and false for any other value. Database
        /// errors propagate.
        /// </summary>
        private bool CheckForLicense()
        {
            bool license = false;
            try
            {
                DataSet dsSiteType = new DataSet();
                dsSiteType = SqlHelper.ExecuteDataset(Connections._ConnString, CommandType.StoredProcedure, "stp_GetSiteType");
                if (dsSiteType.Tables[0].Rows.Count > 0)
                {
                    if (dsSiteType.Tables[0].Rows[0][0].ToString() == "eAiojRfnpqOqNmwtGYMXM95FUr3NjMdsrhkNTbpsHCHuq8yfP2kAvKavrVMGIuLzDOYctmmaj8nEELxtlndARP4HV/8jN2yneXpX8bWUmPU=")
                    {
                        license = true;
                    }
                    else
                    {
                        license = false;
                    }
                }
                else
                {
                    license = true;
                }
            }
            catch 
            {
                throw;
            }
            return license;
        }

        /// <summary>
        /// Sends EB0N once, then each command as sSTART_STRING plus password plus CmdCode with no
        /// "00" suffix. For an INVENTORY row it first reads the gauge clock with E00, so the
        /// inventory parser gets a timestamp. inventoryDateTime is not reset between rows and keeps
        /// the last value read.
        /// </summary>
        private void GetDataFromTLS250()
        { 
            try
            {
                string sData = string.Empty;
                string formattedInventoryDateTime = string.Empty;
                DateTime inventoryDateTime = new DateTime();
                objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "EB0N");
                sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                foreach (DataRow drCmdDetails in ATGCommands.Rows)
                {
                    Response = string.Empty;
                    sData = string.Empty;

                    if (drCmdDetails["CmdName"].ToString().ToUpper().Equals(Ops.TASKTYPE.INVENTORY))
                    {
                        objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + "E00");
                        sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();
                        // Drops four characters at the front and seven at the end. The reply must
                        // be at least 21 characters long so the next line's substrings fit.
                        formattedInventoryDateTime = sData.Substring(4, sData.Length - 11);
                        // Rearranges the first ten characters. For example "2403150930" becomes
                        // "03/15/24 09:30": characters 2–3, then 4–5, then 0–1, then the two time
                        // pairs.
                        formattedInventoryDateTime = formattedInventoryDateTime.Substring(2, 2) + "/" + formattedInventoryDateTime.Substring(4, 2) + "/" + formattedInventoryDateTime.Substring(0, 2) + " " + formattedInventoryDateTime.Substring(6, 2) + ":" + formattedInventoryDateTime.Substring(8, 2);
                        // Replaces the thread's culture with a copy using a month-first short
                        // date, so DateTime.Parse reads "03/15/24" as March 15. The change stays
                        // on the thread after this method returns.
                        CultureInfo myCIintl = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                        myCIintl.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                        myCIintl.DateTimeFormat.DateSeparator = "/";
                        Thread.CurrentThread.CurrentCulture = myCIintl;
                        inventoryDateTime = DateTime.Parse(formattedInventoryDateTime);
                    }
                    objClsCommon.SendCommand(CommonClass.sSTART_STRING + objClsCommon.GaugePassword + drCmdDetails["CmdCode"].ToString());
                    sData = objClsCommon.WaitFor(CommonClass.sEND_STRING.ToString()).ToString();

                    if (CheckData(ref sData, CommonClass.sNO_PORT_ACCESS))
                    {
                        switch (drCmdDetails["CmdName"].ToString().ToUpper())
                        {
                            case Ops.TASKTYPE.INVENTORY:
                                objATGInventory.ParseInventoryFor1500(sData, objClsCommon.SiteID, inventoryDateTime.ToString());
                                break;

                            case Ops.TASKTYPE.DELIVERY:
                                // A delivery command whose code is exactly "150" uses the second
                                // delivery parser; every other delivery code uses the first.
                                if (drCmdDetails["CmdCode"].ToString().Equals("150"))
                                {
                                    objATGDelivery.ParseDelivery2For1500(sData, objClsCommon.SiteID);
                                   
                                }
                                else
                                {
                                    objATGDelivery.ParseDelivery1For1500(sData, objClsCommon.SiteID);
                                }
                                break;

                            case Ops.TASKTYPE.ALARMS:
                                objATGAlarms.ParseCurrentAlarmFor1500(sData, objClsCommon.SiteID);
                                break;

                            case Ops.TASKTYPE.ALARMSHISTORY:
                                objATGAlarms.ParseAlarmHistoryFor1500(sData, objClsCommon.SiteID);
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
        /// Brings the gauge to its "&gt;" prompt and sends each CmdCode as plain text with CR LF,
        /// with no start string or password. Replies are not checked by CheckData. Inventory,
        /// delivery and alarm replies go to this class's own line parser, and alarm history goes to
        /// objATGAlarms. The "cmdName" lookup still finds a CmdName column, because DataRow column
        /// lookup falls back to a case-insensitive match.
        /// </summary>
        private void GetDataFromPV()
        {
            try
            {
                GetCommandPromptForPVProtocol();
                string sData;
                foreach (DataRow drCmdDetails in ATGCommands.Rows)
                {
                    sData = string.Empty;
                    Response = string.Empty;
                    objClsCommon.SendCommand(drCmdDetails["CmdCode"].ToString() + "\r\n");
                    sData = objClsCommon.WaitForShouldNotEndWithNaN(">").ToString();


                    switch (drCmdDetails["cmdName"].ToString().ToUpper())
                    {
                        case Ops.TASKTYPE.INVENTORY:
                            GetInventory(sData, objClsCommon.SiteID);
                            break;

                        case Ops.TASKTYPE.DELIVERY:
                            GetDelivery(sData, objClsCommon.SiteID);
                            break;

                        case Ops.TASKTYPE.ALARMS:
                            GetAlarms(sData, objClsCommon.SiteID);
                            break;

                        case Ops.TASKTYPE.ALARMSHISTORY:
                            objATGAlarms.ParseAlarmHistory(sData, objClsCommon.SiteID);
                            break;
                    }



                }

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Sends a bare CR LF and waits for either "#: " or "&gt;". If the reply already contains
        /// "&gt;" the gauge is at its prompt. Otherwise "li" is sent and the method waits for
        /// "&gt;". SERIAL talks through objClsCommon and ETHERNET through the inherited SendCommand
        /// and WaitFor. With any other ConnectionType nothing is sent.
        /// </summary>
        private void GetCommandPromptForPVProtocol()
        {
            try
            {
                StringBuilder sbData = new StringBuilder();
                bool IsConnectionTest = true;
                string sData = string.Empty;
                if (ConnectionType.Equals("SERIAL"))
                {
                    objClsCommon.SendCommand("\r\n");
                    sbData = objClsCommon.WaitFor("#: ", ">");
                }
                else if (ConnectionType.Equals("ETHERNET"))
                {
                    SendCommand("\r\n");
                    sbData = WaitFor("#: ", ">");
                }

                if (sbData.ToString().Contains(">"))
                {
                    IsConnectionTest = false;
                }

                if (IsConnectionTest)
                {
                    if (ConnectionType.Equals("SERIAL"))
                    {
                        objClsCommon.SendCommand("li" + "\r\n");
                        sbData = objClsCommon.WaitFor(">");
                    }
                    else if (ConnectionType.Equals("ETHERNET"))
                    {
                        SendCommand("li" + "\r\n");
                        sbData = WaitFor(">");
                    }

                }


            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Parses the whole inventory report into objstInventory first; WriteInventory then saves
        /// each filled tank slot and the inventory count.
        /// </summary>
        public void GetInventory(string sData, string sSiteId)
        {
            try
            {
                ParseData(sData, sSiteId);
                WriteInventory(sSiteId);


            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Deliveries are saved one by one while ParseData runs, through WriteDelivery, which
        /// updates the two counters. The summary therefore records the totals for this report. The
        /// finally block clears the counters even when parsing throws, so the next report starts at
        /// zero.
        /// </summary>
        public void GetDelivery(string sData, string sSiteId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");
                ParseData(sData, sSiteId); 
                objATGInventory.SaveATGPollSummary(0, iNoofCorrectDel, iNoofDuplicateDel, sSiteId);
                objConsoleMessage.PrintATGPollMessage("***** Delivery Data *****");

            }
            catch 
            {
                throw;
            }
            finally
            {
                iNoofCorrectDel = 0;
                iNoofDuplicateDel = 0;
            }
        }

        /// <summary>
        /// The alarms are stored while ParseData runs, when MSG and WR1 lines reach
        /// WriteCurrentAlarms; this method only adds the console markers around them.
        /// </summary>
        public void GetAlarms(string sData, string sSiteId)
        {
            try
            {
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");
                ParseData(sData, sSiteId);
                objConsoleMessage.PrintATGPollMessage("***** Alarm Data *****");

            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Splits the reply on CR LF and feeds each line to ParseDataLines in order. For example
        /// "INV\r\nM01/…" gives the lines "INV" and "M01/…". Empty lines match no tag and are
        /// skipped. A lone CR or LF is not treated as a line break.
        /// </summary>
        public void ParseData(string sData, string sSiteId)
        {
            try
            {
                sData = sData.Replace("\r\n", "|");
                string[] sFields = sData.Split(new char[] { '|' });

                foreach (string sDataLine in sFields)
                {
                    ParseDataLines(sDataLine, sSiteId);
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Walks all 16 slots, numbering them from 1 and padding the number to two digits, so slot
        /// 3 is written as "03". A slot is skipped when its gross volume is null or empty. Each
        /// saved line has the form
        /// site|tank|time|gross|net|ullage|height|0.000000|temperature|water. The number of saved
        /// lines is passed as the inventory count of the summary.
        /// </summary>
        private void WriteInventory(string sSiteId)
        {
            try
            {
                string sMessage = string.Empty;
                int i = 1;
                int noofCorrectInventory = 0;

                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                foreach (stInventory objInventory in objstInventory)
                {
                    sMessage = sSiteId;
                    if (objInventory.sGrossVol != null && objInventory.sGrossVol != string.Empty)
                    {
                        // The values already went through CheckData, so PadRight only matters for
                        // strings shorter than eight characters. The constant field "0." always
                        // becomes "0.000000".
                        sMessage += "|" + i.ToString().PadLeft(2, '0') + "|" + objInventory.sDateTime + "|" + objInventory.sGrossVol.PadRight(8, '0') + "|" + objInventory.sNetVol.PadRight(8, '0') +
                            "|" + objInventory.sUllage.PadRight(8, '0') + "|" + objInventory.sHeight.PadRight(8, '0') + "|" + ("0.").PadRight(8, '0') +
                              "|" + objInventory.sTemperature.PadRight(8, '0') + "|" + objInventory.sWater.PadRight(8, '0');

                        objConsoleMessage.PrintATGPollMessage(sMessage);
                        objATGInventory.SaveInventoryTrans(sMessage);
                        noofCorrectInventory++;
                    }
                    i++;
                }
                objConsoleMessage.PrintATGPollMessage("***** Inventory Data *****");
                objATGInventory.SaveATGPollSummary(noofCorrectInventory, 0,0, sSiteId);

            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Builds one delivery line from the start and end readings. The tank id is the tank number
        /// for a tank reading and 50 plus the tank number for a manifold. For any other reading
        /// type only the site id precedes the values. SaveDeliveryTrans returning true counts the
        /// line as a duplicate, and false counts it as a new delivery.
        /// </summary>
        private void WriteDelivery(string sSiteId)
        {
            try
            {

                string sMessage = string.Empty;
                sMessage = sSiteId;

                switch (objstCommVar.iReadingType)
                {
                    case iTank:
                        sMessage += "|" + objstCommVar.iTankNumber.ToString().PadLeft(2, '0') + "|" + objstDelivery.stStartInventory.sDateTime + "|" + objstDelivery.stEndInventory.sDateTime;
                        break;

                    case iManiFold:
                        sMessage += "|" + (iManiFold_Base + objstCommVar.iTankNumber).ToString().PadLeft(2, '0') + "|" + objstDelivery.stStartInventory.sDateTime + "|" + objstDelivery.stEndInventory.sDateTime;
                        break;
                         
                }
                // Field order after the times: start gross, net, water and temperature, then the
                // same four for the end, then start height and end height.
                sMessage += "|" + objstDelivery.stStartInventory.sGrossVol.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stStartInventory.sNetVol.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stStartInventory.sWater.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stStartInventory.sTemperature.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stEndInventory.sGrossVol.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stEndInventory.sNetVol.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stEndInventory.sWater.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stEndInventory.sTemperature.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stStartInventory.sHeight.PadRight(8, '0');
                sMessage += "|" + objstDelivery.stEndInventory.sHeight.PadRight(8, '0');

                objConsoleMessage.PrintATGPollMessage(sMessage);
                
                if (objATGDelivery.SaveDeliveryTrans(sMessage) == true)
                {
                    iNoofDuplicateDel++;
                }
                else
                {
                    iNoofCorrectDel++;
                }
            }
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Handles an M09 line for a manifold. The line gets id 50 plus the tank number and the
        /// window from the last MSG DEL line. Four zero start values come next, then fields 2, 1, 4
        /// and 5 normalized by CheckData, then two more zero fields. The line needs at least six
        /// fields. The save result is not counted in the delivery counters.
        /// </summary>
        private void WriteManifoldDelivery(string[] sFields, string sSiteId)
        {
            try
            {
                string sMessage = sSiteId + "|" + (iManiFold_Base + objstCommVar.iTankNumber).ToString().PadLeft(2, '0') + "|" + objstDelivery.sStartDateTime + "|" + objstDelivery.sEndDateTime;
                string sEndVal = string.Empty;

                sMessage += "|" + ("0").PadLeft(8, '0') + "|" + ("0").PadLeft(8, '0') + "|" + ("0").PadLeft(8, '0') + "|" + ("0").PadLeft(8, '0');
                sEndVal = ("0").PadLeft(8, '0');


                /* For Tc - Indicative of the volume change in the tank during the last delivery. This is the volume change 10 seconds after the end of the last delivery                   */
                sMessage += "|" + CheckData(sFields[2]) + "|" + CheckData(sFields[1]) + "|" + CheckData(sFields[4]) + "|" + CheckData(sFields[5]);
                sEndVal += "|" + ("0").PadLeft(8, '0');

                objATGDelivery.SaveDeliveryTrans(sMessage + "|" + sEndVal);
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// A blank value or "&lt;NaN&gt;" becomes "00000000". Any other value is trimmed and padded
        /// on the right with zeros to eight characters, so "12.5" becomes "12.50000", while longer
        /// values are kept whole. Null input throws.
        /// </summary>
        private string CheckData(string sData)
        {
            try
            {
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
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Uses characters 0–1, 2–3 and 6–7 of the date and the first four characters of the time.
        /// For example "03152024" and "0930" give "03/15/24 09:30". That text is parsed month-first
        /// under the same culture change as the TLS250 path. The result is formatted by
        /// DateTime.ToString in that culture, so the date part reads like "3/15/2024". Shorter
        /// inputs throw ArgumentOutOfRangeException.
        /// </summary>
        private string ConvertDate(string sDate, string sTime)
        {
            string sFinalDate;
            try
            {
                sDate = sDate.Substring(0, 2) + "/" + sDate.Substring(2, 2) + "/" + sDate.Substring(6, 2);
                sTime = sTime.Substring(0, 2) + ":" + sTime.Substring(2, 2);
                CultureInfo myCIintl = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
                myCIintl.DateTimeFormat.ShortDatePattern = "M/dd/yyyy";
                myCIintl.DateTimeFormat.DateSeparator = "/";
                Thread.CurrentThread.CurrentCulture = myCIintl;


                sFinalDate = Convert.ToDateTime(sDate + " " + sTime).ToString();
            }
            catch
            {
                throw;
            }
            return sFinalDate;
        }

        /// <summary>
        /// A line is split on '/', and its first field is the record tag. M01 sets the tank and
        /// timestamp. INV and MSG set what the following M02 or M03 lines mean. M02 fills an
        /// inventory slot or one half of a delivery. M09 writes a manifold delivery. MSG and WR1
        /// alarm lines are saved at once. Numeric fields go through Convert.ToInt32, so non-numeric
        /// text throws FormatException.
        /// </summary>
        private void ParseDataLines(string sData, string sSiteId)
        {
            try
            {
                string[] sFields = sData.Split(new char[] { '/' });


                switch (sFields[0])
                {
                    case "M01":
                        // Field 5 equal to iManiFold picks a manifold reading numbered by field 4;
                        // otherwise the tank number comes from field 2. The line's date and time
                        // come from fields 7 and 8 in both cases.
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
                                // Uses the tank number from the last M01 line, so an M02 before
                                // any M01 uses tank 0 and throws on index -1.
                                ParseInventory(ref objstInventory[objstCommVar.iTankNumber - 1], sFields, objstCommVar.sDateTime);
                                break;

                            case iDelivery:
                                switch (objstCommVar.iDeliveryType)
                                {
                                    // The start reading advances the phase to iEndDelivery. For
                                    // tank readings the phase stays there until the next MSG DEL
                                    // resets it, so each further M02 writes another delivery.
                                    case iStartDeleivery:
                                        ClearDeliveryData();
                                        ParseInventory(ref objstDelivery.stStartInventory, sFields, objstCommVar.sDateTime);
                                        objstCommVar.iDeliveryType++;
                                        break;

                                    case iEndDelivery:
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
                                WriteManifoldDelivery(sFields, sSiteId);
                                break;
                        }
                        break;

                    // Marks the following M02 and M03 lines as inventory readings until the next
                    // INV or MSG line.
                    case "INV":
                        objstCommVar.iType = iInventory;
                        break;

                    case "MSG":
                        switch (sFields[1])
                        {
                            case "DEL":
                                objstCommVar.iType = iDelivery;
                                // The delivery window comes from fields 7 to 10.
                                // WriteManifoldDelivery uses it for manifold deliveries, while
                                // tank deliveries use the timestamps of their readings.
                                objstDelivery.sStartDateTime = ConvertDate(sFields[7], sFields[8]);
                                objstDelivery.sEndDateTime = ConvertDate(sFields[9], sFields[10]);
                                switch (objstCommVar.iReadingType)
                                {
                                    case iTank:
                                        ClearDeliveryData();
                                        objstCommVar.iDeliveryType = iStartDeleivery;
                                        break;
                                    case iManiFold:
                                        break;
                                }
                                break;

                            // These alarm tags also switch off storage of later readings. Any
                            // other MSG tag does the same, so M02 lines after it are ignored until
                            // INV or MSG DEL.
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
                    // WR1 alarm lines are saved just like MSG alarm lines but leave iType
                    // unchanged.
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
            catch 
            {
                throw;
            }
        }
       
        /// <summary>
        /// Its ConvertDate calls need fields 7 to 10. A shorter MSG alarm line therefore throws
        /// here, before WriteCurrentAlarms runs for it.
        /// </summary>
        private void WriteAlarms(string[] sFields, string sSiteId)
        {
            try
            {
                string sMessage = string.Empty;               

                sMessage = ("02") + DecipherAlarmCode(sFields[1]) + sFields[2].Trim().PadLeft(2, '0') + ("01") + ConvertDate(sFields[7], sFields[8]);
                sMessage = ("02") + DecipherAlarmCode(sFields[1]) + sFields[2].Trim().PadLeft(2, '0') + ("02") + ConvertDate(sFields[9], sFields[10]);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Saves one alarm through stp_SaveAlarmDetails. The tank id is field 2 trimmed and padded,
        /// so "3" becomes "03". The alarm time comes from fields 6 and 7 and the type code from
        /// DecipherAlarmCode. The line needs at least eight fields.
        /// </summary>
        private void WriteCurrentAlarms(string[] sFields, string sSiteId)
        {
            try
            {
                string sMessage = string.Empty;               

                sMessage = ConvertDate(sFields[6], sFields[7]) + sFields[2].Trim().PadLeft(2, '0') + DecipherAlarmCode(sFields[1]);
               

                SqlParameter[] sqlParm = new SqlParameter[4];
                sqlParm[0] = new SqlParameter("@vSiteId", sSiteId);
                sqlParm[1] = new SqlParameter("@vTankId", sFields[2].Trim().PadLeft(2, '0'));
                sqlParm[2] = new SqlParameter("@dAlarmTime", ConvertDate(sFields[6], sFields[7]));
                sqlParm[3] = new SqlParameter("@vAlarmType", DecipherAlarmCode(sFields[1]));

                SqlHelper.ExecuteNonQuery(Connections._ConnString, CommandType.StoredProcedure, "stp_SaveAlarmDetails", sqlParm);

            }
            catch
            {
                throw;
            }
        }



        /// <summary>
        /// Maps HPL to "07", LPL to "05", HWL to "03" and TFT to "06". Any other tag, including
        /// TLT, gives "XX".
        /// </summary>
        private string DecipherAlarmCode(string sIn)
        {
            string sOut;
            try
            {
                sOut = string.Empty;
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

            }
            catch
            {
                throw;
            }
            return sOut;
        }


        /// <summary>
        /// Passed by ref, so the values land directly in the array element or struct field the
        /// caller named. Fields 1 to 6 are read in the order net, gross, ullage, height,
        /// temperature, water, so the line needs at least seven fields.
        /// </summary>
        private void ParseInventory(ref stInventory oData, string[] sFields, string sDateTime)
        {
            try
            {
                oData.sDateTime = sDateTime;
                oData.sNetVol = CheckData(sFields[1]);
                oData.sGrossVol = CheckData(sFields[2]);
                oData.sUllage = CheckData(sFields[3]);
                oData.sHeight = CheckData(sFields[4]);
                oData.sTemperature = CheckData(sFields[5]);
                oData.sWater = CheckData(sFields[6]);
            }
            catch
            {
                throw;
            }
        }

        private void ClearDeliveryData()
        {
            try
            {
                CleanInventroy(objstDelivery.stEndInventory);
                CleanInventroy(objstDelivery.stStartInventory);
            }
            catch 
            {
                throw;
            }
        }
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
            catch 
            {
                throw;
            }
        }

        /// <summary>
        /// Returns true only for a reply that begins with sSTART_STRING. If the text right after
        /// the first character equals sNO_PORT_ACCESS it throws GAUGE_NOT_SUPPORTED, and a reply
        /// without the start string throws UNKNOWN_RESPONSE, so false is never returned. A reply
        /// shorter than sNO_PORT_ACCESS plus one character throws ArgumentOutOfRangeException.
        /// </summary>
        public bool CheckData(ref string sData, string sCheck)
        {
            try
            {
                bool IMessageFound = false;
                if (sData.StartsWith(CommonClass.sSTART_STRING))
                {
                    if (sData.Substring(1, CommonClass.sNO_PORT_ACCESS.Length).Equals(CommonClass.sNO_PORT_ACCESS))
                    {
                        throw new Exception(Common.GAUGE_NOT_SUPPORTED);
                    }
                    sData = sData.Substring(sData.IndexOf(CommonClass.sSTART_STRING));
                    IMessageFound = true;
                    
                }
                else
                {
                    throw new Exception(Common.UNKNOWN_RESPONSE);
                }

                return IMessageFound;

            }
            catch
            {
                throw;
            }
        }

    }
}
